using System;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    using VelraLin;

    /// <summary>
    /// Обработчик элемента MT_CAD_CUTTING_PLAN файла TGF в соответствии со спецификацией формата,
    /// приведённой в brochure_MT-Cad.pdf (стр.148-153).
    /// </summary>
    public static class CadFileName
    {
        /// <summary>
        /// Возвращает имя Cad-файла без пути и расширения
        /// </summary>
        /// <param name="row">Строка запроса на экспорт</param>
        /// <param name="connect">Соединение с БД</param>
        /// <returns>Имя Cad-файла заказа без пути и расширения</returns>
        public static string GetCadFileName(DataRow row, FbConnection connect)
        {
            string result = string.Empty;

            try
            {
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                // IDX is parsed to an int before being spliced into the SQL text, so only a number
                // can reach the WHERE clause.
                int idx = MtConvert.StrToInt(row["IDX"].ToString());
                string query = " SELECT OR_CAD_FILE FROM LISTELEMENTS " +
                                " LEFT JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY " +
                                " WHERE IDX = " + idx;

                using (FbCommand command = new FbCommand(query, connect))
                using (FbDataReader reader = command.ExecuteReader())
                {
                    // Only the first matching row is used; if the element has no row, or no order
                    // via the LEFT JOIN, the result stays empty.
                    if (reader.Read())
                    {
                        result = reader[0].ToString();
                    }

                    reader.Close();
                }

                // An empty or NULL OR_CAD_FILE returns an empty string instead of passing it to
                // Path.
                if (string.IsNullOrEmpty(result))
                {
                    return string.Empty;
                }

                // Strips folder and extension, e.g. "C:\cad\K123.dxf" gives "K123".
                return Path.GetFileNameWithoutExtension(result);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return string.Empty;
            }
        }
    }
}
