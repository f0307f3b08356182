/*
 * Copies records between Firebird databases: a project with its rooms and room matrix, an image, a
 * user parameter row, a template and a material article. Each public method opens a source
 * connection, a destination connection and one built from Global.DB. It starts a transaction on
 * the destination and builds its SQL from the column list that GetShema returns for the table.
 * Source values are read as strings, and AddFiledWithValue turns them back into typed parameters
 * on one shared destination command; blob columns skip it and go in as bytes. Each method commits
 * when done, or rolls back, shows the error and returns false.
 */
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;

namespace MelbeMex
{
    public static partial class ManagerHelper
    {
        /// <summary>
        /// Copies the PROJECTS row whose PR_KEY equals key, then its ROOMS rows and its ROOMMATRIX
        /// rows, all in one destination transaction, so a failure in any of the three tables also
        /// undoes the other two. Yes upserts the project and rooms and replaces the room matrix. No
        /// skips each table for which the destination already has a record for this key. Any other
        /// result writes nothing, yet still commits and returns true.
        /// </summary>
        public static Boolean TransferProjects(String source, String destination, String key, System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.Yes)
        {
            //Origem
            var FBConnectionLeft = new FbConnection(source);
            FBConnectionLeft.Open();

            //Atual
            var FBConnetionCent = new FbConnection(Global.DB.ConnectionString);
            FBConnetionCent.Open();           

            //Destino
            var FBConnetionRigth = new FbConnection(destination);
            FbCommand cmd = null;
            // One command carries every write; its CommandText and Parameters are replaced before
            // each statement.
            cmd = new FbCommand("", FBConnetionRigth);
            // Opening through cmd.Connection opens FBConnetionRigth, the destination, which has to
            // be open before BeginTransaction can be called on it.
            cmd.Connection.Open();

            var trans = cmd.Connection.BeginTransaction();
            // Every statement sent through cmd below runs in this transaction, so the single
            // Commit or Rollback at the end covers all of them.
            cmd.Transaction = trans;

            //TABELA PROJECTS
            var cmdInsertLeft = new FbCommand("SELECT * FROM PROJECTS WHERE PR_KEY = " + key.Quoted(), FBConnectionLeft);
            TableSchema shemaTableProjects = null;
            // GetShema receives the variable by ref and sets it to the PROJECTS schema; the loops
            // below read each field's Name and ReadOnly flag, and AddFiledWithValue reads its
            // FbDbType.
            GetShema("PROJECTS", ref shemaTableProjects);

            //TABELA ROOMS
            var cmdInsertLeftRooms = new FbCommand("SELECT * FROM ROOMS WHERE RO_PR_KEY = " + key.Quoted(), FBConnectionLeft);
            TableSchema shemaTableRooms = null;
            GetShema("ROOMS", ref shemaTableRooms);

            //TABELA ROOMMATRIX
            var cmdInsertLeftROOMMATRIX = new FbCommand("SELECT * FROM ROOMMATRIX WHERE RM_PR_KEY = " + key.Quoted(), FBConnectionLeft);
            TableSchema shemaTableRoomMatrix = null;
            GetShema("ROOMMATRIX", ref shemaTableRoomMatrix);

            // Only the work from here on is inside try; a failure while opening the connections or
            // loading the schemas reaches the caller as an exception instead of a false result.
            try
            {
                //PROJECTS
                var listFieldsProject = new List<String>();

                foreach (DBfield dbFieldProject in shemaTableProjects)
                {
                    // Columns flagged ReadOnly are left out of both the column list and the
                    // parameters.
                    if (dbFieldProject.ReadOnly == false)
                    {
                        listFieldsProject.Add(dbFieldProject.Name);
                    }
                }

                var sqlInsertProject = "UPDATE OR INSERT  INTO PROJECTS ( " + String.Join(",", listFieldsProject) + " )";
                // Turns the joined names into placeholders: for PR_KEY and PR_NAME the join gives
                // "PR_KEY,PR_NAME", Replace puts @ after each comma and the leading @ covers the
                // first name, giving " VALUES ( @PR_KEY,@PR_NAME )". These match the names
                // AddFiledWithValue registers, '@' plus the column name.
                var sqlInsertValuesProject = " VALUES ( @" + String.Join(",", listFieldsProject).Replace(",", ",@") + " )";
                // With MATCHING, Firebird updates the row having this PR_KEY if one exists and
                // inserts it otherwise, so a repeated transfer does not fail on a duplicate key.
                var sqlMatchingProject = " MATCHING (PR_KEY)";

                using (var dr = cmdInsertLeft.ExecuteReader())
                {
                    // Only the first row is read; if the source has no project with this key, no
                    // parameters are added.
                    if (dr.Read())
                    {
                        foreach (var field in listFieldsProject)
                        {
                            AddFiledWithValue(cmd, field.ToString(), dr[field].ToString(), shemaTableProjects);
                        }
                    }

                    dr.Close();
                }

                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    // An empty parameter list means no source row was found (or every column is
                    // read-only), so nothing is written for the project.
                    if (cmd.Parameters.Count > 0)
                    {
                        cmd.CommandText = sqlInsertProject + sqlInsertValuesProject + sqlMatchingProject;
                        cmd.ExecuteNonQuery();
                    }
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.No)
                {
                    // CheckIfExistRecord is handed the destination connection string, not cmd or
                    // its transaction.
                    if (CheckIfExistRecord("PROJECTS", "PR_KEY", key, destination) == false)
                    {
                        cmd.CommandText = sqlInsertProject + sqlInsertValuesProject + sqlMatchingProject;
                        cmd.ExecuteNonQuery();
                    }
                }

                //ROOMS
                listFieldsProject.Clear();
                // The same list is reused for ROOMS; clearing it first keeps the project's columns
                // out of the room statements.
                foreach (DBfield dbFieldRooms in shemaTableRooms)
                {
                    if (dbFieldRooms.ReadOnly == false)
                    {
                        listFieldsProject.Add(dbFieldRooms.Name);
                    }
                }

                var sqlInsertRooms = "UPDATE OR INSERT  INTO ROOMS ( " + String.Join(",", listFieldsProject) + " )";
                var sqlInsertValuesRooms = " VALUES ( @" + String.Join(",", listFieldsProject).Replace(",", ",@") + " )";
                // Rooms are matched on both the project key and the room key, so each source room
                // updates or inserts its own destination row.
                var sqlMatchingRooms = " MATCHING (RO_PR_KEY,RO_KEY)";

                var continueTransaction = false;

                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    continueTransaction = true;
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.No)
                {
                    // Under No the whole room set is skipped if the destination has any room for
                    // this project; rooms are not compared one by one.
                    if (CheckIfExistRecord("ROOMS", "RO_PR_KEY", key, destination) == false)
                    {
                        continueTransaction = true;
                    }
                }

