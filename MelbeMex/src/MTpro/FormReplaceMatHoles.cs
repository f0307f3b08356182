/*
 * Shows one grid row for each Dictionary entry, rebuilt on every Shown, and on OK writes each
 * non-empty "Replace with" cell back as the value of its key. The lookup button opens a material
 * lookup and puts the chosen key into the current row. Keys always come from the Dictionary
 * itself, so the write-back only changes existing entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// Replacement of hole materials: one row for each material of Dictionary (its key) with the
    /// material to use instead (its value, edited in place on OK). The lookup button offers
    /// materials by Filter, or by SelectSQL when that is a complete query.
    /// </summary>
    public class FormReplaceMatHoles : FormPlain
    {
        public Dictionary<string, string> Dictionary { get; set; }
        public string Filter { get; set; }
        public string SelectSQL { get; set; }

        private DataGridView grid;

        public FormReplaceMatHoles() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ReplaceMatHoles", "Zamenjava materialov"))
        {
            grid = AddWide(new DataGridView { Width = 460, Height = 260, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false });
            grid.Columns.Add("Old", "Material");
            grid.Columns.Add("New", "Replace with");
            // The old material is the dictionary key, so it cannot be edited in place.
            grid.Columns[0].ReadOnly = true;
            Button btnLookup = AddWide(new Button { Text = "Lookup...", AutoSize = true });
            btnLookup.Click += BtnLookup_Click;
            AddButtons();
            Shown += (s, e) =>
            {
                // Clearing first keeps rows from piling up when the same form is shown again.
                grid.Rows.Clear();
                if (Dictionary != null)
                    foreach (var pair in Dictionary) grid.Rows.Add(pair.Key, pair.Value);
            };
            FormClosing += FormReplaceMatHoles_FormClosing;
        }

        private void BtnLookup_Click(object sender, System.EventArgs e)
        {
            // Without a current row there is no cell to fill, so no lookup opens.
            if (grid.CurrentRow == null) return;
            using (FormLookup lk = new FormLookup(LookupTypes.LookupMaterials))
            {
                // A SelectSQL that contains '$' is not used; the Filter is used instead, and with
                // neither the lookup runs unrestricted.
                if (!string.IsNullOrEmpty(SelectSQL) && !SelectSQL.Contains("$"))
                    lk.SelectSQL = SelectSQL;
                else if (!string.IsNullOrEmpty(Filter))
                    lk.Filter = Filter;
                // An empty key or any result other than OK leaves the cell as it was.
                if (lk.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(lk.KeyValue))
                    grid.CurrentRow.Cells[1].Value = lk.KeyValue;
            }
        }

        private void FormReplaceMatHoles_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK || Dictionary == null) return;
            // Commits a cell still in edit mode, so text typed just before OK is read.
            grid.EndEdit();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Convert.ToString turns an empty cell's null into "", so rows left blank keep
                // their old value.
                string newKey = System.Convert.ToString(row.Cells[1].Value);
                if (!string.IsNullOrEmpty(newKey))
                    Dictionary[(string)row.Cells[0].Value] = newKey;
            }
        }
    }
}
