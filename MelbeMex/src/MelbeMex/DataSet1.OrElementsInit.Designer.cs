namespace MelbeMex {
    
    
    public partial class DataSet1 : global::System.Data.DataSet {
        public partial class ORELEMENTSDataTable : global::System.Data.TypedTableBase<ORELEMENTSRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnOE_OR_KEY = new global::System.Data.DataColumn("OE_OR_KEY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_OR_KEY);
                this.columnOE_EL_ID = new global::System.Data.DataColumn("OE_EL_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_ID);
                this.columnOE_POS_KEY = new global::System.Data.DataColumn("OE_POS_KEY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_POS_KEY);
                this.columnOE_EL_NR = new global::System.Data.DataColumn("OE_EL_NR", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_NR);
                this.columnOE_EL_KEY = new global::System.Data.DataColumn("OE_EL_KEY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_KEY);
                this.columnOE_EL_DESC = new global::System.Data.DataColumn("OE_EL_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_DESC);
                this.columnOE_EL_DESC2 = new global::System.Data.DataColumn("OE_EL_DESC2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_DESC2);
                this.columnOE_QTY = new global::System.Data.DataColumn("OE_QTY", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_QTY);
                this.columnOE_LEN = new global::System.Data.DataColumn("OE_LEN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_LEN);
                this.columnOE_WID = new global::System.Data.DataColumn("OE_WID", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_WID);
                this.columnOE_THK = new global::System.Data.DataColumn("OE_THK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_THK);
                this.columnOE_MAT1_KEY = new global::System.Data.DataColumn("OE_MAT1_KEY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MAT1_KEY);
                this.columnOE_MAT2_KEY = new global::System.Data.DataColumn("OE_MAT2_KEY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MAT2_KEY);
                this.columnOE_MAT1_QTY = new global::System.Data.DataColumn("OE_MAT1_QTY", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MAT1_QTY);
                this.columnOE_MAT2_QTY = new global::System.Data.DataColumn("OE_MAT2_QTY", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MAT2_QTY);
                this.columnOE_MAT1_THK = new global::System.Data.DataColumn("OE_MAT1_THK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MAT1_THK);
                this.columnOE_MAT2_THK = new global::System.Data.DataColumn("OE_MAT2_THK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MAT2_THK);
                this.columnOE_EF_MAT = new global::System.Data.DataColumn("OE_EF_MAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EF_MAT);
                this.columnOE_EF_THK = new global::System.Data.DataColumn("OE_EF_THK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EF_THK);
                this.columnOE_EF_RIB = new global::System.Data.DataColumn("OE_EF_RIB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EF_RIB);
                this.columnOE_EF_LENP = new global::System.Data.DataColumn("OE_EF_LENP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EF_LENP);
                this.columnOE_EF_BA = new global::System.Data.DataColumn("OE_EF_BA", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EF_BA);
                this.columnOE_EB_MAT = new global::System.Data.DataColumn("OE_EB_MAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EB_MAT);
                this.columnOE_EB_THK = new global::System.Data.DataColumn("OE_EB_THK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EB_THK);
                this.columnOE_EB_RIB = new global::System.Data.DataColumn("OE_EB_RIB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EB_RIB);
                this.columnOE_EB_LENP = new global::System.Data.DataColumn("OE_EB_LENP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EB_LENP);
                this.columnOE_EB_BA = new global::System.Data.DataColumn("OE_EB_BA", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EB_BA);
                this.columnOE_EL_MAT = new global::System.Data.DataColumn("OE_EL_MAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_MAT);
                this.columnOE_EL_THK = new global::System.Data.DataColumn("OE_EL_THK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_THK);
                this.columnOE_EL_RIB = new global::System.Data.DataColumn("OE_EL_RIB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_RIB);
                this.columnOE_EL_LENP = new global::System.Data.DataColumn("OE_EL_LENP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_LENP);
                this.columnOE_EL_BA = new global::System.Data.DataColumn("OE_EL_BA", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_BA);
                this.columnOE_ER_MAT = new global::System.Data.DataColumn("OE_ER_MAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_ER_MAT);
                this.columnOE_ER_THK = new global::System.Data.DataColumn("OE_ER_THK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_ER_THK);
                this.columnOE_ER_RIB = new global::System.Data.DataColumn("OE_ER_RIB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_ER_RIB);
                this.columnOE_ER_LENP = new global::System.Data.DataColumn("OE_ER_LENP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_ER_LENP);
                this.columnOE_ER_BA = new global::System.Data.DataColumn("OE_ER_BA", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_ER_BA);
                this.columnOE_SUR_F = new global::System.Data.DataColumn("OE_SUR_F", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_SUR_F);
                this.columnOE_SUR_B = new global::System.Data.DataColumn("OE_SUR_B", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_SUR_B);
                this.columnOE_VAR_F = new global::System.Data.DataColumn("OE_VAR_F", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_VAR_F);
                this.columnOE_VAR_B = new global::System.Data.DataColumn("OE_VAR_B", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_VAR_B);
                this.columnOE_SUR_F2 = new global::System.Data.DataColumn("OE_SUR_F2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_SUR_F2);
                this.columnOE_SUR_B2 = new global::System.Data.DataColumn("OE_SUR_B2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_SUR_B2);
                this.columnOE_USE_SF = new global::System.Data.DataColumn("OE_USE_SF", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_USE_SF);
                this.columnOE_USE_SB = new global::System.Data.DataColumn("OE_USE_SB", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_USE_SB);
                this.columnOE_CORNER1 = new global::System.Data.DataColumn("OE_CORNER1", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CORNER1);
                this.columnOE_CORNER2 = new global::System.Data.DataColumn("OE_CORNER2", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CORNER2);
                this.columnOE_CORNER3 = new global::System.Data.DataColumn("OE_CORNER3", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CORNER3);
                this.columnOE_CORNER4 = new global::System.Data.DataColumn("OE_CORNER4", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CORNER4);
                this.columnOE_SURFACE = new global::System.Data.DataColumn("OE_SURFACE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_SURFACE);
                this.columnOE_SUR_RAD = new global::System.Data.DataColumn("OE_SUR_RAD", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_SUR_RAD);
                this.columnOE_TEXTURE = new global::System.Data.DataColumn("OE_TEXTURE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_TEXTURE);
                this.columnOE_COR_OD_LL = new global::System.Data.DataColumn("OE_COR_OD_LL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_COR_OD_LL);
                this.columnOE_COR_OD_LR = new global::System.Data.DataColumn("OE_COR_OD_LR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_COR_OD_LR);
                this.columnOE_COR_OD_WF = new global::System.Data.DataColumn("OE_COR_OD_WF", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_COR_OD_WF);
                this.columnOE_COR_OD_WB = new global::System.Data.DataColumn("OE_COR_OD_WB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_COR_OD_WB);
                this.columnOE_COR_OD_T = new global::System.Data.DataColumn("OE_COR_OD_T", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_COR_OD_T);
                this.columnOE_CNC = new global::System.Data.DataColumn("OE_CNC", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CNC);
                this.columnOE_OVER_QTY = new global::System.Data.DataColumn("OE_OVER_QTY", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_OVER_QTY);
                this.columnOE_PIC = new global::System.Data.DataColumn("OE_PIC", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_PIC);
                this.columnOE_CNC_PROG = new global::System.Data.DataColumn("OE_CNC_PROG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CNC_PROG);
                this.columnOE_CNC_PROG2 = new global::System.Data.DataColumn("OE_CNC_PROG2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CNC_PROG2);
                this.columnOE_CNC_PROG3 = new global::System.Data.DataColumn("OE_CNC_PROG3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CNC_PROG3);
                this.columnOE_CNC_PROG4 = new global::System.Data.DataColumn("OE_CNC_PROG4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CNC_PROG4);
                this.columnOE_PLAN = new global::System.Data.DataColumn("OE_PLAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_PLAN);
                this.columnOE_REMARK = new global::System.Data.DataColumn("OE_REMARK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_REMARK);
                this.columnOE_REMARK2 = new global::System.Data.DataColumn("OE_REMARK2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_REMARK2);
                this.columnOE_REMARK3 = new global::System.Data.DataColumn("OE_REMARK3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_REMARK3);
                this.columnOE_BOX = new global::System.Data.DataColumn("OE_BOX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_BOX);
                this.columnOE_BOX2 = new global::System.Data.DataColumn("OE_BOX2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_BOX2);
                this.columnOE_DIFF_FAC = new global::System.Data.DataColumn("OE_DIFF_FAC", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_DIFF_FAC);
                this.columnOE_EF_ET = new global::System.Data.DataColumn("OE_EF_ET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EF_ET);
                this.columnOE_EB_ET = new global::System.Data.DataColumn("OE_EB_ET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EB_ET);
                this.columnOE_EL_ET = new global::System.Data.DataColumn("OE_EL_ET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_ET);
                this.columnOE_ER_ET = new global::System.Data.DataColumn("OE_ER_ET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_ER_ET);
                this.columnOE_SAW = new global::System.Data.DataColumn("OE_SAW", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_SAW);
                this.columnOE_MC3D = new global::System.Data.DataColumn("OE_MC3D", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MC3D);
                this.columnOE_PRODUCTION_TYPE = new global::System.Data.DataColumn("OE_PRODUCTION_TYPE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_PRODUCTION_TYPE);
                this.columnOE_MUL_WITH_POSQTY = new global::System.Data.DataColumn("OE_MUL_WITH_POSQTY", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MUL_WITH_POSQTY);
                this.columnOE_CNC_FIELD = new global::System.Data.DataColumn("OE_CNC_FIELD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CNC_FIELD);
                this.columnOE_CNC_FIELD2 = new global::System.Data.DataColumn("OE_CNC_FIELD2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CNC_FIELD2);
                this.columnOE_BLOK_ELEM_ID = new global::System.Data.DataColumn("OE_BLOK_ELEM_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_BLOK_ELEM_ID);
                this.columnOE_CNCLIST = new global::System.Data.DataColumn("OE_CNCLIST", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CNCLIST);
                this.columnOE_BLOK_ID = new global::System.Data.DataColumn("OE_BLOK_ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_BLOK_ID);
                this.columnOE_MON_OD_LL = new global::System.Data.DataColumn("OE_MON_OD_LL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MON_OD_LL);
                this.columnOE_MON_OD_LR = new global::System.Data.DataColumn("OE_MON_OD_LR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MON_OD_LR);
                this.columnOE_MON_OD_WF = new global::System.Data.DataColumn("OE_MON_OD_WF", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MON_OD_WF);
                this.columnOE_MON_OD_WB = new global::System.Data.DataColumn("OE_MON_OD_WB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_MON_OD_WB);
                this.columnOE_AUTO_OD_LL = new global::System.Data.DataColumn("OE_AUTO_OD_LL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_AUTO_OD_LL);
                this.columnOE_AUTO_OD_LR = new global::System.Data.DataColumn("OE_AUTO_OD_LR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_AUTO_OD_LR);
                this.columnOE_AUTO_OD_WF = new global::System.Data.DataColumn("OE_AUTO_OD_WF", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_AUTO_OD_WF);
                this.columnOE_AUTO_OD_WB = new global::System.Data.DataColumn("OE_AUTO_OD_WB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_AUTO_OD_WB);
                this.columnOE_EL_KEY2 = new global::System.Data.DataColumn("OE_EL_KEY2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_KEY2);
                this.columnOE_EF_CNC = new global::System.Data.DataColumn("OE_EF_CNC", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EF_CNC);
                this.columnOE_EB_CNC = new global::System.Data.DataColumn("OE_EB_CNC", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EB_CNC);
                this.columnOE_EL_CNC = new global::System.Data.DataColumn("OE_EL_CNC", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_CNC);
                this.columnOE_ER_CNC = new global::System.Data.DataColumn("OE_ER_CNC", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_ER_CNC);
                this.columnOE_KS = new global::System.Data.DataColumn("OE_KS", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_KS);
                this.columnOE_DIRLINE = new global::System.Data.DataColumn("OE_DIRLINE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_DIRLINE);
                this.columnOE_CHANGESIDES = new global::System.Data.DataColumn("OE_CHANGESIDES", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_CHANGESIDES);
                this.columnOE_TREE_INFO = new global::System.Data.DataColumn("OE_TREE_INFO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_TREE_INFO);
                this.columnOE_TREE_NAME = new global::System.Data.DataColumn("OE_TREE_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_TREE_NAME);
                this.columnOE_EL_TYPE = new global::System.Data.DataColumn("OE_EL_TYPE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_TYPE);
                this.columnOE_DEF_TEXTURE = new global::System.Data.DataColumn("OE_DEF_TEXTURE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_DEF_TEXTURE);
                this.columnOE_EF_CNC_PROG = new global::System.Data.DataColumn("OE_EF_CNC_PROG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EF_CNC_PROG);
                this.columnOE_EB_CNC_PROG = new global::System.Data.DataColumn("OE_EB_CNC_PROG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EB_CNC_PROG);
                this.columnOE_EL_CNC_PROG = new global::System.Data.DataColumn("OE_EL_CNC_PROG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_EL_CNC_PROG);
                this.columnOE_ER_CNC_PROG = new global::System.Data.DataColumn("OE_ER_CNC_PROG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_ER_CNC_PROG);
                this.columnOE_PIC_FILE = new global::System.Data.DataColumn("OE_PIC_FILE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_PIC_FILE);
                this.columnOE_PIC_FILE2 = new global::System.Data.DataColumn("OE_PIC_FILE2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_PIC_FILE2);
                this.columnOP_QTY = new global::System.Data.DataColumn("OP_QTY", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_QTY);
                this.columnOP_QTY_IN_DRAWING = new global::System.Data.DataColumn("OP_QTY_IN_DRAWING", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_QTY_IN_DRAWING);
                this.columnMAT_DESC1 = new global::System.Data.DataColumn("MAT_DESC1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAT_DESC1);
                this.columnMAT_ART1 = new global::System.Data.DataColumn("MAT_ART1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAT_ART1);
                this.columnMAT_ROT = new global::System.Data.DataColumn("MAT_ROT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAT_ROT);
                this.columnMAT_KEY2 = new global::System.Data.DataColumn("MAT_KEY2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAT_KEY2);
                this.columnOP_POS_KEY = new global::System.Data.DataColumn("OP_POS_KEY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_POS_KEY);
                this.columnOP_POS_W = new global::System.Data.DataColumn("OP_POS_W", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_POS_W);
                this.columnOP_POS_D = new global::System.Data.DataColumn("OP_POS_D", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_POS_D);
                this.columnOP_POS_H = new global::System.Data.DataColumn("OP_POS_H", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOP_POS_H);
                this.columnOE_IDX = new global::System.Data.DataColumn("OE_IDX", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_IDX);
                this.columnOE_TREE_REF = new global::System.Data.DataColumn("OE_TREE_REF", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_TREE_REF);
                this.columnOE_SUR_OVERDIM = new global::System.Data.DataColumn("OE_SUR_OVERDIM", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOE_SUR_OVERDIM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnOE_OR_KEY,
                                this.columnOE_EL_ID}, true));
                this.columnOE_OR_KEY.AllowDBNull = false;
                this.columnOE_OR_KEY.MaxLength = 20;
                this.columnOE_EL_ID.AllowDBNull = false;
                this.columnOE_POS_KEY.MaxLength = 13;
                this.columnOE_EL_KEY.MaxLength = 25;
                this.columnOE_EL_DESC.MaxLength = 60;
                this.columnOE_EL_DESC2.MaxLength = 60;
                this.columnOE_QTY.AllowDBNull = false;
                this.columnOE_QTY.DefaultValue = ((decimal)(1));
                this.columnOE_MAT1_KEY.MaxLength = 25;
                this.columnOE_MAT2_KEY.MaxLength = 25;
                this.columnOE_EF_MAT.MaxLength = 25;
                this.columnOE_EB_MAT.MaxLength = 25;
                this.columnOE_EL_MAT.MaxLength = 25;
                this.columnOE_ER_MAT.MaxLength = 25;
                this.columnOE_SUR_F.MaxLength = 25;
                this.columnOE_SUR_B.MaxLength = 25;
                this.columnOE_VAR_F.MaxLength = 25;
                this.columnOE_VAR_B.MaxLength = 25;
                this.columnOE_SUR_F2.MaxLength = 25;
                this.columnOE_SUR_B2.MaxLength = 25;
                this.columnOE_CNC_PROG.MaxLength = 60;
                this.columnOE_CNC_PROG2.MaxLength = 60;
                this.columnOE_CNC_PROG3.MaxLength = 60;
                this.columnOE_CNC_PROG4.MaxLength = 60;
                this.columnOE_PLAN.MaxLength = 30;
                this.columnOE_REMARK.MaxLength = 60;
                this.columnOE_REMARK2.MaxLength = 255;
                this.columnOE_REMARK3.MaxLength = 60;
                this.columnOE_BOX.MaxLength = 30;
                this.columnOE_BOX2.MaxLength = 30;
                this.columnOE_DIFF_FAC.DefaultValue = ((decimal)(1));
                this.columnOE_EF_ET.MaxLength = 15;
                this.columnOE_EB_ET.MaxLength = 15;
                this.columnOE_EL_ET.MaxLength = 15;
                this.columnOE_ER_ET.MaxLength = 15;
                this.columnOE_MC3D.ReadOnly = true;
                this.columnOE_MC3D.DefaultValue = ((short)(0));
                this.columnOE_MUL_WITH_POSQTY.DefaultValue = ((short)(1));
                this.columnOE_CNC_FIELD.MaxLength = 5;
                this.columnOE_CNC_FIELD2.MaxLength = 5;
                this.columnOE_BLOK_ELEM_ID.MaxLength = 5;
                this.columnOE_CNCLIST.MaxLength = 30;
                this.columnOE_BLOK_ID.MaxLength = 5;
                this.columnOE_EL_KEY2.MaxLength = 25;
                this.columnOE_EF_CNC.DefaultValue = ((short)(0));
                this.columnOE_EB_CNC.DefaultValue = ((short)(0));
                this.columnOE_EL_CNC.DefaultValue = ((short)(0));
                this.columnOE_ER_CNC.DefaultValue = ((short)(0));
                this.columnOE_DIRLINE.DefaultValue = ((short)(1));
                this.columnOE_CHANGESIDES.DefaultValue = ((short)(0));
                this.columnOE_TREE_INFO.MaxLength = 60;
                this.columnOE_TREE_NAME.MaxLength = 30;
                this.columnOE_DEF_TEXTURE.DefaultValue = ((short)(1));
                this.columnOE_EF_CNC_PROG.MaxLength = 30;
                this.columnOE_EB_CNC_PROG.MaxLength = 30;
                this.columnOE_EL_CNC_PROG.MaxLength = 30;
                this.columnOE_ER_CNC_PROG.MaxLength = 30;
                this.columnOE_PIC_FILE.MaxLength = 300;
                this.columnOE_PIC_FILE2.MaxLength = 300;
                this.columnOE_TREE_REF.DefaultValue = ((short)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ORELEMENTSRow NewORELEMENTSRow() {
                return ((ORELEMENTSRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ORELEMENTSRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ORELEMENTSRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ORELEMENTSRowChanged != null)) {
                    this.ORELEMENTSRowChanged(this, new ORELEMENTSRowChangeEvent(((ORELEMENTSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ORELEMENTSRowChanging != null)) {
                    this.ORELEMENTSRowChanging(this, new ORELEMENTSRowChangeEvent(((ORELEMENTSRow)(e.Row)), e.Action));
                }
            }
        }
    }
}

#pragma warning restore 1591
