/*
 * Holds the choices of the info text command in a SettingsInfoText object that the form keeps. The
 * Shown handler copies them into the combo box and check box, and the closing handler copies them
 * back only when the dialog ends with OK, so a reused form shows the last confirmed choices.
 */
using System.Windows.Forms;

namespace ElvoRix
{
    /// <summary>
    /// Settings of the info text command: what the label shows and whether it gets a trailing
    /// line. They stay with the form between runs.
    /// </summary>
    public class FormInfoText : global::MTpro.FormPlain
    {
        public class SettingsInfoText
        {
            public InfoTextTypes MarkType { get; set; }
            public bool TrainLine { get; set; }

            public SettingsInfoText()
            {
                // A new form starts with PositionName and no trailing line, because TrainLine
                // keeps its default of false.
                MarkType = InfoTextTypes.PositionName;
            }
        }

        public SettingsInfoText Settings { get; private set; }

        private ComboBox cmbType;
        private CheckBox chkLine;

        public FormInfoText() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("InfoText", "Info tekst"))
        {
            Settings = new SettingsInfoText();
            cmbType = AddRow("Text", EnumCombo(typeof(InfoTextTypes)));
            chkLine = AddRow("", new CheckBox { Text = "Trailing line", AutoSize = true });
            AddButtons();
            Shown += (s, e) => { cmbType.SelectedItem = Settings.MarkType; chkLine.Checked = Settings.TrainLine; };
            FormClosing += FormInfoText_FormClosing;
        }

        private void FormInfoText_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            Settings.MarkType = (InfoTextTypes)cmbType.SelectedItem;
            Settings.TrainLine = chkLine.Checked;
        }
    }
}
