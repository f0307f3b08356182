namespace MelbeMex.DataSet1TableAdapters {
    #region TableAdapterManager
    /// <summary>
    /// TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    /// </summary>
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private int UpdateInsertedRows(DataSet1 dataSet, global::System.Collections.Generic.List<global::System.Data.DataRow> allAddedRows) {
            int result = 0;
            if ((this._oRDERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORDERS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRDERSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRPOSITIONSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORPOSITIONS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRPOSITIONSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._cUSTOMERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CUSTOMERS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cUSTOMERSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._eXPORTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.EXPORTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eXPORTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._tICOTERMINALSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TICOTERMINALS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tICOTERMINALSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._pROJECTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.PROJECTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._pROJECTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRELEMENTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORELEMENTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRELEMENTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._sUPPLIERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SUPPLIERS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._sUPPLIERSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oPTIMIZER_LAYOUTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.OPTIMIZER_LAYOUTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oPTIMIZER_LAYOUTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._wORKERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WORKERS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._wORKERSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMENTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMENTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMENTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATERIALSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATERIALS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATERIALSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oPTIMIZER_PARTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.OPTIMIZER_PARTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oPTIMIZER_PARTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRPOSACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORPOSACT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRPOSACTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._tEXTURESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TEXTURES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tEXTURESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._tIMESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TIMES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tIMESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._tIMESELEMENTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TIMESELEMENTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tIMESELEMENTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._sCHEDULESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SCHEDULES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._sCHEDULESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._lISTELEMENTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LISTELEMENTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lISTELEMENTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATACT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATACTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMACT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMACTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATKTMKM3TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATKTMKM3.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATKTMKM3TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRACTIVITIESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORACTIVITIES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRACTIVITIESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRELEMEXTRAMATTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORELEMEXTRAMAT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRELEMEXTRAMATTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._hOLIDAYSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.HOLIDAYS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._hOLIDAYSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATERIALSUBSTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATERIALSUBST.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATERIALSUBSTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMENTSUBSTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMENTSUBST.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMENTSUBSTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._aCTARTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ACTART.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aCTARTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._aCTTYPETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ACTTYPE.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aCTTYPETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATERIALSINTLTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATERIALSINTL.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATERIALSINTLTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRELEMACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORELEMACT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRELEMACTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._rOOMMATRIXTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ROOMMATRIX.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rOOMMATRIXTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._iMAGESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.IMAGES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._iMAGESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._rOUTERSGROUPSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ROUTERSGROUPS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rOUTERSGROUPSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._lISTACTIVITIESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LISTACTIVITIES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lISTACTIVITIESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._sUPPCONTACTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SUPPCONTACTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._sUPPCONTACTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._eXPORT_ITEMSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.EXPORT_ITEMS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eXPORT_ITEMSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._lISTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LISTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lISTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._rOOMSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ROOMS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rOOMSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOMPANYTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COMPANY.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOMPANYTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._aDRESSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ADRESS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aDRESSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._aDVINVOICESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ADVINVOICES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aDVINVOICESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOSTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COSTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOSTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOUNTRYCODESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COUNTRYCODES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOUNTRYCODESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._cRITERIATableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CRITERIA.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cRITERIATableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._cURRENCYTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CURRENCY.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cURRENCYTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMARTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMART.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMARTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMEXTRAMATTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMEXTRAMAT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMEXTRAMATTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATARTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATART.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATARTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATCONTITableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATCONTI.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATCONTITableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._pOSTNUMBERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.POSTNUMBERS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._pOSTNUMBERSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._uNITSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UNITS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._uNITSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._cUSTCONTACTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CUSTCONTACTS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cUSTCONTACTSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRPOSMATTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORPOSMAT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRPOSMATTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._wORKERSSCHEDULESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WORKERSSCHEDULES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._wORKERSSCHEDULESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._wORKGROUPTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WORKGROUP.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._wORKGROUPTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._dRILLTYPETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DRILLTYPE.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._dRILLTYPETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATHOLESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATHOLES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATHOLESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATKEYTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATKEY.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATKEYTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._lOGINTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LOGIN.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lOGINTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUDNTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MELUDN.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mELUDNTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUSIFRANTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MELUSIFRANT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mELUSIFRANTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUZNTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MELUZN.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mELUZNTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRMATERIALSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORMATERIALS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRMATERIALSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUODPREMA2TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MELUODPREMA2.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mELUODPREMA2TableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATSUPPTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATSUPP.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATSUPPTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._tICOACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TICOACT.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tICOACTTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._aCTIVITIESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ACTIVITIES.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aCTIVITIESTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRELEMCNCTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORELEMCNC.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRELEMCNCTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMCNCTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMCNC.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMCNCTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRDERSDETTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORDERSDET.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRDERSDETTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._sCHDETAILTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SCHDETAIL.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._sCHDETAILTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._uSERPARAMETERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.USERPARAMETERS.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._uSERPARAMETERSTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUABTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MELUAB.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mELUABTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUCENETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MELUCENE.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mELUCENETableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            return result;
        }
    }
    #endregion
}
