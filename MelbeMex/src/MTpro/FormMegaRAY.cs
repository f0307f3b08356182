using System.IO;
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Folder the scene file of the render export is written to, and whether the renderer is
    /// started on it. The folder stays with the form between runs.
    /// </summary>
    public class FormMegaRAY : FormPlain
    {
        private static string lastPath = Path.GetTempPath();

        public string ProjectsPath { get { return txtPath.Text; } }
        public bool StartMegaRay { get { return chkStart.Checked; } }

        private TextBox txtPath;
        private CheckBox chkStart;

        public FormMegaRAY() : base("Render")
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            txtPath = new TextBox { Width = 300, Text = lastPath };
            Button browse = new Button { Text = "...", Width = 30 };
            browse.Click += (s, e) =>
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = txtPath.Text })
                    if (dlg.ShowDialog(this) == DialogResult.OK) txtPath.Text = dlg.SelectedPath;
            };
            panel.Controls.Add(txtPath);
            panel.Controls.Add(browse);
            AddRow("Projects folder", panel);
            chkStart = AddWide(new CheckBox { Text = "Start the renderer", AutoSize = true, Checked = true });
            AddButtons();
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) lastPath = txtPath.Text; };
        }
    }
}
