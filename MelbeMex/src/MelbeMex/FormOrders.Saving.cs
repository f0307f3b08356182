/*
 * Saves an order being edited in the form and then brings its in-memory rows back in line with the
 * values the database holds. SaveData is the entry point: it reads the save buttons' Enabled flags
 * to decide whether there is anything to save, asks the user when told to, and reports a cancel or
 * a failed save through its out flag. SaveOrders moves the values from the controls into the rows,
 * ends the edits in a fixed order and writes dataSet1 through tableAdapterManager. It then refills
 * and restores the grid positions and calls updateComputedField, which copies the database's
 * stored totals back into the read-only columns. SaveOrPostMemo writes the two position memos
 * directly with an UPDATE, bypassing dataSet1. All of these share dataSet1, the binding sources'
 * Current rows and the button flags.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    #region -- FormOrders --

    public partial class FormOrders : Form
    {
        /// <summary>
        /// Reads the stored totals of the order named by orKey, and then the values of the current
        /// position, and writes them into the matching rows of dataSet1 so the form shows them
        /// without a refill. With insertRecord false (as SaveOrders calls it) only the total
        /// columns are copied. With true, the order's header fields, such as currency and pay
        /// condition, are copied as well.
        /// </summary>
        private void updateComputedField(string orKey, bool insertRecord = false)
        {
            // The current order row only decides whether any work is done; the query itself uses
            // orKey, which need not be the key of the current row.
            DataRowView drwOr = (DataRowView)oRDERSBindingSource.Current;
            if (drwOr == null) return;

            string mnSql =
                " SELECT OR_SUM_VALUE, OR_SUM_VALUE_DISC, OR_SUM_POS_DISC, "
              + " OR_SUM_DISC, OR_SUM_DISCOUNT_VAL, OR_SUM_DISCOUNTP_CALC, "
              + " OR_SUM_VAT_VALUE, OR_SUM_VAT, OR_SCONTO_VAL, OR_SUM_DISC_SKONTO, "
              + " OR_SUM_VAT_VALUE_SKONTO, OR_SUM_VAT_SKONTO, "
              + " OR_CALC_VAL, OR_CURRENCY, OR_SCONTO, OR_SCONTO_COND, OR_VALID_DAY, "
              + " OR_WARRANTY, OR_PAY_COND "
              + " FROM ORDERS WHERE OR_KEY = @OR_KEY";
            using (FbCommand command = new FbCommand(mnSql, generalConnect))
            {
                command.Parameters.AddWithValue("@OR_KEY", orKey);
                // If the database has no row with this key, Read returns false and the in-memory
                // order is left as it was; the position part below still runs.
                using (FbDataReader dr = command.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // Every in-memory row with this key gets the same values; with no match,
                        // nothing is written and the read-only flags are not touched.
                        foreach (DataRow drR in dataSet1.ORDERS.Select("OR_KEY = " + orKey.Quoted()))
                        {
                            // These columns are kept read-only in the dataset, and a DataRow
                            // throws ReadOnlyException when a read-only column is assigned, so
                            // each one is unlocked just for this copy.
                            dataSet1.ORDERS.Columns["OR_SUM_VALUE"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_VALUE_DISC"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_POS_DISC"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_DISC"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_DISCOUNT_VAL"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_DISCOUNTP_CALC"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_VAT_VALUE"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_VAT"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SCONTO_VAL"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_DISC_SKONTO"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_VAT_VALUE_SKONTO"].ReadOnly = false;
                            dataSet1.ORDERS.Columns["OR_SUM_VAT_SKONTO"].ReadOnly = false;

                            // Header columns are unlocked only when insertRecord is set, because
                            // they are assigned only in that case.
                            if (insertRecord == true)
                            {
                                dataSet1.ORDERS.Columns["OR_CALC_VAL"].ReadOnly = false;
                                dataSet1.ORDERS.Columns["OR_CURRENCY"].ReadOnly = false;
                                dataSet1.ORDERS.Columns["OR_SCONTO"].ReadOnly = false;
                                dataSet1.ORDERS.Columns["OR_SCONTO_COND"].ReadOnly = false;
                                dataSet1.ORDERS.Columns["OR_VALID_DAY"].ReadOnly = false;
                                dataSet1.ORDERS.Columns["OR_WARRANTY"].ReadOnly = false;
                                dataSet1.ORDERS.Columns["OR_PAY_COND"].ReadOnly = false;
                            }

                            // BeginEdit holds the row's change events and validation until
                            // EndEdit, so bound controls see the whole set of totals at once.
                            drR.BeginEdit();
                            // A database NULL has an empty ToString, so it goes back as DBNull and
                            // not as an empty string; any other value is passed as its text form
                            // to the typed column.
                            drR["OR_SUM_VALUE"] = !string.IsNullOrEmpty(dr["OR_SUM_VALUE"].ToString()) ? dr["OR_SUM_VALUE"].ToString() : DBNull.Value;
                            drR["OR_SUM_VALUE_DISC"] = !string.IsNullOrEmpty(dr["OR_SUM_VALUE_DISC"].ToString()) ? dr["OR_SUM_VALUE_DISC"].ToString() : DBNull.Value;
                            drR["OR_SUM_POS_DISC"] = !string.IsNullOrEmpty(dr["OR_SUM_POS_DISC"].ToString()) ? dr["OR_SUM_POS_DISC"].ToString() : DBNull.Value;
                            drR["OR_SUM_DISC"] = !string.IsNullOrEmpty(dr["OR_SUM_DISC"].ToString()) ? dr["OR_SUM_DISC"].ToString() : DBNull.Value;
                            drR["OR_SUM_DISCOUNT_VAL"] = !string.IsNullOrEmpty(dr["OR_SUM_DISCOUNT_VAL"].ToString()) ? dr["OR_SUM_DISCOUNT_VAL"].ToString() : DBNull.Value;
                            drR["OR_SUM_DISCOUNTP_CALC"] = !string.IsNullOrEmpty(dr["OR_SUM_DISCOUNTP_CALC"].ToString()) ? dr["OR_SUM_DISCOUNTP_CALC"].ToString() : DBNull.Value;
                            drR["OR_SUM_VAT_VALUE"] = !string.IsNullOrEmpty(dr["OR_SUM_VAT_VALUE"].ToString()) ? dr["OR_SUM_VAT_VALUE"].ToString() : DBNull.Value;
                            drR["OR_SUM_VAT"] = !string.IsNullOrEmpty(dr["OR_SUM_VAT"].ToString()) ? dr["OR_SUM_VAT"].ToString() : DBNull.Value;
                            drR["OR_SCONTO_VAL"] = !string.IsNullOrEmpty(dr["OR_SCONTO_VAL"].ToString()) ? dr["OR_SCONTO_VAL"].ToString() : DBNull.Value;
                            drR["OR_SUM_DISC_SKONTO"] = !string.IsNullOrEmpty(dr["OR_SUM_DISC_SKONTO"].ToString()) ? dr["OR_SUM_DISC_SKONTO"].ToString() : DBNull.Value;
                            drR["OR_SUM_VAT_VALUE_SKONTO"] = !string.IsNullOrEmpty(dr["OR_SUM_VAT_VALUE_SKONTO"].ToString()) ? dr["OR_SUM_VAT_VALUE_SKONTO"].ToString() : DBNull.Value;
                            drR["OR_SUM_VAT_SKONTO"] = !string.IsNullOrEmpty(dr["OR_SUM_VAT_SKONTO"].ToString()) ? dr["OR_SUM_VAT_SKONTO"].ToString() : DBNull.Value;

                            if (insertRecord == true)
                            {
                                drR["OR_CALC_VAL"] = !string.IsNullOrEmpty(dr["OR_CALC_VAL"].ToString()) ? dr["OR_CALC_VAL"].ToString() : DBNull.Value;
                                // Unlike its neighbours, the currency is copied as text even when
                                // it is empty, so a NULL currency becomes an empty string.
                                drR["OR_CURRENCY"] = dr["OR_CURRENCY"].ToString();
                                drR["OR_SCONTO"] = !string.IsNullOrEmpty(dr["OR_SCONTO"].ToString()) ? dr["OR_SCONTO"].ToString() : DBNull.Value;
                                drR["OR_SCONTO_COND"] = !string.IsNullOrEmpty(dr["OR_SCONTO_COND"].ToString()) ? dr["OR_SCONTO_COND"].ToString() : DBNull.Value;
                                drR["OR_VALID_DAY"] = !string.IsNullOrEmpty(dr["OR_VALID_DAY"].ToString()) ? dr["OR_VALID_DAY"].ToString() : DBNull.Value;
                                drR["OR_WARRANTY"] = !string.IsNullOrEmpty(dr["OR_WARRANTY"].ToString()) ? dr["OR_WARRANTY"].ToString() : DBNull.Value;
                                // An empty pay condition falls back to "0" and not to DBNull.
                                drR["OR_PAY_COND"] = !string.IsNullOrEmpty(dr["OR_PAY_COND"].ToString()) ? dr["OR_PAY_COND"].ToString() : "0";
                            }
                            drR.EndEdit();

                            // Locking the columns again keeps bound controls from writing into the
                            // copied totals until the next refresh unlocks them.
                            dataSet1.ORDERS.Columns["OR_SUM_VALUE"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_VALUE_DISC"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_POS_DISC"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_DISC"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_DISCOUNT_VAL"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_DISCOUNTP_CALC"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_VAT_VALUE"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_VAT"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SCONTO_VAL"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_DISC_SKONTO"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_VAT_VALUE_SKONTO"].ReadOnly = true;
                            dataSet1.ORDERS.Columns["OR_SUM_VAT_SKONTO"].ReadOnly = true;

                            if (insertRecord == true)
                            {
                                dataSet1.ORDERS.Columns["OR_CALC_VAL"].ReadOnly = true;
                                dataSet1.ORDERS.Columns["OR_CURRENCY"].ReadOnly = true;
                                dataSet1.ORDERS.Columns["OR_SCONTO"].ReadOnly = true;
                                dataSet1.ORDERS.Columns["OR_SCONTO_COND"].ReadOnly = true;
                                dataSet1.ORDERS.Columns["OR_VALID_DAY"].ReadOnly = true;
                                dataSet1.ORDERS.Columns["OR_WARRANTY"].ReadOnly = true;
                                dataSet1.ORDERS.Columns["OR_PAY_COND"].ReadOnly = true;
                            }
                        }
                    }
                    dr.Close();
                }
            }

            // The position refresh works only on the grid's current position row; if there is
            // none, the method returns after the order part.
            DataRowView drwOrp = (DataRowView)oRPOSITIONSBindingSource.Current;
            if (drwOrp == null) return;

            mnSql =
                  " SELECT OP_OR_KEY,OP_POS_KEY, "
                + " OP_POS_VALUE,OP_POS_VALUE_DISC,OP_DISCOUNT_VAL,OP_DISCOUNTP_CALC, "
                + " OP_POS_VALUE_VAT, OP_UNIT, OP_VAT, OP_PRICE_WORK_CALC, OP_QTY,"
                + "OP_PRICE_MAT, OP_PRICE_WORK, "
                + " OP_PRICE_WORKP,OP_WORK_H, OP_DISCOUNT, OP_DISCOUNTP, OP_OPTION, OP_HEAD_POS, "
                + " OP_PROD_POS, OP_QTY_IN_DRAWING, OP_POS_W, OP_POS_D, OP_POS_H, "
                + " OP_IS_MACRO, OP_IS_MODIFIED, OP_MC3D, OP_QTY_PRODUCTION, OP_QTY_DELIVERY "
                + " FROM ORPOSITIONS "
                + " WHERE OP_OR_KEY = @OP_OR_KEY AND "
                + " OP_POS_KEY  = @OP_POS_KEY";

            using (FbCommand command = new FbCommand(mnSql, generalConnect))
            {
                // The keys come from the current position row, and the in-memory match below uses
                // the keys as the database returned them.
                command.Parameters.AddWithValue("@OP_OR_KEY", drwOrp["OP_OR_KEY"].ToString());
                command.Parameters.AddWithValue("@OP_POS_KEY", drwOrp["OP_POS_KEY"].ToString());
                using (FbDataReader dr = command.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // As for orders, each matching row is updated, and a key pair with no
                        // in-memory row leaves the dataset unchanged.
                        foreach (DataRow drR in dataSet1.ORPOSITIONS.Select("OP_OR_KEY  = " + dr["OP_OR_KEY"].ToString().Quoted() + " AND OP_POS_KEY = " + dr["OP_POS_KEY"].ToString().Quoted()))
                        {
                            // Only the six computed columns are unlocked here; the quantity,
                            // price, dimension and flag columns assigned below must already be
                            // writable, or their assignments throw.
                            dataSet1.ORPOSITIONS.Columns["OP_POS_VALUE"].ReadOnly = false;
                            dataSet1.ORPOSITIONS.Columns["OP_POS_VALUE_DISC"].ReadOnly = false;
                            dataSet1.ORPOSITIONS.Columns["OP_DISCOUNT_VAL"].ReadOnly = false;
                            dataSet1.ORPOSITIONS.Columns["OP_DISCOUNTP_CALC"].ReadOnly = false;
                            dataSet1.ORPOSITIONS.Columns["OP_POS_VALUE_VAT"].ReadOnly = false;
                            dataSet1.ORPOSITIONS.Columns["OP_PRICE_WORK_CALC"].ReadOnly = false;
                            drR.BeginEdit();
                            // Input fields are converted with StrToFloatCC and StrToBool before
                            // assignment, while the computed columns below keep the
                            // empty-to-DBNull rule used for the order totals.
                            drR["OP_QTY"] = dr["OP_QTY"].ToString().StrToFloatCC();
                            drR["OP_PRICE_MAT"] = dr["OP_PRICE_MAT"].ToString().StrToFloatCC();
                            drR["OP_PRICE_WORK"] = dr["OP_PRICE_WORK"].ToString().StrToFloatCC();
                            drR["OP_PRICE_WORKP"] = dr["OP_PRICE_WORKP"].ToString().StrToFloatCC();
                            drR["OP_WORK_H"] = dr["OP_WORK_H"].ToString().StrToFloatCC();
                            drR["OP_DISCOUNT"] = dr["OP_DISCOUNT"].ToString().StrToFloatCC();
                            drR["OP_DISCOUNTP"] = dr["OP_DISCOUNTP"].ToString().StrToFloatCC();
                            drR["OP_OPTION"] = dr["OP_OPTION"].ToString().StrToBool();
                            drR["OP_HEAD_POS"] = dr["OP_HEAD_POS"].ToString().StrToBool();
                            drR["OP_PROD_POS"] = dr["OP_PROD_POS"].ToString().StrToBool();
                            drR["OP_QTY_IN_DRAWING"] = dr["OP_QTY_IN_DRAWING"].ToString().StrToFloatCC();
                            drR["OP_POS_W"] = dr["OP_POS_W"].ToString().StrToFloatCC();
                            drR["OP_POS_D"] = dr["OP_POS_D"].ToString().StrToFloatCC();
                            drR["OP_POS_H"] = dr["OP_POS_H"].ToString().StrToFloatCC();
                            drR["OP_IS_MACRO"] = dr["OP_IS_MACRO"].ToString().StrToBool();
                            drR["OP_IS_MODIFIED"] = dr["OP_IS_MODIFIED"].ToString().StrToBool();
                            drR["OP_MC3D"] = dr["OP_MC3D"].ToString().StrToBool();
                            drR["OP_QTY_PRODUCTION"] = dr["OP_QTY_PRODUCTION"].ToString().StrToFloatCC();
                            drR["OP_QTY_DELIVERY"] = dr["OP_QTY_DELIVERY"].ToString().StrToFloatCC();

                            drR["OP_POS_VALUE"] = !string.IsNullOrEmpty(dr["OP_POS_VALUE"].ToString()) ? dr["OP_POS_VALUE"].ToString() : DBNull.Value;
                            drR["OP_POS_VALUE_DISC"] = !string.IsNullOrEmpty(dr["OP_POS_VALUE_DISC"].ToString()) ? dr["OP_POS_VALUE_DISC"].ToString() : DBNull.Value;
                            drR["OP_DISCOUNT_VAL"] = !string.IsNullOrEmpty(dr["OP_DISCOUNT_VAL"].ToString()) ? dr["OP_DISCOUNT_VAL"].ToString() : DBNull.Value;
                            drR["OP_DISCOUNTP_CALC"] = !string.IsNullOrEmpty(dr["OP_DISCOUNTP_CALC"].ToString()) ? dr["OP_DISCOUNTP_CALC"].ToString() : DBNull.Value;
                            drR["OP_POS_VALUE_VAT"] = !string.IsNullOrEmpty(dr["OP_POS_VALUE_VAT"].ToString()) ? dr["OP_POS_VALUE_VAT"].ToString() : DBNull.Value;
                            drR["OP_PRICE_WORK_CALC"] = !string.IsNullOrEmpty(dr["OP_PRICE_WORK_CALC"].ToString()) ? dr["OP_PRICE_WORK_CALC"].ToString() : DBNull.Value;
                            drR.EndEdit();
                            dataSet1.ORPOSITIONS.Columns["OP_POS_VALUE"].ReadOnly = true;
                            dataSet1.ORPOSITIONS.Columns["OP_POS_VALUE_DISC"].ReadOnly = true;
                            dataSet1.ORPOSITIONS.Columns["OP_DISCOUNT_VAL"].ReadOnly = true;
                            dataSet1.ORPOSITIONS.Columns["OP_DISCOUNTP_CALC"].ReadOnly = true;
                            dataSet1.ORPOSITIONS.Columns["OP_POS_VALUE_VAT"].ReadOnly = true;
                            dataSet1.ORPOSITIONS.Columns["OP_PRICE_WORK_CALC"].ReadOnly = true;
                        }
                    }
                    dr.Close();
                }
            }
        }
        /// <summary>
        /// Moves the values of the position's date boxes, memo boxes and picture into the current
        /// position row, so that the EndEdit in SaveOrders commits them together with the bound
        /// fields. It does nothing when no position is current.
        /// </summary>
        private void SaveAddDataPos()
        {
            DataRowView drOrP = (DataRowView)oRPOSITIONSBindingSource.Current;
            if (drOrP == null) return;
            string dteOP_DATE_DELIVERY = textOP_DATE_DELIVERY.Text;
            string dteOP_DATE_INVOICE = textOP_DATE_INVOICE.Text;
            string OP_MEMO_CUST = textOP_MEMO_CUST.Text;
            string OP_MEMO_PROD = textOP_MEMO_PROD.Text;

            // Empty date text stores DBNull and clears the box. Other text is parsed by
            // Convert.ToDateTime with the current culture, and unparsable text throws a
            // FormatException, which SaveData catches, shows and turns into end = true.
            if (string.IsNullOrEmpty(dteOP_DATE_DELIVERY))
            {
                drOrP["OP_DATE_DELIVERY"] = DBNull.Value;
                textOP_DATE_DELIVERY.Text = string.Empty;
            }
            else
            {
                drOrP["OP_DATE_DELIVERY"] = Convert.ToDateTime(dteOP_DATE_DELIVERY);
            }
            if (string.IsNullOrEmpty(dteOP_DATE_INVOICE))
            {
                drOrP["OP_DATE_INVOICE"] = DBNull.Value;
                textOP_DATE_INVOICE.Text = string.Empty;
            }
            else
            {
                drOrP["OP_DATE_INVOICE"] = Convert.ToDateTime(dteOP_DATE_INVOICE);
            }

            //---Blob
            if (!string.IsNullOrEmpty(OP_MEMO_CUST))
            {
                // Memos are stored as UTF-8 bytes of the untrimmed text, whereas SaveOrPostMemo
                // trims the text first; empty text sets the column to null.
                drOrP["OP_MEMO_CUST"] = System.Text.Encoding.UTF8.GetBytes(OP_MEMO_CUST);
            }
            else
            {
                drOrP["OP_MEMO_CUST"] = null;
            }

            if (!string.IsNullOrEmpty(OP_MEMO_PROD))
            {
                drOrP["OP_MEMO_PROD"] = System.Text.Encoding.UTF8.GetBytes(OP_MEMO_PROD);
            }
            else
            {
                drOrP["OP_MEMO_PROD"] = null;
            }

            // output stays null when there is no picture or the resize returns nothing, and in
            // both cases OP_PIC is set to null below.
            byte[] output = null;
            Image im = pictureOrderPosition.pictureBox1.Image;

            if (im != null)
            {
                // Whatever format the source image has, the stored picture is re-encoded as JPEG
                // after ResizeMinSize(400, 500).
                Image MyNewImage = im.ResizeMinSize(400, 500);
                if (MyNewImage != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        MyNewImage.Save(ms, ImageFormat.Jpeg);
                        output = ms.GetBuffer();
                    }
                }
            }
            drOrP["OP_PIC"] = output;
        }
        /// <summary>
        /// Writes both memos of one position straight to the database, keyed by the current order's
        /// OR_KEY and the text in textOP_POS_KEY. It bypasses dataSet1, so the in-memory row keeps
        /// its old memo values.
        /// </summary>
        private void SaveOrPostMemo()
        {
            try
            {
                DataRowView drOrd = (DataRowView)oRDERSBindingSource.Current;
                if (drOrd == null) return;
                // The key box is checked after trimming, but the untrimmed text is what is sent as
                // OP_POS_KEY.
                if (!string.IsNullOrEmpty(textOP_POS_KEY.Text.Trim()))
                {
                    CollectionParametersSql parameters = new CollectionParametersSql();
                    // Empty memo text produces a zero-length byte array here, not null as in
                    // SaveAddDataPos.
                    byte[] bOP_MEMO_CUST = System.Text.Encoding.UTF8.GetBytes(textOP_MEMO_CUST.Text.Trim());
                    ParametriSql parametar2 = new ParametriSql("OP_MEMO_CUST", FirebirdSql.Data.FirebirdClient.FbDbType.Binary, 2000000, bOP_MEMO_CUST);

                    byte[] bOP_MEMO_PROD = System.Text.Encoding.UTF8.GetBytes(textOP_MEMO_PROD.Text.Trim());
                    ParametriSql parametar3 = new ParametriSql("OP_MEMO_PROD", FirebirdSql.Data.FirebirdClient.FbDbType.Binary, 2000000, bOP_MEMO_PROD);

                    string orKeyValue = drOrd["OR_KEY"].ToString();
                    // Each key parameter is declared with the length of its own value, for example
                    // 6 for a six-character key.
                    ParametriSql parametar4 = new ParametriSql("OP_OR_KEY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, orKeyValue.Length, orKeyValue);

                    string posKeyValue = textOP_POS_KEY.Text;
                    ParametriSql parametar5 = new ParametriSql("OP_POS_KEY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, posKeyValue.Length, posKeyValue);

                    parameters.Add(parametar2);
                    parameters.Add(parametar3);
                    parameters.Add(parametar4);
                    parameters.Add(parametar5);

                    SqlFunc.ExecuteCmdSql("UPDATE ORPOSITIONS SET OP_MEMO_CUST = @OP_MEMO_CUST,  "
                                         + " OP_MEMO_PROD = @OP_MEMO_PROD  "
                                         + " WHERE OP_OR_KEY = @OP_OR_KEY AND OP_POS_KEY = @OP_POS_KEY", parameters, false);
                }

            }
            catch (SystemException ex)
            {
                // Errors deriving from SystemException are only shown; the caller gets no sign
                // that the update failed.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Asks whether to save pending changes and saves them. end is set to true when the user
        /// picks Cancel or the save fails, so the caller can abort what it was doing.
        /// </summary>
        private void SaveData(bool showMessage, out bool end, string orKey)
        {
            end = false;
            try
            {
                // The Enabled flags act as the dirty markers: the order and position buttons lead
                // to a possibly prompted save, and the elements button leads to an unprompted
                // element save. When none is enabled, nothing happens and end stays false.
                if (btnSave.Enabled == true || btnSaveOrPosition.Enabled == true)
                {
                    // save is a field and is reset on each call; without a prompt, it is set to
                    // true.
                    save = false;
                    if (showMessage == true)
                    {
                        DialogResult result1 = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?"));
                        if (result1 == DialogResult.Yes)
                        {
                            save = true;
                        }
                        else if (result1 == DialogResult.Cancel)
                        {
                            end = true;
                        }
                        else if (result1 == DialogResult.No)
                        {
                            // Call this to ensure the endedit and clear errors
                            oRMATERIALSBindingSource.CancelEdit();

                            // After No, control falls through to disabling the three buttons
                            // below, and so does Cancel, so each answer other than a failed save
                            // clears them.
                            oRDERSBindingSource.CancelEdit();
                        }
                    }
                    else
                    {
                        save = true;
                    }

                    if (save == true)
                    {
                        try
                        {
                            // A failed save shows its error here, keeps the buttons enabled and
                            // sets end so the caller stops.
                            SaveOrders(orKey);
                        }
                        catch (SystemException ex)
                        {
                            MessageBoxes.ShowErrorException(ex);
                            end = true;
                            return;
                        }
                    }

                    // btnSaveOrPosition is not cleared here; SaveOrders clears it after a save.
                    btnSave.Enabled = false;
                    btnSaveOrMaterials.Enabled = false;
                    btnSaveOrPostMat.Enabled = false;

                }
                else if (btnSaveOrElements.Enabled == true)
                {
                    // Validate pushes the focused control's pending value into its data source
                    // before the EndEdit calls, which must all come before UpdateAll for the edits
                    // to be included.
                    Validate();
                    oRELEMENTSBindingSource.EndEdit();
                    SaveOrElemExtraMat();
                    oRELEMCNCBindingSource.EndEdit();
                    oRELEMACTBindingSource.EndEdit();
                    removeUnsedRow();
                    tableAdapterManager.UpdateAll(dataSet1);
                    // Any failure in this branch reaches the outer catch, which shows it but
                    // leaves end false.
                    LoadORELEMEXTRAMAT();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Saves the current order and its positions, then refreshes the rows. Exceptions are not
        /// caught here; they reach SaveData, which decides whether the caller stops. The two grid
        /// indexes are saved first so the rows can be reselected after the refill.
        /// </summary>
        private void SaveOrders(string orKey)
        {
            int pos = oRDERSBindingSource.Position;
            int p1 = oRPOSITIONSBindingSource.Position;
            // The pay condition text is copied into the second box before Validate and the EndEdit
            // calls below.
            textOR_PAY_COND1.Text = textOR_PAY_COND.Text;
            DataRowView drvOrders = (DataRowView)oRDERSBindingSource.Current;
            Validate();
            if (btnSaveOrPosition.Enabled == true)
            {
                // Position extras are written into the row only while the position save button is
                // enabled, and before the position EndEdit, so that they are committed with it.
                SaveAddDataPos();
            }

            oRMATERIALSBindingSource.EndEdit();
            oRPOSITIONSBindingSource.EndEdit();
            // A CAD file name with a single quote, as the label shows it, goes into the row as it
            // is: the adapter saves it through a parameter, so O'Brien is stored as O'Brien.
            if (!string.IsNullOrEmpty(drvOrders["OR_CAD_FILE"].ToString())
                && lblOR_CAD_FILEValue.Text.Contains(@"'") && !lblOR_CAD_FILEValue.Text.Contains(@"''"))
            {
                drvOrders["OR_CAD_FILE"] = lblOR_CAD_FILEValue.Text;
            }
            // The extra order data goes into the row before the order EndEdit, and unused rows are
            // removed before UpdateAll, so neither is written to the database.
            SaveAdditionalData();
            oRDERSBindingSource.EndEdit();
            removeUnsedRow();
            // UpdateAll writes every pending change in dataSet1, not only the current order.
            tableAdapterManager.UpdateAll(dataSet1);
            // The memos are written before AcceptChanges: under Mono its reset of the list raises
            // PositionChanged, which reloads the memo boxes from the database.
            SaveAdditionalData1();
            dataSet1.ORDERS.AcceptChanges();

            // Each save button is cleared in a specific place: btnSave here, btnSaveOrPosition at
            // the end of this method, and the material buttons in SaveData.
            btnSave.Enabled = false;
            // Ponovno osveženje zaradi pravilnega vnosa novih pozicij in materialov
            if (_FilterType == FilterType.AllRecords)
            {
                oRDERSTableAdapter.FillByDelNal(dataSet1.ORDERS, OrderNo);
                oRPOSITIONSTableAdapter.FillByOrKey(dataSet1.ORPOSITIONS, OrderNo);
                FillAdditionDataOrders();
            }
            // Positions are restored by index, so after a refill they select whatever row now sits
            // at that index.
            oRDERSBindingSource.Position = pos;
            oRPOSITIONSBindingSource.Position = p1;
            CorrectEmptyDate();
            CorrectEmptyDatePos();
            //Za pictureOrder sliko krneja
            Image img = pictureOrder.pictureBox1.Image;
            updateComputedField(orKey);
            pictureOrder.pictureBox1.Image = img;
            // This check is made only after SaveAddDataPos has already used the button's state to
            // decide whether to copy the position's extra fields.
            if (btnSaveOrPosition.Enabled == true)
            {
                btnSaveOrPosition.Enabled = false;
            }
        }
    }
    #endregion
}
