/*
 * Sets up the Obdevan part of FormOrders and handles the MELUZN rows edited there.
 * ObdevanOrdersLoad prepares the form once: it removes tabs, fills lookup tables, binds the
 * MELUZN, MELUAB and MELUDN grids, and records each grid column's header text for later labels.
 * LoadObdevanDnOdprema keeps only the orders whose summed MDN_KOL equals the MOD_KOL summed from
 * MELUODPREMA2, and SetColorForCommonDataGridView paints those orders green in the lookup grid, so
 * it must run after that load. New, copy, save and delete operate on dataSet1.MELUZN through the
 * table adapter, with MZN_IDX taken from a Firebird generator. mELUZNBindingSource_CurrentChanged
 * decodes the row's description and refreshes the time and price labels that ResetTimePriceZN
 * clears.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelbeMex;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Resources;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace Obdevan
{
    public partial class ObdevanOrders
    {
        #region Fields

        /// <summary>
        /// Read by SaveObdevanZn, which allows it to be null.
        /// </summary>
        public ListBox listBox;
        /// <summary>
        /// Filled by LoadCustomer with CUST_KEY and CUST_NAME1; it stays null when CUSTOMERS
        /// returns no rows.
        /// </summary>
        DataTable dataTableCustomer;
        /// <summary>
        /// Holds per-order totals from LoadObdevanDnOdprema and is null until that method runs;
        /// after the filter it holds only orders whose quantities match.
        /// </summary>
        DataTable dataTableObdevanDnOdprema;
        #endregion
        #region Properties

        /// <summary>
        /// Static, so every ObdevanOrders instance shares one value.
        /// </summary>
        public static ObdevanSettings Settings;

        #endregion

        #region Load order

        /// <summary>
        /// Adding the Value and Text columns and the header dictionary entries a second time would
        /// throw on duplicate names, so this runs once per FormOrders instance. Each grid is
        /// rebound before its saved settings are applied, and header texts are captured after that,
        /// so the labels use the loaded settings.
        /// </summary>
        public void ObdevanOrdersLoad(FormOrders formOrders)
        {
            //  Remove tabs
            formOrders.tabControl1.TabPages.RemoveByKey("tabMegaOPTIMIZER");
            formOrders.tabControl1.TabPages.RemoveByKey("tabElementi");
            formOrders.tabControl1.TabPages.RemoveByKey("tabPozicije");
            formOrders.tabControl2.TabPages.RemoveByKey("tabPageAddData");
            formOrders.tabControl2.TabPages.RemoveByKey("tabPageMaterials");

            // Both columns display the Text column and store the Value column of the lookup rows
            // added below.
            formOrders.MZN_PODBOJ.DisplayMember = "Text";
            formOrders.MZN_PODBOJ.ValueMember = "Value";

            formOrders.dataGridViewTextBoxColumn6.DisplayMember = "Text";
            formOrders.dataGridViewTextBoxColumn6.ValueMember = "Value";

            // Column names must match the DisplayMember and ValueMember set above. Values are the
            // strings "0", "1" and "2", the same codes NewObdevanZn writes to MZN_PODBOJ.
            formOrders.dataPodboj.Columns.Add(new DataColumn("Value", typeof(string)));
            formOrders.dataPodboj.Columns.Add(new DataColumn("Text", typeof(string)));

            formOrders.dataPodboj2.Columns.Add(new DataColumn("Value", typeof(string)));
            formOrders.dataPodboj2.Columns.Add(new DataColumn("Text", typeof(string)));

            // The three codes 0, 1 and 2 match the tabs that NewObdevanZn checks: Krila gives 0,
            // Podboji 1, Obloge 2.
            DataRow maskRow = formOrders.dataPodboj.NewRow();
            maskRow["Value"] = "0";
            maskRow["Text"] = "Krilo";
            formOrders.dataPodboj.Rows.Add(maskRow);

            maskRow = formOrders.dataPodboj.NewRow();
            maskRow["Value"] = "1";
            maskRow["Text"] = "Podboj";
            formOrders.dataPodboj.Rows.Add(maskRow);

            maskRow = formOrders.dataPodboj.NewRow();
            maskRow["Value"] = "2";
            maskRow["Text"] = "Obloga";
            formOrders.dataPodboj.Rows.Add(maskRow);

            DataRow maskRow2 = formOrders.dataPodboj2.NewRow();
            maskRow2["Value"] = "0";
            maskRow2["Text"] = "Krilo";
            formOrders.dataPodboj2.Rows.Add(maskRow2);

            maskRow2 = formOrders.dataPodboj2.NewRow();
            maskRow2["Value"] = "1";
            maskRow2["Text"] = "Podboj";
            formOrders.dataPodboj2.Rows.Add(maskRow2);

            maskRow2 = formOrders.dataPodboj2.NewRow();
            maskRow2["Value"] = "2";
            maskRow2["Text"] = "Obloga";
            formOrders.dataPodboj2.Rows.Add(maskRow2);

            // Load Settings MELUZN
            formOrders.dgvMELUZN.ColumnHeadersVisible = false;
            // The grid is detached and its headers hidden while the adapter refills MELUZN, and is
            // only rebound after the fill.
            formOrders.dgvMELUZN.DataSource = null;
            formOrders.mELUZNTableAdapter.ClearBeforeFill = true;
            formOrders.mELUZNBindingSource.DataSource = formOrders.dataSet1;
            formOrders.mELUZNTableAdapter.Fill(formOrders.dataSet1.MELUZN);
            // With ascending MZN_IDX and increasing generator values, new rows and copies sort to
            // the end, which CopyObdevanZn relies on when it moves to the last row.
            formOrders.mELUZNBindingSource.Sort = "MZN_IDX ASC";
            formOrders.dgvMELUZN.DataSource = formOrders.mELUZNBindingSource;
            formOrders.MELUZNbindingNavigator.BindingSource = formOrders.mELUZNBindingSource;
            formOrders.formSettings.LoadGridSettings(12, formOrders.dgvMELUZN, false);
            formOrders.dgvMELUZN.ColumnHeadersVisible = true;
            formOrders.dgvMELUZN.MultiSelect = true;

            // Load Settings MELUAB
            formOrders.dgvMELUAB.ColumnHeadersVisible = false;
            formOrders.dgvMELUAB.DataSource = null;
            formOrders.mELUABTableAdapter.ClearBeforeFill = true;
            formOrders.mELUABBindingSource.DataSource = formOrders.dataSet1;
            formOrders.mELUABTableAdapter.Fill(formOrders.dataSet1.MELUAB);
            formOrders.dgvMELUAB.DataSource = formOrders.mELUABBindingSource;
            formOrders.MELUABbindingNavigator.BindingSource = formOrders.mELUABBindingSource;
            formOrders.formSettings.LoadGridSettings(13, formOrders.dgvMELUAB, false);
            formOrders.dgvMELUAB.ColumnHeadersVisible = true;
            formOrders.dgvMELUAB.MultiSelect = true;

            // Load Settings MELUDN
            formOrders.dgvMELUDN.ColumnHeadersVisible = false;
            formOrders.dgvMELUDN.DataSource = null;
            formOrders.mELUDNTableAdapter.ClearBeforeFill = true;
            // FillByObdevanOdprema fills MELUDN with its own query rather than Fill. The binding
            // source is then pointed at the ORDERS_MELUDN relation of oRDERSBindingSource, so the
            // grid shows only the MELUDN rows of the current order.
            formOrders.mELUDNTableAdapter.FillByObdevanOdprema(formOrders.dataSet1.MELUDN);
            formOrders.dgvMELUDN.DataSource = formOrders.mELUDNBindingSource;
            formOrders.MELUDNBindingNavigator.BindingSource = formOrders.mELUDNBindingSource;
            formOrders.mELUDNBindingSource.DataMember = "ORDERS_MELUDN";
            formOrders.mELUDNBindingSource.DataSource = formOrders.oRDERSBindingSource;
            formOrders.formSettings.LoadGridSettings(14, formOrders.dgvMELUDN, false);
            formOrders.dgvMELUDN.ColumnHeadersVisible = true;
            formOrders.dgvMELUDN.MultiSelect = true;

            // Load Settings MDN_ODPR_KOL
            VellavikGridView oPlanlesGridViewDummy = new VellavikGridView();
            // Settings slot 15 is loaded into a new grid that is never added to the form.
            formOrders.formSettings.LoadGridSettings(15, oPlanlesGridViewDummy, false);

            // These loops copy the header texts after LoadGridSettings, so ResetTimePriceZN shows
            // the configured captions; a column missing from the grid has no entry there.
            foreach (DataGridViewColumn column in formOrders.dgvMELUDN.Columns)
            {
                formOrders.columnNameMELUDN.Add(column.Name, column.HeaderText);
            }
            foreach (DataGridViewColumn column in formOrders.dgvMELUZN.Columns)
            {
                formOrders.columnNameMELUZN.Add(column.Name, column.HeaderText);
            }

            // Gumbi
            formOrders.btnObdevanOrderSave.Enabled = false;
            formOrders.btnSaveMELUZN.Enabled = false;

            formOrders.rbObdevanOrderDeu.Checked = true;
            formOrders.rbDeu.Checked = true;

            //  Hide buttons
            formOrders.btnAnaliza.Visible = false;
            //  Labels
            formOrders.lblSumMDN_TIMEValue.Text = "0";
            formOrders.lblSumMDN_PRICE_GENValue.Text = "0";
            formOrders.lblSumMZN_TIMEValue.Text = "0";
            formOrders.lblSumMZN_PRICE_GENValue.Text = "0";
            //  Tooltips
            formOrders.toolTipObdevanZNGenText.SetToolTip(formOrders.btnObdevanZNGenText, "Generiranje opisa - Slo");
            formOrders.toolTipObdevanZNGenDeuText.SetToolTip(formOrders.btnObdevanZNGenDeuText, "Generiranje opisa - Deu");
            formOrders.toolTipObdevanZnPrice.SetToolTip(formOrders.btnObdevanZnPrice, "Kopiraj ceno");

            formOrders.toolTipObdevanGenText.SetToolTip(formOrders.btnObdevanGenText, "Generiranje opisa - Slo");
            formOrders.toolTipObdevanGenDeuText.SetToolTip(formOrders.btnObdevanGenDeuText, "Generiranje opisa - Deu");
            formOrders.toolTipObdevanPrice.SetToolTip(formOrders.btnObdevanPrice, "Kopiraj ceno");

            formOrders.btnExport.Visible = formOrders.btnOrderMaterials.Visible = formOrders.btnTasks.Visible = false;

            // Customer loading comes last, after all grids are bound.
            LoadCustomer();
        }

        /// <summary>
        /// Opens its own Firebird connection and reads every customer ordered by CUST_KEY into
        /// dataTableCustomer.
        /// </summary>
        private void LoadCustomer()
        {
            using (FbConnection fbConnection = new FbConnection(MelbeMex.Global.DB.ConnectionString))
            {
                fbConnection.Open();
                using (FbCommand myCommand = new FbCommand(" SELECT CUST_KEY, CUST_NAME1  FROM CUSTOMERS  ORDER BY CUST_KEY ", fbConnection))
                {
                    using (FbDataReader myReader = myCommand.ExecuteReader())
                    {
                        // With no rows the previous table, or null, stays in place.
                        if (myReader.HasRows)
                        {
                            dataTableCustomer = new DataTable();
                            dataTableCustomer.Load(myReader);
                        }
                        myReader.Close();
                    }
                }
                fbConnection.Dispose();
            }

        }

        /// <summary>
        /// For each MDN_OR_KEY the query sums MDN_KOL and, per MELUDN row, the MOD_KOL in
        /// MELUODPREMA2 with the same order, position and MDN_PODBOJ. COALESCE turns a row with no
        /// MELUODPREMA2 entries into 0, so such a row still adds to MDN_KOL but not to
        /// MDN_ODPR_KOL.
        /// </summary>
        public void LoadObdevanDnOdprema()
        {
            using (FbConnection fbConnection = new FbConnection(MelbeMex.Global.DB.ConnectionString))
            {
                fbConnection.Open();
                using (FbCommand myCommand = new FbCommand(@"SELECT  MDN_OR_KEY,  
sum(MDN_KOL)  as MDN_KOL , 
sum(coalesce ((
select 
sum(MOD_KOL) 
from MELUODPREMA2 meluop 
	where 
	meluop.MOD_OR_KEY =  meludn.MDN_OR_KEY and
	meluop.MOD_POS_KEY = meludn.MDN_POS_KEY AND
	meluop.MOD_PODBOJ = meludn.MDN_PODBOJ),0)) as   MDN_ODPR_KOL
FROM MELUDN GROUP BY MDN_OR_KEY", fbConnection))
                {
                    using (FbDataReader myReader = myCommand.ExecuteReader())
                    {
                        // The table is created before the row check, so it is never null after
                        // this method even when the query is empty.
                        dataTableObdevanDnOdprema = new DataTable();
                        if (myReader.HasRows)
                        {
                            dataTableObdevanDnOdprema.Load(myReader);

                        }
                        myReader.Close();
                    }
                }
                fbConnection.Dispose();
            }

            // Rows from Load are Unchanged, so Delete only marks them and the loop can keep
            // iterating. The totals are compared as strings: an order with MDN_KOL 10 and
            // MDN_ODPR_KOL 10 is kept, while 10 against 7 is deleted.
            foreach (DataRow myRow in dataTableObdevanDnOdprema.Rows)
            {
                if (myRow["MDN_KOL"].ToString() != myRow["MDN_ODPR_KOL"].ToString())
                {
                    myRow.Delete();
                }
            }
            // AcceptChanges removes the marked rows, leaving only orders whose two totals match.
            dataTableObdevanDnOdprema.AcceptChanges();
        }


        /// <summary>
        /// Colours lookup-grid rows whose OR_KEY is among the matching orders in
        /// dataTableObdevanDnOdprema. That table must be loaded first; before LoadObdevanDnOdprema
        /// it is null.
        /// </summary>
        public void SetColorForCommonDataGridView(FormOrders formOrders)
        {
            string orderKey;
            foreach (DataGridViewRow dgvrow in formOrders.ucLookup1.dataGridView1.Rows)
            {
                orderKey = dgvrow.Cells["OR_KEY"].Value.ToString();
                // With no matching orders no row can be coloured, so the loop stops at once.
                if (dataTableObdevanDnOdprema.Rows.Count == 0)
                {
                    break;
                }

                // Single quotes in the key are doubled so that a key such as A'1 still forms a
                // valid filter expression.
                DataRow[] foundRows = dataTableObdevanDnOdprema.Select("MDN_OR_KEY = '" + orderKey.Replace("'", "''") + "'");
                // Rows not found keep their existing colours; nothing is reset here.
                if (foundRows != null && foundRows.Length > 0 && orderKey == foundRows[0]["MDN_OR_KEY"].ToString())
                {
                    dgvrow.DefaultCellStyle.BackColor = Color.LightGreen;
                    dgvrow.DefaultCellStyle.SelectionBackColor = Color.LightGreen;
                }
            }
        }
        #endregion

        #region Add and delete ObdevanZN

        /// <summary>
        /// Adds a MELUZN row only to the DataSet; the database write happens later in
        /// SaveObdevanZn, which the enabled save button leads to.
        /// </summary>
        public void NewObdevanZn(FormOrders formOrders)
        {
            try
            {
                formOrders.dgvMELUZN.SuspendLayout();
                // AddNew makes the new row current in the binding source, which the cast below
                // reads.
                formOrders.mELUZNBindingSource.AddNew();
                DataRowView currentMELUZNRow = (DataRowView)formOrders.mELUZNBindingSource.Current;
                if (currentMELUZNRow == null)
                {
                    return;
                }
                // The selected Obdevan tab decides MZN_PODBOJ. Vse and Krila both give 0, and any
                // other tab leaves the column unset.
                if (formOrders.tabControlObdevan.SelectedTab.Name == "tabPageObdevanVse" || formOrders.tabControlObdevan.SelectedTab.Name == "tabPageObdevanKrila")
                {
                    currentMELUZNRow["MZN_PODBOJ"] = 0;
                }
                else if (formOrders.tabControlObdevan.SelectedTab.Name == "tabPageObdevanPodboji")
                {
                    currentMELUZNRow["MZN_PODBOJ"] = 1;
                }
                else if (formOrders.tabControlObdevan.SelectedTab.Name == "tabPageObdevanObloge")
                {
                    currentMELUZNRow["MZN_PODBOJ"] = 2;
                }
                // Copies and new rows take the next generator value as their index.
                currentMELUZNRow["MZN_IDX"] = GetLastMZN_IDX();
                // The current cell is moved to MZN_CUST on the current row. The edit is started
                // and marked dirty so that EndEdit below commits the new row into dataSet1.MELUZN
                // rather than leaving it pending in the binding source.
                formOrders.dgvMELUZN.CurrentCell = formOrders.dgvMELUZN["MZN_CUST", formOrders.dgvMELUZN.CurrentCell.RowIndex];
                formOrders.dgvMELUZN.DataSource = formOrders.mELUZNBindingSource;
                formOrders.dgvMELUZN.Refresh();
                formOrders.dgvMELUZN.BeginEdit(true);
                formOrders.dgvMELUZN.NotifyCurrentCellDirty(true);
                formOrders.mELUZNBindingSource.EndEdit();
                formOrders.btnSaveMELUZN.Enabled = true;
                formOrders.dgvMELUZN.ResumeLayout();

                SetDataGridObdevanZnColor(formOrders);
            }
            catch (System.SystemException e)
            {
                MelbeMex.MessageBoxes.ShowErrorException(e);
            }
        }



        /// <summary>
        /// Each call consumes one generator value even when the row using it is never saved, so
        /// MZN_IDX values can have gaps.
        /// </summary>
        private int GetLastMZN_IDX()
        {
            int idx = 0;
            try
            {
                using (FbConnection fbConnection = new FbConnection(MelbeMex.Global.DB.ConnectionString))
                {
                    fbConnection.Open();
                    // GEN_ID with a step of 1 advances the generator and reads its new value.
                    // The method returns that value, so a generator at 41 gives 42. An empty
                    // result gives 0, and a failure shows the error and returns
                    // 0.
                    using (FbCommand myCommand = new FbCommand("SELECT GEN_ID(G$_MZN_IDX, 1) as MZN_IDX FROM RDB$DATABASE", fbConnection))
                    {
                        using (FbDataReader myReader = myCommand.ExecuteReader())
                        {
                            if (myReader.Read() && !string.IsNullOrEmpty(myReader["MZN_IDX"].ToString()))
                            {
                                idx = VelraLin.MtConvert.StrToInt(myReader["MZN_IDX"].ToString());
                            }
                            myReader.Close();
                        }
                    }
                    fbConnection.Dispose();
                }
            }
            catch (SystemException e)
            {
                MelbeMex.MessageBoxes.ShowErrorException(e);
                return 0;
            }

            return idx;
        }

        /// <summary>
        /// For every selected grid row, each table row with the same MZN_IDX is duplicated with a
        /// fresh MZN_IDX.
        /// </summary>
        public void CopyObdevanZn(FormOrders formOrders)
        {
            try
            {
                foreach (DataGridViewRow dgvRow in formOrders.dgvMELUZN.SelectedRows)
                {
                    // The cell value is put straight into the filter text, so the filter works on
                    // its numeric form.
                    foreach (DataRow dataRow in formOrders.dataSet1.MELUZN.Select("MZN_IDX = " + dgvRow.Cells["MZN_IDX"].Value))
                    {
                        DataSet1.MELUZNRow sourceRow = (DataSet1.MELUZNRow)dataRow;
                        DataSet1.MELUZNRow row = formOrders.dataSet1.MELUZN.NewMELUZNRow();
                        // ItemArray copies every column, including MZN_IDX, which is then
                        // overwritten so the copy does not share the source's index.
                        row.ItemArray = sourceRow.ItemArray;
                        row.MZN_IDX = (short)GetLastMZN_IDX();
                        formOrders.dataSet1.MELUZN.Rows.Add(row);
                    }
                }
                // Update on the whole table writes the copies together with any other pending
                // MELUZN changes, such as the MZN_SIR_K and MZN_VIS_K values SaveObdevanZn sets on
                // unsaved rows.
                formOrders.mELUZNTableAdapter.Update(formOrders.dataSet1.MELUZN);
                // Because the binding source is sorted by ascending MZN_IDX, the last position
                // holds the copy with the highest new index.
                formOrders.mELUZNBindingSource.MoveLast();
                SetDataGridObdevanZnColor(formOrders);
            }
            catch (System.SystemException e)
            {
                MelbeMex.MessageBoxes.ShowErrorException(e);
            }
        }

        /// <summary>
        /// Writes the selected MELUZN row, restoring the grid's cell, position and scroll
        /// afterwards. Before the write, it recomputes MZN_SIR_K and MZN_VIS_K on every grid row
        /// from MSF_COLOR.
        /// </summary>
        public void SaveObdevanZn(FormOrders formOrders)
        {
            try
            {
                DataRowView currentMELUZNRow = (DataRowView)formOrders.mELUZNBindingSource.Current;
                if (currentMELUZNRow == null)
                {
                    return;
                }

                // Cell, binding position and scroll offset are captured before Validate, EndEdit
                // or a refill can move them.
                int columnIndex = formOrders.dgvMELUZN.CurrentCell.ColumnIndex;
                int rowIndex = formOrders.dgvMELUZN.CurrentCell.RowIndex;
                int selectRowIndex = formOrders.mELUZNBindingSource.Position;
                int currentDisplayedRowIndex = formOrders.dgvMELUZN.FirstDisplayedScrollingRowIndex;

                formOrders.Validate();

                // The description is stored as UTF-8 bytes, which
                // mELUZNBindingSource_CurrentChanged decodes. An empty text box leaves the stored
                // MZN_DESC unchanged.
                byte[] desc = System.Text.Encoding.UTF8.GetBytes(formOrders.textMZN_DESC.Text);
                if (!string.IsNullOrEmpty(formOrders.textMZN_DESC.Text))
                {
                    currentMELUZNRow["MZN_DESC"] = desc;
                }

                // Preračun do steklcev, če je v steklu barva
                using (FbConnection fbConnection = new FbConnection(MelbeMex.Global.DB.ConnectionString))
                {
                    fbConnection.Open();
                    // Each row needs MZN_PODBOJ "0" and MZN_ZUNPROF "4" for a lookup; every other
                    // row gets 0 in both columns.
                    foreach (DataGridViewRow dgvRow in formOrders.dgvMELUZN.Rows)
                    {
                        if (dgvRow.Cells["MZN_PODBOJ"].Value.ToString() == "0" && dgvRow.Cells["MZN_ZUNPROF"].Value.ToString() == "4")
                        {
                            // ObdevanDataHelper.GetData reads MSF_COLOR for the row's MZN_NASADILA
                            // value over the shared connection, with "0" passed as its last string
                            // argument.
                            string color = ObdevanDataHelper.GetData(18, MtConvert.StrToInt(dgvRow.Cells["MZN_NASADILA"].Value.ToString()), "MSF_COLOR", "0", fbConnection);
                            // A value such as "1234" gives "12" for MZN_SIR_K and "34" for
                            // MZN_VIS_K. Anything shorter than four characters gives 0 to both.
                            if (color.Length >= 4)
                            {
                                dgvRow.Cells["MZN_SIR_K"].Value = color.Substring(0, 2);
                                dgvRow.Cells["MZN_VIS_K"].Value = color.Substring(2, 2);
                            }
                            else
                            {
                                dgvRow.Cells["MZN_SIR_K"].Value = 0;
                                dgvRow.Cells["MZN_VIS_K"].Value = 0;
                            }
                        }
                        else
                        {
                            dgvRow.Cells["MZN_SIR_K"].Value = 0;
                            dgvRow.Cells["MZN_VIS_K"].Value = 0;
                        }
                    }
                    fbConnection.Dispose();
                }

                try
                {
                    // The RowLeave, CurrentChanged and CellEnter handlers on FormOrders are
                    // detached so the commits below do not run them mid-save. The finally block
                    // attaches them again even when the write fails.
                    formOrders.dgvMELUZN.RowLeave -= new DataGridViewCellEventHandler(formOrders.dgvMELUZN_RowLeave);
                    formOrders.mELUZNBindingSource.CurrentChanged -= new EventHandler(formOrders.mELUZNBindingSource_CurrentChanged);
                    formOrders.dgvMELUZN.CellEnter -= new DataGridViewCellEventHandler(formOrders.dgvMELUZN_CellEnter);

                    formOrders.dgvMELUZN.EndEdit();
                    formOrders.mELUZNBindingSource.EndEdit();

                    // Only the first selected row goes to the database; values changed on other
                    // rows stay pending in dataSet1.MELUZN. With no selected row, the index
                    // throws, the finally block still runs, and the outer catch shows the error.
                    DataRow myRow = ((DataRowView)formOrders.dgvMELUZN.SelectedRows[0].DataBoundItem).Row;
                    formOrders.mELUZNTableAdapter.Update(myRow);

                    formOrders.btnSaveMELUZN.Enabled = false;
                }
                catch (DBConcurrencyException)
                {
                    // On a concurrency conflict the user is informed and MELUZN is reloaded;
                    // because ClearBeforeFill was set at load, local edits to the table are
                    // replaced by the database rows.
                    MessageBoxes.ShowInfo(GetDBConcurrencyExceptionMessage());
                    formOrders.mELUZNTableAdapter.Fill(formOrders.dataSet1.MELUZN);
                }
                finally
                {
                    formOrders.dgvMELUZN.RowLeave += new DataGridViewCellEventHandler(formOrders.dgvMELUZN_RowLeave);
                    formOrders.mELUZNBindingSource.CurrentChanged += new EventHandler(formOrders.mELUZNBindingSource_CurrentChanged);
                    formOrders.dgvMELUZN.CellEnter += new DataGridViewCellEventHandler(formOrders.dgvMELUZN_CellEnter);
                    // Position is restored after the handlers are reattached, and
                    // CalculateTimePriceZN is then called explicitly with the current MELUZN and
                    // order rows.
                    formOrders.mELUZNBindingSource.Position = selectRowIndex;

                    CalculateTimePriceZN(formOrders, (DataRowView)formOrders.mELUZNBindingSource.Current,
                        (DataRowView)formOrders.oRDERSBindingSource.Current);

                    if (listBox != null && !listBox.Visible)
                    {
                        listBox.Visible = false;
                    }

                    // The saved column and row indexes are reused, so after a refill they may
                    // point to a different record.
                    formOrders.dgvMELUZN.CurrentCell = formOrders.dgvMELUZN[columnIndex, rowIndex];
                    formOrders.dgvMELUZN.FirstDisplayedScrollingRowIndex = currentDisplayedRowIndex;
                    formOrders.btnSaveMELUZN.Enabled = false;
                    SetDataGridObdevanZnColor(formOrders);
                }
            }
            catch (System.SystemException e)
            {
                MelbeMex.MessageBoxes.ShowErrorException(e);
            }
        }

        /// <summary>
        /// After confirmation, the current row is marked deleted, the table is written and
        /// reloaded, and the position is restored.
        /// </summary>
        public void DeleteObdevanZn(FormOrders formOrders)
        {
            try
            {
                // Only a Yes answer continues; any other result leaves the data untouched.
                DialogResult res = MelbeMex.MessageBoxes.ShowDelete(null, null, null);
                if (res == DialogResult.Yes)
                {
                    // The navigator's binding source is mELUZNBindingSource, set in
                    // ObdevanOrdersLoad, so this removes the current MELUZN row.
                    formOrders.MELUZNbindingNavigator.BindingSource.RemoveCurrent();

                    // The position is read after the removal, so it refers to the row that moved
                    // into the deleted row's place.
                    int selectRowIndex = formOrders.mELUZNBindingSource.Position;
                    formOrders.Validate();
                    formOrders.mELUZNBindingSource.EndEdit();
                    // Update sends the deletion along with every other pending change in MELUZN.
                    formOrders.mELUZNTableAdapter.Update(formOrders.dataSet1.MELUZN);
                    // The refill replaces the local rows with the database state before the
                    // position is restored.
                    formOrders.mELUZNTableAdapter.Fill(formOrders.dataSet1.MELUZN);
                    formOrders.mELUZNBindingSource.Position = selectRowIndex;
                    SetDataGridObdevanZnColor(formOrders);
                }
            }
            catch (System.SystemException e)
            {
                MelbeMex.MessageBoxes.ShowErrorException(e);
            }
        }

        #endregion

        #region Obdevan OrderZN

        /// <summary>
        /// Runs when the current MELUZN row changes: labels and the description box are cleared
        /// first so that a null row leaves them empty.
        /// </summary>
        public void mELUZNBindingSource_CurrentChanged(FormOrders formOrders)
        {
            try
            {
                // This clears the label values before anything can return early.
                ResetTimePriceZN(formOrders);

                formOrders.textMZN_DESC.Text = string.Empty;

                DataRowView currentMELUZNRow = (DataRowView)formOrders.mELUZNBindingSource.Current;
                if (currentMELUZNRow == null)
                {
                    return;
                }

                // A DBNull description gives an empty string here and is skipped. Otherwise the
                // bytes are decoded as UTF-8, matching how SaveObdevanZn stores them.
                if (!string.IsNullOrEmpty(currentMELUZNRow["MZN_DESC"].ToString()))
                {
                    byte[] data = (byte[])currentMELUZNRow["MZN_DESC"];
                    formOrders.textMZN_DESC.Text = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
                }

                // Without a current order row, time and price stay cleared even though the
                // description has been shown.
                DataRowView currentDataRow = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (currentDataRow == null)
                {
                    return;
                }
                CalculateTimePriceZN(formOrders, currentMELUZNRow, currentDataRow);
            }
            catch (System.SystemException e)
            {
                MelbeMex.MessageBoxes.ShowErrorException(e);
            }
        }

        /// <summary>
        /// Puts each MELUZN column's header caption on its label and clears the matching time and
        /// price values. It does nothing until ObdevanOrdersLoad has filled columnNameMELUZN.
        /// </summary>
        public void ResetTimePriceZN(FormOrders formOrders)
        {
            if (formOrders.columnNameMELUZN.Count > 0)
            {
                // Each lookup expects dgvMELUZN to have a column with that name, as recorded at
                // load.
                formOrders.lblKolekcijaZN.Text = formOrders.columnNameMELUZN["MZN_KOLEKCIJA"];
                formOrders.lblKolekcijaTimeValueZN.Text = string.Empty;
                formOrders.lblKolekcijaPriceValueZN.Text = string.Empty;
                formOrders.lblProfilZN.Text = formOrders.columnNameMELUZN["MZN_PROFIL"];
                formOrders.lblProfilTimeValueZN.Text = string.Empty;
                formOrders.lblProfilPriceValueZN.Text = string.Empty;
                formOrders.lblVrstaLesaZN.Text = formOrders.columnNameMELUZN["MZN_LES"];
                formOrders.lblVrstaLesaTimeValueZN.Text = string.Empty;
                formOrders.lblVrstaLesaPriceValueZN.Text = string.Empty;
                formOrders.lblTipZN.Text = formOrders.columnNameMELUZN["MZN_TIP"];
                formOrders.lblTipTimeValueZN.Text = string.Empty;
                formOrders.lblTipPriceValueZN.Text = string.Empty;

                formOrders.lblOdpiranjeZN.Text = formOrders.columnNameMELUZN["MZN_ODPIRANJE"];
                formOrders.lblOdpiranjeTimeValueZN.Text = string.Empty;
                formOrders.lblOdpiranjePriceValueZN.Text = string.Empty;
                formOrders.lblNormaZN.Text = formOrders.columnNameMELUZN["MZN_NORMA"];
                formOrders.lblNormaTimeValueZN.Text = string.Empty;
                formOrders.lblNormaPriceValueZN.Text = string.Empty;
                formOrders.lblModelZN.Text = formOrders.columnNameMELUZN["MZN_MODEL"];
                formOrders.lblModelTimeValueZN.Text = string.Empty;
                formOrders.lblModelPriceValueZN.Text = string.Empty;
                formOrders.lblKrizZN.Text = formOrders.columnNameMELUZN["MZN_KRIZI"];
                formOrders.lblKrizTimeValueZN.Text = string.Empty;
                formOrders.lblKrizPriceValueZN.Text = string.Empty;
                formOrders.lblKrtacenoZN.Text = formOrders.columnNameMELUZN["MZN_KRTACENO"];
                formOrders.lblKrtacenoTimeValueZN.Text = string.Empty;
                formOrders.lblKrtacenoPriceValueZN.Text = string.Empty;
                formOrders.lblLuzenjeZN.Text = formOrders.columnNameMELUZN["MZN_LUZENJE"];
                formOrders.lblLuzenjeTimeValueZN.Text = string.Empty;
                formOrders.lblLuzenjePriceValueZN.Text = string.Empty;
                formOrders.lblPovrsinskaZN.Text = formOrders.columnNameMELUZN["MZN_POVRSINSKA"];
                formOrders.lblPovrsinskaTimeValueZN.Text = string.Empty;
                formOrders.lblPovrsinskaPriceValueZN.Text = string.Empty;
                formOrders.lblLetveZN.Text = formOrders.columnNameMELUZN["MZN_LETVE"];
                formOrders.lblLetveTimeValueZN.Text = string.Empty;
                formOrders.lblLetvePriceValueZN.Text = string.Empty;
                formOrders.lblRezkanjeZN.Text = formOrders.columnNameMELUZN["MZN_REZKANJE"];
                formOrders.lblRezkanjeTimeValueZN.Text = string.Empty;
                formOrders.lblRezkanjePriceValueZN.Text = string.Empty;
                formOrders.lblProfilZZN.Text = formOrders.columnNameMELUZN["MZN_ZUNPROF"];
                formOrders.lblProfilZTimeValueZN.Text = string.Empty;
                formOrders.lblProfilZPriceValueZN.Text = string.Empty;

                formOrders.lblKljucavnicaZN.Text = formOrders.columnNameMELUZN["MZN_KLJUCAV"];
                formOrders.lblKljucavnicaTimeValueZN.Text = string.Empty;
                formOrders.lblKljucavnicaPriceValueZN.Text = string.Empty;
                formOrders.lblNasadilaZN.Text = formOrders.columnNameMELUZN["MZN_NASADILA"];
                formOrders.lblNasadilaTimeValueZN.Text = string.Empty;
                formOrders.lblNasadilaPriceValueZN.Text = string.Empty;
                formOrders.lblStekloZN.Text = formOrders.columnNameMELUZN["MZN_STEKLO"];
                formOrders.lblStekloTimeValueZN.Text = string.Empty;
                formOrders.lblStekloPriceValueZN.Text = string.Empty;
                formOrders.lblSamozapiraloZN.Text = formOrders.columnNameMELUZN["MZN_SAMOZAP"];
                formOrders.lblSamozapiraloTimeValueZN.Text = string.Empty;
                formOrders.lblSamozapiraloPriceValueZN.Text = string.Empty;
                formOrders.lblTalnoZapiraloZN.Text = formOrders.columnNameMELUZN["MZN_TALNOZAP"];
                formOrders.lblTalnoZapiraloTimeValueZN.Text = string.Empty;
                formOrders.lblTalnoZapiraloPriceValueZN.Text = string.Empty;
                formOrders.lblSestavZN.Text = formOrders.columnNameMELUZN["MZN_SESTAVA"];
                formOrders.lblSestavTimeValueZN.Text = string.Empty;
                formOrders.lblSestavPriceValueZN.Text = string.Empty;

                // These three captions are fixed text rather than grid headers.
                formOrders.lblCenaDebGlobZN.Text = "Cena deb / glob";
                formOrders.lblCenaDebGlobTimeValueZN.Text = string.Empty;
                formOrders.lblCenaDebGlobPriceValueZN.Text = string.Empty;
                formOrders.lblDodatekZN.Text = "Dodatek";
                formOrders.lblDodatekTimeValueZN.Text = string.Empty;
                formOrders.lblDodatekValueZN.Text = string.Empty;
                formOrders.lblOpomba1ZN.Text = "Opomba1:";
                formOrders.lblOpomba1TimeValueZN.Text = string.Empty;
                formOrders.lblOpomba1ValueZN.Text = string.Empty;
                // The position and overall sums are cleared to empty text, not to the "0" set at
                // load.
                formOrders.lblSumPosMZN_TIMEValue.Text = string.Empty;
                formOrders.lblSumPosMZN_PRICE_GENValue.Text = string.Empty;
                formOrders.lblSumMZN_TIMEValue.Text = string.Empty;
                formOrders.lblSumMZN_PRICE_GENValue.Text = string.Empty;
            }
        }
        #endregion

    }
}
