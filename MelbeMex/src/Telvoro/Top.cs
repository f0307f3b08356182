/*
 * A Top is one ceiling slab macro of a room. Prepare builds the slab as a prism from the room's
 * wall outline offset by minus the wall thickness, with the ceiling thickness, colour, material
 * info and the application ids 2 and 1 that GetAllTops looks for, and then writes the macro info.
 * ProcessMinfo reads that info back, including the cuts stored under "Izrez" keys, and the cut
 * methods subtract one cuboid per cut from the slab body.
 */
using System;
using System.Collections.Generic;
using AlsaZo;

namespace Telvoro
{
    public class Top : ElvoRix.Macro3D
    {
        private Room room;

        private ElvoRix.ElemInfo eInfo;
        public bool Hidden;
        public int Idx;
        public double KolencniZid;
        public List<IzrezBase> Izrezi;

        public Top(Room room) 
            : base() 
        {
            this.room = room;
            eInfo = new ElvoRix.ElemInfo(0);
            Izrezi = new List<IzrezBase>();
        }

        public void ProcessMinfo() 
        {
            // A macro without info keeps its defaults and its cut list untouched.
            if (Minfo.Count == 0) { return; }
            Idx = Minfo.ReadInteger("Idx");
            Hidden = Minfo.ReadBool("Hidden");
            KolencniZid = Minfo.ReadFloat("KolencniZid");
            FillIzreziList();
        }

        private void FillIzreziList()
        {
            Izrezi.Clear();
            // Each stored cut is rebuilt from its string, in the order the keys are returned.
            List<string> values = Minfo.GetValuesOfKeysStartingWith("Izrez");
            IzrezBase izrez;
            foreach (string v in values)
            {
                izrez = IzrezBase.GetFromString(v, room, null);
                Izrezi.Add(izrez);
            }
        }

        public void Prepare() {
            Clear();
            ProcessMinfo();
            List<CPolyPt> poly = room.MainWalls.Poly.GetParallelPolylinePoints(-room.DebTelvoro, ParaPolyPtFlags.FALSE);
            CMegaObj3D strop = Obj3D.CreatePrism(poly, room.DebStropa, null);
            if (strop != null) 
            {
                strop.attr.rgb = room.ColStrop.Col;
                this.name = "Top_" + room.Mac3D.name;
                eInfo.Info.Clear();
                eInfo.Info.Add("$WALL_TOP");
                eInfo.Info.Add("$hole$");
                eInfo.Info.Add(MegaRAY.MRitem.GetMaterialNameFromFullName(room.MRstrop));
                strop.attr.iID = eInfo.StoreInfo();
                strop.appl.id = 2;
                strop.appl.L1 = 1;
                this.AddItem(strop);
                PrepareMinfo(Idx);
                // The slab is placed at the room's position, raised to the room height.
                this.Position = room.Mac3D.Position;
                this.Position.z = room.Visina;
            }
        }

        internal void PrepareMinfo(int idx)
        {
            Minfo.Clear();
            Minfo.Add("Type", "WallTop");
            Minfo.Add("Idx", idx);
            Minfo.Add("Hidden", Hidden);
            Minfo.Add("KolencniZid", KolencniZid);
            this.AddIzreziToMinfo();
        }

        public void AddIzreziToMinfo()
        {
            int count = 0;
            foreach (IzrezBase izrez in Izrezi)
            {
                // Keys are numbered from 0 in list order, the scheme EditIzrez relies on when it
                // renumbers.
                Minfo.Add("Izrez" + count.ToString(), izrez.ToString());
                ++count;
            }
        }

        /// <summary>
        /// Applies the cuts in list order, each to the body left by the one before; only
        /// IzrezSubstMacBase cuts change the body, and when no subtraction succeeds the input body
        /// is returned.
        /// </summary>
        public CMegaObj3D CreateIzrezi(CMegaObj3D strop) 
        {
            CMegaObj3D retVal = strop;
            foreach (IzrezBase izrez in Izrezi)
            {
                izrez.PrepareData();
                if (izrez is IzrezSubstMacBase) 
                {
                    retVal = SubtractIzrez(strop, izrez);
                    (izrez as IzrezSubstMacBase).AddMcMacros(strop, this);
                    strop = retVal;
                }
            }
            return retVal;
        }

        private CMegaObj3D SubtractIzrez(CMegaObj3D strop, IzrezBase izrez) 
        {
            CMegaObj3D retVal = strop;
            double iHeight = izrez.Height; // višina izreza
            double iWidth = izrez.Width; // širina izreza
            double curDebStrop = room.DebStropa;
            double kolenskiZid = this.KolencniZid;
            double length0, length, phiD;
            double dist = izrez.Odmik;

            CMat44 matK = strop.GetBodyTransform();
            // phiD is the slope of the slab, the angle between its Z axis and the vertical. With
            // phiD = 45°, height 1000, thickness 200 and no knee wall, length = 282.8 + 707.1 =
            // 989.9 and length0 = 707.1 + 282.8 = 989.9.
            phiD = Math.Acos(Math.Abs(matK.VectorZ.z));
            Wall wall = izrez.Wall;
            length = kolenskiZid + curDebStrop / Math.Cos(phiD) + iHeight * Math.Sin(phiD);
            length0 = iHeight * Math.Cos(phiD) + curDebStrop / Math.Sin(phiD);

            CMat44 ecsSetup = new CMat44();
            // On side true the offset is measured from the far end of the wall, putting the centre
            // at DolTelvoro − Odmik − Width/2; otherwise it lies at Odmik + Width/2 from the
            // start.
            if (izrez.Side)
            {
                ecsSetup.Move(wall.DolTelvoro - iWidth - dist + iWidth / 2, -length0 / 2, length / 2);
            }
            else
            {
                ecsSetup.Move(dist + iWidth / 2, -length0 / 2, length / 2);
            }
            CMat44 ecs = ecsSetup * wall.Items[0].ecs;
            CMegaObj3D ppObj = Obj3D.CreateCuboid(iWidth, length0, length, ecs);

            CMegaObj3D mObj2 = Obj3D.BodySubtract(ppObj, strop, true, false, null);
            // When the subtraction gives nothing the slab comes back unchanged.
            if (mObj2 != null) {
                mObj2.ecs.AssignFrom(strop.ecs);
                retVal = mObj2;
            }

            return retVal;
        }

        /// <summary>
        /// The cut must already be in Izrezi, since its info key uses the last list index. Cuts
        /// that are not IzrezSubstMacBase return without any change to the macro info.
        /// </summary>
        public void CreateNewIzrez(IzrezBase izrez) {
            CMegaObj3D strop = (CMegaObj3D)this.Items[0];
            if (izrez is IzrezSubstMacBase)
            {
                CMegaObj3D stropMod = SubtractIzrez(strop, izrez);
                if (stropMod == null) { return; }

                strop.ExChangeEntity(stropMod);
                // The new body's translation is made relative to the macro position.
                stropMod.ecs.Translation = stropMod.ecs.Origin - this.Position;

                izrez.PrepareData();
                (izrez as IzrezSubstMacBase).AddMcMacros(stropMod, this);
                this.InsertMCmacros();
            }
            else
            {
                return;
            }
            Minfo.Add("Izrez" + (Izrezi.Count - 1).ToString(), izrez.ToString());
            this.ExChangeMacroInfo();
            Megacad.Savecount();
        }
    }
}
