/*
 * Hosts detail grids in a tab control. Each AddChildgrid call wraps the given grid in a new tab
 * page, titled by table type, and appends it after the existing tabs.
 */
namespace MelbeMex
{
    class DetailTabControl : System.Windows.Forms.TabControl
    {
        public void AddChildgrid(TableType tableType, string mat_key, VellavikGridView dgv)
        {
            // The passed grid itself is docked to fill the page and made visible, so it resizes
            // with the tab.
            VellavikGridView _dgv = dgv;
            _dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            _dgv.Visible = true;

            string TabPageName = string.Empty;
            // Only MatConti and MatSupp get a localized title. Any other table type produces a tab
            // with an empty caption.
            if (tableType == TableType.MatConti)
                TabPageName = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMaterials.gBoxNadMateriala", @"Nadaljevanje materiala");
            else if (tableType == TableType.MatSupp)
                TabPageName = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormMaterials.tabPageDobCene", @"Dobavitelji/Cene");

            System.Windows.Forms.TabPage tp = new System.Windows.Forms.TabPage { Text = TabPageName};
            TabPages.Add(tp);
            tp.Controls.Add(_dgv);
        }
    }
}
