/*
 * Keeps four parallel chains of cascading ComboBoxes (the plain, Plosce, Ultrapasi and
 * DelovnePlosce sets, levels 2 to 5) in step. Each level's list is loaded by FillCmbMatArt from
 * the SelectedValue of the level above. When a list opens, its DropDown handler saves the texts
 * shown in the lower levels into the shared fields selectedValue4 and selectedValue5, rebuilds its
 * own list from its parent's value, and reselects the entry that was showing. When a list closes,
 * its DropDownClosed handler rebuilds the level below with a leading blank row, and the Exist
 * helpers refill the deeper levels and try to restore the saved texts by matching MA_DESC. Each
 * refill opens its own Firebird connection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using static MelbeMex.Global;

namespace MelbeMex
{
    public partial class FormEdgeStrip : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs when a level-3 list opens. The branch on the sender's Name picks the level-2 combo
        /// of the same group and saves the texts shown in levels 4 and 5; the level-3
        /// DropDownClosed handler later hands these to Exist4 and Exist5 to reselect them. The
        /// handler expects the sender to be one of the four level-3 combos named in the branches,
        /// since cmb2 is only assigned there.
        /// </summary>
        private void cmbMAT_ART3_DropDown(object sender, EventArgs e)
        {
            ComboBox cmb2 = null;

            // The text is captured before DataSource is cleared below, because clearing the
            // binding empties the list and drops the selection. After the rebind, this text is the
            // only way to find the same entry again.
            string selectedValue_orig3 = ((ComboBox) sender).GetItemText(((ComboBox)sender).SelectedItem);

            if (((ComboBox)sender).Name == "cmbMAT_ART3")
            {
                this.selectedValue4 = cmbMAT_ART4.GetItemText(cmbMAT_ART4.SelectedItem);
                this.selectedValue5 = cmbMAT_ART5.GetItemText(cmbMAT_ART5.SelectedItem);
                cmb2 = this.Controls.Find("cmbMAT_ART2", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART3Plosce")
            {
                this.selectedValue4 = cmbMAT_ART4Plosce.GetItemText(cmbMAT_ART4Plosce.SelectedItem);
                this.selectedValue5 = cmbMAT_ART5Plosce.GetItemText(cmbMAT_ART5Plosce.SelectedItem);
                cmb2 = this.Controls.Find("cmbMAT_ART2Plosce", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART3Ultrapasi")
            {
                this.selectedValue4 = cmbMAT_ART4Ultrapasi.GetItemText(cmbMAT_ART4Ultrapasi.SelectedItem);
                this.selectedValue5 = cmbMAT_ART5Ultrapasi.GetItemText(cmbMAT_ART5Ultrapasi.SelectedItem);
                cmb2 = this.Controls.Find("cmbMAT_ART2Ultrapasi", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART3DelovnePlosce")
            {
                this.selectedValue4 = cmbMAT_ART4DelovnePlosce.GetItemText(cmbMAT_ART4DelovnePlosce.SelectedItem);
                this.selectedValue5 = cmbMAT_ART5DelovnePlosce.GetItemText(cmbMAT_ART5DelovnePlosce.SelectedItem);
                cmb2 = this.Controls.Find("cmbMAT_ART2DelovnePlosce", true).FirstOrDefault() as ComboBox;
            }

            
            ((ComboBox)sender).DataSource = null;
            // With no level-2 value there is nothing to load, so the sender stays unbound after
            // the clear above.
            if (cmb2.SelectedValue != null)
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    DataSet ds;
                    DataTable table3;
                    // FillCmbMatArt takes the parent's value as text and returns both the query
                    // results (ds) and the table to bind (table3). The loop below copies every row
                    // of every table in ds into table3 as an MA_ID, MA_DESC text pair, so options
                    // from several result tables end up in one list.
                    FillCmbMatArt(connect, cmb2.SelectedValue.ToString(), out ds, out table3);

                    foreach (DataTable item in ds.Tables)
                    {
                        foreach (DataRow itemRow in item.Rows)
                        {
                            // The MA_ID column takes the text back as an int; SelectedValue passed on
                            // to the next level is its text form.
                            table3.Rows.Add(new object[] { itemRow["MA_ID"].ToString(), itemRow["MA_DESC"].ToString() });
                        }
                    }

                    ((ComboBox)sender).ValueMember = table3.Columns["MA_ID"].ToString();
                    ((ComboBox)sender).DisplayMember = table3.Columns["MA_DESC"].ToString();
                    ((ComboBox)sender).DataSource = table3;

                    // The loop selects the rebuilt row whose MA_DESC equals the text saved before
                    // the refresh. It does not stop at a match, so with duplicate descriptions the
                    // last one wins; with no match, the selection is whatever the binding left.
                    int i = 0;
                    foreach (DataRow rowItem in table3.Rows)
                    {
                        // Example: if the saved text was "A" and the rows read "B", "A", "C", i is
                        // 1 at the match and SelectedIndex becomes 1. No blank row is added on
                        // this path, so indices start at the first real entry.
                        if (rowItem.ItemArray[1].ToString() == selectedValue_orig3)
                        {
                            ((ComboBox)sender).SelectedIndex = i;
                        }

                        i++;
                    }

                    connect.Dispose();

                }
            }
        }

        /// <summary>
        /// Runs when a level-3 list closes and cascades the choice downward. The group's level-4
        /// combo is cleared and bound to a list built from the sender's value. Exist4 then rebuilds
        /// that list from the same value and reselects the level-4 text saved by the level-3
        /// DropDown. Finally, Exist5 uses the restored level-4 value to refill level 5 and reselect
        /// its saved text.
        /// </summary>
        private void cmbMAT_ART3_DropDownClosed(object sender, EventArgs e)
        {
            // After the branches, cmb3 and cmbMAT_ART3ZgUlt both point to the group's level-4
            // combo. cmb4 is the sender itself at level 3, and cmbMAT_ART4ZgUlt is level 5. Exist4
            // and Exist5 receive these as parent and child pairs.
            ComboBox cmb3 = null;
            ComboBox cmb4 = null;
            ComboBox cmbMAT_ART3ZgUlt = null;
            ComboBox cmbMAT_ART4ZgUlt = null;

            if (((ComboBox)sender).Name == "cmbMAT_ART3")
            {
                cmb3 = this.Controls.Find("cmbMAT_ART4", true).FirstOrDefault() as ComboBox;
                cmb4 = this.Controls.Find("cmbMAT_ART3", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART3ZgUlt = this.Controls.Find("cmbMAT_ART4", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART4ZgUlt = this.Controls.Find("cmbMAT_ART5", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART3Plosce")
            {
                cmb3 = this.Controls.Find("cmbMAT_ART4Plosce", true).FirstOrDefault() as ComboBox;
                cmb4 = this.Controls.Find("cmbMAT_ART3Plosce", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART3ZgUlt = this.Controls.Find("cmbMAT_ART4Plosce", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART4ZgUlt = this.Controls.Find("cmbMAT_ART5Plosce", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART3Ultrapasi")
            {
                cmb3 = this.Controls.Find("cmbMAT_ART4Ultrapasi", true).FirstOrDefault() as ComboBox;
                cmb4 = this.Controls.Find("cmbMAT_ART3Ultrapasi", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART3ZgUlt = this.Controls.Find("cmbMAT_ART4Ultrapasi", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART4ZgUlt = this.Controls.Find("cmbMAT_ART5Ultrapasi", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART3DelovnePlosce")
            {
                cmb3 = this.Controls.Find("cmbMAT_ART4DelovnePlosce", true).FirstOrDefault() as ComboBox;
                cmb4 = this.Controls.Find("cmbMAT_ART3DelovnePlosce", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART3ZgUlt = this.Controls.Find("cmbMAT_ART4DelovnePlosce", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART4ZgUlt = this.Controls.Find("cmbMAT_ART5DelovnePlosce", true).FirstOrDefault() as ComboBox;
            }

            // Level 4 is cleared before the check, so a level-3 choice without a value leaves
            // level 4 empty rather than still listing the options of the previous choice.
            cmb3.DataSource = null;
            if (((ComboBox)sender).SelectedValue != null)
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    DataSet ds;
                    DataTable table3;

                    // The sender's new value is the parent key here, unlike the DropDown handlers,
                    // which read their parent combo.
                    FillCmbMatArt(connect, ((ComboBox)sender).SelectedValue.ToString(), out ds, out table3);
                    
                    // An empty object array adds a row with every column at its default. This
                    // places a blank entry first in the child list, so each real entry sits one
                    // index higher than in the DropDown path.
                    table3.Rows.Add(new object[] { });
                    foreach (DataTable item in ds.Tables)
                    {
                        foreach (DataRow itemRow in item.Rows)
                        {
                            table3.Rows.Add(new object[] { itemRow["MA_ID"].ToString(), itemRow["MA_DESC"].ToString() });
                        }
                    }
                    // This branch binds the same level-4 combo that cmb3 and cmbMAT_ART3ZgUlt
                    // already refer to, naming the control directly.
                    if (((ComboBox)sender).Name == "cmbMAT_ART3")
                    {
                        cmbMAT_ART4.ValueMember = table3.Columns["MA_ID"].ToString();
                        cmbMAT_ART4.DisplayMember = table3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART4.DataSource = table3;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART3Plosce")
                    {
                        cmbMAT_ART4Plosce.ValueMember = table3.Columns["MA_ID"].ToString();
                        cmbMAT_ART4Plosce.DisplayMember = table3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART4Plosce.DataSource = table3;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART3Ultrapasi")
                    {
                        cmbMAT_ART4Ultrapasi.ValueMember = table3.Columns["MA_ID"].ToString();
                        cmbMAT_ART4Ultrapasi.DisplayMember = table3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART4Ultrapasi.DataSource = table3;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART3DelovnePlosce")
                    {
                        cmbMAT_ART4DelovnePlosce.ValueMember = table3.Columns["MA_ID"].ToString();
                        cmbMAT_ART4DelovnePlosce.DisplayMember = table3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART4DelovnePlosce.DataSource = table3;
                    }

                    int i = 0;

                    // ds and table3 are passed by ref, and Exist4 replaces them with a freshly
                    // built table; level 4 ends up bound to that second table. Each Exist helper
                    // sets i to 0 itself and leaves it at the row count.
                    Exist4(connect, ref ds, ref table3, ref i, cmb4, cmbMAT_ART3ZgUlt);
                    i = 0;
                    // This call must come after Exist4, because it reads the level-4 SelectedValue
                    // that Exist4 has just restored. If level 4 has no value, Exist5 does nothing
                    // and level 5 keeps its current list.
                    Exist5(connect, ref ds, ref table3, ref i, cmbMAT_ART3ZgUlt, cmbMAT_ART4ZgUlt);
                    connect.Dispose();
                }
            }
        }


        /// <summary>
        /// Works like the level-3 DropDown one level lower. The parent is the level-3 combo of the
        /// sender's group, and only the level-5 text is saved for the later cascade.
        /// </summary>
        private void cmbMAT_ART4_DropDown(object sender, EventArgs e)
        {

            ComboBox cmb3 = null;

            string selectedValue4_orig = ((ComboBox)sender).GetItemText(((ComboBox)sender).SelectedItem);

            if (((ComboBox)sender).Name == "cmbMAT_ART4")
            {
                this.selectedValue5 = cmbMAT_ART5.GetItemText(cmbMAT_ART5.SelectedItem);
                cmb3 = this.Controls.Find("cmbMAT_ART3", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART4Plosce")
            {
                this.selectedValue5 = cmbMAT_ART5Plosce.GetItemText(cmbMAT_ART5Plosce.SelectedItem);
                cmb3 = this.Controls.Find("cmbMAT_ART3Plosce", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART4Ultrapasi")
            {
                this.selectedValue5 = cmbMAT_ART5Ultrapasi.GetItemText(cmbMAT_ART5Ultrapasi.SelectedItem);
                cmb3 = this.Controls.Find("cmbMAT_ART3Ultrapasi", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART4DelovnePlosce")
            {
                this.selectedValue5 = cmbMAT_ART5DelovnePlosce.GetItemText(cmbMAT_ART5DelovnePlosce.SelectedItem);
                cmb3 = this.Controls.Find("cmbMAT_ART3DelovnePlosce", true).FirstOrDefault() as ComboBox;
            }

            
            ((ComboBox)sender).DataSource = null;
            // Without a level-3 value, level 4 stays unbound after the clear.
            if (cmb3.SelectedValue != null)
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    DataSet ds;
                    DataTable table3;
                    FillCmbMatArt(connect, cmb3.SelectedValue.ToString(), out ds, out table3);

                    foreach (DataTable item in ds.Tables)
                    {
                        foreach (DataRow itemRow in item.Rows)
                        {
                            table3.Rows.Add(new object[] { itemRow["MA_ID"].ToString(), itemRow["MA_DESC"].ToString() });
                        }
                    }

                    ((ComboBox)sender).ValueMember = table3.Columns["MA_ID"].ToString();
                    ((ComboBox)sender).DisplayMember = table3.Columns["MA_DESC"].ToString();
                    ((ComboBox)sender).DataSource = table3;

                    // This uses the same last-match selection as the level-3 DropDown, keyed on
                    // the level-4 text captured before the clear.
                    int i = 0;
                    foreach (DataRow rowItem in table3.Rows)
                    {
                        if (rowItem.ItemArray[1].ToString() == selectedValue4_orig)
                        {
                            ((ComboBox)sender).SelectedIndex = i;
                        }

                        i++;
                    }
                    connect.Dispose();

                }
            }
        }


        /// <summary>
        /// Runs when a level-4 list closes. It clears the group's level-5 combo and fills it from
        /// the sender's value. Exist5 then refills it once more and reselects the level-5 text last
        /// saved by a level-3 or level-4 DropDown.
        /// </summary>
        private void cmbMAT_ART4_DropDownClosed(object sender, EventArgs e)
        {

            // After the branches, cmbMAT_ART4ZgUlt is the sender, and both cmb4 and
            // cmbMAT_ART5ZgUlt are the group's level-5 combo. The clear below and Exist5 therefore
            // act on the same control.
            ComboBox cmb4 = null;
            ComboBox cmbMAT_ART4ZgUlt = null;
            ComboBox cmbMAT_ART5ZgUlt = null;

            if (((ComboBox)sender).Name == "cmbMAT_ART4")
            {
                cmb4 = this.Controls.Find("cmbMAT_ART5", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART4ZgUlt = this.Controls.Find("cmbMAT_ART4", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART5ZgUlt = this.Controls.Find("cmbMAT_ART5", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART4Plosce")
            {
                cmb4 = this.Controls.Find("cmbMAT_ART5Plosce", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART4ZgUlt = this.Controls.Find("cmbMAT_ART4Plosce", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART5ZgUlt = this.Controls.Find("cmbMAT_ART5Plosce", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART4Ultrapasi")
            {
                cmb4 = this.Controls.Find("cmbMAT_ART5Ultrapasi", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART4ZgUlt = this.Controls.Find("cmbMAT_ART4Ultrapasi", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART5ZgUlt = this.Controls.Find("cmbMAT_ART5Ultrapasi", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART4DelovnePlosce")
            {
                cmb4 = this.Controls.Find("cmbMAT_ART5DelovnePlosce", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART4ZgUlt = this.Controls.Find("cmbMAT_ART4DelovnePlosce", true).FirstOrDefault() as ComboBox;
                cmbMAT_ART5ZgUlt = this.Controls.Find("cmbMAT_ART5DelovnePlosce", true).FirstOrDefault() as ComboBox;
            }

            // The level-5 combo is cleared before the value check, so a level-4 choice with no
            // value leaves level 5 empty.
            cmb4.DataSource = null;


            if (((ComboBox)sender).SelectedValue != null)
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    DataSet ds;
                    DataTable table3;
                    FillCmbMatArt(connect, ((ComboBox)sender).SelectedValue.ToString(), out ds, out table3);



                    // A leading blank row is added here, as in the level-3 close handler, so the
                    // level-5 entries start at index 1.
                    table3.Rows.Add(new object[] { });
                    foreach (DataTable item in ds.Tables)
                    {
                        foreach (DataRow itemRow in item.Rows)
                        {
                            table3.Rows.Add(new object[] { itemRow["MA_ID"].ToString(), itemRow["MA_DESC"].ToString() });
                        }
                    }
                    if (((ComboBox)sender).Name == "cmbMAT_ART4")
                    {
                        cmbMAT_ART5.ValueMember = table3.Columns["MA_ID"].ToString();
                        cmbMAT_ART5.DisplayMember = table3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART5.DataSource = table3;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART4Plosce")
                    {
                        cmbMAT_ART5Plosce.ValueMember = table3.Columns["MA_ID"].ToString();
                        cmbMAT_ART5Plosce.DisplayMember = table3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART5Plosce.DataSource = table3;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART4Ultrapasi")
                    {
                        cmbMAT_ART5Ultrapasi.ValueMember = table3.Columns["MA_ID"].ToString();
                        cmbMAT_ART5Ultrapasi.DisplayMember = table3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART5Ultrapasi.DataSource = table3;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART4DelovnePlosce")
                    {
                        cmbMAT_ART5DelovnePlosce.ValueMember = table3.Columns["MA_ID"].ToString();
                        cmbMAT_ART5DelovnePlosce.DisplayMember = table3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART5DelovnePlosce.DataSource = table3;

                    }

                    int i = 0;
                    // Exist5 reads the sender's value again, fetches a new table, and binds it
                    // over the one just assigned. It then selects the row whose MA_DESC matches
                    // selectedValue5.
                    Exist5(connect, ref ds, ref table3, ref i, cmbMAT_ART4ZgUlt, cmbMAT_ART5ZgUlt);
                    connect.Dispose();
                }
            }
        }


        /// <summary>
        /// The lowest level handled here rebuilds its list from the group's level-4 value and
        /// reselects the text it showed. No lower text is saved because nothing sits below level 5.
        /// </summary>
        private void cmbMAT_ART5_DropDown(object sender, EventArgs e)
        {

            ComboBox cmb4 = null;

            // The text is captured before the clear below wipes the selection.
            string selectedValue5_orig = ((ComboBox)sender).GetItemText(((ComboBox)sender).SelectedItem);

            if (((ComboBox)sender).Name == "cmbMAT_ART5")
            {

                cmb4 = this.Controls.Find("cmbMAT_ART4", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART5Plosce")
            {
                cmb4 = this.Controls.Find("cmbMAT_ART4Plosce", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART5Ultrapasi")
            {
                cmb4 = this.Controls.Find("cmbMAT_ART4Ultrapasi", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART5DelovnePlosce")
            {
                cmb4 = this.Controls.Find("cmbMAT_ART4DelovnePlosce", true).FirstOrDefault() as ComboBox;
            }

            
            ((ComboBox)sender).DataSource = null;
            // Without a level-4 value, level 5 stays unbound.
            if (cmb4.SelectedValue != null)
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    DataSet ds;
                    DataTable table3;
                    FillCmbMatArt(connect, cmb4.SelectedValue.ToString(), out ds, out table3);

                    foreach (DataTable item in ds.Tables)
                    {
                        foreach (DataRow itemRow in item.Rows)
                        {
                            table3.Rows.Add(new object[] { itemRow["MA_ID"].ToString(), itemRow["MA_DESC"].ToString() });
                        }
                    }

                    ((ComboBox)sender).ValueMember = table3.Columns["MA_ID"].ToString();
                    ((ComboBox)sender).DisplayMember = table3.Columns["MA_DESC"].ToString();
                    ((ComboBox)sender).DataSource = table3;

                    // If the saved text is missing from the new list, no index is set and the
                    // selection is whatever the binding gave.
                    int i = 0;
                    foreach (DataRow rowItem in table3.Rows)
                    {
                        if (rowItem.ItemArray[1].ToString() == selectedValue5_orig)
                        {
                            ((ComboBox)sender).SelectedIndex = i;
                        }

                        i++;
                    }
                    connect.Dispose();

                }
            }
        }

        /// <summary>
        /// Refills cmb3 from cmb2's value, with a leading blank row, and selects the row whose
        /// MA_DESC equals the selectedValue3 field. On return, ds, table3 and i hold the new query
        /// results, the bound table and the row count. If cmb2 has no value, cmb3 and the ref
        /// arguments are left untouched.
        /// </summary>
        private void Exist3(FbConnection connect, ref DataSet ds, ref DataTable table3, ref int i, ComboBox cmb2, ComboBox cmb3)
        {
            if (cmb2.SelectedValue != null)
            {

                FillCmbMatArt(connect, cmb2.SelectedValue.ToString(), out ds, out table3);



                // The blank row goes in before the query rows, so each description's index is one
                // higher than its position in ds.
                table3.Rows.Add(new object[] { });
                foreach (DataTable item in ds.Tables)
                {
                    foreach (DataRow itemRow in item.Rows)
                    {
                        table3.Rows.Add(new object[] { itemRow["MA_ID"].ToString(), itemRow["MA_DESC"].ToString() });
                    }
                }
                cmb3.ValueMember = table3.Columns["MA_ID"].ToString();
                cmb3.DisplayMember = table3.Columns["MA_DESC"].ToString();
                cmb3.DataSource = table3;

                i = 0;
                foreach (DataRow item in table3.Rows)
                {
                    // Example: with the blank row at index 0 followed by "A" and "B", a saved text
                    // of "B" gives SelectedIndex 2. A later duplicate would move the selection
                    // again.
                    if (item.ItemArray[1].ToString() == this.selectedValue3)
                    {
                        cmb3.SelectedIndex = i;
                    }

                    i++;
                }
            }

        }


        /// <summary>
        /// This is the level-4 form of Exist3: it matches the selectedValue4 field. In the shown
        /// calls, cmb3 is the sender at level 3 and cmb4 is its level-4 child. Because ds and
        /// table3 are reassigned through ref, the caller's variables point to this call's table
        /// afterwards.
        /// </summary>
        private void Exist4(FbConnection connect, ref DataSet ds, ref DataTable table3, ref int i, ComboBox cmb3, ComboBox cmb4)
        {
            if (cmb3.SelectedValue != null)
            {
                FillCmbMatArt(connect, cmb3.SelectedValue.ToString(), out ds, out table3);

                table3.Rows.Add(new object[] { });
                foreach (DataTable item in ds.Tables)
                {
                    foreach (DataRow itemRow in item.Rows)
                    {
                        table3.Rows.Add(new object[] { itemRow["MA_ID"].ToString(), itemRow["MA_DESC"].ToString() });
                    }
                }
                cmb4.ValueMember = table3.Columns["MA_ID"].ToString();
                cmb4.DisplayMember = table3.Columns["MA_DESC"].ToString();
                cmb4.DataSource = table3;

                // The counter is reset here, so the caller's value of i does not affect the
                // indices.
                i = 0;
                foreach (DataRow item in table3.Rows)
                {
                    // selectedValue4 is set only by a level-3 DropDown. The match restores the
                    // level-4 text seen before that list was opened, provided the new parent still
                    // offers an entry with the same description.
                    if (item.ItemArray[1].ToString() == selectedValue4)
                    {
                        cmb4.SelectedIndex = i;
                    }

                    i++;
                }
            }
        }

        /// <summary>
        /// This is the level-5 form, matching selectedValue5. Its cmb4 argument must already hold a
        /// level-4 choice, which is why the level-3 close handler calls it only after Exist4 has
        /// rebound and reselected level 4.
        /// </summary>
        private void Exist5(FbConnection connect, ref DataSet ds, ref DataTable table3, ref int i, ComboBox cmb4, ComboBox cmb5)
        {
            if (cmb4.SelectedValue != null)
            {
                FillCmbMatArt(connect, cmb4.SelectedValue.ToString(), out ds, out table3);

                // The blank row comes first here as well, so a matched description is never at
                // index 0 unless the saved text equals the blank row's text.
                table3.Rows.Add(new object[] { });


                foreach (DataTable item in ds.Tables)
                {
                    foreach (DataRow itemRow in item.Rows)
                    {
                        table3.Rows.Add(new object[] { itemRow["MA_ID"].ToString(), itemRow["MA_DESC"].ToString() });
                    }
                }

                cmb5.ValueMember = table3.Columns["MA_ID"].ToString();
                cmb5.DisplayMember = table3.Columns["MA_DESC"].ToString();
                cmb5.DataSource = table3;

                // After the loop, i equals the number of rows in the bound table, and the caller
                // sees that value through ref.
                i = 0;
                foreach (DataRow item in table3.Rows)
                {
                    // If no row shows the saved text, the branch never runs and cmb5 keeps the
                    // selection the binding gave it.
                    if (item.ItemArray[1].ToString() == selectedValue5)
                    {
                        cmb5.SelectedIndex = i;
                    }

                    i++;
                }
            }
        }
    }
}
