/*
 * Builds the dialog that edits the machine profiles in Global.CncSettingsList and starts a command
 * with one of them. A combo box holds the profile objects themselves, and its selection is shown
 * in a property grid, so grid edits write straight into those objects. Profiles are added by type
 * and removed after a yes/no question. The list is written to the settings file on Save and before
 * every command. A command button stores the chosen profile and the command in static state on Cnc
 * and Global, then closes the dialog with OK, so the caller reads that state after ShowDialog
 * returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// The main dialog of the CNC3D command: the machine profiles of Cnc3D.xml (choose, add,
    /// delete, edit) and the 3D commands. A command button makes the chosen profile the current
    /// one (Cnc.Settings, CncSettingsList.LastSetting), saves Cnc3D.xml, sets Cnc.Cmd and closes
    /// the dialog with OK; Cnc.MainFunction runs the command.
    /// </summary>
    public class FormCnc : Form
    {
        /// <summary>
        /// The 2D dialog, shown by the "2D" command.
        /// </summary>
        public FormCnc2D Form2D { get; set; }

        /// <summary>
        /// Holds the same objects as Global.CncSettingsList, not copies, so editing a profile in
        /// the grid changes the list that SaveSettings writes.
        /// </summary>
        private readonly ComboBox comboSettings;
        private readonly PropertyGrid grid;

        public FormCnc()
        {
            Name = "FormCnc";
            Text = LangSupp.Data.LoadString("FormCnc", "Cnc postprocesor");
            StartPosition = FormStartPosition.CenterScreen;
            Width = Global.DpiRecalc(800);
            Height = Global.DpiRecalc(850);

            comboSettings = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            // The handler uses grid, which is only assigned on the next line. This works because
            // the lambda reads the field only when the selection changes, and the first selection
            // is made in OnLoad.
            comboSettings.SelectedIndexChanged += (s, e) => grid.SelectedObject = comboSettings.SelectedItem;
            grid = new PropertyGrid { Dock = DockStyle.Fill };
            // Any edited value may change a profile's display text, so all combo entries are
            // refreshed after every change.
            grid.PropertyValueChanged += (s, e) => RefreshNames();

            FlowLayoutPanel profileButtons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            Button add = new Button { Text = LangSupp.MTpro.LoadString("Cnc.AddSetting", "Dodaj"), AutoSize = true };
            ContextMenuStrip types = new ContextMenuStrip();
            // The Add menu gets one entry per XmlInclude attribute on CncSettingsBase, so every
            // profile type the XML file can hold can also be created here. The entry text is the
            // type name without "CncSettings"; for example, CncSettingsHops is shown as Hops.
            foreach (XmlIncludeAttribute include in typeof(CncSettingsBase).GetCustomAttributes(typeof(XmlIncludeAttribute), false))
            {
                // Each menu item's lambda captures this per-iteration local, so every item creates
                // its own type and not the last one of the loop.
                Type type = include.Type;
                types.Items.Add(type.Name.Replace("CncSettings", ""), null, (s, e) => AddSetting(type));
            }
            // The type menu drops down directly below the Add button.
            add.Click += (s, e) => types.Show(add, 0, add.Height);
            Button delete = new Button { Text = LangSupp.MTpro.LoadString("Cnc.DeleteSetting", "Briši"), AutoSize = true };
            delete.Click += (s, e) => DeleteSetting();
            Button save = new Button { Text = LangSupp.MTpro.LoadString("Cnc.SaveSettings", "Shrani"), AutoSize = true };
            save.Click += (s, e) => SaveSettings();
            profileButtons.Controls.AddRange(new Control[] { add, delete, save });

            FlowLayoutPanel commands = new FlowLayoutPanel { Dock = DockStyle.Right, Width = Global.DpiRecalc(220), FlowDirection = FlowDirection.TopDown };
            AddCommand(commands, "Cnc.Create", "Izdelaj programe", CncCommands.CMD_SAVE_CNC);
            AddCommand(commands, "Cnc.Sketch", "3D -> 2D", CncCommands.CMD_3D_2D);
            AddCommand(commands, "Cnc.Wmf", "Slike (WMF)", CncCommands.CMD_WMF);
            AddCommand(commands, "Cnc.Form2D", "Cnc 2D", CncCommands.CMD_FORM_CNC2D);
            AddCommand(commands, "Cnc.VerHole", "Vertikalna luknja", CncCommands.CMD_VER_HOLE);
            AddCommand(commands, "Cnc.HorHole", "Horizontalna luknja", CncCommands.CMD_HOR_HOLE);
            AddCommand(commands, "Cnc.VerHoleInfo", "Info vertikalne luknje", CncCommands.CMD_VER_HOLE_INFO);
            AddCommand(commands, "Cnc.HorHoleInfo", "Info horizontalne luknje", CncCommands.CMD_HOR_HOLE_INFO);
            AddCommand(commands, "Cnc.SawInfo", "Info utora", CncCommands.CMD_ZAGA_INFO);
            AddCommand(commands, "Cnc.CutInfo", "Info reza", CncCommands.CMD_CUT_INFO);
            AddCommand(commands, "Cnc.InfoHole", "Podatki luknje", CncCommands.CMD_INFO_HOLE);
            // Cancel closes the dialog without setting Cnc.Cmd. Because it is the CancelButton, it
            // also answers the Escape key.
            Button cancel = new Button { Text = LangSupp.MTpro.LoadString("Cancel", "Prekliči"), Width = Global.DpiRecalc(200), DialogResult = DialogResult.Cancel };
            commands.Controls.Add(cancel);
            CancelButton = cancel;

            // Docked controls are laid out starting from the one added last. The command panel
            // therefore takes the full right-hand side first, the combo box then sits at the top,
            // the profile buttons go below it, and the grid fills the rest.
            Controls.Add(grid);
            Controls.Add(profileButtons);
            Controls.Add(comboSettings);
            Controls.Add(commands);
        }

        private static string SettingsFile
        {
            // Profiles are kept in the ini folder under this fixed file name.
            get { return Path.Combine(Global.Params.IniPath, "Cnc3D.xml"); }
        }

        /// <summary>
        /// Without a Cnc3D.xml the list starts with the default profile that MegaInvoke made.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A list is created only when none was loaded. A profile already set in Cnc.Settings
            // becomes its first and only entry; without one the list starts empty.
            if (Global.CncSettingsList == null)
            {
                Global.CncSettingsList = new CncSettingsList();
                if (Cnc.Settings != null)
                    Global.CncSettingsList.Items.Add(Cnc.Settings);
            }
            comboSettings.Items.Clear();
            // The combo is refilled on every load, from the same objects that the list holds.
            comboSettings.Items.AddRange(Global.CncSettingsList.Items.Cast<object>().ToArray());
            // The selection prefers Cnc.Settings when it is one of the listed objects, then
            // whatever FindLastSetting returns, then the first entry. An empty list leaves nothing
            // selected and the grid blank.
            CncSettingsBase current = Cnc.Settings != null && Global.CncSettingsList.Items.Contains(Cnc.Settings)
                ? Cnc.Settings
                : Global.CncSettingsList.FindLastSetting();
            if (current != null)
                comboSettings.SelectedItem = current;
            else if (comboSettings.Items.Count > 0)
                comboSettings.SelectedIndex = 0;
        }

        private void AddCommand(FlowLayoutPanel panel, string key, string text, CncCommands cmd)
        {
            Button button = new Button { Text = LangSupp.MTpro.LoadString(key, text), Width = Global.DpiRecalc(200) };
            button.Click += (s, e) => RunCommand(cmd);
            panel.Controls.Add(button);
        }

        private void RunCommand(CncCommands cmd)
        {
            // When nothing is selected, for example after every profile was deleted, a message is
            // shown and the dialog stays open.
            CncSettingsBase selected = comboSettings.SelectedItem as CncSettingsBase;
            if (selected == null)
            {
                MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Cnc.NoSetting", "Izberite nastavitve stroja."));
                return;
            }
            // The chosen object becomes the current profile before the file is saved, so
            // Cnc.Settings and the saved list refer to the same object.
            Cnc.Settings = selected;
            // LastSetting keeps the profile's ToString text. It is set before saving, so the
            // written file names this profile as the last one used.
            Global.CncSettingsList.LastSetting = selected.ToString();
            SaveSettings();
            // Cmd is set before DialogResult, because assigning DialogResult on a modal form
            // closes it.
            Cnc.Cmd = cmd;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A new profile of the given machine type with its default values and tools.
        /// </summary>
        private void AddSetting(Type type)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the chosen
            // type; the new profile then fills in its own defaults and tools.
            CncSettingsBase setting = (CncSettingsBase)Activator.CreateInstance(type);
            setting.SetDefaultSettings();
            setting.AddDefaultTools();
            // The same object goes into both the list and the combo. It stays only in memory until
            // Save or a command writes the file.
            Global.CncSettingsList.Items.Add(setting);
            comboSettings.Items.Add(setting);
            comboSettings.SelectedItem = setting;
        }

        private void DeleteSetting()
        {
            CncSettingsBase selected = comboSettings.SelectedItem as CncSettingsBase;
            if (selected == null)
                return;
            // Any answer but Yes keeps the profile.
            if (MessageBox.Show(LangSupp.MTpro.LoadString("Cnc.DeleteSettingAsk", "Briši nastavitve") + " " + selected + "?", "",
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            Global.CncSettingsList.Items.Remove(selected);
            comboSettings.Items.Remove(selected);
            // When the deleted object was the current profile, Cnc.Settings is cleared so it no
            // longer points outside the list.
            if (Cnc.Settings == selected)
                Cnc.Settings = null;
            // The first remaining profile is selected. With none left, the grid is cleared here so
            // it no longer shows the deleted profile.
            if (comboSettings.Items.Count > 0)
                comboSettings.SelectedIndex = 0;
            else
                grid.SelectedObject = null;
        }

        private void SaveSettings()
        {
            // The whole list, including LastSetting, is written over the settings file.
            XmlSettings.WriteToXmlFile(SettingsFile, Global.CncSettingsList);
        }

        /// <summary>
        /// A profile's name follows its Description, so the list shows the new text.
        /// </summary>
        private void RefreshNames()
        {
            // Assigning an item to its own slot makes the ComboBox read its text again. Without
            // this, the list keeps showing the old text after a grid edit.
            for (int i = 0; i < comboSettings.Items.Count; i++)
                comboSettings.Items[i] = comboSettings.Items[i];
        }
    }
}
