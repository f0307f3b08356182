/*
 * Connects WinForms text boxes to files under configured base folders, draws previews of the
 * chosen files, and renames or looks up material keys in a Firebird database. The path pickers
 * start in the base folder, or in the folder of the path already in the box. They use the host's
 * GetFilename picker when Global.Params.InMegaCAD is set and an OpenFileDialog otherwise, then
 * store the result through GetRelativePath and enable the paired button. The paint helpers later
 * rebuild full paths from that stored text. The database methods read the system catalog for every
 * user-table column of domain D_MATERIAL, then update or probe each column, and the six MATHOLES
 * string columns as well.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using AlsaZo;

using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public static class MaterialsHelper
    {
        /// <summary>
        /// Sequential layout keeps the four ints in declaration order, so a pointer to this struct
        /// can be handed to DrawPrtFileW as a native rectangle.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        };

        /// <summary>
        /// The library path is relative, so it is resolved against a utils subfolder rather than a
        /// fixed install location; the three rectangle arguments are raw pointers, which requires
        /// an unsafe caller.
        /// </summary>
        [DllImport(@".\utils\prtdraw.dll", EntryPoint = "DrawPrtFileW")]
        public static extern unsafe void DrawPrtFileW([MarshalAs(UnmanagedType.LPWStr)] string fname, IntPtr hdc, RECT* rDisp, RECT* rVirt, RECT* rClip, uint flags);

        /// <summary>
        /// Receives the settings file that pictureBoxPaint supplies just before each DrawPrtFileW
        /// call.
        /// </summary>
        [DllImport(@".\utils\prtdraw.dll", EntryPoint = "SetMegaIniW")]
        public static extern void SetMegaIniW([MarshalAs(UnmanagedType.LPWStr)] string fname);

        /// <summary>
        /// Lets the user pick a .mac file and writes it into txt relative to Global.Params.MacPath.
        /// If the user cancels or returns an empty name, txt and btn are left unchanged.
        /// </summary>
        public static void GetPath(TextBox txt, ToolStripButton btn)
        {
            try
            {
                string strDefaultPath = Global.Params.MacPath;
                string strTmp = string.Empty;

                // Reopen the picker where the current file lives, e.g. MacPath "C:\Mac\" with txt
                // "sub\a.mac" gives "C:\Mac\sub"; an absolute txt wins in Path.Combine, so its own
                // folder is used.
                if (!string.IsNullOrEmpty(txt.Text))
                {
                    strDefaultPath = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(Global.Params.MacPath, txt.Text));
                }

                if (Global.Params.InMegaCAD)
                {
                    // strDefaultPath is used only on this branch and becomes a search pattern such
                    // as "C:\Mac\sub\*.mac".
                    strTmp = AlsaZo.Megacad.Call.GetFilename(LangSupp.Data.LoadString("Msg.SelectMacroFile", "Izbor datoteke makra"), Path.Combine(strDefaultPath, "*.mac"));
                    // An empty result from the host picker is treated as a cancel.
                    if (!string.IsNullOrEmpty(strTmp))
                    {
                        txt.Text = GetRelativePath(Global.Params.MacPath, strTmp);
                        btn.Enabled = true;
                    }
                } 
                else
                {
                    // The localized description is prefixed to the fixed "(*.mac)|*.mac" filter
                    // part, giving a single-entry dialog filter.
                    string fileExtension = LangSupp.Data.LoadString("Msg.MacFile", "Mac datoteke");
                    fileExtension = fileExtension + "(*.mac)|*.mac";
                    OpenFileDialog ofd = FileFolderDialog.OpenFileDialog(LangSupp.Data.LoadString("Msg.SelectFile2", "Izberi datoteko"), fileExtension);

                    // This recomputes the same folder as strDefaultPath for the standard dialog.
                    if (string.IsNullOrEmpty(txt.Text))
                    {
                        ofd.InitialDirectory = Global.Params.MacPath;
                    }
                    else
                    {
                        ofd.InitialDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(Global.Params.MacPath, txt.Text));
                    }
                   
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(ofd.FileName))
                        {
                            txt.Text = GetRelativePath(Global.Params.MacPath, ofd.FileName);
                            btn.Enabled = true;                      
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
        /// Same flow as GetPath, but it works against Global.Params.MtsxPath and *.mtsx files.
        /// pictureBoxPaintPng later reads the stored relative name back from the same base folder.
        /// </summary>
        public static void GetPathMstx(TextBox txt, ToolStripButton btn)
        {
            try
            {
                string strDefaultPath = Global.Params.MtsxPath;
                string strTmp = string.Empty;
                if (!string.IsNullOrEmpty(txt.Text))
                {
                    strDefaultPath = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(Global.Params.MtsxPath, txt.Text));
                }

                if (Global.Params.InMegaCAD)
                {
                    strTmp = AlsaZo.Megacad.Call.GetFilename(LangSupp.Data.LoadString("Msg.SelectFile2", "Izberi datoteko"), Path.Combine(strDefaultPath, "*.mtsx"));
                    if (!string.IsNullOrEmpty(strTmp))
                    {
                        txt.Text = GetRelativePath(Global.Params.MtsxPath, strTmp);
                        btn.Enabled = true;
                    }
                }
                else
                {
                    OpenFileDialog ofd = FileFolderDialog.OpenFileDialog(LangSupp.Data.LoadString("Msg.SelectFile2", "Izberi datoteko"), "MTSX Files(*.mtsx)|*.mtsx");

                    if (string.IsNullOrEmpty(txt.Text))
                    {
                        ofd.InitialDirectory = Global.Params.MtsxPath;
                    }
                    else
                    {
                        ofd.InitialDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(Global.Params.MtsxPath, txt.Text));
                    }

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(ofd.FileName))
                        {
                            txt.Text = GetRelativePath(Global.Params.MtsxPath, ofd.FileName);
                            btn.Enabled = true;                            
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
        /// Strips the base folder from fullPath when fullPath starts with it, comparing
        /// case-insensitively through ToUpper. Only the length of workingDirectory is removed, so a
        /// base without a trailing separator leaves one: "C:\Mac" and "C:\Mac\a.mac" give "\a.mac".
        /// A path outside the base is returned whole, and later Path.Combine calls then return that
        /// absolute path unchanged.
        /// </summary>
        public static string GetRelativePath(string workingDirectory, string fullPath)
        {
            if (fullPath.ToUpper().StartsWith(workingDirectory.ToUpper()))
            {
                return fullPath.Substring(workingDirectory.Length);              
            }
            return fullPath;
        }

        /// <summary>
        /// Picture variant of the path pickers, always using the standard dialog. It returns
        /// PicPath combined with whatever txt holds afterwards, so a cancelled dialog returns the
        /// previous selection. On a caught exception it returns "".
        /// </summary>
        public static string GetPicPath(TextBox txt, ToolStripButton btn)
        {
            try
            {
                string strDefaultPath = Global.Params.PicPath;
                string strTmp = string.Empty;

                if (!string.IsNullOrEmpty(txt.Text))
                {
                    strDefaultPath = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(Global.Params.PicPath, txt.Text));
                }

                // The using block disposes the dialog once the selection has been read.
                using (OpenFileDialog ofd = FileFolderDialog.OpenFileDialogForPicture())
                {
                    if (string.IsNullOrEmpty(txt.Text))
                    {
                        ofd.InitialDirectory = Global.Params.PicPath;
                    }
                    else
                    {
                        ofd.InitialDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(Global.Params.PicPath, txt.Text));
                    }

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(ofd.FileName))
                        {
                            txt.Text = GetRelativePath(Global.Params.PicPath, ofd.FileName);
                            btn.Enabled = true;
                        }
                    }
                }
                
                // If txt is empty this is just PicPath itself.
                return System.IO.Path.Combine(Global.Params.PicPath, txt.Text);
            }
            catch (SystemException ex )
            {
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
            
        }
      
        /// <summary>
        /// Intended as a PictureBox Paint handler with the macro text box passed in. It draws the
        /// file named by txt, relative to MacPath, through the native renderer into the control's
        /// device context.
        /// </summary>
        public static unsafe void pictureBoxPaint(object sender, PaintEventArgs e, TextBox txt)
        {

            PictureBox picturebpx = sender as PictureBox;
            Graphics gr = e.Graphics;
            
            // Inset by 10 pixels on each side: a 200x150 box gives left 10, top 10, right 190,
            // bottom 140, because Rectangle.Right equals X plus Width.
            System.Drawing.Rectangle rc = new System.Drawing.Rectangle(10, 10, picturebpx.Width - 20, picturebpx.Height - 20);
            RECT r = new RECT();
            r.left   = rc.Left;
            r.top    = rc.Top;
            r.right  = rc.Right;
            r.bottom = rc.Bottom;

            // The HDC taken from Graphics must be released before the Graphics object is used
            // again, which is why ReleaseHdc sits in finally and still runs on the early return
            // below.
            IntPtr handle = gr.GetHdc();
            try
            {
                string fname = System.IO.Path.Combine(Global.Params.MegacadDataPath, "MegaCAD.ini"); 
                string fnameFile = null;

                // Without the settings file nothing is drawn and the control keeps only its normal
                // background painting.
                if (File.Exists(fname) == false)
                {
                    return;
                }
                else                    
                {
                    // Called on every paint so the renderer is configured before DrawPrtFileW
                    // runs.
                    SetMegaIniW(fname);
                }

                
                
                fnameFile = System.IO.Path.Combine(Global.Params.MacPath, txt.Text);
                if (!string.IsNullOrEmpty(fnameFile))
                {
                    if (System.IO.File.Exists(fnameFile) == true)
                    {
                        // Only the display rectangle is supplied; the virtual and clip rectangle
                        // pointers are passed as null. The stack RECT needs no pinning because it
                        // is a local value.
                        DrawPrtFileW(fnameFile, handle, &r, null, null, 0x000F);
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }

            finally
            {              
                gr.ReleaseHdc(handle);
            }
        }


        /// <summary>
        /// Shows the preview image stored next to an .mtsx file, e.g. txt "parts\bolt.mtsx" loads
        /// MtsxPath + "parts\bolt_200.png". The Replace is case-sensitive and replaces every
        /// occurrence of ".mtsx". When the file is missing, the existing image stays.
        /// </summary>
        public static void pictureBoxPaintPng(TextBox txt, PictureBox pictureBox)
        {
            Image img = null;
            try
            {
                string pngFile = txt.Text;
                pngFile = pngFile.Replace(".mtsx", "_200.png");
               
                string fnameFile = System.IO.Path.Combine(Global.Params.MtsxPath, pngFile);
                if (!string.IsNullOrEmpty(fnameFile))
                {
                    if (System.IO.File.Exists(fnameFile) == true)
                    {
                        // Copying into a new Bitmap lets the temporary bitmap, which keeps its
                        // source file locked, be disposed at once, so the PNG is not held open
                        // while displayed.
                        using (var bmpTemp = new Bitmap(fnameFile))
                        {
                            img = new Bitmap(bmpTemp);
                        }

                        // Normal mode draws the image unscaled at the top-left corner.
                        pictureBox.SizeMode = PictureBoxSizeMode.Normal;
                        pictureBox.Image = img;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        

        /// <summary>
        /// Replaces OldValue with NewValue in every user-table column of domain D_MATERIAL,
        /// excluding the two listed tables and the listed key columns, and in MATHOLES.MH_STR1 to
        /// MH_STR6. All updates share one transaction. It returns false for empty input or any
        /// caught error and true after commit.
        /// </summary>
        public static bool RenameMatKey(string OldValue, string NewValue)
        {
            if (string.IsNullOrEmpty(OldValue)) return false;
            if (string.IsNullOrEmpty(NewValue)) return false;

            FbConnection conn = new FbConnection(Global.DB.ConnectionString);
            // A second connection is needed because the catalog reader stays open on conn while
            // the updates run on conn1.
            FbConnection conn1 = new FbConnection(Global.DB.ConnectionString);

            FbCommand getTableFileds = null;
            FbCommand cmd1 = null;
            string strSql;
            try
            {
                conn.Open();                              

                // Selects columns of base tables only: rows with a view BLR are excluded, and so
                // are system relations with a non-zero flag. Ordering by table and field position
                // makes the updates run table by table.
                strSql = " select f.rdb$relation_name as table_name, f.rdb$field_name as field_name, f.rdb$field_source " +
                        " from rdb$relation_fields f " +
                        " join rdb$relations r on f.rdb$relation_name = r.rdb$relation_name " +
                        " and r.rdb$view_blr is null " +
                        " and(r.rdb$system_flag is null or r.rdb$system_flag = 0) " +
                        " where f.rdb$field_source = 'D_MATERIAL' and " +
                        " (" +
                    "     (f.rdb$relation_name <> 'LISTELEMENTS') and" +
                    "     (f.rdb$relation_name <> 'MATERIALSINTL') and" +
                    "     (f.rdb$field_name <> 'MAT_KEY') and" +
                    "     (f.rdb$field_name <> 'MC_MAT_KEY') " +
                    "     and" +
                    "     (f.rdb$field_name <> 'MS_MAT_KEY') " +
                    "     and" +
                    "     (f.rdb$field_name <> 'MK3_MAT_KEY')" +
                    "     and" +
                    "     (f.rdb$field_name <> 'MK_MAT_KEY') " +
                    "     and" +
                    "     (f.rdb$field_name <> 'MH_MAT_KEY') " +
                    "     and" +
                    "     (f.rdb$field_name <> 'MST_MAT_KEY')" +
                    "     and" +
                    "     (f.rdb$field_name <> 'MAC_MAT_KEY') " +
                    " )" +

                    "   order by 1, f.rdb$field_position ";


                getTableFileds = new FbCommand(strSql, conn);

                FbDataReader reader = getTableFileds.ExecuteReader();

                conn1.Open();
                cmd1 = new FbCommand("", conn1);
                FbTransaction transaction = cmd1.Connection.BeginTransaction();
                cmd1.Transaction = transaction;
                // Both parameters are bound once and reused as CommandText changes for each
                // column.
                cmd1.Parameters.AddWithValue("@NewValue", NewValue);
                cmd1.Parameters.AddWithValue("@OldValue", OldValue);

                try
                {
                    while (reader.Read())
                    {
                        // Table and column names come from the catalog and are formatted into the
                        // SQL, while the key values stay parameters. A row for table T, column C
                        // runs "UPDATE T SET C = @NewValue WHERE C = @OldValue".
                        cmd1.CommandText = string.Format("UPDATE {0} SET {1} = @NewValue WHERE {1} = @OldValue ", reader["table_name"].ToString(), reader["field_name"].ToString());
                        cmd1.ExecuteNonQuery();
                    }

                    reader.Close();

                    //MATHOLES
                    for (int i = 1; i <= 6; i++)
                    {
                        // For i = 3 this runs "UPDATE MATHOLES SET MH_STR3 = @NewValue WHERE
                        // MH_STR3 = @OldValue".
                        cmd1.CommandText = "UPDATE MATHOLES SET MH_STR" + i.ToString() + " = @NewValue WHERE MH_STR" + i.ToString() + " = @OldValue";
                        cmd1.ExecuteNonQuery();
                    }



                    // Nothing is visible to other connections until this commit. A failure in any
                    // single update rolls back all of them.
                    transaction.Commit();
                    if(reader !=null) reader = null;
                }

                catch (SystemException ex)
                {
                    transaction.Rollback();
                    MessageBoxes.ShowErrorException(ex);
                    return false;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return false;
            }
            finally
            {
                // Both connections are disposed on every exit path, including the early returns
                // from the catch blocks.
                conn.Dispose();
                conn1.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Looks for a type-1 MATERIALDOC with a line matching the supplier number and material key
        /// and whose MD_SUPP equals msSuppKey. On a match only the first row's MD_KEY is copied out
        /// and true is returned; otherwise MD_KEY is left untouched. There is no catch here, so
        /// database errors reach the caller.
        /// </summary>
        public static bool CheckIfExistRecordInMaterials(string matValue, string msSuppKey, string msSuppNr, ref string MD_KEY)
        {
            bool retVal = false;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open(); // Open the connection

                // Values are concatenated into the SQL through the Quoted extension rather than
                // bound as parameters.
                string strSql = " SELECT MD_KEY " +
                                " FROM MATERIALDOC " +
                                " INNER JOIN  MATERIALDOCLINE on (MATERIALDOC.MD_ID = MATERIALDOCLINE.MDL_MD_ID) " +
                                " WHERE " +
                                " MATERIALDOC.MD_TYPE = 1 AND " +
                                " MATERIALDOCLINE.MDL_MAT_SUPP_NR = " + msSuppNr.Quoted() + " AND " +
                                " MATERIALDOCLINE.MDL_MAT_KEY = " + matValue.Quoted() + " AND " +
                                " MATERIALDOC.MD_SUPP = " +msSuppKey.Quoted();

                using (var cmd = new FbCommand(strSql, conn))
                {
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            MD_KEY = reader["MD_KEY"].ToString();
                            retVal = true;
                        }
                        reader.Close();
                    }
                }
                conn.Dispose();
            }

            return retVal;
        }




        /// <summary>
        /// Reports whether matKey is referenced by any D_MATERIAL column outside the excluded
        /// tables, or by any MATHOLES.MH_STR column. A caught error is shown and the result found
        /// so far is returned, which may be false.
        /// </summary>
        public static bool MaterialExistInDatabase(string matKey)
        {
            bool retVal = false;
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open(); // Open the connection

                    // This excludes more tables than RenameMatKey, including MATERIALS and
                    // MATHOLES. MATHOLES is checked separately below.
                    string strSql = " select f.rdb$relation_name as table_name, f.rdb$field_name as field_name, f.rdb$field_source " +
                        " from rdb$relation_fields f " +
                        " join rdb$relations r on f.rdb$relation_name = r.rdb$relation_name " +
                        " and r.rdb$view_blr is null " +
                        " and(r.rdb$system_flag is null or r.rdb$system_flag = 0) " +
                        " where f.rdb$field_source = 'D_MATERIAL' and " +
                        " (" +
                    "     (f.rdb$relation_name <> 'LISTELEMENTS') and" +
                    "     (f.rdb$relation_name <> 'MATERIALS') and" +
                    "     (f.rdb$relation_name <> 'MATKTMKM3') and" +
                    "     (f.rdb$relation_name <> 'MATCONTI') and" +
                    "     (f.rdb$relation_name <> 'MATSUPP') and" +
                    "     (f.rdb$relation_name <> 'MATHOLES') and" +
                    "     (f.rdb$relation_name <> 'MATACT') and" +
                    "     (f.rdb$relation_name <> 'MATERIALSINTL') and" +
                    "     (f.rdb$relation_name <> 'MATKEY')" +
                    " )" +
                    "  order by 1, f.rdb$field_position ";
                    using (var cmd = new FbCommand(strSql, conn))
                    {
                        using (FbDataReader reader1 = cmd.ExecuteReader())
                        {
                            while (reader1.Read())
                            {
                                // Catalog names are fixed-width and padded with spaces, so they
                                // are trimmed before being built into SQL. The inner reader runs
                                // on the same connection while reader1 is still open.
                                using (var cmd1 = new FbCommand("SELECT " + reader1["field_name"].ToString().Trim() + " FROM " + reader1["table_name"].ToString().Trim() + " WHERE " + reader1["field_name"].ToString().Trim() + " = " + matKey.Quoted(), conn))
                                {
                                    using (FbDataReader reader = cmd1.ExecuteReader())
                                    {
                                        if (reader.Read())
                                        {
                                            // A hit only sets the flag; the loop keeps querying
                                            // the remaining columns.
                                            retVal = true;
                                        }
                                        reader.Close();
                                    }
                                }
                            }
                            reader1.Close();
                        }

                        //HOLES
                        

                        for (int i = 1; i <= 6; i++) 
                        {
                            // For i = 1 this queries "SELECT MH_STR1 FROM MATHOLES WHERE MH_STR1 =
                            // " followed by the quoted key.
                            using (var cmd1 = new FbCommand("SELECT MH_STR" + i.ToString() + " FROM MATHOLES WHERE MH_STR" + i.ToString() + " = " + matKey.Quoted(), conn))
                            {
                                using (FbDataReader reader = cmd1.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        retVal = true;
                                    }
                                    reader.Close();
                                }
                            }
                        }

                    }
                    conn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            return retVal;
        }
    }
}
