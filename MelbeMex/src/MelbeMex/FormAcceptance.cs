/*
 * Shows acceptance-type material documents with their lines, lets the user page through them,
 * create a new one and save. Loading takes one of two paths, chosen by showFromMatStock. One path
 * reads a single document and its lines at once and selects a given line. The other reads every
 * acceptance document, then fills all lines on a BackgroundWorker while a separate thread animates
 * the progress bar; RunWorkerCompleted merges the lines on the UI thread and re-enables the form.
 * The document list is filtered by type, by the status term in filterStatus and by the
 * constructor's filter. The navigator and OK buttons call SaveData first and go no further when it
 * reports an error.
 */
#region Using

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

#endregion

namespace MelbeMex
{
    public partial class FormAcceptance : Form
    {
        #region Definitions

        /// <summary>
        /// Static, so it is shared by every instance of the form. Holds the status term of the
        /// document filter: Load sets it to "1=1", and btnNew compares it with "MD_STATUS = 1".
        /// </summary>
        private static string filterStatus = "";
        /// <summary>
        /// Static flag that RunWorkerCompleted sets once the lines are merged.
        /// </summary>
        private static bool CallMouseDoubleClick = false;
        /// <summary>
        /// Static; RunWorkerCompleted clears it after loading.
        /// </summary>
        private static bool DeleteClick = false;
        private int Pos;
        private bool Error;
        private bool skipClosePrompt;

        /// <summary>
        /// Load reads this and the three fields below, so they must be set before the form is
        /// shown. When true, only the document mdKey is read, and the line matching mdlMatKey and
        /// mdlMatSuppNr is selected.
        /// </summary>
        public bool showFromMatStock;
        public string mdKey;
        public string mdlMatKey;
        public string mdlMatSuppNr;
        /// <summary>
        /// Extra filter expression from the constructor. SetFilterForMaterialdDoc ANDs it, in
        /// parentheses, into the document filter; null or empty adds nothing.
        /// </summary>
        private string filterAcceptance;

        /// <summary>
        /// Created in the constructor from FormAcceptance.xml. Grids are registered documents first
        /// and lines second, which is why Shown loads their settings with indexes 0 and 1.
        /// </summary>
        public VelraLin.FormAndGridsSettings formSettings { get; set; }

        /// <summary>
        /// Copy of the last filter string that SetFilterForMaterialdDoc put on the document binding
        /// source.
        /// </summary>
        private string origFilter = String.Empty;

        private MATSUPP matSupp = new MATSUPP();

