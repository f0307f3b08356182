/*
 * Places leg macros, optional add-on macros and the legs' drill holes on a panel element, driven
 * by string and number parameters. Insert is the entry point. It loads the leg material through
 * SetHoleData, then PreparePmacs turns each '#'-separated side code into a placement point and a Z
 * rotation in the element's coordinate system, stored in PmacsAndAngles. Insert then places the
 * macros and the InsertHoles cylinders for each entry and can record material counts. The rotation
 * can be adjusted per side by the CorA string. PreparePmacs must follow SetHoleData, and
 * InsertHoles must follow PreparePmacs, because they share matData, addOn and elEcs.
 */
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using MelbeMex;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// A hole node of the Leg drill type whose settings all live in Parameters, which Init
    /// registers. Elem and Poz must be assigned before Insert, because placement reads the
    /// element's size and Ks and the owner's coordinate system.
    /// </summary>
    public class MTLeg :HoleNode
    {
        /// <summary>
        /// Creates the empty placement list and registers the default parameters through Init.
        /// </summary>
        public MTLeg()
        {
            Name = LangSupp.MTpro.LoadString("Nogica", "Nogica");

            PmacsAndAngles = new List<Tuple<CPlaceMac, double, CPlaceMac, uint>>();

            Init();
        }
            
        [XmlIgnore]
        public ElementNode Elem;
        [XmlIgnore]
        public MTproMacro Poz;
        [XmlIgnore]
        public MaterialLeg matData;
        [XmlIgnore]
        public MaterialLeg matDataAddOn;

        public ParString Mat
        {
            get
            {
                return Parameters.Get<ParString>("Mat");
            }
        }

        [XmlIgnore]
        public ParString MatAddOn
        {
            get
            {
                return Parameters.Get<ParString>("MatAdd");
            }
        }

        private string mat { get { return Parameters.Get<ParString>("Mat").Value; } }

        private string matAddOn { get { return Parameters.Get<ParString>("MatAdd").Value; } }

        /// <summary>
        /// Left offset (OfWL): the X of left-column legs for Ks 1, 2 and 6, Z = t - offset for Ks 3
        /// and Y = w - offset for Ks 4.
        /// </summary>
        private double odmSL
        {
            get { return Parameters.Get<ParFloat>("OfWL").Value; }
        }

        /// <summary>
        /// Right offset (OfWR): subtracted from l for Ks 1, 2 and 6, used directly as Z for Ks 3
        /// and as Y for Ks 4.
        /// </summary>
        private double odmSD
        {
            get { return Parameters.Get<ParFloat>("OfWR").Value; }
        }

        /// <summary>
        /// Front offset (OfDeF): the Y of bottom-row legs for Ks 1, 3 and 6 and the X for Ks 5.
        /// </summary>
        private double odmGS
        {
            get { return Parameters.Get<ParFloat>("OfDeF").Value; }
        }

        /// <summary>
        /// Back offset (OfDeB): subtracted from w for top-row legs in Ks 1, 3 and 6, and from l in
        /// Ks 5.
        /// </summary>
        private double odmGZ
        {
            get { return Parameters.Get<ParFloat>("OfDeB").Value; }
        }

        [XmlIgnore]
        public string Sides
        {
            get { return Parameters.Get<ParString>("Sides").Value; }
            set { Parameters["Sides"].Value = value; }
        }

        private string corA
        {
            get { return Parameters.Get<ParString>("CorA").Value; }
            set { Parameters["CorA"].Value = value; }
        }

        /// <summary>
        /// Element coordinate system fetched by PreparePmacs and reused by InsertHoles for the same
        /// insertion.
        /// </summary>
        CMat44 elEcs;

        [XmlIgnore]
        public List<Tuple<CPlaceMac, double, CPlaceMac, uint>> PmacsAndAngles;


        public override MelbeMex.DrillTypes Type
        {
            get
            {
                return MelbeMex.DrillTypes.Leg;
            }
        }

        /// <summary>
        /// Copies through the base constructor and starts an empty placement list. Elem, Poz and
        /// the loaded materials are not taken over here.
        /// </summary>
        public MTLeg(MTLeg other)
            : base(other)
        {



            PmacsAndAngles = new List<Tuple<CPlaceMac, double, CPlaceMac, uint>>();
        }

        /// <summary>
        /// Assigns the source's Elem and Poz to the copy so it can be inserted on the same element.
        /// matData stays null, so the copy reloads its material on its first Insert.
        /// </summary>
        public override NodeObject Clone()
        {
            MTLeg result = new MTLeg(this);

            result.Elem = Elem;
            result.Poz = Poz;

            return result;
        }

        /// <summary>
        /// Registers every parameter with a localized caption and a default; all four offsets start
        /// at 40.
        /// </summary>
        void Init()
        {


            // The default leg material code depends on the configured language.
            string leg = "7NOG_PL100";

            if (MelbeMex.Global.Params.Language == Languages.Deutsch)
                leg = "7FUS_PL100";

            Parameters.Add(new ParString("Mat", LangSupp.MTpro.LoadString("Mat", "Material"), leg));

            Parameters.Add(new ParString("MatAdd", LangSupp.MTpro.LoadString("MatAdd", "Material dodatne nogice"), ""));


            // Hig starts at 0. SetHoleData overwrites it with the leg or add-on height, and Insert
            // resets it to 0 for an inactive node.
            Parameters.Add(new ParFloat("Hig", false, LangSupp.MTpro.LoadString("Hig", "Višina nogice"), 0));

            Parameters.Add(new ParFloat("OfWL", true, LangSupp.MTpro.LoadString("OfWL", "Odmik po širini levo"), 40));

            Parameters.Add(new ParFloat("OfWR", true, LangSupp.MTpro.LoadString("OfWR", "Odmik po širini desno"), 40));

            Parameters.Add(new ParFloat("OfDeF", true, LangSupp.MTpro.LoadString("OfDeF", "Odmik po globini spredaj"), 40));

            Parameters.Add(new ParFloat("OfDeB", true, LangSupp.MTpro.LoadString("OfDeB", "Odmik po globini zadaj"), 40));

            Parameters.Add(new ParString("Sides", LangSupp.MTpro.LoadString("Sides", "Položaj"), "0#6#2#8"));

            // An empty CorA means no rotation correction.
            Parameters.Add(new ParString("CorA", LangSupp.MTpro.LoadString("CorA", "Popravek kota vrtenja"), ""));

            Parameters.Add(new ParFloat("UseH", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("UseH", "Uporabi višino nogic"), 0));
        }

        /// <summary>
        /// Loads the leg material once and derives mac, addOn and Hig from it. When the code names
        /// no material, a message is shown and matData stays null, which Insert checks before going
        /// on.
        /// </summary>
        private void SetHoleData()
        {
            if (matData==null)
                matData = Material.Create(mat) as MaterialLeg;

            if (matData == null)
            {
                MessageBox.Show(LangSupp.MTpro.LoadString("Mat") + " " + mat + " " + LangSupp.MTpro.LoadString("Msg.NotExist"));
                return;
            }

            // An add-on is used when the leg material lists any add-ons and MatAdd names an
            // existing material.
            addOn = matData.LegsAddOn.Count > 0;

            // The stored height is compared with the leg height before Hig is overwritten. For
            // example, Hig 0 against a material height of 100 forces the owner to redraw.
            if (Convert.ToDouble(Parameters["Hig"].Value) != matData.Height)
                Poz.NeedRedraw = true;

            mac = matData.Macro;
            // Hig ends as the add-on height when an add-on loads, and as the leg height otherwise.
            Parameters["Hig"].Value = matData.Height;

            if (addOn)
            {
                matDataAddOn = Material.Create(matAddOn) as MaterialLeg;
                // If MatAdd names no material, the add-on is dropped and Hig keeps the leg height.
                addOn = matDataAddOn != null;
                if (addOn)
                    Parameters["Hig"].Value = matDataAddOn.Height;
            }
        }

        /// <summary>
        /// Needs SetHoleData first, because the Ks 1 and 6 branch reads matData's rotation type and
        /// the add-on step reads its height. It returns with the list unchanged when Mat is empty.
        /// </summary>
        public void PreparePmacs()
        {
            FaceOrigins side;

            double legRadius = 0;

            if(String.IsNullOrEmpty(mat))
                return;

            PmacsAndAngles.Clear();

            // The element's coordinate system is the base for every leg point and angle.
            elEcs = Poz.GetMegacadObject(this.Elem.Eid, null).ecs;

            PmacsAndAngles.Clear();

            double l = Elem.L.Value;
            double w = Elem.W.Value;
            double t = Elem.T.Value;


            CPlaceMac mm;
            CPlaceMac mabut;
            CMat44 mml;
            CMat44 mmAbut;

            string[] strs = Sides.Split('#');

            for (int i = 0; i < strs.Length; i++)
            {
                mm = new CPlaceMac();
                mabut = new CPlaceMac();

                // A token that does not parse becomes 999. A side that matches no case in the Ks
                // switch hits continue and adds no entry.
                side = (FaceOrigins)MtConvert.StrToIntDef(strs[i], 999);

                // Each side starts from a fresh clone of the element system, so the relative moves
                // do not add up across sides.
                var ttecs = elEcs.Clone();


                mml = new CMat44();

                mmAbut = new CMat44();



                LegRotationTypes rtype;

                LegAddOn leg;

                // Ks picks which element axes carry the legs: Ks 1 and 6 spread them over X and Y
                // at Z 0, Ks 2 and 5 over X and Z at Y 0, and Ks 3 and 4 over Y and Z at X 0.
                if (Elem.Ks.ValueUInt == 1 || Elem.Ks.ValueUInt == 6)
                {
                    rtype = matData.RotationType;

                    switch (side)
                    {
                        case FaceOrigins.LeftTop:
                            // Example with l 600, w 400 and all offsets 40: LeftTop lands at (40,
                            // 360, 0), MiddleMiddle at (300, 200, 0) and RightBottom at (560, 40,
                            // 0).
                            ttecs.MoveRel(odmSL, w - odmGZ, 0);
                            legRadius = 0;
                            break;
                        case FaceOrigins.LeftMiddle:
                            ttecs.MoveRel(odmSL, w / 2, 0);
                            legRadius = 0;
                            break;
                        case FaceOrigins.LeftBottom:
                            ttecs.MoveRel(odmSL, odmGS, 0);
                            // Bottom-row sides turn by 90 degrees for Rotate90 and by 180 for
                            // RotateFront180; every other type gives 0.
                            if (rtype == LegRotationTypes.Rotate90) legRadius = Math.PI / 2; else if (rtype == LegRotationTypes.RotateFront180) legRadius = Math.PI; else legRadius = 0;
                            break;
                        case FaceOrigins.MiddleTop:
                            ttecs.MoveRel(l / 2, w - odmGZ, 0);
                            legRadius = 0;
                            break;
                        case FaceOrigins.MiddleMiddle:
                            ttecs.MoveRel(l / 2, w / 2, 0);
                            legRadius = 0;
                            break;
                        case FaceOrigins.MiddleBottom:
                            ttecs.MoveRel(l / 2, odmGS, 0);
                            if (rtype == LegRotationTypes.Rotate90) legRadius = Math.PI / 2; else if (rtype == LegRotationTypes.RotateFront180) legRadius = Math.PI; else legRadius = 0;
                            break;
                        case FaceOrigins.RightTop:
                            ttecs.MoveRel(l - odmSD, w - odmGZ, 0);
                            // Right-column sides turn by 270 degrees for Rotate90 and by 180 for
                            // Rotate180.
                            if (rtype == LegRotationTypes.Rotate90) legRadius = 3 * Math.PI / 2; else if (rtype == LegRotationTypes.Rotate180) legRadius = Math.PI; else legRadius = 0;
                            break;
                        case FaceOrigins.RightMiddle:
                            ttecs.MoveRel(l - odmSD, w / 2, 0);
                            if (rtype == LegRotationTypes.Rotate90) legRadius = 3 * Math.PI / 2; else if (rtype == LegRotationTypes.Rotate180) legRadius = Math.PI; else legRadius = 0;
                            break;
                        case FaceOrigins.RightBottom:
                            ttecs.MoveRel(l - odmSD, odmGS, 0);
                            // RightBottom turns by 180 degrees for every rotation type except the
                            // enum's default value.
                            if (rtype == default(LegRotationTypes)) legRadius = 0; else legRadius = Math.PI;
                            break;
                        default:
                            continue;
                    }
                }
                else if (Elem.Ks.ValueUInt == 2)
                {
                    // The top row sits at Z 0 and turns by -90 degrees; the middle and bottom rows
                    // sit at t/2 and t and turn by +90.
                    switch (side)
                    {
                        case FaceOrigins.LeftTop:
                            ttecs.MoveRel(odmSL, 0, 0);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.LeftMiddle:
                            ttecs.MoveRel(odmSL, 0, t / 2);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.LeftBottom:
                            ttecs.MoveRel(odmSL, 0, t);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.MiddleTop:
                            ttecs.MoveRel(l / 2, 0, 0);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.MiddleMiddle:
                            ttecs.MoveRel(l / 2, 0, t / 2);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.MiddleBottom:
                            ttecs.MoveRel(l / 2, 0, t);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.RightTop:
                            ttecs.MoveRel(l - odmSD, 0, 0);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.RightMiddle:
                            ttecs.MoveRel(l - odmSD, 0, t / 2);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.RightBottom:
                            ttecs.MoveRel(l - odmSD, 0, t);
                            legRadius = Math.PI / 2;
                            break;
                        default:
                            continue;
                    }
                }
                else if (Elem.Ks.ValueUInt == 3)
                {
                    // Rows select Y (w - back offset, w/2, front offset). The left and middle
                    // columns sit at Z t - left offset and t/2 and turn by 180 degrees; the right
                    // column sits at the right offset with no turn.
                    switch (side)
                    {
                        case FaceOrigins.LeftTop:
                            ttecs.MoveRel(0, w - odmGZ, t - odmSL);
                            legRadius = Math.PI;
                            break;
                        case FaceOrigins.LeftMiddle:
                            ttecs.MoveRel(0, w / 2, t - odmSL);
                            legRadius = Math.PI;
                            break;
                        case FaceOrigins.LeftBottom:
                            ttecs.MoveRel(0, odmGS, t - odmSL);
                            legRadius = Math.PI;
                            break;
                        case FaceOrigins.MiddleTop:
                            ttecs.MoveRel(0, w - odmGZ, t / 2);
                            legRadius = Math.PI;
                            break;
                        case FaceOrigins.MiddleMiddle:
                            ttecs.MoveRel(0, w / 2, t / 2);
                            legRadius = Math.PI;
                            break;
                        case FaceOrigins.MiddleBottom:
                            ttecs.MoveRel(0, odmGS, t / 2);
                            legRadius = Math.PI;
                            break;
                        case FaceOrigins.RightTop:
                            ttecs.MoveRel(0, w - odmGZ, odmSD);
                            legRadius = 0;
                            break;
                        case FaceOrigins.RightMiddle:
                            ttecs.MoveRel(0, w / 2, odmSD);
                            legRadius = 0;
                            break;
                        case FaceOrigins.RightBottom:
                            ttecs.MoveRel(0, odmGS, odmSD);
                            legRadius = 0;
                            break;
                        default:
                            continue;
                    }

                }
                else if (Elem.Ks.ValueUInt == 4)
                {
                    // The left column sits at Y w - left offset, the middle at w/2 and the right
                    // at the right offset. Rows select Z 0, t/2 or t with the same angles as Ks 2.
                    switch (side)
                    {
                        case FaceOrigins.LeftTop:
                            ttecs.MoveRel(0, w - odmSL, 0);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.LeftMiddle:
                            ttecs.MoveRel(0, w - odmSL, t / 2);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.LeftBottom:
                            ttecs.MoveRel(0, w - odmSL, t);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.MiddleTop:
                            ttecs.MoveRel(0, w / 2, 0);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.MiddleMiddle:
                            ttecs.MoveRel(0, w / 2, t / 2);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.MiddleBottom:
                            ttecs.MoveRel(0, w / 2, t);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.RightTop:
                            ttecs.MoveRel(0, odmSD, 0);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.RightMiddle:
                            ttecs.MoveRel(0, odmSD, t / 2);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.RightBottom:
                            ttecs.MoveRel(0, odmSD, t);
                            legRadius = Math.PI / 2;
                            break;
                        default:
                            continue;
                    }

                }
                else if (Elem.Ks.ValueUInt == 5)
                {
                    // Rows select X (l - back offset, l/2, front offset) and columns select Z (0,
                    // t/2, t). The right column turns by +90 degrees, the others by -90.
                    switch (side)
                    {
                        case FaceOrigins.LeftTop:
                            ttecs.MoveRel(l - odmGZ, 0, 0);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.LeftMiddle:
                            ttecs.MoveRel(l / 2, 0, 0);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.LeftBottom:
                            ttecs.MoveRel(odmGS, 0, 0);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.MiddleTop:
                            ttecs.MoveRel(l - odmGZ, 0, t / 2);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.MiddleMiddle:
                            ttecs.MoveRel(l / 2, 0, t / 2);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.MiddleBottom:
                            ttecs.MoveRel(odmGS, 0, t / 2);
                            legRadius = -Math.PI / 2;
                            break;
                        case FaceOrigins.RightTop:
                            ttecs.MoveRel(l - odmGZ, 0, t);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.RightMiddle:
                            ttecs.MoveRel(l / 2, 0, t);
                            legRadius = Math.PI / 2;
                            break;
                        case FaceOrigins.RightBottom:
                            ttecs.MoveRel(odmGS, 0, t);
                            legRadius = Math.PI / 2;
                            break;
                        default:
                            continue;
                    }

                }
                // The leg point is the moved origin; the correction that follows changes only the
                // angle.
                mm.dpt = ttecs.Origin.Clone();

                // Adds the CorA degrees that apply to this side.
                CorrectAngleToSide(side, ref legRadius);

                // For Ks 3 the base angle comes from the element's Z axis projected to XY,
                // otherwise from its X axis. InsertHoles makes the same choice, so the holes line
                // up with the leg.
                if (Elem.Ks.ValueUInt == 3)
                    mml.RotateAxisZ(elEcs.VectorZ.AngleOfVector_XY() + legRadius);
                else
                    mml.RotateAxisZ(elEcs.VectorX.AngleOfVector_XY() + legRadius);

                mm.dcs = mml.Clone();
                mm.flags = PlaceMacFlags.PMF_TAKE_DPT3D | PlaceMacFlags.PMF_NO_SAVECOUNT | PlaceMacFlags.PMF_TAKE_DCS;

                mabut.dpt = ttecs.Origin.Clone();
                
                // The add-on rotation always starts from the X axis angle, even for Ks 3.
                mmAbut.RotateAxisZ(elEcs.VectorX.AngleOfVector_XY() + legRadius);


                if (addOn)
                {
                    // The add-on's offset is rotated by the add-on matrix and shifted by minus the
                    // leg height along local Z. With offsets (5, 0), height 100 and no rotation,
                    // the add-on point becomes the leg point plus (5, 0, -100).
                    leg=matData.GetAddOnData(matAddOn);
                    mabut.dpt += mmAbut * new CVector3D(leg.OffsetX, leg.OffsetY, -matData.Height);
                }

                mabut.dcs = mmAbut.Clone();
                mabut.flags = PlaceMacFlags.PMF_TAKE_DPT3D | PlaceMacFlags.PMF_NO_SAVECOUNT | PlaceMacFlags.PMF_TAKE_DCS;

                PmacsAndAngles.Add(new Tuple<CPlaceMac, double, CPlaceMac, uint>(mm, legRadius, mabut, Elem.Ks.ValueUInt));
            }

        }

        /// <summary>
        /// True only when the leg material lists add-ons and MatAdd loaded a material.
        /// </summary>
        private bool addOn;

        /// <summary>
        /// Macro file name taken from the leg material; empty gives a null macro path in Insert.
        /// </summary>
        private string mac;

        /// <summary>
        /// Writes "180" into corA for the listed pairs of first side code and Elem.Type; in every
        /// other case corA keeps its value. It reads matData, so the material must already be
        /// loaded.
        /// </summary>
        internal void SetAutoCorA()
        {
            string[] strs = Sides.Split('#');

            if (strs.Length == 0)
                return;

            LegRotationTypes rtype = matData.RotationType;

            FaceOrigins side = (FaceOrigins)MtConvert.StrToIntDef(strs[0], 999);

            switch (side)
            {
                case FaceOrigins.LeftMiddle:
                    if (this.Elem.Type == ElementTypes.BaseBack || this.Elem.Type == ElementTypes.Back)
                        this.corA = "180";
                    break;
                case FaceOrigins.MiddleTop:
                    if (this.Elem.Type == ElementTypes.SideRight || this.Elem.Type == ElementTypes.BaseSideRight)
                        this.corA = "180";
                    break;
                case FaceOrigins.MiddleMiddle:
                    if (this.Elem.Type == ElementTypes.SideRight || this.Elem.Type == ElementTypes.BaseSideRight || this.Elem.Type == ElementTypes.BaseBack || this.Elem.Type == ElementTypes.Back)
                        this.corA = "180";
                    break;
                case FaceOrigins.MiddleBottom:
                    if (this.Elem.Type == ElementTypes.SideRight || this.Elem.Type == ElementTypes.BaseSideRight)
                        this.corA = "180";
                    break;
                case FaceOrigins.RightMiddle:
                    if (this.Elem.Type == ElementTypes.BaseBack || this.Elem.Type == ElementTypes.Back)
                        this.corA = "180";
                    break;
            }


        }

        /// <summary>
        /// CorA is either one plain degree value that applies to every side, or ';'-separated
        /// "side:degrees" pairs that apply only to the side whose integer code matches. Empty or
        /// "0" leaves the angle alone.
        /// </summary>
        private void CorrectAngleToSide(FaceOrigins side, ref double ang)
        {
            if (String.IsNullOrEmpty(corA))
                return;

            if (corA == "0")
                return;

            string[] strs = this.corA.Split(';');

            if (strs.Length == 0)
                return;

            string[] val;

            foreach (string str in strs)
            {
                val = str.Split(':');
                // For "6:90;8:-45", side 6 gains pi/2, side 8 loses pi/4 and the other sides are
                // unchanged.
                if (val.Length == 2)
                {
                    if (val[0] == ((int)side).ToString())
                    {
                        ang += MtConvert.DegToRad(MtConvert.StrToFloatCC(val[1]));
                    }
                }
                else if (strs.Length == 1 && val.Length == 1)
                {
                    ang += MtConvert.DegToRad(MtConvert.StrToFloatCC(val[0]));
                }
            }
        }

        /// <summary>
        /// Places every leg of the node and, when writeEinfo is true, records the material use on
        /// the element. Any exception is caught and reported with the node's FullPath.
        /// </summary>
        public void Insert(bool writeEinfo)
        {
            try
            {

                // An inactive node places nothing and zeroes Hig, asking for a redraw only if Hig
                // was nonzero before.
                if (!Act.ValueBool)
                {
                    if (Convert.ToDouble(Parameters["Hig"].Value) != 0)
                        Poz.NeedRedraw = true;

                    Parameters["Hig"].Value = 0;

                    return;
                }

                SetHoleData();

                if (matData == null)
                    return;

                // Placements must be built after the material loads, and before the macro path is
                // built from mac.
                PreparePmacs();


                string path = mac == "" ? null : Path.Combine(Global.Params.MacPath, mac);

                uint eid;
                eid = SetEid(Poz.NodeData as ComplexNode);

                foreach (Tuple<CPlaceMac, double, CPlaceMac, uint> Pmaca in PmacsAndAngles)
                {
                    // Macros go in only when the InsertMacLegs setting is on; holes are attempted
                    // for every placement either way.
                    if (Global.SettingsMTpro.InsertMacLegs)
                    {
                        Macro.InsertMacro2021(path, Pmaca.Item1, Macro3D.FindLastId(Poz.id), eid, 0, null, this, Poz.GetLayer(matData), Poz.GetGroup(matData), matData.Col);
                    }

                    if (addOn && Global.SettingsMTpro.InsertMacLegs)
                    {
                        // The add-on macro comes from the add-on material and uses Item3, the
                        // add-on placement with its offset.
                        string pathabut = mac == "" ? null : System.IO.Path.Combine(Global.Params.MacPath, this.matDataAddOn.Macro);
                        Macro.InsertMacro2021(pathabut, Pmaca.Item3, Macro3D.FindLastId(Poz.id), eid, 0, null, this, Poz.GetLayer(matDataAddOn), Poz.GetGroup(matDataAddOn), matDataAddOn.Col);
                    }

                    InsertHoles(Pmaca, eid);
                }

                {
                    // The count equals the number of placed legs. Four sides record four leg units
                    // and, with an add-on, four add-on units as well.
                    int count = PmacsAndAngles.Count;

                    if (count > 0)
                    {
                        if (writeEinfo)
                        {
                            EInfo info = new EInfo(Elem.iID);
                            info.ExtraMat.AddAuto1Material(mat, count);
                            if (addOn)
                                info.ExtraMat.AddAuto1Material(matAddOn, count);

                            info.ExChangeInfo();
                        }

                    }
                }
            }
            catch
            {
                MessageBox.Show("Error InsertLeg: " + FullPath);
            }
        }

        /// <summary>
        /// Draws the leg material's holes as cylinders around one placement from PreparePmacs,
        /// using the elEcs of that same call. It does nothing unless the Drilling module is
        /// registered and the owner draws holes.
        /// </summary>
        public void InsertHoles(Tuple<CPlaceMac, double, CPlaceMac, uint> data, uint eid)
        {
            if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling))
                return;

            if (!Poz.BasicInfo.DrawHoles)
                return;

            CPlaceMac plcMac = data.Item1;

            double ang = data.Item2;
            uint ks = data.Item4;

            var ecs_ = elEcs.Clone();

            // Refinement is read twice: one copy is kept for the restore at the end, and the other
            // is set to 6 segments while the cylinders are made.
            CRefSets refsOld = Megacad.Call.GetRefinement();
            CRefSets refs = Megacad.Call.GetRefinement();

            refs.reg.nsegmt = 6;

            Megacad.Call.SetRefinement(refs);

            double dia;
            double dep;
            double offw;
            double offd;

            CMat44 mat;

            foreach (LegHole legHole in matData.Holes)
            {
                dia = legHole.Dia;
                dep = legHole.Dep;
                offw = legHole.OffW;
                offd = legHole.OffD;

                // Depth 0 means the full element thickness.
                if (dep == 0)
                    dep = Elem.T.Value;

                // A hole with zero diameter is skipped; depth is nonzero here unless T is 0.
                if ((dep * dia) != 0.0)
                {

                    mat = new CMat44();
                    
                    // A positive depth is placed from Z 0, a negative one from the thickness. With
                    // T 18 and depth -10, the matrix moves to Z 13.
                    if (dep > 0)
                        mat.Move(offw, offd, dep / 2);
                    else
                        mat.Move(offw, offd, Elem.T.Value + dep / 2);
                    
                    // Uses the same angle rule as the leg placement, so hole offsets turn with the
                    // leg.
                    if (ks == 3)
                        mat.RotateAxisZ(elEcs.VectorZ.AngleOfVector_XY() + ang);
                    else
                        mat.RotateAxisZ(elEcs.VectorX.AngleOfVector_XY() + ang);

                    // Hole offsets are relative to the leg's placement point.
                    mat.Origin += plcMac.dpt.Clone();

                    CMegaObj3D obj = AlsaZo.Obj3D.CreateCylinder(dep, dia / 2, mat);
                    SetAttributes(obj.attr, GetType());
                    obj.appl.id = 1;
                    obj.appl.SetEid(eid);
                    obj.CreateAndDispose(Macro3D.FindLastId(Poz.id));
                }
            }

            Megacad.Call.SetRefinement(refsOld);
        }

        #region  Public methods

        /// <summary>
        /// Constant image index for this node type.
        /// </summary>
        public override int ImageIndex
        {
            get { return 38; }
        }

        #endregion
    }
}
