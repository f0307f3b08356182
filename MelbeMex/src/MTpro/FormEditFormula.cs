/*
 * Copies Formula into a multiline box when the form is shown and copies the edited text back only
 * when the dialog ends with OK, so Cancel leaves Formula as it was.
 */
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Edits the formula of a parameter in a larger box.
    /// </summary>
    public class FormEditFormula : FormPlain
    {
        public string Formula { get; set; }

        private TextBox txtFormula;

        public FormEditFormula() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Formula", "Formula"))
        {
            txtFormula = AddWide(new TextBox { Multiline = true, Width = 480, Height = 120, ScrollBars = ScrollBars.Vertical });
            AddButtons();
            Shown += (s, e) => txtFormula.Text = Formula;
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) Formula = txtFormula.Text; };
        }
    }
}
