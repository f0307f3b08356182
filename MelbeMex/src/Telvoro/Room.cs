using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AlsaZo;
using ElvoRix;
using VelraLin.LanguageSupport;

namespace Telvoro
{
    /// <summary>
    /// A room of the room planning: one macro (Mac3D, named "Room...") that holds the floor slab,
    /// the main walls (MainWalls), the partition walls (SubWallSets) and the ceilings (Tops). The
    /// room's values are kept in the macro's info; the dimensions and colours of the last new
    /// room are also saved as defaults (Telvoro.xml). Wall points are relative to Mac3D.Position.
    /// </summary>
    public class Room
    {
        public Room()
        {
            Mac3D = new Macro3D("Room");
            MainWalls = new WallSet(this, null);
            SubWallSets = new List<WallSet>();
            Tops = new TopSet(this);
            Mansarda = new Mansarda(this);
            Visina = 2500;
            DebTelvoro = 100;
            DebStropa = 100;
            Dolzina = 4000;
            Sirina = 3000;
            Rectangular = true;
            ColTelvoro = new Colour(System.Drawing.Color.LightGray);
            ColStrop = new Colour(System.Drawing.Color.White);
            ColDno = new Colour(System.Drawing.Color.SandyBrown);
            MRstene = "";
            MRstrop = "";
            MRdno = "";
        }

        #region Values (saved as defaults and in the room's info)

        [CategoryEx("Osnovni podatki"), DisplayNameEx("Višina"), DescriptionEx("Višina")]
        public double Visina { get; set; }

        [CategoryEx("Osnovni podatki"), DisplayNameEx("Debelina sten"), DescriptionEx("Debelina sten")]
        public double DebTelvoro { get; set; }

        [CategoryEx("Osnovni podatki"), DisplayNameEx("Debelina stropa"), DescriptionEx("Debelina stropa")]
        public double DebStropa { get; set; }

        /// <summary>
        /// Outline of a rectangular room: length along x and width along y.
        /// </summary>
        [CategoryEx("Osnovni podatki"), DisplayNameEx("Dolžina"), DescriptionEx("Dolžina")]
        public double Dolzina { get; set; }

        [CategoryEx("Osnovni podatki"), DisplayNameEx("Širina"), DescriptionEx("Širina")]
        public double Sirina { get; set; }

        /// <summary>
        /// The outline is a Dolzina x Sirina rectangle; otherwise it is drawn point by point.
        /// </summary>
        [CategoryEx("Osnovni podatki"), DisplayNameEx("Pravokotna"), DescriptionEx("Pravokotna")]
        [AdvProperyGridControl.UseCheckBox()]
        public bool Rectangular { get; set; }

        [CategoryEx("Barve"), DisplayNameEx("Barva sten"), DescriptionEx("Barva sten")]
        public Colour ColTelvoro { get; set; }

        [CategoryEx("Barve"), DisplayNameEx("Barva stropa"), DescriptionEx("Barva stropa")]
        public Colour ColStrop { get; set; }

        [CategoryEx("Barve"), DisplayNameEx("Barva dna"), DescriptionEx("Barva dna")]
        public Colour ColDno { get; set; }

        /// <summary>
        /// Render materials (full names) of walls, ceiling and floor.
        /// </summary>
        [CategoryEx("Materiali"), DisplayNameEx("Material sten"), DescriptionEx("Material sten")]
        public string MRstene { get; set; }

        [CategoryEx("Materiali"), DisplayNameEx("Material stropa"), DescriptionEx("Material stropa")]
        public string MRstrop { get; set; }

        [CategoryEx("Materiali"), DisplayNameEx("Material dna"), DescriptionEx("Material dna")]
        public string MRdno { get; set; }

        #endregion

        #region Parts

        [XmlIgnore]
        public Macro3D Mac3D { get; private set; }

        [XmlIgnore]
        public WallSet MainWalls { get; private set; }

        [XmlIgnore]
        public List<WallSet> SubWallSets { get; private set; }

        [XmlIgnore]
        public TopSet Tops { get; private set; }

        /// <summary>
        /// Attic cut planes of the room.
        /// </summary>
        internal Mansarda Mansarda { get; private set; }

        /// <summary>
        /// An existing room is being edited: its position stays where it is.
        /// </summary>
        [XmlIgnore]
        public bool EditMode { get; set; }

        /// <summary>
        /// New outlines are partition walls inside the room, relative to its position.
        /// </summary>
        [XmlIgnore]
        public bool SubWallMode { get; set; }

        #endregion

        #region New room

