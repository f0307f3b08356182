namespace MelbeMex.DataSet1TableAdapters {
    /// <summary>
    ///TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    ///</summary>
    public partial class TableAdapterManager : global::System.ComponentModel.Component {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.IDbConnection Connection {
            get {
                if ((this._connection != null)) {
                    return this._connection;
                }
                if (((this._cOMPANYTableAdapter != null) 
                            && (this._cOMPANYTableAdapter.Connection != null))) {
                    return this._cOMPANYTableAdapter.Connection;
                }
                if (((this._cOSTSTableAdapter != null) 
                            && (this._cOSTSTableAdapter.Connection != null))) {
                    return this._cOSTSTableAdapter.Connection;
                }
                if (((this._cOUNTRYCODESTableAdapter != null) 
                            && (this._cOUNTRYCODESTableAdapter.Connection != null))) {
                    return this._cOUNTRYCODESTableAdapter.Connection;
                }
                if (((this._cRITERIATableAdapter != null) 
                            && (this._cRITERIATableAdapter.Connection != null))) {
                    return this._cRITERIATableAdapter.Connection;
                }
                if (((this._cURRENCYTableAdapter != null) 
                            && (this._cURRENCYTableAdapter.Connection != null))) {
                    return this._cURRENCYTableAdapter.Connection;
                }
                if (((this._eLEMARTTableAdapter != null) 
                            && (this._eLEMARTTableAdapter.Connection != null))) {
                    return this._eLEMARTTableAdapter.Connection;
                }
                if (((this._eLEMEXTRAMATTableAdapter != null) 
                            && (this._eLEMEXTRAMATTableAdapter.Connection != null))) {
                    return this._eLEMEXTRAMATTableAdapter.Connection;
                }
                if (((this._mATARTTableAdapter != null) 
                            && (this._mATARTTableAdapter.Connection != null))) {
                    return this._mATARTTableAdapter.Connection;
                }
                if (((this._mATCONTITableAdapter != null) 
                            && (this._mATCONTITableAdapter.Connection != null))) {
                    return this._mATCONTITableAdapter.Connection;
                }
                if (((this._pOSTNUMBERSTableAdapter != null) 
                            && (this._pOSTNUMBERSTableAdapter.Connection != null))) {
                    return this._pOSTNUMBERSTableAdapter.Connection;
                }
                if (((this._sUPPLIERSTableAdapter != null) 
                            && (this._sUPPLIERSTableAdapter.Connection != null))) {
                    return this._sUPPLIERSTableAdapter.Connection;
                }
                if (((this._uNITSTableAdapter != null) 
                            && (this._uNITSTableAdapter.Connection != null))) {
                    return this._uNITSTableAdapter.Connection;
                }
                if (((this._cUSTCONTACTSTableAdapter != null) 
                            && (this._cUSTCONTACTSTableAdapter.Connection != null))) {
                    return this._cUSTCONTACTSTableAdapter.Connection;
                }
                if (((this._oRPOSMATTableAdapter != null) 
                            && (this._oRPOSMATTableAdapter.Connection != null))) {
                    return this._oRPOSMATTableAdapter.Connection;
                }
                if (((this._wORKERSSCHEDULESTableAdapter != null) 
                            && (this._wORKERSSCHEDULESTableAdapter.Connection != null))) {
                    return this._wORKERSSCHEDULESTableAdapter.Connection;
                }
                if (((this._wORKGROUPTableAdapter != null) 
                            && (this._wORKGROUPTableAdapter.Connection != null))) {
                    return this._wORKGROUPTableAdapter.Connection;
                }
                if (((this._dRILLTYPETableAdapter != null) 
                            && (this._dRILLTYPETableAdapter.Connection != null))) {
                    return this._dRILLTYPETableAdapter.Connection;
                }
                if (((this._mATHOLESTableAdapter != null) 
                            && (this._mATHOLESTableAdapter.Connection != null))) {
                    return this._mATHOLESTableAdapter.Connection;
                }
                if (((this._sCHDETAILTableAdapter != null) 
                            && (this._sCHDETAILTableAdapter.Connection != null))) {
                    return this._sCHDETAILTableAdapter.Connection;
                }
                if (((this._oRDERSDETTableAdapter != null) 
                            && (this._oRDERSDETTableAdapter.Connection != null))) {
                    return this._oRDERSDETTableAdapter.Connection;
                }
                if (((this._mATERIALSTableAdapter != null) 
                            && (this._mATERIALSTableAdapter.Connection != null))) {
                    return this._mATERIALSTableAdapter.Connection;
                }
                if (((this._eLEMCNCTableAdapter != null) 
                            && (this._eLEMCNCTableAdapter.Connection != null))) {
                    return this._eLEMCNCTableAdapter.Connection;
                }
                if (((this._oRELEMCNCTableAdapter != null) 
                            && (this._oRELEMCNCTableAdapter.Connection != null))) {
                    return this._oRELEMCNCTableAdapter.Connection;
                }
                if (((this._aCTIVITIESTableAdapter != null) 
                            && (this._aCTIVITIESTableAdapter.Connection != null))) {
                    return this._aCTIVITIESTableAdapter.Connection;
                }
                if (((this._tICOACTTableAdapter != null) 
                            && (this._tICOACTTableAdapter.Connection != null))) {
                    return this._tICOACTTableAdapter.Connection;
                }
                if (((this._tICOTERMINALSTableAdapter != null) 
                            && (this._tICOTERMINALSTableAdapter.Connection != null))) {
                    return this._tICOTERMINALSTableAdapter.Connection;
                }
                if (((this._uSERPARAMETERSTableAdapter != null) 
                            && (this._uSERPARAMETERSTableAdapter.Connection != null))) {
                    return this._uSERPARAMETERSTableAdapter.Connection;
                }
                if (((this._mATSUPPTableAdapter != null) 
                            && (this._mATSUPPTableAdapter.Connection != null))) {
                    return this._mATSUPPTableAdapter.Connection;
                }
                if (((this._oRMATERIALSTableAdapter != null) 
                            && (this._oRMATERIALSTableAdapter.Connection != null))) {
                    return this._oRMATERIALSTableAdapter.Connection;
                }
                if (((this._mELUZNTableAdapter != null) 
                            && (this._mELUZNTableAdapter.Connection != null))) {
                    return this._mELUZNTableAdapter.Connection;
                }
                if (((this._mELUSIFRANTTableAdapter != null) 
                            && (this._mELUSIFRANTTableAdapter.Connection != null))) {
                    return this._mELUSIFRANTTableAdapter.Connection;
                }
                if (((this._mELUDNTableAdapter != null) 
                            && (this._mELUDNTableAdapter.Connection != null))) {
                    return this._mELUDNTableAdapter.Connection;
                }
                if (((this._lOGINTableAdapter != null) 
                            && (this._lOGINTableAdapter.Connection != null))) {
                    return this._lOGINTableAdapter.Connection;
                }
                if (((this._wORKERSTableAdapter != null) 
                            && (this._wORKERSTableAdapter.Connection != null))) {
                    return this._wORKERSTableAdapter.Connection;
                }
                if (((this._mATKEYTableAdapter != null) 
                            && (this._mATKEYTableAdapter.Connection != null))) {
                    return this._mATKEYTableAdapter.Connection;
                }
                if (((this._aDVINVOICESTableAdapter != null) 
                            && (this._aDVINVOICESTableAdapter.Connection != null))) {
                    return this._aDVINVOICESTableAdapter.Connection;
                }
                if (((this._aDRESSTableAdapter != null) 
                            && (this._aDRESSTableAdapter.Connection != null))) {
                    return this._aDRESSTableAdapter.Connection;
                }
                if (((this._cUSTOMERSTableAdapter != null) 
                            && (this._cUSTOMERSTableAdapter.Connection != null))) {
                    return this._cUSTOMERSTableAdapter.Connection;
                }
                if (((this._oRPOSITIONSTableAdapter != null) 
                            && (this._oRPOSITIONSTableAdapter.Connection != null))) {
                    return this._oRPOSITIONSTableAdapter.Connection;
                }
                if (((this._oRDERSTableAdapter != null) 
                            && (this._oRDERSTableAdapter.Connection != null))) {
                    return this._oRDERSTableAdapter.Connection;
                }
                if (((this._eLEMENTSTableAdapter != null) 
                            && (this._eLEMENTSTableAdapter.Connection != null))) {
                    return this._eLEMENTSTableAdapter.Connection;
                }
                if (((this._lISTELEMENTSTableAdapter != null) 
                            && (this._lISTELEMENTSTableAdapter.Connection != null))) {
                    return this._lISTELEMENTSTableAdapter.Connection;
                }
                if (((this._oPTIMIZER_LAYOUTSTableAdapter != null) 
                            && (this._oPTIMIZER_LAYOUTSTableAdapter.Connection != null))) {
                    return this._oPTIMIZER_LAYOUTSTableAdapter.Connection;
                }
                if (((this._oPTIMIZER_PARTSTableAdapter != null) 
                            && (this._oPTIMIZER_PARTSTableAdapter.Connection != null))) {
                    return this._oPTIMIZER_PARTSTableAdapter.Connection;
                }
                if (((this._mATKTMKM3TableAdapter != null) 
                            && (this._mATKTMKM3TableAdapter.Connection != null))) {
                    return this._mATKTMKM3TableAdapter.Connection;
                }
                if (((this._oRELEMENTSTableAdapter != null) 
                            && (this._oRELEMENTSTableAdapter.Connection != null))) {
                    return this._oRELEMENTSTableAdapter.Connection;
                }
                if (((this._tEXTURESTableAdapter != null) 
                            && (this._tEXTURESTableAdapter.Connection != null))) {
                    return this._tEXTURESTableAdapter.Connection;
                }
                if (((this._tIMESTableAdapter != null) 
                            && (this._tIMESTableAdapter.Connection != null))) {
                    return this._tIMESTableAdapter.Connection;
                }
                if (((this._tIMESELEMENTSTableAdapter != null) 
                            && (this._tIMESELEMENTSTableAdapter.Connection != null))) {
                    return this._tIMESELEMENTSTableAdapter.Connection;
                }
                if (((this._sCHEDULESTableAdapter != null) 
                            && (this._sCHEDULESTableAdapter.Connection != null))) {
                    return this._sCHEDULESTableAdapter.Connection;
                }
                if (((this._mATACTTableAdapter != null) 
                            && (this._mATACTTableAdapter.Connection != null))) {
                    return this._mATACTTableAdapter.Connection;
                }
                if (((this._eLEMACTTableAdapter != null) 
                            && (this._eLEMACTTableAdapter.Connection != null))) {
                    return this._eLEMACTTableAdapter.Connection;
                }
                if (((this._oRPOSACTTableAdapter != null) 
                            && (this._oRPOSACTTableAdapter.Connection != null))) {
                    return this._oRPOSACTTableAdapter.Connection;
                }
                if (((this._oRELEMACTTableAdapter != null) 
                            && (this._oRELEMACTTableAdapter.Connection != null))) {
                    return this._oRELEMACTTableAdapter.Connection;
                }
                if (((this._oRACTIVITIESTableAdapter != null) 
                            && (this._oRACTIVITIESTableAdapter.Connection != null))) {
                    return this._oRACTIVITIESTableAdapter.Connection;
                }
                if (((this._oRELEMEXTRAMATTableAdapter != null) 
                            && (this._oRELEMEXTRAMATTableAdapter.Connection != null))) {
                    return this._oRELEMEXTRAMATTableAdapter.Connection;
                }
                if (((this._lISTSTableAdapter != null) 
                            && (this._lISTSTableAdapter.Connection != null))) {
                    return this._lISTSTableAdapter.Connection;
                }
                if (((this._eXPORTSTableAdapter != null) 
                            && (this._eXPORTSTableAdapter.Connection != null))) {
                    return this._eXPORTSTableAdapter.Connection;
                }
                if (((this._eXPORT_ITEMSTableAdapter != null) 
                            && (this._eXPORT_ITEMSTableAdapter.Connection != null))) {
                    return this._eXPORT_ITEMSTableAdapter.Connection;
                }
                if (((this._sUPPCONTACTSTableAdapter != null) 
                            && (this._sUPPCONTACTSTableAdapter.Connection != null))) {
                    return this._sUPPCONTACTSTableAdapter.Connection;
                }
                if (((this._lISTACTIVITIESTableAdapter != null) 
                            && (this._lISTACTIVITIESTableAdapter.Connection != null))) {
                    return this._lISTACTIVITIESTableAdapter.Connection;
                }
                if (((this._rOUTERSGROUPSTableAdapter != null) 
                            && (this._rOUTERSGROUPSTableAdapter.Connection != null))) {
                    return this._rOUTERSGROUPSTableAdapter.Connection;
                }
                if (((this._iMAGESTableAdapter != null) 
                            && (this._iMAGESTableAdapter.Connection != null))) {
                    return this._iMAGESTableAdapter.Connection;
                }
                if (((this._pROJECTSTableAdapter != null) 
                            && (this._pROJECTSTableAdapter.Connection != null))) {
                    return this._pROJECTSTableAdapter.Connection;
                }
                if (((this._rOOMSTableAdapter != null) 
                            && (this._rOOMSTableAdapter.Connection != null))) {
                    return this._rOOMSTableAdapter.Connection;
                }
                if (((this._rOOMMATRIXTableAdapter != null) 
                            && (this._rOOMMATRIXTableAdapter.Connection != null))) {
                    return this._rOOMMATRIXTableAdapter.Connection;
                }
                if (((this._mATERIALSINTLTableAdapter != null) 
                            && (this._mATERIALSINTLTableAdapter.Connection != null))) {
                    return this._mATERIALSINTLTableAdapter.Connection;
                }
                if (((this._aCTTYPETableAdapter != null) 
                            && (this._aCTTYPETableAdapter.Connection != null))) {
                    return this._aCTTYPETableAdapter.Connection;
                }
                if (((this._aCTARTTableAdapter != null) 
                            && (this._aCTARTTableAdapter.Connection != null))) {
                    return this._aCTARTTableAdapter.Connection;
                }
                if (((this._eLEMENTSUBSTTableAdapter != null) 
                            && (this._eLEMENTSUBSTTableAdapter.Connection != null))) {
                    return this._eLEMENTSUBSTTableAdapter.Connection;
                }
                if (((this._mATERIALSUBSTTableAdapter != null) 
                            && (this._mATERIALSUBSTTableAdapter.Connection != null))) {
                    return this._mATERIALSUBSTTableAdapter.Connection;
                }
                if (((this._hOLIDAYSTableAdapter != null) 
                            && (this._hOLIDAYSTableAdapter.Connection != null))) {
                    return this._hOLIDAYSTableAdapter.Connection;
                }
                if (((this._mELUODPREMA2TableAdapter != null) 
                            && (this._mELUODPREMA2TableAdapter.Connection != null))) {
                    return this._mELUODPREMA2TableAdapter.Connection;
                }
                if (((this._mELUABTableAdapter != null) 
                            && (this._mELUABTableAdapter.Connection != null))) {
                    return this._mELUABTableAdapter.Connection;
                }
                if (((this._mELUCENETableAdapter != null) 
                            && (this._mELUCENETableAdapter.Connection != null))) {
                    return this._mELUCENETableAdapter.Connection;
                }
                return null;
            }
            set {
                this._connection = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        public int TableAdapterInstanceCount {
            get {
                int count = 0;
                if ((this._cOMPANYTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cOSTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cOUNTRYCODESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cRITERIATableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cURRENCYTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._eLEMARTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._eLEMEXTRAMATTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATARTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATCONTITableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._pOSTNUMBERSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._sUPPLIERSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._uNITSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cUSTCONTACTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRPOSMATTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._wORKERSSCHEDULESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._wORKGROUPTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._dRILLTYPETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATHOLESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._sCHDETAILTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRDERSDETTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATERIALSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._eLEMCNCTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRELEMCNCTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aCTIVITIESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tICOACTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tICOTERMINALSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._uSERPARAMETERSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATSUPPTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRMATERIALSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mELUZNTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mELUSIFRANTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mELUDNTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._lOGINTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._wORKERSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATKEYTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aDVINVOICESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aDRESSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._cUSTOMERSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRPOSITIONSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRDERSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._eLEMENTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._lISTELEMENTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oPTIMIZER_LAYOUTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oPTIMIZER_PARTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATKTMKM3TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRELEMENTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tEXTURESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tIMESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._tIMESELEMENTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._sCHEDULESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATACTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._eLEMACTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRPOSACTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRELEMACTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRACTIVITIESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oRELEMEXTRAMATTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._lISTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._eXPORTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._eXPORT_ITEMSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._sUPPCONTACTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._lISTACTIVITIESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._rOUTERSGROUPSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._iMAGESTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._pROJECTSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._rOOMSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._rOOMMATRIXTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATERIALSINTLTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aCTTYPETableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aCTARTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._eLEMENTSUBSTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mATERIALSUBSTTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._hOLIDAYSTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mELUODPREMA2TableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mELUABTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mELUCENETableAdapter != null)) {
                    count = (count + 1);
                }
                return count;
            }
        }
    }
}

#pragma warning restore 1591
