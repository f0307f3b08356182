namespace MelbeMex.DataSet1TableAdapters {
    public partial class ELEMENTSTableAdapter : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(string EL_KEY2, string EL_DESC, string EL_DESC2, string EL_DESCS, 
                global::System.Nullable<int> EL_ART1, global::System.Nullable<int> EL_ART2, 
                global::System.Nullable<int> EL_ART3, global::System.Nullable<int> EL_ART4, 
                global::System.Nullable<int> EL_ART5, string EL_MAT1_KEY, string EL_MAT2_KEY, 
                global::System.Nullable<short> EL_MAT1_QTY, global::System.Nullable<short> EL_MAT2_QTY, 
                global::System.Nullable<decimal> EL_MAT1_THK, global::System.Nullable<decimal> EL_MAT2_THK, 
                string EL_EF_MAT, global::System.Nullable<decimal> EL_EF_THK, global::System.Nullable<decimal> EL_EF_RIB, 
                global::System.Nullable<decimal> EL_EF_LENP, global::System.Nullable<short> EL_EF_BA, 
                string EL_EB_MAT, global::System.Nullable<decimal> EL_EB_THK, global::System.Nullable<decimal> EL_EB_RIB, 
                global::System.Nullable<decimal> EL_EB_LENP, global::System.Nullable<short> EL_EB_BA, 
                string EL_EL_MAT, global::System.Nullable<decimal> EL_EL_THK, global::System.Nullable<decimal> EL_EL_RIB, 
                global::System.Nullable<decimal> EL_EL_LENP, global::System.Nullable<short> EL_EL_BA, 
                string EL_ER_MAT, global::System.Nullable<decimal> EL_ER_THK, global::System.Nullable<decimal> EL_ER_RIB, 
                global::System.Nullable<decimal> EL_ER_LENP, global::System.Nullable<short> EL_ER_BA, 
                string EL_SUR_F, string EL_SUR_B, string EL_VAR_F, string EL_VAR_B, 
                global::System.Nullable<short> EL_CORNER1, global::System.Nullable<short> EL_CORNER2, 
                global::System.Nullable<short> EL_CORNER3, global::System.Nullable<short> EL_CORNER4, 
                global::System.Nullable<short> EL_SURFACE, global::System.Nullable<decimal> EL_SUR_RAD, 
                global::System.Nullable<short> EL_TEXTURE, global::System.Nullable<long> EL_GROUP, 
                global::System.Nullable<long> EL_LAYER, global::System.Nullable<decimal> EL_COR_OD_LL, 
                global::System.Nullable<decimal> EL_COR_OD_WF, global::System.Nullable<decimal> EL_COR_OD_T, 
                global::System.Nullable<short> EL_MAT_OD, global::System.Nullable<short> EL_CNC, 
                global::System.Nullable<short> EL_OVER_QTY, string EL_CNC_PROG1, 
                string EL_CNC_PROG2, byte[] EL_PIC, string EL_PLAN, string EL_REMARK, 
                string EL_REMARK2, string EL_BOX, string EL_BOX2, byte[] EL_MEMO, 
                global::System.Nullable<decimal> EL_DIFF_FAC, string EL_EF_ET, 
                string EL_EB_ET, string EL_EL_ET, string EL_ER_ET, 
                global::System.Nullable<int> EL_NR, string EL_REMARK3, 
                string EL_CNC_PROG3, string EL_CNC_PROG4, global::System.Nullable<decimal> EL_COR_OD_LR, 
                global::System.Nullable<decimal> EL_COR_OD_WB, string EL_SUR_F2, 
                string EL_SUR_B2, global::System.Nullable<short> EL_USE_SF, global::System.Nullable<short> EL_USE_SB, 
                global::System.Nullable<short> EL_SAW, global::System.Nullable<long> EL_COLOUR, 
                global::System.Nullable<long> EL_LIN_WID, global::System.Nullable<short> EL_PRODUCTION_TYPE, 
                global::System.Nullable<int> EL_ID, global::System.Nullable<decimal> EL_MON_OD_LL, 
                global::System.Nullable<decimal> EL_MON_OD_LR, global::System.Nullable<decimal> EL_MON_OD_WF, 
                global::System.Nullable<decimal> EL_MON_OD_WB, global::System.Nullable<short> EL_EF_CNC, 
                global::System.Nullable<short> EL_EB_CNC, global::System.Nullable<short> EL_EL_CNC, 
                global::System.Nullable<short> EL_ER_CNC, string EL_MAC, string EL_CUSTOM01, string EL_CUSTOM02, 
                string EL_CUSTOM03, string EL_CUSTOM04, string EL_CUSTOM05, string EL_CUSTOM06, 
                string EL_CUSTOM07, string EL_CUSTOM08, string EL_CUSTOM09, string EL_CUSTOM10, 
                global::System.Nullable<short> EL_MUL_WITH_POS_QTY, global::System.Nullable<short> EL_DIRLINE, 
                global::System.Nullable<short> EL_CHANGESIDES, global::System.Nullable<short> EL_DEF_TEXTURE, 
                string EL_BLOK_ELEM_ID, string EL_BLOK_ID, string EL_PIC_FILE, string EL_PIC_FILE2, 
                global::System.Nullable<decimal> EL_SUR_OVERDIM, 
                    string Original_EL_KEY) {
            return this.Update(Original_EL_KEY, EL_KEY2, EL_DESC, EL_DESC2, EL_DESCS, EL_ART1, EL_ART2, EL_ART3, EL_ART4, EL_ART5, EL_MAT1_KEY, EL_MAT2_KEY, EL_MAT1_QTY, EL_MAT2_QTY, EL_MAT1_THK, EL_MAT2_THK, EL_EF_MAT, EL_EF_THK, EL_EF_RIB, EL_EF_LENP, EL_EF_BA, EL_EB_MAT, EL_EB_THK, EL_EB_RIB, EL_EB_LENP, EL_EB_BA, EL_EL_MAT, EL_EL_THK, EL_EL_RIB, EL_EL_LENP, EL_EL_BA, EL_ER_MAT, EL_ER_THK, EL_ER_RIB, EL_ER_LENP, EL_ER_BA, EL_SUR_F, EL_SUR_B, EL_VAR_F, EL_VAR_B, EL_CORNER1, EL_CORNER2, EL_CORNER3, EL_CORNER4, EL_SURFACE, EL_SUR_RAD, EL_TEXTURE, EL_GROUP, EL_LAYER, EL_COR_OD_LL, EL_COR_OD_WF, EL_COR_OD_T, EL_MAT_OD, EL_CNC, EL_OVER_QTY, EL_CNC_PROG1, EL_CNC_PROG2, EL_PIC, EL_PLAN, EL_REMARK, EL_REMARK2, EL_BOX, EL_BOX2, EL_MEMO, EL_DIFF_FAC, EL_EF_ET, EL_EB_ET, EL_EL_ET, EL_ER_ET, EL_NR, EL_REMARK3, EL_CNC_PROG3, EL_CNC_PROG4, EL_COR_OD_LR, EL_COR_OD_WB, EL_SUR_F2, EL_SUR_B2, EL_USE_SF, EL_USE_SB, EL_SAW, EL_COLOUR, EL_LIN_WID, EL_PRODUCTION_TYPE, EL_ID, EL_MON_OD_LL, EL_MON_OD_LR, EL_MON_OD_WF, EL_MON_OD_WB, EL_EF_CNC, EL_EB_CNC, EL_EL_CNC, EL_ER_CNC, EL_MAC, EL_CUSTOM01, EL_CUSTOM02, EL_CUSTOM03, EL_CUSTOM04, EL_CUSTOM05, EL_CUSTOM06, EL_CUSTOM07, EL_CUSTOM08, EL_CUSTOM09, EL_CUSTOM10, EL_MUL_WITH_POS_QTY, EL_DIRLINE, EL_CHANGESIDES, EL_DEF_TEXTURE, EL_BLOK_ELEM_ID, EL_BLOK_ID, EL_PIC_FILE, EL_PIC_FILE2, EL_SUR_OVERDIM, Original_EL_KEY);
        }
    }
}
