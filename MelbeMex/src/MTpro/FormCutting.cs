using System.Windows.Forms;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Distances of a cut-out from the chosen face origin along the element's length and width;
    /// both have measure buttons (see ActionContext).
    /// </summary>
    public class FormCutting : FormPlain
    {
        public double DistLen { get { return MtConvert.StrToFloatCC(txtLen.Text); } }
        public double DistWid { get { return MtConvert.StrToFloatCC(txtWid.Text); } }

        private TextBox txtLen, txtWid;

        public FormCutting() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Cutting", "Izrez"))
        {
            txtLen = AddMeasureRow("Distance along length", new TextBox { Text = "0" });
            txtWid = AddMeasureRow("Distance along width", new TextBox { Text = "0" });
            AddButtons();
        }
    }
}
