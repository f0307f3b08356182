/*
 * Places the drill holes and optional macros for one hinge: the cup holes of a hinge material in
 * the door element, and the holes of a mounting plate material in the side element. Prepare
 * computes a frame for each hole from each element's coordinate system and builds the cylinders
 * into cylVrata and cylStr. If the global setting allows, Prepare also inserts the cup and plate
 * macros at once. Create later builds the stored cylinders into the drawing and does nothing until
 * Prepare has filled the arrays. The angles chosen per door type only affect the two macros.
 */
using MelbeMex;
using MTpro;
using AlsaZo;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Kontejner za tvornički katalog čaura
    /// </summary>
    public class MTHinge
    {
        /// <summary>
        /// Owning macro; it gives the insertion id, layer, group and the base rotation Phi.
        /// </summary>
        private MTproMacro poz;
        /// <summary>
        /// Cylinders indexed like matKsp.Holes; a slot stays null when its depth or diameter is
        /// zero.
        /// </summary>
        private CMegaObj3D[] cylVrata;
        /// <summary>
        /// Cylinders indexed like matPl.Holes, with the same null rule.
        /// </summary>
        private CMegaObj3D[] cylStr;

        private MaterialHinge matKsp;
        private MaterialMountingPlate matPl;

        /// <summary>
        /// Keeps the owning macro and the two materials; nothing is computed until Prepare runs.
        /// </summary>
        public MTHinge(MTproMacro mac, MaterialHinge matKsp, MaterialMountingPlate matPl)
        {
            poz = mac;
            this.matKsp = matKsp;
            this.matPl = matPl;
        }

        
        /// <summary>
        /// Priprema rupe za crtanje
        /// </summary>
        public void Prepare(CMat44 ecsVr, CMat44 ecsStr, ElementNode vrata, ElementNode stranica, double odmikStrKpn, double odmikVrKpn, uint idx, uint eid, string macV, string macS, MTconnHinge conn)
        {
            // Both arrays are sized from the materials, so Create's loops over the same counts
            // stay in range.
            cylVrata = new CMegaObj3D[matKsp.Holes.Count];

            cylStr = new CMegaObj3D[matPl.Holes.Count];

            CPoint3D pozVrKSP = new CPoint3D();
            CPoint3D pozStrKSP = new CPoint3D();

            // Rotation angles for the two macros; each stays zero unless the door type and Ks
            // values below set it.
            double ksp_phi = 0;
            double ksp_tetaPlus = 0;
            double ksp_theta = 0;
            double ksp_phiFlip = 0;
            double ksp_tetaMinus = 0;

            bool insert = MelbeMex.Global.SettingsMTpro.InsertMacHinges;

            // Postavljanje rupa za čauru u element Vrata (Door)
            // Postavljanje rupa za CPKSP u elementu Stranica
            // Definiranja pozicija
            switch (vrata.Type)
            {
                // Left doors: a side with Ks 4 turns both macros a quarter turn, and Ks 3 on a
                // side that is itself a left door turns the plate half a turn.
                case ElementTypes.DoorLeft:
                    {
                        ksp_tetaPlus = 0;
                        if (stranica.Ks.Value == 4)
                        {
                            ksp_phi = Math.PI * 0.5;
                            ksp_phiFlip = Math.PI * 0.5;
                        }
                        else if (stranica.Ks.ValueInt == 3 && stranica.Type == ElementTypes.DoorLeft)
                        {
                            ksp_phi = Math.PI;
                        }
                    }
                    break;
                case ElementTypes.DoorRight:
                    {
                        ksp_tetaPlus = Math.PI;
                        if (stranica.Ks.Value == 4)
                        {
                            ksp_phi = -Math.PI * 0.5;
                            ksp_phiFlip = Math.PI * 0.5;
                        }
                    }
                    break;

                case ElementTypes.DoorDrop:
                    {
                        ksp_tetaPlus = -Math.PI * 0.5;
                    }
                    break;

                // Lift doors: door Ks 1 sets tetaMinus to −90°, plus phiFlip 90° when the side's
                // Ks is 1 or theta −90° otherwise. Other lift doors set theta and phiFlip to 90°
                // when the side has Ks 4.
                case ElementTypes.DoorLift:
                    ksp_tetaPlus = Math.PI * 0.5;

                    if (vrata.Ks.ValueInt == 1)
                    {
                        if (stranica.Ks.ValueInt == 1)
                        {
                            ksp_phiFlip = 0.5 * Math.PI;
                            ksp_tetaMinus = -Math.PI * 0.5;
                        }
                        else
                        {
                            ksp_tetaMinus = -Math.PI * 0.5;
                            ksp_theta = -Math.PI * 0.5;
                        }
                    }
                    else if (stranica.Ks.Value == 4)
                    {
                        ksp_theta = Math.PI * 0.5;
                        ksp_phiFlip = Math.PI * 0.5;
                    }
                    break;
            }

            // One frame per hole, each a separate clone of the element system, so moves do not add
            // up across holes.
            CMat44[] vvec = new CMat44[matKsp.Holes.Count];
            for (int i = 0; i < matKsp.Holes.Count; i++)
            {
                vvec[i] = ecsVr.Clone();
            }
            CMat44[] kvec = new CMat44[matPl.Holes.Count];
            for (int i = 0; i < matPl.Holes.Count; i++)
            {
                kvec[i] = ecsStr.Clone();
            }


            for (int i = 0; i < matKsp.Holes.Count; i++)
            {
                double offW = matKsp.Holes[i].OffW;
                double offH = matKsp.Holes[i].OffH;

                // Door hole offsets go OffH along x and OffW along y.
                vvec[i].MoveRel(offH, offW, 0);

                if (i == 0)
                {
                    //točka ćaure na vratima
                    pozVrKSP = vvec[i].Origin.Clone();
                }

                // After the cup point is taken, the frame moves half the hole depth into z; Dep 13
                // gives 6.5.
                vvec[i].MoveRel(0, 0, matKsp.Holes[i].Dep / 2d);
            }

            // Declared outside the loop, so a depth set for one plate hole carries over to the
            // next one.
            double depth = 0;
            for (int i = 0; i < matPl.Holes.Count; i++)
            {
                double sgn = 1.0;
                double mpr = 0; // for set depth MP on stranica.T (important for dvokomorni temelj).

                // For a rotated door, the Ks 4, Ks 13 or other branch each set ksp_phi to π,
                // overriding the value from the switch. Otherwise, Ks 4 flips y only for right
                // doors, and right or drop doors get the far-face depth.
                if (vrata.IsRot180) //kod KS4 se okrenuo element 
                    if (stranica.Ks.Value == 4)
                {
                    //normalan kod
                    sgn = -1.0;
                    ksp_phi = Math.PI;
                }
                else if (stranica.Ks.Value == 13) //Za KCS13 
                {
                    if (vrata.Type == ElementTypes.DoorRight)
                    {
                        // mpr and depth push the hole to the side's far face: T 18 and Dep 12 give
                        // mpr 6, so the centre lands at z 12 and the hole spans 6 to 18.
                        mpr = stranica.T.Value - matPl.Holes[i].Dep;
                        depth = stranica.T.Value;
                    }
                    ksp_phi = Math.PI;
                }
                else
                {
                    if (vrata.Type == ElementTypes.DoorLeft || vrata.Type == ElementTypes.DoorDrop)
                    {
                        mpr = stranica.T.Value - matPl.Holes[i].Dep;
                        depth = stranica.T.Value;
                    }
                    //normalan kod
                    sgn = -1.0;
                    ksp_phi = Math.PI;
                }
                else if (stranica.Ks.Value == 4)
                {
                    if (vrata.Type == ElementTypes.DoorRight)
                    {
                        sgn = -1.0;
                    }
                }
                else if (vrata.Type == ElementTypes.DoorRight || vrata.Type == ElementTypes.DoorDrop)
                {
                    mpr = stranica.T.Value - matPl.Holes[i].Dep;
                    depth = stranica.T.Value;
                }

                double offW2 = matPl.Holes[i].OffW;
                double offH2 = matPl.Holes[i].OffH;
                // With Ks 4 on a lift door the axes swap: OffW plus odmikStrKpn goes along x and
                // OffH along y, without sgn.
                if (stranica.Ks.Value == 4 && vrata.Type == ElementTypes.DoorLift)
                {
                    kvec[i].MoveRel(offW2 + odmikStrKpn, 0, depth);
                    if (i == 0)
                    {
                        //točka ćaure na stranici
                        pozStrKSP = kvec[i].Origin.Clone();
                    }
                    kvec[i].MoveRel(0, offH2, -depth + matPl.Holes[i].Dep / 2d + mpr);
                }
                else
                {
                    // Otherwise, OffW plus odmikStrKpn goes along y, mirrored by sgn, and OffH
                    // goes along x; the plate point is taken at z = depth before the final z move.
                    kvec[i].MoveRel(0, (offW2 + odmikStrKpn) * sgn, depth);
                    if (i == 0)
                    {
                        //točka ćaure na stranici
                        pozStrKSP = kvec[i].Origin.Clone();
                    }
                    kvec[i].MoveRel(offH2, 0, -depth + matPl.Holes[i].Dep / 2d + mpr);
                }
            }

            // r1 keeps the current refinement, which is restored after all cylinders and macros; 6
            // segments are used meanwhile.
            CRefSets r1 = Megacad.Call.GetRefinement();
            CRefSets r2 = Megacad.Call.GetRefinement();
            r2.reg.nsegmt = 6;
            Megacad.Call.SetRefinement(r2);


            // ručna ćaura

            for (int i = 0; i < matKsp.Holes.Count; i++)
            {
                // Zero depth or diameter leaves the slot null, so Create skips it.
                if ((matKsp.Holes[i].Dep * matKsp.Holes[i].Dia) > 0)
                {
                    cylVrata[i] = Obj3D.CreateCylinder(matKsp.Holes[i].Dep, matKsp.Holes[i].Dia / 2, vvec[i]);
                    conn.SetAttributes(cylVrata[i].attr, GetType());
                    cylVrata[i].appl.id = 1;
                    CApplicationDataExtension.SetEid(cylVrata[i].appl, eid, 1, vrata.Eid);
                    cylVrata[i].appl.L2 = idx;
                }

                // The cup macro is inserted once, at the first hole, whether or not that hole got
                // a cylinder.
                if (i == 0)
                {
                    if (insert == true)
                    {
                        string macPath = macV == "" ? null : Path.Combine(MelbeMex.Global.Params.MacPath, macV);

                        CPlaceMac spm = new CPlaceMac();
                        spm.dpt = pozVrKSP;
                        spm.dcs = new CMat44();
                        //Rotacija da se uvid gleda z os ili smjer budućeg koljena
                        CVector3D vecVr = -ecsVr.VectorZ.Clone();
                        CVector3D vecStr = ecsStr.VectorZ.Clone();

                        // bis is the angle from the door's −Z to the side's Z about their cross
                        // product. linij is π/2 − bis, so a bis of π/2 gives 0, and a rotated door
                        // adds π.
                        double bis = vecVr.AngleTo(vecStr, (vecVr * vecStr).CreateUnitVector());
                        double linij = (-bis) + (Math.PI * 0.5);

                        if (vrata.IsRot180)
                            linij += Math.PI;

                        // Turns about Z by Phi plus linij and phiFlip, then relatively about Y by
                        // tetaPlus and about Z by tetaMinus.
                        spm.dcs.RotateAxisZ(poz.Phi + linij + ksp_phiFlip);

                        spm.dcs.RotateAxisRelY(ksp_tetaPlus);
                        spm.dcs.RotateAxisRelZ(ksp_tetaMinus);

                        spm.flags = PlaceMacFlags.PMF_TAKE_DPT3D | PlaceMacFlags.PMF_NO_SAVECOUNT | PlaceMacFlags.PMF_TAKE_DCS;

                        Macro.InsertMacro2021(macPath, spm, Macro3D.FindLastId(poz.id), eid, idx, null, conn, poz.GetLayer(matKsp), poz.GetGroup(matKsp), matKsp.Col, vrata.Eid);
                    }
                }
            }

            for (int i = 0; i < matPl.Holes.Count; i++)
            {
                if ((matPl.Holes[i].Dep * matPl.Holes[i].Dia) > 0)
                {
                    cylStr[i] = Obj3D.CreateCylinder(matPl.Holes[i].Dep, matPl.Holes[i].Dia / 2, kvec[i]);
                    conn.SetAttributes(cylStr[i].attr, GetType());
                    cylStr[i].appl.id = 1;
                    CApplicationDataExtension.SetEid(cylStr[i].appl, eid, 1, stranica.Eid);
                    cylStr[i].appl.L2 = idx;
                }

                // The plate macro goes at the first plate hole, turned by Phi and ksp_phi about Z,
                // ksp_theta about X, and ksp_tetaPlus relatively about Y.
                if (i == 0)
                {
                    if (insert == true)
                    {
                        string macPath = macS == "" ? null : Path.Combine(MelbeMex.Global.Params.MacPath, macS);

                        CPlaceMac kpm = new CPlaceMac();
                        kpm.dpt = pozStrKSP;
                        kpm.dcs = new CMat44();
                        kpm.dcs.RotateAxisZ(poz.Phi);
                        kpm.dcs.RotateAxisZ(ksp_phi);
                        kpm.dcs.RotateAxisX(ksp_theta);
                        kpm.dcs.RotateAxisRelY(ksp_tetaPlus);
                        kpm.flags = PlaceMacFlags.PMF_TAKE_DPT3D | PlaceMacFlags.PMF_NO_SAVECOUNT | PlaceMacFlags.PMF_TAKE_DCS;

                        Macro.InsertMacro2021(macPath, kpm, Macro3D.FindLastId(poz.id), eid, idx, null, conn, poz.GetLayer(matPl), poz.GetGroup(matPl), matPl.Col, stranica.Eid);
                    }
                }
            }

            Megacad.Call.SetRefinement(r1);
        }

        /// <summary>
        /// Crtanje rupa
        /// </summary>
        public void Create(bool drawHoles)
        {
            // Creates the prepared cylinders only when the drilling module is registered and
            // drawHoles is set; before Prepare, both arrays are null and nothing is drawn.
            if (!MelbeMex.Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling, 0))
            {
                return;
            }

            if (!drawHoles)
            {
                return;
            }

            if (cylVrata != null)
            {
                for (int i = 0; i < matKsp.Holes.Count; i++)
                {
                    if (cylVrata[i] != null)
                    {
                        cylVrata[i].CreateAndDispose(Macro3D.FindLastId(poz.id));
                    }
                }
            }

            if (cylStr != null)
            {
                for (int i = 0; i < matPl.Holes.Count; i++)
                {
                    if (cylStr[i] != null)
                    {
                        cylStr[i].CreateAndDispose(Macro3D.FindLastId(poz.id));
                    }
                }
            }
        }
    }
}
