/*
 * Sends the pending deletions of a DataSet1 to the database one table at a time, using the table
 * adapters that TableAdapterManager holds in its fields. UpdateDeletedRows visits a fixed sequence
 * of tables, starting with MELUAB and ending with ORDERS. For each table whose adapter field is
 * set, it selects the rows in Deleted state, passes them to that adapter's Update, adds the
 * returned count to a running total and appends the rows to a list owned by the caller. The
 * adapter fields are the shared state that decides which tables take part, since a null field
 * drops its table from the pass. Where each block stands is the only thing that decides which
 * table's deletions reach the database before another's.
 */
namespace MelbeMex.DataSet1TableAdapters {
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapterManager")]
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        /// <summary>
        /// Private worker that returns the sum of the counts reported by each adapter's Update for
        /// Deleted rows. As a side effect it appends every row it sent to allChangedRows; the list
        /// is only added to, so anything the caller put in it earlier stays in front. Example: with
        /// 2 deleted MELUAB rows and 1 deleted ORDERS row, both adapters set and each delete
        /// reported as affecting one row, it returns 3 and adds 3 rows, the MELUAB ones first.
        /// DebuggerNonUserCode lets the debugger step over it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private int UpdateDeletedRows(DataSet1 dataSet, global::System.Collections.Generic.List<global::System.Data.DataRow> allChangedRows) {
            // Running total of affected rows reported by the adapters. It leaves the method only
            // through the final return, so an exception from any later Update discards the count
            // for tables already written. When every adapter field is null it stays 0 and dataSet
            // is never read.
            int result = 0;
            // The null test makes each table optional: with no MELUAB adapter assigned, its
            // deleted rows are neither sent nor added to allChangedRows, and they stay in Deleted
            // state inside dataSet. dataSet itself is first used inside such a block, so a null
            // dataSet only throws once a set adapter is reached.
            if ((this._mELUABTableAdapter != null)) {
                // A null filter and a null sort together with DataViewRowState.Deleted select
                // every row of the table whose state is Deleted, whatever its values; Added,
                // Modified and Unchanged rows are not picked. Select returns a new array, so later
                // state changes on the rows do not add to it or remove from it.
                global::System.Data.DataRow[] updatedRows = dataSet.MELUAB.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                // Guards the adapter call, so a table with no deleted rows costs no database round
                // trip and adds nothing to either the total or the list.
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // A typed table adapter's Update(DataRow[]) hands the rows to its DataAdapter,
                    // which runs the delete command for each Deleted row and returns how many rows
                    // the database reported as affected. That reported count, rather than
                    // updatedRows.Length, is what is added to result.
                    result = (result + this._mELUABTableAdapter.Update(updatedRows));
                    // Appended only after Update returns, so if Update throws, this table's rows
                    // never enter allChangedRows while rows from the tables before it already
                    // have. A null allChangedRows would only fail here, after this table's
                    // deletions were already sent.
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // Every block below repeats the MELUAB pattern with its own adapter field and
            // DataTable. The blocks share nothing but result and allChangedRows, so one can be
            // removed or moved without editing the others, though moving it changes when that
            // table's deletions are sent.
            if ((this._mELUCENETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MELUCENE.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // Each block pairs an adapter field with the DataTable of the same name;
                    // crossing them in an edit would hand rows of one table to the adapter of
                    // another.
                    result = (result + this._mELUCENETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // This method opens no connection and starts no transaction itself. Each adapter's
            // Update runs with whatever connection and transaction that adapter already carries,
            // so whether the whole pass is atomic depends on how the adapters were set up before
            // the call.
            if ((this._uSERPARAMETERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.USERPARAMETERS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._uSERPARAMETERSTableAdapter.Update(updatedRows));
                    // allChangedRows is the caller's only record of which rows were handled;
                    // result says how many rows were affected but not which ones.
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // SCHDETAIL is handled long before SCHEDULES further down; one table's deletions reach
            // the database ahead of another's purely because of where their blocks stand in this
            // method.
            if ((this._sCHDETAILTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SCHDETAIL.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._sCHDETAILTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // ORDERSDET is sent here, near the start, while ORPOSITIONS and ORDERS are the last
            // two tables. Any database rule that needs one table's rows gone before another's must
            // be met by this sequence, since nothing else orders the Update calls.
            if ((this._oRDERSDETTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORDERSDET.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRDERSDETTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // Tables are listed one by one rather than found by iterating dataSet.Tables. A table
            // added to DataSet1 has its deletions sent here only if a matching block and adapter
            // field are added too.
            if ((this._eLEMCNCTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMCNC.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMCNCTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRELEMCNCTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORELEMCNC.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRELEMCNCTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // Example: if ACTIVITIES holds 4 rows, 1 Deleted and 3 Modified, Select returns an
            // array of length 1. Only that row is sent as a delete, and this method leaves the 3
            // Modified rows untouched.
            if ((this._aCTIVITIESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ACTIVITIES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aCTIVITIESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tICOACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TICOACT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // If this Update throws, for instance a DBConcurrencyException when a delete
                    // reports no affected row, the exception leaves the method at once. TICOACT
                    // rows are not appended, MATSUPP and every later table are not processed, and
                    // no total is returned.
                    result = (result + this._tICOACTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATSUPPTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATSUPP.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATSUPPTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUODPREMA2TableAdapter != null)) {
                // Rows are chosen by state alone: a row deleted and then restored with
                // RejectChanges is Unchanged again and is not picked up by this Select.
                global::System.Data.DataRow[] updatedRows = dataSet.MELUODPREMA2.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mELUODPREMA2TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRMATERIALSTableAdapter != null)) {
                // A row that was Added and then deleted before any save is removed from its table
                // outright rather than marked Deleted, so it never reaches an adapter or
                // allChangedRows.
                global::System.Data.DataRow[] updatedRows = dataSet.ORMATERIALS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRMATERIALSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUZNTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MELUZN.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // The count from this call is whatever the MELUZN adapter reports; a table's
                    // contribution to result is zero whenever its block is skipped by the null or
                    // length test.
                    result = (result + this._mELUZNTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUSIFRANTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MELUSIFRANT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mELUSIFRANTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mELUDNTableAdapter != null)) {
                // Update acts on the same DataRow objects that live in dataSet, not on copies, so
                // any state change it makes to them is visible in dataSet once the call returns.
                global::System.Data.DataRow[] updatedRows = dataSet.MELUDN.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mELUDNTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._lOGINTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LOGIN.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lOGINTableAdapter.Update(updatedRows));
                    // Rows are appended as one range per table, in the order Select returned them,
                    // so allChangedRows ends up grouped by table in the order of these blocks.
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATKEYTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATKEY.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATKEYTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // A DataRow belongs to one DataTable only, so no row can be selected by two blocks;
            // duplicates in allChangedRows can come only from entries the caller added before the
            // call.
            if ((this._mATHOLESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATHOLES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATHOLESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._dRILLTYPETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.DRILLTYPE.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // All DRILLTYPE deletions go to the adapter in a single Update call with the
                    // whole array, rather than in one call per row.
                    result = (result + this._dRILLTYPETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._wORKGROUPTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WORKGROUP.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._wORKGROUPTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // WORKERSSCHEDULES is processed well before WORKERS, which sits near the end. The
            // order here is the order of the blocks and is not derived from any relation in
            // DataSet1, since nothing in this method reads relations.
            if ((this._wORKERSSCHEDULESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WORKERSSCHEDULES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._wORKERSSCHEDULESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // ORPOSMAT and, much later, ORPOSACT are both sent before ORPOSITIONS, the
            // second-to-last table.
            if ((this._oRPOSMATTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORPOSMAT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRPOSMATTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cUSTCONTACTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CUSTCONTACTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cUSTCONTACTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._uNITSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UNITS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // Worked case: with result at 7 from the tables above and 2 deleted UNITS rows
                    // each reported as one affected row, result becomes 9 and allChangedRows grows
                    // by 2.
                    result = (result + this._uNITSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._pOSTNUMBERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.POSTNUMBERS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._pOSTNUMBERSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATCONTITableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATCONTI.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATCONTITableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATARTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATART.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATARTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMEXTRAMATTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMEXTRAMAT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMEXTRAMATTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMARTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMART.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMARTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cURRENCYTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CURRENCY.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // An adapter with no delete command makes the DataAdapter throw
                    // InvalidOperationException when it is given Deleted rows. That ends the pass
                    // in the same way as any other exception from Update.
                    result = (result + this._cURRENCYTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cRITERIATableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CRITERIA.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cRITERIATableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOUNTRYCODESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COUNTRYCODES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOUNTRYCODESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOSTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COSTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOSTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aDVINVOICESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ADVINVOICES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aDVINVOICESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aDRESSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ADRESS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aDRESSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cOMPANYTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.COMPANY.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._cOMPANYTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._rOOMSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ROOMS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rOOMSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._lISTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LISTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lISTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._eXPORT_ITEMSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.EXPORT_ITEMS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eXPORT_ITEMSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._sUPPCONTACTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SUPPCONTACTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // SUPPCONTACTS is sent before SUPPLIERS, just as CUSTCONTACTS further up is
                    // sent before CUSTOMERS near the end; these pairs keep that relative order
                    // only while their blocks do.
                    result = (result + this._sUPPCONTACTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._lISTACTIVITIESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LISTACTIVITIES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lISTACTIVITIESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._rOUTERSGROUPSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ROUTERSGROUPS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rOUTERSGROUPSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // Select filters on row state only, so it can return Deleted rows even though their
            // current values can no longer be read.
            if ((this._iMAGESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.IMAGES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._iMAGESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._rOOMMATRIXTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ROOMMATRIX.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rOOMMATRIXTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRELEMACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORELEMACT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRELEMACTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATERIALSINTLTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATERIALSINTL.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATERIALSINTLTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aCTTYPETableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ACTTYPE.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aCTTYPETableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // On a table with no matching rows Select returns an empty array, so it is the length
            // test that normally decides the skip.
            if ((this._aCTARTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ACTART.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aCTARTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMENTSUBSTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMENTSUBST.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMENTSUBSTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATERIALSUBSTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATERIALSUBST.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATERIALSUBSTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._hOLIDAYSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.HOLIDAYS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // result counts rows the database reports, while allChangedRows receives every
                    // row passed in. After a run without errors and with one affected row per
                    // delete, the two differ only by entries the caller placed in the list
                    // beforehand.
                    result = (result + this._hOLIDAYSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRELEMEXTRAMATTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORELEMEXTRAMAT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRELEMEXTRAMATTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRACTIVITIESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORACTIVITIES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRACTIVITIESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATKTMKM3TableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATKTMKM3.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATKTMKM3TableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._eLEMACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMACT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMACTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mATACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATACT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATACTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._lISTELEMENTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.LISTELEMENTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._lISTELEMENTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._sCHEDULESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SCHEDULES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // SCHEDULES follows SCHDETAIL and WORKERSSCHEDULES, both handled much earlier.
                    result = (result + this._sCHEDULESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tIMESELEMENTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TIMESELEMENTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tIMESELEMENTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tIMESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TIMES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // If this adapter has ContinueUpdateOnError set, a failed delete gets a
                    // RowError instead of throwing. For example, 5 deleted TIMES rows with one
                    // failing and each successful delete reporting one row would add 4 to result
                    // but all 5 rows to allChangedRows, since AddRange takes the whole array.
                    result = (result + this._tIMESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tEXTURESTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TEXTURES.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tEXTURESTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRPOSACTTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORPOSACT.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRPOSACTTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oPTIMIZER_PARTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.OPTIMIZER_PARTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oPTIMIZER_PARTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // MATERIALS follows MATSUPP, MATKEY, MATHOLES, MATCONTI, MATART, MATACT and the other
            // MAT tables above it.
            if ((this._mATERIALSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MATERIALS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mATERIALSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // ELEMENTS comes after ELEMCNC, ELEMART, ELEMACT and the other ELEM tables above, and
            // before ORELEMENTS.
            if ((this._eLEMENTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ELEMENTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eLEMENTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._wORKERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WORKERS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._wORKERSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oPTIMIZER_LAYOUTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.OPTIMIZER_LAYOUTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oPTIMIZER_LAYOUTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._sUPPLIERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SUPPLIERS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._sUPPLIERSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._oRELEMENTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORELEMENTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRELEMENTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._pROJECTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.PROJECTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._pROJECTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._tICOTERMINALSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TICOTERMINALS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._tICOTERMINALSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._eXPORTSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.EXPORTS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._eXPORTSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._cUSTOMERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.CUSTOMERS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // Example near the end: if result is 40 when this block is reached and 3
                    // CUSTOMERS rows are deleted and each is reported as affected, result is 43
                    // before ORPOSITIONS and ORDERS add theirs.
                    result = (result + this._cUSTOMERSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // ORPOSITIONS and ORDERS close the sequence, so their deletions are sent after those
            // of every other table.
            if ((this._oRPOSITIONSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORPOSITIONS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._oRPOSITIONSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // If ORDERS has no adapter, the pass still ends normally and result holds only the
            // counts of the tables above.
            if ((this._oRDERSTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ORDERS.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // ORDERS is the final Update of the pass; by the time it runs, every other set
                    // adapter has already been given its deleted rows.
                    result = (result + this._oRDERSTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            // Reached only when no Update threw, so a returned value means every set adapter with
            // deleted rows was called. 0 means no adapter reported an affected row, which includes
            // the case where no table had deletions.
            return result;
        }
    }
}
