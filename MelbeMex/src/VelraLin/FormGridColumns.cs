/*
 * Dialog that lets the user pick one hidden column of a DataGridView to show again. The
 * constructor lists the grid's invisible columns, filtered by the static AllowShowHiddenColumn
 * hook. On closing, it copies the selected column into SelectedItem only when the result is OK.
 * The dialog does not make the column visible itself; the caller does that with SelectedItem.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelbeMex;

namespace VelraLin
{
    /// <summary>
    /// Lists the hidden columns of a grid so that one can be shown again; SelectedItem is the
    /// chosen column after OK. A column for which AllowShowHiddenColumn returns false is not
    /// offered.
    /// </summary>
    public class FormGridColumns : Form
    {
        /// <summary>
        /// The filter receives the column as object, and returning false keeps that column out of
        /// the list. The field below is static, so one filter set anywhere applies to every
        /// instance of this dialog.
        /// </summary>
        public delegate bool AllowShowHiddenColumnDelegate(object column);

        /// <summary>
        /// Null offers every hidden column.
        /// </summary>
        public static AllowShowHiddenColumnDelegate AllowShowHiddenColumn;

        private ListBox listColumns = new ListBox();

        public DataGridViewColumn SelectedItem { get; private set; }

        public FormGridColumns(DataGridView grid)
        {
            Text = LanguageSupport.LangSupp.Common.LoadString("ContextMenuGrid.Show", "Prikaži stolpec");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;

            listColumns.DisplayMember = "HeaderText";
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // Visible is tested first, so the hook is called only for columns that are already
                // hidden.
                if (!column.Visible && (AllowShowHiddenColumn == null || AllowShowHiddenColumn(column)))
                    listColumns.Items.Add(column);
            }
            listColumns.Format += (s, e) =>
            {
                DataGridViewColumn column = (DataGridViewColumn)e.ListItem;
                e.Value = string.IsNullOrEmpty(column.HeaderText) ? column.DataPropertyName : column.HeaderText;
            };
            // A double-click accepts only when a row is selected, so this path never returns OK
            // with a null selection.
            listColumns.DoubleClick += (s, e) =>
            {
                if (listColumns.SelectedItem != null)
                    DialogResult = DialogResult.OK;
            };

            Button buttonOk = new Button();
            Button buttonCancel = new Button();
            buttonOk.Text = LanguageSupport.LangSupp.Common.LoadString("FormGridColumns.Ok", "Potrdi");
            buttonCancel.Text = LanguageSupport.LangSupp.Common.LoadString("FormGridColumns.Cancel", "Prekliči");
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            // Sizes are unscaled pixel values passed through Global.DpiRecalc. For example, the OK
            // button's left of 116 plus its width of 75 ends at 191, which leaves a 6-pixel gap
            // before Cancel at 197.
            listColumns.SetBounds(Global.DpiRecalc(12), Global.DpiRecalc(12), Global.DpiRecalc(260), Global.DpiRecalc(260));
            buttonOk.SetBounds(Global.DpiRecalc(116), Global.DpiRecalc(282), Global.DpiRecalc(75), Global.DpiRecalc(23));
            buttonCancel.SetBounds(Global.DpiRecalc(197), Global.DpiRecalc(282), Global.DpiRecalc(75), Global.DpiRecalc(23));
            ClientSize = new Size(Global.DpiRecalc(284), Global.DpiRecalc(317));
            Controls.AddRange(new Control[] { listColumns, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;

            // OK with nothing selected, for example when no column was hidden, still sets
            // SelectedItem to null. Callers should check SelectedItem as well as the dialog
            // result.
            FormClosing += (s, e) => SelectedItem = DialogResult == DialogResult.OK ? listColumns.SelectedItem as DataGridViewColumn : null;
        }
    }
}
