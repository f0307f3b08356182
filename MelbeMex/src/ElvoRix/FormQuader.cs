/*
 * Asks for the width, depth and height of a cuboid. The values live in a SettingsQuader object
 * that the form keeps; they are copied into the number fields when the form is shown and back when
 * it closes, so a reused form starts with the last entries.
 */
using System.Windows.Forms;

namespace ElvoRix
{
    /// <summary>
    /// Size of a cuboid to place; the values stay with the form between runs.
    /// </summary>
    public class FormQuader : global::MTpro.FormPlain
    {
        public class SettingsQuader
        {
            public double WidthValue { get; set; }
            public double DepthValue { get; set; }
            public double HeightValue { get; set; }

            public SettingsQuader()
            {
                // All three sizes start at 100 on a new form.
                WidthValue = DepthValue = HeightValue = 100;
            }
        }

        public SettingsQuader Settings { get; private set; }

        private NumericUpDown numW, numD, numH;

        public FormQuader() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Quader", "Kvader"))
        {
            Settings = new SettingsQuader();
            numW = AddRow("Width", Number(2, 0.01m));
            numD = AddRow("Depth", Number(2, 0.01m));
            numH = AddRow("Height", Number(2, 0.01m));
            AddButtons();
            // A stored value outside the range of a number field throws when it is assigned here.
            Shown += (s, e) => { numW.Value = (decimal)Settings.WidthValue; numD.Value = (decimal)Settings.DepthValue; numH.Value = (decimal)Settings.HeightValue; };
            FormClosing += (s, e) => { Settings.WidthValue = (double)numW.Value; Settings.DepthValue = (double)numD.Value; Settings.HeightValue = (double)numH.Value; };
        }
    }
}
