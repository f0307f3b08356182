/*
 * Lets Ctrl+Up and Ctrl+Down in a grid swap the current row's LIST_ID in the LISTS table with the
 * LIST_ID of the row above or below, while also moving the current cell. Each swap runs three
 * UPDATEs through SqlFunc, parking one id at -99 so the two values can trade places.
 */
using System.Windows.Forms;

namespace MelbeMex {
    public class PlanlesGridViewKeyPress : DataGridView {

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // The flags add up to Keys.Up, so this matches Ctrl+Up. The index is read before
            // ProcessUpKey moves the current cell, and on the first row nothing is swapped.
            if(keyData == (Keys.RButton | Keys.MButton | Keys.Space | Keys.Control)) {
                var currentRow = CurrentRow.Index;

                ProcessUpKey(Keys.Up);

                if(currentRow == 0)
                    return true;

                var currentRowItemId = System.Convert.ToInt16(Rows[currentRow].Cells["LIST_ID"].Value);

                // With ids 5 (current) and 4 (above): 5 becomes -99, 4 becomes 5, then -99 becomes
                // 4. Without the parking step both rows would end up as 5. Convert.ToInt16 throws
                // on ids outside the short range.
                ReplaceListId(-99, currentRowItemId);

                currentRow--;

                var nextRowItemId = System.Convert.ToInt16(Rows[currentRow].Cells["LIST_ID"].Value);

                ReplaceListId(currentRowItemId, nextRowItemId);

                ReplaceListId(nextRowItemId, -99);

                return true;
            }

            if(keyData == (Keys.Back | Keys.Space | Keys.Control)) {
                var currentRow = CurrentRow.Index;

                ProcessDownKey(Keys.Down);

                // Back plus Space equals Keys.Down. On the last row, or the row just before the
                // new-row placeholder, the cell still moves but no ids are swapped.
                if(currentRow == RowCount - 1 || Rows[currentRow + 1].IsNewRow)
                    return true;

                var currentRowItemId = System.Convert.ToInt16(Rows[currentRow].Cells["LIST_ID"].Value);

                ReplaceListId(-99, currentRowItemId);

                currentRow++;

                var nextRowItemId = System.Convert.ToInt16(Rows[currentRow].Cells["LIST_ID"].Value);

                ReplaceListId(currentRowItemId, nextRowItemId);

                ReplaceListId(nextRowItemId, -99);

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ReplaceListId(int updateListId, int whereListId) {
            SqlFunc.ExecuteCmdSql("UPDATE LISTS SET LIST_ID = " + updateListId + " WHERE LIST_ID = " + whereListId);
        }
    }
}
