using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// The data screens' bindings as the designer sets them up, under Mono: its Binding drops the
    /// formattingEnabled the designer passes (an empty field then throws instead of showing nothing),
    /// and writes a box back into the record while filling it (the row then looks changed).
    /// </summary>
    internal static class TypedBindings
    {
        /// <summary>Every binding below parent formats; with writeTypedOnly, those that write on change write only what is typed.</summary>
        public static void Apply(Control parent, bool writeTypedOnly)
        {
            foreach (Control c in parent.Controls)
            {
                foreach (Binding binding in c.DataBindings)
                {
                    binding.FormattingEnabled = true;
                    // Windows shows a number field's 1 as a tick; Mono cannot turn the number into a CheckState.
                    if (binding.PropertyName == "CheckState") binding.Format += (sender, e) => { if (e.Value is short) e.Value = (short)e.Value == 0 ? CheckState.Unchecked : CheckState.Checked; };
                    // Windows reads a box showing the null value back as the field's null; Mono parses it (0), and fails on an empty
                    // box (a thickness with no material), which keeps Mono's Form open: it validates its boxes before it closes.
                    if (binding.NullValue != null) binding.Parse += (sender, e) => { if (Equals(e.Value, binding.NullValue) || Equals(e.Value, "")) e.Value = binding.DataSourceNullValue; };
                    if (writeTypedOnly && binding.DataSourceUpdateMode == DataSourceUpdateMode.OnPropertyChanged) WriteTypedOnly(binding);
                }
                Apply(c, writeTypedOnly);
            }
        }

        /// <summary>The binding writes nothing while it fills its box from the record.</summary>
        public static void WriteTypedOnly(Binding binding)
        {
            binding.Format += (sender, e) => binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            binding.BindingComplete += (sender, e) => binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
        }

        /// <summary>
        /// Mono's lines source, handed a record with fewer lines, tells their grid of a change of fields before
        /// its position is brought into them, and the grid moves to a line they lack ("list position"): a
        /// position past them is brought in first, as the change of fields is announced.
        /// </summary>
        public static void KeepPosition(BindingSource lines)
        {
            lines.CurrencyManager.MetaDataChanged += (sender, e) =>
            {
                if (lines.Position >= lines.Count)
                    lines.CurrencyManager.Refresh();
            };
        }

        /// <summary>
        /// Mono's record list keeps its position when its list is filtered or filled anew (-1 once it was empty, also when
        /// it has records again; past its records when it gets shorter), and its boxes and handlers then read a record it
        /// lacks ("list position"). Windows' brings the position into the list before it tells of the change: so does this,
        /// heard ahead of Mono's manager (Windows' has no ListChangedHandler, and is left as it is).
        /// </summary>
        public static void KeepInList(BindingSource list)
        {
            CurrencyManager manager = list.CurrencyManager;
            var heard = (System.ComponentModel.ListChangedEventHandler)System.Delegate.CreateDelegate(typeof(System.ComponentModel.ListChangedEventHandler), manager, "ListChangedHandler", false, false);
            if (heard == null) return;
            var position = typeof(CurrencyManager).GetField("listposition", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            list.ListChanged -= heard;
            list.ListChanged += (sender, e) =>
            {
                int inList = System.Math.Min(System.Math.Max(list.Position, 0), list.Count - 1);
                if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset && inList != list.Position)
                    position.SetValue(manager, inList);
            };
            list.ListChanged += heard;
        }

        /// <summary>
        /// The grid is told of the lines filled into its source. Mono's grid, told while it still shows only its new
        /// row, takes the first line for that row and adds an empty one: its new row is left out while it is told.
        /// </summary>
        public static void ResetLines(BindingSource lines, DataGridView grid)
        {
            bool addRows = grid.AllowUserToAddRows;
            grid.AllowUserToAddRows = false;
            lines.ResetBindings(false);
            grid.AllowUserToAddRows = addRows;
        }
    }
}
