/*
 * Turns one workpiece's 3D body into CNC machining data. ExtractData3D measures the bounding box,
 * then walks the body through trav_callback, which shifts all geometry so the body's minimum
 * corner becomes the origin and builds Plane and Cone faces; each line or arc edge is attached to
 * the face added just before it. ProcessGeometry, GetHoleData, GetCutData and GetUtorBrazda3x4x
 * then read those faces and fill the public feature lists. If the planes yield a form body, the
 * face lists are cleared, the form is walked a second time, and GetFormAndCuttings adds formatting
 * and cutting contours. The Clone* methods return element-wise copies of the lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using AlsaZo;

namespace Cnc3D
{
    /// <summary>
    /// Data class represent cutting elements
    /// </summary>
    public class CncObject
    {
        /// <summary>
        /// Faces found while walking the body; every entry is also appended to traverseList in the
        /// same order.
        /// </summary>
        List<Cone> cones;
        List<Plane> planes;
        /// <summary>
        /// The face added most recently; line and arc edges reported after it are attached to this
        /// face.
        /// </summary>
        TraverseObj currTravObj;

        /// <summary>
        /// The three sizes are set by ExtractData3D from the bounding box, rounded to 4 decimals.
        /// They are passed as the workpiece size to every face and feature built afterwards.
        /// </summary>
        public double LenElem { get; set; }  // size x
        public double WidElem { get; set; }  // size y
        public double ThkElem { get; set; }  // size z

        public double nadmeraS = 0;  //nadmera po schirine elementa
        public double nadmeraZ = 0;  //nadmera po hohe elementa
        public double nadmeraL = 0;  //nadmera po lange elementa
        public double nadmeraD = 0;  //nadmera po dicke elementa

        public List<MtcHole> pListSubPrograms;
        /// <summary>
        /// Gets holes from AddHole and also the corner holes of pockets from ProcessGeometry.
        /// </summary>
        public List<MtcHole> pListHoles;
        public List<MtcLamello> pListLamellos;
        public List<MtcPocket> pListPocket;
        /// <summary>
        /// Gets only nuts that are not on the side; side nuts become SIDE_NUT contours in
        /// pListKontura, or are dropped when AutoSideNut is off.
        /// </summary>
        public List<MtcZaga> pListNut;
        /// <summary>
        /// Gathers pockets, side nuts, divario nuts, 3- and 4-sided grooves, and the formatting and
        /// cutting contours made from the form body.
        /// </summary>
        public List<MtcKontura> pListKontura;
        public List<MtcCut> pListCut;

        /// <summary>
        /// EInfo for 3D entiteies
        /// </summary>
        public ElvoRix.EInfo einfo { get; set; }
        /// <summary>
        /// File Name
        /// </summary>
        public string fname { get; set; }
        /// <summary>
        /// ProgramNr in ElementList
        /// </summary>
        public string field { get; set; }
        /// <summary>
        /// True means that some coordinates was inverted. 
        /// Backward compatible param, no longer user or it stays from old programs.
        /// </summary>
        public bool mirxy { get; set; }

        /// <summary>
        /// Set by CncObjList to the ordered quantity read from the macro info, or to 1 if that read
        /// throws.
        /// </summary>
        public double posQty { get; set; }
        /// <summary>
        /// Construktor
        /// </summary>
        /// <param name="iID">Element ID</param>
        public CncObject(ushort iID) //ulaz je iID
        {
            // All lists are created first, so every extraction step can append without null
            // checks.
            pListSubPrograms = new List<MtcHole>(); //Liste pListSubPrograms ist eine Liste vom Typ MTcHole.
            pListHoles = new List<MtcHole>(); //Liste pListHoles ist eine Liste vom Typ MTcHole.
            pListLamellos = new List<MtcLamello>(); //Liste pListLamellos ist eine Liste vom Typ MTcLamello.
            pListPocket = new List<MtcPocket>();  //Liste pListpocket ist eine Liste vom Typ MTcpocket.
            pListNut = new List<MtcZaga>();  //Liste pListNut ist eine Liste vom Typ MTcZaga.
            pListKontura = new List<MtcKontura>(); //Liste pListKontura ist eine Liste vom Typ MTcKontura.
            pListCut = new List<MtcCut>();  //Liste pListCut ist eine Liste vom Typ MTcCut.
            cones = new List<Cone>(); //Liste kegeln ist eine Liste vom Typ Kegeln.
            planes = new List<Plane>(); //Liste planes ist eine Liste vom Typ planes.
            // traverseList is declared further down but must exist before any traversal, because
            // AddPlane and AddCone append to it.
            traverseList = new List<TraverseObj>();
            // The element info is loaded at once; CamObject receives it, and GetFormAndCuttings
            // reads its Mat1key to pick routers. CncObjList passes 0 in 2D mode.
            einfo = new ElvoRix.EInfo(iID);  // jedes werkstück hat eine einfo
            einfo.GetElemInfo(); //HOLT Information des Elements 

            // debugList is created only on a machine with this name. Everywhere else it stays
            // null, so every debugList?.Add call does nothing.
            if (Environment.MachineName == "WIN10")
            {
                debugList = new List<string>();
            }
        }

        /// <summary>
        /// Each hole is copied with Clone, so a caller can change the returned list and its items
        /// without touching pListHoles. An empty source gives an empty list.
        /// </summary>
        public List<MtcHole> CloneListHoles()
        {
            List<MtcHole> newList = new List<MtcHole>();
            foreach (MtcHole h in pListHoles)
            {
                newList.Add(h.Clone());
            }
            return newList;
        }

        /// <summary>
        /// Same element-wise copy as for holes, here for the sub-program list.
        /// </summary>
        public List<MtcHole> CloneListSubPrograms()
        {
            List<MtcHole> newList = new List<MtcHole>();
            foreach (MtcHole h in pListSubPrograms)
            {
                newList.Add(h.Clone());
            }
            return newList;
        }

        public List<MtcPocket> CloneListPockets()
        {
            List<MtcPocket> newList = new List<MtcPocket>();
            foreach (MtcPocket h in pListPocket)
            {
                newList.Add(h.Clone());
            }
            return newList;
        }

        public List<MtcLamello> CloneListLamellos()
        {
            List<MtcLamello> newList = new List<MtcLamello>();
            foreach (MtcLamello h in pListLamellos)
            {
                newList.Add(h.Clone());
            }
            return newList;
        }

        public List<MtcZaga> CloneListNut()
        {
            List<MtcZaga> newList = new List<MtcZaga>();
            foreach (MtcZaga h in pListNut)
            {
                newList.Add(h.Clone());
            }
            return newList;
        }

        public List<MtcCut> CloneListCut()
        {
            List<MtcCut> newList = new List<MtcCut>();
            foreach (MtcCut h in pListCut)
            {
                newList.Add(h.Clone());
            }
            return newList;
        }

        public List<MtcKontura> CloneListKontura()
        {
            List<MtcKontura> newList = new List<MtcKontura>();
            foreach (MtcKontura h in pListKontura)
            {
                newList.Add(h.Clone());
            }
            return newList;
        }

        /// <summary>
        /// Wraps the host plane together with the workpiece size and its sub-attribute data. The
        /// new face goes into planes and traverseList and becomes the current face, so the edges
        /// that follow attach to it.
        /// </summary>
        void AddPlane(CPlane pl, SubAttrData data)
        {
            Plane l = new Plane(pl, LenElem, WidElem, ThkElem, data);
            planes.Add(l);
            traverseList.Add(l);
            currTravObj = l;
        }
        /// <summary>
        /// Cone counterpart of AddPlane: the cone is registered in both lists and becomes the face
        /// that later edges attach to.
        /// </summary>
        void AddCone(CFcone c, SubAttrData data)
        {
            Cone l = new Cone(c, LenElem, WidElem, ThkElem, data);
            cones.Add(l);
            traverseList.Add(l);
            currTravObj = l;
        }
        //function is a callback within TraverseBody
        CB_Return trav_callback(CTrvObjSub trv, object para)
        { 

            // On the first walk, para is the minimum corner of the body. On the second walk over
            // the form body it is null, so no geometry is shifted.
            CPoint3D offset = para as CPoint3D;
            // Sub-attribute data is read for every reported item. Faces carry it, and
            // ProcessGeometry groups faces by its Eid and Index.
            SubAttrData sadt = trv.sub.ReadSubAttrData();

            // Line endpoints are moved by the offset. Example: with a minimum corner of
            // (100,50,0), a start point of (130,80,18) becomes (30,30,18).
            if (trv.type == TraverseTypes.ENT_TRAV_TYPE_LINE)
            {
                debugList?.Add((trv.gdata as CLin3D).DebugString());
                if (offset != null)
                {
                    (trv.gdata as CLin3D).pntStart = ((trv.gdata as CLin3D).pntStart - offset).ToPoint3D();
                    (trv.gdata as CLin3D).pntEnd = ((trv.gdata as CLin3D).pntEnd - offset).ToPoint3D();
                }
                // The line belongs to whichever face was added last.
                currTravObj.AddLine(trv.gdata as CLin3D);
            }
            else if (trv.type == TraverseTypes.ENT_TRAV_TYPE_ARC)
            {
                debugList?.Add((trv.gdata as CElip).DebugString());
                // For an arc, only the centre is shifted by the offset.
                if (offset != null)
                {
                    (trv.gdata as CElip).centre = ((trv.gdata as CElip).centre - offset).ToPoint3D();
                }
                currTravObj.AddArc(trv.gdata as CElip);
            }
            else if (trv.type == TraverseTypes.ENT_TRAV_TYPE_PLANE)
            {
                debugList?.Add((trv.gdata as CPlane).DebugString());
                // For a plane, only its base point is shifted by the offset.
                if (offset != null)
                {
                    (trv.gdata as CPlane).bpt = ((trv.gdata as CPlane).bpt - offset).ToPoint3D();
                }
                // to fix #11470 when plane is a part of a cone
                if (currTravObj is Cone)
                {
                    // A plane that comes right after a cone gives the cone its own sub data. Both
                    // then share Eid and Index and land in the same CamObject group.
                    currTravObj.SubData = sadt;
                }
                AddPlane(trv.gdata as CPlane, sadt);
            }
            else if (trv.type == TraverseTypes.ENT_TRAV_TYPE_CONE)
            {
                debugList?.Add((trv.gdata as CFcone).DebugString());
                // For a cone, only the centre of its base is shifted by the offset.
                if (offset != null)
                {
                    (trv.gdata as CFcone).@base.centre = ((trv.gdata as CFcone).@base.centre - offset).ToPoint3D();
                }
                AddCone(trv.gdata as CFcone, sadt);
            }


            // When debugging is on, the sub-attribute text is logged after the geometry entry, but
            // only if it is not empty.
            if (debugList != null && sadt.ToString() != "")
            {
                debugList.Add(sadt.ToString());
            }
            // CONTINUE is returned in every case, so the whole body is always walked.
            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Takes the minimum of each axis separately, so the result need not be an actual vertex.
        /// Example: points (5,2,9) and (3,7,1) give (3,2,1). It starts from the first point, so
        /// pnt_lst must not be empty.
        /// </summary>
        CPoint3D GetMinKoordinate(CAdf adf)
        {
            CPoint3D vertex = new CPoint3D();
            vertex = adf.pnt_lst[0];
            for (int i = 0; i < adf.pnt_lst.Length; i++)
            {
                if (adf.pnt_lst[i].x < vertex.x)
                {
                    vertex.x = adf.pnt_lst[i].x;
                }
                if (adf.pnt_lst[i].y < vertex.y)
                {
                    vertex.y = adf.pnt_lst[i].y;
                }
                if (adf.pnt_lst[i].z < vertex.z)
                {
                    vertex.z = adf.pnt_lst[i].z;
                }
            }
            return vertex;
        }

        /// <summary>
        /// This is null unless the constructor created it. ExtractData3D sets it back to null after
        /// writing, so the second walk logs nothing.
        /// </summary>
        List<string> debugList = null;
        /// <summary>
        /// Planes and cones in the order they were walked; this is the input for ProcessGeometry's
        /// grouping.
        /// </summary>
        List<TraverseObj> traverseList;
        /// <summary>
        /// The function called to fill lists by traversing through its 3D body.
        /// </summary>
        /// <param name="ent">the 3D body</param>
        internal void ExtractData3D(CMegaObj3D ent)
        {
            // The vertex list of the body is used only to find the offset for the walk.
            CAdf adf = ent.ToAdf();
            CPoint3D offset = GetMinKoordinate(adf);

            // Example: with LowerLeft.x 100 and UpperRight.x 700.00004, LenElem is 600.
            CBox3D box = ent.GetBodyBox();
            LenElem = Math.Round(box.UpperRight.x - box.LowerLeft.x, 4);
            WidElem = Math.Round(box.UpperRight.y - box.LowerLeft.y, 4);
            ThkElem = Math.Round(box.UpperRight.z - box.LowerLeft.z, 4);
            // The sizes must be set before this call, because AddPlane and AddCone pass them to
            // every face they build.
            Megacad.Call.TraverseBody(ent, TraverseBodyFlags.NONE, trav_callback, offset);

            if (debugList != null)
            {
                // Writes the logged entries to a fixed file path, then turns logging off.
                File.WriteAllLines(@"F:\TraverseDebug.txt", debugList);
                debugList = null;
            }

            // The form is built from the first walk's planes. It has to be built before the lists
            // are cleared further down.
            CMegaObj3D form = GetObjForm();

            // These four steps all read the first walk's faces. GetHoleData marks cones as used,
            // so it must finish before anything that skips used cones.
            ProcessGeometry();
            GetHoleData();
            GetCutData();
            GetUtorBrazda3x4x();

            // The second walk takes null as the offset. GetFormAndCuttings then sees only the form
            // body's planes.
            if (form != null)
            {
                planes.Clear();
                cones.Clear();
                traverseList.Clear();
                Megacad.Call.TraverseBody(form, TraverseBodyFlags.NONE, trav_callback, null);
                GetFormAndCuttings();
            }

        }

        List<CamObject> camList;

        void ProcessGeometry()
        {
            // Faces with Eid 0 are left out. The rest are grouped by an "Eid_Index" key; for
            // example, Eid 12 with Index 3 gives "12_3". Each group becomes one CamObject.
            camList = traverseList.Where(x => (x.SubData.Eid != 0)).
                // to fix #11470 when plane is a part of a cone
                GroupBy(k => k.SubData.Eid + "_" + k.SubData.Index).
                Select(group =>
                {
                    return new CamObject(group.ToList(), LenElem, WidElem, ThkElem, einfo);
                }).ToList();

            // After Process, only the first non-null result is used, checked in the order Lamello,
            // Nut, Pocket.
            foreach (var p in camList)
            {
                p.Process();
                if (p.Lamello != null)
                {
                    pListLamellos.Add(p.Lamello);
                }
                else if (p.Nut != null)
                {
                    if (p.Nut.Side == Sides.SIDE)
                    {
                        AddSideNutAsKontura(p.Nut);
                    }
                    else
                    {
                        pListNut.Add(p.Nut);
                    }
                }
                else if (p.Pocket != null)
                {
                    // The pocket goes in as a contour, and its corner holes, if any, go into the
                    // hole list.
                    pListKontura.Add(p.Pocket);
                    if (p.Pocket.CornerHoles != null)
                    {
                        pListHoles.AddRange(p.Pocket.CornerHoles);
                    }
                }
            }
            // This runs after the loop because it looks at every lamello collected there.
            AddDivarioNut();
        }

        void AddSideNutAsKontura(MtcZaga nut)
        {
            // When AutoSideNut is off, the side nut is dropped entirely; it is not added to
            // pListNut either.
            if (!Cnc.Settings.AutoSideNut)
            {
                return;
            }
            // The contour is a single line from the nut's start to its end, with right tool
            // correction and the side-nut router from the settings.
            MtcKontura k = new MtcKontura(LenElem, WidElem, ThkElem, new CVector3D(0, 0, 1));
            k.AddLine(nut.PntStart, nut.PntEnd);
            k.Side = Sides.SIDE;
            k.Type = KonturaTypes.SIDE_NUT;
            k.Tool = Cnc.Settings.Routers[Cnc.Settings.SideNutTool];
            k.Corr = ToolCorrection.Right;
            var entup = new EntryArc();
            // The entry length is the nut depth plus the tool radius plus 20. Example: Dep 10 and
            // Dia 8 give 34.
            entup.SetPerpendicularLinearEntry(nut.Dep + k.Tool.Dia / 2 + 20);
            // A closed start gets the perpendicular lead-in. An open start instead extends the
            // first segment by the tool radius plus 20. The end is handled the same way with a
            // lead-out.
            if (nut.ClosedStart)
            {
                k.AddLeadIn(entup);
            }
            else
            {
                k[0].ExtendStart(k.Tool.Dia / 2 + 20);
            }

            if (nut.ClosedEnd)
            {
                k.AddLeadOut(entup);
            }
            else
            {
                k.Last().ExtendEnd(k.Tool.Dia / 2 + 20);
            }
            pListKontura.Add(k);
        }

        void AddDivarioNut()
        {
            // Without lamellos there is nothing to do. Otherwise only the first lamello at each
            // end of the part is used.
            if (pListLamellos.Count == 0) return;
            // length is the distance in x from the end of the part. width is the y value where the
            // line stops.
            double length = 8;
            double width = 10;

            // Ends are matched by exact double comparison: xm must be exactly 0 or exactly
            // LenElem.
            List<MtcLamello> leftLam = pListLamellos.Where(l => l.xm == 0).ToList();
            List<MtcLamello> rightLam = pListLamellos.Where(l => l.xm == LenElem).ToList();
            if (leftLam.Count > 0)
            {
                // The contour is added only when the material description of that lamello contains
                // "divario", in any letter case.
                var matleft = MelbeMex.Material.Create(leftLam[0].MatKey, null, null, 0);
                if (matleft.Desc.ToLower().Contains("divario"))
                {
                    MtcKontura k = new MtcKontura(LenElem, WidElem, ThkElem, new CVector3D(0, 0, 1));
                    // Example: with WidElem 400, the line runs from (8,400,zm) to (8,10,zm).
                    CPoint3D start = new CPoint3D(length, WidElem, leftLam[0].zm);
                    CPoint3D end = new CPoint3D(length, width, leftLam[0].zm);
                    k.AddLine(start, end);
                    k.Side = Sides.SIDE;
                    k.Type = KonturaTypes.SIDE_NUT;
                    k.Tool = Cnc.Settings.Routers[Cnc.Settings.ClamexNutTool];
                    k.Corr = ToolCorrection.Right;
                    var entup = new EntryArc();
                    entup.SetPerpendicularLinearEntry(length + k.Tool.Dia / 2 + 20);
                    // Example: a tool with Dia 6 extends the start by 23 and gives a lead-out
                    // entry of 8 + 3 + 20 = 31.
                    k[0].ExtendStart(k.Tool.Dia / 2 + 20);
                    k.AddLeadOut(entup);
                    pListKontura.Add(k);
                }
            }

            if (rightLam.Count > 0)
            {
                var matleft = MelbeMex.Material.Create(rightLam[0].MatKey, null, null, 0);
                if (matleft.Desc.ToLower().Contains("divario"))
                {
                    MtcKontura k = new MtcKontura(LenElem, WidElem, ThkElem, new CVector3D(0, 0, 1));
                    // Mirror of the left side at LenElem minus 8, with left correction. Example:
                    // with LenElem 600, x is 592.
                    CPoint3D start = new CPoint3D(LenElem - length, WidElem, rightLam[0].zm);
                    CPoint3D end = new CPoint3D(LenElem - length, width, rightLam[0].zm);
                    k.AddLine(start, end);
                    k.Side = Sides.SIDE;
                    k.Type = KonturaTypes.SIDE_NUT;
                    k.Tool = Cnc.Settings.Routers[Cnc.Settings.ClamexNutTool];
                    k.Corr = ToolCorrection.Left;
                    var entup = new EntryArc();
                    entup.SetPerpendicularLinearEntry(length + k.Tool.Dia / 2 + 20);
                    k[0].ExtendStart(k.Tool.Dia / 2 + 20);
                    k.AddLeadOut(entup);
                    pListKontura.Add(k);
                }
            }
        }

        /// <summary>
        /// Takes from all cones the one facing inside the workpiece and
        /// based on their direction calculates Z, rot horizontal and rot vertical
        /// This is a preparation for later hole processing
        /// Parses all cones found in surface with only one cone inside  (goes in void/cavity)
        /// These are normally shafts
        /// One cone might be used multiple times by being inside the surface
        /// </summary>
        private void GetHoleData()
        {
            Cone con;
            Plane pl;

            // First phase: every cone gets its data calculated, including its depth.
            for (int i = 0; i < cones.Count; i++)
            {
                con = cones[i];
                // this sets the drilling depth and is done here since now
                // it's not important if the cone is facing inside or outside
                con.CalcConeData();
            }

            // Second phase: only planes whose contour has 1 or 2 items, or consists only of
            // circles, are searched for matching cones.
            for (int i = 0; i < planes.Count; i++)
            {
                pl = planes[i];
                //flat cut
                if (pl.Kontura.Count == 1 || pl.Kontura.Count == 2 || (pl.Kontura.Count > 1 && pl.Kontura.AllCircles()))
                {
                    // Planes lying flat on the bottom face (z 0) or the top face (z equal to the
                    // thickness) are skipped. Example: with thickness 18, a plane with normal z 1
                    // at z 18 is skipped, but one at z 9 is searched.
                    if (Math.Abs(pl.Normal.z) != 1 || !(ElvoRix.Compare.IsZero(pl.Bpt.z) || ElvoRix.Compare.IsEqual(pl.Bpt.z, this.ThkElem)))
                    {
                        Cone first;
                        Cone second;
                        // A plane can yield at most two cones; each one found becomes a hole.
                        FindHoleDep(pl, out first, out second);
                        if (first != null)
                        {
                            AddHole(first);
                        }
                        if (second != null)
                        {
                            AddHole(second);
                        }
                    }
                }
            }
            // the remaining cones might be up_cut | bottom_cut | cut_poc | cut_shaft
            // these are all bore vertikal holes without height so the lis plane has no geometry
            for (int i = 0; i < cones.Count; i++)
            {
                // Third phase: cones not used so far are tried as vertical through holes.
                con = cones[i];
                if (con.used)
                    continue;
                // A cone qualifies if it has no sub data, has Eid 0, or has exactly two entities,
                // and only if it is vertical.
                if ((con.SubData == null || con.SubData.Eid == 0) ||
                    con.Entities.Count == 2)
                {
                    if (con.IsVerticalHole())
                    {
                        con.dep = ThkElem; //for all 3 types depth is equal elem thickness
                        AddHole(con);
                    }
                }
            }
        }

        /// <summary>
        /// Find the holes related to the flat plane in regions where the cone depth is zero.
        /// </summary>
        /// <param name="pPlane"></param>
        /// <param name="pFound1"></param>
        /// <param name="pFound2"></param>
        /// <returns></returns>
        bool FindHoleDep(Plane pPlane, out Cone pFound1, out Cone pFound2)
        {
            // The result comes back through the two out parameters. The return value is false in
            // every path.
            pFound1 = null;
            pFound2 = null;
            // try to find Cone with same dependencies and height with plane
            foreach (Cone con in cones)
            {
                if (con.used)
                    continue;
                // A depth greater than 0 and at most 0.001, for example 0.0005, marks the cone as
                // used without returning it. A depth of exactly 0 does not count.
                if (ElvoRix.Compare.IsMore(con.dep, 0) && ElvoRix.Compare.IsLessEqual(con.dep, 0.001))
                {
                    // normally flat plane and cone with height zero are inside of the workpiece
                    //  so they will overlay
                    // So the hole geometry is just the top part of the flat and should be discarded
                    con.used = true;
                }
                else if (con.CompareConeData(pPlane))
                {
                    // The first match fills pFound1 and the second fills pFound2, which ends the
                    // loop. A used cone is skipped by later planes and by the third phase.
                    if (pFound1 == null)
                        pFound1 = con;
                    else pFound2 = con;
                    con.used = true;
                    con.SetConeDirection(pPlane);
                    if (pFound2 != null) break;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a hole from a cone
        /// </summary>
        /// <param name="con"></param>
        internal void AddHole(Cone con)
        {
            // A D-form hole whose depth exactly equals the thickness produces no hole.
            if (con.D_form_hole && con.dep == ThkElem)
            {
                return;
            }
            MtcHole hole = new MtcHole(LenElem, WidElem, ThkElem);
            hole.PntCenter = con.PntCenter;
            hole.dia = con.dia;
            hole.dep = con.dep;
            // The hole points opposite to the cone's direction; a clone is negated.
            hole.dir = -con.dir.Clone();
            //vertical holes
            if (ElvoRix.Compare.IsEqual(Math.Abs(con.dir.z), 1))
            {
                // A hole is vertical when the absolute z of the direction equals 1. The
                // corrections below run in this order.
                hole.CorrectVerHoleDepInPocket();
                hole.type = MtcHoleTypes.Vertical;
                hole.CorrectVerHoleDia();
                hole.CorrectVerHoleDep();
                hole.SetVerModus();
                // The offset applies only when MaxTolOffsetDistance and TolOffset are both
                // non-zero and the diameter is at most 10.
                if (Cnc.Settings.MaxTolOffsetDistance * Cnc.Settings.TolOffset != 0 && hole.dia <= 10)
                {
                    // A hole within MaxTolOffsetDistance of one edge, but outside the corner
                    // bands, is moved inward by TolOffset; edges are checked left, right, front,
                    // back, and the first match wins. Example: with limit 50, offset 0.2 and width
                    // 400, a hole at (32,200) moves to xm 32.2, while one at (32,20) stays where
                    // it is.
                    if (hole.xm <= Cnc.Settings.MaxTolOffsetDistance && (hole.ym > Cnc.Settings.MaxTolOffsetDistance && hole.ym < WidElem - Cnc.Settings.MaxTolOffsetDistance))
                    {
                        hole.xm += Cnc.Settings.TolOffset;
                    }
                    else if (hole.xm >= LenElem - Cnc.Settings.MaxTolOffsetDistance && (hole.ym > Cnc.Settings.MaxTolOffsetDistance && hole.ym < WidElem - Cnc.Settings.MaxTolOffsetDistance))
                    {
                        hole.xm -= Cnc.Settings.TolOffset;
                    }
                    else if (hole.ym <= Cnc.Settings.MaxTolOffsetDistance && (hole.xm > Cnc.Settings.MaxTolOffsetDistance && hole.xm < LenElem - Cnc.Settings.MaxTolOffsetDistance))
                    {
                        hole.ym += Cnc.Settings.TolOffset;
                    }
                    else if (hole.ym >= WidElem - Cnc.Settings.MaxTolOffsetDistance && (hole.xm > Cnc.Settings.MaxTolOffsetDistance && hole.xm < LenElem - Cnc.Settings.MaxTolOffsetDistance))
                    {
                        hole.ym -= Cnc.Settings.TolOffset;
                    }
                }
            }
            //horizontal holes
            else if (ElvoRix.Compare.IsEqual(con.dir.z, 0))
            {
                // A cone at height zero is set to half the thickness, and the hole takes the
                // center again.
                if (con.zm == 0)
                    con.zm = ThkElem / 2;
                hole.PntCenter = con.PntCenter;
                // Horizontal holes set their direction first, then correct depth tolerance,
                // diameter and depth.
                hole.type = MtcHoleTypes.Horizontal;
                hole.SetHorDir();
                hole.CorrectHorHoleDepTollerance();
                hole.CorrectHorHoleDia();
                hole.CorrectHorHoleDep();
            }
            else
            {
                // A direction that is neither vertical nor horizontal makes a universal hole,
                // which only gets the depth correction.
                hole.type = MtcHoleTypes.Universal;
                hole.CorrectVerHoleDep();
            }

            // A hole whose depth is zero after all corrections is dropped.
            if (hole.dep == 0)
            {
                return;
            }

            pListHoles.Add(hole);
        }

        /// <summary>
        /// Extract the 3x4x data from the cuuting entities
        /// </summary>
        internal void GetUtorBrazda3x4x()
        {
            CVector3D norm;
            CPoint3D bpoint;

            foreach (Plane pl in planes)
            {
                norm = pl.Normal;
                bpoint = pl.Bpt;
                // for all horzontal planes
                if (Math.Abs(norm.z) == 1 && bpoint.z > 0 && bpoint.z < ThkElem)
                {
                    // Only horizontal planes strictly between the bottom and top faces get here.
                    // After RemoveCircles, the plane is processed further only if the count is
                    // still 8.
                    if (pl.Kontura.Count == 8)
                        pl.Kontura.RemoveCircles();
                    // we have max 3 circles
                    //  and max 4 polygons
                    if (pl.Kontura.Count == 8)
                    {
                        // at this point we always have only polygones
                        // but side projection might be different !!
                        // we have to discard 4 points at talstet Utor 3x4x
                        // and discard one segment at talstet brazda 3x4x
                        int polcount = pl.Kontura.GetOuterSegmentsCount();
                        // Three or four outer segments select BRAZDA3 or BRAZDA4; any other count
                        // adds nothing.
                        if (polcount == 3 || polcount == 4)
                        {
                            MtcKontura k = new MtcKontura(LenElem, WidElem, ThkElem, norm);
                            k.Tool = Cnc.Settings.Routers[Cnc.Settings.FalzTool];
                            // A normal with z 1 means the top side with left correction; anything
                            // else means the bottom side with right correction.
                            if (norm.z == 1)
                            {
                                k.Side = Sides.TOP;
                                k.Corr = ToolCorrection.Left;
                            }
                            else
                            {
                                k.Side = Sides.BOT;
                                k.Corr = ToolCorrection.Right;
                            }
                            if (polcount == 4)
                            {
                                List<MtcKonturaData> datalist = pl.Kontura.GetInsidePointList();
                                // A null point list skips this plane and moves on to the next one.
                                if (datalist == null)
                                    continue; // might be corrupted geometry. 3d
                                k.Items.AddRange(datalist);
                                // for utor move in and change direction
                                double area = k.Area;
                                // A negative area is reversed, so the groove contour always ends
                                // up with a non-negative area.
                                if (area < 0)
                                {
                                    k.Reverse();
                                }
                                k.Type = KonturaTypes.BRAZDA4;
                            }
                            else if (polcount == 3)
                            {
                                List<MtcKonturaData> datalist = pl.Kontura.Get3sidePointList();
                                if (datalist == null)
                                    continue; // might be corrupted geometry. 3d
                                k.Items.AddRange(datalist);
                                double area = k.Area;
                                if (area < 0)
                                {
                                    k.Reverse();
                                }
                                k.Type = KonturaTypes.BRAZDA3;
                            }
                            pListKontura.Add(k);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The function try to detect all CcutLength/RotV style of cuttings based On the detected planes. 
        /// </summary>
        private void GetCutData()
        {
            double suggestedLength;
            double rot_h, rot_v, offset;
            double c_start, c_width, radius;

            double c_startx, c_widthx;
            double c_start_leftx, c_widthx_leftx;
            double c_widthx_rghtx;

            MtcCut cut;
            bool normx;
            bool normy;
            bool normz;

            foreach (Plane pl in planes)
            {
                normx = pl.IsNormX();
                normy = pl.IsNormY();
                normz = pl.IsNormZ();
                // Planes aligned with an axis are skipped, so only inclined planes are classified.
                if (normx || normy || normz)
                {
                    // there is no 3d inclined cuttings right now
                    continue;
                }
                // Called before the classification tests that follow.
                pl.FillValLists();

                // The tests are tried in the order vertical, side, front/rear, custom, and the
                // first one that succeeds decides the cut type.
                if (pl.IsVerticalCut(out c_start, out c_width, out c_startx, out c_widthx, 0, 
                    out c_start_leftx, out c_widthx_leftx, out c_widthx_rghtx, out radius))
                {
                    // A vertical cut is added only when FormattingNoCut is set. Otherwise the
                    // plane yields no cut, and the other tests are not tried.
                    if (Cnc.Settings.FormattingNoCut)
                    {
                        cut = new MtcCut(0, c_start, c_width, c_startx, c_widthx, 0,
                            CutTypes.CUT_VERT, c_start, c_width, c_startx, c_widthx, ThkElem);
                        pListCut.Add(cut);
                    }
                }
                else if (pl.IsSideCut(out suggestedLength, out c_start, out c_startx, out c_widthx, out rot_v, out c_width, out radius))
                {
                    cut = new MtcCut(suggestedLength, c_start, c_start, c_startx, c_widthx, rot_v,
                        CutTypes.CUT_LEFT, c_width, c_width, c_startx, c_widthx, radius);

                    pListCut.Add(cut);
                }
                else if (pl.IsFrontRearCut(out suggestedLength, out c_start, out c_width, out c_startx, out rot_h, out c_widthx, out radius))
                {
                    cut = new MtcCut(suggestedLength, c_start, c_width, c_startx, c_startx, rot_h,
                        CutTypes.CUT_FRONT, c_start, c_width, c_widthx, c_widthx, radius);

                    pListCut.Add(cut);
                }
                else if (pl.GetCustomCutData(out suggestedLength, out c_start, out c_width, out c_startx, out c_widthx,
                        out rot_h, out rot_v, out offset, out c_start_leftx, out c_widthx_leftx, out radius))
                {
                    cut = new MtcCut(suggestedLength, c_start, c_width, c_startx, c_widthx,
                        rot_h, CutTypes.CUT_CUSTOM, rot_v, offset, c_start_leftx, c_widthx_leftx, radius);
                    pListCut.Add(cut);
                }
            }
        }

        /// <summary>
        /// The function creates a 3D form of inside lines only.
        /// </summary>
        /// <returns></returns>
        private CMegaObj3D GetObjForm()
        {
            // Collects contours of planes with a non-zero normal z whose contour count is not 1.
            // Returns null if there are none or if the body builder returns null.
            List<MtcKontura> pListKonturum = new List<MtcKontura>();
            CMegaObj3D pobj = null;
            // fills a List of kontura(es) which are on a z plane
            for (int i = 0; i < planes.Count; i++)
            {
                if (planes[i].Normal.z != 0 && planes[i].Kontura.Count != 1)
                    pListKonturum.Add(planes[i].Kontura);
            }
            //didn't find anything
            if (pListKonturum.Count == 0) return null;

            pobj = GeomFaceToBody.GetFacedBodyNew(pListKonturum, ThkElem);
            pListKonturum.Clear();

            if (pobj == null)
                return null;
            return pobj;
        }


        /// <summary>
        /// Extract all data from just generated 3d form
        /// </summary>
        private void GetFormAndCuttings()
        {
            // Uses the auto-selected router for the material and thickness. When auto select is
            // off, it is replaced by the fixed FormattingToolCCW router; the cutting router is
            // chosen the same way.
            Router formRout = Cnc.Settings.GetRouter(Cnc.Settings.FormattingToolCCW, einfo.Mat1key, 24f, ThkElem, RouterDirections.Right, true);

            if (!Cnc.Settings.FormattingToolAutoSelect)
            {
                formRout = Cnc.Settings.Routers[Cnc.Settings.FormattingToolCCW];
            }

            Router cutRout = Cnc.Settings.GetRouter(Cnc.Settings.CuttingTool, einfo.Mat1key, 24f, ThkElem, RouterDirections.Right, true);

            if (!Cnc.Settings.CuttingToolAutoSelect)
            {
                cutRout = Cnc.Settings.Routers[Cnc.Settings.CuttingTool];
            }

            // Only the first plane with a normal z of exactly 1 is used, because of the break at
            // the end of the loop.
            foreach (Plane plane in planes)
            {
                if (plane.Normal.z != 1) continue;
                var con = plane.Kontura.ParseKontura();
                for (int i = 0; i < con.Count; i++)
                {
                    // The first parsed contour is made non-negative in area and takes the
                    // formatting router; all others are made non-positive and take the cutting
                    // router. All of them get right correction, z set to 0, and an optional
                    // reverse.
                    if (i == 0)
                    {
                        if (con[0].Area < 0) con[0].Reverse();
                        con[0].Corr = ToolCorrection.Right;
                        con[0].Tool = formRout;
                        con[0].SetAllZ(0);
                        if (Cnc.Settings.FormattingReverseDir)
                        {
                            con[0].Reverse();
                        }
                    }
                    else
                    {
                        if (con[i].Area > 0) con[i].Reverse();
                        con[i].Corr = ToolCorrection.Right;
                        con[i].Tool = cutRout;
                        con[i].SetAllZ(0);
                        if (Cnc.Settings.CuttingReverseDir)
                        {
                            con[i].Reverse();
                        }
                    }
                }
                foreach (var k in con)
                {
                    // IZREZ contours are added only when AutoCutting is on; FORMAT contours only
                    // when AutoFormatting is on, after small cuttings are processed. Any other
                    // type is dropped.
                    if (k.Type == KonturaTypes.IZREZ && Cnc.Settings.AutoCutting)
                    {
                        pListKontura.Add(k);
                    }
                    else if (k.Type == KonturaTypes.FORMAT && Cnc.Settings.AutoFormatting)
                    {
                        k.ProcessSmallCuttings();
                        pListKontura.Add(k);
                    }
                }
                break;
            }
        }

    }
}
