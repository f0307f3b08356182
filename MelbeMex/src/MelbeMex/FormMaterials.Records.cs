/*
 * Handles the record-level actions of the materials form: switching tabs, creating, renaming,
 * saving and deleting material rows, and picking images and macro files. SaveData is the hub, and
 * btnSave.Enabled is its unsaved-changes flag. Edit handlers enable the button. SaveData writes
 * the bound MATERIALS row through the table adapter, then the related tables, then refreshes the
 * shared StoreDataTable cache, and finally disables the button. Most tab switches call
 * SaveData(false), which commits pending edits without a prompt, while OK calls SaveData(true),
 * which asks first. Renaming and deleting a key write to the database directly, then reload the
 * materials list and move the binding source to the affected key.
 */
namespace MelbeMex
{
    #region Used Namespace

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;



    using VelraLin;
    using VelraLin.LanguageSupport;


    #endregion

    public partial class FormMaterials : Form
    {
        /// <summary>
        /// The tab control 1_ selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the selection tab, a save is attempted only when the key box holds non-blank
            // text. The other tabs save unconditionally before they refresh.
            if (this.tabControlMaterials.SelectedTab == this.tabPageIzbor)
            {
                if ((!string.IsNullOrEmpty(this.textMAT_KEY.Text.Trim())))
                {
                    bool end;
                    // Saves without a prompt. The end flag is ignored because a tab change cannot
                    // be undone from here.
                    this.SaveData(false, out end);
                }
            }
            else if (this.tabControlMaterials.SelectedTab == this.tabPageOsnPodatki)
            {
                bool end;
                this.SaveData(false, out end);
                // Runs the position-changed handler directly with null arguments, so whatever it
                // refreshes for the current row runs again after the save.
                this.mATERIALSBindingSource_PositionChanged(null, null);
            }
            else if (this.tabControlMaterials.SelectedTab == this.tabPageDobCene)
            {
                bool end;
                this.SaveData(false, out end);
                this.mATSUPPBindingSource_PositionChanged(null, null);
                // Disabled after the refresh, so the tab opens with nothing marked as unsaved,
                // whatever the handler above did to the button.
                this.btnSave.Enabled = false;
            }
            else if (this.tabControlMaterials.SelectedTab == this.tabPageNadmere)
            {
                bool end;
                this.SaveData(false, out end);
                this.FillAdditionData();

                this.RefreshMatContiMatDescription();
                // The image is cleared first. A PNG preview is loaded only for paths ending in
                // mtsx, and any other path is drawn by pictureBox1_Paint instead.
                this.pictureBox1.Image = null;

                // The case-insensitive suffix test means "PART.MTSX" and "part.mtsx" both take the
                // PNG route.
                if (this.textMAT_MAC.Text.ToLower().EndsWith("mtsx"))
                {
                    MaterialsHelper.pictureBoxPaintPng(this.textMAT_MAC, this.pictureBox1);
                }
            }
            else if (this.tabControlMaterials.SelectedTab == this.tabPageIzvrtine)
            {
                bool end;
                this.SaveData(false, out end);
                // The flag is set the first time this tab opens and is never reset here.
                if (!this.holesTabOpened)
                {
                    this.holesTabOpened = true;
                }

                // Builds one list entry per DrillTypes member from the member's
                // DescriptionExAttribute text and the member itself. Every member must carry that
                // attribute: otherwise the as-cast yields null, reading Description throws, and
                // the tab handler stops before the combo is filled.
                List<ar<string, Enum>> drillTypesList = 
                    Enum.GetValues(typeof(DrillTypes))
                        .Cast<Enum>()
                        .Select(
                            value =>
                            new ar<string, Enum>(
                                (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionExAttribute))
                                 as DescriptionExAttribute).Description, value)).ToList();

                // Reorders the list by position, so at least 18 members are needed. Trace with
                // original entries o0, o1 and so on: RemoveRange drops o14 and o15. Insert puts
                // o16 at index 6, and RemoveAt(15) removes its old copy. Insert(8) then puts o17
                // at index 8, and RemoveAt(16) removes its old copy. Result: o0–o5, o16, o6, o17,
                // o7–o13, o18 onward.
                drillTypesList.RemoveRange(14, 2);
                drillTypesList.Insert(6, drillTypesList[14]);
                drillTypesList.RemoveAt(15);

                drillTypesList.Insert(8, drillTypesList[15]);
                drillTypesList.RemoveAt(16);

                // The data source is set before the member names, and the whole list is rebuilt on
                // every visit to this tab.
                this.cmbMatDrill.DataSource = drillTypesList;

                // Both member names are looked up by string through data binding, so they must
                // match the entries' property names exactly, including the lower-case "value".
                this.cmbMatDrill.DisplayMember = "Description";
                this.cmbMatDrill.ValueMember = "value";

                // With no current row (an empty list), the method returns here and the combo stays
                // filled, but no hole data is loaded.
                DataRowView currRow = (DataRowView)this.mATERIALSBindingSource.Current;
                if (currRow == null)
                {
                    return;
                }

                if (currRow["MAT_DRILL"].ToString() != string.Empty)
                {
                    // The stored text goes through MtConvert.StrToInt and is cast to DrillTypes,
                    // so SelectedValue compares against the enum values held in the list. For
                    // example, "5" selects the entry whose enum value is 5.
                    this.cmbMatDrill.SelectedValue = (DrillTypes)Convert.ToInt32(MtConvert.StrToInt(currRow["MAT_DRILL"].ToString()));
                }
                else
                {
                    // An empty string matches no entry, so an empty MAT_DRILL leaves no drill type
                    // selected.
                    this.cmbMatDrill.SelectedValue = string.Empty;
                }

