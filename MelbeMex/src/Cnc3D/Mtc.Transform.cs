/*
 * Moves, rotates, mirrors and flips a machining part (holes, sub-programs, lamellos, contours, saw
 * grooves, cuts, edge data and allowances) in place, and reads per-part CNC overrides that decide
 * how it is placed. Every point is rewritten against the current length dol along X and width sir
 * along Y, so dol and sir must stay unchanged until all item lists have been transformed; only
 * then are they swapped. Override values come from GetCncDataCustom, which scans cur_einfo.CncData
 * for an "H" or "H2" command. When there is no override, the placement methods fall back to the
 * FieldSetting for mtpro_type and cur_einfo.Ks, and then to global CncSettings. TurnMtc combines
 * the mirror helpers with edge swaps, an optional MirrorMtc and RotateMtc(π), and then toggles
 * CurrentSide.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EInfo = ElvoRix.EInfo;

namespace Cnc3D
{
    public partial class Mtc
    {
        /// <summary>
        /// Rotates every item about the part centre by ang radians and re-anchors it so the part
        /// again starts at the origin. Each point is shifted by (-dol/2, -sir/2), rotated, and then
        /// shifted by half the new dimensions. Every value is rounded to 5 decimals so that trig
        /// noise such as cos(π/2) ≈ 6e-17 does not leak into coordinates. Example with ang = π/2,
        /// dol = 600, sir = 400 and point (100, 50): the centred point is (-200, -150), the rotated
        /// point is (150, -200), and adding (200, 300) gives (350, 100).
        /// </summary>
        public void RotateMtc(double ang)
        {
            // An exact-zero angle leaves everything, including CurrentRotationAngle, untouched.
            if (ang == 0)
                return;

            // The angle is accumulated before any geometry changes, so it also counts angles for
            // which RotateRobovi has no case.
            CurrentRotationAngle += ang;

            // Any angle other than exactly π is treated as changing the part's orientation by a
            // quarter turn: the new half-dimensions come from the swapped sir and dol, matching
            // the swap done at the end.
            double cor_dol, cor_sir; // dimenzije kipa ki ga bomo uporabili za korekcije pozicij raztegov
            if (ang == Math.PI)
            {
                cor_dol = dol;
                cor_sir = sir;

            }
            else
            { cor_dol = sir; cor_sir = dol; }
            double xt, yt, dx, dy;


            foreach (MtcHole L in pListHoles)
            {
                // The old dol and sir are used for centring here, which is why the dimension swap
                // has to wait until after every list is processed.
                xt = L.xm - dol / 2;
                yt = L.ym - sir / 2;
                L.xm = Math.Round(xt * Math.Cos(ang) - yt * Math.Sin(ang) + cor_dol / 2, 5);
                L.ym = Math.Round(xt * Math.Sin(ang) + yt * Math.Cos(ang) + cor_sir / 2, 5);
                if (L.type == MtcHoleTypes.Horizontal || L.type == MtcHoleTypes.Universal)
                {
                    // The direction is rebuilt from its XY angle as a unit vector, so any previous
                    // XY length is replaced by 1, while dir.z is left alone.
                    double d = L.dir.AngleOfVector_XY();
                    L.dir.x = Math.Round(Math.Cos(ang + d), 5);
                    L.dir.y = Math.Round(Math.Sin(ang + d), 5);
                    // Only horizontal holes re-derive their horizontal direction data after the XY
                    // direction changes; universal holes keep just the rotated vector.
                    if (L.type == MtcHoleTypes.Horizontal) L.SetHorDir();
                }
                // dx and dy are an offset vector, not a position, so they are rotated about the
                // origin without the centre shift.
                dx = L.dx; dy = L.dy;
                L.dx = Math.Round(dx * Math.Cos(ang) - dy * Math.Sin(ang), 5);
                L.dy = Math.Round(dx * Math.Sin(ang) + dy * Math.Cos(ang), 5);
            }
            foreach (MtcHole L in pListSubPrograms)
            {
                xt = L.xm - dol / 2;
                yt = L.ym - sir / 2;
                L.xm = Math.Round(xt * Math.Cos(ang) - yt * Math.Sin(ang) + cor_dol / 2, 5);
                L.ym = Math.Round(xt * Math.Sin(ang) + yt * Math.Cos(ang) + cor_sir / 2, 5);
                // For sub-programs, only horizontal ones have their direction rotated, and their
                // dx and dy are not rotated here.
                if (L.type == MtcHoleTypes.Horizontal)
                {
                    double d = L.dir.AngleOfVector_XY();
                    L.dir.x = Math.Round(Math.Cos(ang + d), 5);
                    L.dir.y = Math.Round(Math.Sin(ang + d), 5);
                    L.SetHorDir();
                }
            }
            foreach (var L in pListLamellos)
            {
                xt = L.xm - dol / 2;
                yt = L.ym - sir / 2;
                L.xm = Math.Round(xt * Math.Cos(ang) - yt * Math.Sin(ang) + cor_dol / 2, 5);
                L.ym = Math.Round(xt * Math.Sin(ang) + yt * Math.Cos(ang) + cor_sir / 2, 5);

                // AngC is kept in degrees, so the radian angle is converted and rounded to 4
                // decimals before it is added. The single wrap below assumes the sum stays within
                // one turn of the range [0, 360).
                L.AngC += VelraLin.MtConvert.RadToDeg(ang).Round(4);
                if (L.AngC >= 360)
                    L.AngC -= 360;
                else if (L.AngC < 0)
                    L.AngC += 360;
            }
            // Contours are rotated with the same correction offsets while dol and sir still hold
            // their pre-rotation values.
            RotateKontura(ang, cor_dol, cor_sir);
            foreach (var L in pListNut)
            {
                double xs, ys, xe, ye;

                xs = L.xs - dol / 2;
                ys = L.ys - sir / 2;
                xe = L.xe - dol / 2;
                ye = L.ye - sir / 2;
                L.xs = Math.Round(xs * Math.Cos(ang) - ys * Math.Sin(ang) + cor_dol / 2, 5);
                L.ys = Math.Round(xs * Math.Sin(ang) + ys * Math.Cos(ang) + cor_sir / 2, 5);
                L.xe = Math.Round(xe * Math.Cos(ang) - ye * Math.Sin(ang) + cor_dol / 2, 5);
                L.ye = Math.Round(xe * Math.Sin(ang) + ye * Math.Cos(ang) + cor_sir / 2, 5);
            }
            foreach (var L in pListCut)
            {
                double xs, ys, xe, ye;
                xs = L.xs - dol / 2;
                ys = L.ys - sir / 2;
                xe = L.xe - dol / 2;
                ye = L.ye - sir / 2;
                L.xs = Math.Round(xs * Math.Cos(ang) - ys * Math.Sin(ang) + cor_dol / 2, 5);
                L.ys = Math.Round(xs * Math.Sin(ang) + ys * Math.Cos(ang) + cor_sir / 2, 5);
                L.xe = Math.Round(xe * Math.Cos(ang) - ye * Math.Sin(ang) + cor_dol / 2, 5);
                L.ye = Math.Round(xe * Math.Sin(ang) + ye * Math.Cos(ang) + cor_sir / 2, 5);

                // Cuts carry a second set of endpoints with the T suffix, and both sets get the
                // identical transform so they stay consistent.
                xs = L.xsT - dol / 2;
                ys = L.ysT - sir / 2;
                xe = L.xeT - dol / 2;
                ye = L.yeT - sir / 2;
                L.xsT = Math.Round(xs * Math.Cos(ang) - ys * Math.Sin(ang) + cor_dol / 2, 5);
                L.ysT = Math.Round(xs * Math.Sin(ang) + ys * Math.Cos(ang) + cor_sir / 2, 5);
                L.xeT = Math.Round(xe * Math.Cos(ang) - ye * Math.Sin(ang) + cor_dol / 2, 5);
                L.yeT = Math.Round(xe * Math.Sin(ang) + ye * Math.Cos(ang) + cor_sir / 2, 5);
            }
            // Edge thicknesses, allowances and corner types are permuted to follow the new
            // orientation; only π, π/2, 3π/2 and -π/2 are handled there.
            RotateRobovi(ang);
            if (ang != Math.PI)
            {
                // The part's length and width swap only after all geometry has been transformed
                // with the old values. A half turn keeps the same footprint, so it skips this
                // step.
                Utils2.Swap(ref dol, ref sir);
                CorrectDimensionProperties(dol, sir);
            }

        }
        /// <summary>
        /// Applies the same centre-rotate-recentre transform as RotateMtc to each contour element's
        /// start, end and centre point. The caller must pass correction offsets that match the
        /// dimensions the part will have after rotation.
        /// </summary>
        void RotateKontura(double ang, double cor_dol, double cor_sir)
        {
            double xt, yt;
            foreach (var Ls in pListKontura)
            {
                foreach (var L in Ls.Items)
                {
                    xt = L.x1 - dol / 2;
                    yt = L.y1 - sir / 2;
                    L.x1 = Math.Round(xt * Math.Cos(ang) - yt * Math.Sin(ang) + cor_dol / 2, 5);
                    L.y1 = Math.Round(xt * Math.Sin(ang) + yt * Math.Cos(ang) + cor_sir / 2, 5);
                    xt = L.x2 - dol / 2;
                    yt = L.y2 - sir / 2;
                    L.x2 = Math.Round(xt * Math.Cos(ang) - yt * Math.Sin(ang) + cor_dol / 2, 5);
                    L.y2 = Math.Round(xt * Math.Sin(ang) + yt * Math.Cos(ang) + cor_sir / 2, 5);

                    xt = L.PntCenter.x - dol / 2;
                    yt = L.PntCenter.y - sir / 2;

                    L.PntCenter.x = Math.Round(xt * Math.Cos(ang) - yt * Math.Sin(ang) + cor_dol / 2, 5);
                    L.PntCenter.y = Math.Round(xt * Math.Sin(ang) + yt * Math.Cos(ang) + cor_sir / 2, 5);


                    // Circle elements also carry start and end angles in radians, which turn with
                    // the geometry. They are wrapped back into (-π, π] by at most one subtraction,
                    // so this assumes ang is positive and no larger than 2π. For example, a1 =
                    // 3π/4 plus π/2 gives 5π/4, which becomes -3π/4.
                    if (L.type == MegaType.Mtc_Circle)
                    {
                        L.a1 = L.a1 + ang;
                        L.a2 = L.a2 + ang;
                        if (L.a1 > Math.PI)
                            L.a1 -= 2 * Math.PI;
                        if (L.a2 > Math.PI)
                            L.a2 -= 2 * Math.PI;
                    }
                }
                // The contour direction vector is rotated about the -Z axis.
                Ls.Dir = Ls.Dir.RotateAboutAxis(new CVector3D(0, 0, -1), ang);
                // The pocket angle is updated only for pockets with a non-zero area (Len × Wid).
                // It is converted to degrees and is not wrapped here, unlike the lamello AngC.
                if (Ls.Pocket.Len * Ls.Pocket.Wid > 0)
                    Ls.Pocket.AngC += VelraLin.MtConvert.RadToDeg(ang);
            }
        }
        /// <summary>
        /// Permutes the per-edge data of rob (rl, rd, rs, rz), the four allowance families and the
        /// four corner types to match a rotation of the part. The angle is compared with exact
        /// double equality, so only the literal values π, π/2, 3π/2 and -π/2 have an effect; any
        /// other angle leaves edges and allowances untouched.
        /// </summary>
        void RotateRobovi(double ang)
        {
            // A half turn swaps opposite edges: L with D and S with Z. It also swaps diagonal
            // corners: 1 with 3 and 2 with 4.
            if (ang == Math.PI)
            {
                Utils2.Swap(ref rob.rl.deb, ref rob.rd.deb);
                Utils2.Swap(ref rob.rs.deb, ref rob.rz.deb);
                Utils2.Swap(ref rob.rl.rf_nad, ref rob.rd.rf_nad);
                Utils2.Swap(ref rob.rs.rf_nad, ref rob.rz.rf_nad);
                Utils2.Swap(ref rob.rl.deb_nad, ref rob.rd.deb_nad);
                Utils2.Swap(ref rob.rs.deb_nad, ref rob.rz.deb_nad);
                Utils2.Swap(ref rob.rl.pz, ref rob.rd.pz);
                Utils2.Swap(ref rob.rs.pz, ref rob.rz.pz);
                Utils2.Swap(ref rob.rl.obd, ref rob.rd.obd);
                Utils2.Swap(ref rob.rs.obd, ref rob.rz.obd);
                Utils2.Swap(ref rob.rl.mat, ref rob.rd.mat);
                Utils2.Swap(ref rob.rs.mat, ref rob.rz.mat);

                Utils2.Swap(ref nadmera_L, ref nadmera_D);
                Utils2.Swap(ref nadmera_S, ref nadmera_Z);

                Utils2.Swap(ref kor_nadmera_L, ref kor_nadmera_D);
                Utils2.Swap(ref kor_nadmera_S, ref kor_nadmera_Z);

                Utils2.Swap(ref mont_nadmera_L, ref mont_nadmera_D);
                Utils2.Swap(ref mont_nadmera_S, ref mont_nadmera_Z);

                Utils2.Swap(ref auto_nadmera_L, ref auto_nadmera_D);
                Utils2.Swap(ref auto_nadmera_S, ref auto_nadmera_Z);

                MelbeMex.VogalTypes v = rob.Corner3;
                rob.Corner3 = rob.Corner1;
                rob.Corner1 = v;

                v = rob.Corner4;
                rob.Corner4 = rob.Corner2;
                rob.Corner2 = v;
            }
            else if (ang == Math.PI / 2)
            {
                // For a quarter turn by π/2, each edge takes the value of its neighbour: S gets
                // old L, L gets old Z, Z gets old D, and D gets old S. The same cycle is applied
                // to every edge property and allowance family below.
                double temp_dx;
                temp_dx = rob.rs.deb;
                rob.rs.deb = rob.rl.deb;
                rob.rl.deb = rob.rz.deb;
                rob.rz.deb = rob.rd.deb;
                rob.rd.deb = temp_dx;

                temp_dx = rob.rs.rf_nad;
                rob.rs.rf_nad = rob.rl.rf_nad;
                rob.rl.rf_nad = rob.rz.rf_nad;
                rob.rz.rf_nad = rob.rd.rf_nad;
                rob.rd.rf_nad = temp_dx;

                temp_dx = rob.rs.deb_nad;
                rob.rs.deb_nad = rob.rl.deb_nad;
                rob.rl.deb_nad = rob.rz.deb_nad;
                rob.rz.deb_nad = rob.rd.deb_nad;
                rob.rd.deb_nad = temp_dx;

                bool temp_pz;
                temp_pz = rob.rs.pz;
                rob.rs.pz = rob.rl.pz;
                rob.rl.pz = rob.rz.pz;
                rob.rz.pz = rob.rd.pz;
                rob.rd.pz = temp_pz;

                var temp_obd = rob.rs.obd;
                rob.rs.obd = rob.rl.obd;
                rob.rl.obd = rob.rz.obd;
                rob.rz.obd = rob.rd.obd;
                rob.rd.obd = temp_obd;

                var temp_mat = rob.rs.mat;
                rob.rs.mat = rob.rl.mat;
                rob.rl.mat = rob.rz.mat;
                rob.rz.mat = rob.rd.mat;
                rob.rd.mat = temp_mat;

                // The corners shift one place in the same sense: 1 gets old 4, 4 gets old 3, 3
                // gets old 2, and 2 gets old 1.
                MelbeMex.VogalTypes v = rob.Corner1;
                rob.Corner1 = rob.Corner4;
                rob.Corner4 = rob.Corner3;
                rob.Corner3 = rob.Corner2;
                rob.Corner2 = v;

                temp_dx = nadmera_S;
                nadmera_S = nadmera_L;
                nadmera_L = nadmera_Z;
                nadmera_Z = nadmera_D;
                nadmera_D = temp_dx;

                temp_dx = kor_nadmera_S;
                kor_nadmera_S = kor_nadmera_L;
                kor_nadmera_L = kor_nadmera_Z;
                kor_nadmera_Z = kor_nadmera_D;
                kor_nadmera_D = temp_dx;

                temp_dx = mont_nadmera_S;
                mont_nadmera_S = mont_nadmera_L;
                mont_nadmera_L = mont_nadmera_Z;
                mont_nadmera_Z = mont_nadmera_D;
                mont_nadmera_D = temp_dx;

                temp_dx = auto_nadmera_S;
                auto_nadmera_S = auto_nadmera_L;
                auto_nadmera_L = auto_nadmera_Z;
                auto_nadmera_Z = auto_nadmera_D;
                auto_nadmera_D = temp_dx;
            }
            else if (ang == Math.PI * 3 / 2 || ang == -Math.PI / 2)
            {
                // For a quarter turn the other way, the cycle is reversed: S gets old D, D gets
                // old Z, Z gets old L, and L gets old S. The corners become 1 from 2, 2 from 3, 3
                // from 4 and 4 from 1.
                var temp_dx = rob.rs.deb;
                rob.rs.deb = rob.rd.deb;
                rob.rd.deb = rob.rz.deb;
                rob.rz.deb = rob.rl.deb;
                rob.rl.deb = temp_dx;

                temp_dx = rob.rs.rf_nad;
                rob.rs.rf_nad = rob.rd.rf_nad;
                rob.rd.rf_nad = rob.rz.rf_nad;
                rob.rz.rf_nad = rob.rl.rf_nad;
                rob.rl.rf_nad = temp_dx;

                temp_dx = rob.rs.deb_nad;
                rob.rs.deb_nad = rob.rd.deb_nad;
                rob.rd.deb_nad = rob.rz.deb_nad;
                rob.rz.deb_nad = rob.rl.deb_nad;
                rob.rl.deb_nad = temp_dx;

                bool temp_pz;
                temp_pz = rob.rs.pz;
                rob.rs.pz = rob.rd.pz;
                rob.rd.pz = rob.rz.pz;
                rob.rz.pz = rob.rl.pz;
                rob.rl.pz = temp_pz;

                var temp_obd = rob.rs.obd;
                rob.rs.obd = rob.rd.obd;
                rob.rd.obd = rob.rz.obd;
                rob.rz.obd = rob.rl.obd;
                rob.rl.obd = temp_obd;

                var temp_mat = rob.rs.mat;
                rob.rs.mat = rob.rd.mat;
                rob.rd.mat = rob.rz.mat;
                rob.rz.mat = rob.rl.mat;
                rob.rl.mat = temp_mat;

                MelbeMex.VogalTypes v = rob.Corner1;
                rob.Corner1 = rob.Corner2;
                rob.Corner2 = rob.Corner3;
                rob.Corner3 = rob.Corner4;
                rob.Corner4 = v;

                temp_dx = nadmera_S;
                nadmera_S = nadmera_D;
                nadmera_D = nadmera_Z;
                nadmera_Z = nadmera_L;
                nadmera_L = temp_dx;

                temp_dx = kor_nadmera_S;
                kor_nadmera_S = kor_nadmera_D;
                kor_nadmera_D = kor_nadmera_Z;
                kor_nadmera_Z = kor_nadmera_L;
                kor_nadmera_L = temp_dx;

                temp_dx = mont_nadmera_S;
                mont_nadmera_S = mont_nadmera_D;
                mont_nadmera_D = mont_nadmera_Z;
                mont_nadmera_Z = mont_nadmera_L;
                mont_nadmera_L = temp_dx;

                temp_dx = auto_nadmera_S;
                auto_nadmera_S = auto_nadmera_D;
                auto_nadmera_D = auto_nadmera_Z;
                auto_nadmera_Z = auto_nadmera_L;
                auto_nadmera_L = temp_dx;
            }
        }

        /// <summary>
        /// Chooses the processing type in priority order: first a per-part "processing" override,
        /// then the FieldSetting for this part type and Ks, and finally the global
        /// CncSettings.Processing. A value that does not parse as an integer becomes processing
        /// type 0.
        /// </summary>
        public void SetCncDataProcessing()
        {
            string sProcessing = null;
            if (GetCncDataCustom("processing", out sProcessing))
            {
                processing = (ProcessingTypes)MtConvert.StrToIntDef(sProcessing, 0);
                return;
            }

            // The override was already found absent above, so this branch always runs. After the
            // failed lookup sProcessing is "", which means a missing FieldSetting falls through to
            // the global default.
            if (!GetCncDataCustom("processing", out sProcessing))
            {
                FieldSetting fieldParams = CncSettings.Settings.Get((int)mtpro_type, cur_einfo.Ks);
                if (fieldParams != null)
                {
                    sProcessing = fieldParams.Processing;
                }

                if (!string.IsNullOrEmpty(sProcessing))
                {
                    processing = (ProcessingTypes)MtConvert.StrToIntDef(sProcessing, 0);
                }
                else
                {
                    processing = CncSettings.Processing;
                }
            }

        }
        /// <summary>
        /// Decides whether the current side should be mirrored. An override value of 1 returns
        /// true. An override that exists with any other value returns false without consulting the
        /// field settings.
        /// </summary>
        public bool GetCncDataMirror()
        {
            string sMirror = "";
            string sMirrorCustom;
            bool mirror_custom = GetCncDataCustom("mirror", out sMirrorCustom);
            if (MtConvert.StrToIntDef(sMirrorCustom, 0) == 1)
                return true;
            if (!mirror_custom)
            {
                FieldSetting fieldParams = CncSettings.Settings.Get((int)mtpro_type, cur_einfo.Ks);
                if (fieldParams != null)
                {
                    // Parts longer than LimitLengthSingleField always use the first-side Mirror
                    // flag, whatever the value of CurrentSide.
                    if (dol > CncSettings.LimitLengthSingleField)
                    {
                        sMirror = fieldParams.Mirror;
                    }
                    else if (CurrentSide == 1)
                    {
                        sMirror = fieldParams.Mirror;
                    }
                    else if (CurrentSide == 2)
                    {
                        sMirror = fieldParams.Mirror2;
                    }
                    else
                    {
                        // For a side number other than 1 or 2, the user is warned and sMirror
                        // stays "", so the method returns false.
                        MessageBox.Show("Side not defined: " + CurrentSide.ToString());
                    }
                }
                if (MtConvert.StrToIntDef(sMirror, 0) == 1)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the machining field name. An existing override is returned as it is, even if it
        /// is empty. Otherwise the name comes from Field or Field2 of the FieldSetting, chosen by
        /// part length, side and pCncObj.mirxy. If nothing applies, "" is returned.
        /// </summary>
        public string GetCncDataField()
        {
            string sField = "";
            string sFieldCustom;
            bool field_custom = GetCncDataCustom("field", out sFieldCustom);
            if (!field_custom)
            {
                FieldSetting fieldParams = CncSettings.Settings.Get((int)mtpro_type, cur_einfo.Ks);
                if (fieldParams != null)
                {
                    if (dol > CncSettings.LimitLengthSingleField)
                    {
                        // With mirxy set, the first side uses Field2. On side 2 the choice is
                        // reversed, so the two sides always take opposite fields.
                        sField = pCncObj.mirxy ? fieldParams.Field2 : fieldParams.Field;
                    }
                    else
                        if (CurrentSide == 1)
                    {
                        sField = pCncObj.mirxy ? fieldParams.Field2 : fieldParams.Field;
                    }
                    else
                        if (CurrentSide == 2)
                    {
                        sField = pCncObj.mirxy ? fieldParams.Field : fieldParams.Field2;
                    }
                    else
                    {
                        MessageBox.Show("Side not defined: " + CurrentSide.ToString());
                    }
                }
                // A blank field setting leaves sFieldCustom at the "" written by GetCncDataCustom.
                if (!string.IsNullOrWhiteSpace(sField)) sFieldCustom = sField;
            }
            return sFieldCustom;
        }

        /// <summary>
        /// Returns the placement rotation in radians. An override string or a FieldSetting Rotation
        /// string is interpreted by GetConditionalRot, which works in degrees. Only when both are
        /// missing or blank do the global CncSettings flags add π and/or ±π/2.
        /// </summary>
        public double GetCncDataRot()
        {
            string sRotation = "";
            double rotation = 0;

            bool rotation_custom = GetCncDataCustom("rotate", out sRotation);
            bool rotateHorSize = sir > dol;
            // A Rotate90minLen of 0 or less disables the short-part rule. For example, with a
            // minimum of 500, a part of length 400 qualifies.
            bool rotateHorMinLen = (CncSettings.Rotate90minLen > 0) && (dol < CncSettings.Rotate90minLen);

            if (rotation_custom)
            {
                rotation = MtConvert.DegToRad(GetConditionalRot(sRotation));
            }

            if (!rotation_custom)
            {
                FieldSetting fieldParams = CncSettings.Settings.Get((int)mtpro_type, cur_einfo.Ks);
                if (fieldParams != null)
                {
                    sRotation = fieldParams.Rotation;
                }
                if (!string.IsNullOrWhiteSpace(sRotation))
                {
                    rotation = MtConvert.DegToRad(GetConditionalRot(sRotation));
                }
                else
                {
                    if (CncSettings.Rotate180)
                        rotation = rotation + Math.PI;
                    // && binds before ||, so this reads as (Rotate90 and sir > dol) or Rotate90A
                    // or the short-part rule. With Rotate180, Rotate90A and Rotate90opposite all
                    // set, the result is π − π/2 = π/2.
                    if (CncSettings.Rotate90 && rotateHorSize != false || CncSettings.Rotate90A || rotateHorMinLen)
                        if (CncSettings.Rotate90opposite)
                            rotation = rotation - Math.PI / 2;
                        else
                            rotation = rotation + Math.PI / 2;

                }
            }
            return rotation;
        }

        /// <summary>
        /// Parses a rotation in degrees of the form [C]angle[(len)]. A leading C makes an extra 90°
        /// conditional. Without a len, the extra 90° applies when the part is wider than it is long
        /// (sir &gt; dol); with len &gt; 0, it applies when dol &lt; len. Example: "C90(500)" with
        /// dol = 400 gives 90 + 90 = 180, while with dol = 600 it gives 90. Without the C, any
        /// condition is parsed and then ignored.
        /// </summary>
        double GetConditionalRot(string rot)
        {
            int pos;
            bool rotateHorSize, rotateHorMinLen;
            bool rotateIfHorSize = rot.StartsWith("C");
            if (rotateIfHorSize)
                rot = rot.Remove(0, 1);
            double len = 0;
            pos = rot.IndexOf("(");
            if (pos >= 0)
            {
                string cond = rot.Substring(pos + 1);
                // Everything after "(" is taken as the length once all ")" characters are removed;
                // a length that fails to parse becomes 0.
                cond = cond.Replace(")", "");
                len = MtConvert.StrToFloatDef(cond, 0);
                rot = rot.Remove(pos);
            }

            // A non-zero length switches the rule from width-versus-length to minimum length, so
            // the two conditions are exclusive.
            rotateHorSize = sir > dol & len == 0;
            rotateHorMinLen = (len > 0) && (dol < len);
            double a = MtConvert.StrToFloatDef(rot, 0);
            if (rotateIfHorSize)
            {
                if (rotateHorSize || rotateHorMinLen)
                {
                    a += 90;
                }
            }
            return a;
        }

        /// <summary>
        /// Looks up a per-part override of the kind given by what and returns its text in data. The
        /// result is false, with data set to "", when the part has no CNC data, when no parameter
        /// matches, or when the kind is unknown. Side 2 of a double-sided part reads the "H2"
        /// command instead of "H". Each kind maps to a one-letter parameter prefix.
        /// </summary>
        bool GetCncDataCustom(string what, out string data)
        {
            data = "";
            if (cur_einfo.CncData == null) return false;
            string par, cmd, ali;

            bool ret = false;

            cmd = "H";
            if (CurrentSide == 2 && SidesCount == MtcSides.DoubleSided)
                cmd += "2";

            if (what == "field")
                ali = "F";
            else if (what == "mirror")
                ali = "M";
            else if (what == "rotate")
                ali = "R";
            else if (what == "offX")
                ali = "X";
            else if (what == "offY")
                ali = "Y";
            else if (what == "offZ")
                ali = "Z";
            else if (what == "processing")
                ali = "P";
            else if (what == "turn")
                ali = "T"; // indicates if surface program should be turned in H2 mode
            else
            {
                // An unknown kind is reported to the user and treated as "no override".
                MessageBox.Show("Wrong type in CncDataCustom!");
                return false;
            }
            // Every matching command and token is examined, and each hit overwrites data, so the
            // last matching parameter in CncData wins.
            foreach (EinfoCncSetting es in cur_einfo.CncData)
            {
                if (es.Command == cmd)
                {
                    // This quick test looks for the letter anywhere in the parameter string. The
                    // token check below then requires it as the first character of a
                    // space-separated token; for example, "R=C90" matches "rotate".
                    if (es.Parameters.IndexOf(ali) >= 0)
                    {
                        foreach (string sPar in es.Parameters.Split(' '))
                        {
                            par = sPar.Trim();
                            if (par.Length > 0 && par.Substring(0, 1) == ali)
                            {
                                // A parameter counts only when its postprocessor is unset or
                                // equals the currently selected CNC setting; otherwise it is
                                // skipped.
                                if (string.IsNullOrEmpty(es.Postprocessor) || es.Postprocessor == MelbeMex.Global.CncSettingsList.LastSetting)
                                {
                                    // The override value is the piece that Parse returns for
                                    // separator '=' and index 1, trimmed, with "" as its default.
                                    par = par.Parse('=', 1, "").Trim();
                                    data = par;
                                    ret = true;
                                }
                            }
                        }
                    }
                }

            }
            return ret;
        }

        /// <summary>
        /// Translates every positioned item by (ddx, ddy). Directions, angles, z values, dol and
        /// sir are unchanged. Zero on both axes returns at once.
        /// </summary>
        public void MoveMtc(double ddx, double ddy)
        {
            if (ddx == 0 && ddy == 0)
                return;
            foreach (var L in pListHoles)
            {
                L.xm = L.xm + ddx;
                L.ym = L.ym + ddy;
            }
            foreach (var L in pListLamellos)
            {
                L.xm = L.xm + ddx;
                L.ym = L.ym + ddy;
            }
            foreach (var L in pListSubPrograms)
            {
                L.xm = L.xm + ddx;
                L.ym = L.ym + ddy;
            }
            foreach (var Ls in pListKontura)
            {
                foreach (var L in Ls.Items)
                {
                    L.x1 = L.x1 + ddx;
                    L.y1 = L.y1 + ddy;
                    L.x2 = L.x2 + ddx;
                    L.y2 = L.y2 + ddy;
                    L.PntCenter.x = L.PntCenter.x + ddx;
                    L.PntCenter.y = L.PntCenter.y + ddy;
                }
            }
            foreach (var L in pListNut)
            {
                L.xs = L.xs + ddx;
                L.ys = L.ys + ddy;
                L.xe = L.xe + ddx;
                L.ye = L.ye + ddy;
            }
            foreach (var L in pListCut)
            {
                L.xs = L.xs + ddx;
                L.ys = L.ys + ddy;
                L.xe = L.xe + ddx;
                L.ye = L.ye + ddy;

                L.xsT = L.xsT + ddx;
                L.ysT = L.ysT + ddy;
                L.xeT = L.xeT + ddx;
                L.yeT = L.yeT + ddy;
            }
        }

        /// <summary>
        /// Mirrors the part across the line x = dol/2 without turning it over, so z, depth and face
        /// data stay as they are. The left and right edge data (rl and rd) are swapped, along with
        /// the L/D values of nadmera, auto_nadmera and mont_nadmera, and corner 1 with 2 and 3 with
        /// 4. The S/Z edges do not change in a mirror along X.
        /// </summary>
        public void MirrorMtc()
        {
            MirrorSubPrograms(false);
            MirrorLuknje(false);
            MirrorKontura(false);
            MirrorZaga(false);
            MirrorCut(false);

            Utils2.Swap(ref rob.rl.deb, ref rob.rd.deb);
            Utils2.Swap(ref rob.rl.rf_nad, ref rob.rd.rf_nad);
            Utils2.Swap(ref rob.rl.deb_nad, ref rob.rd.deb_nad);
            Utils2.Swap(ref rob.rl.pz, ref rob.rd.pz);
            Utils2.Swap(ref rob.rl.obd, ref rob.rd.obd);
            Utils2.Swap(ref rob.rl.mat, ref rob.rd.mat);

            Utils2.Swap(ref nadmera_L, ref nadmera_D);

            Utils2.Swap(ref auto_nadmera_L, ref auto_nadmera_D);
            Utils2.Swap(ref mont_nadmera_L, ref mont_nadmera_D);

            VogalTypes v = rob.Corner1; rob.Corner1 = rob.Corner2;
            rob.Corner2 = v;
            v = rob.Corner4; rob.Corner4 = rob.Corner3;
            rob.Corner3 = v;
        }
        /// <summary>
        /// Mirrors contours in X. When turn is set, it also flips them through the thickness deb.
        /// Edge-routing contours are left completely unchanged.
        /// </summary>
        void MirrorKontura(bool turn)
        {
            foreach (var Ls in pListKontura)
            {
                if (Ls.Type == KonturaTypes.EDGE_ROUTING)
                {
                    continue;
                }
                if (turn && Ls.Side != Sides.SIDE)
                {
                    // stranica
                    Ls.TurnSide();
                }

                // Mirroring reverses the sense of travel, so the cutter compensation side flips.
                // Any other correction value is kept.
                if (Ls.Corr == ToolCorrection.Right) Ls.Corr = ToolCorrection.Left;
                else if (Ls.Corr == ToolCorrection.Left) Ls.Corr = ToolCorrection.Right;

                foreach (var L in Ls.Items)
                {
                    if (L.type == MegaType.Mtc_Line)
                    {
                        L.x1 = dol - L.x1;
                        L.x2 = dol - L.x2;
                        L.PntCenter.x = dol - L.PntCenter.x;
                    }
                    else if (L.type == MegaType.Mtc_Circle)
                    {
                        L.x1 = dol - L.x1;
                        L.x2 = dol - L.x2;
                        L.PntCenter.x = dol - L.PntCenter.x;
                        // Pockets on the SIDE face keep their arc angles and direction. Only their
                        // X and Y coordinates are mirrored.
                        if (Ls.Side == Sides.SIDE && Ls.Type == KonturaTypes.POCKET)
                        {
                            // Regular pocket do not mirror
                        }
                        else
                        {
                            double _a1 = L.a1;
                            double _a2 = L.a2;

                            // Reflecting an angle across the vertical axis gives π − angle.
                            // acos(-cos a) produces the magnitude, and the sign of sin a keeps the
                            // result in (-π, π]. Start and end are exchanged because the element
                            // is later traversed in reverse. For example, a2 = π/6 gives _a1 =
                            // 5π/6, and a2 = -π/3 gives _a1 = -2π/3.
                            if (Math.Sin(L.a2) >= 0)
                                _a1 = Math.Acos(-Math.Cos(L.a2));
                            else
                                _a1 = -Math.Acos(-Math.Cos(L.a2));

                            if (Math.Sin(L.a1) >= 0)
                                _a2 = Math.Acos(-Math.Cos(L.a1));
                            else
                                _a2 = -Math.Acos(-Math.Cos(L.a1));

                            L.a1 = _a1;
                            L.a2 = _a2;

                            // A mirrored arc runs the opposite way, so its direction flips and vt
                            // changes sign.
                            if (L.ArcDir == ArcDirs.CW) L.ArcDir = ArcDirs.CCW; else L.ArcDir = ArcDirs.CW;
                            L.vt = -L.vt;
                        }

                    }
                    else if (L.type == MegaType.Mtc_Arc)
                    {
                        L.x1 = dol - L.x1;
                        L.x2 = dol - L.x2;
                        L.PntCenter.x = dol - L.PntCenter.x;
                    }
                    // Turning the part over maps each height z to deb − z. SIDE contours keep
                    // their z.
                    if (Ls.Side != Sides.SIDE)
                    {
                        if (turn)
                        {
                            L.z1 = deb - L.z1;
                            L.z2 = deb - L.z2;
                            L.PntCenter.z = deb - L.PntCenter.z;
                        }
                    }

                    // For side pockets, y is measured across the thickness deb and is flipped in
                    // both a mirror and a turn.
                    if (Ls.Side == Sides.SIDE && Ls.Type == KonturaTypes.POCKET)
                    {
                        L.y1 = deb - L.y1;
                        L.y2 = deb - L.y2;
                        L.PntCenter.y = deb - L.PntCenter.y;
                    }

                }
                // Reversing the element order restores the travel direction that the mirror
                // inverted; side grooves keep their order.
                if (Ls.Type != KonturaTypes.SIDE_NUT)
                    Ls.Reverse();
            }
        }
        /// <summary>
        /// Mirrors saw grooves in X and then swaps start with end. The closed-end flags are swapped
        /// as well, so they stay with the same physical ends. When turn is set, the groove's face
        /// and its z through the thickness are also flipped.
        /// </summary>
        void MirrorZaga(bool turn)
        {
            foreach (var L in pListNut)
            {
                L.xs = dol - L.xs;
                L.xe = dol - L.xe;
                Utils2.Swap(ref L.xs, ref L.xe);
                Utils2.Swap(ref L.ys, ref L.ye);
                Utils2.Swap(ref L.ClosedStart, ref L.ClosedEnd);
                if (turn)
                {
                    L.TurnSide();
                    L.z = deb - L.z;
                }
            }
        }
        /// <summary>
        /// Mirrors cuts in X for both endpoint sets and swaps their start and end. When turning,
        /// only cuts with a non-zero AngA have their angle negated and their z and zT flipped; a
        /// cut with AngA of 0 keeps its z.
        /// </summary>
        void MirrorCut(bool turn)
        {
            foreach (var L in pListCut)
            {
                L.xs = dol - L.xs;
                L.xe = dol - L.xe;
                L.xsT = dol - L.xsT;
                L.xeT = dol - L.xeT;


                Utils2.Swap(ref L.xs, ref L.xe);
                Utils2.Swap(ref L.xsT, ref L.xeT);

                Utils2.Swap(ref L.ys, ref L.ye);
                Utils2.Swap(ref L.ysT, ref L.yeT);
                if (turn && L.AngA != 0)
                {
                    L.AngA = -L.AngA;
                    L.z = deb - L.z;
                    L.zT = deb - L.zT;
                }
            }
        }

        /// <summary>
        /// Mirrors sub-program positions and X directions. When turning, horizontal sub-programs
        /// flip their height. Vertical ones flip dir.z if they are blind (dep &lt; deb); otherwise
        /// dir.z is forced to -1. SetHorDir runs for every sub-program afterwards.
        /// </summary>
        void MirrorSubPrograms(bool turn)
        {
            foreach (var L in pListSubPrograms)
            {
                L.xm = dol - L.xm;
                L.dir.x = -L.dir.x;
                L.dx = -L.dx;
                if (turn)
                {
                    if (L.type == MtcHoleTypes.Horizontal)
                        L.zm = deb - L.zm;
                    else
                    {
                        if (L.type == MtcHoleTypes.Vertical)
                        {
                            if (L.dep < deb)
                                L.dir.z = -L.dir.z;
                            else
                                L.dir.z = -1;
                        }
                    }

                }
                L.SetHorDir();

            }
        }

        /// <summary>
        /// Mirrors holes and lamellos in X. When turn is set, every hole's zm is flipped through
        /// deb, and vertical and universal holes have their direction adjusted. A vertical hole
        /// with dep ≥ deb gets dir.z = -1 instead of a sign flip.
        /// </summary>
        void MirrorLuknje(bool turn)
        {

            foreach (var L in pListHoles)
            {
                L.xm = dol - L.xm;
                L.dir.x = -L.dir.x;
                L.dx = -L.dx;
                if (turn)
                {
                    L.zm = deb - L.zm;
                    if (L.type == MtcHoleTypes.Vertical || L.type == MtcHoleTypes.Universal)
                    {
                        if (L.dep < deb || L.type == MtcHoleTypes.Universal)
                            L.dir.z = -L.dir.z;
                        else
                            L.dir.z = -1;
                    }
                }
                L.SetHorDir();

            }
            foreach (var L in pListLamellos)
            {
                L.xm = dol - L.xm;
                // Lamellos at 0° or 180° keep their angle. Any other angle is replaced by the
                // angle of (-cos, sin), which is its reflection across the vertical axis, plus
                // 180°. The result is then wrapped once into [0, 360).
                if (L.AngC != 0 && L.AngC != 180)
                {
                    double cosA = Math.Cos(MtConvert.DegToRad(L.AngC));
                    double sinA = Math.Sin(MtConvert.DegToRad(L.AngC));

                    CVector2D v = new CVector2D(-cosA, sinA);

                    L.AngC = MtConvert.RadToDeg(v.AngleOfVector()).Round(4) + 180;
                }
                if (turn)
                {
                    L.zm = deb - L.zm;
                    L.AngA = -L.AngA;
                }
                if (L.AngC < 0)
                    L.AngC += 360;
                if (L.AngC >= 360)
                    L.AngC -= 360;

            }
        }

        /// <summary>
        /// Turns the part over about its X axis. First every item is mirrored in X and flipped
        /// through the thickness deb, and the left/right edge data, corners and auto/mont
        /// allowances are swapped. Then side-specific adjustments follow, and CurrentSide is
        /// toggled last.
        /// </summary>
        public void TurnMtc()
        {
            MirrorSubPrograms(true);
            MirrorLuknje(true);
            MirrorKontura(true);
            MirrorZaga(true);
            MirrorCut(true);

            Utils2.Swap(ref rob.rl.deb, ref rob.rd.deb);
            Utils2.Swap(ref rob.rl.rf_nad, ref rob.rd.rf_nad);
            Utils2.Swap(ref rob.rl.obd, ref rob.rd.obd);
            Utils2.Swap(ref rob.rl.mat, ref rob.rd.mat);
            Utils2.Swap(ref rob.rl.deb_nad, ref rob.rd.deb_nad);
            Utils2.Swap(ref rob.rl.pz, ref rob.rd.pz);

            VogalTypes v = rob.Corner1; rob.Corner1 = rob.Corner2;
            rob.Corner2 = v;
            v = rob.Corner4; rob.Corner4 = rob.Corner3;
            rob.Corner3 = v;

            Utils2.Swap(ref auto_nadmera_L, ref auto_nadmera_D);
            Utils2.Swap(ref mont_nadmera_L, ref mont_nadmera_D);


            if (SidesCount == MtcSides.DoubleSided)
            {
                // GetCncDataMirror and GetCncDataCustom read CurrentSide, which still holds the
                // side being left, because the toggle comes at the end. MirrorMtc undoes the X
                // mirror above and swaps the left/right edges back.
                if (GetCncDataMirror()) MirrorMtc();
            }
            else if (SidesCount == MtcSides.AllBottom) SidesCount = MtcSides.AllTop;
            else if (SidesCount == MtcSides.AllTop) SidesCount = MtcSides.AllBottom;

            // An X mirror followed by a half turn leaves the part mirrored in Y. This applies only
            // to double-sided parts when SecondSideTurnX is set.
            if (SidesCount == MtcSides.DoubleSided && CncSettings.SecondSideTurnX)
            {
                RotateMtc(Math.PI);
            }


            // Only sides 1 and 2 are toggled; any other value is left as it is.
            if (CurrentSide == 1) CurrentSide = 2;
            else if (CurrentSide == 2) CurrentSide = 1;

            // RevertTurn records that the part has been turned over.
            RevertTurn = true;
        }
    }
}