                if (continueTransaction == true)
                {
                    using (var dr = cmdInsertLeftRooms.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Clearing on every row drops the previous room's parameters and, on
                            // the first row, those left from the project, so each statement sees
                            // only this room's values.
                            cmd.Parameters.Clear();

                            foreach (var field in listFieldsProject)
                            {
                                AddFiledWithValue(cmd, field.ToString(), dr[field].ToString(), shemaTableRooms);
                            }

                            if (cmd.Parameters.Count > 0)
                            {
                                cmd.CommandText = sqlInsertRooms + sqlInsertValuesRooms + sqlMatchingRooms;
                                cmd.ExecuteNonQuery();
                            }
                        }

                        dr.Close();
                    }
                }

                //ROOMMATRIX
                listFieldsProject.Clear();

                foreach (DBfield dbFieldRoomMatrix in shemaTableRoomMatrix)
                {
                    // RM_IDX is left out of the insert even when it is writable, so source RM_IDX
                    // values are never copied.
                    if ((dbFieldRoomMatrix.Name != "RM_IDX") && (dbFieldRoomMatrix.ReadOnly == false))
                    {
                        listFieldsProject.Add(dbFieldRoomMatrix.Name);
                    }
                }

                // A plain INSERT without MATCHING only ever adds rows, which is why the Yes branch
                // below deletes the project's existing rows first.
                var sqlInsertRoomMatrix = "INSERT INTO ROOMMATRIX ( " + String.Join(",", listFieldsProject) + " )";
                var sqlInsertValuesRoomMatrix = " VALUES ( @" + String.Join(",", listFieldsProject).Replace(",", ",@") + " )";

