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
    public static class MatSupplierArticle
    {
        /// <summary>
        /// Ищем в таблице material articles (MATSUPP) код материала привязанного к поставщику:
        /// Если таковой есть, то мы его экспортируем, если нет, то экспортируем ключ материала
        /// </summary>
        /// <param name="column">Правило выражение из файла формата TGF и определение переменных, которые
        /// внесены отдельным столбцом в конфигурационный файл MT-Systems.cfg</param>
        /// <param name="row">Строка запроса на экспорт</param>
        /// <param name="connect">Соединение с БД</param>
        /// <returns>Строка с полем, значением которого является код материала, привязанного к поставщику</returns>
        public static string GetSuppliersArtikel(string column, DataRow row, FbConnection connect)
        {
            try
            {
                column = column.Trim();
                // The column is expected as "NAME(supplier, column)". paramValue is the text
                // between "(" and the first comma, and columnNametemp is the text between that
                // comma and ")". Without a comma, Substring throws and the result is "".
                string paramValue = column.Substring(column.IndexOf("(") + 1, column.IndexOf(",") - column.IndexOf("(") - 1).Trim();
                string columnNametemp = column.Substring(column.IndexOf(",") + 1, column.IndexOf(")") - column.IndexOf(",") - 1).Trim();

                string newCol = string.Empty;
                string suppKey = string.Empty;
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                // The material key is read from the export row. If the named column is absent,
                // DataRow throws, which ends in the catch.
                string matKey = row[columnNametemp].ToString();
                using (FbCommand command = new FbCommand(" SELECT MS_SUPP_NR " +
                    " FROM MATSUPP " +
                    " WHERE MS_MAT_KEY = @matKey" + 
                    " AND  MS_SUPP_KEY = " + paramValue, connect))
                {
                    command.Parameters.AddWithValue("@matKey", matKey);

                    using (FbDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            suppKey = reader["MS_SUPP_NR"].ToString();
                        }

                        reader.Close();
                    }
                }

                // A match exports the supplier's article code (MS_SUPP_NR), a miss exports the
                // material key.
                if (string.IsNullOrEmpty(suppKey))
                {
                    newCol = matKey;
                }
                else
                {
                    newCol = suppKey;
                }

                return newCol;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
        }
    }
}
