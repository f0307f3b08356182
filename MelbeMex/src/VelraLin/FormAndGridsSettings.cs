/*
 * Saves and restores a Windows Forms window's position, size and maximized state, and the column
 * layout of its data grids, through an XML settings file. Create either reads a stored instance
 * from that file or builds a new one, then hooks the form's Load, FormClosing and KeyDown events.
 * Grids are registered with AddGrid before the form loads. On Load the stored bounds are applied,
 * or per-form defaults are used, and each grid gets the column entry at its own index; entries
 * that don't exist yet are built from hard-coded per-grid defaults. On closing, the current bounds
 * and column layouts are captured and written back to the same file, unless loading had failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MelbeMex;
using VelraLin.LanguageSupport;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;

namespace VelraLin
{
    /// <summary>
    /// One instance serves one form and one settings file. The public properties carry the values
    /// that are written out and read back. The private fields (file path, registered grids, load
    /// flags, field translations) are set on the live instance by Create, InitForm and AddGrid each
    /// time a form is opened.
    /// </summary>
    public class FormAndGridsSettings
    {
        /// <summary>
        /// Full path of the settings file. SaveSettings writes to it, and its bare file name
        /// (Path.GetFileName) decides which column defaults apply in LoadGridSettings and
        /// DefaultGridColumnSettings. Create assigns it on every instance it returns, whether that
        /// instance was read or newly built.
        /// </summary>
        string fileName { get; set; }
        Form form = null;
        /// <summary>
        /// The order of registration matters: the grid at position n is paired with
        /// GridColumnSettings[n] when loading and when saving.
        /// </summary>
        List<System.Windows.Forms.DataGridView> grids = new List<DataGridView>();

        /// <summary>
        /// A stored Location of (0,0) is read by OnLoad_LoadSettings as "nothing stored" and
        /// replaced by DefaultLocation.
        /// </summary>
        public Point Location { get; set; }
        /// <summary>
        /// A stored Size of 0 x 0 is read as "nothing stored" and replaced by DefaultSize. A size
        /// with only one zero dimension is applied as it is, then raised to the form's MinimumSize.
        /// </summary>
        public Size Size { get; set; }
        /// <summary>
        /// Only Maximized is acted on when loading. A stored Normal or Minimized state both lead to
        /// the saved Size being applied to a normal window.
        /// </summary>
        public FormWindowState WindowState { get; set; }
        /// <summary>
        /// One GridColumns entry per registered grid, at the same index as in grids. SaveSettings
        /// rebuilds this list from the live grids, and LoadGridSettings appends default entries for
        /// grids that have none.
        /// </summary>
        public List<GridColumns> GridColumnSettings { get; set; }

        /// <summary>
        /// Starts with an empty column list and a cleared error flag. Create gets instances either
        /// from XmlSettings.ReadFromXmlFile or from the private constructor below, which chains to
        /// this one.
        /// </summary>
        public FormAndGridsSettings()
        {
            GridColumnSettings = new List<GridColumns>();
            errorLoadingSettings = false;
        }

        /// <summary>
        /// Used by Create only when nothing could be read from the file. It stores the path and
        /// hooks the form's events.
        /// </summary>
        private FormAndGridsSettings(Form form, string fName) : this()
        {
            fileName = fName;
            InitForm(form);
        }

        /// <summary>
        /// Must run before the form's Load event fires, because OnLoad_LoadSettings is the handler
        /// that restores the bounds. Each call subscribes the three handlers again, so calling it
        /// twice on one form gives each event two handlers.
        /// </summary>
        internal void InitForm(Form form)
        {
            // A Location assigned before the form is shown is kept only under
            // FormStartPosition.Manual. Switching every non-centred form to Manual is what lets
            // the stored Location take effect. Forms set to centre on the screen or parent keep
            // their centring, and the location logic later skips them.
            if (form.StartPosition != FormStartPosition.CenterScreen && form.StartPosition != FormStartPosition.CenterParent)
                form.StartPosition = FormStartPosition.Manual;

            // FormClosing saves the bounds and grid layout. Load restores them. KeyDown gives
            // modal forms closing on Escape.
            form.FormClosing += new FormClosingEventHandler(OnClose_SaveSettings);
            form.Load += new EventHandler(OnLoad_LoadSettings);
            form.KeyDown += new KeyEventHandler(form_KeyDown);
        }

        /// <summary>
        /// Factory and intended entry point. It tries to read a stored instance from fName; when
        /// that yields null, it builds a fresh one. Either way, the returned object has its path
        /// set and is wired to the form through InitForm. Grids still have to be added with AddGrid
        /// before the form loads.
        /// </summary>
        public static FormAndGridsSettings Create(Form form, string fName)
        {
            // The read is requested as the FormAndGridsSettings type and cast back, so the stored
            // values arrive in the public properties. A null result is handled as "no stored
            // settings".
            FormAndGridsSettings ret = (FormAndGridsSettings)XmlSettings.ReadFromXmlFile(fName, typeof(FormAndGridsSettings));
            if (ret == null)
            {
                ret = new FormAndGridsSettings(form, fName);
            }

            // Set again here because an instance produced by ReadFromXmlFile does not yet know its
            // path. On the fresh-instance path this repeats the constructor's assignment.
            ret.fileName = fName;
            ret.InitForm(form);
            return ret;
        }

        /// <summary>
        /// Closes the form on Escape only while it runs modally, that is, when opened with
        /// ShowDialog. A form receives KeyDown for keys typed into its child controls only when its
        /// KeyPreview is true, and this class does not set that.
        /// </summary>
        void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && ((Form)sender).Modal)
                ((Form)sender).Close();
        }
        
        /// <summary>
        /// Registers a grid for saving and restoring, and applies a fixed look: single full-row
        /// selection, user-reorderable columns, fixed row heights and auto-sized headers. Grids
        /// must be added in the same order on every open, because their index selects their stored
        /// column entry. They must also be added before Load, since OnLoad_LoadSettings walks the
        /// list only once.
        /// </summary>
        public void AddGrid(System.Windows.Forms.DataGridView dgv, LangSupp lang, LangSupp tableFields = null)
        {
            grids.Add(dgv);
            // One field is shared by all grids of the form. Each call replaces it, so the value
            // from the last AddGrid call is the one LoadGridSettings passes to SetColumn for every
            // grid, including earlier ones.
            this.tableFields = tableFields;

            // The grid and language support are handed to HideShowGridColumns here. The instance
            // is not kept in this class.
            HideShowGridColumns hsc = new HideShowGridColumns(dgv, lang);

            // Selected rows use the inactive-caption gradient colour with normal control text
            // colour.
            dgv.DefaultCellStyle.SelectionBackColor = SystemColors.GradientInactiveCaption;
            dgv.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;

            // Users may drag columns into a new order. The resulting order is what SaveSettings
            // captures into GridColumnSettings on close.
            dgv.AllowUserToOrderColumns = true;

            dgv.AllowUserToResizeRows = false;

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            // Together with FullRowSelect, only one whole row can be selected at a time.
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Runs on every FormClosing, including a close triggered by the Escape handler above.
        /// </summary>
        void OnClose_SaveSettings(object sender, FormClosingEventArgs e)
        {
            SaveSettings(sender);
        }

        /// <summary>
        /// Captures the current state of sender, which must be the Form, and writes this object to
        /// fileName. It can also be called directly, for example to save without closing.
        /// </summary>
        public void SaveSettings(object sender)
        {
            // When loading failed, the file is left untouched so that the unreadable or partly
            // applied state is not written over it.
            if (errorLoadingSettings)
            {
                MessageBox.Show("Settings will not be saved!");
                return;
            }

            // Window state, location and size are read from the live form at the moment of saving.
            WindowState = ((Form)sender).WindowState;
            Location = ((Form)sender).Location;
            Size = ((Form)sender).Size;

            // Column layouts are rebuilt only when there is at least one grid,
            // FormGridColumns.AllowShowHiddenColumn is null, and the first grid actually has
            // columns. For example, if grids[0] has no columns yet because no data was bound, the
            // previously loaded GridColumnSettings are written back unchanged.
            if (grids.Count > 0 && (FormGridColumns.AllowShowHiddenColumn == null) && grids[0].ColumnCount > 0)
            {
                // Clearing before re-adding keeps entry n paired with grids[n]. It also drops
                // entries for any grids that are no longer registered.
                GridColumnSettings.Clear();
                foreach (DataGridView dgv in grids)
                {
                    // Each entry is built from the grid's current columns with the flag false,
                    // unlike the default path in LoadGridSettings, which may pass true.
                    GridColumnSettings.Add(new GridColumns(dgv, false));
                }
            }

            // Written even when the column condition above was not met, so bounds and window state
            // are saved on every successful close.
            XmlSettings.WriteToXmlFile(fileName, this);
        }

        /// <summary>
        /// Set only after a complete, successful load. It stops a repeated Load event from applying
        /// the settings a second time.
        /// </summary>
        bool loaded = false;
        /// <summary>
        /// Field-name translations last supplied to AddGrid, passed on to every SetColumn call.
        /// </summary>
        LangSupp tableFields;

        /// <summary>
        /// Set when loading throws. From then on SaveSettings shows a message and refuses to write.
        /// </summary>
        bool errorLoadingSettings;

        /// <summary>
        /// Applies the stored state when the form loads, in this order: location, then window state
        /// and size, then each grid's columns. Any exception stops the remaining steps, leaves
        /// loaded false and blocks later saving.
        /// </summary>
        void OnLoad_LoadSettings(object sender, EventArgs e)
        {
            if (loaded) return;
            try
            {
                // The monitor under the mouse pointer is the reference for both the visibility
                // check and the default position. A form last saved on a different monitor is
                // therefore moved to a default spot when the pointer is elsewhere.
                Screen screen = Screen.FromPoint(Cursor.Position);

                // (0,0) counts as "no stored location", so a form that really was closed at the
                // top-left corner reopens at its default position.
                if (Location.X == 0 && Location.Y == 0)
                {
                    DefaultLocation((Form)sender, screen);
                }
                else
                {
                    // A stored point outside the pointer's screen, for example after a monitor was
                    // removed, is replaced by the default position rather than opening the form
                    // off-screen.
                    if (!IsPointOnScreen(screen, Location))
                    {
                        DefaultLocation((Form)sender, screen);
                    }
                    else
                    {
                        // Centred forms never take the stored location, even when it is valid, so
                        // the centring chosen for the form is kept.
                        if (((Form)sender).StartPosition != FormStartPosition.CenterScreen && ((Form)sender).StartPosition != FormStartPosition.CenterParent)
                            ((Form)sender).Location = Location;
                    }
                }

                // When restored maximized, the stored Size is not applied, and the form keeps
                // whatever size it already had for its normal state.
                if (WindowState == FormWindowState.Maximized)
                    ((Form)sender).WindowState = FormWindowState.Maximized;
                else
                {
                    // Fixed dialogs keep the size they already have. Stored sizes and defaults
                    // apply only to other border styles.
                    if (((Form)sender).FormBorderStyle != FormBorderStyle.FixedDialog) {
                        // Only a fully zero size means "nothing stored". For example, 0 x 0 on a
                        // form named FormWorkers gives the values produced by DpiRecalc(700) and
                        // DpiRecalc(500), while 0 x 500 is applied as it is.
                        if (Size.Height == 0 && Size.Width == 0)
                        {
                            ((Form)sender).Size = DefaultSize((Form)sender);
                        }
                        else
                        {
                            ((Form)sender).Size = Size;
                        }
                        // Windows keeps a form to its MinimumSize; Mono's Form does not (FormElements' 400x250
                        // fallback left its lookup grid no whole row, and Mono's grid then scrolled to row -1).
                        ((Form)sender).Size = new Size(Math.Max(((Form)sender).Width, ((Form)sender).MinimumSize.Width), Math.Max(((Form)sender).Height, ((Form)sender).MinimumSize.Height));
                    }
                }

                // The grid at index i is matched with GridColumnSettings[i]. When no entry exists
                // yet for that index, LoadGridSettings appends a default one.
                for (int i = 0; i < grids.Count; i++)
                {
                    LoadGridSettings(i, grids[i]);
                }

                // Reached only when every step above succeeded.
                loaded = true;
            }
            catch (Exception exc)
            {
                // The message text is shown to the user, and the flag makes SaveSettings refuse to
                // overwrite the file on close.
                errorLoadingSettings = true;
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Checks whether the point falls inside the given screen's bounds, allowing a small
        /// overhang to the left and top. Point is a struct, so the adjustments below change only
        /// the local copy, never the caller's Location. For example, (-7, 120) is tested as (0,
        /// 120), while (-10, 50) is tested unchanged because -10 is not greater than -10.
        /// </summary>
        bool IsPointOnScreen(Screen screen, Point point)
        {
            // okno je lahko do 10 pikslov levo in gor
            if (point.X < 0 && point.X > -10)
                point.X = 0;
            // Same tolerance on the vertical axis: -1 to -9 becomes 0.
            if (point.Y < 0 && point.Y > -10)
                point.Y = 0;
            // Rectangle.Contains includes the left and top edges but excludes the right and bottom
            // edges. On a 1920 x 1080 screen at the origin, (1919, 1079) is inside and (1920, 0)
            // is not.
            return screen.Bounds.Contains(point);
        }

        /// <summary>
        /// Places a form at a fixed offset chosen by its Name. The offset is measured from the
        /// top-left of the pointer's screen for a top-level form, and from 0 for a form with a
        /// Parent, whose Location is relative to that parent. For example, FormInsertMacro on a
        /// screen whose Bounds start at (1920, 0) goes to (1920 + DpiRecalc(200), 0 +
        /// DpiRecalc(100)).
        /// </summary>
        void DefaultLocation(Form form, Screen screen)
        {
            // Centred forms are left alone, so Windows Forms still centres them.
            if (form.StartPosition == FormStartPosition.CenterScreen || form.StartPosition == FormStartPosition.CenterParent) return;

            // Names are compared exactly and case-sensitively. A renamed form falls through to the
            // general offset at the end.
            if (form.Name == "FormOrders" || form.Name == "FormMatOrder")
            {
                form.Location = new Point(
                    (form.Parent == null ? screen.Bounds.X : 0) + MelbeMex.Global.DpiRecalc(100),
                    (form.Parent == null ? screen.Bounds.Y : 0) + MelbeMex.Global.DpiRecalc(100));
                return;
            }
            if (form.Name == "FormInsertMacro")
            {
                form.Location = new Point(
                    (form.Parent == null ? screen.Bounds.X : 0) + MelbeMex.Global.DpiRecalc(200),
                    (form.Parent == null ? screen.Bounds.Y : 0) + MelbeMex.Global.DpiRecalc(100));
                return;
            }
            if (form.Name == "FormDailyReview")
            {
                form.Location = new Point(
                    (form.Parent == null ? screen.Bounds.X : 0) + MelbeMex.Global.DpiRecalc(400),
                    (form.Parent == null ? screen.Bounds.Y : 0) + MelbeMex.Global.DpiRecalc(100));
                return;
            }

            // Offset for every form not named above: DpiRecalc(300) across and DpiRecalc(100) down
            // from the reference origin.
            form.Location = new Point(
                (form.Parent == null ? screen.Bounds.X : 0) + MelbeMex.Global.DpiRecalc(300),
                (form.Parent == null ? screen.Bounds.Y : 0) + MelbeMex.Global.DpiRecalc(100));
        }

        /// <summary>
        /// Chooses a starting size by the form's Name, comparing names exactly. Every value is
        /// passed through MelbeMex.Global.DpiRecalc. It is used only when no size was stored, and
        /// OnLoad_LoadSettings afterwards raises the result to the form's MinimumSize if it is
        /// smaller.
        /// </summary>
        Size DefaultSize(Form form)
        {
            if (form.Name == "FormLookup")
                return new Size(MelbeMex.Global.DpiRecalc(750), MelbeMex.Global.DpiRecalc(750));
            if (form.Name == "FormCnc")
                return new Size(MelbeMex.Global.DpiRecalc(800), MelbeMex.Global.DpiRecalc(850));
            if (form.Name == "FormParameters")
                return new Size(MelbeMex.Global.DpiRecalc(1200), MelbeMex.Global.DpiRecalc(850));
            if (form.Name == "FormPreviewElementShape")
                return new Size(MelbeMex.Global.DpiRecalc(1100), MelbeMex.Global.DpiRecalc(750));
            if (form.Name == "FormInsertMacro")
                return new Size(MelbeMex.Global.DpiRecalc(1200), MelbeMex.Global.DpiRecalc(800));
            if (form.Name == "FormAcceptance")
                return new Size(MelbeMex.Global.DpiRecalc(1400), MelbeMex.Global.DpiRecalc(800));
            if (form.Name == "FormDebiting")
                return new Size(MelbeMex.Global.DpiRecalc(1400), MelbeMex.Global.DpiRecalc(900));
            if (form.Name == "FormInitState")
                return new Size(MelbeMex.Global.DpiRecalc(1400), MelbeMex.Global.DpiRecalc(900));
            if (form.Name == "FormRoutersGroup")
                return new Size(MelbeMex.Global.DpiRecalc(1100), MelbeMex.Global.DpiRecalc(500));
            if (form.Name == "FormWorkers")
                return new Size(MelbeMex.Global.DpiRecalc(700), MelbeMex.Global.DpiRecalc(500));
            if (form.Name == "FormTimes")
                return new Size(MelbeMex.Global.DpiRecalc(1000), MelbeMex.Global.DpiRecalc(700));
            if (form.Name == "FormWorkersSignInOut")
                return new Size(MelbeMex.Global.DpiRecalc(650), MelbeMex.Global.DpiRecalc(700));
            if (form.Name == "FormDailyReview")
                return new Size(MelbeMex.Global.DpiRecalc(600), MelbeMex.Global.DpiRecalc(700));
            if (form.Name == "FormSettingsTiCo")
                return new Size(MelbeMex.Global.DpiRecalc(770), MelbeMex.Global.DpiRecalc(600));
            if (form.Name == "FormMaterials")
                return new Size(MelbeMex.Global.DpiRecalc(1150), MelbeMex.Global.DpiRecalc(1050));
            // Fallback for any other form name, built from 400 and 250. Forms whose layout needs
            // more room rely on their MinimumSize to grow past this.
            return new Size(MelbeMex.Global.DpiRecalc(400), MelbeMex.Global.DpiRecalc(250));
        }
        
        /// <summary>
        /// Applies column settings entry i to the grid. If no entry exists at i yet, it first
        /// builds one from the grid's columns and fills it with hard-coded defaults. Then it hides
        /// every column and shows only the entry's visible columns, ordered by DisplayIndex.
        /// justColWidths is passed through to GridColumns.SetColumn unchanged.
        /// </summary>
        public void LoadGridSettings(int i, DataGridView dgv, bool justColWidths = false)
        {
            // No stored entry for this grid, either because there is no settings file yet or
            // because fewer grids were saved than are now registered. The new entry is appended at
            // position Count, which equals i when grids are processed in order from 0, as
            // OnLoad_LoadSettings does.
            if (i >= GridColumnSettings.Count)
            {
                bool showAllCols = false;
                // The main grid named "dataGridView1" gets the showAllCols flag only on the
                // settings files listed below. Grids with other names qualify by name alone.
                if (dgv.Name == "dataGridView1")
                {
                    string[] showAllColsFiles = new string[] {
                        "FormSuppliers.xml",
                        "FormLookupSuppliers.xml",
                        "FormCustomers.xml",
                        "FormLookupCustomers.xml",
                        "FormMaterials.xml",
                        "FormLookupMaterials.xml",
                        "FormElements.xml",
                        "FormLookupElements.xml",
                        "FormActivities.xml",
                        "FormLookupActivities.xml",
                        "FormWorkers.xml",
                        "FormLookupWorkers.xml",
                        "FormOrders.xml",
                        "FormLookupOrders.xml",
                        "FormLookupPositions.xml",
                        "FormExports.xml",
                        "FormLists.xml" };
                    // Only the bare file name is compared, so the directory the settings live in
                    // does not matter. The comparison is exact and case-sensitive, so
                    // "C:\cfg\FormLists.xml" matches but "formlists.xml" does not.
                    if (Array.IndexOf(showAllColsFiles, Path.GetFileName(fileName)) >= 0)
                    { showAllCols = true; }
                }
                else if (dgv.Name == "dgvORELEMENTS" ||
                         dgv.Name == "dgvORPOSITIONS" ||
                         dgv.Name == "dgvMaterialsEdit" ||
                         dgv.Name == "dgvMATSUPP" ||
                         dgv.Name == "dgvTimes" ||
                         dgv.Name == "dgvProgram" ||
                         dgv.Name == "dgvPositionsFront")
                {
                    // These grids get the flag regardless of which settings file they belong to.
                    showAllCols = true;
                }

                // The entry is built from the grid's current columns before the defaults are
                // applied, so the defaults below can only change columns the grid already has.
                GridColumnSettings.Add(new GridColumns(dgv, showAllCols));

                // Defaults are applied to the entry just appended, at index Count - 1, and are
                // chosen by grid name and, for some grids, by settings file name.
                DefaultGridColumnSettings(GridColumnSettings.Count - 1, dgv.Name);
            }

            // Starts empty so that the hide-all step below is skipped when no entry exists at i.
            List<GridColumn> visibleColSettings = new List<GridColumn>();
            if (i < GridColumnSettings.Count)
            {
                // Only entries marked visible are applied. Hidden entries are not applied
                // individually; they stay hidden because of the hide-all step below.
                visibleColSettings = (from c in GridColumnSettings[i].Columns
                                     where c.Visible == true
                                     select c).ToList();
            }

            // Hide all columns on grid !!
            if (visibleColSettings.Count > 0)
            {
                // Sorting by DisplayIndex means SetColumn is called in on-screen order. Gaps or
                // equal values in DisplayIndex change only the relative order of the calls.
                visibleColSettings = visibleColSettings.OrderBy(c => c.DisplayIndex).ToList();
                // Every grid column is hidden first, so columns missing from the stored settings,
                // for example ones added to the grid later, stay hidden. This happens only when at
                // least one stored column is visible; otherwise the grid keeps its own visibility.
                foreach (DataGridViewColumn c in dgv.Columns)
                {
                    c.Visible = false;
                }
            }
            foreach (GridColumn gridColumn in visibleColSettings)
            {
                // Stored entries are matched to grid columns by the bound data property name, not
                // by column name or position.
                DataGridViewColumn dgvColumn = FindColumnByPropertyName(dgv, gridColumn.PropertyName);
                // A stored column with no matching grid column is skipped, so entries for columns
                // that no longer exist have no effect.
                if (dgvColumn != null)
                {
                    GridColumnSettings[i].SetColumn(dgvColumn, gridColumn, tableFields, justColWidths);
                }
            }
        }

        /// <summary>
        /// Returns the first grid column whose DataPropertyName equals propertyName exactly, or
        /// null when none does. Unbound columns can only match by their DataPropertyName value, not
        /// by their Name.
        /// </summary>
        private DataGridViewColumn FindColumnByPropertyName(DataGridView dgv, string propertyName)
        {
            foreach (DataGridViewColumn dgvColumn in dgv.Columns)
            {
                if (dgvColumn.DataPropertyName == propertyName)
                    return dgvColumn;
            }
            return null;
        }

        /// <summary>
        /// Fills a freshly created column entry with the built-in layout for a known grid. It runs
        /// only from LoadGridSettings, and only when no stored entry existed for that grid. Only
        /// visible entries are applied later, so setting Visible here decides what the user first
        /// sees; widths go through DpiRecalc. Grids whose names match no branch keep the values
        /// GridColumns produced.
        /// </summary>
        void DefaultGridColumnSettings(int dgvIdx, string dgvName)
        {
            // cols is looked up by column key. A branch that names a key must match what
            // GridColumns stored for that grid.
            GridColumns cols = GridColumnSettings[dgvIdx];
            if (cols.Columns.Count == 0) return;   // a nimamo niti programskih na tem gridu !!!
            
            // The generic "dataGridView1" name is shared by several list and lookup forms, so the
            // settings file name picks the layout. Each form and its lookup variant share one
            // layout.
            if(dgvName == "dataGridView1")
            {
                if (Path.GetFileName(fileName) == "FormSuppliers.xml" || Path.GetFileName(fileName) == "FormLookupSuppliers.xml")
                {
                    cols["SUPP_KEY"].Visible = true;
                    cols["SUPP_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["SUPP_NAME1"].Visible = true;
                    cols["SUPP_NAME1"].Width = MelbeMex.Global.DpiRecalc(250);
                    cols["SUPP_NAME2"].Visible = true;
                    cols["SUPP_NAME2"].Width = MelbeMex.Global.DpiRecalc(200);
               }
                else if (Path.GetFileName(fileName) == "FormCustomers.xml" || Path.GetFileName(fileName) == "FormLookupCustomers.xml")
                {
                    cols["CUST_KEY"].Visible = true;
                    cols["CUST_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["CUST_NAME1"].Visible = true;
                    cols["CUST_NAME1"].Width = MelbeMex.Global.DpiRecalc(250);
                    cols["CUST_NAME2"].Visible = true;
                    cols["CUST_NAME2"].Width = MelbeMex.Global.DpiRecalc(200);
                }
                else if (Path.GetFileName(fileName) == "FormMaterials.xml" || Path.GetFileName(fileName) == "FormLookupMaterials.xml")
                {
                    // This layout also fixes the order: key, description, second description,
                    // thickness, then image, at display positions 1 to 5.
                    cols["MAT_KEY"].Visible = true;
                    cols["MAT_KEY"].DisplayIndex = 1;
                    cols["MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(150);
                    cols["MAT_DESC"].Visible = true;
                    cols["MAT_DESC"].DisplayIndex = 2;
                    cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(250);
                    cols["MAT_DESC2"].Visible = true;
                    cols["MAT_DESC2"].DisplayIndex = 3;
                    cols["MAT_DESC2"].Width = MelbeMex.Global.DpiRecalc(200);
                    cols["MAT_THICK"].Visible = true;
                    cols["MAT_THICK"].DisplayIndex = 4;
                    cols["MAT_THICK"].Width = MelbeMex.Global.DpiRecalc(60);
                    cols["IMG_BLOB"].Visible = true;
                    cols["IMG_BLOB"].DisplayIndex = 5;
                    cols["IMG_BLOB"].Width = MelbeMex.Global.DpiRecalc(100);
                }
                else if (Path.GetFileName(fileName) == "FormElements.xml" || Path.GetFileName(fileName) == "FormLookupElements.xml")
                {
                    cols["EL_KEY"].Visible = true;
                    cols["EL_KEY"].Width = MelbeMex.Global.DpiRecalc(150);
                    cols["EL_DESC"].Visible = true;
                    cols["EL_DESC"].Width = MelbeMex.Global.DpiRecalc(250);
                    cols["EL_DESC2"].Visible = true;
                    cols["EL_DESC2"].Width = MelbeMex.Global.DpiRecalc(200);
                }
                else if (Path.GetFileName(fileName) == "FormActivities.xml" || Path.GetFileName(fileName) == "FormLookupActivities.xml")
                {
                    cols["ACT_KEY"].Visible = true;
                    cols["ACT_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["ACT_DESC"].Visible = true;
                    cols["ACT_DESC"].Width = MelbeMex.Global.DpiRecalc(250);
                    cols["ACT_OPERAT"].Visible = true;
                    cols["ACT_OPERAT"].Width = MelbeMex.Global.DpiRecalc(100);
                }
                else if (Path.GetFileName(fileName) == "FormWorkers.xml" || Path.GetFileName(fileName) == "FormLookupWorkers.xml")
                {
                    cols["WORK_KEY"].Visible = true;
                    cols["WORK_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["WORK_NAME1"].Visible = true;
                    cols["WORK_NAME1"].Width = MelbeMex.Global.DpiRecalc(250);
                    cols["WORK_NAME2"].Visible = true;
                    cols["WORK_NAME2"].Width = MelbeMex.Global.DpiRecalc(200);
                }
                else if (Path.GetFileName(fileName) == "FormOrders.xml" || Path.GetFileName(fileName) == "FormLookupOrders.xml")
                {
                    // OR_KEY and OR_CUST get no DisplayIndex here, so their position relative to
                    // the numbered columns comes from whatever GridColumns assigned.
                    cols["OR_KEY"].Visible = true;
                    cols["OR_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["OR_DATE_OFF"].Visible = true;
                    cols["OR_DATE_OFF"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["OR_DATE_OFF"].DisplayIndex = 1;
                    cols["OR_ORDER_NR"].Visible = true;
                    cols["OR_ORDER_NR"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["OR_ORDER_NR"].DisplayIndex = 2;
                    cols["OR_DATE_OR"].Visible = true;
                    cols["OR_DATE_OR"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["OR_DATE_OR"].DisplayIndex = 3;
                    cols["OR_CUST"].Visible = true;
                    cols["OR_CUST"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["OR_SUBJ"].Visible = true;
                    cols["OR_SUBJ"].Width = MelbeMex.Global.DpiRecalc(250);
                    cols["OR_SUBJ"].DisplayIndex = 4;
                }
                else if (Path.GetFileName(fileName) == "FormLookupPositions.xml")
                {
                    cols["OP_POS_KEY"].Visible = true;
                    cols["OP_POS_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["OP_POS_DESC"].Visible = true;
                    cols["OP_POS_DESC"].Width = MelbeMex.Global.DpiRecalc(300);
                    cols["OP_POS_W"].Visible = true;
                    cols["OP_POS_W"].Width = MelbeMex.Global.DpiRecalc(60);
                    cols["OP_POS_D"].Visible = true;
                    cols["OP_POS_D"].Width = MelbeMex.Global.DpiRecalc(60);
                    cols["OP_POS_H"].Visible = true;
                    cols["OP_POS_H"].Width = MelbeMex.Global.DpiRecalc(60);
                }
                else if (Path.GetFileName(fileName) == "FormExports.xml")
                {
                    cols["EXP_NAME"].Visible = true;
                    cols["EXP_NAME"].Width = MelbeMex.Global.DpiRecalc(200);
                    cols["EXP_PATH"].Visible = true;
                    cols["EXP_PATH"].Width = MelbeMex.Global.DpiRecalc(200);
                    cols["EXP_EXTENSION"].Visible = true;
                    cols["EXP_EXTENSION"].Width = MelbeMex.Global.DpiRecalc(70);
                }
                else if (Path.GetFileName(fileName) == "FormLists.xml")
                {
                    // Only the list-name column for the current UI language is shown: German,
                    // Croatian, or the SLO column for any other language. The other two stay as
                    // GridColumns created them.
                    if (MelbeMex.Global.Params.Language == Languages.Deutsch)
                    {
                        cols["LIST_NAME_DEU"].Visible = true;
                        cols["LIST_NAME_DEU"].DisplayIndex = 1;
                        cols["LIST_NAME_DEU"].Width = MelbeMex.Global.DpiRecalc(300);
                    }
                    else if (MelbeMex.Global.Params.Language == Languages.Hrvatski)
                    {
                        cols["LIST_NAME_HRV"].Visible = true;
                        cols["LIST_NAME_HRV"].DisplayIndex = 1;
                        cols["LIST_NAME_HRV"].Width = MelbeMex.Global.DpiRecalc(300);
                    }
                    else
                    {
                        cols["LIST_NAME_SLO"].Visible = true;
                        cols["LIST_NAME_SLO"].DisplayIndex = 1;
                        cols["LIST_NAME_SLO"].Width = MelbeMex.Global.DpiRecalc(300);
                    }
                    // The LIST_FRX column is shown for every language, next to the chosen name
                    // column.
                    cols["LIST_FRX"].Visible = true;
                    cols["LIST_FRX"].Width = MelbeMex.Global.DpiRecalc(300);
                }
            }
            else if(dgvName == "dgvCUSTCONTACTS")
            {
                // For this grid the defaults only resize one column and hide two, leaving the rest
                // as GridColumns created them.
                cols["CUCO_NAME"].Width = MelbeMex.Global.DpiRecalc(150);
                cols["CUCO_FAX"].Visible = false;
                cols["CUCO_POSITION"].Visible = false;
            }
            else if(dgvName == "dgvEXPORT_ITEMS")
            {
                // Internal id, name and index columns are hidden, leaving the data column, widened
                // here, as the main visible field.
                cols["EXPIT_ID"].Visible = false;
                cols["EXPIT_NAME"].Visible = false;
                cols["EXPIT_IDX"].Visible = false;
                cols["EXPIT_DATA"].Width = MelbeMex.Global.DpiRecalc(150);
            }
            else if (dgvName == "dgvORELEMENTS")
            {
                // The order-elements grid shows fifteen columns. The key and description columns
                // keep their initial order, and the material and dimension columns are fixed at
                // display positions 5 to 14.
                cols["OE_EL_ID"].Visible = true;
                cols["OE_EL_ID"].Width = MelbeMex.Global.DpiRecalc(27);
                cols["OE_POS_KEY"].Visible = true;
                cols["OE_POS_KEY"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OE_EL_NR"].Visible = true;
                cols["OE_EL_NR"].Width = MelbeMex.Global.DpiRecalc(65);
                cols["OE_EL_KEY"].Visible = true;
                cols["OE_EL_KEY"].Width = MelbeMex.Global.DpiRecalc(110);
                cols["OE_EL_DESC"].Visible = true;
                cols["OE_EL_DESC"].Width = MelbeMex.Global.DpiRecalc(190);
                cols["OE_MAT1_KEY"].Visible = true;
                cols["OE_MAT1_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OE_MAT1_KEY"].DisplayIndex = 5;
                cols["MAT_DESC1"].Visible = true;
                cols["MAT_DESC1"].Width = MelbeMex.Global.DpiRecalc(250);
                cols["MAT_DESC1"].DisplayIndex = 6;
                cols["OE_QTY"].Visible = true;
                cols["OE_QTY"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["OE_QTY"].DisplayIndex = 7;
                cols["OE_LEN"].Visible = true;
                cols["OE_LEN"].Width = MelbeMex.Global.DpiRecalc(58);
                cols["OE_LEN"].DisplayIndex = 8;
                cols["OE_WID"].Visible = true;
                cols["OE_WID"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["OE_WID"].DisplayIndex = 9;
                cols["OE_THK"].Visible = true;
                cols["OE_THK"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OE_THK"].DisplayIndex = 10;
                cols["OE_EF_MAT"].Visible = true;
                cols["OE_EF_MAT"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OE_EF_MAT"].DisplayIndex = 11;
                cols["OE_EB_MAT"].Visible = true;
                cols["OE_EB_MAT"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OE_EB_MAT"].DisplayIndex = 12;
                cols["OE_EL_MAT"].Visible = true;
                cols["OE_EL_MAT"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OE_EL_MAT"].DisplayIndex = 13;
                cols["OE_ER_MAT"].Visible = true;
                cols["OE_ER_MAT"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OE_ER_MAT"].DisplayIndex = 14;
            }
            else if (dgvName == "dgvORPOSITIONS")
            {
                // The positions grid also appears in LoadGridSettings' name list that passes true
                // to the GridColumns constructor. Here the key, description, quantity, unit and
                // three dimension columns are shown.
                cols["OP_POS_KEY"].Visible = true;
                cols["OP_POS_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OP_POS_DESC"].Visible = true;
                cols["OP_POS_DESC"].Width = MelbeMex.Global.DpiRecalc(300);
                cols["OP_QTY"].Visible = true;
                cols["OP_QTY"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OP_QTY_IN_DRAWING"].Visible = true;
                cols["OP_QTY_IN_DRAWING"].Width = MelbeMex.Global.DpiRecalc(90);
                // Only this column has an explicit position; the others keep their initial order
                // around it.
                cols["OP_QTY_IN_DRAWING"].DisplayIndex = 3;
                cols["OP_UNIT"].Visible = true;
                cols["OP_UNIT"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OP_POS_W"].Visible = true;
                cols["OP_POS_W"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OP_POS_D"].Visible = true;
                cols["OP_POS_D"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OP_POS_H"].Visible = true;
                cols["OP_POS_H"].Width = MelbeMex.Global.DpiRecalc(60);
            }
            else if (dgvName == "dgvORPOSMAT")
            {
                // Widths only: which columns show is left to GridColumns for these material, CNC
                // and parameter grids.
                cols["OPM_MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(170);
                cols["OPM_MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(280);
                cols["OPM_QTY"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OPM_MAT_W_UN"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["OPM_MTIMP"].Width = MelbeMex.Global.DpiRecalc(95);
            }
            else if (dgvName == "dgvORELEMEXTRAMAT")
            {
                cols["OEEM_MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OEEM_MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(180);
                cols["OEEM_QTY"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OEEM_MAT_W_UN"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["OEEM_AUTO"].Width = MelbeMex.Global.DpiRecalc(45);
                cols["OEEM_BUILTIN"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OEEM_LAY"].Width = MelbeMex.Global.DpiRecalc(90);
            }
            else if (dgvName == "dgvORMATERIALS")
            {
                cols["OM_MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(155);
                cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(315);
                cols["OM_QTY"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OM_MAT_W_UN"].Width = MelbeMex.Global.DpiRecalc(55);
            }
            else if (dgvName == "dgvORELEMCNC")
            {
                cols["OEC_COMMAND"].Width = MelbeMex.Global.DpiRecalc(45);
                cols["OEC_PARAM"].Width = MelbeMex.Global.DpiRecalc(250);
                cols["OEC_INPUT"].Width = MelbeMex.Global.DpiRecalc(40);
                cols["OEC_COMMENT"].Width = MelbeMex.Global.DpiRecalc(70);
            }
            else if (dgvName == "dgvCon")
            {
                // The Id column is hidden, and the dowel and connector columns with their
                // distribution columns get paired widths.
                cols["Id"].Visible = false;
                cols["ToLen"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["Dowel"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["DowelDistribution"].Width = MelbeMex.Global.DpiRecalc(140);
                cols["Connector"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["ConnectorDistribution"].Width = MelbeMex.Global.DpiRecalc(140);
                cols["Connector2"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["Connector2Distribution"].Width = MelbeMex.Global.DpiRecalc(140);
            }
            else if (dgvName == "dgvHingeHoles")
            {
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["OffH"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["Dep"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(60);
            }
            else if (dgvName == "dgvHingeKpnData")
            {
                cols["MinOverlap"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["MaxOverlap"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["MinAngle"].Width = MelbeMex.Global.DpiRecalc(56);
                cols["MaxAngle"].Width = MelbeMex.Global.DpiRecalc(56);
                cols["MatHinge"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OffsetSide"].Width = MelbeMex.Global.DpiRecalc(65);
                cols["OffsetDoor"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["DepType"].Width = MelbeMex.Global.DpiRecalc(125);
                cols["Macro"].Width = MelbeMex.Global.DpiRecalc(200);
                cols["MatPlate"].Width = MelbeMex.Global.DpiRecalc(100);
            }
            else if (dgvName == "dgvLiftHoles")
            {
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OffH"].Width = MelbeMex.Global.DpiRecalc(250);
                cols["Dep"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["Type"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["MatKey"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["Macro"].Width = MelbeMex.Global.DpiRecalc(300);
            }
            else if (dgvName == "dgvDrawerAvailableLen")
            {
                cols["Length"].Width = MelbeMex.Global.DpiRecalc(45);
                cols["Length"].Visible = true;
                cols["Holes1"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OffH1"].Width = MelbeMex.Global.DpiRecalc(45);
                cols["Holes2"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["OffH2"].Width = MelbeMex.Global.DpiRecalc(45);
                cols["MaterialDrive"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["MaterialTipon"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["MaterialSide"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["Macro"].Width = MelbeMex.Global.DpiRecalc(270);
            }
            else if (dgvName == "dgvDrawerVariables")
            {
                // For this variables grid the id column is hidden, and the remaining columns are
                // sized for a short string, a description and a number.
                cols["dgvTabSpremenljivk_MH_HOLE_ID"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["dgvTabSpremenljivk_MH_HOLE_ID"].Visible = false;
                cols["dgvTabSpremenljivk_MH_STR1"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["dgvTabSpremenljivk_UP_DESC"].Width = MelbeMex.Global.DpiRecalc(210);
                cols["dgvTabSpremenljivk_MH_DOUBLE1"].Width = MelbeMex.Global.DpiRecalc(70);
            }
            else if (dgvName == "dgvDrawerFrontHoles")
            {
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["OffH"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["Dep1"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["Dep2"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["Condition"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["Material"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["Macro"].Width = MelbeMex.Global.DpiRecalc(240);
            }
            else if (dgvName == "dgvSlidingHoles")
            {
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(58);
                cols["OffH"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["Dep"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["Type"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["Origin"].Width = MelbeMex.Global.DpiRecalc(110);
                cols["Macro"].Width = MelbeMex.Global.DpiRecalc(380);
            }
            else if (dgvName == "dgvSlidingDoorVar")
            {
                cols["dgvSlidingDoorVar_MH_STR1"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["dgvSlidingDoorVar_MH_STR1"].Visible = false;
                cols["dgvSlidingDoorVar_MH_STR1"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["dgvSlidingDoorVar_UP_DESC"].Width = MelbeMex.Global.DpiRecalc(280);
                cols["dgvSlidingDoorVar_MH_DOUBLE1"].Width = MelbeMex.Global.DpiRecalc(70);
            }
            else if (dgvName == "dgvInteriorHoles")
            {
                cols["Side"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["Origin"].Width = MelbeMex.Global.DpiRecalc(95);
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OffH"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Dep"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Macro"].Width = MelbeMex.Global.DpiRecalc(280);
            }
            else if (dgvName == "dgvLockHoles")
            {
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["OffH"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["Dep"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Type"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["Macro"].Width = MelbeMex.Global.DpiRecalc(370);
            }
            else if (dgvName == "dgvLegHoles")
            {
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OffD"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Dep"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(60);
            }
            else if (dgvName == "dgvLegAddOn")
            {
                cols["MatKey"].Width = MelbeMex.Global.DpiRecalc(145);
                cols["MatKeyDesc"].Width = MelbeMex.Global.DpiRecalc(180);
                cols["OffsetX"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["OffsetY"].Width = MelbeMex.Global.DpiRecalc(60);
            }
            else if (dgvName == "dgvUserParameters")
            {
                cols["UP_KEY"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["UP_DESC"].Width = MelbeMex.Global.DpiRecalc(210);
                cols["UP_ALLOW_NEG"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["UP_IS_INT"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["UP_LIM_MIN"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["UP_LIM_MAX"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["UP_CAPTION"].Width = MelbeMex.Global.DpiRecalc(125);
                cols["UP_LONGDESC"].Width = MelbeMex.Global.DpiRecalc(270);
                cols["UP_IS_WMF"].Visible = false;
                cols["UP_TYPE"].Width = MelbeMex.Global.DpiRecalc(75);
            }
            else if (dgvName == "dgvConnector1")
            {
                cols["OffL"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["Dep"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Type"].Width = MelbeMex.Global.DpiRecalc(100);
            }
            else if (dgvName == "dgvConnector2")
            {
                cols["OffL"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["Dep"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Type"].Width = MelbeMex.Global.DpiRecalc(100);
            }
            else if (dgvName == "dgvMountingPlate")
            {
                cols["OffW"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["OffH"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["Dep"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Dia"].Width = MelbeMex.Global.DpiRecalc(60);
            }
            else if (dgvName == "dgvMaterialsEdit")
            {
                cols["MAT_KEY"].Visible = true;
                cols["MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["MAT_KEY2"].Visible = true;
                cols["MAT_KEY2"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["MAT_DESC"].Visible = true;
                cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(250);
                cols["MAT_DESC2"].Visible = true;
                cols["MAT_DESC2"].Width = MelbeMex.Global.DpiRecalc(180);
                cols["MAT_DESCS"].Visible = true;
                cols["MAT_DESCS"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["MAT_DESCS"].DisplayIndex = 4;
                cols["MAT_MEMO"].Visible = true;
                cols["MAT_MEMO"].Width = MelbeMex.Global.DpiRecalc(200);
                cols["MAT_MEMO"].DisplayIndex = 5;
                cols["MAT_THICK"].Visible = true;
                cols["MAT_THICK"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["MAT_COL"].Visible = true;
                cols["MAT_COL"].Width = MelbeMex.Global.DpiRecalc(80);
                cols["MAT_COL2"].Visible = true;
                cols["MAT_COL2"].Width = MelbeMex.Global.DpiRecalc(80);
                cols["MAT_ART1"].Visible = true;
                cols["MAT_ART1"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["MAT_ART2"].Visible = true;
                cols["MAT_ART2"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["MAT_ART3"].Visible = true;
                cols["MAT_ART3"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["MAT_ART4"].Visible = true;
                cols["MAT_ART4"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["MAT_ART5"].Visible = true;
                cols["MAT_ART5"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["MAT_W_UN"].Visible = true;
                cols["MAT_W_UN"].Width = MelbeMex.Global.DpiRecalc(65);
                cols["MAT_O_UN"].Visible = true;
                cols["MAT_O_UN"].Width = MelbeMex.Global.DpiRecalc(65);
            }
            else if (dgvName == "dgvMATSUPP")
            {
                // The supplier grid appears on more than one form. The material editor and
                // material-order forms show price and discount columns, the materials form shows
                // only supplier key, name and number, and any other file keeps the initial entry.
                if (Path.GetFileName(fileName) == "FormMaterialEditor.xml" || Path.GetFileName(fileName) == "FormMatOrder.xml")
                {
                    cols["MS_SUPP_KEY"].Visible = true;
                    cols["MS_SUPP_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["SUPP_NAME1"].Visible = true;
                    cols["SUPP_NAME1"].Width = MelbeMex.Global.DpiRecalc(200);
                    cols["MS_SUPP_NR"].Visible = true;
                    cols["MS_SUPP_NR"].Width = MelbeMex.Global.DpiRecalc(140);
                    cols["MS_MAT_DESC"].Visible = true;
                    cols["MS_MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(200);
                    cols["MS_PRICE"].Visible = true;
                    cols["MS_PRICE"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["MS_DISCOUNT"].Visible = true;
                    cols["MS_DISCOUNT"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["MS_PRICE_DISC"].Visible = true;
                    cols["MS_PRICE_DISC"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["MS_O_UN"].Visible = true;
                    cols["MS_O_UN"].Width = MelbeMex.Global.DpiRecalc(60);
                }
                else if (Path.GetFileName(fileName) == "FormMaterials.xml")
                {
                    // Narrower widths than in the editor branch above, for the materials form.
                    cols["MS_SUPP_KEY"].Visible = true;
                    cols["MS_SUPP_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["SUPP_NAME1"].Visible = true;
                    cols["SUPP_NAME1"].Width = MelbeMex.Global.DpiRecalc(160);
                    cols["MS_SUPP_NR"].Visible = true;
                    cols["MS_SUPP_NR"].Width = MelbeMex.Global.DpiRecalc(120);
                }
            }
            else if (dgvName == "dgvMATCONTI")
            {
                cols["MC_MAT_KC"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(250);
                cols["MC_QTY"].Width = MelbeMex.Global.DpiRecalc(60); ;
                cols["MC_MAT_W_UN"].Width = MelbeMex.Global.DpiRecalc(65);
            }
            else if (dgvName == "dgvMATORDER")
            {
                cols["MO_KEY"].Width = MelbeMex.Global.DpiRecalc(150);
                cols["MO_DATE"].Width = MelbeMex.Global.DpiRecalc(80);
                cols["MO_TEXT"].Width = MelbeMex.Global.DpiRecalc(400);
                cols["MO_STATUS"].Width = MelbeMex.Global.DpiRecalc(180);
                // In the material-order list the order number column is hidden.
                cols["OR_ORDER_NR"].Visible = false;
            }
            else if (dgvName == "dgvMATORDERDET")
            {
                cols["MOD_IDX"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["MOD_MAT"].Width = MelbeMex.Global.DpiRecalc(155);
                cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(300);
                cols["SUPP_NAME1"].Width = MelbeMex.Global.DpiRecalc(140);
                cols["MOD_MAT_SUPP_NR"].Width = MelbeMex.Global.DpiRecalc(85);
                cols["MOD_QTY"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["MOD_QTY_CALC"].Width = MelbeMex.Global.DpiRecalc(75);
                cols["MAT_O_UN"].Width = MelbeMex.Global.DpiRecalc(45);
                cols["MOD_QTY_ORDER"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["MS_O_UN"].Width = MelbeMex.Global.DpiRecalc(45);
                cols["MOD_PRICE"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["MOD_DISC1"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["MOD_PRICE_DISC"].Width = MelbeMex.Global.DpiRecalc(75);
                cols["MOD_SUPP_REM"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["MOD_DEL_TERM"].Width = MelbeMex.Global.DpiRecalc(75);
                cols["MOD_DESCS"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["MOD_STATUS"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["MOD_BATCH_NR"].Width = MelbeMex.Global.DpiRecalc(50);
            }
            else if (dgvName == "dataGridView")
            {
                if (Path.GetFileName(fileName) == "FormRegistration.xml")
                {
                    // This branch addresses columns by position rather than key, so it assumes the
                    // registration grid has at least four columns in that order.
                    cols[0].Width = MelbeMex.Global.DpiRecalc(200);
                    cols[1].Width = MelbeMex.Global.DpiRecalc(100);
                    cols[2].Width = MelbeMex.Global.DpiRecalc(100);
                    cols[3].Width = MelbeMex.Global.DpiRecalc(100);
                }
            }
            else if (dgvName == "dgvMATERIALDOC" || dgvName == "dgvMATERIALDOC2")
            {
                // Document headers share one grid name across the acceptance and debiting forms,
                // and the file name picks the layout. The acceptance layout keeps supplier and
                // delivery data visible but hides type and supplier key; other files get no
                // changes.
                if (Path.GetFileName(fileName) == "FormAcceptance.xml")
                {
                    cols["MD_KEY"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["MD_TYPE"].Visible = false;
                    cols["MD_DATE"].Width = MelbeMex.Global.DpiRecalc(75);
                    cols["MD_TEXT"].Width = MelbeMex.Global.DpiRecalc(280);
                    cols["MD_SUPP"].Visible = false;
                    cols["SUPP_NAME1"].Width = MelbeMex.Global.DpiRecalc(195);
                    cols["MD_DELIVERY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["MD_DEL_DATE"].Width = MelbeMex.Global.DpiRecalc(85);
                    cols["MD_STATUS"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["MD_DOFA_NR"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["MD_DOFA_DATE"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["MD_COSTS"].Width = MelbeMex.Global.DpiRecalc(100);
                }
                else if (Path.GetFileName(fileName) == "FormDebiting.xml")
                {
                    // The debiting header hides the document type and sizes only key, date, text
                    // and status.
                    cols["MD_KEY"].Width = MelbeMex.Global.DpiRecalc(100);
                    cols["MD_DATE"].Width = MelbeMex.Global.DpiRecalc(80);
                    cols["MD_TEXT"].Width = MelbeMex.Global.DpiRecalc(350);
                    cols["MD_STATUS"].Width = MelbeMex.Global.DpiRecalc(120);
                    cols["MD_TYPE"].Visible = false;
                }
            }
            else if (dgvName == "dgvMATERIALDOCLINE" || dgvName == "dgvMATERIALDOCLINE2")
            {
                // Acceptance document lines show price, first discount and value. The other three
                // discounts, the order number, date and account columns are hidden.
                if (Path.GetFileName(fileName) == "FormAcceptance.xml")
                {
                    cols["MDL_IDX"].Width = MelbeMex.Global.DpiRecalc(50);
                    cols["MDL_MAT_SUPP_NR"].Width = MelbeMex.Global.DpiRecalc(120);
                    cols["MDL_MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(210);
                    cols["MAT_KEY2"].Visible = false;
                    cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(400);
                    cols["MDL_QTY"].Width = MelbeMex.Global.DpiRecalc(60);
                    cols["MDL_MAT_O_UN"].Width = MelbeMex.Global.DpiRecalc(45);
                    cols["MDL_PRICE"].Width = MelbeMex.Global.DpiRecalc(55);
                    cols["MDL_DISC1"].Width = MelbeMex.Global.DpiRecalc(60);
                    cols["MDL_DISC2"].Visible = false;
                    cols["MDL_DISC3"].Visible = false;
                    cols["MDL_DISC4"].Visible = false;
                    cols["MDL_PRICE_DISC"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["MDL_VALUE"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["MDL_ORDER_NR"].Visible = false;
                    cols["MDL_DATE"].Visible = false;
                    cols["MDL_KONTO"].Visible = false;
                }
                else if (Path.GetFileName(fileName) == "FormDebiting.xml")
                {
                    // Debiting lines hide all pricing and discount columns and show MST_QTY
                    // instead, sized like the quantity.
                    cols["MDL_IDX"].Width = MelbeMex.Global.DpiRecalc(50);
                    cols["MDL_MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(210);
                    cols["MAT_KEY2"].Visible = false;
                    cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(400);
                    cols["MDL_QTY"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["MDL_MAT_O_UN"].Width = MelbeMex.Global.DpiRecalc(45);
                    cols["MDL_PRICE_DISC"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["MST_QTY"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["MDL_PRICE"].Visible = false;
                    cols["MDL_DISC1"].Visible = false;
                    cols["MDL_DISC2"].Visible = false;
                    cols["MDL_DISC3"].Visible = false;
                    cols["MDL_DISC4"].Visible = false;
                    cols["MDL_VALUE"].Visible = false;
                    cols["MDL_ORDER_NR"].Visible = false;
                    cols["MDL_DATE"].Visible = false;
                    cols["MDL_KONTO"].Visible = false;

                    // Only the second document-line grid on the debiting form also sizes MST_QTY1.
                    if (dgvName == "dgvMATERIALDOCLINE2")
                    {
                        cols["MST_QTY1"].Width = MelbeMex.Global.DpiRecalc(70);
                    }
                }
            }
            else if (dgvName == "dgvMATERIALDOCInitState")
            {
                // The initial-state document header hides type, supplier and delivery columns and
                // keeps key, date, text and status.
                cols["MD_KEY"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["MD_DATE"].Width = MelbeMex.Global.DpiRecalc(75);
                cols["MD_TEXT"].Width = MelbeMex.Global.DpiRecalc(280);
                cols["MD_STATUS"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["MD_TYPE"].Visible = false;
                cols["MD_SUPP"].Visible = false;
                cols["MD_DELIVERY"].Visible = false;
                cols["MD_DEL_DATE"].Visible = false;
            }
            else if (dgvName == "dgvMATERIALDOCLINEInitState")
            {
                // Initial-state lines keep price and value but hide every discount and the
                // discounted price.
                cols["MDL_IDX"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["MDL_MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(210);
                cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(400);
                cols["MDL_QTY"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["MDL_MAT_O_UN"].Width = MelbeMex.Global.DpiRecalc(45);
                cols["MDL_PRICE"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["MDL_VALUE"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["MAT_KEY2"].Visible = false;
                cols["MDL_DISC1"].Visible = false;
                cols["MDL_DISC2"].Visible = false;
                cols["MDL_DISC3"].Visible = false;
                cols["MDL_DISC4"].Visible = false;
                cols["MDL_PRICE_DISC"].Visible = false;
                cols["MDL_ORDER_NR"].Visible = false;
                cols["MDL_DATE"].Visible = false;
                cols["MDL_KONTO"].Visible = false;
            }
            else if (dgvName == "dgvROUTERSGROUPS")
            {
                cols["RG_CNC_PP"].Width = MelbeMex.Global.DpiRecalc(380);
                cols["RG_KEY"].Width = MelbeMex.Global.DpiRecalc(85);
                cols["RG_V"].Width = MelbeMex.Global.DpiRecalc(85);
                cols["RG_DIR"].Width = MelbeMex.Global.DpiRecalc(75);
            }
            else if (dgvName == "dgvSchedules")
            {
                cols["SCH_DESC"].Width = MelbeMex.Global.DpiRecalc(190);
            }
            else if (dgvName == "dgvSchDetail")
            {
                // "dgvSchDetail" and "dgvSCHDETAIL" differ only in case and are separate grids
                // with SS_ and WS_ column prefixes. Name comparison is exact, so each reaches only
                // its own branch.
                cols["SS_DAY"].Width = MelbeMex.Global.DpiRecalc(35);
                cols["SS_FROM"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["SS_TO"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["SS_P1_FROM"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["SS_P1_TO"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["SS_P1_PAYED"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["SS_P2_FROM"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["SS_P2_TO"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["SS_P2_PAYED"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["SS_P3_FROM"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["SS_P3_TO"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["SS_P3_PAYED"].Width = MelbeMex.Global.DpiRecalc(60);
            }
            else if (dgvName == "dgvSCHDETAIL")
            {
                cols["WS_DAY"].Width = MelbeMex.Global.DpiRecalc(35);
                cols["WS_FROM"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["WS_TO"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["WS_P1_FROM"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["WS_P1_TO"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["WS_P1_PAYED"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["WS_P2_FROM"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["WS_P2_TO"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["WS_P2_PAYED"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["WS_P3_FROM"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["WS_P3_TO"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["WS_P3_PAYED"].Width = MelbeMex.Global.DpiRecalc(60);
            }
            else if (dgvName == "dgvTimes")
            {
                // The times grid shows activity, order, customer, start and end time, calculated
                // duration and the two pause columns.
                cols["T_ACT"].Visible = true;
                cols["T_ACT"].Width = MelbeMex.Global.DpiRecalc(80);
                cols["ACT_DESC"].Visible = true;
                cols["ACT_DESC"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["T_ORDER"].Visible = true;
                cols["T_ORDER"].Width = MelbeMex.Global.DpiRecalc(115);
                cols["OR_CUST"].Visible = true;
                cols["OR_CUST"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["CUST_NAME1"].Visible = true;
                cols["CUST_NAME1"].Width = MelbeMex.Global.DpiRecalc(150);
                cols["T_BEGIN_TIME1"].Visible = true;
                cols["T_BEGIN_TIME1"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["T_END_TIME1"].Visible = true;
                cols["T_END_TIME1"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["T_CALC_DUR"].Visible = true;
                cols["T_CALC_DUR"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["T_PAUSE_P"].Visible = true;
                cols["T_PAUSE_P"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["T_PAUSE_N"].Visible = true;
                cols["T_PAUSE_N"].Width = MelbeMex.Global.DpiRecalc(60);
            }
            else if (dgvName == "dgvActivities")
            {
                // The activities grid gets wider columns on the time-terminal settings form than
                // on any other form.
                if (Path.GetFileName(fileName) == "FormSettingsTiCo.xml")
                {
                    cols["ACT_KEY"].Width = MelbeMex.Global.DpiRecalc(70);
                    cols["ACT_DESC"].Width = MelbeMex.Global.DpiRecalc(200);
                }
                else
                {
                    cols["ACT_KEY"].Width = MelbeMex.Global.DpiRecalc(60);
                    cols["ACT_DESC"].Width = MelbeMex.Global.DpiRecalc(110);
                }
            }
            else if (dgvName == "dgvWorkers")
            {
                cols["WORK_KEY"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["WORK_NAME1"].Width = MelbeMex.Global.DpiRecalc(140);
            }
            else if (dgvName == "dgvTiCoAct")
            {
                cols["TA_ACT_KEY"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["ACT_DESC_ACT"].Width = MelbeMex.Global.DpiRecalc(200);
            }
            else if (dgvName == "dgvTiCoTerminals")
            {
                cols["TICO_NAME"].Width = MelbeMex.Global.DpiRecalc(120);
                cols["TICO_DESC"].Width = MelbeMex.Global.DpiRecalc(155);
            }

            else if (dgvName == "dgvTASKS")
            {
                // The three internal task columns are hidden but still given positions 0 to 2, so
                // the visible columns that follow start at position 3.
                cols["TASKS_ID"].Visible = false;
                cols["TASKS_ID"].DisplayIndex = 0;

                cols["TASKS_NAME"].Visible = false;
                cols["TASKS_NAME"].DisplayIndex = 1;

                cols["TASKS_IDX"].Visible = false;
                cols["TASKS_IDX"].DisplayIndex = 2;

                cols["TASKS_ACTION"].Visible = true;
                cols["TASKS_ACTION"].DisplayIndex = 3;
                cols["TASKS_ACTION"].Width = MelbeMex.Global.DpiRecalc(200);

                cols["TASKS_TYPE"].Visible = true;
                cols["TASKS_TYPE"].DisplayIndex = 4;
                cols["TASKS_TYPE"].Width = MelbeMex.Global.DpiRecalc(70);

                cols["TASKS_EXPORT_TYPE"].Visible = true;
                cols["TASKS_EXPORT_TYPE"].DisplayIndex = 5;
                cols["TASKS_EXPORT_TYPE"].Width = MelbeMex.Global.DpiRecalc(70);

                cols["TASKS_NO_OF_COPIES"].Visible = true;
                cols["TASKS_NO_OF_COPIES"].DisplayIndex = 6;
                cols["TASKS_NO_OF_COPIES"].Width = MelbeMex.Global.DpiRecalc(55);

                cols["TASKS_PRINTER"].Visible = true;
                cols["TASKS_PRINTER"].DisplayIndex = 7;
                cols["TASKS_PRINTER"].Width = MelbeMex.Global.DpiRecalc(185);
            }
            else if (dgvName == "dgvMATSUPPEdit")
            {
                // The supplier-edit grid sets visibility and position for every column it shows.
                // Positions 3, 11 and 12 are unused, which does not matter because
                // LoadGridSettings uses DisplayIndex only to sort.
                cols["MS_MAT_KEY"].Visible = true;
                cols["MS_MAT_KEY"].DisplayIndex = 0;
                cols["MS_MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(166);

                cols["MAT_DESC"].Visible = true;
                cols["MAT_DESC"].DisplayIndex = 1;
                cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(241);

                cols["MS_MAT_DESC"].Visible = true;
                cols["MS_MAT_DESC"].DisplayIndex = 2;
                cols["MS_MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(271);

                // The supplier key is hidden because this grid is used for one supplier's
                // materials.
                cols["MS_SUPP_KEY"].Visible = false;

                cols["MS_SUPP_NR"].Visible = true;
                cols["MS_SUPP_NR"].DisplayIndex = 4;
                cols["MS_SUPP_NR"].Width = MelbeMex.Global.DpiRecalc(100);

				cols["MS_O_UN"].Visible = true;
                cols["MS_O_UN"].DisplayIndex = 5;
                cols["MS_O_UN"].Width = MelbeMex.Global.DpiRecalc(100);

                cols["MS_PRICE"].Visible = true;
                cols["MS_PRICE"].DisplayIndex = 6;
                cols["MS_PRICE"].Width = MelbeMex.Global.DpiRecalc(66);

                cols["MS_DISCOUNT"].Visible = true;
                cols["MS_DISCOUNT"].DisplayIndex = 7;
                cols["MS_DISCOUNT"].Width = MelbeMex.Global.DpiRecalc(66);

                cols["MS_PRICE_DISC"].Visible = true;
                cols["MS_PRICE_DISC"].DisplayIndex = 8;
                cols["MS_PRICE_DISC"].Width = MelbeMex.Global.DpiRecalc(100);

                cols["MS_PRICE_WU"].Visible = true;
                cols["MS_PRICE_WU"].DisplayIndex = 9;
                cols["MS_PRICE_WU"].Width = MelbeMex.Global.DpiRecalc(100);

                cols["MS_PRICE_DISC_WU"].Visible = true;
                cols["MS_PRICE_DISC_WU"].DisplayIndex = 10;
                cols["MS_PRICE_DISC_WU"].Width = MelbeMex.Global.DpiRecalc(100);

                // Extra discounts, price calculation, cost, dimension and linkage columns are all
                // hidden, leaving the price, discount and date columns as the visible set.
                cols["MS_PRICE_CALC"].Visible = false;
                cols["MS_DISCOUNT_2"].Visible = false;


                // The date column is placed last among the visible columns, at position 13.
                cols["MS_DATE"].Visible = true;
                cols["MS_DATE"].DisplayIndex = 13;
                cols["MS_DATE"].Width = MelbeMex.Global.DpiRecalc(100);

                cols["MS_DISCOUNT_3"].Visible = false;
                cols["MS_DISCOUNT_4"].Visible = false;
                cols["MS_FACT"].Visible = false;
                cols["MS_ADDCHGP"].Visible = false;

                cols["MS_SUPP_COST"].Visible = false;
                cols["MS_F_LEN"].Visible = false;
                cols["MS_F_WID"].Visible = false;
                cols["MS_F_THK"].Visible = false;
                cols["MS_SUPPCO_ID"].Visible = false;
                cols["MS_CONT_ID"].Visible = false;
                cols["MAT_DESC2"].Visible = false;
            }
            else if (dgvName == "dgvELEMEXTRAMAT")
            {
                cols["EEM_MAT_KEY"].Width = MelbeMex.Global.DpiRecalc(140);
                cols["MAT_DESC"].Width = MelbeMex.Global.DpiRecalc(320);
                cols["EEM_QTY"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["EEM_MAT_W_UN"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["EEM_AUTO"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["EEM_BUILTIN"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["EEM_LAY"].Width = MelbeMex.Global.DpiRecalc(100);
            }
            else if (dgvName == "dgvELEMCNC")
            {
                cols["EC_COMMAND"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["EC_PARAM"].Width = MelbeMex.Global.DpiRecalc(185);
                cols["EC_INPUT"].Width = MelbeMex.Global.DpiRecalc(50);
                cols["EC_COMMENT"].Width = MelbeMex.Global.DpiRecalc(200);
                cols["EC_PP"].Width = MelbeMex.Global.DpiRecalc(300);
            }
            else if (dgvName == "dgvPritrdilciLicnic")
            {
                cols["Current"].Width = MelbeMex.Global.DpiRecalc(150);
                cols["New"].Width = MelbeMex.Global.DpiRecalc(150);
            }
            else if (dgvName == "dgvMaterialHatch")
            {
                cols["MHA_CATEGORY"].Width = MelbeMex.Global.DpiRecalc(77);
                cols["MHA_CATEGORY_ON_OFF"].Width = MelbeMex.Global.DpiRecalc(72);
                cols["MHA_NAME"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["MHA_DESC"].Width = MelbeMex.Global.DpiRecalc(166);
                cols["MHA_HATCH_TYPE"].Width = MelbeMex.Global.DpiRecalc(54);
                cols["MHA_HATCH_FAC"].Width = MelbeMex.Global.DpiRecalc(56);
                cols["MHA_HATCH_ANG"].Width = MelbeMex.Global.DpiRecalc(48);
                cols["MHA_DENSITY"].Width = MelbeMex.Global.DpiRecalc(58);
                cols["MHA_GLMAT"].Width = MelbeMex.Global.DpiRecalc(103);
                cols["MHA_COL"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["MHA_HATCH_COL"].Width = MelbeMex.Global.DpiRecalc(100);
            }
            else if (dgvName == "dgvProgram")
            {
                // The program grid is one of the names that passes true to the GridColumns
                // constructor, and this branch then shows the id, number, comment, both stop ids
                // and the three workpiece dimensions.
                cols["PrgID"].Visible = true;
                cols["PrgID"].Width = MelbeMex.Global.DpiRecalc(55);
                cols["ProgramNumber"].Visible = true;
                cols["ProgramNumber"].Width = MelbeMex.Global.DpiRecalc(100);
                cols["ProgramComments"].Visible = true;
                cols["ProgramComments"].Width = MelbeMex.Global.DpiRecalc(200);
                cols["Stop1ID"].Visible = true;
                cols["Stop1ID"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["Stop4ID"].Visible = true;
                cols["Stop4ID"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["WPlength"].Visible = true;
                cols["WPlength"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["WPwidth"].Visible = true;
                cols["WPwidth"].Width = MelbeMex.Global.DpiRecalc(70);
                cols["WPheight"].Visible = true;
                cols["WPheight"].Width = MelbeMex.Global.DpiRecalc(70);
            }
            else if (dgvName == "dgvPositionsFront")
            {
                // The front positions grid shows the position number, X and Z, function and tools
                // columns, each sized narrowly.
                cols["PositionNumber"].Visible = true;
                cols["PositionNumber"].Width = MelbeMex.Global.DpiRecalc(60);
                cols["PositionX"].Visible = true;
                cols["PositionX"].Width = MelbeMex.Global.DpiRecalc(68);
                cols["PositionZ"].Visible = true;
                cols["PositionZ"].Width = MelbeMex.Global.DpiRecalc(68);
                cols["Function"].Visible = true;
                cols["Function"].Width = MelbeMex.Global.DpiRecalc(58);
                cols["Tools"].Visible = true;
                cols["Tools"].Width = MelbeMex.Global.DpiRecalc(58);
            }

        }
    }
}
