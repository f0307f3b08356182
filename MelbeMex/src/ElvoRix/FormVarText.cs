using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElvoRix
{
    /// <summary>
    /// Edits the variable texts of a layout sheet, one row per label. OK keeps the edits in
    /// Dictionary; the scale button closes the dialog with Yes so the caller can pick a view, and
    /// its scale then goes into the scale text (Merilo).
    /// </summary>
    public class FormVarText : global::MTpro.FormPlain
    {
        public Dictionary<string, string> Dictionary { get; private set; }

        private DataGridView grid;

        /// <summary>
        /// The text whose label names the scale ("Merilo").
        /// </summary>
        public string Merilo
        {
            get { return Value(ScaleKey()); }
            set
            {
                string key = ScaleKey();
                if (key == null) return;
                foreach (DataGridViewRow row in grid.Rows)
                    if ((string)row.Cells[0].Value == key) row.Cells[1].Value = value;
            }
        }

        public FormVarText(uint sid, Dictionary<string, string> dictionary) : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("VarText", "Spremenljiva besedila") + " " + sid)
        {
            Dictionary = dictionary ?? new Dictionary<string, string>();
            grid = AddWide(new DataGridView { Width = 420, Height = 300, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false });
            grid.Columns.Add("Label", "Label");
            grid.Columns.Add("Value", "Value");
            grid.Columns[0].ReadOnly = true;
            foreach (var pair in Dictionary)
                grid.Rows.Add(pair.Key, pair.Value);
            Button btnScale = new Button { Text = "Scale from view", AutoSize = true, DialogResult = DialogResult.Yes };
            AddButtons();
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnScale);
            FormClosing += FormVarText_FormClosing;
        }

        private string ScaleKey()
        {
            return Dictionary.Keys.FirstOrDefault(k => k.ToUpperInvariant().Contains("MERILO"));
        }

        private string Value(string key)
        {
            if (key == null) return null;
            foreach (DataGridViewRow row in grid.Rows)
                if ((string)row.Cells[0].Value == key) return System.Convert.ToString(row.Cells[1].Value);
            return null;
        }

        private void FormVarText_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            foreach (DataGridViewRow row in grid.Rows)
                Dictionary[(string)row.Cells[0].Value] = System.Convert.ToString(row.Cells[1].Value) ?? "";
        }
    }
}
