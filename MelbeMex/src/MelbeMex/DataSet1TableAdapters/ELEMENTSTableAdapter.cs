/*
 * Copies 112 arguments into the parameters of the adapter's InsertCommand and runs that command
 * once, returning the count it reports. Each argument goes to the parameter at the same position,
 * from 0 for EL_KEY to 111 for EL_SUR_OVERDIM. A null string, a null byte array or a nullable
 * without a value becomes DBNull.Value. A null EL_KEY is rejected with an exception before
 * anything else happens. The command's connection is opened only if it is not already open. It is
 * closed again only if it was closed on entry, so a caller that opens the connection itself keeps
 * it open across several calls.
 */
namespace MelbeMex.DataSet1TableAdapters
{
    
    
    public partial class ELEMENTSTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// The DataObjectMethod attribute with Insert and true marks this as the default insert
        /// method for designer data sources such as ObjectDataSource. Being virtual, it can be
        /// overridden by a subclass. Exceptions from opening the connection or executing the
        /// command are not caught here. They reach the caller after the finally block has restored
        /// the connection state. The argument order is the contract: each argument lands at a fixed
        /// parameter index.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(string EL_KEY, string EL_KEY2, string EL_DESC, string EL_DESC2, string EL_DESCS, global::System.Nullable<int> EL_ART1, global::System.Nullable<int> EL_ART2, global::System.Nullable<int> EL_ART3, global::System.Nullable<int> EL_ART4, global::System.Nullable<int> EL_ART5, string EL_MAT1_KEY, string EL_MAT2_KEY, global::System.Nullable<short> EL_MAT1_QTY, global::System.Nullable<short> EL_MAT2_QTY, global::System.Nullable<decimal> EL_MAT1_THK, global::System.Nullable<decimal> EL_MAT2_THK, string EL_EF_MAT, global::System.Nullable<decimal> EL_EF_THK, global::System.Nullable<decimal> EL_EF_RIB, global::System.Nullable<decimal> EL_EF_LENP, global::System.Nullable<short> EL_EF_BA, string EL_EB_MAT, global::System.Nullable<decimal> EL_EB_THK, global::System.Nullable<decimal> EL_EB_RIB, global::System.Nullable<decimal> EL_EB_LENP, global::System.Nullable<short> EL_EB_BA, string EL_EL_MAT, global::System.Nullable<decimal> EL_EL_THK, global::System.Nullable<decimal> EL_EL_RIB, global::System.Nullable<decimal> EL_EL_LENP, global::System.Nullable<short> EL_EL_BA, string EL_ER_MAT, global::System.Nullable<decimal> EL_ER_THK, global::System.Nullable<decimal> EL_ER_RIB, global::System.Nullable<decimal> EL_ER_LENP, global::System.Nullable<short> EL_ER_BA, string EL_SUR_F, string EL_SUR_B, string EL_VAR_F, string EL_VAR_B, global::System.Nullable<short> EL_CORNER1, global::System.Nullable<short> EL_CORNER2, global::System.Nullable<short> EL_CORNER3, global::System.Nullable<short> EL_CORNER4, global::System.Nullable<short> EL_SURFACE, global::System.Nullable<decimal> EL_SUR_RAD, global::System.Nullable<short> EL_TEXTURE, global::System.Nullable<long> EL_GROUP, global::System.Nullable<long> EL_LAYER, global::System.Nullable<decimal> EL_COR_OD_LL, global::System.Nullable<decimal> EL_COR_OD_WF, global::System.Nullable<decimal> EL_COR_OD_T, global::System.Nullable<short> EL_MAT_OD, global::System.Nullable<short> EL_CNC, global::System.Nullable<short> EL_OVER_QTY, string EL_CNC_PROG1, string EL_CNC_PROG2, byte[] EL_PIC, string EL_PLAN, string EL_REMARK, string EL_REMARK2, string EL_BOX, string EL_BOX2, byte[] EL_MEMO, global::System.Nullable<decimal> EL_DIFF_FAC, string EL_EF_ET, string EL_EB_ET, string EL_EL_ET, string EL_ER_ET, global::System.Nullable<int> EL_NR, string EL_REMARK3, string EL_CNC_PROG3, string EL_CNC_PROG4, global::System.Nullable<decimal> EL_COR_OD_LR, global::System.Nullable<decimal> EL_COR_OD_WB, string EL_SUR_F2, string EL_SUR_B2, global::System.Nullable<short> EL_USE_SF, global::System.Nullable<short> EL_USE_SB, global::System.Nullable<short> EL_SAW, global::System.Nullable<long> EL_COLOUR, global::System.Nullable<long> EL_LIN_WID, global::System.Nullable<short> EL_PRODUCTION_TYPE, global::System.Nullable<int> EL_ID, global::System.Nullable<decimal> EL_MON_OD_LL, global::System.Nullable<decimal> EL_MON_OD_LR, global::System.Nullable<decimal> EL_MON_OD_WF, global::System.Nullable<decimal> EL_MON_OD_WB, global::System.Nullable<short> EL_EF_CNC, global::System.Nullable<short> EL_EB_CNC, global::System.Nullable<short> EL_EL_CNC, global::System.Nullable<short> EL_ER_CNC, string EL_MAC, string EL_CUSTOM01, string EL_CUSTOM02, string EL_CUSTOM03, string EL_CUSTOM04, string EL_CUSTOM05, string EL_CUSTOM06, string EL_CUSTOM07, string EL_CUSTOM08, string EL_CUSTOM09, string EL_CUSTOM10, global::System.Nullable<short> EL_MUL_WITH_POS_QTY, global::System.Nullable<short> EL_DIRLINE, global::System.Nullable<short> EL_CHANGESIDES, global::System.Nullable<short> EL_DEF_TEXTURE, string EL_BLOK_ELEM_ID, string EL_BLOK_ID, string EL_PIC_FILE, string EL_PIC_FILE2, global::System.Nullable<decimal> EL_SUR_OVERDIM)
        {
            // EL_KEY is the only argument whose null is refused; every other argument maps null to
            // DBNull. The check runs first, so a null key throws before any parameter is written
            // and before the connection is touched.
            if ((EL_KEY == null))
            {
                // The exception carries the parameter name "EL_KEY". An empty string is not null,
                // so "" passes this check and is written as an empty string.
                throw new global::System.ArgumentNullException("EL_KEY");
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((string)(EL_KEY));
            }
            // From here on, a null string goes to DBNull.Value and a non-null one is stored
            // unchanged. EL_KEY2 fills index 1, and each later block targets the next index up.
            if ((EL_KEY2 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(EL_KEY2));
            }
            // EL_DESC goes to index 2. A null and an empty string reach the command differently:
            // null becomes DBNull, while "" stays an empty string.
            if ((EL_DESC == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(EL_DESC));
            }
            // EL_DESC2 goes to index 3. No trimming or length check is done here, so any size
            // limit is left to the parameter definition or the database.
            if ((EL_DESC2 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(EL_DESC2));
            }
            // EL_DESCS at index 4 closes the run of five string arguments at positions 0 to 4. The
            // numeric blocks that follow test HasValue instead of comparing with null.
            if ((EL_DESCS == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(EL_DESCS));
            }
            // For a Nullable<int>, the value branch comes first. For example, EL_ART1 = 7 sets
            // Parameters[5].Value to the int 7, while EL_ART1 = null sets it to DBNull.Value.
            if ((EL_ART1.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((int)(EL_ART1.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            // EL_ART2 fills index 6. A value of 0 has HasValue true, so it is sent as 0 rather
            // than as DBNull.
            if ((EL_ART2.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((int)(EL_ART2.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            // EL_ART3 fills index 7 in the same int-or-DBNull way.
            if ((EL_ART3.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((int)(EL_ART3.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            // EL_ART4 fills index 8. The int type already limits it to the Int32 range, so no
            // range check is needed here.
            if ((EL_ART4.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((int)(EL_ART4.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            // EL_ART5 at index 9 is the last of the five int arguments at positions 5 through 9.
            if ((EL_ART5.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((int)(EL_ART5.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            // EL_MAT1_KEY goes to index 10. The text is not checked against any other table here;
            // only null versus non-null is decided.
            if ((EL_MAT1_KEY == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((string)(EL_MAT1_KEY));
            }
            // EL_MAT2_KEY goes to index 11, just after EL_MAT1_KEY, so the two key strings sit
            // side by side before their quantities.
            if ((EL_MAT2_KEY == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((string)(EL_MAT2_KEY));
            }
            // EL_MAT1_QTY is a Nullable<short> and goes to index 12. The type bounds it to
            // -32768..32767 before it arrives, and a negative value is passed on as is.
            if ((EL_MAT1_QTY.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((short)(EL_MAT1_QTY.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            // EL_MAT2_QTY goes to index 13. For example, 2 is written as the short 2, and no value
            // is written as DBNull.
            if ((EL_MAT2_QTY.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((short)(EL_MAT2_QTY.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            // EL_MAT1_THK is a Nullable<decimal> and goes to index 14. The decimal is stored as
            // given, for example 18.5. Any rounding to a column scale happens outside this method.
            if ((EL_MAT1_THK.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((decimal)(EL_MAT1_THK.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            // EL_MAT2_THK goes to index 15, closing the block at positions 10 to 15 that pairs two
            // keys, two quantities and two decimals.
            if ((EL_MAT2_THK.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((decimal)(EL_MAT2_THK.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            // Positions 16 to 35 repeat one five-argument pattern for the EF, EB, EL and ER
            // groups: a string MAT, the decimals THK, RIB and LENP, and a short BA. The groups
            // start at 16, 21, 26 and 31. EL_EF_MAT opens the first group.
            if ((EL_EF_MAT == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = ((string)(EL_EF_MAT));
            }
            // EL_EF_THK goes to index 17 as a decimal, or as DBNull when it has no value.
            if ((EL_EF_THK.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = ((decimal)(EL_EF_THK.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            // EL_EF_RIB goes to index 18. A value of 0m is a real value and is sent as zero.
            if ((EL_EF_RIB.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = ((decimal)(EL_EF_RIB.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            // EL_EF_LENP goes to index 19, the third decimal of the EF group.
            if ((EL_EF_LENP.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = ((decimal)(EL_EF_LENP.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            // EL_EF_BA is a short at index 20 and ends the EF group. The next index, 21, starts
            // the EB group.
            if ((EL_EF_BA.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = ((short)(EL_EF_BA.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            // EL_EB_MAT opens the EB group at index 21. This is 16 plus 5, following the group
            // stride described at EL_EF_MAT.
            if ((EL_EB_MAT == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = ((string)(EL_EB_MAT));
            }
            // EL_EB_THK goes to index 22, matching EL_EF_THK's slot one group later.
            if ((EL_EB_THK.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = ((decimal)(EL_EB_THK.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            // EL_EB_RIB goes to index 23.
            if ((EL_EB_RIB.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = ((decimal)(EL_EB_RIB.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            // EL_EB_LENP goes to index 24.
            if ((EL_EB_LENP.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = ((decimal)(EL_EB_LENP.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            // EL_EB_BA goes to index 25 and ends the EB group.
            if ((EL_EB_BA.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = ((short)(EL_EB_BA.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            // EL_EL_MAT opens the EL group at index 26, which is 16 plus 2 × 5.
            if ((EL_EL_MAT == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = ((string)(EL_EL_MAT));
            }
            // EL_EL_THK goes to index 27.
            if ((EL_EL_THK.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = ((decimal)(EL_EL_THK.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = global::System.DBNull.Value;
            }
            // EL_EL_RIB goes to index 28.
            if ((EL_EL_RIB.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = ((decimal)(EL_EL_RIB.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = global::System.DBNull.Value;
            }
            // EL_EL_LENP goes to index 29.
            if ((EL_EL_LENP.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = ((decimal)(EL_EL_LENP.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = global::System.DBNull.Value;
            }
            // EL_EL_BA goes to index 30 and ends the EL group.
            if ((EL_EL_BA.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = ((short)(EL_EL_BA.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = global::System.DBNull.Value;
            }
            // EL_ER_MAT opens the last group at index 31, which is 16 plus 3 × 5.
            if ((EL_ER_MAT == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = ((string)(EL_ER_MAT));
            }
            // EL_ER_THK goes to index 32.
            if ((EL_ER_THK.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = ((decimal)(EL_ER_THK.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = global::System.DBNull.Value;
            }
            // EL_ER_RIB goes to index 33.
            if ((EL_ER_RIB.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = ((decimal)(EL_ER_RIB.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = global::System.DBNull.Value;
            }
            // EL_ER_LENP goes to index 34.
            if ((EL_ER_LENP.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = ((decimal)(EL_ER_LENP.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = global::System.DBNull.Value;
            }
            // EL_ER_BA at index 35 is the last slot of the four repeated groups. Inserting an
            // argument anywhere before here would shift every later index by one.
            if ((EL_ER_BA.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = ((short)(EL_ER_BA.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = global::System.DBNull.Value;
            }
            // EL_SUR_F goes to index 36. The four strings at 36 to 39 come in F/B pairs. Their
            // counterparts EL_SUR_F2 and EL_SUR_B2 sit far later, at 75 and 76.
            if ((EL_SUR_F == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = ((string)(EL_SUR_F));
            }
            // EL_SUR_B goes to index 37.
            if ((EL_SUR_B == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = ((string)(EL_SUR_B));
            }
            // EL_VAR_F goes to index 38.
            if ((EL_VAR_F == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[38])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[38])).Value = ((string)(EL_VAR_F));
            }
            // EL_VAR_B goes to index 39.
            if ((EL_VAR_B == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[39])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[39])).Value = ((string)(EL_VAR_B));
            }
            // EL_CORNER1 through EL_CORNER4 fill indices 40 to 43 as shorts. EL_CORNER1 = 1, for
            // example, writes the short 1 at index 40.
            if ((EL_CORNER1.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[40])).Value = ((short)(EL_CORNER1.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[40])).Value = global::System.DBNull.Value;
            }
            // EL_CORNER2 goes to index 41.
            if ((EL_CORNER2.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[41])).Value = ((short)(EL_CORNER2.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[41])).Value = global::System.DBNull.Value;
            }
            // EL_CORNER3 goes to index 42.
            if ((EL_CORNER3.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[42])).Value = ((short)(EL_CORNER3.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[42])).Value = global::System.DBNull.Value;
            }
            // EL_CORNER4 goes to index 43.
            if ((EL_CORNER4.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[43])).Value = ((short)(EL_CORNER4.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[43])).Value = global::System.DBNull.Value;
            }
            // EL_SURFACE is a short at index 44.
            if ((EL_SURFACE.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[44])).Value = ((short)(EL_SURFACE.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[44])).Value = global::System.DBNull.Value;
            }
            // EL_SUR_RAD is the only decimal in this stretch, at index 45, between two short
            // arguments.
            if ((EL_SUR_RAD.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[45])).Value = ((decimal)(EL_SUR_RAD.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[45])).Value = global::System.DBNull.Value;
            }
            // EL_TEXTURE is a short at index 46.
            if ((EL_TEXTURE.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[46])).Value = ((short)(EL_TEXTURE.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[46])).Value = global::System.DBNull.Value;
            }
            // EL_GROUP is a Nullable<long> at index 47. A value such as 3000000000, beyond the int
            // range, is still written unchanged as a long.
            if ((EL_GROUP.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[47])).Value = ((long)(EL_GROUP.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[47])).Value = global::System.DBNull.Value;
            }
            // EL_LAYER is a long at index 48, written like EL_GROUP.
            if ((EL_LAYER.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[48])).Value = ((long)(EL_LAYER.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[48])).Value = global::System.DBNull.Value;
            }
            // EL_COR_OD_LL goes to index 49. The related EL_COR_OD_LR and EL_COR_OD_WB are at 73
            // and 74, so indices do not follow name families.
            if ((EL_COR_OD_LL.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[49])).Value = ((decimal)(EL_COR_OD_LL.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[49])).Value = global::System.DBNull.Value;
            }
            // EL_COR_OD_WF goes to index 50.
            if ((EL_COR_OD_WF.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[50])).Value = ((decimal)(EL_COR_OD_WF.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[50])).Value = global::System.DBNull.Value;
            }
            // EL_COR_OD_T goes to index 51.
            if ((EL_COR_OD_T.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[51])).Value = ((decimal)(EL_COR_OD_T.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[51])).Value = global::System.DBNull.Value;
            }
            // EL_MAT_OD is a short at index 52.
            if ((EL_MAT_OD.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[52])).Value = ((short)(EL_MAT_OD.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[52])).Value = global::System.DBNull.Value;
            }
            // EL_CNC is a short at index 53.
            if ((EL_CNC.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[53])).Value = ((short)(EL_CNC.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[53])).Value = global::System.DBNull.Value;
            }
            // EL_OVER_QTY is a short at index 54. A value of 0 is sent as 0, not as DBNull,
            // because only HasValue is tested.
            if ((EL_OVER_QTY.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[54])).Value = ((short)(EL_OVER_QTY.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[54])).Value = global::System.DBNull.Value;
            }
            // EL_CNC_PROG1 goes to index 55. PROG1 and PROG2 are here at 55 and 56, while PROG3
            // and PROG4 are at 71 and 72.
            if ((EL_CNC_PROG1 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[55])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[55])).Value = ((string)(EL_CNC_PROG1));
            }
            // EL_CNC_PROG2 goes to index 56.
            if ((EL_CNC_PROG2 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[56])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[56])).Value = ((string)(EL_CNC_PROG2));
            }
            // EL_PIC is a byte array at index 57 and uses the same null test as strings. An empty
            // array of length 0 is not null, so it is sent as zero bytes rather than DBNull.
            if ((EL_PIC == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[57])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[57])).Value = ((byte[])(EL_PIC));
            }
            // EL_PLAN is a string at index 58.
            if ((EL_PLAN == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[58])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[58])).Value = ((string)(EL_PLAN));
            }
            // EL_REMARK goes to index 59. EL_REMARK2 follows at 60, but EL_REMARK3 is at 70.
            if ((EL_REMARK == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[59])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[59])).Value = ((string)(EL_REMARK));
            }
            // EL_REMARK2 goes to index 60.
            if ((EL_REMARK2 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[60])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[60])).Value = ((string)(EL_REMARK2));
            }
            // EL_BOX goes to index 61.
            if ((EL_BOX == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[61])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[61])).Value = ((string)(EL_BOX));
            }
            // EL_BOX2 goes to index 62.
            if ((EL_BOX2 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[62])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[62])).Value = ((string)(EL_BOX2));
            }
            // EL_MEMO is the second byte array, at index 63. Like EL_PIC, only null maps to
            // DBNull.
            if ((EL_MEMO == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[63])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[63])).Value = ((byte[])(EL_MEMO));
            }
            // EL_DIFF_FAC is a decimal at index 64.
            if ((EL_DIFF_FAC.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[64])).Value = ((decimal)(EL_DIFF_FAC.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[64])).Value = global::System.DBNull.Value;
            }
            // The strings at 65 to 68 take the same EF, EB, EL, ER order as the groups at 16 to
            // 35. EL_EF_ET comes first, at index 65.
            if ((EL_EF_ET == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[65])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[65])).Value = ((string)(EL_EF_ET));
            }
            // EL_EB_ET goes to index 66.
            if ((EL_EB_ET == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[66])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[66])).Value = ((string)(EL_EB_ET));
            }
            // EL_EL_ET goes to index 67.
            if ((EL_EL_ET == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[67])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[67])).Value = ((string)(EL_EL_ET));
            }
            // EL_ER_ET goes to index 68.
            if ((EL_ER_ET == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[68])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[68])).Value = ((string)(EL_ER_ET));
            }
            // EL_NR is a Nullable<int> at index 69. For example, EL_NR = 12 writes the int 12, and
            // null writes DBNull.
            if ((EL_NR.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[69])).Value = ((int)(EL_NR.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[69])).Value = global::System.DBNull.Value;
            }
            // EL_REMARK3 goes to index 70.
            if ((EL_REMARK3 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[70])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[70])).Value = ((string)(EL_REMARK3));
            }
            // EL_CNC_PROG3 goes to index 71.
            if ((EL_CNC_PROG3 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[71])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[71])).Value = ((string)(EL_CNC_PROG3));
            }
            // EL_CNC_PROG4 goes to index 72.
            if ((EL_CNC_PROG4 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[72])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[72])).Value = ((string)(EL_CNC_PROG4));
            }
            // EL_COR_OD_LR is a decimal at index 73, far from EL_COR_OD_LL at 49.
            if ((EL_COR_OD_LR.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[73])).Value = ((decimal)(EL_COR_OD_LR.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[73])).Value = global::System.DBNull.Value;
            }
            // EL_COR_OD_WB is a decimal at index 74.
            if ((EL_COR_OD_WB.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[74])).Value = ((decimal)(EL_COR_OD_WB.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[74])).Value = global::System.DBNull.Value;
            }
            // EL_SUR_F2 is a string at index 75.
            if ((EL_SUR_F2 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[75])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[75])).Value = ((string)(EL_SUR_F2));
            }
            // EL_SUR_B2 is a string at index 76.
            if ((EL_SUR_B2 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[76])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[76])).Value = ((string)(EL_SUR_B2));
            }
            // EL_USE_SF is a short at index 77.
            if ((EL_USE_SF.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[77])).Value = ((short)(EL_USE_SF.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[77])).Value = global::System.DBNull.Value;
            }
            // EL_USE_SB is a short at index 78.
            if ((EL_USE_SB.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[78])).Value = ((short)(EL_USE_SB.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[78])).Value = global::System.DBNull.Value;
            }
            // EL_SAW is a short at index 79.
            if ((EL_SAW.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[79])).Value = ((short)(EL_SAW.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[79])).Value = global::System.DBNull.Value;
            }
            // EL_COLOUR is a Nullable<long> at index 80 and keeps the full 64-bit value.
            if ((EL_COLOUR.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[80])).Value = ((long)(EL_COLOUR.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[80])).Value = global::System.DBNull.Value;
            }
            // EL_LIN_WID is a long at index 81.
            if ((EL_LIN_WID.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[81])).Value = ((long)(EL_LIN_WID.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[81])).Value = global::System.DBNull.Value;
            }
            // EL_PRODUCTION_TYPE is a short at index 82.
            if ((EL_PRODUCTION_TYPE.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[82])).Value = ((short)(EL_PRODUCTION_TYPE.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[82])).Value = global::System.DBNull.Value;
            }
            // EL_ID is a Nullable<int> at index 83. With no value it is sent as DBNull; this
            // method produces no value of its own for it.
            if ((EL_ID.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[83])).Value = ((int)(EL_ID.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[83])).Value = global::System.DBNull.Value;
            }
            // EL_MON_OD_LL, LR, WF and WB fill indices 84 to 87 as decimals, in that order.
            // EL_MON_OD_LL comes first.
            if ((EL_MON_OD_LL.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[84])).Value = ((decimal)(EL_MON_OD_LL.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[84])).Value = global::System.DBNull.Value;
            }
            // EL_MON_OD_LR goes to index 85.
            if ((EL_MON_OD_LR.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[85])).Value = ((decimal)(EL_MON_OD_LR.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[85])).Value = global::System.DBNull.Value;
            }
            // EL_MON_OD_WF goes to index 86.
            if ((EL_MON_OD_WF.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[86])).Value = ((decimal)(EL_MON_OD_WF.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[86])).Value = global::System.DBNull.Value;
            }
            // EL_MON_OD_WB goes to index 87.
            if ((EL_MON_OD_WB.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[87])).Value = ((decimal)(EL_MON_OD_WB.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[87])).Value = global::System.DBNull.Value;
            }
            // The shorts at 88 to 91 follow the EF, EB, EL, ER order again. EL_EF_CNC is at 88.
            if ((EL_EF_CNC.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[88])).Value = ((short)(EL_EF_CNC.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[88])).Value = global::System.DBNull.Value;
            }
            // EL_EB_CNC goes to index 89.
            if ((EL_EB_CNC.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[89])).Value = ((short)(EL_EB_CNC.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[89])).Value = global::System.DBNull.Value;
            }
            // EL_EL_CNC goes to index 90.
            if ((EL_EL_CNC.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[90])).Value = ((short)(EL_EL_CNC.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[90])).Value = global::System.DBNull.Value;
            }
            // EL_ER_CNC goes to index 91.
            if ((EL_ER_CNC.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[91])).Value = ((short)(EL_ER_CNC.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[91])).Value = global::System.DBNull.Value;
            }
            // EL_MAC is a string at index 92.
            if ((EL_MAC == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[92])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[92])).Value = ((string)(EL_MAC));
            }
            // EL_CUSTOM01 through EL_CUSTOM10 fill indices 93 to 102. The index is the custom
            // number plus 92, for example EL_CUSTOM05 at 97.
            if ((EL_CUSTOM01 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[93])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[93])).Value = ((string)(EL_CUSTOM01));
            }
            // EL_CUSTOM02 goes to index 94.
            if ((EL_CUSTOM02 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[94])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[94])).Value = ((string)(EL_CUSTOM02));
            }
            // EL_CUSTOM03 goes to index 95.
            if ((EL_CUSTOM03 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[95])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[95])).Value = ((string)(EL_CUSTOM03));
            }
            // EL_CUSTOM04 goes to index 96.
            if ((EL_CUSTOM04 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[96])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[96])).Value = ((string)(EL_CUSTOM04));
            }
            // EL_CUSTOM05 goes to index 97.
            if ((EL_CUSTOM05 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[97])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[97])).Value = ((string)(EL_CUSTOM05));
            }
            // EL_CUSTOM06 goes to index 98.
            if ((EL_CUSTOM06 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[98])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[98])).Value = ((string)(EL_CUSTOM06));
            }
            // EL_CUSTOM07 goes to index 99.
            if ((EL_CUSTOM07 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[99])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[99])).Value = ((string)(EL_CUSTOM07));
            }
            // EL_CUSTOM08 goes to index 100.
            if ((EL_CUSTOM08 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[100])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[100])).Value = ((string)(EL_CUSTOM08));
            }
            // EL_CUSTOM09 goes to index 101.
            if ((EL_CUSTOM09 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[101])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[101])).Value = ((string)(EL_CUSTOM09));
            }
            // EL_CUSTOM10 is at index 102, the last of the ten custom strings.
            if ((EL_CUSTOM10 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[102])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[102])).Value = ((string)(EL_CUSTOM10));
            }
            // EL_MUL_WITH_POS_QTY is a short at index 103 and starts four shorts at 103 to 106.
            if ((EL_MUL_WITH_POS_QTY.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[103])).Value = ((short)(EL_MUL_WITH_POS_QTY.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[103])).Value = global::System.DBNull.Value;
            }
            // EL_DIRLINE goes to index 104.
            if ((EL_DIRLINE.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[104])).Value = ((short)(EL_DIRLINE.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[104])).Value = global::System.DBNull.Value;
            }
            // EL_CHANGESIDES goes to index 105.
            if ((EL_CHANGESIDES.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[105])).Value = ((short)(EL_CHANGESIDES.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[105])).Value = global::System.DBNull.Value;
            }
            // EL_DEF_TEXTURE goes to index 106.
            if ((EL_DEF_TEXTURE.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[106])).Value = ((short)(EL_DEF_TEXTURE.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[106])).Value = global::System.DBNull.Value;
            }
            // EL_BLOK_ELEM_ID is a string at index 107, not a number, so it uses the null test
            // rather than HasValue.
            if ((EL_BLOK_ELEM_ID == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[107])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[107])).Value = ((string)(EL_BLOK_ELEM_ID));
            }
            // EL_BLOK_ID is a string at index 108.
            if ((EL_BLOK_ID == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[108])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[108])).Value = ((string)(EL_BLOK_ID));
            }
            // EL_PIC_FILE is a string at index 109. It is kept apart from the byte array EL_PIC at
            // 57.
            if ((EL_PIC_FILE == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[109])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[109])).Value = ((string)(EL_PIC_FILE));
            }
            // EL_PIC_FILE2 is a string at index 110.
            if ((EL_PIC_FILE2 == null))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[110])).Value = global::System.DBNull.Value;
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[110])).Value = ((string)(EL_PIC_FILE2));
            }
            // EL_SUR_OVERDIM at index 111 is the last parameter written, so the command needs at
            // least 112 parameters. Any parameter beyond 111 keeps whatever Value it already held.
            if ((EL_SUR_OVERDIM.HasValue == true))
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[111])).Value = ((decimal)(EL_SUR_OVERDIM.Value));
            }
            else
            {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[111])).Value = global::System.DBNull.Value;
            }
            // The state is recorded before anything is opened, so the finally block can tell a
            // connection opened here from one the caller had already opened.
            global::System.Data.ConnectionState previousConnectionState = ((global::System.Data.Common.DbConnection)(this.Adapter.InsertCommand.Connection)).State;
            // ConnectionState is a flags enum with Closed = 0 and Open = 1, so only the Open bit
            // is tested. Closed gives 0 & 1 = 0, which is not Open, so the connection is opened.
            // Open, even combined with Executing or Fetching, skips the call.
            if (((((global::System.Data.Common.DbConnection)(this.Adapter.InsertCommand.Connection)).State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open))
            {
                ((global::System.Data.Common.DbConnection)(this.Adapter.InsertCommand.Connection)).Open();
            }
            // returnValue is declared outside the try so it can be returned after the finally
            // block has run.
            int returnValue;
            // The finally block runs whether ExecuteNonQuery succeeds or throws. An exception
            // still propagates afterwards, and no count is returned.
            try
            {
                // ExecuteNonQuery returns the number of rows the provider reports as affected, for
                // example 1 when one row is added. The parameter values written above are what it
                // sends.
                returnValue = ((int)(((global::System.Data.Common.DbCommand)(this.Adapter.InsertCommand)).ExecuteNonQuery()));
            }
            finally
            {
                // Only a connection that was exactly Closed on entry is closed here. One the
                // caller had open stays open for the caller's further use.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed))
                {
                    ((global::System.Data.Common.DbConnection)(this.Adapter.InsertCommand.Connection)).Close();
                }
            }
            // The count is returned as reported. It is not checked against 1 here, so callers that
            // need exactly one row must test it themselves.
            return returnValue;
        }
    }
}
