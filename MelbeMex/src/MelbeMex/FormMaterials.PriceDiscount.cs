/*
 * Adds the click handler that refreshes the supplier row currently selected in the materials form
 * from one of two external price sources. It saves the record first, then branches on the supplier
 * key and machine name. The SCH branch fills the row through an awaited GetMaterial call and saves
 * again. The other branch reads a price through ReadPrice, writes it back with UpdatePrice,
 * reloads the material from Firebird, and refills the supplier grid. Errors are shown in a message
 * box, and the wait cursor is always cleared.
 */
using static MelbeMex.Global;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


namespace MelbeMex
{
    public partial class FormMaterials : System.Windows.Forms.Form
    {
        private enum InsertTypes
        {
            Above,
            Below
        }

        /// <summary>
        /// Stran starmann 
        /// </summary>


        private async void butPriceDiscount_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView currentrow = (DataRowView)mATSUPPBindingSource.Current;
                if (currentrow == null) return;
                if (currentrow["MS_SUPP_KEY"].ToString() == null) return;
                // DoEvents lets the wait cursor paint before the save and the lookups below block
                // the UI thread.
                UseWaitCursor = true;
                Application.DoEvents();

                // Saves pending edits before the lookup, so data fetched into the row is not mixed
                // with unsaved user input.
                SaveRecord();

                // The SCH path runs only when the machine name matches one of the four listed
                // names; every other case falls through to the ReadPrice path.
                if (currentrow["MS_SUPP_KEY"].ToString() == "SCH" &&
                   (Environment.MachineName == "workstation1.example" ||
                     Environment.MachineName.ToUpper() == "WIN10" ||
                     Environment.MachineName == "workstation2.example" || Environment.MachineName.ToUpper() == "WIN11"))
                {
                    if (string.IsNullOrEmpty(currentrow["MS_SUPP_NR"].ToString())) return;
                    // GetMaterial writes its results straight into currentrow, which is why the
                    // controls below are filled from that row afterwards.
                    await new Schachermayer().GetMaterial(currentrow["MS_SUPP_NR"].ToString(), currentrow);

                    textMS_MAT_DESC.Text = currentrow["MS_MAT_DESC"].ToString();
                    textMS_PRICE.Text = currentrow["MS_PRICE"].ToString();
                    cmbMS_O_UN.SelectedValue = currentrow["MS_O_UN"].ToString();
                    // Calls the drop-down handler directly so its logic runs for the unit set in
                    // code, as if the user had closed the list.
                    cmbMS_O_UN_DropDownClosed(null, null);
                    cmbMAT_ART1.SelectedValue = 7;
                    // An existing manufacturer key is kept; the supplier number is used only when
                    // the box is empty.
                    if (string.IsNullOrEmpty(textMAT_MANUF_KEY.Text))
                    {
                        textMAT_MANUF_KEY.Text = currentrow["MS_SUPP_NR"].ToString();
                    }
                    btnSave.Enabled = true;
                    SaveRecord();
                }
                else
                {
                    DataGridViewRow row = null;
                    DataRow dataRow = null;
                    string material = textMS_SUPP_NR.Text;
                    string link = string.Empty;
                    // ReadPrice returns its grid row, data row, material and link through the ref
                    // parameters.
                    new StarmanPrice().ReadPrice(currentrow, ref row, ref dataRow, ref material, ref link);

                    // If any ref result is missing, the handler returns without a message, and the
                    // finally block still clears the cursor.
                    if (row == null) return;
                    if (dataRow == null) return;
                    if (string.IsNullOrEmpty(link)) return;

                    var dt = new DataTable();

                    // The foreach casts every cell to DataGridViewTextBoxCell, so any other cell
                    // type throws InvalidCastException, which the catch block reports.
                    foreach (DataGridViewTextBoxCell c in row.Cells)
                    {
                        dt.Columns.Add(new DataColumn { ColumnName = c.OwningColumn.DataPropertyName });
                    }
                    // ImportRow copies only the values whose column names match the grid's
                    // DataPropertyName columns; those columns default to string type.
                    dt.ImportRow(dataRow);

                    // Limits the update to this supplier row; for example, MS_ID 42 gives " AND
                    // MS_ID = 42".
                    string LimId = " AND MS_ID = " + currentrow["MS_ID"].ToString();
                    bool ok = new UpdateSuppMaterialData().UpdatePrice(link, dt, currentrow["MS_SUPP_KEY"].ToString(), LimId, material);
                    if (ok == true)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        int position = mATSUPPBindingSource.Position;

                        // VZEMI SPDATE VRSTICO IZ BASE               
                        var MAT_SelectedRow = (DataRowView)mATERIALSBindingSource.Current;
                        if (MAT_SelectedRow == null) return;

                        var DataTableBase = new DataTable();

                        using (var cn = new FirebirdSql.Data.FirebirdClient.FbConnection(DB.ConnectionString))
                        {
                            cn.Open();
                            using (var cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT * FROM MATERIALS WHERE MAT_KEY = @MAT_KEY", cn))
                            {
                                cmd.Parameters.AddWithValue("@MAT_KEY", MAT_SelectedRow["MAT_KEY"].ToString());
                                using (FirebirdSql.Data.FirebirdClient.FbDataReader reader = cmd.ExecuteReader())
                                {
                                    DataTableBase.Load(reader);
                                    reader.Close();
                                }
                            }
                        }

                        //NAD POTREBE POSODOBI PODATKE O MATERIALU V TRENUTNI TABELI V DATAVIEW
                        var SelectedRow = dataSet1.MATERIALS.Select("MAT_KEY = " + MAT_SelectedRow["MAT_KEY"].ToString().Quoted());
                        if (SelectedRow.Length > 0)
                        {
                            // Assumes the MAT_KEY query returned at least one row.
                            var SelectedDataTableBaseRow = DataTableBase.Rows[0];
                            //V SIROKI LOOP VRZI VSE POLJA ISTA IMENA
                            foreach (DataColumn column in dataSet1.MATERIALS.Columns)
                            {
                                // Read-only columns cannot be assigned, and MST_QTY is not copied
                                // from the database row.
                                if (column.ReadOnly == true) continue;
                                if (column.ColumnName == "MST_QTY") continue;
                                SelectedRow[0][column.ColumnName] = SelectedDataTableBaseRow[column.ColumnName];
                            }
                        }
                        // AcceptChanges marks the copied values as unchanged, so they are not
                        // treated as pending edits.
                        dataSet1.MATERIALS.AcceptChanges();
                        ReadStockQtyToMaterialTable();

                        mATSUPPTableAdapter.FillBySupplier(dataSet1.MATSUPP);
                        // The refill moves the binding position, so the position saved before the
                        // reload is restored.
                        mATSUPPBindingSource.Position = position;

                        btnSave.Enabled = true;

                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.ImportFinished", "Uvoz je končan."));
                    }
                }


            }
            catch (System.SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Runs on success, on early return and after an error, so the wait cursor never
                // stays on.
                this.UseWaitCursor = false;
                Application.DoEvents();
            }

        }


    }
}
