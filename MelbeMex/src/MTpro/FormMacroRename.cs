/*
 * Shows the file name of SelectedMtsx without folder or extension, and on OK moves the file to the
 * typed name in the same folder, keeping the extension. An invalid name keeps the dialog open; a
 * successful move updates SelectedMtsx to the new path.
 */
using System.IO;
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Renames an mtsx file in its folder; an existing name is refused.
    /// </summary>
    public class FormMacroRename : FormPlain
    {
        public string SelectedMtsx { get; set; }

        private TextBox txtName;

        public FormMacroRename() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Rename", "Preimenuj"))
        {
            txtName = AddRow("Name", new TextBox { Width = 240 });
            AddButtons();
            Shown += (s, e) => txtName.Text = Path.GetFileNameWithoutExtension(SelectedMtsx ?? "");
            FormClosing += FormMacroRename_FormClosing;
        }

        private void FormMacroRename_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK || string.IsNullOrEmpty(SelectedMtsx)) return;
            // Example: SelectedMtsx "C:\m\a.mtsx" and the typed name " b " give "C:\m\b.mtsx".
            string target = Path.Combine(Path.GetDirectoryName(SelectedMtsx), txtName.Text.Trim() + Path.GetExtension(SelectedMtsx));
            // A name that differs only in letter case counts as unchanged: no move, and the dialog
            // closes.
            if (string.Equals(target, SelectedMtsx, System.StringComparison.OrdinalIgnoreCase)) return;
            // An empty name gets the same message as an existing file; setting Cancel keeps the
            // dialog open for another try.
            if (txtName.Text.Trim().Length == 0 || File.Exists(target))
            {
                MessageBox.Show(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.FileExists", "Datoteka že obstaja!"));
                e.Cancel = true;
                return;
            }
            // SelectedMtsx is set only after the move, so the caller sees the new path only when
            // the file really moved.
            File.Move(SelectedMtsx, target);
            SelectedMtsx = target;
        }
    }
}
