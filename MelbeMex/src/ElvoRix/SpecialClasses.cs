/*
 * Macro helpers for moving, serializing and inserting macros. MacMove lets the user click macros
 * one after another and moves or rotates each, either to absolute values or relative to its
 * current placement. MegacadXmlItem wraps one entity for XML serialization, sorted by type, with
 * body data and entity info attached. Macro3D extends Macro with placement options that become
 * CPlaceMac flags, an optional dictionary view of its info strings, and a list of sub-macros
 * inserted after the macro's content; FindLastId finds where that content ends by walking all
 * entities with shared static counters.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;
using ElvoRix.MTpro;
using AlsaZo;

namespace ElvoRix
{
    #region Macro Move function

    ///Special class for moving active macro
    public class MacMove
    {
        public MacMove(double moveX, double moveY, double moveZ, double rotAngle, bool useMacRot, bool relative)
        {
            // Repeats until ClickMacro returns null, moving each clicked macro with the same
            // parameters.
            while(true)
            {
                //Click macro
                MTproMacro mac = MTproMacro.ClickMacro();
                if (mac == null)
                    return;
                
                //Move function
                Move(mac, moveX, moveY, moveZ, rotAngle, useMacRot, relative);
                
            }
        }

        public static void Move(MTproMacro mac, double moveX, double moveY, double moveZ, double rotAngle, bool useMacRot,
            bool relative, bool savecount=true )
        {
            // With relative false, the inputs are absolute coordinates and rotAngle is the
            // absolute angle that the macro takes.
            double x = moveX;
            double y = moveY;
            double z = moveZ;
            double rotAng = rotAngle;

            if (mac == null)
                return;

            //Get positions if move relative
            if (relative)
            {
                // With useMacRot the offset is taken in the macro's rotated axes; e.g. Phi π/2,
                // moveX 10, moveY 0 moves the macro 10 along world y.
                if (useMacRot)
                {
                    x = mac.Position.x + moveX * Math.Cos(mac.Phi) - moveY * Math.Sin(mac.Phi);
                    y = mac.Position.y + moveX * Math.Sin(mac.Phi) + moveY * Math.Cos(mac.Phi);
                }
                else
                {
                    x = mac.Position.x + moveX;
                    y = mac.Position.y + moveY;
                }

                // The z offset and the angle are added the same way whether or not useMacRot is
                // set.
                z = mac.Position.z + moveZ;
                rotAng = mac.Phi + rotAngle;
            }

            //Move
            mac.MoveAndRotate(x, y, z, rotAng);
            if (savecount)
                Megacad.Savecount();
        }
    }

    #endregion
        
    #region MegacadXmlItem
    /// <summary>
    /// Class for MegaCAD XmlSerialization - usage 2D04_GetEnts
    /// - this entity is higher in hierarchy than CMegaEntity, Dictionary, CAdf, CMat44 (=>)
    /// </summary>
    public class MegacadXmlItem
    {
        public CMegaEntity Ent { get; set; }
        public CAdf Adf { get; set; }
        public EInfo Einfo { get; set; }
        public MTproMacro MTproMac { get; set; }
        public Macro3D Mac3D { get; set; }

        /// <summary>
        /// A parameterless constructor is required by XmlSerializer; it leaves all properties null.
        /// </summary>
        public MegacadXmlItem()
        {
        }
        public MegacadXmlItem(CMegaEntity ent)
        {
            // The first matching type wins: MTproMacro, then Macro3D, otherwise the entity goes to
            // Ent.
            if (ent is MTproMacro)
                MTproMac = ent as MTproMacro;
            else if (ent is Macro3D)
                Mac3D = ent as Macro3D;
            else
                Ent = ent;

            //body -> Adf
            if (ent is CMegaObj3D)
                Adf = Megacad.Call.BodyToAdf(ent as CMegaObj3D);

            //Einfo
            if (ent.attr.iID > 0)
                Einfo = new EInfo(ent.attr.iID);
        }
    }
    #endregion
    #region Macro3D
    ///Macro3D object
    public class Macro3D : Macro
    {
        /// <summary>
        /// Decides whether Minfo is read from and written back to the Info strings; constructors
        /// set it before Init.
        /// </summary>
        protected bool useDicForMinfo;
        
        /// <summary>
        /// These runtime options, with Mcs and Dcs, are excluded from XML and become CPlaceMac
        /// settings in CreateMacro.
        /// </summary>
        [XmlIgnore]
        public bool TakeDpt;
        [XmlIgnore]
        public bool Only1;
        [XmlIgnore]
        public bool NoSaveCount;
        [XmlIgnore]
        public CMat44 Mcs;
        [XmlIgnore]
        public CMat44 Dcs;

        #region Properties

        /// <summary>
        /// Sub-macros queued by AddMCmacro and inserted by the InsertMCmacros methods.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public List<McMacro> MacroList {get; private set;}
        
        [XmlIgnore]
        [Browsable(false)]
        public DictionaryInfo Minfo { get; private set; }

        //For serialization Items and macro list
        public List<MegacadXmlItem> XmlItems { get; set; }
        #endregion

        #region Constructor and main methods
        
        ///Constructors
        private void Init()
        {
            // Defaults turn on TakeDpt, ONLY_1 and NO_SAVECOUNT; the collections are created anew.
            TakeDpt = true;
            Only1 = true;
            NoSaveCount = true;

            MacroList = new List<McMacro>();
            Minfo = new DictionaryInfo();
            XmlItems = new List<MegacadXmlItem>();
        }
        public Macro3D()
        {
            useDicForMinfo = true; 
            Init(); 
        }
        public Macro3D(string name) 
        {
            useDicForMinfo = true;
            this.name = name; 
            Init(); 
        }
        public Macro3D(CMegaMacro mac, bool useDicForMinfo)
        {
            this.useDicForMinfo = useDicForMinfo;

            Init();

            if (mac == null)
                return;

            // info is taken from mac before base.AssignFrom; Minfo is parsed from Info only when
            // useDicForMinfo is true, then ReadMacroPos reads the placement.
            info = mac.info;
            base.AssignFrom(mac);

            if(useDicForMinfo)
                Minfo.ReadFromList(Info);

            ReadMacroPos();
        }
        public Macro3D(Macro mac)
        {
            useDicForMinfo = true;

            Init();

            if (mac == null)
                return;

            base.AssignFrom(mac);
            // This constructor always parses Minfo, since useDicForMinfo is forced true.
            Minfo.ReadFromList(Info);
            
            ReadMacroPos();
        }
        public void AssignFrom(Macro mac)
        {
            id = mac.id;
            name = (string) mac.name.Clone();

            attr.AssignFrom(mac.attr);
            appl.AssignFrom(mac.appl);
            ecs.AssignFrom(mac.ecs);

            Info.Clear();
            foreach (string s in mac.Info)
                Info.Add((string) s.Clone());

            // Info strings are cloned one by one, but Items receives the same entity references,
            // so both macros share their sub-entities.
            Items.Clear();
            Items.AddRange(mac.Items);
        }
        public void AssignTo(Macro3D mac)
        {
            mac.AssignFrom(this);
            // Minfo is handed over by reference, so both macros share one dictionary afterwards.
            mac.Minfo = Minfo;
        }

        public void Clear()
        {
            Items.Clear();
            MacroList.Clear();

            Info.Clear();
            Minfo.Clear();

            name = "?.mac";
        }

        //Is mac entity body (works only with Mcad editor)
        public bool GetMacEntity(uint id)
        {
            // Returns false without changing this macro when the id is missing or not a macro;
            // otherwise the macro is cleared and reloaded.
            var ent = Entity.GetEntity(id);
            if (ent == null)
                return false;

            if (!(ent is CMegaMacro))
                return false;

            Clear();
            base.AssignFrom(ent as CMegaMacro);

            if (useDicForMinfo)
                Minfo.ReadFromList(Info);

            ReadMacroPos();

            return true;
        }
        #endregion

        #region Methods macro

        public override uint CreateMacro()
        {
            return CreateMacro(0);
        }
        public override uint CreateMacro(uint idPrev, CPoint3D bpt = null)
        {
            // A fresh CPlaceMac is built each call, so earlier flags do not carry over; each
            // option adds its flag only when it differs from its default, e.g. Fac 2 with Phi 0
            // sets only SCALE with fac 2.
            Pmac = new CPlaceMac();

            if (Fac != 1)
            {
                Pmac.fac = Fac;
                Pmac.flags |= PlaceMacFlags.SCALE;
            }

            if (Phi != 0)
            {
                Pmac.phi = Phi;
                Pmac.flags |= PlaceMacFlags.ROTATE_Z;
            }

            if (TakeDpt)
            {
                Pmac.dpt = Position;
                Pmac.flags |= PlaceMacFlags.TAKE_DPT;
            }

            if (Only1)
                Pmac.flags |= PlaceMacFlags.ONLY_1;

            if (NoSaveCount)
                Pmac.flags |= PlaceMacFlags.NO_SAVECOUNT;

            if (Mcs != null)
            { 
                Pmac.mcs = Mcs.Clone();
                Pmac.flags |= PlaceMacFlags.MCS;
            }

            if (Dcs != null)
            {
                Pmac.dcs = Dcs.Clone();
                Pmac.flags |= PlaceMacFlags.DCS;
            }

            // Dictionary changes are written into Info before creation so they are stored with the
            // macro.
            if (useDicForMinfo)
                Minfo.ToList(Info);

            //creates an empty macro
            if (Items.Count == 0)
                CreateEmptyMacro(idPrev, bpt);
            else
                base.CreateMacro(idPrev, bpt);

            // Position and angle are re-read from the created macro before its id is returned.
            ReadMacroPos();

            return id;
        }

        public uint ExChangeMacroInfo()
        {
            if (useDicForMinfo)
                Minfo.ToList(Info);

            // info is rebuilt from Info before ExChangeEntity writes the entity back.
            info = Info.ToArray();

            base.ExChangeEntity();

            return id;
        }

        public void MoveAndRotate(double x, double y, double z, double ang)
        {
            // The targets become deltas from Position and Phi; when all four are zero by
            // Compare.IsEqual nothing changes.
            var dx = x - Position.x;
            var dy = y - Position.y;
            var dz = z - Position.z;
            ang -= Phi;

            if (Compare.IsEqual(dx, 0) && Compare.IsEqual(dy, 0) && Compare.IsEqual(dz, 0) && Compare.IsEqual(ang, 0))
                return;

            // Each item except embedded files is rotated by the angle delta about the macro
            // position, translated by the offset, and gets that matrix as its ecs.
            foreach (CMegaEntity ent in Items)
            {
                if (ent is CMegaEmbeddedFile)
                    continue;

                var mat = ent.ecs.Clone();
                mat.Move(-Position);
                mat.RotateAxisZ(ang);
                mat.Move(Position);

                //Translation
                mat.Move(dx,dy, dz);

                ent.ExChangeEntityReplaceEcs(mat);
            }

            {
                // a is the old placement (Phi at Position) and b the new one (Phi plus delta at
                // the target); the matrix MatSolve derives from them is applied to the macro
                // itself.
                var a = new CMat44();
                a.RotateAxisZ(Phi);
                a.Move(Position);

                var b = new CMat44();
                b.RotateAxisZ(Phi + ang);
                b.Move(x, y, z);

                var matZ = Megacad.Call.MatSolve(a, b);

                Megacad.Call.ExChangeEntity(this, matZ);
                Megacad.Redraw();
            }
        }

        public void AddMCmacro(string name, CPlaceMac pmac, uint idPrev, uint eid,
            uint idx, uint lay, uint grp, Color? col = null, string matKey = null)
        {
            // Pmac is cloned so flag and angle changes made during insertion stay off the caller's
            // object; a null color is stored as Color.Empty.
            var m = new McMacro
            {
                Name = name,
                Pmac = (pmac == null) ? null : pmac.Clone(),
                IdPrev = idPrev,
                Eid = eid,
                Idx = idx,
                Layer = lay,
                Group = grp,
                Color = (col != null) ? col.Value : Color.Empty
            };

            m.MatKey = matKey;

            MacroList.Add(m);
        }

        public void InsertMCmacros()
        {
            uint idPrev;
            foreach (McMacro m in MacroList)
            {
                // IdPrev 0 inserts after the last entity of this macro, otherwise after the last
                // entity of the given macro; a FindLastId result of 0 falls back to this macro's
                // id.
                if (m.IdPrev == 0)
                    idPrev = FindLastId(id);
                else
                    idPrev = FindLastId(m.IdPrev);
                if (idPrev == 0)
                    idPrev = id;

                // NO_SAVECOUNT is set on the stored Pmac itself.
                if(m.Pmac != null)
                    m.Pmac.flags |= PlaceMacFlags.NO_SAVECOUNT;

                InsertMacro(m.Name, null, false, m.Pmac, idPrev, m.Eid, 0, null, null, m.Layer,
                    m.Group, 0);
            }
        }

        public void InsertMCmacros2021(bool correctPosition=false)
        {
            uint idPrev;
            foreach (McMacro m in MacroList)
            {
                if (m.IdPrev == 0)
                    idPrev = FindLastId(id);
                else
                    idPrev = FindLastId(m.IdPrev);
                if (idPrev == 0)
                    idPrev = id;

                if (m.Pmac != null)
                {
                    m.Pmac.flags |= PlaceMacFlags.NO_SAVECOUNT;
                    // Each sub-macro takes this macro's rotation; with correctPosition its dpt is
                    // shifted by Position, and as the stored Pmac changes in place, a second call
                    // shifts it again.
                    m.Pmac.phi = Phi;

                    if(correctPosition)
                        m.Pmac.dpt += Position;
                }

                InsertMacro2021(m.Name, m.Pmac, idPrev, m.Eid, 0, null, null, m.Layer, m.Group, m.Color, 0, m.MatKey);
            }
        }

        public void InsertMCmacros2021(int startIndex, string posName)
        {
            uint idPrev;
            // Starts at startIndex, skipping earlier entries, and passes each entry's Idx and
            // posName instead of 0 and null.
            for (int i = startIndex; i<MacroList.Count; i++)
            {
                McMacro m= MacroList[i];
                if (m.IdPrev == 0)
                    idPrev = FindLastId(id);
                else
                    idPrev = FindLastId(m.IdPrev);
                if (idPrev == 0)
                    idPrev = id;

                if (m.Pmac != null)
                    {
                        m.Pmac.flags |= PlaceMacFlags.NO_SAVECOUNT;
                        m.Pmac.phi = Phi;
                    }

                InsertMacro2021(m.Name, m.Pmac, idPrev, m.Eid, m.Idx, posName, 
                    null, m.Layer, m.Group, m.Color, 0, m.MatKey);
            }
        }
        #endregion

        #region Callback function FindLastId
        /// <summary>
        /// Shared by FindLastId and CallbackLoopMac; FindLastId resets cnt, startCnt and selId on
        /// each call.
        /// </summary>
        static uint selId;
        static int cnt;
        static uint lastId;
        static int startCnt;

        static CB_Return CallbackLoopMac(CMegaEntity ent, object objPara)
        {
            // cnt is the nesting depth; returning to startCnt at an END means the selected macro
            // just closed, and DONE comes before lastId is set, so lastId is the entity before
            // that END, or the macro itself when it is empty.
            if (ent.type == MegaType.END)
            {
                if (cnt > 0)
                    cnt--;

                if (cnt == startCnt)
                    return CB_Return.DONE;
            }
            else if (ent.type == MegaType.MACRO)
            {
                // startCnt records the depth outside the selected macro; it stays -1 when the id
                // never appears, and since cnt never drops below 0 the walk then runs to the end.
                if (ent.id == selId)
                    startCnt = cnt;

                cnt++;
            }

            // Updated for every visited entity except the END that stops the walk.
            lastId = ent.id;

            return CB_Return.CONTINUE;
        }

        public static uint FindLastId(uint macId)
        {
            selId = macId;
            cnt = 0;
            startCnt = -1;

            EntityList.EntityLoopEx(MegaTypeFlags.ALL, new EntityCallback(CallbackLoopMac), null, 0);

            // If the walk visits no entity, lastId keeps its value from the previous call.
            return lastId;
        }
        #endregion
    }
    #endregion
}
