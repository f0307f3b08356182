/*
 * Copies one order, picked in a lookup dialog, from the database behind
 * Global.DB.ConnectionString2 into the database behind Global.DB.ConnectionString, then copies
 * that order's customer if it is not there yet. ShowOrder opens the source connection and calls
 * InsertOrder, which hands the order's customer key back through a ref parameter. It then passes
 * that key to InsertCustomer. Both read from the source connection and write through
 * ExecuteCmdSql, which opens its own target connection and transaction for each statement.
 * Failures are shown in message boxes rather than thrown, and the helpers report success as a
 * bool.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public class LookUpOrder
    {
        /// <summary>
        /// Runs the whole transfer from the dialog; it does nothing when the dialog is cancelled or
        /// returns an empty key.
        /// </summary>
        public void ShowOrder()
        {
            using (FormLookup frmLookup = new FormLookup(LookupTypes.LookupOrders))
            {
                try
                {
                    // The flag is set only while the dialog is in use; the finally block clears it
                    // even when the transfer throws.
                    frmLookup.ConnectionStringV15 = true;
                    if (frmLookup.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(frmLookup.KeyValue))
                    {
                        // This connection is only read from; every write goes through
                        // ExecuteCmdSql on the other connection string.
                        FbConnection connect2 = new FbConnection(Global.DB.ConnectionString2);
                        connect2.Open();
                        // Filled by InsertOrder from the order row; if no row matches, it stays
                        // empty and InsertCustomer still gets it.
                        string OR_CUST = string.Empty;
                        // The customer is copied only when the order step returns true, so a
                        // failed order write skips the customer and the success message.
                        if (InsertOrder(connect2, frmLookup.KeyValue, ref OR_CUST))
                        {
                            InsertCustomer(connect2, OR_CUST);
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.Order", "Nalog") + ": " + frmLookup.KeyValue + " " + LangSupp.Data.LoadString("Msg.OrderTransfered", "je prenešen!"));
                        }
                        connect2.Dispose();
                    }
                }
                catch (SystemException exc)
                {
                    MessageBoxes.ShowErrorException(exc);
                }
                finally
                {
                    frmLookup.ConnectionStringV15 = false;
                }
            }
        }

        /// <summary>
        /// Reads the order by key from the source connection, then updates the matching target row
        /// or inserts a new one. It returns false only when ExecuteCmdSql fails; no matching row or
        /// a caught exception leaves it true.
        /// </summary>
        private static bool InsertOrder(FbConnection connect2, string orKey, ref string OR_CUST)
        {
            FbCommand cmd = null;
            FbDataReader dr = null;
            bool result = true;
            try
            {
                cmd = new FbCommand(" SELECT * FROM ORDERS " +
                                    " WHERE OR_KEY = @OR_KEY", connect2);
                cmd.Parameters.AddWithValue("@OR_KEY", orKey);

                string OR_KEY = string.Empty;
                string OR_ORDER_NR = string.Empty;
                string OR_SUBJ = string.Empty;
                DateTime OR_DATE_OFF = new DateTime();
                DateTime OR_DATE_OR = new DateTime();

                // These names build both the INSERT column list and its parameter names, so they
                // must match the ParametriSql names added below.
                var columsDest = new List<string>();
                columsDest.Add("OR_KEY");
                columsDest.Add("OR_ORDER_NR");
                columsDest.Add("OR_SUBJ");
                columsDest.Add("OR_CUST");
                columsDest.Add("OR_DATE_OFF");
                columsDest.Add("OR_DATE_OR");

                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    // Each text column goes through Truncate with its own length before it is
                    // written.
                    OR_KEY = dr["OR_KEY"].ToString().Truncate(13);
                    OR_ORDER_NR = dr["OR_ORDER_NR"].ToString().Truncate(13);
                    OR_SUBJ = dr["OR_SUBJ"].ToString().Truncate(60);
                    OR_CUST = dr["OR_CUST"].ToString().Truncate(20);
                    // A null column turns into an empty string through ToString, so the date keeps
                    // the default DateTime value instead of failing in Convert.ToDateTime.
                    OR_DATE_OFF = string.IsNullOrEmpty(dr["OR_DATE_OFF"].ToString()) ? OR_DATE_OFF : Convert.ToDateTime(dr["OR_DATE_OFF"].ToString());
                    OR_DATE_OR = string.IsNullOrEmpty(dr["OR_DATE_OR"].ToString()) ? OR_DATE_OR : Convert.ToDateTime(dr["OR_DATE_OR"].ToString());

                    // One parameter set serves both the UPDATE and the INSERT; the UPDATE uses
                    // OR_KEY only in its WHERE clause.
                    CollectionParametersSql sqlParAdd = new CollectionParametersSql();
                    sqlParAdd.Add(new ParametriSql("OR_KEY", OR_KEY));
                    sqlParAdd.Add(new ParametriSql("OR_ORDER_NR", OR_ORDER_NR));
                    sqlParAdd.Add(new ParametriSql("OR_SUBJ", OR_SUBJ));
                    sqlParAdd.Add(new ParametriSql("OR_CUST", OR_CUST));
                    sqlParAdd.Add(new ParametriSql("OR_DATE_OFF", OR_DATE_OFF));
                    sqlParAdd.Add(new ParametriSql("OR_DATE_OR", OR_DATE_OR));

                    // Which branch runs depends on Data.RecordExists for the truncated key; both
                    // branches commit through ExecuteCmdSql with OR_KEY as the key shown in
                    // errors.
                    if (Data.RecordExists("ORDERS", "OR_KEY", OR_KEY)) //UPDATE
                    {
                        string sPropQuery = " UPDATE ORDERS SET " +
                                            " OR_ORDER_NR = @OR_ORDER_NR, " +
                                            " OR_SUBJ = @OR_SUBJ, " +
                                            " OR_CUST = @OR_CUST, " +
                                            " OR_DATE_OFF = @OR_DATE_OFF, " +
                                            " OR_DATE_OR = @OR_DATE_OR " +
                                            " WHERE OR_KEY = @OR_KEY";

                        if (!ExecuteCmdSql(sPropQuery, sqlParAdd, OR_KEY)) result = false;
                    }
                    else
                    {
                        string commandText = " INSERT INTO ORDERS ( " + string.Join(",", columsDest) + " )";
                        // Joining gives "OR_KEY,OR_ORDER_NR,...", the Replace turns each comma
                        // into ",@", and the leading "@" completes it, giving
                        // "@OR_KEY,@OR_ORDER_NR,...,@OR_DATE_OR".
                        string strVALUES = " VALUES ( @" + string.Join(",", columsDest).Replace(",", ",@") + " )";

                        if (!ExecuteCmdSql(commandText + strVALUES, sqlParAdd, OR_KEY)) result = false;
                    }
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
            finally
            {
                if (dr != null) dr.Close();
                cmd = null;
            }
            return result;
        }

        /// <summary>
        /// Copies the customer row only when Data.RecordExists does not find the key. If the
        /// customer is already present, nothing is read or written, and true is returned.
        /// </summary>
        private static bool InsertCustomer(FbConnection connect2, string OR_CUST)
        {
            FbCommand cmd = null;
            FbDataReader dr = null;
            bool result = true;
            try
            {
                if (!Data.RecordExists("CUSTOMERS", "CUST_KEY", OR_CUST))
                {
                    cmd = new FbCommand(" SELECT * FROM CUSTOMERS " +
                                        " WHERE CUST_KEY = @CUST_KEY", connect2);
                    cmd.Parameters.AddWithValue("@CUST_KEY", OR_CUST);

                    CollectionParametersSql sqlParAdd = new CollectionParametersSql();

                    // The order of these names sets the INSERT column list, and each name must
                    // have a parameter of the same name below.
                    var columsDest = new List<string>();
                    columsDest.Add("CUST_KEY");
                    columsDest.Add("CUST_NAME1");
                    columsDest.Add("CUST_NAME2");
                    columsDest.Add("CUST_NAME3");
                    columsDest.Add("CUST_ADDRESS");
                    columsDest.Add("CUST_POST");
                    columsDest.Add("CUST_TOWN");
                    columsDest.Add("CUST_COUNTRY_K");
                    columsDest.Add("CUST_COUNTRY");
                    columsDest.Add("CUST_PHONE1");
                    columsDest.Add("CUST_PHONE2");
                    columsDest.Add("CUST_FAX");
                    columsDest.Add("CUST_GSM");
                    columsDest.Add("CUST_EMAIL");
                    columsDest.Add("CUST_HOMEPAGE");
                    columsDest.Add("CUST_FIRST_DATE");
                    columsDest.Add("CUST_DISTANCE");
                    columsDest.Add("CUST_MEMO");
                    columsDest.Add("CUST_ID_VAT");
                    columsDest.Add("CUST_PIC");

                    dr = cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        // The values are read in the same order as columsDest; text fields pass
                        // through Truncate, while CUST_FIRST_DATE and CUST_ID_VAT are copied
                        // untruncated.
                        sqlParAdd.Add(new ParametriSql("CUST_KEY", dr["CUST_KEY"].ToString().Truncate(20)));
                        sqlParAdd.Add(new ParametriSql("CUST_NAME1", dr["CUST_NAME1"].ToString().Truncate(30)));
                        sqlParAdd.Add(new ParametriSql("CUST_NAME2", dr["CUST_NAME2"].ToString().Truncate(30)));
                        sqlParAdd.Add(new ParametriSql("CUST_NAME3", dr["CUST_NAME3"].ToString().Truncate(30)));
                        sqlParAdd.Add(new ParametriSql("CUST_ADDRESS", dr["CUST_ADDRESS"].ToString().Truncate(30)));
                        sqlParAdd.Add(new ParametriSql("CUST_POST", dr["CUST_POST"].ToString().Truncate(10)));
                        sqlParAdd.Add(new ParametriSql("CUST_TOWN", dr["CUST_TOWN"].ToString().Truncate(30)));
                        sqlParAdd.Add(new ParametriSql("CUST_COUNTRY_K", dr["CUST_COUNTRY_K"].ToString().Truncate(3)));
                        sqlParAdd.Add(new ParametriSql("CUST_COUNTRY", dr["CUST_COUNTRY"].ToString().Truncate(30)));
                        sqlParAdd.Add(new ParametriSql("CUST_PHONE1", dr["CUST_PHONE1"].ToString().Truncate(25)));
                        sqlParAdd.Add(new ParametriSql("CUST_PHONE2", dr["CUST_PHONE2"].ToString().Truncate(25)));
                        sqlParAdd.Add(new ParametriSql("CUST_FAX", dr["CUST_FAX"].ToString().Truncate(25)));
                        sqlParAdd.Add(new ParametriSql("CUST_GSM", dr["CUST_GSM"].ToString().Truncate(25)));
                        sqlParAdd.Add(new ParametriSql("CUST_EMAIL", dr["CUST_EMAIL"].ToString().Truncate(60)));
                        sqlParAdd.Add(new ParametriSql("CUST_HOMEPAGE", dr["CUST_HOMEPAGE"].ToString().Truncate(60)));
                        sqlParAdd.Add(new ParametriSql("CUST_FIRST_DATE", dr["CUST_FIRST_DATE"].ToString()));
                        sqlParAdd.Add(new ParametriSql("CUST_DISTANCE", dr["CUST_DISTANCE"].ToString().StrToInt()));
                        //MEMO
                        byte[] CUST_MEMO = null;
                        // A null blob gives an empty string through ToString, while a real byte
                        // array does not, so the cast runs only for non-null values and null is
                        // written otherwise.
                        if (dr["CUST_MEMO"].ToString() != string.Empty)
                            CUST_MEMO = (byte[])dr["CUST_MEMO"];

                        // Blobs go in as binary parameters with an explicit size, unlike the plain
                        // value parameters above.
                        ParametriSql sqlParam = new ParametriSql("CUST_MEMO", FbDbType.Binary, 2000000, CUST_MEMO);
                        sqlParAdd.Add(sqlParam);

                        sqlParAdd.Add(new ParametriSql("CUST_ID_VAT", dr["CUST_ID_VAT"].ToString()));
                        //PIC
                        byte[] CUST_PIC = null;
                        if (dr["CUST_PIC"].ToString() != string.Empty)
                            CUST_PIC = (byte[])dr["CUST_PIC"];

                        ParametriSql sqlParam1 = new ParametriSql("CUST_PIC", FbDbType.Binary, 2000000, CUST_PIC);
                        sqlParAdd.Add(sqlParam1);

                        string commandText = "INSERT INTO CUSTOMERS ( " + string.Join(",", columsDest) + " )";
                        // This builds the VALUES list the same way as the order insert, giving
                        // "@CUST_KEY,@CUST_NAME1,...,@CUST_PIC".
                        string strVALUES = " VALUES ( @" + string.Join(",", columsDest).Replace(",", ",@") + " )";

                        // The key shown on a constraint error is the OR_CUST passed in, not the
                        // value read from the row.
                        if (!ExecuteCmdSql(commandText + strVALUES, sqlParAdd, OR_CUST)) result = false;
                    }
                    dr.Close();
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
            finally
            {
                cmd = null;
            }
            return result;
        }

        /// <summary>
        /// Runs one statement on a fresh connection to the main database inside its own
        /// transaction, commits it, and returns true. On a Firebird error it rolls back and returns
        /// false. The order and the customer are therefore committed separately, so a failed
        /// customer insert does not undo an order already written.
        /// </summary>
        private static bool ExecuteCmdSql(string sPropQuery, CollectionParametersSql sqlParametri, string key)
        {
            bool result = false;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand(sPropQuery, conn))
                {
                    FbTransaction transaction = cmd.Connection.BeginTransaction();
                    cmd.Transaction = transaction;
                    try
                    {
                        // The prepared parameters are added as they are, so their names must match
                        // the @ placeholders in sPropQuery.
                        foreach (ParametriSql sqlParametar in sqlParametri)
                        {
                            cmd.Parameters.Add(sqlParametar.Parameter);
                        }
                        cmd.ExecuteNonQuery();
                        transaction.Commit();
                        result = true;
                    }
                    catch (FbException exc)
                    {
                        cmd.Transaction.Rollback();
                        // An error whose message contains "violation" gets a short localized
                        // message with the key; any other Firebird error shows the full exception.
                        if (exc.Message.Contains("violation"))
                        {
                            string msg = LangSupp.Data.LoadString("Msg.RecordExistImportCancel", "Zapis z vrednostjo {0} že obstaja, uvoz je prekinjen!");
                            msg = string.Format(msg, key);
                            MessageBoxes.ShowError(msg);
                        }
                        else
                            MessageBoxes.ShowErrorException(exc);
                    }
                }
                conn.Dispose();
            }
            return result;
        }
    }
}
