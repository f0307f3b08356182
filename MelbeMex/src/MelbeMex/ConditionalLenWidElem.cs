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
    public static class ConditionalLenWidElem
    {
        /// <summary>
        /// Условное получение размеров: если LEN_ELEM и WID_ELEM совпадают с LEN_BR и WID_BR,
        /// то возвращается пустая строка, иначе результат LenWidElem.GetLenWidElem
        /// </summary>
        /// <param name="row">Строка запроса на экспорт</param>
        /// <param name="connect">Соединение с БД</param>
        /// <returns>Пустая строка либо размеры элемента</returns>
        public static string GetConditionalLenWidElem(DataRow row, FbConnection connect)
        {
            try
            {
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                // The numeric IDX keeps the spliced SQL a plain number.
                int idx = MtConvert.StrToInt(row["IDX"].ToString());

                double lenElem = 0.0;
                double widElem = 0.0;
                double lenBrut = 0.0;
                double widBrut = 0.0;

                // The INNER JOINs require both a position and an order. Without them no row is
                // read and all four sizes stay 0.0.
                string query =
                    " SELECT LEN_ELEM, WID_ELEM, LEN_BR, WID_BR " +
                    " FROM LISTELEMENTS " +
                    " INNER JOIN ORPOSITIONS ON LISTELEMENTS.POS_KEY = ORPOSITIONS.OP_POS_KEY " +
                    " INNER JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY " +
                    " WHERE IDX = " + idx;

                using (FbCommand command = new FbCommand(query, connect))
                using (FbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // StrToFloatCC reads the stored values into doubles for the comparison
                        // below.
                        lenElem = MtConvert.StrToFloatCC(reader["LEN_ELEM"].ToString());
                        widElem = MtConvert.StrToFloatCC(reader["WID_ELEM"].ToString());

                        lenBrut = MtConvert.StrToFloatCC(reader["LEN_BR"].ToString());
                        widBrut = MtConvert.StrToFloatCC(reader["WID_BR"].ToString());
                    }

                    reader.Close();
                }

                // This is an exact double equality, with no tolerance. When no row is found, 0 ==
                // 0 holds and an empty string is returned.
                if (lenElem == lenBrut && widElem == widBrut)
                {
                    return "";
                }
                else
                {
                    // Re-queries through LenWidElem on the same open connection.
                    return LenWidElem.GetLenWidElem(row, connect);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return string.Empty;
            }
        }
    }
}
