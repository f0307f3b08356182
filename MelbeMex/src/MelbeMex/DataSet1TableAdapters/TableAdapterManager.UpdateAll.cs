/*
 * Writes every changed row of a DataSet1 back to the database by calling, table by table, the
 * adapter assigned for that table. Each table has one adapter field with a matching property, and
 * a field left null takes that table out of UpdateAll. UpdateAll runs the insert and update passes
 * in the order chosen by UpdateOrder, then the delete pass, and hands the same row lists from one
 * pass to the next. Rows recorded as added are kept out of the update pass, and rows written as
 * updates are passed on to the delete pass. The counts reported by each pass are summed.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MelbeMex.DataSet1TableAdapters
{
    public partial class TableAdapterManager
    {
        private IDbConnection _connection;
        /// <summary>
        /// One field per DataSet1 table, each holding the adapter that writes it. None is created
        /// here, so every table UpdateAll should write needs its adapter assigned through the
        /// matching property.
        /// </summary>
        private ORDERSTableAdapter _oRDERSTableAdapter;
        private ORPOSITIONSTableAdapter _oRPOSITIONSTableAdapter;
        private CUSTOMERSTableAdapter _cUSTOMERSTableAdapter;
        private EXPORTSTableAdapter _eXPORTSTableAdapter;
        private TICOTERMINALSTableAdapter _tICOTERMINALSTableAdapter;
        private PROJECTSTableAdapter _pROJECTSTableAdapter;
        private ORELEMENTSTableAdapter _oRELEMENTSTableAdapter;
        private SUPPLIERSTableAdapter _sUPPLIERSTableAdapter;
        private OPTIMIZER_LAYOUTSTableAdapter _oPTIMIZER_LAYOUTSTableAdapter;
        private WORKERSTableAdapter _wORKERSTableAdapter;
        private ELEMENTSTableAdapter _eLEMENTSTableAdapter;
        private MATERIALSTableAdapter _mATERIALSTableAdapter;
        private OPTIMIZER_PARTSTableAdapter _oPTIMIZER_PARTSTableAdapter;
        private ORPOSACTTableAdapter _oRPOSACTTableAdapter;
        private TEXTURESTableAdapter _tEXTURESTableAdapter;
        private TIMESTableAdapter _tIMESTableAdapter;
        private TIMESELEMENTSTableAdapter _tIMESELEMENTSTableAdapter;
        private SCHEDULESTableAdapter _sCHEDULESTableAdapter;
        private LISTELEMENTSTableAdapter _lISTELEMENTSTableAdapter;
        private MATACTTableAdapter _mATACTTableAdapter;
        private ELEMACTTableAdapter _eLEMACTTableAdapter;
        private MATKTMKM3TableAdapter _mATKTMKM3TableAdapter;
        private ORACTIVITIESTableAdapter _oRACTIVITIESTableAdapter;
        private ORELEMEXTRAMATTableAdapter _oRELEMEXTRAMATTableAdapter;
        private HOLIDAYSTableAdapter _hOLIDAYSTableAdapter;
        private MATERIALSUBSTTableAdapter _mATERIALSUBSTTableAdapter;
        private ELEMENTSUBSTTableAdapter _eLEMENTSUBSTTableAdapter;
        private ACTARTTableAdapter _aCTARTTableAdapter;
        private ACTTYPETableAdapter _aCTTYPETableAdapter;
        private MATERIALSINTLTableAdapter _mATERIALSINTLTableAdapter;
        private ORELEMACTTableAdapter _oRELEMACTTableAdapter;
        private ROOMMATRIXTableAdapter _rOOMMATRIXTableAdapter;
        private IMAGESTableAdapter _iMAGESTableAdapter;
        private ROUTERSGROUPSTableAdapter _rOUTERSGROUPSTableAdapter;
        private LISTACTIVITIESTableAdapter _lISTACTIVITIESTableAdapter;
        private SUPPCONTACTSTableAdapter _sUPPCONTACTSTableAdapter;
        private EXPORT_ITEMSTableAdapter _eXPORT_ITEMSTableAdapter;
        private LISTSTableAdapter _lISTSTableAdapter;
        private ROOMSTableAdapter _rOOMSTableAdapter;
        private COMPANYTableAdapter _cOMPANYTableAdapter;
        private ADRESSTableAdapter _aDRESSTableAdapter;
        private ADVINVOICESTableAdapter _aDVINVOICESTableAdapter;
        private COSTSTableAdapter _cOSTSTableAdapter;
        private COUNTRYCODESTableAdapter _cOUNTRYCODESTableAdapter;
        private CRITERIATableAdapter _cRITERIATableAdapter;
        private CURRENCYTableAdapter _cURRENCYTableAdapter;
        private ELEMARTTableAdapter _eLEMARTTableAdapter;
        private ELEMEXTRAMATTableAdapter _eLEMEXTRAMATTableAdapter;
        private MATARTTableAdapter _mATARTTableAdapter;
        private MATCONTITableAdapter _mATCONTITableAdapter;
        private POSTNUMBERSTableAdapter _pOSTNUMBERSTableAdapter;
        private UNITSTableAdapter _uNITSTableAdapter;
        private CUSTCONTACTSTableAdapter _cUSTCONTACTSTableAdapter;
        private ORPOSMATTableAdapter _oRPOSMATTableAdapter;
        private WORKERSSCHEDULESTableAdapter _wORKERSSCHEDULESTableAdapter;
        private WORKGROUPTableAdapter _wORKGROUPTableAdapter;
        private DRILLTYPETableAdapter _dRILLTYPETableAdapter;
        private MATHOLESTableAdapter _mATHOLESTableAdapter;
        private MATKEYTableAdapter _mATKEYTableAdapter;
        private LOGINTableAdapter _lOGINTableAdapter;
        private MELUDNTableAdapter _mELUDNTableAdapter;
        private MELUSIFRANTTableAdapter _mELUSIFRANTTableAdapter;
        private MELUZNTableAdapter _mELUZNTableAdapter;
        private ORMATERIALSTableAdapter _oRMATERIALSTableAdapter;
        private MELUODPREMA2TableAdapter _mELUODPREMA2TableAdapter;
        private MATSUPPTableAdapter _mATSUPPTableAdapter;
        private TICOACTTableAdapter _tICOACTTableAdapter;
        private ACTIVITIESTableAdapter _aCTIVITIESTableAdapter;
        private ORELEMCNCTableAdapter _oRELEMCNCTableAdapter;
        private ELEMCNCTableAdapter _eLEMCNCTableAdapter;
        private ORDERSDETTableAdapter _oRDERSDETTableAdapter;
        private SCHDETAILTableAdapter _sCHDETAILTableAdapter;
        private USERPARAMETERSTableAdapter _uSERPARAMETERSTableAdapter;
        private MELUABTableAdapter _mELUABTableAdapter;
        private MELUCENETableAdapter _mELUCENETableAdapter;
        /// <summary>
        /// Plain get and set with no check: assigning null is allowed and makes UpdateUpdatedRows
        /// skip that table.
        /// </summary>
        public ORDERSTableAdapter ORDERSTableAdapter { get { return _oRDERSTableAdapter; } set { _oRDERSTableAdapter = value; } }
        public ORPOSITIONSTableAdapter ORPOSITIONSTableAdapter { get { return _oRPOSITIONSTableAdapter; } set { _oRPOSITIONSTableAdapter = value; } }
        public CUSTOMERSTableAdapter CUSTOMERSTableAdapter { get { return _cUSTOMERSTableAdapter; } set { _cUSTOMERSTableAdapter = value; } }
        public EXPORTSTableAdapter EXPORTSTableAdapter { get { return _eXPORTSTableAdapter; } set { _eXPORTSTableAdapter = value; } }
        public TICOTERMINALSTableAdapter TICOTERMINALSTableAdapter { get { return _tICOTERMINALSTableAdapter; } set { _tICOTERMINALSTableAdapter = value; } }
        public PROJECTSTableAdapter PROJECTSTableAdapter { get { return _pROJECTSTableAdapter; } set { _pROJECTSTableAdapter = value; } }
        /// <summary>
        /// ORELEMENTSTableAdapter also has a FillOrderKey read, but UpdateAll uses only its
        /// Update(DataRow[]) overload.
        /// </summary>
        public ORELEMENTSTableAdapter ORELEMENTSTableAdapter { get { return _oRELEMENTSTableAdapter; } set { _oRELEMENTSTableAdapter = value; } }
        public SUPPLIERSTableAdapter SUPPLIERSTableAdapter { get { return _sUPPLIERSTableAdapter; } set { _sUPPLIERSTableAdapter = value; } }
        public OPTIMIZER_LAYOUTSTableAdapter OPTIMIZER_LAYOUTSTableAdapter { get { return _oPTIMIZER_LAYOUTSTableAdapter; } set { _oPTIMIZER_LAYOUTSTableAdapter = value; } }
        public WORKERSTableAdapter WORKERSTableAdapter { get { return _wORKERSTableAdapter; } set { _wORKERSTableAdapter = value; } }
        public ELEMENTSTableAdapter ELEMENTSTableAdapter { get { return _eLEMENTSTableAdapter; } set { _eLEMENTSTableAdapter = value; } }
        public MATERIALSTableAdapter MATERIALSTableAdapter { get { return _mATERIALSTableAdapter; } set { _mATERIALSTableAdapter = value; } }
        public OPTIMIZER_PARTSTableAdapter OPTIMIZER_PARTSTableAdapter { get { return _oPTIMIZER_PARTSTableAdapter; } set { _oPTIMIZER_PARTSTableAdapter = value; } }
        public ORPOSACTTableAdapter ORPOSACTTableAdapter { get { return _oRPOSACTTableAdapter; } set { _oRPOSACTTableAdapter = value; } }
        public TEXTURESTableAdapter TEXTURESTableAdapter { get { return _tEXTURESTableAdapter; } set { _tEXTURESTableAdapter = value; } }
        public TIMESTableAdapter TIMESTableAdapter { get { return _tIMESTableAdapter; } set { _tIMESTableAdapter = value; } }
        public TIMESELEMENTSTableAdapter TIMESELEMENTSTableAdapter { get { return _tIMESELEMENTSTableAdapter; } set { _tIMESELEMENTSTableAdapter = value; } }
        public SCHEDULESTableAdapter SCHEDULESTableAdapter { get { return _sCHEDULESTableAdapter; } set { _sCHEDULESTableAdapter = value; } }
        public LISTELEMENTSTableAdapter LISTELEMENTSTableAdapter { get { return _lISTELEMENTSTableAdapter; } set { _lISTELEMENTSTableAdapter = value; } }
        public MATACTTableAdapter MATACTTableAdapter { get { return _mATACTTableAdapter; } set { _mATACTTableAdapter = value; } }
        public ELEMACTTableAdapter ELEMACTTableAdapter { get { return _eLEMACTTableAdapter; } set { _eLEMACTTableAdapter = value; } }
        public MATKTMKM3TableAdapter MATKTMKM3TableAdapter { get { return _mATKTMKM3TableAdapter; } set { _mATKTMKM3TableAdapter = value; } }
        public ORACTIVITIESTableAdapter ORACTIVITIESTableAdapter { get { return _oRACTIVITIESTableAdapter; } set { _oRACTIVITIESTableAdapter = value; } }
        public ORELEMEXTRAMATTableAdapter ORELEMEXTRAMATTableAdapter { get { return _oRELEMEXTRAMATTableAdapter; } set { _oRELEMEXTRAMATTableAdapter = value; } }
        public HOLIDAYSTableAdapter HOLIDAYSTableAdapter { get { return _hOLIDAYSTableAdapter; } set { _hOLIDAYSTableAdapter = value; } }
        public MATERIALSUBSTTableAdapter MATERIALSUBSTTableAdapter { get { return _mATERIALSUBSTTableAdapter; } set { _mATERIALSUBSTTableAdapter = value; } }
        public ELEMENTSUBSTTableAdapter ELEMENTSUBSTTableAdapter { get { return _eLEMENTSUBSTTableAdapter; } set { _eLEMENTSUBSTTableAdapter = value; } }
        public ACTARTTableAdapter ACTARTTableAdapter { get { return _aCTARTTableAdapter; } set { _aCTARTTableAdapter = value; } }
        public ACTTYPETableAdapter ACTTYPETableAdapter { get { return _aCTTYPETableAdapter; } set { _aCTTYPETableAdapter = value; } }
        public MATERIALSINTLTableAdapter MATERIALSINTLTableAdapter { get { return _mATERIALSINTLTableAdapter; } set { _mATERIALSINTLTableAdapter = value; } }
        public ORELEMACTTableAdapter ORELEMACTTableAdapter { get { return _oRELEMACTTableAdapter; } set { _oRELEMACTTableAdapter = value; } }
        public ROOMMATRIXTableAdapter ROOMMATRIXTableAdapter { get { return _rOOMMATRIXTableAdapter; } set { _rOOMMATRIXTableAdapter = value; } }
        public IMAGESTableAdapter IMAGESTableAdapter { get { return _iMAGESTableAdapter; } set { _iMAGESTableAdapter = value; } }
        public ROUTERSGROUPSTableAdapter ROUTERSGROUPSTableAdapter { get { return _rOUTERSGROUPSTableAdapter; } set { _rOUTERSGROUPSTableAdapter = value; } }
        public LISTACTIVITIESTableAdapter LISTACTIVITIESTableAdapter { get { return _lISTACTIVITIESTableAdapter; } set { _lISTACTIVITIESTableAdapter = value; } }
        public SUPPCONTACTSTableAdapter SUPPCONTACTSTableAdapter { get { return _sUPPCONTACTSTableAdapter; } set { _sUPPCONTACTSTableAdapter = value; } }
        public EXPORT_ITEMSTableAdapter EXPORT_ITEMSTableAdapter { get { return _eXPORT_ITEMSTableAdapter; } set { _eXPORT_ITEMSTableAdapter = value; } }
        public LISTSTableAdapter LISTSTableAdapter { get { return _lISTSTableAdapter; } set { _lISTSTableAdapter = value; } }
        public ROOMSTableAdapter ROOMSTableAdapter { get { return _rOOMSTableAdapter; } set { _rOOMSTableAdapter = value; } }
        public COMPANYTableAdapter COMPANYTableAdapter { get { return _cOMPANYTableAdapter; } set { _cOMPANYTableAdapter = value; } }
        public ADRESSTableAdapter ADRESSTableAdapter { get { return _aDRESSTableAdapter; } set { _aDRESSTableAdapter = value; } }
        public ADVINVOICESTableAdapter ADVINVOICESTableAdapter { get { return _aDVINVOICESTableAdapter; } set { _aDVINVOICESTableAdapter = value; } }
        public COSTSTableAdapter COSTSTableAdapter { get { return _cOSTSTableAdapter; } set { _cOSTSTableAdapter = value; } }
        public COUNTRYCODESTableAdapter COUNTRYCODESTableAdapter { get { return _cOUNTRYCODESTableAdapter; } set { _cOUNTRYCODESTableAdapter = value; } }
        public CRITERIATableAdapter CRITERIATableAdapter { get { return _cRITERIATableAdapter; } set { _cRITERIATableAdapter = value; } }
        public CURRENCYTableAdapter CURRENCYTableAdapter { get { return _cURRENCYTableAdapter; } set { _cURRENCYTableAdapter = value; } }
        public ELEMARTTableAdapter ELEMARTTableAdapter { get { return _eLEMARTTableAdapter; } set { _eLEMARTTableAdapter = value; } }
        public ELEMEXTRAMATTableAdapter ELEMEXTRAMATTableAdapter { get { return _eLEMEXTRAMATTableAdapter; } set { _eLEMEXTRAMATTableAdapter = value; } }
        public MATARTTableAdapter MATARTTableAdapter { get { return _mATARTTableAdapter; } set { _mATARTTableAdapter = value; } }
        public MATCONTITableAdapter MATCONTITableAdapter { get { return _mATCONTITableAdapter; } set { _mATCONTITableAdapter = value; } }
        public POSTNUMBERSTableAdapter POSTNUMBERSTableAdapter { get { return _pOSTNUMBERSTableAdapter; } set { _pOSTNUMBERSTableAdapter = value; } }
        public UNITSTableAdapter UNITSTableAdapter { get { return _uNITSTableAdapter; } set { _uNITSTableAdapter = value; } }
        public CUSTCONTACTSTableAdapter CUSTCONTACTSTableAdapter { get { return _cUSTCONTACTSTableAdapter; } set { _cUSTCONTACTSTableAdapter = value; } }
        public ORPOSMATTableAdapter ORPOSMATTableAdapter { get { return _oRPOSMATTableAdapter; } set { _oRPOSMATTableAdapter = value; } }
        public WORKERSSCHEDULESTableAdapter WORKERSSCHEDULESTableAdapter { get { return _wORKERSSCHEDULESTableAdapter; } set { _wORKERSSCHEDULESTableAdapter = value; } }
        public WORKGROUPTableAdapter WORKGROUPTableAdapter { get { return _wORKGROUPTableAdapter; } set { _wORKGROUPTableAdapter = value; } }
        public DRILLTYPETableAdapter DRILLTYPETableAdapter { get { return _dRILLTYPETableAdapter; } set { _dRILLTYPETableAdapter = value; } }
        public MATHOLESTableAdapter MATHOLESTableAdapter { get { return _mATHOLESTableAdapter; } set { _mATHOLESTableAdapter = value; } }
        public MATKEYTableAdapter MATKEYTableAdapter { get { return _mATKEYTableAdapter; } set { _mATKEYTableAdapter = value; } }
        public LOGINTableAdapter LOGINTableAdapter { get { return _lOGINTableAdapter; } set { _lOGINTableAdapter = value; } }
        public MELUDNTableAdapter MELUDNTableAdapter { get { return _mELUDNTableAdapter; } set { _mELUDNTableAdapter = value; } }
        public MELUSIFRANTTableAdapter MELUSIFRANTTableAdapter { get { return _mELUSIFRANTTableAdapter; } set { _mELUSIFRANTTableAdapter = value; } }
        /// <summary>
        /// MELUZNTableAdapter's Update(DataRow[]) passes the rows straight to its FbDataAdapter.
        /// </summary>
        public MELUZNTableAdapter MELUZNTableAdapter { get { return _mELUZNTableAdapter; } set { _mELUZNTableAdapter = value; } }
        public ORMATERIALSTableAdapter ORMATERIALSTableAdapter { get { return _oRMATERIALSTableAdapter; } set { _oRMATERIALSTableAdapter = value; } }
        public MELUODPREMA2TableAdapter MELUODPREMA2TableAdapter { get { return _mELUODPREMA2TableAdapter; } set { _mELUODPREMA2TableAdapter = value; } }
        public MATSUPPTableAdapter MATSUPPTableAdapter { get { return _mATSUPPTableAdapter; } set { _mATSUPPTableAdapter = value; } }
        public TICOACTTableAdapter TICOACTTableAdapter { get { return _tICOACTTableAdapter; } set { _tICOACTTableAdapter = value; } }
        public ACTIVITIESTableAdapter ACTIVITIESTableAdapter { get { return _aCTIVITIESTableAdapter; } set { _aCTIVITIESTableAdapter = value; } }
        public ORELEMCNCTableAdapter ORELEMCNCTableAdapter { get { return _oRELEMCNCTableAdapter; } set { _oRELEMCNCTableAdapter = value; } }
        public ELEMCNCTableAdapter ELEMCNCTableAdapter { get { return _eLEMCNCTableAdapter; } set { _eLEMCNCTableAdapter = value; } }
        public ORDERSDETTableAdapter ORDERSDETTableAdapter { get { return _oRDERSDETTableAdapter; } set { _oRDERSDETTableAdapter = value; } }
        public SCHDETAILTableAdapter SCHDETAILTableAdapter { get { return _sCHDETAILTableAdapter; } set { _sCHDETAILTableAdapter = value; } }
        public USERPARAMETERSTableAdapter USERPARAMETERSTableAdapter { get { return _uSERPARAMETERSTableAdapter; } set { _uSERPARAMETERSTableAdapter = value; } }
        public MELUABTableAdapter MELUABTableAdapter { get { return _mELUABTableAdapter; } set { _mELUABTableAdapter = value; } }
        public MELUCENETableAdapter MELUCENETableAdapter { get { return _mELUCENETableAdapter; } set { _mELUCENETableAdapter = value; } }
        /// <summary>
        /// InsertUpdateDelete has the value 0, so UpdateOrder holds it until something sets another
        /// value.
        /// </summary>
        public enum UpdateOrderOption { InsertUpdateDelete = 0, UpdateInsertDelete = 1 }
        /// <summary>
        /// Read only by UpdateAll, to choose which of the insert and update passes runs first; the
        /// delete pass runs last in both cases.
        /// </summary>
        public UpdateOrderOption UpdateOrder { get; set; }
        public bool BackupDataSetBeforeUpdate { get; set; }

        // Writes the changed rows of every table that has an adapter: parents first for added and
        // changed rows, children first for deleted rows.
        public virtual int UpdateAll(DataSet1 dataSet)
        {
            if (dataSet == null) throw new ArgumentNullException("dataSet");
            // With no pending changes in any table, the method returns 0 without calling an
            // adapter or opening a connection.
            if (!dataSet.HasChanges()) return 0;
            // Filled by UpdateModified during the update pass, then handed to UpdateDeletedRows.
            List<DataRow> allChangedRows = new List<DataRow>();
            // Handed to UpdateInsertedRows and read by UpdateModified, which leaves out any row
            // found in it. Both lists are created anew on each call, so nothing carries over
            // between calls.
            List<DataRow> allAddedRows = new List<DataRow>();
            int result = 0;
            // With UpdateInsertDelete, the update pass runs while allAddedRows is still empty, so
            // UpdateModified filters nothing out. With the default InsertUpdateDelete, the insert
            // pass runs first, and whatever it put into allAddedRows is kept out of the update
            // pass.
            if (UpdateOrder == UpdateOrderOption.UpdateInsertDelete)
            {
                // Rows added to the data set are in the Added state, not Modified, so the
                // ModifiedCurrent filter does not pick them up here even though the list is still
                // empty.
                result += UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows);
                result += UpdateInsertedRows(dataSet, allAddedRows);
            }
            else
            {
                // Default branch: the insert pass can fill allAddedRows before UpdateModified
                // checks against it.
                result += UpdateInsertedRows(dataSet, allAddedRows);
                result += UpdateUpdatedRows(dataSet, allChangedRows, allAddedRows);
            }
            // The delete pass comes last in both orders and receives the rows the update pass
            // wrote.
            result += UpdateDeletedRows(dataSet, allChangedRows);
            // The sum of the counts each pass reports; for example, 3 inserted, 2 updated and 1
            // deleted row give 6.
            return result;
        }

        /// <summary>
        /// Writes the modified rows of one table and records them. ModifiedCurrent selects only
        /// rows in the Modified state, so Added, Deleted and Unchanged rows are left to the other
        /// passes. A found row is skipped if it is already in allAddedRows, compared by reference;
        /// the rest are appended to allChangedRows and passed as one array to the table's adapter.
        /// For example, three modified rows with one of them listed as added send two rows to
        /// update, add those two to allChangedRows, and return the adapter's count.
        /// </summary>
        private static int UpdateModified(DataTable table, Func<DataRow[], int> update, List<DataRow> allChangedRows, List<DataRow> allAddedRows)
        {
            List<DataRow> rows = new List<DataRow>();
            // Select returns a separate array taken at the time of the call, so the loop is not
            // disturbed by what the adapter later does to the rows.
            foreach (DataRow row in table.Select(null, null, DataViewRowState.ModifiedCurrent))
                if (!allAddedRows.Contains(row)) rows.Add(row);
            // A table with no modified rows returns 0 without calling its adapter, so it neither
            // opens a connection nor sends a command.
            if (rows.Count == 0) return 0;
            // Rows are recorded before the adapter call, so they are already in allChangedRows if
            // that call throws.
            allChangedRows.AddRange(rows);
            // Returns what the adapter reports as written. An exception from it is not caught here
            // and ends the whole UpdateAll call.
            return update(rows.ToArray());
        }

        /// <summary>
        /// Runs UpdateModified for each table whose adapter is set, in the fixed order of the lines
        /// below, and sums their counts. Passing an adapter's Update method where a
        /// Func&lt;DataRow[], int&gt; is expected selects its Update(DataRow[]) overload, bound to
        /// the adapter held in the field at that moment. No transaction is opened here, so when one
        /// table's call throws, the tables before it have already been sent and those after it are
        /// not reached.
        /// </summary>
        private int UpdateUpdatedRows(DataSet1 dataSet, List<DataRow> allChangedRows, List<DataRow> allAddedRows)
        {
            int result = 0;
            // ORDERS is written first; moving a line changes the order in which the database
            // receives each table's updates.
            if (_oRDERSTableAdapter != null) result += UpdateModified(dataSet.ORDERS, _oRDERSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oRPOSITIONSTableAdapter != null) result += UpdateModified(dataSet.ORPOSITIONS, _oRPOSITIONSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_cUSTOMERSTableAdapter != null) result += UpdateModified(dataSet.CUSTOMERS, _cUSTOMERSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_eXPORTSTableAdapter != null) result += UpdateModified(dataSet.EXPORTS, _eXPORTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_tICOTERMINALSTableAdapter != null) result += UpdateModified(dataSet.TICOTERMINALS, _tICOTERMINALSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_pROJECTSTableAdapter != null) result += UpdateModified(dataSet.PROJECTS, _pROJECTSTableAdapter.Update, allChangedRows, allAddedRows);
            // ORELEMENTS rows reach ORELEMENTSTableAdapter.Update(DataRow[]), which passes them
            // straight to its FbDataAdapter.
            if (_oRELEMENTSTableAdapter != null) result += UpdateModified(dataSet.ORELEMENTS, _oRELEMENTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_sUPPLIERSTableAdapter != null) result += UpdateModified(dataSet.SUPPLIERS, _sUPPLIERSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oPTIMIZER_LAYOUTSTableAdapter != null) result += UpdateModified(dataSet.OPTIMIZER_LAYOUTS, _oPTIMIZER_LAYOUTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_wORKERSTableAdapter != null) result += UpdateModified(dataSet.WORKERS, _wORKERSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_eLEMENTSTableAdapter != null) result += UpdateModified(dataSet.ELEMENTS, _eLEMENTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATERIALSTableAdapter != null) result += UpdateModified(dataSet.MATERIALS, _mATERIALSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oPTIMIZER_PARTSTableAdapter != null) result += UpdateModified(dataSet.OPTIMIZER_PARTS, _oPTIMIZER_PARTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oRPOSACTTableAdapter != null) result += UpdateModified(dataSet.ORPOSACT, _oRPOSACTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_tEXTURESTableAdapter != null) result += UpdateModified(dataSet.TEXTURES, _tEXTURESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_tIMESTableAdapter != null) result += UpdateModified(dataSet.TIMES, _tIMESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_tIMESELEMENTSTableAdapter != null) result += UpdateModified(dataSet.TIMESELEMENTS, _tIMESELEMENTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_sCHEDULESTableAdapter != null) result += UpdateModified(dataSet.SCHEDULES, _sCHEDULESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_lISTELEMENTSTableAdapter != null) result += UpdateModified(dataSet.LISTELEMENTS, _lISTELEMENTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATACTTableAdapter != null) result += UpdateModified(dataSet.MATACT, _mATACTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_eLEMACTTableAdapter != null) result += UpdateModified(dataSet.ELEMACT, _eLEMACTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATKTMKM3TableAdapter != null) result += UpdateModified(dataSet.MATKTMKM3, _mATKTMKM3TableAdapter.Update, allChangedRows, allAddedRows);
            if (_oRACTIVITIESTableAdapter != null) result += UpdateModified(dataSet.ORACTIVITIES, _oRACTIVITIESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oRELEMEXTRAMATTableAdapter != null) result += UpdateModified(dataSet.ORELEMEXTRAMAT, _oRELEMEXTRAMATTableAdapter.Update, allChangedRows, allAddedRows);
            if (_hOLIDAYSTableAdapter != null) result += UpdateModified(dataSet.HOLIDAYS, _hOLIDAYSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATERIALSUBSTTableAdapter != null) result += UpdateModified(dataSet.MATERIALSUBST, _mATERIALSUBSTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_eLEMENTSUBSTTableAdapter != null) result += UpdateModified(dataSet.ELEMENTSUBST, _eLEMENTSUBSTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_aCTARTTableAdapter != null) result += UpdateModified(dataSet.ACTART, _aCTARTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_aCTTYPETableAdapter != null) result += UpdateModified(dataSet.ACTTYPE, _aCTTYPETableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATERIALSINTLTableAdapter != null) result += UpdateModified(dataSet.MATERIALSINTL, _mATERIALSINTLTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oRELEMACTTableAdapter != null) result += UpdateModified(dataSet.ORELEMACT, _oRELEMACTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_rOOMMATRIXTableAdapter != null) result += UpdateModified(dataSet.ROOMMATRIX, _rOOMMATRIXTableAdapter.Update, allChangedRows, allAddedRows);
            if (_iMAGESTableAdapter != null) result += UpdateModified(dataSet.IMAGES, _iMAGESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_rOUTERSGROUPSTableAdapter != null) result += UpdateModified(dataSet.ROUTERSGROUPS, _rOUTERSGROUPSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_lISTACTIVITIESTableAdapter != null) result += UpdateModified(dataSet.LISTACTIVITIES, _lISTACTIVITIESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_sUPPCONTACTSTableAdapter != null) result += UpdateModified(dataSet.SUPPCONTACTS, _sUPPCONTACTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_eXPORT_ITEMSTableAdapter != null) result += UpdateModified(dataSet.EXPORT_ITEMS, _eXPORT_ITEMSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_lISTSTableAdapter != null) result += UpdateModified(dataSet.LISTS, _lISTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_rOOMSTableAdapter != null) result += UpdateModified(dataSet.ROOMS, _rOOMSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_cOMPANYTableAdapter != null) result += UpdateModified(dataSet.COMPANY, _cOMPANYTableAdapter.Update, allChangedRows, allAddedRows);
            if (_aDRESSTableAdapter != null) result += UpdateModified(dataSet.ADRESS, _aDRESSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_aDVINVOICESTableAdapter != null) result += UpdateModified(dataSet.ADVINVOICES, _aDVINVOICESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_cOSTSTableAdapter != null) result += UpdateModified(dataSet.COSTS, _cOSTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_cOUNTRYCODESTableAdapter != null) result += UpdateModified(dataSet.COUNTRYCODES, _cOUNTRYCODESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_cRITERIATableAdapter != null) result += UpdateModified(dataSet.CRITERIA, _cRITERIATableAdapter.Update, allChangedRows, allAddedRows);
            if (_cURRENCYTableAdapter != null) result += UpdateModified(dataSet.CURRENCY, _cURRENCYTableAdapter.Update, allChangedRows, allAddedRows);
            if (_eLEMARTTableAdapter != null) result += UpdateModified(dataSet.ELEMART, _eLEMARTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_eLEMEXTRAMATTableAdapter != null) result += UpdateModified(dataSet.ELEMEXTRAMAT, _eLEMEXTRAMATTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATARTTableAdapter != null) result += UpdateModified(dataSet.MATART, _mATARTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATCONTITableAdapter != null) result += UpdateModified(dataSet.MATCONTI, _mATCONTITableAdapter.Update, allChangedRows, allAddedRows);
            if (_pOSTNUMBERSTableAdapter != null) result += UpdateModified(dataSet.POSTNUMBERS, _pOSTNUMBERSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_uNITSTableAdapter != null) result += UpdateModified(dataSet.UNITS, _uNITSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_cUSTCONTACTSTableAdapter != null) result += UpdateModified(dataSet.CUSTCONTACTS, _cUSTCONTACTSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oRPOSMATTableAdapter != null) result += UpdateModified(dataSet.ORPOSMAT, _oRPOSMATTableAdapter.Update, allChangedRows, allAddedRows);
            if (_wORKERSSCHEDULESTableAdapter != null) result += UpdateModified(dataSet.WORKERSSCHEDULES, _wORKERSSCHEDULESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_wORKGROUPTableAdapter != null) result += UpdateModified(dataSet.WORKGROUP, _wORKGROUPTableAdapter.Update, allChangedRows, allAddedRows);
            if (_dRILLTYPETableAdapter != null) result += UpdateModified(dataSet.DRILLTYPE, _dRILLTYPETableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATHOLESTableAdapter != null) result += UpdateModified(dataSet.MATHOLES, _mATHOLESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATKEYTableAdapter != null) result += UpdateModified(dataSet.MATKEY, _mATKEYTableAdapter.Update, allChangedRows, allAddedRows);
            if (_lOGINTableAdapter != null) result += UpdateModified(dataSet.LOGIN, _lOGINTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mELUDNTableAdapter != null) result += UpdateModified(dataSet.MELUDN, _mELUDNTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mELUSIFRANTTableAdapter != null) result += UpdateModified(dataSet.MELUSIFRANT, _mELUSIFRANTTableAdapter.Update, allChangedRows, allAddedRows);
            // MELUZN rows take the same path through MELUZNTableAdapter.Update(DataRow[]).
            if (_mELUZNTableAdapter != null) result += UpdateModified(dataSet.MELUZN, _mELUZNTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oRMATERIALSTableAdapter != null) result += UpdateModified(dataSet.ORMATERIALS, _oRMATERIALSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mELUODPREMA2TableAdapter != null) result += UpdateModified(dataSet.MELUODPREMA2, _mELUODPREMA2TableAdapter.Update, allChangedRows, allAddedRows);
            if (_mATSUPPTableAdapter != null) result += UpdateModified(dataSet.MATSUPP, _mATSUPPTableAdapter.Update, allChangedRows, allAddedRows);
            if (_tICOACTTableAdapter != null) result += UpdateModified(dataSet.TICOACT, _tICOACTTableAdapter.Update, allChangedRows, allAddedRows);
            if (_aCTIVITIESTableAdapter != null) result += UpdateModified(dataSet.ACTIVITIES, _aCTIVITIESTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oRELEMCNCTableAdapter != null) result += UpdateModified(dataSet.ORELEMCNC, _oRELEMCNCTableAdapter.Update, allChangedRows, allAddedRows);
            if (_eLEMCNCTableAdapter != null) result += UpdateModified(dataSet.ELEMCNC, _eLEMCNCTableAdapter.Update, allChangedRows, allAddedRows);
            if (_oRDERSDETTableAdapter != null) result += UpdateModified(dataSet.ORDERSDET, _oRDERSDETTableAdapter.Update, allChangedRows, allAddedRows);
            if (_sCHDETAILTableAdapter != null) result += UpdateModified(dataSet.SCHDETAIL, _sCHDETAILTableAdapter.Update, allChangedRows, allAddedRows);
            if (_uSERPARAMETERSTableAdapter != null) result += UpdateModified(dataSet.USERPARAMETERS, _uSERPARAMETERSTableAdapter.Update, allChangedRows, allAddedRows);
            if (_mELUABTableAdapter != null) result += UpdateModified(dataSet.MELUAB, _mELUABTableAdapter.Update, allChangedRows, allAddedRows);
            // MELUCENE is last, so its updates are sent only if every table above wrote without
            // throwing.
            if (_mELUCENETableAdapter != null) result += UpdateModified(dataSet.MELUCENE, _mELUCENETableAdapter.Update, allChangedRows, allAddedRows);
            // The total of all tables' counts; it is 0 when no table had modified rows outside
            // allAddedRows or no adapter is set.
            return result;
        }
    }
}
