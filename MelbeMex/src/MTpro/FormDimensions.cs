/*
 * Shows the editable parameters of DimensionData in a two-column grid and, on OK, writes back the
 * values the user changed together with the All check box. Each grid row keeps its Parameter in
 * Tag, which ties the Shown handler that fills the grid to the FormClosing handler that reads it.
 */
using System.Windows.Forms;
using ElvoRix.MTpro;

namespace MTpro
{
    /// <summary>
    /// Dialog of the position dimensions: the parameters of the new dimensions node, and whether
    /// every position without dimensions gets them (Settings.All).
    /// </summary>
    public class FormDimensions : FormPlain
    {
        public class SettingsFormDimensions
        {
            public bool All { get; set; }
        }

        public DimensionsNode DimensionData { get; set; }
        public SettingsFormDimensions Settings { get; private set; }

        private DataGridView grid;
        private CheckBox chkAll;

        public FormDimensions() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.KotPos", "Kotiranje pozicije"))
        {
            Settings = new SettingsFormDimensions();
            grid = AddWide(new DataGridView { Width = 420, Height = 280, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false });
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Value", "Value");
            grid.Columns[0].ReadOnly = true;
            chkAll = AddWide(new CheckBox { Text = "All positions without dimensions", AutoSize = true });
            AddButtons();
            Shown += FormDimensions_Shown;
            FormClosing += FormDimensions_FormClosing;
        }

        private void FormDimensions_Shown(object sender, System.EventArgs e)
        {
            // Cleared on each showing so rows never pile up; with no DimensionData the grid stays
            // empty, but the check box is still set.
            grid.Rows.Clear();
            chkAll.Checked = Settings.All;
            if (DimensionData == null) return;
            foreach (Parameter par in DimensionData.Parameters)
            {
                // Reserved parameters get no row and so are never changed here.
                if (par.Reserved) continue;
                int row = grid.Rows.Add(string.IsNullOrEmpty(par.Description) ? par.Name : par.Description, par.StringValue);
                grid.Rows[row].Tag = par;
            }
        }

        private void FormDimensions_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            Settings.All = chkAll.Checked;
            foreach (DataGridViewRow row in grid.Rows)
            {
                Parameter par = row.Tag as Parameter;
                // An empty cell gives an empty string, since Convert.ToString turns a null object
                // into "".
                string text = System.Convert.ToString(row.Cells[1].Value);
                // Rows whose text is unchanged are skipped, so untouched parameters keep their
                // value exactly as it was.
                if (par == null || text == par.StringValue) continue;
                // Float parameters get a parsed number; all others take the text as typed.
                if (par is ParFloat)
                    par.Value = VelraLin.MtConvert.SafeStrToFloat(text);
                else
                    par.Value = text;
            }
        }
    }
}
