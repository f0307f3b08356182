/*
 * Loads the order list into a grid, narrows it with text and year filters, and fills the detail
 * panel for the order the user has selected. The first LoadOrders overload is the one that fetches
 * rows from the database through the table adapters. When it is given search text, it only filters
 * the rows already loaded and returns. The year-based overloads only rewrite Filter and Sort on
 * oRDERSBindingSource and record their arguments and _FilterType. FillAdditionDataOrders reads
 * extra columns for oRDERSBindingSource.Current over generalConnect, then calls the Validated
 * handlers, LoadOrElementsData and CorrectEmptyDate, all of which use that same current row.
 */
using System;
using System.Drawing;
using System.IO;
using System.Data;
using System.Windows.Forms;

using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public partial class FormOrders : Form
    {
        /// <summary>
        /// Filters by free text in a caller-chosen column and by order number, or reloads every
        /// grid when both are empty. For example, desc "abc", field "X" and orOrderNr "12" give the
        /// filter "X LIKE '%abc%' AND OR_ORDER_NR LIKE '%12%'".
        /// </summary>
        public void LoadOrders(string desc, string orOrderNr ,string field)
        {
            try
            {
                // Clearing first means each call starts from an unfiltered view, so the desc check
                // below always takes its else branch and the order-number part is joined with AND
                // only when desc was also given.
                oRDERSBindingSource.Filter = null;

                if (!string.IsNullOrEmpty(desc))
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + field + " LIKE '%" + desc + "%'";
                    else
                        oRDERSBindingSource.Filter = field + " LIKE '%" + desc + "%'";

                if (!string.IsNullOrEmpty(orOrderNr))
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    else
                        oRDERSBindingSource.Filter = " OR_ORDER_NR LIKE '%" + orOrderNr + "%'";

                // With any search text the rows already in dataSet1 are filtered in place and
                // nothing is refetched. Only the Obdevan colouring is refreshed, because the
                // visible rows changed.
                if (!String.IsNullOrEmpty(desc) || !String.IsNullOrEmpty(orOrderNr))
                {
                    if (Global.Obdevan)
                    {
                        obdevanOrders.LoadObdevanDnOdprema();
                        obdevanOrders.SetColorForCommonDataGridView(this);
                    }

                    return;
                }

                // ClearBeforeFill makes Fill replace the ORDERS rows instead of appending to them.
                // Turning off EnforceConstraints lets the child tables below be filled with rows
                // whose parents may not be loaded, without raising constraint exceptions.
                oRDERSTableAdapter.ClearBeforeFill = true;
                dataSet1.EnforceConstraints = false;

                // Headers stay hidden while the grid is rebound and are shown again once settings
                // and translations are applied.
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;

                // In MegaCAD mode with an OrderNo set, only that order is fetched. Otherwise every
                // order is loaded and _FilterType records that this plain load was the last one.
                if (Global.Params.InMegaCAD && !string.IsNullOrEmpty(OrderNo))
                    this.oRDERSTableAdapter.FillByDelNal(dataSet1.ORDERS, OrderNo);
                else
                {
                    _FilterType = FilterType.LoadOrders;
                    oRDERSTableAdapter.Fill(dataSet1.ORDERS);
                }
             
                // The binding source is pointed at the freshly filled table again, so the grid and
                // the navigator below both follow the same list and current row.
                oRDERSBindingSource.DataSource = dataSet1.ORDERS;

                ucLookup1.dataGridView1.DataSource = oRDERSBindingSource;

                // OR_KEY decides the row order, descending or ascending according to the user
                // setting.
                if (Global.SettingsData.OrdDescOrder)
                    oRDERSBindingSource.Sort = "OR_KEY DESC";
                else
                    oRDERSBindingSource.Sort = "OR_KEY ASC";

                OrdersBindingNavigator.BindingSource = oRDERSBindingSource;

                // Saved grid settings and translated captions are applied after the data source is
                // set, when the grid's columns exist.
                formSettings.LoadGridSettings(0, ucLookup1.dataGridView1, false);
                LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.TableFieldsOrders, null, ucLookup1.dataGridView1);

                ucLookup1.dataGridView1.ColumnHeadersVisible = true;

                //  Materials
                if (dgvORMATERIALS.Visible)
                {
                    dgvORMATERIALS.ColumnHeadersVisible = false;
                    // Each detail grid is filled only while it is visible, so hidden tabs cost no
                    // query.
                    oRMATERIALSTableAdapter.FillByMat(dataSet1.ORMATERIALS);
                    dgvORMATERIALS.ColumnHeadersVisible = true;
                }

                //  Process
                if (dgvORELEMCNC.Visible)
                {
                    dgvORELEMCNC.ColumnHeadersVisible = false;
                    oRELEMCNCTableAdapter.Fill(dataSet1.ORELEMCNC);
                    // Process rows are shown in OEC_IDX order.
                    oRELEMCNCBindingSource.Sort = "OEC_IDX ASC";
                    dgvORELEMCNC.ColumnHeadersVisible = true;
                }

                //  Položaj
                if (dgvORPOSMAT.Visible)
                {
                    dgvORPOSMAT.ColumnHeadersVisible = false;
                    oRPOSMATTableAdapter.FillWithMat(dataSet1.ORPOSMAT);
                    // Position materials are shown in position-key order.
                    oRPOSMATBindingSource.Sort = "OPM_POS_KEY ASC";
                    dgvORPOSMAT.ColumnHeadersVisible = true;
                }

                //  Izdani AV računi
                if (dgvADVINVOICES.Visible)
                {
                    dgvADVINVOICES.ColumnHeadersVisible = false;
                    // Mirrors the ORDERS branch above: in MegaCAD mode with an order number, only
                    // that order's advance invoices are loaded.
                    if (Global.Params.InMegaCAD && OrderNo!=string.Empty)
                    {
                        this.aDVINVOICESTableAdapter.FillByOrKey(this.dataSet1.ADVINVOICES, OrderNo);
                    }
                    else
                    {
                        aDVINVOICESTableAdapter.Fill(this.dataSet1.ADVINVOICES);
                    }
                    dgvADVINVOICES.ColumnHeadersVisible = true;
                }

                //  Aktivnosti
                if (dgvORACTIVITIES.Visible)
                {
                    dgvORACTIVITIES.ColumnHeadersVisible = false;
                    oRACTIVITIESTableAdapter.FillByActivities(this.dataSet1.ORACTIVITIES);
                    dgvORACTIVITIES.ColumnHeadersVisible = true;
                }

                //  Aktivnosti Položaj
                if (dgvORPOSACT.Visible)
                {
                    dgvORPOSACT.ColumnHeadersVisible = false;
                    oRPOSACTTableAdapter.FillByActivities(this.dataSet1.ORPOSACT);
                    dgvORPOSACT.ColumnHeadersVisible = true;
                }

                //  Aktivnosti Element
                if (dgvORELEMACT.Visible)
                {
                    dgvORELEMACT.ColumnHeadersVisible = false;
                    oRELEMACTTableAdapter.FillByActivities(this.dataSet1.ORELEMACT);
                    dgvORELEMACT.ColumnHeadersVisible = true;
                }

                // The Obdevan colouring runs last, after all grids are bound, because it works on
                // the rows that are now shown.
                if (Global.Obdevan)
                {
                    obdevanOrders.LoadObdevanDnOdprema();
                    obdevanOrders.SetColorForCommonDataGridView(this);
                }
            }
            catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
        }

        /// <summary>
        /// Filters the loaded orders to a range of whole years, plus optional text and order-number
        /// conditions. Nothing is refetched from the database.
        /// </summary>
        public void LoadOrders(string yearFrom, string yearTo, bool fillPos, string decs, string orOrderNr, string field)
        {
            try
            {
                // The year strings gain a month and day so the range runs from the first day of
                // yearFrom to the last day of yearTo. A year that cannot be parsed makes
                // Convert.ToDateTime throw, and the catch below reports it.
                yearFrom = yearFrom + "-01-01";
                yearTo = yearTo + "-12-31"; 

                // This assignment replaces any earlier filter. The parsed dates are turned back
                // into text with the current culture's DateTime format for the comparison.
                oRDERSBindingSource.Filter = "OR_DATE_OFF >= '" + Convert.ToDateTime(yearFrom) + "' and OR_DATE_OFF <= '" + Convert.ToDateTime(yearTo)+"'";

                // The date filter is always non-empty here, so the text condition is always joined
                // with AND.
                if (!string.IsNullOrEmpty(decs))
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + field + " LIKE '%" + decs + "%'";
                    else
                        oRDERSBindingSource.Filter = field + " LIKE '%" + decs + "%'";

                if (!string.IsNullOrEmpty(orOrderNr))
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    else
                        oRDERSBindingSource.Filter = " OR_ORDER_NR LIKE '%" + orOrderNr + "%'";

                if (Global.SettingsData.OrdDescOrder)
                    oRDERSBindingSource.Sort = "OR_KEY DESC";
                else
                    oRDERSBindingSource.Sort = "OR_KEY ASC";

                if (Global.Obdevan)
                {
                    obdevanOrders.LoadObdevanDnOdprema();
                    obdevanOrders.SetColorForCommonDataGridView(this);
                }

                // The normalised years and the overload marker are kept in fields, so the last
                // filter that was applied is known afterwards.
                yearFromFilter = Convert.ToDateTime(yearFrom).Year.ToString();
                yearToFilter = Convert.ToDateTime(yearTo).Year.ToString();
                _FilterType = FilterType.LoadOrders1;
            }
            catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
        }

        /// <summary>
        /// Same as the year-range overload, but Type chooses between offers, which have no order
        /// number, and work orders, which have one.
        /// </summary>
        public void LoadOrders(string yearFrom, string yearTo, string Type, bool fillPos, string desc, string orOrderNr, string field)
        {
            try
            {
                yearFrom = yearFrom + "-01-01";
                yearTo = yearTo + "-12-31";

                // If Type matches neither value, Filter is not reassigned, so the desc and
                // order-number conditions are appended to whatever filter was already set.
                if (Type=="Ponudbe")
                    oRDERSBindingSource.Filter = "OR_DATE_OFF >= '" + Convert.ToDateTime(yearFrom) + "' and OR_DATE_OFF <= '" + Convert.ToDateTime(yearTo) + "' and OR_ORDER_NR IS NULL";
                else if (Type == "Delovni nalogi")
                    oRDERSBindingSource.Filter = "OR_DATE_OFF >= '" + Convert.ToDateTime(yearFrom) + "' and OR_DATE_OFF <= '" + Convert.ToDateTime(yearTo) + "' and OR_ORDER_NR IS NOT NULL";

                if (!string.IsNullOrEmpty(desc))
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + field + " LIKE '%" + desc + "%'";
                    else
                        oRDERSBindingSource.Filter = field + " LIKE '%" + desc + "%'";

                if (!string.IsNullOrEmpty(orOrderNr))
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    else
                        oRDERSBindingSource.Filter = " OR_ORDER_NR LIKE '%" + orOrderNr + "%'";

                if (Global.SettingsData.OrdDescOrder)
                    oRDERSBindingSource.Sort = "OR_KEY DESC";
                else
                    oRDERSBindingSource.Sort = "OR_KEY ASC";

                if (Global.Obdevan)
                {
                    obdevanOrders.LoadObdevanDnOdprema();
                    obdevanOrders.SetColorForCommonDataGridView(this);
                }

                // Stores the years, the Type and the overload marker, as the previous overload
                // does.
                yearFromFilter = Convert.ToDateTime(yearFrom).Year.ToString();
                yearToFilter = Convert.ToDateTime(yearTo).Year.ToString();
                typeFilter = Type;
                _FilterType = FilterType.LoadOrders2;
            }
            catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
        }

        /// <summary>
        /// Adds a status condition to the offer/work-order split. Type3 is compared with
        /// OR_OFFER_STATUS for offers and with OR_ORDER_STATUS for work orders.
        /// </summary>
        public void LoadOrders(string yearFrom, string yearTo, string Type2, int Type3, bool fillPos, 
                                string desc, string orOrderNr, string field)
        {
            try
            {
                yearFrom = yearFrom + "-01-01";
                yearTo = yearTo + "-12-31";

                if (Type2=="Ponudbe")
                    oRDERSBindingSource.Filter = "OR_DATE_OFF >= '" + Convert.ToDateTime(yearFrom) + "' and OR_DATE_OFF <= '" + Convert.ToDateTime(yearTo) + "' and OR_ORDER_NR IS NULL AND OR_OFFER_STATUS = " + Type3;
                else if (Type2 == "Delovni nalogi")
                {
                    // When Orders.iTabName3 is 2, Type3 is ignored and work orders match if their
                    // status is 2 or if they have an OR_DATE_END_OR.
                    if (Orders.iTabName3 == 2) 
                        oRDERSBindingSource.Filter = "OR_DATE_OFF >= '" + Convert.ToDateTime(yearFrom) + "' and OR_DATE_OFF <= '" + Convert.ToDateTime(yearTo) + "' and OR_ORDER_NR IS NOT NULL AND ((OR_ORDER_STATUS = 2) OR (OR_DATE_END_OR IS NOT NULL))";
                    else
                        oRDERSBindingSource.Filter = "OR_DATE_OFF >= '" + Convert.ToDateTime(yearFrom) + "' and OR_DATE_OFF <= '" + Convert.ToDateTime(yearTo) + "' and OR_ORDER_NR IS NOT NULL AND OR_ORDER_STATUS = " + Type3;
                }

                if (!string.IsNullOrEmpty(desc))
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + field + " LIKE '%" + desc + "%'";
                    else
                        oRDERSBindingSource.Filter = field + " LIKE '%" + desc + "%'";

                if (!string.IsNullOrEmpty(orOrderNr))
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    else
                        oRDERSBindingSource.Filter = " OR_ORDER_NR LIKE '%" + orOrderNr + "%'";

                if (Global.SettingsData.OrdDescOrder)
                    oRDERSBindingSource.Sort = "OR_KEY DESC";
                else
                    oRDERSBindingSource.Sort = "OR_KEY ASC";

                // Unlike the other year overloads, the filter state is recorded before the Obdevan
                // colouring runs.
                yearFromFilter = Convert.ToDateTime(yearFrom).Year.ToString();
                yearToFilter = Convert.ToDateTime(yearTo).Year.ToString();
                type2Filter = Type2;
                type3Filter = Type3;
                _FilterType = FilterType.LoadOrders3;

                if (Global.Obdevan)
                {
                    obdevanOrders.LoadObdevanDnOdprema();
                    obdevanOrders.SetColorForCommonDataGridView(this);
                }
            }
            catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
        }

        /// <summary>
        /// A double-click switches the lower tab control to its second page and loads the details
        /// of the current order.
        /// </summary>
        public void OrdersDataGridViewDobleClick()
        {
            tabControl2.SelectedIndex = 1;
            FillAdditionDataOrders();
        }

        /// <summary>
        /// Fills the detail controls for the current order row. Memos, picture and status come from
        /// a direct query on ORDERS; names, element tabs, dates and positions come from the helper
        /// methods called after it.
        /// </summary>
        public void FillAdditionDataOrders()
        {
            try
            {
                // Current is null when the filtered list is empty, and then no control is touched.
                var dr = (DataRowView)oRDERSBindingSource.Current;

                if (dr == null)
                    return;

                var orKeySel = dr["OR_KEY"].ToString();

                using (var cmd = new FbCommand(" SELECT " +
                                        "   OR_MEMO_CUST, " +
                                        "   OR_MEMO_PROD, " +
                                        "   OR_MEMO_END, " +
                                        "   OR_PIC, " +
                                        "   OR_OFFER_STATUS, " +
                                        "   OR_ORDER_STATUS, " +
                                        "   OR_CUST_CONT " +
                                        " FROM ORDERS" +
                                        " WHERE OR_KEY = @orKey", generalConnect))
                {
                    cmd.Parameters.AddWithValue("@orKey", orKeySel);

                    using (var data = cmd.ExecuteReader())
                    {
                        // Memo boxes and the picture are cleared before the read, so an OR_KEY
                        // that is no longer in the table leaves them empty rather than showing the
                        // previous order.
                        textOR_MEMO_CUST.Text = string.Empty;
                        textOR_MEMO_PROD.Text = string.Empty;
                        textOR_MEMO_END.Text = string.Empty;
                        pictureOrder.pictureBox1.Image = null;

                        if (data.Read())
                        {
                            // A NULL column gives DBNull, whose ToString is empty, so only
                            // non-null memo blobs are cast to bytes and decoded as UTF-8 text.
                            if (!string.IsNullOrEmpty(data["OR_MEMO_CUST"].ToString()))
                            {
                                var textOR_MEMO_CUST = (byte[])data["OR_MEMO_CUST"];
                                this.textOR_MEMO_CUST.Text = System.Text.Encoding.UTF8.GetString(textOR_MEMO_CUST, 0, textOR_MEMO_CUST.Length); 
                            }

                            if (!string.IsNullOrEmpty(data["OR_MEMO_PROD"].ToString()))
                            {
                                var textOR_MEMO_PROD = (byte[])data["OR_MEMO_PROD"];
                                this.textOR_MEMO_PROD.Text = System.Text.Encoding.UTF8.GetString(textOR_MEMO_PROD, 0, textOR_MEMO_PROD.Length);
 
                            }
                            if (!string.IsNullOrEmpty(data["OR_MEMO_END"].ToString()))
                            {
                                var textOR_MEMO_END = (byte[])data["OR_MEMO_END"];
                                this.textOR_MEMO_END.Text = System.Text.Encoding.UTF8.GetString(textOR_MEMO_END, 0, textOR_MEMO_END.Length);
                            }

                            if (!string.IsNullOrEmpty(data["OR_PIC"].ToString()))
                            {
                                // The picture blob is decoded by Image.FromStream from an
                                // in-memory stream over its bytes.
                                var picbyte = (byte[])data["OR_PIC"];
                                MemoryStream ms = new MemoryStream(picbyte);
                                pictureOrder.pictureBox1.Image = Image.FromStream(ms);
                            }

                            // Offer status 0 and 1 select the first and second offer radio button.
                            // Any other value leaves the current choice unchanged.
                            if (data["OR_OFFER_STATUS"].ToString() == "0")
                                rbOR_OFFER_STATUS1.Checked = true;

                            if (data["OR_OFFER_STATUS"].ToString() == "1")
                                rbOR_OFFER_STATUS2.Checked = true;

                            // Order status 0 to 4 each map to one of the five order-status radio
                            // buttons. Values outside that range select none of them.
                            if (data["OR_ORDER_STATUS"].ToString() == "0")
                                rbOR_ORDER_STATUS.Checked = true;

                            if (data["OR_ORDER_STATUS"].ToString() == "1")
                                rbOR_ORDER_STATUS1.Checked = true;

                            if (data["OR_ORDER_STATUS"].ToString() == "2")
                                rbOR_ORDER_STATUS2.Checked = true;

                            if (data["OR_ORDER_STATUS"].ToString() == "3")
                                rbOR_ORDER_STATUS3.Checked = true;

                            if (data["OR_ORDER_STATUS"].ToString() == "4")
                                rbOR_ORDER_STATUS4.Checked = true;

                            // The contact name is copied into the bound row, so
                            // oR_CUSTTextBox_Validated, called just below, can pick the matching
                            // entry in cmbOR_CUST_CONT.
                            if (!string.IsNullOrEmpty(data["OR_CUST_CONT"].ToString()))
                                dr["OR_CUST_CONT"] = data["OR_CUST_CONT"].ToString();

                        }
                        data.Close();
                    }
                }

                // The Validated handlers are called directly with null arguments to refresh the
                // customer, offer-worker and leader names for the newly selected row.
                oR_CUSTTextBox_Validated(null, null);
                oR_WOR_OFFTextBox_Validated(null, null);
                oR_LEADERTextBox_Validated(null, null);

                // Element tabs are rebuilt only when the row has a key.
                if (!string.IsNullOrEmpty(dr["OR_KEY"].ToString()))
                    LoadOrElementsData(dr["OR_KEY"].ToString());

                CorrectEmptyDate();
                CorrectEmptyDatePos();

                FillTabOnPositions(false);
                // Optimizer data is loaded only if a tab with that name is present in tabControl1.
                if (this.tabControl1.TabPages.ContainsKey("tabMegaOPTIMIZER"))
                   
                    FillOptimizerData();


                // Materiali
                if (dgvORMATERIALS.Visible)
                {
                    // Constraints are switched off again before loading only this order's
                    // materials into ORMATERIALS, since LoadOrders may have switched them back on
                    // by now.
                    dataSet1.EnforceConstraints = false;
                    oRMATERIALSTableAdapter.FillByMatOrKey(dataSet1.ORMATERIALS, dr["OR_KEY"].ToString());
                }
            }
            catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
        }

        /// <summary>
        /// Writes the typed customer key into the current row, then shows the customer's name and
        /// selects the order's contact. An empty textbox never clears the stored key.
        /// </summary>
        private void oR_CUSTTextBox_Validated(object sender, EventArgs e)
        {
            try
            {
                var dr = (DataRowView)oRDERSBindingSource.Current;
                if (dr == null)
                    return;

                if (dr["OR_CUST"].ToString() != textOR_CUST.Text && !String.IsNullOrEmpty(textOR_CUST.Text))
	                dr["OR_CUST"] = textOR_CUST.Text;

                // The contacts list behind the contact combo is limited to the current customer's
                // key.
                cUSTCONTACTSBindingSource.Filter = "CUCO_CUST_KEY = " + dr["OR_CUST"].ToString().Quoted();

                using (var cmd = new FbCommand(" SELECT CUST_NAME1  FROM CUSTOMERS " +
                                                " WHERE CUST_KEY = @custKey", generalConnect))
                {
                    cmd.Parameters.AddWithValue("@custKey", dr["OR_CUST"].ToString());

                    using (var data = cmd.ExecuteReader())
                    {
                        // The label is reset first, so a key that matches no customer leaves the
                        // name blank, and the value label falls back to the bare key.
                        lblCustName.Text = string.Empty;

                        if (data.Read())
                        {
                            this.lblCustName.Text = data["CUST_NAME1"].ToString();

                            // If the row's key is empty, the label uses the textbox text instead,
                            // in the form "key - name".
                            if (string.IsNullOrEmpty(dr["OR_CUST"].ToString()))
                                this.lblOR_CUSTvalue.Text = textOR_CUST.Text + " - " + this.lblCustName.Text;
                            else
                                this.lblOR_CUSTvalue.Text = dr["OR_CUST"].ToString() + " - " + this.lblCustName.Text;

                            // The contact is looked up by name and customer key, and the combo is
                            // set to the found CUCO_ID. When nothing matches, the combo selection
                            // is left as it was.
                            if (!string.IsNullOrEmpty(dr["OR_CUST_CONT"].ToString()))
                                using (var cmd1 = new FbCommand(" SELECT CUCO_ID  FROM CUSTCONTACTS " +
                                                                " WHERE CUCO_NAME = @cucoName AND " +
                                                                " CUCO_CUST_KEY = @custKey", generalConnect))
                                {
                                    cmd1.Parameters.AddWithValue("@cucoName", dr["OR_CUST_CONT"].ToString());
                                    cmd1.Parameters.AddWithValue("@custKey", dr["OR_CUST"].ToString());

                                    using (var data1 = cmd1.ExecuteReader())
                                    {
                                        if (data1.Read())
                                        {
                                            cmbOR_CUST_CONT.SelectedValue = data1["CUCO_ID"].ToString();
                                        }
                                        data1.Close();
                                    }
                                }
                        }
                        else
                            this.lblOR_CUSTvalue.Text = dr["OR_CUST"].ToString();

                        data.Close();
                    }
                }
            }
            catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
        }

        /// <summary>
        /// Stores the typed offer-worker key in the current row and shows that worker's name.
        /// Unlike the customer handler, this one has no catch of its own, so errors go to the
        /// caller.
        /// </summary>
        private void oR_WOR_OFFTextBox_Validated(object sender, EventArgs e)
        {
            var dr = (DataRowView)oRDERSBindingSource.Current;
            if (dr == null)
                return;

            if (dr["OR_WORK_OFFER"].ToString() != textOR_WORK_OFFER.Text && !String.IsNullOrEmpty(textOR_WORK_OFFER.Text))
                dr["OR_WORK_OFFER"] = textOR_WORK_OFFER.Text;

            using (var cmd = new FbCommand(" SELECT WORK_NAME1  FROM WORKERS " +
                                            " WHERE WORK_KEY = @workKey", generalConnect))
            {
                cmd.Parameters.AddWithValue("@workKey", dr["OR_WORK_OFFER"].ToString());

                using (var data = cmd.ExecuteReader())
                {
                    // When no worker matches, the name box keeps the text it already had.
                    if (data.Read())
                    {
                        this.oR_WORK_OFFERTextBoxName.Text = data["WORK_NAME1"].ToString();
                    }
                    data.Close();
                }
            }
        }

        /// <summary>
        /// Does for the leader key what oR_WOR_OFFTextBox_Validated does for the offer worker, with
        /// the same name lookup in WORKERS.
        /// </summary>
        private void oR_LEADERTextBox_Validated(object sender, EventArgs e)
        {
            var dr = (DataRowView)oRDERSBindingSource.Current;
            if (dr == null)
                return;

            if (dr["OR_WORK_LEADER"].ToString() != textOR_WORK_LEADER.Text && !String.IsNullOrEmpty(textOR_WORK_LEADER.Text))
                dr["OR_WORK_LEADER"] = textOR_WORK_LEADER.Text;

            using (var cmd = new FbCommand(" SELECT WORK_NAME1  FROM WORKERS " +
                                            " WHERE WORK_KEY = @workKey", generalConnect))
            {
                cmd.Parameters.AddWithValue("@workKey", dr["OR_WORK_LEADER"].ToString());

                using (var data = cmd.ExecuteReader())
                {
                    // When no worker matches, the leader name box also keeps its previous text.
                    if (data.Read())
                    {
                        this.oR_WORK_LEADERTextBoxName.Text = data["WORK_NAME1"].ToString();
                    }
                    data.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds the position tabs of tabControlFirst for one order. The first tab page is kept,
        /// and one page is added per ORPOSITIONS row in ascending key order.
        /// </summary>
        public void LoadOrElementsData(string orKey)
        {
            try
            {
                try
                {
                    // The Selected handler is detached while pages are removed and added, so those
                    // changes do not run it. The finally block reattaches it even if the query
                    // fails.
                    tabControlFirst.Selected -= tabControlFirst_Selected;
                    // Pages are removed from the last one down to index 1, so removing a page
                    // never shifts an index that has yet to be visited.
                    for (var i = tabControlFirst.TabCount - 1; i >= 1; i--)
                        tabControlFirst.TabPages.RemoveAt(i);

                    using (var cmd = new FbCommand(" SELECT OP_POS_KEY " +
                                                   " FROM ORPOSITIONS " +
                                                   " WHERE OP_OR_KEY = @orKey" +
                                                   " ORDER BY OP_POS_KEY ASCENDING", generalConnect))
                    {
                        cmd.Parameters.AddWithValue("@orKey", orKey);

                        using (var data = cmd.ExecuteReader())
                        {
                            var cnt = 0;
                            while (data.Read())
                            {
                                var tp = AddTabPage(data);
                                this.tabControlFirst.Controls.Add(tp);
                                cnt++;
                            }
                            data.Close();
                        }
                    }
                }
                catch (SystemException ex) { MessageBoxes.ShowErrorException(ex); }
            }
            finally
            {
                tabControlFirst.Selected += tabControlFirst_Selected;
            }
        }

        /// <summary>
        /// Builds a tab for one position. The key is used as caption, tooltip and Name; Name is
        /// what TabPages.ContainsKey and the string indexer match on.
        /// </summary>
        private static TabPage AddTabPage(FbDataReader dr)
        {
            return new TabPage
            {
                Text = dr["OP_POS_KEY"].ToString(),
                ToolTipText = dr["OP_POS_KEY"].ToString(),
                Name = dr["OP_POS_KEY"].ToString(),
            };
        }

        /// <summary>
        /// Shows the current order's dates in the dd.MM.yyyy format. A DBNull value, whose text is
        /// empty, or DateTime.MinValue is treated as "no date".
        /// </summary>
        private void CorrectEmptyDate()
        {
            // With no rows there is no current row to read, so every date control keeps its
            // previous content.
            if (oRDERSBindingSource.Count > 0)
            {
                textOR_DATE_OFF.Text = string.Empty;
                textOR_DATE_OFF.DatePickerHide();
                // The MinValue check compares text with text. Both sides are formatted with the
                // same current culture, so a stored MinValue matches.
                if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_OFF"].ToString() == DateTime.MinValue.ToString() ||
                    ((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_OFF"].ToString() == "")
                    textOR_DATE_OFF.Text = string.Empty;
                else if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_OFF"].ToString() != "")
                    textOR_DATE_OFF.Text = DateTime.Parse(((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_OFF"].ToString()).ToString("dd.MM.yyyy");

                textOR_DATE_OR.Text = string.Empty;
                textOR_DATE_OR.DatePickerHide();
                if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_OR"].ToString() == DateTime.MinValue.ToString() ||
                    ((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_OR"].ToString() == "")
                    textOR_DATE_OR.Text = string.Empty;
                else
                if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_OR"].ToString() != "")
                    textOR_DATE_OR.Text = DateTime.Parse(((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_OR"].ToString()).ToString("dd.MM.yyyy");

                // The delivery-term and end-date controls take a Value and a custom display format
                // rather than text. An empty date sets Value to DateTime.MinValue.
                textOR_DATE_DEL_TERM.Format = DateTimePickerFormat.Custom;
                textOR_DATE_DEL_TERM.CustomFormat = "dd.MM.yyyy";
                if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_DEL_TERM"].ToString() == DateTime.MinValue.ToString() ||
                    ((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_DEL_TERM"].ToString() == "")
                    textOR_DATE_DEL_TERM.Value = DateTime.MinValue;
                else
                if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_DEL_TERM"].ToString() != "")
                {
                    textOR_DATE_DEL_TERM.Format = DateTimePickerFormat.Custom;
                    textOR_DATE_DEL_TERM.CustomFormat = "dd.MM.yyyy";
                }

                textOR_DATE_END_OR.Format = DateTimePickerFormat.Custom;
                textOR_DATE_END_OR.CustomFormat = "dd.MM.yyyy";
                if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_END_OR"].ToString() == DateTime.MinValue.ToString() ||
                    ((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_END_OR"].ToString() == "")
                    textOR_DATE_END_OR.Value = DateTime.MinValue;
                else
                if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_END_OR"].ToString() != "")
                {
                    textOR_DATE_END_OR.Format = DateTimePickerFormat.Custom;
                    textOR_DATE_END_OR.CustomFormat = "dd.MM.yyyy";
                }

                // The offer confirmation date is handled like the first two text dates: it is
                // cleared, the picker is hidden, and then the date is filled in when one exists.
                textOR_DATE_CON_OFF.Text = string.Empty;
                textOR_DATE_CON_OFF.DatePickerHide();
                if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_CON_OFF"].ToString() == DateTime.MinValue.ToString() ||
                    ((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_CON_OFF"].ToString() == "")
                    textOR_DATE_CON_OFF.Text = string.Empty;
                else
                if (((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_CON_OFF"].ToString() != "")
                    textOR_DATE_CON_OFF.Text = DateTime.Parse(((DataRowView)oRDERSBindingSource.Current).Row["OR_DATE_CON_OFF"].ToString()).ToString("dd.MM.yyyy");
            }
        }
    }
}