        /// <summary>
        /// Builds the UI and registers both grids for stored settings and language strings. It
        /// wires change tracking and keeps the filter for Load. Any SystemException is shown in a
        /// message box rather than rethrown, so the form is still created even if setup fails
        /// partway.
        /// </summary>
        public FormAcceptance(string filter)
        {

            try
            {
                // SetProfileRoot has to come before StartProfile. The multicore JIT profile is
                // stored next to the executable as FormAcceptance.Profile.
                System.Runtime.ProfileOptimization.SetProfileRoot(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
                System.Runtime.ProfileOptimization.StartProfile("FormAcceptance.Profile");
                InitializeComponent();
                // The header's boxes are written as typed (Mono's Validate writes no binding back).
                TypedBindings.Apply(this, true);
                // The minimum size is given at 96 DPI and scaled to the screen by DpiRecalc.
                this.MinimumSize = new System.Drawing.Size(Global.DpiRecalc(1100), Global.DpiRecalc(525));
                // The handler is detached here and attached again in FormAcceptance_Shown. Values
                // written while the grids are filled and their settings applied therefore do not
                // reach it. Removing a handler that is not attached does nothing.
                dgvMATERIALDOCLINE.CellValueChanged -= dgvMATERIALDOCLINE_CellValueChanged;
                this.textMD_SUPP.Button.Click += textMD_SUPP_Click;
                this.lblCompanyCurrency.Text = GetCurrenyFromCompany();
                formSettings = VelraLin.FormAndGridsSettings.Create(this, Path.Combine(Global.Params.IniPath, "FormAcceptance.xml"));

                this.formSettings.AddGrid(this.dgvMATERIALDOC, VelraLin.LanguageSupport.LangSupp.Common, VelraLin.LanguageSupport.LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvMATERIALDOCLINE, VelraLin.LanguageSupport.LangSupp.Common, VelraLin.LanguageSupport.LangSupp.TableFields);
                dgvMATERIALDOCLINE.MultiSelect = true;

                // The {0} placeholder receives the total record count shown beside the current
                // position.
                this.mATERIALDOCBindingNavigator.CountItemFormat = VelraLin.LanguageSupport.LangSupp.Data.LoadString("CurrRecordOfTotal", "od {0}");

                VelraLin.LanguageSupport.LangSupp.Data.LoadFormStrings(this);

                // Save starts disabled; Change_Value and TextBox_KeyPress enable it once the user
                // edits something.
                this.btnSave.Enabled = false;

                // Runs after InitializeComponent because it walks the controls that call creates.
                ChangeValueControl(this);

                // The key is shown in lblMD_KEYValue. The text box is made visible only for
                // editing, and Enter in TextBox_KeyPress hides it again.
                this.textMD_KEYValue.Visible = false;
                this.filterAcceptance = filter;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        #endregion

        #region FormAcceptance_Load

        private void FormAcceptance_Load(object sender, EventArgs e)
        {
            try
            {
                // Stock path: everything is read synchronously on the UI thread, so no progress
                // bar is shown and the form stays enabled.
                if (showFromMatStock)
                {
                    this.mATERIALDOCTableAdapter.FillBySuppAcceptanceMdKey(this.dsMaterials.MATERIALDOC, mdKey);
                    // "1=1" is a term that is true for every row, so the status part of the filter
                    // lets all statuses through.
                    filterStatus = "1=1";
                    SetFilterForMaterialdDoc(FormAcceptance.filterStatus);
                    // Constraints are turned off for the same reason as in RunWorkerCompleted,
                    // before lines are merged into the bound table.
                    dsMaterials.EnforceConstraints = false;
                    this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                    dsMaterials.MATERIALDOCLINE.Merge(getData());
                    // The order matters here. The document is selected first, then the lines tab
                    // is shown and FillAdditionData runs. SetPosLine runs last, after the merged
                    // lines are in the grid, so it can search the rows of the current document.
                    SetPos(mdKey);
                    this.tabControl1.SelectedIndex = 1;
                    FillAdditionData();
                    btnSaveLine.Enabled = false;
                    this.progressBar1.Visible = false;
                    SetPosLine(mdlMatKey, mdlMatSuppNr);
                }
                else
                {
                    // The line source is bound to its relation before the documents are read: Mono drops
                    // the designer's, and set over a filled document list its grid refuses it. The
                    // lines' grid hears of them once filled, on this thread (Mono's grid fails on the worker's).
                    this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                    // Stays off until RunWorkerCompleted turns it back on, so the lines grid is
                    // not notified row by row while the worker fills data.
                    this.mATERIALDOCLINEBindingSource.RaiseListChangedEvents = false;
                    TypedBindings.KeepPosition(this.mATERIALDOCLINEBindingSource);
                    this.mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                    filterStatus = "1=1";
                    SetFilterForMaterialdDoc(FormAcceptance.filterStatus);
                    // The bar's range comes from GetMaxRecord and is independent of how far the
                    // worker has actually got.
                    progressBar1.Maximum = MaterialHelper.GetMaxRecord();
                    // Only animates the bar; it does no loading itself.
                    Thread startTestThread = new Thread(new ThreadStart(Process));
                    startTestThread.Start();
                    this.backgroundWorker2.WorkerReportsProgress = true;
                    // Load runs once per form, so these handlers are attached once.
                    this.backgroundWorker2.DoWork += new DoWorkEventHandler(backgroundWorker2_DoWork);
                    this.backgroundWorker2.RunWorkerCompleted += BackgroundWorker2_RunWorkerCompleted;
                    this.backgroundWorker2.RunWorkerAsync();
                    this.progressBar1.Visible = true;
                    // The whole form is disabled until RunWorkerCompleted re-enables it, whether
                    // the fill succeeds or fails.
                    this.Enabled = false;
                }
                // Runs on both paths. On the background path it runs while the worker is still
                // filling lines.
                AddTab();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and touches only a new, unbound table. If FillBySuppMat
        /// throws, the exception arrives in RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            // The lines are filled into a separate table here and merged into the bound data
            // on the UI thread in RunWorkerCompleted.
            dsMaterials.MATERIALDOCLINEDataTable lines = new dsMaterials.MATERIALDOCLINEDataTable();
            this.mATERIALDOCLINETableAdapter.FillBySuppMat(lines);
            e.Result = lines;
        }


        /// <summary>
        /// Posts i*100 to the bar every 20 ms and stops after the first value above Maximum. With
        /// Maximum 500 it posts 0, 100, 200, 300, 400, 500 and 600, then returns; the last value is
        /// dropped by UpdateProgressBar. The bar therefore shows elapsed time, not work done.
        /// </summary>
        private void Process()
        {
            for (int i = 0; i < this.progressBar1.Maximum; i++)
            {
                Thread.Sleep(20);
                CheckForCrossThread(i * 100);
                if (i * 100 > this.progressBar1.Maximum)
                    return;
            }
        }

        delegate void UpdateProgressBarHandler(int status);

        /// <summary>
        /// Posts only when called from a thread other than the UI thread; a call on the UI thread
        /// does nothing. BeginInvoke does not wait, so Process keeps its 20 ms pace.
        /// </summary>
        private void CheckForCrossThread(int value)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new UpdateProgressBarHandler(UpdateProgressBar), value);
        }

        private void UpdateProgressBar(int value)
        {
            // Values above Maximum are ignored, because setting Value beyond Maximum throws
            // ArgumentOutOfRangeException.
            if (value > this.progressBar1.Maximum)
                return;

            this.progressBar1.Value = value;
        }

        /// <summary>
        /// Raised on the UI thread, because RunWorkerAsync was started from Load on that thread. On
        /// error or cancel no lines are merged, but the form is still re-enabled and the totals are
        /// recalculated.
        /// </summary>
        private void BackgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                // Constraints are turned off before the merge, so lines whose parent document is not in
                // the filtered MATERIALDOC table can still load without a constraint exception.
                dsMaterials.EnforceConstraints = false;
                this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                // Merge matches rows by primary key and columns by name, so lines already in the
                // table are updated rather than duplicated.
                dsMaterials.MATERIALDOCLINE.Merge((DataTable)e.Result);
            }
            this.progressBar1.Visible = false;
            this.Enabled = true;
            // Turned back on only after the merge, so the grid is told about all lines at once by
            // ResetLines.
            this.mATERIALDOCLINEBindingSource.RaiseListChangedEvents = true;
            TypedBindings.ResetLines(this.mATERIALDOCLINEBindingSource, dgvMATERIALDOCLINE);
            FillAdditionData();
            CalculateTotal();
            CallMouseDoubleClick = true;
            DeleteClick = false;
        }

