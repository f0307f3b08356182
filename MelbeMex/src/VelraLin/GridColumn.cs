/*
 * Records and restores DataGridView column layout (bound property, display position, width,
 * visibility, cell format) and shows a small modal text-prompt dialog. GridColumns snapshots a
 * live grid through its constructor. SetColumn writes a saved GridColumn back onto a live column
 * and can relabel the header through a LangSupp lookup. InputBox.Show builds its form at runtime,
 * picks button captions by culture name and passes every bound through Global.DpiRecalc. It
 * returns the dialog result and writes the typed text back through a ref parameter, while a Shown
 * handler preselects that text.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Collections.Generic;
using VelraLin.LanguageSupport;
using MelbeMex;

namespace VelraLin {
    public class GridColumn {
        public int DisplayIndex {
            get;
            set;
        }
        public string PropertyName {
            get;
            set;
        }
        public int Width {
            get;
            set;
        }
        public bool Visible {
            get;
            set;
        }
        public string Format {
            get;
            set;
        }

        /// <summary>
        /// An object built this way starts visible, with width and display index at 0 and the
        /// strings null.
        /// </summary>
        public GridColumn() {
            Visible = true;
        }

        public GridColumn(string propertyName, int idx, int wid, bool visible, string format) {
            PropertyName = propertyName;
            DisplayIndex = idx;
            Width = wid;
            Visible = visible;
            Format = format;
        }
    }

    public class GridColumns {
        public List<GridColumn> Columns {
            get;
            set;
        }

        public GridColumns() {
            Columns = new List<GridColumn>();
        }

        /// <summary>
        /// Columns are captured in the grid's collection order, not display order. With
        /// defVisibleFalse every entry is stored hidden, whatever the grid currently shows.
        /// </summary>
        public GridColumns(DataGridView grid, bool defVisibleFalse = false) {
            Columns = new List<GridColumn>();
            bool defVisible;
            foreach (DataGridViewColumn column in grid.Columns) {
                if (defVisibleFalse) {
                    defVisible = false;
                } else {
                    defVisible = column.Visible;
                }
                Columns.Add(new GridColumn(column.DataPropertyName, column.DisplayIndex, column.Width, defVisible, column.DefaultCellStyle.Format));
            }
        }

        /// <summary>
        /// Linear, case-sensitive search on PropertyName. It returns the first match, so later
        /// duplicates can't be reached by name, and it returns null when nothing matches.
        /// </summary>
        private GridColumn FindColumn(string name) {
            foreach (GridColumn column in Columns) {
                if (column.PropertyName == name) {
                    return column;
                }
            }

            return null;
        }

        public GridColumn this[string name] {
            get {
                return FindColumn(name);
            }
        }

        /// <summary>
        /// Positional access; an idx outside 0..Count-1 throws from the underlying List.
        /// </summary>
        public GridColumn this[int idx] {
            get {
                return Columns[idx];
            }
        }

        /// <summary>
        /// justColWidths only skips visibility. Width, display position and format are still
        /// applied.
        /// </summary>
        public void SetColumn(DataGridViewColumn col, GridColumn c, LangSupp tableFields = null, bool justColWidths = false) {
            if (!justColWidths) {
                col.Visible = c.Visible;
            }
            col.Width = c.Width;
            // A saved position is applied only if the grid still has that many columns. For
            // example, index 7 on a 5-column grid keeps the column's current position.
            if (c.DisplayIndex < col.DataGridView.ColumnCount) {
                col.DisplayIndex = c.DisplayIndex;
            }
            col.DefaultCellStyle.Format = c.Format;

            if (tableFields != null) {
                string s = tableFields.LoadString(c.PropertyName);
                // A lookup result beginning with "Missing string" counts as not found, and the
                // header falls back to the raw property name. An empty result leaves the existing
                // header unchanged.
                if (s.StartsWith("Missing string")) {
                    s = c.PropertyName;
                }
                if (!String.IsNullOrEmpty(s)) {
                    col.HeaderText = s;
                }
            }
        }

    }

    public static class InputBox {

        /// <summary>
        /// value seeds the text box and is overwritten with its contents on return, even after
        /// Cancel. A maxLen of 0 keeps the TextBox default limit.
        /// </summary>
        public static DialogResult Show(Form parent, string title, string promptText, ref string value, bool inCorner = false, int maxLen = 0) {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            if (maxLen != 0) {
                textBox.MaxLength = maxLen;
            }

            // Culture names are compared exactly, so any culture not listed here gets the English
            // captions.
            CultureInfo ci = CultureInfo.CurrentCulture;
            if (ci.Name == "sl-SI") {
                buttonOk.Text = "Potrdi";
                buttonCancel.Text = "Prekliči";
            } else if ((ci.Name == "de-AT") || (ci.Name == "de-DE") || (ci.Name == "de-CH")) {
                buttonOk.Text = "OK";
                buttonCancel.Text = "Abbrechen";
            } else if ((ci.Name == "hr-HR") || (ci.Name == "bs-Latn-BA") || (ci.Name == "sr-Latn-RS")) {
                buttonOk.Text = "Potvrdi";
                buttonCancel.Text = "Otkaži";

            } else {
                buttonOk.Text = "OK";
                buttonCancel.Text = "Cancel";
            }

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(Global.DpiRecalc(9), Global.DpiRecalc(16), Global.DpiRecalc(372), Global.DpiRecalc(13));
            textBox.SetBounds(Global.DpiRecalc(12), Global.DpiRecalc(36), Global.DpiRecalc(372), Global.DpiRecalc(20));
            buttonOk.SetBounds(Global.DpiRecalc(228), Global.DpiRecalc(72), Global.DpiRecalc(75), Global.DpiRecalc(23));
            buttonCancel.SetBounds(Global.DpiRecalc(309), Global.DpiRecalc(72), Global.DpiRecalc(75), Global.DpiRecalc(23));

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(Global.DpiRecalc(396), Global.DpiRecalc(107));
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Width is recomputed after the controls are added so the auto-sized label's Right is
            // known. The result is the larger of the scaled 300 and the scaled label.Right + 10.
            form.ClientSize = new Size(Math.Max(Global.DpiRecalc(300), Global.DpiRecalc(label.Right + 10)), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            // inCorner pins the dialog to the screen origin with manual positioning; otherwise it
            // is centred on the parent.
            if (inCorner) {
                form.Location = new Point(0, 0);
                form.StartPosition = FormStartPosition.Manual;
            } else {
                form.StartPosition = FormStartPosition.CenterParent;
            }
            form.Shown += new EventHandler(form_Shown);

            // Blocks until either button, or Enter/Esc through AcceptButton/CancelButton, closes
            // the form with that button's DialogResult.
            DialogResult dialogResult = form.ShowDialog(parent);
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Selects all text in the first TextBox among the form's direct controls, so typing
        /// replaces the prefilled value. It expects the form from Show, which contains exactly one
        /// TextBox.
        /// </summary>
        private static void form_Shown(object sender, EventArgs e) {
            Form form = sender as Form;
            TextBox tb = null;
            foreach (Control c in form.Controls) {
                if (c is TextBox) {
                    tb = c as TextBox;
                    break;
                }
            }
            tb.SelectAll();
        }
    }
}
