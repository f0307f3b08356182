/*
 * Handles the copy step of a two-grid manager form, where the left grid holds records from the
 * open database and the right side is a second Firebird database or an FTP folder of MTsx files.
 * The copy button checks preconditions, asks whether to overwrite, and then sends each selected
 * left row to a ManagerHelper transfer routine chosen by the value in comboBox1. Afterwards it
 * reloads the right grid through LoadRightData or LoadFtpMtsx. Both grids' formatting handlers
 * hide the ".mtsx" suffix in displayed text. Helper methods download a preview picture from FTP
 * into a DataRow and highlight grid rows whose file name has no extension.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public partial class FormManager : Form
    {



        //*********************************  METODE ***************************************
        #region Metode
        /// <summary>
        /// Funkcija iz FTP strežnika prenese datoteko in njeno sliko zapiše v vrstico tabele.
        /// </summary>
        /// <param name="fileNameFullPath">Polna pot do datoteke (d:\picture\pot\file.png)</param>
        /// <param name="datarow">Vrstica, v katero se zapiše slika datoteke.</param>
        private void DownLoadPictureFromFtp(string fileNameFullPath, DataRow datarow)
        {


            // The file is downloaded into the user's temp folder under its own file name, so two
            // sources with the same name share one temp path; the finally block deletes it
            // afterwards.
            string destinationFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(fileNameFullPath));
            try
            {
                // A failed download is reported by the catch below, but the finally block still
                // runs and only converts the file if it exists on disk with a supported extension.
                Ftp.DownloadFile(fileNameFullPath, destinationFile, null, true);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // The extension is compared in lower case, so "LOGO.PNG" is treated like
                // "logo.png". Any extension other than .png or .wmf leaves datarow unchanged, and
                // the temp file is only deleted.
                if (Path.GetExtension(destinationFile).ToLower() == ".png" && File.Exists(destinationFile))
                {
                    // The bytes are read into memory first, so the image is decoded from a
                    // MemoryStream rather than from the file. This leaves the temp file free to be
                    // deleted at the end of the method.
                    byte[] Picture = File.ReadAllBytes(destinationFile);
                    using (MemoryStream stream = new MemoryStream(Picture, 0, Picture.Length))
                    {
                        // The picture is scaled to the FILE_PICTURE column width minus 3 pixels
                        // and to a height of 63 pixels passed through Global.DpiRecalc, so it fits
                        // the remote grid's picture cell. ImageConverter turns the result into a
                        // byte array, which is stored in column index 1 of the row.
                        var img = System.Drawing.Image.FromStream(stream);
                        var converter = new System.Drawing.ImageConverter();
                        datarow[1] = converter.ConvertTo(
                            VelraLin.ImageExtension.Resize(img, dgvRemote.Columns["FILE_PICTURE"].Width - 3, Global.DpiRecalc(63)),
                            Type.GetType("System.Byte[]"));
                    }
                }
                else if (Path.GetExtension(destinationFile).ToLower() == ".wmf")
                {
                    // The metafile is opened with FromFile inside a using block, so the file
                    // handle is released before the delete below. Its DPI-adjusted copy is stored
                    // as bytes in column 1, the same column the PNG branch writes.
                    using (var img = System.Drawing.Image.FromFile(destinationFile))
                    {
                        var converter = new System.Drawing.ImageConverter();
                        datarow[1] = converter.ConvertTo(
                            VelraLin.ImageExtension.GetDPIresizedWmf(img),
                            Type.GetType("System.Byte[]"));
                    }
                }
                // Cleanup runs whether or not the download or conversion succeeded, so no temp
                // copy is left behind when a file exists.
                if (File.Exists(destinationFile))
                {
                    File.Delete(destinationFile);
                }
            }
        }

        /// <summary>
        /// Funkcija pobarva vrstice v bledo rumeno, ki imajo manjkajočo končnico.
        /// </summary>
        /// <param name="dgv">(DataGrid) Tabela vpisanih datotek.</param>
        private void SetLightYellowRows(VellavikGridView dgv)
        {
            // rownum counts in step with the foreach, so dgv.Rows[rownum] is the same row as row.
            // Example: a row with FILE_NAME "panel" is painted light yellow, while "panel.mtsx"
            // and an empty name are skipped.
            int rownum = 0;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Empty names are skipped so that blank rows are not flagged as missing an
                // extension.
                if (!string.IsNullOrEmpty(dgv.Rows[rownum].Cells["FILE_NAME"].Value.ToString()))
                {
                    if (string.IsNullOrEmpty(Path.GetExtension(dgv.Rows[rownum].Cells["FILE_NAME"].Value.ToString())))
                    {
                        // The selection colour is set to the same light yellow so the highlight
                        // stays visible when the row is selected. Rows that do not match are not
                        // reset here.
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;
                        row.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightYellow;
                    }
                }
                rownum++;
            }
        }
        #endregion

        #region Dogodki
        /// <summary>
        /// Changes only the displayed text. The bound value keeps its ".mtsx" suffix, so code
        /// reading Cells[...].Value still sees the full file name.
        /// </summary>
        private void dgvLocal_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Clearing NullValue makes cells without a value draw nothing instead of the column's
            // default null placeholder.
            e.CellStyle.NullValue = null;
            // A byte array's ToString() returns its type name "System.Byte[]", so this check
            // leaves picture cells alone and rewrites only text values.
            if ((e.Value != null) && (!string.IsNullOrEmpty(e.Value.ToString())) && (e.Value.ToString() != "System.Byte[]"))
            {
                // Replace removes every occurrence, not just a trailing one. For example,
                // "door.mtsx" is shown as "door".
                e.Value = e.Value.ToString().Replace(".mtsx", "");
            }
        }

        /// <summary>
        /// Same display rule as the left grid, applied to the right grid so file names look alike
        /// on both sides.
        /// </summary>
        private void dgvRemote_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            e.CellStyle.NullValue = null;
            if ((e.Value != null) && (!string.IsNullOrEmpty(e.Value.ToString())) && (e.Value.ToString() != "System.Byte[]"))
            {
                e.Value = e.Value.ToString().Replace(".mtsx", "");
            }
        }

        /// <summary>
        /// Odpri pogovorno okno za izbiro izvorne podatkovne baze.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textDatabase_Button_Click(object sender, EventArgs e)
        {
            // Builds a file dialog filtered to *.fdb files. Its title and filter text come from
            // the language resources, with the given strings as fallbacks.
            using (OpenFileDialog dlg = FileFolderDialog.OpenFileDialog(LangSupp.Data.LoadString("FormConnect.Database", "Pot do FDB datoteke"),
                                                                    LangSupp.Data.LoadString("FormConnect.FdbFiles", "fdb datoteke") + " (*.fdb)|*.fdb",
                                                                    null))
            {
                // When a path is already entered, the dialog starts in that file's folder instead
                // of the default location.
                if (!string.IsNullOrEmpty(textDatabase.Text))
                {
                    dlg.InitialDirectory = Path.GetDirectoryName(textDatabase.Text);
                }
                // The text box changes only when the user confirms with OK. Cancelling keeps the
                // previous path.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    textDatabase.Text = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// Prekopira izbrane zapise iz leve v desno podatkovno bazo oziroma izbrane MTsx datoteke na FTP strežnik.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRight_Click(object sender, EventArgs e)
        {
            // Any early return inside this try still passes through the finally block, so the
            // cursor and progress bar are always reset.
            try
            {
                #region Preverjanja
                // CopyToRight acts as the gatekeeper. When it returns false, nothing is cleared,
                // connected or copied.
                if (!CopyToRight())
                {
                    return;
                }
                //***** Preverjanje, če je ciljni tabeli potrebno dodati FTP naslov.
                CopyTypeMacFile copyType = CopyTypeMacFile.None;
                // FTP upload of material and element files is enabled only when the data source
                // text equals one fixed host and the selected type is Materials or Elements. In
                // every other case copyType stays None. comboBox1.SelectedValue must hold the
                // enum's integer value, because every type check compares its string form to the
                // enum cast to int.
                if ((textDatasource.Text == "192.168.1.8")
                    && (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Materials).ToString() || comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Elements).ToString()))
                {
                    copyType = CopyTypeMacFile.UploadToFtp;
                }
                //****** Izprazni tabele Materiali, Elementi in Datoteke.
                ManagerHelper.ClearAllTables();
                // Every type except MtsxManager writes to the right database. If it is not open,
                // the connect button handler is invoked once, and the copy is abandoned if the
                // connection is still not open.
                if (comboBox1.SelectedValue.ToString() != ((int)ManagerTypes.MtsxManager).ToString())
                {
                    if (RightConnect.State != ConnectionState.Open)
                    {
                        btnConnect_Click(null, null);
                    }
                    if (RightConnect.State != ConnectionState.Open)
                    {
                        return;
                    }
                }
                // The overwrite answer is passed to the transfer helpers. MtsxManager asks Yes/No,
                // InflationRates is fixed to Yes without asking, and every other type asks
                // Yes/No/Cancel.
                DialogResult answer;
                if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.MtsxManager).ToString())
                {
                    answer = MessageBoxes.ShowYesNo(LangSupp.Data.LoadString("Msg.OverwriteFiles", "Ali prepišem obstoječe datoteke?"), false);
                }
                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.InflationRates).ToString())
                {
                    answer = DialogResult.Yes;
                }
                else
                {
                    answer = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.OverwriteExistingData", "Ali prepišem obstoječe podatke?"));
                }
                #endregion

                // Both Yes and No go ahead with the copy and are only passed on as the overwrite
                // choice. Cancel, or closing the box, skips all copying.
                if ((answer == DialogResult.Yes) || (answer == DialogResult.No))
                {
                    #region If Materiali ali Elementi ali Datoteke ali Tabele ali Orders ali Projects
                    if (comboBox1.SelectedValue.ToString() != ((int)ManagerTypes.UserParameters).ToString() && comboBox1.SelectedValue.ToString() != ((int)ManagerTypes.MtsxManager).ToString())
                    {
                        // The wait cursor is set only in this branch, but the finally block resets
                        // the cursor for every path.
                        this.Cursor = Cursors.WaitCursor;
                        bool allDone = false;
                        progressBar1.Visible = true;
                        progressBar1.Value = 0;
                        progressBar1.Step = 1;
                        // Maximum equals the number of selected rows, and Value grows by one per
                        // selected row, so the bar ends exactly full.
                        progressBar1.Maximum = dgvLocal.SelectedRows.Count;
                        // Rows are visited in grid order, not selection order. Each selected row
                        // is copied from the left connection string to the right one, keyed by the
                        // type's key column.
                        foreach (DataGridViewRow row in dgvLocal.Rows)
                        {
                            if (row.Selected)
                            {
                                if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Materials).ToString())
                                {
                                    // Materials is the only call that also receives copyType, a
                                    // null argument and a fixed DialogResult.No. Elements receives
                                    // copyType as well.
                                    allDone = ManagerHelper.TransferMaterials(Global.DB.ConnectionString, RightConnect.ConnectionString, row.Cells["MAT_KEY"].Value.ToString(), null, copyType, answer, DialogResult.No);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Elements).ToString())
                                {
                                    allDone = ManagerHelper.TransferElements(Global.DB.ConnectionString, RightConnect.ConnectionString, row.Cells["EL_KEY"].Value.ToString(), copyType, answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.PostCodes).ToString())
                                {
                                    // Plain lookup tables use the generic TransferTable with the
                                    // table name, its key column and the row's key value.
                                    allDone = ManagerHelper.TransferTable(ManagerTypes.PostCodes, Global.DB.ConnectionString, RightConnect.ConnectionString, "POSTNUMBERS", "PN_POST", row.Cells["PN_POST"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.CountryCodes).ToString())
                                {
                                    allDone = ManagerHelper.TransferTable(ManagerTypes.CountryCodes, Global.DB.ConnectionString, RightConnect.ConnectionString, "COUNTRYCODES", "CCD_COUNTRY_K", row.Cells["CCD_COUNTRY_K"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Costs).ToString())
                                {
                                    allDone = ManagerHelper.TransferTable(ManagerTypes.Costs, Global.DB.ConnectionString, RightConnect.ConnectionString, "COSTS", "COSTS_KEY", row.Cells["COSTS_KEY"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Units).ToString())
                                {
                                    allDone = ManagerHelper.TransferTable(ManagerTypes.Units, Global.DB.ConnectionString, RightConnect.ConnectionString, "UNITS", "UN_KEY", row.Cells["UN_KEY"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Currencies).ToString())
                                {
                                    allDone = ManagerHelper.TransferTable(ManagerTypes.Currencies, Global.DB.ConnectionString, RightConnect.ConnectionString, "CURRENCY", "CUR_KEY", row.Cells["CUR_KEY"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Workers).ToString())
                                {
                                    allDone = ManagerHelper.TransferWorkers(Global.DB.ConnectionString, RightConnect.ConnectionString, row.Cells["WORK_KEY"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Customers).ToString())
                                {
                                    allDone = ManagerHelper.TransferCustomers(Global.DB.ConnectionString, RightConnect.ConnectionString, row.Cells["CUST_KEY"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Suppliers).ToString())
                                {
                                    allDone = ManagerHelper.TransferSuppliers(Global.DB.ConnectionString, RightConnect.ConnectionString, row.Cells["SUPP_KEY"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Activities).ToString())
                                {
                                    allDone = ManagerHelper.TransferTable(ManagerTypes.Activities, Global.DB.ConnectionString, RightConnect.ConnectionString, "ACTIVITIES", "ACT_KEY", row.Cells["ACT_KEY"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Orders).ToString())
                                {
                                    allDone = ManagerHelper.TransferOrders(Global.DB.ConnectionString, RightConnect.ConnectionString, row.Cells["OR_KEY"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Projects).ToString())
                                {
                                    allDone = ManagerHelper.TransferProjects(Global.DB.ConnectionString, RightConnect.ConnectionString, row.Cells["PR_KEY"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Templates).ToString())
                                {
                                    // Templates are identified by a pair of values, description
                                    // and type, instead of a single key column.
                                    allDone = ManagerHelper.TransferTemplates(Global.DB.ConnectionString, RightConnect.ConnectionString, row.Cells["TPL_DESC"].Value.ToString(), row.Cells["TPL_TYPE"].Value.ToString(), answer);
                                }
                                else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.MatArts).ToString())
                                {
                                    allDone = ManagerHelper.TransferMatArts(Global.DB.ConnectionString, RightConnect.ConnectionString, row.Cells["MA_ID"].Value.ToString(), answer);
                                }
                                // The bar advances once per selected row, whatever the transfer
                                // returned.
                                progressBar1.Value += 1;
                            }
                        }
                        // allDone is overwritten on every row, so only the last selected row's
                        // transfer decides whether the grid is reloaded and the success message is
                        // shown.
                        if (allDone)
                        {
                            if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Materials).ToString())
                            {
                                // Materials, Elements, Units and Projects pass the chbShowUnexist
                                // state to the reload. The other types always pass false.
                                LoadRightData(ManagerTypes.Materials, null, chbShowUnexist.Checked, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Elements).ToString())
                            {
                                LoadRightData(ManagerTypes.Elements, null, chbShowUnexist.Checked, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.PostCodes).ToString())
                            {
                                LoadRightData(ManagerTypes.PostCodes, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.CountryCodes).ToString())
                            {
                                LoadRightData(ManagerTypes.CountryCodes, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Costs).ToString())
                            {
                                LoadRightData(ManagerTypes.Costs, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Units).ToString())
                            {
                                LoadRightData(ManagerTypes.Units, null, chbShowUnexist.Checked, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Currencies).ToString())
                            {
                                LoadRightData(ManagerTypes.Currencies, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Workers).ToString())
                            {
                                LoadRightData(ManagerTypes.Workers, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Customers).ToString())
                            {
                                LoadRightData(ManagerTypes.Customers, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Suppliers).ToString())
                            {
                                LoadRightData(ManagerTypes.Suppliers, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Activities).ToString())
                            {
                                LoadRightData(ManagerTypes.Activities, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Orders).ToString())
                            {
                                LoadRightData(ManagerTypes.Orders, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Projects).ToString())
                            {
                                LoadRightData(ManagerTypes.Projects, null, chbShowUnexist.Checked, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.Templates).ToString())
                            {
                                LoadRightData(ManagerTypes.Templates, null, false, null, false);
                            }
                            else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.MatArts).ToString())
                            {
                                LoadRightData(ManagerTypes.MatArts, null, false, null, false);
                            }
                            // The success message follows the reload, so the right grid already
                            // shows the copied records when it appears.
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccesfullCopy", "Uspešno kopirano!"));
                        }
                        #endregion
                    }
                    #region UserParameters
                    else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.UserParameters).ToString())
                    {
                        // Starts with the left selection count as Maximum. The loops below raise
                        // Maximum by one whenever Value reaches it, because setting Value above
                        // Maximum is not allowed on a ProgressBar.
                        progressBar1.Visible = true;
                        progressBar1.Value = 0;
                        progressBar1.Step = 1;
                        progressBar1.Maximum = dgvLocal.SelectedRows.Count;
                        // **********  prekopira izbrane uporabniške nastavitve izbranih podatkovnih baz levo - desno.
                        foreach (DataGridViewRow rowRemote in dgvRemote.Rows)
                        {
                            if (rowRemote.Selected)
                            {
                                // Each selected right row is paired with each selected left row.
                                // Example: with 2 right and 3 left rows selected,
                                // TransferUserParameters runs 6 times, and Maximum grows from 3 to
                                // 6 along the way.
                                foreach (DataGridViewRow rowLocal in dgvLocal.Rows)
                                {
                                    if (rowLocal.Selected)
                                    {
                                        // The left row's UP_KEY is the source, and the right row's
                                        // UP_KEY is the target record on the right database.
                                        ManagerHelper.TransferUserParameters(Global.DB.ConnectionString, RightConnect.ConnectionString, rowLocal.Cells["UP_KEY"].Value.ToString(), rowRemote.Cells["UP_KEY"].Value.ToString(), chbOnlyPicture.Checked, answer);
                                        if (progressBar1.Value >= progressBar1.Maximum)
                                        {
                                            progressBar1.Maximum = progressBar1.Maximum + 1;
                                        }
                                        progressBar1.Value += 1;
                                    }
                                }
                            }
                        }
                        //******* Če je izbrana samo slika podjetja in pri tem se izbere podatkovna baza (0 zapisov v pred-tego izbiri) potem prekopiraj to sliko v vse izbrane datoteke.
                        if (chbOnlyPicture.Checked && (dgvRemote.SelectedRows.Count > 0))
                        {
                            foreach (DataGridViewRow rowLocal in dgvLocal.Rows)
                            {
                                if (rowLocal.Selected)
                                {
                                    // In picture-only mode with a right selection, each selected
                                    // left record is also copied with its own UP_KEY as the
                                    // target, after the pairwise pass.
                                    ManagerHelper.TransferUserParameters(Global.DB.ConnectionString, RightConnect.ConnectionString, rowLocal.Cells["UP_KEY"].Value.ToString(), rowLocal.Cells["UP_KEY"].Value.ToString(), chbOnlyPicture.Checked, answer);
                                    if (progressBar1.Value >= progressBar1.Maximum)
                                    {
                                        progressBar1.Maximum = progressBar1.Maximum + 1;
                                    }
                                    progressBar1.Value += 1;
                                }
                            }
                        }
                        else
                        {
                            // Otherwise Maximum is reset to the left selection count, and each
                            // selected left row is transferred with an empty target key.
                            progressBar1.Maximum = dgvLocal.SelectedRows.Count;
                            foreach (DataGridViewRow rowLocal in dgvLocal.Rows)
                            {
                                if (rowLocal.Selected)
                                {
                                    // An empty string as the target key is what separates this
                                    // call from the keyed calls above.
                                    ManagerHelper.TransferUserParameters(Global.DB.ConnectionString, RightConnect.ConnectionString, rowLocal.Cells["UP_KEY"].Value.ToString(), "", chbOnlyPicture.Checked, answer);
                                    if (progressBar1.Value >= progressBar1.Maximum)
                                    {
                                        progressBar1.Maximum = progressBar1.Maximum + 1;
                                    }
                                    progressBar1.Value += 1;
                                }
                            }
                        }
                        // The right grid is reloaded and success is reported without checking any
                        // transfer result, because TransferUserParameters' return value is not
                        // used here.
                        LoadRightData(ManagerTypes.UserParameters, null, false, null, false);
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccesfullCopy", "Uspešno kopirano!"));
                    }
                    #endregion
                    #region FtpMtsxManager
                    else if (comboBox1.SelectedValue.ToString() == ((int)ManagerTypes.MtsxManager).ToString())
                    {
                        #region Preverjanja
                        // The local folder and FTP folder persist in fields across clicks. They
                        // start from Global.Params.MtsxPath and ftpAddress only when still empty.
                        if (String.IsNullOrEmpty(lastFolderMtsx))
                        {
                            lastFolderMtsx = Global.Params.MtsxPath;
                        }
                        if (String.IsNullOrEmpty(lastFolderFtpMtsx))
                        {
                            lastFolderFtpMtsx = ftpAddress;
                        }
                        bool allDone = false;
                        #endregion
                        foreach (DataGridViewRow row in dgvLocal.Rows)
                        {
                            if (row.Selected)
                            {
                                #region Prenos MTsx datotek na Ftp
                                // Uploads each selected file from the local MTsx folder to the
                                // current FTP folder using the Ftp credentials. The progress bar
                                // is handed to the helper, since this branch does not set it up
                                // itself.
                                allDone = ManagerHelper.UploadMtsxToFtp(lastFolderMtsx, lastFolderFtpMtsx, Ftp.FtpUserName, Ftp.FtpPassword, row.Cells["FILE_NAME"].Value.ToString(), progressBar1);
                                #endregion
                            }
                        }
                        // The FTP listing is refreshed even when an upload failed, so the right
                        // grid shows what actually reached the server.
                        LoadFtpMtsx(lastFolderFtpMtsx);
                        // As in the database branch, allDone reflects only the last selected
                        // file's upload.
                        if (allDone)
                        {
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccesfullCopy", "Uspešno kopirano!"));
                        }
                    }
                    #endregion
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException-derived errors are caught and shown. Transfers already done
                // for earlier rows are not undone.
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // This runs after success, an error or an early return, so the form never stays in
                // the wait state with the progress bar visible.
                this.Cursor = Cursors.Default;
                progressBar1.Visible = false;
            }
        }
        #endregion

    }
}
