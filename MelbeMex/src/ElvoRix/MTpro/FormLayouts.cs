/*
 * Lists the layouts the caller puts into LayoutList, all checked when the dialog is shown. It
 * returns the checked ones in SelectedLayoutList, together with the black and white choice kept in
 * Settings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Choice of the layout sheets to print, and whether in black and white.
    /// </summary>
    public class FormLayouts : global::MTpro.FormPlain
    {
        public class SettingsLayouts
        {
            public bool BWprint { get; set; }
        }

        public List<CLayoutDta> LayoutList { get; set; }
        public List<CLayoutDta> SelectedLayoutList { get; private set; }
        public SettingsLayouts Settings { get; private set; }

        private CheckedListBox lstLayouts;
        private CheckBox chkBW;

        public FormLayouts() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("PrintLayouts", "Tiskanje podlag"))
        {
            Settings = new SettingsLayouts();
            SelectedLayoutList = new List<CLayoutDta>();
            // DisplayMember makes the list show the member called name of each CLayoutDta instead
            // of its ToString text.
            lstLayouts = AddRow("Layouts", new CheckedListBox { Height = 240, CheckOnClick = true, DisplayMember = "name" });
            chkBW = AddRow("", new CheckBox { Text = "Black and white", AutoSize = true });
            AddButtons();
            Shown += (s, e) =>
            {
                // Cleared on each showing so a reused form lists every layout only once, with all
                // of them checked again.
                lstLayouts.Items.Clear();
                if (LayoutList != null)
                    foreach (CLayoutDta l in LayoutList) lstLayouts.Items.Add(l, true);
                chkBW.Checked = Settings.BWprint;
            };
            FormClosing += (s, e) =>
            {
                // Keeps the order of the list, which is the order of LayoutList.
                SelectedLayoutList = lstLayouts.CheckedItems.Cast<CLayoutDta>().ToList();
                Settings.BWprint = chkBW.Checked;
            };
        }
    }
}
