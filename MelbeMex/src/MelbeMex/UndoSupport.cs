/*
 * Keeps a history of DataTable snapshots for the four tables of an order form and writes them back
 * into the form's dataset on undo and redo. Each table has a Stack whose top is the newest
 * snapshot, an index counting how many steps back the shown state is, a restoring flag and two
 * enable flags. The lists stackUndo and stackRedo record which table each step belongs to, so Undo
 * and Redo can dispatch to the right table. Snapshots come from the order-change handler, the
 * FillStack methods, the text-box Leave handlers and the grid CellValidated methods; a new
 * recorded edit first pops any snapshots newer than the current index. Restoring copies snapshot
 * values into matching dataset rows by position while a flag tells the recording handlers to
 * ignore those writes. Every public method except GetDataTableFromDGV tests GetUseUndo, which
 * returns false in the shown code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// All state is static, so one history is shared by every caller in the process and describes
    /// one form at a time.
    /// </summary>
    public static class UndoSupport
    {

       #region Lists
        #region Orders
        /// <summary>
        /// Order snapshots, newest on top. Enumerating a Stack through ToList or ElementAt yields
        /// the top first, so position 0 is always the newest snapshot.
        /// </summary>
        private static Stack<DataTable> stackOrders = new Stack<DataTable>();
        /// <summary>
        /// Steps back from the newest snapshot: 0 is the latest state and Count-1 the oldest. Undo
        /// raises it, Redo lowers it, and a newly recorded edit pops back to 0 before pushing.
        /// </summary>
        private static int recordIndexOrders = 0;
        /// <summary>
        /// True only while UndoRedoOrdes writes a snapshot back, so TextLeaveOrders does not record
        /// the restore as a new edit.
        /// </summary>
        private static bool undoRedoOrders = false;
        /// <summary>
        /// Set by UpdateBtnStatusOrders; Undo refuses to restore an order step while this is false.
        /// </summary>
        private static bool undoEnabledOrders = false;
        /// <summary>
        /// Set by UpdateBtnStatusOrders; Redo refuses to restore an order step while this is false.
        /// </summary>
        private static bool redoEnabledOrders = false;
        #endregion
        #region OrPositions
        /// <summary>
        /// Same five-field scheme as the order group, for the positions table.
        /// </summary>
        private static Stack<DataTable> stackOrPositions = new Stack<DataTable>();
        private static int recordIndexOrPositions = 0;
        private static bool undoRedoOrPositions = false;
        private static bool undoEnabledOrPositions = false;
        private static bool redoEnabledOrPositions = false;
        #endregion
        #region OrElements
        /// <summary>
        /// Same scheme for the elements table.
        /// </summary>
        private static Stack<DataTable> stackOrElements = new Stack<DataTable>();
        private static int recordIndexOrElements = 0;
        private static bool undoRedoOrElements = false;
        private static bool undoEnabledOrElements = false;
        private static bool redoEnabledOrElements = false;
        #endregion
        #region OrElemExtraMat
        /// <summary>
        /// Same scheme for the extra-material table; its stack is reseeded by
        /// FillStackOrElemExtraMat on every call.
        /// </summary>
        private static Stack<DataTable> stackOrElemExtraMat = new Stack<DataTable>();
        private static int recordIndexOrElemExtraMat = 0;
        private static bool undoRedoOrElemExtraMat = false;
        private static bool undoEnabledOrElemExtraMat = false;
        private static bool redoEnabledOrElemExtraMat = false;
        #endregion
        #region Main
        /// <summary>
        /// One history step: the table it belongs to and that table's stack.
        /// </summary>
        public class DataStack
        {
            public TypeStack TypeStack { get; set; }
            /// <summary>
            /// Assigned the shared static stack, so all steps of one table refer to the same Stack
            /// object; the step itself holds no snapshot of its own.
            /// </summary>
            public Stack<DataTable> Stack { get; set; }
        }

        /// <summary>
        /// Tag that Undo and Redo switch on to pick the table-specific restore.
        /// </summary>
        public enum TypeStack
        {
            Orders,
            OrElements,
            OrPositions,
            OrElemExtraMat
        }
        /// <summary>
        /// Steps in recording order; the last item is the next to undo. Undo moves it to stackRedo
        /// and Redo moves it back, while the snapshots stay in the per-table stacks.
        /// </summary>
        private static List<DataStack> stackUndo = new List<DataStack>();
        /// <summary>
        /// Steps undone and not yet redone; the last item is the next to redo.
        /// ORDERSBindingSource_PositionChanged clears it together with stackUndo.
        /// </summary>
        private static List<DataStack> stackRedo = new List<DataStack>();

        #endregion
        #endregion
      
        #region DB
        /// <summary>
        /// Form stored by SetEventHandlerForText. The Leave handlers reach the dataset and binding
        /// sources through this field because an EventHandler cannot carry the form; methods that
        /// take a formOrders parameter use the parameter, which hides this field inside them.
        /// </summary>
        private static FormOrders formOrders = null;
        #endregion

        /// <summary>
        /// Takes the last step of stackUndo, copies it to stackRedo and runs the restore for its
        /// table only when that table's stack is non-empty and its undo flag is set. The step
        /// leaves stackUndo even when the flag blocks the restore. An empty list does nothing.
        /// </summary>
        public static void Undo(FormOrders formOrders)
        {
            if (GetUseUndo())
            {
                if (stackUndo.Count > 0)
                {
                    // Copied before dispatch; the RemoveAt at the end completes the move, and the
                    // type checks below read the same last entry.
                    stackRedo.Add(stackUndo[stackUndo.Count - 1]);
                    if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.Orders)
                    {
                        if (stackOrders.Count > 0)
                        {
                            if (undoEnabledOrders)
                            {
                                UndoOrdes(formOrders);
                            }
                        }
                    }
                    else if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.OrElements)
                    {
                        if (stackOrElements.Count > 0)
                        {
                            if (undoEnabledOrElements)
                            {
                                UndoOrElements(formOrders);
                                // Sets the element navigator enabled after an element restore; the
                                // other tables touch no form control here.
                                formOrders.OrElementsBindingNavigator.Enabled = true;
                            }
                        }
                    }
                    else if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.OrPositions)
                    {
                        if (stackOrPositions.Count > 0)
                        {
                            if (undoEnabledOrPositions)
                            {
                                UndoOrPositions(formOrders);
                            }
                        }
                    }
                    else if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.OrElemExtraMat)
                    {
                        if (stackOrElemExtraMat.Count > 0)
                        {
                            if (undoEnabledOrElemExtraMat)
                            {
                                UndoOrElemExtraMat(formOrders);
                            }
                        }
                    }
                    // Removed only after dispatch, because every branch above reads the last entry
                    // by index.
                    stackUndo.RemoveAt(stackUndo.Count - 1);
                }
            }
        }
        /// <summary>
        /// Mirror of Undo: moves the last redo step back to stackUndo and runs the table's redo
        /// when its stack is non-empty and its redo flag is set.
        /// </summary>
        public static void Redo(FormOrders formOrders)
        {
            if (GetUseUndo())
            {
                if (stackRedo.Count > 0)
                {
                    // Appended first, so the type checks below read the moved step as stackUndo's
                    // last item.
                    stackUndo.Add(stackRedo[stackRedo.Count - 1]);
                    if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.Orders)
                    {
                        if (stackOrders.Count > 0)
                        {
                            if (redoEnabledOrders)
                            {
                                RedoOrdes(formOrders);
                            }
                        }
                    }
                    else if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.OrElements)
                    {
                        if (stackOrElements.Count > 0)
                        {
                            if (redoEnabledOrElements)
                            {
                                RedoOrElements(formOrders);
                                formOrders.OrElementsBindingNavigator.Enabled = true;
                            }
                        }
                    }
                    else if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.OrPositions)
                    {
                        if (stackOrPositions.Count > 0)
                        {
                            if (redoEnabledOrPositions)
                            {
                                RedoOrPositions(formOrders);
                            }
                        }
                    }
                    else if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.OrElemExtraMat)
                    {
                        if (stackOrElemExtraMat.Count > 0)
                        {
                            if (redoEnabledOrElemExtraMat)
                            {
                                RedoOrElemExtraMat(formOrders);
                            }
                        }
                    }
                    // Removed after dispatch, completing the move from stackRedo to stackUndo.
                    stackRedo.RemoveAt(stackRedo.Count - 1);
                }
            }
        }
        #region Orders
        /// <summary>
        /// Moves one snapshot older and restores it. Example: with three snapshots and index 0,
        /// undo sets index 1 and restores the middle snapshot. An index past the end makes
        /// ToList()[index] throw ArgumentOutOfRangeException, a SystemException, which the catch
        /// shows in a message box.
        /// </summary>
        private static void UndoOrdes(FormOrders formOrders)
        {
            try
            {
                recordIndexOrders++;
                // ToList copies the stack top first, so recordIndexOrders counts back from the
                // newest snapshot.
                UndoRedoOrdes(stackOrders.ToList()[recordIndexOrders], formOrders);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

        }
        /// <summary>
        /// Moves one snapshot newer and restores it. Example: at index 1 redo sets index 0 and
        /// restores the newest snapshot.
        /// </summary>
        private static void RedoOrdes(FormOrders formOrders)
        {
            try
            {
                recordIndexOrders--;
                UndoRedoOrdes(stackOrders.ToList()[recordIndexOrders], formOrders);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Writes a snapshot back into the ORDERS rows of the current order. Rows matched by the
        /// key filter are paired with snapshot rows by position, and only columns present in both
        /// tables are copied, by name. If the filter matches more rows than the snapshot holds,
        /// datatable.Rows[rowindex] throws and the caller's catch shows the error.
        /// </summary>
        private static void UndoRedoOrdes(DataTable datatable, FormOrders formOrders)
        {

            // Wait cursor for the length of the restore; the last line of the method sets it back
            // to the default.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Nothing is restored when no order is current; only the cursor is changed and reset.
            DataRowView dataRowView = (DataRowView)formOrders.oRDERSBindingSource.Current;
            if (dataRowView != null)
            {
                // Raised before the writes so the recording handlers, which test this flag, leave
                // the restore out of the history.
                undoRedoOrders = true;

                string filterString = string.Empty;
                // The order number joins the filter only when the current row has one; an empty
                // number filters on OR_KEY alone.
                if (!string.IsNullOrEmpty(dataRowView["OR_ORDER_NR"].ToString()))
                {
                    filterString = ("OR_KEY=" + dataRowView["OR_KEY"].ToString().Quoted() + " AND OR_ORDER_NR = " + dataRowView["OR_ORDER_NR"].ToString().Quoted() + "");
                }
                else
                {
                    filterString = ("OR_KEY=" + dataRowView["OR_KEY"].ToString().Quoted() + "");
                }


                // Index into the snapshot rows, advanced once per matched live row so the i-th
                // live row takes the i-th snapshot row.
                int rowindex = 0;
                bool redonly = false;
                foreach (DataRow row in formOrders.dataSet1.ORDERS.Select(filterString))
                {
                    foreach (DataColumn col in datatable.Columns)
                    {
                        // Snapshot columns missing from ORDERS are skipped, so snapshots with
                        // extra or renamed columns restore only the overlap.
                        if (formOrders.dataSet1.ORDERS.Columns.Contains(col.ToString()))
                        {
                            redonly = false;
                            // Read-only columns are unlocked just for this write and locked again,
                            // leaving the column's ReadOnly state as it was.
                            if (formOrders.dataSet1.ORDERS.Columns[col.ToString()].ReadOnly == true)
                            {
                                formOrders.dataSet1.ORDERS.Columns[col.ToString()].ReadOnly = false;
                                redonly = true;
                            }
                            // Copies one value from the paired snapshot row into the live row.
                            row[col.ToString()] = datatable.Rows[rowindex][col.ToString()];
                            if (redonly == true)
                            {
                                formOrders.dataSet1.ORDERS.Columns[col.ToString()].ReadOnly = true;
                            }

                        }
                    }
                    // Advances once per live row, after all of its columns are copied.
                    rowindex++;
                }

                // The restored values stay as pending changes, so the next save writes them.
                // The button state is recalculated before the flag is cleared, so it reflects the
                // index that undo or redo has just moved.
                UpdateBtnStatusOrders();
                undoRedoOrders = false;
            }

            // Resets the cursor set at the start of the method.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        #endregion
        #region OrElements
        /// <summary>
        /// Same index movement as UndoOrdes, applied to the element history and restored by
        /// UndoRedoOrElements.
        /// </summary>
        private static void UndoOrElements(FormOrders formOrders)
        {
            try
            {
                recordIndexOrElements++;
                UndoRedoOrElements(stackOrElements.ToList()[recordIndexOrElements], formOrders);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

        }
        /// <summary>
        /// Same index movement as RedoOrdes, for elements.
        /// </summary>
        private static void RedoOrElements(FormOrders formOrders)
        {
            try
            {
                recordIndexOrElements--;
                UndoRedoOrElements(stackOrElements.ToList()[recordIndexOrElements], formOrders);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Restores the element rows of the current element's order using the same pairing and
        /// read-only handling as UndoRedoOrdes.
        /// </summary>
        private static void UndoRedoOrElements(DataTable datatable, FormOrders formOrders)
        {

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            DataRowView dataRowView = (DataRowView)formOrders.oRELEMENTSBindingSource.Current;
            if (dataRowView != null)
            {
                undoRedoOrElements = true;
                int rowindex = 0;
                bool redonly = false;
                // Sorted by OE_POS_KEY, OE_IDX, OE_EL_ID so the i-th selected row meets the i-th
                // snapshot row; TextLeaveOrElements builds its snapshots with the same filter and
                // sort.
                foreach (DataRow row in formOrders.dataSet1.ORELEMENTS.Select("OE_OR_KEY=" + dataRowView["OE_OR_KEY"].ToString().Quoted(), "OE_POS_KEY, OE_IDX, OE_EL_ID ASC "))
                {
                    foreach (DataColumn col in datatable.Columns)
                    {
                        if (formOrders.dataSet1.ORELEMENTS.Columns.Contains(col.ToString()))
                        {
                            redonly = false;
                            if (formOrders.dataSet1.ORELEMENTS.Columns[col.ToString()].ReadOnly == true)
                            {
                                formOrders.dataSet1.ORELEMENTS.Columns[col.ToString()].ReadOnly = false;
                                redonly = true;
                            }
                            // Snapshot columns are matched to ORELEMENTS by name; the grid-built
                            // snapshots carry the grid column names.
                            row[col.ToString()] = datatable.Rows[rowindex][col.ToString()];
                            if (redonly == true)
                            {
                                formOrders.dataSet1.ORELEMENTS.Columns[col.ToString()].ReadOnly = true;
                            }
                        }
                    }
                    rowindex++;
                }

                // Button flags are refreshed while the restoring flag is still set, as in the
                // order restore.
                UpdateBtnOrElementsStatus();
                undoRedoOrElements = false;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion
        #region OrPositions
        /// <summary>
        /// Same index movement as UndoOrdes, for the position history.
        /// </summary>
        private static void UndoOrPositions(FormOrders formOrders)
        {
            try
            {
                recordIndexOrPositions++;
                UndoRedoPositions(stackOrPositions.ToList()[recordIndexOrPositions], formOrders);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

        }
        /// <summary>
        /// Same index movement as RedoOrdes, for positions.
        /// </summary>
        private static void RedoOrPositions(FormOrders formOrders)
        {
            try
            {
                recordIndexOrPositions--;
                UndoRedoPositions(stackOrPositions.ToList()[recordIndexOrPositions], formOrders);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Restores the position rows of the current position's order, with the same positional
        /// pairing and read-only handling as the order restore.
        /// </summary>
        private static void UndoRedoPositions(DataTable datatable, FormOrders formOrders)
        {

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;


            DataRowView dataRowView = (DataRowView)formOrders.oRPOSITIONSBindingSource.Current;
            if (dataRowView != null)
            {
                undoRedoOrPositions = true;

                int rowindex = 0;
                bool redonly = false;
                // No sort order is given, so pairing by position depends on Select returning rows
                // in the order the snapshot rows were taken.
                foreach (DataRow row in formOrders.dataSet1.ORPOSITIONS.Select("OP_OR_KEY=" + dataRowView["OP_OR_KEY"].ToString().Quoted() + ""))
                {
                    foreach (DataColumn col in datatable.Columns)
                    {
                        if (formOrders.dataSet1.ORPOSITIONS.Columns.Contains(col.ToString()))
                        {
                            redonly = false;
                            if (formOrders.dataSet1.ORPOSITIONS.Columns[col.ToString()].ReadOnly == true)
                            {
                                formOrders.dataSet1.ORPOSITIONS.Columns[col.ToString()].ReadOnly = false;
                                redonly = true;
                            }
                            // Copies one value from the paired snapshot row; more matched rows
                            // than snapshot rows makes this index throw.
                            row[col.ToString()] = datatable.Rows[rowindex][col.ToString()];
                            if (redonly == true)
                            {
                                formOrders.dataSet1.ORPOSITIONS.Columns[col.ToString()].ReadOnly = true;
                            }
                        }
                    }
                    rowindex++;
                }

                // Flags are refreshed before the restoring flag is cleared.
                UpdateBtnPositionsStatus();
                undoRedoOrPositions = false;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion
        #region OrElemExtraMat
        /// <summary>
        /// Same index movement as UndoOrdes, for the extra-material history.
        /// </summary>
        private static void UndoOrElemExtraMat(FormOrders formOrders)
        {
            try
            {
                recordIndexOrElemExtraMat++;
                DatatableOrElemExtraMatToDataGrid(stackOrElemExtraMat.ToList()[recordIndexOrElemExtraMat], formOrders);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Same index movement as RedoOrdes, for extra materials.
        /// </summary>
        private static void RedoOrElemExtraMat(FormOrders formOrders)
        {
            try
            {
                recordIndexOrElemExtraMat--;
                DatatableOrElemExtraMatToDataGrid(stackOrElemExtraMat.ToList()[recordIndexOrElemExtraMat], formOrders);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

        }
        /// <summary>
        /// Restores the extra-material rows that belong to the current element, filtered by its
        /// order key and element id taken from the element binding source.
        /// </summary>
        private static void DatatableOrElemExtraMatToDataGrid(DataTable datatable, FormOrders formOrders)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            undoRedoOrElemExtraMat = true;

            DataRowView dataRowView = (DataRowView)formOrders.oRELEMENTSBindingSource.Current;

            // With no current element the method returns before any row is selected or written.
            if (dataRowView == null) { return; }

            // Both keys come from the current element row, so only extra materials of that one
            // element are restored.
            var or_key = dataRowView["OE_OR_KEY"].ToString();
            var el_id = dataRowView["OE_EL_ID"].ToString();

            int rowindex = 0;


            bool redonly = false;

            // Rows are paired with snapshot rows by position, as in the other restores.
            foreach (DataRow row in formOrders.dataSet1.ORELEMEXTRAMAT.Select(" OEEM_OR_KEY = " + or_key.Quoted() + " AND OEEM_EL_ID = " + el_id.Quoted() + ""))
            {
                foreach (DataColumn col in datatable.Columns)
                {
                    if (formOrders.dataSet1.ORELEMEXTRAMAT.Columns.Contains(col.ToString()))
                    {
                        redonly = false;
                        if (formOrders.dataSet1.ORELEMEXTRAMAT.Columns[col.ToString()].ReadOnly == true)
                        {
                            formOrders.dataSet1.ORELEMEXTRAMAT.Columns[col.ToString()].ReadOnly = false;
                            redonly = true;
                        }
                        // Values are copied by column name, with read-only columns unlocked around
                        // the write.
                        row[col.ToString()] = datatable.Rows[rowindex][col.ToString()];
                        if (redonly == true)
                        {
                            formOrders.dataSet1.ORELEMEXTRAMAT.Columns[col.ToString()].ReadOnly = true;
                        }
                    }
                }
                rowindex++;
            }

            // Flags are refreshed while the restoring flag is still set.
            UpdateBtnOrElemExtraMatStatus();
            undoRedoOrElemExtraMat = false;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Copies what a grid shows into a new DataTable: one column per grid column, named after
        /// the grid column's Name, and one row per grid row in grid order. Restores match live
        /// columns by name, so only grid columns whose Name equals a dataset column name are ever
        /// written back.
        /// </summary>
        public static DataTable GetDataTableFromDGV(System.Windows.Forms.DataGridView dgv)
        {
            var dt = new DataTable();
            foreach (System.Windows.Forms.DataGridViewColumn column in dgv.Columns)
            {
                // Columns.Add with only a name creates a string column, so the snapshot keeps the
                // values as strings.
                dt.Columns.Add(column.Name);
            }

            // One buffer reused for every row; Rows.Add stores the values into a new DataRow, so
            // refilling the buffer does not alter earlier rows.
            object[] cellValues = new object[dgv.Columns.Count];
            foreach (System.Windows.Forms.DataGridViewRow row in dgv.Rows)
            {
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    // Reads the raw cell Value, so a cell with no value gives null.
                    cellValues[i] = row.Cells[i].Value;
                }
                // Each row of dgv.Rows is added, in grid order, which is the order the positional
                // comparisons and restores rely on.
                dt.Rows.Add(cellValues);
            }

            return dt;
        }

        #region Access
        /// <summary>
        /// Stores the form for the Leave handlers, then hooks Leave on the text boxes of each
        /// listed container: the three order tabs feed the order history, panelPos feeds positions,
        /// and the material group boxes and element tabs feed elements. Only direct children of
        /// each container are visited. Each call adds the handlers again, so calling it twice runs
        /// every handler twice.
        /// </summary>
        public static void SetEventHandlerForText(FormOrders _formOrders)
        {
            // Assigned before the gate check, so the field is set even when no handler is
            // attached.
            formOrders = _formOrders;
            if (GetUseUndo())
            {
                // TextBox and TextBoxButton are tested separately, each with its own handler that
                // casts sender to that type.
                foreach (System.Windows.Forms.Control c in formOrders.tabOsnPodatki.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_Orders);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_Orders);
                    }
                }
                foreach (System.Windows.Forms.Control c in formOrders.tabProdKriSlika.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_Orders);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_Orders);
                    }
                }
                foreach (System.Windows.Forms.Control c in formOrders.tabPageAddData.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_Orders);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_Orders);
                    }
                }
                // Position fields live in panelPos and feed the position history instead of the
                // order history.
                foreach (System.Windows.Forms.Control c in formOrders.panelPos.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_OrPositions);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_OrPositions);
                    }
                }
                // The material tab, its group boxes and the element tabs all feed the element
                // history.
                foreach (System.Windows.Forms.Control c in formOrders.tabMaterials.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_OrElements);
                    }

                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_OrElements);
                    }
                }
                foreach (System.Windows.Forms.Control c in formOrders.gBoxOsnMat.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_OrElements);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_OrElements);
                    }
                }
                foreach (System.Windows.Forms.Control c in formOrders.gBoxRobMaterial.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_OrElements);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_OrElements);
                    }
                }
                foreach (System.Windows.Forms.Control c in formOrders.gBoxPovrsine.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_OrElements);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_OrElements);
                    }
                }
                foreach (System.Windows.Forms.Control c in formOrders.gBoxNadmere.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_OrElements);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_OrElements);
                    }
                }

                foreach (System.Windows.Forms.Control c in formOrders.tabAddData.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_OrElements);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_OrElements);
                    }
                }
                foreach (System.Windows.Forms.Control c in formOrders.tabElPicture.Controls)
                {
                    if (c is System.Windows.Forms.TextBox)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_OrElements);
                    }
                    if (c is TextBoxButton)
                    {
                        c.Leave += new System.EventHandler(Control_Leave_txt_button_OrElements);
                    }
                }

            }
        }
        #region Orders
        /// <summary>
        /// Builds the column name by deleting every occurrence of text from the control name, so a
        /// control named textOR_KEY yields OR_KEY. Replace is case-sensitive, so a name starting
        /// with Text keeps that part.
        /// </summary>
        private static void Control_Leave_Orders(object sender, EventArgs e)
        {
            TextLeaveOrders(((System.Windows.Forms.TextBox)sender).Name.Replace("text", "").ToString(), ((System.Windows.Forms.TextBox)sender).Text);
        }
        /// <summary>
        /// Same as Control_Leave_Orders, for TextBoxButton controls.
        /// </summary>
        private static void Control_Leave_txt_button_Orders(object sender, EventArgs e)
        {
            TextLeaveOrders(((TextBoxButton)sender).Name.Replace("text", "").ToString(), ((TextBoxButton)sender).Text);
        }
        /// <summary>
        /// Records an order-field edit when the text differs from that column in the snapshot at
        /// the current index; the three memo columns are never recorded. Example: with three
        /// snapshots at index 1, a change pops one snapshot, sets index 0 and pushes the new one,
        /// leaving three.
        /// </summary>
        private static void TextLeaveOrders(string name, string value)
        {
            if (name == "OR_MEMO_CUST" || name == "OR_MEMO_PROD" || name == "OR_MEMO_END")
                return;

            // změna dat po vazbě na databindingSource
            try
            {
                // Runs before the flag test, so the enable flags are refreshed even during a
                // restore.
                UpdateBtnStatusOrders();
                if (undoRedoOrders)
                {
                    return;
                }

                // Reads the static form set by SetEventHandlerForText.
                DataRowView dataRowView = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (dataRowView != null)
                {
                    // Nothing is recorded until a snapshot exists, since the comparison needs a
                    // base.
                    if (stackOrders.Count > 0)
                    {
                        // Row 0 of the snapshot at the current index is the reference value. A
                        // name that is not a column of the snapshot throws ArgumentException,
                        // which the catch below shows.
                        string s1 = stackOrders.ElementAt(recordIndexOrders).Rows[0][name].ToString();
                        string s2 = value;
                        if (s1 != s2)
                        {
                            // Drops the snapshots newer than the current one, which redo alone
                            // could reach, so the new edit becomes the newest state.
                            while (recordIndexOrders > 0)
                            {
                                stackOrders.Pop();
                                recordIndexOrders--;
                            }
                            DataTable changes = new DataTable();
                            // Clone copies only the schema, so the snapshot starts empty and gets
                            // just the imported rows.
                            changes = formOrders.dataSet1.ORDERS.Clone();
                            DataRow[] rows;
                            // Same key filter as UndoRedoOrdes, written here with literal single
                            // quotes.
                            if (!string.IsNullOrEmpty(dataRowView["OR_ORDER_NR"].ToString()))
                            {
                                rows = formOrders.dataSet1.ORDERS.Select("OR_KEY='" + dataRowView["OR_KEY"].ToString() + "' AND OR_ORDER_NR = '" + dataRowView["OR_ORDER_NR"].ToString() + "'");
                            }
                            else
                            {
                                rows = formOrders.dataSet1.ORDERS.Select("OR_KEY='" + dataRowView["OR_KEY"].ToString() + "'");
                            }

                            // The loop writes the new value into the first matched live row and
                            // imports each row, so the pushed snapshot already holds the edited
                            // value.
                            foreach (DataRow row in rows)
                            {
                                rows[0][name] = value;
                                changes.ImportRow(row);
                            }
                            // The new snapshot goes on top at index 0, and an Orders step is added
                            // so Undo can dispatch to it.
                            stackOrders.Push(changes);
                            DataStack dataStack = new DataStack();
                            dataStack.TypeStack = TypeStack.Orders;
                            dataStack.Stack = stackOrders;
                            stackUndo.Add(dataStack);
                        }
                    }
                }
                // Refreshed again so the flags account for the snapshot just pushed.
                UpdateBtnStatusOrders();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region OrPositions
        /// <summary>
        /// Same name handling as Control_Leave_Orders, feeding the position history.
        /// </summary>
        private static void Control_Leave_OrPositions(object sender, EventArgs e)
        {
            TextLeaveOrPositions(((System.Windows.Forms.TextBox)sender).Name.Replace("text", "").ToString(), ((System.Windows.Forms.TextBox)sender).Text);
        }
        /// <summary>
        /// Same as Control_Leave_OrPositions, for TextBoxButton controls.
        /// </summary>
        private static void Control_Leave_txt_button_OrPositions(object sender, EventArgs e)
        {
            TextLeaveOrPositions(((TextBoxButton)sender).Name.Replace("text", "").ToString(), ((TextBoxButton)sender).Text);
        }
        /// <summary>
        /// Records a position-field edit using the order's key and the position binding source's
        /// Position; it needs both a current order and a current position. The listed names, two of
        /// them OR_ columns, are never recorded.
        /// </summary>
        private static void TextLeaveOrPositions(string name, string value)
        {
            // změna dat po vazbě na databindingSource
            try
            {
                if (name == "OP_MEMO_CUST" || name == "OP_MEMO_PROD" || name == "OR_SKONTO" || name == "OR_SKONTO_CONDT")
                    return;

                // Runs before the flag test so the flags stay current during a restore.
                UpdateBtnPositionsStatus();
                if (undoRedoOrPositions)
                {
                    return;
                }

                // The current order's OR_KEY selects the positions that go into the new snapshot.
                DataRowView dataRowView = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (dataRowView == null) { return; }
                DataRowView dataRowViewOrPositions = (DataRowView)formOrders.oRPOSITIONSBindingSource.Current;
                if (dataRowViewOrPositions != null)
                {
                    if (stackOrPositions.Count > 0)
                    {
                        // The snapshot row is chosen by the binding source's Position, so snapshot
                        // rows must be in the binding source's order; a Position beyond the
                        // snapshot rows throws IndexOutOfRangeException, shown by the catch.
                        string s1 = stackOrPositions.ElementAt(recordIndexOrPositions).Rows[formOrders.oRPOSITIONSBindingSource.Position][name].ToString();
                        string s2 = value;
                        if (s1 != s2)
                        {
                            // Pops the redo side before recording, leaving index 0.
                            while (recordIndexOrPositions > 0)
                            {
                                stackOrPositions.Pop();
                                recordIndexOrPositions--;
                            }
                            DataTable changes = new DataTable();
                            changes = formOrders.dataSet1.ORPOSITIONS.Clone();
                            // Selects the current order's positions by OP_OR_KEY, with literal
                            // single quotes.
                            DataRow[] rows = formOrders.dataSet1.ORPOSITIONS.Select("OP_OR_KEY='" + dataRowView["OR_KEY"].ToString() + "'");

                            int rowindex = 0;
                            foreach (DataRow row in rows)
                            {
                                // Writes the new value into the selected row at the binding
                                // source's Position, so the pushed snapshot holds it.
                                rows[formOrders.oRPOSITIONSBindingSource.Position][name] = value;
                                changes.ImportRow(row);
                                rowindex++;
                            }

                            // New newest snapshot plus a matching OrPositions step for Undo.
                            stackOrPositions.Push(changes);
                            DataStack dataStack = new DataStack();
                            dataStack.TypeStack = TypeStack.OrPositions;
                            dataStack.Stack = stackOrPositions;
                            stackUndo.Add(dataStack);
                        }
                    }
                }
                UpdateBtnPositionsStatus();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region OrElements
        /// <summary>
        /// Same name handling as Control_Leave_Orders, feeding the element history.
        /// </summary>
        private static void Control_Leave_OrElements(object sender, EventArgs e)
        {
            TextLeaveOrElements(((System.Windows.Forms.TextBox)sender).Name.Replace("text", "").ToString(), ((System.Windows.Forms.TextBox)sender).Text);
        }
        /// <summary>
        /// Same as Control_Leave_OrElements, for TextBoxButton controls.
        /// </summary>
        private static void Control_Leave_txt_button_OrElements(object sender, EventArgs e)
        {
            TextLeaveOrElements(((TextBoxButton)sender).Name.Replace("text", "").ToString(), ((TextBoxButton)sender).Text);
        }
        /// <summary>
        /// Records an element-field edit using the element binding source's Position, with the same
        /// filter and sort that UndoRedoOrElements uses. This method has no try block, so an
        /// exception from a missing column or out-of-range row reaches the Leave event's caller.
        /// </summary>
        private static void TextLeaveOrElements(string name, string value)
        {
            // změna dat po vazbě na databindingSource
            UpdateBtnOrElementsStatus();
            if (undoRedoOrElements)
            {
                return;
            }

            // A current order is required even though its row is not read further below.
            DataRowView dataRowView = (DataRowView)formOrders.oRDERSBindingSource.Current;
            if (dataRowView == null) { return; }

            // The current element supplies OE_OR_KEY for the row selection.
            DataRowView dataRowViewOrElements = (DataRowView)formOrders.oRELEMENTSBindingSource.Current;
            if (dataRowViewOrElements == null) { return; }

            if (stackOrElements.Count > 0)
            {
                // Compares with the snapshot row at the binding source's Position, assuming
                // snapshot rows follow the sorted element order.
                string s1 = stackOrElements.ElementAt(recordIndexOrElements).Rows[formOrders.oRELEMENTSBindingSource.Position][name].ToString();
                string s2 = value;
                if (s1 != s2)
                {
                    // Pops the newer snapshots so this edit becomes the newest state.
                    while (recordIndexOrElements > 0)
                    {
                        stackOrElements.Pop();
                        recordIndexOrElements--;
                    }
                    DataTable changes = new DataTable();
                    changes = formOrders.dataSet1.ORELEMENTS.Clone();
                    // Same filter and sort as UndoRedoOrElements, so the snapshot rows line up
                    // with the restore's pairing.
                    DataRow[] rows = formOrders.dataSet1.ORELEMENTS.Select("OE_OR_KEY=" + dataRowViewOrElements["OE_OR_KEY"].ToString().Quoted(), "OE_POS_KEY, OE_IDX, OE_EL_ID ASC ");

                    int rowindex = 0;
                    foreach (DataRow row in rows)
                    {
                        // Writes the new value into the row at Position among the sorted rows
                        // before importing.
                        rows[formOrders.oRELEMENTSBindingSource.Position][name] = value;
                        changes.ImportRow(row);
                        rowindex++;
                    }
                    // New newest snapshot plus an OrElements step for Undo.
                    stackOrElements.Push(changes);
                    DataStack dataStack = new DataStack();
                    dataStack.TypeStack = TypeStack.OrElements;
                    dataStack.Stack = stackOrElements;
                    stackUndo.Add(dataStack);
                }
            }
            UpdateBtnOrElementsStatus();
        }
        #endregion
        #endregion

        #region FillStack
        /// <summary>
        /// Seeds the position history with one grid snapshot only when the history is empty, so
        /// later calls keep existing snapshots. No step is added to stackUndo: the seed is the base
        /// state undo returns to. A grid with no rows or no current cell leaves the stack empty,
        /// which keeps the position recorders from recording.
        /// </summary>
        public static void FillStackOrPositions(FormOrders formOrders)
        {
            // pri vstupu do formu
            if (GetUseUndo())
            {
                if (stackOrPositions.Count == 0)
                {
                    recordIndexOrPositions = 0;
                    stackOrPositions.Clear();
                    // A current cell is required because ORPOSITIONS_CellValidated later reads
                    // CurrentCell's row and column.
                    if (formOrders.dgvORPOSITIONS.RowCount > 0 && formOrders.dgvORPOSITIONS.CurrentCell != null)
                    {
                        stackOrPositions.Push(UndoSupport.GetDataTableFromDGV(formOrders.dgvORPOSITIONS));
                    }
                    UpdateBtnPositionsStatus();
                }
            }
        }
        /// <summary>
        /// Seeds the element history in the same way, only when it is empty and the element grid
        /// has rows and a current cell.
        /// </summary>
        public static void FillStackOrElements(FormOrders formOrders)
        {
            // pri vstupu do formu
            if (GetUseUndo())
            {
                if (stackOrElements.Count == 0)
                {
                    recordIndexOrElements = 0;
                    stackOrElements.Clear();
                    if (formOrders.dgvORELEMENTS.RowCount > 0 && formOrders.dgvORELEMENTS.CurrentCell != null)
                    {
                        stackOrElements.Push(UndoSupport.GetDataTableFromDGV(formOrders.dgvORELEMENTS));
                    }
                    UpdateBtnOrElementsStatus();
                }
            }
        }
        /// <summary>
        /// Unlike the other two seeders, this always clears and reseeds, and it also adds an
        /// OrElemExtraMat step to stackUndo for the seed snapshot.
        /// </summary>
        public static void FillStackOrElemExtraMat(FormOrders formOrders)
        {
            // pri vstupu do formu
            if (GetUseUndo())
            {
                recordIndexOrElemExtraMat = 0;
                stackOrElemExtraMat.Clear();
                // With no rows or no current cell the stack stays empty and
                // ORELEMEXTRAMAT_CellValidated records nothing.
                if (formOrders.dgvORELEMEXTRAMAT.RowCount > 0 && formOrders.dgvORELEMEXTRAMAT.CurrentCell != null)
                {
                    stackOrElemExtraMat.Push(UndoSupport.GetDataTableFromDGV(formOrders.dgvORELEMEXTRAMAT));
                    DataStack dataStackOrElemExtraMat = new DataStack();
                    dataStackOrElemExtraMat.TypeStack = TypeStack.OrElemExtraMat;
                    dataStackOrElemExtraMat.Stack = stackOrElemExtraMat;
                    stackUndo.Add(dataStackOrElemExtraMat);

                }
                UpdateBtnOrElemExtraMatStatus();
            }
        }

        /// <summary>
        /// Compares the current cell's value with the same row and column of the snapshot at the
        /// current index; on a difference it pops newer snapshots, pushes a full grid snapshot and
        /// adds a step. Example: the snapshot holds 5, the cell now shows 7, so a new snapshot is
        /// pushed at index 0. A cell whose Value is null is not compared.
        /// </summary>
        public static void ORPOSITIONS_CellValidated(FormOrders formOrders)
        {
            if (GetUseUndo())
            {
                UpdateBtnPositionsStatus();
                // During a restore the flags are refreshed but nothing is recorded.
                if (undoRedoOrPositions)
                {
                    return;
                }

                if (stackOrPositions.Count > 0)
                {
                    int rowindex = formOrders.dgvORPOSITIONS.CurrentCell.RowIndex;
                    // Row and column are matched by grid index, which lines up because
                    // GetDataTableFromDGV builds snapshot columns and rows in grid order.
                    int columnindex = formOrders.dgvORPOSITIONS.CurrentCell.ColumnIndex;

                    if (formOrders.dgvORPOSITIONS.Rows[rowindex].Cells[columnindex].Value != null)
                    {
                        string s1 = formOrders.dgvORPOSITIONS.Rows[rowindex].Cells[columnindex].Value.ToString();
                        // Both sides are compared as strings, since the snapshot columns are
                        // strings and the cell value is converted with ToString.
                        string s2 = stackOrPositions.ElementAt(recordIndexOrPositions).Rows[rowindex][columnindex].ToString();
                        if (s1 != s2)
                        {
                            while (recordIndexOrPositions > 0)
                            {
                                stackOrPositions.Pop();
                                recordIndexOrPositions--;
                            }
                            // The whole grid is captured, not just the edited cell.
                            stackOrPositions.Push(UndoSupport.GetDataTableFromDGV(formOrders.dgvORPOSITIONS));
                            DataStack dataStack = new DataStack();
                            dataStack.TypeStack = TypeStack.OrPositions;
                            dataStack.Stack = stackOrPositions;
                            stackUndo.Add(dataStack);
                        }
                    }
                }
                UpdateBtnPositionsStatus();
            }
        }
        /// <summary>
        /// This records an extra-material cell edit. Nothing is recorded while the stack is empty.
        /// </summary>
        public static void ORELEMEXTRAMAT_CellValidated(FormOrders formOrders)
        {
            // Same compare-and-push scheme as ORPOSITIONS_CellValidated, for the extra-material
            // grid.
            if (GetUseUndo())
            {
                UpdateBtnOrElemExtraMatStatus();
                // A restore in progress is not recorded; the flags are still refreshed.
                if (undoRedoOrElemExtraMat)
                {
                    return;
                }
                if (stackOrElemExtraMat.Count == 0)
                {
                    return;
                }

                int rowindex = formOrders.dgvORELEMEXTRAMAT.CurrentCell.RowIndex;
                int columnindex = formOrders.dgvORELEMEXTRAMAT.CurrentCell.ColumnIndex;

                if (formOrders.dgvORELEMEXTRAMAT.Rows[rowindex].Cells[columnindex].Value != null)
                {
                    string s1 = formOrders.dgvORELEMEXTRAMAT.Rows[rowindex].Cells[columnindex].Value.ToString();
                    // Snapshot column index follows grid column order, the same order
                    // GetDataTableFromDGV uses.
                    string s2 = stackOrElemExtraMat.ElementAt(recordIndexOrElemExtraMat).Rows[rowindex][columnindex].ToString();
                    if (s1 != s2)
                    {
                        while (recordIndexOrElemExtraMat > 0)
                        {
                            stackOrElemExtraMat.Pop();
                            recordIndexOrElemExtraMat--;
                        }
                        // Pushes a full grid snapshot as the new newest state, after the newer
                        // snapshots were popped.
                        stackOrElemExtraMat.Push(UndoSupport.GetDataTableFromDGV(formOrders.dgvORELEMEXTRAMAT));
                        DataStack dataStack = new DataStack();
                        dataStack.TypeStack = TypeStack.OrElemExtraMat;
                        dataStack.Stack = stackOrElemExtraMat;
                        stackUndo.Add(dataStack);
                    }
                }
                UpdateBtnOrElemExtraMatStatus();
            }
        }

        /// <summary>
        /// Same compare-and-push scheme for the element grid; here the final flag refresh runs only
        /// when the stack was non-empty.
        /// </summary>
        public static void ORELEMENTS_CellValidated(FormOrders formOrders)
        {
            if (GetUseUndo())
            {
                UpdateBtnOrElementsStatus();
                if (undoRedoOrElements)
                {
                    return;
                }

                if (stackOrElements.Count > 0)
                {
                    int rowindex = formOrders.dgvORELEMENTS.CurrentCell.RowIndex;
                    int columnindex = formOrders.dgvORELEMENTS.CurrentCell.ColumnIndex;
                    
                    // A null cell value is not compared, so clearing a cell to null is not
                    // recorded here.
                    if (formOrders.dgvORELEMENTS.Rows[rowindex].Cells[columnindex].Value != null)
                    {
                        string s1 = formOrders.dgvORELEMENTS.Rows[rowindex].Cells[columnindex].Value.ToString();
                        string s2 = stackOrElements.ElementAt(recordIndexOrElements).Rows[rowindex][columnindex].ToString();
                        if (s1 != s2)
                        {
                            while (recordIndexOrElements > 0)
                            {
                                stackOrElements.Pop();
                                recordIndexOrElements--;
                            }
                            // Full grid snapshot becomes the newest element state, with a matching
                            // step for Undo.
                            stackOrElements.Push(UndoSupport.GetDataTableFromDGV(formOrders.dgvORELEMENTS));
                            DataStack dataStack = new DataStack();
                            dataStack.TypeStack = TypeStack.OrElements;
                            dataStack.Stack = stackOrElements;
                            stackUndo.Add(dataStack);
                        }
                    }
                    UpdateBtnOrElementsStatus();
                }
            }
        }
        #endregion

        #region BindingSource_Events
        /// <summary>
        /// When the current order changes, both step lists are cleared and the order, position and
        /// element histories are reseeded from the new order; the extra-material history is left as
        /// it is. If no order is current, only the step lists are cleared.
        /// </summary>
        public static void ORDERSBindingSource_PositionChanged(FormOrders formOrders)
        {
            // pri posunu v zaznamech
            if (GetUseUndo())
            {
                stackUndo.Clear();
                stackRedo.Clear();
                // The new current order supplies the keys for the order snapshot.
                DataRowView dataRowView = (DataRowView)formOrders.oRDERSBindingSource.Current;
                if (dataRowView != null)
                {
                    recordIndexOrders = 0;
                    stackOrders.Clear();
                    // Clone gives the schema only; the matched rows are imported below as the base
                    // snapshot at index 0.
                    DataTable changes = new DataTable();
                    changes = formOrders.dataSet1.ORDERS.Clone();
                    DataRow[] rows;
                    // Same key filter as TextLeaveOrders, so later comparisons read row 0 of a
                    // snapshot built the same way.
                    if (!string.IsNullOrEmpty(dataRowView["OR_ORDER_NR"].ToString()))
                    {
                        rows = formOrders.dataSet1.ORDERS.Select("OR_KEY='" + dataRowView["OR_KEY"].ToString() + "' AND OR_ORDER_NR = '" + dataRowView["OR_ORDER_NR"].ToString() + "'");
                    }
                    else
                    {
                        rows = formOrders.dataSet1.ORDERS.Select("OR_KEY='" + dataRowView["OR_KEY"].ToString() + "'");
                    }

                    foreach (DataRow row in rows)
                    {
                        changes.ImportRow(row);
                    }
                    stackOrders.Push(changes);
                    #region OrPositions
                    recordIndexOrPositions = 0;
                    stackOrPositions.Clear();
                    // Needs more than one grid row, unlike FillStackOrPositions, which needs one.
                    if (formOrders.dgvORPOSITIONS.RowCount > 1 && formOrders.dgvORPOSITIONS.CurrentCell != null)
                    {
                        stackOrPositions.Push(GetDataTableFromDGV(formOrders.dgvORPOSITIONS));
                    }
                    UpdateBtnPositionsStatus();
                    #endregion OrPositions
                    #region OrElements
                    // Element history is reset the same way and seeded from the element grid under
                    // the same row and current-cell test.
                    recordIndexOrElements = 0;
                    stackOrElements.Clear();
                    if (formOrders.dgvORELEMENTS.RowCount > 1 && formOrders.dgvORELEMENTS.CurrentCell != null)
                    {
                        stackOrElements.Push(GetDataTableFromDGV(formOrders.dgvORELEMENTS));
                    }
                    UpdateBtnOrElementsStatus();
                    #endregion OrElements
                    // Order flags are refreshed last, once the order stack holds its single base
                    // snapshot.
                    UpdateBtnStatusOrders();
                }
            }
        }
        #endregion

        #region Pomocne
        /// <summary>
        /// Gate for the whole mechanism. It returns false, so each public method that tests it does
        /// nothing past the test; SetEventHandlerForText still stores its form first.
        /// </summary>
        private static bool GetUseUndo()
        {
            return false;
        }
        /// <summary>
        /// Undo is allowed unless the index is at the oldest snapshot (Count-1); redo is allowed
        /// unless it is at the newest (0). Example: three snapshots at index 0 give undo on and
        /// redo off, and at index 2 undo off and redo on. With an empty stack Count-1 is -1, so
        /// undo reads as enabled, but Undo also requires a non-empty stack.
        /// </summary>
        private static void UpdateBtnStatusOrders()
        {
            if (recordIndexOrders == stackOrders.Count - 1)
            {
                undoEnabledOrders = false;
            }
            else
            {
                undoEnabledOrders = true;
            }
            if (recordIndexOrders == 0)
            {
                redoEnabledOrders = false;
            }
            else
            {
                redoEnabledOrders = true;
            }
        }
        /// <summary>
        /// Same rule for the position history.
        /// </summary>
        private static void UpdateBtnPositionsStatus()
        {
            if (recordIndexOrPositions == stackOrPositions.Count - 1)
            {
                undoEnabledOrPositions = false;
            }
            else
            {
                undoEnabledOrPositions = true;
            }
            if (recordIndexOrPositions == 0)
            {
                redoEnabledOrPositions = false;
            }
            else
            {
                redoEnabledOrPositions = true;
            }
        }
        /// <summary>
        /// Same rule for the element history.
        /// </summary>
        private static void UpdateBtnOrElementsStatus()
        {
            if (recordIndexOrElements == stackOrElements.Count - 1)
            {
                undoEnabledOrElements = false;
            }
            else
            {
                undoEnabledOrElements = true;
            }
            if (recordIndexOrElements == 0)
            {
                redoEnabledOrElements = false;
            }
            else
            {
                redoEnabledOrElements = true;
            }

        }
        /// <summary>
        /// Same rule for the extra-material history.
        /// </summary>
        private static void UpdateBtnOrElemExtraMatStatus()
        {
            if (recordIndexOrElemExtraMat == stackOrElemExtraMat.Count - 1)
            {
                undoEnabledOrElemExtraMat = false;
            }
            else
            {
                undoEnabledOrElemExtraMat = true;
            }
            if (recordIndexOrElemExtraMat == 0)
            {
                redoEnabledOrElemExtraMat = false;
            }
            else
            {
                redoEnabledOrElemExtraMat = true;
            }
        }

        #endregion
    

    }
}
