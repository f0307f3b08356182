/*
 * Drives the document side of a goods-acceptance form. It shows the current document's dates,
 * switches which edit handlers and buttons are live according to the document status, and writes
 * header and line changes back through the typed dataset's table adapters. FillAdditionData runs
 * when a document row is picked: it renders the three date columns as dd.MM.yyyy text and then
 * calls BtnExecuteDisable. UpdateDate parses that same format back into the row just before
 * SaveData writes the header. Lines of a status 1 or 2 document change only through a password
 * prompt and FormCorrectAcceptance, which also adjusts stock; lines of other documents are edited
 * in place with lookups. btnSave and btnSaveLine act as shared pending-change flags that SaveData
 * reads and clears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    partial class FormAcceptance
    {
        /// <summary>
        /// Dodaj dodatne podatke
        /// </summary>
        public void FillAdditionData()
        {
            // The date block runs only when the document binding source has rows.
            // BtnExecuteDisable is always called at the end, so handlers and buttons follow the
            // current document even when the list is empty. Exceptions are shown, not rethrown.
            try
            {
                //Data update
                if (mATERIALDOCBindingSource.Count > 0)
                {
                    // The boxes are cleared and their pickers hidden before any value is read. If
                    // a parse below throws, the boxes not yet reached stay empty instead of
                    // showing the previous document's dates.
                    textMD_DEL_DATE.Text = string.Empty;
                    textMD_DOFA_DATE.Text = string.Empty;
                    textMD_DATE.Text = string.Empty;
                    textMD_DEL_DATE.DatePickerHide();
                    textMD_DOFA_DATE.DatePickerHide();
                    textMD_DATE.DatePickerHide();
                    // Each date column is compared as text. The fixed literal or an empty value
                    // leaves the box blank; a DBNull column gives an empty string here. Anything
                    // else is parsed with DateTime.Parse under the current culture and shown as
                    // dd.MM.yyyy, the pattern UpdateDate expects back.
                    if (((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DEL_DATE"].ToString() == "1. 01. 0001 00:00:00" || ((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DEL_DATE"].ToString() == "")
                    {
                        textMD_DEL_DATE.Text = string.Empty;
                    }
                    else if (((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DEL_DATE"].ToString() != "")
                    {
                        // Only the date part is shown. The time of day is dropped by the format,
                        // so a later save through UpdateDate stores midnight of that day.
                        textMD_DEL_DATE.Text = DateTime.Parse(((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DEL_DATE"].ToString()).ToString("dd.MM.yyyy");
                    }
                    if (((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DOFA_DATE"].ToString() == "1. 01. 0001 00:00:00" || ((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DOFA_DATE"].ToString() == "")
                    {
                        textMD_DOFA_DATE.Text = string.Empty;
                    }
                      else if (((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DOFA_DATE"].ToString() != "")
                    {
                        textMD_DOFA_DATE.Text = DateTime.Parse(((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DOFA_DATE"].ToString()).ToString("dd.MM.yyyy");
                    }
                    if (((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DATE"].ToString() == "1. 01. 0001 00:00:00" || ((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DATE"].ToString() == "")
                    {
                        textMD_DATE.Text = string.Empty;
                    }
                        else if (((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DATE"].ToString() != "")
                    {
                        textMD_DATE.Text = DateTime.Parse(((DataRowView)mATERIALDOCBindingSource.Current).Row["MD_DATE"].ToString()).ToString("dd.MM.yyyy");
                    }
                }
                this.BtnExecuteDisable();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Sets the editing paths from the current document's MD_STATUS. Each handler is detached
        /// first, so reattaching it below never stacks a second subscription; detaching one that is
        /// not attached does nothing. With no current row or status 0, all three handlers come
        /// back. Status 1 or 2 brings back only CellDoubleClick, and any other status leaves all
        /// three off. The import button shows only for a current document whose supplier's import
        /// delivery type is not None.
        /// </summary>
        private void BtnExecuteDisable()
        {
            try
            {
                    DataRowView mdocRow = (DataRowView)mATERIALDOCBindingSource.Current;
               
                    //Ne omogoči brisanja pri spremembi vrstice
                    dgvMATERIALDOCLINE.CellDoubleClick -= new DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                    //Ne omogoči pritiska na gumb izbire
                    textMD_SUPP.Button.Click -= new EventHandler(this.textMD_SUPP_Click);
                    //Ne omogoči urejanja vrstic
                    dgvMATERIALDOCLINE.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);

                    // The null test comes first so MD_STATUS is never read from a missing row. A
                    // null current document is treated like status 0.
                    if ((mdocRow == null) || MtConvert.StrToInt(mdocRow["MD_STATUS"].ToString()) == 0)  //V PRIPRAVI VNOS IN SPREMEMBE 
                    {
                        this.SetEnabledVpripravi();
                        dgvMATERIALDOCLINE.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                        textMD_SUPP.Button.Click += new EventHandler(this.textMD_SUPP_Click);
                        dgvMATERIALDOCLINE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);
                    }
                    else if (MtConvert.StrToInt(mdocRow["MD_STATUS"].ToString()) == 1)  //PREVZETO SAMO POPRAVEK PRITISKOM NA VRSTICO
                    {
                        this.SetEnabledPrevzeto();
                        dgvMATERIALDOCLINE.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                    }
                    else if (MtConvert.StrToInt(mdocRow["MD_STATUS"].ToString()) == 2)  //LIKVIDIRANO - SAMO POPRAVEK PRITISKOM NA VRSTICO
                    {
                        this.SetEnabledLikvidirano();
                        dgvMATERIALDOCLINE.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                    }

                //Import excelle
                btnImport.Visible = mdocRow != null && SUPPLIERS.GetImportDeliveryType(mdocRow["MD_SUPP"].ToString())!=(int)ImportDeliveryTypes.None;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        ///  Save Data
        /// </summary>
        private void SaveData(bool ShowMessage, out bool End)
        {
            // End is cleared first, so every return except Cancel tells the caller it may
            // continue. With ShowMessage true the user is asked Yes/No/Cancel; with false the save
            // runs without asking. Answering No cancels pending edits on both binding sources and
            // disables both buttons, and Saved stays true.
            End = false;
            try
            {
                // This only does anything while a save button is enabled. Both buttons are
                // disabled afterwards, except after Cancel, where End tells the caller to stop,
                // and after a failed save: then the buttons stay as they are.
                if (this.btnSave.Enabled == true || btnSaveLine.Enabled==true)
                {

                    bool SaveData = false;
                    bool Saved = true;
                    if (ShowMessage == true)
                    {
                        DialogResult dr = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?"));
                        if (dr == DialogResult.Yes)
                        {
                            SaveData = true;
                        }
                        else if (dr == DialogResult.Cancel)
                        {
                            End = true;
                            return;
                        }
                        else if (dr == DialogResult.No)
                        {                            
                            btnSave.Enabled = false;
                            btnSaveLine.Enabled = false;
                            mATERIALDOCBindingSource.CancelEdit();
                            mATERIALDOCLINEBindingSource.CancelEdit();
                        }
                    }
                    else
                    {
                        SaveData = true;
                    }

                    if (SaveData == true)
                    {
                        try
                        {
                            // The header is committed in order: Validate ends the focused
                            // control's edit, UpdateDate copies the date boxes into the row,
                            // EndEdit commits the row, and only then does the adapter write
                            // MATERIALDOC. An exception here jumps to the outer catch below, so
                            // the line save is skipped and Saved becomes false.
                            if (this.btnSave.Enabled == true)
                            {
                                this.Validate();
                                this.UpdateDate();
                                mATERIALDOCBindingSource.EndEdit();
                                mATERIALDOCTableAdapter.Update(this.dsMaterials.MATERIALDOC);
                            }

                            // Under Mono the current cell can be the empty new-line row, with no line behind it.
                            if (this.btnSaveLine.Enabled == true && dgvMATERIALDOCLINE.CurrentCell != null && mATERIALDOCLINEBindingSource.Current != null)
                            {
                                // The grid's current column and row are captured before EndEdit
                                // and the update. They are restored afterwards even when the
                                // update fails, so the user stays on the same cell.
                                int currentPosition = 0;

                                //CURRENT CELL VALUE
                                Int32 curIndex = dgvMATERIALDOCLINE.CurrentCell.ColumnIndex;
                                Int32 curRow = dgvMATERIALDOCLINE.CurrentCell.RowIndex;

                                // The grid edit is ended first so the value typed in the open cell
                                // reaches the bound row before the binding source's EndEdit
                                // commits it.
                                dgvMATERIALDOCLINE.EndEdit();
                                DataRowView mdocLine = (DataRowView)mATERIALDOCLINEBindingSource.Current;
                                currentPosition = mATERIALDOCLINEBindingSource.Position;
                                int mdlId = MtConvert.StrToInt(mdocLine["MDL_ID"].ToString());
                                try
                                {
                                    this.Validate();
                                    mATERIALDOCLINEBindingSource.EndEdit();
                                    mATERIALDOCLINETableAdapter.Update(this.dsMaterials.MATERIALDOCLINE);
                                    // After a successful update, AcceptChanges marks the line
                                    // table's rows, and then the rows of every table in
                                    // dsMaterials, as unchanged.
                                    this.dsMaterials.MATERIALDOCLINE.AcceptChanges();
                                    this.dsMaterials.AcceptChanges();
                                }
                                catch (System.SystemException ex)
                                {
                                    // A failed line update is shown here and not rethrown.
                                    // Position and current cell are still restored, and both save
                                    // buttons stay enabled because Saved is false.
                                    Saved = false;
                                    MessageBoxes.ShowErrorException(ex);
                                }

                                mATERIALDOCLINEBindingSource.Position = currentPosition;
                                // The indexer takes the column index first and the row index
                                // second, matching the values captured above.
                                dgvMATERIALDOCLINE.CurrentCell = dgvMATERIALDOCLINE[curIndex, curRow];
                            }
                        }
                        catch (SystemException ex)
                        {
                            Saved = false;
                            MessageBoxes.ShowErrorException(ex);
                        }
                    }
                    if (Saved)
                    {
                        btnSave.Enabled = false;
                        btnSaveLine.Enabled = false;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Update datuma
        /// </summary>
        private void UpdateDate()
        {
            // Copies the three date boxes into the current document row, and does nothing while
            // lblMD_KEYValue is blank. SaveData calls it between Validate and EndEdit, so the
            // converted values are part of the committed row.
            try
            {
                if (this.lblMD_KEYValue.Text.Trim() != "")
                {
                    string rowPosition = this.lblMD_KEYValue.Text.Trim();

                    //Vrednost
                    string mdDelDate = this.textMD_DEL_DATE.Text;
                    string mdDofaDate = this.textMD_DOFA_DATE.Text;
                    string mdDate = this.textMD_DATE.Text;
                    DataRowView mdocRow = (DataRowView)mATERIALDOCBindingSource.Current;
                    // An empty text box stores DBNull in the column. Any other text is read as the
                    // boxes show it (dd.MM.yyyy), and text that does not parse lands in the catch below.
                    if (mdDelDate == string.Empty)
                    {
                        mdocRow["MD_DEL_DATE"] = DBNull.Value;
                        this.textMD_DEL_DATE.Text = string.Empty;
                    }
                    else
                        mdocRow["MD_DEL_DATE"] = DateTime.ParseExact(mdDelDate, "dd.MM.yyyy", CultureInfo.CurrentCulture);

                     if (mdDofaDate == string.Empty)
                    {
                        mdocRow["MD_DOFA_DATE"] = DBNull.Value;
                        this.textMD_DOFA_DATE.Text = string.Empty;
                    }
                     else
                         mdocRow["MD_DOFA_DATE"] = DateTime.ParseExact(mdDofaDate, "dd.MM.yyyy", CultureInfo.CurrentCulture);

                     if (mdDate == string.Empty)
                     {
                         mdocRow["MD_DATE"] = DBNull.Value;
                         this.textMD_DATE.Text = string.Empty;
                     }
                     else
                         mdocRow["MD_DATE"] = DateTime.ParseExact(mdDate, "dd.MM.yyyy", CultureInfo.CurrentCulture);

                    // Writes back the trimmed key text read at the start, so leading or trailing
                    // spaces in the label are removed.
                    lblMD_KEYValue.Text=rowPosition;
                }
            }
            catch (SystemException ex)
            {
                // The error is handled here, so SaveData still goes on to EndEdit and the adapter
                // update. Columns converted before the failing one keep their new values; the rest
                // keep what they had.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        ///  button Close Unit
        /// </summary>
        private void btnCloseUnits_Click(object sender, EventArgs e)
        {
            // Discards pending edits on the document and its lines and disables btnSave.
            // btnSaveLine is left as it is.
            try
            {
                 btnSave.Enabled = false;
                mATERIALDOCBindingSource.CancelEdit();
                mATERIALDOCLINEBindingSource.CancelEdit();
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
                this.DeleteMaterialDoc();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        /// <summary>
        /// Brisanje zapisa mat docs
        /// </summary>
        private void DeleteMaterialDoc()
        {
            // Deletes the current document after a confirmation naming its MD_KEY, then reloads
            // both tables. Nothing happens without a current row or when the answer is not Yes.
            try
            {
                DataRowView mdoc = (DataRowView)mATERIALDOCBindingSource.Current;
                if (mdoc == null) return;
              
                DialogResult dr = MessageBoxes.ShowDelete(null, this.Text, mdoc["MD_KEY"].ToString());
                if (dr == DialogResult.Yes)
                {
                    mATERIALDOCBindingNavigator.BindingSource.RemoveCurrent();
                    // Position is read after RemoveCurrent. It points at the row that took the
                    // deleted row's place, or at the new last row when the last one was removed.
                    int currentPosition = mATERIALDOCBindingSource.Position;
                    this.Validate();
                    mATERIALDOCBindingSource.EndEdit();
                    // UpdateAll sends the deletion to the database. Both tables are then refilled,
                    // and DataMember is set back to the FK_MATERIALDOCLINE relation so the lines
                    // follow the selected document again.
                    tableAdapterManager.UpdateAll(this.dsMaterials);

                    mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                    this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                    mATERIALDOCLINETableAdapter.FillBySuppMat(this.dsMaterials.MATERIALDOCLINE);

                    //Current position
                    mATERIALDOCBindingSource.Position = currentPosition;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvMATERIALDOC_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // MD_KEY is taken from the grid row at the binding source's position, not from the
                // clicked cell's row, which relies on grid rows matching the binding order. The
                // key fills lblMD_KEYValue, which UpdateDate requires to be non-blank.
                lblMD_KEYValue.Text = this.dgvMATERIALDOC.Rows[this.mATERIALDOCBindingSource.Position].Cells["MD_KEY"].Value.ToString();
                
                FillAdditionData();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Changes only the displayed value; the bound data is not altered. MD_TYPE codes equal to
        /// MaterialCommerce.MdTypes InitState, Acceptance or Debiting show the matching
        /// CalcuateStockOnDay value. MD_STATUS 0, 1 and 2 show localized labels with default texts.
        /// Other codes, nulls and empty values pass through unchanged. The ColumnIndex test skips
        /// calls for the row header.
        /// </summary>
        private void dgvMATERIALDOC_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    if ((this.dgvMATERIALDOC.Columns[e.ColumnIndex].DataPropertyName == "MD_TYPE") && e.Value != null && e.Value.ToString() != "")
                    {
                        if (e.Value.ToString() == Convert.ToString((int)MaterialCommerce.MdTypes.InitState))
                        {
                          e.Value =CalcuateStockOnDay.InitState;
                        }

                        else if (e.Value.ToString() == Convert.ToString((int)MaterialCommerce.MdTypes.Acceptance))
                        {
                            e.Value = CalcuateStockOnDay.Acceptance;
                        }
                        else if (e.Value.ToString() == Convert.ToString((int)MaterialCommerce.MdTypes.Debiting))
                        {
                            e.Value = CalcuateStockOnDay.Debiting;
                        }


                    }
                    if ((this.dgvMATERIALDOC.Columns[e.ColumnIndex].DataPropertyName == "MD_STATUS") && e.Value != null && e.Value.ToString() != "")
                    {
                        if (e.Value.ToString() == Convert.ToString(0))
                        {
                            e.Value = LangSupp.Data.LoadString("FormInitState.vPripravi", "V pripravi");
                        }

                        else if (e.Value.ToString() == Convert.ToString(1))
                        {
                            e.Value = LangSupp.Data.LoadString("FormAcceptance.Prevzeto", "Prevzeto");
                        }
                        else if (e.Value.ToString() == Convert.ToString(2))
                        {
                            e.Value = LangSupp.Data.LoadString("FormAcceptance.Likvidirano", "Likvidirano");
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
        /// Dvoklik na grid dokumentov
        /// </summary>
        private void dgvMATERIALDOC_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Switches to the tab at index 1 and refreshes dates and handler state. btnSaveLine is
            // then disabled so opening a document does not leave it flagged as having unsaved line
            // changes.
            try
            {
                this.tabControl1.SelectedIndex = 1;
                FillAdditionData();
                btnSaveLine.Enabled = false;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }


        /// <summary>
        /// KeyPressed
        /// </summary>
        private void FormAcceptance_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is turned into a Tab through SendKeys everywhere except textMD_DELIVERY, which
            // keeps Enter. Ctrl+P needs Control as the only modifier, because ModifierKeys is
            // compared for equality. Ctrl+R is tested through e.Control, so it also fires with
            // Shift or Alt held.
            try
            {
                if (e.KeyCode == Keys.Return && textMD_DELIVERY.Focused==false)
                {
                    e.Handled = true;
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                if (Control.ModifierKeys == Keys.Control && e.KeyCode == Keys.P)
                {
                    this.Print(false);
                }

                if (e.Control == true && e.KeyCode == Keys.R)
                {
                    this.Renumber();
                }
             }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The grid reuses its text editing control across cells, so the handler is removed before
        /// it is added. That keeps exactly one PreviewKeyDown subscription however often editing
        /// starts. Other editor types get no handler.
        /// </summary>
        private void dgvMATERIALDOCLINE_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl TB = e.Control as DataGridViewTextBoxEditingControl;
                TB.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvMATERIALDOCLINE_PreviewKeyDown);
                TB.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvMATERIALDOCLINE_PreviewKeyDown);

            }
        }
        /// <summary>
        /// F9 opens the lookup for the current column when it is MDL_ORDER_NR or MDL_MAT_KEY, and
        /// does nothing in other columns. Every other key, navigation keys included, enables
        /// btnSaveLine, which SaveData treats as pending line changes.
        /// </summary>
        private void dgvMATERIALDOCLINE_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
         
                if (e.KeyCode == Keys.F9)
                {
              
                // Kataloska stevilka
                if (this.dgvMATERIALDOCLINE.Columns[this.dgvMATERIALDOCLINE.CurrentCellAddress.X].DataPropertyName == "MDL_ORDER_NR")
                {
                    LookUpMDL_ORDER_NR();
                } // Material
                else if (this.dgvMATERIALDOCLINE.Columns[this.dgvMATERIALDOCLINE.CurrentCellAddress.X].DataPropertyName == "MDL_MAT_KEY")
                {
                    LookUpMaterials();
                }
              
            }
            else
            {
                this.btnSaveLine.Enabled = true;
            }
        }


        /// <summary>
        /// Double click on cell
        /// </summary>
        private void dgvMATERIALDOCLINE_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            // Takes one of two paths by the current document's MD_STATUS. For status 1 or 2, a
            // line changes only after a password prompt and FormCorrectAcceptance, then stock is
            // recomputed. For any other status, the clicked column picks the order lookup, the
            // material lookup, or, only at status 0, a unit picker. With no current document
            // nothing happens, and the finally always resets the wait cursor set below.
            try
            {
                #region ZAKLJUCENO

                DataRowView row = (DataRowView)mATERIALDOCBindingSource.Current;
                if (row == null)
                {
                    return;
                }
                if (MtConvert.StrToInt(row["MD_STATUS"].ToString()) == 1||
                    MtConvert.StrToInt(row["MD_STATUS"].ToString()) == 2)
                {
                    if (dgvMATERIALDOCLINE.CurrentCell != null)
                    {
                        double qty = 0;
                        double mdlpricedisc = 0;
                        double qty1 = 0; //Nova kolicina
                        double priceDisc = 0;
                        double price = 0;
                        double disc1 = 0;
                        double  stockDiff = 0;
                        double value = 0;
                        string matKey = string.Empty;
                        string matsuppnr=string.Empty;
                        // The old quantity and discounted price are read before the dialog. The
                        // stock average below must remove the old line's share (qty times
                        // mdlpricedisc) after the row has been overwritten and reloaded.
                        DataGridViewRow rowPos = dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex];
                        //Stara kolicina
                        qty = MtConvert.StrToFloatCC(rowPos.Cells["MDL_QTY"].Value.ToString());
                        mdlpricedisc = MtConvert.StrToFloatCC(rowPos.Cells["MDL_PRICE_DISC"].Value.ToString());
                        //Vnos gesla
                        string Password=string.Empty ;
               		    DialogResult drPassword = InputBoxPassword.Show(this, LangSupp.Data.LoadString("Msg.Password", "Geslo"), LangSupp.Data.LoadString("Msg.EnterPasswordInput", "Vnesite geslo:"),   ref Password, false);
                        if (drPassword == DialogResult.OK)
                        {
                            bool PR=false;
                            bool LIQ = false;
                            bool DEL = false;
                            // The entered text is lowercased and must equal one of three literals.
                            // Each literal sets exactly one of PR, LIQ and DEL. Any other text
                            // shows the wrong-password message and ends the handler.
                            Password = Password.ToLower();
                            if (Password == "<pr_password>"||Password=="<liq_password>" ||Password=="<del_password>")
                            {
                                if (Password == "<pr_password>") { PR = true; }
                                if (Password == "<liq_password>") { LIQ = true; }
                                if (Password == "<del_password>") { DEL = true; }
                            }
                            //GOTOVO VNESENO GESLO
                            //PR -ERROR ABOUT PRICE -SAMO PRICE
                            //LIQ- POPRAVLJANJE KOLIČINE
                            //DEL- BRISANJE
                            else
                            {
                                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.WrongPassword", "Vnešeno geslo je napačno!"));
                                return;
                            }
                            // The dialog gets the line's current values, the document status, the
                            // three flags and the Acceptance mode.
                            FormCorrectAcceptance frmCorrect = new FormCorrectAcceptance(rowPos.Cells["MDL_MAT_KEY"].Value.ToString(),
                                                                                         rowPos.Cells["MAT_KEY2"].Value.ToString(),
                                                                                         rowPos.Cells["MAT_DESC"].Value.ToString(),
                                                                                         MtConvert.StrToFloatCC(rowPos.Cells["MDL_QTY"].Value.ToString()),
                                                                                         MtConvert.StrToFloatCC(rowPos.Cells["MDL_PRICE"].Value.ToString()),
                                                                                         MtConvert.StrToFloatCC(rowPos.Cells["MDL_DISC1"].Value.ToString()),
                                                                                         MtConvert.StrToInt(row["MD_STATUS"].ToString()),
                                                                                         PR, LIQ, DEL, FormCorrectAcceptance.AcceptanceDebiting.Acceptance,
                                                                                         rowPos.Cells["MDL_MAT_SUPP_NR"].Value.ToString());
                        
                            DialogResult dr = frmCorrect.ShowDialog();
                        
                            // Retry is handled like OK for the update and stock steps, and
                            // afterwards also deletes the line.
                            if (dr == DialogResult.OK || dr==DialogResult.Retry)
                            {
                                //Wait cursor
                                Cursor.Current = Cursors.WaitCursor;

                                //Nova kolicina
                                qty1 = frmCorrect.MDL_QTY;
                                price = frmCorrect.MDL_PRICE;
                                disc1 = frmCorrect.MDL_DISC1;
                                // Only with PR are the material key and supplier number taken back
                                // from the dialog and written into the line. Quantity, price and
                                // discount are always written.
                                if (PR)
                                {
                                    matKey = frmCorrect.MDL_MAT_KEY;
                                    matsuppnr = frmCorrect.MDL_MAT_SUPP_NR;
                                }

                                DataRowView mdocLine = (DataRowView)mATERIALDOCLINEBindingSource.Current;
                                int currentPosition = mATERIALDOCLINEBindingSource.Position;

                                mdocLine["MDL_QTY"] = qty1;
                              
                                mdocLine["MDL_PRICE"] = price;
                                mdocLine["MDL_DISC1"] = disc1;

                                if (PR)
                                {
                                    mdocLine["MDL_MAT_KEY"] = matKey;
                                    mdocLine["MDL_MAT_SUPP_NR"] = matsuppnr;
                                }
               
                                // The edited line is committed and all dataset changes go through
                                // tableAdapterManager. The line table is refilled with DataMember
                                // reset, and the earlier position is restored so the grid's
                                // current row is again the edited line, which the reads below
                                // depend on.
                                this.Validate();
                                mATERIALDOCLINEBindingSource.EndEdit();
                                tableAdapterManager.UpdateAll(this.dsMaterials);
                                mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                mATERIALDOCLINETableAdapter.FillBySuppMat(this.dsMaterials.MATERIALDOCLINE);
                                mATERIALDOCLINEBindingSource.Position = currentPosition;
                               

                                //Ponovno izračunjaj postavke
                                CalculateTotal();

                                //Calculate MST
                             
                                rowPos = dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex];
                                // Discounted price and value are read from the reloaded grid after
                                // CalculateTotal has run.
                                priceDisc = MtConvert.StrToFloatCC(rowPos.Cells["MDL_PRICE_DISC"].Value.ToString());
                                value = MtConvert.StrToFloatCC(rowPos.Cells["MDL_VALUE"].Value.ToString());

                                //razlika v kilolicini
                                stockDiff =qty1-qty;

                                //POD
                                double NS = 0;
                                double NV = 0;
                                GetMstValue(rowPos.Cells["MDL_MAT_KEY"].Value.ToString(), ref NV, ref NS);
                                // AvPO is a weighted average: NV from GetMstValue, minus the old
                                // qty*mdlpricedisc, plus the new qty1*priceDisc, divided by NS
                                // plus the quantity change. Example: NV 1000, NS 50, old 10 at 20,
                                // new 12 at 25 gives (1000-200+300)/(50+2) = 1100/52, about 21.15.
                                // A zero divisor leaves AvPO at 0.
                                double NVPrejsnji = NV - qty * mdlpricedisc;
                                double AvPO = 0;
                         
                                if ((NS + stockDiff) != 0) AvPO = (NVPrejsnji + qty1 * priceDisc) / (NS + stockDiff);
                                // When MD_STATUS equals the integer value of MdTypes.Acceptance,
                                // the full new quantity replaces the difference passed to
                                // UpdateMstStock. With the figures above that is 12 instead of 2.
                                if (MtConvert.StrToInt(row["MD_STATUS"].ToString()) == (int)MaterialCommerce.MdTypes.Acceptance) stockDiff = qty1;

                                UpdateMstStock(rowPos.Cells["MDL_MAT_KEY"].Value.ToString(), stockDiff, AvPO, MtConvert.StrToInt(row["MD_STATUS"].ToString()));
                                // With PR or LIQ, stock is recalculated from the current line row
                                // and completion is reported.
                                if (PR==true||LIQ==true)
                                {
                                    DataRowView mdoclines = (DataRowView)mATERIALDOCLINEBindingSource.Current;

                                    CalculateStock.Calcuate(mdoclines);
                                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.CalculateStockEnd", "Preračun zalog končan!"));
                                }
                            
                                //Ce je izbran retry izbrisi staro vrstico postavke in dodajo novo
                                if (dr == DialogResult.Retry)
                                {
                                    
                                    // Retry deletes the line with a direct DELETE matching both
                                    // MDL_ID and the grid's material key, outside the table
                                    // adapter. With DEL, stock is recalculated from the line row
                                    // read before the delete. The line table is then refilled at
                                    // the same position.
                                    DataRowView mdoclines = (DataRowView)mATERIALDOCLINEBindingSource.Current;
                                 
                                    int mdlId = MtConvert.StrToInt(mdoclines["MDL_ID"].ToString());
                                    using (FbConnection FBconnection = new FbConnection(Global.DB.ConnectionString))
                                    {
                                        FBconnection.Open();

                                        using (FbCommand com = new FbCommand(" DELETE FROM MATERIALDOCLINE  WHERE MDL_ID = @MDL_ID AND  MDL_MAT_KEY = @MDL_MAT_KEY", FBconnection))
                                        {
                                            com.Parameters.AddWithValue("@MDL_ID", mdlId);
                                            com.Parameters.AddWithValue("@MDL_MAT_KEY", rowPos.Cells["MDL_MAT_KEY"].Value.ToString());
                                            com.ExecuteNonQuery();
                                        }
                                    }
                                    if (DEL == true)
                                    {
                                        CalculateStock.Calcuate(mdoclines);
                                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.CalculateStockEnd", "Preračun zalog končan!"));
                            
                                    }
                                  
                                    // Read record
                                    int iCurRow = mATERIALDOCLINEBindingSource.Position;
                                    this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                    mATERIALDOCLINETableAdapter.FillBySuppMat(this.dsMaterials.MATERIALDOCLINE);
                                    mATERIALDOCLINEBindingSource.Position = iCurRow;


                                    //Da se ne bo dvakrat pritisnil dogodek
                                    CallMouseDoubleClick = false;
                                    DeleteClick = true;
                                 }
                            }
                        }
                    }
                
                }//KONEC ZAKLJUCENO
                #endregion

                else
                {
                    #region NEZAKLJUČENI

                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_ORDER_NR")
                    {
                        LookUpMDL_ORDER_NR();
                    }
                    else if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_MAT_KEY")
                    {
                        LookUpMaterials();
                    }
                    //SAMO V PRIMERU DA JE V PRIPRAVI
                    else if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_MAT_O_UN" && MtConvert.StrToInt(row["MD_STATUS"].ToString())==0) //V PRIPRAVI
                    {
                        // The picker lists every UN_KEY from UNITS in key order, preselects the
                        // line's current unit and allows only listed values. The form is disposed
                        // in finally whatever the outcome.
                        FormNewCombobox frmo = new FormNewCombobox();
                        try
                        {
                            frmo.FormText = LangSupp.Data.LoadString("FormLookup.Units", "Enote");
                            frmo.MarkText = string.Empty;
                            int iCurrentRow = dgvMATERIALDOCLINE.CurrentCell.RowIndex;
                            DataGridViewRow CurRow = dgvMATERIALDOCLINE.Rows[iCurrentRow];
                            frmo.FixedSelection = true;
                            frmo.SelectValue = CurRow.Cells["MDL_MAT_O_UN"].Value.ToString();

                            // Napolni source z enotami
                            List<string> Source = new List<string>();
                            using (FbConnection FBconnection = new FbConnection(Global.DB.ConnectionString))
                            {
                                FBconnection.Open();

                                using (FbCommand com = new FbCommand("SELECT UN_KEY FROM UNITS ORDER BY UN_KEY ", FBconnection))
                                {
                                    using (FbDataReader myReader = com.ExecuteReader())
                                    {
                                        while (myReader.Read())
                                        {
                                            Source.Add(myReader["UN_KEY"].ToString());
                                        }
                                        myReader.Close();
                                    }
                                }
                            }
                            frmo.Source = Source;
                            if (frmo.ShowDialog() == DialogResult.OK)
                            {
                                // The chosen unit is written into the cell and committed through
                                // both the grid and the CurrencyManager for its data source, so
                                // the bound line row holds it.
                                this.dgvMATERIALDOCLINE.BeginEdit(true);
                                this.dgvMATERIALDOCLINE.Rows[this.dgvMATERIALDOCLINE.CurrentCell.RowIndex]
                                                      .Cells["MDL_MAT_O_UN"].Value = frmo.SelectedText;

                                dgvMATERIALDOCLINE.CurrentRow.DataGridView.EndEdit();
                                CurrencyManager cm = (CurrencyManager)this.dgvMATERIALDOCLINE.BindingContext[this.dgvMATERIALDOCLINE.DataSource, this.dgvMATERIALDOCLINE.DataMember];
                                cm.EndCurrentEdit();

                                //Če je g dobavitelja šifra materiala A vpišemo un pri matsup
                                //Drugače pa v material
                                if (string.IsNullOrEmpty(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_SUPP_NR"].Value.ToString()) == false &&
                                    string.IsNullOrEmpty(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString()) == false &&
                                    string.IsNullOrEmpty(row["MD_SUPP"].ToString()) == false)
                                {
                                    // The unit is also stored at its source. MATSUPP is updated
                                    // for the supplier number, material and document supplier when
                                    // all three are non-empty. Otherwise MATERIALS is updated for
                                    // the material when the supplier number is empty. With a
                                    // supplier number but a blank material or supplier, neither
                                    // table changes. Values pass through Quoted before being
                                    // joined into the SQL text.
                                    SqlFunc.ExecuteCmdSql(" UPDATE MATSUPP SET MS_O_UN = " + frmo.SelectedText.Quoted() +
                                                           " WHERE MS_MAT_KEY = " + dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString().Quoted() +
                                                           " AND  MS_SUPP_NR = " + dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_SUPP_NR"].Value.ToString().Quoted() +
                                                           " AND  MS_SUPP_KEY = " + row["MD_SUPP"].ToString().Quoted());
                                }
                                else if (string.IsNullOrEmpty(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_SUPP_NR"].Value.ToString()))
                                {
                                    SqlFunc.ExecuteCmdSql(" UPDATE MATERIALS SET MAT_O_UN = " + frmo.SelectedText.Quoted() +
                                                          " WHERE MAT_KEY  = " + dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString().Quoted());
                                }
                            }
                        }
                        finally
                        {
                            frmo.Dispose();
                        }
                    }
                    #endregion
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Runs after both paths and after errors, so the wait cursor set in the correction
                // path never stays on.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the order lookup, limited to rows with an OR_ORDER_NR and no OR_DATE_END_OR, after
        /// storing the cell's current order number in CellValue2.Value2. Convert.ToString turns a
        /// null cell into an empty string. A non-empty choice is written into the cell, committed
        /// through the grid and the CurrencyManager, and enables btnSave rather than btnSaveLine.
        /// Cancelling or an empty choice changes nothing, and the lookup form is disposed in
        /// finally.
        /// </summary>
        private void LookUpMDL_ORDER_NR()
        {
            try
            {
                int iCurrentRow = dgvMATERIALDOCLINE.CurrentCell.RowIndex;
                DataGridViewRow CurRow = dgvMATERIALDOCLINE.Rows[iCurrentRow];
                CellValue2.Value2 = Convert.ToString(CurRow.Cells["MDL_ORDER_NR"].Value);
                FormLookup frm = new FormLookup(LookupTypes.LookupOrders);
                try
                {
                    frm.Filter = "OR_ORDER_NR IS NOT NULL AND OR_DATE_END_OR IS NULL";
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(frm.OrOrderNr))
                        {
                            this.dgvMATERIALDOCLINE.Rows[this.dgvMATERIALDOCLINE.CurrentCell.RowIndex]
                                                  .Cells["MDL_ORDER_NR"].Value = frm.OrOrderNr;
                            dgvMATERIALDOCLINE.CurrentRow.DataGridView.EndEdit();
                            this.dgvMATERIALDOCLINE.EndEdit();
                            CurrencyManager cm = (CurrencyManager)this.dgvMATERIALDOCLINE.BindingContext[this.dgvMATERIALDOCLINE.DataSource, this.dgvMATERIALDOCLINE.DataMember];
                            cm.EndCurrentEdit();
                            this.btnSave.Enabled = true;
                        }
                    }
                }
                finally
                {
                    frm.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
     }
}
