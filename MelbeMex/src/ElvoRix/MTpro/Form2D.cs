using System.IO;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Settings of the working views (a property grid on Data, kept in Form2D.xml), and whether
    /// every macro gets them (All) or a picked one.
    /// </summary>
    public class Form2D : global::MTpro.FormPlain
    {
        private static string SettingsFile { get { return Path.Combine(Global.Params.IniPath, "Form2D.xml"); } }

        public Views Data { get; private set; }
        public bool All { get { return chkAll.Checked; } }

        private CheckBox chkAll;

        public Form2D() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("WorkViews", "Delovni pogledi"))
        {
            Data = (Views)XmlSettings.ReadFromXmlFile(SettingsFile, typeof(Views)) ?? new Views();
            AddWide(new PropertyGrid { SelectedObject = Data, Width = 420, Height = 400 });
            chkAll = AddWide(new CheckBox { Text = "All macros", AutoSize = true });
            AddButtons();
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) XmlSettings.WriteToXmlFile(SettingsFile, Data); };
        }
    }
}
