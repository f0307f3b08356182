/*
 * Lists debiting material documents (type Razknjizba) with their lines, plus a second document and
 * line view, and lets the user create, browse and save them. Load picks one of three modes. When
 * opened from the reserved-quantity form, only the second view is filled, for MdlOrderNr. When
 * opened from material stock, one document and its lines are read synchronously and positioned by
 * mdKey and mdlMat. Otherwise documents are read at once, lines are read by backgroundWorker2 and
 * merged on the UI thread, and a separate thread animates the progress bar while the form stays
 * disabled. Year tabs come from one count query per year. The navigation buttons call SaveData
 * before moving. Any edit in an input control enables Save through handlers attached in
 * ChangeValueControl.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace MelbeMex
{
    public partial class FormDebiting : Form
    {
        /// <summary>
        /// Nastavitve forme
        /// </summary>
        public VelraLin.FormAndGridsSettings formSettings { get; set; }

        /// <summary>
        /// Porocilo se odpre iz druge forme
        /// </summary>
        public Boolean ShowFromFormResQty { get; set; }

        /// <summary>
        /// Order number passed to FillDgv2 when ShowFromFormResQty is set; in that mode it is the
        /// only data the form loads.
        /// </summary>
        public string MdlOrderNr { get; set; }

        /// <summary>
        /// Porocilo se odpre iz druge forme
        /// </summary>
        public bool showFromMatStock;

        /// <summary>
        /// Key of the document to load and select when showFromMatStock is set; it is passed to
        /// both table adapter fills and to SetPos.
        /// </summary>
        public string mdKey;

        /// <summary>
        /// Filled in FormDebiting_Shown and appended to the total label, for example "0.00 EUR"
        /// right after a new document is created.
        /// </summary>
        private string CompanyCurrency = String.Empty;
        /// <summary>
        /// Material key of the line to select in the lines grid after a load from material stock
        /// (see SetPosLine).
        /// </summary>
        public string mdlMat;
        /// <summary>
        /// Holds the full filter string last applied by SetFilterForMaterialdDoc, type condition
        /// included.
        /// </summary>
        private string origFilter = String.Empty;

        /// <summary>
        /// Its PositionChanged handler is detached while Load calls tabControl4_Selected and
        /// attached again right after, so that initial call does not trigger it.
        /// </summary>
        private BindingSource bindingSourceMATERIALDOC = new BindingSource();
        /// <summary>
        /// Static, so the value is shared by every instance of this form. btnNewToolStrip_Click
        /// compares it with "MD_STATUS = 1" to decide whether the filter must be widened before a
        /// new document is added.
        /// </summary>
        private static string filterStatus = "";
        private string MD_KEY1 = String.Empty;

        int pos = -1;
        private bool Error;

        /// <summary>
        /// Filtriranje po letu
        /// </summary>
        string filterYear = string.Empty;

        /// <summary>
        /// Filtriranje po statusu
        /// </summary>
        string filterStatus2 = string.Empty;

        private BindingSource bindingSourceMATERIALDOCLINE = new BindingSource();
        private bool skipClosePrompt;
        private bool fromMatDelNaloga;
        private System.Data.DataTable dt = new System.Data.DataTable();
        private string date = string.Empty;

        /// <summary>
        /// Designer-managed container and controls; InitializeComponent creates them, and the
        /// constructor and Load wire them up afterwards.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageSelect;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.Label lblMD_KEYValue;
        private System.Windows.Forms.Label lblMD_KEY;
        private System.Windows.Forms.Label lblDatum;
        private System.Windows.Forms.Label lblMO_TEXT;
        private System.Windows.Forms.TextBox textMD_TEXT;
        private dsMaterials dsMaterials;
        private System.Windows.Forms.BindingSource mATERIALDOCBindingSource;
        private MelbeMex.dsMaterialsTableAdapters.MATERIALDOCTableAdapter mATERIALDOCTableAdapter;
        private MelbeMex.dsMaterialsTableAdapters.TableAdapterManager tableAdapterManager;
        private System.Windows.Forms.BindingNavigator mATERIALDOCBindingNavigator;
        private System.Windows.Forms.ToolStripLabel CountItem;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnFirst;
        private System.Windows.Forms.ToolStripButton btnPrevious;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox PositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripButton btnLast;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.DataGridView dgvMATERIALDOC;
        private System.Windows.Forms.ToolStripButton btnNewToolStrip;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_TYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_DATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_TEXT;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_STATUS;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.BindingSource mATERIALDOCLINEBindingSource;
        private MelbeMex.dsMaterialsTableAdapters.MATERIALDOCLINETableAdapter mATERIALDOCLINETableAdapter;
        private VellavikGridView dgvMATERIALDOCLINE;
        private System.Windows.Forms.ToolStripButton btnCloseUnits;
        private System.Windows.Forms.ToolStripButton btnOK;
        private VellavikDataGridViewTextBoxKeyColumn MDL_MAT_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_QTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DISC1;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DISC2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DISC3;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DISC4;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_PRICE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_IDX;
        private VellavikDataGridViewTextBoxKeyColumn MDL_ORDER_NR;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_PRICE_DISC;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAT_DESC;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_VALUE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_MAT_O_UN;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_KONTO;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAT_KEY2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MST_QTY;
        private System.Windows.Forms.BindingNavigator mATERIALDOCLINEBindingNavigator;
        private System.Windows.Forms.ToolStripButton btnSaveLine;
        private System.Windows.Forms.ToolStripButton btnDeleteLine;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.TabControl tabControlFirst;
        private System.Windows.Forms.TabPage tabPageAll;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPagePrepare;
        private System.Windows.Forms.TabPage tabPageExecute;
        private System.Windows.Forms.Button btnPrint;
        private FastReport.Report report1;
        private TextBoxDate textMD_DATE;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox textMD_KEY;
        private System.Windows.Forms.TextBox textMD_TEXTSearch;
        private System.Windows.Forms.ToolStripButton btnPrintDebiting;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblTotalDesc;
        private System.Windows.Forms.TabPage tabPageMatWorkOrder;
        private System.Windows.Forms.Button btnInsertMatOrder;
        private System.Windows.Forms.DataGridView dgvMATERIALDOC2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3_MD_DATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8_MD_STATUS;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnInDebiting;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_TEXT_2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_TYPE_2;
        private System.Windows.Forms.TextBox textMD_TEXTSearch2;
        private System.Windows.Forms.TextBox textMD_KEY2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_KEY2;
        private System.Windows.Forms.BindingNavigator bindingNavigatorMatOrder;
        private System.Windows.Forms.BindingNavigator bindingNavigatorMatDocLine;
        private System.Windows.Forms.ToolStripButton btnSaveMatDoc2;
        private System.Windows.Forms.ToolStripButton btnDeleteMatDoc2;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.ToolStripButton btnCancel2;
        private System.Windows.Forms.ToolStripButton btnOK2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.TabControl tabControl3;
        private System.Windows.Forms.TabControl tabControl4;
        private System.Windows.Forms.TabPage tabPageMatDelNalogaVPripravi;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPageMatDelNalogaAllDebiting;
        private System.Windows.Forms.TabPage tabPageMatDelNalogaAll;
        private System.Windows.Forms.BindingNavigator bindingNavigatorMatDoc;
        private System.Windows.Forms.ToolStripButton btnSaveMatDoc;
        private System.Windows.Forms.ToolStripButton btnDeleteMatDoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_ID2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.ProgressBar progressBar1;
        private VellavikGridView dgvMATERIALDOCLINE2;
        private VellavikDataGridViewTextBoxKeyColumn vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13_MAT_DESC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14_MDL_QTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15_MDL_PRICE;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16_MDL_DISC1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17_MDL_DISC2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18_MDL_DISC3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19_MDL_DISC4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20_MDL_IDX;
        private VellavikDataGridViewTextBoxKeyColumn vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21_MDL_PRICE_DISC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22_MDL_VALUE;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23_MDL_MAT_O_UN;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24_MDL_DATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26_MAT_KEY2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27_MST_QTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn28_MDL_MD_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn29_MDL_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn MST_QTY1;
        /// <summary>
        /// Its DoWork and RunWorkerCompleted handlers are attached only in Load's normal mode. Load
        /// runs once per form instance, so they are attached once.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

        /// <summary>
        /// Builds the controls, applies the typed bindings, registers all four grids with the
        /// settings file and localises the texts. The grids' value-change handlers stay off until
        /// FormDebiting_Shown. An exception is only shown in a message box, so the form can still
        /// open partly set up.
        /// </summary>
        public FormDebiting()
        {
            try
            {
                // ustvari datoteko JIT za to app, da ga skompilira v CPU jeziku
                System.Runtime.ProfileOptimization.SetProfileRoot(Path.GetDirectoryName(Application.ExecutablePath));
                // SetProfileRoot has to be called before StartProfile. The runtime then records
                // which methods are JIT-compiled into that profile file next to the executable,
                // and uses it on later starts to compile them in the background.
                System.Runtime.ProfileOptimization.StartProfile("FormDebiting.Profile");

                InitializeComponent();
                // The header's boxes are written as typed (Mono's Validate writes no binding back).
                TypedBindings.Apply(this, true);
                // The debitings' position stays in their list when a tab or a run filters it (see TypedBindings).
                TypedBindings.KeepInList(mATERIALDOCBindingSource);

                // Both navigators fill their host panels.
                this.mATERIALDOCBindingNavigator.Dock = DockStyle.Fill;
                this.bindingNavigatorMatOrder.Dock = DockStyle.Fill;

                // Removed so that binding and filling the grids during construction and Load do
                // not run the change handlers; FormDebiting_Shown attaches them again.
                dgvMATERIALDOCLINE.CellValueChanged -= dgvMATERIALDOCLINE_CellValueChanged;
                dgvMATERIALDOCLINE2.CellValueChanged -= dgvMATERIALDOCLINE2_CellValueChanged;

                // Grid layouts are persisted in FormDebiting.xml under Global.Params.IniPath. Load
                // later passes index 0 with dgvMATERIALDOC and index 1 with dgvMATERIALDOCLINE,
                // which are the first two grids added here, so keep that pairing in mind if this
                // order changes.
                formSettings = VelraLin.FormAndGridsSettings.Create(this, System.IO.Path.Combine(Global.Params.IniPath, "FormDebiting.xml"));
                formSettings.AddGrid(this.dgvMATERIALDOC, VelraLin.LanguageSupport.LangSupp.Common, VelraLin.LanguageSupport.LangSupp.TableFields);
                formSettings.AddGrid(this.dgvMATERIALDOCLINE, VelraLin.LanguageSupport.LangSupp.Common, VelraLin.LanguageSupport.LangSupp.TableFields);
                formSettings.AddGrid(this.dgvMATERIALDOC2, VelraLin.LanguageSupport.LangSupp.Common, VelraLin.LanguageSupport.LangSupp.TableFields);
                formSettings.AddGrid(this.dgvMATERIALDOCLINE2, VelraLin.LanguageSupport.LangSupp.Common, VelraLin.LanguageSupport.LangSupp.TableFields);
                dgvMATERIALDOCLINE.MultiSelect = true;

                // "od {0}" is the fallback text when the "CurrRecordOfTotal" string is missing;
                // the navigator fills {0} with the record count.
                mATERIALDOCBindingNavigator.CountItemFormat = VelraLin.LanguageSupport.LangSupp.Data.LoadString("CurrRecordOfTotal", "od {0}");
                bindingNavigatorMatOrder.CountItemFormat = VelraLin.LanguageSupport.LangSupp.Data.LoadString("CurrRecordOfTotal", "od {0}");

                VelraLin.LanguageSupport.LangSupp.Data.LoadFormStrings(this);
                // All save buttons start disabled. Only btnSave is enabled again by Change_Value
                // and TextBox_KeyPress.
                this.btnSave.Enabled = false;
                btnSaveMatDoc.Enabled = false;
                btnSaveMatDoc2.Enabled = false;

                // Has to follow InitializeComponent, because it only reaches controls that already
                // exist on the form.
                ChangeValueControl(this);

                // Stays visible until the mat-stock branch of Load or
                // BackgroundWorker2_RunWorkerCompleted hides it. In the reserved-quantity mode
                // nothing shown here hides it.
                this.progressBar1.Visible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Chooses the mode from the public flags, which the caller must set before the form loads.
        /// ShowFromFormResQty takes precedence over showFromMatStock. Both non-reserved-quantity
        /// modes then build the year tabs and fill the second grid.
        /// </summary>
        private void FormDebiting_Load(object sender, EventArgs e)
        {
            try
            {
                formSettings.LoadGridSettings(0, this.dgvMATERIALDOC);
                formSettings.LoadGridSettings(1, dgvMATERIALDOCLINE);

                // Reserved-quantity mode removes the two document tabs and hides the document
                // panels and navigator, so only the second line grid remains, filled for
                // MdlOrderNr.
                if (ShowFromFormResQty)
                {
                    tabControl1.TabPages.RemoveByKey("tabPageSelect");
                    tabControl1.TabPages.RemoveByKey("tabPageData");

                    panel11.Visible = false;
                    panel5.Visible = false;
                    bindingNavigatorMatDoc.Visible = false;

                    FillDgv2(true, MdlOrderNr);

                    dgvMATERIALDOCLINE2.DataSource = dt;
                }
                else
                {
                    if (showFromMatStock)
                    {
                        // Reads only documents of type 3 with key mdKey, so the document grid
                        // shows that single document, or nothing if the key is not found.
                        this.mATERIALDOCTableAdapter.FillByTypeMdKey(this.dsMaterials.MATERIALDOC, 3, mdKey);

                        // The always-true clause lets SetFilterForMaterialdDoc produce just the
                        // type condition, for example "MD_TYPE=<Razknjizba> and 1=1".
                        filterStatus = "1=1";
                        SetFilterForMaterialdDoc(filterStatus);

                        // The line source follows the document-to-line relation, so the line grid
                        // shows only the lines of the current document.
                        mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                        this.mATERIALDOCLINETableAdapter.FillBySuppMaterialsMdKey(this.dsMaterials.MATERIALDOCLINE, (int)SettingsData.DocNumberTypes.Razknjizba, mdKey);
                        // The order matters: the document is positioned first, so FillAdditionData
                        // and SetPosLine work on that document's lines. There is no background
                        // load here, so the progress bar is hidden right away.
                        SetPos(mdKey);
                        FillAdditionData();
                        BtnExecuteDisable();
                        this.btnSaveLine.Enabled = false;
                        this.progressBar1.Visible = false;
                        SetPosLine(mdlMat);

                    }
                    else
                    {
                        // The line source is bound to its relation before the documents are read: Mono drops
                        // the designer's, and set over a filled document list its grid refuses it. The
                        // lines' grid hears of them once filled, on this thread (Mono's grid fails on the worker's).
                        mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                        // List-change notifications stay off until
                        // BackgroundWorker2_RunWorkerCompleted turns them back on and resets the
                        // line grid.
                        mATERIALDOCLINEBindingSource.RaiseListChangedEvents = false;
                        TypedBindings.KeepPosition(mATERIALDOCLINEBindingSource);
                        this.mATERIALDOCTableAdapter.FillByType(this.dsMaterials.MATERIALDOC, 3);
                        filterStatus = "1=1";
                        SetFilterForMaterialdDoc(filterStatus);
                        // The whole form stays disabled until the background line fill finishes
                        // and RunWorkerCompleted enables it again.
                        this.Enabled = false;

                        // The bar's maximum comes from MaterialHelper.GetMaxRecord. Process uses
                        // it only to pace the bar; it does not follow the real fill.
                        this.progressBar1.Maximum = MaterialHelper.GetMaxRecord();
                        // A plain thread that only advances the progress bar. It runs alongside
                        // the worker and is not waited for.
                        Thread myNewThread = new Thread(new ThreadStart(this.Process));
                        myNewThread.Start();

                        this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
                        this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker2_RunWorkerCompleted);
                        // BtnExecuteDisable runs right after the start, while the lines are still
                        // being read.
                        this.backgroundWorker2.RunWorkerAsync();
                        BtnExecuteDisable();
                    }

                    // Builds the year tabs for finished debitings (tabControl2) and for prepared
                    // ones (tabControl3).
                    AddTab((int)SettingsData.DocNumberTypes.Razknjizba);
                    AddTab((int)SettingsData.DocNumberTypes.PripravaRazknjizbe);
                    FillDgv2();

                    dgvMATERIALDOCLINE2.DataSource = dt;

                    // The handler is detached so the direct call to tabControl4_Selected below
                    // runs without position-change side effects.
                    bindingSourceMATERIALDOC.PositionChanged -= BindingSourceMATERIALDOC_PositionChanged;
                    tabControl4_Selected(null, null);
                    bindingSourceMATERIALDOC.PositionChanged += BindingSourceMATERIALDOC_PositionChanged;

                    if (showFromMatStock)
                    {
                        // In material-stock mode the third page of tabControl1 is shown, where the
                        // single document's lines are.
                        this.tabControl1.SelectedIndex = 2;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread and fills a new table that nothing is bound to, so no control is
        /// touched off the UI thread. The table goes back through e.Result.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            // The lines are filled into a separate table here and merged into the bound data
            // on the UI thread in RunWorkerCompleted.
            dsMaterials.MATERIALDOCLINEDataTable lines = new dsMaterials.MATERIALDOCLINEDataTable();
            this.mATERIALDOCLINETableAdapter.FillBySuppMatMaterials(lines);
            e.Result = lines;
        }

        /// <summary>
        /// Reports i*100 every 20 ms and returns as soon as i*100 passes Maximum. For example, with
        /// Maximum 5000 it reports 0, 100, up to 5000, then 5100 at i = 51, which UpdateProgressBar
        /// ignores, and returns after about one second. With Maximum 0 the loop does not run.
        /// </summary>
        private void Process()
        {
            for (int i = 0; i < progressBar1.Maximum; i++)
            {
                System.Threading.Thread.Sleep(20);
                CheckForCrossThread(i * 100);

                if ((i * 100) > progressBar1.Maximum)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Only acts when called from a thread other than the UI thread. BeginInvoke queues the
        /// update without waiting; a call made on the UI thread does nothing.
        /// </summary>
        private void CheckForCrossThread(int value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateProgressBarHandler(this.UpdateProgressBar), new object[] { value });
            }
        }

        /// <summary>
        /// ProgressBar.Value throws for values above Maximum, so those values are dropped instead.
        /// </summary>
        private void UpdateProgressBar(int value)
        {
            if (value > progressBar1.Maximum)
            {
                return;
            }

            this.progressBar1.Value = value;
        }

        /// <summary>
        /// Runs on the UI thread. On success it merges the worker's lines into the bound dataset.
        /// Turning EnforceConstraints off lets Merge accept rows that break constraints such as the
        /// relation to MATERIALDOC, and it is not set back on here. The steps after the if run
        /// whether the fill succeeded, failed or was cancelled, so the form is always enabled
        /// again.
        /// </summary>
        private void BackgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                this.dsMaterials.EnforceConstraints = false;
                // The relation is set again before the merge, so the line source is bound to
                // FK_MATERIALDOCLINE when the rows arrive.
                mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                this.dsMaterials.MATERIALDOCLINE.Merge((DataTable)e.Result);
            }

            this.progressBar1.Visible = false;
            this.Enabled = true;
            // Notifications come back on before ResetLines, so the line grid picks up all merged
            // rows at once.
            mATERIALDOCLINEBindingSource.RaiseListChangedEvents = true;
            TypedBindings.ResetLines(mATERIALDOCLINEBindingSource, dgvMATERIALDOCLINE);
        }

        /// <summary>
        /// Rebuilds the year tabs for one document type: tabControl2 for Razknjizba, tabControl3
        /// for any other type. One count query runs per year, from next year down to 2017, so if
        /// the current year is Y there are Y+1-2017 queries. A tab is added only for years with at
        /// least one document, newest first.
        /// </summary>
        private void AddTab(int _type)
        {
            try
            {
                if (SettingsData.DocNumberTypes.Razknjizba == (SettingsData.DocNumberTypes)_type)
                {
                    tabControl2.TabPages.Clear();
                }
                else
                {
                    tabControl3.TabPages.Clear();
                }


                // A single connection serves all the per-year queries.
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    int max = System.DateTime.Now.Year + 1;
                    for (int i = max; i >= 2017; i--)
                    {
                        // The year is compared as four-digit text, with the extracted year
                        // left-padded with zeros to four characters.
                        using (FbCommand cmdMyDB = new FbCommand(" SELECT count(*) as cou " +
                                                                 " FROM  MATERIALDOC" +
                                                                 " WHERE MD_TYPE = " + _type +
                                                                 " AND  LPAD(EXTRACT(YEAR FROM MD_DATE), 4, '0') = " + i,
                                                             conn))
                        {
                            using (FbDataReader dsMyDB = cmdMyDB.ExecuteReader())
                            {

                                if (dsMyDB.Read())
                                {
                                    if (SettingsData.DocNumberTypes.Razknjizba == (SettingsData.DocNumberTypes)_type)
                                    {
                                        if (VelraLin.MtConvert.StrToInt(dsMyDB["cou"].ToString()) > 0)
                                        {
                                            tabControl2.TabPages.Add(i.ToString());
                                        }
                                    }
                                    else
                                    {
                                        if (VelraLin.MtConvert.StrToInt(dsMyDB["cou"].ToString()) > 0)
                                        {
                                            // tabControl3 pages get the year as both key and text.
                                            // tabControl2 pages get it as text only, so only
                                            // tabControl3 pages can be found by key.
                                            tabControl3.TabPages.Add(i.ToString(), i.ToString());
                                        }
                                    }
                                }

                                dsMyDB.Close();
                            }
                        }
                    }

                    conn.Dispose();
                }

                // Outside material-stock mode, the Selected handlers are called directly with null
                // sender and arguments to act on the newly built tabs, so those handlers must not
                // depend on either argument.
                if (!this.showFromMatStock)
                {
                    if (tabControl2.TabCount > 0)
                    {
                        tabControl2_Selected(null, null);
                    }
                    if (tabControl3.TabCount > 0)
                    {
                        tabControl3_Selected(null, null);
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Selects the first line whose MDL_MAT_KEY equals mdlMat, makes it current and scrolls to
        /// it. Rows checked before the match are deselected. If nothing matches, the position stays
        /// unchanged. The grid row index j is also used as the binding position, which only matches
        /// while the grid shows the source's list in its own order.
        /// </summary>
        private void SetPosLine(string mdlMat)
        {
            try
            {
                int j = 0;
                foreach (DataGridViewRow row in dgvMATERIALDOCLINE.Rows)
                {
                    // Rows with an empty key cell, such as the new-row placeholder, are skipped
                    // but still counted in j.
                    if (row.Cells["MDL_MAT_KEY"].Value != null)
                    {
                        if (row.Cells["MDL_MAT_KEY"].Value.ToString() == mdlMat)
                        {
                            dgvMATERIALDOCLINE.Rows[j].Selected = true;
                            mATERIALDOCLINEBindingSource.Position = j;
                            dgvMATERIALDOCLINE.FirstDisplayedScrollingRowIndex = j;
                            break;
                        }
                        else
                        {
                            dgvMATERIALDOCLINE.Rows[j].Selected = false;
                        }
                    }

                    j = j + 1;
                }
            }
            catch (SystemException ex)
            {
                // Exceptions, for example a missing MDL_MAT_KEY column or an out-of-range scroll
                // index, are only shown, not rethrown.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Nastavi nov filter za row type
        /// </summary>
        /// <param name="filter"></param>
        private void SetFilterForMaterialdDoc(string filter)
        {
            // The type condition is always prepended. For example, "MD_STATUS = 1" becomes
            // "MD_TYPE=<Razknjizba> and MD_STATUS = 1".
            this.mATERIALDOCBindingSource.Filter = "MD_TYPE=" + (int)SettingsData.DocNumberTypes.Razknjizba + " and " + filter;
            origFilter = this.mATERIALDOCBindingSource.Filter;
        }

        /// <summary>
        /// Runs after Load. The grids' value-change handlers are attached only from here on, so
        /// changes made during loading do not reach them. The currency is read before
        /// CalculateTotal, and btnNewToolStrip_Click also uses it for the total label.
        /// </summary>
        private void FormDebiting_Shown(object sender, EventArgs e)
        {
            try
            {
                this.dgvMATERIALDOC.Columns["MD_KEY"].HeaderText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormDebiting.MD_KEY", "Št. razknjižbe");

                dgvMATERIALDOCLINE.CellValueChanged += dgvMATERIALDOCLINE_CellValueChanged;
                dgvMATERIALDOCLINE2.CellValueChanged += dgvMATERIALDOCLINE2_CellValueChanged;

                this.dgvMATERIALDOC.Focus();
                CompanyCurrency = GetCurrenyFromCompany();
                CalculateTotal();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        // Iterate through the form controls and add change handlers to the input controls.
        public void ChangeValueControl(Form frm)
        {
            AssignHandlersForControlCollection(frm.Controls);
        }

        /// <summary>
        /// Walks the control tree recursively and attaches one handler per input control. A
        /// NumericUpDown counts only when clicked and a ComboBox only when its list closes, so
        /// changes made in other ways do not enable Save through these handlers.
        /// </summary>
        private void AssignHandlersForControlCollection(Control.ControlCollection coll)
        {
            foreach (Control c in coll)
            {
                if (c is CheckBox)
                {
                    (c as CheckBox ).Click += new EventHandler(Change_Value);
                }

                if (c is RadioButton)
                {
                    (c as RadioButton).Click += new EventHandler(Change_Value);
                }

                if (c is TextBox )
                {
                    (c as TextBox).KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
                }

                if (c is ComboBox )
                {
                    (c as ComboBox).DropDownClosed += new EventHandler(Change_Value);
                }

                if (c is NumericUpDown)
                {
                    (c as NumericUpDown).Click += new EventHandler(Change_Value);
                }

                if (c.HasChildren)
                {
                    AssignHandlersForControlCollection(c.Controls);
                }
            }
        }

        /// <summary>
        /// Enables Save on any click or list close, even if the value did not actually change.
        /// </summary>
        private void Change_Value(Object sender, EventArgs e)
        {
            this.btnSave.Enabled = true;
        }

        /// <summary>
        /// The four key and search boxes are excluded by name, so typing in them never enables
        /// Save; renaming those controls changes this. Enter and character code 3 are excluded too.
        /// Any other key enables Save.
        /// </summary>
        private void TextBox_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (((TextBox)sender).Name == "textMD_KEY")
            {
                return;
            }
            
            if (((TextBox)sender).Name == "textMD_TEXTSearch")
            {
                return;
            }

            if (((TextBox)sender).Name == "textMD_KEY2")
            {
                return;
            }

            if (((TextBox)sender).Name == "textMD_TEXTSearch2")
            {
                return;
            }

            if (e.KeyChar == (char)Keys.Enter)
            {
                return;
            }

            if (e.KeyChar == 3)
            {
                return;
            }

            this.btnSave.Enabled = true;
        }

        /// <summary>
        /// nova razknjizba
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewToolStrip_Click(object sender, EventArgs e)
        {
            // Waits in 100 ms steps, up to 1000 times (about 100 s), for the line adapter's
            // connection to close, then goes on whether or not it closed.
            for (int i = 0; i < 1000; i++)
            {
                System.Threading.Thread.Sleep(100);
                if (tableAdapterManager.MATERIALDOCLINETableAdapter.Connection.State == System.Data.ConnectionState.Closed)
                {
                    break;
                }
            }

            // If the list is filtered to status 1, the filter is widened to the bare type
            // condition so the new status-0 document is visible.
            if (filterStatus == "MD_STATUS = 1")
            {
                SetFilterForMaterialdDoc("1=1");
            }

            mATERIALDOCLINEBindingSource.Filter = null;

            string newDocNr = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Razknjizba);

            SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Razknjizba);

            try
            {
                // The new document has no lines, so the total starts at zero, formatted with two
                // decimals plus the company currency.
                this.lblTotal.Text = String.Format("{0:N2}", (0)) + " " + CompanyCurrency;
                Boolean firstRow = false;
                // If the grid was empty before, the documents are re-read from the database after
                // the insert.
                if (dgvMATERIALDOC.RowCount == 0)
                {
                    firstRow = true;
                }

                dsMaterials.MATERIALDOCRow MATERIALDOCRow = this.dsMaterials.MATERIALDOC.NewMATERIALDOCRow();
                MATERIALDOCRow.MD_KEY = lblMD_KEYValue.Text = newDocNr.ToUpper();

                // nastavi datum na datum zaključka knjževodstva
                int endCalcClosure = Global.SettingsData.MatCommCalcYear;
                int year = DateTime.Now.Year;
                if (year > endCalcClosure)
                {
                    MATERIALDOCRow.MD_DATE = new DateTime(endCalcClosure, 12, 31);
                }
                else
                {
                    MATERIALDOCRow.MD_DATE = DateTime.Now;
                }
                // Kept so the same date can be shown in textMD_DATE after the list is rebuilt.
                DateTime MATERIALDOC_DATE = MATERIALDOCRow.MD_DATE;

                MATERIALDOCRow.MD_TYPE = (int)SettingsData.DocNumberTypes.Razknjizba;
                MATERIALDOCRow.MD_STATUS = 0;
                // The ID is taken from the generator, which moves on, so another document created
                // meanwhile (here or by another client) gets the next one.
                MATERIALDOCRow.MD_ID = GetLastMD_ID();
                // Add, Validate, EndEdit and Update in this order: the row is added, pending
                // control edits are committed, and the table adapter writes the insert to the
                // database.
                this.dsMaterials.MATERIALDOC.Rows.Add(MATERIALDOCRow);
                this.Validate();
                this.mATERIALDOCBindingSource.EndEdit();
                this.mATERIALDOCTableAdapter.Update(this.dsMaterials.MATERIALDOC);

                // Nalozi ponovno vse
                if (firstRow == true)
                {
                    this.mATERIALDOCTableAdapter.FillByType(this.dsMaterials.MATERIALDOC, (int)SettingsData.DocNumberTypes.Razknjizba);
                    SetFilterForMaterialdDoc("1=1");
                }

                // The lines' grid is bound again once the new document is current: Mono's grid, told of
                // the lines of each document passed, moves to a line the emptied list has lost ("list position").
                dgvMATERIALDOCLINE.DataSource = null;
                // The year tabs are rebuilt so the new document's year gets a tab if it had none.
                tabControl2.TabPages.Clear();
                AddTab((int)SettingsData.DocNumberTypes.Razknjizba);

                // MoveLast takes the new document to be the last row of the filtered view.
                mATERIALDOCBindingSource.MoveLast();
                dgvMATERIALDOCLINE.DataSource = mATERIALDOCLINEBindingSource;
                tabControl1.SelectedIndex = 2;

                // The text comes from the current culture's short date. Writing it back into the
                // row on the next line drops any time part, so a document dated DateTime.Now keeps
                // only the date in the row.
                textMD_DATE.Text = string.Format(MATERIALDOC_DATE.ToShortDateString(), "dd.MM.yyyy");
                DataRowView row = (DataRowView)mATERIALDOCBindingSource.Current;
                row["MD_DATE"] = Convert.ToDateTime(this.textMD_DATE.Text);

                FillAdditionData();
                HideButtonDocNavigator();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Vrne max ID v tabeli MATERIALDOC
        /// </summary>
        /// <returns></returns>
        private int GetLastMD_ID()
        {
            int max_ID = 0;
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand cmdMyDB = new FbCommand("SELECT GEN_ID( MATERIALDOC_MD_ID_GEN, 1 ) as MD_ID FROM RDB$DATABASE", conn))
                    {
                        using (FbDataReader dsMyDB = cmdMyDB.ExecuteReader())
                        {

                            if (dsMyDB.Read())
                            {
                                if (!String.IsNullOrEmpty(dsMyDB["MD_ID"].ToString()))
                                {
                                    max_ID = VelraLin.MtConvert.StrToInt(dsMyDB["MD_ID"].ToString());
                                }
                            }

                            dsMyDB.Close();
                        }
                    }

                    conn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return (0);
            }

            return (max_ID);
        }

        /// <summary>
        /// Selects the first document row whose MD_KEY equals value and makes it current. Rows
        /// checked before the match are deselected, and with no match the position stays unchanged.
        /// As in SetPosLine, the grid index doubles as the binding position. Any exception moves to
        /// the last document instead.
        /// </summary>
        private void SetPos(string value)
        {
            int j = 0;
            try
            {
                foreach (DataGridViewRow row in dgvMATERIALDOC.Rows)
                {
                    if (row.Cells["MD_KEY"].Value != null)
                    {
                        if (row.Cells["MD_KEY"].Value.ToString() == value)
                        {
                            dgvMATERIALDOC.Rows[j].Selected = true;
                            mATERIALDOCBindingSource.Position = j;
                            break;
                        }
                        else
                        {
                            dgvMATERIALDOC.Rows[j].Selected = false;
                        }
                    }

                    j = j + 1;
                }
            }
            catch (Exception)
            {
                this.mATERIALDOCBindingSource.MoveLast();
            }
        }

        /// <summary>
        /// Shrani posodobitve odlocima in
        /// spremembe v dokumentih
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Boolean Error = false;
                SaveData(false, out Error);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Saves first and stays on the current document if SaveData reports an error. After the
        /// move, the key label is read from the grid row at the new binding position, which assumes
        /// the grid and the source share their order.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            try
            {
                Boolean Error = false;
                SaveData(true, out Error);

                if (Error)
                {
                    return;
                }

                this.mATERIALDOCBindingSource.MoveFirst();
                lblMD_KEYValue.Text = dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
                FillAdditionData();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Same save-then-move pattern as btnFirst_Click. At the first document MovePrevious keeps
        /// the position, so the same document is shown again.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                Boolean Error = false;
                SaveData(true, out Error);

                if (Error)
                {
                    return;
                }

                this.mATERIALDOCBindingSource.MovePrevious();
                lblMD_KEYValue.Text = dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
                FillAdditionData();

                // The previous button is enabled again after every move, whatever the new
                // position.
                this.btnPrevious.Enabled = true;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Same save-then-move pattern. At the last document MoveNext keeps the position, and
        /// FillAdditionData runs again for the same document.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                Boolean Error = false;
                SaveData(true, out Error);

                if (Error)
                {
                    return;
                }

                this.mATERIALDOCBindingSource.MoveNext();
                lblMD_KEYValue.Text = dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
                FillAdditionData();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
