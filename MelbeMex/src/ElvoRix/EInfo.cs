/*
 * Holds the full data of one panel element as typed properties and moves it to and from the
 * positional string list Info that EInfo inherits from ElemInfo. GetElemInfo reads Info by column
 * index after a base GetInfo call, and FillEntityInfo rebuilds Info in the same column order
 * before StoreInfo or ExChangeInfo hand off to the base class. Several columns pack more than one
 * value with separators such as '|', '@', ';', '#' and '_', each with a matching Get/Set helper
 * pair. The other methods derive values from the loaded data: panel thickness from the material
 * catalogue, a quarter-turn rotation of per-edge and per-corner data, corner normalisation,
 * drawing attributes, and defaults copied from an element catalogue entry.
 */
using VelraLin;
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MelbeMex;
using ElvoRix.MTpro;
using System.Xml.Serialization;
using System.IO;

namespace ElvoRix
{
    // E_INFO: kolona 56 >> EinfoCncSettingList
    // E_INFO: kolona 57 >> MTproType

    public class EInfo : ElemInfo
    {
        #region Public Constants

        /// <summary>
        /// Ids above this value are not stored on a drawing entity; StoreInfo returns 0 for them.
        /// </summary>
        public const int HandWrittenStartIdx = 100000;

        #endregion Public Constants

        #region -Private Fields-

        /// <summary>
        /// Backs Id. The setter always writes it, and the getter reads it only while the inherited
        /// id is 0, which is the only place an id above HandWrittenStartIdx can live. Neither
        /// AssignFrom nor Clone copies it.
        /// </summary>
        private int _id;
        /// <summary>
        /// Set only inside GetElemThk, which overwrites both on every call; they hold the Material
        /// objects for Mat1key and Mat2key from the latest thickness calculation.
        /// </summary>
        private Material mat1;
        private Material mat2;

        #endregion

        #region -Public Properties-

        /// <summary>
        /// When the base id (ushort) is set, it wins. Ids above HandWrittenStartIdx live only in
        /// _id, so they never reach the entity's ushort id.
        /// </summary>
        public int Id
        {
            get
            {
                // Example: on an EInfo(0), Id = 100005 leaves id at 0, so this returns 100005,
                // while Id = 42 sets both to 42 and this returns 42.
                if (id > 0) return id;
                return this._id;
            }
            set
            {
                this._id = value;
                // Convert.ToUInt16 throws for negative values. Values from 65536 up to
                // HandWrittenStartIdx overflow ushort and also throw.
                if (value <= HandWrittenStartIdx) id = Convert.ToUInt16(value);
            }
        }

        /// <summary>
        /// Column 6, read with StrToIntDef(0), so an unreadable value becomes 0.
        /// </summary>
        public int ElemNr { get; set; }
        /// <summary>
        /// Column 0. The value "$hole" ends GetElemInfo right after this column is read.
        /// </summary>
        public string PosKey { get; set; }
        /// <summary>
        /// Column 1. IsMTproElement returns false while it is null or empty, and SetAttributes uses
        /// it to look up element colour, layer, group and line width.
        /// </summary>
        public string ElemKey { get; set; }

        public string ElemKey2 { get; set; }
        public string ElemDesc { get; set; }
        /// <summary>
        /// Mat1key, Mat1qty and Mat1thk share column 2 with the material 2 values, packed by
        /// GetOsnMat and split by SetOsnMat.
        /// </summary>
        public string Mat1key { get; set; }
        public string Mat2key { get; set; }
        /// <summary>
        /// Multiplies the core thickness in GetElemThk; a value above 1 makes IsSandwich and
        /// UseDefNadmeraOfSendwich return true.
        /// </summary>
        public int Mat1qty { get; set; }
        public int Mat2qty { get; set; }
        /// <summary>
        /// Third '|' part of column 2; SetOsnMat sets it to 0 when that part is missing.
        /// </summary>
        public double Mat1thk { get; set; }
        public double Mat2thk { get; set; }

        /// <summary>
        /// Column 66. EInfo(0) starts it at 1, and GetElemInfo falls back to 1.0 when the stored
        /// text cannot be parsed.
        /// </summary>
        public double Qty { get; set; }

        /// <summary>
        /// L, W and T are columns 3 to 5, each read with 0 as the fallback and written with
        /// FormatUni.
        /// </summary>
        public double L { get; set; }

        public double W { get; set; }

        public double T { get; set; }

        /// <summary>
        /// Edge materials per side, columns 7 to 10, kept as raw strings; RotateEdges cycles them
        /// together with the other per-side values.
        /// </summary>
        public string EFmat { get; set; }
        public string EBmat { get; set; }
        public string ELmat { get; set; }
        public string ERmat { get; set; }
        /// <summary>
        /// Columns 15 to 18. A thickness of 0 counts as no edge on that side when HandleCorners and
        /// SetDefaultElemData decide the corner types.
        /// </summary>
        public double EFthk { get; set; }
        public double EBthk { get; set; }
        public double ELthk { get; set; }
        public double ERthk { get; set; }

        /// <summary>
        /// Packed into column 43 by GetNalPZ. If any of the four is true, GetElemThk subtracts the
        /// calibration thickness once.
        /// </summary>
        public bool EFba { get; set; }
        public bool EBba { get; set; }
        public bool ELba { get; set; }
        public bool ERba { get; set; }

        /// <summary>
        /// Rib values are columns 31 to 34 and lenP values 35 to 38, each read with 0 as the
        /// fallback.
        /// </summary>
        public double EFrib { get; set; }
        public double EBrib { get; set; }
        public double ELrib { get; set; }
        public double ERrib { get; set; }
        public double EFlenP { get; set; }
        public double EBlenP { get; set; }
        public double ELlenP { get; set; }
        public double ERlenP { get; set; }

        /// <summary>
        /// The four CNC edge flags are packed into CncEdgeOD as "0"/"1" characters at positions
        /// 0=F, 1=B, 2=L, 3=R. The string must be at least 4 characters long, or the getters and
        /// Substring setters throw.
        /// </summary>
        [XmlIgnore]
        public bool EFcnc
        {
            get { return CncEdgeOD[0].ToString().StrToBool(); }
            // Example: CncEdgeOD "0110" with EFcnc = true becomes "1110".
            set { CncEdgeOD = Convert.ToInt16(value).ToString()+CncEdgeOD.Substring(1,3); }
        }

        [XmlIgnore]
        public bool EBcnc
        {
            get { return CncEdgeOD[1].ToString().StrToBool(); }
            // Each CNC setter rebuilds exactly four characters, so anything past index 3 is
            // dropped. Example: "01101" with EBcnc = false becomes "0" + "0" + "10" = "0010".
            set { CncEdgeOD = CncEdgeOD.Substring(0,1)+ Convert.ToInt16(value).ToString() + CncEdgeOD.Substring(2, 2); }
        }

        [XmlIgnore]
        public bool ELcnc
        {
            get { return CncEdgeOD[2].ToString().StrToBool(); }
            set { CncEdgeOD = CncEdgeOD.Substring(0, 2) + Convert.ToInt16(value).ToString() + CncEdgeOD.Substring(3, 1); }
        }

        [XmlIgnore]
        public bool ERcnc
        {
            get { return CncEdgeOD[3].ToString().StrToBool(); }
            // Example: "0110" with ERcnc = true keeps "011" and appends "1", giving "0111".
            set { CncEdgeOD = CncEdgeOD.Substring(0, 3) + Convert.ToInt16(value).ToString(); }
        }

        /// <summary>
        /// Columns 67 to 70, stored as plain strings.
        /// </summary>
        public string EFet { get; set; }
        public string EBet { get; set; }
        public string ELet { get; set; }
        public string ERet { get; set; }

        /// <summary>
        /// Columns 27 to 30, stored as the enum's integer value. GetElemInfo lets HandleCorners
        /// adjust them after loading, so the loaded values can differ from what was stored.
        /// </summary>
        public VogalTypes Corner1 { get; set; }
        public VogalTypes Corner2 { get; set; }
        public VogalTypes Corner3 { get; set; }
        public VogalTypes Corner4 { get; set; }

        /// <summary>
        /// Columns 84 to 87; ResetMozData clears all four to empty strings.
        /// </summary>
        public string EFcncProg { get; set; }
        public string EBcncProg { get; set; }
        public string ELcncProg { get; set; }
        public string ERcncProg { get; set; }

        /// <summary>
        /// Share column 61 through GetCutData and SetCutData; ResetCutData and RotateCutData act on
        /// all four together.
        /// </summary>
        public string EFcutData { get; set; }
        public string EBcutData { get; set; }
        public string ELcutData { get; set; }
        public string ERcutData { get; set; }

        /// <summary>
        /// Column 11 holds SFmat and UseSF, column 12 SBmat and UseSB. A non-blank SFmat or SBmat
        /// makes UseDefNadmeraOfSurface return true, and the Use flag decides whether the layer
        /// counts in GetElemThk.
        /// </summary>
        public string SFmat { get; set; }
        public string SBmat { get; set; }
        public bool UseSF { get; set; }
        public bool UseSB { get; set; }

        /// <summary>
        /// Columns 63 and 64, stored as plain strings; both add to panel thickness in GetElemThk
        /// and take part in colour choice in SetAttributes.
        /// </summary>
        public string SF2mat { get; set; }
        public string SB2mat { get; set; }

        /// <summary>
        /// Columns 13 and 14. They add thickness in GetElemThk and take top colour priority in
        /// SetAttributes.
        /// </summary>
        public string VFmat { get; set; }
        public string VBmat { get; set; }

        /// <summary>
        /// Column 44. RotateEdges turns one way when this is 1 and the other way for every other
        /// value.
        /// </summary>
        public int Texture { get; set; }
        /// <summary>
        /// Cnc is column 52 and Saw column 90; both fall back to true when unreadable and are true
        /// in EInfo(0).
        /// </summary>
        public bool Cnc { get; set; }
        public bool Saw { get; set; }

        /// <summary>
        /// Column 93, stored as the enum's integer value with 0 as the fallback.
        /// </summary>
        public ProductionTypes ProductionType { get; set; }

