/*
 * Applies custom captions from a spreadsheet named Custom.xlsx to WinForms labels and grid column
 * headers, and can also load that sheet as a key-to-text lookup. Only the first worksheet is read.
 * In each row, cell 0 holds a dotted key made of a section prefix and a field or control name, and
 * cell 1 holds the replacement text. Translate uses the form type to pick the prefix it matches,
 * then either renames controls found by name on the form or retitles grid columns whose
 * DataPropertyName equals the rest of the key. LoadDictionary reads the same file name from
 * Global.Params.TextPath rather than IniPath and returns every key with its text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelraLin;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Keeps no state, so each call reopens and rereads the spreadsheet and edits to it take effect
    /// on the next call.
    /// </summary>
    public static class TranslateCustomFields
    {
        /// <summary>
        /// Sets which key prefix Translate matches and what it changes: the label types rename
        /// controls on the form, OrPositions and TableFieldsMaterialsEdit retitle columns of the
        /// Vellavik grid, and the other TableFields values retitle columns of the DataGridView.
        /// </summary>
        public enum FormTypes
        {
            Elements,
            Materials,
            Orders,
            OrPositions,
            TableFieldsMaterialsEdit,
            LabelOrders,
            TableFieldsOrders,
            TableFieldsElements,
            TableFieldsMaterials,
            LookupOrdersLabel,
            Activities,
            TableFieldsActivities
        }

        /// <summary>
        /// The grid a type needs must be passed. Those are planlesGridView for OrPositions and
        /// TableFieldsMaterialsEdit, and dataGridView for the other TableFields types. A null grid
        /// there raises NullReferenceException, which the catch below reports.
        /// </summary>
        public static void Translate(Form form, FormTypes formType, VellavikGridView planlesGridView = null, DataGridView dataGridView = null)
        {
            try
            {
                string filePath = Path.Combine(Global.Params.IniPath, "Custom.xlsx");
                // A missing file is not treated as an error: the form keeps its designer captions
                // and no message is shown.
                if (!File.Exists(filePath))
                    return;
                // col stays 0, so the translation is always taken from cell 1, the cell right
                // after the key.
                int col = 0;

                IEnumerable<Excel.worksheet> worksheets = Excel.Workbook.Worksheets(filePath);
                if (worksheets == null)
                    return;

                // A workbook with no sheets makes ElementAt throw ArgumentOutOfRangeException,
                // which the catch reports.
                var worksheet = worksheets.ElementAt(0);

                foreach (var row in worksheet.Rows)
                {
                    // Rows whose key cell is missing or empty are skipped, so blank rows in the
                    // sheet do no harm.
                    if (row.Cells[0] != null && !string.IsNullOrEmpty(row.Cells[0].Text))
                    {
                        // An empty or missing cell 1 leaves translation empty; the label branches
                        // then keep the old caption, while the column branches still set an empty
                        // header.
                        string translation = string.Empty;
                        if (row.Cells[col + 1] != null)
                            translation = row.Cells[col + 1].Text;

                        if (formType == FormTypes.Elements)
                        {
                            // For a key such as ELEMENTS.Weight the search text is Weight, and the
                            // control named lblWeight is looked up.
                            if (row.Cells[0].Text.ToUpper().StartsWith("ELEMENTS."))
                            {

                                string search = row.Cells[0].Text.Replace("ELEMENTS.", "");
                                // Find with true also searches nested containers such as panels
                                // and tabs; FirstOrDefault gives null when nothing matches. A
                                // control with that name must be a Label, or the cast throws and
                                // the catch stops the remaining rows.
                                Label label = (Label)form.Controls.Find($"lbl{search}", true).FirstOrDefault();
                                if (label != null && !string.IsNullOrEmpty(translation))
                                {
                                    label.Text = translation;
                                }
                            }
                        }
                        else if (formType == FormTypes.Materials)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("MATERIALS."))
                            {
                                string search = row.Cells[0].Text.Replace("MATERIALS.", "");
                                Label label = (Label)form.Controls.Find($"lbl{search}", true).FirstOrDefault();
                                if (label != null && !string.IsNullOrEmpty(translation))
                                {
                                    label.Text = translation;
                                }
                            }
                        }
                        else if (formType == FormTypes.Orders)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("ORDERS."))
                            {
                                string search = row.Cells[0].Text.Replace("ORDERS.", "");
                                Label label = (Label)form.Controls.Find($"lbl{search}", true).FirstOrDefault();
                                if (label != null && !string.IsNullOrEmpty(translation))
                                {
                                    label.Text = translation;
                                }
                            }
                        }
                        else if (formType == FormTypes.OrPositions)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("ORPOSITIONS."))
                            {
                                // Every column is checked, so all columns bound to the same
                                // property get the header. ORPOSITIONS.Qty retitles only columns
                                // whose DataPropertyName is exactly Qty.
                                foreach (DataGridViewColumn column in planlesGridView.Columns)
                                {
                                    var search = row.Cells[0].Text.Replace("ORPOSITIONS.", "");
                                    if (column.DataPropertyName.ToString() == search)
                                    {
                                        // Every colon is removed, so a caption written as
                                        // Quantity: becomes the header Quantity.
                                        column.HeaderText = translation.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.TableFieldsMaterialsEdit)
                        {
                            // Uses the same MATERIALS. keys as the Materials label branch, but
                            // applies them to the Vellavik grid's columns instead of labels.
                            if (row.Cells[0].Text.ToUpper().StartsWith("MATERIALS."))
                            {
                                foreach (DataGridViewColumn column in planlesGridView.Columns)
                                {
                                    var search = row.Cells[0].Text.Replace("MATERIALS.", "");
                                    if (column.DataPropertyName.ToString() == search)
                                    {
                                        column.HeaderText = translation.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.LabelOrders)
                        {
                            // "FormOrders." is 11 characters, so the length test requires at least
                            // one character after the dot. This prefix check is case-sensitive,
                            // unlike the upper-cased checks above.
                            if (row.Cells[0].Text.Length > 11 && row.Cells[0].Text.StartsWith("FormOrders."))
                            {
                                // The control name comes from Parse('.', 1) and is used as it
                                // stands; no lbl prefix is added here.
                                string labelName = row.Cells[0].Text.Parse('.', 1);
                                // The result is not cast to Label, so any control with a Text
                                // property, such as a button or check box, can be renamed.
                                Control label = form.Controls.Find(labelName, true).FirstOrDefault();
                                if (label != null && !string.IsNullOrEmpty(translation))
                                {
                                    label.Text = translation;
                                }
                            }
                        }
                        else if (formType == FormTypes.TableFieldsOrders)
                        {
                            // ORDERS. keys are matched here against the DataPropertyName of
                            // dataGridView columns, not against control names as in the Orders
                            // branch.
                            if (row.Cells[0].Text.ToUpper().StartsWith("ORDERS."))
                            {
                                foreach (DataGridViewColumn column in dataGridView.Columns)
                                {
                                    var search = row.Cells[0].Text.Replace("ORDERS.", "");
                                    if (column.DataPropertyName.ToString() == search)
                                    {
                                        column.HeaderText = translation.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.TableFieldsElements)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("ELEMENTS."))
                            {
                                foreach (DataGridViewColumn column in dataGridView.Columns)
                                {
                                    var search = row.Cells[0].Text.Replace("ELEMENTS.", "");
                                    if (column.DataPropertyName.ToString() == search)
                                    {
                                        column.HeaderText = translation.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.TableFieldsMaterials)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("MATERIALS."))
                            {
                                foreach (DataGridViewColumn column in dataGridView.Columns)
                                {
                                    var search = row.Cells[0].Text.Replace("MATERIALS.", "");
                                    if (column.DataPropertyName.ToString() == search)
                                    {
                                        column.HeaderText = translation.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.LookupOrdersLabel)
                        {
                            // "LookupOrders." is 13 characters, so the guard requires at least one
                            // character after the dot.
                            if (row.Cells[0].Text.Length > 13 && row.Cells[0].Text.StartsWith("LookupOrders."))
                            {
                                string labelName = row.Cells[0].Text.Parse('.', 1);
                                // Unlike LabelOrders, the match is cast to Label, so it must be a
                                // Label.
                                Label label = (Label)form.Controls.Find(labelName, true).FirstOrDefault();
                                if (label != null && !string.IsNullOrEmpty(translation))
                                {
                                    label.Text = translation;
                                }
                            }
                        }
                        else if (formType == FormTypes.Activities)
                        {
                            // "FormActivities." is 15 characters; the same length guard ensures a
                            // name follows the dot.
                            if (row.Cells[0].Text.Length > 15 && row.Cells[0].Text.StartsWith("FormActivities."))
                            {
                                string labelName = row.Cells[0].Text.Parse('.', 1);
                                Label label = (Label)form.Controls.Find(labelName, true).FirstOrDefault();
                                if (label != null && !string.IsNullOrEmpty(translation))
                                {
                                    label.Text = translation;
                                }
                            }
                        }
                        else if (formType == FormTypes.TableFieldsActivities)
                        {
                            // ACTIVITIES. keys retitle dataGridView columns the same way as the
                            // other TableFields branches.
                            if (row.Cells[0].Text.ToUpper().StartsWith("ACTIVITIES."))
                            {
                                foreach (DataGridViewColumn column in dataGridView.Columns)
                                {
                                    var search = row.Cells[0].Text.Replace("ACTIVITIES.", "");
                                    if (column.DataPropertyName.ToString() == search)
                                    {
                                        column.HeaderText = translation.Replace(":", "");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException types are caught here. A failure partway through shows the
                // error, and captions already set by earlier rows stay in place.
                MessageBoxes.ShowErrorException(ex);
            }
            return;
        }

        /// <summary>
        /// Returns null only when the worksheet list is null; otherwise it returns a dictionary
        /// keyed by the exact cell-0 text, compared case-sensitively by the default comparer.
        /// </summary>
        public static Dictionary<string, string> LoadDictionary()
        {
            Dictionary<string, string> translationDictionary = new Dictionary<string, string>();
            try
            {
                // This method has no File.Exists check, unlike Translate, so a missing file is
                // reported only through the outer catch.
                IEnumerable<Excel.worksheet> worksheets = Excel.Workbook.Worksheets(Path.Combine(Global.Params.TextPath, "Custom.xlsx"));
                if (worksheets == null)
                    return null;

                var worksheet = worksheets.ElementAt(0);

                foreach (var row in worksheet.Rows)
                {
                    // Rows with an empty key are skipped, as in Translate.
                    if (row.Cells[0] != null && row.Cells[0].Text != "")
                    {
                        string translation = "";
                        // Reads cell 1 directly, the same column that Translate reaches through
                        // col + 1.
                        if (row.Cells[1] != null)
                            translation = row.Cells[1].Text;
                        try
                        {
                            // A duplicate key makes Add throw ArgumentException. The first value
                            // is kept, the key and message are shown, and loading continues with
                            // the next row.
                            translationDictionary.Add(row.Cells[0].Text, translation);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(row.Cells[0].Text + "\n" + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an outer failure the method still returns the dictionary filled so far,
                // not null.
                MessageBox.Show("Error on LoadDictionary:\r\n" + ex.Message);
            }

            return translationDictionary;
        }
    }
}
