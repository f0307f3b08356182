// Stand-in for the CAD host's native functions: the functions that Module1 calls and the host
// program itself provides. It keeps a plain in-memory drawing (entities with ids from a counter,
// macros, layers and groups, application ids, savecount, attributes, UCS, refinement, material
// table); commands, prompts and screen calls are recorded, not drawn; the solid kernel keeps
// bodies of planar faces (cuboids, prisms, ADF bodies, simple booleans, see Body; walking them and
// the face queries in Module1.Solids.cs), the rest of it and the face lists answer failure or nothing. Picks are answered from a scripted-picks file (see PicksFile);
// without one they answer "cancel". Every licence answer refuses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

using AlsaZo;

// The host's start (CadHost.exe) calls Module1.MegaMain; the tests look into the drawing.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CadHost")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AlsaZo.Tests")]

internal partial class Module1
{
    // ---- the drawing -------------------------------------------------------------------------

    /// <summary>Entities by id, in drawing order.</summary>
    internal static readonly Dictionary<uint, CMegaEntity> sm_entities = new Dictionary<uint, CMegaEntity>();
    internal static readonly List<uint> sm_order = new List<uint>();
    private static readonly Dictionary<uint, byte[]> sm_pids = new Dictionary<uint, byte[]>();
    private static uint sm_nextId = 1;
    private static int sm_savecount;
    private static readonly Dictionary<string, ushort> sm_applIds = new Dictionary<string, ushort>();
    private static readonly Dictionary<uint, ushort> sm_layerFlags = new Dictionary<uint, ushort>();
    private static readonly Dictionary<uint, uint> sm_blocks = new Dictionary<uint, uint>();
    internal static CMegaAttributes sm_attributes = new CMegaAttributes { rgb = Color.Black, wid = 1 };
    internal static CMat44 sm_ucs = new CMat44();
    internal static CRefSets sm_refSets = new CRefSets { reg = new CRefinement(), spl = new CRefinement(), wire = new CRefinement() };
    internal static CProjPara sm_projPara = new CProjPara();
    internal static CMegaRect sm_zoom = new CMegaRect();
    internal static CPoint3D sm_incPnt = new CPoint3D();
    internal static StatusValMacUpdateValue sm_macUpdate;
    internal static readonly Dictionary<uint, CLayoutDta> sm_sheets = new Dictionary<uint, CLayoutDta>();
    internal static ulong sm_selectFilter = ulong.MaxValue;

    /// <summary>A macro file written by SaveToMac: its entities, relative to its base point.</summary>
    internal class MacroFile
    {
        internal string[] info;
        internal List<CMegaEntity> ents;
    }

    internal static readonly Dictionary<string, MacroFile> sm_macroFiles = new Dictionary<string, MacroFile>();
    internal static uint sm_currentSheet;
    internal static string sm_currentFile = "";
    internal static readonly List<string> sm_materials = new List<string>();
    private static int sm_snapMode, sm_mod2D;

    /// <summary>What the host was asked to do or show: commands, prompts, screen calls.</summary>
    internal static readonly List<string> sm_log = new List<string>();

    internal static void Record(string what)
    {
        sm_log.Add(what);
    }

    /// <summary>Empties the drawing and the record; the next id is 1 again.</summary>
    internal static void ResetDrawing()
    {
        sm_entities.Clear(); sm_order.Clear(); sm_pids.Clear(); sm_blocks.Clear(); sm_log.Clear();
        sm_applIds.Clear(); sm_layerFlags.Clear(); sm_materials.Clear();
        sm_nextId = 1; sm_savecount = 0; sm_ucs = new CMat44(); sm_currentSheet = 0; sm_sheets.Clear(); sm_macroFiles.Clear(); sm_infos.Clear(); sm_embedded.Clear(); sm_deletedAfter.Clear();
        sm_selectFilter = ulong.MaxValue;
        sm_picks = null;
    }

    /// <summary>
    /// The host keeps its own copy of an entity: every field is copied, objects and arrays in
    /// depth, so later changes on either side do not reach the other.
    /// </summary>
    internal static object DeepCopy(object src)
    {
        if (src == null) return null;
        Type t = src.GetType();
        if (t.IsPrimitive || t.IsEnum || src is string || t.IsPointer || src is Delegate || t.IsValueType) return src;
        if (src is Array)
        {
            Array a = (Array)((Array)src).Clone();
            if (!t.GetElementType().IsValueType)
            {
                int[] idx = new int[a.Rank];
                CopyArray(a, idx, 0);
            }
            return a;
        }
        // The host knows only its own entity types: an add-on's subclass is kept as the type it derives from.
        if (src is CMegaEntity) while (t.Assembly != typeof(CMegaEntity).Assembly) t = t.BaseType;
        object dst = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
        for (Type tt = t; tt != null && tt != typeof(object); tt = tt.BaseType)
            foreach (FieldInfo f in tt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
                    f.SetValue(dst, DeepCopy(f.GetValue(src)));
        return dst;
    }

    private static void CopyArray(Array a, int[] idx, int dim)
    {
        for (int i = a.GetLowerBound(dim); i <= a.GetUpperBound(dim); i++)
        {
            idx[dim] = i;
            if (dim + 1 < a.Rank) CopyArray(a, idx, dim + 1);
            else a.SetValue(DeepCopy(a.GetValue(idx)), idx);
        }
    }

    private static void Changed()
    {
        sm_savecount++;
    }

    /// <summary>Stores a copy of ent after idPrev (at the end when idPrev is 0 or unknown).</summary>
    internal static uint CreateEntity(CMegaEntity ent, uint idPrev)
    {
        uint id = sm_nextId++;
        CMegaEntity copy = (CMegaEntity)DeepCopy(ent);
        copy.id = id;
        sm_entities[id] = copy;
        // A deleted entity keeps its place: after it means after the entity it followed.
        uint before;
        while (idPrev != 0 && !sm_entities.ContainsKey(idPrev) && sm_deletedAfter.TryGetValue(idPrev, out before)) idPrev = before;
        int pos = idPrev == 0 ? -1 : sm_order.IndexOf(idPrev);
        if (pos < 0) sm_order.Add(id); else sm_order.Insert(pos + 1, id);
        sm_pids[id] = Guid.NewGuid().ToByteArray();
        // An embedded file takes in the contents of the file it names (oname).
        CMegaEmbeddedFile emb = copy as CMegaEmbeddedFile;
        if (emb != null && emb.oname != null && File.Exists(emb.oname)) sm_embedded[id] = File.ReadAllBytes(emb.oname);
        Changed();
        return id;
    }

    /// <summary>The contents of the embedded files, by id.</summary>
    private static readonly Dictionary<uint, byte[]> sm_embedded = new Dictionary<uint, byte[]>();