        /// <summary>
        /// Column 65; true for EInfo(0) and when the stored text is unreadable.
        /// </summary>
        public bool MulWithPosQty { get; set; }

        /// <summary>
        /// Picture is column 20, Picture2 95, Plan 21, Remark 22, Remark2 23 and Remark3 49.
        /// </summary>
        public string Picture { get; set; }
        public string Picture2 { get; set; }
        public string Plan { get; set; }
        public string Remark { get; set; }
        public string Remark2 { get; set; }
        public string Remark3 { get; set; }

        /// <summary>
        /// Joined with CncField as "program@field" in column 19 by GetCnc(1); SetCnc(str, 1) splits
        /// it back.
        /// </summary>
        public string Cnc1 { get; set; }

        /// <summary>
        /// Joined with CncField2 in column 24 through GetCnc(2) and SetCnc(str, 2).
        /// </summary>
        public string Cnc2 { get; set; }

        /// <summary>
        /// Cnc3 and Cnc4 are columns 82 and 83, stored with no '@' part.
        /// </summary>
        public string Cnc3 { get; set; }

        public string Cnc4 { get; set; }

        public string CncField { get; set; }
        public string CncField2 { get; set; }
        /// <summary>
        /// Column 88, a ':'-separated list that AddCncMachine appends to.
        /// </summary>
        public string CncList { get; set; }

        /// <summary>
        /// Column 62 and the backing string for EFcnc, EBcnc, ELcnc and ERcnc; the parameterless
        /// constructor and EInfo(0) both start it at "0000".
        /// </summary>
        public string CncEdgeOD { get; set; }

        /// <summary>
        /// Column 45, produced by ExtraMaterialList.Parse and written back with ToString.
        /// GetElemInfo replaces a null list with an empty one.
        /// </summary>
        public ExtraMaterialList ExtraMat { get; set; }

        /// <summary>
        /// Column 56, with the same Parse/ToString pairing as ExtraMat and also never left null
        /// after GetElemInfo.
        /// </summary>
        public EinfoCncSettingList CncData { get; set; }

        /// <summary>
        /// Column 58; together with BlokElemID (column 59) it decides IsBlock and IsBlockEl.
        /// </summary>
        public string BlokID { get; set; }

        public string BlokElemID { get; set; }

        /// <summary>
        /// Columns 71 to 74. ResetAutoNadmera zeroes them, and RotateCncRobNadmera and RotateEdges
        /// move them between sides.
        /// </summary>
        public double AutoOD_LL { get; set; }
        public double AutoOD_LR { get; set; }
        public double AutoOD_WF { get; set; }
        public double AutoOD_WB { get; set; }

        /// <summary>
        /// CorOD_LL, CorOD_WF and CorOD_T are columns 40 to 42, while CorOD_LR and CorOD_WB are
        /// columns 75 and 76.
        /// </summary>
        public double CorOD_LL { get; set; }
        public double CorOD_LR { get; set; }
        public double CorOD_WF { get; set; }
        public double CorOD_WB { get; set; }
        public double CorOD_T { get; set; }

        /// <summary>
        /// Columns 77 to 80; RotateEdges cycles them together with the CorOD and AutoOD values.
        /// </summary>
        public double MonOD_LL { get; set; }
        public double MonOD_LR { get; set; }
        public double MonOD_WF { get; set; }
        public double MonOD_WB { get; set; }

        /// <summary>
        /// Columns 46 and 47, stored as plain strings.
        /// </summary>
        public string Box { get; set; }
        public string Box2 { get; set; }

        /// <summary>
        /// Column 50, 0 when unreadable.
        /// </summary>
        public int OverQty { get; set; }

        /// <summary>
        /// Column 89; EInfo(0) sets it to 1, and 1 is also the fallback when the stored value is
        /// unreadable.
        /// </summary>
        public int Ks { get; set; }

        /// <summary>
        /// Column 91; MTproTreeName is column 94.
        /// </summary>
        public string MTproTreeInfo { get; set; }

        public string MTproTreeName { get; set; }

        /// <summary>
        /// Column 57, falling back to ElementTypes.Other. ElementTypes.Block makes IsMTproBlock
        /// return MTPRO_BLOCK, and the four door values make IsDoorType true.
        /// </summary>
        public ElementTypes MTproType { get; set; }

        /// <summary>
        /// Column 98, the last one written, read with StrToInt rather than a Def variant.
        /// </summary>
        public int MTproRef { get; set; }

        /// <summary>
        /// Column 96. EInfo(ushort) sets it true before loading, so older entities without that
        /// column keep true.
        /// </summary>
        public bool CalculateElemThk { get; set; }

        /// <summary>
        /// Column 97. GetOsnMat sets it to "MAT_KENN=" followed by the MAT_MATHATCH value of
        /// Mat1key, or to empty when that lookup returns nothing.
        /// </summary>
        public string MatKenn { get; set; }

        /// <summary>
        /// Surface and SurfaceRad share column 39 as "type;radius" through GetPovrPol and
        /// SetPovrPol.
        /// </summary>
        public PovrsinaTypes Surface;
        public double SurfaceRad;
        /// <summary>
        /// DirLine is column 81, DefTexture 53 and ChangeSides 92; the first two fall back to true
        /// and ChangeSides to false.
        /// </summary>
        public bool DirLine;
        public bool DefTexture;
        public bool ChangeSides;

        /// <summary>
        /// Both share column 51 as "#eid_eidM" through GetEid and SetEid.
        /// </summary>
        public uint Eid, EidM;

        /// <summary>
        /// tst2 is column 60, iid_corr 54, nad_dol_reserved 25 and nad_sir_reserved 26; in this
        /// class they are only read, copied and written back.
        /// </summary>
        public string tst2;
        public int iid_corr;
        public int nad_dol_reserved;
        public int nad_sir_reserved;

        #endregion

        #region -Constructors-

        /// <summary>
        /// Public parameterless constructor, which XmlSerializer requires. It sets only the two
        /// lists, the ids, CncEdgeOD, tst2 and EntList, so values such as Qty, Ks and Cnc stay at 0
        /// or false, unlike in EInfo(0).
        /// </summary>
        public EInfo()
        {
            ExtraMat = new ExtraMaterialList();
            CncData = new EinfoCncSettingList();
            Eid = EidM = 0;
            CncEdgeOD = "0000";
            tst2 = "";
            EntList = new List<CMegaEntity>();
        }

        /// <summary>
        /// An iID of 0 builds a new element with defaults; any other value loads entity iID through
        /// GetInfo, which calls the base load and then parses Info with GetElemInfo.
        /// </summary>
        public EInfo(ushort iID)
        {
            // id is set first, so a loaded element passes the id check in ExChangeInfo.
            this.id = iID;
            this.EntList = new List<CMegaEntity>();
            CalculateElemThk = true;
            if (iID == 0)
            {
                Ks = 1;
                Cnc = true;
                Saw = true;
                DefTexture = true;
                DirLine = true;
                MTproType = ElementTypes.Other;
                CncEdgeOD = "0000";
                Qty = 1;
                Mat1qty = 1;
                // UseSF and UseSB start true, matching the "1" default that GetElemInfo applies to
                // a missing surface flag.
                UseSF = UseSB = true;

                Eid = EidM = 0;
                MulWithPosQty = true;

                ExtraMat = new ExtraMaterialList();

                CncData = new EinfoCncSettingList();
            }
            else
            {
                // ExtraMat and CncData are still null here; GetElemInfo creates them as empty
                // lists when their columns are missing.
                GetInfo(iID);
            }
        }

        /// <summary>
        /// The copy starts from the id-0 defaults. AssignFrom shares the ExtraMat and CncData
        /// instances rather than copying them.
        /// </summary>
        public EInfo Clone()
        {
            // EInfo(0) reads no entity, so the copy has id 0 and Id 0, and its ExChangeInfo
            // returns 0 until it gets an id. It also gets its own empty EntList.
            EInfo ee = new EInfo(0);
            ee.AssignFrom(this);
            return ee;
        }

        /// <summary>
        /// Example: Mat1qty 2 gives true; Mat1qty 1 with Mat2key "B" also gives true even when
        /// Mat2qty is 0, which UseDefNadmeraOfSendwich treats as false.
        /// </summary>
        public bool IsSandwich()
        {
            return (Mat1qty > 1 || !string.IsNullOrWhiteSpace(Mat2key));
        }

