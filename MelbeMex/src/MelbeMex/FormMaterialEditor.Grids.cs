/*
 * Event handlers for the material editor's three grids: dgvMaterialsEdit for materials,
 * dgvMATCONTI whose rows are written to the MATCONTI table, and dgvMATSUPP for suppliers. They
 * format coded values for display (type and drill names, colours, prices) and pop up a floating
 * list for the unit column. They also take dropped files into the macro and image columns and run
 * material and supplier lookups on F9 or double-click. Most edits only enable the shared save
 * button mATERIALSBindingNavigatorSaveItem, which serves as the form's dirty flag. SaveMatConti
 * and DeleteMatConti write MATCONTI and refresh the copy in StoreDataTable.dtMATCONTI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public partial class FormMaterialEditor : Form
    {
        /// <summary>
        /// The current floating unit list. It is created anew on each click in the unit column and
        /// hidden when a grid scrolls.
        /// </summary>
        private ListBox listBox;
        private TextBox textBox;
        public DataSet1 dataSet1;
        public BindingSource mATERIALSBindingSource;
        public ToolStripButton mATERIALSBindingNavigatorSaveItem;
        public PlanlesMasterGridView dgvMaterialsEdit;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        public BindingSource mATCONTIBindingSource;
        public DataSet1TableAdapters.MATCONTITableAdapter mATCONTITableAdapter;
        public VellavikGridView dgvMATCONTI;
        private VellavikDataGridViewTextBoxKeyColumn dataGridViewTextBoxColumn59;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn60;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn61;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn62;
        public VellavikGridView dgvMATSUPP;
        private DataGridViewTextBoxColumn MS_PRICE_CALC;
        private DataGridViewImageColumn IMG_BLOB;
        private DataGridViewTextBoxColumn MAT_IMAGE_ID;
        private DataGridViewTextBoxColumn MAT_LAYER;
        private DataGridViewTextBoxColumn MAT_GROUP;
        /// <summary>
        /// Maps type IDs to names; dgvMaterialsEdit_CellFormatting shows the name in place of the
        /// stored MAT_ART1 to MAT_ART5 ID.
        /// </summary>
        private Dictionary<int, string> MatArt;
        /// <summary>
        /// Maps MAT_DRILL codes to the names the material grid displays.
        /// </summary>
        private Dictionary<int, string> DrillType;

        /// <summary>
        /// Opens a list of units below a clicked MS_O_UN cell. Picking one writes its Value into
        /// the cell through listBoxMatSupp_Click.
        /// </summary>
        private void dgvMATSUPP_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (dgvMATSUPP.CurrentCell != null)
                {
                    if (dgvMATSUPP.Columns[dgvMATSUPP.CurrentCell.ColumnIndex].DataPropertyName == "MS_O_UN")
                    {
                        // LoadUnits has to return Value and Text columns, which become ValueMember
                        // and DisplayMember below; an empty table opens nothing.
                        var useDataTable = LoadUnits();
                        if (useDataTable.Rows.Count == 0)
                        {
                            return;
                        }

                        // The list's vertical position adds the material grid's current cell
                        // offset and the clicked supplier cell, plus fixed offsets passed through
                        // Global.DpiRecalc.
                        var curCell11 = dgvMaterialsEdit.GetCellDisplayRectangle(dgvMaterialsEdit.CurrentCell.ColumnIndex, dgvMaterialsEdit.CurrentCell.RowIndex, true);

                        // The previous box is only hidden before the new one takes its place in
                        // the field.
                        if (listBox != null)
                        {
                            listBox.Hide();
                        }
                        listBox = new ListBox();
                        listBox.MouseMove += new MouseEventHandler(listBox_MouseMove);
                        listBox.Hide();

                        var rec = dgvMATSUPP.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

                        // Parenting to the form puts the box above the grids, and its Left and Top
                        // are read in form coordinates.
                        listBox.Parent = this;
                        listBox.BringToFront();
                        listBox.Width = rec.Width + Global.DpiRecalc(20);
                        listBox.Left = rec.Left + Global.DpiRecalc(45);

                        listBox.Top = Global.DpiRecalc(102) + curCell11.Y + rec.Top + rec.Height;

                        listBox.Click += (o, args) => listBoxMatSupp_Click(o, args);

                        listBox.DataSource = useDataTable;
                        listBox.ValueMember = "Value";
                        listBox.DisplayMember = "Text";
                        // Fifteen or more items get a fixed 210-pixel box; fewer items get one
                        // spare row, so 4 items of height 13 give 65 pixels.
                        if (listBox.Items.Count >= 15)
                        {
                            listBox.Height = 210;
                        }
                        else if (listBox.Items.Count > 0)
                        {
                            listBox.Height = listBox.ItemHeight * (listBox.Items.Count + 1);
                        }
                        else
                        {
                            listBox.Height = listBox.ItemHeight * 2;
                        }

                        string valueCurCell = string.Empty;
                        if (!string.IsNullOrEmpty(dgvMATSUPP.CurrentCell.Value.ToString()))
                        {
                            valueCurCell = dgvMATSUPP.CurrentCell.Value.ToString();
                        }

                        // Preselects the cell's present unit; a value not in the list leaves
                        // nothing selected.
                        if (listBox.Items.Count > 0 && !string.IsNullOrEmpty(valueCurCell))
                        {
                            listBox.SelectedValue = valueCurCell;
                        }

                        listBox.Show();
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The list is placed when it opens, so after a scroll it would no longer sit under its
        /// cell; hiding it avoids that.
        /// </summary>
        private void dgvMATSUPP_Scroll(object sender, ScrollEventArgs e)
        {
            if (listBox != null)
            {
                listBox.Hide();
            }
        }

        /// <summary>
        /// Writes the chosen unit's Value into the current supplier cell, hides the list and
        /// enables save to mark the change.
        /// </summary>
        private void listBoxMatSupp_Click(object sender, EventArgs e)
        {
            if (dgvMATSUPP.CurrentCell != null)
            {
                dgvMATSUPP.CurrentCell.Value = listBox.SelectedValue;
                dgvMATSUPP.Focus();
                listBox.Hide();
                mATERIALSBindingNavigatorSaveItem.Enabled = true;
            }
        }

        /// <summary>
        /// Price columns show two decimals, or up to four when the value is below 1, so small
        /// prices keep their digits: 0.0375 shows as 0.0375 and 12.5 as 12.50.
        /// </summary>
        private void dgvMATSUPP_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Column 0 and the row header are never reformatted.
                if (e.ColumnIndex > 0)
                {
                    if (dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_P_PRICE" || dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_PRICE" || dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_PRICE_DISC" || dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_PRICE_CALC" || dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_PRICE_WU" || dgvMATSUPP.Columns[e.ColumnIndex].DataPropertyName == "MS_PRICE_DISC_WU")
                    {
                        if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()))
                        {
                            if (MtConvert.StrToFloatCC(e.Value.ToString()) < 1)
                            {
                                e.Value = string.Format("{0:0.00##}", double.Parse(e.Value.ToString()));
                            }
                            else
                            {
                                e.Value = string.Format("{0:0.00}", double.Parse(e.Value.ToString()));
                            }
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Turns stored codes into display text and leaves the underlying values unchanged. Type
        /// IDs become MatArt names and drill codes become DrillType names. Colour 0, and group or
        /// layer values at or above 4026531840, show as "###".
        /// </summary>
        private void dgvMaterialsEdit_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == -1)
            {
                return;
            }
            if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_ART1" || dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_ART2" || dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_ART3" || dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_ART4" || dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_ART5")
            {
                if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()))
                {
                    // 0 means no type and shows an empty cell.
                    if (e.Value.ToString() != "0")
                    {
                        try
                        {
                            // An ID missing from MatArt, or a value that is not a boxed int and so
                            // fails the unboxing cast, throws and is shown empty by the catch.
                            // With MatArt[4] set, a stored 4 shows that name.
                            e.Value = MatArt[(int)e.Value];
                        }
                        catch
                        {
                            e.Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        e.Value = DBNull.Value;
                    }
                }
            }
            else if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_DRILL")
            {
                if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()))
                {
                    // -1 and codes missing from DrillType show empty; any other code shows its
                    // DrillType name.
                    if (e.Value.ToString() != "-1")
                    {
                        try
                        {
                            e.Value = DrillType[Convert.ToInt16(e.Value)];
                        }
                        catch
                        {
                            e.Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        e.Value = DBNull.Value;
                    }
                }
            }
            else if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_COL" || dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_COL2")
            {
                if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()))
                {
                    if (e.Value.ToString() == "0")
                    {
                        e.Value = "###";
                    }
                }
            }
            else if (dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_GROUP" || dgvMaterialsEdit.Columns[e.ColumnIndex].DataPropertyName == "MAT_LAYER")
            {
                if (e.Value != null && e.Value != DBNull.Value)
                {
                    if (Convert.ToUInt64(e.Value) >= 4026531840)
                    {
                        e.Value = "###";
                    }
                }
            }

        }

        private void EditHeightRow()
        {
        }

        /// <summary>
        /// Leaves a 3-pixel margin in each dimension: a request for 100x80 gives 97x77. Like
        /// ScaleImage, it disposes the source image.
        /// </summary>
        private Image ResizeImage(Image sourceImage, int desiredWidth, int desiredHeight)
        {
            return ScaleImage(sourceImage, desiredWidth - 3, desiredHeight - 3);
        }

        /// <summary>
        /// Stretches to the given width and height without keeping the aspect ratio; the scale
        /// factors only cancel back to width and height, up to truncation. The passed image is
        /// disposed, so the caller must not use it afterwards.
        /// </summary>
        public static Image ScaleImage(Image image, int width, int height)
        {
            double scaleX = width / (double)image.Width;
            double scaleY = height / (double)image.Height;
            int scaledWidth = (int)(image.Width * scaleX);
            int scaledHeight = (int)(image.Height * scaleY);
            Bitmap bitmap = new Bitmap(scaledWidth, scaledHeight);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(image, 0, 0, scaledWidth, scaledHeight);
            }
            image.Dispose();
            return bitmap;
        }


        /// <summary>
        /// Paints the two colour columns in the stored colour. A numeric value becomes both the
        /// back and the fore colour, so the number disappears into its own colour. "-" and empty
        /// values get the control colour, and 0 or null keep the default style.
        /// </summary>
        public void dgvMaterialsEdit_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (dgvMaterialsEdit.Columns["dataGridViewTextBoxColumn7"].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                if (e.Value != null)
                {
                    if (!string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        if (e.Value.ToString() != "0" && e.Value.ToString() != "-")
                        {
                            e.CellStyle.BackColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                            e.CellStyle.ForeColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                        }
                        else
                        {
                            if (e.Value.ToString() != "0")
                            {
                                e.CellStyle.BackColor = SystemColors.Control;
                            }
                        }
                    }
                    else
                    {
                        e.CellStyle.BackColor = SystemColors.Control;
                    }
                }
            }
            else if (dgvMaterialsEdit.Columns["dataGridViewTextBoxColumn8"].Index == e.ColumnIndex && e.RowIndex >= 0)
            {
                if (e.Value != null)
                {
                    if (!string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        if (e.Value.ToString() != "0" && e.Value.ToString() != "-")
                        {
                            e.CellStyle.BackColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                            e.CellStyle.ForeColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                        }
                        else
                        {
                            if (e.Value.ToString() != "0")
                            {
                                e.CellStyle.BackColor = SystemColors.Control;
                            }
                        }
                    }
                    else
                    {
                        e.CellStyle.BackColor = SystemColors.Control;
                    }
                }
            }
        }

        /// <summary>
        /// A scroll also undoes the current row's expanded state: lstCurrentRows is cleared, the
        /// row goes back to the default height and divider, and detailTabControl is hidden.
        /// </summary>
        private void dgvMaterialsEdit_Scroll(object sender, ScrollEventArgs e)
        {
            if (listBox != null)
            {
                listBox.Hide();
            }
            if (textBox != null)
            {
                textBox.Hide();
            }
            if (dgvMaterialsEdit.CurrentCell != null)
            {
                dgvMaterialsEdit.lstCurrentRows.Clear();
                dgvMaterialsEdit.Rows[dgvMaterialsEdit.CurrentCell.RowIndex].Height = dgvMaterialsEdit.pRowDefaultHeight_22;
                dgvMaterialsEdit.Rows[dgvMaterialsEdit.CurrentCell.RowIndex].DividerHeight = dgvMaterialsEdit.rowDefaultDivider_0;
                dgvMaterialsEdit.detailTabControl.Visible = false;
            }
        }

        /// <summary>
        /// The editing control is reused between cells, so the handler is removed before it is
        /// added; this keeps exactly one subscription.
        /// </summary>
        private void dgvMaterialsEdit_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                var tb = e.Control as DataGridViewTextBoxEditingControl;
                tb.PreviewKeyDown -= dgvMaterialsEdit_PreviewKeyDown;
                tb.PreviewKeyDown += dgvMaterialsEdit_PreviewKeyDown;
            }
        }

        /// <summary>
        /// Any key except F9 pressed without Ctrl marks the form dirty, and so does Ctrl+V. F9 and
        /// other Ctrl shortcuts such as Ctrl+C leave the save button as it is.
        /// </summary>
        private void dgvMaterialsEdit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode != Keys.F9 && !e.Control)
            {
                mATERIALSBindingNavigatorSaveItem.Enabled = true;
            }
            else
            {
                if (e.Control && e.KeyCode == Keys.V)
                {
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Takes the first dropped file. Into a MAT_MAC cell it goes as a path relative to
        /// Global.Params.MacPath, and only when its extension contains "mac". Into an IMG_BLOB cell
        /// it goes as picture bytes, with the new image ID written to MAT_IMAGE_ID.
        /// </summary>
        private void dgvMaterialsEdit_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    Point point = dgvMaterialsEdit.PointToClient(new Point(e.X, e.Y));
                    DataGridView.HitTestInfo hitTestInfo = dgvMaterialsEdit.HitTest(point.X, point.Y);

                    if (dgvMaterialsEdit[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex].OwningColumn.DataPropertyName == "MAT_MAC")
                    {
                        string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                        string fileName = string.Empty;
                        if (!string.IsNullOrEmpty(files[0]))
                        {
                            fileName = files[0];
                        }
                        // The test is a substring match on the lower-cased extension, so any
                        // extension containing "mac" passes.
                        if (!System.IO.Path.GetExtension(fileName).ToLower().Contains("mac"))
                        {
                            return;
                        }

                        if (hitTestInfo.ColumnIndex != -1 && hitTestInfo.RowIndex != -1)
                        {
                            dgvMaterialsEdit[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex].Value = MaterialsHelper.GetRelativePath(Global.Params.MacPath, fileName);
                        }
                        // The value is committed to the grid and then to the bound row before save
                        // is enabled, so the next save includes it.
                        dgvMaterialsEdit.EndEdit();
                        CurrencyManager currencyManager = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                        currencyManager.EndCurrentEdit();
                        dgvMaterialsEdit.CurrentCell = dgvMaterialsEdit[hitTestInfo.ColumnIndex - 1, hitTestInfo.RowIndex];
                        dgvMaterialsEdit.CurrentCell = dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex + 1, hitTestInfo.RowIndex];

                        mATERIALSBindingNavigatorSaveItem.Enabled = true;
                    }
                    else if (dgvMaterialsEdit[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex].OwningColumn.DataPropertyName == "IMG_BLOB")
                    {
                        string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                        string fileName = string.Empty;
                        if (!string.IsNullOrEmpty(files[0]))
                        {
                            fileName = files[0];
                        }
                        // Only extensions containing jpg, jpeg, bmp, png or wmf are taken; other
                        // files are ignored without a message.
                        if (!System.IO.Path.GetExtension(fileName).ToLower().Contains("jpg") && !System.IO.Path.GetExtension(fileName).ToLower().Contains("jpeg") && !System.IO.Path.GetExtension(fileName).ToLower().Contains("bmp") && !System.IO.Path.GetExtension(fileName).ToLower().Contains("png") && !System.IO.Path.GetExtension(fileName).ToLower().Contains("wmf"))
                        {
                            return;
                        }

                        int matImgId = 0;

                        var pb = new PictureBox();

                        pb.Load(fileName);
                        // PastePicture returns the bytes for the cell and sets matImgId to the
                        // image ID. It receives the row's dataGridViewTextBoxColumn1 value and the
                        // file name.
                        byte[] buferB = PlanlesPictureBoxClipboard.PastePicture(pb, out matImgId, null, dgvMaterialsEdit["dataGridViewTextBoxColumn1", hitTestInfo.RowIndex].Value.ToString(), fileName);
                        if (hitTestInfo.ColumnIndex != -1 && hitTestInfo.RowIndex != -1)
                        {
                            dgvMaterialsEdit[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex].Value = buferB;
                        }
                        dgvMaterialsEdit["MAT_IMAGE_ID", hitTestInfo.RowIndex].Value = matImgId;

                        dgvMaterialsEdit.EndEdit();
                        CurrencyManager currencyManager = (CurrencyManager)dgvMaterialsEdit.BindingContext[dgvMaterialsEdit.DataSource, dgvMaterialsEdit.DataMember];
                        currencyManager.EndCurrentEdit();

                        dgvMaterialsEdit.CurrentCell = dgvMaterialsEdit[hitTestInfo.ColumnIndex - 1, hitTestInfo.RowIndex];
                        dgvMaterialsEdit.CurrentCell = dgvMaterialsEdit[dgvMaterialsEdit.CurrentCell.ColumnIndex + 1, hitTestInfo.RowIndex];

                        mATERIALSBindingNavigatorSaveItem.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Writes a picture and its ID into the current row for a caller outside the grid. It first
        /// refreshes the grid from its BindingSource. It needs a current cell and a BindingSource
        /// as the grid's DataSource.
        /// </summary>
        public void SetImage(byte[] picture, int matImageId)
        {
            (dgvMaterialsEdit.DataSource as BindingSource).ResetBindings(false);
            dgvMaterialsEdit["IMG_BLOB", dgvMaterialsEdit.CurrentCell.RowIndex].Value = picture;
            dgvMaterialsEdit["MAT_IMAGE_ID", dgvMaterialsEdit.CurrentCell.RowIndex].Value = matImageId;
            EditHeightRow();
        }

        /// <summary>
        /// Every drag is accepted as a copy; the file type and target column are checked only in
        /// dgvMaterialsEdit_DragDrop.
        /// </summary>
        private void dgvMaterialsEdit_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void mATERIALSBindingSource_PositionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows only the exception text, in place of the grid's default data-error dialog.
        /// </summary>
        private void dgvMaterialsEdit_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(e.Exception.Message);
        }

        private void dgvMatconti_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && dgvMATCONTI.Columns[e.ColumnIndex].DataPropertyName == "MC_MAT_KC")
            {
                LookUpMATCONTI(e);
            }
        }

        private void dgvMatconti_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                CellEndEdit(e);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The empty handler keeps the grid from showing its default error dialog for MATCONTI
        /// cells.
        /// </summary>
        private void dgvMATCONTI_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvMATCONTI_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                var tb = e.Control as DataGridViewTextBoxEditingControl;
                tb.PreviewKeyDown -= dgvMATCONTI_PreviewKeyDown;
                tb.PreviewKeyDown += dgvMATCONTI_PreviewKeyDown;
            }
        }

        /// <summary>
        /// F9 in the MC_MAT_KC column opens the material lookup for the current cell. Marking the
        /// form dirty follows the same key rule as dgvMaterialsEdit_PreviewKeyDown.
        /// </summary>
        private void dgvMATCONTI_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F9)
                {
                    if (dgvMATCONTI.Columns[dgvMATCONTI.CurrentCellAddress.X].DataPropertyName == "MC_MAT_KC")
                    {
                        DataGridViewCellEventArgs ex = new DataGridViewCellEventArgs(dgvMATCONTI.CurrentCellAddress.X, dgvMATCONTI.CurrentCellAddress.Y);
                        LookUpMATCONTI(ex);
                    }
                }

                if (e.KeyCode != Keys.F9 && !e.Control)
                {
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                else
                {
                    if (e.Control && e.KeyCode == Keys.V)
                    {
                        mATERIALSBindingNavigatorSaveItem.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvMATCONTI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteMatConti();
            }
        }

        /// <summary>
        /// Asks once, naming the current row's code and description. On Yes it removes the selected
        /// grid rows and writes MATCONTI through the adapter.
        /// </summary>
        private void DeleteMatConti()
        {
            try
            {
                var drv = (DataRowView)mATCONTIBindingSource.Current;

                if (drv == null)
                {
                    return;
                }

                var msgResult = MessageBoxes.ShowDelete(null, LangSupp.Data.LoadString("tabPageNadmere.Text", "Nadmere/Slika/Nadaljevanje"), drv["MC_MAT_KC"] + " - " + drv["MAT_DESC"]);

                if (msgResult == DialogResult.Yes)
                {
                    foreach (DataGridViewRow row in dgvMATCONTI.SelectedRows)
                    {
                        dgvMATCONTI.Rows.RemoveAt(row.Index);
                    }
                    // Validate, then EndEdit, then Update: pending cell and row edits must reach
                    // the DataTable before the adapter writes it.
                    Validate();
                    mATCONTIBindingSource.EndEdit();
                    mATCONTITableAdapter.Update(this.dataSet1.MATCONTI);
                    // The copy is taken after Update, so StoreDataTable holds the saved rows.
                    StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// A click on the grid's empty area saves MATCONTI, but only while the save button shows
        /// pending changes.
        /// </summary>
        private void dgvMATCONTI_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo info = dgvMATCONTI.HitTest(e.X, e.Y);
            if (info.Type == DataGridViewHitTestType.None)
            {
                if (mATERIALSBindingNavigatorSaveItem.Enabled)
                {
                    SaveMatConti();
                }
            }
        }

        private void dgvMATCONTI_Scroll(object sender, ScrollEventArgs e)
        {
            if (listBox != null)
            {
                listBox.Hide();
            }
        }

        /// <summary>
        /// Commits the open cell and row, writes MATCONTI and refreshes the stored copy. The save
        /// button is disabled only after all of that succeeds; on an error it stays enabled, so the
        /// user can save again.
        /// </summary>
        private void SaveMatConti()
        {
            try
            {
                dgvMATCONTI.EndEdit();
                Validate();
                mATCONTIBindingSource.EndEdit();
                mATCONTITableAdapter.Update(this.dataSet1.MATCONTI);
                StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();
                mATERIALSBindingNavigatorSaveItem.Enabled = false;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Opens the material lookup with the current material's key in Key.sKey and the row's
        /// present code in CellValue2.Value2. On OK the chosen key goes into the code cell and
        /// CellEndEdit fills the description and unit. Key.sKey is cleared in finally, so the next
        /// lookup does not see it, even after an error.
        /// </summary>
        private void LookUpMATCONTI(DataGridViewCellEventArgs e)
        {
            try
            {
                DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
                if (drv == null)
                {
                    return;
                }
                Key.sKey = drv["MAT_KEY"].ToString();
                DataGridViewRow row = dgvMATCONTI.Rows[dgvMATCONTI.CurrentCell.RowIndex];
                CellValue2.Value2 = Convert.ToString(row.Cells["dataGridViewTextBoxColumn59"].Value);
                using (FormLookup frmLookup = new FormLookup(LookupTypes.LookupMaterials))
                {
                    if (frmLookup.ShowDialog() == DialogResult.OK)
                    {
                        row.Cells["dataGridViewTextBoxColumn59"].Value = frmLookup.KeyValue;
                        CellEndEdit(e);
                        dgvMATCONTI.CurrentCell = dgvMATCONTI["dataGridViewTextBoxColumn60", dgvMATCONTI.CurrentCell.RowIndex];
                        dgvMATCONTI.NotifyCurrentCellDirty(true);
                        dgvMATCONTI.CurrentRow.DataGridView.EndEdit();
                        dgvMATCONTI.EndEdit();
                        mATERIALSBindingNavigatorSaveItem.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                Key.sKey = string.Empty;
            }
        }

        /// <summary>
        /// Runs only for the MC_MAT_KC column and only with a current material and a current cell
        /// that has a value. It counts the MATERIALS rows with the entered key and copies MAT_DESC
        /// and MAT_W_UN into the description and unit cells. An unknown key blanks both cells.
        /// </summary>
        private void CellEndEdit(DataGridViewCellEventArgs e)
        {
            if (dgvMATCONTI.CurrentCell == null)
            {
                return;
            }
            if (dgvMATCONTI.CurrentCell.Value == null)
            {
                return;
            }
            if (e.ColumnIndex == -1)
            {
                return;
            }
            DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
            if (drv == null)
            {
                return;
            }
            if (dgvMATCONTI.Columns[e.ColumnIndex].DataPropertyName == "MC_MAT_KC")
            {
                string curVal = dgvMATCONTI.CurrentCell.Value.ToString();
                if (dgvMATCONTI.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    if (dgvMATCONTI.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "")
                    {
                        // A material cannot be linked to itself: entering the current material's
                        // own MAT_KEY shows a message and stops before any query runs.
                        if (dgvMATCONTI.CurrentCell.Value.ToString() == drv["MAT_KEY"].ToString())
                        {
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SameCode", "Ne morete vnesti iste šifre!"));
                            return;
                        }
                    }
                }

                // matCount stays 0 when the key is not in MATERIALS, and that drives the blanking
                // below.
                int matCount = 0;
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    FbCommand command = new FbCommand(" SELECT COUNT(MAT_KEY) AS ST " +
                                                      " FROM MATERIALS " +
                                                      " WHERE MAT_KEY = @MAT_KEY", conn);
                    command.Parameters.AddWithValue("@MAT_KEY", curVal);
                    FbDataReader reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        matCount = Convert.ToInt16(reader["ST"].ToString());
                    }

                    reader.Close();

                    command = new FbCommand(" SELECT MAT_DESC, MAT_W_UN " +
                                            " FROM MATERIALS " +
                                            " WHERE MAT_KEY = @MAT_KEY",
                                            conn);
                    // This query reads the cell given by e's row and column, while the count above
                    // used the current cell's value.
                    command.Parameters.AddWithValue("@MAT_KEY", dgvMATCONTI.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        dgvMATCONTI.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn61"].Value = reader["MAT_DESC"].ToString();
                        dgvMATCONTI.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn62"].Value = reader["MAT_W_UN"].ToString();
                    }
                    reader.Close();
                    conn.Dispose();

                    // The cells were filled directly, so editing is ended and the currency manager
                    // commits them to the bound row.
                    dgvMATCONTI.CurrentRow.DataGridView.EndEdit();
                    dgvMATCONTI.EndEdit();
                    if (dgvMATCONTI.BindingContext != null)
                    {
                        CurrencyManager currencyManager = (CurrencyManager)dgvMATCONTI.BindingContext[dgvMATCONTI.DataSource, dgvMATCONTI.DataMember];
                        currencyManager.EndCurrentEdit();
                    }
                }
                if (matCount == 0)
                {
                    dgvMATCONTI.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn61"].Value = string.Empty;
                    dgvMATCONTI.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn62"].Value = string.Empty;
                    // The message is skipped when the code cell is empty, so clearing a code just
                    // blanks the description and unit.
                    if (!string.IsNullOrEmpty(dgvMATCONTI.Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn59"].Value.ToString()))
                    {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.MatNotExist", "Šifa materiala, ki ste jo vnesli ne obstaja!"));
                    }
                }
            }
        }

        private void dgvMATSUPP_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                var tb = e.Control as DataGridViewTextBoxEditingControl;
                tb.PreviewKeyDown -= dgvMATSUPP_PreviewKeyDown;
                tb.PreviewKeyDown += dgvMATSUPP_PreviewKeyDown;
            }
        }

        /// <summary>
        /// F9 in the MS_SUPP_KEY column opens the supplier lookup. Marking the form dirty follows
        /// the same key rule as the other grids.
        /// </summary>
        private void dgvMATSUPP_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F9)
                {
                    if (dgvMATSUPP.Columns[dgvMATSUPP.CurrentCellAddress.X].DataPropertyName == "MS_SUPP_KEY")
                    {
                        LookUpSuppliers();
                    }
                }

                if (e.KeyCode != Keys.F9 && !e.Control)
                {
                    mATERIALSBindingNavigatorSaveItem.Enabled = true;
                }
                else
                {
                    if (e.Control && e.KeyCode == Keys.V)
                    {
                        mATERIALSBindingNavigatorSaveItem.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The column is taken from the current cell rather than from e, so the lookup opens only
        /// when the current cell is in MS_SUPP_KEY.
        /// </summary>
        private void dgvMATSUPP_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvMATSUPP.Columns[dgvMATSUPP.CurrentCellAddress.X].DataPropertyName == "MS_SUPP_KEY")
            {
                LookUpSuppliers();
            }
        }
    }
}
