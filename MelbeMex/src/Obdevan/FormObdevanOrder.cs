using System;
using System.Data;
using System.Windows.Forms;
using MelbeMex;
using MelbeMex.DataSet1TableAdapters;
using VelraLin.LanguageSupport;

namespace Obdevan
{
    /// <summary>
    /// Edits the current order confirmation (MELUAB row) of MELUABBindingSource, one text box a
    /// column bound to the binding source; OK saves the row to the database, Cancel drops the
    /// changes.
    /// </summary>
    public class FormObdevanOrder : Form
    {
        private readonly TableLayoutPanel table;

        public FormObdevanOrder()
        {
            Name = "FormObdevanOrder";
            Text = LangSupp.Data.LoadString("FormObdevanOrder", "Potrditev naročila");
            StartPosition = FormStartPosition.CenterScreen;
            Width = 520;
            Height = 420;

            table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoScroll = true, Padding = new Padding(6) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            ok.Click += (s, e) => { if (!Save()) DialogResult = DialogResult.None; };
            Button cancel = new Button { Text = LangSupp.Data.LoadString("Cancel", "Prekliči"), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
            Controls.Add(buttons);
        }

        /// <summary>
        /// An existing confirmation is edited: its key stays read-only.
        /// </summary>
        public bool Edit { get; set; }

        /// <summary>
        /// The binding source whose current row is edited.
        /// </summary>
        public BindingSource MELUABBindingSource { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DataRowView row = MELUABBindingSource == null ? null : MELUABBindingSource.Current as DataRowView;
            if (row == null)
                return;
            foreach (DataColumn column in row.Row.Table.Columns)
            {
                TextBox box = new TextBox { Width = 300, ReadOnly = Edit && column.ColumnName == "MAB_KEY" };
                box.DataBindings.Add("Text", MELUABBindingSource, column.ColumnName, true, DataSourceUpdateMode.OnValidation);
                table.Controls.Add(new Label { Text = LangSupp.TableFields.LoadString(column.ColumnName, column.ColumnName), AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(box);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK && MELUABBindingSource != null)
                MELUABBindingSource.CancelEdit();
            foreach (Control control in table.Controls)
                control.DataBindings.Clear();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Ends the edit and writes the row; false (with the error shown) when that fails.
        /// </summary>
        private bool Save()
        {
            try
            {
                Validate();
                MELUABBindingSource.EndEdit();
                DataRowView row = MELUABBindingSource.Current as DataRowView;
                if (row != null)
                    new MELUABTableAdapter().Update(row.Row);
                return true;
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowErrorException(ex as SystemException ?? new SystemException(ex.Message, ex));
                return false;
            }
        }
    }
}
