/*
 * Places hinge nodes between the door element Vrata and the side element Stranica inside the macro
 * Poz, and records the hinge and mounting-plate materials that were used. Insert runs the steps in
 * order: it resets per-call fields, CalculateOverlapAndAngle sets overlap and kot,
 * CalculateKpnData picks materials, macros and offsets from the hinge material's KpnList,
 * PrepareEcs moves both coordinate frames to the first hinge, and InsertHoles spaces the hinges
 * and creates one MTHinge per position. The steps pass results through private fields rather than
 * return values, so this order is required. Settings live in the Parameters collection built by
 * Init, and several steps write back into it (Vof, Num, OfT, OfB).
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using NetTopologySuite.Geometries;
using VelraLin.LanguageSupport;
using MelbeMex;
using ElvoRix.SelroDor;
using VelraLin;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Hole node of type Hinge; Insert dereferences Vrata, Stranica and Poz, so all three must be
    /// assigned before it is called.
    /// </summary>
    public class MTconnHinge : HoleNode
    {
        /// <summary>
        /// Excluded from XML serialization, like Stranica and Poz, so after deserialization these
        /// stay null until assigned; Clone copies all three onto the new node explicitly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ElementNode Vrata;
        [System.Xml.Serialization.XmlIgnore]
        public ElementNode Stranica;
        [System.Xml.Serialization.XmlIgnore]
        public MTproMacro Poz;

        /// <summary>
        /// matKspKey keeps the material named by Mat and is used for the quantity key-table lookup,
        /// while matKsp may be replaced by the hinge named in a matching KpnList entry.
        /// </summary>
        MaterialHinge matKspKey, matKsp;
        MaterialMountingPlate matPl;

        /// <summary>
        /// Shared working values for the Insert steps: overlap and kot come from
        /// CalculateOverlapAndAngle, the two Kpn offsets from CalculateKpnData; Insert resets the
        /// offsets but not overlap and kot, so a type and Ks combination that matches no branch
        /// keeps the previous call's values.
        /// </summary>
        double overlap = 0, kot = 0, odmikStrKpn = 0, odmikVrKpn = 0;
        /// <summary>
        /// Macro names handed to every MTHinge; InsertHoles may insert or remove "top" before the
        /// ".mac" extension of macroKsp.
        /// </summary>
        string macroKsp, macroPl;
        /// <summary>
        /// Nonzero only when a matching KpnList entry has DepType 2; PrepareEcs uses it as the Z
        /// shift of the door frame.
        /// </summary>
        double odmikVrThk;

        /// <summary>
        /// Read from Parameters on every access, so it works only after Init has added "Mat".
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ParString Mat { get { return Parameters.Get<ParString>("Mat"); } }
        [System.Xml.Serialization.XmlIgnore]
        public ParString MatPl { get { return Parameters.Get<ParString>("MatPl"); } }

        public MTconnHinge()
        {
            Name = LangSupp.MTpro.LoadString("Hinge", "KotnaSpona");
            Init();
        }
        public MTconnHinge(MTconnHinge other) : base(other) { }
        public override DrillTypes Type
        {
            get { return DrillTypes.Hinge; }
        }
        public override NodeObject Clone()
        {
            return new MTconnHinge(this) { Vrata = Vrata, Stranica = Stranica, Poz = Poz };
        }
        void Init()
        {
            // The default hinge material depends on the UI language; any language other than the
            // two tested keeps this first value.
            string mat = "7KSP0_STAND_VB";
            if (MelbeMex.Global.Params.Language == Languages.Deutsch)
                mat = "7BAND0_STAND_SB";
            else if (MelbeMex.Global.Params.Language == Languages.Hrvatski)
                mat = "7PAN0_STAND_VB";
            Parameters.Add(new ParString("Mat", LangSupp.MTpro.LoadString("Mat", "Material"), mat));
            Parameters.Add(new ParString("MatPl", LangSupp.MTpro.LoadString("MatPl", "Material montažne ploščice"), "BL_174H7130E"));
            // AMpl and AQty are flags read through ValueBool; both default to 1, so table plate
            // and table quantity are used unless switched off.
            Parameters.Add(new ParFloat("AMpl", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("AMpl", "Samodejna montažna ploščica"), 1));
            Parameters.Add(new ParFloat("AQty", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("AQty", "Samodejna količina"), 1));
            // Number of hinges, overwritten by InsertHoles from the key table when AQty is on.
            Parameters.Add(new ParFloat("Num", false, LangSupp.MTpro.LoadString("Num2", "Število kot.spon"), 2));

            // OfB and OfT are the distances of the first and last hinge from the door ends; Vof
            // and Sof shift the hinge across the door and along the side.
            Parameters.Add(new ParFloat("Vof", true, LangSupp.MTpro.LoadString("Vof", "Odmik po vratih"), 5));
            Parameters.Add(new ParFloat("Sof", true, LangSupp.MTpro.LoadString("Sof", "Odmik po stranici"), 0));
            Parameters.Add(new ParFloat("OfT", true, LangSupp.MTpro.LoadString("OfT", "Odmik zgoraj"), 100));
            Parameters.Add(new ParFloat("OfB", true, LangSupp.MTpro.LoadString("OfB2", "Odmik spodaj"), 100));

            // Comma-separated "index:value" pairs with a 1-based hinge index, parsed in
            // InsertHoles.
            Parameters.Add(new ParString("HC", LangSupp.MTpro.LoadString("HC", "Popravek lukenj"), ""));
            Parameters.Add(new ParFloat("LimStr", false, LangSupp.MTpro.LoadString("LimStr", "Povezava na str."), 0));
            Parameters.Add(new ParFloat("LimStr2", false, LangSupp.MTpro.LoadString("LimStr2", "Povezava na str.2"), 0));
            // -2 marks "no shelve-holes link" for IsConnectedToShelveHoles; other values are read
            // as an entity id.
            Parameters.Add(new ParFloat("LimHS", true, LangSupp.MTpro.LoadString("LimHS", "eid številko node-a vrstnih lukenj"), -2));
        }

        public override int ImageIndex
        {
            get { return 32; }
        }
        /// <summary>
        /// Sets the fields kot (angle between door and side) and overlap (how far the door covers
        /// the side) from the door type, the Ks values of both elements and the angle between the Y
        /// axes of the two frames; the results select a KpnList entry in CalculateKpnData.
        /// </summary>
        void CalculateOverlapAndAngle(CMat44 ecsVr, CMat44 ecsStr)
        {
            switch (Vrata.Type)
            {
                case ElementTypes.DoorRight:
                    //prekrivanje
                    if (Stranica.Ks.ValueInt == 4 && Vrata.Ks.ValueInt == 3 && Stranica.Type == ElementTypes.DoorRight)
                    {
                        kot = 270;
                        overlap = 0;
                    }
                    else if (Stranica.Ks.ValueInt == 4)
                    {
                        kot = 180;
                        overlap = 0;
                        // Frames at an angle change kot from 180; for example, Y axes 10 degrees
                        // apart give kot = 80.
                        double angle = ecsVr.VectorY.AngleDegTo(ecsStr.VectorY);
                        if (angle != 0)
                        {
                            kot = 90 - angle;
                        }
                    }
                    else
                    {
                        kot = 90;
                        double angle = ecsVr.VectorY.AngleDegTo(ecsStr.VectorY);
                        if (Vrata.IsRot180)
                        {
                            // For a rotated door the overlap is the side thickness minus the
                            // door's transformed X distance from the side.
                            overlap = Stranica.T.Value - (Vrata.TransformedX - Stranica.X.Value);
                        }
                        else
                        {
                            // Example: door X 0 and W 600 with side X 582 give overlap 18.
                            overlap =
                            ((Vrata.X.Value + Vrata.W.Value) - (Stranica.X.Value));
                            if (angle != 90)
                            {
                                // Example: Y axes 100 degrees apart give kot = 10.
                                kot = angle - 90;
                            }
                        }
                    }
                    break;
                case ElementTypes.DoorLeft:
                    //prekrivanje
                    if (Vrata.Ks.ValueInt == 4 && Stranica.Ks.ValueInt == 3 && Stranica.Type == ElementTypes.DoorLeft)
                    {
                        kot = 270;
                        overlap = 0;
                    }
                    else if (Vrata.Ks.ValueInt == 4)
                    {
                        if (Stranica.Ks.ValueInt == 4)
                        {
                            kot = 180;
                            overlap = 0;
                            double angle = ecsVr.VectorY.AngleDegTo(ecsStr.VectorY);
                            if (angle != 0)
                            {
                                kot = 90 - angle;
                            }
                        }
                        else
                        {
                            kot = 90;
                            double angle = ecsVr.VectorY.AngleDegTo(ecsStr.VectorY);
                            if (Vrata.IsRot180)
                            {
                                // Subtracts twice the ZRL parameter of the door's grandparent node
                                // from the X distance between door and side.
                                overlap = Vrata.X.Value - Stranica.X.Value - (double)Vrata.Parent.Parent.Parameters["ZRL"].Value * 2;
                            }
                            else
                            {
                                overlap = ((Stranica.X.Value + Stranica.T.Value) - (Vrata.X.Value));
                                if (angle != 90)
                                {
                                    // Unlike the DoorRight branch, kot here is 90 minus the angle;
                                    // an angle of 100 gives -10.
                                    kot = 90 - angle;
                                }
                            }
                        }
                    }
                    else if (Vrata.Ks.ValueInt == 3 && Stranica.Ks.ValueInt == 4)
                    {
                        kot = 90;
                        overlap = 0;
                    }
                    break;
                case ElementTypes.DoorLift:
                    //prekrivanje
                    if (Vrata.Ks.ValueInt == 1)
                    {
                        // Lift doors with Ks 1 measure overlap along Y against the far face of the
                        // side; other Ks values measure along Z.
                        if (Stranica.Ks.ValueInt == 4 || Stranica.Ks.ValueInt == 2)
                        {
                            kot = 90;
                            overlap = Vrata.Y.Value - (Stranica.Y.Value - Stranica.T.Value);
                        }
                        else if (Stranica.Ks.ValueInt == 1)
                        {
                            kot = 180;
                            overlap = 0;
                        }
                    }
                    else
                    {
                        if (Stranica.Ks.ValueInt == 4)
                        {
                            kot = 180;
                            overlap = 0;
                        }
                        else
                        {
                            kot = 90;
                            overlap = (Vrata.Z.Value + Vrata.L.Value) - Stranica.Z.Value;
                        }
                    }
                    break;
                case ElementTypes.DoorDrop:
                    //prekrivanje
                    if (Stranica.Ks.ValueInt == 4)
                    {
                        kot = 180;
                        overlap = 0;
                    }
                    else
                    {
                        kot = 90;
                        overlap = (Stranica.Z.Value + Stranica.T.Value) - Vrata.Z.Value;
                    }
                    break;
            }
        }
        /// <summary>
        /// Chooses hinge material, macros, plate material and extra offsets; the first KpnList
        /// entry whose overlap and angle ranges contain overlap and kot wins, and without a match
        /// the Mat material and its own macro are used.
        /// </summary>
        void CalculateKpnData(CMat44 ecsVr, CMat44 ecsStr)
        {
            //always transform after deserialization
            Mat.Value = MATERIALSUBST.CheckSubstituteMaterial(Mat.Value);

            matKsp = new MaterialHinge(Mat.Value);
            matKspKey = matKsp;
            foreach (KpnData kpn in matKsp.KpnList)
            {
                double kpMin = kpn.MinOverlap;
                double kpMax = kpn.MaxOverlap;
                // A range with both limits 0 counts as unbounded, so such an entry matches any
                // overlap (or angle).
                if (kpMin == 0 && kpMax == 0)
                {
                    kpMin = -9999;
                    kpMax = 9999;
                }
                double kotMin = kpn.MinAngle;
                double kotMax = kpn.MaxAngle;
                if (kotMin == 0 && kotMax == 0)
                {
                    kotMin = -360;
                    kotMax = 360;
                }
                // The overlap range is half-open and the angle range inclusive: with entries 16-18
                // and 18-20, overlap 18 selects the second.
                if (overlap >= kpMin && overlap < kpMax && kot >= kotMin && kot <= kotMax)
                {
                    matKsp = new MaterialHinge(string.IsNullOrEmpty(kpn.MatHinge) ? Mat.Value : kpn.MatHinge);
                    odmikStrKpn = kpn.OffsetSide;
                    odmikVrKpn = kpn.OffsetDoor;
                    // DepType 0 adds the Y distance between door and side to the side offset,
                    // measured from the side's Y or from Y minus W depending on door rotation.
                    if (kpn.DepType == 0)
                    {
                        if (Vrata.IsRot180)
                            odmikStrKpn += Vrata.Y.Value - Stranica.Y.Value;
                        else
                            odmikStrKpn += Vrata.Y.Value - (Stranica.Y.Value - Stranica.W.Value);
                    }
                    else if (kpn.DepType == 2)
                    {
                        // DepType 2 zeroes the door offset and Vof, and instead moves the door
                        // frame by the door thickness minus OffsetDoor in PrepareEcs.
                        odmikVrKpn = 0;
                        Parameters.Get<ParFloat>("Vof").Value = 0;
                        odmikVrThk = Vrata.T.Value - kpn.OffsetDoor;
                    }
                    // An empty entry macro falls back to the macro of the chosen hinge material.
                    macroKsp = kpn.Macro;
                    if (string.IsNullOrEmpty(macroKsp))
                        macroKsp = matKsp.Macro;
                    if (!string.IsNullOrEmpty(kpn.MatPlate))
                        matPl = new MaterialMountingPlate(kpn.MatPlate);
                    break;
                }
            }
            // Covers the case where no entry matched and macroKsp is still the empty string set by
            // Insert.
            if (string.IsNullOrEmpty(macroKsp))
                macroKsp = matKsp.Macro;
            bool autoPl = Parameters.Get<ParFloat>("AMpl").ValueBool;
            // With AMpl off, a plate from the table is discarded and the MatPl parameter is used
            // instead.
            if (matPl == null || !autoPl)
            {
                matPl = new MaterialMountingPlate(Parameters.Get<ParString>("MatPl").Value);
            }
            macroPl = matPl.Macro;
        }
        /// <summary>
        /// Moves the two frames in place so they sit at the first hinge: the door frame is offset
        /// by OfB along the door, Vof across it and odmikVrThk in depth, and may be rotated; the
        /// side frame is matched along the same height; it relies on kot, odmikVrKpn and odmikVrThk
        /// from the earlier steps.
        /// </summary>
        public void PrepareEcs(ref CMat44 ecsVr, ref CMat44 ecsStr)
        {
            double L, W, T;
            double odmikDown = Parameters.Get<ParFloat>("OfB").Value;
            // A nonzero door offset from the table overwrites the Vof parameter permanently, not
            // just for this call.
            if (odmikVrKpn != 0)
                Parameters.Get<ParFloat>("Vof").Value = odmikVrKpn;
            double odmikIn = Parameters.Get<ParFloat>("Vof").Value;
            double odmikDispStr = 0;
            L = Vrata.L.Value;
            W = Vrata.W.Value;
            T = Vrata.T.Value;

            switch (Vrata.Type)
            {
                case ElementTypes.DoorRight:
                    // Height difference between the two frame origins, added to the side frame so
                    // both start at the same level.
                    double odmikZ = ecsVr.Origin.z - ecsStr.Origin.z;

                    // Door Ks 3 against a DoorRight side with Ks 4: the door frame is flipped
                    // about X with Vof forced to 0 and moved back by W and T.
                    if (Vrata.Ks.ValueInt == 3 && Stranica.Ks.ValueInt == 4 && Stranica.Type == ElementTypes.DoorRight)
                    {
                        //tist lepilec
                        odmikIn = 0;
                        ecsVr.RotateAxisRelX(Math.PI);
                        ecsVr.MoveRel(odmikDown + odmikZ, -W + odmikIn, -T);
                    }
                    else
                    {
                        ecsVr.MoveRel(odmikDown, odmikIn, odmikVrThk);
                    }
                    // A negative kot shifts the side frame by the side thickness times tan(-kot);
                    // for T 18 and kot -10 that is about 3.17.
                    if (kot < 0)
                        odmikDispStr = Stranica.T.Value * Math.Tan(MtConvert.DegToRad(-kot));
                    if (Stranica.Ks.Value == 4)
                        ecsStr.MoveRel(odmikDown + odmikZ, Stranica.W.Value, 0);
                    else if (Vrata.IsRot180 && Stranica.Ks.ValueInt == 3)
                    {
                        ecsStr.MoveRel(odmikDown + odmikZ, Stranica.W.Value, 0);
                    }
                    else
                        ecsStr.MoveRel(odmikDown + odmikZ, odmikDispStr, 0);
                    break;
                case ElementTypes.DoorLeft:
                    odmikZ = ecsVr.Origin.z - ecsStr.Origin.z;
                    // Every DoorLeft branch rotates the door frame by pi about Z, which reverses
                    // its X axis; InsertHoles therefore moves it by negative steps.
                    if (Vrata.Ks.ValueInt == 4 && Stranica.Ks.ValueInt == 3 && Stranica.Type == ElementTypes.DoorLeft)
                    {
                        //tist lepilec
                        odmikIn = 0;
                        ecsVr.RotateAxisRelZ(Math.PI);
                        ecsVr.MoveRel(-odmikDown, -W + odmikIn, 0);
                        ecsStr.RotateAxisRelY(Math.PI);
                        ecsStr.RotateAxisRelZ(Math.PI);
                        ecsStr.MoveRel(odmikDown + odmikZ, -Stranica.W.Value + odmikDispStr, -T);
                    }
                    else if (Vrata.Ks.ValueInt == 4)
                    {
                        ecsVr.RotateAxisRelZ(Math.PI);
                        ecsVr.MoveRel(-odmikDown, -W + odmikIn, odmikVrThk);
                        if (kot < 0)
                            odmikDispStr = Stranica.T.Value * Math.Tan(MtConvert.DegToRad(-kot));
                        if (Vrata.IsRot180 && Stranica.Ks.ValueInt == 3)
                        {
                            ecsStr.MoveRel(odmikDown + odmikZ, Stranica.W.Value, 0);
                        }
                        else
                            ecsStr.MoveRel(odmikDown + odmikZ, odmikDispStr, 0);
                    }
                    else if (Vrata.Ks.ValueInt == 3)
                    {
                        ecsVr.RotateAxisRelX(Math.PI);
                        ecsVr.RotateAxisRelZ(Math.PI);
                        ecsVr.MoveRel(-odmikDown, odmikIn, -T);
                        ecsStr.MoveRel(odmikDown + odmikZ, odmikDispStr, 0);
                    }
                    break;
                case ElementTypes.DoorLift:
                    if (Vrata.Ks.ValueInt == 1)
                    {
                        // X distance of the door from the side, added so the side frame starts
                        // level with the door.
                        double ppp1 = Vrata.TransformedX - Stranica.X.Value;
                        ecsVr.MoveRel(odmikDown, W - odmikIn, 0);
                        ecsVr.RotateAxisRelZ(Math.PI);
                        if (Stranica.Ks.Value == 2)
                        {
                            ecsStr.MoveRel(odmikDown + ppp1, Stranica.W.Value, Stranica.T.Value);
                            ecsStr.RotateAxisRelX(Math.PI);
                        }
                        else if (Stranica.Ks.Value == 4)
                        {
                            ecsStr.MoveRel(Stranica.L.Value, Stranica.W.Value - (odmikDown + ppp1), Stranica.T.Value);
                            ecsStr.RotateAxisRelY(Math.PI);
                        }
                        else if (Stranica.Ks.Value == 1)
                        {
                            ecsStr.MoveRel(odmikDown + ppp1, 0, 0);
                        }
                    }
                    else
                    {
                        double ppp1 = Vrata.TransformedX - Stranica.X.Value;
                        // Lift doors with other Ks values start at the far corner (L, W) and are
                        // turned 90 degrees about Z.
                        ecsVr.MoveRel(L - odmikIn, W - odmikDown, odmikVrThk);
                        ecsVr.RotateAxisRelZ(MtConvert.DegToRad(90));
                        if (Stranica.Ks.Value == 4)
                        {
                            ecsStr.MoveRel(0, Stranica.W.Value - (odmikDown + ppp1), 0);
                        }
                        else if (Vrata.IsRot180)
                        {
                            ecsStr.MoveRel(odmikDown + ppp1, Stranica.W.Value, 0);
                        }
                        else
                            ecsStr.MoveRel(odmikDown + ppp1, 0, 0);
                    }
                    break;
                case ElementTypes.DoorDrop:
                    // Same X distance as for lift doors, used to align the side frame.
                    double spp1 = Vrata.TransformedX - Stranica.X.Value;
                    ecsVr.MoveRel(odmikIn, W - odmikDown, odmikVrThk);
                    ecsVr.RotateAxisRelZ(MtConvert.DegToRad(-90));
                    if (Vrata.IsRot180)
                    {
                        ecsStr.MoveRel(odmikDown + spp1, Stranica.W.Value, 0);
                    }
                    else
                        ecsStr.MoveRel(odmikDown + spp1, 0, 0);
                    break;
            }
        }
        /// <summary>
        /// Grows OfT and OfB equally so the span between them becomes a multiple of 32; for length
        /// 720 with both offsets 100 the span 520 leaves 8, so each offset becomes 104 and the span
        /// 512; the macro's parameters are then solved again.
        /// </summary>
        public void UpdateOffsetForConnect(MTproMacro Poz = null)
        {
            //cez talne odmike posodobimo tudi zgornje
            double odT = Parameters.Get<ParFloat>("OfT").Value;
            double odB = Parameters.Get<ParFloat>("OfB").Value;
            // Without Vrata the parent node supplies the length.
            double bLen = (Vrata == null ? Parent as ElementNode : Vrata).L.Value - odB - odT;
            double bLenCut = bLen - (Math.Floor(bLen / 32) * 32);
            bLenCut *= 0.5;
            Parameters.Get<ParFloat>("OfT").Value = odT + bLenCut;
            Parameters.Get<ParFloat>("OfB").Value = odB + bLenCut;

            // The argument Poz takes precedence over the field of the same name.
            ParametersSolver.SolveNodeObject((Poz != null ? Poz : this.Poz).NodeData);
        }
        public bool IsConnectedToShelveHoles()
        {
            return (Parameters["LimHS"].ValueInt != -2);
        }
        /// <summary>
        /// Returns the shelve-holes node referenced by LimHS, or null when unlinked, when the id is
        /// negative, or when no entity or node of that type is found.
        /// </summary>
        public MTShelveHoles GetShelveHoles(MTproMacro mac)
        {
            if (!IsConnectedToShelveHoles())
                return null;
            int eid = Parameters["LimHS"].ValueInt;
            if (eid < 0)
                return null;
            // The field Poz is preferred; mac is used only when the field is null.
            var cmesh = (Poz != null ? Poz : mac).GetMegacadObject((uint)eid);
            if (cmesh == null)
                return null;
            var sholes = (Poz != null ? Poz : mac).GetNode(cmesh);
            return sholes as MTShelveHoles;
        }
        /// <summary>
        /// Runs the full hinge placement for one door and side and, when writeEinfo is set and
        /// holes were made, records the materials in the door's entity info; any exception ends in
        /// a message box showing FullPath.
        /// </summary>
        public void Insert(bool writeEinfo)
        {
            try
            {
                // Inactive nodes and doors without a drawing entity place nothing.
                if (!Act.ValueBool) return;
                CMegaEntity nodeEnt = Poz.GetMegacadObject(Vrata.Eid);
                if (nodeEnt == null)
                    return;
                if (IsConnectedToShelveHoles())
                {
                    // A shelve-hole link first realigns OfT and OfB to the 32 grid.
                    UpdateOffsetForConnect();
                }
                // Clones keep the entities' own frames unchanged while PrepareEcs and InsertHoles
                // move them.
                CMat44 ecsVr = nodeEnt.ecs.Clone();
                CMat44 ecsStr = Poz.GetEcs(Stranica).Clone();
                // Resets per-call results so a previous Insert cannot leak its offsets, macros or
                // plate into this one.
                odmikStrKpn = 0;
                odmikVrKpn = 0;
                macroKsp = "";
                macroPl = "";
                matPl = null;
                odmikVrThk = 0;

                //1. Izračunamo prekrivanje vrat na zgornji in spodnji strani in kot med stranico in vrati
                CalculateOverlapAndAngle(ecsVr, ecsStr);

                //3. Preberemo iz materialne tabele podatke o kot. spon
                CalculateKpnData(ecsVr, ecsStr);

                //5. Prirahmetamo pravilno ecs enim in drugim pri vratih in na stranico
                PrepareEcs(ref ecsVr, ref ecsStr);

                //8. Insertamo huke v vrata in stranico
                int cnt = InsertHoles(ecsVr, ecsStr);

                if (cnt > 0)
                {
                    //10. Zapisemo podatke o materialu v vrata
                    if (writeEinfo)
                    {
                        EInfo ei = new EInfo(nodeEnt.attr.iID);
                        int qty1 = 0;
                        // Hinges may be split between the main material and a sibling; with no
                        // QtyRule and 5 hinges the sibling gets 2 and the main material 3; the
                        // plate count is always the full hinge count.
                        if (!String.IsNullOrEmpty(matKsp.SiblingMat))
                        {
                            if (String.IsNullOrEmpty(matKsp.QtyRule))
                                qty1 = (int)Math.Floor((double)cnt / 2);
                            else
                                qty1 = GetSiblingQty(cnt);
                        }

                        ei.ExtraMat.AddAuto1Material(matKsp.Key, cnt - qty1);
                        if (qty1 > 0)
                            ei.ExtraMat.AddAuto1Material(matKsp.SiblingMat, qty1);
                        ei.ExtraMat.AddAuto1Material(matPl.Key, cnt);
                        ei.ExChangeInfo();
                    }
                }
            }
            catch { System.Windows.Forms.MessageBox.Show("Error InsertHinge: " + FullPath); }
        }
        /// <summary>
        /// Looks up qty in QtyRule, a comma-separated list of "count-siblingCount" pairs; with
        /// "2-1,4-2" and qty 4 it returns 2; a missing count or a malformed rule returns 0.
        /// </summary>
        private int GetSiblingQty(int qty)
        {
            try
            {
                string[] s = matKsp.QtyRule.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                Dictionary<int, int> dict = s.Select(part => part.Split('-')).ToDictionary(split => MtConvert.StrToInt(split[0]), split => MtConvert.StrToInt(split[1]));
                return dict[qty];
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Computes hinge positions along the door, applies HC corrections and removals, warns
        /// about beams, then creates one MTHinge per position by moving both frames step by step;
        /// returns the number of hinges created.
        /// </summary>
        int InsertHoles(CMat44 ecsVr, CMat44 ecsStr)
        {
            //1. Najti moramo material v tabeli materialov
            int qtyValue = Parameters.Get<ParFloat>("Num").ValueInt;
            double offsetDown = Parameters.Get<ParFloat>("OfB").Value;
            double offsetUp = Parameters.Get<ParFloat>("OfT").Value;
            double kqty;
            // A positive table quantity replaces Num when AQty is on, and is written back into the
            // parameter.
            matKspKey.GetMaterialFromKeyTable(Vrata.L.Value, Vrata.W.Value, out kqty);
            if (kqty > 0 && Parameters.Get<ParFloat>("AQty").ValueBool)
            {
                qtyValue = (int)kqty;
                Parameters.Get<ParFloat>("Num").Value = qtyValue;
            }

            //2. Izracunamo razdalje med huki in posebej nastavimo padem na zgornji in spodnji odmik in poravnavanje
            double spacing = 0;
            switch (Vrata.Type)
            {
                case ElementTypes.DoorLeft: case ElementTypes.DoorRight:
                    // Example: length 2000 with offsets 100 and 3 hinges gives spacing 900.
                    spacing = (Vrata.L.Value - offsetDown - offsetUp) / (qtyValue - 1);
                    break;
                case ElementTypes.DoorDrop: case ElementTypes.DoorLift:
                    if (Vrata.Ks.ValueInt == 1)
                        spacing = (Vrata.L.Value - offsetDown - offsetUp) / (qtyValue - 1);
                    else
                        spacing = (Vrata.W.Value - offsetDown - offsetUp) / (qtyValue - 1);
                    break;
            }
            //4. Izracunamo odmike od zgornjega in spodnjega roba colha
            List<double> values = new List<double>(qtyValue);
            double temp = 0;

            for (int i = 0; i < qtyValue; i++)
            {
                if (i == 0)
                    temp += offsetDown;
                else
                    temp += spacing;
                values.Add(temp);
            }
            // Each "i:v" adds v to hinge i; v 0 marks the hinge for removal; unparsable or
            // out-of-range entries are skipped by the empty catch. "2:20" turns 1000 into 1020.
            string[] odmik = Parameters.Get<ParString>("HC").Value.Split(new char[] { ',' });
            for (int i = 0; i < odmik.Length; i++)
            {
                try
                {
                    string[] vr = odmik[i].Split(new char[] { ':' });
                    int indeks = MtConvert.StrToInt(vr[0]);
                    double vrednost = MtConvert.StrToFloat(vr[1]);
                    if (vrednost != 0)
                        values[indeks - 1] += vrednost;
                    else
                        values[indeks - 1] = -999.9;
                }
                catch { }
            }
            //odstranimo še odmike z vrednostjo -999.9 za nastavitev manjše količine lukenj
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] == -999.9)
                {
                    values.RemoveAt(i);
                    i--;
                }
            }

            // Must run while values still hold absolute positions, before the loop below turns
            // them into steps.
            CheckCollision(values);

            temp = 0;
            // Converts to increments because each frame move is relative: 100, 1020, 1900 become
            // 100, 920, 880.
            for (int i = 0; i < values.Count; i++)
            {
                values[i] -= temp;  //spodnji odmik od roba colha!!!
                temp += values[i];
            }
            // ----------
            uint assEid = SetEid(Poz.NodeData as ComplexNode);
            // Sof is added to the table side offset for every hinge.
            odmikStrKpn += Parameters.Get<ParFloat>("Sof").Value;

            // Snaps inner steps to the 32 grid, rounding down in the first half and one grid step
            // up in the second half, and adds the difference to the last step so the total stays
            // the same; steps 100, 600, 600, 600 become 100, 576, 608, 616.
            if (IsConnectedToShelveHoles())
            {
                //pri podvojnih vratih posebej poravnas na sredino
                double rest = 0;
                for (int i = 1; i < values.Count - 1; i++)
                {
                    double newv = Math.Floor(values[i] / 32) * 32 + (i < (values.Count / 2) ? 0 : 32);
                    rest += values[i] - newv;
                    values[i] = newv;
                }
                if (values.Count > 2)
                {
                    //accumulate remainder to last on the list
                    values[values.Count - 1] += rest;
                }
            }
            for (int i = 0; i < values.Count; i++)
            {
                //2015-01-14 Hinge je nov node! ... za razliko od ostalih huk...
                var slot = new MTHinge(Poz, matKsp, matPl);
                if (i == 0)
                {
                    // PrepareEcs already moved by OfB, so only a changed first position (after HC
                    // edits or removal) needs the difference; only DoorRight and DoorLeft apply
                    // it.
                    if (offsetDown != values[0])
                    {
                        switch (Vrata.Type)
                        {
                            case ElementTypes.DoorRight:
                                ecsVr.MoveRel(values[0] - offsetDown, 0, 0);
                                ecsStr.MoveRel(values[0] - offsetDown, 0, 0);
                                break;
                            case ElementTypes.DoorLeft:
                                ecsVr.MoveRel(-values[0] + offsetDown, 0, 0);
                                ecsStr.MoveRel(values[0] - offsetDown, 0, 0);
                                break;
                        }
                    }
                    // For DoorRight with both offsets at or below 0 the first hinge uses a "top"
                    // macro variant; "hinge.mac" becomes "hingetop.mac".
                    if (Vrata.Type == ElementTypes.DoorRight && offsetDown <= 0 && offsetUp <= 0 && macroKsp.ToUpper().EndsWith(".MAC"))
                        macroKsp = macroKsp.Insert(macroKsp.Length - 4, "top");

                    slot.Prepare(ecsVr, ecsStr, Vrata, Stranica, odmikStrKpn, odmikVrKpn, (uint)i, assEid, macroKsp, macroPl, this);
                    slot.Create(Poz.BasicInfo.DrawHoles);
                }
                else
                {
                    // Later hinges move both frames by their step; door directions follow the
                    // rotations made in PrepareEcs, and some side frames step along Y.
                    switch (Vrata.Type)
                    {
                        case ElementTypes.DoorRight:
                            spacing = (Vrata.L.Value - offsetDown - offsetUp) / (qtyValue - 1);
                            ecsVr.MoveRel(values[i], 0, 0);
                            ecsStr.MoveRel(values[i], 0, 0);
                            break;
                        case ElementTypes.DoorLeft:
                            spacing = (Vrata.L.Value - offsetDown - offsetUp) / (qtyValue - 1);
                            ecsVr.MoveRel(-values[i], 0, 0);
                            ecsStr.MoveRel(values[i], 0, 0);
                            break;
                        case ElementTypes.DoorLift:
                            if (Vrata.Ks.ValueInt == 1)
                            {
                                spacing = (Vrata.L.Value - offsetDown - offsetUp) / (qtyValue - 1);
                                ecsVr.MoveRel(-values[i], 0, 0);
                                if (Stranica.Ks.ValueInt == 2 || Stranica.Ks.ValueInt == 1)
                                    ecsStr.MoveRel(values[i], 0, 0);
                                else ecsStr.MoveRel(0, -values[i], 0);
                            }
                            else
                            {
                                spacing = (Vrata.W.Value - offsetDown - offsetUp) / (qtyValue - 1);
                                ecsVr.MoveRel(-values[i], 0, 0);
                                if (Stranica.Ks.Value == 4)
                                    ecsStr.MoveRel(0, -values[i], 0);
                                else ecsStr.MoveRel(values[i], 0, 0);
                            }
                            break;
                        case ElementTypes.DoorDrop:
                            spacing = (Vrata.W.Value - offsetDown - offsetUp) / (qtyValue - 1);
                            ecsVr.MoveRel(values[i], 0, 0);
                            ecsStr.MoveRel(values[i], 0, 0);
                            break;
                    }

                    // DoorLeft uses the "top" variant for all hinges after the first, while
                    // DoorRight drops it again after the first.
                    if (Vrata.Type == ElementTypes.DoorLeft && offsetDown <= 0 && offsetUp <= 0 && macroKsp.ToUpper().EndsWith(".MAC") && !macroKsp.ToUpper().EndsWith("TOP.MAC"))
                        macroKsp = macroKsp.Insert(macroKsp.Length - 4, "top");
                    else if (Vrata.Type == ElementTypes.DoorRight && offsetDown <= 0 && offsetUp <= 0 && macroKsp.ToUpper().EndsWith(".MAC"))
                        macroKsp = macroKsp.Replace("top", "");

                    slot.Prepare(ecsVr, ecsStr, Vrata, Stranica, odmikStrKpn, odmikVrKpn, (uint)i, assEid, macroKsp, macroPl, this);
                    slot.Create(Poz.BasicInfo.DrawHoles);
                }
            }
            // Counts hinges after HC removals, which may be fewer than Num.
            return values.Count;
        }
        /// <summary>
        /// Shows a warning for every hinge whose height window meets a Top, Bottom, MiddleBottom or
        /// Bar element near the door; positions are not changed; side-hinged doors only, and
        /// skipped when both offsets are at or below 0.
        /// </summary>
        void CheckCollision(List<double> values)
        {
            if (Parameters.Get<ParFloat>("OfT").Value <= 0 && Parameters.Get<ParFloat>("OfB").Value <= 0)
                return;

            if (Vrata.Type == ElementTypes.DoorLift || Vrata.Type == ElementTypes.DoorDrop)
                return;

            var beams = Vrata.Root.GetElements(ElementTypes.Top, ElementTypes.Bottom,
                ElementTypes.MiddleBottom, ElementTypes.Bar);
            if (beams.Count > 0)
            {
                foreach (var hBeam in beams)
                {
                    double halfz = hBeam.Z.Value;
                    double halfz2 = hBeam.Z.Value + hBeam.T.Value;
                    double halfY = hBeam.Y.Value - hBeam.W.Value;
                    // For Ks 2 beams W gives the height and T the depth, the reverse of other
                    // beams.
                    if (hBeam.Ks.Value == 2)
                    {
                        halfz2 = halfz + hBeam.W.Value;
                        halfY = hBeam.Y.Value - hBeam.T.Value;
                    }
                    Envelope hEnv = new Envelope(hBeam.X.Value, hBeam.X.Value + hBeam.L.Value, halfz, halfz2);

                    //direktno prekrivanje v y smeri
                    if (Math.Abs(Vrata.Y.Value - halfY) > 70)
                        continue;
                    for (int i = 0; i < values.Count; i++)
                    {
                        // Each hinge is checked as a 50-high window centred on its height (door Z
                        // plus position) and 50 wide next to the side, on the opposite side of it
                        // for DoorRight.
                        double uv1 = values[i] - 25 + Vrata.Z.Value;
                        double uv2 = values[i] + 25 + Vrata.Z.Value;
                        Envelope oEnv = new Envelope(Stranica.X.Value + Stranica.T.Value, Stranica.X.Value + Stranica.T.Value + 50, uv1, uv2);
                        if (Vrata.Type == ElementTypes.DoorRight)
                            oEnv = new Envelope(Stranica.X.Value, Stranica.X.Value - 50, uv1, uv2);
                        var inters = hEnv.Intersection(oEnv);
                        // Only overlaps of at least 500 square units raise the warning, so brief
                        // edge contact is ignored.
                        if (inters.Area < 500)
                            continue;
                        System.Windows.Forms.MessageBox.Show(LangSupp.MTpro.LoadString("Msg.HingePosConflict", "Kotna spona je na istem mestu kot pregrada!"));
                    }
                }
            }
        }
    }
}
