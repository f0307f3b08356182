using System.Windows.Forms;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Values of a 3D rounding (one radius) or chamfer (two offsets): each as a number with a
    /// measure button (see ActionContext) or a formula (Auto1, Auto2), and a check that limits it by
    /// the dimension LabelTW names.
    /// </summary>
    public class FormRoundChamfer : FormPlain
    {
        public double Rad { get { return Off1; } }
        public double Off1 { get { return MtConvert.StrToFloatCC(txtOff1.Text); } }
        public double Off2 { get { return MtConvert.StrToFloatCC(txtOff2.Text); } }
        public string Auto1 { get { return txtAuto1.Text; } }
        public string Auto2 { get { return txtAuto2.Text; } }
        public bool ChkTW1 { get { return chkTW1.Checked; } }
        public bool ChkTW2 { get { return chkTW2.Checked; } }

        public string LabelOdm1 { set { lblOff1.Text = value; } }
        public string LabelOdm2 { set { lblOff2.Text = value; } }
        /// <summary>
        /// The dimension the checks limit by; empty hides them.
        /// </summary>
        public string LabelTW
        {
            set
            {
                chkTW1.Text = chkTW2.Text = "Limit " + value;
                chkTW1.Visible = chkTW2.Visible = !string.IsNullOrEmpty(value);
            }
        }

        private TextBox txtOff1, txtOff2, txtAuto1, txtAuto2;
        private CheckBox chkTW1, chkTW2;
        private Label lblOff1, lblOff2;

        /// <param name="chamfer">True for a chamfer with two offsets, false for a rounding.</param>
        public FormRoundChamfer(bool chamfer) : base(chamfer ? "Chamfer 3D" : "Round 3D")
        {
            txtOff1 = AddMeasureRow(chamfer ? "Offset 1" : "Radius", new TextBox { Text = "0" });
            lblOff1 = (Label)table.GetControlFromPosition(0, table.RowCount - 1);
            txtAuto1 = AddRow("Formula", new TextBox { Width = 200 });
            chkTW1 = AddWide(new CheckBox { AutoSize = true, Visible = false });
            txtOff2 = AddMeasureRow("Offset 2", new TextBox { Text = "0" });
            lblOff2 = (Label)table.GetControlFromPosition(0, table.RowCount - 1);
            txtAuto2 = AddRow("Formula", new TextBox { Width = 200 });
            chkTW2 = AddWide(new CheckBox { AutoSize = true, Visible = false });
            txtOff2.Parent.Enabled = txtAuto2.Enabled = chamfer;
            AddButtons();
        }
    }
}
