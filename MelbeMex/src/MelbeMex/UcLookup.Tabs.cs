/*
 * Builds and reacts to the second to fifth nested tab strips of the lookup control, where each
 * selected tab narrows the grid of materials, elements, activities or orders. For the category
 * types, a tab whose Name parses as an integer is a category id. Its handler asks the parent form
 * to reload the list at that level and stores the id in FormMatOrder.TabControl. It then queries
 * GetIdTable for the child categories and turns each row into a tab on the next strip through
 * AddTabPage. A tab with a non-numeric Name falls back to the previous level using the id stored
 * earlier, so each handler relies on the level above having saved its id first. Orders use fixed
 * status tabs instead of database rows, tracked through Orders.TabName2, TabName3 and iTabName3,
 * while Filter1.MATART and Filter1.TabPageName are kept at the current level and id.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public partial class UcLookup : System.Windows.Forms.UserControl
    {
        //===================================================================================================
        //========================================== Tab Pages ==============================================
        //===================================================================================================
        private TabPage AddTabPage(FbDataReader dr, ref string TabName)
        {
            // Turns the reader's current row into a tab page. The caller must already have
            // advanced dr with Read, and the row must carry MA_ID and MA_DESC, which GetIdTable
            // aliases for every table. TabName comes back by ref so the caller sees the shortened
            // caption, and the shown callers reset it to empty after each row.
            TabPage tabPage = new TabPage();


            // Material and element captions are cut to matElemArtLen characters, with zero meaning
            // no limit. With matElemArtLen 4, "Screws" becomes "Scre" and "Nut" stays "Nut",
            // because the length check keeps Substring in range. Every other type uses a fixed
            // limit of 6, so "Activities" shows as "Activi".
            if (looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials || looktype == LookupTypes.Elements || looktype == LookupTypes.LookupElements)
            {
                if (matElemArtLen == 0)
                {
                    TabName = dr["MA_DESC"].ToString();
                }
                else if (dr["MA_DESC"].ToString().Length >= matElemArtLen)
                {
                    TabName = dr["MA_DESC"].ToString().Substring(0, matElemArtLen);
                }
                else
                {
                   TabName=dr["MA_DESC"].ToString();
                }
            }
            else if (dr["MA_DESC"].ToString().Length >= 6)
                TabName = dr["MA_DESC"].ToString().Substring(0, 6);
            else
                TabName = dr["MA_DESC"].ToString();

            tabPage.Text = TabName;
            // The tooltip keeps the full description, so a shortened caption can still be read in
            // full.
            tabPage.ToolTipText = dr["MA_DESC"].ToString();
            // Name holds the id as text. The Selected handlers parse it with int.TryParse to tell
            // category tabs from fixed pages, and GetIdTable passes it as @parId for the next
            // level's query.
            tabPage.Name = dr["MA_ID"].ToString();

            string ind = dr["MA_ID"].ToString();
            // A DBNull MA_ID gives an empty string from ToString, which is mapped to 0 here;
            // Convert.ToInt16 limits ids to -32768..32767 and throws OverflowException outside
            // that range.
            if (string.IsNullOrEmpty(ind)) ind = "0";
            tabPage.TabIndex = Convert.ToInt16(ind);
            return tabPage;
        }

        /// <summary>
        /// Variant of AddTabPage that reads the description once into desc. For Lists the
        /// description is a number turned into a ReportTypes caption; for other types the same
        /// truncation rules apply. TabIndex keeps its default here.
        /// </summary>
        private TabPage AddTabPageString(FbDataReader dr, ref string TabName)
        {
            string desc = dr["MA_DESC"].ToString();
            TabPage tabPage = new TabPage();

            if (looktype == LookupTypes.Lists)
            {

                // For Lists, MA_DESC must be numeric text in the Int16 range, or Convert.ToInt16
                // throws FormatException or OverflowException; "3" gives (ReportTypes)3, whose
                // text comes from InputBoxListType.GetDescription.
                int s = Convert.ToInt16(desc);
                
                ReportTypes liststype;
                liststype = (ReportTypes)s;
                TabName = InputBoxListType.GetDescription(liststype);   
            }
            else
            {
                // Same truncation as AddTabPage: matElemArtLen for materials and elements with 0
                // meaning the full text, and 6 characters for the rest.
                if (looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials || looktype == LookupTypes.Elements || looktype == LookupTypes.LookupElements)
                {
                    if (matElemArtLen == 0)
                    {
                        TabName = desc;
                    }
                    else if (dr["MA_DESC"].ToString().Length >= matElemArtLen)
                    {
                        TabName = desc.Substring(0, matElemArtLen);
                    }
                    else
                    {
                        TabName = desc;
                    }
                }
                else if (desc.Length >= 6)
                    TabName = desc.Substring(0, 6);
                else
                    TabName = desc;
                // Only this branch sets a tooltip, so list tabs show none and the others show the
                // full description.
                tabPage.ToolTipText = desc;
                
            }
          
            tabPage.Text = TabName;
            // Name carries MA_ID so the selection handlers can parse it as a category id.
            tabPage.Name = dr["MA_ID"].ToString();

            string id = dr["MA_ID"].ToString();
            return tabPage;
        }

        //=========================
        //Materials, Elements etc.
        //=========================
        private FirebirdSql.Data.FirebirdClient.FbDataReader GetIdTable(TabControlEventArgs e, FbConnection connect)
        {
            // The connection belongs to the caller, who creates and disposes it in a using block.
            // The returned reader can be read only while that connection is open, so the caller
            // must read and close it inside the block.
            connect.Open();
            FbCommand command=null;
            // Each branch aliases its own table's id and description columns to MA_ID and MA_DESC,
            // so AddTabPage can read every kind of row the same way. The rows are the children of
            // the selected tab, sorted by their index column.
            if (looktype == LookupTypes.Materials || looktype == LookupTypes.LookupMaterials)
            {
                command = new FbCommand("SELECT  MA_ID, MA_DESC " +
                                        "FROM MATART where MA_PAR_ID = @parId order by MA_IDX ASCENDING" , connect);
            }
            else if (looktype == LookupTypes.Elements || looktype == LookupTypes.LookupElements)
            {
                 command = new FbCommand("SELECT  EA_ID AS MA_ID, EA_DESC AS MA_DESC " +
                                        "FROM ELEMART where EA_PAR_ID = @parId order by EA_IDX ASCENDING", connect);
                                         
            }
            else if (looktype == LookupTypes.Activities || looktype == LookupTypes.LookupActivities)
            {
                 command = new FbCommand("SELECT  AA_ID AS MA_ID, AA_DESC AS MA_DESC " +
                                        "FROM ACTART  where AA_PAR_ID = @parId order by AA_IDX  ASCENDING", connect);
                                       
             } 
            // The parent id is the selected tab's Name, passed as a parameter; for a tab named
            // "12" the reader returns the rows whose parent id is 12.
            command.Parameters.AddWithValue("@parId", e.TabPage.Name);
            return command.ExecuteReader();
        }

        /// <summary>
        /// Level-2 tab selected. A numeric Name means a category: it reloads the parent form's list
        /// at level 2 for that id, then builds the level-3 tabs from its children. Any other Name
        /// is a fixed page such as the "all" tab or an order type. That case falls back to the
        /// level-1 list, using the id saved in FormMatOrder.TabControl.TabPageOne.
        /// </summary>
        private void tabControlSecond_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                // The grid is set to fill the control on every selection, whichever branch
                // follows.
                dataGridView1.Dock = DockStyle.Fill;
                int id;
                // Category tabs built by AddTabPage have numeric Names; fixed pages such as
                // tabPageAll4, Ponudbe or Delovni nalogi fail the parse and take the else branch.
                if (int.TryParse(e.TabPage.Name, out id))
                {
                    // Level 3 is shown at once and levels 4 and 5 are hidden, because their tabs
                    // belonged to the previous category. The build step further down hides level 3
                    // again if this category has no children.
                    tabControlThird.Visible = true;
                    tabControlFour.Visible = false;
                    tabControlFive.Visible = false;

                    // Saved so that choosing a fixed tab on level 3 can later reload level 2 with
                    // this id. Convert.ToInt16 narrows the parsed value, so an id above 32767
                    // throws and ends in the catch.
                    FormMatOrder.TabControl.TabPageTwo = Convert.ToInt16(e.TabPage.Name);

                    // Each type calls its own parent form. The as cast yields null when the
                    // control sits on another form type, and the call that follows then throws
                    // NullReferenceException, which the catch reports.
                    if (looktype == LookupTypes.Materials)
                    {
                        FormMaterials fem = this.ParentForm as FormMaterials;
                        fem.LoadMaterials(2, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        // In the lookup form the list is reloaded first, then Filter1 is set to
                        // level 2 and this id before FillTextSearchLookUpMaterials is called.
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadMaterials(2, Convert.ToInt16(e.TabPage.Name)); 
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        Filter1.MATART = 2;
                        FillTextSearchLookUpMaterials();

                    } 
                    else if (looktype == LookupTypes.Elements)
                    {
                        FormElements fem = this.ParentForm as FormElements;
                        fem.LoadElements(2, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadElements(2, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders )
                    {

                      


                    }
                    else if (looktype == LookupTypes.Activities )
                    {
                        // Desktop activities set Filter1 before LoadActivites; the lookup variant
                        // below has no parent-form load and only refreshes the search list.
                        FormActivities fem = this.ParentForm as FormActivities;
                        Filter1.MATART = 2;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        fem.LoadActivites(2, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupActivities)
                    {                       
                        Filter1.MATART = 2;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        FillTextSearchActivities();
                    }



                    // Set again for every type, so Filter1 ends at level 2 and this id even where
                    // the branch above did not touch it.
                    Filter1.MATART = 2;
                    Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);


                }
                else
                {
                    // A fixed tab has no category children, so all deeper strips are hidden.
                    tabControlThird.Visible = false;
                    tabControlFour.Visible = false;
                    tabControlFive.Visible = false;
                    // Level 1 is the default for this fallback; the orders branch below changes
                    // it.
                    Filter1.MATART = 1;

                    if (looktype == LookupTypes.Materials)
                    {
                        FormMaterials fem = this.ParentForm as FormMaterials;
                        fem.LoadMaterials(1, FormMatOrder.TabControl.TabPageOne);
                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadMaterials(1, FormMatOrder.TabControl.TabPageOne);
                        Filter1.TabPageName = Convert.ToInt16(FormMatOrder.TabControl.TabPageOne);
                        FillTextSearchLookUpMaterials();

                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        FormElements fem = this.ParentForm as FormElements;
                        fem.LoadElements(1, FormMatOrder.TabControl.TabPageOne);
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadElements(1, FormMatOrder.TabControl.TabPageOne);
                    }
                    else if (looktype == LookupTypes.Activities)
                    {
                        FormActivities fem = this.ParentForm as FormActivities;
                        Filter1.MATART = 1;
                        Filter1.TabPageName = Convert.ToInt16(FormMatOrder.TabControl.TabPageOne);
                        fem.LoadActivites(1, Filter1.TabPageName);
                    }
                    else if (looktype == LookupTypes.LookupActivities)
                    {
                        Filter1.MATART = 1;
                        Filter1.TabPageName = Convert.ToInt16(FormMatOrder.TabControl.TabPageOne);
                        FillTextSearchActivities();
                    } 
                    else if (looktype == LookupTypes.Orders || looktype == LookupTypes.PrintOrders || looktype == LookupTypes.LookupOrders )
                    {
                        Filter1.MATART = 2;
                        Form pForm = this.ParentForm;

                        // Only tabPageAll4, Ponudbe and Delovni nalogi are matched; any other name
                        // leaves Orders.TabName2 at its previous value and loads no list.
                        if (e.TabPage.Name == "tabPageAll4")
                        {
                            Orders.TabName2 = "tabPageAll4";
                            Filter1.MATART = 1;
                            
                            // Orders and LookupOrders share FillTextSearchOrders, while
                            // PrintOrders has its own fill method.
                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();                            
                        }
                        else if (e.TabPage.Name == "Ponudbe") {
                            Orders.TabName2 = "Ponudbe";                          

                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                        }
                        else if (e.TabPage.Name == "Delovni nalogi")
                        {
                            Orders.TabName2 = "Delovni nalogi";

                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                        }
                    }

                    // Runs for every non-numeric tab, so TabPageName ends as the level-1 id
                    // whatever the branches above set.
                    Filter1.TabPageName = FormMatOrder.TabControl.TabPageOne;
                }

                
                // The child-tab build runs only after the parent form has reloaded the list for
                // this category.
                if (int.TryParse(e.TabPage.Name, out id))
                {
                    // Removes every level-3 tab except index 0, walking from the end so each
                    // removal leaves the lower indexes unchanged; index 0 is kept as the fixed
                    // first page.
                    for (int t = tabControlThird.TabCount - 1; t >= 1; --t)
                    {
                        tabControlThird.TabPages.RemoveAt(t);

                    }
                    // The using block disposes the connection that GetIdTable opens, also when an
                    // exception leaves the block early.
                    using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        // Orders run no query here; their level-3 tabs come from the fixed status
                        // list below.
                        if (looktype != LookupTypes.Orders)
                        {
                            FbDataReader dr = GetIdTable(e, connect);


                            string TabName = "";
                            bool readerEndata = false;
                            // One tab is appended per child row after the kept first page, in the
                            // order the query sorts them; TabName is cleared after each row so the
                            // next AddTabPage starts empty.
                            while (dr.Read())
                            {
                                TabPage tp = AddTabPage(dr, ref TabName);
                                tabControlThird.Controls.Add(tp);
                                TabName = "";
                                readerEndata = true;
                            }

                            // A category with no children leaves only the kept first page, so
                            // levels 3 to 5 are hidden again.
                            if (readerEndata == false)
                            {
                                tabControlThird.Visible = false;
                                tabControlFour.Visible = false;
                                tabControlFive.Visible = false;
                            }

                            // The reader is closed before the using block disposes its connection.
                            dr.Close();
                        }
                    }

                }

                // For orders, level 3 is rebuilt from fixed status tabs chosen by Orders.TabName2;
                // it is shown unless TabName2 is tabPageAll4.
                if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders || looktype == LookupTypes.PrintOrders)
                {
                    if (Orders.TabName2 != "tabPageAll4")
                    {
                        tabControlThird.Visible = true;
                        tabControlFour.Visible = false;
                        tabControlFive.Visible = false;
                    }
                    else
                    {
                        tabControlThird.Visible = false;
                        tabControlFour.Visible = false;
                        tabControlFive.Visible = false;
                    }
                    //remove all tabpages apart from tabpage all
                    for (int t = tabControlThird.TabCount - 1; t >= 1; --t)
                    {
                        tabControlThird.TabPages.RemoveAt(t);

                    }
                 
                    // Five pages are created on each call, but TabName2 decides how many are
                    // added: two for Ponudbe, five for Delovni nalogi and none for any other
                    // value.
                    TabPage tabPageVPrimeri = new TabPage();
                    TabPage tabPageVObdelavi = new TabPage();
                    TabPage tabPageNeuspesno = new TabPage();
                    TabPage tabPageZakljuceno = new TabPage();
                    TabPage tabPageFakturirano = new TabPage();

                    if (Orders.TabName2 == "Ponudbe")
                    {
                            // Text and tooltip come from LangSupp with a key and a default, while
                            // Name stays a fixed string. tabControlThird_Selected compares against
                            // Name, so a translated caption does not break the match.
                            tabPageVObdelavi.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.vObdelavi", "V obdelavi");
                            tabPageVObdelavi.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.vObdelavi", "V obdelavi");
                            tabPageVObdelavi.Name = "V obdelavi";
                            tabPageVObdelavi.TabIndex = 1;
                            tabControlThird.Controls.Add(tabPageVObdelavi);

                            tabPageNeuspesno.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Neuspesno", "Neuspešno");
                            tabPageNeuspesno.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Neuspesno", "Neuspešno");
                            tabPageNeuspesno.Name = "Neuspešno";
                            tabPageNeuspesno.TabIndex = 2;
                            tabControlThird.Controls.Add(tabPageNeuspesno);
                    }
                    else if (Orders.TabName2 == "Delovni nalogi")
                    { 
                            // In this branch the page variables are reused for other statuses. The
                            // Name values Brez, V delu, Zaključeno, Fakturirano and Razknjiženo,
                            // with TabIndex 0 to 4, are what the level-3 handler matches.
                            tabPageVPrimeri.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Brez", "Brez");
                            tabPageVPrimeri.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Brez", "Brez");
                            tabPageVPrimeri.Name = "Brez";
                            tabPageVPrimeri.TabIndex = 0;
                            tabControlThird.Controls.Add(tabPageVPrimeri);
                            tabPageVObdelavi.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.vDelu", "V delu");
                            tabPageVObdelavi.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.vDelu", "V delu");
                            tabPageVObdelavi.Name = "V delu";
                            tabPageVObdelavi.TabIndex = 1;
                            tabControlThird.Controls.Add(tabPageVObdelavi);

                            tabPageNeuspesno.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Zakljuceno", "Zaključeno");
                            tabPageNeuspesno.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Zakljuceno", "Zaključeno");
                            tabPageNeuspesno.Name = "Zaključeno";
                            tabPageNeuspesno.TabIndex = 2;
                            tabControlThird.Controls.Add(tabPageNeuspesno);

                            tabPageZakljuceno.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Fakturirano", "Fakturirano");
                            tabPageZakljuceno.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Fakturirano", "Fakturirano");
                            tabPageZakljuceno.Name = "Fakturirano";
                            tabPageZakljuceno.TabIndex = 3;
                            tabControlThird.Controls.Add(tabPageZakljuceno);

                            tabPageFakturirano.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Razknjizeno", "Razknjiženo");
                            tabPageFakturirano.ToolTipText = VelraLin.LanguageSupport.LangSupp.Data.LoadString("UcLookUp.Razknjizeno", "Razknjiženo");
                            tabPageFakturirano.Name = "Razknjiženo";
                            tabPageFakturirano.TabIndex = 4;
                            tabControlThird.Controls.Add(tabPageFakturirano);
                   }
                    
                }
              
                // Runs after both branches, so any selection, numeric or fixed, leaves both filter
                // boxes empty and the grid focused.
                txtFilterDesc.Text = string.Empty;
                txtFilterCode.Text = string.Empty;
                dataGridView1.Focus();
            }
            catch (SystemException exc)
            {
                // Any SystemException from parsing, conversion, the database or a missing parent
                // form is shown in a message box and not rethrown. Strips already changed before
                // the failure keep their new state.
                MessageBoxes.ShowErrorException(exc);
            }

        }
        /// <summary>
        /// Level-3 tab selected. It mirrors the level-2 handler one level deeper. A numeric Name
        /// loads level 3 and builds level 4. Anything else reloads level 2 with the saved
        /// FormMatOrder.TabControl.TabPageTwo, or, for orders, picks a status.
        /// </summary>
        private void tabControlThird_Selected(object sender, TabControlEventArgs e)
        {
            try
            {

                dataGridView1.Dock = DockStyle.Fill;
                int id;
                // Numeric Names are category tabs that tabControlSecond_Selected built from
                // GetIdTable rows; the kept first page and the order status tabs are not numeric.
                if (int.TryParse(e.TabPage.Name, out id))
                {
                    // Level 4 is shown and level 5 hidden; the build below hides level 4 again
                    // when the category has no children.
                    tabControlFour.Visible = true;
                    tabControlFive.Visible = false;
                    // Saved so that tabControlFour_Selected can return to level 3 with this id
                    // when its fixed first tab is chosen.
                    FormMatOrder.TabControl.TabPageThree = Convert.ToInt16(e.TabPage.Name);

                    if (looktype == LookupTypes.Materials)
                    {
                        FormMaterials fem = this.ParentForm as FormMaterials;
                        fem.LoadMaterials(3, Convert.ToInt16(e.TabPage.Name));

                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadMaterials(3, Convert.ToInt16(e.TabPage.Name));
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        Filter1.MATART = 3;
                        FillTextSearchLookUpMaterials();

                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        FormElements fem = this.ParentForm as FormElements;
                        fem.LoadElements(3, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadElements(3, Convert.ToInt16(e.TabPage.Name));
                    }                 
                    else if (looktype == LookupTypes.Activities)
                    {
                        FormActivities fem = this.ParentForm as FormActivities;
                        Filter1.MATART = 3;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        fem.LoadActivites(3, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupActivities)
                    {
                        Filter1.MATART = 3;
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        FillTextSearchActivities();
                    }

                    // Set again for every type so Filter1 ends at level 3 and this id.
                    Filter1.MATART = 3;
                    Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);

                }
                else
                {
                    tabControlFour.Visible = false;
                    tabControlFive.Visible = false;
                    // The fallback reloads level 2 with TabPageTwo, which was stored when the
                    // level-2 category was selected.
                    Filter1.MATART = 2;

                    if (looktype == LookupTypes.Materials)
                    {
                        FormMaterials fem = this.ParentForm as FormMaterials;
                        fem.LoadMaterials(2, FormMatOrder.TabControl.TabPageTwo);

                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadMaterials(2, FormMatOrder.TabControl.TabPageTwo);
                        Filter1.TabPageName = Convert.ToInt16(FormMatOrder.TabControl.TabPageTwo);
                        FillTextSearchLookUpMaterials();

                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        FormElements fem = this.ParentForm as FormElements;
                        fem.LoadElements(2, FormMatOrder.TabControl.TabPageTwo);
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadElements(2, FormMatOrder.TabControl.TabPageTwo);
                    }  
                    else if (looktype == LookupTypes.Activities)
                    {
                        FormActivities fem = this.ParentForm as FormActivities;
                        Filter1.MATART = 2;
                        Filter1.TabPageName = Convert.ToInt16(FormMatOrder.TabControl.TabPageTwo);
                        fem.LoadActivites(2, Convert.ToInt16(FormMatOrder.TabControl.TabPageTwo));
                    }
                    else if (looktype == LookupTypes.LookupActivities)
                    {
                        Filter1.MATART = 2;
                        Filter1.TabPageName = Convert.ToInt16(FormMatOrder.TabControl.TabPageTwo);
                        FillTextSearchActivities();
                    } 
                    else if (looktype == LookupTypes.Orders || looktype == LookupTypes.PrintOrders || looktype == LookupTypes.LookupOrders)
                    {
                        // Status tabs map to Orders.iTabName3 as follows: V obdelavi and Brez give
                        // 0, Neuspešno and V delu give 1, Zaključeno 2, Fakturirano 3 and
                        // Razknjiženo 4. So Ponudbe statuses take 0 and 1 and Delovni nalogi
                        // statuses 0 to 4. MATART is 3 for a status and 2 for tabPageAll3.
                        Filter1.MATART = 3;
                        Form pForm = this.ParentForm;

                        // tabPageAll3 goes back to the whole level-2 set with MATART 2; iTabName3
                        // keeps its last value in this case.
                        if (e.TabPage.Name == "tabPageAll3")

                        {
                            Orders.TabName3 = "tabPageAll3";
                            Filter1.MATART = 2;
                           
                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                           
                        }
                        else if (Orders.TabName2 == "Delovni nalogi" && e.TabPage.Name == "Brez")
                        {
                            Orders.TabName3 = "Brez";
                            Orders.iTabName3 = 0;
                           
                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                        }
                        else if (e.TabPage.Name == "V obdelavi")
                        {
                            Orders.TabName3 = "V obdelavi";
                            Orders.iTabName3 = 0;
                           
                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                        }
                        else if (e.TabPage.Name == "Neuspešno")
                        {
                            Orders.TabName3 = "Neuspešno";
                            Orders.iTabName3 = 1;
                           
                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                        }
                        else if (e.TabPage.Name == "V delu")
                        {
                            Orders.TabName3 = "V delu";
                            Orders.iTabName3 = 1;
                           
                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                        }
                        else if (e.TabPage.Name == "Zaključeno")
                        {
                            Orders.TabName3 = "Zaključeno";
                            Orders.iTabName3 = 2;
                         
                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                        }
                        else if (e.TabPage.Name == "Fakturirano")
                        {
                            Orders.TabName3 = "Fakturirano";
                            Orders.iTabName3 = 3;
                          
                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                        }
                        else if (e.TabPage.Name == "Razknjiženo")
                        {
                            Orders.TabName3 = "Razknjiženo";
                            Orders.iTabName3 = 4;
                           
                            if (looktype == LookupTypes.Orders || looktype == LookupTypes.LookupOrders) FillTextSearchOrders();
                            else if (looktype == LookupTypes.PrintOrders) FillTextSearchPrintOrders();
                        }
                    }

                    // Applies to every type in the fallback, orders included, so TabPageName ends
                    // as the stored level-2 id.
                    Filter1.TabPageName = FormMatOrder.TabControl.TabPageTwo;
                }

                // Order status tabs are not numeric, so they never reach the level-4 build.
                if (int.TryParse(e.TabPage.Name, out id))
                {
                    // Keeps the first level-4 tab and removes the rest from the end backwards,
                    // before rows for the new category are added.
                    for (int t = tabControlFour.TabCount - 1; t >= 1; --t)
                    {
                        tabControlFour.TabPages.RemoveAt(t);

                    }

                    // The connection that GetIdTable opens is disposed at the end of the block;
                    // each child row becomes a level-4 tab after the kept first page.
                    using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        FbDataReader dr = GetIdTable(e, connect);

                        string TabName = "";
                        bool readerEndata = false;
                        while (dr.Read())
                        {
                            TabPage tp = AddTabPage(dr, ref TabName);
                            tabControlFour.Controls.Add(tp);
                            TabName = "";
                            readerEndata = true;
                        }

                        // No child rows hides levels 4 and 5, leaving the grid on the level-3
                        // list.
                        if (readerEndata == false)
                        {
                            tabControlFour.Visible = false;
                            tabControlFive.Visible = false;
                        }

                        dr.Close();
                    }

                }

                txtFilterDesc.Text = string.Empty;
                txtFilterCode.Text = string.Empty;
                dataGridView1.Focus();
            }
            catch (SystemException exc)
            {
                // Errors are shown and swallowed, as in the level-2 handler.
                MessageBoxes.ShowErrorException(exc);
            }

        }

        /// <summary>
        /// Level-4 tab selected, following the same pattern. A numeric Name loads level 4, saves
        /// the id in TabPageFour and builds level 5; any other Name reloads level 3 with
        /// TabPageThree. Only materials and elements reload the parent form here, while other types
        /// only update Filter1.
        /// </summary>
        private void tabControlFour_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                int id;
                if (int.TryParse(e.TabPage.Name, out id))
                {
                    // Level 5 is shown before its tabs are built and hidden again below if the
                    // query returns no rows.
                    tabControlFive.Visible = true;
                    FormMatOrder.TabControl.TabPageFour = Convert.ToInt16(e.TabPage.Name);

                    if (looktype == LookupTypes.Materials)
                    {
                        FormMaterials fem = this.ParentForm as FormMaterials;
                        fem.LoadMaterials(4, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadMaterials(4, Convert.ToInt16(e.TabPage.Name));
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        Filter1.MATART = 4;
                        FillTextSearchLookUpMaterials();

                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        FormElements fem = this.ParentForm as FormElements;
                        fem.LoadElements(4, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadElements(4, Convert.ToInt16(e.TabPage.Name));
                    }

                    // Set for every type, so Filter1 ends at level 4 and this id.
                    Filter1.MATART = 4;
                    Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);

                }
                else
                {
                    // The fallback hides level 5 and reloads level 3 from the id
                    // tabControlThird_Selected stored.
                    tabControlFive.Visible = false;

                    if (looktype == LookupTypes.Materials)
                    {
                        FormMaterials fem = this.ParentForm as FormMaterials;
                        fem.LoadMaterials(3, FormMatOrder.TabControl.TabPageThree);
                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadMaterials(3, FormMatOrder.TabControl.TabPageThree);
                        Filter1.TabPageName = Convert.ToInt16(FormMatOrder.TabControl.TabPageThree);
                        FillTextSearchLookUpMaterials();

                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        FormElements fem = this.ParentForm as FormElements;
                        fem.LoadElements(3, FormMatOrder.TabControl.TabPageThree);
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadElements(3, FormMatOrder.TabControl.TabPageThree);
                    }

                    // MATART and TabPageName go back to level 3 for every type.
                    Filter1.MATART = 3;
                    Filter1.TabPageName = FormMatOrder.TabControl.TabPageThree;
                }

                if (int.TryParse(e.TabPage.Name, out id))
                {
                    // Keeps the first level-5 tab and removes the rest from the end, before rows
                    // for the new category are added.
                    for (int t = tabControlFive.TabCount - 1; t >= 1; --t)
                    {
                        tabControlFive.TabPages.RemoveAt(t);

                    }

                    // GetIdTable uses this tab's Name as the parent id, so level 5 lists the
                    // children of the chosen level-4 category.
                    using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        FbDataReader dr = GetIdTable(e, connect);

                        string TabName = "";

                        bool readerEndata = false;

                        while (dr.Read())
                        {

                            TabPage tp = AddTabPage(dr, ref TabName);
                            tabControlFive.Controls.Add(tp);

                            readerEndata = true;
                            TabName = "";
                        }

                        // An empty result hides level 5; it is the deepest strip, so nothing
                        // further is built.
                        if (readerEndata == false)
                        {
                            tabControlFive.Visible = false;
                        }

                        dr.Close();
                    }
                }

                txtFilterDesc.Text = string.Empty;
                txtFilterCode.Text = string.Empty;
                dataGridView1.Focus();
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }

        }

        /// <summary>
        /// Deepest level. A numeric Name loads level 5 and saves TabPageFive, with no strip below
        /// to build; any other Name reloads level 4 from TabPageFour. Only materials and elements
        /// reload the parent form.
        /// </summary>
        private void tabControlFive_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                int id;
                if (int.TryParse(e.TabPage.Name, out id))
                {
                    FormMatOrder.TabControl.TabPageFive = Convert.ToInt16(e.TabPage.Name);
                    if (looktype == LookupTypes.Materials)
                    {
                        FormMaterials fem = this.ParentForm as FormMaterials;
                        fem.LoadMaterials(5, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadMaterials(5, Convert.ToInt16(e.TabPage.Name));
                        Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                        Filter1.MATART = 5;
                        FillTextSearchLookUpMaterials();

                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        FormElements fem = this.ParentForm as FormElements;
                        fem.LoadElements(5, Convert.ToInt16(e.TabPage.Name));
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadElements(5, Convert.ToInt16(e.TabPage.Name));
                    }
                    // Filter1 ends at level 5 and this id for every type.
                    Filter1.MATART = 5;
                    Filter1.TabPageName = Convert.ToInt16(e.TabPage.Name);
                }
                else
                {
                    if (looktype == LookupTypes.Materials)
                    {
                        FormMaterials fem = this.ParentForm as FormMaterials;
                        fem.LoadMaterials(4, FormMatOrder.TabControl.TabPageFour);
                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadMaterials(4, FormMatOrder.TabControl.TabPageFour);
                        // TabPageFour is the id stored by tabControlFour_Selected when its
                        // category was chosen.
                        Filter1.TabPageName = FormMatOrder.TabControl.TabPageFour;
                        FillTextSearchLookUpMaterials();

                    }
                    else if (looktype == LookupTypes.Elements)
                    {
                        FormElements fem = this.ParentForm as FormElements;
                        fem.LoadElements(4, FormMatOrder.TabControl.TabPageFour);
                    }
                    else if (looktype == LookupTypes.LookupElements)
                    {
                        FormLookup fem = this.ParentForm as FormLookup;
                        fem.LoadElements(4, FormMatOrder.TabControl.TabPageFour);
                    }

                    // Back to level 4 and its stored id for every type.
                    Filter1.MATART = 4;
                    Filter1.TabPageName = FormMatOrder.TabControl.TabPageFour;
                }
                txtFilterDesc.Text = string.Empty;
                txtFilterCode.Text = string.Empty;
                dataGridView1.Focus();
            }
            catch (SystemException exc)
            {
                // Errors are shown and swallowed, as in the other handlers.
                MessageBoxes.ShowErrorException(exc);
            }

        }
    }
}
