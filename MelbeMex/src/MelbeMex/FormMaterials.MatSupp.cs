/*
 * Handles two child tables of the material shown on the form: contact rows (MATCONTI) pasted from
 * tab-separated clipboard text, and supplier rows (MATSUPP) that are added through a supplier
 * lookup, deleted, saved, reordered and shown in an entry panel. Both paste methods treat the
 * first clipboard line as column names and tie each row to the current material's MAT_KEY.
 * Supplier changes are written through mATSUPPTableAdapter. After that,
 * UpdateMatSuppComputedFields reads price and supplier-name columns back from Firebird, and a copy
 * of the table is stored in StoreDataTable. btnSave.Enabled acts as the unsaved-changes flag:
 * pastes, lookups and combo actions set it, SaveMatSupp runs only while it is set, and position
 * changes, deletes and saves clear it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelraLin.LanguageSupport;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;


namespace MelbeMex
{    
    public partial class FormMaterials : Form
    {
        #region Kontaktne osebe na dobavitelju
        /// <summary>
        /// Dobavitelj ima doloceno osebo za kontakt
        /// Kontaktno osebo dobi tudi v ponudbe
        /// </summary>
        private void PasteMATCONTINew()
        {
            // Writes pasted values into the existing MATCONTI rows, in order, and only adds rows
            // past the existing count. Nothing goes to the database here; the changes stay in the
            // dataset until a save. Example: a header plus two data rows, each ending in "\r\n",
            // over an empty binding source splits into four strings, so Last is 2. Both data rows
            // get AddNew, and the final empty string is skipped.
            try
            {
                // Without a current material there is no MAT_KEY to link the contacts to, so the
                // paste is abandoned.
                DataRowView currentMaterialLine = (DataRowView)mATERIALSBindingSource.Current;
                if (currentMaterialLine == null) return;

                string Row = Clipboard.GetText();
                // Splitting on '\n' alone leaves a trailing '\r' on each line, which is why every
                // header name and value below is passed through Replace("\r", "").
                string[] RowActual =  Row.Split('\n');

                int SumMATCONTIRows = mATCONTIBindingSource.Count;
                // Last is compared with MATCONTIRow below, so a row whose position equals Last is
                // positioned to, never added with AddNew.
                int Last = RowActual.Length - 2; // zadnja vrstica je prazna

                // The header line supplies DataRow column names, so each header cell must exactly
                // match a MATCONTI column, or the indexer throws and the catch block runs.
                String[] commaSeperatedColumns = RowActual[0].Split('\t');

                // r counts every clipboard line, including the header and skipped lines.
                // MATCONTIRow counts only accepted data lines, so skipped lines leave no gaps in
                // the binding-source positions.
                Int32 r = 0; // stevec vrstice v clipboardu
                Int32 MATCONTIRow = 0;
                foreach (string Line in RowActual)
                {
                    if (r > 0)  //preskocim head
                    {
                        // A line with fewer tab-separated values than usable header columns throws
                        // IndexOutOfRangeException on the missing index, which the SystemException
                        // catch handles.
                        String[] commaSeperatedValues = Line.Split('\t');

                        // v clipboardu ne sme bit zadnja vrstica ali katerakoli prazna vrstica 
                        // in ne sme biti vrstica brez vrednosti
                        // Ocitno umes Excela se to zgodi, ko hkrati kopiras 2 tabeli
                        if (!string.IsNullOrEmpty(Line) && !Line.Contains("\t\t")) 
                        {
                            // Rows that already exist in the binding source are overwritten in
                            // order by position. A new row is added only once the pasted rows run
                            // past the existing count.
                            if (MATCONTIRow >= SumMATCONTIRows && MATCONTIRow != Last)
                            {
                                // MoveLast makes the freshly added row Current, so the assignments
                                // below go to it.
                                mATCONTIBindingSource.AddNew();
                                mATCONTIBindingSource.MoveLast();
                            }
                            else
                                mATCONTIBindingSource.Position = MATCONTIRow;

                            //koonektiran atribut na materialu
                            ((DataRowView)mATCONTIBindingSource.Current).Row["MC_MAT_KEY"] = currentMaterialLine["MAT_KEY"].ToString();

                            // Only the first four header columns are mapped; any fifth or later
                            // column is ignored. A blank header cell skips its column. The literal
                            // value "EmptyField" is stored as DBNull instead of as text.
                            if (commaSeperatedColumns.Length >= 1 && !string.IsNullOrEmpty(commaSeperatedColumns[0].Replace("\r", "")))
                            {
                                if (commaSeperatedValues[0].ToString().Replace("\r", "").ToString() != "EmptyField")
                                    ((DataRowView)mATCONTIBindingSource.Current).Row[commaSeperatedColumns[0].Replace("\r", "")] = commaSeperatedValues[0].ToString().Replace("\r", "").ToString();
                                else
                                    ((DataRowView)mATCONTIBindingSource.Current).Row[commaSeperatedColumns[0].Replace("\r", "")] = System.DBNull.Value;
                            }
                            if (commaSeperatedColumns.Length >= 2 && !string.IsNullOrEmpty(commaSeperatedColumns[1].Replace("\r", "")))
                            {
                                if (commaSeperatedValues[1].ToString().Replace("\r", "").ToString() != "EmptyField")
                                    ((DataRowView)mATCONTIBindingSource.Current).Row[commaSeperatedColumns[1].Replace("\r", "")] = commaSeperatedValues[1].ToString().Replace("\r", "").ToString();
                                else
                                    ((DataRowView)mATCONTIBindingSource.Current).Row[commaSeperatedColumns[1].Replace("\r", "")] = System.DBNull.Value;
                            }
                            if (commaSeperatedColumns.Length >= 3 && !string.IsNullOrEmpty(commaSeperatedColumns[2].Replace("\r", "")))
                            {
                                if (commaSeperatedValues[2].ToString().Replace("\r", "").ToString() != "EmptyField")
                                    ((DataRowView)mATCONTIBindingSource.Current).Row[commaSeperatedColumns[2].Replace("\r", "")] = commaSeperatedValues[2].ToString().Replace("\r", "").ToString();
                                else
                                    ((DataRowView)mATCONTIBindingSource.Current).Row[commaSeperatedColumns[2].Replace("\r", "")] = System.DBNull.Value;
                            }
                            if (commaSeperatedColumns.Length >= 4 && !string.IsNullOrEmpty(commaSeperatedColumns[3].Replace("\r", "")))
                            {
                                if (commaSeperatedValues[3].ToString().Replace("\r", "").ToString() != "EmptyField")
                                    ((DataRowView)mATCONTIBindingSource.Current).Row[commaSeperatedColumns[3].Replace("\r", "")] = commaSeperatedValues[3].ToString().Replace("\r", "").ToString();
                                else
                                    ((DataRowView)mATCONTIBindingSource.Current).Row[commaSeperatedColumns[3].Replace("\r", "")] = System.DBNull.Value;
                            }
                             // This is incremented only for accepted lines, so the next accepted
                             // line targets the next binding-source position.
                             MATCONTIRow++;
                        }
                    }

                    r++;
                }
                // These EndEdit calls commit the pending row edit into the DataTable and the grid.
                // Saving to the database is left to the save button enabled below.
                mATCONTIBindingSource.EndEdit();
                dgvMATCONTI.EndEdit();

                btnSave.Enabled = true;
            }
            catch (SystemException ex)
            {
                // Rows already overwritten or added before the failure stay in the binding source,
                // since no RejectChanges is done here.
                Clipboard.Clear();
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// This replaces all contact rows. Every grid row except the last is removed, then the
        /// clipboard rows are added as new rows. The removals are saved first, the new rows with UpdateAll.
        /// </summary>
        private void PasteMATCONTI()
        {
            // Unlike PasteMATCONTINew, this marks all contact rows for deletion and rebuilds them
            // from the clipboard, then writes both to the database immediately. Lines containing
            // "\t\t" are not skipped here; only empty lines are.
            try
            {
                DataRowView currentMaterialLine = (DataRowView)mATERIALSBindingSource.Current;
                if (currentMaterialLine == null) return;

                // Postopek je bil ugotovljen slucajno. 
                // Restartanje sicer dopolni table vendar kljub temu ne vem vzorca. 

                dgvMATCONTI.SelectAll();
                // The guard avoids indexing Rows[-1] on an empty grid. The last grid row is taken
                // out of the selection so the removal loop leaves it in place.
                if (dgvMATCONTI.RowCount > 0)
                {
                    var currentRow = dgvMATCONTI.Rows[dgvMATCONTI.RowCount - 1]; //Ne brise zadnje vrstice
                    currentRow.Selected = false;
                }

                foreach (DataGridViewRow item in dgvMATCONTI.SelectedRows)
                {
                    // Removing a bound grid row deletes its DataRowView, so existing rows become
                    // Deleted in dataSet1.MATCONTI and are only removed from the database by the
                    // Update call further down.
                    dgvMATCONTI.Rows.Remove(item);
                }

                // Validate and EndEdit finish any cell edit still open before the table is read
                // and refilled.
                Validate();
                mATCONTIBindingSource.EndEdit();

                {
                    // The same layout as in PasteMATCONTINew is expected: the first line holds
                    // column names, then one tab-separated line per contact.
                    string Row = Clipboard.GetText();
                    {
                        string[] RowActual = Row.Split('\n');
                        {
                            string[] commaSeperatedColumns = RowActual[0].Split('\t');
                            {
                                Int32 r = 0;
                                foreach (string Line in RowActual)
                                {
                                    if (r > 0)  //preskocim head
                                    {
                                        // vrstice v clipboardu ne sme bit prazna !
                                        string[] commaSeperatedValues = Line.Split('\t');
                                        {
                                            if (!string.IsNullOrEmpty(Line))
                                            {
                                                // NewMATCONTIRow creates a detached row with the
                                                // table's schema. It joins the table, in the Added
                                                // state, only at Rows.Add below.
                                                var newRow = dataSet1.MATCONTI.NewMATCONTIRow();

                                                //koonektiran atribut na materialu
                                                newRow.MC_MAT_KEY = currentMaterialLine["MAT_KEY"].ToString();

                                                // As in PasteMATCONTINew, only the first four header
                                                // columns are used, a blank header name skips its
                                                // column, and "EmptyField" becomes DBNull.
                                                if (commaSeperatedColumns.Length >= 1 && !string.IsNullOrEmpty(commaSeperatedColumns[0].Replace("\r", "")))
                                                {
                                                    if (commaSeperatedValues[0].ToString().Replace("\r", "").ToString() != "EmptyField")
                                                        newRow[commaSeperatedColumns[0].Replace("\r", "")] = commaSeperatedValues[0].ToString().Replace("\r", "").ToString();
                                                    else
                                                        newRow[commaSeperatedColumns[0].Replace("\r", "")] = System.DBNull.Value;
                                                }
                                                if (commaSeperatedColumns.Length >= 2 && !string.IsNullOrEmpty(commaSeperatedColumns[1].Replace("\r", "")))
                                                {
                                                    if (commaSeperatedValues[1].ToString().Replace("\r", "").ToString() != "EmptyField")
                                                        newRow[commaSeperatedColumns[1].Replace("\r", "")] = commaSeperatedValues[1].ToString().Replace("\r", "").ToString();
                                                    else
                                                        newRow[commaSeperatedColumns[1].Replace("\r", "")] = System.DBNull.Value;
                                                }
                                                if (commaSeperatedColumns.Length >= 3 && !string.IsNullOrEmpty(commaSeperatedColumns[2].Replace("\r", "")))
                                                {
                                                    if (commaSeperatedValues[2].ToString().Replace("\r", "").ToString() != "EmptyField")
                                                        newRow[commaSeperatedColumns[2].Replace("\r", "")] = commaSeperatedValues[2].ToString().Replace("\r", "").ToString();
                                                    else
                                                        newRow[commaSeperatedColumns[2].Replace("\r", "")] = System.DBNull.Value;
                                                }
                                                if (commaSeperatedColumns.Length >= 4 && !string.IsNullOrEmpty(commaSeperatedColumns[3].Replace("\r", "")))
                                                {
                                                    if (commaSeperatedValues[3].ToString().Replace("\r", "").ToString() != "EmptyField")
                                                        newRow[commaSeperatedColumns[3].Replace("\r", "")] = commaSeperatedValues[3].ToString().Replace("\r", "").ToString();
                                                    else
                                                        newRow[commaSeperatedColumns[3].Replace("\r", "")] = System.DBNull.Value;
                                                }
                                                    
                                                dataSet1.MATCONTI.Rows.Add(newRow);
                                            }
                                        }
                                    }
                                    // r increments for every line, so only the first line is ever
                                    // treated as the header.
                                    r++;
                                }

                                this.Validate();
                                mATCONTIBindingSource.EndEdit();
                                // The deletions are written before the new rows are saved, so the old and new rows
                                // never exist together in the database.
                                mATCONTITableAdapter.Update(dataSet1.MATCONTI.Select(null, null, DataViewRowState.Deleted));
                                // UpdateAll then writes the remaining pending changes of dataSet1,
                                // which here are the newly added contact rows.
                                tableAdapterManager.UpdateAll(this.dataSet1);
                                // The stored copy is taken after the save, so it holds the rows as
                                // they are after the database write.
                                StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();
                            }
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                // Discards whatever changes the local MATCONTI table still holds, so a failed
                // paste does not leave half-built rows in the grid.
                dataSet1.MATCONTI.RejectChanges();
                Clipboard.Clear();
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region Dobavitelji
        /// <summary>
        /// Returns true when Data.Count reports at least one MATSUPP row that has both this
        /// material key and this supplier key. The two keys are passed through Quoted before being
        /// joined into the filter text.
        /// </summary>
        private bool ExistMatSupp(string supplier, string matKey)
        {
            int count = Data.Count("MATSUPP", null,
                                   $"MS_MAT_KEY = {matKey.Quoted()} " +
                                   $"AND MS_SUPP_KEY = {supplier.Quoted()}", null);

            return count > 0;
        }

        /// <summary>
        /// Clears the supplier-price entry panel between "add new supplier" operations.
        /// Prevents stale field values from the previous supplier bleeding into a new row.
        /// </summary>
        private void ClearMSSUPP()
        {
            // Empties the entry-panel fields before a new supplier key is written into
            // textMS_SUPP_KEY. textMS_FACT, the dimension fields and the combos are not touched
            // here.
            textMsID.Text = string.Empty;
            textMS_SUPP_KEY.Text = string.Empty;
            textMS_SUPP_NR.Text = string.Empty;
            textMS_PRICE_DISC.Text = string.Empty;
            textMS_PRICE.Text = string.Empty;
            textMS_DATE.Text = string.Empty;
            textMS_DISCOUNT.Text = string.Empty;
            textMS_MAT_DESC.Text = string.Empty;
            textMS_DISCOUNT2.Text = string.Empty;
            textMS_DISCOUNT3.Text = string.Empty;
            textMS_DISCOUNT4.Text = string.Empty;
        }

        /// <summary>
        /// Adds one MATSUPP row for the current material and the supplier picked in the lookup, and
        /// saves it to the database at once. It then reselects the new row and fills the panel. If
        /// the lookup returns no key, nothing is added.
        /// </summary>
        private void btnNewMATSUPP2_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView currentMaterialLine = (DataRowView)mATERIALSBindingSource.Current;
                if (currentMaterialLine == null) return;

                string supplierKey = string.Empty;

                using (var lkp = new FormLookup(LookupTypes.LookupSuppliers))
                {
                    // KeyValue is read after the dialog closes. An empty value means no supplier
                    // was chosen, which ends the method at the check below.
                    lkp.ShowDialog();
                    supplierKey = lkp.KeyValue;
                }

                if (!string.IsNullOrEmpty(supplierKey))
                {
                    if (ExistMatSupp(supplierKey, textMAT_KEY.Text))
                    {
                        MessageBoxes.ShowInfo(
                            LangSupp.Data.LoadString("Msg.SupplierExist", "Dobavitelj že obstaja!"));
                        // A duplicate supplier reopens the lookup by calling this handler again.
                        // Each repeat adds a nested call, and choosing no supplier in the lookup
                        // ends the chain.
                        btnNewMATSUPP2_Click(null, null);
                        return;
                    }
                    else
                    {
                        ClearMSSUPP();
                        textMS_SUPP_KEY.Text = supplierKey;
                    }
                }

                if (string.IsNullOrEmpty(supplierKey)) return;

                var newRow = dataSet1.MATSUPP.NewMATSUPPRow();
                // The MS_ID value comes from MATSUPP.GetLastMATSUPPID. SaveMatSupp and the
                // position handler later read this column to tell records apart.
                newRow.MS_ID = MATSUPP.GetLastMATSUPPID();
                // The supplier key is remembered here because the grid is reselected by supplier
                // key after the save, once the new row's position is known.
                string oldNewSUPP_KEY = textMS_SUPP_KEY.Text;
                newRow.MS_MAT_KEY = currentMaterialLine["MAT_KEY"].ToString();
                newRow.MS_SUPP_KEY = textMS_SUPP_KEY.Text; 
                newRow.MS_DATE = DateTime.Now;
                DateTime dt = newRow.MS_DATE;
                // A new link starts with factor 1 and price 0. The dimensions are copied from the
                // material's own length, width and thickness fields.
                newRow.MS_FACT = 1;
                newRow.MS_PRICE = 0;
                newRow.MS_F_LEN = (decimal)textMAT_F_LEN.Text.StrToFloatCC();
                newRow.MS_F_WID = (decimal)textMAT_F_WID.Text.StrToFloatCC();
                newRow.MS_F_THK = (decimal)textMAT_F_THK.Text.StrToFloatCC();

                // The order unit is taken over from the material only when its combo has a
                // non-empty selection. The supplier unit combo is set to match so the panel shows
                // it.
                if (cmbMAT_O_UN.SelectedValue != null && !string.IsNullOrEmpty(cmbMAT_O_UN.SelectedValue.ToString()))
                {
                    newRow.MS_O_UN = cmbMAT_O_UN.SelectedValue.ToString();
                    cmbMS_O_UN.SelectedValue = cmbMAT_O_UN.SelectedValue.ToString();
                }

                // Restrict the contact-person combo to contacts of the newly selected supplier.
                sUPPCONTACTSBindingSource.Filter =
                    $"SUPPCO_SUPP_KEY = {textMS_SUPP_KEY.Text.Quoted()}";
                // A value of -1 clears the contact selection, since none of the new supplier's
                // contacts is chosen yet.
                cmbMS_CONT_ID.SelectedValue = -1;

                dataSet1.MATSUPP.Rows.Add(newRow);

                // The row is written to the database immediately, before the user edits it. Later
                // edits go through SaveMatSupp.
                Validate();
                mATSUPPBindingSource.EndEdit();
                mATSUPPTableAdapter.Update(dataSet1.MATSUPP);
                dataSet1.MATSUPP.AcceptChanges();

                // After the save, the binding-source position may not point at the new row.
                // Selecting by supplier key moves it there before the computed fields are read.
                SetPosMsSupp(oldNewSUPP_KEY);

                var RowView = (DataRowView)mATSUPPBindingSource.Current;
                if (RowView == null) return;

                UpdateMatSuppComputedFields(RowView);
                StoreDataTable.dtMATSUPP = dataSet1.MATSUPP.Copy();

                // OVERWRITE: get the name of new material. 
                textMS_MAT_DESC.Text = this.lblNameToolStrip.Text;

                // Ovewrite with some data
                textMS_DATE.Text = string.Format(dt.ToShortDateString(), "dd.MM.yyyy");

                // Focus goes to the supplier's own material number, the first field left to fill.
                // Enabling save lets the panel edits be stored by SaveMatSupp.
                textMS_SUPP_NR.Focus();
                btnSave.Enabled = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Selects every grid row whose MS_SUPP_KEY cell equals the given key and deselects the
        /// others. Rows with a null cell are left as they are. The grid index is used as the
        /// binding-source position, so with several matches the last one wins. Example: keys A, B,
        /// A with key A select rows 0 and 2, and the position ends at 2.
        /// </summary>
        private void SetPosMsSupp(string MS_SUPP_KEY)
        {
            int i = 0;
            foreach (DataGridViewRow row in dgvMATSUPP.Rows)
            {
                if (row.Cells["MS_SUPP_KEY"].Value != null)
                {
                    if (row.Cells["MS_SUPP_KEY"].Value.ToString() == MS_SUPP_KEY)
                    {
                        dgvMATSUPP.Rows[i].Selected = true;
                        mATSUPPBindingSource.Position = i;
                    }
                    else
                    {
                        dgvMATSUPP.Rows[i].Selected = false;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// When user presses Delete in grid 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMATSUPP_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete goes straight to DeleteMATSUPP, which asks for confirmation before removing
            // anything.
            if (e.KeyCode == Keys.Delete) DeleteMATSUPP();
            
            // Zaradi hierarhične možnosti je bil preimenovan v UP
            if ((e.Shift == true && e.KeyCode == Keys.Up) || (e.Shift == true && e.KeyCode == Keys.Down))
            {
                // The current supplier key is captured before MatSupp.Up or Down runs, so the same
                // supplier can be found again after the table is refilled.
                if (dgvMATSUPP != null && dgvMATSUPP.RowCount > 0)
                {
                    DataRowView RowView = null;
                    string MS_SUPP_KEY = string.Empty;

                    if (dgvMATSUPP.SelectedRows.Count > 0)
                    {
                        RowView = (DataRowView)mATSUPPBindingSource.Current;
                        if (RowView == null) return;

                        MS_SUPP_KEY = RowView["MS_SUPP_KEY"].ToString();

                        if (e.Shift == true && e.KeyCode == Keys.Up)
                            MatSupp.Up(dgvMATSUPP, mATSUPPBindingSource);

                        if (e.Shift == true && e.KeyCode == Keys.Down)
                            MatSupp.Down(dgvMATSUPP, mATSUPPBindingSource);
                    }

                    // While the handler is detached, the position changes caused by FillBySupplier
                    // and the reselection do not reach mATSUPPBindingSource_PositionChanged. It is
                    // attached again once the new position is set.
                    mATSUPPBindingSource.PositionChanged -= new System.EventHandler(this.mATSUPPBindingSource_PositionChanged);

                    // The table is refilled even when no row was selected. In that case
                    // MS_SUPP_KEY stays empty for the reselection call.
                    this.mATSUPPTableAdapter.FillBySupplier(this.dataSet1.MATSUPP);

                    if (e.Shift == true && e.KeyCode == Keys.Up)
                        SetPosMsSuppUp(MS_SUPP_KEY);

                    if (e.Shift == true && e.KeyCode == Keys.Down)
                        SetPosMsSuppDown(MS_SUPP_KEY);

                    mATSUPPBindingSource.PositionChanged += new System.EventHandler(this.mATSUPPBindingSource_PositionChanged);

                }
            }
        }

        /// <summary>
        /// Save when you click on an empty area of the grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMATSUPP_MouseClick(object sender, MouseEventArgs e)
        {
            // HitTestType.None means the click landed inside the grid but outside any cell or
            // header, and only such a click triggers SaveRecord.
            DataGridView.HitTestInfo hitTestInfo = dgvMATSUPP.HitTest(e.X, e.Y);
            if (hitTestInfo.Type == DataGridViewHitTestType.None)
            {
                SaveRecord();
            }
        }

        /// <summary>
        /// Brise material if certain rules apply
        /// </summary>
        private void DeleteMATSUPP()
        {
            // Removes the selected supplier rows of the current material and saves the deletion.
            // It refuses to delete when any selected row passes
            // MaterialsHelper.CheckIfExistRecordInMaterials. The confirmation is asked before the
            // try block, so the finally block below runs for both answers.
            DataRowView currentMaterialLine = (DataRowView)mATERIALSBindingSource.Current;
            if (currentMaterialLine == null) return;

            // Opozori ce res zelis izbrisat
            DialogResult result = MessageBoxes.ShowDelete();

            try
            {
                // The handler is detached during the removal and save, and reattached in the
                // finally block. Every path out of the try, including the early return, therefore
                // restores it.
                mATSUPPBindingSource.PositionChanged -= new System.EventHandler(this.mATSUPPBindingSource_PositionChanged);

                if (result == DialogResult.Yes)
                {
                    // CHECK
                    // Preveri, ce ne obstaja na prevzemu
                    // Tega ni mogoce izbrisat ce obstaja na prevzemu
                    string CountExistTable = "";
                    string checkSuppKey = textMS_SUPP_KEY.Text;
                    string checkSuppNr = textMS_SUPP_NR.Text;
                    bool existOnReceipt = false;
                    // Each selected row is checked with its own supplier key and number. The
                    // text-box values are only initial values, overwritten by the first bound row.
                    // The first hit stops the loop, and its keys and the CountExistTable text
                    // filled by ref feed the message below.
                    foreach (DataGridViewRow row in dgvMATSUPP.SelectedRows)
                    {
                        var selRow = row.DataBoundItem as DataRowView;
                        if (selRow == null) continue;
                        checkSuppKey = selRow["MS_SUPP_KEY"].ToString();
                        checkSuppNr = selRow["MS_SUPP_NR"].ToString();
                        if (MaterialsHelper.CheckIfExistRecordInMaterials
                            (currentMaterialLine["MAT_KEY"].ToString(), checkSuppKey, checkSuppNr,
                            ref CountExistTable))
                        {
                            existOnReceipt = true;
                            break;
                        }
                    }
                    // When the check finds a match, no row is deleted at all, not even the
                    // selected rows that passed the check.
                    if (existOnReceipt)
                    {
                        var Material = LangSupp.Data.LoadString("Msg.Material", "Material:");
                        var Supplier = LangSupp.Data.LoadString("Msg.Supplier", "Dobavitelj:");
                        var SuppMat = LangSupp.Data.LoadString("Msg.SuppNrMat", "Dobaviteljeva šifra materiala:");
                        var ExistOnAcceptance = LangSupp.Data.LoadString("Msg.ExistOnAcceptance", "Obstaja na prevzemu:");
                        var NotPossibleDelete = LangSupp.Data.LoadString("Msg.NotPossibleDelete", "Zato brisanje ni mogoče!");
                        MessageBoxes.ShowInfo(
                            Material + " " + currentMaterialLine["MAT_KEY"].ToString() + " - " + this.lblNameToolStrip.Text + Environment.NewLine +
                            Supplier + " " + checkSuppKey.Trim() + " - " + MaterialHelper.GetSuppName(checkSuppKey.Trim()) + Environment.NewLine +
                            SuppMat + " " + checkSuppNr.Trim() + Environment.NewLine +
                            ExistOnAcceptance + " " + CountExistTable + Environment.NewLine + NotPossibleDelete
                        );
                        return;
                    }

                    foreach (DataGridViewRow row in dgvMATSUPP.SelectedRows)
                    {
                        // Each pass removes the loop's row.
                        int index = row.Index;
                        dgvMATSUPP.Rows.RemoveAt(index);  //odstrani iz grida
                    }

                    // The position after the removal is kept so it can be reapplied once the save
                    // and AcceptChanges have run.
                    int r = mATSUPPBindingSource.Position;

                    Validate();
                    mATSUPPBindingSource.EndEdit();
                    // Update writes the deletions to the database. AcceptChanges then drops the
                    // Deleted rows from the local table.
                    mATSUPPTableAdapter.Update(dataSet1.MATSUPP);
                    dataSet1.MATSUPP.AcceptChanges();

                    mATSUPPBindingSource.Position = r;
                    var RowView = (DataRowView)mATSUPPBindingSource.Current;
                    // With no current row left, for example after the material's last supplier was
                    // deleted, the panel is disabled. The computed-field refresh and the table
                    // copy are then skipped.
                    if (RowView == null)
                    {
                        EnableDisableMsSuppText(false);
                        return;
                    }
                    UpdateMatSuppComputedFields(RowView);
                    StoreDataTable.dtMATSUPP = dataSet1.MATSUPP.Copy();

                    // FillMsOUn is called with 0 here, while SaveMatSupp and the position handler
                    // pass the row's MS_ID.
                    FillMsOUn(0);

                    if (mATSUPPBindingSource.Count == 0)
                        EnableDisableMsSuppText(false);
                    else
                        EnableDisableMsSuppText(true);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                mATSUPPBindingSource.PositionChanged += new System.EventHandler(this.mATSUPPBindingSource_PositionChanged);

                // Save is disabled whether the delete succeeded, was refused or was cancelled.
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Turns the supplier entry controls on or off together. For the supplier key only its
        /// lookup button is toggled, so the key itself cannot be changed by typing through this
        /// switch.
        /// </summary>
        private void EnableDisableMsSuppText(bool enable)
        {
            textMS_SUPP_KEY.Button.Enabled = enable;
            textMS_SUPP_NR.Enabled = enable;
            textMS_MAT_DESC.Enabled = enable;
            cmbMS_O_UN.Enabled = enable;
            textMS_FACT.Enabled = enable;
            textMS_PRICE.Enabled = enable;
            textMS_DISCOUNT.Enabled = enable;
            textMS_DISCOUNT2.Enabled = enable;
            textMS_DISCOUNT3.Enabled = enable;
            textMS_DISCOUNT4.Enabled = enable;
            textMS_ADDCHGP.Enabled = enable;
            textMS_SUPP_COST.Enabled = enable;
            textMS_F_THK.Enabled = enable;
            textMS_F_WID.Enabled = enable;
            textMS_F_LEN.Enabled = enable;
            cmbMS_CONT_ID.Enabled = enable;
            btnReadSupplierPrice.Enabled = enable;
        }

        /// <summary>
        /// Shrani v tabelo MATSUPP 
        /// </summary>
        private void SaveMatSupp()
        {
            try
            {
                // btnSave.Enabled works as the dirty flag. When nothing was marked as changed, the
                // method does nothing.
                if (btnSave.Enabled)
                {
                    DataRowView RowView = (DataRowView)mATSUPPBindingSource.Current;
                    if (RowView == null) return;

                    //zapomni ne smemo dat RowView[""] pol se alarm ne sprozi ce je kaj narobe.
                    //Vsej kar primerjuj s premenljivko
                    int r = mATSUPPBindingSource.Position;

                    Validate();
                    // MS_ID is read here, before the save and refresh, and is passed to FillMsOUn
                    // at the end.
                    int MS_ID = Convert.ToInt32(RowView["MS_ID"]); //za locit ce je nov record ali stari

                    Validate();
                    mATSUPPBindingSource.EndEdit();

                    //Ker se combo box ne veze zaradi skrivanja kolone
                    if (cmbMS_O_UN.SelectedValue != null) RowView["MS_O_UN"] = cmbMS_O_UN.SelectedValue;
                    // These two combos are written into the row by hand after EndEdit, so their
                    // values are part of the Update that follows.
                    if (cmbMS_CONT_ID.SelectedValue != null) RowView["MS_CONT_ID"] = cmbMS_CONT_ID.SelectedValue;

                    // Update writes the pending MATSUPP changes, and AcceptChanges marks the local
                    // rows unchanged. The saved position is then reapplied before the computed
                    // fields are reloaded for that row.
                    mATSUPPTableAdapter.Update(dataSet1.MATSUPP);
                    dataSet1.MATSUPP.AcceptChanges();

                    mATSUPPBindingSource.Position = r;
                    RowView = (DataRowView)mATSUPPBindingSource.Current;
                    if (RowView == null) return;
                    UpdateMatSuppComputedFields(RowView);
                    StoreDataTable.dtMATSUPP = dataSet1.MATSUPP.Copy();

                    FillMsOUn(MS_ID);
                    
                    formatMsPrice();

                    // Clearing the flag means a second call does nothing until another edit
                    // enables save again.
                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                // On a failed update, MS_SUPP_NR of the first error row is emptied, the row errors
                // are cleared and the table rejects its changes. Pending edits in MATSUPP are
                // discarded locally.
                if (dataSet1.MATSUPP.HasErrors)
                {
                    // HasErrors guarantees at least one error row, so ErrorRows[0] is always
                    // present.
                    DataRow[] ErrorRows = dataSet1.MATSUPP.GetErrors();
                    ErrorRows[0]["MS_SUPP_NR"] = string.Empty;
                    for (int i = 0; i < ErrorRows.Length; i++)
                    {
                        ErrorRows[i].ClearErrors();
                    }
                    dataSet1.MATSUPP.RejectChanges();
                }

                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Refreshes the entry panel when another supplier row becomes current. A null current row
        /// disables the panel instead. The handler also clears btnSave, so an edit not saved before
        /// moving to another row is no longer saved by SaveMatSupp.
        /// </summary>
        private void mATSUPPBindingSource_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                DataRowView RowView = null;
                
                // Ob odstranitvi zadnje vrstice se pojavi alarm, ker se refreshajo podatki v gridu
                try
                {
                    // Reading Current can throw while the grid refreshes after its last row is
                    // removed. The empty catch leaves RowView null, and the panel is then disabled
                    // in the else branch.
                    RowView = (DataRowView)mATSUPPBindingSource.Current;
                }
                catch { }

                if (RowView != null)
                {
                    // Fillaj MS O Un (ampak samo ce ni novi MATSUPP)
                    FillMsOUn(Convert.ToInt32(RowView["MS_ID"]));

                    // The price boxes are filled from the row only when they are empty, so text
                    // already in them is kept.
                    if (string.IsNullOrEmpty(textMS_PRICE.Text))
                        textMS_PRICE.Text = RowView["MS_PRICE"].ToString();
                    if (string.IsNullOrEmpty(textMS_PRICE_DISC.Text))
                        textMS_PRICE_DISC.Text = RowView["MS_PRICE_DISC"].ToString();
                    DataRowView drowMat = (DataRowView)mATERIALSBindingSource.Current;
                    // The price per material unit is MS_PRICE_CALC divided by the material factor
                    // and then by the supplier factor, with two decimals. Example: 120, MAT_FACT 2
                    // and MS_FACT 3 give 120 / 2 / 3 = 20, shown as 20.00 or 20,00 depending on
                    // the culture.
                    textMS_PRICE_CALC_WU.Text =
                        ((RowView["MS_PRICE_CALC"].ToString()).StrToFloatCC() /
                            (drowMat["MAT_FACT"].ToString()).StrToFloatCC(1) /
                            (RowView["MS_FACT"].ToString()).StrToFloatCC(1)).ToString("N2");


                    formatMsPrice();

                    // Showing a row is not an edit, so the save flag is cleared after the panel is
                    // filled.
                    btnSave.Enabled = false;

                    if (mATSUPPBindingSource.Count == 0)
                        EnableDisableMsSuppText(false);
                    else
                        EnableDisableMsSuppText(true);
                }
                else
                {
                    // With no current row, the contact combo is cleared and the panel is disabled.
                    cmbMS_CONT_ID.SelectedValue = -1;

                    EnableDisableMsSuppText(false);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Nastavi spremenljivke doloceno celico v grid
        /// </summary>
        /// <param name="currentLine"></param>
        private void UpdateMatSuppComputedFields(DataRowView currentLine)
        {
            // Opens its own Firebird connection and reads one MATSUPP row by MS_ID, joined to
            // SUPPLIERS. It copies the discount prices, the per-unit prices, the supplier name and
            // the date into every local MATSUPP row with that MS_ID. When the query returns no
            // row, nothing changes.
            using (FbConnection MyConnection = new FbConnection(Global.DB.ConnectionString))
            {
                MyConnection.Open();

                using (FbCommand MyCommand = new FbCommand(
                           @" SELECT MS_PRICE_DISC, MS_PRICE_WU, MS_PRICE_DISC_WU, MS_DATE, SUPP_NAME1 " +
                           @" FROM MATSUPP " +
                           @" LEFT OUTER JOIN  SUPPLIERS ON MATSUPP.MS_SUPP_KEY = SUPPLIERS.SUPP_KEY " +
                           @" WHERE MS_ID = " + currentLine["MS_ID"].ToString().StrToInt(), MyConnection))
                {
                    using (FbDataReader MyDataReader = MyCommand.ExecuteReader())
                    {

                        if (MyDataReader.Read())
                        {
                            // Because of the left outer join, a missing supplier gives DBNull for
                            // SUPP_NAME1, and ToString turns it into an empty name.
                            foreach (DataRow rr in dataSet1.MATSUPP.Select("MS_ID = " + currentLine["MS_ID"].ToString().StrToInt()))
                            {
                                rr["MS_PRICE_DISC"] = MyDataReader["MS_PRICE_DISC"].ToString().StrToFloatCC();
                                rr["MS_PRICE_WU"] = MyDataReader["MS_PRICE_WU"].ToString().StrToFloatCC();
                                rr["MS_PRICE_DISC_WU"] = MyDataReader["MS_PRICE_DISC_WU"].ToString().StrToFloatCC();
                                rr["SUPP_NAME1"] = MyDataReader["SUPP_NAME1"].ToString();
                                // The date is copied only when the database value is not null, so
                                // a null MS_DATE leaves the local value unchanged.
                                if (MyDataReader["MS_DATE"] != DBNull.Value)
                                {
                                    DateTime dt = default(DateTime);
                                    dt = Convert.ToDateTime(MyDataReader["MS_DATE"].ToString());
                                    rr["MS_DATE"] = string.Format(dt.ToShortDateString(), "dd.MM.yyyy");
                                }
                            }
                        }
                        MyDataReader.Close();
                    }
                }
                MyConnection.Dispose();
            }
        }
        
        /// <summary>
        /// ValidatePrice runs on the four price boxes every time. The two per-unit boxes are
        /// handled by ValidatePrice2 only while a supplier row is current.
        /// </summary>
        private void formatMsPrice()
        {
            ValidatePrice(textMS_PRICE);
            ValidatePrice(textMS_PRICE_DISC);
            ValidatePrice(textMAT_W_PRICE);
            ValidatePrice(textMS_PRICE_CALC);

            DataRowView RowView = (DataRowView)mATSUPPBindingSource.Current;
            if (RowView == null) return;
            ValidatePrice2(txtMS_PRICE_WU);
            ValidatePrice2(txtMS_PRICE_DISC_WU);
        }

        /// <summary>
        /// Writes the chosen supplier order unit into the current row. It then rebuilds the unit
        /// labels: the conversion label shows material unit over supplier unit, and the price
        /// labels show company currency over supplier unit. Example: material unit kg and supplier
        /// unit m give "kg / m".
        /// </summary>
        private void cmbMS_O_UN_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                DataRowView RowView = (DataRowView)mATSUPPBindingSource.Current;
                if (RowView == null) return;

                if (RowView["MS_O_UN"] != cmbMS_O_UN.SelectedValue) RowView["MS_O_UN"] = cmbMS_O_UN.SelectedValue;

                this.lblMS_O_UN.Text = "";
                // Save is enabled only when a unit was selected. Clearing the unit just resets the
                // labels to their bare "currency / " form.
                if (cmbMS_O_UN.SelectedValue != null)
                {
                    this.lblMS_O_UN.Text = UNITS.GetDescription(Convert.ToString(cmbMS_O_UN.SelectedValue));

                    if (cmbMAT_O_UN.SelectedValue != null)
                        lblFaktorPretvorbe1.Text = Convert.ToString(cmbMAT_O_UN.SelectedValue);
                    
                    if (cmbMS_O_UN.SelectedValue != null)
                    {
                        if (cmbMAT_O_UN.SelectedValue != null)
                            lblFaktorPretvorbe1.Text = cmbMAT_O_UN.SelectedValue + " / " + cmbMS_O_UN.SelectedValue;

                        lblMS_PRICE_DISC_Desc.Text = settingsCompany.CompCurrency + " / " + cmbMS_O_UN.SelectedValue;
                        lblMS_PRICE_Desc.Text = settingsCompany.CompCurrency + " / " + cmbMS_O_UN.SelectedValue;
                        lblMS_PRICE_CALC_DESC.Text = settingsCompany.CompCurrency + " / " + cmbMS_O_UN.SelectedValue;
                    }

                    btnSave.Enabled = true;
                }
                else
                {
                    if (cmbMAT_O_UN.SelectedValue != null)
                        lblFaktorPretvorbe1.Text = cmbMAT_O_UN.SelectedValue + " / ";
                    lblMS_PRICE_DISC_Desc.Text = settingsCompany.CompCurrency + " / ";
                    lblMS_PRICE_Desc.Text = settingsCompany.CompCurrency + " / ";
                    lblMS_PRICE_CALC_DESC.Text = settingsCompany.CompCurrency + " / ";
                }

                
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The contact filter is applied again each time the list opens, using the supplier key
        /// currently in the text box. The list then only offers contacts of that supplier, even
        /// after the key changed.
        /// </summary>
        private void cmbMS_CONT_ID_DropDown(object sender, EventArgs e)
        {
            sUPPCONTACTSBindingSource.Filter = "SUPPCO_SUPP_KEY = " + textMS_SUPP_KEY.Text.Quoted();
            btnSave.Enabled = true;
        }

        #endregion
    }
}
