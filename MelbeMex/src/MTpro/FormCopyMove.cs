/*
 * Shows and edits a CopyMoveProperties object. The constructor builds the mode, X, Y, Z and
 * quantity rows. The Shown handler fills them from Props each time the form appears, and the
 * FormClosing handler writes them back to Props only when the dialog ends with OK. The caller sets
 * Props, AllowCopyParametric and HideXYZvalues before showing the form, and reads Props
 * afterwards.
 */
using System.Windows.Forms;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Move or copy (plain, parametric or as an array) by X, Y, Z, with the number of copies. The
    /// offsets have measure buttons (see ActionContext). HideXYZvalues hides the offsets when the
    /// placement was already picked.
    /// </summary>
    public class FormCopyMove : FormPlain
    {
        /// <summary>
        /// Values passed into and out of the dialog; a new instance asks for one plain copy with
        /// zero offsets.
        /// </summary>
        public class CopyMoveProperties
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }
            public int Qty { get; set; }
            public CopyMoveModes Mode { get; set; }

            public CopyMoveProperties()
            {
                Qty = 1;
                Mode = CopyMoveModes.Copy;
            }
        }

        public CopyMoveProperties Props { get; private set; }
        public bool AllowCopyParametric { get; set; }
        public bool HideXYZvalues { get; set; }

        private ComboBox cmbMode;
        private TextBox txtX, txtY, txtZ;
        private NumericUpDown numQty;

        public FormCopyMove() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("CopyMove", "Kopiraj / premakni"))
        {
            Props = new CopyMoveProperties();
            cmbMode = AddRow("Mode", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            txtX = AddMeasureRow("X", new TextBox());
            txtY = AddMeasureRow("Y", new TextBox());
            txtZ = AddMeasureRow("Z", new TextBox());
            numQty = AddRow("Quantity", Number(0, 1, 1000));
            AddButtons();
            Shown += FormCopyMove_Shown;
            FormClosing += FormCopyMove_FormClosing;
        }

        private void FormCopyMove_Shown(object sender, System.EventArgs e)
        {
            // The list is rebuilt on each showing, so a change of AllowCopyParametric between
            // showings takes effect. Without that permission CopyParametric is left out, and a
            // stored mode that is not listed falls back to Copy.
            cmbMode.Items.Clear();
            foreach (CopyMoveModes m in System.Enum.GetValues(typeof(CopyMoveModes)))
                if (m != CopyMoveModes.CopyParametric || AllowCopyParametric) cmbMode.Items.Add(m);
            cmbMode.SelectedItem = cmbMode.Items.Contains(Props.Mode) ? Props.Mode : CopyMoveModes.Copy;
            txtX.Text = Props.X.ToString();
            txtY.Text = Props.Y.ToString();
            txtZ.Text = Props.Z.ToString();
            // Hides the whole rows, which are the parents of the boxes, not just the text.
            txtX.Parent.Visible = txtY.Parent.Visible = txtZ.Parent.Visible = !HideXYZvalues;
            // A stored quantity of 0 or less is shown as 1.
            numQty.Value = System.Math.Max(1, Props.Qty);
        }

        private void FormCopyMove_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            Props.Mode = (CopyMoveModes)cmbMode.SelectedItem;
            Props.X = MtConvert.StrToFloatCC(txtX.Text);
            Props.Y = MtConvert.StrToFloatCC(txtY.Text);
            Props.Z = MtConvert.StrToFloatCC(txtZ.Text);
            Props.Qty = (int)numQty.Value;
        }
    }
}
