/*
 * Collects the bracketed section names from VrsteEl.dat in the given folder, read with the system
 * default encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MelbeMex.MatConvert
{
  public class ElemArt
  {
    public List<string> Items { get; set; }
    public ElemArt(string path)
    {
      Items = new List<string>();
      string dataPath = Path.Combine(path, "VrsteEl.dat");
      foreach (string line in File.ReadAllLines(dataPath, Encoding.Default))
      {
        if (line.StartsWith("["))
        {
          // Drops the first and last characters, so "[Abc]" yields "Abc".
          Items.Add(line.Substring(1, line.Length - 2));
        }
      }

    }
  }
}
