namespace MelbeMex.DataSet1TableAdapters {
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class MELUZNTableAdapter : global::System.ComponentModel.Component {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
            [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
            public virtual int Update(int MZN_IDX, string MZN_CUST, string MZN_ST_NAROC, string MZN_KOMISION, System.Nullable<System.DateTime> MZN_DAT_NAROC, System.Nullable<short> MZN_PODBOJ, System.Nullable<short> MZN_KOLEKCIJA, System.Nullable<short> MZN_LES, System.Nullable<short> MZN_TIP, System.Nullable<short> MZN_ODPIRANJE, System.Nullable<short> MZN_NORMA, System.Nullable<decimal> MZN_SIR, System.Nullable<decimal> MZN_VIS, System.Nullable<decimal> MZN_DEB, System.Nullable<short> MZN_KOL, System.Nullable<short> MZN_MODEL, System.Nullable<short> MZN_KRTACENO, System.Nullable<short> MZN_LUZENJE, System.Nullable<short> MZN_POVRSINSKA, System.Nullable<short> MZN_LETVE, System.Nullable<short> MZN_REZKANJE, System.Nullable<short> MZN_ZUNPROF, System.Nullable<short> MZN_KLJUCAV, System.Nullable<decimal> MZN_KLJPOS, System.Nullable<short> MZN_NASADILA, string MZN_NASPOL, System.Nullable<short> MZN_STEKLO, System.Nullable<short> MZN_SAMOZAP, System.Nullable<short> MZN_TALNOZAP, string MZN_OPOMBA2, System.Nullable<short> MZN_OPOMBA1, System.Nullable<short> MZN_POTRDITEV, System.Nullable<short> MZN_PRENOS, string MZN_AB_KEY, System.Nullable<decimal> MZN_PRICE_GEN, System.Nullable<decimal> MZN_PRICE, System.Nullable<decimal> MZN_DISCOUNTP, System.Nullable<decimal> MZN_VAT, byte[] MZN_DESC, System.Nullable<decimal> MZN_TIME, System.Nullable<short> MZN_KRIZI, System.Nullable<decimal> MZN_SIR_K, System.Nullable<decimal> MZN_VIS_K, string MZN_TEXT, string MZN_CNC_PAR, System.Nullable<short> MZN_SESTAVA, System.Nullable<short> MZN_PROFIL, System.Nullable<short> MZN_CONF, int Original_MZN_IDX, string Original_MZN_CUST, string Original_MZN_ST_NAROC, string Original_MZN_KOMISION, System.Nullable<System.DateTime> Original_MZN_DAT_NAROC, System.Nullable<short> Original_MZN_PODBOJ, System.Nullable<short> Original_MZN_KOLEKCIJA, System.Nullable<short> Original_MZN_LES, System.Nullable<short> Original_MZN_TIP, System.Nullable<short> Original_MZN_ODPIRANJE, System.Nullable<short> Original_MZN_NORMA, System.Nullable<decimal> Original_MZN_SIR, System.Nullable<decimal> Original_MZN_VIS, System.Nullable<decimal> Original_MZN_DEB, System.Nullable<short> Original_MZN_KOL, System.Nullable<short> Original_MZN_MODEL, System.Nullable<short> Original_MZN_KRTACENO, System.Nullable<short> Original_MZN_LUZENJE, System.Nullable<short> Original_MZN_POVRSINSKA, System.Nullable<short> Original_MZN_LETVE, System.Nullable<short> Original_MZN_REZKANJE, System.Nullable<short> Original_MZN_ZUNPROF, System.Nullable<short> Original_MZN_KLJUCAV, System.Nullable<decimal> Original_MZN_KLJPOS, System.Nullable<short> Original_MZN_NASADILA, string Original_MZN_NASPOL, System.Nullable<short> Original_MZN_STEKLO, System.Nullable<short> Original_MZN_SAMOZAP, System.Nullable<short> Original_MZN_TALNOZAP, string Original_MZN_OPOMBA2, System.Nullable<short> Original_MZN_OPOMBA1, System.Nullable<short> Original_MZN_POTRDITEV, System.Nullable<short> Original_MZN_PRENOS, string Original_MZN_AB_KEY, System.Nullable<decimal> Original_MZN_PRICE_GEN, System.Nullable<decimal> Original_MZN_PRICE, System.Nullable<decimal> Original_MZN_DISCOUNTP, System.Nullable<decimal> Original_MZN_VAT, System.Nullable<decimal> Original_MZN_TIME, System.Nullable<short> Original_MZN_KRIZI, System.Nullable<decimal> Original_MZN_SIR_K, System.Nullable<decimal> Original_MZN_VIS_K, string Original_MZN_TEXT, string Original_MZN_CNC_PAR, System.Nullable<short> Original_MZN_SESTAVA, System.Nullable<short> Original_MZN_PROFIL, System.Nullable<short> Original_MZN_CONF) {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(MZN_IDX));
                if ((MZN_CUST == null)) {
                    this.Adapter.UpdateCommand.Parameters[1].Value = ((object)(global::System.DBNull.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(MZN_CUST));
                }
                if ((MZN_ST_NAROC == null)) {
                    this.Adapter.UpdateCommand.Parameters[2].Value = ((object)(global::System.DBNull.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(MZN_ST_NAROC));
                }
                if ((MZN_KOMISION == null)) {
                    this.Adapter.UpdateCommand.Parameters[3].Value = ((object)(global::System.DBNull.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[3].Value = ((string)(MZN_KOMISION));
                }
                if ((MZN_DAT_NAROC.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[4].Value = ((object)(((System.DateTime)(MZN_DAT_NAROC.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
                }
                if ((MZN_PODBOJ.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[5].Value = ((object)(((short)(MZN_PODBOJ.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
                }
                if ((MZN_KOLEKCIJA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[6].Value = ((object)(((short)(MZN_KOLEKCIJA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
                }
                if ((MZN_LES.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[7].Value = ((object)(((short)(MZN_LES.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
                }
                if ((MZN_TIP.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[8].Value = ((object)(((short)(MZN_TIP.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
                }
                if ((MZN_ODPIRANJE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[9].Value = ((object)(((short)(MZN_ODPIRANJE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
                }
                if ((MZN_NORMA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[10].Value = ((object)(((short)(MZN_NORMA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
                }
                if ((MZN_SIR.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[11].Value = ((object)(((decimal)(MZN_SIR.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
                }
                if ((MZN_VIS.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[12].Value = ((object)(((decimal)(MZN_VIS.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
                }
                if ((MZN_DEB.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[13].Value = ((object)(((decimal)(MZN_DEB.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
                }
                if ((MZN_KOL.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[14].Value = ((object)(((short)(MZN_KOL.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
                }
                if ((MZN_MODEL.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[15].Value = ((object)(((short)(MZN_MODEL.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
                }
                if ((MZN_KRTACENO.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[16].Value = ((object)(((short)(MZN_KRTACENO.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
                }
                if ((MZN_LUZENJE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[17].Value = ((object)(((short)(MZN_LUZENJE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
                }
                if ((MZN_POVRSINSKA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[18].Value = ((object)(((short)(MZN_POVRSINSKA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
                }
                if ((MZN_LETVE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[19].Value = ((object)(((short)(MZN_LETVE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
                }
                if ((MZN_REZKANJE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[20].Value = ((object)(((short)(MZN_REZKANJE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
                }
                if ((MZN_ZUNPROF.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[21].Value = ((object)(((short)(MZN_ZUNPROF.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
                }
                if ((MZN_KLJUCAV.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[22].Value = ((object)(((short)(MZN_KLJUCAV.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
                }
                if ((MZN_KLJPOS.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[23].Value = ((object)(((decimal)(MZN_KLJPOS.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
                }
                if ((MZN_NASADILA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[24].Value = ((object)(((short)(MZN_NASADILA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
                }
                if ((MZN_NASPOL == null)) {
                    this.Adapter.UpdateCommand.Parameters[25].Value = ((object)(global::System.DBNull.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(MZN_NASPOL));
                }
                if ((MZN_STEKLO.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[26].Value = ((object)(((short)(MZN_STEKLO.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
                }
                if ((MZN_SAMOZAP.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[27].Value = ((object)(((short)(MZN_SAMOZAP.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
                }
                if ((MZN_TALNOZAP.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[28].Value = ((object)(((short)(MZN_TALNOZAP.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
                }
                if ((MZN_OPOMBA2 == null)) {
                    this.Adapter.UpdateCommand.Parameters[29].Value = ((object)(global::System.DBNull.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[29].Value = ((string)(MZN_OPOMBA2));
                }
                if ((MZN_OPOMBA1.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[30].Value = ((object)(((short)(MZN_OPOMBA1.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
                }
                if ((MZN_POTRDITEV.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[31].Value = ((object)(((short)(MZN_POTRDITEV.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
                }
                if ((MZN_PRENOS.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[32].Value = ((object)(((short)(MZN_PRENOS.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
                }
                if ((MZN_AB_KEY == null)) {
                    this.Adapter.UpdateCommand.Parameters[33].Value = ((object)(global::System.DBNull.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[33].Value = ((string)(MZN_AB_KEY));
                }
                if ((MZN_PRICE_GEN.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[34].Value = ((object)(((decimal)(MZN_PRICE_GEN.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
                }
                if ((MZN_PRICE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[35].Value = ((object)(((decimal)(MZN_PRICE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
                }
                if ((MZN_DISCOUNTP.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[36].Value = ((object)(((decimal)(MZN_DISCOUNTP.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
                }
                if ((MZN_VAT.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[37].Value = ((object)(((decimal)(MZN_VAT.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
                }
                if ((MZN_DESC == null)) {
                    this.Adapter.UpdateCommand.Parameters[38].Value = ((object)(global::System.DBNull.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[38].Value = ((object)(MZN_DESC));
                }
                if ((MZN_TIME.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[41].Value = ((object)(((decimal)(MZN_TIME.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
                }
                if ((MZN_KRIZI.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[42].Value = ((object)(((short)(MZN_KRIZI.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
                }
                if ((MZN_SIR_K.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[43].Value = ((object)(((decimal)(MZN_SIR_K.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
                }
                if ((MZN_VIS_K.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[44].Value = ((object)(((decimal)(MZN_VIS_K.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
                }
                if ((MZN_TEXT == null)) {
                    this.Adapter.UpdateCommand.Parameters[45].Value = ((object)(global::System.DBNull.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[45].Value = ((string)(MZN_TEXT));
                }
                if ((MZN_CNC_PAR == null)) {
                    this.Adapter.UpdateCommand.Parameters[46].Value = ((object)(global::System.DBNull.Value));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[46].Value = ((string)(MZN_CNC_PAR));
                }
                if ((MZN_SESTAVA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[47].Value = ((object)(((short)(MZN_SESTAVA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
                }
                if ((MZN_PROFIL.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[48].Value = ((object)(((short)(MZN_PROFIL.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
                }
                if ((MZN_CONF.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[49].Value = ((object)(((short)(MZN_CONF.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
                }
                this.Adapter.UpdateCommand.Parameters[50].Value = ((int)(Original_MZN_IDX));
                if ((Original_MZN_CUST == null)) {
                    this.Adapter.UpdateCommand.Parameters[51].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[51].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[52].Value = ((string)(Original_MZN_CUST));
                }
                if ((Original_MZN_ST_NAROC == null)) {
                    this.Adapter.UpdateCommand.Parameters[53].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[53].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[54].Value = ((string)(Original_MZN_ST_NAROC));
                }
                if ((Original_MZN_KOMISION == null)) {
                    this.Adapter.UpdateCommand.Parameters[55].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[55].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[56].Value = ((string)(Original_MZN_KOMISION));
                }
                if ((Original_MZN_DAT_NAROC.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[57].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[58].Value = ((object)(((System.DateTime)(Original_MZN_DAT_NAROC.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[57].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_PODBOJ.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[60].Value = ((object)(((short)(Original_MZN_PODBOJ.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_KOLEKCIJA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[62].Value = ((object)(((short)(Original_MZN_KOLEKCIJA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_LES.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[64].Value = ((object)(((short)(Original_MZN_LES.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_TIP.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[66].Value = ((object)(((short)(Original_MZN_TIP.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_ODPIRANJE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[68].Value = ((object)(((short)(Original_MZN_ODPIRANJE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_NORMA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[70].Value = ((object)(((short)(Original_MZN_NORMA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_SIR.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[72].Value = ((object)(((decimal)(Original_MZN_SIR.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_VIS.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[74].Value = ((object)(((decimal)(Original_MZN_VIS.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_DEB.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[76].Value = ((object)(((decimal)(Original_MZN_DEB.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_KOL.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[78].Value = ((object)(((short)(Original_MZN_KOL.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_MODEL.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[80].Value = ((object)(((short)(Original_MZN_MODEL.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_KRTACENO.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[82].Value = ((object)(((short)(Original_MZN_KRTACENO.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_LUZENJE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[84].Value = ((object)(((short)(Original_MZN_LUZENJE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_POVRSINSKA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[86].Value = ((object)(((short)(Original_MZN_POVRSINSKA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_LETVE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[88].Value = ((object)(((short)(Original_MZN_LETVE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_REZKANJE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[90].Value = ((object)(((short)(Original_MZN_REZKANJE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_ZUNPROF.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[92].Value = ((object)(((short)(Original_MZN_ZUNPROF.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[92].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_KLJUCAV.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[94].Value = ((object)(((short)(Original_MZN_KLJUCAV.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_KLJPOS.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[96].Value = ((object)(((decimal)(Original_MZN_KLJPOS.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_NASADILA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[98].Value = ((object)(((short)(Original_MZN_NASADILA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_NASPOL == null)) {
                    this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[100].Value = ((string)(Original_MZN_NASPOL));
                }
                if ((Original_MZN_STEKLO.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[102].Value = ((object)(((short)(Original_MZN_STEKLO.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_SAMOZAP.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[104].Value = ((object)(((short)(Original_MZN_SAMOZAP.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_TALNOZAP.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[106].Value = ((object)(((short)(Original_MZN_TALNOZAP.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_OPOMBA2 == null)) {
                    this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[108].Value = ((string)(Original_MZN_OPOMBA2));
                }
                if ((Original_MZN_OPOMBA1.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[110].Value = ((object)(((short)(Original_MZN_OPOMBA1.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[110].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_POTRDITEV.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[112].Value = ((object)(((short)(Original_MZN_POTRDITEV.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_PRENOS.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[114].Value = ((object)(((short)(Original_MZN_PRENOS.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[114].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_AB_KEY == null)) {
                    this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[116].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[116].Value = ((string)(Original_MZN_AB_KEY));
                }
                if ((Original_MZN_PRICE_GEN.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[118].Value = ((object)(((decimal)(Original_MZN_PRICE_GEN.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[118].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_PRICE.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[120].Value = ((object)(((decimal)(Original_MZN_PRICE.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[120].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_DISCOUNTP.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[122].Value = ((object)(((decimal)(Original_MZN_DISCOUNTP.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[122].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_VAT.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[124].Value = ((object)(((decimal)(Original_MZN_VAT.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[124].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_TIME.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[126].Value = ((object)(((decimal)(Original_MZN_TIME.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[126].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_KRIZI.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[128].Value = ((object)(((short)(Original_MZN_KRIZI.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[128].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_SIR_K.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[130].Value = ((object)(((decimal)(Original_MZN_SIR_K.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[130].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_VIS_K.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[132].Value = ((object)(((decimal)(Original_MZN_VIS_K.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[132].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_TEXT == null)) {
                    this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[134].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[134].Value = ((string)(Original_MZN_TEXT));
                }
                if ((Original_MZN_CNC_PAR == null)) {
                    this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[136].Value = global::System.DBNull.Value;
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[136].Value = ((string)(Original_MZN_CNC_PAR));
                }
                if ((Original_MZN_SESTAVA.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[138].Value = ((object)(((short)(Original_MZN_SESTAVA.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[138].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_PROFIL.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[140].Value = ((object)(((short)(Original_MZN_PROFIL.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[140].Value = global::System.DBNull.Value;
                }
                if ((Original_MZN_CONF.HasValue == true)) {
                    this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(0));
                    this.Adapter.UpdateCommand.Parameters[142].Value = ((object)(((short)(Original_MZN_CONF.Value))));
                }
                else {
                    this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(1));
                    this.Adapter.UpdateCommand.Parameters[142].Value = global::System.DBNull.Value;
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
