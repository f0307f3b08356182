using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Settings of the data manager (FormManager), kept in SettingsManager.xml: the remote
    /// database it copies to and from, and the FTP address.
    /// </summary>
    public class SettingsManager
    {
        public string DataSource { get; set; } = "localhost";
        public string Database { get; set; } = string.Empty;
        public string Port { get; set; } = "3050";
        public string Ftp { get; set; } = string.Empty;
        public FbServerType ServerType { get; set; } = FbServerType.Default;
    }
}
