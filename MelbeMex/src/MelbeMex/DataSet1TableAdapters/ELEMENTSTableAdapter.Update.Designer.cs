namespace MelbeMex.DataSet1TableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class ELEMENTSTableAdapter : global::System.ComponentModel.Component {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(string EL_KEY, string EL_KEY2, string EL_DESC, string EL_DESC2, string EL_DESCS, global::System.Nullable<int> EL_ART1, global::System.Nullable<int> EL_ART2, global::System.Nullable<int> EL_ART3, global::System.Nullable<int> EL_ART4, global::System.Nullable<int> EL_ART5, string EL_MAT1_KEY, string EL_MAT2_KEY, global::System.Nullable<short> EL_MAT1_QTY, global::System.Nullable<short> EL_MAT2_QTY, global::System.Nullable<decimal> EL_MAT1_THK, global::System.Nullable<decimal> EL_MAT2_THK, string EL_EF_MAT, global::System.Nullable<decimal> EL_EF_THK, global::System.Nullable<decimal> EL_EF_RIB, global::System.Nullable<decimal> EL_EF_LENP, global::System.Nullable<short> EL_EF_BA, string EL_EB_MAT, global::System.Nullable<decimal> EL_EB_THK, global::System.Nullable<decimal> EL_EB_RIB, global::System.Nullable<decimal> EL_EB_LENP, global::System.Nullable<short> EL_EB_BA, string EL_EL_MAT, global::System.Nullable<decimal> EL_EL_THK, global::System.Nullable<decimal> EL_EL_RIB, global::System.Nullable<decimal> EL_EL_LENP, global::System.Nullable<short> EL_EL_BA, string EL_ER_MAT, global::System.Nullable<decimal> EL_ER_THK, global::System.Nullable<decimal> EL_ER_RIB, global::System.Nullable<decimal> EL_ER_LENP, global::System.Nullable<short> EL_ER_BA, string EL_SUR_F, string EL_SUR_B, string EL_VAR_F, string EL_VAR_B, global::System.Nullable<short> EL_CORNER1, global::System.Nullable<short> EL_CORNER2, global::System.Nullable<short> EL_CORNER3, global::System.Nullable<short> EL_CORNER4, global::System.Nullable<short> EL_SURFACE, global::System.Nullable<decimal> EL_SUR_RAD, global::System.Nullable<short> EL_TEXTURE, global::System.Nullable<long> EL_GROUP, global::System.Nullable<long> EL_LAYER, global::System.Nullable<decimal> EL_COR_OD_LL, global::System.Nullable<decimal> EL_COR_OD_WF, global::System.Nullable<decimal> EL_COR_OD_T, global::System.Nullable<short> EL_MAT_OD, global::System.Nullable<short> EL_CNC, global::System.Nullable<short> EL_OVER_QTY, string EL_CNC_PROG1, string EL_CNC_PROG2, byte[] EL_PIC, string EL_PLAN, string EL_REMARK, string EL_REMARK2, string EL_BOX, string EL_BOX2, byte[] EL_MEMO, global::System.Nullable<decimal> EL_DIFF_FAC, string EL_EF_ET, string EL_EB_ET, string EL_EL_ET, string EL_ER_ET, global::System.Nullable<int> EL_NR, string EL_REMARK3, string EL_CNC_PROG3, string EL_CNC_PROG4, global::System.Nullable<decimal> EL_COR_OD_LR, global::System.Nullable<decimal> EL_COR_OD_WB, string EL_SUR_F2, string EL_SUR_B2, global::System.Nullable<short> EL_USE_SF, global::System.Nullable<short> EL_USE_SB, global::System.Nullable<short> EL_SAW, global::System.Nullable<long> EL_COLOUR, global::System.Nullable<long> EL_LIN_WID, global::System.Nullable<short> EL_PRODUCTION_TYPE, global::System.Nullable<int> EL_ID, global::System.Nullable<decimal> EL_MON_OD_LL, global::System.Nullable<decimal> EL_MON_OD_LR, global::System.Nullable<decimal> EL_MON_OD_WF, global::System.Nullable<decimal> EL_MON_OD_WB, global::System.Nullable<short> EL_EF_CNC, global::System.Nullable<short> EL_EB_CNC, global::System.Nullable<short> EL_EL_CNC, global::System.Nullable<short> EL_ER_CNC, string EL_MAC, string EL_CUSTOM01, string EL_CUSTOM02, string EL_CUSTOM03, string EL_CUSTOM04, string EL_CUSTOM05, string EL_CUSTOM06, string EL_CUSTOM07, string EL_CUSTOM08, string EL_CUSTOM09, string EL_CUSTOM10, global::System.Nullable<short> EL_MUL_WITH_POS_QTY, global::System.Nullable<short> EL_DIRLINE, global::System.Nullable<short> EL_CHANGESIDES, global::System.Nullable<short> EL_DEF_TEXTURE, string EL_BLOK_ELEM_ID, string EL_BLOK_ID, string EL_PIC_FILE, string EL_PIC_FILE2, global::System.Nullable<decimal> EL_SUR_OVERDIM, string Original_EL_KEY) {
            if ((EL_KEY == null)) {
                throw new global::System.ArgumentNullException("EL_KEY");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(EL_KEY));
            }
            if ((EL_KEY2 == null)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(EL_KEY2));
            }
            if ((EL_DESC == null)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(EL_DESC));
            }
            if ((EL_DESC2 == null)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((string)(EL_DESC2));
            }
            if ((EL_DESCS == null)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((string)(EL_DESCS));
            }
            if ((EL_ART1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((int)(EL_ART1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((EL_ART2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((int)(EL_ART2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((EL_ART3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((int)(EL_ART3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((EL_ART4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((int)(EL_ART4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((EL_ART5.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((int)(EL_ART5.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((EL_MAT1_KEY == null)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((string)(EL_MAT1_KEY));
            }
            if ((EL_MAT2_KEY == null)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((string)(EL_MAT2_KEY));
            }
            if ((EL_MAT1_QTY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((short)(EL_MAT1_QTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((EL_MAT2_QTY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((short)(EL_MAT2_QTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((EL_MAT1_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((decimal)(EL_MAT1_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((EL_MAT2_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((decimal)(EL_MAT2_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((EL_EF_MAT == null)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((string)(EL_EF_MAT));
            }
            if ((EL_EF_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((decimal)(EL_EF_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((EL_EF_RIB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((decimal)(EL_EF_RIB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((EL_EF_LENP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((decimal)(EL_EF_LENP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((EL_EF_BA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((short)(EL_EF_BA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((EL_EB_MAT == null)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((string)(EL_EB_MAT));
            }
            if ((EL_EB_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((decimal)(EL_EB_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((EL_EB_RIB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((decimal)(EL_EB_RIB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((EL_EB_LENP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((decimal)(EL_EB_LENP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((EL_EB_BA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((short)(EL_EB_BA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((EL_EL_MAT == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(EL_EL_MAT));
            }
            if ((EL_EL_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((decimal)(EL_EL_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((EL_EL_RIB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((decimal)(EL_EL_RIB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((EL_EL_LENP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((decimal)(EL_EL_LENP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((EL_EL_BA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((short)(EL_EL_BA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((EL_ER_MAT == null)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((string)(EL_ER_MAT));
            }
            if ((EL_ER_THK.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((decimal)(EL_ER_THK.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((EL_ER_RIB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((decimal)(EL_ER_RIB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((EL_ER_LENP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((decimal)(EL_ER_LENP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((EL_ER_BA.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((short)(EL_ER_BA.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((EL_SUR_F == null)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((string)(EL_SUR_F));
            }
            if ((EL_SUR_B == null)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((string)(EL_SUR_B));
            }
            if ((EL_VAR_F == null)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((string)(EL_VAR_F));
            }
            if ((EL_VAR_B == null)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((string)(EL_VAR_B));
            }
            if ((EL_CORNER1.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((short)(EL_CORNER1.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((EL_CORNER2.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((short)(EL_CORNER2.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((EL_CORNER3.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((short)(EL_CORNER3.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((EL_CORNER4.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((short)(EL_CORNER4.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((EL_SURFACE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((short)(EL_SURFACE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((EL_SUR_RAD.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((decimal)(EL_SUR_RAD.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((EL_TEXTURE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((short)(EL_TEXTURE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((EL_GROUP.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((long)(EL_GROUP.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((EL_LAYER.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((long)(EL_LAYER.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((EL_COR_OD_LL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((decimal)(EL_COR_OD_LL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((EL_COR_OD_WF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((decimal)(EL_COR_OD_WF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((EL_COR_OD_T.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((decimal)(EL_COR_OD_T.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((EL_MAT_OD.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((short)(EL_MAT_OD.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((EL_CNC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((short)(EL_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((EL_OVER_QTY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((short)(EL_OVER_QTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((EL_CNC_PROG1 == null)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((string)(EL_CNC_PROG1));
            }
            if ((EL_CNC_PROG2 == null)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((string)(EL_CNC_PROG2));
            }
            if ((EL_PIC == null)) {
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((byte[])(EL_PIC));
            }
            if ((EL_PLAN == null)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((string)(EL_PLAN));
            }
            if ((EL_REMARK == null)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((string)(EL_REMARK));
            }
            if ((EL_REMARK2 == null)) {
                this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((string)(EL_REMARK2));
            }
            if ((EL_BOX == null)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((string)(EL_BOX));
            }
            if ((EL_BOX2 == null)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((string)(EL_BOX2));
            }
            if ((EL_MEMO == null)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((byte[])(EL_MEMO));
            }
            if ((EL_DIFF_FAC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((decimal)(EL_DIFF_FAC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            if ((EL_EF_ET == null)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((string)(EL_EF_ET));
            }
            if ((EL_EB_ET == null)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((string)(EL_EB_ET));
            }
            if ((EL_EL_ET == null)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((string)(EL_EL_ET));
            }
            if ((EL_ER_ET == null)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((string)(EL_ER_ET));
            }
            if ((EL_NR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((int)(EL_NR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            if ((EL_REMARK3 == null)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((string)(EL_REMARK3));
            }
            if ((EL_CNC_PROG3 == null)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((string)(EL_CNC_PROG3));
            }
            if ((EL_CNC_PROG4 == null)) {
                this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((string)(EL_CNC_PROG4));
            }
            if ((EL_COR_OD_LR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((decimal)(EL_COR_OD_LR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            if ((EL_COR_OD_WB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((decimal)(EL_COR_OD_WB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((EL_SUR_F2 == null)) {
                this.Adapter.UpdateCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((string)(EL_SUR_F2));
            }
            if ((EL_SUR_B2 == null)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((string)(EL_SUR_B2));
            }
            if ((EL_USE_SF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((short)(EL_USE_SF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((EL_USE_SB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((short)(EL_USE_SB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((EL_SAW.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((short)(EL_SAW.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((EL_COLOUR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((long)(EL_COLOUR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            if ((EL_LIN_WID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((long)(EL_LIN_WID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            if ((EL_PRODUCTION_TYPE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((short)(EL_PRODUCTION_TYPE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((EL_ID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((int)(EL_ID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            if ((EL_MON_OD_LL.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((decimal)(EL_MON_OD_LL.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((EL_MON_OD_LR.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((decimal)(EL_MON_OD_LR.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            if ((EL_MON_OD_WF.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[86].Value = ((decimal)(EL_MON_OD_WF.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((EL_MON_OD_WB.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((decimal)(EL_MON_OD_WB.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = global::System.DBNull.Value;
            }
            if ((EL_EF_CNC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[88].Value = ((short)(EL_EF_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((EL_EB_CNC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((short)(EL_EB_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = global::System.DBNull.Value;
            }
            if ((EL_EL_CNC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((short)(EL_EL_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((EL_ER_CNC.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((short)(EL_ER_CNC.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = global::System.DBNull.Value;
            }
            if ((EL_MAC == null)) {
                this.Adapter.UpdateCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[92].Value = ((string)(EL_MAC));
            }
            if ((EL_CUSTOM01 == null)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((string)(EL_CUSTOM01));
            }
            if ((EL_CUSTOM02 == null)) {
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[94].Value = ((string)(EL_CUSTOM02));
            }
            if ((EL_CUSTOM03 == null)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((string)(EL_CUSTOM03));
            }
            if ((EL_CUSTOM04 == null)) {
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((string)(EL_CUSTOM04));
            }
            if ((EL_CUSTOM05 == null)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((string)(EL_CUSTOM05));
            }
            if ((EL_CUSTOM06 == null)) {
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[98].Value = ((string)(EL_CUSTOM06));
            }
            if ((EL_CUSTOM07 == null)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((string)(EL_CUSTOM07));
            }
            if ((EL_CUSTOM08 == null)) {
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[100].Value = ((string)(EL_CUSTOM08));
            }
            if ((EL_CUSTOM09 == null)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((string)(EL_CUSTOM09));
            }
            if ((EL_CUSTOM10 == null)) {
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[102].Value = ((string)(EL_CUSTOM10));
            }
            if ((EL_MUL_WITH_POS_QTY.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((short)(EL_MUL_WITH_POS_QTY.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = global::System.DBNull.Value;
            }
            if ((EL_DIRLINE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((short)(EL_DIRLINE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            if ((EL_CHANGESIDES.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((short)(EL_CHANGESIDES.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            if ((EL_DEF_TEXTURE.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[106].Value = ((short)(EL_DEF_TEXTURE.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            if ((EL_BLOK_ELEM_ID == null)) {
                this.Adapter.UpdateCommand.Parameters[107].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((string)(EL_BLOK_ELEM_ID));
            }
            if ((EL_BLOK_ID == null)) {
                this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[108].Value = ((string)(EL_BLOK_ID));
            }
            if ((EL_PIC_FILE == null)) {
                this.Adapter.UpdateCommand.Parameters[109].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((string)(EL_PIC_FILE));
            }
            if ((EL_PIC_FILE2 == null)) {
                this.Adapter.UpdateCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[110].Value = ((string)(EL_PIC_FILE2));
            }
            if ((EL_SUR_OVERDIM.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[112].Value = ((decimal)(EL_SUR_OVERDIM.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((Original_EL_KEY == null)) {
                throw new global::System.ArgumentNullException("Original_EL_KEY");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((string)(Original_EL_KEY));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
#pragma warning restore 1591
