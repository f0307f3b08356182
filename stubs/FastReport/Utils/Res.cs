// Stand-in for FastReport.Utils.Res: the texts of FastReport's own windows, read from a .frl
// locale file (XML: nested elements whose Text attribute holds the text).
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace FastReport.Utils
{
    public static class Res
    {
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        /// <summary>
        /// Loads a locale file; a missing file leaves the built-in English texts.
        /// </summary>
        public static void LoadLocale(string fileName)
        {
            texts.Clear();
            if (!File.Exists(fileName)) return;
            foreach (XElement e in XDocument.Load(fileName).Root.Descendants())
            {
                XAttribute text = e.Attribute("Text");
                if (text == null) continue;
                // The id is the path of element names below the root, e.g. "Preview,Print".
                List<string> path = new List<string>();
                for (XElement p = e; p.Parent != null; p = p.Parent) path.Insert(0, p.Name.LocalName);
                texts[string.Join(",", path)] = text.Value;
            }
        }

        internal static string Get(string id, string english)
        {
            string s;
            return texts.TryGetValue(id, out s) ? s : english;
        }
    }

    public enum UIStyle { VisualStudio2005, Office2003, Office2007Blue, Office2007Silver, Office2007Black, VistaGlass, VisualStudio2010, Office2010Blue, Office2010Silver, Office2010Black, Office2013 }
}
