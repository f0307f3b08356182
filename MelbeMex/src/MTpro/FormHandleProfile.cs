/*
 * Loads the handle profile settings from SettingsHandleProfile.xml in the ini folder, or uses
 * defaults when nothing is read, and edits them in a PropertyGrid. The file is written only on OK.
 * Because the grid edits the Settings object directly, after Cancel the object in memory still
 * carries the edits.
 */
using System.IO;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Settings of the handle profile command in a property grid, kept in
    /// SettingsHandleProfile.xml.
    /// </summary>
    public class FormHandleProfile : FormPlain
    {
        private static string SettingsFile { get { return Path.Combine(Global.Params.IniPath, "SettingsHandleProfile.xml"); } }

        public SettingsHandleProfile Settings { get; private set; }

        public FormHandleProfile() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("HandleProfile", "Ročajni profil"))
        {
            Settings = (SettingsHandleProfile)XmlSettings.ReadFromXmlFile(SettingsFile, typeof(SettingsHandleProfile)) ?? new SettingsHandleProfile();
            AddWide(new PropertyGrid { SelectedObject = Settings, Width = 400, Height = 300 });
            AddButtons();
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) XmlSettings.WriteToXmlFile(SettingsFile, Settings); };
        }
    }
}
