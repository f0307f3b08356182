/*
 * Loads the STL export settings from the ini folder, or uses defaults when nothing is read, edits
 * them in a PropertyGrid and writes them back on OK. The grid changes the Settings object itself,
 * so after Cancel the object still holds the edits while the file keeps the old values.
 */
using System.IO;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Settings of the STL export in a property grid, kept in SettingsFormExportStl.xml.
    /// </summary>
    public class FormExportStl : FormPlain
    {
        private static string SettingsFile { get { return Path.Combine(Global.Params.IniPath, "SettingsFormExportStl.xml"); } }

        public SettingsFormExportStl Settings { get; private set; }

        public FormExportStl() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ExportStl", "Izvoz STL"))
        {
            Settings = (SettingsFormExportStl)XmlSettings.ReadFromXmlFile(SettingsFile, typeof(SettingsFormExportStl)) ?? new SettingsFormExportStl();
            AddWide(new PropertyGrid { SelectedObject = Settings, Width = 400, Height = 300 });
            AddButtons();
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) XmlSettings.WriteToXmlFile(SettingsFile, Settings); };
        }
    }
}
