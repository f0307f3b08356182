/*
 * Wraps one Megacad macro, a run of entities that sits between a macro header and its end marker
 * in the drawing, and also inserts macro files into the drawing. On the instance side, Info, Items
 * and Pmac hold the macro's text lines, member entities and placement. FillItems rebuilds Items by
 * walking the whole entity list through CallbackLoop, which shares the stack and startStack
 * counters with it. Alternatively, AddItem, AddMacro and AddEndMacro build Items by hand, and
 * CreateMacro then pushes them to Megacad.Call. The static InsertMacro variants insert a file
 * through Megacad.Call.InsertMacro with a per-entity callback. That callback counts macro headers,
 * stamps eids, layers and groups, or recreates entities under a computed transform, and an eidIdx
 * object carries each call's settings into it. Afterwards GetLastValidIDs finds the macro headers
 * the insertion just created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ElvoRix.MTpro;
using MelbeMex;
using VelraLin.LanguageSupport;

namespace AlsaZo
{
    /// <summary>
    /// Represents MEGA Macro
    /// </summary>
    public class Macro : CMegaMacro, IDisposable
    {
        /// <summary>
        /// Set by the first Dispose(bool) call, so later calls skip releasing the 3D items a second
        /// time.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Text lines of the macro. CreateMacro copies them into the base info array, and
        /// AssignFrom and the CMegaMacro constructor fill them from the source macro's info.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public List<string> Info { get; private set; }

        /// <summary>
        /// Member entities of the macro. They come either from FillItems reading the drawing or
        /// from AddItem and its helpers before CreateMacro. The order matters: nested headers and
        /// end markers must stay paired and in sequence.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public List<CMegaEntity> Items { get; private set; }

        /// <summary>
        /// Placement passed to Megacad.Call.CreateMacro. CreateMacro also reads its phi and mcs,
        /// and CreateEmptyMacro replaces it with a fresh one.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public CPlaceMac Pmac { get; set; }

        /// <summary>
        /// Insertion point read back by ReadMacroPos and rounded with CPoint3D.Round(4). It stays
        /// at the default point when the position query fails.
        /// </summary>
        public CPoint3D Position;

        /// <summary>
        /// Rotation angle in radians taken from the macro's placement matrix by ReadMacroPos.
        /// </summary>
        public double Phi;
        /// <summary>
        /// Defaults to 1 in each of the three constructors.
        /// </summary>
        public double Fac;



        /// <summary>
        /// Returns an empty string rather than throwing when the macro has no info lines.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public string InfoFirstLine
        {
            get
            {
                if (Info.Count == 0)
                {
                    return "";
                }

                return Info[0];
            }
        }

        /// <summary>
        /// Overwrites this object's id, name, attributes, application data and coordinate system
        /// with the given macro's values. It then rebuilds Info and Items to match. The base info
        /// array is not copied here; Info is its only home until CreateMacro writes it back.
        /// </summary>
        public void AssignFrom(CMegaMacro mac)
        {
            id = mac.id;
            name = (string) mac.name.Clone();
            attr.AssignFrom(mac.attr);
            appl.AssignFrom(mac.appl);
            ecs.AssignFrom(mac.ecs);
            // Info is cleared first so lines from an earlier macro do not mix with the new ones. A
            // null source info leaves Info empty.
            Info.Clear();

            if (mac.info != null)
            {
                foreach (string str in mac.info)
                {
                    Info.Add((string) str.Clone());
                }
            }

            // FillItems uses the id copied above, so Items ends up holding the members of the
            // source macro in the drawing. It returns without touching Items if that id is 0.
            FillItems();
        }


        /// <summary>
        /// Builds a macro that does not exist in the drawing yet, named with a placeholder file
        /// name. It starts with scale 1 and empty Info and Items.
        /// </summary>
        public Macro()
        {
            name = "?.mac";
            Fac = 1;
            Position = new CPoint3D();
            Info = new List<string>();
            Items = new List<CMegaEntity>();
            Pmac = new CPlaceMac();
        }

        /// <summary>
        /// Same as the parameterless constructor but with a caller-supplied name. AddMacro uses it
        /// to build nested macro headers.
        /// </summary>
        public Macro(string name)
        {
            this.name = name;
            Fac = 1;
            Position = new CPoint3D();
            Info = new List<string>();
            Items = new List<CMegaEntity>();
            Pmac = new CPlaceMac();
        }

        /// <summary>
        /// Wraps a macro that already exists in the drawing. Items stays empty here; Create and
        /// AssignFrom call FillItems separately. The position and angle are read from Megacad at
        /// the end.
        /// </summary>
        public Macro(CMegaMacro mac)
        {
            id = mac.id;
            attr.AssignFrom(mac.attr);
            appl.AssignFrom(mac.appl);
            ecs.AssignFrom(mac.ecs);
            name = mac.name;
            // The base info array and name refer to the same objects the source macro holds, while
            // Info receives its own list of the same strings.
            info = mac.info;
            Info = new List<string>();

            if (mac.info != null)
            {
                foreach (string str in mac.info)
                {
                    Info.Add(str);
                }
            }

            Items = new List<CMegaEntity>();
            Pmac = new CPlaceMac();
            Fac = 1;
            // Needs id to be set first, because the position query is made by id.
            ReadMacroPos();
        }


        /// <summary>
        /// Releases the 3D members through Dispose(true), stops finalization and then disposes the
        /// base object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            base.Dispose();
        }

        /// <summary>
        /// Only 3D entities in Items are disposed. Other items are left alone, and with disposing
        /// false nothing is released; the object is only marked as disposed.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                foreach (CMegaEntity cmegaEntity in Items)
                {
                    if (cmegaEntity is CMegaObj3D)
                    {
                        ((CMegaObj3D) cmegaEntity).Dispose();
                    }
                }
            }

            disposed = true;
        }


        /// <summary>
        ///     Create Macro object from MC object. Init Macro.Items.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Macro Create(uint id)
        {
            // Returns null when the id does not exist or the entity there is not a macro.
            var mac = Megacad.Call.GetEntity(id) as CMegaMacro;
            if (mac == null)
                return null;

            var m = new Macro(mac);
            // The CMegaMacro constructor leaves Items empty, so the members are read from the
            // drawing here.
            m.FillItems();

            return m;
        }

        /// <summary>
        /// Reads the placement of the macro with this id. A negative return from GetMacroPos leaves
        /// Position and Phi as they were.
        /// </summary>
        public void ReadMacroPos()
        {
            // GetMacroPos fills this 3x3 rotation part and dpt. Null is passed for the extra angle
            // output, which is not needed here.
            double[,] mat = new double[3, 3];
            var dpt = new CPoint3D();
            int nRet = Megacad.Call.GetMacroPos(id, mat, dpt, null);
            if (nRet < 0)
                return;

            Position = dpt.Round(4);
            // The angle comes from the first row of the rotation matrix. For example, mat[0,0] = 0
            // and mat[0,1] = 1 give Atan2(1, 0) = π/2, a quarter turn.
            Phi = Math.Atan2(mat[0, 1], mat[0, 0]);
        }

        /// <summary>
        /// Null entities are silently ignored, so callers can pass the result of a failed lookup.
        /// </summary>
        public void AddItem(CMegaEntity ent)
        {
            if (ent == null)
            {
                return;
            }

            Items.Add(ent);
        }

        /// <summary>
        /// Appends a nested macro header to Items; it must be closed later with AddEndMacro so
        /// CreateMacro gets a balanced structure. When eid is 0, the header's application data is
        /// not touched.
        /// </summary>
        public void AddMacro(string name, List<string> info, uint eid = 0, uint flag = 0)
        {
            var mac = new Macro(name);
            if (info != null)
            {
                mac.Info.AddRange(info);
            }

            if (eid != 0)
            {
                mac.appl.id = 1;
                mac.appl.SetEid(eid, flag);
            }

            AddItem(mac);
        }


        /// <summary>
        /// Appends the end marker that closes the latest header added with AddMacro. An eid of 0
        /// leaves its application data unchanged, as in AddMacro.
        /// </summary>
        public void AddEndMacro(uint eid = 0, uint flag = 0)
        {
            var endMacro = new CMegaEndMac();
            if (eid != 0)
            {
                endMacro.appl.id = 1;
                endMacro.appl.SetEid(eid, flag);
            }

            AddItem(endMacro);
        }


        /// <summary>
        /// Returns the id of the last member, or the macro's own id when it has no members. Passing
        /// true first rereads Items from the drawing. Otherwise the answer reflects whatever Items
        /// currently holds, including entities added by hand that may still have id 0.
        /// </summary>
        public uint FindLastID(bool refreshItemsList = false)
        {
            if (refreshItemsList)
                FillItems();

            if (Items.Count == 0)
                return id;
            return Items.Last().id;
        }

        public void CreateEmptyMacro()
        {
            CreateEmptyMacro(0);
        }

        /// <summary>
        /// Places a macro with no content. A placeholder line is added so the macro has one member,
        /// the macro is created at dpt (or at the origin), and then the line is removed.
        /// </summary>
        public void CreateEmptyMacro(uint idPrev, CPoint3D dpt = null)
        {
            Items.Clear();
            // The placeholder line is the only item, so CreateMacro has something to put inside
            // the macro.
            AddItem(new CMegaLine());
            Pmac = new CPlaceMac();
            if (dpt == null)
            {
                Pmac.dpt = new CPoint3D(0, 0, 0);
            }
            else
            {
                Pmac.dpt = dpt.Clone();
            }

            Pmac.flags = PlaceMacFlags.ATTR_ON | PlaceMacFlags.CUT_TEXT;

            // Uses the current Items and the fresh Pmac; this assigns the new macro's id.
            CreateMacro(idPrev);
            // Items is emptied again so this object no longer refers to the placeholder line.
            Items.Clear();
            // The newest valid line in the drawing is taken to be the placeholder just created
            // with the macro, and it is deleted by that id.
            var ids = Megacad.Call.GetLastValidIDs(1, MegaType.LINE);
            Entity.Delete(ids[0]);
        }

        /// <summary>
        /// Creates the macro without a predecessor id and without a base point shift.
        /// </summary>
        public virtual uint CreateMacro()
        {
            return CreateMacro(0, null);
        }

        /// <summary>
        /// Creates the macro in the drawing from Items, Info, Pmac and appl, stores the new id and
        /// returns it. When bpt is given, the coordinate systems of existing members are
        /// temporarily made relative to bpt and unrotated by Pmac.phi during creation, and then
        /// turned back.
        /// </summary>
        public virtual uint CreateMacro(uint idPrev, CPoint3D bpt = null)
        {
            // Only items with a nonzero id, meaning entities already in the drawing, get the
            // relative coordinate system. Items built in memory keep theirs.
            if (bpt != null)
            {
                foreach (CMegaEntity ent in Items)
                {
                    if (ent.id != 0)
                    {
                        // Translating by -bpt and then rotating by -phi expresses the entity
                        // relative to the base point, with the placement angle removed.
                        ent.ecs = new CMat44(new CPoint3D(-bpt));
                        ent.ecs.RotateAxisZ(-Pmac.phi);
                    }
                }
            }

            // Megacad.Call.CreateMacro takes the members as an array and reads the text lines from
            // the base info field, so Info must be copied over before the call.
            var entities = Items.ToArray();
            info = Info.ToArray();
            // The returned id replaces this object's id. All later calls such as DeleteMacro,
            // IsExclusive and FillItems use it.
            id = Megacad.Call.CreateMacro(this, entities, Pmac, appl, idPrev);
            // Runs only when a macro coordinate system was supplied and Megacad.CheckVersion
            // accepts the required version. The head data of the new macro is then rewritten with
            // a matrix derived from Pmac.mcs.
            if ((Pmac.mcs != null) && Megacad.CheckVersion(new Version("20.21.01.06")))
            {
                var ent1 = Megacad.Call.GetEntity(id);
                if (ent1 != null)
                {
                    var mat = new double[3, 3];
                    CPoint3D dpt = new CPoint3D();
                    int nRet = Megacad.Call.GetMacroPos(id, mat, dpt, null);
                    if (nRet >= 0)
                    {
                        // The angle of the placed macro, taken from its matrix as in ReadMacroPos,
                        // is applied to Pmac.mcs before its translation is used.
                        double phi = Math.Atan2(mat[0, 1], mat[0, 0]);
                        Pmac.mcs.RotateAxisZ(phi);
                        // The new head matrix is a pure translation by the negated translation of
                        // the rotated mcs. The id returned by ExChangeHeadData becomes the macro's
                        // id.
                        var mcs = new CMat44((-Pmac.mcs.Translation).ToPoint3D());
                        id = Megacad.Call.ExChangeHeadData(id, null, null, mcs);
                    }
                }
            }

            // Undoes the earlier shift: rotating by +phi and then moving by bpt puts each member's
            // coordinate system back where it was before creation.
            if (bpt != null)
            {
                foreach (CMegaEntity ent in Items)
                {
                    ent.ecs.RotateAxisZ(Pmac.phi);
                    ent.ecs.Move(bpt);
                }
            }

            return id;
        }

        public bool DeleteMacro()
        {
            return Megacad.Call.DeleteMacro(id);
        }

        public bool IsExclusive()
        {
            return Megacad.Call.IsMacroExclusive(id);
        }

        /// <summary>
        /// Saves the macro to a file using the ids of the current Items in their order, with the
        /// given base point and flags. Items must be filled first, for example by FillItems, or the
        /// saved set will not match the drawing.
        /// </summary>
        public bool SaveToFile(CPoint3D basePoint, SaveToFlags flags)
        {
            var ids = new List<uint>();
            foreach (CMegaEntity ent in Items)
            {
                ids.Add(ent.id);
            }

            return Megacad.Call.SaveToMac(this, basePoint, ids.ToArray(), flags);
        }


        /// <summary>
        /// Nesting depth while CallbackLoop walks the entity list; each header adds one and each
        /// end marker removes one. startStack holds the depth at which this macro's own header was
        /// found, or -1 while it has not been found yet.
        /// </summary>
        int stack;
        int startStack;

        /// <summary>
        /// Entity-list callback used by FillItems. Once this macro's header appears, it adds every
        /// following entity to Items until the end marker that brings the depth back to the
        /// header's level, and then stops the loop.
        /// </summary>
        private CB_Return CallbackLoop(CMegaEntity ent, object para)
        {
            bool end = false;
            if (ent.type == MegaType.MAC)
            {
                if (ent.id == id)
                {
                    // startStack takes the depth before this header is counted. The header itself
                    // is not added to Items.
                    startStack = stack++;
                    return CB_Return.CONTINUE;
                }
                else
                {
                    // A header of some other macro deepens the nesting. Inside this macro, it is
                    // added to Items below as a nested member.
                    stack++;
                }
            }
            else if (ent.type == MegaType.ENDMAC)
            {
                // Example: the header is found at depth 0, so startStack = 0 and stack = 1. A
                // nested header makes stack 2, its end marker brings it back to 1, and both are
                // added. This macro's own end marker brings stack to 0, which equals startStack.
                stack--;
                if (stack == startStack)
                    end = true;
            }

            // Before this macro's header is found, startStack is -1, so entities of earlier macros
            // only move the counters.
            if (startStack >= 0)
            {
                if (end)
                {
                    // Resetting startStack and returning TERMINATE ends the walk. The closing end
                    // marker is not added to Items.
                    startStack = -1;
                    return CB_Return.TERMINATE;
                }
                else
                {
                    Items.Add(ent);
                }
            }

            return CB_Return.CONTINUE;
        }


        /// <summary>
        /// Rebuilds Items from the drawing for this macro's id. With id 0 it returns without
        /// clearing, so items added by hand to a macro not yet created are kept.
        /// </summary>
        public void FillItems()
        {
            if (this.id == 0)
                return;
            Items.Clear();
            // The counters must be reset before every walk, because CallbackLoop keeps its state
            // across calls in these two fields.
            stack = 0;
            startStack = -1;

            // Walks every entity type; CallbackLoop decides which ones belong to this macro.
            EntityList.EntityLoopEx(MegaTypeFlags.All, new EntityCallback(CallbackLoop));
        }

        public override string ToString()
        {
            return base.ToString() + " - " + name + " - ID: " + id.ToString();
        }

        /// <summary>
        /// Shifts items so that the smallest X and Y among line endpoints and circle centres become
        /// 0. Other types are shifted but do not affect the minimum. With no lines or circles, the
        /// minimum is taken as 0.
        /// </summary>
        public void TransObj()
        {
            double minx = double.MaxValue;
            double miny = double.MaxValue;
            for (int i = 0; i < Items.Count; i++)
            {
                var ent = Items[i];
                if (ent.type == MegaType.LINE)
                {
                    if ((ent as CMegaLine).pntStart.x < minx)
                        minx = (ent as CMegaLine).pntStart.x;
                    if ((ent as CMegaLine).pntStart.y < miny)
                        miny = (ent as CMegaLine).pntStart.y;
                    if ((ent as CMegaLine).pntEnd.x < minx)
                        minx = (ent as CMegaLine).pntEnd.x;
                    if ((ent as CMegaLine).pntEnd.y < miny)
                        miny = (ent as CMegaLine).pntEnd.y;
                }
                else if (ent.type == MegaType.CIRCLE)
                {
                    if ((ent as CMegaCircle).pntCenter.x < minx)
                        minx = (ent as CMegaCircle).pntCenter.x;
                    if ((ent as CMegaCircle).pntCenter.y < miny)
                        miny = (ent as CMegaCircle).pntCenter.y;
                }
            }

            if (minx == double.MaxValue)
                minx = 0;
            if (miny == double.MaxValue)
                miny = 0;

            // Only the types listed in this switch have their coordinates shifted; entities of
            // other types keep theirs. For example, a line from (5,3) to (8,-2) and a circle at
            // (2,7) give minx 2 and miny -2, so the line becomes (3,5)-(6,0) and the circle (0,9).
            for (int i = 0; i < Items.Count; i++)
            {
                var ent = Items[i];
                switch (ent.type)
                {
                    case MegaType.LINE:
                        (ent as CMegaLine).pntStart.x -= minx;
                        (ent as CMegaLine).pntEnd.x -= minx;
                        (ent as CMegaLine).pntStart.y -= miny;
                        (ent as CMegaLine).pntEnd.y -= miny;
                        break;
                    case MegaType.CIRCLE:
                        (ent as CMegaCircle).pntCenter.x -= minx;
                        (ent as CMegaCircle).pntCenter.y -= miny;
                        break;
                    case MegaType.ELLIPSE:
                        (ent as CMegaEllipse).pntCenter.x -= minx;
                        (ent as CMegaEllipse).pntCenter.y -= miny;
                        break;
                    case MegaType.CIRCLEARC:
                        (ent as CMegaCircleArc).pntCenter.x -= minx;
                        (ent as CMegaCircleArc).pntCenter.y -= miny;
                        break;
                    case MegaType.ELLIPSEARC:
                        (ent as CMegaEllipseArc).pntCenter.x -= minx;
                        (ent as CMegaEllipseArc).pntCenter.y -= miny;
                        break;
                    case MegaType.TEXT:
                        (ent as CMegaTextLine).pntStart.x -= minx;
                        (ent as CMegaTextLine).pntStart.y -= miny;
                        break;
                    case MegaType.HDIMENSION:
                    case MegaType.VDIMENSION:
                    case MegaType.DDIMENSION:
                    case MegaType.ADIMENSION:
                    case MegaType.LDIMENSION:
                    case MegaType.RDIMENSION:
                    case MegaType.HOLEDIMENSION:
                        (ent as CMegaDimensionBase).tx -= minx;
                        (ent as CMegaDimensionBase).x1 -= minx;
                        (ent as CMegaDimensionBase).x2 -= minx;
                        (ent as CMegaDimensionBase).x3 -= minx;
                        (ent as CMegaDimensionBase).x4 -= minx;
                        (ent as CMegaDimensionBase).ty -= miny;
                        (ent as CMegaDimensionBase).y1 -= miny;
                        (ent as CMegaDimensionBase).y2 -= miny;
                        (ent as CMegaDimensionBase).y3 -= miny;
                        (ent as CMegaDimensionBase).y4 -= miny;
                        break;
                }
            }
        }

        /// <summary>
        /// Rereads Items from the drawing on every access, replacing the current list when id is
        /// nonzero, and then reports whether any member is a 3D object.
        /// </summary>
        public bool Is3D
        {
            get
            {
                FillItems();
                var item = Items.FirstOrDefault(e => e is CMegaObj3D);
                return item != null;
            }
        }

        public static bool DeleteMacro(uint id)
        {
            return Megacad.Call.DeleteMacro(id);
        }

        public static bool IsExclusive(uint id)
        {
            return Megacad.Call.IsMacroExclusive(id);
        }



        /// <summary>
        /// Returns 0 without calling Megacad when the file name is null or empty. Otherwise it
        /// returns the value Megacad.Call.InsertMacro reports.
        /// </summary>
        public static ushort InsertMacro(string fname)
        {
            if (String.IsNullOrEmpty(fname)) return 0;
            return Megacad.Call.InsertMacro(fname, null, false, null);
        }

        public static ushort InsertMacro(string fname, CPlaceMac pmac, uint idPrev)
        {
            if (String.IsNullOrEmpty(fname)) return 0;
            return Megacad.Call.InsertMacro(fname, null, null, pmac, idPrev);
        }

        public static ushort InsertMacro(string fname, EntityCallback func, object objPara, CPlaceMac pmac, uint idPrev)
        {
            if (String.IsNullOrEmpty(fname)) return 0;
            return Megacad.Call.InsertMacro(fname, func, objPara, pmac, idPrev);
        }

        /// <summary>
        /// Macro-loop callback that writes the given value into each entity's iID attribute and
        /// stores the attributes back. Convert.ToUInt16 throws if the value does not fit in 16
        /// bits, and the caller passes a ushort.
        /// </summary>
        static CB_Return callback(CMegaEntity ent, object objPara)
        {
            ent.attr.iID = Convert.ToUInt16(objPara);
            ent.ExChangeAttribs();
            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Body traversal callback that writes an eid onto each surface subobject; other subobject
        /// types are skipped. It is called from callbackInsMac2021 with the same eidIdx.
        /// </summary>
        static CB_Return cbTraverseAddCamInfo(CTrvObjSub trv, object para)
        {
            if (trv.sub != null && trv.type == TraverseTypes.OBJ_SURFACE)
            {

                var geo = trv.gdata;
                eidIdx ei = (eidIdx) para;
                // uint.MaxValue marks "no index". Otherwise the index is folded into the eid; for
                // example, Eid 12 with Idx 3 writes 12 + 3 * 1000 = 3012.
                if (ei.Idx == uint.MaxValue)
                {
                    // just write eid
                    trv.sub.WriteEid(ei.Eid);
                }
                else
                {
                    trv.sub.WriteEid(ei.Eid + ei.Idx * 1000);
                }
            }


            return CB_Return.CONTINUE;
        }


        /// <summary>
        /// Macro-loop callback used by the InsertMacro overload that takes an eid. It stamps each
        /// member with the eid, index, layer, group and position key held in the eidIdx, then
        /// writes the changes back to the drawing.
        /// </summary>
        static CB_Return callbackEid(CMegaEntity ent, object objPara)
        {
            eidIdx ei = (eidIdx) objPara;
            uint eid = ei.Eid;
            uint Idx = ei.Idx;
            string einfoPos = ei.EinfoPos;
            HoleNode node = ei.Node;

            ent.appl.id = 1;
            // An existing flag of 1, 4 or 5 is kept; any other flag is replaced by 2 when the eid
            // is written.
            uint flag = ent.appl.GetFlag();
            ent.appl.SetEid(eid,
                flag == 1 || flag == 4 || flag == 5 ? flag : 2,
                ei.Eid2);
            ent.appl.L2 = Idx;
            // A HoleNode, when given, sets the attributes. Otherwise layer and group are written
            // only when their values are below InvalidAttribute, so values at or above it leave
            // the entity's layer and group as they were.
            if (node != null)
            {
                node.SetAttributes(ent.attr, node.GetType(), true);
            }
            else
            {
                if (ei.Layer < Megacad.Call.InvalidAttribute())
                {
                    ent.attr.lay = (ushort) ei.Layer;
                }

                if (ei.Group < Megacad.Call.InvalidAttribute())
                {
                    ent.attr.grp = (ushort) ei.Group;
                }
            }

            if (ent is CMegaObj3D)
            {
                var obj = ent as CMegaObj3D;
                if (flag == 4)
                {
                    MessageBox.Show("Obsolete! Internal error.");
                }

                // The coordinate system is replaced by the result of Megacad.Call.MatSolve applied
                // to the entity's matrix and a copy of it.
                CMat44 ecs = ent.ecs.Clone();
                ent.ecs = Megacad.Call.MatSolve(ent.ecs, ecs);
                // The position key is written only for entities that already carry an iID and
                // whose EInfo reports an MTpro element. iID is then replaced by the id
                // ExChangeInfo returns.
                if (!string.IsNullOrEmpty(einfoPos) && ent.attr.iID > 0)
                {
                    var einfo = new ElvoRix.EInfo(ent.attr.iID);
                    if (einfo.IsMTproElement())
                    {
                        einfo.PosKey = einfoPos;
                        ent.attr.iID = einfo.ExChangeInfo();
                    }
                }

                obj.ExChangeEntity(obj);
            }
            else if (!(ent is CMegaMacro) && !(ent is CMegaEndMac))
            {
                // Macro headers and end markers are not written back; only ordinary entities are
                // exchanged.
                ent.ExChangeEntity();
            }

            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Per-call settings handed to the insertion callbacks through their object parameter.
        /// callbackInsMac2021 also writes to it, counting macro headers in MacCounter.
        /// </summary>
        class eidIdx
        {
            public uint PrevId;
            public ushort MacCounter;
            public uint Eid;
            public uint Eid2;
            public uint Idx;
            public string EinfoPos;
            public HoleNode Node;
            public uint Layer;
            public uint Group;
            public System.Drawing.Color Color;
            public CMat44 Ecs;
            public uint McMatIdx;
        }

        /// <summary>
        /// Insertion callback for InsertMacro2021. Instead of letting members stay inside the
        /// inserted macro, it stamps each ordinary or 3D entity and creates it again after PrevId
        /// under the transform in Ecs. It only counts macro headers.
        /// </summary>
        static CB_Return callbackInsMac2021(CMegaEntity ent, object objPara)
        {
            eidIdx ei = (eidIdx) objPara;
            uint eid = ei.Eid;
            uint Idx = ei.Idx;
            string einfoPos = ei.EinfoPos;
            HoleNode node = ei.Node;

            ent.appl.id = 1;
            uint flag = ent.appl.GetFlag();
            // Flag 1 is turned into 5. Then 4 and 5 are kept and every other flag becomes 2, so
            // flag 1 never survives here, unlike in callbackEid.
            if (flag == 1)
                flag = 5;
            ent.appl.SetEid(eid,
                flag == 4 || flag == 5 ? flag : 2,
                ei.Eid2);
            // With Idx equal to uint.MaxValue, the entity's iID is cleared and L2 is left
            // unchanged. Any other value is stored in L2.
            if (Idx == uint.MaxValue)
            {
                ent.attr.iID = 0;
            }
            else
            {
                ent.appl.L2 = Idx;
            }

            if (node != null)
            {
                node.SetAttributes(ent.attr, node.GetType(), true);
            }
            else
            {
                if (ei.Layer < Megacad.Call.InvalidAttribute())
                {
                    ent.attr.lay = (ushort) ei.Layer;
                }

                if (ei.Group < Megacad.Call.InvalidAttribute())
                {
                    ent.attr.grp = (ushort) ei.Group;
                }
            }

            if (ent is CMegaObj3D)
            {
                CMegaObj3D obj = ent as CMegaObj3D;
                if (flag == 4)
                {
                    // With flag 4, each surface of the body also receives the eid, combined with
                    // Idx as in cbTraverseAddCamInfo.
                    obj.TraverseBody(TraverseBodyFlags.ALL_SUBTYPES, cbTraverseAddCamInfo, objPara);
                }

                if (!string.IsNullOrEmpty(einfoPos) && ent.attr.iID > 0)
                {
                    var einfo = new ElvoRix.EInfo(ent.attr.iID);
                    if (einfo.IsMTproElement())
                    {
                        einfo.PosKey = einfoPos;
                        ent.attr.iID = einfo.ExChangeInfo();
                    }
                }


                // A material index, when set, takes priority over colour. The colour is applied
                // only when it differs from Megacad's invalid colour, which is the default when no
                // colour was passed.
                if (ei.McMatIdx > 0)
                {
                    obj.WriteBodyMaterial(ei.McMatIdx);
                }
                else if (ei.Color.ToArgb() != Megacad.Call.InvalidColor().ToArgb())
                {
                    obj.attr.rgb = ei.Color;
                }

                // The 3D object's coordinate system is replaced outright by the insertion
                // transform, whereas ordinary entities below have theirs multiplied by it.
                obj.ecs = ei.Ecs;


                // Creates the entity in the drawing after PrevId.
                ent.CreateEntity(ei.PrevId);
            }
            else if (ent is CMegaMacro)
            {
                // Counts macro headers met during insertion; InsertMacro2021 uses the count to
                // find the inserted macro ids afterwards.
                ei.MacCounter++;
            }
            else if (!(ent is CMegaMacro) && !(ent is CMegaEndMac))
            {
                // Ordinary entities keep their own coordinate system combined with the insertion
                // transform before being created.
                ent.ecs = ent.ecs * ei.Ecs;
                ent.CreateEntity(ei.PrevId);
            }


            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Mutable holder so callbackCountMac can count through the object parameter.
        /// </summary>
        class counter
        {
            public uint Cnt;
        }

        /// <summary>
        /// Counts every macro header the insertion passes through, nested ones included, so the
        /// caller knows how many macro ids to fetch afterwards.
        /// </summary>
        static CB_Return callbackCountMac(CMegaEntity ent, object objPara)
        {
            counter c = (counter) objPara;
            if (ent is CMegaMacro)
                c.Cnt++;
            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Inserts a macro file while counting the macro headers it contains, then returns the
        /// entity for the last id in the list of that many newest macro ids. It returns null for an
        /// empty name, a failed insertion or an empty id list.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.Windows.Forms.MessageBox.Show(System.String)",
            Justification = "Intentionally not translated.")]
        public static CMegaMacro InsertMacro(string fname, CPlaceMac pmac)
        {
            if (String.IsNullOrEmpty(fname)) return null;
            uint n = 1; // for any cases when placed macro does not contain any main macros
            object obj = new counter();
            // n is always reset to 0 here, so the count collected by callbackCountMac is always
            // used.
            n = 0;
            ushort nret = Megacad.Call.InsertMacro(fname, callbackCountMac, obj, pmac, 0);
            if (nret <= 0)
                return null;

            if (n == 0)
                n = ((counter) obj).Cnt;
            // With n equal to the number of inserted headers, the array covers all macros the file
            // placed.
            uint[] ids = Megacad.Call.GetLastValidIDs(n, MegaType.MAC);
            if (ids.Length > 0)
            {
                return Megacad.Call.GetEntity(ids[ids.Length - 1]) as CMegaMacro;
            }

            return null;
        }

        /// <summary>
        /// Like the two-argument overload, but it accepts a caller callback. Only when func is null
        /// does it count headers; otherwise n stays 1 and just the newest macro id is fetched. A
        /// nonzero iid is then written into every member's iID attribute.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.Windows.Forms.MessageBox.Show(System.String)",
            Justification = "Intentionally not translated.")]
        public static CMegaMacro InsertMacro(string fname, EntityCallback func, object objPara, CPlaceMac pmac,
            uint idPrev, ushort iid)
        {
            CMegaMacro mac = null;
            if (String.IsNullOrEmpty(fname)) return null;
            uint n = 1; // for any cases when placed macro does not contain any main macros
            if (func == null)
            {
                func = callbackCountMac;
                objPara = new counter();
                n = 0;
            }

            ushort nret = Megacad.Call.InsertMacro(fname, func, objPara, pmac, idPrev);
            if (nret <= 0)
                return null;

            if (n == 0)
                n = ((counter) objPara).Cnt;
            // The count is read from objPara only when it was replaced by a counter above, because
            // a caller's object can be of any type.
            uint[] ids = Megacad.Call.GetLastValidIDs(n, MegaType.MAC);
            if (ids.Length > 0)
            {
                mac = Megacad.Call.GetEntity(ids[ids.Length - 1]) as CMegaMacro;
            }


            // The loop runs only when a macro was found and iid is nonzero; iid 0 leaves the
            // inserted entities' attributes unchanged.
            if (iid > 0 && mac != null)
            {
                Megacad.Call.MacroLoop(MegaTypeFlags.All, mac.id, callback, iid);
            }


            return mac;
        }


        /// <summary>
        /// Same insertion and macro lookup as the iid overload, but afterwards callbackEid stamps
        /// every member of the found macro with eid, eid2, idx, the position key, the node
        /// attributes or layer and group. Nothing is stamped when eid is 0 or no macro was found.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.Windows.Forms.MessageBox.Show(System.String)",
            Justification = "Intentionally not translated.")]
        public static CMegaMacro InsertMacro(string fname, EntityCallback func, object objPara, CPlaceMac pmac,
            uint idPrev, uint eid, uint idx = 0, string einfoPos = null, HoleNode node = null,
            uint lay = 0xF0000000, uint grp = 0xF0000000, uint eid2 = 0)
        {
            CMegaMacro mac = null;
            if (String.IsNullOrEmpty(fname)) return null;
            uint n = 1; // for any cases when placed macro does not contain any main macros
            if (func == null)
            {
                func = callbackCountMac;
                objPara = new counter();
                n = 0;
            }

            ushort nret = Megacad.Call.InsertMacro(fname, func, objPara, pmac, idPrev);
            if (nret <= 0)
                return null;

            if (n == 0)
                n = ((counter) objPara).Cnt;
            uint[] ids = Megacad.Call.GetLastValidIDs(n, MegaType.MAC);
            if (ids.Length > 0)
            {
                mac = Megacad.Call.GetEntity(ids[ids.Length - 1]) as CMegaMacro;
            }

            // The settings travel to callbackEid in one object because the macro loop passes a
            // single parameter.
            eidIdx ei = new eidIdx
            {
                Eid = eid, Eid2 = eid2, Idx = idx, EinfoPos = einfoPos, Node = node, Layer = lay, Group = grp
            };

            if (eid > 0 && mac != null)
            {
                Megacad.Call.MacroLoop(MegaTypeFlags.All, mac.id, callbackEid, ei);
            }


            return mac;
        }

        /// <summary>
        /// Inserts a macro file and recreates its entities as separate entities under a transform
        /// computed from the file's reference point and pmac, stamped like callbackEid. The
        /// inserted macro is then deleted. It returns the insertion result, or 0 on an empty name,
        /// a missing or unreadable file, or a failed insertion.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.Windows.Forms.MessageBox.Show(System.String)",
            Justification = "Intentionally not translated.")]
        public static ushort InsertMacro2021(string fname, CPlaceMac pmac, uint idPrev, uint eid, uint idx = 0,
            string einfoPos = null, HoleNode node = null, uint? lay = null, uint? grp = null, System.Drawing.Color? col = null,
            uint eid2 = 0,
            string matKey = null)
        {
            if (String.IsNullOrEmpty(fname)) return 0;

            if (!System.IO.File.Exists(fname))
            {
                MessageBox.Show("File " + fname + " does not exist!");
                return 0;
            }

            CMegaRect rect = new CMegaRect();
            // The file header supplies the reference point rpnt used to build the transform. A
            // null result means the file could not be read as a macro and stops the insertion.
            CMacInfo info = Megacad.Call.GetMacroFileInfoXY(fname, rect);
            if (info == null)
            {
                MessageBox.Show("File " + fname + " has wrong format!");
                return 0;
            }


            CMat44 ecs = null;
            // Without pmac.dcs, the transform is a plain shift that brings the reference point to
            // the origin. With dcs, a copy of it is used, and the reference point is mapped
            // through it below.
            if (pmac.dcs == null)
            {
                ecs = new CMat44();
                ecs.Origin = -info.rpnt;
            }
            else
            {
                ecs = pmac.dcs.Clone();
                // A scale of -1 means mirroring. The matrix is unrotated by phi, its X axis is
                // negated by multiplying with a matrix whose [0,0] entry is -1, and then it is
                // rotated back, so the mirror acts in the placed orientation.
                if (pmac.fac == -1)
                {
                    ecs.mat[3, 3] = 1;
                    ecs.RotateAxisZ(-pmac.phi);
                    CMat44 m = new CMat44();
                    m.mat[0, 0] = -1;
                    ecs = ecs * m;
                    ecs.RotateAxisZ(pmac.phi);
                }

                // The origin becomes the negated reference point mapped through the matrix, so the
                // file's reference point is handled in the same frame as the rest of the geometry.
                ecs.Origin = ecs * -info.rpnt;
            }

            // The placement point is applied last, after rotation and mirroring have been set.
            ecs.Move(pmac.dpt);
            // Omitted layer, group and colour fall back to Megacad's invalid values, which the
            // callback treats as "leave unchanged".
            eidIdx ei = new eidIdx {PrevId = idPrev,

                Eid = eid, Eid2 = eid2, Idx = idx, EinfoPos = einfoPos, Node = node,
                Layer = lay ?? Megacad.Call.InvalidAttribute(), Group = grp ?? Megacad.Call.InvalidAttribute(),
                Color = col ?? Megacad.Call.InvalidColor(), Ecs = ecs
            };

            // A material key is looked up in the MATERIALS data section. Only a non-empty file
            // name leads to a material library index, and that index then overrides colour in the
            // callback.
            if (matKey != null)
            {
                string fmat = Data.ReadString("MATERIALS", "MAT_MC_MAT", matKey);
                if (!String.IsNullOrEmpty(fmat))
                {
                    ei.McMatIdx = Material.SelectMaterialLib(fmat);
                }
            }


            // callbackInsMac2021 creates the stamped copies during this call and counts the macro
            // headers in ei.MacCounter.
            ushort nret = Megacad.Call.InsertMacro(fname, callbackInsMac2021, ei, pmac, idPrev);
            if (nret <= 0)
                return 0;

            // After the copies exist, the last of the newest MacCounter macro ids is deleted. The
            // return value of DeleteMacro is not checked.
            uint[] ids = Megacad.Call.GetLastValidIDs(ei.MacCounter, MegaType.MAC);
            if (ids.Length > 0)
            {
                Megacad.Call.DeleteMacro(ids[ids.Length - 1]);
            }

            return nret;
        }

        /// <summary>
        /// Collects every entity passed during insertion into the list given as the parameter.
        /// </summary>
        static CB_Return callbackEntities(CMegaEntity ent, object objPara)
        {
            var list = (List<CMegaEntity>) objPara;
            list.Add(ent);
            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Returns the entities the insertion passed to the callback, in callback order. An empty
        /// name gives an empty list without inserting, and the insertion's return value is not
        /// reported.
        /// </summary>
        public static List<CMegaEntity> InsertMacroList(string fname, CPlaceMac pmac, uint idPrev)
        {
            var list = new List<CMegaEntity>();
            if (String.IsNullOrEmpty(fname)) return list;

            Megacad.Call.InsertMacro(fname, callbackEntities, list, pmac, idPrev);
            return list;
        }

        /// <summary>
        /// Passes straight through to Megacad.Call.MacroLoop with the same filter, start id,
        /// callback and parameter.
        /// </summary>
        public static void MacroLoop(MegaTypeFlags filter, uint start, EntityCallback func, object objPara)
        {
            Megacad.Call.MacroLoop(filter, start, func, objPara);
        }

        /// <summary>
        /// Lets the user pick a macro and wraps it; null means nothing was picked. Items is not
        /// filled, so callers must call FillItems before using it.
        /// </summary>
        public static Macro ClickMacro()
        {
            CMegaMacro mac = Megacad.Call.ClickMacro();
            if (mac == null)
            {
                return null;
            }

            return new Macro(mac);
        }

        /// <summary>
        /// Same as ClickMacro, with the picked point also returned through pnt; pnt is always a new
        /// point, even when null is returned.
        /// </summary>
        public static Macro ClickMacro(out CPoint2D pnt)
        {
            pnt = new CPoint2D();
            var mac = Megacad.Call.ClickMacro(pnt);
            if (mac == null)
            {
                return null;
            }

            return new Macro(mac);
        }

        /// <summary>
        /// Supplies a three-element array for the angle output that GetMacroPos expects and then
        /// discards it.
        /// </summary>
        public static int GetMacroPos(uint id, double[,] mat, CPoint3D dpt)
        {
            var pang = new double[3];
            return Megacad.Call.GetMacroPos(id, mat, dpt, pang);
        }

        public static int GetMacroPos(uint id, double[,] mat, CPoint3D dpt, double[] d2D)
        {
            return Megacad.Call.GetMacroPos(id, mat, dpt, d2D);
        }

        /// <summary>
        /// Creates a macro from the given entity ids and file name and returns the result of
        /// Megacad.Call.CreateMacroIDvec.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.Windows.Forms.MessageBox.Show(System.String)",
            Justification = "Intentionally not translated.")]
        public static uint CreateMacroIDvec(List<uint> idList, string fileName)
        {
            return Megacad.Call.CreateMacroIDvec(idList.ToArray(), fileName);
        }



        /// <summary>
        /// Loads a macro file into the drawing temporarily to find a closed polyline in it. It
        /// returns null for an empty or missing file name or a failed insertion, and shows a
        /// message when no closed polyline exists.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.Windows.Forms.MessageBox.Show(System.String)",
            Justification = "Intentionally not translated.")]
        public static CMegaPolyLine GetPolylineFromMacFile(string fname)
        {
            if (String.IsNullOrEmpty(fname)) return null;

            if (!System.IO.File.Exists(fname))
            {
                return null;
            }

            // The file is placed at the origin with ATTR_ON, CREATE_BLOCK, CUT_TEXT and
            // INVISIBLE_ATTR.
            var pmac = new CPlaceMac
            {
                dpt = new CPoint3D(),
                    flags = PlaceMacFlags.ATTR_ON | PlaceMacFlags.CREATE_BLOCK | PlaceMacFlags.CUT_TEXT | PlaceMacFlags.INVISIBLE_ATTR
            };
            var cnt = Megacad.Call.InsertMacro(fname, null, null, pmac);
            if (cnt <= 0)
                return null;
            // The count grows by one before the ids are fetched, so the list holds one entity more
            // than the insertion reported.
            cnt += 1;
            uint[] ids = Megacad.Call.GetLastValidIDs(cnt, default(MegaType));
            // Reversing the fetched entities changes which one comes first; that first entity's id
            // is passed to DeleteMacro, and the search below runs in this reversed order.
            var ents = ids.Select(id => Megacad.Call.GetEntity(id)).Reverse().ToArray();
            // Only DeleteMacro is called here; the polyline found below is the entity object
            // already read before that call.
            Megacad.Call.DeleteMacro(ents[0].id);


            // Takes the first polyline whose first and last points match. If none is closed, pl
            // stays null and the message appears.
            CMegaPolyLine pl = null;
            foreach (var ent in ents)
            {
                var cand = ent as CMegaPolyLine;
                if (cand != null)
                {
                    if (cand.ppt[0].pnt == cand.ppt[cand.ppt.Length - 1].pnt)
                    {
                        pl = cand;
                        break;
                    }
                }
            }

            if (pl == null)
            {
                MessageBox.Show(LangSupp.MTpro.LoadString("Msg.MakroFile", "Makro datoteka") + " " + fname +
                                " " + LangSupp.MTpro.LoadString("Msg.MakroNotContainLine",
                                    "ne vsebuje narisanega sklenjenega črtovja!"));
            }

            return pl;
        }
    }
}
