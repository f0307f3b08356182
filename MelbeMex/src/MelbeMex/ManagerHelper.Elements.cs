/*
 * Copies rows keyed by one value from a source Firebird database into a destination one: material
 * supplier or hole rows, an element with its extra-material, CNC and activity rows, and rows of
 * simple lookup tables. Each transfer opens a source, a project and a destination connection, and
 * runs every destination write through one command inside one transaction. Column lists come from
 * a TableSchema per table, and are turned into parameterized INSERT or UPDATE OR INSERT statements
 * whose values AddFiledWithValue binds from each source row. On a SystemException the transaction
 * is rolled back, the error is shown and false is returned; otherwise it commits and returns true.
 * DialogResult.Yes means replace or update, DialogResult.No means write only where the destination
 * has no record for the key yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;


namespace MelbeMex
{
    public static partial class ManagerHelper
    {
        /// <summary>
        /// Builds a new TableSchema for the table when the passed one is null or has no fields, and
        /// keeps a non-empty one unchanged. Every caller here passes a null local, so a new schema
        /// is always built.
        /// </summary>
        static void GetShema(string table, ref TableSchema tableSchema)
        {
            if (tableSchema == null)
            {
                tableSchema = new TableSchema(table, "");
            }
            else if (tableSchema.Count == 0)
            {
                tableSchema = new TableSchema(table, "");
            }
        }

        #region Transfer Materials Suppliers Holes to DB
        /// <summary>
        /// Copies the MATSUPP rows (supplier true) or MATHOLES rows (izvrtine true) of one material
        /// from source to destination. Returns false when the material is not found through
        /// MATERIALS.Exist or when a SystemException occurs during the copy.
        /// </summary>
        public static bool TransferMaterialsSupplierHoles(string source, string destination, string keyValue, bool supplier, bool izvrtine, DialogResult overwrite = DialogResult.Yes)
        {

            string selectSQL = String.Empty;
            string tableName = String.Empty;
            string keyNmae = String.Empty;


            // This check runs before any connection is opened, so a missing material costs no
            // database work beyond the lookup.
            if (!MATERIALS.Exist(keyValue, null))
            {
                string messageMaterialNotExist = LangSupp.Data.LoadString("Msg.MaterialNotExistInDatabase", "Material {0} ne obstaja v bazi!");
                string message = String.Format(messageMaterialNotExist, keyValue);
                MessageBoxes.ShowInfo(message);
                return false;
            }

            TableSchema tableSchema = null;
            // When supplier is true, izvrtine is ignored and MATSUPP is used.
            if (supplier)
            {
                selectSQL = "SELECT * FROM MATSUPP WHERE MS_MAT_KEY = ";
                tableName = "MATSUPP";
                keyNmae = "MS_MAT_KEY";
                GetShema(tableName, ref tableSchema);
            }
            else
            {
                if (izvrtine)
                {
                    selectSQL = "SELECT * FROM MATHOLES WHERE MH_MAT_KEY = ";
                    tableName = "MATHOLES";
                    keyNmae = "MH_MAT_KEY";
                    GetShema(tableName, ref tableSchema);
                }
            } 

            // The connections are opened before the try block, so a failure to open one is not
            // caught here and reaches the caller.
            FbConnection connectSource = new FbConnection(source);
            connectSource.Open();
            FbConnection connectProject = new FbConnection(Global.DB.ConnectionString);
            connectProject.Open();

            FbConnection connectDest = new FbConnection(destination);
            FbCommand cmdDest = null;
            cmdDest = new FbCommand("", connectDest);
            cmdDest.Connection.Open();
            // All destination writes, including the DELETE, share this transaction, so a rollback
            // undoes both the delete and any inserts made before the error.
            FbTransaction t = cmdDest.Connection.BeginTransaction();
            cmdDest.Transaction = t;

            // The source query selects every row of the chosen table whose material key equals
            // keyValue, with the key passed through Quoted.
            FbCommand cmdSourceMatSupp = new FbCommand(selectSQL + keyValue.Quoted(), connectSource);
            List<string> fields = new List<string>();
            try
            {
                if (tableName== "MATSUPP")
                {
                    // MS_ID and read-only columns are left out, so they are neither read from the
                    // source nor written to the destination.
                    foreach (DBfield field in tableSchema)
                    {
                        if (field.Name != "MS_ID" && field.ReadOnly == false)
                            fields.Add(field.Name);
                    }
                }
                else if (tableName=="MATHOLES")
                {
                    // For MATHOLES only read-only columns are skipped; every other column,
                    // including any id, is copied.
                    foreach (DBfield field in tableSchema)
                    {
                        if (field.ReadOnly == false)
                            fields.Add(field.Name);
                    }
                }

                string sqlCmdInto = " INSERT INTO " + tableName + " ( " + String.Join(",", fields) + " )";
                // Each name becomes a parameter by prefixing @: for fields A, B, C the join gives
                // "A,B,C", the Replace gives "A,@B,@C" and the leading @ makes "@A,@B,@C".
                // Parameter names must match these for the insert to bind.
                string sqlCmdValue = " VALUES ( @" + String.Join(",", fields).Replace(",", ",@") + " )";

                using (FbDataReader reader = cmdSourceMatSupp.ExecuteReader())
                {
                    // With Yes, every destination row for the key is deleted first, so the copied
                    // rows replace them rather than adding duplicates.
                    if (overwrite == DialogResult.Yes)
                    {
                        cmdDest.CommandText = "DELETE FROM " + tableName + " WHERE " + keyNmae + " = " + keyValue.Quoted();
                        cmdDest.ExecuteNonQuery();

                    }
                    while (reader.Read())
                    {
                        // Parameters are cleared for each source row because the same command is
                        // reused for every insert.
                        cmdDest.Parameters.Clear();
                        foreach (string field in fields)
                        {
                            if ((field != "MS_ID") && (tableName == "MATSUPP"))
                            {
                                // For MATSUPP the field list already lacks MS_ID; for MATHOLES
                                // every listed field is bound.
                                AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), tableSchema);
                            }
                            else if (tableName == "MATHOLES")
                            {
                                AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), tableSchema); 
                            }
                        }
                        // Only Yes and No lead to writes; any other DialogResult reads the source
                        // rows but inserts nothing, and the empty transaction still commits.
                        if (overwrite == DialogResult.Yes)
                        {
                            if (cmdDest.Parameters.Count > 0)
                            {
                                cmdDest.CommandText = sqlCmdInto + sqlCmdValue;
                                cmdDest.ExecuteNonQuery();
                            }

                        }
                        else if (overwrite == DialogResult.No)
                        {
                            // With No, the destination is checked for the key once per source row,
                            // and the row is inserted only while no record with that key is found
                            // there.
                            if (!CheckIfExistRecord(tableName, keyNmae, keyValue, destination))
                            {
                                if (cmdDest.Parameters.Count > 0)
                                {
                                    cmdDest.CommandText = sqlCmdInto + sqlCmdValue;
                                    cmdDest.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    reader.Close();
                }
                // Commit happens only after every source row has been processed.
                t.Commit();
            }
            catch (SystemException e)
            {
                // Rollback is followed by an error box and a false result; the finally block still
                // disposes all three connections.
                t.Rollback();
                MessageBoxes.ShowErrorException(e);
                return false;
            }
            finally
            {
                connectSource.Dispose();
                connectDest.Dispose();
                connectProject.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Copies MATSUPP rows returned by cmdSourceMatSupp through cmdDest using UPDATE OR INSERT,
        /// so a row whose material, supplier and supplier number already exist is updated instead
        /// of duplicated. With multyCopyParameters set, the material key is rewritten on the way.
        /// The caller owns both commands and any transaction.
        /// </summary>
        static void CopyMatSupp(MultyCopyParameters multyCopyParameters, FbCommand cmdDest, FbCommand cmdSourceMatSupp, List<string> fields, TableSchema shemaMatSupp)
        {
            // The caller's list is cleared and refilled, so its previous contents are lost after
            // this call.
            fields.Clear();
            foreach (DBfield field in shemaMatSupp)
            {
                if (field.Name != "MS_ID" && field.ReadOnly == false)
                    fields.Add(field.Name);
            }

            string sqlCmdInto = " UPDATE OR INSERT INTO MATSUPP ( " + String.Join(",", fields) + " )";
            string sqlCmdValue = " VALUES ( @" + String.Join(",", fields).Replace(",", ",@") + " )";
            // These three columns decide whether a destination row is updated or a new one
            // inserted.
            string sqlCmdMatching = " MATCHING (MS_MAT_KEY, MS_SUPP_KEY, MS_SUPP_NR)";

            using (FbDataReader reader = cmdSourceMatSupp.ExecuteReader())
            {
                while (reader.Read())
                {
                    cmdDest.Parameters.Clear();

                    foreach (string field in fields)
                    {
                        if (multyCopyParameters != null)
                        {
                            if (field == "MS_MAT_KEY")
                            {
                                // String.Replace changes every occurrence of PartialKey in the
                                // key: with PartialKey "A" and NewPartialKey "B", "A-100" becomes
                                // "B-100", and "A-A1" becomes "B-B1".
                                string value = reader[field].ToString().Replace(multyCopyParameters.PartialKey, multyCopyParameters.NewPartialKey);
                                AddFiledWithValue(cmdDest, field.ToString(), value, shemaMatSupp);
                            }
                            else if (field != "MS_ID")
                            {
                                AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), shemaMatSupp);
                            }
                        }
                        else
                        {
                            // Without copy parameters the material key is copied unchanged, just
                            // like the other columns.
                            if (field == "MS_MAT_KEY")
                            {
                                string value = reader[field].ToString();
                                AddFiledWithValue(cmdDest, field.ToString(), value, shemaMatSupp);
                            }
                            else if (field != "MS_ID")
                            {
                                AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), shemaMatSupp);
                            }
                        }
                    }

                    // A row is written only if at least one parameter was bound; with an empty
                    // field list nothing is executed.
                    if (cmdDest.Parameters.Count > 0)
                    {
                        cmdDest.CommandText = sqlCmdInto + sqlCmdValue + sqlCmdMatching;
                        cmdDest.ExecuteNonQuery();
                    }

                }
                reader.Close();
            }
        }

        /// <summary>
        /// Only builds the command selecting the MATSUPP rows of one material; it is not executed
        /// here, so the caller runs it, for example as the source reader of CopyMatSupp.
        /// </summary>
        static FbCommand SetSourceForMatSupp(string key, FbConnection connectSource)
        {
            return new FbCommand("SELECT * FROM MATSUPP WHERE MS_MAT_KEY = " + key.Quoted(), connectSource);
        }
        #endregion

        #region Transfer Elements to DB
        /// <summary>
        /// Copies one element (ELEMENTS row keyed by EL_KEY) and its dependent ELEMEXTRAMAT,
        /// ELEMCNC and ELEMACT rows from source to destination in one transaction, optionally
        /// copying the element's MAC file. The element row and the activity rows are upserted, the
        /// extra-material rows are always replaced, and CNC rows are replaced with Yes or added
        /// only when absent with No.
        /// </summary>
        public static bool TransferElements(string source, string destination, string key, CopyTypeMacFile copyTypeMacFile = CopyTypeMacFile.None, DialogResult overwrite = DialogResult.Yes)
        {
            string macfile = string.Empty;

            FbConnection connectSource = new FbConnection(source);
            connectSource.Open();
            FbConnection connectProject = new FbConnection(Global.DB.ConnectionString);
            connectProject.Open();

            FbConnection connectDest = new FbConnection(destination);
            FbCommand cmdDest = null;
            cmdDest = new FbCommand("", connectDest);
            cmdDest.Connection.Open();
            FbTransaction t = cmdDest.Connection.BeginTransaction();
            cmdDest.Transaction = t;

            // The four source queries are prepared up front, each selecting the rows whose element
            // key equals key; they run in order inside the try block.
            FbCommand cmdSourceElement = new FbCommand("SELECT * FROM ELEMENTS WHERE EL_KEY = " + key.Quoted(), connectSource);
            TableSchema shemaElements = null;
            GetShema("ELEMENTS", ref shemaElements);

            FbCommand cmdSourceEEM = new FbCommand("SELECT * FROM ELEMEXTRAMAT WHERE EEM_EL_KEY = " + key.Quoted(), connectSource);
            TableSchema shemaEEM = null;
            GetShema("ELEMEXTRAMAT", ref shemaEEM);

            FbCommand cmdSourceECNC = new FbCommand("SELECT * FROM ELEMCNC WHERE EC_EL_KEY = " + key.Quoted(), connectSource);
            TableSchema shemaECNC = null;
            GetShema("ELEMCNC", ref shemaECNC);

            FbCommand cmdSourceEACT = new FbCommand("SELECT * FROM ELEMACT WHERE EAC_EL_KEY = " + key.Quoted(), connectSource);
            TableSchema shemaEACT = null;
            GetShema("ELEMACT", ref shemaEACT);

            try
            {
                //COPY ELEMENTS
                List<string> fields2 = new List<string>();

                // EL_ID and read-only columns are excluded, so the destination keeps its own EL_ID
                // values.
                foreach (DBfield field in shemaElements)
                {
                    if (field.Name != "EL_ID" && field.ReadOnly == false)
                        fields2.Add(field.Name);
                }

                string sqlCmdInto = " UPDATE OR INSERT INTO ELEMENTS ( " + String.Join(",", fields2) + " )";
                string sqlCmdValue = " VALUES ( @" + String.Join(",", fields2).Replace(",", ",@") + " )";
                // The element is matched on EL_KEY alone, so an existing element with the same key
                // is updated in place.
                string sqlCmdMatching = " MATCHING (EL_KEY);";
                
                using (FbDataReader reader = cmdSourceElement.ExecuteReader())
                {
                    // Only the first row is read; EL_KEY is expected to identify at most one
                    // element, and with no row no parameters are added and no element is written.
                    if (reader.Read())
                    {
                        foreach (string field in fields2)
                        {
                            if (field != "EL_ID" && field != "EL_MEMO" && field != "EL_PIC")
                            {
                                AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), shemaElements);
                            }
                            else if (field == "EL_MEMO")
                            {
                                // For a database NULL, ToString of DBNull gives an empty string
                                // and zero bytes, so NULL is stored; for a byte array ToString
                                // gives the type name, which is non-empty, so the real bytes are
                                // read on the next line.
                                byte[] bytesMemo = Encoding.UTF8.GetBytes(reader[field].ToString());
                                if (bytesMemo.Length != 0)
                                {
                                    // The column value itself is cast to byte[] and bound as
                                    // binary, so the blob is copied byte for byte rather than
                                    // through text.
                                    byte[] saveMemo = (byte[])reader[field];
                                    cmdDest.Parameters.Add("@EL_MEMO", FbDbType.Binary).Value = saveMemo;
                                }
                                else
                                {
                                    cmdDest.Parameters.Add("@EL_MEMO", FbDbType.Binary).Value = System.DBNull.Value;
                                }

                            }
                            else if (field == "EL_PIC")
                            {
                                byte[] bytesPic = Encoding.UTF8.GetBytes(reader[field].ToString());
                                if (bytesPic.Length != 0)
                                {
                                    byte[] savePic = (byte[])reader[field];
                                    cmdDest.Parameters.Add("@EL_PIC", FbDbType.Binary).Value = savePic;
                                }
                                else
                                {
                                    cmdDest.Parameters.Add("@EL_PIC", FbDbType.Binary).Value = System.DBNull.Value;
                                }

                            }
                            // The MAC file name is taken from EL_MAC only when a file copy was
                            // requested, so macfile stays empty otherwise.
                            if (copyTypeMacFile != CopyTypeMacFile.None)
                            {
                                if (field == "EL_MAC")
                                {
                                    macfile = reader[field].ToString();
                                }
                            } 
                        }

                    }
                    reader.Close();
                }

                //Izvajam samo če uporabnik želi narediti UPDATED or INSERT!
                if (overwrite == DialogResult.Yes)
                {
                    //INSERT
                    if (cmdDest.Parameters.Count > 0)
                    {
                        // The element row is written first so its key exists before the dependent
                        // rows are written.
                        cmdDest.CommandText = sqlCmdInto + sqlCmdValue + sqlCmdMatching;
                        cmdDest.ExecuteNonQuery();
                    }

                    //COPY MAC FILE
                    if (copyTypeMacFile != CopyTypeMacFile.None)
                    {
                        // The MAC file is copied only when the element was written, and before the
                        // dependent tables are copied and before the commit.
                        CopyMacFile(macfile, copyTypeMacFile);
                    }
                }
                else if (overwrite == DialogResult.No)
                {
                    //NOT EXIST record
                    if (!CheckIfExistRecord("ELEMENTS", "EL_KEY", key, destination))
                    {
                        //INSERT
                        if (cmdDest.Parameters.Count > 0)
                        {
                            // With No, both the element and its MAC file are skipped when the
                            // destination already has this EL_KEY.
                            cmdDest.CommandText = sqlCmdInto + sqlCmdValue + sqlCmdMatching;
                            cmdDest.ExecuteNonQuery();
                        }

                        //COPY MAC FILE
                        if (copyTypeMacFile != CopyTypeMacFile.None)
                        {
                            CopyMacFile(macfile, copyTypeMacFile);
                        }
                    }
                }
                // Aligns the G$_EEM_IDX generator of the destination with its ELEMEXTRAMAT
                // contents before new extra-material rows are inserted. It uses its own connection
                // built from the destination connection string, not this transaction.
                SetAutoIncrementForElemExtraMat(cmdDest.Connection.ConnectionString);
                //COPY ELEMEXTRAMAT
                fields2.Clear();
                // EEM_IDX is left out of the insert, so its value is not copied from the source
                // and is left to the destination to fill.
                foreach (DBfield field in shemaEEM)
                {
                    if (field.Name != "EEM_IDX" && field.ReadOnly == false)
                        fields2.Add(field.Name);
                }

                sqlCmdInto = " INSERT INTO ELEMEXTRAMAT ( " + String.Join(",", fields2) + " )";
                sqlCmdValue = " VALUES ( @" + String.Join(",", fields2).Replace(",", ",@") + " )";

                // The extra-material rows of the element are deleted regardless of the overwrite
                // choice, so they are replaced by the source rows in both Yes and No cases.
                cmdDest.CommandText = "DELETE FROM ELEMEXTRAMAT WHERE EEM_EL_KEY = " + key.Quoted();
                cmdDest.ExecuteNonQuery();

                using (FbDataReader reader = cmdSourceEEM.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        cmdDest.Parameters.Clear();
                        foreach (string field in fields2)
                        {
                            // The field list already excludes EEM_IDX, so every listed field is
                            // bound here.
                            if (field != "EEM_IDX")
                                AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), shemaEEM);
  
                        }
                        if (cmdDest.Parameters.Count > 0)
                        {
                            cmdDest.CommandText = sqlCmdInto + sqlCmdValue;
                            cmdDest.ExecuteNonQuery();
                        }

                    }
                    reader.Close();
                }


                fields2.Clear();
                foreach (DBfield field in shemaECNC)
                {
                    if (field.ReadOnly == false)
                        fields2.Add(field.Name);
                }

                sqlCmdInto = " INSERT INTO ELEMCNC ( " + String.Join(",", fields2) + " )";
                sqlCmdValue = " VALUES ( @" + String.Join(",", fields2).Replace(",", ",@") + " )";
                // CNC rows are copied only when this flag is set: always after a delete with Yes,
                // or only when no CNC row exists for the element with No.
                Boolean copyCNC = false;
                if (overwrite == DialogResult.Yes)
                {
                    cmdDest.CommandText = "DELETE FROM ELEMCNC WHERE EC_EL_KEY = " + key.Quoted();
                    cmdDest.ExecuteNonQuery();
                    copyCNC = true;
                }
                else if (overwrite == DialogResult.No)
                {
                    // With No, existing CNC rows in the destination are kept untouched and no
                    // source CNC rows are added.
                    if (!CheckIfExistRecord("ELEMCNC", "EC_EL_KEY", key, destination))
                    {
                        copyCNC = true;
                    }
                }

                if (copyCNC)
                {
                    using (FbDataReader reader = cmdSourceECNC.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            cmdDest.Parameters.Clear();
                            foreach (string field in fields2)
                            {
                                // Every non-read-only CNC column, including any id column, is
                                // bound from the source row.
                                AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), shemaECNC);
                            }
                            if (cmdDest.Parameters.Count > 0)
                            {
                                cmdDest.CommandText = sqlCmdInto + sqlCmdValue;
                                cmdDest.ExecuteNonQuery();
                            }
                        }
                        reader.Close();
                    }

                }


                fields2.Clear();
                foreach (DBfield field in shemaEACT)
                {
                    if (field.ReadOnly == false)
                        fields2.Add(field.Name);
                }

                sqlCmdInto = " UPDATE OR INSERT INTO ELEMACT ( " + String.Join(",", fields2) + " )";
                sqlCmdValue = " VALUES ( @" + String.Join(",", fields2).Replace(",", ",@") + " )";
                // Activity rows are matched on element and activity key together, so each activity
                // of the element is updated or inserted independently.
                sqlCmdMatching = " MATCHING (EAC_EL_KEY, EAC_ACT_KEY)";

                Boolean copyACT = false;

                // No delete happens here, so destination activity rows for this element that are
                // missing in the source remain after the copy.
                if (overwrite == DialogResult.Yes)
                {
                    copyACT = true;
                }
                else if (overwrite == DialogResult.No)
                {
                    // With No, the activity rows are skipped entirely if the element already has
                    // any activity in the destination.
                    if (!CheckIfExistRecord("ELEMACT", "EAC_EL_KEY", key, destination))
                    {
                        copyACT = true;
                    }
                }

                if (copyACT)
                {
                    using (FbDataReader reader = cmdSourceEACT.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            cmdDest.Parameters.Clear();
                            foreach (string field in fields2)
                            {
                                AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), shemaEACT);
                            }
                            if (cmdDest.Parameters.Count > 0)
                            {
                                cmdDest.CommandText = sqlCmdInto + sqlCmdValue + sqlCmdMatching;
                                cmdDest.ExecuteNonQuery();
                            }

                        }
                        reader.Close();
                    }

                }

                // The commit covers the element, extra-material, CNC and activity writes together;
                // a SystemException in any of them rolls all of them back.
                t.Commit();
            }
            catch (SystemException e)
            {
                t.Rollback();
                MessageBoxes.ShowErrorException(e);
                return false;
            }
            finally
            {
                connectSource.Dispose();
                connectDest.Dispose();
                connectProject.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Reads the current value of generator G$_EEM_IDX and the largest EEM_IDX in ELEMEXTRAMAT,
        /// and sets the generator to that maximum when they differ. The work runs on connections of
        /// its own, so it is not part of any caller's transaction.
        /// </summary>
        static void SetAutoIncrementForElemExtraMat(string connectionString)
        {
            int genId = 0;
            int maxId = 0;
            using (FbConnection connect = new FbConnection(connectionString))
            {
                if (connect.State != System.Data.ConnectionState.Open)
                {
                    connect.Open();
                }
                // GEN_ID with a step of 0 returns the generator's current value without advancing
                // it.
                using (FbCommand cmdGenId = new FbCommand("SELECT GEN_ID(G$_EEM_IDX, 0) as OEEM_IDX FROM RDB$DATABASE", connect))
                {
                    using (FbDataReader reader = cmdGenId.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The value is converted from its text form by MtConvert.StrToInt, and
                            // genId keeps 0 when no row is returned.
                            genId = MtConvert.StrToInt(reader["OEEM_IDX"].ToString());
                        }
                        reader.Close();
                    }
                }

                using (FbCommand cmdGenId = new FbCommand("select max(eem_idx) as eem_idx from elemextramat", connect))
                {
                    using (FbDataReader reader = cmdGenId.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The maximum comes back as text and is converted the same way before
                            // the comparison.
                            maxId = MtConvert.StrToInt(reader["eem_idx"].ToString());
                        }
                        reader.Close();
                    }
                }

                connect.Dispose();

            }

            // The generator is moved both up and down to the maximum: with generator 40 and
            // maximum 57 it becomes 57, and with generator 60 and maximum 57 it also becomes 57,
            // so the next generated value follows 57.
            if (genId != maxId)
            {
                using (FbConnection connect = new FbConnection(connectionString))
                {
                    if (connect.State != System.Data.ConnectionState.Open)
                    {
                        connect.Open();
                    }

                    // SET GENERATOR is concatenated with the integer maximum and runs on a fresh
                    // connection after the reading connection is closed.
                    using (FbCommand cmdSetGenId = new FbCommand("SET GENERATOR G$_EEM_IDX TO " + maxId, connect))
                    {
                        cmdSetGenId.ExecuteNonQuery();
                    }
                    connect.Dispose();
                }
            }

        } 
        #endregion

        #region Transfer Tables to DB

        /// <summary>
        /// Copies the rows of a lookup table whose keyName column equals key, using UPDATE OR
        /// INSERT matched on keyName. managerType decides which columns are copied and which are
        /// bound as binary. Returns false after showing the error when a SystemException occurs.
        /// </summary>
        public static bool TransferTable(ManagerTypes managerType, string sourceConnection, string destConnection, string tableName, string keyName, string key, DialogResult dialogResult = DialogResult.Yes)
        {
            FbConnection connectSource = new FbConnection(sourceConnection);
            connectSource.Open();
            FbConnection connectProject = new FbConnection(Global.DB.ConnectionString);
            connectProject.Open();

            FbConnection connectDest = new FbConnection(destConnection);
            FbCommand cmdDest = null;
            cmdDest = new FbCommand("", connectDest);
            cmdDest.Connection.Open();
            FbTransaction t = cmdDest.Connection.BeginTransaction();
            cmdDest.Transaction = t;

            // Table and key column names are concatenated into the query; only the key value goes
            // through Quoted.
            FbCommand cmdSource = new FbCommand("SELECT * FROM " + tableName + " WHERE "+ keyName+"="+ key.Quoted(), connectSource);
            TableSchema shemaTable = null;
            GetShema(tableName, ref shemaTable);

            try
            {
                //COPY TABLE
                List<string> fields = new List<string>();

                // For the six simple types every column of the schema is copied; for any other
                // manager type the list stays empty, no parameters are bound and nothing is
                // written, yet true is returned.
                switch (managerType)
                {
                    case ManagerTypes.UserParameters:
                    case ManagerTypes.PostCodes:
                    case ManagerTypes.CountryCodes:
                    case ManagerTypes.Costs:
                    case ManagerTypes.Units:
                    case ManagerTypes.Currencies:
                        foreach (DBfield field in shemaTable)
                        {
                            fields.Add(field.Name);
                        }
                        break;
                    // For Activities, ACT_MEMO is left out of the field list, so ACT_MEMO is not
                    // part of the copy.
                    case ManagerTypes.Activities:
                        foreach (DBfield field in shemaTable)
                        {
                            if (field.Name != "ACT_MEMO")
                            {
                                fields.Add(field.Name);
                            }
                        }
                        break;
                }
                
                string sqlCmdInto = " UPDATE OR INSERT INTO " + tableName + " ( " + String.Join(",", fields) + " )";
                string sqlCmdValue = " VALUES (@" + String.Join(",", fields).Replace(",", ",@") + " )";
                // Rows are matched only on the key column, so a destination row with the same key
                // is updated rather than duplicated.
                string sqlCmdMatching = " MATCHING ("+ keyName + ")";

                using (FbDataReader reader = cmdSource.ExecuteReader())
                {
                        // Several source rows may share the key; each is written by its own
                        // statement.
                        while (reader.Read())
                        {
                            foreach (string field in fields)
                            {
                                switch (managerType)
                                {
                                    case ManagerTypes.UserParameters:
                                        // UP_PICTURE is bound as binary, NULL when its text form
                                        // is empty, and the raw bytes otherwise, the same way as
                                        // the element blobs.
                                        if (field != "UP_PICTURE")
                                        {
                                            AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), shemaTable);
                                        }
                                        else if (field == "UP_PICTURE")
                                        {
                                            byte[] bytesPic = Encoding.UTF8.GetBytes(reader[field].ToString());
                                            if (bytesPic.Length != 0)
                                            {
                                                byte[] savePic = (byte[])reader[field];
                                                cmdDest.Parameters.Add("@UP_PICTURE", FbDbType.Binary).Value = savePic;
                                            }
                                            else
                                            {
                                                cmdDest.Parameters.Add("@UP_PICTURE", FbDbType.Binary).Value = System.DBNull.Value;
                                            }

                                        }
                                        break;
                                    case ManagerTypes.PostCodes:
                                    case ManagerTypes.CountryCodes:
                                    case ManagerTypes.Costs:
                                    case ManagerTypes.Units:
                                    case ManagerTypes.Currencies:
                                        // These types bind every column through AddFiledWithValue
                                        // with the text value read from the source.
                                        AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), shemaTable);
                                        break;
                                    case ManagerTypes.Activities:
                                        if (field != "ACT_MEMO")
                                        {
                                            AddFiledWithValue(cmdDest, field.ToString(), reader[field].ToString(), shemaTable);
                                        }
                                        else if (field == "ACT_MEMO")
                                        {
                                            byte[] bytesMemo = Encoding.UTF8.GetBytes(reader[field].ToString());
                                            if (bytesMemo.Length != 0)
                                            {
                                                byte[] saveMemo = (byte[])reader[field];
                                                cmdDest.Parameters.Add("@ACT_MEMO", FbDbType.Binary).Value = saveMemo;
                                            }
                                            else
                                            {
                                                cmdDest.Parameters.Add("@ACT_MEMO", FbDbType.Binary).Value = System.DBNull.Value;
                                            }

                                        }
                                        break;
                                }

                            }

                            // Parameters are cleared after each write, so the next row starts with
                            // an empty parameter set; a row that binds nothing leaves nothing
                            // behind to clear.
                            if (cmdDest.Parameters.Count > 0)
                            {
                                cmdDest.CommandText = sqlCmdInto + sqlCmdValue + sqlCmdMatching;
                                cmdDest.ExecuteNonQuery();
                                cmdDest.Parameters.Clear();
                            }

                        }
                        reader.Close();
                    }
                // All rows are committed together, so one failing row rolls back the whole table
                // copy.
                t.Commit();
            }
            catch (SystemException e)
            {
                t.Rollback();
                MessageBoxes.ShowErrorException(e);
                return false;
            }
            finally
            {
                connectSource.Dispose();
                connectDest.Dispose();
                connectProject.Dispose();
            }

            return true;
        }
        #endregion
    }
}
