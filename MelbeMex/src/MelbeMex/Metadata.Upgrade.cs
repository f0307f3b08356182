using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace MelbeMex
{
    public static partial class Metadata
    {
        /// <summary>
        /// Brings the database up to CurrentDBver. The schema of the current version is the script
        /// setup/MelbeMex.sql (embedded in the assembly): the domains, generators, tables and fields
        /// it names that the database lacks are created, then COMPANY.COMP_DB_VER is set to
        /// CurrentDBver. A database at the current version is left as it is.
        /// </summary>
        public static void ExecuteUpgrade()
        {
            int dbVer = COMPANY.GetDbVer(Global.DB.ConnectionString);
            if (dbVer >= CurrentDBver)
                return;

            string script;
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("MelbeMex.Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
                script = reader.ReadToEnd();
            // Triggers and the first data rows follow the SET TERM line; they belong to a new database.
            int end = script.IndexOf("SET TERM");
            if (end >= 0)
                script = script.Substring(0, end);
            script = Regex.Replace(script, @"--[^\n]*", "");

            foreach (string part in script.Split(';'))
            {
                string statement = part.Trim();
                Match m;
                if ((m = Regex.Match(statement, @"^CREATE DOMAIN (\w+) AS ([^;]+?)(?: CHARACTER SET \w+ COLLATE \w+)?$", RegexOptions.Singleline)).Success)
                {
                    if (!DomainExist(m.Groups[1].Value))
                        SqlFunc.ExecuteCmdSql(statement);
                }
                else if ((m = Regex.Match(statement, @"^CREATE GENERATOR (\S+)$")).Success)
                {
                    if (!GeneratorExist(m.Groups[1].Value))
                        SqlFunc.ExecuteCmdSql(statement);
                }
                else if ((m = Regex.Match(statement, @"^CREATE (?:GLOBAL TEMPORARY )?TABLE (\w+) \((.*)\)(?: ON COMMIT DELETE ROWS)?$", RegexOptions.Singleline)).Success)
                {
                    string table = m.Groups[1].Value;
                    if (!TableExist(table))
                    {
                        SqlFunc.ExecuteCmdSql(statement);
                        continue;
                    }
                    foreach (string line in m.Groups[2].Value.Split('\n'))
                    {
                        Match field = Regex.Match(line.Trim().TrimEnd(','), @"^(\w+) (.+)$");
                        // A field added to a table that has rows cannot be NOT NULL.
                        if (field.Success && field.Groups[1].Value != "CONSTRAINT")
                            AddField(table, field.Groups[1].Value, field.Groups[2].Value.Replace(" NOT NULL", ""));
                    }
                }
            }
            UpdateDatabaseVersion(CurrentDBver - 1);
        }
    }
}
