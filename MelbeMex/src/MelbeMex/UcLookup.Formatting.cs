/*
 * Formats and handles events for the lookup grid, `dataGridView1`, and the controls around it.
 * Each Format method gets a cell's formatting arguments and rewrites `e.Value` and `e.CellStyle`
 * by the column's `DataPropertyName`: numeric codes become localized labels, numbers are
 * reformatted, and picture columns get thumbnails built from files, a texture catalog, database
 * rows or byte blobs. `MaterialCellPainting` colors the `MAT_COL` and `MAT_COL2` cells from their
 * stored color numbers. The `looktype` field chooses which paths run. The event handlers save
 * checkbox and combo state to an XML file through `WriteSettings` and call back into the parent
 * form, cast to the type each one expects, to reload or filter.
 */
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using MegaRAY;

namespace MelbeMex
{
    public partial class UcLookup : System.Windows.Forms.UserControl
    {
        #region  Formating Colls

        /// <summary>
        /// Formats stock rows. Only the `MST_TYPE` check needs `ColumnIndex &gt; 0`; the price,
        /// quantity and date checks below run for any column index, including 0.
        /// </summary>
        private void FormatStock(DataGridViewCellFormattingEventArgs e)
        {
            // `MST_TYPE` codes "0" to "4" each map to one resource key with its own literal text.
            // Any other code, and null or empty values, are shown as stored.
            if (e.ColumnIndex > 0 && (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MST_TYPE" && e.Value != null && e.Value.ToString() != ""))
            {
                if (e.Value.ToString() == "0")
                {
                    {
                        e.Value = LangSupp.Data.LoadString("FormMatStock.ZacetnoStanje", "Začetno stanje");
                    }
                }
                else if (e.Value.ToString() == "1")
                {
                    {
                        e.Value = LangSupp.Data.LoadString("FormMatStock.Prevzemnica", "Prevzemnica");
                    }
                }
                else if (e.Value.ToString() == "2")
                {
                    {
                        e.Value = LangSupp.Data.LoadString("FormMatStock.Rezervacija", "Rezervacija");
                    }
                }
                else if (e.Value.ToString() == "3")
                {
                    {
                        e.Value = LangSupp.Data.LoadString("FormMatStock.Razknjizba", "Razknjižba");
                    }
                }
                else if (e.Value.ToString() == "4")
                {
                    {
                        e.Value = LangSupp.Data.LoadString("FormMatStock.Temeljnica", "Temeljnica");
                    }
                }
            }

            // `MST_PRICE` and `MST_VALUE` get group separators and two to four decimals. Null or
            // empty values keep their text and their alignment.
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MST_PRICE" || dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MST_VALUE")
            {
                if (e.Value != null && e.Value.ToString() != "")
                {
                    {
                        // The "0,0" integer part forces at least two digits. For example, 5.5
                        // becomes "05.50", 1234.5 becomes "1,234.50" and 0.25 becomes "00.25";
                        // separators follow the current culture.
                        e.Value = string.Format("{0:0,0.00##}", MtConvert.StrToFloatCC(e.Value.ToString()));

                        // Removes one leading zero, so "05.50" becomes "5.50" and "00.25" becomes
                        // "0.25". Values with three or more integer digits never start with "0"
                        // and are left alone.
                        if (e.Value.ToString().Substring(0, 1) == "0")
                        {
                            e.Value = e.Value.ToString().Substring(1, e.Value.ToString().Length - 1);
                        }
                    }

                    // Set only inside the non-empty check, so empty price and value cells keep the
                    // column's default alignment.
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }

            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY")
            {
                if (e.Value != null && e.Value.ToString() != "")
                {
                    // Parses with the current culture. A value that is not numeric in that culture
                    // makes `double.Parse` throw out of this method.
                    double value = double.Parse(e.Value.ToString());
                    // "0.###" keeps at most three decimals and drops trailing zeros. For example,
                    // 2.500 shows as "2.5", 3 as "3" and 1.23456 as "1.235".
                    e.Value = value.ToString("0.###");
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }


            // `MST_QTY_MIN` and `MST_DATE` keep their value and are only right-aligned when not
            // null.
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY_MIN" || dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MST_DATE")
            {
                if (e.Value != null)
                {
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
        }

        /// <summary>
        /// Turns report list codes into descriptions. `LIST_ART` holds a `ReportTypes` number, and
        /// the meaning of `LIST_TYPE` depends on the `LIST_ART` value in the same row.
        /// </summary>
        private void FormatLists(DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "LIST_ART")
                {
                    if (e.Value != null && e.Value.ToString() != "")
                    {
                        {
                            // `Convert.ToInt16` throws for text that is not a number or lies
                            // outside -32768 to 32767.
                            Int16 row = Convert.ToInt16(e.Value);
                            var reportType = (ReportTypes)row;
                            // Only the displayed value changes. The cell's `Value` keeps the raw
                            // number, which the `LIST_TYPE` branch below reads back for the same
                            // row.
                            e.Value = InputBoxListType.GetDescription(reportType);
                        }
                    }
                }
                else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "LIST_TYPE")
                {
                    if (e.Value != null && e.Value.ToString() != "")
                    {
                        {
                            // Reads the raw `LIST_ART` code from the row, not its formatted
                            // description. The row must have a `LIST_ART` cell holding a non-null
                            // number.
                            Int16 list_art = Convert.ToInt16(dataGridView1.Rows[e.RowIndex].Cells["LIST_ART"].Value.ToString());
                            var reportTypes = (ReportTypes)list_art;
                            Int16 list_type = Convert.ToInt16(e.Value);

							// The report type picks which enum the `LIST_TYPE` number is cast to
							// before `GetDescription` is called. For example, art `WorkshopReport`
							// with type 2 shows the description of `(WorkshopReportTypes)2`.
							switch (reportTypes)
                            {
                                case ReportTypes.CustomerAdministrationReport:
                                    {
                                        var custadminType = (CustomerAdministrationReportTypes)list_type;
                                        e.Value = InputBoxListType.GetDescription(custadminType);
                                        break;
                                    }

                                case ReportTypes.WorkshopReport:
                                    {
                                        var workshopTypes = (WorkshopReportTypes)list_type;
                                        e.Value = InputBoxListType.GetDescription(workshopTypes);
                                        break;
                                    }

                                case ReportTypes.TimesReport:
                                    {
                                        var timesType = (TimesReports)list_type;
                                        e.Value = InputBoxListType.GetDescription(timesType);
                                        break;
                                    }

                                // Report types without their own type enum show the style's null
                                // value in place of the number.
                                default:
                                    {
                                        e.Value = null;
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Formats the plain material list. `MST_QTY` is shaded gray, `IMG_BLOB` is filled by
        /// `FormatImageColumn`, and a color code of "0" in `MAT_COL` or `MAT_COL2` is shown as
        /// "###". Other color values are drawn by `MaterialCellPainting`.
        /// </summary>
        private void FormatMaterials(DataGridViewCellFormattingEventArgs e, LookupTypes looktype)
        {
            if (e.ColumnIndex > 0)
            {
                // Requires a column named `MST_QTY` in the grid, since its `Visible` flag is read
                // by name.
                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY" && dataGridView1.Columns["MST_QTY"].Visible)
                {
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    e.CellStyle.BackColor = Color.LightGray;
                }

                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "IMG_BLOB")
                {
                    // Clearing `NullValue` makes an image cell without a picture draw nothing
                    // instead of the grid's default placeholder image.
                    e.CellStyle.NullValue = null;
                    FormatImageColumn(e);
                }

                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MAT_COL" && dataGridView1.Columns["MAT_COL"].Visible)
                {
                    // Only the exact text "0" is replaced. Any other color value passes through to
                    // painting, which turns it into a background color.
                    if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()) && e.Value.ToString() == "0")
                    {
                        {
                            e.Value = "###";
                            e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }
                    }
                }

                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MAT_COL2" && dataGridView1.Columns["MAT_COL2"].Visible)
                {
                    if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()) && e.Value.ToString() == "0")
                    {
                        {
                            e.Value = "###";
                            e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Formats the material lookup grid. The guarded block handles quantity shading, the
        /// `MAT_KEY` sentinel and color codes. The image code after it runs without the row and
        /// column guard and picks a picture source by `Global.SettingsMTpro.LookupTextureType`:
        /// `MegaCAD` files, `MegaRAY` catalog textures, `TalroNo` database textures or the row's
        /// own blob. Any other setting falls back to `FormatImageColumn`.
        /// </summary>
        private void FormatLookupMaterials(DataGridViewCellFormattingEventArgs e, LookupTypes looktype)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MST_QTY" && dataGridView1.Columns["MST_QTY"].Visible)
                {
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    e.CellStyle.BackColor = Color.LightGray;
                }

                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MAT_KEY")
                {
                    // A `MAT_KEY` of "-1" is shown as empty. `dataGridView1_SelectionChanged` maps
                    // "-1" to an empty key in the same way.
                    if (e.Value != null && e.Value.ToString() == "-1")
                        e.Value = string.Empty;
                }

                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "IMG_BLOB")
                {
                    e.CellStyle.NullValue = null;
                    // Fills the picture from the `MegaCAD` folder first. The texture-type branch
                    // further down runs afterwards and replaces `e.Value` whenever it finds its
                    // own picture, so its result wins.
                    FormatImageColumn(e);
                }

                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MAT_COL" && dataGridView1.Columns["MAT_COL"].Visible)
                {
                    if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()) && e.Value.ToString() == "0")
                    {
                        {
                            e.Value = "###";
                            e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }
                    }
                }

                // если VALUE="0" то заменяем на "###" без пробелов
                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "MAT_COL2" && dataGridView1.Columns["MAT_COL2"].Visible)
                {
                    if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()) && e.Value.ToString() == "0")
                    {
                        {
                            e.Value = "###";
                            e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }
                    }
                }
            }

            // Runs whatever the row index, so `NullValue` is cleared for the image column before
            // every texture-type branch below.
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "IMG_BLOB")
            {
                e.CellStyle.NullValue = null;
            }

