using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MelbeMex
{
    /// <summary>
    /// Names of the macro folders and files in the three languages. dic is keyed by the
    /// Slovenian name (Item1 Croatian, Item2 German); dicHrv and dicDeu map a Croatian or German
    /// name back to the Slovenian one. FillDic reads Translate.txt beside this assembly: one name
    /// a line, Slovenian, Croatian and German separated by tabs.
    /// </summary>
    public class Translate
    {
        public const string FileName = "Translate.txt";

        public Dictionary<string, Tuple<string, string>> dic = new Dictionary<string, Tuple<string, string>>();
        public Dictionary<string, string> dicHrv = new Dictionary<string, string>();
        public Dictionary<string, string> dicDeu = new Dictionary<string, string>();

        /// <summary>
        /// Fills the dictionaries anew; without the file they stay empty, so names pass through
        /// untranslated. Lines with fewer than three columns and repeated names are skipped.
        /// </summary>
        public void FillDic()
        {
            dic.Clear();
            dicHrv.Clear();
            dicDeu.Clear();

            string file = Path.Combine(Path.GetDirectoryName(typeof(Translate).Assembly.Location), FileName);
            if (!File.Exists(file))
                return;

            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] names = line.Split('\t');
                if (names.Length < 3 || names[0].Length == 0 || dic.ContainsKey(names[0]))
                    continue;
                dic.Add(names[0], Tuple.Create(names[1], names[2]));
                if (!dicHrv.ContainsKey(names[1]))
                    dicHrv.Add(names[1], names[0]);
                if (!dicDeu.ContainsKey(names[2]))
                    dicDeu.Add(names[2], names[0]);
            }
        }

        /// <summary>
        /// The Slovenian name in the user's language (Croatian or German); unknown names and other
        /// languages keep the Slovenian name.
        /// </summary>
        public string GetText(string name)
        {
            Tuple<string, string> names;
            if (Global.Params == null || !dic.TryGetValue(name, out names))
                return name;
            if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
                return names.Item1;
            if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
                return names.Item2;
            return name;
        }
    }
}
