/*
 * Lets the user pick a report from the LISTS table and preview or design it for the order in
 * CurrentOrder. Picking a report looks up its type, and the type decides which lists on the second
 * tab get filled. These can be open positions plus delivery notes or invoices already issued, or
 * advance invoices. On preview the type also picks the SQL handed to Print. For types 3 and 5, the
 * picked open positions first get a new document number and date written to ORPOSITIONS. The
 * chosen report id is loaded from an XML settings file in the constructor and saved back when the
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Data;

namespace MelbeMex
{
    public class FormPrintForCustomers : Form
    {
        /// <summary>
        /// Holds LIST_ID, LIST_NAME and LIST_DESC rows for the report list box, which is bound to
        /// it. It is cleared and refilled by every BindObjects, and
        /// lBoxReports_SelectedIndexChanged filters a copy of it to find the description.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// Chooses the column pair that the picker lists and the reprint filter work on:
        /// OP_NR_DELIVERY/OP_DATE_DELIVERY or OP_NR_INVOICE/OP_DATE_INVOICE.
        /// </summary>
        private enum salesType { Delivery, Invoice };
        /// <summary>
        /// LIST_ID of the selected report; it stays 0 until a selection has been read.
        /// </summary>
        private int listId;
        /// <summary>
        /// Report type from ReportSettings.GetReportType. Values 1 to 5 are handled by showAddList
        /// and btnPreview_Click; any other value builds no query, so nothing is printed.
        /// </summary>
        private int listType;
        /// <summary>
        /// Order key that every query here filters on. When it is null, an empty string is used in
        /// both the parameters and the quoted literals.
        /// </summary>
        public string CurrentOrder;

        /// <summary>
        /// ListId restores the last selected report in BindObjects and is written back to the XML
        /// file in FormPrintForCustomers_FormClosed.
        /// </summary>
        public SettingsFormPrint settings;
        /// <summary>
        /// Base window title, so each selection can rebuild the title as base + " - " + report name
        /// instead of appending to the previous suffix. It is static, so every new instance
        /// overwrites it.
        /// </summary>
        private static String _Text;

        /// <summary>
        /// Set by FillListPrintDocument, so btnPreview_Click knows which number column the selected
        /// documents in listViewPrintDocument belong to.
        /// </summary>
        private salesType _salesType;
        public bool AdvInvoice;

        /// <summary>
        /// Reset to false on Load and set to true once a new delivery or invoice number has been
        /// written to positions during this session.
        /// </summary>
        public bool DeliveryOrInvoiceCreated;

        private System.ComponentModel.IContainer components;
        private Button btnClose;
        private FastReport.Report report1;
        private Button btnPDF;
        private ListBox lBoxReports;
        private Button btnPreview;
        private PlanlesListView listViewEmptyPos;
        private PlanlesListView listViewPrintDocument;
        private Label lblPrintDocument;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Panel panel1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem moveUpToolStripMenuItem;
        private ToolStripMenuItem moveDownToolStripMenuItem;
        private Button btnSetupReport;
        private Panel panel3;
        private Panel panel2;
        private TextBox textLIST_DESC;

        public FormPrintForCustomers()
        {
            InitializeComponent();

            // The designer gives the label placeholder text; it stays empty until showAddList sets
            // a caption for types 3 and 5.
            this.lblPrintDocument.Text = String.Empty;

            // nalozi podatke za izpis -----
            this.settings = (SettingsFormPrint)VelraLin.XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "SettingsFormPrintForCustomers.xml"),
                typeof(SettingsFormPrint));
            // A missing or unreadable settings file yields null, so defaults are used and ListId
            // starts at 0, meaning no saved selection.
            if (this.settings == null)
                this.settings = new SettingsFormPrint();

            // jezikovna podpora ---------------
            VelraLin.LanguageSupport.LangSupp.Data.LoadFormStrings(this);

            // Captured after LoadFormStrings, so _Text holds the title that call leaves on the
            // form.
            _Text = this.Text;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, and turns null into
        /// an empty string. Example: AB'12 becomes AB''12.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the body of an IN (...) list from the first-column text of every selected item,
        /// each item quoted with SqlQuote. Example: selected "001" and "0'2" give '001','0''2'. No
        /// selection gives an empty string, which callers test with IsNullOrEmpty before appending
        /// a clause.
        /// </summary>
        private static string SelectedKeysSql(PlanlesListView listView)
        {
            return string.Join(",", listView.SelectedItems.Cast<ListViewItem>()
                .Select(item => "'" + SqlQuote(item.Text) + "'"));
        }

        private void FormPrintCustomersOrders_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared on each load so the flag reflects only this showing of the form.
                DeliveryOrInvoiceCreated = false;
                BindObjects();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Reloads the report list from LISTS, restores the saved selection, then runs the
        /// selection handler once so the title, picker lists and description match the final
        /// selection. The list is ordered by LIST_ID, which is what the move up/down menu items
        /// rely on when they swap ids.
        /// </summary>
        private void BindObjects()
        {
            try
            {
                // Detached so that rebinding DataSource and restoring SelectedValue do not run the
                // selection logic, with its database reads, several times.
                lBoxReports.SelectedIndexChanged -= this.lBoxReports_SelectedIndexChanged;

                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    string query = String.Empty;
                    string column_name;
                    string column_desc;
                    // ListHelper supplies the column names used for the displayed name and the
                    // description.
                    ListHelper.GetListNameDesc(out column_name, out column_desc);
                    query = " SELECT LIST_ID, " + column_name + " AS LIST_NAME, " + column_desc + " AS LIST_DESC  FROM LISTS " +
                    " WHERE LIST_ART = " + 0 + " ORDER BY LIST_ID ";

                    FbDataAdapter da = new FbDataAdapter(query, conn);

                    // DataAdapter.Fill appends rows to a table without a key, so without Clear
                    // each rebind would duplicate the list.
                    dt.Clear();
                    da.Fill(dt);

                    lBoxReports.DisplayMember = "LIST_NAME";
                    lBoxReports.ValueMember = "LIST_ID";
                    lBoxReports.DataSource = dt;
                    conn.Dispose();

                    // Restores the saved id only when one was stored and the list box has a
                    // selection, meaning the list is not empty.
                    if (settings.ListId != 0)
                    {
                        if (lBoxReports.SelectedValue != null)
                            lBoxReports.SelectedValue = settings.ListId;
                    }
                }

                this.lBoxReports.SelectedIndexChanged += lBoxReports_SelectedIndexChanged;
                // Explicit call with null arguments; the handler ignores sender and e and reads
                // the current selection itself.
                this.lBoxReports_SelectedIndexChanged(null, null);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Lists the order's positions with OP_OPTION = 0 that have no number yet for the given
        /// document kind. Every row is selected as it is added, so by default all open positions go
        /// onto the new document. Columns get empty titles because the designer hides the headers.
        /// </summary>
        private void FillListViewEmptyPos(salesType sales)
        {
            try
            {
                this.listViewEmptyPos.Visible = true;
                listViewEmptyPos.Clear();
                listViewEmptyPos.Columns.Add("", 100);
                listViewEmptyPos.Columns.Add("", 150);

                String[] strings = new String[2];
                ListViewItem listViewItem;

                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();

                    string sql_where = string.Empty;
                    // The enum has only these two values, so one branch always supplies the WHERE
                    // tail.
                    if (sales == salesType.Invoice)
                    {
                        sql_where = " ((OP_NR_INVOICE is null) OR (OP_NR_INVOICE = '')) AND OP_OPTION = 0 ";
                    }
                    else if (sales == salesType.Delivery)
                    {
                        sql_where = "((OP_NR_DELIVERY is null) OR (OP_NR_DELIVERY = '')) AND OP_OPTION = 0 ";
                    }

                    FbCommand cmd = new FbCommand(" SELECT OP_POS_KEY, OP_POS_DESC " +
                        " FROM ORPOSITIONS " +
                        " WHERE OP_OR_KEY = @OP_OR_KEY AND " + sql_where +
                        " ORDER BY OP_POS_KEY", cn);
                    cmd.Parameters.AddWithValue("@OP_OR_KEY", this.CurrentOrder ?? string.Empty);

                    FbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        strings[0] = reader["OP_POS_KEY"].ToString();
                        strings[1] = reader["OP_POS_DESC"].ToString();
                        listViewItem = new ListViewItem(strings);
                        listViewEmptyPos.Items.Add(listViewItem);
                        // Preselection means Preview numbers every open position unless the user
                        // deselects some.
                        listViewItem.Selected = true;
                    }

                    reader.Close();
                    cn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Lists the distinct document numbers already issued for the order, each with its date. It
        /// stores the kind in _salesType first so btnPreview_Click can filter by the right column.
        /// No item is preselected, so reprinting needs an explicit pick.
        /// </summary>
        private void FillListPrintDocument(salesType sales)
        {
            try
            {
                this._salesType = sales;

                this.listViewPrintDocument.Visible = true;
                listViewPrintDocument.Clear();
                listViewPrintDocument.Columns.Add(LangSupp.Data.LoadString("FormPrintOrdersCustomers.No", "Številka"), 100);
                listViewPrintDocument.Columns.Add(LangSupp.Data.LoadString("FormPrintOrdersCustomers.Date", "Datum"), 100);

                String[] strings = new String[2];
                ListViewItem listViewItem;

                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();

                    FbCommand cmd = null;
                    if (sales == salesType.Invoice)
                    {
                        cmd = new FbCommand(" SELECT DISTINCT OP_NR_INVOICE AS DOCUMENT, OP_DATE_INVOICE AS DOCUMENT_DATE " +
                            " FROM ORPOSITIONS " +
                            " WHERE OP_OR_KEY = @OP_OR_KEY AND " +
                            " OP_NR_INVOICE is not null and OP_NR_INVOICE <> '' " +
                            " ORDER BY OP_NR_INVOICE", cn);
                    }
                    else if (sales == salesType.Delivery)
                    {
                        cmd = new FbCommand(" SELECT DISTINCT OP_NR_DELIVERY AS DOCUMENT, OP_DATE_DELIVERY AS DOCUMENT_DATE " +
                            " FROM ORPOSITIONS " +
                            " WHERE OP_OR_KEY = @OP_OR_KEY AND " +
                            " OP_NR_DELIVERY is not null and OP_NR_DELIVERY <> '' " +
                            " ORDER BY OP_NR_DELIVERY", cn);
                    }
                    cmd.Parameters.AddWithValue("@OP_OR_KEY", this.CurrentOrder ?? string.Empty);

                    FbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        strings[0] = reader["DOCUMENT"].ToString();

                        // A NULL date reads as DBNull, whose ToString is empty, so the date cell
                        // stays blank. Otherwise the date is shown in the current culture's short
                        // format.
                        if ((reader["DOCUMENT_DATE"].ToString() != null) && (reader["DOCUMENT_DATE"].ToString() != ""))
                        {
                            DateTime DateTemp = Convert.ToDateTime(reader["DOCUMENT_DATE"].ToString());
                            strings[1] = DateTemp.ToShortDateString();
                        }
                        else
                            strings[1] = "";

                        listViewItem = new ListViewItem(strings);
                        this.listViewPrintDocument.Items.Add(listViewItem);
                    }

                    reader.Close();
                    cn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Reuses listViewEmptyPos to list the order's advance invoices, oldest first, with nothing
        /// preselected. listViewPrintDocument is hidden by showAddList for this type.
        /// </summary>
        private void FillListPrepayments()
        {
            try
            {
                this.listViewEmptyPos.Visible = true;
                listViewEmptyPos.Clear();
                listViewEmptyPos.Columns.Add(LangSupp.TableFields.LoadString("ADI_NR", "Št. avan. računa"), 100);
                listViewEmptyPos.Columns.Add(LangSupp.TableFields.LoadString("ADI_DATE", "Datum"), 150);

                String[] strings = new String[2];
                ListViewItem listViewItem;

                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();

                    FbCommand cmd = new FbCommand(" SELECT ADI_NR, ADI_DATE " +
                       " FROM ADVINVOICES " +
                       " WHERE ADI_ORDER = @ADI_ORDER ORDER BY ADI_DATE", cn);
                    cmd.Parameters.AddWithValue("@ADI_ORDER", this.CurrentOrder ?? string.Empty);

                    FbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        strings[0] = reader["ADI_NR"].ToString();

                        if ((reader["ADI_DATE"].ToString() != null) && (reader["ADI_DATE"].ToString() != ""))
                        {
                            DateTime DateTemp = Convert.ToDateTime(reader["ADI_DATE"].ToString());
                            strings[1] = DateTemp.ToShortDateString();
                        }
                        else
                            strings[1] = "";

                        listViewItem = new ListViewItem(strings);
                        listViewEmptyPos.Items.Add(listViewItem);
                    }

                    reader.Close();
                    cn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty report list means there is nothing to run.
                if (lBoxReports.Items.Count == 0)
                {
                    MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.NotExistReport", "Na voljo ni izpisov!"));
                    return;
                }

                // listId stays 0 when no selection has been read yet, so the handler is run to
                // pick it up; if the list box still has no selection, preview stops.
                if (listId == 0)
                {
                    lBoxReports_SelectedIndexChanged(null, null);
                    if (lBoxReports.SelectedValue == null)
                        return;
                }   

                // Only updates the in-memory settings; the file is written when the form closes.
                settings.ListId = listId;
                string sPropQuery = string.Empty;

                // Reset on every preview, so only type 4 runs with ProformaInv set to true.
                Print.ProformaInv = false;

                // Type 1 prints every position of the order; type 2 prints only those with
                // OP_OPTION = 0.
                if (1 == listType)
                {
                    sPropQuery = "SELECT * FROM ORPOSITIONS WHERE OP_OR_KEY = '" + SqlQuote(this.CurrentOrder) + "'";
                }
                else if (2 == listType)
                {
                    sPropQuery = "SELECT * FROM ORPOSITIONS WHERE OP_OR_KEY = '" + SqlQuote(this.CurrentOrder) + "' AND OP_OPTION = 0";
                }
                else if (3 == listType || 5 == listType)
                {

                    // With nothing picked in either list, the second tab (index 1) is shown and
                    // nothing is printed, so the user can choose positions or documents.
                    if (listViewEmptyPos.SelectedItems.Count == 0 && listViewPrintDocument.SelectedItems.Count == 0)
                    {
                        tabControl1.SelectedIndex = 1;
                        return;
                    }

                    // The query is built before the numbers are written, but it filters by
                    // position key, so the positions numbered below are still included. A document
                    // picked to print again takes the place of the open positions (all of them
                    // preselected), which are then neither printed nor numbered.
                    sPropQuery = "SELECT * FROM ORPOSITIONS WHERE OP_OR_KEY = '" + SqlQuote(this.CurrentOrder) + "' AND OP_OPTION = 0 ";
                    string listEmptyPos = listViewPrintDocument.SelectedItems.Count == 0 ? SelectedKeysSql(this.listViewEmptyPos) : string.Empty;
                    string listPrintDocument = SelectedKeysSql(this.listViewPrintDocument);

                    if (!string.IsNullOrEmpty(listEmptyPos))
                    {
                        // Example: open positions 001 and 003 picked give ... AND OP_OPTION = 0
                        // AND OP_POS_KEY IN ('001','003') order by OP_POS_KEY.
                        sPropQuery += " AND OP_POS_KEY IN (" + listEmptyPos + ")";
                    }

                    if (!string.IsNullOrEmpty(listPrintDocument))
                    {
                        // _salesType comes from the last FillListPrintDocument call, which
                        // showAddList made for this report type.
                        if (this._salesType == salesType.Invoice)
                        {
                            sPropQuery += " AND OP_NR_INVOICE IN (" + listPrintDocument + ")";
                        }
                        else if (this._salesType == salesType.Delivery)
                        {
                            sPropQuery += " AND OP_NR_DELIVERY IN (" + listPrintDocument + ")";
                        }
                    }

                    sPropQuery += " order by OP_POS_KEY ";

                    // New numbers are issued only for picked open positions. Reprinting existing
                    // documents does not consume a number.
                    if (!string.IsNullOrEmpty(listEmptyPos))
                    {
                        // The next number is read and the counter raised before the UPDATE. One
                        // number and today's date are then written to every picked position of
                        // this order. Print runs later with the query already built, so the report
                        // sees the new numbers.
                        string nr = String.Empty;
                        if (3 == listType)
                        {
                            nr = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Delivery);
                            SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Delivery);

                            CollectionParametersSql Param = new CollectionParametersSql();
                            
                            ParametriSql x = new ParametriSql("OP_NR_DELIVERY", FbDbType.Text, 50, nr);
                            
                            ParametriSql d = new ParametriSql("OP_DATE_DELIVERY", FbDbType.Date, 50, DateTime.Now);

                            Param.Add(x);
                            Param.Add(d);
                            Param.Add(new ParametriSql("OP_OR_KEY", CurrentOrder ?? string.Empty));

                            SqlFunc.ExecuteCmdSql(" UPDATE ORPOSITIONS " + 
                                " SET OP_NR_DELIVERY = @OP_NR_DELIVERY, " +
                                " OP_DATE_DELIVERY = @OP_DATE_DELIVERY " + 
                                " WHERE OP_POS_KEY IN (" + listEmptyPos + ") AND " +
                                " OP_OR_KEY = @OP_OR_KEY",
                                Param,
                                false);

                            DeliveryOrInvoiceCreated = true;
                        }
                        else if (5 == listType)
                        {
                            // Same steps as the delivery branch, using the invoice counter and the
                            // invoice number and date columns.
                            nr = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Invoice);
                            SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Invoice);

                            CollectionParametersSql Param = new CollectionParametersSql();
                            ParametriSql x = new ParametriSql("OP_NR_INVOICE", FbDbType.Text, 50, nr);

                            ParametriSql d = new ParametriSql("OP_DATE_INVOICE", FbDbType.Date, 50, DateTime.Now);

                            Param.Add(x);
                            Param.Add(d);
                            Param.Add(new ParametriSql("OP_OR_KEY", CurrentOrder ?? string.Empty));

                            SqlFunc.ExecuteCmdSql(" UPDATE ORPOSITIONS " +
                                " SET OP_NR_INVOICE = @OP_NR_INVOICE, "+
                                " OP_DATE_INVOICE = @OP_DATE_INVOICE " +
                                " WHERE OP_POS_KEY IN (" + listEmptyPos + ") AND " +
                                " OP_OR_KEY = @OP_OR_KEY",
                                Param,
                                false);

                            DeliveryOrInvoiceCreated = true;
                        }
                    }
                }
                else if (4 == listType)
                {
                    if (listViewEmptyPos.SelectedItems.Count == 0 && listViewPrintDocument.SelectedItems.Count == 0)
                    {
                        tabControl1.SelectedIndex = 1;
                        return;
                    }

                    // Type 4 prints from ADVINVOICES and uses only the advance invoices picked in
                    // listViewEmptyPos.
                    string selectedList = SelectedKeysSql(this.listViewEmptyPos);
                    sPropQuery = " SELECT * FROM ADVINVOICES " +
                        " WHERE ADI_ORDER = '" + SqlQuote(CurrentOrder) + "' AND ADI_NR IN (" + selectedList + ")";

                    Print.ProformaInv = true;
                }

                // Report types outside 1 to 5 build no query, so nothing is opened.
                if (string.IsNullOrEmpty(sPropQuery))
                    return;

                // When the report name contains "(CenikArtiklov)", the price list is created and
                // OP_PRICE_MAT is recomputed for every row the query returns before the report
                // reads those rows.
                string rName = ReportSettings.GetReportName(listId);
                if (rName.Contains("(CenikArtiklov)"))
                {
                    Global.CenikArtiklov = CenikArtiklov.Create();
                    this.WriteArtikelPriceToPositions(sPropQuery);
                }

                // Holding exactly Ctrl (no other modifier) while clicking opens the report
                // designer instead of the preview, with the same .frx file, query and name.
                if (Control.ModifierKeys == Keys.Control)
                    Print.Design(Path.Combine(Global.Params.FrxPath, ReportSettings.GetReportFrx(listId)),
                            sPropQuery, "",
                            rName
                        );
                else
                    Print.Preview(Path.Combine(Global.Params.FrxPath, ReportSettings.GetReportFrx(listId)),
                            sPropQuery, "",
                            rName
                        );

                // Rebinding refreshes the pickers, so newly numbered positions leave the open list
                // and their document appears in the issued list.
                BindObjects();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Runs the print query and, for each returned position, gets a price from
        /// Global.CenikArtiklov using the article, category and the W, D and H values parsed with
        /// MtConvert.StrToFloatCC. It then writes that price to OP_PRICE_MAT for the same order and
        /// position key. The query has to return ORPOSITIONS columns, because every one of those
        /// fields is read by name. Updates go through the same connection cn while the reader is
        /// still open.
        /// </summary>
        private void WriteArtikelPriceToPositions(string sPropQuery)
        {
            using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
            {
                cn.Open();

                using (FbCommand cmd = new FbCommand(sPropQuery, cn))
                {
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string order = reader["OP_OR_KEY"].ToString();
                            string pos = reader["OP_POS_KEY"].ToString();
                            string artikel = reader["OP_ARTIKEL"].ToString();
                            string category = reader["OP_CATEGORY1"].ToString();

                            double w = MtConvert.StrToFloatCC(reader["OP_POS_W"].ToString());
                            double d = MtConvert.StrToFloatCC(reader["OP_POS_D"].ToString());
                            double h = MtConvert.StrToFloatCC(reader["OP_POS_H"].ToString());

                            double price = Global.CenikArtiklov.GetArtikelCena(
                                artikel,
                                category,
                                w,d,h);

                            CollectionParametersSql args = new CollectionParametersSql();
                            args.Add(new ParametriSql("OP_OR_KEY", order));
                            args.Add(new ParametriSql("OP_POS_KEY", pos));
                            args.Add(new ParametriSql("OP_PRICE_MAT", price));

                            SqlFunc.ExecuteCmdSqlWithConnect("UPDATE ORPOSITIONS SET OP_PRICE_MAT = @OP_PRICE_MAT " +
                                "WHERE OP_OR_KEY = @OP_OR_KEY AND " +
                                "      OP_POS_KEY = @OP_POS_KEY",
                                args,
                                cn);
                        }
                        reader.Close();
                    }
                }
                cn.Dispose();
            }
        }
       
     
        private void btnPDF_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// report1 is created without the components container, so it is disposed here on its own,
        /// on every call whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.report1.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Saves the selected report id so the next opening of the form restores it in BindObjects.
        /// Nothing is written when no report is selected.
        /// </summary>
        private void FormPrintForCustomers_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (lBoxReports.SelectedValue == null)
                    return;

                listId = Convert.ToInt16(this.lBoxReports.SelectedValue);
                settings.ListId = this.listId;
                VelraLin.XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "SettingsFormPrintForCustomers.xml"),
                    this.settings);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Resolves the selected id and its report type, then updates the title and refills the
        /// picker lists through showAddList. Finally it shows the report's description: LIST_DESC
        /// is stored as bytes and decoded as UTF-8, and a DBNull value shows as empty text. The
        /// description row is found by filtering a copy of dt on LIST_ID and taking the first
        /// match.
        /// </summary>
        private void lBoxReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lBoxReports.SelectedValue == null)
                    return;

                listId = Convert.ToInt16(this.lBoxReports.SelectedValue);
                listType = ReportSettings.GetReportType(listId);

                this.Text = _Text + " - " + lBoxReports.GetItemText(this.lBoxReports.SelectedItem);

                showAddList(listType);

                DataView view = new DataView();
                DataTable table = new DataTable();
                this.dt.TableName = "report";
                table = dt.Copy();
                view.Table = table;
                view.RowFilter = "LIST_ID = " + listId;

                if (view[0]["LIST_DESC"] is DBNull)
                    this.textLIST_DESC.Text = "";
                else
                {
                    byte[] TextBytes = ((byte[])view[0]["LIST_DESC"]);
                    this.textLIST_DESC.Text = Encoding.UTF8.GetString(TextBytes, 0, TextBytes.Length);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Types 1 and 2 hide both lists. Type 3 fills them for delivery notes and type 5 for
        /// invoices, each with its own caption. Type 4 shows only the advance invoice list. The
        /// caption is cleared first, so only types 3 and 5 leave one.
        /// </summary>
        private void showAddList(int listType)
        {
            try
            {
                this.lblPrintDocument.Text = String.Empty;

                if (1 == listType)
                {
                    this.listViewEmptyPos.Visible = false;
                    this.listViewPrintDocument.Visible = false;
                }
                else if (2 == listType)
                {
                    this.listViewEmptyPos.Visible = false;
                    this.listViewPrintDocument.Visible = false;
                }
                else if (3 == listType)
                {
                    this.FillListViewEmptyPos(salesType.Delivery);
                    this.FillListPrintDocument(salesType.Delivery);
                    this.lblPrintDocument.Text = LangSupp.Data.LoadString("FormPrintOrdersCustomers.lblPrintDocumentShipment", "Izpisane dobavnice:");
                }
                else if (4 == listType)
                {
                    this.FillListPrepayments();
                    this.listViewPrintDocument.Visible = false;
                }
                else if (5 == listType)
                {
                    this.FillListViewEmptyPos(salesType.Invoice);
                    this.FillListPrintDocument(salesType.Invoice);
                    this.lblPrintDocument.Text = LangSupp.Data.LoadString("FormPrintOrdersCustomers.lblPrintDocumentInvoice", "Izpisani računi:");
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Swaps the LIST_ID of the selected report with that of the one above it, so the
        /// id-ordered list shows them in reverse order. -99 is a temporary id, so the two rows
        /// never share an id mid-swap. Example: selected id 7 and previous id 4 go 7→-99, 4→7, then
        /// -99→4. The top item (index 0) is left where it is.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.lBoxReports.SelectedIndexChanged -= this.lBoxReports_SelectedIndexChanged;

                int s = lBoxReports.SelectedIndex;

                if (s != 0)
                {
                    int idOne = Convert.ToInt16(this.lBoxReports.SelectedValue);
                    this.ReplaceListId(-99, idOne);

                    // Moving the selection is only a way to read the neighbour's id, which is why
                    // the handler is detached beforehand.
                    this.lBoxReports.SelectedIndex -= 1;
                    int idTwo = Convert.ToInt16(this.lBoxReports.SelectedValue);
                    
                    this.ReplaceListId(idOne, idTwo);
                    this.ReplaceListId(idTwo, -99);

                    this.BindObjects();
                    // After rebinding, the selection follows the moved report to its new index.
                    this.lBoxReports.SelectedIndex = s - 1;
                }

                this.lBoxReports.SelectedIndexChanged += this.lBoxReports_SelectedIndexChanged;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Mirror of moving up: swaps ids with the report below through the temporary -99, and
        /// leaves the last item where it is.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.lBoxReports.SelectedIndexChanged -= this.lBoxReports_SelectedIndexChanged;

                int s = lBoxReports.SelectedIndex;

                if (s != lBoxReports.Items.Count - 1)
                {
                    int idOne = Convert.ToInt16(this.lBoxReports.SelectedValue);
                    this.ReplaceListId(-99, idOne);

                    this.lBoxReports.SelectedIndex += 1;
                    int idTwo = Convert.ToInt16(this.lBoxReports.SelectedValue);

                    this.ReplaceListId(idOne, idTwo);
                    this.ReplaceListId(idTwo, -99);

                    this.BindObjects();
                    this.lBoxReports.SelectedIndex = s + 1;
                }

                this.lBoxReports.SelectedIndexChanged += this.lBoxReports_SelectedIndexChanged;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Renames one LIST_ID to another; both values are ints concatenated into the statement.
        /// </summary>
        private void ReplaceListId(int updateListId, int whereListId)
        {
            SqlFunc.ExecuteCmdSql(
                "UPDATE LISTS SET LIST_ID = " + updateListId + " WHERE LIST_ID = " + whereListId
                );
        }

        /// <summary>
        /// Opens FormLists as a modal dialog for the selected report, with FromOrder set to true.
        /// As in preview, an empty list shows a message instead.
        /// </summary>
        private void btnSetupReport_Click(object sender, EventArgs e)
        {
            if (lBoxReports.Items.Count == 0)
            {
                MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.NotExistReport", "Na voljo ni izpisov!"));
                return;
            }

            using (FormLists flist = new FormLists()) {
                flist.FromOrder = true;
                flist.SelectReportId = Convert.ToInt16(this.lBoxReports.SelectedValue);
                flist.ShowDialog();
            }
        }

        /// <summary>
        /// Tab 0 holds the report list and its read-only description, and tab 1 holds the two
        /// picker lists that btnPreview_Click switches to. btnClose is also CancelButton and has
        /// DialogResult OK, so Esc closes the dialog with OK. report1 is loaded from the form's
        /// resource string.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintForCustomers));
            this.btnClose = new Button();
            this.report1 = new FastReport.Report();
            this.btnPDF = new Button();
            this.lBoxReports = new ListBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.moveUpToolStripMenuItem = new ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new ToolStripMenuItem();
            this.btnPreview = new Button();
            this.lblPrintDocument = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.panel3 = new Panel();
            this.textLIST_DESC = new TextBox();
            this.panel2 = new Panel();
            this.tabPage2 = new TabPage();
            this.listViewEmptyPos = new PlanlesListView();
            this.listViewPrintDocument = new PlanlesListView();
            this.panel1 = new Panel();
            this.btnSetupReport = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.report1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(370, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Zapri";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // report1
            // 
            this.report1.ReportResourceString = resources.GetString("report1.ReportResourceString");
            // 
            // btnPDF
            // 
            this.btnPDF.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPDF.Location = new System.Drawing.Point(208, 3);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(75, 23);
            this.btnPDF.TabIndex = 3;
            this.btnPDF.Text = "PDF";
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Visible = false;
            this.btnPDF.Click += new EventHandler(this.btnPDF_Click);
            // 
            // lBoxReports
            // 
            this.lBoxReports.ContextMenuStrip = this.contextMenuStrip1;
            this.lBoxReports.Dock = DockStyle.Fill;
            this.lBoxReports.FormattingEnabled = true;
            this.lBoxReports.Location = new System.Drawing.Point(0, 0);
            this.lBoxReports.Name = "lBoxReports";
            this.lBoxReports.Size = new System.Drawing.Size(437, 200);
            this.lBoxReports.TabIndex = 4;
            this.lBoxReports.SelectedIndexChanged += new EventHandler(this.lBoxReports_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.moveUpToolStripMenuItem,
                this.moveDownToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(146, 48);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.moveUpToolStripMenuItem.Text = "Premakni gor";
            this.moveUpToolStripMenuItem.Click += new EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.moveDownToolStripMenuItem.Text = "Premakni dol";
            this.moveDownToolStripMenuItem.Click += new EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPreview.Location = new System.Drawing.Point(290, 3);
            this.btnPreview.Margin = new Padding(2, 2, 2, 2);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(76, 23);
            this.btnPreview.TabIndex = 8;
            this.btnPreview.Text = "Predogled";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // lblPrintDocument
            // 
            this.lblPrintDocument.AutoSize = true;
            this.lblPrintDocument.Location = new System.Drawing.Point(221, 2);
            this.lblPrintDocument.Margin = new Padding(2, 0, 2, 0);
            this.lblPrintDocument.Name = "lblPrintDocument";
            this.lblPrintDocument.Size = new System.Drawing.Size(22, 13);
            this.lblPrintDocument.TabIndex = 13;
            this.lblPrintDocument.Text = "xxx";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new Padding(2, 2, 2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(449, 396);
            this.tabControl1.TabIndex = 14;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new Padding(2, 2, 2, 2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(2, 2, 2, 2);
            this.tabPage1.Size = new System.Drawing.Size(441, 370);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Izpisi";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel3.Controls.Add(this.textLIST_DESC);
            this.panel3.Location = new System.Drawing.Point(2, 203);
            this.panel3.Margin = new Padding(2, 2, 2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(439, 140);
            this.panel3.TabIndex = 6;
            // 
            // textLIST_DESC
            // 
            this.textLIST_DESC.Dock = DockStyle.Fill;
            this.textLIST_DESC.Location = new System.Drawing.Point(0, 0);
            this.textLIST_DESC.Margin = new Padding(2, 2, 2, 2);
            this.textLIST_DESC.Multiline = true;
            this.textLIST_DESC.Name = "textLIST_DESC";
            this.textLIST_DESC.ReadOnly = true;
            this.textLIST_DESC.ScrollBars = ScrollBars.Both;
            this.textLIST_DESC.Size = new System.Drawing.Size(439, 140);
            this.textLIST_DESC.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lBoxReports);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(2, 2);
            this.panel2.Margin = new Padding(2, 2, 2, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(437, 200);
            this.panel2.TabIndex = 5;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listViewEmptyPos);
            this.tabPage2.Controls.Add(this.listViewPrintDocument);
            this.tabPage2.Controls.Add(this.lblPrintDocument);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new Padding(2, 2, 2, 2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(2, 2, 2, 2);
            this.tabPage2.Size = new System.Drawing.Size(441, 370);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Izbor";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listViewEmptyPos
            // 
            this.listViewEmptyPos.FullRowSelect = true;
            this.listViewEmptyPos.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewEmptyPos.HideSelection = false;
            this.listViewEmptyPos.Location = new System.Drawing.Point(4, 19);
            this.listViewEmptyPos.Margin = new Padding(2, 2, 2, 2);
            this.listViewEmptyPos.Name = "listViewEmptyPos";
            this.listViewEmptyPos.Size = new System.Drawing.Size(215, 320);
            this.listViewEmptyPos.TabIndex = 11;
            this.listViewEmptyPos.UseCompatibleStateImageBehavior = false;
            this.listViewEmptyPos.View = View.Details;
            // 
            // listViewPrintDocument
            // 
            this.listViewPrintDocument.FullRowSelect = true;
            this.listViewPrintDocument.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewPrintDocument.HideSelection = false;
            this.listViewPrintDocument.Location = new System.Drawing.Point(224, 19);
            this.listViewPrintDocument.Margin = new Padding(2, 2, 2, 2);
            this.listViewPrintDocument.Name = "listViewPrintDocument";
            this.listViewPrintDocument.Size = new System.Drawing.Size(215, 320);
            this.listViewPrintDocument.TabIndex = 12;
            this.listViewPrintDocument.UseCompatibleStateImageBehavior = false;
            this.listViewPrintDocument.View = View.Details;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSetupReport);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnPDF);
            this.panel1.Controls.Add(this.btnPreview);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 366);
            this.panel1.Margin = new Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(449, 30);
            this.panel1.TabIndex = 15;
            // 
            // btnSetupReport
            // 
            this.btnSetupReport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSetupReport.Location = new System.Drawing.Point(6, 3);
            this.btnSetupReport.Name = "btnSetupReport";
            this.btnSetupReport.Size = new System.Drawing.Size(144, 23);
            this.btnSetupReport.TabIndex = 9;
            this.btnSetupReport.Text = "Nastavitev izpisa";
            this.btnSetupReport.UseVisualStyleBackColor = true;
            this.btnSetupReport.Click += new EventHandler(this.btnSetupReport_Click);
            // 
            // FormPrintForCustomers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(449, 396);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrintForCustomers";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Izpisi";
            this.FormClosed += new FormClosedEventHandler(this.FormPrintForCustomers_FormClosed);
            this.Load += new EventHandler(this.FormPrintCustomersOrders_Load);
            ((System.ComponentModel.ISupportInitialize)(this.report1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
