using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// The add-on's data grid: a double-buffered DataGridView whose column headers can be taken
    /// from the table field translations.
    /// </summary>
    public class VellavikGridView : DataGridView
    {
        public VellavikGridView()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// Sets each column's header from the table field translations, keyed by the bound field
        /// (or the column name when unbound); a missing key keeps the designer text.
        /// </summary>
        public void SetAllHeadersText()
        {
            if (LangSupp.TableFields == null)
                return;

            foreach (DataGridViewColumn column in Columns)
            {
                string key = string.IsNullOrEmpty(column.DataPropertyName) ? column.Name : column.DataPropertyName;
                column.HeaderText = LangSupp.TableFields.LoadString(key, column.HeaderText);
            }
        }
    }
}
