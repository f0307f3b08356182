/*
 * Provides the parameter editor for macro node trees. It combines a folder tab strip of macro file
 * buttons, a multi-select tree of node objects and a grid bound to the selected node's parameters.
 * The FormMainModes value passed in decides the layout: AddPosition and Lookup load the folder
 * tabs, while EditVar and SetVar hide the tree and size the form around a filtered grid. Selecting
 * a tree node runs treeView_AfterSelect, which builds a BindingSource over that node's Parameters
 * and updates which menu items are shown. Most commands set FormAction and DialogResult to close
 * the dialog, and the caller then reads DrawNode, SelectedNode, SelectedMtsx or
 * SelectedElementFullPath. The grid, tree and pop-up list handlers share a caret position, the
 * Ctrl state and one-shot flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ElvoRix.MTpro;
using AlsaZo;
using MelbeMex;
using VelraLin;
using LangSupp = VelraLin.LanguageSupport.LangSupp;
using ElvoRix.SelroDor;

namespace MTpro
{
    /// <summary>
    /// The form implements IFormContextMenuAction, and the constructor passes this form to the
    /// VellavikContextMenuStrip it creates. That strip is then attached to every grid text editor
    /// in dataGridView_EditingControlShowing, so the interface members here are what the strip can
    /// reach on this form.
    /// </summary>
    public class FormMain : Form, IFormContextMenuAction
    {
        #region Public properities
        /// <summary>
        /// A one-shot flag. When it is true, the next treeView_AfterSelect clears it and returns
        /// without rebinding the grid or changing menus. No code in this file sets it to true.
        /// </summary>
        public bool ActionContext { get; set; }
        /// <summary>
        /// Set only through the interface; this file does not read it.
        /// </summary>
        public TextBox CurrentTextBox { get; set; }
        /// <summary>
        /// Created in the constructor with the Dist menu item. It becomes the ContextMenuStrip of
        /// each grid text editing control when that control is shown.
        /// </summary>
        public VellavikContextMenuStrip mtproContext { get; set; }
        /// <summary>
        /// A dot-separated tree path, because the tree's PathSeparator is '.'. FormMain_Shown uses
        /// FindNode with this path to restore the selection. btnDraw and the show commands update
        /// it before closing, and loading a single SetNode sets it to that root.
        /// </summary>
        public string SelectedElementFullPath { get; set; }
        /// <summary>
        /// When this is non-null as the form is shown, Lim rows are made visible and the element's
        /// Eid is written into the cell stored in lastCellRow and lastCellCol. FormMain_FormClosing
        /// clears it, so the write happens for one showing only.
        /// </summary>
        public ElementNode SelectedElementLimit { get; set; }
        /// <summary>
        /// Holds the macros whose node trees FormMain_Load adds as tree roots. tbAddPos checks new
        /// position names against this list, and deleting a root removes that root's macro from the
        /// list.
        /// </summary>
        public MTproMacroList MTproMacList { get; set; }
        /// <summary>
        /// Full path of the selected macro (mtsx file) from the macro selecting form.
        /// </summary> 
        public string SelectedMtsx
        {
            // Set when a macro button is right-clicked, or clicked in Lookup mode, and reset to
            // empty in FormMain_Shown. Every handler on the macro file menu (treeContextMenu2)
            // works on this path.
            get;
            private set;
        }
        /// <summary>
        /// Folder of the selected macro (mtsx file) from the macro selecting form.
        /// </summary>
        public string SelectedMtsxFolder { get; set; }
        /// <summary>
        /// fmAction defines the operation from this form 
        /// </summary> 
        /// <remarks>
        /// None - no action, simply closing the form
        /// DrawMacro - re/drawing the whole macro 
        /// SelectMacro - select the macro
        /// SelectElement - select element
        /// ShowElement - after selecting element (in treeview) show element in MEGAcad
        /// ShowCutPlane - after selecting cut node (in treeview) show cut plane in MEGAcad
        /// </remarks>
        public FormMainActions FormAction { get; private set; }

        /// <summary>
        /// The root of the node that was selected when btnDraw_Click ran. It is assigned just
        /// before the dialog closes with DrawMacro.
        /// </summary>
        public NodeObject DrawNode { get; private set; }
        /// <summary>
        /// Used only when MTproMacList is null. FormMain_Load then adds this node's tree node as
        /// the only root and selects it.
        /// </summary>
        public NodeObject SetNode { get; set; }
        /// <summary>
        /// Set to the selected tree node's object by the show-element and show-cut-plane commands.
        /// It is assigned before they close the dialog, so the caller can see which node was meant.
        /// </summary>
        public NodeObject SelectedNode;
        #endregion

        #region Private fields
        /// <summary>
        /// Fixed at construction. It chooses the settings file, the controls that Load shows, the
        /// sizing in Shown, and the parameter filter used in treeView_AfterSelect.
        /// </summary>
        private FormMainModes mode;
        /// <summary>
        /// A backslash-separated path below the macro folder. In AddPosition and Lookup modes its
        /// first segment names the tab to open, and any further segments become that tab's text.
        /// </summary>
        private string defaultFolder;
        /// <summary>
        /// A preview window owned by this form. It stays at the form's left edge through
        /// FormMain_Move. It loads data for the hovered macro button or grid row and is cleared
        /// when the mouse leaves. Dispose releases it explicitly.
        /// </summary>
        private FormF11 formF11;
        /// <summary>
        /// Layout settings loaded from the mode-specific XML file in the constructor.
        /// treeView_AfterSelect reapplies the grid's column settings from here after every rebind.
        /// </summary>
        private FormAndGridsSettings settings;
        /// <summary>
        /// Set by FormMain_KeyDown whenever Ctrl is down and cleared on any KeyUp. While it is set,
        /// treeView_BeforeSelect turns a tree click into a path insertion, and treeView_AfterSelect
        /// skips rebinding.
        /// </summary>
        private bool isCtrlPressed;
        /// <summary>
        /// Asks the next FormMain_KeyUp to focus the grid, reopen the current cell for editing and
        /// place the caret at carretPosition. It is set by the Ctrl tree-click insertion and by
        /// Ctrl+E on a cell that is not being edited.
        /// </summary>
        private bool initDgvFocus;
        /// <summary>
        /// The caret index in the current Formula cell text. Intellisense, the pick list handlers
        /// and the Ctrl tree-click insertion all share it. It is saved when the cell editor loses
        /// focus, so the insertion point survives a click on the tree.
        /// </summary>
        private int carretPosition;
        /// <summary>
        /// The last text editing control the grid showed. The caret is restored through it after
        /// the grid leaves and re-enters edit mode.
        /// </summary>
        private DataGridViewTextBoxEditingControl currentCellTextBox;
        /// <summary>
        /// The full path of the last macro file dropped onto the tree. Both save commands offer its
        /// folder and file name as the defaults in their dialogs.
        /// </summary>
        private string lastDragMtsx;
        /// <summary>
        /// A floating list shared by three uses: Formula path completion, caption value choices and
        /// the element type list. Each use sets the form as its parent, positions it under the
        /// current cell and fills it again. Clicking an item or pressing Return applies the choice
        /// to the current cell.
        /// </summary>
        private ListBox listBox;
        /// <summary>
        /// disableDelete is used to disable labeling node with F2 and then Del. 
        /// Curently we can not distinguish Del in "Rename"
        /// And action Del for deleting node 
        /// </summary>
        private bool disableDelete;
        /// <summary>
        /// The tree node under the mouse during a drag, or null over empty space. treeView_DragDrop
        /// uses it as the drop target.
        /// </summary>
        private TreeNode selectedTreeNode;
        /// <summary>
        /// Controls whether Lim rows stay visible after a rebind. It is turned on by btnLimits and
        /// by a pending SelectedElementLimit, and each showing starts with it off.
        /// </summary>
        private bool showLimits;
        /// <summary>
        /// Row and column of the Lim cell that was double-clicked. FormMain_Shown writes the picked
        /// element's Eid into this cell when the dialog reopens.
        /// </summary>
        private int lastCellRow;
        private int lastCellCol;
        /// <summary>
        /// A one-shot flag set when a Side or PosH cell closes the dialog. The next
        /// treeView_AfterSelect clears it and does not rebind.
        /// </summary>
        private bool freeHoles;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates and initializes the form
        /// </summary>
        public FormMain(FormMainModes mode, string defaultFolder = "")
        {
            this.mode = mode;
            this.defaultFolder = defaultFolder;
            // freeHoles starts false so that the first tree selection rebinds the grid normally.
            this.freeHoles = false;
            // None is the result reported when the dialog closes without any command, for example
            // through Cancel.
            this.FormAction = FormMainActions.None;
            // Controls exist only after this call, so all control setup follows it.
            InitializeComponent();
            // The tree has no context menu until a node is selected; treeView_AfterSelect then
            // attaches treeContextMenu. Until then, right-clicking the tree shows no menu.
            treeView.ContextMenuStrip = null;
            showLimits = false;
            // Picks the tree icon size from the DPI scale: up to 125% uses 16 px, up to 200% uses
            // 24 px, and above that uses 32 px.
            if (Global.DpiRecalc(100) <= 125)
            {
                treeView.ImageList = imageList16X16;
            }
            else if (Global.DpiRecalc(100) <= 200)
            {
                treeView.ImageList = imageList24X24;
            }
            else
            {
                treeView.ImageList = imageList32X32;
            }
            // The preview window is created once per form and reused. FormMain_Shown shows it when
            // the ShowF11 setting is on, and F11 shows it on demand.
            formF11 = new FormF11();

            // The pick list is created in code and stays hidden until it is needed. Intellisense
            // and dataGridView_CellMouseClick set its parent, size and position each time they
            // show it.
            listBox = new ListBox();
            // The item height is scaled for DPI because the list's height is computed from it as
            // the item count plus one, multiplied by this height.
            listBox.ItemHeight = Global.DpiRecalc(13);
            listBox.Hide();
            listBox.Click += new EventHandler(listBox_Click);

            // Translated texts are loaded onto the form and both context menus. The draw tooltip
            // is set separately because treeView_AfterSelect changes it depending on whether the
            // root has a macro.
            VelraLin.LanguageSupport.LangSupp.MTpro.LoadFormStrings(this);
            VelraLin.LanguageSupport.LangSupp.MTpro.TranslateContextMenuStripNames(treeContextMenu);
            VelraLin.LanguageSupport.LangSupp.MTpro.TranslateContextMenuStripNames(treeContextMenu2);
            btnDraw.ToolTipText = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormMain.toolStrip.btnDraw", "Nariši [F5]");
            if (mode == FormMainModes.Lookup)
            {
                // Each mode has its own settings file, so the layouts for lookup, variable editing
                // and full editing are stored apart.
                this.settings = FormAndGridsSettings.Create(this, Path.Combine(Global.Params.IniPath, "MTproSettingsLookup.xml"));
                // An all-zero stored location means no saved layout, so a default position and a
                // one-strip-high size are used.
                if (this.settings.Location.X == 0 
                    && this.settings.Location.Y == 0)
                {
                    this.settings.Location = new System.Drawing.Point(350, 270);
                    this.settings.Size = new System.Drawing.Size(1000, 131);
                }
            }
            else if (mode == FormMainModes.EditVar || mode == FormMainModes.SetVar)
            {
                this.settings = FormAndGridsSettings.Create(this, Path.Combine(Global.Params.IniPath, "MTproSettingsEditVar.xml"));
                // Only the editing modes register the grid with the settings object; Lookup
                // registers the form alone.
                this.settings.AddGrid(dataGridView, VelraLin.LanguageSupport.LangSupp.Common, VelraLin.LanguageSupport.LangSupp.MTpro);
                dataGridView.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            }
            else
            {
                this.settings = FormAndGridsSettings.Create(this, Path.Combine(Global.Params.IniPath, "MTproSettings.xml"));
                this.settings.AddGrid(dataGridView, VelraLin.LanguageSupport.LangSupp.Common, VelraLin.LanguageSupport.LangSupp.MTpro);
                dataGridView.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            }
            // The row height is scaled for DPI here because CalcMainDialogSizeAndLocation
            // multiplies it by the visible row count to get the form height.
            dataGridView.RowTemplate.Height = Global.DpiRecalc(22);
            // The columns are found by their property names (Mono names generated columns by their display names).
            dataGridView.ColumnAdded += (s, e) => e.Column.Name = e.Column.DataPropertyName;
            // Paste starts disabled. treeContextMenu_Opening checks the clipboard each time the
            // menu opens, and copy or cut enable it directly.
            tcPaste.Enabled = false;
            this.disableDelete = false;
            this.mtproContext = new VellavikContextMenuStrip(this, VellavikContextMenuStrip.MenuItem.Dist);

            // The assembly version is appended to the caption, after LoadFormStrings has set the
            // translated title.
            this.Text += ": V" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// formF11 is created with new and never added to components, so it is disposed here
        /// separately from the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                formF11.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Returns the Parameter behind a grid row for handlers that need its name, caption, sign
        /// rule or limits. It returns null for negative row indexes, such as header cells in mouse
        /// events.
        /// </summary>
        private ElvoRix.MTpro.Parameter GetGridParameter(int row)
        {
            if (row < 0)
                return null;
            // Reserved rows and the JType and Mir rows are returned as the bound objects
            // themselves. Every other row is resolved by name from the global user parameter
            // table, then overwritten with the grid's current Value and Formula.
            var param = (dataGridView.DataSource as BindingSource)[row] as Parameter;
            if (param.Reserved)
                return param;
            if (param.Name == "JType" || param.Name == "Mir")
                return param;
            // The name is read from the grid's Name cell, not from the bound object, before the
            // lookup switches to the table entry.
            var name = dataGridView.Rows[row].Cells["Name"].Value as string;
            // The looked-up Parameter is mutated in place, so every caller changes the shared
            // table entry, not a copy.
            param = Global.MTproUserParamTable[name];
            param.Value = dataGridView.Rows[row].Cells["Value"].Value;
            param.Formula = dataGridView.Rows[row].Cells["Formula"].Value as string;
            // A table entry without a name takes the grid's name, so name checks such as "Lay",
            // "Grp" or "Lim" work on the returned object.
            if (String.IsNullOrEmpty(param.Name))
            {
                param.Name = name;
            }
            return param;
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Sets control visibility and enabled state for the mode, loads the folder tabs when macro
        /// files are offered, and then fills the tree from MTproMacList or SetNode. It runs before
        /// FormMain_Shown restores the selection.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // panel1, which holds OK, Cancel and the grid helper buttons, is visible only in
            // EditVar and SetVar. The parent-level button is shown only in EditVar.
            panel1.Visible = false;
            btnParentNode.Visible = false;
            if (mode == FormMainModes.AddPosition)
            {
                // In AddPosition mode, positions and complex levels can be added from the start.
                // The element, cut and operation buttons stay disabled until treeView_AfterSelect
                // enables them by node type.
                tbAddPos.Enabled = true;
                tbAddSimple.Enabled = false;
                tbAddComplex.Enabled = true;
                tbAddCut.Enabled = false;
                tbAddSum.Enabled = false;
                tbAddDifference.Enabled = false;
                tbAddIntersection.Enabled = false;
            }
            else if (mode == FormMainModes.EditVar)
            {
                // In EditVar the tree, toolbars and tabs are hidden and the splitter is collapsed,
                // so only the grid and the bottom panel remain. The hidden tree still decides
                // which node the grid shows through its SelectedNode.
                panel1.Visible = true;
                btnTemplates.Visible = false;
                btnCopy.Visible = true;
                btnPaste.Visible = true;
                btnParentNode.Visible = true;
                tabFolders.Visible = false;
                tsMtsx.Visible = false;
                treeView.Visible = false;
                toolStrip.Visible = false;
                // Panel1MinSize is lowered to 0 before SplitterDistance is set to 0, because the
                // splitter distance may not be smaller than the first panel's minimum size.
                splitContainer1.Panel1MinSize = 0;
                splitContainer1.SplitterDistance = 0;
                splitContainer1.SplitterWidth = 1;
            }
            else if (mode == FormMainModes.SetVar)
            {
                // SetVar uses the same collapsed layout as EditVar. It shows Templates and hides
                // copy, paste and the parent-level button.
                panel1.Visible = true;
                btnTemplates.Visible = true;
                btnCopy.Visible = false;
                btnPaste.Visible = false;
                tabFolders.Visible = false;
                tsMtsx.Visible = false;
                treeView.Visible = false;
                toolStrip.Visible = false;
                splitContainer1.Panel1MinSize = 0;
                splitContainer1.SplitterDistance = 0;
                splitContainer1.SplitterWidth = 1;
            }
            // Only AddPosition and Lookup show the folder tabs and macro buttons, so only these
            // modes read the macro folder.
            if(mode == FormMainModes.AddPosition || mode == FormMainModes.Lookup)
            {
                LoadTabs();
                if (!String.IsNullOrEmpty(defaultFolder))
                {
                    // defaultFolder is "Tab\Sub\..."; its first segment selects the tab. The tab
                    // text holds the full relative path and is what the file loader reads.
                    string[] arrDef = defaultFolder.Split('\\');

                    // Looking up a TabPage by key returns null when no tab has that name. In that
                    // case the default folder is ignored.
                    TabPage def = tabFolders.TabPages[arrDef[0]];
                    if (def != null)
                    {
                        tabFolders.SelectedTab = def;
                    }

                    //Next Folder
                    if (arrDef.Length > 1 && def != null)
                    {
                        // def is null when the first segment is not a tab name.
                        def.Text = defaultFolder;
                        // The strip is rebuilt because the tab text now holds the full relative
                        // path. A default folder with a single segment keeps the strip that
                        // LoadTabs and the tab change already built.
                        LoadMtsxFiles();
                    }
                }
            }
            treeView.Nodes.Clear();
            if (MTproMacList != null)
            {
                // Each macro with node data becomes one root in list order and is expanded one
                // level. Entries with no node data are skipped.
                foreach (var macro in MTproMacList)
                {
                    if (macro != null && macro.NodeData != null)
                    {
                        treeView.Nodes.Add(macro.NodeData.ToTreeNodeRecursive());
                        treeView.Nodes[treeView.Nodes.Count - 1].Expand();
                    }
                }
            }
            else if (SetNode != null)
            { 
                // SetNode is added with ToTreeNode, while macros use ToTreeNodeRecursive. Its path
                // becomes the selection that FormMain_Shown restores.
                treeView.Nodes.Add(SetNode.ToTreeNode());
                SelectedElementFullPath = treeView.Nodes[0].FullPath;
            }
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            SelectedMtsx = "";
            if (Global.SettingsMTpro.ShowF11)
            {
                formF11.Show(this);
            }
            if (mode == FormMainModes.EditVar || mode == FormMainModes.SetVar)
            {
                dataGridView.Focus();
            }
            else
            {
                treeView.Focus();
            }
            // Lim rows are enabled before the selection below is made. Assigning SelectedNode
            // rebinds the grid, and that rebind hides Lim rows unless showLimits is already true.
            showLimits = SelectedElementLimit != null;
            if (!String.IsNullOrEmpty(SelectedElementFullPath))
            {
                // Assigning SelectedNode raises treeView_AfterSelect, which binds the grid.
                // FindNode returns null when the stored path no longer exists, and the tree is
                // then left with no selection.
                treeView.SelectedNode = FindNode(treeView.Nodes, SelectedElementFullPath);
            }
            // Colours every tree node by its Act and T values once, after the tree has been
            // filled.
            SetBackColorForInactiveNodesTree();
            if (mode == FormMainModes.EditVar || mode == FormMainModes.SetVar)
            {
                // This must run after the grid is bound, because it counts the visible rows and
                // reads the selected node's Tag.
                CalcMainDialogSizeAndLocation();
            }

            if (showLimits)
            {
                // The stored row and column come from the Lim double-click that closed the
                // previous showing. The write relies on the same node and row order being shown
                // again.
                dataGridView.CurrentCell = dataGridView.Rows[lastCellRow].Cells[lastCellCol];
                dataGridView.CurrentCell.Value = SelectedElementLimit.Eid;
            }
        }
        /// <summary>
        /// Calculate and set size for the dialog form depend on visible rows in form
        /// </summary>
        private void CalcMainDialogSizeAndLocation()
        {
            // Frame sizes are taken from the difference between the outer and client size so that
            // the form can be fitted to the grid content.
            int titleSize = Height - ClientSize.Height;  // Titlebar
            int borderSize = Width - ClientSize.Width; // borders
            int rows = dataGridView.Rows.GetRowCount(DataGridViewElementStates.Visible); // number of visible rows in Form
            int rowHeight = rows * dataGridView.RowTemplate.Height; // height of data rows
            // Height is the rows' height plus the title bar, the bottom panel, the column header
            // and 2 scaled px. Example at 100%: 10 rows of 22 px, a 39 px frame, a 49 px panel and
            // a 23 px header give 220+39+49+23+2 = 333.
            this.Height = rowHeight + titleSize + panel1.Height + dataGridView.ColumnHeadersHeight + Global.DpiRecalc(2);
            int height = Screen.PrimaryScreen.Bounds.Height;

            // Hole nodes get a fixed value column of 150 scaled px. Other nodes get the widest
            // split caption entry, with 70 px as the minimum.
            if (treeView.SelectedNode.Tag is HoleNode)
            {
                dataGridView.Columns["Value"].Width = Global.DpiRecalc(150);
            }
            else
            {
                dataGridView.Columns["Value"].Width = GetMaxColumnWidth((treeView.SelectedNode.Tag as NodeObject).Parameters, 70);
            }

            // Only Name, Description and Value stay visible in the variable modes, so Formula and
            // any other bound columns are hidden here.
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                if (col.Name == "Name" || col.Name == "Description" || col.Name == "Value")
                    col.Visible = true;
                else
                    col.Visible = false;
            }
            // On a scaled display, a Name column of 62 px or less is widened to 62 scaled px so
            // that parameter names are not clipped.
            if (Global.DpiRecalc(100) != 100 && dataGridView.Columns["Name"].Width <= 62)
            {
                dataGridView.Columns["Name"].Width = Global.DpiRecalc(62);
            }

            int addSpaceForPasteBtn,
                addSpaceForShelveHole;
            // When the bottom buttons would overlap, the description column is widened by the
            // overlap plus a margin so that the form gets wide enough.
            if (btnParentNode.Left < btnPaste.Left + btnPaste.Width + Global.DpiRecalc(4))
            {
                addSpaceForPasteBtn = btnPaste.Left + btnPaste.Width + Global.DpiRecalc(4) - btnParentNode.Left + Global.DpiRecalc(20);
                dataGridView.Columns["Description"].Width += addSpaceForPasteBtn;
            }
            else if(btnOk.Left < btnTemplates.Left + btnTemplates.Width + Global.DpiRecalc(4))
            {
                addSpaceForShelveHole = btnTemplates.Left + btnTemplates.Width + Global.DpiRecalc(4) - btnOk.Left + Global.DpiRecalc(40);
                dataGridView.Columns["Description"].Width += addSpaceForShelveHole;
            }

            // The form width is the sum of the three visible columns, the frame and 4 scaled px.
            // Any change to these column widths needs another call to keep the form fitted.
            this.Width = dataGridView.Columns["Name"].Width + dataGridView.Columns["Description"].Width + dataGridView.Columns["Value"].Width + borderSize + Global.DpiRecalc(4);
            // A form taller than the screen is clamped to the screen height and widened for the
            // vertical scrollbar.
            if (this.Height > height)
            {
                this.Height = height;
                this.Width += Global.DpiRecalc(18); // add scrollbar width if form exceeds screen height
                this.Location = new Point(this.Location.X, 0);
            }
            else
            {
                this.Location = new Point(this.Location.X, height / 2 - this.Height / 2); // center vertically on the screen
            }
            // After resizing, the first row's Value cell becomes current and the grid gets focus,
            // so typing starts at the top value.
            if (dataGridView.Rows.Count > 0)
            {
                dataGridView.CurrentCell = dataGridView.Rows[0].Cells["Value"];
                dataGridView.Focus();
            }
        }

        /// <summary>
        /// Returns the width of the widest caption entry among float parameters whose caption
        /// contains '/', never less than the scaled minWidth, plus 18 scaled px. Example at 100%:
        /// entries measuring 30 and 36 px with minWidth 70 give 70+18 = 88.
        /// </summary>
        private int GetMaxColumnWidth(NodesParameters nodesParameters, int minWidth)
        {
            int width = Global.DpiRecalc(minWidth);
            foreach (var param in nodesParameters)
            {
                // Parameters of other types, and captions without a '/', do not change the width.
                if (param is ParFloat)
                {
                    var floatPar = param as ParFloat;
                    if (!String.IsNullOrEmpty(floatPar.Caption) && floatPar.Caption.IndexOf("/") >= 0)
                    {
                        foreach (string caption in floatPar.Caption.Split('/'))
                        {
                            Size s = TextRenderer.MeasureText(caption, dataGridView.Font);
                            if (s.Width > width)
                            {
                                width = s.Width;
                            }
                        }
                    }
                }
            }
            return width + Global.DpiRecalc(18);
        }

        /// <summary>
        /// A depth-first search that compares FullPath at every level. It returns the first node
        /// whose path matches exactly, or null.
        /// </summary>
        private TreeNode FindNode(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == path)
                {
                    return node;
                }
                var foundNode = FindNode(node.Nodes, path);
                if (foundNode != null)
                {
                    return foundNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Hides the preview with this form and clears the pending limit, so the next showing does
        /// not write the Eid again.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (formF11.Visible)
            {
                formF11.Hide();
            }
            SelectedElementLimit = null;
        }

        /// <summary>
        /// Keeps the preview docked to the left of this form at the same top position whenever the
        /// form moves.
        /// </summary>
        private void FormMain_Move(object sender, EventArgs e)
        {
            formF11.Location = new Point(this.Location.X - formF11.Size.Width, this.Location.Y);
        }
        #endregion

        #region Datagrid events
        /// <summary>
        /// Form-level shortcuts. The form receives them before the child controls because
        /// KeyPreview is on. F11 shows the preview, F5 draws, and F10 commits the edit and
        /// confirms.
        /// </summary>
        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                formF11.Show(this);
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnDraw.PerformClick();
            }
            else if (e.KeyCode == Keys.F10)
            {
                // EndEdit runs first, so the cell being typed is committed before OK closes the
                // dialog.
                dataGridView.EndEdit();
                btnOk.PerformClick();
            }
            else if ((mode == FormMainModes.EditVar || mode == FormMainModes.SetVar) && e.KeyCode == Keys.Return && dataGridView.CurrentRow.Index == dataGridView.RowCount - 1)
            {
                btnOk.Focus();
            }
            else if (e.KeyCode == Keys.Space && dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Value")
            {
                if (dataGridView.CurrentCell.Value is double && dataGridView.CurrentCell != null)
                {
                    Parameter param = GetGridParameter(dataGridView.CurrentCell.RowIndex);
                    if (param != null)
                    {
                        double val = (double)dataGridView.CurrentCell.Value;
                        string[] arr = param.Caption.Split('/');
                        if (arr.Length > 1)
                        {
                            // For a caption list of two or more entries, Space cycles the value
                            // forward and wraps around; with two captions this toggles 0 and 1.
                            val = (val + 1) % arr.Length;
                            dataGridView.CurrentCell.Value = val;
                        }
                    }
                }
                // Space is marked handled for every Value cell, whether or not a value was cycled.
                e.Handled = true;
            }
            if (e.Control)
            {
                // Records that Ctrl is down for the tree's BeforeSelect and AfterSelect.
                // FormMain_KeyUp clears it again.
                isCtrlPressed = true;
            }
        }

        /// <summary>
        /// While the pick list is open, this intercepts Up, Down, Return and Escape, which the grid
        /// would otherwise use. Without the list, Return in a plain numeric Value cell evaluates an
        /// arithmetic expression before the base handler runs.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (listBox.Visible)
            {
                // Up and Down move the list selection, stop at the first and last entries, and are
                // swallowed so that the grid's current row does not move.
                if (keyData == Keys.Up)
                {
                    if (listBox.SelectedIndex != 0)
                    {
                        listBox.SelectedIndex--;
                    }
                    return true;
                }
                else if (keyData == Keys.Down)
                {
                    if (listBox.SelectedIndex < listBox.Items.Count - 1)
                    {
                        listBox.SelectedIndex++;
                    }
                    return true;
                }
                else if (keyData == Keys.Return)
                {
                    if (dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Value")
                    {
                        // In value lists the chosen index is stored as the number.
                        // dataGridView_CellFormatting maps that index back to the caption text for
                        // display.
                        dataGridView.CurrentCell.Value = (double)listBox.SelectedIndex;
                    }
                    else if (dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Formula")
                    {
                        // The caret sits on the character before the insert point, so one is
                        // added. A bare "[]" cell inserts between the brackets instead: caret 1 ->
                        // insert at 1, not 2.
                        int newCarretPosition = carretPosition + 1;
                        // EndEdit commits the open editor first, so the cell value used for
                        // insertion includes what was typed before the list opened.
                        dataGridView.EndEdit();
                        string cellValue = (string)dataGridView.CurrentCell.Value;
                        string itemValue = (string)listBox.SelectedItem;
                        if (cellValue == "[]")
                        {
                            newCarretPosition--;
                        }
                        // The caret is moved past the inserted name so that editing resumes after
                        // it. Example: caret 3, item "W" gives a new caret of 4+1=5.
                        carretPosition = newCarretPosition + itemValue.Length;
                        // If the caret is past the end of the text, nothing is inserted but the
                        // caret still moves.
                        if (newCarretPosition <= cellValue.Length)
                        {
                            cellValue = cellValue.Insert(newCarretPosition, itemValue);
                        }
                        dataGridView.CurrentCell.Value = cellValue;
                    }
                    listBox.Hide();
                    if(dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Formula")
                    {
                        // Editing is reopened and the caret is placed after the inserted name, so
                        // typing continues in the same formula.
                        dataGridView.Focus();
                        dataGridView.BeginEdit(false);
                        currentCellTextBox.Select(carretPosition, 0);
                    }
                    return true;
                }
                else if (keyData == Keys.Escape)
                {
                    // Escape closes the list but is not swallowed; it also reaches the base key
                    // handling.
                    listBox.Hide();
                }
            }
            else if (dataGridView.CurrentCell != null
                && keyData == Keys.Return
                && dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Value")
            {
                // The row's Parameter is looked up to decide whether the typed text counts as an
                // arithmetic expression.
                Parameter param = GetGridParameter(dataGridView.CurrentCell.RowIndex);
                if (param != null 
                    && string.IsNullOrEmpty(param.Caption) 
                    && (param as ParFloat) != null
                    && param.Name != "Lay" 
                    && param.Name != "Grp" 
                    && param.Name != "ETyp")
                {
                    // Plain numeric cells accept arithmetic expressions on Return, for example
                    // "600-2*18" becomes 564. Layer, group, element-type and captioned parameters
                    // are excluded because their values are codes, not lengths.
                    decimal result = ElvoRix.MTpro.MathParser.ParseDecimal(dataGridView.CurrentCell.EditedFormattedValue.ToString());
                    dataGridView.CurrentCell.Value = result;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Tabbar and Toolbar {mtsx-tsMtsx}
        /// <summary>
        /// Load tabbar with folder names and sets initial tab headerand populate toolbar items
        /// </summary>
        private void LoadTabs()
        {
            try
            {
                // load tabs
                tabFolders.TabPages.Clear();
                // Creates one tab per subfolder of the macro folder. Key and text both start as
                // the folder name, and the text later grows into a relative path as subfolders are
                // opened in the strip.
                foreach (var dir in Directory.GetDirectories(Global.Params.MtsxPath))
                {
                    var name = Path.GetFileName(dir);
                    tabFolders.TabPages.Add(name, name);
                }
                if (tabFolders.TabPages.Count > 0)
                {
                    tabFolders.SelectedIndex = 0;
                }
                // load items
                LoadMtsxFiles();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing macro folder, is shown as a message. The tabs
                // then stay as far as they were built.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Switching tabs rebuilds the button strip for that tab's current path, which may be a
        /// subfolder path from an earlier visit.
        /// </summary>
        private void tabFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadMtsxFiles();
        }

        /// <summary>
        /// Rebuilds tsMtsx for the selected tab's path. It adds an up-folder button when inside a
        /// subfolder, then one image button per .mtsx file, then one labelled button per subfolder.
        /// In Lookup mode it also fixes the form's height to the strip.
        /// </summary>
        private void LoadMtsxFiles()
        {
            // refresh toolbars
            tsMtsx.SuspendLayout();
            try
            {
                // The tab's text, not its name, is the relative path. Tab names stay fixed as the
                // top-level folder names.
                string path = Path.Combine(Global.Params.MtsxPath, tabFolders.SelectedTab.Text);
                // A backslash in the tab text means the view is inside a subfolder, so an
                // up-folder button is added first.
                bool isSubdir = tabFolders.SelectedTab.Text.Contains("\\");

                string file;          
                Image image;
                ToolStripItem item;
                string bmpDef = Path.Combine(Global.Params.MtsxPath, "Default.bmp");                
                // Only the current folder's macro files are listed. Its subfolders appear as
                // separate folder buttons.
                string[] arrOfFiles = Directory.GetFiles(path, "*.mtsx", SearchOption.TopDirectoryOnly);
                string[] arrOfDirs = Directory.GetDirectories(path);
                tsMtsx.Items.Clear();

                if (isSubdir)
                {
                    // The up-folder and folder images are loaded from the macro root folder, so
                    // Folder-up.png and Folder.png are read from there on every rebuild.
                    image = Image.FromFile(Path.Combine(Global.Params.MtsxPath, "Folder-up.png"));
                    item = tsMtsx.Items.Add(image);
                    item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    item.DoubleClickEnabled = true;
                    item.DoubleClick += new EventHandler(itemFolderUp_DoubleClick);
                }

                // Per macro file, the picture is chosen in this order: _48.bmp, _48.jpg, _48.png,
                // then .wmf, all beside the file, and finally the shared Default.bmp. If the
                // default is missing too, the file is skipped with a message.
                foreach (var fileMtsx in arrOfFiles)
                {
                    bool wmf = false;
                    file = Path.GetFileNameWithoutExtension(fileMtsx);
                    //load _48 bmp, jpg or png, else wmf, else Default.bmp from Mtsx folder
                    if (File.Exists(path + "\\" + file + "_48.bmp"))
                    {
                        bmpDef = path + "\\" + file + "_48.bmp";
                    }
                    else if (File.Exists(path + "\\" + file + "_48.jpg"))
                    {
                        bmpDef = path + "\\" + file + "_48.jpg";
                    }
                    else if (File.Exists(path + "\\" + file + "_48.png"))
                    {
                        bmpDef = path + "\\" + file + "_48.png";
                    }
                    else if (File.Exists(path + "\\" + file + ".wmf"))
                    {
                        bmpDef = path + "\\" + file + ".wmf";
                    }
                    else if (File.Exists(Path.Combine(Global.Params.MtsxPath, "Default.bmp")))
                    {
                        bmpDef = Path.Combine(Global.Params.MtsxPath, "Default.bmp");
                    }
                    else
                    {
                        MessageBox.Show("File Default.bmp is missing in Mtsx folder!");
                        continue;
                    }

                    if (Path.GetExtension(bmpDef) == ".wmf")
                    {
                        image = Image.FromFile(bmpDef);

                        image = image.GetDPIresizedWmf();                        
                        
                        wmf = true;
                    }
                    else
                    {
                        // The bitmap is copied so that the file is not kept locked by GDI+.
                        using (Bitmap temp = new Bitmap(bmpDef))
                        {
                            image = new Bitmap(temp);
                        }
                    }
                    // The button's text and key are the file name without extension. The mouse
                    // handlers rebuild the full path from this text and the tab path.
                    item = tsMtsx.Items.Add(file, image);
                    item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    if (wmf)
                    {
                        // WMF images are already resized for DPI and must not be scaled again.
                        item.ImageScaling = ToolStripItemImageScaling.None;
                    }
                    else
                    {
                        item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                    }
                    item.MouseEnter += new EventHandler(mtsxItem_MouseEnter);
                    item.MouseLeave += new EventHandler(mtsxItem_MouseLeave);
                    item.MouseDown += new MouseEventHandler(mtsxItem_MouseDown);
                }

                foreach (var folder in arrOfDirs)
                {

                    image = Image.FromFile(Path.Combine(Global.Params.MtsxPath, "Folder.png"));
                    item = tsMtsx.Items.Add(Path.GetFileName(folder), image);
                    // CropText runs before the display style is set. It may shorten the label and
                    // keep the full name in the tooltip.
                    CropText(item);
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    item.TextImageRelation = TextImageRelation.ImageAboveText;
                    item.DoubleClickEnabled = true;
                    item.DoubleClick += new EventHandler(itemDir_DoubleClick);
                    item.Click += new EventHandler(itemDir_Click);
                }
            }
            finally
            {
                // ResumeLayout is in finally, so the strip is laid out again even if reading a
                // folder or an image throws.
                tsMtsx.ResumeLayout();
            }
            if (mode == FormMainModes.Lookup)
            {
                // Height minus client height gives the title bar and frame, which are added to the
                // strip's bottom edge.
                int borderSize = Height - ClientSize.Height; // borders
                // In lookup mode the form height is fixed to the file strip so that only its width
                // can change.
                MaximumSize = new Size(3000, tsMtsx.Top + tsMtsx.Height + borderSize);
                MinimumSize = new Size(500, tsMtsx.Top + tsMtsx.Height + borderSize);
            }
        }

        private void CropText(ToolStripItem item)
        {
            int width;
            Size size = TextRenderer.MeasureText(item.Text, item.Font);
            width = size.Width;
            // Names wider than the icon are cut to fit with a trailing "." and the full name goes
            // to the tooltip. The loop stops at one character.
            if (width <= Global.DpiRecalc(tsMtsx.ImageScalingSize.Width) + Global.DpiRecalc(2))
            {
                return;
            }
            item.ToolTipText = item.Text;

            string s = item.Text;
            int x = s.Length;
            // Each pass removes one character and measures again with a trailing dot. Example: a
            // too-wide "Cabinets" becomes "Cabinet.", then "Cabine.", and so on until it fits or
            // one character is left.
            size = TextRenderer.MeasureText(s + ".", item.Font);
            // Both sides are scaled the same way, so the loop compares the measured label with the
            // 48 px icon width set on tsMtsx.
            while (Global.DpiRecalc(size.Width) > Global.DpiRecalc(tsMtsx.ImageScalingSize.Width))
            {
                s = s.Substring(0, x = x - 1);
                if (x == 1)
                {
                    return;
                }
                item.Text = s + ".";
                size = TextRenderer.MeasureText(s + ".", item.Font);
            }
        }

        /// <summary>
        /// Moves the tab's path up one folder. Example: tab text "Kitchen\Base" becomes "Kitchen",
        /// and the strip is rebuilt for that folder.
        /// </summary>
        private void itemFolderUp_DoubleClick(object sender, EventArgs e)
        {
            // MtsxPath is concatenated directly here, so it is expected to end with a separator;
            // the Substring strips that prefix again.
            string path = Global.Params.MtsxPath + tabFolders.SelectedTab.Text;
            string up = Path.GetDirectoryName(path);
            tabFolders.SelectedTab.Text = up.Substring(Global.Params.MtsxPath.Length);
            LoadMtsxFiles();
        }

        /// <summary>
        /// Appends the folder to the tab's path, for example "Kitchen" plus "Base" gives
        /// "Kitchen\Base". The tab text then addresses the subfolder for later loads and drops.
        /// </summary>
        private void itemDir_DoubleClick(object sender, EventArgs e)
        {
            ToolStripButton item = sender as ToolStripButton;
            if (item == null)
                return;

            TabPage tab = tabFolders.SelectedTab;
            // The folder name comes from ToolTipText, which CropText sets only for cropped names.
            tab.Text = tab.Text + "\\" + item.ToolTipText;
            LoadMtsxFiles();
        }

        private void itemDir_Click(object sender, EventArgs e)
        {
            ToolStripButton item = sender as ToolStripButton;
            // A single click opens a folder only when the button is in the overflow menu, where
            // double-click is not available.
            if (item != null && !item.IsOnOverflow)
                return;
            itemDir_DoubleClick(sender, e);
        }

        private void mtsxItem_MouseLeave(object sender, EventArgs e)
        {
            // Clears the preview when the mouse leaves a macro button.
            formF11.ClearData();
        }

        /// <summary>
        /// Builds the macro path without extension from the root, the tab path and the button text,
        /// and hands it to the preview while the mouse is over the button.
        /// </summary>
        private void mtsxItem_MouseEnter(object sender, EventArgs e)
        {
            string fileName = Path.Combine(Global.Params.MtsxPath, tabFolders.SelectedTab.Text, (sender as ToolStripItem).Text);
            formF11.LoadData(fileName);
        }
        #endregion

        #region ContextMenu FormMainAct
        /// <summary>
        /// Opens the description editor for the selected macro
        /// </summary>
        private void AddMacro_Click(object sender, EventArgs e)
        {
            using (var newMacro = new FormMacroDescription())
            {
                newMacro.FileName = SelectedMtsx;
                newMacro.ShowDialog();
            }
        }

        /// <summary>
        /// Lets the user set default keys for the macro's elements whose Elem parameter has no
        /// formula. After OK it writes the keys back and saves the macro file. When Create returns
        /// null, nothing happens.
        /// </summary>
        private void DefaultValue_Click(object sender, EventArgs e)
        {
            Mtsx mtsx = Mtsx.Create(SelectedMtsx);
            if (mtsx == null)
            {
                return;
            }
            List<ElementNode> allElements = mtsx.NodeData.GetElementsWithElemKey().Where(elem => String.IsNullOrEmpty(elem.Elem.Formula)).ToList();
            ElementProperties elemProps = new ElementProperties();
            foreach (var element in allElements)
            {
                // Key and Key2 both start with the element's current key, and Key2 is the field
                // written back after the dialog closes with OK.
                elemProps.Add(new Element
                {
                    ElementName = element.Name,
                    Key = element.Elem.StringValue,
                    Key2 = element.Elem.StringValue
                });
            }
            using (var dialog = new FormDefaultValues())
            {
                dialog.ElemProperties = elemProps;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < allElements.Count; i++)
                    {
                        // Indexes match because elemProps was filled from allElements in the same
                        // order.
                        allElements[i].Elem.Value = dialog.ElemProperties[i].Key2;
                    }
                    // The file is saved only when the dialog returns OK; cancelling leaves the
                    // macro file unchanged.
                    mtsx.Save();
                }
            }
        }

        /// <summary>
        /// Requests creation of the WMF picture of the selected macro.
        /// WMF image is required for F11.
        /// </summary>
        private void CreatePicture_Click(object sender, EventArgs e)
        {
            // Only records the action and closes; creating the picture is left to the code that
            // handles FormAction.
            FormAction = FormMainActions.SaveWmfPicture;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Copies the macro file and its image files under a name the user chooses. Choosing the
        /// same file, compared as full paths without regard to case, copies nothing.
        /// </summary>
        private void SaveAs_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = LangSupp.MTpro.LoadString("Msg.MegaTISCHLERSkripte", "MegaTISCHLER skripte|*.mtsx");
            dialog.InitialDirectory = System.IO.Path.GetDirectoryName(SelectedMtsx);
            dialog.FileName = System.IO.Path.GetFileName(SelectedMtsx);
            dialog.Title = LangSupp.MTpro.LoadString("Msg.SaveAs", "Shrani kot");
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(dialog.FileName)
                && !string.Equals(Path.GetFullPath(dialog.FileName), Path.GetFullPath(SelectedMtsx), StringComparison.OrdinalIgnoreCase))
            {
                // copy mtsx, description and image file
                File.Copy(SelectedMtsx, dialog.FileName, true);
                MtsxUtils.CopyMtsxImageFiles(SelectedMtsx, dialog.FileName);
            }
            // The strip is rebuilt even when the dialog was cancelled, so it always reflects the
            // folder's current contents.
            LoadMtsxFiles();
        }

        private void RenameMacro_Click(object sender, EventArgs e)
        {
            using (var rename = new FormMacroRename())
            {
                rename.SelectedMtsx = SelectedMtsx;
                rename.ShowDialog();
                LoadMtsxFiles();
            }
        }
        
        private void MoveMacro_Click(object sender, EventArgs e)
        {
            MessageBoxes.ShowInfo("Under construction MoveMacro!");
        }

        /// <summary>
        /// Asks for confirmation, then deletes every file in the macro's folder named after the
        /// macro with any extension, and its _200 and _48 image variants. After that the strip is
        /// rebuilt.
        /// </summary>
        private void DeleteMacro_Click(object sender, EventArgs e)
        {
            try
            {
                string s = LangSupp.MTpro.LoadString("Msg.DeleteMacro", "Želite izbrisati makro {0} ?");
                s = string.Format(s, System.IO.Path.GetFileNameWithoutExtension(SelectedMtsx));
                if (MessageBoxes.ShowDelete(s) == DialogResult.Yes)
                {
                    string folder = System.IO.Path.GetDirectoryName(SelectedMtsx);
                    string macro = System.IO.Path.GetFileNameWithoutExtension(SelectedMtsx);

                    System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(folder);
                    // Collects the macro file and every file sharing its name, plus its _200 and
                    // _48 icons, before deleting them.
                    System.IO.FileInfo[] mtsxFiles = dir.GetFiles(macro + ".*");             //Getting mtsx (.mtsm, .bmp, .png, .jpg, ... ) 
                    System.IO.FileInfo[] png1 = dir.GetFiles(macro + "_200.*");              //Getting png_200 (icon 200px)
                    System.IO.FileInfo[] png2 = dir.GetFiles(macro + "_48.*");               //Getting png_48 (icon 48px)
                    // The three GetFiles results are joined into one array so that a single loop
                    // checks and deletes each file.
                    System.IO.FileInfo[] png = new System.IO.FileInfo[mtsxFiles.Length + png1.Length + png2.Length];
                    mtsxFiles.CopyTo(png, 0);
                    png1.CopyTo(png, mtsxFiles.Length);
                    png2.CopyTo(png, mtsxFiles.Length + png1.Length);

                    foreach (System.IO.FileInfo png2d in png)
                    {
                        if (System.IO.File.Exists(System.IO.Path.Combine(folder, png2d.ToString())))
                            System.IO.File.Delete(System.IO.Path.Combine(folder, png2d.ToString()));
                    }
                    // The button is removed by its key, which is the macro name, before the strip
                    // is rebuilt from disk.
                    tsMtsx.Items.RemoveByKey(macro);
                    LoadMtsxFiles();
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException failures, such as I/O or access errors, are caught and
                // shown. The loop stops at the first file that fails.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// A right click opens the macro file menu for this file. A left click in Lookup mode
        /// closes the dialog with the choice. Otherwise the button starts a drag onto the tree.
        /// </summary>
        private void mtsxItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var pos1 = Cursor.Position;
                var pos = new Point(pos1.X, Cursor.Position.Y);
                // MtsxPath is concatenated with the tab text, as elsewhere, so it is expected to
                // end with a separator.
                SelectedMtsx = Path.Combine(Global.Params.MtsxPath + tabFolders.SelectedTab.Text,
                    (sender as ToolStripItem).Text + ".mtsx");
                // SelectedMtsx is set before the menu opens, so every command on treeContextMenu2
                // acts on the clicked file.
                treeContextMenu2.Show(pos);
            }
            else if (mode == FormMainModes.Lookup)
            {
                SelectedMtsx = Path.Combine(Global.Params.MtsxPath + tabFolders.SelectedTab.Text,
                    (sender as ToolStripItem).Text + ".mtsx");
                // SelectedMtsxFolder is the tab's relative path. btnTemplates_Click later passes
                // it on to the templates dialog.
                SelectedMtsxFolder = tabFolders.SelectedTab.Text;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The dragged data is the ToolStripButton itself. treeView_DragDrop reads it back
                // by type and rebuilds the file path.
                DoDragDrop(sender, DragDropEffects.Copy);
            }
        }
        #endregion

        #region TreeView

        #region TreeView Drag&drop
        /// <summary>
        /// Any drag is accepted as a copy. treeView_DragDrop then ignores data that is not a
        /// ToolStripButton.
        /// </summary>
        private void treeView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            ToolStripButton tsButton = e.Data.GetData(typeof(ToolStripButton)) as ToolStripButton;
            if (tsButton == null)
            {
                return;
            }
            // The dropped path is built from the current tab and the button's text, so it assumes
            // the drop came from the visible strip.
            string colonToolstrip = tabFolders.SelectedTab.Text + "\\" + tsButton.Text;
            // Example: a root path ending in a separator, tab text "Kitchen\Base" and button
            // "Sink" give root + "Kitchen\Base\Sink.mtsx".
            string mtsxPath = Global.Params.MtsxPath + colonToolstrip + ".mtsx";
            if (File.Exists(mtsxPath))
            {
                if (selectedTreeNode == null)
                {
                    treeView.Nodes.Add(Mtsx.Create(mtsxPath).NodeData.ToTreeNodeRecursive());
                }
                else
                {
                    Mtsx mtsx = Mtsx.Create(mtsxPath);

                    // When dropped onto a node, the macro is added both to the tree and to the
                    // node model; when dropped on empty space, it is added only to the tree.
                    selectedTreeNode.Nodes.Add(mtsx.NodeData.ToTreeNodeRecursive());
                    (selectedTreeNode.Tag as NodeObject).Nodes.Add(mtsx.NodeData, false);
                }
                lastDragMtsx = mtsxPath;
            }
            if (treeView.Nodes.Count > 0)
            {
                // After a drop the first root is selected, which rebinds the grid through
                // treeView_AfterSelect.
                treeView.SelectedNode = treeView.Nodes[0];
            }

        }

        private void treeView_DragOver(object sender, DragEventArgs e)
        {
            var clientPoint = treeView.PointToClient(new Point(e.X, e.Y));
            var node = treeView.GetNodeAt(clientPoint.X, clientPoint.Y);
            if (node == null)
            {
                // Over empty space there is no target, so a drop there adds the macro as a new
                // root.
                selectedTreeNode = null;
                return;
            }
            // Only the neighbouring visible nodes are reset, so a fast drag can leave other nodes
            // highlighted.
            if (node.PrevVisibleNode != null)
            {
                node.PrevVisibleNode.BackColor = Color.White;
            }
            if (node.NextVisibleNode != null)
            {
                node.NextVisibleNode.BackColor = Color.White;
            }
            node.BackColor = Color.Aquamarine;
            selectedTreeNode = node;
        }
        #endregion

        #region Toolbar tool MTpro

        /// <summary>
        /// Add Position
        /// </summary>
        private void tbAddPos_Click(object sender, EventArgs e)
        {
            treeView.Focus();
            // The next free position number is proposed as the name. The counter advances only
            // after a position has been added.
            string name = Global.PosNr.GetNextPos();
            var result = InputBox.Show(this, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormMain.toolStrip.tbAddPos", "Dodaj pozicijo"),
                                    VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Ime", "Ime:"), ref name);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Position names must be unique across the loaded macro list.
                if (MTproMacList.MacroNameExists(name))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Message.PosExists", "Pozicija z imenom {0} že obstaja!"), name));
                    return;
                }
                else
                {
                    var node = new PositionNode(name);
                    var posNode = node.ToTreeNode();
                    treeView.Nodes.Add(posNode);
                    treeView.SelectedNode = posNode;
                    // The add handlers follow the same order: create the node object, make its
                    // tree node, attach it, select it, then call UpdateParent with that tree node.
                    node.UpdateParent(posNode);
                    // IncreaseNr runs only on the success path, so a cancelled or duplicate name
                    // does not use up a number.
                    Global.PosNr.IncreaseNr(false);
                }
            }
        }

        /// <summary>
        /// Add complex level
        /// </summary>
        private void tbAddComplex_Click(object sender, EventArgs e)
        {
            string name = "Korpus01";
            var result = InputBox.Show(this, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormMain.toolStrip.tbAddComplex", "Dodaj sestavljen nivo"),
                                    VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Ime", "Ime:"), ref name);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                var node = new ComplexNode(name);
                var treeNode = node.ToTreeNode();
                // With nothing selected, the complex level becomes a new root. Otherwise it is
                // added as a child of the selected node.
                if (treeView.SelectedNode == null)
                {
                    treeView.Nodes.Add(treeNode);
                }
                else
                {
                    treeView.SelectedNode.Nodes.Add(treeNode);
                }
                treeView.Focus();
                treeView.SelectedNode = treeNode;
                node.UpdateParent(treeNode);
            }
        }
        /// <summary>
        /// Add simple element
        /// </summary>
        private void tbAddSimple_Click(object sender, EventArgs e)
        {
            string name = "StranicaL";
            var result = InputBox.Show(this, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormMain.toolStrip.tbAddSimple", "Dodaj element"),
                                   VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Ime", "Ime:"), ref name);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                var node = new CuboidNode(name);
                var treeNode = node.ToTreeNode();
                // This needs a selected node. treeView_AfterSelect disables the button while an
                // element is selected, so elements are added only under other node types.
                treeView.SelectedNode.Nodes.Add(treeNode);
                treeView.Focus();
                treeView.SelectedNode = treeNode;
                node.UpdateParent(treeNode);
            }
        }

        /// <summary>
        /// Add difference operation
        /// </summary>
        private void tbAddDifference_Click(object sender, EventArgs e)
        {
            // The button is enabled only while an element is selected, so SelectedNode is an
            // element here.
            foreach (TreeNode child in this.treeView.SelectedNode.Nodes)
            {
                // Only one operation of each kind is allowed per element, matched by its localized
                // label.
                if (child.Text == VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Razlika", "Razlika"))
                    return;
            }

            var node = new OperationNode(Operations.Subtract);
            var treeNode = node.ToTreeNode();
            treeView.SelectedNode.Nodes.Add(treeNode);
            treeView.Focus();
            treeView.SelectedNode = treeNode;
            node.UpdateParent(treeNode);
        }
        /// <summary>
        /// Add sum operation
        /// </summary>
        private void tbAddSum_Click(object sender, EventArgs e)
        {
            // Uses the same rule as the difference button: at most one Sum child per element,
            // found by its localized label.
            foreach (TreeNode child in this.treeView.SelectedNode.Nodes)
            {
                if (child.Text == VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Vsota", "Vsota"))
                    return;
            }

            var node = new OperationNode(Operations.Sum);
            var treeNode = node.ToTreeNode();
            treeView.SelectedNode.Nodes.Add(treeNode);
            treeView.Focus();
            treeView.SelectedNode = treeNode;
            node.UpdateParent(treeNode);
        }
        /// <summary>
        /// Add intersection operation
        /// </summary>
        private void tbAddIntersection_Click(object sender, EventArgs e)
        {
            // Uses the same rule for intersections: a second Intersect child under the same
            // element is not added.
            foreach (TreeNode child in this.treeView.SelectedNode.Nodes)
            {
                if (child.Text == VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Presek", "Presek"))
                    return;
            }

            var node = new OperationNode(Operations.Intersect);
            var treeNode = node.ToTreeNode();
            treeView.SelectedNode.Nodes.Add(treeNode);
            treeView.Focus();
            treeView.SelectedNode = treeNode;
            node.UpdateParent(treeNode);
        }
        /// <summary>
        /// Add cut
        /// </summary>
        private void tbAddCut_Click(object sender, EventArgs e)
        {
            // Counting existing cuts sets the number of the new one.
            int i = 0;
            foreach (TreeNode child in treeView.SelectedNode.Nodes)
            {
                // Cuts are numbered after the existing children whose names start with the cut
                // prefix, for example two existing cuts give "Rez3".
                if (child.Text.StartsWith(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Rez", "Rez")))
                {
                    i++;
                }
            }
            // The new cut's name is the localized prefix plus the count plus one. The count is
            // taken when the cut is created, so later deletions can lead to repeated numbers.
            string name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Rez", "Rez") + (i + 1).ToString();

            var node = new CutNode(name);
            var treeNode = node.ToTreeNode();
            treeView.SelectedNode.Nodes.Add(treeNode);
            treeView.Focus();
            treeView.SelectedNode = treeNode;
            node.UpdateParent(treeNode);
        }

        #endregion

        /// <summary>
        /// Commits the grid, records the selection for the next showing, and closes with DrawMacro
        /// and the selected node's root. An empty tree does nothing.
        /// </summary>
        private void btnDraw_Click(object sender, EventArgs e)
        {
            if (treeView.Nodes.Count == 0)
                return;

            dataGridView.EndEdit();
            (dataGridView.DataSource as BindingSource).ResetBindings(false);
            // Stored so that FormMain_Shown can select the same node again when the form reopens
            // after drawing.
            SelectedElementFullPath = treeView.SelectedNode.FullPath;
            // Drawing always starts at the root of the selected node.
            DrawNode = (treeView.SelectedNode.Tag as NodeObject).Root;
            FormAction = FormMainActions.DrawMacro;
            this.DialogResult = DialogResult.OK;
        }


        #endregion

        #region DataGridView
        /// <summary>
        /// The double-click dispatcher. A Name cell replaces the parameter. A numeric Value cell
        /// opens a host dialog, closes with an action, or cycles a caption. A text Value cell opens
        /// a lookup or wizard. A Formula cell opens an editor. SystemException failures are shown
        /// as messages.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                listBox.Hide();
                // Empty cells do nothing, so no dialog opens for a value that has not been set.
                if (dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                {
                    return;
                }

                if (e.ColumnIndex == 0 && treeView.SelectedNode != null && treeView.SelectedNode.Tag is NodeObject)
                {
                    // A double-click in the first column lets the user pick exactly one parameter
                    // from FormParameters. It replaces this row's parameter on the selected node.
                    Parameter param = GetGridParameter(e.RowIndex);

                    List<Parameter> listParam = null;
                    using (var frm = new FormParameters(true, null))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            listParam = frm.ListParameter;
                        }
                        else
                        {
                            return;
                        }
                    }
                    // Replacing a parameter requires exactly one selection.
                    if (listParam.Count != 1)
                    {
                        return;
                    }
                    (treeView.SelectedNode.Tag as NodeObject).ReplaceParameter(param, listParam[0]);
                    (dataGridView.DataSource as BindingSource).ResetBindings(false);
                    // ResetBindings can move the current cell, so the clicked cell is made current
                    // again.
                    dataGridView.CurrentCell = dataGridView[e.ColumnIndex, e.RowIndex];
                }
                else if (dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value is double)
                {
                    Parameter param = GetGridParameter(e.RowIndex);
                    
                    if (param != null)
                    {
                        // Side and PosH, as well as Lim, close the dialog with an action code so
                        // the host can handle the pick. freeHoles makes the next tree selection
                        // skip the grid rebind.
                        if (param.Name == "Side")
                        {
                            freeHoles = true;
                            FormAction = FormMainActions.FreeHolesUpdateSide;
                            DialogResult = DialogResult.OK;
                        }
                        else if (param.Name == "Lay")
                        {
                            // Layer numbers are stored as doubles. The value is converted to uint
                            // for the host's layer dialog and written back as a double only if it
                            // changed.
                            uint layer = Convert.ToUInt32(dataGridView.CurrentRow.Cells["Value"].Value);
                            uint newLayer = Megacad.Call.DoLayerDlg(layer);
                            if (newLayer != layer)
                                dataGridView.CurrentRow.Cells["Value"].Value = (Convert.ToDouble(newLayer));
                        }
                        else if (param.Name == "Grp")
                        {
                            // Group numbers are handled like layers: converted to uint for the
                            // host's group dialog and written back only if changed.
                            uint groupNo = Convert.ToUInt32(dataGridView.CurrentRow.Cells["Value"].Value);
                            uint newGroupNo = Megacad.Call.DoGroupDlg(groupNo);
                            if (newGroupNo != groupNo)
                                dataGridView.CurrentRow.Cells["Value"].Value = (Convert.ToDouble(newGroupNo));
                        }
                        else if (param.Name.StartsWith("Lim"))
                        {
                            // The cell is remembered so that FormMain_Shown can write the picked
                            // element's Eid back into it when the form reopens.
                            lastCellRow = dataGridView.CurrentCell.RowIndex;
                            lastCellCol = dataGridView.CurrentCell.ColumnIndex;
                            FormAction = FormMainActions.SelectElementLimit;
                            DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            if (String.IsNullOrWhiteSpace(param.Caption))
                                return;

                            double val = (double)dataGridView.CurrentCell.Value;
                            string[] arr = param.Caption.Split('/');
                            if (arr.Length > 1)
                            {
                                // Double-click cycles a captioned value forward and wraps around:
                                // with captions "A/B/C", 2 becomes (2+1)%3 = 0.
                                val = (val + 1) % arr.Length;
                                dataGridView.CurrentCell.Value = val;
                            }
                        }
                        // Commits whatever this branch changed, so the bound parameter holds the
                        // new value before the Act check below.
                        dataGridView.EndEdit();
                    }
                    // Changing Act updates the selected tree node's colour at once, without
                    // recolouring the whole tree.
                    if ((string)dataGridView.Rows[e.RowIndex].Cells["Name"].Value == "Act")
                    {
                        SetBackColorForInactiveNode(treeView.SelectedNode);
                    }
                }
                else
                {
                    if (e.ColumnIndex == dataGridView.Columns["Value"].Index)
                    {
                        // Text cells use the row's bound object directly, not GetGridParameter, so
                        // the value belongs to the node's own parameter.
                        var param = dataGridView.Rows[e.RowIndex].DataBoundItem as Parameter;
                        string newText = "";
                        object tag = treeView.SelectedNode.Tag;
                        Parameter param2 = null;
                        if (param as ParString != null)
                        {
                            if (param.Name.StartsWith("PosH"))
                            {
                                freeHoles = true;
                                FormAction = FormMainActions.FreeHolesUpdatePosH;
                                DialogResult = DialogResult.OK;
                            }
                            else if (param.Name.StartsWith("Mat"))
                            {
                                newText = dataGridView.CurrentRow.Cells["Value"].Value as string;
                                CellValue2.Value2 = newText;
                                using (var frm = new FormLookup(LookupTypes.LookupMaterials))
                                {
                                    // The material lookup filter is chosen by parameter name
                                    // first. MatPl and MatV filter by drill type, MatF opens with
                                    // the EEM_MAT_KEY setting when empty, and MatAdd filters by
                                    // the leg's add-ons. If none of these applies, the node type
                                    // decides.
                                    if (param.Name == "MatPl")
                                        frm.Filter = "MAT_DRILL=" + ((int)DrillTypes.MountingPlate).ToString();
                                    else if (param.Name == "MatV")
                                        frm.Filter = "MAT_DRILL=" + ((int)DrillTypes.Drawer).ToString();
                                    else if (param.Name == "MatF")
                                    {
                                        if (String.IsNullOrEmpty(newText))
                                            frm.LookUpSettings = "EEM_MAT_KEY";
                                    }
                                    else if (param.Name == "MatAdd")
                                    {
                                        // MatAdd is read from the row above. This assumes the leg
                                        // material row directly precedes MatAdd in the grid.
                                        string mat = dataGridView.Rows[e.RowIndex - 1].Cells["Value"].Value.ToString();

                                        var matObj = Material.Create(mat, null, null, 0) as MaterialLeg;
                                        // If the leg material cannot be created as a leg, or has
                                        // no add-ons, the lookup does not open.
                                        if (matObj == null || matObj.LegsAddOn.Count == 0)
                                        {
                                            return;
                                        }
                                        // Builds an OR chain over the leg's add-on keys, for
                                        // example "MAT_KEY = 'a' OR MAT_KEY = 'b'".
                                        string filter = "MAT_KEY = " + String.Join(" OR MAT_KEY = ", matObj.LegsAddOn.Select(m => m.MatKey.Quoted()).ToList());

                                        frm.Filter = "";
                                        frm.SelectSQL = FormLookup.SelectMaterialsWithHoles;
                                        frm.SelectSQL += "WHERE " + filter + " ORDER BY MH_DOUBLE1";
                                    }
                                    else if (tag as HoleNode != null)
                                    {
                                        // Hole nodes filter by their own drill type. Legs use a
                                        // joined query limited to hole type 2 with MH_INT2 empty
                                        // or zero. Connectors also accept dowels and materials
                                        // whose unit is CON.
                                        DrillTypes type = (tag as HoleNode).Type;
                                        if (type == DrillTypes.Leg)
                                        {
                                            frm.Filter = "";
                                            frm.SelectSQL = FormLookup.SelectMaterialsWithHoles;
                                            frm.SelectSQL += "WHERE MAT_DRILL=" + ((int)DrillTypes.Leg).ToString() + " AND MH_HOLE_TYPE = 2 AND COALESCE(MH_INT2, 0) = 0" + " ORDER BY MAT_KEY";
                                        }
                                        else
                                        {
                                            frm.Filter = "MAT_DRILL=" + ((int)type).ToString();
                                            if (type == DrillTypes.Connector)
                                                frm.Filter += " OR MAT_DRILL=" + ((int)DrillTypes.Dowel).ToString()
                                                    + " OR MAT_W_UN='CON'";
                                        }
                                    }
                                    else if (tag as MacroNode != null || tag as ComplexNode != null)
                                    {
                                        // For macros and complex levels, the lookup is limited to
                                        // materials whose macro path starts with BPath, or to any
                                        // material with a macro path when BPath is empty.
                                        var parameters = (dataGridView.DataSource as BindingSource).DataSource as List<Parameter>;
                                        param2 = parameters.FirstOrDefault(p => p.Name == "BPath");
                                        // Single quotes in the base path are doubled before they
                                        // go into the LIKE filter.
                                        if (param2 != null && !string.IsNullOrEmpty(param2.StringValue))
                                            frm.Filter = "MAT_MAC LIKE '" + param2.StringValue.Replace("'", "''") + "%'";
                                        else
                                            frm.Filter = "MAT_MAC <> ''";
                                    }
                                    else if (tag as ProfilNode != null)
                                    {
                                        var parameters = (dataGridView.DataSource as BindingSource).DataSource as List<Parameter>;
                                        param2 = parameters.FirstOrDefault(p => p.Name == "BPath");
                                        if (param2 != null && !string.IsNullOrEmpty(param2.StringValue))
                                            frm.Filter = "MAT_MAC LIKE '" + param2.StringValue.Replace("'", "''") + "%'";
                                        else
                                            frm.Filter = "MAT_MAC <> ''";
                                    }
                                    // The chosen key goes into the Value cell. Cancelling the
                                    // lookup leaves the cell unchanged.
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        dataGridView.CurrentRow.Cells["Value"].Value = (frm.KeyValue);
                                        if (param2 != null)
                                        {
                                            int currRow = dataGridView.CurrentCell.RowIndex;
                                            int currCol = dataGridView.CurrentCell.ColumnIndex;
                                            var z1 = new Material(frm.KeyValue, null, 0, null);
                                            // After a material pick on a macro or profile, BPath
                                            // is set to the folder of that material's macro path.
                                            param2.Value = Path.GetDirectoryName(z1.Macro);
                                            (dataGridView.DataSource as BindingSource).ResetBindings(false);
                                            dataGridView.CurrentCell = dataGridView[currCol, currRow];
                                        }
                                        else if (tag as MTLeg != null)
                                        {
                                            var matLeg = Material.Create(frm.KeyValue, null, null, 0) as MaterialLeg;
                                            // A leg without add-ons leaves the MatAdd row below
                                            // unchanged.
                                            if (matLeg.LegsAddOn.Count == 0)
                                            {
                                                return;
                                            }
                                            // After a leg pick, MatAdd is read from the row below.
                                            // It is kept if it is still a valid add-on; otherwise
                                            // it becomes the add-on of height 100, or empty when
                                            // there is none.
                                            string currMatAdd = dataGridView.Rows[e.RowIndex + 1].Cells["Value"].Value.ToString();
                                            // Every add-on key is loaded as a leg material so that
                                            // its Height can be compared with 100.
                                            List<MaterialLeg> list = matLeg.LegsAddOn.Select(m => Material.Create(m.MatKey, null, null, 0) as MaterialLeg).ToList();
                                            if (string.IsNullOrEmpty(currMatAdd))
                                            {
                                                var addKey = list.FirstOrDefault(ml => ml.Height == 100);
                                                if (addKey != null)
                                                {
                                                    dataGridView.Rows[e.RowIndex + 1].Cells["Value"].Value = addKey.Key;
                                                }
                                            }
                                            else
                                            {
                                                bool exists = list.FirstOrDefault(ml => ml.Key == currMatAdd) != null;
                                                if (!exists)
                                                {
                                                    var key100 = list.FirstOrDefault(ml => ml.Height == 100);
                                                    if (key100 == null)
                                                    {
                                                        dataGridView.Rows[e.RowIndex + 1].Cells["Value"].Value = "";
                                                    }
                                                    else
                                                    {
                                                        dataGridView.Rows[e.RowIndex + 1].Cells["Value"].Value = key100.Key;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (param.Name.StartsWith("Elem"))
                            {
                                newText = dataGridView.CurrentRow.Cells["Value"].Value as string;
                                CellValue2.Value2 = newText;
                                using (var frm = new FormLookup(LookupTypes.LookupElements))
                                {
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        dataGridView.CurrentRow.Cells["Value"].Value = (frm.KeyValue);
                                    }
                                }
                            }
                            else if (param.Name == "MPath")
                            {
                                newText = dataGridView.CurrentRow.Cells["Value"].Value as string;
                                // The current relative path picks the start folder for the host's
                                // file dialog, which filters for *.mac files.
                                string path = Path.Combine(Global.Params.MacPath, newText);
                                string directory = Path.GetDirectoryName(path);

                                string file = Megacad.Call.GetFilename(LangSupp.Data.LoadString("Msg.SelectFile2", "Izberi datoteko"), Path.Combine(directory, "*.mac"));

                                if (!string.IsNullOrEmpty(file))
                                {
                                    // The chosen file is stored relative to the macro folder, the
                                    // same form MPath is joined with above.
                                    file = MaterialsHelper.GetRelativePath(Global.Params.MacPath, file);
                                    dataGridView.CurrentRow.Cells["Value"].Value = (file);
                                }
                            }
                            else if (param.Name == "Sides")
                            {
                                using (var holesWizardFrm = new FormHolesWizard())
                                {
                                    holesWizardFrm.ShowHandleDoorType = false;
                                    holesWizardFrm.ShowParamGrid = false;
                                    holesWizardFrm.Action = HolesWizardActions.Lookup;
                                    holesWizardFrm.LabelSelMac.Text = (treeView.SelectedNode.Tag as NodeObject).Root.Name;
                                    holesWizardFrm.HoleData = treeView.SelectedNode.Tag as HoleNode;
                                    // The previous Sides value is kept so that it can be restored
                                    // when the wizard is cancelled.
                                    string oldPath = dataGridView.CurrentRow.Cells["Value"].Value.ToString();
                                    if (holesWizardFrm.ShowDialog() == DialogResult.OK)
                                    {
                                        // Each hole type copies the Sides value from its own
                                        // settings block in the wizard. Other hole types leave the
                                        // cell as it was.
                                        switch ((treeView.SelectedNode.Tag as HoleNode).Type)
                                        {
                                            case DrillTypes.Handle:
                                                dataGridView.CurrentRow.Cells["Value"].Value = (holesWizardFrm.Settings.Handle.Sides);
                                                break;
                                            case DrillTypes.Silencer:
                                                dataGridView.CurrentRow.Cells["Value"].Value = (holesWizardFrm.Settings.Silencer.Sides);
                                                break;
                                            case DrillTypes.Lock:
                                                dataGridView.CurrentRow.Cells["Value"].Value = (holesWizardFrm.Settings.Lock.Sides);
                                                break;
                                            case DrillTypes.Leg:
                                                dataGridView.CurrentRow.Cells["Value"].Value = (holesWizardFrm.Settings.Leg.Sides);
                                                break;
                                            case DrillTypes.Lift:
                                                dataGridView.CurrentRow.Cells["Value"].Value = (holesWizardFrm.Settings.Lift.Sides);
                                                break;
                                        }
                                        // Changed is set explicitly here because the value comes
                                        // from the wizard rather than from cell editing.
                                        param.Changed = true;
                                    }
                                    else
                                    {
                                        dataGridView.CurrentRow.Cells["Value"].Value = (oldPath);
                                    }
                                }
                            }
                        }
                        else if (param as ParPpt != null)
                        {
                            // A point-list parameter opens its own editor with the current value.
                            // OK stores the editor's formula as the value and rebinds.
                            using (FormPptEditor frm = new FormPptEditor((param as ParPpt).StringValue))
                            {
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    int currRow = dataGridView.CurrentCell.RowIndex;
                                    int currCol = dataGridView.CurrentCell.ColumnIndex;
                                    // Writes to the row's bound parameter, which is the same
                                    // object in the full list and in the filtered EditVar or
                                    // SetVar lists.
                                    param.Value = frm.Formula;
                                    (dataGridView.DataSource as BindingSource).ResetBindings(false);
                                    dataGridView.CurrentCell = dataGridView.Rows[currRow].Cells[currCol];
                                }
                            }
                        }
                    }
                    else if (e.ColumnIndex == dataGridView.Columns["Formula"].Index)
                    {
                        var param = GetGridParameter(e.RowIndex);
                        if (param == null)
                        {
                            return;
                        }
                        if (param as ParPpt != null)
                        {
                            using (FormPptEditor frm = new FormPptEditor(param.Formula))
                            {
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    int currRow = dataGridView.CurrentCell.RowIndex;
                                    int currCol = dataGridView.CurrentCell.ColumnIndex;
                                    var node = treeView.SelectedNode.Tag as NodeObject;
                                    // Writes through node.Parameters by grid row index. It
                                    // therefore addresses the right parameter only while the grid
                                    // shows the node's unfiltered list, as in full editing.
                                    node.Parameters[e.RowIndex].Formula = frm.Formula;
                                    (dataGridView.DataSource as BindingSource).ResetBindings(false);
                                    dataGridView.CurrentCell = dataGridView.Rows[currRow].Cells[currCol];
                                }
                            }
                        }
                        else
                        {
                            // Other formulas open the general formula editor, starting from the
                            // cell's current text.
                            using (var frm = new FormEditFormula())
                            {
                                frm.Formula = dataGridView.CurrentRow.Cells["Formula"].Value as string;
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    int currRow = dataGridView.CurrentCell.RowIndex;
                                    int currCol = dataGridView.CurrentCell.ColumnIndex;
                                    var node = treeView.SelectedNode.Tag as NodeObject;
                                    node.Parameters[e.RowIndex].Formula = frm.Formula;
                                    (dataGridView.DataSource as BindingSource).ResetBindings(false);
                                    dataGridView.CurrentCell = dataGridView.Rows[currRow].Cells[currCol];
                                }
                            }
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row 0 is excluded by the strict greater-than check. For a BPath row, a right click
            // trims the last path segment, for example "a\b\c" becomes "a\b" and "a" becomes
            // empty.
            if (e.RowIndex > 0 && e.Button == MouseButtons.Right)
            {
                // A right click selects only the clicked cell, clearing any earlier selection.
                dataGridView.ClearSelection();
                dataGridView[e.ColumnIndex, e.RowIndex].Selected = true;
                var param = dataGridView.Rows[e.RowIndex].DataBoundItem as Parameter;
                if (param as ParString != null && param.Name.StartsWith("BPath"))
                {
                    if (param.StringValue.Contains("\\"))
                    {
                        param.Value = param.StringValue.Remove(param.StringValue.LastIndexOf('\\'));
                    }
                    else
                    {
                        param.Value = "";
                    }
                }
            }
        }

        /// <summary>
        /// A right click selects the clicked node first, so the context menu and its handlers act
        /// on that node, not on the old selection.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.treeView.SelectedNode = e.Node;
            }
        }
        #endregion

        #region Treeview events
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // While Ctrl is held, treeView_BeforeSelect inserts a relative path and cancels the
            // selection. This guard keeps any selection change that still happens from rebinding
            // the grid.
            if (isCtrlPressed) return;
            // ActionContext and freeHoles are one-shot flags that suppress exactly one rebind and
            // then reset.
            if (ActionContext)
            {
                ActionContext = false;
                return;
            }
            if(freeHoles)
            {
                freeHoles = false;
                return;
            }

            // Grid layout is suspended for the whole rebind, including the parent-walking loop,
            // and resumed in finally.
            dataGridView.SuspendLayout();
            try
            {
                if (treeView.ContextMenuStrip == null)
                {
                    treeView.ContextMenuStrip = treeContextMenu;
                }
                // Cuts and operations can be added only under elements, and new elements only
                // under nodes that are not elements.
                tbAddSimple.Enabled = !(treeView.SelectedNode.Tag is ElementNode);
                tbAddCut.Enabled = treeView.SelectedNode.Tag is ElementNode;
                tbAddSum.Enabled = treeView.SelectedNode.Tag is ElementNode;
                tbAddDifference.Enabled = treeView.SelectedNode.Tag is ElementNode;
                tbAddIntersection.Enabled = treeView.SelectedNode.Tag is ElementNode;
                // Nodes that carry their own macro entry cannot be renamed in place. All other
                // nodes allow label editing.
                if ((treeView.SelectedNode.Tag as NodeObject).MTproMac != null)
                {
                    treeView.LabelEdit = false;
                }
                else
                {
                    treeView.LabelEdit = true;
                }

                NodeObject node = null;
                BindingSource source = null;
                // Walks up the tree until a node yields a non-empty grid list. The MacroNode
                // branch moves to the parent and continues; for other node types, an empty list
                // triggers btnParentNode, which reselects the parent and re-enters this handler.
                while (true)
                {
                    source = null;
                    if (!(treeView.SelectedNode.Tag is NodeObject))
                    {
                        node = null;
                        break;
                    }
                    node = treeView.SelectedNode.Tag as NodeObject;
                    // The draw tooltip switches to a second text when the root already belongs to
                    // a macro, and uses the draw text otherwise.
                    if (node.Root.MTproMac == null)
                    {
                        btnDraw.ToolTipText = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormMain.toolStrip.btnDraw", "Nariši [F5]");
                    }
                    else
                    {
                        btnDraw.ToolTipText = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormMain.toolStrip.btnDraw2", "Osveži [F5]");
                    }
                    // A node without parameters leaves source null. The grid then keeps its
                    // previous binding while the menus below are updated.
                    if (node.Parameters == null)
                    {
                        break;
                    }
                    source = new BindingSource();
                    node.Parameters.SetDescriptions();
                    if (mode == FormMainModes.EditVar || mode == FormMainModes.SetVar)
                    {
                        if (node is HoleNode)
                        {
                            // Holes, dimension groups and single dimensions show every parameter
                            // without a formula, except Act.
                            source.DataSource = node.Parameters.Where(param => string.IsNullOrEmpty(param.Formula) && param.Name != "Act").ToList();
                        }
                        else if (node is DimensionsNode)
                        {
                            source.DataSource = node.Parameters.Where(param => string.IsNullOrEmpty(param.Formula) && param.Name != "Act").ToList();
                        }
                        else if (node is DimensionNode)
                        {
                            source.DataSource = node.Parameters.Where(param => string.IsNullOrEmpty(param.Formula) && param.Name != "Act").ToList();
                        }
                        else if (node is MacroNode)
                        {
                            // Macros show MPath and Mat when they have a value and no formula,
                            // BPath always, and every non-reserved parameter without a formula.
                            var list = node.Parameters.Where(param => param.Name == "MPath" && !String.IsNullOrEmpty(param.StringValue) && String.IsNullOrEmpty(param.Formula) ||
                                                                      param.Name == "Mat" && !String.IsNullOrEmpty(param.StringValue) && String.IsNullOrEmpty(param.Formula) ||
                                                                      param.Name == "BPath" ||
                                                                      !param.Reserved && string.IsNullOrEmpty(param.Formula)).ToList();
                            // The macro list is built in parameter order, so the last entry is
                            // dropped once MPath is present. This relies on NodeObject.Parameters
                            // keeping a fixed order.
                            if (list.FirstOrDefault(p => p.Name == "MPath") != null)
                            {
                                list.Remove(list.Last());
                            }
                            var bPath = list.FirstOrDefault(p => p.Name == "BPath");
                            if (bPath != null)
                            {
                                // BPath counts as unchanged when its value equals its formula,
                                // with a null formula treated as empty. In that case the last
                                // entry is dropped.
                                if ((bPath.Formula ?? "") == bPath.StringValue)
                                {
                                    list.Remove(list.Last());
                                }
                            }

                            // A macro with nothing left to edit hands the grid to its ComplexNode
                            // parent instead of showing an empty grid.
                            if (list.Count == 0 && treeView.SelectedNode.Parent != null && treeView.SelectedNode.Parent.Tag as ComplexNode != null)
                            {
                                //back to parent
                                treeView.SelectedNode = treeView.SelectedNode.Parent;
                                continue;
                            }
                            else
                            {
                                source.DataSource = list;
                            }
                        }
                        else if (node is ProfilNode)
                        {
                            // Profiles start from Elem, a non-empty Mat, Mir1 and Mir2 when they
                            // have no formula, plus BPath. The rules below then trim this list.
                            var list = node.Parameters.Where(param => ((param.Name == "Elem" || (param.Name == "Mat" && !String.IsNullOrEmpty(param.StringValue)) || param.Name == "Mir1" || param.Name == "Mir2") && String.IsNullOrEmpty(param.Formula)) || param.Name == "BPath")
                                    .ToList();

                            // For profiles, Mat takes precedence over Elem. Elem is kept only when
                            // no Mat row survived and Elem has a value, and BPath is kept only
                            // alongside Mat.
                            var mat = list.FirstOrDefault(p => p.Name == "Mat");
                            var elem = list.FirstOrDefault(p => p.Name == "Elem");
                            if (mat != null && elem != null)
                            {
                                list.Remove(elem);
                            }
                            elem = list.FirstOrDefault(p => p.Name == "Elem");
                            if (elem != null && String.IsNullOrEmpty(elem.StringValue))
                            {
                                list.Remove(elem);
                            }
                            var bPath = list.FirstOrDefault(p => p.Name == "BPath");
                            if (mat == null && bPath != null)
                            {
                                list.Remove(bPath);
                            }
                            source.DataSource = list;
                        }
                        else
                        {
                            // Other nodes show non-reserved parameters without a formula, plus a
                            // fixed set of reserved ones. OfLon is included only in EditVar.
                            source.DataSource = node.Parameters.Where(param => (!param.Reserved || (param.Name == "OfLon" && mode == FormMainModes.EditVar) 
                                                                                    || param.Name == "TipOn" || param.Name == "TipMot" || param.Name == "HC" || param.Name == "OffL" || param.Name == "OffR")
                                                                                && string.IsNullOrEmpty(param.Formula)).ToList();
                        }
                    }
                    else
                    {
                        // In full editing the grid binds the node's own parameter collection, so
                        // edits and row moves change the node directly.
                        source.DataSource = node.Parameters;
                    }

                    // In EditVar and SetVar an empty filtered list pushes selection up one level.
                    // On a root node (Parent null) the loop stops and shows the empty grid.
                    if ((source.DataSource as List<Parameter>).Count == 0 && node.Parent != null)
                    {
                        btnParentNode_Click(btnParentNode, EventArgs.Empty);
                    }
                    else
                    {
                        break;
                    }
                }

                // A tree node without a NodeObject tag clears the grid.
                if (node == null)
                {
                    dataGridView.DataSource = null;
                }
                else
                {
                    if (source != null)
                    {
                        dataGridView.DataSource = source;
                        var columns = dataGridView.Columns;
                        // The first two columns are read-only and grey, so only values and
                        // formulas can be edited in the grid.
                        columns[0].ReadOnly = true;
                        columns[0].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
                        columns[1].ReadOnly = true;
                        columns[1].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);

                        foreach (DataGridViewRow row in dataGridView.Rows)
                        {
                            // Lim rows stay hidden until showLimits is set by btnLimits or by a
                            // pending limit selection. The listed Mat rows and Hig are always
                            // hidden.
                            if (!showLimits && (row.Cells["Name"].Value as string).StartsWith("Lim") 
                                || row.Cells["Name"].Value as string == "MatGer" 
                                || row.Cells["Name"].Value as string == "MatSlt" 
                                || row.Cells["Name"].Value as string == "MatTwM" 
                                || row.Cells["Name"].Value as string == "MatTwS"
                                || row.Cells["Name"].Value as string == "MatBac"
                                || row.Cells["Name"].Value as string == "MatBa2Tk"
                                || row.Cells["Name"].Value as string == "MatBa2Tn")
                            {
                                row.Visible = false;
                            }
                            else if (row.Cells["Name"].Value as string == "Hig")
                            {
                                row.Visible = false;
                            }
                        }

                        //add limit functionality only for elements
                        btnLimits.Visible = node.Parameters.FirstOrDefault(p => p.Name.StartsWith("Lim")) != null;
                    }

                    // Restores the stored column layout after each rebind, then shows numeric
                    // values with at most three decimals.
                    settings.LoadGridSettings(0, dataGridView, false);
                    dataGridView.Columns["Value"].DefaultCellStyle.Format = "0.###";
                    if (dataGridView.Columns["Formula"].Visible)
                    {
                        if (dataGridView.Rows.Count > 0)
                        {
                            dataGridView.CurrentCell = dataGridView.Rows[0].Cells["Formula"];
                        }
                    }
                    if (mode != FormMainModes.EditVar && mode != FormMainModes.SetVar)
                    {
                        // Formulas stay hidden for encrypted nodes, including nodes under an
                        // encrypted parent, unless the EditEncryptedMtsx module is registered. The
                        // delegate also stops the user from unhiding the Formula column through
                        // the column chooser.
                        bool encrypted = node.IsEncryptedOrHasEncryptedParent() && !Global.CopyProtection.IsRegistered(CopyProtectionModules.EditEncryptedMtsx);
                        if (encrypted)
                        {
                            dataGridView.Columns["Formula"].Visible = false;
                            VelraLin.FormGridColumns.AllowShowHiddenColumn = new FormGridColumns.AllowShowHiddenColumnDelegate(c =>
                            {
                                return (c as DataGridViewColumn).DataPropertyName != "Formula";
                            });
                        }
                        else
                        {
                            dataGridView.Columns["Formula"].Visible = true;
                            VelraLin.FormGridColumns.AllowShowHiddenColumn = null;
                        }
                    }
                }

                // Menu items are shown by node type, and the encryption items also by whether the
                // EditEncryptedMtsx module is registered.
                tcMacCopyProtection.Visible = treeView.SelectedNode.Tag as PositionNode != null
                                    && Global.CopyProtection.IsRegistered(CopyProtectionModules.EditEncryptedMtsx);
                tcSaveToMtsx.Visible = !(treeView.SelectedNode.Tag is PositionNode) &&
                    (treeView.SelectedNode.Tag is ComplexNode || treeView.SelectedNode.Tag is MultiplyComplexNode || treeView.SelectedNode.Tag is DrawerComplexNode);
                tcSaveToMtsxEncrypted.Visible = !(treeView.SelectedNode.Tag is PositionNode)
                    && (treeView.SelectedNode.Tag is ComplexNode || treeView.SelectedNode.Tag is MultiplyComplexNode || treeView.SelectedNode.Tag is DrawerComplexNode)
                    && Global.CopyProtection.IsRegistered(CopyProtectionModules.EditEncryptedMtsx);
                tcSetToComplex.Visible = treeView.SelectedNode.Tag is PositionNode;
                // Only a root that is not already a position can be turned into a position.
                tcSetToPositionNode.Visible = !(treeView.SelectedNode.Tag is PositionNode) && treeView.SelectedNode.Level == 0;
                tcAddVariable.Visible = treeView.SelectedNode.Tag is ComplexNode || treeView.SelectedNode.Tag is MacroNode;
                tcChangeElementType.Visible = treeView.SelectedNode.Tag is ElementNode;
                tcChangeComplexType.Visible = treeView.SelectedNode.Tag is ComplexNode;
                tcChangeOperation.Visible = treeView.SelectedNode.Tag is OperationNode;
                tcChangeComplexOperation.Visible = treeView.SelectedNode.Tag is ComplexNode;
                tcConvertToMultiplyComplex.Visible = treeView.SelectedNode.Tag is ComplexNode && !(treeView.SelectedNode.Tag is MultiplyComplexNode);
                tcConvertToComplex.Visible = treeView.SelectedNode.Tag is MultiplyComplexNode;
                tcShowElement.Visible = treeView.SelectedNode.Tag is IEid;
                btnShowElement.Enabled = treeView.SelectedNode.Tag is IEid;
                tcShowCutPlane.Visible = treeView.SelectedNode.Tag is CutNode;
                tcResetPpt.Visible = treeView.SelectedNode.Tag is ProfilNode;
                // Copy, the move items and their separator are hidden for roots; roots are moved
                // and removed through other paths.
                tcCopy.Visible = treeView.SelectedNode.Level > 0;
                tcMoveUp.Visible = treeView.SelectedNode.Level > 0;
                tcMoveDown.Visible = treeView.SelectedNode.Level > 0;
                toolStripMenuItem3.Visible = treeView.SelectedNode.Level > 0;
            }
            finally
            {
                dataGridView.ResumeLayout();
            }
        }

        /// <summary>
        /// Ctrl+Up and Ctrl+Down move a parameter row, Ctrl+Del removes it after a usage check, F8
        /// copies a value down, and Ctrl+E on a Formula cell starts a "[]" reference.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up && e.Control)
            {
                e.Handled = true;
                int rowIndex = dataGridView.CurrentCell.RowIndex;
                int colIndex = dataGridView.CurrentCell.ColumnIndex;
                // Swap and RemoveAt run on node.Parameters using the grid row index, so they
                // assume the grid is bound to the unfiltered list.
                if ((treeView.SelectedNode.Tag as NodeObject).Parameters.Swap(rowIndex, rowIndex - 1))
                {
                    (dataGridView.DataSource as BindingSource).ResetBindings(false);
                    dataGridView.CurrentCell = dataGridView.Rows[rowIndex - 1].Cells[colIndex];
                }
            }
            else if (e.KeyCode == Keys.Down && e.Control)
            {
                e.Handled = true;
                int rowIndex = dataGridView.CurrentCell.RowIndex;
                int colIndex = dataGridView.CurrentCell.ColumnIndex;
                // Swap returns false when the row cannot move, for example at the last row. The
                // current cell then stays where it is.
                if ((treeView.SelectedNode.Tag as NodeObject).Parameters.Swap(rowIndex, rowIndex + 1))
                {
                    (dataGridView.DataSource as BindingSource).ResetBindings(false);
                    dataGridView.CurrentCell = dataGridView.Rows[rowIndex + 1].Cells[colIndex];
                }
            }
            else if (e.KeyCode == Keys.Delete && e.Control)
            {
                e.Handled = true;
                int rowIndex = dataGridView.CurrentCell.RowIndex;
                int colIndex = dataGridView.CurrentCell.ColumnIndex;
                // The parameter is taken from node.Parameters at the grid row index and given the
                // node as its parent before the solver looks for uses.
                Parameter param = (treeView.SelectedNode.Tag as NodeObject).Parameters[rowIndex];
                param.Parent = treeView.SelectedNode.Tag as NodeObject;
                List<string> listPath = new List<string>();
                ParametersSolver.RemoveParameter(param, listPath);
                // The first call with a list only collects the formulas that use the parameter.
                // The call with null performs the removal, and it runs only when nothing uses the
                // parameter or the user confirms.
                if (listPath.Count == 0)
                {
                    ParametersSolver.RemoveParameter(param, null);
                }
                else
                {
                    using (CustomMessageBox frm = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons))
                    {
                        string msg = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.ParamUsed", "Parameter je uporabljen v:");
                        foreach (string s in listPath)
                        {
                            msg += "\n" + s;
                        }
                        msg += "\n" + VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Continue", "Ali želite nadaljevati?");
                        if (listPath.Count > 2)
                        {
                            // The dialog grows 20 px per line for the listed paths plus two text
                            // lines, plus 32 px. Example: 4 paths give 20*6+32 = 152.
                            frm.SetClientSizeHeight = 20 * (listPath.Count + 2) + 32;
                        }
                        frm.Message = msg;     
                        frm.Btn1Text = VelraLin.LanguageSupport.LangSupp.Yes;
                        frm.Btn1Tag = ButtonActions.Yes;
                        frm.Btn2Text = VelraLin.LanguageSupport.LangSupp.No;
                        frm.Btn2Tag = ButtonActions.No;

                        if (frm.ShowDialog() == DialogResult.OK && frm.ButtonAction == ButtonActions.Yes)
                        {
                            ParametersSolver.RemoveParameter(param, null);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // The row is removed from the node only after the solver step ran. Answering No in
                // the dialog returns before this point.
                if ((treeView.SelectedNode.Tag as NodeObject).Parameters.RemoveAt(rowIndex))
                {
                    (dataGridView.DataSource as BindingSource).ResetBindings(false);
                    // After deleting the last row, the current cell moves up one row so that it
                    // stays in range.
                    if (rowIndex == dataGridView.Rows.Count)
                    {
                        rowIndex--;
                    }
                    dataGridView.CurrentCell = dataGridView.Rows[rowIndex].Cells[colIndex];
                }
            }
            else
            {
                // F8 also works on a Value cell that is not in edit mode; inside the editor,
                // currentTextCell_KeyDown handles it.
                if (dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Value" && e.KeyCode == Keys.F8)
                {
                    F8KeyDown();
                }
                if (dataGridView.CurrentCell != null
                    && dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Formula"
                    && e.KeyCode == Keys.E
                    && e.Control)
                {
                    // Without an open editor, Ctrl+E replaces the whole cell with "[]", and the
                    // next KeyUp opens editing with the caret between the brackets.
                    dataGridView.CurrentCell.Value = "[]";
                    carretPosition = 1;
                    initDgvFocus = true;
                }
            }
        }

        /// <summary>
        /// Called each time the grid shows an editor. Only text editors get the key and leave
        /// handlers and the shared context menu.
        /// </summary>
        private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            currentCellTextBox = e.Control as DataGridViewTextBoxEditingControl;
            if (currentCellTextBox != null)
            {
                // The handlers are removed before they are added so that the reused editing
                // control never gets them twice.
                currentCellTextBox.KeyDown -= currentTextCell_KeyDown;
                currentCellTextBox.KeyDown += currentTextCell_KeyDown;
                currentCellTextBox.Leave -= currentCellTextBox_Leave;
                currentCellTextBox.Leave += currentCellTextBox_Leave;
                // The shared context menu strip replaces the text box's default menu while the
                // cell is being edited.
                currentCellTextBox.ContextMenuStrip = mtproContext;
            }
        }

        /// <summary>
        /// Runs when the cell editor loses focus. It saves the caret for later insertions and, for
        /// plain numeric values, evaluates the typed text and corrects its sign, rounding and
        /// range.
        /// </summary>
        void currentCellTextBox_Leave(object sender, EventArgs e)
        {
            DataGridViewTextBoxEditingControl control = (DataGridViewTextBoxEditingControl)sender;
            // The caret is saved before the column check, so Formula cells also keep it for
            // Intellisense and for inserting tree paths.
            carretPosition = control.SelectionStart;
            if (dataGridView.CurrentCell.OwningColumn.DataPropertyName != "Value")
            {
                return;
            }
            Parameter param = GetGridParameter(dataGridView.CurrentCell.RowIndex);
            if (param != null
                && (param as ParFloat) != null
                && string.IsNullOrEmpty(param.Caption)
                && param.Name != "Lay"
                && param.Name != "Grp"
                && param.Name != "ETyp")
            {
                // The same expression evaluation runs when leaving the editor, followed by checks
                // in this order: sign, integer rounding, minimum, maximum. A later step reads
                // control.Text, not the already corrected cell value.
                control.Text = ElvoRix.MTpro.MathParser.ParseDecimalToString(control.Text);
                if (control.Text.StartsWith("-") && !param.AllowNeg)
                {
                    // When negatives are not allowed, a leading minus is removed from the stored
                    // value. Example: "-12" is stored as 12.
                    dataGridView.CurrentCell.Value = control.Text.Remove(0, 1).StrToFloatCC();
                }
                if (param.Integer)
                {
                    // Integer parameters are rounded with Math.Round, which rounds halves to even.
                    // Example: 12.6 becomes 13 and 12.5 becomes 12.
                    dataGridView.CurrentCell.Value = Math.Round(control.Text.StrToFloatCC());
                }
                if (!string.IsNullOrEmpty(param.LimMin))
                {
                    // -99999.9 and 99999.9 are the fallback values for unparsable limit text; if
                    // parsing yields them the limit check is skipped.
                    double minVal = param.LimMin.StrToFloatCC(-99999.9);
                    double currVal = control.Text.StrToFloatCC();
                    if (minVal != -99999.9 && currVal < minVal)
                    {
                        MessageBox.Show(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.LimMin", "Min value is:") + " " + param.LimMin);
                        // Example: with LimMin "18" and a typed 10, a message shows the minimum
                        // and 18 is stored.
                        dataGridView.CurrentCell.Value = minVal;
                    }
                }

                if (!string.IsNullOrEmpty(param.LimMax))
                {
                    double maxVal = param.LimMax.StrToFloatCC(99999.9);
                    double currVal = control.Text.StrToFloatCC();
                    if (maxVal != 99999.9 && currVal > maxVal)
                    {
                        MessageBox.Show(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.LimMax", "Max value is:") + " " + param.LimMax);
                        dataGridView.CurrentCell.Value = maxVal;
                    }
                }
            }
        }

        /// <summary>
        /// Keys inside the cell editor. Ctrl+E inserts "[]" at the caret, '.' and Backspace update
        /// the completion list, and F8 copies the value down.
        /// </summary>
        private void currentTextCell_KeyDown(object sender, KeyEventArgs e)
        {
            if (dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Formula")
            {
                if (e.KeyCode == Keys.E && e.Control) // insert '[' ']'
                {
                    DataGridViewTextBoxEditingControl control = (DataGridViewTextBoxEditingControl)sender;
                    // A local caret shadows the carretPosition field here, so the field keeps its
                    // last saved value.
                    int carretPosition = control.SelectionStart;

                    if (control.SelectionLength > 0)
                    {
                        // With a selection, the whole text is replaced by "[]", and the caret
                        // lands between the brackets.
                        control.Text = control.Text = "[]";
                        carretPosition = 0; // set cursor to the begining
                    }
                    else
                    {
                        // Example: text "A+" with the caret at 2 becomes "A+[]", and the caret
                        // moves to 3, between the brackets.
                        control.Text = control.Text.Insert(carretPosition, "[]");
                    }
                    control.Select(carretPosition + 1, 0);
                }
                else if (e.KeyCode == Keys.OemPeriod) // '.' pressed
                {
                    Intellisense(1);
                }
                else if (e.KeyCode == Keys.Back && listBox.Visible)
                {
                    Intellisense(-1);
                }
            }
            if (dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Value" && e.KeyCode == Keys.F8)
            {
                F8KeyDown();
            }
        }

        /// <summary>
        /// Copies the current cell's value into the same column of the next row, then moves to that
        /// row. An empty or null value is not copied, but the move still happens.
        /// </summary>
        private void F8KeyDown()
        {
            int colCellMMcr, row;
            Point cell = dataGridView.CurrentCellAddress;
            colCellMMcr = cell.X;
            row = dataGridView.CurrentCellAddress.Y;

            // If we have add row at the end of data grid do not copy up down (Datagridview have +1 row - empty)
            if (dataGridView.AllowUserToAddRows)
            {
                // The grid always has AllowUserToAddRows false, so only the else branch runs. F8
                // copies the current value down one row and moves to it, and it is skipped on the
                // last row.
                if (dataGridView.RowCount - 1 != row + 1)
                {
                    // Copy value in next row for additional edit in data grid view
                    dataGridView.CurrentRow.DataGridView.EndEdit();
                    dataGridView.EndEdit();
                    var cm = (CurrencyManager)this.BindingContext[dataGridView.DataSource, dataGridView.DataMember];
                    cm.EndCurrentEdit();
                    if (dataGridView.Rows[row].Cells[dataGridView.Columns[colCellMMcr].Name].Value != null && dataGridView.Rows[row].Cells[dataGridView.Columns[colCellMMcr].Name].Value.ToString() != "")

                        dataGridView.Rows[row + 1].Cells[dataGridView.Columns[colCellMMcr].Name].Value = dataGridView.Rows[row].Cells[dataGridView.Columns[colCellMMcr].Name].Value;
                    dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCell.ColumnIndex, dataGridView.CurrentCell.RowIndex + 1];
                }
            }
            else
            {
                // Example: with 5 rows and the current row at index 3, the value goes to row 4. On
                // row 4, the last one, nothing happens.
                if (dataGridView.RowCount != row + 1)
                {
                    // Copy value in next row for additional edit in data grid view
                    dataGridView.CurrentRow.DataGridView.EndEdit();
                    dataGridView.EndEdit();
                    // The CurrencyManager commit pushes the pending edit into the bound object
                    // before the value is read and copied.
                    var cm = (CurrencyManager)this.BindingContext[dataGridView.DataSource, dataGridView.DataMember];
                    cm.EndCurrentEdit();
                    if (dataGridView.Rows[row].Cells[dataGridView.Columns[colCellMMcr].Name].Value != null && dataGridView.Rows[row].Cells[dataGridView.Columns[colCellMMcr].Name].Value.ToString() != "")

                        dataGridView.Rows[row + 1].Cells[dataGridView.Columns[colCellMMcr].Name].Value = dataGridView.Rows[row].Cells[dataGridView.Columns[colCellMMcr].Name].Value;
                    dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCell.ColumnIndex, dataGridView.CurrentCell.RowIndex + 1];
                }
            }
        }

        /// <summary>
        /// Lists the child nodes and parameters of the node named by the partial path before the
        /// caret, and shows them under the current Formula cell for insertion.
        /// </summary>
        private void Intellisense(int dot)
        {
            if (dataGridView.CurrentCell.OwningColumn.DataPropertyName != "Formula")
            {
                return;
            }
            string text = currentCellTextBox.Text;
            // Without any '[' in the text no reference is being typed, so no list is shown.
            if (text.IndexOf('[') < 0)
            {
                return;
            }
            var cellLoc = dataGridView.GetCellDisplayRectangle(dataGridView.CurrentCell.ColumnIndex, dataGridView.CurrentCell.RowIndex, true);
            listBox.Parent = this;
            listBox.BringToFront();
            listBox.Width = cellLoc.Width;
            // The list's parent is the form, so its position adds up the split container, panel,
            // grid and cell offsets.
            listBox.Left = splitContainer1.Left + splitContainer1.Panel2.Left + dataGridView.Left + cellLoc.Left;
            listBox.Top = splitContainer1.Top + splitContainer1.Panel2.Top + dataGridView.Top + cellLoc.Top + cellLoc.Height;

            NodeObject node = treeView.SelectedNode.Tag as NodeObject;

            carretPosition = currentCellTextBox.SelectionStart;
            // Uses only the text after the last '[' before the caret as the relative path. A dot
            // typed right now is appended, because the key has not yet reached the text; Backspace
            // drops the last character.
            string parameter = currentCellTextBox.Text.Substring(0, carretPosition);
            // Example: text "[.W]+[Korpus" with the caret at the end splits into "", ".W]+" and
            // "Korpus", so "Korpus" is kept. A typed dot makes it "Korpus.".
            var arrTemp = parameter.Split('[');
            parameter = arrTemp[arrTemp.Length - 1]; // last '[' before carret
            if (dot == 1)
                parameter += ".";
            else if (dot == -1 && parameter.Length > 1)
                parameter = parameter.Remove(parameter.Length - 1);
            // The partial path is resolved relative to the selected node. If it resolves to
            // nothing, the method returns and leaves any open list as it was.
            ElvoRix.MTpro.NodeObject workingNode = node.GetRelPathNode(parameter);
            if (workingNode == null)
            {
                return;
            }
            // Child node names come first, then parameter names. Return and click insert the
            // chosen text exactly as listed.
            var nodes = workingNode.Nodes.Select(node2 => node2.Name).ToArray();
            var parameters = workingNode.Parameters.Select(par => par.Name).ToArray();
            listBox.Items.Clear();
            listBox.Items.AddRange(nodes);
            listBox.Items.AddRange(parameters);
            // The list is sized one item taller than its content. If it would pass the form's
            // bottom it is clipped, and if fewer than about 95 px remain it is moved up to show
            // ten items.
            listBox.Height = listBox.ItemHeight * (listBox.Items.Count + 1);
            if (listBox.Top + listBox.Height > this.ClientRectangle.Height)
            {
                // Example at 100%: a top of 400 in a 450 px client leaves 50 px. Since that is at
                // most 95, the list gets ten rows and moves up 147 px.
                listBox.Height = this.ClientRectangle.Height - listBox.Top;
                if (listBox.Height <= Global.DpiRecalc(95))
                {
                    listBox.Height = listBox.ItemHeight * 10;
                    // Moves the list up by seven rows of 21 px, scaled for DPI, so that it fits
                    // when opened near the bottom.
                    listBox.Top = listBox.Top - 7 * Global.DpiRecalc(21);
                }
            }
            listBox.SelectedIndex = 0;
            listBox.Show();

        }

        /// <summary>
        /// Runs before a tree selection changes. With Ctrl held it becomes a path insertion into
        /// the current grid cell.
        /// </summary>
        private void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (isCtrlPressed)
            {
                TreeNode source = e.Node;
                TreeNode target = treeView.SelectedNode;
                // With Ctrl held, clicking another tree node inserts its path relative to the
                // current node at the caret, and the selection is cancelled. initDgvFocus makes
                // KeyUp resume editing at the new caret.
                string relPath = TreeIO.GetRelPath(target, source);
                if (dataGridView.CurrentCell.Value == null)
                {
                    dataGridView.CurrentCell.Value = relPath;
                }
                else
                {
                    // Example: cell "A+" with the caret at 2 and a three-character relative path
                    // gives a five-character text, and the caret moves to 5.
                    dataGridView.CurrentCell.Value = Convert.ToString(dataGridView.CurrentCell.Value).Insert(carretPosition, relPath);
                }
                carretPosition += relPath.Length;
                isCtrlPressed = false;
                initDgvFocus = true;
                // Cancelling keeps the current node selected, so the grid stays on the cell being
                // edited.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Finishes a deferred edit: the grid gets focus, the cell editor opens and the caret is
        /// placed at carretPosition.
        /// </summary>
        private void FormMain_KeyUp(object sender, KeyEventArgs e)
        {
            if (initDgvFocus)
            {
                dataGridView.Focus();
                dataGridView.BeginEdit(false);
                initDgvFocus = false;
                currentCellTextBox.Select(carretPosition, 0);
            }
            // Ctrl counts as released on any key up, not only when Ctrl itself is released.
            isCtrlPressed = false;
        }

        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // e.Label is null when the label edit was cancelled, and the node then keeps its name.
            if (e.Label == null)
                return;
            // Node names are limited to ASCII letters, digits and underscore because they are
            // referenced in formulas. An empty label passes the check but renames nothing.
            var myRegExCheck = new Regex(@"^[a-zA-Z0-9_]*$");
            // The pattern allows an empty string, so an empty label passes this check and is
            // filtered out by the length test below.
            if (!myRegExCheck.IsMatch(e.Label))
            {
                string s = LangSupp.Data.LoadString("Msg.IllegalCharacters", "Vpisana šifra {0} vsebuje nedovoljene znake. Dovoljeni so samo črke angleške abecede, številke in podčrtaj.");
                MessageBoxes.ShowInfo(String.Format(s, e.Label));
                e.CancelEdit = true;
                return;
            }
            // Re-enables tree Delete once a rename is committed; BeforeLabelEdit disables it so
            // that Del inside the label editor does not delete the node.
            disableDelete = false;
            if (e.Label.Length > 0)
            {
                // References in formulas across the whole root are rewritten before the name
                // changes, so the old name can still be matched.
                ParametersSolver.RenamePartsInFormulas(e.Node.Tag as NodeObject, e.Label, (e.Node.Tag as NodeObject).Root);
                (e.Node.Tag as NodeObject).Name = e.Label;
            }
        }

        private void treeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            disableDelete = true;
        }


        /// <summary>
        /// Saves the selected subtree as a macro file. An existing file's description is read first
        /// and written again with the new content.
        /// </summary>
        private void tcSaveToMtsx_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null)
                return;

            dataGridView.EndEdit();
            TreeNode treeNode = treeView.SelectedNode;
            string description = "";
            var dialog = new SaveFileDialog();
            dialog.Filter = "Mtsx files (*.mtsx)|*.mtsx";
            dialog.InitialDirectory = Global.Params.MtsxPath;
            // After a drop, the dropped file is proposed, so an edited macro can be saved back
            // over the file it came from.
            if (!String.IsNullOrEmpty(lastDragMtsx))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(lastDragMtsx);
                dialog.FileName = Path.GetFileName(lastDragMtsx);
            }
            else
            {
                dialog.FileName = treeNode.Text + ".mtsx";
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(dialog.FileName))
                {
                    // Reading the description before writing means overwriting a file keeps its
                    // description text.
                    description = Mtsx.GetDescription(dialog.FileName);
                }
                var macroPersist = treeNode.Tag as NodeObject;
                // The node is detached from its parent before writing so that it is saved as a
                // standalone root. The link is restored once the file is written.
                var persistParent = macroPersist.Parent;
                macroPersist.Parent = null;
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.EditEncryptedMtsx))
                {
                    // With the encryption module registered, a plain save clears CPmodul, so the
                    // file is written unencrypted.
                    macroPersist.CPmodul = 0;
                }
                TreeIO.WriteToMtsxFile(dialog.FileName, macroPersist, description);
                macroPersist.Parent = persistParent;
                // Compares the tab's Name, which is the top-level folder, with the immediate
                // parent folder of the file. A save into a subfolder therefore does not refresh
                // the strip.
                if (tabFolders.SelectedTab.Name == Path.GetFileName(Path.GetDirectoryName(dialog.FileName)))
                {
                    LoadMtsxFiles();
                }
            }
        }

        /// <summary>
        /// Saves the subtree with a copy protection module the user picks, stored in CPmodul.
        /// Unlike the plain save, the node keeps its parent link while writing, and CPmodul stays
        /// set afterwards.
        /// </summary>
        private void tcSaveToMtsxEncrypted_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null)
                return;

            dataGridView.EndEdit();
            TreeNode treeNode = treeView.SelectedNode;

            CopyProtectionModules module;
            using (var frm = new FormNewCombobox())
            {
                frm.FormText = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.SelectModule", "Select copy protection module");
                frm.MarkText = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.LblModule", "Modul:");
                frm.FixedSelection = true;
                // Only modules with values above 100 are offered for protection. If preselecting
                // the current module fails, the exception is swallowed.
                frm.Source = Enum.GetValues(typeof(CopyProtectionModules)).Cast<CopyProtectionModules>().Where(i => (int)i > 100).Select(i => Enum.GetName(typeof(CopyProtectionModules), i)).ToList();
                try
                {
                    // Tries to preselect the node's current module in the list.
                    frm.SelectValue = Enum.GetName(typeof(CopyProtectionModules), (CopyProtectionModules)(treeNode.Tag as NodeObject).GetFirstValidCPmodule());
                }
                catch
                {
                }
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Enum.Parse turns the chosen name back into the module value.
                    module = (CopyProtectionModules)Enum.Parse(typeof(CopyProtectionModules), frm.SelectedText);
                }
                else
                {
                    return;
                }
            }
            string description = "";
            var dialog = new SaveFileDialog();
            dialog.Filter = "Mtsx files (*.mtsx)|*.mtsx";
            dialog.InitialDirectory = Global.Params.MtsxPath;
            if (!String.IsNullOrEmpty(lastDragMtsx))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(lastDragMtsx);
                dialog.FileName = Path.GetFileName(lastDragMtsx);
            }
            else
            {
                dialog.FileName = treeNode.Text + ".mtsx";
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(dialog.FileName))
                {
                    description = Mtsx.GetDescription(dialog.FileName);
                }
                (treeNode.Tag as NodeObject).CPmodul = (int)module;
                // The file is written with the module set on the node, and the description is kept
                // as in the plain save.
                TreeIO.WriteToMtsxFile(dialog.FileName, treeNode.Tag as NodeObject, description);

                if (tabFolders.SelectedTab.Name == Path.GetFileName(Path.GetDirectoryName(dialog.FileName)))
                {
                    LoadMtsxFiles();
                }
            }
        }

        private void tcMacCopyProtection_Click(object sender, EventArgs e)
        {
            // cp holds the node's current module; zero means none is set.
            CopyProtectionModules module;
            TreeNode treeNode = treeView.SelectedNode;
            int cp = (treeNode.Tag as NodeObject).CPmodul;
            // When a module is set, it is cleared; otherwise the user picks one. Either way the
            // macro is redrawn through btnDraw, which closes the dialog.
            if (cp != 0)
            {
                (treeNode.Tag as NodeObject).CPmodul = 0;
                btnDraw.PerformClick();
                // btnDraw has already set DialogResult. The form closes after this handler
                // returns, so the message appears while it is still open.
                MessageBox.Show(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.EncryptionRemoved!", "Encryption is removed!"));
                return;
            }
            using (var frm = new FormNewCombobox())
            {
                frm.FormText = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.SelectModule", "Select copy protection module");
                frm.MarkText = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.LblModule", "Modul:");
                frm.FixedSelection = true;
                frm.Source = Enum.GetValues(typeof(CopyProtectionModules)).Cast<CopyProtectionModules>().Where(i => (int)i > 100).Select(i => Enum.GetName(typeof(CopyProtectionModules), i)).ToList();
                try
                {
                    frm.SelectValue = Enum.GetName(typeof(CopyProtectionModules), (CopyProtectionModules)(treeNode.Tag as NodeObject).GetFirstValidCPmodule());
                }
                catch
                {
                }
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    module = (CopyProtectionModules)Enum.Parse(typeof(CopyProtectionModules), frm.SelectedText);
                    (treeNode.Tag as NodeObject).CPmodul = (int)module;
                    btnDraw.PerformClick();
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces a position root with a complex level of the same name. The new node takes over
        /// the macro entry, children, W, D and H values and non-reserved parameters. Child formulas
        /// are rewritten to refer to the new parent.
        /// </summary>
        private void tcSetToComplex_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null)
                return;

            dataGridView.EndEdit();
            TreeNode element = treeView.SelectedNode;
            var parent = element.Tag as PositionNode;
            if (parent == null)
                return;
            // All other attributes changes to default by creating new ComplexNode (no copy of PositionNode parameters)
            var complexMacro = new ComplexNode(parent.Name);
            complexMacro.Version = NodeObject.CurrentVersion;
            complexMacro.MTproMac = parent.MTproMac;
            complexMacro.Nodes = parent.Nodes;
            complexMacro.W.Value = parent.W.Value;
            complexMacro.D.Value = parent.D.Value;
            complexMacro.H.Value = parent.H.Value;
            complexMacro.Parameters.AddRange(parent.Parameters.Where(p => !p.Reserved).ToList());
            // In each direct child's X, Y, Z, L and W formulas, POSW, POSD and POSH become the
            // parent references [.W], [.D] and [.H].
            foreach (var node in complexMacro.Nodes)
            {
                ReplacePOSXinFormula(node, "X");
                ReplacePOSXinFormula(node, "Y");
                ReplacePOSXinFormula(node, "Z");
                ReplacePOSXinFormula(node, "L");
                ReplacePOSXinFormula(node, "W");
            }
            // The tree node is kept and only its Tag and icons change, so its position and
            // children in the tree stay the same.
            element.Tag = complexMacro;
            element.ImageIndex = complexMacro.ImageIndex;
            element.SelectedImageIndex = complexMacro.ImageIndex;
            // The macro entry is pointed at the new node and the children are re-parented; without
            // this, later lookups through MTproMac or Parent still reach the old node.
            complexMacro.MTproMac.NodeData = complexMacro;
            foreach (var node in complexMacro.Nodes)
            {
                node.Parent = complexMacro;
            }
            // Calls AfterSelect directly to rebuild the grid and menus, since the selected tree
            // node itself does not change.
            treeView_AfterSelect(null, null);
        }

        /// <summary>
        /// The reverse conversion: a complex root becomes a position and also keeps LastEid.
        /// Formulas are not rewritten back to POSW, POSD and POSH.
        /// </summary>
        private void tcSetToPositionNode_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null)
                return;

            dataGridView.EndEdit();
            TreeNode element = treeView.SelectedNode;
            var parent = element.Tag as ComplexNode;
            if (parent == null)
                return;
            // All other attributes changes to default by creating new PositionNode (no copy of ComplexNode parameters)
            var posMacro = new PositionNode(parent.Name);
            posMacro.Version = NodeObject.CurrentVersion;
            posMacro.MTproMac = parent.MTproMac;
            posMacro.Nodes = parent.Nodes;
            posMacro.W.Value = parent.W.Value;
            posMacro.D.Value = parent.D.Value;
            posMacro.H.Value = parent.H.Value;
            // LastEid is carried over so that the new position continues the existing element
            // numbering.
            posMacro.LastEid = parent.LastEid;
            posMacro.Parameters.AddRange(parent.Parameters.Where(p => !p.Reserved).ToList());
            element.Tag = posMacro;
            element.ImageIndex = posMacro.ImageIndex;
            element.SelectedImageIndex = posMacro.ImageIndex;
            posMacro.MTproMac.NodeData = posMacro;
            foreach (var node in posMacro.Nodes)
            {
                node.Parent = posMacro;
            }
            treeView_AfterSelect(null, null);
        }

        /// <summary>
        /// Example: the formula "POSW-36" becomes "[.W]-36". A missing parameter, or one without a
        /// formula, is left alone.
        /// </summary>
        private static void ReplacePOSXinFormula(NodeObject n, string par)
        {
            if (n.Parameters[par] != null)
            {
                if (!string.IsNullOrEmpty(n.Parameters[par].Formula))
                {
                    n.Parameters[par].Formula = n.Parameters[par].Formula.Replace("POSW", "[.W]");
                    n.Parameters[par].Formula = n.Parameters[par].Formula.Replace("POSD", "[.D]");
                    n.Parameters[par].Formula = n.Parameters[par].Formula.Replace("POSH", "[.H]");
                }
            }
        }

        /// <summary>
        /// Only records the action and closes the dialog.
        /// </summary>
        private void tcSelectMacro_Click(object sender, EventArgs e)
        {
            FormAction = FormMainActions.SelectMacro;
            this.DialogResult = DialogResult.OK;
        }

        private void tcSelectElement_Click(object sender, EventArgs e)
        {
            FormAction = FormMainActions.SelectElement;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The toolbar button does the same as the context menu item.
        /// </summary>
        private void btnSelectElement_Click(object sender, EventArgs e)
        {
            tcSelectElement_Click(null, null);
        }

        /// <summary>
        /// Stores the selected path and object, then closes with ShowElement. A tree node without a
        /// NodeObject does nothing.
        /// </summary>
        private void tcShowElement_Click(object sender, EventArgs e)
        {
            SelectedElementFullPath = treeView.SelectedNode.FullPath;
            SelectedNode = treeView.SelectedNode.Tag as NodeObject;
            if (SelectedNode == null)
                return;

            FormAction = FormMainActions.ShowElement;
            this.DialogResult = DialogResult.OK;
        }

        private void btnShowElement_Click(object sender, EventArgs e)
        {
            tcShowElement_Click(null, null);
        }

        /// <summary>
        /// Works like tcShowElement_Click but closes with ShowCutPlane. The menu item is shown only
        /// for cut nodes.
        /// </summary>
        private void tcShowCutPlane_Click(object sender, EventArgs e)
        {
            SelectedElementFullPath = treeView.SelectedNode.FullPath;
            SelectedNode = treeView.SelectedNode.Tag as NodeObject;
            if (SelectedNode == null)
                return;

            FormAction = FormMainActions.ShowCutPlane;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Calls SetPpt(false) on the selected profile, then makes the grid read the values again.
        /// </summary>
        private void tcResetPpt_Click(object sender, EventArgs e)
        {
            var prof = treeView.SelectedNode.Tag as ProfilNode;
            prof.SetPpt(false);
            (dataGridView.DataSource as BindingSource).ResetBindings(false);
        }

        /// <summary>
        /// Closes with HideForm.
        /// </summary>
        private void tbHideForm_Click(object sender, EventArgs e)
        {
            FormAction = FormMainActions.HideForm;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds each parameter picked in FormParameters through the grid's binding source.
        /// Parameters for which IndexOf finds a match in the node are reported and skipped.
        /// </summary>
        private void tcAddVariable_Click(object sender, EventArgs e)
        {
            NodesParameters parameters = (treeView.SelectedNode.Tag as NodeObject).Parameters;
            if (parameters == null)
            {
                return;
            }
            using (var frm = new FormParameters(true, null))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    foreach (Parameter param in frm.ListParameter)
                    {
                        // IndexOf on the node's collection decides what counts as a duplicate.
                        if (parameters.IndexOf(param) == -1)
                        {
                            (dataGridView.DataSource as BindingSource).Add(param);
                        }
                        else
                        {
                            MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormMain.Variable", "Spremenljivka") + " " + param.Name + " "
                            + VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FormMain.VariableExist", "že obstaja, zato ne bo dodana!"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The enum value is passed as the list index and read back the same way, so the dialog's
        /// order must match ElementTypes.
        /// </summary>
        private void tcChangeElementType_Click(object sender, EventArgs e)
        {
            using (var frm = new FormSelectEnum(FormSelectEnumModes.ElementType))
            {
                var node = treeView.SelectedNode.Tag as ElementNode;
                if (node == null)
                    return;

                // The current type is preselected in the dialog.
                frm.SelectedIndex = (int)node.Type;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    node.Type = (ElementTypes)frm.SelectedIndex;
                    (dataGridView.DataSource as BindingSource).ResetBindings(false);
                }
            }
        }

        private void tcChangeComplexType_Click(object sender, EventArgs e)
        {
            using (var frm = new FormSelectEnum(FormSelectEnumModes.ComplexType))
            {
                var node = treeView.SelectedNode.Tag as ComplexNode;
                if (node == null)
                    return;

                frm.SelectedIndex = (int)node.Type;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    node.Type = (ComplexTypes)frm.SelectedIndex;
                }
            }
        }

        private void tcChangeOperation_Click(object sender, EventArgs e)
        {
            using (var frm = new FormSelectEnum(FormSelectEnumModes.Operation))
            {
                var node = treeView.SelectedNode.Tag as OperationNode;
                if (node == null)
                    return;

                frm.SelectedIndex = (int)node.Operation;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    node.Operation = (Operations)frm.SelectedIndex;
                    // The tree icon depends on the operation, so it is updated together with it.
                    treeView.SelectedNode.ImageIndex = node.ImageIndex;
                    treeView.SelectedNode.SelectedImageIndex = node.ImageIndex;
                }
            }
        }

        private void tcChangeComplexOperation_Click(object sender, EventArgs e)
        {
            using (var frm = new FormSelectEnum(FormSelectEnumModes.ComplexOperation))
            {
                var node = treeView.SelectedNode.Tag as ComplexNode;
                if (node == null)
                    return;

                frm.SelectedIndex = (int)node.Operation;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    node.Operation = (ComplexOperations)frm.SelectedIndex;
                }
            }
        }

        private void tcConvertToMultiplyComplex_Click(object sender, EventArgs e)
        {
            var complexNode = treeView.SelectedNode.Tag as ComplexNode;
            if (complexNode == null) return;

            // The multiply node is built from the complex node, and then the children are appended
            // to it.
            var multiplyNode = new MultiplyComplexNode(complexNode);
            var index = complexNode.Parent.Nodes.IndexOf(complexNode);
            // The node is swapped in its parent's list at the same index so that sibling order,
            // and any order-based evaluation, is preserved.
            complexNode.Parent.Nodes[index] = multiplyNode;
            multiplyNode.Nodes.AddRange(complexNode.Nodes);

            // Assigning a new, unattached TreeNode as SelectedNode leaves the visible tree
            // unchanged. Only Tag and image are updated on whatever node ends up selected.
            treeView.SelectedNode = multiplyNode.ToTreeNode();
            treeView.SelectedNode.Tag = multiplyNode;
            treeView.SelectedNode.ImageIndex = multiplyNode.ImageIndex;
            treeView.SelectedNode.SelectedImageIndex = multiplyNode.ImageIndex;
            treeView_AfterSelect(null, null);
        }

        /// <summary>
        /// The reverse of the multiply conversion: ToComplexNode creates the node, which takes the
        /// same index in the parent's list, and the children are appended.
        /// </summary>
        private void tcConvertToComplex_Click(object sender, EventArgs e)
        {
            var multiplyNode = treeView.SelectedNode.Tag as MultiplyComplexNode;
            if (multiplyNode == null) return;

            var complexNode = multiplyNode.ToComplexNode();
            var index = multiplyNode.Parent.Nodes.IndexOf(multiplyNode);
            multiplyNode.Parent.Nodes[index] = complexNode;
            complexNode.Nodes.AddRange(multiplyNode.Nodes);

            treeView.SelectedNode = complexNode.ToTreeNode();
            treeView.SelectedNode.Tag = complexNode;
            treeView.SelectedNode.ImageIndex = complexNode.ImageIndex;
            treeView.SelectedNode.SelectedImageIndex = complexNode.ImageIndex;
            treeView_AfterSelect(null, null);
        }

        /// <summary>
        /// Copies the full paths of every selected node into clipboard text. tcPaste_Click and the
        /// menu's Opening handler read that text back.
        /// </summary>
        private void tcCopy_Click(object sender, EventArgs e)
        {
            // Clearing Ctrl here means the Ctrl+C shortcut does not leave the next tree click in
            // path-insertion mode.
            isCtrlPressed = false;
            if (treeView.SelectedNode == null)
            {
                return;
            }
            string nodeTag = string.Empty;
            foreach (TreeNode tn in treeView.SelectedNodes)
            {
                if (string.IsNullOrEmpty(nodeTag))
                {
                    nodeTag = tn.FullPath;
                }
                else
                {
                    nodeTag += Environment.NewLine + tn.FullPath;
                }
            }
            // The clipboard holds "copy:" or "cut:" followed by the full paths of the nodes, one
            // per line. The paste handler only acts on these two prefixes.
            Clipboard.SetText("copy:" + nodeTag);
            tcPaste.Enabled = true;
        }

        /// <summary>
        /// Cut records only the primary selected node, even when several nodes are selected.
        /// </summary>
        private void tcCut_Click(object sender, EventArgs e)
        {
            isCtrlPressed = false;
            if (treeView.SelectedNode == null)
            {
                return;
            }
            Clipboard.SetText("cut:" + treeView.SelectedNode.FullPath);
            tcPaste.Enabled = true;
        }
        /// <summary>
        /// Pastes each node path from the clipboard as a clone under the selected node. For a cut,
        /// the source is then removed.
        /// </summary>
        private void tcPaste_Click(object sender, EventArgs e)
        {
            isCtrlPressed = false;
            string sNodePath = Clipboard.GetText();
            if (string.IsNullOrWhiteSpace(sNodePath))
            {
                return;
            }
            bool cutPasteNode = false;
            if (sNodePath.StartsWith("cut:"))
            {
                cutPasteNode = true;
                // Example: "cut:Pos1.Korpus01" leaves "Pos1.Korpus01", which TreeIO resolves
                // against the tree using its '.' separator.
                sNodePath = sNodePath.Substring(4);
            }
            else if (sNodePath.StartsWith("copy:"))
            {
                cutPasteNode = false;
                sNodePath = sNodePath.Substring(5);
            }
            else
            {
                return;
            }

            List<string> nodePaths = new List<string>();
            if (!sNodePath.Contains(Environment.NewLine))
            {
                nodePaths.Add(sNodePath);
            }
            else
            {
                // Splits on CRLF, which matches Environment.NewLine used by copy on Windows.
                foreach (string s in System.Text.RegularExpressions.Regex.Split(sNodePath, "\r\n"))
                {
                    nodePaths.Add(s);
                }
            }

            foreach (string path in nodePaths)
            {
                TreeNode collectedNode = TreeIO.GetFullPathNode(treeView, path);
                // An unresolved path stops the whole paste, leaving earlier paths already pasted.
                if (collectedNode == null || collectedNode.Tag == null)
                {
                    return;
                }
                string actFullPath = collectedNode.FullPath;
                // The source node's object is cloned, and the clone goes under the selected node's
                // object.
                var node = (collectedNode.Tag as NodeObject).Clone();
                var parent = treeView.SelectedNode.Tag as NodeObject;
                // Add may return a different instance, for example one renamed to avoid a
                // duplicate, so the returned node is the one used from here on.
                node = parent.Nodes.Add(node, false);
                if (node as IEid != null)
                {
                    // Only a cut keeps the element id; a copy keeps the new one.
                    if (cutPasteNode)
                        (node as IEid).Eid = (collectedNode.Tag as IEid).Eid;
                }
                string actNodeName = node.Name;
                // The new tree node is built from the added object with all its children. Its icon
                // is set from the object's ImageIndex.
                int ind = treeView.SelectedNode.Nodes.Add(node.ToTreeNodeRecursive());
                TreeNode newNode = treeView.SelectedNode.Nodes[ind];
                newNode.ImageIndex = node.ImageIndex;
                newNode.SelectedImageIndex = node.ImageIndex;
                // For operations, macros, complexes and elements the user chooses between keeping
                // references to the source and rewriting them. Other node types always get their
                // formulas rewritten.
                bool dialogKeepLinks = (node as OperationNode != null) || (node as MacroNode != null) || (node as ComplexNode != null) || (node as ElementNode != null);
                if (dialogKeepLinks)
                {
                    DialogResult dialog = MessageBoxes.ShowYesNo(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.KeepLinks", "Ali želi obdržati povezave na izhodiščne elemente?"));
                    if (dialog == DialogResult.No)
                    {
                        string buffer = node.Name;
                        node.Name = actNodeName;
                        node.Rename(buffer);
                    }
                    else
                    {
                        // Answering Yes clears the flag, which means formulas are rewritten to
                        // point at the pasted copy. Answering No renames the copy back from the
                        // source name and skips the rewrite.
                        dialogKeepLinks = false;
                    }
                }
                if (!dialogKeepLinks)
                {
                    // Formulas in the pasted subtree are updated against the source path. Then
                    // each child of the clone is updated against the source node.
                    ParametersSolver.UpdatePartsInFormulasOnPaste(node, actFullPath);
                    var oldParent = collectedNode.Tag as NodeObject;
                    if (node.Nodes.Count > 0)
                    {
                        foreach (NodeObject n in node.Nodes)
                        {
                            ParametersSolver.UpdatePartsInFormulasOnReplaceNode(oldParent, node, n);
                        }
                    }
                    if (cutPasteNode)
                    {
                        ParametersSolver.UpdatePartsInFormulasOnReplaceNode(oldParent, node);
                        // For a cut, references to the old node are redirected before it is
                        // removed from both the model and the tree.
                        oldParent.Remove(true);
                        collectedNode.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the node followed by all its descendants in pre-order. Example: A with children
        /// B (which has child C) and D gives A, B, C, D.
        /// </summary>
        private List<TreeNode> GetTreeSubNodes(TreeNode node)
        {
            var list = new List<TreeNode>();
            GetTreeSubNodesRecursive(list, node);
            return list;
        }

        private void GetTreeSubNodesRecursive(List<TreeNode> list, TreeNode node)
        {
            list.Add(node);
            foreach (TreeNode n in node.Nodes)
            {
                GetTreeSubNodesRecursive(list, n);
            }
        }

        /// <summary>
        /// Does nothing while a label is being edited, so Del inside the rename box does not delete
        /// the node.
        /// </summary>
        private void tcDelete_Click(object sender, EventArgs e)
        {
            if (this.disableDelete)
                return;

            TreeNode node = treeView.SelectedNode;
            if (node == null)
            {
                return;
            }
            // Deleting a root also deletes its macro in the host, removes it from the list and
            // redraws. Only the selected root is removed, not the whole multi-selection.
            if (node.Parent == null)
            {
                // A root with a macro deletes that macro in the host and removes it from
                // MTproMacList. A root without a macro is only removed from the tree.
                if ((node.Tag as NodeObject).MTproMac != null)
                {
                    (node.Tag as NodeObject).MTproMac.DeleteMacro();
                    MTproMacList.Remove((node.Tag as NodeObject).MTproMac);
                    AlsaZo.Megacad.Redraw();
                }
                treeView.Nodes.Remove(node);
                return;
            }

            // For each selected node, the model objects of its whole subtree are removed, then the
            // tree node.
            for (int i = 0; i < treeView.SelectedNodes.Count; i++)
            {
                var tn = treeView.SelectedNodes[i] as TreeNode;
                var nodes = GetTreeSubNodes(tn); // Delete subtree

                // The subtree is removed from the model from the leaves up, so no child is removed
                // after its parent.
                nodes.Reverse();
                foreach (var overlap in nodes)
                {
                    (overlap.Tag as NodeObject).Remove(true);
                }

                tn.Remove();
            }
        }

        /// <summary>
        /// Moves the selected tree node one place up among its siblings; tcMoveDown_Click uses +1
        /// to move down.
        /// </summary>
        private void tcMoveUp_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null) return;

            TreeIO.MoveTreeNodeSibling(treeView.SelectedNode, -1);
        }

        private void tcMoveDown_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null) return;

            TreeIO.MoveTreeNodeSibling(treeView.SelectedNode, 1);
        }

        #endregion

        #region Miscellaneous
        /// <summary>
        /// Colours every node in every root by its Act and T parameters.
        /// </summary>
        private void SetBackColorForInactiveNodesTree()
        {
            foreach (TreeNode node in this.treeView.Nodes)
            {
                SetBackColorForInactiveNodes(node);
            }
        }

        private void SetBackColorForInactiveNodes(TreeNode node)
        {
            SetBackColorForInactiveNode(node);
            foreach (TreeNode n in node.Nodes)
            {
                SetBackColorForInactiveNode(n);
                SetBackColorForInactiveNodes(n);
            }
        }

        /// <summary>
        /// Nodes without a NodeObject tag, or without an Act float parameter, keep their current
        /// colour.
        /// </summary>
        private void SetBackColorForInactiveNode(TreeNode node)
        {
            var nodeObj = node.Tag as NodeObject;
            if(nodeObj == null)
            {
                return;
            }
            var act = nodeObj.Parameters["Act"] as ParFloat;
            if (act == null)
            {
                return;
            }
            var t = nodeObj.Parameters["T"] as ParFloat;
            // Act 0 marks the node inactive in red-orange. Otherwise a T of 0 marks it orange.
            if (act.Value == 0)
            {
                node.BackColor = Color.OrangeRed;
            }
            else if (t != null && t.Value == 0)
            {
                node.BackColor = Color.Orange;
            }
            else
            {
                node.BackColor = treeView.BackColor;
            }
        }

        #endregion

        /// <summary>
        /// Entering a row shows its parameter in the preview. A header row, with index -1, passes
        /// null.
        /// </summary>
        private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            formF11.LoadData(GetGridParameter(e.RowIndex));
        }

        /// <summary>
        /// Hovering a cell shows the same preview, and dataGridView_CellMouseLeave clears it.
        /// </summary>
        private void dataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            formF11.LoadData(GetGridParameter(e.RowIndex));
        }

        private void dataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            formF11.ClearData();
        }

        /// <summary>
        /// Affects display only. It changes the shown text and colour of Value cells and never the
        /// stored value.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == dataGridView.Columns["Value"].Index)
            {
                // Only numeric values are formatted here. Text values are displayed as they are.
                object val = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val is double || val is int)
                {
                    Parameter param = GetGridParameter(e.RowIndex);
                    if (param != null)
                    {
                        if (param.Name == "Lay" || param.Name == "Grp")
                        {
                            if (Megacad.Call.IsInvalidAttribute(Convert.ToUInt32(val)))
                            {
                                // Layer and group numbers the host rejects are masked as "###"
                                // rather than shown.
                                e.Value = "###";
                                e.FormattingApplied = true;
                            }
                        }
                        else if (param.Name == "ETyp")
                        {
                            uint elemType = Convert.ToUInt32(val);
                            // The element type code is shown by its enum description and styled
                            // like a choice field.
                            e.Value = Enum.GetName(typeof(ElementTypes), (ElementTypes)(int)elemType).GetDescription().ToString();
                            e.FormattingApplied = true;
                            e.CellStyle.BackColor = SystemColors.ButtonFace;
                        }
                        else if (!string.IsNullOrEmpty(param.Caption))
                        {
                            // Example: caption "No/Yes" with value 1 shows "Yes". Value 5 shows 5
                            // but still gets the grey choice colour.
                            string[] arr = param.Caption.Split('/');
                            uint val2 = Convert.ToUInt32(val);
                            // Values outside the caption range are shown as the raw number. The
                            // grey background marks any parameter with two or more captions as a
                            // choice field.
                            if (val2 < arr.Length)
                            {
                                e.Value = arr[val2];
                                e.FormattingApplied = true;
                            }
                            if (arr.Length >= 2)
                            {
                                e.CellStyle.BackColor = SystemColors.ButtonFace;
                            }
                        }
                        else if (param.Name.StartsWith("Lim"))
                        {
                            // Lim cells get the limiting element's full path as their tooltip. Any
                            // conversion or lookup failure is ignored.
                            DataGridViewCell cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            try
                            {
                                var eid = Convert.ToUInt32(e.Value);
                                var macro = (this.treeView.SelectedNode.Tag as NodeObject).Root.MTproMac;
                                if (macro != null)
                                {
                                    var node = macro.NodeData.GetNode(eid) as ElementNode;
                                    if (node != null)
                                    {
                                        cell.ToolTipText = node.FullPath;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A single click on a Value cell. ETyp, and captions with three or more entries, open the
        /// pick list. Captions with exactly two entries toggle.
        /// </summary>
        private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex != dataGridView.Columns["Value"].Index)
            {
                return;
            }
            Parameter param = GetGridParameter(e.RowIndex);
            if (param != null && param as ParFloat != null)
            {
                if (param.Name == "ETyp")
                {
                    // Localized element type names are listed in enum order, so the selected index
                    // is the stored value.
                    var caption2 = Enum.GetNames(typeof(ElementTypes)).GetLocalizedNames().ToArray();

                    var cellLoc = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    listBox.Parent = this;
                    listBox.BringToFront();
                    listBox.Width = cellLoc.Width;
                    listBox.Left = splitContainer1.Left + splitContainer1.Panel2.Left + dataGridView.Left + cellLoc.Left;
                    listBox.Top = splitContainer1.Top + splitContainer1.Panel2.Top + dataGridView.Top + cellLoc.Top + cellLoc.Height;
                    listBox.Items.Clear();
                    listBox.Items.AddRange(caption2);
                    listBox.Height = listBox.ItemHeight * (listBox.Items.Count + 1);
                    if (listBox.Top + listBox.Height > this.ClientRectangle.Height)
                    {
                        listBox.Height = this.ClientRectangle.Height - listBox.Top;
                    }
                    // An out-of-range current value preselects the first entry.
                    int value = Convert.ToInt32(dataGridView.CurrentCell.Value);
                    if (value < listBox.Items.Count)
                    {
                        listBox.SelectedIndex = value;
                    }
                    else
                    {
                        listBox.SelectedIndex = 0;
                    }
                    listBox.Show();
                    dataGridView.EndEdit();
                }
                else
                {
                    // A null caption splits into one entry, so neither the list nor the toggle
                    // applies.
                    string[] caption = (param.Caption ?? "").Split('/');
                    if (caption.Length > 2)
                    {
                        var cellLoc = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                        listBox.Parent = this;
                        listBox.BringToFront();
                        listBox.Width = cellLoc.Width;
                        listBox.Left = splitContainer1.Left + splitContainer1.Panel2.Left + dataGridView.Left + cellLoc.Left;
                        listBox.Top = splitContainer1.Top + splitContainer1.Panel2.Top + dataGridView.Top + cellLoc.Top + cellLoc.Height;
                        listBox.Items.Clear();
                        listBox.Items.AddRange(caption);
                        listBox.Height = listBox.ItemHeight * (listBox.Items.Count + 1);
                        if (listBox.Top + listBox.Height > this.ClientRectangle.Height)
                        {
                            listBox.Height = this.ClientRectangle.Height - listBox.Top;
                        }
                        int value = Convert.ToInt32(dataGridView.CurrentCell.Value);
                        if (value < listBox.Items.Count)
                        {
                            listBox.SelectedIndex = value;
                        }
                        else
                        {
                            listBox.SelectedIndex = 0;
                        }
                        listBox.Show();
                        dataGridView.EndEdit();
                    }
                    else if (caption.Length > 1)
                    {
                        double value = Convert.ToDouble(dataGridView.CurrentCell.Value);
                        // A single click on a two-entry caption cycles the value the same way.
                        // Three or more entries open the pick list instead.
                        value = (value + 1) % caption.Length;
                        dataGridView.CurrentCell.Value = value;
                        dataGridView.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// A mouse pick from the list. It applies the same choice as Return in ProcessCmdKey,
        /// except for the caret shift noted below.
        /// </summary>
        private void listBox_Click(object sender, EventArgs e)
        {
            if (dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Value")
            {
                dataGridView.CurrentCell.Value = (double)listBox.SelectedIndex;
            }
            else if (dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Formula")
            {
                string cellValue = (string)dataGridView.CurrentCell.Value;
                string itemValue2 = (string)listBox.SelectedItem;
                // Inserts at the stored caret, without the +1 shift used on Return.
                cellValue = cellValue.Insert(carretPosition, itemValue2);
                carretPosition += itemValue2.Length;
                dataGridView.CurrentCell.Value = cellValue;
            }
            listBox.Hide();
            if (dataGridView.CurrentCell.OwningColumn.DataPropertyName == "Formula")
            {
                dataGridView.Focus();
                dataGridView.BeginEdit(false);
                currentCellTextBox.Select(carretPosition, 0);
            }
        }

        /// <summary>
        /// Moving to another cell closes any open pick list, so a choice is never applied to the
        /// wrong cell.
        /// </summary>
        private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            listBox.Hide();
        }

        /// <summary>
        /// Opens the templates dialog with the node's non-reserved parameters that have no formula.
        /// Values from the chosen template are applied back by name.
        /// </summary>
        private void btnTemplates_Click(object sender, EventArgs e)
        {
            var node = treeView.SelectedNode.Tag as NodeObject;
            // The template store key is "MtsxParam-" plus the node name, so nodes with the same
            // name share templates.
            var frm = new MelbeMex.FormTemplates("MtsxParam-" + node.Name);
            frm.Template = node.Parameters.Where(param => !param.Reserved && string.IsNullOrEmpty(param.Formula)).ToList();
            frm.MtsxFolder = SelectedMtsxFolder;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                foreach (var r in (List<Parameter>)frm.Template)
                {
                    // Template and paste values are applied only to parameters that already exist
                    // by name; unknown names are ignored.
                    var param = node.Parameters[r.Name];
                    if (param != null)
                    {
                        param.Value = r.Value;
                    }
                }
                // AfterSelect is called directly to rebind the grid, since the selected node does
                // not change.
                treeView_AfterSelect(null, null);
            }
        }

        /// <summary>
        /// Copies parameters to the clipboard as XML strings in a custom format, then closes with
        /// CopyPasteVariables.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            var node = treeView.SelectedNode.Tag as NodeObject;
            List<Parameter> par;
            if (node as HoleNode != null)
            {
                // For holes, every non-Lim parameter is copied, including reserved ones. For other
                // nodes only free, formula-less parameters are copied.
                par = node.Parameters.Where(param => !param.Name.StartsWith("Lim")).ToList();
            }
            else
            {
                par = node.Parameters.Where(param => !param.Reserved && string.IsNullOrEmpty(param.Formula)).ToList();
            }
            var listXmlNode = new List<string>();
            // Each parameter is written to the list as XML, which btnPaste_Click reads back with
            // the same type.
            XmlSettings.WriteToXmlList(listXmlNode, par);
            // The custom format lets btnPaste find the list after the dialog has closed.
            Clipboard.SetData("EditVarParams", listXmlNode);
            FormAction = FormMainActions.CopyPasteVariables;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reads the XML list from the clipboard. If the format is missing or reading returns null,
        /// nothing changes.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            List<string> listXml = null;
            List<Parameter> list = null;
            if (Clipboard.ContainsData("EditVarParams"))
            {
                listXml = (List<string>)Clipboard.GetData("EditVarParams");
            }
            if (listXml != null)
            {
                list = (List<Parameter>)XmlSettings.ReadFromXmlList(listXml, typeof(List<Parameter>));
            }
            if(list == null)
            {
                return;
            }
            var node = treeView.SelectedNode.Tag as NodeObject;
            foreach (var r in list)
            {
                var param = node.Parameters[r.Name];
                if (param != null)
                {
                    param.Value = r.Value;
                }
            }
            treeView_AfterSelect(null, null);
        }

        /// <summary>
        /// Confirming sets FormAction back to None, so OK never carries an earlier action.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            FormAction = FormMainActions.None;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Selecting the parent rebinds the grid through treeView_AfterSelect, then the form is
        /// resized for the new row count.
        /// </summary>
        private void btnParentNode_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode != null && treeView.SelectedNode.Parent != null)
            {
                treeView.SelectedNode = treeView.SelectedNode.Parent;
                CalcMainDialogSizeAndLocation();
            }
        }

        /// <summary>
        /// F2 starts renaming, Ctrl+D shows the element's Eid or the position macro's id, and
        /// Ctrl+L lists the node's Lim values.
        /// </summary>
        private void treeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (treeView.SelectedNode != null)
                {
                    // LabelEdit is switched on here because treeView_AfterSelect turns it off for
                    // nodes that carry a macro entry.
                    treeView.LabelEdit = true;
                    treeView.SelectedNode.BeginEdit();
                }
            }
            else if (e.Control && e.KeyCode == Keys.D)
            {
                if(treeView.SelectedNode.Tag is IEid)
                {
                    MessageBox.Show("EID: " + (treeView.SelectedNode.Tag as IEid).Eid.ToString());
                }
                else if (treeView.SelectedNode.Tag is PositionNode)
                {
                    // Assumes a position node always has a macro attached.
                    MessageBox.Show("Macro ID: " + (treeView.SelectedNode.Tag as PositionNode).MTproMac.id.ToString());
                }
            }
            else if (e.Control && e.KeyCode == Keys.L)
            {
                var limits = (treeView.SelectedNode.Tag as NodeObject).Parameters.Where(par => par.Name.StartsWith("Lim"));
                if (limits.Count() > 0)
                {
                    string msg = string.Join("\r\n", limits.Select(p => p.Name + " = " + Convert.ToString(p.Value)).ToList());
                    MessageBox.Show(msg);
                }
            }
        }

        /// <summary>
        /// Runs each time the tree menu opens, so paste reflects the clipboard at that moment.
        /// </summary>
        private void treeContextMenu_Opening(object sender, CancelEventArgs e)
        {
            string nodePath = Clipboard.GetText();
            // Paste is enabled only when the clipboard text carries a "copy:" or "cut:" prefix.
            tcPaste.Enabled = !string.IsNullOrEmpty(nodePath) && (nodePath.StartsWith("copy:") || nodePath.StartsWith("cut:"));
        }

        /// <summary>
        /// Shows Lim rows by rebinding with showLimits set, then resizes the form for the extra
        /// rows.
        /// </summary>
        private void btnLimits_Click(object sender, EventArgs e)
        {
            showLimits = true;
            treeView_AfterSelect(null, null);
            CalcMainDialogSizeAndLocation();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls and wires every handler used in this class. The tree uses '.' as its
        /// path separator, the grid does not let users add or delete rows, and KeyPreview sends
        /// keys to FormMain_KeyDown first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tbAddPos = new System.Windows.Forms.ToolStripButton();
            this.tbAddComplex = new System.Windows.Forms.ToolStripButton();
            this.tbAddSimple = new System.Windows.Forms.ToolStripButton();
            this.tbAddDifference = new System.Windows.Forms.ToolStripButton();
            this.tbAddSum = new System.Windows.Forms.ToolStripButton();
            this.tbAddCut = new System.Windows.Forms.ToolStripButton();
            this.tbAddIntersection = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDraw = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbHideForm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSelectElement = new System.Windows.Forms.ToolStripButton();
            this.btnShowElement = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView = new MelbeMex.VellavikTreeViewMultiSelect();
            this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tcSaveToMtsx = new System.Windows.Forms.ToolStripMenuItem();
            this.tcSaveToMtsxEncrypted = new System.Windows.Forms.ToolStripMenuItem();
            this.tcMacCopyProtection = new System.Windows.Forms.ToolStripMenuItem();
            this.tcSetToComplex = new System.Windows.Forms.ToolStripMenuItem();
            this.tcSelectMacro = new System.Windows.Forms.ToolStripMenuItem();
            this.tcSelectElement = new System.Windows.Forms.ToolStripMenuItem();
            this.tcShowElement = new System.Windows.Forms.ToolStripMenuItem();
            this.tcShowCutPlane = new System.Windows.Forms.ToolStripMenuItem();
            this.tcResetPpt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tcAddVariable = new System.Windows.Forms.ToolStripMenuItem();
            this.tcChangeElementType = new System.Windows.Forms.ToolStripMenuItem();
            this.tcChangeComplexType = new System.Windows.Forms.ToolStripMenuItem();
            this.tcChangeOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.tcChangeComplexOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.tcConvertToMultiplyComplex = new System.Windows.Forms.ToolStripMenuItem();
            this.tcConvertToComplex = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tcCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tcCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tcPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tcDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tcMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tcMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList16X16 = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.tabFolders = new System.Windows.Forms.TabControl();
            this.tsMtsx = new System.Windows.Forms.ToolStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLimits = new System.Windows.Forms.Button();
            this.btnParentNode = new System.Windows.Forms.Button();
            this.btnPaste = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnTemplates = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.treeContextMenu2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tcAddMacro = new System.Windows.Forms.ToolStripMenuItem();
            this.tcDefaultValue = new System.Windows.Forms.ToolStripMenuItem();
            this.tcCreatePicture = new System.Windows.Forms.ToolStripMenuItem();
            this.tcSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tcRenameMacro = new System.Windows.Forms.ToolStripMenuItem();
            this.tcMoveMacro = new System.Windows.Forms.ToolStripMenuItem();
            this.tcDeleteMacro = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList32X32 = new System.Windows.Forms.ImageList(this.components);
            this.imageList24X24 = new System.Windows.Forms.ImageList(this.components);
            this.tcSetToPositionNode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.treeContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.treeContextMenu2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(19, 19);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbAddPos,
            this.tbAddComplex,
            this.tbAddSimple,
            this.tbAddDifference,
            this.tbAddSum,
            this.tbAddCut,
            this.tbAddIntersection,
            this.toolStripSeparator1,
            this.btnDraw,
            this.toolStripSeparator2,
            this.tbHideForm,
            this.toolStripSeparator3,
            this.btnSelectElement,
            this.btnShowElement});
            this.toolStrip.Location = new System.Drawing.Point(0, 47);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(957, 26);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tbAddPos
            // 
            this.tbAddPos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddPos.Image = ((System.Drawing.Image)(resources.GetObject("tbAddPos.Image")));
            this.tbAddPos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddPos.Name = "tbAddPos";
            this.tbAddPos.Size = new System.Drawing.Size(23, 23);
            this.tbAddPos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbAddPos.ToolTipText = "Dodaj pozicijo";
            this.tbAddPos.Click += new System.EventHandler(this.tbAddPos_Click);
            // 
            // tbAddComplex
            // 
            this.tbAddComplex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddComplex.Image = ((System.Drawing.Image)(resources.GetObject("tbAddComplex.Image")));
            this.tbAddComplex.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddComplex.Name = "tbAddComplex";
            this.tbAddComplex.Size = new System.Drawing.Size(23, 23);
            this.tbAddComplex.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbAddComplex.ToolTipText = "Dodaj sestavljen";
            this.tbAddComplex.Click += new System.EventHandler(this.tbAddComplex_Click);
            // 
            // tbAddSimple
            // 
            this.tbAddSimple.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddSimple.Image = ((System.Drawing.Image)(resources.GetObject("tbAddSimple.Image")));
            this.tbAddSimple.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddSimple.Name = "tbAddSimple";
            this.tbAddSimple.Size = new System.Drawing.Size(23, 23);
            this.tbAddSimple.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbAddSimple.ToolTipText = "Dodaj enostavni";
            this.tbAddSimple.Click += new System.EventHandler(this.tbAddSimple_Click);
            // 
            // tbAddDifference
            // 
            this.tbAddDifference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddDifference.Image = ((System.Drawing.Image)(resources.GetObject("tbAddDifference.Image")));
            this.tbAddDifference.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddDifference.Name = "tbAddDifference";
            this.tbAddDifference.Size = new System.Drawing.Size(23, 23);
            this.tbAddDifference.Text = "tbAddDifference";
            this.tbAddDifference.ToolTipText = "Dodaj operacijo Razlika";
            this.tbAddDifference.Click += new System.EventHandler(this.tbAddDifference_Click);
            // 
            // tbAddSum
            // 
            this.tbAddSum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddSum.Image = ((System.Drawing.Image)(resources.GetObject("tbAddSum.Image")));
            this.tbAddSum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddSum.Name = "tbAddSum";
            this.tbAddSum.Size = new System.Drawing.Size(23, 23);
            this.tbAddSum.ToolTipText = "Dodaj operacijo Vsota";
            this.tbAddSum.Click += new System.EventHandler(this.tbAddSum_Click);
            // 
            // tbAddCut
            // 
            this.tbAddCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddCut.Image = ((System.Drawing.Image)(resources.GetObject("tbAddCut.Image")));
            this.tbAddCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddCut.Name = "tbAddCut";
            this.tbAddCut.Size = new System.Drawing.Size(23, 23);
            this.tbAddCut.ToolTipText = "Dodaj rez";
            this.tbAddCut.Click += new System.EventHandler(this.tbAddCut_Click);
            // 
            // tbAddIntersection
            // 
            this.tbAddIntersection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddIntersection.Image = ((System.Drawing.Image)(resources.GetObject("tbAddIntersection.Image")));
            this.tbAddIntersection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddIntersection.Name = "tbAddIntersection";
            this.tbAddIntersection.Size = new System.Drawing.Size(23, 23);
            this.tbAddIntersection.ToolTipText = "Dodaj operacijo Presek";
            this.tbAddIntersection.Click += new System.EventHandler(this.tbAddIntersection_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // btnDraw
            // 
            this.btnDraw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDraw.Image = ((System.Drawing.Image)(resources.GetObject("btnDraw.Image")));
            this.btnDraw.ImageTransparentColor = System.Drawing.Color.White;
            this.btnDraw.Name = "btnDraw";
            this.btnDraw.Size = new System.Drawing.Size(23, 23);
            this.btnDraw.Text = "Nariši";
            this.btnDraw.Click += new System.EventHandler(this.btnDraw_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // tbHideForm
            // 
            this.tbHideForm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbHideForm.Image = ((System.Drawing.Image)(resources.GetObject("tbHideForm.Image")));
            this.tbHideForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbHideForm.Name = "tbHideForm";
            this.tbHideForm.Size = new System.Drawing.Size(23, 23);
            this.tbHideForm.Click += new System.EventHandler(this.tbHideForm_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 26);
            // 
            // btnSelectElement
            // 
            this.btnSelectElement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSelectElement.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectElement.Image")));
            this.btnSelectElement.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectElement.Name = "btnSelectElement";
            this.btnSelectElement.Size = new System.Drawing.Size(23, 23);
            this.btnSelectElement.Text = "toolStripButton1";
            this.btnSelectElement.Click += new System.EventHandler(this.btnSelectElement_Click);
            // 
            // btnShowElement
            // 
            this.btnShowElement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnShowElement.Image = ((System.Drawing.Image)(resources.GetObject("btnShowElement.Image")));
            this.btnShowElement.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowElement.Name = "btnShowElement";
            this.btnShowElement.Size = new System.Drawing.Size(23, 23);
            this.btnShowElement.Text = "toolStripButton2";
            this.btnShowElement.Click += new System.EventHandler(this.btnShowElement_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 73);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(957, 452);
            this.splitContainer1.SplitterDistance = 375;
            this.splitContainer1.TabIndex = 2;
            // 
            // treeView
            // 
            this.treeView.AllowDrop = true;
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.ContextMenuStrip = this.treeContextMenu;
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList16X16;
            this.treeView.LabelEdit = true;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.PathSeparator = ".";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.SelectedNodes = ((System.Collections.ArrayList)(resources.GetObject("treeView.SelectedNodes")));
            this.treeView.Size = new System.Drawing.Size(375, 452);
            this.treeView.TabIndex = 2;
            this.treeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_BeforeLabelEdit);
            this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
            this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
            this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
            this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
            this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
            // 
            // treeContextMenu
            // 
            this.treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcSaveToMtsx,
            this.tcSaveToMtsxEncrypted,
            this.tcMacCopyProtection,
            this.tcSetToComplex,
            this.tcSetToPositionNode,
            this.tcSelectMacro,
            this.tcSelectElement,
            this.tcShowElement,
            this.tcShowCutPlane,
            this.tcResetPpt,
            this.toolStripMenuItem2,
            this.tcAddVariable,
            this.tcChangeElementType,
            this.tcChangeComplexType,
            this.tcChangeOperation,
            this.tcChangeComplexOperation,
            this.tcConvertToMultiplyComplex,
            this.tcConvertToComplex,
            this.toolStripMenuItem1,
            this.tcCopy,
            this.tcCut,
            this.tcPaste,
            this.tcDelete,
            this.toolStripMenuItem3,
            this.tcMoveUp,
            this.tcMoveDown});
            this.treeContextMenu.Name = "treeContextMenu";
            this.treeContextMenu.Size = new System.Drawing.Size(261, 550);
            this.treeContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.treeContextMenu_Opening);
            // 
            // tcSaveToMtsx
            // 
            this.tcSaveToMtsx.Name = "tcSaveToMtsx";
            this.tcSaveToMtsx.Size = new System.Drawing.Size(260, 22);
            this.tcSaveToMtsx.Text = "Shrani v makro skupino";
            this.tcSaveToMtsx.Click += new System.EventHandler(this.tcSaveToMtsx_Click);
            // 
            // tcSaveToMtsxEncrypted
            // 
            this.tcSaveToMtsxEncrypted.Name = "tcSaveToMtsxEncrypted";
            this.tcSaveToMtsxEncrypted.Size = new System.Drawing.Size(260, 22);
            this.tcSaveToMtsxEncrypted.Text = "Shrani v makro skupino - kriptirano";
            this.tcSaveToMtsxEncrypted.Click += new System.EventHandler(this.tcSaveToMtsxEncrypted_Click);
            // 
            // tcMacCopyProtection
            // 
            this.tcMacCopyProtection.Name = "tcMacCopyProtection";
            this.tcMacCopyProtection.Size = new System.Drawing.Size(260, 22);
            this.tcMacCopyProtection.Text = "Zaščiti makro";
            this.tcMacCopyProtection.Click += new System.EventHandler(this.tcMacCopyProtection_Click);
            // 
            // tcSetToComplex
            // 
            this.tcSetToComplex.Name = "tcSetToComplex";
            this.tcSetToComplex.Size = new System.Drawing.Size(260, 22);
            this.tcSetToComplex.Text = "Spremeni v Sestavljeni nivo";
            this.tcSetToComplex.Click += new System.EventHandler(this.tcSetToComplex_Click);
            // 
            // tcSelectMacro
            // 
            this.tcSelectMacro.Name = "tcSelectMacro";
            this.tcSelectMacro.Size = new System.Drawing.Size(260, 22);
            this.tcSelectMacro.Text = "Izberi makro";
            this.tcSelectMacro.Click += new System.EventHandler(this.tcSelectMacro_Click);
            // 
            // tcSelectElement
            // 
            this.tcSelectElement.Name = "tcSelectElement";
            this.tcSelectElement.Size = new System.Drawing.Size(260, 22);
            this.tcSelectElement.Text = "Izberi element";
            this.tcSelectElement.Click += new System.EventHandler(this.tcSelectElement_Click);
            // 
            // tcShowElement
            // 
            this.tcShowElement.Name = "tcShowElement";
            this.tcShowElement.Size = new System.Drawing.Size(260, 22);
            this.tcShowElement.Text = "Prikaži element";
            this.tcShowElement.Click += new System.EventHandler(this.tcShowElement_Click);
            // 
            // tcShowCutPlane
            // 
            this.tcShowCutPlane.Name = "tcShowCutPlane";
            this.tcShowCutPlane.Size = new System.Drawing.Size(260, 22);
            this.tcShowCutPlane.Text = "Prikaži rezno ravnino";
            this.tcShowCutPlane.Click += new System.EventHandler(this.tcShowCutPlane_Click);
            // 
            // tcResetPpt
            // 
            this.tcResetPpt.Name = "tcResetPpt";
            this.tcResetPpt.Size = new System.Drawing.Size(260, 22);
            this.tcResetPpt.Text = "Preberi točke črtovja";
            this.tcResetPpt.Click += new System.EventHandler(this.tcResetPpt_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(257, 6);
            // 
            // tcAddVariable
            // 
            this.tcAddVariable.Name = "tcAddVariable";
            this.tcAddVariable.Size = new System.Drawing.Size(260, 22);
            this.tcAddVariable.Text = "Dodaj spremenljivko";
            this.tcAddVariable.Click += new System.EventHandler(this.tcAddVariable_Click);
            // 
            // tcChangeElementType
            // 
            this.tcChangeElementType.Name = "tcChangeElementType";
            this.tcChangeElementType.Size = new System.Drawing.Size(260, 22);
            this.tcChangeElementType.Text = "Spremeni tip";
            this.tcChangeElementType.Click += new System.EventHandler(this.tcChangeElementType_Click);
            // 
            // tcChangeComplexType
            // 
            this.tcChangeComplexType.Name = "tcChangeComplexType";
            this.tcChangeComplexType.Size = new System.Drawing.Size(260, 22);
            this.tcChangeComplexType.Text = "Spremeni tip";
            this.tcChangeComplexType.Click += new System.EventHandler(this.tcChangeComplexType_Click);
            // 
            // tcChangeOperation
            // 
            this.tcChangeOperation.Name = "tcChangeOperation";
            this.tcChangeOperation.Size = new System.Drawing.Size(260, 22);
            this.tcChangeOperation.Text = "Spremeni operacijo";
            this.tcChangeOperation.Click += new System.EventHandler(this.tcChangeOperation_Click);
            // 
            // tcChangeComplexOperation
            // 
            this.tcChangeComplexOperation.Name = "tcChangeComplexOperation";
            this.tcChangeComplexOperation.Size = new System.Drawing.Size(260, 22);
            this.tcChangeComplexOperation.Text = "Spremeni operacijo";
            this.tcChangeComplexOperation.Click += new System.EventHandler(this.tcChangeComplexOperation_Click);
            // 
            // tcConvertToMultiplyComplex
            // 
            this.tcConvertToMultiplyComplex.Name = "tcConvertToMultiplyComplex";
            this.tcConvertToMultiplyComplex.Size = new System.Drawing.Size(260, 22);
            this.tcConvertToMultiplyComplex.Text = "Pretvori v multiplikacijo";
            this.tcConvertToMultiplyComplex.Click += new System.EventHandler(this.tcConvertToMultiplyComplex_Click);
            // 
            // tcConvertToComplex
            // 
            this.tcConvertToComplex.Name = "tcConvertToComplex";
            this.tcConvertToComplex.Size = new System.Drawing.Size(260, 22);
            this.tcConvertToComplex.Text = "Pretvori v sestavljen nivo";
            this.tcConvertToComplex.Click += new System.EventHandler(this.tcConvertToComplex_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(257, 6);
            // 
            // tcCopy
            // 
            this.tcCopy.Name = "tcCopy";
            this.tcCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tcCopy.Size = new System.Drawing.Size(260, 22);
            this.tcCopy.Text = "Kopiraj";
            this.tcCopy.Click += new System.EventHandler(this.tcCopy_Click);
            // 
            // tcCut
            // 
            this.tcCut.Name = "tcCut";
            this.tcCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tcCut.Size = new System.Drawing.Size(260, 22);
            this.tcCut.Text = "Izreži";
            this.tcCut.Click += new System.EventHandler(this.tcCut_Click);
            // 
            // tcPaste
            // 
            this.tcPaste.Name = "tcPaste";
            this.tcPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tcPaste.Size = new System.Drawing.Size(260, 22);
            this.tcPaste.Text = "Prilepi";
            this.tcPaste.Click += new System.EventHandler(this.tcPaste_Click);
            // 
            // tcDelete
            // 
            this.tcDelete.Name = "tcDelete";
            this.tcDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.tcDelete.Size = new System.Drawing.Size(260, 22);
            this.tcDelete.Text = "Izbriši";
            this.tcDelete.Click += new System.EventHandler(this.tcDelete_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(257, 6);
            // 
            // tcMoveUp
            // 
            this.tcMoveUp.Name = "tcMoveUp";
            this.tcMoveUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.tcMoveUp.Size = new System.Drawing.Size(260, 22);
            this.tcMoveUp.Text = "Premakni gor";
            this.tcMoveUp.Click += new System.EventHandler(this.tcMoveUp_Click);
            // 
            // tcMoveDown
            // 
            this.tcMoveDown.Name = "tcMoveDown";
            this.tcMoveDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.tcMoveDown.Size = new System.Drawing.Size(260, 22);
            this.tcMoveDown.Text = "Premakni dol";
            this.tcMoveDown.Click += new System.EventHandler(this.tcMoveDown_Click);
            // 
            // imageList16X16
            // 
            this.imageList16X16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16X16.ImageStream")));
            this.imageList16X16.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList16X16.Images.SetKeyName(0, "Position.bmp");
            this.imageList16X16.Images.SetKeyName(1, "Complex.bmp");
            this.imageList16X16.Images.SetKeyName(2, "ComplexDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(3, "Cuboid.bmp");
            this.imageList16X16.Images.SetKeyName(4, "CuboidDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(5, "Prisma.bmp");
            this.imageList16X16.Images.SetKeyName(6, "PrismaDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(7, "Cylinder.bmp");
            this.imageList16X16.Images.SetKeyName(8, "CylinderDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(9, "Operation.bmp");
            this.imageList16X16.Images.SetKeyName(10, "OperationDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(11, "Cut.bmp");
            this.imageList16X16.Images.SetKeyName(12, "CutDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(13, "Mac.bmp");
            this.imageList16X16.Images.SetKeyName(14, "MacDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(15, "MultiplyComplex.bmp");
            this.imageList16X16.Images.SetKeyName(16, "Sum.bmp");
            this.imageList16X16.Images.SetKeyName(17, "Subtraction.bmp");
            this.imageList16X16.Images.SetKeyName(18, "Intersection.bmp");
            this.imageList16X16.Images.SetKeyName(19, "Round3D.bmp");
            this.imageList16X16.Images.SetKeyName(20, "Chamfer3D.bmp");
            this.imageList16X16.Images.SetKeyName(21, "Sweep.bmp");
            this.imageList16X16.Images.SetKeyName(22, "Profil.bmp");
            this.imageList16X16.Images.SetKeyName(23, "ProfilDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(24, "Dimension.bmp");
            this.imageList16X16.Images.SetKeyName(25, "DimensionDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(26, "Connector.bmp");
            this.imageList16X16.Images.SetKeyName(27, "ConnectorDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(28, "ShelveHole.bmp");
            this.imageList16X16.Images.SetKeyName(29, "ShelveHoleDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(30, "Handle.bmp");
            this.imageList16X16.Images.SetKeyName(31, "HandleDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(32, "Hinge.bmp");
            this.imageList16X16.Images.SetKeyName(33, "HingeDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(34, "Silencer.bmp");
            this.imageList16X16.Images.SetKeyName(35, "SilencerDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(36, "Lock.bmp");
            this.imageList16X16.Images.SetKeyName(37, "LockDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(38, "Leg.bmp");
            this.imageList16X16.Images.SetKeyName(39, "LegDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(40, "Lift.bmp");
            this.imageList16X16.Images.SetKeyName(41, "LiftDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(42, "InteriorHole.bmp");
            this.imageList16X16.Images.SetKeyName(43, "InteriorHoleDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(44, "SlideHole.bmp");
            this.imageList16X16.Images.SetKeyName(45, "SlideHoleDisabled.bmp");
            this.imageList16X16.Images.SetKeyName(46, "FreeHole.bmp");
            this.imageList16X16.Images.SetKeyName(47, "FreeHoleDisabled.bmp");
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(578, 452);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseLeave);
            this.dataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView_EditingControlShowing);
            this.dataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_RowEnter);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // tabFolders
            // 
            this.tabFolders.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabFolders.Location = new System.Drawing.Point(0, 0);
            this.tabFolders.Margin = new System.Windows.Forms.Padding(0);
            this.tabFolders.Name = "tabFolders";
            this.tabFolders.Padding = new System.Drawing.Point(0, 0);
            this.tabFolders.SelectedIndex = 0;
            this.tabFolders.Size = new System.Drawing.Size(957, 22);
            this.tabFolders.TabIndex = 3;
            this.tabFolders.SelectedIndexChanged += new System.EventHandler(this.tabFolders_SelectedIndexChanged);
            // 
            // tsMtsx
            // 
            this.tsMtsx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMtsx.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.tsMtsx.Location = new System.Drawing.Point(0, 22);
            this.tsMtsx.Name = "tsMtsx";
            this.tsMtsx.Size = new System.Drawing.Size(957, 25);
            this.tsMtsx.Stretch = true;
            this.tsMtsx.TabIndex = 4;
            this.tsMtsx.Text = "toolStrip1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnLimits);
            this.panel1.Controls.Add(this.btnParentNode);
            this.panel1.Controls.Add(this.btnPaste);
            this.panel1.Controls.Add(this.btnCopy);
            this.panel1.Controls.Add(this.btnTemplates);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 525);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(957, 49);
            this.panel1.TabIndex = 5;
            // 
            // btnLimits
            // 
            this.btnLimits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLimits.Location = new System.Drawing.Point(628, 14);
            this.btnLimits.Name = "btnLimits";
            this.btnLimits.Size = new System.Drawing.Size(64, 23);
            this.btnLimits.TabIndex = 6;
            this.btnLimits.Text = "Limits";
            this.btnLimits.UseVisualStyleBackColor = true;
            this.btnLimits.Click += new System.EventHandler(this.btnLimits_Click);
            // 
            // btnParentNode
            // 
            this.btnParentNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnParentNode.Location = new System.Drawing.Point(698, 14);
            this.btnParentNode.Name = "btnParentNode";
            this.btnParentNode.Size = new System.Drawing.Size(85, 23);
            this.btnParentNode.TabIndex = 5;
            this.btnParentNode.Text = "Nivo višje";
            this.btnParentNode.UseVisualStyleBackColor = true;
            this.btnParentNode.Click += new System.EventHandler(this.btnParentNode_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.ImageIndex = 1;
            this.btnPaste.ImageList = this.imageList2;
            this.btnPaste.Location = new System.Drawing.Point(33, 14);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(23, 24);
            this.btnPaste.TabIndex = 4;
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "Copy16.bmp");
            this.imageList2.Images.SetKeyName(1, "Paste16.bmp");
            // 
            // btnCopy
            // 
            this.btnCopy.ImageIndex = 0;
            this.btnCopy.ImageList = this.imageList2;
            this.btnCopy.Location = new System.Drawing.Point(3, 14);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(24, 24);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnTemplates
            // 
            this.btnTemplates.Location = new System.Drawing.Point(3, 14);
            this.btnTemplates.Name = "btnTemplates";
            this.btnTemplates.Size = new System.Drawing.Size(91, 23);
            this.btnTemplates.TabIndex = 2;
            this.btnTemplates.Text = "[Templates]";
            this.btnTemplates.UseVisualStyleBackColor = true;
            this.btnTemplates.Click += new System.EventHandler(this.btnTemplates_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(870, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "[Cancel]";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(789, 14);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "[Confirm]";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // treeContextMenu2
            // 
            this.treeContextMenu2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tcAddMacro,
            this.tcDefaultValue,
            this.tcCreatePicture,
            this.tcSaveAs,
            this.tcRenameMacro,
            this.tcMoveMacro,
            this.tcDeleteMacro});
            this.treeContextMenu2.Name = "treeContextMenu2";
            this.treeContextMenu2.Size = new System.Drawing.Size(205, 158);
            // 
            // tcAddMacro
            // 
            this.tcAddMacro.Name = "tcAddMacro";
            this.tcAddMacro.Size = new System.Drawing.Size(204, 22);
            this.tcAddMacro.Text = "Dodaj/uredi opis makra\t";
            this.tcAddMacro.Click += new System.EventHandler(this.AddMacro_Click);
            // 
            // tcDefaultValue
            // 
            this.tcDefaultValue.Name = "tcDefaultValue";
            this.tcDefaultValue.Size = new System.Drawing.Size(204, 22);
            this.tcDefaultValue.Text = "Določi privzete vrednosti";
            this.tcDefaultValue.Click += new System.EventHandler(this.DefaultValue_Click);
            // 
            // tcCreatePicture
            // 
            this.tcCreatePicture.Name = "tcCreatePicture";
            this.tcCreatePicture.Size = new System.Drawing.Size(204, 22);
            this.tcCreatePicture.Text = "Izdelaj sličico";
            this.tcCreatePicture.Click += new System.EventHandler(this.CreatePicture_Click);
            // 
            // tcSaveAs
            // 
            this.tcSaveAs.Name = "tcSaveAs";
            this.tcSaveAs.Size = new System.Drawing.Size(204, 22);
            this.tcSaveAs.Text = "Shrani kot";
            this.tcSaveAs.Click += new System.EventHandler(this.SaveAs_Click);
            // 
            // tcRenameMacro
            // 
            this.tcRenameMacro.Name = "tcRenameMacro";
            this.tcRenameMacro.Size = new System.Drawing.Size(204, 22);
            this.tcRenameMacro.Text = "Preimenuj makro";
            this.tcRenameMacro.Click += new System.EventHandler(this.RenameMacro_Click);
            // 
            // tcMoveMacro
            // 
            this.tcMoveMacro.Name = "tcMoveMacro";
            this.tcMoveMacro.Size = new System.Drawing.Size(204, 22);
            this.tcMoveMacro.Text = "Premakni makro";
            this.tcMoveMacro.Visible = false;
            this.tcMoveMacro.Click += new System.EventHandler(this.MoveMacro_Click);
            // 
            // tcDeleteMacro
            // 
            this.tcDeleteMacro.Name = "tcDeleteMacro";
            this.tcDeleteMacro.Size = new System.Drawing.Size(204, 22);
            this.tcDeleteMacro.Text = "Izbriši makro";
            this.tcDeleteMacro.Click += new System.EventHandler(this.DeleteMacro_Click);
            // 
            // imageList32X32
            // 
            this.imageList32X32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList32X32.ImageStream")));
            this.imageList32X32.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList32X32.Images.SetKeyName(0, "Position.bmp");
            this.imageList32X32.Images.SetKeyName(1, "Complex.bmp");
            this.imageList32X32.Images.SetKeyName(2, "ComplexDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(3, "Cuboid.bmp");
            this.imageList32X32.Images.SetKeyName(4, "CuboidDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(5, "Prisma.bmp");
            this.imageList32X32.Images.SetKeyName(6, "PrismaDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(7, "Cylinder.bmp");
            this.imageList32X32.Images.SetKeyName(8, "CylinderDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(9, "Operation.bmp");
            this.imageList32X32.Images.SetKeyName(10, "OperationDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(11, "Cut.bmp");
            this.imageList32X32.Images.SetKeyName(12, "CutDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(13, "Mac.bmp");
            this.imageList32X32.Images.SetKeyName(14, "MacDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(15, "MultiplyComplex.bmp");
            this.imageList32X32.Images.SetKeyName(16, "Sum.bmp");
            this.imageList32X32.Images.SetKeyName(17, "Subtraction.bmp");
            this.imageList32X32.Images.SetKeyName(18, "Intersection.bmp");
            this.imageList32X32.Images.SetKeyName(19, "Round3D.bmp");
            this.imageList32X32.Images.SetKeyName(20, "Chamfer3D.bmp");
            this.imageList32X32.Images.SetKeyName(21, "Sweep.bmp");
            this.imageList32X32.Images.SetKeyName(22, "Profil.bmp");
            this.imageList32X32.Images.SetKeyName(23, "ProfilDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(24, "Dimension.bmp");
            this.imageList32X32.Images.SetKeyName(25, "DimensionDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(26, "Connector.bmp");
            this.imageList32X32.Images.SetKeyName(27, "ConnectorDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(28, "ShelveHole.bmp");
            this.imageList32X32.Images.SetKeyName(29, "ShelveHoleDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(30, "Handle.bmp");
            this.imageList32X32.Images.SetKeyName(31, "HandleDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(32, "Hinge.bmp");
            this.imageList32X32.Images.SetKeyName(33, "HingeDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(34, "Silencer.bmp");
            this.imageList32X32.Images.SetKeyName(35, "SilencerDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(36, "Lock.bmp");
            this.imageList32X32.Images.SetKeyName(37, "LockDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(38, "Leg.bmp");
            this.imageList32X32.Images.SetKeyName(39, "LegDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(40, "Lift.bmp");
            this.imageList32X32.Images.SetKeyName(41, "LiftDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(42, "InteriorHole.bmp");
            this.imageList32X32.Images.SetKeyName(43, "InteriorHoleDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(44, "SlideHole.bmp");
            this.imageList32X32.Images.SetKeyName(45, "SlideHoleDisabled.bmp");
            this.imageList32X32.Images.SetKeyName(46, "FreeHole.bmp");
            this.imageList32X32.Images.SetKeyName(47, "FreeHoleDisabled.bmp");
            // 
            // imageList24X24
            // 
            this.imageList24X24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList24X24.ImageStream")));
            this.imageList24X24.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList24X24.Images.SetKeyName(0, "Position.bmp");
            this.imageList24X24.Images.SetKeyName(1, "Complex.bmp");
            this.imageList24X24.Images.SetKeyName(2, "ComplexDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(3, "Cuboid.bmp");
            this.imageList24X24.Images.SetKeyName(4, "CuboidDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(5, "Prisma.bmp");
            this.imageList24X24.Images.SetKeyName(6, "PrismaDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(7, "Cylinder.bmp");
            this.imageList24X24.Images.SetKeyName(8, "CylinderDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(9, "Operation.bmp");
            this.imageList24X24.Images.SetKeyName(10, "OperationDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(11, "Cut.bmp");
            this.imageList24X24.Images.SetKeyName(12, "CutDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(13, "Mac.bmp");
            this.imageList24X24.Images.SetKeyName(14, "MacDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(15, "MultiplyComplex.bmp");
            this.imageList24X24.Images.SetKeyName(16, "Sum.bmp");
            this.imageList24X24.Images.SetKeyName(17, "Subtraction.bmp");
            this.imageList24X24.Images.SetKeyName(18, "Intersection.bmp");
            this.imageList24X24.Images.SetKeyName(19, "Round3D.bmp");
            this.imageList24X24.Images.SetKeyName(20, "Chamfer3D.bmp");
            this.imageList24X24.Images.SetKeyName(21, "Sweep.bmp");
            this.imageList24X24.Images.SetKeyName(22, "Profil.bmp");
            this.imageList24X24.Images.SetKeyName(23, "ProfilDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(24, "Dimension.bmp");
            this.imageList24X24.Images.SetKeyName(25, "DimensionDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(26, "Connector.bmp");
            this.imageList24X24.Images.SetKeyName(27, "ConnectorDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(28, "ShelveHole.bmp");
            this.imageList24X24.Images.SetKeyName(29, "ShelveHoleDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(30, "Handle.bmp");
            this.imageList24X24.Images.SetKeyName(31, "HandleDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(32, "Hinge.bmp");
            this.imageList24X24.Images.SetKeyName(33, "HingeDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(34, "Silencer.bmp");
            this.imageList24X24.Images.SetKeyName(35, "SilencerDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(36, "Lock.bmp");
            this.imageList24X24.Images.SetKeyName(37, "LockDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(38, "Leg.bmp");
            this.imageList24X24.Images.SetKeyName(39, "LegDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(40, "Lift.bmp");
            this.imageList24X24.Images.SetKeyName(41, "LiftDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(42, "InteriorHole.bmp");
            this.imageList24X24.Images.SetKeyName(43, "InteriorHoleDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(44, "SlideHole.bmp");
            this.imageList24X24.Images.SetKeyName(45, "SlideHoleDisabled.bmp");
            this.imageList24X24.Images.SetKeyName(46, "FreeHole.bmp");
            this.imageList24X24.Images.SetKeyName(47, "FreeHoleDisabled.bmp");
            // 
            // tcSetToPositionNode
            // 
            this.tcSetToPositionNode.Name = "tcSetToPositionNode";
            this.tcSetToPositionNode.Size = new System.Drawing.Size(260, 22);
            this.tcSetToPositionNode.Text = "Spremeni v Pozicija";
            this.tcSetToPositionNode.Click += new System.EventHandler(this.tcSetToPositionNode_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 574);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.tsMtsx);
            this.Controls.Add(this.tabFolders);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MegaTISCHLERpro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
            this.Move += new System.EventHandler(this.FormMain_Move);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.treeContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.treeContextMenu2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tbAddPos;
        private System.Windows.Forms.ToolStripButton tbAddComplex;
        private System.Windows.Forms.ToolStripButton tbAddSimple;
        private System.Windows.Forms.ToolStripButton tbAddDifference;
        private System.Windows.Forms.ToolStripButton tbAddSum;
        private System.Windows.Forms.ToolStripButton tbAddIntersection;
        private System.Windows.Forms.ToolStripButton tbAddCut;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// A multi-select tree. SelectedNodes drives copy and delete, and SelectedNode drives
        /// everything else.
        /// </summary>
        private MelbeMex.VellavikTreeViewMultiSelect treeView;
        private System.Windows.Forms.DataGridView dataGridView;
        /// <summary>
        /// Three image lists hold the same 48 icons at 16, 24 and 32 px. The constructor picks one
        /// by DPI, so a node's ImageIndex must mean the same icon in all three.
        /// </summary>
        private System.Windows.Forms.ImageList imageList16X16;
        private System.Windows.Forms.TabControl tabFolders;
        /// <summary>
        /// Macro buttons scale their images to 48 by 48 px, and CropText measures folder labels
        /// against this width.
        /// </summary>
        private System.Windows.Forms.ToolStrip tsMtsx;
        private System.Windows.Forms.ToolStripButton btnDraw;
        /// <summary>
        /// The tree's node menu. treeView_AfterSelect attaches it and sets which items are visible
        /// for each node type.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip treeContextMenu;
        private System.Windows.Forms.ToolStripMenuItem tcSaveToMtsx;
        private System.Windows.Forms.ToolStripMenuItem tcSelectMacro;
        private System.Windows.Forms.ToolStripMenuItem tcSelectElement;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tcAddVariable;
        private System.Windows.Forms.ToolStripMenuItem tcChangeElementType;
        private System.Windows.Forms.ToolStripMenuItem tcChangeComplexType;
        private System.Windows.Forms.ToolStripMenuItem tcChangeOperation;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tcCopy;
        private System.Windows.Forms.ToolStripMenuItem tcPaste;
        private System.Windows.Forms.ToolStripMenuItem tcDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tcMoveUp;
        private System.Windows.Forms.ToolStripMenuItem tcMoveDown;
        private System.Windows.Forms.ToolStripMenuItem tcChangeComplexOperation;
        private System.Windows.Forms.Button btnTemplates;
        private System.Windows.Forms.Button btnPaste;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolStripMenuItem tcShowCutPlane;
        private System.Windows.Forms.ToolStripMenuItem tcShowElement;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbHideForm;
        private System.Windows.Forms.ToolStripMenuItem tcCut;
        private System.Windows.Forms.ToolStripMenuItem tcSetToComplex;
        /// <summary>
        /// The macro file menu. mtsxItem_MouseDown opens it at the cursor on a right click,
        /// separately from the tree's menu.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip treeContextMenu2;
        private System.Windows.Forms.ToolStripMenuItem tcAddMacro;
        private System.Windows.Forms.ToolStripMenuItem tcDefaultValue;
        private System.Windows.Forms.ToolStripMenuItem tcCreatePicture;
        private System.Windows.Forms.ToolStripMenuItem tcSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tcRenameMacro;
        private System.Windows.Forms.ToolStripMenuItem tcMoveMacro;
        private System.Windows.Forms.ToolStripMenuItem tcDeleteMacro;
        /// <summary>
        /// Visible only in EditVar. treeView_AfterSelect also invokes its click handler to climb
        /// when a filtered list is empty.
        /// </summary>
        private System.Windows.Forms.Button btnParentNode;
        private System.Windows.Forms.ToolStripMenuItem tcResetPpt;
        private System.Windows.Forms.ToolStripMenuItem tcSaveToMtsxEncrypted;
        private System.Windows.Forms.ToolStripMenuItem tcMacCopyProtection;
        private System.Windows.Forms.ToolStripMenuItem tcConvertToMultiplyComplex;
        private System.Windows.Forms.ToolStripMenuItem tcConvertToComplex;
        private System.Windows.Forms.ImageList imageList32X32;
        private System.Windows.Forms.ImageList imageList24X24;
        /// <summary>
        /// Shown only for nodes that have a Lim parameter. Clicking it turns on the hidden Lim
        /// rows.
        /// </summary>
        private System.Windows.Forms.Button btnLimits;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnSelectElement;
        private System.Windows.Forms.ToolStripButton btnShowElement;
        private System.Windows.Forms.ToolStripMenuItem tcSetToPositionNode;
    }
}
