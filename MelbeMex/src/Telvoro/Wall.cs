/*
 * Builds and keeps one 3D wall body for one segment of a room polyline. A profile is computed from
 * the segment length, the thickness and the corner angles, then extruded to the room height and
 * rotated and placed at the segment start. Openings (Izrezi) are then either subtracted from the
 * body or added as separate objects, and the Mansarda planes cut it. The wall's state is stored
 * under Minfo keys (Type, SegIdx, DebTelvoro, PptEnd, Hidden, Izrez0..n), and the macro
 * constructor reads them back. PrepareItems must run before CreateRezi, which replaces Items[0];
 * Redraw repeats that sequence over the drawn entities.
 */
using ElvoRix;
using AlsaZo;
using MegaRAY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Telvoro
{
    public class Wall : Macro3D
    {
        /// <summary>
        /// Its Info list is refilled in PrepareItems, and the stored result becomes the body's iID.
        /// </summary>
        private ElemInfo eInfo;

        /// <summary>
        /// Owning room; it supplies the height (Visina), colour, material, the Mac3D position and
        /// the wall sets.
        /// </summary>
        public Room Room;

        /// <summary>
        /// Polyline segment this wall spans, from poly.ppt[seg] to poly.ppt[seg + 1].
        /// </summary>
        private int seg;

        /// <summary>
        /// Used only in the generated wall name.
        /// </summary>
        private int subWallIdx;

        /// <summary>
        /// Wall length along the segment, measured from the polyline or, on reload, from the stored
        /// end point.
        /// </summary>
        public double DolTelvoro;

        /// <summary>
        /// Wall thickness; it is the profile's second coordinate and is persisted in Minfo.
        /// </summary>
        public double DebTelvoro;

        /// <summary>
        /// Set by SetClickedSide: false for a pick in the half nearest the wall origin, true
        /// otherwise.
        /// </summary>
        public bool ClickedSide { get; private set; }

        /// <summary>
        /// Closed profile in the wall's local frame, rebuilt by CalcWallPoints.
        /// </summary>
        private List<CPolyPt> ppt;

        /// <summary>
        /// Null after the macro constructor; PrepareItems then takes it from the parent WallSet.
        /// </summary>
        private Polyline poly;

        /// <summary>
        /// Applied in list order, so each subtraction works on the previous result; the list
        /// position also gives the Izrez key.
        /// </summary>
        public List<IzrezBase> Izrezi;

        /// <summary>
        /// Used with Room.FindWallSet to recover poly when it is null.
        /// </summary>
        public uint ParentId { get; set; }

        /// <summary>
        /// Persisted in Minfo; WallSet.Create hides walls that have it set.
        /// </summary>
        public bool Hidden;

        /// <summary>
        /// Leaves ppt, Izrezi and eInfo unset; the other constructors initialise them.
        /// </summary>
        public Wall()
        {
        }

        /// <summary>
        /// Sets up a new wall for segment seg of poly. Nothing is drawn until PrepareItems runs.
        /// </summary>
        public Wall(Room room, Polyline poly, int subWallIdx, int seg, double deb, ushort iID)
        {
            this.seg = seg;

            this.subWallIdx = subWallIdx;

            Room = room;

            this.poly = poly;

            DolTelvoro = GetWallLength(seg, poly);

            DebTelvoro = deb;

            ppt = new List<CPolyPt>();

            Izrezi = new List<IzrezBase>();

            eInfo = new ElemInfo(0);
        }

        /// <summary>
        /// Rebuilds a wall from an existing macro by reading its Minfo keys; poly stays null.
        /// </summary>
        public Wall(Room room, CMegaMacro mac)
            : base(mac, true)
        {
            Room = room;

            this.AssignFrom(mac);

            Hidden = Minfo.ReadBool("Hidden");

            seg = Minfo.ReadInteger("SegIdx");

            // Must run before the length is computed, because that step reads Items[0].
            FillItems();

            DebTelvoro = Minfo.ReadFloat("DebTelvoro");

            // PptEnd is stored relative to the room, so the room position is added before
            // measuring from the body origin.
            DolTelvoro = CPoint2D.DistanceBetween(Items[0].ecs.Origin.ToPoint2D(), (CPoint2D.Parse(Minfo.ReadString("PptEnd")) + room.Mac3D.Position.ToPoint2D()));

            ppt = new List<CPolyPt>();

            Izrezi = new List<IzrezBase>();

            FillIzreziList();

            eInfo = new ElemInfo(0);
        }

        /// <summary>
        /// Recreates openings from every Minfo value whose key starts with "Izrez", as written by
        /// AddIzreziToMinfo.
        /// </summary>
        private void FillIzreziList()
        {
            this.Izrezi.Clear();

            IzrezBase izrez;

            foreach (string istr in this.Minfo.GetValuesOfKeysStartingWith("Izrez"))
            {
                izrez = IzrezBase.GetFromString(istr, this.Room, this);

                this.Izrezi.Add(izrez);
            }
        }

        /// <summary>
        /// Straight distance between the segment end points; seg must be at most ppt.Length - 2.
        /// For (0,0) to (300,400) the result is 500.
        /// </summary>
        public static double GetWallLength(int seg, Polyline poly)
        {
            return CPoint2D.DistanceBetween(poly.ppt[seg].pnt, poly.ppt[seg + 1].pnt);
        }

        /// <summary>
        /// Profile: x runs along the segment and the second coordinate runs through the thickness.
        /// Its ends are mitred using the angles to the neighbouring segments, so that walls meet at
        /// corners.
        /// </summary>
        private void CalcWallPoints(bool closed)
        {
            double Theta = MTpolyline.AngleBetweenSegments(poly, seg - 1, seg);

            double Theta2 = MTpolyline.AngleBetweenSegments(poly, seg, seg + 1);

            ppt.Clear();

            ppt.Add(new CPolyPt(0, 0, 0));

            ppt.Add(new CPolyPt(0, DolTelvoro, 0));

            // Zadnja stena je rahlo daljša zaaradi izračuna debeline telvoro
            if ((seg == (this.poly.ppt.Length - 2)) && !closed)
            {
                // An open polyline's last segment ends square, with no mitre.
                ppt.Add(new CPolyPt(0, DolTelvoro, DebTelvoro));

            }
            else
            {
                // Extends the inner edge by DebTelvoro*tan(90° - Theta2/2) to close the mitre; for a
                // 90° corner with DebTelvoro 10 this is 10*tan(45°) = 10.
                ppt.Add(new CPolyPt(0, DolTelvoro + DebTelvoro * Math.Tan((System.Math.PI / 2) - Theta2 / 2), DebTelvoro));
            }

            // Prva stena je rahlo daljša zaaradi izračuna debeline telvoro
            if ((seg == 0) && !closed)
            {
                // An open polyline's first segment starts square.
                ppt.Add(new CPolyPt(0, 0, DebTelvoro));
            }
            else
            {
                // Mirrors the end mitre: the edge at DebTelvoro is extended behind the origin by
                // DebTelvoro*tan(90° - Theta/2).
                ppt.Add(new CPolyPt(0, -DebTelvoro * Math.Tan((System.Math.PI / 2) - Theta / 2), DebTelvoro));
            }
            // Vrne začetno točko
            ppt.Add(new CPolyPt(0, ppt[0].pnt.x, ppt[0].pnt.y));
        }

        /// <summary>
        /// Clears Minfo first, so only these keys survive. It needs poly to be set, because PptEnd
        /// is read from it.
        /// </summary>
        public void WriteMinfo()
        {
            Minfo.Clear();

            Minfo.Add("Type", "Wall");

            Minfo.Add("SegIdx", seg);

            Minfo.Add("DebTelvoro", DebTelvoro);

            Minfo.Add("PptEnd", poly.ppt[seg + 1].pnt);

            Minfo.Add("Hidden", Hidden);

            AddIzreziToMinfo();
        }

        /// <summary>
        /// Writes keys Izrez0, Izrez1, and so on in list order; for example, two openings give
        /// Izrez0 and Izrez1.
        /// </summary>
        private void AddIzreziToMinfo()
        {
            int idx = 0;

            foreach (IzrezBase izrez in this.Izrezi)
            {
                this.Minfo.Add("Izrez" + idx.ToString(), izrez.ToString());

                idx++;
            }
        }

        /// <summary>
        /// Creates the wall body and the opening objects into Items, with the body first so that
        /// Items[0] is the wall for CreateRezi, CreateNewIzrez, Redraw and SetClickedSide.
        /// </summary>
        public void PrepareItems()
        {
            CMegaObj3D wall;

            CMegaObj3D wallWithIzrezi;

            List<CMegaEntity> objectsToAdd;

            // A reloaded wall takes its polyline from the parent set; without one it returns with
            // no items, which Redraw checks.
            if (poly == null)
            {
                WallSet wallSet = Room.FindWallSet(this.ParentId);

                if (wallSet == null)
                {
                    return;
                }

                this.poly = wallSet.Poly;
            }

            CalcWallPoints(this.poly.IsClosed());

            this.FindOldWalliID();

            this.WriteMinfo();

            name = "Wall_" + Room.Mac3D.name + "_" + subWallIdx.ToString() + "_" + seg.ToString();

            wall = Obj3D.CreatePrism(ppt, Room.Visina, null);

            if (wall == null)
                return;

            // A fresh matrix rotated by the segment angle and moved to the segment start makes
            // local x follow the segment.
            wall.ecs = new CMat44();

            wall.ecs.RotateAxisZ(MTpolyline.AngleOfSegment(poly, seg));

            wall.ecs.Origin = poly.ppt[seg].pnt.ToPoint3D();

            wallWithIzrezi = CreateIzrezi(wall, out objectsToAdd);

            wallWithIzrezi.attr.rgb = Room.ColTelvoro.Col;

            // Cleared first so that repeated calls do not accumulate entries before the info is
            // stored.
            eInfo.Info.Clear();

            eInfo.Info.Add("$WALL");

            eInfo.Info.Add("$hole$");

            eInfo.Info.Add(MRitem.GetMaterialNameFromFullName(Room.MRstene));

            wallWithIzrezi.attr.iID = eInfo.StoreInfo();

            AddItem(wallWithIzrezi);

            foreach (CMegaEntity o in objectsToAdd)
            {
                AddItem(o);
            }
        }

        /// <summary>
        /// Runs PrepareData on each opening. Subtractive kinds replace the body in sequence; object
        /// kinds yield separate entities, collected in list, built from the body as it stands at
        /// that point. Any other kind throws. It returns the final body.
        /// </summary>
        private CMegaObj3D CreateIzrezi(CMegaObj3D wall, out List<CMegaEntity> list)
        {
            list = new List<CMegaEntity>();

            CMegaObj3D currentWall = wall;

            CMegaObj3D izrezObj;

            foreach (IzrezBase izrez in Izrezi)
            {
                izrez.PrepareData();

                if (izrez is IzrezSubstMacBase)
                {
                    currentWall = SubtractIzrez(wall, izrez);

                    ((IzrezSubstMacBase)izrez).AddMcMacros(currentWall, this);

                    wall = currentWall;
                }
                else if (izrez is IzrezObjBase)
                {
                    izrezObj = ((IzrezObjBase)izrez).GetObject3D(wall);

                    if (izrezObj != null)
                    {
                        list.Add(izrezObj);
                    }
                }
                else
                {
                    throw new NotSupportedException("Izrez type not supported!");
                }
            }

            return currentWall;
        }

        /// <summary>
        /// Cuts Items[0] with each Mansarda plane that contains this wall. Each plane is expressed
        /// in the body's local frame via the inverse ecs, and the sign of its Z axis picks the side
        /// to keep. A successful cut becomes the input to the next cut; a failed cut keeps the
        /// previous body. A missing Lcs shows a message and skips that cut.
        /// </summary>
        public void CreateRezi()
        {
            CMegaObj3D prizmaZacasna = (CMegaObj3D)Items[0];

            CMegaObj3D prizmaIzrezi = prizmaZacasna;

            foreach (MansardaRez rez in Room.Mansarda.Rezi)
            {
                if (rez != null && rez.Contains(this))
                {
                    if (rez.Lcs == null)
                    {
                        MessageBox.Show("Rezne ravnine mansarde ni mogoče izračunati!");

                        continue;
                    }

                    CMat44 plane = rez.Lcs * prizmaZacasna.ecs.GetInverse();

                    prizmaIzrezi = prizmaZacasna.CutBodyPlane(plane.VectorZ.z < 0, plane);

                    if (prizmaIzrezi == null)
                    {
                        prizmaIzrezi = prizmaZacasna;
                    }
                    else
                    {
                        prizmaIzrezi.ecs = prizmaZacasna.ecs.Clone();

                        prizmaZacasna = prizmaIzrezi;
                    }
                }
            }

            Items[0] = prizmaIzrezi;
        }

        /// <summary>
        /// Extrudes the opening profile by DebIzreza and subtracts it, placed by EcsSubst times the
        /// wall body transform. On success it copies the wall's ecs onto the result and disposes
        /// the input. If the prism or the subtraction fails, the input wall is returned unchanged.
        /// </summary>
        public CMegaObj3D SubtractIzrez(CMegaObj3D wall, IzrezBase izrez)
        {
            CMegaObj3D izsekovanaStena = wall;

            CMegaObj3D prizmaIzrez = Obj3D.CreatePrism(izrez.Ppt, izrez.DebIzreza, izrez.Ecs);

            if (prizmaIzrez != null)
            {
                CMat44 matSubstract;

                CMat44 matWall = wall.GetBodyTransform();

                matSubstract = izrez.EcsSubst * matWall;

                // Zamenjamo staro steno
                izsekovanaStena = Obj3D.BodySubtract(prizmaIzrez, wall, true, false, matSubstract);

                if (izsekovanaStena != null)
                {
                    izsekovanaStena.ecs.AssignFrom(wall.ecs);

                    wall.Dispose();
                }
            }

            return izsekovanaStena;
        }

        /// <summary>
        /// Adds one opening to a wall that is already drawn, without a full Redraw. The Minfo key
        /// uses Izrezi.Count - 1, so the caller must already have appended izrez: with three
        /// openings the key is Izrez2.
        /// </summary>
        internal void CreateNewIzrez(IzrezBase izrez)
        {
            CMegaObj3D wall = (CMegaObj3D)Items[0];

            if (izrez is IzrezObjBase)
            {
                CMegaObj3D izrezObj = ((IzrezObjBase)izrez).GetObject3D(wall);

                if (izrezObj != null)
                {
                    izrezObj.CreateAndDispose(FindLastId(id));
                }
            }
            else if (izrez is IzrezSubstMacBase)
            {
                CMegaObj3D izsekovanaStena = SubtractIzrez(wall, izrez);

                wall.ExChangeEntity(izsekovanaStena);
                // Expresses the new body's placement relative to this macro's Position.
                izsekovanaStena.ecs.Translation = izsekovanaStena.ecs.Origin - Position;
                ((IzrezSubstMacBase)izrez).InsertMacros(izsekovanaStena,
                                                        FindLastId(id));
            }
            else
            {
                throw new NotSupportedException("Izrez not supported!");
            }

            Minfo.Add("Izrez" + (Izrezi.Count - 1).ToString(), izrez.ToString());

            ExChangeMacroInfo();
        }

        /// <summary>
        /// Returns the iID of the first "Wall" entity in the room macro with the same SegIdx, or 0
        /// when there is none.
        /// </summary>
        private ushort FindOldWalliID()
        {
            ElInfoWall info;

            int oldSeg;

            ushort iID;

            foreach (CMegaEntity entity in Room.Mac3D.Items)
            {
                info = new ElInfoWall(entity.attr.iID, "Wall");

                if (info.Type == "Wall")
                {
                    oldSeg = info.SegIdx;

                    if (oldSeg == seg)
                    {
                        iID = entity.attr.iID;

                        return iID;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Deletes every item except the body and rebuilds. If PrepareItems yields nothing, it
        /// returns with the old body still drawn. Otherwise the new body and the other 3D items are
        /// created under the old body's id, and then the old body is deleted.
        /// </summary>
        internal void Redraw()
        {
            // Get Body
            CMegaObj3D oldWall = (CMegaObj3D)Items[0];

            int i;

            for (i = 1; i < Items.Count; i++)
            {
                if (Items[i] is Macro)
                {
                    ((Macro)Items[i]).DeleteMacro();
                }
                else
                {
                    Items[i].Delete();
                }
            }

            Items.Clear();

            // Narišemo novo steno
            PrepareItems();

            if (Items.Count == 0)
            {
                return;
            }

            CreateRezi();

            CMegaObj3D newWall = (CMegaObj3D)Items[0];

            newWall.CreateAndDispose(oldWall.id);

            oldWall.Delete();

            for (int j = 1; j < Items.Count; j++)
            {
                if (Items[j] is CMegaObj3D)
                {
                    ((CMegaObj3D)Items[j]).CreateAndDispose(oldWall.id);
                }
            }

            FillItems();

            // Updateamo telvoro v prostoru
            InsertMCmacros();

            Megacad.Savecount();
        }

        /// <summary>
        /// Uses straight distance from the origin, not a projection onto the wall. With DolTelvoro
        /// 400, a pick 150 away gives false and one 250 away gives true.
        /// </summary>
        internal void SetClickedSide(CPoint2D pnt)
        {
            if (Items.Count == 0)
            {
                return;
            }

            if (!(Items[0] is CMegaObj3D))
            {
                return;
            }

            CPoint2D origin = Items[0].ecs.Origin.ToPoint2D();

            double dolMer = CPoint2D.DistanceBetween(origin, pnt);

            if (dolMer < (this.DolTelvoro / 2))
            {
                this.ClickedSide = false;

                return;
            }

            this.ClickedSide = true;
        }
    }
}