    /// <summary>A copy of the entity; an embedded file is written out again to a file of its own (fname).</summary>
    internal static CMegaEntity GetEntity(uint id)
    {
        CMegaEntity ent;
        if (!sm_entities.TryGetValue(id, out ent)) return null;
        CMegaEntity copy = (CMegaEntity)DeepCopy(ent);
        byte[] data;
        if (copy is CMegaEmbeddedFile && sm_embedded.TryGetValue(id, out data))
        {
            string dir = Path.Combine(Path.GetTempPath(), "CadHost-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(dir);
            CMegaEmbeddedFile emb = (CMegaEmbeddedFile)copy;
            emb.m_fname = Path.Combine(dir, id + Path.GetExtension(emb.oname));
            File.WriteAllBytes(emb.m_fname, data);
        }
        return copy;
    }

    internal static short ExChangeEntity(uint id, CMegaEntity ent, CMat44 tm)
    {
        if (!sm_entities.ContainsKey(id)) return 0;
        CMegaEntity copy = (CMegaEntity)DeepCopy(ent);
        // A text line given the text block's type becomes a block of its one line.
        if (copy is CMegaTextLine && copy.type == MegaType.MT_TXTBLK) copy = LineToBlock((CMegaTextLine)copy);
        copy.id = id;
        copy.ecs = tm.Clone();
        sm_entities[id] = copy;
        Changed();
        return 1;
    }

    /// <summary>A text block with the line's text and everything the two share.</summary>
    private static CMegaTextBlock LineToBlock(CMegaTextLine line)
    {
        CMegaTextBlock block = new CMegaTextBlock(new string[] { line.str });
        for (Type t = typeof(CMegaTextBase); t != typeof(object); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(block, f.GetValue(line));
        return block;
    }

    internal static short ExChangeAttribs(uint id, CMegaAttributes attr)
    {
        CMegaEntity ent;
        if (!sm_entities.TryGetValue(id, out ent)) return 0;
        ent.attr = attr.Clone();
        Changed();
        return 1;
    }

    /// <summary>Deleted ids and the id each one followed.</summary>
    private static readonly Dictionary<uint, uint> sm_deletedAfter = new Dictionary<uint, uint>();

    internal static short DeleteEntity(uint id)
    {
        if (!sm_entities.Remove(id)) return 0;
        int pos = sm_order.IndexOf(id);
        sm_deletedAfter[id] = pos > 0 ? sm_order[pos - 1] : 0;
        sm_order.Remove(id);
        sm_pids.Remove(id);
        Changed();
        return 1;
    }

    internal static byte[] GetEntityPid(uint id)
    {
        byte[] pid;
        return sm_pids.TryGetValue(id, out pid) ? (byte[])pid.Clone() : null;
    }

    internal static uint GetEntityIdByPid(byte[] pid)
    {
        foreach (KeyValuePair<uint, byte[]> kv in sm_pids)
            if (pid != null && ((IStructuralEquatable)kv.Value).Equals(pid, StructuralComparisons.StructuralEqualityComparer)) return kv.Key;
        return 0;
    }

    /// <summary>The ids of a macro: its header, its members and its end entity.</summary>
    internal static List<uint> MacroIds(uint id)
    {
        List<uint> ids = new List<uint>();
        int pos = sm_order.IndexOf(id);
        if (pos < 0 || sm_entities[id].type != MegaType.MT_MACRO) return ids;
        int depth = 0;
        for (int i = pos; i < sm_order.Count; i++)
        {
            uint cur = sm_order[i];
            ids.Add(cur);
            MegaType t = sm_entities[cur].type;
            if (t == MegaType.MT_MACRO) depth++;
            else if (t == MegaType.MT_ENDMAC && --depth == 0) break;
        }
        return ids;
    }

    /// <summary>True when the entity lies between a macro's header and its end.</summary>
    internal static bool InMacro(uint id)
    {
        int depth = 0;
        foreach (uint cur in sm_order)
        {
            if (cur == id) return depth > 0;
            MegaType t = sm_entities[cur].type;
            if (t == MegaType.MT_MACRO) depth++;
            else if (t == MegaType.MT_ENDMAC && depth > 0) depth--;
        }
        return false;
    }

    internal static short DeleteMacro(uint id)
    {
        List<uint> ids = MacroIds(id);
        if (ids.Count == 0) return 0;
        foreach (uint cur in ids) DeleteEntity(cur);
        return 1;
    }

    internal static unsafe uint ExChangeMacro(uint id, uint flags, char* pstrFname)
    {
        Record("ExChangeMacro " + id + " " + new string(pstrFname));
        return 0;
    }

    /// <summary>A macro is exclusive when no other macro has its name.</summary>
    internal static short IsMacroExclusive(uint id)
    {
        CMegaMacro mac = (sm_entities.ContainsKey(id) ? sm_entities[id] : null) as CMegaMacro;
        if (mac == null) return 0;
        foreach (CMegaEntity ent in sm_entities.Values)
            if (ent != mac && ent is CMegaMacro && ((CMegaMacro)ent).name == mac.name) return 0;
        return 1;
    }

    internal static short BlockAttach(uint eId, uint bId)
    {
        if (!sm_entities.ContainsKey(eId) || !sm_entities.ContainsKey(bId)) return 0;
        sm_blocks[eId] = bId;
        return 1;
    }

    internal static void BlockDetach(uint eId)
    {
        sm_blocks.Remove(eId);
    }

    internal static uint BlockPartner(uint eId)
    {
        uint bId;
        return sm_blocks.TryGetValue(eId, out bId) ? bId : 0;
    }

    internal static unsafe ushort GetApplID(char* pstrName)
    {
        ushort id;
        return sm_applIds.TryGetValue(new string(pstrName), out id) ? id : (ushort)0;
    }

    internal static unsafe ushort MakeApplID(char* pstrName)
    {
        string name = new string(pstrName);
        ushort id;
        if (!sm_applIds.TryGetValue(name, out id))
        {
            id = (ushort)(sm_applIds.Count + 1);
            sm_applIds[name] = id;
        }
        return id;
    }

    internal static void savecount() { Changed(); }
    internal static int GetSavecount() { return sm_savecount; }
    internal static void ResetSavecount() { sm_savecount = 0; }

    /// <summary>Cleaning up the drawing (doubles within dEpsilon) is recorded; nothing is removed.</summary>
    internal static uint CleanUp(uint fOptions, double dEpsilon)
    {
        Record("CleanUp " + fOptions);
        return 0;
    }

    internal static void Para3D_Store() { Record("Para3D_Store"); }
    internal static unsafe uint Para3D_ExpTable(uint id, char* pstrName) { Record("Para3D_ExpTable " + id); return 0; }

    /// <summary>Information strings attached to entities, by info id.</summary>
    private static readonly Dictionary<ushort, string[]> sm_infos = new Dictionary<ushort, string[]>();

    internal static string[] GetInfo(ushort iID)
    {
        string[] astr;
        return sm_infos.TryGetValue(iID, out astr) ? (string[])astr.Clone() : null;
    }

    /// <summary>Stores under iID (0: a new id); returns the id, 0 when iID is unknown.</summary>
    internal static ushort StoreInfo(ushort iID, string[] astr)
    {
        if (iID == 0) iID = (ushort)(sm_infos.Count + 1);
        else if (!sm_infos.ContainsKey(iID)) return 0;
        sm_infos[iID] = astr == null ? new string[0] : (string[])astr.Clone();
        Changed();
        return iID;
    }

    internal static CMegaGridSet sm_gridSets = new CMegaGridSet { DrawGrid = new CMegaGrid { dx = 10, dy = 10 }, SnapGrid = new CMegaGrid { dx = 1, dy = 1 }, PtGrid = new CPoint2D(), PtKeybd = new CPoint2D(), UnitFactor = 1.0 };

    internal static uint GetPdfExportBitmapQuality() { return 300; }

    internal static CMegaAttributes GetDefaultAttributes(ushort type)
    {
        return sm_attributes.Clone();
    }

    // ---- layers and groups -------------------------------------------------------------------

    /// <summary>A layer or group that was never set is on.</summary>
    internal static ushort LG_GetFlags(ushort num, ushort typ)
    {
        ushort flags;
        return sm_layerFlags.TryGetValue(((uint)typ << 16) | num, out flags) ? flags : (ushort)LayerGroupFlags.LGF_On;
    }

    internal static void LG_SetFlags(ushort num, ushort typ, ushort flags)
    {
        sm_layerFlags[((uint)typ << 16) | num] = flags;
    }

    /// <summary>No layer or group list is ever handed out, so every list operation finds none.</summary>
    internal static CLGItem LG_ItemOp(uint lst, CLGItem item, CLGItem item2, CLayGrpDta data, LGOP_Code op, int n, ref LG_ErrorCode err)
    {
        err = LG_ErrorCode.InvalidList;
        return null;
    }

    internal static void LG_FreeList(uint lst) { }

    internal static short LG_Replace(uint hLayList, uint hGrp, ushort edit) { Record("LG_Replace"); return 0; }

    // ---- files, sheets, views ----------------------------------------------------------------

    internal static unsafe short SaveCurrentFile(char* pstrName, uint flags) { Record("SaveCurrentFile " + new string(pstrName)); return 0; }
    internal static unsafe short SetCurrentFile(char* pstrName) { sm_currentFile = new string(pstrName); return 1; }
    internal static short SetCurrentSheet(uint sid) { sm_currentSheet = sid; return 1; }
    internal static short SetSheetAllowed() { return 1; }
    internal static int IsModelSheetActive() { return sm_currentSheet == 0 ? 1 : 0; }
    internal static unsafe short SetWorkingSheet(char* pstrName) { Record("SetWorkingSheet " + new string(pstrName)); return 0; }
    internal static unsafe short SetWorkingSheetFlags(char* pstrName, int flags) { return 0; }
    internal static unsafe short SetWorkingViewFlags(char* pstrName, int flags) { return 0; }
    internal static unsafe short RemoveWorkingSheet(char* pstrName) { return 0; }
    internal static unsafe short PartList(char* pstrFmt, char* pstrOut, byte flags) { Record("PartList " + new string(pstrOut)); return 0; }
    internal static unsafe void ObjToIGS(char* pstrName) { Record("ObjToIGS " + new string(pstrName)); }

    // ---- materials ---------------------------------------------------------------------------

    internal static void FreeMatLib(ulong material, uint cnt) { }
    internal static uint SelectMaterial(ulong material, uint idx) { return idx < sm_materials.Count ? idx + 1 : 0; }
    internal static uint DelMaterial(uint matNo) { return 0; }
    internal static int DoMaterialDlg(ulong material, uint idx, uint count) { Record("DoMaterialDlg"); return -1; }
    internal static unsafe int WriteMaterialBitmap(ulong material, uint idx, char* fname) { return 0; }
    internal static unsafe int GetTextureProperties(ulong material, uint idx, char* id, char* fname, char* imgfile, uint flags) { return 0; }
    /// <summary>A material library file: one material name a line; it becomes the host's material table (handle 1).</summary>
    internal static ulong ReadMatLib(string fname, out uint cnt)
    {
        cnt = 0;
        if (!File.Exists(fname)) return 0;
        sm_materials.Clear();
        foreach (string line in File.ReadAllLines(fname))
            if (line.Trim().Length > 0) sm_materials.Add(line.Trim());
        cnt = (uint)sm_materials.Count;
        return 1;
    }

    internal static string MaterialName(ulong material, uint idx) { return idx < sm_materials.Count ? sm_materials[(int)idx] : null; }

    internal static int RGBtoMCcol(uint rgb) { return (int)(rgb & 0xFF); }

    // ---- commands, prompts, screen -----------------------------------------------------------

    internal static unsafe short MegaCMD(char* pstrCmd) { Record("MegaCMD " + new string(pstrCmd)); return 0; }
    internal static unsafe void SetFuncText(char* pstr) { Record("SetFuncText " + new string(pstr)); }
    internal static unsafe void MouseHelp(char* pstr1, char* pstr2, ushort inv) { Record("MouseHelp " + new string(pstr1) + " | " + new string(pstr2)); }
    internal static void StatusClear() { }
    internal static void UpdateScreen(ushort chkTime) { }
    internal static int DoWinEvents() { System.Windows.Forms.Application.DoEvents(); return 0; }
    internal static void InvertChanged() { }
    internal static void DrawInvID(uint id, int stl, int rgb, int wid) { }
    internal static int SetSnapMode(int mode) { int old = sm_snapMode; sm_snapMode = mode; return old; }
    internal static int GetSelectMode() { return 0; }
    internal static void SelectInit(uint filterLow, uint filterHigh) { sm_selectFilter = ((ulong)filterHigh << 32) | filterLow; }
    internal static void Set0Ucs() { sm_ucs = new CMat44(); }
    internal static void EnableObj2D(byte enable) { }
    internal static int EnableFtree(uint enable) { return 0; }
    internal static unsafe uint EnableMeld(uint enable, char* pstrName) { return 0; }
    internal static int GetMod2D() { return sm_mod2D; }
    internal static void SetMod2D(ushort mod2D) { sm_mod2D = mod2D; }
    internal static int IsMod2D() { return sm_mod2D; }
    internal static int GetModMultiWindw() { return 0; }
    internal static unsafe ulong BauteilCtrl_Create(HWND__* hwnd) { return 0; }
    internal static short BauteilCtrl_Free(ulong handle) { return 1; }
    internal static int BauteilCtrl_ImportExport(ulong handle, string file, uint flags, int dir) { return 0; }
    internal static ulong OGL_View_Create() { return 0; }
    internal static void OGL_View_Free(ulong handle) { }
    internal static uint OGL_View_HitEntity(ulong handle, uint filterLow, uint filterHigh, int x, int y) { return 0; }
    internal static void OGL_View_RemoveEntity(ulong handle, uint id) { }
    internal static void OGL_View_RotMovZoom(ulong handle, int mode, int dx, int dy) { }

    // ---- solid and face kernel: failure or nothing ---------------------------------------------

    internal static ulong InitFaceList(uint elemID, int flags, int faceTyp) { return 0; }
    internal static short FaceListAdd(ulong handle, uint id, uint subent) { return 0; }
    internal static void FreeFaceList(ulong handle) { }
    internal static void DrawFaceList(ulong handle, int stl, int rgb, int wid) { }
    internal static int SelectFaceList(ulong handle) { return 0; }
    internal static uint DuplicateSubent(uint handle) { return 0; }
    internal static short FreeSubent(uint handle) { return 1; }
    internal static uint GetSubentID(uint handle) { return 0; }
    /// <summary>Face attributes by face handle and (type, name); a null value deletes.</summary>
    private static readonly Dictionary<uint, Dictionary<string, CSubAttr>> sm_subAttrs = new Dictionary<uint, Dictionary<string, CSubAttr>>();

    internal static bool SubAttr(uint handle, string name, SubAttrType type, object value)
    {
        if (handle == 0) return false;
        Dictionary<string, CSubAttr> attrs;
        if (!sm_subAttrs.TryGetValue(handle, out attrs)) sm_subAttrs[handle] = attrs = new Dictionary<string, CSubAttr>();
        string key = type + ":" + name;
        if (value == null) return attrs.Remove(key);
        CSubAttr a = new CSubAttr { type = type, name = name };
        if (value is string) a.strValue = (string)value;
        else if (value is int) a.iValue = (int)value;
        else if (value is double) a.dValue = (double)value;
        else if (value is Color) a.col = (Color)value;
        else if (value is uint) a.glMaterial = (uint)value;
        attrs[key] = a;
        return true;
    }

    internal static IEnumerable<CSubAttr> SubAttrs(uint handle)
    {
        Dictionary<string, CSubAttr> attrs;
        return sm_subAttrs.TryGetValue(handle, out attrs) ? new List<CSubAttr>(attrs.Values) : new List<CSubAttr>();
    }

    internal static void ClosePolBody(ulong handle) { }
    internal static void ReleaseContour(ulong handle) { }
    internal static void SetACISTol(double tol) { }
    // ---- solid kernel: bodies with planar faces ----------------------------------------------

    /// <summary>
    /// A body of the stand-in's kernel: planar faces over points in the body's own coordinates
    /// (the entity's ecs places it). A face is its outline and any holes, as point indices; an
    /// outline runs anticlockwise seen from outside the body.
    /// </summary>
    internal class Body
    {
        internal CMat44 made;                                 // the ecs the body was made with: the kernel's coordinates, a plane cut's frame
        internal List<CPoint3D> pts = new List<CPoint3D>();
        internal List<List<int>> faces = new List<List<int>>();
        internal List<int[]> holes = new List<int[]>();     // per face: the starts of its hole rings in the face list (none: empty)
        internal List<Cyl> cyls = new List<Cyl>();           // the cylinders whose side faces it holds (Module1.Solids.cs)

        internal void Add(List<int> outline) { faces.Add(outline); holes.Add(new int[0]); }
    }

    /// <summary>Bodies by handle.</summary>
    private static readonly Dictionary<long, Body> sm_bodies = new Dictionary<long, Body>();

    internal static CMegaObj3D NewBody(Body body, CMat44 ecs)
    {
        CMegaObj3D obj = new CMegaObj3D();
        obj.m_bHdl = sm_bodies.Count + 1;
        sm_bodies[obj.m_bHdl] = body;
        obj.ecs = ecs == null ? new CMat44() : ecs.Clone();
        if (body.made == null) body.made = obj.ecs.Clone();
        return obj;
    }

    internal static Body BodyOf(CMegaObj3D obj)
    {
        Body b;
        return obj != null && sm_bodies.TryGetValue(obj.m_bHdl, out b) ? b : null;
    }

    /// <summary>A cuboid about the origin of its ecs (CreateCuboid).</summary>
    internal static CMegaObj3D Cuboid(double width, double depth, double height, CMat44 ecs)
    {
        List<CPoint2D> rect = new List<CPoint2D> { new CPoint2D(-width / 2, -depth / 2), new CPoint2D(width / 2, -depth / 2), new CPoint2D(width / 2, depth / 2), new CPoint2D(-width / 2, depth / 2) };
        return NewBody(PrismBody(rect, new CVector3D(0, 0, height), -height / 2), ecs);
    }

    /// <summary>
    /// A prism (CreatePrism): the first contour of ppt in the x-y plane of ecs (arcs in 16
    /// steps), moved along vec (default z) by height; null for fewer than three points.
    /// </summary>
    internal static CMegaObj3D Prism(CPolyPt[] ppt, double height, CVector3D vec, CMat44 ecs)
    {
        List<CPoint2D> poly = Flatten(ppt);
        if (poly.Count < 3 || height == 0.0) return null;
        CVector3D dir = vec == null || vec.GetLength() == 0.0 ? new CVector3D(0, 0, 1) : vec / vec.GetLength();
        return NewBody(PrismBody(poly, dir * height, 0.0), ecs);
    }

    /// <summary>The points of a polyline's first contour, arcs (mpd: the arc's height over its chord) in steps, without a closing repeat.</summary>
    internal static List<CPoint2D> Flatten(CPolyPt[] ppt)
    {
        List<CPoint2D> pts = new List<CPoint2D>();
        if (ppt == null) return pts;
        for (int i = 0; i < ppt.Length; i++)
        {
            if (ppt[i].IsJump()) { if (pts.Count > 0) break; continue; }
            CPoint2D b = ppt[i].pnt;
            if (pts.Count > 0 && ppt[i].mpd != 0.0)
            {
                CPoint2D a = pts[pts.Count - 1];
                double dx = b.m_x - a.m_x, dy = b.m_y - a.m_y, c = Math.Sqrt(dx * dx + dy * dy), h = ppt[i].mpd;
                // The arc's centre and its sweep from a to b (h > 0: clockwise, its middle to the left of the chord; h < 0: anticlockwise, as LoopPolyPt draws it).
                double r = (c * c / 4.0 + h * h) / (2.0 * Math.Abs(h)), s = Math.Sign(h);
                double mx = (a.m_x + b.m_x) / 2.0 + s * dy / c * (r - Math.Abs(h)), my = (a.m_y + b.m_y) / 2.0 - s * dx / c * (r - Math.Abs(h));
                double a1 = Math.Atan2(a.m_y - my, a.m_x - mx), a2 = Math.Atan2(b.m_y - my, b.m_x - mx);
                double sweep = a2 - a1;
                if (h > 0) { while (sweep > 0) sweep -= 2 * Math.PI; } else { while (sweep < 0) sweep += 2 * Math.PI; }
                for (int k = 1; k < 16; k++)
                    pts.Add(new CPoint2D(mx + r * Math.Cos(a1 + sweep * k / 16), my + r * Math.Sin(a1 + sweep * k / 16)));
            }
            pts.Add(new CPoint2D(b.m_x, b.m_y));
        }
        if (pts.Count > 1 && Math.Abs(pts[0].m_x - pts[pts.Count - 1].m_x) < 1e-9 && Math.Abs(pts[0].m_y - pts[pts.Count - 1].m_y) < 1e-9) pts.RemoveAt(pts.Count - 1);
        return pts;
    }

    /// <summary>The prism of poly (at height z0) moved by ext: bottom, top and one side face an edge.</summary>
    private static Body PrismBody(List<CPoint2D> poly, CVector3D ext, double z0)
    {
        double area = 0.0;
        for (int i = 0; i < poly.Count; i++)
            area += poly[i].m_x * poly[(i + 1) % poly.Count].m_y - poly[(i + 1) % poly.Count].m_x * poly[i].m_y;
        // The polygon runs anticlockwise about the direction of the extrusion.
        List<CPoint2D> p = new List<CPoint2D>(poly);
        if (area * ext.m_z < 0) p.Reverse();
        int n = p.Count;
        Body body = new Body();
        foreach (CPoint2D q in p) body.pts.Add(new CPoint3D(q.m_x, q.m_y, z0));
        foreach (CPoint2D q in p) body.pts.Add(new CPoint3D(q.m_x + ext.m_x, q.m_y + ext.m_y, z0 + ext.m_z));
        List<int> bottom = new List<int>(), top = new List<int>();
        for (int i = 0; i < n; i++) { bottom.Insert(0, i); top.Add(n + i); }
        body.Add(bottom);
        body.Add(top);
        for (int i = 0; i < n; i++)
            body.Add(new List<int> { i, (i + 1) % n, n + (i + 1) % n, n + i });
        return body;
    }

    /// <summary>The box of the body's points in its own coordinates (GetBodyBox: the box in its ecs), or placed by its ecs; null for no body.</summary>
    internal static CBox3D BodyBox(CMegaObj3D obj, bool placed)
    {
        Body body = BodyOf(obj);
        if (body == null || body.pts.Count == 0) return null;
        CBox3D box = null;
        foreach (CPoint3D q in body.pts)
        {
            CPoint3D p = placed ? obj.ecs * q : q;
            if (box == null) box = new CBox3D { LowerLeft = p, UpperRight = new CPoint3D(p.m_x, p.m_y, p.m_z) };
            box.LowerLeft = new CPoint3D(Math.Min(box.LowerLeft.m_x, p.m_x), Math.Min(box.LowerLeft.m_y, p.m_y), Math.Min(box.LowerLeft.m_z, p.m_z));
            box.UpperRight = new CPoint3D(Math.Max(box.UpperRight.m_x, p.m_x), Math.Max(box.UpperRight.m_y, p.m_y), Math.Max(box.UpperRight.m_z, p.m_z));
        }
        return box;
    }

    /// <summary>
    /// The body as an ADF (ToAdf): its points in its own coordinates, its ecs, and per face the
    /// 1-based indices of its outline, each hole after a 0, the face ended by -1.
    /// </summary>
    internal static CAdf ToAdf(CMegaObj3D obj)
    {
        Body body = BodyOf(obj);
        if (body == null) return null;
        CAdf adf = new CAdf();
        adf.pnt_lst = body.pts.Select(q => new CPoint3D(q.m_x, q.m_y, q.m_z)).ToArray();
        List<int> pol = new List<int>();
        for (int f = 0; f < body.faces.Count; f++)
        {
            List<int> ring = body.faces[f];
            int[] holes = body.holes[f];
            for (int i = 0; i < ring.Count; i++)
            {
                if (Array.IndexOf(holes, i) >= 0) pol.Add(0);
                pol.Add(ring[i] + 1);
            }
            pol.Add(-1);
        }
        adf.pol_lst = pol.ToArray();
        adf.ecs = obj.ecs.Clone();
        return adf;
    }

    /// <summary>A body from an ADF (AdfToBody, AdfToSheet): the faces as the ADF lists them.</summary>
    internal static CMegaObj3D acd(CAdf adf, bool sheet)
    {
        if (adf == null || adf.pnt_lst == null || adf.pol_lst == null || adf.pnt_lst.Length == 0) return null;
        Body body = new Body();
        foreach (CPoint3D q in adf.pnt_lst) body.pts.Add(new CPoint3D(q.m_x, q.m_y, q.m_z));
        List<int> ring = new List<int>();
        List<int> holes = new List<int>();
        foreach (int v in adf.pol_lst)
        {
            if (v > 0) ring.Add(v - 1);
            else if (v == 0) holes.Add(ring.Count);
            else if (ring.Count > 0)
            {
                body.faces.Add(ring); body.holes.Add(holes.ToArray());
                ring = new List<int>(); holes = new List<int>();
            }
        }
        if (ring.Count > 0) { body.faces.Add(ring); body.holes.Add(holes.ToArray()); }
        return NewBody(body, adf.ecs);
    }

    /// <summary>
    /// The booleans, the simple way: the tool (placed by its own ecs, then by ecs when given) and the
    /// blank combined in the blank's coordinates. Unite keeps both bodies' faces (as lumps of one
    /// body); subtract keeps the blank's faces and cuts the tool's cylinders into them as holes
    /// (CutHoles; other tools cut nothing); intersect is the
    /// overlap of the two bodies' boxes. The operands are deleted from the drawing when asked.
    /// </summary>
    internal static CMegaObj3D Boolean(int op, CMegaObj3D tool, CMegaObj3D blank, bool del_t, bool del_b, CMat44 ecs)
    {
        Body t = BodyOf(tool), b = BodyOf(blank);
        if (t == null || b == null) return null;
        CMat44 back = blank.ecs.GetInverse();
        CMat44 place = ecs == null ? tool.ecs : CMat44.Superposition(tool.ecs, ecs);
        List<CPoint3D> tpts = t.pts.Select(q => back * (place * q)).ToList();
        Body res = new Body();
        res.pts.AddRange(b.pts.Select(q => new CPoint3D(q.m_x, q.m_y, q.m_z)));
        for (int f = 0; f < b.faces.Count; f++) { res.faces.Add(new List<int>(b.faces[f])); res.holes.Add((int[])b.holes[f].Clone()); }
        Func<CPoint3D, CPoint3D> toBlank = q => back * ((ecs ?? tool.ecs) * q);
        res.cyls.AddRange(b.cyls);
        if (op == 0) res.cyls.AddRange(t.cyls.Select(c => c.Moved(toBlank)));
        if (op == 1) CutHoles(res, t.cyls.Select(c => c.Moved(toBlank)));
        if (op == 0)
        {
            int off = res.pts.Count;
            res.pts.AddRange(tpts);
            for (int f = 0; f < t.faces.Count; f++) { res.faces.Add(t.faces[f].Select(i => i + off).ToList()); res.holes.Add((int[])t.holes[f].Clone()); }
        }
        else if (op == 2)
        {
            double[] lo = new double[3], hi = new double[3];
            for (int k = 0; k < 3; k++)
            {
                lo[k] = Math.Max(b.pts.Min(q => Coord(q, k)), tpts.Min(q => Coord(q, k)));
                hi[k] = Math.Min(b.pts.Max(q => Coord(q, k)), tpts.Max(q => Coord(q, k)));
                if (hi[k] <= lo[k]) return null;
            }
            List<CPoint2D> rect = new List<CPoint2D> { new CPoint2D(lo[0], lo[1]), new CPoint2D(hi[0], lo[1]), new CPoint2D(hi[0], hi[1]), new CPoint2D(lo[0], hi[1]) };
            res = PrismBody(rect, new CVector3D(0, 0, hi[2] - lo[2]), lo[2]);
        }
        res.made = b.made;
        if (del_t && tool.id != 0) DeleteEntity(tool.id);
        if (del_b && blank.id != 0) DeleteEntity(blank.id);
        CMegaObj3D obj = NewBody(res, blank.ecs);
        obj.attr = blank.attr.Clone();
        // The result is the blank changed: it keeps the blank's application data too.
        obj.appl.AssignFrom(blank.appl);
        return obj;
    }

    private static double Coord(CPoint3D p, int k) { return k == 0 ? p.m_x : k == 1 ? p.m_y : p.m_z; }

    /// <summary>
    /// A cylinder (CreateCylinder): the ellipse of radii major (x) and minor (y) about the origin of
    /// ecs, in 32 steps, moved along z by height; null for no size.
    /// </summary>
    internal static CMegaObj3D Cylinder(double height, double major, double minor, CMat44 ecs)
    {
        if (height == 0.0 || major <= 0.0 || minor <= 0.0) return null;
        List<CPoint2D> ring = new List<CPoint2D>();
        for (int k = 0; k < 32; k++) ring.Add(new CPoint2D(major * Math.Cos(k * Math.PI / 16), minor * Math.Sin(k * Math.PI / 16)));
        Body body = PrismBody(ring, new CVector3D(0, 0, height), 0.0);
        body.cyls.Add(new Cyl { c0 = new CPoint3D(0, 0, 0), axis = new CVector3D(0, 0, height), ux = new CVector3D(major, 0, 0), uy = new CVector3D(0, minor, 0) });
        return NewBody(body, ecs);
    }

    /// <summary>
    /// The part of the body above (upper) or below the x-y plane of plane (CutBodyPlane; plane in
    /// the kernel's coordinates of the body, those of the ecs it was made with, whatever ecs places it
    /// now): each face clipped, the cut closed by one face (convex sections); null when nothing of
    /// the body lies on that side.
    /// </summary>
    internal static CMegaObj3D CutPlane(CMegaObj3D obj, bool upper, CMat44 plane)
    {
        Body b = BodyOf(obj);
        if (b == null || plane == null) return null;
        CMat44 inv = plane.GetInverse();
        if (inv == null) return null;
        Func<CPoint3D, CPoint3D> inPlane = q => inv * (b.made * q);
        Func<CPoint3D, double> side = q => (upper ? 1 : -1) * inPlane(q).m_z;
        Body res = new Body();
        List<CPoint3D> cap = new List<CPoint3D>();
        Func<CPoint3D, int> add = q =>
        {
            int i = res.pts.FindIndex(r => (r - q).GetLength() < 1e-9);
            if (i < 0) { res.pts.Add(q); i = res.pts.Count - 1; }
            return i;
        };
        for (int f = 0; f < b.faces.Count; f++)
        {
            List<int> ring = b.faces[f];
            int end = b.holes[f].Length > 0 ? b.holes[f].Min() : ring.Count;
            List<int> kept = new List<int>();
            for (int i = 0; i < end; i++)
            {
                CPoint3D p = b.pts[ring[i]], q = b.pts[ring[(i + 1) % end]];
                double sp = side(p), sq = side(q);
                if (sp >= -1e-9) kept.Add(add(p));
                if (sp >= -1e-9 && Math.Abs(sp) <= 1e-9) cap.Add(p);
                if ((sp > 1e-9 && sq < -1e-9) || (sp < -1e-9 && sq > 1e-9))
                {
                    CPoint3D x = p + (q - p) * (sp / (sp - sq));
                    kept.Add(add(x));
                    cap.Add(x);
                }
            }
            if (kept.Count >= 3) res.Add(kept);
        }
        if (res.faces.Count == 0) return null;
        res.made = b.made;
        // The cut face: its points in turn about their centre, seen from outside (against the kept side).
        List<int> capIdx = cap.Select(add).Distinct().ToList();
        if (capIdx.Count >= 3)
        {
            CPoint3D c = new CPoint3D(capIdx.Average(i => inPlane(res.pts[i]).m_x), capIdx.Average(i => inPlane(res.pts[i]).m_y), 0);
            capIdx = capIdx.OrderBy(i => (upper ? -1 : 1) * Math.Atan2(inPlane(res.pts[i]).m_y - c.m_y, inPlane(res.pts[i]).m_x - c.m_x)).ToList();
            res.Add(capIdx);
        }
        CMegaObj3D cut = NewBody(res, obj.ecs);
        cut.attr = obj.attr.Clone();
        cut.appl.AssignFrom(obj.appl);
        return cut;
    }

    /// <summary>The body's faces as triangles of placed points (ear clipping in each face's plane; holes are left out).</summary>
    internal static List<CPoint3D[]> Triangles(CMegaObj3D obj)
    {
        List<CPoint3D[]> tris = new List<CPoint3D[]>();
        Body body = BodyOf(obj);
        if (body == null) return tris;
        for (int f = 0; f < body.faces.Count; f++)
        {
            List<int> ring = body.faces[f];
            int end = body.holes[f].Length > 0 ? body.holes[f].Min() : ring.Count;
            foreach (CPoint3D[] tri in Triangulate(ring.Take(end).Select(i => obj.ecs * body.pts[i]).ToList())) tris.Add(tri);
        }
        return tris;
    }

    /// <summary>The triangles of a planar polygon, each turned as the polygon.</summary>
    internal static List<CPoint3D[]> Triangulate(List<CPoint3D> poly)
    {
        List<CPoint3D[]> tris = new List<CPoint3D[]>();
        CVector3D n = Normal(poly);
        List<CPoint3D> rest = new List<CPoint3D>(poly);
        int guard = rest.Count * rest.Count;
        for (int i = 0; rest.Count > 3 && guard-- > 0; i++)
        {
            int a = i % rest.Count, b = (i + 1) % rest.Count, c = (i + 2) % rest.Count;
            CVector3D cross = (rest[b] - rest[a]) * (rest[c] - rest[b]);
            if (Dot(cross, n) <= 0) continue;
            bool ear = true;
            for (int k = 0; k < rest.Count && ear; k++)
                if (k != a && k != b && k != c && Inside(rest[k], rest[a], rest[b], rest[c], n)) ear = false;
            if (!ear) continue;
            tris.Add(new[] { rest[a], rest[b], rest[c] });
            rest.RemoveAt(b);
            i = -1;
        }
        if (rest.Count == 3) tris.Add(new[] { rest[0], rest[1], rest[2] });
        return tris;
    }

    /// <summary>The polygon's normal by Newell's method (length: twice its area).</summary>
    internal static CVector3D Normal(List<CPoint3D> poly)
    {
        CVector3D n = new CVector3D(0, 0, 0);
        for (int i = 0; i < poly.Count; i++)
        {
            CPoint3D c = poly[i], d = poly[(i + 1) % poly.Count];
            n.m_x += (c.m_y - d.m_y) * (c.m_z + d.m_z);
            n.m_y += (c.m_z - d.m_z) * (c.m_x + d.m_x);
            n.m_z += (c.m_x - d.m_x) * (c.m_y + d.m_y);
        }
        return n;
    }

    private static double Dot(CVector3D a, CVector3D b) { return a.m_x * b.m_x + a.m_y * b.m_y + a.m_z * b.m_z; }

    private static bool Inside(CPoint3D p, CPoint3D a, CPoint3D b, CPoint3D c, CVector3D n)
    {
        return Dot((b - a) * (p - a), n) >= 0 && Dot((c - b) * (p - b), n) >= 0 && Dot((a - c) * (p - c), n) >= 0;
    }

    /// <summary>The volume (GetBodyVol) and centre of gravity (GetBodyGrav) of the closed body, from its triangles.</summary>
    internal static double Volume(CMegaObj3D obj, out CPoint3D grav)
    {
        double vol = 0.0, gx = 0.0, gy = 0.0, gz = 0.0;
        foreach (CPoint3D[] t in Triangles(obj))
        {
            double v = Dot(t[0].ToVector3D(), t[1].ToVector3D() * t[2].ToVector3D()) / 6.0;
            vol += v;
            gx += v * (t[0].m_x + t[1].m_x + t[2].m_x) / 4.0;
            gy += v * (t[0].m_y + t[1].m_y + t[2].m_y) / 4.0;
            gz += v * (t[0].m_z + t[1].m_z + t[2].m_z) / 4.0;
        }
        grav = vol == 0.0 ? null : new CPoint3D(gx / vol, gy / vol, gz / vol);
        return vol;
    }

    /// <summary>
    /// Writes the bodies' triangles and the closed polylines' faces as an STL file
    /// (WriteEntitiesSTL), text or binary.
    /// </summary>
    internal static bool WriteStl(string fname, bool binary, IEnumerable<CMegaEntity> ents)
    {
        List<CPoint3D[]> tris = new List<CPoint3D[]>();
        foreach (CMegaEntity ent in ents)
        {
            if (ent is CMegaObj3D) tris.AddRange(Triangles((CMegaObj3D)ent));
            else if (ent is CMegaPolyLine)
            {
                List<CPoint2D> poly = Flatten(((CMegaPolyLine)ent).ppt);
                if (poly.Count >= 3) tris.AddRange(Triangulate(poly.Select(q => ent.ecs * new CPoint3D(q.m_x, q.m_y, 0)).ToList()));
            }
        }
        if (tris.Count == 0) return false;
        System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
        if (binary)
            using (BinaryWriter w = new BinaryWriter(File.Create(fname)))
            {
                w.Write(new byte[80]);
                w.Write((uint)tris.Count);
                foreach (CPoint3D[] t in tris)
                {
                    CVector3D n = Normal(t.ToList());
                    double l = n.GetLength() == 0.0 ? 1.0 : n.GetLength();
                    foreach (double d in new[] { n.m_x / l, n.m_y / l, n.m_z / l }) w.Write((float)d);
                    foreach (CPoint3D p in t) { w.Write((float)p.m_x); w.Write((float)p.m_y); w.Write((float)p.m_z); }
                    w.Write((ushort)0);
                }
            }
        else
            using (StreamWriter w = new StreamWriter(fname))
            {
                w.WriteLine("solid CadHost");
                foreach (CPoint3D[] t in tris)
                {
                    CVector3D n = Normal(t.ToList());
                    double l = n.GetLength() == 0.0 ? 1.0 : n.GetLength();
                    w.WriteLine(string.Format(inv, "  facet normal {0:E6} {1:E6} {2:E6}", n.m_x / l, n.m_y / l, n.m_z / l));
                    w.WriteLine("    outer loop");
                    foreach (CPoint3D p in t) w.WriteLine(string.Format(inv, "      vertex {0:E6} {1:E6} {2:E6}", p.m_x, p.m_y, p.m_z));
                    w.WriteLine("    endloop");
                    w.WriteLine("  endfacet");
                }
                w.WriteLine("endsolid CadHost");
            }
        return true;
    }

    /// <summary>
    /// Writes the bodies as an ACIS text file (WriteSat), in the records of ACIS 7.0 whatever
    /// version is asked: per body a body, lump and shell; per face a plane-surface face with one
    /// loop (its outline) whose edges are straight curves of their own; false without bodies.
    /// </summary>
    internal static bool WriteSat(string fname, IEnumerable<CMegaObj3D> objs)
    {
        System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
        List<string> recs = new List<string>();
        Func<double, string> f = d => d.ToString("R", inv);
        Func<CPoint3D, string> xyz = q => f(q.m_x) + " " + f(q.m_y) + " " + f(q.m_z);
        foreach (CMegaObj3D obj in objs)
        {
            Body body = BodyOf(obj);
            if (body == null) continue;
            int b = recs.Count;
            recs.Add("body $-1 $" + (b + 1) + " $-1 $-1 #");
            recs.Add("lump $-1 $-1 $" + (b + 2) + " $" + b + " #");
            recs.Add(null);             // the shell, once its first face is known
            int prevFace = -1;
            for (int fi = 0; fi < body.faces.Count; fi++)
            {
                int end = body.holes[fi].Length > 0 ? body.holes[fi].Min() : body.faces[fi].Count;
                List<CPoint3D> ring = body.faces[fi].Take(end).Select(i => obj.ecs * body.pts[i]).ToList();
                CVector3D n = Normal(ring);
                if (ring.Count < 3 || n.GetLength() == 0.0) continue;
                n = n / n.GetLength();
                CVector3D u = ring[1] - ring[0];
                u = u / u.GetLength();
                int face = recs.Count, loop = face + 1, surf = face + 2, first = face + 3, k = ring.Count;
                if (prevFace < 0) recs[b + 2] = "shell $-1 $-1 $-1 $" + face + " $-1 $" + (b + 1) + " #";
                else recs[prevFace] = recs[prevFace].Replace("$NEXT", "$" + face);
                prevFace = face;
                recs.Add("face $-1 $NEXT $" + loop + " $" + (b + 2) + " $-1 $" + surf + " forward single #");
                recs.Add("loop $-1 $-1 $" + first + " $" + face + " #");
                recs.Add("plane-surface $-1 " + xyz(ring[0]) + " " + f(n.m_x) + " " + f(n.m_y) + " " + f(n.m_z) + " " + f(u.m_x) + " " + f(u.m_y) + " " + f(u.m_z) + " forward_v I I I I #");
                // Per corner i: coedge, edge, vertex, point, straight-curve (5 records).
                for (int i = 0; i < k; i++)
                {
                    int c = first + 5 * i, next = first + 5 * ((i + 1) % k), prev = first + 5 * ((i + k - 1) % k);
                    CPoint3D a = ring[i], e = ring[(i + 1) % k];
                    CVector3D d = e - a;
                    double l = d.GetLength();
                    recs.Add("coedge $-1 $" + next + " $" + prev + " $-1 $" + (c + 1) + " forward $" + loop + " $-1 #");
                    recs.Add("edge $-1 $" + (c + 2) + " $" + (next + 2) + " $" + c + " $" + (c + 4) + " forward #");
                    recs.Add("vertex $-1 $" + (c + 1) + " $" + (c + 3) + " #");
                    recs.Add("point $-1 " + xyz(a) + " #");
                    recs.Add("straight-curve $-1 " + xyz(a) + " " + f(d.m_x / l) + " " + f(d.m_y / l) + " " + f(d.m_z / l) + " I I #");
                }
            }
            if (prevFace < 0) { recs.RemoveRange(b, 3); continue; }
            recs[prevFace] = recs[prevFace].Replace("$NEXT", "$-1");
        }
        if (recs.Count == 0) return false;
        using (StreamWriter w = new StreamWriter(fname))
        {
            w.WriteLine("700 0 1 0");
            w.WriteLine("@7 CadHost @8 ACIS 7.0 @24 " + DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy", inv));
            w.WriteLine("1 9.9999999999999995e-007 1e-010");
            foreach (string r in recs) w.WriteLine(r);
            w.WriteLine("End-of-ACIS-data");
        }
        return true;
    }

    /// <summary>
    /// The parallel of a polyline (ParaPolyPt): each straight segment moved by dist to its left
    /// (a negative dist: to its right), the corners where the moved segments meet; a closed
    /// polyline stays closed. Arcs are taken as their chords. Null for fewer than two points.
    /// </summary>
    internal static CPolyPt[] ParaPolyPt(CPolyPt[] ppt, double dist)
    {
        List<CPoint2D> p = new List<CPoint2D>();
        foreach (CPolyPt q in ppt ?? new CPolyPt[0])
            if (!q.IsJump() && (p.Count == 0 || Math.Abs(p[p.Count - 1].m_x - q.pnt.m_x) + Math.Abs(p[p.Count - 1].m_y - q.pnt.m_y) > 1e-9)) p.Add(q.pnt);
        if (p.Count < 2) return null;
        bool closed = p.Count > 2 && Math.Abs(p[0].m_x - p[p.Count - 1].m_x) + Math.Abs(p[0].m_y - p[p.Count - 1].m_y) < 1e-9;
        if (closed) p.RemoveAt(p.Count - 1);
        int n = p.Count, segs = closed ? n : n - 1;
        // The moved segments: a point and a direction each.
        List<double[]> lines = new List<double[]>();
        for (int i = 0; i < segs; i++)
        {
            CPoint2D a = p[i], b = p[(i + 1) % n];
            double dx = b.m_x - a.m_x, dy = b.m_y - a.m_y, l = Math.Sqrt(dx * dx + dy * dy);
            lines.Add(new[] { a.m_x - dy / l * dist, a.m_y + dx / l * dist, dx / l, dy / l });
        }
        List<CPolyPt> res = new List<CPolyPt>();
        for (int i = 0; i < n; i++)
        {
            double[] prev = closed ? lines[(i + segs - 1) % segs] : (i > 0 ? lines[i - 1] : null);
            double[] next = closed || i < segs ? lines[i % segs] : null;
            double[] pt;
            if (prev == null) pt = new[] { next[0], next[1] };
            else if (next == null) pt = new[] { prev[0] + prev[2] * Dist(p[i - 1], p[i]), prev[1] + prev[3] * Dist(p[i - 1], p[i]) };
            else
            {
                double den = prev[2] * next[3] - prev[3] * next[2];
                if (Math.Abs(den) < 1e-12) pt = new[] { next[0], next[1] };
                else
                {
                    double t = ((next[0] - prev[0]) * next[3] - (next[1] - prev[1]) * next[2]) / den;
                    pt = new[] { prev[0] + prev[2] * t, prev[1] + prev[3] * t };
                }
            }
            res.Add(new CPolyPt(0.0, pt[0], pt[1]));
        }
        if (closed) res.Add(new CPolyPt(res[0]));
        return res.ToArray();
    }

    private static double Dist(CPoint2D a, CPoint2D b) { return Math.Sqrt((b.m_x - a.m_x) * (b.m_x - a.m_x) + (b.m_y - a.m_y) * (b.m_y - a.m_y)); }


    // ---- session, interface, versions, licences ------------------------------------------------

    private static ulong sm_IF = 1, sm_ptr = 1;
    internal static ulong GetInterfaceIF() { return sm_IF; }
    internal static ulong GetInterfacePtr() { return sm_ptr; }
    internal static void InitializeInterface(ulong IF, ulong ptr) { sm_IF = IF; sm_ptr = ptr; }
    internal static unsafe short MegaCAD_Entry(uint fCode, t_para* par) { return 0; }
    internal static uint SetInterfaceRelease(uint release) { return release; }
    internal static void WantInvisible(int want) { }

    /// <summary>The host's version: the file version of the running host program.</summary>
    internal static unsafe int GetMegaVersionInfo(uint key, char* buffer, uint len)
    {
        string ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.ExecutablePath).FileVersion ?? "";
        if (buffer != null)
            CopyStringToBuffer(ver, buffer, (int)len);
        return ver.Length + 1;
    }

    /// <summary>The stand-in grants no licence.</summary>
    internal static uint LicenseTerms() { return 0; }
    internal static short Login2Feature(string feature, CLoginInfo info)
    {
        info.Login2FeatureReturn = Login2FeatureReturnEnum.NoLoginAvailable;
        return (short)Login2FeatureReturnEnum.NoLoginAvailable;
    }
    internal static uint FuncAvail(uint num, uint flags) { return 0; }

    internal static unsafe string getDotNetVersion() { return Environment.Version.ToString(); }

    // ---- picks: answered from the scripted-picks file ------------------------------------------

    /// <summary>
    /// The scripted-picks file: one answer a line, taken in order by the picks: "point x y z",
    /// "entity id [x y z]", "select id id ...", or "cancel". Empty lines and lines starting with # are
    /// skipped. Without a file (or once it is used up) every pick answers cancel. Set by a test, or
    /// by CadHost.exe from its --picks option or the CADHOST_PICKS environment variable.
    /// </summary>
    internal static string PicksFile;
    private static Queue<string> sm_picks;

    internal static string[] NextPick(string kind)
    {
        if (sm_picks == null)
        {
            sm_picks = new Queue<string>();
            string file = PicksFile ?? Environment.GetEnvironmentVariable("CADHOST_PICKS");
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                    if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#")) sm_picks.Enqueue(line.Trim());
        }
        if (sm_picks.Count == 0) return null;
        string[] parts = sm_picks.Dequeue().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        Record("pick " + kind + ": " + string.Join(" ", parts));
        return parts[0].Equals(kind, StringComparison.OrdinalIgnoreCase) ? parts : null;
    }

    internal static unsafe short GetPnt3D(double* xyz, short setinc)
    {
        string[] p = NextPick("point");
        if (p == null || p.Length < 4) return 0;
        for (int i = 0; i < 3; i++)
            xyz[i] = double.Parse(p[i + 1], System.Globalization.CultureInfo.InvariantCulture);
        return 1;
    }

    /// <summary>The point of the last entity pick ("entity ID X Y Z"; the origin without one).</summary>
    internal static CPoint3D sm_clickPnt = new CPoint3D();

    /// <summary>The id of a picked entity; 0 on cancel.</summary>
    internal static uint ClickEntityId()
    {
        string[] p = NextPick("entity");
        uint id;
        sm_clickPnt = new CPoint3D();
        if (p != null && p.Length >= 5)
            sm_clickPnt = new CPoint3D(double.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture), double.Parse(p[3], System.Globalization.CultureInfo.InvariantCulture), double.Parse(p[4], System.Globalization.CultureInfo.InvariantCulture));
        return p != null && p.Length >= 2 && uint.TryParse(p[1], out id) && sm_entities.ContainsKey(id) ? id : 0;
    }

    /// <summary>The ids of a selection; empty on cancel.</summary>
    internal static List<uint> SelectIds()
    {
        List<uint> ids = new List<uint>();
        string[] p = NextPick("select");
        if (p != null)
            for (int i = 1; i < p.Length; i++)
            {
                uint id;
                if (uint.TryParse(p[i], out id) && sm_entities.ContainsKey(id)) ids.Add(id);
            }
        return ids;
    }
}
