/*
 * Stores named templates in the TEMPLATES table, grouped by a TPL_TYPE string and ordered by
 * TPL_IDX. Exist returns the index of one row of a type, or 0. GetNames lists a type's TPL_DESC
 * names in TPL_IDX order. GetTemplate loads one template's TPL_TEMPLATE bytes and hands them to
 * XmlSettings.ReadFromXmlStream together with the requested Type, so the result is whatever object
 * that reader builds. Each method opens and disposes its own connection.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;
#endregion
namespace MelbeMex
{
    /// <summary>
    /// Tabela za shranjevanje setting in template-ov (izgled discount Foam)
    /// </summary>
    public static class TEMPLATES
    {
        #region Baza
        /// <summary>
        /// Vrne IDX če šablona obstaja
        /// </summary>
        /// <param name="tplType"></param>
        /// <returns></returns>
        public static int Exist(string tplType)
        {
            // 0 also means "not found", so a stored TPL_IDX of 0 cannot be told apart from a
            // missing type.
            int result = 0;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                // FIRST 1 without ORDER BY: when a type has several rows, the query does not fix
                // which index is returned, unlike GetNames, which sorts by TPL_IDX.
                using (FbCommand cmd = new FbCommand("SELECT FIRST 1 TPL_IDX " +
                                                     "FROM TEMPLATES " +
                                                     "WHERE TPL_TYPE = @TPL_TYPE", conn))
                {
                    cmd.Parameters.AddWithValue("@TPL_TYPE", tplType);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = MtConvert.StrToInt(dr["TPL_IDX"].ToString());
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Vrne imena TPL_DESC podanega TPL_TYPE-a
        /// </summary>
        /// <param name="tplType"></param>
        /// <returns></returns>
        public static List<string> GetNames(string tplType)
        {
            List<string> result = new List<string>();

            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                using (FbCommand cmd = new FbCommand("SELECT TPL_DESC " +
                                                     "FROM TEMPLATES " +
                                                     "WHERE TPL_TYPE = @TPL_TYPE" +
                                                     " ORDER BY TPL_IDX", conn))
                {
                    cmd.Parameters.AddWithValue("@TPL_TYPE", tplType);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // Every row of the type is collected in TPL_IDX order; an unknown type
                        // gives an empty list, not null.
                        while (dr.Read())
                        {
                            result.Add(dr["TPL_DESC"].ToString());
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Vrne template v IMAGE glede na TYPE tpl_tipe in podano ime TPL_DESC
        /// </summary>
        /// <param name="tplType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static object GetTemplate(string tplType, string name, Type type)
        {
            object result = null;
             
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                try
                {
                    conn.Open();

                    using (FbCommand cmd = new FbCommand(" SELECT TPL_TEMPLATE " +
                                                         " FROM TEMPLATES " +
                                                         " WHERE TPL_DESC = @TPL_DESC" +
                                                         " AND TPL_TYPE = @TPL_TYPE", conn))
                    {
                        cmd.Parameters.AddWithValue("@TPL_DESC", name);
                        cmd.Parameters.AddWithValue("@TPL_TYPE", tplType);
                        // ExecuteScalar returns the first column of the first row. With no
                        // matching row the cast gives null and the Length check throws; a NULL
                        // blob makes the cast itself throw. Either way the catch below shows the
                        // error and null is returned.
                        var xmldata = cmd.ExecuteScalar();

                        byte[] byteArray = (byte[])xmldata;

                        // An empty blob skips deserialization and leaves the result null.
                        if (byteArray.Length > 0)
                        {
                            using (System.IO.MemoryStream reader = new System.IO.MemoryStream())
                            {
                                reader.Write(byteArray, 0, byteArray.Length);
                                result = XmlSettings.ReadFromXmlStream(reader,type);                                   
                            }
                        }
                    }

                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
                finally
                {
                    // Runs on both the success and the error path.
                    conn.Dispose();
                }
            }
            return result;
        }
        #endregion
    }
}
