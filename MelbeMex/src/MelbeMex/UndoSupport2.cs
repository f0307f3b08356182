/*
 * Keeps a field-level undo/redo history for the order editing form, covering four tables: orders,
 * positions, elements and extra element materials. Editors' Leave events and grid CellValidating
 * events snapshot the bound current row before and after a change and append the snapshots to an
 * undo list. Undo and Redo move entries between the undo and redo lists and write the chosen
 * snapshot back into the matching rows of the form's dataset. All recording and replay is gated by
 * GetUseUndo, and the Leave handlers read the form from a static field, so SetEventHandlerForText
 * must run first.
 */
namespace MelbeMex
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using VelraLin;

    /// <summary>
    /// Static undo manager; all state lives in static fields, so there is one shared history for
    /// the whole process rather than one per form instance.
    /// </summary>
    public static class UndoSupport2
    {
        /// <summary>
        /// Undo history used as a stack whose top is the last element; each entry is a detached row
        /// snapshot tagged with the table it belongs to.
        /// </summary>
        private static List<Stack2> stackUndo = new List<Stack2>();
        /// <summary>
        /// Entries taken off the undo list by Undo, replayed by Redo from the last element
        /// backwards.
        /// </summary>
        private static List<Stack2> stackRedo = new List<Stack2>();
        /// <summary>
        /// Form whose binding sources the Leave handlers read; set by SetEventHandlerForText, while
        /// Undo, Redo and the CellValidating methods use the form passed to them instead.
        /// </summary>
        private static FormOrders formOrders = null;

        /// <summary>
        /// Empties both histories, but only when undo is switched on through GetUseUndo; otherwise
        /// the lists are left as they are.
        /// </summary>
        public static void Clear()
        {
            if (GetUseUndo())
            {
                stackUndo.Clear();
                stackRedo.Clear();
            }
        }

        /// <summary>
        /// One history entry: which table the snapshot came from and a DataRowView over a detached
        /// copy of that row made by GetCopyOfRowView.
        /// </summary>
        private class Stack2
        {
            public MelbeMex.UndoSupport2.TypeStack TypeStack { get; set; }

            public DataRowView DataRowView { get; set; }
        }

        /// <summary>
        /// Master switch checked by Clear, Undo, Redo, the handler registration and the grid
        /// validators; it returns false, so each guarded branch is skipped.
        /// </summary>
        private static Boolean GetUseUndo() => false;

        /// <summary>
        /// Steps one entry back: the top entry moves to the redo list and the entry now on top is
        /// written back into the dataset row it was taken from.
        /// </summary>
        public static void Undo(FormOrders formOrders)
        {
            // At least two entries are needed, because the top is removed first and the new top
            // must still exist to be applied; with one entry nothing happens.
            if (GetUseUndo() && stackUndo.Count > 1)
            {
                // Worked case: after one edit the list holds [baseline, edited]; the edited
                // snapshot moves to redo and the baseline becomes the top that is applied below.
                stackRedo.Add(stackUndo[stackUndo.Count - 1]);
                stackUndo.RemoveAt(stackUndo.Count - 1);
                // The tag of the new top picks the table; each branch repeats the same steps: find
                // matching rows, lift read-only, copy values, restore read-only, accept changes.
                if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.Orders)
                {
                    // Applying needs a current row in the orders binding source; without one the
                    // method returns and nothing is written.
                    DataRowView beginning = (DataRowView)formOrders.oRDERSBindingSource.Current;
                    if (beginning == null)
                        return;
                    // Snapshot to restore; its values come from a detached table, so later edits
                    // to the live dataset have not altered it.
                    DataRowView before = stackUndo[stackUndo.Count - 1].DataRowView;
                    string text = string.Empty;
                    // Rows are matched by OR_KEY alone when the snapshot's order number is empty
                    // (DBNull also gives an empty string here), otherwise by OR_KEY and
                    // OR_ORDER_NR together.
                    if (!string.IsNullOrEmpty(before["OR_ORDER_NR"].ToString()))
                        text = "OR_KEY=" + before["OR_KEY"].ToString().Quoted() + " " + "AND OR_ORDER_NR = " + before["OR_ORDER_NR"].ToString().Quoted();
                    else
                        text = "OR_KEY=" + before["OR_KEY"].ToString().Quoted();
                    // Names of columns that were read-only, remembered so exactly those columns
                    // get the flag back after the copy.
                    List<string> rowsColumnName = new List<string>();
                    foreach (DataColumn dataColumn in formOrders.dataSet1.ORDERS.Columns)
                    {
                        if (dataColumn.ReadOnly)
                        {
                            rowsColumnName.Add(item: dataColumn.ColumnName);
                            dataColumn.ReadOnly = false;
                        }
                    }
                    // Setting a read-only column on an existing row throws, which is why the flags
                    // were cleared first; every row matching the filter receives the whole
                    // snapshot's values.
                    foreach (DataRow row in formOrders.dataSet1.ORDERS.Select(text))
                        row.ItemArray = before.Row.ItemArray;
                    // Restores the read-only flag on the recorded columns only, leaving columns
                    // that were writable before untouched.
                    foreach (DataColumn dataColumn in formOrders.dataSet1.ORDERS.Columns)
                    {
                        if (rowsColumnName.Contains(dataColumn.ColumnName))
                            dataColumn.ReadOnly = true;
                    }
                    // Marks the restored values as unchanged, so the dataset does not report them
                    // as pending edits.
                    formOrders.dataSet1.ORDERS.AcceptChanges();
                }
                else
                {
                    // Positions are matched by the pair OP_OR_KEY and OP_POS_KEY taken from the
                    // snapshot.
                    if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.OrPositions)
                    {
                        DataRowView beginning;
                        if ((beginning = (DataRowView)formOrders.oRPOSITIONSBindingSource.Current) == null)
                            return;
                        DataRowView before = stackUndo[stackUndo.Count - 1].DataRowView;
                        List<string> rowsColumnName = new List<string>();
                        foreach (DataColumn dataColumn in formOrders.dataSet1.ORPOSITIONS.Columns)
                        {
                            if (dataColumn.ReadOnly)
                            {
                                rowsColumnName.Add(item: dataColumn.ColumnName);
                                dataColumn.ReadOnly = false;
                            }
                        }
                        // The filter combines the order key and position key of the snapshot; if
                        // several rows match, each is overwritten with the same values.
                        foreach (DataRow row in formOrders.dataSet1.ORPOSITIONS.Select(" OP_OR_KEY=" + before["OP_OR_KEY"].ToString().Quoted() + " AND " + " OP_POS_KEY=" + before["OP_POS_KEY"].ToString().Quoted()))
                            row.ItemArray = before.Row.ItemArray;
                        foreach (DataColumn dataColumn in formOrders.dataSet1.ORPOSITIONS.Columns)
                        {
                            if (rowsColumnName.Contains(dataColumn.ColumnName))
                                dataColumn.ReadOnly = true;
                        }
                        formOrders.dataSet1.ORPOSITIONS.AcceptChanges();
                    }
                    else
                    {
                        // Elements are matched by OE_OR_KEY and OE_EL_ID; the sort argument only
                        // orders the matched rows and does not change which ones are written.
                        if (stackUndo[stackUndo.Count - 1].TypeStack == TypeStack.OrElements)
                        {
                            DataRowView beginning;
                            if ((beginning = (DataRowView)formOrders.oRELEMENTSBindingSource.Current) == null)
                                return;
                            DataRowView before = stackUndo[stackUndo.Count - 1].DataRowView;
                            List<string> rowsColumnName = new List<string>();
                            foreach (DataColumn dataColumn in formOrders.dataSet1.ORELEMENTS.Columns)
                            {
                                if (dataColumn.ReadOnly)
                                {
                                    rowsColumnName.Add(item: dataColumn.ColumnName);
                                    dataColumn.ReadOnly = false;
                                }
                            }
                            // Every matched element row takes the full value array of the
                            // snapshot, including its key columns.
                            foreach (DataRow row in formOrders.dataSet1.ORELEMENTS.Select("OE_OR_KEY=" + before["OE_OR_KEY"].ToString().Quoted() + " AND OE_EL_ID=" + before["OE_EL_ID"].ToString().Quoted(), "OE_POS_KEY, OE_IDX, OE_EL_ID ASC "))
                                row.ItemArray = before.Row.ItemArray;
                            foreach (DataColumn dataColumn in formOrders.dataSet1.ORELEMENTS.Columns)
                            {
                                if (rowsColumnName.Contains(dataColumn.ColumnName))
                                    dataColumn.ReadOnly = true;
                            }
                            formOrders.dataSet1.ORELEMENTS.AcceptChanges();
                        }
                        else
                        {
                            // Any tag other than the four known ones ends the method here after
                            // the top entry has already moved to the redo list.
                            if (stackUndo[stackUndo.Count - 1].TypeStack != TypeStack.OrElemExtraMat)
                                return;
                            DataRowView beginning;
                            if ((beginning = (DataRowView)formOrders.bsOrElemExtraMat.Current) == null)
                                return;
                            DataRowView before = stackUndo[stackUndo.Count - 1].DataRowView;
                            List<string> rowsColumnName = new List<string>();
                            foreach (DataColumn dataColumn in formOrders.dataSet1.ORELEMEXTRAMAT.Columns)
                            {
                                if (dataColumn.ReadOnly)
                                {
                                    rowsColumnName.Add(item: dataColumn.ColumnName);
                                    dataColumn.ReadOnly = false;
                                }
                            }
                            // Extra material rows are matched by OEEM_IDX alone.
                            foreach (DataRow row in formOrders.dataSet1.ORELEMEXTRAMAT.Select("OEEM_IDX=" + before["OEEM_IDX"].ToString().Quoted()))
                                row.ItemArray = before.Row.ItemArray;
                            foreach (DataColumn dataColumn in formOrders.dataSet1.ORELEMEXTRAMAT.Columns)
                            {
                                if (rowsColumnName.Contains(dataColumn.ColumnName))
                                    dataColumn.ReadOnly = true;
                            }
                            formOrders.dataSet1.ORELEMEXTRAMAT.AcceptChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replays the most recently undone entry: it goes back onto the undo list, then its
        /// snapshot is written into the dataset the same way Undo writes one.
        /// </summary>
        public static void Redo(FormOrders formOrders)
        {
            if (GetUseUndo() && stackRedo.Count > 0)
            {
                // The entry is copied onto the undo list before applying, so a later Undo can step
                // back over it again.
                stackUndo.Add(stackRedo[stackRedo.Count - 1]);
                // The redo entry itself, not the undo top, is applied here, because it holds the
                // state that Undo stepped away from.
                if (stackRedo[stackRedo.Count - 1].TypeStack == TypeStack.Orders)
                {
                    DataRowView beginning = (DataRowView)formOrders.oRDERSBindingSource.Current;
                    if (beginning == null)
                        return;
                    // Same key filter as in Undo: order number is used only when the snapshot has
                    // a non-empty one.
                    DataRowView after = stackRedo[stackRedo.Count - 1].DataRowView;
                    string text = string.Empty;
                    if (!string.IsNullOrEmpty(after["OR_ORDER_NR"].ToString()))
                        text = "OR_KEY=" + after["OR_KEY"].ToString().Quoted() + " " + "AND OR_ORDER_NR = " + after["OR_ORDER_NR"].ToString().Quoted();
                    else
                        text = "OR_KEY=" + after["OR_KEY"].ToString().Quoted();
                    List<string> rowsColumnName = new List<string>();
                    foreach (DataColumn dataColumn in formOrders.dataSet1.ORDERS.Columns)
                    {
                        if (dataColumn.ReadOnly)
                        {
                            rowsColumnName.Add(item: dataColumn.ColumnName);
                            dataColumn.ReadOnly = false;
                        }
                    }
                    foreach (DataRow row in formOrders.dataSet1.ORDERS.Select(text))
                        row.ItemArray = after.Row.ItemArray;
                    foreach (DataColumn dataColumn in formOrders.dataSet1.ORDERS.Columns)
                    {
                        if (rowsColumnName.Contains(dataColumn.ColumnName))
                            dataColumn.ReadOnly = true;
                    }
                    formOrders.dataSet1.ORDERS.AcceptChanges();
                }
                else
                {
                    if (stackRedo[stackRedo.Count - 1].TypeStack == TypeStack.OrPositions)
                    {
                        DataRowView beginning;
                        if ((beginning = (DataRowView)formOrders.oRPOSITIONSBindingSource.Current) == null)
                            return;
                        DataRowView after = stackRedo[stackRedo.Count - 1].DataRowView;
                        List<string> rowsColumnName = new List<string>();
                        foreach (DataColumn dataColumn in formOrders.dataSet1.ORPOSITIONS.Columns)
                        {
                            if (dataColumn.ReadOnly)
                            {
                                rowsColumnName.Add(item: dataColumn.ColumnName);
                                dataColumn.ReadOnly = false;
                            }
                        }
                        // Position rows are matched by order key and position key, as in Undo.
                        foreach (DataRow row in formOrders.dataSet1.ORPOSITIONS.Select("OP_OR_KEY=" + after["OP_OR_KEY"].ToString().Quoted() + " AND  OP_POS_KEY=" + after["OP_POS_KEY"].ToString().Quoted()))
                            row.ItemArray = after.Row.ItemArray;
                        foreach (DataColumn dataColumn in formOrders.dataSet1.ORPOSITIONS.Columns)
                        {
                            if (rowsColumnName.Contains(dataColumn.ColumnName))
                                dataColumn.ReadOnly = true;
                        }
                        formOrders.dataSet1.ORPOSITIONS.AcceptChanges();
                    }
                    else
                    {
                        if (stackRedo[stackRedo.Count - 1].TypeStack == TypeStack.OrElements)
                        {
                            DataRowView beginning;
                            if ((beginning = (DataRowView)formOrders.oRELEMENTSBindingSource.Current) == null)
                                return;
                            DataRowView after = stackRedo[stackRedo.Count - 1].DataRowView;
                            List<string> rowsColumnName = new List<string>();
                            foreach (DataColumn dataColumn in formOrders.dataSet1.ORELEMENTS.Columns)
                            {
                                if (dataColumn.ReadOnly)
                                {
                                    rowsColumnName.Add(item: dataColumn.ColumnName);
                                    dataColumn.ReadOnly = false;
                                }
                            }
                            // Element rows are matched by order key and element id, as in Undo.
                            foreach (DataRow row in formOrders.dataSet1.ORELEMENTS.Select("OE_OR_KEY=" + after["OE_OR_KEY"].ToString().Quoted() + " AND OE_EL_ID=" + after["OE_EL_ID"].ToString().Quoted(), "OE_POS_KEY, OE_IDX, OE_EL_ID ASC "))
                                row.ItemArray = after.Row.ItemArray;
                            foreach (DataColumn dataColumn in formOrders.dataSet1.ORELEMENTS.Columns)
                            {
                                if (rowsColumnName.Contains(dataColumn.ColumnName))
                                    dataColumn.ReadOnly = true;
                            }
                        }
                        else if (stackRedo[stackRedo.Count - 1].TypeStack == TypeStack.OrElemExtraMat)
                        {
                            DataRowView beginning;
                            if ((beginning = (DataRowView)formOrders.bsOrElemExtraMat.Current) == null)
                                return;
                            DataRowView after = stackRedo[stackRedo.Count - 1].DataRowView;
                            List<string> rowsColumnName = new List<string>();
                            foreach (DataColumn dataColumn in formOrders.dataSet1.ORELEMEXTRAMAT.Columns)
                            {
                                if (dataColumn.ReadOnly)
                                {
                                    rowsColumnName.Add(item: dataColumn.ColumnName);
                                    dataColumn.ReadOnly = false;
                                }
                            }
                            foreach (DataRow row in formOrders.dataSet1.ORELEMEXTRAMAT.Select("OEEM_IDX=" + after["OEEM_IDX"].ToString().Quoted()))
                                row.ItemArray = after.Row.ItemArray;
                            foreach (DataColumn dataColumn in formOrders.dataSet1.ORELEMEXTRAMAT.Columns)
                            {
                                if (rowsColumnName.Contains(dataColumn.ColumnName))
                                    dataColumn.ReadOnly = true;
                            }
                            formOrders.dataSet1.ORELEMEXTRAMAT.AcceptChanges();
                        }
                    }
                }
                // The applied entry leaves the redo list last, after it was copied onto the undo
                // list at the start.
                stackRedo.RemoveAt(stackRedo.Count - 1);
            }
        }

        /// <summary>
        /// Stores the form for the Leave handlers and, when undo is enabled, attaches Leave
        /// handlers to the direct children of each listed container; each call adds the handlers
        /// again, since += adds another subscription.
        /// </summary>
        public static void SetEventHandlerForText(FormOrders _formOrders)
        {
            // Stored before the GetUseUndo check, so the field is set even when no handlers are
            // attached.
            formOrders = _formOrders;
            if (GetUseUndo())
            {
                // The first three containers feed the orders table, panelPos feeds positions, and
                // every later container feeds elements.
                foreach (Control control in formOrders.tabOsnPodatki.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_Orders);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_Orders);
                }
                foreach (Control control in formOrders.tabProdKriSlika.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_Orders);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_Orders);
                }
                foreach (Control control in formOrders.tabPageAddData.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_Orders);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_Orders);
                }
                // Position editors use handlers that strip only "text" from the control name,
                // unlike the order handlers, which also strip "txt".
                foreach (Control control in formOrders.panelPos.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_OrPositions);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_OrPositions);
                }
                // Only direct children are visited, so editors nested in an inner panel or group
                // box of these containers get no handler unless that container is listed itself.
                foreach (Control control in formOrders.tabMaterials.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_OrElements);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_OrElements);
                }
                foreach (Control control in formOrders.gBoxOsnMat.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_OrElements);
                    // Six named material fields in this group are left without the element Leave
                    // handler for the TextBoxButton type.
                    if (control is TextBoxButton && control.Name != "textOE_ER_MAT" && control.Name != "textOE_EL_MAT" && control.Name != "textOE_EB_MAT" && control.Name != "textOE_EF_MAT" && control.Name != "textOE_MAT2_KEY" && control.Name != "textOE_MAT1_KEY")
                        control.Leave += new EventHandler(Control_Leave_txt_button_OrElements);
                }
                foreach (Control control in formOrders.gBoxRobMaterial.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_OrElements);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_OrElements);
                }
                foreach (Control control in formOrders.gBoxPovrsine.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_OrElements);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_OrElements);
                }
                foreach (Control control in formOrders.gBoxNadmere.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_OrElements);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_OrElements);
                }
                foreach (Control control in formOrders.tabAddData.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_OrElements);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_OrElements);
                }
                foreach (Control control in formOrders.tabElPicture.Controls)
                {
                    if (control is TextBox)
                        control.Leave += new EventHandler(Control_Leave_OrElements);
                    if (control is TextBoxButton)
                        control.Leave += new EventHandler(Control_Leave_txt_button_OrElements);
                }
            }
        }

        /// <summary>
        /// The control name minus every "text" and "txt" occurrence becomes the column name, e.g.
        /// "textOR_NAME" gives "OR_NAME" and "txtOR_KEY" gives "OR_KEY".
        /// </summary>
        private static void Control_Leave_Orders(object sender, EventArgs e) => UndoSupport2.TextLeaveOrders(((TextBox)sender).Name.Replace("text", "").Replace("txt", "").ToString(), ((TextBox)sender).Text);

        private static void Control_Leave_txt_button_Orders(object sender, EventArgs e) => UndoSupport2.TextLeaveOrders(((TextBoxButton)sender).Name.Replace("text", "").Replace("txt", "").ToString(), ((TextBoxButton)sender).Text);

        /// <summary>
        /// Records an order field change: if the left-field value differs from the current row's
        /// column, a baseline snapshot and an edited snapshot are appended to the undo list.
        /// </summary>
        private static void TextLeaveOrders(string dataPropertyName, string value)
        {
            // The three memo columns are never recorded.
            if (dataPropertyName == "OR_MEMO_CUST" || dataPropertyName == "OR_MEMO_PROD" || dataPropertyName == "OR_MEMO_END")
                return;
            try
            {
                DataRowView beginning;
                if ((beginning = (DataRowView)formOrders.oRDERSBindingSource.Current) == null)
                    return;
                // The row value is compared as text, so a number stored as 5 and typed as "5"
                // counts as unchanged; a name that is not a column throws and is caught below.
                if (beginning[dataPropertyName].ToString() != value)
                {
                    DataRowView copyOfRowView1 = UndoSupport2.GetCopyOfRowView(beginning);
                    // A baseline is added only while the undo list holds no orders entry at all;
                    // worked case: first edit of a field from "A" to "B" appends [row with "A",
                    // row with "B"], a second edit to "C" appends only the row with "C".
                    if (!stackUndo.Any(x => x.TypeStack == TypeStack.Orders))
                    {
                        Stack2 stack2 = new Stack2();
                        stack2.TypeStack = TypeStack.Orders;
                        stack2.DataRowView = copyOfRowView1;
                        Stack2 stack = stack2;
                        if (!stackUndo.Contains(stack))
                            stackUndo.Add(stack);
                    }
                    // The edited snapshot is a second copy, so the baseline just pushed keeps the
                    // old value.
                    DataRowView copyOfRowView2 = UndoSupport2.GetCopyOfRowView(copyOfRowView1);
                    copyOfRowView2[dataPropertyName] = value;
                    Stack2 stack1 = new Stack2();
                    stack1.TypeStack = TypeStack.Orders;
                    stack1.DataRowView = copyOfRowView2;
                    Stack2 stack3 = stack1;
                    if (!stackUndo.Contains(stack3))
                        stackUndo.Add(stack3);
                }
            }
            catch (SystemException ex)
            {
                ex.ShowErrorException();
            }
        }

        /// <summary>
        /// Strips only "text" from the name, so a name like "txtOP_X" keeps its prefix and then
        /// fails the column lookup.
        /// </summary>
        private static void Control_Leave_OrPositions(object sender, EventArgs e) => UndoSupport2.TextLeaveOrPositions(((TextBox)sender).Name.Replace("text", "").ToString(), ((TextBox)sender).Text);

        private static void Control_Leave_txt_button_OrPositions(object sender, EventArgs e) => UndoSupport2.TextLeaveOrPositions(((TextBoxButton)sender).Name.Replace("text", "").ToString(), ((TextBoxButton)sender).Text);

        /// <summary>
        /// Records a position field change through PushToOrPosition, then ends the pending edit on
        /// the positions binding source.
        /// </summary>
        private static void TextLeaveOrPositions(string dataPropertyName, string value)
        {
            // Memo columns and the two OR_SKONTO columns are never recorded from position editors.
            if (dataPropertyName == "OP_MEMO_CUST" || dataPropertyName == "OP_MEMO_PROD" || (dataPropertyName == "OR_SKONTO" || dataPropertyName == "OR_SKONTO_CONDT"))
                return;
            try
            {
                DataRowView beginning;
                if ((beginning = (DataRowView)formOrders.oRPOSITIONSBindingSource.Current) == null)
                    return;
                if (beginning[dataPropertyName].ToString() != value)
                {
                    DataRowView copyOfRowView = UndoSupport2.GetCopyOfRowView(beginning);
                    UndoSupport2.PushToOrPosition(value, dataPropertyName, copyOfRowView);
                }
                // Commits the current position edit even when no change was recorded.
                formOrders.oRPOSITIONSBindingSource.EndEdit();
            }
            catch (SystemException ex)
            {
                ex.ShowErrorException();
            }
        }

        /// <summary>
        /// Grid counterpart of TextLeaveOrPositions: compares the cell's committed value with the
        /// value being validated and records the change for the current position row.
        /// </summary>
        public static void dgvORPOSITIONS_CellValidating(
          FormOrders formOrders,
          object sender,
          DataGridViewCellValidatingEventArgs e)
        {
            if (!GetUseUndo())
                return;
            try
            {
                DataRowView beginning;
                if ((beginning = (DataRowView)formOrders.oRPOSITIONSBindingSource.Current) == null)
                    return;
                // The current cell is read from the grid rather than from the event arguments.
                int rowIndex = formOrders.dgvORPOSITIONS.CurrentCell.RowIndex;
                int columnIndex = formOrders.dgvORPOSITIONS.CurrentCell.ColumnIndex;
                // A cell whose current value is null is never recorded, so the first entry into an
                // empty cell leaves no history.
                if (formOrders.dgvORPOSITIONS.Rows[rowIndex].Cells[columnIndex].Value != null && formOrders.dgvORPOSITIONS.Rows[rowIndex].Cells[columnIndex].Value.ToString() != e.FormattedValue.ToString())
                {
                    DataRowView copyOfRowView = UndoSupport2.GetCopyOfRowView(beginning);
                    // The column's DataPropertyName names the field to set in the edited snapshot.
                    UndoSupport2.PushToOrPosition(e.FormattedValue.ToString(), formOrders.dgvORPOSITIONS.Columns[formOrders.dgvORPOSITIONS.CurrentCell.ColumnIndex].DataPropertyName, copyOfRowView);
                }
            }
            catch (SystemException ex)
            {
                ex.ShowErrorException();
            }
        }

        /// <summary>
        /// Appends a positions baseline when none equal to the given snapshot exists, then appends
        /// a copy carrying the new value in the named column.
        /// </summary>
        private static void PushToOrPosition(
          string newValue,
          string dataPropertyName,
          DataRowView CurrentCurrent)
        {
            // The search only considers positions entries and compares each entry's DataRowView
            // with the given one.
            if (!stackUndo.Any(x =>
            {
                if (x.TypeStack == TypeStack.OrPositions)
                    return x.DataRowView == CurrentCurrent;
                return false;
            }))
            {
                Stack2 stack2 = new Stack2();
                stack2.TypeStack = TypeStack.OrPositions;
                stack2.DataRowView = CurrentCurrent;
                Stack2 stack = stack2;
                if (!stackUndo.Contains(stack))
                    stackUndo.Add(stack);
            }
            // A fresh copy is changed, so the baseline snapshot pushed above keeps the pre-edit
            // values.
            DataRowView copyOfRowView = UndoSupport2.GetCopyOfRowView(CurrentCurrent);
            copyOfRowView[dataPropertyName] = newValue;
            Stack2 stack1 = new Stack2();
            stack1.TypeStack = TypeStack.OrPositions;
            stack1.DataRowView = copyOfRowView;
            Stack2 stack3 = stack1;
            if (stackUndo.Contains(stack3))
                return;
            stackUndo.Add(stack3);
        }

        /// <summary>
        /// Public Leave handler for element text boxes; unlike the TextBoxButton variant it does
        /// not check GetUseUndo, so it records whenever it is called.
        /// </summary>
        public static void Control_Leave_OrElements(object sender, EventArgs e)
        {
            // Casting requires a TextBox; any other sender is ignored.
            if (!(sender is TextBox))
                return;
            UndoSupport2.TextLeaveOrElements(((TextBox)sender).Name.Replace("text", "").ToString(), ((TextBox)sender).Text);
        }

        /// <summary>
        /// Leave handler for element TextBoxButton controls; it records only while undo is enabled.
        /// </summary>
        public static void Control_Leave_txt_button_OrElements(object sender, EventArgs e)
        {
            if (!GetUseUndo() || !(sender is TextBoxButton))
                return;
            UndoSupport2.TextLeaveOrElements(((TextBoxButton)sender).Name.Replace("text", "").ToString(), ((TextBoxButton)sender).Text);
        }

        /// <summary>
        /// Records an element field change through PushToOrElement and then ends the pending edit
        /// on the elements binding source, whether or not anything changed.
        /// </summary>
        private static void TextLeaveOrElements(string dataPropertyName, string value)
        {
            try
            {
                DataRowView beginning;
                if ((beginning = (DataRowView)formOrders.oRELEMENTSBindingSource.Current) == null)
                    return;
                if (beginning[dataPropertyName].ToString() != value)
                {
                    DataRowView copyOfRowView = UndoSupport2.GetCopyOfRowView(beginning);
                    UndoSupport2.PushToOrElement(value, dataPropertyName, copyOfRowView);
                }
                // Runs even when the value was unchanged, committing any open edit on the current
                // element row.
                formOrders.oRELEMENTSBindingSource.EndEdit();
            }
            catch (SystemException ex)
            {
                ex.ShowErrorException();
            }
        }

        /// <summary>
        /// Grid counterpart for elements: records the change between the committed cell value and
        /// the value being validated, then ends the element edit.
        /// </summary>
        public static void dgvORELEMENTS_CellValidating(
          FormOrders formOrders,
          object sender,
          DataGridViewCellValidatingEventArgs e)
        {
            if (!GetUseUndo())
                return;
            try
            {
                DataRowView beginning;
                if ((beginning = (DataRowView)formOrders.oRELEMENTSBindingSource.Current) == null)
                    return;
                int rowIndex = formOrders.dgvORELEMENTS.CurrentCell.RowIndex;
                int columnIndex = formOrders.dgvORELEMENTS.CurrentCell.ColumnIndex;
                // Null cell values are skipped, and so are values whose text equals the validated
                // formatted text.
                if (formOrders.dgvORELEMENTS.Rows[rowIndex].Cells[columnIndex].Value != null && formOrders.dgvORELEMENTS.Rows[rowIndex].Cells[columnIndex].Value.ToString() != e.FormattedValue.ToString())
                {
                    DataRowView copyOfRowView = UndoSupport2.GetCopyOfRowView(beginning);
                    UndoSupport2.PushToOrElement(e.FormattedValue.ToString(), formOrders.dgvORELEMENTS.Columns[formOrders.dgvORELEMENTS.CurrentCell.ColumnIndex].DataPropertyName, copyOfRowView);
                }
                // Ends the edit on every validation that gets this far, including unchanged cells.
                formOrders.oRELEMENTSBindingSource.EndEdit();
            }
            catch (SystemException ex)
            {
                ex.ShowErrorException();
            }
        }

        /// <summary>
        /// Same pattern as PushToOrPosition for element rows: an elements baseline if none equal to
        /// the given snapshot is present, then an edited copy.
        /// </summary>
        private static void PushToOrElement(
          string newValue,
          string dataPropertyName,
          DataRowView CurrentCurrent)
        {
            if (!stackUndo.Any(x =>
            {
                if (x.TypeStack == TypeStack.OrElements)
                    return x.DataRowView == CurrentCurrent;
                return false;
            }))
            {
                Stack2 stack2 = new Stack2();
                stack2.TypeStack = TypeStack.OrElements;
                stack2.DataRowView = CurrentCurrent;
                Stack2 stack = stack2;
                if (!stackUndo.Contains(stack))
                    stackUndo.Add(stack);
            }
            DataRowView copyOfRowView = UndoSupport2.GetCopyOfRowView(CurrentCurrent);
            copyOfRowView[dataPropertyName] = newValue;
            Stack2 stack1 = new Stack2();
            stack1.TypeStack = TypeStack.OrElements;
            stack1.DataRowView = copyOfRowView;
            Stack2 stack3 = stack1;
            if (stackUndo.Contains(stack3))
                return;
            stackUndo.Add(stack3);
        }

        /// <summary>
        /// Grid validator for extra materials: converts a chosen display label to its stored code
        /// before comparing and recording, then ends the edit.
        /// </summary>
        public static void dgvORELEMEXTRAMAT_CellValidating(
          FormOrders formOrders,
          object sender,
          DataGridViewCellValidatingEventArgs e)
        {
            if (!GetUseUndo())
                return;
            try
            {
                DataRowView beginning;
                if ((beginning = (DataRowView)formOrders.bsOrElemExtraMat.Current) == null)
                    return;
                int rowIndex = formOrders.dgvORELEMEXTRAMAT.CurrentCell.RowIndex;
                int columnIndex = formOrders.dgvORELEMEXTRAMAT.CurrentCell.ColumnIndex;
                if (formOrders.dgvORELEMEXTRAMAT.Rows[rowIndex].Cells[columnIndex].Value != null && formOrders.dgvORELEMEXTRAMAT.Rows[rowIndex].Cells[columnIndex].Value.ToString() != e.FormattedValue.ToString())
                {
                    // The formatted value may be a label shown to the user; the checks below turn
                    // known labels into the code the column holds.
                    string str = e.FormattedValue.ToString();
                    // Labels in several languages map to the same code, e.g. "By piece" becomes
                    // "SO" and "In workshop" becomes "0"; text matching no label passes through
                    // unchanged.
                    if (str == "V delavnici" || str == "U proizvodnji" || (str == "In Werkstatt" || str == "In workshop"))
                        str = "0";
                    if (str == "Na montaži" || str == "Na montaži" || (str == "Auf Montage" || str == "On Mounting"))
                        str = "1";
                    if (str == "Po kosu" || str == "Po komadu" || (str == "nach Stück" || str == "By piece"))
                        str = "SO";
                    if (str == "Po elementu" || str == "Po elementu" || (str == "nach Element" || str == "By element"))
                        str = "GR";
                    if (str == "Po dolžini" || str == "Po duljini" || (str == "nach Länge" || str == "By length"))
                        str = "KL";
                    if (str == "Po širini" || str == "Po širini" || (str == "nach Breite" || str == "By width"))
                        str = "KB";
                    if (str == "Po obsegu" || str == "Po opsegu" || str == "nach Umfang")
                        str = "KA";
                    string dataPropertyName = formOrders.dgvORELEMEXTRAMAT.Columns[formOrders.dgvORELEMEXTRAMAT.CurrentCell.ColumnIndex].DataPropertyName;
                    // Compared again after the mapping, so picking the label of the code already
                    // stored records nothing.
                    if (formOrders.dgvORELEMEXTRAMAT.Rows[rowIndex].Cells[columnIndex].Value.ToString() != str)
                    {
                        // Baseline snapshot of the current extra material row, pushed only if no
                        // equal extra material entry is already in the history.
                        DataRowView CurrentCurrent = UndoSupport2.GetCopyOfRowView(beginning);
                        if (!stackUndo.Any(x =>
                        {
                            if (x.TypeStack == TypeStack.OrElemExtraMat)
                                return x.DataRowView == CurrentCurrent;
                            return false;
                        }))
                        {
                            Stack2 stack2 = new Stack2();
                            stack2.TypeStack = TypeStack.OrElemExtraMat;
                            stack2.DataRowView = CurrentCurrent;
                            Stack2 stack = stack2;
                            if (!stackUndo.Contains(stack))
                                stackUndo.Add(stack);
                        }
                        DataRowView copyOfRowView = UndoSupport2.GetCopyOfRowView(CurrentCurrent);
                        copyOfRowView[dataPropertyName] = str;
                        Stack2 stack1 = new Stack2();
                        stack1.TypeStack = TypeStack.OrElemExtraMat;
                        stack1.DataRowView = copyOfRowView;
                        Stack2 stack3 = stack1;
                        if (!stackUndo.Contains(stack3))
                            stackUndo.Add(stack3);
                        // The edit is ended only when a change was recorded.
                        formOrders.bsOrElemExtraMat.EndEdit();
                    }
                }
            }
            catch (SystemException ex)
            {
                ex.ShowErrorException();
            }
        }

        /// <summary>
        /// Returns a DataRowView over a detached copy of a row, so snapshots stay fixed while the
        /// live dataset changes.
        /// </summary>
        private static DataRowView GetCopyOfRowView(DataRowView rowView)
        {
            // ToTable copies the view's visible rows and column schema into a new table with no
            // link to the dataset.
            DataTable table = rowView.DataView.ToTable();
            DataRow row = table.NewRow();
            // ItemArray returns a new value array, so the appended row holds the source row's
            // values rather than a link to them.
            row.ItemArray = rowView.Row.ItemArray;
            table.Rows.InsertAt(row, table.Rows.Count);
            // The new row is last, and with no sort on the default view the last view index points
            // to it.
            return table.DefaultView[table.Rows.Count - 1];
        }

        /// <summary>
        /// Table tag on each history entry; Undo and Redo branch on it to choose the dataset table,
        /// binding source and key filter.
        /// </summary>
        private enum TypeStack
        {
            Orders,
            OrElements,
            OrPositions,
            OrElemExtraMat,
        }
    }
}
