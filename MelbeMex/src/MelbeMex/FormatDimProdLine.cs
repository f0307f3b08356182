/*
 * Builds the format-recut text for an element row: the format length and width, shown only when
 * they differ from the base size. It finds the element by the row's IDX through LISTELEMENTS
 * joined to positions and orders. It opens the connection if needed and leaves it open.
 */
namespace MelbeMex
{
    using System;
    using System.Data;
    using FirebirdSql.Data.FirebirdClient;
    using System.Windows.Forms;
    using VelraLin;

    /// <summary>
    /// Класс формирует строку "Форматная донорезка" в номенклатуре
    /// </summary>
    public static class FormatDimProdLine
    {
        /// <summary>
        /// формирует строку "Форматная донорезка" в номенклатуре"
        /// </summary>
        /// <param name="row"></param>
        /// <param name="connect"></param>
        /// <returns></returns>
        public static string GetFormatDimProdLine(DataRow row, FbConnection connect)
        {
            try
            {
                string fdb = string.Empty;

                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                // IDX is converted to an integer and placed straight into the SQL text.
                int idx = MtConvert.StrToInt(row["IDX"].ToString());

                using (FbCommand comGroup = new FbCommand(
                    " SELECT LEN_BR, LEN_FOR, WID_BR, WID_FOR, PRODUCTION_TYPE " + 
                    " FROM LISTELEMENTS " + 
                    " INNER JOIN ORPOSITIONS ON " + 
                    " LISTELEMENTS.POS_KEY = ORPOSITIONS.OP_POS_KEY" + 
                    " INNER JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY" + 
                    " WHERE IDX = " + idx, 
                    connect))
                {
                    using (FbDataReader readerGroup = comGroup.ExecuteReader())
                    {
                        if (readerGroup.Read())
                        {
                            double LenBr = MtConvert.StrToFloat(readerGroup["LEN_BR"].ToString());
                            double LenFor = MtConvert.StrToFloat(readerGroup["LEN_FOR"].ToString());
                            double WidBr = MtConvert.StrToFloat(readerGroup["WID_BR"].ToString());
                            double WidFor = MtConvert.StrToFloat(readerGroup["WID_FOR"].ToString());
                            bool prodType = MtConvert.StrToBool(readerGroup["PRODUCTION_TYPE"].ToString());

                            // && binds tighter than ||. The text stays empty when both sizes match
                            // or when PRODUCTION_TYPE is false, whatever the sizes are.
                            if ((LenBr == LenFor) && (WidBr == WidFor) || !prodType)
                            {
                                fdb = "";
                            }
                            else
                            {
                                // LEN_FOR 600 and WID_FOR 400 give "600x400", with no spaces and
                                // the current culture's number format.
                                fdb = string.Format("{0}{1}{2}", LenFor.ToString(), "x", WidFor.ToString());
                            }

                        }

                        readerGroup.Close();
                    }
                }

                // With no matching row fdb is still empty, so an empty string means "nothing to
                // show" as well as "not found".
                return fdb;
            }
            catch (SystemException exc)
            {
                // Errors are shown to the user, and the method returns an empty string.
                MessageBoxes.ShowErrorException(exc);
                return string.Empty;
            }
        }
    }
}
