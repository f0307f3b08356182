using System.Windows.Forms;
using VelraLin;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Asks for a distance; the value has a measure button (see ActionContext).
    /// </summary>
    public class FormParamDistanceValue : global::MTpro.FormPlain
    {
        public double Distance { get { return MtConvert.StrToFloatCC(txtDistance.Text); } }

        private TextBox txtDistance;

        public FormParamDistanceValue() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Distance", "Razdalja"))
        {
            txtDistance = AddMeasureRow("Distance", new TextBox { Text = "0" });
            AddButtons();
        }
    }
}