        /// <summary>
        /// The outline of new walls, relative to the room's position. A rectangle of Dolzina x
        /// Sirina is placed at a picked corner (an edited room keeps its first corner); any other
        /// outline is picked point by point until the user cancels. Returns null when cancelled
        /// or with fewer than two points. A new room keeps the position 0 with its outline in the
        /// drawing's coordinates, as FJXML builds one: REZ reads a wall not yet placed, and EIZR
        /// places a rebuilt wall, without the room's position.
        /// </summary>
        public Polyline GetNewPolyline(bool rectangular)
        {
            CPoint3D origin = Mac3D.Position;
            if (rectangular)
            {
                CPoint2D pnt = EditMode ? MainWalls.Poly.ppt[0].pnt : new CPoint2D();
                if (!EditMode && !SubWallMode)
                {
                    Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Telvoro.Corner", "Kot prostora"));
                    if (!Megacad.Call.GetPnt(pnt, true))
                        return null;
                }
                Polyline rect = new Polyline();
                rect.AddPoint(new CPolyPt(0, pnt.x, pnt.y));
                rect.AddPoint(new CPolyPt(0, pnt.x + Dolzina, pnt.y));
                rect.AddPoint(new CPolyPt(0, pnt.x + Dolzina, pnt.y + Sirina));
                rect.AddPoint(new CPolyPt(0, pnt.x, pnt.y + Sirina));
                rect.AddPoint(new CPolyPt(0, pnt.x, pnt.y));
                return rect;
            }

            List<CPoint2D> points = new List<CPoint2D>();
            Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Telvoro.Points", "Točke sten"));
            while (true)
            {
                CPoint2D pnt = new CPoint2D();
                if (!Megacad.Call.GetPnt(pnt, true))
                    break;
                points.Add(pnt);
            }
            if (points.Count < 2)
                return null;

            Polyline poly = new Polyline();
            foreach (CPoint2D p in points)
                poly.AddPoint(new CPolyPt(0, p.x - origin.x, p.y - origin.y));
            return poly;
        }

        /// <summary>
        /// Takes Dolzina and Sirina from the rectangular outline of the main walls.
        /// </summary>
        public void ExtractDimensions()
        {
            if (MainWalls.Poly == null)
                MainWalls.SetPolyline();
            CPolyPt[] ppt = MainWalls.Poly.ppt;
            if (ppt == null || ppt.Length < 3)
                return;
            Dolzina = CPoint2D.DistanceBetween(ppt[0].pnt, ppt[1].pnt);
            Sirina = CPoint2D.DistanceBetween(ppt[1].pnt, ppt[2].pnt);
        }

