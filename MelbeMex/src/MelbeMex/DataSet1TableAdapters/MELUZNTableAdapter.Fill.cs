/*
 * Reads the MELUZN table into DataSet1.MELUZNDataTable and writes its changed rows back through
 * one FbDataAdapter. The adapter, the connection and the single select command are each built on
 * first use and then kept for the life of the object. Fill and GetData put that select command on
 * the adapter before each read, and the Update overloads hand rows to the adapter. Assigning
 * Connection moves every command already built onto the new connection.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex.DataSet1TableAdapters
{
    // The members of MELUZNTableAdapter that its other pieces use: connection, commands, Fill and Update.
    public partial class MELUZNTableAdapter
    {
        /// <summary>
        /// Each column is named instead of using *, and Fill matches the result columns to the
        /// typed table's columns by these names.
        /// </summary>
        private const string Select = "SELECT MZN_IDX, MZN_CUST, MZN_ST_NAROC, MZN_KOMISION, MZN_DAT_NAROC, MZN_PODBOJ, MZN_KOLEKCIJA, MZN_LES, MZN_TIP, MZN_ODPIRANJE, MZN_NORMA, MZN_SIR, MZN_VIS, MZN_DEB, MZN_KOL, MZN_MODEL, MZN_KRTACENO, MZN_LUZENJE, MZN_POVRSINSKA, MZN_LETVE, MZN_REZKANJE, MZN_ZUNPROF, MZN_KLJUCAV, MZN_KLJPOS, MZN_NASADILA, MZN_NASPOL, MZN_STEKLO, MZN_SAMOZAP, MZN_TALNOZAP, MZN_OPOMBA2, MZN_OPOMBA1, MZN_POTRDITEV, MZN_PRENOS, MZN_AB_KEY, MZN_PRICE_GEN, MZN_PRICE, MZN_DISCOUNTP, MZN_VAT, MZN_DESC, MZN_TIME, MZN_KRIZI, MZN_SIR_K, MZN_VIS_K, MZN_TEXT, MZN_CNC_PAR, MZN_SESTAVA, MZN_PROFIL, MZN_CONF FROM MELUZN";
        private FbDataAdapter _adapter;
        private FbConnection _connection;
        private FbCommand[] _commandCollection;

        public MELUZNTableAdapter()
        {
            // With this on, Fill empties the table first. With it off, the rows read are added to
            // those already there, and a row whose primary key matches an existing one is
            // refreshed instead of added.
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
                _connection = value;
                // Reading Adapter here builds the adapter if it does not exist yet, so its insert,
                // update and delete commands follow the new connection too; null entries are
                // skipped.
                foreach (FbCommand command in new[] { Adapter.InsertCommand, Adapter.UpdateCommand, Adapter.DeleteCommand })
                {
                    if (command != null)
                        command.Connection = value;
                }
                // CommandCollection may be built right here, and since _connection is already set,
                // the new select command is created on the new connection.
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
                    _commandCollection[0] = new FbCommand(Select, Connection);
                }
                return _commandCollection;
            }
        }

        public virtual int Fill(DataSet1.MELUZNDataTable dataTable)
        {
            // Set before every read so the adapter reads with this query, whatever SelectCommand
            // held before.
            Adapter.SelectCommand = CommandCollection[0];
            if (ClearBeforeFill)
                dataTable.Clear();
            // Returns the number of rows added or refreshed; a closed connection is opened for the
            // read and closed again afterwards.
            return Adapter.Fill(dataTable);
        }

        public virtual DataSet1.MELUZNDataTable GetData()
        {
            Adapter.SelectCommand = CommandCollection[0];
            DataSet1.MELUZNDataTable dataTable = new DataSet1.MELUZNDataTable();
            Adapter.Fill(dataTable);
            return dataTable;
        }

        public virtual int Update(DataSet1.MELUZNDataTable dataTable)
        {
            // Each row goes to the insert, update or delete command according to its RowState, and
            // unchanged rows are skipped. The result counts the rows written.
            return Adapter.Update(dataTable);
        }

        public virtual int Update(DataSet1 dataSet)
        {
            return Adapter.Update(dataSet, "MELUZN");
        }

        public virtual int Update(DataRow dataRow)
        {
            // The single row is wrapped in an array and takes the same adapter call as the array
            // overload.
            return Adapter.Update(new[] { dataRow });
        }

        public virtual int Update(DataRow[] dataRows)
        {
            return Adapter.Update(dataRows);
        }
    }
}