        /// <summary>
        /// Copies every stored property and field except Id, EntList, Info and the cached
        /// mat1/mat2, so the target keeps its own id and entity list.
        /// </summary>
        public void AssignFrom(EInfo source)
        {
            PosKey = source.PosKey;
            ElemNr = source.ElemNr;
            ElemKey = source.ElemKey;
            ElemKey2 = source.ElemKey2;
            ElemDesc = source.ElemDesc;
            Mat1key = source.Mat1key;
            Mat2key = source.Mat2key;
            Mat1qty = source.Mat1qty;
            Mat2qty = source.Mat2qty;
            Mat1thk = source.Mat1thk;
            Mat2thk = source.Mat2thk;
            Qty = source.Qty;
            L = source.L;
            W = source.W;
            T = source.T;
            EFmat = source.EFmat;
            EBmat = source.EBmat;
            ELmat = source.ELmat;
            ERmat = source.ERmat;
            EFthk = source.EFthk;
            EBthk = source.EBthk;
            ELthk = source.ELthk;
            ERthk = source.ERthk;
            EFrib = source.EFrib;
            EBrib = source.EBrib;
            ELrib = source.ELrib;
            ERrib = source.ERrib;
            EFlenP = source.EFlenP;
            EBlenP = source.EBlenP;
            ELlenP = source.ELlenP;
            ERlenP = source.ERlenP;
            EFba = source.EFba;
            EBba = source.EBba;
            ERba = source.ERba;
            ELba = source.ELba;
            EFet = source.EFet;
            EBet = source.EBet;
            ELet = source.ELet;
            ERet = source.ERet;
            Corner1 = source.Corner1;
            Corner2 = source.Corner2;
            Corner3 = source.Corner3;
            Corner4 = source.Corner4;
            CncEdgeOD = source.CncEdgeOD;
            EFcncProg = source.EFcncProg;
            EBcncProg = source.EBcncProg;
            ELcncProg = source.ELcncProg;
            ERcncProg = source.ERcncProg;
            EFcutData = source.EFcutData;
            EBcutData = source.EBcutData;
            ELcutData = source.ELcutData;
            ERcutData = source.ERcutData;
            SFmat = source.SFmat;
            SBmat = source.SBmat;
            UseSF = source.UseSF;
            UseSB = source.UseSB;
            SF2mat = source.SF2mat;
            SB2mat = source.SB2mat;
            VFmat = source.VFmat;
            VBmat = source.VBmat;
            Surface = source.Surface;
            SurfaceRad = source.SurfaceRad;
            Texture = source.Texture;
            Cnc1 = source.Cnc1;
            Cnc2 = source.Cnc2;
            Cnc3 = source.Cnc3;
            Cnc4 = source.Cnc4;
            CncField = source.CncField;
            CncField2 = source.CncField2;
            CncList = source.CncList;
            Picture = source.Picture;
            Picture2 = source.Picture2;
            Plan = source.Plan;
            Remark = source.Remark;
            Remark2 = source.Remark2;
            Remark3 = source.Remark3;
            ExtraMat = source.ExtraMat;
            CncData = source.CncData;
            Box = source.Box;
            Box2 = source.Box2;
            OverQty = source.OverQty;
            Eid = source.Eid;
            EidM = source.EidM;
            Cnc = source.Cnc;
            Saw = source.Saw;
            ProductionType = source.ProductionType;
            MulWithPosQty = source.MulWithPosQty;
            ChangeSides = source.ChangeSides;
            BlokID = source.BlokID;
            BlokElemID = source.BlokElemID;
            AutoOD_WF = source.AutoOD_WF;
            AutoOD_WB = source.AutoOD_WB;
            AutoOD_LL = source.AutoOD_LL;
            AutoOD_LR = source.AutoOD_LR;
            CorOD_LL = source.CorOD_LL;
            CorOD_LR = source.CorOD_LR;
            CorOD_WF = source.CorOD_WF;
            CorOD_WB = source.CorOD_WB;
            CorOD_T = source.CorOD_T;
            MonOD_LL = source.MonOD_LL;
            MonOD_LR = source.MonOD_LR;
            MonOD_WF = source.MonOD_WF;
            MonOD_WB = source.MonOD_WB;
            Ks = source.Ks;
            MTproType = source.MTproType;
            MTproTreeInfo = source.MTproTreeInfo;
            MTproTreeName = source.MTproTreeName;
            MTproRef = source.MTproRef;
            DefTexture = source.DefTexture;
            DirLine = source.DirLine;
            CalculateElemThk = source.CalculateElemThk;
            MatKenn = source.MatKenn;
            tst2 = source.tst2;
            iid_corr = source.iid_corr;
            nad_dol_reserved = source.nad_dol_reserved;
            nad_sir_reserved = source.nad_sir_reserved;
        }

        #endregion

        public override string ToString()
        {
            // Appends the id and the main keys to the base text, separated by " : ", for example
            // "... Id=42 : P1 : E1 : desc : M1".
            return base.ToString() + " Id=" + Id + " : " + this.PosKey + " : " + this.ElemKey + " : " + this.ElemDesc + " : " + this.Mat1key;
        }

        public override void GetInfo(ushort iID)
        {
            // GetElemInfo parses whatever Info holds after the base call.
            base.GetInfo(iID);
            GetElemInfo();
        }

        /// <summary>
        /// Same sequence as GetInfo(ushort), without an explicit id.
        /// </summary>
        public override void GetInfo()
        {
            base.GetInfo();
            GetElemInfo();
        }

        /// <summary>
        /// Info index is the column number in the entity's field list. The order must match
        /// FillEntityInfo exactly, and new fields may only be appended, because older entities with
        /// fewer fields stop early and keep their defaults.
        /// </summary>
        public void GetElemInfo()
        {
            string str;
            // Only the columns present are visited; an entity with 60 entries yields columns 0 to
            // 59. Columns past 98 match no case and are ignored.
            for (int i = 0; i < Info.Count; i++)
            {
                str = Info[i];
                switch (i)
                {
                    // A "$hole" entity carries only its PosKey. Returning here also skips
                    // HandleCorners, so ExtraMat, CncData and CncEdgeOD are set before returning.
                    case 0: PosKey = str;
                        if (PosKey == "$hole")
                        {
                            if (ExtraMat == null) ExtraMat = new ExtraMaterialList();
                            if (CncData == null) CncData = new EinfoCncSettingList();
                            if (CncEdgeOD == null) CncEdgeOD = "0000";
                            return;
                        }
                        break;
                    case 1: ElemKey = str; break;
                    // Splits the packed core material text into key, quantity and thickness for
                    // materials 1 and 2.
                    case 2: SetOsnMat(str); break;
                    // Numbers go through StrToFloatDef(0), so a blank or unreadable value yields 0
                    // instead of throwing.
                    case 3: this.L = str.StrToFloatDef(0); break;
                    case 4: this.W = str.StrToFloatDef(0); break;
                    case 5: this.T = str.StrToFloatDef(0); break;
                    case 6: ElemNr = str.StrToIntDef(0); break;
                    case 7: EFmat = str; break;
                    case 8: EBmat = str; break;
                    case 9: ELmat = str; break;
                    case 10: ERmat = str; break;
                    // Surface fields are stored as "material|flag". A missing flag defaults to
                    // "1", so older data keeps the surface enabled.
                    case 11: SFmat = str.Parse('|', 0); UseSF = str.Parse('|', 1, "1").StrToBool(true); break;
                    case 12: SBmat = str.Parse('|', 0); UseSB = str.Parse('|', 1, "1").StrToBool(true); break;
                    case 13: VFmat = str; break;
                    case 14: VBmat = str; break;
                    case 15: EFthk = str.StrToFloatDef(0); break;
                    case 16: EBthk = str.StrToFloatDef(0); break;
                    case 17: ELthk = str.StrToFloatDef(0); break;
                    case 18: ERthk = str.StrToFloatDef(0); break;
                    // Column 19 is "program@field" for Cnc1 and CncField.
                    case 19: SetCnc(str, 1); break;
                    case 20: Picture = str; break;
                    case 21: Plan = str; break;
                    case 22: Remark = str; break;
                    case 23: Remark2 = str; break;
                    case 24: SetCnc(str, 2); break;
                    case 25: nad_dol_reserved = str.StrToIntDef(0); break;//nad_dol_reserved
                    case 26: nad_sir_reserved = str.StrToIntDef(0); break;//nad_sir_reserved
                    // Stored as the integer that FillEntityInfo wrote and cast straight back to
                    // VogalTypes.
                    case 27: this.Corner1 = (VogalTypes)str.StrToIntDef(0); break;
                    case 28: this.Corner2 = (VogalTypes)str.StrToIntDef(0); break;
                    case 29: this.Corner3 = (VogalTypes)str.StrToIntDef(0); break;
                    case 30: this.Corner4 = (VogalTypes)str.StrToIntDef(0); break;
                    case 31: this.EFrib = str.StrToFloatDef(0); break;
                    case 32: this.EBrib = str.StrToFloatDef(0); break;
                    case 33: this.ELrib = str.StrToFloatDef(0); break;
                    case 34: this.ERrib = str.StrToFloatDef(0); break;
                    case 35: this.EFlenP = str.StrToFloatDef(0); break;
                    case 36: this.EBlenP = str.StrToFloatDef(0); break;
                    case 37: this.ELlenP = str.StrToFloatDef(0); break;
                    case 38: this.ERlenP = str.StrToFloatDef(0); break;
                    // "type;radius" into Surface and SurfaceRad.
                    case 39: SetPovrPol(str); break;
                    case 40: this.CorOD_LL = str.StrToFloatDef(0); break;
                    case 41: this.CorOD_WF = str.StrToFloatDef(0); break;
                    case 42: this.CorOD_T = str.StrToFloatDef(0); break;
                    // Four ';'-separated flags into EFba, EBba, ELba and ERba.
                    case 43: SetNalPZ(str); break;
                    case 44: Texture = str.StrToIntDef(0); break;
                    // Replaces the list from the constructor with the parsed one.
                    case 45: ExtraMat = ExtraMaterialList.Parse(str); break;
                    case 46: Box = str; break;
                    case 47: Box2 = str; break;
                    case 48: ElemKey2 = str; break;
                    case 49: Remark3 = str; break;
                    case 50: OverQty = str.StrToIntDef(0); break;
                    // "#eid_eidM" into Eid and EidM.
                    case 51: SetEid(str); break;
                    // Bool columns read with StrToBool(true) fall back to true when the text is
                    // unreadable.
                    case 52: Cnc = str.StrToBool(true); break;
                    case 53: DefTexture = str.StrToBool(true); break;
                    case 54: iid_corr = str.StrToIntDef(0); break;
                    case 55: ElemDesc = str; break;
                    case 56: CncData = EinfoCncSettingList.Parse(str); break;
                    // Unreadable text gives ElementTypes.Other, the same value EInfo(0) sets.
                    case 57: MTproType = (ElementTypes)str.StrToIntDef((int)ElementTypes.Other); break;
                    case 58: BlokID = str; break;
                    case 59: BlokElemID = str; break;
                    case 60: tst2 = str; break;
                    // '#'-separated cut data for the four sides.
                    case 61: SetCutData(str); break;
                    // Shorter stored values are reset so the CNC edge flag properties can always
                    // index 4 characters.
                    case 62: CncEdgeOD = str; if (CncEdgeOD.Length < 4) CncEdgeOD = "0000"; break;
                    case 63: SF2mat = str; break;
                    case 64: SB2mat = str; break;
                    case 65: MulWithPosQty = str.StrToBool(true); break;
                    // Falls back to 1.0 rather than 0, matching the EInfo(0) default.
                    case 66: Qty = str.StrToFloatDef(1.0); break;
                    case 67: EFet = str; break;
                    case 68: EBet = str; break;
                    case 69: ELet = str; break;
                    case 70: ERet = str; break;
                    case 71: AutoOD_WF = str.StrToFloatDef(0.0); break;
                    case 72: AutoOD_WB = str.StrToFloatDef(0.0); break;
                    case 73: AutoOD_LL = str.StrToFloatDef(0.0); break;
                    case 74: AutoOD_LR = str.StrToFloatDef(0.0); break;
                    case 75: CorOD_LR = str.StrToFloatDef(0.0); break;
                    case 76: CorOD_WB = str.StrToFloatDef(0.0); break;
                    case 77: MonOD_LL = str.StrToFloatDef(0.0); break;
                    case 78: MonOD_LR = str.StrToFloatDef(0.0); break;
                    case 79: MonOD_WF = str.StrToFloatDef(0.0); break;
                    case 80: MonOD_WB = str.StrToFloatDef(0.0); break;
                    case 81: DirLine = str.StrToBool(true); break;
                    case 82: Cnc3 = str; break;
                    case 83: Cnc4 = str; break;
                    case 84: EFcncProg = str; break;
                    case 85: EBcncProg = str; break;
                    case 86: ELcncProg = str; break;
                    case 87: ERcncProg = str; break;
                    case 88: CncList = str; break;
                    // Falls back to 1, the EInfo(0) default.
                    case 89: Ks = str.StrToIntDef(1); break;
                    case 90: Saw = str.StrToBool(true); break;
                    case 91: MTproTreeInfo = str; break;
                    // Unlike the other bool columns in this switch, an unreadable value gives
                    // false.
                    case 92: ChangeSides = str.StrToBool(false); break;
                    case 93: ProductionType = (ProductionTypes)str.StrToIntDef(0); break;
                    case 94: MTproTreeName = str; break;
                    case 95: Picture2 = str; break;
                    case 96: CalculateElemThk = str.StrToBool(true); break;
                    case 97: MatKenn = str; break;
                    // The last column read; a value appended after it needs a new case here.
                    case 98: MTproRef = str.StrToInt(); break;
                }
            }
            // Corners are normalised after all edge thicknesses are read. This depends on columns
            // 15-18 and 27-30 both being loaded first.
            HandleCorners();
            // After this, ExtraMat and CncData are non-null whether or not columns 45 and 56 were
            // present.
            if (ExtraMat == null)
                ExtraMat = new ExtraMaterialList();
            if (CncData == null)
                CncData = new EinfoCncSettingList();
        }

