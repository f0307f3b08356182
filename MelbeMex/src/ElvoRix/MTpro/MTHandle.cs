/*
 * Models a handle as a hole node. It reads a handle material, works out one macro placement for
 * each requested side of the element, and draws the handle's row of drill holes at each placement.
 * Insert drives the flow: SetHoleData copies diameter, raster, depth, macro name and flags from
 * the material into fields. PreparePmacs then turns the Sides list and the offset parameters into
 * PmacsAndDirs entries, each a placement plus the direction the hole row runs. Each entry then
 * gets an optional macro and its cylinders from InsertHoles. PreparePmacs and InsertHoles read the
 * fields SetHoleData fills, and InsertHoles reads elEcs as set by PreparePmacs.
 */
using AlsaZo;
using MelbeMex;
using MTpro;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Rocaj (recaj)
    /// </summary>
    public class MTHandle : HoleNode
    {
        /// <summary>
        /// Element the handle sits on; PreparePmacs reads its L, W and T, its Eid and its multiply
        /// parent from it.
        /// </summary>
        [XmlIgnore]
        public ElementNode Elem;
        /// <summary>
        /// Owning macro; it supplies the element's coordinate system, the layer, group and
        /// insertion id, and the draw-holes switch.
        /// </summary>
        [XmlIgnore]
        public MTproMacro Poz;
        /// <summary>
        /// Element coordinate system stored by PreparePmacs and reused by InsertHoles as the frame
        /// for stepping from one hole to the next.
        /// </summary>
        private CMat44 elEcs;

        /// <summary>
        /// Hole diameter from the material; when it is zero, InsertHoles draws nothing.
        /// </summary>
        private double dia;
        /// <summary>
        /// Hole depth fixed by the material; when non-zero it overrides the Dep parameter and makes
        /// holes position from the front face.
        /// </summary>
        private double depMat;
        /// <summary>
        /// Spacing between neighbouring holes; together with the material's hole count it gives the
        /// length of the row.
        /// </summary>
        private double raster;
        /// <summary>
        /// Macro file name from the material; an empty name is passed on to InsertMacro2021 as a
        /// null path.
        /// </summary>
        private string mac;
        /// <summary>
        /// When true, vertical placements get a quarter turn about Y and their start is shifted so
        /// the row runs the other way along x.
        /// </summary>
        private bool rotate;
        /// <summary>
        /// When true, placements are moved back by the element thickness, and bottom horizontal
        /// placements get a half turn about Y.
        /// </summary>
        private bool macBehindDoor;

        /// <summary>
        /// Material loaded by SetHoleData; PreparePmacs reads HolesQty from it, so it has to be
        /// loaded before PreparePmacs runs.
        /// </summary>
        private MaterialHandle matData;

        /// <summary>
        /// One entry per placed handle: the macro placement and the unit direction in which the
        /// further holes follow the first. It is rebuilt by each PreparePmacs call, and the copy
        /// constructor starts it empty.
        /// </summary>
        [XmlIgnore]
        public List<Tuple<CPlaceMac, CVector3D>> PmacsAndDirs;


        [XmlIgnore]
        public ParString Mat { get { return Parameters.Get<ParString>("Mat"); } }
        private string mat { get { return Parameters.Get<ParString>("Mat").Value; } }
        /// <summary>
        /// Offset across the width, used as the y distance from the edge in every left or right
        /// placement.
        /// </summary>
        private double odmS { get { return Parameters.Get<ParFloat>("OfW").Value; } }
        /// <summary>
        /// Offset along the length, measured from L in top placements and from 0 in bottom
        /// placements.
        /// </summary>
        private double odmV { get { return Parameters.Get<ParFloat>("OfH").Value; } }
        /// <summary>
        /// Depth parameter; it is used only when the material gives no depth, and zero here means
        /// the full element thickness.
        /// </summary>
        private double dep { get { return Parameters.Get<ParFloat>("Dep").Value; } }
        /// <summary>
        /// When set, holes are positioned from the front face even if the material gives no depth.
        /// </summary>
        private bool fromFront { get { return Parameters.Get<ParFloat>("FrF").ValueBool; } }

        /// <summary>
        /// When set, vertical top and bottom placements are shifted by half the row length, so the
        /// offset measures to the middle of the handle.
        /// </summary>
        private bool toMid { get { return Parameters.Get<ParFloat>("OMH").ValueBool; } }
        /// <summary>
        /// When set, the element origin's z is subtracted from the length position of bottom
        /// vertical placements; for example, odmV 40 and origin z 100 give −60.
        /// </summary>
        private bool fromBot { get { return Parameters.Get<ParFloat>("OfDP").ValueBool; } }

        /// <summary>
        /// s[verSides] splited with #
        /// </summary>
        [XmlIgnore]
        public string Sides { get { return Parameters.Get<ParString>("Sides").Value; } set { Parameters["Sides"].Value = value; } }

        /// <summary>
        /// Creates a handle with a localized name, an empty placement list and the default
        /// parameters from Init.
        /// </summary>
        public MTHandle()
        {
            Name = LangSupp.MTpro.LoadString("Rocaj", "Rocaj");
            PmacsAndDirs = new List<Tuple<CPlaceMac, CVector3D>>();
            Init();
        }

        /// <summary>
        /// Copy constructor: it starts with an empty PmacsAndDirs, so placements have to be rebuilt
        /// by PreparePmacs; Clone sets Elem and Poz afterwards.
        /// </summary>
        public MTHandle(MTHandle other)
            : base(other)
        {
            PmacsAndDirs = new List<Tuple<CPlaceMac, CVector3D>>();
        }

        public override DrillTypes Type
        {
            get { return DrillTypes.Handle; }
        }

        /// <summary>
        /// The copy constructor leaves Elem and Poz unset, so Clone fills them from this handle to
        /// let the copy insert onto the same element and macro.
        /// </summary>
        public override NodeObject Clone()
        {
            return new MTHandle(this) { Elem = this.Elem, Poz = this.Poz };
        }

        /// <summary>
        /// Registers the handle's parameters. The default material name depends on the program
        /// language, and Sides defaults to the single VerLeftTop value.
        /// </summary>
        private void Init()
        {
            string zbs = "7ROC128";
            if (MelbeMex.Global.Params.Language == Languages.Deutsch)
            {
                zbs = "7GRIFF128";
            }
            else if (MelbeMex.Global.Params.Language == Languages.Hrvatski)
            {
                zbs = "7RUC128";
            }
            Parameters.Add(new ParString("Mat", LangSupp.MTpro.LoadString("Mat", "Material"), zbs));

            Parameters.Add(new ParFloat("OfW", true, LangSupp.MTpro.LoadString("OfW", "Odmik po širini"), 40));
            Parameters.Add(new ParFloat("OfH", true, LangSupp.MTpro.LoadString("OfH", "Odmik po višini"), 40));
            // These yes/no flags are stored as ParFloat with a yes/no caption and are read through
            // ValueBool.
            Parameters.Add(new ParFloat("OMH", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("OMH", "Odmik do sredine ročaja"), 0));
            Parameters.Add(new ParFloat("OfDP", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("OfDP", "Odmik od tal prostora"), 0));
            Parameters.Add(new ParFloat("Dep", true, LangSupp.MTpro.LoadString("Dep", "Globina luknje"), 0));
            Parameters.Add(new ParFloat("FrF", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("FrF", "Od spredaj"), 0));
            // Sides holds integer MThandleSides values as text, with several values separated by
            // '#'.
            Parameters.Add(new ParString("Sides", LangSupp.MTpro.LoadString("Sides", "Položaj"), ((int)MThandleSides.VerLeftTop).ToString()));
        }

        /// <returns>false -> recaj nema podataka o luknjama, ne moze se napraviti, materijal ne postoji</returns>
        private bool SetHoleData()
        {


            // A null result or one that is not a handle material shows a message and stops. A
            // material without HoleData1 entries stops silently. The fields are copied only after
            // both checks pass, so on failure they keep their earlier values.
            matData = MelbeMex.Material.Create(mat, null, null) as MaterialHandle;
            if (matData == null)
            {
                MessageBox.Show(LangSupp.MTpro.LoadString("Mat") + " " + mat + " " + LangSupp.MTpro.LoadString("Msg.NotExist"));
                return false;
            }
            if (matData.HoleData1.Count == 0)
            {
                return false;
            }

            dia = matData.Dia;
            raster = matData.Raster;
            depMat = matData.Dep;
            mac = matData.Macro;
            rotate = matData.Rotate;
            macBehindDoor = matData.MacBehindDoor;

            return true;
        }

        /// <summary>
        /// Swaps left and right in a single Sides value while keeping its Hor/Ver and
        /// Bottom/Middle/Top parts; HorRightTop becomes HorLeftTop and back. A '#' list is left as
        /// it is, and so are middle-column sides such as VerMiddleBottom, since no branch matches
        /// them.
        /// </summary>
        public void SetMirrorSide()
        {
            if (Sides.IndexOf("#") > -1)
            {
                //za sad nema zrcaljenja za vise ručki
                return;
            }

            MThandleSides handleSide = (MThandleSides)Convert.ToInt32(Sides);

            if (handleSide == MThandleSides.HorRightBottom)
            {
                Sides = ((int)MThandleSides.HorLeftBottom).ToString();
            }
            else if (handleSide == MThandleSides.HorRightMiddle)
            {
                Sides = ((int)MThandleSides.HorLeftMiddle).ToString();
            }
            else if (handleSide == MThandleSides.HorRightTop)
            {
                Sides = ((int)MThandleSides.HorLeftTop).ToString();
            }
            else if (handleSide == MThandleSides.VerRightBottom)
            {
                Sides = ((int)MThandleSides.VerLeftBottom).ToString();
            }
            else if (handleSide == MThandleSides.VerRightMiddle)
            {
                Sides = ((int)MThandleSides.VerLeftMiddle).ToString();
            }
            else if (handleSide == MThandleSides.VerRightTop)
            {
                Sides = ((int)MThandleSides.VerLeftTop).ToString();
            }
            else if (handleSide == MThandleSides.HorLeftBottom)
            {
                Sides = ((int)MThandleSides.HorRightBottom).ToString();
            }
            else if (handleSide == MThandleSides.HorLeftMiddle)
            {
                Sides = ((int)MThandleSides.HorRightMiddle).ToString();
            }
            else if (handleSide == MThandleSides.HorLeftTop)
            {
                Sides = ((int)MThandleSides.HorRightTop).ToString();
            }
            else if (handleSide == MThandleSides.VerLeftBottom)
            {
                Sides = ((int)MThandleSides.VerRightBottom).ToString();
            }
            else if (handleSide == MThandleSides.VerLeftMiddle)
            {
                Sides = ((int)MThandleSides.VerRightMiddle).ToString();
            }
            else if (handleSide == MThandleSides.VerLeftTop)
            {
                Sides = ((int)MThandleSides.VerRightTop).ToString();
            }
        }

        /// <summary>
        /// Priprema CPlacemac koji su smješteni na hrptu pa se trebaju bridom pomaknuti na stranu, pogledano u smjeru pravokutnika.
        /// </summary>
        public void PreparePmacs()
        {
            // An empty material name returns before the list is cleared, so PmacsAndDirs keeps
            // whatever it held.
            if (string.IsNullOrEmpty(this.mat))
            {
                return;
            }

            // Cleared so that repeated calls do not add placements twice.
            PmacsAndDirs.Clear();

            // Each side starts from a clone of this system, and InsertHoles reuses it through the
            // field.
            elEcs = Poz.GetMegacadObject(Elem.Eid, null).ecs;

            MThandleSides handleSide;

            double L = Elem.L.Value;
            double W = Elem.W.Value;
            double T = Elem.T.Value;

            CPlaceMac pmac;
            CMat44 mat;
            CVector3D dir;

            // Row length from first to last hole: raster 32 with HolesQty 5 gives 128, and a
            // single hole gives 0.
            double dist = raster * (matData.HolesQty - 1);
            double dst = 0;
            // With toMid, dst is half the row (64 in that example). It only shifts vertical top
            // and bottom starts; middle and horizontal cases ignore it.
            if (toMid)
            {
                dst = dist / 2;
            }

            double or = 0;
            if (fromBot)
            {
                or = elEcs.Origin.z;
            }

            CMat44 rcs = new CMat44();
            // Each '#'-separated entry yields one placement plus any multiply copies.
            string[] otvori = Sides.Split(new char[] { '#' });
            for (int i = 0; i < otvori.Length; i++)
            {
                pmac = new CPlaceMac();
                // Entries that do not parse get 999; any value matching no case reaches default
                // and is skipped.
                handleSide = (MThandleSides)MtConvert.StrToIntDef(otvori[i], 999);
                // A fresh clone and rotation matrix per entry keep one side's moves and turns out
                // of the next.
                rcs = elEcs.Clone();
                mat = new CMat44(); //matrica za rotaciju catcheva
                dir = new CVector3D();
                switch (handleSide)
                {
                    // Vertical cases start on the top face (z = T) at the side offset in y. With L
                    // 720, odmV 40, dist 128 and dst 0, a non-rotated VerLeftTop starts at x 680
                    // and runs in −x to 552. A rotated one starts at 552 and runs in +x to 680,
                    // covering the same span.
                    case MThandleSides.VerLeftTop:
                        if (rotate)
                        {
                            rcs.MoveRel(L - odmV - dist + dst, W - odmS, T);

                            mat.RotateAxisY(-Math.PI * 0.5);

                            dir.x = 1;
                            dir.y = 0;
                            dir.z = 0;
                        }
                        else
                        {
                            rcs.MoveRel(L - odmV - dst, W - odmS, T);

                            dir.x = -1;
                            dir.y = 0;
                            dir.z = 0;
                        }

                        break;

                    // Horizontal cases run the row in −y. Left sides start at W − odmS, right
                    // sides at odmS + dist and middle ones at W/2 + dist/2. So a right row ends at
                    // odmS and a middle row is centred on W/2.
                    case MThandleSides.HorLeftTop:
                        rcs.MoveRel(L - odmV, W - odmS, T);

                        dir.x = 0;
                        dir.y = -1;
                        dir.z = 0;

                        break;

                    // A rotated middle placement starts half a row before L/2, so the row running
                    // in +x is centred on the length.
                    case MThandleSides.VerLeftMiddle:
                        if (rotate)
                        {
                            rcs.MoveRel(L / 2 - dist / 2, W - odmS, T);

                            mat.RotateAxisY(-Math.PI * 0.5);

                            dir.x = 1;
                            dir.y = 0;
                            dir.z = 0;
                        }
                        else
                        {
                            rcs.MoveRel(L / 2, W - odmS, T);

                            dir.x = -1;
                            dir.y = 0;
                            dir.z = 0;
                        }

                        break;

                    case MThandleSides.HorLeftMiddle:
                        rcs.MoveRel(L / 2, W - odmS, T);

                        dir.x = 0;
                        dir.y = -1;
                        dir.z = 0;

                        break;

                    // Bottom placements measure odmV from x 0 and subtract or when fromBot is set.
                    case MThandleSides.VerLeftBottom:
                        if (rotate)
                        {
                            rcs.MoveRel(odmV - dst - or, W - odmS, T);

                            mat.RotateAxisY(-Math.PI * 0.5);

                            dir.x = 1;
                            dir.y = 0;
                            dir.z = 0;
                        }
                        else
                        {
                            rcs.MoveRel(odmV + dst - or, W - odmS, T);

                            dir.x = -1;
                            dir.y = 0;
                            dir.z = 0;
                        }
                        break;

                    case MThandleSides.HorLeftBottom:
                        rcs.MoveRel(odmV, W - odmS, T);

                        dir.x = 0;
                        dir.y = -1;
                        dir.z = 0;

                        // Only the bottom horizontal placements get this half turn about Y when
                        // the macro sits behind the door.
                        if (macBehindDoor)
                        {
                            mat.RotateAxisY(Math.PI);
                        }

                        break;

                    case MThandleSides.VerMiddleBottom:
                        if (rotate)
                        {
                            rcs.MoveRel(odmV - dst - or, W / 2, T);

                            mat.RotateAxisY(-Math.PI * 0.5);

                            dir.x = 1;
                            dir.y = 0;
                            dir.z = 0;
                        }
                        else
                        {
                            rcs.MoveRel(odmV + dst - or, W / 2, T);

                            dir.x = -1;
                            dir.y = 0;
                            dir.z = 0;
                        }

                        break;

                    case MThandleSides.HorMiddleBottom:
                        rcs.MoveRel(odmV, W / 2 + dist / 2, T);

                        dir.x = 0;
                        dir.y = -1;
                        dir.z = 0;

                        if (macBehindDoor)
                        {
                            mat.RotateAxisY(Math.PI);
                        }

                        break;

                    // Right vertical placements turn +90° about Y when rotated, unlike −90° on the
                    // left, and keep the −x direction in both branches.
                    case MThandleSides.VerRightBottom:
                        if (rotate)
                        {
                            rcs.MoveRel(odmV + dist - dst - or, odmS, T);

                            mat.RotateAxisY(Math.PI * 0.5);
                        }
                        else
                        {
                            rcs.MoveRel(odmV + dst - or, odmS, T);
                        }

                        dir.x = -1;
                        dir.y = 0;
                        dir.z = 0;

                        break;

                    case MThandleSides.HorRightBottom:
                        rcs.MoveRel(odmV, odmS + dist, T);

                        dir.x = 0;
                        dir.y = -1;
                        dir.z = 0;

                        if (macBehindDoor)
                        {
                            mat.RotateAxisY(Math.PI);
                        }

                        break;

                    case MThandleSides.VerRightMiddle:
                        if (rotate)
                        {
                            rcs.MoveRel(L / 2 + dist / 2, odmS, T);

                            mat.RotateAxisY(Math.PI * 0.5);

                            dir.x = -1;
                            dir.y = 0;
                            dir.z = 0;
                        }
                        else
                        {
                            rcs.MoveRel(L / 2, odmS, T);

                            dir.x = -1;
                            dir.y = 0;
                            dir.z = 0;
                        }

                        break;

                    case MThandleSides.HorRightMiddle:
                        rcs.MoveRel(L / 2, odmS + dist, T);

                        dir.x = 0;
                        dir.y = -1;
                        dir.z = 0;

                        break;

                    case MThandleSides.VerRightTop:
                        if (rotate)
                        {
                            rcs.MoveRel(L - odmV + dst, odmS, T);

                            mat.RotateAxisY(Math.PI * 0.5);
                        }
                        else
                        {
                            rcs.MoveRel(L - odmV - dst, odmS, T);
                        }

                        dir.x = -1;
                        dir.y = 0;
                        dir.z = 0;

                        break;

                    case MThandleSides.HorRightTop:
                        rcs.MoveRel(L - odmV, odmS + dist, T);

                        dir.x = 0;
                        dir.y = -1;
                        dir.z = 0;

                        break;

                    case MThandleSides.VerMiddleTop:
                        if (rotate)
                        {
                            rcs.MoveRel(L - odmV - dist + dst, W / 2, T);

                            mat.RotateAxisY(-Math.PI * 0.5);

                            dir.x = 1;
                            dir.y = 0;
                            dir.z = 0;
                        }
                        else
                        {
                            rcs.MoveRel(L - odmV - dst, W / 2, T);

                            dir.x = -1;
                            dir.y = 0;
                            dir.z = 0;
                        }

                        break;

                    case MThandleSides.HorMiddleTop:
                        rcs.MoveRel(L - odmV, W / 2 + dist / 2, T);

                        dir.x = 0;
                        dir.y = -1;
                        dir.z = 0;

                        break;

                    case MThandleSides.VerMiddleMiddle:
                        if (rotate)
                        {
                            rcs.MoveRel(L / 2 - dist / 2, W / 2, T);

                            mat.RotateAxisY(-Math.PI * 0.5);

                            dir.x = 1;
                            dir.y = 0;
                            dir.z = 0;
                        }
                        else
                        {
                            rcs.MoveRel(L / 2, W / 2, T);

                            dir.x = -1;
                            dir.y = 0;
                            dir.z = 0;
                        }

                        break;

                    case MThandleSides.HorMiddleMiddle:
                        rcs.MoveRel(L / 2, W / 2 + dist / 2, T);

                        dir.x = 0;
                        dir.y = -1;
                        dir.z = 0;

                        break;

                    // An unmatched side adds no placement and no copies.
                    default:
                        continue;
                }


                // Moves the placement back through the element thickness onto the opposite face.
                if (macBehindDoor)
                {
                    rcs.MoveRel(0, 0, -T);
                }

                pmac.dpt = rcs.Origin;

                // Turns the macro about Z by the XY angle of the element's Z axis plus 90°, on top
                // of any Y turn chosen above.
                mat.RotateAxisZ(rcs.VectorZ.AngleOfVector_XY() + Math.PI * 0.5);
                pmac.dcs = mat;
                // The same flags are used for every macro placement in this file.
                pmac.flags = PlaceMacFlags.PMF_TAKE_DPT3D | PlaceMacFlags.PMF_NO_SAVECOUNT | PlaceMacFlags.PMF_TAKE_DCS;

                // For a multiplied element, Zn − 1 copies are added, each raised by Zof per step;
                // Zn 3 and Zof 400 add placements at +400 and +800 in z with the same direction.
                MultiplyComplexNode parent = Elem.GetMultyParent();
                PmacsAndDirs.Add(new Tuple<CPlaceMac, CVector3D>(pmac, dir));

                if (parent != null)
                {
                    for (int j = 1; j < parent.Zn.ValueInt; j++)
                    {
                        CPlaceMac clon = pmac.Clone();

                        clon.dpt.z = clon.dpt.z + parent.Zof.Value * j;
                        PmacsAndDirs.Add(new Tuple<CPlaceMac, CVector3D>(clon, dir));
                    }
                }
            }
        }

        /// <param name="writeEinfo">da li da se zapise eInfo u megacadovu macru</param>
        public void Insert(bool writeEinfo)
        {
            // Any exception during the insert is caught here and reported with the node's path,
            // and the method returns.
            try
            {
                // An inactive handle inserts nothing.
                if (!Act.ValueBool)
                {
                    return;
                }

                // Loads the fields that PreparePmacs and InsertHoles read; on failure nothing is
                // placed.
                if (!SetHoleData())
                {
                    return;
                }

                PreparePmacs();

                string macPath = mac == "" ? null : Path.Combine(MelbeMex.Global.Params.MacPath, mac);

                // The same eid is attached to every macro and cylinder of this handle.
                uint eid = SetEid(Poz.NodeData as ComplexNode);

                foreach (Tuple<CPlaceMac, CVector3D> data in PmacsAndDirs)
                {
                    // Macro insertion depends on a global setting, and the holes are still drawn
                    // when it is off.
                    if (MelbeMex.Global.SettingsMTpro.InsertMacHandles)
                    {
                        Macro.InsertMacro2021(macPath, data.Item1, Macro3D.FindLastId(Poz.id), eid, 0, null, this, Poz.GetLayer(matData), Poz.GetGroup(matData), matData.Col);
                    }

                    InsertHoles(data, eid);
                }

                // The count includes copies made for multiplied elements, so the material is
                // booked once per placed handle.
                int rokaji = PmacsAndDirs.Count;
                if (rokaji > 0)
                {
                    //Dodavanje einfo u element
                    if (writeEinfo)
                    {
                        EInfo eInfo = new EInfo(Elem.iID);
                        eInfo.ExtraMat.AddAuto1Material(mat, rokaji);
                        eInfo.ExChangeInfo();
                    }
                }
            }
            catch
            {
                MessageBox.Show("Error InsertHandle: " + FullPath);
            }
        }

        /// <summary>
        /// Draws HolesQty cylinders for one placement: the first at the placement point, and each
        /// next one raster further along the entry's direction. It returns early without the
        /// drilling module, when the macro has hole drawing off, or when diameter or depth is zero.
        /// </summary>
        public void InsertHoles(Tuple<CPlaceMac, CVector3D> data, uint eid)
        {
            if (!MelbeMex.Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling, 0))
            {
                return;
            }

            if (!Poz.BasicInfo.DrawHoles)
            {
                return;
            }

            double T = Elem.T.Value;

            // Depth comes first from the material, then from the Dep parameter, then from the
            // element thickness; with both zero and T 18, the hole is 18 deep.
            double depth = 0;
            if (depMat != 0)
            {
                depth = depMat;
            }
            else
            {
                if (dep == 0)
                {
                    depth = T;
                }
                else
                {
                    depth = dep;
                }
            }
            if (dia * depth == 0)
            {
                return;
            }
            // The hole frame is the placement orientation tipped −90° about its own X and moved to
            // the placement point.
            CMat44 ucs = data.Item1.dcs;
            ucs.RotateAxisRelX(-Math.PI * 0.5);
            ucs.Origin = data.Item1.dpt;
            // This shift comes on top of the one already applied in PreparePmacs.
            if (macBehindDoor)
            {
                ucs.MoveRel(0, 0, -T);
            }
            // The half-depth move sets the cylinder's position: with T 18 and depth 12, the centre
            // sits at 6 for a front hole and at 12 for a hole from the back.
            if (depMat != 0 | fromFront)
            {
                //rupa se buši sa ulazne strane (spereda)
                ucs.MoveRel(0, 0, depth / 2);
            }
            else
            {
                //rupa se buši sa izlazne strane (sa zadnje)
                ucs.MoveRel(0, 0, T - depth / 2);
            }


            // Saves the current refinement, draws with 6 segments, and restores the saved
            // refinement at the end.
            CRefSets tmpRefs = Megacad.Call.GetRefinement();
            CRefSets newRefs = Megacad.Call.GetRefinement();
            newRefs.reg.nsegmt = 6;
            Megacad.Call.SetRefinement(newRefs);

            CMegaObj3D cld = Obj3D.CreateCylinder(depth, dia / 2, ucs);
            SetAttributes(cld.attr, GetType());
            cld.appl.id = 1;
            CApplicationDataExtension.SetEid(cld.appl, eid, 1);
            cld.CreateAndDispose(Macro3D.FindLastId(Poz.id));

            // Each step copies elEcs, sets its origin to the last hole and moves raster along the
            // direction, so steps follow the element's axes; with HolesQty 1 only the first hole
            // is drawn.
            for (int i = 1; i < matData.HolesQty; i++)
            {
                CMat44 drU = elEcs.Clone();
                drU.Origin = ucs.Origin.Clone();
                drU.MoveRelDir(raster, data.Item2);
                ucs.Origin = drU.Origin;
                CMegaObj3D cl = Obj3D.CreateCylinder(depth, dia / 2, ucs);
                SetAttributes(cl.attr, GetType());
                cl.appl.id = 1;
                CApplicationDataExtension.SetEid(cl.appl, eid, 1);

                cl.CreateAndDispose(Macro3D.FindLastId(Poz.id));
            }

            Megacad.Call.SetRefinement(tmpRefs);
        }

        /// <summary>
        /// Fixed tree image index for handle nodes.
        /// </summary>
        public override int ImageIndex
        {
            get { return 30; }
        }
    }
}
