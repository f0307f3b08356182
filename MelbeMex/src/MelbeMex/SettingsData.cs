/*
 * Loads the program's key/value settings from the Firebird SETTINGS table into typed properties
 * and builds and advances document numbers stored in that same table. The constructor can first
 * insert missing setting rows, then reads every row in one pass and routes each SET_KEY to its
 * property. GetNextDocNr reads a per-type counter and formats it with the length, year and
 * separator settings of the instance held in Global.SettingsData, so that instance must be loaded
 * before numbers are built. GetNextDocNr only reads the counter; IncreaseDocNr must be called
 * afterwards to advance it. Save and the Read helpers handle single keys.
 */
using System;
using VelraLin;
using MelbeMex;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Each instance holds the values read from SETTINGS when it was built; later changes to the
    /// table are not seen until a new instance is created. A property whose key has no row keeps
    /// its type default: false, 0, null or DateTime.MinValue.
    /// </summary>
    public class SettingsData
    {
		/// <summary>
		/// Filled from the row whose SET_KEY equals the property name, except where a branch in
		/// ReadSettings uses another spelling.
		/// </summary>
		public Boolean Login { get; set; }
		public String DefSupp { get; set; }
		public Int32 MatElemArtLen { get; set; }
		public Int32 LookupMatSearch { get; set; }
		public Int32 TicoNoDec { get; set; }
		/// <summary>
		/// ReadSettings fills this from the key "TicoAdminPass", not "TiCoAdminPass". The key
		/// comparison is case-sensitive, so the row must use that exact spelling.
		/// </summary>
		public String TiCoAdminPass { get; set; }
		public String TiCoWindowsPass { get; set; }
		public Int32 TicoTolBegBe { get; set; }
		public Int32 TicoTolBegAf { get; set; }
		public Int32 TicoTolEndBe { get; set; }
		public Int32 TicoTolEndAf { get; set; }
		public Int32 TicoMaxOTBef { get; set; }
		public String TicoUnPayBreak { get; set; }
		/// <summary>
		/// Parsed with Convert.ToDateTime under the current culture. A value that cannot be parsed
		/// throws FormatException, which ends the whole read loop, so rows read after it are not
		/// loaded.
		/// </summary>
		public DateTime NightWorkBeg { get; set; }
		public DateTime NightWorkEnd { get; set; }
		public Boolean SubtrSatPauPa { get; set; }
		public String TiCoExitOper { get; set; }
		public Int32 PanelTextWidth { get; set; }
		public Boolean ShowEstimateActualTime { get; set; }
		public Boolean ShowDeliveryDate { get; set; }
		public Boolean ShowOrderNr { get; set; }
		public Boolean ShowOrderCustomer { get; set; }
		public Boolean ShowCustomerName { get; set; }
        public String EasyWorkerLogon { get; set; }
        public Boolean TiCoUseActArt { get; set; }

		/// <summary>
		/// Order settings. OrdNrLen, OrdYearLen, OrdNrConj and OrdYearNrYear format the numbers of
		/// every document type that is not a material type (see GetNextDocNr).
		/// </summary>
		public String OrdPosPrefix { get; set; }
        public Int32 OrdPosLength { get; set; }
		public String OrdDefCurr { get; set; }
		public String OrdPosDefUnit { get; set; }
		/// <summary>
		/// Parsed with StrToFloatCC, as are WorkValue and the cutting margins below; most other
		/// decimal settings use SafeStrToFloat with a fallback of 0.
		/// </summary>
		public Double OrdPosDefVat { get; set; }
        public Int32 OrdDefValid { get; set; }
        public Int32 OrdDefWarranty { get; set; }
		public Double WorkValue { get; set; }
		public Boolean OrdAdvInvoiceNrSep { get; set; }
        /// <summary>
        /// Minimum digit count for the counter part of a document number: it is zero-padded to this
        /// width but never cut. A value of 4 turns 7 into "0007", while 12345 stays "12345".
        /// </summary>
        public Int32 OrdNrLen { get; set; }
		/// <summary>
		/// Year part of a document number: 0 drops the year and the separator, 1 to 4 keep that
		/// many trailing digits of the four-digit year, and any other value leaves the year empty
		/// but keeps the separator.
		/// </summary>
		public Int32 OrdYearLen { get; set; }
		public String OrdNrConj { get; set; }
		/// <summary>
		/// True puts the year before the counter (year, separator, counter); false puts the counter
		/// first.
		/// </summary>
		public Boolean OrdYearNrYear { get; set; }
		public Boolean OrdDescOrder { get; set; }
		public Boolean OrdSortElem { get; set; }
		public Boolean OrdInvoiceMode { get; set; }

		/// <summary>
		/// Decimal settings in this group mostly go through SafeStrToFloat with a fallback of 0;
		/// BlockMinWid goes through StrToFloat instead.
		/// </summary>
		public Double MinEdge { get; set; }
		public Double DefOvermeasure { get; set; }
		public Double DefOvermeasureSandwich { get; set; }
		public Double DefOvermeasureProdLine { get; set; }
		public Double DefOvermeasureMiter { get; set; }
		public Double DefOvermeasureCnc { get; set; }
        public Double CalibrationThk { get; set; }
		public Boolean UseMitterEdgeOverDim { get; set; }
		public Boolean EMoverDimBA { get; set; }
        public Boolean EMoverDimProdLine { get; set; }
		public Boolean AllwaysSameQty { get; set; }
		public Double EdgeMachineWidthOverdim { get; set; }

		public Boolean AutoGenEdgeStrips { get; set; }
		/// <summary>
		/// AddNewSettingsKeys can insert this row with the value '0' when it is missing, so it is
		/// present whenever the constructor runs with addNewKeys set.
		/// </summary>
		public Boolean AllwaysSaveChanges { get; set; }

		public Double BlockMinWid { get; set; }
		public Double BlockCutWid { get; set; }
		public Double FormatingCncMinLen { get; set; }
		public Double FormatingCncMinWid { get; set; }

		public Double MinBrutoDim { get; set; }

		/// <summary>
		/// Number format for MatOrder documents; it is used in GetNextDocNr in the same way as the
		/// Ord* format settings.
		/// </summary>
		public Int32 MatOrderNrLen { get; set; }
        public Int32 MatOrderYearLen { get; set; }
        public String MatOrderConj { get; set; }
        public Boolean MatOrderYearNrYear { get; set; }
        public Boolean MatOrderDescOrder { get; set; }
        public Boolean MatOrderSuppKey { get; set; }


		/// <summary>
		/// The MatComm format settings apply to ZacetnoStanje, Prevzemnica, Razknjizba and
		/// PripravaRazknjizbe in GetNextDocNr.
		/// </summary>
		public Int32 MatCommNrLen { get; set; }

		public Int32 MatCommYearLen { get; set; }

		public String MatCommConj { get; set; }

		public Boolean MatCommYearNrYear { get; set; }

		public Boolean MatCommDescOrder { get; set; }

        public Boolean MatCommPrevzemnicaAddCost { get; set; }

        public Int32 MatCommCalcYear { get; set; }

		/// <summary>
		/// Saw and edge margin values, read with StrToFloatCC.
		/// </summary>
		public Double SawThickness { get; set; }
		public Double CuttingLeft { get; set; }
		public Double CuttingRight { get; set; }
		public Double CuttingBottom { get; set; }
		public Double CuttingTop { get; set; }
		public Int32 LayoutPartRefElemNr { get; set; }

		public Boolean LayoutPartDimElem { get; set; }
		public Boolean LabelForEachPart { get; set; }

		public String MopExportPath { get; set; }
		public String FrxEtikete { get; set; }
		public Int32 ElemDescLen { get; set; }
		public Double DriveHoleDia { get; set; }
		public Double DriveHoleDep { get; set; }
		public Boolean FormatAfterEdges { get; set; }
		public Double FormatAfterEdgesOvermeasure { get; set; }

		/// <summary>
		/// Text values stored as read, with no conversion.
		/// </summary>
		public String DefCorpuses { get; set; }
		public String DefInsides { get; set; }
		public String DefFronts { get; set; }
		public String DefDrawers { get; set; }
		public String DefPlates { get; set; }
		public String DefBases { get; set; }
		public String DefDoubling { get; set; }
		public String DefCutting { get; set; }


		/// <summary>
		/// The numeric values are not contiguous: 2 and 4 are unused. Any stored or compared values
		/// must keep these exact numbers.
		/// </summary>
		/// <summary>
		/// State of a material document (MD_STATUS) that stock counts: confirmed, and debited
		/// (booked with its invoice).
		/// </summary>
		public enum MatDocStat
		{
			Potrjen_dokument = 1,
			Razknjizen_dokument = 2
		}

		/// <summary>
		/// Value 4 is not defined. Premestitev and PripravaRazknjizbe have no counter key in
		/// GetNextDocNr or IncreaseDocNr, so GetNextDocNr returns an empty string for them and
		/// IncreaseDocNr does nothing.
		/// </summary>
		public enum DocNumberTypes
		{
			ZacetnoStanje = 0,
			Prevzemnica = 1,
			Premestitev = 2,
			Razknjizba = 3,
			PripravaRazknjizbe = 5,
			Invoice = 6,
            AdvInvoice = 7,
			Delivery = 8,
			ConfirmationOrder = 9,
			Offer = 10,
            Order = 11,
            MatOrder = 12
		}

		/// <summary>
		/// Static, so it is shared by all instances. It can only be set from inside the assembly,
		/// and ReadSettings never fills it.
		/// </summary>
		public static object FtpAddress
		{
			get;
			internal set;
		}

        /// <summary>
        /// Missing keys are inserted before the read, so a row added here is loaded in the same
        /// pass. Errors while reading are shown to the user rather than thrown, so the object can
        /// come back only partly filled.
        /// </summary>
        public SettingsData(Boolean addNewKeys = false)
        {
            if(addNewKeys)
            {
                AddNewSettingsKeys();
            }     
			ReadSettings();
        }

		/// <summary>
		/// Opens its own connection, reads all SETTINGS rows and assigns each known key to its
		/// property. Unknown keys are skipped, and if a key appears more than once, the last row
		/// read wins.
		/// </summary>
		private void ReadSettings()
        {

            try
            {
                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();
                    using (FbCommand cmd = new FbCommand(@"SELECT * FROM SETTINGS", cn))
                    {
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Each row matches at most one branch. The comparison is an exact,
                                // case-sensitive string match on SET_KEY, and SET_VAL is converted
                                // according to the property's type.
                                if (dr["SET_KEY"].ToString() == "Login")
                                    Login = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "DefSupp")
                                    DefSupp = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "MatElemArtLen")
                                    MatElemArtLen = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "LookupMatSearch")
                                    LookupMatSearch = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "TicoNoDec")
                                    TicoNoDec = MtConvert.StrToIntDef(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "TicoAdminPass")
                                    TiCoAdminPass = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "TiCoWindowsPass")
                                    TiCoWindowsPass = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "TicoTolBegBe")
                                    TicoTolBegBe = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "TicoTolBegAf")
                                    TicoTolBegAf = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "TicoTolEndBe")
                                    TicoTolEndBe = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "TicoTolEndAf")
                                    TicoTolEndAf = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "TicoMaxOTBef")
                                    TicoMaxOTBef = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "TicoUnPayBreak")
                                    TicoUnPayBreak = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "NightWorkBeg")
                                    NightWorkBeg = Convert.ToDateTime(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "NightWorkEnd")
                                    NightWorkEnd = Convert.ToDateTime(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "SubtrSatPauPa")
                                    SubtrSatPauPa = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "TiCoExitOper")
                                    TiCoExitOper = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "PanelTextWidth")
                                    PanelTextWidth = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "ShowEstimateActualTime")
                                    ShowEstimateActualTime = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "ShowDeliveryDate")
                                    ShowDeliveryDate = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "ShowOrderNr")
                                    ShowOrderNr = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "ShowOrderCustomer")
                                    ShowOrderCustomer = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "ShowCustomerName")
                                    ShowCustomerName = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "EasyWorkerLogon")
                                    EasyWorkerLogon = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "TiCoUseActArt")
                                    TiCoUseActArt = MtConvert.StrToBool(dr["SET_VAL"].ToString());

                                else if (dr["SET_KEY"].ToString() == "OrdPosPrefix")
                                    OrdPosPrefix = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "OrdPosLength")
                                    OrdPosLength = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdDefCurr")
                                    OrdDefCurr = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "OrdPosDefUnit")
                                    OrdPosDefUnit = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "OrdPosDefVat")
                                    OrdPosDefVat = MtConvert.StrToFloatCC(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdDefValid")
                                    OrdDefValid = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdDefWarranty")
                                    OrdDefWarranty = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "WorkValue")
                                    WorkValue = MtConvert.StrToFloatCC(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdAdvInvoiceNrSep")
                                    OrdAdvInvoiceNrSep = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdNrLen")
                                    OrdNrLen = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdYearLen")
                                    OrdYearLen = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdNrConj")
                                    OrdNrConj = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "OrdYearNrYear")
                                    OrdYearNrYear = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdDescOrder")
                                    OrdDescOrder = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdSortElem")
                                    OrdSortElem = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "OrdInvoiceMode")
                                    OrdInvoiceMode = MtConvert.StrToBool(dr["SET_VAL"].ToString());

                                else if (dr["SET_KEY"].ToString() == "MinEdge")
                                    MinEdge = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "DefOvermeasure")
                                    DefOvermeasure = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "DefOvermeasureSandwich")
                                    DefOvermeasureSandwich = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "DefOvermeasureProdLine")
                                    DefOvermeasureProdLine = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "DefOvermeasureMiter")
                                    DefOvermeasureMiter = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "DefOvermeasureCnc")
                                    DefOvermeasureCnc = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
								else if (dr["SET_KEY"].ToString() == "CalibrationThk")
									CalibrationThk = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
								else if (dr["SET_KEY"].ToString() == "EMoverDimBA")
									EMoverDimBA = MtConvert.StrToBool(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "EMoverDimProdLine")
									EMoverDimProdLine = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "UseMitterEdgeOverDim")
                                    UseMitterEdgeOverDim = MtConvert.StrToBool(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "AllwaysSameQty")
									AllwaysSameQty = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "EdgeMachineWidthOverdim")
                                    EdgeMachineWidthOverdim = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "AutoGenEdgeStrips")
                                    AutoGenEdgeStrips = MtConvert.StrToBool(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "AllwaysSaveChanges")
									AllwaysSaveChanges = MtConvert.StrToBool(dr["SET_VAL"].ToString());

								else if (dr["SET_KEY"].ToString() == "BlockMinWid")
									BlockMinWid = MtConvert.StrToFloat(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "BlockCutWid")
                                    BlockCutWid = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "FormatingCncMinLen")
                                    FormatingCncMinLen = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "FormatingCncMinWid")
                                    FormatingCncMinWid = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
                                else if (dr["SET_KEY"].ToString() == "MinBrutoDim")
                                    MinBrutoDim = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);

                                else if (dr["SET_KEY"].ToString() == "MatOrderNrLen")
                                    MatOrderNrLen = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "MatOrderYearLen")
                                    MatOrderYearLen = MtConvert.StrToInt(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "MatOrderConj")
                                    MatOrderConj = dr["SET_VAL"].ToString();
                                else if (dr["SET_KEY"].ToString() == "MatOrderYearNrYear")
                                    MatOrderYearNrYear = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "MatOrderDescOrder")
                                    MatOrderDescOrder = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "MatOrderSuppKey")
                                    MatOrderSuppKey = MtConvert.StrToBool(dr["SET_VAL"].ToString());


                                else if (dr["SET_KEY"].ToString() == "MatCommNrLen")
                                    MatCommNrLen = MtConvert.StrToInt(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "MatCommYearLen")
									MatCommYearLen = MtConvert.StrToInt(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "MatCommConj")
									MatCommConj = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "MatCommYearNrYear")
									MatCommYearNrYear = MtConvert.StrToBool(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "MatCommDescOrder")
									MatCommDescOrder = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "MatCommPrevzemnicaAddCost")
                                    MatCommPrevzemnicaAddCost = MtConvert.StrToBool(dr["SET_VAL"].ToString());
                                else if (dr["SET_KEY"].ToString() == "MatCommCalcYear")
                                    MatCommCalcYear = MtConvert.StrToInt(dr["SET_VAL"].ToString());

								else if (dr["SET_KEY"].ToString() == "SawThickness")
									SawThickness = MtConvert.StrToFloatCC(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "CuttingLeft")
									CuttingLeft = MtConvert.StrToFloatCC(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "CuttingRight")
									CuttingRight = MtConvert.StrToFloatCC(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "CuttingBottom")
									CuttingBottom = MtConvert.StrToFloatCC(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "CuttingTop")
									CuttingTop = MtConvert.StrToFloatCC(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "LayoutPartRefElemNr")
									LayoutPartRefElemNr = MtConvert.StrToInt(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "LayoutPartDimElem")
									LayoutPartDimElem = MtConvert.StrToBool(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "LabelForEachPart")
									LabelForEachPart = MtConvert.StrToBool(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "MopExportPath")
									MopExportPath = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "FrxEtikete")
									FrxEtikete = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "ElemDescLen")
									ElemDescLen = MtConvert.StrToInt(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "DriveHoleDia")
									DriveHoleDia = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
								else if (dr["SET_KEY"].ToString() == "DriveHoleDep")
									DriveHoleDep = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
								else if (dr["SET_KEY"].ToString() == "FormatAfterEdges")
									FormatAfterEdges = MtConvert.StrToBool(dr["SET_VAL"].ToString());
								else if (dr["SET_KEY"].ToString() == "FormatAfterEdgesOvermeasure")
									FormatAfterEdgesOvermeasure = MtConvert.SafeStrToFloat(dr["SET_VAL"].ToString(), 0);
								else if (dr["SET_KEY"].ToString() == "DefCorpuses")
									DefCorpuses = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "DefInsides")
									DefInsides = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "DefFronts")
									DefFronts = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "DefDrawers")
									DefDrawers = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "DefPlates")
									DefPlates = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "DefBases")
									DefBases = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "DefDoubling")
									DefDoubling = dr["SET_VAL"].ToString();
								else if (dr["SET_KEY"].ToString() == "DefCutting")
									DefCutting = dr["SET_VAL"].ToString();
							
							}
                            dr.Close();
                        }
                    }
                    cn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException is caught. Properties assigned before the failing row keep
                // their values, and all later rows are left unread.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Adds setting rows that may be missing from an existing database. Each key is checked
        /// with SETTINGS.Exists first, so calling this again does not add a second row.
        /// </summary>
        public void AddNewSettingsKeys()
        {
            String setKey = "AllwaysSaveChanges";
            if (!SETTINGS.Exists(setKey))
            {
                AddSettingAllwaysSaveChanges(setKey);
            }

        }
        /// <summary>
        /// Inserts the AllwaysSaveChanges row in section 'Elements' with the value '0' and a
        /// description in the current program language.
        /// </summary>
        public void AddSettingAllwaysSaveChanges(String setKey)
        {
            String setDesc = String.Empty;

            // For a language other than these four, setDesc stays empty and the row is inserted
            // with an empty description.
            if (Global.Params.Language == Languages.Slovenski)
            {
                setDesc = "Vedno shrani spremembe";
            }
            else if (Global.Params.Language == Languages.Hrvatski)
            {
                setDesc = "Uvjek spremi promjene";
            }
            else if (Global.Params.Language == Languages.Deutsch)
            {
                setDesc = "Änderungen immer speichern";
            }
            else if (Global.Params.Language == Languages.English)
            {
                setDesc = setDesc = "Allways save changes";
            }

            MetadataHelper.Clear();
            // Key and description pass through Quoted() and are joined into the statement text; no
            // command parameters are used here.
            MetadataHelper.Add("INSERT INTO SETTINGS(SET_KEY, SET_SECTION, SET_DESC,SET_VAL) VALUES(" + setKey.Quoted() + ", 'Elements', " + setDesc.Quoted() + ", '0')");
            // The statement runs through MetadataHelper's Clear, Add and Execute sequence, not
            // through an FbCommand as the other methods use.
            MetadataHelper.Execute();
        }

		/// <summary>
		/// Builds the next number for a document type without consuming it; the caller must call
		/// IncreaseDocNr once the number is used. Example: counter 7, nrLen 4, yearLen 2, conj "/"
		/// and yearNrYear true give the two-digit year, then "/", then "0007".
		/// </summary>
		public static String GetNextDocNr(DocNumberTypes type)
		{
			// Stays 0 for types with no case here (Premestitev, PripravaRazknjizbe) and when
			// ReadInt finds no row for the key.
			Int32 nextNr = 0;
			switch (type)
			{
				case DocNumberTypes.ZacetnoStanje:
					nextNr = ReadInt("MatCommZacetnoStanjeNextNr");
					break;
				case DocNumberTypes.Prevzemnica:
					nextNr = ReadInt("MatCommPrevzemnicaNextNr");
					break;
				case DocNumberTypes.Razknjizba:
					nextNr = ReadInt("MatCommRazknjizbaNextNr");
					break;
				case DocNumberTypes.Invoice:
                    nextNr = ReadInt("OrdInvoiceNextNr");
					break;
				case DocNumberTypes.Delivery:
                    nextNr = ReadInt("OrdDeliveryNextNr");
					break;
				case DocNumberTypes.ConfirmationOrder:
                    nextNr = ReadInt("OrdConfNextNr");
					break;
				case DocNumberTypes.Order:
                    nextNr = ReadInt("OrdNextOrderNr");
					break;
				case DocNumberTypes.Offer:
                    nextNr = ReadInt("OrdNextOfferNr");
					break;
                case DocNumberTypes.AdvInvoice:
                    nextNr = ReadInt("OrdAdvInvoiceNextNr");
                    break;
				case DocNumberTypes.MatOrder:
					nextNr = ReadInt("MatOrderNextNr");
					break;
			}

			// A counter of 0 means no number can be built, so callers receive an empty string
			// instead of a formatted value.
			if (nextNr == 0)
				return String.Empty;

			String year = String.Empty;
			String nrSt = String.Empty;
			String docNr = String.Empty;
			String conj = String.Empty;

			Int32 nrLen;
			Int32 yearLen;
			Boolean yearNrYear;
			// Picks the format settings by document family. They come from Global.SettingsData,
			// not from any instance the caller holds.
			switch (type)
			{
				case DocNumberTypes.ZacetnoStanje:
				case DocNumberTypes.Prevzemnica:
				case DocNumberTypes.Razknjizba:
				case DocNumberTypes.PripravaRazknjizbe:
					conj = Global.SettingsData.MatCommConj;
					nrLen = Global.SettingsData.MatCommNrLen;
					yearLen = Global.SettingsData.MatCommYearLen;
					yearNrYear = Global.SettingsData.MatCommYearNrYear;
					break;
				case DocNumberTypes.MatOrder:
					conj = Global.SettingsData.MatOrderConj;
					nrLen = Global.SettingsData.MatOrderNrLen;
					yearLen = Global.SettingsData.MatOrderYearLen;
					yearNrYear = Global.SettingsData.MatOrderYearNrYear;
					break;
				// Invoice, AdvInvoice, Delivery, ConfirmationOrder, Order and Offer all share the
				// Ord* format settings.
				default:
					conj = Global.SettingsData.OrdNrConj;
					nrLen = Global.SettingsData.OrdNrLen;
					yearLen = Global.SettingsData.OrdYearLen;
					yearNrYear = Global.SettingsData.OrdYearNrYear;
					break;
			}

            // When Global.Obdevan is set, offer numbers always use three digits, overriding
            // OrdNrLen for this type only.
            if (Global.Obdevan && type == DocNumberTypes.Offer)
            {
                nrLen = 3;
            }
            // The "D" format with nrLen pads with leading zeros up to nrLen digits; a counter with
            // more digits is printed in full.
            nrSt = nextNr.ToString("D" + nrLen.ToString());

			// Clearing conj along with the year keeps a bare counter with no leading or trailing
			// separator. For yearLen 1 the code takes the last character of "yyyy", and for 3 the
			// last three.
			if (yearLen == 0)
			{
				year = String.Empty;
                conj = String.Empty;
			}
				
			else if (yearLen == 1)
				year = DateTime.Now.ToString("yyyy").Substring(3, 1);
			else if (yearLen == 2)
				year = DateTime.Now.ToString("yy");
			else if (yearLen == 3)
				year = DateTime.Now.ToString("yyyy").Substring(1, 3);
			else if (yearLen == 4)
				year = DateTime.Now.ToString("yyyy");

			// The separator always sits between the year and the counter, whichever comes first.
			if (yearNrYear)
				docNr = year + conj + nrSt;
			else
				docNr = nrSt + conj + year;

			// Upper-cases the whole string, which only changes letters in the separator.
			return docNr.ToUpper();
		}

        /// <summary>
        /// Advances the stored counter by one for the given type. Types with no counter key
        /// (Premestitev, PripravaRazknjizbe) return without touching the database.
        /// </summary>
        public static void IncreaseDocNr(DocNumberTypes type)
        {
            String setKey = String.Empty;
            switch (type)
            {
                case DocNumberTypes.ZacetnoStanje:
                    setKey = "MatCommZacetnoStanjeNextNr";
                    break;
                case DocNumberTypes.Prevzemnica:
                    setKey = "MatCommPrevzemnicaNextNr";
                    break;
                case DocNumberTypes.Razknjizba:
                    setKey = "MatCommRazknjizbaNextNr";
                    break;
                case DocNumberTypes.Invoice:
                    setKey = "OrdInvoiceNextNr";
                    break;
                case DocNumberTypes.AdvInvoice:
                    setKey = "OrdAdvInvoiceNextNr";
                    break;
                case DocNumberTypes.Delivery:
                    setKey = "OrdDeliveryNextNr";
                    break;
                case DocNumberTypes.ConfirmationOrder:
                    setKey = "OrdConfNextNr";
                    break;
                case DocNumberTypes.Order:
                    setKey = "OrdNextOrderNr";
                    break;
                case DocNumberTypes.Offer:
                    setKey = "OrdNextOfferNr";
                    break;

                case DocNumberTypes.MatOrder:
                    setKey = "MatOrderNextNr";
                    break;

                default:
                    return;
            }

            String sql = @"UPDATE SETTINGS SET ";
			// The increment happens inside the UPDATE itself, casting the text SET_VAL to integer,
			// so no separate read is needed. A missing key row means no row is updated.
			sql += " SET_VAL = cast(SET_VAL as integer) + 1";
            sql += " WHERE SET_KEY = " + setKey.Quoted();

            // The key goes through Quoted() into the statement text, unlike ReadInt and Save,
            // which pass the key as a command parameter.
            SqlFunc.ExecuteCmdSql(sql);

        }

        /// <summary>
        /// Reads one key as a double with StrToFloat and returns 0 when no row has that key.
        /// </summary>
        private static Double ReadFloat(String key)
        {
            using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
            {
                cn.Open();
                using (FbCommand cmd = new FbCommand(@"SELECT * FROM SETTINGS WHERE SET_KEY = @key", cn))
                {
                    cmd.Parameters.AddWithValue("@key", key);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first matching row is used, and the return leaves through the
                        // using blocks, which dispose the reader and the connection.
                        if (dr.Read())
                        {
                            return MtConvert.StrToFloat(dr["SET_VAL"].ToString());

                        }
                        dr.Close();
                    }
                }
                cn.Dispose();
            }
            return 0;
        }
        /// <summary>
        /// Reads one key as raw text and returns "" when no row has that key, so a missing key
        /// cannot be told apart from an empty value.
        /// </summary>
        private static String ReadString(String key)
        {
            using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
            {
                cn.Open();
                using (FbCommand cmd = new FbCommand(@"SELECT * FROM SETTINGS WHERE SET_KEY = @key", cn))
                {
                    cmd.Parameters.AddWithValue("@key", key);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return dr["SET_VAL"].ToString();

                        }
                        dr.Close();
                    }
                }
                cn.Dispose();
            }
            return "";
        }
        /// <summary>
        /// Reads one key with StrToBool and returns false when no row has that key.
        /// </summary>
        private static Boolean ReadBool(String key)
        {
            using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
            {
                cn.Open();
                using (FbCommand cmd = new FbCommand(@"SELECT * FROM SETTINGS WHERE SET_KEY = @key", cn))
                {
                    cmd.Parameters.AddWithValue("@key", key);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return MtConvert.StrToBool(dr["SET_VAL"].ToString());

                        }
                        dr.Close();
                    }
                }
                cn.Dispose();
            }
            return false;
        }
        /// <summary>
        /// Reads one key with StrToInt and returns 0 when no row has that key. GetNextDocNr treats
        /// that 0 as "no number".
        /// </summary>
        private static Int32 ReadInt(String key)
        {
            using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
            {
                cn.Open();
                using (FbCommand cmd = new FbCommand(@"SELECT * FROM SETTINGS WHERE SET_KEY = @key", cn))
                {
                    cmd.Parameters.AddWithValue("@key", key);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return MtConvert.StrToInt(dr["SET_VAL"].ToString());

                        }
                        dr.Close();
                    }
                }
                cn.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Overwrites the value of an existing key only. When no row has that key, the UPDATE
        /// changes nothing and no row is added. Database errors are shown in a message box rather
        /// than thrown, so callers get no sign of failure.
        /// </summary>
        internal static void Save(String key, String val)
        {
            try
            {
                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();
                    using (FbCommand cmd = new FbCommand(@" UPDATE SETTINGS SET SET_VAL = @val WHERE SET_KEY = @key", cn))
                    {
                        // Both values are passed as command parameters, so the key and value text
                        // never becomes part of the SQL string.
                        cmd.Parameters.AddWithValue("@val", val);
                        cmd.Parameters.AddWithValue("@key", key);
                        cmd.ExecuteNonQuery();
                    }
                    cn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
