/*
 * Builds a room's floor slab as a 3D macro. Prepare offsets the main wall outline by the negative
 * of DebTelvoro and turns it into a prism. The prism is tagged with wall-bottom info and the
 * room's material. Create then passes the collected Items to the room's Mac3D, builds that macro
 * and disposes it.
 */
using ElvoRix;
using AlsaZo;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;

namespace Telvoro
{
    public class Bottom : Macro3D
    {
        private Room room;
        private ElemInfo eInfo;

        public Bottom(Room room)
        {
            this.room = room;
            eInfo = new ElemInfo(0);
        }

        public void Create()
        {
            Prepare();
            room.Mac3D.Items.AddRange(Items);
            room.Mac3D.CreateMacro();
            room.Mac3D.Dispose();
        }

        private void Prepare()
        {
            Clear();
            if (room.MainWalls.Poly == null)
            {
                room.MainWalls.SetPolyline();
            }
            // When no offset outline comes back, Prepare returns with nothing added, so no macro
            // is started or ended.
            List<CPolyPt> ppt = room.MainWalls.Poly.GetParallelPolylinePoints(-room.DebTelvoro, ParaPolyPtFlags.PARA_POLY_PT_0);
            if (ppt == null)
            {
                return;
            }
            CMegaObj3D bottom = Obj3D.CreatePrism(ppt, -50, null);
            if (bottom != null)
            {
                bottom.attr.rgb = room.ColDno.Col;
                // The entries go in the order tag, "$hole$", material, which matches the order
                // ElInfoWall.FillInfo writes for walls.
                eInfo.Info.Add("$WALL_BOTTOM");

                eInfo.Info.Add("$hole$");
                eInfo.Info.Add(MegaRAY.MRitem.GetMaterialNameFromFullName(room.MRdno));
                bottom.attr.iID = eInfo.StoreInfo();
                Info.Add("Type=WallBottom");
                AddMacro(@"Bottom_" + room.Mac3D.name, Info);
                AddItem(bottom);
                AddEndMacro();
            }
            else
            {
                bottom?.Dispose();
            }
        }
    }
}
