/*
 * Places a door lock on a door element. It reads its settings from parameters: a lock material
 * key, '#'-separated side codes, offsets, and ids of neighbouring elements that act as limits. For
 * each side code it builds a placement frame and a direction, then turns each hole definition of
 * the lock material into a CAD body, a macro, or both. Insert must run first. It clears and
 * rebuilds the placements, then, for each placement and each hole, fills the per-hole fields
 * (type, diameter, depth, parsed offsets, Z ranges) that InsertHoles reads. When asked, it records
 * every material it used in the door element's info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// A lock node of drill type Lock. Values that persist live in Parameters. Elem, Poz and the
    /// placement list are runtime state and are excluded from XML.
    /// </summary>
    public class MTLock : HoleNode
    {
        /// <summary>
        /// Key of the lock material. Insert builds a MaterialLock from it. When it is empty,
        /// PreparePmacs adds no placements.
        /// </summary>
        public ParString Mat
        {
            get
            {
                return Parameters.Get<ParString>("Mat");
            }
        }

        /// <summary>
        /// Width offset from parameter OfW. Insert appends it to the width expression of hole types
        /// F, U, D, ST and P.
        /// </summary>
        private double parOffW
        {
            get
            {
                return Parameters.Get<ParFloat>("OfW").Value;
            }
        }

        /// <summary>
        /// Height offset from parameter OfH. It is appended for F, FLR and S unless [U] or [D] is
        /// present, and it also enters the [M] and [U]/2 or [D]/2 height calculations.
        /// </summary>
        private double parOffH
        {
            get
            {
                return Parameters.Get<ParFloat>("OfH").Value;
            }
        }

        /// <summary>
        /// Bottom margin from OfBo. Only N1 and N2 holes use it, to raise their start above the top
        /// face of limB.
        /// </summary>
        private double parOffBot
        {
            get
            {
                return Parameters.Get<ParFloat>("OfBo").Value;
            }
        }

        /// <summary>
        /// Top margin from OfTo. N1 and N2 subtract it, together with the bottom margin, from the
        /// span between limB and limT.
        /// </summary>
        private double parOffTop
        {
            get
            {
                return Parameters.Get<ParFloat>("OfTo").Value;
            }
        }

        /// <summary>
        /// Side codes as integers cast to FaceOrigins and joined with '#'. The setter writes
        /// through to the parameter, so changes persist with the node.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Sides
        {
            get { return Parameters.Get<ParString>("Sides").Value; }
            set { Parameters["Sides"].Value = value; }
        }

        /// <summary>
        /// The door element that carries the lock. PreparePmacs, Insert and InsertHoles read its
        /// Eid, L, W, X, T, Type and iID.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ElementNode Elem;

        /// <summary>
        /// The owning macro. It resolves node ids, CAD objects, position (its z is added to
        /// heights), rotation, layer and group.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MTproMacro Poz;

        /// <summary>
        /// One entry per valid side code. PreparePmacs only appends to it, so Insert clears it
        /// first.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<PmacAndDir> PmacsAndDirs;

        /// <summary>
        /// Set per hole inside Insert's loop and read by InsertHoles. These fields pass data
        /// between the two methods, so calling InsertHoles on its own uses whatever the last hole
        /// left.
        /// </summary>
        private MelbeMex.MaterialLock matData;
        private double dia;
        private double dep;
        /// <summary>
        /// Numeric width and height offsets, parsed from the resolved expressions of the current
        /// hole.
        /// </summary>
        private double odmW;
        private double odmH;

        /// <summary>
        /// Z range of ST bodies, lowest first after swapping. Only the [U], [D] and [M]
        /// combinations set it, so other holes reuse the last values.
        /// </summary>
        private double stZ1;
        private double stZ2;
        /// <summary>
        /// Z range of P bodies. Only the combined [U] and [D] expression sets it.
        /// </summary>
        private double pZ1;
        private double pZ2;

        /// <summary>
        /// Limit elements resolved in PreparePmacs from the LimL to LimFLR parameter ids. Each is
        /// null when its id does not resolve to an ElementNode. limFLR non-null marks an adjacent
        /// door.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ElementNode limL, limR, limT, limB, limFLR;
        /// <summary>
        /// Written to iid_corr of ST and P bodies. It is 1 only after a [D] with [M] height
        /// expression, and 0 after the other range cases.
        /// </summary>
        private int corriid;

        /// <summary>
        /// Type code of the current hole. It selects both the filtering in Insert and the geometry
        /// branch in InsertHoles.
        /// </summary>
        private string holeType = "";
        /// <summary>
        /// Macro file name of the current hole, taken from the hole or from its material. An empty
        /// name means no macro is inserted.
        /// </summary>
        private string mac = "";

        /// <summary>
        /// New node: sets a localized display name, starts with no placements and registers all
        /// parameters.
        /// </summary>
        public MTLock()
        {
            Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Kljucavnica", "Kljucavnica");

            PmacsAndDirs = new List<PmacAndDir>();

            Init();
        }

        /// <summary>
        /// Does not call Init and does not copy Elem or Poz. Clone assigns those, and placements
        /// are rebuilt by the next Insert.
        /// </summary>
        public MTLock(MTLock other)
            : base(other)
        {
            PmacsAndDirs = new List<PmacAndDir>();
        }

        public override MelbeMex.DrillTypes Type
        {
            get
            {
                return MelbeMex.DrillTypes.Lock;
            }
        }

        /// <summary>
        /// The copy gets the same Elem and Poz as this node, so it can be inserted without further
        /// setup.
        /// </summary>
        public override NodeObject Clone()
        {
            return new MTLock(this) { Elem = this.Elem, Poz = this.Poz };
        }

        /// <summary>
        /// Registers the parameters whose keys the property getters read. The five Lim entries hold
        /// node ids, read as unsigned in PreparePmacs, and default to 0.
        /// </summary>
        private void Init()
        {
            this.Parameters.Add(new ParString("Mat", LangSupp.MTpro.LoadString("Mat", "Material"), ""));
            this.Parameters.Add(new ParString("Sides", LangSupp.MTpro.LoadString("Sides", "Položaj"), "")); //format 0#1#5
            this.Parameters.Add(new ParFloat("OfW", true, LangSupp.MTpro.LoadString("OfW", "Odmik po širini"), 0));
            this.Parameters.Add(new ParFloat("OfH", true, LangSupp.MTpro.LoadString("OfH", "Odmik po višini"), 0));
            this.Parameters.Add(new ParFloat("OfTo", true, LangSupp.MTpro.LoadString("OfTo", "Odmik utora zgoraj"), 0));
            this.Parameters.Add(new ParFloat("OfBo", true, LangSupp.MTpro.LoadString("OfBo", "Odmik utora spodaj"), 0));
            this.Parameters.Add(new ParFloat("LimL", true, LangSupp.MTpro.LoadString("LimL", "Leva meja"), 0));
            this.Parameters.Add(new ParFloat("LimR", true, LangSupp.MTpro.LoadString("LimR", "Desna meja"), 0));
            this.Parameters.Add(new ParFloat("LimT", true, LangSupp.MTpro.LoadString("LimT", "Zgornja meja"), 0));
            this.Parameters.Add(new ParFloat("LimB", true, LangSupp.MTpro.LoadString("LimB", "Spodnja meja"), 0));
            this.Parameters.Add(new ParFloat("LimFLR", true, LangSupp.MTpro.LoadString("LimFLR", "Priležna vrata"), 0));
        }

        /// <summary>
        /// Mirrors one left/right side code. Strings holding '#' are left unchanged, and so are
        /// middle-column codes and any other value. A non-numeric string makes Convert.ToInt32
        /// throw.
        /// </summary>
        public void SetMirrorSide()
        {
            if (Sides.IndexOf("#") > -1) return;

            FaceOrigins side = (FaceOrigins)Convert.ToInt32(Sides);

            // Example: a stored RightBottom code is replaced by LeftBottom's integer written as
            // text, and LeftBottom maps back the same way.
            if (side == FaceOrigins.RightBottom)
            {
                Sides = ((int)FaceOrigins.LeftBottom).ToString();
            }
            else if (side == FaceOrigins.RightMiddle)
            {
                Sides = ((int)FaceOrigins.LeftMiddle).ToString();
            }
            else if (side == FaceOrigins.RightTop)
            {
                Sides = ((int)FaceOrigins.LeftTop).ToString();
            }
            else if (side == FaceOrigins.LeftBottom)
            {
                Sides = ((int)FaceOrigins.RightBottom).ToString();
            }
            else if (side == FaceOrigins.LeftMiddle)
            {
                Sides = ((int)FaceOrigins.RightMiddle).ToString();
            }
            else if (side == FaceOrigins.LeftTop)
            {
                Sides = ((int)FaceOrigins.RightTop).ToString();
            }
        }

        /// <summary>
        /// Fills PmacsAndDirs with one placement per valid side code. The list is not cleared here;
        /// Insert clears it before each call.
        /// </summary>
        public void PreparePmacs()
        {
            //Preverimo, če imamo priležno vrata, zgornjo pokrovko ali spodnjo pokrovko
            this.limL = Poz.NodeData.GetNode(this.Parameters["LimL"].ValueUInt) as ElementNode;
            // Each limit id is looked up in the owning node tree, and the result stays null when
            // the node is missing or is not an ElementNode.
            this.limR = Poz.NodeData.GetNode(this.Parameters["LimR"].ValueUInt) as ElementNode;
            this.limT = Poz.NodeData.GetNode(this.Parameters["LimT"].ValueUInt) as ElementNode;
            this.limB = Poz.NodeData.GetNode(this.Parameters["LimB"].ValueUInt) as ElementNode;
            this.limFLR = Poz.NodeData.GetNode(this.Parameters["LimFLR"].ValueUInt) as ElementNode;

            // With no material the limit fields are still refreshed, but no placement is added, so
            // Insert's loop has nothing to do.
            if (string.IsNullOrEmpty(this.Mat.StringValue))
            {
                return;
            }
            FaceOrigins side;
            double l;
            double w;
            var pmac = new CPlaceMac();
            var dir = new CVector3D();

            // Frame of the door's CAD object. Each side starts from its own clone, so the moves
            // below never accumulate across sides.
            var ecs = Poz.GetMegacadObject(this.Elem.Eid).ecs;
            CMat44 ecsTop = null;
            CMat44 ecsBot = null;

            // limL's frame is the side frame for left and middle codes, limR's for right codes.
            // Only S holes use it.
            if (limL != null) ecsTop = Poz.GetMegacadObject(limL.Eid).ecs;
            if (limR != null) ecsBot = Poz.GetMegacadObject(limR.Eid).ecs;

            if (limFLR != null) Poz.GetMegacadObject(limFLR.Eid);

            // Door length and width, used for half-length and half-width positions and for the
            // left-column offset.
            l = Elem.L.Value;
            w = Elem.W.Value;
            var dcs = new CMat44();
            CMat44 ecsSide = null;

            // Example: "0#1#5" gives three candidates. A part that is not numeric becomes 999,
            // matches no case and is skipped.
            var sides = Sides.Split(new[] { '#' });
            for (int i = 0; i < sides.Length; i++)
            {
                // Fresh objects on each pass, so stored entries never share a point, frame or
                // direction.
                pmac = new CPlaceMac();
                var placeMacFlags = new CPlaceMac();
                side = (FaceOrigins)MtConvert.StrToIntDef(sides[i], 999);
                dcs = ecs.Clone();
                dir = new CVector3D();
                switch (side)
                {
                    case FaceOrigins.LeftTop:
                        // First move component: limT's Z relative to the door frame origin,
                        // shifted by the macro's z.
                        double depth0 = limT.Z.Value - ecs.Origin.z + Poz.Position.z;

                        // Without an adjacent door, the left-column offset is corrected by limL's
                        // inner edge. For example, w=500, limL.X=0, limL.T=18 and Elem.X=20 give
                        // 500-18+20=502.
                        if (limFLR == null && limL != null)
                        {
                            dcs.MoveRel(depth0, w - (limL.X.Value + limL.T.Value) + Elem.X.Value, 0);
                        }
                        else
                        {
                            dcs.MoveRel(depth0, w, 0);
                        }

                        // Direction signs used later: x is +1 for left and middle columns and -1
                        // for right ones, and z is -1 for top codes and +1 for middle and bottom
                        // codes. InsertHoles multiplies offsets by them.
                        dir.x = 1;
                        dir.y = 0;
                        dir.z = -1;

                        if (ecsTop != null) ecsSide = ecsTop.Clone();
                        break;
                    case FaceOrigins.MiddleTop:
                        dcs.MoveRel(limT.Z.Value - ecs.Origin.z + Poz.Position.z, w / 2, 0);

                        dir.x = 1;
                        dir.y = 0;
                        dir.z = -1;
                        if (ecsTop != null) ecsSide = ecsTop.Clone();
                        break;
                    case FaceOrigins.RightTop:
                        double depth2 = limT.Z.Value - ecs.Origin.z + Poz.Position.z;

                        if (limFLR == null && limR != null)
                        {
                            // Right-column correction. For example, Elem.X=20, w=500 and
                            // limR.X=540 give 20+500-540=-20.
                            dcs.MoveRel(depth2, this.Elem.X.Value + w - limR.X.Value, 0);
                        }
                        else
                        {
                            dcs.MoveRel(depth2, 0, 0);
                        }

                        dir.x = -1;
                        dir.y = 0;
                        dir.z = -1;

                        if (ecsBot != null) ecsSide = ecsBot.Clone();
                        break;
                    case FaceOrigins.LeftMiddle:

                        if (limFLR == null && limL != null)
                        {
                            dcs.MoveRel(l / 2, w - (limL.X.Value + limL.T.Value) + Elem.X.Value, 0);
                        }
                        else
                        {
                            dcs.MoveRel(l / 2, w, 0);
                        }

                        dir.x = 1;
                        dir.y = 0;
                        dir.z = 1;
                        if (ecsTop != null) ecsSide = ecsTop.Clone();
                        break;
                    case FaceOrigins.LeftBottom:
                        // Bottom codes measure from the top face of limB, that is its Z plus its
                        // thickness.
                        double depth5 = limB.Z.Value + limB.T.Value - ecs.Origin.z + Poz.Position.z;

                        if (limFLR == null && limL != null)
                        {
                            dcs.MoveRel(depth5, w - (limL.X.Value + limL.T.Value) + Elem.X.Value, 0);
                        }
                        else
                        {
                            dcs.MoveRel(depth5, w, 0);
                        }

                        dir.x = 1;
                        dir.y = 0;
                        dir.z = 1;

                        if (ecsTop != null) ecsSide = ecsTop.Clone();
                        break;
                    case FaceOrigins.MiddleBottom:
                        // Like the other bottom cases, the height is measured from the element's
                        // origin.
                        dcs.MoveRel(limB.Z.Value + limB.T.Value - (ecs.Origin.z) + Poz.Position.z, w / 2, 0);

                        dir.x = 1;
                        dir.y = 0;
                        dir.z = 1;

                        if (ecsTop != null) ecsSide = ecsTop.Clone();
                        break;
                    case FaceOrigins.MiddleMiddle:
                        // The move places the lock at the centre of the door.
                        dcs.MoveRel(l / 2, w / 2, 0);
                        dir.x = 1;
                        dir.y = 0;
                        dir.z = 1;
                        if (ecsTop != null) ecsSide = ecsTop.Clone();
                        break;
                    case FaceOrigins.RightMiddle:
                        if (limFLR == null && limR != null)
                        {
                            dcs.MoveRel(l / 2, this.Elem.X.Value + w - limR.X.Value, 0);
                        }
                        else
                        {
                            dcs.MoveRel(l / 2, 0, 0);
                        }

                        dir.x = -1;
                        dir.y = 0;
                        dir.z = 1;
                        if (ecsBot != null) ecsSide = ecsBot.Clone();
                        break;
                    case FaceOrigins.RightBottom:
                        double depth8 = limB.Z.Value + limB.T.Value - ecs.Origin.z + Poz.Position.z;
                        if (limFLR == null && limR != null)
                        {
                            dcs.MoveRel(depth8, this.Elem.X.Value + w - limR.X.Value, 0);
                        }
                        else
                        {
                            dcs.MoveRel(depth8, 0, 0);
                        }

                        dir.x = -1;
                        dir.y = 0;
                        dir.z = 1;

                        if (ecsBot != null) ecsSide = ecsBot.Clone();
                        break;
                    // Unknown codes, including the 999 default, add no entry.
                    default:
                        continue;
                }
                // The placement point is the frame origin after the move. InsertHoles starts every
                // hole from this point.
                pmac.dpt = dcs.Origin;
                pmac.dcs = dcs;

                pmac.flags = PlaceMacFlags.Auto3DTo3D | PlaceMacFlags.UpdateEvery;

                // The side code is kept so ProcessCondition can filter holes by side and S holes
                // can flip their depth on right sides.
                PmacsAndDirs.Add(new PmacAndDir(pmac, dir, ecsSide, side));

            }
        }

        /// <summary>
        /// Runs the whole lock insertion. Any exception ends it with a message naming FullPath, and
        /// in that case no element info is written.
        /// </summary>
        public void Insert(bool writeEinfo)
        {
            try
            {
                // An inactive node inserts nothing and leaves earlier placements as they were.
                if (Act.ValueBool == false) return;

                string holeOffW, holeOffH;


                MTproMathParser parser = new MTproMathParser(null, new ParFloat(), null);

                // The material is reloaded on every call. Without holes the method returns before
                // the placements are cleared or rebuilt.
                matData = new MelbeMex.MaterialLock(Mat.StringValue, null, null, 0);
                if (matData.Holes.Count == 0) return;

                // Needed because PreparePmacs only appends. Without it, repeated inserts would
                // duplicate every hole.
                PmacsAndDirs.Clear();
                PreparePmacs();

                uint eid = SetEid(this.Poz.NodeData as ComplexNode);

                var listMats = new List<string>();
                // Gap to the adjacent door, used for [ZRV]. For a right door with Elem.X=600,
                // limFLR.X=0 and limFLR.W=597, it is 600-597=3. It stays 0 for other element
                // types.
                double ZZZ = 0;
                if (this.limFLR != null)
                {
                    if (this.Elem.Type == MelbeMex.ElementTypes.DoorRight)
                    {
                        ZZZ = this.Elem.X.Value - (this.limFLR.X.Value + this.limFLR.W.Value);
                    }
                    else if (this.Elem.Type == MelbeMex.ElementTypes.DoorLeft)
                    {
                        ZZZ = this.limFLR.X.Value - (this.Elem.X.Value + this.Elem.W.Value);
                    }
                }
                // Every placement is combined with every hole. Hole materials and the lock key are
                // added once per placement, so a lock on two sides lists each of them twice.
                foreach (var node in PmacsAndDirs)
                {

                    foreach (var holeMatData in matData.Holes)
                    {
                        // These fields are overwritten for each hole and read by InsertHoles.
                        dia = holeMatData.Dia;
                        dep = holeMatData.Dep;
                        holeOffW = holeMatData.OffW;
                        holeOffH = holeMatData.OffH;
                        this.mac = holeMatData.Macro;

                        this.holeType = holeMatData.Type;

                        // A macro given on the hole wins. Otherwise the macro of the hole's
                        // material is used.
                        if (!string.IsNullOrEmpty(holeMatData.Material) && string.IsNullOrEmpty(mac))
                        {
                            MelbeMex.Material holeMaterial = MelbeMex.Material.Create(holeMatData.Material, null, null,0);
                            this.mac = holeMaterial.Macro;
                        }


                        // S holes need an adjacent door, while FLR and P holes are dropped when
                        // one is present.
                        if (this.holeType == "S" && this.limFLR == null) continue;
                        if (this.holeType == "FLR" && this.limFLR != null) continue;
                        if (this.holeType == "P" && this.limFLR != null) continue;

                        // [UT] and [DT] need limT and limB only when the expression uses them.
                        if (holeOffH.Contains("[UT]")) holeOffH = holeOffH.Replace("[UT]", MtConvert.FormatUni(limT.T.Value));
                        if (holeOffH.Contains("[DT]")) holeOffH = holeOffH.Replace("[DT]", MtConvert.FormatUni(limB.T.Value));
                        // [FLR] becomes the adjacent-door flag as text, so expressions can branch
                        // on it.
                        holeOffW = holeOffW.Replace("[FLR]", MtConvert.BoolToStr(limFLR != null));
                        // [ZRV] is replaced only when the gap is positive. Otherwise the
                        // placeholder is left in the text given to the parser.
                        if (ZZZ > 0)
                        {
                            holeOffW = holeOffW.Replace("[ZRV]", MtConvert.FormatUni(ZZZ));
                        }

                        //Dodamo odmik
                        if (!ProcessCondition(holeMatData.Condition, node.Origin)) continue;

                        // The OfH value is appended as text. A negative value brings its own minus
                        // sign, so "10" with -2 becomes "10-2", and "10" with 2 becomes "10+2".
                        if (this.holeType == "F" || this.holeType == "FLR" || this.holeType == "S")
                        {
                            if (holeOffH.IndexOf("[U]") < 0 && holeOffH.IndexOf("[D]") < 0)
                            {
                                if (this.parOffH > 0)
                                {
                                    holeOffH = holeOffH + "+" + MtConvert.FormatUni(this.parOffH);
                                }
                                else if (this.parOffH < 0)
                                {
                                    holeOffH += MtConvert.FormatUni(this.parOffH);
                                }
                            }
                        }

                        if (this.holeType == "F" || this.holeType == "U" || this.holeType == "D" || this.holeType == "ST" || holeType == "P")
                        {
                            if (this.parOffW > 0)
                            {
                                holeOffW = holeOffW + "+" + MtConvert.FormatUni(this.parOffW);
                            }
                            else if (this.parOffW < 0)
                            {
                                holeOffW += MtConvert.FormatUni(this.parOffW);
                            }
                        }

                        // "[U]…:[D]…" defines a vertical range. For example, "[U]-5:[D]+5" with
                        // limT.Z=700 and a limB top of 100 parses to 695 and 105, is swapped to
                        // 105..695, and sets both the P and ST ranges.
                        if (holeOffH.IndexOf("[U]") >= 0 && holeOffH.IndexOf("[D]") >= 0)
                        {
                            holeOffH = holeOffH.Replace("[U]", MtConvert.FormatUni(limT.Z.Value));
                            holeOffH = holeOffH.Replace("[D]", MtConvert.FormatUni(limB.Z.Value + limB.T.Value));

                            // Without a ':' the field index throws, and the outer catch ends the
                            // whole insert.
                            var fields = holeOffH.Split(new[] { ':' });
                            var numsNew = fields[1];//odmik spodaj
                            var numsOld = fields[0];//Odmik spodaj

                            double paz1 = Convert.ToDouble(parser.Parse(numsOld));
                            double paz2 = Convert.ToDouble(parser.Parse(numsNew));

                            if (paz1 > paz2)
                            {
                                var tempPaz = paz1;
                                paz1 = paz2;
                                paz2 = tempPaz;
                            }

                            this.pZ1 = paz1;
                            this.stZ1 = paz1;
                            this.pZ2 = paz2;
                            this.stZ2 = paz2;
                            this.corriid = 0;

                            // The range replaces the height offset, so odmH becomes 0 for this
                            // hole.
                            holeOffH = "0";
                        }
                        else if (holeOffH.IndexOf("[U]") >= 0 && holeOffH.IndexOf("[M]") >= 0)
                        {
                            // [M] is the placement height relative to the macro plus OfH, so the
                            // range runs between the lock and limT.
                            holeOffH = holeOffH.Replace("[M]", MtConvert.FormatUni(node.Pmac.dpt.z - Poz.Position.z + this.parOffH));
                            holeOffH = holeOffH.Replace("[U]", MtConvert.FormatUni(limT.Z.Value));

                            var fields = holeOffH.Split(new[] { ':' });
                            var numsNew = fields[1];//odmik spodaj
                            var numsOld = fields[0];//Odmik spodaj

                            this.stZ1 = Convert.ToDouble(parser.Parse(numsNew));
                            this.stZ2 = Convert.ToDouble(parser.Parse(numsOld));

                            if (this.stZ1 > this.stZ2)
                            {
                                var tempPaz = this.stZ1;
                                this.stZ1 = this.stZ2;
                                this.stZ2 = tempPaz;
                            }

                            this.corriid = 0;

                            holeOffH = "0";
                        }
                        else if (holeOffH.IndexOf("[D]") >= 0 && holeOffH.IndexOf("[M]") >= 0)
                        {
                            holeOffH = holeOffH.Replace("[M]", MtConvert.FormatUni(node.Pmac.dpt.z - Poz.Position.z + this.parOffH));
                            holeOffH = holeOffH.Replace("[D]", MtConvert.FormatUni(limB.Z.Value + limB.T.Value));

                            var fields = holeOffH.Split(new[] { ':' });
                            var numsNew = fields[1];//odmik spodaj
                            var numsOld = fields[0];//Odmik spodaj

                            this.stZ1 = Convert.ToDouble(parser.Parse(numsOld));
                            this.stZ2 = Convert.ToDouble(parser.Parse(numsNew));

                            if (this.stZ1 > this.stZ2)
                            {
                                var tempPaz = this.stZ1;
                                this.stZ1 = this.stZ2;
                                this.stZ2 = tempPaz;
                            }
                            this.corriid = 1;

                            holeOffH = "0";
                        }
                        else if (holeOffH.IndexOf("[U]") >= 0)
                        {
                            // "[U]/2" is handled exactly and not parsed. The value equals
                            // (odmik-hfull)/2, for example limT.Z=700 and hfull=300 give 200.
                            if (holeOffH == "[U]/2")
                            {
                                var odmik = limT.Z.Value;
                                var hfull = node.Pmac.dpt.z - Poz.Position.z - this.parOffH;

                                holeOffH = MtConvert.FormatUni(odmik - hfull - (odmik - hfull) / 2);
                            }
                            else
                            {
                                // Adds the negated placement height, so the result is relative to
                                // the lock point. For example, "[U]-30" with limT.Z=700 and a
                                // relative height of 650 becomes 700-30+(-650)=20.
                                holeOffH = holeOffH.Replace("[U]", MtConvert.FormatUni(limT.Z.Value));
                                holeOffH = holeOffH + "+(" + MtConvert.FormatUni(-node.Pmac.dpt.z + Poz.Position.z) + ")";
                            }
                        }
                        else if (holeOffH.IndexOf("[D]") >= 0)
                        {
                            // Same as the [U] handling, with the top face of limB as reference.
                            if (holeOffH == "[D]/2")
                            {
                                var odmik = limB.Z.Value + limB.T.Value;
                                var hfull = node.Pmac.dpt.z - Poz.Position.z - this.parOffH;

                                holeOffH = MtConvert.FormatUni(odmik - hfull - (odmik - hfull) / 2);
                            }
                            else
                            {
                                holeOffH = holeOffH.Replace("[D]", MtConvert.FormatUni(limB.Z.Value + limB.T.Value));
                                holeOffH = holeOffH + "+(" + MtConvert.FormatUni(-node.Pmac.dpt.z + Poz.Position.z) + ")";
                            }
                        }

                        // Decimal commas become dots before parsing, so both separators are
                        // accepted.
                        var wZero = parser.Parse(holeOffW.Replace(",", "."));
                        this.odmW = Convert.ToDouble(wZero);

                        var hZero = parser.Parse(holeOffH.Replace(",", "."));                    
                        this.odmH = Convert.ToDouble(hZero);

                        // An F hole with zero depth goes through the full door thickness.
                        if (this.holeType == "F" && this.dep == 0)
                        {
                            this.dep = this.Elem.T.Value;
                        }

                        InsertHoles(node, eid);

                        if (!string.IsNullOrEmpty(holeMatData.Material))
                        {
                            listMats.Add(holeMatData.Material);
                        }
                    }
                    // The lock material key is recorded once for each placement, after all its
                    // holes.
                    listMats.Add(this.matData.Key);
                }

                if (writeEinfo)
                {
                    // Materials go into the door element's info with quantity 1 per listed entry,
                    // and are then stored through ExChangeInfo.
                    var einfo = new EInfo(this.Elem.iID);

                    foreach (var mat in listMats)
                        einfo.ExtraMat.AddAuto1Material(mat, 1);

                    einfo.ExChangeInfo();
                }
            }
            catch
            {
                MessageBox.Show("Error InsertLock: " + FullPath);
            }
        }



        /// <summary>
        /// Decides whether a hole applies to a side. An empty condition, any condition without
        /// "Sides=", and any parse error all return true, so the hole is kept.
        /// </summary>
        bool ProcessCondition(string condition, FaceOrigins side)
        {
            if (string.IsNullOrEmpty(condition)) return true;

            try
            {
                if (condition.Contains("Sides="))
                {
                    // The value read by Parse is split on '#' and each part is cast to
                    // FaceOrigins. For example, "Sides=0#3" keeps the hole only for those two
                    // codes.
                    var conds = condition.Parse('=', 1, "").Split(new[] {'#'});
                    List<FaceOrigins> eSides = conds.Select(s => (FaceOrigins) MtConvert.StrToInt(s)).ToList();
                    return eSides.Contains(side);
                } 

            }
            catch
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Builds the frame (dcs) and the macro point (ogPt) for the current hole type from the
        /// per-hole fields. It then creates the body and, when enabled, a macro. An unknown type
        /// returns with nothing done.
        /// </summary>
        public void InsertHoles(PmacAndDir data, uint eid)
        {

            CMat44 dcs = null;
            double tmpZ = 1;
            double tmpLen = 0;
            CPoint3D ogPt = null;

            if (this.holeType == "F" || this.holeType == "FLR")
            {
                // The height offset is scaled by dir.z and the width offset negated by dir.x, so
                // top and right sides move in the opposite sense. The frame then moves half the
                // depth into the door.
                dcs = data.Pmac.dcs.Clone();
                dcs.Origin = data.Pmac.dpt.Clone();
                dcs.MoveRel(this.odmH * data.Dir.z, -this.odmW * data.Dir.x, 0);
                ogPt = dcs.Origin.Clone();
                if (this.dep > 0) dcs.MoveRel(0, 0, this.dep / 2);
                else dcs.MoveRel(0, 0, (this.Elem.T.Value + this.dep / 2));
            }
            else if (this.holeType == "S")
            {
                // S holes use the limit element's frame but keep the placement point. On right
                // sides tmpZ flips the depth direction.
                dcs = data.EscSide.Clone();
                dcs.Origin = data.Pmac.dpt.Clone();
                if (data.Origin == FaceOrigins.RightTop || data.Origin == FaceOrigins.RightMiddle || data.Origin == FaceOrigins.RightBottom) tmpZ = -1;

                dcs.MoveRel(this.odmH * data.Dir.z, this.odmW, 0); //Dodan H premik
                ogPt = dcs.Origin.Clone();

                dcs.MoveRel(0, 0, this.dep / 2 * tmpZ);

            }
            else if (this.holeType == "D")
            {
                dcs = data.Pmac.dcs.Clone();
                dcs.Origin = data.Pmac.dpt.Clone();
                dcs.MoveRel(0, -this.odmW * data.Dir.x, -this.odmH);

                // The Z is forced to the top face of limB and the axes are reset to world axes.
                // The hole is therefore vertical there, and the half-depth move goes down into
                // limB.
                dcs.SetTranslation(dcs.Origin.x, dcs.Origin.y, limB.Z.Value + limB.T.Value + Poz.Position.z);
                dcs.VectorX = new CVector3D(1, 0, 0);
                dcs.VectorY = new CVector3D(0, 1, 0);
                dcs.VectorZ = new CVector3D(0, 0, 1);

                ogPt = dcs.Origin.Clone();

                dcs.MoveRel(0, 0, -this.dep / 2);

            }
            else if (this.holeType == "U")
            {
                dcs = data.Pmac.dcs.Clone();
                dcs.Origin = data.Pmac.dpt.Clone();
                dcs.MoveRel(0, -this.odmW * data.Dir.x, -this.odmH);

                // Like D but at limT's Z, and the half-depth move goes up.
                dcs.SetTranslation(dcs.Origin.x, dcs.Origin.y, limT.Z.Value + Poz.Position.z);
                dcs.VectorX = new CVector3D(1, 0, 0);
                dcs.VectorY = new CVector3D(0, 1, 0);
                dcs.VectorZ = new CVector3D(0, 0, 1);


                ogPt = dcs.Origin.Clone();

                dcs.MoveRel(0, 0, this.dep / 2);

            }
            else if (this.holeType == "N2")
            {
                dcs = data.Pmac.dcs.Clone();
                // Starts above limB by OfBo. tmpLen is the free height minus both margins, and the
                // move centres the body in it. For example, 700, 100 and margins of 10 and 10 give
                // tmpLen=580 and a centre at 400 plus the macro z.
                dcs.Origin = new CPoint3D(data.Pmac.dpt.x, data.Pmac.dpt.y, limB.Z.Value + limB.T.Value + this.parOffBot + Poz.Position.z);
                tmpLen = (limT.Z.Value - (limB.Z.Value + limB.T.Value)) - this.parOffTop - this.parOffBot;

                dcs.Move(0, 0, tmpLen / 2);

                // Side shift of half the diameter plus the width offset, signed by the column
                // direction.
                dcs.MoveRel(0, (this.dia / 2 + this.odmW) * data.Dir.x, 0);
                ogPt = dcs.Origin.Clone();
                dcs.MoveRel(0, 0, this.dep / 2);
            }
            else if (this.holeType == "N1")
            {
                dcs = data.Pmac.dcs.Clone();

                dcs.Origin = new CPoint3D(data.Pmac.dpt.x, data.Pmac.dpt.y, limB.Z.Value + limB.T.Value + this.parOffBot + Poz.Position.z);
                tmpLen = (limT.Z.Value - (limB.Z.Value + limB.T.Value)) - this.parOffTop - this.parOffBot;

                dcs.Move(0, 0, tmpLen / 2);

                // N1 shifts sideways by half its depth and along local z by -(dia/2+odmH). ogPt is
                // then raised by half the span.
                dcs.MoveRel(0, this.dep / 2 * data.Dir.x, -this.dia / 2 - this.odmH);
                ogPt = dcs.Origin.Clone();
                ogPt.z += tmpLen / 2;
            }
            else if (holeType == "P")
            {
                dcs = data.Pmac.dcs.Clone();

                // P spans pZ1..pZ2 above the macro position, centred along Z and moved back by
                // half its depth.
                dcs.Origin = new CPoint3D(data.Pmac.dpt.x, data.Pmac.dpt.y, pZ1 + Poz.Position.z);
                tmpLen = pZ2 - pZ1;

                dcs.Move(0, 0, tmpLen / 2);

                dcs.MoveRel(0, -this.odmW * data.Dir.x, 0);
                ogPt = dcs.Origin.Clone();
                dcs.MoveRel(0, 0, -this.dep / 2);
            }
            else if (holeType == "ST")
            {
                dcs = data.Pmac.dcs.Clone();


                // ST uses the stZ range and sinks 3 further than half its depth.
                dcs.Origin = new CPoint3D(data.Pmac.dpt.x, data.Pmac.dpt.y, this.stZ1 + Poz.Position.z);
                tmpLen = this.stZ2 - this.stZ1;

                dcs.Move(0, 0, tmpLen / 2);

                dcs.MoveRel(0, -this.odmW * data.Dir.x, 0);
                ogPt = dcs.Origin.Clone();
                dcs.MoveRel(0, 0, -this.dep / 2 - 3);
            }
            else
            {
                return;
            }

            string[] helix = new string[] { "P", "ST" };
            // P and ST bodies are always created. Other types need DrawHoles, a non-zero diameter
            // and depth, and a registered drilling module.
            if ((Poz.BasicInfo.DrawHoles && dia != 0 && dep != 0 && MelbeMex.Global.CopyProtection.IsRegistered(MelbeMex.CopyProtectionModules.Drilling, 0)) || helix.Contains(this.holeType))
            {

                // The current refinement is saved, bodies are built with 6 segments, and the saved
                // setting is restored after creation.
                CRefSets rOld = AlsaZo.Megacad.Call.GetRefinement();
                CRefSets rNew = AlsaZo.Megacad.Call.GetRefinement();
                rNew.reg.nsegmt = 6;
                AlsaZo.Megacad.Call.SetRefinement(rNew);

                CMegaObj3D hole = null;

                if (holeType == "N1")
                {
                    // N1 and N2 are cuboids with dia and dep in swapped order, and both carry CAM
                    // data with index 1 and this node's path.
                    hole = Obj3D.CreateCuboid(tmpLen, this.dep, this.dia, dcs);

                    if (hole != null)
                    {
                        var idx = new SubAttrData();
                        idx.Eid = eid;
                        idx.FullPath = FullPath;
                        idx.Index = 1;
                        Obj3D.WriteCamData(hole, idx);
                    }

                }
                else if (holeType == "N2")
                {
                    hole = Obj3D.CreateCuboid(tmpLen, this.dia, this.dep, dcs);
                    if (hole != null)
                    {
                        var idx = new SubAttrData();
                        idx.Eid = eid;
                        idx.FullPath = FullPath;
                        idx.Index = 1;
                        Obj3D.WriteCamData(hole, idx);
                    }
                }
                else if (holeType == "P")
                {
                    hole = Obj3D.CreateCuboid(tmpLen, this.dia, this.dep, dcs);
                }
                else if (holeType == "ST")
                {
                    hole = Obj3D.CreateCuboid(tmpLen, this.dia, this.dep, dcs);
                }
                else
                {
                    // Every other type is a cylinder of length dep and radius dia/2.
                    hole = Obj3D.CreateCylinder(this.dep, this.dia / 2, dcs);
                }

                if (holeType == "ST" || holeType == "P")
                {
                    // P and ST bodies become separate elements. Their data comes from the
                    // material's bar or "pripira" element key, an ST hole may take the bar
                    // material, and their eid flag is 0.
                    var einfo = new EInfo();
                    einfo.SetDefaultElemData(this.Poz.BasicInfo.PosName, holeType == "ST" ? matData.BarElemKey : matData.PripiraElemKey);
                    if (this.holeType == "ST" && !string.IsNullOrEmpty(matData.BarMatKey)) einfo.Mat1key = matData.BarMatKey;
                    einfo.iid_corr = corriid;
                    hole.attr.iID = einfo.StoreInfo();
                    CApplicationDataExtension.SetEid(hole.appl, eid, 0, 0);

                    SetAttributes(hole.attr, GetType(), true);

                }
                else
                {
                    // Ordinary holes keep plain attributes and are tagged with eid flag 1.
                    SetAttributes(hole.attr, GetType(), false);
                    CApplicationDataExtension.SetEid(hole.appl, eid, 1, 0);
                }

                hole.appl.id = 1;
                // The body is created after the macro's last object.
                hole.CreateAndDispose(Macro3D.FindLastId(this.Poz.id));

                AlsaZo.Megacad.Call.SetRefinement(rOld);
            }

            if (!string.IsNullOrWhiteSpace(this.mac) && MelbeMex.Global.SettingsMTpro.InsertMacLocks)
            {
                // The macro file is looked up under the macros folder, placed at ogPt, rotated by
                // the macro's Phi, and uses the placement's flags.
                string tmpMac = System.IO.Path.Combine(MelbeMex.Global.Params.MacPath, this.mac);
                CPlaceMac tmpPmac = new CPlaceMac();
                tmpPmac.dpt = ogPt;
                tmpPmac.dcs = new CMat44();
                tmpPmac.dcs.RotateAxisZ(this.Poz.Phi);
                tmpPmac.flags = data.Pmac.flags;

                AlsaZo.Macro.InsertMacro2021(tmpMac, tmpPmac, Macro3D.FindLastId(this.Poz.id), eid, 0, null, this, this.Poz.GetLayer(matData), this.Poz.GetGroup(matData), matData.Col, 0);
            }
        }

        public override int ImageIndex
        {
            get { return 36; }
        }

        /// <summary>
        /// For a left or right door, swaps the lock material when its handedness does not match the
        /// door: a left door with a right lock, or the reverse. Mat then takes the material's
        /// OppositeLock key. matData is loaded here only when still null, otherwise the one from
        /// the last Insert is used.
        /// </summary>
        internal void SetOppositeLock()
        {
            if (this.Elem.Type == MelbeMex.ElementTypes.DoorLeft || this.Elem.Type == MelbeMex.ElementTypes.DoorRight)
            {

                if (this.matData == null)
                {
                    this.matData = new MelbeMex.MaterialLock(this.Mat.StringValue, null, null, 0);
                }

                MelbeMex.LockTypes lockType = this.matData.LockType;

                if ((this.Elem.Type == MelbeMex.ElementTypes.DoorLeft && lockType == MelbeMex.LockTypes.Right) || (this.Elem.Type == MelbeMex.ElementTypes.DoorRight && lockType == MelbeMex.LockTypes.Left))
                {

                    Mat.Value = this.matData.OppositeLock;
                }

            }
        }

        /// <summary>
        /// One side placement, holding the point and frame, the direction signs, an optional side
        /// frame taken from a limit element, and the side code.
        /// </summary>
        public class PmacAndDir
        {
            public CPlaceMac Pmac { get; set; }
            public CVector3D Dir { get; set; }

            public CMat44 EscSide { get; set; }

            public FaceOrigins Origin { get; set; }

            public PmacAndDir(CPlaceMac pmac, CVector3D dir, CMat44 ecsSide, FaceOrigins origin)
            {
                this.Pmac = pmac;
                this.Dir = dir;
                this.EscSide = ecsSide;
                this.Origin = origin;
            }
        }
    }
}