                this.LoadIzvrtine();

                // The unit "CON" swaps the drill-type label and combo for panelCON and fills its
                // grid. The visibility is only set here, not reset for other units.
                if (this.cmbMAT_W_UN.SelectedValue != null && this.cmbMAT_W_UN.SelectedValue.ToString() == "CON")
                {
                    this.panelCON.Visible = true;
                    this.lblVrstaIzvrtine.Visible = !this.panelCON.Visible;
                    this.cmbMatDrill.Visible = !this.panelCON.Visible;
                    this.FilldgvCON();
                }
            }
            else if (this.tabControlMaterials.SelectedTab == this.tabPageActivities)
            {
                bool end;
                this.SaveData(false, out end);
                // Disabled after the save, so the activities tab starts without pending changes.
                this.btnSaveMatAct.Enabled = false;
            }

            // Delete is available only on the selection tab and the basic-data tab. Every other
            // tab disables it.
            if (this.tabControlMaterials.SelectedTab == this.tabPageIzbor ||
                this.tabControlMaterials.SelectedTab == this.tabPageOsnPodatki)
            {
                this.btnDelete.Enabled = true;
            }
            else
            {
                this.btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// The lookup materials.
        /// </summary>
        /// <param name="matKey">
        /// The mat key.
        /// </param>
        /// <returns>
        /// The lookup materials.
        /// </returns>
        private string LookupMaterials(string matKey)
        {
            // The key is placed in CellValue2.Value2 while the lookup dialog is open and reset to
            // empty afterwards, whatever the dialog returned.
            CellValue2.Value2 = matKey;
            string result = string.Empty;
            using (var f = new FormLookup(LookupTypes.LookupMaterials))
            {
                f.LookUpSettings = "EEM_MAT_KEY";
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Only a confirmed pick marks the form as changed.
                    result = f.KeyValue;
                    this.btnSave.Enabled = true;
                }
                else
                {
                    // On any other result the original key comes back unchanged and btnSave keeps
                    // its state.
                    result = matKey;
                }
            }

            CellValue2.Value2 = string.Empty;

            return result;
        }

        /// <summary>
        /// The set image.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        /// <param name="dataRow">
        /// The data row.
        /// </param>
        private void SetImage(DataGridViewCellValueEventArgs e, DataRow[] dataRow)
        {
            // An empty match array leaves e.Value untouched. Otherwise the second column of the
            // first matching row must hold the image bytes.
            if (dataRow.Length > 0)
            {
                var b = (byte[])dataRow[0][1];
                var ms = new MemoryStream(b);
                if (ms != null)
                {
                    Image img = Image.FromStream(ms);
                    if (img != null)
                    {
                        // The row is set 66 pixels high, and the image is scaled to 3 pixels
                        // narrower than the IMG_BLOB column and 63 high, so it fits inside the
                        // cell.
                        DataGridViewRow row = this.ucLookup1.dataGridView1.Rows[e.RowIndex];
                        row.Height = 66;
                        e.Value = img.Resize(ucLookup1.dataGridView1.Columns["IMG_BLOB"].Width - 3, 63);
                    }
                }
            }
        }

        /// <summary>
        /// The btn open picture_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnOpenPicture_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView currRow = (DataRowView)this.mATERIALSBindingSource.Current;
                if (currRow == null)
                {
                    return;
                }

                // The dialog is told which material it is editing through MatKey before it is
                // shown.
                using (FormImages f = new FormImages())
                {

                    f.MatKey = currRow["MAT_KEY"].ToString();

                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // A confirmed dialog with ImgId 0 changes nothing. A non-zero id is
                        // written to MAT_IMAGE_ID and marks the record unsaved.
                        if (f.ImgId != 0)
                        {
                            currRow["MAT_IMAGE_ID"] = f.ImgId;
                            this.Picture.Image = f.Picture.Image;
                            this.btnSave.Enabled = true;
                        }
                    }
                    else
                    {
                        // Any result other than OK reloads the picture for the key through
                        // MATERIALS.GetImage, discarding whatever the dialog displayed.
                        this.Picture.Image = MATERIALS.GetImage(currRow["MAT_KEY"].ToString());
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The btn delete picture_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnDeletePicture_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView currRow = (DataRowView)this.mATERIALSBindingSource.Current;
                if (currRow == null)
                {
                    return;
                }

                // Only the bound row's reference is cleared. The database sees the change when
                // SaveData next writes MATERIALS.
                currRow["MAT_IMAGE_ID"] = DBNull.Value;
                this.Picture.Image = null;
                this.btnSave.Enabled = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The set picture.
        /// </summary>
        /// <param name="file">
        /// The file.
        /// </param>
        /// <param name="textBox">
        /// The text box.
        /// </param>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <param name="X">
        /// The x.
        /// </param>
        /// <param name="Y">
        /// The y.
        /// </param>
        private void SetPicture(string file, TextBoxButton textBox, Point point, int X, int Y)
        {
            // Drop hit test against the text box rectangle, edges included. Example: point
            // (10,20), width 100, height 20 accepts X 10–110 and Y 20–40.
            if (X >= point.X && X <= point.X + textBox.Width && Y >= point.Y && Y <= point.Y + textBox.Height)
            {
                // Any extension containing "mtsx" is accepted and everything else is ignored
                // silently.
                if (!Path.GetExtension(file).ToLower().Contains("mtsx"))
                {
                    return;
                }

                // The path is stored relative to Global.Params.MtsxPath rather than as an absolute
                // file name.
                textBox.Text = MaterialsHelper.GetRelativePath(Global.Params.MtsxPath, file);
                this.btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// The set picture izvrtine mat mac.
        /// </summary>
        /// <param name="file">
        /// The file.
        /// </param>
        /// <param name="textBox">
        /// The text box.
        /// </param>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <param name="X">
        /// The x.
        /// </param>
        /// <param name="Y">
        /// The y.
        /// </param>
        private void SetPictureIzvrtineMatMac(string file, TextBoxButton textBox, Point point, int X, int Y)
        {
            // Same inclusive rectangle test as SetPicture, applied to the drop position.
            if (X >= point.X && X <= point.X + textBox.Width && Y >= point.Y && Y <= point.Y + textBox.Height)
            {
                // Accepts any extension whose lower-case form contains "mac".
                if (!Path.GetExtension(file).ToLower().Contains("mac"))
                {
                    return;
                }

                // The target box gets the path relative to Global.Params.MacPath.
                // SetPicturePathMatMac then writes the same relative path into textMAT_MAC and the
                // bound row.
                textBox.Text = MaterialsHelper.GetRelativePath(Global.Params.MacPath, file);
                this.SetPicturePathMatMac(file);
            }
        }

        /// <summary>
        /// The set picture path mat mac.
        /// </summary>
        /// <param name="file">
        /// The file.
        /// </param>
        private void SetPicturePathMatMac(string file)
        {
            // The extension check is repeated because this method can also be called on its own
            // with any file.
            if (!Path.GetExtension(file).ToLower().Contains("mac"))
            {
                return;
            }

            // The text box is updated even when there is no current row. The row and the unsaved
            // flag are set only when one exists.
            this.textMAT_MAC.Text = MaterialsHelper.GetRelativePath(Global.Params.MacPath, file);
            DataRowView currRow = (DataRowView)this.mATERIALSBindingSource.Current;
            if (currRow == null)
            {
                return;
            }

            // Written straight into the row as well as the box, so the value survives even if the
            // box is not bound to MAT_MAC.
            currRow["MAT_MAC"] = this.textMAT_MAC.Text;

            this.btnSave.Enabled = true;
        }

        /// <summary>
        /// The picture box 1_ paint.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // This Event Procedure handles a Paint Event.
            if (!this.textMAT_MAC.Text.ToLower().EndsWith("mtsx"))
            {
                // For mtsx paths the preview is a loaded PNG image, so custom drawing runs only
                // for other paths.
                MaterialsHelper.pictureBoxPaint(sender, e, this.textMAT_MAC);
            }
        }

        /// <summary>
        /// The text mat mac click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void textMAT_MAC_Click(object sender, EventArgs e)
        {
            // Any path ending in "x" takes the GetPathMstx picker, otherwise GetPath. Both receive
            // btnSave along with the text box.
            if (this.textMAT_MAC.Text.ToLower().EndsWith("x"))
            {
                MaterialsHelper.GetPathMstx(this.textMAT_MAC, this.btnSave);
            }
            else
            {
                MaterialsHelper.GetPath(this.textMAT_MAC, this.btnSave);
            }
            
            // Same preview refresh as in the tab handler: clear, then load a PNG only for mtsx
            // paths.
            this.pictureBox1.Image = null;

            if (this.textMAT_MAC.Text.ToLower().EndsWith("mtsx"))
            {
                MaterialsHelper.pictureBoxPaintPng(this.textMAT_MAC, this.pictureBox1);
            }
        }

        /// <summary>
        /// The text mac text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void textMAT_MAC_TextChanged(object sender, EventArgs e)
        {
            // Invalidate queues a Paint, so the custom drawing follows every text change.
            this.pictureBox1.Invalidate();
        }

        /// <summary>
        /// The btn cancel_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Disabling first means a later SaveData treats the record as clean. CancelEdit then
            // drops the pending edit on the current materials row only.
            this.btnSave.Enabled = false;
            this.mATERIALSBindingSource.CancelEdit();
        }

        /// <summary>
        /// The btn ok_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                bool end;
                // With the prompt, end becomes true on Cancel or on a failed save, and the form
                // then stays open.
                this.SaveData(true, out end);
                if (!end)
                {
                    // In copy mode the caller receives key, description and second key. In
                    // selection mode it receives only the key. Otherwise the form just closes
                    // without setting a result.
                    if (this.showCopyMaterial)
                    {
                        this.SelectedMatKey = this.textMAT_KEY.Text;
                        this.SelectedMatDesc = this.textMAT_DESC.Text;
                        this.SelectedMatKey2 = this.textMAT_KEY2.Text;
                        this.DialogResult = DialogResult.OK;
                    }
                    else if (this.showDialogMaterial)
                    {
                        this.SelectedMatKey = this.textMAT_KEY.Text;
                        this.DialogResult = DialogResult.OK;
                    }

                    this.Close();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The btn new_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            this.NewRecord();
        }

        /// <summary>
        /// The new record.
        /// </summary>
        private void NewRecord()
        {
            // The proposed code pre-fills the input box, and maxLen caps the input at the MAT_KEY
            // column length.
            var newCode = CopyMaterials.GetRaldalorMaterialCode();
            var maxLen = TABLE.GetMaxFieldLenInTable("MATERIALS", "MAT_KEY");
            DialogResult dr = VelraLin.InputBox.Show(this, LangSupp.Data.LoadString("Msg.MatKey", "Šifra materiala"),
                                                          LangSupp.Data.LoadString(
                                                              "Msg.MatInput", "Vnesite šifro materiala"), ref newCode,
                                                          false, maxLen);
            if (dr == DialogResult.OK)
            {
                try
                {
                    // Keys are forced to upper case before any check, so "ab1" is validated and
                    // stored as "AB1".
                    newCode = newCode.ToUpper();
                    if (!Data.IllegalCharacters(newCode)) // Preverja da niso ČŠĆŽ
                    {
                        // Invalid input restarts the whole New flow with a fresh prompt. The loop
                        // ends only when the user enters a valid, unused key or cancels.
                        btnNew_Click(null, null);
                        return;
                    }

                    string desc = string.Empty;

                    // A duplicate key shows the existing record's description, filled through the
                    // ref argument, and then prompts again.
                    if (Data.RecordExists("MATERIALS", "MAT_KEY", newCode, "MAT_DESC", ref desc))
                    {
                        MessageBoxes.ShowInfo(string.Format(
                            LangSupp.Data.LoadString("Msg.ExistRecordWithDescription", "Zapis s šifro: {0} opis: {1} že obstaja v bazi!"),
                            newCode, desc));
                        btnNew_Click(null, null);
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    var newRow = this.dataSet1.MATERIALS.NewMATERIALSRow();
                    newRow.MAT_KEY = newCode;

                    // Each of the five category values comes from the Name of the selected tab
                    // page in the matching ucLookup1 tab control, parsed with MtConvert.StrToInt.
                    newRow.MAT_ART1 = MtConvert.StrToInt(ucLookup1.tabControlFirst.SelectedTab.Name);
                    newRow.MAT_ART2 = MtConvert.StrToInt(ucLookup1.tabControlSecond.SelectedTab.Name);
                    newRow.MAT_ART3 = MtConvert.StrToInt(ucLookup1.tabControlThird.SelectedTab.Name);
                    newRow.MAT_ART4 = MtConvert.StrToInt(ucLookup1.tabControlFour.SelectedTab.Name);
                    newRow.MAT_ART5 = MtConvert.StrToInt(ucLookup1.tabControlFive.SelectedTab.Name);

                    // The row is added to the in-memory table first. SaveData(true) only acts if
                    // other edits were pending and asks about them.
                    dataSet1.MATERIALS.Rows.Add(newRow);
                    bool end;
                    this.SaveData(true, out end);
                    // Selecting tab index 1 raises the tab handler above, which saves again and
                    // refreshes for the current row.
                    this.tabControlMaterials.SelectedIndex = 1;
                    this.textMAT_DESC.Focus();
                    this.Validate();
                    this.mATERIALSBindingSource.EndEdit();
                    // This Update writes the new row. The materials list is then reloaded and
                    // rebound, because LoadMaterials refills the table.
                    this.mATERIALSTableAdapter.Update(dataSet1.MATERIALS);
                    this.LoadMaterials();

                    this.ReadStockQtyToMaterialTable();
                    this.mATERIALSBindingSource.DataSource = this.dataSet1.MATERIALS;
                    this.ucLookup1.dataGridView1.DataSource = this.mATERIALSBindingSource;

                    this.mATERIALSBindingNavigator.BindingSource = this.mATERIALSBindingSource;
                    // Find locates the new code in the reloaded data so the form lands on the
                    // record just created.
                    this.mATERIALSBindingSource.Position = this.mATERIALSBindingSource.Find("MAT_KEY", newCode);
                    this.FillAdditionData();
                    Cursor.Current = Cursors.Default;
                }
                catch (SystemException ex)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// The mat key text box_ button_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void mAT_KEYTextBox_Button_Click(object sender, EventArgs e)
        {
            DataRowView currRow = (DataRowView)this.mATERIALSBindingSource.Current;
            if (currRow == null)
            {
                return;
            }

            // Both values start as the current key, so the input box opens pre-filled with it and
            // oldValue keeps it for comparison.
            string oldValue = currRow["MAT_KEY"].ToString();
            var newValue = currRow["MAT_KEY"].ToString();

            var maxLen = TABLE.GetMaxFieldLenInTable("MATERIALS", "MAT_KEY");
            DialogResult dr = VelraLin.InputBox.Show(this, LangSupp.Data.LoadString("Msg.MatKey", "Šifra materiala"),
                                                          LangSupp.Data.LoadString(
                                                              "Msg.MatInput", "Vnesite vrednost materiala"),
                                                          ref newValue, false, maxLen);

            // Cancel leaves everything as it was. Every other result falls through to validation.
            if (dr == DialogResult.Cancel)
            {
                return;
            }

            if (!Data.IllegalCharacters(newValue)) // Preverja da niso ČŠĆŽ
            {
                // Invalid characters restart the rename with a fresh prompt, again pre-filled with
                // the current key.
                mAT_KEYTextBox_Button_Click(null, null);
                return;
            }

            string desc = string.Empty;

            // A key that already exists is refused, with its description shown, before anything is
            // changed.
            if (Data.RecordExists("MATERIALS", "MAT_KEY", newValue, "MAT_DESC", ref desc))
            {
                MessageBoxes.ShowInfo(string.Format(
                    LangSupp.Data.LoadString(
                        "Msg.ExistRecordWithDescription", "Zapis s šifro: {0} opis: {1} že obstaja v bazi!"), newValue,
                    desc));
                mAT_KEYTextBox_Button_Click(null, null);
                return;
            }

            if (dr == DialogResult.OK)
            {
                try
                {
                    // Renaming only happens while the key box holds text. The old key is read from
                    // it before it is overwritten.
                    if (!string.IsNullOrEmpty(this.textMAT_KEY.Text))
                    {
                        string oldKey = this.textMAT_KEY.Text;

                        Cursor.Current = Cursors.WaitCursor;

                        this.textMAT_KEY.Text = newValue.ToUpper();

                        // Keys starting with KA, EG or FU and containing exactly two underscores
                        // have their middle segment swapped in three descriptions. Example:
                        // "KA_18_W" to "KA_25_W" turns every "18" in them into "25".
                        if (oldValue.StartsWith("KA") || oldValue.StartsWith("EG") || oldValue.StartsWith("FU"))
                        {
                            if (oldValue.Split('_').Length - 1 == 2)
                            {
                                string oldFormat = oldValue.Split('_')[1].ToString();
                                // If the new key has no underscore, indexing [1] throws. The catch
                                // below then shows the error, and nothing past this point runs.
                                string newFormat = newValue.Split('_')[1].ToString();

                                this.textMAT_DESC.Text = currRow["MAT_DESC"].ToString().Replace(oldFormat, newFormat);
                                this.textMAT_DESCS.Text = currRow["MAT_DESCS"].ToString().Replace(oldFormat, newFormat);
                                this.textMAT_DECORE.Text = currRow["MAT_DECORE"].ToString().Replace(oldFormat, newFormat);
                            }
                        }

                        // The row is written under the new key before RenameRelatedTable moves
                        // dependent tables from the old key to the upper-cased new one.
                        this.Validate();
                        this.mATERIALSBindingSource.EndEdit();
                        this.mATERIALSTableAdapter.Update(dataSet1.MATERIALS);
                        this.RenameRelatedTable(oldKey, newValue.ToUpper());
                        this.LoadMaterials();

                        this.mATERIALSBindingSource.DataSource = this.dataSet1.MATERIALS;
                        this.ucLookup1.dataGridView1.DataSource = this.mATERIALSBindingSource;

                        this.mATERIALSBindingNavigator.BindingSource = this.mATERIALSBindingSource;
                        // After the reload the binding source is moved to the renamed record, and
                        // the grid scrolls so that row is the first one shown.
                        this.mATERIALSBindingSource.Position = this.mATERIALSBindingSource.Find("MAT_KEY", newValue.ToUpper());
                        this.ucLookup1.dataGridView1.FirstDisplayedScrollingRowIndex = this.mATERIALSBindingSource.Position;
                        Cursor.Current = Cursors.Default;
                    }
                }
                catch (SystemException ex)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// The btn save_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.SaveRecord();
        }

        /// <summary>
        /// The save record.
        /// </summary>
        private void SaveRecord()
        {
            try
            {
                bool end;
                this.SaveData(false, out end);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The save all record.
        /// </summary>
        /// <param name="ShowMessage">
        /// The show message.
        /// </param>
        /// <param name="End">
        /// The end.
        /// </param>
        private void SaveData(bool ShowMessage, out bool End)
        {
            // End is true when the user picks Cancel in the prompt or the save fails, and callers
            // use it to stay on the form. Nothing is saved unless btnSave is enabled, which serves as the
            // dirty flag.
            End = false;

            // With btnSave disabled there is nothing to save: End stays false and the method does
            // nothing.
            if (this.btnSave.Enabled)
            {
                bool saveData = false;

                if (ShowMessage)
                {
                    // The prompt offers Yes, No and Cancel. Yes saves, No discards, and Cancel
                    // leaves edits pending and sets End.
                    DialogResult res = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged",
                                                                                             "Podatek je spremenjen. Ali želite shraniti spremembe?"));

                    if (res == DialogResult.Yes)
                    {
                        saveData = true;
                    }
                    else if (res == DialogResult.Cancel)
                    {
                        End = true;
                        return;
                    }
                    else if (res == DialogResult.No)
                    {
                        // No discards pending edits on the materials and MATKTMKM3 binding sources
                        // only, then falls through to the flag reset.
                        this.mATERIALSBindingSource.CancelEdit();
                        this.mATKTMKM3BindingSource.CancelEdit();
                    }
                }
                else
                {
                    saveData = true;
                }

                if (saveData)
                {
                    try
                    {
                        // A drill type of 12 needs the inner grid to validate before anything is
                        // written. If the check fails, the method sets End and returns early, skipping the
                        // btnSave reset at the end, so the pending changes stay marked as unsaved.
                        if (this.cmbMatDrill.SelectedValue is Enum && Convert.ToInt32(this.cmbMatDrill.SelectedValue) == 12)
                        {
                           if(!this.CheckdgvNotranjost()) { End = true; return; }
                        }

                        this.Validate();
                        // With no current row, the method returns after Validate without writing
                        // anything and without resetting btnSave.
                        DataRowView currRow = (DataRowView)this.mATERIALSBindingSource.Current;
                        if (currRow == null)
                        {
                            return;
                        }

                        // MAT_FACT is copied from the box only when the box has text, so clearing
                        // the box leaves the stored value as it was.
                        if (!string.IsNullOrEmpty(this.textMAT_FACT.Text))
                        {
                            currRow["MAT_FACT"] = this.textMAT_FACT.Text;
                        }

                        // EndEdit must come first so the pending row edit is in the table before
                        // SaveAdditionalData and the adapter Update write it.
                        this.mATERIALSBindingSource.EndEdit();
                        this.SaveAdditionalData();
                        this.mATERIALSTableAdapter.Update(this.dataSet1.MATERIALS);

                        // These writes run after MATERIALS is updated, so a newly added key
                        // already exists when memo, holes, supplier and continuation data are
                        // written for it.
                        this.SaveAdditionalData1();
                        this.SaveMAtKtMkm3();
                        this.SaveIzvrtine();
                        this.SaveMatSupp();
                        this.SaveMatConti();

                        // After the writes, the form's additional data is refilled from the saved
                        // state.
                        this.FillAdditionData();

                        // When a cloud path is configured, the saved material is also written to
                        // an XML file named after its key, in a Materials subfolder of that path.
                        if (!string.IsNullOrEmpty(Global.Params.CloudPath))
                        {
                            Material mat = new Material(currRow["MAT_KEY"].ToString());
                            XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.CloudPath, "Materials", mat.Key + ".xml"), mat);
                        }
                        
                        // The shared cache is rebuilt from the form's table, so other users of
                        // StoreDataTable.dtMATERIALS see the saved values.
                        StoreDataTable.dtMATERIALS.Clear();
                        StoreDataTable.dtMATERIALS.Merge(this.dataSet1.MATERIALS);

                        if (this.listBoxSlidingDoorSprem != null)
                        {
                            this.listBoxSlidingDoorSprem.Hide();
                        }
                    }
                    catch (SystemException ex)
                    {
                        // On failure the error is shown and End is set. Returning here keeps
                        // btnSave enabled, so the changes stay marked as unsaved.
                        MessageBoxes.ShowErrorException(ex);
                        End = true;
                        return;
                    }
                }

                // This runs whatever the user answered except Cancel, including No, so a second call
                // does nothing until an edit enables the button again.
                this.btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// The save additional data 1.
        /// </summary>
        private void SaveAdditionalData1()
        {
            // Without a current row, or with an empty key, the memo is not written.
            DataRowView currRow = (DataRowView)this.mATERIALSBindingSource.Current;
            if (currRow == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(currRow["MAT_KEY"].ToString()))
            {
                CollectionParametersSql par = new CollectionParametersSql();
                // The memo text is stored as UTF-8 bytes in a binary parameter sized 2,000,000.
                var bt = System.Text.Encoding.UTF8.GetBytes(textMAT_MEMO.Text);
                par.Add(new ParametriSql("MAT_MEMO", FirebirdSql.Data.FirebirdClient.FbDbType.Binary, 2000000, bt));
                string matKey = currRow["MAT_KEY"].ToString();
                par.Add(new ParametriSql("MAT_KEY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, matKey.Length, matKey));
                // The update is keyed on MAT_KEY with parameters, so it touches every MATERIALS
                // row holding that key.
                SqlFunc.ExecuteCmdSql("UPDATE MATERIALS " + " SET MAT_MEMO = @MAT_MEMO " + " WHERE MAT_KEY = @MAT_KEY", par, false);

                // The cached memo table is patched in place only if it has a MAT_ID column. The
                // filter quotes the id as a string, and AcceptChanges keeps the patched row from
                // showing as modified.
                if (StoreDataTable.dtMatMemo.Columns.Contains("MAT_ID"))
                {
                    var foundRow = StoreDataTable.dtMatMemo.Select("MAT_ID= '" + currRow["MAT_ID"].ToString() + "'").FirstOrDefault();
                    if (foundRow != null)
                    {
                        foundRow["MAT_MEMO"] = bt;
                    }
                    StoreDataTable.dtMatMemo.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// The btn delete_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.DeleteRecord();
            // The position handler runs after the delete so the form reflects whichever row is now
            // current.
            this.mATERIALSBindingSource_PositionChanged(null, null);
        }

        /// <summary>
        /// The delete record.
        /// </summary>
        private void DeleteRecord()
        {
            try
            {
                DataRowView currRow = (DataRowView)this.mATERIALSBindingSource.Current;
                if (currRow == null)
                {
                    return;
                }

                // Nothing happens unless the user confirms with Yes.
                DialogResult res = MessageBoxes.ShowDelete(null, this.Text, currRow["MAT_KEY"] + " - " + currRow["MAT_DESC"]);
                if (res == DialogResult.Yes)
                {
                    string mat = string.Empty;
                    string orderNo = string.Empty;
                    // A material that appears on document lines cannot be deleted. The message
                    // names the document and its number, filled through the ref arguments.
                    if (MATERIALDOCLINE.MaterialExists(currRow["MAT_KEY"].ToString(), ref mat, ref orderNo))
                    {
                        MessageBoxes.ShowInfo(string.Format(LangSupp.Data.LoadString("Msg.MaterialExistNotPossibleDelete", "Material: {0} obstaja v: {1} št.: {2}. Zato brisanje ni mogoče!"), currRow["MAT_KEY"], mat, orderNo));
                        return;
                    }

                    // ali je uporabljen v materialih - nadaljevalnih
                    bool deleteNewRec = false;
                    var orderNumbers = new List<string>();
                    string message;
                    // If other materials use this key as a continuation material, the user must
                    // confirm. Answering Yes also deletes those MATCONTI rows after the material
                    // is removed.
                    if (MATCONTI.MaterialExists(currRow["MAT_KEY"].ToString(), ref orderNumbers))
                    {
                        message = string.Format(
                            LangSupp.Data.LoadString(
                                "Msg.MaterialDeleteFromMatConti", 
                                "Material: {0} se uporablja kot nadaljevalni material: {1}Če ga boste izbrisali, se bo izbrisal tudi iz nadaljevalnih materialov. Ali želite nadaljevati?"),
                            currRow["MAT_KEY"] + " " + currRow["MAT_DESC"], string.Join(" ", orderNumbers.ToArray()));
                        
                        var res1 = VellavikDialog.ShowDelete(message, LangSupp.Data.LoadString("Msg.Question", "Vprašanje"));
                        if (res1 == DialogResult.No)
                        {
                            return;
                        }

                        deleteNewRec = true;
                    }

                    var changeMatKey = true;
                    var substMatKeyOld = string.Empty;
                    var substMatKeyNew = string.Empty;
                    // Use in other tables needs a Yes, then a lookup for a substitute key.
                    if (!string.IsNullOrEmpty(currRow["MAT_KEY"].ToString()) && MaterialsHelper.MaterialExistInDatabase(currRow["MAT_KEY"].ToString()))
                    {
                        message = string.Format(LangSupp.Data.LoadString("Msg.MaterialExistInOtherTables", "Material {0}, ki ga brišete obstaja še v elementih, ponudbah, pozicijah... Ali želite nadaljevati?"),
                                                currRow["MAT_KEY"] + " - " + currRow["MAT_DESC"]);
                        if (MessageBoxes.ShowYesNo(message, false) == DialogResult.Yes)
                        {
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SelectOtherMaterials", "Izberite nadomestni material."));

                            using (var f = new FormLookup(LookupTypes.LookupMaterials))
                            {
                                f.TitleCaption = LangSupp.Data.LoadString("FormLookup.CustomText", "Poiščite nadomestno šifro za") + " " + currRow["MAT_KEY"];
                                // OK renames the references to the substitute, and deletion
                                // proceeds only if RenameRelatedTable returns true. Cancel still
                                // deletes, with no substitute. Any other result keeps the record.
                                f.ShowDialog();
                                if (f.DialogResult == DialogResult.OK)
                                {
                                    substMatKeyOld = currRow["MAT_KEY"].ToString();
                                    substMatKeyNew = f.KeyValue;
                                    changeMatKey = this.RenameRelatedTable(currRow["MAT_KEY"].ToString(), f.KeyValue);
                                }
                                else if (f.DialogResult == DialogResult.Cancel)
                                {
                                    changeMatKey = true;
                                }
                                else
                                {
                                    changeMatKey = false;
                                }
                            }
                        }
                        else
                        {
                            // Answering No to the other-tables question blocks the delete.
                            changeMatKey = false;
                        }
                    }

                    if (changeMatKey)
                    {
                        // The key is copied into message because the current row is removed on the
                        // next line and can no longer be read.
                        message = currRow["MAT_KEY"].ToString();
                        
                        // The row is removed through the navigator's binding source, and the
                        // adapter Update then deletes it from the database.
                        this.mATERIALSBindingNavigator.BindingSource.RemoveCurrent();
                        this.Validate();
                        this.mATERIALSBindingSource.EndEdit();
                        this.mATERIALSTableAdapter.Update(this.dataSet1.MATERIALS);
                        if (deleteNewRec)
                        {
                            var parConti = new CollectionParametersSql();
                            // Continuation rows that point at the deleted key are removed, the
                            // table is refilled, and a copy replaces the shared cache.
                            parConti.Add(new ParametriSql("MC_MAT_KC", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, message.Length, message));
                            SqlFunc.ExecuteCmdSql("DELETE FROM MATCONTI WHERE MC_MAT_KC = @MC_MAT_KC", parConti, false);
                            this.mATCONTITableAdapter.FillByMatContiMaterials(this.dataSet1.MATCONTI);
                            StoreDataTable.dtMATCONTI = this.dataSet1.MATCONTI.Copy();
                        }

                        var parIntl = new CollectionParametersSql();
                        parIntl.Add(new ParametriSql("MI_MAT_KEY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, message.Length, message));
                        // Rows in MATERIALSINTL for the key are always removed once the material
                        // is deleted.
                        SqlFunc.ExecuteCmdSql("DELETE FROM MATERIALSINTL WHERE MI_MAT_KEY  = @MI_MAT_KEY", parIntl, false);

                        // The supplier table is refilled, and its shared cache is replaced by a
                        // copy.
                        this.mATSUPPTableAdapter.FillBySupplier(this.dataSet1.MATSUPP);
                        StoreDataTable.dtMATSUPP = this.dataSet1.MATSUPP.Copy();

                        // A substitution record from old to new key is written only when the user
                        // picked a substitute.
                        if (!string.IsNullOrEmpty(substMatKeyNew))
                        {
                            MATERIALSUBST.Insert(substMatKeyOld, substMatKeyNew);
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
        /// The materials data grid view doble click.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        public void mATERIALSDataGridViewDobleClick(DataGridViewCellEventArgs e)
        {
            // A null argument or a click on the row-header column (index -1) is ignored.
            if (e == null)
            {
                return;
            }

            if (e.ColumnIndex == -1)
            {
                return;
            }

            try
            {
                if (e != null)
                {
                    // A double-click on the stock quantity column opens the stock card for the
                    // current cell's row, using that row's MAT_KEY and MAT_DESC.
                    if (this.ucLookup1.dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY")
                    {
                        if (this.ucLookup1.dataGridView1.CurrentCell != null)
                        {
                            var form = new FormMatStockCard(this.ucLookup1.dataGridView1.Rows[this.ucLookup1.dataGridView1.CurrentCell.RowIndex].Cells["MAT_KEY"].Value.ToString(),
                                                            this.ucLookup1.dataGridView1.Rows[this.ucLookup1.dataGridView1.CurrentCell.RowIndex].Cells["MAT_DESC"].Value.ToString());
                            form.ShowDialog();
                        }
                    }
                    else
                    {
                        // Double-clicking any other column switches to tab index 1, which runs the
                        // tab handler and its save.
                        this.tabControlMaterials.SelectedIndex = 1;
                    }
                }
                else
                {
                    this.tabControlMaterials.SelectedIndex = 1;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The mat w un combo box_ drop down closed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void mAT_W_UNComboBox_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                // The labels are reset to bare currency first, and then extended with units
                // wherever a unit is selected.
                SetControlsVisibleEnabled();
                this.lblmAT_W_UNDesc.Text = string.Empty;
                this.lblMS_PRICE_DISC_WUDesc.Text = this.settingsCompany.CompCurrency;
                this.lblMS_PRICE_WUDesc.Text = this.settingsCompany.CompCurrency;
                this.lblCenaDelaDesc.Text = this.settingsCompany.CompCurrency;
                this.lblMS_PRICE_CALC_WU_DESC.Text = this.settingsCompany.CompCurrency;

                if (this.cmbMAT_W_UN.SelectedValue != null)
                {
                    if (this.cmbMAT_W_UN.SelectedValue != null)
                    {
                        // The unit description comes from UNITS.GetDescription for the selected
                        // unit code.
                        this.lblmAT_W_UNDesc.Text = UNITS.GetDescription(this.cmbMAT_W_UN.SelectedValue.ToString());
                    }

                    if (this.cmbMAT_W_UN.SelectedValue != null)
                    {
                        this.lblTezaDelEn.Text = "kg / " + this.cmbMAT_W_UN.SelectedValue;
                    }

                    if (this.cmbMS_O_UN.SelectedValue != null)
                    {
                        // Price labels read as currency per unit. For example, currency "EUR" and
                        // unit "m2" give "EUR / m2".
                        this.lblMS_PRICE_DISC_Desc.Text = this.settingsCompany.CompCurrency + " / " + this.cmbMS_O_UN.SelectedValue;
                    }

                    if (this.cmbMAT_W_UN.SelectedValue != null)
                    {
                        this.lblMS_PRICE_DISC_WUDesc.Text = this.settingsCompany.CompCurrency + " / " + this.cmbMAT_W_UN.SelectedValue;
                    }

                    if (this.cmbMAT_W_UN.SelectedValue != null)
                    {
                        this.lblMS_PRICE_WUDesc.Text = this.settingsCompany.CompCurrency + " / " + this.cmbMAT_W_UN.SelectedValue;
                    }

                    if (this.cmbMS_O_UN.SelectedValue != null)
                    {
                        this.lblMS_PRICE_Desc.Text = this.settingsCompany.CompCurrency + " / " + this.cmbMS_O_UN.SelectedValue;
                    }

                    if (this.cmbMAT_W_UN.SelectedValue != null)
                    {
                        this.lblCenaDelaDesc.Text = this.settingsCompany.CompCurrency + " / " + this.cmbMAT_W_UN.SelectedValue;
                    }

                    if (this.cmbMAT_W_UN.SelectedValue != null)
                    {
                        // The conversion-factor label first shows the W unit alone, and is
                        // overwritten with "W unit / O unit" when an O unit is also selected.
                        this.lblFaktorPretvorbe.Text = this.cmbMAT_W_UN.SelectedValue.ToString();
                    }

                    if (this.cmbMAT_O_UN.SelectedValue != null)
                    {
                        this.lblFaktorPretvorbe.Text = this.cmbMAT_W_UN.SelectedValue + " / " + this.cmbMAT_O_UN.SelectedValue;
                    }

                    if (this.cmbMS_O_UN.SelectedValue != null)
                    {
                        this.lblMS_PRICE_CALC_DESC.Text = this.settingsCompany.CompCurrency + " / " + this.cmbMS_O_UN.SelectedValue;
                    }

                    if (this.cmbMAT_W_UN.SelectedValue != null)
                    {
                        this.lblMS_PRICE_CALC_WU_DESC.Text = this.settingsCompany.CompCurrency + " / " + this.cmbMAT_W_UN.SelectedValue;
                    }
                }
                else
                {
                    // With no W unit, every price label falls back to the bare currency, the
                    // weight label to "kg", and the unit description stays empty.
                    this.lblTezaDelEn.Text = "kg";
                    this.lblMS_PRICE_DISC_Desc.Text = this.settingsCompany.CompCurrency;
                    this.lblMS_PRICE_DISC_WUDesc.Text = this.settingsCompany.CompCurrency;
                    this.lblMS_PRICE_WUDesc.Text = this.settingsCompany.CompCurrency;
                    this.lblMS_PRICE_Desc.Text = this.settingsCompany.CompCurrency;
                    this.lblCenaDelaDesc.Text = this.settingsCompany.CompCurrency;
                    this.lblMS_PRICE_CALC_DESC.Text = this.settingsCompany.CompCurrency;
                    this.lblMS_PRICE_CALC_WU_DESC.Text = this.settingsCompany.CompCurrency;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
