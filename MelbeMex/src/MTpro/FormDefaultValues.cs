using System.Windows.Forms;
using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// Default element keys of a template: one row for each element, whose new key (Key2) is
    /// edited; the keys are written back into ElemProperties.
    /// </summary>
    public class FormDefaultValues : FormPlain
    {
        public ElementProperties ElemProperties { get; set; }

        private DataGridView grid;

        public FormDefaultValues() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefaultValues", "Privzete vrednosti"))
        {
            grid = AddWide(new DataGridView { Width = 460, Height = 320, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ElementName", HeaderText = "Element", ReadOnly = true });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Key", HeaderText = "Key", ReadOnly = true });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Key2", HeaderText = "New key" });
            AddButtons();
            Shown += (s, e) => grid.DataSource = ElemProperties;
            FormClosing += (s, e) => grid.EndEdit();
        }
    }
}
