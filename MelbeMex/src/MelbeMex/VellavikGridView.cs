using System.ComponentModel;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// The add-on's data grid: a double-buffered DataGridView whose column headers can be taken
    /// from the table field translations. Bound to records, it adds the record of its new row itself,
    /// as Mono's grid does not (see SetCurrentCellAddressCore).
    /// </summary>
    public class VellavikGridView : DataGridView
    {
        private CurrencyManager records;
        private bool addingRecord;
        private object editedValue;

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

        /// <summary>
        /// Entering the new row of a grid bound to records adds one record, and the cell asked for is entered in its
        /// row. Mono's grid adds two records there, and moves on to a further new row whenever an edit in it ends.
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            ShowWrittenValue();
            bool added = records != null && DataSource != null && !addingRecord && rowIndex == NewRowIndex && rowIndex == records.Count;
            if (added)
            {
                if (!EndEdit())
                    return false;
                addingRecord = true;
                AllowUserToAddRows = false;
                records.AddNew();
                AllowUserToAddRows = true;
                addingRecord = false;
                rowIndex = records.Position;
            }
            bool moved = base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            // The added record's row is entered on the way: when that was the cell asked for, its edit begins here.
            if (added && moved && EditMode == DataGridViewEditMode.EditOnEnter)
                BeginEdit(true);
            return moved;
        }

        /// <summary>
        /// A bound grid adds its records only as SetCurrentCellAddressCore does. Mono's grid adds one of its own when its
        /// current cell lands on the new row while its records hold a record it has yet to show (they announce their
        /// position before the record, as when lines are filled).
        /// </summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (records == null || DataSource == null)
                base.OnUserAddedRow(e);
        }

        /// <summary>No edit begins in the cells passed on the way to an added record's row.</summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = addingRecord;
            if (!e.Cancel)
                base.OnCellBeginEdit(e);
            if (!e.Cancel)
                editedValue = this[e.ColumnIndex, e.RowIndex].Value;
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            ShowWrittenValue();
            base.OnCellValueChanged(e);
        }

        /// <summary>
        /// A value written into the cell being edited (into its record or the cell, as the lookups do) is shown in its
        /// editor: Mono's grid writes the editor's text back into the cell when the edit ends, changed or not.
        /// </summary>
        private void ShowWrittenValue()
        {
            if (IsCurrentCellInEditMode && !Equals(CurrentCell.Value, editedValue))
            {
                editedValue = CurrentCell.Value;
                RefreshEdit();
            }
        }

        /// <summary>The grid hears of its records' changes after Mono's own handler, which each binding adds again.</summary>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            if (records != null)
                records.ListChanged -= RecordsChanged;
            records = DataSource == null || BindingContext == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager;
            if (records != null)
                records.ListChanged += RecordsChanged;
        }

        /// <summary>
        /// Mono's records announce an added record again when it is kept (EndEdit), and its grid adds a second row
        /// for it: that row goes.
        /// </summary>
        private void RecordsChanged(object sender, ListChangedEventArgs e)
        {
            int rows = Rows.Count - (NewRowIndex >= 0 ? 1 : 0);
            if (e.ListChangedType == ListChangedType.ItemAdded && DataSource != null && rows > records.Count)
                Rows.RemoveAt(rows - 1);
        }
    }
}
