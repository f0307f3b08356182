/*
 * Merges the entries of Planles\Extra.def in the startup folder into the Extra.def beside the
 * executable. Each source item whose name the target file cannot find is appended, with its short
 * and long help text translated first when lang is "Hrv" or "Deu"; for any other lang the text is
 * added unchanged. The target file is rewritten only when at least one item was added.
 */
using System.IO;
using System.Windows.Forms;

namespace InstallIcons
{
    public class ExtraDef
    {
        private string lang;
        public ExtraDef(string lang)
        {
            this.lang = lang;
        }

        public void AddIcons(Translation translation)
        {
            // Set once any item is added, so a target that already holds every source item is not
            // saved again.
            bool modified = false;

            string sourcePath = Path.Combine(Application.StartupPath, @"Planles\Extra.def");
            string targetPath = Path.Combine(Application.StartupPath, @"Extra.def");
            ElvoRix.MegacadMenu.ExtraDef single = ElvoRix.MegacadMenu.ExtraDef.Create(sourcePath);
            ElvoRix.MegacadMenu.ExtraDef all = ElvoRix.MegacadMenu.ExtraDef.Create(targetPath);
            // With no item list in the target, the method returns before anything is merged or
            // saved.
            if (all.Items == null) return;

            foreach (var item in single.Items)
            {
                // Items are matched by Name only, so an existing entry keeps its own help text
                // even if the source text differs.
                if (all.Get(item.Name) == null)
                {
                    if (lang == "Hrv")
                    {
                        item.HelpShort = translation.GetTranslation(item.HelpShort, SystemLanguages.Hrv);
                        item.HelpLong = translation.GetTranslation(item.HelpLong, SystemLanguages.Hrv);
                    }
                    else if (lang == "Deu")
                    {
                        item.HelpShort = translation.GetTranslation(item.HelpShort, SystemLanguages.Deu);
                        item.HelpLong = translation.GetTranslation(item.HelpLong, SystemLanguages.Deu);
                    }

                    all.Add(item);
                    modified = true;
                }
            }

            if (modified)
                all.Save();
        }
    }
}
