using System.Windows.Forms;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// The new position of picked holes; the value has a measure button (see ActionContext).
    /// </summary>
    public class FormMoveDeleteHoles : FormPlain
    {
        public double Value { get { return MtConvert.StrToFloatCC(txtValue.Text); } }

        private TextBox txtValue;

        public FormMoveDeleteHoles() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MoveHoles", "Premik lukenj"))
        {
            txtValue = AddMeasureRow("Position", new TextBox { Text = "0" });
            AddButtons();
        }
    }
}
