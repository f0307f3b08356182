/*
 * Copies one record, chosen by key, from a source Firebird database into a destination database
 * for three record kinds: workers with their schedules, customers with their contacts, and
 * suppliers on their own. Each method opens its connections and starts one transaction on the
 * destination. It builds its SQL column lists from a table schema cached in a static field of the
 * partial class, reads the source row, and binds its columns as parameters on a single destination
 * command. The dialogResult argument chooses overwrite (Yes), write-only-when-missing (No), or no
 * writes for any other value. All writes commit together, or roll back when a SystemException is
 * caught, which is shown in a message box and returned as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using VelraLin;

namespace MelbeMex
{
    public static partial class ManagerHelper
    {
        #region Public Methods

        /// <summary>
        /// Ishchilarni va ushbu ishchilarga tegishli sanalarni bazaga yozib qo'yish
        /// </summary>
        public static bool TransferWorkers(string source, string destination, string key, System.Windows.Forms.DialogResult dialogResult = DialogResult.Yes)
        {
            // The connections are opened and the transaction is begun before the try block below.
            // If opening the source, the Global.DB connection or the destination fails, the
            // exception reaches the caller instead of producing a false return.
            using (FbConnection sourceCon = new FbConnection(source))
            {
                sourceCon.Open();
                using (FbConnection sourceCon2 = new FbConnection(Global.DB.ConnectionString))
                {
                    sourceCon2.Open();
                    using (FbConnection destCon = new FbConnection(destination))
                    {
                        FbCommand destCom = null;
                        destCom = new FbCommand("", destCon);
                        destCom.Connection.Open();
                        // Every destination statement in this method runs through destCom on this
                        // one transaction. The worker row and all its schedule rows therefore
                        // appear together at Commit, or none of them remain after Rollback.
                        FbTransaction fbtrans = destCom.Connection.BeginTransaction();
                        destCom.Transaction = fbtrans;
                        // The key is bound as a parameter and compared by value with WORK_KEY.
                        // Only the first row this query returns is used further down.
                        using (FbCommand sourceCom = new FbCommand("SELECT * FROM WORKERS WHERE WORK_KEY = @KEY", sourceCon))
                        {
                            sourceCom.Parameters.AddWithValue("@KEY", key);
                            #region Sxemani olish

                            // The WORKERS schema is kept in a static field shared by every call.
                            // It is built on first use, and rebuilt when an earlier build left it
                            // with no fields, so later transfers reuse the same column list
                            // without rereading it.
                            if (shemaWorkers == null)
                            {
                                shemaWorkers = new TableSchema("WORKERS", string.Empty);
                            }
                            else if (shemaWorkers.Count == 0)
                            {
                                shemaWorkers = new TableSchema("WORKERS", string.Empty);
                            }
                            #endregion
                            // The schedule rows are selected by the same key but read only later,
                            // after the worker statement, and only when the dialogResult rule
                            // below allows them.
                            using (FbCommand sourceComSchedules = new FbCommand("SELECT * FROM WORKERSSCHEDULES WHERE WS_WORK_KEY = @KEY", sourceCon))
                            {
                                sourceComSchedules.Parameters.AddWithValue("@KEY", key);
                                #region Sxemani olish

                                if (shemaWorkersSchedules == null)
                                {
                                    shemaWorkersSchedules = new TableSchema("WORKERSSCHEDULES", string.Empty);
                                }
                                else if (shemaWorkersSchedules.Count == 0)
                                {
                                    shemaWorkersSchedules = new TableSchema("WORKERSSCHEDULES", string.Empty);
                                }
                                #endregion
                                // Only the work from here on is covered by the Rollback in the
                                // catch. A SystemException covers Firebird errors and bad casts,
                                // since FbException derives from DbException and so from
                                // SystemException.
                                try
                                {
                                    #region SQL Code Generationsa
                                    // Every WORKERS column in the schema is taken, read-only ones
                                    // included. This differs from the customer and supplier lists,
                                    // which skip read-only fields.
                                    List<string> fieldsWorkers = new List<string>();
                                    foreach (DBfield f in shemaWorkers)
                                    {
                                        fieldsWorkers.Add(f.Name);
                                    }
                                    string sqlStrWorkers = " UPDATE OR INSERT INTO WORKERS ( " + string.Join(",", fieldsWorkers) + " )";
                                    // Parameter names are made by joining the columns with commas
                                    // and replacing each comma with a comma plus @. For columns
                                    // A,B,C the join gives A,B,C, the replace gives A,@B,@C, and
                                    // the leading @ completes it as VALUES ( @A,@B,@C ). Each
                                    // bound parameter must therefore carry exactly its column's
                                    // name.
                                    string valueStrWorkers = " VALUES ( @" + string.Join(",", fieldsWorkers).Replace(",", ",@") + " )";
                                    // With MATCHING on WORK_KEY, Firebird's UPDATE OR INSERT
                                    // updates the destination worker whose key equals the source
                                    // key, or inserts a new row when none matches.
                                    string matchingByKeyWorkers = " MATCHING (WORK_KEY)";
                                    #endregion
                                    using (FbDataReader drWorkers = sourceCom.ExecuteReader())
                                    {
                                        // Only the first matching row is read. If the key is not
                                        // found in the source, no parameters are bound, and the
                                        // Parameters.Count tests below then skip the worker
                                        // statement in both the Yes and No branches.
                                        if (drWorkers.Read())
                                        {
                                            foreach (string item in fieldsWorkers)
                                            {
                                                // Ordinary columns are handed to AddFiledWithValue
                                                // as the value's text form together with the schema.
                                                // The five columns named here take the binary
                                                // branches below instead.
                                                if (item != "WORK_MEMO" && item != "WORK_PIC" && item != "WORK_MEMO_LOAN" && item != "WORK_FINGER1" && item != "WORK_FINGER2")
                                                {
                                                    AddFiledWithValue(destCom, item.ToString(), drWorkers[item].ToString(), shemaWorkers);
                                                }
                                                else if (item == "WORK_MEMO")
                                                {
                                                    // DBNull.ToString() gives an empty string, so an
                                                    // empty byte count means the column is null and
                                                    // DBNull is bound. Any other value is cast directly
                                                    // to byte[]. A non-binary value would raise
                                                    // InvalidCastException, which the catch turns into a
                                                    // rollback and a false result.
                                                    byte[] x = System.Text.Encoding.UTF8.GetBytes(drWorkers[item].ToString());
                                                    if (x.Length != 0)
                                                    {
                                                        byte[] x1 = (byte[])drWorkers[item];
                                                        destCom.Parameters.Add("@WORK_MEMO", FbDbType.Binary).Value = x1;
                                                    }
                                                    else
                                                        destCom.Parameters.Add("@WORK_MEMO", FbDbType.Binary).Value = System.DBNull.Value;
                                                }
                                                else if (item == "WORK_PIC")
                                                {
                                                    // WORK_PIC uses the same null test and byte[] cast
                                                    // as WORK_MEMO and is bound as Binary under its own
                                                    // parameter name.
                                                    byte[] x = System.Text.Encoding.UTF8.GetBytes(drWorkers[item].ToString());
                                                    if (x.Length != 0)
                                                    {
                                                        byte[] x1 = (byte[])drWorkers[item];
                                                        destCom.Parameters.Add("@WORK_PIC", FbDbType.Binary).Value = x1;
                                                    }
                                                    else
                                                        destCom.Parameters.Add("@WORK_PIC", FbDbType.Binary).Value = DBNull.Value;
                                                }
                                                else if (item == "WORK_MEMO_LOAN")
                                                {
                                                    // WORK_MEMO_LOAN follows the same pattern: empty
                                                    // text binds DBNull, and anything else is cast to
                                                    // byte[].
                                                    byte[] x = System.Text.Encoding.UTF8.GetBytes(drWorkers[item].ToString());
                                                    if (x.Length != 0)
                                                    {
                                                        byte[] x1 = (byte[])drWorkers[item];
                                                        destCom.Parameters.Add("@WORK_MEMO_LOAN", FbDbType.Binary).Value = x1;
                                                    }
                                                    else
                                                        destCom.Parameters.Add("@WORK_MEMO_LOAN", FbDbType.Binary).Value = DBNull.Value;
                                                }
                                                else if (item == "WORK_FINGER1")
                                                {
                                                    // The two WORK_FINGER columns are handled the same
                                                    // way, each bound as Binary under its own parameter
                                                    // name.
                                                    byte[] x = System.Text.Encoding.UTF8.GetBytes(drWorkers[item].ToString());
                                                    if (x.Length != 0)
                                                    {
                                                        byte[] x1 = (byte[])drWorkers[item];
                                                        destCom.Parameters.Add("@WORK_FINGER1", FbDbType.Binary).Value = x1;
                                                    }
                                                    else
                                                        destCom.Parameters.Add("@WORK_FINGER1", FbDbType.Binary).Value = DBNull.Value;
                                                }
                                                else if (item == "WORK_FINGER2")
                                                {
                                                    byte[] x = System.Text.Encoding.UTF8.GetBytes(drWorkers[item].ToString());
                                                    if (x.Length != 0)
                                                    {
                                                        byte[] x1 = (byte[])drWorkers[item];
                                                        destCom.Parameters.Add("@WORK_FINGER2", FbDbType.Binary).Value = x1;
                                                    }
                                                    else
                                                        destCom.Parameters.Add("@WORK_FINGER2", FbDbType.Binary).Value = DBNull.Value;
                                                }
                                            }
                                        }
                                        drWorkers.Close();
                                    }

                                    // Yes means overwrite. The upsert runs whenever the source row
                                    // supplied parameters, so the destination worker with that key
                                    // takes every source column value.
                                    if (dialogResult == DialogResult.Yes)
                                    {
                                        if (destCom.Parameters.Count > 0)
                                        {
                                            destCom.CommandText = sqlStrWorkers + valueStrWorkers + matchingByKeyWorkers;
                                            destCom.ExecuteNonQuery();
                                        }
                                    }
                                    else if (dialogResult == DialogResult.No)
                                    {
                                        // No means keep existing data. CheckIfExistRecord looks up
                                        // WORK_KEY in the destination, and the worker is written
                                        // only when it is absent there. Any dialogResult other
                                        // than Yes or No writes no worker at all.
                                        if (!CheckIfExistRecord("WORKERS", "WORK_KEY", key, destination))
                                        {
                                            if (destCom.Parameters.Count > 0)
                                            {
                                                destCom.CommandText = sqlStrWorkers + valueStrWorkers + matchingByKeyWorkers;
                                                destCom.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                    #region SQL Code Generation
                                    // The same list object is reused. From here on, fieldsWorkers
                                    // holds WORKERSSCHEDULES column names instead of worker
                                    // columns.
                                    fieldsWorkers.Clear();
                                    foreach (DBfield f in shemaWorkersSchedules)
                                    {
                                        fieldsWorkers.Add(f.Name);
                                    }
                                    string sqlStrWorkersSchedules = " UPDATE OR INSERT INTO WORKERSSCHEDULES ( " + string.Join(",", fieldsWorkers) + " )";
                                    string valueStrWorkersSchedules = " VALUES ( @" + string.Join(",", fieldsWorkers).Replace(",", ",@") + " )";
                                    // Schedules are matched on worker key, schedule key and day
                                    // together. A source row updates the destination row with the
                                    // same three values or is inserted as new. Destination
                                    // schedules for this worker with no source counterpart are
                                    // left as they are, because nothing is deleted.
                                    string matchingByKeyWorkersSchedules = " MATCHING (WS_WORK_KEY,WS_SCH_KEY,WS_DAY)";
                                    #endregion
                                    // Under No the existence test is made once per worker, not per
                                    // row. If the destination already holds any schedule for this
                                    // key, none of the source schedules are copied.
                                    bool processWorkersSchedules = false;
                                    if (dialogResult == DialogResult.Yes)
                                    {
                                        processWorkersSchedules = true;
                                    }
                                    else if (dialogResult == DialogResult.No)
                                    {
                                        if (!CheckIfExistRecord("WORKERSSCHEDULES", "WS_WORK_KEY", key, destination))
                                        {
                                            processWorkersSchedules = true;
                                        }
                                    }
                                    if (processWorkersSchedules)
                                    {
                                        using (FbDataReader drWorkersSchedules = sourceComSchedules.ExecuteReader())
                                        {
                                            // Each source schedule row becomes one UPDATE OR
                                            // INSERT statement on destCom, still inside the
                                            // transaction opened above.
                                            while (drWorkersSchedules.Read())
                                            {
                                                // Clearing is needed because destCom still carries
                                                // the worker parameters or the previous schedule's
                                                // parameters, and the same names would otherwise
                                                // pile up on the command.
                                                destCom.Parameters.Clear();
                                                foreach (string item in fieldsWorkers)
                                                {
                                                    AddFiledWithValue(destCom, item.ToString(), drWorkersSchedules[item].ToString(), shemaWorkersSchedules);
                                                }
                                                if (destCom.Parameters.Count > 0)
                                                {
                                                    destCom.CommandText = sqlStrWorkersSchedules + valueStrWorkersSchedules + matchingByKeyWorkersSchedules;
                                                    destCom.ExecuteNonQuery();
                                                }
                                            }
                                            drWorkersSchedules.Close();
                                        }
                                    }
                                    // The commit covers the worker upsert and every schedule
                                    // upsert. True is also returned when dialogResult was neither
                                    // Yes nor No and nothing was written.
                                    fbtrans.Commit();
                                    return true;
                                }
                                catch (SystemException ex)
                                {
                                    // The rollback undoes whatever destCom had already written.
                                    // The error is shown to the user here, so callers learn of it
                                    // only through the false result.
                                    fbtrans.Rollback();
                                    MessageBoxes.ShowErrorException(ex);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
        }
#endregion
        /// <summary>
        /// Mijozlar - Customers
        /// </summary>
        public static bool TransferCustomers(string source, string destination, string key, System.Windows.Forms.DialogResult dialogResult = DialogResult.Yes)
        {
            // Uses the same connection, transaction and dialogResult scheme as TransferWorkers,
            // but copies one CUSTOMERS row and then replaces or fills in its CUSTCONTACTS rows.
            using (FbConnection sourceCon = new FbConnection(source))
            {
                sourceCon.Open();
                using (FbConnection sourceCon2 = new FbConnection(Global.DB.ConnectionString))
                {
                    sourceCon2.Open();
                    using (FbConnection destCon = new FbConnection(destination))
                    {
                        FbCommand destCom = null;
                        destCom = new FbCommand("", destCon);
                        destCom.Connection.Open();
                        // The customer statement, the contact delete and every contact insert all
                        // run on this one transaction through destCom.
                        FbTransaction fbtrans = destCom.Connection.BeginTransaction();
                        destCom.Transaction = fbtrans;
                        using (FbCommand sourceCom = new FbCommand("SELECT * FROM CUSTOMERS WHERE CUST_KEY = @KEY", sourceCon))
                        {
                            sourceCom.Parameters.AddWithValue("@KEY", key);
                            #region Sxemani olish

                            // The CUSTOMERS schema is cached in a static field and rebuilt only
                            // when it is missing or empty, so later calls share the column list.
                            if (shemaCustomers == null)
                            {
                                shemaCustomers = new TableSchema("CUSTOMERS", string.Empty);
                            }
                            else if (shemaCustomers.Count == 0)
                            {
                                shemaCustomers = new TableSchema("CUSTOMERS", string.Empty);
                            }

                            #endregion
                            // Contacts are selected by their customer key column, CUCO_CUST_KEY.
                            // They are read only after the customer row has been handled.
                            using (FbCommand sourceComCustContact = new FbCommand("SELECT * FROM CUSTCONTACTS WHERE CUCO_CUST_KEY = @KEY", sourceCon))
                            {
                                sourceComCustContact.Parameters.AddWithValue("@KEY", key);
                                #region Sxemani olish

                                // The CUSTCONTACTS schema follows the same lazy build-or-rebuild
                                // rule as the other cached schemas.
                                if (shemaCustContact == null)
                                {
                                    shemaCustContact = new TableSchema("CUSTCONTACTS", string.Empty);
                                }
                                else if (shemaCustContact.Count == 0)
                                {
                                    shemaCustContact = new TableSchema("CUSTCONTACTS", string.Empty);
                                }

                                #endregion
                                try
                                {
                                    #region SQL Code Generationsa
                                    List<string> fieldsCustomers = new List<string>();
                                    foreach (DBfield f in shemaCustomers)
                                    {
                                        // Read-only schema fields are left out of the column list.
                                        // They are therefore neither read from the source row nor
                                        // sent to the destination.
                                        if (!f.ReadOnly)
                                        {
                                            fieldsCustomers.Add(f.Name);
                                        }
                                    }
                                    string sqlStrCustomers = " UPDATE OR INSERT INTO CUSTOMERS ( " + string.Join(",", fieldsCustomers) + " )";
                                    string valueStrCustomers = " VALUES ( @" + string.Join(",", fieldsCustomers).Replace(",", ",@") + " )";
                                    // MATCHING on CUST_KEY makes the statement update the
                                    // destination customer with the same key, or insert it when
                                    // that key is absent.
                                    string matchingByKeyCustomers = " MATCHING (CUST_KEY)";
                                    #endregion
                                    using (FbDataReader drCustomers = sourceCom.ExecuteReader())
                                    {
                                        // Only the first customer row for the key is read. With no
                                        // source row, no parameters are bound.
                                        if (drCustomers.Read())
                                        {
                                            foreach (string item in fieldsCustomers)
                                            {
                                                // CUST_MEMO and CUST_PIC are bound as Binary with
                                                // the same test as the worker blobs: empty text from
                                                // DBNull binds DBNull, and any other value is cast
                                                // to byte[].
                                                if (item != "CUST_MEMO" && item != "CUST_PIC")
                                                {
                                                    AddFiledWithValue(destCom, item.ToString(), drCustomers[item].ToString(), shemaCustomers);
                                                }
                                                else if (item == "CUST_MEMO")
                                                {
                                                    byte[] x = System.Text.Encoding.UTF8.GetBytes(drCustomers[item].ToString());
                                                    if (x.Length != 0)
                                                    {
                                                        byte[] x1 = (byte[])drCustomers[item];
                                                        destCom.Parameters.Add("@CUST_MEMO", FbDbType.Binary).Value = x1;
                                                    }
                                                    else
                                                        destCom.Parameters.Add("@CUST_MEMO", FbDbType.Binary).Value = DBNull.Value;
                                                }
                                                else if (item == "CUST_PIC")
                                                {
                                                    byte[] x = System.Text.Encoding.UTF8.GetBytes(drCustomers[item].ToString());
                                                    if (x.Length != 0)
                                                    {
                                                        byte[] x1 = (byte[])drCustomers[item];
                                                        destCom.Parameters.Add("@CUST_PIC", FbDbType.Binary).Value = x1;
                                                    }
                                                    else
                                                        destCom.Parameters.Add("@CUST_PIC", FbDbType.Binary).Value = DBNull.Value;
                                                }
                                            }
                                        }
                                        drCustomers.Close();
                                    }

                                    // Yes overwrites the destination customer, provided the source
                                    // row bound at least one parameter.
                                    if (dialogResult == DialogResult.Yes)
                                    {
                                        if (destCom.Parameters.Count > 0)
                                        {
                                            destCom.CommandText = sqlStrCustomers + valueStrCustomers + matchingByKeyCustomers;
                                            destCom.ExecuteNonQuery();
                                        }
                                    }
                                    else if (dialogResult == DialogResult.No)
                                    {
                                        // Under No the customer is written only when
                                        // CheckIfExistRecord finds no CUST_KEY match in the
                                        // destination. This branch runs the statement directly,
                                        // with no Parameters.Count test.
                                        if (!CheckIfExistRecord("CUSTOMERS", "CUST_KEY", key, destination))
                                        {
                                            destCom.CommandText = sqlStrCustomers + valueStrCustomers + matchingByKeyCustomers;
                                            destCom.ExecuteNonQuery();
                                        }
                                    }
                                    #region SQL Code Generation
                                    fieldsCustomers.Clear();
                                    foreach (DBfield f in shemaCustContact)
                                    {
                                        // CUCO_ID is dropped along with the read-only fields, so
                                        // inserted contacts receive no CUCO_ID value from the
                                        // source row.
                                        if (f.Name != "CUCO_ID" && !f.ReadOnly)
                                            fieldsCustomers.Add(f.Name);
                                    }
                                    // Contacts use a plain INSERT with no MATCHING clause, so
                                    // repeated copies are held off only by the delete or the
                                    // existence check below. Despite their names, these two
                                    // variables hold CUSTCONTACTS SQL.
                                    string sqlStrWorkersSchedules = " INSERT INTO CUSTCONTACTS ( " + string.Join(",", fieldsCustomers) + " )";
                                    string valueStrWorkersSchedules = " VALUES ( @" + string.Join(",", fieldsCustomers).Replace(",", ",@") + " )";
                                    #endregion
                                    bool processCustomersContact = false;
                                    if (dialogResult == DialogResult.Yes)
                                    {
                                        destCom.Parameters.Clear();
                                        destCom.Parameters.AddWithValue("@KEY", key);
                                        // Yes replaces the contacts wholesale. The destination's
                                        // contacts for this customer are deleted inside the same
                                        // transaction, then every source contact is inserted, so a
                                        // later failure restores the old contacts on rollback.
                                        destCom.CommandText = "DELETE FROM CUSTCONTACTS WHERE CUCO_CUST_KEY = @KEY";
                                        destCom.ExecuteNonQuery();
                                        processCustomersContact = true;
                                    }
                                    else if (dialogResult == DialogResult.No)
                                    {
                                        // Under No the contacts are copied only when the
                                        // destination has none for this customer. Otherwise its
                                        // existing contacts stay unchanged.
                                        if (!CheckIfExistRecord("CUSTCONTACTS", "CUCO_CUST_KEY", key, destination))
                                        {
                                            processCustomersContact = true;
                                        }
                                    }
                                    if (processCustomersContact)
                                    {
                                        using (FbDataReader drCustContact = sourceComCustContact.ExecuteReader())
                                        {
                                            while (drCustContact.Read())
                                            {
                                                // Clearing removes the @KEY parameter left from the
                                                // delete, or the previous contact's values, before
                                                // this row's columns are bound.
                                                destCom.Parameters.Clear();
                                                foreach (string item in fieldsCustomers)
                                                {
                                                    AddFiledWithValue(destCom, item.ToString(), drCustContact[item].ToString(), shemaCustContact);
                                                }
                                                // Each source contact becomes one INSERT with the
                                                // column list built above, executed on the shared
                                                // transaction.
                                                if (destCom.Parameters.Count > 0)
                                                {
                                                    destCom.CommandText = sqlStrWorkersSchedules + valueStrWorkersSchedules;
                                                    destCom.ExecuteNonQuery();
                                                }
                                            }
                                            drCustContact.Close();
                                        }
                                    }
                                    // The commit makes the customer write, the contact delete and
                                    // all contact inserts permanent together.
                                    fbtrans.Commit();
                                    return true;
                                }
                                catch (SystemException ex)
                                {
                                    // The rollback also undoes the contact delete from the Yes
                                    // path, so a failed transfer leaves the destination's contacts
                                    // in place.
                                    fbtrans.Rollback();
                                    MessageBoxes.ShowErrorException(ex);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
        }

        #region Suppliers

        /// <summary>
        /// Ta'minotchilar - Suppliers
        /// </summary>
        public static bool TransferSuppliers(string source, string destination, string key, System.Windows.Forms.DialogResult dialogResult = DialogResult.Yes)
        {
            // Follows the same flow as TransferCustomers for the SUPPLIERS table alone. With no
            // child rows, the transaction holds at most one statement.
            using (FbConnection sourceCon = new FbConnection(source))
            {
                sourceCon.Open();
                using (FbConnection sourceCon2 = new FbConnection(Global.DB.ConnectionString))
                {
                    sourceCon2.Open();
                    using (FbConnection destCon = new FbConnection(destination))
                    {
                        FbCommand destCom = null;
                        destCom = new FbCommand("", destCon);
                        destCom.Connection.Open();
                        FbTransaction fbtrans = destCom.Connection.BeginTransaction();
                        destCom.Transaction = fbtrans;
                        // The supplier is looked up in the source by SUPP_KEY, and only the first
                        // returned row is used.
                        using (FbCommand sourceCom = new FbCommand("SELECT * FROM SUPPLIERS WHERE SUPP_KEY = @KEY", sourceCon))
                        {
                            sourceCom.Parameters.AddWithValue("@KEY", key);
                            #region Sxemani olish

                            // The SUPPLIERS schema is cached statically and rebuilt only when
                            // missing or empty.
                            if (shemaSuppliers == null)
                            {
                                shemaSuppliers = new TableSchema("SUPPLIERS", string.Empty);
                            }
                            else if (shemaSuppliers.Count == 0)
                            {
                                shemaSuppliers = new TableSchema("SUPPLIERS", string.Empty);
                            }

                            #endregion
                            // Only the statement building, the read and the write are inside the
                            // try. Connection and transaction failures above it propagate to the
                            // caller.
                            try
                            {
                                #region SQL Code Generationsa
                                List<string> fieldsSuppliers = new List<string>();
                                foreach (DBfield f in shemaSuppliers)
                                {
                                    // Read-only supplier fields are skipped, so they appear in
                                    // neither the SQL text nor the bound parameters.
                                    if (!f.ReadOnly)
                                    {
                                        fieldsSuppliers.Add(f.Name);
                                    }
                                }
                                string sqlStrSuppliers = " UPDATE OR INSERT INTO SUPPLIERS ( " + string.Join(",", fieldsSuppliers) + " )";
                                // The same comma-to-@ replacement turns the column list into
                                // matching parameter names. For example, SUPP_KEY,SUPP_NAME
                                // becomes VALUES ( @SUPP_KEY,@SUPP_NAME ).
                                string valueStrSuppliers = " VALUES ( @" + string.Join(",", fieldsSuppliers).Replace(",", ",@") + " )";
                                // MATCHING on SUPP_KEY makes the statement update the destination
                                // supplier with this key, or insert it when the key is absent.
                                string matchingByKeySuppliers = " MATCHING (SUPP_KEY)";
                                #endregion
                                using (FbDataReader drSuppliers = sourceCom.ExecuteReader())
                                {
                                    if (drSuppliers.Read())
                                    {
                                        foreach (string item in fieldsSuppliers)
                                        {
                                            // SUPP_MEMO, SUPP_PIC and SUPP_LINKS are bound as
                                            // Binary below. Every other column is passed to
                                            // AddFiledWithValue as text together with the schema.
                                            if (item != "SUPP_MEMO" && item != "SUPP_PIC" && item != "SUPP_LINKS")
                                            {
                                                AddFiledWithValue(destCom, item.ToString(), drSuppliers[item].ToString(), shemaSuppliers);
                                            }
                                            else if (item == "SUPP_MEMO")
                                            {
                                                // Empty text means the column held DBNull, so DBNull
                                                // is bound. Otherwise the value is cast to byte[],
                                                // and a non-binary value would throw and trigger the
                                                // rollback.
                                                byte[] x = System.Text.Encoding.UTF8.GetBytes(drSuppliers[item].ToString());
                                                if (x.Length != 0)
                                                {
                                                    byte[] x1 = (byte[])drSuppliers[item];
                                                    destCom.Parameters.Add("@SUPP_MEMO", FbDbType.Binary).Value = x1;
                                                }
                                                else
                                                    destCom.Parameters.Add("@SUPP_MEMO", FbDbType.Binary).Value = DBNull.Value;
                                            }
                                            else if (item == "SUPP_PIC")
                                            {
                                                byte[] x = System.Text.Encoding.UTF8.GetBytes(drSuppliers[item].ToString());
                                                if (x.Length != 0)
                                                {
                                                    byte[] x1 = (byte[])drSuppliers[item];
                                                    destCom.Parameters.Add("@SUPP_PIC", FbDbType.Binary).Value = x1;
                                                }
                                                else
                                                    destCom.Parameters.Add("@SUPP_PIC", FbDbType.Binary).Value = DBNull.Value;
                                            }
                                            else if (item == "SUPP_LINKS")
                                            {
                                                byte[] x = System.Text.Encoding.UTF8.GetBytes(drSuppliers[item].ToString());
                                                if (x.Length != 0)
                                                {
                                                    byte[] x1 = (byte[])drSuppliers[item];
                                                    destCom.Parameters.Add("@SUPP_LINKS", FbDbType.Binary).Value = x1;
                                                }
                                                else
                                                    destCom.Parameters.Add("@SUPP_LINKS", FbDbType.Binary).Value = DBNull.Value;
                                            }
                                        }
                                    }
                                    drSuppliers.Close();
                                }

                                // Yes overwrites the destination supplier whenever the source row
                                // bound parameters.
                                if (dialogResult == DialogResult.Yes)
                                {
                                    if (destCom.Parameters.Count > 0)
                                    {
                                        destCom.CommandText = sqlStrSuppliers + valueStrSuppliers + matchingByKeySuppliers;
                                        destCom.ExecuteNonQuery();
                                    }
                                }
                                else if (dialogResult == DialogResult.No)
                                {
                                    // Under No the supplier is written only when
                                    // CheckIfExistRecord finds no SUPP_KEY match in the
                                    // destination. The statement runs without a Parameters.Count
                                    // test.
                                    if (!CheckIfExistRecord("SUPPLIERS", "SUPP_KEY", key, destination))
                                    {
                                        destCom.CommandText = sqlStrSuppliers + valueStrSuppliers + matchingByKeySuppliers;
                                        destCom.ExecuteNonQuery();
                                    }
                                }
                                // True is also returned when dialogResult is neither Yes nor No,
                                // in which case nothing was written before the commit.
                                fbtrans.Commit();
                                return true;
                            }
                            catch (SystemException ex)
                            {
                                // The rollback discards the supplier write. The error is reported
                                // to the user here, and callers see only the false result.
                                fbtrans.Rollback();
                                MessageBoxes.ShowErrorException(ex);
                                return false;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
