/*
 * Reads the ORELEMENTS table into DataSet1.ORELEMENTSDataTable, either whole or for one order key,
 * and writes changed rows back through one FbDataAdapter. Two select commands share the same
 * column list: index 0 reads every row, and index 1 adds a key filter and a sort. Each read method
 * puts its command on the adapter's SelectCommand before filling, so the last read decides which
 * query the adapter holds. The adapter, the connection and the commands are built lazily and kept,
 * and assigning Connection repoints all of them.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex.DataSet1TableAdapters
{
    // The members of ORELEMENTSTableAdapter that its other pieces use: connection, commands, Fill and Update.
    public partial class ORELEMENTSTableAdapter
    {
        /// <summary>
        /// The filtered query in CommandCollection appends its WHERE clause to this same text, so
        /// both reads return identical columns in the same order.
        /// </summary>
        private const string Select = "SELECT OE_OR_KEY, OE_EL_ID, OE_POS_KEY, OE_EL_NR, OE_EL_KEY, OE_EL_DESC, OE_EL_DESC2, OE_QTY, OE_LEN, OE_WID, OE_THK, OE_MAT1_KEY, OE_MAT2_KEY, OE_MAT1_QTY, OE_MAT2_QTY, OE_MAT1_THK, OE_MAT2_THK, OE_EF_MAT, OE_EF_THK, OE_EF_RIB, OE_EF_LENP, OE_EF_BA, OE_EB_MAT, OE_EB_THK, OE_EB_RIB, OE_EB_LENP, OE_EB_BA, OE_EL_MAT, OE_EL_THK, OE_EL_RIB, OE_EL_LENP, OE_EL_BA, OE_ER_MAT, OE_ER_THK, OE_ER_RIB, OE_ER_LENP, OE_ER_BA, OE_SUR_F, OE_SUR_B, OE_VAR_F, OE_VAR_B, OE_SUR_F2, OE_SUR_B2, OE_USE_SF, OE_USE_SB, OE_CORNER1, OE_CORNER2, OE_CORNER3, OE_CORNER4, OE_SURFACE, OE_SUR_RAD, OE_TEXTURE, OE_COR_OD_LL, OE_COR_OD_LR, OE_COR_OD_WF, OE_COR_OD_WB, OE_COR_OD_T, OE_CNC, OE_OVER_QTY, OE_PIC, OE_CNC_PROG, OE_CNC_PROG2, OE_CNC_PROG3, OE_CNC_PROG4, OE_PLAN, OE_REMARK, OE_REMARK2, OE_REMARK3, OE_BOX, OE_BOX2, OE_DIFF_FAC, OE_EF_ET, OE_EB_ET, OE_EL_ET, OE_ER_ET, OE_SAW, OE_MC3D, OE_PRODUCTION_TYPE, OE_MUL_WITH_POSQTY, OE_CNC_FIELD, OE_CNC_FIELD2, OE_BLOK_ELEM_ID, OE_CNCLIST, OE_BLOK_ID, OE_MON_OD_LL, OE_MON_OD_LR, OE_MON_OD_WF, OE_MON_OD_WB, OE_AUTO_OD_LL, OE_AUTO_OD_LR, OE_AUTO_OD_WF, OE_AUTO_OD_WB, OE_EL_KEY2, OE_EF_CNC, OE_EB_CNC, OE_EL_CNC, OE_ER_CNC, OE_KS, OE_DIRLINE, OE_CHANGESIDES, OE_TREE_INFO, OE_TREE_NAME, OE_EL_TYPE, OE_DEF_TEXTURE, OE_EF_CNC_PROG, OE_EB_CNC_PROG, OE_EL_CNC_PROG, OE_ER_CNC_PROG, OE_PIC_FILE, OE_PIC_FILE2, OE_IDX, OE_TREE_REF, OE_SUR_OVERDIM FROM ORELEMENTS";
        private FbDataAdapter _adapter;
        private FbConnection _connection;
        private FbCommand[] _commandCollection;

        public ORELEMENTSTableAdapter()
        {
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
                    _commandCollection = new FbCommand[2];
                    _commandCollection[0] = new FbCommand(Select, Connection);
                    // Rows arrive sorted by OE_EL_ID; when ClearBeforeFill is on, the freshly
                    // emptied table keeps them in that order.
                    _commandCollection[1] = new FbCommand(Select + " WHERE OE_OR_KEY = @OE_OR_KEY ORDER BY OE_EL_ID", Connection);
                    // This is the command's only parameter, declared as VarChar of size 20, which
                    // is why FillOrderKey can set it as Parameters[0].
                    _commandCollection[1].Parameters.Add(new FbParameter("@OE_OR_KEY", FbDbType.VarChar, 20));
                }
                return _commandCollection;
            }
        }

        public virtual int Fill(DataSet1.ORELEMENTSDataTable dataTable)
        {
            // Index 0 is the unfiltered query, so this replaces any filtered command that
            // FillOrderKey left on the adapter.
            Adapter.SelectCommand = CommandCollection[0];
            if (ClearBeforeFill)
                dataTable.Clear();
            // Returns the number of rows added or refreshed; a closed connection is opened for the
            // read and closed again.
            return Adapter.Fill(dataTable);
        }

        public virtual DataSet1.ORELEMENTSDataTable GetData()
        {
            Adapter.SelectCommand = CommandCollection[0];
            DataSet1.ORELEMENTSDataTable dataTable = new DataSet1.ORELEMENTSDataTable();
            Adapter.Fill(dataTable);
            return dataTable;
        }

        public virtual int FillOrderKey(DataSet1.ORELEMENTSDataTable dataTable, string OE_OR_KEY)
        {
            Adapter.SelectCommand = CommandCollection[1];
            // A null key is sent as DBNull. Because OE_OR_KEY = NULL is never true in SQL, that
            // read returns no rows, and with ClearBeforeFill on the table ends up empty.
            Adapter.SelectCommand.Parameters[0].Value = (object)OE_OR_KEY ?? DBNull.Value;
            if (ClearBeforeFill)
                dataTable.Clear();
            return Adapter.Fill(dataTable);
        }

        public virtual int Update(DataSet1.ORELEMENTSDataTable dataTable)
        {
            return Adapter.Update(dataTable);
        }

        public virtual int Update(DataSet1 dataSet)
        {
            // Only the table named ORELEMENTS in the data set is written.
            return Adapter.Update(dataSet, "ORELEMENTS");
        }

        public virtual int Update(DataRow dataRow)
        {
            // The single row is wrapped in an array and goes through the same adapter call as the
            // array overload, which is the overload TableAdapterManager calls.
            return Adapter.Update(new[] { dataRow });
        }

        public virtual int Update(DataRow[] dataRows)
        {
            return Adapter.Update(dataRows);
        }
    }
}
