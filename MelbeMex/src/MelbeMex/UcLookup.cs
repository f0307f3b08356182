/*
 * Handles key presses in a lookup control's filter boxes. The code box works differently from the
 * other boxes. In the code box, the control does not filter: it picks a key column based on
 * `looktype`, scans the grid for the first row whose value starts with the typed text, selects and
 * scrolls to that row, stores its index in `DatGrid.RowInd`, and passes the position to the parent
 * form. The description, second-code, project and customer boxes instead clear their sibling boxes
 * and call a `FillTextSearch*` helper. That helper casts `ParentForm` to the form type it expects
 * and asks it to reload. The reload passes the load mode `Filter1.MATART` (0 to 5) and
 * `Filter1.TabPageName`, usually with the typed text wrapped as a `%text%` pattern. The handlers
 * share `looktype`, `Filter1`, `DatGrid.RowInd` and `Workers.WorkTab`, so the parent form must
 * match the lookup kind for the casts to work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    public partial class UcLookup : UserControl
    {
        /// <summary>
        /// Moves the grid cursor to the first row whose key column starts with the typed text,
        /// ignoring case and the text's surrounding spaces; the row set does not change. Example:
        /// typing " ab" over rows "AA1", "AB2", "AB3" gives len 2. "AA" is not "AB", so that row is
        /// deselected; "AB" matches, so row 1 is selected, scrolled to the top, stored in
        /// `DatGrid.RowInd`, and 1 is passed to the parent form.
        /// </summary>
        private void txtFilterCode_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The key column is chosen from `looktype`; a list kind and its lookup kind share
                // the same grid column.
                string fieldname = string.Empty;
                if (this.looktype == LookupTypes.Materials || this.looktype == LookupTypes.LookupMaterials)
                {
                    fieldname = "MAT_KEY";
                }
                else if (this.looktype == LookupTypes.Elements || this.looktype == LookupTypes.LookupElements)
                {
                    fieldname = "EL_KEY";
                }
                else if (this.looktype == LookupTypes.Suppliers || this.looktype == LookupTypes.LookupSuppliers)
                {
                    fieldname = "SUPP_KEY";
                }
                else if (this.looktype == LookupTypes.Customers || this.looktype == LookupTypes.LookupCustomers)
                {
                    fieldname = "CUST_KEY";
                }
                else if (this.looktype == LookupTypes.Workers || this.looktype == LookupTypes.LookupWorkers)
                {
                    fieldname = "WORK_KEY";
                }
                else if (this.looktype == LookupTypes.Orders || this.looktype == LookupTypes.LookupOrders)
                {
                    fieldname = "OR_KEY";
                }
                else if (this.looktype == LookupTypes.Activities || this.looktype == LookupTypes.LookupActivities)
                {
                    fieldname = "ACT_KEY";
                }
                else if (this.looktype == LookupTypes.Stock)
                {
                    fieldname = "MST_MAT_KEY";
                }
                else if (this.looktype == LookupTypes.LookupPostCode)
                {
                    fieldname = "PN_POST";
                }
                else if (this.looktype == LookupTypes.LookupPositions)
                {
                    fieldname = "OP_POS_KEY";
                }
                else if (this.looktype == LookupTypes.LookupCurrency)
                {
                    fieldname = "CUR_KEY";
                }
                else if (this.looktype == LookupTypes.LookupUnits)
                {
                    fieldname = "UN_KEY";
                }
                else if (this.looktype == LookupTypes.LookupCountryCode)
                {
                    fieldname = "CCD_COUNTRY_K";
                }
                else if (this.looktype == LookupTypes.PrintOrders)
                {
                    fieldname = "OR_KEY";
                }
                else if (this.looktype == LookupTypes.Lists || this.looktype == LookupTypes.LookupLists)
                {
                    // Lists have no fixed key column, so `ListHelper` supplies the column name
                    // through out parameters; the description it also returns is not used here.
                    string listname = string.Empty;
                    string listdesc = string.Empty;
                    ListHelper.GetListNameDesc(out listname, out listdesc);
                    fieldname = listname;
                }
                else if (this.looktype == LookupTypes.Exports || this.looktype == LookupTypes.LookupExports)
                {
                    fieldname = "EXP_NAME";
                }
                else if (this.looktype == LookupTypes.LookupMatSupp)
                {
                    fieldname = "MS_SUPP_NR";
                }
                else if (this.looktype == LookupTypes.LookupProjects)
                {
                    fieldname = "PR_KEY";
                }
                else if (this.looktype == LookupTypes.LookupDecor)
                {
                    fieldname = "MAT_DECORE";
                }

                // The arrow keys pass focus to the grid and put the current cell on the key column
                // of the last matched row in `DatGrid.RowInd`, so keyboard navigation continues
                // from the match; no search runs on these keys.
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dataGridView1.Focus();
                    dataGridView1.CurrentCell = this.dataGridView1[fieldname, DatGrid.RowInd];
                    return;
                }
                else if (e.KeyCode == Keys.Delete && string.IsNullOrEmpty(this.txtFilterCode.Text))
                {
                    // Delete in an already empty box ends the handler, so the current selection
                    // and parent position stay as they are.
                    return;
                }
                // Only the typed text is trimmed before comparison. A box holding only spaces
                // gives len 0, and `Substring(0, 0)` then matches the first row with a non-null
                // key.
                int len = this.txtFilterCode.Text.Trim().Length;
                // `cnt` is incremented only for rows with a non-null key cell, and only after a
                // row fails to match; when the loop breaks, it holds the count of earlier non-null
                // rows and is used as the row index.
                int cnt = 0;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.Cells[fieldname].Value != null)
                    {
                        // Rows whose trimmed key is shorter than the typed text are skipped
                        // without being deselected, which also keeps `Substring` from reading past
                        // the end.
                        if (row.Cells[fieldname].Value.ToString().Trim().Length >= len)
                        {
                            if (row.Cells[fieldname].Value.ToString().ToUpper().Substring(0, len) == this.txtFilterCode.Text.Trim().ToUpper())
                            {
                                // On a match the row is selected and scrolled to the top, and its
                                // index is saved in `DatGrid.RowInd` for the arrow-key branch; the
                                // break leaves later rows untouched.
                                dataGridView1.Rows[cnt].Selected = true;
                                dataGridView1.FirstDisplayedScrollingRowIndex = cnt;
                                DatGrid.RowInd = cnt;
                                break;
                            }
                            else
                            {
                                // Compared rows that do not match are deselected, so a selection
                                // left by an earlier keystroke is cleared as the scan passes over
                                // it.
                                dataGridView1.Rows[cnt].Selected = false;
                            }
                        }
                        cnt++;
                    }
                }

                // Syncs the parent form's current record to `cnt`. Each branch casts `ParentForm`
                // to the form type for that lookup kind. Kinds with no branch here, such as
                // `LookupMaterials` or `LookupCurrency`, only move the grid selection.
                if (this.looktype == LookupTypes.Materials)
                {
                    FormMaterials formMaterial = this.ParentForm as FormMaterials;
                    formMaterial.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.Elements)
                {
                    FormElements formElement = this.ParentForm as FormElements;
                    formElement.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.Suppliers)
                {

                    FormSuppliers formSupplier = this.ParentForm as FormSuppliers;
                    formSupplier.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.Customers)
                {
                    FormCustomers formCustomer = this.ParentForm as FormCustomers;
                    formCustomer.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.Workers)
                {
                    FormWorkers formWorker = this.ParentForm as FormWorkers;
                    formWorker.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.Orders)
                {

                    FormOrders formOrder = this.ParentForm as FormOrders;
                    formOrder.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.Activities)
                {
                    FormActivities formActivities = this.ParentForm as FormActivities;
                    formActivities.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.Stock)
                {
                    FormMatStock formStock = this.ParentForm as FormMatStock;
                    formStock.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.Lists || this.looktype == LookupTypes.LookupLists)
                {
                    // Both the list kind and the list-lookup kind expect a `FormLists` parent
                    // here.
                    FormLists FormLists = this.ParentForm as FormLists;
                    FormLists.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.Exports || this.looktype == LookupTypes.LookupExports)
                {
                    FormExports FormExports = this.ParentForm as FormExports;
                    FormExports.SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.LookupProjects && this.ParentForm is FormProjects)
                {
                    (this.ParentForm as FormProjects).SetCurrentPosition(cnt);
                }
                else if (this.looktype == LookupTypes.LookupProjects)
                {
                    // A project lookup whose parent is not a `FormProjects` is treated as a
                    // `FormLookup`, and its navigator's `BindingSource` position is set directly.
                    // The earlier `FormProjects` check must stay first for this split to work.
                    FormLookup FormLookup = this.ParentForm as FormLookup;
                    FormLookup.bindingNavigator1.BindingSource.Position = cnt;
                }
                else if (this.looktype == LookupTypes.LookupDecor)
                {
                    // The decor lookup has no form of its own here, so it moves the `FormLookup`
                    // navigator's `BindingSource` in the same way.
                    FormLookup FormLookup = this.ParentForm as FormLookup;
                    FormLookup.bindingNavigator1.BindingSource.Position = cnt;
                }
            }
            catch (SystemException ex)
            {
                // A `SystemException` from any step is logged with the handler name and shown to
                // the user; the remaining steps of this keystroke are skipped.
                Logger.Error(ex.Message.ToString(), "txtFilterCode_KeyUp");
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Each keystroke reloads the data through the parent form instead of moving the cursor.
        /// For most kinds the other filter boxes are cleared first, so only the box being typed in
        /// drives the reload.
        /// </summary>
        private void txtFilterDesc_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dataGridView1.Focus();
                    return;
                }
                if (this.looktype == LookupTypes.Materials)
                {
                    // `FillTextSearchMaterial` uses `txtFilterDesc2` whenever it is non-empty, so
                    // it must be cleared first or the text typed here would be ignored.
                    this.txtFilterDesc2.Text = string.Empty;
                    this.FillTextSearchMaterial();
                }
                else if (this.looktype == LookupTypes.LookupMaterials)
                {
                    this.txtFilterDesc2.Text = string.Empty;
                    this.FillTextSearchLookUpMaterials();
                }
                else if (this.looktype == LookupTypes.Elements)
                {
                    // For elements, the raw text and the target column are passed directly, and
                    // the second description box is not cleared.
                    this.FillTextSearchElements(this.txtFilterDesc.Text, "EL_DESC");
                }
                else if (this.looktype == LookupTypes.LookupElements)
                {
                    this.txtFilterDesc2.Text = string.Empty;
                    this.FillTextSearchLookUpElements();
                }
                else if (this.looktype == LookupTypes.Orders || this.looktype == LookupTypes.LookupOrders)
                {
                    // `FillTextSearchOrders` is called after the project, customer and second
                    // description boxes are emptied, so it sees this box as the only order filter.
                    this.txtFilterProject.Text = string.Empty;
                    this.txtFilterCust.Text = string.Empty;
                    this.txtFilterDesc2.Text = string.Empty;
                    this.FillTextSearchOrders();
                }
                else if (this.looktype == LookupTypes.PrintOrders)
                {
                    this.FillTextSearchPrintOrders();
                }
                else if (this.looktype == LookupTypes.Workers)
                {
                    this.txtFilterDesc2.Text = string.Empty;
                    // When `Workers.WorkTab` is set it is passed through so the worker search is
                    // restricted to that value; otherwise an empty string is passed.
                    if (!string.IsNullOrEmpty(Workers.WorkTab) && !string.IsNullOrEmpty(Workers.WorkTab))
                    {
                        this.FillTextSearchWorkers(Workers.WorkTab, "WORK_NAME1", this.txtFilterDesc.Text);
                    }
                    else
                    {
                        this.FillTextSearchWorkers("", "WORK_NAME1", this.txtFilterDesc.Text);
                    }
                }
                else if (this.looktype == LookupTypes.LookupWorkers)
                {
                    // The lookup variant follows the same `WorkTab` rule and searches on the first
                    // worker name column.
                    this.txtFilterDesc2.Text = string.Empty;
                    if (!string.IsNullOrEmpty(Workers.WorkTab) && !string.IsNullOrEmpty(Workers.WorkTab))
                    {
                        this.FillTextSearchLookUpWorkers(Workers.WorkTab, "WORK_NAME1", this.txtFilterDesc.Text);
                    }
                    else
                    {
                        this.FillTextSearchLookUpWorkers("", "WORK_NAME1", this.txtFilterDesc.Text);
                    }
                }
                else if (this.looktype == LookupTypes.Customers || this.looktype == LookupTypes.LookupCustomers)
                {
                    // Customers, suppliers, activities and the remaining kinds below reload
                    // through their own helpers without clearing any other box.
                    this.FillTextSearchCustomer();
                }
                else if (this.looktype == LookupTypes.Suppliers || this.looktype == LookupTypes.LookupSuppliers)
                {
                    this.FillTextSearchSuppliers();
                }
                else if (this.looktype == LookupTypes.Activities || this.looktype == LookupTypes.LookupActivities)
                {
                    this.FillTextSearchActivities();
                }
                else if (this.looktype == LookupTypes.LookupCurrency)
                {
                    this.FillTextSearchCurrencies();
                }
                else if (this.looktype == LookupTypes.LookupUnits)
                {
                    this.FillTextSearchUnits();
                }
                else if (this.looktype == LookupTypes.LookupPostCode)
                {
                    this.FillTextSearchPost();
                }
                else if (this.looktype == LookupTypes.LookupCountryCode)
                {
                    this.FillTextSearchCountries();
                }
                else if (this.looktype == LookupTypes.Stock)
                {
                    this.FillTextSearchStock();
                }
                else if (this.looktype == LookupTypes.Lists || this.looktype == LookupTypes.LookupLists)
                {
                    this.FillTextSearchLists();
                }
                else if (this.looktype == LookupTypes.Exports || this.looktype == LookupTypes.LookupExports)
                {
                    this.FillTextSearchExport();
                }
                else if (this.looktype == LookupTypes.LookupMatSupp)
                {
                    this.FillTextSearchLookUpSupp();
                }
                else if (this.looktype == LookupTypes.LookupSupplierPrice)
                {
                    //FilterSupplier
                    string newx = Data.ReadBlobText("SUPPLIERS", "SUPP_LINKS", this.SuppKey);
                    SettingsSuppLinks settings = new SettingsSuppLinks();
                    SettingsSuppLinks settingslinks = (SettingsSuppLinks)SettingsSuppLinks.DeSerialize(newx, typeof(SettingsSuppLinks));
                    settings.DataLine = new List<string>();
                    if (settingslinks != null)
                    {
                        if (settingslinks.SearchField != null)
                        {
                            FormLookup FormLookup = this.ParentForm as FormLookup;
                            FormLookup.LoadSupplierPrice(settingslinks.SearchField, this.txtFilterDesc.Text);
                        }
                    }
                }
                else if (this.looktype == LookupTypes.LookupProjects)
                {
                    this.FillTextSearchLookUpProjects();
                }
                else if (this.looktype == LookupTypes.LookupDecor)
                {
                    this.FillTextSearchLookUpDecor();
                }
            }
            catch (SystemException ex)
            {
                // Errors in this handler go to `MessageBoxes.ShowErrorException`, which is given
                // the exception object rather than only its message.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Works like the first description box for a subset of kinds, searching the second
        /// description or name column. It clears `txtFilterDesc` so only one description filter is
        /// active. Kinds not listed ignore this box.
        /// </summary>
        private void txtFilterDesc2_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dataGridView1.Focus();
                    return;
                }
                if (this.looktype == LookupTypes.Materials)
                {
                    this.txtFilterDesc.Text = string.Empty;
                    this.FillTextSearchMaterial();
                }
                else if (this.looktype == LookupTypes.LookupMaterials)
                {
                    this.txtFilterDesc.Text = string.Empty;
                    this.FillTextSearchLookUpMaterials();
                }
                else if (this.looktype == LookupTypes.LookupOrders || this.looktype == LookupTypes.Orders)
                {
                    this.txtFilterProject.Text = string.Empty;
                    this.txtFilterCust.Text = string.Empty;
                    this.txtFilterDesc.Text = string.Empty;
                    this.FillTextSearchOrders();
                }
                else if (this.looktype == LookupTypes.Workers)
                {
                    this.txtFilterDesc.Text = string.Empty;
                    if (!string.IsNullOrEmpty(Workers.WorkTab) && !string.IsNullOrEmpty(Workers.WorkTab))
                    {
                        // Workers are searched on `WORK_NAME2` here, with the same `WorkTab`
                        // restriction rule as the first name box.
                        this.FillTextSearchWorkers(Workers.WorkTab, "WORK_NAME2", this.txtFilterDesc2.Text);
                    }
                    else
                    {
                        this.FillTextSearchWorkers("", "WORK_NAME2", this.txtFilterDesc2.Text);
                    }
                }
                else if (this.looktype == LookupTypes.LookupWorkers)
                {
                    this.txtFilterDesc.Text = string.Empty;
                    if (!string.IsNullOrEmpty(Workers.WorkTab) && !string.IsNullOrEmpty(Workers.WorkTab))
                    {
                        this.FillTextSearchLookUpWorkers(Workers.WorkTab, "WORK_NAME2", this.txtFilterDesc2.Text);
                    }
                    else
                    {
                        this.FillTextSearchLookUpWorkers("", "WORK_NAME2", this.txtFilterDesc2.Text);
                    }
                }
                else if (this.looktype == LookupTypes.Elements)
                {
                    this.txtFilterDesc.Text = string.Empty;
                    // Elements search `EL_DESC2` with the untrimmed text from this box.
                    this.FillTextSearchElements(this.txtFilterDesc2.Text, "EL_DESC2");
                }
                else if (this.looktype == LookupTypes.LookupElements)
                {
                    this.txtFilterDesc.Text = string.Empty;
                    // The element lookup uses the `LoadElementsDesc2` path, which falls back to a
                    // full element list when this box is empty.
                    this.FillTextSearchLookUpElementsDesc2();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

        }

        /// <summary>
        /// The second code box does not clear other boxes. For materials, its value is sent
        /// together with the description filter; for material lookups it runs a separate
        /// second-code search; stock and orders reuse their description helpers.
        /// </summary>
        private void txtFilterCode2_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dataGridView1.Focus();
                    return;
                }
                if (this.looktype == LookupTypes.Materials)
                {
                    this.FillTextSearchMaterial();
                }
                else if (this.looktype == LookupTypes.LookupMaterials)
                {
                    this.FillTextSearchLookUpMaterialsCode2();
                }
                else if (this.looktype == LookupTypes.Stock)
                {
                    this.FillTextSearchStock();
                }
                else if (this.looktype == LookupTypes.LookupOrders || this.looktype == LookupTypes.Orders)
                {
                    this.FillTextSearchOrders();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Only orders react to the project box. The customer and both description boxes are
        /// cleared so the project text is the only order filter.
        /// </summary>
        private void txtFilterProject_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dataGridView1.Focus();
                    return;
                }

                if (this.looktype == LookupTypes.Orders || this.looktype == LookupTypes.LookupOrders)
                {
                    this.txtFilterCust.Text = string.Empty;
                    this.txtFilterDesc.Text = string.Empty;
                    this.txtFilterDesc2.Text = string.Empty;
                    this.FillTextSearchOrders();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

        }

        /// <summary>
        /// Only orders react to the customer box. The project and both description boxes are
        /// cleared so the customer text is the only order filter.
        /// </summary>
        private void txtFilterCust_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    dataGridView1.Focus();
                    return;
                }

                if (this.looktype == LookupTypes.Orders || this.looktype == LookupTypes.LookupOrders)
                {
                    this.txtFilterProject.Text = string.Empty;
                    this.txtFilterDesc.Text = string.Empty;
                    this.txtFilterDesc2.Text = string.Empty;
                    this.FillTextSearchOrders();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Reloads a `FormMaterials` parent. If any of the first or second description, second code
        /// or manufacturer key boxes has non-blank text, the load is filtered; otherwise the
        /// unfiltered two-argument load runs.
        /// </summary>
        private void FillTextSearchMaterial()
        {
            FormMaterials formMaterial = this.ParentForm as FormMaterials;

            if ((!string.IsNullOrEmpty(this.txtFilterDesc.Text.Trim())) || (!string.IsNullOrEmpty(txtFilterCode2.Text.Trim()) || (!string.IsNullOrEmpty(txtFilterDesc2.Text.Trim()) || (!string.IsNullOrEmpty(txtMAT_MANUF_KEY.Text.Trim())))))
            {
                // The first description is the default search column; a non-empty second
                // description replaces both the column and the value.
                string fieldname = "MAT_DESC";
                string value = this.txtFilterDesc.Text.Trim();

                if (!string.IsNullOrEmpty(txtFilterDesc2.Text.Trim()))
                {
                    fieldname = "MAT_DESC2";
                    value = this.txtFilterDesc2.Text.Trim();
                }

                // `Filter1.MATART` picks the load mode. Mode 0 passes 0 as the second argument,
                // while modes 1 to 5 pass `Filter1.TabPageName`; any other value reloads nothing.
                // Text values are trimmed and uppercased except the manufacturer key, which is
                // passed as typed, and no `%` wrapping is added in this helper.
                if (Filter1.MATART == 0)
                {
                    formMaterial.LoadMaterials(0, 0, value.ToUpper(), this.txtFilterCode2.Text.Trim().ToUpper(), fieldname, txtMAT_MANUF_KEY.Text);
                }
                else if (Filter1.MATART == 1)
                {
                    formMaterial.LoadMaterials(1, Filter1.TabPageName, value.ToUpper(), this.txtFilterCode2.Text.Trim().ToUpper(), fieldname, txtMAT_MANUF_KEY.Text);
                }
                else if (Filter1.MATART == 2)
                {
                    formMaterial.LoadMaterials(2, Filter1.TabPageName, value.ToUpper(), this.txtFilterCode2.Text.Trim().ToUpper(), fieldname, txtMAT_MANUF_KEY.Text);
                }
                else if (Filter1.MATART == 3)
                {
                    formMaterial.LoadMaterials(3, Filter1.TabPageName, value.ToUpper(), this.txtFilterCode2.Text.Trim().ToUpper(), fieldname, txtMAT_MANUF_KEY.Text);
                }
                else if (Filter1.MATART == 4)
                {
                    formMaterial.LoadMaterials(4, Filter1.TabPageName, value.ToUpper(), this.txtFilterCode2.Text.Trim().ToUpper(), fieldname, txtMAT_MANUF_KEY.Text);
                }
                else if (Filter1.MATART == 5)
                {
                    formMaterial.LoadMaterials(5, Filter1.TabPageName, value.ToUpper(), this.txtFilterCode2.Text.Trim().ToUpper(), fieldname, txtMAT_MANUF_KEY.Text);
                }
            }
            else
            {
                // With every filter box blank, the form reloads its full list for the same mode
                // and tab.
                if (Filter1.MATART == 0)
                {
                    formMaterial.LoadMaterials(0, 0);
                }
                else if (Filter1.MATART == 1)
                {
                    formMaterial.LoadMaterials(1, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 2)
                {
                    formMaterial.LoadMaterials(2, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 3)
                {
                    formMaterial.LoadMaterials(3, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 4)
                {
                    formMaterial.LoadMaterials(4, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 5)
                {
                    formMaterial.LoadMaterials(5, Filter1.TabPageName);
                }
            }
        }

        /// <summary>
        /// Reloads a `FormLookup` parent with materials. Each reload also passes the level checkbox
        /// clause and the temporary checkbox state, and saves settings afterward. Example: a first
        /// description of " abc " with the second description empty searches `MAT_DESC` for
        /// "%ABC%".
        /// </summary>
        private void FillTextSearchLookUpMaterials()
        {
            FormLookup formMaterial = this.ParentForm as FormLookup;
            string filterCheckBoxs = string.Empty;
            // The level checkbox clause is built once and sent in both branches, so checkbox
            // filtering applies even when no text is entered.
            filterCheckBoxs = createFilterCheckBox(filterCheckBoxs);

            string fieldname = "MAT_DESC";
            string value = this.txtFilterDesc.Text.Trim();

            if (!string.IsNullOrEmpty(txtFilterDesc2.Text.Trim()))
            {
                fieldname = "MAT_DESC2";
                value = this.txtFilterDesc2.Text.Trim();
            }

            // A filtered load runs when either the chosen description value or the manufacturer
            // key is non-blank. Otherwise an empty pattern and an empty manufacturer key are sent,
            // but the field name and checkbox clause are still passed.
            if (!string.IsNullOrEmpty(value) || !string.IsNullOrEmpty(txtMAT_MANUF_KEY.Text.Trim()))
            {
                if (Filter1.MATART == 0)
                {
                    formMaterial.LoadMaterials(0, 0, "%" + value.ToUpper() + "%", filterCheckBoxs, fieldname, txtMAT_MANUF_KEY.Text, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 1)
                {
                    formMaterial.LoadMaterials(1, Filter1.TabPageName, "%" + value.ToUpper() + "%", filterCheckBoxs, fieldname, txtMAT_MANUF_KEY.Text, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 2)
                {
                    formMaterial.LoadMaterials(2, Filter1.TabPageName, "%" + value.ToUpper() + "%", filterCheckBoxs, fieldname, txtMAT_MANUF_KEY.Text, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 3)
                {
                    formMaterial.LoadMaterials(3, Filter1.TabPageName, "%" + value.ToUpper() + "%", filterCheckBoxs, fieldname, txtMAT_MANUF_KEY.Text, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 4)
                {
                    formMaterial.LoadMaterials(4, Filter1.TabPageName, "%" + value.ToUpper() + "%", filterCheckBoxs, fieldname, txtMAT_MANUF_KEY.Text, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 5)
                {
                    formMaterial.LoadMaterials(5, Filter1.TabPageName, "%" + value.ToUpper() + "%", filterCheckBoxs, fieldname, txtMAT_MANUF_KEY.Text, chbTemporay.Checked);
                }
            }
            else
            {
                if (Filter1.MATART == 0)
                {
                    formMaterial.LoadMaterials(0, 0, "", filterCheckBoxs, fieldname, "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 1)
                {
                    formMaterial.LoadMaterials(1, Filter1.TabPageName, "", filterCheckBoxs, fieldname, "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 2)
                {
                    formMaterial.LoadMaterials(2, Filter1.TabPageName, "", filterCheckBoxs, fieldname, "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 3)
                {
                    formMaterial.LoadMaterials(3, Filter1.TabPageName, "", filterCheckBoxs, fieldname, "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 4)
                {
                    formMaterial.LoadMaterials(4, Filter1.TabPageName, "", filterCheckBoxs, fieldname, "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 5)
                {
                    formMaterial.LoadMaterials(5, Filter1.TabPageName, "", filterCheckBoxs, fieldname, "", chbTemporay.Checked);
                }
            }
            // `WriteSettings` runs after every material lookup reload, whichever branch ran.
            this.WriteSettings();
        }

        /// <summary>
        /// Builds an OR clause from the three level checkboxes. The first checked box replaces the
        /// passed-in text and later ones are appended. Example: with levels 1 and 3 checked it
        /// returns " (MAT_LEVEL1 = 1)  or (MAT_LEVEL3 = 1)". With none checked, the input comes
        /// back unchanged, which is empty for both callers.
        /// </summary>
        private string createFilterCheckBox(string filterCheckBoxs)
        {
            if (chbLevel1.Checked)
            {
                filterCheckBoxs = " (MAT_LEVEL1 = 1) ";
            }
            if (chbLevel2.Checked)
            {
                if (string.IsNullOrEmpty(filterCheckBoxs))
                {
                    filterCheckBoxs = " (MAT_LEVEL2 = 1) ";
                }
                else
                {
                    filterCheckBoxs += " or (MAT_LEVEL2 = 1)";
                }
            }
            if (chbLevel3.Checked)
            {
                if (string.IsNullOrEmpty(filterCheckBoxs))
                {
                    filterCheckBoxs = " (MAT_LEVEL3 = 1) ";
                }
                else
                {
                    filterCheckBoxs += " or (MAT_LEVEL3 = 1)";
                }
            }
            return filterCheckBoxs;
        }

        /// <summary>
        /// Searches material lookups by second code. A non-blank box is trimmed, uppercased and
        /// sent as a `%code%` pattern to `LoadMaterialsCode2`; a blank box falls back to
        /// `LoadMaterials` with an empty pattern, field name and manufacturer key.
        /// </summary>
        private void FillTextSearchLookUpMaterialsCode2()
        {
            FormLookup formMaterial = this.ParentForm as FormLookup;
            string filterCheckBoxs = string.Empty;
            filterCheckBoxs = createFilterCheckBox(filterCheckBoxs);
            // The level checkbox clause and temporary checkbox state are passed in both branches,
            // so clearing this box still keeps those filters.
            if (!string.IsNullOrEmpty(this.txtFilterCode2.Text.Trim()))
            {
                if (Filter1.MATART == 0)
                {
                    formMaterial.LoadMaterialsCode2(0, 0, "%" + this.txtFilterCode2.Text.Trim().ToUpper() + "%", filterCheckBoxs, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 1)
                {
                    formMaterial.LoadMaterialsCode2(1, Filter1.TabPageName, "%" + this.txtFilterCode2.Text.Trim().ToUpper() + "%", filterCheckBoxs, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 2)
                {
                    formMaterial.LoadMaterialsCode2(2, Filter1.TabPageName, "%" + this.txtFilterCode2.Text.Trim().ToUpper() + "%", filterCheckBoxs, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 3)
                {
                    formMaterial.LoadMaterialsCode2(3, Filter1.TabPageName, "%" + this.txtFilterCode2.Text.Trim().ToUpper() + "%", filterCheckBoxs, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 4)
                {
                    formMaterial.LoadMaterialsCode2(4, Filter1.TabPageName, "%" + this.txtFilterCode2.Text.Trim().ToUpper() + "%", filterCheckBoxs, chbTemporay.Checked);
                }
                else if (Filter1.MATART == 5)
                {
                    formMaterial.LoadMaterialsCode2(5, Filter1.TabPageName, "%" + this.txtFilterCode2.Text.Trim().ToUpper() + "%", filterCheckBoxs, chbTemporay.Checked);
                }
            }
            else
            {
                if (Filter1.MATART == 0)
                {
                    formMaterial.LoadMaterials(0, 0, "", filterCheckBoxs, "", "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 1)
                {
                    formMaterial.LoadMaterials(1, Filter1.TabPageName, "", filterCheckBoxs, "", "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 2)
                {
                    formMaterial.LoadMaterials(2, Filter1.TabPageName, "", filterCheckBoxs, "", "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 3)
                {
                    formMaterial.LoadMaterials(3, Filter1.TabPageName, "", filterCheckBoxs, "", "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 4)
                {
                    formMaterial.LoadMaterials(4, Filter1.TabPageName, "", filterCheckBoxs, "", "", chbTemporay.Checked);
                }
                else if (Filter1.MATART == 5)
                {
                    formMaterial.LoadMaterials(5, Filter1.TabPageName, "", filterCheckBoxs, "", "", chbTemporay.Checked);
                }
            }
        }

        /// <summary>
        /// Reloads a `FormElements` parent by searching `field` for `value`. The value is wrapped
        /// as `%value%` but is not trimmed or uppercased, unlike the lookup helpers; an empty value
        /// triggers the unfiltered load for the current mode.
        /// </summary>
        private void FillTextSearchElements(string value, string field)
        {
            FormElements formElement = this.ParentForm as FormElements;
            // Only a null or empty value selects the unfiltered branch; a value of spaces is still
            // sent as a pattern.
            if (!string.IsNullOrEmpty(value))
            {
                if (Filter1.MATART == 0)
                {
                    formElement.LoadElements(0, 0, "%" + value + "%", field);
                }
                else if (Filter1.MATART == 1)
                {
                    formElement.LoadElements(1, Filter1.TabPageName, "%" + value + "%", field);
                }
                else if (Filter1.MATART == 2)
                {
                    formElement.LoadElements(2, Filter1.TabPageName, "%" + value + "%", field);
                }
                else if (Filter1.MATART == 3)
                {
                    formElement.LoadElements(3, Filter1.TabPageName, "%" + value + "%", field);
                }
                else if (Filter1.MATART == 4)
                {
                    formElement.LoadElements(4, Filter1.TabPageName, "%" + value + "%", field);
                }
                else if (Filter1.MATART == 5)
                {
                    formElement.LoadElements(5, Filter1.TabPageName, "%" + value + "%", field);
                }
            }
            else
            {
                if (Filter1.MATART == 0)
                {
                    formElement.LoadElements(0, 0);
                }
                else if (Filter1.MATART == 1)
                {
                    formElement.LoadElements(1, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 2)
                {
                    formElement.LoadElements(2, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 3)
                {
                    formElement.LoadElements(3, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 4)
                {
                    formElement.LoadElements(4, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 5)
                {
                    formElement.LoadElements(5, Filter1.TabPageName);
                }
            }
        }

        /// <summary>
        /// Reloads a `FormLookup` parent with elements matching the trimmed, uppercased first
        /// description as a `%text%` pattern; a blank box reloads all elements for the current
        /// `Filter1.MATART` mode and tab.
        /// </summary>
        private void FillTextSearchLookUpElements()
        {
            FormLookup formElement = this.ParentForm as FormLookup;
            if (!string.IsNullOrEmpty(this.txtFilterDesc.Text.Trim()))
            {
                if (Filter1.MATART == 0)
                {
                    formElement.LoadElements(0, 0, "%" + this.txtFilterDesc.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 1)
                {
                    formElement.LoadElements(1, Filter1.TabPageName, "%" + this.txtFilterDesc.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 2)
                {
                    formElement.LoadElements(2, Filter1.TabPageName, "%" + this.txtFilterDesc.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 3)
                {
                    formElement.LoadElements(3, Filter1.TabPageName, "%" + this.txtFilterDesc.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 4)
                {
                    formElement.LoadElements(4, Filter1.TabPageName, "%" + this.txtFilterDesc.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 5)
                {
                    formElement.LoadElements(5, Filter1.TabPageName, "%" + this.txtFilterDesc.Text.Trim().ToUpper() + "%");
                }
            }
            else
            {
                if (Filter1.MATART == 0)
                {
                    formElement.LoadElements(0, 0);
                }
                else if (Filter1.MATART == 1)
                {
                    formElement.LoadElements(1, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 2)
                {
                    formElement.LoadElements(2, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 3)
                {
                    formElement.LoadElements(3, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 4)
                {
                    formElement.LoadElements(4, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 5)
                {
                    formElement.LoadElements(5, Filter1.TabPageName);
                }
            }
        }

        /// <summary>
        /// Same as the first-description lookup but calls `LoadElementsDesc2` with the second
        /// description box. A blank box falls back to the same `LoadElements` call, so clearing
        /// either description box shows the full element list.
        /// </summary>
        private void FillTextSearchLookUpElementsDesc2()
        {
            FormLookup formElement = this.ParentForm as FormLookup;
            if (!string.IsNullOrEmpty(this.txtFilterDesc2.Text.Trim()))
            {
                if (Filter1.MATART == 0)
                {
                    formElement.LoadElementsDesc2(0, 0, "%" + this.txtFilterDesc2.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 1)
                {
                    formElement.LoadElementsDesc2(1, Filter1.TabPageName, "%" + this.txtFilterDesc2.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 2)
                {
                    formElement.LoadElementsDesc2(2, Filter1.TabPageName, "%" + this.txtFilterDesc2.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 3)
                {
                    formElement.LoadElementsDesc2(3, Filter1.TabPageName, "%" + this.txtFilterDesc2.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 4)
                {
                    formElement.LoadElementsDesc2(4, Filter1.TabPageName, "%" + this.txtFilterDesc2.Text.Trim().ToUpper() + "%");
                }
                else if (Filter1.MATART == 5)
                {
                    formElement.LoadElementsDesc2(5, Filter1.TabPageName, "%" + this.txtFilterDesc2.Text.Trim().ToUpper() + "%");
                }
            }
            else
            {
                if (Filter1.MATART == 0)
                {
                    formElement.LoadElements(0, 0);
                }
                else if (Filter1.MATART == 1)
                {
                    formElement.LoadElements(1, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 2)
                {
                    formElement.LoadElements(2, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 3)
                {
                    formElement.LoadElements(3, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 4)
                {
                    formElement.LoadElements(4, Filter1.TabPageName);
                }
                else if (Filter1.MATART == 5)
                {
                    formElement.LoadElements(5, Filter1.TabPageName);
                }
            }
        }
    }
}
