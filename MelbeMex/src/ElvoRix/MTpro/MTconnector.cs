/*
 * Builds the drilling bodies for one connector between two elements (a dowel cylinder, connector
 * hole cylinders or a lamello cuboid) in local coordinates, then places them into the elements'
 * coordinate systems. Create first runs Prepare, which picks a builder by material type and fills
 * two pairs of index-aligned lists: bodies and local systems for element 1, and the same for
 * element 2. Create then gives each stored body an element coordinate system, creates it chained
 * to the previous object id, and can insert a marker macro for the first element-1 entry. The
 * builders share mutable state: elemThk can be reduced to the joint thickness or restored, and the
 * ref offsets pass values from one hole to the next, so the order of the hole lists changes the
 * result.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using AlsaZo;
using MelbeMex;
using System.IO;
using System.Windows.Forms;
using ElvoRix.Locator;

namespace ElvoRix.MTpro {
    /// <summary>
    /// Handtak per elemen készítése.
    /// Handtak lerakás, plusz adat tárolás.
    /// </summary>
    public class MTConnector {
        /// <summary>
        /// When set, a non-miter joint thinner than the element works with jointThk in place of
        /// elemThk, for example 16 in place of 18, both in the constructor and again before each
        /// element-1 connector hole.
        /// </summary>
        static bool PartialJointCorrections = true;

        /// <summary>
        /// Parallel to listObjElem1Ecs: each builder adds the local system first and then the body,
        /// so index i of both lists refers to the same entry. A body entry is null when its depth
        /// or diameter is zero.
        /// </summary>
        List<CMegaObj3D> listObjElem1;
        List<CMat44> listObjElem1Ecs;

        /// <summary>
        /// Element-2 bodies and their local systems, index-aligned the same way and only filled for
        /// connector materials.
        /// </summary>
        List<CMegaObj3D> listObjElem2;
        List<CMat44> listObjElem2Ecs;

        Material mat;
        bool mir;
        double ofTh;
        uint idx;
        double elemThk;
        /// <summary>
        /// Thickness before any partial-joint reduction. PrepareLamello restores elemThk from it,
        /// and the VA hole correction measures the reduction against it.
        /// </summary>
        readonly double elemThk_;
        double jointThk;
        double alpha;
        uint eid;

        Joint joint;

        double dirEdgeLength;           // élirány hossza
        CMat44 cutPlane;

        double elem2thk;
        double ofL;
        MTconnConnector conn;
        Material matVez;

        /// <summary>
        /// Sign of the lamello shift along local Y when a second lamello entry exists: true moves
        /// toward negative Y.
        /// </summary>
        bool negMoveL2;

        /// <summary>
        /// Chooses which side gets the partial-joint shift for VA holes.
        /// </summary>
        bool onPartialSide;

        /// <summary>
        /// Set by the builders. PrepareConnector sets Connector first, but any lamello entry in the
        /// element-1 list leaves it as Lamello, because later hole entries do not reset it.
        /// </summary>
        ConnectorTypes ConnectorType;

        /// <summary>
        /// Assigned in Create before Prepare runs and read only by the V/VA hole builder.
        /// </summary>
        AlignProvider alignProvider;

        bool miter {
            get {
                return joint.Type == JointTypes.Miter;
            }
        }
        /// <summary>
        /// Create an instance of the MTconnector class
        /// </summary>
        /// <param name="mat">Material type</param>
        /// <param name="mir">Direction mir</param>
        /// <param name="ofTh">Elem offset</param>
        /// <param name="idx">L2 index</param>
        /// <param name="elemThk">Elem thickness</param>
        /// <param name="jointThk">Joint thickness</param>
        /// <param name="alpha">Miter angle</param>
        /// <param name="eid">Element eid</param>
        /// <param name="joint">Joint type</param>
        /// <param name="dirEdgeLength">Edge dir length</param>
        /// <param name="cutPlane">Cut plane</param>
        /// <param name="elem2thk">Element2 thickness</param>
        /// <param name="ofL">Offset = offset + (var1Thk - var2Thk) / 2</param>
        /// <param name="conn">MTconnector object reference</param>
        /// <param name="matVez">Secondary material type</param>
        /// <param name="negMoveL2">Move direction of the 2nd element</param>
        public MTConnector(Material mat, bool mir, double ofTh, uint idx, double elemThk, double jointThk, double alpha, uint eid, Joint joint, double dirEdgeLength, CMat44 cutPlane, double elem2thk, double ofL, MTconnConnector conn, Material matVez, bool negMoveL2, bool onPartialSide) {
            listObjElem1 = new List<CMegaObj3D>();
            listObjElem1Ecs = new List<CMat44>();

            listObjElem2 = new List<CMegaObj3D>();
            listObjElem2Ecs = new List<CMat44>();

            this.mat = mat;
            this.mir = mir;
            this.ofTh = ofTh;
            this.idx = idx;
            this.elemThk = elemThk;
            // Stored before the reduction below, so it always holds the caller's element
            // thickness.
            elemThk_ = elemThk;
            this.jointThk = jointThk;
            this.alpha = alpha;
            this.eid = eid;
            this.joint = joint;
            this.dirEdgeLength = dirEdgeLength;
            this.cutPlane = cutPlane;
            this.elem2thk = elem2thk;
            this.ofL = ofL;
            this.conn = conn;
            this.matVez = matVez;
            this.negMoveL2 = negMoveL2;

            this.onPartialSide = onPartialSide;
            // Example: elemThk 18 and jointThk 16 on a non-miter joint gives elemThk 16, and
            // elemThk_ stays 18.
            if (PartialJointCorrections && !miter && jointThk < elemThk) {
                this.elemThk = jointThk;
            }
        }

        bool Prepare() {
            // Two reads of the current refinement: setPath keeps the original for restoring, and
            // refSet is changed to 6 segments while the bodies are built.
            CRefSets setPath = Megacad.Call.GetRefinement();
            CRefSets refSet = Megacad.Call.GetRefinement();
            refSet.reg.nsegmt = 6;  // refinement segments
            Megacad.Call.SetRefinement(refSet);

            bool ret = true;

            // Materials that are neither dowel nor connector make Prepare return false, so Create
            // places nothing. The original refinement is restored in every case.
            if (mat is MaterialDowel) {
                PrepareDowel();
            }
            else if (mat is MaterialConnector) {
                PrepareConnector();
            }
            else {
                ret = false;
            }

            Megacad.Call.SetRefinement(setPath);

            return ret;
        }

        void PrepareDowel() {
            ConnectorType = ConnectorTypes.Dowel;

            MaterialDowel dowel = mat as MaterialDowel;

            CMat44 ecs = new CMat44();

            double dia = dowel.Dia;
            // Total length is the vertical plus horizontal depth. Only for diameter 8 it changes
            // by 0.01, up when glued and down otherwise. Example: 15 + 20 with glue gives 35.01.
            double dep = dowel.DepVer + dowel.DepHor + (dowel.Dia == 8 ? (dowel.Glue ? 0.01 : -0.01) : 0);

            // Shifts along z by half the length minus the vertical depth. With the numbers above
            // that is 17.505 - 15 = 2.505.
            ecs.Move(0, 0, dep / 2 - dowel.DepVer);
            ecs.Move(0, 0, applyAngleCorrection(alpha, elemThk, ofTh, mir));

            // The remaining moves shift by the negative ofL and the angle correction, rotate the
            // system 90 degrees about Y, and then set the thickness position.
            ecs.Move(0, 0, -ofL);
            
            ecs.RotateAxisY(Misc.RD90);

            // Thickness position: a zero offset centres the dowel, a mirrored side measures from
            // the far face, and otherwise ofTh is used directly. Example: elemThk 18, ofTh 8 and
            // mir give 10.
            if (ofTh == 0) {
                ecs.Move(0, 0, elemThk / 2);
            }
            else if (mir) {
                ecs.Move(0, 0, elemThk - ofTh);
            }
            else {
                ecs.Move(0, 0, ofTh);
            }

            // On a miter joint every move above is discarded and the identity system is used.
            if (miter) {
                ecs = new CMat44();
            }

            // A copy is stored because Create later reads the local origin of the first entry for
            // the macro position.
            listObjElem1Ecs.Add(ecs.Clone());

            CMegaObj3D dow = Obj3D.CreateCylinder(dep, dia / 2, ecs);
            conn.SetAttributes(dow.attr, GetType(), false, true, null);
            dow.appl.id = 1;
            // Dowels are tagged with 3 as the second SetEid argument. The hole builders pass 1.
            dow.appl.SetEid(eid, 3);
            dow.appl.L2 = idx;
            listObjElem1.Add(dow);
        }

        void PrepareConnector() {
            ConnectorType = ConnectorTypes.Connector;

            MelbeMex.ConnectorHole holeData;
            double verOffset = 0;
            MaterialConnector matConnector = mat as MaterialConnector;

            // With no element-1 holes a single default hole is built, which goes to the V/VA path
            // because its type is not "H".
            int cntElem1 = matConnector.HolesElement1.Count;
            int je;

            if (cntElem1 == 0) {
                PrepareConnectorElem1(0, ref verOffset, new ConnectorHole(), matConnector);
            }
            else {
                // verOffset passes from one hole to the next: an "H" hole sets it and later V/VA
                // holes use it, so their order in the list matters.
                for (je = 0; je < cntElem1; je++) {
                    holeData = matConnector.HolesElement1[je];
                    if (holeData.Type == "L") {
                        PrepareLamello(je, holeData, matConnector); // MozVez
                    }
                    else {
                        PrepareConnectorElem1(je, ref verOffset, holeData, matConnector);
                    }
                }
            }

            // A lamello entry restores the full thickness, so the reduction is applied again for
            // the element-2 holes and the macro placement.
            if (PartialJointCorrections && !miter && jointThk < elemThk) {
                elemThk = jointThk;
            }

            double horOffset = 0;

            // horOffset passes between element-2 holes the same way. It is set only by horizontal
            // holes on a miter.
            for (int j = 0; j < matConnector.HolesElement2.Count; j++) {
                holeData = matConnector.HolesElement2[j];
                if (holeData.Type == "L") {
                    continue;
                }

                PrepareConnectorElem2(ref horOffset, holeData, matConnector);
            }
        }

        void PrepareConnectorElem1(int i, ref double verOffset, MelbeMex.ConnectorHole holeData, MaterialConnector matConnector) {
            bool horizontal = holeData.Type == "H";

            // Reapplied for each hole because a lamello entry earlier in the list resets elemThk
            // to the full thickness.
            if (PartialJointCorrections && !miter && jointThk < elemThk) {
                elemThk = jointThk;
            }

            // Only type "H" goes to the horizontal builder. Every other type, including the empty
            // default hole, goes to the V/VA builder.
            if (horizontal) {
                PrepareConnectorElem1_H(i, ref verOffset, holeData, matConnector);
            }
            else {
                PrepareConnectorElem1_V_VA(i, ref verOffset, holeData);
            }
        }

        void PrepareConnectorElem1_V_VA(int i, ref double verOffset, MelbeMex.ConnectorHole holeData) {
            // The flag named horizontal is true for type "V" and lengthens the hole slightly
            // below.
            bool horizontal = holeData.Type == "V";
            bool vertical_alpha = holeData.Type == "VA";
            bool _mir = mir;

            if (alignProvider != null) {
                // Create builds the provider with AsIs, and with that option Align returns the
                // flag unchanged.
                _mir = alignProvider.Align(_mir);
            }

            double dia = holeData.Dia;
            double dep = holeData.Dep;
            double depAlpha = 0;
            double offL = holeData.OffL;
            double offW = holeData.OffW;
            // Works on a copy, so the cutPlane field is not moved. The field may hold a 45 degree
            // plane left by an earlier "H" hole on a miter.
            CMat44 cutPlane = this.cutPlane != null ? this.cutPlane.Clone() : null;

            CMat44 ecs = new CMat44();

            #region Cepej kifúrása függőlegessel
            double verticalDepOffset = 0.0001;
            // A "V" hole gets 0.0001 extra depth, and its start moves outward by the same amount:
            // forward when mirrored, backward otherwise.
            if (horizontal) {
                dep += verticalDepOffset;

                if (_mir) {
                    ecs.Move(0, 0, verticalDepOffset);
                }
                else {
                    ecs.Move(0, 0, -verticalDepOffset);
                }
            }
            #endregion
            ecs.Move(0, 0, dep / 2);

            // moving correction
            double moveX = 0;
            if (vertical_alpha) {
                // Partial-joint shift for VA holes, with diff = elemThk_ - jointThk, for example
                // 18 - 16 = 2. It is -2 on the partial side when not mirrored, +2 on the other
                // side when mirrored, and 0 otherwise.
                if (PartialJointCorrections && !miter && jointThk < elemThk_) {
                    double diff = elemThk_ - jointThk;
                    if (onPartialSide && !_mir) {
                        moveX = -diff;
                    }else if (!onPartialSide){
                        if (_mir) {
                            moveX = diff;
                        }
                    }
                }

                // A VA hole always gets its own cut plane at the hole start, shifted by moveX and
                // taken before the hole is tilted by -alpha.
                cutPlane = ecs.Clone();
                cutPlane.Move(0, 0, -dep / 2 + moveX);
                ecs.RotateAxisY(-alpha);
                if (miter) {
                    // On a miter the length offset is stretched by 1/cos(alpha). Example: offL 10
                    // at 45 degrees gives 14.142, and the 4.142 difference is applied along the
                    // unit of X minus Z.
                    double offL_ = offL / Math.Cos(alpha);
                    double dif = offL_ - offL;
                    CVector3D move = (ecs.VectorX - ecs.VectorZ).CreateUnitVector() * dif;
                    ecs.Move(move);
                    // For a non-zero angle the start moves back half a depth and depAlpha doubles
                    // the cylinder length. Clearing _mir afterwards keeps miter VA holes out of
                    // the mirrored placement below.
                    if (!Compare.IsEqual(alpha, 0)) {
                        move = (-ecs.VectorZ).CreateUnitVector() * dep * 0.5;
                        ecs.Move(move);
                        depAlpha = dep;
                    }
                    _mir = false;
                }
                else {
                    if (!Compare.IsEqual(alpha, 0)) {
                        // Non-miter angled holes get the same half-depth shift and doubled length,
                        // with the direction flipped when mirrored.
                        ecs.Move(-ecs.VectorZ * dep * 0.5 * (_mir ? -1 : 1));
                        depAlpha = dep;
                    }
                }
            }
            // Mirrored holes move along their own z to the far face. VA holes use the slanted
            // thickness elemThk / cos(alpha), and the cut plane moves by elemThk.
            if (_mir) {
                double res_;
                if (vertical_alpha) {
                    res_ = elemThk / Math.Cos(alpha);
                    ecs.MoveRel(0, 0, res_ - dep);
                }
                else {
                    ecs.MoveRel(0, 0, elemThk - dep);
                }

                if (cutPlane != null) {
                    cutPlane.Move(0, 0, elemThk);
                }
            }
            ecs.Move(offL, offW, moveX);

            // An offset left by an earlier "H" hole takes priority. Otherwise a non-miter angle
            // adds offL / cos(alpha) - offL, for example 11.547 - 10 = 1.547 at 30 degrees.
            if (verOffset != 0) {
                ecs.Move(verOffset, 0, 0);
            }
            else if (!miter && !Compare.IsEqual(alpha, 0)) {
                double moveX2 = offL / Math.Cos(alpha) - offL;
                ecs.Move(moveX2, 0, 0);
            }

            // The system is stored even when no body is made, and the null body is still added
            // below, so the list indexes stay aligned.
            listObjElem1Ecs.Add(ecs.Clone());
            CMegaObj3D hol = null;
            if ((dep + depAlpha) * dia != 0) {
                hol = Obj3D.CreateCylinder(dep + depAlpha, dia / 2, ecs);
                conn.SetAttributes(hol.attr, GetType(), false, false, null);
                hol.appl.id = 1;
                hol.appl.SetEid(eid, 1);
                hol.appl.L2 = this.idx;

                if (cutPlane != null) {
                    // Only VA holes, or holes whose centre sits closer to the edge than their
                    // radius, are trimmed by the plane.
                    if (vertical_alpha || offL < dia / 2) {
                        bool cutPolarity = true;
                        // The kept side is reversed when the plane normal points along -X or the
                        // hole is a mirrored VA hole.
                        if (Compare.IsEqual(cutPlane.VectorZ.x, -1) || (_mir && vertical_alpha != false)) {
                            cutPolarity = false;
                        }

                        // The trimmed body replaces the cylinder only when the cut returns one.
                        // Otherwise the uncut cylinder is kept.
                        CMegaObj3D cuttedBody = hol.CutBodyPlane(cutPolarity, cutPlane);
                        if (cuttedBody != null) {
                            hol.Dispose();
                            hol = cuttedBody;
                        }
                    }
                }
            }

            listObjElem1.Add(hol);
        }

        /// <summary>
        /// Kihúzott csap kifúrás, lik, stb. elem készítés
        /// </summary>
        /// <param name="holeData">Handtak lik adata</param>
        void PrepareConnectorElem1_H(int i, ref double verOffset, MelbeMex.ConnectorHole holeData, MaterialConnector matConnector) {
            double dia = holeData.Dia;
            double dep = holeData.Dep;
            double depAlpha = 0;    // bányászási mélység hozzáadása, hosszbónusz
            double offL = holeData.OffL;
            double offW = holeData.OffW;
            CMat44 ecs = new CMat44();

            ecs.Move(0, 0, dep / 2);

            // On a miter with several element-1 holes, this writes the cutPlane field, not a
            // local: a plane at the hole start tilted 45 degrees. Later V/VA holes copy it.
            if (miter && matConnector.HolesElement1.Count > 1) {
                cutPlane = ecs.Clone();
                cutPlane.Move(0, 0, -dep / 2);
                cutPlane.RotateAxisRelY(Math.PI / 4);
            }

            ecs.RotateAxisY(Misc.RD90);

            double res = 0;
            // Here offL is the position across the thickness: 0 centres it, mirrored measures from
            // the far face, otherwise offL is used as given.
            if (offL == 0) {
                ecs.Move(0, offW, elemThk / 2);
                res = elemThk / 2;
            }
            else if (mir) {
                ecs.Move(0, offW, elemThk - offL);
                res = elemThk - offL;
            }
            else {
                ecs.Move(0, offW, offL);
                res = offL;
            }

            // The angle shift is stored in verOffset for later V/VA holes. Example: res 8 at 45
            // degrees gives -8.
            double res1_ = -res * Math.Tan(Math.Abs(alpha));
            ecs.Move(res1_, 0, 0);
            verOffset = res1_;

            // bányászási mélység hozzáadása, hosszbónusz
            res1_ = dia / 2 * Math.Tan(Math.Abs(alpha));
            dep += res1_;   // bányászási mélység hozzáadása, hosszbónusz
            ecs.Move(-res1_ + res1_ / 2, 0, 0);

            listObjElem1Ecs.Add(ecs.Clone());
            CMegaObj3D hol = null;
            if ((dep + depAlpha) * dia != 0) {
                hol = Obj3D.CreateCylinder(dep + depAlpha, dia / 2, ecs);
                conn.SetAttributes(hol.attr, GetType(), false, false, null);
                hol.appl.id = 1;
                hol.appl.SetEid(eid, 1);
                hol.appl.L2 = idx;

                if (cutPlane != null) {
                    bool cutPolarity = true;
                    // Exact comparison with -1, unlike the tolerance compare used by the V/VA
                    // builder.
                    if (cutPlane.VectorZ.x == -1) {
                        cutPolarity = false;
                    }

                    CMegaObj3D cuttedBody = hol.CutBodyPlane(cutPolarity, cutPlane);
                    if (cuttedBody != null) {
                        hol.Dispose();
                        hol = cuttedBody;
                    }
                }
            }

            listObjElem1.Add(hol);
        }

        void PrepareConnectorElem2(ref double horOffset, MelbeMex.ConnectorHole holeData, MaterialConnector matConnector) {
            CMat44 cutPlane = null;
            double dia = holeData.Dia;
            double dep = holeData.Dep;    // Csap, vagy kifúrás Mélysége
            double offL = holeData.OffL;
            double offW = holeData.OffW;
            bool horizontal = holeData.Type == "H";

            CMat44 ecs = new CMat44();

            // Depth 0 means a hole through the whole element-2 thickness. A negative depth is
            // measured from the far face: elem2thk 18 and dep -10 give depth 10 centred at 13.
            if (dep == 0) {
                dep = elem2thk;
            }
            if (dep < 0) {
                dep *= -1;
                ecs.Move(0, 0, elem2thk - dep / 2);
            }
            else {
                ecs.Move(0, 0, dep / 2);
            }

            if (miter) {
                // Miter horizontal holes are turned 180 degrees and get a 45 degree cut plane when
                // element 2 has more than one hole. Other miter holes are turned -90 degrees.
                if (horizontal) {
                    if (matConnector.HolesElement2.Count > 1) {
                        cutPlane = ecs.Clone();
                        cutPlane.Move(0, 0, -dep / 2);
                        cutPlane.RotateAxisRelY(Math.PI / 4);
                    }
                    ecs.RotateAxisY(Math.PI);

                }
                else {
                    ecs.RotateAxisY(-Misc.RD90);
                }
            }
            else {
                // When called from PrepareConnector the list contains at least the current hole,
                // so this rotation by -90 degrees minus alpha applies to every non-miter hole.
                if (horizontal || matConnector.HolesElement2.Count >= 1) {
                    ecs.RotateAxisY(-Misc.RD90 - alpha);
                }
            }

            double res;
            // A zero offset centres the hole, but miter horizontal holes are placed along -X
            // instead of z. Mirrored and miter positions subtract or add the horOffset left by an
            // earlier hole.
            if (offL == 0) {
                if (miter && horizontal != false) {
                    ecs.Move(-elemThk / 2, offW, 0);                    // - elemThk / 2
                }
                else {
                    ecs.Move(0, offW, elemThk / 2);
                }
                res = elemThk / 2;
            }
            else if (mir) {
                ecs.Move(0, offW, elemThk - offL - horOffset);
                res = elemThk - offL;
            }
            else {
                if (miter) {
                    ecs.Move(0, offW, -offL + horOffset);
                }
                else {
                    ecs.Move(0, offW, offL);
                }
                res = offL;
            }


            // On a miter, horizontal holes shift along z by res * tan(alpha), gain radius *
            // tan(alpha) depth, and hand res1_ on to the next hole. Non-miter holes shift along -X
            // instead.
            double res1_ = res * Math.Tan(Math.Abs(alpha));
            if (miter) {
                if (horizontal != false) {
                    ecs.Move(0, 0, res1_);

                    double res2_ = dia / 2 * Math.Tan(Math.Abs(alpha));
                    dep += res2_;
                    ecs.Move(0, 0, res2_ / 2);

                    horOffset = res1_;
                }
            }
            else {
                ecs.Move(-res1_, 0, 0);
            }

            listObjElem2Ecs.Add(ecs.Clone());
            CMegaObj3D lik = null;
            // A zero depth or diameter leaves a null entry, keeping both element-2 lists aligned.
            if (dep * dia != 0) {
                lik = Obj3D.CreateCylinder(dep, dia / 2, ecs);
                conn.SetAttributes(lik.attr, GetType(), false, false, null);
                lik.appl.id = 1;
                lik.appl.SetEid(eid, 1);
                lik.appl.L2 = idx;

                if (miter) {
                    if (horizontal != false) {
                        if (cutPlane != null) {
                            bool cutPolarity = true;
                            if (cutPlane.VectorZ.x == -1) {
                                cutPolarity = false;
                            }

                            // The kept side is the opposite of the element-1 rule for the same
                            // plane.
                            CMegaObj3D cuttedBody = lik.CutBodyPlane(!cutPolarity, cutPlane);
                            if (cuttedBody != null) {
                                lik.Dispose();
                                lik = cuttedBody;
                            }
                        }
                    }
                }
            }

            listObjElem2.Add(lik);
        }

        void PrepareLamello(int i, MelbeMex.ConnectorHole holeData, MaterialConnector matConnector) {
            // Lamello slots use the full thickness, which is why PrepareConnector reapplies the
            // reduction afterwards.
            elemThk = elemThk_;
            ConnectorType = ConnectorTypes.Lamello;

            double moveL2 = 0;
            bool throughL2 = false;
            double width = holeData.Dia;
            double length = holeData.Dep;
            double height = 4.44;
            double dep = holeData.Dep;
            double offL = holeData.OffL;
            double offW = holeData.OffW;
            CMat44 ecs = new CMat44();

            MelbeMex.ConnectorHole lam2 = matConnector.GetLam2();
            // With a second lamello entry the lengths add, and the slot shifts by half their
            // difference. Example: 20 and 10 give length 30 and shift 5. A zero first length marks
            // it as going through into element 2.
            if (lam2 != null) {
                throughL2 = length == 0;
                moveL2 = (length - lam2.Dep) / 2;
                length += lam2.Dep;
            }

            // A negative length is measured back from both ends of the edge: edge 500 and length
            // -50 give 400.
            if (length < 0) {
                length = dirEdgeLength + 2 * length;
            }

            if (moveL2 != 0) {
                ecs.Move(0, moveL2 * (negMoveL2 ? -1 : 1), 0);
            }

            // Only a mirrored lamello with a thickness offset starts at elemThk - dep. Otherwise
            // it starts at z 0.
            if (mir && ofTh != 0) {
                ecs.Move(offL, offW, elemThk - dep);
            }
            else {
                ecs.Move(offL, offW, 0);
            }

            if (miter) {
                ecs = new CMat44();
            }

            listObjElem1Ecs.Add(ecs.Clone());

            CMegaObj3D lam = Obj3D.CreateCuboid(width, length, height, ecs);
            // Writes plane types, material key, eid and index onto the slot faces for CNC output
            // before the attributes are set.
            WriteCncDataToObject(lam, eid, idx);
            conn.SetAttributes(lam.attr, GetType(), false, false, null);
            lam.appl.id = 1;
            // Through slots use 1 as the second SetEid argument, others use 3.
            lam.appl.SetEid(eid, throughL2 ? 1u : 3u);
            lam.appl.L2 = idx;
            listObjElem1.Add(lam);
        }

        /// <summary>
        /// Callback for each face of the body. Planar faces whose normal lies exactly on an axis
        /// get a type: "WD" for X, "LW" with the material key for Y, "LD" for Z. Every planar face
        /// with a sub-object gets eid and index, including slanted ones.
        /// </summary>
        CB_Return cbTraverseAdd(CTrvObjSub trv, object para) {
            if (trv.sub != null && trv.type == TraverseTypes.Plane) {
                SubAttrData data = para as SubAttrData;
                CPlane plane = trv.gdata as CPlane;
                if (Math.Abs(plane.normal.x) == 1) {
                    trv.sub.WritePlaneType("WD");
                }
                else if (Math.Abs(plane.normal.y) == 1) {
                    trv.sub.WritePlaneType("LW");
                    trv.sub.WriteMatKey(data.MatKey);
                }
                else if (Math.Abs(plane.normal.z) == 1) {
                    trv.sub.WritePlaneType("LD");
                }
                trv.sub.WriteEid(data.Eid);
                trv.sub.WriteIndex(data.Index);
            }

            return default(CB_Return);
        }

        /// <summary>
        /// Packs the material key, eid and index into the object passed to the traverse callback.
        /// </summary>
        void WriteCncDataToObject(CMegaObj3D obj, uint eid, uint idx) {
            SubAttrData data = new SubAttrData();
            data.MatKey = mat.Key;
            data.Eid = eid;
            data.Index = idx;
            obj.TraverseBody(default(TraverseBodyFlags), cbTraverseAdd, data);
        }

        /// <summary>
        /// Shift along the element that makes up for a joint angle. The distance is half the
        /// thickness, or the offset measured from the matching face. Example: thickness 18, no
        /// offset, 30 degrees gives 9 * 0.577 = 5.196, negated to -5.196 because alpha is positive.
        /// Returns 0 for a zero angle.
        /// </summary>
        double applyAngleCorrection(double alpha, double elemThk, double ofTh, bool mir) {
            if (alpha == 0) {
                return 0;
            }

            double dist = elemThk * 0.5;
            if (ofTh != 0) {
                if (mir) {
                    dist = elemThk - ofTh;
                }
                else {
                    dist = ofTh;
                }
            }

            double corr = dist * Math.Tan(Math.Abs(alpha));
            if (alpha >= 0) {
                corr *= -1;
            }

            return corr;
        }

        enum AlignOptions {
            AsIs,
            Center,
            Min,
        }

        /// <summary>
        /// Decides whether a hole's mirror flag should flip, based on where a reference point lies
        /// relative to the element system.
        /// </summary>
        class AlignProvider {
            CMat44 mainEcs;
            ElementNode primary;
            AlignOptions alignOption;

            public AlignProvider(CMat44 mainEcs, ElementNode primary, AlignOptions alignOption) {
                this.mainEcs = mainEcs;
                this.primary = primary;
                this.alignOption = alignOption;
            }

            public bool Align(bool mir) {
                return Align(mir, mainEcs, primary, alignOption);
            }

            /// <summary>
            /// AsIs keeps the flag. Otherwise the axis index of the largest Z component selects the
            /// system axis, and the % product of that axis with the unit direction to the reference
            /// point flips the flag when positive. Center uses the primary element's root centre,
            /// and Min uses a far point at -1e7 on each axis.
            /// </summary>
            bool Align(bool mir, CMat44 mainEcs, ElementNode primary, AlignOptions alignOption) {
                if (alignOption == AlignOptions.AsIs) {
                    return mir;
                }

                bool moveLaterality = false;

                int mainEcsAxisZ = Utils.getMaxAbsComponentIndex(mainEcs.VectorZ);

                CPoint3D rootCenter = null;

                if (alignOption == AlignOptions.Center) {
                    rootCenter = Utils.getRootCenter(primary);
                }
                else if (alignOption == AlignOptions.Min) {
                    rootCenter = new CPoint3D(-1e7, -1e7, -1e7);
                }

                CVector3D translation = (rootCenter - mainEcs.Origin).CreateUnitVector();


                switch (mainEcsAxisZ) {
                    case 0: { 
                            moveLaterality = (translation % mainEcs.VectorX) > 0;
                            break;
                        }
                    case 1: { 
                            moveLaterality = (translation % mainEcs.VectorY) > 0;
                            break;
                        }
                    case 2: {
                            moveLaterality = (translation % mainEcs.VectorZ) > 0;
                            break;
                        }

                    default:
                        break;
                }

                if (!moveLaterality) {
                    return mir;
                }

                return !mir;
            }
        }

        /// <summary>
        /// Handtak lerakása a határoló felületeket jelölő rétegre prinerext L2 id-val.
        /// Handtak központját jelölő makrót is lerakja név alapján, amennyiben a tulajdonság engedélyezve van
        /// </summary>
        /// <param name="elemEcsMozVez">Másodlagos elem koordináta rendszere, Moz/Vez</param>
        /// <param name="elemEcsLamelo">Lamelló koordináta rendszer adata.</param>
        /// <param name="poz">Pozíció objektum a handtakhoz, ha null akkor a handtak nem lesz tárolva a pozícióhoz
        /// </param>
        public void Create(CMat44 elemEcsMozVez, CMat44 elemEcsLamelo, MTproMacro poz) {
            // Must run before Prepare, because the V/VA builder reads the provider.
            alignProvider = new AlignProvider(elemEcsMozVez, conn.Primary, AlignOptions.AsIs);

            if (!Prepare()) {
                return;
            }

            // Without the registered drilling module no bodies are created, but marker macros are
            // still inserted.
            bool protD = Global.CopyProtection.IsRegistered(MelbeMex.CopyProtectionModules.Drilling);
            // Each created object is chained after lastId, which starts from the last id stored in
            // the position (0 without one) and moves on with every created body, element-2 bodies
            // included.
            uint lastId = poz == null ? 0 : poz.FindLastID(idx == 0);
            // The secondary material, when present, supplies the macro file, layer, group and
            // colour.
            Material m = matVez == null ? mat : matVez;

            // Connector bodies are moved back along their X axis by ofL when it is non-zero.
            bool cor = ConnectorType == ConnectorTypes.Connector && !Compare.IsZero(ofL);
            for (int i = 0; i < listObjElem1.Count; i++) {
                bool isLam = matVez != null && matVez is MaterialConnector && (matVez as MaterialConnector).IsLamello1(i);
                if (protD && listObjElem1[i] != null) {
                    CMegaObj3D obj = listObjElem1[i];
                    if (isLam) {
                        // Lamello entries of the secondary connector go into the lamello system.
                        // All others use the Moz/Vez system, with the origin rounded to 4
                        // decimals.
                        obj.ecs = elemEcsLamelo.Clone();
                    }
                    else {
                        obj.ecs = elemEcsMozVez.Clone();
                    }
                    obj.ecs.Origin = obj.ecs.Origin.Round(4);
                    if (cor) {
                        obj.ecs.Origin += obj.ecs.VectorX * -ofL;
                    }
                    obj.CreateAndDispose(lastId);
                    if (poz != null) {
                        poz.Items.Add(obj);
                    }
                    lastId = obj.id;
                }

                bool protM = (matVez != null && matVez is MaterialConnector && Global.SettingsMTpro.InsertMacLamellos && (matVez as MaterialConnector).IsLamello1(i))
                    || (ConnectorType == ConnectorTypes.Connector && Global.SettingsMTpro.InsertMacConnectors)
                    || (ConnectorType == ConnectorTypes.Dowel && Global.SettingsMTpro.InsertMacDowels);
                // The marker macro is inserted once per connector, from the first element-1 entry,
                // and only if its file exists. Without a position (poz null) it takes no layer or
                // group of its own.
                if (i == 0 && protM) {
                    // makró lerakás
                    string file = Path.Combine(Global.Params.MacPath, m.Macro);
                    if (File.Exists(file)) {
                        CPlaceMac mac = new CPlaceMac();
                        // Orientation comes from the first entry's local system, combined with the
                        // element system except for angled lamellos, and the origin is cleared so
                        // dcs carries only the direction.
                        mac.dcs = listObjElem1Ecs[i];

                        if ((isLam && Compare.IsEqual(alpha, 0)) || !isLam) {
                            mac.dcs *= elemEcsMozVez; // elemek hálózati koordináta rendszerei szerint
                        }
                        mac.dcs.Origin = new CPoint3D();
                        if (isLam) {
                            if (miter) {
                                mac.dcs = elemEcsLamelo.Clone();
                                mac.dcs.Origin = new CPoint3D();
                                mac.dcs.RotateAxisRelZ(Misc.RD90);          // 'Miter Lamelló fordított pozíciója
                            }
                            mac.dpt = elemEcsLamelo.Origin.Clone();
                        }
                        else {
                            // This local also counts a mirrored side as miter for the point choice
                            // below.
                            bool miter = this.miter || this.mir;
                            if (ConnectorType == ConnectorTypes.Connector) {
                                // Main side
                                if (miter) {
                                    // Connector marker: on the far face for miter or mirrored
                                    // placement, otherwise at the element origin flipped 180
                                    // degrees about X.
                                    mac.dpt = elemEcsMozVez.Origin + elemEcsMozVez.VectorZ * elemThk;
                                }
                                else {
                                    mac.dpt = elemEcsMozVez.Origin;
                                    mac.dcs.RotateAxisRelX(Math.PI);
                                }

                                if (!Compare.IsZero(ofL)) {
                                    mac.dpt += mac.dcs.VectorX * -ofL;
                                }
                            }
                            else {
                                // Dowel
                                CVector3D vec = elemEcsMozVez.VectorX * listObjElem1Ecs[i].Origin.x
                                    + elemEcsMozVez.VectorY * listObjElem1Ecs[i].Origin.y
                                    + elemEcsMozVez.VectorZ * (miter ? 1 : -1) * listObjElem1Ecs[i].Origin.z;
                                if (!miter) {
                                    mac.dpt = elemEcsMozVez.Origin + elemEcsMozVez.VectorZ * elemThk + vec;
                                    mac.dcs.RotateAxisRelX(Math.PI);

                                    // In this branch a dowel has its point replaced by the origin
                                    // plus the offset with z unreversed, while the 180 degree flip
                                    // is kept.
                                    if (ConnectorType == ConnectorTypes.Dowel) {
                                        vec = elemEcsMozVez.VectorX * listObjElem1Ecs[i].Origin.x
                                            + elemEcsMozVez.VectorY * listObjElem1Ecs[i].Origin.y
                                            + elemEcsMozVez.VectorZ * (listObjElem1Ecs[i]).Origin.z;
                                        mac.dpt = elemEcsMozVez.Origin + vec;
                                    }
                                }
                                else {
                                    mac.dpt = elemEcsMozVez.Origin + vec;
                                }
                            }
                        }

                        // Relative position and size, exploded on insert, with application ids
                        // owned by the inserted entities.
                        mac.flags = PlaceMacFlags.AllAppIdOwn | PlaceMacFlags.RelPos | PlaceMacFlags.RelSize | PlaceMacFlags.QueryProcrident | PlaceMacFlags.Explode;
                        // tartalomhoz a L2 nem viheto be!!! -> Macro.cpp -> Explodes -> CallMac csak TRUE-val hívja MacroEntity
                        Macro.InsertMacro2021(file, mac, lastId, eid, idx, null, conn, poz?.GetLayer(m), poz?.GetGroup(m), m.Col, 0u, null);
                    }
                }
            }

            // Element-2 bodies always use the Moz/Vez system, with the same rounding, ofL shift
            // and id chaining as element 1.
            if (protD) {
                for (int i = 0; i < listObjElem2.Count; i++) {
                    if (listObjElem2[i] != null) {
                        CMegaObj3D obj = listObjElem2[i];
                        obj.ecs = elemEcsMozVez.Clone();
                        obj.ecs.Origin = obj.ecs.Origin.Round(4);
                        if (cor) {
                            obj.ecs.Origin += obj.ecs.VectorX * -ofL;
                        }
                        obj.CreateAndDispose(lastId);
                        if (poz != null) {
                            poz.Items.Add(obj);
                        }
                        lastId = obj.id;
                    }
                }
            }
        }
    }
}
