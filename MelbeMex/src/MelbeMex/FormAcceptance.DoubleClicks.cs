/*
 * Handles the mouse actions of the supplier acceptance form. Double-clicks on header fields open
 * an input box and save the new value straight through the table adapters. A double-click on the
 * line grid adds a material line, creating the supplier link first if needed. A right-click over
 * the execute button cancels (storno) an acceptance whose MD_STATUS is "1" and reverses its stock.
 * Header edits and line additions are blocked when the current MATERIALDOC row's MD_STATUS is 0,
 * and every header edit ends by saving, refilling MATERIALDOC and restoring the binding position.
 * The acceptance number label and text box swap visibility and switch the form's KeyPreview off
 * and on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
namespace MelbeMex
{
    public partial class FormAcceptance : Form
    {
        private void panel2_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // The click point is tested against btnExecute's bounds, so the cancel path starts
                // only for a right-click inside that rectangle while a current document row
                // exists.
                if (btnExecute.Bounds.Contains(e.Location))
                {
                    DataRowView drv1 = (DataRowView)mATERIALDOCBindingSource.Current;
                    if (drv1 != null)
                    {
                        // MD_STATUS is compared as text, so only a value whose string form is
                        // exactly "1" allows cancelling; any other status ignores the click.
                        if (drv1["MD_STATUS"].ToString() == "1")
                        {

                            if (e.Button == MouseButtons.Right)
                            {
                                // Two gates come before any change: a Yes/No confirmation, then a
                                // password box. Cancelling either one leaves the document and
                                // stock untouched.
                                if (MessageBoxes.ShowYesNo(LanguageSupport.LangSupp.Data.LoadString("Msg.StornoAcceptance", "Želite zares stornirati prevzem?"), false) == DialogResult.Yes)
                                {
                                    string geslo = string.Empty;
                                    if (InputBoxPassword.Show(this, LanguageSupport.LangSupp.Data.LoadString("Msg.Password", "Geslo"),
                                        LanguageSupport.LangSupp.Data.LoadString("Msg.EnterPasswordInput", "Vnesite geslo:"), ref geslo,false) ==
                                        DialogResult.OK)
                                    {
                                        // The entered text is lower-cased before the comparison,
                                        // so letter case typed by the user does not matter. A
                                        // mismatch shows a message and returns before SaveLine or
                                        // any database write.
                                        geslo = geslo.ToLower();
                                        if (geslo != "storno_password_placeholder")
                                        {
                                            MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.WrongPassword",
                                                "Vnešeno geslo je napačno!"));
                                            return;
                                        }
                                        // The order is SaveLine, then the stock reversal, then
                                        // UpdateHeader. InsertToMatStockDeactivation catches its
                                        // own exceptions, so the header update below still runs if
                                        // the stock adjustment fails partway.
                                        SaveLine();
                                        InsertToMatStockDeactivation(drv1["MD_ID"].ToString());
                                        // UpdateHeader returns the position that is applied after
                                        // the refill. The refill and the filter both reset the
                                        // binding source, so pos has to be set after both of them.
                                        int pos = UpdateHeader(drv1, 0,null,null);
                                        mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                                        SetFilterForMaterialdDoc(filterStatus);
                                        mATERIALDOCBindingSource.Position = pos;
                                        // While SetEnabledVpripravi runs, these three handlers are
                                        // detached, so events raised during that call do not reach
                                        // them. Each one is attached again afterwards. Removing a
                                        // handler that is not attached does nothing, so this pair
                                        // does not add a second subscription.
                                        dgvMATERIALDOCLINE.CellDoubleClick -= dgvMATERIALDOCLINE_CellDoubleClick;
                                        textMD_SUPP.Button.Click -= textMD_SUPP_Click;
                                        dgvMATERIALDOCLINE.KeyDown -= dgvMATERIALDOCLINE_KeyDown;
                                        SetEnabledVpripravi();
                                        dgvMATERIALDOCLINE.CellDoubleClick += dgvMATERIALDOCLINE_CellDoubleClick;
                                        textMD_SUPP.Button.Click += textMD_SUPP_Click;
                                        dgvMATERIALDOCLINE.KeyDown += dgvMATERIALDOCLINE_KeyDown;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                // Any SystemException from the steps above is only shown. Steps that already
                // finished are not undone here.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// ob stornu prevzema se popravi zaloga materialov v MATSTOCK
        /// </summary>
        private void InsertToMatStockDeactivation(string MD_ID)
        {
            // The command and reader are declared before the try. The reader stays open while the
            // insert and update commands for each row run on the same connection.
            FbCommand cmd = null;
            FbDataReader dr = null;
            try
            {
                // The using block disposes the connection on normal exit and when an exception
                // leaves the block.
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    List<string> fields = new List<string>();
                    fields.Add("MST_MAT_KEY");
                    fields.Add("MST_QTY");

                    // Example: the two fields give "INSERT INTO MATSTOCK ( MST_MAT_KEY,MST_QTY )"
                    // and " VALUES ( @MST_MAT_KEY,@MST_QTY )". The Replace turns each comma into
                    // ",@" so that every name becomes a parameter.
                    string insertIntoMatStock = "INSERT INTO MATSTOCK ( " + string.Join(",", fields) + " )";
                    string valuesToInsertIntoMatStock = " VALUES ( @" + string.Join(",", fields).Replace(",", ",@") + " )";

                    connect.Open();
                    // MD_ID goes through StrToInt before it is concatenated, so only a number
                    // reaches the SQL text. Lines are processed in MDL_IDX order.
                    string sSqlScreen = " SELECT * FROM MATERIALDOCLINE  WHERE MDL_MD_ID = " + MtConvert.StrToInt(MD_ID) + " ORDER BY MDL_IDX";

                    cmd = new FbCommand(sSqlScreen, connect);
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // Rows with an empty MDL_MAT_KEY are skipped and leave stock unchanged.
                        if (dr["MDL_IDX"].ToString() != null && dr["MDL_MAT_KEY"].ToString() != "")
                        {
                            // The factor comes from the material key, the supplier key read from
                            // textMD_SUPP (trimmed) and the line's supplier item number. The
                            // supplier is taken from the text box, not from the row, so the box
                            // must show this document's supplier. Both branches below multiply the
                            // line quantity by this factor.
                            double factor = MaterialHelper.CompareUnit(dr["MDL_MAT_KEY"].ToString(), textMD_SUPP.Text.Trim(), dr["MDL_MAT_SUPP_NR"].ToString(), connect);

                            // A material with no MATSTOCK row gets one inserted holding the
                            // negated converted quantity, while an existing row is reduced by that
                            // quantity in UpdateQuantityInMatStockDeactivation.
                            if (!ExistMaterial(dr["MDL_MAT_KEY"].ToString(), connect))
                            {
                                CollectionParametersSql cps = new CollectionParametersSql();
                                cps.Add(new ParametriSql("MST_MAT_KEY", dr["MDL_MAT_KEY"].ToString()));
                                if (factor == 0)
                                    factor = 1;
                                // Example: MDL_QTY 5 with a factor of 12 gives -60 stock units;
                                // with a factor of 0 it becomes 1 and gives -5.
                                double quantity = -factor * MtConvert.StrToFloatCC(dr["MDL_QTY"].ToString());
                                cps.Add(new ParametriSql("MST_QTY", quantity));

                                // The insert runs on the same open connection as the reader.
                                SqlFunc.ExecuteCmdSqlWithConnect(insertIntoMatStock + valuesToInsertIntoMatStock, cps, connect);
                            }
                            else
                            {
                                // The raw MDL_QTY and the unadjusted factor are passed on. A zero
                                // factor is replaced inside the callee, but only when the stock
                                // row is actually read.
                                UpdateQuantityInMatStockDeactivation(dr["MDL_MAT_KEY"].ToString(),MtConvert.StrToFloatCC(dr["MDL_QTY"].ToString()), factor, connect);
                            }
                        }
                    }
                    dr.Close();
                }
            }
            catch (SystemException ex)
            {
                // An exception ends the loop, so the remaining lines are not adjusted. The method
                // then returns normally to panel2_MouseClick, which carries on with the header
                // update.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// updejtanje količine v matstock ko se prevzem stornira
        /// </summary>
        private void UpdateQuantityInMatStockDeactivation(string mat, double quantity, double factor, FbConnection connect)
        {
            try
            {
                // The connection is opened only if it is closed. With the caller's connection it
                // is already open and in use by the running reader.
                if (connect.State == System.Data.ConnectionState.Closed)
                    connect.Open();

                // qty stays 0 when no MATSTOCK row is returned.
                double qty = 0;
                using (FbCommand selectCmd = new FbCommand(" SELECT MST_QTY  FROM MATSTOCK WHERE MST_MAT_KEY = @MST_MAT_KEY", connect))
                {
                    selectCmd.Parameters.AddWithValue("@MST_MAT_KEY", mat);
                    using (FbDataReader dr1 = selectCmd.ExecuteReader())
                    {
                        if (dr1.Read())
                        {
                            // A factor of 0 is treated as 1, but only inside the branch where the
                            // row was read.
                            if (factor == 0)
                            {
                                factor = 1;
                            }

                            qty = MtConvert.StrToFloatCC(dr1["MST_QTY"].ToString());
                        }
                        dr1.Close();
                    }
                }
                CollectionParametersSql cps = new CollectionParametersSql();
                // Example: MST_QTY 100, a line quantity of 5 and a factor of 12 give 100 - 5 * 12
                // = 40. When no row was read, qty is 0, but the WHERE clause below then matches no
                // row.
                cps.Add(new ParametriSql("MST_QTY", qty - quantity * factor));
                cps.Add(new ParametriSql("MST_MAT_KEY", mat));

                SqlFunc.ExecuteCmdSqlWithConnect("UPDATE MATSTOCK SET MST_QTY = @MST_QTY WHERE MST_MAT_KEY = @MST_MAT_KEY", cps, connect);
            }
            catch (SystemException ex)
            {
                // Errors are shown and swallowed, so the caller's loop goes on with the next
                // document line.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Izpis prevzemnice
        /// </summary>
        private void btnPrintAcceptance_Click(object sender, EventArgs e)
        {
            // The print form opens modally for the Prevzemnica document number type. The using
            // block disposes it once the dialog closes.
            using (FormPrintMaterialsByTime form = new FormPrintMaterialsByTime(SettingsData.DocNumberTypes.Prevzemnica))
            {
                form.ShowDialog();
            }
        }
        /// <summary>
        /// vpis številke dof
        /// </summary>
        private void textMD_DOFA_NR_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Editing is allowed only while CheckHeaderStatus is true, which means a current row
            // with MD_STATUS above 0.
            if (CheckHeaderStatus())
            {
                // The current text is the initial value of the input box. Cancel leaves the field
                // and the database as they were.
                string doc = textMD_DOFA_NR.Text;
                if (InputBox.Show(this, LanguageSupport.LangSupp.Data.LoadString("Msg.Dofa", "Prejeti račun"),
                   LanguageSupport.LangSupp.Data.LoadString("Msg.EnterDofa", "Vnesite št. prejetega računa"), ref doc,false) == DialogResult.OK)
                {
                    try
                    {
                        // The value is written into the bound text box. Validate pushes it into
                        // the current row, EndEdit commits the row, and UpdateAll writes every
                        // pending change in dsMaterials, not just this field.
                        textMD_DOFA_NR.Text = doc;
                        Validate();
                        UpdateDate();
                        mATERIALDOCBindingSource.EndEdit();
                        tableAdapterManager.UpdateAll(dsMaterials);
                        DataRowView drv1 = (DataRowView)mATERIALDOCBindingSource.Current;
                        // The position is read before FillBySuppAcceptance reloads MATERIALDOC and
                        // moves the binding source. It is restored by index, so it lands on the
                        // same document only if the refill keeps the row order.
                        int pos = mATERIALDOCBindingSource.Position;
                        mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                        mATERIALDOCBindingSource.Position = pos;
                    }
                    catch (SystemException ex)
                    {
                        // The text box already holds the new value, so a failed save leaves the
                        // screen showing a value that was not stored.
                        MessageBoxes.ShowErrorException(ex);
                    }

                }
            }
        }
        /// <summary>
        /// vpis številke dobavnice
        /// </summary>
        private void textMD_DELIVERY_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The sequence is the same as in the invoice-number handler: prompt, write to the text
            // box, Validate, UpdateDate, EndEdit, UpdateAll, refill, then restore the index.
            if (CheckHeaderStatus())
            {
                string del = textMD_DELIVERY.Text;
                if (InputBox.Show(this, LanguageSupport.LangSupp.Data.LoadString("Msg.Delivery", "Številka dobavnice"),
                    LanguageSupport.LangSupp.Data.LoadString("Msg.EnterDelivery", "Vnesite številko dobavnice"), ref del,false) == DialogResult.OK)
                {
                    try
                    {
                        // Like the invoice number, the delivery number is stored exactly as typed,
                        // with no formatting.
                        textMD_DELIVERY.Text = del;
                        Validate();
                        UpdateDate();
                        mATERIALDOCBindingSource.EndEdit();
                        tableAdapterManager.UpdateAll(dsMaterials);
                        DataRowView drv1 = (DataRowView)mATERIALDOCBindingSource.Current;
                        int pos = mATERIALDOCBindingSource.Position;
                        mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                        mATERIALDOCBindingSource.Position = pos;
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
            }
        }
        /// <summary>
        /// vpis datuma dobavnice
        /// </summary>
        private void textMD_DEL_DATE_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (CheckHeaderStatus())
            {
                // btnSave is disabled before the prompt and is not enabled again anywhere in this
                // handler.
                btnSave.Enabled = false;
                string del_date = textMD_DEL_DATE.Text;
                if (InputBoxDate.Show(this, LanguageSupport.LangSupp.Data.LoadString("Msg.DeliveryDate", "Datum dobavnice"),
                    LanguageSupport.LangSupp.Data.LoadString("Msg.EnterDeliveryDate", "Vnesite datum dobavnice"), ref del_date,false) == DialogResult.OK)
                {
                    try
                    {
                        // The value from the date dialog passes through MaterialHelper.FormatDate
                        // before it is written to the bound text box.
                        textMD_DEL_DATE.Text = MaterialHelper.FormatDate(del_date);
                        Validate();
                        UpdateDate();
                        mATERIALDOCBindingSource.EndEdit();
                        tableAdapterManager.UpdateAll(dsMaterials);
                        DataRowView drv1 = (DataRowView)mATERIALDOCBindingSource.Current;
                        int pos = mATERIALDOCBindingSource.Position;
                        mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                        mATERIALDOCBindingSource.Position = pos;
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
                // These two lines run after both OK and Cancel, so the field always ends read-only
                // with its picker hidden.
                textMD_DEL_DATE.ReadOnly = true;
                textMD_DEL_DATE.DatePickerHide();
            }
        }
        /// <summary>
        /// vpis datuma prevzema
        /// </summary>
        private void textMD_DATE_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (CheckHeaderStatus())
            {
                // Same flow as the delivery date: btnSave is disabled, the date is formatted, the
                // change is saved, and the field is made read-only again after OK or Cancel.
                btnSave.Enabled = false;
                string date = textMD_DATE.Text;
                if (InputBoxDate.Show(this, LanguageSupport.LangSupp.Data.LoadString("Msg.AccDate", "Datum prevzema"),
                   LanguageSupport.LangSupp.Data.LoadString("Msg.EnterAccDate", "Vnesite datum prevzema"), ref date,false) == DialogResult.OK)
                {
                    try
                    {
                        // FormatDate converts the dialog's value into the form stored in the bound
                        // field.
                        textMD_DATE.Text = MaterialHelper.FormatDate(date);
                        Validate();
                        UpdateDate();
                        mATERIALDOCBindingSource.EndEdit();
                        tableAdapterManager.UpdateAll(dsMaterials);
                        DataRowView drv1 = (DataRowView)mATERIALDOCBindingSource.Current;
                        int pos = mATERIALDOCBindingSource.Position;
                        mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                        mATERIALDOCBindingSource.Position = pos;
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
                textMD_DATE.ReadOnly = true;
                textMD_DATE.DatePickerHide();
            }
        }
        /// <summary>
        /// Vpis teksta prevzema
        /// </summary>
        private void textMD_TEXT_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Free text for the acceptance. It is saved as typed through the same save, refill and
            // restore sequence.
            if (CheckHeaderStatus())
            {
                string text = textMD_TEXT.Text;
                if (InputBox.Show(this, LanguageSupport.LangSupp.Data.LoadString("Msg.Text", "Tekst prevzema"),
                   LanguageSupport.LangSupp.Data.LoadString("Msg.EnterText", "Vnesite tekst prevzema"), ref text,false) == DialogResult.OK)
                {
                    try
                    {
                        textMD_TEXT.Text = text;
                        Validate();
                        UpdateDate();
                        mATERIALDOCBindingSource.EndEdit();
                        tableAdapterManager.UpdateAll(dsMaterials);
                        DataRowView drv1 = (DataRowView)mATERIALDOCBindingSource.Current;
                        int pos = mATERIALDOCBindingSource.Position;
                        mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                        mATERIALDOCBindingSource.Position = pos;
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
            }
        }
        /// <summary>
        /// vpis datuma prejetega računa
        /// </summary>
        private void textMD_DOFA_DATE_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (CheckHeaderStatus())
            {
                // Same flow as the other date handlers. The difference is in how the field is
                // locked afterwards.
                btnSave.Enabled = false;
                string date_del = textMD_DOFA_DATE.Text;
                if (InputBoxDate.Show(this, LanguageSupport.LangSupp.Data.LoadString("Msg.DofaDate", "Datum prejetega računa"),
                   LanguageSupport.LangSupp.Data.LoadString("Msg.EnterDofaDate", "Vnesite datum prejetega računa"), ref date_del,false) == DialogResult.OK)
                {
                    try
                    {
                        textMD_DOFA_DATE.Text = MaterialHelper.FormatDate(date_del);
                        Validate();
                        UpdateDate();
                        mATERIALDOCBindingSource.EndEdit();
                        tableAdapterManager.UpdateAll(dsMaterials);
                        DataRowView drv1 = (DataRowView)mATERIALDOCBindingSource.Current;
                        int pos = mATERIALDOCBindingSource.Position;
                        mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                        mATERIALDOCBindingSource.Position = pos;
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
                // The current row is read again after the save and refill. With no current row the
                // method returns before DatePickerHide, so the picker stays shown.
                DataRowView drv = (DataRowView)mATERIALDOCBindingSource.Current;
                if (drv == null) return;
                // The field becomes read-only only when MD_STATUS is 2. With any other status it
                // stays as the dialog left it.
                if (MtConvert.StrToInt(drv["MD_STATUS"].ToString()) == 2)
                    textMD_DOFA_DATE.ReadOnly = true;
                textMD_DOFA_DATE.DatePickerHide();
            }
        }
        /// <summary>
        /// Vpis odvisnih stroškov v prevzemnici
        /// </summary>
        private void textMD_COSTS_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (CheckHeaderStatus())
            {
                string text = textMD_COSTS.Text;
                if (InputBox.Show(this, LanguageSupport.LangSupp.Data.LoadString("Msg.Costs", "Odvisni stroški"),
                   LanguageSupport.LangSupp.Data.LoadString("Msg.EnterCosts", "Vnesite vrednost odvisnih stroškov"), ref text,false) == DialogResult.OK)
                {
                    try
                    {
                        // The input is parsed by StrToFloatCC and written back with the double's
                        // ToString in the current culture. This normalizes the number before it is
                        // bound and saved.
                        textMD_COSTS.Text = MtConvert.StrToFloatCC(text).ToString();
                        Validate();
                        UpdateDate();
                        mATERIALDOCBindingSource.EndEdit();
                        tableAdapterManager.UpdateAll(dsMaterials);
                        DataRowView drv1 = (DataRowView)mATERIALDOCBindingSource.Current;
                        int pos = mATERIALDOCBindingSource.Position;
                        mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                        mATERIALDOCBindingSource.Position = pos;
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
            }
        }
        /// <summary>
        /// Kontrola statusa v headerju tablice MATERIALDOCBindingSource 
        /// </summary>
        private bool CheckHeaderStatus()
        {
            // With no current row, false is returned. Any status above 0 returns true, so 0,
            // negative values and text that StrToInt turns into 0 all block header edits.
            DataRowView drv = (DataRowView)mATERIALDOCBindingSource.Current;
            if (drv == null) return false;
            if (MtConvert.StrToInt(drv["MD_STATUS"].ToString()) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Odpiranje formularja ob dvojnem kliku na material v prevzemnici
        /// </summary>
        private void dgvMATERIALDOCLINE_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A null MouseEventArgs ends the handler at once.
            if (e == null) return;
            // With CallMouseDoubleClick false and DeleteClick true, this double-click only sets
            // CallMouseDoubleClick and returns, so it adds no line. The next double-click goes
            // through.
            if (CallMouseDoubleClick == false && DeleteClick == true)
            {
                CallMouseDoubleClick = true;
                return;
            }
            // Only double-clicks on a cell go on. Headers and empty grid space do nothing.
            var hit = dgvMATERIALDOCLINE.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell)
            {
                DataRowView drv = (DataRowView)mATERIALDOCBindingSource.Current;
                if (drv == null) return;
                // Status 0 returns before the connection is created, so no dispose is needed on
                // that path.
                if (MtConvert.StrToInt(drv["MD_STATUS"].ToString()) == 0)
                    return;
                // The connection is created outside the try. The finally block disposes it on
                // every later path, including the returns inside the try.
                FbConnection connect = new FbConnection(Global.DB.ConnectionString);
                try
                {
                    // Only status 1 or 2 opens the material lookup. Any other positive status
                    // falls through and does nothing.
                    if (MtConvert.StrToInt(drv["MD_STATUS"].ToString()) == 1 || MtConvert.StrToInt(drv["MD_STATUS"].ToString()) == 2)
                    {
                        using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
                        {
                            // FilterLookUpMaterial is set before ShowDialog so the lookup opens
                            // filtered.
                            f.FilterLookUpMaterial = true;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                if (!string.IsNullOrEmpty(f.KeyValue))
                                {
                                    double price, disc1, disc2, disc3, disc4;
                                    // Price and discounts start at 0 and keep that value for any
                                    // of them GetDataFromMatSupp does not set.
                                    price = disc1 = disc2 = disc3 = disc4= 0;
                                    string mat = f.KeyValue;
                                    string fact = string.Empty;
                                    // GetDataFromMatSupp fills price and discounts and updates
                                    // matSupp. Its recordCount chooses the branch: 0 offers to
                                    // create the supplier link, more than 1 asks which link to
                                    // use, and exactly 1 keeps what matSupp already holds.
                                    GetDataFromMatSupp(drv["MD_SUPP"].ToString(), mat, ref price, ref disc1, ref disc2, ref disc3, ref disc4);
                                    if (matSupp.recordCount == 0)
                                    {
                                        string matLabelName = LanguageSupport.LangSupp.Data.LoadString("FormAcceptance.Material", "Material:");
                                        string matNoConnectName = LanguageSupport.LangSupp.Data.LoadString("FormAcceptance.MaterialNoConnect", "nima povezave na dobavitelja (");
                                        string thisAcceptanceName = LanguageSupport.LangSupp.Data.LoadString("FormAcceptance.ThisAcceptance", ") tega prevzema.");
                                        string addConnectName = LanguageSupport.LangSupp.Data.LoadString("FormAcceptance.AddConnect", "Ali želite dodati povezavo?");
                                        string suppCustomerName = LanguageSupport.LangSupp.Data.LoadString("FormAcceptance.SuppCustomer", "Dobaviteljeva šifra");
                                        // The message joins the localized pieces with the material
                                        // description from GetMatDescWithKey and the supplier key
                                        // and name from the current row.
                                        string DialogMsg = matLabelName + " " + Environment.NewLine + MaterialHelper.GetMatDescWithKey(mat) + Environment.NewLine + matNoConnectName + " " + drv["MD_SUPP"].ToString() + " - " + drv["SUPP_NAME1"].ToString() + " " + thisAcceptanceName + Environment.NewLine + addConnectName;
                                        DialogResult answer = MessageBoxes.ShowYesNo(DialogMsg, false);
                                        if (answer == DialogResult.Yes)
                                        {
                                            string suppMatKey = string.Empty;
                                            // The user types the supplier's own code for the
                                            // material. Cancel returns without adding a line,
                                            // although the supplier link question was already
                                            // answered Yes.
                                            if (InputBox.Show(this, suppCustomerName, suppCustomerName, ref suppMatKey,false) == DialogResult.OK)
                                            {
                                                List<string> fields = new List<string>();
                                                fields.Add("MS_MAT_KEY");
                                                fields.Add("MS_SUPP_KEY");
                                                fields.Add("MS_SUPP_NR");

                                                // Example: the three fields give "INSERT INTO
                                                // MATSUPP ( MS_MAT_KEY,MS_SUPP_KEY,MS_SUPP_NR )
                                                // VALUES ( @MS_MAT_KEY,@MS_SUPP_KEY,@MS_SUPP_NR )".
                                                string insert = "INSERT INTO MATSUPP" + " ( " + string.Join(",", fields) + " )";
                                                string values = " VALUES ( @" + string.Join(",", fields).Replace(",", ",@") + " )";
                                                CollectionParametersSql cps = new CollectionParametersSql();
                                                cps.Add(new ParametriSql("MS_MAT_KEY", mat));
                                                cps.Add(new ParametriSql("MS_SUPP_KEY", drv["MD_SUPP"].ToString()));
                                                cps.Add(new ParametriSql("MS_SUPP_NR", suppMatKey));
                                                // This insert and the MATSUPP updates below go
                                                // through SqlFunc.ExecuteCmdSql, not the connect
                                                // connection used later for the line.
                                                SqlFunc.ExecuteCmdSql(insert + values,cps,false);
                                                // matSupp.MS_SUPP_NR takes the code just entered, so
                                                // the later MATSUPP updates and the new document
                                                // line refer to the new link.
                                                matSupp.MS_SUPP_NR = suppMatKey;
                                                 // The material's order unit is read before the unit
                                                 // lookup and stored in CellValue2.Value2.
                                                 string mOrderUnit = GetMatOUn(mat);
                                                CellValue2.Value2 = mOrderUnit;
                                                using (FormLookup fr = new FormLookup(LookupTypes.LookupUnits))
                                                {
                                                    if (fr.ShowDialog() == DialogResult.OK)
                                                    {
                                                        if (!string.IsNullOrEmpty(fr.KeyValue))
                                                        {
                                                            // fact keeps the chosen unit. It is also used below
                                                            // to decide the factor. If the lookup is cancelled
                                                            // or returns empty, fact stays empty and MS_O_UN is
                                                            // not updated.
                                                            fact = fr.KeyValue;
                                                            CollectionParametersSql cpsUnit = new CollectionParametersSql();
                                                            cpsUnit.Add(new ParametriSql("MS_O_UN", fact));
                                                            cpsUnit.Add(new ParametriSql("MS_MAT_KEY", mat));
                                                            cpsUnit.Add(new ParametriSql("MS_SUPP_KEY", drv["MD_SUPP"].ToString()));
                                                            cpsUnit.Add(new ParametriSql("MS_SUPP_NR", matSupp.MS_SUPP_NR));
                                                            string update = " UPDATE MATSUPP SET MS_O_UN = @MS_O_UN WHERE " +
                                                                            " MS_MAT_KEY = @MS_MAT_KEY AND " +
                                                                            " MS_SUPP_KEY = @MS_SUPP_KEY AND " +
                                                                            " MS_SUPP_NR = @MS_SUPP_NR";
                                                            // The update targets the link row by material,
                                                            // supplier and supplier code together.
                                                            SqlFunc.ExecuteCmdSql(update, cpsUnit, false);

                                                        }
                                                    }
                                                }
                                                // The order unit is read again after the possible
                                                // MS_O_UN update, then compared with the unit the
                                                // user chose.
                                                mOrderUnit = GetMatOUn(mat);
                                                // Equal units store a factor of 1. When the unit
                                                // lookup was cancelled, fact is empty, so the factor
                                                // prompt below appears unless the order unit is also
                                                // empty.
                                                if (mOrderUnit == fact)
                                                {
                                                    CollectionParametersSql cpsOn = new CollectionParametersSql();
                                                    cpsOn.Add(new ParametriSql("MS_FACT", 1));
                                                    cpsOn.Add(new ParametriSql("MS_MAT_KEY", mat));
                                                    cpsOn.Add(new ParametriSql("MS_SUPP_KEY", drv["MD_SUPP"].ToString()));
                                                    cpsOn.Add(new ParametriSql("MS_SUPP_NR", matSupp.MS_SUPP_NR));
                                                    string update = "UPDATE MATSUPP SET MS_FACT = @MS_FACT  WHERE " +
                                                                                                    "MS_MAT_KEY = @MS_MAT_KEY AND " +
                                                                                                    "MS_SUPP_KEY = @MS_SUPP_KEY AND " +
                                                                                                    "MS_SUPP_NR = @MS_SUPP_NR";
                                                    SqlFunc.ExecuteCmdSql(update,cpsOn,false);
                                                }
                                                else
                                                {
                                                    string ms_fact_right = string.Empty;
                                                    // The prompt names the pair as order unit / chosen
                                                    // unit, filled into {0}/{1}. The entered value is
                                                    // stored as MS_FACT for that link.
                                                    if (InputBox.Show(this, LanguageSupport.LangSupp.Data.LoadString("Msg.FactorInput", "Vnesite faktor pretvorbe"),
                                                        string.Format(LanguageSupport.LangSupp.Data.LoadString("Msg.FactorPretvorbe", "Izbrali ste enoto različno od nastavljene naročilne enote. Vpišite faktor pretvorbe za {0}/{1}:"), mOrderUnit, fact),
                                                        ref ms_fact_right,false) == DialogResult.OK)
                                                    {
                                                        CollectionParametersSql cpsElse = new CollectionParametersSql();
                                                        // The text is parsed with StrToFloatCC. Cancel
                                                        // leaves MS_FACT unset, but the line is still added
                                                        // below.
                                                        cpsElse.Add(new ParametriSql("MS_FACT", MtConvert.StrToFloatCC(ms_fact_right)));
                                                        cpsElse.Add(new ParametriSql("MS_MAT_KEY", mat));
                                                        cpsElse.Add(new ParametriSql("MS_SUPP_KEY", drv["MD_SUPP"].ToString()));
                                                        cpsElse.Add(new ParametriSql("MS_SUPP_NR", matSupp.MS_SUPP_NR));
                                                        string update = "UPDATE MATSUPP SET MS_FACT = @MS_FACT  WHERE " +
                                                                                                    "MS_MAT_KEY = @MS_MAT_KEY AND " +
                                                                                                    "MS_SUPP_KEY = @MS_SUPP_KEY AND " +
                                                                                                    "MS_SUPP_NR = @MS_SUPP_NR";
                                                        SqlFunc.ExecuteCmdSql(update,cpsElse,false);
                                                    }
                                                }
                                            }
                                            else
                                                return;
                                        }
                                        else if (answer == DialogResult.No)
                                        {
                                            // Answering No runs this handler again with the same
                                            // event arguments, which reopens the material lookup.
                                            // The outer call then returns without adding a line.
                                            dgvMATERIALDOCLINE_MouseDoubleClick(e.Button, e);
                                            return;
                                        }
                                    }
                                    else if (matSupp.recordCount > 1)
                                    {
                                        using (FormLookup fr = new FormLookup(LookupTypes.LookupMatSupp))
                                        {
                                            // Single quotes are doubled inside the filter
                                            // literals, so a key such as O'B becomes 'O''B'. The
                                            // lookup lists only this material's links to this
                                            // supplier.
                                            fr.Filter = "MS_MAT_KEY = " + "'" + mat.Replace("'", "''") + "'" + " AND " + "MS_SUPP_KEY = " + "'" + drv["MD_SUPP"].ToString().Replace("'", "''") + "'";
                                            if (fr.ShowDialog() == DialogResult.OK)
                                            {
                                                // If the user cancels, matSupp.MS_SUPP_NR keeps
                                                // whatever value it held before the lookup.
                                                matSupp.MS_SUPP_NR = fr.MsSuppNr;
                                            }
                                        }
                                    }
                                    // The new line's MDL_IDX comes from GetLastMDL_IDX.
                                    int MDL_IDX = GetLastMDL_IDX();
                                    List<string> fi = new List<string>();
                                    fi.Add("MDL_MAT_KEY");
                                    fi.Add("MDL_QTY");
                                    fi.Add("MDL_DISC1");
                                    fi.Add("MDL_DISC2");
                                    fi.Add("MDL_DISC3");
                                    fi.Add("MDL_DISC4");
                                    fi.Add("MDL_PRICE");
                                    fi.Add("MDL_IDX");
                                    fi.Add("MDL_MAT_SUPP_NR");
                                    fi.Add("MDL_MD_ID");

                                    string insertMaterialDocLine = "INSERT INTO MATERIALDOCLINE" + " ( " + string.Join(",", fi) + " )";
                                    string valuesMatdocLine = " VALUES ( @" + string.Join(",", fi).Replace(",", ",@") + " )";
                                    CollectionParametersSql cpsString = new CollectionParametersSql();
                                    cpsString.Add(new ParametriSql("MDL_MAT_KEY", mat));
                                    // The line is inserted with quantity 0. Price and discounts
                                    // come from the supplier data read above.
                                    cpsString.Add(new ParametriSql("MDL_QTY", 0));
                                    cpsString.Add(new ParametriSql("MDL_DISC1", disc1));
                                    cpsString.Add(new ParametriSql("MDL_DISC2", disc2));
                                    cpsString.Add(new ParametriSql("MDL_DISC3", disc3));
                                    cpsString.Add(new ParametriSql("MDL_DISC4", disc4));
                                    cpsString.Add(new ParametriSql("MDL_PRICE", price));
                                    cpsString.Add(new ParametriSql("MDL_IDX", MDL_IDX));
                                    cpsString.Add(new ParametriSql("MDL_MAT_SUPP_NR", matSupp.MS_SUPP_NR));
                                    // MD_ID is passed as the raw column value, without conversion.
                                    cpsString.Add(new ParametriSql("MDL_MD_ID", drv["MD_ID"]));
                                    // The connection is opened only here, on first use, for the
                                    // line insert and the stock check.
                                    if (connect.State == System.Data.ConnectionState.Closed)
                                        connect.Open();
                                    SqlFunc.ExecuteCmdSqlWithConnect(insertMaterialDocLine + valuesMatdocLine, cpsString, connect);
                                    // A MATSTOCK row holding only the material key is inserted
                                    // when none exists yet, so the material has a stock row from
                                    // its first line on.
                                    if (!MaterialHelper.ExistMaterialInMatStock(mat,connect))
                                    {
                                        List<string> fis = new List<string>();
                                        fis.Add("MST_MAT_KEY");
                                        string insert = "INSERT INTO MATSTOCK" + " ( " + string.Join(",", fis) + " )";
                                        string values = " VALUES ( @" + string.Join(",", fis).Replace(",", ",@") + " )";

                                        CollectionParametersSql cps = new CollectionParametersSql();
                                        cps.Add(new ParametriSql("MST_MAT_KEY", mat));
                                        SqlFunc.ExecuteCmdSqlWithConnect(insert + values, cps,connect);
                                    }
                                    // The lines are refilled and the last one is selected, then
                                    // the cell double-click handler is called directly with null
                                    // arguments. The new line is the selected one only if the fill
                                    // places it last.
                                    mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                    mATERIALDOCLINETableAdapter.FillBySuppMat(this.dsMaterials.MATERIALDOCLINE);
                                    mATERIALDOCLINEBindingSource.MoveLast();
                                    dgvMATERIALDOCLINE_CellDoubleClick(null, null);

                                }
                            }
                        }
                    }
                }
                catch (SystemException ex)
                {
                    // Errors are only shown. Rows already inserted in MATSUPP, MATERIALDOCLINE or
                    // MATSTOCK remain.
                    MessageBoxes.ShowErrorException(ex);
                }
                finally
                {
                    // The connection is disposed here on every path after it was created, whether
                    // it was opened or not.
                    connect.Dispose();
                }
            }
        }

        /// <summary>
        /// Tudi na svojo željo lahko staviš številko prevzema tukaj EDIT. Drugega načina ni bilo.
        /// Metoda je namenjena za spremembo oz. dodajanje š. prevzema. 
        /// Tu se nimaš pravice načeloma dotikati!!!
        /// </summary>
        private void lblMD_KEYValue_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The label is hidden and the editable text box is shown and focused in its place.
            lblMD_KEYValue.Visible = false;
            textMD_KEYValue.Visible = true;
            textMD_KEYValue.Focus();
            // With KeyPreview off, the form no longer sees keys before the text box, so keys such
            // as Enter and Esc reach the box first.
            this.KeyPreview = false;
        }


        /// <summary>
        /// Metoda je na spremembu esc pritiska s tipkovnice
        /// </summary>
        private void textMD_KEYValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Leave is detached while the key is handled, so hiding the focused box on Escape
                // does not run the Leave handler in the middle of this method.
                textMD_KEYValue.Leave -= new System.EventHandler(this.textMD_KEYValue_Leave);
                if (e.KeyCode == Keys.Escape)
                {
                    // Escape hides the text box and shows the label again. Nothing typed into the
                    // box is saved here.
                    textMD_KEYValue.Visible = false;
                    lblMD_KEYValue.Visible = true;
                    return;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // The finally block runs for every key, not only Escape, so any key press turns
                // KeyPreview back on. Leave is attached again once, after the removal above.
                this.KeyPreview = true;
                textMD_KEYValue.Leave += new System.EventHandler(this.textMD_KEYValue_Leave);
            }

        }

        /// <summary>
        /// Po odhodu iz formularja se še na novo vklopi preveravanje pritiska enter ali esc s tipkovnice
        /// </summary>
        private void textMD_KEYValue_Leave(object sender, EventArgs e)
        {
            // KeyPreview is restored when focus leaves the text box without Escape.
            this.KeyPreview = true;
        }
    }
}
