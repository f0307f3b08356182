/*
 * Handles the copy, delete and rename buttons of the manager form, which moves records of one
 * chosen type from the remote database, shown in dgvRemote, into the local one, shown in dgvLocal.
 * comboBox1 holds the chosen ManagerTypes value as numeric text, and every method branches by
 * comparing it with each member's integer value as text. A copy either writes script entries to
 * the mds file or calls one ManagerHelper transfer per selected remote row, and then reloads the
 * local side through LoadLeftList, LoadLeftData or LoadMtsx. GetTableKey supplies the key column
 * name shared by copying and script deletion.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public partial class FormManager : Form
    {
        /// <summary>
        /// Runs the copy in a fixed order: licence check for MegaCode, reset of the shared transfer
        /// state, connection check, overwrite question, and then exactly one branch for ordinary
        /// tables, MegaCode files, images or user parameters. Every early return still passes
        /// through the finally block.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime d1, d2;
                int result;

                /**********************/
                // Preverjanje licence
                /**********************/
                if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MegaCode))
                {
                    // The current time comes from the internet rather than the local clock, so
                    // changing the machine clock does not move the licence check.
                    d1 = CopyProtection.GetInternetDateTime();
                    // The licence end date is compared with the internet time fetched just before
                    // it.
                    d2 = Global.CopyProtection.ValidDate;
                    // DateTime.Compare returns a negative number when the licence date is earlier
                    // than the internet time. Only that case blocks the copy, so a licence ending
                    // exactly now still passes.
                    result = DateTime.Compare(d2, d1);
                    if (result < 0)
                    {
                        // The click ends here, before the shared transfer state is reset or any
                        // question is asked.
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.ValidLicence", "Nimate veljavne licence. Kopiranje ni dovoljeno!"));
                        return;
                    }
                }

                // Shared transfer state is reset before every run. Cleared tables and both "apply
                // to all" answers from a previous click must not carry into this one.
                ManagerHelper.ClearAllTables();
                ManagerHelper.TransferAllYes = false;
                ManagerHelper.TransferAllNo = false;

                // For every type except MegaCode the remote connection must already be open.
                // MegaCode files are fetched by FTP and need no database connection, so they skip
                // this check.
                if (comboBox1.SelectedValue.ToString() != Convert.ToString((int)ManagerTypes.MegaCode) && RightConnect.State != ConnectionState.Open)
                    return;

                // CopyType stays None unless the data source box holds one of two specific host
                // values and the type is Materials or Elements. Only TransferMaterials and
                // TransferElements receive this value.
                CopyTypeMacFile CopyType = CopyTypeMacFile.None;
                if ((textDatasource.Text == "mtpro.vendor.example" || textDatasource.Text == "192.168.1.8") && (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials) || comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements)))
                    CopyType = CopyTypeMacFile.DownloadFromFtp;

                // result1 is the overwrite choice. MegaCode asks a Yes/No question. Images and the
                // show-unexisting mode assume Yes without asking. Every other type asks
                // Yes/No/Cancel, so only those types can be cancelled here.
                DialogResult result1;
                if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MegaCode))
                    result1 = MessageBoxes.ShowYesNo(LangSupp.Data.LoadString("Msg.OverwriteFiles", "Ali prepišem obstoječe datoteke?"), false);
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Images))
                    result1 = DialogResult.Yes;
                else if (chbShowUnexist.Checked)
                    result1 = DialogResult.Yes;
                else
                    result1 = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.OverwriteExistingData", "Ali prepišem obstoječe podatke?"));

                // Cancel, or any answer other than Yes or No, ends the click with nothing copied.
                // Yes and No are both passed on to the transfer helpers as the overwrite choice.
                if (result1 == DialogResult.Yes || result1 == DialogResult.No)
                {
                    // Script mode needs an mds file name. Without one the click ends before the
                    // wait cursor is set and before any row is touched.
                    if (chbCreateScript.Checked && String.IsNullOrEmpty(textMdsPath.Text))
                    {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterMdsFile", "Vnesite ime mds datoteke!"));
                        return;
                    }

                    // The wait cursor stays until the finally block restores it, whichever branch
                    // runs.
                    Cursor = Cursors.WaitCursor;

                    #region Prevzem podatkov
                    // result3 starts false. With no selected rows, or in script mode where no
                    // transfer runs, it stays false, and neither the reload nor the success
                    // message follows the loop.
                    bool result3 = false;
                    // This local named DialogResult hides the form's DialogResult property inside
                    // the method. It holds the supplier-data answer and is unrelated to how the
                    // form closes.
                    DialogResult DialogResult;

                    // Every type except MegaCode, Images and UserParameters goes through the
                    // per-row transfer loop, which picks a ManagerHelper call by type.
                    if (comboBox1.SelectedValue.ToString() != Convert.ToString((int)ManagerTypes.MegaCode) && comboBox1.SelectedValue.ToString() != Convert.ToString((int)ManagerTypes.Images) && comboBox1.SelectedValue.ToString() != Convert.ToString((int)ManagerTypes.UserParameters))
                    {
                        #region Materiali, elementi in ostale tabele
                        result3 = false;

                        // The bar's maximum equals the number of selected remote rows, and the
                        // loop adds one step per selected row. With 4 rows selected, the bar fills
                        // after the fourth row.
                        progressBar1.Visible = true;
                        progressBar1.Value = 0;
                        progressBar1.Step = 1;
                        progressBar1.Maximum = dgvRemote.SelectedRows.Count;

                        // No is the default answer. It reaches only TransferMaterials, which is
                        // the only transfer here that takes the supplier-data answer.
                        DialogResult = DialogResult.No;
                        // The supplier question applies only to plain Materials copies, with
                        // neither the supplier box nor the holes box ticked.
                        if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials) && chbDobavitelji.Checked == false && chbIzvrtine.Checked == false)
                        {
                            #region Prepisujemo material
                            // The show-unexisting mode copies supplier data without asking,
                            // matching how it skipped the overwrite question.
                            if (chbShowUnexist.Checked)
                                DialogResult = DialogResult.Yes;
                            else
                            {
                                // The default button is No, so pressing Enter declines copying
                                // supplier data.
                                DialogResult = MessageBox.Show(LangSupp.Data.LoadString("Msg.CopyMatSuppData", "Želite kopirati tudi podatke dobavitelja?"), LangSupp.Data.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                // The second warning appears only when the user chose to overwrite
                                // and declined supplier data. Answering No to it leaves the method
                                // before anything is copied.
                                if (result1 == DialogResult.Yes && DialogResult == DialogResult.No)
                                {
                                    DialogResult DialogResult2 = MessageBox.Show(LangSupp.Data.LoadString("Msg.ManagerCopyMatSupp", "V tem primeru bodo obstoječi podatki dobavitelja kopiranih materialov izbrisani. Želite nadaljevati?"), LangSupp.Data.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                    // Returning here leaves the wait cursor and the progress bar
                                    // to the finally block, and no row has been copied yet.
                                    if (DialogResult2 == DialogResult.No)
                                        return;
                                }
                            }
                            #endregion
                        }

                        // Pridobim ključ iz Grida
                        string Key = GetTableKey();

                        #region Iterator iz Grida
                        // All rows are walked and only the selected ones are acted on, so rows are
                        // handled in grid order rather than in the order they were selected.
                        foreach (DataGridViewRow dgvr in dgvRemote.Rows)
                        {
                            if (dgvr.Selected)
                            {
                                // Export datotek
                                if (chbCreateScript.Checked)
                                {
                                    // Rows with an empty key are not written to the script.
                                    if (!String.IsNullOrEmpty(dgvr.Cells[Key].Value.ToString()))
                                    {
                                        // Each selected row becomes its own Copy entry, with
                                        // Script.Write called once per row on the same mds path.
                                        Script.Data data = new Script.Data();
                                        // The combo value is the enum's numeric value as text.
                                        // Enum.Parse accepts that text and turns it back into the
                                        // ManagerTypes member.
                                        data.DataType = (ManagerTypes)Enum.Parse(typeof(ManagerTypes), comboBox1.SelectedValue.ToString(), true);
                                        data.Key = dgvr.Cells[Key].Value.ToString();
                                        data.ActionType = Script.ActionTypes.Copy;
                                        Script.Write(data, textMdsPath.Text);
                                    }
                                }
                                else
                                {
                                    // The four Materials branches split on the supplier and holes
                                    // boxes. With neither box ticked, TransferMaterials receives
                                    // the overwrite and supplier answers. With one box ticked,
                                    // TransferMaterialsSupplierHoles receives the box states.
                                    // Other types pass the row's key text, and Templates also send
                                    // the row's TPL_TYPE cell.
                                    if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials) && chbDobavitelji.Checked == false && chbIzvrtine.Checked == false)
                                        result3 = ManagerHelper.TransferMaterials(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), null, CopyType, result1, DialogResult);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials) && chbDobavitelji.Checked == true && chbIzvrtine.Checked == false)
                                        result3 = ManagerHelper.TransferMaterialsSupplierHoles(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), chbDobavitelji.Checked, chbIzvrtine.Checked, result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials) && chbDobavitelji.Checked == false && chbIzvrtine.Checked == true)
                                        result3 = ManagerHelper.TransferMaterialsSupplierHoles(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), chbDobavitelji.Checked, chbIzvrtine.Checked, result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials) && chbDobavitelji.Checked == true && chbIzvrtine.Checked == true)
                                    {
                                        // With both boxes ticked, supplier data and holes are
                                        // copied in two separate calls, each with one flag set.
                                        // result3 keeps only the outcome of the second call.
                                        result3 = ManagerHelper.TransferMaterialsSupplierHoles(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), true, false, result1);
                                        result3 = ManagerHelper.TransferMaterialsSupplierHoles(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), false, true, result1);
                                    }
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements))
                                        result3 = ManagerHelper.TransferElements(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), CopyType, result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.PostCodes))
                                        result3 = ManagerHelper.TransferTable(ManagerTypes.PostCodes, RightConnect.ConnectionString, Global.DB.ConnectionString, "POSTNUMBERS", "PN_POST", dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.CountryCodes))
                                        result3 = ManagerHelper.TransferTable(ManagerTypes.CountryCodes, RightConnect.ConnectionString, Global.DB.ConnectionString, "COUNTRYCODES", "CCD_COUNTRY_K", dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Costs))
                                        result3 = ManagerHelper.TransferTable(ManagerTypes.Costs, RightConnect.ConnectionString, Global.DB.ConnectionString, "COSTS", "COSTS_KEY", dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Units))
                                        result3 = ManagerHelper.TransferTable(ManagerTypes.Units, RightConnect.ConnectionString, Global.DB.ConnectionString, "UNITS", "UN_KEY", dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Currencies))
                                        result3 = ManagerHelper.TransferTable(ManagerTypes.Currencies, RightConnect.ConnectionString, Global.DB.ConnectionString, "CURRENCY", "CUR_KEY", dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Workers))
                                        result3 = ManagerHelper.TransferWorkers(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Customers))
                                        result3 = ManagerHelper.TransferCustomers(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Suppliers))
                                        result3 = ManagerHelper.TransferSuppliers(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Activities))
                                        result3 = ManagerHelper.TransferTable(ManagerTypes.Activities, RightConnect.ConnectionString, Global.DB.ConnectionString, "ACTIVITIES", "ACT_KEY", dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Orders))
                                        result3 = ManagerHelper.TransferOrders(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Projects))
                                        result3 = ManagerHelper.TransferProjects(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Templates))
                                        result3 = ManagerHelper.TransferTemplates(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), dgvr.Cells["TPL_TYPE"].Value.ToString(), result1);
                                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MatArts))
                                        result3 = ManagerHelper.TransferMatArts(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells[Key].Value.ToString(), result1);
                                }
                                // The step is taken for every selected row, in script mode too and
                                // whatever the transfer returned, so the bar counts rows handled,
                                // not rows copied.
                                progressBar1.Value += 1;
                            }
                        }
                        #endregion

                        // Cached material or element tables are cleared after the loop so later
                        // reads pick up the copied rows. This runs whether or not the copy
                        // succeeded.
                        if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials))
                            StoreDataTable.ClearDataTableMATKTMKM3();
                        else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements))
                            StoreDataTable.ClearDataTableElements();

                        // The left list reloads and the success message shows only when the last
                        // transfer returned true. result3 is overwritten on every row, so earlier
                        // results do not count.
                        if (result3)
                        {
                            // The local list is reloaded so the copied rows appear on the left
                            // side.
                            LoadLeftList();
                            // ClickLeftButton is set to true only on this success path of the
                            // ordinary-table copy.
                            ClickLeftButton = true;
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccesfullCopy", "Uspešno kopirano!"));
                        }
                        #endregion
                    }
                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MegaCode))
                    {
                        #region MegaCode kode
                        // The local folder and the FTP folder fall back to the configured path and
                        // address the first time. After that, the last folders used are kept.
                        if (String.IsNullOrEmpty(lastFolderMtsx)) lastFolderMtsx = Global.Params.MtsxPath;
                        if (String.IsNullOrEmpty(lastFolderFtpMtsx)) lastFolderFtpMtsx = ftpAddress;
                        // result2 starts false, so with no file selected no success message
                        // appears.
                        bool result2 = false;

                        // The progress bar is handed to TransferMtsx for each file. This branch
                        // neither resets nor shows the bar itself.
                        foreach (DataGridViewRow dgvr in dgvRemote.Rows)
                        {
                            // result2 holds only the outcome of the last selected file.
                            if (dgvr.Selected)
                                result2 = ManagerHelper.TransferMtsx(lastFolderMtsx, lastFolderFtpMtsx, Ftp.FtpUserName, Ftp.FtpPassword, dgvr.Cells["FILE_NAME"].Value.ToString(), progressBar1);
                        }

                        // The local file list reloads from the folder just used, even when every
                        // transfer failed.
                        LoadMtsx(lastFolderMtsx);

                        if (result2)
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccesfullCopy", "Uspešno kopirano!"));
                        #endregion
                    }
                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Images))
                    {
                        #region Slika iz Library
                        // With a transfer option ticked and a local image selected, every selected
                        // remote image is applied to every selected local image. Otherwise each
                        // remote image is copied on its own, and the local target is an empty
                        // string.
                        if ((chbBlob.Checked || chbName.Checked || chbFolder.Checked) && dgvLocal.SelectedRows.Count > 0)
                        {
                            // Every selected remote image is paired with every selected local
                            // image. With 3 remote and 2 local images selected, TransferImages
                            // runs 6 times.
                            foreach (DataGridViewRow dgvrRemote in dgvRemote.Rows)
                            {
                                if (dgvrRemote.Selected)
                                {
                                    foreach (DataGridViewRow dgvrLocal in dgvLocal.Rows)
                                    {
                                        // The return value of TransferImages is ignored. The three
                                        // box states say what to take over from the remote image,
                                        // and result1 is the overwrite choice.
                                        if (dgvrLocal.Selected)
                                            ManagerHelper.TransferImages(ManagerTypes.Images, RightConnect.ConnectionString, Global.DB.ConnectionString, dgvrRemote.Cells["IMG_ID"].Value.ToString(), dgvrLocal.Cells["IMG_ID"].Value.ToString(), chbBlob.Checked, chbName.Checked, chbFolder.Checked, result1);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a local target, each selected remote image is transferred
                            // once with an empty local id.
                            foreach (DataGridViewRow dgvr in dgvRemote.Rows)
                            {
                                if (dgvr.Selected)
                                    ManagerHelper.TransferImages(ManagerTypes.Images, RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells["IMG_ID"].Value.ToString(), "", chbBlob.Checked, chbName.Checked, chbFolder.Checked, result1);
                            }
                        }
                        // The success message for images is shown whatever the transfers returned.
                        LoadLeftList();
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccesfullCopy", "Uspešno kopirano!"));

                        #endregion
                    }
                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.UserParameters))
                    {
                        #region Nastavitve uporabniških parametrov

                        // The picture-only mode needs a local target. Without a local selection it
                        // falls back to copying whole remote parameters.
                        if (chbOnlyPicture.Checked && dgvLocal.SelectedRows.Count > 0)
                        {
                            progressBar1.Visible = true;
                            progressBar1.Value = 0;
                            progressBar1.Step = 1;
                            progressBar1.Maximum = dgvRemote.SelectedRows.Count;
                            foreach (DataGridViewRow dgvrRemote in dgvRemote.Rows)
                            {
                                if (dgvrRemote.Selected)
                                {
                                    foreach (DataGridViewRow dgvrLocal in dgvLocal.Rows)
                                    {
                                        if (dgvrLocal.Selected)
                                        {
                                            // chbOnlyPicture.Checked is always true in this
                                            // branch, and the local key names the parameter that
                                            // receives the picture.
                                            ManagerHelper.TransferUserParameters(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvrRemote.Cells["UP_KEY"].Value.ToString(), dgvrLocal.Cells["UP_KEY"].Value.ToString(), chbOnlyPicture.Checked, result1);

                                            // Each selected remote row is paired with every
                                            // selected local row, so the number of steps can
                                            // exceed the remote selection count. The maximum is
                                            // raised by one before each step that would pass it,
                                            // because a ProgressBar throws
                                            // ArgumentOutOfRangeException when Value goes above
                                            // Maximum. For example, 2 remote and 3 local
                                            // selections make 6 steps, and the maximum grows from
                                            // 2 to 6.
                                            if (progressBar1.Value >= progressBar1.Maximum)
                                                progressBar1.Maximum = progressBar1.Maximum + 1;
                                            progressBar1.Value += 1;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Here each selected remote row is exactly one step, so the maximum
                            // set below is never exceeded.
                            progressBar1.Visible = true;
                            progressBar1.Value = 0;
                            progressBar1.Step = 1;
                            // The maximum matches the remote selection, as in the ordinary-table
                            // branch.
                            progressBar1.Maximum = dgvRemote.SelectedRows.Count;
                            foreach (DataGridViewRow dgvr in dgvRemote.Rows)
                            {
                                if (dgvr.Selected)
                                {
                                    // An empty local key means the remote parameter is copied
                                    // under its own key.
                                    ManagerHelper.TransferUserParameters(RightConnect.ConnectionString, Global.DB.ConnectionString, dgvr.Cells["UP_KEY"].Value.ToString(), "", chbOnlyPicture.Checked, result1);
                                    // The transfer result is not checked. The step is taken after
                                    // every call.
                                    progressBar1.Value += 1;
                                }
                            }
                        }
                        // The reload and the success message below run whatever the transfers
                        // returned.
                        LoadLeftData(ManagerTypes.UserParameters, null, null, false);
                        // The user parameter table held in Global is rebuilt after copying, so the
                        // rest of the program sees the new parameters.
                        Global.MTproUserParamTable = ElvoRix.MTpro.UserParameters.Create();
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccesfullCopy", "Uspešno kopirano!"));

                        #endregion
                    }
                    #endregion
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException is caught. The finally block still restores the cursor and
                // hides the progress bar on any exit, including the early returns.
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                progressBar1.Visible = false;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Asks once for confirmation, and then either writes one Delete script entry per selected
        /// local row or deletes those rows directly by table and key column. The local list is
        /// reloaded afterwards in both modes.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletion acts on the local grid, not on the remote one.
            DialogResult Result = MessageBoxes.ShowDelete(null, null, null);

            // Any answer other than Yes ends the click with nothing changed and no reload.
            if (Result == DialogResult.Yes)
            {
                if (chbCreateScript.Checked)
                {
                    // In script mode the mds name is checked only after the user has confirmed the
                    // deletion.
                    if (String.IsNullOrEmpty(textMdsPath.Text))
                    {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterMdsPath", "Vnesite mds ime datoteke!"));
                        return;
                    }

                    string Key = GetTableKey();
                    foreach (DataGridViewRow dgvr in dgvLocal.Rows)
                    {
                        // In script mode the key column comes from GetTableKey. For Templates that
                        // is TPL_DESC, while direct deletion uses TPL_IDX.
                        if (dgvr.Selected && !String.IsNullOrEmpty(dgvr.Cells[Key].Value.ToString()))
                        {
                            // Delete entries carry the type and the key text, just as Copy entries
                            // do in btnLeft_Click.
                            Script.Data data = new Script.Data();
                            data.DataType = (ManagerTypes)Enum.Parse(typeof(ManagerTypes), comboBox1.SelectedValue.ToString(), true);
                            data.Key = dgvr.Cells[Key].Value.ToString();
                            data.ActionType = Script.ActionTypes.Delete;
                            Script.Write(data, textMdsPath.Text);
                        }
                    }
                }
                else
                {
                    // Images have no branch here, so deleting with Images selected removes nothing
                    // but still reloads the list.
                    foreach (DataGridViewRow dgvr in dgvLocal.Rows)
                    {
                        // This method has no try block, so an exception from ManagerHelper.Delete
                        // stops the loop at that row and skips the reload.
                        if (dgvr.Selected)
                        {
                            // Each selected row is deleted by its own call, naming the table, its
                            // key column and the row's key as text.
                            if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials))
                                ManagerHelper.Delete("MATERIALS", "MAT_KEY", dgvr.Cells["MAT_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements))
                                ManagerHelper.Delete("ELEMENTS", "EL_KEY", dgvr.Cells["EL_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.UserParameters))
                                ManagerHelper.Delete("USERPARAMETERS", "UP_KEY", dgvr.Cells["UP_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.PostCodes))
                                ManagerHelper.Delete("POSTNUMBERS", "PN_POST", dgvr.Cells["PN_POST"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.CountryCodes))
                                ManagerHelper.Delete("COUNTRYCODES", "CCD_COUNTRY_K", dgvr.Cells["CCD_COUNTRY_K"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Costs))
                                ManagerHelper.Delete("COSTS", "COSTS_KEY", dgvr.Cells["COSTS_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Units))
                                ManagerHelper.Delete("UNITS", "UN_KEY", dgvr.Cells["UN_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Currencies))
                                ManagerHelper.Delete("CURRENCY", "CUR_KEY", dgvr.Cells["CUR_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Workers))
                                ManagerHelper.Delete("WORKERS", "WORK_KEY", dgvr.Cells["WORK_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Customers))
                                ManagerHelper.Delete("CUSTOMERS", "CUST_KEY", dgvr.Cells["CUST_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Suppliers))
                                ManagerHelper.Delete("SUPPLIERS", "SUPP_KEY", dgvr.Cells["SUPP_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Activities))
                                ManagerHelper.Delete("ACTIVITIES", "ACT_KEY", dgvr.Cells["ACT_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Orders))
                                ManagerHelper.Delete("ORDERS", "OR_KEY", dgvr.Cells["OR_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Projects))
                                ManagerHelper.Delete("PROJECTS", "PR_KEY", dgvr.Cells["PR_KEY"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Templates))
                                ManagerHelper.Delete("TEMPLATES", "TPL_IDX", dgvr.Cells["TPL_IDX"].Value.ToString());
                            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MatArts))
                                ManagerHelper.Delete("MATART", "MA_ID", dgvr.Cells["MA_ID"].Value.ToString());
                        }
                    }
                }
                // The reload runs after script writing too, so the grid reflects the local
                // database in either mode.
                LoadLeftList();
            }
        }

        /// <summary>
        /// Returns the grid column that identifies a row for the selected type. It returns an empty
        /// string for types with no key column, such as Images and MegaCode.
        /// </summary>
        private string GetTableKey()
        {
            // Each comparison turns the enum member into its integer value as decimal text, which
            // is the form in which comboBox1 holds its value.
            if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials))
                return "MAT_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements))
                return "EL_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.UserParameters))
                return "UP_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.PostCodes))
                return "PN_POST";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.CountryCodes))
                return "CCD_COUNTRY_K";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Costs))
                return "COSTS_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Units))
                return "UN_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Currencies))
                return "CUR_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Workers))
                return "WORK_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Customers))
                return "CUST_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Suppliers))
                return "SUPP_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Activities))
                return "ACT_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Orders))
                return "OR_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Projects))
                return "PR_KEY";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Templates))
                return "TPL_DESC";
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MatArts))
                return "MA_ID";
            else
                return String.Empty;
        }

        /// <summary>
        /// Reloads the local grid for the selected type. MegaCode is not handled here; it reloads
        /// through LoadMtsx instead.
        /// </summary>
        private void LoadLeftList()
        {
            // Images is reloaded here even though GetTableKey has no key column for it. MegaCode
            // has no branch, so calling this with MegaCode selected leaves the grid unchanged.
            if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials))
                LoadLeftData(ManagerTypes.Materials, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements))
                LoadLeftData(ManagerTypes.Elements, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.UserParameters))
                LoadLeftData(ManagerTypes.UserParameters, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.PostCodes))
                LoadLeftData(ManagerTypes.PostCodes, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.CountryCodes))
                LoadLeftData(ManagerTypes.CountryCodes, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Costs))
                LoadLeftData(ManagerTypes.Costs, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Units))
                LoadLeftData(ManagerTypes.Units, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Currencies))
                LoadLeftData(ManagerTypes.Currencies, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Workers))
                LoadLeftData(ManagerTypes.Workers, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Customers))
                LoadLeftData(ManagerTypes.Customers, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Suppliers))
                LoadLeftData(ManagerTypes.Suppliers, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Activities))
                LoadLeftData(ManagerTypes.Activities, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Orders))
                LoadLeftData(ManagerTypes.Orders, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Projects))
                LoadLeftData(ManagerTypes.Projects, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Images))
                LoadLeftData(ManagerTypes.Images, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Templates))
                LoadLeftData(ManagerTypes.Templates, null, null, false);
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MatArts))
                LoadLeftData(ManagerTypes.MatArts, null, null, false);
        }

        /// <summary>
        /// Replaces one description value with another, either directly in the database or as a
        /// script entry. Both values are trimmed, and neither may be empty.
        /// </summary>
        private void btnRename_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimming makes a value of only spaces count as empty. Focus then moves to the
                // box that must be filled.
                if (String.IsNullOrEmpty(textOldDesc.Text.Trim()))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterDescription", "Vnesite vrednost opisa!"));
                    textOldDesc.Focus();
                    return;
                }
                // The new description is checked only after the old one has passed.
                if (String.IsNullOrEmpty(textNewDesc.Text.Trim()))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterDescription", "Vnesite vrednost opisa!"));
                    textNewDesc.Focus();
                    return;
                }
                // Script mode records the pair of descriptions for the whole type rather than any
                // row key, so no row needs to be selected.
                if (chbCreateScript.Checked)
                {
                    if (String.IsNullOrEmpty(textMdsPath.Text))
                    {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterMdsPath", "Vnesite mds ime datoteke!"));
                        return;
                    }

                    // The same trimmed values used for the check are written, so surrounding
                    // spaces never reach the script.
                    Script.Data data = new Script.Data();
                    data.DataType = (ManagerTypes)Enum.Parse(typeof(ManagerTypes), comboBox1.SelectedValue.ToString(), true);
                    data.CurrentDescription = textOldDesc.Text.Trim();
                    data.NewDescription = textNewDesc.Text.Trim();
                    data.ActionType = Script.ActionTypes.Rename;
                    Script.Write(data, textMdsPath.Text);
                }
                else
                {
                    // Direct renaming covers only Materials and Elements. For other types nothing
                    // changes, yet the completion message still shows.
                    if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials))
                        ManagerHelper.UpdateDesc("MATERIALS", "MAT_DESC", textOldDesc.Text.Trim(), textNewDesc.Text.Trim());
                    else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements))
                        ManagerHelper.UpdateDesc("ELEMENTS", "EL_DESC", textOldDesc.Text.Trim(), textNewDesc.Text.Trim());

                    // Only the direct mode reloads the local list, because only that mode can
                    // change local rows.
                    LoadLeftList();
                }
                // This message is shown after both script writing and direct renaming.
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.RenameEnd", "Preimenovanje je končano."));
            }
            catch (SystemException ex)
            {
                // Errors from script writing and from database updates both land here, and the
                // completion message is skipped.
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
