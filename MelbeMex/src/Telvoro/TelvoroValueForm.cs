using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace Telvoro
{
    /// <summary>
    /// Base of the room planning dialogs: the object's dimensions in text boxes (their context
    /// menu can take a distance from the drawing), its other values in a property grid. Taking a
    /// distance closes the dialog with OK and ActionContext set; the caller measures into
    /// CurrentTextBox and shows the dialog again. The boxes show the object's values as they are
    /// when the dialog is shown; OK writes the text boxes into the object before it closes.
    /// </summary>
    public class TelvoroValueForm : Form
    {
        private readonly TableLayoutPanel table;
        protected readonly PropertyGrid Grid;
        protected readonly FlowLayoutPanel Buttons;
        private readonly List<KeyValuePair<TextBox, string>> fields = new List<KeyValuePair<TextBox, string>>();
        private object target;

        public TelvoroValueForm()
        {
            StartPosition = FormStartPosition.CenterScreen;
            Width = 460;
            Height = 560;

            table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(6) };
            Grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

            // The button closes only after the boxes are written (Mono closes the form before the
            // click handlers of a button that has a DialogResult).
            Button ok = new Button { Text = "OK" };
            ok.Click += (s, e) => { if (ReadFields()) DialogResult = DialogResult.OK; };
            Button cancel = new Button { Text = LangSupp.MTpro.LoadString("Cancel", "Prekliči"), DialogResult = DialogResult.Cancel };
            Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Buttons.Controls.Add(cancel);
            Buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(Grid);
            Controls.Add(table);
            Controls.Add(Buttons);
        }

        /// <summary>
        /// The dialog closed to take a distance from the drawing into CurrentTextBox.
        /// </summary>
        public bool ActionContext { get; private set; }

        public TextBox CurrentTextBox { get; private set; }

        /// <summary>
        /// Shows obj: the named double properties as text boxes, all of it in the grid.
        /// </summary>
        protected void SetTarget(object obj, params string[] properties)
        {
            target = obj;
            table.Controls.Clear();
            fields.Clear();
            foreach (string property in properties)
            {
                TextBox box = new TextBox { Width = 120, Text = ValueText(property) };
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(LangSupp.MTpro.LoadString("Telvoro.Distance", "Razdalja iz risbe"), null, (s, e) =>
                {
                    ActionContext = true;
                    CurrentTextBox = box;
                    DialogResult = DialogResult.OK;
                });
                box.ContextMenuStrip = menu;
                table.Controls.Add(new Label { Text = LangSupp.MTpro.LoadString(property, property), AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(box);
                fields.Add(new KeyValuePair<TextBox, string>(box, property));
            }
            Grid.SelectedObject = obj;
        }

        private string ValueText(string property)
        {
            double value = (double)target.GetType().GetProperty(property).GetValue(target, null);
            return value.ToString(CultureInfo.CurrentCulture);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // A measured distance stays in its box; otherwise the boxes show the object as it is now.
            if (!ActionContext)
            {
                foreach (var field in fields) field.Key.Text = ValueText(field.Value);
            }
            ActionContext = false;
            Grid.Refresh();
        }

        /// <summary>
        /// Writes the text boxes into the object; false (and the box marked) for a value that is
        /// no number.
        /// </summary>
        private bool ReadFields()
        {
            foreach (var field in fields)
            {
                double value;
                if (!double.TryParse(field.Key.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                    && !double.TryParse(field.Key.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    field.Key.Focus();
                    field.Key.SelectAll();
                    return false;
                }
                target.GetType().GetProperty(field.Value).SetValue(target, value, null);
            }
            Grid.Refresh();
            return true;
        }
    }
}
