/*
 * Edits one line of description text. When FileName is set, the form reads the description from
 * that mtsx file before showing, overriding any Description the caller set, and adds the file name
 * to the caption. On OK the text goes to Description and, when there is a file, is written back
 * through Mtsx.
 */
using System.Windows.Forms;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Edits a description. With FileName set it is the description of that mtsx file, saved
    /// into the file on OK; otherwise the caller reads Description.
    /// </summary>
    public class FormMacroDescription : global::MTpro.FormPlain
    {
        public string FileName { get; set; }
        public string Description { get; set; }

        private TextBox txtDescription;

        public FormMacroDescription() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Description", "Opis"))
        {
            txtDescription = AddRow("Description", new TextBox { Width = 360 });
            AddButtons();
            Shown += FormMacroDescription_Shown;
            FormClosing += FormMacroDescription_FormClosing;
        }

        private void FormMacroDescription_Shown(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(FileName))
            {
                // The caption keeps its base title, with the file name after a dash.
                Text += " - " + System.IO.Path.GetFileName(FileName);
                Description = Mtsx.GetDescription(FileName);
            }
            txtDescription.Text = Description;
        }

        private void FormMacroDescription_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            Description = txtDescription.Text;
            if (string.IsNullOrEmpty(FileName)) return;
            Mtsx mtsx = Mtsx.Create(FileName);
            // When Mtsx.Create gives null nothing is saved, though Description still holds the new
            // text.
            if (mtsx == null) return;
            mtsx.Description = Description;
            mtsx.Save();
        }
    }
}
