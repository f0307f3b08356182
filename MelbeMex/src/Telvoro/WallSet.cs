/*
 * Groups the walls built along one polyline into a single macro. Prepare builds one Wall per
 * segment and carries over openings and Hidden from the walls previously at each index. Create
 * then writes the set macro and each wall as a child macro. SetPolyline rebuilds the polyline from
 * loaded walls, and Redraw deletes the set and repeats Prepare and Create.
 */
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoRix;
using VelraLin;

namespace Telvoro
{
    public class WallSet : Macro3D
    {
        private Room room;

        /// <summary>
        /// Used in sub wall set names and passed to each Wall as subWallIdx.
        /// </summary>
        private int idx;

        public double DebTelvoro { get; set; }

        public Polyline Poly { get; set; }

        public List<Wall> Walls { get; private set; }

        public WallSet(Room room, CMegaMacro mac)
            : base(mac, true)
        {
            this.room = room;

            this.Walls = new List<Wall>();
        }

        /// <summary>
        /// A polyline with n points gives n - 1 walls. Walls beyond that count are left in the list
        /// as they were.
        /// </summary>
        internal void Prepare(int idx)
        {
            this.idx = idx;

            if (this.Poly == null)
            {
                SetPolyline();
            }

            // A zero thickness is taken from the first existing wall.
            if (DebTelvoro == 0 && (Walls.Count != 0))
            {
                DebTelvoro = Walls[0].DebTelvoro;
            }

            for (int i = 0; i < this.Poly.ppt.Length - 1; i++)
            {
                Wall wall = new Wall(this.room, Poly, this.idx, i, DebTelvoro, 0);

                // Copies the openings and the Hidden flag from the wall at the same index so they
                // survive the rebuild.
                if (Walls.Count > 0 && i < this.Walls.Count)
                {
                    wall.Izrezi.AddRange(this.Walls[i].Izrezi);

                    wall.Hidden = this.Walls[i].Hidden;
                }

                wall.PrepareItems();

                if (this.Walls.Count > i)
                {
                    this.Walls[i] = wall;
                }
                else
                {
                    this.Walls.Add(wall);
                }
            }
        }

        /// <summary>
        /// With no walls, nothing is created, not even the set macro. The first iteration names the
        /// set and creates it under the room macro.
        /// </summary>
        internal void Create(bool main)
        {
            for (int i = 0; i < Walls.Count; i++)
            {
                if (i == 0)
                {
                    if (main)
                    {
                        name = "MainWalls_" + room.Mac3D.name;
                    }
                    else
                    {
                        name = "SubWall_" + room.Mac3D.name + "_" + this.idx.ToString();
                    }

                    CreateEmptyMacro(FindLastId(room.Mac3D.id));
                }

                Wall wall = Walls[i];

                wall.CreateRezi();

                // Walls are built relative to the room, so the room position moves them into
                // drawing coordinates.
                wall.Position += this.room.Mac3D.Position;

                wall.CreateMacro(FindLastId(this.id));

                wall.Dispose();

                // Reloads the items from the drawn macro before the MC macros are inserted.
                wall.FillItems();

                wall.InsertMCmacros();

                if (Walls.Count >= (i + 1))
                {
                    if (Walls[i].Hidden)
                    {
                        Room.Hide(wall);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when Poly is null. The first wall contributes its room-relative start point
        /// and its PptEnd; each later wall adds only its PptEnd, so three walls give four points.
        /// </summary>
        public void SetPolyline()
        {
            if (this.Poly == null)
            {
                Poly = new Polyline();
            }
            else
            {
                return;
            }

            bool first = true;

            foreach (Wall wall in this.Walls)
            {
                if (first)
                {
                    Poly.AddPoint(new CPolyPt(0, (wall.Items[0].ecs.Origin - room.Mac3D.Position).ToPoint3D().ToPoint2D()));

                    Poly.AddPoint(new CPolyPt(0, wall.Minfo.ReadPoint2D("PptEnd")));

                    first = false;
                }
                else
                {
                    Poly.AddPoint(new CPolyPt(0, wall.Minfo.ReadPoint2D("PptEnd")));
                }
            }
        }

        internal void Redraw()
        {
            this.DeleteMacro();

            string[] nameParts = name.Split('_');

            // The index is the third part of "SubWall_room_idx" (a '_' in the room name shifts it).
            int idx = MtConvert.StrToInt(nameParts[2]);

            this.Prepare(idx);

            // Passes false, so the set is named as a SubWall.
            this.Create(false);

            Megacad.Savecount();
        }

        /// <summary>
        /// Returns the first wall with an exactly matching name, or null.
        /// </summary>
        public Wall FindWall(string name)
        {
            foreach (Wall wall in this.Walls)
            {
                if (wall.name == name)
                {
                    return wall;
                }
            }

            return null;
        }
    }
}
