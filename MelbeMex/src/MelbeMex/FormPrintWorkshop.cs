/*
 * Lets the user pick a report from the LISTS rows with LIST_ART = 1, read its stored description,
 * and preview, design or export it to PDF or CSV for one order and session. The constructor loads
 * the last-used report id from an XML file. Load then fills the report list and five selection
 * list views from the database, and Shown refreshes the caption and description. Choosing a report
 * sets ListId and ListType, which the export buttons use together with PrintHelper.Prepare and
 * report1. The context menu reorders reports by swapping LIST_ID values in the database and
 * rebinding. Closing saves the chosen id; disposing removes the session's LISTELEMENTS rows when
 * DeleteListElements is set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using FastReport.Export.Pdf;
using FastReport.Export.Csv;
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Collections.Generic;

namespace MelbeMex
{
    public partial class FormPrintWorkshop : Form
    {
        #region Properties

        public FormAndGridsSettings formSettings { get; set; }
        /// <summary>
        /// Passed by ref to each PrintHelper.Prepare call, so whatever one call leaves in it is
        /// what the next call receives; this class never reads it otherwise.
        /// </summary>
        private bool Error;
        public string CurrentOrder;
        /// <summary>
        /// Session key that selects the materials from LISTELEMENTS, deletes those rows in Dispose
        /// and is handed to FormLists.
        /// </summary>
        public int SesionId;
        /// <summary>
        /// Id of the report selected in lBoxReports, refreshed on each selection and on close; the
        /// PDF and CSV exports look up their list settings with it.
        /// </summary>
        public int ListId;
        public int ListType;
        /// <summary>
        /// These three tables are created empty in the constructor and handed unchanged to
        /// FormLists by the setup button.
        /// </summary>
        public DataTable MasterData;
        public DataTable MasterData2;
        public DataTable OrderData;
        /// <summary>
        /// Persisted settings; this class reads and writes only ListId, to reselect the last report
        /// chosen.
        /// </summary>
        public SettingsFormPrint settings;
        /// <summary>
        /// When true, Dispose deletes every LISTELEMENTS row of SesionId.
        /// </summary>
        public bool DeleteListElements = true;
        /// <summary>
        /// Localized caption kept apart so each selection rebuilds the title from it rather than
        /// appending to the previous title.
        /// </summary>
        private string formText;
        /// <summary>
        /// Order key used as a parameter for the position and element queries; a null key is sent
        /// as DBNull.
        /// </summary>
        private string orKey;
        /// <summary>
        /// Replaces the export file name when the list's settings ask for a name taken from the
        /// order.
        /// </summary>
        private string orOrderNr;

        public ListHelper.ReportSettings reportSettings = new ListHelper.ReportSettings();
        /// <summary>
        /// Report rows (LIST_ID, LIST_NAME, LIST_DESC) bound to lBoxReports; BindObjects clears and
        /// refills it, and the selection handler filters a copy of it.
        /// </summary>
        public DataTable dt = new DataTable();

        #endregion


        #region Construktor

        public FormPrintWorkshop(int sessionId, string OrKey, string OrOrderNr)
        {
            InitializeComponent();
            this.moveUpToolStripMenuItem.Text = LangSupp.Data.LoadString("FormPrint.MoveUp", "Premakni gor");
            this.moveDownToolStripMenuItem.Text = LangSupp.Data.LoadString("FormPrint.MoveDown", "Premakni dol");
            try
            {
                // Starts on the selection tab; FormPrint_Shown switches back to the report tab
                // once loading is done.
                this.tabControl1.SelectedIndex = 1;

                this.SesionId = sessionId;
                this.orKey = OrKey;
                this.orOrderNr = OrOrderNr;


                // A null result from the XML read falls back to a default instance.
                this.settings = (SettingsFormPrint)VelraLin.XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "SettingsFormPrintWorkshop.xml"), typeof(SettingsFormPrint));
                if (this.settings == null)
                {
                    this.settings = new SettingsFormPrint();
                }

                this.MasterData = new DataTable();
                this.MasterData2 = new DataTable();
                this.OrderData = new DataTable();


                // Runs before formText is captured so the stored caption is the localized one.
                LangSupp.Data.LoadFormStrings(this);
                this.formText = this.Text;
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowErrorException(e);
            }
        }
        
        #endregion

        #region Methode

        private void FormPrint_Load(object sender, EventArgs e)
        {
            try
            {
                // Load failures are reported in a message box and the form stays open.
                this.BindObjects();
            }
            catch (SystemException e1)
            {
                MessageBoxes.ShowErrorException(e1);
            }
        }

        private void FormPrint_Shown(object sender, EventArgs e)
        {
            // BindObjects sets the selection while the handler is detached, so caption and
            // description are filled here by calling it directly. Switching to tab 0 afterwards
            // raises tabControl1_SelectedIndexChanged, which calls the handler once more.
            this.lBoxReports_SelectedIndexChanged(null, null);
            this.tabControl1.SelectedIndex = 0;
        }
        
        private void BindObjects()
        {
            // Detached so that binding the DataSource and setting the selection do not run the
            // handler on half-filled data; it is reattached at the end.
            this.lBoxReports.SelectedIndexChanged -= this.lBoxReports_SelectedIndexChanged;
            using (FirebirdSql.Data.FirebirdClient.FbConnection cn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                cn.Open();
                string listName = string.Empty;
                string listDesc = string.Empty;
                // Supplies the column expressions spliced into the query as LIST_NAME and
                // LIST_DESC.
                ListHelper.GetListNameDesc(out listName, out listDesc);
                using (FirebirdSql.Data.FirebirdClient.FbDataAdapter da = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(
                    @" SELECT LIST_ID, " + listName + @" AS LIST_NAME, " + listDesc + @" AS LIST_DESC " +
                    @" FROM LISTS " +
                    @" WHERE LIST_ART = " + 1 + @" ORDER BY LIST_ID ", cn))
                {
                    // Cleared first because this runs again after every reorder; without it, Fill
                    // would append the rows a second time.
                    this.dt.Clear();
                    da.Fill(this.dt);
                }

                this.lBoxReports.DisplayMember = "LIST_NAME";
                this.lBoxReports.ValueMember = "LIST_ID";
                this.lBoxReports.DataSource = this.dt;

                // Restores the report chosen in an earlier session.
                if (this.settings.ListId != 0 && this.lBoxReports.SelectedValue != null)
                {
                    this.lBoxReports.SelectedValue = settings.ListId;
                }

                // Falls back to the first report when nothing ended up selected.
                if (this.lBoxReports.SelectedItems.Count == 0 && this.lBoxReports.SelectedValue != null)
                {
                    this.lBoxReports.SelectedIndex = 0;
                }


                // Clear drops items and columns alike, so one 150-pixel column is added back to
                // each view; HeaderStyle None hides its empty caption.
                this.listBoxPosition.Clear();
                this.listBoxMaterials.Clear();
                this.listBoxElements.Clear();
                this.listBoxOrElementId.Clear();
                this.listBoxElementArt.Clear();

                this.listBoxPosition.Columns.Add("", 150);
                this.listBoxMaterials.Columns.Add("", 150);
                this.listBoxElements.Columns.Add("", 150);
                this.listBoxOrElementId.Columns.Add("", 150);
                this.listBoxElementArt.Columns.Add("", 150);

                string[] elements = new string[1];
                ListViewItem item;

                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT OP_POS_KEY " +
                    " FROM ORPOSITIONS " +
                    " WHERE OP_OR_KEY = @orKey ORDER BY OP_POS_KEY ", cn))
                {
                    cmd.Parameters.AddWithValue("@orKey", (object)this.orKey ?? DBNull.Value);
                    FbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        elements[0] = dr["OP_POS_KEY"].ToString();
                        item = new ListViewItem(elements);
                        this.listBoxPosition.Items.Add(item);
                        // Every row is selected as it is added, so each list starts with all its
                        // entries selected.
                        item.Selected = true;
                    }
                    dr.Close();
                }


                // Materials come from this session's LISTELEMENTS rows rather than from the order
                // tables.
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT DISTINCT MAT1_KEY " +
                    " FROM LISTELEMENTS " +
                    " WHERE SESSION_ID = " + this.SesionId + " ORDER BY MAT1_KEY ", cn))
                {
                    FbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        elements[0] = dr["MAT1_KEY"].ToString();
                        item = new ListViewItem(elements);
                        this.listBoxMaterials.Items.Add(item);
                        item.Selected = true;
                    }
                    dr.Close();
                }

                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT  DISTINCT OE_EL_KEY" +
                    " FROM ORELEMENTS " +
                    " WHERE OE_OR_KEY = @orKey ORDER BY OE_EL_KEY ", cn))
                {
                    cmd.Parameters.AddWithValue("@orKey", (object)this.orKey ?? DBNull.Value);
                    FbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        elements[0] = dr["OE_EL_KEY"].ToString();
                        item = new ListViewItem(elements);
                        this.listBoxElements.Items.Add(item);
                        item.Selected = true;
                    }
                    dr.Close();
                }


                // Element ids of the order, one entry per distinct OE_EL_ID.
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT DISTINCT OE_EL_ID" +
                    " FROM ORELEMENTS " +
                    " WHERE OE_OR_KEY = @orKey ORDER BY OE_EL_KEY ", cn))
                {
                    cmd.Parameters.AddWithValue("@orKey", (object)this.orKey ?? DBNull.Value);
                    FbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        elements[0] = dr["OE_EL_ID"].ToString();
                        item = new ListViewItem(elements);
                        this.listBoxOrElementId.Items.Add(item);
                        item.Selected = true;
                    }
                    dr.Close();
                }

                // Element kinds are read from ELEMART in EA_IDX order without any order or session
                // filter.
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT EA_DESC FROM ELEMART ORDER BY EA_IDX", cn))
                {
                    FbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        elements[0] = dr["EA_DESC"].ToString();
                        item = new ListViewItem(elements);
                        this.listBoxElementArt.Items.Add(item);
                        item.Selected = true;
                    }
                    dr.Close();
                }

                cn.Dispose();
            }

            // Reattached only after all lists are filled.
            this.lBoxReports.SelectedIndexChanged += this.lBoxReports_SelectedIndexChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // report1 is disposed whether or not disposing is true.
            report1.Dispose();


            // Runs before base.Dispose, removing the session's working rows unless a caller
            // cleared the flag.
            if (this.DeleteListElements)
            {
                SqlFunc.ExecuteCmdSql("DELETE FROM LISTELEMENTS WHERE SESSION_ID = " + this.SesionId);
            }

            base.Dispose(disposing);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormPrintWorkshop_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // With no selection, nothing is saved and the previous id stays in the file.
                if (this.lBoxReports.SelectedValue == null)
                {
                    return;
                }
                // The value is read through its display text and converted to Int16, then written
                // back so BindObjects reselects it next time.
                this.ListId = Convert.ToInt16(this.lBoxReports.GetItemText(this.lBoxReports.SelectedValue));
                this.settings.ListId = this.ListId;
                VelraLin.XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "SettingsFormPrintWorkshop.xml"), this.settings);
            }
            catch (SystemException e1)
            {
                MessageBoxes.ShowErrorException(e1);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // Holding Ctrl while clicking opens the report designer instead of the preview.
                if (Control.ModifierKeys == Keys.Control)
                {
                    if (PrintHelper.Prepare(ReportDesignShow.Design, ref Error, this, PrintHelper.PrintTypes.Print))
                    {
                        this.report1.Design();
                    }
                }
                else
                {
                    if (PrintHelper.Prepare(ReportDesignShow.Show, ref Error, this, PrintHelper.PrintTypes.Print))
                    {
                        // Runs only when Prepare reports success; a false result leaves the form
                        // unchanged.
                        VelraLin.FastReportExtension.ShowEx(this.report1);
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Handler of btnDesigner, which the designer creates hidden; Ctrl+Preview reaches the same
        /// designer path.
        /// </summary>
        private void btnDesigner_Click(object sender, EventArgs e)
        {
            try
            {
                if (PrintHelper.Prepare(ReportDesignShow.Design, ref Error, this, PrintHelper.PrintTypes.Print))
                {
                    this.report1.Design();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            try
            {
                if (PrintHelper.Prepare(ReportDesignShow.Show, ref Error, this, PrintHelper.PrintTypes.Print))
                {
                    // The report is built first so the export writes finished pages.
                    this.report1.Prepare();
                    PDFExport pdfExport = new PDFExport();

                    string FileName = string.Empty;

                    ListHelper.ListSettings ls = new ListHelper.ListSettings();
                    ls = ListHelper.GetListSettings(this.ListId);
                    // When the list takes its file name from the order, for example order number
                    // 1234, the file becomes 1234.pdf.
                    if (ls.ListFNameFromOrder)
                    {
                        ls.ListName = this.orOrderNr;
                    }
                    
                    if (Global.Params.InMegaCAD)
                    {
                        // Inside MegaCAD the PDF is written beside the currently open drawing; an
                        // empty or null directory ends the export with no file and no message.
                        FileName = Path.GetDirectoryName(Megacad.Call.GetCurrentFile());

                        if (string.IsNullOrEmpty(FileName))
                        {
                            return;
                        }

                        FileName = Path.Combine(FileName, ls.ListName + ".pdf");
                        this.report1.Export(pdfExport, FileName);
                    }
                    else
                    {
                        // Outside MegaCAD the file goes to VellavikDataPath, e.g. ListName "Cut"
                        // gives Cut.pdf there.
                        FileName = Path.Combine(Global.Params.VellavikDataPath, ls.ListName + ".pdf");
                        this.report1.Export(pdfExport, FileName);
                    }

                    string s = LangSupp.Data.LoadString("Msg.SuccessfulCreateFile", "Uspešno ustvarjena datoteka:");
                    MessageBoxes.ShowInfo(string.Format("{0} {1}", s, FileName));
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnCSV_Click(object sender, EventArgs e)
        {
            try
            {
                if (PrintHelper.Prepare(ReportDesignShow.Show, ref Error, this, PrintHelper.PrintTypes.Print))
                {
                    this.report1.Prepare();
                    CSVExport csvExport = new CSVExport();

                    string FileName = string.Empty;

                    ListHelper.ListSettings ls = new ListHelper.ListSettings();
                    ls = ListHelper.GetListSettings(this.ListId);
                    if (ls.ListFNameFromOrder)
                    {
                        ls.ListName = this.orOrderNr;
                    }

                    // Separator comes from the list's own settings.
                    csvExport.Separator = ls.ListSeparatator;

                    if (Global.Params.InMegaCAD)
                    {
                        FileName = Path.GetDirectoryName(Megacad.Call.GetCurrentFile());

                        if (string.IsNullOrEmpty(FileName))
                        {
                            return;
                        }

                        FileName = Path.Combine(FileName, ls.ListName + ".csv");
                        // The .csv extension is only a placeholder: ChangeExtension swaps it for
                        // the list's extension, so "Cut.csv" with extension "txt" becomes
                        // "Cut.txt".
                        FileName = Path.ChangeExtension(FileName, ls.ListExtension);

                        this.report1.Export(csvExport, FileName);
                        // The written file is then passed by path to
                        // ExportHelper.RemoveDoubleQuote before any splitting.
                        ExportHelper.RemoveDoubleQuote(FileName);
                    }
                    else
                    {
                        FileName = Path.Combine(Global.Params.VellavikDataPath, ls.ListName + ".csv");
                        FileName = Path.ChangeExtension(FileName, ls.ListExtension);

                        this.report1.Export(csvExport, FileName);
                        ExportHelper.RemoveDoubleQuote(FileName);
                    }

                    // LIST_DESC doubles as a flag here: the text "splitfile", in any letter case,
                    // sends the file to SplitFile and lists the returned names instead of the
                    // single file.
                    if (ls.ListDesc.ToLower() == "splitfile")
                    {
                        List<string> SplittedFiles = ExportHelper.SplitFile(FileName);
                        string retfiles = string.Join(Environment.NewLine, SplittedFiles);
                        string createdFilesText = LangSupp.Data.LoadString("Msg.Msg.SuccessfulCreateFiles", "Uspešno ustvarjene datoteke:");
                        MessageBoxes.ShowInfo(createdFilesText + Environment.NewLine + Environment.NewLine + retfiles);

                    }
                    else
                    {
                        string s = LangSupp.Data.LoadString("Msg.SuccessfulCreateFile", "Uspešno ustvarjena datoteka:");
                        MessageBoxes.ShowInfo(string.Format("{0} {1}", s, FileName));
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Also called directly by Shown and by the tab change with null arguments, so it must not
        /// use sender or e.
        /// </summary>
        public void lBoxReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lBoxReports.SelectedValue == null)
            {
                return;
            }

            // ListId is parsed from the selected value's text as Int16; ListType is then looked up
            // for that id.
            ListId = Convert.ToInt16(this.lBoxReports.GetItemText(this.lBoxReports.SelectedValue));
            this.ListType = ReportSettings.GetReportType(ListId);

            // E.g. caption "Reports" and selected item "Cut list" give "Reports - Cut list".
            this.Text = string.Format("{0} - {1}", this.formText, this.lBoxReports.GetItemText(this.lBoxReports.SelectedItem));


            DataView dv = new DataView();
            DataTable dt = new DataTable();

            this.dt.TableName = "report";
            // Works on a copy, so filtering never affects the table bound to lBoxReports; the
            // local dt hides the field from here on.
            dt = this.dt.Copy();

            dv.Table = dt;
            dv.RowFilter = "LIST_ID = " + this.ListId;
            // LIST_DESC holds bytes that are decoded as UTF-8 into the description box; when it is
            // empty the box keeps its previous text.
            if (!string.IsNullOrEmpty(dv[0]["LIST_DESC"].ToString()))
            {
                byte[] byteDesk = (byte[])dv[0]["LIST_DESC"];
                this.textLIST_DESC.Text = System.Text.Encoding.UTF8.GetString(byteDesk, 0, byteDesk.Length);
            }
        }

        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Detached so that moving the selection up one row during the swap does not refresh
            // caption and description.
            this.lBoxReports.SelectedIndexChanged -= this.lBoxReports_SelectedIndexChanged;
            int ind = this.lBoxReports.SelectedIndex;
            // Index 0 (top row) and -1 (no selection) leave the order as it is.
            if (ind <= 0)
            {
                this.lBoxReports.SelectedIndexChanged += this.lBoxReports_SelectedIndexChanged;
                return;
            }
            int CurentListId = Convert.ToInt16(this.lBoxReports.GetItemText(this.lBoxReports.SelectedValue));

            // Swaps the ids of the selected row and the row above, parking the current id at -99
            // so the two never coincide. Example, current 5 and above 3: 5 becomes -99, 3 becomes
            // 5, -99 becomes 3. Since BindObjects orders by LIST_ID, the two rows trade places.
            this.ReplaceListId(-99, CurentListId);
            this.lBoxReports.SelectedIndex -= 1;

            // Read from the unchanged bound table, so it is still the old id of the row above.
            int TmpListId = Convert.ToInt16(this.lBoxReports.GetItemText(this.lBoxReports.SelectedValue));


            this.ReplaceListId(CurentListId, TmpListId);
            this.ReplaceListId(TmpListId, -99);

            // Reattached before rebinding, so the final selection below runs the handler and
            // follows the moved report to its new row.
            this.lBoxReports.SelectedIndexChanged += this.lBoxReports_SelectedIndexChanged;
            this.BindObjects();
            this.lBoxReports.SelectedIndex = ind - 1;

        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.lBoxReports.SelectedIndexChanged -= this.lBoxReports_SelectedIndexChanged;
            int ind = this.lBoxReports.SelectedIndex;
            // Also returns on an empty list, where the index and Count - 1 are both -1.
            if (ind == this.lBoxReports.Items.Count - 1)
            {
                this.lBoxReports.SelectedIndexChanged += this.lBoxReports_SelectedIndexChanged;
                return;
            }
            int CurentListId = Convert.ToInt16(this.lBoxReports.GetItemText(this.lBoxReports.SelectedValue));

            // Same three-step swap as moving up, with the row below: the selected row gets the
            // larger id and so sorts after its neighbour.
            this.ReplaceListId(-99, CurentListId);
            this.lBoxReports.SelectedIndex += 1;

            int TmpListId = Convert.ToInt16(this.lBoxReports.GetItemText(this.lBoxReports.SelectedValue));


            this.ReplaceListId(CurentListId, TmpListId);
            this.ReplaceListId(TmpListId, -99);

            this.lBoxReports.SelectedIndexChanged += this.lBoxReports_SelectedIndexChanged;
            this.BindObjects();
            this.lBoxReports.SelectedIndex = ind + 1;
        }

        /// <summary>
        /// Sets LIST_ID to updateListId on every LISTS row whose LIST_ID equals whereListId.
        /// </summary>
        private void ReplaceListId(int updateListId, int whereListId)
        {
            SqlFunc.ExecuteCmdSql("UPDATE LISTS SET LIST_ID = " + updateListId + " WHERE LIST_ID = " + whereListId);
        }

        private void btnSetupReport_Click(object sender, EventArgs e)
        {
            if (this.lBoxReports.Items.Count == 0)
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.NotExistReport", "Na voljo ni izpisov!"));
                return;
            }
            // Its result is ignored; FormLists opens regardless of what Prepare returns.
            PrintHelper.Prepare(ReportDesignShow.Show, ref Error, this, PrintHelper.PrintTypes.Print);

            if (this.lBoxReports.SelectedValue == null)
            {
                return;
            }

            // Opens FormLists modally in order mode for the selected report, passing the order
            // key, session and the three data tables.
            using (FormLists frmList = new FormLists())
            {
                frmList.MasterData = this.MasterData;
                frmList.MasterData2 = this.MasterData2;
                frmList.OrderData = this.OrderData;
                frmList.FromOrder = true;
                frmList.OrKey = this.orKey;

                frmList.SelectReportId = Convert.ToInt16(this.lBoxReports.GetItemText(this.lBoxReports.SelectedValue));
                frmList.SessionId = this.SesionId;
                frmList.ShowDialog();
            }
        }

        /// <summary>
        /// Refreshes caption and description whenever the tab changes while a report is selected.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lBoxReports.SelectedValue == null)
            {
                return;
            }
            this.lBoxReports_SelectedIndexChanged(null, null);
        }

        private void lBoxReports_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Goes through btnPreview_Click, so holding Ctrl during the double click still opens
            // the designer.
            this.btnPreview.PerformClick();
        }

        /// <summary>
        /// Reads extension, separator, the name-from-order flag and the name of the row for ListId.
        /// listName first carries the column expression from GetListNameDesc and is replaced by the
        /// cleaned name when a row is found.
        /// </summary>
        private void GetListSettings(out string listExtension, out string listSeparatator, out bool fNameFromOrder, out string listName)
        {
            listExtension = string.Empty;
            listSeparatator = string.Empty;
            fNameFromOrder = false;
            listName = string.Empty;
            string listDesc = string.Empty;
            ListHelper.GetListNameDesc(out listName, out listDesc);
            try
            {
                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();
                    using (FbCommand cmd = new FbCommand(@" SELECT LIST_EXTENSION, LIST_DATASEPARATOR, LIST_FNAME_FROM_ORDER,"
                        + listName + " AS LIST_NAME " +
                        @" FROM LISTS " +
                        @" WHERE LIST_ID = " + this.ListId, cn))
                    {
                        FbDataReader dr = cmd.ExecuteReader();
                        if (dr.Read())
                        {
                            listExtension = dr["LIST_EXTENSION"].ToString();
                            listSeparatator = dr["LIST_DATASEPARATOR"].ToString();
                            fNameFromOrder = MtConvert.StrToBool(dr["LIST_FNAME_FROM_ORDER"].ToString());
                            // Removes \ / : * ? " < > | so the name can be a file name, e.g. "A/B:
                            // cut" becomes "AB cut".
                            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[\\/:*?""<>|]");
                            listName = regex.Replace(dr["LIST_NAME"].ToString(), "");
                        }
                        dr.Close();
                    }

                    cn.Dispose();
                }
            }
            catch (SystemException e)
            {
                MessageBoxes.ShowErrorException(e);
            }
        }

        #endregion
    }
}
