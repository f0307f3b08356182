/*
 * Base dialog for forms that list query rows: the constructor builds a read-only, full-row grid
 * above a right-aligned button bar, ShowQuery fills the grid from the database, and CurrentRow
 * hands back the selection. OK, or a double click on a data row, first asks the virtual Accept and
 * sets DialogResult.OK only when it returns true. Cancel and Escape close with Cancel. A derived
 * form calls the protected constructor with its name and default title, then ShowQuery, and
 * overrides Accept to check or take the selected row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// The layout of the read-only list dialogs: a grid with the rows of a query and OK and
    /// Cancel; a double click on a row is OK.
    /// </summary>
    public class QueryGridForm : Form
    {
        protected DataGridView dgvList;
        protected Button btnOK;
        protected Button btnCancel;
        private FlowLayoutPanel panelButtons;

        /// <summary>
        /// name is both the form's Name and the key for the translated title; title is used when no
        /// translation comes back.
        /// </summary>
        protected QueryGridForm(string name, string title)
        {
            dgvList = new DataGridView();
            btnOK = new Button();
            btnCancel = new Button();
            panelButtons = new FlowLayoutPanel();
            SuspendLayout();

            dgvList.AllowUserToAddRows = false;
            dgvList.AllowUserToDeleteRows = false;
            dgvList.Dock = DockStyle.Fill;
            dgvList.Name = "dgvList";
            dgvList.ReadOnly = true;
            dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // RowIndex is -1 for the column header, so a double click there does not accept.
            dgvList.CellDoubleClick += (sender, e) => { if (e.RowIndex >= 0) btnOK.PerformClick(); };

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            // Falls back to the built-in text when Common is null or the lookup gives null.
            btnCancel.Text = LangSupp.Common?.LoadString("Cancel", "Prekliči") ?? "Prekliči";

            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "OK";
            // OK has no DialogResult of its own, so a false from Accept keeps the dialog open.
            btnOK.Click += (sender, e) => { if (Accept()) DialogResult = DialogResult.OK; };

            // With RightToLeft flow the first control added sits at the right edge, so Cancel is
            // rightmost and OK to its left.
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnOK);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Height = 38;
            panelButtons.Name = "panelButtons";

            CancelButton = btnCancel;
            ClientSize = new Size(720, 420);
            // The Fill grid is added before the bottom panel; docking runs in reverse z-order, so
            // the panel takes its strip first and the grid fills the rest.
            Controls.Add(dgvList);
            Controls.Add(panelButtons);
            Name = name;
            StartPosition = FormStartPosition.CenterParent;
            Text = LangSupp.Data?.LoadString(name, title) ?? title;
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows the rows of sql; parameters go in pairs of name and value.
        /// </summary>
        protected void ShowQuery(string sql, params object[] parameters)
        {
            try
            {
                var dt = new DataTable();
                // Each call opens and disposes its own connection; only the filled table outlives
                // it.
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand cmd = new FbCommand(sql, conn))
                    {
                        // Reads the array as name and value pairs: ("@A", 1, "@B", null) adds @A =
                        // 1 and @B = DBNull. A trailing odd item is ignored, and a name that is
                        // not a string throws InvalidCastException, which the catch below handles.
                        for (int i = 0; i + 1 < parameters.Length; i += 2)
                            cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
                        using (var da = new FbDataAdapter(cmd))
                            da.Fill(dt);
                    }
                }
                // The grid is rebound only after a successful fill, so on error it keeps its
                // previous rows.
                dgvList.DataSource = dt;
            }
            catch (SystemException ex)
            {
                // Failures of the connection, command or fill are shown in a message box and the
                // method returns normally.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The current row, or null.
        /// </summary>
        protected DataRowView CurrentRow
        {
            // Null when no row is current or the row is not bound to a DataRowView, as before
            // ShowQuery has filled the grid.
            get { return dgvList.CurrentRow?.DataBoundItem as DataRowView; }
        }

        /// <summary>
        /// OK calls this before closing; false keeps the dialog open, and the base always accepts.
        /// </summary>
        protected virtual bool Accept()
        {
            return true;
        }
    }
}
