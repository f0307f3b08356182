using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Name of the hatch pattern a material is drawn with in the CAD host.
    /// </summary>
    public class FormMaterialHatchDB : SimpleDialog
    {
        private TextBox textName;

        public string NameValue { get; set; }

        public FormMaterialHatchDB()
            : base("FormMaterialHatchDB", "Šrafura materiala")
        {
            textName = AddText("NameValue", "Šrafura:");
            Load += (sender, e) => textName.Text = NameValue;
        }

        protected override bool Accept()
        {
            NameValue = textName.Text.Trim();
            return true;
        }
    }
}