                var continueTransactionRoomMatrix = false;

                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    // Runs before the source rows are read and whether or not the source has any,
                    // so under Yes a project with no room matrix rows in the source ends with none
                    // in the destination as well.
                    cmd.CommandText = "DELETE FROM ROOMMATRIX WHERE RM_PR_KEY = " + key.Quoted();
                    cmd.ExecuteNonQuery();
                    continueTransactionRoomMatrix = true;
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.No)
                {
                    // As with rooms, any existing room matrix row for this project makes No skip
                    // the table entirely.
                    if (CheckIfExistRecord("ROOMMATRIX", "RM_PR_KEY", key, destination) == false)
                    {
                        continueTransactionRoomMatrix = true;
                    }
                }

                if (continueTransactionRoomMatrix == true)
                {
                    using (var dr = cmdInsertLeftROOMMATRIX.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            cmd.Parameters.Clear();

                            foreach (var field in listFieldsProject)
                            {
                                AddFiledWithValue(cmd, field.ToString(), dr[field].ToString(), shemaTableRoomMatrix);
                            }

                            if (cmd.Parameters.Count > 0)
                            {
                                cmd.CommandText = sqlInsertRoomMatrix + sqlInsertValuesRoomMatrix ;
                                cmd.ExecuteNonQuery();
                            }
                        }

                        dr.Close();
                    }
                }

                // Reached only after all three tables are written; an exception in any step jumps
                // to the catch instead.
                trans.Commit();
            }
            catch (SystemException ex)
            {
                // Only SystemException and its subclasses are caught; the rollback discards every
                // statement sent through cmd in this call.
                trans.Rollback();

                // The error is shown to the user here, so callers see only the false result.
                MessageBoxes.ShowErrorException(ex);

                return false;
            }
            finally
            {
                // Close the connection
                FBConnectionLeft.Dispose();
                // The finally block also runs after the return in catch, so the connections are
                // released on both outcomes.
                FBConnetionRigth.Dispose();
                FBConnetionCent.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Copies the IMAGES row whose IMG_ID is keyRight. When none of blob, name or folder is
        /// set, or keyLeft is empty, it inserts a new destination row from every column except
        /// IMG_ID. Otherwise it updates only the chosen columns, IMG_BLOB, IMG_FILE and IMG_FOLDER,
        /// of the destination row whose IMG_ID is keyLeft.
        /// </summary>
        public static Boolean TransferImages(ManagerTypes managerType, String sourceConnection, String destConnection, String keyRight, String keyLeft, Boolean blob, Boolean name, Boolean folder, System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.Yes)
        {
            //Origem
            var FBConnectionLeft = new FbConnection(sourceConnection);
            FBConnectionLeft.Open();

            //Atual
            var FBConnetionCent = new FbConnection(Global.DB.ConnectionString);
            FBConnetionCent.Open();

            //Destino
            var FBConnetionRigth = new FbConnection(destConnection);
            FbCommand cmd = null;
            cmd = new FbCommand("", FBConnetionRigth);
            cmd.Connection.Open();

            var trans = cmd.Connection.BeginTransaction();
            cmd.Transaction = trans;

            //TABELA IMAGES
            var cmdInsertLeft = new FbCommand("SELECT * FROM IMAGES WHERE IMG_ID = @IMG_ID", FBConnectionLeft);
            // Unlike the other source selects in this class, the key goes in as a parameter rather
            // than being joined into the SQL text.
            cmdInsertLeft.Parameters.AddWithValue("@IMG_ID", keyRight);
            TableSchema shemaTableProjects = null;
            GetShema("IMAGES", ref shemaTableProjects);

            try
            {
                var listFieldsProject = new List<String>();

                var sqlInsert = string.Empty;
                var sqlInsertValues = string.Empty;
                var sqlUpdate = string.Empty;

                foreach (DBfield dbFieldProject in shemaTableProjects)
                {                    
                    // IMG_ID is the only column left out, and ReadOnly is not checked here, so
                    // every other column is copied.
                    if (dbFieldProject.Name != "IMG_ID")
                    {
                            listFieldsProject.Add(dbFieldProject.Name);
                    }
                }

                // && binds tighter than ||, so this reads (no flag set) || keyLeft empty. Without
                // a destination key to update, the insert is used even when flags are set; for
                // example, blob true with keyLeft "" still gives an insert.
                if ((blob == false) && (name == false) && (folder == false) || string.IsNullOrEmpty(keyLeft))
                {
                    sqlInsert = "INSERT INTO IMAGES ( " + String.Join(",", listFieldsProject) + " )";
                    sqlInsertValues = " VALUES ( @" + String.Join(",", listFieldsProject).Replace(",", ",@") + " )";
                }
                else
                {
                    if (blob == true)
                    {
                        sqlUpdate = " IMG_BLOB = @IMG_BLOB ";
                    }

                    if (name == true)
                    {
                        if (string.IsNullOrEmpty(sqlUpdate))
                        {
                            sqlUpdate = " IMG_FILE = @IMG_FILE ";
                        }
                        else
                        {
                            // Later clauses are joined with commas: blob and folder both true give
                            // " IMG_BLOB = @IMG_BLOB , IMG_FOLDER = @IMG_FOLDER ".
                            sqlUpdate += ", IMG_FILE = @IMG_FILE ";
                        }
                    }

                    if (folder == true)
                    {
                        if (string.IsNullOrEmpty(sqlUpdate))
                        {
                            sqlUpdate = " IMG_FOLDER = @IMG_FOLDER ";
                        }
                        else
                        {
                            sqlUpdate += ", IMG_FOLDER = @IMG_FOLDER ";
                        }
                    }
                }

                using (var dr = cmdInsertLeft.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        foreach (var field in listFieldsProject)
                        {
                            // Every listed column becomes a parameter even in update mode, where
                            // the SET clause refers to only some of them.
                            if (field != "IMG_BLOB")
                            {
                                AddFiledWithValue(cmd, field.ToString(), dr[field].ToString(), shemaTableProjects);
                            }
                            else if (field == "IMG_BLOB")
                            {
                                // The UTF8 bytes of ToString() only test for emptiness. A DBNull
                                // prints as an empty string and gives length 0, while a byte array
                                // prints its type name and so gives a non-zero length; the real
                                // bytes are then cast out of the reader.
                                var vetByte = System.Text.Encoding.UTF8.GetBytes(dr[field].ToString());

                                if (vetByte.Length > 0)
                                {
                                    var mem = (Byte[])dr[field];

                                    // The blob is bound as raw bytes with FbDbType.Binary instead
                                    // of going through AddFiledWithValue, which would receive only
                                    // its string form.
                                    cmd.Parameters.Add("@IMG_BLOB", FbDbType.Binary).Value = mem;
                                }
                                else
                                {
                                    cmd.Parameters.Add("@IMG_BLOB", FbDbType.Binary).Value = DBNull.Value;
                                }
                            }
                        }

                        // Repeats the test used to build the SQL, so the statement run here is the
                        // one whose text was prepared above.
                        if ((blob == false) && (name == false) && (folder == false) || string.IsNullOrEmpty(keyLeft))
                        {

                            if (cmd.Parameters.Count > 0)
                            {
                                cmd.CommandText = sqlInsert + sqlInsertValues;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            if (cmd.Parameters.Count > 0)
                            {
                                cmd.CommandText = "UPDATE IMAGES SET " + sqlUpdate + " WHERE IMG_ID = @KEY_LEFT";
                                // @KEY_LEFT is added after the column parameters, so the WHERE
                                // clause targets the destination row named by keyLeft rather than
                                // the source key.
                                cmd.Parameters.AddWithValue("@KEY_LEFT", keyLeft);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    dr.Close();
                }
                trans.Commit();
            }
            catch (SystemException ex)
            {
                trans.Rollback();

                MessageBoxes.ShowErrorException(ex);

                return false;
            }
            finally
            {
                // Close the connection
                FBConnectionLeft.Dispose();
                FBConnetionRigth.Dispose();
                FBConnetionCent.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Copies the USERPARAMETERS row whose UP_KEY is keyRight. With picture false or keyLeft
        /// empty, it inserts the whole row: under Yes it first deletes the destination row with
        /// that UP_KEY, and under No it skips when that row exists. With picture true and keyLeft
        /// given, it only overwrites UP_PICTURE on the destination row keyed by keyLeft, whatever
        /// dialogResult is.
        /// </summary>
        public static Boolean TransferUserParameters(String sourceConnection, String destConnection, String keyRight, String keyLeft, Boolean picture, System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.Yes)
        {
            //Origem
            var FBConnectionLeft = new FbConnection(sourceConnection);
            FBConnectionLeft.Open();

            //Atual
            var FBConnetionCent = new FbConnection(Global.DB.ConnectionString);
            FBConnetionCent.Open();

            //Destino
            var FBConnetionRigth = new FbConnection(destConnection);
            FbCommand cmd = null;
            cmd = new FbCommand("", FBConnetionRigth);
            cmd.Connection.Open();

            var trans = cmd.Connection.BeginTransaction();
            cmd.Transaction = trans;

            //TABELA USERPARAMETERS
            var cmdInsertLeft = new FbCommand("SELECT * FROM USERPARAMETERS WHERE UP_KEY = " + keyRight.Quoted(), FBConnectionLeft);
            TableSchema shemaTableProjects = null;
            GetShema("USERPARAMETERS", ref shemaTableProjects);

            try
            {
                var listFieldsProject = new List<String>();

                var sqlInsert = string.Empty;
                var sqlInsertValues = string.Empty;
                var sqlUpdate = string.Empty;

                foreach (DBfield dbFieldProject in shemaTableProjects)
                {
                    if (dbFieldProject.ReadOnly == false)
                    {
                        listFieldsProject.Add(dbFieldProject.Name);
                    }
                }

                // As in TransferImages, an empty keyLeft forces the insert path even when picture
                // is true.
                if ((picture == false) || string.IsNullOrEmpty(keyLeft))
                {
                    sqlInsert = "INSERT INTO USERPARAMETERS ( " + String.Join(",", listFieldsProject) + " )";
                    sqlInsertValues = " VALUES ( @" + String.Join(",", listFieldsProject).Replace(",", ",@") + " )";
                }
                else if (picture == true)
                {
                    sqlUpdate = " UP_PICTURE = @UP_PICTURE ";
                }

                using (var dr = cmdInsertLeft.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        foreach (var field in listFieldsProject)
                        {
                            // UP_PICTURE gets the same emptiness test and raw-byte binding as
                            // IMG_BLOB in TransferImages.
                            if (field != "UP_PICTURE")
                            {
                                AddFiledWithValue(cmd, field.ToString(), dr[field].ToString(), shemaTableProjects);
                            }
                            else if (field == "UP_PICTURE")
                            {
                                var vetByte = System.Text.Encoding.UTF8.GetBytes(dr[field].ToString());

                                if (vetByte.Length > 0)
                                {
                                    var mem = (Byte[])dr[field];

                                    cmd.Parameters.Add("@UP_PICTURE", FbDbType.Binary).Value = mem;
                                }
                                else
                                {
                                    cmd.Parameters.Add("@UP_PICTURE", FbDbType.Binary).Value = DBNull.Value;
                                }
                            }
                        }

                        if ((picture == false) || string.IsNullOrEmpty(keyLeft))
                        {
                            if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                            {
                                // The delete runs inside the row loop, before the insert for that
                                // row; both are in the transaction, so a failed insert also
                                // restores the deleted row.
                                cmd.CommandText = "DELETE FROM USERPARAMETERS WHERE UP_KEY = " + keyRight.Quoted();
                                cmd.ExecuteNonQuery();

                                if (cmd.Parameters.Count > 0)
                                {
                                    cmd.CommandText = sqlInsert + sqlInsertValues;
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            else if (dialogResult == System.Windows.Forms.DialogResult.No)
                            {
                                // No inserts only when the destination has no row whose UP_KEY
                                // equals keyRight.
                                if (CheckIfExistRecord("USERPARAMETERS", "UP_KEY", keyRight, destConnection) == false)
                                {
                                    cmd.CommandText = sqlInsert + sqlInsertValues;
                                    cmd.ExecuteNonQuery();
                                }
                            }

                        }
                        else if (cmd.Parameters.Count > 0)
                        {
                            // The update path ignores dialogResult; among the parameters on cmd,
                            // this SQL refers only to @UP_PICTURE.
                            cmd.CommandText = "UPDATE USERPARAMETERS SET " + sqlUpdate + " WHERE UP_KEY = " + keyLeft.Quoted();
                            cmd.ExecuteNonQuery();
                        }
                    }

                    dr.Close();
                }
                trans.Commit();
            }
            catch (SystemException ex)
            {
                trans.Rollback();

                MessageBoxes.ShowErrorException(ex);

                return false;
            }
            finally
            {
                // Close the connection
                FBConnectionLeft.Dispose();
                FBConnetionRigth.Dispose();
                FBConnetionCent.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Copies the TEMPLATES row identified by the pair desc and type, held in TPL_DESC and
        /// TPL_TYPE. Yes deletes any destination row with that pair and then writes the source row.
        /// No writes it only if the destination lacks the pair.
        /// </summary>
        public static Boolean TransferTemplates(String source, String destination, String desc, String type, System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.Yes)
        {
            //Origem
            var FBConnectionLeft = new FbConnection(source);
            FBConnectionLeft.Open();

            //Atual
            var FBConnetionCent = new FbConnection(Global.DB.ConnectionString);
            FBConnetionCent.Open();

            //Destino
            var FBConnetionRigth = new FbConnection(destination);
            FbCommand cmd = null;
            cmd = new FbCommand("", FBConnetionRigth);
            cmd.Connection.Open();

            var trans = cmd.Connection.BeginTransaction();
            cmd.Transaction = trans;

            //TABELA TEMPLATES
            var cmdInsertLeft = new FbCommand("SELECT * FROM TEMPLATES WHERE TPL_DESC = " + desc.Quoted() + " AND TPL_TYPE = " + type.Quoted(), FBConnectionLeft);
            TableSchema shemaTable = null;
            GetShema("TEMPLATES", ref shemaTable);

            try
            {
                var listFields = new List<String>();

                foreach (DBfield dbField in shemaTable)
                {
                    // TPL_IDX is left out along with read-only columns, so its source value is
                    // never copied.
                    if ((dbField.ReadOnly == false) && (dbField.Name != "TPL_IDX"))
                    {
                        listFields.Add(dbField.Name);
                    }
                }

                var sqlInsert = "UPDATE OR INSERT INTO TEMPLATES ( " + String.Join(",", listFields) + " )";
                var sqlInsertValues = " VALUES ( @" + String.Join(",", listFields).Replace(",", ",@") + " )";
                // Matching uses the description and type pair, the same key as the select and the
                // delete.
                var sqlMatching = " MATCHING (TPL_DESC,TPL_TYPE)";

                using (var dr = cmdInsertLeft.ExecuteReader())
                {
                    if ((dr.Read()))
                    {
                        foreach (var field in listFields)
                        {
                            if (field != "TPL_TEMPLATE")
                            {
                                AddFiledWithValue(cmd, field.ToString(), dr[field].ToString(), shemaTable);
                            }
                            else if (field == "TPL_TEMPLATE")
                            {
                                // TPL_TEMPLATE gets the same emptiness test and raw-byte binding
                                // as IMG_BLOB in TransferImages.
                                var vetByte = System.Text.Encoding.UTF8.GetBytes(dr[field].ToString());

                                if (vetByte.Length > 0)
                                {
                                    var mem = (Byte[])dr[field];

                                    cmd.Parameters.Add("@TPL_TEMPLATE", FbDbType.Binary).Value = mem;
                                }
                                else
                                {
                                    cmd.Parameters.Add("@TPL_TEMPLATE", FbDbType.Binary).Value = DBNull.Value;
                                }
                            }
                        }
                    }
                    dr.Close();
                }

                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    // Runs before the upsert, so under Yes the destination ends with exactly the
                    // source's row for this pair, or with none if the source had none.
                    cmd.CommandText = "DELETE FROM TEMPLATES WHERE TPL_DESC = " + desc.Quoted() + " AND TPL_TYPE = " + type.Quoted();
                    cmd.ExecuteNonQuery();
                    
                    if (cmd.Parameters.Count > 0)
                    {
                        cmd.CommandText = sqlInsert + sqlInsertValues + sqlMatching;
                        cmd.ExecuteNonQuery();
                    }
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.No)
                {
                    // The two-column overload checks the same desc and type pair that the select
                    // uses.
                    if (CheckIfExistRecord("TEMPLATES", "TPL_DESC", desc, "TPL_TYPE", type, destination) == false)
                    {
                        cmd.CommandText = sqlInsert + sqlInsertValues + sqlMatching;
                        cmd.ExecuteNonQuery();
                    }
                }

                trans.Commit();
            }
            catch (SystemException ex)
            {
                trans.Rollback();

                MessageBoxes.ShowErrorException(ex);

                return false;
            }
            finally
            {
                // Close the connection
                FBConnectionLeft.Dispose();
                FBConnetionRigth.Dispose();
                FBConnetionCent.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Copies the MATART row whose MA_ID is id. The select and the Yes delete put
        /// MtConvert.StrToInt(id) into the SQL text, while the No check passes id as the original
        /// string.
        /// </summary>
        public static Boolean TransferMatArts(String source, String destination, String id, System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.Yes)
        {
            //Origem
            var FBConnectionLeft = new FbConnection(source);
            FBConnectionLeft.Open();

            //Atual
            var FBConnetionCent = new FbConnection(Global.DB.ConnectionString);
            FBConnetionCent.Open();

            //Destino
            var FBConnetionRigth = new FbConnection(destination);
            FbCommand cmd = null;
            cmd = new FbCommand("", FBConnetionRigth);
            cmd.Connection.Open();

            var trans = cmd.Connection.BeginTransaction();
            cmd.Transaction = trans;

            //TABELA MATART
            var cmdInsertLeft = new FbCommand("SELECT * FROM MATART WHERE MA_ID = " + MtConvert.StrToInt(id), FBConnectionLeft);
            TableSchema shemaTable = null;
            GetShema("MATART", ref shemaTable);

            try
            {
                var listFields = new List<String>();

                // No column is filtered: read-only columns and MA_ID itself are included, so the
                // destination row takes the source's MA_ID.
                foreach (DBfield dbField in shemaTable)
                {
                    listFields.Add(dbField.Name);                    
                }

                var sqlInsert = "UPDATE OR INSERT INTO MATART ( " + String.Join(",", listFields) + " )";
                var sqlInsertValues = " VALUES ( @" + String.Join(",", listFields).Replace(",", ",@") + " )";
                // MATCHING on MA_ID works here because MA_ID is part of the column list above.
                var sqlMatching = " MATCHING (MA_ID)";

                using (var dr = cmdInsertLeft.ExecuteReader())
                {
                    if ((dr.Read()))
                    {
                        foreach (var field in listFields)
                        {
                            AddFiledWithValue(cmd, field.ToString(), dr[field].ToString(), shemaTable);                           
                        }
                    }
                    dr.Close();
                }

                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    // Yes deletes the destination row first, so the upsert that follows writes a
                    // fresh copy, or leaves nothing if the source row was missing.
                    cmd.CommandText = "DELETE FROM MATART WHERE MA_ID = " + MtConvert.StrToInt(id);
                    cmd.ExecuteNonQuery();
                    
                    if (cmd.Parameters.Count > 0)
                    {
                        cmd.CommandText = sqlInsert + sqlInsertValues + sqlMatching;
                        cmd.ExecuteNonQuery();
                    }
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.No)
                {
                    if (CheckIfExistRecord("MATART", "MA_ID", id, destination) == false)
                    {
                        cmd.CommandText = sqlInsert + sqlInsertValues + sqlMatching;
                        cmd.ExecuteNonQuery();
                    }
                }

                trans.Commit();
            }
            catch (SystemException ex)
            {
                trans.Rollback();

                MessageBoxes.ShowErrorException(ex);

                return false;
            }
            finally
            {
                // Close the connection
                FBConnectionLeft.Dispose();
                FBConnetionRigth.Dispose();
                FBConnetionCent.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Adds one parameter named '@' plus the column name, typed from the schema, and turns the
        /// source value's string form back into that type. An empty string, which is what DBNull
        /// gives from ToString, becomes DBNull for Date, BigInt, Integer and Double columns; other
        /// types get the string unchanged, so a null there arrives as an empty string.
        /// </summary>
        private static void AddFiledWithValue(FbCommand cmd, String fields, String value, TableSchema shemaTable)
        {
            if (shemaTable[fields].FbDbType == FbDbType.Date)
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // The string came from the reader value's ToString, and Convert.ToDateTime
                    // parses it with the current culture, so the round trip stays within one
                    // culture.
                    cmd.Parameters.Add("@" + fields, shemaTable[fields].FbDbType).Value = Convert.ToDateTime(value);
                }
                else
                {
                    cmd.Parameters.Add("@" + fields, shemaTable[fields].FbDbType).Value = DBNull.Value;
                }
            }
            else if (shemaTable[fields].FbDbType == FbDbType.BigInt)
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Convert.ToInt64 throws a FormatException or OverflowException on text that
                    // is not a fitting whole number; both are SystemException, so the calling
                    // method rolls back and returns false.
                    cmd.Parameters.Add("@" + fields, shemaTable[fields].FbDbType).Value = Convert.ToInt64(value);
                }
                else
                {
                    cmd.Parameters.Add("@" + fields, shemaTable[fields].FbDbType).Value = DBNull.Value;
                }
            }
            else if (shemaTable[fields].FbDbType == FbDbType.Integer)
            {
                if (!String.IsNullOrEmpty(value))
                {
                    cmd.Parameters.Add("@" + fields, shemaTable[fields].FbDbType).Value = value.StrToInt();
                }
                else
                {
                    cmd.Parameters.Add("@" + fields, shemaTable[fields].FbDbType).Value = DBNull.Value;
                }
            }
            else if (shemaTable[fields].FbDbType == FbDbType.Double)
            {
                if (!String.IsNullOrEmpty(value))
                {
                    cmd.Parameters.Add("@" + fields, shemaTable[fields].FbDbType).Value = value.StrToFloatCC();
                }
                else
                {
                    cmd.Parameters.Add("@" + fields, shemaTable[fields].FbDbType).Value = DBNull.Value;
                }
            }
            else
            {
                // Any type not tested above, text columns included, is bound as the raw string
                // with the schema's FbDbType.
                cmd.Parameters.Add("@" + fields, shemaTable[fields].FbDbType).Value = value;
            }
        }
    }
}
