/*
 * Runs one-off maintenance on the Firebird database: it makes schema changes from SQL text and
 * runs bulk data passes over MATERIALS, IMAGES, MATCONTI, MATERIALSINTL and MATHOLES. The schema
 * helpers share one static command buffer. A caller clears it, appends fragments, then executes
 * the whole text in one call through SqlFunc.ExecuteCmdSql, so those calls must run in that order
 * and must not interleave. The row-by-row passes open their own FbConnection and show a
 * FormProgress window that advances as rows are processed. They call Application.DoEvents so the
 * window can repaint while the loop runs on the UI thread. UpdateImages sends each material
 * picture through InsertUpdatePicture, which reuses or inserts an IMAGES row and links it back
 * through GetImgIdAndUpdateMaterials; CorrectImage later merges IMAGES rows that share one file
 * name. Every pass that opens its own connection catches SystemException and shows it in a message
 * box instead of rethrowing.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MelbeMex
{
    public static class MetadataHelper
    {
        /// <summary>
        /// Shared, process-wide SQL text buffer used by Add, Clear and Execute. Because it is
        /// static and not reset by Execute, text left over from an earlier call stays in it until
        /// Clear runs, so every builder in this class calls Clear first.
        /// </summary>
        private static string Command = string.Empty;

        /// <summary>
        /// Dodaj SQL ukaz
        /// </summary>
        public static void Add(string text)
        {
            // Each fragment is followed by one space, so fragments need no separators of their
            // own. For example, Add("begin") then Add("end") leaves "begin end " in the buffer.
            Command += text + " ";
        }
        /// <summary>
        /// Ciste ukazo
        /// </summary>
        public static void Clear()
        {
            // Must be called before building a new statement; otherwise the next Execute sends the
            // old text followed by the new.
            MetadataHelper.Command = "";
        }
        /// <summary>
        /// Izvrsi metapodatkovno spremembo
        /// </summary>
        public static void Execute()
        {
            // Sends the whole accumulated buffer as one command and leaves the buffer unchanged,
            // so calling Execute twice without Clear runs the same text twice.
            SqlFunc.ExecuteCmdSql(Command);
        }

        /// <summary>
        /// Dodaj primarni ključ
        /// </summary>
        public static void CreatePK(string fields, string table)
        {
            // Example: CreatePK("A,B", "T") executes "ALTER TABLE T ADD CONSTRAINT PK_T PRIMARY
            // KEY(A,B) USING INDEX IDX_PK_T; ". The constraint and index names come only from the
            // table name, so each table can take this call once.
            MetadataHelper.Clear();
            MetadataHelper.Add("ALTER TABLE " + table + " ADD CONSTRAINT PK_" + table + " PRIMARY KEY(" + fields + ") USING INDEX IDX_PK_" + table + ";");
            MetadataHelper.Execute();
        }
        /// <summary>
        /// Dodaj master detail povezavo
        /// </summary>
        public static void CreateMasterDetail(string masterTable, string detailTable, string masterTableKey, string detailTableKey)
        {
            // The constraint and index are named only after the detail table (FK_<detail>,
            // IDX_FK_<detail>), so one detail table can receive only one link through this method.
            // Deletes and key updates on the master cascade to the detail rows.
            MetadataHelper.Clear();
            MetadataHelper.Add("ALTER TABLE " + detailTable + " ADD CONSTRAINT FK_" + detailTable + " FOREIGN KEY (" + detailTableKey + ") REFERENCES " + masterTable + "(" + masterTableKey + ") ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_" + detailTable + ";");
            MetadataHelper.Execute();
        }
        /// <summary>
        /// Dodaj generator + trigger
        /// </summary>
        public static void CreateGeneratorTrigger(string field, string table)
        {
            // Runs three separate commands in a fixed order: create the generator, reset it to 0,
            // then create the trigger that reads it. The trigger text refers to the generator, so
            // the generator must exist before the third command runs.
            MetadataHelper.Clear();
            MetadataHelper.Add("CREATE GENERATOR G$_" + table + "_" + field + ";");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            MetadataHelper.Add("SET GENERATOR G$_" + table + "_" + field + " TO 0;");
            MetadataHelper.Execute();

            // The Add calls below produce one line. For field ID on table X the buffer becomes
            // "CREATE TRIGGER T$_ID FOR X ACTIVE BEFORE INSERT POSITION 0 As begin if (new.ID is
            // null) then new.ID = gen_id(G$_X_ID,1); end ". The generator name includes the table
            // but the trigger name uses only the field.
            MetadataHelper.Clear();
            MetadataHelper.Add("CREATE TRIGGER T$_" + field + " FOR " + table);
            MetadataHelper.Add("ACTIVE BEFORE INSERT POSITION 0");
            MetadataHelper.Add("As");
            MetadataHelper.Add("begin");
            // Only an insert that leaves the field null draws the next generator value; an
            // explicit value supplied by the caller is kept.
            MetadataHelper.Add("if (new." + field + " is null) then");
            MetadataHelper.Add("    new." + field + " = gen_id(G$_" + table + "_" + field + ",1);");
            MetadataHelper.Add("end");
            MetadataHelper.Execute();
        }

        /// <summary>
        /// Works in three passes on one connection: pictures stored in MATERIALS.MAT_PIC, pictures
        /// loaded from files named in MAT_PIC_FILE, and finally the IMAGES blobs, which are each
        /// rewritten as a JPEG through ResizeMinSize(400, 500). The method opens no transaction of
        /// its own, so when an exception is caught, the updates already sent by earlier rows are
        /// not undone here.
        /// </summary>
        public static void UpdateImages()
        {
            try
            {
                using (FormProgress formProgress = new FormProgress())
                {
                    formProgress.HideButton = true;
                    formProgress.progressBar1.Value = 0;
                    formProgress.progressBar1.Step = 1;

                    using (var connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        // Progress total is the sum of two counts. A material that has both a blob
                        // and a file name is counted twice, which matches the two loops below that
                        // each advance the bar once for it. The IMAGES loop does not advance the
                        // bar at all.
                        connect.Open();

                        // izracunaj koliko je slik v bazi
                        int max = GetMatImgCount("SELECT count(*) as cou FROM MATERIALS WHERE MAT_PIC is not null", connect)
                            + GetMatImgCount("SELECT count(*) as cou FROM MATERIALS WHERE MAT_PIC_FILE <> ''", connect);

                        formProgress.Init(max);
                        formProgress.label.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.UpdatePicture", "Poteka posodabljanje slik. Prosim počakajte.");
                        Application.DoEvents();

                        formProgress.Show();

                        #region Loop MATERIALS where MAT_PIC is not null

                        using (FbCommand commandPic = new FbCommand("SELECT MAT_KEY, MAT_PIC, MAT_IMAGE_ID FROM MATERIALS WHERE MAT_PIC is not null", connect))
                        using (FbDataReader readerPic = commandPic.ExecuteReader())
                        {
                            while (readerPic.Read())
                            {
                                // The WHERE clause excludes null blobs, so the cast to byte[] has
                                // a value on every row read here.
                                byte[] pictureMaterials = (byte[])readerPic["MAT_PIC"];

                                // No file name is passed, so an IMAGES row inserted from this pass
                                // gets a null IMG_FILE.
                                InsertUpdatePicture(connect, readerPic, pictureMaterials);

                                formProgress.progressBar1.Value += 1;
                                Application.DoEvents();
                            }

                            readerPic.Close();
                        }

                        #endregion

                        #region Loop MATERIALS where MAT_PIC_FILE <> ''

                        using (FbCommand commandPicFile = new FbCommand("SELECT MAT_KEY, MAT_PIC, MAT_IMAGE_ID, MAT_PIC_FILE FROM MATERIALS WHERE MAT_PIC_FILE <> '' ", connect))
                        using (FbDataReader readerPicFile = commandPicFile.ExecuteReader())
                        {
                            while (readerPicFile.Read())
                            {
                                // MAT_PIC_FILE is treated as relative to Global.Params.PicPath;
                                // for example a value of door.jpg is looked up as
                                // PicPath\door.jpg.
                                string fileName = System.IO.Path.Combine(Global.Params.PicPath, readerPicFile["MAT_PIC_FILE"].ToString());
                                // Files that are missing are skipped without an error, but the
                                // progress bar still advances for them so that the total stays
                                // consistent.
                                if (File.Exists(fileName))
                                {
                                    byte[] pictureMaterials;
                                    Image image = Image.FromFile(fileName);
                                    using (var memoryStream = new MemoryStream())
                                    {
                                        // The file is re-encoded as JPEG whatever its original
                                        // format, so the bytes compared in InsertUpdatePicture are
                                        // the JPEG bytes, not the file's raw contents.
                                        image.Save(memoryStream, ImageFormat.Jpeg);
                                        pictureMaterials = memoryStream.ToArray();
                                    }

                                    // Passes the stored MAT_PIC_FILE value (not the combined full
                                    // path) so that IMAGES.IMG_FILE records the name as it appears
                                    // in MATERIALS.
                                    InsertUpdatePicture(connect, readerPicFile, pictureMaterials, readerPicFile["MAT_PIC_FILE"].ToString());
                                }

                                formProgress.progressBar1.Value += 1;
                                Application.DoEvents();
                            }

                            readerPicFile.Close();
                        }

                        #endregion

                        #region Loop IMAGES

                        // Updates on the same connection are issued while this reader is still
                        // open. Each IMG_BLOB is decoded, resized and written back under its own
                        // IMG_ID.
                        using (FbCommand command = new FbCommand("SELECT IMG_ID, IMG_BLOB FROM IMAGES", connect))
                        using (FbDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                byte[] pictureMaterials = (byte[])reader["IMG_BLOB"];

                                Image i = null;
                                using (var memoryStreamI = new MemoryStream(pictureMaterials))
                                {
                                    // Image.FromStream needs its stream for as long as the image
                                    // lives. Copying it into a new Bitmap lets both the source
                                    // image and the MemoryStream be disposed before the resize.
                                    using (Image src = Image.FromStream(memoryStreamI))
                                        i = new Bitmap(src);
                                }
                                // ResizeMinSize is an extension called with 400 and 500. Its
                                // result is disposed after it is saved, while i itself is left to
                                // the garbage collector.
                                using (Image thumbnail = i.ResizeMinSize(400, 500))
                                {
                                    byte[] iB = null;
                                    using (var memoryStream = new MemoryStream())
                                    {
                                        thumbnail.Save(memoryStream, ImageFormat.Jpeg);
                                        iB = memoryStream.GetBuffer();
                                    }

                                    CollectionParametersSql param = new CollectionParametersSql();
                                    param.Add(new ParametriSql("IMG_ID", reader["IMG_ID"].ToString()));
                                    param.Add(new ParametriSql("IMG_BLOB", iB));
                                    // The blob goes in as a parameter while IMG_ID is passed as
                                    // text. The statement touches only the row just read.
                                    SqlFunc.ExecuteCmdSqlWithConnect("UPDATE IMAGES SET IMG_BLOB=@IMG_BLOB WHERE IMG_ID=@IMG_ID", param, connect);
                                }
                            }

                            reader.Close();
                        }

                        #endregion

                        connect.Dispose();
                    }
                }
            }
            catch (System.SystemException sysExc)
            {
                // One catch covers all three passes. The first failing row ends the whole method,
                // and the progress form is disposed by the using block.
                MessageBoxes.ShowErrorException(sysExc);
            }
        }

        /// <summary>
        /// Links the material on the reader's current row to an IMAGES row. It either reuses the
        /// image whose blob equals the material's stored MAT_PIC, or inserts pictureMaterials as a
        /// new image. The reader must be positioned on a row that has a MAT_KEY column.
        /// </summary>
        public static void InsertUpdatePicture(FbConnection connect, FbDataReader reader, byte[] pictureMaterials, string fileName = null)
        {
            // The join matches IMAGES rows whose blob equals this material's MAT_PIC, that is,
            // images already holding the picture stored on the material. Only the first matching
            // row is read below.
            using (FbCommand command = new FbCommand(" SELECT IMG_BLOB, IMG_ID, MAT_KEY FROM IMAGES INNER JOIN MATERIALS ON MATERIALS.MAT_PIC = IMAGES.IMG_BLOB " +
                " WHERE MATERIALS.MAT_KEY = " + reader["MAT_KEY"].ToString().Quoted(), connect))
            using (FbDataReader readerI = command.ExecuteReader())
            {
                if (readerI.Read())
                {
                    byte[] pictureImages = (byte[])readerI["IMG_BLOB"];

                    // ce se picture - slika ni enaka
                    if (!ByteArrayCompare(pictureMaterials, pictureImages))
                    {
                        CollectionParametersSql param = new CollectionParametersSql();
                        param.Add(new ParametriSql("IMG_BLOB", pictureMaterials));
                        param.Add(new ParametriSql("IMG_FILE", fileName));
                        // The new row's IMG_ID is not returned by this insert. It is recovered
                        // afterwards as MAX(IMG_ID), so no other insert into IMAGES may come
                        // between these two calls.
                        SqlFunc.ExecuteCmdSqlWithConnect("INSERT INTO IMAGES(IMG_BLOB,IMG_FILE) VALUES (@IMG_BLOB,@IMG_FILE)", param, connect);

                        // najdi nov IMG_ID in updatej material
                        GetImgIdAndUpdateMaterials(reader["MAT_KEY"].ToString(), connect);
                    }
                    else // update z obstoječo IMG_ID 
                    {
                        // Both the existing IMG_ID and the material key come from the join reader,
                        // so the material is pointed at the image that already holds its exact
                        // picture and no new row is created.
                        SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATERIALS SET MAT_IMAGE_ID = " + readerI["IMG_ID"].ToString() +
                            " WHERE MAT_KEY = " + readerI["MAT_KEY"].ToString().Quoted(), connect);
                    }
                }
                else
                {
                    CollectionParametersSql param = new CollectionParametersSql();
                    // IMAGES ce picture ne obstaja, insert nova slika
                    param.Add(new ParametriSql("IMG_BLOB", pictureMaterials));
                    param.Add(new ParametriSql("IMG_FILE", fileName));
                    SqlFunc.ExecuteCmdSqlWithConnect("INSERT INTO IMAGES(IMG_BLOB,IMG_FILE) VALUES (@IMG_BLOB,@IMG_FILE)", param, connect);

                    // najdi nov IMG_ID in updatej material
                    GetImgIdAndUpdateMaterials(reader["MAT_KEY"].ToString(), connect);
                }

                readerI.Close();
            }
        }

        /// <summary>
        /// Compares two byte arrays element by element. A null on either side gives false, so two
        /// nulls are also unequal. Arrays of different length are unequal, and two empty arrays are
        /// equal. Example: {1,2} against {1,3} passes the length check and returns false at index
        /// 1.
        /// </summary>
        public static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            if (a1 == null || a2 == null)
                return false;
            if (a1.Length != a2.Length)
                return false;
            for (int i = 0; i < a1.Length; i++)
                if (a1[i] != a2[i])
                    return false;
            return true;
        }

        /// <summary>
        /// Sets MAT_IMAGE_ID of the given material to the highest IMG_ID in IMAGES. This relies on
        /// the newest IMAGES row holding the highest id. Example: if the insert just made produced
        /// IMG_ID 42, the material gets MAT_IMAGE_ID = 42.
        /// </summary>
        public static void GetImgIdAndUpdateMaterials(string matKey, FbConnection connect)
        {
            // Only a Closed connection is reopened; any other state is used as is.
            if (connect.State == ConnectionState.Closed)
                connect.Open();

            int imgId = 0;
            using (FbCommand command = new FbCommand("SELECT MAX(IMG_ID) as IMG_ID FROM IMAGES", connect))
            using (FbDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    imgId = MtConvert.StrToInt(reader["IMG_ID"].ToString());
                    // A result that converts to 0 leaves the material unchanged instead of
                    // pointing it at id 0.
                    if(imgId != 0)
                        SqlFunc.ExecuteCmdSqlWithConnect("UPDATE MATERIALS SET MAT_IMAGE_ID = " + imgId + " WHERE MAT_KEY = " + matKey.Quoted(), connect);
                }

                reader.Close();
            }
        }


        /// <summary>
        /// Renumbers MATCONTI.MC_IDX as 1, 2, 3, … in MC_MAT_KEY order and returns how many rows
        /// were reached. Example: rows (A,x), (A,y), (B,z) get 1, 2, 3 and the method returns 3.
        /// Rows sharing an MC_MAT_KEY have no defined order among themselves.
        /// </summary>
        public static int UpdateMatConti()
        {
            var lastIDX = 0;
            try
            {
                using (FormProgress formProgress = new FormProgress())
                {
                    formProgress.HideButton = true;
                    formProgress.progressBar1.Value = 0;
                    formProgress.progressBar1.Step = 1;

                    using (var connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        connect.Open();

                        formProgress.Init(MATCONTI.Count());
                        formProgress.label.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.UpdateMatConti", "Poteka posodabljanje tabele Nadaljevalni materiali. Prosim počakajte.");
                        Application.DoEvents();

                        formProgress.Show();

                        using (FbCommand command = new FbCommand("SELECT MC_MAT_KEY, MC_MAT_KC FROM MATCONTI ORDER BY MC_MAT_KEY", connect))
                        {
                            // CommandTimeout is in seconds and applies to the SELECT only. The
                            // per-row UPDATE commands keep their own default.
                            command.CommandTimeout = 60;

                            using (FbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // The counter rises before the UPDATE runs. If that UPDATE
                                    // throws, the caught exception still leaves lastIDX counting
                                    // the failed row, and that is what the method returns.
                                    lastIDX++;
                                    // Each row is matched on the pair MC_MAT_KEY and MC_MAT_KC. If
                                    // the same pair appears twice, both rows receive the later
                                    // index.
                                    FbCommand command2 = new FbCommand(" UPDATE MATCONTI SET MC_IDX = " + lastIDX + " " +
                                        " WHERE MC_MAT_KEY = " + reader["MC_MAT_KEY"].ToString().Quoted() + " AND MC_MAT_KC = " + reader["MC_MAT_KC"].ToString().Quoted(), connect);
                                    try
                                    {
                                        command2.ExecuteNonQuery();
                                    }
                                    finally
                                    {
                                        if (command2 != null) command2.Dispose();
                                    }

                                    formProgress.progressBar1.Value += 1;
                                    Application.DoEvents();
                                }

                                reader.Close();
                            }
                        }

                        connect.Dispose();
                    }
                }
            }
            catch (System.SystemException sysExc)
            {
                MessageBoxes.ShowErrorException(sysExc);
            }

            // Returns 0 when the form or connection fails before the first row, and otherwise the
            // number of rows reached, even after a caught error.
            return lastIDX;
        }

        /// <summary>
        /// Runs a count query and returns its single value. The SQL must alias its count as cou,
        /// because that column is read by name. If no row comes back, the result is 0. The
        /// connection is opened if it is in any state other than Open.
        /// </summary>
        private static int GetMatImgCount(string sql, FbConnection connect)
        {
            var count = 0;
            if (connect.State != ConnectionState.Open)
                connect.Open();

            using (FbCommand command = new FbCommand(sql, connect))
            using (FbDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    count = MtConvert.StrToInt(reader["cou"].ToString());
                }

                reader.Close();
            }

            return count;
        }

        /// <summary>
        /// Kopira iz Materials v MaterialsIntl
        /// </summary>
        public static void CopyMaterialsToMaterialsIntl()
        {
            try
            {
                using (FormProgress formProgress = new FormProgress())
                {
                    formProgress.HideButton = true;
                    formProgress.progressBar1.Value = 0;
                    formProgress.progressBar1.Step = 1;

                    using (var connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        connect.Open();

                        formProgress.Init(MATERIALS.Count());
                        formProgress.label.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.MaterialsToMaterialsIntl", "Poteka posodabljanje tabele materialov. Prosim počakajte.");
                        Application.DoEvents();

                        formProgress.Show();

                        List<string> fieldList = new List<string>();
                        // Column order is fixed as key, description, second description, memo. The
                        // parameter names below must match these names, because the VALUES list is
                        // made from the same list.
                        fieldList.Add("MI_MAT_KEY");

                        string matDesc = string.Empty, matDesc2 = string.Empty, matMemo = string.Empty;
                        if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Slovenski)
                        {
                            matDesc = "MAT_DESC_SLO";
                            matDesc2 = "MAT_DESC2_SLO";
                            matMemo = "MAT_MEMO_SLO";
                        }
                        else if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
                        {
                            matDesc = "MAT_DESC_HRV";
                            matDesc2 = "MAT_DESC2_HRV";
                            matMemo = "MAT_MEMO_HRV";
                        }
                        else if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
                        {
                            matDesc = "MAT_DESC_DEU";
                            matDesc2 = "MAT_DESC2_DEU";
                            matMemo = "MAT_MEMO_DEU";
                        }
                        else if (Global.Params.Language == VelraLin.LanguageSupport.Languages.English)
                        {
                            matDesc = "MAT_DESC_ENG";
                            matDesc2 = "MAT_DESC2_ENG";
                            matMemo = "MAT_MEMO_ENG";
                        }

                        // Only the four languages checked above set these column names.
                        fieldList.Add(matDesc);
                        fieldList.Add(matDesc2);
                        fieldList.Add(matMemo);

                        string sqlInsert = "INSERT INTO MATERIALSINTL ( " + string.Join(",", fieldList) + " )";
                        // Example for Slovenski: the join gives
                        // "MI_MAT_KEY,MAT_DESC_SLO,MAT_DESC2_SLO,MAT_MEMO_SLO". The Replace turns
                        // each "," into ",@", and the leading "@" completes
                        // "@MI_MAT_KEY,@MAT_DESC_SLO,@MAT_DESC2_SLO,@MAT_MEMO_SLO".
                        string sqlValue = " VALUES ( @" + string.Join(",", fieldList).Replace(",", ",@") + " )";

                        using (FbCommand command = new FbCommand("SELECT MAT_KEY, MAT_DESC, MAT_DESC2, MAT_MEMO FROM MATERIALS ORDER BY MAT_KEY", connect))
                        {
                            command.CommandTimeout = 60;

                            using (FbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    CollectionParametersSql param = new CollectionParametersSql();
                                    param.Add(new ParametriSql("MI_MAT_KEY", reader["MAT_KEY"].ToString()));
                                    param.Add(new ParametriSql(matDesc, reader["MAT_DESC"].ToString()));
                                    param.Add(new ParametriSql(matDesc2, reader["MAT_DESC2"].ToString()));
                                    string matMemStr = string.Empty;
                                    // A database null reads as DBNull, whose ToString is empty, so
                                    // null memos are stored as an empty string and never reach the
                                    // byte[] cast.
                                    if (!string.IsNullOrEmpty(reader["MAT_MEMO"].ToString()))
                                    {
                                        byte[] matMemB = (byte[])reader["MAT_MEMO"];
                                        // The memo blob is decoded as UTF-8 before it is stored as
                                        // text.
                                        matMemStr = System.Text.Encoding.UTF8.GetString(matMemB, 0, matMemB.Length);
                                    }
                                    param.Add(new ParametriSql(matMemo, matMemStr));

                                    // The INSERT text is built once outside the loop. Only the
                                    // parameter values change from row to row.
                                    SqlFunc.ExecuteCmdSqlWithConnect(sqlInsert + sqlValue, param, connect);

                                    formProgress.progressBar1.Value += 1;
                                    Application.DoEvents();
                                }

                                reader.Close();
                            }
                        }

                        connect.Dispose();
                    }
                }
            }
            catch (System.SystemException sysExc)
            {
                MessageBoxes.ShowErrorException(sysExc);
            }
        }

        /// <summary>
        /// Popravi id slike v tabeli IMAGES
        /// </summary>
        public static void CorrectImage()
        {
            bool finish = false;
            try
            {
                using (FormProgress formProgress = new FormProgress())
                {
                    formProgress.HideButton = true;
                    formProgress.progressBar1.Value = 0;
                    formProgress.progressBar1.Step = 1;

                    // connect1 does all reading; connect2 carries the one transaction that holds
                    // every delete and update. The whole merge is therefore committed or rolled
                    // back as a unit, while the reads on connect1 run outside that transaction.
                    FbConnection connect1 = new FbConnection(Global.DB.ConnectionString);
                    connect1.Open();
                    FbConnection connect2 = new FbConnection(Global.DB.ConnectionString);
                    FbCommand command = new FbCommand("", connect2);
                    command.Connection.Open();
                    FbTransaction trans = command.Connection.BeginTransaction();
                    command.Transaction = trans;

                    try
                    {
                        formProgress.label.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.UpdatePicture", "Poteka posodabljanje slik. Prosim počakajte.");
                        Application.DoEvents();

                        formProgress.Show();

                        // Collects (kept id, file name) pairs first, so the delete pass below
                        // works from a finished list and not from a reader over the rows being
                        // deleted.
                        DataTable dt = new DataTable();
                        dt.Columns.Add("IMG_ID", typeof(int));
                        dt.Columns.Add("IMG_FILE", typeof(string));

                        // Files are grouped and ordered by their lowest IMG_ID; the kept id comes
                        // from the inner query below, not from this order.
                        using (FbCommand commandFile = new FbCommand("SELECT IMG_FILE as IMG_FILE FROM IMAGES WHERE IMG_FILE is not null GROUP BY IMG_FILE ORDER BY MIN(IMG_ID)", connect1))
                        using (FbDataReader readerFile = commandFile.ExecuteReader())
                        {
                            while (readerFile.Read())
                            {
                                using (FbCommand commandInt = new FbCommand(" SELECT FIRST 1 IMG_ID as IMG_ID " +
                                " FROM IMAGES " +
                                " WHERE IMG_FILE = " + readerFile["IMG_FILE"].ToString().Quoted(), connect1))
                                using (FbDataReader readerInt = commandInt.ExecuteReader())
                                {
                                    if (readerInt.Read())
                                    {
                                        DataRow row = dt.NewRow();
                                        row["IMG_ID"] = readerInt["IMG_ID"].ToString();
                                        row["IMG_FILE"] = readerFile["IMG_FILE"].ToString();
                                        dt.Rows.Add(row);
                                    }

                                    readerInt.Close();
                                }

                                // The total is not known in advance, so the maximum is kept two
                                // ahead of the value before each step. Example: value 0 gives
                                // maximum 2 and then value 1; the next step gives maximum 3 and
                                // value 2, so the bar never reports completion.
                                formProgress.progressBar1.Maximum = formProgress.progressBar1.Value + 2;
                                formProgress.progressBar1.Value += 1;
                                Application.DoEvents();
                            }

                            readerFile.Close();
                        }

                        // Only the value is reset; the maximum from the first phase stays until
                        // the first step below moves it again.
                        formProgress.progressBar1.Value = 0;
                        foreach (DataRow dr in dt.Rows)
                        {
                            int imgId = MtConvert.StrToInt(dr["IMG_ID"].ToString());

                            // Files that have a single row need no merging and are skipped without
                            // reading their ids.
                            if (Data.Count("IMAGES", connect1, "IMG_FILE = " + dr["IMG_FILE"].ToString().Quoted()) > 1)
                            {
                                using (FbCommand commandImg = new FbCommand(" SELECT IMG_ID FROM IMAGES " +
                                   " WHERE IMG_FILE = " + dr["IMG_FILE"].ToString().Quoted() + " AND IMG_ID <> " + imgId + " ORDER BY IMG_ID", connect1))
                                using (FbDataReader readerImgId = commandImg.ExecuteReader())
                                {
                                    while (readerImgId.Read())
                                    {
                                        var img_id = MtConvert.StrToInt(readerImgId["IMG_ID"].ToString());

                                        // The delete and the repointing run for each extra id in
                                        // ascending order, inside the transaction on connect2.
                                        command.CommandText = "DELETE FROM IMAGES WHERE IMG_ID = " + img_id;
                                        command.ExecuteNonQuery();

                                        command.CommandText = "UPDATE MATERIALS SET MAT_IMAGE_ID = " + imgId + " WHERE MAT_IMAGE_ID = " + img_id;
                                        command.ExecuteNonQuery();

                                        formProgress.progressBar1.Maximum = formProgress.progressBar1.Value + 2;
                                        formProgress.progressBar1.Value += 1;
                                        Application.DoEvents();
                                    }

                                    readerImgId.Close();
                                }
                            }
                        }

                        // Reached only when every step succeeded. Any SystemException goes to the
                        // catch, which shows it and rolls back everything done in this method.
                        trans.Commit();

                        // Set only after the commit, so the success message appears only when the
                        // merge was stored.
                        finish = true;
                    }
                    catch (System.SystemException sysExc)
                    {
                        MessageBoxes.ShowErrorException(sysExc);
                        trans.Rollback();
                    }
                    finally
                    {
                        // Both connections are disposed whether the commit or the rollback ran.
                        connect2.Dispose();
                        connect1.Dispose();
                    }
                }

                if (finish)
                {
                    MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.UpdatePictureFinish", "Slike so uspešno prepisane."));
                }
            }
            catch (System.SystemException sysExc)
            {
                MessageBoxes.ShowErrorException(sysExc);
            }
        }

        /// <summary>
        /// Replaces each IMAGES.IMG_FILE value with only its file name, dropping any directory
        /// part. Example: img\door.jpg becomes door.jpg, and a value that is already door.jpg is
        /// written back unchanged. All updates run in one transaction on connect2 while connect1
        /// reads.
        /// </summary>
        public static void UpdateFileInImages()
        {
            try
            {
                using (FormProgress formProgress = new FormProgress())
                {
                    formProgress.HideButton = true;
                    formProgress.progressBar1.Value = 0;
                    formProgress.progressBar1.Step = 1;
                    
                    FbConnection connect1 = new FbConnection(Global.DB.ConnectionString);
                    connect1.Open();
                    FbConnection connect2 = new FbConnection(Global.DB.ConnectionString);
                    FbCommand command = new FbCommand("", connect2);
                    command.Connection.Open();
                    FbTransaction trans = command.Connection.BeginTransaction();
                    command.Transaction = trans;

                    try
                    {
                        formProgress.label.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.UpdatePicture", "Poteka posodabljanje slik. Prosim počakajte.");
                        Application.DoEvents();

                        formProgress.Show();
                        // The bar's maximum is the count of rows that meet the same condition as
                        // the SELECT below, so one step per row read fills it.
                        formProgress.progressBar1.Maximum = Data.Count("IMAGES", connect1, "(IMG_FILE <> null or IMG_FILE <> '')");

                        using (FbCommand commandFile = new FbCommand("SELECT IMG_ID, IMG_FILE FROM IMAGES WHERE(IMG_FILE <> null " +
                        " or IMG_FILE <> '') ORDER BY IMG_ID", connect1))
                        using (FbDataReader readerFile = commandFile.ExecuteReader())
                        {
                            while (readerFile.Read())
                            {
                                string fileName = Path.GetFileName(readerFile["IMG_FILE"].ToString());
                                // Rows without an id, or whose stripped name is empty, are left
                                // unchanged but still advance the bar.
                                if (!string.IsNullOrEmpty(readerFile["IMG_ID"].ToString()) && !string.IsNullOrEmpty(fileName))
                                {
                                    command.CommandText = "UPDATE IMAGES SET IMG_FILE = " + fileName.Quoted() +
                                        " WHERE IMG_ID = " + readerFile["IMG_ID"].ToString();
                                    command.ExecuteNonQuery();
                                }

                                formProgress.progressBar1.Value += 1;
                                Application.DoEvents();
                            }

                            readerFile.Close();
                        }

                        // Commits the renames only if every row succeeded; the catch rolls them
                        // all back.
                        trans.Commit();
                    }
                    catch (System.SystemException sysExc)
                    {
                        MessageBoxes.ShowErrorException(sysExc);
                        trans.Rollback();
                    }
                    finally
                    {
                        connect2.Dispose();
                        connect1.Dispose();
                    }
                }
            }
            catch (System.SystemException sysExc)
            {
                MessageBoxes.ShowErrorException(sysExc);
            }
        }

        /// <summary>
        /// Creates the MELUDN and MELUODPREMA tables with their keys, links and trigger as separate
        /// commands, in an order where each step depends on the ones before it. It has no error
        /// handling, so a failure propagates to the caller and leaves the earlier steps in place.
        /// The domains used (D_ORDER, D_DESC30, D_PRICE and others) must already exist.
        /// </summary>
        public static void UpdateObdevanDn()
        {
            MetadataHelper.Clear();
            MetadataHelper.Add("CREATE TABLE MELUDN(");
            MetadataHelper.Add("MDN_OR_KEY D_ORDER NOT NULL,");
            MetadataHelper.Add("MDN_POS_KEY SMALLINT NOT NULL,");
            MetadataHelper.Add("MDN_ST_NAROC D_DESC30,");
            MetadataHelper.Add("MDN_KOMISION D_DESC30,");
            MetadataHelper.Add("MDN_DAT_NAROC DATE,");
            MetadataHelper.Add("MDN_PODBOJ SMALLINT NOT NULL,");
            MetadataHelper.Add("MDN_KOLEKCIJA SMALLINT,");
            MetadataHelper.Add("MDN_LES SMALLINT,");
            MetadataHelper.Add("MDN_TIP SMALLINT,");
            MetadataHelper.Add("MDN_ODPIRANJE SMALLINT,");
            MetadataHelper.Add("MDN_NORMA SMALLINT,");
            MetadataHelper.Add("MDN_SIR NUMERIC(6, 1),");
            MetadataHelper.Add("MDN_VIS NUMERIC(6, 1),");
            MetadataHelper.Add("MDN_DEB NUMERIC(6, 1),");
            MetadataHelper.Add("MDN_KOL SMALLINT,");
            MetadataHelper.Add("MDN_MODEL SMALLINT,");
            MetadataHelper.Add("MDN_KRTACENO SMALLINT,");
            MetadataHelper.Add("MDN_LUZENJE SMALLINT,");
            MetadataHelper.Add("MDN_POVRSINSKA SMALLINT,");
            MetadataHelper.Add("MDN_LETVE SMALLINT,");
            MetadataHelper.Add("MDN_REZKANJE SMALLINT,");
            MetadataHelper.Add("MDN_ZUNPROF SMALLINT,");
            MetadataHelper.Add("MDN_KLJUCAV SMALLINT,");
            MetadataHelper.Add("MDN_KLJPOS NUMERIC(6, 1),");
            MetadataHelper.Add("MDN_NASADILA SMALLINT,");
            MetadataHelper.Add("MDN_NASPOL D_DESC60,");
            MetadataHelper.Add("MDN_STEKLO SMALLINT,");
            MetadataHelper.Add("MDN_SAMOZAP SMALLINT,");
            MetadataHelper.Add("MDN_TALNOZAP SMALLINT,");
            MetadataHelper.Add("MDN_DRUGO D_DESC60,");
            MetadataHelper.Add("MDN_POSEBNOSTI D_DESC60,");
            MetadataHelper.Add("MDN_AB_KEY VARCHAR(10),");
            MetadataHelper.Add("MDN_PRICE_GEN D_PRICE,");
            MetadataHelper.Add("MDN_PRICE D_PRICE,");
            MetadataHelper.Add("MDN_DISCOUNTP D_PRICE_S,");
            MetadataHelper.Add("MDN_DESC BLOB,");
            MetadataHelper.Add("MDN_ODPREMA DATE,");
            MetadataHelper.Add("MDN_FAKTURA D_BOOL_F,");
            MetadataHelper.Add("MDN_IZPIS D_BOOL_T,");
            MetadataHelper.Add("MDN_TIME NUMERIC(6, 2),");
            MetadataHelper.Add("MDN_MODELK SMALLINT,");
            MetadataHelper.Add("MDN_SIR_K NUMERIC(6, 1),");
            MetadataHelper.Add("MDN_VIS_K NUMERIC(6, 1),");
            MetadataHelper.Add("MDN_TEXT VARCHAR(300),");
            MetadataHelper.Add("MDN_VAT D_VAT,");
            MetadataHelper.Add("MDN_CNC_PAR D_DESC300,");
            MetadataHelper.Add("MDN_SESTAVA D_BOOL_F,");
            MetadataHelper.Add("MDN_PROFIL SMALLINT);");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            // The primary key has three columns (order key, position, MDN_PODBOJ), so one order
            // position can hold several rows that differ in MDN_PODBOJ.
            MetadataHelper.Add("ALTER TABLE MELUDN ADD CONSTRAINT PK_MELUDN PRIMARY KEY (MDN_OR_KEY,MDN_POS_KEY, MDN_PODBOJ) USING INDEX IDX_PK_MELUDN;");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            // Deleting or rekeying an ORDERS row cascades to its MELUDN rows.
            MetadataHelper.Add("ALTER TABLE MELUDN ADD CONSTRAINT FK_MELUDN FOREIGN KEY (MDN_OR_KEY) REFERENCES ORDERS(OR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_MELUDN;");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            MetadataHelper.Add("CREATE TABLE MELUODPREMA (");
            MetadataHelper.Add("MOD_OR_KEY D_ORDER NOT NULL,");
            MetadataHelper.Add("MOD_POS_KEY SMALLINT NOT NULL,");
            MetadataHelper.Add("MOD_PODBOJ SMALLINT NOT NULL,");
            MetadataHelper.Add("MOD_IDX INTEGER NOT NULL,");
            MetadataHelper.Add("MOD_KOL SMALLINT NOT NULL,");
            MetadataHelper.Add("MOD_ODPREMA DATE,");
            MetadataHelper.Add("MOD_FAKTURA D_BOOL_F,");
            MetadataHelper.Add("MOD_IZPIS D_BOOL_T)");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            MetadataHelper.Add("ALTER TABLE MELUODPREMA ADD CONSTRAINT PK_MELUODPREMA PRIMARY KEY (MOD_IDX) USING INDEX IDX_PK_MELUODPREMA;");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            // References the three-column key of MELUDN. This is why the MELUDN primary key must
            // be created before this statement.
            MetadataHelper.Add("ALTER TABLE MELUODPREMA ADD CONSTRAINT FK_MELUODPREMA FOREIGN KEY (MOD_OR_KEY,MOD_POS_KEY,MOD_PODBOJ) REFERENCES MELUDN(MDN_OR_KEY,MDN_POS_KEY,MDN_PODBOJ) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_MELUODPREMA;");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            // This method creates no generator; G$_MOD_IDX must already exist for the trigger to
            // work. Unlike CreateGeneratorTrigger, the body assigns MOD_IDX on every insert, so a
            // value supplied by the caller is always replaced.
            MetadataHelper.Add("CREATE TRIGGER G$_MOD_IDX FOR MELUODPREMA");
            MetadataHelper.Add("ACTIVE BEFORE");
            MetadataHelper.Add("INSERT");
            MetadataHelper.Add("POSITION 0");
            MetadataHelper.Add("AS");
            MetadataHelper.Add("begin");
            MetadataHelper.Add("new.MOD_IDX = gen_id(G$_MOD_IDX, 1);");
            MetadataHelper.Add("end");
            MetadataHelper.Execute();
        }

        /// <summary>
        /// For each MATHOLES row of type 1 that belongs to a material with MAT_DRILL 6, it copies
        /// that row's settings onto every material key listed in MH_STR3 and MH_STR4. Unlike the
        /// other passes, the error handler sits inside the progress form's using block, and the
        /// form is hidden in finally.
        /// </summary>
        public static void ConvertToSlideData()
        {
            using (FormProgress formProgress = new FormProgress())
            {
                formProgress.HideButton = true;
                formProgress.progressBar1.Value = 0;
                formProgress.progressBar1.Step = 1;

                try
                {
                    formProgress.label.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.MaterialsToMaterialsIntl", "Poteka posodabljanje tabele materialov. Prosim počakajte.");
                    Application.DoEvents();

                    formProgress.Show();

                    using (var connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        connect.Open();

                        // Uses the same join and filter as the main query, so the maximum equals
                        // the number of source rows, and the bar takes one step per row.
                        using (FbCommand command = new FbCommand(" SELECT count(MAT_KEY) as cou " +
                            " from materials mat " +
                            " inner join matholes hol on mat.mat_key = hol.mh_mat_key " +
                            " where mat.mat_drill = 6 and hol.MH_HOLE_TYPE=1", connect))
                        using (FbDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                formProgress.progressBar1.Maximum = MtConvert.StrToInt(reader["cou"].ToString());
                            }

                            reader.Close();
                        }

                        using (FbCommand command = new FbCommand(" select MAT_KEY, MH_STR1, MH_STR2, MH_STR3, MH_STR4, MH_DOUBLE1, MH_DOUBLE2 " +
                            " from materials mat " +
                            " inner join matholes hol on mat.mat_key = hol.mh_mat_key " +
                            " where mat.mat_drill = 6 and hol.MH_HOLE_TYPE=1", connect))
                        using (FbDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (!string.IsNullOrEmpty(reader["MH_STR3"].ToString()))
                                {
                                    // Keys are separated by semicolons. Example: "K1;K2" updates
                                    // K1 then K2, and a trailing ";" yields an empty key that
                                    // UpdateMaterial checks like any other.
                                    foreach (string nadalj in reader["MH_STR3"].ToString().Split(';'))
                                    {
                                        // The reader is passed through so that UpdateMaterial
                                        // reads the MH_STR1, MH_STR2, MH_DOUBLE1 and MH_DOUBLE2
                                        // values of the current source row.
                                        UpdateMaterial(reader, nadalj, connect);
                                    }
                                }
                                if (!string.IsNullOrEmpty(reader["MH_STR4"].ToString()))
                                {
                                    foreach (string prilepek in reader["MH_STR4"].ToString().Split(';'))
                                    {
                                        UpdateMaterial(reader, prilepek, connect);
                                    }
                                }

                                formProgress.progressBar1.Value += 1;
                                Application.DoEvents();
                            }

                            reader.Close();
                        }

                        connect.Dispose();
                    }
                }
                catch (System.SystemException sysExc)
                {
                    MessageBoxes.ShowErrorException(sysExc);
                }
                finally
                {
                    formProgress.Hide();
                }
            }
        }

        /// <summary>
        /// Gives one target material the settings of the source MATHOLES row: it sets MAT_DRILL to
        /// 17 and writes hole id 1, type 1 with the copied strings and numbers. Keys that
        /// MATERIALS.Exist does not find are skipped without error.
        /// </summary>
        private static void UpdateMaterial(FbDataReader reader, string matKey, FbConnection connect)
        {
            if (!MATERIALS.Exist(matKey, connect))
                return;

            string str1 = reader["MH_STR1"].ToString();
            string str2 = reader["MH_STR2"].ToString();
            string double1 = reader["MH_DOUBLE1"].ToString();
            string double2 = reader["MH_DOUBLE2"].ToString();

            // dodaj v MATERIALS generično rezkanje SlideData
            SqlFunc.ExecuteCmdSql(" UPDATE MATERIALS SET MAT_DRILL = " + 17 +
                " WHERE MAT_KEY = " + matKey.Quoted());

            using (SqlHelper helper = new SqlHelper())
            {
                helper.Add("MH_MAT_KEY", matKey.Trim());
                helper.Add("MH_HOLE_ID", 1);
                helper.Add("MH_HOLE_TYPE", 1);
                helper.Add("MH_STR1", str1);
                helper.Add("MH_STR2", str2);
                // The two numbers travel as text in the reader's string form and are converted
                // with StrToFloatCC before they are stored.
                helper.Add("MH_DOUBLE1", MtConvert.StrToFloatCC(double1));
                helper.Add("MH_DOUBLE2", MtConvert.StrToFloatCC(double2));
                // Table and where clause are passed to SqlHelper.Execute. The where clause uses
                // the key as given, while MH_MAT_KEY above is trimmed.
                helper.Execute("MATHOLES", " MH_MAT_KEY = " + matKey.Quoted() + " and  MH_HOLE_ID=1 and MH_HOLE_TYPE=1");
            }
        }

        /// <summary>
        /// Vnos novega izpisa v tabelo LISTS
        /// </summary>
        public static void InsertReport(ReportTypes listArt, int listType, string nameSlo, string nameHrv, string nameDeu, string nameEng, string fileFrx, FbConnection connect)
        {
            FbCommand command = new FbCommand(" INSERT INTO LISTS (LIST_ART, LIST_TYPE, LIST_NAME_SLO, LIST_NAME_HRV, LIST_NAME_DEU, LIST_NAME_ENG, LIST_FRX) " +
                " VALUES (" + (int)listArt + "," + listType + "," + nameSlo.Quoted() + "," + nameHrv.Quoted() + "," + nameDeu.Quoted() +
                "," + nameEng.Quoted() + "," + fileFrx.Quoted() + ")", connect);
            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null) command.Dispose();
            }
        }

        /// <summary>
        /// Translate Materials
        /// </summary>
        public static void TranslateMaterials()
        {
            try
            {
                using (var connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();

                    if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
                    {
                        // The LIKE restricts the update to keys starting with 7VO, for example
                        // 7VO123 becomes 7LA123. Because this changes primary material keys, it
                        // runs before the description changes.
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_key = replace(mat_key, '7VO', '7LA') where mat_key like '7VO%'", connect);

                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_mac = replace(mat_mac, 'Okovje', 'Okov') where mat_mac like '%Okovje%'", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_mac = replace(mat_mac, 'Vodila', 'Vodilice') where mat_mac like '%Vodila%'", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_mac = replace(mat_mac, 'KotneSpone', 'Panti') where mat_mac like '%KotneSpone%'", connect);

                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'PREDAL ', 'LADICA ')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOTR.', 'UNUT.')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOTRANJI', 'UNUTRANJA')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NIZKI', 'NISKI')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'VISOKI', 'VISOKI')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'ČRN', 'CRNA')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOSILEC ZADNJE STRANICE', 'NOSAČ ZADNJE STRANICE')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOSILEC SPREDNJE STRANICE', 'NOSAČ PREDNJE STRANICE')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'SPREDNJA STRANICA BREZ UTORA', 'PREDNJA STRANICA BEZ UTORA')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'SPREDNJA STRANICA Z UTOROM', 'PREDNJA STRANICA S UTOROM')", connect);

                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc2 = replace(mat_desc2, ' ali ', ' ili ')", connect);
                    }
                    else if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
                    {
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_key = replace(mat_key, '7VO', '7AU') where mat_key like '7VO%'", connect);

                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_mac = replace(mat_mac, 'Okovje', 'Beschlage') where mat_mac like '%Okovje%'", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_mac = replace(mat_mac, 'Vodila', 'Auszuge') where mat_mac like '%Vodila%'", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_mac = replace(mat_mac, 'KotneSpone', 'TopfBander') where mat_mac like '%KotneSpone%'", connect);

                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'PREDAL ', 'SCHUBLADE ')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOTR.', 'INN.')", connect);
                        // Order matters: this turns NOTRANJI into INNEN before the FRONTHALTER
                        // steps below. Example: "FRONTHALTER NOTRANJI X" becomes "FRONTHALTER
                        // INNEN X" here and "FRONTHALTER X" at the INNEN step.
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOTRANJI', 'INNEN')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NIZKI', 'KLEIN')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'VISOKI', 'GROSS')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'ČRN', 'C.SCHWARZ')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'ORION SIV', 'ORION GRAU')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'HOLZRÜCKWANDHALTER', 'RÜCKWANDHALTER')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOSILEC ZADNJE STRANICE', 'RÜCKWANDHALTER')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOSILEC SPREDNJE STRANICE', 'FRONTHALTER ')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'FRONTHALTER INNEN ', 'FRONTHALTER ')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'SPREDNJA STRANICA BREZ UTORA', 'VORDERSTÜCK FÜR INNENAUSZUG OHNE NUT')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'SPREDNJA STRANICA Z UTOROM', 'VORDERSTÜCK FÜR INNENAUSZUG MIT NUT')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'PREČNI RELING', 'QUER RELING')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'INNENBLENDE ', 'VORDERSTÜCK FÜR INNENAUSZUG ')", connect);

                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc2 = replace(mat_desc2, ' ali ', ' oder ')", connect);
                    }
                    else if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Slovenski)
                    {
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'MERIVIBOX', 'MERIVOBOX')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOSILEC NOTRANJE STRANICE', 'NOSILEC SPREDNJE STRANICE')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'PREČNI OKVIR', 'PREČNI RELING')", connect);
                        // These two lines produce an "SPR. STRANICA" text that the next line
                        // expands. Example: "NOT. STRANICA BREZ UTORA" becomes "SPR. STRANICA BREZ
                        // UTORA" and then "SPREDNJA STRANICA BREZ UTORA".
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOT. STRANICA BREZ UTORA', 'SPR. STRANICA BREZ UTORA')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'NOT. STRANICA Z UTOROM', 'SPR. STRANICA Z UTOROM')", connect);
                        SqlFunc.ExecuteCmdSqlWithConnect("update MATERIALS set mat_desc = replace(mat_desc, 'SPR. STRANICA', 'SPREDNJA STRANICA')", connect);
                    }

                    connect.Dispose();
                }
            }
            catch (System.SystemException sysExc)
            {
                MessageBoxes.ShowErrorException(sysExc);
            }
        }

        /// <summary>
        /// Writes a value only where the field is still NULL or empty, so existing content is never
        /// overwritten. Example: ("MATERIALS", "MAT_KEY", "K1", "MAT_DESC", "x") changes MAT_DESC
        /// of K1 only if it was empty. Table and column names go into the text as given.
        /// </summary>
        public static void UpdateStringFieldValue(string table, string keyField, string key, string field, string value)
        {
            Clear();
            Add("UPDATE " + table + " SET " + field + " = " + value.Quoted() + " WHERE " + keyField + " = " + key.Quoted() + " AND (" + field + " IS NULL OR " + field + " = '');");
            Execute();
        }

        /// <summary>
        /// The caller supplies everything after the keyword. Example: Update("MATERIALS SET
        /// MAT_DRILL = 0") runs "update MATERIALS SET MAT_DRILL = 0 ".
        /// </summary>
        public static void Update(string sql)
        {
            Clear();
            Add("update " + sql);
            Execute();
        }

        /// <summary>
        /// Clears the three level flags and the temporary level and sets MAT_LEVEL_ABAND to 1 for
        /// each listed key. Keys pass through Quoted and are joined by commas, so an empty list
        /// leaves the IN list empty.
        /// </summary>
        public static void MaterialSetAbandoned(List<string> matKeyList)
        {
            Clear();
            Add($"UPDATE MATERIALS SET MAT_LEVEL1 = 0, MAT_LEVEL2 = 0, MAT_LEVEL3 = 0, MAT_LEVEL_TMP = 0, MAT_LEVEL_ABAND = 1 where MAT_KEY IN ({string.Join(",", matKeyList.Select(mat => mat.Quoted()))})");
            Execute();
        }

        /// <summary>
        /// Same flag change as MaterialSetAbandoned, but it selects by prefix and decor. Example:
        /// prod "7VO" gives the pattern "7VO%", so any key starting with 7VO whose MAT_DECORE is in
        /// the list is marked.
        /// </summary>
        public static void MaterialDecoreSetAbandoned(string prod, List<string> decoreList)
        {
            Clear();
            Add($"UPDATE MATERIALS SET MAT_LEVEL1 = 0, MAT_LEVEL2 = 0, MAT_LEVEL3 = 0, MAT_LEVEL_TMP = 0, MAT_LEVEL_ABAND = 1 where MAT_KEY LIKE {(prod + "%").Quoted()} and MAT_DECORE IN ({string.Join(",", decoreList.Select(decore => decore.Quoted()))})");
            Execute();
        }
        /// <summary>
        /// Same as MaterialDecoreSetAbandoned with the extra condition MAT_THICK = 38, so rows of
        /// other thickness with the same prefix and decor are left unchanged.
        /// </summary>
        public static void MaterialDecoreWorkTopsSetAbandoned(string prod, List<string> decoreList)
        {
            Clear();
            Add($"UPDATE MATERIALS SET MAT_LEVEL1 = 0, MAT_LEVEL2 = 0, MAT_LEVEL3 = 0, MAT_LEVEL_TMP = 0, MAT_LEVEL_ABAND = 1 where MAT_KEY LIKE {(prod + "%").Quoted()} and MAT_THICK = 38 and MAT_DECORE IN ({string.Join(",", decoreList.Select(decore => decore.Quoted()))})");
            Execute();
        }
    }
}