        /// <summary>
        /// Writes every field in column order, 0 to 98. The position of each Add is the column
        /// index read back by GetElemInfo, so reordering breaks stored drawings.
        /// </summary>
        public void FillEntityInfo()
        {
            // Info is rebuilt from scratch, so the order of the Add calls alone sets each column
            // index.
            Info.Clear();
            Info.Add(PosKey);
            Info.Add(ElemKey);
            // GetOsnMat also refreshes MatKenn as a side effect, before MatKenn is written at
            // column 97.
            Info.Add(GetOsnMat());
            // Doubles are written with FormatUni and read back with StrToFloatDef.
            Info.Add(L.FormatUni());
            Info.Add(W.FormatUni());
            Info.Add(T.FormatUni());
            Info.Add(ElemNr.ToString());
            Info.Add(EFmat);
            Info.Add(EBmat);
            Info.Add(ELmat);
            Info.Add(ERmat);
            // Written as "material|0" or "material|1" via Convert.ToInt16; a null SFmat with UseSF
            // true gives "|1".
            Info.Add(SFmat + "|" + Convert.ToInt16(UseSF).ToString());
            Info.Add(SBmat + "|" + Convert.ToInt16(UseSB).ToString());
            Info.Add(VFmat);
            Info.Add(VBmat);
            Info.Add(EFthk.FormatUni());
            Info.Add(EBthk.FormatUni());
            Info.Add(ELthk.FormatUni());
            Info.Add(ERthk.FormatUni());
            // GetCnc(1) gives "Cnc1@CncField", read back by SetCnc(str, 1).
            Info.Add(GetCnc(1));
            Info.Add(Picture);
            Info.Add(Plan);
            Info.Add(Remark);
            Info.Add(Remark2);
            Info.Add(GetCnc(2));
            Info.Add(nad_dol_reserved.ToString());
            Info.Add(nad_sir_reserved.ToString());
            Info.Add(((int)Corner1).ToString());
            Info.Add(((int)Corner2).ToString());
            Info.Add(((int)Corner3).ToString());
            Info.Add(((int)Corner4).ToString());
            Info.Add(EFrib.FormatUni());
            Info.Add(EBrib.FormatUni());
            Info.Add(ELrib.FormatUni());
            Info.Add(ERrib.FormatUni());
            Info.Add(EFlenP.FormatUni());
            Info.Add(EBlenP.FormatUni());
            Info.Add(ELlenP.FormatUni());
            Info.Add(ERlenP.FormatUni());
            // Column 39 as "type;radius".
            Info.Add(GetPovrPol());//39
            Info.Add(CorOD_LL.FormatUni());
            Info.Add(CorOD_WF.FormatUni());
            Info.Add(CorOD_T.FormatUni());
            Info.Add(GetNalPZ());
            Info.Add(Texture.ToString());
            // Column 45; ExtraMaterialList.Parse reads this text back.
            Info.Add(ExtraMat.ToString());
            Info.Add(Box);
            Info.Add(Box2);
            Info.Add(ElemKey2);
            Info.Add(Remark3);
            Info.Add(OverQty.ToString());
            // Column 51, for example "#12_9999".
            Info.Add(GetEid());
            // Cnc and DefTexture use Convert.ToInt16, giving "1" or "0", while later bool columns
            // use BoolToStr; GetElemInfo reads both kinds with StrToBool.
            Info.Add(Convert.ToInt16(Cnc).ToString());
            Info.Add(Convert.ToInt16(DefTexture).ToString());
            Info.Add(iid_corr.ToString());//54
            Info.Add(ElemDesc);
            Info.Add(CncData.ToString());
            Info.Add(((int)MTproType).ToString());
            Info.Add(BlokID);
            Info.Add(BlokElemID);
            Info.Add(tst2);//60
            Info.Add(GetCutData());
            // Column 62 is written as it stands; GetElemInfo resets it to "0000" only when it is
            // shorter than four characters.
            Info.Add(CncEdgeOD);
            Info.Add(SF2mat);
            Info.Add(SB2mat);
            Info.Add(this.MulWithPosQty.BoolToStr());//65
            // Qty is written with 4 decimals, unlike the other doubles, which use the default
            // FormatUni.
            Info.Add(Qty.FormatUni(4));//66
            Info.Add(EFet);
            Info.Add(EBet);
            Info.Add(ELet);//69
            Info.Add(ERet);
            Info.Add(AutoOD_WF.FormatUni());//71
            Info.Add(AutoOD_WB.FormatUni());//72
            Info.Add(AutoOD_LL.FormatUni());//73
            Info.Add(AutoOD_LR.FormatUni());//74
            Info.Add(CorOD_LR.FormatUni());//75
            Info.Add(CorOD_WB.FormatUni());//76
            Info.Add(MonOD_LL.FormatUni());//77
            Info.Add(MonOD_LR.FormatUni());//78
            Info.Add(MonOD_WF.FormatUni());//79
            Info.Add(MonOD_WB.FormatUni());//80
            Info.Add(DirLine.BoolToStr());//81;
            Info.Add(Cnc3);
            Info.Add(Cnc4);
            Info.Add(EFcncProg);//84
            Info.Add(EBcncProg);
            Info.Add(ELcncProg);
            Info.Add(ERcncProg);
            Info.Add(CncList);//88
            Info.Add(Ks.ToString());//89
            Info.Add(Saw.BoolToStr());//90
            Info.Add(MTproTreeInfo);//91
            Info.Add(ChangeSides.BoolToStr());//92
            Info.Add(((int)ProductionType).ToString());//93
            Info.Add(MTproTreeName);//94
            Info.Add(Picture2);//95
            Info.Add(CalculateElemThk.BoolToStr());//96
            Info.Add(MatKenn);//97
            // Column 98, the last; a new value goes after this Add and needs a matching case 99 in
            // GetElemInfo.
            Info.Add(MTproRef.ToString());
        }

        /// <summary>
        /// Hand-written ids are never stored; 0 is returned to signal that nothing was written.
        /// </summary>
        public override ushort StoreInfo()
        {
            // Id returns the inherited id whenever that is non-zero, and a ushort can never exceed
            // HandWrittenStartIdx, so this check can only stop a write while id is 0 and _id holds
            // a hand-written value.
            if (Id > HandWrittenStartIdx) return 0;
            FillEntityInfo();
            return base.StoreInfo();
        }

        /// <summary>
        /// Only entities that already have a base id are rewritten.
        /// </summary>
        public override ushort ExChangeInfo()
        {
            // FillEntityInfo runs only after this check, so Info is left unchanged when 0 is
            // returned.
            if (id == 0) return 0;
            FillEntityInfo();
            return base.ExChangeInfo();
        }

        /// <summary>
        /// Parses "key1|qty1|thk1@key2|qty2|thk2". Example: "A|2|18@B|1|3" sets Mat1key A, Mat1qty
        /// 2, Mat1thk 18, Mat2key B, Mat2qty 1 and Mat2thk 3; plain "A" sets Mat1key A, Mat1qty 1,
        /// Mat1thk 0 and Mat2key to empty.
        /// </summary>
        internal void SetOsnMat(string str)
        {
            // Null or empty text leaves all six material values as they were.
            if (string.IsNullOrEmpty(str))
                return;
            int value;
            // Only the text before the first '@' and the text between the first and second '@' are
            // used; any further '@' part is ignored.
            string[] s1 = str.Split(new char[] { '@' });
            string[] s;
            string[] s2 = null;
            s = s1[0].Split(new char[] { '|' });
            if (s1.Length > 1)
                s2 = s1[1].Split(new char[] { '|' });
            this.Mat1key = s[0];
            if (s2 != null)
                this.Mat2key = s2[0];
            else
                this.Mat2key = "";
            // A non-numeric qty makes TryParse yield 0, not 1.
            if (s.Length > 1)
                int.TryParse(s[1], out value);
            else
                value = 1;
            this.Mat1qty = value;
            if (s.Length > 2)
                this.Mat1thk = s[2].StrToFloat();
            else
                this.Mat1thk = 0;
            // Without a "@" part, Mat2key is cleared, but Mat2qty and Mat2thk keep their previous
            // values.
            if (s2 != null)
            {
                if (s2.Length > 1)
                    int.TryParse(s2[1], out value);
                else
                    value = 1;
                this.Mat2qty = value;
                if (s2.Length > 2)
                    this.Mat2thk = s2[2].StrToFloat();
                else
                    this.Mat2thk = 0;
            }
        }

