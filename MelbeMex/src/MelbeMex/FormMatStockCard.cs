/*
 * Builds a running stock balance for one material from its document lines. The load handler
 * selects the lines of documents with status 1 and types 1, 3 and 5, optionally only up to a date,
 * sorted by date and document ID. It then adds a computed MST_QTY column that holds the cumulative
 * quantity after each line. Lines of Razknjizba documents are subtracted and all others added. The
 * key, description and limit date come only through the constructor, and the grid is read-only.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Stock card of one material: its realised document lines in date order (initial state and
    /// acceptances add, debitings take away) with the running quantity, up to a date when one is
    /// given.
    /// </summary>
    public class FormMatStockCard : Form
    {
        private readonly string matKey;
        /// <summary>
        /// The limit date is kept as text. When it does not parse as a date, including null, the
        /// card covers all dates.
        /// </summary>
        private readonly string toDate;
        private Label lblMaterial;
        private DataGridView dgvCard;

        public FormMatStockCard(string matKey, string matDesc, string toDate = null)
        {
            this.matKey = matKey;
            this.toDate = toDate;

            lblMaterial = new Label();
            dgvCard = new DataGridView();
            SuspendLayout();

            lblMaterial.Dock = DockStyle.Top;
            lblMaterial.Height = 24;
            lblMaterial.Name = "lblMaterial";
            lblMaterial.Text = matKey + " - " + matDesc;
            lblMaterial.TextAlign = ContentAlignment.MiddleLeft;

            dgvCard.AllowUserToAddRows = false;
            dgvCard.AllowUserToDeleteRows = false;
            dgvCard.Dock = DockStyle.Fill;
            dgvCard.Name = "dgvCard";
            dgvCard.ReadOnly = true;

            ClientSize = new Size(760, 420);
            Controls.Add(dgvCard);
            Controls.Add(lblMaterial);
            Name = "FormMatStockCard";
            StartPosition = FormStartPosition.CenterParent;
            Text = LangSupp.Data?.LoadString("FormMatStockCard", "Kartica materiala") ?? "Kartica materiala";
            Load += FormMatStockCard_Load;
            ResumeLayout(false);
        }

        private void FormMatStockCard_Load(object sender, EventArgs e)
        {
            try
            {
                var dt = new DataTable();
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    string sql = "SELECT MATERIALDOC.MD_DATE, MATERIALDOC.MD_KEY, MATERIALDOC.MD_TYPE, MATERIALDOCLINE.MDL_QTY, " +
                                 " MATERIALDOCLINE.MDL_PRICE_DISC, MATERIALDOCLINE.MDL_VALUE, MATERIALDOCLINE.MDL_ORDER_NR " +
                                 " FROM MATERIALDOCLINE INNER JOIN MATERIALDOC ON MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID " +
                                 " WHERE MATERIALDOCLINE.MDL_MAT_KEY = @MAT_KEY AND MATERIALDOC.MD_STATUS = 1 AND MATERIALDOC.MD_TYPE IN (1, 3, 5)";
                    DateTime date;
                    // The extra WHERE clause and its parameter both depend on this one parse
                    // result, so the statement and its parameters always match.
                    bool toDateGiven = DateTime.TryParse(toDate, out date);
                    if (toDateGiven)
                        sql += " AND MATERIALDOC.MD_DATE <= @MD_DATE";
                    // MD_ID breaks ties between documents with the same date, so the running total
                    // comes out in the same order every time.
                    sql += " ORDER BY MATERIALDOC.MD_DATE, MATERIALDOC.MD_ID";
                    using (FbCommand cmd = new FbCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@MAT_KEY", matKey);
                        if (toDateGiven)
                            cmd.Parameters.AddWithValue("@MD_DATE", date);
                        using (var da = new FbDataAdapter(cmd))
                            da.Fill(dt);
                    }
                }

                // The balance column is added after Fill, so the query does not need to produce
                // it.
                dt.Columns.Add("MST_QTY", typeof(double));
                double stock = 0;
                foreach (DataRow row in dt.Rows)
                {
                    double qty = MtConvert.StrToFloat(row["MDL_QTY"].ToString());
                    int type = MtConvert.StrToInt(row["MD_TYPE"].ToString());
                    // Example: lines of 10 and 5 followed by a Razknjizba line of 3 give balances
                    // of 10, 15 and 12.
                    stock += type == (int)LookupTypesMatPoslovanje.Razknjizba ? -qty : qty;
                    row["MST_QTY"] = stock;
                }
                dgvCard.DataSource = dt;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
