using System.Windows.Forms;
using ElvoRix.MTpro;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Data of a position: name, description, article, quantity and size, written into the given
    /// basic info on OK. The sizes have measure buttons (see ActionContext). For a new position
    /// Gabarid asks for an empty outline instead of a corpus.
    /// </summary>
    public class FormPosition : FormPlain
    {
        private readonly MTproBasicInfo basicInfo;

        /// <summary>
        /// Editing an existing position: the outline choice is hidden.
        /// </summary>
        public bool Edit { get; set; }
        public bool AllowNormalChasing { get; set; }
        /// <summary>
        /// Placing a stored position macro: the outline choice is hidden.
        /// </summary>
        public bool InsertMTproMacro { get; set; }
        public bool Gabarid { get { return chkGabarid.Checked; } }

        private TextBox txtName, txtDesc, txtArtikel, txtW, txtD, txtH;
        private NumericUpDown numQty;
        private CheckBox chkGabarid;

        public FormPosition(MTproBasicInfo bi) : this(bi, null)
        {
        }

        /// <param name="macros">The positions of the drawing; only the dialog's caller checks names against them.</param>
        public FormPosition(MTproBasicInfo bi, MTproMacroList macros) : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Position", "Pozicija"))
        {
            basicInfo = bi;
            txtName = AddRow("Name", new TextBox());
            txtDesc = AddRow("Description", new TextBox { Width = 280 });
            txtArtikel = AddRow("Article", new TextBox());
            numQty = AddRow(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormPosition.LQty", "Količina:"), Number(0, 0, int.MaxValue));
            txtW = AddMeasureRow("Width", new TextBox());
            txtD = AddMeasureRow("Depth", new TextBox());
            txtH = AddMeasureRow(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormPosition.LHig", "Višina:"), new TextBox());
            chkGabarid = AddWide(new CheckBox { Text = "Outline only", AutoSize = true });
            AddButtons();
            Shown += FormPosition_Shown;
            FormClosing += FormPosition_FormClosing;
        }

        private void FormPosition_Shown(object sender, System.EventArgs e)
        {
            chkGabarid.Visible = !Edit && !InsertMTproMacro;
            // After a measurement the entries stay as they are.
            if (CurrentTextBox != null && txtName.Text.Length > 0) return;
            txtName.Text = basicInfo.PosName;
            txtDesc.Text = basicInfo.Description;
            txtArtikel.Text = basicInfo.Artikel;
            numQty.Value = System.Math.Max(0, basicInfo.QtyOrdered);
            txtW.Text = basicInfo.Width.ToString();
            txtD.Text = basicInfo.Depth.ToString();
            txtH.Text = basicInfo.Height.ToString();
        }

        private void FormPosition_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK || ActionContext) return;
            basicInfo.PosName = txtName.Text.Trim();
            basicInfo.Description = txtDesc.Text;
            basicInfo.Artikel = txtArtikel.Text;
            basicInfo.QtyOrdered = (int)numQty.Value;
            basicInfo.Width = MtConvert.StrToFloatCC(txtW.Text);
            basicInfo.Depth = MtConvert.StrToFloatCC(txtD.Text);
            basicInfo.Height = MtConvert.StrToFloatCC(txtH.Text);
        }
    }
}
