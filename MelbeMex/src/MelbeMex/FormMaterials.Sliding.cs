/*
 * Edits the interior-hole and sliding-door data of the current material through several grids.
 * Interior holes are shown with localized labels, take macro paths by drag and drop, get blank
 * rows inserted beside the current row, and can be copied to the database or swapped through the
 * clipboard. LoadSliding builds the materialSlidingDoor object and fills the parameter grid from
 * MATHOLES; SaveSlidingDoor and the click handlers then work on that object and on grid cells
 * found by the aliased column names. A floating list box offers the unused float parameters of the
 * chosen Mtsx file. btnSave.Enabled is set when edits are pending and cleared after the immediate
 * save on an empty-area click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ElvoRix.MTpro;
using VelraLin;
using VelraLin.LanguageSupport;
using Mtsx = ElvoRix.MTpro.Mtsx;

namespace MelbeMex
{
	/// <summary>
	/// This form enables the user to edit the materials used by the furnitures objects.
	/// Only advanced users should edit materials.
	/// </summary>
	public partial class FormMaterials : Form
	{
		#region "DgvInteriorHoles"

		/// <summary>
		/// Only the displayed text changes, not the bound value: integer codes in the Side and
		/// Origin columns and the strings Hole or Cut in HoleType are replaced by localized
		/// descriptions. A code that matches no branch is shown raw. The (int) casts expect a boxed
		/// int; any other type throws InvalidCastException, which the SystemException handler
		/// reports in a message box.
		/// </summary>
		private void dgvInteriorHoles_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			try {
				if (dgvInteriorHoles.Columns[e.ColumnIndex].DataPropertyName == "Side") {
					// DBNull and null both yield an empty or missing string here, so new or unset
					// rows keep their empty display.
					if ((e.Value != null) && (e.Value.ToString() != "")) {
						if ((int)e.Value == (int)AlsaZo.CuboidFaces.Left) {
							e.Value = LangSupp.Data.LoadString("InteriorSideLeft.Description");
						} else if ((int)e.Value == (int)AlsaZo.CuboidFaces.Right) {
							e.Value = LangSupp.Data.LoadString("InteriorSideRight.Description");
						} else if ((int)e.Value == (int)AlsaZo.CuboidFaces.Top) {
							e.Value = LangSupp.Data.LoadString("InteriorSideTop.Description");
						} else if ((int)e.Value == (int)AlsaZo.CuboidFaces.Bottom) {
							e.Value = LangSupp.Data.LoadString("InteriorSideBottom.Description");
						} else if ((int)e.Value == (int)AlsaZo.CuboidFaces.Back) {
							e.Value = LangSupp.Data.LoadString("InteriorSideBack.Description");
						} else if ((int)e.Value == (int)AlsaZo.CuboidFaces.Front) {
							e.Value = LangSupp.Data.LoadString("InteriorSideFront.Description");
						}
					}
				} else if (dgvInteriorHoles.Columns[e.ColumnIndex].DataPropertyName == "Origin") {
					if ((e.Value != null) && (e.Value.ToString() != "")) {
						// Same pattern as Side, covering all nine origin positions of a face.
						if ((int)e.Value == (int)AlsaZo.FaceOrigins.LeftTop) {
							e.Value = LangSupp.Data.LoadString("InteriorOriginLeftTop.Description");
						} else if ((int)e.Value == (int)AlsaZo.FaceOrigins.LeftMiddle) {
							e.Value = LangSupp.Data.LoadString("InteriorOriginLeftMiddle.Description");
						} else if ((int)e.Value == (int)AlsaZo.FaceOrigins.LeftBottom) {
							e.Value = LangSupp.Data.LoadString("InteriorOriginLeftBottom.Description");
						} else if ((int)e.Value == (int)AlsaZo.FaceOrigins.MiddleTop) {
							e.Value = LangSupp.Data.LoadString("InteriorOriginMiddleTop.Description");
						} else if ((int)e.Value == (int)AlsaZo.FaceOrigins.MiddleMiddle) {
							e.Value = LangSupp.Data.LoadString("InteriorOriginMiddleMiddle.Description");
						} else if ((int)e.Value == (int)AlsaZo.FaceOrigins.MiddleBottom) {
							e.Value = LangSupp.Data.LoadString("InteriorOriginMiddleBottom.Description");
						} else if ((int)e.Value == (int)AlsaZo.FaceOrigins.RightTop) {
							e.Value = LangSupp.Data.LoadString("InteriorOriginRightTop.Description");
						} else if ((int)e.Value == (int)AlsaZo.FaceOrigins.RightMiddle) {
							e.Value = LangSupp.Data.LoadString("InteriorOriginRightMiddle.Description");
						} else if ((int)e.Value == (int)AlsaZo.FaceOrigins.RightBottom) {
							e.Value = LangSupp.Data.LoadString("InteriorOriginRightBottom.Description");
						}
					}
				} else if (dgvInteriorHoles.Columns[e.ColumnIndex].DataPropertyName == "HoleType") {
					if ((e.Value != null) && (e.Value.ToString() != "")) {
						// HoleType is stored as text, so it is compared as a string rather than
						// cast.
						if (e.Value.ToString() == "Hole") {
							e.Value = LangSupp.Data.LoadString("InteriorHole.Description");
						} else if (e.Value.ToString() == "Cut") {
							e.Value = LangSupp.Data.LoadString("InteriorCut.Description");
						}
					}
				}
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}

		/// <summary>
		/// Adding macro file to the grid row from dragndrop file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void dgvInteriorHoles_DragDrop(object sender, DragEventArgs e)
		{
			try {
				if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
					// The drag coordinates are in screen space, so they are converted to grid
					// client coordinates before the hit test.
					Point p = dgvInteriorHoles.PointToClient(new Point(e.X, e.Y));
					DataGridView.HitTestInfo hit = dgvInteriorHoles.HitTest(p.X, p.Y);
					// A drop is accepted only when the target cell's column is bound to
					// InteriorMacro; drops on other columns are ignored.
					if (dgvInteriorHoles[hit.ColumnIndex, hit.RowIndex].OwningColumn.DataPropertyName == "InteriorMacro") {
						string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
						string filepath = string.Empty;


						// Only the first dropped file is used, even when several are dropped.
						if (!string.IsNullOrEmpty(files[0])) {
							filepath = files[0].ToString();
						}
						// The lower-cased extension must contain mac, so .MAC or .mac pass and
						// .txt returns without changes. An empty path has an empty extension and
						// also returns.
						if (!Path.GetExtension(filepath).ToLower().Contains("mac")) {
							return;
						}

                        if (hit.ColumnIndex != -1 & hit.RowIndex != -1) {
						    // The grid stores the macro path relative to Global.Params.MacPath,
						    // not the absolute dropped path.
						    dgvInteriorHoles[hit.ColumnIndex, hit.RowIndex].Value = MaterialsHelper.GetRelativePath(Global.Params.MacPath, filepath);
                        }

						// EndEdit commits the cell, and EndCurrentEdit then pushes the committed
						// value into the bound item so the change is not lost when the row is
						// left.
						dgvInteriorHoles.EndEdit();
						CurrencyManager cm = (CurrencyManager)dgvLiftHoles.BindingContext[dgvInteriorHoles.DataSource, dgvInteriorHoles.DataMember];
						cm.EndCurrentEdit();
						
						//Fix refresh problem
						dgvInteriorHoles.CurrentCell = dgvInteriorHoles[hit.ColumnIndex - 1, hit.RowIndex];
						// Moving the current cell to the left neighbour and back redraws the
						// edited cell with its new value.
						dgvInteriorHoles.CurrentCell = dgvInteriorHoles[dgvInteriorHoles.CurrentCell.ColumnIndex + 1, hit.RowIndex];
						// Enabling Save marks the dropped path as a pending change.
						btnSave.Enabled = true;
					}
				}
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}

		/// <summary>
		/// Checking if mouse click is on empty datagridview area
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void dgvInteriorHoles_MouseClick(object sender, MouseEventArgs e)
		{
			try {
				// Without a selected material there is nothing to save to, so the click is
				// ignored.
				DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
				if (drv == null) {
					return;
				}
				DataGridView.HitTestInfo hit = dgvInteriorHoles.HitTest(e.X, e.Y);
				// A click on the grid's empty background (HitTestType.None) commits the edit and
				// saves the interior holes of the current material at once.
				if (hit.Type == DataGridViewHitTestType.None) {
					// The position defaults to 0,0 when there is no current cell. It is remembered
					// because the save can reset the current cell.
					int colIndex = 0;
					int rowIndex = 0;
					if (dgvInteriorHoles.CurrentCell != null) {
						colIndex = dgvInteriorHoles.CurrentCell.ColumnIndex;
						rowIndex = dgvInteriorHoles.CurrentCell.RowIndex;
					}
					dgvInteriorHoles.EndEdit();
					SaveInterior(drv["MAT_KEY"].ToString());
					if (dgvInteriorHoles.CurrentCell != null) {
						dgvInteriorHoles.CurrentCell = dgvInteriorHoles[colIndex, rowIndex];
					}
					// The save has just been done, so there is nothing pending.
					btnSave.Enabled = false;
				}
				//File empty datagridview area
				if (hit.ColumnIndex == -1) {
					// ColumnIndex is -1 both for empty space and for row headers, so either kind
					// of click turns multi-selection on.
					dgvInteriorHoles.MultiSelect = true;
				}
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}

		private void dgvInteriorHoles_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			try {
				// After editing, an empty Side cell defaults to the Left face. Only null is
				// checked here, while Origin below also treats DBNull and empty text as empty.
				if (dgvInteriorHoles.Columns[e.ColumnIndex].DataPropertyName == "Side") {
					if (dgvInteriorHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) {
						dgvInteriorHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (int)AlsaZo.CuboidFaces.Left;
					}
				}
				if (dgvInteriorHoles.Columns[e.ColumnIndex].DataPropertyName == "Origin") {
					if (Convert.ToString(dgvInteriorHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == "") {
						// An empty Origin defaults to LeftTop.
						dgvInteriorHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (int)AlsaZo.FaceOrigins.LeftTop;
					}
				}
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}


		private void btnInteriorInsUp_Click(object sender, EventArgs e)
		{
			InsertInteriorAboveBelow(InsertTypes.Above);
		}

		private void btnInteriorInsDown_Click(object sender, EventArgs e)
		{
			InsertInteriorAboveBelow(InsertTypes.Below);
		}

		/// <summary>
		/// Builds a new list from materialInterior.Holes, with a new blank InteriorHole placed next
		/// to the current row. For example, holes A,B,C with the current row 1 (B) become A,new,B,C
		/// for Above and A,B,new,C for Below.
		/// </summary>
		private void InsertInteriorAboveBelow(InsertTypes insertType)
		{
			try {
				DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
				if (drv == null) {
					return;
				}
				// With exactly one grid row there is nothing to insert beside, so the method
				// returns.
				if (dgvInteriorHoles.RowCount == 1) {
					return;
				}
				if (dgvInteriorHoles.CurrentCell == null) {
					return;
				}

				int colIndex = dgvInteriorHoles.CurrentCell.ColumnIndex;
				int rowIndex = dgvInteriorHoles.CurrentCell.RowIndex;

				BindingList<InteriorHole> newbindingList = new BindingList<InteriorHole>();
				int j = 0;
				// j counts list positions to match the grid row index. If the current row index
				// equals no list position, as on the grid's new-row line, no blank hole is added.
				foreach (InteriorHole interiorHole in materialInterior.Holes) {
					if (rowIndex == j) {
						if ((insertType == InsertTypes.Above)) {
							newbindingList.Add(new InteriorHole());
							newbindingList.Add(interiorHole);
						} else if (insertType == InsertTypes.Below) {
							newbindingList.Add(interiorHole);
							newbindingList.Add(new InteriorHole());
						}
					} else {
						newbindingList.Add(interiorHole);
					}
					j += 1;
				}
				// The old list is emptied and replaced, and the grid is rebound so it shows the
				// rebuilt list.
				materialInterior.Holes.Clear();
				materialInterior.Holes = newbindingList;
				dgvInteriorHoles.DataSource = materialInterior.Holes;

				if ((insertType == InsertTypes.Above)) {
					//Restore current cell
					if (dgvInteriorHoles.CurrentCell != null) {
						// For Above, the blank row now sits at the old index, so the same index
						// selects it. In the example the current cell stays on row 1, which is the
						// new blank row.
						dgvInteriorHoles.CurrentCell = dgvInteriorHoles.Rows[rowIndex].Cells[colIndex];
					}
				} else if (insertType == InsertTypes.Below) {
					if (dgvInteriorHoles.CurrentCell != null) {
						// For Below, the blank row is one further down, so in the example the
						// current cell moves to row 2.
						dgvInteriorHoles.CurrentCell = dgvInteriorHoles.Rows[rowIndex + 1].Cells[colIndex];
					}
				}

				// Opens the editor on the selected blank cell so the user can type into it
				// directly.
				dgvInteriorHoles.BeginEdit(true);
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}


		private void btnInteriorCopy_Click(object sender, EventArgs e)
		{
			try {
				DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
				if (drv == null) {
					return;
				}
				if (dgvInteriorHoles.CurrentCell == null) {
					return;
				}

				int colIndex = dgvInteriorHoles.CurrentCell.ColumnIndex;
				int rowIndex = dgvInteriorHoles.CurrentCell.RowIndex;

				// Each selected row with a Side value is written as a separate MATHOLES record of
				// type InteriorHoleStandard under the current material. Rows without a Side are
				// skipped.
				foreach (DataGridViewRow r in dgvInteriorHoles.Rows) {
					if (r.Selected == true) {
						if (r.Cells["InteriorSide"].Value != null) {
							using (SqlHelper cmd = new SqlHelper()) {
								// GetMaxMhHoleIdCon is called once for each copied row, after the
								// previous copy has been written, and its result becomes this
								// record's hole id.
								int MAX_MHHoleID = GetMaxMhHoleIdCon(drv["MAT_KEY"].ToString());
								cmd.Add("MH_MAT_KEY", drv["MAT_KEY"].ToString());
								cmd.Add("MH_HOLE_ID", MAX_MHHoleID);
								cmd.Add("MH_HOLE_TYPE", (int)MaterialHole.HoleTypeEnum.InteriorHoleStandard);
								// Column layout of an interior hole record: INT1 side, INT2
								// origin, DOUBLE1 and DOUBLE2 the width and height offsets, DEP
								// depth, DIA diameter, STR1 hole type, STR2 material and STR5
								// macro. The other slots are zero or null.
								cmd.Add("MH_INT1", MtConvert.StrToInt(Convert.ToString(r.Cells["InteriorSide"].Value)));
								cmd.Add("MH_INT2", MtConvert.StrToInt(Convert.ToString(r.Cells["InteriorOrigin"].Value)));
								cmd.Add("MH_DOUBLE1", MtConvert.StrToFloatCC(Convert.ToString(r.Cells["InteriorOffW"].Value)));
								cmd.Add("MH_DOUBLE2", MtConvert.StrToFloatCC(Convert.ToString(r.Cells["InteriorOffH"].Value)));
								cmd.Add("MH_DOUBLE3", 0.0);
								cmd.Add("MH_DOUBLE4", 0.0);
								cmd.Add("MH_DEP", MtConvert.StrToFloatCC(Convert.ToString(r.Cells["InteriorDep"].Value)));
								cmd.Add("MH_DIA", MtConvert.StrToFloatCC(Convert.ToString(r.Cells["InteriorDia"].Value)));
								cmd.Add("MH_STR1", Convert.ToString(r.Cells["InteriorHoleType"].Value));
								cmd.Add("MH_STR2", Convert.ToString(r.Cells["InteriorMaterial"].Value));
								cmd.Add("MH_STR3", DBNull.Value);
								cmd.Add("MH_STR4", DBNull.Value);
								cmd.Add("MH_STR5", Convert.ToString(r.Cells["InteriorMacro"].Value));
								cmd.Add("MH_STR6", DBNull.Value);
								cmd.Add("MH_STR7", DBNull.Value);
								cmd.Add("MH_STR8", DBNull.Value);


								// Execute gets the table name and a where clause built from
								// material key, hole id and hole type, which identify the record
								// being written.
								cmd.Execute("MATHOLES", "MH_MAT_KEY = " + StringExtension.Quoted(drv["MAT_KEY"].ToString()) + " and MH_HOLE_ID=" + MAX_MHHoleID + " and MH_HOLE_TYPE=" + (int)MaterialHole.HoleTypeEnum.InteriorHoleStandard);
							}
						}
					}
				}

				// Reloads from the database so the new copies show in the grid, then puts the
				// current cell back where it was.
				LoadInterior(drv["MAT_KEY"].ToString());
				//Restore current cell
				if (dgvInteriorHoles.CurrentCell != null) {
					dgvInteriorHoles.CurrentCell = dgvInteriorHoles.Rows[rowIndex].Cells[colIndex];
				}
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}


		private void btnInteriorCopyRows_Click(object sender, EventArgs e)
		{
			Clipboard.Clear();
			// The whole hole list, not just the selected rows, is placed on the clipboard under
			// the custom format InteriorHoles.
			Clipboard.SetData("InteriorHoles", materialInterior.Holes);

		}

		private void btnInteriorPasteRows_Click(object sender, EventArgs e)
		{
			try {
				if (Clipboard.ContainsData("InteriorHoles")) {
					// Paste replaces the current material's complete hole list rather than
					// appending to it, and Save is enabled so the change can be stored.
					materialInterior.Holes = (BindingList<InteriorHole>)Clipboard.GetData("InteriorHoles");
					dgvInteriorHoles.DataSource = materialInterior.Holes;
					btnSave.Enabled = true;
				}
			} catch (SystemException ex) {
				// Clipboard data that failed to paste is cleared, so the next paste does not fail
				// the same way.
				Clipboard.Clear();
				MessageBoxes.ShowErrorException(ex);
			}
		}
		#endregion

		#region "DgvSliding"


		private void LoadSliding(string matKey)
		{
			try {
				// Only the material key is passed; the other constructor arguments are null or 0.
				materialSlidingDoor = new MaterialSlidingDoor(matKey, null, null, 0);
				dgvSlidingHoles.DataSource = materialSlidingDoor.Holes;

				// Sorting is turned off so the rows keep the order of the Holes list.
				dgvSlidingHoles.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);

				dgvSlidingHoles.Columns.Cast<DataGridViewColumn>().ToList().ForEach(c => c.Visible = true);
				dgvSlidingHoles.MultiSelect = true;

				txtSlidingMtsx.Text = materialSlidingDoor.Mtsx;

                using (var fbConn = new FbConnection(Global.DB.ConnectionString)) {
				    fbConn.Open();
				
                    // Reads the SlidingDoorVar records of the material in hole id order. The
                    // aliases equal the grid column names used by the save, delete and click
                    // handlers. The LEFT OUTER JOIN keeps a parameter that has no USERPARAMETERS
                    // entry, with an empty description.
                    using (var fbda = new FbDataAdapter(
                        " SELECT " +
                        " MH_HOLE_ID as dgvSlidingDoorVar_MH_HOLE_ID," +
                        " MH_STR1 as dgvSlidingDoorVar_MH_STR1," +
                        " UP_DESC as dgvSlidingDoorVar_UP_DESC," +
                        " MH_DOUBLE1 as dgvSlidingDoorVar_MH_DOUBLE1" +
                        " FROM MATHOLES LEFT OUTER JOIN " +
                        " USERPARAMETERS ON (MATHOLES.MH_STR1 = USERPARAMETERS.UP_KEY )" +
                        " WHERE MH_MAT_KEY = " + StringExtension.Quoted(matKey) +
                        " AND MH_HOLE_TYPE=" + (int)MaterialHole.HoleTypeEnum.SlidingDoorVar + " " +
                        " ORDER BY MH_HOLE_ID ASC", fbConn)) {
                        var ds = new DataSet();
					    fbda.Fill(ds, "MATHOLES");
					
                        dgvSlidingDoorVar.DataSource = ds.Tables["MATHOLES"];
					
                        dgvSlidingDoorVar.Columns.Cast<DataGridViewColumn>().ToList().
						    ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
					
                        // Column 0 is the hole id. It is hidden, but DeleteSlidingDoorSprem still
                        // reads it to find the database record.
                        dgvSlidingDoorVar.Columns[0].Visible = false;
                        dgvSlidingDoorVar.Columns[1].Visible = true;
                        dgvSlidingDoorVar.Columns[2].Visible = true;
                        dgvSlidingDoorVar.Columns[3].Visible = true;	
				    }
                    fbConn.Dispose();
                }
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}

		private void SaveSlidingDoor(string matKey)
		{
			try {
				// The parameter collection is rebuilt from scratch out of the grid, so rows
				// deleted in the grid drop out. Rows with a null name, such as the new-row line,
				// are skipped. Each value is parsed from its cell text with StrToFloatCC.
				materialSlidingDoor.MtsxParameters.Clear();
				foreach (DataGridViewRow r in dgvSlidingDoorVar.Rows) {
					if (r.Cells["dgvSlidingDoorVar_MH_STR1"].Value != null) {
						materialSlidingDoor.MtsxParameters.Add(Convert.ToString(r.Cells["dgvSlidingDoorVar_MH_STR1"].Value), MtConvert.StrToFloatCC(Convert.ToString(r.Cells["dgvSlidingDoorVar_MH_DOUBLE1"].Value)));
					}
				}
				// The Mtsx path comes from the text box before SaveHoles writes the object.
				materialSlidingDoor.Mtsx = txtSlidingMtsx.Text;

				materialSlidingDoor.SaveHoles();
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}

		private void DeleteSlidingDoorSprem(string matKey)
		{
			try {
				// Nothing is deleted unless the user confirms with Yes.
				DialogResult dr = MessageBoxes.ShowDelete(null, null, null);
				if (dr == DialogResult.Yes) {
					foreach (DataGridViewRow r in dgvSlidingDoorVar.SelectedRows) {
						if (dgvSlidingDoorVar["dgvSlidingDoorVar_MH_STR1", r.Index].Value != null) {
							// A selected row whose name is empty text has no database record. The
							// current row is removed from the grid only, and the method returns,
							// so any further selected rows are not processed. A null name goes on
							// to the database delete.
							if (dgvSlidingDoorVar["dgvSlidingDoorVar_MH_STR1", r.Index].Value.ToString() == string.Empty) {
								dgvSlidingDoorVar.Rows.Remove(dgvSlidingDoorVar.CurrentRow);
								return;
							}
						}
						// The record is found by material key, the hidden hole id and the
						// SlidingDoorVar type, and the grid row is removed afterwards.
						SqlFunc.ExecuteCmdSql(" DELETE FROM MATHOLES WHERE " + " MH_MAT_KEY = " + StringExtension.Quoted(matKey.Trim()) + " AND MH_HOLE_ID = " + MtConvert.StrToInt(Convert.ToString(dgvSlidingDoorVar["dgvSlidingDoorVar_MH_HOLE_ID", r.Index].Value)) + " AND MH_HOLE_TYPE = " + (int)MaterialHole.HoleTypeEnum.SlidingDoorVar);
						dgvSlidingDoorVar.Rows.RemoveAt(r.Index);
					}
				}
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}

		private void dgvSlidingDoorVar_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Without an Mtsx file name there is no parameter list to offer, so the pop-up is not
			// opened.
			if (!string.IsNullOrEmpty(txtSlidingMtsx.Text)) {
				dgvSlidingDoor_CellMouseClick(sender, e, txtSlidingMtsx.Text);
			}
		}

		private void dgvSlidingDoor_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e, string path)
		{
			// Clicks on the row header (column -1) are ignored.
			if (e.ColumnIndex == -1) {
				return;
			}
			try {
				// The pop-up opens only when the current cell is in the parameter-name column.
				if (dgvSlidingDoorVar.Columns[dgvSlidingDoorVar.CurrentCell.ColumnIndex].DataPropertyName == "dgvSlidingDoorVar_MH_STR1") {
					dgvSlidingDoorVar.NotifyCurrentCellDirty(true);
					List<string> usedNames = new List<string>();
					foreach (DataGridViewRow row in dgvSlidingDoorVar.Rows) {
						// Names already used by any row, including the row being edited, are
						// collected so the list offers only unassigned parameters.
						if (!row.IsNewRow && !string.IsNullOrEmpty(row.Cells["dgvSlidingDoorVar_MH_STR1"].Value.ToString())) {
							usedNames.Add(row.Cells["dgvSlidingDoorVar_MH_STR1"].Value.ToString());
						}
					}

					var m = Mtsx.Create(Path.Combine(Global.Params.MtsxPath, path));
					if (m != null) {
						// Only non-reserved float parameters of the loaded Mtsx file are offered,
						// minus the names in use.
						var floatParams = m.NodeData.Parameters.Where(p => (!p.Reserved && p is ParFloat));
						List<Parameter> sprem = floatParams.Where(p => !usedNames.Contains(p.Name)).ToList();

						// Value holds the parameter name, Text its description from
						// Global.MTproUserParamTable, and ParValue the parameter's value from the
						// file, which becomes the default cell value on pick.
						DataTable cbTable = new DataTable();
						cbTable.Columns.Add(new DataColumn("Value", typeof(string)));
						cbTable.Columns.Add(new DataColumn("Text", typeof(string)));
						cbTable.Columns.Add(new DataColumn("ParValue", typeof(decimal)));

                        // Each click creates a new list box; the previous one is hidden first so
                        // two are never shown together.
                        if (listBoxSlidingDoorSprem != null) {
						    listBoxSlidingDoorSprem.Hide();
                        }
						listBoxSlidingDoorSprem = new ListBox();
						
						//add mouse movement handler
						listBoxSlidingDoorSprem.MouseMove += listBoxSlidingDoorSprem_MouseMove;
						
						listBoxSlidingDoorSprem.Hide();
						int lboxWidth = 0;
						foreach (Parameter par in sprem) {
							DataRow row = cbTable.NewRow();
							row["Value"] = par.Name;
							row["Text"] = Global.MTproUserParamTable[par.Name].Description;
							row["ParValue"] = par.Value;
							cbTable.Rows.Add(row);

							Graphics g = listBoxSlidingDoorSprem.CreateGraphics();
							// The list width follows the widest description, measured with the
							// list box's font.
							int modW = Convert.ToInt32(g.MeasureString(row["Text"].ToString(), listBoxSlidingDoorSprem.Font).Width);
							if (modW > lboxWidth) {
								lboxWidth = modW;
							}
						}

						Rectangle rec = dgvSlidingDoorVar.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
						listBoxSlidingDoorSprem.Parent = this;
						listBoxSlidingDoorSprem.BringToFront();
						// Width is the larger of the widest text and the cell width, plus
						// DPI-scaled padding; for example text 150 and cell 120 give 150 plus the
						// scaled 23.
						if (lboxWidth > rec.Width) {
							listBoxSlidingDoorSprem.Width = lboxWidth + Global.DpiRecalc(23);
						} else {
							listBoxSlidingDoorSprem.Width = rec.Width + Global.DpiRecalc(23);
						}
						// The list is placed under the clicked cell using DPI-scaled offsets from
						// the form's client origin.
						listBoxSlidingDoorSprem.Left = Global.DpiRecalc(13) + rec.Left;
						listBoxSlidingDoorSprem.Top = Global.DpiRecalc(dgvSlidingDoorVar.Location.Y) + Global.DpiRecalc(101) + rec.Top + rec.Height;
						// The lambda captures cbTable so the click handler can look up the chosen
						// parameter's ParValue.
						listBoxSlidingDoorSprem.Click += (sender2, e2) => 
							listBoxSlidingDoor_Click(sender2, e2, cbTable);
						listBoxSlidingDoorSprem.DataSource = cbTable;
						listBoxSlidingDoorSprem.ValueMember = "Value";
						listBoxSlidingDoorSprem.DisplayMember = "Text";
						// Height is fixed at 210 for 15 or more items and otherwise is one item
						// more than the count; 4 items of height 15 give 75, and an empty list
						// gets two item heights.
						if (listBoxSlidingDoorSprem.Items.Count >= 15) {
							listBoxSlidingDoorSprem.Height = 210;
						} else if (listBoxSlidingDoorSprem.Items.Count > 0) {
							listBoxSlidingDoorSprem.Height = listBoxSlidingDoorSprem.ItemHeight * (listBoxSlidingDoorSprem.Items.Count + 1);
						} else {
							listBoxSlidingDoorSprem.Height = listBoxSlidingDoorSprem.ItemHeight * 2;
						}


						// When the list would run past the bottom of the form's client area, it is
						// moved above the cell instead.
						if (listBoxSlidingDoorSprem.Top + listBoxSlidingDoorSprem.Height > ClientSize.Height) {
							listBoxSlidingDoorSprem.Top = listBoxSlidingDoorSprem.Top - listBoxSlidingDoorSprem.Height - Global.DpiRecalc(26);
						}


						string slcValue = string.Empty;
						if (!string.IsNullOrEmpty(dgvSlidingDoorVar.CurrentCell.Value.ToString())) {
							slcValue = dgvSlidingDoorVar.CurrentCell.Value.ToString();
						}

						// The cell's current value is selected in the list only when the list has
						// items and the value is set.
						if (listBoxSlidingDoorSprem.Items.Count > 0 & !string.IsNullOrEmpty(slcValue)) {
							listBoxSlidingDoorSprem.SelectedValue = slcValue;
						}

						listBoxSlidingDoorSprem.Show();
					}
				}
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}

        private void dgvSlidingDoorVar_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Moving to another cell closes any open pop-up.
            if (listBoxSlidingDoorSprem != null) {
                listBoxSlidingDoorSprem.Hide();
            }
        }

		private void listBoxSlidingDoor_Click(object sender, EventArgs e, DataTable dataTable)
		{
			try {
				//set value for cell and refresh images
				dgvSlidingDoorVar.CurrentCell.Value = listBoxSlidingDoorSprem.SelectedValue;
				//set Description for cell
				dgvSlidingDoorVar.Rows[dgvSlidingDoorVar.CurrentCell.RowIndex].Cells["dgvSlidingDoorVar_UP_DESC"].Value = listBoxSlidingDoorSprem.GetItemText(listBoxSlidingDoorSprem.SelectedItem);

				// The row is found by its quoted parameter name, which is the list's ValueMember.
				DataRow[] result = dataTable.Select("Value = " + StringExtension.Quoted(listBoxSlidingDoorSprem.SelectedValue.ToString()));
				if (result != null && result.Length > 0) {
					dgvSlidingDoorVar.Rows[dgvSlidingDoorVar.CurrentCell.RowIndex].Cells["dgvSlidingDoorVar_MH_DOUBLE1"].Value = result[0]["ParValue"].ToString();
				}
				dgvSlidingDoorVar.Focus();
				// The current cell moves to the value column so the user can change the default at
				// once.
				dgvSlidingDoorVar.CurrentCell = dgvSlidingDoorVar["dgvSlidingDoorVar_MH_DOUBLE1", dgvSlidingDoorVar.CurrentCell.RowIndex];
				listBoxSlidingDoorSprem.Hide();
                btnSave.Enabled = true;
			} catch (SystemException ex) {
				MessageBoxes.ShowErrorException(ex);
			}
		}

        private void listBoxSlidingDoorSprem_MouseMove(object sender, MouseEventArgs e)
        {
            // The item under the pointer is highlighted; outside all items IndexFromPoint returns
            // -1, which clears the selection.
            listBoxSlidingDoorSprem.SelectedIndex = listBoxSlidingDoorSprem.IndexFromPoint(e.Location);
        }

		private void txtDrawerSlideMacro_TextChanged(object sender, EventArgs e)
		{
			// Invalidating the picture box makes its Paint handler redraw with the new macro text.
			picDrawerSlide.Invalidate();
		}

		private void picSliding(object sender, PaintEventArgs e)
		{
			// Drawing is left to MaterialsHelper.pictureBoxPaint, which gets the macro text box.
			MaterialsHelper.pictureBoxPaint(sender, e, txtDrawerSlideMacro);
		}

		#endregion

		#region "dgvHoles"
		private void dgvSlidingHoles_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete) {
				// The Delete key removes the selected rows of the sliding holes grid through
				// DeleteSelectedRows.
				DeleteSelectedRows(sender);
			}
		}

		private void dgvSlidingDoorVar_KeyDown(object sender, KeyEventArgs e)
		{
			// Without a current material there is no key to delete under, so every key press is
			// ignored.
			DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
			if (drv == null) {
				return;
			}

			if (e.KeyCode == Keys.Delete) {
				DeleteSlidingDoorSprem(drv["MAT_KEY"].ToString());
			}
		}
		#endregion
	}
}
