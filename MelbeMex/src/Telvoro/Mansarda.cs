/*
 * Reads roof cuts stored as "Rez…" values in the room macro info. Each value is split on ';'. The
 * first three fields are points that fix a local matrix and bring their walls with them, and any
 * later fields name extra walls looked up in the room. ToString writes the same layout back.
 */
using System;
using System.Collections.Generic;
using AlsaZo;

namespace Telvoro {
    class Mansarda {
        private Room room;

        internal List<MansardaRez> Rezi { get; set; }

        internal Mansarda(Room room) {
            this.Rezi = new List<MansardaRez>();
            this.room = room;
        }

        /// <summary>
        /// Clears the list first, so repeated reads replace it. A value with fewer than three
        /// fields parses to null, which is still added, so anything reading Rezi must skip nulls.
        /// </summary>
        internal void ReadData() {
            Rezi.Clear();
            List<String> rez = room.Mac3D.Minfo.GetValuesOfKeysStartingWith("Rez");
            MansardaRez mansardaRez;
            foreach(string str in rez) {
                mansardaRez = MansardaRez.GetFromString(str, room);
                Rezi.Add(mansardaRez);
            }
        }

        internal double GetKolencniZid(Wall wall) {
            foreach(var rez in Rezi) {
                if(rez != null && rez.Contains(wall)) {
                    var s = rez.Points.ToString();
                }
            }
            return 0;
        }
    }

    public class MansardaRez {
        public MansardaRezPoint[] Points { get; set; }
        public List<Wall> Elements { get; set; }

        /// <summary>
        /// Recomputed from the three points on every read.
        /// </summary>
        public CMat44 Lcs { get { return CalcMatrix(); } }

        /// <summary>
        /// There are always three point slots, filled with default points, so Points can be indexed
        /// 0–2 straight away.
        /// </summary>
        public MansardaRez() {
            Points = new MansardaRezPoint[3];
            for(int i = 0; i < Points.Length; i++) {
                Points[i] = new MansardaRezPoint();
            }
            Elements = new List<Wall>();
        }

        /// <summary>
        /// Calculates the matrix from points
        /// </summary>
        private CMat44 CalcMatrix() {
            CPoint3D origin = Points[0].ToPoint3D();
            CPoint3D p2 = Points[1].ToPoint3D();
            CPoint3D p3 = Points[2].ToPoint3D();
            return CMat44.FromPoints(origin, p2, p3);
        }

        public override string ToString() {
            string line = "";
            line += Points[0].ToString() + ";";
            line += Points[1].ToString() + ";";
            line += Points[2].ToString() + ";";
            // Starts at 3 because the first three elements come from the points and are restored
            // from them.
            for(int i = 3; i < Elements.Count; i++)
                line += Elements[i].name + ";";
            return line;
        }

        /// <summary>
        /// Gets the cut from a string
        /// </summary>
        /// <param name="data">The string from owner</param>
        /// <param name="room">Room that holds the walls</param>
        internal static MansardaRez GetFromString(string data, Room room) {
            string[] param = data.Split(';');
            // Fewer than three fields gives null. Empty fields, such as the one after the trailing
            // ';' that ToString writes, and names not found in MainWalls are skipped.
            if(param.Length < 3) return null;
            Wall w;
            MansardaRez retVal = new MansardaRez();
            retVal.Points[0] = MansardaRezPoint.GetFromString(param[0], room);
            retVal.Points[1] = MansardaRezPoint.GetFromString(param[1], room);
            retVal.Points[2] = MansardaRezPoint.GetFromString(param[2], room);
            retVal.Elements.Add(retVal.Points[0].Wall);
            retVal.Elements.Add(retVal.Points[1].Wall);
            retVal.Elements.Add(retVal.Points[2].Wall);

            for(int i = 3; i < param.Length; i++) {
                if(!string.IsNullOrEmpty(param[i])) {
                    w = room.MainWalls.FindWall(param[i]);
                    if(w != null)
                        retVal.Elements.Add(w);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Matches walls by name, not by reference.
        /// </summary>
        internal bool Contains(Wall wall) {
            foreach(Wall w in Elements) {
                if(w.name == wall.name) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the Odmik of the first point whose Type is true, or 0 when there is none.
        /// </summary>
        internal double GetKolencniZid() {
            foreach(var p in Points) {
                if(p.Type == true) {
                    return p.Odmik;
                }
            }
            return 0;
        }
    }

}
