/*
 * Lets the user edit Formula, a point list whose points are separated by '@', as one point per
 * line of a multiline text box. The text is split when the form is shown and joined back only on
 * OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Edits a point profile ("x;y;z@x;y;z@..."), one point a line.
    /// </summary>
    public class FormPptEditor : FormPlain
    {
        public string Formula { get; set; }

        private TextBox txtPoints;

        public FormPptEditor(string ppt) : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Ppt", "Točke črtovja"))
        {
            Formula = ppt;
            txtPoints = AddWide(new TextBox { Multiline = true, Width = 420, Height = 280, ScrollBars = ScrollBars.Vertical });
            AddButtons();
            // Example: "0;0;0@10;0;0" shows as two lines; a null Formula shows an empty box.
            Shown += (s, e) => txtPoints.Text = string.Join(Environment.NewLine, (Formula ?? "").Split('@'));
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                // Lines are trimmed and blank ones dropped before joining, so stray empty lines
                // never produce an empty point; an all-blank box gives an empty Formula.
                Formula = string.Join("@", txtPoints.Lines.Select(l => l.Trim()).Where(l => l.Length > 0));
            };
        }
    }
}
