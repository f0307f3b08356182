/*
 * Handles the material-order form's detail grid and its supplier-terms grid. Lookup dialogs fill
 * the material, supplier or linked order number of the current detail row, and the supplier grid
 * is reloaded for that row's material whenever the current detail item changes. After each lookup,
 * edits are pushed through the grid and its CurrencyManager before the current cell moves.
 * Material and order lookups then recompute reserved and available quantities over a new Firebird
 * connection. The supplier grid's save button doubles as a pending-changes flag: cell edits and
 * new rows enable it, SaveMatSupp writes only while it is enabled and disables it afterwards, and
 * SetReadOnlyLine uses the order status to decide which columns and buttons are editable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlClient;
using System.Resources;

using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;



namespace MelbeMex
{
    public partial class FormMatOrder
    {
        #region Call lookup

        /// <summary>
        /// Runs the materials lookup for the current detail row. On a non-empty choice it fills the
        /// material key and both descriptions, commits the edit and loads the supplier terms
        /// through FillMATSUPP. It then writes the stock, reserved and available quantities and
        /// leaves the cursor in the quantity column. A cancelled dialog or an empty choice leaves
        /// the row as it was.
        /// </summary>
        private void LookUpMOD_MAT(DataGridViewRow row)
        {
            try
            {
                // Keeps the cell's value from before the lookup in the shared CellValue2 holder;
                // Convert.ToString turns a null cell into an empty string.
                CellValue2.Value2 = Convert.ToString(row.Cells["mODMATDataGridViewTextBoxColumn"].Value);
                using (FormLookup lookup = new FormLookup(LookupTypes.LookupMaterials, null))
                {
                    DialogResult result;

                    result = lookup.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        if (!String.IsNullOrEmpty(lookup.KeyValue))
                        {
                            // The writes go to the row under the grid's current cell, not to the
                            // row argument, so the two are expected to be the same row.
                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value = lookup.KeyValue;
                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mATDESCDataGridViewTextBoxColumn"].Value = lookup.Description;
                            // The extra description is read from MATERIALS.MAT_DESCS for the
                            // chosen key.
                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODDESCSDataGridViewTextBoxColumn"].Value = Data.ReadString("MATERIALS", "MAT_DESCS", lookup.KeyValue, null);

                            // Ending the grid edit and then the CurrencyManager edit pushes the
                            // new values into the bound DataRow; without this, later reads of the
                            // data source would not see the chosen material.
                            dgvMATORDERDET.CurrentRow.DataGridView.EndEdit();
                            dgvMATORDERDET.EndEdit();

                            // The CurrencyManager is looked up with the same DataSource and
                            // DataMember the grid binds to, so it is the manager of the detail
                            // rows.
                            CurrencyManager cm = (CurrencyManager)dgvMATORDERDET.BindingContext[dgvMATORDERDET.DataSource, dgvMATORDERDET.DataMember];
                            cm.EndCurrentEdit();

                            //in order that is skoči v ustrezno celico
                            dgvMATORDERDET.CurrentCell = dgvMATORDERDET["mODQTYDataGridViewTextBoxColumn", dgvMATORDERDET.CurrentCellAddress.Y];

                            // Writes the key again after the cell moved to the quantity column, so
                            // the material cell holds the chosen key when the reservation code
                            // below reads it back from the grid.
                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value = lookup.KeyValue;
                           
                            // Loads the supplier terms of the chosen material.
                            FillMATSUPP(lookup.KeyValue);

                            //preberemo trenutno dosegljivo zalogo in v stolpec mSTQTYDataGridViewTextBoxColumn vpišemo to zalogo.
                            Double matStQty = 0F;
                            double price = 0F;
                            // GetQtyPriceFromStock fills the stock quantity and price by reference
                            // and returns a success flag; only the quantity goes to the grid, and
                            // a false result puts the text "N/A" into the stock column instead of
                            // a number.
                            bool getPrice = MaterialHelper.GetQtyPriceFromStock(lookup.KeyValue, ref matStQty, ref price);

                            //v mSTQTYDataGridViewTextBoxColumn je QTY on stock.

                            if (getPrice == false)
                            {
                                dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mSTQTYDataGridViewTextBoxColumn"].Value = "N/A";
                            }
                            else
                            {
                                dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mSTQTYDataGridViewTextBoxColumn"].Value = matStQty;
                            }
                            // Enables the detail save button to mark unsaved changes; UseData then
                            // runs just as the Use button would run it.
                            btnSaveMatOrderDet.Enabled = true;
                            UseData();
                            //in order, that skoči v ustrezno celico
                            dgvMATORDERDET.CurrentCell = dgvMATORDERDET["mODQTYDataGridViewTextBoxColumn", dgvMATORDERDET.CurrentCellAddress.Y];

                            // Reservations are recomputed on a connection of their own, which is
                            // opened and disposed inside this block.
                            using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
                            {
                                Double matQty = 0F;
                                connection.Open();
                                // QtyReserved's table loses its rows and columns before each
                                // query, so figures from an earlier material cannot carry over.
                                QtyReserved.Table.Clear();
                                QtyReserved.Table.Columns.Clear();
                                if (!String.IsNullOrEmpty(dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value.ToString()))
                                {
                                    // Gets the reserved quantity of this material for the order
                                    // number shown in lblOrOrderNrValue.
                                    matQty = QtyReserved.GetQtyReservedLineByLine(dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value.ToString(), lblOrOrderNrValue.Text,connection);
                                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["QTY_RESERVED"].Value = matQty;
                                    // Available is the stock cell text, parsed by
                                    // MtConvert.StrToFloatCC, minus the reserved quantity; for
                                    // example, stock 120 and reserved 45 give 75.
                                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Value = MtConvert.StrToFloatCC(dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mSTQTYDataGridViewTextBoxColumn"].Value.ToString()) - matQty; ;
                                }
                            }
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                // Any SystemException from the dialog, the grid or the database ends the method
                // here and is shown to the user; cell values written before the failure stay in
                // the grid.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Runs the supplier lookup for the current detail row. On a non-empty choice it writes the
        /// supplier key and its first name line, commits the edit the same way as the material
        /// lookup and moves to the quantity column. No quantities are recomputed here.
        /// </summary>
        private void LookUpMOD_SUPP(DataGridViewRow row)
        {
            try
            {
                // Keeps the pre-lookup supplier key in CellValue2, as the other lookups do.
                CellValue2.Value2 = Convert.ToString(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value);
                using (FormLookup lookup = new FormLookup(LookupTypes.LookupSuppliers, null))
                {

                    DialogResult result;

                    result = lookup.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        if (!String.IsNullOrEmpty(lookup.KeyValue))
                        {
                            //in order, that vpiše šifro dobavitelja v delovni nalog
                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODSUPPDataGridViewTextBoxColumn"].Value = lookup.KeyValue;
                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["sUPPNAME1DataGridViewTextBoxColumn"].Value = lookup.Description;

                            // Commits the supplier values to the bound row before the current cell
                            // changes.
                            dgvMATORDERDET.CurrentRow.DataGridView.EndEdit();
                            dgvMATORDERDET.EndEdit();

                            CurrencyManager cm = (CurrencyManager)dgvMATORDERDET.BindingContext[dgvMATORDERDET.DataSource, dgvMATORDERDET.DataMember];
                            cm.EndCurrentEdit();

                            //in order that is skoči v ustrezno celico
                            dgvMATORDERDET.CurrentCell = dgvMATORDERDET["mODQTYDataGridViewTextBoxColumn", dgvMATORDERDET.CurrentCellAddress.Y];

                            // Rewrites the supplier key after the cell move, as the material
                            // lookup does.
                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODSUPPDataGridViewTextBoxColumn"].Value = lookup.KeyValue;
                            btnSaveMatOrderDet.Enabled = true;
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
        /// Runs the order lookup for the current detail row. The dialog's filter limits it to
        /// orders that have a number and no end date. On a non-empty choice the order's number goes
        /// into the row, and reserved and available quantities are recomputed for the row's
        /// material.
        /// </summary>
        private void LookUpMOD_ORDER_NR(DataGridViewRow row)
        {
            try
            {
                // The previous cell value is stored first because it is passed to the dialog as
                // OrderField below.
                CellValue2.Value2 = Convert.ToString(row.Cells["mODORDERNRDataGridViewTextBoxColumn"].Value);
                using (FormLookup lookup = new FormLookup(LookupTypes.LookupOrders, null))
                {

                    DialogResult result;

                    lookup.Filter = "OR_ORDER_NR IS NOT NULL AND OR_DATE_END_OR IS NULL";
                    lookup.OrderField = CellValue2.Value2;
                    result = lookup.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        if (!String.IsNullOrEmpty(lookup.KeyValue))
                        {
                            // The value written is OrOrderNr; KeyValue only decides whether a
                            // choice was made.
                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODORDERNRDataGridViewTextBoxColumn"].Value = lookup.OrOrderNr;


                            dgvMATORDERDET.CurrentRow.DataGridView.EndEdit();
                            dgvMATORDERDET.EndEdit();

                            CurrencyManager cm = (CurrencyManager)dgvMATORDERDET.BindingContext[dgvMATORDERDET.DataSource, dgvMATORDERDET.DataMember];
                            cm.EndCurrentEdit();

                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODORDERNRDataGridViewTextBoxColumn"].Value = lookup.OrOrderNr;

                            // The reservation refresh matches the one in LookUpMOD_MAT, but it
                            // reads the stock figure already present in the row.
                            using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
                            {
                                Double matQty = 0F;
                                connection.Open();
                                QtyReserved.Table.Clear();
                                QtyReserved.Table.Columns.Clear();
                                // Skips the recomputation when the row has no material yet.
                                if (!String.IsNullOrEmpty(dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value.ToString()))
                                {
                                    matQty = QtyReserved.GetQtyReservedLineByLine(dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value.ToString(), lblOrOrderNrValue.Text, connection);
                                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["QTY_RESERVED"].Value = matQty;
                                    // Available equals the stock cell minus the reserved quantity,
                                    // for example 50 minus 20 gives 30.
                                    dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Value = MtConvert.StrToFloatCC(dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mSTQTYDataGridViewTextBoxColumn"].Value.ToString()) - matQty; ;
                                }
                            }

                            // Marks the detail grid as changed.
                            btnSaveMatOrderDet.Enabled = true;
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region MAT_SUPP

        /// <summary>
        /// Delegates to SaveMatSupp, which btnNewMatSupp_Click also calls after adding a supplier
        /// row.
        /// </summary>
        private void btnSaveMatSupp_Click(object sender, EventArgs e)
        {
            SaveMatSupp();
        }

        /// <summary>
        /// Writes pending MATSUPP changes to the database and reloads the suppliers of the current
        /// detail row's material. Nothing is written while the save button is disabled. The finally
        /// block disables the button after every attempt, whether the save succeeded, failed or
        /// returned early because no detail row is current.
        /// </summary>
        private void SaveMatSupp()
        {
            try
            {
                DataRowView _mATORDERDETCurrent = (DataRowView)this.mATORDERDETBindingSource.Current;
                if (_mATORDERDETCurrent == null)
                {
                    return;
                }

                if (btnSaveMatSupp.Enabled == true)
                {
                    // The position is saved because the refill below rebuilds the table; it is set
                    // back afterwards, so the cursor returns to the same row index.
                    Int32? newPos = mATSUPPBindingSource.Position;

                    // Validate and EndEdit commit a value still being typed, so Update sees it.
                    this.Validate();
                    mATSUPPBindingSource.EndEdit();
                      
                    // Update sends the inserted, changed and deleted MATSUPP rows to the database.
                    mATSUPPTableAdapter.Update(dataSet1.MATSUPP);

                    // The refill loads only the supplier terms of the current detail row's
                    // MOD_MAT.
                    mATSUPPTableAdapter.FillBySupplierMatSup(dataSet1.MATSUPP, ((DataRowView)this.mATORDERDETBindingSource.Current).Row["MOD_MAT"].ToString()); 

                    mATSUPPBindingSource.Position = (int)newPos;
                }
                
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                btnSaveMatSupp.Enabled = false;
            }
        }

        /// <summary>
        /// Deletes the selected supplier rows after the user confirms. Every selected row is first
        /// checked with MaterialsHelper.CheckIfExistRecordInMaterials, using the detail row's
        /// material and the row's supplier key and number. The first row found in use stops the
        /// whole delete with a message, before any row is removed. Otherwise all selected rows are
        /// removed, saved and the table is copied to StoreDataTable.
        /// </summary>
        private void btnDeleteMatSupp_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBoxes.ShowDelete();

                if (result == DialogResult.Yes)
                {
                    // Both a current detail row and a current supplier row must exist; otherwise
                    // the method returns without deleting.
                    DataRowView _mATORDERDETBindingSource = (DataRowView)this.mATORDERDETBindingSource.Current;
                    if (_mATORDERDETBindingSource == null)
                    {
                        return;
                    }

                    DataRowView _mATSUPPBindingSource = (DataRowView)this.mATSUPPBindingSource.Current;
                    if (_mATSUPPBindingSource == null)
                    {
                        return;
                    }

                    //najprej je treba od dobavittelja (MS) preveriti Material Supp. Records, če ga pridobemo potem sispomočjo MO_Mat 
                    //iz Material Order Details ugotovimo, če je material v avktivnem delovnem nalogu. če je mora javiti, da se ne more brisati.
                    //poleg tega, pa je treba ugotoviti še, če se material nahaja v kakšnem aktivnem delovnem nalogu
                    
                    string existOnCuttingsOrHT = string.Empty;
                    // All selected rows are checked before any removal, so one row still in use
                    // blocks the delete of the whole selection.
                    foreach (DataGridViewRow selRow in dgvMATSUPP.SelectedRows)
                    {
                    _mATSUPPBindingSource = (DataRowView)selRow.DataBoundItem;
                    // The material tested comes from the detail row's MOD_MAT, not from the
                    // supplier row; existOnCuttingsOrHT is filled by reference with the text shown
                    // after the "exists on" caption.
                    if (MaterialsHelper.CheckIfExistRecordInMaterials(_mATORDERDETBindingSource["MOD_MAT"].ToString(), _mATSUPPBindingSource["MS_SUPP_KEY"].ToString(), _mATSUPPBindingSource["MS_SUPP_NR"].ToString(), ref existOnCuttingsOrHT))
                    {
                        // The message captions are loaded from LangSupp by key.
                        var T19013 = LangSupp.Data.LoadString("Msg.Material", "Material:");
                        var T19014 = LangSupp.Data.LoadString("Msg.Supplier", "Dobavitelj:");                        
                        var T19015 = LangSupp.Data.LoadString("Msg.SuppNrMat", "Dobaviteljeva šifra materiala:");
                        var T19016 = LangSupp.Data.LoadString("Msg.ExistOnAcceptance", "Obstaja na prevzemu:");
                        var T19017 = LangSupp.Data.LoadString("Msg.NotPossibleDelete", "Zato brisanje ni mogoče!");
                        
                        MessageBoxes.ShowInfo(T19013 + " " + MaterialHelper.GetMatDescWithKey(_mATORDERDETBindingSource["MOD_MAT"].ToString()) + Environment.NewLine
                                               + T19014 + " " + _mATSUPPBindingSource["MS_SUPP_KEY"].ToString() + " - " + MaterialHelper.GetSuppName(_mATSUPPBindingSource["MS_SUPP_KEY"].ToString()) + Environment.NewLine
                                               + T19015 + " " + _mATSUPPBindingSource["MS_SUPP_NR"].ToString() + Environment.NewLine
                                               + T19016 + " " + existOnCuttingsOrHT + Environment.NewLine
                                               + T19017);
                        return;
                    }
                    }

                    // Removing a bound grid row deletes its DataRow, and the Update below then
                    // deletes that record in the database.
                    foreach (DataGridViewRow row in dgvMATSUPP.SelectedRows)
                    {
                        dgvMATSUPP.Rows.RemoveAt(row.Index);
                    }

                    this.Validate();
                    this.mATSUPPBindingSource.EndEdit();
                    mATSUPPTableAdapter.Update(dataSet1.MATSUPP);
                    // Keeps a copy of the saved MATSUPP table in StoreDataTable.dtMATSUPP.
                    StoreDataTable.dtMATSUPP = dataSet1.MATSUPP.Copy();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Commits the edited cell to the bound row at once and marks the supplier grid as changed
        /// by enabling its save button.
        /// </summary>
        private void dgvMATSUPP_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                CurrencyManager cm = (CurrencyManager)dgvMATSUPP.BindingContext[dgvMATSUPP.DataSource, dgvMATSUPP.DataMember];
                cm.EndCurrentEdit();
                btnSaveMatSupp.Enabled = true;
               
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);

            }
        }

        /// <summary>
        /// Before a supplier cell is edited, this handler ties the current supplier row to the
        /// current detail row's material. When MOD_MAT is not empty, both the shared Mat field and
        /// MS_MAT_KEY get that value. When the row has a material key, MAT_DESC is then read from
        /// MATERIALS for Mat. It returns early when either binding source has no current row.
        /// </summary>
        private void dgvMATSUPP_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                DataRowView _mATORDERDETCurrent = (DataRowView)this.mATORDERDETBindingSource.Current;
                if (_mATORDERDETCurrent == null)
                {
                    return;
                }

                DataRowView _mATSUPPBindingSource = (DataRowView)this.mATSUPPBindingSource.Current;
                if (_mATSUPPBindingSource == null)
                {
                    return;
                }

                // Mat is the form-level field that btnNewMatSupp_Click also sets.
                Mat = _mATORDERDETCurrent["MOD_MAT"].ToString();
                if (!String.IsNullOrEmpty(Mat))
                {
                    _mATSUPPBindingSource["MS_MAT_KEY"] = Mat;
                }
                
                if (!string.IsNullOrEmpty(_mATSUPPBindingSource["MS_MAT_KEY"].ToString()))
                {
                    using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();
                        // The material key is passed as a parameter rather than joined into the
                        // SQL text.
                        using (FbCommand cmd = new FbCommand("SELECT MAT_DESC FROM MATERIALS WHERE MAT_KEY = @MAT_KEY", conn))
                        {
                            cmd.Parameters.AddWithValue("@MAT_KEY", Mat);
                            using (FbDataReader rd = cmd.ExecuteReader())
                            {                                
                                if (rd.Read())
                                {
                                    // A grid description that differs from the catalog text is
                                    // kept as typed; a matching one is assigned the catalog text,
                                    // which leaves it the same.
                                    if (dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_MAT_DESC"].Value.ToString() != rd["MAT_DESC"].ToString())
                                    {
                                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_MAT_DESC"].Value = dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_MAT_DESC"].Value;
                                    }
                                    else
                                    {
                                        dgvMATSUPP.Rows[dgvMATSUPP.CurrentCell.RowIndex].Cells["MS_MAT_DESC"].Value = rd["MAT_DESC"].ToString();
                                    }
                                }
                                rd.Close();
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

        /// <summary>
        /// Adds a supplier row for the current detail row's material. After the supplier lookup, a
        /// new MATSUPP row takes the material key, description and order unit from the detail row
        /// and the chosen supplier key, and is saved at once. The new row is then selected by
        /// supplier key, and its MS_SUPP_NR cell is opened for editing.
        /// </summary>
        private void btnNewMatSupp_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView _mATORDERDETBindingSource = (DataRowView)this.mATORDERDETBindingSource.Current;
                if (_mATORDERDETBindingSource == null)
                {
                    return;
                }


                Mat = _mATORDERDETBindingSource["MOD_MAT"].ToString();
                String _matDesc = _mATORDERDETBindingSource["MAT_DESC"].ToString();
                String _msO_Un = _mATORDERDETBindingSource["MS_O_UN"].ToString();

                using (FormLookup lookup = new FormLookup(LookupTypes.LookupSuppliers, null))
                {
                    DialogResult result;

                    result = lookup.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        if (!String.IsNullOrEmpty(lookup.KeyValue))
                        {
                            // The new row is built from the values read above, before the lookup
                            // dialog opened.
                            DataSet1.MATSUPPRow newRow = dataSet1.MATSUPP.NewMATSUPPRow();
                            newRow.MS_MAT_KEY = Mat;
                            newRow.MS_SUPP_KEY = lookup.KeyValue;
                            newRow.MS_MAT_DESC = _matDesc;
                            newRow.MS_O_UN = _msO_Un;
                            
                            dataSet1.MATSUPP.Rows.Add(newRow);
                            // SaveMatSupp writes only while the save button is enabled, so the
                            // button is switched on first; the save then switches it off.
                            btnSaveMatSupp.Enabled = true;
                            SaveMatSupp();

                            // The save reloaded the grid, so the new row is found again by its
                            // supplier key.
                            SetPosMatSupp(lookup.KeyValue);
                            dgvMATSUPP.CurrentCell = dgvMATSUPP["MS_SUPP_NR", dgvMATSUPP.CurrentCell.RowIndex];
                            // Turned on again because SaveMatSupp's finally block switched it off,
                            // so the supplier number typed next can be saved.
                            btnSaveMatSupp.Enabled = true;
                            // BeginEdit(true) opens the cell with all of its text selected.
                            dgvMATSUPP.BeginEdit(true);
                            dgvMATSUPP.ReadOnly = false;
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
        /// Selects each grid row whose MS_SUPP_KEY equals value and clears the selection of the
        /// other rows; rows with a null key keep their state. The binding position follows each
        /// match, so when several rows match the last one wins; for example, keys A, B, A with
        /// value A end at position 2.
        /// </summary>
        private void SetPosMatSupp(string value)
        {
            int i = 0;
            foreach (DataGridViewRow row in dgvMATSUPP.Rows)
            {
                if (row.Cells["MS_SUPP_KEY"].Value != null)
                {
                    if (row.Cells["MS_SUPP_KEY"].Value.ToString() == value)
                    {
                        dgvMATSUPP.Rows[i].Selected = true;
                        mATSUPPBindingSource.Position = i;
                    }
                    else
                    {
                        dgvMATSUPP.Rows[i].Selected = false;
                    }
                }

                 // i counts every row, including rows with a null key, so it stays equal to the
                 // row index.
                 i++;
            }
        }
                  
        /// <summary>
        /// With this empty body, a value the grid cannot convert raises no message and is not
        /// corrected.
        /// </summary>
        private void dgvMATSUPP_DataError(object sender, DataGridViewDataErrorEventArgs e)   
        {
            //prepreči izpise, če je npr.vrednost decimalno število in če je vrednosno polje definirano kot integer. 
            //npr. cena = 1100.5 iz orignalne lokalne baze
        }

        /// <summary>
        /// Formats supplier grid values for display only; the bound values keep their full
        /// precision. Column 0 is never formatted. Values are parsed with double.Parse in the
        /// current culture, so text that is not a number raises an exception that the catch shows.
        /// </summary>
        private void dgvMATSUPP_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > 0)
                {
                    if ((this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_PRICE_DISC") || (this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_ADDCHGP") || (this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_SUPP_COST"))
                    {
                        if (e.Value != null && !String.IsNullOrEmpty(e.Value.ToString()))
                        {
                            var quantityFromValue = double.Parse(e.Value.ToString());
                            // N2 adds group separators and exactly two decimals; for example,
                            // 1234.5 shows as 1,234.50 where comma groups and point marks
                            // decimals.
                            e.Value = quantityFromValue.ToString("N2");
                        }
                    }

                    if ((this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_DISCOUNT") || (this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_DISCOUNT_2") || (this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_DISCOUNT_3") || (this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_DISCOUNT_4"))
                    {
                        if (e.Value != null && !String.IsNullOrEmpty(e.Value.ToString()))
                        {
                            var quantityFromValue = double.Parse(e.Value.ToString());
                            // The 0.00# format shows two or three decimals without grouping: 12.5
                            // becomes 12.50, 7.125 stays 7.125 and 3.14159 rounds to 3.142.
                            e.Value = quantityFromValue.ToString("0.00#");
                        }
                    }

                    if ((this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_P_PRICE") || (this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_PRICE") || (this.dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_PRICE_CALC"))
                    {
                        if (e.Value != null && !String.IsNullOrEmpty(e.Value.ToString()))
                        {
                            // decimalPlaces counts the digits after a comma in the value's text; a
                            // value without a comma keeps the count of 1.
                            int decimalPlaces = 1;
                            if (e.Value.ToString().Contains(","))
                            {
                                // Parsing and printing again drops trailing zeros, so a text of
                                // 12,50 counts one digit and 12,3456 counts four.
                                if (double.Parse(e.Value.ToString()).ToString().Split(',').Length == 1)
                                {
                                    decimalPlaces = 1;
                                }
                                else
                                {
                                    decimalPlaces = double.Parse(e.Value.ToString()).ToString().Split(',')[1].Length;
                                }
                            }

                            
                            if (!String.IsNullOrEmpty(e.Value.ToString()))
                            {
                                // One decimal or none is shown with N2, so 12,5 becomes 12,50;
                                // more decimals use #,0.####, with grouping and up to four
                                // decimals, so 0,12345 rounds to 0,1235.
                                if (decimalPlaces == 1)
                                {
                                    e.Value = string.Format("{0:N2}", double.Parse(e.Value.ToString()));
                                }
                                else
                                {
                                    e.Value = string.Format("{0:#,0.####}", double.Parse(e.Value.ToString()));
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

        /// <summary>
        /// Keeps the supplier grid in step with the detail grid. The event also fires when a field
        /// of the current item changes, so lookups that edit the row refill the grid as well.
        /// MATSUPP is refilled for the current MOD_MAT. The first row whose supplier key and
        /// supplier number match the detail row's MOD_SUPP and MOD_MAT_SUPP_NR becomes selected and
        /// current. If there are no detail rows, the fill uses the fixed key "-99" instead.
        /// </summary>
        private void mATORDERDETBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.mATORDERDETBindingSource != null)
                {
                    if (this.mATORDERDETBindingSource.Count > 0)
                    {
                        // The refill runs before the scan, so the scan sees the suppliers of the
                        // new material.
                        this.mATSUPPTableAdapter.FillBySupplierMatSup(this.dataSet1.MATSUPP, ((DataRowView)this.mATORDERDETBindingSource.Current).Row["MOD_MAT"].ToString());

                        int i = 0;
                        foreach (DataGridViewRow row in dgvMATSUPP.Rows)
                        {
                            if (row.Cells["MS_SUPP_KEY"].Value != null)
                            {
                                //iskanje dobavitelja na prvotnem polju mOD_SUPP (ne na MT_MAT_SUPP_NR, ki je lahko null), drugače se 
                                //vrne prazen nazaj!!!
                                if (row.Cells["MS_SUPP_KEY"].Value.ToString() == ((DataRowView)this.mATORDERDETBindingSource.Current).Row["MOD_SUPP"].ToString()
                                    && row.Cells["MS_SUPP_NR"].Value.ToString() == ((DataRowView)this.mATORDERDETBindingSource.Current).Row["MOD_MAT_SUPP_NR"].ToString())
                                {
                                    dgvMATSUPP.Rows[i].Selected = true;
                                    mATSUPPBindingSource.Position = i; //Set the current value to the row with the key.
                                    break;
                                }

                                {
                                    // This block runs only for rows that do not match, because a
                                    // match leaves the loop with break; rows after the match keep
                                    // their selection state.
                                    dgvMATSUPP.Rows[i].Selected = false;
                                }
                            }

                            i++;
                        }
                    }
                    else
                    {
                       this.mATSUPPTableAdapter.FillBySupplierMatSup(this.dataSet1.MATSUPP, "-99");
                    }
                }
                else
                {
                   this.mATSUPPTableAdapter.FillBySupplierMatSup(this.dataSet1.MATSUPP, "-99");
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);

            }
        }

        #endregion

        // ReSharper disable once InconsistentNaming
        private void SetReadOnlyLine(StatusMarOrder statusMarOrder)
        {
            // Only status Vpripravi makes the line editable; every other status makes the listed
            // detail and supplier columns read-only. The delete and Use buttons follow the
            // editable state. The edit button is enabled only in the read-only state, so exactly
            // one of the Use and edit buttons is available.
            try
            {
                bool _readOnly;

                if (statusMarOrder == StatusMarOrder.Vpripravi)
                {
                    _readOnly = false;
                }
                else
                {
                    _readOnly = true;
                }

                // Columns not listed here keep their current ReadOnly setting.
                dgvMATORDERDET.Columns["mODMOKEYDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODSUPPDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODMATDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODQTYDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODDISC1DataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODDISC2DataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODDISC3DataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODDISC4DataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODPRICEDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODORDERNRDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODADDCHGPDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODSUPPCOSTDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODQTYSTRDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODSUPPREMDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODDESCSDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODREMARKDataGridViewTextBoxColumn"].ReadOnly = _readOnly;
                dgvMATORDERDET.Columns["mODDELTERMDataGridViewTextBoxColumn"].ReadOnly = _readOnly;

                dgvMATSUPP.Columns["MS_SUPP_NR"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_PRICE"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_MAT_DESC"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_DISCOUNT"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_DISCOUNT_2"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_DISCOUNT_3"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_DISCOUNT_4"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_ADDCHGP"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_SUPP_COST"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_FACT"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_O_UN"].ReadOnly = _readOnly;
                dgvMATSUPP.Columns["MS_PRICE_CALC"].ReadOnly = _readOnly;

                btnDeleteMatOrderDet.Enabled = !_readOnly;
                btnUse.Enabled = !_readOnly;
                btnEdit.Enabled = _readOnly;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);

            }

        }

        /// <summary>
        /// Runs the same UseData that LookUpMOD_MAT calls after a material is chosen.
        /// </summary>
        private void btnUse_Click(object sender, EventArgs e)
        {
            UseData();
        }

    }


}
