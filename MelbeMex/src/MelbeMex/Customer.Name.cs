/*
 * Looks up the customer name for one export row. It reads the row's IDX, fetches the order's
 * OR_CUST key through the LISTELEMENTS, ORPOSITIONS and ORDERS joins, and, when a key comes back,
 * passes it with the column name CUST_NAME1 to CUSTOMER.GetCustomer. Any SystemException is shown
 * in an error box and gives an empty string.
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
    public static class Customer
    {
        /// <summary>
        /// Определяем имя заказчика по ключу OR_CUST
        /// </summary>
        /// <param name="row">Строка запроса на экспорт</param>
        /// <param name="connect">Соединение с БД</param>
        /// <returns>Строка с именем заказчика</returns>
        public static string GetCustomer(DataRow row, FbConnection connect)
        {
            try
            {
                string result = string.Empty;
                string orCust = string.Empty;
                // The connection is opened only when it is not already open, and it is not closed
                // here, so the caller's connection stays open for the next handler.
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                int idx = MtConvert.StrToInt(row["IDX"].ToString());
                // Both joins are inner, so an element with no matching position or order returns
                // no row; orCust then stays empty and so does the result.
                string query =
                    " SELECT OR_CUST " +
                    " FROM LISTELEMENTS " +
                    " INNER JOIN ORPOSITIONS ON LISTELEMENTS.POS_KEY = ORPOSITIONS.OP_POS_KEY " +
                    " INNER JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY " +
                    " WHERE IDX = " + idx;

                using (FbCommand command = new FbCommand(query, connect))
                using (FbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        orCust = reader["OR_CUST"].ToString();
                    }

                    reader.Close();
                }

                // An empty or NULL OR_CUST skips the name lookup, so the method returns an empty
                // string rather than calling CUSTOMER.GetCustomer with no key.
                if (!string.IsNullOrEmpty(orCust))
                {
                    result = CUSTOMER.GetCustomer(orCust, "CUST_NAME1", connect);
                }

                return result;
            }
            catch (SystemException ex)
            {
                // A failure also returns "", so callers cannot tell an error from a customer
                // without a name.
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
        }
    }
}
