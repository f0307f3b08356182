/*
 * Shows a material's key, macro and two units for reference and lets the user edit its two
 * descriptions. The caller sets all six properties before showing the form, and Load copies them
 * into the boxes. Accept copies back only MatDesc and MatDesc2, so the other four properties
 * always keep the caller's values.
 */
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// The two descriptions of a material to edit beside its key, macro and units.
    /// </summary>
    public class FormTranslateMaterials : SimpleDialog
    {
        private TextBox textMatKey;
        private TextBox textMatMacro;
        private TextBox textMatWorkUnit;
        private TextBox textMatOrderUnit;
        private TextBox textMatDesc;
        private TextBox textMatDesc2;

        public string MatKey { get; set; }
        public string MatMacro { get; set; }
        public string MatWorkUnit { get; set; }
        public string MatOrderUnit { get; set; }
        public string MatDesc { get; set; }
        public string MatDesc2 { get; set; }

        public FormTranslateMaterials()
            : base("FormTranslateMaterials", "Prevod materiala")
        {
            // The true argument is passed only for the four reference fields, not for the two
            // descriptions.
            textMatKey = AddText("MatKey", "Šifra:", true);
            textMatMacro = AddText("MatMacro", "Makro:", true);
            textMatWorkUnit = AddText("MatWorkUnit", "Delovna enota:", true);
            textMatOrderUnit = AddText("MatOrderUnit", "Naročilna enota:", true);
            textMatDesc = AddText("MatDesc", "Opis:");
            textMatDesc2 = AddText("MatDesc2", "Opis 2:");
            ClientSize = new System.Drawing.Size(460, 260);
            Load += (sender, e) =>
            {
                textMatKey.Text = MatKey;
                textMatMacro.Text = MatMacro;
                textMatWorkUnit.Text = MatWorkUnit;
                textMatOrderUnit.Text = MatOrderUnit;
                textMatDesc.Text = MatDesc;
                textMatDesc2.Text = MatDesc2;
            };
        }

        protected override bool Accept()
        {
            // Edits in the other boxes are not copied back.
            MatDesc = textMatDesc.Text;
            MatDesc2 = textMatDesc2.Text;
            return true;
        }
    }
}
