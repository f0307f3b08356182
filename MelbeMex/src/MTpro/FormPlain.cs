using System;
using System.Drawing;
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Base of the plain dialogs: one column of labelled rows and an OK/Cancel pair at the bottom.
    /// OK closes the dialog with DialogResult.OK, Cancel and Escape with DialogResult.Cancel.
    /// </summary>
    public class FormPlain : Form
    {
        protected TableLayoutPanel table;
        protected Button btnOK;
        protected Button btnCancel;

        public FormPlain(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(8);

            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(table);
        }

        /// <summary>
        /// Adds a row with a label on the left and the control on the right; returns the control.
        /// </summary>
        protected T AddRow<T>(string label, T control) where T : Control
        {
            int row = table.RowCount++;
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            control.Width = Math.Max(control.Width, 160);
            table.Controls.Add(control, 1, row);
            return control;
        }

        /// <summary>
        /// Adds a control over both columns; returns the control.
        /// </summary>
        protected T AddWide<T>(T control) where T : Control
        {
            int row = table.RowCount++;
            // It keeps the width it was given (the table lays it out at its columns' width).
            control.MinimumSize = new Size(control.Width, 0);
            table.Controls.Add(control, 0, row);
            table.SetColumnSpan(control, 2);
            return control;
        }

        /// <summary>
        /// Puts the OK/Cancel pair (or only OK when cancel is false) below the last row.
        /// </summary>
        protected void AddButtons(bool cancel = true)
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            if (cancel) buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            AddWide(buttons);
        }

        /// <summary>
        /// True when the dialog was closed by a measure button: the caller then measures a
        /// distance into CurrentTextBox and shows the dialog again.
        /// </summary>
        public bool ActionContext { get; protected set; }
        public TextBox CurrentTextBox { get; protected set; }

        /// <summary>
        /// Adds a row with the text box and a measure button beside it.
        /// </summary>
        protected TextBox AddMeasureRow(string label, TextBox textBox)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            textBox.Width = 120;
            Button measure = new Button { Text = "...", Width = 30, DialogResult = DialogResult.OK };
            measure.Click += (s, e) => { ActionContext = true; CurrentTextBox = textBox; };
            panel.Controls.Add(textBox);
            panel.Controls.Add(measure);
            AddRow(label, panel);
            return textBox;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Mono's TableLayoutPanel leaves a control over both columns out of its preferred width: the
            // table is made as wide as the widest of them, as given or as filled since (a row of buttons).
            foreach (Control c in table.Controls)
                if (table.GetColumnSpan(c) > 1)
                    table.MinimumSize = new Size(Math.Max(table.MinimumSize.Width, Math.Max(c.PreferredSize.Width, c.MinimumSize.Width) + c.Margin.Horizontal + table.Padding.Horizontal), 0);
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            ActionContext = false;
            base.OnShown(e);
        }

        protected static NumericUpDown Number(int decimals, decimal min = -1000000, decimal max = 1000000)
        {
            return new NumericUpDown { DecimalPlaces = decimals, Minimum = min, Maximum = max };
        }

        protected static ComboBox EnumCombo(Type enumType)
        {
            ComboBox cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (object v in Enum.GetValues(enumType)) cmb.Items.Add(v);
            return cmb;
        }
    }
}