        /// <summary>
        /// Builds the text SetOsnMat parses. Example: Mat1key A, Mat1qty 2, Mat1thk 18 and a blank
        /// Mat2key give "A|2|" followed by 18 in FormatUni form, with no '@' part.
        /// </summary>
        string GetOsnMat()
        {
            string val = this.Mat1key + "|" + this.Mat1qty.ToString() + "|" + this.Mat1thk.FormatUni();
            // Material 2 is written only when its key is non-blank, so a blank key drops its qty
            // and thk on the next save.
            if (!string.IsNullOrEmpty(this.Mat2key) && this.Mat2key.Trim() != "")
                val += "@" + this.Mat2key + "|" + this.Mat2qty.ToString() + "|" + this.Mat2thk.FormatUni();
            string kenn;
            // Looks up MAT_MATHATCH for Mat1key in the MATERIALS data; an empty result clears
            // MatKenn.
            kenn = MelbeMex.Data.ReadString("MATERIALS", "MAT_MATHATCH", this.Mat1key);
            if (string.IsNullOrEmpty(kenn))
                this.MatKenn = "";
            else
                this.MatKenn = "MAT_KENN=" + kenn;
            return val;
        }

        /// <summary>
        /// Format "#eid_eidM". A missing second part or "-1" maps EidM to 9999; an unparsable part
        /// becomes 0.
        /// </summary>
        private void SetEid(string s_eid)
        {
            // Null or empty text leaves Eid and EidM unchanged.
            if (string.IsNullOrEmpty(s_eid))
                return;
            if (s_eid.StartsWith("#"))
                s_eid = s_eid.Remove(0, 1);
            string[] ss = s_eid.Split(new char[] { '_' });
            // TryParse sets Eid to 0 when the first part is not a valid unsigned number. Example:
            // "#12_-1" gives Eid 12 and EidM 9999, "#12_5" gives EidM 5, and "#12" gives EidM
            // 9999.
            UInt32.TryParse(ss[0], out Eid);

            if (ss.Length < 2 || ss[1] == "-1")
                EidM = 9999;
            else
                UInt32.TryParse(ss[1], out EidM);
        }

        /// <summary>
        /// Writes "#" + Eid + "_" + EidM, for example "#12_9999"; an EidM of 9999 is written as
        /// 9999, not as "-1", and SetEid reads either form back as 9999.
        /// </summary>
        private string GetEid()
        {
            string result = Eid.ToString() + "_";
            result += EidM.ToString();
            return "#" + result;
        }

        /// <summary>
        /// Joins the four flags in F, B, L, R order with ';', the order SetNalPZ reads.
        /// </summary>
        private string GetNalPZ()
        {
            string val;
            val = EFba.BoolToStr() + ";";
            val += EBba.BoolToStr() + ";";
            val += ELba.BoolToStr() + ";";
            val += ERba.BoolToStr();
            return val;
        }

        /// <summary>
        /// Four ';'-separated flags, F;B;L;R. Missing parts read as false.
        /// </summary>
        public void SetNalPZ(string nalPZ)
        {
            EFba = nalPZ.Parse(';', 0).StrToBool(false);
            EBba = nalPZ.Parse(';', 1).StrToBool(false);
            ELba = nalPZ.Parse(';', 2).StrToBool(false);
            ERba = nalPZ.Parse(';', 3).StrToBool(false);
        }

        /// <summary>
        /// "surface type;radius". Missing parts default to 0.
        /// </summary>
        public void SetPovrPol(string povr)
        {
            Surface = (PovrsinaTypes)povr.Parse(';', 0, "0").StrToIntDef(0);
            SurfaceRad = povr.Parse(';', 1, "0").StrToFloatDef(0);
        }

        /// <summary>
        /// Example: Surface 2 and SurfaceRad 5 give "2;" followed by 5 in FormatUni form.
        /// </summary>
        string GetPovrPol()
        {
            string val;
            val = ((int)Surface).ToString() + ";";
            val += SurfaceRad.FormatUni();
            return val;
        }

        /// <summary>
        /// A null program or field concatenates as empty, so GetCnc(1) with both null gives "@".
        /// </summary>
        string GetCnc(int num)
        {
            string val;
            if (num == 1)
                val = Cnc1 + "@" + CncField;
            else
                val = Cnc2 + "@" + CncField2;
            return val;
        }

        /// <summary>
        /// num 1 fills Cnc1/CncField; any other value fills Cnc2/CncField2. The text before '@' is
        /// the program and the text after is the field.
        /// </summary>
        public void SetCnc(string cnc_data, int num)
        {
            if (num == 1)
            {
                Cnc1 = cnc_data.Parse('@', 0);
                CncField = cnc_data.Parse('@', 1);
            }
            else
            {
                Cnc2 = cnc_data.Parse('@', 0);
                CncField2 = cnc_data.Parse('@', 1);
            }
        }

        /// <summary>
        /// Null parts concatenate as empty, and after ResetCutData the result is "###".
        /// </summary>
        private string GetCutData()
        {
            string val;
            val = EFcutData + "#";
            val += EBcutData + "#";
            val += ELcutData + "#";
            val += ERcutData;
            return val;
        }

        /// <summary>
        /// Four '#'-separated parts, in F, B, L, R order, matching GetCutData.
        /// </summary>
        public void SetCutData(string cut_data)
        {
            EFcutData = cut_data.Parse('#', 0);
            EBcutData = cut_data.Parse('#', 1);
            ELcutData = cut_data.Parse('#', 2);
            ERcutData = cut_data.Parse('#', 3);
        }

        /// <summary>
        /// Entities with fewer than 90 fields are treated as external data, not MTpro elements.
        /// </summary>
        public bool IsMTproElement()
        {
            // Example: ElemKey "E1" with 95 Info entries gives true, and the same key with an
            // 80-entry Info gives false. Info.Count reflects the last GetInfo or FillEntityInfo,
            // and the latter always leaves 99 entries.
            if (string.IsNullOrEmpty(ElemKey))
                return false;
            if (Info.Count < 90) //ako informacija ima manje od 90 to je eksterni data
                return false;
            // This compares against "$hole$", while GetElemInfo stops on PosKey "$hole".
            if (ElemKey == "$hole$")
                return false;

            return true;
        }

        /// <summary>
        /// MTproType Block takes precedence over the BlokID/BlokElemID test.
        /// </summary>
        public MtBlockTypes IsMTproBlock()
        {
            // IsBlock accepts only block headers, so a block member with both BlokID and
            // BlokElemID set gets NO_BLOCK here unless its MTproType is Block.
            if (MTproType == ElementTypes.Block)
                return MtBlockTypes.MTPRO_BLOCK;
            if (IsBlock())
                return MtBlockTypes.DOD_BLOCK;
            return MtBlockTypes.NO_BLOCK;
        }

        /// <summary>
        /// True when either the sandwich core or a front or back surface calls for the default
        /// oversize.
        /// </summary>
        public bool UseDefNadmera()
        {
            // Both checks run before the result is combined, and the method returns true if either
            // does. Example: Mat1qty 1, a blank Mat2key and SFmat "S" give false from the first
            // and true from the second, so true.
            bool carcassUsesNadmera = this.UseDefNadmeraOfSendwich();
            bool surfaceUsesNadmera = this.UseDefNadmeraOfSurface();
            if (carcassUsesNadmera == false) return surfaceUsesNadmera;
            return true;
        }

        public bool UseDefNadmeraOfSurface()
        {
            // Only whether SFmat or SBmat is non-blank counts; UseSF and UseSB are not consulted.
            if (string.IsNullOrWhiteSpace(SFmat) == false) return true;
            if (string.IsNullOrWhiteSpace(SBmat) == false) return true;
            return false;
        }

        public bool UseDefNadmeraOfSendwich()
        {
            if (Mat1qty > 1) return true;
            // Example: Mat2key "B" with Mat2qty 0 gives false, while IsSandwich returns true for
            // it.
            if (string.IsNullOrWhiteSpace(Mat2key) == false && Mat2qty >= 1) return true;
            return false;
        }

        //====================================================================//
        // neke pomocne f-je

        public void ResetAutoNadmera()
        {
            // Only the four AutoOD values are cleared; CorOD and MonOD keep theirs.
            AutoOD_WF = AutoOD_WB = AutoOD_LL = AutoOD_LR = 0;
        }

        public void ResetCutData()
        {
            // Sets empty strings rather than null.
            EFcutData = "";
            EBcutData = "";
            ELcutData = "";
            ERcutData = "";
        }

        public void ResetMozData()
        {
            // Clears EFcncProg to ERcncProg; Cnc1 to Cnc4 are left as they are.
            EFcncProg = "";
            EBcncProg = "";
            ELcncProg = "";
            ERcncProg = "";
        }

        /// <summary>
        /// The list is ':'-separated. Containment is a substring check, so a name that is part of
        /// an existing entry is not added. A null CncList is left null.
        /// </summary>
        public void AddCncMachine(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return;
            if (CncList == null)
                return;
            // Example: CncList "M10" and str "M1" return here because "M10" contains "M1".
            if (CncList.Contains(str))
                return;
            // The separator goes in only when the list already has text: "" then "A" gives "A",
            // then "B" gives "A:B".
            if (CncList != "")
                CncList += ":";
            CncList += str;
        }

