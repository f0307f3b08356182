/*
 * Reads every MATKEY row into a typed table and writes changes back through a Firebird data
 * adapter. The connection, the single select command and the adapter are each created on first
 * use. The connection comes from the ConnectionString setting unless one is assigned, and
 * assigning one passes it on to the adapter's change commands and to the select command. Fill and
 * GetData point the adapter at that select command before each read, while the Update overloads
 * use the adapter's change commands according to each row's state.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex.DataSet1TableAdapters
{
    // The members of MATKEYTableAdapter that its other pieces use: connection, commands, Fill and Update.
    public partial class MATKEYTableAdapter
    {
        /// <summary>
        /// After key, length and thickness, the columns run in quantity, material and order groups
        /// for entries 1 to 40. MK_ORD28 comes last, the same place the value-based Update method
        /// gives it.
        /// </summary>
        private const string Select = "SELECT MK_MAT_KEY, MK_LEN, MK_THK, MK_QTY01, MK_MAT01, MK_ORD01, MK_QTY02, MK_MAT02, MK_ORD02, MK_QTY03, MK_MAT03, MK_ORD03, MK_QTY04, MK_MAT04, MK_ORD04, MK_QTY05, MK_MAT05, MK_ORD05, MK_QTY06, MK_MAT06, MK_ORD06, MK_QTY07, MK_MAT07, MK_ORD07, MK_QTY08, MK_MAT08, MK_ORD08, MK_QTY09, MK_MAT09, MK_ORD09, MK_QTY10, MK_MAT10, MK_ORD10, MK_QTY11, MK_MAT11, MK_ORD11, MK_QTY12, MK_MAT12, MK_ORD12, MK_QTY13, MK_MAT13, MK_ORD13, MK_QTY14, MK_MAT14, MK_ORD14, MK_QTY15, MK_MAT15, MK_ORD15, MK_QTY16, MK_MAT16, MK_ORD16, MK_QTY17, MK_MAT17, MK_ORD17, MK_QTY18, MK_MAT18, MK_ORD18, MK_QTY19, MK_MAT19, MK_ORD19, MK_QTY20, MK_MAT20, MK_ORD20, MK_QTY21, MK_MAT21, MK_ORD21, MK_QTY22, MK_MAT22, MK_ORD22, MK_QTY23, MK_MAT23, MK_ORD23, MK_QTY24, MK_MAT24, MK_ORD24, MK_QTY25, MK_MAT25, MK_ORD25, MK_QTY26, MK_MAT26, MK_ORD26, MK_QTY27, MK_MAT27, MK_ORD27, MK_QTY28, MK_MAT28, MK_QTY29, MK_MAT29, MK_ORD29, MK_QTY30, MK_MAT30, MK_ORD30, MK_QTY31, MK_MAT31, MK_ORD31, MK_QTY32, MK_MAT32, MK_ORD32, MK_QTY33, MK_MAT33, MK_ORD33, MK_QTY34, MK_MAT34, MK_ORD34, MK_QTY35, MK_MAT35, MK_ORD35, MK_QTY36, MK_MAT36, MK_ORD36, MK_QTY37, MK_MAT37, MK_ORD37, MK_QTY38, MK_MAT38, MK_ORD38, MK_QTY39, MK_MAT39, MK_ORD39, MK_QTY40, MK_MAT40, MK_ORD40, MK_ORD28 FROM MATKEY";
        private FbDataAdapter _adapter;
        private FbConnection _connection;
        private FbCommand[] _commandCollection;

        public MATKEYTableAdapter()
        {
            // With true, each Fill empties the table first. With false, Fill adds rows to, or
            // refreshes rows in, what the table already holds.
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        protected internal FbDataAdapter Adapter
        {
            get
            {
                if (_adapter == null)
                    InitAdapter();
                return _adapter;
            }
        }

        internal FbConnection Connection
        {
            get
            {
                if (_connection == null)
                    _connection = new FbConnection(MelbeMex.Properties.Settings.Default.ConnectionString);
                return _connection;
            }
            set
            {
                // Stored before the loops, so a select command first created inside the second
                // loop is already built on the new connection.
                _connection = value;
                foreach (FbCommand command in new[] { Adapter.InsertCommand, Adapter.UpdateCommand, Adapter.DeleteCommand })
                {
                    if (command != null)
                        command.Connection = value;
                }
                foreach (FbCommand command in CommandCollection)
                    command.Connection = value;
            }
        }

        protected FbCommand[] CommandCollection
        {
            get
            {
                if (_commandCollection == null)
                {
                    _commandCollection = new FbCommand[1];
                    // Built once. A later connection change reaches it only through the Connection
                    // setter.
                    _commandCollection[0] = new FbCommand(Select, Connection);
                }
                return _commandCollection;
            }
        }

        public virtual int Fill(DataSet1.MATKEYDataTable dataTable)
        {
            Adapter.SelectCommand = CommandCollection[0];
            if (ClearBeforeFill)
                dataTable.Clear();
            // Returns the number of rows added to or refreshed in the table.
            return Adapter.Fill(dataTable);
        }

        public virtual DataSet1.MATKEYDataTable GetData()
        {
            Adapter.SelectCommand = CommandCollection[0];
            DataSet1.MATKEYDataTable dataTable = new DataSet1.MATKEYDataTable();
            // The table is new, so ClearBeforeFill does not matter here.
            Adapter.Fill(dataTable);
            return dataTable;
        }

        public virtual int Update(DataSet1.MATKEYDataTable dataTable)
        {
            return Adapter.Update(dataTable);
        }

        public virtual int Update(DataSet1 dataSet)
        {
            // The name MATKEY picks the table within the data set through the adapter's table
            // mappings.
            return Adapter.Update(dataSet, "MATKEY");
        }

        public virtual int Update(DataRow dataRow)
        {
            return Adapter.Update(new[] { dataRow });
        }

        public virtual int Update(DataRow[] dataRows)
        {
            return Adapter.Update(dataRows);
        }
    }
}
