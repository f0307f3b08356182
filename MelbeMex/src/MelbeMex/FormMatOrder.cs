/*
 * A Windows Forms window for material orders. Order headers (MATORDER), their lines (MATORDERDET)
 * and supplier prices (MATSUPP) are shown in grids bound to typed datasets. FillFirstTab builds
 * one tab per order year read from the database. Choosing a year tab, and then a month tab built
 * by ShowSecondTab, sets a date-range filter on the order binding source, and Tabfilter keeps the
 * last filter set. When FromOrder is set, the load reads only the order keyed OrKey; if it does
 * not exist yet, it is created and its lines are imported first. Handlers tied to the binding
 * position are detached while list-wide refills run, then attached again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Runtime.ConstrainedExecution;

namespace MelbeMex
{
    public partial class FormMatOrder : Form
    {
        #region Properties
        /// <summary>
        /// Created in the constructor from FormMatOrder.xml under Global.Params.IniPath, and each
        /// of the three grids is registered with it.
        /// </summary>
        public VelraLin.FormAndGridsSettings formSettings { get; set; }

        SettingsMatOrder settingsMatOrder { get; set; }
        /// <summary>
        /// Field initializers run before the constructor body, so these strings are read once per
        /// form instance, before InitializeComponent.
        /// </summary>
        private string pathEnquiry = LangSupp.Data.LoadString("FormMatOrder.SavePathEnquiry", "Povpraševanje");
        private string pathOrder = LangSupp.Data.LoadString("FormMatOrder.SavePathOrder", "Naročanje");

        private string STOCK = LangSupp.Data.LoadString("FormMatOrder.STOCK", "ZALOGA");
        /// <summary>
        /// Holds the order filter set by the most recent year or month tab selection; it stays
        /// empty until one of the tab handlers finishes without returning early.
        /// </summary>
        private string Tabfilter = string.Empty;

        /// <summary>
        /// The caller sets FromOrder and OrKey before the form loads: with FromOrder true,
        /// FormMatOrder_Load reads only the order whose MO_KEY equals OrKey, creating it when Exist
        /// reports it missing.
        /// </summary>
        public bool FromOrder = false;
        public string OrKey = string.Empty;
        public int SessionID = 0;

        private DataTable dtData = new DataTable();
        private DataTable dtCompany = new DataTable();

        private List<string> Yellow = new List<string>();
        private List<string> Blue = new List<string>();
        private List<string> Red = new List<string>();

        private int MoStatus = 0;
        /// <summary>
        /// Static, so every open instance of this form shares this value.
        /// </summary>
        private static string Mat = string.Empty;
        private bool Error = false;
        private bool skipClosePrompt = false;
        private string[] YellowArr;
        private string[] BlueArr;
        private string[] RedArr;

        /// <summary>
        /// Static like Mat, so the remembered sort column and direction are shared across all
        /// instances of the form.
        /// </summary>
        private static System.ComponentModel.ListSortDirection _oldSortOrder;
        private static DataGridViewColumn _oldSortCol;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private TabPage tabPageSelect;
        private TabPage tabPageData;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabControl tabControlFirst;
        private TabPage tabPageAll;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabControl tabControlSecond;
        private TabPage tabPageAll4;
        private dsMaterials dsMaterials;
        private BindingSource mATORDERBindingSource;
        private MelbeMex.dsMaterialsTableAdapters.MATORDERTableAdapter mATORDERTableAdapter;
        private MelbeMex.dsMaterialsTableAdapters.TableAdapterManager tableAdapterManager;
        private BindingNavigator mATORDERBindingNavigator;
        private ToolStripLabel CountItem;
        private ToolStripButton btnDelete;
        private ToolStripButton btnFirst;
        private ToolStripButton btnPrevious;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox PositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton btnNext;
        private ToolStripButton btnLast;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private ToolStripButton btnSave;
        private ToolStripButton btnOK;
        private ToolStripButton btnCloseUnits;
        private System.Windows.Forms.Label lblMO_KEY;
        private System.Windows.Forms.Label textMO_DATE;
        private System.Windows.Forms.Label lblDatum;
        private System.Windows.Forms.Label lblNarocilo;
        private System.Windows.Forms.Label lblMO_STATUSValue;
        private System.Windows.Forms.TextBox textMO_TEXT;
        private System.Windows.Forms.Label lblMO_TEXT;
        private System.Windows.Forms.Label lblMO_STATUS;
        private ToolStripButton btnNewToolStrip;
        private BindingSource mATORDERDETBindingSource;
        private MelbeMex.dsMaterialsTableAdapters.MATORDERDETTableAdapter mATORDERDETTableAdapter;
        private ToolStrip toolStrip2;
        private ToolStripButton btnNewMatOrderDet;
        private ToolStripButton btnSaveMatOrderDet;
        private ToolStripButton btnDeleteMatOrderDet;
        private System.Windows.Forms.Panel panel3;
        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private DataSet1 dataSet1;
        private BindingSource mATSUPPBindingSource;
        private MelbeMex.DataSet1TableAdapters.MATSUPPTableAdapter mATSUPPTableAdapter;
        private MelbeMex.DataSet1TableAdapters.TableAdapterManager tableAdapterManager1;
        private System.Windows.Forms.Panel panel7;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSaveMatSupp;
        private ToolStripButton btnDeleteMatSupp;
        private VellavikDataGridViewTextBoxKeyColumn MS_SUPP_KEY;
        private DataGridViewTextBoxColumn MS_SUPP_NR;
        private DataGridViewTextBoxColumn MS_PRICE_DISC;
        private DataGridViewTextBoxColumn MS_PRICE;
        private DataGridViewTextBoxColumn MS_DATE;
        private DataGridViewTextBoxColumn MS_DISCOUNT;
        private DataGridViewTextBoxColumn MS_MAT_DESC;
        private DataGridViewTextBoxColumn MS_DISCOUNT_2;
        private DataGridViewTextBoxColumn MS_DISCOUNT_3;
        private DataGridViewTextBoxColumn MS_DISCOUNT_4;
        private DataGridViewTextBoxColumn SUPP_NAME1;
        private DataGridViewTextBoxColumn MS_ADDCHGP;
        private DataGridViewTextBoxColumn MS_SUPP_COST;
        private DataGridViewTextBoxColumn MS_FACT;
        private DataGridViewComboBoxColumn MS_O_UN;
        private DataGridViewTextBoxColumn MS_F_LEN;
        private DataGridViewTextBoxColumn MS_F_WID;
        private DataGridViewTextBoxColumn MS_F_THK;
        private System.Windows.Forms.Button btnUse;
        private VellavikGridView dgvMATSUPP;
        private VellavikGridView dgvMATORDERDET;
        private DataTable dtUnits;
        private System.Windows.Forms.Button btnShowReservation;
        private System.Windows.Forms.Button btnExportToExcel;
        private System.Windows.Forms.Button btnInsertMatOrder;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker myWorker;
        private System.Windows.Forms.Button btnPrint;
        private FastReport.Report report1;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnPDF;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.ToolTip toolTipStatus;
        private System.Windows.Forms.Button bntPrint;
        private DataGridView dgvMATORDER;
        private DataGridViewTextBoxColumn MO_KEY;
        private DataGridViewTextBoxColumn MO_DATE;
        private DataGridViewTextBoxColumn MO_TEXT;
        private DataGridViewTextBoxColumn MO_STATUS;
        private DataGridViewTextBoxColumn OR_ORDER_NR;
        private System.Windows.Forms.Panel panel8;
        private ToolStripButton btnNewMatSupp;
        private System.Windows.Forms.TextBox textMD_KEY;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnInfo;
        private ToolStripButton toolStripButton1;
        private System.Windows.Forms.TextBox textMO_TEXT_FIND;
        private System.Windows.Forms.TextBox textOR_ORDER_NR;
        private System.Windows.Forms.ToolTip toolTipMD_KEY;
        private System.Windows.Forms.ToolTip toolTipOR_ORDER_NR;
        private System.Windows.Forms.ToolTip toolTipMO_TEXT_FIND;
        private DataGridViewTextBoxColumn mODIDDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODMOKEYDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODSUPPDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODMATDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODQTYDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODDISC1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODDISC2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODDISC3DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODDISC4DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODPRICEDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODIDXDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODORDERNRDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODPRICEDISCDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODMATSUPPNRDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mATDESCDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn sUPPNAME1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODSTATUSDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mSTQTYDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn aVAILABLEDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mDLMATOUNDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODQTYORDERDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODQTYCALCDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODADDCHGPDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODSUPPCOSTDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODQTYSTRDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODSUPPREMDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODDESCSDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODREMARKDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODDELTERMDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mODQTYDELIVERYDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mATKEY2DataGridViewTextBoxColumn;
        private System.Windows.Forms.Label lblOrOrderNrValue;
        private System.Windows.Forms.Label lblOrOrderNr;
        private DataGridViewTextBoxColumn mODBATCHNRDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mSTQTYMINDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn QTY_RESERVED;
        private DataGridViewTextBoxColumn MOD_MS_O_UN;
        private DataGridViewTextBoxColumn MOD_PRICE_CALC;
        private DataGridViewTextBoxColumn MS_PRICE_CALC;
        private DataGridViewTextBoxColumn SUPPCO_DEP;
        private DataGridViewTextBoxColumn SUPPCO_ID;
        private System.Windows.Forms.Button btnReadSupplierPrice;
        private System.Windows.Forms.Button btnReadMaterialPrice;
        private System.Windows.Forms.Label lblYellowValue;
        private System.Windows.Forms.Label lblYellow;
        private System.Windows.Forms.Label lblDeepSkyBlueValue;
        private System.Windows.Forms.Label lbDeepSkyBlue;
        private System.Windows.Forms.Label lblIndianRedValue;
        private System.Windows.Forms.Label lblIndianRed;
        #endregion Controls

        #region DLL
        /// <summary>
        /// Win32 call that returns the id of the thread that created the window and writes that
        /// thread's process id into lpdwProcessId.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(
          IntPtr hWnd, out uint lpdwProcessId);

        #endregion Dll

        #region COnstructor
        /// <summary>
        /// Builds the controls, attaches the typed bindings, and registers the grids with the saved
        /// form settings. Any SystemException is shown in a message box instead of being thrown, so
        /// the form can still open with whatever was set up before the failure.
        /// </summary>
        public FormMatOrder()
        {
            try
            {
                // Multicore JIT profiling: the root folder must be set before StartProfile, and
                // the profile file is kept next to the executable.
                System.Runtime.ProfileOptimization.SetProfileRoot(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
                System.Runtime.ProfileOptimization.StartProfile("FormMatOrder.Profile");
                InitializeComponent();
                // The order's text is written as typed (Mono's Validate writes nothing), and only then (see TypedBindings).
                TypedBindings.Apply(this, true);
                // The order list's position stays in its records when a tab filters it (see TypedBindings).
                TypedBindings.KeepInList(mATORDERBindingSource);

                // Removed so that binding and the first data fill do not fire these handlers;
                // CurrentItemChanged is attached again in the finally block of FormMatOrder_Load,
                // after the data has been read.
                dgvMATORDERDET.CellValueChanged -= dgvMATORDERDET_CellValueChanged;
                mATORDERDETBindingSource.CurrentItemChanged -= mATORDERDETBindingSource_CurrentItemChanged;

                // The minimum size is given in unscaled pixels and passed through
                // Global.DpiRecalc, so it grows with the display scaling.
                this.MinimumSize = new System.Drawing.Size(Global.DpiRecalc(1700), Global.DpiRecalc(700));
  
                toolTipStatus.SetToolTip(lblMO_STATUSValue, LangSupp.Data.LoadString("Msg.RightClickStorno", "Desni klik za storno"));

                // Each grid is registered together with the common and table-field string sources,
                // after InitializeComponent has created the grids.
                this.formSettings = VelraLin.FormAndGridsSettings.Create(this, System.IO.Path.Combine(Global.Params.IniPath, "FormMatOrder.xml"));
                this.formSettings.AddGrid(dgvMATORDER, LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(dgvMATORDERDET, LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(dgvMATSUPP, LangSupp.Common, LangSupp.TableFields);

                // Lets several order lines be selected at once.
                dgvMATORDERDET.MultiSelect = true;

                toolTipMD_KEY.SetToolTip(textMD_KEY, LangSupp.Data.LoadString("FormMatOrder.toolTipMD_KEY", "Iskanje po št. naročila / ponudbe"));
                toolTipOR_ORDER_NR.SetToolTip(textOR_ORDER_NR, LangSupp.Data.LoadString("FormMatOrder.toolTipOR_ORDER_NR", "Iskanje po delovnem nalogu"));
                toolTipMO_TEXT_FIND.SetToolTip(textMO_TEXT_FIND, LangSupp.Data.LoadString("FormMatOrder.toolTipMO_TEXT_FIND", "Iskanje po tekstu naročila"));

                // The navigator replaces {0} with the total number of orders in the binding
                // source.
                this.mATORDERBindingNavigator.CountItemFormat = LangSupp.Data.LoadString("CurrRecordOfTotal", "od {0}");
                LoadUnit();

                // These handlers are attached here in code rather than in InitializeComponent.
                this.dgvMATSUPP.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATSUPP_CellDoubleClick);
                this.dgvMATORDERDET.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATORDERDET_CellDoubleClick);
                this.dgvMATORDERDET.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATORDERDET_KeyDown);

                // When Global.Params.InMegaCAD is set, the window gets no minimize box.
                if (Global.Params.InMegaCAD)
                    this.MinimizeBox = false;

                // Runs after every control exists, so the loaded strings reach all of them.
                LangSupp.Data.LoadFormStrings(this);
            }
            catch (SystemException sysex)
            {
                MessageBoxes.ShowErrorException(sysex);
            }
        } 
        #endregion COnstructor

        #region Events
        /// <summary>
        /// Chooses between two loads: a single order when FromOrder is set, or all orders with
        /// their lines otherwise. The save buttons start disabled. The finally block makes sure the
        /// line handler removed in the constructor is attached again, even after an early return or
        /// an error.
        /// </summary>
        private void FormMatOrder_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    btnInsertMatOrder.Visible = false;
                    btnRefresh.Visible = true;
  
                    // Builds the year tabs and applies the filter of the selected tab before any
                    // order rows are read.
                    FillFirstTab();
                    if (FromOrder == true)
                    {
                        // For an existing order, the year from GetMoDate picks the year tab whose
                        // Name is that year. The handler is then called directly, so for year Y
                        // the filter becomes MO_DATE from Y-01-01 to Y-12-31 and the month tabs
                        // are rebuilt.
                        if (Exist(OrKey) == true)
                        {
                            int year = GetMoDate(OrKey);
                            foreach (TabPage pedgeadded in this.tabControlFirst.TabPages)
                            {
                                if (pedgeadded.Name == year.ToString())
                                {
                                    this.tabControlFirst.SelectedTab = pedgeadded;
                                    TabControlEventArgs argsent = new TabControlEventArgs(tabControlFirst.SelectedTab, 0, TabControlAction.Selected);
                                    tabControlFirst_Selected(null, argsent);
                                    break;
                                }
                            }
                            // Constraints are off before these partial fills, so rows read by the
                            // narrow queries are not checked against the dataset's keys and
                            // relations.
                            this.dsMaterials.EnforceConstraints = false;
                            this.mATORDERTableAdapter.FillByMoKey(this.dsMaterials.MATORDER, OrKey);
                            if (Global.SettingsData.MatOrderDescOrder)
                                mATORDERBindingSource.Sort = "MO_KEY DESC";
                            else
                                mATORDERBindingSource.Sort = "MO_KEY ASC";

                            this.mATORDERDETTableAdapter.FillBySuppMatStocMatKey(this.dsMaterials.MATORDERDET, OrKey);
                            // In DataView filter expressions only * and % are wildcards, so the
                            // underscore is literal: lines whose MOD_MAT begins with AR_ are
                            // hidden.
                            this.mATORDERDETBindingSource.Filter = "MOD_MAT NOT LIKE 'AR_%'";

                        }
                        else
                        {
                            // NewRecord creates the order under OrKey. It is read back so that it
                            // becomes the binding source's current row, and FillMatoOrderDet then
                            // imports its lines.
                            NewRecord(OrKey);
                            this.mATORDERTableAdapter.FillByMoKey(this.dsMaterials.MATORDER, OrKey);
                           
                            DataRowView current = (DataRowView)mATORDERBindingSource.Current;
                            // With no current order nothing more is loaded, but the finally block
                            // still attaches the line handler.
                            if (current == null) return;
   
                            this.FillMatoOrderDet(current);
             
                        }
                        
                    }
                    else
                    {
                        this.dsMaterials.EnforceConstraints = false;
                        // Detached while filling: Mono moves the position through -1 meanwhile.
                        this.mATORDERBindingSource.PositionChanged -= this.mATORDERBindingSource_PositionChanged;
                        this.mATORDERTableAdapter.FillByWithOrder(this.dsMaterials.MATORDER);
                        this.mATORDERBindingSource.PositionChanged += this.mATORDERBindingSource_PositionChanged;
                        if (Global.SettingsData.MatOrderDescOrder)
                            mATORDERBindingSource.Sort = "MO_KEY DESC";
                        else
                            mATORDERBindingSource.Sort = "MO_KEY ASC";

                        // Reads the lines of all orders; the detail binding source then shows
                        // those of the current order.
                        this.mATORDERDETTableAdapter.FillBySuppMatStoc(this.dsMaterials.MATORDERDET);
                        // Mono's grid finds its columns' fields only when bound, and it was bound to the lines of no
                        // order (the list was still empty): it is bound again now that the lines are read.
                        this.dgvMATORDERDET.DataSource = null;
                        this.dgvMATORDERDET.DataSource = this.mATORDERDETBindingSource;
                        TypedBindings.KeepPosition(this.mATORDERDETBindingSource);
                    }


                    // All three save buttons start disabled after the load.
                    btnSave.Enabled = false;
                    btnSaveMatOrderDet.Enabled = false;
                    btnSaveMatSupp.Enabled = false;

                    ChangeValueControl(this);
                    progressBar1.Visible = false;

                }
                catch (SystemException sysex)
                {
                    MessageBoxes.ShowErrorException(sysex);
                }
            }
            finally
            {

                // In finally so the handler is active once the form has loaded, whichever path the
                // load took.
                mATORDERDETBindingSource.CurrentItemChanged += mATORDERDETBindingSource_CurrentItemChanged;

            }
        }

        /// <summary>
        /// Imports the lines of a new order through ImportMaterialsOrders.Insert, with the progress
        /// bar shown. It then refills MATORDERDET for OrKey, writes the text returned in first into
        /// MO_TEXT, saves the header, and finally selects the first line so the line-change handler
        /// runs once for it.
        /// </summary>
        private void FillMatoOrderDet(DataRowView current)
        {
            string first = string.Empty;
            string second = string.Empty;
            // Sets the static CellValue1 values used by the import: the work order number found
            // for this key, and the key itself.
            CellValue1.OR_ORDER_NR = MaterialHelper.GetOrderNr(current["MO_KEY"].ToString());
            CellValue1.Key = current["MO_KEY"].ToString();

            // The last MOD_IDX is stored on ImportMaterialsOrders and also passed to Insert as the
            // index to continue from.
            ImportMaterialsOrders._lastIdx = this.GetLastMOD_IDX();
            ImportMaterialsOrders.Insert(current["MO_KEY"].ToString(), this.progressBar1, ImportMaterialsOrders._lastIdx, ref first, ref second, null, 0);
            // Clearing first drops the lines read before, so the refill leaves only the rows the
            // query returns now.
            this.dsMaterials.MATORDERDET.Clear();
            this.mATORDERDETTableAdapter.FillBySuppMatStocMatKey(this.dsMaterials.MATORDERDET, OrKey);
            if (FromOrder)
            {
                this.mATORDERDETBindingSource.Filter = "MOD_MAT NOT LIKE 'AR_%'";
            }


            current["MO_TEXT"] = first;
            // Order matters: Validate commits the control being edited, EndEdit commits the
            // pending MO_TEXT edit into the row, and only then does Update write the MATORDER
            // changes to the database.
            this.Validate();
            this.mATORDERBindingSource.EndEdit();
            this.mATORDERTableAdapter.Update(this.dsMaterials.MATORDER);
            // All line rows become Unchanged, so a later Update of MATORDERDET sends none of the
            // rows just read.
            this.dsMaterials.MATORDERDET.AcceptChanges();

            // The grid cell, the row selection and the binding position are all set to the first
            // line. The handler is then called by hand because it is not attached yet during the
            // load.
            if (this.dgvMATORDERDET.RowCount > 0)
            {
                dgvMATORDERDET.CurrentCell = dgvMATORDERDET.Rows[0].Cells[0];
                dgvMATORDERDET.Rows[0].Selected = true;
                this.mATORDERDETBindingSource.Position = 0;
                dgvMATORDERDET.FirstDisplayedScrollingRowIndex = 0;
                this.mATORDERDETBindingSource_CurrentItemChanged(null, null);
            }


        }

        /// <summary>
        /// Escape closes the form, which runs the form's normal closing path.
        /// </summary>
        private void FormMatOrder_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        #endregion Events

        #region Functions

        /// <summary>
        /// Rebuilds the year tabs from the distinct years of MO_DATE in MATORDER, newest first,
        /// keeping the first tab. It then runs the selection handler for whatever tab is selected,
        /// so the order filter matches the tabs.
        /// </summary>
        void FillFirstTab()

        {
            // Removing from the end keeps the remaining indices valid; index 0 is never removed.
            for (int i = this.tabControlFirst.TabCount - 1; i >= 1; i--)
            {
                this.tabControlFirst.TabPages.RemoveAt(i);
            }
            try
            {
                bool NoResult = false;

                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    FbCommand command = null;

                    // Both columns hold the same year: MO_DATE_DESC gives the tab text and
                    // tooltip, and MO_DATE gives the tab Name that tabControlFirst_Selected parses
                    // back into a year.
                    command = new FbCommand(" SELECT distinct extract(YEAR from cast(MO_DATE as date)) as MO_DATE_DESC,  extract(YEAR from cast(MO_DATE as date)) as MO_DATE " +
                                            " FROM MATORDER where MO_DATE > '01.01.1759' order by MO_DATE DESC", conn);

                    FbDataReader dr = command.ExecuteReader();
                    string TabName = string.Empty;
                    int counter = 0;

                    while (dr.Read())
                    {
                        TabPage pedge = AddTabPage(dr, ref TabName);
                        this.tabControlFirst.Controls.Add(pedge);
                        TabName = string.Empty;
                        NoResult = true;
                        counter++;
                    }
                    dr.Close();
                    conn.Dispose();
                }
                // NoResult stays false only when the query returned no rows; a tab for the current
                // year is then added so there is still a year to choose.
                if (!NoResult)
                {
                    TabPage pedge = new TabPage();
                    pedge.Text = System.DateTime.Now.Year.ToString();
                    pedge.ToolTipText = System.DateTime.Now.Year.ToString();
                    pedge.Name = System.DateTime.Now.Year.ToString();
                    this.tabControlFirst.Controls.Add(pedge);
                }

                dgvMATORDER.Focus();
                // The selected tab may be the first, kept tab, whose non-numeric Name sends the
                // handler down its unfiltered branch.
                TabControlEventArgs argsent = new TabControlEventArgs(tabControlFirst.SelectedTab, 0, TabControlAction.Selected);
                tabControlFirst_Selected(null, argsent);
            }
            catch (SystemException sysex)
            {
                MessageBoxes.ShowErrorException(sysex);
            }
        }

        // vrni TabPedge
        private static TabPage AddTabPage(FbDataReader dr, ref string TabName)
        {
            TabPage pedge = new TabPage();
            if (dr["MO_DATE_DESC"].ToString().Length >= 6)
                TabName = dr["MO_DATE_DESC"].ToString().Substring(0, 6);
            else
                TabName = dr["MO_DATE_DESC"].ToString();

            pedge.Text = TabName;
            pedge.ToolTipText = dr["MO_DATE_DESC"].ToString();
            pedge.Name = dr["MO_DATE"].ToString();
            return pedge;
        }

        /// <summary>
        /// A tab whose Name parses as an integer is a year. It filters the orders to that calendar
        /// year and rebuilds the month tabs. Any other tab clears the filter and reads the orders
        /// again (all of them, or only the current key when FromOrder is set). It then sorts by
        /// MO_KEY in the configured direction.
        /// </summary>
        private void tabControlFirst_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                int i;

                if (Int32.TryParse(e.TabPage.Name, out i))
                {
                    // The year is kept in TabControl.Year, which tabControlSecond_Selected reads
                    // to build month ranges.
                    TabControl.Year = Convert.ToInt16(e.TabPage.Name);
                    this.tabControlSecond.Visible = true;
                    string start = e.TabPage.Name + "-01-01";
                    string end = e.TabPage.Name + "-12-31";
                    // The bounds are ISO-style text compared against MO_DATE inside the DataView
                    // filter.
                    this.mATORDERBindingSource.Filter = "MO_DATE >= '" + start + "' AND MO_DATE <= '" + end + "'";
                    ShowSecondTab();
                }
                else
                {
                    this.tabControlSecond.Visible = false;
                    this.mATORDERBindingSource.Filter = null;
                    DataRowView current = (DataRowView)mATORDERBindingSource.Current;
                    // With no current order, the method returns before refilling, and Tabfilter
                    // keeps its previous value.
                    if (current == null) return;
                    if (FromOrder == true)
                        this.mATORDERTableAdapter.FillByMoKey(this.dsMaterials.MATORDER, current["MO_KEY"].ToString());
                    else
                    {
                        // Detached while filling, as on load.
                        this.mATORDERBindingSource.PositionChanged -= this.mATORDERBindingSource_PositionChanged;
                        this.mATORDERTableAdapter.FillByWithOrder(this.dsMaterials.MATORDER);
                        this.mATORDERBindingSource.PositionChanged += this.mATORDERBindingSource_PositionChanged;
                    }
                    if (Global.SettingsData.MatOrderDescOrder)
                        mATORDERBindingSource.Sort = "MO_KEY DESC";
                    else
                        mATORDERBindingSource.Sort = "MO_KEY ASC";
                }
                Tabfilter = this.mATORDERBindingSource.Filter;
            }
            catch (SystemException sysex)
            {
                MessageBoxes.ShowErrorException(sysex);
            }

        }

        /// <summary>
        /// Month tabs are named 1 to 12. For Name "2", the month becomes "02" and DaysInMonth gives
        /// 28 or 29 for TabControl.Year, so the filter runs from Y-02-01 to Y-02-28 or Y-02-29. A
        /// non-numeric tab filters the whole year instead and reads the orders again.
        /// </summary>
        private void tabControlSecond_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                int i;

                if (Int32.TryParse(e.TabPage.Name, out i))
                {
                    string month = e.TabPage.Name;
                    // Padding to two digits keeps the bounds in the same year-month-day text form
                    // used by the year filter.
                    month = int.Parse(month).ToString("D2");
                    int days = DateTime.DaysInMonth(TabControl.Year, Convert.ToInt16(month));

                    string start = TabControl.Year + "-" + month + "-01";
                    string end = TabControl.Year + "-" + month + "-" + Convert.ToString(days);
                    this.mATORDERBindingSource.Filter = ("MO_DATE >= '" + start + "' AND MO_DATE <= '" + end + "'");
                }
                else
                {
                    string start = TabControl.Year + "-01-01";
                    string end = TabControl.Year + "-12-31";
                    this.mATORDERBindingSource.Filter = ("MO_DATE >= '" + start + "' AND MO_DATE <= '" + end + "'");
                    DataRowView current = (DataRowView)mATORDERBindingSource.Current;
                    if (current == null) return;
                    if (FromOrder == true)
                        this.mATORDERTableAdapter.FillByMoKey(this.dsMaterials.MATORDER, current["MO_KEY"].ToString());
                    else
                    {
                        // Detached while filling, as on load.
                        this.mATORDERBindingSource.PositionChanged -= this.mATORDERBindingSource_PositionChanged;
                        this.mATORDERTableAdapter.FillByWithOrder(this.dsMaterials.MATORDER);
                        this.mATORDERBindingSource.PositionChanged += this.mATORDERBindingSource_PositionChanged;
                    }
                    if (Global.SettingsData.MatOrderDescOrder)
                        mATORDERBindingSource.Sort = "MO_KEY DESC";
                    else
                        mATORDERBindingSource.Sort = "MO_KEY ASC";
                }
                Tabfilter = this.mATORDERBindingSource.Filter;
            }
            catch (SystemException sysex)
            {
                MessageBoxes.ShowErrorException(sysex);
            }

        }
       
        // prikazi tabcontrol2 z mesecem/dodaj tab page-je
        private  void ShowSecondTab()
        {
            
            for (int i = this.tabControlSecond.TabCount - 1; i >= 1; i--)
            {
                this.tabControlSecond.TabPages.RemoveAt(i);
            }
            CultureInfo culture = new CultureInfo("");
            if (Global.Params.Language == Languages.Deutsch)
                culture = new CultureInfo("de-DE");
            else if (Global.Params.Language == Languages.English)
                culture = new CultureInfo("en-US");
            else if (Global.Params.Language == Languages.Hrvatski)
                culture = new CultureInfo("hr-HR");
            else if (Global.Params.Language == Languages.Slovenski)
                culture = new CultureInfo("sl-SI");

            TabPage pedge = null;
            // MonthNames has thirteen entries, the last one empty, which the c > 12 check skips;
            // the tab Names run from 1 to 12.
            string[] monthArrayNames = culture.DateTimeFormat.MonthNames;
            int c = 1;
            foreach (string monthName in monthArrayNames)
            {
                if (c > 12) break;
                 pedge = new TabPage();
                 pedge.Text = monthName;
                 pedge.ToolTipText = monthName;
                 pedge.Name = Convert.ToString(c);
                 this.tabControlSecond.Controls.Add(pedge);
                 c++;
            }
        }
        #endregion Functions

        #region Buttons
        /// <summary>
        /// Saves through SaveData with false as its first argument; the closing flag it returns is
        /// not used here, and any SystemException is shown in a message box.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool FormClose = false;
                SaveData(false, out FormClose);
            }
            catch (SystemException sysex)
            {
                MessageBoxes.ShowErrorException(sysex);
            }
        }

        #endregion Buttons
    }
}
