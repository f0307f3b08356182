/*
 * Key/value store for settings that are kept as "key=value" text lines. ReadFromList parses the
 * lines into string values. The Read methods convert a value on demand and fall back to a default
 * when the key is missing or the value does not convert. ToList writes the entries back as lines,
 * formatting doubles with the invariant culture.
 */
using System;
using System.Collections.Generic;
using AlsaZo;

namespace ElvoRix {
  public class DictionaryInfo {
    private Dictionary<string, object> dic;

    public int Count { get { return dic.Count; } }
    public string Name { get; set; }

    public DictionaryInfo() {
      dic = new Dictionary<string, object>();
    }
    public DictionaryInfo(List<string> info) {
      dic = new Dictionary<string, object>();
      ReadFromList(info);
    }
    public DictionaryInfo(string name) {
      dic = new Dictionary<string, object>();
      Name = name;
    }

    public void ReadFromList(List<string> list) {
      if (list == null) return;
      dic.Clear();
      foreach (string s in list) {
        string[] fields = s.Split('=');
        // A line with no '=' or with more than one, such as "a=b=c", is stored as "Error" under
        // its first field; a repeated key makes Add throw.
        if (fields.Length == 2) dic.Add(fields[0], fields[1]);
        else dic.Add(fields[0], "Error");
      }
    }
    public void ToList(List<string> list) {
      if (list == null) return;
      list.Clear();
      foreach (KeyValuePair<string, object> v in dic) {
        // Doubles print with one to three decimals: 2 becomes "2.0" and 1.23456 becomes "1.235".
        if(v.Value is double) list.Add(v.Key + "=" + ((double)v.Value).ToString("0.0##", System.Globalization.CultureInfo.InvariantCulture));
        else list.Add(v.Key + "=" + v.Value.ToString());
      }
    }
    public List<string> GetStringList() {
      List<string> temp = new List<string>();
      ToList(temp);
      return temp;
    }

    public void Add(string key, object val) {
      dic.Add(key, val);
    }

    
    /// <summary>
    /// Indexer assignment adds or overwrites, so false comes only from an exception such as a null
    /// key.
    /// </summary>
    public bool Set(string key, object val) {
      try {
        dic[key] = val;
        return true;
      } catch {
        return false;
      }

    }
    public void Remove(string key) {
      dic.Remove(key);
    }

    public void Clear() {
      dic.Clear();
    }
    public string ReadString(string key) {
      return ReadString(key, "");
    }
    public string ReadString(string key, string defVal) {
      try {
        return (string)dic[key];
      } catch {
        return defVal;
      }
    }

    public int ReadInteger(string key) {
      return ReadInteger(key, 0);
    }
    /// <summary>
    /// The stored value must be a string; a non-string value, such as a double set by WriteFloat,
    /// fails the cast and the default is returned.
    /// </summary>
    public int ReadInteger(string key, int defVal) {
      try {
        return int.Parse((string)dic[key]);
      } catch {
        return defVal;
      }
    }

    
    public double ReadFloat(string key) {
      return ReadFloat(key, 0);
    }
    public double ReadFloat(string key, double defVal) {
      try {
        return double.Parse((string)dic[key], System.Globalization.CultureInfo.InvariantCulture);
      } catch {
        return defVal;
      }
    }
    public void WriteFloat(string key, double value) {
      dic[key] = value;
    }

    public bool ReadBool(string key) {
      return ReadBool(key, false);
    }
    public bool ReadBool(string key, bool defVal) {
      try {
        return bool.Parse((string)dic[key]);
      } catch {
        return defVal;
      }
    }

    public CPoint2D ReadPoint2D(string key) {
      try {
        // Accepts either text to parse or a stored CPoint2D; any failure returns a new CPoint2D.
        if (dic[key] is string) {
          return CPoint2D.Parse((string)dic[key]);
        }else
          return (CPoint2D)dic[key];

      } catch {
        return new CPoint2D();
      }
    }

    public Colour ReadColor(string key, System.Drawing.Color color) {
      try {
        return Colour.Parse((string)dic[key]);
      } catch {
        return new Colour(color);
      }
    }

    public List<string> GetValuesOfKeysStartingWith(string startString) {
      List<string> result = new List<string>();
      foreach (KeyValuePair<string, object> v in dic) {
        // Matches keys that start with startString, and every matching value is cast to string.
        if (v.Key.IndexOf(startString) == 0) {
          result.Add((string)v.Value);
        }
      }
      return result;
    }

  }
}
