/*
 * Collects a move along X, Y and Z and a turn angle for a macro, kept in a SettingsMacMove object
 * that stays with the form. The Shown handler writes the numbers into text boxes with ToString.
 * The closing handler reads them back with MtConvert.StrToFloatCC for every result except Cancel,
 * so the Yes of Angle from macro also keeps the typed moves before the caller takes the angle.
 */
using System.Windows.Forms;
using VelraLin;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Move and turn of a macro: the moves have measure buttons (see ActionContext); "Angle from
    /// macro" closes the dialog with Yes so the caller can take the angle of a picked macro. The
    /// settings stay with the form between runs.
    /// </summary>
    public class FormMacMove : global::MTpro.FormPlain
    {
        public class SettingsMacMove
        {
            public double MoveX { get; set; }
            public double MoveY { get; set; }
            public double MoveZ { get; set; }
            /// <summary>
            /// Degrees.
            /// </summary>
            public double RotAngle { get; set; }
            public bool UseMacRot { get; set; }
            public bool Relative { get; set; }

            public SettingsMacMove()
            {
                // Only Relative starts set; the moves and the angle start at 0 and the macro-axes
                // option starts off.
                Relative = true;
            }
        }

        public SettingsMacMove Settings { get; private set; }

        /// <summary>
        /// Plain text boxes rather than number fields, so the entries are parsed when the dialog
        /// closes.
        /// </summary>
        private TextBox txtX, txtY, txtZ, txtAngle;
        private CheckBox chkMacRot, chkRelative;

        public FormMacMove() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MacMove", "Premik makra"))
        {
            Settings = new SettingsMacMove();
            txtX = AddMeasureRow("X", new TextBox());
            txtY = AddMeasureRow("Y", new TextBox());
            txtZ = AddMeasureRow("Z", new TextBox());
            txtAngle = AddRow("Angle", new TextBox());
            chkMacRot = AddWide(new CheckBox { Text = "In the macro's axes", AutoSize = true });
            chkRelative = AddWide(new CheckBox { Text = "Relative", AutoSize = true });
            // Has no click handler; its Yes result alone tells the caller to take the angle from a
            // picked macro.
            Button btnAngle = new Button { Text = "Angle from macro", AutoSize = true, DialogResult = DialogResult.Yes };
            AddButtons();
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnAngle);
            Shown += FormMacMove_Shown;
            FormClosing += FormMacMove_FormClosing;
        }

        private void FormMacMove_Shown(object sender, System.EventArgs e)
        {
            // ToString uses the current culture, so the text shows that culture's decimal
            // separator.
            txtX.Text = Settings.MoveX.ToString();
            txtY.Text = Settings.MoveY.ToString();
            txtZ.Text = Settings.MoveZ.ToString();
            txtAngle.Text = Settings.RotAngle.ToString();
            chkMacRot.Checked = Settings.UseMacRot;
            chkRelative.Checked = Settings.Relative;
        }

        private void FormMacMove_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel leaves the stored values as they were.
            if (DialogResult == DialogResult.Cancel) return;
            Settings.MoveX = MtConvert.StrToFloatCC(txtX.Text);
            Settings.MoveY = MtConvert.StrToFloatCC(txtY.Text);
            Settings.MoveZ = MtConvert.StrToFloatCC(txtZ.Text);
            Settings.RotAngle = MtConvert.StrToFloatCC(txtAngle.Text);
            Settings.UseMacRot = chkMacRot.Checked;
            Settings.Relative = chkRelative.Checked;
        }
    }
}
