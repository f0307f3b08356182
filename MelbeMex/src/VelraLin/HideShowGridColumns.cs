/*
 * Attaches a right-click menu to a DataGridView's column headers that hides, re-shows, freezes and
 * unfreezes columns and copies a column's bound field name to the clipboard. On one materials grid
 * it can also paste a clipboard bitmap as a material image. The header click handler stores the
 * clicked column's display index in the menu's Tag and sets per-column item text. The item
 * handlers then read that Tag back through FindColumnIndex to find the column. Handlers are wired
 * by fixed item positions 0 to 6, so the order of items added in the constructor must match those
 * indexes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelraLin
{
    public class HideShowGridColumns
    {
        /// <summary>
        /// One menu is shared by every header of the grid; its Tag holds the display index of the
        /// last right-clicked column.
        /// </summary>
        private ContextMenuStrip menu;
        private DataGridView grid;


        public HideShowGridColumns(DataGridView grid, LanguageSupport.LangSupp lang)
        {
            this.grid = grid;
            menu = new ContextMenuStrip();
            menu.Items.Add(lang.LoadString("ContextMenuGrid.Hide", "Skrij stolpec"));
            menu.Items.Add(lang.LoadString("ContextMenuGrid.Show", "Prikaži stolpec"));
            menu.Items.Add(lang.LoadString("ContextMenuGrid.Freeze", "Zamrzni stolpec"));
            menu.Items.Add(lang.LoadString("ContextMenuGrid.Unfreeze", "Sprosti vse"));
            // Placeholder text, replaced with the clicked column's DataPropertyName each time the
            // menu opens.
            menu.Items.Add("XXX");
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(LanguageSupport.LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));
            // The separator and paste item start hidden and are shown only for the IMG_BLOB column
            // of the dgvMaterialsEdit grid.
            menu.Items[5].Visible = menu.Items[6].Visible = false;
            menu.Items[0].Click += HideGridColumn_Click;
            menu.Items[1].Click += ShowGridColumn_Click;
            menu.Items[2].Click += FreezeGridColumns_Click;
            menu.Items[3].Click += UnfreezeGridColumn_Click;
            menu.Items[4].Click += GetColumnFieldName_Click;
            menu.Items[6].Click += Paste_Click;
            grid.ColumnHeaderMouseClick += grid_ColumnHeaderMouseClick;
        }


        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            menu.Show(grid, grid.PointToClient(Cursor.Position));
            // Stores DisplayIndex rather than the collection index, so handlers must map it back
            // to a column through FindColumnIndex.
            menu.Tag = grid.Columns[e.ColumnIndex].DisplayIndex;
            menu.Items[4].Text = grid.Columns[e.ColumnIndex].DataPropertyName;
            if (grid.Name == "dgvMaterialsEdit" && grid.Columns[e.ColumnIndex].DataPropertyName == "IMG_BLOB")
            {
                menu.Items[5].Visible = menu.Items[6].Visible = true;
            }
            else
            {
                menu.Items[5].Visible = menu.Items[6].Visible = false;
            }
        }


        private void GetColumnFieldName_Click(object sender, EventArgs e)
        {
            int colIndex = FindColumnIndex();
            if (colIndex >= 0)
            {
                Clipboard.SetText(grid.Columns[colIndex].DataPropertyName);
            }
        }

        private void Paste_Click(object sender, EventArgs e)
        {
            // Acts only when the clipboard holds a bitmap; otherwise the click does nothing.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Bitmap))
            {
                try
                {
                    PictureBox pictureBox = new PictureBox();
                    pictureBox.Image = (Bitmap)Clipboard.GetDataObject().GetData(DataFormats.Bitmap, true);                    
                    // Expects the grid to sit on a FormMaterialEditor; a failed cast throws
                    // InvalidCastException, a SystemException, which the catch below reports.
                    MelbeMex.FormMaterialEditor form = (MelbeMex.FormMaterialEditor)grid.FindForm();
                    System.Data.DataRowView drv = (System.Data.DataRowView)form.mATERIALSBindingSource.Current;
                    // With no current row in the binding source, nothing is pasted.
                    if (drv == null) return;
                    int
                        id;
                    byte[]
                        picture = MelbeMex.PlanlesPictureBoxClipboard.PastePicture(
                            pictureBox,
                            out id,
                            drv,
                            null, String.Empty);
                    // Passes the picture bytes and the row's MAT_IMAGE_ID to the form, then
                    // enables the navigator's save item so the change can be stored.
                    form.SetImage(picture, MtConvert.StrToInt(drv["MAT_IMAGE_ID"].ToString()));
                    form.mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                catch (SystemException ex)
                {
                    MelbeMex.MessageBoxes.ShowErrorException(ex);
                }
            }
        }
        /// <summary>
        /// Turns the stored display index into a collection index by counting columns until one has
        /// that DisplayIndex. For example, if Tag is 2 and the column at collection position 4 has
        /// DisplayIndex 2, it returns 4. It returns -1 only when no header has been right-clicked
        /// yet.
        /// </summary>
        private int FindColumnIndex()
        {
            if (menu.Tag == null) return -1;
            int index = (int)menu.Tag;
            int counter = 0;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.DisplayIndex == index)
                    break;
                counter++;
            }
            return counter;
        }
        private void HideGridColumn_Click(object sender, EventArgs e)
        {
            int colIndex = FindColumnIndex();
            if (colIndex >= 0)
            {
                grid.Columns[colIndex].Visible = false;
            }
        }
        /// <summary>
        /// Lets the user pick a column in FormGridColumns. It then makes that column visible, moves
        /// it to the clicked column's display position, and sets its header to the translated field
        /// name, with a "Missing translation for" text as the fallback.
        /// </summary>
        private void ShowGridColumn_Click(object sender, EventArgs e)
        {
            if (menu.Tag == null) return;
            int index = (int)menu.Tag;
            using (FormGridColumns dialog = new FormGridColumns(grid))


                if (dialog.ShowDialog() == DialogResult.OK && dialog.SelectedItem != null)
            {
                dialog.SelectedItem.Visible = true;
                dialog.SelectedItem.DisplayIndex = index;
                dialog.SelectedItem.HeaderText = LanguageSupport.LangSupp.TableFields.LoadString(dialog.SelectedItem.DataPropertyName, 
                        "Missing translation for " + dialog.SelectedItem.DataPropertyName);
            }
        }
        private void FreezeGridColumns_Click(object sender, EventArgs e)
        {
            int colIndex = FindColumnIndex();
            if (colIndex >= 0)
            {
                grid.Columns[colIndex].Frozen = true;
            }
        }

        /// <summary>
        /// Clears Frozen on every column, not just the clicked one.
        /// </summary>
        private void UnfreezeGridColumn_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.Frozen = false;
            }
        }
        private void FormatGridColum_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Under construction!");
        }
    }
}
