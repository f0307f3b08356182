using System;
using System.Collections.Generic;
using System.ComponentModel;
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
	/// <summary>
	/// The drilling page (tabPageIzvrtine): one panel per drilling type (MAT_DRILL), loaded and
	/// saved through the Material* class of that type; the sliding-door, CON and activity grids.
	/// </summary>
	public partial class FormMaterials : Form
	{
		#region Drilling types

		/// <summary>
		/// Combo items of an enum: the DescriptionEx text of each member with the member itself.
		/// </summary>
		private static List<ar<string, Enum>> EnumItems(Type enumType)
		{
			// Each member's DescriptionEx attribute is read through reflection on its enum field.
			// Enum.GetValues yields members in order of their underlying values, so the combos
			// list them in that order.
			return Enum.GetValues(enumType).Cast<Enum>()
				.Select(value => new ar<string, Enum>(
					(Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionExAttribute)) as DescriptionExAttribute).Description, value))
				.ToList();
		}

		/// <summary>
		/// The fixed lists of the drilling page: silencer types and lock types.
		/// </summary>
		private void fillCmbIzvrtine()
		{
			cmbSilencerType.DataSource = EnumItems(typeof(SilencerTypes));
			// DisplayMember and ValueMember name properties of the item type, so SelectedValue is
			// the enum member itself and can be compared or cast directly.
			cmbSilencerType.DisplayMember = "Description";
			cmbSilencerType.ValueMember = "value";

			cmbLockLockType.DataSource = EnumItems(typeof(LockTypes));
			cmbLockLockType.DisplayMember = "Description";
			cmbLockLockType.ValueMember = "value";
		}

		/// <summary>
		/// The drilling types; ShelveHoles and FreeHoles have no description and are left out.
		/// </summary>
		private void FillCmbMatDrill()
		{
			// Binds only once; binding again would reset the selection the user already made.
			if (cmbMatDrill.DataSource != null) return;
			// Items whose Description is null are dropped here, so those drilling types can never
			// be chosen from the combo.
			cmbMatDrill.DataSource = EnumItems(typeof(DrillTypes)).Where(i => i.Description != null).ToList();
			cmbMatDrill.DisplayMember = "Description";
			cmbMatDrill.ValueMember = "value";
		}

		private Panel HolePanel(DrillTypes drillType)
		{
			// Maps a drilling type to its panel. None and any type not listed give null, and every
			// caller skips a null panel.
			switch (drillType)
			{
				case DrillTypes.Dowel: return panelDowel;
				case DrillTypes.Connector: return panelVezniki;
				case DrillTypes.Hinge: return panelKotneSpone;
				case DrillTypes.MountingPlate: return panelMountingPlate;
				case DrillTypes.Handle: return panelHandle;
				case DrillTypes.Drawer: return panelVodila;
				case DrillTypes.FrontFixing: return panelFrontFixing;
				case DrillTypes.Silencer: return panelSilencer;
				case DrillTypes.Lock: return panelLock;
				case DrillTypes.Leg: return panelLeg;
				case DrillTypes.Lift: return panelLift;
				case DrillTypes.InteriorHoles: return panelInteriorHoles;
				case DrillTypes.SlidingDoor: return panelSliding;
				case DrillTypes.HandleProfile: return panelHandleProfile;
				case DrillTypes.DrawerSlide: return panelDrawerSlide;
				case DrillTypes.Cutting: return panelCutting;
				default: return null;
			}
		}

		private void HideAllHolePanels()
		{
			// Walks every enum value rather than a list of panels, so a type added to the switch
			// in HolePanel is hidden here as well.
			foreach (DrillTypes drillType in Enum.GetValues(typeof(DrillTypes)))
			{
				Panel panel = HolePanel(drillType);
				if (panel != null) panel.Visible = false;
			}
		}

		private DrillTypes SelectedDrillType()
		{
			// SelectedValue can be null or not yet an enum while the combo is empty or binding,
			// and then None is returned. None has no panel and no case in the load or save switch,
			// so nothing is shown or saved.
			return cmbMatDrill.SelectedValue is DrillTypes ? (DrillTypes)cmbMatDrill.SelectedValue : DrillTypes.None;
		}

		/// <summary>
		/// Shows the panel of the selected drilling type and loads its data for the current material.
		/// </summary>
		private void LoadIzvrtine()
		{
			try
			{
				// Panels are hidden first so that only the panel of the new type stays visible.
				// With no current material every panel stays hidden.
				HideAllHolePanels();
				DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
				if (drv == null) return;
				string matKey = drv["MAT_KEY"].ToString();
				DrillTypes drillType = SelectedDrillType();
				Panel panel = HolePanel(drillType);
				if (panel != null) panel.Visible = true;

				switch (drillType)
				{
					case DrillTypes.Dowel:
						MaterialDowel dowel = new MaterialDowel(matKey);
						txtDowelDia.Text = dowel.Dia.ToString();
						txtDowelDepVer.Text = dowel.DepVer.ToString();
						txtDowelDepHor.Text = dowel.DepHor.ToString();
						chbDowelGlue.Checked = dowel.Glue;
						break;
					case DrillTypes.Connector: LoadConnector(matKey); break;
					case DrillTypes.Hinge: LoadHinge(matKey); break;
					case DrillTypes.MountingPlate: LoadMountingPlate(matKey); break;
					case DrillTypes.Handle:
						MaterialHandle handle = new MaterialHandle(matKey);
						// A NumericUpDown throws when Value is set outside its range, so the
						// stored count is clamped first. If the box allowed 1 to 10, a stored 0
						// would show as 1 and a stored 12 as 10.
						txtHandleHolesQty.Value = Math.Max(txtHandleHolesQty.Minimum, Math.Min(txtHandleHolesQty.Maximum, handle.HolesQty));
						txtHandleRaster.Text = handle.Raster.ToString();
						txtHandleDia.Text = handle.Dia.ToString();
						txtHandlePrevis.Text = handle.Previs.ToString();
						txtHandleDep.Text = handle.Dep.ToString();
						chbHandleRotate.Checked = handle.Rotate;
						chbHandleMacBehindDoor.Checked = handle.MacBehindDoor;
						break;
					case DrillTypes.Drawer: LoadDrive(matKey); break;
					case DrillTypes.FrontFixing:
						MaterialFrontFixing frontFixing = new MaterialFrontFixing(matKey);
						txtFrontFixingDia.Text = frontFixing.Dia.ToString();
						txtFrontFixingDep.Text = frontFixing.Dep.ToString();
						break;
					case DrillTypes.Silencer:
						MaterialSilencer silencer = new MaterialSilencer(matKey);
						txtSilencerDia.Text = silencer.Dia.ToString();
						txtSilencerDep.Text = silencer.Dep.ToString();
						txtSilencerQty.Text = silencer.Qty.ToString();
						txtSilencerRaster.Text = silencer.Raster.ToString();
						txtSilencerOffD.Text = silencer.OffD.ToString();
						txtSilencerRasterD.Text = silencer.RasterD.ToString();
						cmbSilencerType.SelectedValue = silencer.Type;
						break;
					case DrillTypes.Lock: LoadLock(matKey); break;
					case DrillTypes.Leg: LoadLeg(matKey); break;
					case DrillTypes.Lift: LoadLift(matKey); break;
					case DrillTypes.InteriorHoles: LoadInterior(matKey); break;
					case DrillTypes.SlidingDoor: LoadSliding(matKey); break;
					case DrillTypes.HandleProfile: LoadHandleProfile(matKey); break;
					case DrillTypes.DrawerSlide:
						MaterialDrawerSlide slide = new MaterialDrawerSlide(matKey);
						txtDrawerSlideHoles.Text = slide.Holes;
						txtDrawerSlideOffsetZ.Text = slide.OffsetZ;
						txtDrawerSlideHoles2.Text = slide.Holes2;
						txtDrawerSlideOffsetZ2.Text = slide.OffsetZ2.ToString();
						break;
					case DrillTypes.Cutting:
						MaterialCutting cutting = new MaterialCutting(matKey);
						txtCuttingWidth.Text = cutting.Width.ToString();
						txtCuttingDepth.Text = cutting.Depth.ToString();
						txtCuttingRadius.Text = cutting.Radius.ToString();
						break;
				}
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		/// <summary>
		/// Saves the data of the selected drilling type (and the CON table of a CON material).
		/// </summary>
		private void SaveIzvrtine()
		{
			try
			{
				DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
				if (drv == null) return;
				string matKey = drv["MAT_KEY"].ToString();
				if (string.IsNullOrEmpty(matKey)) return;

				// The CON table is saved only when the loaded key object belongs to this same
				// material and its panel is showing. This keeps a table loaded for another
				// material from being written under this key.
				if (materialConnectorKey != null && materialConnectorKey.Key == matKey && panelCON.Visible)
					materialConnectorKey.SaveHoles();

				switch (SelectedDrillType())
				{
					// Simple types build a fresh object for the key, overwrite its fields with the
					// parsed box texts and save it. The types in the branches below that call
					// Save* need the object kept by their Load* helper, so they are skipped while
					// that field is null.
					case DrillTypes.Dowel:
						MaterialDowel dowel = new MaterialDowel(matKey);
						dowel.Dia = MtConvert.StrToFloatCC(txtDowelDia.Text);
						dowel.DepVer = MtConvert.StrToFloatCC(txtDowelDepVer.Text);
						dowel.DepHor = MtConvert.StrToFloatCC(txtDowelDepHor.Text);
						dowel.Glue = chbDowelGlue.Checked;
						dowel.SaveHoles();
						break;
					case DrillTypes.Connector: if (materialConnector != null) SaveConnector(matKey); break;
					case DrillTypes.Hinge: if (materialHinge != null) SaveHinge(matKey); break;
					case DrillTypes.MountingPlate: if (materialMountingPlate != null) SaveMountingPlate(matKey); break;
					case DrillTypes.Handle:
						MaterialHandle handle = new MaterialHandle(matKey);
						handle.HolesQty = (int)txtHandleHolesQty.Value;
						handle.Raster = MtConvert.StrToFloatCC(txtHandleRaster.Text);
						handle.Dia = MtConvert.StrToFloatCC(txtHandleDia.Text);
						handle.Previs = MtConvert.StrToFloatCC(txtHandlePrevis.Text);
						handle.Dep = MtConvert.StrToFloatCC(txtHandleDep.Text);
						handle.Rotate = chbHandleRotate.Checked;
						handle.MacBehindDoor = chbHandleMacBehindDoor.Checked;
						handle.SaveHoles();
						break;
					case DrillTypes.Drawer: if (materialDrawer != null) SaveDrive(matKey); break;
					case DrillTypes.FrontFixing:
						MaterialFrontFixing frontFixing = new MaterialFrontFixing(matKey);
						frontFixing.Dia = MtConvert.StrToFloatCC(txtFrontFixingDia.Text);
						frontFixing.Dep = MtConvert.StrToFloatCC(txtFrontFixingDep.Text);
						frontFixing.SaveHoles();
						break;
					case DrillTypes.Silencer:
						MaterialSilencer silencer = new MaterialSilencer(matKey);
						silencer.Dia = MtConvert.StrToFloatCC(txtSilencerDia.Text);
						silencer.Dep = MtConvert.StrToFloatCC(txtSilencerDep.Text);
						silencer.Qty = MtConvert.StrToInt(txtSilencerQty.Text);
						silencer.Raster = MtConvert.StrToFloatCC(txtSilencerRaster.Text);
						silencer.OffD = MtConvert.StrToFloatCC(txtSilencerOffD.Text);
						silencer.RasterD = MtConvert.StrToFloatCC(txtSilencerRasterD.Text);
						// When the combo has no enum value, Type is left as the constructor set it
						// rather than being overwritten.
						if (cmbSilencerType.SelectedValue is SilencerTypes) silencer.Type = (SilencerTypes)cmbSilencerType.SelectedValue;
						silencer.SaveHoles();
						break;
					case DrillTypes.Lock: if (materialLock != null) SaveLock(matKey); break;
					case DrillTypes.Leg: if (materialLeg != null) SaveLeg(matKey); break;
					case DrillTypes.Lift: if (materialLift != null) SaveLift(matKey); break;
					case DrillTypes.InteriorHoles: if (materialInterior != null) SaveInterior(matKey); break;
					case DrillTypes.SlidingDoor: if (materialSlidingDoor != null) SaveSlidingDoor(matKey); break;
					case DrillTypes.HandleProfile: SaveHandleProfile(matKey); break;
					case DrillTypes.DrawerSlide:
						MaterialDrawerSlide slide = new MaterialDrawerSlide(matKey);
						slide.Holes = txtDrawerSlideHoles.Text;
						slide.OffsetZ = txtDrawerSlideOffsetZ.Text;
						slide.Holes2 = txtDrawerSlideHoles2.Text;
						slide.OffsetZ2 = MtConvert.StrToFloatCC(txtDrawerSlideOffsetZ2.Text);
						slide.SaveHoles();
						break;
					case DrillTypes.Cutting:
						MaterialCutting cutting = new MaterialCutting(matKey);
						cutting.Width = MtConvert.StrToFloatCC(txtCuttingWidth.Text);
						cutting.Depth = MtConvert.StrToFloatCC(txtCuttingDepth.Text);
						cutting.Radius = MtConvert.StrToFloatCC(txtCuttingRadius.Text);
						cutting.SaveHoles();
						break;
				}
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		/// <summary>
		/// A new drilling type shows its panel at once; it is stored with the next save.
		/// </summary>
		private void cmbMatDrill_DropDownClosed(object sender, EventArgs e)
		{
			LoadIzvrtine();
			// Changing the type is treated as an edit: the new panel is shown at once but nothing
			// is stored until the next save.
			btnSave.Enabled = true;
		}

		/// <summary>
		/// Next free MH_HOLE_ID of the material's MATHOLES rows.
		/// </summary>
		private int GetMaxMhHoleIdCon(string matKey)
		{
			using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
			{
				conn.Open();
				using (FbCommand cmd = new FbCommand("SELECT MAX(MH_HOLE_ID) FROM MATHOLES WHERE MH_MAT_KEY = @MAT_KEY", conn))
				{
					cmd.Parameters.AddWithValue("@MAT_KEY", matKey);
					object max = cmd.ExecuteScalar();
					// MAX over no rows gives NULL, which counts as 0, so the first hole id is 1.
					// With ids 1, 2 and 5 already stored the result is 6.
					return (max == null || max == DBNull.Value ? 0 : Convert.ToInt32(max)) + 1;
				}
			}
		}

		#endregion

		#region Macro buttons

		private void txtDowelMacro_Button_Click(object sender, EventArgs e)
		{
			// The picture is invalidated so that it repaints for the new macro path.
			MaterialsHelper.GetPath(txtDowelMacro, btnSave);
			picDowel.Invalidate();
		}

		private void txtDrawerSlideMacro_Button_Click(object sender, EventArgs e)
		{
			MaterialsHelper.GetPath(txtDrawerSlideMacro, btnSave);
			picDrawerSlide.Invalidate();
		}

		private void txtCuttingMacro_Button_Click(object sender, EventArgs e)
		{
			MaterialsHelper.GetPath(txtCuttingMacro, btnSave);
			picCutting.Invalidate();
		}

		private void txtSlidingMtsx_Button_Click(object sender, EventArgs e)
		{
			MaterialsHelper.GetPathMstx(txtSlidingMtsx, btnSave);
		}

		/// <summary>
		/// Picks the supplier of the current supplier-price row.
		/// </summary>
		private void textMS_SUPP_KEY_Button_Click(object sender, EventArgs e)
		{
			CellValue2.Value2 = textMS_SUPP_KEY.Text.Trim();
			using (FormLookup lkp = new FormLookup(LookupTypes.LookupSuppliers))
			{
				lkp.ShowDialog();
				// The key changes only when the lookup returns a non-empty key; closing it without
				// a choice keeps the old text and leaves the save button as it was.
				if (!string.IsNullOrEmpty(lkp.KeyValue))
				{
					textMS_SUPP_KEY.Text = lkp.KeyValue;
					btnSave.Enabled = true;
				}
			}
		}

		#endregion

		#region Sliding door holes

		private void dgvSlidingHoles_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Same hole numbering in the row headers as the interior grid.
			dgvInteriorHoles_DataBindingComplete(sender, e);
		}

		/// <summary>
		/// Handling the event, even with an empty body, keeps the grid from showing its default
		/// error dialog for a bad cell value.
		/// </summary>
		private void dgvSlidingHoles_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		private void dgvSlidingHoles_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// An empty Origin falls back to LeftTop, as in the interior grid.
			if (dgvSlidingHoles.Columns[e.ColumnIndex].DataPropertyName == "Origin" &&
				Convert.ToString(dgvSlidingHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == "")
			{
				dgvSlidingHoles.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (int)AlsaZo.FaceOrigins.LeftTop;
			}
			btnSave.Enabled = true;
		}

		private void dgvSlidingHoles_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// The stored Origin number is shown as its localized name.
			if (dgvSlidingHoles.Columns[e.ColumnIndex].DataPropertyName == "Origin" && e.Value is int &&
				Enum.IsDefined(typeof(AlsaZo.FaceOrigins), (int)e.Value))
			{
				// The resource key is built from the enum name, so LeftTop is looked up as
				// "InteriorOriginLeftTop.Description". A number that is not a defined origin is
				// shown unchanged.
				e.Value = LangSupp.Data.LoadString("InteriorOrigin" + ((AlsaZo.FaceOrigins)(int)e.Value) + ".Description");
			}
		}

		/// <summary>
		/// A click on the empty grid area saves the sliding door; a click left of the cells allows
		/// multi-row selection.
		/// </summary>
		private void SlidingGridMouseClick(DataGridView dgv, MouseEventArgs e)
		{
			try
			{
				DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
				if (drv == null || materialSlidingDoor == null) return;
				// A hit of type None is the empty area below the rows. A click there commits the
				// open cell edit and saves at once, which is why the save button is then disabled.
				DataGridView.HitTestInfo hit = dgv.HitTest(e.X, e.Y);
				if (hit.Type == DataGridViewHitTestType.None)
				{
					dgv.EndEdit();
					SaveSlidingDoor(drv["MAT_KEY"].ToString());
					btnSave.Enabled = false;
				}
				// Column -1 is the row-header strip. The empty area also reports column -1, so a
				// click there both saves and switches multi-row selection on.
				if (hit.ColumnIndex == -1) dgv.MultiSelect = true;
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		private void dgvSlidingHoles_MouseClick(object sender, MouseEventArgs e)
		{
			SlidingGridMouseClick(dgvSlidingHoles, e);
		}

		private void dgvSlidingDoorVar_MouseClick(object sender, MouseEventArgs e)
		{
			SlidingGridMouseClick(dgvSlidingDoorVar, e);
		}

		/// <summary>
		/// A double click on the Macro cell picks a macro file, on the MatKey cell a material.
		/// </summary>
		private void dgvSlidingHoles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// A negative index is a header cell, which has no data to edit.
				if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
				DataGridViewCell cell = dgvSlidingHoles.Rows[e.RowIndex].Cells[e.ColumnIndex];
				string property = dgvSlidingHoles.Columns[e.ColumnIndex].DataPropertyName;
				if (property == "Macro")
				{
					// A temporary text box lets GetPath, which works on a text box, be reused for
					// a grid cell. An empty result keeps the old cell value.
					TextBox txtPom = new TextBox { Text = Convert.ToString(cell.Value) };
					MaterialsHelper.GetPath(txtPom, btnSave);
					if (!string.IsNullOrEmpty(txtPom.Text)) cell.Value = txtPom.Text;
				}
				else if (property == "MatKey")
				{
					CellValue2.Value2 = Convert.ToString(cell.Value);
					using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
					{
						if (f.ShowDialog() == DialogResult.OK)
						{
							cell.Value = f.KeyValue;
							btnSave.Enabled = true;
						}
					}
				}
				// Commits the new value into the bound hole so that the next save sees it.
				dgvSlidingHoles.EndEdit();
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		/// <summary>
		/// A macro file dropped on a Macro cell is stored relative to the macro folder.
		/// </summary>
		private void dgvSlidingHoles_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;
				// Drop coordinates are in screen pixels and must be turned into grid client
				// coordinates before hit-testing.
				Point p = dgvSlidingHoles.PointToClient(new Point(e.X, e.Y));
				DataGridView.HitTestInfo hit = dgvSlidingHoles.HitTest(p.X, p.Y);
				if (hit.ColumnIndex == -1 || hit.RowIndex == -1) return;
				if (dgvSlidingHoles.Columns[hit.ColumnIndex].DataPropertyName != "Macro") return;
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				// Only the first file counts. The lower-cased extension only has to contain "mac",
				// so ".MAC" is accepted as well.
				if (files.Length == 0 || !Path.GetExtension(files[0]).ToLower().Contains("mac")) return;
				// The path is stored relative to Global.Params.MacPath rather than as an absolute
				// path.
				dgvSlidingHoles[hit.ColumnIndex, hit.RowIndex].Value = MaterialsHelper.GetRelativePath(Global.Params.MacPath, files[0]);
				dgvSlidingHoles.EndEdit();
				btnSave.Enabled = true;
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		private void btnSlidingInsUp_Click(object sender, EventArgs e)
		{
			InsertSlidingAboveBelow(InsertTypes.Above);
		}

		private void btnSlidingInsDown_Click(object sender, EventArgs e)
		{
			InsertSlidingAboveBelow(InsertTypes.Below);
		}

		/// <summary>
		/// Puts a blank hole above or below the current row, as the lift and interior grids do.
		/// </summary>
		private void InsertSlidingAboveBelow(InsertTypes insertType)
		{
			try
			{
				// A grid with only one row, or with no current cell, is left as it is.
				if (materialSlidingDoor == null || dgvSlidingHoles.RowCount == 1 || dgvSlidingHoles.CurrentCell == null) return;
				int col = dgvSlidingHoles.CurrentCell.ColumnIndex;
				int row = dgvSlidingHoles.CurrentCell.RowIndex;
				// A current row at or past the hole count is the grid's new-row line, which has no
				// hole to insert beside.
				if (row >= materialSlidingDoor.Holes.Count) return;
				// With the current row at 2, Above inserts at 2 and pushes the old row down to 3,
				// while Below inserts at 3.
				int at = insertType == InsertTypes.Above ? row : row + 1;
				// The holes are copied into a new list, and both Holes and the grid's DataSource
				// are replaced, so the grid rebinds and shows the inserted row.
				BindingList<SlidingDoorHole> holes = new BindingList<SlidingDoorHole>(materialSlidingDoor.Holes.ToList());
				holes.Insert(at, new SlidingDoorHole());
				materialSlidingDoor.Holes = holes;
				dgvSlidingHoles.DataSource = materialSlidingDoor.Holes;
				// Focus goes to the same column of the blank row, which is opened for editing
				// right away.
				dgvSlidingHoles.CurrentCell = dgvSlidingHoles.Rows[at].Cells[col];
				dgvSlidingHoles.BeginEdit(true);
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		#endregion

		#region CON table

		/// <summary>
		/// The CON table of the current material: dowel and connectors by joint length.
		/// </summary>
		private void FilldgvCON()
		{
			DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
			if (drv == null) return;
			// Each call replaces the key object, so SaveIzvrtine later compares its Key with the
			// current material before saving it.
			materialConnectorKey = new MaterialConnectorKey(drv["MAT_KEY"].ToString());
			dgvCon.DataSource = materialConnectorKey.Items;
			// Sorting is switched off so the rows keep the order of the bound item list.
			dgvCon.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
		}

		/// <summary>
		/// A double click on a dowel or connector cell picks the material.
		/// </summary>
		private void dgvCon_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
				string property = dgvCon.Columns[e.ColumnIndex].DataPropertyName;
				// Only the three material columns open the lookup; other cells are edited in
				// place.
				if (property != "Dowel" && property != "Connector" && property != "Connector2") return;
				DataGridViewCell cell = dgvCon.Rows[e.RowIndex].Cells[e.ColumnIndex];
				CellValue2.Value2 = Convert.ToString(cell.Value);
				using (FormLookup f = new FormLookup(LookupTypes.LookupMaterials))
				{
					if (f.ShowDialog() == DialogResult.OK)
					{
						cell.Value = f.KeyValue;
						dgvCon.EndEdit();
						btnSave.Enabled = true;
					}
				}
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		/// <summary>
		/// Appends a copy of each selected CON row.
		/// </summary>
		private void btnCopyRows_Click(object sender, EventArgs e)
		{
			if (materialConnectorKey == null) return;
			// The selection is collected into a list first, because adding items below changes the
			// bound list while the loop runs.
			List<ConnKeyItem> selected = dgvCon.SelectedRows.Cast<DataGridViewRow>()
				.Select(r => r.DataBoundItem as ConnKeyItem).Where(i => i != null).ToList();
			foreach (ConnKeyItem i in selected)
			{
				// Copies are numbered from the current item count. With 5 items and 2 rows
				// selected, the copies get 6 and 7.
				materialConnectorKey.Items.Add(new ConnKeyItem(materialConnectorKey.Items.Count + 1, i.ToLen, i.Dowel, i.DowelDistribution,
					i.Connector, i.ConnectorDistribution, i.Connector2, i.Connector2Distribution));
			}
			if (selected.Count > 0) btnSave.Enabled = true;
		}

		#endregion

		#region Activities copy/paste

		private void btnCopyMATACT_Click(object sender, EventArgs e)
		{
			CopyToClipboard(dgvMATACT);
		}

		/// <summary>
		/// Adds the activity rows copied by btnCopyMATACT (a header line of column names, then one
		/// tab-separated line a row) to the current material and saves them.
		/// </summary>
		private void btnPasteMATACT_Click(object sender, EventArgs e)
		{
			try
			{
				DataRowView currentMaterialLine = (DataRowView)mATERIALSBindingSource.Current;
				if (currentMaterialLine == null) return;
				// Pasted rows are tied to the current material through MAC_MAT_KEY.
				GridClipboard.PasteRows(dataSet1.MATACT, "MAC_MAT_KEY", currentMaterialLine["MAT_KEY"].ToString());
				// Validate and EndEdit commit any pending edit to the table before the adapter
				// writes all changed MATACT rows to the database.
				Validate();
				mATACTBindingSource.EndEdit();
				mATACTTableAdapter.Update(dataSet1.MATACT);
			}
			catch (SystemException ex)
			{
				// On a failed paste the clipboard is emptied, so the same content is not pasted
				// again.
				Clipboard.Clear();
				MessageBoxes.ShowErrorException(ex);
			}
		}

		#endregion

		#region Supplier prices

		/// <summary>
		/// Shows the order unit of the supplier-price row with this MS_ID (the current row when
		/// there is none, as for a new row).
		/// </summary>
		private void FillMsOUn(int msId)
		{
			DataRow row = dataSet1.MATSUPP.Rows.Cast<DataRow>()
				.FirstOrDefault(r => r.RowState != DataRowState.Deleted && Convert.ToString(r["MS_ID"]) == msId.ToString());
			if (row == null)
			{
				DataRowView rowView = (DataRowView)mATSUPPBindingSource.Current;
				if (rowView == null) return;
				row = rowView.Row;
			}
			// The unit is selected and then the combo's close handler runs with null arguments, so
			// its follow-up work happens as if the user had picked the unit.
			cmbMS_O_UN.SelectedValue = row["MS_O_UN"].ToString();
			cmbMS_O_UN_DropDownClosed(null, null);
		}

		/// <summary>
		/// A price box shows its number with two decimals.
		/// </summary>
		private static void ValidatePrice(TextBox textBox)
		{
			// Empty text is kept, so a cleared box is not turned into 0.00.
			if (!string.IsNullOrEmpty(textBox.Text))
				textBox.Text = MtConvert.StrToFloatCC(textBox.Text).ToString("F2");
		}

		private static void ValidatePrice2(Label label)
		{
			// N2 adds group separators where F2 does not, so 1234.5 shows as 1,234.50 here under a
			// culture that uses commas.
			if (!string.IsNullOrEmpty(label.Text))
				label.Text = MtConvert.StrToFloatCC(label.Text).ToString("N2");
		}

		#endregion
	}
}