        /// <summary>
        /// Reads the lines of the single document whose MD_KEY equals mdKey, ordered by MDL_IDX; a
        /// null mdKey is sent as an empty string. After an error the message is shown and the empty
        /// table is returned.
        /// </summary>
        private DataTable getData()
        {
            DataTable dt = new DataTable();
            try
            {
                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();
                    // MDL_MAT_O_UN comes from MATSUPP when the line has a supplier number, and
                    // from MATERIALS otherwise. For example, a line with MDL_MAT_SUPP_NR set takes
                    // MS_O_UN from the MATSUPP row with the same material, the document's supplier
                    // and that number. The aliases MDL_STATUS and MDL_TYPE copy the document's
                    // status and type under the line table's column names, so Merge fills them.
                    FbDataAdapter daMaterialdoc = new FbDataAdapter(" SELECT DISTINCT " +
                                                                     " MATERIALDOCLINE.MDL_ID, " +
                                                                     " MATERIALDOCLINE.MDL_MAT_KEY, " +
                                                                     " MATERIALDOCLINE.MDL_QTY, " +
                                                                     " MATERIALDOCLINE.MDL_DISC1, " +
                                                                     " MATERIALDOCLINE.MDL_DISC2, " +
                                                                     " MATERIALDOCLINE.MDL_DISC3, " +
                                                                     " MATERIALDOCLINE.MDL_DISC4, " +
                                                                     " MATERIALDOCLINE.MDL_PRICE, " +
                                                                     " MATERIALDOCLINE.MDL_IDX, " +
                                                                     " MATERIALDOCLINE.MDL_ORDER_NR, " +
                                                                     " MATERIALDOCLINE.MDL_MD_ID, " +
                                                                     " MATERIALDOCLINE.MDL_PRICE_DISC, " +
                                                                     " MATERIALDOCLINE.MDL_VALUE, " +
                                                                     " MATERIALS.MAT_DESC, " +
                                                                     " MATERIALDOCLINE.MDL_MAT_SUPP_NR, " +
                                                                     " CASE WHEN MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NOT NULL THEN " +
                                                                     " (SELECT MS_O_UN " +
                                                                     " FROM      MATSUPP " +
                                                                     " WHERE   MATSUPP.MS_MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY AND MATSUPP.MS_SUPP_KEY = MATERIALDOC.MD_SUPP AND MATSUPP.MS_SUPP_NR = MATERIALDOCLINE.MDL_MAT_SUPP_NR) " +
                                                                     " WHEN MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NULL THEN" +
                                                                     " (SELECT MAT_O_UN " +
                                                                     " FROM      MATERIALS " +
                                                                     " WHERE   MATERIALS.MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY) END AS MDL_MAT_O_UN, " +
                                                                     " MATERIALDOC.MD_STATUS AS MDL_STATUS, " +
                                                                     " MATERIALDOC.MD_TYPE AS MDL_TYPE, " +
                                                                     " MATERIALDOCLINE.MDL_DATE," +
                                                                     " MATERIALS.MAT_KEY2 " +
                                                                     " FROM  MATERIALDOCLINE " +
                                                                     " LEFT OUTER JOIN MATERIALS ON(MATERIALDOCLINE.MDL_MAT_KEY = MATERIALS.MAT_KEY) " +
                                                                     " LEFT OUTER JOIN MATERIALDOC ON(MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID) " +
                                                                     " WHERE MD_TYPE = " + (int)ENUMMatDocType.PREVZEM + " " +
                                                                     " AND " +
                                                                     " MATERIALDOC.MD_KEY = @mdKey ORDER BY MATERIALDOCLINE.MDL_IDX ", cn);
                    daMaterialdoc.SelectCommand.Parameters.AddWithValue("@mdKey", mdKey ?? String.Empty);
                    daMaterialdoc.Fill(dt);
                    cn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

            return dt;
        }


        /// <summary>
        /// Checks each year from next year down to 2017 with one count query per year, and adds a
        /// tab for every year that has at least one acceptance document. Tabs are appended newest
        /// first. Callers must clear tabControl2 before calling again, as btnNewToolStrip_Click
        /// does, or tabs are added twice.
        /// </summary>
        private void AddTab()
        {
            try
            {
                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();
                    // Starting one year ahead also covers documents dated into next year.
                    int currentYear = DateTime.Now.Year + 1;
                    for (int i = currentYear; i >= 2017; i--)
                    {
                        using (FbCommand cmd = new FbCommand(" SELECT count(*) as cou " +
                                              " FROM  MATERIALDOC " +
                                              " WHERE MD_TYPE = " + (int)ENUMMatDocType.PREVZEM +
                                              " AND " +
                                              " LPAD(EXTRACT(YEAR FROM MD_DATE), 4, '0') = " + i.ToString(), cn))
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read() && VelraLin.MtConvert.StrToInt(dr["cou"].ToString()) > 0)
                            {
                                this.tabControl2.TabPages.Add(i.ToString());
                            }
                            dr.Close();
                        }
                    }

                    cn.Dispose();
                }

