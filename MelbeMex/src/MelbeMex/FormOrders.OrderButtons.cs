/*
 * Runs the order form's toolbar actions: it creates, copies, saves, deletes and moves between
 * ORDERS records, and it adds, saves and deletes advance invoices for the current order. Data
 * passes through dataSet1 and its binding sources. New or copied rows go into the typed tables and
 * are written back with tableAdapterManager.UpdateAll, and some columns are then changed directly
 * with SQL. New offer keys come from the SettingsData document counter; when it yields no number,
 * the user types one in an InputBox until the key is unused or the dialog is cancelled. Copying an
 * order duplicates its positions, position materials, elements, CNC rows and extra materials under
 * the new key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using FirebirdSql.Data.FirebirdClient;
using static AlsaZo.Megacad;
using VelraLin;
using VelraLin.LanguageSupport;
using MelbeMex.Properties;
using AlsaZo;
using MelbeMex;


namespace MelbeMex
{
    #pragma warning disable IDE0056 // Uporabi indeks 
    partial class FormOrders
    {
        /// <summary>
        /// Copies the editable controls into the current ORDERS row view without touching the
        /// database. If a parse or cast fails, the exception is logged and shown, and every field
        /// after the failing one is left unchanged.
        /// </summary>
        private void SaveAdditionalData()
        {
            try
            {
                DataRowView oRDERSRowView = (DataRowView) oRDERSBindingSource.Current;

                // The five date boxes are read as text and parsed with the fixed pattern
                // dd.MM.yyyy. Any other layout throws a FormatException and jumps to the catch
                // block.
                string date1 = textOR_DATE_OFF.Text;
                string date2 = textOR_DATE_OR.Text;
                string date3 = textOR_DATE_DEL_TERM.Text;
                string date4 = textOR_DATE_END_OR.Text;
                string date5 = textOR_DATE_CON_OFF.Text;
                // A blank or whitespace-only box clears the column to DBNull instead of storing a
                // date.
                if (string.IsNullOrEmpty(date1.Trim()))
                {
                    oRDERSRowView["OR_DATE_OFF"] = DBNull.Value;
                }
                else
                {
                    oRDERSRowView["OR_DATE_OFF"] = DateTime.ParseExact(date1, "dd.MM.yyyy", CultureInfo.CurrentCulture);
                }
                if (string.IsNullOrEmpty(date2.Trim()))
                {
                    oRDERSRowView["OR_DATE_OR"] = DBNull.Value;
                }
                else
                {
                    oRDERSRowView["OR_DATE_OR"] = DateTime.ParseExact(date2, "dd.MM.yyyy", CultureInfo.CurrentCulture);
                }
                if (string.IsNullOrEmpty(date3.Trim()))
                {
                    // For the delivery-term and end dates, the control's Value is kept in step
                    // with the row. When the box is blank, Value is set to DateTime.MinValue and
                    // Text is then emptied again, so the box stays blank after Value was assigned.
                    this.textOR_DATE_DEL_TERM.Value = DateTime.MinValue;
                    oRDERSRowView["OR_DATE_DEL_TERM"] = DBNull.Value;
                    this.textOR_DATE_DEL_TERM.Text = string.Empty;
                }
                else
                {
                    // The text is parsed twice, once for the control and once for the row. Both
                    // parses use the same pattern, so the two values agree.
                    this.textOR_DATE_DEL_TERM.Value = DateTime.ParseExact(date3, "dd.MM.yyyy", CultureInfo.CurrentCulture);
                    oRDERSRowView["OR_DATE_DEL_TERM"] = DateTime.ParseExact(date3, "dd.MM.yyyy", CultureInfo.CurrentCulture);
                }
                if (string.IsNullOrEmpty(date4.Trim()))
                {
                    this.textOR_DATE_END_OR.Value = DateTime.MinValue;
                    oRDERSRowView["OR_DATE_END_OR"] = DBNull.Value;
                    this.textOR_DATE_END_OR.Text = string.Empty;
                }
                else
                {
                    this.textOR_DATE_END_OR.Value = DateTime.ParseExact(date4, "dd.MM.yyyy", CultureInfo.CurrentCulture);
                    oRDERSRowView["OR_DATE_END_OR"] = DateTime.ParseExact(date4, "dd.MM.yyyy", CultureInfo.CurrentCulture);
                }
                if (string.IsNullOrEmpty(date5))
                {
                    oRDERSRowView["OR_DATE_CON_OFF"] = DBNull.Value;
                    this.textOR_DATE_CON_OFF.Text = string.Empty;
                }
                else
                {
                    oRDERSRowView["OR_DATE_CON_OFF"] = DateTime.ParseExact(date5, "dd.MM.yyyy", CultureInfo.CurrentCulture);
                }

                // Offer status is 0 or 1 depending on which of the two radio buttons is checked.
                // If neither is checked, the row keeps its existing value.
                if (rbOR_OFFER_STATUS1.Checked)
                {
                    oRDERSRowView["OR_OFFER_STATUS"] = 0;
                }
                else if (rbOR_OFFER_STATUS2.Checked)
                {
                    oRDERSRowView["OR_OFFER_STATUS"] = 1;
                }

                // The five order-status radio buttons map in order to 0 through 4. If none is
                // checked, the status falls back to 0, the same value as the first button.
                if (rbOR_ORDER_STATUS.Checked)
                {
                    oRDERSRowView["OR_ORDER_STATUS"] = 0;
                }
                else if (rbOR_ORDER_STATUS1.Checked)
                {
                    oRDERSRowView["OR_ORDER_STATUS"] = 1;
                }
                else if (rbOR_ORDER_STATUS2.Checked)
                {
                    oRDERSRowView["OR_ORDER_STATUS"] = 2;
                }
                else if (rbOR_ORDER_STATUS3.Checked)
                {
                    oRDERSRowView["OR_ORDER_STATUS"] = 3;
                }
                else if (rbOR_ORDER_STATUS4.Checked)
                {
                    oRDERSRowView["OR_ORDER_STATUS"] = 4;
                }
                else
                {
                    oRDERSRowView["OR_ORDER_STATUS"] = 0;
                }

                // The order picture is passed through ImageExtension.ResizeMinSize with 400 and
                // 500, encoded as JPEG into memory and stored as bytes. OR_PIC becomes null when
                // there is no image or when the resize returns null.
                byte[] orderPicture = null;
                Image img = pictureOrder.pictureBox1.Image;
                if (img != null)
                {
                    Image img1 = ImageExtension.ResizeMinSize(img, 400, 500);
                    if (img1 != null)
                    {
                        using (MemoryStream m = new MemoryStream())
                        {
                            img1.Save(m, System.Drawing.Imaging.ImageFormat.Jpeg);
                            orderPicture = m.GetBuffer();
                        }
                    }
                }
                oRDERSRowView["OR_PIC"] = orderPicture;

                return;
            }
            catch (Exception ex)
            {
                // The error is logged with the method name, shown, and then swallowed, so the
                // caller carries on as if the fields had been applied.
                Logger.Error("FormOrders, SaveAdditionalData", ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes the three memo boxes straight to ORDERS by key with a parameterized update,
        /// bypassing the dataset. It does nothing when there is no current row or when the row's
        /// key is empty.
        /// </summary>
        private void SaveAdditionalData1()
        {
            DataRowView oRDERSRowView = (DataRowView)oRDERSBindingSource.Current;
            if (oRDERSRowView == null) return;

            if (!string.IsNullOrEmpty(oRDERSRowView["OR_KEY"].ToString()))
            {
                CollectionParametersSql parSql = new CollectionParametersSql();
                // Each memo text is trimmed, encoded as UTF-8 bytes and sent as a Binary parameter
                // sized 2000000. The key is sent as VarChar sized to its own length.
                byte[] byteArrayOR_MEMO_CUST = System.Text.Encoding.UTF8.GetBytes(textOR_MEMO_CUST.Text.Trim());
                ParametriSql memoOR_MEMO_CUST = new ParametriSql("OR_MEMO_CUST", FbDbType.Binary, 2000000, byteArrayOR_MEMO_CUST);
                byte[] byteArrayOR_MEMO_PROD = System.Text.Encoding.UTF8.GetBytes(textOR_MEMO_PROD.Text.Trim());
                ParametriSql memoOR_MEMO_PROD = new ParametriSql("OR_MEMO_PROD", FbDbType.Binary, 2000000, byteArrayOR_MEMO_PROD);
                byte[] byteArrayOR_MEMO_END = System.Text.Encoding.UTF8.GetBytes(textOR_MEMO_END.Text.Trim());
                ParametriSql memoOR_MEMO_END = new ParametriSql("OR_MEMO_END", FbDbType.Binary, 2000000, byteArrayOR_MEMO_END);
                string orKey = oRDERSRowView["OR_KEY"].ToString();
                ParametriSql parOR_KEY = new ParametriSql("OR_KEY", FbDbType.VarChar, orKey.Length, orKey);
                parSql.Add(memoOR_MEMO_CUST);
                parSql.Add(memoOR_MEMO_PROD);
                parSql.Add(memoOR_MEMO_END);
                parSql.Add(parOR_KEY);
                SqlFunc.ExecuteCmdSql("update ORDERS set " +
                                "OR_MEMO_CUST = @OR_MEMO_CUST, " +
                                " OR_MEMO_PROD = @OR_MEMO_PROD, " +
                                " OR_MEMO_END = @OR_MEMO_END " +
                                " where OR_KEY = @OR_KEY", parSql, false);
            }
        }

        /// <summary>
        /// Creates a new offer. The key comes from the next offer document number. If that number
        /// is empty, the user is asked for a key, and the input is limited to the maximum length of
        /// the OR_KEY column.
        /// </summary>
        public void btnNew_Click(object sender, EventArgs e)
        {
            int strieLen = TABLE.GetMaxFieldLenInTable("ORDERS", "OR_KEY");
            string val = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Offer);
            bool showDocNrDialog = val == string.Empty;
            DialogResult res = DialogResult.OK;
            // When a key already exists, res is set to Cancel and the loop repeats. With an
            // automatic number the dialog is skipped, so res stays Cancel and the next pass breaks
            // out without creating anything. With a typed key the dialog reopens, pre-filled with
            // the rejected value, until an unused key is entered or the user cancels.
            while (true)
            {
                if (showDocNrDialog)
                    res = InputBox.Show(this, LangSupp.Data.LoadString("Msg.OfferKey", "Vnos ponudbe"),
                        LangSupp.Data.LoadString("Msg.OfferInput", "Vnesite vrednost ponudbe"), ref val, false, strieLen);
                if (res != DialogResult.OK)
                    break;
                if (Data.RecordExists("ORDERS", "OR_KEY", val))
                {
                    MessageBoxes.ShowInfo(string.Format(LangSupp.Data.LoadString("Msg.ExistOrderNewRecrod", "Ponudba s šifro {0} že obstaja!"), val));
                    res = DialogResult.Cancel;
                    continue;
                }
                else
                {
                    // The document counter is advanced only when its number was used, not for a
                    // typed key. This happens before NewRecord runs, so a failure inside NewRecord
                    // still consumes the number.
                    if (!showDocNrDialog)
                        SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Offer);

                    try
                    {
                        NewRecord(val, false);
                    }
                    catch (SystemException ex)
                    {
                        // A SystemException from NewRecord is shown, and the loop then ends
                        // through the break below.
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Adds an ORDERS row with the upper-cased key, today's offer date and zero payment
        /// condition and statuses, saves it through SaveData, and prepares the form for editing.
        /// The customer argument is used only when NewRecordFromObdevan is true.
        /// </summary>
        public void NewRecord(string value, bool NewRecordFromObdevan, string customer = null)
        {
            DataSet1.ORDERSRow newRow = dataSet1.ORDERS.NewORDERSRow();
            newRow.OR_KEY = value.ToUpper();
            // string.Format treats the short date text as its format string and ignores the unused
            // argument, so the result is that text unchanged. Convert.ToDateTime then parses it in
            // the current culture, giving today at midnight.
            newRow.OR_DATE_OFF = Convert.ToDateTime(string.Format(DateTime.Now.ToShortDateString(), "dd.MM.yyyy"));
            // The offer date box is filled in dd.MM.yyyy, the same pattern SaveAdditionalData
            // parses back.
            textOR_DATE_OFF.Text = newRow.OR_DATE_OFF.ToString("dd.MM.yyyy");
            newRow.OR_PAY_COND = 0;
            newRow.OR_ORDER_STATUS = 0;
            newRow.OR_OFFER_STATUS = 0;
            // Obdevan records start as confirmed orders: the order number equals the key, the
            // order date equals the offer date, the order status is 1 and the customer is taken
            // from the caller.
            if (NewRecordFromObdevan)
            {
                newRow.OR_ORDER_NR = newRow.OR_KEY;
                newRow.OR_DATE_OR = newRow.OR_DATE_OFF;
                newRow.OR_ORDER_STATUS = 1;
                newRow.OR_CUST = customer;
            }
            dataSet1.ORDERS.Rows.Add(newRow);

            // The offer radio button is set to status 0. The order radio button is reset only for
            // ordinary offers, so Obdevan rows keep the status 1 assigned above.
            rbOR_OFFER_STATUS1.Checked = true;
            if (!NewRecordFromObdevan)
                rbOR_ORDER_STATUS.Checked = true;

            // The binding source is positioned on the new row, using the same upper-cased key,
            // before the date controls are cleared and the record is saved and its computed fields
            // updated.
            SetPos(value.ToUpper());
            bool changed = false;
            ClearDate(true);
            btnSave.Enabled = true;
            this.SaveData(false, out changed, value.ToUpper());

            this.updateComputedField(value.ToUpper(), true);
            tabControl2.SelectedIndex = 1;
            textOR_ORDER_NR.Focus();
            lblCustName.Text = string.Empty;
            oR_WORK_OFFERTextBoxName.Text = string.Empty;
            oR_WORK_LEADERTextBoxName.Text = string.Empty;

            // For Obdevan rows, the customer box's Validated handler is called directly with null
            // arguments. This runs the same logic as leaving that box, for the customer set above.
            if (NewRecordFromObdevan)
                oR_CUSTTextBox_Validated(null, null);
            // The current year is derived the same way as the offer date. If the lookup control
            // has no tab named after that year, a tab is inserted at index 1 and selected before
            // FillTabOnPositions refreshes the positions.
            int year = Convert.ToDateTime(string.Format(DateTime.Now.ToShortDateString())).Year;

            bool exists = false;
            foreach (TabPage tb in ucLookup1.tabControlFirst.TabPages)
            {
                if (year.ToString() == tb.Name.ToString())
                {
                    exists = true;
                }
            }
            if (!exists)
            {
                TabPage tpNew = new TabPage();
                tpNew.ToolTipText = Convert.ToString(year);
                tpNew.Text = Convert.ToString(year);
                tpNew.Name = Convert.ToString(year);
                ucLookup1.tabControlFirst.TabPages.Insert(1, tpNew);
                ucLookup1.tabControlFirst.SelectedIndex = 1;
            }

            FillTabOnPositions(false);
        }

        /// <summary>
        /// Copies the current order under a new key. When a next document number exists, it is used
        /// without asking; otherwise the dialog opens pre-filled with the current key.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            DataRowView oRDERSRowView = (DataRowView)oRDERSBindingSource.Current;
            if (oRDERSRowView == null) return;
            string oldOrKey = oRDERSRowView["OR_KEY"].ToString();
            int strieLen = TABLE.GetMaxFieldLenInTable("ORDERS", "OR_KEY");
            string val = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Offer);
            bool showDocNrDialog = val == string.Empty;
            DialogResult res = DialogResult.OK;
            while (true)
            {
                if (showDocNrDialog)
                {
                    // The flag is recomputed from val before val is replaced by the current key.
                    // On the first pass val is empty, so the flag stays true and the dialog shows
                    // the current key for editing.
                    showDocNrDialog = val == string.Empty;
                    val = oldOrKey;
                    res = InputBox.Show(this, LangSupp.Data.LoadString("Msg.OfferKey", "Vnos ponudbe"),
                        LangSupp.Data.LoadString("Msg.OfferInput", "Vnesite vrednost ponudbe"), ref val, false, strieLen);
                    // Typed keys are upper-cased to match the upper-cased OR_KEY that CopyOrder
                    // stores.
                    val = val.ToUpper();
                }
                if (res != DialogResult.OK)
                    break;
                // Confirming the dialog without changing the key leaves silently, and nothing is
                // copied.
                if (oldOrKey == val)
                    return;
                try
                {
                    // A duplicate key sets showDocNrDialog, so the next pass shows the dialog even
                    // when the rejected key came from the counter.
                    if (Data.RecordExists("ORDERS", "OR_KEY", val))
                    {
                        MessageBoxes.ShowInfo(string.Format(LangSupp.Data.LoadString("Msg.ExistOrderNewRecrod", "Ponudba s šifro {0} že obstaja!"), val));
                        res = DialogResult.Cancel;
                        showDocNrDialog = true;
                        continue;
                    }
                    // The counter is advanced after the copy, and only when the key was not typed
                    // in the dialog.
                    CopyOrder(oldOrKey, val, "");
                    if (!showDocNrDialog)
                        SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Offer);
                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
                break;
            }
        }
        
        /// <summary>
        /// Works only inside MegaCAD: it saves the current drawing under a new file chosen by the
        /// user and copies the current order to the next offer number, linked to that file. It also
        /// updates the Global.Mgt offer and subject and issues PrtSave. Nothing happens if there is
        /// no current file, the file name is cancelled or unchanged, or switching the current file
        /// fails.
        /// </summary>
        private void btnCopyPrt_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView oRDERSRowView = (DataRowView)oRDERSBindingSource.Current;
                if (oRDERSRowView == null) return;
                string oldOrKey = oRDERSRowView["OR_KEY"].ToString();
                if (Global.Params.InMegaCAD)
                {
                    string currentFile = Call.GetCurrentFile();
                    if (!string.IsNullOrEmpty(currentFile))
                    {
                        string newFile = Call.GetFilename("Shrani kot...", currentFile);
                        if (!string.IsNullOrEmpty(newFile) && (newFile != currentFile))
                        {
                            // The wait cursor set here is reset in the finally block on every
                            // path.
                            Cursor.Current = Cursors.WaitCursor;
                            if (Call.SetCurrentFile(newFile))
                            {
                                // The next offer number is taken without a dialog and upper-cased,
                                // and the counter is advanced once the copy returns.
                                string newOrKey = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Offer).ToUpper();
                                CopyOrder(oldOrKey, newOrKey, newFile);
                                SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Offer);
                                Global.Mgt.Offer = newOrKey;
                                // The subject is the new file name without its extension,
                                // upper-cased; for example, a file named ab12.prt gives AB12.
                                Global.Mgt.Subject = Path.GetFileNameWithoutExtension(newFile).ToUpper();
                                OrderNo = newOrKey;
                                Global.Mgt.Save(true);
                                Call.MegaCMD("PrtSave");
                                Global.CorrectCurrentCulture();
                            }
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
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Duplicates the ORDERS row held in dataSet1 for oldOrKey under newOrKey, with a cleared
        /// order number, zero statuses and the given CAD file. It then copies the detail rows,
        /// saves everything, and moves the form to the copy. If the old key is not in the loaded
        /// ORDERS table, it returns silently. Errors are shown and swallowed.
        /// </summary>
        private void CopyOrder(string oldOrKey, string newOrKey, string newFile = "")
        {
            try
            {
                // The key is quoted with Quoted() and placed into a DataTable.Select filter
                // expression.
                string sqlFilterOldOr = "OR_KEY = " + oldOrKey.Quoted();
                DataRow[] foundRows = dataSet1.ORDERS.Select(sqlFilterOldOr);
                if ((foundRows == null) || (foundRows.Length == 0)) 
                    return;
                DataSet1.ORDERSRow oldRow = foundRows[0] as DataSet1.ORDERSRow;
                DataSet1.ORDERSRow newRow = dataSet1.ORDERS.NewORDERSRow();
                // ItemArray copies every column from the old row. The key, CAD file, order number,
                // statuses and possibly the subject are then overwritten, and every other field,
                // dates included, is carried over.
                newRow.ItemArray = oldRow.ItemArray;
                newRow.OR_KEY = newOrKey.ToUpper();
                newRow.OR_CAD_FILE = newFile;
                // When Global.Raldalor is set and a file name was given, the subject is taken from
                // the file name, as in btnCopyPrt_Click.
                if (Global.Raldalor && !string.IsNullOrEmpty(newFile))
                    newRow.OR_SUBJ = Path.GetFileNameWithoutExtension(newFile).ToUpper();
                newRow.OR_ORDER_NR = null;
                newRow.OR_ORDER_STATUS = 0;
                newRow.OR_OFFER_STATUS = 0;
                dataSet1.ORDERS.Rows.Add(newRow);

                // The original position rows are collected so that, after saving, each one can be
                // passed to UpdateOrPosition with the new key.
                List<DataSet1.ORPOSITIONSRow> osPosRowForUpdate = new List<DataSet1.ORPOSITIONSRow>();

                CopyDetailedData(oldOrKey, newOrKey, ref osPosRowForUpdate);

                // One UpdateAll call writes the new order and every copied detail row. It must run
                // before the SQL update below, which finds the new order only once it is in the
                // database.
                tableAdapterManager.UpdateAll(dataSet1);

                foreach (DataSet1.ORPOSITIONSRow item in osPosRowForUpdate)
                {
                    // UpdateOrPosition receives the position key, the new order key already
                    // quoted, and the original position row.
                    UpdateOrPosition(item["OP_POS_KEY"].ToString(), newRow.OR_KEY.Quoted(), item);
                }

                // The order date and end date copied through ItemArray are cleared directly in the
                // database, so the copy starts without them.
                SqlFunc.ExecuteCmdSql("UPDATE ORDERS SET OR_DATE_END_OR = NULL, OR_DATE_OR = NULL where OR_KEY = " + newOrKey.Quoted());

                // Extra materials are read from ORELEMEXTRAMAT for the old key rather than from
                // dataSet1. Each row is written under the new key with a null index through
                // OrElemExtraMatDal.UpdateOrInsert, after MtConvert turns the numeric text into
                // numbers.
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    con.Open();
                    using (FbCommand cmd = new FbCommand(" SELECT *  FROM ORELEMEXTRAMAT  WHERE OEEM_OR_KEY = @OEEM_OR_KEY", con))
                    {
                        cmd.Parameters.AddWithValue("@OEEM_OR_KEY", oldOrKey);
                        using (FbDataReader read = cmd.ExecuteReader())
                        {
                            while (read.Read())
                            {
                                MelbeMex.OrElemExtraMat.OrElemExtraMatDal dal = new MelbeMex.OrElemExtraMat.OrElemExtraMatDal();
                                MelbeMex.OrElemExtraMat.OrElemExtraMatBp bp = new MelbeMex.OrElemExtraMat.OrElemExtraMatBp()
                                {
                                    OeemIdx = null,
                                    OeemOrKey = newOrKey,
                                    OeemElId = VelraLin.MtConvert.StrToInt(read["OEEM_EL_ID"].ToString()),
                                    OeemMatKey = read["OEEM_MAT_KEY"].ToString(),
                                    OeemQty = VelraLin.MtConvert.StrToFloatCC(read["OEEM_QTY"].ToString()),
                                    OeemAuto = VelraLin.MtConvert.StrToInt(read["OEEM_AUTO"].ToString()),
                                    OeemBuiltin = VelraLin.MtConvert.StrToInt(read["OEEM_BUILTIN"].ToString()),
                                    OeemLay = read["OEEM_LAY"].ToString()
                                };
                                dal.UpdateOrInsert(bp);
                            }
                            read.Close();
                        }
                    }
                    con.Dispose();
                }

                // ORDERS is refilled from the database so the table shows the SQL update above.
                // The form is then positioned on the new key and the extra materials are reloaded.
                oRDERSTableAdapter.Fill(dataSet1.ORDERS);
                SetPos(newOrKey);
                LoadORELEMEXTRAMAT();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Saves the current order through SaveData under its current key. The success flag that
        /// SaveData returns is not used here.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool suc = false; string oldOrKey = string.Empty;
                DataRowView oRDERSRowView = (DataRowView)oRDERSBindingSource.Current;
                if (oRDERSRowView == null) return;
                oldOrKey = oRDERSRowView["OR_KEY"].ToString();
                SaveData(false, out suc, oldOrKey);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Asks for confirmation, removes the current order from the binding source, deletes its
        /// MATORDER rows by key, saves the dataset and refreshes the additional data. After that,
        /// it offers to delete the order's CAD file.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView oRDERSRowView = (DataRowView)oRDERSBindingSource.Current;
                if (oRDERSRowView == null) return;
                DialogResult res = MessageBoxes.ShowDelete(null, this.Text, oRDERSRowView["OR_KEY"].ToString());

                if (res == DialogResult.Yes)
                {
                    // The CAD file path is read before the row is removed, so the file can still
                    // be offered for deletion once the record is gone.
                    string orCadFile = oRDERSRowView["OR_CAD_FILE"].ToString();
                    OrdersBindingNavigator.BindingSource.RemoveCurrent();
                    SqlFunc.ExecuteCmdSql("DELETE FROM MATORDER WHERE MO_KEY = " + oRDERSRowView["OR_KEY"].ToString().Quoted());
                    this.Validate(); oRDERSBindingSource.EndEdit();
                    tableAdapterManager.UpdateAll(dataSet1);
                    FillAdditionDataOrders();

                    // File deletion has its own try block, so a file error is reported without
                    // affecting the delete that has already been saved.
                    try
                    {
                        if (File.Exists(orCadFile))
                        {
                            if (MessageBoxes.ShowDelete(string.Format(LangSupp.Data.LoadString("Msg.DeteleOrCadFile", "Želite izbrisati tudi datoteko {0}?"), orCadFile), null, null) == DialogResult.Yes)
                            {
                                File.Delete(orCadFile);
                            }
                        }
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The four navigation buttons only pass their direction to FirstPreviousNextLastOrders.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            this.FirstPreviousNextLastOrders(FirstPreviousNextLastOrdersEnum.First);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            this.FirstPreviousNextLastOrders(FirstPreviousNextLastOrdersEnum.Previous);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.FirstPreviousNextLastOrders(FirstPreviousNextLastOrdersEnum.Next);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            this.FirstPreviousNextLastOrders(FirstPreviousNextLastOrdersEnum.Last);
        }

        /// <summary>
        /// Saves the current order and then moves the ORDERS binding source in the requested
        /// direction. The element and position filters are cleared before the move, and the key box
        /// is refreshed from the new current row. Application.DoEvents first processes pending
        /// window messages.
        /// </summary>
        private void FirstPreviousNextLastOrders(FirstPreviousNextLastOrdersEnum firstPreviousNextLastOrdersEnum)
        {
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            bool suc = false; string oldOrKey = string.Empty;
            DataRowView oRDERSRowView = (DataRowView)oRDERSBindingSource.Current;
            if (oRDERSRowView == null) return;
            oldOrKey = oRDERSRowView["OR_KEY"].ToString();
            this.SaveData(true, out suc, oldOrKey);
            // When SaveData sets its out value to true, navigation stops here and the current
            // position is kept.
            if (suc) return;
            oRELEMENTSBindingSource.RemoveFilter();
            oRPOSITIONSBindingSource.RemoveFilter();
            if (firstPreviousNextLastOrdersEnum == FirstPreviousNextLastOrdersEnum.First) oRDERSBindingSource.MoveFirst();
            else if (firstPreviousNextLastOrdersEnum == FirstPreviousNextLastOrdersEnum.Previous) oRDERSBindingSource.MovePrevious();
            else if (firstPreviousNextLastOrdersEnum == FirstPreviousNextLastOrdersEnum.Next) oRDERSBindingSource.MoveNext();
            else if (firstPreviousNextLastOrdersEnum == FirstPreviousNextLastOrdersEnum.Last) oRDERSBindingSource.MoveLast();
            oRDERSRowView = (DataRowView)oRDERSBindingSource.Current;
            textOR_KEY.Text = oRDERSRowView["OR_KEY"].ToString();

            // With Global.Obdevan set, the Obdevan colouring is reapplied to the grid after each
            // move.
            if (Global.Obdevan)
                obdevanOrders.SetDataGridObdevanDnColor2(dgvMELUDN);
            Cursor.Current = Cursors.Default;
        }
        
        /// <summary>
        /// Adds copies of the old order's rows from ORPOSITIONS, ORPOSMAT, ORELEMENTS and ORELEMCNC
        /// to dataSet1 under the new key, without saving them; the caller's UpdateAll writes them.
        /// The original position rows are appended to OsPosRowForUpdate.
        /// </summary>
        private void CopyDetailedData(string oldOrKey, string newOrKey, ref List<DataSet1.ORPOSITIONSRow> OsPosRowForUpdate)
        {
            DataSet1.ORPOSITIONSRow OsPosRow;
            DataSet1.ORPOSITIONSRow newOsPosRow;

            DataRow[] foundRows = dataSet1.ORPOSITIONS.Select("OP_OR_KEY = " + oldOrKey.Quoted());
            // Rows are loaded from the database only when none for the old key are in memory.
            // FillByOrKey and FillOrderKey load by key, while FillWithMat and Fill for ORPOSMAT
            // and ORELEMCNC are called without the key.
            if (foundRows.Length == 0)
                oRPOSITIONSTableAdapter.FillByOrKey(dataSet1.ORPOSITIONS, oldOrKey);
            // Select returns an array snapshot, and the added copies carry the new key, so rows
            // added inside the loop are never visited.
            foreach (DataRow row in dataSet1.ORPOSITIONS.Select("OP_OR_KEY = " + oldOrKey.Quoted()))
            {
                OsPosRow = (DataSet1.ORPOSITIONSRow)row;
                newOsPosRow = dataSet1.ORPOSITIONS.NewORPOSITIONSRow();
                newOsPosRow.ItemArray = OsPosRow.ItemArray;
                OsPosRowForUpdate.Add(OsPosRow);
                newOsPosRow.OP_OR_KEY = newOrKey;
                dataSet1.ORPOSITIONS.Rows.Add(newOsPosRow);
            }

            foundRows = dataSet1.ORPOSMAT.Select("OPM_OR_KEY = " + oldOrKey.Quoted());
            if (foundRows.Length == 0)
                oRPOSMATTableAdapter.FillWithMat(dataSet1.ORPOSMAT);
            DataSet1.ORPOSMATRow ORPOSMATRow;
            DataSet1.ORPOSMATRow newORPOSMATRow;
            foreach (DataRow row in dataSet1.ORPOSMAT.Select("OPM_OR_KEY = " + oldOrKey.Quoted()))
            {
                ORPOSMATRow = (DataSet1.ORPOSMATRow)row;
                newORPOSMATRow = dataSet1.ORPOSMAT.NewORPOSMATRow();
                newORPOSMATRow.ItemArray = ORPOSMATRow.ItemArray;
                newORPOSMATRow.OPM_OR_KEY = newOrKey;
                dataSet1.ORPOSMAT.Rows.Add(newORPOSMATRow);
            }

            foundRows = dataSet1.ORELEMENTS.Select("OE_OR_KEY = " + oldOrKey.Quoted());
            if (foundRows.Length == 0)
                oRELEMENTSTableAdapter.FillOrderKey(dataSet1.ORELEMENTS, oldOrKey);
            DataSet1.ORELEMENTSRow ORELEMENTSRow;
            DataSet1.ORELEMENTSRow newORELEMENTSRow;
            foreach (DataRow row in dataSet1.ORELEMENTS.Select("OE_OR_KEY = " + oldOrKey.Quoted()))
            {
                ORELEMENTSRow = (DataSet1.ORELEMENTSRow)row;
                newORELEMENTSRow = dataSet1.ORELEMENTS.NewORELEMENTSRow();
                newORELEMENTSRow.ItemArray = ORELEMENTSRow.ItemArray;
                newORELEMENTSRow.OE_OR_KEY = newOrKey;
                dataSet1.ORELEMENTS.Rows.Add(newORELEMENTSRow);
            }

            foundRows = dataSet1.ORELEMCNC.Select("OEC_OR_KEY = " + oldOrKey.Quoted());
            if (foundRows.Length == 0)
                oRELEMCNCTableAdapter.Fill(dataSet1.ORELEMCNC);
            // CNC copies get fresh OEC_IDX values counting up from ORELEMCNC.GetLastOEC_IDX(). For
            // example, if that returns 120 and three rows are copied, they get 121, 122 and 123.
            // The other tables keep every copied value except the order key.
            int oec_idx = ORELEMCNC.GetLastOEC_IDX();
            DataSet1.ORELEMCNCRow ORELEMCNCRow;
            DataSet1.ORELEMCNCRow newORELEMCNCRow;
            foreach (DataRow row in dataSet1.ORELEMCNC.Select("OEC_OR_KEY = " + oldOrKey.Quoted()))
            {
                ORELEMCNCRow = (DataSet1.ORELEMCNCRow)row;
                oec_idx += 1;
                newORELEMCNCRow = dataSet1.ORELEMCNC.NewORELEMCNCRow();
                newORELEMCNCRow.ItemArray = ORELEMCNCRow.ItemArray;
                newORELEMCNCRow.OEC_IDX = oec_idx;
                newORELEMCNCRow.OEC_OR_KEY = newOrKey;
                dataSet1.ORELEMCNC.Rows.Add(newORELEMCNCRow);
            }
        }
        
        /// <summary>
        /// Adds an advance invoice to the current order and saves it at once, then puts the grid
        /// into editing on the new row.
        /// </summary>
        private void btnNewADVINVOICES_Click(object sender, EventArgs e)
        {
            DataRowView oRDERSRowView = (DataRowView)oRDERSBindingSource.Current;
            if (oRDERSRowView == null) return;
            string orKey = oRDERSRowView["OR_KEY"].ToString();
            string val = string.Empty;
            // Without OrdAdvInvoiceNrSep, the next AdvInvoice number is used and the counter is
            // advanced at once. Otherwise the number is the key label plus OrdNrConj plus the
            // count of the order's existing advance invoices plus one; for example, key P100 with
            // separator / and two existing invoices gives P100/3.
            if (!Global.SettingsData.OrdAdvInvoiceNrSep)
            {
                val = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.AdvInvoice);
                SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.AdvInvoice);
            }
            else
            {
                int rec_cnt = Data.Count("ADVINVOICES", generalConnect, "ADI_ORDER = " + orKey.Quoted());
                rec_cnt++;
                val = lblOR_KEYvalue.Text + Global.SettingsData.OrdNrConj + Convert.ToInt16(rec_cnt);
            }
            try
            {
                DataSet1.ADVINVOICESRow newRow = dataSet1.ADVINVOICES.NewADVINVOICESRow();
                newRow.ADI_ORDER = lblOR_KEYvalue.Text.Trim();
                newRow.ADI_NR = val;
                // ADI_DATE is today at midnight, and ADI_VAT is the default VAT from settings.
                newRow.ADI_DATE = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                newRow.ADI_VAT = Convert.ToDecimal(Global.SettingsData.OrdPosDefVat);
                dataSet1.ADVINVOICES.Rows.Add(newRow);
                // Validate and EndEdit commit pending control edits into the dataset before
                // UpdateAll saves them.
                this.Validate();
                aDVINVOICESBindingSource.EndEdit();
                tableAdapterManager.UpdateAll(dataSet1);
                // The binding source moves to its last row, where the new invoice is taken to be.
                // The ADI_VALUE cell is focused only when it is visible, editing starts, and the
                // save button is enabled so the entered value can be stored later.
                aDVINVOICESBindingSource.MoveLast();
                if (dgvADVINVOICES["ADI_VALUE", dgvADVINVOICES.CurrentRow.Index].Visible)
                    dgvADVINVOICES.CurrentCell = dgvADVINVOICES["ADI_VALUE", dgvADVINVOICES.CurrentRow.Index];
                dgvADVINVOICES.BeginEdit(true);
                dtpDate.Visible = false;
                btnSaveADVINVOICES.Enabled = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Commits grid edits, saves the dataset, hides the date picker, and disables the save
        /// button until the next new invoice enables it.
        /// </summary>
        private void btnSaveADVINVOICES_Click(object sender, EventArgs e)
        {
            try
            {
                this.Validate();
                aDVINVOICESBindingSource.EndEdit();
                tableAdapterManager.UpdateAll(dataSet1);
                dtpDate.Visible = false;
                btnSaveADVINVOICES.Enabled = false;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The confirmation caption comes from the lblAdvanceInvoice label, found anywhere in the
        /// form's control tree, with colons removed. The prompt shows the current invoice number.
        /// </summary>
        private void btnDeleteADVINVOICES_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView aDVINVOICESRowView = (DataRowView)aDVINVOICESBindingSource.Current;
                if (aDVINVOICESRowView == null) return;
                Label avansniRacunLbl = this.Controls.Find("lblAdvanceInvoice", true).FirstOrDefault() as Label;
                DialogResult res = MessageBoxes.ShowDelete(null, avansniRacunLbl.Text.Replace(":", ""), aDVINVOICESRowView["ADI_NR"].ToString());

                if (res == DialogResult.Yes)
                {
                    // Every selected grid row is removed, and the removals are written by
                    // UpdateAll below.
                    foreach (DataGridViewRow dr in dgvADVINVOICES.SelectedRows)
                        dgvADVINVOICES.Rows.RemoveAt(dr.Index);     //Briše vrstico, na kateri je kazalec (1.)         
                    this.Validate();
                    aDVINVOICESBindingSource.EndEdit();
                    tableAdapterManager.UpdateAll(dataSet1);
                    dtpDate.Visible = false;
                    btnSaveADVINVOICES.Enabled = false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
