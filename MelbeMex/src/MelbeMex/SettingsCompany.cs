 /*
  * Reads the company currency from the Firebird database once, at construction, into CompCurrency,
  * using the connection string from Global.DB.
  */
 using System;
 using FirebirdSql.Data.FirebirdClient;


namespace MelbeMex
{
    public class SettingsCompany
    {
        #region
        public string CompCurrency { get; set; }
        #endregion
        #region
        public SettingsCompany()
        {
            ReadSettingsCompany();
        }
        #endregion

        #region
        private void ReadSettingsCompany() //чтение настроек компаний из базы
        {

            try
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();
                    using (FbCommand myCommand = new FbCommand("SELECT COMP_CURRENCY FROM COMPANY", connect))
                    {
                        using (FbDataReader reader = myCommand.ExecuteReader())
                        {
                            // Only the first row is used; with no rows, CompCurrency stays null.
                            if (reader.Read())
                            {
                                // A database NULL becomes an empty string here, not null.
                                CompCurrency = reader["COMP_CURRENCY"].ToString();

                            }
                            reader.Close();
                        }
                    }
                    connect.Dispose();
                }
            }
            catch (SystemException error)
            {
                // The error is shown to the user and not rethrown, so construction still succeeds
                // with CompCurrency unset.
                MessageBoxes.ShowErrorException(error);

            }
        }
        #endregion
    }
}
