namespace MelbeMex.Properties
{
    /// <summary>
    /// The settings the table adapters read: the connection string of the program's database
    /// (Global.DB, from MTconn.xml).
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string ConnectionString
        {
            get { return Global.DB.ConnectionString; }
        }
    }
}
