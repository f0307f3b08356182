/*
 * Lets the user choose a folder of .mac files, pick one macro or all of them, and set the insert
 * point, angle and Z offset. Settings are read from SettingsInsertMacro.xml when the form is
 * built, copied into the boxes on each showing, and copied back and saved on every close with OK.
 * Three buttons close with OK, and Action tells the caller which one was used: Insert, Pick point
 * or Angle from line.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Dialog for inserting position macros from a folder: the macros of the folder, the insert
    /// point and angle (the buttons "Pick point" and "Angle from line" close the dialog with OK and
    /// Action Start or GetAngle so the caller can pick them), and the insert itself (Action
    /// InsertMacro) of the chosen macro or of all of them. The settings are kept in
    /// SettingsInsertMacro.xml.
    /// </summary>
    public class FormInsertMacro : FormPlain
    {
        private static string SettingsFile { get { return Path.Combine(Global.Params.IniPath, "SettingsInsertMacro.xml"); } }

        /// <summary>
        /// One macro file of the folder.
        /// </summary>
        public class MacroFile
        {
            public string FilePath { get; set; }
            /// <summary>
            /// The list box shows a file by its name, without folder or extension.
            /// </summary>
            public override string ToString() { return Path.GetFileNameWithoutExtension(FilePath); }
        }

        /// <summary>
        /// The macro files of the chosen folder.
        /// </summary>
        public class MacroFileList
        {
            private List<MacroFile> items = new List<MacroFile>();
            public int Count { get { return items.Count; } }
            public MacroFile GetItem(int i) { return items[i]; }
            internal void Fill(string folder)
            {
                items.Clear();
                // A missing folder leaves the list empty. Files are sorted by full path, and the
                // three-letter pattern also matches longer extensions that begin with .mac, as
                // Directory.GetFiles does.
                if (Directory.Exists(folder))
                    items.AddRange(Directory.GetFiles(folder, "*.mac").OrderBy(f => f).Select(f => new MacroFile { FilePath = f }));
            }
        }

        public InsertMacroActions Action { get; private set; }
        public SettingsInsertMacro Settings { get; private set; }
        public MacroFileList FileList { get; private set; }
        public bool All { get { return chkAll.Checked; } }
        public bool OppositeDirection { get { return chkOpposite.Checked; } }
        /// <summary>
        /// Empty string when no macro is selected.
        /// </summary>
        public string SelectedMacroFile { get { return lstFiles.SelectedItem is MacroFile ? ((MacroFile)lstFiles.SelectedItem).FilePath : ""; } }

        private TextBox txtFolder, txtX, txtY, txtZ, txtAngle, txtOdmZ;
        private ListBox lstFiles;
        private CheckBox chkManual, chkAll, chkOpposite;

        public FormInsertMacro() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("InsertMacro", "Vstavi makro"))
        {
            // When nothing is read, default settings are used.
            Settings = (SettingsInsertMacro)XmlSettings.ReadFromXmlFile(SettingsFile, typeof(SettingsInsertMacro)) ?? new SettingsInsertMacro();
            FileList = new MacroFileList();
            FlowLayoutPanel folder = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            txtFolder = new TextBox { Width = 300, ReadOnly = true };
            Button browse = new Button { Text = "...", Width = 30 };
            browse.Click += (s, e) =>
            {
                // The browser opens at the stored folder; only a confirmed choice changes
                // FolderPath and reloads the list.
                using (FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = Settings.FolderPath })
                    if (dlg.ShowDialog(this) == DialogResult.OK) { Settings.FolderPath = dlg.SelectedPath; ShowFiles(); }
            };
            folder.Controls.Add(txtFolder);
            folder.Controls.Add(browse);
            AddRow("Folder", folder);
            lstFiles = AddRow("Macros", new ListBox { Width = 330, Height = 220 });
            txtX = AddRow("X", new TextBox());
            txtY = AddRow("Y", new TextBox());
            txtZ = AddRow("Z", new TextBox());
            txtAngle = AddRow("Angle", new TextBox());
            txtOdmZ = AddRow("Offset Z", new TextBox());
            chkManual = AddWide(new CheckBox { Text = "Pick the place in the drawing", AutoSize = true });
            chkOpposite = AddWide(new CheckBox { Text = "Opposite direction", AutoSize = true });
            chkAll = AddWide(new CheckBox { Text = "All macros of the folder", AutoSize = true });
            btnOK.Text = "Insert";
            // Each of the three OK-closing buttons sets its own Action on click, so Cancel leaves
            // Action as it was.
            btnOK.Click += (s, e) => Action = InsertMacroActions.InsertMacro;
            Button btnPoint = new Button { Text = "Pick point", AutoSize = true, DialogResult = DialogResult.OK };
            btnPoint.Click += (s, e) => Action = InsertMacroActions.Start;
            Button btnAngle = new Button { Text = "Angle from line", AutoSize = true, DialogResult = DialogResult.OK };
            btnAngle.Click += (s, e) => Action = InsertMacroActions.GetAngle;
            AddButtons();
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnPoint);
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnAngle);
            // The list is filled when the form is built and after each browse, not on showing, so
            // files added to the folder later appear only after the folder is chosen again.
            ShowFiles();
            Shown += FormInsertMacro_Shown;
            FormClosing += FormInsertMacro_FormClosing;
        }

        private void ShowFiles()
        {
            txtFolder.Text = Settings.FolderPath;
            FileList.Fill(Settings.FolderPath);
            lstFiles.Items.Clear();
            for (int i = 0; i < FileList.Count; i++) lstFiles.Items.Add(FileList.GetItem(i));
            // The first macro is selected so SelectedMacroFile is not empty while the folder has
            // macros.
            if (lstFiles.Items.Count > 0) lstFiles.SelectedIndex = 0;
        }

        /// <summary>
        /// Refilled on each showing, so values the caller puts into Settings between showings
        /// appear in the boxes.
        /// </summary>
        private void FormInsertMacro_Shown(object sender, System.EventArgs e)
        {
            txtX.Text = Settings.X.ToString();
            txtY.Text = Settings.Y.ToString();
            txtZ.Text = Settings.Z.ToString();
            txtAngle.Text = Settings.Angle.ToString();
            txtOdmZ.Text = Settings.OdmZ.ToString();
            chkManual.Checked = Settings.Manual;
        }

        private void FormInsertMacro_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any of the three OK buttons saves the boxes, so a Pick point click also stores the
            // current values.
            if (DialogResult != DialogResult.OK) return;
            Settings.X = MtConvert.StrToFloatCC(txtX.Text);
            Settings.Y = MtConvert.StrToFloatCC(txtY.Text);
            Settings.Z = MtConvert.StrToFloatCC(txtZ.Text);
            Settings.Angle = MtConvert.StrToFloatCC(txtAngle.Text);
            Settings.OdmZ = MtConvert.StrToFloatCC(txtOdmZ.Text);
            Settings.Manual = chkManual.Checked;
            // Keeps only the last folder name: "C:\Macros\Kitchen\" becomes "C:\Macros\Kitchen"
            // after TrimEnd, then "Kitchen"; without the trim, GetFileName would give an empty
            // string.
            Settings.Folder = Path.GetFileName(Settings.FolderPath.TrimEnd('\\', '/'));
            XmlSettings.WriteToXmlFile(SettingsFile, Settings);
        }
    }
}
