/*
 * Saves and loads named sets of parameter values as XML files, all prefixed with this form's name,
 * in a Templates folder. The folder is under MtsxFolder when it is set, and under
 * Global.Params.IniPath otherwise. The list is rebuilt when the form is shown and after every
 * save. Save writes the current Template object under the typed name. Closing with OK reads the
 * selected file back as a list of ElvoRix.MTpro.Parameter into Template, and cancels the close if
 * nothing is selected or nothing could be read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// Named templates of parameter values, kept as XML files "&lt;name&gt;.&lt;template&gt;.xml" in a
    /// Templates folder under MtsxFolder (or the ini folder). Save stores the current Template
    /// under the typed name; OK loads the chosen template into Template.
    /// </summary>
    public class FormTemplates : global::MTpro.FormPlain
    {
        /// <summary>
        /// The file name prefix that separates this caller's templates from others in the same
        /// folder.
        /// </summary>
        private readonly string name;

        public object Template { get; set; }
        public string MtsxFolder { get; set; }

        private ListBox lstTemplates;
        private TextBox txtName;

        public FormTemplates(string name) : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Templates", "Predloge"))
        {
            this.name = name;
            lstTemplates = AddRow("Templates", new ListBox { Width = 260, Height = 200 });
            txtName = AddRow("Name", new TextBox { Width = 260 });
            Button btnSave = AddWide(new Button { Text = "Save current values", AutoSize = true });
            btnSave.Click += BtnSave_Click;
            // OK is relabelled, and closing with it loads the selected template in
            // FormTemplates_FormClosing.
            btnOK.Text = "Load";
            AddButtons();
            // Listing waits until Shown, so MtsxFolder set after construction is already used.
            Shown += (s, e) => ListTemplates();
            FormClosing += FormTemplates_FormClosing;
        }

        private string Folder
        {
            // Computed on every access, so a later change to MtsxFolder moves the folder.
            get { return Path.Combine(string.IsNullOrEmpty(MtsxFolder) ? Global.Params.IniPath : MtsxFolder, "Templates"); }
        }

        private string FileOf(string template)
        {
            // For example name Door and template Wide give Templates\Door.Wide.xml.
            return Path.Combine(Folder, name + "." + template + ".xml");
        }

        private void ListTemplates()
        {
            lstTemplates.Items.Clear();
            if (!Directory.Exists(Folder)) return;
            // Matches name, a dot, anything, then .xml. For name Door the file Door.A.B.xml is
            // listed as A.B, since only the prefix and extension are cut.
            foreach (string f in Directory.GetFiles(Folder, name + ".*.xml").OrderBy(f => f))
            {
                string file = Path.GetFileNameWithoutExtension(f);
                // Cuts the name and its dot, leaving the part the user typed.
                lstTemplates.Items.Add(file.Substring(name.Length + 1));
            }
        }

        private void BtnSave_Click(object sender, System.EventArgs e)
        {
            string template = txtName.Text.Trim();
            // An empty name, or one with characters not allowed in file names, is ignored with no
            // message.
            if (template.Length == 0 || template.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return;
            // Creates the folder on first save; it does nothing when the folder exists.
            Directory.CreateDirectory(Folder);
            // An existing file with the same name is written over.
            XmlSettings.WriteToXmlFile(FileOf(template), Template);
            ListTemplates();
        }

        private void FormTemplates_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and other results close without loading, and Template keeps its value.
            if (DialogResult != DialogResult.OK) return;
            if (lstTemplates.SelectedItem == null)
            {
                e.Cancel = true;
                return;
            }
            // The file is read as a parameter list whatever type was saved into it.
            object loaded = XmlSettings.ReadFromXmlFile(FileOf((string)lstTemplates.SelectedItem), typeof(List<ElvoRix.MTpro.Parameter>));
            // A null result keeps the dialog open.
            if (loaded == null)
                e.Cancel = true;
            else
                Template = loaded;
        }
    }
}
