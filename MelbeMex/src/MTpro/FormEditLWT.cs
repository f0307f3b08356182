/*
 * Edits three ParFloat parameters, each through a value box and a formula box. Show fills a pair
 * of boxes from its parameter when the form appears, and Take writes the pair back on OK. A null
 * parameter is skipped both ways, so its boxes stay empty and nothing is written.
 */
using System.Windows.Forms;
using ElvoRix.MTpro;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Edits length, width and thickness of an element: each as a value or a formula.
    /// </summary>
    public class FormEditLWT : FormPlain
    {
        public ParFloat L { get; set; }
        public ParFloat W { get; set; }
        public ParFloat T { get; set; }

        private TextBox txtL, txtW, txtT, txtFL, txtFW, txtFT;

        public FormEditLWT() : base("L / W / T")
        {
            txtL = AddRow("L", new TextBox());
            txtFL = AddRow("L formula", new TextBox { Width = 240 });
            txtW = AddRow("W", new TextBox());
            txtFW = AddRow("W formula", new TextBox { Width = 240 });
            txtT = AddRow("T", new TextBox());
            txtFT = AddRow("T formula", new TextBox { Width = 240 });
            AddButtons();
            Shown += (s, e) => { Show(L, txtL, txtFL); Show(W, txtW, txtFW); Show(T, txtT, txtFT); };
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                Take(L, txtL, txtFL); Take(W, txtW, txtFW); Take(T, txtT, txtFT);
            };
        }

        private static void Show(ParFloat par, TextBox value, TextBox formula)
        {
            if (par == null) return;
            // With no value set, the parameter's DefaultValue is shown instead.
            value.Text = par.Value == null ? par.DefaultValue : System.Convert.ToString(par.Value);
            formula.Text = par.Formula;
        }

        private static void Take(ParFloat par, TextBox value, TextBox formula)
        {
            if (par == null) return;
            // Value and formula are both written on OK, even when only one of them was edited.
            par.Value = MtConvert.StrToFloatCC(value.Text);
            par.Formula = formula.Text;
        }
    }
}
