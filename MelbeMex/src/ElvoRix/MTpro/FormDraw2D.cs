/*
 * Lets the user choose the 2D views to draw and edit one shared set of view options. The
 * constructor loads SettingsDraw2D from XML, lists every view type except None, and checks those
 * named in ViewSetList. On OK the closing handler builds ViewList with one copy of the options for
 * each checked type and saves the settings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Dialog of the 2D drawing command: the view options (a property grid on Settings.View) and
    /// the views to draw; ViewList holds one copy of the options per checked view. The settings
    /// are kept in SettingsDraw2D.xml.
    /// </summary>
    public class FormDraw2D : global::MTpro.FormPlain
    {
        private static string SettingsFile { get { return Path.Combine(Global.Params.IniPath, "SettingsDraw2D.xml"); } }

        public SettingsDraw2D Settings { get; private set; }
        public List<View2D> ViewList { get; private set; }

        private CheckedListBox lstViews;

        public FormDraw2D() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Draw2D", "2D risba"))
        {
            Settings = (SettingsDraw2D)XmlSettings.ReadFromXmlFile(SettingsFile, typeof(SettingsDraw2D)) ?? new SettingsDraw2D();
            ViewList = new List<View2D>();
            lstViews = AddRow("Views", new CheckedListBox { Height = 160, CheckOnClick = true });
            // Stored views are matched by the enum name, which is the same text the closing
            // handler writes into ViewSetList.
            foreach (ViewTypes t in System.Enum.GetValues(typeof(ViewTypes)))
                if (t != ViewTypes.None)
                    lstViews.Items.Add(t, Settings.ViewSetList.Contains(t.ToString()));
            // The grid edits Settings.View in place, so its changes reach the object the form
            // holds even before OK.
            AddWide(new PropertyGrid { SelectedObject = Settings.View, Width = 420, Height = 360 });
            AddButtons();
            FormClosing += FormDraw2D_FormClosing;
        }

        private void FormDraw2D_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            ViewList = new List<View2D>();
            Settings.ViewSetList = new List<string>();
            foreach (ViewTypes t in lstViews.CheckedItems.Cast<ViewTypes>())
            {
                View2D view = new View2D();
                // Copies each public property that can be both read and written. A property of
                // reference type ends up shared between the copies and Settings.View rather than
                // duplicated.
                foreach (var p in typeof(View2D).GetProperties().Where(p => p.CanRead && p.CanWrite))
                    p.SetValue(view, p.GetValue(Settings.View));
                // Set after the copy so the checked type overrides whatever ViewType the options
                // carry.
                view.ViewType = t;
                ViewList.Add(view);
                Settings.ViewSetList.Add(t.ToString());
            }
            XmlSettings.WriteToXmlFile(SettingsFile, Settings);
        }
    }
}
