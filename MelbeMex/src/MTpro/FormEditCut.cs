/*
 * Collects three moves and three turns for a cut, two options, and a request to delete it. The
 * public values are read straight from the controls on each access, so they are meant for use
 * after the dialog closes and before it is shown again, when OnShown may reset the boxes to 0.
 */
using System.Windows.Forms;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Moves or turns an existing cut, or deletes it (ActionDelete). The moves have measure
    /// buttons (see ActionContext).
    /// </summary>
    public class FormEditCut : FormPlain
    {
        /// <summary>
        /// Each read parses the box text again through StrToFloatCC.
        /// </summary>
        public double MoveW { get { return Value(txtMoveW); } }
        public double MoveD { get { return Value(txtMoveD); } }
        public double MoveH { get { return Value(txtMoveH); } }
        public double RotateX { get { return Value(txtRotX); } }
        public double RotateY { get { return Value(txtRotY); } }
        public double RotateZ { get { return Value(txtRotZ); } }
        public bool OtherSide { get { return chkOtherSide.Checked; } }
        /// <summary>
        /// The setter lets the caller preset the check box before showing the form.
        /// </summary>
        public bool CutAfterRot { get { return chkAfterRot.Checked; } set { chkAfterRot.Checked = value; } }
        public bool ActionDelete { get; private set; }

        private TextBox txtMoveW, txtMoveD, txtMoveH, txtRotX, txtRotY, txtRotZ;
        private CheckBox chkOtherSide, chkAfterRot;

        public FormEditCut() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("EditCut", "Urejanje reza"))
        {
            txtMoveW = AddMeasureRow("Move W", new TextBox());
            txtMoveD = AddMeasureRow("Move D", new TextBox());
            txtMoveH = AddMeasureRow("Move H", new TextBox());
            txtRotX = AddRow("Rotate X", new TextBox());
            txtRotY = AddRow("Rotate Y", new TextBox());
            txtRotZ = AddRow("Rotate Z", new TextBox());
            chkOtherSide = AddWide(new CheckBox { Text = "Other side", AutoSize = true });
            chkAfterRot = AddWide(new CheckBox { Text = "Cut after rotation", AutoSize = true });
            // Delete also closes with OK, so the caller must check ActionDelete to tell a delete
            // from an edit.
            Button btnDelete = new Button { Text = "Delete", AutoSize = true, DialogResult = DialogResult.OK };
            btnDelete.Click += (s, e) => ActionDelete = true;
            AddButtons();
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnDelete);
        }

        protected override void OnShown(System.EventArgs e)
        {
            // After a measurement the values stay; otherwise each showing starts from 0.
            bool measured = ActionContext;
            base.OnShown(e);
            // Reset on each showing so a Delete from an earlier run does not carry over.
            ActionDelete = false;
            if (!measured)
                foreach (TextBox t in new[] { txtMoveW, txtMoveD, txtMoveH, txtRotX, txtRotY, txtRotZ }) t.Text = "0";
        }

        private static double Value(TextBox t)
        {
            return MtConvert.StrToFloatCC(t.Text);
        }
    }
}
