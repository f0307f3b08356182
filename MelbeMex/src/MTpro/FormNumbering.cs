/*
 * Holds one SettingsNumbering for the life of the form, copies it into the controls each time the
 * form is shown, and copies the controls back only when it closes with OK. A frame style is
 * optional: the check box tells whether one is set, and the value InvalidAttribute() stands for
 * "no style" in Settings.
 */
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Dialog of the numbering command. Settings stay with the form, so each new run of the
    /// dialog shows the number the last placement reached.
    /// </summary>
    public class FormNumbering : FormPlain
    {
        public SettingsNumbering Settings { get; private set; }

        private TextBox txtPrefiks;
        private NumericUpDown numStart;
        private NumericUpDown numFactor;
        private ComboBox cmbFrame;
        private CheckBox chkStyle;
        private NumericUpDown numStyle;

        public FormNumbering() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Numbering", "Oštevilčenje"))
        {
            Settings = new SettingsNumbering();
            txtPrefiks = AddRow("Prefiks", new TextBox());
            numStart = AddRow("Start", Number(0, 0, int.MaxValue));
            numFactor = AddRow("Factor", Number(3, 0.001m));
            cmbFrame = AddRow("Frame", EnumCombo(typeof(FrameText)));
            chkStyle = AddRow("Style", new CheckBox { Text = "Frame style" });
            numStyle = AddRow("", Number(0, 0, 255));
            AddButtons();
            Shown += (s, e) => ShowSettings();
            FormClosing += FormNumbering_FormClosing;
        }

        /// <summary>
        /// Runs on each Shown, so a reused form always starts from the values stored at the last
        /// OK.
        /// </summary>
        private void ShowSettings()
        {
            txtPrefiks.Text = Settings.Prefiks;
            numStart.Value = Settings.StartNo;
            // Factor is a double in Settings, while the control needs a decimal.
            numFactor.Value = (decimal)Settings.Factor;
            cmbFrame.SelectedItem = Settings.Frame;
            // The check box is on exactly when Style holds something other than the "no style"
            // marker.
            chkStyle.Checked = Settings.Style != AlsaZo.Megacad.Call.InvalidAttribute();
            // With no style set, the number box shows 0 rather than the marker value.
            numStyle.Value = chkStyle.Checked ? Settings.Style : 0;
        }

        private void FormNumbering_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            Settings.Prefiks = txtPrefiks.Text;
            Settings.StartNo = (int)numStart.Value;
            Settings.Factor = (double)numFactor.Value;
            Settings.Frame = (FrameText)cmbFrame.SelectedItem;
            // Unchecking the box stores the "no style" marker, whatever number is left in the box.
            Settings.Style = chkStyle.Checked ? (uint)numStyle.Value : AlsaZo.Megacad.Call.InvalidAttribute();
        }
    }
}
