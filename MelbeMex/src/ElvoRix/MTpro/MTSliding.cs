/*
 * Places sliding-door hardware for one position, a HoleNode whose geometry is built in the
 * coordinate frame of the owning macro Poz. Insert gets the material's list of hole entries and
 * calls PrepareLimits. That method splits the selected fronts into a front row (smallest Y) and a
 * back row, and it resolves the left, right, top and bottom limit elements. Each entry's type code
 * then decides the output: cylinders in the front edges, cylinders up through the bottom limit,
 * pairs of grooves with guide profiles, or guide profiles alone. Poz must be set before Insert,
 * and all geometry shares the one eid that Insert obtains.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using AlsaZo;
using MelbeMex;
using System.Drawing;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Holds the parameters that name the material, the fronts and the limit elements, plus the
    /// state resolved from them that the insert methods share.
    /// </summary>
    public class MTSliding : HoleNode
    {
        /// <summary>
        /// Element whose info receives the material entry when Insert runs with writeEinfo; Clone
        /// passes the same reference on.
        /// </summary>
        [XmlIgnore] public ElementNode Elem;
        /// <summary>
        /// Owning macro: supplies node data, carcass parameters W, D and H, rotation Phi, Position
        /// and the id under which objects are created.
        /// </summary>
        [XmlIgnore] public MTproMacro Poz;
        /// <summary>
        /// Rebuilt by every PrepareLimits call: limFF holds the fronts at the smallest Y, limFB all
        /// other fronts.
        /// </summary>
        [XmlIgnore] public List<ElementNode> limFF, limFB;
        /// <summary>
        /// Limit elements read from the LimL/LimR/LimT/LimB parameters; they are looked up only
        /// while null, so a later parameter change does not replace a limit that is already set.
        /// </summary>
        [XmlIgnore] public ElementNode limL, limR, limT, limB;
        /// <summary>
        /// Set by Insert and read later when placing macros for layer, group and colour.
        /// </summary>
        private MelbeMex.MaterialSlidingDoor matData;
        private List<ElementNode> fronts;

        public MTSliding()
        {
            // The first string is the lookup key and the second the text passed with it as
            // default.
            Name = LangSupp.MTpro.LoadString("DrsnoOkovje", "DrsnoOkovje");
            fronts = new List<ElementNode>();
            limFF = new List<ElementNode>();
            limFB = new List<ElementNode>();
            Init();
        }

        /// <summary>
        /// Does not call Init and leaves the limit fields and matData unset, so a copy resolves
        /// them again in PrepareLimits.
        /// </summary>
        public MTSliding(MTSliding other) : base(other)
        {
            fronts = new List<ElementNode>();
            limFF = new List<ElementNode>();
            limFB = new List<ElementNode>();
        }

        public override MelbeMex.DrillTypes Type => MelbeMex.DrillTypes.SlidingDoor;

        /// <summary>
        /// Shares the Elem and Poz references with the source; the lists start empty.
        /// </summary>
        public override NodeObject Clone()
        {
            return new MTSliding(this) { Elem = Elem, Poz = Poz };
        }

        private void Init()
        {
            // LimFSL holds node ids separated by semicolons; the four limit parameters hold node
            // ids stored as floats and read back with ValueUInt.
            Parameters.Add(new ParString("Mat", LangSupp.MTpro.LoadString("Mat", "Material"), ""));
            Parameters.Add(new ParString("LimFSL", LangSupp.MTpro.LoadString("LimFSL", "Drsne fronte"), ""));
            Parameters.Add(new ParFloat("LimL", true, LangSupp.MTpro.LoadString("LimL", "Leva meja"), 0.0));
            Parameters.Add(new ParFloat("LimR", true, LangSupp.MTpro.LoadString("LimR", "Desna meja"), 0.0));
            Parameters.Add(new ParFloat("LimB", true, LangSupp.MTpro.LoadString("LimB", "Spodnja meja"), 0.0));
            Parameters.Add(new ParFloat("LimT", true, LangSupp.MTpro.LoadString("LimT", "Zgornja meja"), 0.0));
        }

        public void PrepareLimits()
        {
            limFF.Clear();
            limFB.Clear();
            // Example: "12;15;20" yields three lookups; an id that is not an ElementNode is added
            // as null.
            var _fronts = Parameters["LimFSL"].StringValue.Split(';');
            fronts = new List<ElementNode>();
            foreach (var _front in _fronts)
            {
                ElementNode elem = Poz.NodeData.GetNode((uint)MtConvert.StrToInt(_front)) as ElementNode;
                fronts.Add(elem);
            }
            // With fronts at Y 0, 0 and 40, the first two go to limFF and the third to limFB. An
            // empty list makes Min throw, which Insert's catch turns into the message box.
            var minY = fronts.Min(elem => elem.Y.Value);
            foreach (var elem in fronts)
                if (elem.Y.Value == minY)
                    limFF.Add(elem);
                else
                    limFB.Add(elem);
            if (limL == null)
                limL = Poz.NodeData.GetNode(Parameters["LimL"].ValueUInt) as ElementNode;
            if (limR == null)
                limR = Poz.NodeData.GetNode(Parameters["LimR"].ValueUInt) as ElementNode;
            if (limB == null)
                limB = Poz.NodeData.GetNode(Parameters["LimB"].ValueUInt) as ElementNode;
            if (limT == null)
                limT = Poz.NodeData.GetNode(Parameters["LimT"].ValueUInt) as ElementNode;
        }

        public void Insert(MelbeMex.MaterialSlidingDoor _matData, bool writeEinfo)
        {
            try
            {
                // An inactive node adds nothing and leaves matData and the limits untouched.
                if (!Act.ValueBool)
                    return;
                MathParser parser = new MathParser(true, true, true);
                matData = _matData;
                if (matData == null)
                {
                    // When no material is passed in, it is built from the Mat parameter, and the
                    // method stops if that material has no entries in HoleData1.
                    matData = new MelbeMex.MaterialSlidingDoor(Parameters["Mat"].StringValue, null, null, 0);
                    if (matData.HoleData1.Count == 0)
                        return;
                }
                PrepareLimits();
                // One eid for every cylinder, groove, profile and macro created below.
                uint eid = SetEid(Poz.NodeData as ComplexNode);
                double dia = 0, dep = 0, offw = 0, offh = 0;
                string offw1 = "", offh1 = "", mac = "";
                // Index passed to macros from front-edge holes; it only grows for FF, FB and FA
                // entries.
                uint ind = 0;
                foreach (var drill in matData.Holes)
                {
                    dia = drill.Dia;
                    dep = drill.Dep;
                    offw1 = drill.OffW;
                    offh1 = drill.OffH;
                    int or = drill.Origin;
                    string type = drill.Type;
                    mac = drill.Macro;
                    // Offsets are expressions and may use a decimal comma, e.g. "32,5" is parsed
                    // as 32.5.
                    decimal res = parser.Parse(offw1.Replace(",", "."));
                    offw = Convert.ToDouble(res);
                    res = parser.Parse(offh1.Replace(",", "."));
                    offh = Convert.ToDouble(res);
                    // FA counts as both rows and raises ind twice: entries FF then FA give indices
                    // 0, then 1 for the front row and 2 for the back row, leaving ind at 3.
                    if (type == "FF" || type == "FA")
                    {
                        foreach (ElementNode front in limFF)
                            InsertHoles(dia, dep, offw, offh, or, front, eid, ind, mac);
                        ind++;
                    }
                    if (type == "FB" || type == "FA")
                    {
                        foreach (ElementNode front in limFB)
                            InsertHoles(dia, dep, offw, offh, or, front, eid, ind, mac);
                        ind++;
                    }
                    // Bottom holes go under each front of the chosen row; continue skips the nut
                    // and profile checks for these entries.
                    if (type == "BF")
                    {
                        foreach (ElementNode front in limFF)
                            InsertHolesBottom(dia, dep, offw, offh, or, front, eid, mac);
                        continue;
                    }
                    if (type == "BB")
                    {
                        foreach (ElementNode front in limFB)
                            InsertHolesBottom(dia, dep, offw, offh, or, front, eid, mac);
                        continue;
                    }

                    // NU grooves the top limit and ND the bottom limit. The profile codes SB, SBT,
                    // ST and STB only place a guide profile.
                    if (type == "NU")
                        InsertNut(dia, dep, offw, limT, eid, false, drill.MatKey, drill.ElKey, drill.SldOffY, drill.SldOffZ);
                    else if (type == "ND")
                        InsertNut(dia, dep, offw, limB, eid, true, drill.MatKey, drill.ElKey, drill.SldOffY, drill.SldOffZ);
                    else if (type == "SB" || type == "SBT" || type == "ST" || type == "STB")
                        InsertSlideProfil(eid, type, drill.MatKey, drill.ElKey, drill.SldOffY, drill.SldOffZ, drill.Macro);
                }
                if (writeEinfo)
                {
                    // Records the Mat material once on Elem's element info.
                    var einfo = new EInfo(Elem.iID);
                    einfo.ExtraMat.AddAuto1Material(Parameters["Mat"].StringValue, 1);
                    einfo.ExChangeInfo();
                }
            }
            catch
            {
                // Any exception during placement ends the whole insert with this message; objects
                // already created stay in place.
                MessageBox.Show("Error InsertSliding: " + FullPath);
            }
        }

        /// <summary>
        /// Places one guide profile and returns early unless both side limits exist. Length is the
        /// clear span from the left limit's right face to the right limit's X. Example: left X 0
        /// with T 18 and right X 800 give 782. NU/ND then start at 18.5 with length 781, STB/SBT at
        /// 19 with length 780, and SB/ST use the carcass width W with X left unset.
        /// </summary>
        private void InsertSlideProfil(uint eid, string slideType, string matKey, string elKey, double offY, double offZ, string macro, double doorYpos = 0)
        {
            if (limR == null)
                return;
            if (limL == null)
                return;
            double length = (limR.X.Value - (limL.X.Value + limL.T.Value));
            double dw = Poz.NodeData.Parameters.Get<ParFloat>("W").Value;

            ProfilNode info = new ProfilNode("DrsnoVodilo");
            info.Ks.Value = 2.0;
            if (slideType == "NU" || slideType == "ND")
            {
                // NU and ND reach this method only from InsertNut, which passes the door row
                // position as doorYpos.
                info.X.Value = limL.X.Value + limL.T.Value + 0.5;
                info.L.Value = length - 1.0;
            }
            else if (slideType == "STB" || slideType == "SBT")
            {
                info.X.Value = limL.X.Value + limL.T.Value + 1.0;
                info.L.Value = length - 2.0;
            }
            else
                info.L.Value = dw;
            info.Elem.Value = elKey;
            if (string.IsNullOrEmpty(macro))
                macro = Data.ReadString(@"MATERIALS", @"MAT_MAC", matKey);
            info.MPath.Value = Path.Combine(Global.Params.MacPath, macro);
            info.SetPpt(false);
            // Profiles start at the back of the carcass, Y = -D, before offsets are added.
            info.Y.Value = -Poz.NodeData.Parameters.Get<ParFloat>("D").Value;
            if (slideType == "SB")
                info.Z.Value = limB == null ? 0 : limB.Z.Value;
            else if (slideType == "ST")
                info.Z.Value = limT == null ? Poz.NodeData.Parameters.Get<ParFloat>("H").Value : limT.Z.Value + limT.T.Value;
            else if (slideType == "STB" || slideType == "NU")
            {
                info.Z.Value = limT == null ? Poz.NodeData.Parameters.Get<ParFloat>("H").Value : limT.Z.Value;
                if (slideType == "NU")
                    offY += (doorYpos - info.Y.Value);
            }
            else if (slideType == "SBT" || slideType == "ND")
            {
                info.Z.Value = limB == null ? 0 : limB.Z.Value + limB.T.Value;
                if (slideType == "ND")
                    offY += (doorYpos - info.Y.Value);
                // Bottom-groove profiles are mirrored, unlike their top counterparts.
                if (slideType == "ND")
                    info.Mir1.Value = 1;
            }
            info.Y.Value += offY;
            info.Z.Value += offZ;
            ushort id = 0;
            // Element info is stored only for a non-empty element key; otherwise the object keeps
            // id 0.
            if (!string.IsNullOrEmpty(info.Elem.Value))
            {
                var ei = new EInfo();
                ei.SetDefaultElemData(Poz.name, info.Elem.Value);
                ei.Mat1key = matKey;
                id = ei.StoreInfo();
            }
            bool reversed = false;
            var obj = info.GetMegacadObject();
            // These shifts use the width and thickness of the built profile, so the object is
            // built once to get them and rebuilt afterwards with the shifted origin.
            if (slideType == "SB" || slideType == "STB" || slideType == "ND")
            {
                info.Z.Value -= info.W.Value;
                reversed = true;
            }
            if (slideType == "STB" || slideType == "SBT")
            {
                info.Y.Value += info.T.Value;
                reversed = true;
            }
            if (reversed)
                obj = info.GetMegacadObject();
            // Local coordinates are turned by the position's rotation and then moved to its
            // position.
            obj.ecs.RotateAxisZ(Poz.Phi);
            obj.ecs.Move(Poz.Position);
            obj.attr.iID = id;
            obj.attr.grp = Global.SettingsMTpro.HolesAttr.Sliding.Group;
            obj.attr.lay = Global.SettingsMTpro.HolesAttr.Sliding.Layer;
            obj.appl.id = 1;
            obj.appl.SetEid(eid);
            obj.CreateAndDispose(Macro3D.FindLastId(Poz.id));
        }

        /// <summary>
        /// Drills one hole into an edge of a front. bp chooses a corner or midpoint: 0 to 2 at the
        /// front's far end along its length, 3 to 5 at its origin end, each at full, half or zero
        /// width. The signs in vecOfs turn odmH and odmW into inward offsets. Values of bp outside
        /// 0..5 leave the point at the front's origin with zero offsets.
        /// </summary>
        public void InsertHoles(double dia, double dep, double odmW, double odmH, int bp, ElementNode front, uint eid, uint idx, string mac)
        {
            if (!Poz.BasicInfo.DrawHoles)
                return;
            CVector3D vecOfs;
            CMat44 ecs = Poz.GetMegacadObject(front.Eid).ecs;
            double l = front.L.Value;
            double w = front.W.Value;
            var mat = ecs.Clone();
            vecOfs = new CVector3D();
            CMat44 maska = null;
            // A hole centre closer to the edge than its radius would stick out; a plane at that
            // edge then trims it.
            if (odmH < dia / 2D)
                maska = new CMat44();
            bool reverseCut = false;
            switch (bp)
            {
                case 0: /*Front top right*/
                    mat.MoveRel(l, w, 0);
                    vecOfs.x = 1;
                    vecOfs.y = 0;
                    vecOfs.z = -1;
                    // The plane goes at the far end of the front, origin z plus length; bottom
                    // corners use the origin z and set reverseCut to flip the side passed to
                    // CutBodyPlane.
                    if (maska != null)
                        maska.SetTranslation(0, 0, ecs.Origin.z + l);
                    break;
                case 1: /*Front top center*/
                    mat.MoveRel(l, w / 2, 0);
                    vecOfs.x = -1;
                    vecOfs.y = 0;
                    vecOfs.z = -1;
                    if (maska != null)
                        maska.SetTranslation(0, 0, ecs.Origin.z + l);
                    break;
                case 2: /*Front top left*/
                    mat.MoveRel(l, 0, 0);
                    vecOfs.x = -1;
                    vecOfs.y = 0;
                    vecOfs.z = -1;
                    if (maska != null)
                        maska.SetTranslation(0, 0, ecs.Origin.z + l);
                    break;
                case 3: /*Front bottom right*/
                    mat.MoveRel(0, w, 0);
                    vecOfs.x = 1;
                    vecOfs.y = 0;
                    vecOfs.z = 1;
                    if (maska != null)
                        maska.SetTranslation(0, 0, ecs.Origin.z);
                    reverseCut = true;
                    break;
                case 4: /*Front bottom center*/
                    mat.MoveRel(0, w / 2, 0);
                    vecOfs.x = 1;
                    vecOfs.y = 0;
                    vecOfs.z = 1;
                    if (maska != null)
                        maska.SetTranslation(0, 0, ecs.Origin.z);
                    reverseCut = true;
                    break;
                case 5: /*Front bottom left*/
                    mat.MoveRel(0, 0, 0);
                    vecOfs.x = -1;
                    vecOfs.y = 0;
                    vecOfs.z = 1;
                    if (maska != null)
                        maska.SetTranslation(0, 0, ecs.Origin.z);
                    reverseCut = true;
                    break;
            }
            // Example for case 0 with odmH 10 and odmW 37: the point moves 10 back along the
            // length and 37 in from the full-width side; in case 1 vecOfs.x is -1, so odmW moves
            // toward full width instead.
            mat.MoveRel(odmH * vecOfs.z, -odmW * vecOfs.x, 0);
            // The surface point is kept for the macro; the cylinder itself is shifted half the
            // depth along local z.
            var origOrigin = mat.Origin.Clone();
            mat.MoveRel(0, 0, dep / 2);
            if (Poz.BasicInfo.DrawHoles && dia * dep > 0 && Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling))
            {
                // Circle resolution is set to 6 segments for the cylinder and the previous setting
                // restored afterwards.
                var orig = Megacad.Call.GetRefinement();
                var refinement = Megacad.Call.GetRefinement();
                refinement.reg.nsegmt = 6;
                Megacad.Call.SetRefinement(refinement);
                var objCyl = Obj3D.CreateCylinder(dep, dia / 2.0, mat);
                SetAttributes(objCyl.attr, GetType());
                objCyl.appl.id = 1;
                objCyl.appl.SetEid(eid, 1);
                if (odmH < dia / 2D)
                {
                    var cutMaska = objCyl.CutBodyPlane(reverseCut, maska);
                    // If cutting yields no body, the uncut cylinder is kept.
                    if (cutMaska != null)
                    {
                        objCyl.Dispose();
                        objCyl = cutMaska;
                    }
                }
                objCyl.CreateAndDispose(Macro3D.FindLastId(Poz.id));
                Megacad.Call.SetRefinement(orig);
            }
            // Macros are placed at the surface point, rotated only by Phi, and carry the running
            // index from Insert.
            if (!string.IsNullOrWhiteSpace(mac) && Global.SettingsMTpro.InsertMacSlideDoors)
            {
                string macFile = Path.Combine(Global.Params.MacPath, mac);
                CPlaceMac plCyl = new CPlaceMac();
                plCyl.dpt = origOrigin;
                plCyl.dcs = new CMat44();
                plCyl.dcs.RotateAxisZ(Poz.Phi);
                plCyl.flags = PlaceMacFlags.SKIP_FILTERS | PlaceMacFlags.SKIP_KILL | PlaceMacFlags.FAST_NDR_SKIP_NODES;
                Macro.InsertMacro2021(macFile, plCyl, Macro3D.FindLastId(Poz.id), eid, idx, null, this, Poz.GetLayer(matData), Poz.GetGroup(matData), matData.Col);
            }
        }

        /// <summary>
        /// Drills one hole from the top face of the bottom limit into the lower edge of a front, so
        /// limB must be set. Its point starts at the front's X and Y at height limB.Z + limB.T.
        /// </summary>
        public void InsertHolesBottom(double dia, double dep, double odmW, double odmH, int bp, ElementNode front, uint eid, string mac)
        {
            if (!Poz.BasicInfo.DrawHoles)
                return;
            CVector3D vecOfs;
            var limBsp = Poz.GetMegacadObject(limB.Eid).ecs;
            CMat44 ecs = Poz.GetMegacadObject(front.Eid).ecs;

            double w = front.W.Value;
            double t = front.T.Value;

            var mat = limBsp.Clone();
            mat.Origin = new CPoint3D(ecs.Origin.x, ecs.Origin.y, limBsp.Origin.z + limB.T.Value);
            vecOfs = new CVector3D();
            switch (bp)
            {
                case 0: /*Bottom right*/
                    // For front-face cases, odmH 0 centres the hole in the thickness; otherwise
                    // odmH is measured from the front face. Example for case 1 with w 600, t 19
                    // and odmH 0: a move of (-300, -9.5).
                    if (odmH == 0)
                        mat.MoveRel(-w, -t / 2, 0);
                    else
                        mat.MoveRel(-w, 0, 0);
                    vecOfs.x = 1;
                    vecOfs.y = -1;
                    vecOfs.z = 0;
                    break;
                case 1: /*Bottom center*/
                    if (odmH == 0)
                        mat.MoveRel(-w / 2, -t / 2, 0);
                    else
                        mat.MoveRel(-w / 2, 0, 0);
                    vecOfs.x = 1;
                    vecOfs.y = -1;
                    vecOfs.z = 0;
                    break;
                case 2: /*Bottom left*/
                    if (odmH == 0)
                        mat.MoveRel(0, -t / 2, 0);
                    else
                        mat.MoveRel(0, 0, 0);
                    vecOfs.x = -1;
                    vecOfs.y = -1;
                    vecOfs.z = 0;
                    break;
                case 3: /*Back bottom right*/
                    // Back-face cases start at -t, and the positive vecOfs.y then turns odmH back
                    // toward the front.
                    mat.MoveRel(-w, -t, 0);
                    vecOfs.x = 1;
                    vecOfs.y = 1;
                    vecOfs.z = 0;
                    break;
                case 4: /*Back bottom center*/
                    mat.MoveRel(-w / 2, -t, 0);
                    vecOfs.x = 1;
                    vecOfs.y = 1;
                    vecOfs.z = 0;
                    break;
                case 5: /*Back bottom left*/
                    mat.MoveRel(0, -t, 0);
                    vecOfs.x = -1;
                    vecOfs.y = 1;
                    vecOfs.z = 0;
                    break;
            }
            mat.MoveRel(odmW * vecOfs.x, odmH * vecOfs.y, 0);
            var origOrigin = mat.Origin.Clone();
            // Unlike InsertHoles, the cylinder is shifted down by half the depth and no edge
            // trimming is done; macros always get index 0.
            mat.MoveRel(0, 0, -dep / 2);
            if (Poz.BasicInfo.DrawHoles && dia * dep > 0 && Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling))
            {
                var orig = Megacad.Call.GetRefinement();
                var refinement = Megacad.Call.GetRefinement();
                refinement.reg.nsegmt = 6;
                Megacad.Call.SetRefinement(refinement);
                var objCyl = Obj3D.CreateCylinder(dep, dia / 2.0, mat);
                SetAttributes(objCyl.attr, GetType());
                objCyl.appl.id = 1;
                objCyl.appl.SetEid(eid, 1);
                objCyl.CreateAndDispose(Macro3D.FindLastId(Poz.id));
                Megacad.Call.SetRefinement(orig);
            }
            if (!string.IsNullOrWhiteSpace(mac) && Global.SettingsMTpro.InsertMacSlideDoors)
            {
                string macFile = Path.Combine(Global.Params.MacPath, mac);
                CPlaceMac plCyl = new CPlaceMac();
                plCyl.dpt = origOrigin;
                plCyl.dcs = new CMat44();
                plCyl.dcs.RotateAxisZ(Poz.Phi);
                plCyl.flags = PlaceMacFlags.SKIP_FILTERS | PlaceMacFlags.SKIP_KILL | PlaceMacFlags.FAST_NDR_SKIP_NODES;
                Macro.InsertMacro2021(macFile, plCyl, Macro3D.FindLastId(Poz.id), eid, 0, null, this, Poz.GetLayer(matData), Poz.GetGroup(matData), matData.Col);
            }
        }

        /// <summary>
        /// Cuts one groove per door row into the top or bottom limit and adds a guide profile under
        /// each groove. It needs both side limits and at least one front in each row. Each groove
        /// runs the clear span between the side limits, is dia wide and dep deep, and is tagged
        /// with index 1 for the front row and 2 for the back row.
        /// </summary>
        private void InsertNut(double dia, double dep, double odmW, ElementNode elem, uint eid, bool bot, string matKey, string elKey, double offY, double offZ)
        {
            if (limR == null)
                return;
            if (limL == null)
                return;
            double length = (limR.X.Value - (limL.X.Value + limL.T.Value));
            double t = elem.T.Value;
            // Row positions come from the first front of each list only.
            double y1 = limFF[0].Y.Value;
            double y2 = limFB[0].Y.Value;
            var nav = new CMat44(new CPoint3D(limL.X.Value + limL.T.Value, y1, elem.Z.Value));
            nav.RotateAxisZ(Poz.Phi);
            nav.Move(Poz.Position);
            // The groove centre sits half its width plus odmW in front of the row's Y, at half
            // depth. For the bottom limit that means below its top face, t - dep/2; for the top
            // limit above its lower face.
            nav.MoveRel(length / 2, -dia / 2d - odmW, bot ? t-dep/2 : dep/2);
            if (Poz.BasicInfo.DrawHoles && dia * dep > 0)
            {
                CMegaObj3D obj = Obj3D.CreateCuboid(length, dia, dep, nav);
                obj.attr.rgb = Global.SettingsMTpro.HolesAttr.Sliding.Color.Col;
                obj.attr.grp = Global.SettingsMTpro.HolesAttr.Sliding.Group;
                obj.attr.lay = Global.SettingsMTpro.HolesAttr.Sliding.Layer;
                obj.appl.id = 1;
                obj.appl.SetEid(eid, 1);
                var attrData = new SubAttrData();
                attrData.FullPath = FullPath;
                attrData.Eid = eid;
                attrData.Index = 1;
                OperationNode.WriteCncDataToObject(obj, attrData);
                obj.CreateAndDispose(Macro3D.FindLastId(Poz.id));
                // doorYpos y1 - odmW makes the profile's Y equal y1 - odmW + offY, see
                // InsertSlideProfil. The profile is placed only when the groove is.
                InsertSlideProfil(eid, bot ? "ND" : "NU", matKey, elKey, offY, offZ, "", y1 - odmW);
            }

            // Second groove, same as the first but at the back row's Y.
            nav = new CMat44(new CPoint3D(limL.X.Value + limL.T.Value, y2, elem.Z.Value));

            nav.RotateAxisZ(Poz.Phi);
            nav.Move(Poz.Position);
            nav.MoveRel(length / 2, -dia / 2d - odmW, bot ? t-dep/2 : dep/2);
            if (Poz.BasicInfo.DrawHoles && dia * dep > 0)
            {
                CMegaObj3D obj = Obj3D.CreateCuboid(length, dia, dep, nav);
                obj.attr.rgb = Global.SettingsMTpro.HolesAttr.Sliding.Color.Col;
                obj.attr.grp = Global.SettingsMTpro.HolesAttr.Sliding.Group;
                obj.attr.lay = Global.SettingsMTpro.HolesAttr.Sliding.Layer;
                obj.appl.id = 1;
                obj.appl.SetEid(eid, 1);
                var attrData = new SubAttrData();
                attrData.FullPath = FullPath;
                attrData.Eid = eid;
                attrData.Index = 2;
                OperationNode.WriteCncDataToObject(obj, attrData);
                obj.CreateAndDispose(Macro3D.FindLastId(Poz.id));
                InsertSlideProfil(eid, bot ? "ND" : "NU", matKey, elKey, offY, offZ, "", y2 - odmW);
            }
        }

        /// <summary>
        /// Fixed image index for this node type.
        /// </summary>
        public override int ImageIndex => 44;
    }
}
