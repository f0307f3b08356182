/*
 * Collects the settings of a new layout sheet. The constructor loads SettingsLayout from an XML
 * file under the parameter folder, the Shown handler fills the controls from it, and the closing
 * handler writes them back and saves the file. Every result except Cancel stores the settings and
 * sets MacFilename, including the Yes of Select elements and the Abort of Refresh all. The caller
 * can therefore read both after any of the three buttons. The header macro list is rebuilt on each
 * showing from the .mac files in MacPath.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;

namespace ElvoRix
{
    /// <summary>
    /// Dialog for a new layout sheet: name, paper size and orientation, margins and the header
    /// macro. OK creates the sheet, "Select elements" (Yes) creates it from picked elements and
    /// "Refresh all" (Abort) refreshes every sheet. The settings other than the name are kept in
    /// SettingsLayout.xml.
    /// </summary>
    public class FormLayout : global::MTpro.FormPlain
    {
        private static string SettingsFile { get { return Path.Combine(Global.Params.IniPath, "SettingsLayout.xml"); } }

        public SettingsLayout Settings { get; private set; }
        /// <summary>
        /// Full path of the chosen header macro, empty without one.
        /// </summary>
        public string MacFilename { get; private set; }

        private TextBox txtName;
        private ComboBox cmbSize;
        private ComboBox cmbOrientation;
        private CheckBox chkHeader, chkFillHeader;
        private NumericUpDown numLeft, numRight, numTop, numBottom;
        private ComboBox cmbMacro;

        public FormLayout() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Layout", "Podlaga"))
        {
            // Falls back to default settings whenever reading the file gives null, so a first run
            // without SettingsLayout.xml still opens.
            Settings = (SettingsLayout)XmlSettings.ReadFromXmlFile(SettingsFile, typeof(SettingsLayout)) ?? new SettingsLayout();
            MacFilename = "";
            txtName = AddRow("Name", new TextBox());
            cmbSize = AddRow("Size", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbSize.Items.AddRange(new object[] { "A0", "A1", "A2", "A3", "A4", "Custom 1", "Custom 2", "Custom 3", "Custom 4", "Custom 5" });
            cmbOrientation = AddRow("Orientation", EnumCombo(typeof(SettingsLayout.OrientationType)));
            numLeft = AddRow("Margin left", Number(1, 0));
            numRight = AddRow("Margin right", Number(1, 0));
            numTop = AddRow("Margin top", Number(1, 0));
            numBottom = AddRow("Margin bottom", Number(1, 0));
            chkHeader = AddRow("", new CheckBox { Text = "Header", AutoSize = true });
            chkFillHeader = AddRow("", new CheckBox { Text = "Fill in header", AutoSize = true });
            cmbMacro = AddRow("Header macro", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240 });
            // Both extra buttons close the modal dialog with Yes or Abort through their
            // DialogResult alone, without a click handler. They are added to btnOK's
            // FlowLayoutPanel after AddButtons, because that cast needs btnOK to sit in such a
            // panel by then.
            Button btnSelect = new Button { Text = "Select elements", AutoSize = true, DialogResult = DialogResult.Yes };
            Button btnRefresh = new Button { Text = "Refresh all", AutoSize = true, DialogResult = DialogResult.Abort };
            AddButtons();
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnSelect);
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnRefresh);
            Shown += FormLayout_Shown;
            FormClosing += FormLayout_FormClosing;
        }

        private void FormLayout_Shown(object sender, System.EventArgs e)
        {
            txtName.Text = Settings.LayoutName;
            // Clamps the stored index into the list of ten sizes, so 12 becomes 9 and -1 becomes
            // 0, and a stored value out of range cannot make SelectedIndex throw.
            cmbSize.SelectedIndex = System.Math.Min(System.Math.Max(Settings.SizeIdx, 0), cmbSize.Items.Count - 1);
            cmbOrientation.SelectedItem = Settings.Orientation;
            // NumericUpDown throws when Value is set outside its Minimum and Maximum, so the
            // stored margins have to fit the range set on these controls.
            numLeft.Value = (decimal)Settings.EdgeLeft;
            numRight.Value = (decimal)Settings.EdgeRight;
            numTop.Value = (decimal)Settings.EdgeTop;
            numBottom.Value = (decimal)Settings.EdgeBottom;
            chkHeader.Checked = Settings.WithHeader;
            chkFillHeader.Checked = Settings.FillHeader;
            // Cleared first so a second showing of the same form does not list the macros twice.
            // Only file names are listed, and the closing handler joins the folder back on.
            cmbMacro.Items.Clear();
            if (Directory.Exists(Settings.MacPath))
                cmbMacro.Items.AddRange(Directory.GetFiles(Settings.MacPath, "*.mac").Select(Path.GetFileName).ToArray());
            // With no macro files nothing is selected, so closing stores -1 as MacListIndex and
            // leaves MacFilename empty.
            if (cmbMacro.Items.Count > 0)
                cmbMacro.SelectedIndex = System.Math.Min(System.Math.Max(Settings.MacListIndex, 0), cmbMacro.Items.Count - 1);
        }

        private void FormLayout_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel) return;
            Settings.LayoutName = txtName.Text;
            Settings.SizeIdx = cmbSize.SelectedIndex;
            Settings.Orientation = (SettingsLayout.OrientationType)cmbOrientation.SelectedItem;
            Settings.EdgeLeft = (double)numLeft.Value;
            Settings.EdgeRight = (double)numRight.Value;
            Settings.EdgeTop = (double)numTop.Value;
            Settings.EdgeBottom = (double)numBottom.Value;
            Settings.WithHeader = chkHeader.Checked;
            Settings.FillHeader = chkFillHeader.Checked;
            Settings.MacListIndex = cmbMacro.SelectedIndex;
            MacFilename = cmbMacro.SelectedItem == null ? "" : Path.Combine(Settings.MacPath, (string)cmbMacro.SelectedItem);
            XmlSettings.WriteToXmlFile(SettingsFile, Settings);
        }
    }
}