        /// <summary>
        /// Moves each auto oversize one side along: LR goes to WF, WB to LR, LL to WB, and WF to
        /// LL.
        /// </summary>
        public void RotateCncRobNadmera()
        {
            // Same cycle that the branch of RotateEdges for Texture other than 1 applies to the
            // AutoOD values. Example: WF 1, LR 2, WB 3 and LL 4 become WF 2, LR 3, WB 4 and LL 1.
            double temp = AutoOD_WF;
            AutoOD_WF = AutoOD_LR;
            AutoOD_LR = AutoOD_WB;
            AutoOD_WB = AutoOD_LL;
            AutoOD_LL = temp;
        }

        /// <summary>
        /// Cycles cut data F&lt;-R&lt;-B&lt;-L&lt;-F, which is the same direction as the second
        /// branch of RotateEdges.
        /// </summary>
        public void RotateCutData()
        {
            // Example: F "f", B "b", L "l" and R "r" become F "r", R "b", B "l" and L "f".
            string temp=EFcutData;
            EFcutData=ERcutData;
            ERcutData=EBcutData;
            EBcutData=ELcutData;
            ELcutData=temp;
        }

        /// <summary>
        /// Loads catalogue defaults for elemKey, overwriting this panel's data. Corners stay None
        /// where neither adjacent edge has thickness.
        /// </summary>
        public void SetDefaultElemData(string posName, string elemKey)
        {
            // The catalogue element is built with this object's ExtraMat and CncData lists; those
            // references are not replaced here.
            Element element = new Element(elemKey, ExtraMat, CncData);
            // Values not assigned below, such as L, W, T, Qty, CncEdgeOD, the AutoOD values, cut
            // data and CncField, keep their current contents.
            ElemNr = element.ElemNr;
            PosKey = posName;
            ElemKey = elemKey;
            ElemKey2 = element.Key2;
            ElemDesc = element.Desc;

            Mat1key = element.Mat1_key;
            Mat1qty = element.Mat1_qty;
            Mat1thk = element.Mat1_thk;
            Mat2key = element.Mat2_key;
            Mat2qty = element.Mat2_qty;
            Mat2thk = element.Mat2_thk;

            EFmat = element.EFmat;
            EBmat = element.EBmat;
            ELmat = element.ELmat;
            ERmat = element.ERmat;
            EFthk = element.EFthk;
            EBthk = element.EBthk;
            ELthk = element.ELthk;
            ERthk = element.ERthk;
            EFrib = element.EFrib;
            EBrib = element.EBrib;
            ELrib = element.ELrib;
            ERrib = element.ERrib;
            EFlenP = element.EFlenP;
            EBlenP = element.EBlenP;
            ELlenP = element.ELlenP;
            ERlenP = element.ERlenP;

            EFba = element.EFba;
            EBba = element.EBba;
            ELba = element.ELba;
            ERba = element.ERba;

            EFet = element.EFet;
            EBet = element.EBet;
            ELet = element.ELet;
            ERet = element.ERet;

            // Corner1 sits between F and L, Corner2 between F and R, Corner3 between B and R, and
            // Corner4 between B and L.
            if (EFthk == 0 && ELthk == 0)
                Corner1 = VogalTypes.None;
            else
                Corner1 = element.Corner1;

            if (EFthk == 0 && ERthk == 0)
                Corner2 = VogalTypes.None;
            else
                Corner2 = element.Corner2;

            if (EBthk == 0 && ERthk == 0)
                Corner3 = VogalTypes.None;
            else
                Corner3 = element.Corner3;

            if (EBthk == 0 && ELthk == 0)
                Corner4 = VogalTypes.None;
            else
                Corner4 = element.Corner4;

            SFmat = element.SFmat;
            SBmat = element.SBmat;
            UseSF = element.UseSF;
            UseSB = element.UseSB;
            SF2mat = element.SF2mat;
            SB2mat = element.SB2mat;
            VFmat = element.VFmat;
            VBmat = element.VBmat;
            Surface = element.Surface;
            SurfaceRad = element.SurfaceRad;
            Texture = element.Texture;
            Plan = element.Plan;
            // Cnc1 and Cnc2 take the element's programs, while CncField and CncField2 keep their
            // current values.
            Cnc1 = element.CncProg;
            Cnc2 = element.CncProg2;
            Remark = element.Remark;
            Remark2 = element.Remark2;
            Remark3 = element.Remark3;
            Box = element.Box;
            Box2 = element.Box2;
            OverQty = element.OverQty;
            Cnc = element.Cnc;
            Saw = element.Saw;
            ProductionType = element.ProductionType;
            DefTexture = element.DefTexture;
            DirLine = element.DirLine;
            ChangeSides = element.ChangeSides;
            MulWithPosQty = element.MulWithPosQty;
            BlokID = element.BlokID;
            BlokElemID = element.BlokElemID;
            CorOD_LL = element.CorOD_LL;
            CorOD_LR = element.CorOD_LR;
            CorOD_WF = element.CorOD_WF;
            CorOD_WB = element.CorOD_WB;
            CorOD_T = element.CorOD_T;
            MonOD_LL = element.MonOD_LL;
            MonOD_LR = element.MonOD_LR;
            MonOD_WF = element.MonOD_WF;
            MonOD_WB = element.MonOD_WB;
        }

        /// <summary>
        /// The colour is applied in sequence, so the last valid colour wins. Priority, lowest to
        /// highest: core, SB, SF, SB2, SF2, VB, VF (rgb_eb holds VFmat).
        /// </summary>
        public void SetAttributes(CMegaAttributes attr, MTproBasicInfo minfo)
        {
            // All seven start as InvalidColor; any that no lookup changes stays invalid and is
            // skipped below.
            Color rgb, rgb_sf, rgb_sf2, rgb_sb, rgb_sb2, rgb_eb, rgb_vb;
            rgb = rgb_sf = rgb_sf2 = rgb_sb = rgb_sb2 = rgb_eb = rgb_vb = Megacad.Call.InvalidColor();

            switch (Global.SettingsMTpro.UseColor)
            {
                // In this mode only the element colour is read, so the other six stay invalid and
                // rgb is the only candidate.
                case UseColorTypes.ElementColor: rgb = Color.FromArgb(Element.ReadInteger(ElemKey, "EL_COLOUR", 0)); break;
                // MaterialColor2 and the default case read the same seven materials and differ
                // only in the key they read, MAT_COL2 versus MAT_COL.
                case UseColorTypes.MaterialColor2:
                    rgb = Color.FromArgb(Material.ReadInteger(Mat1key, "MAT_COL2", 0));
                    rgb_sb = Color.FromArgb(Material.ReadInteger(SBmat, "MAT_COL2", 0));
                    rgb_sf = Color.FromArgb(Material.ReadInteger(SFmat, "MAT_COL2", 0));
                    rgb_sb2 = Color.FromArgb(Material.ReadInteger(SB2mat, "MAT_COL2", 0));
                    rgb_sf2 = Color.FromArgb(Material.ReadInteger(SF2mat, "MAT_COL2", 0));
                    rgb_eb = Color.FromArgb(Material.ReadInteger(VFmat, "MAT_COL2", 0));
                    rgb_vb = Color.FromArgb(Material.ReadInteger(VBmat, "MAT_COL2", 0));
                    break;
                default:
                    rgb = Color.FromArgb(Material.ReadInteger(Mat1key, "MAT_COL", 0));
                    rgb_sb = Color.FromArgb(Material.ReadInteger(SBmat, "MAT_COL", 0));
                    rgb_sf = Color.FromArgb(Material.ReadInteger(SFmat, "MAT_COL", 0));
                    rgb_sb2 = Color.FromArgb(Material.ReadInteger(SB2mat, "MAT_COL", 0));
                    rgb_sf2 = Color.FromArgb(Material.ReadInteger(SF2mat, "MAT_COL", 0));
                    rgb_eb = Color.FromArgb(Material.ReadInteger(VFmat, "MAT_COL", 0));
                    rgb_vb = Color.FromArgb(Material.ReadInteger(VBmat, "MAT_COL", 0));
                    break;
            }

            // Each check is separate, so an invalid colour leaves the value set by the one before
            // it. Example: valid core and SF colours with every other one invalid give the SF
            // colour.
            if (rgb != Megacad.Call.InvalidColor()) attr.rgb = rgb;
            if (rgb_sb != Megacad.Call.InvalidColor()) attr.rgb = rgb_sb;
            if (rgb_sf != Megacad.Call.InvalidColor()) attr.rgb = rgb_sf;
            if (rgb_sb2 != Megacad.Call.InvalidColor()) attr.rgb = rgb_sb2;
            if (rgb_sf2 != Megacad.Call.InvalidColor()) attr.rgb = rgb_sf2;
            if (rgb_vb != Megacad.Call.InvalidColor()) attr.rgb = rgb_vb;
            if (rgb_eb != Megacad.Call.InvalidColor()) attr.rgb = rgb_eb;

            // Reused for the layer, group and line-width lookups; each catalogue read defaults to
            // InvalidAttribute, so a missing entry fails the less-than test and leaves attr
            // unchanged. A valid value is narrowed to ushort for layer and group.
            uint i;

            // A layer or group from minfo overrides the element catalogue value, as long as it is
            // below InvalidAttribute.
            if (minfo != null && minfo.Layer < Megacad.Call.InvalidAttribute())
            {
                attr.lay = (ushort)minfo.Layer;
            }
            else
            {
                i = Element.ReadInteger(ElemKey, "EL_LAYER", Megacad.Call.InvalidAttribute());
                if (i < Megacad.Call.InvalidAttribute())
                    attr.lay = (ushort)i;
            }

            if (minfo != null && minfo.Group < Megacad.Call.InvalidAttribute())
            {
                attr.grp = (ushort)minfo.Group;
            }
            else
            {
                i = Element.ReadInteger(ElemKey, "EL_GROUP", Megacad.Call.InvalidAttribute());
                if (i < Megacad.Call.InvalidAttribute())
                    attr.grp = (ushort)i;
            }

            // Line width has no minfo override and is narrowed to a byte.
            i = Element.ReadInteger(ElemKey, "EL_LIN_WID", Megacad.Call.InvalidAttribute());
            if (i < Megacad.Call.InvalidAttribute())
                attr.wid = (byte)i;
        }

