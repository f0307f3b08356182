/*
 * Runs text search and tab navigation for a lookup control that is hosted by many different forms.
 * Each FillTextSearch method reads the filter text boxes, casts ParentForm to the form type that
 * matches the lookup, and calls that form's load method. Filter1.MATART chooses which overload is
 * called, and with it how much tab context (Orders.Year, Orders.TabName2, Orders.iTabName3,
 * Filter1.TabPageName) goes along. tabControlFirst_Selected writes these shared static values
 * before it calls the fill methods, so the fill methods read what the tab handler has just
 * written. The grid key handlers send typed characters into a filter box, and they send Enter to
 * ChangeTab.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Linq;
using System.Data;

namespace MelbeMex
{
    public partial class UcLookup : UserControl
    {
        /// <summary>
        /// Selects the branch taken by every handler below and the form type ParentForm is cast to
        /// with "as". A parent of another type gives null, so this value must match the hosting
        /// form.
        /// </summary>
        private LookupTypes looktype;
        public TextBox txtFilterDesc;
        public TextBox txtFilterCode;
        public System.Windows.Forms.TabControl tabControlFirst;
        private TabPage tabPageAll5;
        public System.Windows.Forms.TabControl tabControlSecond;
        public System.Windows.Forms.TabControl tabControlThird;
        public System.Windows.Forms.TabControl tabControlFour;
        public System.Windows.Forms.TabControl tabControlFive;
        public DataGridView dataGridView1;

        /// <summary>
        /// Together with txtFilterDesc and txtFilterCode, these boxes feed the searches; which ones
        /// are read depends on looktype (orders read project, customer, both descriptions and the
        /// second code box).
        /// </summary>
        public TextBox txtFilterCode2;
        public TextBox txtFilterDesc2;
        public TextBox txtFilterCust;
        public TextBox txtFilterProject;
        /// <summary>
        /// Reached by name through Controls.Find in dataGridView1_KeyPress when the material search
        /// setting is 4.
        /// </summary>
        private TextBox textBoxMS_SUPP_NR;

        public UcLookup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only one text column is searched at a time. The boxes are checked in a fixed order and
        /// each later non-empty box overwrites field and myFilter, so the precedence is subject,
        /// then customer name, then customer, then project. Example: project "A" and customer "B"
        /// filled gives field "OR_CUST", filter "B".
        /// </summary>
        private void FillTextSearchOrders()
        {
            var field = string.Empty;
            var myFilter = string.Empty;
            if (!String.IsNullOrEmpty(txtFilterProject.Text.Trim()))
            {
                field = "OR_PROJECT";
                // The emptiness test uses the trimmed text, but the stored filter keeps the
                // untrimmed text; only txtFilterCode2 is trimmed when it is passed on.
                myFilter = txtFilterProject.Text;
            }

            if (!String.IsNullOrEmpty(txtFilterCust.Text.Trim()))
            {
                field = "OR_CUST";
                myFilter = txtFilterCust.Text;
            }

            if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
            {
                field = "CUST_NAME_1";
                myFilter = txtFilterDesc.Text;
            }

            if (!String.IsNullOrEmpty(txtFilterDesc2.Text.Trim()))
            {
                field = "OR_SUBJ";
                myFilter = txtFilterDesc2.Text;
            }

            // txtFilterCode2 is passed beside the single text column, so a code can filter
            // together with it. A code alone is enough to take the filtered branch.
            if (looktype == LookupTypes.Orders)
            {
                var f = ParentForm as FormOrders;
                if ((!String.IsNullOrEmpty(myFilter.Trim())) || (!String.IsNullOrEmpty(txtFilterCode2.Text.Trim())))
                {
                    // MATART 0 to 3 picks an overload with zero to three tab levels; Orders.Year
                    // goes in twice. Any other MATART value makes no call, and the grid keeps its
                    // rows.
                    if (Filter1.MATART == 0)
                        f.LoadOrders(myFilter, txtFilterCode2.Text.Trim(), field);
                    else if (Filter1.MATART == 1)
                        f.LoadOrders(Orders.Year, Orders.Year, true, myFilter, txtFilterCode2.Text.Trim(), field);
                    else if (Filter1.MATART == 2)
                        f.LoadOrders(Orders.Year, Orders.Year, Orders.TabName2, true, myFilter, txtFilterCode2.Text.Trim(), field);
                    else if (Filter1.MATART == 3)
                        f.LoadOrders(Orders.Year, Orders.Year, Orders.TabName2, Orders.iTabName3, true, myFilter, txtFilterCode2.Text.Trim(), field);
                }
                else
                {
                    // Empty filter and column reload the list with only the tab context applied.
                    if (Filter1.MATART == 0)
                        f.LoadOrders("", "", "");
                    else if (Filter1.MATART == 1)
                        f.LoadOrders(Orders.Year, Orders.Year, true, "", "", "");
                    else if (Filter1.MATART == 2)
                        f.LoadOrders(Orders.Year, Orders.Year, Orders.TabName2, true, "", "", "");
                    else if (Filter1.MATART == 3)
                        f.LoadOrders(Orders.Year, Orders.Year, Orders.TabName2, Orders.iTabName3, true, "", "", "");
                }
            }
            else if (looktype == LookupTypes.LookupOrders)
            {
                // Same flow for the lookup form, except that MATART 0 calls LoadOrders2 instead of
                // LoadOrders.
                var f = ParentForm as FormLookup;
                if ((!String.IsNullOrEmpty(myFilter.Trim())) || (!String.IsNullOrEmpty(txtFilterCode2.Text.Trim())))
                {
                    if (Filter1.MATART == 0)
                        f.LoadOrders2(myFilter, txtFilterCode2.Text.Trim(), field);
                    else if (Filter1.MATART == 1)
                        f.LoadOrders(Orders.Year, Orders.Year, true, myFilter, txtFilterCode2.Text.Trim(), field);
                    else if (Filter1.MATART == 2)
                        f.LoadOrders(Orders.Year, Orders.Year, Orders.TabName2, true, myFilter, txtFilterCode2.Text.Trim(), field);
                    else if (Filter1.MATART == 3)
                        f.LoadOrders(Orders.Year, Orders.Year, Orders.TabName2, Orders.iTabName3, true, myFilter, txtFilterCode2.Text.Trim(), field);
                }
                else
                {
                    if (Filter1.MATART == 0)
                        f.LoadOrders2("", "", "");
                    else if (Filter1.MATART == 1)
                        f.LoadOrders(Orders.Year, Orders.Year, true, "", "", "");
                    else if (Filter1.MATART == 2)
                        f.LoadOrders(Orders.Year, Orders.Year, Orders.TabName2, true, "", "", "");
                    else if (Filter1.MATART == 3)
                        f.LoadOrders(Orders.Year, Orders.Year, Orders.TabName2, Orders.iTabName3, true, "", "", "");
                }
            }
        }

        /// <summary>
        /// The filter boxes are not read here; only MATART and the Orders tab values decide what
        /// the print-orders form loads.
        /// </summary>
        private void FillTextSearchPrintOrders()
        {
            var f = ParentForm as FormPrintOrders;
            if (Filter1.MATART == 0)
            {
                f.FillList("", false);
            }
            else if (Filter1.MATART == 1)
            {
                f.LoadPrintOrders(Orders.Year, Orders.Year);
            }
            else if (Filter1.MATART == 2)
            {
                f.LoadPrintOrders(Orders.Year, Orders.Year, Orders.TabName2);
            }
            else if (Filter1.MATART == 3)
            {
                f.LoadPrintOrders(Orders.Year, Orders.Year, Orders.TabName2, Orders.iTabName3);
            }
        }

        /// <summary>
        /// filter is a work-group description (the tab's tooltip text) and desc is a name filter on
        /// column field. With no group, LoadWorkersName is called in both branches, with desc empty
        /// or not. With a group, its WG_KEY is looked up first.
        /// </summary>
        private void FillTextSearchWorkers(string filter, string field = "", string desc = "")
        {
            var f = ParentForm as FormWorkers;
            // A name filter is present, so the group key and the name filter are combined.
            if (!String.IsNullOrEmpty(desc))
            {
                if (String.IsNullOrEmpty(filter))
                {
                    f.LoadWorkersName(field, desc);
                }
                else
                {
                    // A connection is opened for each call and released by the using blocks. Only
                    // the first WORKGROUP row with that description is used. If none matches, no
                    // load is called and the grid keeps its previous rows.
                    using (var conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();
                        using (var cmd = new FbCommand("SELECT WG_KEY FROM WORKGROUP where WG_DESC = @WG_DESC", conn))
                        {
                            cmd.Parameters.AddWithValue("@WG_DESC", filter);
                            using (var rdr = cmd.ExecuteReader())
                            {
                                if (rdr.Read())
                                {
                                    f.LoadWorkersWorkGroupName(rdr["WG_KEY"].ToString(), field, desc);
                                }
                                rdr.Close();
                            }
                        }
                    }
                }
            }
            else
            {
                // No name filter, so a selected group loads all of its workers by key.
                if (String.IsNullOrEmpty(filter))
                {
                    f.LoadWorkersName(field, desc);
                }
                else
                {
                    using (var conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();
                        using (var cmd = new FbCommand("SELECT WG_KEY FROM WORKGROUP where WG_DESC = @WG_DESC", conn))
                        {
                            cmd.Parameters.AddWithValue("@WG_DESC", filter);
                            using (var rdr = cmd.ExecuteReader())
                            {
                                if (rdr.Read())
                                {
                                    f.LoadWorkers(rdr["WG_KEY"].ToString());
                                }
                                rdr.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors FillTextSearchWorkers for the lookup form, but a group-only selection calls
        /// LoadWorkersGroup rather than LoadWorkers.
        /// </summary>
        private void FillTextSearchLookUpWorkers(string filter, string field = "", string desc = "")
        {
            var f = ParentForm as FormLookup;
            if (!String.IsNullOrEmpty(desc))
            {
                if (String.IsNullOrEmpty(filter))
                {
                    f.LoadWorkersName(field, desc);
                }
                else
                {
                    using (var conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();
                        using (var cmd = new FbCommand("SELECT WG_KEY FROM WORKGROUP where WG_DESC = @WG_DESC", conn))
                        {
                            cmd.Parameters.AddWithValue("@WG_DESC", filter);
                            using (var rdr = cmd.ExecuteReader())
                            {
                                if (rdr.Read())
                                {
                                    f.LoadWorkersWorkGroupName(rdr["WG_KEY"].ToString(), field, desc);
                                }
                                rdr.Close();
                            }
                        }
                    }
                }
            }
            else
            {
                if (String.IsNullOrEmpty(filter))
                {
                    f.LoadWorkersName(field, desc);
                }
                else
                {
                    using (var conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();
                        // Same exact-match lookup of the group key by description; nothing is
                        // loaded when no row matches.
                        using (var cmd = new FbCommand("SELECT WG_KEY FROM WORKGROUP where WG_DESC = @WG_DESC", conn))
                        {
                            cmd.Parameters.AddWithValue("@WG_DESC", filter);
                            using (var rdr = cmd.ExecuteReader())
                            {
                                if (rdr.Read())
                                {
                                    f.LoadWorkersGroup(rdr["WG_KEY"].ToString());
                                }
                                rdr.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The customers screen is tried first, and any other parent is taken to be the lookup
        /// form. An empty filter calls the screen's parameterless load but passes "" to the lookup
        /// form.
        /// </summary>
        private void FillTextSearchCustomer()
        {
            var f = ParentForm as FormCustomers;
            if (f == null)
            {
                var fCust = ParentForm as FormLookup;
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                    fCust.LoadCustomers(txtFilterDesc.Text.Trim());
                else
                    fCust.LoadCustomers("");
            }
            else
            {
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                    f.LoadCustomer(txtFilterDesc.Text.Trim());
                else
                    f.LoadCustomer();
            }
        }

        /// <summary>
        /// Same two-parent pattern as customers: the suppliers screen, otherwise the lookup form,
        /// with the trimmed description as the only filter.
        /// </summary>
        private void FillTextSearchSuppliers()
        {
            var f = ParentForm as FormSuppliers;
            if (f == null)
            {
                var fSupp = ParentForm as FormLookup;
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                    fSupp.LoadSuppliers(txtFilterDesc.Text.Trim());
                else
                    fSupp.LoadSuppliers("");
            }
            else
            {
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                    f.LoadSuppliers(txtFilterDesc.Text.Trim());
                else
                    f.LoadSuppliers();
            }

        }

        /// <summary>
        /// The trimmed, upper-cased text is wrapped in percent signs, so " bolt " becomes "%BOLT%".
        /// MATART 0 passes 0 as the second argument, and higher values pass the tab id in
        /// Filter1.TabPageName.
        /// </summary>
        private void FillTextSearchActivities()
        {
            var f = ParentForm as FormActivities;
            if (f == null)
            {
                var fAct = ParentForm as FormLookup;
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                {
                    if (Filter1.MATART == 0)
                        fAct.LoadActivites(0, 0, "%" + txtFilterDesc.Text.Trim().ToUpper() + "%");
                    else if (Filter1.MATART == 1)
                        fAct.LoadActivites(1, Filter1.TabPageName, "%" + txtFilterDesc.Text.Trim().ToUpper() + "%");
                    else if (Filter1.MATART == 2)
                        fAct.LoadActivites(2, Filter1.TabPageName, "%" + txtFilterDesc.Text.Trim().ToUpper() + "%");
                    else if (Filter1.MATART == 3)
                        fAct.LoadActivites(3, Filter1.TabPageName, "%" + txtFilterDesc.Text.Trim().ToUpper() + "%");
                }
                else
                {
                    // No text gives an empty pattern, so only the MATART level and tab id restrict
                    // the list.
                    if (Filter1.MATART == 0)
                        fAct.LoadActivites(0, 0, "");
                    else if (Filter1.MATART == 1)
                        fAct.LoadActivites(1, Filter1.TabPageName, "");
                    else if (Filter1.MATART == 2)
                        fAct.LoadActivites(2, Filter1.TabPageName, "");
                    else if (Filter1.MATART == 3)
                        fAct.LoadActivites(3, Filter1.TabPageName, "");
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                {
                    if (Filter1.MATART == 0)
                        f.LoadActivites(0, 0,"%" + txtFilterDesc.Text.Trim().ToUpper() + "%");
                    else if (Filter1.MATART == 1)
                        f.LoadActivites(1, Filter1.TabPageName, "%" + txtFilterDesc.Text.Trim().ToUpper() + "%");
                    else if (Filter1.MATART == 2)
                        f.LoadActivites(2, Filter1.TabPageName, "%" + txtFilterDesc.Text.Trim().ToUpper() + "%");
                }
                else
                {
                    if (Filter1.MATART == 0)
                        f.LoadActivites(0, 0, "");
                    else if (Filter1.MATART == 1)
                        f.LoadActivites(1, Filter1.TabPageName, "");
                    else if (Filter1.MATART == 2)
                        f.LoadActivites(2, Filter1.TabPageName, "");
                }
            }
        }

        /// <summary>
        /// The currency screen has a separate name-filtered load; the lookup form takes the text,
        /// or "", in one method.
        /// </summary>
        private void FillTextSearchCurrencies()
        {
            var f = ParentForm as FormCurrency;
            if (f == null)
            {
                var fCurr = ParentForm as FormLookup;
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                    fCurr.LoadCurrencies(txtFilterDesc.Text.Trim());
                else
                    fCurr.LoadCurrencies("");
            }
            else
            {
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                    f.LoadCurrenciesName(txtFilterDesc.Text.Trim());
                else
                    f.LoadCurrencies();
            }
        }

        /// <summary>
        /// Same split as currencies: a name-filtered load on the units screen, and one method on
        /// the lookup form.
        /// </summary>
        private void FillTextSearchUnits()
        {
            var f = ParentForm as FormUnits;
            if (f == null)
            {
                var fUnits = ParentForm as FormLookup;
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                    fUnits.LoadUnits(txtFilterDesc.Text.Trim());
                else
                    fUnits.LoadUnits("");
            }
            else
            {
                if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                    f.LoadUnitsName(txtFilterDesc.Text.Trim());
                else
                    f.LoadUnits();
            }
        }

        /// <summary>
        /// Only the lookup form is handled; the trimmed description, or "", goes to LoadPosts.
        /// </summary>
        private void FillTextSearchPost()
        {
            FormLookup fpost = ParentForm as FormLookup;
            if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                fpost.LoadPosts(txtFilterDesc.Text.Trim());
            else
                fpost.LoadPosts("");
        }

        /// <summary>
        /// Only the lookup form is handled; the trimmed description, or "", goes to LoadCountries.
        /// </summary>
        private void FillTextSearchCountries()
        {
            FormLookup fcount = ParentForm as FormLookup;
            if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                fcount.LoadCountries(txtFilterDesc.Text.Trim());
            else
                fcount.LoadCountries("");
        }

        /// <summary>
        /// On the top-level tab (MATART 0) the tab id is forced to -1 before the stock form loads,
        /// so the form sees -1 rather than a stale tab id.
        /// </summary>
        private void FillTextSearchStock()
        {
            if (Filter1.MATART == 0)
                Filter1.TabPageName = -1;

            var f = ParentForm as FormMatStock;
            if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()) || !String.IsNullOrEmpty(txtFilterCode2.Text.Trim()))
            {
                // Description and second code are passed together; either one alone is enough to
                // take this branch.
                f.LoadFromLookUp(txtFilterDesc.Text.Trim(), txtFilterCode2.Text.Trim());
            }
            else
            {
                f.LoadFromLookUp("", "");
            }
        }

        /// <summary>
        /// Same -1 rule as stock. The tab id goes to LoadData as text, so the all-tab passes "-1".
        /// </summary>
        private void FillTextSearchLists()
        {
            if (Filter1.MATART == 0)
                Filter1.TabPageName = -1;

            var f = ParentForm as FormLists;
            if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
            {
                f.LoadData(Filter1.TabPageName.ToString(), txtFilterDesc.Text.Trim());
            }
            else
            {
                f.LoadData(Filter1.TabPageName.ToString(), "");
            }
        }

        /// <summary>
        /// The trimmed description, or "", is the only filter for the exports form.
        /// </summary>
        private void FillTextSearchExport()
        {
            var f = ParentForm as FormExports;
            if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
            {
                f.LoadData(txtFilterDesc.Text.Trim());
            }
            else
            {
                f.LoadData("");
            }
        }

        /// <summary>
        /// Supplier search inside the lookup form; it uses LoadMatSupp rather than LoadSuppliers.
        /// </summary>
        private void FillTextSearchLookUpSupp()
        {
            var fSupp = ParentForm as FormLookup;
            if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                fSupp.LoadMatSupp(txtFilterDesc.Text.Trim());
            else
                fSupp.LoadMatSupp("");
        }

        /// <summary>
        /// The description goes through untrimmed with an empty first argument, while an empty box
        /// passes null for both arguments.
        /// </summary>
        private void FillTextSearchLookUpProjects()
        {
            if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                LoadProjects("", txtFilterDesc.Text);
            else
                LoadProjects(null, null);
        }

        /// <summary>
        /// The projects of the parent: the projects screen, or the projects lookup (FormLookup).
        /// </summary>
        private void LoadProjects(string date, string desc)
        {
            // The same arguments are passed to whichever of the two parents is present.
            var fProjects = ParentForm as FormProjects;
            if (fProjects != null)
                fProjects.LoadProjects(date, desc);
            else
                (ParentForm as FormLookup).LoadProjects(date, desc);
        }

        /// <summary>
        /// Untrimmed description, or null when the box is blank, is passed to LoadDecor.
        /// </summary>
        private void FillTextSearchLookUpDecor()
        {
            var fSupp = ParentForm as FormLookup;
            if (!String.IsNullOrEmpty(txtFilterDesc.Text.Trim()))
                fSupp.LoadDecor(txtFilterDesc.Text);
            else
                fSupp.LoadDecor(null);
        }

        /// <summary>
        /// Handles Enter and, for material lookups, Delete. The finally block always restores the
        /// default cursor, including after an error.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Suppressing the key stops the grid from also moving down a row;
                    // ChangeTab(null) then acts on the current row.
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    ChangeTab(null);
                }

                if (looktype == LookupTypes.LookupMaterials)
                {
                    if (e.KeyCode == Keys.Delete)
                    {
                        // Delete only acts on a row whose MAT_LEVEL_TMP is "1". It resets the flag
                        // to 0 in the database and in the cached StoreDataTable.dtMATERIALS, then
                        // reloads the lookup so the row shows its new state.
                        string matkey = dataGridView1["MAT_KEY", dataGridView1.CurrentCell.RowIndex].Value.ToString();
                        if (dataGridView1["MAT_LEVEL_TMP", dataGridView1.CurrentCell.RowIndex].Value.ToString() == "1")
                        {
                            Cursor = Cursors.WaitCursor;
                            SqlFunc.ExecuteCmdSql("UPDATE MATERIALS SET MAT_LEVEL_TMP = 0 WHERE MAT_KEY = " + matkey.Quoted());
                            // The cached copy is updated as well as the table, so the reload below
                            // shows the new value. The cache is only touched when it holds rows.
                            if (StoreDataTable.dtMATERIALS.Rows.Count > 0)
                            {
                                var rowsX = StoreDataTable.dtMATERIALS.Select("MAT_KEY = " + matkey.Quoted());
                                rowsX[0]["MAT_LEVEL_TMP"] = 0;
                            }
                            var f = ParentForm as FormLookup;
                            f.LoadMaterials();
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                // Catching SystemException covers database and grid errors, which are shown in a
                // message box instead of leaving the handler.
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Typing a character on the grid moves focus to a filter box and starts a new search text
        /// there.
        /// </summary>
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter and Escape (27) are skipped so they never become search text.
            if (e.KeyChar == '\r' || e.KeyChar == 27)
                return;

            if (looktype == LookupTypes.Materials ||
                looktype == LookupTypes.LookupMaterials)
            {
                TextBox txt = null;
                // The LookupMatSearch setting (0 to 4) selects the target box by control name,
                // searching child controls recursively. Any other value finds no box, yet the key
                // is still marked handled below and so is dropped.
                if (Global.SettingsData.LookupMatSearch == 0)
                    txt = Controls.Find("txtFilterCode", true).FirstOrDefault() as TextBox;
                else if (Global.SettingsData.LookupMatSearch == 1)
                    txt = Controls.Find("txtFilterCode2", true).FirstOrDefault() as TextBox;
                else if (Global.SettingsData.LookupMatSearch == 2)
                    txt = Controls.Find("txtFilterDesc", true).FirstOrDefault() as TextBox;
                else if (Global.SettingsData.LookupMatSearch == 3)
                    txt = Controls.Find("txtFilterDesc2", true).FirstOrDefault() as TextBox;
                else if (Global.SettingsData.LookupMatSearch == 4)
                    txt = Controls.Find("textBoxMS_SUPP_NR", true).FirstOrDefault() as TextBox;

                if (txt != null)
                {
                    txt.Focus();
                    // The box text is replaced by the single typed character and the caret is put
                    // after it, so further typing in the now-focused box continues the text.
                    txt.Text = e.KeyChar.ToString();
                    txt.SelectionStart = 1;
                }
            }
            else
            {
                // Lookup types other than materials always redirect typing to txtFilterCode.
                txtFilterCode.Focus();
                txtFilterCode.Text = e.KeyChar.ToString();
                txtFilterCode.SelectionStart = 1;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Public, and a null e is accepted: the handler then builds event args from the current
        /// selection, so callers can re-run it to refresh. A page whose name parses as an integer
        /// is a numbered tab. Any other name is taken as the all-items tab.
        /// </summary>
        public void tabControlFirst_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                if (e == null)
                    e = new TabControlEventArgs(tabControlFirst.SelectedTab, tabControlFirst.SelectedIndex, TabControlAction.Selected);

                int id;
                // A numbered tab shows the second tab row and hides the deeper ones until a
                // sub-tab is picked.
                if (int.TryParse(e.TabPage.Name, out id))
                {
                    tabControlSecond.Visible = true;
                    tabControlThird.Visible = false;
                    tabControlFour.Visible = false;
                    tabControlFive.Visible = false;

                    // Convert.ToInt16 only accepts what TryParse accepted if it fits in a short. A
                    // larger number throws OverflowException, which the SystemException handler
                    // below catches and shows.
                    FormMatOrder.TabControl.TabPageOne = Convert.ToInt16(e.TabPage.Name);

                    if (looktype == LookupTypes.Materials)
                    {
                        var f = ParentForm as FormMaterials;
                        Filter1.MATART = 1;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        // The shared filter state is set before each load or fill call, because
                        // those methods read MATART and TabPageName rather than taking them as
                        // arguments.
                        f.LoadMaterials(1, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        Filter1.MATART = 1;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        FillTextSearchLookUpMaterials();
                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        Filter1.MATART = 1;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        FillTextSearchElements("", "EL_DESC");
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        Filter1.MATART = 1;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        FillTextSearchLookUpElements();
                    }
                    else if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders)
                    {
                        Filter1.MATART = 1;
                        // Orders use the tab name itself as the year text read by
                        // FillTextSearchOrders.
                        Orders.Year = e.TabPage.Name;
                        FillTextSearchOrders();
                    }
                    else if (looktype == LookupTypes.PrintOrders)
                    {
                        Filter1.MATART = 1;
                        Orders.Year = e.TabPage.Name;
                        FillTextSearchPrintOrders();
                    }
                    else if (looktype == LookupTypes.Workers)
                    {
                        // Worker tabs carry the group description in their tooltip. It is stored
                        // in Workers.WorkTab and used as the group filter.
                        Workers.WorkTab = e.TabPage.ToolTipText;
                        FillTextSearchWorkers(e.TabPage.ToolTipText);
                    }
                    else if (looktype == LookupTypes.LookupWorkers)
                    {
                        Workers.WorkTab = e.TabPage.ToolTipText;
                        FillTextSearchLookUpWorkers(e.TabPage.ToolTipText);
                    }
                    else if (looktype == LookupTypes.Activities)
                    {
                        var f = ParentForm as FormActivities;
                        Filter1.MATART = 1;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        f.LoadActivites(1, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupActivities)
                    {
                        Filter1.MATART = 1;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        FillTextSearchActivities();
                    }
                    else if (looktype == LookupTypes.Lists)
                    {
                        Filter1.MATART = 1;

                        var f = ParentForm as FormLists;
                        // For lists only MATART is set before SetFilter is called; the tab id is
                        // stored just below.
                        f.SetFilter(e.TabPage.Name);
                    }
                    else if (looktype == LookupTypes.LookupProjects)
                    {
                        LoadProjects(e.TabPage.Name, null);
                    }
                    // Runs after every numbered-tab branch, including orders and workers, so
                    // TabPageName always ends up holding the selected tab's number.
                    Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                }
                else
                {
                    // The all-items tab hides every deeper tab row.
                    tabControlSecond.Visible = false;
                    tabControlThird.Visible = false;
                    tabControlFour.Visible = false;
                    tabControlFive.Visible = false;

                    if (looktype == LookupTypes.Materials)
                    {
                        var f = ParentForm as FormMaterials;
                        f.LoadMaterials(0, 0);
                    }

                    if (looktype == LookupTypes.LookupMaterials)
                    {
                        Filter1.MATART = 0;
                        var fmat = ParentForm as FormLookup;
                        fmat.LoadMaterials(0, 0);
                        FillTextSearchLookUpMaterials();
                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        var fele = ParentForm as FormElements;
                        fele.LoadElements(0, 0);
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        var fele = ParentForm as FormLookup;
                        fele.LoadElements(0, 0);
                    }
                    else if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders)
                    {
                        // MATART is reset to 0 before the fill only for the page named
                        // "tabPageAll5". Another non-numeric page keeps the previous MATART during
                        // FillTextSearchOrders, with Orders.Year set to the page name.
                        if (e.TabPage.Name == "tabPageAll5")
                            Filter1.MATART = 0;

                        Orders.Year = e.TabPage.Name;
                        FillTextSearchOrders();
                    }
                    else if (looktype == LookupTypes.PrintOrders)
                    {
                        if (e.TabPage.Name == "tabPageAll5")
                            Filter1.MATART = 0;

                        Orders.Year = e.TabPage.Name;
                        FillTextSearchPrintOrders();
                    }
                    else if (looktype == LookupTypes.Workers)
                    {
                        Workers.WorkTab = string.Empty;
                        FillTextSearchWorkers("");
                    }
                    else if (looktype == LookupTypes.LookupWorkers)
                    {
                        Workers.WorkTab = string.Empty;
                        FillTextSearchLookUpWorkers("");
                    }
                    else if (looktype == LookupTypes.Activities)
                    {
                        var f = ParentForm as FormActivities;
                        f.LoadActivites();
                    }
                    else if (looktype == LookupTypes.LookupActivities)
                    {
                        var fact = ParentForm as FormLookup;
                        fact.LoadActivites(0, 0, "");
                    }
                    else if (looktype == LookupTypes.Stock)
                    {
                        var f = ParentForm as FormMatStock;
                        f.SetFilter(e.TabPage.Name, txtFilterDesc.Text.Trim(), txtFilterCode2.Text.Trim());
                    }
                    else if (looktype == LookupTypes.Lists)
                    {
                        var f = ParentForm as FormLists;
                        f.LoadData("", "");
                    }
                    else if (looktype == LookupTypes.LookupProjects)
                    {
                        // The projects lookup clears its filters, reloads without a filter and
                        // returns early. It skips the MATART reset, the sub-tab rebuild and the
                        // final clear and focus.
                        Filter1.TabPageName = 0;
                        txtFilterDesc.Text = string.Empty;
                        txtFilterCode.Text = string.Empty;
                        LoadProjects(null, null);
                        return;
                    }
                    // The reset comes after the branch calls above, so those calls still saw the
                    // previous MATART unless a branch set it itself.
                    Filter1.MATART = 0;
                }

                if (int.TryParse(e.TabPage.Name, out id))
                {
                    // Pages are removed from the end down to index 1 so that the remaining indexes
                    // stay valid. The first page (index 0) is kept in every case.
                    for (int i = tabControlSecond.TabCount - 1; i >= 1; i--)
                    {
                        tabControlSecond.TabPages.RemoveAt(i);
                    }

                    using (var conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        // Order-type lookups get two fixed sub-tabs. LoadString supplies the
                        // display and tooltip text, with the literal as its default, while the
                        // page Name stays the literal.
                        if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders || looktype == LookupTypes.PrintOrders)
                        {
                            var tab1 = new TabPage();
                            var tab2 = new TabPage();

                            tab1.Text = LangSupp.Data.LoadString("UcLookUp.Offer", "Ponudbe");
                            tab1.ToolTipText = LangSupp.Data.LoadString("UcLookUp.Offer", "Ponudbe");
                            tab1.Name = "Ponudbe";
                            tab1.TabIndex = 0;
                            tabControlSecond.Controls.Add(tab1);

                            tab2.Text = LangSupp.Data.LoadString("UcLookUp.Order", "Delovni nalogi");
                            tab2.ToolTipText = LangSupp.Data.LoadString("UcLookUp.Order", "Delovni nalogi");
                            tab2.Name = "Delovni nalogi";
                            tab2.TabIndex = 1;
                            tabControlSecond.Controls.Add(tab2);
                        }
                        else if (looktype == LookupTypes.Workers
                            || looktype == LookupTypes.LookupWorkers
                            || looktype == LookupTypes.LookupCurrency
                            || looktype == LookupTypes.LookupUnits
                            || looktype == LookupTypes.LookupPostCode
                            || looktype == LookupTypes.LookupCountryCode
                            || looktype == LookupTypes.Lists
                            || looktype == LookupTypes.LookupProjects
                            )
                        {
                            // These lookup types have no sub-tabs. The return also skips clearing
                            // the filter boxes and focusing the grid.
                            tabControlSecond.Visible = false;
                            tabControlThird.Visible = false;
                            tabControlFour.Visible = false;
                            tabControlFive.Visible = false;
                            return;
                        }
                        else
                        {
                            // One sub-tab is built per row returned by GetIdTable. id_Super is
                            // passed by reference to AddTabPage and cleared after each row. _break
                            // records whether any row arrived.
                            using (var rdr = GetIdTable(e, conn))
                            {
                                string id_Super = string.Empty;
                                bool _break = false;
                                while (rdr.Read())
                                {

                                    {
                                        var tabP = AddTabPage(rdr, ref id_Super);
                                        tabControlSecond.Controls.Add(tabP);
                                        id_Super = string.Empty;
                                        _break = true;
                                    }
                                }
                                // When no row arrived, the sub-tab rows stay hidden, so an empty
                                // second row is never shown.
                                if (!_break)
                                {
                                    tabControlSecond.Visible = false;
                                    tabControlThird.Visible = false;
                                    tabControlFour.Visible = false;
                                    tabControlFive.Visible = false;
                                }
                                rdr.Close();
                            }
                        }
                    }
                }

                // The boxes are cleared only after the loads above, which have already used their
                // text. Focus goes back to the grid, so the next key typed there reaches
                // dataGridView1_KeyPress and is redirected into a filter box.
                txtFilterDesc.Text = string.Empty;
                txtFilterCode.Text = string.Empty;
                dataGridView1.Focus();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