                // On the background path the handler for the selected tab is run directly with
                // null arguments once tabs exist. With no acceptance documents it is not run.
                if (!showFromMatStock)
                {
                    if (this.tabControl2.TabCount > 0)
                    {
                        this.tabControl2_Selected(null, null);
                    }
                }
                    
            }

            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        /// <summary>
        /// Selects the first line whose material key equals mdlMat and whose supplier number either
        /// equals mdlMatSuppNr or is null. Its grid index becomes the binding position, which
        /// relies on grid row i being item i of the binding source. For example, keys A, B, B with
        /// numbers -, 1, 2 and a search for B/2 skips row 1 and stops at row 2.
        /// </summary>
        private void SetPosLine(string mdlMat, string mdlMatSuppNr)
        {
            try
            {

                int index = 0;
                foreach (DataGridViewRow row in this.dgvMATERIALDOCLINE.Rows)
                {
                    if (row.Cells["MDL_MAT_KEY"].Value != null)
                    {
                        if (row.Cells["MDL_MAT_KEY"].Value.ToString() == mdlMat)
                        {
                            if (row.Cells["MDL_MAT_SUPP_NR"].Value != null)
                            {
                                if (row.Cells["MDL_MAT_SUPP_NR"].Value.ToString() == mdlMatSuppNr)
                                {
                                    this.dgvMATERIALDOCLINE.Rows[index].Selected = true;
                                    this.mATERIALDOCLINEBindingSource.Position = index;
                                    this.dgvMATERIALDOCLINE.FirstDisplayedScrollingRowIndex = index;
                                    break;
                                }
                            }
                            else
                            {
                                this.dgvMATERIALDOCLINE.Rows[index].Selected = true;
                                this.mATERIALDOCLINEBindingSource.Position = index;
                                this.dgvMATERIALDOCLINE.FirstDisplayedScrollingRowIndex = index;
                                break;
                            }

                        }
                        else
                            this.dgvMATERIALDOCLINE.Rows[index].Selected = false;
                    }
                    index = index + 1;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        /// <summary>
        /// Rebuilds the document filter from the type, the given term and filterAcceptance. With
        /// filter "1=1" and filterAcceptance "MD_SUPP='X'" it gives "MD_TYPE=n and 1=1 and (
        /// MD_SUPP='X' )". The parentheses keep an OR inside the extra filter from escaping the
        /// type and status terms.
        /// </summary>
        private void SetFilterForMaterialdDoc(string filter)
        {
            try
            {

                if (!String.IsNullOrEmpty(this.filterAcceptance))
                {
                    this.mATERIALDOCBindingSource.Filter = null;
                    this.mATERIALDOCBindingSource.Filter = "MD_TYPE=" + (int)ENUMMatDocType.PREVZEM + " and " + filter + " and ( " + this.filterAcceptance + " )";

                    this.origFilter = this.mATERIALDOCBindingSource.Filter;
                }
                else
                {
                    this.mATERIALDOCBindingSource.Filter = null;
                    this.mATERIALDOCBindingSource.Filter = "MD_TYPE=" + (int)ENUMMatDocType.PREVZEM + " and " + filter;
                    this.origFilter = this.mATERIALDOCBindingSource.Filter;
                }


            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Grid settings are loaded after the form is shown, and the two header texts are set after
        /// them so the language strings take precedence over stored headers. The date label's text
        /// is reused, so its colon is removed.
        /// </summary>
        private void FormAcceptance_Shown(object sender, EventArgs e)
        {
            try
            {
                this.formSettings.LoadGridSettings(0, this.dgvMATERIALDOC, false);
                this.formSettings.LoadGridSettings(1, this.dgvMATERIALDOCLINE, false);
                dgvMATERIALDOC.Columns["MD_KEY"].HeaderText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormAcceptance.MD_KEY", "Št. prevzema");
                dgvMATERIALDOC.Columns["MD_DATE"].HeaderText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormAcceptance.lblMD_DATE", "Datum prevzema").Replace(":", "");
                // Attached only now, matching the detach in the constructor.
                dgvMATERIALDOCLINE.CellValueChanged += dgvMATERIALDOCLINE_CellValueChanged;
                this.dgvMATERIALDOC.Focus();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        #endregion

        #region ChangeValueControl

        /// <summary>
        /// Walks every control recursively and attaches change tracking. Calling it again would
        /// attach each handler a second time.
        /// </summary>
        public void ChangeValueControl(Form frm)
        {
            AssignHandlersForControlCollection(frm.Controls);
        }

        private void AssignHandlersForControlCollection(Control.ControlCollection coll)
        {
            foreach (Control ctr in coll)
            {

                if (ctr is CheckBox)
                {
                    (ctr as CheckBox).Click += new EventHandler(Change_Value);
                }

                if (ctr is RadioButton)
                {
                    (ctr as RadioButton).Click += new EventHandler(Change_Value);
                }

                if (ctr is TextBox)
                {
                    (ctr as TextBox).KeyPress += new System.Windows.Forms.KeyPressEventHandler(TextBox_KeyPress);
                }

                if (ctr is ComboBox)
                {
                    (ctr as ComboBox).DropDownClosed += new EventHandler(Change_Value);
                }

                if (ctr is NumericUpDown)
                {
                    (ctr as NumericUpDown).Click += new EventHandler(Change_Value);
                }

                // Recurses into containers such as panels and tab pages, so nested controls are
                // covered too.
                if (ctr.HasChildren)
                {
                    AssignHandlersForControlCollection(ctr.Controls); // recursive call
                }

            }
        }

        void Change_Value(object sender, EventArgs e)
        {
            this.btnSave.Enabled = true;
        }
        /// <summary>
        /// The search and key boxes never enable Save. In textMD_KEYValue, Enter hides the box,
        /// shows the label again and saves without navigating. In any other box Enter is ignored.
        /// Ctrl+C (char 3) is ignored in every box that reaches that check; every other key enables
        /// Save. For example, typing a digit into textMD_KEYValue enables Save.
        /// </summary>
        void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (((System.Windows.Forms.TextBox)sender).Name == "textMD_KEY")
            {
                return;
            }
            else if (((System.Windows.Forms.TextBox)sender).Name == "textMD_TEXTSearch")
            {
                return;
            }
            else if (((System.Windows.Forms.TextBox)sender).Name == "textMD_KEYValue")
            {
                if (e.KeyChar == '\r')
                {
                    this.textMD_KEYValue.Visible = false;
                    this.lblMD_KEYValue.Visible = true;
                    bool error;
                    // The error result is not checked here; SaveData reports its own failures.
                    this.SaveData(false, out error);
                    return;
                }
            }
            else if (e.KeyChar == '\r')
            {
                return;
            }

            if (e.KeyChar == (char)3)
            {
                return;
            }

            this.btnSave.Enabled = true;
        }

        #endregion

        #region btnNewToolStrip_Click

        /// <summary>
        /// Opens the dialog for a new acceptance and, on OK, saves a new document row with an empty
        /// supplier. It then rebuilds the year tabs, selects the new document and opens supplier
        /// selection.
        /// </summary>
        private void btnNewToolStrip_Click(object sender, EventArgs e)
        {
            try
            {

                // Waits for the line adapter's connection to close, checking every 100 ms for at
                // most 1000 checks, which is 100 seconds. It goes on after that even if the
                // connection is still open.
                for (int i = 0; i < 1000; i++)
                {
                    Thread.Sleep(100);
                    if (this.tableAdapterManager.MATERIALDOCLINETableAdapter.Connection.State == System.Data.ConnectionState.Closed)
                    {
                        break;
                    }

                }

                using (FormNewAcceptance apf = new FormNewAcceptance())
                {


                    if (apf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // If the list is showing only status 1, the filter is widened to all
                        // statuses.
                        if (FormAcceptance.filterStatus == "MD_STATUS = 1")
                        {
                            SetFilterForMaterialdDoc("1=1");
                        }

                        this.mATERIALDOCLINEBindingSource.Filter = null;

                        // The document counter is advanced as soon as the dialog is confirmed,
                        // before the row is written below.
                        SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Prevzemnica);

                        try
                        {
                            var docu = false;
                            // An empty grid means the list must be read again from the database
                            // after the insert, and filtered again.
                            if (this.dgvMATERIALDOC.RowCount == 0)
                            {
                                docu = true;

                            }
                            MelbeMex.dsMaterials.MATERIALDOCRow newMATERIALDOCRow = this.dsMaterials.MATERIALDOC.NewMATERIALDOCRow();
                            newMATERIALDOCRow.MD_KEY = lblMD_KEYValue.Text = apf.MdKey;

                            newMATERIALDOCRow.MD_DATE = Convert.ToDateTime(apf.MdDate);
                            DateTime mdDate = newMATERIALDOCRow.MD_DATE;
                            newMATERIALDOCRow.MD_TYPE = (int) ENUMMatDocType.PREVZEM;
                            newMATERIALDOCRow.MD_SUPP = String.Empty;
                            newMATERIALDOCRow.MD_STATUS = (int) ENUMMatDocStatus.VPRIPRAVI;
                            // The new ID is taken from the generator, which moves on, so another
                            // document created meanwhile (here or by another client) gets the next one.
                            newMATERIALDOCRow.MD_ID = this.GetLastMD_ID();
                            this.dsMaterials.MATERIALDOC.Rows.Add(newMATERIALDOCRow);
                            // Validate pushes pending control edits into the bindings, EndEdit
                            // commits the binding source, and Update writes the new row to the
                            // database. This order puts any edit still in a control into the saved
                            // row.
                            this.Validate();
                            this.mATERIALDOCBindingSource.EndEdit();
                            this.mATERIALDOCTableAdapter.Update(this.dsMaterials.MATERIALDOC);
                            if (docu)
                            {
                                this.mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                                SetFilterForMaterialdDoc("1=1");
                            }
                            // Tabs are rebuilt so a year with its first document gets its tab.
                            // SetPos runs after this, because AddTab can run the tab handler and
                            // change the list.
                            this.tabControl2.TabPages.Clear();
                            this.AddTab();
                            SetPos(apf.MdKey);
                            this.tabControl1.SelectedIndex = 1;

                            var drvMaterialdoc = (DataRowView) this.mATERIALDOCBindingSource.Current;
                            // Writes the dialog date back to the current document without its time
                            // of day. The short date string is parsed back under the current
                            // culture, so the time becomes midnight.
                            drvMaterialdoc["MD_DATE"] = Convert.ToDateTime(String.Format(mdDate.ToShortDateString(), "dd.MM.yyyy"));

                            this.FillAdditionData();

                            HideButtonDocNavigator();
                            SetEnabledVpripravi();
                            this.textMD_SUPP.Focus();
                            // Calls the supplier button's handler directly to open supplier
                            // selection for the new document.
                            textMD_SUPP_Click(null, null);
                        }
                        catch (SystemException ex)
                        {
                            MessageBoxes.ShowErrorException(ex);
                        }
                    }
                }

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Each call takes a new value from the generator, even if the row that gets it is never
        /// saved.
        /// </summary>
        private int GetLastMD_ID()
        {
            int id = 0;

            try
            {

                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();
                    // GEN_ID with a step of 1 moves the generator on and reads the new value.
                    using (FbCommand cmd = new FbCommand("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) as MD_ID FROM RDB$DATABASE", cn))
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // Without a row, or with an empty value, the id stays 0.
                        if (dr.Read() && dr["MD_ID"].ToString() != "")
                        {
                            id = VelraLin.MtConvert.StrToInt(dr["MD_ID"].ToString());
                        }
                        dr.Close();
                    }

                    cn.Dispose();
                }

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                // On failure this returns 0, so a new document would get ID 0.
                return 0;
            }

            return id;
        }

        /// <summary>
        /// Selects the first document row whose MD_KEY equals value and makes it the binding
        /// position and the top visible row. If nothing matches, the position does not change. Any
        /// exception, not only SystemException, moves to the last document instead.
        /// </summary>
        private void SetPos(string value)
        {
            try
            {

                int index = 0;
                foreach (DataGridViewRow row in this.dgvMATERIALDOC.Rows)
                {
                    if (row.Cells["MD_KEY"].Value != null)
                    {
                        if (row.Cells["MD_KEY"].Value.ToString() == value)
                        {
                            this.dgvMATERIALDOC.Rows[index].Selected = true;
                            this.mATERIALDOCBindingSource.Position = index;
                            this.dgvMATERIALDOC.FirstDisplayedScrollingRowIndex = index;
                            break;
                        }
                        // Rows before the match are deselected; rows after it are not touched.
                        this.dgvMATERIALDOC.Rows[index].Selected = false;
                    }
                    index = index + 1;
                }
            }
            catch
            {
                this.mATERIALDOCBindingSource.MoveLast();
            }
        }


        #endregion

        #region btnSave_Click

        /// <summary>
        /// Passes false to SaveData where the navigator and OK buttons pass true. The error flag is
        /// not used afterwards.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool error = false;
                this.SaveData(false, out error);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion

        #region Navigator_Click

        /// <summary>
        /// Line editing is switched off and the current document is saved first. A save error
        /// leaves the position where it was. After the move, the key label is read from the grid
        /// row at the new position, which relies on grid order matching binding order, and the
        /// additional data is refilled.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnSaveLine.Enabled = false;
                bool error = false;
                this.SaveData(true, out error);
                if (error == true)
                {
                    return;
                }
                this.mATERIALDOCBindingSource.MoveFirst();
                this.lblMD_KEYValue.Text = dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
                FillAdditionData();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Same steps as btnFirst_Click, moving one document back; at the first document
        /// MovePrevious leaves the position unchanged.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnSaveLine.Enabled = false;
                bool error = false;
                this.SaveData(true, out error);
                if (error == true)
                {
                    return;
                }
                this.mATERIALDOCBindingSource.MovePrevious();
                this.lblMD_KEYValue.Text = dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
                FillAdditionData();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Same steps as btnFirst_Click, moving one document forward; at the last document MoveNext
        /// leaves the position unchanged.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnSaveLine.Enabled = false;
                bool error = false;
                this.SaveData(true, out error);
                if (error == true)
                {
                    return;
                }
                this.mATERIALDOCBindingSource.MoveNext();
                this.lblMD_KEYValue.Text = dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
                FillAdditionData();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Same steps as btnFirst_Click, moving to the last document.
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnSaveLine.Enabled = false;
                bool error = false;
                this.SaveData(true, out error);
                if (error == true)
                {
                    return;
                }
                this.mATERIALDOCBindingSource.MoveLast();
                this.lblMD_KEYValue.Text = dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
                FillAdditionData();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

        }

        #endregion

        #region btnOK_Click

        /// <summary>
        /// Closes only when SaveData reports no error, so a failed save keeps the form open with
        /// its edits.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                bool error = false;
                this.SaveData(true, out error);
                if (error == false)
                {
                    this.Close();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion

    }
}
