/*
 * Changes keyboard and mouse handling of a grid for data entry. Enter is turned into a Tab
 * keystroke. Tab without Shift moves the current cell to the next editable column in display
 * order, or wraps to the next row when no editable column follows. SelectEditColumn builds a table
 * of the columns to find that next column. WndProc passes left-button presses on only when no
 * other button or modifier key is held.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MelbeMex
{
    class PlanlesMatDataGridView : DataGridView
    {

        /// <summary>
        /// Set on each dialog key; Shift+Tab skips the custom handling and goes to the base grid.
        /// </summary>
        private bool bShiftKey = false;

        protected override bool ProcessDialogKey(Keys keyData)
        {
            try
            {
                Keys key = (keyData & Keys.KeyCode);
                this.bShiftKey = (keyData & Keys.Shift) == Keys.Shift;

                if (key == Keys.Enter)
                {
                    // Enter sends a Tab keystroke, which comes back through this method and moves
                    // the cell as Tab does; returning true stops the grid's own Enter handling.
                    SendKeys.Send("{Tab}");
                    return true;
                }
                else if (!this.bShiftKey && key == Keys.Tab)
                {
                    // Scans by column index, not display order, only to learn whether any editable
                    // column lies after the current one; the cell actually chosen comes from
                    // SelectEditColumn.
                    int colIndex2 = this.CurrentCell.ColumnIndex + 1;

                    for (; colIndex2 < this.Columns.Count; colIndex2++)
                    {
                        if (!this.Columns[colIndex2].ReadOnly)
                        {
                            break;
                        }
                    }

                    int editableColumn = SelectEditColumn();

                    if (colIndex2 < this.Columns.Count)
                    {
                        // When SelectEditColumn finds nothing it returns 0, so the move goes to
                        // column 0 of the same row.
                        this.CurrentCell = this.Rows[this.CurrentCell.RowIndex].Cells[editableColumn];
                    }
                    else if (this.CurrentCell.RowIndex != this.Rows.Count - 1)
                    {
                        int colIndex3 = 0;
                        for (; colIndex3 <= this.CurrentCell.ColumnIndex; colIndex3++)
                        {
                            if (!this.Columns[colIndex3].ReadOnly)
                            {
                                break;
                            }
                        }
                        try
                        {
                            if (colIndex3 <= this.CurrentCell.ColumnIndex)
                            {
                                this.CurrentCell = this.Rows[this.CurrentCell.RowIndex + 1].Cells[colIndex3];
                            }
                        }
                        catch
                        {
                            // If the move to the next row throws, the same column in the current
                            // row is used instead.
                            this.CurrentCell = this.Rows[this.CurrentCell.RowIndex].Cells[colIndex3];
                        }


                    }
                    // Tab is always reported as handled, so on the last row with no editable
                    // column ahead the cell does not move.
                    return true;
                }
                else
                {
                    return base.ProcessDialogKey(keyData);
                }
            }
            catch
            {
                // Any exception, such as a null CurrentCell, falls back to the grid's default key
                // handling.
                return base.ProcessDialogKey(keyData);
            }
        }

        /// <summary>
        /// Returns the Index of the first editable column whose DisplayIndex is greater than the
        /// current column's. Example: columns 0 to 3 have display order 0 to 3, column 1 is
        /// read-only and the current cell is in column 0. The editable display indices above 0 are
        /// columns 2 and 3, so it returns 2.
        /// </summary>
        private int SelectEditColumn()
        {
            DataTable dTable = new DataTable("column");
            DataRow dRow;

            DataColumn dColumn1 = new DataColumn("columnName");
            dColumn1.DataType = System.Type.GetType("System.String");
            dTable.Columns.Add(dColumn1);

            DataColumn dColumn2 = new DataColumn("columnIndex");
            dColumn2.DataType = System.Type.GetType("System.Int32");
            dTable.Columns.Add(dColumn2);

            DataColumn dColumn3 = new DataColumn("displayIndex");
            dColumn3.DataType = System.Type.GetType("System.Int32");
            dTable.Columns.Add(dColumn3);

            DataColumn dColumn4 = new DataColumn("columReadOnly");
            dColumn4.DataType = System.Type.GetType("System.Boolean");
            dTable.Columns.Add(dColumn4);

            foreach (DataGridViewColumn dtColumn in this.Columns)
            {
                dRow = dTable.NewRow();
                dRow["columnName"] = dtColumn.DataPropertyName;
                dRow["columnIndex"] = dtColumn.Index;
                dRow["displayIndex"] = dtColumn.DisplayIndex;
                dRow["columReadOnly"] = dtColumn.ReadOnly;
                dTable.Rows.Add(dRow);
            }

            //get the editable columns
            DataRow[] dRows;

            // Concatenating false gives the filter text columReadOnly=False. If the current column
            // is read-only it is not found here, and curDisplayIndex stays 0.
            dRows = dTable.Select("columReadOnly=" + false, "[displayIndex] ASC");
            int curDisplayIndex = 0;
            foreach (DataRow _dr in dRows)
            {
                if (_dr["columnIndex"].ToString() == this.CurrentCell.ColumnIndex.ToString())
                {
                    curDisplayIndex = (int)(_dr["displayIndex"]);
                    break;
                }
            }

            int nextColindex = 0;
            // Unlike the first Select, no sort order is passed here; with no match the result
            // stays 0.
            dRows = dTable.Select("columReadOnly = " + false + " and  displayIndex > " + curDisplayIndex, "");
            foreach (DataRow _dr in dRows)
            {
                nextColindex = (int)(_dr["columnIndex"]);
                break;
            }

            return nextColindex;

        }

        private int WM_LBUTTONDOWN = 0x0201;
        private int WM_LBUTTONDBLCLK = 0x203;
        private int MK_LBUTTON = 1;

        protected override void WndProc(ref Message m)
        {
            // Left-button down and double-click messages are passed on only when wParam equals
            // MK_LBUTTON exactly, meaning no other mouse button and neither Shift nor Ctrl is
            // held; otherwise they are dropped. All other messages go to the base.
            if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK)
            {
                IntPtr i = m.WParam;
                if (i.ToInt32() == MK_LBUTTON)
                {
                    int lParam = m.LParam.ToInt32();
                    base.WndProc(ref m);
                    return;
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
