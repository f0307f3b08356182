using System;
using System.Data;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Handlers of the element panel and the element grid: thickness, edges, overdimensions,
    /// pictures, change tracking.
    /// </summary>
    public partial class FormOrders
    {
        #region Thickness

        /// <summary>
        /// Sums the element thickness from the current row into OE_THK, as the drawing does: both
        /// materials times their quantities (volume materials use the typed thickness), the used
        /// surfaces, the second surfaces and the veneers, less the calibration when an edge is
        /// banded before. Also sets which thickness boxes can be typed.
        /// </summary>
        internal void GetElemThk()
        {
            DataRowView row = oRELEMENTSBindingSource.Current as DataRowView;
            if (row == null)
                return;

            double thk = LayerThk(row, "OE_MAT1_KEY", "OE_MAT1_THK") * MtConvert.StrToIntDef(row["OE_MAT1_QTY"].ToString(), 1)
                       + LayerThk(row, "OE_MAT2_KEY", "OE_MAT2_THK") * MtConvert.StrToIntDef(row["OE_MAT2_QTY"].ToString(), 0);
            if (IsSet(row["OE_USE_SF"]))
                thk += Material.ReadFloat(row["OE_SUR_F"].ToString(), "MAT_THICK", 0);
            if (IsSet(row["OE_USE_SB"]))
                thk += Material.ReadFloat(row["OE_SUR_B"].ToString(), "MAT_THICK", 0);
            foreach (string field in new[] { "OE_SUR_F2", "OE_SUR_B2", "OE_VAR_F", "OE_VAR_B" })
                thk += Material.ReadFloat(row[field].ToString(), "MAT_THICK", 0);
            if (IsSet(row["OE_EF_BA"]) || IsSet(row["OE_EB_BA"]) || IsSet(row["OE_EL_BA"]) || IsSet(row["OE_ER_BA"]))
                thk -= Global.SettingsData.CalibrationThk;

            row["OE_THK"] = thk;
            textOE_MAT1_THK.ReadOnly = !IsVolumeUnit(row["OE_MAT1_KEY"].ToString());
            textOE_MAT2_THK.ReadOnly = !IsVolumeUnit(row["OE_MAT2_KEY"].ToString());
        }

        /// <summary>
        /// Thickness of one material layer: the typed one for volume materials, else the
        /// catalogue's.
        /// </summary>
        private static double LayerThk(DataRowView row, string keyField, string thkField)
        {
            string key = row[keyField].ToString();
            if (string.IsNullOrEmpty(key))
                return 0;
            if (IsVolumeUnit(key))
                return MtConvert.StrToFloatCC(row[thkField].ToString(), 0);
            return Material.ReadFloat(key, "MAT_THICK", 0);
        }

        /// <summary>
        /// Materials measured in M3 or KM3 have their thickness typed by hand.
        /// </summary>
        private static bool IsVolumeUnit(string matKey)
        {
            string wun = MATERIALS.GetWUn(matKey);
            return wun == "M3" || wun == "KM3";
        }

        /// <summary>
        /// A flag column counts as set unless it is empty, 0 or false.
        /// </summary>
        private static bool IsSet(object value)
        {
            string s = value == null ? string.Empty : value.ToString();
            return s != string.Empty && s != "0" && !s.Equals("False", StringComparison.OrdinalIgnoreCase);
        }

        private void LeaveForCalculateThick(object sender, EventArgs e)
        {
            oRELEMENTSBindingSource.EndEdit();
            GetElemThk();
        }

        /// <summary>
        /// Sets which element fields can be edited: the thickness of a material only for volume
        /// materials, an edge's thickness and rib likewise; nothing for a read-only user.
        /// </summary>
        internal void EnabledDisableGridFields()
        {
            if (dgvORELEMENTS.CurrentCell == null || dgvORELEMENTS.CurrentCell.RowIndex < 0)
                return;
            DataGridViewRow row = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex];
            if (row.IsNewRow)
                return;
            bool mat1 = IsVolumeUnit(Convert.ToString(row.Cells["OE_MAT1_KEY"].Value));
            bool mat2 = IsVolumeUnit(Convert.ToString(row.Cells["OE_MAT2_KEY"].Value));
            textOE_MAT1_THK.ReadOnly = readOnlyPermission || !mat1;
            textOE_MAT2_THK.ReadOnly = readOnlyPermission || !mat2;
            row.Cells["OE_MAT1_THK"].ReadOnly = textOE_MAT1_THK.ReadOnly;
            row.Cells["OE_MAT2_THK"].ReadOnly = textOE_MAT2_THK.ReadOnly;
            EdgeFieldsEnabled(row, "OE_EF", textOE_EF_THK, textOE_EF_RIB);
            EdgeFieldsEnabled(row, "OE_EB", textOE_EB_THK, textOE_EB_RIB);
            EdgeFieldsEnabled(row, "OE_EL", textOE_EL_THK, textOE_EL_RIB);
            EdgeFieldsEnabled(row, "OE_ER", textOE_ER_THK, textOE_ER_RIB);
        }

        private void EdgeFieldsEnabled(DataGridViewRow row, string side, TextBox thk, TextBox rib)
        {
            bool volume = IsVolumeUnit(Convert.ToString(row.Cells[side + "_MAT"].Value));
            thk.ReadOnly = rib.ReadOnly = readOnlyPermission || !volume;
        }

        /// <summary>
        /// Refreshes the element's pictures (edges, banding, texture) from the current row.
        /// </summary>
        private void CalculateBluePanel()
        {
            DataRowView row = oRELEMENTSBindingSource.Current as DataRowView;
            if (row == null)
            {
                panelEdgeAll1.SetDefaultValue();
                return;
            }
            panelEdgeAll1.RefreshPicture(row, "OE");
            CheckPicture();
            SetPictureOeTexture(row["OE_TEXTURE"].ToString());
        }

        /// <summary>
        /// Turns the element's edge, corner and overdimension data a quarter turn, as the drawing's
        /// element does: texture 1 one way (front takes left, left takes back ...), any other
        /// value the other way.
        /// </summary>
        private void RotateEdges(DataRowView row)
        {
            RotateEdges(row, row["OE_TEXTURE"].ToString() == "1");
        }

        /// <summary>
        /// turnLeft (counter-clockwise): front takes left, left takes back, back takes right,
        /// right takes front; otherwise the other way round.
        /// </summary>
        private void RotateEdges(DataRowView row, bool turnLeft)
        {
            foreach (string field in new[] { "MAT", "THK", "RIB", "LENP", "BA", "CNC", "CNC_PROG", "ET" })
                RotateFields(row, turnLeft, "OE_EF_" + field, "OE_EL_" + field, "OE_EB_" + field, "OE_ER_" + field);
            RotateFields(row, turnLeft, "OE_CORNER1", "OE_CORNER4", "OE_CORNER3", "OE_CORNER2");
            foreach (string field in new[] { "OE_COR_OD", "OE_MON_OD", "OE_AUTO_OD" })
                RotateFields(row, turnLeft, field + "_WF", field + "_LL", field + "_WB", field + "_LR");
        }

        /// <summary>
        /// Moves the values one place round the ring: forward, a takes b, b takes c, c takes d and
        /// d takes a; backward the other way round.
        /// </summary>
        private static void RotateFields(DataRowView row, bool forward, string a, string b, string c, string d)
        {
            string[] ring = forward ? new[] { a, b, c, d } : new[] { a, d, c, b };
            object first = row[ring[0]];
            for (int i = 0; i < 3; i++)
                row[ring[i]] = row[ring[i + 1]];
            row[ring[3]] = first;
        }

        #endregion

        #region Edge and overdimension fields

        /// <summary>
        /// Edge type and overdimension fields: commit the value and redraw the edges.
        /// </summary>
        private void textDeleteEdge_Leave(object sender, EventArgs e)
        {
            textOE_THK_Leave(sender, e);
        }

        /// <summary>
        /// Overdimension fields: the value is committed to the element.
        /// </summary>
        private void LeaveTxtNadmere(object sender, EventArgs e)
        {
            oRELEMENTSBindingSource.EndEdit();
        }

        /// <summary>
        /// Entering any field of an edge side marks that edge in the edge picture; the surface and
        /// veneer fields clear the mark.
        /// </summary>
        private void MarkEdgeSide(PictureBox side)
        {
            foreach (PictureBox edge in new[] { panelEdgeAll1.picS, panelEdgeAll1.picZ, panelEdgeAll1.picL, panelEdgeAll1.picD })
                edge.BackColor = edge == side ? System.Drawing.SystemColors.Highlight : System.Drawing.Color.Empty;
        }

        // EF is the bottom edge of the picture (S), EB the top (Z), EL the left (L), ER the right (D).
        private void textOE_EF_MAT_Enter(object sender, EventArgs e) { MarkEdgeSide(panelEdgeAll1.picS); }
        private void textOE_EB_MAT_Enter(object sender, EventArgs e) { MarkEdgeSide(panelEdgeAll1.picZ); }
        private void textOE_EL_MAT_Enter(object sender, EventArgs e) { MarkEdgeSide(panelEdgeAll1.picL); }
        private void textOE_ER_MAT_Enter(object sender, EventArgs e) { MarkEdgeSide(panelEdgeAll1.picD); }

        private void textOE_SUR_F_Enter(object sender, EventArgs e) { MarkEdgeSide(null); }
        private void textOE_SUR_B_Enter(object sender, EventArgs e) { MarkEdgeSide(null); }
        private void textOE_VAR_F_Enter(object sender, EventArgs e) { MarkEdgeSide(null); }
        private void textOE_VAR_B_Enter(object sender, EventArgs e) { MarkEdgeSide(null); }

        #endregion

        #region F7/F8 copy keys

        /// <summary>
        /// Copies one edge side to the next (EF, EB, EL, ER) with the material, thickness, rib,
        /// length and type, and the banding flag; the target is then checked like a typed value.
        /// </summary>
        private void CopyEdge(string from, string to, TextBoxButton target)
        {
            DataRowView row = oRELEMENTSBindingSource.Current as DataRowView;
            if (row == null)
                return;
            foreach (string field in new[] { "_MAT", "_THK", "_RIB", "_LENP", "_ET", "_BA" })
                row[to + field] = row[from + field];
            oRELEMENTSBindingSource.EndEdit();
            target.Focus();
            ValidateTextBox(target, false, true);
            CheckPicture();
            btnSaveOrElements.Enabled = true;
        }

        private void textOE_EF_MAT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8 || e.KeyCode == Keys.F7)
                CopyEdge("OE_EF", "OE_EB", textOE_EB_MAT);
            if (e.KeyCode == Keys.F7)
            {
                CopyEdge("OE_EB", "OE_EL", textOE_EL_MAT);
                CopyEdge("OE_EL", "OE_ER", textOE_ER_MAT);
            }
        }

        private void textOE_EB_MAT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8 || e.KeyCode == Keys.F7)
                CopyEdge("OE_EB", "OE_EL", textOE_EL_MAT);
            if (e.KeyCode == Keys.F7)
                CopyEdge("OE_EL", "OE_ER", textOE_ER_MAT);
        }

        private void textOE_EL_MAT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8 || e.KeyCode == Keys.F7)
                CopyEdge("OE_EL", "OE_ER", textOE_ER_MAT);
        }

        /// <summary>
        /// ER is the last side, so F7/F8 have nothing to copy to.
        /// </summary>
        private void textOE_ER_MAT_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// F8 copies the first material (key, quantity, thickness) to the second.
        /// </summary>
        private void textOE_MAT1_KEY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F8)
                return;
            textOE_MAT2_KEY.Text = textOE_MAT1_KEY.Text;
            textOE_MAT2_QTY.Text = textOE_MAT1_QTY.Text;
            textOE_MAT2_THK.Text = textOE_MAT1_THK.Text;
            textOE_MAT2_KEY.Focus();
            ValidateTextBox(textOE_MAT2_KEY, true, false);
            GetElemThk();
            btnSaveOrElements.Enabled = true;
        }

        /// <summary>
        /// F8 copies a front field to its back field.
        /// </summary>
        private void CopyFrontToBack(KeyEventArgs e, TextBox front, TextBox back)
        {
            if (e.KeyCode != Keys.F8)
                return;
            back.Text = front.Text;
            back.Focus();
            oRELEMENTSBindingSource.EndEdit();
            GetElemThk();
            btnSaveOrElements.Enabled = true;
        }

        private void textOE_SUR_F_KeyDown(object sender, KeyEventArgs e) { CopyFrontToBack(e, textOE_SUR_F, textOE_SUR_B); }
        private void textOE_VAR_F_KeyDown(object sender, KeyEventArgs e) { CopyFrontToBack(e, textOE_VAR_F, textOE_VAR_B); }
        private void textOE_SUR_F2_KeyDown(object sender, KeyEventArgs e) { CopyFrontToBack(e, textOE_SUR_F2, textOE_SUR_B2); }

        #endregion

        #region Material lookups

        /// <summary>
        /// Same flow as OE_SUR_B: the surface lookup for OE_SUR_F.
        /// </summary>
        private void OE_SUR_FTextBox_Click(object sender, EventArgs e)
        {
            string description = string.Empty;
            string matThick = string.Empty;
            this.ShowPageFB(this.textOE_SUR_F.Text, this.textOE_SUR_F, ref description, ref matThick);
            if (!string.IsNullOrEmpty(description))
            {
                this.textOE_SUR_F.Text = description;
                SetValueOrElements("OE_SUR_F", description);
            }
            this.textOE_SUR_F.Focus();
            this.textOE_SUR_F.SelectionStart = this.textOE_SUR_F.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

        /// <summary>
        /// Stores the first material key, as OE_MAT2_KEY2 does for the second. An empty key
        /// changes nothing.
        /// </summary>
        private void OE_MAT1_KEY2(string keyValue, string matThick)
        {
            if (string.IsNullOrEmpty(keyValue))
                return;
            this.textOE_MAT1_KEY.Text = keyValue;
            SetValueOrElements("OE_MAT1_KEY", keyValue);
            bool volume = IsVolumeUnit(keyValue);
            if (!volume)
            {
                this.textOE_MAT1_THK.Text = matThick;
                SetValueOrElements("OE_MAT1_THK", matThick);
            }
            this.textOE_MAT1_THK.ReadOnly = !volume;
        }

        #endregion

        #region Pictures and check boxes

        private void textOE_PIC_FILE_Click(object sender, EventArgs e) { PickElementPicture(textOE_PIC_FILE, SelectElPicFile.Pic1); }
        private void textOE_PIC_FILE2_Click(object sender, EventArgs e) { PickElementPicture(textOE_PIC_FILE2, SelectElPicFile.Pic2); }

        /// <summary>
        /// Lets the user choose a picture file; PastePic stores it relative to the picture folder
        /// and shows it.
        /// </summary>
        private void PickElementPicture(TextBoxButton txt, SelectElPicFile pic)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Images|*.jpg;*.jpeg;*.bmp;*.png;*.wmf";
                if (!string.IsNullOrEmpty(Global.Params.PicPath) && System.IO.Directory.Exists(Global.Params.PicPath))
                    dialog.InitialDirectory = Global.Params.PicPath;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                selectElPicFile = pic;
                PastePic(dialog.FileName, txt);
                oRELEMENTSBindingSource.EndEdit();
            }
        }

        private void textOE_PIC_FILE_GotFocus(object sender, EventArgs e) { ShowElementPicture(textOE_PIC_FILE, SelectElPicFile.Pic1); }
        private void textOE_PIC_FILE2_GotFocus(object sender, EventArgs e) { ShowElementPicture(textOE_PIC_FILE2, SelectElPicFile.Pic2); }

        /// <summary>
        /// Records which picture field has the focus and shows its file, relative to the picture
        /// folder.
        /// </summary>
        private void ShowElementPicture(TextBoxButton txt, SelectElPicFile pic)
        {
            selectElPicFile = pic;
            PictureBox box = pic == SelectElPicFile.Pic1 ? pictureOrderElement2.pictureBox1 : pictureOrderElement3.pictureBox1;
            box.Image = null;
            if (string.IsNullOrEmpty(txt.Text))
                return;
            string file = System.IO.Path.Combine(Global.Params.PicPath ?? string.Empty, txt.Text);
            if (System.IO.File.Exists(file))
                box.Load(file);
        }

        /// <summary>
        /// The element's check boxes mark the element changed.
        /// </summary>
        private void chb_Click(object sender, EventArgs e)
        {
            oRELEMENTSBindingSource.EndEdit();
            btnSaveOrElements.Enabled = true;
        }

        #endregion

        #region Element grid

        internal void dgvORELEMENTS_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            UndoSupport2.dgvORELEMENTS_CellValidating(this, sender, e);
        }

        /// <summary>
        /// A finished cell edit is committed; the thickness is summed again and the pictures
        /// follow.
        /// </summary>
        internal void dgvORELEMENTS_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || readOnlyPermission)
                return;
            oRELEMENTSBindingSource.EndEdit();
            GetElemThk();
            CalculateBluePanel();
            btnSaveOrElements.Enabled = true;
        }

        /// <summary>
        /// Shows the newly selected element: its pictures, which fields can be edited, its extra
        /// materials and, in the CNC and activity grids, only its own rows.
        /// </summary>
        internal void dgvORELEMENTS_SelectionChanged(object sender, EventArgs e)
        {
            DataRowView row = oRELEMENTSBindingSource.Current as DataRowView;
            if (dgvORELEMENTS.CurrentCell == null || row == null)
                return;
            CalculateBluePanel();
            EnabledDisableGridFields();
            LoadORELEMEXTRAMAT();
            string orKey = row["OE_OR_KEY"].ToString().Quoted();
            int elId = MtConvert.StrToInt(row["OE_EL_ID"].ToString());
            oRELEMCNCBindingSource.Filter = "OEC_OR_KEY = " + orKey + " AND OEC_EL_IDX = " + elId;
            oRELEMACTBindingSource.Filter = "OEA_OR_KEY = " + orKey + " AND OEA_EL_IDX = " + elId;
        }

        /// <summary>
        /// A click on the empty grid area saves pending element edits, as the other grids do.
        /// </summary>
        private void dgvORELEMENTS_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hi = dgvORELEMENTS.HitTest(e.X, e.Y);
            if (hi.Type == DataGridViewHitTestType.None && btnSaveOrElements.Enabled && !readOnlyPermission)
                SaveOrElements(true);
        }

        /// <summary>
        /// After a right click the clicked row becomes the current one, so the context menu acts
        /// on it.
        /// </summary>
        private void dgvORELEMENTS_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (!dgvORELEMENTS.Rows[e.RowIndex].Selected)
                dgvORELEMENTS.CurrentCell = dgvORELEMENTS[e.ColumnIndex, e.RowIndex];
        }

        /// <summary>
        /// Makes a visible cell of the current row current again, which commits the cell just
        /// written.
        /// </summary>
        private void SetNewExistCellPosition()
        {
            DataGridViewCell cell = dgvORELEMENTS.CurrentCell;
            if (cell == null)
                return;
            foreach (DataGridViewCell c in dgvORELEMENTS.Rows[cell.RowIndex].Cells)
            {
                if (c != cell && c.Visible)
                {
                    dgvORELEMENTS.CurrentCell = c;
                    break;
                }
            }
            dgvORELEMENTS.CurrentCell = cell;
        }

        /// <summary>
        /// Drops rows that were added but never got their key, so the save does not fail on them.
        /// </summary>
        private void removeUnsedRow()
        {
            foreach (DataTable table in dataSet1.Tables)
            {
                if (table.PrimaryKey.Length == 0)
                    continue;
                for (int i = table.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow row = table.Rows[i];
                    if (row.RowState != DataRowState.Added)
                        continue;
                    foreach (DataColumn key in table.PrimaryKey)
                    {
                        if (row[key] == DBNull.Value || row[key].ToString() == string.Empty)
                        {
                            table.Rows.Remove(row);
                            break;
                        }
                    }
                }
            }
        }

        private void btnUpOrElements_Click(object sender, EventArgs e) { MoveOrElement(true); }
        private void btnDownOrElements_Click(object sender, EventArgs e) { MoveOrElement(false); }

        /// <summary>
        /// Moves the current element one place up or down within its position and keeps it
        /// current.
        /// </summary>
        private void MoveOrElement(bool up)
        {
            DataRowView current = oRELEMENTSBindingSource.Current as DataRowView;
            if (current == null || readOnlyPermission)
                return;
            if (btnSaveOrElements.Enabled)
                SaveOrElements(true);
            int elId = up
                ? OrElements.Up(dgvORELEMENTS, oRELEMENTSBindingSource, current, dataSet1.ORELEMENTS, this)
                : OrElements.Down(dgvORELEMENTS, oRELEMENTSBindingSource, current, dataSet1.ORELEMENTS, this);
            if (elId == 0)
                return;
            int pos = oRELEMENTSBindingSource.Find("OE_EL_ID", elId);
            if (pos >= 0)
                oRELEMENTSBindingSource.Position = pos;
        }

        #endregion

        #region Change tracking

        /// <summary>
        /// Makes user edits in the header controls enable the order's save button. The element and
        /// position pages have their own tracking (EventChangeForOrElements/-Positions).
        /// </summary>
        public void ChangeValueControl(Form frm)
        {
            TrackChanges(frm.Controls, OrderValueChanged, true);
        }

        /// <summary>
        /// Attaches (or with attach false only detaches) the change tracking of the element page.
        /// </summary>
        private void EventChangeForOrElements(bool attach)
        {
            TrackChanges(tabElementi.Controls, OrElementValueChanged, attach);
        }

        private void EventChangeForOrPositions()
        {
            TrackChanges(tabPozicije.Controls, OrPositionValueChanged, true);
        }

        /// <summary>
        /// Hooks the events a user change raises (typing, clicking, closing a list) on every
        /// control below coll, removing an earlier subscription first so none is doubled. Grids
        /// and lookups keep their own handlers; the element, position and selection pages are
        /// skipped for the header.
        /// </summary>
        private void TrackChanges(Control.ControlCollection coll, EventHandler handler, bool attach)
        {
            foreach (Control c in coll)
            {
                if (c is DataGridView)
                    continue;
                if (c is UcLookup || (handler == OrderValueChanged && (c == tabElementi || c == tabPozicije || c == tabIzbor)))
                    continue;
                if (c is TextBox)
                {
                    c.KeyPress -= OnTrackedKeyPress;
                    if (attach)
                        c.KeyPress += OnTrackedKeyPress;
                }
                else if (c is CheckBox || c is RadioButton || c is NumericUpDown)
                {
                    c.Click -= handler;
                    if (attach)
                        c.Click += handler;
                }
                else if (c is ComboBox)
                {
                    ((ComboBox)c).DropDownClosed -= handler;
                    if (attach)
                        ((ComboBox)c).DropDownClosed += handler;
                }
                if (c.HasChildren)
                    TrackChanges(c.Controls, handler, attach);
            }
        }

        /// <summary>
        /// A typed character marks the page the text box lies on as changed.
        /// </summary>
        private void OnTrackedKeyPress(object sender, KeyPressEventArgs e)
        {
            for (Control c = sender as Control; c != null; c = c.Parent)
            {
                if (c == tabElementi) { OrElementValueChanged(sender, e); return; }
                if (c == tabPozicije) { OrPositionValueChanged(sender, e); return; }
            }
            OrderValueChanged(sender, e);
        }

        private void OrderValueChanged(object sender, EventArgs e)
        {
            if (!readOnlyPermission)
                btnSave.Enabled = true;
        }

        private void OrElementValueChanged(object sender, EventArgs e)
        {
            if (!readOnlyPermission)
                btnSaveOrElements.Enabled = true;
        }

        private void OrPositionValueChanged(object sender, EventArgs e)
        {
            if (!readOnlyPermission)
                btnSaveOrPosition.Enabled = true;
        }

        #endregion
    }
}
