/*
 * Runs single Firebird SQL statements, each inside its own transaction that commits on success and
 * rolls back on an FbException. Some methods open a connection from Global.DB.ConnectionString for
 * each call. The overloads that take an FbConnection reuse the caller's connection instead,
 * opening it only when closed and leaving it open. Parameters travel in a CollectionParametersSql
 * of ParametriSql wrappers, and the insert, upsert and update builders use each wrapped
 * FbParameter's name both as the column name and as its @placeholder. Failures are never rethrown:
 * depending on the overload, they are shown through MessageBoxes, logged with MaterialLogger or
 * signalled through a ref flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{     
    /// <summary>
    /// Static helpers with no shared state; every method builds its own FbCommand and transaction,
    /// so calls do not depend on each other.
    /// </summary>
    public static class SqlFunc
    {

        /// <summary>
        /// Runs a statement with no parameters on a fresh connection, so any values must already be
        /// written into the text. Errors are reported to the user rather than thrown, so the caller
        /// cannot tell whether the statement ran.
        /// </summary>
        public static void ExecuteCmdSql(String sPropQuery)
        {

            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                using (FbCommand cmd = new FbCommand(sPropQuery, connect))
                {
                    // Assigning the transaction to the command makes ExecuteNonQuery run inside
                    // it, so the Commit or Rollback below decides whether its changes stay.
                    FbTransaction myTrans = cmd.Connection.BeginTransaction();
                    cmd.Transaction = myTrans;
                    try
                    {

                        cmd.ExecuteNonQuery();
                        myTrans.Commit();

                    }
                    catch (FbException ex)
                    {
                        myTrans.Rollback();
                        // The full exception text appears in a message box only when
                        // ShowViolationMessage returns true.
                        if (MessageBoxes.ShowViolationMessage(ex))
                            MessageBox.Show(ex.ToString());

                    }
                    finally
                    {
                        connect.Dispose();
                    }

                }

            }
        }

        /// <summary>
        /// Same as the parameterless version but on a connection owned by the caller, so several
        /// calls can share one connection while each still commits its own transaction. Failures go
        /// only to MaterialLogger, with no message box.
        /// </summary>
        public static void ExecuteCmdSqlWithConnect(String sPropQuery, FbConnection connect)
        {
            if (connect.State == ConnectionState.Closed)
                connect.Open();

            using (FbCommand cmd = new FbCommand(sPropQuery, connect))
            {
                FbTransaction myTrans = cmd.Connection.BeginTransaction();
                cmd.Transaction = myTrans;
                try
                {
                    cmd.ExecuteNonQuery();
                    myTrans.Commit();

                }
                catch (FbException ex)
                {
                    myTrans.Rollback();
                    MaterialLogger.WriteEntry("Message: " + ex.Message);
                }
            }
        }


        public static void ExecuteCmdSql(String sPropQuery, CollectionParametersSql sqlParams, bool showMessage = false)
        {

            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                using (FbCommand cmd = new FbCommand(sPropQuery, connect))
                {
                    FbTransaction myTrans = cmd.Connection.BeginTransaction();
                    cmd.Transaction = myTrans;
                    try
                    {
                        foreach (ParametriSql p in sqlParams)
                            cmd.Parameters.Add(p.Parameter);

                        cmd.ExecuteNonQuery();
                        myTrans.Commit();

                    }
                    catch (FbException ex)
                    {
                        myTrans.Rollback();
                        // The log line starts with the first parameter's value, so the first entry
                        // in sqlParams identifies the failing record; a first value of 42 gives
                        // "42:  Message: ..." followed by the Firebird error text.
                        MaterialLogger.WriteEntry(cmd.Parameters[0].Value.ToString() + ":  Message: " + ex.Message);
                        if (showMessage)
                        {
                            MessageBoxes.ShowError(cmd.Parameters[0].Value.ToString() + ":  Message: " + ex.Message);
                        }
                    }
                    finally
                    {
                        connect.Dispose();
                    }

                }

            }

        }

        /// <summary>
        /// Connection-sharing form of the parameterized overload: the caller's connection is opened
        /// if closed and stays open afterwards, and failures are only logged, prefixed with the
        /// first parameter's value.
        /// </summary>
        public static void ExecuteCmdSqlWithConnect(String sPropQuery, CollectionParametersSql sqlParams, FbConnection connect)
        {
            if (connect.State == ConnectionState.Closed)
                connect.Open();

            using (FbCommand cmd = new FbCommand(sPropQuery, connect))
            {
                FbTransaction myTrans = cmd.Connection.BeginTransaction();
                cmd.Transaction = myTrans;
                try
                {
                    foreach (ParametriSql p in sqlParams)
                        cmd.Parameters.Add(p.Parameter);

                    cmd.ExecuteNonQuery();
                    myTrans.Commit();

                }
                catch (FbException ex)
                {
                    cmd.Transaction.Rollback();
                    MaterialLogger.WriteEntry(cmd.Parameters[0].Value.ToString() + ":  Message: " + ex.Message);             
                }
            }
        }


        /// <summary>
        /// Lets the caller detect failure: Error is set to true only when an FbException occurs and
        /// is never set back to false, so the caller should pass it in as false. Message is a
        /// caller-chosen prefix for the log line in place of the first parameter value.
        /// </summary>
        public static void ExecuteCmdSql(String sPropQuery, CollectionParametersSql sqlParams, String Message, ref bool Error)
        {

            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                using (FbCommand cmd = new FbCommand(sPropQuery, connect))
                {
                    FbTransaction myTrans = cmd.Connection.BeginTransaction();
                    cmd.Transaction = myTrans;
                    try
                    {
                        foreach (ParametriSql p in sqlParams)
                            cmd.Parameters.Add(p.Parameter);

                        cmd.ExecuteNonQuery();
                        myTrans.Commit();

                    }
                    catch (FbException ex)
                    {
                        cmd.Transaction.Rollback();
                        MaterialLogger.WriteEntry(Message + "  Message: " + ex.Message);
                        Error = true;
                    }

                }

            }

        }

        /// <summary>
        /// Builds an INSERT from the parameter names, so callers supply values only, and each
        /// ParametriSql name must be a column of tableName written without the @ sign.
        /// </summary>
        public static void ExecuteInsertCmd(String tableName, CollectionParametersSql sqlParams)
        {
            // Collects parameter names in the same order the parameters are added, so the column
            // list and the VALUES list line up position by position.
            List<string> _cols = new List<string>();

            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                using (FbCommand cmd = new FbCommand("", connect))
                {
                    try
                    {
                        FbTransaction myTrans = cmd.Connection.BeginTransaction();
                        cmd.Transaction = myTrans;

                        foreach (ParametriSql p in sqlParams)
                        {
                            cmd.Parameters.Add(p.Parameter);
                            _cols.Add(p.Parameter.ParameterName);
                        }

                        string Head = " INSERT INTO " + tableName + " ( " + string.Join(",", _cols) + " ) ";

                        // Joining with commas and then turning each comma into ",@" puts an @
                        // before every name after the first, while the literal "@" covers the
                        // first; for names ID and NAME on table T this yields " INSERT INTO T (
                        // ID,NAME ) " followed by " VALUES ( @ID,@NAME ) ".
                        string Val = " VALUES ( @" + string.Join(",", _cols).Replace(",", ",@") + " ) ";

                        // The text is set only after the loop because the statement depends on the
                        // names gathered there.
                        cmd.CommandText = string.Format(@"{0}{1}", Head, Val);

                        cmd.ExecuteNonQuery();
                        myTrans.Commit();

                    }
                    catch (FbException ex)
                    {
                        cmd.Transaction.Rollback();
                        if (MessageBoxes.ShowViolationMessage(ex))
                            MessageBox.Show(ex.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                    }

                }

            }

        }

        /// <summary>
        /// Builds a Firebird UPDATE OR INSERT, which updates the row whose MATCHING columns equal
        /// the supplied values or inserts a new row when none does. matching is a comma-separated
        /// column list placed into the statement exactly as given.
        /// </summary>
        public static void UpdateOrInsert(String tableName, CollectionParametersSql sqlParams, string matching)
        {
            List<string> _cols = new List<string>();

            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                using (FbCommand cmd = new FbCommand("", connect))
                {
                    try
                    {
                        FbTransaction myTrans = cmd.Connection.BeginTransaction();
                        cmd.Transaction = myTrans;

                        foreach (ParametriSql p in sqlParams)
                        {
                            cmd.Parameters.Add(p.Parameter);
                            _cols.Add(p.Parameter.ParameterName);
                        }

                        string Head_Updt = " UPDATE OR INSERT INTO " + tableName + " ( " + string.Join(",", _cols) + " ) ";

                        string Val_Updt = " VALUES ( @" + string.Join(",", _cols).Replace(",", ",@") + " ) ";

                        // With names ID and NAME, table T and matching "ID", the final text is "
                        // UPDATE OR INSERT INTO T ( ID,NAME )  VALUES ( @ID,@NAME )
                        // MATCHING(ID)".
                        string upDt = " MATCHING(" + matching + ")";

                        cmd.CommandText = string.Format(@"{0}{1}{2}", Head_Updt, Val_Updt, upDt);

                        cmd.ExecuteNonQuery();
                        myTrans.Commit();

                    }
                    catch (FbException ex)
                    {
                        cmd.Transaction.Rollback();
                        if (MessageBoxes.ShowViolationMessage(ex))
                            MessageBox.Show(ex.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                    }

                }

            }
        }

        /// <summary>
        /// Upsert on a caller-owned connection that is opened only when closed; the command is
        /// disposed here, but the connection is left for the caller to close.
        /// </summary>
        public static void UpdateOrInsert(String tableName, CollectionParametersSql sqlParams, string matching, FbConnection connect)
        {
            if (connect.State == ConnectionState.Closed)
                connect.Open();

            List<string> _cols = new List<string>();


            using (FbCommand cmd = new FbCommand("", connect))
            {
                try
                {
                    FbTransaction myTrans = cmd.Connection.BeginTransaction();
                    cmd.Transaction = myTrans;

                    foreach (ParametriSql p in sqlParams)
                    {
                        cmd.Parameters.Add(p.Parameter);
                        _cols.Add(p.Parameter.ParameterName);
                    }

                    string Head_Updt = " UPDATE OR INSERT INTO " + tableName + " ( " + string.Join(",", _cols) + " ) ";

                    string Val_Updt = " VALUES ( @" + string.Join(",", _cols).Replace(",", ",@") + " ) ";

                    string upDt = " MATCHING(" + matching + ")";

                    cmd.CommandText = string.Format(@"{0}{1}{2}", Head_Updt, Val_Updt, upDt);

                    cmd.ExecuteNonQuery();
                    myTrans.Commit();

                }
                catch (FbException ex)
                {
                    cmd.Transaction.Rollback();
                    if (MessageBoxes.ShowViolationMessage(ex))
                        MessageBox.Show(ex.ToString());
                }
                finally
                {
                    cmd.Dispose();
                }

            }


        }

        /// <summary>
        /// Insert on a caller-owned connection; it builds the same statement as the overload that
        /// creates its own connection and reports errors the same way, but leaves the connection
        /// open.
        /// </summary>
        public static void ExecuteInsertCmd(String tableName, CollectionParametersSql sqlParams, FbConnection connect)
        {

            if (connect.State == ConnectionState.Closed)
                connect.Open();

            List<string> _cols = new List<string>();

            using (FbCommand cmd = new FbCommand("", connect))
            {
                try
                {
                    FbTransaction myTrans = cmd.Connection.BeginTransaction();
                    cmd.Transaction = myTrans;

                    foreach (ParametriSql p in sqlParams)
                    {
                        cmd.Parameters.Add(p.Parameter);
                        _cols.Add(p.Parameter.ParameterName);
                    }

                    string Head = " INSERT INTO " + tableName + " ( " + string.Join(",", _cols) + " ) ";

                    string Val = " VALUES ( @" + string.Join(",", _cols).Replace(",", ",@") + " ) ";

                    cmd.CommandText = string.Format(@"{0}{1}", Head, Val);

                    cmd.ExecuteNonQuery();
                    myTrans.Commit();

                }
                catch (FbException ex)
                {
                    cmd.Transaction.Rollback();
                    if (MessageBoxes.ShowViolationMessage(ex))
                        MessageBox.Show(ex.ToString());
                }
                finally
                {
                    cmd.Dispose();
                }

            }

        }

        /// <summary>
        /// Updates the rows selected by sWhere, which is raw SQL appended after WHERE. A null or
        /// empty condition makes the method return before connecting, so an UPDATE without a WHERE
        /// clause is never issued.
        /// </summary>
        public static void ExecuteUpdateCmd(String tableName, CollectionParametersSql sqlParams, String sWhere)
        {
            if (string.IsNullOrEmpty(sWhere))
                return;

            List<string> _cols = new List<string>();

            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                using (FbCommand cmd = new FbCommand("", connect))
                {

                    try
                    {
                        FbTransaction myTrans = cmd.Connection.BeginTransaction();
                        cmd.Transaction = myTrans;

                        foreach (ParametriSql p in sqlParams)
                        {
                            cmd.Parameters.Add(p.Parameter);
                            // Each parameter becomes an assignment of the same-named column to its
                            // placeholder, so NAME and QTY give "NAME=@NAME,QTY=@QTY". Every
                            // parameter in sqlParams goes into the SET list, including any that
                            // are referenced only in the condition.
                            _cols.Add(p.Parameter.ParameterName + "=@" + p.Parameter.ParameterName);
                        }

                        string Head = " UPDATE " + tableName + " SET " + string.Join(",", _cols) + " ";

                        // With table T and sWhere "ID=5", the text becomes " UPDATE T SET
                        // NAME=@NAME,QTY=@QTY  WHERE ID=5".
                        cmd.CommandText = string.Format(@"{0} {1}", Head, "WHERE " + sWhere);

                        cmd.ExecuteNonQuery();
                        myTrans.Commit();

                    }
                    catch (FbException ex)
                    {
                        cmd.Transaction.Rollback();
                        if (MessageBoxes.ShowViolationMessage(ex))
                            MessageBox.Show(ex.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                    }

                }

            }

        }
       
    }

    /// <summary>
    /// Ordered list of ParametriSql that acts as its own enumerator: the current position lives in
    /// field i, and GetEnumerator resets that position and returns the collection itself, so each
    /// foreach in SqlFunc restarts from the first parameter. Because the position is stored on the
    /// instance, one collection walks one sequence at a time.
    /// </summary>
    public class CollectionParametersSql : IEnumerable, IEnumerator
    {
        /// <summary>
        /// -1 means before the first element; MoveNext must advance it before Current is read.
        /// </summary>
        int i = -1;
        /// <summary>
        /// Holds the ParametriSql items in insertion order, which the SQL builders keep for both
        /// columns and placeholders.
        /// </summary>
        public ArrayList Array = new ArrayList();

        public void Add(ParametriSql p)
        {
            Array.Add(p);
        }

        /// <summary>
        /// Looks up a parameter by exact, case-sensitive name and returns the first match. When
        /// nothing matches, it returns a new parameter with an empty name and a DBNull value rather
        /// than null, so callers can read Value without a null check.
        /// </summary>
        public ParametriSql this[String name]
        {
            get
            {
                foreach (ParametriSql p in Array)
                {
                    if (p.Parameter.ParameterName == name)
                        return p;
                }
                return new ParametriSql("", System.DBNull.Value);
            }
        }

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            i = -1;
            return this;
        }

        /// <summary>
        /// Public counterpart of the explicit IEnumerator.Reset, so callers can rewind without
        /// casting; both set the position back to before the first item.
        /// </summary>
        public void Reset()
        {
            i = -1;
        }

        void IEnumerator.Reset()
        {
            i = -1;
        }

        // Declare the Current property required by IEnumerator:
        object IEnumerator.Current
        {
            get
            {
                // Indexes with the current position, so it is valid only after MoveNext has
                // returned true.
                return (ParametriSql)Array[i];
            }
        }

        // Declare the MoveNext method required by IEnumerator:
        bool IEnumerator.MoveNext()
        {

            // Advances first and then checks the bounds: from -1 the first call lands on index 0,
            // and a call past the last item returns false. An empty list returns false on the
            // first call.
            i++;
            try
            {
                return (i < Array.Count);
            }
            catch { return false; }

        }
        #endregion

    }

    public class ParametriSql
    {
        FbParameter parameter = new FbParameter();
        public FbParameter Parameter { get { return parameter; } set { parameter = value; } }

        public ParametriSql(String name)
        {
            parameter.ParameterName = name;
        }

        public ParametriSql(String name, object value)
        {
            parameter.ParameterName = name;
            parameter.Value = value;
        }

        /// <summary>
        /// Sets name, size, value and Firebird type on the wrapped parameter, for cases where size
        /// and type are to be given explicitly.
        /// </summary>
        public ParametriSql(String name, FbDbType type, int size, object value)
        {
            parameter.ParameterName = name;
            parameter.Size = size;
            parameter.Value = value;
            parameter.FbDbType = type;
        }

        /// <summary>
        /// Reads and writes the wrapped parameter's value directly, so changing it while the item
        /// sits in a collection changes what the next command built from that collection sends.
        /// </summary>
        public object Value
        {
            get { return parameter.Value; }
            set
            {
                parameter.Value = value;
            }
        }
    }
}