            // MegaCAD mode looks for a picture file named after MAT_MC_MAT in the VIEW folder
            // under the MegaCAD path.
            if (Global.SettingsMTpro.LookupTextureType == LookupTextureTypes.MegaCAD)
            {
                // формируем пиктограмму
                if (dataGridView1.Columns["IMG_BLOB"] != null && dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "IMG_BLOB")
                {
                    // A `DBNull` cell reads as empty text and takes the else branch. The row must
                    // have a `MAT_MC_MAT` cell.
                    if (!string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["MAT_MC_MAT"].Value.ToString()))
                    {
                        string fileExtension = ".bmp";
                        string path = Path.Combine(Global.Params.MegacadPath, "VIEW");
                        string material = dataGridView1.Rows[e.RowIndex].Cells["MAT_MC_MAT"].Value.ToString();
                        // Tries the extensions in order, and the first file that exists wins. For
                        // example, material "OAK" checks VIEW\OAK.bmp, then VIEW\OAK.jpg, then
                        // VIEW\OAK.png.
                        string picture = Path.Combine(path, material + fileExtension);

                        if (!File.Exists(picture))
                        {
                            fileExtension = ".jpg";
                            picture = string.Empty;
                            picture = Path.Combine(path, material + fileExtension);
                            if (!File.Exists(picture))
                            {
                                fileExtension = ".png";
                                picture = string.Empty;
                                picture = Path.Combine(path, material + fileExtension);
                            }
                        }
                        // When none of the three files exists, `e.Value` stays as set earlier in
                        // this method.
                        if (File.Exists(picture))
                        {
                            var row = dataGridView1.Rows[e.RowIndex];
                            // The row is raised to 66 pixels and the thumbnail is 61 pixels high
                            // (66 - 5), as wide as the `IMG_BLOB` column, so the picture fits with
                            // a small margin.
                            row.Height = 66;
                            // `GetThumbnailImage` returns a new image, so the file image can be
                            // disposed when the `using` block ends, which also releases the file.
                            using (Image pic1 = Image.FromFile(picture))
                            if (pic1 != null)
                            {
                                e.Value = pic1.GetThumbnailImage(dataGridView1.Columns["IMG_BLOB"].Width, row.Height - 5, null, IntPtr.Zero);
                            }
                        }
                    }
                    else
                    {
                        // Changes only the template used for rows created later. The current row
                        // keeps its height.
                        dataGridView1.RowTemplate.Height = Global.DpiRecalc(22);
                    }
                }
            }
            else if (Global.SettingsMTpro.LookupTextureType == LookupTextureTypes.MegaRAY)
            {
                // формируем пиктограмму
                if (dataGridView1.Columns["IMG_BLOB"] != null && dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "IMG_BLOB")
                {


                    // Looks up the row's `MAT_MR_MAT` name in the two-level `MrCatalogGlobal`
                    // tree. The `break` leaves only the inner loop, so if several groups hold the
                    // same name, the last group searched gives the picture.
                    string mr_picture = string.Empty;

                    if (Global.MrCatalogGlobal != null)
                    {
                        foreach (var item in Global.MrCatalogGlobal.Items)
                        {
                            foreach (var item1 in item.Items)
                            {
                                if (item1.Name == dataGridView1.Rows[e.RowIndex].Cells["MAT_MR_MAT"].Value.ToString())
                                {
                                    mr_picture = item1.PictureName;
                                    break;
                                }
                            }
                        }
                    }

                    // Without a catalog or a matching name, `mr_picture` stays empty and the cell
                    // keeps its earlier value.
                    if (!string.IsNullOrEmpty(mr_picture)) 
                    {
                        // The catalog stores a name relative to `MRtexturesPath`. The file is
                        // opened with `PrmFile` and its `Bmp` is thumbnailed to column width by 61
                        // pixels.
                        mr_picture = Path.Combine(Global.Params.MRtexturesPath, mr_picture);
                        PrmFile prm = new PrmFile(mr_picture);
                        if (prm != null)
                        {
                            var row = dataGridView1.Rows[e.RowIndex];
                            row.Height = 66;
                            e.Value = prm.Bmp.GetThumbnailImage(dataGridView1.Columns["IMG_BLOB"].Width, row.Height - 5, null, IntPtr.Zero);
                        }
                    }
                }
            }
            else if (Global.SettingsMTpro.LookupTextureType == LookupTextureTypes.TalroNo)
            {
                // формируем пиктограмму
                if (dataGridView1.Columns["IMG_BLOB"] != null && dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "IMG_BLOB")
                {
                    // получить картинку из базы данных
                    if (!string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["MAT_MP_MAT"].Value.ToString()))
                    {
                        // `MAT_MP_MAT` holds backslash-separated parts: the last part is the
                        // texture key, and the parts before it are category levels.
                        string mp_mathkey = dataGridView1.Rows[e.RowIndex].Cells["MAT_MP_MAT"].Value.ToString();

                        // For example, "Wood\Oak\A12" splits into 3 parts and becomes
                        // `TEX_CAT1`='Wood', `TEX_CAT2`='Oak' and `TEX_KEY`='A12'.
                        string[] subs = mp_mathkey.Split('\\');

                        string selectSQL = "SELECT * FROM TEXTURES ";
                        // "1 = 1" lets each branch append its conditions with " AND " whatever the
                        // count. With 1 part, or more than 4, no condition is added and the query
                        // reads from the whole `TEXTURES` table.
                        string sqlWhere = " WHERE 1 = 1 ";
                        if (subs.Length == 2)
                        {
                            sqlWhere = sqlWhere + " AND TEX_CAT1 = @cat1" +
                                " AND TEX_KEY = @key";
                        }
                        else if (subs.Length == 3)
                        {
                            sqlWhere = sqlWhere + " AND TEX_CAT1 = @cat1" +
                                 " AND TEX_CAT2 = @cat2" +
                                " AND TEX_KEY = @key";
                        }
                        else if (subs.Length == 4)
                        {
                            sqlWhere = sqlWhere + " AND TEX_CAT1 = @cat1" +
                                 " AND TEX_CAT2 = @cat2" +
                                " AND TEX_CAT3 = @cat3" +
                                " AND TEX_KEY = @key";
                        }


                        using (FbConnection myConnection = new FbConnection(Global.DB.ConnectionString))
                        {
                            myConnection.Open();
                            using (FbCommand myCommand = new FbCommand(selectSQL + sqlWhere, myConnection))
                            {
                                // Adds parameters for exactly the placeholders the branches above
                                // put into `sqlWhere`. Both part-count checks must stay in step,
                                // or the command has unbound or unused parameters.
                                if (subs.Length >= 2 && subs.Length <= 4)
                                {
                                    myCommand.Parameters.AddWithValue("@cat1", subs[0]);
                                    if (subs.Length >= 3)
                                        myCommand.Parameters.AddWithValue("@cat2", subs[1]);
                                    if (subs.Length == 4)
                                        myCommand.Parameters.AddWithValue("@cat3", subs[2]);
                                    myCommand.Parameters.AddWithValue("@key", subs[subs.Length - 1]);
                                }

                                using (FbDataReader reader = myCommand.ExecuteReader())
                                {
                                    // Only the first matching row is used.
                                    if (reader.Read())
                                    {
                                        // A `DBNull` texture reads as empty text, so rows without
                                        // image bytes take the solid-color branch.
                                        if (!string.IsNullOrEmpty(reader["TEX_TEXTURE"].ToString()))
                                        {
                                            byte[] img = (byte[])reader["TEX_TEXTURE"];
                                            // The bytes are decoded as an image through a stream
                                            // over the full array.
                                            MemoryStream ms = new MemoryStream(img, 0, img.Length);
                                            Image pic1 = Image.FromStream(ms);
                                            if (pic1 != null)
                                            {
                                                var row = dataGridView1.Rows[e.RowIndex];
                                                row.Height = 66;
                                                e.Value = pic1.GetThumbnailImage(dataGridView1.Columns["IMG_BLOB"].Width, row.Height - 5, null, IntPtr.Zero);
                                            }
                                        }
                                        else
                                        {
                                            // Builds the color swatch from the height of row 0 and
                                            // the width of the `IMG_BLOB` column, then scales it
                                            // like the other pictures.
                                            var rowcurr = dataGridView1.Rows[0];

                                            int x = dataGridView1.Columns["IMG_BLOB"].Width;
                                            System.Windows.Forms.PictureBox pictureBox = new PictureBox();
                                            if (pictureBox != null)
                                            {
                                                pictureBox.Image = null;
                                                pictureBox.BorderStyle = BorderStyle.None;
                                                pictureBox.Image = new Bitmap(x, rowcurr.Height);
                                                // Fills the bitmap pixel by pixel with the row's
                                                // `TEX_COLR`, `TEX_COLG` and `TEX_COLB`.
                                                // `Color.FromArgb` throws if any part lies outside 0
                                                // to 255.
                                                for (int y = 0; y < rowcurr.Height; y++)
                                                {
                                                    for (int i = 0; i < x; i++)
                                                    {
                                                        ((Bitmap)pictureBox.Image).SetPixel(i, y, Color.FromArgb(MtConvert.StrToInt(reader["TEX_COLR"].ToString()), MtConvert.StrToInt(reader["TEX_COLG"].ToString()), MtConvert.StrToInt(reader["TEX_COLB"].ToString())));
                                                    }
                                                }

                                                var row = dataGridView1.Rows[e.RowIndex];
                                                row.Height = 66;
                                                // The thumbnail is as wide as the column and 61
                                                // pixels high (66 - 5), the same as for decoded
                                                // textures.
                                                Image pic2 = pictureBox.Image.GetThumbnailImage(dataGridView1.Columns["IMG_BLOB"].Width, row.Height - 5, null, IntPtr.Zero);
                                                e.Value = pic2;
                                            }
                                        }
                                    }
                                    reader.Close();
                                }
                            }

                            myConnection.Dispose();

                        }
                    }
                    // получить картинку из блоба
                    else if (!string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["IMG_BLOB"].Value.ToString()))
                    {
                        // Reached only when `MAT_MP_MAT` is empty. The `IMG_BLOB` cell must then
                        // hold a byte array whenever its text is not empty, or the cast throws.
                        MemoryStream ms = new MemoryStream((byte[])dataGridView1.Rows[e.RowIndex].Cells["IMG_BLOB"].Value);
                        if (ms != null)
                        {
                            Image pic1 = Image.FromStream(ms);
                            if (pic1 != null)
                            {
                                var row = dataGridView1.Rows[e.RowIndex];
                                row.Height = 66;
                                // Scaled with `Resize` to the column width minus 3 and 63 pixels
                                // high, which fits the 66-pixel row.
                                e.Value = pic1.Resize(dataGridView1.Columns[e.ColumnIndex].Width - 3, 63);
                            }
                        }

                    }
                }
            }
            else FormatImageColumn(e);
        }

        /// <summary>
        /// Shows element pictures from the `EL_PIC` bytes. A visible column with a picture raises
        /// the row to 66 pixels, and a hidden column resets the row template height.
        /// </summary>
        private void FormatElements(DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView1.Columns["EL_PIC"] != null && dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "EL_PIC")
            {
                e.CellStyle.NullValue = null;

                if (dataGridView1.Columns["EL_PIC"] != null)
                {
                    if (dataGridView1.Columns["EL_PIC"].Visible)
                    {
                        // A `DBNull` picture reads as empty and is skipped. Otherwise the value
                        // must be a byte array for the cast below.
                        if (!string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["EL_PIC"].Value.ToString()))
                        {
                            MemoryStream ms = new MemoryStream((byte[])dataGridView1.Rows[e.RowIndex].Cells["EL_PIC"].Value);
                            if (ms != null)
                            {
                                Image pic = Image.FromStream(ms);
                                if (pic != null)
                                {
                                    var row = dataGridView1.Rows[e.RowIndex];
                                    row.Height = 66;

                                    // Resized to the column width minus 3 by 63 pixels, which fits
                                    // the 66-pixel row set just above.
                                    e.Value = pic.Resize(dataGridView1.Columns[e.ColumnIndex].Width - 3, 63);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The hidden-column case shrinks only rows created from the template
                        // later, scaled by `Global.DpiRecalc`.
                        dataGridView1.RowTemplate.Height = Global.DpiRecalc(22);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a `MegaCAD` picture file for the row's `MAT_MC_MAT` name in the `IMG_BLOB` column,
        /// trying .bmp, then .jpg, then .png. It does nothing while that column is hidden.
        /// </summary>
        private void FormatImageColumn(DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView1.Columns["IMG_BLOB"] != null && dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "IMG_BLOB")
            {
                e.CellStyle.NullValue = null;
                if (dataGridView1.Columns["IMG_BLOB"] != null)
                {
                    if (dataGridView1.Columns["IMG_BLOB"].Visible)
                    {
                        // The grid must have a `MAT_MC_MAT` column; reading a cell by a missing
                        // column name throws.
                        if (!string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["MAT_MC_MAT"].Value.ToString()))
                        {
                            string fileExtension = ".bmp";
                            string path = Path.Combine(Global.Params.MegacadPath, "VIEW");
                            string material = dataGridView1.Rows[e.RowIndex].Cells["MAT_MC_MAT"].Value.ToString();
                            string picture = Path.Combine(path, material + fileExtension);

                            if (!File.Exists(picture))
                            {
                                fileExtension = ".jpg";
                                picture = string.Empty;
                                picture = Path.Combine(path, material + fileExtension);
                                if (!File.Exists(picture))
                                {
                                    fileExtension = ".png";
                                    picture = string.Empty;
                                    picture = Path.Combine(path, material + fileExtension);
                                }
                            }


                            // When none of the three files exists, `e.Value` is not changed.
                            if (File.Exists(picture))
                            {
                                using (Image pic1 = Image.FromFile(picture))
                                if (pic1 != null)
                                {
                                    var row = dataGridView1.Rows[e.RowIndex];
                                    row.Height = 66;

                                    // Here the thumbnail is the column width minus 3 by 63 pixels
                                    // (66 - 3), a little smaller than in the `MegaCAD` branch of
                                    // `FormatLookupMaterials`.
                                    e.Value = pic1.GetThumbnailImage(dataGridView1.Columns["IMG_BLOB"].Width - 3, row.Height - 3, null, IntPtr.Zero);
                                }
                            }
                        }
                        else
                        {
                            // No material name only resets the template height for rows created
                            // later.
                            dataGridView1.RowTemplate.Height = Global.DpiRecalc(22);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Right-aligns the three activity time columns and replaces `ACT_INS_EL` codes "0", "1"
        /// and "2" with localized labels. Other codes are shown as stored.
        /// </summary>
        private void FormatActivities(DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "ACT_PREP_TIME" || dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "ACT_OP_T_UN" || dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "ACT_OP_T_PCS")
                {
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == "ACT_INS_EL" & e.Value != null && e.Value.ToString() != "")
                {
                    if (e.Value.ToString() == "0")
                    {
                        {
                            e.Value = LangSupp.Data.LoadString("FormActivities.Without", "Brez");
                        }
                    }
                    else if (e.Value.ToString() == "1")
                    {
                        {
                            e.Value = LangSupp.Data.LoadString("FormActivities.Element", "Element");
                        }
                    }
                    else if (e.Value.ToString() == "2")
                    {
                        {
                            e.Value = LangSupp.Data.LoadString("FormActivities.Position", "Position");
                        }
                    }
                }
            }
        }

        #endregion

        #region  Events

        /// <summary>
        /// Changes only `e.CellStyle` and leaves `e.Handled` false, so the grid still paints the
        /// cell with the changed style. Exceptions derived from `SystemException` are shown in a
        /// message box and do not leave the paint event.
        /// </summary>
        public void dataGridView1_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Only the two material lookup types get color painting. Every other lookup type
                // is painted with its normal style.
                if (looktype == LookupTypes.Materials)
                {
                    MaterialCellPainting(e);
                }
                else if (looktype == LookupTypes.LookupMaterials)
                {
                    MaterialCellPainting(e);
                }
            }
            catch (SystemException exSys)
            {
                MessageBoxes.ShowErrorException(exSys);
            }
        }

        /// <summary>
        /// `MAT_COL` and `MAT_COL2` hold a color as one integer, read by `Color.FromArgb` as packed
        /// ARGB with alpha in the high byte. For example, -65536 (0xFFFF0000) paints opaque red.
        /// Fore and back colors are set to the same value, so any text blends into the swatch.
        /// </summary>
        private void MaterialCellPainting(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (dataGridView1.Columns["MAT_COL"] != null)
            {
                // Checks the raw cell value. A "0" leaves the style untouched, so the "###" set
                // during formatting draws normally.
                if (dataGridView1.Columns["MAT_COL"].Index == e.ColumnIndex && e.RowIndex >= 0 && e.Value != null)
                {
                    if (!string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        // "-" and empty values get the plain control background instead of a
                        // color.
                        if (e.Value.ToString() != "0" && e.Value.ToString() != "-")
                        {
                            e.CellStyle.BackColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                            e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            e.CellStyle.ForeColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                        }
                        else if (e.Value.ToString() != "0")
                        {
                            e.CellStyle.BackColor = SystemColors.Control;
                            e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }
                    }
                    else
                    {
                        e.CellStyle.BackColor = SystemColors.Control;
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                }
            }

            // `MAT_COL2` follows exactly the same rules as `MAT_COL` above.
            if (dataGridView1.Columns["MAT_COL2"] != null)
            {
                if (dataGridView1.Columns["MAT_COL2"].Index == e.ColumnIndex && e.RowIndex >= 0 && e.Value != null)
                {
                    if (!string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        if (e.Value.ToString() != "0" && e.Value.ToString() != "-")
                        {
                            e.CellStyle.BackColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                            e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            e.CellStyle.ForeColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                        }
                        else if (e.Value.ToString() != "0")
                        {
                            e.CellStyle.BackColor = SystemColors.Control;
                            e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }
                    }
                    else
                    {
                        e.CellStyle.BackColor = SystemColors.Control;
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                }
            }
        }

        private void dataGridView1_SelectionChanged(object sender, System.EventArgs e)
        {
            // Cleared first, so any other lookup type, or no current row, leaves an empty key.
            CellValue1.CurrentKey = string.Empty;

            // `|` evaluates both comparisons; the result is the same as with `||`.
            if (looktype == LookupTypes.Materials | looktype == LookupTypes.LookupMaterials)
            {
                if (dataGridView1.CurrentRow != null)
                {
                    // Stores the current row's `MAT_KEY`, mapping the "-1" sentinel to an empty
                    // key as the formatting code does.
                    CellValue1.CurrentKey = dataGridView1["MAT_KEY", dataGridView1.CurrentRow.Index].Value.ToString() == "-1" ? string.Empty : dataGridView1["MAT_KEY", dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
        }

        // Classifikator 1. nivo
        private void chbLevel1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Refreshes the search for each level change. The level flags reach the settings file
            // only when `WriteSettings` runs from another handler.
            FillTextSearchLookUpMaterials();
        }

        // Classifikator 2. nivo
        private void chbLevel2_CheckedChanged(object sender, System.EventArgs e)
        {
            FillTextSearchLookUpMaterials();
        }

        // Classifikator 3. nivo
        private void chbLevel3_CheckedChanged(object sender, System.EventArgs e)
        {
            FillTextSearchLookUpMaterials();
        }

        // Classifikator Temporary
        private void chbTemporay_CheckedChanged(object sender, System.EventArgs e)
        {
            // Saves the settings and reloads materials. If the parent is not a `FormLookup`, `f`
            // is null and the resulting `NullReferenceException` is caught and shown.
            try
            {
                Cursor = Cursors.WaitCursor;
                WriteSettings();

                FormLookup f = this.ParentForm as FormLookup;
                f.LoadMaterials();
            }
            catch (SystemException exSys)
            {
                MessageBoxes.ShowErrorException(exSys);
            }
            finally
            {
                // Restores the cursor even when the reload fails.
                Cursor = Cursors.Default;
            }
        }

        // ComboBox with types of editing materials
        private void cmbEditMaterial_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Saves first, then shows the child part of `FormLookup` only for `ElementArts`. There
            // is no try/catch here, so the parent must be a `FormLookup` and a value must be
            // selected.
            WriteSettings();
            FormLookup f = this.ParentForm as FormLookup;
            if ((EditMaterials)cmbEditMaterial.SelectedValue == EditMaterials.ElementArts)
            {
                f.ShowHideChild(true);
            }
            else
            {
                f.ShowHideChild(false);
            }
        }

        // checkbox Только в однаковых положениях
        private void CBoxOnlyWithinInSamePosition_CheckedChanged(object sender, System.EventArgs e)
        {
            WriteSettings();
        }

        // Запись настроек
        private void WriteSettings()
        {
            // Does nothing while `Settings` is null. Otherwise it copies the three level flags,
            // the temporary flag and the edit mode, then saves all settings to
            // SettingsUcLookupMaterials.xml in `IniPath`.
            if (Settings != null)
            {
                Settings.Temporary = this.chbTemporay.Checked;
                Settings.Level1 = this.chbLevel1.Checked;
                Settings.Level2 = this.chbLevel2.Checked;
                Settings.Level3 = this.chbLevel3.Checked;
                // Unboxing a null `SelectedValue` to the enum throws, so the combo must have a
                // selection here.
                Settings.EditMaterial = (EditMaterials)this.cmbEditMaterial.SelectedValue;
                XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "SettingsUcLookupMaterials.xml"), Settings);
            }

        }

        private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Only the stock lookup reacts to clicks, and then the parent must be a
            // `FormMatStock`.
            if (looktype == LookupTypes.Stock)
            {
                FormMatStock f = this.ParentForm as FormMatStock;
                f.CellClick();
            }
        }

        // Очистки всех классификаторов у materiala
        private void chbTemporay_MouseClick1(object sender, System.EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Clears `MAT_LEVEL_TMP` on every `MATERIALS` row in the database first. If that
                // command throws, the cached table stays unchanged and the error is shown.
                SqlFunc.ExecuteCmdSql("UPDATE MATERIALS SET MAT_LEVEL_TMP = 0");

                // Mirrors the same reset in the cached `dtMATERIALS` table, so the reload below
                // sees it without re-reading the database.
                foreach (DataRow row in StoreDataTable.dtMATERIALS.Rows)
                {
                    row["MAT_LEVEL_TMP"] = "0";
                }

                FormLookup f = this.ParentForm as FormLookup;
                f.LoadMaterials();
            }
            catch (SystemException exSys)
            {
                MessageBoxes.ShowErrorException(exSys);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        // textbxMS_SUPP_NR
        private void textBoxMS_SUPP_NR_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Passes the whole text to the parent on every key release. The parent must be a
            // `FormMaterials`, and there is no try/catch.
            FormMaterials f = this.ParentForm as FormMaterials;
            f.FilterMatSupp(textBoxMS_SUPP_NR.Text);
        }

        // txtMAT_MANUF_KEYp
        private void txtMAT_MANUF_KEY_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // move to first item
                if (e.KeyCode == Keys.Down | e.KeyCode == Keys.Up)
                {
                    // Up and Down only move focus to the grid and skip the search.
                    dataGridView1.Focus();
                }
                else
                {
                    // Other keys refresh the search for material lookups. The remaining lookup
                    // types do nothing here.
                    if (looktype == LookupTypes.Materials)
                    {
                        FillTextSearchMaterial();
                    }
                    else if (looktype == LookupTypes.LookupMaterials)
                    {
                        FillTextSearchLookUpMaterials();
                    }
                }
            }
            catch (SystemException exSys)
            {
                MessageBoxes.ShowErrorException(exSys);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // `Filter1.MATART` and `Filter1.TabPageName` are reset to 0 only when disposing with a
            // non-null `components`. The base `Dispose` always runs last.
            if (disposing && components != null)
            {
                components.Dispose();
                Filter1.MATART = 0;
                Filter1.TabPageName = 0;
            }
            base.Dispose(disposing);
        }

    }
}