        /// <summary>
        /// Panel thickness is the core layers (thickness times quantity) plus every surface and
        /// veneer layer. It subtracts Global.SettingsData.CalibrationThk once if any edge has
        /// EFba/EBba/ELba/ERba set. Example: core 18 x 1, SF 0.8, SB 0.8, one flag set, calibration
        /// 0.5 gives 19.1.
        /// </summary>
        public double GetElemThk()
        {
            // elemThk1 and elemThk2 end up holding core thickness times quantity; the six layer
            // locals start at 0 and are replaced by catalogue reads.
            double elemThk1, elemThk2;
            double SFthk = 0;
            double SBthk = 0;
            double SF2thk = 0;
            double SB2thk = 0;
            double VFthk = 0;
            double VBthk = 0;
            double ElemThk;
            bool argWriteOnDbHappened = false;

            // If Mat1key does not resolve (empty Desc), the key is replaced by its substitute and
            // re-read. Because Mat1key changes, the entity is rewritten at the end.
            mat1= Material.Create(Mat1key, null, null, 0);
            if (string.IsNullOrEmpty(mat1.Desc))
            {
                Mat1key = MATERIALSUBST.CheckSubstituteMaterial(Mat1key);
                mat1 = Material.Create(Mat1key, null, null, 0);
                argWriteOnDbHappened = true;
            }
            
            mat2 = Material.Create(Mat2key, null, null, 0);

            // For materials whose WorkUnit is "M3", the thickness stored on the panel
            // (Mat1thk/Mat2thk) is used instead of the catalogue thickness.
            if (mat1.WorkUnit == "M" + '3')
                elemThk1 = Mat1thk;
            else
                elemThk1 = mat1.Thk;

            if (mat2.WorkUnit == "M" + '3')
                elemThk2 = Mat2thk;
            else
                elemThk2 = mat2.Thk;

            // Mat2qty multiplies here, but the -99 fallback for mat 2 further down does not
            // multiply it again, unlike mat 1.
            elemThk1 *= Mat1qty;
            // Example: catalogue thickness 8 with Mat1qty 2 gives 16 for the core.
            elemThk2 *= Mat2qty;

            // -99 is the sentinel for "not found". Each layer that comes back as -99 is retried
            // below through a substitute material key, with 0 as the final default.
            SFthk = Material.ReadFloat(SFmat, "MAT_THICK", -99d, false);
            SBthk = Material.ReadFloat(SBmat, "MAT_THICK", -99d, false);
            SF2thk = Material.ReadFloat(SF2mat, "MAT_THICK", -99d, false);
            SB2thk = Material.ReadFloat(SB2mat, "MAT_THICK", -99d, false);
            VFthk = Material.ReadFloat(VFmat, "MAT_THICK", -99d, false);
            VBthk = Material.ReadFloat(VBmat, "MAT_THICK", -99d, false);

            // A disabled surface side contributes 0, but a -99 still gets multiplied. So for a
            // disabled side, 0 is never retried, and -99 only stays -99 when UseSF/UseSB is true.
            SFthk *= Convert.ToInt16(UseSF);
            SBthk *= Convert.ToInt16(UseSB);

            // The retry writes the substituted key back into the property. That is why the flag is
            // set and ExChangeInfo persists the new keys.
            if (elemThk1 == -99d)
            {
                // The substitute lookup runs only for a non-empty key. The second read uses 0 as
                // its default, so a key still missing from the catalogue adds 0 and is not retried
                // again.
                if (Mat1key != "")
                {
                    Mat1key = MATERIALSUBST.CheckSubstituteMaterial(Mat1key);
                }
                elemThk1 = Material.ReadFloat(Mat1key, "MAT_THICK", 0, false);
                elemThk1 *= Mat1qty;
                argWriteOnDbHappened = true;
            }

            if (elemThk2 == -99d)
            {
                if (Mat2key != "")
                {
                    Mat2key = MATERIALSUBST.CheckSubstituteMaterial(Mat2key);
                }
                elemThk2 = Material.ReadFloat(Mat2key, "MAT_THICK", 0, false);
                argWriteOnDbHappened = true;
            }

            // SF, SB, SF2, SB2, VF and VB repeat the same retry, each writing its substituted key
            // back into its own property.
            if (SFthk == -99d)
            {
                if (SFmat != "")
                {
                    SFmat = MATERIALSUBST.CheckSubstituteMaterial(SFmat);
                }
                SFthk = Material.ReadFloat(SFmat, "MAT_THICK", 0, false);
                argWriteOnDbHappened = true;
            }

            if (SBthk == -99d)
            {
                if (SBmat != "")
                {
                    SBmat = MATERIALSUBST.CheckSubstituteMaterial(SBmat);
                }
                SBthk = Material.ReadFloat(SBmat, "MAT_THICK", 0, false);
                argWriteOnDbHappened = true;
            }

            if (SF2thk == -99d)
            {
                if (SF2mat != "")
                {
                    SF2mat = MATERIALSUBST.CheckSubstituteMaterial(SF2mat);
                }
                SF2thk = Material.ReadFloat(SF2mat, "MAT_THICK", 0, false);
                argWriteOnDbHappened = true;
            }

            if (SB2thk == -99d)
            {
                if (SB2mat != "")
                {
                    SB2mat = MATERIALSUBST.CheckSubstituteMaterial(SB2mat);
                }
                SB2thk = Material.ReadFloat(SB2mat, "MAT_THICK", 0, false);
                argWriteOnDbHappened = true;
            }

            if (VFthk == -99d)
            {
                if (VFmat != "")
                {
                    VFmat = MATERIALSUBST.CheckSubstituteMaterial(VFmat);
                }
                VFthk = Material.ReadFloat(VFmat, "MAT_THICK", 0, false);
                argWriteOnDbHappened = true;
            }

            if (VBthk == -99d)
            {
                if (VBmat != "")
                {
                    VBmat = MATERIALSUBST.CheckSubstituteMaterial(VBmat);
                }
                VBthk = Material.ReadFloat(VBmat, "MAT_THICK", 0, false);
                argWriteOnDbHappened = true;
            }

            // Example: core 8 x 2 = 16, material 2 at 3 x 1 = 3, VF 0.6 and every other layer 0
            // sum to 19.6 before calibration.
            ElemThk = elemThk1 + elemThk2 + SFthk + SBthk + SF2thk + SB2thk + VFthk + VBthk;
            // The calibration subtraction applies once per panel, not once per flagged edge.
            if (EFba || EBba || ERba || ELba)
            {
                // Example: a sum of 19.6 with a calibration value of 0.5 gives 19.1, whether one
                // flag or all four are set.
                ElemThk = ElemThk - Global.SettingsData.CalibrationThk;
            }
            // ExChangeInfo returns 0 without writing when id is 0, so a new, unstored EInfo keeps
            // substituted keys only in memory.
            if (argWriteOnDbHappened)
            {
                // ExChangeInfo runs FillEntityInfo, which writes the substituted keys and
                // recomputes MatKenn through GetOsnMat.
                this.ExChangeInfo();
            }
            return ElemThk;
        }

