/*
 * Handles the material order form's header navigation, saving and deletion, and the adding,
 * editing and deleting of order lines. Headers (MATORDER) and lines (MATORDERDET) live in
 * dsMaterials, and supplier prices (MATSUPP) live in dataSet1; each is reached through its own
 * binding source. The three Save buttons act as pending-change flags: change handlers turn them
 * on, and the save methods write only when their button is enabled, then turn it off. Every
 * navigation button calls SaveData first and does not move when End comes back true. lblMO_KEY
 * holds the current header key, and new lines take it as their parent key.
 */
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using static MelbeMex.SettingsData;
using VelraLin;

namespace MelbeMex
{
    public partial class FormMatOrder : Form
    {
        /// <summary>
        /// Saves pending header, line and supplier edits when the Save button is enabled. With
        /// ShowMessage the user is asked first. End comes back true on Cancel and when the save
        /// fails, so callers stop navigating or closing. When Save is disabled, End stays false.
        /// </summary>
        private void SaveData(bool ShowMessage, out bool End)
        {
            // End starts false, so a disabled Save button or a No answer lets the caller go on
            // moving or closing.
            End = false;
            try
            {
                // btnSave.Enabled is the header change flag, set by Change_Value and
                // TextBox_KeyPress. When it is off, nothing is asked and nothing is written.
                if (this.btnSave.Enabled)
                {
                    Boolean Cont_Save = false;
                    if (ShowMessage)
                    {
                        // Yes goes on to save. Cancel only sets End and leaves the data and flags
                        // as they are. No drops the edits.
                        DialogResult result = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?"));
                        if (result == DialogResult.Yes)
                        {
                            Cont_Save = true;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            End = true;
                        }
                        else if (result == DialogResult.No)
                        {
                            // All three flags are cleared so that later save calls find nothing to
                            // write. CancelEdit then drops the uncommitted edit of each source's
                            // current item.
                            btnSave.Enabled = false;
                            btnSaveMatOrderDet.Enabled = false;
                            btnSaveMatSupp.Enabled = false;
                            mATORDERBindingSource.CancelEdit();
                            mATORDERDETBindingSource.CancelEdit();
                            mATSUPPBindingSource.CancelEdit();

                        }
                    }
                    else
                    {
                        Cont_Save = true;
                    }
                    if (Cont_Save == true)
                    {
                        try
                        {
                            // Validate pushes the focused control's value into its binding before
                            // the three EndEdit calls commit the current rows. Without it, the
                            // last typed value would not reach the dataset before the update.
                            this.Validate();
                            this.mATORDERBindingSource.EndEdit();
                            this.mATORDERDETBindingSource.EndEdit();
                            this.mATSUPPBindingSource.EndEdit();

                            SaveAdditionalData();

                            // UpdateAll writes the header and line changes held in dsMaterials.
                            // MATSUPP belongs to dataSet1, so it needs its own adapter call.
                            this.tableAdapterManager.UpdateAll(this.dsMaterials);
                            this.mATSUPPTableAdapter.Update(dataSet1.MATSUPP);
                            btnSave.Enabled = false;
                            btnSaveMatOrderDet.Enabled = false;
                            btnSaveMatSupp.Enabled = false;
                        }
                        catch (SystemException ex)
                        {
                            // On a failed write, End is set so the caller stays where it is. The
                            // return skips the btnSave reset below.
                            MessageBoxes.ShowErrorException(ex);
                            End = true;
                            return;
                        }
                    }
                    // Save is turned off after any answer. A failed save has returned above with
                    // Save still on, so the changes are asked for again.
                    btnSave.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                // Errors outside the save block are only shown, and End keeps whatever value it
                // already had.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void SaveAdditionalData()
        {
            if (!string.IsNullOrEmpty(this.lblMO_KEY.Text.Trim()))
            {
                string key = this.lblMO_KEY.Text.Trim();
                DataRowView ParentRowView = (DataRowView)this.mATORDERBindingSource.Current;
                this.lblMO_KEY.Text = key;
            }
        }
        /// <summary>
        /// Throws away pending edits without asking. Clearing the three flags first means a later
        /// SaveData, SaveMatOrderDet or supplier save treats the form as unchanged.
        /// </summary>
        private void btnCloseUnits_Click(object sender, EventArgs e)
        {
            try
            {
                btnSave.Enabled = false;
                btnSaveMatOrderDet.Enabled = false;
                btnSaveMatSupp.Enabled = false;
                this.mATSUPPBindingSource.CancelEdit();


                mATORDERBindingSource.CancelEdit();
                mATORDERDETBindingSource.CancelEdit();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Lines and supplier rows are saved first; each save runs only if its own button is
        /// enabled. SaveData then asks about the header. The form closes only when End is false, so
        /// Cancel or a failed header write keeps it open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SaveMatOrderDet();
                SaveMatSupp();
                bool End;
                SaveData(true, out End);
                if (!End) Close();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// First, Previous, Next and Last share one pattern: resolve pending changes, move the
        /// header source, then copy MO_KEY into lblMO_KEY. The key is read from the grid row whose
        /// index equals the binding position, which holds only while dgvMATORDER shows rows in the
        /// source's order.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            try
            {
                bool End;
                SaveData(true, out End);
                if (End) return;
                this.mATORDERBindingSource.MoveFirst();
                // lblMO_KEY must follow the current header, because new lines copy it into
                // MOD_MO_KEY.
                this.lblMO_KEY.Text = dgvMATORDER.Rows[mATORDERBindingSource.Position].Cells["MO_KEY"].Value.ToString();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                bool End;
                SaveData(true, out End);
                if (End) return;
                this.mATORDERBindingSource.MovePrevious();
                this.lblMO_KEY.Text = dgvMATORDER.Rows[mATORDERBindingSource.Position].Cells["MO_KEY"].Value.ToString();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                bool End;
                SaveData(true, out End);
                if (End) return;
                // At the last row, MoveNext leaves the position unchanged, so the label is re-read
                // with the same key.
                this.mATORDERBindingSource.MoveNext();
                this.lblMO_KEY.Text = dgvMATORDER.Rows[mATORDERBindingSource.Position].Cells["MO_KEY"].Value.ToString();

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        private void btnLast_Click(object sender, EventArgs e)
        {
            try
            {
                bool End;
                SaveData(true, out End);
                if (End) return;
                this.mATORDERBindingSource.MoveLast();
                this.lblMO_KEY.Text = dgvMATORDER.Rows[mATORDERBindingSource.Position].Cells["MO_KEY"].Value.ToString();

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Shows the current header's status as text and stores it in MoStatus. MO_STATUS is parsed
        /// to an int and cast to StatusMarOrder, and the member's name is passed through
        /// GetDescription for the label. An empty list returns early. An empty status leaves both
        /// the label and MoStatus holding the previous header's values.
        /// </summary>
        public void FillAdditionData()
        {
            try
            {
                DataRowView ParentRowView = (DataRowView)mATORDERBindingSource.Current;
                if (ParentRowView == null)
                    return;
                if (!string.IsNullOrEmpty(ParentRowView["MO_STATUS"].ToString()))
                {
                    MoStatus = VelraLin.MtConvert.StrToInt(ParentRowView["MO_STATUS"].ToString());
                    StatusMarOrder res = (StatusMarOrder)MoStatus;
                    lblMO_STATUSValue.Text = System.Enum.GetName(typeof(StatusMarOrder), res).GetDescription().ToString();

                }

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #region Event handler
        /// <summary>
        /// Wires every control of the given form, nested ones included, to the change handlers.
        /// Those handlers only set Enabled to true, so wiring a control twice gives the same
        /// result.
        /// </summary>
        public void ChangeValueControl(Form frm)
        {
            // read and call AssignHandlersForControlCollection for all controls   
            AssignHandlersForControlCollection(frm.Controls);
        }

        /// <summary>
        /// Check boxes, radio buttons and NumericUpDown controls are wired through Click, combo
        /// boxes through DropDownClosed and text boxes through KeyPress. The HasChildren recursion
        /// reaches controls inside containers such as tab pages and panels.
        /// </summary>
        private void AssignHandlersForControlCollection(Control.ControlCollection coll)
        {
            foreach (Control con in coll)
            {
                if (con is CheckBox)
                    (con as CheckBox).Click += new EventHandler(this.Change_Value);
                if (con is RadioButton)
                    (con as RadioButton).Click += new EventHandler(this.Change_Value);
                if (con is TextBox)
                    (con as TextBox).KeyPress += new KeyPressEventHandler(this.TextBox_KeyPress);
                if (con is ComboBox)
                    (con as ComboBox).DropDownClosed += new EventHandler(this.Change_Value);
                if (con is NumericUpDown)
                    (con as NumericUpDown).Click += new EventHandler(this.Change_Value);
                if (con.HasChildren)
                    AssignHandlersForControlCollection(con.Controls);
            }
        }

        /// <summary>
        /// Marks only the header as changed; the line and supplier flags are set elsewhere.
        /// </summary>
        private void Change_Value(object sender, EventArgs e)
        {
           
            this.btnSave.Enabled = true;

        }
        /// <summary>
        /// Typing in the three named text boxes never marks the header as changed. Enter and key
        /// char 3 (produced by Ctrl+C) are ignored as well, so confirming or copying text does not
        /// enable Save.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((TextBox)sender).Name == "textMD_KEY") return;
            if (((TextBox)sender).Name == "textOR_ORDER_NR") return;
            if (((TextBox)sender).Name == "textMO_TEXT_FIND") return;

            //ENTER
            if (e.KeyChar == (char)Keys.Enter)
                return;
            //CANCEL
            if (e.KeyChar == 3)
                return;

            btnSave.Enabled = true;
        }
        #endregion
        #region dgvMATORDER

        /// <summary>
        /// Changes only the displayed text; the bound MO_STATUS value stays numeric. The
        /// ColumnIndex &gt; 0 test keeps the first column out even if it is bound to MO_STATUS. A
        /// numeric value is cast to StatusMarOrder and shown by its member's description.
        /// </summary>
        private void dgvMATORDER_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > 0 &&
                    dgvMATORDER.Columns[e.ColumnIndex].DataPropertyName == "MO_STATUS" &&
                    e.Value != null &&
                    e.Value.ToString() != "")
                {
                    int status = VelraLin.MtConvert.StrToInt(e.Value.ToString());
                    StatusMarOrder res = (StatusMarOrder)status;
                    e.Value = System.Enum.GetName(typeof(StatusMarOrder), res).GetDescription().ToString();
                }

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvMATORDER_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The binding position is used rather than e.RowIndex, because a grid click has
            // already moved the bound source to the clicked row.
            this.lblMO_KEY.Text = dgvMATORDER.Rows[mATORDERBindingSource.Position].Cells["MO_KEY"].Value.ToString();

            FillAdditionData();
        }

        private void btnNewToolStrip_Click(object sender, EventArgs e)
        {
            // The number is taken and the counter raised before NewRecord runs, so a failure
            // inside NewRecord still uses up the number. If the next number were 105, the new key
            // would be X105.
            string NextOrderNr = "X" + SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.MatOrder);
            SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.MatOrder);
            try
            {
                NewRecord(NextOrderNr);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Builds a header row with an id from GetLastMO_ID, the upper-cased key and the current
        /// time, then writes it to the database at once. AcceptChanges then marks it unchanged, so
        /// a later UpdateAll does not insert it a second time. RemoveFilter makes sure the new row
        /// is visible before Find positions on its key.
        /// </summary>
        private void NewRecord(string value)
        {
            dsMaterials.MATORDERRow newRow = dsMaterials.MATORDER.NewMATORDERRow();
            newRow.MO_ID = GetLastMO_ID();
            newRow.MO_KEY = value.ToUpper();
            newRow.MO_DATE = DateTime.Now;

            DateTime dt;
            dt = newRow.MO_DATE;

            this.dsMaterials.MATORDER.Rows.Add(newRow);
            this.Validate();
            this.mATORDERBindingSource.EndEdit();
            //Se shrani ker mora za Foreign key existirati Master row   
            mATORDERTableAdapter.Update(this.dsMaterials.MATORDER);
            dsMaterials.MATORDER.AcceptChanges();
            this.mATORDERBindingSource.RemoveFilter();
            //Ker je ta datum ujet v bindingsource kot varnost da se datum ne briše.
            this.mATORDERBindingSource.Position = this.mATORDERBindingSource.Find("MO_KEY", value.ToUpper());
            // The text box gets dt in the current culture's short date form. Converting that text
            // back on the next step keeps only the day, so a row created at 14:35 ends up holding
            // midnight of the same day. That assignment puts the row back in edit, and it stays
            // pending until the next EndEdit and save.
            textMO_DATE.Text = String.Format(dt.ToShortDateString(), "dd.MM.yyyy");
            DataRowView drV = (DataRowView)this.mATORDERBindingSource.Current;

            drV["MO_DATE"] = System.Convert.ToDateTime(this.textMO_DATE.Text);
            // Switches to the second tab and refreshes the status label for the new header.
            // HideButtonDocNavigator is called only after that.
            this.tabControl1.SelectedIndex = 1;
            this.lblMO_KEY.Focus();
            FillAdditionData();
            //Skrije navigator, nastavi statuse gumbov za spremembo... 
            HideButtonDocNavigator();
            // Starts the line source at its first item, the first line under the new header.
            this.mATORDERDETBindingSource.Position = 0;
        }
        private void dgvMATORDER_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Opens the second tab for the double-clicked header. The detail
                // CurrentItemChanged handler is called directly with null arguments, so it must
                // not depend on sender or e. The line flag is cleared afterwards, so opening an
                // order does not count as a change.
                this.tabControl1.SelectedIndex = 1;
                FillAdditionData();
                this.mATORDERDETBindingSource_CurrentItemChanged(null, null);
                this.btnSaveMatOrderDet.Enabled = false;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when no header is current. The confirmation shows the header's
                // MO_KEY.
                DataRowView drV = (DataRowView)mATORDERBindingSource.Current;
                if (drV == null)
                    return;
                DialogResult result = MessageBoxes.ShowDelete(null, this.Text, drV["MO_KEY"].ToString());
                if (result == DialogResult.Yes)
                {
                    // The row is removed through the navigator's binding source, and UpdateAll
                    // then sends the deletion together with any other pending changes in
                    // dsMaterials.
                    this.mATORDERBindingNavigator.BindingSource.RemoveCurrent();
                    this.Validate();
                    this.mATORDERBindingSource.EndEdit();
                    this.mATORDERDETBindingSource.EndEdit();
                    this.tableAdapterManager.UpdateAll(this.dsMaterials);

                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        private void btnNewMatOrderDet_Click(object sender, EventArgs e)
        {

            // The command and reader are declared outside the try, so the finally block can close
            // the first reader even after an error.
            FbCommand tSql = null;
            FbDataReader tReader = null;
            try
            {

                using (FormLookup FormLookUp = new FormLookup(LookupTypes.LookupMaterials))
                {
                    FormLookUp.FilterLookUpMaterial = true;
                    // Continues only when the lookup ends with OK and returns a non-empty material
                    // key.
                    if (FormLookUp.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(FormLookUp.KeyValue))
                    {
                        //Dobi iz dobavitelja dolocenega z dokumentom
                        using (var connection = new FbConnection(Global.DB.ConnectionString))
                        {
                            connection.Open();
                            // Only the first row read is used, so when a material has several
                            // suppliers, the one with the lowest MS_ID gives the supplier, prices
                            // and discounts.
                            tSql = new FbCommand("SELECT * FROM MATSUPP WHERE MS_MAT_KEY = @MAT_KEY ORDER BY MS_ID ", connection);
                            tSql.Parameters.AddWithValue("@MAT_KEY", FormLookUp.KeyValue);
                            tReader = tSql.ExecuteReader();
                            // With a supplier row, the line is filled with prices and discounts
                            // and left unsaved with its flag on. Without one, the line gets only
                            // the material texts and is saved at once further down.
                            if (tReader.Read())
                            {
                                dsMaterials.MATORDERDETRow newRow = this.dsMaterials.MATORDERDET.NewMATORDERDETRow();
                                newRow.MOD_MO_KEY = this.lblMO_KEY.Text;
                                newRow.MOD_ID = this.GetLastMOD_ID();
                                newRow.MOD_SUPP = tReader["MS_SUPP_KEY"].ToString();
                                newRow.MOD_MAT = FormLookUp.KeyValue;
                                newRow.MOD_QTY = 0;
                                // Each price and discount uses the same rule: a NULL column reads
                                // as DBNull, whose text is empty, and gives 0. Any other value is
                                // converted from its text form with the current culture.
                                newRow.MOD_PRICE = !string.IsNullOrEmpty(tReader["MS_PRICE"].ToString()) ? System.Convert.ToDecimal(tReader["MS_PRICE"].ToString()) : 0;
                                newRow.MOD_PRICE_CALC = !string.IsNullOrEmpty(tReader["MS_PRICE_CALC"].ToString()) ? System.Convert.ToDecimal(tReader["MS_PRICE_CALC"].ToString()) : 0;
                                newRow.MOD_DISC1 = !string.IsNullOrEmpty(tReader["MS_DISCOUNT"].ToString()) ? System.Convert.ToDecimal(tReader["MS_DISCOUNT"].ToString()) : 0;
                                newRow.MOD_DISC2 = !string.IsNullOrEmpty(tReader["MS_DISCOUNT_2"].ToString()) ? System.Convert.ToDecimal(tReader["MS_DISCOUNT_2"].ToString()) : 0;
                                newRow.MOD_DISC3 = !string.IsNullOrEmpty(tReader["MS_DISCOUNT_3"].ToString()) ? System.Convert.ToDecimal(tReader["MS_DISCOUNT_3"].ToString()) : 0;
                                newRow.MOD_DISC4 = !string.IsNullOrEmpty(tReader["MS_DISCOUNT_4"].ToString()) ? System.Convert.ToDecimal(tReader["MS_DISCOUNT_4"].ToString()) : 0;
                                newRow.MOD_PRICE_DISC = !string.IsNullOrEmpty(tReader["MS_PRICE_DISC"].ToString()) ? System.Convert.ToDecimal(tReader["MS_PRICE_DISC"].ToString()) : 0;
                                newRow.MOD_QTY_DELIVERY = 0;
                                //ker added fields v dataset.xsd
                                FbCommand tSql2 = new FbCommand("SELECT SUPP_NAME1 FROM SUPPLIERS WHERE SUPP_KEY = @SUPP_KEY", connection);
                                tSql2.Parameters.AddWithValue("@SUPP_KEY", newRow.MOD_SUPP);
                                FbDataReader tReader2 = tSql2.ExecuteReader();
                                if (tReader2.Read())
                                {
                                    newRow.SUPP_NAME1 = tReader2["SUPP_NAME1"].ToString();
                                }
                                //ker added fields v dataset.xsd
                                tSql2 = new FbCommand("SELECT MAT_DESC, MAT_KEY2, MAT_DESCS, MAT_O_UN FROM MATERIALS WHERE MAT_KEY = @MAT_KEY", connection);
                                tSql2.Parameters.AddWithValue("@MAT_KEY", newRow.MOD_MAT);
                                tReader2 = tSql2.ExecuteReader();
                                if (tReader2.Read())
                                {
                                    newRow.MAT_DESC = tReader2["MAT_DESC"].ToString();
                                    newRow.MAT_KEY2 = tReader2["MAT_KEY2"].ToString();
                                    newRow.MOD_DESCS= tReader2["MAT_DESCS"].ToString();
                                    newRow.MAT_O_UN = tReader2["MAT_O_UN"].ToString();
                                }
                                tReader2.Close();
                                if (tSql2 != null) tSql2 = null;

                                // Loads the supplier list for the chosen material and clears the
                                // supplier flag.
                                FillMATSUPP(FormLookUp.KeyValue);


                                //Pogledamo avaliable qty
                                double TempMST_QTY = 0;
                                double TempPriceStock = 0;
                                // MST_QTY is a text column: it gets "N/A" when no stock entry is
                                // found, and otherwise the stock quantity as a string.
                                bool isFind = MaterialHelper.GetQtyPriceFromStock(FormLookUp.KeyValue, ref TempMST_QTY, ref TempPriceStock, null);
                                if (!isFind) newRow.MST_QTY = "N/A";
                                else newRow.MST_QTY = TempMST_QTY.ToString();


                                // The new row is taken to be last in the source's order. MoveLast
                                // and the grid row at that position are used to make it current.
                                this.dsMaterials.MATORDERDET.Rows.Add(newRow);
                                this.mATORDERDETBindingSource.MoveLast();
                                // Mono's grid does not follow the position to an order's first line: the new line is made current.
                                this.dgvMATORDERDET.CurrentCell = this.dgvMATORDERDET.Rows[this.mATORDERDETBindingSource.Position].Cells[0];
                                this.btnSaveMatOrderDet.Enabled = true;
                                UseData();
                                //set focus grid...
                                this.dgvMATORDERDET.CurrentCell = dgvMATORDERDET["mODQTYDataGridViewTextBoxColumn", dgvMATORDERDET.CurrentCellAddress.Y];
                                this.dgvMATORDERDET.BeginEdit(true);
                            }
                            else
                            {

                                // If the material itself is not found, no line is added, and the
                                // steps below work on whatever row is current.
                                tSql = new FbCommand("SELECT MAT_DESC, MAT_DESCS, MAT_O_UN FROM MATERIALS WHERE MAT_KEY = @MAT_KEY", connection);
                                tSql.Parameters.AddWithValue("@MAT_KEY", FormLookUp.KeyValue);
                                using (FbDataReader tReader2 = tSql.ExecuteReader())
                                {
                                    if (tReader2.Read())
                                    {
                                        dsMaterials.MATORDERDETRow newRow = this.dsMaterials.MATORDERDET.NewMATORDERDETRow();
                                        newRow.MOD_MO_KEY = this.lblMO_KEY.Text;
                                        newRow.MOD_ID = this.GetLastMOD_ID();
                                        newRow.MOD_MAT = FormLookUp.KeyValue;
                                        newRow.MAT_DESC = tReader2["MAT_DESC"].ToString();
                                        newRow.MOD_DESCS = tReader2["MAT_DESCS"].ToString();
                                        newRow.MAT_O_UN = tReader2["MAT_O_UN"].ToString();

                                        this.dsMaterials.MATORDERDET.Rows.Add(newRow);
                                        this.mATORDERDETBindingSource.MoveLast();
                                        this.dgvMATORDERDET.CurrentCell = this.dgvMATORDERDET.Rows[this.mATORDERDETBindingSource.Position].Cells[0];
                                    }
                                    tReader2.Close();
                                }

                                this.btnSaveMatOrderDet.Enabled = true;
                                //ali smo na zadnji prazni vrstici -> naredi za dvig
                                if (dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Value != null &&
                                    dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Value.ToString() == "" &&
                                    dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value != DBNull.Value)
                                {
                                    dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Value
                                        = this.GetLastMOD_IDX();
                                }
                                //end
                                // sortiranje za dodajanje in posodabljanje
                                this.SaveMatOrderDet();
                                // SaveMatOrderDet runs above because the flag was just enabled.
                                // After it, the quantity cell of the current row is opened for
                                // editing.
                                this.dgvMATORDERDET.CurrentCell = dgvMATORDERDET["mODQTYDataGridViewTextBoxColumn", dgvMATORDERDET.CurrentCellAddress.Y];
                                this.dgvMATORDERDET.BeginEdit(true);

                            }
                        }

                        //get qty rezervacije
                        using (var connectionx = new FbConnection(Global.DB.ConnectionString))
                        {
                            double TempQty;
                            connectionx.Open();
                            QtyReserved.Table.Clear();
                            QtyReserved.Table.Columns.Clear();
                            if (!string.IsNullOrEmpty(dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value.ToString()))
                            {
                                TempQty = QtyReserved.GetQtyReservedLineByLine(dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value.ToString(), lblOrOrderNrValue.Text, connectionx);
                                dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["QTY_RESERVED"].Value = TempQty;
                                //nastavim avaliable/raspoložljivo
                                dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["aVAILABLEDataGridViewTextBoxColumn"].Value
                                    = VelraLin.MtConvert.StrToFloatCC(dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mSTQTYDataGridViewTextBoxColumn"].Value.ToString()) - TempQty;
                            }
                        }

                        // The line flag is set again after the reserved-quantity step, so the line
                        // counts as changed.
                        this.btnSaveMatOrderDet.Enabled = true;
                    }



                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Closes the reader of the supplier query. The other readers are closed inside the
                // branches.
                if (tReader!= null) tReader.Close();
                if (tSql!= null) tSql = null;

            }
        }


        /// <summary>
        /// Stores the material in Mat, clears the supplier flag and fills dataSet1.MATSUPP for that
        /// material. EnforceConstraints is switched off before the fill and is not switched back on
        /// here.
        /// </summary>
        private void FillMATSUPP(string materials)
        {
            try
            {
                Mat = materials;
                this.btnSaveMatSupp.Enabled = false;
                this.dataSet1.EnforceConstraints = false;
                this.mATSUPPTableAdapter.FillBySupplierMatSup(this.dataSet1.MATSUPP, materials);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #region  dgvMATORDERDET

        private void dgvMATORDERDET_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete with or without Ctrl both go through the delete button, so its confirmation
            // and status check always apply.
            if (e.KeyCode == Keys.Delete && e.Control || e.KeyCode == Keys.Delete)
            {
                btnDeleteMatOrderDet.PerformClick();
            }
        }
        /// <summary>
        /// After confirmation, the whole delete is refused if any selected line has a status other
        /// than 0. All lines are checked before any row is removed, so nothing is deleted in part.
        /// </summary>
        private void btnDeleteMatOrderDet_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBoxes.ShowDelete(null, null, null);
                if (result == DialogResult.Yes)
                {
                    foreach (DataGridViewRow dgvrow in dgvMATORDERDET.Rows)
                    {
                        if (dgvrow.Selected && VelraLin.MtConvert.StrToInt(dgvrow.Cells["mODSTATUSDataGridViewTextBoxColumn"].Value.ToString()) != 0)
                        {
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.DeleteMatOrder", "Vrstica, ki jo brišete ni v statusu V pripravi. Zato brisanje ni mogoče."));
                            return;
                        }
                    }
                    foreach (DataGridViewRow dgvrow in this.dgvMATORDERDET.SelectedRows)
                    {
                        this.dgvMATORDERDET.Rows.RemoveAt(dgvrow.Index);
                    }
                    this.Validate();
                    this.mATORDERDETBindingSource.EndEdit();
                    // The removal is written and accepted first, so the renumbering below sees
                    // only the remaining lines.
                    this.mATORDERDETTableAdapter.Update(this.dsMaterials.MATORDERDET);
                    this.dsMaterials.MATORDERDET.AcceptChanges();
                    //Pri brisanju posameznih vrstic rabimo še ponoven prevod
                    int i = 1;
                    System.Data.DataTable BMPO = this.dsMaterials.Tables["MATORDERDET"];
                    DataRowView ParentRowView = (DataRowView)this.mATORDERBindingSource.Current;
                    foreach (DataRow row in BMPO.Select("MOD_MO_KEY = " + "'" + ParentRowView["MO_KEY"] + "'"))
                    {
                        row["MOD_IDX"] = i;
                        i++;
                    }
                    this.Validate();
                    this.mATORDERDETBindingSource.EndEdit();
                    // The new numbers are written in a second update, then the line handler and
                    // the grid painting are refreshed.
                    this.mATORDERDETTableAdapter.Update(this.dsMaterials.MATORDERDET);
                    this.dsMaterials.MATORDERDET.AcceptChanges();
                    this.mATORDERDETBindingSource_CurrentItemChanged(null, null);
                    this.PaintGrid();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnSaveMatOrderDet_Click(object sender, EventArgs e)
        {

            // Keeps the first visible row across the save, so the grid does not scroll.
            int gridsaveindex = dgvMATORDERDET.FirstDisplayedScrollingRowIndex;
            SaveMatOrderDet();
            dgvMATORDERDET.FirstDisplayedScrollingRowIndex = gridsaveindex;
        }
        /// <summary>
        /// Saves only when the line flag is on and a cell is current. EndEdit commits the cell
        /// being edited. The write happens only when the current row has both a material and an
        /// index. The flag is cleared whether or not the row was written.
        /// </summary>
        private void SaveMatOrderDet()
        {
            try
            {
                if (this.btnSaveMatOrderDet.Enabled)
                {
                    if (dgvMATORDERDET.CurrentCell != null)
                    {
                        dgvMATORDERDET.EndEdit();


                        if (dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value != DBNull.Value &&
                            dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Value != DBNull.Value)
                        {
                            DataRowView currentLine = (DataRowView)this.mATORDERDETBindingSource.Current;

                            SaveUpdateLine(currentLine);

                        }
                        dgvMATORDERDET.CancelEdit();
                        this.btnSaveMatOrderDet.Enabled = false;
                    }
                    // PaintGrid runs whenever the flag was on, even when no cell was current.
                    this.PaintGrid();

                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// The adapter writes every changed line in MATORDERDET, not only currentLine; currentLine
        /// is used only to refresh the header status. The grid's sort is saved before the update
        /// and restored after it.
        /// </summary>
        private void SaveUpdateLine(DataRowView currentLine)
        {
            SaveSorting(dgvMATORDERDET);
            this.Validate();
            this.mATORDERDETBindingSource.EndEdit();
            this.mATORDERDETTableAdapter.Update(this.dsMaterials.MATORDERDET);
            this.dsMaterials.MATORDERDET.AcceptChanges();
            this.RefreshHeaderStatus(currentLine);
            RestoreSorting(dgvMATORDERDET);
        }

        private void dgvMATORDERDET_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The handler detaches itself so that writing cell values below does not fire it
                // again. The finally block attaches it again even after an error.
                dgvMATORDERDET.CellValueChanged -= new DataGridViewCellEventHandler(this.dgvMATORDERDET_CellValueChanged);

                if (dgvMATORDERDET.CurrentCell != null)
                {
                    //ali smo na zadnji prazni vrstici -> naredi za dvig
                    if (dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Value != null &&
                        dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Value.ToString() == "" &&
                        dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODMATDataGridViewTextBoxColumn"].Value != DBNull.Value)
                    {
                        dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODIDXDataGridViewTextBoxColumn"].Value
                            = this.GetLastMOD_IDX();
                    }
                    //end
                    //Če posegamo v ceno je pri vhodu v celico bil save disebled 
                    //Tu ga ponovno vklopimo za vse "grid cells changed" dogodke   
                    double PriceDisc = 0;
                    // A change to the price or any of the four discounts recomputes the discounted
                    // price through PriceLeave and writes it into MOD_PRICE_DISC.
                    if (dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_PRICE" ||
                        dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC1" ||
                        dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC2" ||
                        dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC3" ||
                        dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_DISC4")
                    {
                        this.PriceLeave(e, ref PriceDisc);
                        dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODPRICEDISCDataGridViewTextBoxColumn"].Value = PriceDisc;


                    }
                    if (dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_QTY")
                    {
                        if (dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODQTYDataGridViewTextBoxColumn"].Value != null &&
                          dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODQTYDataGridViewTextBoxColumn"].Value.ToString() != "")
                        {
                            // Quantities are parsed with the current culture and rounded up to
                            // three decimals. For example, 1.2341 becomes 1234.1, Ceiling gives
                            // 1235, and the result is 1.235.
                            double QTY = double.Parse(dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODQTYDataGridViewTextBoxColumn"].Value.ToString());
                            dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODQTYDataGridViewTextBoxColumn"].Value = Math.Ceiling(QTY * 1000) / 1000; 
                        }
                    }

                    if (dgvMATORDERDET.Columns[e.ColumnIndex].DataPropertyName == "MOD_QTY_DELIVERY")
                    {
                        if (dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODQTYDELIVERYDataGridViewTextBoxColumn"].Value != null &&
                          dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODQTYDELIVERYDataGridViewTextBoxColumn"].Value.ToString() != "")
                        {
                            double QTY_DEL = double.Parse(dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODQTYDELIVERYDataGridViewTextBoxColumn"].Value.ToString());
                            dgvMATORDERDET.Rows[this.dgvMATORDERDET.CurrentCell.RowIndex].Cells["mODQTYDELIVERYDataGridViewTextBoxColumn"].Value = Math.Ceiling(QTY_DEL * 1000) / 1000;
                        }
                    }


                    //end

                }
                // The line flag is set for every cell change, even when no cell is current.
                this.btnSaveMatOrderDet.Enabled = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                dgvMATORDERDET.CellValueChanged += new DataGridViewCellEventHandler(this.dgvMATORDERDET_CellValueChanged);
            }

        }
        #endregion
    }
}
