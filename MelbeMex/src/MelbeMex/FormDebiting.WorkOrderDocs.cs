/*
 * Keeps material documents in a Firebird database in step with a Windows Forms screen. It adds a
 * document's line quantities to per-material stock in MATSTOCK, loads the list of MD_TYPE 5
 * documents and the selected document's lines into grids, and shows totals and stock figures.
 * FillDgv2 creates the binding source whose Position picks the document. FillDgv2Line then
 * rebuilds the shared table dt through createTable, fills it, binds it to dgvMATERIALDOCLINE2 and
 * calls CalculateStockDebiting2, which writes stock figures into that grid's rows. Methods here
 * that run queries open their own connection from Global.DB.ConnectionString, except
 * UpdateQuantityInMatStockActivation, which uses the caller's connection.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using static System.String;

namespace MelbeMex
{
    public partial class FormDebiting : Form
    {
        /// <summary>
        /// Update in Insert to Matstock
        /// </summary>
        private void InsertToMatStockAdd(String MD_ID)
        {
            // The reader is closed explicitly after the loop, and the connection is disposed by
            // its using block, including when an exception is caught below.
            FbCommand cmd = null;
            FbDataReader dr = null;
            try
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    // This one list builds both the INSERT column clause and its @ placeholders,
                    // so the ParametriSql names added below must match these names exactly.
                    var columns = new List<string> { "MST_MAT_KEY", "MST_QTY" };

                    string sqlInsert = "INSERT INTO MATSTOCK ( " + string.Join(",", columns) + " )";
                    // Worked example: Join gives "MST_MAT_KEY,MST_QTY", Replace turns each comma
                    // into ",@", and the leading "@" covers the first name, giving " VALUES (
                    // @MST_MAT_KEY,@MST_QTY )".
                    string sqlValues = " VALUES ( @" + string.Join(",", columns).Replace(",", ",@") + " )";
                    connect.Open();

                    // MD_ID is passed through StrToInt before it is appended, so only the
                    // resulting number goes into the SQL text. The lines are read in MDL_IDX
                    // order.
                    cmd = new FbCommand(" SELECT * FROM MATERIALDOCLINE  WHERE MDL_MD_ID = " + MD_ID.StrToInt() + " ORDER BY MDL_IDX", connect);
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // A line is processed only when its material key reads as non-empty text.
                        // A DBNull key gives "" from ToString, so lines without a material are
                        // skipped.
                        if (dr["MDL_IDX"].ToString() != null && dr["MDL_MAT_KEY"].ToString() != "")
                        {
                            // When ExistMaterialInMatStock returns false, a new MATSTOCK row is
                            // inserted with this line's quantity. Otherwise the quantity is added
                            // to the stored one by UpdateQuantityInMatStockActivation.
                            if (!MaterialHelper.ExistMaterialInMatStock(dr["MDL_MAT_KEY"].ToString(), connect))
                            {
                                CollectionParametersSql parameters = new CollectionParametersSql();

                                parameters.Add(new ParametriSql("MST_MAT_KEY", dr["MDL_MAT_KEY"].ToString()));

                                double quantity = dr["MDL_QTY"].ToString().StrToFloatCC();

                                parameters.Add(new ParametriSql("MST_QTY", quantity));

                                SqlFunc.ExecuteCmdSqlWithConnect(sqlInsert + sqlValues, parameters, connect);
                            }
                            else
                            {
                                // The same open connection is passed on while this reader is still
                                // open. The update therefore never opens a connection of its own
                                // here.
                                UpdateQuantityInMatStockActivation(dr["MDL_MAT_KEY"].ToString(), dr["MDL_QTY"].ToString().StrToFloatCC(), connect);
                            }
                        }
                    }

                    dr.Close();
                }
            }
            catch (SystemException exception)
            {
                // A SystemException ends the loop at the failing line and is only shown to the
                // user. This method does not undo the lines it processed before the failure.
                MessageBoxes.ShowErrorException(exception);
            }
        }

        /// <summary>
        /// Reads the stored MST_QTY for the key, adds quantity, rounds the sum to three decimals
        /// and writes it back. If no row matches, the read leaves 0 and the UPDATE changes nothing.
        /// Example: a stored 10.25 plus 2.1234 gives 12.3734, which is written as 12.373.
        /// </summary>
        private void UpdateQuantityInMatStockActivation(string mstMatKey, double quantity, FbConnection connect)
        {
            try
            {
                #region Connect

                // The connection is opened only when it is closed. A connection passed in already
                // open is used as it is and is never closed here.
                if (connect.State == System.Data.ConnectionState.Closed)
                {
                    connect.Open();
                }

                #endregion

                #region Database

                double matStockQuantity = 0;

                using (FbCommand cmd = new FbCommand("SELECT MST_QTY FROM MATSTOCK WHERE MST_MAT_KEY = @MST_MAT_KEY", connect))
                {
                    cmd.Parameters.AddWithValue("@MST_MAT_KEY", mstMatKey);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            matStockQuantity = dr["MST_QTY"].ToString().StrToFloatCC();
                        }
                        dr.Close();
                    }
                }

                CollectionParametersSql parameters = new CollectionParametersSql();
                // Rounding happens after the addition, so repeated updates cannot build up more
                // than three decimals in the stored value.
                parameters.Add(new ParametriSql("MST_QTY", System.Math.Round(matStockQuantity + quantity, 3)));
                parameters.Add(new ParametriSql("MST_MAT_KEY", mstMatKey));
                SqlFunc.ExecuteCmdSqlWithConnect("UPDATE MATSTOCK SET MST_QTY = @MST_QTY WHERE MST_MAT_KEY = @MST_MAT_KEY", parameters, connect);

                #endregion

            }
            catch (SystemException e)
            {
                MessageBoxes.ShowErrorException(e);
            }
        }

        /// <summary>
        /// Paints a document row red when its MD_STATUS converts to 0. A null cell value also
        /// converts to 0. A DBNull value makes Convert throw an InvalidCastException, which is
        /// caught and shown.
        /// </summary>
        private void dgvMATERIALDOC_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(dgvMATERIALDOC.Rows[e.RowIndex].Cells["MD_STATUS"].Value) == 0)
                {
                    dgvMATERIALDOC.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// The using block disposes the modal form once ShowDialog returns.
        /// </summary>
        private void btnPrintDebiting_Click(object sender, EventArgs e)
        {
            using (FormPrintMaterialsByTime form = new FormPrintMaterialsByTime(SettingsData.DocNumberTypes.Razknjizba))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Sums the MDL_VALUE cells of dgvMATERIALDOCLINE and shows the sum with N2 in the current
        /// culture, followed by a space and CompanyCurrency. Example: 1200.5 and 34 give "1,234.50"
        /// under an English culture.
        /// </summary>
        private void CalculateTotal()
        {
            try
            {
                double total = 0;
                // Over a copy: reading a shared row's cells unshares it, which under Mono
                // changes the collection being enumerated.
                foreach (DataGridViewRow row in dgvMATERIALDOCLINE.Rows.Cast<DataGridViewRow>().ToList())
                {
                    // Null cells and cells whose text is empty are skipped. DBNull gives "" from
                    // ToString, so it is skipped as well.
                    if (row.Cells["MDL_VALUE"].Value != null && row.Cells["MDL_VALUE"].Value.ToString() != "")
                        total += row.Cells["MDL_VALUE"].Value.ToString().StrToFloatCC();
                }
                lblTotal.Text = string.Format("{0:N2}", total) + " " + CompanyCurrency;
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Returns COMP_CURRENCY from the first row the query yields, or an empty string when
        /// COMPANY has no rows. There is no catch here, so connection or query errors reach the
        /// caller.
        /// </summary>
        private string GetCurrenyFromCompany()
        {
            string strValueToReturn = Empty;
            using (FbConnection FbConnection = new FbConnection(Global.DB.ConnectionString))
            {
                FbConnection.Open();
                using (FbCommand FbCommand = new FbCommand("SELECT COMP_CURRENCY FROM COMPANY", FbConnection))
                {
                    using (FbDataReader dr = FbCommand.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            strValueToReturn = dr["COMP_CURRENCY"].ToString();
                        }
                        dr.Close();
                    }
                }
                FbConnection.Dispose();
            }
            return strValueToReturn;
        }

        /// <summary>
        /// Recomputes the total each time the bound document position moves.
        /// </summary>
        private void mATERIALDOCBindingSource_PositionChanged(object sender, EventArgs e)
        {
            CalculateTotal();
        }

        /// <summary>
        /// Runs the import. When Import returns true, it reloads the document grid, selects the row
        /// whose MD_KEY2 equals message2, and loads that document's lines.
        /// </summary>
        private void btnInsertMatOrder_Click(object sender, EventArgs e)
        {
            try
            {
                String message1 = Empty;
                String message2 = Empty;
                if (ImportMaterialsOrders.Import("-99", progressBar1, 0, ImportTypeMaterialsOrders.MatDelNaloga, ref message1, ref message2))
                {
                    // FillDgv2 replaces bindingSourceMATERIALDOC with a new instance, so the
                    // Position set in the loop applies to the new source.
                    FillDgv2(false);

                    // rowIndex is incremented for every row, including rows with a null key, so it
                    // stays equal to the grid row index that is used both for selection and for
                    // Position.
                    int rowIndex = 0;
                    foreach (DataGridViewRow row in dgvMATERIALDOC2.Rows)
                    {
                        if (row.Cells["MD_KEY2"].Value != null)
                        {
                            if (row.Cells["MD_KEY2"].Value.ToString() == message2)
                            {
                                // Rows before the match have already been deselected. Rows after
                                // it are left untouched because the loop stops here.
                                dgvMATERIALDOC2.Rows[rowIndex].Selected = true;
                                bindingSourceMATERIALDOC.Position = rowIndex;
                                break;
                            }
                            else
                                dgvMATERIALDOC2.Rows[rowIndex].Selected = false;
                        }
                        rowIndex++;
                    }

                    // The tabs are rebuilt before the lines are reloaded. FillDgv2Line reads the
                    // position chosen above.
                    tabControl3.TabPages.Clear();
                    AddTab(5);
                    FillDgv2Line(true);
                    
                    // The tab selection handler is called directly with a null sender and null
                    // event arguments.
                    tabControl4_Selected(null, null); 
                }
            }
            catch (SystemException exc) { MessageBoxes.ShowErrorException(exc); }
            finally
            {
                // This runs whether the import succeeds, returns false or throws. It attaches the
                // handler to whichever BindingSource instance is current at that moment.
                bindingSourceMATERIALDOC.PositionChanged += BindingSourceMATERIALDOC_PositionChanged;
            }
        }

        /// <summary>
        /// Prepise datagridview2 z vrstnim redom iz baze.
        /// </summary>
        private void FillDgv2(bool selChange = false, string MdlOrderNr = null)
        {
            // Loads the MD_TYPE 5 documents ordered by MD_KEY into a new DataSet and binds them
            // through a new BindingSource to dgvMATERIALDOC2 and the navigator. When MdlOrderNr is
            // given, only the document whose MD_KEY equals it is loaded.
            try
            {
                using (FbConnection FbConnection = new FbConnection(Global.DB.ConnectionString))
                {
                    FbConnection.Open();
                    String strSQL1 = " SELECT MD_TYPE, MD_KEY, MD_DATE, MD_TEXT,  MD_STATUS, MD_ID  FROM MATERIALDOC ";
                    String strSqlWhere = " WHERE MD_TYPE = 5";

                    // The same null-or-empty test decides both the extra WHERE term and the
                    // parameter, which keeps the placeholder and its value in step.
                    if (!IsNullOrEmpty(MdlOrderNr))
                        strSqlWhere += " AND  MD_KEY = @MD_KEY";

                    String strSqlOrder = " ORDER BY MD_KEY ";
                    strSQL1 += strSqlWhere + strSqlOrder;
                    FbDataAdapter FbDataAdapter1 = new FbDataAdapter(strSQL1, FbConnection);
                    if (!IsNullOrEmpty(MdlOrderNr))
                        FbDataAdapter1.SelectCommand.Parameters.AddWithValue("@MD_KEY", MdlOrderNr);
                    System.Data.DataSet DataSet1 = new System.Data.DataSet();
                    FbDataAdapter1.Fill(DataSet1, "MATERIALDOC");
                    // Every call creates a new BindingSource. Handlers attached to the previous
                    // instance do not carry over to the new one.
                    bindingSourceMATERIALDOC = new BindingSource { DataSource = DataSet1.Tables["MATERIALDOC"] };
                    dgvMATERIALDOC2.DataSource = bindingSourceMATERIALDOC;
                    bindingNavigatorMatOrder.BindingSource = bindingSourceMATERIALDOC;
                    formSettings.LoadGridSettings(2, dgvMATERIALDOC2, false);
                    FbConnection.Dispose();
                    // With selChange set, the lines of the new current position are loaded right
                    // away.
                    if (selChange)
                    {
                        FillDgv2Line(true);
                    }
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        private void BindingSourceMATERIALDOC_PositionChanged(object sender, EventArgs e)
        {
            FillDgv2Line(true);
        }

        /// <summary>
        /// Defines typed columns in dt before it is filled. When Fill matches query columns to
        /// these by name, they keep the types given here. Query columns not listed here are added
        /// by Fill with the types of the result. MST_QTY1 is declared Decimal so that the sums
        /// written later go into a decimal column.
        /// </summary>
        private void createTable()
        {
            System.Data.DataColumn column = new System.Data.DataColumn("MDL_ID", System.Type.GetType("System.Int32"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY", System.Type.GetType("System.String"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_QTY", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_DISC1", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_DISC2", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_DISC3", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_DISC4", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_PRICE", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_IDX", System.Type.GetType("System.Int32"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_ORDER_NR", System.Type.GetType("System.String"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_KONTO", System.Type.GetType("System.Int32"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MDL_MD_ID", System.Type.GetType("System.Int32"));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("MST_QTY1", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(column);
        }


        private void FillDgv2Line(bool saveSettings)
        {
            try
            {
                // Shows the wait cursor until the finally block restores it, including after the
                // early return and after errors.
                this.Cursor = Cursors.WaitCursor;

                // With no current cell, dt loses both its rows and its columns and nothing is
                // loaded.
                if (dgvMATERIALDOC2.CurrentCell == null)
                {
                    dt.Clear();
                    dt.Columns.Clear();
                    return;
                }
                // The document row is taken from the binding position, not from CurrentCell.
                DataGridViewRow row =  dgvMATERIALDOC2.Rows[bindingSourceMATERIALDOC.Position];

                int MDL_ID = row.Cells["MD_ID2"].Value.ToString().StrToInt();
                // The document's key, read as an int, is matched in the second query against
                // MDL_ORDER_NR on lines of MD_TYPE 3 documents.
                int MdlOrderNr = row.Cells["MD_KEY2"].Value.ToString().StrToInt();
                string date = row.Cells["dataGridViewTextBoxColumn3_MD_DATE"].Value.ToString();

                using (FbConnection FbConnection = new FbConnection(Global.DB.ConnectionString))
                {
                    FbConnection.Open();

                    // One row per line of the document. The unit comes from MATSUPP when
                    // MDL_MAT_SUPP_NR is set, and from MATERIALS otherwise. MST_QTY is 'N/A' when
                    // no MATSTOCK row joins. MST_QTY1 starts at 0. The LEFT joins keep lines whose
                    // material or stock row is missing.
                    String strSql1 = @" SELECT  MATERIALDOCLINE.MDL_IDX,  MATERIALDOCLINE.MDL_MAT_KEY,  MATERIALS.MAT_KEY2,  MATERIALS.MAT_DESC , MATERIALDOCLINE.MDL_QTY ,  CASE WHEN MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NOT NULL THEN  (SELECT MS_O_UN  FROM      MATSUPP  WHERE   MATSUPP.MS_MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY  AND MATSUPP.MS_SUPP_KEY = MATERIALDOC.MD_SUPP AND   MATSUPP.MS_SUPP_NR = MATERIALDOCLINE.MDL_MAT_SUPP_NR)   WHEN MATERIALDOCLINE.MDL_MAT_SUPP_NR IS NULL THEN  (SELECT MAT_O_UN  FROM      MATERIALS  WHERE   MATERIALS.MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY) END AS MDL_MAT_O_UN,  MATERIALDOCLINE.MDL_PRICE,  MATERIALDOCLINE.MDL_DISC1,  MATERIALDOCLINE.MDL_DISC2,  MATERIALDOCLINE.MDL_DISC3,  MATERIALDOCLINE.MDL_DISC4,  MATERIALDOCLINE.MDL_PRICE_DISC,  MATERIALDOCLINE.MDL_VALUE,  CASE  WHEN MATSTOCK.MST_QTY IS NULL  THEN 'N/A'  WHEN MATSTOCK.MST_QTY IS NOT NULL  THEN MATSTOCK.MST_QTY  END as MST_QTY,  0 as MST_QTY1,  MATERIALDOCLINE.MDL_ORDER_NR ,  MATERIALDOCLINE.MDL_DATE,  MATERIALDOCLINE.MDL_KONTO,  MATERIALDOCLINE.MDL_MD_ID,  MATERIALDOCLINE.MDL_ID,  MATERIALDOCLINE.MDL_MAT_SUPP_NR,  MATERIALDOC.MD_STATUS AS MDL_STATUS,  MATERIALDOC.MD_TYPE AS MDL_TYPE  FROM MATERIALDOCLINE LEFT OUTER JOIN  MATERIALS ON MATERIALDOCLINE.MDL_MAT_KEY = MATERIALS.MAT_KEY INNER JOIN  MATERIALDOC ON MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID LEFT OUTER JOIN  MATSTOCK ON MATERIALDOCLINE.MDL_MAT_KEY = MATSTOCK.MST_MAT_KEY  WHERE MATERIALDOCLINE.MDL_MD_ID = '" + MDL_ID + "' AND MATERIALDOC.MD_TYPE = 5  ORDER BY MATERIALDOCLINE.MDL_IDX ";

                    // Sums quantities per material across the lines of MD_TYPE 3 documents that
                    // carry this order number. The command runs only after dt has been filled.
                    System.Data.IDbCommand command = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT a.MDL_MAT_KEY, sum(a.MDL_QTY) as MDL_QTY1  FROM MATERIALDOCLINE a  INNER JOIN MATERIALDOC b ON b.MD_ID = a.MDL_MD_ID  WHERE a.MDL_ORDER_NR = '" + MdlOrderNr + "' AND b.MD_TYPE = 3  GROUP BY 1 ", FbConnection);

                    // The columns are removed before createTable runs, because adding a column
                    // name that is already present throws a DuplicateNameException.
                    dt.Clear(); dt.Columns.Clear();
                    createTable();
                    FbDataAdapter FbDataAdapter1 = new FbDataAdapter(strSql1, FbConnection);
                    FbDataAdapter1.Fill(dt);

                    using (FbDataReader DataReader1 = (FbDataReader)command.ExecuteReader())
                    {
                        while (DataReader1.Read())
                        {
                            // Every row in dt with the summed material's key gets that sum in
                            // MST_QTY1. Materials with no row in dt are ignored, and rows with no
                            // match keep 0.
                            foreach (var item in dt.Select("MDL_MAT_KEY= '" + DataReader1["MDL_MAT_KEY"].ToString() + "'"))
                                item["MST_QTY1"] = DataReader1["MDL_QTY1"].ToString().StrToFloatCC();

                        }
                        DataReader1.Close();
                    }

                    // Headers stay hidden while the data source and the grid settings are applied,
                    // and are shown again afterwards. The grid is bound anew, so its columns take
                    // the fields the table was rebuilt with.
                    dgvMATERIALDOCLINE2.ColumnHeadersVisible = false;
                    dgvMATERIALDOCLINE2.DataSource = null;
                    dgvMATERIALDOCLINE2.DataSource = dt;
                    CalculateStockDebiting2(date);
                    // AcceptChanges runs after the MST_QTY1 writes and the stock calculation, so
                    // those computed values do not leave rows marked as modified.
                    dt.AcceptChanges();

                    if (saveSettings)
                    {
                        formSettings.LoadGridSettings(3, dgvMATERIALDOCLINE2, false);
                    }
                    dgvMATERIALDOCLINE2.MultiSelect = true;
                    dgvMATERIALDOCLINE2.ColumnHeadersVisible = true;
                    FbConnection.Dispose();
                }

                // The save button is disabled only after a successful reload. This line is not
                // reached when an exception is caught.
                btnSaveMatDoc2.Enabled = false;
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Stanje kosov materiala na izbrani datum razknjizbe
        /// </summary>
        private void CalculateStockDebiting2(string date)
        {
            try
            {
                // An empty or whitespace date leaves the stock cells as the query filled them.
                if (date.Trim() == String.Empty)
                    return;

                // Convert.ToDateTime parses the grid text using the current culture.
                DateTime debitingDate = Convert.ToDateTime(date.Trim());
                string dateStart = debitingDate.Year + "-01-01";
                // Both bounds are zero-padded text. Example: a debiting date on the 5th of the 3rd
                // month gives "<year>-01-01" and "<year>-03-05", so the sums below cover that year
                // up to and including the debiting day.
                string dateEnd = debitingDate.Year + "-" + debitingDate.Month.ToString().PadLeft(2, '0') + "-" + debitingDate.Day.ToString().PadLeft(2, '0');

                string wherePart = String.Empty;
                List<string> materialKeys = new List<string>();

                using (FbConnection FbConnection = new FbConnection(Global.DB.ConnectionString))
                {
                    FbConnection.Open();
                    // Builds one parameter per row that has a key: three keyed rows give
                    // "@MAT0,@MAT1,@MAT2". The parameters are numbered from materialKeys.Count, so
                    // each name matches the index used when the values are bound.
                    foreach (DataGridViewRow row in dgvMATERIALDOCLINE2.Rows)
                    {
                        if (row.Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value != null)
                        {
                            string parameterName = "@MAT" + materialKeys.Count;
                            materialKeys.Add(row.Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value.ToString());
                            if (String.IsNullOrEmpty(wherePart))
                                wherePart = parameterName;
                            else
                                wherePart += "," + parameterName;
                        }
                    }

                    // When no row has a key, neither query runs and the grid keeps its loaded
                    // values.
                    if (!String.IsNullOrEmpty(wherePart))
                    {
                        DataTable dt1 = new DataTable();
                        DataTable dt2 = new DataTable();

                        // First sum: quantities per material on MD_TYPE 0 or 1 documents with
                        // MD_STATUS 1 or 2, dated within the range.
                        using (FbCommand cmd = new FbCommand(" SELECT MATERIALDOCLINE.MDL_MAT_KEY, sum(MDL_QTY) as MDL_QTY" +
                                                                 " FROM MATERIALDOC" +
                                                                 " INNER JOIN" +
                                                                 " MATERIALDOCLINE ON (MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID)" +
                                                                 " WHERE (MATERIALDOC.MD_TYPE = 0 OR MATERIALDOC.MD_TYPE = 1) AND" +
                                                                 " (MATERIALDOC.MD_STATUS = 1 OR MATERIALDOC.MD_STATUS = 2) AND" +
                                                                 " (MATERIALDOC.MD_DATE BETWEEN '" + dateStart + "' AND '" + dateEnd + "') AND" +
                                                                 " MATERIALDOCLINE.MDL_MAT_KEY IN (" + wherePart + ")" +
                                                                 " GROUP BY MATERIALDOCLINE.MDL_MAT_KEY ", FbConnection))
                        {
                            // The values are bound in list order, which matches the numbering used
                            // to build wherePart.
                            for (int index = 0; index < materialKeys.Count; index++)
                                cmd.Parameters.AddWithValue("@MAT" + index, materialKeys[index]);

                            using (FbDataReader dr = cmd.ExecuteReader())
                            {
                                dt1.Load(dr);
                                dr.Close();
                            }
                        }


                        // Second sum: quantities per material on MD_TYPE 3 documents with
                        // MD_STATUS 1 in the same date range. This sum is subtracted from the
                        // first.
                        using (FbCommand cmd = new FbCommand(" SELECT MATERIALDOCLINE.MDL_MAT_KEY," +
                                                " sum(MDL_QTY) as MDL_QTY" +
                                                " FROM MATERIALDOC" +
                                                " INNER JOIN" +
                                                " MATERIALDOCLINE ON (MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID)" +
                                                " WHERE (MATERIALDOC.MD_TYPE = 3) AND MATERIALDOC.MD_STATUS = 1 AND" +
                                                " (MATERIALDOC.MD_DATE BETWEEN '" + dateStart + "' AND '" + dateEnd + "') AND" +
                                                " MATERIALDOCLINE.MDL_MAT_KEY IN (" + wherePart + ")" +
                                                " GROUP BY MATERIALDOCLINE.MDL_MAT_KEY ", FbConnection))
                        {
                            for (int index = 0; index < materialKeys.Count; index++)
                                cmd.Parameters.AddWithValue("@MAT" + index, materialKeys[index]);

                            using (FbDataReader dr = cmd.ExecuteReader())
                            {
                                dt2.Load(dr);
                                dr.Close();
                            }
                        }

                        // For each row with a key, stock is the first sum minus the second, and a
                        // missing sum counts as 0. Example: 50 and 12 give 38, while 5 and 8 give
                        // -3, which is shown as "N/A". A key found in neither result shows 0.
                        foreach (DataGridViewRow row in dgvMATERIALDOCLINE2.Rows)
                        {
                            double quantityStart = 0;
                            double quantitySub = 0;
                            double quantity = 0;

                            if (row.Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value != null)
                            {
                                DataRow[] dtRows1 = dt1.Select("MDL_MAT_KEY = '" + row.Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value.ToString() + "'");
                                DataRow[] dtRows2 = dt2.Select("MDL_MAT_KEY = '" + row.Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value.ToString() + "'");

                                if (dtRows1.Length > 0)
                                {
                                    // ItemArray[1] is the summed MDL_QTY, the second column of the
                                    // query's select list.
                                    quantityStart = dtRows1[0].ItemArray[1].ToString().StrToFloatCC();
                                }

                                if (dtRows2.Length > 0)
                                {
                                    quantitySub = dtRows2[0].ItemArray[1].ToString().StrToFloatCC();
                                }

                                quantity = quantityStart - quantitySub;
                                if (quantity < 0)
                                    row.Cells["dataGridViewTextBoxColumn27_MST_QTY"].Value = "N/A";
                                else
                                    row.Cells["dataGridViewTextBoxColumn27_MST_QTY"].Value = quantity;
                            }
                        }
                    }

                    FbConnection.Dispose();
                }

            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }
    }
}
