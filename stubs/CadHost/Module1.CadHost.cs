// Stand-in for the CAD host's native functions: the functions that Module1 calls and the host
// program itself provides. It keeps a plain in-memory drawing (entities with ids from a counter,
// macros, layers and groups, application ids, savecount, attributes, UCS, refinement, material
// table); commands, prompts and screen calls are recorded, not drawn; the solid kernel makes
// cuboids only (a box per body), the rest of it and the face kernel answer failure or nothing. Picks are answered from a scripted-picks file (see PicksFile);
// without one they answer "cancel". Every licence answer refuses.
using System;
using System.Collections.Generic;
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
        copy.id = id;
        copy.ecs = tm.Clone();
        sm_entities[id] = copy;
        Changed();
        return 1;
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
    /// <summary>Bodies by handle: the only solids the stand-in's kernel makes are cuboids, kept as their half sizes about the body's origin.</summary>
    private static readonly Dictionary<long, CPoint3D> sm_bodies = new Dictionary<long, CPoint3D>();

    internal static CMegaObj3D Cuboid(double width, double depth, double height, CMat44 ecs)
    {
        CMegaObj3D obj = new CMegaObj3D();
        obj.m_bHdl = sm_bodies.Count + 1;
        sm_bodies[obj.m_bHdl] = new CPoint3D(width / 2.0, depth / 2.0, height / 2.0);
        obj.ecs = ecs == null ? new CMat44() : ecs.Clone();
        return obj;
    }

    /// <summary>The box of a cuboid's eight corners placed by its ecs; null for another body.</summary>
    internal static CBox3D BodyBox(CMegaObj3D obj)
    {
        CPoint3D h;
        if (obj == null || !sm_bodies.TryGetValue(obj.m_bHdl, out h)) return null;
        CBox3D box = null;
        for (int i = 0; i < 8; i++)
        {
            CPoint3D p = obj.ecs * new CPoint3D((i & 1) == 0 ? -h.m_x : h.m_x, (i & 2) == 0 ? -h.m_y : h.m_y, (i & 4) == 0 ? -h.m_z : h.m_z);
            if (box == null) box = new CBox3D { LowerLeft = p, UpperRight = new CPoint3D(p.m_x, p.m_y, p.m_z) };
            box.LowerLeft = new CPoint3D(Math.Min(box.LowerLeft.m_x, p.m_x), Math.Min(box.LowerLeft.m_y, p.m_y), Math.Min(box.LowerLeft.m_z, p.m_z));
            box.UpperRight = new CPoint3D(Math.Max(box.UpperRight.m_x, p.m_x), Math.Max(box.UpperRight.m_y, p.m_y), Math.Max(box.UpperRight.m_z, p.m_z));
        }
        return box;
    }
    internal static CMegaObj3D acd(CAdf adf, bool sheet) { return null; }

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
    /// "entity id", "select id id ...", or "cancel". Empty lines and lines starting with # are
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

    /// <summary>The id of a picked entity; 0 on cancel.</summary>
    internal static uint ClickEntityId()
    {
        string[] p = NextPick("entity");
        uint id;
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
