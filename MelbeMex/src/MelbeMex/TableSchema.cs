/*
 * Reads column metadata for a table or query from the main Firebird database and stores one
 * DBfield per result column. Each column's CLR type is mapped to a simplified type and an
 * FbDbType. The schema is read once, in the constructor, and a string indexer looks columns up by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace MelbeMex
{
    public class TableSchema : List<DBfield>
    {
        /// <summary>
        /// When select is empty, a query over the whole table is built; otherwise the given query
        /// defines which columns are described.
        /// </summary>
        public TableSchema(string table, string select = "")
        {
            this.ReadShemaTable(table, select);
        }

        private void ReadShemaTable(string table, string select = "")
        {            
            if (String.IsNullOrEmpty(select))
            {
                // FIRST 1 keeps the default query small, although the SchemaOnly read below
                // fetches no rows anyway.
                select = "SELECT FIRST 1 * FROM " + table;
            }           
            DataTable schemaTable;
            using (var connection = new FbConnection(Global.DB.ConnectionString))
            {
                connection.Open();
                using (FbCommand command = new FbCommand(select, connection))
                {
                    // SchemaOnly makes the reader return only column metadata, so GetSchemaTable
                    // works even on an empty table.
                    using (FbDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        schemaTable = reader.GetSchemaTable();
                        reader.Close();

                        DBfield dBfield;
                        foreach (DataRow dr in schemaTable.Rows)
                        {
                            dBfield = new DBfield();
                            dBfield.Name = dr["ColumnName"].ToString();
                            dBfield.Size = Convert.ToInt32(dr["ColumnSize"]);
                            // Resolves the type from its full name, for example System.String,
                            // which GetType can find for core system types.
                            dBfield.Type = System.Type.GetType((dr["DataType"]).ToString());
                            dBfield.ReadOnly = Convert.ToBoolean(dr["IsReadOnly"].ToString());
                            dBfield.ColumnOrdinal = Convert.ToInt32(dr["ColumnOrdinal"].ToString());

                            // The mapping is coarse: decimal is treated as Double, short as
                            // Integer, and TimeSpan as Date, so precision and time-of-day
                            // information are not kept in SimpleType.
                            if (dBfield.Type == typeof(string))
                            {
                                dBfield.SimpleType = DBsimpleTypes.String;
                                dBfield.FbDbType = FbDbType.VarChar;
                            }
                            else if (dBfield.Type == typeof(double) || dBfield.Type == typeof(decimal))
                            {
                                dBfield.SimpleType = DBsimpleTypes.Double;
                                dBfield.FbDbType = FbDbType.Double;
                            }
                            else if (dBfield.Type == typeof(int) || dBfield.Type == typeof(short))
                            {
                                dBfield.SimpleType = DBsimpleTypes.Integer;
                                dBfield.FbDbType = FbDbType.Integer;
                            }
                            else if (dBfield.Type == typeof(long))
                            {
                                dBfield.SimpleType = DBsimpleTypes.BigInt;
                                dBfield.FbDbType = FbDbType.BigInt;
                            }
                            else if (dBfield.Type == typeof(DateTime) || dBfield.Type == typeof(TimeSpan))
                            {
                                dBfield.SimpleType = DBsimpleTypes.Date;
                                dBfield.FbDbType = FbDbType.Date;
                            }
                            else if (dBfield.Type.Name == "Byte[]")
                            {
                                dBfield.SimpleType = DBsimpleTypes.Blob;
                                dBfield.FbDbType = FbDbType.Binary;
                            }
                            else
                            {
                                // An unmapped type only triggers a message; the field is still
                                // added with the default SimpleType and FbDbType.
                                MessageBox.Show("Type not defined: " + dBfield.Type.Name);
                            }
                            this.Add(dBfield);
                        }
                    }
                }
                connection.Dispose();
            }
        }

        /// <summary>
        /// Case-sensitive lookup that returns the first column with that exact name. When nothing
        /// matches, it returns a new empty DBfield whose Name is null instead of throwing, so
        /// callers should check Name. The inherited int indexer still works by position.
        /// </summary>
        public DBfield this[string name]
        {
            get
            {
                var q = this.Where(f => f.Name == name).FirstOrDefault();
                if (q != null)
                {
                    return q;
                }
                return new DBfield();
            }
        }
    }

    /// <summary>
    /// Plain metadata record filled by TableSchema; it has no behavior of its own.
    /// </summary>
    public class DBfield
    {
        public string Name;
        public DBsimpleTypes SimpleType;
        public Type Type;               //System.Type
        public int Size;
        public bool ReadOnly;
        public FbDbType FbDbType;
        /// <summary>
        /// Zero-based position of the column in the result set, as reported by the schema table.
        /// </summary>
        public int ColumnOrdinal;
    }
}
