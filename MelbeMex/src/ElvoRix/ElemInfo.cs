/*
 * Holds an entity's info as a list of text lines, mostly "key=value". GetInfo loads an entity's
 * lines into Info, and the Read and Write methods find a line by key prefix. StoreInfo and
 * ExChangeInfo copy Info into astr before calling the base class and keep id in step with what it
 * returns. id and astr are hidden from property browsing, and Info is excluded from XML
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using AlsaZo;
using VelraLin;
using static AlsaZo.Megacad;



namespace ElvoRix {
  public class ElemInfo:CEntInfo {
    private List<string> info;

    public ElemInfo() {
      info = new List<string>();
    }
    public ElemInfo(ushort iID) {
      info = new List<string>();
      if (iID == 0) return;
      GetInfo(iID);
      // The first info line, when there is one, becomes Type.
      if (Info.Count > 0) Type = Info[0];
    }

    [Browsable(false)]
    public new ushort id { get { return base.id; } set { base.id = value; } }
    [Browsable(false)]
    public new string[] astr { get { return base.astr; } set { base.astr = value; } }
    [Browsable(false), XmlIgnore]
    public List<string> Info { get { return info; } }

    public string Type;

    public void Clear() {
      id = 0;
      info.Clear();
    }

    public virtual void GetInfo(ushort iID) {
      if (iID == 0) return;
      // Clear runs before the lookup, so a null result leaves an empty list with id still set to
      // iID.
      Clear();
      this.id = iID;
      CEntInfo tmp = Call.GetInfo(iID);
      if (tmp==null) return;
      foreach (string s in tmp.astr) {
        info.Add(s);
      }
      
    }

    public virtual void GetInfo() {
      GetInfo(id);
    }
    public virtual ushort StoreInfo() {
      // The base works on astr, so Info is copied there first; id then takes the id the base
      // returns.
      astr = Info.ToArray();
      id = base.StoreInfo();
      return id;
    }
    public virtual ushort ExChangeInfo() {
      if (id == 0) {
        MessageBox.Show("Internal message: iID = 0 -> ChangeInfo not possible!");
        return 0;
      }
      astr = Info.ToArray();
      ushort ret = base.ExChangeInfo();
      // The base may hand back a different id, which then replaces the current one.
      if (ret != id) id = ret;
      return ret;
    }

    public string GetString(int idx) {
      // An index past the end gives an empty string.
      if (idx < Info.Count) return Info[idx];
      else return "";
    }
    public void SetString(int idx, string data) {
      if (idx < Info.Count) Info[idx] = data;
      else MessageBox.Show("Error setting data: List index out of bounds!");
    }
    /// <summary>
    /// Matches by prefix, so key "W" also finds "Width=..."; a line with no '=' is skipped.
    /// </summary>
    private string FindString(string key, string defVal) {
      foreach (string s in Info) {
        if (s.IndexOf(key) == 0) {
          string[] data = s.Split('=');
          if (data.Length > 1) return data[1];
        }
      }
      return defVal;
    }
    private void FindStringWrite(string key, string val) {
      for (int i = 0; i < Info.Count; i++) {
        if (Info[i].IndexOf(key) == 0) {
          // The first line starting with key is rewritten whole as key=val; if no line matches,
          // nothing is added.
          Info[i] = key+"="+val;
          return;
        }
      }
    }

    public string ReadString(string key, string defVal) {
      return FindString(key, defVal);
    }
    public double ReadFloat(string key, double defVal) {
      return MtConvert.StrToFloatDef(FindString(key, ""), defVal);
    }
    public int ReadInteger(string key, int defVal) {
      return MtConvert.StrToIntDef(FindString(key, ""), defVal);
    }

    public bool ReadBool(string key, bool defVal) {
      return MtConvert.StrToBool(FindString(key, ""), defVal);
    }

    public void WriteInteger(string key, int val) {
      FindStringWrite(key, val.ToString());
    }

  }
}