        /// <summary>
        /// Builds the room in the drawing: the room macro with its floor, the main walls and the
        /// ceilings. MainWalls.Poly must be set.
        /// </summary>
        public void CreateNewRoom()
        {
            WriteMinfo();
            new Bottom(this).Create();
            MainWalls.DebTelvoro = DebTelvoro;
            MainWalls.Prepare(0);
            MainWalls.Create(true);
            for (int i = 0; i < SubWallSets.Count; i++)
            {
                SubWallSets[i].Prepare(i + 1);
                SubWallSets[i].Create(false);
            }
            Tops.Prepare();
            Tops.Create();
            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Replaces the room in the drawing by a new build from its current values (walls keep
        /// their cuts, hidden parts stay hidden; walls past a shorter outline go).
        /// </summary>
        public void Redraw()
        {
            if (Mac3D.id != 0)
                Mac3D.DeleteMacro();
            Mac3D.id = 0;
            Mac3D.Items.Clear();
            int segs = MainWalls.Poly.ppt.Length - 1;
            if (MainWalls.Walls.Count > segs)
                MainWalls.Walls.RemoveRange(segs, MainWalls.Walls.Count - segs);
            CreateNewRoom();
        }

        /// <summary>
        /// Adds a partition wall set drawn by the user to the room clicked before.
        /// </summary>
        public void CreateNewSubWall()
        {
            Polyline poly = GetNewPolyline(false);
            if (poly == null)
                return;
            WallSet wallSet = new WallSet(this, null);
            wallSet.Poly = poly;
            wallSet.DebTelvoro = DebTelvoro;
            SubWallSets.Add(wallSet);
            wallSet.Prepare(SubWallSets.Count);
            wallSet.Create(false);
            Megacad.Savecount();
        }

        private void WriteMinfo()
        {
            Mac3D.Minfo.Clear();
            Mac3D.Minfo.Add("Type", "Room");
            Mac3D.Minfo.Add("Visina", Visina);
            Mac3D.Minfo.Add("DebTelvoro", DebTelvoro);
            Mac3D.Minfo.Add("DebStropa", DebStropa);
            Mac3D.Minfo.Add("Rectangular", Rectangular);
            Mac3D.Minfo.Add("ColTelvoro", ColTelvoro.ToString());
            Mac3D.Minfo.Add("ColStrop", ColStrop.ToString());
            Mac3D.Minfo.Add("ColDno", ColDno.ToString());
            Mac3D.Minfo.Add("MRstene", MRstene ?? "");
            Mac3D.Minfo.Add("MRstrop", MRstrop ?? "");
            Mac3D.Minfo.Add("MRdno", MRdno ?? "");
            int idx = 0;
            foreach (MansardaRez rez in Mansarda.Rezi)
            {
                if (rez != null)
                    Mac3D.Minfo.Add("Rez" + (idx++).ToString(), rez.ToString());
            }
        }

        #endregion

        #region Existing room

        /// <summary>
        /// Lets the user click a room; the room's macro becomes Mac3D.
        /// </summary>
        public bool ClickRoom()
        {
            MtEntity mt = new MtEntity();
            if (!mt.ClickLoopMac())
                return false;
            return LoadRoom(mt.MasterMacId);
        }

        private bool LoadRoom(uint id)
        {
            CMegaMacro mac = Megacad.Call.GetEntity(id) as CMegaMacro;
            if (mac == null || mac.name == null || !mac.name.StartsWith("Room"))
                return false;
            Mac3D = new Macro3D(mac, true);
            Mac3D.FillItems();
            return true;
        }

        /// <summary>
        /// Reads the clicked room's values and parts from its macro. False when the macro is not
        /// a room.
        /// </summary>
        public bool ProcessMinfo()
        {
            DictionaryInfo info = Mac3D.Minfo;
            if (info.ReadString("Type", "") != "Room")
                return false;
            Visina = info.ReadFloat("Visina", Visina);
            DebTelvoro = info.ReadFloat("DebTelvoro", DebTelvoro);
            DebStropa = info.ReadFloat("DebStropa", DebStropa);
            Rectangular = info.ReadBool("Rectangular", false);
            ColTelvoro = info.ReadColor("ColTelvoro", ColTelvoro.Col);
            ColStrop = info.ReadColor("ColStrop", ColStrop.Col);
            ColDno = info.ReadColor("ColDno", ColDno.Col);
            MRstene = info.ReadString("MRstene", "");
            MRstrop = info.ReadString("MRstrop", "");
            MRdno = info.ReadString("MRdno", "");

            MainWalls = new WallSet(this, null);
            SubWallSets.Clear();
            Tops = new TopSet(this);
            foreach (CMegaMacro mac in SubMacros(Mac3D.Items))
            {
                if (mac.name.StartsWith("MainWalls_"))
                {
                    MainWalls = new WallSet(this, mac);
                    LoadWalls(MainWalls);
                }
                else if (mac.name.StartsWith("SubWall_"))
                {
                    WallSet wallSet = new WallSet(this, mac);
                    LoadWalls(wallSet);
                    SubWallSets.Add(wallSet);
                }
                else if (mac.name.StartsWith("TopSet_"))
                {
                    Tops.GetMacEntity(mac.id);
                    Tops.FillItems();
                    List<Top> tops = new List<Top>();
                    foreach (CMegaMacro topMac in SubMacros(Tops.Items))
                    {
                        Top top = new Top(this);
                        top.GetMacEntity(topMac.id);
                        top.FillItems();
                        top.ProcessMinfo();
                        tops.Add(top);
                    }
                    Tops.Tops.AddRange(tops.OrderBy(t => t.Idx));
                }
            }
            Mansarda.ReadData();
            Tops.RefreshWallsInIzrezi(MainWalls);
            return true;
        }

        private void LoadWalls(WallSet wallSet)
        {
            wallSet.FillItems();
            foreach (CMegaMacro mac in SubMacros(wallSet.Items))
            {
                if (!mac.name.StartsWith("Wall_"))
                    continue;
                Wall wall = new Wall(this, mac);
                wall.ParentId = wallSet.id;
                wallSet.Walls.Add(wall);
            }
            // The outline from the walls, while their bodies are loaded (a wall's redraw needs it).
            wallSet.SetPolyline();
        }

        /// <summary>
        /// The macros directly inside a macro's entity list (entities of deeper macros are
        /// skipped).
        /// </summary>
        private static List<CMegaMacro> SubMacros(List<CMegaEntity> items)
        {
            List<CMegaMacro> result = new List<CMegaMacro>();
            int depth = 0;
            foreach (CMegaEntity ent in items)
            {
                if (ent.type == MegaType.MAC)
                {
                    if (depth == 0 && ent is CMegaMacro && ((CMegaMacro)ent).name != null)
                        result.Add((CMegaMacro)ent);
                    depth++;
                }
                else if (ent.type == MegaType.ENDMAC)
                {
                    depth--;
                }
            }
            return result;
        }

        /// <summary>
        /// Lets the user click a wall of a room; the room is loaded and the wall returned with the
        /// clicked half (ClickedSide) set. Null when the user cancels.
        /// </summary>
        public Wall SelectWall()
        {
            while (true)
            {
                MtEntity mt = new MtEntity();
                if (!mt.ClickLoopMac())
                    return null;
                if (LoadRoom(mt.MasterMacId) && ProcessMinfo())
                {
                    Wall wall = MainWalls.Walls.Concat(SubWallSets.SelectMany(s => s.Walls))
                        .FirstOrDefault(w => w.id == mt.MacId);
                    if (wall != null)
                    {
                        wall.SetClickedSide(mt.P2);
                        return wall;
                    }
                }
                MessageBox.Show(LangSupp.MTpro.LoadString("ClickWall", "Klikniti morate steno."));
            }
        }

        /// <summary>
        /// The wall set with the given macro id, or null.
        /// </summary>
        public WallSet FindWallSet(uint id)
        {
            if (MainWalls.id == id)
                return MainWalls;
            return SubWallSets.FirstOrDefault(s => s.id == id);
        }

        /// <summary>
        /// Draws the outline of the clicked room's main walls as a polyline to be edited with the
        /// CAD's own tools; EndEditPolyline takes it back.
        /// </summary>
        public void EditPolyline()
        {
            if (!ClickRoom() || !ProcessMinfo())
                return;
            if (MainWalls.Poly == null)
                MainWalls.SetPolyline();
            Polyline poly = new Polyline();
            foreach (CPolyPt p in MainWalls.Poly.ppt)
                poly.AddPoint(new CPolyPt(p.mpd, p.pnt.x + Mac3D.Position.x, p.pnt.y + Mac3D.Position.y));
            poly.CreateEntity();
            Mac3D.Minfo.Set("EditPoly", poly.id.ToString());
            Mac3D.ExChangeMacroInfo();
            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Rebuilds the clicked room's walls on the polyline that EditPolyline drew, and deletes
        /// the polyline. The room's outline is a free one from then on.
        /// </summary>
        public void EndEditPolyline()
        {
            if (!ClickRoom() || !ProcessMinfo())
                return;
            uint polyId;
            if (!uint.TryParse(Mac3D.Minfo.ReadString("EditPoly", ""), out polyId))
                return;
            CMegaPolyLine edited = Megacad.Call.GetEntity(polyId) as CMegaPolyLine;
            if (edited == null)
                return;
            Polyline poly = new Polyline();
            foreach (CPolyPt p in edited.ppt)
                poly.AddPoint(new CPolyPt(p.mpd, p.pnt.x - Mac3D.Position.x, p.pnt.y - Mac3D.Position.y));
            edited.Delete();
            MainWalls.Poly = poly;
            Rectangular = false;
            EditMode = true;
            Redraw();
        }

        /// <summary>
        /// Shows the hidden walls and ceilings of the clicked room again.
        /// </summary>
        public void ShowAllObjects()
        {
            if (!ClickRoom() || !ProcessMinfo())
                return;
            List<Macro3D> parts = new List<Macro3D>();
            parts.AddRange(MainWalls.Walls);
            parts.AddRange(SubWallSets.SelectMany(s => s.Walls));
            parts.AddRange(Tops.Tops);
            foreach (Macro3D part in parts)
            {
                if (part.Minfo.ReadBool("Hidden"))
                {
                    part.Minfo.Set("Hidden", false);
                    part.ExChangeMacroInfo();
                }
            }
            uint[] ids = Mac3D.Items.Select(e => e.id).Where(id => id != 0).ToArray();
            Megacad.Call.SetVisibility(ids, SetVisibilityFlags.SHOWONLY | SetVisibilityFlags.NODIALOG);
            Megacad.Redraw();
        }

        /// <summary>
        /// Hides a wall or ceiling and marks it hidden in its info, so a rebuild keeps it hidden.
        /// </summary>
        public static void Hide(Macro3D mac)
        {
            mac.FillItems();
            mac.Minfo.Set("Hidden", true);
            mac.ExChangeMacroInfo();
            List<uint> ids = mac.Items.Select(e => e.id).Where(id => id != 0).ToList();
            ids.Add(mac.id);
            Megacad.Call.SetVisibility(ids.ToArray(), SetVisibilityFlags.HIDEONLY | SetVisibilityFlags.NODIALOG);
            Megacad.Redraw();
        }

        #endregion
    }
}
