/*
 * Shows and edits the lookup and detail fields of the current ELEMENTS record, reading from a
 * Firebird database. FillAdditionData is the main entry: it takes the binding source's current
 * row, binds the combo lists through FillElements, sets the four indicator images, loads a picture
 * file, then reads memo, stored picture, the five ART values and production type by EL_KEY. The
 * five ART combos form a cascade: opening one reloads its list from the children of the level
 * above, and closing it rebuilds the level below, restoring earlier picks by display text kept in
 * the selectedValue fields. btnNew_Click asks for a key, saves a new row, rebinds the grid and
 * moves to that key.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Text;

using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public partial class FormElements : Form
    {
        #region Methods
        /// <summary>
        /// Binds the combo lists only while their DataSource is null, so repeated calls from
        /// FillAdditionData reuse lists that are already bound. Level one gets rows with EA_PAR_ID
        /// = -1; levels two to five all get every row with EA_PAR_ID &gt; 0, not yet narrowed by
        /// parent. A row whose EA_PAR_ID is 0 or another negative number appears in neither list.
        /// </summary>
        private void FillElements()
        {
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                if (this.cmbEL_ART1.DataSource == null)
                {
                    // Top-level entries only, ordered by EA_IDX so the list follows the stored
                    // sort order rather than the id.
                    using (FbCommand selectMatM = new FbCommand("" +
                        " SELECT EA_ID, EA_DESC " +
                        " FROM " + " ELEMART " +
                        " WHERE EA_PAR_ID = -1 " +
                        " ORDER BY EA_IDX " + " ",
                        conn))
                    {
                        DataTable dataTable2 = new DataTable();
                        dataTable2.Columns.Add("EA_ID", typeof(string));
                        dataTable2.Columns.Add("EA_DESC", typeof(string));

                        using (FbDataReader dr = selectMatM.ExecuteReader())
                        {
                            dataTable2.Load(dr);
                            dr.Close();

                            // ValueMember and DisplayMember are set before DataSource, so the
                            // binding already uses them when the list is attached.
                            this.cmbEL_ART1.ValueMember = dataTable2.Columns["EA_ID"].ToString();
                            this.cmbEL_ART1.DisplayMember = dataTable2.Columns["EA_DESC"].ToString();
                            this.cmbEL_ART1.DataSource = dataTable2;
                        }
                    }
                }

                // If any one of the four lower combos is unbound, all four are rebound from a
                // single query.
                if (this.cmbEL_ART2.DataSource == null
                    || this.cmbEL_ART3.DataSource == null
                    || this.cmbEL_ART4.DataSource == null
                    || this.cmbEL_ART5.DataSource == null)
                {
                    using (FbCommand selectMatMD = new FbCommand("" +
                        " SELECT EA_ID, EA_DESC " +
                        " FROM " + " ELEMART " +
                        " WHERE EA_PAR_ID > 0 " +
                        " ORDER BY EA_IDX" + " ",
                        conn))
                    {
                        DataTable dataTable2 = new DataTable();
                        dataTable2.Columns.Add("EA_ID", typeof(string));
                        dataTable2.Columns.Add("EA_DESC", typeof(string));
                        using (FbDataReader dr = selectMatMD.ExecuteReader())
                        {
                            dataTable2.Load(dr);
                            dr.Close();

                            this.cmbEL_ART2.ValueMember = dataTable2.Columns["EA_ID"].ToString();
                            this.cmbEL_ART2.DisplayMember = dataTable2.Columns["EA_DESC"].ToString();
                            this.cmbEL_ART2.DataSource = dataTable2;

                            this.cmbEL_ART3.ValueMember = dataTable2.Columns["EA_ID"].ToString();
                            this.cmbEL_ART3.DisplayMember = dataTable2.Columns["EA_DESC"].ToString();
                            // Each lower combo gets its own Copy of the table; combos bound to the
                            // same table in one BindingContext share a CurrencyManager, so
                            // selecting in one would move the others.
                            this.cmbEL_ART3.DataSource = dataTable2.Copy();

                            this.cmbEL_ART4.ValueMember = dataTable2.Columns["EA_ID"].ToString();
                            this.cmbEL_ART4.DisplayMember = dataTable2.Columns["EA_DESC"].ToString();
                            this.cmbEL_ART4.DataSource = dataTable2.Copy();             
                    
                            this.cmbEL_ART5.ValueMember = dataTable2.Columns["EA_ID"].ToString();
                            this.cmbEL_ART5.DisplayMember = dataTable2.Columns["EA_DESC"].ToString();
                            this.cmbEL_ART5.DataSource = dataTable2.Copy();                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The whole body sits in a try block, and any SystemException is shown through
        /// MessageBoxes.ShowErrorException instead of being rethrown. It returns at once when the
        /// binding source has no current row.
        /// </summary>
        public void FillAdditionData()
        {
            try
            {
                DataRowView bindingSourceElements = (DataRowView)eLEMENTSBindingSource.Current;

                if (bindingSourceElements == null) return;

                // Runs before the combos get their SelectedValue below, so the lists are bound
                // when values are assigned.
                FillElements();

                // CheckPicture and ValidateAll work on the same current row before the picture and
                // database fields are refreshed.
                this.CheckPicture();
                this.ValidateAll();

                // Cleared first, so a record whose file is missing or unnamed ends up with no
                // image instead of the previous record's.
                this.pictureBoxElPicFile.Image = null;
                // EL_PIC_FILE has priority. EL_PIC_FILE2 is tried only when EL_PIC_FILE is empty,
                // so if EL_PIC_FILE is "a.png" and that file is missing, the box stays empty even
                // when EL_PIC_FILE2 names an existing file.
                if (!string.IsNullOrEmpty(bindingSourceElements["EL_PIC_FILE"].ToString()))
                {

                    string picfile = string.Empty;
                    if (!string.IsNullOrEmpty(bindingSourceElements["EL_PIC_FILE"].ToString()))
                    {
                        // Stored names are relative and are resolved against
                        // Global.Params.PicPath.
                        picfile = Path.Combine(Global.Params.PicPath, bindingSourceElements["EL_PIC_FILE"].ToString());
                    }
                    // File.Exists returns false for an empty string, so an unresolved name simply
                    // skips the load.
                    if (File.Exists(picfile))
                    {
                        pictureBoxElPicFile.Load(picfile);
                    }
                }

                if (string.IsNullOrEmpty(bindingSourceElements["EL_PIC_FILE"].ToString())
                    && !string.IsNullOrEmpty(bindingSourceElements["EL_PIC_FILE2"].ToString()))
                {

                    string picfile2 = string.Empty;
                    if (!string.IsNullOrEmpty(bindingSourceElements["EL_PIC_FILE2"].ToString()))
                    {
                        picfile2 = Path.Combine(Global.Params.PicPath, bindingSourceElements["EL_PIC_FILE2"].ToString());
                    }
                    if (File.Exists(picfile2))
                    {
                        pictureBoxElPicFile.Load(picfile2);
                    }
                }

                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand selectProgM = new FbCommand("" +
                        " SELECT EL_MEMO, EL_PIC, EL_ART1, EL_ART2, " +
                        " EL_ART3, EL_ART4, EL_ART5, EL_PRODUCTION_TYPE FROM ELEMENTS " +
                        " WHERE EL_KEY = @EL_KEY", conn))
                    {
                        // The key goes in as a parameter, not into the SQL text.
                        selectProgM.Parameters.AddWithValue("@EL_KEY", bindingSourceElements["EL_KEY"].ToString());
                        using (FbDataReader dr = selectProgM.ExecuteReader())
                        {
                            // When the row is found, every field is reset first and then filled
                            // only from non-empty columns, so a NULL column leaves its field blank
                            // or at production type 0.
                            if (dr.Read())
                            {
                                textEL_MEMO.Text = string.Empty;
                                Picture.pictureBox1.Image = null;
                                cmbEL_ART1.SelectedValue = string.Empty;
                                cmbEL_ART2.SelectedValue = string.Empty;
                                cmbEL_ART3.SelectedValue = string.Empty;
                                cmbEL_ART4.SelectedValue = string.Empty;
                                cmbEL_ART5.SelectedValue = string.Empty;
                                cmbEL_PRODUCTION_TYPE.SelectedValue = 0;

                                // A DBNull value turns into an empty string, so this test skips
                                // NULL blobs; a byte array turns into its type name, which is
                                // never empty.
                                if (!string.IsNullOrEmpty(dr["EL_MEMO"].ToString()))
                                {
                                    byte[] ByteBLOBData = (byte[])dr["EL_MEMO"];
                                    // The memo blob is decoded as UTF-8 text.
                                    textEL_MEMO.Text = Encoding.UTF8.GetString(ByteBLOBData, 0, ByteBLOBData.Length); //storing the BLOB into string
                                }
                                if (!string.IsNullOrEmpty(dr["EL_PIC"].ToString()))
                                {
                                    byte[] ByteBLOBData = (byte[])dr["EL_PIC"];
                                    MemoryStream stream = new MemoryStream(ByteBLOBData);
                                    // The MemoryStream stays open, which Image.FromStream requires
                                    // for as long as the image is used.
                                    Picture.pictureBox1.Image = Image.FromStream(stream);
                                }
                                // Each value goes through its string form into Int16. A
                                // non-numeric value, or one outside -32768..32767 such as 40000,
                                // throws and ends in the outer catch, with the remaining fields
                                // not set.
                                if (!string.IsNullOrEmpty(dr["EL_ART1"].ToString()))
                                    cmbEL_ART1.SelectedValue = Convert.ToInt16(dr["EL_ART1"].ToString());
                                if (!string.IsNullOrEmpty(dr["EL_ART2"].ToString()))
                                    cmbEL_ART2.SelectedValue = Convert.ToInt16(dr["EL_ART2"].ToString());
                                if (!string.IsNullOrEmpty(dr["EL_ART3"].ToString()))
                                    cmbEL_ART3.SelectedValue = Convert.ToInt16(dr["EL_ART3"].ToString());
                                if (!string.IsNullOrEmpty(dr["EL_ART4"].ToString()))
                                    cmbEL_ART4.SelectedValue = Convert.ToInt16(dr["EL_ART4"].ToString());
                                if (!string.IsNullOrEmpty(dr["EL_ART5"].ToString()))
                                    cmbEL_ART5.SelectedValue = Convert.ToInt16(dr["EL_ART5"].ToString());
                                if (!string.IsNullOrEmpty(dr["EL_PRODUCTION_TYPE"].ToString()))
                                    cmbEL_PRODUCTION_TYPE.SelectedValue = Convert.ToInt16(dr["EL_PRODUCTION_TYPE"].ToString());
                            }
                            else
                            {
                                // No ELEMENTS row for this key: all fields get the same reset
                                // values as in the found branch.
                                textEL_MEMO.Text = string.Empty;
                                Picture.pictureBox1.Image = null;
                                cmbEL_ART1.SelectedValue = string.Empty;
                                cmbEL_ART2.SelectedValue = string.Empty;
                                cmbEL_ART3.SelectedValue = string.Empty;
                                cmbEL_ART4.SelectedValue = string.Empty;
                                cmbEL_ART5.SelectedValue = string.Empty;
                                cmbEL_PRODUCTION_TYPE.SelectedValue = 0;
                            }
                            dr.Close();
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
        /// Sets the four indicator images from the current row, but only when the lookup grid has
        /// rows. For each of EL_EF_BA, EL_EB_BA, EL_EL_BA and EL_ER_BA, an empty value (including
        /// DBNull) or "0" shows NalimekZa and any other value, such as "1", shows NalimekPred. Both
        /// images pass through GetDPIresizedImage.
        /// </summary>
        private void CheckPicture()
        {
            DataRowView bindingSourceElements = (DataRowView)eLEMENTSBindingSource.Current;

            if (bindingSourceElements == null) return;

            if (this.ucLookup1.dataGridView1.RowCount > 0)
            {
                if (bindingSourceElements["EL_EF_BA"] != null)
                    if (String.IsNullOrEmpty(bindingSourceElements["EL_EF_BA"].ToString()) || bindingSourceElements["EL_EF_BA"].ToString() == "0")
                        this.pictureBoxEL_EF_BA.Image = Properties.Resources.NalimekZa.GetDPIresizedImage();
                    else
                        this.pictureBoxEL_EF_BA.Image = Properties.Resources.NalimekPred.GetDPIresizedImage();
                if (bindingSourceElements["EL_EB_BA"] != null)
                    if (String.IsNullOrEmpty(bindingSourceElements["EL_EB_BA"].ToString()) || bindingSourceElements["EL_EB_BA"].ToString() == "0")
                        this.pictureBoxEL_EB_BA.Image = Properties.Resources.NalimekZa.GetDPIresizedImage();
                    else
                        this.pictureBoxEL_EB_BA.Image = Properties.Resources.NalimekPred.GetDPIresizedImage();
                if (bindingSourceElements["EL_EL_BA"] != null)
                    if (String.IsNullOrEmpty(bindingSourceElements["EL_EL_BA"].ToString()) || bindingSourceElements["EL_EL_BA"].ToString() == "0")
                        this.pictureBoxEL_EL_BA.Image = Properties.Resources.NalimekZa.GetDPIresizedImage();
                    else
                        this.pictureBoxEL_EL_BA.Image = Properties.Resources.NalimekPred.GetDPIresizedImage();
                if (bindingSourceElements["EL_ER_BA"] != null)
                    if (String.IsNullOrEmpty(bindingSourceElements["EL_ER_BA"].ToString()) || bindingSourceElements["EL_ER_BA"].ToString() == "0")
                        this.pictureBoxEL_ER_BA.Image = Properties.Resources.NalimekZa.GetDPIresizedImage();
                    else
                        this.pictureBoxEL_ER_BA.Image = Properties.Resources.NalimekPred.GetDPIresizedImage();
            }
        }
        /// <summary>
        /// Asks for a new key, with the input length capped at the EL_KEY column's maximum length
        /// in ELEMENTS. A rejected or duplicate key reopens the prompt by calling this handler
        /// again with null arguments, so the prompt repeats until a valid key is given or the
        /// dialog is cancelled. The key is upper-cased for both the duplicate check and the stored
        /// row: "ab12" is checked and saved as "AB12".
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            string key = string.Empty;
            int inputBoxMaxLen = TABLE.GetMaxFieldLenInTable("ELEMENTS", "EL_KEY");
            DialogResult result = VelraLin.InputBox.Show(this,
                LanguageSupport.LangSupp.Data.LoadString("Msg.ElemKey", "Šifra elementa"), LanguageSupport.LangSupp.Data.LoadString("Msg.ElemInput", "Vnesite vrednost elementa"), ref key,
                false, inputBoxMaxLen);

            if (result == DialogResult.OK)
            {
                try
                {
                    // A false result from Data.IllegalCharacters restarts the prompt and nothing
                    // is added.
                    if (!Data.IllegalCharacters(key))
                    {
                        btnNew_Click(null, null);
                        return;
                    }

                    string desc = string.Empty;
                    // On a match, desc receives the existing record's EL_DESC, which goes into the
                    // message that is shown.
                    if (Data.RecordExists("ELEMENTS", "EL_KEY", key.ToUpper(), "EL_DESC", ref desc))
                    {
                        MessageBoxes.ShowInfo(string.Format(LanguageSupport.LangSupp.Data.LoadString("Msg.ExistRecordWithDescription", "Zapis s šifro: {0} opis: {1} že obstaja v bazi!"), key.ToUpper(), desc));
                        btnNew_Click(null, null);
                        return;
                    }

                    // Numeric flags start at 0. EL_ART1..EL_ART5 come from the Name of the
                    // selected tab in each of ucLookup1's five tab controls, parsed by
                    // MtConvert.StrToInt, so those tab names carry the ids.
                    DataSet1.ELEMENTSRow rowAdd = this.dataSet1.ELEMENTS.NewELEMENTSRow();
                    rowAdd.EL_KEY = key.ToUpper();
                    rowAdd.EL_CNC = 0;
                    rowAdd.EL_SAW = 0;
                    rowAdd.EL_PRODUCTION_TYPE = 0;
                    rowAdd.EL_USE_SF = 0;
                    rowAdd.EL_USE_SB = 0;
                    rowAdd.EL_OVER_QTY = 0;
                    rowAdd.EL_ART1 = MtConvert.StrToInt(ucLookup1.tabControlFirst.SelectedTab.Name);
                    rowAdd.EL_ART2 = MtConvert.StrToInt(ucLookup1.tabControlSecond.SelectedTab.Name);
                    rowAdd.EL_ART3 = MtConvert.StrToInt(ucLookup1.tabControlThird.SelectedTab.Name);
                    rowAdd.EL_ART4 = MtConvert.StrToInt(ucLookup1.tabControlFour.SelectedTab.Name);
                    rowAdd.EL_ART5 = MtConvert.StrToInt(ucLookup1.tabControlFive.SelectedTab.Name);

                    this.dataSet1.ELEMENTS.Rows.Add(rowAdd);
                    bool bSend = false;
                    // Saves with the first argument true; the bSend value that comes back is not
                    // used here.
                    this.SaveData(true, out bSend);

                    tabControl1.SelectedIndex = 1;
                    textEL_DESC.Focus();
                    this.Validate();
                    this.eLEMENTSBindingSource.EndEdit();
                    // After SaveData, pending edits are committed to the binding source and every
                    // table of dataSet1 is written back through the table adapter manager.
                    this.tableAdapterManager.UpdateAll(dataSet1);

                    // ponovno napolni datagrid view, ker se v spodnjo grid ne prikazejo vsi loci v pravilnem vrstnem redu
                    this.LoadElements();
                    // The PositionChanged handler is detached while the table is cleared, merged
                    // and repositioned, so those steps do not fire it. FillAdditionData is then
                    // called once directly, and the handler is reattached only after that.
                    this.eLEMENTSBindingSource.PositionChanged -= new EventHandler(this.eLEMENTSBindingSource_PositionChanged);
                    this.dataSet1.ELEMENTS.Clear();
                    // The ELEMENTS table is replaced with the rows in StoreDataTable.dtElements,
                    // and the binding source, grid and navigator are then bound to it again.
                    this.dataSet1.ELEMENTS.Merge(StoreDataTable.dtElements);
                    this.eLEMENTSBindingSource.DataSource = this.dataSet1.ELEMENTS;
                    this.ucLookup1.dataGridView1.DataSource = this.eLEMENTSBindingSource;
                    // Navigator je vezan "drugam"
                    this.eLEMENTSBindingNavigator.BindingSource = this.eLEMENTSBindingSource;
                    // v votlem gridu se vedno kurzor premakne na zacetek - skocimo na edini element v editboxu
                    this.eLEMENTSBindingSource.Position = this.eLEMENTSBindingSource.Find("EL_KEY", key.ToUpper());
                    this.FillAdditionData();
                    this.eLEMENTSBindingSource.PositionChanged += new EventHandler(this.eLEMENTSBindingSource_PositionChanged);
                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// Switches to the second tab, where the detail fields are shown.
        /// </summary>
        public void eLEMENTSDataGridViewDobleClick()
        {
            tabControl1.SelectedIndex = 1;
        }

        #endregion Methods

        #region Event Handling

        /// <summary>
        /// Before rebuilding, it saves the display text of all five combos: level one locally, and
        /// levels two to five in fields that the DropDownClosed handlers use later. The list is
        /// then reloaded with parent id "-1", and the previous pick is selected again by matching
        /// its text.
        /// </summary>
        private void eL_ART1ComboBox_DropDown(object sender, EventArgs e)
        {
            string selectedValue1 = this.cmbEL_ART1.GetItemText(this.cmbEL_ART1.SelectedItem);
            this.selectedValue2 = this.cmbEL_ART2.GetItemText(this.cmbEL_ART2.SelectedItem);
            this.selectedValue3 = this.cmbEL_ART3.GetItemText(this.cmbEL_ART3.SelectedItem);
            this.selectedValue4 = this.cmbEL_ART4.GetItemText(this.cmbEL_ART4.SelectedItem);
            this.selectedValue5 = this.cmbEL_ART5.GetItemText(this.cmbEL_ART5.SelectedItem);

            // Unbinding first lets the rebuilt table be attached as a new DataSource.
            cmbEL_ART1.DataSource = null;

            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                System.Data.DataSet dataSet;
                System.Data.DataTable dataTable;
                // FillCmbMatArt takes the open connection object and a parent id, and returns a
                // data set and a target table through out parameters.
                FillCmbMatArt(conn, "-1", out dataSet, out dataTable);
                // Copies EA_ID and EA_DESC from every row of every table in the data set into one
                // flat table that is bound to the combo.
                foreach (System.Data.DataTable innerDataTable in dataSet.Tables)
                {
                    foreach (DataRow row in innerDataTable.Rows)
                    {
                        dataTable.Rows.Add(new object[] { row["EA_ID"].ToString(), row["EA_DESC"].ToString() });
                    }
                }

                cmbEL_ART1.ValueMember = dataTable.Columns["EA_ID"].ToString();
                cmbEL_ART1.DisplayMember = dataTable.Columns["EA_DESC"].ToString();
                cmbEL_ART1.DataSource = dataTable;

                int i = 0;
                // Matching uses ItemArray[1], the EA_DESC display text, not the id. The loop does
                // not stop at the first match, so with rows A, B, A and saved text "A" the
                // selected index ends up as 2.
                foreach (System.Data.DataRow row in dataTable.Rows)    // hack da se naloži pravilna vrednost
                {
                    if (row.ItemArray[1].ToString() == selectedValue1)
                        cmbEL_ART1.SelectedIndex = i;
                    i++;
                }
                conn.Dispose();
            }
        }

        /// <summary>
        /// Closing level one clears levels two to five. If a value is selected, level two is
        /// rebuilt from that value's children and then given back its earlier pick, selectedValue2,
        /// which was saved when level one opened.
        /// </summary>
        private void eL_ART1ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            cmbEL_ART2.DataSource = null;
            cmbEL_ART3.DataSource = null;
            cmbEL_ART4.DataSource = null;
            cmbEL_ART5.DataSource = null;

            if (cmbEL_ART1.SelectedValue != null)
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    System.Data.DataSet dataSet;
                    System.Data.DataTable dataTable;
                    FillCmbMatArt(conn, cmbEL_ART1.SelectedValue.ToString(), out dataSet, out dataTable);
                    // Adds an empty first row, so level two offers a blank choice at index 0. The
                    // DropDown handlers do not add this row, so the blank entry exists only right
                    // after the level above is closed.
                    dataTable.Rows.Add(new object[2]);
                    foreach (System.Data.DataTable innerDataTable in dataSet.Tables)
                    {
                        foreach (DataRow row in innerDataTable.Rows)
                        {
                            dataTable.Rows.Add(new object[] { row["EA_ID"].ToString(), row["EA_DESC"].ToString() });
                        }
                    }

                    cmbEL_ART2.ValueMember = dataTable.Columns["EA_ID"].ToString();
                    cmbEL_ART2.DisplayMember = dataTable.Columns["EA_DESC"].ToString();
                    cmbEL_ART2.DataSource = dataTable;

                    int i = 0;
                    foreach (System.Data.DataRow row in dataTable.Rows)    // hack da se naloži pravilna vrednost
                    {
                        if (row.ItemArray[1].ToString() == this.selectedValue2)
                            cmbEL_ART2.SelectedIndex = i;
                        i++;
                    }
                    // Exist3, Exist4 and Exist5 run in this order on the same connection, data
                    // set, table and counter, all passed by ref. After the loop above, i equals
                    // the number of rows in level two's list.
                    Exist3(conn, ref dataSet, ref dataTable, ref i);
                    Exist4(conn, ref dataSet, ref dataTable, ref i);
                    Exist5(conn, ref dataSet, ref dataTable, ref i);
                    conn.Dispose();
                }
            }
            else
                cmbEL_ART2.DataSource = null;
        }

        /// <summary>
        /// Reloads level two from the children of level one's current value, with no blank row, and
        /// selects the entry again by its saved text. Levels three to five have their text saved
        /// into fields for the later DropDownClosed handlers. If level one has no selection, level
        /// two is left unbound.
        /// </summary>
        private void eL_ART2ComboBox_DropDown(object sender, EventArgs e)
        {
            string selectedValueArt2 = this.cmbEL_ART2.GetItemText(this.cmbEL_ART2.SelectedItem);
            this.selectedValue3 = this.cmbEL_ART3.GetItemText(this.cmbEL_ART3.SelectedItem);
            this.selectedValue4 = this.cmbEL_ART4.GetItemText(this.cmbEL_ART4.SelectedItem);
            this.selectedValue5 = this.cmbEL_ART5.GetItemText(this.cmbEL_ART5.SelectedItem);
            cmbEL_ART2.DataSource = null;
            if (cmbEL_ART1.SelectedValue != null)
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    System.Data.DataSet dataSet;
                    System.Data.DataTable dataTable;
                    FillCmbMatArt(conn, cmbEL_ART1.SelectedValue.ToString(), out dataSet, out dataTable);
                    foreach (System.Data.DataTable innerDataTable in dataSet.Tables)
                    {
                        foreach (DataRow row in innerDataTable.Rows)
                        {
                            dataTable.Rows.Add(new object[] { row["EA_ID"].ToString(), row["EA_DESC"].ToString() });
                        }
                    }

                    cmbEL_ART2.ValueMember = dataTable.Columns["EA_ID"].ToString();
                    cmbEL_ART2.DisplayMember = dataTable.Columns["EA_DESC"].ToString();
                    cmbEL_ART2.DataSource = dataTable;

                    int i = 0;
                    foreach (System.Data.DataRow row in dataTable.Rows)    // hack da se naloži pravilna vrednost
                    {
                        if (row.ItemArray[1].ToString() == selectedValueArt2)
                            cmbEL_ART2.SelectedIndex = i;
                        i++;
                    }
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Closing level two clears only level three, rebuilds it from the children of level two's
        /// value with a leading blank row, and restores selectedValue3. Exist4 and Exist5 then get
        /// the counter left at level three's row count.
        /// </summary>
        private void eL_ART2ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            cmbEL_ART3.DataSource = null;

            if (cmbEL_ART2.SelectedValue != null)
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    System.Data.DataSet dataSet;
                    System.Data.DataTable dataTable;
                    FillCmbMatArt(conn, cmbEL_ART2.SelectedValue.ToString(), out dataSet, out dataTable);
                    dataTable.Rows.Add(new object[2]);
                    foreach (System.Data.DataTable innerDataTable in dataSet.Tables)
                    {
                        foreach (DataRow row in innerDataTable.Rows)
                        {
                            dataTable.Rows.Add(new object[] { row["EA_ID"].ToString(), row["EA_DESC"].ToString() });
                        }
                    }

                    cmbEL_ART3.ValueMember = dataTable.Columns["EA_ID"].ToString();
                    cmbEL_ART3.DisplayMember = dataTable.Columns["EA_DESC"].ToString();
                    cmbEL_ART3.DataSource = dataTable;

                    int i = 0;
                    foreach (System.Data.DataRow row in dataTable.Rows)    // hack da se naloži pravilna vrednost
                    {
                        if (row.ItemArray[1].ToString() == this.selectedValue3)
                            cmbEL_ART3.SelectedIndex = i;
                        i++;
                    }
                    Exist4(conn, ref dataSet, ref dataTable, ref i);
                    Exist5(conn, ref dataSet, ref dataTable, ref i);
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Same pattern one level lower: level three is reloaded from the children of level two's
        /// value, its text is restored, and levels four and five are saved into fields first.
        /// </summary>
        private void eL_ART3ComboBox_DropDown(object sender, EventArgs e)
        {
            string selectedValueArt3 = this.cmbEL_ART3.GetItemText(this.cmbEL_ART3.SelectedItem);
            this.selectedValue4 = this.cmbEL_ART4.GetItemText(this.cmbEL_ART4.SelectedItem);
            this.selectedValue5 = this.cmbEL_ART5.GetItemText(this.cmbEL_ART5.SelectedItem);

            cmbEL_ART3.DataSource = null;

            if (cmbEL_ART2.SelectedValue != null)
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    System.Data.DataSet dataSet;
                    System.Data.DataTable dataTable;
                    FillCmbMatArt(conn, cmbEL_ART2.SelectedValue.ToString(), out dataSet, out dataTable);
                    foreach (System.Data.DataTable innerDataTable in dataSet.Tables)
                    {
                        foreach (DataRow row in innerDataTable.Rows)
                        {
                            dataTable.Rows.Add(new object[] { row["EA_ID"].ToString(), row["EA_DESC"].ToString() });
                        }
                    }

                    cmbEL_ART3.ValueMember = dataTable.Columns["EA_ID"].ToString();
                    cmbEL_ART3.DisplayMember = dataTable.Columns["EA_DESC"].ToString();
                    cmbEL_ART3.DataSource = dataTable;

                    int i = 0;
                    foreach (System.Data.DataRow row in dataTable.Rows)    // hack da se naloži pravilna vrednost
                    {
                        if (row.ItemArray[1].ToString() == selectedValueArt3)
                            cmbEL_ART3.SelectedIndex = i;
                        i++;
                    }
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Closing level three rebuilds level four from the children of level three's value, with a
        /// leading blank row. Unlike the other close handlers, it restores no saved selection here.
        /// Exist4 and Exist5 each start with the counter at 0.
        /// </summary>
        private void eL_ART3ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            cmbEL_ART4.DataSource = null;

            if (cmbEL_ART3.SelectedValue != null)
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    System.Data.DataSet dataSet;
                    System.Data.DataTable dataTable;
                    FillCmbMatArt(conn, cmbEL_ART3.SelectedValue.ToString(), out dataSet, out dataTable);
                    dataTable.Rows.Add(new object[2]);
                    foreach (System.Data.DataTable innerDataTable in dataSet.Tables)
                    {
                        foreach (DataRow row in innerDataTable.Rows)
                        {
                            dataTable.Rows.Add(new object[] { row["EA_ID"].ToString(), row["EA_DESC"].ToString() });
                        }
                    }

                    cmbEL_ART4.ValueMember = dataTable.Columns["EA_ID"].ToString();
                    cmbEL_ART4.DisplayMember = dataTable.Columns["EA_DESC"].ToString();
                    cmbEL_ART4.DataSource = dataTable;

                    int i = 0;
                    Exist4(conn, ref dataSet, ref dataTable, ref i);
                    i = 0;
                    Exist5(conn, ref dataSet, ref dataTable, ref i);
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Reloads level four from the children of level three's value, with no blank row, and
        /// selects the entry again by its saved text. Level five's text is kept in selectedValue5
        /// first.
        /// </summary>
        private void eL_ART4ComboBox_DropDown(object sender, EventArgs e)
        {
            string selectedValueArt4 = this.cmbEL_ART4.GetItemText(this.cmbEL_ART4.SelectedItem);
            this.selectedValue5 = this.cmbEL_ART5.GetItemText(this.cmbEL_ART5.SelectedItem);

            cmbEL_ART4.DataSource = null;

            if (cmbEL_ART3.SelectedValue != null)
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    System.Data.DataSet dataSet;
                    System.Data.DataTable dataTable;
                    FillCmbMatArt(conn, cmbEL_ART3.SelectedValue.ToString(), out dataSet, out dataTable);
                    foreach (System.Data.DataTable innerDataTable in dataSet.Tables)
                    {
                        foreach (DataRow row in innerDataTable.Rows)
                        {
                            dataTable.Rows.Add(new object[] { row["EA_ID"].ToString(), row["EA_DESC"].ToString() });
                        }
                    }

                    cmbEL_ART4.ValueMember = dataTable.Columns["EA_ID"].ToString();
                    cmbEL_ART4.DisplayMember = dataTable.Columns["EA_DESC"].ToString();
                    cmbEL_ART4.DataSource = dataTable;

                    int i = 0;
                    foreach (System.Data.DataRow row in dataTable.Rows)    // hack da se naloži pravilna vrednost
                    {
                        if (row.ItemArray[1].ToString() == selectedValueArt4)
                            cmbEL_ART4.SelectedIndex = i;
                        i++;
                    }
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Closing level four rebuilds level five from the children of level four's value, with a
        /// leading blank row, and then calls only Exist5 with the counter at 0.
        /// </summary>
        private void eL_ART4ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            cmbEL_ART5.DataSource = null;

            if (cmbEL_ART4.SelectedValue != null)
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    System.Data.DataSet dataSet;
                    System.Data.DataTable dataTable;
                    FillCmbMatArt(conn, cmbEL_ART4.SelectedValue.ToString(), out dataSet, out dataTable);
                    dataTable.Rows.Add(new object[2]);
                    foreach (System.Data.DataTable innerDataTable in dataSet.Tables)
                    {
                        foreach (DataRow row in innerDataTable.Rows)
                        {
                            dataTable.Rows.Add(new object[] { row["EA_ID"].ToString(), row["EA_DESC"].ToString() });
                        }
                    }

                    cmbEL_ART5.ValueMember = dataTable.Columns["EA_ID"].ToString();
                    cmbEL_ART5.DisplayMember = dataTable.Columns["EA_DESC"].ToString();
                    cmbEL_ART5.DataSource = dataTable;

                    int i = 0;
                    Exist5(conn, ref dataSet, ref dataTable, ref i);

                    conn.Dispose();
                }
            }
        }

        #endregion Event Handling
    }
}
