namespace MelbeMex {
    
    
    public partial class DataSet1 : global::System.Data.DataSet {
        
        public partial class ORELEMENTSDataTable : global::System.Data.TypedTableBase<ORELEMENTSRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ORELEMENTSRow AddORELEMENTSRow(
                        ORDERSRow parentORDERSRowByFK_ORDERS_ORELEMENTS, 
                        int OE_EL_ID, 
                        string OE_POS_KEY, 
                        int OE_EL_NR, 
                        string OE_EL_KEY, 
                        string OE_EL_DESC, 
                        string OE_EL_DESC2, 
                        decimal OE_QTY, 
                        decimal OE_LEN, 
                        decimal OE_WID, 
                        decimal OE_THK, 
                        string OE_MAT1_KEY, 
                        string OE_MAT2_KEY, 
                        short OE_MAT1_QTY, 
                        short OE_MAT2_QTY, 
                        decimal OE_MAT1_THK, 
                        decimal OE_MAT2_THK, 
                        string OE_EF_MAT, 
                        decimal OE_EF_THK, 
                        decimal OE_EF_RIB, 
                        decimal OE_EF_LENP, 
                        short OE_EF_BA, 
                        string OE_EB_MAT, 
                        decimal OE_EB_THK, 
                        decimal OE_EB_RIB, 
                        decimal OE_EB_LENP, 
                        short OE_EB_BA, 
                        string OE_EL_MAT, 
                        decimal OE_EL_THK, 
                        decimal OE_EL_RIB, 
                        decimal OE_EL_LENP, 
                        short OE_EL_BA, 
                        string OE_ER_MAT, 
                        decimal OE_ER_THK, 
                        decimal OE_ER_RIB, 
                        decimal OE_ER_LENP, 
                        short OE_ER_BA, 
                        string OE_SUR_F, 
                        string OE_SUR_B, 
                        string OE_VAR_F, 
                        string OE_VAR_B, 
                        string OE_SUR_F2, 
                        string OE_SUR_B2, 
                        short OE_USE_SF, 
                        short OE_USE_SB, 
                        short OE_CORNER1, 
                        short OE_CORNER2, 
                        short OE_CORNER3, 
                        short OE_CORNER4, 
                        short OE_SURFACE, 
                        decimal OE_SUR_RAD, 
                        short OE_TEXTURE, 
                        decimal OE_COR_OD_LL, 
                        decimal OE_COR_OD_LR, 
                        decimal OE_COR_OD_WF, 
                        decimal OE_COR_OD_WB, 
                        decimal OE_COR_OD_T, 
                        short OE_CNC, 
                        short OE_OVER_QTY, 
                        byte[] OE_PIC, 
                        string OE_CNC_PROG, 
                        string OE_CNC_PROG2, 
                        string OE_CNC_PROG3, 
                        string OE_CNC_PROG4, 
                        string OE_PLAN, 
                        string OE_REMARK, 
                        string OE_REMARK2, 
                        string OE_REMARK3, 
                        string OE_BOX, 
                        string OE_BOX2, 
                        decimal OE_DIFF_FAC, 
                        string OE_EF_ET, 
                        string OE_EB_ET, 
                        string OE_EL_ET, 
                        string OE_ER_ET, 
                        short OE_SAW, 
                        short OE_MC3D, 
                        short OE_PRODUCTION_TYPE, 
                        short OE_MUL_WITH_POSQTY, 
                        string OE_CNC_FIELD, 
                        string OE_CNC_FIELD2, 
                        string OE_BLOK_ELEM_ID, 
                        string OE_CNCLIST, 
                        string OE_BLOK_ID, 
                        decimal OE_MON_OD_LL, 
                        decimal OE_MON_OD_LR, 
                        decimal OE_MON_OD_WF, 
                        decimal OE_MON_OD_WB, 
                        decimal OE_AUTO_OD_LL, 
                        decimal OE_AUTO_OD_LR, 
                        decimal OE_AUTO_OD_WF, 
                        decimal OE_AUTO_OD_WB, 
                        string OE_EL_KEY2, 
                        short OE_EF_CNC, 
                        short OE_EB_CNC, 
                        short OE_EL_CNC, 
                        short OE_ER_CNC, 
                        short OE_KS, 
                        short OE_DIRLINE, 
                        short OE_CHANGESIDES, 
                        string OE_TREE_INFO, 
                        string OE_TREE_NAME, 
                        short OE_EL_TYPE, 
                        short OE_DEF_TEXTURE, 
                        string OE_EF_CNC_PROG, 
                        string OE_EB_CNC_PROG, 
                        string OE_EL_CNC_PROG, 
                        string OE_ER_CNC_PROG, 
                        string OE_PIC_FILE, 
                        string OE_PIC_FILE2, 
                        decimal OP_QTY, 
                        decimal OP_QTY_IN_DRAWING, 
                        string MAT_DESC1, 
                        int MAT_ART1, 
                        short MAT_ROT, 
                        string MAT_KEY2, 
                        string OP_POS_KEY, 
                        decimal OP_POS_W, 
                        decimal OP_POS_D, 
                        decimal OP_POS_H, 
                        int OE_IDX, 
                        short OE_TREE_REF, 
                        decimal OE_SUR_OVERDIM) {
                ORELEMENTSRow rowORELEMENTSRow = ((ORELEMENTSRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        OE_EL_ID,
                        OE_POS_KEY,
                        OE_EL_NR,
                        OE_EL_KEY,
                        OE_EL_DESC,
                        OE_EL_DESC2,
                        OE_QTY,
                        OE_LEN,
                        OE_WID,
                        OE_THK,
                        OE_MAT1_KEY,
                        OE_MAT2_KEY,
                        OE_MAT1_QTY,
                        OE_MAT2_QTY,
                        OE_MAT1_THK,
                        OE_MAT2_THK,
                        OE_EF_MAT,
                        OE_EF_THK,
                        OE_EF_RIB,
                        OE_EF_LENP,
                        OE_EF_BA,
                        OE_EB_MAT,
                        OE_EB_THK,
                        OE_EB_RIB,
                        OE_EB_LENP,
                        OE_EB_BA,
                        OE_EL_MAT,
                        OE_EL_THK,
                        OE_EL_RIB,
                        OE_EL_LENP,
                        OE_EL_BA,
                        OE_ER_MAT,
                        OE_ER_THK,
                        OE_ER_RIB,
                        OE_ER_LENP,
                        OE_ER_BA,
                        OE_SUR_F,
                        OE_SUR_B,
                        OE_VAR_F,
                        OE_VAR_B,
                        OE_SUR_F2,
                        OE_SUR_B2,
                        OE_USE_SF,
                        OE_USE_SB,
                        OE_CORNER1,
                        OE_CORNER2,
                        OE_CORNER3,
                        OE_CORNER4,
                        OE_SURFACE,
                        OE_SUR_RAD,
                        OE_TEXTURE,
                        OE_COR_OD_LL,
                        OE_COR_OD_LR,
                        OE_COR_OD_WF,
                        OE_COR_OD_WB,
                        OE_COR_OD_T,
                        OE_CNC,
                        OE_OVER_QTY,
                        OE_PIC,
                        OE_CNC_PROG,
                        OE_CNC_PROG2,
                        OE_CNC_PROG3,
                        OE_CNC_PROG4,
                        OE_PLAN,
                        OE_REMARK,
                        OE_REMARK2,
                        OE_REMARK3,
                        OE_BOX,
                        OE_BOX2,
                        OE_DIFF_FAC,
                        OE_EF_ET,
                        OE_EB_ET,
                        OE_EL_ET,
                        OE_ER_ET,
                        OE_SAW,
                        OE_MC3D,
                        OE_PRODUCTION_TYPE,
                        OE_MUL_WITH_POSQTY,
                        OE_CNC_FIELD,
                        OE_CNC_FIELD2,
                        OE_BLOK_ELEM_ID,
                        OE_CNCLIST,
                        OE_BLOK_ID,
                        OE_MON_OD_LL,
                        OE_MON_OD_LR,
                        OE_MON_OD_WF,
                        OE_MON_OD_WB,
                        OE_AUTO_OD_LL,
                        OE_AUTO_OD_LR,
                        OE_AUTO_OD_WF,
                        OE_AUTO_OD_WB,
                        OE_EL_KEY2,
                        OE_EF_CNC,
                        OE_EB_CNC,
                        OE_EL_CNC,
                        OE_ER_CNC,
                        OE_KS,
                        OE_DIRLINE,
                        OE_CHANGESIDES,
                        OE_TREE_INFO,
                        OE_TREE_NAME,
                        OE_EL_TYPE,
                        OE_DEF_TEXTURE,
                        OE_EF_CNC_PROG,
                        OE_EB_CNC_PROG,
                        OE_EL_CNC_PROG,
                        OE_ER_CNC_PROG,
                        OE_PIC_FILE,
                        OE_PIC_FILE2,
                        OP_QTY,
                        OP_QTY_IN_DRAWING,
                        MAT_DESC1,
                        MAT_ART1,
                        MAT_ROT,
                        MAT_KEY2,
                        OP_POS_KEY,
                        OP_POS_W,
                        OP_POS_D,
                        OP_POS_H,
                        OE_IDX,
                        OE_TREE_REF,
                        OE_SUR_OVERDIM};
                if ((parentORDERSRowByFK_ORDERS_ORELEMENTS != null)) {
                    columnValuesArray[0] = parentORDERSRowByFK_ORDERS_ORELEMENTS[0];
                }
                rowORELEMENTSRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowORELEMENTSRow);
                return rowORELEMENTSRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ORELEMENTSRow FindByOE_OR_KEYOE_EL_ID(string OE_OR_KEY, int OE_EL_ID) {
                return ((ORELEMENTSRow)(this.Rows.Find(new object[] {
                            OE_OR_KEY,
                            OE_EL_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ORELEMENTSDataTable cln = ((ORELEMENTSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ORELEMENTSDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnOE_OR_KEY = base.Columns["OE_OR_KEY"];
                this.columnOE_EL_ID = base.Columns["OE_EL_ID"];
                this.columnOE_POS_KEY = base.Columns["OE_POS_KEY"];
                this.columnOE_EL_NR = base.Columns["OE_EL_NR"];
                this.columnOE_EL_KEY = base.Columns["OE_EL_KEY"];
                this.columnOE_EL_DESC = base.Columns["OE_EL_DESC"];
                this.columnOE_EL_DESC2 = base.Columns["OE_EL_DESC2"];
                this.columnOE_QTY = base.Columns["OE_QTY"];
                this.columnOE_LEN = base.Columns["OE_LEN"];
                this.columnOE_WID = base.Columns["OE_WID"];
                this.columnOE_THK = base.Columns["OE_THK"];
                this.columnOE_MAT1_KEY = base.Columns["OE_MAT1_KEY"];
                this.columnOE_MAT2_KEY = base.Columns["OE_MAT2_KEY"];
                this.columnOE_MAT1_QTY = base.Columns["OE_MAT1_QTY"];
                this.columnOE_MAT2_QTY = base.Columns["OE_MAT2_QTY"];
                this.columnOE_MAT1_THK = base.Columns["OE_MAT1_THK"];
                this.columnOE_MAT2_THK = base.Columns["OE_MAT2_THK"];
                this.columnOE_EF_MAT = base.Columns["OE_EF_MAT"];
                this.columnOE_EF_THK = base.Columns["OE_EF_THK"];
                this.columnOE_EF_RIB = base.Columns["OE_EF_RIB"];
                this.columnOE_EF_LENP = base.Columns["OE_EF_LENP"];
                this.columnOE_EF_BA = base.Columns["OE_EF_BA"];
                this.columnOE_EB_MAT = base.Columns["OE_EB_MAT"];
                this.columnOE_EB_THK = base.Columns["OE_EB_THK"];
                this.columnOE_EB_RIB = base.Columns["OE_EB_RIB"];
                this.columnOE_EB_LENP = base.Columns["OE_EB_LENP"];
                this.columnOE_EB_BA = base.Columns["OE_EB_BA"];
                this.columnOE_EL_MAT = base.Columns["OE_EL_MAT"];
                this.columnOE_EL_THK = base.Columns["OE_EL_THK"];
                this.columnOE_EL_RIB = base.Columns["OE_EL_RIB"];
                this.columnOE_EL_LENP = base.Columns["OE_EL_LENP"];
                this.columnOE_EL_BA = base.Columns["OE_EL_BA"];
                this.columnOE_ER_MAT = base.Columns["OE_ER_MAT"];
                this.columnOE_ER_THK = base.Columns["OE_ER_THK"];
                this.columnOE_ER_RIB = base.Columns["OE_ER_RIB"];
                this.columnOE_ER_LENP = base.Columns["OE_ER_LENP"];
                this.columnOE_ER_BA = base.Columns["OE_ER_BA"];
                this.columnOE_SUR_F = base.Columns["OE_SUR_F"];
                this.columnOE_SUR_B = base.Columns["OE_SUR_B"];
                this.columnOE_VAR_F = base.Columns["OE_VAR_F"];
                this.columnOE_VAR_B = base.Columns["OE_VAR_B"];
                this.columnOE_SUR_F2 = base.Columns["OE_SUR_F2"];
                this.columnOE_SUR_B2 = base.Columns["OE_SUR_B2"];
                this.columnOE_USE_SF = base.Columns["OE_USE_SF"];
                this.columnOE_USE_SB = base.Columns["OE_USE_SB"];
                this.columnOE_CORNER1 = base.Columns["OE_CORNER1"];
                this.columnOE_CORNER2 = base.Columns["OE_CORNER2"];
                this.columnOE_CORNER3 = base.Columns["OE_CORNER3"];
                this.columnOE_CORNER4 = base.Columns["OE_CORNER4"];
                this.columnOE_SURFACE = base.Columns["OE_SURFACE"];
                this.columnOE_SUR_RAD = base.Columns["OE_SUR_RAD"];
                this.columnOE_TEXTURE = base.Columns["OE_TEXTURE"];
                this.columnOE_COR_OD_LL = base.Columns["OE_COR_OD_LL"];
                this.columnOE_COR_OD_LR = base.Columns["OE_COR_OD_LR"];
                this.columnOE_COR_OD_WF = base.Columns["OE_COR_OD_WF"];
                this.columnOE_COR_OD_WB = base.Columns["OE_COR_OD_WB"];
                this.columnOE_COR_OD_T = base.Columns["OE_COR_OD_T"];
                this.columnOE_CNC = base.Columns["OE_CNC"];
                this.columnOE_OVER_QTY = base.Columns["OE_OVER_QTY"];
                this.columnOE_PIC = base.Columns["OE_PIC"];
                this.columnOE_CNC_PROG = base.Columns["OE_CNC_PROG"];
                this.columnOE_CNC_PROG2 = base.Columns["OE_CNC_PROG2"];
                this.columnOE_CNC_PROG3 = base.Columns["OE_CNC_PROG3"];
                this.columnOE_CNC_PROG4 = base.Columns["OE_CNC_PROG4"];
                this.columnOE_PLAN = base.Columns["OE_PLAN"];
                this.columnOE_REMARK = base.Columns["OE_REMARK"];
                this.columnOE_REMARK2 = base.Columns["OE_REMARK2"];
                this.columnOE_REMARK3 = base.Columns["OE_REMARK3"];
                this.columnOE_BOX = base.Columns["OE_BOX"];
                this.columnOE_BOX2 = base.Columns["OE_BOX2"];
                this.columnOE_DIFF_FAC = base.Columns["OE_DIFF_FAC"];
                this.columnOE_EF_ET = base.Columns["OE_EF_ET"];
                this.columnOE_EB_ET = base.Columns["OE_EB_ET"];
                this.columnOE_EL_ET = base.Columns["OE_EL_ET"];
                this.columnOE_ER_ET = base.Columns["OE_ER_ET"];
                this.columnOE_SAW = base.Columns["OE_SAW"];
                this.columnOE_MC3D = base.Columns["OE_MC3D"];
                this.columnOE_PRODUCTION_TYPE = base.Columns["OE_PRODUCTION_TYPE"];
                this.columnOE_MUL_WITH_POSQTY = base.Columns["OE_MUL_WITH_POSQTY"];
                this.columnOE_CNC_FIELD = base.Columns["OE_CNC_FIELD"];
                this.columnOE_CNC_FIELD2 = base.Columns["OE_CNC_FIELD2"];
                this.columnOE_BLOK_ELEM_ID = base.Columns["OE_BLOK_ELEM_ID"];
                this.columnOE_CNCLIST = base.Columns["OE_CNCLIST"];
                this.columnOE_BLOK_ID = base.Columns["OE_BLOK_ID"];
                this.columnOE_MON_OD_LL = base.Columns["OE_MON_OD_LL"];
                this.columnOE_MON_OD_LR = base.Columns["OE_MON_OD_LR"];
                this.columnOE_MON_OD_WF = base.Columns["OE_MON_OD_WF"];
                this.columnOE_MON_OD_WB = base.Columns["OE_MON_OD_WB"];
                this.columnOE_AUTO_OD_LL = base.Columns["OE_AUTO_OD_LL"];
                this.columnOE_AUTO_OD_LR = base.Columns["OE_AUTO_OD_LR"];
                this.columnOE_AUTO_OD_WF = base.Columns["OE_AUTO_OD_WF"];
                this.columnOE_AUTO_OD_WB = base.Columns["OE_AUTO_OD_WB"];
                this.columnOE_EL_KEY2 = base.Columns["OE_EL_KEY2"];
                this.columnOE_EF_CNC = base.Columns["OE_EF_CNC"];
                this.columnOE_EB_CNC = base.Columns["OE_EB_CNC"];
                this.columnOE_EL_CNC = base.Columns["OE_EL_CNC"];
                this.columnOE_ER_CNC = base.Columns["OE_ER_CNC"];
                this.columnOE_KS = base.Columns["OE_KS"];
                this.columnOE_DIRLINE = base.Columns["OE_DIRLINE"];
                this.columnOE_CHANGESIDES = base.Columns["OE_CHANGESIDES"];
                this.columnOE_TREE_INFO = base.Columns["OE_TREE_INFO"];
                this.columnOE_TREE_NAME = base.Columns["OE_TREE_NAME"];
                this.columnOE_EL_TYPE = base.Columns["OE_EL_TYPE"];
                this.columnOE_DEF_TEXTURE = base.Columns["OE_DEF_TEXTURE"];
                this.columnOE_EF_CNC_PROG = base.Columns["OE_EF_CNC_PROG"];
                this.columnOE_EB_CNC_PROG = base.Columns["OE_EB_CNC_PROG"];
                this.columnOE_EL_CNC_PROG = base.Columns["OE_EL_CNC_PROG"];
                this.columnOE_ER_CNC_PROG = base.Columns["OE_ER_CNC_PROG"];
                this.columnOE_PIC_FILE = base.Columns["OE_PIC_FILE"];
                this.columnOE_PIC_FILE2 = base.Columns["OE_PIC_FILE2"];
                this.columnOP_QTY = base.Columns["OP_QTY"];
                this.columnOP_QTY_IN_DRAWING = base.Columns["OP_QTY_IN_DRAWING"];
                this.columnMAT_DESC1 = base.Columns["MAT_DESC1"];
                this.columnMAT_ART1 = base.Columns["MAT_ART1"];
                this.columnMAT_ROT = base.Columns["MAT_ROT"];
                this.columnMAT_KEY2 = base.Columns["MAT_KEY2"];
                this.columnOP_POS_KEY = base.Columns["OP_POS_KEY"];
                this.columnOP_POS_W = base.Columns["OP_POS_W"];
                this.columnOP_POS_D = base.Columns["OP_POS_D"];
                this.columnOP_POS_H = base.Columns["OP_POS_H"];
                this.columnOE_IDX = base.Columns["OE_IDX"];
                this.columnOE_TREE_REF = base.Columns["OE_TREE_REF"];
                this.columnOE_SUR_OVERDIM = base.Columns["OE_SUR_OVERDIM"];
            }
        }
    }
}
