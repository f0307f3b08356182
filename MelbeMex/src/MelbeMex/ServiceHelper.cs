/*
 * Copies rows of one table from one Firebird connection to another, and has three small readers
 * that load distinct element keys for an order, distinct material keys for a session, and the
 * company name. Copy takes the table's non-read-only columns from TableSchema, builds one
 * parameterised INSERT from them, then reads the source rows and converts each value according to
 * the column's FbDbType before inserting it on the target connection. GetElements and GetMaterials
 * run on a connection the caller supplies, while GetCompanyName opens its own connection from
 * Global.DB.ConnectionString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using MelbeMex;

namespace MelbeMex
{
    public static class ServiceHelper
    {
        /// <summary>
        ///  static void Copy(FbConnection currentConnect, FbConnection newConnect, string tableName, string where = null)
        /// </summary>
        public static void Copy(FbConnection currentConnect, FbConnection newConnect, string tableName, string where = null)
        {
            // Both connections are opened here if needed but never closed by Copy, so the caller
            // keeps ownership of them.
            if (currentConnect.State != ConnectionState.Open) currentConnect.Open();
            if (newConnect.State != ConnectionState.Open) newConnect.Open();
            List<string> fields = new List<string>();
            TableSchema schemaOrders = new TableSchema(tableName, "");
            foreach (var o in schemaOrders)
            {
                // Read-only columns are left out of both the column list and the parameter list,
                // so they never reach the target table.
                if (!o.ReadOnly)
                    fields.Add(o.Name);
            }

            // For fields A, B, C this gives "INSERT INTO T ( A,B,C )".
            string sql = "INSERT INTO " + tableName + " ( " + string.Join(",", fields) + " )";
            // Prefixing '@' and turning every comma into ",@" makes " VALUES ( @A,@B,@C )" for the
            // same fields, so parameter names equal column names.
            string sqlParams = " VALUES ( @" + string.Join(",", fields).Replace(",", ",@") + " )";

            // "1=1" lets an optional condition always be appended with " AND " without checking
            // for an existing WHERE.
            string cmdLine = "SELECT * FROM " + tableName + " WHERE 1=1 ";

            if (!string.IsNullOrEmpty(where))
            {
                // The condition is inserted as raw SQL text.
                cmdLine = cmdLine + " AND " + where;
            }

            var command = new FbCommand(cmdLine, currentConnect);
            var reader = command.ExecuteReader();
            while (reader.Read())
            {
                // A fresh parameter collection per row keeps values from the previous row from
                // carrying over.
                CollectionParametersSql sqlParam = new CollectionParametersSql();
                for (int i = 0; i < fields.Count; i++)
                {
                    // Values are converted through their string form, and the schema type decides
                    // the conversion.
                    if (schemaOrders[fields[i]].FbDbType == FbDbType.Date)
                    {
                        sqlParam.Add(new ParametriSql(fields[i], CopyHelper.StrToDate(reader[fields[i]].ToString())));
                    }
                    else if (schemaOrders[fields[i]].FbDbType == FbDbType.Integer)
                    {
                        // A NULL column reads as DBNull, whose ToString is empty, so it is written
                        // as DBNull rather than parsed.
                        if (!string.IsNullOrEmpty(reader[fields[i]].ToString())) sqlParam.Add(new ParametriSql(fields[i], MtConvert.StrToInt(reader[fields[i]].ToString())));
                        else sqlParam.Add(new ParametriSql(fields[i], DBNull.Value));
                    }
                    else if (schemaOrders[fields[i]].FbDbType == FbDbType.SmallInt)
                    {
                        if (!string.IsNullOrEmpty(reader[fields[i]].ToString())) sqlParam.Add(new ParametriSql(fields[i], MtConvert.StrToInt(reader[fields[i]].ToString())));
                        else sqlParam.Add(new ParametriSql(fields[i], DBNull.Value));
                    }
                    else if (schemaOrders[fields[i]].FbDbType == FbDbType.Double)
                    {
                        // Double columns are parsed with MtConvert.StrToFloatCC, and an empty
                        // value becomes DBNull.
                        if (!string.IsNullOrEmpty(reader[fields[i]].ToString())) sqlParam.Add(new ParametriSql(fields[i], MtConvert.StrToFloatCC(reader[fields[i]].ToString())));
                        else sqlParam.Add(new ParametriSql(fields[i], DBNull.Value));
                    }
                    else if (schemaOrders[fields[i]].FbDbType == FbDbType.Binary)
                    {
                        // A NULL binary column gives an empty string and becomes DBNull; otherwise
                        // the raw bytes are passed through.
                        if (reader[fields[i]].ToString() != String.Empty)
                        {
                            byte[] content = (byte[])reader[fields[i]];
                            sqlParam.Add(new ParametriSql(fields[i], content));
                        }
                        else sqlParam.Add(new ParametriSql(fields[i], DBNull.Value));
                    }
                    else
                    {
                        // Every other type is sent as text, so a NULL here becomes an empty
                        // string, not DBNull.
                        sqlParam.Add(new ParametriSql(fields[i], reader[fields[i]].ToString()));
                    }
                }

                // One INSERT is run per source row on the target connection.
                SqlFunc.ExecuteCmdSqlWithConnect(sql + sqlParams, sqlParam, newConnect);
            }

            command.Dispose();
            reader.Close();
        }

        /// <summary>
        /// Pridobi podatke o elementih naročila
        /// </summary>
        public static DataTable GetElements(FbConnection currentConnect, string OrKey)
        {
           // The connection must already be open; this method does not open it.
           FbCommand command = new FbCommand(" SELECT DISTINCT OE_EL_KEY "
                                   + " FROM ORELEMENTS "
                                   + " WHERE OE_OR_KEY = @OrKey", currentConnect);
            // A null order key is replaced with an empty string before binding.
            command.Parameters.AddWithValue("@OrKey", OrKey ?? string.Empty);

            FbDataReader reader = command.ExecuteReader();
            DataTable dt = new DataTable();
            // DataTable.Load consumes the whole reader, leaving one row per distinct key.
            dt.Load(reader);
            reader.Close();
            return dt;
        }

        /// <summary>
        /// Pridobi podatke o materialih seje
        /// </summary>
        public static DataTable GetMaterials(FbConnection currentConnect, int SessionID)
        {
            // The session id is concatenated into the SQL text as an integer.
            FbCommand command = new FbCommand(" SELECT DISTINCT MAT1_KEY "
                                    + " FROM LISTELEMENTS "
                                    + " WHERE SESSION_ID = " + SessionID, currentConnect);

            FbDataReader reader = command.ExecuteReader();

            DataTable dt = new DataTable();
            dt.Load(reader);
            reader.Close();
            return dt;
        }

        /// <summary>
        /// Returns COMP_NAME1 from the first row of COMPANY, or an empty string if the table has no
        /// rows.
        /// </summary>
        public static string GetCompanyName()
        {
            string result = String.Empty;
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                FbCommand command = new FbCommand("SELECT COMP_NAME1 FROM COMPANY ", connect);

                FbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    result = reader["COMP_NAME1"].ToString();
                }
                reader.Close();
                connect.Dispose();
            }

            return result;
        }
    }
}
