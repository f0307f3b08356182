/*
 * Collects groove sizes as free text, each with a measure button, plus a distance mode and a copy
 * flag. The text boxes are filled from the Settings defaults in the constructor, and the closing
 * handler turns the texts back into numbers in Settings. CopyThk is not stored; it reads the check
 * box directly.
 */
using System.Windows.Forms;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Groove (Nut/Falz) settings: width, depth, the distance from the element's face, what the
    /// distance is measured to, and whether a picked tool element is copied instead. The distance
    /// has a measure button (see ActionContext).
    /// </summary>
    public class FormNutFalz : FormPlain
    {
        /// <summary>
        /// Defaults: width 10, depth 10, distance 0 and the Middle mode.
        /// </summary>
        public class SettingsNutFalz
        {
            public double Wid { get; set; }
            public double Dep { get; set; }
            public double Dist { get; set; }
            public NutFalzDistanceModes Mode { get; set; }

            public SettingsNutFalz()
            {
                Wid = 10;
                Dep = 10;
                Mode = NutFalzDistanceModes.Middle;
            }
        }

        public SettingsNutFalz Settings { get; private set; }
        /// <summary>
        /// Reads the check box live, so its value is valid only while the form and its controls
        /// exist.
        /// </summary>
        public bool CopyThk { get { return chkCopy.Checked; } }

        private TextBox txtWid, txtDep, txtDist;
        private ComboBox cmbMode;
        private CheckBox chkCopy;

        public FormNutFalz() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("NutFalz", "Utor"))
        {
            Settings = new SettingsNutFalz();
            txtWid = AddMeasureRow("Width", new TextBox());
            txtDep = AddMeasureRow("Depth", new TextBox());
            txtDist = AddMeasureRow("Distance", new TextBox());
            cmbMode = AddRow("Distance to", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            // Only these three modes are offered, in this order; the default Middle matches one of
            // them, so an item is selected from the start.
            cmbMode.Items.AddRange(new object[] { NutFalzDistanceModes.Outer, NutFalzDistanceModes.Middle, NutFalzDistanceModes.Inner });
            chkCopy = AddRow("", new CheckBox { Text = "Copy tool element", AutoSize = true });
            AddButtons();
            txtWid.Text = Settings.Wid.ToString();
            txtDep.Text = Settings.Dep.ToString();
            txtDist.Text = Settings.Dist.ToString();
            // The boxed enum is found among the items by value equality, so Middle becomes the
            // selected entry.
            cmbMode.SelectedItem = Settings.Mode;
            FormClosing += FormNutFalz_FormClosing;
        }

        /// <summary>
        /// Parses the three texts with MtConvert.StrToFloatCC and copies the mode on every close,
        /// whatever the dialog result.
        /// </summary>
        private void FormNutFalz_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Wid = MtConvert.StrToFloatCC(txtWid.Text);
            Settings.Dep = MtConvert.StrToFloatCC(txtDep.Text);
            Settings.Dist = MtConvert.StrToFloatCC(txtDist.Text);
            Settings.Mode = (NutFalzDistanceModes)cmbMode.SelectedItem;
        }
    }
}
