using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Text box column that holds a record key (material, order, supplier ...); keys are not
    /// sorted by the column header.
    /// </summary>
    public class VellavikDataGridViewTextBoxKeyColumn : DataGridViewTextBoxColumn
    {
        public VellavikDataGridViewTextBoxKeyColumn()
        {
            SortMode = DataGridViewColumnSortMode.NotSortable;
        }
    }
}
