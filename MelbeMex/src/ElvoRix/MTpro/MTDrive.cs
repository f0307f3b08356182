/*
 * Places drawer slide macros and their drill holes for one drawer node inside an MTpro macro. The
 * constructor accepts a DrawerComplexNode or a DrawerMultiplyComplexNode and reads the
 * inside-drawer flag and the VIP parameter. Insert then works in one pass. It finds the drawer
 * bottom, picks a drive length and its materials, writes material entries through EInfo, places
 * the macros on one side and a mirrored set on the opposite side, and calls InsertHoles.
 * InsertHoles reads the fields drive, mat and matVodila that Insert sets, so it relies on Insert
 * having run up to that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeMex;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using AlsaZo;
using System.IO;

namespace ElvoRix.MTpro
{
    public class MTDrive
    {
        /// <summary>
        /// Target macro; supplies the angle Phi, the Position, the rotation matrix, the BasicInfo
        /// attribute defaults and the id after which hole solids are created.
        /// </summary>
        MTproMacro mac;
        /// <summary>
        /// Result of casting the node; null when the node is not of this type, and where both casts
        /// could serve, Insert tests dcn first and falls back to dcnm.
        /// </summary>
        DrawerComplexNode dcn;
        DrawerMultiplyComplexNode dcnm;
        /// <summary>
        /// Drawer material, built in Insert's non-wizard path; its FrontHoles and HoleData2 lists
        /// are pruned together there, and HoleData2 later drives the back holes.
        /// </summary>
        MaterialDrawer mat;
        /// <summary>
        /// Drive length entry chosen by Insert; supplies the length, the macro name, the hole
        /// spacings and their vertical offsets.
        /// </summary>
        MaterialDrawer.AvailableLen drive;
        /// <summary>
        /// Slide material; InsertHoles uses its Holes, Holes2, OffsetZ and OffsetZ2 when the drive
        /// entry has no hole data of its own.
        /// </summary>
        MaterialDrawerSlide matVodila;
        /// <summary>
        /// True for WizardDrawerNode nodes; then the drive comes from global drive data and the
        /// back-hole list is empty.
        /// </summary>
        bool wizard;
        /// <summary>
        /// Only a DrawerComplexNode can set this; for the other node type it keeps its default of
        /// false.
        /// </summary>
        bool innsideDrawer;
        /// <summary>
        /// Value of the node's VIP parameter, put in for [VIP] in offset formulas; stays 0 when the
        /// parameter is absent.
        /// </summary>
        double vip;
        /// <summary>
        /// Both casts are tried on the same node, and SetVIP runs after them because it reads dcn
        /// and dcnm.
        /// </summary>
        public MTDrive(NodeObject node, MTproMacro poz)
        {
            mac = poz;
            dcnm = node as DrawerMultiplyComplexNode;
            dcn = node as DrawerComplexNode;
            if (dcn != null)
            {
                innsideDrawer = dcn.Ins.ValueBool;
            }
            wizard = node is WizardDrawerNode;
            SetVIP();
        }

        /// <summary>
        /// Resets vip to 0 first, so a node with no VIP parameter, or one whose VIP parameter is
        /// not a ParFloat (the as-cast then gives null), leaves it at 0.
        /// </summary>
        void SetVIP()
        {
            vip = 0;
            NodeObject node = dcn == null ? dcnm : dcn;
            if (node == null) return;
            var pVip = node.Parameters.FirstOrDefault(p => p.Name == "VIP") as ParFloat;
            if (pVip == null) return;
            vip = pVip.Value;
        }
        /// <summary>
        /// Replaces every [VIP] token with vip formatted by FormatUni(1), then evaluates the text
        /// with MathParser and converts the decimal result. For example, with vip 12 the formula
        /// [VIP]+3 evaluates to 15. A formula without the token is evaluated as it stands.
        /// </summary>
        public static double SolveVIPformula(string formula, double vip)
        {
            formula = formula.Replace("[VIP]", vip.FormatUni(1));
            decimal dRes = MathParser.ParseDecimal(formula);
            return Convert.ToDouble(dRes);
        }

        /// <summary>
        /// Returns without placing anything when no drawer bottom or no fitting drive is found.
        /// With writeEinfo false no material entries are written, but ExChangeInfo is still called,
        /// and placement and drilling are unaffected.
        /// </summary>
        public void Insert(bool writeEinfo = true)
        {
            ElementNode driveBottom = null;
            string matV = "";
            double yReduce = 0;
            double eOffsetHLeft=0;
            double eOffsetHRight=0;
            matVodila = null;
            Material mat1 = null;
            Material mat2 = null;
            Material mat3 = null;
            Material mat4 = null;
            Material matOn = null;
            Material mMaterial1 = null;
            Material mMaterial2 = null;
            // Each entry holds a macro path, a Z offset and a Y shift along the side; on both
            // sides each entry is placed relative to the side material's point.
            List<Tuple<string,double,double>> backMaterialList=new List<Tuple<string,double,double>>();

            if (dcn != null)
            {
                driveBottom = dcn.FindDrawerBottom();
            }
            else if (dcnm != null)
            {
                driveBottom = dcnm.FindDrawerBottom();
            }

            // Without a bottom there is nothing to size the drive against, so nothing is placed.
            if (driveBottom == null) return;
            if (dcn != null)
            {
                matV = dcn.MatV.Value;
                yReduce = dcn.Y.Value;
                // Hole correction is read only for DrawerComplexNode; for the other node type both
                // offsets stay 0.
                ProcessHoleCorection(dcn.HC.StringValue, out eOffsetHLeft, out eOffsetHRight);
            }
            else if (dcnm != null)
            {
                matV = dcnm.MatV.Value;
                yReduce = dcnm.Y.Value;
            }

            double vZ = driveBottom.Z.Value;
            // Bottom Y minus bottom W minus the node's Y reduction, e.g. Y 500, W 450 and
            // reduction 20 give 30. It is later the Y step from the locking device to the side
            // material, and from the far end to the back holder.
            double sMain = driveBottom.Y.Value - driveBottom.W.Value - yReduce;
            //Reduce drive if it has drive side
            ElementNode driveSide = null;
            if (dcn != null)
            {
                driveSide = dcn.FindDrawerSide();
            }
            else if (dcnm != null)
            {
                driveSide = dcnm.FindDrawerSide();
            }
            // A drawer side lower than the bottom lowers the Z at which drives and holes are
            // placed.
            if (driveSide != null && driveSide.Z.Value < vZ) vZ = driveSide.Z.Value;
            
            double offFrontParameter = 0;
            ParFloat offPar = null;
            ParFloat rdnPar = null;
            if (wizard)
            {
                // Wizard drawers take index 6 of the drive data's length list; only its holes,
                // vertical hole offset, drive material and macro name are copied into a new drive
                // entry.
                DriveData dd = MelbeMex.Global.DrivesData.GetData(dcn.MatV.Value);
                if (dd != null)
                {
                    drive = new MaterialDrawer.AvailableLen();
                    drive.Holes1 = dd.DriveLengths[6].Holes1;
                    drive.OffH1 = dd.DriveLengths[6].DistVertical1;
                    drive.MaterialDrive = dd.DriveLengths[6].MatDrive;
                    drive.Macro = dd.DriveLengths[6].MacName;
                }
            }
            else
            {
                // The material may be substituted before lookup, so the drawer material can differ
                // from the node's MatV text.
                matV = MATERIALSUBST.CheckSubstituteMaterial(matV);
                mat = new MaterialDrawer(matV, null, null, 0m);
                ParFloat parVal = null;
                if (dcn != null)
                {
                    // The first parameter whose formula begins with VAL( gives the required
                    // length, provided it is a ParFloat; otherwise the bottom's W is used.
                    parVal = dcn.Parameters.FirstOrDefault(p => p.Formula != null && p.Formula.StartsWith("VAL(")) as ParFloat;
                    offPar = dcn.Parameters.FirstOrDefault(p => p.Name == "OfLon") as ParFloat;
                    rdnPar = dcn.Parameters.FirstOrDefault(p => p.Name == "RDN2") as ParFloat;
                }
                else if(dcnm!=null)
                {
                    parVal = dcnm.Parameters.FirstOrDefault(p => p.Formula != null && p.Formula.StartsWith("VAL(")) as ParFloat;
                    offPar = dcnm.Parameters.FirstOrDefault(p => p.Name == "OfLon") as ParFloat;
                    rdnPar = dcnm.Parameters.FirstOrDefault(p => p.Name == "RDN2") as ParFloat;
                }
                if (parVal == null)
                {
                    parVal = new ParFloat();
                    parVal.Value = driveBottom.W.Value;
                }
                // Picks the shortest available length not below the required value; e.g. lengths
                // 400, 450 and 500 with 430 required give 450. If every length is shorter, drive
                // becomes null and Insert returns at the next check.
                drive = mat.AvailableLengts.Where(data => parVal.Value <= data.Length).OrderBy(d => d.Length).FirstOrDefault();

                if (offPar != null)
                {
                    offFrontParameter = offPar.Value;
                }
            }
            if (drive == null) return;

            // For inside drawers the OfLon offset shortens sMain; a sMain of 0 is left as it is.
            if (innsideDrawer && sMain != 0) sMain -= offFrontParameter;

            string mMov = "";
            string mFront = "";
            string mBack1 = "";
            double offFront = 0;
            // Every material entry below is written against the drawer bottom's iID.
            EInfo einfo = new EInfo(driveBottom.iID);
            // A drive macro that does not start with Tip is placed directly. An empty macro or a
            // Tip macro instead makes the code resolve the slide material, side, holders, locking
            // device and motion part from the drawer material.
            if (!string.IsNullOrEmpty(drive.Macro) && !drive.Macro.StartsWith("Tip"))
            {
                mMov = Path.Combine(Global.Params.MacPath, drive.Macro);
                string matV1;
                // MaterialTipon is chosen only when TipOn is set and TipMot is not; the multiple
                // node type uses the drive material.
                if(dcn!=null)
                    matV1 = (dcn != null && dcn.TipOn.ValueBool) && !dcn.TipMot.ValueBool ? drive.MaterialTipon : drive.MaterialDrive;
                else
                    matV1 = drive.MaterialDrive;
                matVodila = new MaterialDrawerSlide(matV1, null, null, 0m);
                if(writeEinfo)
                    einfo.ExtraMat.WriteDriveMaterial(drive.MaterialDrive);
            }
            else
            {
                if (writeEinfo)
                    einfo.ExtraMat.RemoveAuto2();
                string matV1 = (dcn != null && dcn.TipOn.ValueBool) && !dcn.TipMot.ValueBool ? drive.MaterialTipon : drive.MaterialDrive;
                // An empty Tipon material falls back to the drive material.
                if (string.IsNullOrEmpty(matV1))
                    matV1 = drive.MaterialDrive;
                // A pair such as A;B is split: TipMot takes B, any other case takes A. A semicolon
                // at position 0 leaves the text unsplit.
                if (matV1.IndexOf(";") > 0)
                {
                    if (dcn != null && dcn.TipMot.ValueBool)
                    {
                        matV1 = matV1.Parse(';', 1);
                    }
                    else
                    {
                        matV1 = matV1.Parse(';', 0);
                    }
                }
                matVodila = new MaterialDrawerSlide(matV1, null, null, 0);
                if (writeEinfo)
                    einfo.ExtraMat.AddAuto1Material(matV1, 1);
                if (!string.IsNullOrEmpty(matVodila.Macro))
                {
                    mMov = Path.Combine(Global.Params.MacPath, matVodila.Macro);
                }
                mat1= Material.Create(drive.MaterialSide, null, null, 0m);
                if (writeEinfo)
                    einfo.ExtraMat.AddAuto1Material(drive.MaterialSide, 1);
                // The back holder is not placed at the front; it is placed later from the far-end
                // point m441.
                mat2 = Material.Create(mat.BackHolder, null, null, 0m);
                if (writeEinfo)
                    einfo.ExtraMat.AddAuto1Material(mat.BackHolder, 1);
                // The inner front holder is added only for DrawerComplexNode nodes with Ins set,
                // and only when the drawer material names one.
                if ((dcn != null && dcn.Ins.ValueBool) && !string.IsNullOrEmpty(mat.InnFrontHolder))
                {
                    mat3 = Material.Create(mat.InnFrontHolder, null, null, 0m);
                    if (writeEinfo)
                        einfo.ExtraMat.AddAuto1Material(mat.InnFrontHolder, 1);
                }
                if (!string.IsNullOrEmpty(mat.LockingDevice))
                {
                    mat4 = Material.Create(mat.LockingDevice, null, null, 0m);
                    if (writeEinfo)
                        einfo.ExtraMat.AddAuto1Material(mat.LockingDevice, 1);
                }
                if (dcn != null)
                {
                    // With TipMot, the motion part is the drive macro's text after = if the macro
                    // starts with TipMot, otherwise the drawer material's Motion. TipOn uses the
                    // text after = only when the macro starts with TipOn. An empty result adds no
                    // motion part.
                    if (dcn.TipMot.ValueBool||dcn.TipOn.ValueBool)
                    {
                        string mo = "";
                        if (dcn.TipMot.ValueBool)
                        {
                            if (drive.Macro.StartsWith("TipMot"))
                                mo = drive.Macro.Parse('=', 1);
                            else
                                mo = mat.Motion;
                        }
                        else if (dcn.TipOn.ValueBool && drive.Macro.StartsWith("TipOn"))
                            mo = drive.Macro.Parse('=', 1);
                        if (!string.IsNullOrEmpty(mo))
                        {
                            matOn = Material.Create(mo, null, null, 0m);
                            if (writeEinfo)
                                einfo.ExtraMat.AddAuto1Material(mo, 1);
                        }
                    }
                }

                // The loop may delete the current entry. FrontHoles and HoleData2 must stay
                // index-aligned, because HoleData2[i] supplies the offset and back-hole data for
                // FrontHoles[i].
                for (int i = 0; i < mat.FrontHoles.Count; i++)
                {
                    // Conditions starting with reling, in any letter case, are placed as macros;
                    // other entries only add material entries, and only for drawers not marked
                    // inside.
                    Boolean insertFrontHole = mat.FrontHoles[i].Condition.ToLower().StartsWith("reling");
                    if (insertFrontHole||!innsideDrawer)
                    {
                        if (insertFrontHole)
                        {
                            // Condition layout: reling=value;expression. The value is either +1 or
                            // a length reduction; the optional expression decides whether the hole
                            // is kept.
                            string[] ss = mat.FrontHoles[i].Condition.Split(';');
                            string[] condList = ss[0].Split('=');
                            string chChk = "";
                            int reduce = 0;
                            bool add1 = false;
                            var add2 = true;
                            if (ss.Length > 1)
                            {
                                var cond = ss[1];
                                // [RDN2] is replaced by the parameter's text and the expression is
                                // parsed as a boolean; without an RDN2 parameter the expression is
                                // not evaluated and the hole is kept.
                                if(rdnPar!=null){
                                    cond = cond.Replace("["+rdnPar.Name+"]", rdnPar.StringValue);

                                    var mp = new MathParser(true,true,true);

                                    var d= mp.Parse(cond);

                                    add2 = Convert.ToBoolean(d);

                                    if (!add2)
                                    {
                                        // Removing the same index from both lists keeps them
                                        // aligned, so the dropped hole is neither placed here nor
                                        // drilled later in InsertHoles. Stepping i back makes the
                                        // loop visit the entry that moved into slot i.
                                        mat.FrontHoles.RemoveAt(i);
                                        mat.HoleData2.RemoveAt(i);
                                        i--;
                                        continue;
                                    }
                                }
                            }
                            if (condList.Length > 1)
                                chChk = condList[1];
                            if (chChk == "+1")
                            {
                                add1 = true;
                            }
                            else if (condList.Length > 1)
                                reduce = condList[1].StrToInt();
                            // e.g. drive length 500 with reling=20 gives 480, which replaces ###
                            // in the material name below.
                            int hDrive = drive.Length - reduce;
                            string hDrivesS = hDrive.ToString();
                            string hn = "";

                            // +1 raises the two-digit number at the end of the material name by
                            // the drive's index in AvailableLengts; e.g. a name ending in 03 with
                            // the drive at index 2 becomes one ending in 05.
                            if (add1)
                            {
                                hn = mat.FrontHoles[i].Material;
                                string s = hn.Substring(hn.Length - 2);
                                int jj = s.StrToInt();
                                jj += mat.AvailableLengts.IndexOf(drive);
                                hn = hn.Substring(0, hn.Length - 2) + jj.ToString().PadLeft(2, '0');
                            }
                            else
                                hn = mat.FrontHoles[i].Material.Replace("###", hDrivesS);
                            if (writeEinfo)
                                einfo.ExtraMat.AddAuto1Material(hn, 1);
                            mMaterial1 = Material.Create(hn, null, null, 0m);
                            mFront = Path.Combine(Global.Params.MacPath, mMaterial1.Macro);
                            // Solved from the node parameters with HoleData2[i].String2; it
                            // becomes the Z offset of the front macro and of Material2.
                            offFront = (dcn != null ? (NodeObject)dcn : dcnm).Parameters.SolveHoleFormula(mat.HoleData2[i].String2);

                            if (!string.IsNullOrEmpty(mMaterial1.Macro))
                            {
                                // Only materials that name a macro get a placement entry; the
                                // material entry is written either way.
                                backMaterialList.Add(new Tuple<string, double, double>(mFront, offFront, 0));
                            }

                            // Material2 shares the front macro's Z offset and is shifted along the
                            // side by the full drive length.
                            string matLoan = mat.FrontHoles[i].Material2;
                            if (!string.IsNullOrEmpty(matLoan))
                            {
                                mMaterial2 = Material.Create(matLoan, null, null, 0m);
                                mBack1 = Path.Combine(Global.Params.MacPath, mMaterial2.Macro);

                                if (!string.IsNullOrEmpty(mMaterial2.Macro))
                                {
                                    //Material2 must move along on the side by Lauf length
                                    backMaterialList.Add(new Tuple<string, double, double>(mBack1, offFront, Convert.ToDouble(drive.Length)));
                                }

                                if (writeEinfo)
                                    einfo.ExtraMat.AddAuto1Material(matLoan, 1);
                            }
                        }
                        else if (writeEinfo)
                        {
                            // A non-reling name with exactly two ;-separated parts adds each part
                            // with 1 as the second argument; any other name is added whole with 2.
                            string[] ss = mat.FrontHoles[i].Material.Split(';');
                            if (ss.Length == 2)
                            {
                                foreach (var es in ss)
                                {
                                    einfo.ExtraMat.AddAuto1Material(es, 1);
                                }
                            }
                            else
                            {
                                einfo.ExtraMat.AddAuto1Material(mat.FrontHoles[i].Material, 2);
                            }
                        }
                    }
                }

            }
            // Called once after all material entries for this call have been written or removed.
            einfo.ExChangeInfo();

            double deltaY = 0;
            bool is180 = false;

            CMat44 m44 = new CMat44();
            CMat44 m441 = new CMat44();

            if (dcn != null)
            {
                // Local origin of the first side: node X, node Y shifted by OfLon, and the lowered
                // Z. The multiple node type also subtracts its D from Y.
                m44.Origin = new CPoint3D(dcn.X.Value, dcn.Y.Value + offFrontParameter, vZ);
                // Only an Rz of exactly 180 flips the layout; any other value is handled as
                // unrotated.
                is180 = (double)dcn.Parameters["Rz"].Value == 180;
            }
            else if (dcnm != null)
            {
                m44.Origin = new CPoint3D(dcnm.X.Value, dcnm.Y.Value - dcnm.D.Value + offFrontParameter, vZ);
                is180 = (double)dcnm.Parameters["Rz"].Value == 180;
            }
            // Direct drive macros skip this offset; it applies only to empty or Tip macros.
            if (string.IsNullOrEmpty(drive.Macro) || drive.Macro.StartsWith("Tip"))
            {
                //Some tipmatic need z and X Offset
                CVector3D hofs = new CVector3D();
                // OffsetVector is read as x,y,z and only z goes through SolveVIPformula. In the
                // flipped layout y is negated so the offset follows the turned drawer.
                hofs.x = mat.OffsetVector.Parse(',', 0).StrToFloat();
                hofs.y = mat.OffsetVector.Parse(',', 1).StrToFloat();
                hofs.z = SolveVIPformula(mat.OffsetVector.Parse(',', 2), vip);
                if (hofs != null)
                {
                    if (is180) hofs.y = -hofs.y;
                    m44.Move(hofs);
                }

            }

            // Outside drawers take OfLon back out for the parts after the slide macro, so they
            // start from the unshifted node Y, and the far end m441 is shortened by the same
            // amount.
            if (!innsideDrawer)
            {
                deltaY = -offFrontParameter;
            }

            // The node-space frame is first turned by the macro's angle and then moved to the
            // macro's position, the same order InsertHoles uses for its hole frames.
            m44.RotateAxisZ(mac.Phi);
            m44.Move(mac.Position);

            m441 = m44.Clone();
            // Far end of the drive: drive length plus deltaY along local Y, negated in the flipped
            // layout. E.g. length 500 and OfLon 10 on an outside drawer give 490.
            m441.MoveRel(0, (is180 ? -1 : 1) * drive.Length + deltaY, 0);

            // One placement record serves every part on this side. Its dpt is moved step by step,
            // so the locking device sits at deltaY and the side material, inner holder and motion
            // part sit at deltaY plus sMain.
            CPlaceMac driveAbl = new CPlaceMac();
            driveAbl.dpt = m44.Origin.Clone();
            driveAbl.dcs = new CMat44();
            driveAbl.dcs.RotateAxisZ(mac.Phi + (is180 ? Math.PI : 0));
            // Both sides use the same flags. The second side adds PMF_TAKE_FAC and fac = -1 to place the
            // macro mirrored.
            driveAbl.flags = PlaceMacFlags.PMF_TAKE_DPT3D | PlaceMacFlags.PMF_NO_SAVECOUNT | PlaceMacFlags.PMF_TAKE_DCS;
            // The slide macro goes at the unshifted origin and is skipped entirely when
            // InsertMacDrives is off.
            if(Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(mMov, driveAbl, 0u, driveBottom.Eid, 0, GetLayer(matVodila), GetGroup(matVodila), matVodila.Col, null);
            // Y steps are multiplied by the macro's rotation matrix so they follow the drawer's
            // orientation.
            driveAbl.dpt += mac.GetRotationMatrix() * new CPoint3D(0, deltaY, 0);
            if (mat4 != null && !string.IsNullOrEmpty(mat4.Macro) && Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, mat4.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(mat4), GetGroup(mat4), mat4.Col, null);
            driveAbl.dpt += mac.GetRotationMatrix() * new CPoint3D(0, sMain, 0);
            if (mat1 != null && !string.IsNullOrEmpty(mat1.Key) && !string.IsNullOrEmpty(mat1.Macro) && Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, mat1.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(mat1), GetGroup(mat1), mat1.Col, mat1.Key);
            if (mat3 != null && !string.IsNullOrEmpty(mat3.Macro) && Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, mat3.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(mat3), GetGroup(mat3), mat3.Col, mat3.Key);
            
            if (matOn != null && !string.IsNullOrEmpty(matOn.Macro) && Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, matOn.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(matOn), GetGroup(matOn), matOn.Col, null);

            // Each entry is placed from the current point: the Z offset is added unrotated and the
            // Y shift rotated. dpt is restored afterwards so the shifts do not add up. Every entry
            // takes its layer, group, colour and key from mMaterial1.
            foreach (var item in backMaterialList)
            {
                if (Global.SettingsMTpro.InsertMacDrives)
                {
                    CPoint3D pnt = driveAbl.dpt.Clone();
                    driveAbl.dpt += new CPoint3D(0, 0, item.Item2);
                    driveAbl.dpt += mac.GetRotationMatrix() * new CVector3D(0, item.Item3, 0);
                    this.mac.AddMCmacro(item.Item1, driveAbl, 0, driveBottom.Eid, 0, GetLayer(mMaterial1), GetGroup(mMaterial1), mMaterial1.Col, mMaterial1.Key);
                    driveAbl.dpt = pnt;
                }
            }

            // The back holder starts from the far-end point m441 plus sMain, not from the running
            // point.
            if (mat2 != null && !string.IsNullOrEmpty(mat2.Key) && !string.IsNullOrEmpty(mat2.Macro) && Global.SettingsMTpro.InsertMacDrives)
            { 
                driveAbl.dpt = m441.Origin.Clone();
                driveAbl.dpt += mac.GetRotationMatrix() * new CPoint3D(0, sMain, 0);
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, mat2.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(mat2), GetGroup(mat2), mat2.Col, mat2.Key);
            }

            // Reference point for one side's holes, in node coordinates; InsertHoles transforms it
            // itself.
            CPoint3D pnt3Dm = null;
            double w = 0;
            if (dcn != null)
            {
                pnt3Dm = new CPoint3D( dcn.X.Value,dcn.Y.Value, vZ);
                w = dcn.W.Value;
            }
            else if (dcnm != null)
            {
                pnt3Dm = new CPoint3D(dcnm.X.Value,dcnm.Y.Value - dcnm.D.Value, vZ);
                w = dcnm.W.Value;
            }
            // New placement record for the opposite side, built from the first one and then given
            // its own point, coordinate system, mirror factor and angle.
            driveAbl = new CPlaceMac(driveAbl);
            // Both frames move by the drawer width W along local X to reach the opposite side; in
            // the flipped layout they move the other way.
            if (is180)
            {
                m44.MoveRel(-w, 0, 0);
                m441.MoveRel(-w, 0, 0);
            }
            else
            {
                m44.MoveRel(w, 0, 0);
                m441.MoveRel(w, 0, 0);
            }
            driveAbl.dpt = m44.Origin.Clone();
            driveAbl.dcs = new CMat44();
            driveAbl.dcs.RotateAxisZ(mac.Phi + (is180 ? Math.PI : 0));
            driveAbl.fac = -1;
            driveAbl.phi = mac.Phi;
            driveAbl.flags = PlaceMacFlags.PMF_TAKE_DPT3D | PlaceMacFlags.PMF_NO_SAVECOUNT | PlaceMacFlags.PMF_TAKE_DCS | PlaceMacFlags.PMF_TAKE_FAC;

            // The opposite side repeats the same sequence of parts and steps, so both sides match
            // apart from the mirroring.
            if (Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(mMov, driveAbl, 0u, driveBottom.Eid, 0, GetLayer(matVodila), GetGroup(matVodila), matVodila.Col,null);
            driveAbl.dpt += mac.GetRotationMatrix() * new CPoint3D(0, deltaY, 0);
            if (mat4 != null && !string.IsNullOrEmpty(mat4.Macro) && Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, mat4.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(mat4), GetGroup(mat4), mat4.Col, null);
            driveAbl.dpt += mac.GetRotationMatrix() * new CPoint3D(0, sMain, 0);
            if (mat1 != null && !string.IsNullOrEmpty(mat1.Key) && !string.IsNullOrEmpty(mat1.Macro) && Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, mat1.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(mat1), GetGroup(mat1), mat1.Col, mat1.Key);
            if (mat3 != null && !string.IsNullOrEmpty(mat3.Macro) && Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, mat3.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(mat3), GetGroup(mat3), mat3.Col, mat3.Key);
            if (matOn != null && !string.IsNullOrEmpty(matOn.Macro) && Global.SettingsMTpro.InsertMacDrives)
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, matOn.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(matOn), GetGroup(matOn), matOn.Col, null);

            foreach (var item in backMaterialList)
            {
                if (Global.SettingsMTpro.InsertMacDrives)
                {
                    CPoint3D pnt = driveAbl.dpt.Clone();
                    driveAbl.dpt += new CPoint3D(0, 0, item.Item2);
                    driveAbl.dpt += mac.GetRotationMatrix() * new CVector3D(0, item.Item3, 0);
                    this.mac.AddMCmacro(item.Item1, driveAbl, 0, driveBottom.Eid, 0, GetLayer(mMaterial1), GetGroup(mMaterial1), mMaterial1.Col, mMaterial1.Key);
                    driveAbl.dpt = pnt;
                }
            }

            if (mat2 != null && !string.IsNullOrEmpty(mat2.Key) && !string.IsNullOrEmpty(mat2.Macro) && Global.SettingsMTpro.InsertMacDrives)
            {
                driveAbl.dpt = m441.Origin.Clone();
                driveAbl.dpt += mac.GetRotationMatrix() * new CPoint3D(0, sMain, 0);
                mac.AddMCmacro(Path.Combine(Global.Params.MacPath, mat2.Macro), driveAbl, 0u, driveBottom.Eid, 0, GetLayer(mat2), GetGroup(mat2), mat2.Col,mat2.Key);
            }



            #region Holes

            // Second hole reference point: node X plus W, or minus W in the flipped layout. Like
            // pnt3Dm it stays in node coordinates, to be turned and moved inside InsertHoles.
            CPoint3D pnts = null;
            if (dcn != null)
            {
                pnts = new CPoint3D(dcn.X.Value + dcn.W.Value, dcn.Y.Value, vZ);
            }
            else if (dcnm != null)
            {
                pnts = new CPoint3D(dcnm.X.Value + dcnm.W.Value, dcnm.Y.Value - dcnm.D.Value, vZ);
            }
            if (is180)
            {
                if (dcn != null)
                {
                    pnts = new CPoint3D(dcn.X.Value - dcn.W.Value, dcn.Y.Value, vZ);
                }
                else if (dcnm != null)
                {
                    pnts = new CPoint3D(dcnm.X.Value - dcnm.W.Value, dcnm.Y.Value - dcnm.D.Value, vZ);
                }
            }
            // The first side uses pnt3Dm and the L correction, the opposite side uses pnts and the
            // R correction, and both share OfLon.
            InsertHoles(pnt3Dm, pnts, is180, offFrontParameter, eOffsetHLeft, eOffsetHRight,driveBottom.Eid);
            #endregion

        }


        /// <summary>
        /// Parses text such as L5,R3 into left 5 and right 3. Entries starting with other letters
        /// are ignored, a repeated L or R keeps the last value, and empty text leaves both at 0.
        /// </summary>
        void ProcessHoleCorection(string hc, out double offLeft, out double offRight)
        {
            offLeft = 0;
            offRight = 0;
            if (string.IsNullOrEmpty(hc)) return;

            foreach (var s in hc.Split(',').ToList())
            {
                if (s.StartsWith("L"))
                {
                    offLeft = s.Substring(1).StrToFloat();
                }
                else if (s.StartsWith("R"))
                {
                    offRight = s.Substring(1).StrToFloat();
                }
            }

        }

        /// <summary>
        /// Drills rows of side holes along the drive on both sides and, for drawers not marked
        /// inside, horizontal and vertical back holes. Returns first when the Drilling module is
        /// not registered or the macro does not draw holes.
        /// </summary>
        void InsertHoles(CPoint3D pntL, CPoint3D pntR, bool is180, double ofLon, double ofLeft,double ofRight,uint eid)
        {

            if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling, 0, false)) return;
            if (!mac.BasicInfo.DrawHoles) return;

            // rss keeps the current refinement so it can be restored at the end; rs is set to 6
            // segments for the hole cylinders.
            CRefSets rss = Megacad.Call.GetRefinement();
            CRefSets rs = Megacad.Call.GetRefinement();
            rs.reg.nsegmt = 6;
            Megacad.Call.SetRefinement(rs);

            double hDia = Global.SettingsData.DriveHoleDia;
            double hDep = Global.SettingsData.DriveHoleDep;
            // Hole values are spacings, because each one moves the frame on from the previous
            // hole; e.g. 37,128 puts holes at 37 and 165 along the drive.
            double[] hArr = drive.Holes1.Split(',').Select(s => s.StrToFloat()).ToArray();

            double hOffsetZ = drive.OffH1;

            // When the drive lists no holes, the slide's holes are used with its OffsetZ solved
            // through the VIP formula.
            if (string.IsNullOrEmpty(drive.Holes1) && matVodila.Holes != null)
            {
                hArr = matVodila.Holes.Split(',').Select(s => s.StrToFloat()).ToArray();
                hOffsetZ = SolveVIPformula(matVodila.OffsetZ.ToString(), vip);
            }
            
            // First-side frame: a negative quarter turn about Y, the optional half turn for the
            // flipped layout, half the depth along the cylinder axis, then placement and the macro
            // transform. The final local X step applies the vertical hole offset.
            CMat44 driveLeft = new CMat44();
            driveLeft.RotateAxisY(-Math.PI / 2);
            driveLeft.RotateAxisZ(is180 ? Math.PI : 0);
            driveLeft.MoveRel(0, 0, hDep / 2);
            driveLeft.Move(pntL);
            driveLeft.RotateAxisZ(mac.Phi);
            driveLeft.Move(mac.Position);
            driveLeft.MoveRel(hOffsetZ, 0, 0);

            // Mirror of the first frame with the opposite quarter turn, which is why its local X
            // offset is negated: both rows end up with the same offset.
            CMat44 driveRight = new CMat44();
            driveRight.RotateAxisY(Math.PI / 2);
            driveRight.RotateAxisZ(is180 ? Math.PI : 0);
            driveRight.MoveRel(0, 0, hDep / 2);
            driveRight.Move(pntR);
            driveRight.RotateAxisZ(mac.Phi);
            driveRight.Move(mac.Position);
            driveRight.MoveRel(-hOffsetZ, 0, 0);

            double[] hArr2;
            double hOffsetZ2;
            // A second hole row comes from the drive, otherwise from the slide, otherwise there is
            // none.
            if (!string.IsNullOrEmpty(drive.Holes2))
            {
                hArr2 = drive.Holes2.Split(',').Select(s => s.StrToFloat()).ToArray();
                hOffsetZ2 = drive.OffH2;
            }
            else if (!string.IsNullOrEmpty(matVodila.Holes2))
            {
                hArr2 = matVodila.Holes2.Split(',').Select(s => s.StrToFloat()).ToArray();
                hOffsetZ2 = matVodila.OffsetZ2;
            }
            else
            {
                hArr2 = null;
                hOffsetZ2 = 0;
            }

            CMat44 drive2Left = null;
            CMat44 drive2Right = null;

            if (hArr2 != null)
            {

                drive2Left = new CMat44();
                drive2Left.RotateAxisY(-Math.PI / 2);
                drive2Left.RotateAxisZ(is180 ? Math.PI : 0);
                drive2Left.MoveRel(0, 0, hDep / 2);
                drive2Left.Move(pntL);
                drive2Left.RotateAxisZ(mac.Phi);
                drive2Left.Move(mac.Position);
                drive2Left.MoveRel(hOffsetZ2, 0, 0);

                drive2Right = new CMat44();
                drive2Right.RotateAxisY(Math.PI / 2);
                drive2Right.RotateAxisZ(is180 ? Math.PI : 0);
                drive2Right.MoveRel(0, 0, hDep / 2);
                drive2Right.Move(pntR);
                drive2Right.RotateAxisZ(mac.Phi);
                drive2Right.Move(mac.Position);
                drive2Right.MoveRel(-hOffsetZ2, 0, 0);

            }

            // Side holes are drilled only when diameter times depth is positive.
            if (hDia * hDep > 0)
            {

                // OfLon plus the per-side correction moves the start of each row along local Y
                // before the first spacing is applied.
                if (ofLon != 0||ofLeft!=0||ofRight!=0)
                {
                    driveLeft.MoveRelDir(ofLon+ofLeft, 0, 1, 0);
                    driveRight.MoveRelDir(ofLon+ofRight, 0, 1, 0);
                    if (hArr2 != null)
                    {
                        drive2Left.MoveRelDir(ofLon+ofLeft, 0, 1, 0);
                        drive2Right.MoveRelDir(ofLon+ofRight, 0, 1, 0);
                    }
                }

                // Each spacing creates one hole on each side, with the drive-hole attributes,
                // application id 1 and the bottom's eid, inserted after the macro's last id.
                foreach (var hc in hArr)
                {
                    double h = (double)hc;
                    driveLeft.MoveRelDir(h, 0, 1, 0);
                    CMegaObj3D dH = Obj3D.CreateCylinder(hDep, (hDia / 2), driveLeft);
                    SetAttributes(dH.attr);
                   dH.appl.id = 1;
                   dH.appl.SetEid(eid,1,0);
                    dH.CreateAndDispose(Macro3D.FindLastId(mac.id));
                    driveRight.MoveRelDir(h, 0, 1, 0);
                    CMegaObj3D dH1 = Obj3D.CreateCylinder(hDep, (hDia / 2), driveRight);
                    SetAttributes(dH1.attr);
                   dH1.appl.id = 1;
                   dH1.appl.SetEid(eid,1,0);
                    dH1.CreateAndDispose(Macro3D.FindLastId(mac.id));
                }

                if (hArr2 != null)
                {
                    foreach (var hc in hArr2)
                    {
                        double h = (double)hc;
                        drive2Left.MoveRelDir(h, 0, 1, 0);
                        CMegaObj3D dH = Obj3D.CreateCylinder(hDep, (hDia / 2), drive2Left);
                        SetAttributes(dH.attr);
                        dH.appl.id = 1;
                        dH.appl.SetEid(eid,1,0);
                        dH.CreateAndDispose(Macro3D.FindLastId(mac.id));
                        drive2Right.MoveRelDir(h, 0, 1, 0);
                        CMegaObj3D dH1 = Obj3D.CreateCylinder(hDep, (hDia / 2), drive2Right);
                        SetAttributes(dH1.attr);
                        dH1.appl.id = 1;
                        dH1.appl.SetEid(eid,1,0);
                        dH1.CreateAndDispose(Macro3D.FindLastId(mac.id));
                    }
                }
            }

            // Wizard drawers get an empty list, so they get no back holes.
            List<Hole> hList=null;
            if (wizard)
            {
                hList = new List<Hole>();
            }
            else
            {
                hList = mat.HoleData2;
            }


            // Back holes are drilled only for drawers not marked inside.
            if (!innsideDrawer)
            {
                //Holes in Backside of Drawer
                for (int j = 0; j < hList.Count; j++)
                {
                    // Each entry gives the diameter, the horizontal depth, the vertical depth
                    // (Double2), and a horizontal and a height formula solved against the node's
                    // parameters.
                    hDia = hList[j].Dia;
                    hDep = hList[j].Dep;
                    var hole1Vertical = hList[j].Double2;
                    //Horizontal position is Lauf tangent
                    var hole2Horizontal = (dcn != null ? (NodeObject)dcn : dcnm).Parameters.SolveHoleFormula(hList[j].String1);
                    //Vertical position is material hight drawer
                    hOffsetZ = (dcn != null ? (NodeObject)dcn : dcnm).Parameters.SolveHoleFormula(hList[j].String2);

                    // Horizontal hole: a quarter turn about X, moved along local X by the
                    // horizontal position (negated on the opposite side), then raised by the
                    // height in world Z.
                    if (hDep * hDia > 0)
                    {

                        driveLeft = new CMat44();
                        driveLeft.RotateAxisX(Math.PI / 2);
                        driveLeft.RotateAxisZ(is180 ? Math.PI : 0);
                        driveLeft.MoveRel(0, 0, hDep / 2);
                        driveLeft.Move(pntL);
                        driveLeft.RotateAxisZ(mac.Phi);
                        driveLeft.Move(mac.Position);
                        driveLeft.MoveRel(hole2Horizontal, 0, 0);

                        driveRight = new CMat44();
                        driveRight.RotateAxisX(Math.PI / 2);
                        driveRight.RotateAxisZ(is180 ? Math.PI : 0);
                        driveRight.MoveRel(0, 0, hDep / 2);
                        driveRight.Move(pntR);
                        driveRight.RotateAxisZ(mac.Phi);
                        driveRight.Move(mac.Position);
                        driveRight.MoveRel(-hole2Horizontal, 0, 0);

                        driveLeft.Move(0, 0, hOffsetZ);
                        CMegaObj3D dH = Obj3D.CreateCylinder(hDep, (hDia / 2), driveLeft);
                        SetAttributes(dH.attr);
                        dH.appl.id = 1;
                        dH.appl.SetEid(eid, 1, 0);
                        dH.CreateAndDispose(Macro3D.FindLastId(mac.id));
                        driveRight.Move(0, 0, hOffsetZ);
                        CMegaObj3D dH1 = Obj3D.CreateCylinder(hDep, (hDia / 2), driveRight);
                        SetAttributes(dH1.attr);
                        dH1.appl.id = 1;
                        dH1.appl.SetEid(eid, 1, 0);
                        dH1.CreateAndDispose(Macro3D.FindLastId(mac.id));
                    }

                    // Vertical hole: the opposite quarter turn with Double2 as its depth; here the
                    // flipped layout's half turn is added to the macro angle rather than applied
                    // separately.
                    if (hole1Vertical * hDia > 0)
                    {

                        driveLeft = new CMat44();
                        driveLeft.RotateAxisX(-Math.PI / 2);
                        driveLeft.MoveRel(0, 0, hole1Vertical / 2);
                        driveLeft.Move(pntL);
                        driveLeft.RotateAxisZ(mac.Phi + (is180 ? Math.PI : 0));
                        driveLeft.Move(mac.Position);
                        driveLeft.MoveRel(hole2Horizontal, 0, 0);

                        driveRight = new CMat44();
                        driveRight.RotateAxisX(-Math.PI / 2);
                        driveRight.MoveRel(0, 0, hole1Vertical / 2);
                        driveRight.Move(pntR);
                        driveRight.RotateAxisZ(mac.Phi + (is180 ? Math.PI : 0));
                        driveRight.Move(mac.Position);
                        driveRight.MoveRel(-hole2Horizontal, 0, 0);

                        driveLeft.Move(0, 0, hOffsetZ);
                        CMegaObj3D dH = Obj3D.CreateCylinder(hole1Vertical, (hDia / 2), driveLeft);
                        SetAttributes(dH.attr);
                        dH.appl.id = 1;
                        dH.appl.SetEid(eid,1,0);
                        dH.CreateAndDispose(Macro3D.FindLastId(mac.id));
                        driveRight.Move(0, 0, hOffsetZ);
                        CMegaObj3D dH1 = Obj3D.CreateCylinder(hole1Vertical, (hDia / 2), driveRight);
                        SetAttributes(dH1.attr);
                        dH1.appl.id = 1;
                        dH1.appl.SetEid(eid,1,0);
                        dH1.CreateAndDispose(Macro3D.FindLastId(mac.id));
                    }

                }
            }
            // Restores the refinement saved before drilling.
            Megacad.Call.SetRefinement(rss);
        }

        /// <summary>
        /// Layer and group come from the macro's BasicInfo when below the invalid-attribute value,
        /// otherwise from the drive-hole settings; the colour is taken from the settings in every
        /// case.
        /// </summary>
        public void SetAttributes(CMegaAttributes attr)
        {
            if (mac != null && mac.BasicInfo != null && mac.BasicInfo.Layer < Megacad.Call.InvalidAttribute())
                attr.lay = (ushort)mac.BasicInfo.Layer;
            else
                attr.lay = Global.SettingsMTpro.HolesAttr.Drives.Layer;
            if (mac != null && mac.BasicInfo != null && mac.BasicInfo.Group < Megacad.Call.InvalidAttribute())
                attr.grp = (ushort)mac.BasicInfo.Group;
            else
                attr.grp = Global.SettingsMTpro.HolesAttr.Drives.Group;
            attr.rgb = Global.SettingsMTpro.HolesAttr.Drives.Color.Col;
        }

        /// <summary>
        /// Layer priority: the macro's BasicInfo, then the material's own layer, then the
        /// drive-hole settings; a value counts only when below InvalidAttribute.
        /// </summary>
        uint GetLayer(Material mat)
        {
            if (mac != null && mac.BasicInfo != null && mac.BasicInfo.Layer < Megacad.Call.InvalidAttribute())
                return mac.BasicInfo.Layer;
            if (mat.Layer < Megacad.Call.InvalidAttribute())
                return mat.Layer;
            return Global.SettingsMTpro.HolesAttr.Drives.Layer;
        }
        /// <summary>
        /// Same priority as GetLayer, applied to the group.
        /// </summary>
        uint GetGroup(Material mat)
        {
            if (mac != null && mac.BasicInfo != null && mac.BasicInfo.Group < Megacad.Call.InvalidAttribute())
                return mac.BasicInfo.Group;
            if (mat.Group < Megacad.Call.InvalidAttribute())
                return mat.Group;
            return Global.SettingsMTpro.HolesAttr.Drives.Group;
        }
    }
}
