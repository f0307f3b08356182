#pragma warning disable 1591

namespace MelbeMex.DataSet1TableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class ORELEMENTSTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// Returns the result of ExecuteNonQuery, which is the row count the provider reports for
        /// the command. Apart from the OE_OR_KEY check, nothing is validated here. Lengths, ranges
        /// and duplicate keys are left to the command and the database, and their errors come back
        /// as exceptions from the execute step. The method is virtual, so a subclass can replace
        /// how the parameters are bound. The DebuggerNonUserCode attribute makes the debugger step
        /// over this body when only user code is being debugged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(string OE_OR_KEY, int OE_EL_ID, string OE_POS_KEY, global::System.Nullable<int> OE_EL_NR, string OE_EL_KEY, string OE_EL_DESC, string OE_EL_DESC2, decimal OE_QTY, global::System.Nullable<decimal> OE_LEN, global::System.Nullable<decimal> OE_WID, global::System.Nullable<decimal> OE_THK, string OE_MAT1_KEY, string OE_MAT2_KEY, global::System.Nullable<short> OE_MAT1_QTY, global::System.Nullable<short> OE_MAT2_QTY, global::System.Nullable<decimal> OE_MAT1_THK, global::System.Nullable<decimal> OE_MAT2_THK, string OE_EF_MAT, global::System.Nullable<decimal> OE_EF_THK, global::System.Nullable<decimal> OE_EF_RIB, global::System.Nullable<decimal> OE_EF_LENP, global::System.Nullable<short> OE_EF_BA, string OE_EB_MAT, global::System.Nullable<decimal> OE_EB_THK, global::System.Nullable<decimal> OE_EB_RIB, global::System.Nullable<decimal> OE_EB_LENP, global::System.Nullable<short> OE_EB_BA, string OE_EL_MAT, global::System.Nullable<decimal> OE_EL_THK, global::System.Nullable<decimal> OE_EL_RIB, global::System.Nullable<decimal> OE_EL_LENP, global::System.Nullable<short> OE_EL_BA, string OE_ER_MAT, global::System.Nullable<decimal> OE_ER_THK, global::System.Nullable<decimal> OE_ER_RIB, global::System.Nullable<decimal> OE_ER_LENP, global::System.Nullable<short> OE_ER_BA, string OE_SUR_F, string OE_SUR_B, string OE_VAR_F, string OE_VAR_B, string OE_SUR_F2, string OE_SUR_B2, global::System.Nullable<short> OE_USE_SF, global::System.Nullable<short> OE_USE_SB, global::System.Nullable<short> OE_CORNER1, global::System.Nullable<short> OE_CORNER2, global::System.Nullable<short> OE_CORNER3, global::System.Nullable<short> OE_CORNER4, global::System.Nullable<short> OE_SURFACE, global::System.Nullable<decimal> OE_SUR_RAD, global::System.Nullable<short> OE_TEXTURE, global::System.Nullable<decimal> OE_COR_OD_LL, global::System.Nullable<decimal> OE_COR_OD_LR, global::System.Nullable<decimal> OE_COR_OD_WF, global::System.Nullable<decimal> OE_COR_OD_WB, global::System.Nullable<decimal> OE_COR_OD_T, global::System.Nullable<short> OE_CNC, global::System.Nullable<short> OE_OVER_QTY, byte[] OE_PIC, string OE_CNC_PROG, string OE_CNC_PROG2, string OE_CNC_PROG3, string OE_CNC_PROG4, string OE_PLAN, string OE_REMARK, string OE_REMARK2, string OE_REMARK3, string OE_BOX, string OE_BOX2, global::System.Nullable<decimal> OE_DIFF_FAC, string OE_EF_ET, string OE_EB_ET, string OE_EL_ET, string OE_ER_ET, global::System.Nullable<short> OE_SAW, global::System.Nullable<short> OE_MC3D, global::System.Nullable<short> OE_PRODUCTION_TYPE, global::System.Nullable<short> OE_MUL_WITH_POSQTY, string OE_CNC_FIELD, string OE_CNC_FIELD2, string OE_BLOK_ELEM_ID, string OE_CNCLIST, string OE_BLOK_ID, global::System.Nullable<decimal> OE_MON_OD_LL, global::System.Nullable<decimal> OE_MON_OD_LR, global::System.Nullable<decimal> OE_MON_OD_WF, global::System.Nullable<decimal> OE_MON_OD_WB, global::System.Nullable<decimal> OE_AUTO_OD_LL, global::System.Nullable<decimal> OE_AUTO_OD_LR, global::System.Nullable<decimal> OE_AUTO_OD_WF, global::System.Nullable<decimal> OE_AUTO_OD_WB, string OE_EL_KEY2, global::System.Nullable<short> OE_EF_CNC, global::System.Nullable<short> OE_EB_CNC, global::System.Nullable<short> OE_EL_CNC, global::System.Nullable<short> OE_ER_CNC, global::System.Nullable<short> OE_KS, string OE_TREE_INFO, string OE_TREE_NAME, global::System.Nullable<short> OE_DIRLINE, global::System.Nullable<short> OE_CHANGESIDES, global::System.Nullable<short> OE_DEF_TEXTURE, string OE_EF_CNC_PROG, string OE_EB_CNC_PROG, string OE_EL_CNC_PROG, string OE_ER_CNC_PROG, string OE_PIC_FILE, string OE_PIC_FILE2, global::System.Nullable<int> OE_IDX, global::System.Nullable<short> OE_EL_TYPE, global::System.Nullable<short> OE_TREE_REF, global::System.Nullable<decimal> OE_SUR_OVERDIM) {
            // OE_OR_KEY is the only reference argument that throws instead of becoming DBNull. The
            // check runs before any parameter is written. A call with a null key therefore leaves
            // the command's parameter values from the previous call untouched and never reaches
            // the database.
            if ((OE_OR_KEY == null)) {
                throw new global::System.ArgumentNullException("OE_OR_KEY");
            }
            else {
                // Each argument is bound by its numeric index and not by parameter name. Every
                // index here must match the position of the same column's parameter in
                // InsertCommand's collection. If one side is reordered without the other, values
                // land in the wrong columns, or a conversion fails when the types differ.
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(OE_OR_KEY));
            }
            // OE_EL_ID is a plain int with no null branch, so this column can never be sent as
            // DBNull from this method. A default of 0 is sent as 0.
            this.Adapter.InsertCommand.Parameters[1].Value = ((int)(OE_EL_ID));
            // The rule for strings is that only a null reference becomes DBNull.Value. An empty
            // string is not null, so it is sent as an empty string and the column gets "" rather
            // than NULL. Callers who want NULL must pass null.
            if ((OE_POS_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(OE_POS_KEY));
            }
            // The rule for Nullable arguments is that HasValue decides the branch. For example,
            // OE_EL_NR = 5 sends the int 5, and OE_EL_NR = null sends DBNull.Value. A parameter is
            // never set to a C# null, which ADO.NET would not treat as a database NULL.
            if ((OE_EL_NR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((int)(OE_EL_NR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = ((string)(OE_EL_KEY));
            }
            if ((OE_EL_DESC == null)) {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = ((string)(OE_EL_DESC));
            }
            if ((OE_EL_DESC2 == null)) {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = ((string)(OE_EL_DESC2));
            }
            // OE_QTY, like OE_EL_ID, is a non-nullable decimal, so a quantity is always sent. Zero
            // or negative values are passed through unchanged, because this method does not check
            // them.
            this.Adapter.InsertCommand.Parameters[7].Value = ((decimal)(OE_QTY));
            // For example, OE_LEN = 1200.5m puts 1200.5m in parameter 8. Omitting a value by
            // passing null puts DBNull.Value there, and the width and thickness at indices 9 and
            // 10 follow the same rule.
            if ((OE_LEN.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((decimal)(OE_LEN.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((OE_WID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((decimal)(OE_WID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((OE_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((decimal)(OE_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((OE_MAT1_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = ((string)(OE_MAT1_KEY));
            }
            if ((OE_MAT2_KEY == null)) {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = ((string)(OE_MAT2_KEY));
            }
            // Short-typed arguments such as OE_MAT1_QTY are stored as short, so the command
            // parameter must accept a 16-bit value. Callers holding an int must narrow it before
            // the call, because the method signature takes short.
            if ((OE_MAT1_QTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((short)(OE_MAT1_QTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((OE_MAT2_QTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((short)(OE_MAT2_QTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((OE_MAT1_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((decimal)(OE_MAT1_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((OE_MAT2_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((decimal)(OE_MAT2_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            // Indices 17 to 36 form four blocks of five values in the same pattern: MAT string,
            // THK decimal, RIB decimal, LENP decimal and BA short. The blocks appear in the order
            // EF, EB, EL, ER. This block covers EF at indices 17 to 21.
            if ((OE_EF_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = ((string)(OE_EF_MAT));
            }
            if ((OE_EF_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((decimal)(OE_EF_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((OE_EF_RIB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((decimal)(OE_EF_RIB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((OE_EF_LENP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((decimal)(OE_EF_LENP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((OE_EF_BA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((short)(OE_EF_BA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            // This is the EB block of the same five-value pattern, at indices 22 to 26.
            if ((OE_EB_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = ((string)(OE_EB_MAT));
            }
            if ((OE_EB_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((decimal)(OE_EB_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((OE_EB_RIB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((decimal)(OE_EB_RIB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((OE_EB_LENP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((decimal)(OE_EB_LENP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((OE_EB_BA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((short)(OE_EB_BA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            // This is the EL block, at indices 27 to 31. Its MAT string is a separate argument
            // from OE_EL_KEY at index 4.
            if ((OE_EL_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = ((string)(OE_EL_MAT));
            }
            if ((OE_EL_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((decimal)(OE_EL_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_RIB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((decimal)(OE_EL_RIB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_LENP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((decimal)(OE_EL_LENP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_BA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((short)(OE_EL_BA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            // This is the ER block, the last of the four, at indices 32 to 36.
            if ((OE_ER_MAT == null)) {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = ((string)(OE_ER_MAT));
            }
            if ((OE_ER_THK.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((decimal)(OE_ER_THK.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((OE_ER_RIB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((decimal)(OE_ER_RIB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((OE_ER_LENP.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((decimal)(OE_ER_LENP.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((OE_ER_BA.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((short)(OE_ER_BA.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            // Indices 37 to 42 are six strings, each using the null-to-DBNull rule independently.
            // One being null does not affect the others.
            if ((OE_SUR_F == null)) {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = ((string)(OE_SUR_F));
            }
            if ((OE_SUR_B == null)) {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = ((string)(OE_SUR_B));
            }
            if ((OE_VAR_F == null)) {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = ((string)(OE_VAR_F));
            }
            if ((OE_VAR_B == null)) {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = ((string)(OE_VAR_B));
            }
            if ((OE_SUR_F2 == null)) {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = ((string)(OE_SUR_F2));
            }
            if ((OE_SUR_B2 == null)) {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = ((string)(OE_SUR_B2));
            }
            if ((OE_USE_SF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((short)(OE_USE_SF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((OE_USE_SB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((short)(OE_USE_SB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            // Indices 45 to 48 hold the four corner shorts in numeric order. Each one is sent as
            // DBNull when the caller passes null.
            if ((OE_CORNER1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((short)(OE_CORNER1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((OE_CORNER2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((short)(OE_CORNER2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((OE_CORNER3.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((short)(OE_CORNER3.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((OE_CORNER4.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((short)(OE_CORNER4.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((OE_SURFACE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((short)(OE_SURFACE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((OE_SUR_RAD.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((decimal)(OE_SUR_RAD.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((OE_TEXTURE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((short)(OE_TEXTURE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            // Indices 52 to 56 are five decimals written in the order LL, LR, WF, WB, T. The later
            // MON and AUTO groups at 84 to 91 use the same LL, LR, WF, WB order but have no T
            // value.
            if ((OE_COR_OD_LL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((decimal)(OE_COR_OD_LL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((OE_COR_OD_LR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((decimal)(OE_COR_OD_LR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((OE_COR_OD_WF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[54].Value = ((decimal)(OE_COR_OD_WF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((OE_COR_OD_WB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[55].Value = ((decimal)(OE_COR_OD_WB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((OE_COR_OD_T.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[56].Value = ((decimal)(OE_COR_OD_T.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((OE_CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[57].Value = ((short)(OE_CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((OE_OVER_QTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[58].Value = ((short)(OE_OVER_QTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            // The byte array is placed on the parameter as the same array reference. A null array
            // becomes DBNull. An empty array is not null and is passed as a zero-length value,
            // which is different from NULL.
            if ((OE_PIC == null)) {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = ((byte[])(OE_PIC));
            }
            // Indices 60 to 63 are the four CNC program strings, in suffix order: none, 2, 3, 4.
            if ((OE_CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = ((string)(OE_CNC_PROG));
            }
            if ((OE_CNC_PROG2 == null)) {
                this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = ((string)(OE_CNC_PROG2));
            }
            if ((OE_CNC_PROG3 == null)) {
                this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = ((string)(OE_CNC_PROG3));
            }
            if ((OE_CNC_PROG4 == null)) {
                this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = ((string)(OE_CNC_PROG4));
            }
            if ((OE_PLAN == null)) {
                this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = ((string)(OE_PLAN));
            }
            // Indices 65 to 67 are the three remark strings, and indices 68 and 69 are the two box
            // strings, each independently nullable.
            if ((OE_REMARK == null)) {
                this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = ((string)(OE_REMARK));
            }
            if ((OE_REMARK2 == null)) {
                this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = ((string)(OE_REMARK2));
            }
            if ((OE_REMARK3 == null)) {
                this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = ((string)(OE_REMARK3));
            }
            if ((OE_BOX == null)) {
                this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = ((string)(OE_BOX));
            }
            if ((OE_BOX2 == null)) {
                this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = ((string)(OE_BOX2));
            }
            if ((OE_DIFF_FAC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[70].Value = ((decimal)(OE_DIFF_FAC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            // Indices 71 to 74 are the ET strings for EF, EB, EL and ER. They follow the same side
            // order as the material blocks at 17 to 36.
            if ((OE_EF_ET == null)) {
                this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = ((string)(OE_EF_ET));
            }
            if ((OE_EB_ET == null)) {
                this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = ((string)(OE_EB_ET));
            }
            if ((OE_EL_ET == null)) {
                this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = ((string)(OE_EL_ET));
            }
            if ((OE_ER_ET == null)) {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = ((string)(OE_ER_ET));
            }
            if ((OE_SAW.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[75].Value = ((short)(OE_SAW.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((OE_MC3D.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[76].Value = ((short)(OE_MC3D.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            // From this index on, the value is cast to Nullable<short> instead of short. Assigning
            // it to the object-typed Value property boxes the underlying short, because a Nullable
            // with a value boxes as its inner value. The parameter therefore gets the same short
            // as in the earlier short cases.
            if ((OE_PRODUCTION_TYPE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[77].Value = ((global::System.Nullable<short>)(OE_PRODUCTION_TYPE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((OE_MUL_WITH_POSQTY.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[78].Value = ((global::System.Nullable<short>)(OE_MUL_WITH_POSQTY.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((OE_CNC_FIELD == null)) {
                this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = ((string)(OE_CNC_FIELD));
            }
            if ((OE_CNC_FIELD2 == null)) {
                this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[80].Value = ((string)(OE_CNC_FIELD2));
            }
            if ((OE_BLOK_ELEM_ID == null)) {
                this.Adapter.InsertCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[81].Value = ((string)(OE_BLOK_ELEM_ID));
            }
            if ((OE_CNCLIST == null)) {
                this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[82].Value = ((string)(OE_CNCLIST));
            }
            if ((OE_BLOK_ID == null)) {
                this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[83].Value = ((string)(OE_BLOK_ID));
            }
            // Indices 84 to 87 are the MON decimals and 88 to 91 are the AUTO decimals, both in
            // LL, LR, WF, WB order. The Nullable<decimal> cast boxes to a plain decimal, just as
            // the short case above does.
            if ((OE_MON_OD_LL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[84].Value = ((global::System.Nullable<decimal>)(OE_MON_OD_LL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((OE_MON_OD_LR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[85].Value = ((global::System.Nullable<decimal>)(OE_MON_OD_LR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            if ((OE_MON_OD_WF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[86].Value = ((global::System.Nullable<decimal>)(OE_MON_OD_WF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((OE_MON_OD_WB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[87].Value = ((global::System.Nullable<decimal>)(OE_MON_OD_WB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            if ((OE_AUTO_OD_LL.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[88].Value = ((global::System.Nullable<decimal>)(OE_AUTO_OD_LL.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((OE_AUTO_OD_LR.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[89].Value = ((global::System.Nullable<decimal>)(OE_AUTO_OD_LR.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((OE_AUTO_OD_WF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[90].Value = ((global::System.Nullable<decimal>)(OE_AUTO_OD_WF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((OE_AUTO_OD_WB.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[91].Value = ((global::System.Nullable<decimal>)(OE_AUTO_OD_WB.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_KEY2 == null)) {
                this.Adapter.InsertCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[92].Value = ((string)(OE_EL_KEY2));
            }
            // Indices 93 to 96 are the CNC shorts for EF, EB, EL and ER, again in that side order.
            // OE_KS at index 97 follows the same Nullable pattern.
            if ((OE_EF_CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[93].Value = ((global::System.Nullable<short>)(OE_EF_CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            if ((OE_EB_CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[94].Value = ((global::System.Nullable<short>)(OE_EB_CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[95].Value = ((global::System.Nullable<short>)(OE_EL_CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            if ((OE_ER_CNC.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[96].Value = ((global::System.Nullable<short>)(OE_ER_CNC.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((OE_KS.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[97].Value = ((global::System.Nullable<short>)(OE_KS.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            if ((OE_TREE_INFO == null)) {
                this.Adapter.InsertCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[98].Value = ((string)(OE_TREE_INFO));
            }
            if ((OE_TREE_NAME == null)) {
                this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[99].Value = ((string)(OE_TREE_NAME));
            }
            if ((OE_DIRLINE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[100].Value = ((global::System.Nullable<short>)(OE_DIRLINE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((OE_CHANGESIDES.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[101].Value = ((global::System.Nullable<short>)(OE_CHANGESIDES.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            if ((OE_DEF_TEXTURE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[102].Value = ((global::System.Nullable<short>)(OE_DEF_TEXTURE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            // Indices 103 to 106 are the per-side CNC program strings, in EF, EB, EL, ER order.
            // They match the order of the CNC shorts at 93 to 96.
            if ((OE_EF_CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[103].Value = ((string)(OE_EF_CNC_PROG));
            }
            if ((OE_EB_CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[104].Value = ((string)(OE_EB_CNC_PROG));
            }
            if ((OE_EL_CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[105].Value = ((string)(OE_EL_CNC_PROG));
            }
            if ((OE_ER_CNC_PROG == null)) {
                this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[106].Value = ((string)(OE_ER_CNC_PROG));
            }
            if ((OE_PIC_FILE == null)) {
                this.Adapter.InsertCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[107].Value = ((string)(OE_PIC_FILE));
            }
            if ((OE_PIC_FILE2 == null)) {
                this.Adapter.InsertCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[108].Value = ((string)(OE_PIC_FILE2));
            }
            // OE_IDX is the only Nullable int after OE_EL_NR. It boxes to an int, so the parameter
            // at 109 must accept a 32-bit integer.
            if ((OE_IDX.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[109].Value = ((global::System.Nullable<int>)(OE_IDX.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            if ((OE_EL_TYPE.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[110].Value = ((global::System.Nullable<short>)(OE_EL_TYPE.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            if ((OE_TREE_REF.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[111].Value = ((global::System.Nullable<short>)(OE_TREE_REF.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[111].Value = global::System.DBNull.Value;
            }
            // Index 112 is the last one, so InsertCommand must hold at least 113 parameters. A
            // shorter collection makes these assignments throw before anything executes. Every
            // index from 0 to 112 is written on each call that passes the OE_OR_KEY check, so no
            // value is carried over from an earlier call.
            if ((OE_SUR_OVERDIM.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[112].Value = ((global::System.Nullable<decimal>)(OE_SUR_OVERDIM.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            // The state is recorded before any change so that the finally block can restore the
            // caller's situation. Only this saved value decides whether the connection is closed
            // afterwards, not the state after execution.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            // ConnectionState is a flags enum, so the test masks out the Open bit instead of
            // comparing for equality. For example, a state of Closed has no Open bit and leads to
            // an Open call. A state of Open, including Open combined with another flag, skips the
            // call.
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // The connection opened here belongs to the adapter's InsertCommand. If Open
                // fails, the exception leaves the method before the try block, so no close is
                // attempted.
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                // The try block covers only the execute step. If ExecuteNonQuery throws, for
                // example on a constraint or type error, the finally block still runs, the
                // exception propagates, and no value is returned.
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                // The connection is closed only when it was Closed before the call. For example, a
                // caller who opened it and calls Insert three times finds it still open after each
                // call. A caller who left it closed gets it opened and closed again around each
                // insert.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            // This is the affected-row count from ExecuteNonQuery. The method returns it unchanged
            // and does not compare it with any expected value.
            return returnValue;
        }
    }
}

#pragma warning restore 1591
