/*
 * A tool window lets the user pick an element type from a drop-down and then tick the elements
 * whose EL_ART1 matches that type's EA_ID. On load, the types are read from ELEMART in EA_IDX
 * order. Each change of type re-queries ELEMENTS and rebinds the checked list, which drops the
 * earlier ticks. ElemKeys reads the ticked EL_KEY values at the moment it is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Side window of the material lookup: the element types (ELEMART) and, for the chosen type,
    /// the elements whose first type it is, to tick. ElemKeys holds the ticked element keys.
    /// </summary>
    public class FormElementArt : Form
    {
        private ComboBox cmbElemArt;
        private CheckedListBox clbElements;

        public FormElementArt()
        {
            cmbElemArt = new ComboBox();
            clbElements = new CheckedListBox();
            SuspendLayout();

            cmbElemArt.Dock = DockStyle.Top;
            cmbElemArt.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbElemArt.Name = "cmbElemArt";
            cmbElemArt.SelectedIndexChanged += cmbElemArt_SelectedIndexChanged;

            clbElements.CheckOnClick = true;
            clbElements.Dock = DockStyle.Fill;
            clbElements.Name = "clbElements";

            ClientSize = new Size(260, 400);
            Controls.Add(clbElements);
            // The combo box is added last, so it is docked first and takes the top strip, and the
            // list fills the space below it.
            Controls.Add(cmbElemArt);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "FormElementArt";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = LangSupp.Data?.LoadString("FormElementArt", "Vrste elementov") ?? "Vrste elementov";
            Load += FormElementArt_Load;
            ResumeLayout(false);
        }

        /// <summary>
        /// Keys of the ticked elements.
        /// </summary>
        public List<string> ElemKeys
        {
            get
            {
                var keys = new List<string>();
                // The items are DataRowViews because the DataSource is a DataTable. If no type has
                // loaded yet, the result is an empty list.
                foreach (DataRowView item in clbElements.CheckedItems)
                    keys.Add(item["EL_KEY"].ToString());
                return keys;
            }
        }

        private void FormElementArt_Load(object sender, EventArgs e)
        {
            cmbElemArt.DisplayMember = "EA_DESC";
            cmbElemArt.ValueMember = "EA_ID";
            // The members are set before DataSource so the binding happens once. Binding a
            // non-empty table selects its first row, which fills the element list straight away.
            cmbElemArt.DataSource = Query("SELECT EA_ID, EA_DESC FROM ELEMART ORDER BY EA_IDX", null);
        }

        private void cmbElemArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            var row = cmbElemArt.SelectedItem as DataRowView;
            // The selected item is null while the combo has no rows.
            if (row == null)
                return;
            clbElements.DisplayMember = "EL_DESC";
            clbElements.ValueMember = "EL_KEY";
            clbElements.DataSource = Query("SELECT EL_KEY, EL_DESC FROM ELEMENTS WHERE EL_ART1 = @EA_ID ORDER BY EL_KEY", row["EA_ID"]);
        }

        private static DataTable Query(string sql, object eaId)
        {
            var dt = new DataTable();
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand(sql, conn))
                {
                    // A null eaId runs the SQL without parameters, so only @EA_ID is ever bound.
                    if (eaId != null)
                        cmd.Parameters.AddWithValue("@EA_ID", eaId);
                    using (var da = new FbDataAdapter(cmd))
                        da.Fill(dt);
                }
            }
            return dt;
        }
    }
}
