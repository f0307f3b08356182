using System.Windows.Forms;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Changes of length, width and thickness of an element (0 leaves a size unchanged). Ks, the
    /// element's coordinate system, is shown for orientation. The values start at 0 on each
    /// showing.
    /// </summary>
    public class FormEditElement : FormPlain
    {
        public int Ks { get; set; }
        public double Len { get { return MtConvert.StrToFloatCC(txtL.Text); } }
        public double Wid { get { return MtConvert.StrToFloatCC(txtW.Text); } }
        public double Thk { get { return MtConvert.StrToFloatCC(txtT.Text); } }

        private TextBox txtL, txtW, txtT;
        private Label lblKs;

        public FormEditElement() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("EditElement", "Urejanje elementa"))
        {
            lblKs = AddRow("Ks", new Label { AutoSize = true });
            txtL = AddRow("Length +", new TextBox());
            txtW = AddRow("Width +", new TextBox());
            txtT = AddRow("Thickness +", new TextBox());
            AddButtons();
            Shown += (s, e) =>
            {
                lblKs.Text = Ks.ToString();
                txtL.Text = txtW.Text = txtT.Text = "0";
            };
        }
    }
}
