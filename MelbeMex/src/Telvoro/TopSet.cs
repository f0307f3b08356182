/*
 * Groups a room's ceilings: Tops[0] is the main ceiling and each further entry is an attic ceiling
 * made from one plane of room.Mansarda.Rezi. Prepare rebuilds the main ceiling, cuts it by each
 * plane and builds a slanted slab for each plane that cuts, then trims the slanted slabs against
 * each other. Create then writes the set as an empty macro and each top as a macro beneath it.
 * Tops rebuilt at an existing index keep its Hidden flag and, for attic ceilings, the cuts of the
 * entry they replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlsaZo;
using ElvoRix;
using MegaRAY;

namespace Telvoro
{
    public class TopSet : Macro3D
    {
        private Room room;
        public List<Top> Tops { get; private set; }

        /// <summary>
        /// Sets the size of the large helper bodies: attic slabs are maxDim square and the helper
        /// cube is 2 * maxDim on each side.
        /// </summary>
        private readonly double maxDim = 100000;

        public TopSet(Room room) 
            : base() 
        {
            this.room = room;
            Tops = new List<Top>();
        }

        public void Prepare() 
        {
            // Tops[0] is replaced rather than added, so a rebuild keeps its Hidden flag.
            this.name = "TopSet_" + room.Mac3D.name;
            Top main = new Top(room);
            if (Tops.Count > 0)
            {
                main.Hidden = Tops[0].Hidden;
                Tops[0] = main;
            }
            else
            {
                Tops.Add(main);
            }
            main.Prepare();
            main.Items[0] = CreateRezi((CMegaObj3D)main.Items[0]);
            CutMansardaStropi();
        }

        /// <summary>
        /// The set's own macro is created on the first pass, before any top, since every top is
        /// created after the last id below this set's id. Tops after the first get their list index
        /// written to their info here; the main one got it in Prepare.
        /// </summary>
        public void Create()
        {
            for (int i = 0; i < Tops.Count; i++)
            {
                Top strop = Tops[i];
                if (i == 0)
                {
                    CreateEmptyMacro(FindLastId(room.Mac3D.id), null);
                }
                else
                {
                    strop.PrepareMinfo(i);
                }
                strop.CreateMacro(FindLastId(this.id), null);
                strop.Dispose();
                strop.FillItems();
                strop.InsertMCmacros();
                if (Tops.Count >= (i+1) && Tops[i].Hidden)
                {
                    Room.Hide(strop);
                }
            }
        }

        public CMegaObj3D CreateRezi(CMegaObj3D top)
        {
            CMegaObj3D retVal = top;
            CMegaObj3D aObj = top;
            // matK lifts by the room height, so matvR gives each plane relative to the slab at
            // that height; the sign of the plane's Z axis picks the flag passed to CutBodyPlane.
            CMat44 matvR; // lcs telvoro ravni v rednem koordinatnem sistemu
            int i = 0;
            CMat44 matK = new CMat44();
            matK.mat[3, 2] = room.Visina;
            foreach (MansardaRez rezi in room.Mansarda.Rezi)
            {
                if (rezi == null) { continue; }
                if (rezi.Lcs == null)
                {
                    System.Windows.Forms.MessageBox.Show("Rezne ravnine mansarde ni mogoče izračunati!");
                    continue;
                }
                matvR = rezi.Lcs * matK.GetInverse();
                aObj = (matvR.VectorZ.z < 0) ? aObj.CutBodyPlane(true, matvR) : aObj.CutBodyPlane(false, matvR);
                // A plane that fails to cut leaves the previous body, builds no attic ceiling and
                // does not advance i, so i counts only the planes that cut.
                if (aObj == null)
                {
                    aObj = retVal;
                    continue;
                }

                aObj.id = retVal.id;
                retVal = aObj;
                CreateMansardaStrop(rezi.Lcs, aObj, i++, rezi.GetKolencniZid());
            }
            
            // Attic ceilings left from planes that no longer give a ceiling are dropped.
            if (Tops.Count > i + 1)
            {
                // With four tops and two planes that cut, i = 2, so the one stale entry at index 3
                // is removed, leaving three.
                Tops.RemoveRange(i + 1, Tops.Count - i - 1);
            }
            return retVal;
        }

        /// <summary>
        /// The attic slab has the ceiling thickness and lies on the plane, moved half a thickness
        /// along the plane's Z axis in the direction given by the sign of its Z; it goes with the
        /// tool from GetVirtualTool into BodySubtract and is moved down by the room height, since
        /// its macro is placed at that height.
        /// </summary>
        private void CreateMansardaStrop(CMat44 ecsRez, CMegaObj3D mainStrop, int idx, double kolencniZid)
        {
            CMat44 cmp2 = ecsRez.Clone();
            cmp2.MoveRel(0, 0, cmp2.VectorZ.z < 0 ? -room.DebStropa / 2 : room.DebStropa / 2);
            CMegaObj3D strop2 = Obj3D.CreateCuboid(maxDim, maxDim, room.DebStropa, cmp2);

            CMegaObj3D aObj = GetVirtualTool();
            CMegaObj3D bObj = Obj3D.BodySubtract(aObj, strop2, true, true, null);
            bObj.ecs = new CMat44(new CPoint3D(0, 0, -room.Visina));
            bObj.attr = mainStrop.attr.Clone();

            Top strop = new Top(room);
            strop.name = "TopM_" + room.Mac3D.name + "_" + idx.ToString();
            strop.KolencniZid = kolencniZid;
            // The attic ceiling idx takes list slot idx + 1 because slot 0 holds the main ceiling;
            // an existing slot passes on its Hidden flag and cuts.
            if (idx + 1 < Tops.Count)
            {
                strop.Hidden = Tops[idx + 1].Hidden;
                strop.Izrezi.AddRange(Tops[idx + 1].Izrezi);
                Tops[idx + 1] = strop;
            }
            else
            {
                Tops.Add(strop);
            }
            CMegaObj3D newStrop = strop.CreateIzrezi(bObj);
            newStrop.appl.id = 2;
            newStrop.appl.L1 = 1;
            strop.AddItem(newStrop);
            strop.Position = room.Mac3D.Position;
            strop.Position.z = room.Visina;
        }

        /// <summary>
        /// Combines, through BodySubtract, a cube of side 2 * maxDim at the origin and a prism of
        /// the room's offset wall outline as tall as the room height plus the ceiling thickness.
        /// </summary>
        private CMegaObj3D GetVirtualTool()
        {
            CMat44 mat = new CMat44();
            CMegaObj3D virt = Obj3D.CreateCuboid(2 * maxDim, 2 * maxDim, 2 * maxDim, mat);
            List<CPolyPt> lp = room.MainWalls.Poly.GetParallelPolylinePoints(-room.DebTelvoro, ParaPolyPtFlags.FALSE);
            CMegaObj3D walls = Obj3D.CreatePrism(lp, room.Visina + room.DebStropa, mat);

            return Obj3D.BodySubtract(walls, virt, true, true, null);
        }

        /// <summary>
        /// Each attic slab is cut by the plane of every other attic slab, taken from that slab's
        /// body transform; the main ceiling is neither cut nor used. A failed cut keeps the body
        /// from the step before, and fewer than two tops leave nothing to do.
        /// </summary>
        private void CutMansardaStropi()
        {
            if (Tops.Count <= 1) { return; }
            CMat44 matvR;
            CMegaObj3D mainStrop, aObj, newStrop;
            for (int i = 1; i < Tops.Count; i++)
            {
                aObj = (CMegaObj3D)Tops[i].Items[0];
                newStrop = aObj;
                for (int j = 1; j < Tops.Count; j++)
                {
                    if (i == j) { continue; }
                    mainStrop = (CMegaObj3D)Tops[j].Items[0];
                    matvR = mainStrop.GetBodyTransform();
                    newStrop = (matvR.VectorZ.z < 0) ? aObj.CutBodyPlane(true, matvR) : aObj.CutBodyPlane(false, matvR);
                    if (newStrop == null)
                    {
                        newStrop = aObj;
                        continue;
                    }
                    aObj = newStrop;
                }
                Tops[i].Items[0] = newStrop;
            }
        }

        /// <summary>
        /// Points each cut's Wall at the wall of the given set with the same name, so cuts follow
        /// rebuilt walls; a cut with no match keeps its old wall.
        /// </summary>
        internal void RefreshWallsInIzrezi(WallSet MainWalls)
        {
            foreach (Top top in Tops)
            {
                foreach (IzrezBase izrez in top.Izrezi)
                {
                    foreach (Wall wall in MainWalls.Walls)
                    {
                        if (izrez.Wall.name == wall.name)
                        {
                            izrez.Wall = wall;
                            break;
                        }
                    }
                }
            }
        }
    }
}
