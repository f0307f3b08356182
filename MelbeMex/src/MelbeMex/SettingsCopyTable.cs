/*
 * Holds the connection settings for a Firebird source and a SQL database. The constructor defaults
 * Firebird to embedded mode on localhost, with port "3050" kept as a string. The Firebird database
 * name and all SQL properties stay null until they are set.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public class SettingsCopyTable
    {
        public SettingsCopyTable()
            : base()
        {
            ServerTypeFirebird = FbServerType.Embedded;
            DataSourceFirebird = "localhost";
            PortFirebird = "3050";
        }

        public string DataSourceFirebird { get; set; }
        public string DatabaseFirebird { get; set; }
        public string PortFirebird { get; set; }
        public FbServerType ServerTypeFirebird { get; set; }

        public string DataSourceSQL { get; set; }
        public string DatabaseSQL { get; set; }
        public string UserNameSQL { get; set; }
        public string PasswordSQL { get; set; }
    }
}
