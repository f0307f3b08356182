using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Choice of the kind of joint the junction command makes; it stays with the form between
    /// runs.
    /// </summary>
    public class FormJunctions : global::MTpro.FormPlain
    {
        public class SettingsJunctions
        {
            public JunctionsTypes Type { get; set; }
        }

        public SettingsJunctions Settings { get; private set; }

        public FormJunctions() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Junctions", "Spoji"))
        {
            Settings = new SettingsJunctions();
            foreach (JunctionsTypes t in System.Enum.GetValues(typeof(JunctionsTypes)))
            {
                JunctionsTypes type = t;
                RadioButton rb = AddWide(new RadioButton { Text = t.ToString(), AutoSize = true, Checked = t == Settings.Type });
                rb.CheckedChanged += (s, e) => { if (rb.Checked) Settings.Type = type; };
            }
            AddButtons();
        }
    }
}
