/*
 * Loads the MATKEY rows whose MK_MAT equals MatKey into an editable grid and writes every grid
 * change back in one go when Save is pressed. The adapter and table created in the load handler
 * are kept in fields. The command builder attached to the adapter derives the insert, update and
 * delete statements from the SELECT, so Save depends on Load having succeeded. MatKey must be set
 * before the form loads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// The material key table (MATKEY) rows of one material, to view and edit.
    /// </summary>
    public class FormMatKey : Form
    {
        private DataGridView dgvMatKey;
        private Button btnSave;
        private DataTable table;
        private FbDataAdapter adapter;

        public string MatKey { get; set; }

        public FormMatKey()
        {
            dgvMatKey = new DataGridView();
            btnSave = new Button();
            SuspendLayout();

            dgvMatKey.Dock = DockStyle.Fill;
            dgvMatKey.Name = "dgvMatKey";

            btnSave.Dock = DockStyle.Bottom;
            btnSave.Name = "btnSave";
            btnSave.Text = VelraLin.LanguageSupport.LangSupp.Common?.LoadString("Save", "Shrani") ?? "Shrani";
            btnSave.Click += btnSave_Click;

            ClientSize = new Size(760, 400);
            Controls.Add(dgvMatKey);
            Controls.Add(btnSave);
            Name = "FormMatKey";
            StartPosition = FormStartPosition.CenterParent;
            Text = VelraLin.LanguageSupport.LangSupp.Data?.LoadString("FormMatKey", "Ključ materiala") ?? "Ključ materiala";
            Load += FormMatKey_Load;
            ResumeLayout(false);
        }

        private void FormMatKey_Load(object sender, EventArgs e)
        {
            try
            {
                var conn = new FbConnection(Global.DB.ConnectionString);
                var cmd = new FbCommand("SELECT * FROM MATKEY WHERE MK_MAT = @MK_MAT", conn);
                cmd.Parameters.AddWithValue("@MK_MAT", MatKey ?? string.Empty);
                adapter = new FbDataAdapter(cmd);
                // The builder is not kept: constructing it registers it with the adapter, which
                // then generates the commands Update needs. Those commands require the SELECT to
                // return the table's key columns.
                new FbCommandBuilder(adapter);
                table = new DataTable("MATKEY");
                adapter.Fill(table);
                // Rows added in the grid take this material's key without the user typing it.
                table.Columns["MK_MAT"].DefaultValue = MatKey;
                dgvMatKey.DataSource = table;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell being edited into the table first, so the last change is saved
                // too.
                Validate();
                // table is null when Load threw before creating it; Save then does nothing.
                if (table != null)
                    adapter.Update(table);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
