/*
 * Copies a full set of ORELEMENTS column values, passed one by one as arguments, into the
 * positional parameters of the adapter's shared UpdateCommand, then runs that command once.
 * Control runs straight down the argument list. Each argument becomes either its typed value or
 * DBNull and goes to a fixed index from 0 to 112, and the two original-key values then fill 113
 * and 114. Only after all 115 slots are set does the method check the connection, open it if
 * needed, execute, and return the connection to the state it found. Two calls running at once on
 * the same adapter would overwrite each other's values in those shared parameter objects.
 */
namespace MelbeMex.DataSet1TableAdapters {
    public partial class ORELEMENTSTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// Writes one ORELEMENTS row from explicit column values rather than from a DataRow. The
        /// new values fill the SET part of the command, and Original_OE_OR_KEY and
        /// Original_OE_EL_ID pick the row to change. Parameters are addressed only by position, so
        /// each index here must match the order of the UpdateCommand's parameter collection. If
        /// either side is reordered, values land silently in the wrong columns, with no error when
        /// the types happen to convert.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(string OE_OR_KEY, int OE_EL_ID, string OE_POS_KEY, global::System.Nullable<int> OE_EL_NR, string OE_EL_KEY, string OE_EL_DESC, string OE_EL_DESC2, decimal OE_QTY, global::System.Nullable<decimal> OE_LEN, global::System.Nullable<decimal> OE_WID, global::System.Nullable<decimal> OE_THK, string OE_MAT1_KEY, string OE_MAT2_KEY, global::System.Nullable<short> OE_MAT1_QTY, global::System.Nullable<short> OE_MAT2_QTY, global::System.Nullable<decimal> OE_MAT1_THK, global::System.Nullable<decimal> OE_MAT2_THK, string OE_EF_MAT, global::System.Nullable<decimal> OE_EF_THK, global::System.Nullable<decimal> OE_EF_RIB, global::System.Nullable<decimal> OE_EF_LENP, global::System.Nullable<short> OE_EF_BA, string OE_EB_MAT, global::System.Nullable<decimal> OE_EB_THK, global::System.Nullable<decimal> OE_EB_RIB, global::System.Nullable<decimal> OE_EB_LENP, global::System.Nullable<short> OE_EB_BA, string OE_EL_MAT, global::System.Nullable<decimal> OE_EL_THK, global::System.Nullable<decimal> OE_EL_RIB, global::System.Nullable<decimal> OE_EL_LENP, global::System.Nullable<short> OE_EL_BA, string OE_ER_MAT, global::System.Nullable<decimal> OE_ER_THK, global::System.Nullable<decimal> OE_ER_RIB, global::System.Nullable<decimal> OE_ER_LENP, global::System.Nullable<short> OE_ER_BA, string OE_SUR_F, string OE_SUR_B, string OE_VAR_F, string OE_VAR_B, string OE_SUR_F2, string OE_SUR_B2, global::System.Nullable<short> OE_USE_SF, global::System.Nullable<short> OE_USE_SB, global::System.Nullable<short> OE_CORNER1, global::System.Nullable<short> OE_CORNER2, global::System.Nullable<short> OE_CORNER3, global::System.Nullable<short> OE_CORNER4, global::System.Nullable<short> OE_SURFACE, global::System.Nullable<decimal> OE_SUR_RAD, global::System.Nullable<short> OE_TEXTURE, global::System.Nullable<decimal> OE_COR_OD_LL, global::System.Nullable<decimal> OE_COR_OD_LR, global::System.Nullable<decimal> OE_COR_OD_WF, global::System.Nullable<decimal> OE_COR_OD_WB, global::System.Nullable<decimal> OE_COR_OD_T, global::System.Nullable<short> OE_CNC, global::System.Nullable<short> OE_OVER_QTY, byte[] OE_PIC, string OE_CNC_PROG, string OE_CNC_PROG2, string OE_CNC_PROG3, string OE_CNC_PROG4, string OE_PLAN, string OE_REMARK, string OE_REMARK2, string OE_REMARK3, string OE_BOX, string OE_BOX2, global::System.Nullable<decimal> OE_DIFF_FAC, string OE_EF_ET, string OE_EB_ET, string OE_EL_ET, string OE_ER_ET, global::System.Nullable<short> OE_SAW, global::System.Nullable<short> OE_MC3D, global::System.Nullable<short> OE_PRODUCTION_TYPE, global::System.Nullable<short> OE_MUL_WITH_POSQTY, string OE_CNC_FIELD, string OE_CNC_FIELD2, string OE_BLOK_ELEM_ID, string OE_CNCLIST, string OE_BLOK_ID, global::System.Nullable<decimal> OE_MON_OD_LL, global::System.Nullable<decimal> OE_MON_OD_LR, global::System.Nullable<decimal> OE_MON_OD_WF, global::System.Nullable<decimal> OE_MON_OD_WB, global::System.Nullable<decimal> OE_AUTO_OD_LL, global::System.Nullable<decimal> OE_AUTO_OD_LR, global::System.Nullable<decimal> OE_AUTO_OD_WF, global::System.Nullable<decimal> OE_AUTO_OD_WB, string OE_EL_KEY2, global::System.Nullable<short> OE_EF_CNC, global::System.Nullable<short> OE_EB_CNC, global::System.Nullable<short> OE_EL_CNC, global::System.Nullable<short> OE_ER_CNC, global::System.Nullable<short> OE_KS, string OE_TREE_INFO, string OE_TREE_NAME, global::System.Nullable<short> OE_DIRLINE, global::System.Nullable<short> OE_CHANGESIDES, global::System.Nullable<short> OE_DEF_TEXTURE, string OE_EF_CNC_PROG, string OE_EB_CNC_PROG, string OE_EL_CNC_PROG, string OE_ER_CNC_PROG, string OE_PIC_FILE, string OE_PIC_FILE2, global::System.Nullable<int> OE_IDX, global::System.Nullable<short> OE_EL_TYPE, global::System.Nullable<short> OE_TREE_REF, global::System.Nullable<decimal> OE_SUR_OVERDIM, string Original_OE_OR_KEY, int Original_OE_EL_ID) {
            // OE_OR_KEY is the only new-value string that may not be null. The check runs first,
            // so a null throws before any parameter is touched or the connection is opened.
            if ((OE_OR_KEY == null)) {
                // Throwing here leaves the command untouched, so its parameters still hold
                // whatever the previous call set. Execution never starts, so none of those values
                // are sent.
                throw new global::System.ArgumentNullException("OE_OR_KEY");
            }
            else {
                // This is the new order key, not the lookup key. Passing a value that differs from
                // Original_OE_OR_KEY moves the element to another order key.
                this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(OE_OR_KEY));
            }
            // OE_EL_ID is a plain int, so it is always written and can never become NULL. A value
            // different from Original_OE_EL_ID renumbers the element.
            this.Adapter.UpdateCommand.Parameters[1].Value = ((int)(OE_EL_ID));
            // Every optional string follows this pattern: null becomes DBNull and is stored as
            // NULL. An empty string is not null, so it is written as an empty value and the column
            // stays non-NULL.
            if ((OE_POS_KEY == null)) {
                // DBNull.Value, not C# null, is the ADO.NET marker for SQL NULL in a parameter
                // value. The same substitution appears in every optional branch below.
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                // OE_POS_KEY is passed through unchanged, with no trimming or length check, so any
                // size limit is applied by the database only when the command runs.
                this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(OE_POS_KEY));
            }
            // Every optional number follows this pattern: a Nullable without a value becomes
            // DBNull. Zero is a real value and is written as 0, so callers must pass null, not 0,
            // to clear a column.
            if ((OE_EL_NR.HasValue == true)) {
                // The cast unwraps the Nullable into a plain int for the parameter. For example,
                // OE_EL_NR = 5 stores 5, OE_EL_NR = 0 stores 0, and OE_EL_NR = null takes the else
                // branch below.
                this.Adapter.UpdateCommand.Parameters[3].Value = ((int)(OE_EL_NR.Value));
            }
            else {
                // Sending NULL for OE_EL_NR at 3 has no effect on OE_IDX at 109, the other
                // nullable int column. The two are set from separate arguments.
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            // OE_EL_KEY at 4 and OE_EL_KEY2 at 92 are far apart in the list, so each has to be
            // changed at its own index, and editing one does not shift the other.
            if ((OE_EL_KEY == null)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                // The element key is optional even though OE_OR_KEY is not, so a null element key
                // is accepted and stored as NULL.
                this.Adapter.UpdateCommand.Parameters[4].Value = ((string)(OE_EL_KEY));
            }
            // OE_EL_DESC and OE_EL_DESC2 sit side by side at 5 and 6. Both are strings, so
            // exchanging their indexes would swap the two descriptions with no type error
            // anywhere.
            if ((OE_EL_DESC == null)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((string)(OE_EL_DESC));
            }
            if ((OE_EL_DESC2 == null)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((string)(OE_EL_DESC2));
            }
            // OE_QTY is a plain decimal with no null path, so every update writes a quantity.
            this.Adapter.UpdateCommand.Parameters[7].Value = ((decimal)(OE_QTY));
            // From index 8 the three dimensions run LEN, WID, THK at 8, 9 and 10. All three are
            // decimals, so a mix-up among them still compiles and runs but stores the wrong size.
            if ((OE_LEN.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((decimal)(OE_LEN.Value));
            }
            else {
                // An unset length is stored as NULL rather than 0, so a later reader can tell a
                // missing length from a zero one.
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((OE_WID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((decimal)(OE_WID.Value));
            }
            else {
                // Example: OE_LEN = 600.0, OE_WID = null and OE_THK = 18.0 write 600.0 at 8, NULL
                // at 9 and 18.0 at 10.
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((OE_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((decimal)(OE_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            // The two materials are grouped by attribute, not by material. Keys are at 11-12,
            // quantities at 13-14 and thicknesses at 15-16. MAT1 always comes first in each pair.
            if ((OE_MAT1_KEY == null)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((string)(OE_MAT1_KEY));
            }
            if ((OE_MAT2_KEY == null)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((string)(OE_MAT2_KEY));
            }
            // The short columns accept only values from -32768 to 32767. Wider numbers have to be
            // narrowed by the caller before they reach this signature.
            if ((OE_MAT1_QTY.HasValue == true)) {
                // The quantities are set independently. OE_MAT1_QTY = 2 with OE_MAT2_QTY = null
                // stores 2 at 13 and NULL at 14 in the same statement.
                this.Adapter.UpdateCommand.Parameters[13].Value = ((short)(OE_MAT1_QTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((OE_MAT2_QTY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((short)(OE_MAT2_QTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((OE_MAT1_THK.HasValue == true)) {
                // MAT1_THK at 15 and MAT2_THK at 16 follow the MAT1-first order. OE_THK at 10 is a
                // separate thickness and is set independently of both.
                this.Adapter.UpdateCommand.Parameters[15].Value = ((decimal)(OE_MAT1_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((OE_MAT2_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((decimal)(OE_MAT2_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            // Four banding blocks follow, one per side in the order EF, EB, EL, ER. Each block
            // holds five parameters in the same order: MAT, THK, RIB, LENP, BA. Side k (counting
            // from 0) starts at index 17 + 5k. For example, ER is k = 3, so it uses 32 to 36.
            if ((OE_EF_MAT == null)) {
                // EF is side k = 0, so its block runs from 17 to 21: MAT 17, THK 18, RIB 19, LENP
                // 20, BA 21.
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((string)(OE_EF_MAT));
            }
            if ((OE_EF_THK.HasValue == true)) {
                // THK, RIB and LENP are all decimals, so within a side block only the index order
                // keeps them apart. A swap among them would go unnoticed at runtime.
                this.Adapter.UpdateCommand.Parameters[18].Value = ((decimal)(OE_EF_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((OE_EF_RIB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((decimal)(OE_EF_RIB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((OE_EF_LENP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((decimal)(OE_EF_LENP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((OE_EF_BA.HasValue == true)) {
                // BA is the only short in each banding block and closes the block at offset 4. For
                // EF that is 17 + 4 = 21.
                this.Adapter.UpdateCommand.Parameters[21].Value = ((short)(OE_EF_BA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((OE_EB_MAT == null)) {
                // EB is side k = 1, so its MAT is at 17 + 5 × 1 = 22 and its block runs to BA at
                // 26.
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((string)(OE_EB_MAT));
            }
            if ((OE_EB_THK.HasValue == true)) {
                // EB_THK is 22 + 1 = 23, the same offset 1 that THK has in every side block.
                this.Adapter.UpdateCommand.Parameters[23].Value = ((decimal)(OE_EB_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((OE_EB_RIB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((decimal)(OE_EB_RIB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((OE_EB_LENP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((decimal)(OE_EB_LENP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((OE_EB_BA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((short)(OE_EB_BA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_MAT == null)) {
                // EL is side k = 2, so MAT lands at 17 + 10 = 27 and BA at 31. Despite the shared
                // EL prefix, this column is separate from OE_EL_KEY at 4 and OE_EL_DESC at 5.
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((string)(OE_EL_MAT));
            }
            if ((OE_EL_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((decimal)(OE_EL_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_RIB.HasValue == true)) {
                // EL_RIB is at 29 = 27 + 2, matching RIB's offset 2 in each block.
                this.Adapter.UpdateCommand.Parameters[29].Value = ((decimal)(OE_EL_RIB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_LENP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((decimal)(OE_EL_LENP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_BA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((short)(OE_EL_BA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((OE_ER_MAT == null)) {
                // ER's block ends at 36, the last banding index. The surface group starts directly
                // at 37 with no gap.
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((string)(OE_ER_MAT));
            }
            if ((OE_ER_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((decimal)(OE_ER_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((OE_ER_RIB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((decimal)(OE_ER_RIB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((OE_ER_LENP.HasValue == true)) {
                // ER_LENP is at 35 = 32 + 3, which is LENP's offset in every side block.
                this.Adapter.UpdateCommand.Parameters[35].Value = ((decimal)(OE_ER_LENP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((OE_ER_BA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((short)(OE_ER_BA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            // The surface strings run front then back: SUR_F/SUR_B at 37-38, VAR_F/VAR_B at 39-40
            // and SUR_F2/SUR_B2 at 41-42. The USE_SF/USE_SB shorts at 43-44 keep the same F-then-B
            // order.
            if ((OE_SUR_F == null)) {
                // No argument means "leave this column as it is". Passing a value for SUR_F and
                // null for SUR_B writes the value at 37 and NULL at 38 in the same statement, so a
                // caller who wants to keep a column must pass its current value again.
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((string)(OE_SUR_F));
            }
            if ((OE_SUR_B == null)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((string)(OE_SUR_B));
            }
            if ((OE_VAR_F == null)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((string)(OE_VAR_F));
            }
            if ((OE_VAR_B == null)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((string)(OE_VAR_B));
            }
            if ((OE_SUR_F2 == null)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((string)(OE_SUR_F2));
            }
            if ((OE_SUR_B2 == null)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((string)(OE_SUR_B2));
            }
            if ((OE_USE_SF.HasValue == true)) {
                // USE_SF and USE_SB are shorts, not bools, so any value in the short range is
                // accepted and stored. Nothing here limits them to 0 or 1.
                this.Adapter.UpdateCommand.Parameters[43].Value = ((short)(OE_USE_SF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((OE_USE_SB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((short)(OE_USE_SB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            // The four corner values take consecutive indexes 45 to 48, CORNER1 through CORNER4,
            // so corner n is at 44 + n.
            if ((OE_CORNER1.HasValue == true)) {
                // CORNER1 is n = 1, so 44 + 1 = 45. CORNER4 gives 44 + 4 = 48.
                this.Adapter.UpdateCommand.Parameters[45].Value = ((short)(OE_CORNER1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((OE_CORNER2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((short)(OE_CORNER2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((OE_CORNER3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((short)(OE_CORNER3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((OE_CORNER4.HasValue == true)) {
                // CORNER4 closes the corner group at 48, and SURFACE follows directly at 49.
                this.Adapter.UpdateCommand.Parameters[48].Value = ((short)(OE_CORNER4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((OE_SURFACE.HasValue == true)) {
                // After the corners come single values with no grouping: SURFACE at 49 (short),
                // SUR_RAD at 50 (decimal) and TEXTURE at 51 (short).
                this.Adapter.UpdateCommand.Parameters[49].Value = ((short)(OE_SURFACE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((OE_SUR_RAD.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((decimal)(OE_SUR_RAD.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((OE_TEXTURE.HasValue == true)) {
                // OE_TEXTURE at 51 and OE_DEF_TEXTURE at 102 are separate columns, and setting one
                // here does not fill the other.
                this.Adapter.UpdateCommand.Parameters[51].Value = ((short)(OE_TEXTURE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            // The COR_OD values use the order LL, LR, WF, WB and then T, at 52 to 56. The MON_OD
            // and AUTO_OD blocks further down repeat LL, LR, WF, WB without a T, so those blocks
            // are four wide, not five.
            if ((OE_COR_OD_LL.HasValue == true)) {
                // COR_OD_LL is the base of its block at 52. The pattern is 52 + i for LL, LR, WF,
                // WB with i from 0 to 3, and T sits at 56.
                this.Adapter.UpdateCommand.Parameters[52].Value = ((decimal)(OE_COR_OD_LL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((OE_COR_OD_LR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((decimal)(OE_COR_OD_LR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((OE_COR_OD_WF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((decimal)(OE_COR_OD_WF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((OE_COR_OD_WB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((decimal)(OE_COR_OD_WB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((OE_COR_OD_T.HasValue == true)) {
                // T is the fifth COR_OD value and has no counterpart in the MON_OD or AUTO_OD
                // blocks.
                this.Adapter.UpdateCommand.Parameters[56].Value = ((decimal)(OE_COR_OD_T.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((OE_CNC.HasValue == true)) {
                // OE_CNC at 57 is a single short, separate from the per-side EF_CNC to ER_CNC
                // flags at 93 to 96.
                this.Adapter.UpdateCommand.Parameters[57].Value = ((short)(OE_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((OE_OVER_QTY.HasValue == true)) {
                // OE_OVER_QTY is a short and is bound by the short range, unlike OE_QTY at 7,
                // which is a decimal.
                this.Adapter.UpdateCommand.Parameters[58].Value = ((short)(OE_OVER_QTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            // OE_PIC is the only binary column. Null writes NULL, while an empty array is not null
            // and is written as an empty value.
            if ((OE_PIC == null)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                // Whatever array the caller passes is sent with the command, so a large picture
                // travels with every update of this row even when only another column changed.
                // Passing null clears the stored picture instead of keeping it.
                this.Adapter.UpdateCommand.Parameters[59].Value = ((byte[])(OE_PIC));
            }
            // The four CNC program strings occupy 60 to 63 in numeric order. The per-side program
            // strings are a separate block at 103 to 106.
            if ((OE_CNC_PROG == null)) {
                // CNC_PROG, with no suffix, is the first of the four at 60. CNC_PROG2 to CNC_PROG4
                // follow at 61 to 63.
                this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((string)(OE_CNC_PROG));
            }
            if ((OE_CNC_PROG2 == null)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((string)(OE_CNC_PROG2));
            }
            if ((OE_CNC_PROG3 == null)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((string)(OE_CNC_PROG3));
            }
            if ((OE_CNC_PROG4 == null)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((string)(OE_CNC_PROG4));
            }
            if ((OE_PLAN == null)) {
                // OE_PLAN at 64 separates the numbered program strings from the three remark
                // strings at 65 to 67.
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((string)(OE_PLAN));
            }
            if ((OE_REMARK == null)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((string)(OE_REMARK));
            }
            if ((OE_REMARK2 == null)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((string)(OE_REMARK2));
            }
            if ((OE_REMARK3 == null)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((string)(OE_REMARK3));
            }
            if ((OE_BOX == null)) {
                // BOX and BOX2 take 68 and 69, just before the single decimal at 70.
                this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((string)(OE_BOX));
            }
            if ((OE_BOX2 == null)) {
                this.Adapter.UpdateCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((string)(OE_BOX2));
            }
            if ((OE_DIFF_FAC.HasValue == true)) {
                // OE_DIFF_FAC at 70 is a lone decimal between string groups. An unset factor
                // stores NULL, and no default value such as 1 or 0 is put in its place.
                this.Adapter.UpdateCommand.Parameters[70].Value = ((decimal)(OE_DIFF_FAC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            // The ET strings use the same side order as the banding blocks: EF, EB, EL, ER at 71
            // to 74.
            if ((OE_EF_ET == null)) {
                // EF_ET is at 71 = 70 + 1, and ER_ET at 74 closes the group.
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((string)(OE_EF_ET));
            }
            if ((OE_EB_ET == null)) {
                this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((string)(OE_EB_ET));
            }
            if ((OE_EL_ET == null)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((string)(OE_EL_ET));
            }
            if ((OE_ER_ET == null)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((string)(OE_ER_ET));
            }
            // SAW, MC3D, PRODUCTION_TYPE and MUL_WITH_POSQTY are shorts at 75 to 78. Each one is
            // written as NULL when it has no value, not as 0.
            if ((OE_SAW.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((short)(OE_SAW.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((OE_MC3D.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((short)(OE_MC3D.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            if ((OE_PRODUCTION_TYPE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((short)(OE_PRODUCTION_TYPE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((OE_MUL_WITH_POSQTY.HasValue == true)) {
                // This method does no arithmetic on any argument. OE_MUL_WITH_POSQTY and OE_QTY
                // are each stored exactly as given.
                this.Adapter.UpdateCommand.Parameters[78].Value = ((short)(OE_MUL_WITH_POSQTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((OE_CNC_FIELD == null)) {
                // CNC_FIELD and CNC_FIELD2 at 79 and 80 are plain strings. OE_CNCLIST at 82 is
                // another, separated from them by OE_BLOK_ELEM_ID at 81.
                this.Adapter.UpdateCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((string)(OE_CNC_FIELD));
            }
            if ((OE_CNC_FIELD2 == null)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((string)(OE_CNC_FIELD2));
            }
            if ((OE_BLOK_ELEM_ID == null)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((string)(OE_BLOK_ELEM_ID));
            }
            if ((OE_CNCLIST == null)) {
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((string)(OE_CNCLIST));
            }
            if ((OE_BLOK_ID == null)) {
                // OE_BLOK_ID at 83 is written independently of OE_BLOK_ELEM_ID at 81, and nothing
                // here checks that the two agree.
                this.Adapter.UpdateCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((string)(OE_BLOK_ID));
            }
            // The MON_OD block at 84 to 87 uses the same LL, LR, WF, WB order as the COR_OD block.
            if ((OE_MON_OD_LL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((decimal)(OE_MON_OD_LL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((OE_MON_OD_LR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((decimal)(OE_MON_OD_LR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            if ((OE_MON_OD_WF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[86].Value = ((decimal)(OE_MON_OD_WF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((OE_MON_OD_WB.HasValue == true)) {
                // MON_OD_WB closes its block at 87 = 84 + 3.
                this.Adapter.UpdateCommand.Parameters[87].Value = ((decimal)(OE_MON_OD_WB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            // The AUTO_OD block at 88 to 91 uses the same LL, LR, WF, WB order, so the two blocks
            // line up: index 88 + i pairs with 84 + i.
            if ((OE_AUTO_OD_LL.HasValue == true)) {
                // Example of the pairing: AUTO_OD_WF at 90 = 88 + 2 lines up with MON_OD_WF at 86
                // = 84 + 2.
                this.Adapter.UpdateCommand.Parameters[88].Value = ((decimal)(OE_AUTO_OD_LL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((OE_AUTO_OD_LR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((decimal)(OE_AUTO_OD_LR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((OE_AUTO_OD_WF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((decimal)(OE_AUTO_OD_WF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((OE_AUTO_OD_WB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((decimal)(OE_AUTO_OD_WB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_KEY2 == null)) {
                // OE_EL_KEY2 at 92 is the last string before the per-side CNC flags.
                this.Adapter.UpdateCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[92].Value = ((string)(OE_EL_KEY2));
            }
            // The per-side CNC flags at 93 to 96 follow the banding side order EF, EB, EL, ER. The
            // per-side CNC programs at 103 to 106 use the same order, so flag 93 + i pairs with
            // program 103 + i.
            if ((OE_EF_CNC.HasValue == true)) {
                // Each flag and its program are stored independently. A flag of 0 with a non-null
                // program, or a null flag with a program, is written exactly as given.
                this.Adapter.UpdateCommand.Parameters[93].Value = ((short)(OE_EF_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            if ((OE_EB_CNC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((short)(OE_EB_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_CNC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((short)(OE_EL_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            if ((OE_ER_CNC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((short)(OE_ER_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((OE_KS.HasValue == true)) {
                // OE_KS at 97 is a lone short between the per-side CNC flags and the tree strings.
                this.Adapter.UpdateCommand.Parameters[97].Value = ((short)(OE_KS.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((OE_TREE_INFO == null)) {
                // TREE_INFO and TREE_NAME occupy 98 and 99. OE_TREE_REF, a short at 111, is set
                // much later, and no check ties it to these two.
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[98].Value = ((string)(OE_TREE_INFO));
            }
            if ((OE_TREE_NAME == null)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((string)(OE_TREE_NAME));
            }
            if ((OE_DIRLINE.HasValue == true)) {
                // DIRLINE, CHANGESIDES and DEF_TEXTURE are shorts at 100, 101 and 102, each stored
                // as NULL when unset.
                this.Adapter.UpdateCommand.Parameters[100].Value = ((short)(OE_DIRLINE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((OE_CHANGESIDES.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((short)(OE_CHANGESIDES.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((OE_DEF_TEXTURE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[102].Value = ((short)(OE_DEF_TEXTURE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            // These are the per-side program strings, in side order EF, EB, EL, ER. They are kept
            // apart from the numbered CNC_PROG columns at 60 to 63.
            if ((OE_EF_CNC_PROG == null)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((string)(OE_EF_CNC_PROG));
            }
            if ((OE_EB_CNC_PROG == null)) {
                this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((string)(OE_EB_CNC_PROG));
            }
            if ((OE_EL_CNC_PROG == null)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((string)(OE_EL_CNC_PROG));
            }
            if ((OE_ER_CNC_PROG == null)) {
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[106].Value = ((string)(OE_ER_CNC_PROG));
            }
            if ((OE_PIC_FILE == null)) {
                // PIC_FILE and PIC_FILE2 at 107 and 108 are strings stored independently of the
                // binary OE_PIC at 59. Updating one does not clear or fill the other.
                this.Adapter.UpdateCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((string)(OE_PIC_FILE));
            }
            if ((OE_PIC_FILE2 == null)) {
                this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[108].Value = ((string)(OE_PIC_FILE2));
            }
            // OE_IDX is an int, unlike the short flags around it, so it is not limited to the
            // short range.
            if ((OE_IDX.HasValue == true)) {
                // Example: OE_IDX = 40000 is stored as given here, although it would not fit any
                // of the short parameters.
                this.Adapter.UpdateCommand.Parameters[109].Value = ((int)(OE_IDX.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_TYPE.HasValue == true)) {
                // EL_TYPE at 110 and TREE_REF at 111 are shorts again, back to the narrower range
                // after the int at 109.
                this.Adapter.UpdateCommand.Parameters[110].Value = ((short)(OE_EL_TYPE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            if ((OE_TREE_REF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((short)(OE_TREE_REF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            if ((OE_SUR_OVERDIM.HasValue == true)) {
                // OE_SUR_OVERDIM at 112 is the last new-value parameter, and the original-key
                // parameters start right after it at 113.
                this.Adapter.UpdateCommand.Parameters[112].Value = ((decimal)(OE_SUR_OVERDIM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            // The original order key is required. When it is null, the exception comes after all
            // the earlier parameters have been assigned. Those values stay on the shared
            // UpdateCommand, but nothing is sent to the database.
            if ((Original_OE_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_OE_OR_KEY");
            }
            else {
                // Unlike the optional strings, this value has no DBNull branch, so only a non-null
                // string can reach index 113.
                this.Adapter.UpdateCommand.Parameters[113].Value = ((string)(Original_OE_OR_KEY));
            }
            // Original_OE_EL_ID is a plain int with no null path, and together with index 113 it
            // picks the row. Example: to renumber an element from 7 to 8, pass OE_EL_ID = 8 and
            // Original_OE_EL_ID = 7.
            this.Adapter.UpdateCommand.Parameters[114].Value = ((int)(Original_OE_EL_ID));
            // The state is captured before any Open so that the finally block can restore it.
            // Without this snapshot the method could not tell a connection it opened itself from
            // one the caller opened.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            // ConnectionState is a flags enum, so the Open bit is tested rather than comparing the
            // whole value for equality.
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // If Open throws, it throws before the try, so the finally block does not run.
                // Nothing was opened, so there is nothing to close.
                this.Adapter.UpdateCommand.Connection.Open();
            }
            // The try begins only once the connection is open, so the finally block guards exactly
            // the execution step.
            try {
                // The command runs once and returns the number of rows it reports as affected. A
                // result of 0 means nothing was changed. An exception from the database propagates
                // to the caller after the finally block runs.
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                // Example: when the original key pair matches one row, the result is 1. If that
                // row was deleted or its keys changed after the caller read them, the result is 0
                // and no exception is raised here, so a caller that needs to detect this must test
                // the returned count.
                return returnValue;
            }
            finally {
                // The connection is closed only when it was closed before this call. A connection
                // the caller opened, for example to run several updates in a row, is left open
                // even when the update throws.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    // The test is equality with Closed, so any other snapshot, such as Broken,
                    // also skips the close.
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
    }
}
