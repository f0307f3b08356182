/*
 * Loads Element.dat from a folder into a list of Elements kept sorted by key, one per "[key]"
 * section, each holding that section's key=value lines in a dictionary. The Read methods look up
 * an element by key, then a parameter in its dictionary, and return the caller's default when
 * either is missing. A one-element cache skips the scan when the same key is read repeatedly.
 */
using VelraLin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace MelbeMex.MatConvert
{
  public class LookupElement : List<Element>
  {
    /// <summary>
    /// The most recently found element, checked first by FindElement.
    /// </summary>
    private Element lastElement;

    public LookupElement(string dataPath)
    {
      ReadData(dataPath);
      lastElement = null;
    }

    private void ReadData(string dataPath)
    {
      string currentElName = "";
      // If reading the file fails, the error is shown and the list stays empty.
      this.Clear();
      string[] lines;
      try
      {
        lines = File.ReadAllLines(Path.Combine(dataPath, "Element.dat"), Encoding.Default);
      }
      catch (SystemException e)
      {
        MessageBoxes.ShowErrorException(e);
        return;
      }
      Element currentElement = null;
      foreach (string line in lines)
      {
        if (line == "") continue;
        if (line.StartsWith("["))
        {
          currentElName = line.Substring(1, line.Length - 2);
          currentElement = new Element(currentElName);
          int pos = FindInsertIndex(currentElement);
          Insert(pos, currentElement);
        }
        else
        {
          string[] linesep = line.Split('=');
          // Everything after the first '=' is rejoined, so "Formula=a=b" gives key "Formula" and
          // value "a=b".
          if (linesep.Length > 2)
          {
            for (int i = 2; i < linesep.Length; i++)
            {
              linesep[1] = linesep[1] + '=' + linesep[i];
            }
          }
          // Oznacba and Oznacba2 also fill ElemDesc and ElemDesc2, and they are still added to Dic
          // below.
          if (linesep[0] == "Oznacba")
            currentElement.ElemDesc = linesep[1];
          else if (linesep[0] == "Oznacba2")
            currentElement.ElemDesc2 = linesep[1];
          try
          {
            // A repeated key within one section makes Dictionary.Add throw; the message names the
            // element and key, and the first value is kept.
            currentElement.Dic.Add(linesep[0], linesep[1]);
          }
          catch (Exception e)
          {
            MessageBoxes.ShowInfo("Error in element: " + currentElName + " Key: " + linesep[0] + "\r\n" + e.Message);
          }
        }
      }
    }

    /// <summary>
    /// This method of inserting elements will ensure the sorted order 
    /// </summary>
    /// <param name="elem"></param>
    /// <returns></returns>
    private int FindInsertIndex(Element elem)
    {
      if (Count == 0)
      {
        return 0;
      }
      int l, r;
      r = 0;
      l = 0;
      // Scans linearly for the first key that String.Compare places after the new one: with A and
      // C, B gets index 1; with A and B, a second B ends the loop on equality after l has moved
      // on, so it is inserted at 2, after the existing B.
      do
      {
        if (l >= Count)
        {
          return l;
        }
        r = String.Compare(elem.ElemKey, this[l].ElemKey);
        if (r < 0)
        {
          return l;
        }
        l++;
      } while (r > 0);

      return l;
    }

    private Element FindElement(string elemKey)
    {
      // On a cache miss, a linear scan takes the first element with an equal key and caches it.
      if ((lastElement != null) && (lastElement.ElemKey == elemKey))
      {
        return lastElement;
      }
      foreach (Element elem in this)
      {
        if (elem.ElemKey == elemKey)
        {
          lastElement = elem;
          return elem;
        }
      }
      return null;
    }

    /// <summary>
    /// Returns the index of the first key starting with the prefix; 0 is returned both for a match
    /// at the start and for no match.
    /// </summary>
    public int IndexOfStart(string startsWith)
    {
      int idx = 0;
      foreach (Element elem in this)
      {
        if (elem.ElemKey.StartsWith(startsWith))
        {
          return idx;
        }
        idx++;
      }
      return 0;
    }

    /// <summary>
    /// A missing element or parameter gives defValue; a found string goes to
    /// MtConvert.StrToFloatDef along with defValue. The other Read methods follow the same steps.
    /// </summary>
    public double ReadFloat(string matKey, string param, double defValue)
    {
      Element elem = FindElement(matKey);
      if (elem == null)
      {
        return defValue;
      }
      string str;
      bool found = elem.Dic.TryGetValue(param, out str);
      if (found)
      {
        return MtConvert.StrToFloatDef(str, defValue);
      }
      return defValue;
    }

    public string ReadString(string matKey, string param, string defValue)
    {
      Element elem = FindElement(matKey);
      if (elem == null)
      {
        return defValue;
      }

      string str;
      bool found = elem.Dic.TryGetValue(param, out str);
      if (found)
      {
        return str;
      }
      return defValue;
    }

    public int ReadInteger(string matKey, string param, int defValue)
    {
      Element elem = FindElement(matKey);
      if (elem == null)
      {
        return defValue;
      }

      string str;
      bool found = elem.Dic.TryGetValue(param, out str);
      if (found)
      {
        return MtConvert.StrToIntDef(str, defValue);
      }
      return defValue;
    }

    /// <summary>
    /// Chosen over the int overload when defValue is a uint.
    /// </summary>
    public uint ReadInteger(string matKey, string param, uint defValue)
    {
      Element elem = FindElement(matKey);
      if (elem == null)
      {
        return defValue;
      }

      string str;
      bool found = elem.Dic.TryGetValue(param, out str);
      if (found)
      {
        return MtConvert.StrToUIntDef(str, defValue);
      }
      return defValue;
    }

    public bool ReadBool(string matKey, string param, bool defValue)
    {
      Element elem = FindElement(matKey);
      if (elem == null)
      {
        return defValue;
      }

      string str;
      bool found = elem.Dic.TryGetValue(param, out str);
      if (found)
      {
        return MtConvert.StrToBool(str, defValue);
      }
      return defValue;
    }
  }

  public class Element
  {
    [DisplayName("Šifra")]
    public string ElemKey { get; set; }
    [DisplayName("Opis")]
    public string ElemDesc { get; set; }
    [DisplayName("Opis 2")]
    public string ElemDesc2 { get; set; }


    /// <summary>
    /// Every key=value line of the section, including Oznacba and Oznacba2.
    /// </summary>
    public Dictionary<string, string> Dic;

    public Element(string key)
    {
      ElemKey = key;
      Dic = new Dictionary<string, string>();
    }
  }
}
