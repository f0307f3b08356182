/*
 * Copies one material and its dependent rows from a source Firebird database to a destination,
 * rewriting keys when a multi-copy rename is requested. Three connections are opened first:
 * source, global and destination. A single destination command, bound to one transaction, carries
 * every write. For each table the column list comes from its TableSchema, and that list is used to
 * build an UPDATE OR INSERT (or, for MATKTMKM3, a plain INSERT) with one named parameter per
 * column. The tables are written in a fixed order: MATERIALS, then the image link, then MATKTMKM3,
 * MATCONTI, MATACT, MATHOLES, MATKEY, MATSUPP and MATERIALSINTL. Nothing in the destination
 * transaction is committed until all of them succeed.
 */
using VelraLin;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace MelbeMex{
    public static partial class ManagerHelper{
        
        /// <summary>
        /// Copies one MATERIALS row and its rows in MATKTMKM3, MATCONTI, MATACT, MATHOLES, MATKEY,
        /// MATSUPP and MATERIALSINTL from the source database to the destination inside one
        /// destination transaction. Returns true when the transaction commits. On a SystemException
        /// it rolls back, shows the error and returns false. When multyCopyParameters is given,
        /// every occurrence of PartialKey in key columns is replaced by NewPartialKey, and
        /// PartialDesc by NewPartialDesc in MAT_DESC. For example, key "AB-01" with PartialKey "AB"
        /// and NewPartialKey "CD" is written as "CD-01". overwrite Yes deletes and rewrites.
        /// overwrite No writes a table only when the destination has no row for the (renamed) key. Any other
        /// value writes no main or child rows.
        /// </summary>
        public static bool TransferMaterials(string source, string destination, string key, MultyCopyParameters multyCopyParameters = null, CopyTypeMacFile copyTypeMacFile = CopyTypeMacFile.None, DialogResult overwrite = DialogResult.Yes, DialogResult copySupplierData = DialogResult.No){
            // Holds the source MAT_MAC value, which is captured only when copyTypeMacFile is not
            // None. It is later handed to CopyMacFile, and it stays empty if the source row is
            // missing or the column is null.
            string macFile = string.Empty;
            // Every source SELECT below, including the IMAGES read and the MATSUPP id query, runs
            // on this one connection.
            FbConnection connSource = new FbConnection(source);
            connSource.Open();
            
            FbConnection connGlobalDB = new FbConnection(Global.DB.ConnectionString);
            connGlobalDB.Open();
            
            // Every destination write that goes through cmdDestination shares this connection and
            // the transaction started below. The command's Parameters collection is refilled table
            // by table and row by row.
            FbConnection connDestination = new FbConnection(destination);
            FbCommand cmdDestination = null;
            cmdDestination = new FbCommand(String.Empty, connDestination);
            cmdDestination.Connection.Open();
            // The transaction must be assigned to the command before the first ExecuteNonQuery.
            // Firebird commands on a connection with an active transaction need that transaction
            // set explicitly.
            FbTransaction transaction = cmdDestination.Connection.BeginTransaction();
            cmdDestination.Transaction = transaction;
            // The key is embedded as a literal through the Quoted extension, not as a parameter.
            // The same applies to each child-table SELECT below.
            FbCommand cmdSource = new FbCommand("SELECT * FROM MATERIALS WHERE MAT_KEY = " + key.Quoted(), connSource);
            TableSchema TS_MATERIALS = null;
            // GetShema fills the TableSchema passed by ref. Its fields decide which columns are
            // copied and how AddFiledWithValue types each value.
            GetShema("MATERIALS", ref TS_MATERIALS);
            FbCommand cmd1_Source = new FbCommand("SELECT * FROM MATKTMKM3 WHERE MK3_MAT_KEY = " + key.Quoted(), connSource);
            TableSchema TS_MATKTMKM3 = null;
            GetShema("MATKTMKM3", ref TS_MATKTMKM3);
            FbCommand cmd2_Source = new FbCommand("SELECT * FROM MATCONTI WHERE MC_MAT_KEY = " + key.Quoted(), connSource);
            TableSchema TS_MATCONTI = null;
            GetShema("MATCONTI", ref TS_MATCONTI);
            FbCommand cmd3_Source = new FbCommand("SELECT * FROM MATACT WHERE MAC_MAT_KEY = " + key.Quoted(), connSource);
            TableSchema TS_MATACT = null;
            GetShema("MATACT", ref TS_MATACT);
            FbCommand cmd4_Source = new FbCommand("SELECT * FROM MATHOLES WHERE MH_MAT_KEY = " + key.Quoted(), connSource);
            TableSchema TS_MATHOLES = null;
            GetShema("MATHOLES", ref TS_MATHOLES);
            FbCommand cmd5_Source = new FbCommand("SELECT * FROM MATKEY WHERE MK_MAT_KEY = " + key.Quoted(), connSource);
            TableSchema TS_MATKEY = null;
            GetShema("MATKEY", ref TS_MATKEY);
            // TS_MATSUPP and cmd6_SourceSelectIds stay null unless one of the two MATSUPP
            // conditions below holds. They are only used inside the matching CopyMatSupp calls.
            TableSchema TS_MATSUPP = null;
            FbCommand cmd6_SourceSelectIds = null;
            if (multyCopyParameters != null && multyCopyParameters.CopyMatSupp){
                cmd6_SourceSelectIds = SetSourceForMatSupp(key, connSource);
                GetShema("MATSUPP", ref TS_MATSUPP);
            }

            // When CopyMatSupp is set and copySupplierData is Yes, the source command and schema
            // are prepared a second time, and this second command replaces the first.
            if (copySupplierData == DialogResult.Yes){
                cmd6_SourceSelectIds = SetSourceForMatSupp(key, connSource);
                GetShema("MATSUPP", ref TS_MATSUPP);
            }

            FbCommand cmd7_Source = new FbCommand("SELECT * FROM MATERIALSINTL WHERE MI_MAT_KEY = " + key.Quoted(), connSource);
            TableSchema TS_MATERIALSINTL = null;
            GetShema("MATERIALSINTL", ref TS_MATERIALSINTL);
            try{
                int imageId = 0;
                // The destination rows carry the renamed key, so overwrite No looks that key up.
                string destinationKey = multyCopyParameters != null ? key.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey) : key;
                // This one list is cleared and refilled for each table in turn, so it always holds
                // the current table's writable column names.
                List<string> listFieldsMaterialNames = new List<string>();
                foreach (DBfield item in TS_MATERIALS){
                    if (item.Name != "MAT_ID" && !item.ReadOnly){
                        listFieldsMaterialNames.Add(item.Name);
                    }
                }
                string mainSql_Material = "UPDATE OR INSERT INTO MATERIALS ( " + String.Join(",", listFieldsMaterialNames) + " )";
                // The parameter list is built by joining the names and prefixing each with "@".
                // For columns MAT_KEY,MAT_DESC this gives " VALUES ( @MAT_KEY,@MAT_DESC )", which
                // lines up one-to-one with the column list above.
                string valuesSql_Material = " VALUES ( @" +String.Join(",", listFieldsMaterialNames).Replace(",",",@") + " )";
                // MATCHING on MAT_KEY makes Firebird update an existing destination row with that
                // key instead of inserting a second one.
                string matchingSqlMaterial = " MATCHING (MAT_KEY)";
                using (FbDataReader reader = cmdSource.ExecuteReader()){
                    // Only the first source row is read. If the key has no source row, no
                    // parameters are added, and the Parameters.Count checks below then skip the
                    // MATERIALS write.
                    if (reader.Read()){
                        foreach (string fieldName in listFieldsMaterialNames){
                            // Ordinary columns are passed to AddFiledWithValue as text, with the
                            // schema used to convert them. Blobs and MAT_IMAGE_ID are handled by
                            // the branches below, because they need a typed parameter.
                            if (fieldName != "MAT_ID" &&
                                TS_MATERIALS[fieldName].SimpleType != DBsimpleTypes.Blob &&
                                fieldName != "MAT_IMAGE_ID")
                            {
                                if (multyCopyParameters != null)
                                {
                                    if (fieldName == "MAT_KEY")
                                    {
                                        // Only MAT_KEY and MAT_DESC are rewritten in the main row.
                                        // Every other column is copied as read.
                                        string MAT_KEY = reader[fieldName].ToString().Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey);
                                        AddFiledWithValue(cmdDestination, fieldName.ToString(), MAT_KEY, TS_MATERIALS);
                                    }
                                    else if (fieldName == "MAT_DESC")
                                    {
                                        // MAT_DESC uses its own pair of strings. For example,
                                        // description "Oak AB panel" with PartialDesc "AB" and
                                        // NewPartialDesc "CD" becomes "Oak CD panel".
                                        string MAT_DESC = reader[fieldName].ToString().Replace(multyCopyParameters.PartialDesc, multyCopyParameters.NewPartialDesc);
                                        AddFiledWithValue(cmdDestination, fieldName.ToString(), MAT_DESC, TS_MATERIALS);
                                    }
                                    else
                                    {
                                        AddFiledWithValue(cmdDestination, fieldName.ToString(), reader[fieldName].ToString(), TS_MATERIALS);
                                    }
                                }
                                else
                                {
                                    AddFiledWithValue(cmdDestination, fieldName.ToString(), reader[fieldName].ToString(), TS_MATERIALS);
                                }
                                
                            }else if (TS_MATERIALS[fieldName].SimpleType == DBsimpleTypes.Blob){
                                // A NULL or empty blob (memo, picture, language memos) turns into an
                                // empty string here, and then into a NULL parameter. Otherwise the
                                // raw blob bytes are copied unchanged.
                                byte[] bytes = Encoding.UTF8.GetBytes(reader[fieldName].ToString());
                                if (bytes.Length > 0){
                                    byte[] blobValue = (byte[])reader[fieldName];
                                    cmdDestination.Parameters.Add("@" + fieldName, FbDbType.Binary).Value = blobValue;
                                }else{
                                    cmdDestination.Parameters.Add("@" + fieldName, FbDbType.Binary).Value = DBNull.Value;
                                }
                            }else if (fieldName.ToString() == "MAT_IMAGE_ID"){
                                // StrToIntDef falls back to 0 for a null or non-numeric value, so
                                // such a row gets a NULL MAT_IMAGE_ID. The source id kept in
                                // imageId drives the image step after the main write.
                                imageId = MtConvert.StrToIntDef(reader[fieldName].ToString(), 0);
                                if (imageId > 0){
                                    cmdDestination.Parameters.Add("@MAT_IMAGE_ID", FbDbType.Integer).Value = imageId;
                                }
                                else{
                                    cmdDestination.Parameters.Add("@MAT_IMAGE_ID", FbDbType.Integer).Value = DBNull.Value;
                                }
                            }
                            // This check sits outside the type branches, so MAT_MAC is captured
                            // whichever branch handled the column.
                            if (copyTypeMacFile != CopyTypeMacFile.None){
                                if (fieldName == "MAT_MAC"){
                                    macFile = reader[fieldName].ToString();
                                }
                            }
                        }
                    }
                    reader.Close();
                }

                // The delete uses the renamed key, the same one the upsert writes. If the source
                // row is missing, the delete still runs and nothing is inserted, so the
                // destination ends up without that material.
                if (overwrite == DialogResult.Yes){
                    if (multyCopyParameters != null){
                        cmdDestination.CommandText = "DELETE FROM MATERIALS WHERE MAT_KEY = " + key.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey).Quoted();
                    }else{
                        cmdDestination.CommandText = "DELETE FROM MATERIALS WHERE MAT_KEY = " + key.Quoted();
                    }
                    cmdDestination.ExecuteNonQuery();
                    // A non-zero count means the source row was read and every writable column now
                    // has a parameter.
                    if (cmdDestination.Parameters.Count > 0){
                        cmdDestination.CommandText = mainSql_Material + valuesSql_Material + matchingSqlMaterial;
                        cmdDestination.ExecuteNonQuery();
                    }
                    // The material's machine file is copied only on the paths where the MATERIALS
                    // row itself was written or could be.
                    if(copyTypeMacFile != CopyTypeMacFile.None){
                        CopyMacFile(macFile, copyTypeMacFile);
                    }
                }else if(overwrite == DialogResult.No && !CheckIfExistRecord("MATERIALS", "MAT_KEY", destinationKey, destination)){
                    if (cmdDestination.Parameters.Count > 0){
                        cmdDestination.CommandText = mainSql_Material + valuesSql_Material + matchingSqlMaterial;
                        cmdDestination.ExecuteNonQuery();
                    }
                    if(copyTypeMacFile != CopyTypeMacFile.None){
                        CopyMacFile(macFile, copyTypeMacFile);
                    }
                }
                
                // This step depends only on the source row having a positive image id, not on
                // which overwrite branch ran. It links the material to an IMAGES row in the
                // destination.
                if (imageId > 0){
                    string currentKeyMaterial = String.Empty;
                    if (multyCopyParameters != null){
                        currentKeyMaterial = key.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey);
                    }else{
                        currentKeyMaterial = key;
                    }
                    byte[] imageBlob = null;
                    byte[] imageBlobDestination = null;
                    string imageFile = string.Empty;
                    string imageFolder = string.Empty;
                    // The image id is concatenated into the SQL. It is an int parsed above, so
                    // only digits reach the text.
                    using(FbCommand cmdSourceImage = new FbCommand("SELECT IMG_BLOB, IMG_FILE, IMG_FOLDER FROM IMAGES WHERE IMG_ID = " + imageId, connSource)){
                        using(FbDataReader readerSourceImg = cmdSourceImage.ExecuteReader()){
                            if(readerSourceImg.Read()){
                                imageBlob = (byte[])readerSourceImg["IMG_BLOB"];
                                imageFile = readerSourceImg["IMG_FILE"].ToString();
                                imageFolder = readerSourceImg["IMG_FOLDER"].ToString();
                                // The destination is searched for an image with identical blob
                                // content, over a separate connection outside the main
                                // transaction. If one is found, its id replaces the source id, so
                                // the same picture is not stored twice.
                                using(FbConnection connDestinationTmp = new FbConnection(destination))
                                {
                                    connDestinationTmp.Open();
                                    using(FbCommand cmdTmp = new FbCommand("SELECT IMG_ID, IMG_BLOB FROM IMAGES WHERE IMG_BLOB = @IMG_BLOB", connDestinationTmp)){
                                        cmdTmp.Parameters.Add("@IMG_BLOB", FbDbType.Binary).Value = imageBlob;
                                        using(FbDataReader readerTmp = cmdTmp.ExecuteReader()){
                                            if(readerTmp.Read()){
                                                imageBlobDestination = (byte[])readerTmp["IMG_BLOB"];
                                                imageId = MtConvert.StrToInt(readerTmp["IMG_ID"].ToString());
                                            }
                                            readerTmp.Close();
                                        }
                                    }
                                    connDestinationTmp.Dispose();
                                }
                                
                                // When ByteArrayCompare reports that the source blob and the found
                                // blob differ, a new IMAGES row is created from the source file
                                // name, folder and bytes.
                                if (!MetadataHelper.ByteArrayCompare(imageBlob, imageBlobDestination)){
                                    CollectionParametersSql cps = new CollectionParametersSql();
                                    cps.Add(new ParametriSql("IMG_BLOB", imageBlob));
                                    cps.Add(new ParametriSql("IMG_FILE", imageFile));
                                    cps.Add(new ParametriSql("IMG_FOLDER", imageFolder));
                                    using(FbConnection connFbDestination = new FbConnection(destination))
                                    {
                                        // The image insert goes through its own connection instead
                                        // of cmdDestination, so it is not part of the transaction
                                        // that Commit or Rollback ends below.
                                        SqlFunc.ExecuteCmdSqlWithConnect("INSERT INTO IMAGES(IMG_BLOB,IMG_FILE, IMG_FOLDER) VALUES (@IMG_BLOB,@IMG_FILE,@IMG_FOLDER)", cps, connFbDestination);
                                        // The highest IMG_ID after the insert is taken as the new
                                        // image's id. For example, if the destination's maximum
                                        // was 41 before the insert, the material is linked to 42.
                                        using (FbCommand cmdTmpFb = new FbCommand("SELECT MAX(IMG_ID) as IMG_ID FROM IMAGES", connFbDestination )){
                                            using(FbDataReader readerTmpFb = cmdTmpFb.ExecuteReader()){
                                                if(readerTmpFb.Read()){
                                                    imageId = MtConvert.StrToInt(readerTmpFb["IMG_ID"].ToString());
                                                }
                                                readerTmpFb.Close();
                                            }
                                        }
                                        connFbDestination.Dispose();
                                    }
                                    
                                }
                                readerSourceImg.Close();
                            }
                            
                        }
                    }
                    // The link is written inside the main transaction. Trace: source id 7 with a
                    // matching blob stored as 3 in the destination gives MAT_IMAGE_ID = 3. If the
                    // source IMAGES row is missing, imageId stays 7 and 7 is written unchanged.
                    cmdDestination.CommandText = "UPDATE MATERIALS SET MAT_IMAGE_ID = " + imageId + " WHERE MAT_KEY = " + currentKeyMaterial.Quoted();
                    cmdDestination.ExecuteNonQuery();
                }
                listFieldsMaterialNames.Clear();
                foreach (DBfield item in TS_MATKTMKM3){
                    if (item.Name != "MK3_ID" && !item.ReadOnly){
                        listFieldsMaterialNames.Add(item.Name);
                    }
                }
                // MATKTMKM3 uses a plain INSERT with no MATCHING clause. Duplicate rows are
                // therefore avoided only by the delete under Yes, or by the emptiness check under
                // No.
                string mainSql_MATKTMKM3 = " INSERT INTO MATKTMKM3 ( " + String.Join(",", listFieldsMaterialNames) + " )";
                string valuesSql_MATKTMKM3 = " VALUES ( @" + String.Join(",", listFieldsMaterialNames).Replace(",",",@") + " )";
                // Despite its name, a true flag means the source rows are copied. Under No it is
                // set without any delete, because no destination rows exist for the key.
                bool deleteRecordMatkrmkm3 = false;
                if(overwrite == DialogResult.Yes){
                    // With multyCopyParameters, the child rows are deleted under the renamed key,
                    // under which they are written again.
                    if (multyCopyParameters == null){
                        cmdDestination.CommandText = "DELETE FROM MATKTMKM3 WHERE MK3_MAT_KEY = " + key.Quoted();
                        cmdDestination.ExecuteNonQuery();
                    }else{
                        // This separate command shares the destination connection and transaction.
                        // The renamed key is bound as a parameter rather than quoted into the
                        // text.
                        using(FbCommand cmdDelete = new FbCommand("DELETE FROM MATKTMKM3 WHERE MK3_MAT_KEY = @MK3_MAT_KEY", connDestination, transaction)){
                            cmdDelete.Parameters.AddWithValue("@MK3_MAT_KEY", key.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey));
                            cmdDelete.ExecuteNonQuery();
                        }
                    }
                    deleteRecordMatkrmkm3 = true;
                }else if(overwrite == DialogResult.No && !CheckIfExistRecord("MATKTMKM3", "MK3_MAT_KEY", destinationKey, destination)){
                    deleteRecordMatkrmkm3 = true;
                }
                if (deleteRecordMatkrmkm3){
                    using (FbDataReader readerMATKTMKM3 = cmd1_Source.ExecuteReader()){
                        while (readerMATKTMKM3.Read()){
                            // Clearing first drops the previous row's parameters, and for the
                            // first row the MATERIALS ones, so each INSERT carries only this row's
                            // columns.
                            cmdDestination.Parameters.Clear();
                            foreach (string field in listFieldsMaterialNames){
                                if (multyCopyParameters != null){
                                    // Both MK3_MAT_KEY and MK3_MATERIAL are renamed, so the link
                                    // columns in the copied row point at the renamed material.
                                    if (field == "MK3_MAT_KEY" || field == "MK3_MATERIAL"){
                                        string projKeyValue = readerMATKTMKM3[field].ToString();
                                        string newValue2 = projKeyValue.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey);
                                        AddFiledWithValue(cmdDestination, field.ToString(), newValue2, TS_MATKTMKM3);
                                    }
                                    else if(field != "MK3_ID"){
                                        AddFiledWithValue(cmdDestination, field.ToString(), readerMATKTMKM3[field].ToString(), TS_MATKTMKM3);
                                    }
                                }
                                else if(field != "MK3_ID")
                                {
                                    AddFiledWithValue(cmdDestination, field.ToString(), readerMATKTMKM3[field].ToString(), TS_MATKTMKM3);
                                }
                            }
                            if (cmdDestination.Parameters.Count > 0){
                                cmdDestination.CommandText = mainSql_MATKTMKM3 + valuesSql_MATKTMKM3;
                                cmdDestination.ExecuteNonQuery();
                            }
                        }
                        readerMATKTMKM3.Close();
                    }
                }
                listFieldsMaterialNames.Clear();
                foreach (DBfield item in TS_MATCONTI){
                    if (item.Name != "MC_IDX" && !item.ReadOnly){
                        listFieldsMaterialNames.Add(item.Name);
                    }
                }
                // From this table on, writes are upserts. The MATCHING columns decide which
                // existing destination row a source row replaces.
                string mainSql_MATCONTI = " UPDATE OR INSERT INTO MATCONTI ( " + String.Join(",", listFieldsMaterialNames) + " )";
                string valuesSql_MATCONTI = " VALUES ( @" + String.Join(",", listFieldsMaterialNames).Replace(",",",@") + " )";
                string matchingSql_MATCONTI = " MATCHING (MC_MAT_KEY,MC_MAT_KC)";
                bool deleteRecordMatconti = false;
                if(overwrite == DialogResult.Yes){
                    // With multyCopyParameters no delete runs here. Rows that match on MC_MAT_KEY
                    // and MC_MAT_KC are updated, and other destination rows for the renamed key
                    // are left in place. The same holds for MATACT, MATHOLES, MATKEY and
                    // MATERIALSINTL below.
                    if (multyCopyParameters == null){
                        cmdDestination.CommandText = "DELETE FROM MATCONTI WHERE MC_MAT_KEY = " + key.Quoted();
                        cmdDestination.ExecuteNonQuery();
                    }
                    deleteRecordMatconti = true;
                }else if(overwrite == DialogResult.No && !CheckIfExistRecord("MATCONTI", "MC_MAT_KEY", destinationKey, destination)){
                    deleteRecordMatconti = true;
                }
                if (deleteRecordMatconti){
                    using (FbDataReader readerMATCONTI = cmd2_Source.ExecuteReader()){
                        while (readerMATCONTI.Read()){
                            cmdDestination.Parameters.Clear();
                            foreach (string field in listFieldsMaterialNames){
                                if (multyCopyParameters != null){
                                    // MC_MAT_KC is renamed together with MC_MAT_KEY. Both columns
                                    // form the MATCHING pair, so the renamed pair decides which
                                    // row is updated.
                                    if (field == "MC_MAT_KEY" || field == "MC_MAT_KC"){
                                        string projKeyValue = readerMATCONTI[field].ToString();
                                        string newValue2 = projKeyValue.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey);
                                        AddFiledWithValue(cmdDestination, field.ToString(), newValue2, TS_MATCONTI);
                                    }
                                    else
                                    {
                                        AddFiledWithValue(cmdDestination, field.ToString(), readerMATCONTI[field].ToString(), TS_MATCONTI);
                                    }
                                }
                                else
                                {
                                    AddFiledWithValue(cmdDestination, field.ToString(), readerMATCONTI[field].ToString(), TS_MATCONTI);
                                }
                            }
                            if (cmdDestination.Parameters.Count > 0){
                                cmdDestination.CommandText = mainSql_MATCONTI + valuesSql_MATCONTI + matchingSql_MATCONTI;
                                cmdDestination.ExecuteNonQuery();
                            }
                        }
                        readerMATCONTI.Close();
                    }
                }
                listFieldsMaterialNames.Clear();
                // Unlike MATERIALS, MATKTMKM3 and MATCONTI, no id column is excluded here, so
                // every writable column is copied, including any key column.
                foreach (DBfield item in TS_MATACT){
                    if (!item.ReadOnly){
                        listFieldsMaterialNames.Add(item.Name);
                    }
                }
                string mainSql_MATACT = " UPDATE OR INSERT INTO MATACT ( " + String.Join(",", listFieldsMaterialNames) + " )";
                string valuesSql_MATACT = " VALUES ( @" + String.Join(",", listFieldsMaterialNames).Replace(",",",@") + " )";
                // A row is identified by material and MAC_ACT_KEY. Only the material part is
                // renamed below, so MAC_ACT_KEY values are kept as they are.
                string matchingSql_MATACT = " MATCHING (MAC_MAT_KEY,MAC_ACT_KEY)";
                bool deleteRecordMatact = false;
                if(overwrite == DialogResult.Yes){
                    if (multyCopyParameters == null){
                        cmdDestination.CommandText = "DELETE FROM MATACT WHERE MAC_MAT_KEY = " + key.Quoted();
                        cmdDestination.ExecuteNonQuery();
                    }
                    deleteRecordMatact = true;
                }else if(overwrite == DialogResult.No && !CheckIfExistRecord("MATACT", "MAC_MAT_KEY", destinationKey, destination)){
                    deleteRecordMatact = true;
                }
                if (deleteRecordMatact){
                    using (FbDataReader readerMATACT = cmd3_Source.ExecuteReader()){
                        while (readerMATACT.Read()){
                            cmdDestination.Parameters.Clear();
                            foreach (string field in listFieldsMaterialNames){
                                if (multyCopyParameters != null){
                                    if (field == "MAC_MAT_KEY"){
                                        string projKeyValue = readerMATACT[field].ToString();
                                        string newValue2 = projKeyValue.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey);
                                        AddFiledWithValue(cmdDestination, field.ToString(), newValue2, TS_MATACT);
                                    }
                                    else
                                    {
                                        AddFiledWithValue(cmdDestination, field.ToString(), readerMATACT[field].ToString(), TS_MATACT);
                                    }
                                }
                                else
                                {
                                    AddFiledWithValue(cmdDestination, field.ToString(), readerMATACT[field].ToString(), TS_MATACT);
                                }
                            }
                            if (cmdDestination.Parameters.Count > 0){
                                cmdDestination.CommandText = mainSql_MATACT + valuesSql_MATACT + matchingSql_MATACT;
                                cmdDestination.ExecuteNonQuery();
                            }
                        }
                        readerMATACT.Close();
                    }
                }
                listFieldsMaterialNames.Clear();
                foreach (DBfield item in TS_MATHOLES){
                    if (!item.ReadOnly){
                        listFieldsMaterialNames.Add(item.Name);
                    }
                }
                string mainSql_MATHOLES = " UPDATE OR INSERT INTO MATHOLES ( " + String.Join(",", listFieldsMaterialNames) + " )";
                string valuesSql_MATHOLES = " VALUES ( @" + String.Join(",", listFieldsMaterialNames).Replace(",",",@") + " )";
                // Hole rows are matched on material, hole id and hole type, so a source row with
                // the same triple overwrites the destination row.
                string matchingSql_MATHOLES = " MATCHING (MH_MAT_KEY,MH_HOLE_ID,MH_HOLE_TYPE)";
                bool deleteRecordMatHoles = false;
                if(overwrite == DialogResult.Yes){
                    if (multyCopyParameters == null){
                        cmdDestination.CommandText = "DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + key.Quoted();
                        cmdDestination.ExecuteNonQuery();
                    }
                    deleteRecordMatHoles = true;
                }else if(overwrite == DialogResult.No && !CheckIfExistRecord("MATHOLES", "MH_MAT_KEY", destinationKey, destination)){
                    deleteRecordMatHoles = true;
                }
                // The dictionary serves as a set of machine file names taken from MH_STR5, so each
                // file is copied once even when several holes name it.
                Dictionary<string, string> dicMachfilesToCopy = new System.Collections.Generic.Dictionary<string, string>();
                if(deleteRecordMatHoles){
                    using (FbDataReader readerMATHOLES = cmd4_Source.ExecuteReader()){
                        while (readerMATHOLES.Read()){
                            cmdDestination.Parameters.Clear();
                            foreach (string field in listFieldsMaterialNames){
                                if (multyCopyParameters != null){
                                    // MH_MAT_KEY and MH_STR1 to MH_STR6 are all rewritten with the
                                    // key rename.
                                    if (field == "MH_MAT_KEY" || field == "MH_STR1" || field == "MH_STR2" || field == "MH_STR3" || field == "MH_STR4" || field == "MH_STR5"  || field == "MH_STR6"){
                                        string projKeyValue = readerMATHOLES[field].ToString();
                                        string newValue2 = projKeyValue.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey);
                                        AddFiledWithValue(cmdDestination, field.ToString(), newValue2, TS_MATHOLES);
                                    }
                                    else
                                    {
                                        AddFiledWithValue(cmdDestination, field.ToString(), readerMATHOLES[field].ToString(), TS_MATHOLES);
                                    }
                                }
                                else
                                {
                                    AddFiledWithValue(cmdDestination, field.ToString(), readerMATHOLES[field].ToString(), TS_MATHOLES);
                                }
                                // The collected name is the source value read before any rename. A
                                // null MH_STR5 is collected as an empty string.
                                if(copyTypeMacFile != CopyTypeMacFile.None){
                                    if (field == "MH_STR5"){
                                        string machfile = readerMATHOLES[field].ToString();
                                        if(!dicMachfilesToCopy.ContainsKey(machfile)){
                                            dicMachfilesToCopy.Add(machfile, key);
                                        }
                                    }
                                }
                            }
                            if (cmdDestination.Parameters.Count > 0){
                                cmdDestination.CommandText = mainSql_MATHOLES + valuesSql_MATHOLES + matchingSql_MATHOLES;
                                cmdDestination.ExecuteNonQuery();
                            }
                        }
                        readerMATHOLES.Close();
                    }
                }
                // The file copies run before the transaction commits and are not part of it.
                if(copyTypeMacFile != CopyTypeMacFile.None){
                    foreach(KeyValuePair<string, string> item in dicMachfilesToCopy){
                        CopyMacFile(item.Key, copyTypeMacFile);
                    }
                }
                listFieldsMaterialNames.Clear();
                foreach (DBfield item in TS_MATKEY){
                    if (!item.ReadOnly){
                        listFieldsMaterialNames.Add(item.Name);
                    }
                }
                string mainSql_MATKEY = " UPDATE OR INSERT INTO MATKEY ( " + String.Join(",", listFieldsMaterialNames) + " )";
                string valuesSql_MATKEY = " VALUES ( @" + String.Join(",", listFieldsMaterialNames).Replace(",",",@") + " )";
                // A MATKEY row is identified by material plus MK_LEN and MK_THK. Only MK_MAT_KEY
                // among these is renamed, so length and thickness match as in the source.
                string matchingSql_MATKEY = " MATCHING (MK_MAT_KEY,MK_LEN,MK_THK)";
                bool deleteRecordMatKey = false;
                if(overwrite == DialogResult.Yes){
                    if (multyCopyParameters == null){
                        cmdDestination.CommandText = "DELETE FROM MATKEY WHERE MK_MAT_KEY = " + key.Quoted();
                        cmdDestination.ExecuteNonQuery();
                    }
                    deleteRecordMatKey = true;
                }else if(overwrite == DialogResult.No && !CheckIfExistRecord("MATKEY", "MK_MAT_KEY", destinationKey, destination)){
                    deleteRecordMatKey = true;
                }
                if(deleteRecordMatKey){
                    using (FbDataReader readerMATKEY = cmd5_Source.ExecuteReader()){
                        while (readerMATKEY.Read()){
                            cmdDestination.Parameters.Clear();
                            foreach (string field in listFieldsMaterialNames){
                                if (multyCopyParameters != null){
                                    // Besides MK_MAT_KEY, the forty columns MK_MAT01 to MK_MAT40
                                    // are renamed, so each material key stored in them follows the
                                    // rename.
                                    if (field == "MK_MAT_KEY" || field == "MK_MAT01"  || field == "MK_MAT02"  || field == "MK_MAT03"  || field == "MK_MAT04"  || field == "MK_MAT05"  || field == "MK_MAT06"  || field == "MK_MAT07"  || field == "MK_MAT08"  || field == "MK_MAT09"  || field == "MK_MAT10"  || field == "MK_MAT11"  || field == "MK_MAT12"  || field == "MK_MAT13"  || field == "MK_MAT14"  || field == "MK_MAT15"  || field == "MK_MAT16"  || field == "MK_MAT17"  || field == "MK_MAT18"  || field == "MK_MAT19"  || field == "MK_MAT20"  || field == "MK_MAT21"  || field == "MK_MAT22"  || field == "MK_MAT23"  || field == "MK_MAT24"  || field == "MK_MAT25"  || field == "MK_MAT26"  || field == "MK_MAT27"  || field == "MK_MAT28"  || field == "MK_MAT29"  || field == "MK_MAT30"  || field == "MK_MAT31"  || field == "MK_MAT32"  || field == "MK_MAT33"  || field == "MK_MAT34"  || field == "MK_MAT35"  || field == "MK_MAT36"  || field == "MK_MAT37"  || field == "MK_MAT38"  || field == "MK_MAT39"  || field == "MK_MAT40"){
                                        string projKeyValue = readerMATKEY[field].ToString();
                                        string newValue2 = projKeyValue.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey);
                                        AddFiledWithValue(cmdDestination, field.ToString(), newValue2, TS_MATKEY);
                                    }
                                    else
                                    {
                                        AddFiledWithValue(cmdDestination, field.ToString(), readerMATKEY[field].ToString(), TS_MATKEY);
                                    }
                                }
                                else
                                {
                                    AddFiledWithValue(cmdDestination, field.ToString(), readerMATKEY[field].ToString(), TS_MATKEY);
                                }
                            }
                            if (cmdDestination.Parameters.Count > 0){
                                cmdDestination.CommandText = mainSql_MATKEY + valuesSql_MATKEY + matchingSql_MATKEY;
                                cmdDestination.ExecuteNonQuery();
                            }
                        }
                        readerMATKEY.Close();
                    }
                }
                // CopyMatSupp receives cmdDestination, so its writes join the same transaction. It
                // also receives the shared field list, which at this point still holds the MATKEY
                // columns.
                if(multyCopyParameters != null && multyCopyParameters.CopyMatSupp){
                    CopyMatSupp(multyCopyParameters, cmdDestination, cmd6_SourceSelectIds, listFieldsMaterialNames, TS_MATSUPP);
                }
                // On this path multyCopyParameters may be null. When CopyMatSupp and
                // copySupplierData are both set, CopyMatSupp runs twice.
                if(copySupplierData == DialogResult.Yes){
                    CopyMatSupp(multyCopyParameters, cmdDestination, cmd6_SourceSelectIds, listFieldsMaterialNames, TS_MATSUPP);
                }
                listFieldsMaterialNames.Clear();
                foreach (DBfield item in TS_MATERIALSINTL){
                    if (!item.ReadOnly){
                        listFieldsMaterialNames.Add(item.Name);
                    }
                }
                string mainSql_MATERIALSINTL = " UPDATE OR INSERT INTO MATERIALSINTL ( " + String.Join(",", listFieldsMaterialNames) + " )";
                string valuesSql_MATERIALSINTL = " VALUES ( @" + String.Join(",", listFieldsMaterialNames).Replace(",",",@") + " )";
                // The international row is matched on MI_MAT_KEY alone, so each material keeps at
                // most one upserted row per key.
                string matchingSql_MATERIALSINTL = " MATCHING (MI_MAT_KEY)";
                bool deleteRecordMaterialsIntl = false;
                // This follows the same overwrite pattern as MATCONTI: the delete runs only when
                // there is no rename, and the flag allows copying the source rows.
                if(overwrite == DialogResult.Yes){
                    if (multyCopyParameters == null){
                        cmdDestination.CommandText = "DELETE FROM MATERIALSINTL WHERE MI_MAT_KEY = " + key.Quoted();
                        cmdDestination.ExecuteNonQuery();
                    }
                    deleteRecordMaterialsIntl = true;
                }else if(overwrite == DialogResult.No && !CheckIfExistRecord("MATERIALSINTL", "MI_MAT_KEY", destinationKey, destination)){
                    deleteRecordMaterialsIntl = true;
                }
                if(deleteRecordMaterialsIntl){
                    using (FbDataReader readerMATinter = cmd7_Source.ExecuteReader()){
                        while (readerMATinter.Read()){
                            cmdDestination.Parameters.Clear();
                            foreach (string field in listFieldsMaterialNames){
                                if (multyCopyParameters != null){
                                    if (field == "MI_MAT_KEY"){
                                        string projKeyValue = readerMATinter[field].ToString();
                                        string newValue2 = projKeyValue.Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey);
                                        AddFiledWithValue(cmdDestination, field.ToString(), newValue2, TS_MATERIALSINTL);
                                    }
                                    else
                                    {
                                        AddFiledWithValue(cmdDestination, field.ToString(), readerMATinter[field].ToString(), TS_MATERIALSINTL);
                                    }
                                }
                                else
                                {
                                    AddFiledWithValue(cmdDestination, field.ToString(), readerMATinter[field].ToString(), TS_MATERIALSINTL);
                                }
                            }
                            if (cmdDestination.Parameters.Count > 0){
                                cmdDestination.CommandText = mainSql_MATERIALSINTL + valuesSql_MATERIALSINTL + matchingSql_MATERIALSINTL;
                                cmdDestination.ExecuteNonQuery();
                            }
                        }
                        readerMATinter.Close();
                    }
                }

                // Every destination write except the image insert becomes visible only here, after
                // the last table is done.
                transaction.Commit();
            }
            catch (SystemException exc){
                // FbException derives through DbException from SystemException, as does the
                // ArgumentException from Replace, so both land here. Exceptions thrown before the
                // try, such as from opening a connection or from GetShema, are not caught by this
                // method.
                transaction.Rollback();
                MessageBoxes.ShowErrorException(exc);
                return false;
            }finally{
                // The finally runs after both the return false and a normal exit, disposing all
                // three connections the method opened.
                connSource.Dispose();
                connDestination.Dispose();
                connGlobalDB.Dispose();
            }
            // True is reached only after Commit has returned without throwing.
            return true;
        }
    }
}
