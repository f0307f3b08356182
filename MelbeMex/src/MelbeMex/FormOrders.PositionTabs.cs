/*
 * Manages the position tabs and position details of the order form. The navigator helpers save the
 * current order before reloading its extra data. FillTabOnPositions reads head positions of the
 * current order from Firebird and rebuilds every tab after the first, one tab per position key.
 * Selecting a tab calls tabcontrolPostions, which reloads the ORPOSITIONS table, filters it by the
 * tab's key and then runs CorrectEmptyDatePos to fill the date boxes and dimension labels from the
 * current position row. Dispose also closes the shared generalConnect connection.
 */
#pragma warning disable
#pragma warning disable CS0628
#pragma warning disable 1591

namespace MelbeMex
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    using System.Globalization;
    using FirebirdSql.Data.FirebirdClient;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    using MelbeMex.DataSet1TableAdapters;
    using VelraLin;

    #endregion

    public partial class FormOrders : Form
    {

        #region -=CorrectEmptyDatePos()=-
        /// <summary>
        /// Видаляєм пусті дати доставки
        /// </summary>
        private void CorrectEmptyDatePos()
        {
            // With no rows, Current is null and the row casts below would fail, so the date boxes
            // and labels are only touched when at least one position row exists.
            if (oRPOSITIONSBindingSource.Count > 0)
            {
                textOP_DATE_DELIVERY.Text = string.Empty;
                textOP_DATE_DELIVERY.DatePickerHide();
                var tmpDataString = ((DataRowView)oRPOSITIONSBindingSource.Current).Row["OP_DATE_DELIVERY"].ToString();
                // The value is compared as text, so a stored DateTime.MinValue shows as an empty
                // box. Any other value is parsed with the current culture and shown as dd.MM.yyyy.
                if (tmpDataString == DateTime.MinValue.ToString() || tmpDataString == "")
                {
                    this.textOP_DATE_DELIVERY.Text = string.Empty;
                }
                else if (((DataRowView)oRPOSITIONSBindingSource.Current).Row["OP_DATE_DELIVERY"].ToString() != "")
                {
                    textOP_DATE_DELIVERY.Text = DateTime.Parse(((DataRowView)oRPOSITIONSBindingSource.Current).Row["OP_DATE_DELIVERY"].ToString()).ToString("dd.MM.yyyy");
                }
                textOP_DATE_INVOICE.Text = string.Empty;
                textOP_DATE_INVOICE.DatePickerHide();
                tmpDataString = ((DataRowView)oRPOSITIONSBindingSource.Current).Row["OP_DATE_INVOICE"].ToString();
                if (tmpDataString == DateTime.MinValue.ToString() || tmpDataString == "")
                {
                    textOP_DATE_INVOICE.Text = string.Empty;
                }
                else if (((DataRowView)oRPOSITIONSBindingSource.Current).Row["OP_DATE_INVOICE"].ToString() != "")
                {
                    textOP_DATE_INVOICE.Text = DateTime.Parse(((DataRowView)oRPOSITIONSBindingSource.Current).Row["OP_DATE_INVOICE"].ToString()).ToString("dd.MM.yyyy");
                }
                // Each dimension goes through MtConvert.StrToFloatCC and is printed with one
                // decimal and a dot separator, so 1200.456 is shown as "1200.5".
                lblElemPosWValue.Text = MtConvert.StrToFloatCC(((DataRowView)oRPOSITIONSBindingSource.Current).Row["OP_POS_W"].ToString()).ToString("F1", CultureInfo.InvariantCulture);
                lblElemPosDValue.Text = MtConvert.StrToFloatCC(((DataRowView)oRPOSITIONSBindingSource.Current).Row["OP_POS_D"].ToString()).ToString("F1", CultureInfo.InvariantCulture);
                lblElemPosHValue.Text = MtConvert.StrToFloatCC(((DataRowView)oRPOSITIONSBindingSource.Current).Row["OP_POS_H"].ToString()).ToString("F1", CultureInfo.InvariantCulture);
            }
        }
        #endregion -=CorrectEmptyDatePos()=-

        public void bindingNavigatorMoveNextItemFunc()
        {
            bool cancelSave;
            // If SaveData reports a cancel, the method returns and FillAdditionDataOrders is not
            // called, so the extra order data is not reloaded.
            SaveData(true, out cancelSave, lblOR_KEYvalue.Text);
            if (cancelSave)
            {
                return;
            }
            FillAdditionDataOrders();
        }

        public void bindingNavigatorMovePreviousItemFunc()
        {
            bool cancelSave;
            SaveData(true, out cancelSave, lblOR_KEYvalue.Text);
            if (cancelSave)
            {
                return;
            }
            FillAdditionDataOrders();
        }
        #region FillTabOnPositions(bool gridFilter)
        /// <summary>
        /// Заповнюємо контрол - TabControlPositions
        /// </summary>
        /// <param name="gridFilter"> По тексту = false / По виділеній даті у таблиці = true</param>
        private void FillTabOnPositions(bool gridFilter)
        {
            try
            {
                // Current is null when the orders list is empty, and then the tabs are left as
                // they are.
                var rowCurrent = (DataRowView)oRDERSBindingSource.Current;
                if (rowCurrent == null)
                {
                    return;
                }

                string strOrKey = rowCurrent["OR_KEY"].ToString();
                FbCommand cmd;
                if (gridFilter)
                {
                    var rowCurrentPosition = (DataRowView)oRPOSITIONSBindingSource.Current;
                    if (rowCurrentPosition == null)
                    {
                        return;
                    }

                    string OP_POS_KEY = string.Empty;
                    var posKeyValues = new List<string>();
                    // Only grid rows with a non-empty key and OP_HEAD_POS "1" count. Each one adds
                    // a numbered parameter, so two such rows give the list "@POS_KEY0,@POS_KEY1".
                    // The loop index k later binds posKeyValues[k] to the matching name.
                    foreach (DataGridViewRow row in dgvORPOSITIONS.Rows)
                    {
                        if (row.Cells["OP_POS_KEY"].Value != null && (row.Cells["OP_POS_KEY"].Value.ToString() != string.Empty) && row.Cells["OP_HEAD_POS"].Value.ToString() == "1")
                        {
                            string paramName = "@POS_KEY" + posKeyValues.Count;
                            posKeyValues.Add(row.Cells["OP_POS_KEY"].Value.ToString());
                            if (string.IsNullOrEmpty(OP_POS_KEY))
                            {
                                OP_POS_KEY = paramName;
                            }
                            else
                            {
                                OP_POS_KEY = OP_POS_KEY + "," + paramName;
                            }

                        }
                    }
                    // When the grid has no head rows, this falls back to the same query as the
                    // text filter: all head positions of the order.
                    if (string.IsNullOrEmpty(OP_POS_KEY))
                    {
                        cmd = new FbCommand(" SELECT OP_POS_KEY FROM ORPOSITIONS " + " WHERE OP_HEAD_POS = 1"
                        + " AND OP_OR_KEY = @OR_KEY"
                            , this.generalConnect);
                    }
                    else
                    {
                        cmd = new FbCommand(" SELECT OP_POS_KEY FROM ORPOSITIONS " + " WHERE OP_POS_KEY IN (" + OP_POS_KEY + ")"
                        + " AND OP_OR_KEY = @OR_KEY"
                            , this.generalConnect);
                        for (int k = 0; k < posKeyValues.Count; k++)
                        {
                            cmd.Parameters.AddWithValue("@POS_KEY" + k, posKeyValues[k]);
                        }
                    }
                }
                else
                {
                    cmd = new FbCommand(" SELECT OP_POS_KEY FROM ORPOSITIONS " + " WHERE OP_HEAD_POS = 1" + " AND OP_OR_KEY = @OR_KEY", this.generalConnect);
                }
                // @OR_KEY is bound after each branch, so every query form is limited to the
                // current order.
                cmd.Parameters.AddWithValue("@OR_KEY", strOrKey);
                using (FbDataReader r = cmd.ExecuteReader())
                {
                    // The Selected handler is detached while tabs are removed, so the selection
                    // changes from the removal do not reload and refilter the positions. The loop
                    // stops at index 1, which keeps the first tab.
                    tabControlPosition.Selected -= new TabControlEventHandler(tabControlPosition_Selected);
                    for (int i = tabControlPosition.TabCount - 1; i >= 1; i--)
                    {
                        tabControlPosition.TabPages.RemoveAt(i);
                    }
                    tabControlPosition.Selected += new TabControlEventHandler(tabControlPosition_Selected);

                    while (r.Read())
                    {
                        // The key is used for the tab's text, tooltip and Name.
                        // tabControlPosition_Selected reads Name back, and tabcontrolPostions
                        // finds the page by it in TabPages.
                        var tab = new TabPage();
                        tab.Text = r["OP_POS_KEY"].ToString();
                        tab.ToolTipText = r["OP_POS_KEY"].ToString();
                        tab.Name = r["OP_POS_KEY"].ToString();
                        tabControlPosition.Controls.Add(tab);
                    }
                    r.Close();
                }


            }
            catch (SystemException ex)
            {
                // Any SystemException from the query or from rebuilding the tabs is shown to the
                // user, and the tabs stay as they were when the error occurred.
                MessageBoxes.ShowErrorException(ex);
            }

        }
        #endregion

        private void tabControlPosition_Selected(object sender, TabControlEventArgs e)
        {
            // The selected name is kept in the tabPageName field as well as passed on.
            tabPageName = e.TabPage.Name.Trim();
            tabcontrolPostions(this.tabPageName);
        }
        private void tabcontrolPostions(string _tabPageName)
        {
            // The positions table is refilled from the database on every call, before the filter
            // is applied.
            this.oRPOSITIONSTableAdapter.Fill(this.dataSet1.ORPOSITIONS);
            if (string.IsNullOrEmpty(_tabPageName))
            {
                // An empty name is treated as the first tab, which clears the filter.
                _tabPageName = "tabPageAll";
            }
            if (_tabPageName == "tabPageAll")
            {
                oRPOSITIONSBindingSource.Filter = null;
                tabControlPosition.SelectedIndex = 0;
            }
            else
            {
                // LIKE with wildcards on both sides matches substrings, so tab "12" also shows
                // keys "120" and "312". Single quotes are doubled so that the name stays a valid
                // literal in the filter expression.
                oRPOSITIONSBindingSource.Filter = "OP_POS_KEY like '%" + _tabPageName.Replace("'", "''") + "%'";
                tabControlPosition.SelectedTab = tabControlPosition.TabPages[_tabPageName];
            }
            // Sorting and rebinding come after the filter. CorrectEmptyDatePos then refreshes the
            // detail fields from whichever row is current.
            oRPOSITIONSBindingSource.Sort = "OP_POS_KEY ASC";
            dgvORPOSITIONS.DataSource = oRPOSITIONSBindingSource;
            CorrectEmptyDatePos();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The connection is closed and set to null whatever the disposing flag is, so a second
            // Dispose call skips this block.
            if (this.generalConnect != null)
            {
                generalConnect.Close();
                generalConnect.Dispose();
                generalConnect = null;
            }

            base.Dispose(disposing);
        }
    }
}
