using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Maps labels in the origin language to the target language, and keeps the CSV path so new
    /// rows can be appended.
    /// </summary>
    public class LabelLookup : Dictionary<string, string>
    {
        private string file;

        public LabelLookup(string file)
        {
            this.file = file;
        }

        /// <summary>
        /// All three languages must be present in values or the indexer throws. Columns are always
        /// written as Slovenian;Croatian;German with ';', whatever separator the helper was built
        /// with.
        /// </summary>
        public void Persist(Dictionary<LanguageSupport.Languages, string> values)
        {
            string entry = "";
            entry += encode(values[LanguageSupport.Languages.Slovenski]) + ";";
            entry += encode(values[LanguageSupport.Languages.Hrvatski]) + ";";
            entry += encode(values[LanguageSupport.Languages.Deutsch]);
            List<string> entries = new List<string>();
            entries.Add(entry);
            File.AppendAllLines(file, entries, Encoding.UTF8);
        }

        private string encode(string s)
        {
            // Line breaks are encoded so each entry stays on one CSV line, e.g. "a\nb" is stored
            // as "a&#10b".
            return s.Replace("\n", "&#10").Replace("\r", "&#13");
        }
    }

    /// <summary>
    /// A CSV-file-backed "dictionary". An instance may be obtained via PrepareLookupFor() 
    /// and be translated into a Lookup for the desired language pair. File updates can be 
    /// persisted via Persist().
    /// </summary>
    public class MtsxTranslationHelper
    {
        public string SourceFile { get; set; }
        private List<string[]> cache;
        private Char separator;

        /// <param name="file">the CSV file to parse</param>
        /// <param name="separator">character that separartes file columns</param>
        public MtsxTranslationHelper(string file, Char separator)
        {
            LoadFromCsv(file, separator);
        }

        public void LoadFromCsv(string file, Char separator)
        {
            SourceFile = file;
            this.separator = separator;
            cache = new List<string[]>();
            ReloadCache();
        }

        private string decode(string s)
        {
            // Reverses encode so stored line breaks come back as real characters.
            return s.Replace("&#10", "\n").Replace("&#13", "\r");
        }

        public void ReloadCache()
        {
            cache.Clear();
            // A missing file leaves the cache empty rather than failing.
            if (!File.Exists(SourceFile)) return;
            foreach (var line in File.ReadLines(SourceFile, Encoding.UTF8))
            {
                // Blank or whitespace-only lines are skipped so they add no empty rows.
                if (line.Trim().Count() == 0) continue;
                string[] columns = line.Split(separator);
                for (int i = 0; i < columns.Length; i++) columns[i] = decode(columns[i]);
                cache.Add(columns);
            }
        }

        /// <param name="originLanguage">original language to translate from</param>
        /// <param name="newLanguage">translated language</param>
        public LabelLookup PrepareLookupFor(LanguageSupport.Languages originLanguage, LanguageSupport.Languages newLanguage)
        {
            // The enum value is used directly as the column index, so the enum order must match
            // the file's column order.
            int cOrigin = (int)originLanguage;
            int cTarget = (int)newLanguage;
            int cRequiredColumns = Math.Max(cOrigin, cTarget);
            LabelLookup labels = new LabelLookup(SourceFile);
            foreach (var line in cache)
            {
                // Rows too short for either column are skipped. If the two languages map to
                // columns 1 and 2, a row needs at least 3 columns. When an origin label repeats,
                // the later row wins.
                if (line.Length <= cRequiredColumns) continue;
                labels[line[cOrigin]] = line[cTarget];
            }
            return labels;
        }

        /// <param name="label">specific label to look for</param>
        /// <param name="language">language of the label to be found</param>
        public bool Contains(string label, LanguageSupport.Languages language)
        {
            int cl = (int)language;
            int minLength = cl;
            // Rows too short for the requested column are ignored rather than throwing.
            foreach (var line in cache) if (line.Length > minLength && line[cl] == label) return true;
            return false;
        }

        public void Persist(Dictionary<LanguageSupport.Languages, string> newEntries)
        {
            // New rows are only appended to the file; the cache stays unchanged until ReloadCache
            // is called.
            LabelLookup l = new LabelLookup(SourceFile);
            l.Persist(newEntries);
        }
    }
}
