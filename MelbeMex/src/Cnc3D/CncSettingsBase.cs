/*
 * Serves as the base of every CNC machine profile. It holds the common values shown in the
 * property grid and stored in Cnc3D.xml, the values for new profiles, and helpers that pick
 * routers from the profile's tables. Each concrete profile needs an XmlInclude on this class, or
 * XmlSerializer cannot write or read it as an item of the list. The constructor only makes tables
 * and colours non-null; SetDefaultSettings and a subclass's AddDefaultTools fill in a new profile,
 * while a profile read from the file takes its values from there. RenameProperties runs before
 * reading so renamed elements keep their values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using AdvProperyGridControl;
using ElvoRix;
using MelbeMex;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// Settings shared by every CNC machine profile. A profile is one entry of CncSettingsList
    /// (Cnc3D.xml, written by XmlSerializer with the profile's class as xsi:type); the subclass
    /// decides which writer MtcList uses and adds the machine's own values.
    /// </summary>
    [XmlInclude(typeof(CncSettingsAspan))]
    [XmlInclude(typeof(CncSettingsBiesseBpp))]
    [XmlInclude(typeof(CncSettingsBiesseBpp120))]
    [XmlInclude(typeof(CncSettingsBiesseCix))]
    [XmlInclude(typeof(CncSettingsFileMtc))]
    [XmlInclude(typeof(CncSettingsGannoMatIndex))]
    [XmlInclude(typeof(CncSettingsGannoMatProtec))]
    [XmlInclude(typeof(CncSettingsHops))]
    [XmlInclude(typeof(CncSettingsHyperCut))]
    [XmlInclude(typeof(CncSettingsImaWop))]
    [XmlInclude(typeof(CncSettingsImaWop6))]
    [XmlInclude(typeof(CncSettingsKDTdrill))]
    [XmlInclude(typeof(CncSettingsMach3))]
    [XmlInclude(typeof(CncSettingsMaestro))]
    [XmlInclude(typeof(CncSettingsMasterWork))]
    [XmlInclude(typeof(CncSettingsMasterWorkDxf))]
    [XmlInclude(typeof(CncSettingsMasterwood))]
    [XmlInclude(typeof(CncSettingsOmalVelox))]
    [XmlInclude(typeof(CncSettingsPegasus))]
    [XmlInclude(typeof(CncSettingsRover410))]
    [XmlInclude(typeof(CncSettingsRoverXnc))]
    [XmlInclude(typeof(CncSettingsTpaAlbatros1))]
    [XmlInclude(typeof(CncSettingsTpaAlbatrosKDT))]
    [XmlInclude(typeof(CncSettingsTpaEvolution))]
    [XmlInclude(typeof(CncSettingsTpaGenesis))]
    [XmlInclude(typeof(CncSettingsTpaLannevex))]
    [XmlInclude(typeof(CncSettingsTpaOmal))]
    [XmlInclude(typeof(CncSettingsTpaVitap))]
    [XmlInclude(typeof(CncSettingsTpaWoodflash))]
    [XmlInclude(typeof(CncSettingsTwinCam))]
    [XmlInclude(typeof(CncSettingsWoodWop))]
    [XmlInclude(typeof(CncSettingsWoodWop25))]
    [XmlInclude(typeof(CncSettingsXilog))]
    public abstract class CncSettingsBase
    {
        /// <summary>
        /// Property names of older versions and the names that replaced them. RenameProperties
        /// rewrites the elements of Cnc3D.xml by this table before the file is read.
        /// </summary>
        internal static readonly Dictionary<string, string> RenamedProperties = new Dictionary<string, string>();

        /// <summary>
        /// Lists and colours are never null, so a profile read from an older file without them
        /// still works; values of a new profile come from SetDefaultSettings.
        /// </summary>
        public CncSettingsBase()
        {
            // Every table starts empty, so code such as GetRouter can read Count or search a table
            // without null checks, even when the file has no element for it.
            Routers = new RouterTable();
            Saws = new SawTable();
            Drills = new DrillTable();
            FormattingRouterThk = new RouterThkTable();
            SubPrograms = new SubProgramTable();
            Settings = new FieldSettingTable();
            HorDiameters = new DiameterList();
            VerDiameters = new DiameterList();
            DiaVerCorr = new CorrectionTable();
            DepVerCorr = new CorrectionTable();
            DiaHorCorr = new CorrectionTable();
            DepHorCorr = new CorrectionTable();
            NutTypes = new NutWidthTable();
            FalzTypes = new FalzWidthTable();
            // These colours apply to new and read profiles alike; a colour element in the file
            // replaces the value set here.
            ColRect = new Colour(Color.Blue);
            ColKon = new Colour(Color.Red);
            ColStart = new Colour(Color.Green);
            ColVerHole = new Colour(Color.Magenta);
            ColHorHole = new Colour(Color.Cyan);
            ColHorHole8 = new Colour(Color.DarkCyan);
            ColNut = new Colour(Color.Orange);
            ColCut = new Colour(Color.Brown);
            ColHoleT = new Colour(Color.DarkMagenta);
        }

        #region Common
        /// <summary>
        /// Each attribute passes the property name as the key to CategoryEx, DisplayNameEx and
        /// DescriptionEx. The grid groups by CategoryEx, not by the #region a property sits in.
        /// Description is appended to the type name by ToString and is empty in a new profile.
        /// </summary>
        [CategoryEx("Common"), DisplayNameEx("Description"), DescriptionEx("Description")]
        public string Description { get; set; }

        /// <summary>
        /// A new profile gets "C:\Cnc\".
        /// </summary>
        [CategoryEx("Common"), DisplayNameEx("Path"), DescriptionEx("Path")]
        public string Path { get; set; }

        [CategoryEx("Common"), DisplayNameEx("Postfix"), DescriptionEx("Postfix")]
        public string Postfix { get; set; }

        /// <summary>
        /// Bool switches start false. SetDefaultSettings turns on only AutoFormatting, AutoCutting
        /// and AutoNutFalz.
        /// </summary>
        [CategoryEx("Common"), DisplayNameEx("ConvertSpecialChars"), DescriptionEx("ConvertSpecialChars"), UseCheckBox]
        public bool ConvertSpecialChars { get; set; }

        [CategoryEx("Common"), DisplayNameEx("RemoveSpaces"), DescriptionEx("RemoveSpaces"), UseCheckBox]
        public bool RemoveSpaces { get; set; }

        [CategoryEx("Common"), DisplayNameEx("CleanEinfoFileNames"), DescriptionEx("CleanEinfoFileNames"), UseCheckBox]
        public bool CleanEinfoFileNames { get; set; }

        /// <summary>
        /// A new profile uses SubFolderTypes.None.
        /// </summary>
        [CategoryEx("Common"), DisplayNameEx("SaveToSubFolderType"), DescriptionEx("SaveToSubFolderType")]
        public SubFolderTypes SaveToSubFolderType { get; set; }

        [CategoryEx("Common"), DisplayNameEx("AddSubFolderForMaterial"), DescriptionEx("AddSubFolderForMaterial"), UseCheckBox]
        public bool AddSubFolderForMaterial { get; set; }

        /// <summary>
        /// String settings that SetDefaultSettings does not assign, such as CncListInfo and the two
        /// CombiControler values, stay null in a new profile.
        /// </summary>
        [CategoryEx("Common"), DisplayNameEx("CncListInfo"), DescriptionEx("CncListInfo")]
        public string CncListInfo { get; set; }

        [CategoryEx("Common"), DisplayNameEx("CombiControler"), DescriptionEx("CombiControler")]
        public string CombiControler { get; set; }

        [CategoryEx("Common"), DisplayNameEx("CombiControlerDowels"), DescriptionEx("CombiControlerDowels")]
        public string CombiControlerDowels { get; set; }

        /// <summary>
        /// A new profile gets 3.
        /// </summary>
        [CategoryEx("Common"), DisplayNameEx("AxisNo"), DescriptionEx("AxisNo")]
        public int AxisNo { get; set; }

        [CategoryEx("Common"), DisplayNameEx("WriteComment"), DescriptionEx("WriteComment"), UseCheckBox]
        public bool WriteComment { get; set; }

        [CategoryEx("Common"), DisplayNameEx("CreateWmf"), DescriptionEx("CreateWmf"), UseCheckBox]
        public bool CreateWmf { get; set; }

        /// <summary>
        /// A new profile gets ProcessingTypes.Normal.
        /// </summary>
        [CategoryEx("Common"), DisplayNameEx("Processing"), DescriptionEx("Processing")]
        public ProcessingTypes Processing { get; set; }

        [CategoryEx("Common"), DisplayNameEx("AllowDoubleSided"), DescriptionEx("AllowDoubleSided"), UseCheckBox]
        public bool AllowDoubleSided { get; set; }

        [CategoryEx("Common"), DisplayNameEx("JoinEqualParts"), DescriptionEx("JoinEqualParts"), UseCheckBox]
        public bool JoinEqualParts { get; set; }

        [CategoryEx("Common"), DisplayNameEx("JoinMirrorParts"), DescriptionEx("JoinMirrorParts"), UseCheckBox]
        public bool JoinMirrorParts { get; set; }

        [CategoryEx("Common"), DisplayNameEx("OptimizeHoles"), DescriptionEx("OptimizeHoles"), UseCheckBox]
        public bool OptimizeHoles { get; set; }

        #endregion

        #region Names
        /// <summary>
        /// A new profile uses PrefixTypes.Fixed with an empty Prefix and "_" as Hyphen.
        /// </summary>
        [CategoryEx("Names"), DisplayNameEx("PrefixType"), DescriptionEx("PrefixType")]
        public PrefixTypes PrefixType { get; set; }

        [CategoryEx("Names"), DisplayNameEx("Prefix"), DescriptionEx("Prefix")]
        public string Prefix { get; set; }

        [CategoryEx("Names"), DisplayNameEx("Hyphen"), DescriptionEx("Hyphen")]
        public string Hyphen { get; set; }

        /// <summary>
        /// In a new profile, Name1 is Position and Name2 is ElementNr; Name3 to Name5 are
        /// NameTypes.None.
        /// </summary>
        [CategoryEx("Names"), DisplayNameEx("Name1"), DescriptionEx("Name1")]
        public NameTypes Name1 { get; set; }

        [CategoryEx("Names"), DisplayNameEx("Name2"), DescriptionEx("Name2")]
        public NameTypes Name2 { get; set; }

        [CategoryEx("Names"), DisplayNameEx("Name3"), DescriptionEx("Name3")]
        public NameTypes Name3 { get; set; }

        [CategoryEx("Names"), DisplayNameEx("Name4"), DescriptionEx("Name4")]
        public NameTypes Name4 { get; set; }

        [CategoryEx("Names"), DisplayNameEx("Name5"), DescriptionEx("Name5")]
        public NameTypes Name5 { get; set; }

        /// <summary>
        /// IdDecimalPlaces, ElemNrDecimalPlaces, ElemDescLen and SecondSideInt stay 0 in a new
        /// profile, because SetDefaultSettings does not assign them.
        /// </summary>
        [CategoryEx("Names"), DisplayNameEx("IdDecimalPlaces"), DescriptionEx("IdDecimalPlaces")]
        public int IdDecimalPlaces { get; set; }

        [CategoryEx("Names"), DisplayNameEx("ElemNrDecimalPlaces"), DescriptionEx("ElemNrDecimalPlaces")]
        public int ElemNrDecimalPlaces { get; set; }

        [CategoryEx("Names"), DisplayNameEx("ElemDescLen"), DescriptionEx("ElemDescLen")]
        public int ElemDescLen { get; set; }

        [CategoryEx("Names"), DisplayNameEx("SecondSideInt"), DescriptionEx("SecondSideInt")]
        public int SecondSideInt { get; set; }

        /// <summary>
        /// A new profile gets "_2".
        /// </summary>
        [CategoryEx("Names"), DisplayNameEx("SecondSideString"), DescriptionEx("SecondSideString")]
        public string SecondSideString { get; set; }

        #endregion

        #region Exclude
        /// <summary>
        /// Every exclusion switch is off in a new profile.
        /// </summary>
        [CategoryEx("Exclude"), DisplayNameEx("ExcludeDoors"), DescriptionEx("ExcludeDoors"), UseCheckBox]
        public bool ExcludeDoors { get; set; }

        [CategoryEx("Exclude"), DisplayNameEx("ExcludeDrawerFronts"), DescriptionEx("ExcludeDrawerFronts"), UseCheckBox]
        public bool ExcludeDrawerFronts { get; set; }

        [CategoryEx("Exclude"), DisplayNameEx("ExcludeDoublesided"), DescriptionEx("ExcludeDoublesided"), UseCheckBox]
        public bool ExcludeDoublesided { get; set; }

        [CategoryEx("Exclude"), DisplayNameEx("ExcludeCuttingEdges"), DescriptionEx("ExcludeCuttingEdges"), UseCheckBox]
        public bool ExcludeCuttingEdges { get; set; }

        #endregion

        #region Position
        /// <summary>
        /// Offsets, rotation limits and SplitRoutingLength start at 0, and the rotation switches
        /// start off.
        /// </summary>
        [CategoryEx("Position"), DisplayNameEx("OffsetX"), DescriptionEx("OffsetX")]
        public double OffsetX { get; set; }

        [CategoryEx("Position"), DisplayNameEx("OffsetY"), DescriptionEx("OffsetY")]
        public double OffsetY { get; set; }

        [CategoryEx("Position"), DisplayNameEx("OffsetZ"), DescriptionEx("OffsetZ")]
        public double OffsetZ { get; set; }

        [CategoryEx("Position"), DisplayNameEx("Rotate90"), DescriptionEx("Rotate90"), UseCheckBox]
        public bool Rotate90 { get; set; }

        [CategoryEx("Position"), DisplayNameEx("Rotate90A"), DescriptionEx("Rotate90A"), UseCheckBox]
        public bool Rotate90A { get; set; }

        [CategoryEx("Position"), DisplayNameEx("Rotate90minLen"), DescriptionEx("Rotate90minLen")]
        public double Rotate90minLen { get; set; }

        [CategoryEx("Position"), DisplayNameEx("Rotate90opposite"), DescriptionEx("Rotate90opposite"), UseCheckBox]
        public bool Rotate90opposite { get; set; }

        [CategoryEx("Position"), DisplayNameEx("Rotate180"), DescriptionEx("Rotate180"), UseCheckBox]
        public bool Rotate180 { get; set; }

        [CategoryEx("Position"), DisplayNameEx("SecondSideTurnX"), DescriptionEx("SecondSideTurnX"), UseCheckBox]
        public bool SecondSideTurnX { get; set; }

        [CategoryEx("Position"), DisplayNameEx("LimitLengthSingleField"), DescriptionEx("LimitLengthSingleField")]
        public double LimitLengthSingleField { get; set; }

        /// <summary>
        /// Field settings table; the constructor creates it empty.
        /// </summary>
        [CategoryEx("Position"), DisplayNameEx("Settings"), DescriptionEx("Settings")]
        public FieldSettingTable Settings { get; set; }

        [CategoryEx("Position"), DisplayNameEx("SplitRoutingLength"), DescriptionEx("SplitRoutingLength")]
        public double SplitRoutingLength { get; set; }

        #endregion

        #region Tools
        /// <summary>
        /// Both GetRouter overloads look tools up here by name, and the second also searches the
        /// whole table. The base AddDefaultTools adds nothing, so the table stays empty until a
        /// subclass or the file fills it.
        /// </summary>
        [CategoryEx("Tools"), DisplayNameEx("Routers"), DescriptionEx("Routers")]
        public RouterTable Routers { get; set; }

        /// <summary>
        /// The saw and drill tables also start empty.
        /// </summary>
        [CategoryEx("Tools"), DisplayNameEx("Saws"), DescriptionEx("Saws")]
        public SawTable Saws { get; set; }

        [CategoryEx("Tools"), DisplayNameEx("Drills"), DescriptionEx("Drills")]
        public DrillTable Drills { get; set; }

        /// <summary>
        /// While this table has entries, GetRouter takes the router for rectangular formatting from
        /// the piece thickness. With no entries, the tool name passed in is used.
        /// </summary>
        [CategoryEx("Tools"), DisplayNameEx("FormattingRouterThk"), DescriptionEx("FormattingRouterThk")]
        public RouterThkTable FormattingRouterThk { get; set; }

        /// <summary>
        /// Created empty by the constructor and filled only by the file or a subclass.
        /// </summary>
        [CategoryEx("Tools"), DisplayNameEx("SubPrograms"), DescriptionEx("SubPrograms")]
        public SubProgramTable SubPrograms { get; set; }

        #endregion

        #region Holes
        /// <summary>
        /// A new profile uses HoleFilters.AllHoles.
        /// </summary>
        [CategoryEx("Holes"), DisplayNameEx("HolesFilter"), DescriptionEx("HolesFilter")]
        public HoleFilters HolesFilter { get; set; }

        /// <summary>
        /// Both diameter lists start empty.
        /// </summary>
        [CategoryEx("Holes"), DisplayNameEx("HorDiameters"), DescriptionEx("HorDiameters")]
        public DiameterList HorDiameters { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("VerDiameters"), DescriptionEx("VerDiameters")]
        public DiameterList VerDiameters { get; set; }

        /// <summary>
        /// A new profile gets 20.
        /// </summary>
        [CategoryEx("Holes"), DisplayNameEx("DiaLarge"), DescriptionEx("DiaLarge")]
        public double DiaLarge { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("MinDepPenetrated"), DescriptionEx("MinDepPenetrated")]
        public double MinDepPenetrated { get; set; }

        /// <summary>
        /// IsSinker compares against this value with a tolerance of 0.001. The value 0, which a new
        /// profile has, means no countersink.
        /// </summary>
        [CategoryEx("Holes"), DisplayNameEx("SinkerDep"), DescriptionEx("SinkerDep")]
        public double SinkerDep { get; set; }

        /// <summary>
        /// The four correction tables start empty.
        /// </summary>
        [CategoryEx("Holes"), DisplayNameEx("DiaVerCorr"), DescriptionEx("DiaVerCorr")]
        public CorrectionTable DiaVerCorr { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("DepVerCorr"), DescriptionEx("DepVerCorr")]
        public CorrectionTable DepVerCorr { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("DiaHorCorr"), DescriptionEx("DiaHorCorr")]
        public CorrectionTable DiaHorCorr { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("DepHorCorr"), DescriptionEx("DepHorCorr")]
        public CorrectionTable DepHorCorr { get; set; }

        /// <summary>
        /// The horizontal and vertical hole limits, the offsets and the slot and rebate hole
        /// diameters stay 0 in a new profile.
        /// </summary>
        [CategoryEx("Holes"), DisplayNameEx("MaxHorHoleDep"), DescriptionEx("MaxHorHoleDep")]
        public double MaxHorHoleDep { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("MaxZdistHorHole"), DescriptionEx("MaxZdistHorHole")]
        public double MaxZdistHorHole { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("MaxElemDimForHorHoles"), DescriptionEx("MaxElemDimForHorHoles")]
        public double MaxElemDimForHorHoles { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("MaxVerHoleOffset"), DescriptionEx("MaxVerHoleOffset")]
        public double MaxVerHoleOffset { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("MaxTolOffsetDistance"), DescriptionEx("MaxTolOffsetDistance")]
        public double MaxTolOffsetDistance { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("TolOffset"), DescriptionEx("TolOffset")]
        public double TolOffset { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("DiaNutHole"), DescriptionEx("DiaNutHole")]
        public double DiaNutHole { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("DiaFalzHole"), DescriptionEx("DiaFalzHole")]
        public double DiaFalzHole { get; set; }

        /// <summary>
        /// Marker holes start with diameter 3 and depth 3.
        /// </summary>
        [CategoryEx("Holes"), DisplayNameEx("MarkerHoleDia"), DescriptionEx("MarkerHoleDia")]
        public double MarkerHoleDia { get; set; }

        [CategoryEx("Holes"), DisplayNameEx("MarkerHoleDep"), DescriptionEx("MarkerHoleDep")]
        public double MarkerHoleDep { get; set; }

        /// <summary>
        /// Stays 0 in a new profile.
        /// </summary>
        [CategoryEx("Holes"), DisplayNameEx("PocketCornerHolesDia"), DescriptionEx("PocketCornerHolesDia")]
        public double PocketCornerHolesDia { get; set; }

        #endregion

        #region Formatting
        /// <summary>
        /// On in a new profile, with a depth of 0.2. The lead-in arc starts with radius 50, angle
        /// 90 and overlap 10.
        /// </summary>
        [CategoryEx("Formatting"), DisplayNameEx("AutoFormatting"), DescriptionEx("AutoFormatting"), UseCheckBox]
        public bool AutoFormatting { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("AutoFormattingSurfaced"), DescriptionEx("AutoFormattingSurfaced"), UseCheckBox]
        public bool AutoFormattingSurfaced { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingRemoveOuter"), DescriptionEx("FormattingRemoveOuter"), UseCheckBox]
        public bool FormattingRemoveOuter { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingAutoRemoveOuter"), DescriptionEx("FormattingAutoRemoveOuter"), UseCheckBox]
        public bool FormattingAutoRemoveOuter { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("RemoveDefOvermeasure"), DescriptionEx("RemoveDefOvermeasure"), UseCheckBox]
        public bool RemoveDefOvermeasure { get; set; }

        /// <summary>
        /// FormattingOverDim, FormattingCornerRad and FormattingMaxAlter stay 0 in a new profile.
        /// </summary>
        [CategoryEx("Formatting"), DisplayNameEx("FormattingOverDim"), DescriptionEx("FormattingOverDim")]
        public double FormattingOverDim { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingDep"), DescriptionEx("FormattingDep")]
        public double FormattingDep { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingCornerRad"), DescriptionEx("FormattingCornerRad")]
        public double FormattingCornerRad { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingMaxAlter"), DescriptionEx("FormattingMaxAlter")]
        public double FormattingMaxAlter { get; set; }

        /// <summary>
        /// The formatting tool names stay null in a new profile.
        /// </summary>
        [CategoryEx("Formatting"), DisplayNameEx("FormattingToolCCW"), DescriptionEx("FormattingToolCCW")]
        public string FormattingToolCCW { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingToolCW"), DescriptionEx("FormattingToolCW")]
        public string FormattingToolCW { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingToolRect"), DescriptionEx("FormattingToolRect")]
        public string FormattingToolRect { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingGrindTool"), DescriptionEx("FormattingGrindTool")]
        public string FormattingGrindTool { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingToolAutoSelect"), DescriptionEx("FormattingToolAutoSelect"), UseCheckBox]
        public bool FormattingToolAutoSelect { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingReverseDir"), DescriptionEx("FormattingReverseDir"), UseCheckBox]
        public bool FormattingReverseDir { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingStartInCorner"), DescriptionEx("FormattingStartInCorner"), UseCheckBox]
        public bool FormattingStartInCorner { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingLeaveTangent"), DescriptionEx("FormattingLeaveTangent"), UseCheckBox]
        public bool FormattingLeaveTangent { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingNoCut"), DescriptionEx("FormattingNoCut"), UseCheckBox]
        public bool FormattingNoCut { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingDouble"), DescriptionEx("FormattingDouble"), UseCheckBox]
        public bool FormattingDouble { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingWithSaw"), DescriptionEx("FormattingWithSaw"), UseCheckBox]
        public bool FormattingWithSaw { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingLinearLeadIn"), DescriptionEx("FormattingLinearLeadIn"), UseCheckBox]
        public bool FormattingLinearLeadIn { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingArcRad"), DescriptionEx("FormattingArcRad")]
        public double FormattingArcRad { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingOverlap"), DescriptionEx("FormattingOverlap")]
        public double FormattingOverlap { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormattingArcAngle"), DescriptionEx("FormattingArcAngle")]
        public double FormattingArcAngle { get; set; }

        /// <summary>
        /// The open-outline lead-in starts like the closed one, with radius 50 and angle 90.
        /// </summary>
        [CategoryEx("Formatting"), DisplayNameEx("FormOpenLinearLeadIn"), DescriptionEx("FormOpenLinearLeadIn"), UseCheckBox]
        public bool FormOpenLinearLeadIn { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormOpenArcRad"), DescriptionEx("FormOpenArcRad")]
        public double FormOpenArcRad { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("FormOpenArcAngle"), DescriptionEx("FormOpenArcAngle")]
        public double FormOpenArcAngle { get; set; }

        [CategoryEx("Formatting"), DisplayNameEx("EdgeRoutingSecondSide"), DescriptionEx("EdgeRoutingSecondSide"), UseCheckBox]
        public bool EdgeRoutingSecondSide { get; set; }

        #endregion

        #region Cutting
        /// <summary>
        /// On in a new profile, with the same depth and lead-in values as formatting: 0.2, radius
        /// 50, angle 90 and overlap 10.
        /// </summary>
        [CategoryEx("Cutting"), DisplayNameEx("AutoCutting"), DescriptionEx("AutoCutting"), UseCheckBox]
        public bool AutoCutting { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("CuttingTool"), DescriptionEx("CuttingTool")]
        public string CuttingTool { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("CuttingToolAutoSelect"), DescriptionEx("CuttingToolAutoSelect"), UseCheckBox]
        public bool CuttingToolAutoSelect { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("CuttingDep"), DescriptionEx("CuttingDep")]
        public double CuttingDep { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("CuttingReverseDir"), DescriptionEx("CuttingReverseDir"), UseCheckBox]
        public bool CuttingReverseDir { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("CuttingLinearLeadIn"), DescriptionEx("CuttingLinearLeadIn"), UseCheckBox]
        public bool CuttingLinearLeadIn { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("CuttingArcRad"), DescriptionEx("CuttingArcRad")]
        public double CuttingArcRad { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("CuttingOverlap"), DescriptionEx("CuttingOverlap")]
        public double CuttingOverlap { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("CuttingArcAngle"), DescriptionEx("CuttingArcAngle")]
        public double CuttingArcAngle { get; set; }

        /// <summary>
        /// The mode starts at the enum's zero value, and its parameter as an empty string.
        /// </summary>
        [CategoryEx("Cutting"), DisplayNameEx("GolaCuttingCorrectionMode"), DescriptionEx("GolaCuttingCorrectionMode")]
        public GolaCuttingCorrectionModes GolaCuttingCorrectionMode { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("GolaCuttingCorrectionModePar"), DescriptionEx("GolaCuttingCorrectionModePar")]
        public string GolaCuttingCorrectionModePar { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("CuttingAddBridges"), DescriptionEx("CuttingAddBridges"), UseCheckBox]
        public bool CuttingAddBridges { get; set; }

        /// <summary>
        /// MaximalCuttingAreaToClean and PocketStepDep stay 0 in a new profile.
        /// </summary>
        [CategoryEx("Cutting"), DisplayNameEx("MaximalCuttingAreaToClean"), DescriptionEx("MaximalCuttingAreaToClean")]
        public double MaximalCuttingAreaToClean { get; set; }

        [CategoryEx("Cutting"), DisplayNameEx("PocketStepDep"), DescriptionEx("PocketStepDep")]
        public double PocketStepDep { get; set; }

        #endregion

        #region Nut
        /// <summary>
        /// On in a new profile. Slots start with NutFalzTypes.Saw and rebates with
        /// NutFalzTypes.Router.
        /// </summary>
        [CategoryEx("Nut"), DisplayNameEx("AutoNutFalz"), DescriptionEx("AutoNutFalz"), UseCheckBox]
        public bool AutoNutFalz { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("NutToolType"), DescriptionEx("NutToolType")]
        public NutFalzTypes NutToolType { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("NutTool"), DescriptionEx("NutTool")]
        public string NutTool { get; set; }

        /// <summary>
        /// Slot widths table, created empty by the constructor like FalzTypes below.
        /// </summary>
        [CategoryEx("Nut"), DisplayNameEx("NutTypes"), DescriptionEx("NutTypes")]
        public NutWidthTable NutTypes { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("FalzToolType"), DescriptionEx("FalzToolType")]
        public NutFalzTypes FalzToolType { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("FalzTool"), DescriptionEx("FalzTool")]
        public string FalzTool { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("FalzTypes"), DescriptionEx("FalzTypes")]
        public FalzWidthTable FalzTypes { get; set; }

        /// <summary>
        /// NutFalzExtension, FalzLeadInDist and SlotScoring stay 0; the slot and rebate tool names
        /// stay null.
        /// </summary>
        [CategoryEx("Nut"), DisplayNameEx("NutFalzExtension"), DescriptionEx("NutFalzExtension")]
        public double NutFalzExtension { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("FalzLeadInDist"), DescriptionEx("FalzLeadInDist")]
        public double FalzLeadInDist { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("FalzReverseDir"), DescriptionEx("FalzReverseDir"), UseCheckBox]
        public bool FalzReverseDir { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("FalzOpenEdgeCorrection"), DescriptionEx("FalzOpenEdgeCorrection"), UseCheckBox]
        public bool FalzOpenEdgeCorrection { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("AutoSideNut"), DescriptionEx("AutoSideNut"), UseCheckBox]
        public bool AutoSideNut { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("SideNutTool"), DescriptionEx("SideNutTool")]
        public string SideNutTool { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("ClosedNutExtension"), DescriptionEx("ClosedNutExtension"), UseCheckBox]
        public bool ClosedNutExtension { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("ClosedNutPocket"), DescriptionEx("ClosedNutPocket"), UseCheckBox]
        public bool ClosedNutPocket { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("ClosedNutPocketTool"), DescriptionEx("ClosedNutPocketTool")]
        public string ClosedNutPocketTool { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("ClosedNutPocketExtension"), DescriptionEx("ClosedNutPocketExtension"), UseCheckBox]
        public bool ClosedNutPocketExtension { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("SawMode"), DescriptionEx("SawMode"), UseCheckBox]
        public bool SawMode { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("SawAlternateDir"), DescriptionEx("SawAlternateDir"), UseCheckBox]
        public bool SawAlternateDir { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("ClamexNutTool"), DescriptionEx("ClamexNutTool")]
        public string ClamexNutTool { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("ClamexNutToolVerMid"), DescriptionEx("ClamexNutToolVerMid")]
        public string ClamexNutToolVerMid { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("LamelloNutTool"), DescriptionEx("LamelloNutTool")]
        public string LamelloNutTool { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("SlotScoring"), DescriptionEx("SlotScoring")]
        public double SlotScoring { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("ClamexNutToolVerX"), DescriptionEx("ClamexNutToolVerX")]
        public string ClamexNutToolVerX { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("LamelloNutToolVerX"), DescriptionEx("LamelloNutToolVerX")]
        public string LamelloNutToolVerX { get; set; }

        [CategoryEx("Nut"), DisplayNameEx("LamelloNutToolVerY"), DescriptionEx("LamelloNutToolVerY")]
        public string LamelloNutToolVerY { get; set; }

        /// <summary>
        /// Shown in the grid category "Mitter", although it is declared in the Nut region, because
        /// the grid follows CategoryEx.
        /// </summary>
        [CategoryEx("Mitter"), DisplayNameEx("AutoMitter"), DescriptionEx("AutoMitter"), UseCheckBox]
        public bool AutoMitter { get; set; }

        [CategoryEx("Mitter"), DisplayNameEx("MitterTool"), DescriptionEx("MitterTool")]
        public string MitterTool { get; set; }

        /// <summary>
        /// MitterScoring and MiterCutThrough stay 0 in a new profile.
        /// </summary>
        [CategoryEx("Mitter"), DisplayNameEx("MitterScoring"), DescriptionEx("MitterScoring")]
        public double MitterScoring { get; set; }

        [CategoryEx("Mitter"), DisplayNameEx("MiterCutThrough"), DescriptionEx("MiterCutThrough")]
        public double MiterCutThrough { get; set; }

        #endregion

        #region Vakuum
        /// <summary>
        /// Every vacuum and console value starts at 0 or false.
        /// </summary>
        [CategoryEx("Vakuum"), DisplayNameEx("InsertConsoles"), DescriptionEx("InsertConsoles"), UseCheckBox]
        public bool InsertConsoles { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("ConsolesCnt"), DescriptionEx("ConsolesCnt")]
        public int ConsolesCnt { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("ConsoleWid"), DescriptionEx("ConsoleWid")]
        public double ConsoleWid { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("ConsoleSecureDist"), DescriptionEx("ConsoleSecureDist")]
        public double ConsoleSecureDist { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("ConsoleMaxDist"), DescriptionEx("ConsoleMaxDist")]
        public double ConsoleMaxDist { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("VakuumCnt"), DescriptionEx("VakuumCnt")]
        public int VakuumCnt { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("VakuumX"), DescriptionEx("VakuumX")]
        public double VakuumX { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("VakuumY"), DescriptionEx("VakuumY")]
        public double VakuumY { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("VakuumSX"), DescriptionEx("VakuumSX")]
        public double VakuumSX { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("VakuumSY"), DescriptionEx("VakuumSY")]
        public double VakuumSY { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("VakuumSecureDist"), DescriptionEx("VakuumSecureDist")]
        public double VakuumSecureDist { get; set; }

        [CategoryEx("Vakuum"), DisplayNameEx("VakuumMaxDist"), DescriptionEx("VakuumMaxDist")]
        public double VakuumMaxDist { get; set; }

        #endregion

        #region Entry2D
        /// <summary>
        /// A new profile uses radius 50, overlap 10, angle 90 and entry corner 20.
        /// </summary>
        [CategoryEx("Entry2D"), DisplayNameEx("DDArcRad"), DescriptionEx("DDArcRad")]
        public double DDArcRad { get; set; }

        [CategoryEx("Entry2D"), DisplayNameEx("DDOverlap"), DescriptionEx("DDOverlap")]
        public double DDOverlap { get; set; }

        [CategoryEx("Entry2D"), DisplayNameEx("DDArcAngle"), DescriptionEx("DDArcAngle")]
        public double DDArcAngle { get; set; }

        [CategoryEx("Entry2D"), DisplayNameEx("DDStraightEnter"), DescriptionEx("DDStraightEnter"), UseCheckBox]
        public bool DDStraightEnter { get; set; }

        [CategoryEx("Entry2D"), DisplayNameEx("DDEntryCorner"), DescriptionEx("DDEntryCorner")]
        public double DDEntryCorner { get; set; }

        #endregion

        #region Sketch
        /// <summary>
        /// Starts at the enum's zero value.
        /// </summary>
        [CategoryEx("Sketch"), DisplayNameEx("EdgeDescType"), DescriptionEx("EdgeDescType")]
        public EdgeDescTypes EdgeDescType { get; set; }

        /// <summary>
        /// A new profile gets an empty path and a size of 800 × 600.
        /// </summary>
        [CategoryEx("Sketch"), DisplayNameEx("PathWmf"), DescriptionEx("PathWmf")]
        public string PathWmf { get; set; }

        [CategoryEx("Sketch"), DisplayNameEx("JpgFormat"), DescriptionEx("JpgFormat"), UseCheckBox]
        public bool JpgFormat { get; set; }

        /// <summary>
        /// Declared as short, so each size is at most 32767.
        /// </summary>
        [CategoryEx("Sketch"), DisplayNameEx("WmfSizeX"), DescriptionEx("WmfSizeX")]
        public short WmfSizeX { get; set; }

        [CategoryEx("Sketch"), DisplayNameEx("WmfSizeY"), DescriptionEx("WmfSizeY")]
        public short WmfSizeY { get; set; }

        /// <summary>
        /// The sketch switches start off.
        /// </summary>
        [CategoryEx("Sketch"), DisplayNameEx("WmfBlackAndWhite"), DescriptionEx("WmfBlackAndWhite"), UseCheckBox]
        public bool WmfBlackAndWhite { get; set; }

        [CategoryEx("Sketch"), DisplayNameEx("WmfWithDimensions"), DescriptionEx("WmfWithDimensions"), UseCheckBox]
        public bool WmfWithDimensions { get; set; }

        [CategoryEx("Sketch"), DisplayNameEx("WmfWithEdges"), DescriptionEx("WmfWithEdges"), UseCheckBox]
        public bool WmfWithEdges { get; set; }

        [CategoryEx("Sketch"), DisplayNameEx("WmfWithName"), DescriptionEx("WmfWithName"), UseCheckBox]
        public bool WmfWithName { get; set; }

        #endregion

        #region Colours
        /// <summary>
        /// Edited with the standard ColorEditor. The start colours come from the constructor, not
        /// from SetDefaultSettings.
        /// </summary>
        [CategoryEx("Colours"), DisplayNameEx("ColRect"), DescriptionEx("ColRect"), Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour ColRect { get; set; }

        [CategoryEx("Colours"), DisplayNameEx("ColKon"), DescriptionEx("ColKon"), Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour ColKon { get; set; }

        [CategoryEx("Colours"), DisplayNameEx("ColStart"), DescriptionEx("ColStart"), Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour ColStart { get; set; }

        [CategoryEx("Colours"), DisplayNameEx("ColVerHole"), DescriptionEx("ColVerHole"), Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour ColVerHole { get; set; }

        [CategoryEx("Colours"), DisplayNameEx("ColHorHole"), DescriptionEx("ColHorHole"), Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour ColHorHole { get; set; }

        [CategoryEx("Colours"), DisplayNameEx("ColHorHole8"), DescriptionEx("ColHorHole8"), Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour ColHorHole8 { get; set; }

        [CategoryEx("Colours"), DisplayNameEx("ColNut"), DescriptionEx("ColNut"), Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour ColNut { get; set; }

        [CategoryEx("Colours"), DisplayNameEx("ColCut"), DescriptionEx("ColCut"), Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour ColCut { get; set; }

        [CategoryEx("Colours"), DisplayNameEx("ColHoleT"), DescriptionEx("ColHoleT"), Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour ColHoleT { get; set; }

        #endregion

        /// <summary>
        /// True for a profile of a nesting machine (ICncNesting) with nesting switched on.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool IsNesting
        {
            // The type test runs first, so the cast happens only on an ICncNesting; any other
            // profile gives false. XmlIgnore keeps the value out of Cnc3D.xml, and
            // Browsable(false) keeps it out of the grid.
            get { return this is ICncNesting && ((ICncNesting)this).Nesting; }
        }

        /// <summary>
        /// The profile's name in lists, e.g. "WoodWop - Line 2"; CncSettingsList finds profiles by
        /// it. Subclasses give the machine's name.
        /// </summary>
        public override string ToString()
        {
            // Replace removes every occurrence of "CncSettings". CncSettingsXilog with Description
            // "Hall" gives "Xilog - Hall"; with a null or empty description it gives just "Xilog".
            string s = GetType().Name.Replace("CncSettings", "");
            if (!string.IsNullOrEmpty(Description))
                s += " - " + Description;
            return s;
        }

        /// <summary>
        /// Values of a new profile. Subclasses call this first and then set their own.
        /// </summary>
        internal virtual void SetDefaultSettings()
        {
            // Values not assigned here keep the C# defaults (0, false, null), or, for tables and
            // colours, what the constructor created. The assignments can be in any order, because
            // none reads another.
            Description = "";
            Path = "C:\\Cnc\\";
            Postfix = "";
            SaveToSubFolderType = SubFolderTypes.None;
            AxisNo = 3;
            Processing = ProcessingTypes.Normal;
            PrefixType = PrefixTypes.Fixed;
            Prefix = "";
            Hyphen = "_";
            Name1 = NameTypes.Position;
            Name2 = NameTypes.ElementNr;
            Name3 = NameTypes.None;
            Name4 = NameTypes.None;
            Name5 = NameTypes.None;
            SecondSideString = "_2";
            HolesFilter = HoleFilters.AllHoles;
            DiaLarge = 20;
            MarkerHoleDia = 3;
            MarkerHoleDep = 3;
            AutoFormatting = true;
            FormattingDep = 0.2;
            FormattingArcRad = 50;
            FormattingOverlap = 10;
            FormattingArcAngle = 90;
            FormOpenArcRad = 50;
            FormOpenArcAngle = 90;
            AutoCutting = true;
            CuttingDep = 0.2;
            CuttingArcRad = 50;
            CuttingOverlap = 10;
            CuttingArcAngle = 90;
            GolaCuttingCorrectionModePar = "";
            AutoNutFalz = true;
            NutToolType = NutFalzTypes.Saw;
            FalzToolType = NutFalzTypes.Router;
            DDArcRad = 50;
            DDOverlap = 10;
            DDArcAngle = 90;
            DDEntryCorner = 20;
            PathWmf = "";
            WmfSizeX = 800;
            WmfSizeY = 600;
        }

        /// <summary>
        /// Tools of a new profile.
        /// </summary>
        internal virtual void AddDefaultTools()
        {
        }

        /// <summary>
        /// A vertical hole of exactly the countersink depth is drilled with the countersink tool;
        /// a SinkerDep of 0 means the machine has none.
        /// </summary>
        public bool IsSinker(double dep)
        {
            // Both conditions must hold: SinkerDep is positive, and dep is within 0.001 of it.
            // With SinkerDep 2.5, a dep of 2.5004 is a sinker and 2.502 is not.
            return SinkerDep > 0 && Math.Abs(dep - SinkerDep) < 0.001;
        }

        /// <summary>
        /// Router for formatting a piece of the given thickness: with a FormattingRouterThk table
        /// the table's tool for that thickness (rectangular outlines only), otherwise tool.
        /// </summary>
        public Router GetRouter(double thk, bool rectangular, string tool)
        {
            // rectangular is tested first, so a non-rectangular outline never consults the
            // thickness table.
            if (rectangular && FormattingRouterThk.Count > 0)
            {
                string thkTool = FormattingRouterThk.GetRouter(thk);
                // An empty or null name from the table falls through to tool.
                if (!string.IsNullOrEmpty(thkTool))
                    return Routers[thkTool];
            }
            return Routers[tool];
        }

        /// <summary>
        /// Router for a cut of the given depth that fits in maxDia: tool when it fits, otherwise
        /// the largest router of the given direction that fits and is long enough, routers of the
        /// material (Router.Material) first. flatOnly leaves out profile, conical and saw tools,
        /// as formatting and cutting of outlines need a flat router. Without a fitting router the
        /// result is tool.
        /// </summary>
        public Router GetRouter(string tool, string matKey, double maxDia, double dep, RouterDirections direction, bool flatOnly = false)
        {
            // A router fits when its diameter is positive and at most maxDia, and its direction
            // matches. A WorkLen of 0 or less counts as unlimited; otherwise it must reach dep.
            // With flatOnly, only the Flat, Nesting and FlatNesting types pass.
            Func<Router, bool> fits = r => r.Dia > 0 && r.Dia <= maxDia
                && (r.WorkLen <= 0 || r.WorkLen >= dep)
                && r.Direction == direction
                && (!flatOnly || r.RouterType == RouterTypes.Flat || r.RouterType == RouterTypes.Nesting || r.RouterType == RouterTypes.FlatNesting);

            Router given = Routers[tool];
            // The given tool wins when it fits and has no material or the material matKey.
            if (fits(given) && (string.IsNullOrEmpty(given.Material) || given.Material == matKey))
                return given;

            // Routers bound to a material are tried only when matKey is set. Among those that fit,
            // the largest diameter wins; OrderByDescending is stable, so equal diameters keep
            // table order.
            Router best = Routers.Where(r => fits(r) && !string.IsNullOrEmpty(matKey) && r.Material == matKey)
                .OrderByDescending(r => r.Dia).FirstOrDefault();
            // Example: maxDia 12 and dep 19 with routers A (10, work length 25, no material), B
            // (12, 15, none) and C (8, 25, "MDF"), and a given tool that does not fit. With matKey
            // "MDF", C wins even though A is larger. Without matKey, A wins, because B is too
            // short.
            if (best == null)
                best = Routers.Where(r => fits(r) && string.IsNullOrEmpty(r.Material))
                    .OrderByDescending(r => r.Dia).FirstOrDefault();
            // When nothing fits, the given tool is returned even though it does not fit, so the
            // result does not guarantee a fit.
            return best ?? given;
        }

        /// <summary>
        /// Rewrites property names of older versions (RenamedProperties) in Cnc3D.xml to the
        /// current ones, so the file still deserialises after a rename; XmlSerializer would drop
        /// the values of unknown elements. Runs before the file is read; the file is written back
        /// only when a name was replaced.
        /// </summary>
        public static void RenameProperties()
        {
            // Without parameters, or with an empty rename table, there is nothing to do and the
            // file is not opened.
            if (Global.Params == null || RenamedProperties.Count == 0)
                return;
            // System.IO.Path is written out in full because the Path property hides it inside this
            // class.
            string fileName = System.IO.Path.Combine(Global.Params.IniPath, "Cnc3D.xml");
            if (!File.Exists(fileName))
                return;
            string xml = File.ReadAllText(fileName);
            string renamed = xml;
            foreach (var pair in RenamedProperties)
            {
                // Four tag forms are rewritten: opening, closing, opening with attributes, and
                // self-closing; "<Key />" is caught by the form with a space. XML escapes '<'
                // inside text, so element values are not hit, but an element with the old name is
                // renamed wherever it occurs, at any depth. For example, "OldDep" → "CuttingDep"
                // turns <OldDep>0.2</OldDep> into <CuttingDep>0.2</CuttingDep>.
                renamed = renamed.Replace("<" + pair.Key + ">", "<" + pair.Value + ">")
                    .Replace("</" + pair.Key + ">", "</" + pair.Value + ">")
                    .Replace("<" + pair.Key + " ", "<" + pair.Value + " ")
                    .Replace("<" + pair.Key + "/>", "<" + pair.Value + "/>");
            }
            // Writing only when something changed leaves the file untouched on every later start
            // once it has been converted.
            if (renamed != xml)
                File.WriteAllText(fileName, renamed);
        }
    }
}
