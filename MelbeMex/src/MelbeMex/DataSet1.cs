using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MelbeMex
{
	[XmlSchemaProvider("GetTypedDataSetSchema")]
	[Serializable]
	[HelpKeyword("vs.data.DataSet")]
	[DesignerCategory("code")]
	[ToolboxItem(true)]
	[XmlRoot("DataSet1")]
	public partial class DataSet1 : DataSet
	{
		[Serializable]
		[XmlSchemaProvider("GetTypedTableSchema")]
		public partial class ELEMENTSDataTable : TypedTableBase<ELEMENTSRow>
		{
			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			private void InitClass()
			{
				columnEL_KEY = new DataColumn("EL_KEY", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_KEY);
				columnEL_KEY2 = new DataColumn("EL_KEY2", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_KEY2);
				columnEL_DESC = new DataColumn("EL_DESC", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_DESC);
				columnEL_DESC2 = new DataColumn("EL_DESC2", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_DESC2);
				columnEL_DESCS = new DataColumn("EL_DESCS", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_DESCS);
				columnEL_ART1 = new DataColumn("EL_ART1", typeof(int), null, MappingType.Element);
				base.Columns.Add(columnEL_ART1);
				columnEL_ART2 = new DataColumn("EL_ART2", typeof(int), null, MappingType.Element);
				base.Columns.Add(columnEL_ART2);
				columnEL_ART3 = new DataColumn("EL_ART3", typeof(int), null, MappingType.Element);
				base.Columns.Add(columnEL_ART3);
				columnEL_ART4 = new DataColumn("EL_ART4", typeof(int), null, MappingType.Element);
				base.Columns.Add(columnEL_ART4);
				columnEL_ART5 = new DataColumn("EL_ART5", typeof(int), null, MappingType.Element);
				base.Columns.Add(columnEL_ART5);
				columnEL_MAT1_KEY = new DataColumn("EL_MAT1_KEY", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_MAT1_KEY);
				columnEL_MAT2_KEY = new DataColumn("EL_MAT2_KEY", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_MAT2_KEY);
				columnEL_MAT1_QTY = new DataColumn("EL_MAT1_QTY", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_MAT1_QTY);
				columnEL_MAT2_QTY = new DataColumn("EL_MAT2_QTY", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_MAT2_QTY);
				columnEL_MAT1_THK = new DataColumn("EL_MAT1_THK", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_MAT1_THK);
				columnEL_MAT2_THK = new DataColumn("EL_MAT2_THK", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_MAT2_THK);
				columnEL_EF_MAT = new DataColumn("EL_EF_MAT", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_EF_MAT);
				columnEL_EF_THK = new DataColumn("EL_EF_THK", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_EF_THK);
				columnEL_EF_RIB = new DataColumn("EL_EF_RIB", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_EF_RIB);
				columnEL_EF_LENP = new DataColumn("EL_EF_LENP", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_EF_LENP);
				columnEL_EF_BA = new DataColumn("EL_EF_BA", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_EF_BA);
				columnEL_EB_MAT = new DataColumn("EL_EB_MAT", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_EB_MAT);
				columnEL_EB_THK = new DataColumn("EL_EB_THK", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_EB_THK);
				columnEL_EB_RIB = new DataColumn("EL_EB_RIB", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_EB_RIB);
				columnEL_EB_LENP = new DataColumn("EL_EB_LENP", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_EB_LENP);
				columnEL_EB_BA = new DataColumn("EL_EB_BA", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_EB_BA);
				columnEL_EL_MAT = new DataColumn("EL_EL_MAT", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_EL_MAT);
				columnEL_EL_THK = new DataColumn("EL_EL_THK", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_EL_THK);
				columnEL_EL_RIB = new DataColumn("EL_EL_RIB", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_EL_RIB);
				columnEL_EL_LENP = new DataColumn("EL_EL_LENP", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_EL_LENP);
				columnEL_EL_BA = new DataColumn("EL_EL_BA", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_EL_BA);
				columnEL_ER_MAT = new DataColumn("EL_ER_MAT", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_ER_MAT);
				columnEL_ER_THK = new DataColumn("EL_ER_THK", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_ER_THK);
				columnEL_ER_RIB = new DataColumn("EL_ER_RIB", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_ER_RIB);
				columnEL_ER_LENP = new DataColumn("EL_ER_LENP", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_ER_LENP);
				columnEL_ER_BA = new DataColumn("EL_ER_BA", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_ER_BA);
				columnEL_SUR_F = new DataColumn("EL_SUR_F", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_SUR_F);
				columnEL_SUR_B = new DataColumn("EL_SUR_B", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_SUR_B);
				columnEL_VAR_F = new DataColumn("EL_VAR_F", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_VAR_F);
				columnEL_VAR_B = new DataColumn("EL_VAR_B", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_VAR_B);
				columnEL_CORNER1 = new DataColumn("EL_CORNER1", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_CORNER1);
				columnEL_CORNER2 = new DataColumn("EL_CORNER2", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_CORNER2);
				columnEL_CORNER3 = new DataColumn("EL_CORNER3", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_CORNER3);
				columnEL_CORNER4 = new DataColumn("EL_CORNER4", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_CORNER4);
				columnEL_SURFACE = new DataColumn("EL_SURFACE", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_SURFACE);
				columnEL_SUR_RAD = new DataColumn("EL_SUR_RAD", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_SUR_RAD);
				columnEL_TEXTURE = new DataColumn("EL_TEXTURE", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_TEXTURE);
				columnEL_GROUP = new DataColumn("EL_GROUP", typeof(long), null, MappingType.Element);
				base.Columns.Add(columnEL_GROUP);
				columnEL_LAYER = new DataColumn("EL_LAYER", typeof(long), null, MappingType.Element);
				base.Columns.Add(columnEL_LAYER);
				columnEL_COR_OD_LL = new DataColumn("EL_COR_OD_LL", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_COR_OD_LL);
				columnEL_COR_OD_WF = new DataColumn("EL_COR_OD_WF", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_COR_OD_WF);
				columnEL_COR_OD_T = new DataColumn("EL_COR_OD_T", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_COR_OD_T);
				columnEL_MAT_OD = new DataColumn("EL_MAT_OD", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_MAT_OD);
				columnEL_CNC = new DataColumn("EL_CNC", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_CNC);
				columnEL_OVER_QTY = new DataColumn("EL_OVER_QTY", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_OVER_QTY);
				columnEL_CNC_PROG2 = new DataColumn("EL_CNC_PROG2", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CNC_PROG2);
				columnEL_PIC = new DataColumn("EL_PIC", typeof(byte[]), null, MappingType.Element);
				base.Columns.Add(columnEL_PIC);
				columnEL_PLAN = new DataColumn("EL_PLAN", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_PLAN);
				columnEL_REMARK = new DataColumn("EL_REMARK", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_REMARK);
				columnEL_REMARK2 = new DataColumn("EL_REMARK2", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_REMARK2);
				columnEL_BOX = new DataColumn("EL_BOX", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_BOX);
				columnEL_BOX2 = new DataColumn("EL_BOX2", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_BOX2);
				columnEL_MEMO = new DataColumn("EL_MEMO", typeof(byte[]), null, MappingType.Element);
				base.Columns.Add(columnEL_MEMO);
				columnEL_DIFF_FAC = new DataColumn("EL_DIFF_FAC", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_DIFF_FAC);
				columnEL_EF_ET = new DataColumn("EL_EF_ET", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_EF_ET);
				columnEL_EB_ET = new DataColumn("EL_EB_ET", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_EB_ET);
				columnEL_EL_ET = new DataColumn("EL_EL_ET", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_EL_ET);
				columnEL_ER_ET = new DataColumn("EL_ER_ET", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_ER_ET);
				columnEL_NR = new DataColumn("EL_NR", typeof(int), null, MappingType.Element);
				base.Columns.Add(columnEL_NR);
				columnEL_REMARK3 = new DataColumn("EL_REMARK3", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_REMARK3);
				columnEL_CNC_PROG3 = new DataColumn("EL_CNC_PROG3", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CNC_PROG3);
				columnEL_CNC_PROG4 = new DataColumn("EL_CNC_PROG4", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CNC_PROG4);
				columnEL_COR_OD_LR = new DataColumn("EL_COR_OD_LR", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_COR_OD_LR);
				columnEL_COR_OD_WB = new DataColumn("EL_COR_OD_WB", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_COR_OD_WB);
				columnEL_SUR_F2 = new DataColumn("EL_SUR_F2", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_SUR_F2);
				columnEL_SUR_B2 = new DataColumn("EL_SUR_B2", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_SUR_B2);
				columnEL_USE_SF = new DataColumn("EL_USE_SF", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_USE_SF);
				columnEL_USE_SB = new DataColumn("EL_USE_SB", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_USE_SB);
				columnEL_SAW = new DataColumn("EL_SAW", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_SAW);
				columnEL_COLOUR = new DataColumn("EL_COLOUR", typeof(long), null, MappingType.Element);
				base.Columns.Add(columnEL_COLOUR);
				columnEL_LIN_WID = new DataColumn("EL_LIN_WID", typeof(long), null, MappingType.Element);
				base.Columns.Add(columnEL_LIN_WID);
				columnEL_PRODUCTION_TYPE = new DataColumn("EL_PRODUCTION_TYPE", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_PRODUCTION_TYPE);
				columnEL_ID = new DataColumn("EL_ID", typeof(int), null, MappingType.Element);
				base.Columns.Add(columnEL_ID);
				columnEL_MON_OD_LL = new DataColumn("EL_MON_OD_LL", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_MON_OD_LL);
				columnEL_MON_OD_LR = new DataColumn("EL_MON_OD_LR", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_MON_OD_LR);
				columnEL_MON_OD_WF = new DataColumn("EL_MON_OD_WF", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_MON_OD_WF);
				columnEL_MON_OD_WB = new DataColumn("EL_MON_OD_WB", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_MON_OD_WB);
				columnEL_EF_CNC = new DataColumn("EL_EF_CNC", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_EF_CNC);
				columnEL_EB_CNC = new DataColumn("EL_EB_CNC", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_EB_CNC);
				columnEL_EL_CNC = new DataColumn("EL_EL_CNC", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_EL_CNC);
				columnEL_ER_CNC = new DataColumn("EL_ER_CNC", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_ER_CNC);
				columnEL_MAC = new DataColumn("EL_MAC", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_MAC);
				columnEL_CUSTOM01 = new DataColumn("EL_CUSTOM01", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM01);
				columnEL_CUSTOM02 = new DataColumn("EL_CUSTOM02", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM02);
				columnEL_CUSTOM03 = new DataColumn("EL_CUSTOM03", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM03);
				columnEL_CUSTOM04 = new DataColumn("EL_CUSTOM04", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM04);
				columnEL_CUSTOM05 = new DataColumn("EL_CUSTOM05", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM05);
				columnEL_CUSTOM06 = new DataColumn("EL_CUSTOM06", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM06);
				columnEL_CUSTOM07 = new DataColumn("EL_CUSTOM07", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM07);
				columnEL_CUSTOM08 = new DataColumn("EL_CUSTOM08", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM08);
				columnEL_CUSTOM09 = new DataColumn("EL_CUSTOM09", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM09);
				columnEL_CUSTOM10 = new DataColumn("EL_CUSTOM10", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CUSTOM10);
				columnEL_MUL_WITH_POS_QTY = new DataColumn("EL_MUL_WITH_POS_QTY", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_MUL_WITH_POS_QTY);
				columnEL_DIRLINE = new DataColumn("EL_DIRLINE", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_DIRLINE);
				columnEL_CHANGESIDES = new DataColumn("EL_CHANGESIDES", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_CHANGESIDES);
				columnEL_DEF_TEXTURE = new DataColumn("EL_DEF_TEXTURE", typeof(short), null, MappingType.Element);
				base.Columns.Add(columnEL_DEF_TEXTURE);
				columnEL_BLOK_ELEM_ID = new DataColumn("EL_BLOK_ELEM_ID", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_BLOK_ELEM_ID);
				columnEL_BLOK_ID = new DataColumn("EL_BLOK_ID", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_BLOK_ID);
				columnEL_PIC_FILE = new DataColumn("EL_PIC_FILE", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_PIC_FILE);
				columnEL_PIC_FILE2 = new DataColumn("EL_PIC_FILE2", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_PIC_FILE2);
				columnEL_CNC_PROG1 = new DataColumn("EL_CNC_PROG1", typeof(string), null, MappingType.Element);
				base.Columns.Add(columnEL_CNC_PROG1);
				columnEL_SUR_OVERDIM = new DataColumn("EL_SUR_OVERDIM", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(columnEL_SUR_OVERDIM);
				base.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[1] { columnEL_KEY }, true));
				base.Constraints.Add(new UniqueConstraint("Constraint2", new DataColumn[1] { columnEL_ID }, false));
				columnEL_KEY.AllowDBNull = false;
				columnEL_KEY.Unique = true;
				columnEL_KEY.MaxLength = 25;
				columnEL_KEY2.MaxLength = 25;
				columnEL_DESC.MaxLength = 60;
				columnEL_DESC2.MaxLength = 60;
				columnEL_DESCS.MaxLength = 10;
				columnEL_MAT1_KEY.MaxLength = 25;
				columnEL_MAT2_KEY.MaxLength = 25;
				columnEL_EF_MAT.MaxLength = 25;
				columnEL_EB_MAT.MaxLength = 25;
				columnEL_EL_MAT.MaxLength = 25;
				columnEL_ER_MAT.MaxLength = 25;
				columnEL_SUR_F.MaxLength = 25;
				columnEL_SUR_B.MaxLength = 25;
				columnEL_VAR_F.MaxLength = 25;
				columnEL_VAR_B.MaxLength = 25;
				columnEL_GROUP.DefaultValue = 4026531840L;
				columnEL_LAYER.DefaultValue = 4026531840L;
				columnEL_CNC_PROG2.MaxLength = 60;
				columnEL_PLAN.MaxLength = 30;
				columnEL_REMARK.MaxLength = 60;
				columnEL_REMARK2.MaxLength = 255;
				columnEL_BOX.MaxLength = 30;
				columnEL_BOX2.MaxLength = 30;
				columnEL_EF_ET.MaxLength = 15;
				columnEL_EB_ET.MaxLength = 15;
				columnEL_EL_ET.MaxLength = 15;
				columnEL_ER_ET.MaxLength = 15;
				columnEL_REMARK3.MaxLength = 60;
				columnEL_CNC_PROG3.MaxLength = 60;
				columnEL_CNC_PROG4.MaxLength = 60;
				columnEL_SUR_F2.MaxLength = 25;
				columnEL_SUR_B2.MaxLength = 25;
				columnEL_COLOUR.DefaultValue = 0L;
				columnEL_LIN_WID.DefaultValue = 4026531840L;
				columnEL_ID.AutoIncrement = true;
				columnEL_ID.AutoIncrementSeed = 1L;
				columnEL_ID.ReadOnly = true;
				columnEL_ID.Unique = true;
				columnEL_EF_CNC.DefaultValue = (short)0;
				columnEL_EB_CNC.DefaultValue = (short)0;
				columnEL_EL_CNC.DefaultValue = (short)0;
				columnEL_ER_CNC.DefaultValue = (short)0;
				columnEL_MAT_OD.DefaultValue = (short)1;
				columnEL_MAC.MaxLength = 300;
				columnEL_CUSTOM01.MaxLength = 60;
				columnEL_CUSTOM02.MaxLength = 60;
				columnEL_CUSTOM03.MaxLength = 60;
				columnEL_CUSTOM04.MaxLength = 60;
				columnEL_CUSTOM05.MaxLength = 60;
				columnEL_CUSTOM06.MaxLength = 60;
				columnEL_CUSTOM07.MaxLength = 60;
				columnEL_CUSTOM08.MaxLength = 60;
				columnEL_CUSTOM09.MaxLength = 60;
				columnEL_CUSTOM10.MaxLength = 60;
				columnEL_MUL_WITH_POS_QTY.DefaultValue = (short)1;
				columnEL_DIRLINE.DefaultValue = (short)1;
				columnEL_CHANGESIDES.DefaultValue = (short)0;
				columnEL_DEF_TEXTURE.DefaultValue = (short)1;
				columnEL_BLOK_ELEM_ID.MaxLength = 5;
				columnEL_BLOK_ID.MaxLength = 5;
				columnEL_PIC_FILE.MaxLength = 300;
				columnEL_PIC_FILE2.MaxLength = 300;
				columnEL_CNC_PROG1.MaxLength = 60;
			}

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			[DebuggerNonUserCode]
			public ELEMENTSRow NewELEMENTSRow()
			{
				return (ELEMENTSRow)NewRow();
			}

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			[DebuggerNonUserCode]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ELEMENTSRow(builder);
			}

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			[DebuggerNonUserCode]
			protected override Type GetRowType()
			{
				return typeof(ELEMENTSRow);
			}

			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.ELEMENTSRowChanged != null)
				{
					this.ELEMENTSRowChanged(this, new ELEMENTSRowChangeEvent((ELEMENTSRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.ELEMENTSRowChanging != null)
				{
					this.ELEMENTSRowChanging(this, new ELEMENTSRowChangeEvent((ELEMENTSRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.ELEMENTSRowDeleted != null)
				{
					this.ELEMENTSRowDeleted(this, new ELEMENTSRowChangeEvent((ELEMENTSRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode]
			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.ELEMENTSRowDeleting != null)
				{
					this.ELEMENTSRowDeleting(this, new ELEMENTSRowChangeEvent((ELEMENTSRow)e.Row, e.Action));
				}
			}

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
			[DebuggerNonUserCode]
			public void RemoveELEMENTSRow(ELEMENTSRow row)
			{
				Rows.Remove(row);
			}
		}
	}
}
