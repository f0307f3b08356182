/*
 * Builds a browser for one folder of program files: a path box with a browse button on top, the
 * .ganx file names on the left, and a property grid that shows the chosen file. The folder is read
 * from an XML props file when the form is constructed. Every new folder, typed or browsed, goes
 * through SetFolder, which saves it and refills the list. Selecting a name deserializes that file
 * into the grid; any failure clears the grid and shows a message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// Viewer of GannoMat programs (the GV command): lists the .ganx files of a folder
    /// (FormGannoMatViewerProps.Path, kept in FormGannoMatViewer.xml) and shows the chosen
    /// program's contents.
    /// </summary>
    public class FormGannoMatViewer : Form
    {
        private readonly FormGannoMatViewerProps props;
        private readonly TextBox textPath;
        private readonly ListBox listFiles;
        private readonly PropertyGrid grid;

        public FormGannoMatViewer()
        {
            Name = "FormGannoMatViewer";
            Text = LangSupp.MTpro.LoadString("FormGannoMatViewer", "GannoMat programi");
            StartPosition = FormStartPosition.CenterScreen;
            Width = 900;
            Height = 650;

            // When the read gives null, default props with no path are used, and the list stays
            // empty until a folder is chosen.
            props = (FormGannoMatViewerProps)XmlSettings.ReadFromXmlFile(PropsFile, typeof(FormGannoMatViewerProps))
                ?? new FormGannoMatViewerProps();

            textPath = new TextBox { Dock = DockStyle.Fill, Text = props.Path ?? "" };
            Button browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 40 };
            browse.Click += (s, e) => BrowseFolder();
            // The top panel is just taller than the text box, which fills it beside the browse
            // button.
            System.Windows.Forms.Panel top = new System.Windows.Forms.Panel { Dock = DockStyle.Top, Height = textPath.Height + 4 };
            top.Controls.Add(textPath);
            top.Controls.Add(browse);
            // Typing changes nothing until focus leaves the box; SetFolder then ignores text equal
            // to the stored path.
            textPath.Leave += (s, e) => SetFolder(textPath.Text);

            listFiles = new ListBox { Dock = DockStyle.Left, Width = 260 };
            // The selected item is a bare file name. A null item, as when nothing is selected,
            // makes ShowProgram return at once.
            listFiles.SelectedIndexChanged += (s, e) => ShowProgram(listFiles.SelectedItem as string);
            grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

            Controls.Add(grid);
            Controls.Add(listFiles);
            Controls.Add(top);
        }

        private static string PropsFile
        {
            get { return Path.Combine(Global.Params.IniPath, "FormGannoMatViewer.xml"); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillFiles();
        }

        private void BrowseFolder()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = props.Path ?? "";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SetFolder(dialog.SelectedPath);
            }
        }

        /// <summary>
        /// A new folder is kept for the next start.
        /// </summary>
        private void SetFolder(string path)
        {
            // An unchanged path returns here, so leaving the box without editing neither writes
            // the props file nor reloads the list.
            if (path == props.Path)
                return;
            props.Path = path;
            textPath.Text = path;
            // The path is saved before the list is filled, so even a folder that does not exist is
            // remembered.
            XmlSettings.WriteToXmlFile(PropsFile, props);
            FillFiles();
        }

        private void FillFiles()
        {
            listFiles.Items.Clear();
            grid.SelectedObject = null;
            // An empty or missing folder leaves the list and the grid empty without an error.
            if (string.IsNullOrEmpty(props.Path) || !Directory.Exists(props.Path))
                return;
            // Only the folder itself is searched, not its subfolders. The names are joined back to
            // props.Path when a file is opened.
            foreach (string file in Directory.GetFiles(props.Path, "*.ganx"))
                listFiles.Items.Add(Path.GetFileName(file));
        }

        /// <summary>
        /// Reads the program as the GannoMat writer wrote it; an unreadable file is reported.
        /// </summary>
        private void ShowProgram(string fileName)
        {
            if (fileName == null)
                return;
            try
            {
                // The serializer expects the root element in this namespace. A file that uses
                // another namespace fails and ends in the catch below.
                XmlSerializer serializer = new XmlSerializer(typeof(GannoMatProtec.Programm), "http://tempuri.org/Programm.xsd");
                using (StreamReader reader = new StreamReader(Path.Combine(props.Path, fileName)))
                    grid.SelectedObject = serializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                grid.SelectedObject = null;
                // Deserialize wraps parse errors in an InvalidOperationException, so its inner
                // exception holds the message that names the problem.
                MessageBox.Show(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            }
        }
    }
}
