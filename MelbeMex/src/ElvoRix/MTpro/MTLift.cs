/*
 * Places the drill holes, optional cylinder previews and fitting macros of a lift fitting on an
 * element, and reports the materials it uses. PreparePmacs turns each side code in Sides into a
 * start frame on the element and an end frame on a limiter element, together with a sign vector
 * and an inversion flag. Insert loads the lift material, derives opening sizes from the limiter
 * elements, and evaluates each hole's condition and offset expressions. For each prepared
 * placement it then calls InsertHoles, which reads the per-hole fields that Insert has just set.
 * Poz and Elem must be assigned before PreparePmacs or Insert runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using AlsaZo;
using MelbeMex;
using VelraLin.LanguageSupport;
using VelraLin;
using System.IO;
using System.Windows.Forms;

namespace ElvoRix.MTpro {
    public class MTLift : HoleNode {
        /// <summary>
        /// Per-hole working state shared from Insert to InsertHoles: type, mac, dia, dep, odmW and
        /// odmH are overwritten for each hole before InsertHoles reads them.
        /// </summary>
        private string type = "";
        private string mac = "";
        private bool servoDrive;
        /// <summary>
        /// Option values copied from parameters in Insert only when the material offers that
        /// option; otherwise they keep their previous values.
        /// </summary>
        private LiftCoverCapColors ccColor;
        private bool alu;
        private double dia;
        private double dep;
        private double odmW;
        private double odmH;
        /// <summary>
        /// Lift material data for the current Insert call; the hole loop may append mounting-plate
        /// holes to its Holes list.
        /// </summary>
        private MaterialLift matData;

        [XmlIgnore]
        public ElementNode Elem;
        [XmlIgnore]
        public MTproMacro Poz;
        [XmlIgnore]
        public List<Tuple<CPlaceMac, CVector3D, CPlaceMac, bool>> PmacsAndDirs;
        [XmlIgnore]
        public ElementNode limL;
        [XmlIgnore]
        public ElementNode limR;
        [XmlIgnore]
        public ElementNode limT;
        [XmlIgnore]
        public ElementNode limB;

        [XmlIgnore]
        public ParString Mat {
            get { return Parameters.Get<ParString>("Mat"); }
        }

        [XmlIgnore]
        public string Sides {
            get { return Parameters.Get<ParString>("Sides").Value; }
            set { Parameters["Sides"].Value = value; }
        }

        public MTLift() {
            Name = LangSupp.MTpro.LoadString("DviznoSpustno", "DviznoSpustno");
            PmacsAndDirs = new List<Tuple<CPlaceMac, CVector3D, CPlaceMac, bool>>();
            // C7386: 10.2.2014
            // Add few parameters to identify lift element - in order to use it as limiter for the OT/PT/BL
            Init();
        }

        public MTLift(MTLift other)
            : base(other) {
            PmacsAndDirs = new List<Tuple<CPlaceMac, CVector3D, CPlaceMac, bool>>();
        }
        public override DrillTypes Type {
            get { return DrillTypes.Lift; }
        }

        public override int ImageIndex {
            get { return 40; }
        }

        public override NodeObject Clone() {
            return new MTLift(this) { Elem = Elem, Poz = Poz };
        }

        /// <summary>
        /// Sd and Alu are stored as floats and read back as booleans, while LimL, LimR, LimB and
        /// LimT hold node ids that are read with ValueUInt.
        /// </summary>
        private void Init() {
            Parameters.Add(new ParString("Mat", LangSupp.MTpro.LoadString("Mat", "Material"), ""));
            Parameters.Add(new ParString("Sides", LangSupp.MTpro.LoadString("Sides", "Položaj"), ""));
            Parameters.Add(new ParFloat("Sd", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), "Servo drive", 0.0));
            Parameters.Add(new ParFloat("Col", false, "HGR/SW/TGR", LangSupp.MTpro.LoadString("Col", "Color"), 0.0));
            Parameters.Add(new ParFloat("Alu", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), "Alu", 0.0));
            Parameters.Add(new ParFloat("LimL", true, LangSupp.MTpro.LoadString("LimL", "Leva meja"), 0.0));
            Parameters.Add(new ParFloat("LimR", true, LangSupp.MTpro.LoadString("LimR", "Desna meja"), 0.0));
            Parameters.Add(new ParFloat("LimB", true, LangSupp.MTpro.LoadString("LimB", "Spodnja meja"), 0.0));
            Parameters.Add(new ParFloat("LimT", true, LangSupp.MTpro.LoadString("LimT", "Zgornja meja"), 0.0));
        }

        public void PreparePmacs() {
            // Limiters are looked up only while unset, so references already resolved are kept;
            // nodes that are not ElementNode become null through the as cast.
            if (limL == null) limL = Poz.NodeData.GetNode(Parameters["LimL"].ValueUInt) as ElementNode;
            if (limR == null) limR = Poz.NodeData.GetNode(Parameters["LimR"].ValueUInt) as ElementNode;
            if (limB == null) limB = Poz.NodeData.GetNode(Parameters["LimB"].ValueUInt) as ElementNode;
            if (limT == null) limT = Poz.NodeData.GetNode(Parameters["LimT"].ValueUInt) as ElementNode;
            // Without a material no placements are built, and the list stays empty, so Insert will
            // try again on its next call.
            if (string.IsNullOrEmpty(Mat.StringValue)) return;
            CVector3D v3;
            FaceOrigins o;
            double fL, fH;
            CMat44 tcs, m, n;
            CPlaceMac pm;
            CPlaceMac pmSt;
            bool InvertJ = false;
            CMegaEntity entity2d;
            // tcs is the element's own coordinate system, while m and n are the frames of the left
            // and right limiters; start frames are taken from tcs and end frames from m or n.
            entity2d = Poz.GetMegacadObject(Elem.Eid, null);
            tcs = entity2d.ecs;
            m = Poz.GetEcs(limL);
            n = Poz.GetEcs(limR);
            fL = Elem.L.Value;
            fH = Elem.W.Value;
            CMat44 pmStMat = new CMat44(), pmNdMat = new CMat44();
            // Sides holds '#'-separated integer face-origin codes; an entry that is not a number
            // becomes 999 and falls through to the default case, which skips it.
            string[] sides = Sides.Split('#');
            for (int i = 0; i < sides.Length; i++) {
                pm = new CPlaceMac();
                pmSt = new CPlaceMac();
                o = (FaceOrigins)MtConvert.StrToIntDef(sides[i], 999);
                pmStMat = tcs.Clone();
                v3 = new CVector3D();
                switch (o) {
                    // Middle sides produce no placement and add nothing to the list.
                    case FaceOrigins.LeftMiddle:
                        continue;
                    case FaceOrigins.RightMiddle:
                        continue;
                    case FaceOrigins.LeftTop:
                        // For an element turned by 180 degrees, the start moves to the far edge
                        // (fL) and is measured from the right limiter, while the end comes from
                        // the right limiter's frame at the top limiter's Z, with the entry marked
                        // inverted.
                        if (Elem.IsRot180) {
                            pmStMat.MoveRel(fL, fH - (limR.X.Value + limL.T.Value) + Elem.TransformedX, 0.0);
                            pmNdMat = n.Clone();
                            pmNdMat.Origin = new CPoint3D(n.Origin.x, n.Origin.y, limT.Z.Value);
                            InvertJ = true;
                        }
                        else {
                            pmStMat.MoveRel(fL, fH - (limL.X.Value + limL.T.Value) + Elem.X.Value, 0.0);
                            pmNdMat = m.Clone();
                            pmNdMat.Origin = new CPoint3D(m.Origin.x, m.Origin.y, limT.Z.Value);
                            InvertJ = false;
                        }
                        // Top sides use z = -1 so height offsets run downward in InsertHoles; left
                        // sides use x = 1, right sides x = -1.
                        v3.x = 1.0;
                        v3.y = 0.0;
                        v3.z = -1.0;
                        break;
                    case FaceOrigins.RightTop:
                        if (Elem.IsRot180) {
                            pmStMat.MoveRel(fL, Elem.TransformedX + fH - limL.X.Value, 0.0);
                            pmNdMat = m.Clone();
                            pmNdMat.Origin = new CPoint3D(m.Origin.x, m.Origin.y, limT.Z.Value);
                            pmNdMat.MoveRel(0.0, 0.0, limR.T.Value);
                            InvertJ = false;
                        }
                        else {
                            pmStMat.MoveRel(fL, Elem.X.Value + fH - limR.X.Value, 0.0);
                            pmNdMat = n.Clone();
                            pmNdMat.Origin = new CPoint3D(n.Origin.x, n.Origin.y, limT.Z.Value);
                            pmNdMat.MoveRel(0.0, 0.0, limR.T.Value);
                            InvertJ = true;
                        }
                        v3.x = -1.0;
                        v3.y = 0.0;
                        v3.z = -1.0;
                        break;
                    case FaceOrigins.LeftBottom:
                        if (Elem.IsRot180) {
                            pmStMat.MoveRel(0.0, fH - (limR.X.Value + limR.T.Value) + Elem.TransformedX, 0.0);
                            pmNdMat = n.Clone();
                            // Bottom ends sit on the bottom limiter's upper face, at limB.Z plus
                            // limB.T.
                            pmNdMat.Origin = new CPoint3D(n.Origin.x, n.Origin.y, limB.Z.Value + limB.T.Value);
                            InvertJ = true;
                        }
                        else {
                            pmStMat.MoveRel(0.0, fH - (limL.X.Value + limL.T.Value) + Elem.X.Value, 0.0);
                            pmNdMat = m.Clone();
                            pmNdMat.Origin = new CPoint3D(m.Origin.x, m.Origin.y, limB.Z.Value + limB.T.Value);
                            InvertJ = false;
                        }
                        v3.x = 1.0;
                        v3.y = 0.0;
                        v3.z = 1.0;
                        break;
                    case FaceOrigins.RightBottom:
                        if (Elem.IsRot180) {
                            pmStMat.MoveRel(0.0, Elem.TransformedX + fH - limL.X.Value, 0.0);
                            pmNdMat = m.Clone();
                            // The end origin is pulled back by limR.T in x and then moved by
                            // limR.T along the local z axis.
                            pmNdMat.Origin = new CPoint3D(m.Origin.x - limR.T.Value, m.Origin.y, limB.Z.Value + limB.T.Value);
                            pmNdMat.MoveRel(0.0, 0.0, limR.T.Value);
                            InvertJ = false;
                        }
                        else {
                            pmStMat.MoveRel(0.0, Elem.X.Value + fH - limR.X.Value, 0.0);
                            pmNdMat = n.Clone();
                            pmNdMat.Origin = new CPoint3D(n.Origin.x, n.Origin.y, limB.Z.Value + limB.T.Value);
                            pmNdMat.MoveRel(0.0, 0.0, limR.T.Value);
                            InvertJ = true;
                        }
                        v3.x = -1.0;
                        v3.y = 0.0;
                        v3.z = 1.0;
                        break;
                    default:
                        continue;
                }
                // Item1 keeps the start frame with its origin as the placement point.
                pm.dpt = pmStMat.Origin;
                pm.dcs = pmStMat;
                // The end frame is shifted by the macro position's z before it is stored as Item3.
                pmNdMat.Move(0.0, 0.0, Poz.Position.z);
                pmSt.dpt = pmNdMat.Origin;
                pmSt.dcs = pmNdMat;
                // Flags are set only on the start placement; InsertHoles copies them onto the
                // inserted macros.
                pm.flags = (PlaceMacFlags.Ignorebasementperimeter | PlaceMacFlags.IncludeFaceMachiningWork | PlaceMacFlags.IsRounded);
                PmacsAndDirs.Add(new Tuple<CPlaceMac, CVector3D, CPlaceMac, bool>(pm, v3, pmSt, InvertJ));
            }
        }

        public void Insert(bool writeEinfo) {
            try {
                // An inactive node inserts nothing and writes no material info.
                if (!Act.ValueBool) return;
                MTproMathParser math = new MTproMathParser(null, new ParFloat(), null);
                // Material substitution is applied to the parameter before the lift data is
                // loaded.
                Mat.Value = MATERIALSUBST.CheckSubstituteMaterial(Mat.StringValue);
                matData = new MaterialLift(Mat.StringValue);
                // Placements are built only when the list is empty, so later calls reuse the
                // existing ones.
                if (PmacsAndDirs.Count == 0) PreparePmacs();
                ElementNode limCmp = null;
                List<ElementNode> liftElements = Poz.NodeData.GetElements(ElementTypes.DoorLift);
                if (liftElements.Count > 1)
                    limCmp = liftElements.Where(f => f.Eid != Elem.Eid && f.Z.Value < Elem.Z.Value).OrderByDescending(f => f.Z.Value).FirstOrDefault();
                // Fallbacks apply when limiters are missing: top at 400, right edge at 600, and
                // zero thickness.
                var defA = limT == null ? 400 : limT.Z.Value;
                var defB = limT == null ? 0.0 : limT.T.Value;
                var defC = limB == null ? 0.0 : limB.Z.Value;
                var defD = limB == null ? 0.0 : limB.T.Value;
                // Opening height, for example limT Z 720 and T 18 with limB Z 0 gives defH = 720 +
                // 18 - 0 = 738.
                var defH = defA + defB - defC;
                // Opening width, for example limR X 582 and T 18 with limL X 0 gives defL = 600.
                var defL = (limR == null ? 600.0 : limR.X.Value) + (limR == null ? 0.0 : limR.T.Value) - (limL == null ? 0.0 : limL.X.Value);
                // defFOB and defFOT measure how far the element reaches past the bottom limiter's
                // upper face and past the top limiter's Z.
                var defFOB = defC + defD - Elem.Z.Value;
                var defFOT = Elem.Z.Value + Elem.L.Value - defA;
                var defFHT = Elem.L.Value;
                var defFB = limCmp == null ? 0.0 : limCmp.L.Value;
                var defF2 = limCmp == null ? 0.0 : Elem.Z.Value - (limCmp.Z.Value + limCmp.L.Value);
                double def_tkc = defH;
                double def_tkcDefault = 1;
                // The key table may choose a different material from height and width; if so, the
                // lift data is reloaded from it.
                string defMat = matData.GetMaterialFromKeyTable(def_tkc, defL, out def_tkcDefault);
                if (defMat != Mat.StringValue) matData = new MaterialLift(defMat);
                // A material without holes stops here, before any eid is assigned or material info
                // is written.
                if (matData.Holes.Count == 0) return;
                uint eidHost = SetEid(Poz.NodeData as ComplexNode);
                if (matData.HasElectricOption) servoDrive = Parameters["Sd"].ValueBool;
                if (matData.HasColorOption) ccColor = (LiftCoverCapColors)Parameters["Col"].ValueInt;
                if (matData.HasAluOption) alu = Parameters["Alu"].ValueBool;
                List<string> extraMaterials = new List<string>();
                // Count is read on every pass, so mounting-plate holes appended by
                // AddMountingPlateHoles are processed later in this same loop.
                for (int i = 0; i < matData.Holes.Count; i++) {
                    var hole = matData.Holes[i];
                    if (!ProcessCondition(hole.Condition, math)) continue;
                    dia = hole.Dia;
                    dep = hole.Dep;
                    var strOffW = hole.OffW;
                    var strOffH = hole.OffH;
                    mac = hole.Macro;
                    // Placeholders are replaced with values formatted by FormatUni(1), for example
                    // OffH "[H]-37" with defH 738 becomes "738.0-37", which parses to 701. OffW
                    // only supports [DT].
                    strOffW = strOffW.Replace("[DT]", defD.FormatUni(1));
                    strOffH = strOffH.Replace("[UT]", defB.FormatUni(1));
                    strOffH = strOffH.Replace("[DT]", defD.FormatUni(1));
                    strOffH = strOffH.Replace("[H]", defH.FormatUni(1));
                    strOffH = strOffH.Replace("[TKH]", def_tkc.FormatUni(1));
                    strOffH = strOffH.Replace("[FOT]", defFOT.FormatUni(1));
                    strOffH = strOffH.Replace("[FOB]", defFOB.FormatUni(1));
                    strOffH = strOffH.Replace("[FHT]", defFHT.FormatUni(1));
                    strOffH = strOffH.Replace("[F2]", defF2.FormatUni(1));
                    decimal offset = math.Parse(strOffW);
                    odmW = Convert.ToDouble(offset);
                    offset = math.Parse(strOffH);
                    odmH = Convert.ToDouble(offset);
                    type = hole.Type;
                    // Front and side holes that carry a material key also expand into that
                    // mounting plate's holes.
                    if (type == "F" || type == "S") {
                        if (!string.IsNullOrEmpty(hole.MatKey)) {
                            AddMountingPlateHoles(hole);
                        }
                    }
                    Material holeMat = null;
                    if (!string.IsNullOrEmpty(hole.MatKey)) {
                        // A "###" in the key is replaced by the name of the chosen cover cap
                        // color.
                        if (hole.MatKey.Contains("###")) hole.MatKey = hole.MatKey.Replace("###", ccColor.ToString());
                        holeMat = Material.Create(hole.MatKey, null, null, 0);
                        // A macro given on the hole wins, and the material's macro is used only
                        // when the hole has none.
                        if (holeMat != null && string.IsNullOrEmpty(mac)) mac = holeMat.Macro;
                        // For BL_175H3 keys whose material has no macro, the macro is cleared even
                        // if the hole named one.
                        if (hole.MatKey.StartsWith("BL_175H3") && holeMat != null && string.IsNullOrEmpty(holeMat.Macro)) mac = "";
                    }
                    // A hole's material is counted on its first placement, and again for each
                    // further placement only when its work unit is KOS, KOM or STK.
                    bool First = true;
                    foreach (Tuple<CPlaceMac, CVector3D, CPlaceMac, bool> tp in PmacsAndDirs) {
                        // Conditions containing "L" skip inverted placements, and conditions
                        // containing "R" skip non-inverted ones.
                        if (hole.Condition.Contains("L") && tp.Item4) continue;
                        if (hole.Condition.Contains("R") && !tp.Item4) continue;
                        if (holeMat != null) {
                            if (First || holeMat.WorkUnit == "KOS" || holeMat.WorkUnit == "KOM" || holeMat.WorkUnit == "STK") extraMaterials.Add(holeMat.Key);
                            First = false;
                        }
                        InsertHoles(tp, eidHost);
                    }
                }
                // If the quantity follows positions, it equals the placement count; otherwise it
                // is 1, or 0.5 when exactly one placement exists. With no placements and
                // position-based quantity, no info is written.
                double qtyMultiplier = matData.QtyEqSelPositions ? PmacsAndDirs.Count : 1;
                if (!matData.QtyEqSelPositions && PmacsAndDirs.Count == 1) qtyMultiplier = 0.5;

                if (qtyMultiplier > 0) {
                    if (writeEinfo) {
                        EInfo einfo = new EInfo(Elem.iID);
                        einfo.ExtraMat.AddAuto1Material(matData.Key, qtyMultiplier);
                        foreach (var mat in extraMaterials) einfo.ExtraMat.AddAuto1Material(mat, qtyMultiplier);
                        einfo.ExChangeInfo();
                    }
                }
            }
            catch {
                // Any failure during insertion is reported with the node's path and is not
                // rethrown.
                MessageBox.Show("Error InsertLift: " + FullPath);
            }
        }

        /// <summary>
        /// Each plate hole becomes a lift hole with the parent's OffW and the parent's OffH
        /// extended by the plate hole's OffW, for example "[H]-37" and 32 give "[H]-37+32.0". Keys
        /// that are not mounting plates add nothing.
        /// </summary>
        private void AddMountingPlateHoles(LiftHole hole) {
            var mp = Material.Create(hole.MatKey, null, null, 0) as MaterialMountingPlate;
            if (mp == null) return;
            foreach (var mpHole in mp.Holes) {
                var newHole = new LiftHole();
                newHole.OffW = hole.OffW;
                newHole.OffH = hole.OffH + "+" + mpHole.OffW.FormatUni(1);
                newHole.Type = hole.Type;
                newHole.Dia = mpHole.Dia;
                newHole.Dep = mpHole.Dep;
                matData.Holes.Add(newHole);
            }
        }

        /// <summary>
        /// Empty conditions pass. Comparisons are evaluated after [T] and [Alu] are substituted,
        /// while E, !E, Alu and !Alu test the option flags. Any other text, such as L or R, passes
        /// here, and a failed parse also counts as passing.
        /// </summary>
        private bool ProcessCondition(string condition, MTproMathParser math) {
            if (string.IsNullOrEmpty(condition)) return true;
            try {
                if (condition.Contains("<") || condition.Contains(">")) {
                    condition = condition.Replace("[T]", Elem.T.Value.FormatUni(1));
                    condition = condition.Replace("[Alu]", MtConvert.BoolToStr(alu));
                    return Convert.ToBoolean(math.Parse(condition));
                }
                else if (condition.StartsWith("E")) return servoDrive;
                else if (condition.StartsWith("!E")) return !servoDrive;
                else if (condition.StartsWith("Alu")) return alu;
                else if (condition.StartsWith("!Alu")) return !alu;
            }
            catch {
                return true;
            }
            return true;
        }

        public void InsertHoles(Tuple<CPlaceMac, CVector3D, CPlaceMac, bool> data, uint eid) {
            CMat44 tcs;
            double modAxisZ = 1.0;
            CPoint3D newLoc;
            double yOff;
            // yOff is the element's depth offset from the left limiter; it is measured from a
            // different limiter edge when the element is turned.
            if (Elem.IsRot180) yOff = Elem.Y.Value - limL.Y.Value;
            else yOff = Elem.Y.Value - (limL.Y.Value - limL.W.Value);
            // Front holes start at the element placement, and unless the material measures from
            // the door edge they take their height from the limiter placement.
            if (type == "F")
            {
                tcs = data.Item1.dcs.Clone();
                tcs.Origin = data.Item1.dpt.Clone();
                if (!matData.FromDoorEdge)
                    tcs.Origin = new CPoint3D(data.Item1.dpt.x, data.Item1.dpt.y, data.Item3.dpt.z);
                // Offsets are signed by the side vector, for example LeftTop (x 1, z -1) with odmH
                // 100 and odmW 37 moves by (-100, -37).
                tcs.MoveRel(odmH * data.Item2.z, -odmW * data.Item2.x, 0);
                // The macro point is taken before the half-depth shift, which moves only the
                // cylinder frame.
                newLoc = tcs.Origin.Clone();
                tcs.MoveRel(0, 0, dep / 2);
            }
            else if (type == "S") {
                // Side holes sit on the limiter frame, with yOff clamped to zero; inverted
                // placements reverse the depth direction.
                tcs = data.Item3.dcs.Clone();
                if (data.Item4) modAxisZ = -1;
                tcs.Origin = data.Item3.dpt.Clone();
                if (Elem.IsRot180) {
                    double offTop = limL.W.Value;
                    if (yOff < 0) yOff = 0;
                    tcs.MoveRel(odmH * data.Item2.z, offTop - odmW - yOff, 0);
                }
                else {
                    if (yOff < 0) yOff = 0;
                    tcs.MoveRel(odmH * data.Item2.z, odmW + yOff, 0);
                }
                newLoc = tcs.Origin.Clone();
                if (Elem.IsRot180) tcs.MoveRel(0.0, 0.0, -dep / 2.0 * modAxisZ);
                else tcs.MoveRel(0.0, 0.0, dep / 2.0 * modAxisZ);
            }
            else {
                // Types other than F and S produce neither a cylinder nor a macro.
                return;
            }
            // Cylinders are drawn only when hole drawing is enabled, diameter times depth is
            // positive and the drilling module is registered.
            if (Poz.BasicInfo.DrawHoles && (dia * dep > 0) && Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling, 0, false)) {
                CRefSets ref1 = Megacad.Call.GetRefinement();
                CRefSets tempRef = Megacad.Call.GetRefinement();
                // The refinement is switched to 6 segments for the cylinder and then restored to
                // its saved value.
                tempRef.reg.nsegmt = 6;
                Megacad.Call.SetRefinement(tempRef);
                var obj = Obj3D.CreateCylinder(dep, dia / 2.0, tcs);
                SetAttributes(obj.attr, GetType(), false);
                obj.appl.id = 1;
                obj.appl.SetEid(eid, 1, 0);
                obj.CreateAndDispose(Macro3D.FindLastId(Poz.id));
                Megacad.Call.SetRefinement(ref1);
            }
            if (!string.IsNullOrWhiteSpace(mac) && Global.SettingsMTpro.InsertMacLifts) {
                var macPath = mac == "" ? null : Path.Combine(Global.Params.MacPath, mac);
                CPlaceMac pm = new CPlaceMac() { dpt = newLoc };
                pm.dcs = new CMat44();
                // The macro is turned by the macro's angle plus half a turn for turned elements;
                // inverted placements are mirrored with fac -1.
                pm.dcs.RotateAxisZ(Poz.Phi + (Elem.IsRot180 ? Math.PI : 0.0));
                pm.flags = data.Item1.flags;
                if (data.Item4) {
                    pm.fac = -1;
                    pm.flags |= PlaceMacFlags.FAC_TO_DIR;
                    pm.phi = Poz.Phi;
                }
                Macro.InsertMacro2021(macPath, pm, Macro3D.FindLastId(Poz.id), eid, 0, null, this, Poz.GetLayer(matData), Poz.GetGroup(matData), matData.Col, 0, null);
            }
        }
    }
}
