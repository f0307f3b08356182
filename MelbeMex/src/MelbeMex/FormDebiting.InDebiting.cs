/*
 * Saves and deletes material document lines through Firebird data adapters inside one transaction,
 * moves selected lines into a debiting document, formats the document grid and searches it by key
 * or by text. The transfer button first flushes pending edits through SaveMat and SaveMatLine.
 * SaveMatLine calls UpdateMATERIALDOCLINE2 and reloads the lines only when that save succeeded.
 * The transfer then either creates a new type 3 document and copies the uncovered quantity of each
 * line into it, or passes that quantity to AddQuantityToDebiting. It then sets MD_STATUS 1 on the
 * source document when every line is covered by MST_QTY1, and reloads the grids, tabs and stock
 * figures.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
using VelraLin.LanguageSupport;
using MelbeMex;
using MelbeMex.Properties;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public partial class FormDebiting : Form
    {
        /// <summary>
        /// Writes the edited and new lines in one transaction. Returns false when the save failed
        /// (the error is shown): nothing is stored and the lines keep their edits.
        /// </summary>
        public bool UpdateMATERIALDOCLINE2(DataTable table)
        {
            try
            {
                using (var conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    // Both adapter commands below are given this transaction, so nothing they
                    // write becomes visible to other connections until the Commit.
                    var trans = conn.BeginTransaction();

                    FbCommand updCommand = new FbCommand();
                    updCommand.CommandText = @"UPDATE MATERIALDOCLINE SET 
                 MDL_MAT_KEY = @MDL_MAT_KEY, 
                 MDL_QTY = @MDL_QTY, 
                 MDL_DISC1 = @MDL_DISC1, 
                 MDL_DISC2 = @MDL_DISC2, 
                 MDL_DISC3 = @MDL_DISC3, 
                 MDL_DISC4 = @MDL_DISC4, 
                 MDL_PRICE = @MDL_PRICE, 
                 MDL_IDX = @MDL_IDX, 
                 MDL_ORDER_NR = @MDL_ORDER_NR, 
                 MDL_KONTO = @MDL_KONTO 
                 WHERE MDL_ID = @MDL_ID";
                    // The fourth argument of each Add is the DataTable column the value comes
                    // from, so the adapter fills these parameters from each row it writes.
                    updCommand.Parameters.Add("@MDL_MAT_KEY", FbDbType.VarChar, 25, "MDL_MAT_KEY");
                    updCommand.Parameters.Add("@MDL_QTY", FbDbType.Decimal, 10, "MDL_QTY");
                    updCommand.Parameters.Add("@MDL_DISC1", FbDbType.Decimal, 8, "MDL_DISC1");
                    updCommand.Parameters.Add("@MDL_DISC2", FbDbType.Decimal, 8, "MDL_DISC2");
                    updCommand.Parameters.Add("@MDL_DISC3", FbDbType.Decimal, 8, "MDL_DISC3");
                    updCommand.Parameters.Add("@MDL_DISC4", FbDbType.Decimal, 8, "MDL_DISC4");
                    updCommand.Parameters.Add("@MDL_PRICE", FbDbType.Decimal, 8, "MDL_PRICE");
                    updCommand.Parameters.Add("@MDL_IDX", FbDbType.Integer, 10, "MDL_IDX");
                    updCommand.Parameters.Add("@MDL_ORDER_NR", FbDbType.VarChar, 13, "MDL_ORDER_NR");
                    updCommand.Parameters.Add("@MDL_KONTO", FbDbType.Integer, 10, "MDL_KONTO");
                    // The MDL_ID parameter is kept so its SourceVersion can be set to Original
                    // below. The WHERE clause then finds the row by the key it was loaded with,
                    // even if the MDL_ID cell was edited afterwards.
                    FbParameter parameter = updCommand.Parameters.Add("@MDL_ID", FbDbType.Integer, 10, "MDL_ID");

                    FbCommand insCommand = new FbCommand();
                    // The insert leaves MDL_ID out and takes MDL_MD_ID from the row's own column,
                    // so each new line is tied to whatever document id that column holds.
                    insCommand.CommandText = @"INSERT INTO MATERIALDOCLINE (  MDL_MAT_KEY, MDL_QTY, MDL_DISC1, 
 MDL_DISC2, MDL_DISC3, MDL_DISC4, 
 MDL_PRICE, MDL_IDX, MDL_ORDER_NR, 
 MDL_MD_ID, MDL_KONTO ) 
 VALUES (@MDL_MAT_KEY, @MDL_QTY, @MDL_DISC1, @MDL_DISC2, @MDL_DISC3, @MDL_DISC4, 
 @MDL_PRICE, @MDL_IDX, @MDL_ORDER_NR, 
 @MDL_MD_ID, @MDL_KONTO)";
                    insCommand.Parameters.Add("@MDL_MAT_KEY", FbDbType.VarChar, 25, "MDL_MAT_KEY");
                    insCommand.Parameters.Add("@MDL_QTY", FbDbType.Decimal, 10, "MDL_QTY");
                    insCommand.Parameters.Add("@MDL_DISC1", FbDbType.Decimal, 8, "MDL_DISC1");
                    insCommand.Parameters.Add("@MDL_DISC2", FbDbType.Decimal, 8, "MDL_DISC2");
                    insCommand.Parameters.Add("@MDL_DISC3", FbDbType.Decimal, 8, "MDL_DISC3");
                    insCommand.Parameters.Add("@MDL_DISC4", FbDbType.Decimal, 8, "MDL_DISC4");
                    insCommand.Parameters.Add("@MDL_PRICE", FbDbType.Decimal, 8, "MDL_PRICE");
                    insCommand.Parameters.Add("@MDL_IDX", FbDbType.Integer, 10, "MDL_IDX");
                    insCommand.Parameters.Add("@MDL_ORDER_NR", FbDbType.VarChar, 13, "MDL_ORDER_NR");
                    insCommand.Parameters.Add("@MDL_MD_ID", FbDbType.Integer, 10, "MDL_MD_ID");
                    insCommand.Parameters.Add("@MDL_KONTO", FbDbType.Integer, 10, "MDL_KONTO");
                    parameter.SourceVersion = DataRowVersion.Original;


                    // Both commands run on the connection opened above. The adapter finds it
                    // already open and leaves it that way.
                    updCommand.Connection = conn;
                    insCommand.Connection = conn;
                    using (FbDataAdapter adapter = new FbDataAdapter())
                    {
                        adapter.InsertCommand = insCommand;
                        adapter.InsertCommand.Transaction = trans;

                        adapter.UpdateCommand = updCommand;
                        adapter.UpdateCommand.Transaction = trans;

                        // The rows are marked saved only after the commit, so rows written before
                        // a failing one keep their edits for the next save.
                        adapter.AcceptChangesDuringUpdate = false;
                        // Update runs the UPDATE for each Modified row and the INSERT for each
                        // Added row, one row at a time, inside the transaction. A row that throws
                        // skips the Commit and goes straight to the catch.
                        adapter.Update(table);
                        trans.Commit();
                        table.AcceptChanges();
                    }
                }


            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes modified and deleted lines in one transaction. Unlike the save above, it returns
        /// nothing and shows any error itself. It also keeps the adapter's default acceptance, so
        /// each row is accepted as soon as its command has run, before the Commit.
        /// </summary>
        public void DeleteMATERIALDOCLINE2(DataTable table)
        {
            try
            {
                using (var conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    var trans = conn.BeginTransaction();

                    FbCommand updCommand = new FbCommand();
                    updCommand.CommandText = @"UPDATE MATERIALDOCLINE SET 
                 MDL_MAT_KEY = @MDL_MAT_KEY, 
                 MDL_QTY = @MDL_QTY, 
                 MDL_DISC1 = @MDL_DISC1, 
                 MDL_DISC2 = @MDL_DISC2, 
                 MDL_DISC3 = @MDL_DISC3, 
                 MDL_DISC4 = @MDL_DISC4, 
                 MDL_PRICE = @MDL_PRICE, 
                 MDL_IDX = @MDL_IDX, 
                 MDL_ORDER_NR = @MDL_ORDER_NR, 
                 MDL_KONTO = @MDL_KONTO 
                 WHERE MDL_ID = @MDL_ID";
                    updCommand.Parameters.Add("@MDL_MAT_KEY", FbDbType.VarChar, 25, "MDL_MAT_KEY");
                    updCommand.Parameters.Add("@MDL_QTY", FbDbType.Decimal, 10, "MDL_QTY");
                    updCommand.Parameters.Add("@MDL_DISC1", FbDbType.Decimal, 8, "MDL_DISC1");
                    updCommand.Parameters.Add("@MDL_DISC2", FbDbType.Decimal, 8, "MDL_DISC2");
                    updCommand.Parameters.Add("@MDL_DISC3", FbDbType.Decimal, 8, "MDL_DISC3");
                    updCommand.Parameters.Add("@MDL_DISC4", FbDbType.Decimal, 8, "MDL_DISC4");
                    updCommand.Parameters.Add("@MDL_PRICE", FbDbType.Decimal, 8, "MDL_PRICE");
                    updCommand.Parameters.Add("@MDL_IDX", FbDbType.Integer, 10, "MDL_IDX");
                    updCommand.Parameters.Add("@MDL_ORDER_NR", FbDbType.VarChar, 13, "MDL_ORDER_NR");
                    updCommand.Parameters.Add("@MDL_KONTO", FbDbType.Integer, 10, "MDL_KONTO");
                    FbParameter parameter = updCommand.Parameters.Add("@MDL_ID", FbDbType.Integer, 10, "MDL_ID");


                    FbCommand delCommand = new FbCommand();
                    delCommand.CommandText = @"DELETE FROM MATERIALDOCLINE  
                 WHERE MDL_ID = @MDL_ID ";
                    FbParameter delParameter = delCommand.Parameters.Add("@MDL_ID", FbDbType.Integer, 10, "MDL_ID");
                    // Both key parameters read the Original version. A deleted row still has its
                    // original values, and an edited row must be matched by the key it was loaded
                    // with.
                    parameter.SourceVersion = DataRowVersion.Original;
                    delParameter.SourceVersion = DataRowVersion.Original;

                    updCommand.Connection = conn;
                    delCommand.Connection = conn; 
                    using (FbDataAdapter adapter = new FbDataAdapter())
                    {
                        adapter.UpdateCommand = updCommand;
                        adapter.UpdateCommand.Transaction = trans;

                        adapter.DeleteCommand = delCommand;
                        adapter.DeleteCommand.Transaction = trans;

                        // Modified rows go through the UPDATE and deleted rows through the DELETE,
                        // all inside the transaction committed next.
                        adapter.Update(table);
                        trans.Commit();
                    }
                }


            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Moves the selected lines of each selected document into debiting. It checks their
        /// quantities against stock, asks how to proceed when CheckDebiting returns true for the
        /// current line's order number, and creates a document or passes quantities on. Finally it
        /// updates the source document's status and restores the grids.
        /// </summary>
        private void btnInDebiting_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Without a current cell there is no position to restore later, so the click does
                // nothing and only the cursor is reset.
                if (dgvMATERIALDOC2.CurrentCell == null)
                {
                    return;
                }
                // Column and row are kept so the current cell can be put back after the grids are
                // reloaded near the end.
                Int32 columnIndex = dgvMATERIALDOC2.CurrentCell.ColumnIndex;
                Int32 rowIndex = dgvMATERIALDOC2.CurrentCell.RowIndex;

                if (btnSaveMatDoc.Enabled)
                {
                    SaveMat(null);
                }
                // Pending document and line edits are saved first, so the transfer reads stored
                // values. Lines that could not be saved keep the save button enabled, and nothing
                // is transferred.
                if (btnSaveMatDoc2.Enabled)
                {
                    SaveMatLine(false);
                    if (btnSaveMatDoc2.Enabled) return;
                }
                // A document view limited to status 1 is replaced by the filter 1=1, which matches
                // every document. The line filter is then dropped as well.
                if (filterStatus == "MD_STATUS = 1")
                {
                    SetFilterForMaterialdDoc("1=1");
                }
                mATERIALDOCLINEBindingSource.Filter = null;

                // The name says key, but this holds the MD_DATE cell text of the document row. It
                // is parsed into the new document's date and passed to CalculateStockDebiting.
                String mdKeyToTransfer = string.Empty;
                // Everything below runs once for each selected document row. Any return inside the
                // loop also skips the documents not yet processed.
                foreach (DataGridViewRow row in dgvMATERIALDOC2.SelectedRows)
                {
                    mdKeyToTransfer = row.Cells["dataGridViewTextBoxColumn3_MD_DATE"].Value.ToString();

                    // A selected line whose quantity, rounded to 3 decimals, exceeds its MST_QTY
                    // value stops the whole transfer before anything is written. For example,
                    // 5.0004 against 5.0001 compares 5.000 with 5.000 and passes, while 5.002
                    // against 5.001 stops. Rows without MDL_ID are ignored.
                    foreach (DataGridViewRow rowLine in dgvMATERIALDOCLINE2.SelectedRows)
                    {
                        if (rowLine.Cells["dataGridViewTextBoxColumn29_MDL_ID"].Value != null)
                        {
                            if (Math.Round(MtConvert.StrToFloatCC(rowLine.Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString()), 3) > Math.Round(ConvertToDouble(rowLine.Cells["dataGridViewTextBoxColumn27_MST_QTY"].Value.ToString()), 3))
                            {
                                string materialText = LanguageSupport.LangSupp.Data.LoadString("Msg.Materiala", "Materiala:");
                                string notTransferableText = LanguageSupport.LangSupp.Data.LoadString("Msg.NoInDebiting", "ni možno prenesti v razknjižbo. Noben material ne bo prenešen.");

                                MessageBoxes.ShowInfo(string.Format(materialText + " {0} " + notTransferableText, rowLine.Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value.ToString()));
                                return;
                            }
                        }
                    }

                    // countBlock counts lines with an id whose quantity does not exceed MST_QTY1,
                    // and count counts every selected line. The method returns silently when all
                    // are covered. A row without MDL_ID adds only to count, so selecting one keeps
                    // the transfer going. With nothing selected, count is 0 and the transfer
                    // continues.
                    Int32 count = 0;
                    Int32 countBlock = 0;
                    foreach (DataGridViewRow r in dgvMATERIALDOCLINE2.SelectedRows)
                    {
                        if (r.Cells["dataGridViewTextBoxColumn29_MDL_ID"].Value != null)
                        {
                            if(MtConvert.StrToFloatCC(r.Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString()) <= MtConvert.StrToFloatCC(r.Cells["MST_QTY1"].Value.ToString()))
                            {
                                countBlock++;
                            }
                        }
                        count++;
                    }

                    if ((count > 0) && (countBlock == count))
                    {
                        return;
                    }

                    Boolean firstAppl = false;
                    Boolean addToExistingDebiting = true;
                    // The line grid's current row decides firstAppl. If that row has no MDL_ID,
                    // firstAppl stays false and ordNr_ID stays 0; otherwise CheckDebiting sets
                    // both from the row's order number.
                    DataGridViewRow currRow = dgvMATERIALDOCLINE2.CurrentRow;
                    Int32 ordNr_ID = 0;
                    if (currRow.Cells["dataGridViewTextBoxColumn29_MDL_ID"].Value != null)
                    {
                        firstAppl = CheckDebiting(currRow.Cells["vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR"].Value.ToString(), out ordNr_ID);
                    }
                    // addToExistingDebiting stays true unless the dialog returns
                    // AddToExistingDebiting. When it is true, a new debiting document is created
                    // below. When it is false, the quantities go to AddQuantityToDebiting. Closing
                    // the dialog any other way keeps it true.
                    if (firstAppl)
                    {
                        using (CustomMessageBox cb = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons))
                        {
                            cb.Message = LanguageSupport.LangSupp.Data.LoadString("CustomMessageBoxDebiting.Text", "Želite odpreti novo razknjižbo ali dodati materiale k obstoječi razknjižbi?");
                            cb.Btn1Text = LanguageSupport.LangSupp.Data.LoadString("CustomMessageBoxDebiting.NewDebiting", "Nova razknjižba");
                            cb.Btn1Tag = ButtonActions.NewDebiting;
                            cb.Btn2Text = LanguageSupport.LangSupp.Data.LoadString("CustomMessageBoxDebiting.AddToExistingDebiting", "Dodaj k obstoječi");
                            cb.Btn2Tag = ButtonActions.AddToExistingDebiting;

                            cb.ShowDialog();
                            switch (cb.ButtonAction)
                            {
                                case ButtonActions.NewDebiting: addToExistingDebiting = true; break;
                                case ButtonActions.AddToExistingDebiting: addToExistingDebiting = false; break;
                                default:
                                    break;
                            }
                        }

                    }

                    // The next debiting number is read and IncreaseDocNr is called before the
                    // document row is saved below. nextMdKey stays empty on the other path.
                    String nextMdKey = string.Empty;
                    if (addToExistingDebiting)
                    {
                        nextMdKey = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Razknjizba);
                        SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Razknjizba);
                    }

                    using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        try
                        {
                            // boolEmptyTable records whether the document grid was empty before
                            // the insert. In that case the table is refilled by type 3 and the
                            // filter reset after the save.
                            Boolean boolEmptyTable = false;
                            dsMaterials.MATERIALDOCRow newMD = dsMaterials.MATERIALDOC.NewMATERIALDOCRow();
                            int mdId = 0;

                            if (addToExistingDebiting)
                            {
                                if (dgvMATERIALDOC.RowCount == 0)
                                {
                                    boolEmptyTable = true;
                                }
                                // The upper-cased key goes into the new row and is shown in the
                                // label by the same assignment.
                                newMD.MD_KEY = lblMD_KEYValue.Text = nextMdKey.ToUpper();
                                DateTime dt;
                                // Convert.ToDateTime parses with the current culture. Text that is
                                // not a date throws FormatException, which the catch below shows,
                                // and no document row is added.
                                dt = Convert.ToDateTime(mdKeyToTransfer);
                                newMD.MD_DATE = dt;
                                DateTime generalDebitingDate = newMD.MD_DATE;

                                newMD.MD_TYPE = 3; //Razknjiznica
                                newMD.MD_STATUS = 0;
                                // MD_ID comes from GetLastMD_ID and is kept in mdId. The copying
                                // INSERT below writes mdId as MDL_MD_ID of every copied line.
                                newMD.MD_ID = GetLastMD_ID();
                                newMD.MD_TEXT = row.Cells["MD_TEXT_2"].Value.ToString();
                                mdId = newMD.MD_ID;

                                // The row is added, validation runs, the edit is ended, and
                                // UpdateAll writes the dataset. All of this happens before any
                                // line is copied, so the copies refer to a document already
                                // written.
                                dsMaterials.MATERIALDOC.Rows.Add(newMD);
                                Validate();
                                this.mATERIALDOCBindingSource.EndEdit();
                                this.tableAdapterManager.UpdateAll(this.dsMaterials);


                                if (boolEmptyTable)
                                {
                                    mATERIALDOCTableAdapter.FillByType(this.dsMaterials.MATERIALDOC, 3);
                                    SetFilterForMaterialdDoc("1=1");
                                }

                                // MoveLast makes the last row of the binding source current, and
                                // the date below is written to that row.
                                this.mATERIALDOCBindingSource.MoveLast();

                                // The text box gets the date as the culture's short date string.
                                // That text is then parsed back into MD_DATE of the current row.
                                textMD_DATE.Text = String.Format(generalDebitingDate.ToShortDateString(), "dd.MM.yyyy");

                                DataRowView dvr = (DataRowView)this.mATERIALDOCBindingSource.Current;
                                dvr["MD_DATE"] = Convert.ToDateTime(textMD_DATE.Text);
                            }
                            // FillAdditionData and HideButtonDocNavigator run on both paths,
                            // before any line is moved.
                            FillAdditionData();


                            
                            
                            HideButtonDocNavigator();
                            String nextFreeMdlID = string.Empty;

                            // The connection opened here carries every per-line statement in the
                            // loop. Each statement is sent on its own; no transaction is begun
                            // here.
                            conn.Open();

                            foreach (DataGridViewRow r in dgvMATERIALDOCLINE2.SelectedRows)
                            {

                                // Only lines whose quantity exceeds MST_QTY1 are moved, and the
                                // amount moved is the difference. For example, quantity 10 with
                                // MST_QTY1 4 gives 6.
                                if ((r.Cells["dataGridViewTextBoxColumn29_MDL_ID"].Value != null) &&
                                    (MtConvert.StrToFloatCC(r.Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString()) > MtConvert.StrToFloatCC(r.Cells["MST_QTY1"].Value.ToString())))
                                {

                                    Int32 mdlId = MtConvert.StrToInt(r.Cells["dataGridViewTextBoxColumn29_MDL_ID"].Value.ToString());

                                    // A line without an order number gets the document's MD_KEY2
                                    // written in the database. The grid cell keeps its old value
                                    // until the reload after the loop.
                                    if (r.Cells["vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR"].Value.ToString() == string.Empty)
                                    {
                                        CollectionParametersSql paramsOrderNr = new CollectionParametersSql();
                                        paramsOrderNr.Add(new ParametriSql("MDL_ORDER_NR", row.Cells["MD_KEY2"].Value.ToString()));
                                        SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATERIALDOCLINE  SET MDL_ORDER_NR = @MDL_ORDER_NR  WHERE MDL_ID = " + mdlId, paramsOrderNr, conn);
                                    }
                                    if (!addToExistingDebiting)
                                    {
                                        // nextFreeMdlID is passed by ref so AddQuantityToDebiting
                                        // can hand back a line id. SetPos uses that id after the
                                        // reload.
                                        Double neededQty = MtConvert.StrToFloatCC(r.Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString()) -
                                                         MtConvert.StrToFloatCC(r.Cells["MST_QTY1"].Value.ToString());
                                        AddQuantityToDebiting(r.Cells["vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY"].Value.ToString(),
                                                                r.Cells["vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR"].Value.ToString(),
                                                                neededQty,
                                                                ref nextFreeMdlID,
                                                                ordNr_ID,
                                                                mdlId,
                                                                conn);
                                    }
                                    else
                                    {
                                            Double neededQty = MtConvert.StrToFloatCC(r.Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString()) -
                                                                MtConvert.StrToFloatCC(r.Cells["MST_QTY1"].Value.ToString());

                                            // INSERT ... SELECT copies the source line row by row
                                            // in the database. Every listed column is taken over
                                            // except MDL_QTY, which becomes neededQty, and
                                            // MDL_MD_ID, which becomes mdId.
                                            CollectionParametersSql paramsAdd = new CollectionParametersSql();
                                            paramsAdd.Add(new ParametriSql("MDL_QTY", neededQty));
                                            SqlFunc.ExecuteCmdSqlWithConnect(" INSERT INTO MATERIALDOCLINE (  MDL_MAT_KEY, MDL_QTY, MDL_DISC1, MDL_DISC2, " +
                                                " MDL_DISC3, MDL_DISC4, MDL_PRICE, MDL_IDX, MDL_ORDER_NR, " +
                                                " MDL_MD_ID, MDL_MAT_SUPP_NR, " +
                                                " MDL_DATE, MDL_KONTO) " +
                                                " SELECT " +
                                                " MDL_MAT_KEY, @MDL_QTY, MDL_DISC1, MDL_DISC2, " +
                                                " MDL_DISC3, MDL_DISC4, MDL_PRICE, MDL_IDX, MDL_ORDER_NR, " +
                                                mdId + ", MDL_MAT_SUPP_NR, " +
                                                " MDL_DATE, MDL_KONTO " +
                                                " FROM MATERIALDOCLINE " +
                                                " WHERE MDL_ID = " + mdlId, paramsAdd,conn);
                                    }
                                }

                            }
                            // FillDgv2Line runs before the check below because that check reads
                            // the grid's cells, not the database.
                            FillDgv2Line(false);

                            #region Updejteaj mat_doc_status če je dokument v celoti razknjižen
                            // seqTar counts lines with an id, and seqCur counts those whose
                            // MST_QTY1 is at least their quantity. When the two are equal, the
                            // document of the last counted line gets MD_STATUS 1. With 3 lines and
                            // 2 covered, nothing changes. With no counted line, both counts are 0
                            // and the update targets MD_ID 0.
                            Int32 seqCur = 0;
                            Int32 seqTar = 0;
                            Int32 mdIdCur = 0;
                            foreach (DataGridViewRow row2 in dgvMATERIALDOCLINE2.Rows)
                            {
                                if (row2.Cells["dataGridViewTextBoxColumn29_MDL_ID"].Value != null)
                                {
                                    Double qtyStockCur = MtConvert.StrToFloatCC(row2.Cells["MST_QTY1"].Value.ToString());
                                    Double qtyCur = MtConvert.StrToFloatCC(row2.Cells["dataGridViewTextBoxColumn14_MDL_QTY"].Value.ToString());
                                    if (qtyStockCur >= qtyCur)
                                    {
                                        seqCur++;
                                    }
                                    seqTar++;
                                    mdIdCur = MtConvert.StrToInt(row2.Cells["dataGridViewTextBoxColumn28_MDL_MD_ID"].Value.ToString());
                                }
                            }
                            if (seqCur == seqTar)
                            {
                                SqlFunc.ExecuteCmdSql("UPDATE MATERIALDOC SET MD_STATUS = 1 WHERE MD_ID = " + mdIdCur);
                                FillDgv2(false);
                            }
                            #endregion

                            // The line binding source is bound to the FK_MATERIALDOCLINE relation
                            // and refilled. The tabs are then rebuilt, tab index 1 is selected,
                            // and its Selected handler is called directly with null arguments.
                            mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                            this.mATERIALDOCLINETableAdapter.FillBySuppMatMaterials(dsMaterials.MATERIALDOCLINE);
                            tabControl2.TabPages.Clear();
                            AddTab(3);

                            tabControl1.SelectedIndex = 1;
                            tabControl4_Selected(null, null);

                            // SetPos runs only on the AddQuantityToDebiting path, and only when
                            // that call handed back an id.
                            if ((!addToExistingDebiting) && (nextFreeMdlID != string.Empty))
                            {
                                SetPos(nextFreeMdlID);
                            }

                            // The saved cell is restored. If the document grid lost rows and the
                            // old index now lies past the end, it steps back exactly one row. For
                            // example, index 4 with 4 rows becomes 3.
                            if (dgvMATERIALDOC2.CurrentCell != null)
                            {
                                if ((dgvMATERIALDOC2.RowCount - 1) < rowIndex)
                                {
                                    rowIndex--;
                                }
                                if (dgvMATERIALDOC2.RowCount > 0)
                                {
                                    dgvMATERIALDOC2.CurrentCell = dgvMATERIALDOC2[columnIndex, rowIndex];
                                }
                            }

                            // CalculateStockDebiting gets the MD_DATE text taken from the document
                            // row processed in this pass.
                            CalculateStockDebiting(mdKeyToTransfer);

                            AddTab(3);
                        }
                        catch (SystemException ex)
                        {
                            MessageBoxes.ShowErrorException(ex);
                        }
                        finally
                        {
                            // This sits in finally, so the position-changed handler is attached
                            // whether the transfer succeeded or failed.
                            bindingSourceMATERIALDOC.PositionChanged += new EventHandler(BindingSourceMATERIALDOC_PositionChanged);
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // The default cursor comes back on every exit, including the early returns inside
                // the try.
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Shows stored codes as text. MD_TYPE 0, 1, 3 and 5 become CalcuateStockOnDay values, and
        /// MD_STATUS 0 and 1 become localised labels. Any other code is displayed as stored.
        /// </summary>
        private void dgvMATERIALDOC2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // A column index of -1 means the row header, which has no column to look up.
                if (e.ColumnIndex > -1)
                {
                    if ((dgvMATERIALDOC2.Columns[e.ColumnIndex].DataPropertyName == "MD_TYPE") &&
                         (e.Value != null) && (e.Value.ToString() != ""))
                    {
                        // Codes are compared as strings, so the match works whatever numeric type
                        // the cell value holds.
                        if (e.Value.ToString() == Convert.ToString(0))
                        {
                            e.Value = CalcuateStockOnDay.InitState;
                        }
                        else if (e.Value.ToString() == Convert.ToString(1))
                        {
                            e.Value = CalcuateStockOnDay.Acceptance;
                        }
                        else if (e.Value.ToString() == Convert.ToString(3))
                        {
                            e.Value = CalcuateStockOnDay.Debiting;
                        }
                        else if (e.Value.ToString() == Convert.ToString(5))
                        {
                            e.Value = CalcuateStockOnDay.PrepareDebiting;
                        }
                    }

                    if ((dgvMATERIALDOC2.Columns[e.ColumnIndex].DataPropertyName == "MD_STATUS") &&
                        (e.Value != null) && (e.Value.ToString() != ""))
                    {
                        if (e.Value.ToString() == "0")
                        {
                            e.Value = LanguageSupport.LangSupp.Data.LoadString("FormInitState.vPripravi", "V pripravi");
                        }
                        else if (e.Value.ToString() == "1")
                        {
                            e.Value = LanguageSupport.LangSupp.Data.LoadString("FormInitState.AllDebiting", "Vse razknjiženo");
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
        /// Up or Down moves focus into the grid, at the MD_KEY2 cell of row DatGrid.RowInd. Any
        /// other key runs a case-insensitive prefix search over MD_KEY2.
        /// </summary>
        private void textMD_KEY2_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dgvMATERIALDOC2.Focus();
                    dgvMATERIALDOC2.CurrentCell = dgvMATERIALDOC2["MD_KEY2", DatGrid.RowInd];
                }
                else
                {
                    // The trimmed text's length is the prefix length. Empty text gives 0, so the
                    // first row that has a key matches.
                    Int32 numberOfChars = textMD_KEY2.Text.Trim().Length;

                    Int32 cnt = 0;
                    foreach (DataGridViewRow rw in dgvMATERIALDOC2.Rows)
                    {
                        if (rw.Cells["MD_KEY2"].Value != null)
                        {
                            // Keys shorter than the typed text cannot match and keep their
                            // selection. Typing ab matches ABC1, since both sides are upper-cased
                            // before comparing.
                            if (rw.Cells["MD_KEY2"].Value.ToString().Trim().Length >= numberOfChars)
                            {
                                if (rw.Cells["MD_KEY2"].Value.ToString().ToUpper().Substring(0, numberOfChars) == textMD_KEY2.Text.Trim().ToUpper())
                                {
                                    // The first match is selected, scrolled to the top, and ends
                                    // the loop. Earlier rows that failed the comparison were
                                    // deselected; later rows keep their selection.
                                    dgvMATERIALDOC2.Rows[cnt].Selected = true;
                                    dgvMATERIALDOC2.FirstDisplayedScrollingRowIndex = cnt;
                                    break;

                                }
                                else
                                {
                                    dgvMATERIALDOC2.Rows[cnt].Selected = false;
                                }
                            }
                            // cnt grows only for rows whose key is not null, and it is used as the
                            // row index above.
                            cnt++;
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
        /// Runs the tab-selection handler first. A search text that is not blank then adds an
        /// MD_TEXT LIKE condition, joined with AND, to the binding source's filter. The condition
        /// matches the text anywhere in MD_TEXT.
        /// </summary>
        private void textMD_TEXTSearch2_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {

                tabControl4_Selected(null, null);

                // Whitespace-only text adds no condition. The escaped text is not trimmed, so
                // leading and trailing spaces become part of the pattern.
                if (!string.IsNullOrEmpty(textMD_TEXTSearch2.Text.Trim()))
                {
                    bindingSourceMATERIALDOC.Filter = bindingSourceMATERIALDOC.Filter + " AND MD_TEXT LIKE '%" + EscapeRowFilterLikeValue(textMD_TEXTSearch2.Text) + "%'";
                    dgvMATERIALDOC2.DataSource = bindingSourceMATERIALDOC;


                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Escapes text for a DataView LIKE pattern. * and %, the two wildcards, and the brackets
        /// themselves are wrapped in brackets so they match literally. A single quote is doubled
        /// because the value sits inside a quoted literal. For example, 50% becomes 50[%] and it's
        /// becomes it''s.
        /// </summary>
        private static String EscapeRowFilterLikeValue(String value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    sb.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }
        private void btnSaveMatDoc2_Click(object sender, EventArgs e)
        {
            try
            {
                SaveMatLine(false);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Saves line edits only while btnSaveMatDoc2 is enabled. The transfer uses that button as
        /// its sign of unsaved lines, and the button is disabled only after a successful save and
        /// reload. saveSettings is passed on to FillDgv2Line.
        /// </summary>
        private void SaveMatLine(Boolean saveSettings = false)
        {
            try
            {
                if (btnSaveMatDoc2.Enabled)
                {
                    if (dgvMATERIALDOCLINE2.CurrentCell == null)
                    {
                        return;
                    }
                    // The current cell and the first visible row are remembered so the view can
                    // return to them after FillDgv2Line rebuilds the grid.
                    Int32 cIndex = dgvMATERIALDOCLINE2.CurrentCell.ColumnIndex;
                    Int32 rIndex = dgvMATERIALDOCLINE2.CurrentCell.RowIndex;
                    Int32 sc = dgvMATERIALDOCLINE2.FirstDisplayedScrollingRowIndex;

                    // These EndEdit calls and EndCurrentEdit push a value still being typed in a
                    // cell into the bound row. Without them, the last edit would stay out of the
                    // underlying data.
                    dgvMATERIALDOCLINE2.CurrentRow.DataGridView.EndEdit();
                    dgvMATERIALDOCLINE2.EndEdit();

                    CurrencyManager cm = (CurrencyManager)dgvMATERIALDOCLINE2.BindingContext[dgvMATERIALDOCLINE2.DataSource, dgvMATERIALDOCLINE2.DataMember];
                    cm.EndCurrentEdit();
                    // A failed save leaves the lines as typed and the save button enabled.
                    if (!UpdateMATERIALDOCLINE2(dt)) return;

                    FillDgv2Line(saveSettings);

                    // The position is restored by index, so it lands on whichever row holds that
                    // index after the reload.
                    dgvMATERIALDOCLINE2.CurrentCell = dgvMATERIALDOCLINE2[cIndex, rIndex];
                    dgvMATERIALDOCLINE2.FirstDisplayedScrollingRowIndex = sc;

                    // Only a successful save and reload reach this line, so the button turns off
                    // only when the lines are stored.
                    btnSaveMatDoc2.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        private void btnDeleteMatDoc2_Click(object sender, EventArgs e)
        {
            DeleteMatLine();
        }
    }
}
