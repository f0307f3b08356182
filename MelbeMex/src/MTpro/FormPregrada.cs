/*
 * Fills its controls from Props in the constructor and writes them back on OK. The reference and
 * the divider face are packed into one number, BorderType: the tens digit is the reference entry
 * plus one and the units digit is the face entry. When Middle is checked the position controls are
 * disabled, and in edit mode the count cannot be changed.
 */
using System.Windows.Forms;
using ElvoRix.MTpro;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Dialog for placing a middle side. When editing an existing one the number of dividers is
    /// not asked. The offset has a measure button (see ActionContext).
    /// </summary>
    public class FormPregrada : FormPlain
    {
        public FormPregradaProperties Props { get; private set; }

        private CheckBox chkMiddle;
        private ComboBox cmbReference;
        private ComboBox cmbSide;
        private TextBox txtOdmik;
        private NumericUpDown numCount;

        public FormPregrada(bool edit, ElementNode side) : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Pregrada", "Pregrada"))
        {
            Props = new FormPregradaProperties();
            // With a side node given, its name is appended to the title.
            if (side != null) Text += " - " + side.Name;
            chkMiddle = AddRow("", new CheckBox { Text = "Middle", AutoSize = true });
            cmbReference = AddRow("Reference", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbReference.Items.AddRange(new object[] { "Left: near face", "Left: middle", "Left: far face", "Right: near face", "Right: middle", "Right: far face" });
            cmbSide = AddRow("Divider face", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbSide.Items.AddRange(new object[] { "Near", "Middle", "Far" });
            txtOdmik = AddMeasureRow("Offset", new TextBox());
            numCount = AddRow("Count", Number(0, 1, 100));
            // In edit mode the count control is disabled, so its shown value goes back unchanged
            // on OK.
            numCount.Enabled = !edit;
            // Attached before ShowProps, so a stored Middle of true already disables these
            // controls when the form opens.
            chkMiddle.CheckedChanged += (s, e) => { cmbReference.Enabled = cmbSide.Enabled = txtOdmik.Enabled = !chkMiddle.Checked; };
            AddButtons();
            ShowProps();
            FormClosing += FormPregrada_FormClosing;
        }

        /// <summary>
        /// Runs once, from the constructor; Props must be set to its final values before the form
        /// is built.
        /// </summary>
        private void ShowProps()
        {
            chkMiddle.Checked = Props.Middle;
            // Example: BorderType 52 gives reference index 52/10-1 = 4 ("Right: middle") and face
            // index 52%10 = 2 ("Far"). The tens digit must be 1 to 6 and the units digit 0 to 2,
            // or the index is out of range.
            cmbReference.SelectedIndex = Props.BorderType / 10 - 1;
            cmbSide.SelectedIndex = Props.BorderType % 10;
            txtOdmik.Text = Props.Odmik.ToString();
            numCount.Value = Props.Count;
        }

        private void FormPregrada_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            Props.Middle = chkMiddle.Checked;
            // Reverse of ShowProps: reference 4 and face 2 give (4+1)*10+2 = 52.
            Props.BorderType = (cmbReference.SelectedIndex + 1) * 10 + cmbSide.SelectedIndex;
            // The offset text is turned into a number by MtConvert.StrToFloatCC.
            Props.Odmik = MtConvert.StrToFloatCC(txtOdmik.Text);
            Props.Count = (int)numCount.Value;
        }
    }
}
