/*
 * Adds Copy and Paste context menus to picture boxes on the materials and user-parameters forms,
 * and saves pasted pictures to the Firebird database. Copy and Paste use the FormName value to
 * cast the owning form, then work on its binding source's current row. For materials, Paste calls
 * PastePicture, which resizes the image and stores it in IMAGES through
 * InsertUpdatePictureFromMaterials and InsertImage. PastePicture then links it from
 * MATERIALS.MAT_IMAGE_ID and merges the image row into StoreDataTable.dtImages. For user
 * parameters, Copy puts the stored UP_PICTURE bytes and the UP_IS_WMF flag as text on the
 * clipboard, and Paste writes that pair back into the current row and saves it.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using VelraLin;
using MTpro;

namespace MelbeMex
{
    public static class PlanlesPictureBoxClipboard
    {
        /// <summary>
        /// Tells Copy and Paste which form type to cast the passed form to and which table's
        /// current row to update.
        /// </summary>
        public enum FormName
        {
            FormMaterials,
            FormUserParameters
        }

        /// <summary>
        /// Replaces the box's ContextMenu with Copy and Paste items; labels come from LoadString
        /// with a fallback text, and each lambda captures the box, form kind and form so the shared
        /// static handlers know which row to work on.
        /// </summary>
        public static void PictureBoxAddContexMenu(PictureBox pictureBox, PlanlesPictureBoxClipboard.FormName formName, Form form)
        {
            ContextMenu cm = new ContextMenu();
            cm.MenuItems.Add(VelraLin.LanguageSupport.LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"), (sender, e) => Copy(sender, e, pictureBox, formName, form));
            cm.MenuItems.Add(VelraLin.LanguageSupport.LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Paste"), (sender, e) => Paste(sender, e, pictureBox, formName, form));
            pictureBox.ContextMenu = cm;
        }

        /// <summary>
        /// A clipboard bitmap takes precedence; the byte-array format that Copy writes for user
        /// parameters is read only when no bitmap is present, and only for the user-parameters
        /// form.
        /// </summary>
        private static void Paste(object sender, EventArgs e, PictureBox pictureBox, FormName formName, Form form)
        {
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Bitmap))
            {
                try
                {
                    // The box shows the pasted bitmap before any row check, so the picture stays
                    // on screen even when no row is current and nothing is saved.
                    pictureBox.Image = (Image)Clipboard.GetDataObject().GetData(DataFormats.Bitmap);

                    if (formName == FormName.FormMaterials)
                    {
                        var f = (FormMaterials)form.FindForm();

                        DataRowView current = (DataRowView)f.mATERIALSBindingSource.Current;
                        if (current == null)
                        {
                            return;
                        }
                        int matImageId;
                        // Passes the material key as fileName, so a newly inserted IMAGES row gets
                        // that key as IMG_FILE and its folder is looked up from the key's prefix;
                        // matKey is null, so PastePicture reads the key from current and writes
                        // MAT_IMAGE_ID back into it.
                        PastePicture(pictureBox, out matImageId, current, null, current["MAT_KEY"].ToString());
                        f.EnableSaveButton();
                        return;
                    }

                    if (formName != FormName.FormUserParameters)
                    {
                        return;
                    }

                    var parametry = (FormParameters)form.FindForm();
                    DataRowView current1 = (DataRowView)parametry.uSERPARAMETERSBindingSource.Current;
                    if (current1 == null)
                    {
                        return;
                    }

                    // Zoom fits the picture inside the box while keeping its aspect ratio.
                    pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                    Image pictureBoxImg = pictureBox.Image;
                    Image otpremiSlikuMergeMaterijal = VelraLin.ImageExtension.ResizeMinSize(pictureBoxImg, 400, 500);
                    if (otpremiSlikuMergeMaterijal != null)
                    {
                        using (MemoryStream stream = new MemoryStream())
                        {
                            otpremiSlikuMergeMaterijal.Save(stream, ImageFormat.Jpeg);
                        }
                        pictureBox.Image = otpremiSlikuMergeMaterijal;
                    }
                    // The image, resized or not, is JPEG-encoded into UP_PICTURE; Validate and
                    // EndEdit commit the pending edit to the DataTable before the adapter's Update
                    // writes it to the database.
                    using (MemoryStream stream = new MemoryStream())
                    {
                        pictureBox.Image.Save(stream, ImageFormat.Jpeg);
                        current1["UP_PICTURE"] = stream.ToArray();
                        parametry.Validate();
                        parametry.uSERPARAMETERSBindingSource.EndEdit();
                        parametry.uSERPARAMETERSTableAdapter.Update(parametry.dataSet1.USERPARAMETERS);
                        parametry.dgvUserParameters.Focus();
                        // Calling the grid's selection handler directly reruns its logic for the
                        // current row after the save.
                        parametry.dgvUserParameters_SelectionChanged(null, null);
                    }

                    return;
                }
                catch (SystemException ex)
                {
                    // Any SystemException from reading the clipboard, casting the form or saving
                    // is shown in a message box instead of leaving the menu click handler.
                    MessageBoxes.ShowErrorException(ex);
                    return;
                }

            }

            // This path expects the pair that Copy writes for user parameters: the stored picture
            // bytes under the byte[] format and the UP_IS_WMF flag as text.
            if (!Clipboard.GetDataObject().GetDataPresent(typeof(byte[])) || formName != FormName.FormUserParameters)
            {
                return;
            }

            var form1 = (FormParameters)form.FindForm();
            DataRowView current2 = (DataRowView)form1.uSERPARAMETERSBindingSource.Current;
            if (current2 == null)
            {
                return;
            }

            var data1 = Clipboard.GetDataObject() as DataObject;
            var msData = data1.GetData(typeof(byte[])) as byte[];
            if (msData == null)
            {
                return;
            }
            // The text part carries the UP_IS_WMF value as a string, which StrToBool turns back
            // into the flag below.
            var isWmf = data1.GetText();

            Image image = null;
            form1.pictureBox.Image = null;
            var data2 = msData;
            MemoryStream stream1 = new MemoryStream(data2);
            image = Image.FromStream(stream1);

            form1.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            form1.pictureBox.Image = image;

            current2["UP_IS_WMF"] = VelraLin.MtConvert.StrToBool(isWmf);
            // The bytes are stored exactly as copied, unlike the bitmap path, which re-encodes the
            // picture as JPEG.
            current2["UP_PICTURE"] = data2;

            form1.Validate();
            form1.uSERPARAMETERSBindingSource.EndEdit();
            form1.uSERPARAMETERSTableAdapter.Update(form1.dataSet1.USERPARAMETERS);

            form1.dgvUserParameters.Focus();
            form1.dgvUserParameters_SelectionChanged(null, null);
        }

        /// <summary>
        /// Resizes the box's image, stores it for one material and returns the encoded bytes. The
        /// key comes from matKey when it is non-empty, otherwise from current, so callers must
        /// supply one of them. matImageId ends as the MAT_IMAGE_ID read back after storing, or 0
        /// when no material row has that key.
        /// </summary>
        public static byte[] PastePicture(PictureBox pictureBox, out int matImageId, DataRowView current = null, string matKey = "", string fileName = "")
        {
            matImageId = 0;
            byte[] data = null;
            Image pictureBoxImg = pictureBox.Image;
            Image otpremiSlikuMergeMaterijal = VelraLin.ImageExtension.ResizeMinSize(pictureBoxImg, 400, 500);
            if (otpremiSlikuMergeMaterijal != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    otpremiSlikuMergeMaterijal.Save(stream, ImageFormat.Jpeg);
                    // GetBuffer returns the stream's internal array holding the JPEG encoding; if
                    // ResizeMinSize returns null, data stays null and the box keeps its original
                    // image.
                    data = stream.GetBuffer();
                }
                pictureBox.Image = otpremiSlikuMergeMaterijal;
            }

            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                string sql = string.Empty;
                string key = string.Empty;
                if (!string.IsNullOrEmpty(matKey))
                {
                    key = matKey;
                }
                else
                {
                    key = current["MAT_KEY"].ToString();
                }
                sql = "SELECT MAT_KEY, MAT_IMAGE_ID FROM MATERIALS WHERE MAT_KEY = @MAT_KEY";
                using (FbCommand cmd = new FbCommand(sql, connect))
                {
                    cmd.Parameters.AddWithValue("@MAT_KEY", key);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        // Only an existing material gets an image linked; the reader stays open
                        // because the callee reads MAT_KEY from it.
                        if (reader.Read())
                        {
                            InsertUpdatePictureFromMaterials(connect, reader, data, fileName);
                        }
                        reader.Close();
                    }
                }
                if (!string.IsNullOrEmpty(matKey))
                {
                    key = matKey;
                }
                else
                {
                    key = current["MAT_KEY"].ToString();
                }
                // MAT_IMAGE_ID is read again after the link step because that step may have
                // changed it.
                sql = "SELECT MAT_IMAGE_ID FROM MATERIALS WHERE MAT_KEY = @MAT_KEY";
                using (FbCommand cmd = new FbCommand(sql, connect))
                {
                    cmd.Parameters.AddWithValue("@MAT_KEY", key);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // With a matKey the id is only returned; without one, it is also
                            // written into current so the bound row matches the database.
                            if (!string.IsNullOrEmpty(matKey))
                            {
                                matImageId = VelraLin.MtConvert.StrToInt(reader["MAT_IMAGE_ID"].ToString());
                            }
                            else
                            {
                                matImageId = VelraLin.MtConvert.StrToInt(reader["MAT_IMAGE_ID"].ToString());
                                current["MAT_IMAGE_ID"] = matImageId;
                            }
                        }
                        reader.Close();
                    }
                }
                connect.Dispose();
            }
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                DataTable dataTable = new DataTable();
                connect.Open();
                // Loads the linked IMAGES row and merges it into the StoreDataTable.dtImages
                // cache; with matImageId 0 the query looks up IMG_ID 0.
                using (FbCommand cmd = new FbCommand("SELECT IMG_ID, IMG_BLOB FROM IMAGES WHERE IMG_ID  = " + matImageId, connect))
                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    dataTable.Load(reader);
                    reader.Close();
                }
                connect.Dispose();
                StoreDataTable.dtImages.Merge(dataTable);
            }
            return data;
        }

        /// <summary>
        /// Only resizes and JPEG-encodes the box's image and leaves the box showing the resized
        /// copy. It returns the bytes, or null when ResizeMinSize returns null, and writes nothing
        /// to the database.
        /// </summary>
        public static byte[] PasteOrElementsPicture(PictureBox pictureBox, DataRowView current)
        {
            byte[] data = null;
            Image pictureBoxImg = pictureBox.Image;
            Image otpremiSlikuMergeMaterijal = VelraLin.ImageExtension.ResizeMinSize(pictureBoxImg, 400, 500);
            if (otpremiSlikuMergeMaterijal != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    otpremiSlikuMergeMaterijal.Save(stream, ImageFormat.Jpeg);
                    data = stream.GetBuffer();
                }
                pictureBox.Image = otpremiSlikuMergeMaterijal;
            }
            return data;
        }

        /// <summary>
        /// A .wmf file, detected by a case-insensitive extension check, is returned byte for byte
        /// as read from disk. Any other file uses the box's current image, resized and JPEG-encoded
        /// as in PastePicture, so the caller must load the picture into the box first.
        /// </summary>
        public static byte[] PasteUserParametersPicture(PictureBox pictureBox, DataRowView current, string file)
        {
            byte[] data = null;
            if (Path.GetExtension(file).ToLower() == ".wmf")
            {
                using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binaryReader = new BinaryReader(fileStream);
                    data = binaryReader.ReadBytes((int)fileStream.Length);
                    binaryReader.Close();
                    fileStream.Close();
                }
            }
            else
            {
                Image pictureBoxImg = pictureBox.Image;
                Image otpremiSlikuMergeMaterijal = VelraLin.ImageExtension.ResizeMinSize(pictureBoxImg, 400, 500);
                if (otpremiSlikuMergeMaterijal != null)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        otpremiSlikuMergeMaterijal.Save(stream, ImageFormat.Jpeg);
                        data = stream.GetBuffer();
                    }
                    pictureBox.Image = otpremiSlikuMergeMaterijal;
                }
            }

            return data;
        }

        /// <summary>
        /// For user parameters the picture is read from the database rather than from the box, so
        /// the clipboard gets the stored bytes, possibly WMF, together with the UP_IS_WMF text,
        /// which is the pair Paste expects. Other forms copy the displayed image as a bitmap.
        /// </summary>
        private static void Copy(object sender, EventArgs e, PictureBox pictureBox, FormName formName, Form form)
        {
            try
            {                
                if (formName == FormName.FormUserParameters)
                {
                    var parametry = (FormParameters)form.FindForm();
                    DataRowView current1 = (DataRowView)parametry.uSERPARAMETERSBindingSource.Current;
                    if (current1 == null)
                    {
                        return;
                    }

                    byte[] data = null;
                    using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        connect.Open();
                        // The key comes from the grid row of the current cell, whereas the flag
                        // set below comes from the binding source's current row.
                        DataGridViewRow row = parametry.dgvUserParameters.Rows[parametry.dgvUserParameters.CurrentCell.RowIndex];
                        using (FbCommand cmd = new FbCommand(" SELECT UP_PICTURE " + " FROM USERPARAMETERS " + " WHERE UP_KEY = @UP_KEY", connect))
                        {
                            cmd.Parameters.AddWithValue("@UP_KEY", row.Cells["UP_KEY"].Value.ToString());
                            using (FbDataReader reader = cmd.ExecuteReader())
                            {
                                // A missing row or empty UP_PICTURE leaves data null; it is still
                                // placed on the clipboard, and Paste then stops at its msData null
                                // check.
                                if (reader.Read() && !string.IsNullOrEmpty(reader["UP_PICTURE"].ToString()))
                                {
                                    data = (byte[])reader["UP_PICTURE"];
                                }
                                reader.Close();
                            }
                        }
                        connect.Dispose();
                    }

                    Clipboard.Clear();
                    var dataObject = new DataObject();
                    dataObject.SetData(typeof(byte[]), data);
                    dataObject.SetData(DataFormats.Text, current1["UP_IS_WMF"].ToString());
                    Clipboard.SetDataObject(dataObject);
                }
                else
                {
                    Clipboard.SetImage(pictureBox.Image);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }          
                     
        }

        /// <summary>
        /// Looks for an IMAGES row whose blob equals the new bytes. On a byte-for-byte match it
        /// points MATERIALS.MAT_IMAGE_ID at that row instead of storing a duplicate; otherwise it
        /// inserts a new image. reader must be positioned on the material row, because its MAT_KEY
        /// names the material to update.
        /// </summary>
        private static void InsertUpdatePictureFromMaterials(FbConnection connect, FbDataReader reader, byte[] pictureMaterials, string fileName = null)
        {
            using (FbCommand cmdImages = new FbCommand("SELECT IMG_BLOB, IMG_ID FROM IMAGES WHERE IMG_BLOB = @IMG_BLOB", connect))
            {
                cmdImages.Parameters.Add("@IMG_BLOB", FbDbType.Binary).Value = pictureMaterials;
                using (FbDataReader readImages = cmdImages.ExecuteReader())
                {
                    if (readImages.Read() == true)
                    {
                        byte[] slikaImages = (byte[])readImages["IMG_BLOB"];
                        // razlikuje se slika materijala i slika read images
                        if (!MetadataHelper.ByteArrayCompare(pictureMaterials, slikaImages))
                        {
                            InsertImage(connect, reader, pictureMaterials, fileName);
                        }
                        else // resetuj
                        {
                            CollectionParametersSql updatePar = new CollectionParametersSql();
                            updatePar.Add(new ParametriSql("IMG_ID", readImages["IMG_ID"]));
                            updatePar.Add(new ParametriSql("MAT_KEY", reader["MAT_KEY"].ToString()));
                            SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATERIALS SET MAT_IMAGE_ID = @IMG_ID WHERE MAT_KEY = @MAT_KEY", updatePar, connect);
                        }
                    }
                    else
                    {
                        InsertImage(connect, reader, pictureMaterials, fileName);
                    }
                    readImages.Close();
                }
            }
        }

        /// <summary>
        /// Inserts the bytes with IMG_FILE and a folder name, then passes the material key to
        /// MetadataHelper.GetImgIdAndUpdateMaterials on the same connection.
        /// </summary>
        private static void InsertImage(FbConnection connect, FbDataReader reader, byte[] pictureMaterials, string fileName)
        {
            // sqlParameter za unos
            CollectionParametersSql collPar = new CollectionParametersSql();
            collPar.Add(new ParametriSql("IMG_BLOB", pictureMaterials));
            // unos fajla u folder
            collPar.Add(new ParametriSql("IMG_FILE", fileName));
            if (!string.IsNullOrEmpty(fileName))
            {
                // The folder is the last directory segment of fileName split on backslashes; for
                // example, C:\pics\HE\a.jpg gives HE. A bare name such as a material key has no
                // directory, so the segment is empty.
                int i = Path.GetDirectoryName(fileName).Split('\\').Length;
                string directory = Path.GetDirectoryName(fileName).Split('\\')[i - 1];
                if (string.IsNullOrEmpty(directory))
                {
                    Dictionary<string, string> dict = CreateImageFolder();

                    if (fileName.Length >= 3)
                    {
                        // With no directory, the folder is looked up in CreateImageFolder by the
                        // part that Parse('_', 0) returns from the upper-cased name; names under
                        // three characters and unknown prefixes store a null folder.
                        directory = dict.ContainsKey(fileName.ToUpper().Parse('_', 0)) ? dict[fileName.ToUpper().Parse('_', 0)] : null;
                    }

                    if (!string.IsNullOrEmpty(directory))
                    {
                        collPar.Add(new ParametriSql("IMG_FOLDER", directory));
                    }
                    else
                    {
                        collPar.Add(new ParametriSql("IMG_FOLDER", DBNull.Value));
                    }
                }
                else
                {
                    collPar.Add(new ParametriSql("IMG_FOLDER", directory));
                }
            }
            else
            {
                collPar.Add(new ParametriSql("IMG_FOLDER", DBNull.Value));
            }
            SqlFunc.ExecuteCmdSqlWithConnect("INSERT INTO IMAGES(IMG_BLOB,IMG_FILE,IMG_FOLDER) VALUES (@IMG_BLOB,@IMG_FILE,@IMG_FOLDER)", collPar, connect);

            MetadataHelper.GetImgIdAndUpdateMaterials(reader["MAT_KEY"].ToString(), connect);
        }

        /// <summary>
        /// Maps upper-case prefixes of two or three letters to folder names, used by InsertImage
        /// when fileName has no directory; each call builds a new dictionary.
        /// </summary>
        public static Dictionary<string, string> CreateImageFolder()
        {
            return new Dictionary<string, string>(){
                {"BL", "Evvovo"}, {"CA", "Camar"}, {"GP", "GruppoPozzi"}, {"HA", "Häfele"}, {"HE", "Hettich"}, {"IF", "ItalianaFerramenta"},
                {"KB", "KesseBoehmer"}, {"KU", "Kumplast"}, {"LA", "Lamello"}, {"NA", "Naber"}, {"PE", "Peka"}, {"RU", "Rujz"},
                {"SCH", "Schachermayer"}, {"SI", "Sige"}, {"SS", "Siso"}, {"ST", "Starman"}, {"VO", "Volpato"}
            };
        }


    }
}
