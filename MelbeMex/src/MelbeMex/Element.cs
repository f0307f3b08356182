namespace MelbeMex
{
    using System;
    using System.Collections.Generic;
    using VelraLin.LanguageSupport;
    using System.Windows.Forms;
    using VelraLin;
    using FirebirdSql.Data.FirebirdClient;

    /// <summary>
    /// Opredelitev nastavitev pohištvenega elementa
    /// </summary>
    public class Element
    {
        /// <summary>
        /// Predpomnilnik prebranih podatkov elementov
        /// </summary>
        public static Dictionary<string, object> ElemDataCache;

        /// <summary>
        /// Zaporedna številka zapisa
        /// </summary>
        public int ElemNr { get; set; }

        /// <summary>
        /// Šifra elementa
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Dodatna šifra elementa
        /// </summary>
        public string Key2 { get; set; }

        /// <summary>
        /// Opis pohištvenega elementa
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// Šifra materiala 1
        /// </summary>
        public string Mat1_key { get; set; }

        /// <summary>
        /// Šifra materiala 2
        /// </summary>
        public string Mat2_key { get; set; }

        /// <summary>
        /// Št. kosov materiala 1 
        /// </summary>
        public int Mat1_qty { get; set; }

        /// <summary>
        /// Št. kosov materiala 2
        /// </summary>
        public int Mat2_qty { get; set; }

        /// <summary>
        /// Debelina materiala 1.
        /// </summary>
        public double Mat1_thk { get; set; }

        /// <summary>
        /// Debelina materiala 2
        /// </summary>
        public double Mat2_thk { get; set; }

        /// <summary>
        /// Material za žaganje na fronti
        /// </summary>
        public string EFmat { get; set; }

        /// <summary>
        /// Material za žaganje na zadnji strani
        /// </summary>
        public string EBmat { get; set; }

        /// <summary>
        /// Material za žaganje na levi strani
        /// </summary>
        public string ELmat { get; set; }

        /// <summary>
        /// Material za žaganje na desni strani
        /// </summary>
        public string ERmat { get; set; }

        /// <summary>
        /// Debelina za žaganje na fronti
        /// </summary>
        public double EFthk { get; set; }

        /// <summary>
        /// Debelina za žaganje na zadnji strani
        /// </summary>
        public double EBthk { get; set; }

        /// <summary>
        /// Debelina za žaganje na levi strani
        /// </summary>
        public double ELthk { get; set; }

        /// <summary>
        /// Debelina za žaganje na desni strani
        /// </summary>
        public double ERthk { get; set; }

        /// <summary>
        /// Šiba za žaganje na frotni
        /// </summary>
        public double EFrib { get; set; }

        /// <summary>
        /// Šiba za žaganje na zadnji strani
        /// </summary>
        public double EBrib { get; set; }

        /// <summary>
        /// Šiba za žaganje na levi strani
        /// </summary>
        public double ELrib { get; set; }

        /// <summary>
        /// Šiba za žaganje na desni strani
        /// </summary>
        public double ERrib { get; set; }

        /// <summary>
        /// Višina za žaganje na fronti
        /// </summary>
        public double EFlenP { get; set; }

        /// <summary>
        /// Višina za žaganje na zadnji strani
        /// </summary>
        public double EBlenP { get; set; }

        /// <summary>
        /// Višina za žaganje na levi strani
        /// </summary>
        public double ELlenP { get; set; }

        /// <summary>
        /// Višina za žaganje na desni strani
        /// </summary>
        public double ERlenP { get; set; }      

        /// <summary>
        /// Ali do materiala rabimo prilepič
        /// </summary>
        public bool EFba { get; set; }

        /// <summary>
        /// Ali do materiala rabimo prilepič
        /// </summary>
        public bool EBba { get; set; }

        /// <summary>
        /// Ali do materiala rabimo prilepič
        /// </summary>
        public bool ELba { get; set; }

        /// <summary>
        /// Ali do materiala rabimo prilepič
        /// </summary>
        public bool ERba { get; set; }

        /// <summary>
        /// Oblika frontnega roba 
        /// </summary>
        public string EFet { get; set; }

        /// <summary>
        /// Oblika zadnjega roba
        /// </summary>
        public string EBet { get; set; }

        /// <summary>
        /// Oblika levega roba
        /// </summary>
        public string ELet { get; set; }

        /// <summary>
        /// Oblika desnega roba
        /// </summary>
        public string ERet { get; set; }

        /// <summary>
        /// Oblika vogala 1
        /// </summary>
        public VogalTypes Corner1 { get; set; }

        /// <summary>
        /// Oblika vogala 2
        /// </summary>
        public VogalTypes Corner2 { get; set; }

        /// <summary>
        /// Oblika vogala 3
        /// </summary>
        public VogalTypes Corner3 { get; set; }

        /// <summary>
        /// Oblika vogala 4
        /// </summary>
        public VogalTypes Corner4 { get; set; }

        /// <summary>
        /// Material za brušenje na fronti
        /// </summary>
        public string SFmat { get; set; }

        /// <summary>
        /// Material za brušenje na zadnji strani
        /// </summary>
        public string SBmat { get; set; }

        /// <summary>
        /// Material za drugo brušenje na fronti
        /// </summary>
        public string SF2mat { get; set; }

        /// <summary>
        /// Material za drugo brušenje na zadnji strani
        /// </summary>
        public string SB2mat { get; set; }

        /// <summary>
        /// Brušenje je vključeno 
        /// </summary>
        public bool UseSF { get; set; }
        
        /// <summary>
        /// Brušenje je vključeno 
        /// </summary>
        public bool UseSB { get; set; }

        /// <summary>
        /// Material za dodatno obdelavo
        /// </summary>
        public string VFmat { get; set; }

        /// <summary>
        /// Material za dodatno obdelavo
        /// </summary>
        public string VBmat { get; set; }

        /// <summary>
        /// Tip površine
        /// </summary>
        public PovrsinaTypes Surface { get; set; }

        /// <summary>
        /// Krivina 
        /// </summary>
        public double SurfaceRad { get; set; }

        /// <summary>
        /// Struktura - vzorec
        /// </summary>
        public int Texture { get; set; }

        /// <summary>
        /// Izdelek je za obdelavo na CNC
        /// </summary>
        public bool Cnc { get; set; }

        /// <summary>
        /// Izdelek je za žaganje
        /// </summary>
        public bool Saw { get; set; }

        /// <summary>
        /// Tip proizvodnje
        /// </summary>
        public ProductionTypes ProductionType { get; set; }

        /// <summary>
        /// Strukturiran element: element ima shranjeno obliko iverk in se več ne opredeljuje za obliko iverke
        /// </summary>
        public bool DefTexture { get; set; }

        /// <summary>
        /// Lepljenje iverka odebelitev pri izrisu
        /// </summary>
        public bool DirLine { get; set; }
   
        /// <summary>
        /// Količina v planu se množi z količino pozicije
        /// </summary>
        public bool MulWithPosQty { get; set; }

        /// <summary>
        /// S pritiskom na tipko S se zamenata front in stranica
        /// </summary>
        public bool ChangeSides { get; set; }

        /// <summary>
        /// Identifikator bloka 
        /// </summary>
        public string BlokID { get; set; }

        /// <summary>
        /// Atribut elementa znotraj bloka
        /// </summary>
        public string BlokElemID { get; set; }

        /// <summary>
        /// Šifra plana
        /// </summary>
        public string Plan { get; set; }

        /// <summary>
        /// Opomba
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// Opomba drug način obdelave
        /// Za frontne elemente
        /// </summary>
        public string Remark2 { get; set; }

        /// <summary>
        /// Opomba drug način obdelave
        /// Za stranske elemente
        /// </summary>
        public string Remark3 { get; set; }

        /// <summary>
        /// Vključena obdelava na CNC 
        /// </summary>
        public string CncProg { get; set; }

        /// <summary>
        /// Obdelava na CNC alternativa
        /// </summary>
        public string CncProg2 { get; set; }

        /// <summary>
        /// Obdelava na CNC alternativa
        /// </summary>
        public string CncProg3 { get; set; }

        /// <summary>
        /// Obdelava na CNC alternativa
        /// </summary>
        public string CncProg4 { get; set; }

        /// <summary>
        /// Shranjuje namen škatle
        /// </summary>
        public string Box { get; set; }

        /// <summary>
        /// Shranjuje namen škatle
        /// </summary>
        public string Box2 { get; set; }

        /// <summary>
        /// Dodatna količina in za koliko se ne upošteva velikosti
        /// </summary>
        public int OverQty { get; set; }

        /// <summary>
        /// Dodatna velikost levo za izrez
        /// </summary>
        public double CorOD_LL { get; set; }

        /// <summary>
        /// Dodatna velikost desno za izrez
        /// </summary>
        public double CorOD_LR { get; set; }

        /// <summary>
        /// Dodatna velikost spredaj za izrez
        /// </summary>
        public double CorOD_WF { get; set; }

        /// <summary>
        /// Dodatna velikost zadaj za izrez
        /// </summary>
        public double CorOD_WB { get; set; }

        /// <summary>
        /// Dodatna višina za izrez
        /// </summary>
        public double CorOD_T { get; set; }

        /// <summary>
        /// Dodatna velikost za samo monaža
        /// </summary>
        public double MonOD_LL { get; set; }

        /// <summary>
        /// Dodatna velikost za samo monaža desno
        /// </summary>
        public double MonOD_LR { get; set; }

        /// <summary>
        /// Dodatna velikost za samo monaža spredaj
        /// </summary>
        public double MonOD_WF { get; set; }

        /// <summary>
        /// Dodatna velikost za samo monaža zadaj
        /// </summary>
        public double MonOD_WB { get; set; }

        /// <summary>
        /// Ime elementa
        /// </summary>
        public string ElementName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public Element()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Element(string elKey, ExtraMaterialList extraMat, EinfoCncSettingList cncData)
        {
            // Loads every stored setting of the element with the given key and refills the two
            // supplied lists with its extra materials and CNC settings; a key that is not found
            // leaves the fields at their defaults and shows a message.
            this.ReadData(elKey, extraMat, cncData);
        }

        /// <summary>
        /// Read element data
        /// </summary>
        private void ReadData(string elKey, ExtraMaterialList extraMat, EinfoCncSettingList cncData)
        {
            // A database failure is logged and passed on, so the caller never takes a partly
            // filled element or partly filled lists for the stored ones.
            try
            {
                using (FbConnection firebirdConnect = new FbConnection(Global.DB.ConnectionString))
                {
                    firebirdConnect.Open();

                    using (FbCommand firebirdCommand = new FbCommand("SELECT * FROM ELEMENTS where EL_KEY = @EL_KEY", firebirdConnect))
                    {
                        firebirdCommand.Parameters.AddWithValue("@EL_KEY", elKey);

                        // The key is set before the row is read, so even an element whose row does
                        // not exist keeps the requested key.
                        this.Key = elKey; 

                        using (FbDataReader dr = firebirdCommand.ExecuteReader())
                        {
                            // EL_KEY is expected to identify one row; only the first returned row
                            // is used.
                            if (dr.Read())
                            {
                                // Every column goes through ToString first, so a database NULL
                                // arrives as an empty string and the converters decide the
                                // resulting number.
                                this.ElemNr = MtConvert.StrToInt(dr["EL_NR"].ToString());
                                this.Key2 = dr["EL_KEY2"].ToString();
                                this.Desc = dr["EL_DESC"].ToString();
                                this.Mat1_key = dr["EL_MAT1_KEY"].ToString();
                                this.Mat2_key = dr["EL_MAT2_KEY"].ToString();
                                this.Mat1_qty = MtConvert.StrToInt(dr["EL_MAT1_QTY"].ToString());
                                this.Mat2_qty = MtConvert.StrToInt(dr["EL_MAT2_QTY"].ToString());
                                // Thickness and the other decimal columns use the CC converter,
                                // which keeps them apart from the culture-dependent parsing used
                                // for text input elsewhere.
                                this.Mat1_thk = MtConvert.StrToFloatCC(dr["EL_MAT1_THK"].ToString());
                                this.Mat2_thk = MtConvert.StrToFloatCC(dr["EL_MAT2_THK"].ToString());
                                this.EFmat = dr["EL_EF_MAT"].ToString();
                                this.EBmat = dr["EL_EB_MAT"].ToString();
                                this.ELmat = dr["EL_EL_MAT"].ToString();
                                this.ERmat = dr["EL_ER_MAT"].ToString();
                                this.EFthk = MtConvert.StrToFloatCC(dr["EL_EF_THK"].ToString());
                                this.EBthk = MtConvert.StrToFloatCC(dr["EL_EB_THK"].ToString());
                                this.ELthk = MtConvert.StrToFloatCC(dr["EL_EL_THK"].ToString());
                                this.ERthk = MtConvert.StrToFloatCC(dr["EL_ER_THK"].ToString());
                                this.EFrib = MtConvert.StrToFloatCC(dr["EL_EF_RIB"].ToString());
                                this.EBrib = MtConvert.StrToFloatCC(dr["EL_EB_RIB"].ToString());
                                this.ELrib = MtConvert.StrToFloatCC(dr["EL_EL_RIB"].ToString());
                                this.ERrib = MtConvert.StrToFloatCC(dr["EL_ER_RIB"].ToString());
                                this.EFlenP = MtConvert.StrToFloatCC(dr["EL_EF_LENP"].ToString());
                                this.EBlenP = MtConvert.StrToFloatCC(dr["EL_EB_LENP"].ToString());
                                this.ELlenP = MtConvert.StrToFloatCC(dr["EL_EL_LENP"].ToString());
                                this.ERlenP = MtConvert.StrToFloatCC(dr["EL_ER_LENP"].ToString());
                                // Flags are stored as integers; Convert.ToBoolean turns any
                                // non-zero value into true, so 0 is false and 1 or -1 are true.
                                this.EFba = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_EF_BA"].ToString()));
                                this.EBba = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_EB_BA"].ToString()));
                                this.ELba = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_EL_BA"].ToString()));
                                this.ERba = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_ER_BA"].ToString()));
                                this.EFet = dr["EL_EF_ET"].ToString();
                                this.EBet = dr["EL_EB_ET"].ToString();
                                this.ELet = dr["EL_EL_ET"].ToString();
                                this.ERet = dr["EL_ER_ET"].ToString();
                                // The stored integer is cast to the enum without a range check, so
                                // a number with no named member still becomes a VogalTypes value.
                                this.Corner1 = (VogalTypes)MtConvert.StrToInt(dr["EL_CORNER1"].ToString());
                                this.Corner2 = (VogalTypes)MtConvert.StrToInt(dr["EL_CORNER2"].ToString());
                                this.Corner3 = (VogalTypes)MtConvert.StrToInt(dr["EL_CORNER3"].ToString());
                                this.Corner4 = (VogalTypes)MtConvert.StrToInt(dr["EL_CORNER4"].ToString());
                                this.SFmat = dr["EL_SUR_F"].ToString();
                                this.SBmat = dr["EL_SUR_B"].ToString();
                                this.UseSF = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_USE_SF"].ToString()));
                                this.UseSB = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_USE_SB"].ToString()));
                                this.SF2mat = dr["EL_SUR_F2"].ToString();
                                this.SB2mat = dr["EL_SUR_B2"].ToString();
                                this.VFmat = dr["EL_VAR_F"].ToString();
                                this.VBmat = dr["EL_VAR_B"].ToString();
                                this.Surface = (PovrsinaTypes)MtConvert.StrToInt(dr["EL_SURFACE"].ToString());
                                this.SurfaceRad = MtConvert.StrToFloatCC(dr["EL_SUR_RAD"].ToString());
                                this.Texture = MtConvert.StrToInt(dr["EL_TEXTURE"].ToString());
                                this.Cnc = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_CNC"].ToString()));
                                this.Saw = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_SAW"].ToString()));
                                this.ProductionType = (ProductionTypes)MtConvert.StrToInt(dr["EL_PRODUCTION_TYPE"].ToString());
                                this.DefTexture = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_DEF_TEXTURE"].ToString()));
                                this.DirLine = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_DIRLINE"].ToString()));
                                this.MulWithPosQty = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_MUL_WITH_POS_QTY"].ToString()));
                                this.ChangeSides = Convert.ToBoolean(MtConvert.StrToInt(dr["EL_CHANGESIDES"].ToString()));
                                this.BlokID = dr["EL_BLOK_ID"].ToString();
                                this.BlokElemID = dr["EL_BLOK_ELEM_ID"].ToString();
                                this.Plan = dr["EL_PLAN"].ToString();
                                this.Remark = dr["EL_REMARK"].ToString();
                                this.Remark2 = dr["EL_REMARK2"].ToString();
                                this.Remark3 = dr["EL_REMARK3"].ToString();
                                this.CncProg = dr["EL_CNC_PROG1"].ToString();
                                this.CncProg2 = dr["EL_CNC_PROG2"].ToString();
                                this.CncProg3 = dr["EL_CNC_PROG3"].ToString();
                                this.CncProg4 = dr["EL_CNC_PROG4"].ToString();
                                this.Box = dr["EL_BOX"].ToString();
                                this.Box2 = dr["EL_BOX2"].ToString();

                                // The cutting and assembly allowances are read here but are not
                                // written back by UpdatePropertiesDB.
                                this.OverQty = MtConvert.StrToInt(dr["EL_OVER_QTY"].ToString());
                                this.CorOD_LL = MtConvert.StrToFloatCC(dr["EL_COR_OD_LL"].ToString());
                                this.CorOD_LR = MtConvert.StrToFloatCC(dr["EL_COR_OD_LR"].ToString());
                                this.CorOD_WF = MtConvert.StrToFloatCC(dr["EL_COR_OD_WF"].ToString());
                                this.CorOD_WB = MtConvert.StrToFloatCC(dr["EL_COR_OD_WB"].ToString());
                                this.CorOD_T = MtConvert.StrToFloatCC(dr["EL_COR_OD_T"].ToString());

                                this.MonOD_LL = MtConvert.StrToFloatCC(dr["EL_MON_OD_LL"].ToString());
                                this.MonOD_LR = MtConvert.StrToFloatCC(dr["EL_MON_OD_LR"].ToString());
                                this.MonOD_WF = MtConvert.StrToFloatCC(dr["EL_MON_OD_WF"].ToString());
                                this.MonOD_WB = MtConvert.StrToFloatCC(dr["EL_MON_OD_WB"].ToString());
                            }
                            else
                            {
                                // The message is shown on the calling thread, so this constructor
                                // expects to run where Windows Forms dialogs can be displayed.
                                MessageBox.Show(LangSupp.Data.LoadString("Msg.ElemKeyNotExist", "Element ne obstaja:") + " " + elKey);
                            }

                            dr.Close();
                        }
                    }

                    // The extra materials are read on the same open connection after the first
                    // reader is closed; this query runs even when no element row was found.
                    using (FbCommand firebirdCommand2 = new FbCommand("SELECT * FROM ELEMEXTRAMAT where EEM_EL_KEY = @EL_KEY", firebirdConnect))
                    {
                        firebirdCommand2.Parameters.AddWithValue("@EL_KEY", elKey);

                        using (FbDataReader sdr = firebirdCommand2.ExecuteReader())
                        {
                            // The list is cleared only after the reader opens, so a failing query
                            // leaves the caller's previous contents in place.
                            extraMat.Clear();
                            while (sdr.Read())
                            {
                                ExtraMaterial exMat = new ExtraMaterial();
                                exMat.MatKey = sdr["EEM_MAT_KEY"].ToString();
                                // Quantity is fractional, unlike the material counts on the
                                // element itself.
                                exMat.Qty = MtConvert.StrToFloatCC(sdr["EEM_QTY"].ToString());
                                exMat.Auto = MtConvert.StrToInt(sdr["EEM_AUTO"].ToString());
                                exMat.Vgradnja = MtConvert.StrToInt(sdr["EEM_BUILTIN"].ToString());
                                extraMat.Add(exMat);
                            }

                            sdr.Close();
                        }
                    }

                    // The CNC settings follow the same pattern as the extra materials: the list is
                    // emptied and refilled in database order.
                    using (FbCommand firebirdCommand3 = new FbCommand("SELECT * FROM ELEMCNC where EC_EL_KEY = @EL_KEY", firebirdConnect))
                    {
                        firebirdCommand3.Parameters.AddWithValue("@EL_KEY", elKey);

                        using (FbDataReader sdr = firebirdCommand3.ExecuteReader())
                        {
                            // Cleared here as well, so after a successful read the list holds
                            // exactly the rows stored for this key, or none.
                            cncData.Clear();
                            while (sdr.Read())
                            {
                                EinfoCncSetting cncSet = new EinfoCncSetting();
                                cncSet.Command = sdr["EC_COMMAND"].ToString();
                                cncSet.Parameters = sdr["EC_PARAM"].ToString();
                                cncSet.Place = sdr["EC_INPUT"].ToString();
                                cncSet.Comment = sdr["EC_COMMENT"].ToString();
                                cncData.Add(cncSet);
                            }

                            sdr.Close();
                        }
                    }

                    firebirdConnect.Dispose();
                }
            }
            catch (SystemException sysEx)
            {
                Logger.Error(sysEx.Message.ToString(), "ReadData");
                throw;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Element(
                        string key,
                        string desc,
                        string mat1_key,
                        string mat2_key,
                        int mat1_qty,
                        int mat2_qty,
                        double mat1_thk,
                        double mat2_thk,
                        string remark,
                        string efmat,
                        double efthk,
                        bool efba,
                        string ebmat,
                        double ebthk,
                        bool ebba,
                        string elmat,
                        double elthk,
                        bool elba,
                        string ermat,
                        double erthk,
                        bool erba,
                        string sfmat,
                        string sbmat,
                        bool usesf,
                        bool usesb,
                        string vfmat,
                        string vbmat,
                        string elementname)
        {
            // Only the basic properties, edging per side and sanding are set; all other fields
            // keep their type defaults, and the database is not touched.
            this.Key = key;
            this.Desc = desc;
            this.Mat1_key = mat1_key;
            this.Mat2_key = mat2_key;
            this.Mat1_qty = mat1_qty;
            this.Mat2_qty = mat2_qty;
            this.Mat1_thk = mat1_thk;
            this.Mat2_thk = mat2_thk;
            this.Remark = remark;
            this.EFmat = efmat;
            this.EFthk = efthk;
            this.EFba = efba;
            this.EBmat = ebmat;
            this.EBthk = ebthk;
            this.EBba = ebba;
            this.ELmat = elmat;
            this.ELthk = elthk;
            this.ELba = elba;
            this.ERmat = ermat;
            this.ERthk = erthk;
            this.ERba = erba;
            this.SFmat = sfmat;
            this.SBmat = sbmat;
            this.UseSF = usesf;
            this.UseSB = usesb;
            this.VFmat = vfmat;
            this.VBmat = vbmat;
            this.ElementName = elementname;
        }

        /// <summary>
        /// Read value of specific data
        /// </summary>
        public static double ReadFloat(string key, string data, double def)
        {
            // A missing key returns 0 rather than def, unlike the integer readers, which return
            // def.
            if (String.IsNullOrEmpty(key))
            {
                return 0;
            }
            
            // If the key has no row, the result is 0 and not def; def is returned only when an
            // exception occurs.
            double value = 0;

            try
            {
                using (FbConnection firebirdConnect = new FbConnection(Global.DB.ConnectionString))
                {
                    firebirdConnect.Open();

                    // The column name is placed directly into the SQL text, so data has to be an
                    // exact column name of ELEMENTS.
                    using (FbCommand firebirdCommand = new FbCommand("SELECT " + data + " FROM ELEMENTS where EL_KEY = @EL_KEY", firebirdConnect))
                    {
                        firebirdCommand.Parameters.AddWithValue("@EL_KEY", key);

                        using (FbDataReader dr = firebirdCommand.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                // The value is read by the same name that was selected, so data
                                // must be a plain column name and not an expression or alias.
                                value = MtConvert.StrToFloatCC(dr[data].ToString());
                            }

                            dr.Close();
                        }
                    }

                    firebirdConnect.Dispose();
                }
            }
            catch
            {
                return def;
            }

            return value;
        }        

        /// <summary>
        /// Read value of specific data
        /// </summary>
        public static int ReadInteger(string key, string data, int def = 0)
        {
            if (String.IsNullOrEmpty(key))
            {
                return def;
            }
            
            // A key with no matching row yields 0, not def.
            int value = 0;

            try
            {
                using (FbConnection firebirdConnect = new FbConnection(Global.DB.ConnectionString))
                {
                    firebirdConnect.Open();

                    using (FbCommand firebirdCommand = new FbCommand("SELECT " + data + " FROM ELEMENTS where EL_KEY = @EL_KEY", firebirdConnect))
                    {
                        firebirdCommand.Parameters.AddWithValue("@EL_KEY", key);

                        using (FbDataReader dr = firebirdCommand.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                value = MtConvert.StrToInt(dr[data].ToString());
                            }

                            dr.Close();
                        }
                    }

                    firebirdConnect.Dispose();
                }
            }
            catch
            {
                return def;
            }

            return value;
        }

        /// <summary>
        /// Uses a connection the caller has already opened and owns, so it neither opens nor
        /// disposes it, and caches every result for the life of the process.
        /// </summary>
        public static int ReadInteger(FbConnection connect, string key, string data, int def = 0)
        {
            if (String.IsNullOrEmpty(key))
            {
                return def;
            }

            // The cache is created lazily and shared by all callers without locking.
            if (Element.ElemDataCache == null)
            {
                Element.ElemDataCache = new Dictionary<string, object>();
            }

            // Query podatek in če je na voljo ga vrni iz cache
            if (Element.ElemDataCache.TryGetValue(key + "#" + data, out object value))
            {
                return Convert.ToInt32(value);
            }

            // A missing row is cached as 0 in the same way as a real value.
            int result = 0;

            try
            {
                using (FbCommand firebirdCommand = new FbCommand("SELECT " + data + " FROM ELEMENTS where EL_KEY = @EL_KEY", connect))
                {
                    firebirdCommand.Parameters.AddWithValue("@EL_KEY", key);

                    using (FbDataReader dr = firebirdCommand.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = MtConvert.StrToInt(dr[data].ToString());
                        }

                        dr.Close();
                    }
                }
            }
            catch
            {
                // A failed query returns def without caching it, so the next call tries the
                // database again.
                return def;
            }

            // Vrednost shrani v cache
            Element.ElemDataCache.Add(key + "#" + data, result);
            return result;
        }

        /// <summary>
        /// Read value of specific data
        /// </summary>
        public static uint ReadInteger(string key, string data, uint def)
        {
            if (String.IsNullOrEmpty(key))
            {
                return def;
            }
            
            // Here a missing row keeps def, unlike the int and double readers.
            uint value = def;

            try
            {
                using (FbConnection firebirdConnect = new FbConnection(Global.DB.ConnectionString))
                {
                    firebirdConnect.Open();

                    using (FbCommand firebirdCommand = new FbCommand("SELECT " + data + " FROM ELEMENTS where EL_KEY = @EL_KEY", firebirdConnect))
                    {
                        firebirdCommand.Parameters.AddWithValue("@EL_KEY", key);

                        using (FbDataReader dr = firebirdCommand.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                // The stored text is parsed by StrToUIntDef, which is given def as
                                // the fallback.
                                value = MtConvert.StrToUIntDef(dr[data].ToString(), def);
                            }

                            dr.Close();
                        }
                    }

                    firebirdConnect.Dispose();
                }
            }
            catch
            {
                return def;
            }

            return value;
        }

        /// <summary>
        /// Read value of specific data
        /// </summary>
        public static string ReadString(string key, string data, string def)
        {
            if (String.IsNullOrEmpty(key))
            {
                // A missing key returns an empty string and not def.
                return "";
            }
            
            // A missing row also yields an empty string; def is used only on an exception.
            string value = "";

            try
            {
                using (FbConnection firebirdConnect = new FbConnection(Global.DB.ConnectionString))
                {
                    firebirdConnect.Open();

                    using (FbCommand firebirdCommand = new FbCommand("SELECT " + data + " FROM ELEMENTS where EL_KEY = @EL_KEY", firebirdConnect))
                    {
                        firebirdCommand.Parameters.AddWithValue("@EL_KEY", key);

                        using (FbDataReader dr = firebirdCommand.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                value = dr[data].ToString();
                            }

                            dr.Close();
                        }
                    }

                    firebirdConnect.Dispose();
                }
            }
            catch
            {
                return def;
            }

            return value;
        }

        /// <summary>
        /// Update element properties in database
        /// </summary>
        internal void UpdatePropertiesDB()
        {
            // Writes back only the fields the Element(...) constructor with many parameters sets;
            // other columns in the row stay unchanged.
            try
            {
                CollectionParametersSql colVal = new CollectionParametersSql();
                // EL_KEY is used only in the WHERE clause, so an element key cannot be changed
                // through this method.
                colVal.Add(new ParametriSql("EL_KEY", this.Key));
                colVal.Add(new ParametriSql("EL_DESC", this.Desc));
                colVal.Add(new ParametriSql("EL_MAT1_KEY", this.Mat1_key));
                colVal.Add(new ParametriSql("EL_MAT2_KEY", this.Mat2_key));
                colVal.Add(new ParametriSql("EL_MAT1_QTY", this.Mat1_qty));
                colVal.Add(new ParametriSql("EL_MAT2_QTY", this.Mat2_qty));
                colVal.Add(new ParametriSql("EL_MAT1_THK", this.Mat1_thk));
                colVal.Add(new ParametriSql("EL_MAT2_THK", this.Mat2_thk));
                colVal.Add(new ParametriSql("EL_REMARK", this.Remark));
                colVal.Add(new ParametriSql("EL_EF_MAT", this.EFmat));
                colVal.Add(new ParametriSql("EL_EF_THK", this.EFthk));
                // The edge flags are passed as bool, while UseSF and UseSB below are converted to
                // Int16; the parameter type then depends on how ParametriSql maps a bool.
                colVal.Add(new ParametriSql("EL_EF_BA", this.EFba)); 
                colVal.Add(new ParametriSql("EL_EB_MAT", this.EBmat));
                colVal.Add(new ParametriSql("EL_EB_THK", this.EBthk));
                colVal.Add(new ParametriSql("EL_EB_BA", this.EBba));
                colVal.Add(new ParametriSql("EL_EL_MAT", this.ELmat));
                colVal.Add(new ParametriSql("EL_EL_THK", this.ELthk));
                colVal.Add(new ParametriSql("EL_EL_BA", this.ELba));
                colVal.Add(new ParametriSql("EL_ER_MAT", this.ERmat));
                colVal.Add(new ParametriSql("EL_ER_THK", this.ERthk));
                colVal.Add(new ParametriSql("EL_ER_BA", this.ERba));
                colVal.Add(new ParametriSql("EL_SUR_F", this.SFmat));
                colVal.Add(new ParametriSql("EL_SUR_B", this.SBmat));
                colVal.Add(new ParametriSql("EL_USE_SF", Convert.ToInt16(this.UseSF)));
                colVal.Add(new ParametriSql("EL_USE_SB", Convert.ToInt16(this.UseSB)));
                colVal.Add(new ParametriSql("EL_VAR_F", this.VFmat));
                colVal.Add(new ParametriSql("EL_VAR_B", this.VBmat));

                // If no row has this key, the UPDATE affects nothing and no new row is created.
                SqlFunc.ExecuteCmdSql("UPDATE ELEMENTS SET EL_DESC = @EL_DESC,EL_MAT1_KEY = @EL_MAT1_KEY,EL_MAT2_KEY = @EL_MAT2_KEY,EL_MAT1_QTY = @EL_MAT1_QTY,EL_MAT2_QTY = @EL_MAT2_QTY,EL_MAT1_THK = @EL_MAT1_THK,EL_MAT2_THK = @EL_MAT2_THK,EL_REMARK = @EL_REMARK,EL_EF_MAT = @EL_EF_MAT,EL_EF_THK = @EL_EF_THK,EL_EF_BA = @EL_EF_BA,EL_EB_MAT = @EL_EB_MAT,EL_EB_THK = @EL_EB_THK,EL_EB_BA = @EL_EB_BA,EL_EL_MAT = @EL_EL_MAT,EL_EL_THK = @EL_EL_THK,EL_EL_BA = @EL_EL_BA,EL_ER_MAT = @EL_ER_MAT,EL_ER_THK = @EL_ER_THK,EL_ER_BA = @EL_ER_BA,EL_SUR_F = @EL_SUR_F,EL_SUR_B = @EL_SUR_B,EL_USE_SF = @EL_USE_SF,EL_USE_SB = @EL_USE_SB,EL_VAR_F = @EL_VAR_F,EL_VAR_B = @EL_VAR_B WHERE EL_KEY = @EL_KEY", colVal, false);

                // The cached elements table is cleared only after a successful update, so readers
                // of it reload the new values.
                StoreDataTable.ClearDataTableElements();
            }
            catch (SystemException sysEx)
            {
                // Errors are logged and rethrown, so callers can tell whether the save
                // succeeded.
                Logger.Error(sysEx.Message.ToString(), "UpdatePropertiesDB");
                throw;
            }
        }
    }
}
