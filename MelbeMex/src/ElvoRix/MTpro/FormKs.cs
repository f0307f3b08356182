using System.Windows.Forms;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Asks for the coordinate system number (Ks) of an element.
    /// </summary>
    public class FormKs : global::MTpro.FormPlain
    {
        public int Ks { get; set; }

        private NumericUpDown numKs;

        public FormKs() : base("Ks")
        {
            Ks = 1;
            numKs = AddRow("Ks", Number(0, 0, 99));
            AddButtons();
            Shown += (s, e) => numKs.Value = Ks;
            FormClosing += (s, e) => Ks = (int)numKs.Value;
        }
    }
}
