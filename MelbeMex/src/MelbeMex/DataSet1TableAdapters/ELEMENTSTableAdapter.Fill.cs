/*
 * Reads and writes the ELEMENTS table of a Firebird database through one FbDataAdapter that is
 * built on first use. The connection is created lazily from the application's ConnectionString
 * setting, and the single SELECT command is built over that same connection. Fill and GetData
 * point the adapter's SelectCommand at that command before each read. The Update overloads hand
 * changed rows to the adapter, which runs its insert, update or delete command for each one.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex.DataSet1TableAdapters
{
    // The members of ELEMENTSTableAdapter that its other pieces use: connection, commands, Fill and Update.
    public partial class ELEMENTSTableAdapter
    {
        /// <summary>
        /// The column order here sets the order of the result columns; EL_CNC_PROG1 comes near the
        /// end rather than beside EL_CNC_PROG2.
        /// </summary>
        private const string Select = "SELECT EL_KEY, EL_KEY2, EL_DESC, EL_DESC2, EL_DESCS, EL_ART1, EL_ART2, EL_ART3, EL_ART4, EL_ART5, EL_MAT1_KEY, EL_MAT2_KEY, EL_MAT1_QTY, EL_MAT2_QTY, EL_MAT1_THK, EL_MAT2_THK, EL_EF_MAT, EL_EF_THK, EL_EF_RIB, EL_EF_LENP, EL_EF_BA, EL_EB_MAT, EL_EB_THK, EL_EB_RIB, EL_EB_LENP, EL_EB_BA, EL_EL_MAT, EL_EL_THK, EL_EL_RIB, EL_EL_LENP, EL_EL_BA, EL_ER_MAT, EL_ER_THK, EL_ER_RIB, EL_ER_LENP, EL_ER_BA, EL_SUR_F, EL_SUR_B, EL_VAR_F, EL_VAR_B, EL_CORNER1, EL_CORNER2, EL_CORNER3, EL_CORNER4, EL_SURFACE, EL_SUR_RAD, EL_TEXTURE, EL_GROUP, EL_LAYER, EL_COR_OD_LL, EL_COR_OD_WF, EL_COR_OD_T, EL_MAT_OD, EL_CNC, EL_OVER_QTY, EL_CNC_PROG2, EL_PIC, EL_PLAN, EL_REMARK, EL_REMARK2, EL_BOX, EL_BOX2, EL_MEMO, EL_DIFF_FAC, EL_EF_ET, EL_EB_ET, EL_EL_ET, EL_ER_ET, EL_NR, EL_REMARK3, EL_CNC_PROG3, EL_CNC_PROG4, EL_COR_OD_LR, EL_COR_OD_WB, EL_SUR_F2, EL_SUR_B2, EL_USE_SF, EL_USE_SB, EL_SAW, EL_COLOUR, EL_LIN_WID, EL_PRODUCTION_TYPE, EL_ID, EL_MON_OD_LL, EL_MON_OD_LR, EL_MON_OD_WF, EL_MON_OD_WB, EL_EF_CNC, EL_EB_CNC, EL_EL_CNC, EL_ER_CNC, EL_MAC, EL_CUSTOM01, EL_CUSTOM02, EL_CUSTOM03, EL_CUSTOM04, EL_CUSTOM05, EL_CUSTOM06, EL_CUSTOM07, EL_CUSTOM08, EL_CUSTOM09, EL_CUSTOM10, EL_MUL_WITH_POS_QTY, EL_DIRLINE, EL_CHANGESIDES, EL_DEF_TEXTURE, EL_BLOK_ELEM_ID, EL_BLOK_ID, EL_PIC_FILE, EL_PIC_FILE2, EL_CNC_PROG1, EL_SUR_OVERDIM FROM ELEMENTS";
        private FbDataAdapter _adapter;
        private FbConnection _connection;
        private FbCommand[] _commandCollection;

        public ELEMENTSTableAdapter()
        {
            // Defaults to true, so Fill replaces the table's rows instead of adding to them.
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        protected internal FbDataAdapter Adapter
        {
            get
            {
                // InitAdapter runs only on the first read, and it is expected to assign _adapter.
                if (_adapter == null)
                    InitAdapter();
                return _adapter;
            }
        }

        internal FbConnection Connection
        {
            get
            {
                // The connection is created but not opened; Fill and Update open a closed
                // connection and close it again afterwards.
                if (_connection == null)
                    _connection = new FbConnection(MelbeMex.Properties.Settings.Default.ConnectionString);
                return _connection;
            }
            set
            {
                _connection = value;
                // Reading Adapter here builds the adapter first if needed; any command it has not
                // set is skipped.
                foreach (FbCommand command in new[] { Adapter.InsertCommand, Adapter.UpdateCommand, Adapter.DeleteCommand })
                {
                    if (command != null)
                        command.Connection = value;
                }
                // The field is assigned first, so a command list built lazily at this point
                // already gets the new connection.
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

        public virtual int Fill(DataSet1.ELEMENTSDataTable dataTable)
        {
            // SelectCommand is reassigned on every call, so a SelectCommand set elsewhere is
            // replaced before the read.
            Adapter.SelectCommand = CommandCollection[0];
            // With false, the loaded rows are merged in: matching rows are refreshed when the
            // table has a primary key, and appended when it has none.
            if (ClearBeforeFill)
                dataTable.Clear();
            return Adapter.Fill(dataTable);
        }

        public virtual DataSet1.ELEMENTSDataTable GetData()
        {
            Adapter.SelectCommand = CommandCollection[0];
            // GetData always fills a new table, so ClearBeforeFill has no effect here.
            DataSet1.ELEMENTSDataTable dataTable = new DataSet1.ELEMENTSDataTable();
            Adapter.Fill(dataTable);
            return dataTable;
        }

        public virtual int Update(DataSet1.ELEMENTSDataTable dataTable)
        {
            // Returns the number of rows affected; unchanged rows send no command.
            return Adapter.Update(dataTable);
        }

        public virtual int Update(DataSet1 dataSet)
        {
            // Only the DataSet's table named ELEMENTS is saved.
            return Adapter.Update(dataSet, "ELEMENTS");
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
