/*
 * Drives the order-elements grid of the orders form: keyboard handling, copying and deleting
 * element rows, edge-picture and material-field checks, and saving order positions. Key handlers
 * on the grid and its text editing control call the lookups, copy, delete and validation routines.
 * Copied rows get new element IDs from GetLastOE_EL_ID, which looks at both the database and the
 * grid. Validation writes into the grid's current row and then commits through
 * oRELEMENTSBindingSource, so it runs only when the grid's current row and the binding position
 * agree. Deleting and saving write straight to the Firebird connection generalConnect and then
 * refill the bound tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using static MelbeMex.OrElemExtraMat;
using VelraLin;
using MelbeMex.Properties;

namespace MelbeMex
{
	public partial class FormOrders : Form
	{
		/// <summary>
		/// Returns the next free element ID for the current order: one above the larger of two
		/// values, the database maximum for the order and the largest ID in the grid, which may
		/// hold rows not yet saved. The start value 100001 is used when both maxima are zero or
		/// both are below 100000. Returns 0 when there is no current order, or when any step
		/// throws, after the error is shown.
		/// </summary>
		private int GetLastOE_EL_ID()
		{
			try
			{
				DataRowView dataRowView = (DataRowView)oRDERSBindingSource.Current;
				if (dataRowView == null)
				{
					return 0;
				}
				int maxDbId = 0;
				// MAX over no matching rows gives one row holding NULL, which reads as an empty
				// string, so the value is checked for empty before it is converted.
				using (FbCommand cmd = new FbCommand(" SELECT MAX(OE_EL_ID) as OE_EL_ID  FROM ORELEMENTS  WHERE OE_OR_KEY = @OR_KEY", generalConnect))
				{
					cmd.Parameters.AddWithValue("@OR_KEY", dataRowView["OR_KEY"].ToString());
					using (FbDataReader fbDataReader = cmd.ExecuteReader())
					{
						if (fbDataReader.Read() && !string.IsNullOrEmpty(fbDataReader["OE_EL_ID"].ToString()))
						{
							maxDbId = VelraLin.MtConvert.StrToInt(fbDataReader["OE_EL_ID"].ToString());
						}
						fbDataReader.Close();
					}
				}
				int maxGridId = 0;
				// This keeps the largest number found in any row, whatever the row order.
				foreach (DataGridViewRow gr in dgvORELEMENTS.Rows)
				{
					if (gr.Cells["OE_EL_ID"].Value != null && gr.Cells["OE_EL_ID"].Value.ToString() != "")
					{
						maxGridId = Math.Max(maxGridId, Convert.ToInt32(gr.Cells["OE_EL_ID"].Value.ToString()));
					}
				}
				// Worked cases: database 100005 and grid 100007 give 100008; 0 and 0 give 100001;
				// 500 and 20 give 100001; 500 and 100003 give 100004, because only both values
				// being below 100000 forces the start value.
				if (maxDbId == 0 && maxGridId == 0)
				{
					return 100001;
				}
				if (maxDbId < 100000 && maxGridId < 100000)
				{
					return 100001;
				}
				if (maxDbId >= maxGridId)
				{
					return maxDbId + 1;
				}
				return maxGridId + 1;
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
				return 0;
			}
		}

		private void dgvORELEMENTS_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		/// <summary>
		/// The grid reuses one text editing control across cells, so the handler is removed before
		/// it is added; without the removal every edit would attach it again and each key would run
		/// it once per attachment.
		/// </summary>
		private void dgvORELEMENTS_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewTextBoxEditingControl)
			{
				DataGridViewTextBoxEditingControl editingControl = e.Control as DataGridViewTextBoxEditingControl;
				editingControl.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORELEMENTS_PreviewKeyDown);
				editingControl.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORELEMENTS_PreviewKeyDown);
			}
		}

		/// <summary>
		/// Handles keys pressed in a text cell being edited. Only F9 with no modifier keys opens a
		/// lookup. After an element-key lookup, every material box is validated again.
		/// </summary>
		private void dgvORELEMENTS_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (readOnlyPermission)
			{
				return;
			}
			if (e.KeyData == Keys.F9)
			{
				try
				{
					int x = dgvORELEMENTS.CurrentCellAddress.X;
					// The lookup is chosen by the bound column name, not by column position, so
					// reordering columns does not change which lookup opens.
					if (dgvORELEMENTS.Columns[x].DataPropertyName == "OE_POS_KEY")
					{
						LookUpOE_POS_KEY();
					}
					else if (dgvORELEMENTS.Columns[x].DataPropertyName == "OE_EL_KEY")
					{
						LookUpOE_EL_KEY(false);
						ValidateAll();
					}
					else if (dgvORELEMENTS.Columns[x].DataPropertyName == "OE_MAT1_KEY" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_MAT2_KEY" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_EF_MAT" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_EB_MAT" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_EL_MAT" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_ER_MAT" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_SUR_F" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_SUR_B" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_SUR_F2" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_SUR_B2" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_VAR_F" ||
									dgvORELEMENTS.Columns[x].DataPropertyName == "OE_VAR_B")
					{
						// All material, surface and variant columns share one lookup, which is
						// passed the column name.
						LookUpMaterials(dgvORELEMENTS.Columns[x].DataPropertyName.ToString());
					}
				}
				catch (SystemException ex)
				{
					MessageBoxes.ShowErrorException(ex);
				}
			}
			// For Up or Down, the edit in progress is committed first, so the picture and
			// validation checks read the committed cell value; rows without an element ID are
			// skipped.
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
			{
				dgvORELEMENTS.CurrentRow.DataGridView.EndEdit();
				DataGridViewRow dataGridViewRow = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex];
				if (dataGridViewRow.Cells["OE_EL_ID"].Value != null && dataGridViewRow.Cells["OE_EL_ID"].Value.ToString() != "")
				{
					CheckPicture();
					ValidateAll();
				}
			}
			// Any key other than F9 or Escape pressed without Ctrl marks the elements as changed.
			// With Ctrl held, only Ctrl+V does, so shortcuts such as Ctrl+C leave the save button
			// as it was.
			if (e.KeyCode != Keys.F9 && !e.Control && e.KeyCode != Keys.Escape)
			{
				btnSaveOrElements.Enabled = true;
			}
			else if (e.Control && e.KeyCode == Keys.V)
			{
				btnSaveOrElements.Enabled = true;
			}
		}

		/// <summary>
		/// Delete, with or without Ctrl, removes the selected elements. Ctrl+F8 copies whole
		/// selected rows as new elements. With no row selected, it copies the current cell's value
		/// into the same column of the row below and moves the cursor down.
		/// </summary>
		private void dgvORELEMENTS_KeyDown(object sender, KeyEventArgs e)
		{
			if (readOnlyPermission)
			{
				return;
			}
			if ((e.KeyCode == Keys.Delete && e.Control) || e.KeyCode == Keys.Delete)
			{
				DeleteOrElements();
			}
			if (e.KeyCode == Keys.F8 && e.Control)
			{
				if (dgvORELEMENTS.SelectedRows.Count > 0)
				{
					CopyDataGridView();
				}
				else
				{
					try
					{
						int x = dgvORELEMENTS.CurrentCellAddress.X;
						int y = dgvORELEMENTS.CurrentCellAddress.Y;
						// The fill-down is skipped when the row below is the grid's last row,
						// index RowCount-1. With 5 rows and the cursor on row 3, row 4 is last and
						// nothing is copied; with the cursor on row 2, the value goes to row 3.
						if (dgvORELEMENTS.RowCount - 1 != y + 1)
						{
							if (dgvORELEMENTS.Rows[y].Cells[dgvORELEMENTS.Columns[x].DataPropertyName].Value != null || dgvORELEMENTS.Rows[y].Cells[dgvORELEMENTS.Columns[x].DataPropertyName].Value.ToString() != "")
							{
								dgvORELEMENTS.Rows[y + 1].Cells[dgvORELEMENTS.Columns[x].DataPropertyName].Value = dgvORELEMENTS.Rows[y].Cells[dgvORELEMENTS.Columns[x].DataPropertyName].Value;
							}
							// The cursor moves only if the target cell is visible, because setting
							// CurrentCell to a cell in a hidden row or column throws.
							SetKeyValue();
							if (dgvORELEMENTS[dgvORELEMENTS.CurrentCell.ColumnIndex, dgvORELEMENTS.CurrentCell.RowIndex + 1].Visible)
							{
								dgvORELEMENTS.CurrentCell = dgvORELEMENTS[dgvORELEMENTS.CurrentCell.ColumnIndex, dgvORELEMENTS.CurrentCell.RowIndex + 1];
							}
						}
					}
					catch (SystemException ex)
					{
						MessageBoxes.ShowErrorException(ex);
					}
				}
				btnSaveOrElements.Enabled = true;
			}
		}

        /// <summary>
        /// Appends one new row to the bound DataView for each selected grid row and copies cell
        /// values by column index, so grid column i must match table column i. OE_EL_ID is replaced
        /// by a fresh ID that counts up from GetLastOE_EL_ID: with a start of 100008 and three
        /// selected rows, the copies get 100008, 100009 and 100010. SelectedRows is walked from its
        /// end to its start, and the binding source then moves to the last row.
        /// </summary>
        public void CopyDataGridView()
        {
            int newElId = GetLastOE_EL_ID();
            for (int i = dgvORELEMENTS.SelectedRows.Count - 1; i >= 0; i--)
            {
                DataView dataView = oRELEMENTSBindingSource.List as DataView;
                DataRowView dataRowView = dataView.AddNew();
                int columnIndex = 0;
                foreach (DataGridViewCell item in dgvORELEMENTS.SelectedRows[i].Cells)
                {
                    if (dgvORELEMENTS.Columns[columnIndex].DataPropertyName == "OE_EL_ID")
                    {
                        dataRowView[columnIndex] = newElId;
                    }
                    else
                    {
                        dataRowView[columnIndex] = item.Value;
                    }
                    columnIndex++;
                }
                newElId++;
            }
            oRELEMENTSBindingSource.MoveLast();
        }

        /// <summary>
        /// After confirmation, deletes the selected element rows of the current order. It then
        /// reloads the elements and their dependent tables and puts the cursor back near its old
        /// place.
        /// </summary>
        public void DeleteOrElements()
        {
            try
            {
                DataRowView currentElement = (DataRowView)oRELEMENTSBindingSource.Current;
                if (currentElement == null)
                {
                    return;
                }
                // Unsaved element changes are saved before the delete and the reload that follows
                // it.
                if (btnSaveOrElements.Enabled)
                {
                    SaveOrElements(true);
                }
                int columnIndex = 0;
                int rowIndex = 0;
                if (dgvORELEMENTS.CurrentCell != null)
                {
                    columnIndex = dgvORELEMENTS.CurrentCell.ColumnIndex;
                    rowIndex = dgvORELEMENTS.CurrentCell.RowIndex;
                }
                bool deleted = false;
                List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow item in dgvORELEMENTS.Rows)
                {
                    // The grid's new-row placeholder is never collected, even when it is selected.
                    if (!item.IsNewRow && item.Selected)
                    {
                        selectedRows.Add(item);
                    }
                }
                string question = string.Empty;
                // For one row, the question names its key and description plus the tab and form
                // captions. Zero or several rows get the generic question.
                if (selectedRows.Count == 1)
                {
                    question = string.Format(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.DeleteRecord2", "Ali ste prepričani, da želite izbrisati zapis {0} iz tabele {1}?"), (selectedRows[0].Cells["OE_EL_KEY"].Value.ToString() + " " + selectedRows[0].Cells["OE_EL_DESC"].Value.ToString()), tabElementi.Text + " " + Text);
                }
                else
                {
                    question = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.DeleteSelectedOrElements", "Ali želite izbrisati izbrane elemente?");
                }
                if (MessageBoxes.ShowDelete(question, null, null) == DialogResult.Yes)
                {
                    foreach (DataGridViewRow selectedRow in selectedRows)
                    {
                        if (!string.IsNullOrEmpty(selectedRow.Cells["OE_EL_ID"].Value.ToString()))
                        {
                            // Only rows with OE_MC3D = 0 are removed; a row with any other value
                            // stays in the database and comes back on the refill. Every row is
                            // matched using the order key of the current element.
                            using (FbCommand cmd = new FbCommand(" DELETE FROM ORELEMENTS WHERE OE_OR_KEY = @OR_KEY AND OE_EL_ID = @EL_ID AND OE_MC3D = 0 ", generalConnect))
                            {
                                cmd.Parameters.AddWithValue("@OR_KEY", currentElement["OE_OR_KEY"].ToString());
                                cmd.Parameters.AddWithValue("@EL_ID", selectedRow.Cells["OE_EL_ID"].Value);
                                cmd.ExecuteNonQuery();
                            }
                        }
                        // Once the user confirms, the flag is set for every selected row,
                        // including rows without an ID that issue no delete, so the reload runs
                        // whenever Yes was chosen with rows selected.
                        deleted = true;
                    }
                }
                if (deleted)
                {
                    FillOrElements();
                    LoadORELEMEXTRAMAT();
                    oRELEMCNCTableAdapter.Fill(dataSet1.ORELEMCNC);
                    oRELEMACTTableAdapter.FillByActivities(dataSet1.ORELEMACT);
                    if (oRELEMENTSBindingSource.Count > 0)
                    {
                        // The old cursor row is clamped to the new last row. With the cursor on
                        // row 7 and three rows left, it moves to row 2 in the same column, if that
                        // cell is visible.
                        if (dgvORELEMENTS.RowCount <= rowIndex)
                        {
                            if (dgvORELEMENTS[columnIndex, dgvORELEMENTS.RowCount - 1].Visible)
                            {
                                dgvORELEMENTS.CurrentCell = dgvORELEMENTS[columnIndex, dgvORELEMENTS.RowCount - 1];
                            }
                        }
                        else if (dgvORELEMENTS[columnIndex, rowIndex].Visible)
                        {
                            dgvORELEMENTS.CurrentCell = dgvORELEMENTS[columnIndex, rowIndex];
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
		/// Sets the four edge pictures from the OE_EF_BA, OE_EB_BA, OE_EL_BA and OE_ER_BA cells of
		/// the current row. An empty value or 0 shows the NalimekZa image and any other value shows
		/// the NalimekPred image. A null cell leaves its picture unchanged.
		/// </summary>
		public void CheckPicture()
		{
			if (dgvORELEMENTS.CurrentCell == null)
			{
				return;
			}
			if (dgvORELEMENTS.CurrentCell.RowIndex == -1)
			{
				return;
			}
			if (dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_BA"].Value != null)
			{
				if (string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_BA"].Value.ToString()) || dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_BA"].Value.ToString() == "0")
				{
					pictureBoxOE_EF_BA.Image = Resources.NalimekZa.GetDPIresizedImage();
				}
				else
				{
					pictureBoxOE_EF_BA.Image = Resources.NalimekPred.GetDPIresizedImage();
				}
			}
			if (dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_BA"].Value != null)
			{
				if (string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_BA"].Value.ToString()) || dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_BA"].Value.ToString() == "0")
				{
					pictureBoxOE_EB_BA.Image = Resources.NalimekZa.GetDPIresizedImage();
				}
				else
				{
					pictureBoxOE_EB_BA.Image = Resources.NalimekPred.GetDPIresizedImage();
				}
			}
			if (dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_BA"].Value != null)
			{
				if (string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_BA"].Value.ToString()) || dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_BA"].Value.ToString() == "0")
				{
					pictureBoxOE_EL_BA.Image = Resources.NalimekZa.GetDPIresizedImage();
				}
				else
				{
					pictureBoxOE_EL_BA.Image = Resources.NalimekPred.GetDPIresizedImage();
				}
			}
			if (dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_BA"].Value != null)
			{
				if (string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_BA"].Value.ToString()) || dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_BA"].Value.ToString() == "0")
				{
					pictureBoxOE_ER_BA.Image = Resources.NalimekZa.GetDPIresizedImage();
				}
				else
				{
					pictureBoxOE_ER_BA.Image = Resources.NalimekPred.GetDPIresizedImage();
				}
			}
		}

        /// <summary>
        /// Rebinds the extra-material grid to the rows for the current element, looked up by its
        /// order key and element ID. When there is no current element, nothing is rebound and the
        /// grid keeps its earlier rows.
        /// </summary>
        private void LoadORELEMEXTRAMAT()
        {
            DataRowView dataRowView = (DataRowView)oRELEMENTSBindingSource.Current;
            if (dataRowView == null)
            {
                return;
            }
            OrElemExtraMatDal orElemExtraMatDal = new OrElemExtraMatDal();
            bsOrElemExtraMat.DataSource = orElemExtraMatDal.GetWithMaterialByOrKeyElId(Convert.ToString(dataRowView["OE_OR_KEY"]), VelraLin.MtConvert.StrToInt(Convert.ToString(dataRowView["OE_EL_ID"])));
            dgvORELEMEXTRAMAT.DataSource = bsOrElemExtraMat;
        }

		/// <summary>
		/// Refills the CNC table and puts the cursor back on the same column and row index, if the
		/// grid has rows and that cell is visible. With no earlier current cell, it tries column 0,
		/// row 0.
		/// </summary>
		private void LoadORELEMCNC()
		{
			int columnIndex = 0;
			int rowIndex = 0;
			if (dgvORELEMCNC.CurrentCell != null)
			{
				columnIndex = dgvORELEMCNC.CurrentCell.ColumnIndex;
				rowIndex = dgvORELEMCNC.CurrentCell.RowIndex;
			}
			oRELEMCNCTableAdapter.Fill(dataSet1.ORELEMCNC);
			if (dgvORELEMCNC.Rows.Count > 0 && dgvORELEMCNC[columnIndex, rowIndex].Visible)
			{
				dgvORELEMCNC.CurrentCell = dgvORELEMCNC[columnIndex, rowIndex];
			}
		}

		/// <summary>
		/// Checks the material of the validated box without overwriting thickness, and redraws the
		/// edge panel.
		/// </summary>
		private void textBox_Validated(object sender, EventArgs e)
		{
			ValidateTextBox(sender, copyThick: false, refreshPictureNalimki: true);
		}

		/// <summary>
		/// Checks every material box against the current row and copies material thickness into the
		/// grid. Only the ER call redraws the edge panel, so the picture is drawn once, after all
		/// four edge materials are handled.
		/// </summary>
		public void ValidateAll()
		{
			ValidateTextBox(textOE_EF_MAT, copyThick: true);
			ValidateTextBox(textOE_EB_MAT, copyThick: true);
			ValidateTextBox(textOE_EL_MAT, copyThick: true);
			ValidateTextBox(textOE_ER_MAT, copyThick: true, refreshPictureNalimki: true);
			ValidateTextBox(textOE_MAT1_KEY, copyThick: true);
			ValidateTextBox(textOE_MAT2_KEY, copyThick: true);
		}

		/// <summary>
		/// Checks one material text box against the current element row. An empty box is filled
		/// from the grid, and the material's weight unit is looked up. For non-volume materials,
		/// the material thickness is copied into the row when copyThick is set. Thickness and rib
		/// boxes are editable only for volume materials, whose unit is M3 or KM3. The row is
		/// committed through the binding source at the end.
		/// </summary>
		private void ValidateTextBox(object sender, bool copyThick = false, bool refreshPictureNalimki = false)
		{
			if (dgvORELEMENTS.CurrentCell == null)
			{
				return;
			}
			// Cell writes go to the grid's current row and the commit goes to the binding source's
			// current row, so both must point at the same row.
			if (dgvORELEMENTS.CurrentCell.RowIndex == -1 || oRELEMENTSBindingSource.Position != dgvORELEMENTS.CurrentCell.RowIndex)
			{
				return;
			}
			if (sender == textOE_EF_MAT)
			{
				if (string.IsNullOrEmpty(textOE_EF_MAT.Text))
				{
					textOE_EF_MAT.Text = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_MAT"].Value.ToString();
				}
				string weightUnitEF = MATERIALS.GetWUn(textOE_EF_MAT.Text);
				// Example: a material with unit M3 gives isVolumeEF true, keeps the typed
				// thickness and leaves the thickness and rib boxes editable. With any other unit,
				// OE_EF_THK is overwritten with the material thickness when copyThick is set, and
				// both boxes are locked.
				bool isVolumeEF = weightUnitEF == "M3" || weightUnitEF == "KM3";
				if (copyThick && !isVolumeEF)
				{
					string thickEF = MATERIALS.GetThick(textOE_EF_MAT.Text);
					dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_THK"].Value = VelraLin.MtConvert.StrToFloatCC(thickEF);
				}
				textOE_EF_THK.ReadOnly = !isVolumeEF;
				textOE_EF_RIB.ReadOnly = !isVolumeEF;
				// When both surface columns are empty, this edge's BA cell is reset to 0 and its
				// picture to NalimekZa. The other edge branches repeat the same rule.
				if (string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_F"].Value.ToString()) && string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_B"].Value.ToString()))
				{
					pictureBoxOE_EF_BA.Image = Resources.NalimekZa.GetDPIresizedImage();
					dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_BA"].Value = 0;
				}
			}
			else if (sender == textOE_EB_MAT)
			{
				if (string.IsNullOrEmpty(textOE_EB_MAT.Text))
				{
					textOE_EB_MAT.Text = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_MAT"].Value.ToString();
				}
				string weightUnitEB = MATERIALS.GetWUn(textOE_EB_MAT.Text);
				bool isVolumeEB = weightUnitEB == "M3" || weightUnitEB == "KM3";
				if (copyThick && !isVolumeEB)
				{
					string thickEB = MATERIALS.GetThick(textOE_EB_MAT.Text);
					dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_THK"].Value = VelraLin.MtConvert.StrToFloatCC(thickEB);
				}
				textOE_EB_THK.ReadOnly = !isVolumeEB;
				textOE_EB_RIB.ReadOnly = !isVolumeEB;
				if (string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_F"].Value.ToString()) && string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_B"].Value.ToString()))
				{
					pictureBoxOE_EB_BA.Image = Resources.NalimekZa.GetDPIresizedImage();
					dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_BA"].Value = 0;
				}
			}
			else if (sender == textOE_EL_MAT)
			{
				if (string.IsNullOrEmpty(textOE_EL_MAT.Text))
				{
					textOE_EL_MAT.Text = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_MAT"].Value.ToString();
				}
				string weightUnitEL = MATERIALS.GetWUn(textOE_EL_MAT.Text);
				bool isVolumeEL = weightUnitEL == "M3" || weightUnitEL == "KM3";
				if (copyThick && !isVolumeEL)
				{
					string thickEL = MATERIALS.GetThick(textOE_EL_MAT.Text);
					dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_THK"].Value = VelraLin.MtConvert.StrToFloatCC(thickEL);
				}
				textOE_EL_THK.ReadOnly = !isVolumeEL;
				textOE_EL_RIB.ReadOnly = !isVolumeEL;
				if (string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_F"].Value.ToString()) && string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_B"].Value.ToString()))
				{
					pictureBoxOE_EL_BA.Image = Resources.NalimekZa.GetDPIresizedImage();
					dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_BA"].Value = 0;
				}
			}
			else if (sender == textOE_ER_MAT)
			{
				if (string.IsNullOrEmpty(textOE_ER_MAT.Text))
				{
					textOE_ER_MAT.Text = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_MAT"].Value.ToString();
				}
				// Unlike the EF, EB and EL branches, the unit here is looked up from the grid cell
				// instead of the text box, while the thickness still comes from the text box.
				string weightUnitER = MATERIALS.GetWUn(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_MAT"].Value.ToString());
				bool isVolumeER = weightUnitER == "M3" || weightUnitER == "KM3";
				if (copyThick && !isVolumeER)
				{
					string thickER = MATERIALS.GetThick(textOE_ER_MAT.Text);
					dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_THK"].Value = VelraLin.MtConvert.StrToFloatCC(thickER);
				}
				textOE_ER_THK.ReadOnly = !isVolumeER;
				textOE_ER_RIB.ReadOnly = !isVolumeER;
				if (string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_F"].Value.ToString()) && string.IsNullOrEmpty(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_B"].Value.ToString()))
				{
					pictureBoxOE_ER_BA.Image = Resources.NalimekZa.GetDPIresizedImage();
					dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_BA"].Value = 0;
				}
			}
			else if (sender == textOE_MAT1_KEY)
			{
				if (string.IsNullOrEmpty(textOE_MAT1_KEY.Text))
				{
					textOE_MAT1_KEY.Text = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT1_KEY"].Value.ToString();
				}
				string weightUnitMat1 = MATERIALS.GetWUn(textOE_MAT1_KEY.Text);
				bool isVolumeMat1 = weightUnitMat1 == "M3" || weightUnitMat1 == "KM3";
				if (copyThick && !isVolumeMat1)
				{
					// For MAT1, the thickness string is stored as returned, and an empty result
					// becomes DBNull. The thickness box is then also set, from the trimmed key
					// text.
					string thickMat1 = MATERIALS.GetThick(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT1_KEY"].Value.ToString());
					if (string.IsNullOrEmpty(thickMat1))
					{
						dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT1_THK"].Value = DBNull.Value;
					}
					else
					{
						dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT1_THK"].Value = thickMat1;
					}
					textOE_MAT1_THK.Text = MATERIALS.GetThick(textOE_MAT1_KEY.Text.Trim());
				}
				textOE_MAT1_THK.ReadOnly = !isVolumeMat1;
			}
			else if (sender == textOE_MAT2_KEY)
			{
				if (string.IsNullOrEmpty(textOE_MAT2_KEY.Text))
				{
					textOE_MAT2_KEY.Text = dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT2_KEY"].Value.ToString();
				}
				// As in the ER branch, the MAT2 unit and thickness come from the grid cell; the
				// thickness box is not updated here.
				string weightUnitMat2 = MATERIALS.GetWUn(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT2_KEY"].Value.ToString());
				bool isVolumeMat2 = weightUnitMat2 == "M3" || weightUnitMat2 == "KM3";
				if (copyThick && !isVolumeMat2)
				{
					string thickMat2 = MATERIALS.GetThick(dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT2_KEY"].Value.ToString());
					if (string.IsNullOrEmpty(thickMat2))
					{
						dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT2_THK"].Value = DBNull.Value;
					}
					else
					{
						dgvORELEMENTS.Rows[dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT2_THK"].Value = thickMat2;
					}
				}
				textOE_MAT2_THK.ReadOnly = !isVolumeMat2;
			}
			if (refreshPictureNalimki)
			{
				panelEdgeAll1.RefreshPicture((DataRowView)oRELEMENTSBindingSource.Current, "OE");
			}
			// Commits the cell values written above into the binding source's current DataRow.
			oRELEMENTSBindingSource.EndEdit();
		}

        /// <summary>
        /// Reads the thickness and weight unit for one material key. The ref values stay as passed
        /// when no material matches; an empty thickness then becomes 0. With no connection, nothing
        /// changes.
        /// </summary>
        private void GetMatThickOUnFromMaterials(string value, ref string MAT_THICK, ref string MAT_W_UN)
        {
            if (generalConnect != null)
            {

                using (FbCommand cmd = new FbCommand(" SELECT MAT_THICK, MAT_W_UN  FROM MATERIALS  WHERE MAT_KEY = @MAT_KEY", generalConnect))
                {
                    cmd.Parameters.AddWithValue("@MAT_KEY", value);
                    using (FbDataReader fbDataReader = cmd.ExecuteReader())
                    {
                        if (fbDataReader.Read())
                        {
                            MAT_W_UN = fbDataReader["MAT_W_UN"].ToString();
                            MAT_THICK = fbDataReader["MAT_THICK"].ToString();
                        }
                        fbDataReader.Close();
                    }
                }
                if (string.IsNullOrEmpty(MAT_THICK))
                {
                    MAT_THICK = "0";
                }
            }
        }

		/// <summary>
		/// Commits the typed thickness before redrawing, so the edge panel is drawn from the
		/// updated row values.
		/// </summary>
		private void textOE_THK_Leave(object sender, EventArgs e)
		{
			oRELEMENTSBindingSource.EndEdit();
			panelEdgeAll1.RefreshPicture((DataRowView)oRELEMENTSBindingSource.Current, "OE");
		}

		/// <summary>
		/// Saves the order or the current position when either save button is enabled, then reloads
		/// and restores the positions. The PositionChanged handler is detached for the whole save
		/// because the reloads move the orders position. The finally block reattaches it, also
		/// after the early return or an error.
		/// </summary>
		private void SavePositions()
		{
			try
			{
				oRDERSBindingSource.PositionChanged -= ORDERSBindingSource_PositionChanged;
				if (btnSave.Enabled || btnSaveOrPosition.Enabled)
				{
					DataRowView currentOrder = (DataRowView)oRDERSBindingSource.Current;
					if (currentOrder == null)
					{
						return;
					}
					// The order key and old position key are read before saving, so a renamed
					// position can be detected afterwards by comparing the old key with the text
					// box.
					string orKey = currentOrder["OR_KEY"].ToString();
					string orPosKey = string.Empty;
					DataRowView currentPosition = (DataRowView)oRPOSITIONSBindingSource.Current;
					if (currentPosition != null)
					{
						orPosKey = currentPosition["OP_POS_KEY"].ToString();
					}
					dgvORPOSITIONS.EndEdit();
					int position = oRPOSITIONSBindingSource.Position;
					// When the order itself has changes, SaveOrders does the save. Otherwise only
					// the position data is written and the orders list is reloaded.
					if (btnSave.Enabled)
					{
						SaveOrders(orKey);
					}
					else
					{
						int orderPosition = oRDERSBindingSource.Position;
						Validate();
						SaveAddDataPos();
						oRPOSITIONSBindingSource.EndEdit();
						oRPOSMATBindingSource.EndEdit();
						removeUnsedRow();
						tableAdapterManager.UpdateAll(dataSet1);
						SaveOrPostMemo();
						btnSaveOrPosition.Enabled = false;
						// A changed position key is written to this order's elements in the
						// database. The element, CNC, extra-material and activity tables are then
						// refilled so they show the new key.
						if (textOP_POS_KEY.Text.Trim() != orPosKey)
						{
							using (FbCommand cmd = new FbCommand("UPDATE ORELEMENTS set OE_POS_KEY = @NEW_POS_KEY WHERE OE_POS_KEY = @OLD_POS_KEY and OE_OR_KEY = @OR_KEY", generalConnect))
							{
								cmd.Parameters.AddWithValue("@NEW_POS_KEY", textOP_POS_KEY.Text);
								cmd.Parameters.AddWithValue("@OLD_POS_KEY", orPosKey);
								cmd.Parameters.AddWithValue("@OR_KEY", orKey);
								cmd.ExecuteNonQuery();
							}
							FillOrElements();
							oRELEMCNCTableAdapter.Fill(dataSet1.ORELEMCNC);
							oRELEMCNCBindingSource.Sort = "OEC_IDX ASC";
							LoadORELEMEXTRAMAT();
							oRACTIVITIESTableAdapter.FillByActivities(dataSet1.ORACTIVITIES);
							oRELEMACTTableAdapter.FillByActivities(dataSet1.ORELEMACT);
						}
						// The orders list is reloaded with the same filter that loaded it, and the
						// earlier orders position is then set back.
						if (_FilterType == FilterType.AllRecords)
						{
							oRDERSTableAdapter.FillByDelNal(dataSet1.ORDERS, OrderNo);
							oRPOSITIONSTableAdapter.FillByOrKey(dataSet1.ORPOSITIONS, OrderNo);
						}
						else if (_FilterType == FilterType.LoadOrders1)
						{
							LoadOrders(yearFromFilter, yearToFilter, false, "", "", "");
						}
						else if (_FilterType == FilterType.LoadOrders2)
						{
							LoadOrders(yearFromFilter, yearToFilter, typeFilter, false, "", "", "");
						}
						else if (_FilterType == FilterType.LoadOrders3)
						{
							LoadOrders(yearFromFilter, yearToFilter, type2Filter, type3Filter, false, "", "", "");
						}
						oRDERSBindingSource.Position = orderPosition;
					}
					// Both save paths end the same way: the save buttons are disabled, the
					// position tabs are refilled, the positions row is restored, and
					// updateComputedField runs for the order.
					btnSaveOrPosition.Enabled = false;
					FillTabOnPositions(false);
					oRPOSITIONSBindingSource.Position = position;
					updateComputedField(orKey, false);
					btnSaveOrMaterials.Enabled = false;
					btnSaveOrPostMat.Enabled = false;
				}
			}
			catch (DBConcurrencyException ex)
			{
				// Only concurrency errors are caught and shown. Any other exception leaves the
				// method after finally has reattached the handler.
				MessageBoxes.ShowErrorException(ex);
			}
			finally
			{
				oRDERSBindingSource.PositionChanged += ORDERSBindingSource_PositionChanged;
			}
		}
	}
}
