/*
 * Shows the block data that the caller puts into BlockList and the size properties before showing
 * the dialog, and hands the edited sizes back through the same properties when the dialog closes.
 * Both action buttons end the dialog with OK. ButtonAction, which their click handlers set before
 * the form closes, is what tells the caller which kind of block to make.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Dialog of the block command: lists the selected panels, shows the block size and takes the
    /// oversize. Its two OK buttons set ButtonAction to a fixed or a parametric block.
    /// </summary>
    public class FormBlock : global::MTpro.FormPlain
    {
        private ListBox lstBlock;
        private NumericUpDown numLength;
        private NumericUpDown numWidth;
        private NumericUpDown numOverLength;
        private NumericUpDown numOverWidth;

        public List<string> BlockList { get; set; }
        public double BlockLength { get; set; }
        public double BlockWidth { get; set; }
        public double OverDimLength { get; set; }
        public double OverDimWidth { get; set; }
        /// <summary>
        /// Only the two action buttons set it; after any other way of closing it keeps the value it
        /// had before.
        /// </summary>
        public BlockActions ButtonAction { get; set; }

        public FormBlock() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Block", "Blok"))
        {
            lstBlock = AddRow("Elements", new ListBox { Height = 120 });
            numLength = AddRow("Length", Number(3));
            numWidth = AddRow("Width", Number(3));
            numOverLength = AddRow("Oversize length", Number(3));
            numOverWidth = AddRow("Oversize width", Number(3));
            btnOK.Text = "Fixed dimension";
            btnOK.Click += (s, e) => ButtonAction = BlockActions.FixedDimension;
            // Given DialogResult OK so it closes the dialog like btnOK does; only its click
            // handler tells the two apart.
            Button btnParametric = new Button { Text = "Parametric", DialogResult = DialogResult.OK, AutoSize = true };
            btnParametric.Click += (s, e) => ButtonAction = BlockActions.Parametric;
            AddButtons();
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnParametric);
            Shown += FormBlock_Shown;
            FormClosing += FormBlock_FormClosing;
        }

        private void FormBlock_Shown(object sender, System.EventArgs e)
        {
            // A null BlockList just leaves the element list empty.
            if (BlockList != null) lstBlock.Items.AddRange(BlockList.ToArray());
            numLength.Value = (decimal)BlockLength;
            numWidth.Value = (decimal)BlockWidth;
            numOverLength.Value = (decimal)OverDimLength;
            numOverWidth.Value = (decimal)OverDimWidth;
        }

        private void FormBlock_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The edited sizes replace the properties the caller set, converted to double from the
            // decimal values of the number fields.
            BlockLength = (double)numLength.Value;
            BlockWidth = (double)numWidth.Value;
            OverDimLength = (double)numOverLength.Value;
            OverDimWidth = (double)numOverWidth.Value;
        }
    }
}
