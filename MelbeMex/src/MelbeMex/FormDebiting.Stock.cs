using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Stock on a debiting document's date, adding lines to an open debiting, and the handlers of
    /// the second (preparation) grids.
    /// </summary>
    public partial class FormDebiting : Form
    {
        #region Stock on a date

        /// <summary>
        /// Stock of each material from the first day of the date's year up to the date: accepted
        /// quantities (documents of type 0 or 1, status 1 or 2) less debited ones (type 3, status
        /// 1), as CalculateStockDebiting2 counts them.
        /// </summary>
        private static Dictionary<string, double> StockOnDate(DateTime date, ICollection<string> matKeys)
        {
            Dictionary<string, double> stock = matKeys.Distinct().ToDictionary(k => k, k => 0d);
            if (stock.Count == 0) return stock;
            string inList = string.Join(",", stock.Keys.Select((k, i) => "@MAT" + i));
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand(
                    " SELECT l.MDL_MAT_KEY, SUM(CASE WHEN d.MD_TYPE = 3 THEN -l.MDL_QTY ELSE l.MDL_QTY END)" +
                    " FROM MATERIALDOC d INNER JOIN MATERIALDOCLINE l ON l.MDL_MD_ID = d.MD_ID" +
                    " WHERE ((d.MD_TYPE IN (0, 1) AND d.MD_STATUS IN (1, 2)) OR (d.MD_TYPE = 3 AND d.MD_STATUS = 1))" +
                    " AND CAST(d.MD_DATE AS DATE) BETWEEN @DATE_START AND @DATE_END" +
                    " AND l.MDL_MAT_KEY IN (" + inList + ")" +
                    " GROUP BY l.MDL_MAT_KEY", conn))
                {
                    cmd.Parameters.AddWithValue("@DATE_START", new DateTime(date.Year, 1, 1));
                    cmd.Parameters.AddWithValue("@DATE_END", date.Date);
                    int i = 0;
                    foreach (string key in stock.Keys)
                        cmd.Parameters.AddWithValue("@MAT" + i++, key);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                            stock[dr.GetString(0)] = dr.IsDBNull(1) ? 0d : Convert.ToDouble(dr.GetValue(1));
                    }
                }
            }
            return stock;
        }

        /// <summary>
        /// Stock column of the current document's lines, on the document's date.
        /// </summary>
        private void CalculateStockDebiting()
        {
            DataRowView doc = (DataRowView)mATERIALDOCBindingSource.Current;
            if (doc != null)
                CalculateStockDebiting(doc["MD_DATE"].ToString());
        }

        /// <summary>
        /// Stock column of the document's lines on the given date; a negative stock shows "N/A".
        /// A blank date leaves the column as it is.
        /// </summary>
        private void CalculateStockDebiting(string date)
        {
            try
            {
                if (date.Trim() == string.Empty) return;
                List<DataGridViewRow> rows = dgvMATERIALDOCLINE.Rows.Cast<DataGridViewRow>()
                    .Where(r => r.Cells["MDL_MAT_KEY"].Value != null && r.Cells["MDL_MAT_KEY"].Value != DBNull.Value).ToList();
                Dictionary<string, double> stock = StockOnDate(Convert.ToDateTime(date.Trim()),
                    rows.Select(r => r.Cells["MDL_MAT_KEY"].Value.ToString()).ToList());
                foreach (DataGridViewRow row in rows)
                {
                    double qty = stock[row.Cells["MDL_MAT_KEY"].Value.ToString()];
                    row.Cells["MST_QTY"].Value = qty < 0 ? "N/A" : qty;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Stock of one material on the given date (today when the date is blank).
        /// </summary>
        private double CalculateStockDebiting(string date, string matKey)
        {
            DateTime day = date.Trim() == string.Empty ? DateTime.Today : Convert.ToDateTime(date.Trim());
            return StockOnDate(day, new List<string> { matKey })[matKey];
        }

        #endregion

        #region Adding to an open debiting

        /// <summary>
        /// True when an open debiting document (type 3, status 0) already holds lines of this
        /// order number; mdId is that document's MD_ID (the newest one).
        /// </summary>
        private bool CheckDebiting(string orderNr, out int mdId)
        {
            mdId = 0;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand(
                    " SELECT FIRST 1 d.MD_ID FROM MATERIALDOC d INNER JOIN MATERIALDOCLINE l ON l.MDL_MD_ID = d.MD_ID" +
                    " WHERE d.MD_TYPE = 3 AND d.MD_STATUS = 0 AND l.MDL_ORDER_NR = @ORDER_NR ORDER BY d.MD_ID DESC", conn))
                {
                    cmd.Parameters.AddWithValue("@ORDER_NR", orderNr);
                    object id = cmd.ExecuteScalar();
                    if (id != null && id != DBNull.Value) mdId = Convert.ToInt32(id);
                }
            }
            return mdId != 0;
        }

        /// <summary>
        /// Adds qty of the material to debiting document mdId: to its line of the same material
        /// and order number, or as a copy of the source line mdlId. mdKey is set to the
        /// document's MD_KEY, so the caller can select it.
        /// </summary>
        private void AddQuantityToDebiting(string matKey, string orderNr, double qty, ref string mdKey, int mdId, int mdlId, FbConnection conn)
        {
            CollectionParametersSql prm = new CollectionParametersSql();
            prm.Add(new ParametriSql("MDL_QTY", qty));
            prm.Add(new ParametriSql("MD_ID", mdId));
            prm.Add(new ParametriSql("MAT_KEY", matKey));
            prm.Add(new ParametriSql("ORDER_NR", orderNr));
            prm.Add(new ParametriSql("MDL_ID", mdlId));

            int existing;
            using (FbCommand cmd = new FbCommand("SELECT COUNT(*) FROM MATERIALDOCLINE WHERE MDL_MD_ID = @MD_ID AND MDL_MAT_KEY = @MAT_KEY AND MDL_ORDER_NR = @ORDER_NR", conn))
            {
                cmd.Parameters.AddWithValue("@MD_ID", mdId);
                cmd.Parameters.AddWithValue("@MAT_KEY", matKey);
                cmd.Parameters.AddWithValue("@ORDER_NR", orderNr);
                existing = Convert.ToInt32(cmd.ExecuteScalar());
            }

            if (existing > 0)
            {
                SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATERIALDOCLINE SET MDL_QTY = MDL_QTY + @MDL_QTY" +
                    " WHERE MDL_MD_ID = @MD_ID AND MDL_MAT_KEY = @MAT_KEY AND MDL_ORDER_NR = @ORDER_NR", prm, conn);
            }
            else
            {
                SqlFunc.ExecuteCmdSqlWithConnect(" INSERT INTO MATERIALDOCLINE (MDL_MAT_KEY, MDL_QTY, MDL_DISC1, MDL_DISC2, MDL_DISC3, MDL_DISC4," +
                    " MDL_PRICE, MDL_IDX, MDL_ORDER_NR, MDL_MD_ID, MDL_MAT_SUPP_NR, MDL_DATE, MDL_KONTO)" +
                    " SELECT MDL_MAT_KEY, @MDL_QTY, MDL_DISC1, MDL_DISC2, MDL_DISC3, MDL_DISC4," +
                    " MDL_PRICE, MDL_IDX, MDL_ORDER_NR, @MD_ID, MDL_MAT_SUPP_NR, MDL_DATE, MDL_KONTO" +
                    " FROM MATERIALDOCLINE WHERE MDL_ID = @MDL_ID", prm, conn);
            }

            using (FbCommand cmd = new FbCommand("SELECT MD_KEY FROM MATERIALDOC WHERE MD_ID = @MD_ID", conn))
            {
                cmd.Parameters.AddWithValue("@MD_ID", mdId);
                mdKey = Convert.ToString(cmd.ExecuteScalar());
            }
        }

        #endregion

        #region Second grids and the document date

        private string textMD_DATE_OnEnter = string.Empty;

        private void textMD_DATE_Enter(object sender, EventArgs e)
        {
            textMD_DATE_OnEnter = textMD_DATE.Text;
        }

        /// <summary>
        /// A changed document date enables saving and shows the stock on the new date.
        /// </summary>
        private void textMD_DATE_Leave(object sender, EventArgs e)
        {
            if (textMD_DATE.Text == textMD_DATE_OnEnter) return;
            btnSave.Enabled = true;
            DateTime date;
            if (DateTime.TryParse(textMD_DATE.Text, out date))
                CalculateStockDebiting(textMD_DATE.Text);
        }

        private void dgvMATERIALDOC2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            btnSaveMatDoc2.Enabled = true;
        }

        /// <summary>
        /// A double click on a prepared document shows its lines.
        /// </summary>
        private void dgvMATERIALDOC2_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
                FillDgv2Line(false);
        }

        /// <summary>
        /// Left empty so the grid does not show its default error dialog for bad cell values.
        /// </summary>
        private void dgvMATERIALDOC2_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Typing in a document cell counts as an edit.
        /// </summary>
        private void dgvMATERIALDOC2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= dgvMATERIALDOC2_EditingControl_KeyPress;
            e.Control.KeyPress += dgvMATERIALDOC2_EditingControl_KeyPress;
        }

        private void dgvMATERIALDOC2_EditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            btnSaveMatDoc2.Enabled = true;
        }

        /// <summary>
        /// A click on a row header allows several lines to be selected for debiting.
        /// </summary>
        private void dgvMATERIALDOCLINE2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == -1)
                dgvMATERIALDOCLINE2.MultiSelect = true;
        }

        /// <summary>
        /// A right click on a line makes it the current line.
        /// </summary>
        private void dgvMATERIALDOCLINE2_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                dgvMATERIALDOCLINE2.CurrentCell = dgvMATERIALDOCLINE2[e.ColumnIndex, e.RowIndex];
        }

        /// <summary>
        /// Debiting takes the selected lines, so it is offered only while lines are selected.
        /// </summary>
        private void dgvMATERIALDOCLINE2_SelectionChanged(object sender, EventArgs e)
        {
            btnInDebiting.Enabled = dgvMATERIALDOCLINE2.SelectedRows.Count > 0;
        }

        /// <summary>
        /// A press outside the lines clears the selection.
        /// </summary>
        private void dgvMATERIALDOCLINE2_MouseDown(object sender, MouseEventArgs e)
        {
            if (dgvMATERIALDOCLINE2.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                dgvMATERIALDOCLINE2.ClearSelection();
        }

        #endregion
    }
}
