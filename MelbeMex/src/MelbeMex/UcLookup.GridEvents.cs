/*
 * Reacts to events on the lookup grid `dataGridView1`: arrow-key navigation, double-click
 * selection, row-height scaling after rows are added, the New button, and cell formatting. Almost
 * every handler branches on the shared `looktype` field. On the editor screens the grid's action
 * is handed to the matching method of `ParentForm`. On the `Lookup*` screens the current row's
 * cells are copied into properties of a `FormLookup` parent, which is then closed with
 * `DialogResult.OK` so its caller can read the choice. Each branch casts `ParentForm` with `as`,
 * so the parent must be the form type expected for the current `looktype`.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
	public partial class UcLookup : UserControl
	{
		/// <summary>
		/// Keeps the parent editor form in step with the grid. Up and Down call the parent's
		/// move-previous or move-next navigator function. Other keys, and lookup types without a
		/// branch, do nothing.
		/// </summary>
		private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
				{
					// `LookupMaterials` has an empty branch, so arrow keys there only move the
					// grid itself.
					if (looktype == LookupTypes.Materials)
					{
						// If the parent is not a `FormMaterials`, `form` is null and the call
						// throws `NullReferenceException`, which the catch below reports. The same
						// applies to the other branches.
						var form = (this.ParentForm as FormMaterials);
						if (e.KeyCode == Keys.Down)
							form.bindingNavigatorMoveNextItemFunc();
						if (e.KeyCode == Keys.Up)
							form.bindingNavigatorMovePreviousItemFunc();
					}
					else if (looktype == LookupTypes.LookupMaterials)
					{
					}
					else if (looktype == LookupTypes.Elements)
					{
						var form = (this.ParentForm as FormElements);
						if (e.KeyCode == Keys.Down)
							form.bindingNavigatorMoveNextItemFunc();
						if (e.KeyCode == Keys.Up)
							form.bindingNavigatorMovePreviousItemFunc();
					}
					else if (looktype == LookupTypes.Customers)
					{
						var form = (this.ParentForm as FormCustomers);
						if (e.KeyCode == Keys.Down)
							form.bindingNavigatorMoveNextItemFunc();
						if (e.KeyCode == Keys.Up)
							form.bindingNavigatorMovePreviousItemFunc();
					}
					else if (looktype == LookupTypes.Orders)
					{
						var form = (this.ParentForm as FormOrders);
						if (e.KeyCode == Keys.Down)
							form.bindingNavigatorMoveNextItemFunc();
						if (e.KeyCode == Keys.Up)
							form.bindingNavigatorMovePreviousItemFunc();
					}
					else if (looktype == LookupTypes.Workers)
					{
						var form = (this.ParentForm as FormWorkers);
						if (e.KeyCode == Keys.Down)
							form.bindingNavigatorMoveNextItemFunc();
						if (e.KeyCode == Keys.Up)
							form.bindingNavigatorMovePreviousItemFunc();
					}
				}

			}
			catch (SystemException exSys)
			{
				// Only `SystemException` and derived types are caught here and shown by
				// `MessageBoxes`; other exceptions propagate to the caller.
				MessageBoxes.ShowErrorException(exSys);
			}
		}

		/// <summary>
		/// The event arguments are passed on, but `ChangeTab` reads the chosen row from
		/// `CurrentCell` rather than `e.RowIndex`. Only the `Materials` branch uses `e`.
		/// </summary>
		private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				ChangeTab(e);

			}
			catch (SystemException exSys)
			{
				MessageBoxes.ShowErrorException(exSys);
			}
		}

		/// <summary>
		/// Runs the double-click action for the current `looktype`. Editor types call the parent
		/// form's own double-click method. `Lookup*` types copy cells of the current row into
		/// `FormLookup` and close it with OK. Branch order matters: `LookupProjects` under a
		/// `FormProjects`, and `LookupCurrency`/`LookupUnits` under a `TableEditForm`, are caught
		/// before the general `FormLookup` branches for the same types. Lookup branches need a
		/// current cell, because `CurrentCell.RowIndex` is read first.
		/// </summary>
		private void ChangeTab(DataGridViewCellEventArgs e)
		{
			if (looktype == LookupTypes.Materials)
			{
				var form = (this.ParentForm as FormMaterials);
				form.mATERIALSDataGridViewDobleClick(e);
			}
			else if (looktype == LookupTypes.LookupMaterials)
			{
				// The row is the one holding the current cell, not necessarily the one under the
				// mouse.
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				// Only the key cell is checked for null. A bound `DBNull` value is not null, and
				// its `ToString()` gives an empty string.
				if (rw.Cells["MAT_KEY"].Value != null)
				{
					// A key of "-1" is handed back as an empty `KeyValue`; any other key, for
					// example "A12", is passed through as text.
					form.KeyValue = (Convert.ToString(rw.Cells["MAT_KEY"].Value) == "-1") ? string.Empty : rw.Cells["MAT_KEY"].Value.ToString();
					form.MatThick = rw.Cells["MAT_THICK"].Value.ToString();
					form.Description = rw.Cells["MAT_DESC"].Value.ToString();
					form.MatOUn = rw.Cells["MAT_O_UN"].Value.ToString();
					form.KeyValue2 = rw.Cells["MAT_KEY2"].Value.ToString();
					// Sets `MAT_LEVEL_TMP` to 1 in the database for the chosen key. The key passes
					// through `Quoted()` before it is appended to the SQL text.
					SqlFunc.ExecuteCmdSql("UPDATE MATERIALS SET MAT_LEVEL_TMP = " + 1 + " WHERE MAT_KEY = " + rw.Cells["MAT_KEY"].Value.ToString().Quoted());
					// Mirrors the database update in the cached `dtMATERIALS` table so it agrees
					// without a reload. This is skipped when the cache is empty.
					if (StoreDataTable.dtMATERIALS.Rows.Count > 0)
					{
						var materialRow = StoreDataTable.dtMATERIALS.Select("MAT_KEY = " + rw.Cells["MAT_KEY"].Value.ToString().Quoted());
						// Takes the first match of the `Select`, so the cached table is expected
						// to contain the chosen key.
						materialRow[0]["MAT_LEVEL_TMP"] = 1;
					}
				}
				// Only this branch honours `DisableCloseSelected`: when it is set, the lookup
				// stays open after a selection. Every other lookup branch always closes.
				if (!DisableCloseSelected)
				{
					form.DialogResult = DialogResult.OK;
					form.Close();
				}
			}
			else if (looktype == LookupTypes.Elements)
			{
				var form = (this.ParentForm as FormElements);
				form.eLEMENTSDataGridViewDobleClick();
			}
			else if (looktype == LookupTypes.LookupElements)
			{
				// Same pattern as the other lookups: copy key and description when the key cell is
				// not null, then close with OK even if nothing was copied.
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["EL_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["EL_KEY"].Value.ToString();
					form.Description = rw.Cells["EL_DESC"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.Customers)
			{
				var form = (this.ParentForm as FormCustomers);
				form.cUSTOMERSDataGridViewDobleClick();
			}
			else if (looktype == LookupTypes.LookupCustomers)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["CUST_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["CUST_KEY"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.Orders)
			{
				if (ParentForm.Name == "FormOrdersNew")
				{
					var form = (this.ParentForm as FormOrders);
					form.OrdersDataGridViewDobleClick();
				}
				else
				{
					var form = (this.ParentForm as FormOrders);
					form.OrdersDataGridViewDobleClick();
				}

				
			}
			else if (looktype == LookupTypes.PrintOrders)
			{
				// Print orders use their own form type but the same double-click method name as
				// orders.
				var form = (this.ParentForm as FormPrintOrders);
				form.OrdersDataGridViewDobleClick();
			}
			else if (looktype == LookupTypes.LookupOrders)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["OR_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["OR_KEY"].Value.ToString();
					form.Description = rw.Cells["OR_SUBJ"].Value.ToString();
					form.OrOrderNr = rw.Cells["OR_ORDER_NR"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.Workers)
			{
				var form = (this.ParentForm as FormWorkers);
				form.WorkersDataGridViewDobleClick();
			}
			else if (looktype == LookupTypes.Suppliers)
			{
				var form = (this.ParentForm as FormSuppliers);
				form.SuppliersDataGridViewDobleClick();
			}
			else if (looktype == LookupTypes.LookupSuppliers)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["SUPP_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["SUPP_KEY"].Value.ToString();
					form.Description = rw.Cells["SUPP_NAME1"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupWorkers)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["WORK_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["WORK_KEY"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupPositions)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["OP_POS_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["OP_POS_KEY"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.Activities)
			{
				var form = (this.ParentForm as FormActivities);
				form.aCTIVITIESDataGridViewDobleClick();
			}
			else if (looktype == LookupTypes.LookupProjects && this.ParentForm is FormProjects)
			{
				(this.ParentForm as FormProjects).ProjectsDataGridViewDobleClick();
			}
			else if ((looktype == LookupTypes.LookupCurrency || looktype == LookupTypes.LookupUnits) && this.ParentForm is TableEditForm)
			{
				(this.ParentForm as TableEditForm).TakeCurrent();
			}
			else if (looktype == LookupTypes.LookupActivities)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["ACT_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["ACT_KEY"].Value.ToString();
					form.Description = rw.Cells["ACT_DESC"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupCurrency)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["CUR_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["CUR_KEY"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupUnits)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["UN_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["UN_KEY"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupPostCode)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["PN_POST"].Value != null)
				{
					form.KeyValue = rw.Cells["PN_POST"].Value.ToString();
					form.Description = rw.Cells["PN_TOWN"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupCountryCode)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["CCD_COUNTRY_K"].Value != null)
				{
					form.KeyValue = rw.Cells["CCD_COUNTRY_K"].Value.ToString();
					form.Description = rw.Cells["CCD_COUNTRY"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.Stock)
			{
				// The stock screen opens the stock card for the current item, passing `true` to
				// `ShowFormMatStockCard`.
				var form = (this.ParentForm as FormMatStock);
				form.ShowFormMatStockCard(true);

			}
			else if (looktype == LookupTypes.Lists)
			{
				var form = (this.ParentForm as FormLists);
				form.listsDataGridViewDobleClick();

			}
			else if (looktype == LookupTypes.Exports)
			{
				var form = (this.ParentForm as FormExports);
				form.exportDataGridViewDobleClick();

			}
			else if (looktype == LookupTypes.LookupMatSupp)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				// Here the test is on the cell's text rather than on null. An empty or `DBNull`
				// value leaves `MsSuppNr` unset, but the form still closes with OK.
				if (!string.IsNullOrEmpty(rw.Cells["MS_SUPP_NR"].Value.ToString()))
				{
					form.MsSuppNr = rw.Cells["MS_SUPP_NR"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupLists)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (!string.IsNullOrEmpty(rw.Cells["LIST_ID"].Value.ToString()))
				{
					// `LIST_ID` text is converted with `MtConvert.StrToInt`, and `LIST_ART` is
					// copied as text.
					form.ListId = MtConvert.StrToInt(rw.Cells["LIST_ID"].Value.ToString());
					form.ListArt = rw.Cells["LIST_ART"].Value.ToString();
					var controlName = string.Empty;
					var lookupDescr = string.Empty;

					// `ListHelper` supplies the name of the column whose value becomes `ListName`,
					// so the column read below depends on it.
					ListHelper.GetListNameDesc(out controlName, out lookupDescr);

					form.ListName = rw.Cells[controlName].Value.ToString();

				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupExports)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (!string.IsNullOrEmpty(rw.Cells["EXP_NAME"].Value.ToString()))
				{
					form.ExpName = rw.Cells["EXP_NAME"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupCnc)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (!string.IsNullOrEmpty(rw.Cells["LOOKUP_CNC"].Value.ToString()))
				{
					form.CncName = rw.Cells["LOOKUP_CNC"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupSupplierPrice)
			{
				var form = this.ParentForm as FormLookup;
				// `SuppKeyRow` receives the grid row holding the current cell itself, not a copy
				// of its values.
				form.SuppKeyRow = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];

				// Walks all rows and keeps the last selected one in grid order: with rows 2 and 5
				// selected, `DataRow` ends up as row 5's data. With no selection, `DataRow` is
				// left as it was.
				foreach (DataGridViewRow row in dataGridView1.Rows)
				{
					if (row.Selected)
					{
						// `DataBoundItem` is cast to `DataRowView`, so the grid must be bound to a
						// `DataTable` or `DataView` here.
						form.DataRow = ((DataRowView)row.DataBoundItem).Row;
					}

				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupProjects)
			{
				var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
				var form = (this.ParentForm as FormLookup);
				if (rw.Cells["PR_KEY"].Value != null)
				{
					form.KeyValue = rw.Cells["PR_KEY"].Value.ToString();
					form.Description = rw.Cells["PR_DESC"].Value.ToString();
				}
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
			else if (looktype == LookupTypes.LookupDecor)
				{
					// Unlike the other lookups, there is no null check before the decor key and
					// description are read.
					var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
					var form = (this.ParentForm as FormLookup);
					form.KeyValue = rw.Cells["MAT_KEY"].Value.ToString();
					form.Description = rw.Cells["MAT_DECORE"].Value.ToString();
					form.DialogResult = DialogResult.OK;
					form.Close();
				}
			}
		

		/// <summary>
		/// Handling `DataError` with an empty body stops the grid from showing its default error
		/// dialog; data errors are ignored.
		/// </summary>
		private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{

		}

		/// <summary>
		/// Rescales row heights set in the designer when DPI scaling is active. Scaling is treated
		/// as active when `DpiRecalc(10)` does not return 10.
		/// </summary>
		private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// -1 or zero rows means nothing usable was added.
			if ((e.RowIndex == -1) || (e.RowCount == 0))
				return;
			if (Global.DpiRecalc(10) != 10)
			{
				// Only the row at `e.RowIndex` is checked. Only the heights 22, 24 and 66 are
				// recalculated; any other height stays as it is.
				if (dataGridView1.Rows[e.RowIndex].Height == 22)
					dataGridView1.Rows[e.RowIndex].Height = Global.DpiRecalc(22);
				else if (dataGridView1.Rows[e.RowIndex].Height == 24)
					dataGridView1.Rows[e.RowIndex].Height = Global.DpiRecalc(24);
				else if (dataGridView1.Rows[e.RowIndex].Height == 66)
					dataGridView1.Rows[e.RowIndex].Height = Global.DpiRecalc(66);
			}
		}

		/// <summary>
		/// Hides all five tab controls, leaving each one's tabs and content unchanged.
		/// </summary>
		public void HideAllTabs()
		{
			tabControlFirst.Visible = false;
			tabControlSecond.Visible = false;
			tabControlThird.Visible = false;
			tabControlFour.Visible = false;
			tabControlFive.Visible = false;

		}

		/// <summary>
		/// Opens the editor that matches the current lookup type as a modal dialog. After it
		/// closes, the lookup list is reloaded and the cursor is placed on the new or chosen key.
		/// The wait cursor is reset before `ShowDialog`, so it does not stay on while the dialog is
		/// open.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (looktype == LookupTypes.LookupCustomers)
				{
					using (var form = new FormCustomers())
					{
						form.PrepareNewRecord();
						this.Cursor = Cursors.Default;
						form.ShowDialog();
						// An empty `CustKey` after the dialog means no customer was created, so
						// the list is not reloaded.
						if (!string.IsNullOrEmpty(form.CustKey))
						{
							var lform = (this.ParentForm as FormLookup);
							lform.LoadCustomers("");
							lform.SetPos(form.CustKey, "CUST_KEY");
						}
					}
				}
				else if (looktype == LookupTypes.LookupSuppliers)
				{
					using (var form = new FormSuppliers())
					{
						form.PrepareNewRecord();
						this.Cursor = Cursors.Default;
						form.ShowDialog();
						// Same rule for suppliers: reload and reposition only when `SuppKey` was
						// filled in.
						if (!string.IsNullOrEmpty(form.SuppKey))
						{
							var lform = (this.ParentForm as FormLookup);
							lform.LoadSuppliers("");
							lform.SetPos(form.SuppKey, "SUPP_KEY");
						}
					}
				}
				else if (looktype == LookupTypes.LookupMaterials)
				{
					using (var form = new FormMaterials())
					{
						form.showDialogMaterial = true;
						// When the grid has a current row, its key is passed so the editor opens
						// on that material.
						if (dataGridView1.CurrentCell != null)
						{
							var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
							form.MatKey = rw.Cells["MAT_KEY"].Value.ToString();
						}

						this.Cursor = Cursors.Default;
						// Only an OK result triggers the reload. The order is: reload the
						// materials, rerun the first tab's selection handler with null arguments,
						// then position on `SelectedMatKey`.
						if (form.ShowDialog() == DialogResult.OK)
						{
							var lform = (this.ParentForm as FormLookup);
							lform.LoadMaterials();
							tabControlFirst_Selected(null, null);
							lform.SetPos(form.SelectedMatKey, "MAT_KEY");
						}
					}
				}
				else if (looktype == LookupTypes.LookupElements)
				{
					using (var form = new FormElements())
					{
						// Elements follow the material flow: preselect the current key, and reload
						// and reposition only on OK.
						form.ShowDialogElement = true;
						if (dataGridView1.CurrentCell != null)
						{
							var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
							form.ElKey = rw.Cells["EL_KEY"].Value.ToString();
						}
						this.Cursor = Cursors.Default;
						if (form.ShowDialog() == DialogResult.OK)
						{
							var lform = (this.ParentForm as FormLookup);
							lform.LoadElements();
							tabControlFirst_Selected(null, null);
							lform.SetPos(form.SelectedElKey, "EL_KEY");
						}
					}
				}
				else if (looktype == LookupTypes.LookupProjects)
				{
					using (var form = new FormProjects())
					{
						if (dataGridView1.CurrentCell != null)
						{
							var rw = dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex];
							form.PrKey = rw.Cells["PR_KEY"].Value.ToString();
						}
						this.Cursor = Cursors.Default;
						if (form.ShowDialog() == DialogResult.OK)
						{
							var lform = (this.ParentForm as FormLookup);
							// Projects are reloaded by calling the loader with null arguments
							// before positioning on `SelectedPrKey`.
							lform.LoadProjects(null, null);
							lform.SetPos(form.SelectedPrKey, "PR_KEY");
						}
					}
				}
			}
			catch (SystemException exSys)
			{
				MessageBoxes.ShowErrorException(exSys);
			}
		}
	
		/// <summary>
		/// Shows the three level check boxes and the temporary check box, and labels them. Each
		/// text comes from `LangSupp.Data.LoadString` with the given key, and the second argument
		/// is the fallback text.
		/// </summary>
		public void SetChbVisible()
		{
			chbTemporay.Visible = true;
			chbLevel1.Visible = true;
			chbLevel2.Visible = true;
			chbLevel3.Visible = true;

			chbLevel1.Text = LangSupp.Data.LoadString("UcLookup.chbLevel1", "Nivo 1");
			chbLevel2.Text = LangSupp.Data.LoadString("UcLookup.chbLevel2", "Nivo 2");
			chbLevel3.Text = LangSupp.Data.LoadString("UcLookup.chbLevel3", "Nivo 3");
			chbTemporay.Text = LangSupp.Data.LoadString("UcLookup.chbTemporay", "Začasni");

		}

		/// <summary>
		/// Fills `cmbEditMaterial` from the `EditMaterials` enum. Each item is an anonymous object
		/// with `Description` (from the member's `DescriptionExAttribute`) and `value` (the enum
		/// member). Every member must carry that attribute; otherwise the `as` cast gives null and
		/// reading `.Description` throws.
		/// </summary>
		public void ShowEditMaterialCheckBoxes(bool ShowCBoxEditMaterial)
		{

			cmbEditMaterial.Visible = ShowCBoxEditMaterial;
			var list = Enum.GetValues(typeof(EditMaterials))
					            .Cast<Enum>()
					            .Select(value => new
					                                  {
					                                      (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionExAttribute)) as
					                                       DescriptionExAttribute).Description, value
					                                  })
					            .ToList();

			// `DisplayMember` and `ValueMember` must match the anonymous property names exactly,
			// including the lowercase `value`.
			cmbEditMaterial.DataSource = list;
			cmbEditMaterial.DisplayMember = "Description";
			cmbEditMaterial.ValueMember = "value";
		}

		/// <summary>
		/// Picks the formatter for the current `looktype`. Orders, lists, activities and elements
		/// share one formatter between the editor and lookup variants. Other types keep the grid's
		/// default formatting. Any `SystemException` from a formatter is shown in a message box.
		/// </summary>
		private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				if (looktype == LookupTypes.Stock)
				{
					FormatStock(e);
				}
				else if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders)
				{
					FormatOrders(e);
				}
				else if (looktype == LookupTypes.Lists || looktype == LookupTypes.LookupLists)
				{
					FormatLists(e);
				}
				else if (looktype == LookupTypes.Materials)
				{
					FormatMaterials(e, looktype);
				}
				else if (looktype == LookupTypes.LookupMaterials)
				{
					FormatLookupMaterials(e, looktype);
				}
				else if (looktype == LookupTypes.Activities || looktype == LookupTypes.LookupActivities)
				{
					FormatActivities(e);
				}
				else if (looktype == LookupTypes.Elements || looktype == LookupTypes.LookupElements)
				{
					FormatElements(e);
				}
				
			}
			catch (SystemException exSys)
			{
				MessageBoxes.ShowErrorException(exSys);
			}
		}

		/// <summary>
		/// Formats order cells, choosing the format by the column's `DataPropertyName`. Column 0 is
		/// never formatted. Amount columns get two decimals, work hours one decimal, date and
		/// condition columns right alignment only, and status codes localized text.
		/// </summary>
		private void FormatOrders(DataGridViewCellFormattingEventArgs e)
		{
			if (e.ColumnIndex > 0)
			{
				if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_DISCOUNT" ||
				    dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_DISCOUNTP" ||
				    dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SCONTO" ||
				    dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_PROFIT" ||
				    dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_CALC_VAL")
				{
					// Null and empty values are left untouched, so blank cells stay blank.
					if ((e.Value != null) && (e.Value.ToString() != ""))
					{
						// `double.Parse` uses the current culture. Text that is not a number
						// throws `FormatException`, a `SystemException`, which the dispatcher
						// reports.
						double x = double.Parse(e.Value.ToString());
						// N2 adds group separators and rounds to two decimals: 1234.567 is shown
						// as "1,234.57" under an English culture.
						e.Value = x.ToString("N2");
						e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					}

				}
				else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_WORK_H")
				{
					if ((e.Value != null) && (e.Value.ToString() != ""))
					{
						double x = double.Parse(e.Value.ToString());
						// Work hours use one decimal: 7.26 is shown as "7.3".
						e.Value = x.ToString("N1");
						e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					}

				}
				else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_VALUE" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_VALUE_DISC" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_POS_DISC" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_DISC" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_DISCOUNT_VAL" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_DISCOUNTP_CALC" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SCONTO_VAL" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_VAT_VALUE" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_VAT" ||
							 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_DISC_SKONTO" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_VAT_VALUE_SKONTO" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SUM_VAT_SKONTO")
				{
					if ((e.Value != null) && (e.Value.ToString() != ""))
					{
						// Sums, discounts, sconto and VAT totals use the same two-decimal format
						// as the discount columns above.
						double x = double.Parse(e.Value.ToString());
						e.Value = x.ToString("N2");
						e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					}

				}


				else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_DATE_OFF" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_DATE_OR" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_DATE_DEL_TERM" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_DATE_END_OR" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_DATE_CON_OFF" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_VALID_DAY" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_PAY_COND" ||
						  dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_WARRANTY" ||
						 dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_SCONTO_COND")

				{
					// These columns only get right alignment; their values are shown as supplied.
					if (e.Value != null)
					{
						e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					}
				}

				else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_OFFER_STATUS")
				{
					if ((e.Value != null) && (e.Value.ToString() != ""))
					{
						// Offer status "0" and "1" become localized labels; any other code is
						// shown unchanged.
						if (e.Value.ToString() == "0")
						    e.Value = LangSupp.Data.LoadString("FormOrders.rbOR_OFFER_STATUS1", "V obdelavi");
						else if (e.Value.ToString() == "1")
							e.Value = LangSupp.Data.LoadString("FormOrders.rbOR_OFFER_STATUS2", "Neuspešno");
					}
				}
				else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "OR_ORDER_STATUS")
				{
					if ((e.Value != null) && (e.Value.ToString() != ""))
					{
						// Order status codes "0" to "4" map to localized labels; other codes keep
						// their raw text.
						if (e.Value.ToString() == "0")
							e.Value = LangSupp.Data.LoadString("FormOrders.rbOR_ORDER_STATUS", "Brez");
						else if (e.Value.ToString() == "1")
							e.Value = LangSupp.Data.LoadString("FormOrders.rbOR_ORDER_STATUS1", "V delu");
						else if (e.Value.ToString() == "2")
							e.Value = LangSupp.Data.LoadString("FormOrders.rbOR_ORDER_STATUS2", "Zaključeno");
						else if (e.Value.ToString() == "3")
							e.Value = LangSupp.Data.LoadString("FormOrders.rbOR_ORDER_STATUS3", "Fakturirano");
						else if (e.Value.ToString() == "4")
							e.Value = LangSupp.Data.LoadString("FormOrders.rbOR_ORDER_STATUS4", "Razknjiženo");
					}
				}
			}
		}
	}
}
