/*
 * Loads one material record from a Firebird database into a Material object, with its hole
 * definitions and, for an order, its quantities, prices and supplier data, and writes material
 * data back. The factory Create reads the drill type and work unit first, picks a subclass, and
 * caches the result per key in Global.MatObjectCache. The constructor then runs LoadBasicData,
 * LoadHolesData and LoadMatOrderData in that order on one connection, because each later step uses
 * values the earlier one set. Static helpers read single fields by key, map a width to an
 * edge-strip material, and resolve names in .msl material libraries under .\View, some of them
 * caching results in Global dictionaries. Save and UpdateOrInsertIntoDB write the object back to
 * the database, and FromXml builds it from an XML file instead.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using FirebirdSql.Data.FirebirdClient;

using AlsaZo;
using static AlsaZo.Megacad;


using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Holds one MATERIALS row and, when built for an order, that order's quantities, prices and
    /// supplier. Create is the entry point that picks a subclass by drill type and reuses cached
    /// instances.
    /// </summary>
    public class Material
    {
        #region Varijable ,parametri

        /// <summary>
        /// Matched against MAT_KEY in all queries this class runs for the material. The load
        /// methods read it but do not change it.
        /// </summary>
        public string Key { get; set; }             // Ključ material - key of material

        /// <summary>
        /// Loaded from MAT_KEY2. When it is empty, ConditionalKey2 falls back to Key.
        /// </summary>
        public string Key2 { get; set; }            // Drugi Ključ material - second key of material

        /// <summary>
        /// Ključ materiala, ki se lahko prilagodi, v primeru ločenega Luč-Stranic
        /// </summary>
        [XmlIgnore]                  
        public string ConditionalKey2 { get; set; }

        public string Desc { get; set; }            // Opis material - description of material

        public string Desc2 { get; set; }           // opis materiala 2 ( vir ZERO )

        /// <summary>
        /// Taken from MAT_DESCS, then replaced by MOD_DESCS when an order row is found, even if
        /// that value is empty.
        /// </summary>
        public string DescShort { get; set; }       // Kratek opis material -short description of material

        /// <summary>
        /// Kratek opis materiala, ki se lahko prilagodi, v primeru ločenega Luč-Stranic
        /// </summary>
        [XmlIgnore]
        public string ConditionalDescShort { get; set; }      

        public string Decore { get; set; }          // Dekor material- Decore of material

        public string WorkUnit { get; set; }        // Učinkovita enota- Work unit

        public string OrderUnit { get; set; }       // Enota za naročanje- Order unit

        /// <summary>
        /// GetThick returns this value for every work unit other than M3 and KM3.
        /// </summary>
        public double Thk { get; set; }             // Debelina material- Thickness of material

        public int Art1 { get; set; }               // Vrsta material- Type of material

        public int Art2 { get; set; }               // Vrsta vrat 2 (standard material = 0 , faktor material = 1, original material = 2 )

        public int Art3 { get; set; }               // Vrsta vrat 3(boki os maga 0, srednji 1, zgornji 2 ) při panu MATCUT

        /// <summary>
        /// Stored as the ToArgb integer in MAT_COL and rebuilt with Color.FromArgb, so the alpha
        /// byte round-trips too. The constructor default FromArgb(0) is fully transparent black.
        /// </summary>
        public Color Col { get; set; }           // BARVA

        public Color Col2 { get; set; }          // Druga Barva

        /// <summary>
        /// Starts as 268435456u * 15 in the constructor, and LoadBasicData passes the same product
        /// to StrToUIntDef when reading MAT_LAYER. Group follows the same pattern. The product fits
        /// in a uint.
        /// </summary>
        public uint Layer { get; set; }             // Plast material

        public uint Group { get; set; }             // Grupo material 

        public double OverDimBaseL { get; set; }    // Len od base material

        public double OverDimBaseW { get; set; }    // Wid od base material

        public double OverDimBaseT { get; set; }    // Thk od base material

        public double OverDimEdgeL { get; set; }    // Len od edge strip

        public double OverDimEdgeW { get; set; }    // Wid od edge strip

        public double OverDimEdgeT { get; set; }    // Thk od edge strip

        public double OverDimEdgeM { get; set; }    // Mac prag od edge strip

        public double FormatLen { get; set; }       // Len formatirane material

        public double FormatWid { get; set; }       // Wid formatirane material

        public double FormatThk { get; set; }       // Thk formatirane material

        /// <summary>
        /// Read with StrToBool from MAT_ROT. Save does not write it back; UpdateOrInsertIntoDB
        /// does.
        /// </summary>
        public bool Rotation { get; set; }  // material smeri vlakan

        public double Rest { get; set; }            // ostalni prag  za oblikovanja material

        /// <summary>
        /// Used as the divisor for the per-unit prices in LoadMatOrderData, where it can be
        /// multiplied by a supplier factor and is raised from 0 to 1.
        /// </summary>
        public double Factor { get; set; }          // faktor preračunavanja material iz dobaviteli za NA K ( za NA M1 )

        public double Weight { get; set; }          // Teža material

        /// <summary>
        /// Read as a double and converted to decimal. Only UpdateOrInsertIntoDB writes it back, as
        /// MAT_W_PRICE.
        /// </summary>
        public decimal PriceWork { get; set; }      // Cena oblikovanja material na kvadratni meter

        /// <summary>
        /// Stored as an integer in MAT_DRILL. Create switches on it to choose the subclass, and
        /// LoadHolesData skips holes when it is None unless the work unit is CON.
        /// </summary>
        public DrillTypes MatDrill { get; set; }    // Vrsta izvrtavanja material

        /// <summary>
        /// Filled by LoadHolesData from rows with MH_HOLE_TYPE 1; lists 2 to 4 take types 2 to 4.
        /// The key constructor creates all four lists empty before any query, so they are not null
        /// after it.
        /// </summary>
        public List<Hole> HoleData1 { get; set; }   // Podatki izvrtine 1

        public List<Hole> HoleData2 { get; set; }   // Podatki izvrtine 2

        public List<Hole> HoleData3 { get; set; }   // Podatki izvrtine 3

        public List<Hole> HoleData4 { get; set; }   // Podatki izvrtine 4

        public string Custom01 { get; set; }

        public string Custom02 { get; set; }

        public string Custom03 { get; set; }

        public string Custom04 { get; set; }

        public string Custom05 { get; set; }

        public string Custom06 { get; set; }

        public string Custom07 { get; set; }

        public string Custom08 { get; set; }

        public string Custom09 { get; set; }

        public string Custom10 { get; set; }

        public string Macro { get; set; }

        public string RouterData { get; set; }

        /// <summary>
        /// Stored in MAT_MEMO as UTF-8 bytes. It stays null when that column is null or empty.
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// Written to MATCONTI by Save only when it has entries. The key constructor creates it
        /// empty and does not load it.
        /// </summary>
        public MatContiList MatConti { get; set; }

        /// <summary>
        /// Marked XmlIgnore, so XmlSerializer leaves this and the other marked order and supplier
        /// values out of the XML form. They are filled by LoadMatOrderData.
        /// </summary>
        [XmlIgnore]
        public decimal QtyCalc { get; set; }

        [XmlIgnore]
        public decimal QtyOrder { get; set; }

        /// <summary>
        /// QtyCalc divided by QtyOrder, e.g. 12 / 4 = 3. It stays at the constructor's 1 when
        /// QtyOrder is 0 or no order row is found.
        /// </summary>
        [XmlIgnore]
        public decimal QtyCalcFac { get; set; }

        [XmlIgnore]
        public decimal Price { get; set; }         // Cena material iz posebej baze- Price of material from special table

        /// <summary>
        /// Price per work unit. It is Price divided by Factor for an order row, or MS_PRICE_WU as
        /// stored for the supplier fallback.
        /// </summary>
        [XmlIgnore]
        public decimal PriceWU { get; set; }

        [XmlIgnore]
        public decimal PriceDiscount { get; set; }

        [XmlIgnore]
        public decimal PriceDiscountWU { get; set; }

        /// <summary>
        /// Equals MOD_PRICE_CALC or MS_PRICE_CALC, falling back to Price when that column is 0.
        /// </summary>
        [XmlIgnore]
        public decimal PriceCalc { get; set; }

        /// <summary>
        /// PriceCalc divided by Factor and by the supplier MS_FACT, each treated as 1 when it is 0.
        /// </summary>
        [XmlIgnore]
        public decimal PriceCalcWU { get; set; }

        [XmlIgnore]
        public decimal SupplierCost { get; set; }   // cena surovega materiala

        /// <summary>
        /// Starts as the material key in the constructor and is replaced by MOD_SUPP_REM only when
        /// an order row exists.
        /// </summary>
        [XmlIgnore]
        public string SupplierRemark { get; set; } // remark za isto finalni materual

        [XmlIgnore]
        public string Remark { get; set; }        // zahtevac/ remark for final material for the same order

        // Podatki Suppliers
        [XmlIgnore]
        public string SupplierKey { get; set; }

        [XmlIgnore]
        public string SupplierDesc { get; set; }

        [XmlIgnore]
        public string SupplierName { get; set; }

        /// <summary>
        /// MOD_MAT_SUPP_NR for an order row, or MS_SUPP_NR from the first supplier row otherwise.
        /// </summary>
        [XmlIgnore]
        public string SupplierMatNr { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every property at its type default, so the hole lists and MatConti stay null.
        /// XmlSerializer needs a public parameterless constructor like this one.
        /// </summary>
        public Material()
        {
        }

        /// <summary>
        /// Loads the material with the given key. orKey selects an order for quantities and prices,
        /// defQty becomes the quantity when that order has no row for this material, and connect is
        /// reused if given.
        /// </summary>
        public Material(string key, string orKey = null, decimal defQty = 0, FbConnection connect = null)
        {
            // Defaults are set before any query, so an empty key or a missing MATERIALS row still
            // yields an object with empty strings, empty lists and QtyCalcFac 1.
            Key = key;
            Key2 = "";
            Desc = "";
            DescShort = "";
            Col = Color.FromArgb(0);
            Col2 = Color.FromArgb(0);
            Layer = 268435456u * 15;
            Group = 268435456u * 15;

            Macro = "";

            HoleData1 = new List<Hole>();
            HoleData2 = new List<Hole>();
            HoleData3 = new List<Hole>();
            HoleData4 = new List<Hole>();

            MatConti = new MatContiList();

            // The remark starts as the key itself and is replaced only when LoadMatOrderData finds
            // an order row.
            SupplierRemark = key;
            Remark = "";

            QtyCalcFac = 1;



            // An empty or null key stops here without touching the database, leaving
            // ConditionalKey2 and ConditionalDescShort null.
            if (string.IsNullOrEmpty(key)) return;

            // Records whether the connection was created here, so the finally block closes only
            // its own connection and never a caller's.
            bool needToCloseConnect = false;

            try
            {
                if (connect == null)
                {
                    connect = new FbConnection(Global.DB.ConnectionString);
                    needToCloseConnect = true;
                }

                // A caller's connection that is not open is opened here and left open afterwards,
                // since needToCloseConnect stays false for it.
                if (connect.State != System.Data.ConnectionState.Open)
                {
                    connect.Open();
                }

                // The order matters: LoadHolesData tests MatDrill and WorkUnit set by
                // LoadBasicData, and LoadMatOrderData divides by the Factor that LoadBasicData
                // reads.
                LoadBasicData(connect);
                LoadHolesData(connect);
                LoadMatOrderData(connect, orKey, defQty);

                // Computed after LoadMatOrderData because that step can overwrite DescShort with
                // MOD_DESCS. An empty Key2 or DescShort falls back to Key.
                this.ConditionalKey2 = string.IsNullOrEmpty(Key2) ? this.Key : Key2;

                this.ConditionalDescShort = string.IsNullOrEmpty(DescShort) ? this.Key : DescShort;
            }
            catch (System.SystemException ex)
            {
                // A SystemException from any load step is shown in a message box and swallowed.
                // The constructor then returns a partly filled object, and steps after the failing
                // one do not run.
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                if (needToCloseConnect && connect != null)
                {
                    connect.Close();
                    connect.Dispose();
                    connect = null;
                }
            }
        }

        #endregion

        #region Load data methods
        /// <summary>
        /// Copies the single MATERIALS row for Key into the properties. If no row matches, it
        /// returns and every property keeps the constructor default.
        /// </summary>
        private void LoadBasicData(FbConnection connect)
        {

            //Građa se baza materialov
            string sqlCmd = "SELECT * FROM MATERIALS WHERE MAT_KEY = " + this.Key.Quoted();

            using (FbCommand cmd = new FbCommand(sqlCmd, connect))
            {
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // ToString on a database null gives an empty string, so null text columns
                        // become "" rather than null.
                        Key2 = rdr["MAT_KEY2"].ToString();

                        Desc = rdr["MAT_DESC"].ToString();

                        Desc2 = rdr["MAT_DESC2"].ToString();

                        DescShort = rdr["MAT_DESCS"].ToString();

                        Decore = rdr["MAT_DECORE"].ToString();

                        WorkUnit = rdr["MAT_W_UN"].ToString();

                        OrderUnit = rdr["MAT_O_UN"].ToString();

                        // Unlike the other float reads here, this one passes -99.0 as a second
                        // argument to StrToFloatCC.
                        Thk = MtConvert.StrToFloatCC(rdr["MAT_THICK"].ToString(), -99.0);

                        Col = Color.FromArgb(MtConvert.StrToInt(rdr["MAT_COL"].ToString()));

                        Col2 = Color.FromArgb(MtConvert.StrToInt(rdr["MAT_COL2"].ToString()));

                        Layer = MtConvert.StrToUIntDef(rdr["MAT_LAYER"].ToString(), 268435456u * 15);

                        Group = MtConvert.StrToUIntDef(rdr["MAT_GROUP"].ToString(), 268435456u * 15);

                        Art1 = MtConvert.StrToInt(rdr["MAT_ART1"].ToString());

                        Art2 = MtConvert.StrToInt(rdr["MAT_ART2"].ToString());

                        Art3 = MtConvert.StrToInt(rdr["MAT_ART3"].ToString());

                        OverDimBaseL = MtConvert.StrToFloatCC(rdr["MAT_BM_L"].ToString());

                        OverDimBaseW = MtConvert.StrToFloatCC(rdr["MAT_BM_W"].ToString());

                        OverDimBaseT = MtConvert.StrToFloatCC(rdr["MAT_BM_T"].ToString());

                        OverDimEdgeL = MtConvert.StrToFloatCC(rdr["MAT_ED_L"].ToString());

                        OverDimEdgeW = MtConvert.StrToFloatCC(rdr["MAT_ED_W"].ToString());

                        OverDimEdgeT = MtConvert.StrToFloatCC(rdr["MAT_ED_T"].ToString());

                        OverDimEdgeM = MtConvert.StrToFloatCC(rdr["MAT_ED_M"].ToString());

                        // The integer is cast straight to DrillTypes, so a value with no named
                        // member is kept as is and later falls into the default branch of Create.
                        MatDrill = (DrillTypes)MtConvert.StrToInt(rdr["MAT_DRILL"].ToString());

                        FormatLen = MtConvert.StrToFloatCC(rdr["MAT_F_LEN"].ToString());

                        FormatWid = MtConvert.StrToFloatCC(rdr["MAT_F_WID"].ToString());

                        FormatThk = MtConvert.StrToFloatCC(rdr["MAT_F_THK"].ToString());

                        Rest = MtConvert.StrToFloatCC(rdr["MAT_REST"].ToString());

                        Rotation = MtConvert.StrToBool(rdr["MAT_ROT"].ToString());

                        Factor = MtConvert.StrToFloatCC(rdr["MAT_FACT"].ToString());

                        Weight = MtConvert.StrToFloatCC(rdr["MAT_WEIGHT"].ToString());

                        // Converted through double, so the decimal carries the precision of the
                        // double parse.
                        PriceWork = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr["MAT_W_PRICE"].ToString()));

                        Custom01 = rdr["MAT_CUSTOM01"].ToString();

                        Custom02 = rdr["MAT_CUSTOM02"].ToString();

                        Custom03 = rdr["MAT_CUSTOM03"].ToString();

                        Custom04 = rdr["MAT_CUSTOM04"].ToString();

                        Custom05 = rdr["MAT_CUSTOM05"].ToString();

                        Custom06 = rdr["MAT_CUSTOM06"].ToString();

                        Custom07 = rdr["MAT_CUSTOM07"].ToString();

                        Custom08 = rdr["MAT_CUSTOM08"].ToString();

                        Custom09 = rdr["MAT_CUSTOM09"].ToString();

                        Custom10 = rdr["MAT_CUSTOM10"].ToString();

                        Macro = rdr["MAT_MAC"].ToString();

                        RouterData = rdr["MAT_ROUTER_DATA"].ToString();

                        // A null blob reads as DBNull, whose ToString is empty, so the cast to
                        // byte[] runs only when the column holds data. The bytes are decoded as
                        // UTF-8, matching how UpdateOrInsertIntoDB writes them.
                        if (!string.IsNullOrEmpty(rdr["MAT_MEMO"].ToString()))
                        {
                            byte[] blob = (byte[])rdr["MAT_MEMO"];

                            Memo = System.Text.Encoding.UTF8.GetString(blob, 0, blob.Length);
                        }
                    }
                    else
                    {
                        return;
                    }
                    rdr.Close();
                }
            }
        }

        /// <summary>
        /// Sorts the MATHOLES rows for Key into the four hole lists by MH_HOLE_TYPE, appending to
        /// whatever the lists already hold.
        /// </summary>
        private void LoadHolesData(FbConnection connect)
        {

            // Holes are read only for materials with a drill type, or with work unit CON, the same
            // unit that makes Create pick MaterialConnectorKey.
            if (MatDrill == DrillTypes.None && WorkUnit != "CON") return;

            // Učitaju se podatki izvrtin za eleement od baze materialov.
            // Load holes data from materials table.

            string sqlCmd = "SELECT * FROM MATHOLES WHERE MH_MAT_KEY = " + this.Key.Quoted() + " ORDER BY ABS(MH_HOLE_ID)";

            // Rows come sorted by the absolute hole id, so ids -2, 1 and 3 arrive as 1, -2, 3, and
            // each list keeps that order.
            using (FbCommand cmd = new FbCommand(sqlCmd, connect))
            {
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        Hole dr = new Hole();

                        int type = MtConvert.StrToInt(rdr["MH_HOLE_TYPE"].ToString());

                        dr.Id = MtConvert.StrToInt(rdr["MH_HOLE_ID"].ToString());

                        dr.Double1 = MtConvert.StrToFloatCC(rdr["MH_DOUBLE1"].ToString());

                        dr.Double2 = MtConvert.StrToFloatCC(rdr["MH_DOUBLE2"].ToString());

                        dr.Double3 = MtConvert.StrToFloatCC(rdr["MH_DOUBLE3"].ToString());
                        dr.Double4 = MtConvert.StrToFloatCC(rdr["MH_DOUBLE4"].ToString());

                        var diameter = MtConvert.StrToFloatCC(rdr["MH_DIA"].ToString());
                        var frezaLen = MtConvert.StrToFloatCC(rdr["MH_DEP"].ToString());

                        dr.Dep = frezaLen;
                        dr.Dia = diameter;


                        dr.Int1 = MtConvert.StrToInt(rdr["MH_INT1"].ToString());

                        dr.Int2 = MtConvert.StrToInt(rdr["MH_INT2"].ToString());

                        dr.String1 = rdr["MH_STR1"].ToString();

                        dr.String2 = rdr["MH_STR2"].ToString();

                        dr.String3 = rdr["MH_STR3"].ToString();

                        dr.String4 = rdr["MH_STR4"].ToString();

                        dr.String5 = rdr["MH_STR5"].ToString();

                        dr.String6 = rdr["MH_STR6"].ToString();

                        dr.String7 = rdr["MH_STR7"].ToString();

                        dr.String8 = rdr["MH_STR8"].ToString();

                        // Only types 1 to 4 are kept. A row of any other type is read and dropped.
                        if (type == 1) HoleData1.Add(dr);
                        else if (type == 2) HoleData2.Add(dr);
                        else if (type == 3) HoleData3.Add(dr);
                        else if (type == 4) HoleData4.Add(dr);
                    }
                    rdr.Close();
                }
            }
        }
        /// <summary>
        /// Fills quantities, prices and supplier data from this material's row in order orKey, or,
        /// when that row is absent, from the first supplier row. An empty orKey does nothing, so
        /// QtyCalc and QtyOrder stay 0 and defQty is not used.
        /// </summary>
        private void LoadMatOrderData(FbConnection connect, string orKey, decimal defQty)
        {
            if (string.IsNullOrEmpty(orKey)) return;

            string sqlCmd = " SELECT MOD_QTY_CALC, MOD_QTY_ORDER," +
                                    " MOD_PRICE, MOD_PRICE_DISC, MOD_PRICE_CALC," +
                                    " MOD_SUPP_COST," +
                                    " MOD_SUPP_REM, MOD_REMARK, MOD_DESCS, MOD_SUPP, SUPP_NAME1, MOD_MAT_SUPP_NR, MS_FACT" +
                                    " FROM MATORDERDET LEFT JOIN SUPPLIERS on SUPP_KEY = MOD_SUPP" +
                                    " LEFT JOIN MATSUPP on MS_MAT_KEY = MOD_MAT AND MS_SUPP_NR = MOD_MAT_SUPP_NR" +
                                    " WHERE MOD_MO_KEY = " + orKey.Quoted() + " AND MOD_MAT = " + this.Key.Quoted();

            // The LEFT JOINs keep the order row when the supplier or supplier-material row is
            // absent; SUPP_NAME1 and MS_FACT then read as empty.
            using (FbCommand cmd = new FbCommand(sqlCmd, connect))
            {
                using (FbDataReader rdr = cmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        // Both quantities are parsed from text as double and then converted to
                        // decimal.
                        QtyCalc = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr["MOD_QTY_CALC"].ToString()));
                        QtyOrder = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr["MOD_QTY_ORDER"].ToString()));

                        // Guarded so an order quantity of 0 keeps QtyCalcFac at 1 instead of
                        // dividing by zero.
                        if (QtyOrder != 0)
                        {
                            QtyCalcFac = QtyCalc / QtyOrder;
                        }
                        Price = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr["MOD_PRICE"].ToString()));
                        PriceDiscount = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr["MOD_PRICE_DISC"].ToString()));
                        SupplierCost = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr["MOD_SUPP_COST"].ToString()));
                        SupplierRemark = rdr["MOD_SUPP_REM"].ToString();
                        Remark = rdr["MOD_REMARK"].ToString();
                        // Overwrites the MATERIALS short description, even with an empty value.
                        DescShort = rdr["MOD_DESCS"].ToString();
                        SupplierKey = rdr["MOD_SUPP"].ToString();
                        SupplierName = rdr["SUPP_NAME1"].ToString();
                        SupplierMatNr = rdr["MOD_MAT_SUPP_NR"].ToString();

                        // May replace the format sizes and multiply Factor by the supplier MS_FACT
                        // before the per-unit prices below use Factor.
                        LoadFormatFromSupplier(connect, SupplierKey);

                        // A Factor of 0, from MAT_FACT or from a zero MS_FACT in
                        // LoadFormatFromSupplier, is set to 1 so the divisions below cannot divide
                        // by zero. The change stays on the object.
                        if (this.Factor == 0)
                        {
                            this.Factor = 1;
                        }

                        // Per-unit price: e.g. Price 30 and Factor 2.5 give PriceWU 12, and the
                        // same division gives PriceDiscountWU.
                        this.PriceWU = (this.Price / (decimal)this.Factor);
                        this.PriceDiscountWU = (this.PriceDiscount / (decimal)this.Factor);

                        decimal priceCalc = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr["MOD_PRICE_CALC"].ToString()));
                        // A zero calculation price falls back to the list price.
                        if (priceCalc == 0)
                        {
                            this.PriceCalc = this.Price;
                        }
                        else
                        {
                            this.PriceCalc = priceCalc;
                        }
                        // MS_FACT comes from the joined MATSUPP row, with 1 passed as the second
                        // argument to StrToFloatCC; a value that comes out as 0 is replaced by 1
                        // below.
                        decimal fact = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr["MS_FACT"].ToString(), 1));
                        if (fact == 0)
                        {
                            fact = 1;

                        }
                        // Divides by Factor and by this MS_FACT, and Factor may already hold an
                        // MS_FACT from LoadFormatFromSupplier. Example: PriceCalc 30, Factor 2.5
                        // and fact 2 give 6.
                        this.PriceCalcWU = this.PriceCalc / (decimal)this.Factor / fact;
                    }
                    else
                    {
                        // No order row exists, so the supplier row with the lowest MS_ID for this
                        // material is used instead. Format sizes and Factor are not changed on
                        // this path.
                        sqlCmd = " SELECT MS_SUPP_KEY, SUPP_NAME1, MS_PRICE, MS_PRICE_WU, MS_PRICE_DISC, MS_PRICE_DISC_WU," +
                                " MS_SUPP_COST, MS_MAT_DESC, MS_SUPP_NR, MS_PRICE_CALC, MS_FACT " +
                                " FROM MATSUPP " +
                                " LEFT JOIN SUPPLIERS on SUPP_KEY = MS_SUPP_KEY " +
                                " WHERE MS_MAT_KEY = " + this.Key.Quoted() + " ORDER BY MS_ID ";

                        using (FbCommand cmd2 = new FbCommand(sqlCmd, connect))
                        {

                            using (FbDataReader rdr2 = cmd2.ExecuteReader())
                            {

                                // Only the first row is read. If there is none, the supplier
                                // fields stay null and the prices stay 0.
                                if (rdr2.Read())
                                {
                                    SupplierKey = rdr2["MS_SUPP_KEY"].ToString();

                                    SupplierName = rdr2["SUPP_NAME1"].ToString();

                                    SupplierMatNr = rdr2["MS_SUPP_NR"].ToString();

                                    SupplierDesc = rdr2["MS_MAT_DESC"].ToString();

                                    Price = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr2["MS_PRICE"].ToString()));

                                    // Per-unit prices are taken as stored rather than derived from
                                    // Factor as in the order branch.
                                    PriceWU = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr2["MS_PRICE_WU"].ToString()));

                                    PriceDiscount = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr2["MS_PRICE_DISC"].ToString()));

                                    PriceDiscountWU = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr2["MS_PRICE_DISC_WU"].ToString()));

                                    SupplierCost = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr2["MS_SUPP_COST"].ToString()));

                                    decimal priceCalc = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr2["MS_PRICE_CALC"].ToString()));
                                    if (priceCalc == 0)
                                {
                                        this.PriceCalc = this.Price;
                                    }
                                    else
                                    {
                                        this.PriceCalc = priceCalc;
                                }
                                    decimal fact = System.Convert.ToDecimal(MtConvert.StrToFloatCC(rdr2["MS_FACT"].ToString(), 1));
                                    if (fact == 0)
                                    {
                                        fact = 1;
                                    }
                                    // Factor is treated as 1 inline when it is 0, without changing
                                    // the property, unlike the order branch.
                                    this.PriceCalcWU = this.PriceCalc / (this.Factor == 0 ? 1 : (decimal)this.Factor) / fact;
                                }
                                rdr2.Close();
                            }
                        }
                        // defQty becomes both quantities only on this path; QtyCalcFac stays 1.
                        QtyCalc = defQty;
                        QtyOrder = defQty;
                    }
                    rdr.Close();
                }
            }
        }

        /// <summary>
        /// Overrides the three format sizes and SupplierDesc from the first MATSUPP row, by MS_ID,
        /// for this material and supplier, and multiplies Factor by its MS_FACT. An empty supplier
        /// key or no row leaves them unchanged.
        /// </summary>
        private void LoadFormatFromSupplier(FbConnection connect, string suppKey)
        {
            if (string.IsNullOrEmpty(suppKey)) return;

            string sqlCmd = " SELECT MS_F_LEN, MS_F_WID, MS_F_THK, MS_MAT_DESC, MS_FACT " +
                              " FROM MATSUPP " +
                               " WHERE MS_MAT_KEY = " + this.Key.Quoted() + "AND MS_SUPP_KEY = " + suppKey.Quoted() + " ORDER BY MS_ID ";

            using (FbCommand cmd2 = new FbCommand(sqlCmd, connect))
            {

                using (FbDataReader rdr2 = cmd2.ExecuteReader())
                {

                    if (rdr2.Read())
                    {
                        FormatLen = MtConvert.StrToFloatCC(rdr2["MS_F_LEN"].ToString());
                        FormatWid = MtConvert.StrToFloatCC(rdr2["MS_F_WID"].ToString());
                        FormatThk = MtConvert.StrToFloatCC(rdr2["MS_F_THK"].ToString());
                        SupplierDesc = rdr2["MS_MAT_DESC"].ToString();
                        // Multiplies rather than assigns: MAT_FACT 2 with MS_FACT 3 gives 6. An
                        // MS_FACT that parses to 0 makes Factor 0, which the caller then turns
                        // into 1.
                        Factor *= MtConvert.StrToFloatCC(rdr2["MS_FACT"].ToString());
                    }
                    rdr2.Close();
                }
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Looks up a substitute material key in MATKEY for a part of size len by wid and returns
        /// it with its quantity in kol. It returns Key when no column key is found or a query
        /// fails.
        /// </summary>
        public string GetMaterialFromKeyTable(double len, double wid, out double kol)
        {
            string key = "";
            kol = 0;
            // Holds the previous column's width during the scan. It is not reset between rows.
            double widGo = 0;

            try
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();

                    string sqlCmd = "SELECT * FROM MATKEY where MK_MAT_KEY = " + this.Key.Quoted();

                    using (FbCommand cmd = new FbCommand(sqlCmd, connect))
                    {
                        // The chosen column number, 01 to 20. It starts at 1 and is changed only
                        // by a width row, that is, a row with MK_LEN 0.
                        int i = 1;
                        using (FbDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                double lenMK = MtConvert.StrToFloatCC(rdr["MK_LEN"].ToString());
                                // A row with MK_LEN 0 lists widths in MK_MAT01 to MK_MAT20, and
                                // the scan stops at the first column wider than wid. With widths
                                // 600, 1200, 2000 and wid 1000, i ends at 2. A width equal to wid
                                // does not stop the scan, so wid 1200 picks column 3.
                                if (lenMK == 0)
                                {
                                    for (i = 1; i <= 20; i++)
                                    {
                                        double widMK = MtConvert.StrToFloat(rdr["MK_MAT" + (i).ToString("D2")].ToString());
                                        if (wid < widGo)
                                        {
                                            i--;
                                            break;
                                        }
                                        widGo = widMK;
                                    }
                                    // If no column is wider than wid, the loop ends with i at 21,
                                    // which is clamped to the last column, 20.
                                    if (i > 20) i = 20;
                                }
                                else if (len <= lenMK)
                                {
                                    // The first later row whose MK_LEN is at least len supplies
                                    // the key and quantity from column i, and reading stops.
                                    key = rdr["MK_MAT" + (i).ToString("D2")].ToString();
                                    kol = MtConvert.StrToInt(rdr["MK_QTY" + (i).ToString("D2")].ToString());
                                    break;
                                }
                            }
                            rdr.Close();
                        }
                    }
                    connect.Dispose();
                }
            }
            catch (SystemException err)
            {
                MessageBoxes.ShowErrorException(err);
            }

            // An empty result falls back to the material's own key.
            return key == "" ? this.Key : key;
        }

        /// <summary>
        /// Wraps ReadFloat. Convert.ToDecimal throws OverflowException for a double outside the
        /// decimal range, and that is not caught here.
        /// </summary>
        public static decimal ReadDecimal(string keyValue, string fieldName, double defValue = 0, bool supplierData = false)
        {
            return System.Convert.ToDecimal(ReadFloat(keyValue, fieldName, defValue, supplierData));
        }

        /// <summary>
        /// Reads one numeric column of MATERIALS for a key on a new connection. It returns 0 for an
        /// empty key or no row, and defValue only when an exception occurs, such as for an unknown
        /// column name.
        /// </summary>
        public static double ReadFloat(string keyValue, string fieldName, double defValue = 0, bool supplierData = false)
        {
            if (string.IsNullOrEmpty(keyValue)) return 0;

            double val = 0;
            try
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();

                    string sqlCmd = "SELECT " + fieldName + " FROM MATERIALS where MAT_KEY = " + keyValue.Quoted();
                    // With supplierData the query joins MATSUPP and orders by MS_ID, so fieldName
                    // may name a MATSUPP column and the first supplier row is used.
                    if (supplierData)
                    {
                        sqlCmd = "SELECT * FROM MATERIALS " +
                                 " JOIN MATSUPP " +
                                 " ON MAT_KEY = MS_MAT_KEY " +
                                 " where MAT_KEY = " + keyValue.Quoted() + " ORDER BY MS_ID ";
                    }

                    using (FbCommand cmd = new FbCommand(sqlCmd, connect))
                    {
                        using (FbDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.Read())
                            {
                                val = MtConvert.StrToFloatCC(rdr[fieldName].ToString());
                            }
                            rdr.Close();
                        }
                    }
                    connect.Dispose();
                }
            }
            catch
            {
                return defValue;
            }

            return val;
        }

        /// <summary>
        /// Same query and results as ReadFloat, but on the caller's connection, which it neither
        /// opens nor disposes. On a closed connection ExecuteReader throws and defValue is
        /// returned.
        /// </summary>
        public static double ReadFloatWithConnect(string keyValue, string fieldName, FbConnection connect, double defValue = 0, bool supplierData = false)
        {
            if (string.IsNullOrEmpty(keyValue)) return 0;

            double val = 0;
            try
            {

                string sqlCmd = "SELECT " + fieldName + " FROM MATERIALS where MAT_KEY = " + keyValue.Quoted();
                if (supplierData)
                {
                    sqlCmd = "SELECT * FROM MATERIALS " +
                             " JOIN MATSUPP " +
                             " ON MAT_KEY = MS_MAT_KEY " +
                             " where MAT_KEY = " + keyValue.Quoted() + " ORDER BY MS_ID ";
                }

                using (FbCommand cmd = new FbCommand(sqlCmd, connect))
                {
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                    {
                            val = MtConvert.StrToFloatCC(rdr[fieldName].ToString());
                        }
                        rdr.Close();
                    }
                }
            }
            catch
            {
                return defValue;
            }

            return val;
        }



        /// <summary>
        /// Like ReadFloat without the supplier option, except that an empty key returns defValue
        /// rather than 0.
        /// </summary>
        public static int ReadInteger(string keyValue, string fieldName, int defValue = 0)
        {
            if (string.IsNullOrEmpty(keyValue)) return defValue;

            int val = 0;
            try
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();

                    using (FbCommand cmd = new FbCommand("SELECT " + fieldName + " FROM MATERIALS where MAT_KEY = " + keyValue.Quoted(), connect))
                    {
                        using (FbDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.Read())
                            {
                                val = MtConvert.StrToInt(rdr[fieldName].ToString());
                            }
                            rdr.Close();
                        }
                    }
                    connect.Dispose();
                }
            }
            catch
            {
                return defValue;
            }

            return val;
        }

        /// <summary>
        /// Reads one column as text for a key from MATERIALS, MATERIALS joined with MATSUPP, or
        /// MATHOLES. It returns "" for an empty key or no row, and defValue on an exception.
        /// </summary>
        public static string ReadString(string keyValue, string fieldName, string defValue = "", bool supplierData = false)
        {
            if (string.IsNullOrEmpty(keyValue)) return "";

            string val = "";
            try
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();

                    string sqlCmd = "SELECT " + fieldName + " FROM MATERIALS where MAT_KEY = " + keyValue.Quoted();
                    if (supplierData)
                    {
                        sqlCmd = "SELECT * FROM MATERIALS " +
                                 " JOIN MATSUPP " +
                                 " ON MAT_KEY = MS_MAT_KEY " +
                                 " where MAT_KEY = " + keyValue.Quoted() + " ORDER BY MS_ID ";
                    }
                    else if (fieldName.StartsWith("MH_"))
                    {
                        // A field name starting with MH_ reads the hole with MH_HOLE_ID 1 from
                        // MATHOLES. A suffix after # selects the type, e.g. "MH_DIA#2" reads
                        // MH_DIA of type 2; without #, type 1 is used. supplierData takes
                        // precedence over this branch.
                        string holeType = "1";
                        if (fieldName.Contains("#"))
                        {
                            string[] flds = fieldName.Split('#');

                            fieldName = flds[0];
                            holeType = flds[1];
                        }
                        sqlCmd = "SELECT * FROM MATHOLES where MH_MAT_KEY = " + keyValue.Quoted() + " and MH_HOLE_ID=1 and MH_HOLE_TYPE=" + holeType;
                    }


                    using (FbCommand cmd = new FbCommand(sqlCmd, connect))
                    {
                        using (FbDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.Read())
                            {
                                // A database null reads as an empty string.
                                val = rdr[fieldName].ToString();
                            }
                            rdr.Close();
                        }
                    }
                    connect.Dispose();
                }
            }
            catch
            {
                return defValue;
            }
            return val;
        }

        /// <summary>
        /// Returns the id of a named material in a .msl library under .\View, caching ids in
        /// Global.MatOPGLmatNoCache. It returns 0 for an empty name or when the library cannot be
        /// read.
        /// </summary>
        public static uint SelectMaterialLib(string material)
        {
            // vrnemo privzeto, če ni mat. ali ni verzije 18.1
            if (string.IsNullOrEmpty(material)) return 0;

            uint matId = 0;
            // The cache is checked with the name as given, before any library prefix is split off.
            if (Global.MatOPGLmatNoCache.TryGetValue(material, out matId))
            {
                return matId;
            }

            // prvi del je ime knjižnice, npr. Standard, Savrix, Savrix24, Topicpolar, Topic, itd. če drugega ni, je Standard
            // če ni knjižnice, je Standard
            string[] mats = material.Split('\\');
            string mslName = "Standard";
            // Exactly two parts give the library and the material, e.g. Lib\Name. Any other count
            // keeps Standard and uses the whole string as the name.
            if (mats.Length == 2)
            {
                mslName = mats[0];
                material = mats[1];
            }
            using (CMaterialLib mslLib = Call.ReadMatLib(@".\View\" + mslName + ".msl"))
            {
                // A null library yields id 0, which is then cached like any other id.
                matId = mslLib == null ? 0 : mslLib.SelectMaterial(material);
                try
                {
                    // The id is stored under the library and name joined by a backslash, e.g.
                    // Standard\Name for an input of Name. Any exception from Add is swallowed, so
                    // a failed cache write still returns the id.
                    Global.MatOPGLmatNoCache.Add(mslName + "\\" + material, matId);
                }
                catch
                {
                }
                return matId;
            }

        }

        /// <summary>
        /// Iskanje knjižnice materialov in shranjevanje imena materiala
        /// Uporablja se v sistemskih nastavitvah
        /// </summary>
        public static string MegacadMaterialLookup(string currMat)
        {
            // Outside MegaCAD the method returns "" without showing any dialog.
            if (!Global.Params.InMegaCAD) return "";

            //ni podatkov je treba najti materiale v View map
            if (string.IsNullOrEmpty(currMat))
            {
                // v pogledu imamo vrsto materiala - material , (xyz euro okleivanje)
                // poiski vse datoteke, ki so v pogledu

                string[] files = Directory.GetFiles(@".\View\", "*.msl", SearchOption.TopDirectoryOnly);

                // Library names are the .msl file names without extension, sorted, with STANDARD
                // in any letter case moved to the front.
                List<string> mslFiles = new List<string>();

                Array.ForEach(files, f =>
                {
                    mslFiles.Add(Path.GetFileNameWithoutExtension(f));
                });

                mslFiles.Sort();

                //Premakni standardni material na vrh seznama
                string found = mslFiles.Find(f => f.ToUpper() == "STANDARD");

                // If no such file exists, Find returns null, IndexOf gives -1 and the order is
                // kept. An index of 0 needs no move.
                int idx = mslFiles.IndexOf(found);

                if (idx > 0)
                {
                    mslFiles.Remove(found);
                    mslFiles.Insert(0, found);
                }

                currMat = string.Empty;

                using (FormNewListBox mslDialog = new FormNewListBox())
                {
                    mslDialog.FormText = LangSupp.Data.LoadString("MegacadMaterialLib", "Knjižnica materialov");
                    mslDialog.MarkText = LangSupp.Data.LoadString("MegacadSelectMatLib", "Izberite knjižnico materialov:");
                    mslDialog.FixedSelection = true;
                    mslDialog.Source = mslFiles;
                    if (mslDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The trailing backslash makes the split below give two parts with an
                        // empty name, so the chosen library is opened with matId 0. A cancelled
                        // choice leaves currMat empty, which opens Standard.
                        currMat = mslDialog.SelectedText + "\\";
                    }
                }
            }

            // prvi del je ime knjižnice, npr. Standard, Savrix, Savrix24, Topicpolar, Topic, itd. če drugega ni, je Standard
            // če ni knjižnice, je Standard

            string[] mats = currMat.Split('\\');
            string mslName = "Standard";
            if (mats.Length == 2)
            {
                mslName = mats[0];
                currMat = mats[1];
            }
            using (CMaterialLib mslLib = Call.ReadMatLib(@".\View\" + mslName + ".msl"))
            {

                uint matId = 0;
                // Preselects the material whose name matches exactly. With no match, matId stays
                // 0.
                if (!string.IsNullOrEmpty(currMat))
                {
                    for (uint i = 0; i < mslLib.cnt; i++)
                    {
                        if (mslLib.MaterialName(i) == currMat)
                        {
                            matId = i;
                            break;
                        }
                    }
                }
                // matId is passed by reference, and the name at its value after the call is
                // returned. A false result returns "".
                if (MaterialLibExtension.DoMaterialDlg(mslLib, ref matId))
                {
                    // The library prefix is put back only if the input carried one, so a name from
                    // Standard given without a prefix comes back bare.
                    if (mats.Length == 2)
                    {
                        return mats[0] + "\\" + mslLib.MaterialName(matId);
                    }
                    else
                {
                        return mslLib.MaterialName(matId);
                }
            }
                else
                {
                    return "";
            }
        }
        }

        /// <summary>
        /// Finds the narrowest M1 material with the given decor and thickness whose format width is
        /// at least wid, optionally generating one, and caches the result in Global.MatDataCache.
        /// It returns matKey unchanged when none is found.
        /// </summary>
        public static string GetEdgeMatWidth(string matKey, string prefix, string decore, double wid, double thk, FbConnection connect)
        {

            try
            {
                string matKeyTemp = matKey;
                string decoreTemp = decore;
                double widTemp = wid;
                string finalResult = string.Empty;

                // The cache key is built from the values as passed, before decore and wid are
                // adjusted. For matKey E1, prefix K, no decor, wid 19 and thk 1 the key is
                // E1#K##19#1.
                if (Global.MatDataCache.TryGetValue(matKeyTemp + "#" + prefix + "#" + decoreTemp + "#" + widTemp.ToString() + "#" + thk.ToString(), out finalResult))
                {
                    return finalResult;
                }

                // A cache hit returns before this point, so the connection is opened only when a
                // query is needed, and it is left open.
                if (connect.State != System.Data.ConnectionState.Open)
                {
                    connect.Open();
                }
                // An empty decor is searched as UNI.
                if (string.IsNullOrEmpty(decore))
                {
                    decore = "UNI";
                }
                // Narrow widths are raised to 20. With EdgeMachineWidthOverdim 2 the limit is 21,
                // so wid 19 becomes 20 while wid 22 stays 22.
                if (wid <= (23 - Global.SettingsData.EdgeMachineWidthOverdim))
                {
                    wid = 20;
                }

                // FIRST 1 with ORDER BY MAT_F_WID ASC picks the narrowest match. Thickness must be
                // equal, and width may be equal or larger.
                using (FbCommand cmd = new FbCommand(" SELECT FIRST 1 MAT_KEY FROM MATERIALS " +
                " WHERE MAT_DECORE = " + decore.Quoted() +
                    " AND  MAT_F_THK = " + thk.FormatUni() +
                    " AND  MAT_F_WID >= " + wid.FormatUni() +
                    " AND  MAT_W_UN = 'M1' " +
                    " ORDER BY MAT_F_WID ASC", connect))
                {

                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                    {
                            // A match replaces matKey. With no match, a strip is generated only
                            // when AutoGenEdgeStrips is on and the decor is not UNI; otherwise the
                            // input key is returned.
                            matKey = rdr["MAT_KEY"].ToString();
                        }
                        else if (Global.SettingsData.AutoGenEdgeStrips && decore != "UNI")
                        {
                            // ustvarimo edge strip
                            matKey = GenerateEdgeStrip.CreateEdgeStrip(connect, prefix, decore, thk, wid, false);
                        }
                        rdr.Close();
                    }


                    // The result is cached whether it was found, generated or left as the input,
                    // so the same inputs later skip the query.
                    Global.MatDataCache.Add(matKeyTemp + "#" + prefix + "#" + decoreTemp + "#" + widTemp.ToString() + "#" + thk.ToString(), matKey);
                }

                return matKey;
            }
            catch (System.SystemException ex)
            {

                // On an exception the current matKey is returned, which may already be the found
                // key.
                MessageBoxes.ShowErrorException(ex);
                return matKey;
            }
        }

        /// <summary>
        /// Writes part of the MATERIALS columns through SqlHelper, then MATCONTI. Columns such as
        /// MAT_DESCS, MAT_DECORE, MAT_LAYER, MAT_ROT, MAT_W_PRICE and MAT_MEMO are not part of this
        /// write; UpdateOrInsertIntoDB covers them.
        /// </summary>
        public virtual void Save()
        {
            using (var insert = new SqlHelper())
            {
                insert.Add("MAT_KEY", this.Key);
                insert.Add("MAT_KEY2", this.Key2);
                insert.Add("MAT_DESC", this.Desc);
                insert.Add("MAT_DESC2", this.Desc2);
                insert.Add("MAT_W_UN", this.WorkUnit);
                insert.Add("MAT_O_UN", this.OrderUnit);
                insert.Add("MAT_THICK", this.Thk);
                insert.Add("MAT_ART1", this.Art1);
                insert.Add("MAT_COL", this.Col.ToArgb());
                insert.Add("MAT_COL2", this.Col2.ToArgb());
                insert.Add("MAT_BM_L", this.OverDimBaseL);
                insert.Add("MAT_BM_W", this.OverDimBaseW);
                insert.Add("MAT_BM_T", this.OverDimBaseT);
                insert.Add("MAT_ED_L", this.OverDimEdgeL);
                insert.Add("MAT_ED_W", this.OverDimEdgeW);
                insert.Add("MAT_ED_T", this.OverDimEdgeT);
                insert.Add("MAT_ED_M", this.OverDimEdgeM);
                insert.Add("MAT_F_LEN", this.FormatLen);
                insert.Add("MAT_F_WID", this.FormatWid);
                insert.Add("MAT_F_THK", this.FormatThk);
                insert.Add("MAT_REST", this.Rest);
                insert.Add("MAT_FACT", this.Factor);
                insert.Add("MAT_WEIGHT", this.Weight);
                insert.Add("MAT_CUSTOM01", this.Custom01);
                insert.Add("MAT_CUSTOM02", this.Custom02);
                insert.Add("MAT_CUSTOM03", this.Custom03);
                insert.Add("MAT_CUSTOM04", this.Custom04);
                insert.Add("MAT_CUSTOM05", this.Custom05);
                insert.Add("MAT_CUSTOM06", this.Custom06);
                insert.Add("MAT_CUSTOM07", this.Custom07);
                insert.Add("MAT_CUSTOM08", this.Custom08);
                insert.Add("MAT_CUSTOM09", this.Custom09);
                insert.Add("MAT_CUSTOM10", this.Custom10);
                insert.Add("MAT_MAC", this.Macro);

                // MatDrill is written as its integer value, matching how LoadBasicData reads it.
                insert.Add("MAT_DRILL", (int)MatDrill);

                insert.Execute("MATERIALS", "MAT_KEY = " + this.Key.Quoted());
            }

            // An empty MatConti skips SaveMatConti, so MATCONTI rows already stored for this key
            // stay in place.
            if (this.MatConti.Count > 0)
            {
                this.SaveMatConti();
            }
        }

        /// <summary>
        /// Replaces this material's MATCONTI rows. It deletes all rows for Key, then inserts one
        /// row per entry, with parameters named after the columns.
        /// </summary>
        private void SaveMatConti()
        {
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                CollectionParametersSql param = new CollectionParametersSql();

                List<string> flds = new List<string>();
                flds.Add("MC_MAT_KEY");
                flds.Add("MC_MAT_KC");
                flds.Add("MC_QTY");

                string sqlFields = "INSERT INTO MATCONTI ( " +
                    string.Join(",", flds) + " )";

                // Turns the joined column list into parameter names: MC_MAT_KEY,MC_MAT_KC,MC_QTY
                // becomes @MC_MAT_KEY,@MC_MAT_KC,@MC_QTY.
                string sqlValues = " VALUES ( @" +
                    string.Join(",", flds).Replace(",", ",@") + " )";

                // The delete runs before the inserts on the same connection, so entries removed
                // from MatConti disappear from the table and earlier rows are not duplicated.
                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATCONTI WHERE MC_MAT_KEY = " + this.Key.Quoted(), connect);

                foreach (var conti in this.MatConti)
                {
                    // A fresh parameter collection per row keeps the previous entry's values out
                    // of the next insert.
                    param = new CollectionParametersSql();

                    param.Add(new ParametriSql("MC_MAT_KEY", this.Key));
                    param.Add(new ParametriSql("MC_MAT_KC", conti.MatKey));
                    param.Add(new ParametriSql("MC_QTY", conti.Qty));

                    SqlFunc.ExecuteCmdSqlWithConnect(sqlFields + sqlValues, param, connect);
                }
                connect.Dispose();
            }
        }

        /// <summary>
        /// Factory for materials. It returns a cached instance per key, or reads MAT_DRILL and
        /// MAT_W_UN, builds the matching subclass and caches it.
        /// </summary>
        public static Material Create(string matKey, FbConnection connect = null, string orKey = null, decimal defQty = 0)
        {
            if (string.IsNullOrEmpty(matKey))
            {
                // An empty key builds an empty base Material that is not cached.
                return new Material("", null, 0, connect);
            }

            Material mat = null;
            // A cache hit returns the shared instance as is and ignores orKey and defQty. Its
            // quantities and prices are those of the call that first created it, and a change made
            // by one caller is seen by every later caller.
            if (Global.MatObjectCache.TryGetValue(matKey, out mat))
            {
                return mat;
            }

            DrillTypes matDrill = DrillTypes.None;
            string wUn = string.Empty;
            bool needToCloseConnect = false;

            // Only the two columns needed to pick the type are read here. Unlike the constructor
            // there is no catch, so a database error reaches the caller.
            try
            {
                if (connect == null)
                {
                    connect = new FbConnection(Global.DB.ConnectionString);
                    needToCloseConnect = true;
                }

                if (connect.State != System.Data.ConnectionState.Open)
                {
                    connect.Open();
                }

                using (FbCommand cmd = new FbCommand("SELECT MAT_DRILL, MAT_W_UN FROM MATERIALS where MAT_KEY = " + matKey.Quoted(), connect))
                {
                    using (FbDataReader rdr = cmd.ExecuteReader())
                    {
                        // No row leaves matDrill None and wUn empty, which yields a plain
                        // Material.
                        if (rdr.Read())
                        {
                            matDrill = (DrillTypes)MtConvert.StrToInt(rdr["MAT_DRILL"].ToString());
                            wUn = rdr["MAT_W_UN"].ToString();
                        }
                        rdr.Close();
                    }
                }
            }
            finally
            {
                // A connection created here is closed and set to null, so the constructors below
                // open their own. A caller's connection is passed on.
                if (needToCloseConnect && connect != null)
                {
                    connect.Close();
                    connect.Dispose();
                    connect = null;
                }
            }



            // Subclass constructors take (key, connect, orKey, defQty), a different order from the
            // base constructor's (key, orKey, defQty, connect).
            switch (matDrill)
            {
                case DrillTypes.Dowel:
                    mat = new MaterialDowel(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.Connector:
                    // Work unit CON selects MaterialConnectorKey both here and in the default
                    // branch.
                    if (wUn == "CON")
                    {
                        mat = new MaterialConnectorKey(matKey, connect, orKey, defQty);
                    }
                    else
                    {
                        mat = new MaterialConnector(matKey, connect, orKey, defQty);
                    }
                    break;
                case DrillTypes.Hinge:
                    mat = new MaterialHinge(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.MountingPlate:
                    mat = new MaterialMountingPlate(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.Handle:
                    mat = new MaterialHandle(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.Drawer:
                    mat = new MaterialDrawer(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.DrawerSlide:
                    mat = new MaterialDrawerSlide(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.FrontFixing:
                    mat = new MaterialFrontFixing(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.Silencer:
                    mat = new MaterialSilencer(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.Lock:
                    mat = new MaterialLock(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.Leg:
                    mat = new MaterialLeg(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.Lift:
                    mat = new MaterialLift(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.InteriorHoles:
                    mat = new MaterialInterior(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.SlidingDoor:
                    mat = new MaterialSlidingDoor(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.HandleProfile:
                    mat = new MaterialHandleProfile(matKey, connect, orKey, defQty);
                    break;
                case DrillTypes.Cutting:
                    mat = new MaterialCutting(matKey, connect, orKey, defQty);
                    break;
                default:
                    if (wUn == "CON")
                    {
                        mat = new MaterialConnectorKey(matKey, connect, orKey, defQty);
                    }
                    else
                    {
                        mat = new Material(matKey, orKey, defQty, connect);
                    }
                    break;
            }
            try
            {
                // Any exception from Add is ignored, and the new instance is still returned.
                Global.MatObjectCache.Add(matKey, mat);
            }
            catch
            {
            }
            return mat;
        }

        /// <summary>
        /// Preslikaj vse materiale iz seznama po IDju v nove materiale
        /// </summary>
        /// <param name="partialKey">Delni kljuc</param>
        /// <param name="newPartialKey">Nov delni kljuc</param>
        /// <param name="partialDesc">Delni opis</param>
        /// <param name="newPartialDesc">Nov delni opis</param>
        /// <param name="matKeys">seznam ključev materialov</param>
        /// <param name="copyMatSupp">Kopiranje dobaviteljem</param>
        public static void MultyCopy(string partialKey, string newPartialKey, string partialDesc,
            string newPartialDesc, List<string> matKeys, bool copyMatSupp)
        {
            // Clears ManagerHelper's tables first, then copies each listed material that exists in
            // MATERIALS within the same database.
            ManagerHelper.ClearAllTables();

            MultyCopyParameters param = new MultyCopyParameters();

            param.PartialKey = partialKey;
            param.NewPartialKey = newPartialKey;
            param.PartialDesc = partialDesc;
            param.NewPartialDesc = newPartialDesc;
            param.CopyMatSupp = copyMatSupp;

            using (FbConnection fromConnect = new FbConnection(Global.DB.ConnectionString))
            {
                if (fromConnect.State != System.Data.ConnectionState.Open)
                    fromConnect.Open();

                // Each key is quoted with its single quotes doubled and null treated as empty.
                // Keys not found in MATERIALS are skipped, because only the selected rows are
                // copied.
                using (FbCommand cmd = new FbCommand("SELECT MAT_KEY FROM MATERIALS WHERE MAT_KEY IN ('" + string.Join("','", matKeys.Select(k => (k ?? "").Replace("'", "''"))) + "')", fromConnect))
                {

                    FbDataReader rdr = cmd.ExecuteReader();

                    while (rdr.Read())
                    {
                        // Source and target connection strings are the same, so each copy goes
                        // into the database it came from. param carries the key and description
                        // replacements and copyMatSupp.
                        ManagerHelper.TransferMaterials(fromConnect.ConnectionString, fromConnect.ConnectionString,
                            rdr["MAT_KEY"].ToString(), param, CopyTypeMacFile.None, System.Windows.Forms.DialogResult.Yes, System.Windows.Forms.DialogResult.No);
                    }
                    rdr.Close();
                }
                fromConnect.Dispose();
            }
        }

        /// <summary>
        /// Builds the INSERT column list and the matching @-parameter list for MATHOLES. Callers
        /// must add a parameter for every name; these are the same columns LoadHolesData reads.
        /// </summary>
        public static void PrepareFieldsAndStatementForMatHoles(out string sqlFields, out string sqlValues)
        {
            List<string> flds = new List<string>();

            flds.Add("MH_MAT_KEY");
            flds.Add("MH_HOLE_ID");
            flds.Add("MH_HOLE_TYPE");

            flds.Add("MH_INT1");
            flds.Add("MH_INT2");

            flds.Add("MH_DOUBLE1");
            flds.Add("MH_DOUBLE2");
            flds.Add("MH_DOUBLE3");
            flds.Add("MH_DOUBLE4");

            flds.Add("MH_DEP");
            flds.Add("MH_DIA");

            flds.Add("MH_STR1");
            flds.Add("MH_STR2");
            flds.Add("MH_STR3");
            flds.Add("MH_STR4");
            flds.Add("MH_STR5");
            flds.Add("MH_STR6");
            flds.Add("MH_STR7");
            flds.Add("MH_STR8");

            sqlFields = "INSERT INTO MATHOLES ( " +
                    string.Join(",", flds) + " )";

            // MH_MAT_KEY,MH_HOLE_ID becomes @MH_MAT_KEY,@MH_HOLE_ID, which works because no column
            // name contains a comma.
            sqlValues = " VALUES ( @" +
                string.Join(",", flds).Replace(",", ",@") + " )";
        }

        /// <summary>
        /// Returns the passed thickness for work units M3 and KM3, and the material's own Thk for
        /// every other unit. The comparison is case-sensitive.
        /// </summary>
        public double GetThick(double thk)
        {
            if (WorkUnit == "M3" ||
                WorkUnit == "KM3")
                return thk;
            return this.Thk;
        }

        #endregion

        #region XML support

        /// <summary>
        /// Builds the object from an XML file through XmlSettings instead of the database, so none
        /// of the load methods run.
        /// </summary>
        public static Material FromXml(string file)
        {
            return (Material)XmlSettings.ReadFromXmlFile(file, typeof(Material));
        }
        #endregion

        #region Database

        /// <summary>
        /// Writes every column listed below in one Firebird UPDATE OR INSERT matched on MAT_KEY, so
        /// an existing row is updated and a new key is inserted.
        /// </summary>
        public void UpdateOrInsertIntoDB()
        {
            List<string> flds = new List<string>();
            flds.Add("MAT_KEY");
            flds.Add("MAT_KEY2");
            flds.Add("MAT_DESC");
            flds.Add("MAT_DESC2");
            flds.Add("MAT_DESCS");
            flds.Add("MAT_DECORE");
            flds.Add("MAT_W_UN");
            flds.Add("MAT_O_UN");
            flds.Add("MAT_THICK");
            flds.Add("MAT_ART1");
            flds.Add("MAT_ART2");
            flds.Add("MAT_ART3");
            flds.Add("MAT_COL");
            flds.Add("MAT_COL2");
            flds.Add("MAT_LAYER");
            flds.Add("MAT_GROUP");
            flds.Add("MAT_BM_L");
            flds.Add("MAT_BM_W");
            flds.Add("MAT_BM_T");
            flds.Add("MAT_ED_L");
            flds.Add("MAT_ED_W");
            flds.Add("MAT_ED_T");
            flds.Add("MAT_ED_M");
            flds.Add("MAT_F_LEN");
            flds.Add("MAT_F_WID");
            flds.Add("MAT_F_THK");
            flds.Add("MAT_ROT");
            flds.Add("MAT_REST");
            flds.Add("MAT_FACT");
            flds.Add("MAT_WEIGHT");
            flds.Add("MAT_W_PRICE");
            flds.Add("MAT_DRILL");
            flds.Add("MAT_CUSTOM01");
            flds.Add("MAT_CUSTOM02");
            flds.Add("MAT_CUSTOM03");
            flds.Add("MAT_CUSTOM04");
            flds.Add("MAT_CUSTOM05");
            flds.Add("MAT_CUSTOM06");
            flds.Add("MAT_CUSTOM07");
            flds.Add("MAT_CUSTOM08");
            flds.Add("MAT_CUSTOM09");
            flds.Add("MAT_CUSTOM10");
            flds.Add("MAT_MAC");
            flds.Add("MAT_ROUTER_DATA");
            flds.Add("MAT_MEMO");

            string sqlFields = "UPDATE OR INSERT INTO MATERIALS ( " +
                string.Join(",", flds) + " )";

            // Uses the same comma-to-@ conversion as SaveMatConti. Each name in flds needs a
            // parameter of the same name below.
            string sqlValues = " VALUES ( @" +
                string.Join(",", flds).Replace(",", ",@") + " )";

            string sqlStatement = " MATCHING(MAT_KEY)";

            CollectionParametersSql param = new CollectionParametersSql();

            param.Add(new ParametriSql("MAT_KEY", this.Key));
            param.Add(new ParametriSql("MAT_KEY2", this.Key2));
            param.Add(new ParametriSql("MAT_DESC", this.Desc));
            param.Add(new ParametriSql("MAT_DESC2", this.Desc2));
            param.Add(new ParametriSql("MAT_DESCS", this.DescShort));
            param.Add(new ParametriSql("MAT_DECORE", this.Decore));
            param.Add(new ParametriSql("MAT_W_UN", this.WorkUnit));
            param.Add(new ParametriSql("MAT_O_UN", this.OrderUnit));
            param.Add(new ParametriSql("MAT_THICK", this.Thk));
            param.Add(new ParametriSql("MAT_ART1", this.Art1));
            param.Add(new ParametriSql("MAT_ART2", this.Art2));
            param.Add(new ParametriSql("MAT_ART3", this.Art3));
            param.Add(new ParametriSql("MAT_COL", this.Col.ToArgb()));
            param.Add(new ParametriSql("MAT_COL2", this.Col2.ToArgb()));
            param.Add(new ParametriSql("MAT_LAYER", this.Layer));
            param.Add(new ParametriSql("MAT_GROUP", this.Group));
            param.Add(new ParametriSql("MAT_BM_L", this.OverDimBaseL));
            param.Add(new ParametriSql("MAT_BM_W", this.OverDimBaseW));
            param.Add(new ParametriSql("MAT_BM_T", this.OverDimBaseT));
            param.Add(new ParametriSql("MAT_ED_L", this.OverDimEdgeL));
            param.Add(new ParametriSql("MAT_ED_W", this.OverDimEdgeW));
            param.Add(new ParametriSql("MAT_ED_T", this.OverDimEdgeT));
            param.Add(new ParametriSql("MAT_ED_M", this.OverDimEdgeM));
            param.Add(new ParametriSql("MAT_F_LEN", this.FormatLen));
            param.Add(new ParametriSql("MAT_F_WID", this.FormatWid));
            param.Add(new ParametriSql("MAT_F_THK", this.FormatThk));
            param.Add(new ParametriSql("MAT_ROT", this.Rotation));
            param.Add(new ParametriSql("MAT_REST", this.Rest));
            // Factor is written as held. On an object built with an order key, LoadMatOrderData
            // may have multiplied it by MS_FACT or raised it from 0 to 1.
            param.Add(new ParametriSql("MAT_FACT", this.Factor));
            param.Add(new ParametriSql("MAT_WEIGHT", this.Weight));
            param.Add(new ParametriSql("MAT_W_PRICE", this.PriceWork));
            param.Add(new ParametriSql("MAT_DRILL", this.MatDrill));

            param.Add(new ParametriSql("MAT_CUSTOM01", this.Custom01));
            param.Add(new ParametriSql("MAT_CUSTOM02", this.Custom02));
            param.Add(new ParametriSql("MAT_CUSTOM03", this.Custom03));
            param.Add(new ParametriSql("MAT_CUSTOM04", this.Custom04));
            param.Add(new ParametriSql("MAT_CUSTOM05", this.Custom05));
            param.Add(new ParametriSql("MAT_CUSTOM06", this.Custom06));
            param.Add(new ParametriSql("MAT_CUSTOM07", this.Custom07));
            param.Add(new ParametriSql("MAT_CUSTOM08", this.Custom08));
            param.Add(new ParametriSql("MAT_CUSTOM09", this.Custom09));
            param.Add(new ParametriSql("MAT_CUSTOM10", this.Custom10));

            param.Add(new ParametriSql("MAT_MAC", this.Macro));
            param.Add(new ParametriSql("MAT_ROUTER_DATA", this.RouterData));

            // An empty or null Memo is written as a null blob, otherwise as UTF-8 bytes, mirroring
            // how LoadBasicData decodes it.
            byte[] blob = null;
            if (!string.IsNullOrEmpty(this.Memo))
            {
                blob = System.Text.Encoding.UTF8.GetBytes(this.Memo);
            }

            param.Add(new ParametriSql("MAT_MEMO", blob));


            SqlFunc.ExecuteCmdSql(sqlFields + sqlValues + sqlStatement, param, false);
        }
        #endregion


    }
}