        /// <summary>
        /// Rotates all per-edge and per-corner data a quarter turn. Texture 1 selects one
        /// direction, and any other value selects the opposite. rot is only ever ±PI/2, so the
        /// 1.5·PI test never matches alone.
        /// </summary>
        public void RotateEdges()
        {
            // bTemp, dTemp and sTemp each carry the first value of a four-way cycle.
            bool bTemp;
            double dTemp;
            string sTemp;
            double rot;

            if (Texture == 1)
                rot = Math.PI * 0.5;
            else
                rot = -Math.PI * 0.5;

            // Branch for Texture 1: each side takes the data of the next one, F from L, L from B,
            // B from R and R from F. Example: ELthk 2 with the other thicknesses 0 gives EFthk 2.
            if (rot == Math.PI * 0.5)
            {
                sTemp = EFmat;
                EFmat = ELmat;
                ELmat = EBmat;
                EBmat = ERmat;
                ERmat = sTemp;

                dTemp = EFthk;
                EFthk = ELthk;
                ELthk = EBthk;
                EBthk = ERthk;
                ERthk = dTemp;

                dTemp = EFrib;
                EFrib = ELrib;
                ELrib = EBrib;
                EBrib = ERrib;
                ERrib = dTemp;

                dTemp = EFlenP;
                EFlenP = ELlenP;
                ELlenP = EBlenP;
                EBlenP = ERlenP;
                ERlenP = dTemp;

                // The edge flags follow the same pattern, so whether any flag is set, and with it
                // the calibration step in GetElemThk, stays the same after rotation.
                bTemp = EFba;
                EFba = ELba;
                ELba = EBba;
                EBba = ERba;
                ERba = bTemp;

                // The CNC flags go through the CncEdgeOD setters, so each assignment rewrites the
                // packed string one character at a time.
                bTemp = EFcnc;
                EFcnc = ELcnc;
                ELcnc = EBcnc;
                EBcnc = ERcnc;
                ERcnc = bTemp;

                sTemp = EFcncProg;
                EFcncProg = ELcncProg;
                ELcncProg = EBcncProg;
                EBcncProg = ERcncProg;
                ERcncProg = sTemp;

                sTemp = EFet;
                EFet = ELet;
                ELet = EBet;
                EBet = ERet;
                ERet = sTemp;

                // Corner1 takes Corner4, Corner2 takes Corner1, Corner3 takes Corner2 and Corner4
                // takes Corner3. With Corner1 between F and L, the new F is the old L and the new
                // L is the old B, so the new Corner1 is the old L-B corner, Corner4.
                VogalTypes v = Corner4;
                Corner4 = Corner3;
                Corner3 = Corner2;
                Corner2 = Corner1;
                Corner1 = v;

                // CorOD, MonOD and AutoOD values cycle WF from LL, LL from WB, WB from LR and LR
                // from WF, the same pattern as the edges.
                dTemp = CorOD_WF;
                CorOD_WF = CorOD_LL;
                CorOD_LL = CorOD_WB;
                CorOD_WB = CorOD_LR;
                CorOD_LR = dTemp;

                dTemp = MonOD_WF;
                MonOD_WF = MonOD_LL;
                MonOD_LL = MonOD_WB;
                MonOD_WB = MonOD_LR;
                MonOD_LR = dTemp;
                dTemp = AutoOD_WF;
                AutoOD_WF = AutoOD_LL;
                AutoOD_LL = AutoOD_WB;
                AutoOD_WB = AutoOD_LR;
                AutoOD_LR = dTemp;
            }
            else if (rot == Math.PI * 1.5 || rot == -Math.PI * 0.5)
            {
                // Opposite branch: F from R, R from B, B from L and L from F. Example: ERthk 2
                // with the other thicknesses 0 gives EFthk 2.
                sTemp = EFmat;
                EFmat = ERmat;
                ERmat = EBmat;
                EBmat = ELmat;
                ELmat = sTemp;

                dTemp = EFthk;
                EFthk = ERthk;
                ERthk = EBthk;
                EBthk = ELthk;
                ELthk = dTemp;

                dTemp = EFrib;
                EFrib = ERrib;
                ERrib = EBrib;
                EBrib = ELrib;
                ELrib = dTemp;

                dTemp = EFlenP;
                EFlenP = ERlenP;
                ERlenP = EBlenP;
                EBlenP = ELlenP;
                ELlenP = dTemp;

                bTemp = EFba;
                EFba = ERba;
                ERba = EBba;
                EBba = ELba;
                ELba = bTemp;

                bTemp = EFcnc;
                EFcnc = ERcnc;
                ERcnc = EBcnc;
                EBcnc = ELcnc;
                ELcnc = bTemp;

                sTemp = EFcncProg;
                EFcncProg = ERcncProg;
                ERcncProg = EBcncProg;
                EBcncProg = ELcncProg;
                ELcncProg = sTemp;

                sTemp = EFet;
                EFet = ERet;
                ERet = EBet;
                EBet = ELet;
                ELet = sTemp;

                // Corners cycle the other way. The new F is the old R and the new L is the old F,
                // so the new Corner1 is the old F-R corner, Corner2.
                VogalTypes v = Corner1;
                Corner1 = Corner2;
                Corner2 = Corner3;
                Corner3 = Corner4;
                Corner4 = v;

                // The values cycle WF from LR, LR from WB, WB from LL and LL from WF, matching
                // RotateCncRobNadmera for the AutoOD values.
                dTemp = CorOD_WF;
                CorOD_WF = CorOD_LR;
                CorOD_LR = CorOD_WB;
                CorOD_WB = CorOD_LL;
                CorOD_LL = dTemp;

                dTemp = MonOD_WF;
                MonOD_WF = MonOD_LR;
                MonOD_LR = MonOD_WB;
                MonOD_WB = MonOD_LL;
                MonOD_LL = dTemp;
                dTemp = AutoOD_WF;
                AutoOD_WF = AutoOD_LR;
                AutoOD_LR = AutoOD_WB;
                AutoOD_WB = AutoOD_LL;
                AutoOD_LL = dTemp;
            }
        }

        /// <summary>
        /// Replaces the element key, the core, edge, SF/SB and VF/VB material keys, and every extra
        /// material key with their substitutes.
        /// </summary>
        internal void ProcessSubstitutes()
        {
            ElemKey = ELEMENTSUBST.CheckSubstituteElement(ElemKey);
            Mat1key = MATERIALSUBST.CheckSubstituteMaterial(Mat1key);
            Mat2key = MATERIALSUBST.CheckSubstituteMaterial(Mat2key);
            EFmat = MATERIALSUBST.CheckSubstituteMaterial(EFmat);
            EBmat = MATERIALSUBST.CheckSubstituteMaterial(EBmat);
            ELmat = MATERIALSUBST.CheckSubstituteMaterial(ELmat);
            ERmat = MATERIALSUBST.CheckSubstituteMaterial(ERmat);
            SFmat = MATERIALSUBST.CheckSubstituteMaterial(SFmat);
            SBmat = MATERIALSUBST.CheckSubstituteMaterial(SBmat);
            VFmat = MATERIALSUBST.CheckSubstituteMaterial(VFmat);
            VBmat = MATERIALSUBST.CheckSubstituteMaterial(VBmat);
            // The extra material entries are changed in place, so an EInfo that shares this list
            // through AssignFrom or Clone sees the same changes.
            foreach (ExtraMaterial extm in ExtraMat)
            {
                extm.MatKey = MATERIALSUBST.CheckSubstituteMaterial(extm.MatKey);
            }
        }

        /// <summary>
        /// VF or VB wins only if its material has a non-zero MAT_COL. SF or SB wins whenever it is
        /// set. Otherwise the core material is used.
        /// </summary>
        internal string GetOPGLmatKey()
        {
            // Example: VFmat "V" with MAT_COL 0 and SFmat "S" returns "S"; with all four blank and
            // Mat1key "A" it returns "A". Null and empty keys are skipped, but a key of only
            // spaces counts as set.
            string mkey;
            if (VFmat != null && VFmat!="")
            {
                if (Data.ReadInteger("MATERIALS", "MAT_COL", VFmat) != 0)
                    return VFmat;
            }
            if (VBmat != null && VBmat != "")
            {
                if (Data.ReadInteger("MATERIALS", "MAT_COL", VBmat) != 0)
                    return VBmat;
            }
            if (SFmat != null && SFmat != "")
            {
                return SFmat;
            }
            if (SBmat != null && SBmat != "")
            {
                return SBmat;
            }
            mkey = Mat1key;
            return mkey;
        }

        /// <summary>
        /// Three passes. First, an unset corner between two edged sides becomes L. Next, a corner
        /// with no edge on either side is forced to None. Last, with only one edged side, the
        /// corner is L if F or B carries the edge and B if L or R does.
        /// </summary>
        internal void HandleCorners()
        {
            // Example: EFthk 2, ELthk 0 and Corner1 None pass the first two steps untouched and
            // end as L in the third; EFthk 0, ELthk 0 and Corner1 B end as None; EFthk 2, ELthk 1
            // and Corner1 B stay B.
            if (Corner1 == VogalTypes.None && EFthk != 0 && ELthk != 0)
                Corner1 = VogalTypes.L;
            if (Corner2 == VogalTypes.None && EFthk != 0 && ERthk != 0)
                Corner2 = VogalTypes.L;
            if (Corner3 == VogalTypes.None && EBthk != 0 && ERthk != 0)
                Corner3 = VogalTypes.L;
            if (Corner4 == VogalTypes.None && EBthk != 0 && ELthk != 0)
                Corner4 = VogalTypes.L;

            if (EFthk == 0 && ELthk == 0)
                Corner1 = VogalTypes.None;
            if (EFthk == 0 && ERthk == 0)
                Corner2 = VogalTypes.None;
            if (EBthk == 0 && ERthk == 0)
                Corner3 = VogalTypes.None;
            if (EBthk == 0 && ELthk == 0)
                Corner4 = VogalTypes.None;
            
            // For a corner still None, this acts only when exactly one adjacent side has
            // thickness; with both at 0 it stays None.
            if (Corner1 == VogalTypes.None)
            {
                if (EFthk != 0 && ELthk == 0)
                    Corner1 = VogalTypes.L;
                else if (EFthk == 0 && ELthk != 0)
                    Corner1 = VogalTypes.B;
            }

            if (Corner2 == VogalTypes.None)
            {
                if (EFthk != 0 && ERthk == 0)
                    Corner2 = VogalTypes.L;
                else if (EFthk == 0 && ERthk != 0)
                    Corner2 = VogalTypes.B;
            }

            if (Corner3 == VogalTypes.None)
            {
                if (EBthk != 0 && ERthk == 0)
                    Corner3 = VogalTypes.L;
                else if (EBthk == 0 && ERthk != 0)
                    Corner3 = VogalTypes.B;
            }

            if (Corner4 == VogalTypes.None)
            {
                if (EBthk != 0 && ELthk == 0)
                    Corner4 = VogalTypes.L;
                else if (EBthk == 0 && ELthk != 0)
                    Corner4 = VogalTypes.B;
            }
        }

        /// <summary>
        /// A block header has a BlokID but no BlokElemID. A block member has both.
        /// </summary>
        public bool IsBlock()
        {
            // Example: BlokID "K1" with an empty BlokElemID is a header; with BlokElemID "3",
            // IsBlockEl is true instead; an empty BlokID gives false from both.
            return !string.IsNullOrEmpty(BlokID) && string.IsNullOrEmpty(BlokElemID);
        }

        public bool IsBlockEl()
        {
            return !string.IsNullOrEmpty(BlokID) && !string.IsNullOrEmpty(BlokElemID);
        }

        public bool IsDoorType()
        {
            return (MTproType == ElementTypes.DoorLeft || MTproType == ElementTypes.DoorRight || 
                    MTproType == ElementTypes.DoorLift || MTproType == ElementTypes.DoorDrop);
        }

        /// <summary>
        /// Each read builds a new ElementEdge from the current F values; it is made from values
        /// only, so changing it does not change this EInfo.
        /// </summary>
        private ElementEdge ef { get { return new ElementEdge(EFmat,EFthk,EFrib,EFlenP,EFba,EFet); } }

        private ElementEdge eb { get { return new ElementEdge(EBmat, EBthk, EBrib, EBlenP, EBba, EBet); } }

        private ElementEdge el { get { return new ElementEdge(ELmat, ELthk, ELrib, ELlenP, ELba, ELet); } }

        private ElementEdge er { get { return new ElementEdge(ERmat, ERthk, ERrib, ERlenP, ERba, ERet); } }

        /// <summary>
        /// Excluded from XML; both constructors create it empty, and AssignFrom leaves it alone.
        /// </summary>
        [XmlIgnore]
        public List<CMegaEntity> EntList { get; set; }
    }
}
