/*
 * Builds a short edge-banding code for one element from its four edge thicknesses, EF_THK, EB_THK,
 * EL_THK and ER_THK, read for the row's IDX. Each thickness above zero appends one letter, A for
 * the EF and EB edges and B for the EL and ER edges, in that order. The result therefore runs from
 * an empty string up to "AABB". Any SystemException is shown in an error box and returns an empty
 * string.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    using VelraLin;

    /// <summary>
    /// Обработчик элемента MT_CAD_CUTTING_PLAN файла TGF в соответствии со спецификацией формата,
    /// приведённой в brochure_MT-Cad.pdf (стр.148-153).
    /// </summary>
    public static class EdgeAABB
    {
        /// <summary>
        /// Формирует формулировку по обклейке
        /// </summary>
        /// <param name="row">Строка запроса на экспорт</param>
        /// <param name="connect">Соединение с БД</param>
        /// <returns>Строка с формулировкой</returns>
        public static string GetEdgeAABB(DataRow row, FbConnection connect)
        {
            try
            {
                var result = string.Empty;
                int idx = MtConvert.StrToInt(row["IDX"].ToString());
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                // Inner joins to ORPOSITIONS and ORDERS mean that no row comes back when either is
                // missing, and the result stays empty.
                string query = " SELECT EF_THK, EB_THK, EL_THK, ER_THK " +
                    " from LISTELEMENTS " +
                    " inner join ORPOSITIONS ON  LISTELEMENTS.POS_KEY = ORPOSITIONS.OP_POS_KEY " +
                    " inner join ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY " +
                    " WHERE IDX = " + idx;

                using (FbCommand command = new FbCommand(query, connect))
                using (FbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        double efThk = 0;
                        double ebThk = 0;
                        double elThk = 0;
                        double erThk = 0;

                        efThk = MtConvert.StrToFloatCC(reader["EF_THK"].ToString());
                        ebThk = MtConvert.StrToFloatCC(reader["EB_THK"].ToString());
                        elThk = MtConvert.StrToFloatCC(reader["EL_THK"].ToString());
                        erThk = MtConvert.StrToFloatCC(reader["ER_THK"].ToString());

                        // Only the count of banded edges in each pair shows in the result, not
                        // which edge it is. For example, EF 0.4, EB 0, EL 2, ER 2 gives "A"
                        // followed by "BB", making "ABB", and an element banded only on EB also
                        // gives "A".
                        if (efThk > 0)
                        {
                            result = result + "A";
                        }

                        if (ebThk > 0)
                        {
                            result = result + "A";
                        }

                        if (elThk > 0)
                        {
                            result = result + "B";
                        }

                        if (erThk > 0)
                        {
                            result = result + "B";
                        }
                    }

                    reader.Close();
                }

                // The string is empty when IDX matches no row or when no thickness is above zero.
                return result;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return string.Empty;
            }
        }
    }
}
