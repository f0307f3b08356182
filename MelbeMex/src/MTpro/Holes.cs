/*
 * Editor commands that show, hide, create and edit the holes of MTpro macros and free machining
 * bodies, plus an ordered pair type with value equality. The show and hide commands set each
 * macro's DrawHoles flag, then either fully redraw the macro (once HolesCreated is set) or insert
 * or delete the hole entities directly. Those paths then write the macro info back to the drawing
 * and call Megacad.Savecount. Create and CreateAll first mark macros as HolesCreated and gather
 * hole bodies into one shared list, then run a second pass that subtracts that list from the
 * macros. The remaining commands tag picked or new machining bodies as free holes on the
 * configured layer, or edit the HC parameter of connectors and hinges in a repeating
 * select-and-confirm loop.
 */
using ElvoRix;
using ElvoRix.MTpro;
using AlsaZo;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanguageSupport = VelraLin.LanguageSupport;

namespace MTpro
{
    /// <summary>
    /// Stateless; every public method picks its own input and runs as one complete command.
    /// </summary>
    public static class Holes
    {
        public static void Show()
        {
            // ClickMacro lets the user pick one macro; when nothing is picked it yields null and
            // the command does nothing, and the using block disposes the macro afterwards.
            using (var mac = MTproMacro.ClickMacro())
            {
                if (mac != null)
                {
                    mac.BasicInfo.DrawHoles = true;
                    // DrawHoles is set before the branch so that whichever path runs, the full
                    // redraw or InsertHoles, sees the new value.
                    if (mac.BasicInfo.HolesCreated)
                        mac.RedrawFull();
                    else
                        mac.InsertHoles();
                    // Persists the changed BasicInfo flag into the drawing's macro info.
                    mac.SaveMinfoToMegacad();
                    Megacad.Savecount();
                }
            }
        }

        public static void ShowAll()
        {
            // Uses the same constructor arguments as HideAll, Create and CreateAll, so all bulk
            // commands build their macro list the same way.
            var macl = new MTproMacroList(true , true, false);
            if (macl.Count > 0)
            {
                using (var fp = new MelbeMex.FormProgress())
                {
                    fp.Init(macl.Count);
                    fp.Show(true, true);
                    foreach (var mac in macl)
                    {
                        // Abort is checked before each macro, so macros already handled keep their
                        // new state and Savecount still runs after the loop.
                        if (fp.Aborted)
                            break;
                        mac.BasicInfo.DrawHoles = true;
                        if (mac.BasicInfo.HolesCreated)
                            mac.RedrawFull();
                        else
                        {
                            // In the bulk run the joint cache is cleared before every InsertHoles;
                            // the single-macro Show does not clear it.
                            JointCache.Clear();
                            mac.InsertHoles();
                        }
                        mac.SaveMinfoToMegacad();
                        fp.Increment();
                    }
                    Megacad.Savecount();
                }
            }
        }

        public static void Hide()
        {
            using (MTproMacro mac = MTproMacro.ClickMacro())
            {
                if (mac != null)
                {
                    mac.BasicInfo.DrawHoles = false;
                    if (mac.BasicInfo.HolesCreated)
                        mac.RedrawFull();
                    else
                    {
                        // Without created holes, the hole entities are found by application flag 1
                        // or 3 and deleted; ToList copies the matches first so deletion does not
                        // happen while Items is being enumerated.
                        mac.Items.Where(e => e.appl.GetFlag() == 1 || e.appl.GetFlag() == 3)
                            .ToList().ForEach(ent => ent.Delete());
                        // An explicit redraw is needed here because RedrawFull is not called on
                        // this path.
                        Megacad.Redraw();
                    }
                    mac.SaveMinfoToMegacad();
                    Megacad.Savecount();
                }
            }
        }

        public static void HideAll()
        {
            foreach (var mac in new MTproMacroList(true, true, false))
            {
                mac.BasicInfo.DrawHoles = false;
                if (mac.BasicInfo.HolesCreated)
                    mac.RedrawFull();
                else
                {
                    mac.Items.Where(e => e.appl.GetFlag() == 1 || e.appl.GetFlag() == 3)
                            .ToList().ForEach(ent => ent.Delete());
                }
                mac.SaveMinfoToMegacad();
            }
            // Save count and screen redraw happen once after all macros rather than per macro.
            Megacad.Savecount();
            Megacad.Redraw();
        }
        
        /// <summary>
        /// očitna izdelava lukenj iz asociativnih povezav: nosilci, povezave in zbirke povezav
        /// -->brez parametrov
        /// </summary>
        public static void Create()
        {
            // Stays empty when no macro is picked; otherwise it is used to skip the picked macro
            // in the second pass.
            string name = "";
            var chs = new CrHoles();
                Megacad.Call.SetFuncText(LanguageSupport.LangSupp.MTpro.LoadString("CrHoles.Text1", "Izdelava lukenj"));
                chs.Mac = MTproMacro.ClickMacro();
                if (chs.Mac != null)
                {
                    // The picked macro is marked and the flag saved before any subtraction runs.
                    chs.Mac.BasicInfo.HolesCreated = true;
                    chs.Mac.SaveMinfoToMegacad();
                    name = chs.Mac.name;
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    var holes = new List<AlsaZo.CMegaObj3D>();
                    // Starts with an empty list; only if it comes back non-empty are the other
                    // macros processed.
                    chs.SubtractMacHoles(holes);
                    if(holes.Count> 0)
                    {
                        foreach (var mac in new MTproMacroList(true, true, false))
                        {
                            // Macros are matched by name, so any other macro with the same name as
                            // the picked one is skipped too.
                            if (name != mac.name)
                            {
                                // The list is handed over again before every macro; a false return
                                // from SubtractMacIDHoles stops the loop for all remaining macros.
                                chs.SetHolesList(holes);
                                if (!chs.SubtractMacIDHoles(mac.id,  null))
                                    break;
                            }
                        }
                    }
                }
                // These run even when no macro was picked, so cursor, progress display, save count
                // and screen are reset on every path.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                chs.HideProgress();
                Megacad.Savecount();
                AlsaZo.Megacad.Redraw();
        }

        public static void CreateAll()
        {
            var chs = new CrHoles();
            Megacad.Call.SetFuncText(LanguageSupport.LangSupp.MTpro.LoadString("CrHoles.Text1", "Izdelava lukenj"));
            MTproMacroList macl = new MTproMacroList(true, true, false);
            var holes = new List<AlsaZo.CMegaObj3D>();
            
            // First pass: every macro is marked and saved, and the same holes list is passed each
            // time; a false return ends the pass, leaving later macros unmarked.
            foreach (var mac in macl)
            {
                mac.BasicInfo.HolesCreated = true;
                mac.SaveMinfoToMegacad();
                if(!chs.SubtractMacIDHoles(mac.id,  holes))
                    break;
            }
            // Second pass over the full list, including macros after a break in the first pass; it
            // runs only when the first pass left entries in holes.
            if (holes.Count > 0)
            {
                foreach (var mac in macl)
                {
                    chs.SetHolesList(holes);
                    if (!chs.SubtractMacIDHoles(mac.id, null))
                        break;
                }
            }
            chs.HideProgress();
            Megacad.Savecount();
            AlsaZo.Megacad.Redraw();
        }

        /// <summary>
        /// Called by SelectEntities in MC_hole for each selected entity: tags it as a free hole
        /// (application id 1, Eid 0, 5, 0) on the free-holes layer in red and writes it back. The
        /// cast to CMegaObj3D is not null-checked and relies on the machining-only selection set up
        /// by the caller.
        /// </summary>
        private static AlsaZo.CB_Return callback_mchole(AlsaZo.CMegaEntity ent, object objPara)
        {
            ent.appl.id = 1;
            ent.appl.SetEid( 0, 5, 0);
            ent.attr.iID = 0;
            ent.attr.lay = Global.SettingsMTpro.HolesAttr.FreeHoles.Layer;
            ent.attr.rgb = Color.Red;
            var obj3d = ent as AlsaZo.CMegaObj3D;
            // The ecs is cloned and both copies go to MatSolve, whose result replaces the entity's
            // ecs before ExChangeEntity writes the entity back.
            var ecs = obj3d.ecs.Clone();
            obj3d.ecs = Megacad.Call.MatSolve(obj3d.ecs, ecs);
            obj3d.ExChangeEntity(obj3d);
            return 0;
        }

        public static void MC_hole()
        {
            // Restricts the following selection to machining entities; callback_mchole then edits
            // each selected one.
            Megacad.Call.SelectInit(AlsaZo.Megacad.TypeFlags.Machining);
            Megacad.Call.SelectEntities(new AlsaZo.EntityCallback(callback_mchole), null, false);
            Megacad.Redraw();
            Megacad.Savecount();
        }

        public static void CreateOvalPocket()
        {
            using (var fo = new FormOval3D())
            {
                if (fo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (fo.Action == FormOval3D.Actions.WriteCamData)
                    {
                        var obj3d = AlsaZo.Entity.ClickEntity(AlsaZo.Megacad.TypeFlags.Machining) as CMegaObj3D;
                        if (obj3d != null)
                        {
                            var data = new SubAttrData();
                            // Written CAM data gets Eid 99999 plus index and pocket type from the
                            // dialog; the body is then tagged as a free hole with Eid 0, 4, 0,
                            // unlike MC_hole's 0, 5, 0.
                            data.Eid = 99999;
                            data.Index = fo.Settings.Index;
                            data.PlaneType = fo.Settings.PocketType.ToString();
                            Obj3D.WriteCamData(obj3d, data);
                            obj3d.appl.id = 1;
                            obj3d.appl.SetEid(0, 4, 0);
                            obj3d.attr.iID = 0;
                            obj3d.attr.lay = Global.SettingsMTpro.HolesAttr.FreeHoles.Layer;
                            obj3d.attr.rgb = Color.Red;
                            // The edited header fields are written back by entity id.
                            Megacad.Call.ExChangeHeadData(obj3d.id, obj3d.attr, obj3d.appl, null);
                            Megacad.Savecount();
                        }
                    }
                    else if (fo.Action == FormOval3D.Actions.DeleteCamData)
                    {
                        var obj3d = AlsaZo.Entity.ClickEntity(AlsaZo.Megacad.TypeFlags.Machining) as CMegaObj3D;
                        if (obj3d != null)
                        {
                            Obj3D.DeleteAllCamData(obj3d);
                            // Default Obj3d attributes supply layer and colour, and application id
                            // and Eid return to 0, undoing the free-hole tagging.
                            var ai = AlsaZo.Megacad.Call.GetAttributes(MegaType.Obj3d);
                            obj3d.appl.id = 0;
                            obj3d.appl.SetEid(0, 0, 0);
                            obj3d.attr.iID = 0;
                            obj3d.attr.lay = ai.lay;
                            obj3d.attr.rgb = ai.rgb;
                            Megacad.Call.ExChangeHeadData(obj3d.id, obj3d.attr, obj3d.appl, null);
                            Megacad.Savecount();
                        }
                    }
                    else
                    {
                        // When a second pocket is defined (Length2 and Width2 both non-zero) with
                        // the same width as the first, the first body is widened by 0.002 and its
                        // radius by 0.001. Example: Width = Width2 = 10, Radius = 3 gives a first
                        // body 10.002 wide with radius 3.001; with Radius 0 the radius stays 0.
                        double off = 0.0;
                        if (fo.Settings.Length2 * fo .Settings.Width2 != 0 && fo.Settings.Width == fo.Settings.Width2)
                            off = 0.002;
                        // m starts as the Ks3 matrix; before the second body is built it is moved
                        // by the first body's Height along z, so the second body starts where the
                        // first ends.
                        CMat44 m = new CMat44(Matrix4x4.Ks3);
                        SubAttrData data = new SubAttrData();
                        data.Index = fo.Settings.Index;
                        data.PlaneType = "Pocket";
                        CMegaObj3D body = Obj3D.CreateOvalBody(fo.Settings.Length, fo.Settings.Width + off, fo.Settings.Radius > 0 ? fo.Settings.Radius + off / 2 : 0, fo.Settings.Height, data, m);
                        // A null body is skipped, but the second body is still attempted.
                        if (body != null)
                        {
                            body.appl.id = 1;
                            body.appl.SetEid(0, 4);
                            body.attr.iID = 0;
                            body.attr.lay = Global.SettingsMTpro.HolesAttr.FreeHoles.Layer;
                            body.attr.rgb = Color.Red;
                            body.CreateAndDispose();
                        }
                        m.MoveRel(0, 0, fo.Settings.Height);
                        // The second body takes the next index after the first.
                        data.Index = fo.Settings.Index + 1;
                        body = Obj3D.CreateOvalBody(fo.Settings.Length2, fo.Settings.Width2, fo.Settings.Radius2, fo.Settings.Height2, data, m);
                        if (body != null)
                        {
                            body.appl.id = 1;
                            body.appl.SetEid(0, 4);
                            body.attr.iID = 0;
                            body.attr.lay = Global.SettingsMTpro.HolesAttr.FreeHoles.Layer;
                            body.attr.rgb = Color.Red;
                            body.CreateAndDispose();
                        }
                        Megacad.Savecount();
                        Megacad.AutoZoom();
                    }
                }
            }
        }

        /// <summary>
        /// Repeats select, dialog, apply until an empty selection; cancelling the dialog drops that
        /// selection and starts a new round.
        /// </summary>
        public static void MoveDeleteHoles()
        {
            using (var frm = new FormMoveDeleteHoles())
            {
                while (true)
                {
                    var elist = new AlsaZo.EntityList(Megacad.TypeFlags.Machining);
                    elist.SelectEntities();
                    if (elist.Items.Count == 0)
                        return;
                    // M maps macro id to its macro object, and holesPerMacro maps the same ids to
                    // picked entities paired with their hole nodes; a macro object is created once
                    // per master macro id and shared by its picked entities.
                    var M = new Dictionary<uint, MTproMacro>();
                    var holesPerMacro = new Dictionary<uint, List<KeyValuePair<MtEntity, HoleNode>>>();
                    foreach (var ent in elist.Items)
                    {
                        var me = new ElvoRix.MtEntity();
                        me.GetEntity(ent.id);
                        MTproMacro mac = null;
                        if (!M.ContainsKey(me.MasterMacId))
                        {
                            mac = MTproMacro.Create(me);
                            M[mac.id] = mac;
                            holesPerMacro[mac.id] = new List<KeyValuePair<MtEntity, HoleNode>>();
                        }
                        else
                            mac = M[me.MasterMacId];
                        // Entities whose node is not a HoleNode are skipped.
                        var node = mac.GetNode(me) as HoleNode;
                        if (node != null)
                            holesPerMacro[mac.id].Add(new KeyValuePair<MtEntity, HoleNode>(me, node));
                    }
                    // Macros with no picked hole nodes are removed from both maps, so only macros
                    // with edits are redrawn.
                    holesPerMacro = holesPerMacro.Where(pair => pair.Value.Count > 0).ToDictionary(pair => pair.Key, pair => pair.Value);
                    M = M.Where(pair => holesPerMacro.Keys.Contains(pair.Key)).ToDictionary(pair => pair.Key, pair => pair.Value);
                    bool confirmed = true;
                    // The dialog is shown again after each distance pick: OK with ActionContext
                    // opens the distance tool for the current text box, OK without it applies,
                    // anything else cancels.
                    while (true)
                    {
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            confirmed = false;
                            break;
                        }
                        if (!frm.ActionContext)
                            break;
                        new Distance().GetDistanceForm(frm.CurrentTextBox);
                    }
                    if (!confirmed)
                        continue;
                    foreach (var mac in M.Values)
                    {
                        foreach (var pair in holesPerMacro[mac.id])
                        {
                            var me = pair.Key;
                            var hole = pair.Value;
                            // Only connectors and hinges are edited; other hole nodes are left
                            // unchanged. The HC entry index is appl.L2 plus one, so an empty HC
                            // with L2 = 0 and value 2.5 becomes "1:" followed by the formatted
                            // 2.5.
                            if (hole is MTconnConnector)
                            {
                                var conn = hole as MTconnConnector;
                                var s = conn.Parameters["HC"].StringValue;
                                if (string.IsNullOrEmpty(s))
                                    conn.Parameters["HC"].Value = (me.Ent.appl.L2 + 1).ToString() + ":" + VelraLin.MtConvert.FormatUni(frm.Value);
                                else
                                    UpdateOrAppend(conn.Parameters["HC"], me.Ent.appl.L2, frm.Value);
                            }
                            else if (hole is MTconnHinge)
                            {
                                var hinge = hole as MTconnHinge;
                                var s = hinge.Parameters["HC"].StringValue;
                                if (string.IsNullOrEmpty(s))
                                    hinge.Parameters["HC"].Value = (me.Ent.appl.L2 + 1).ToString() + ":" + VelraLin.MtConvert.FormatUni(frm.Value);
                                else
                                    UpdateOrAppend(hinge.Parameters["HC"], me.Ent.appl.L2, frm.Value);
                            }
                        }
                        // Each macro is redrawn once, after all its picked holes are edited.
                        mac.Redraw(false);
                    }
                    Megacad.Savecount();
                }
            }
        }

        /// <summary>
        /// HC holds comma-separated index:value entries. The entry whose index equals l2 + 1 is
        /// changed: a zero value resets it to 0, otherwise value is added and the entry is dropped
        /// when the sum is zero; with no matching entry a new one is appended.
        /// </summary>
        private static void UpdateOrAppend(Parameter hc, uint l2, double value)
        {
            var pairs = hc.StringValue.Split(',');
            uint L2 = l2 + 1;
            bool changed = false;
            string sb = "";
            for (int i = 0; i < pairs.Length; i++)
            {
                var p = pairs[i].Split(':');
                int l = MtConvert.StrToInt(p[0]);
                if (sb.Length > 0)
                    sb += ",";
                if (l == L2)
                {
                    double v = MtConvert.StrToFloat(p[1]);
                    // A zero input keeps the entry as index:0 rather than removing it.
                    if (ElvoRix.Compare.IsZero(value))
                        v = 0;
                    else
                    { 
                        v += value;
                        if (ElvoRix.Compare.IsZero(v))
                        {
                            // The comma added for this entry is removed so the dropped entry
                            // leaves no empty slot. Example: "1:5,2:3" with l2 = 1 and value -3
                            // gives "1:5"; with value 2 it gives "1:5,2:5".
                            if (sb.EndsWith(","))
                                sb = sb.Substring(0, sb.Length - 1);
                            changed = true;
                            continue;
                        }
                    }
                    changed = true;
                    sb+= l + ":" + MtConvert.FormatUni(v);
                }
                else
                    sb += pairs[i];
            }
            // No entry matched, so one is appended even for a zero value; "1:5" with l2 = 3 and
            // value 2 becomes "1:5,4:2".
            if (!changed)
            {
                sb += ",";
                sb += L2 + ":" + MtConvert.FormatUni(value);
            }
            hc.Value = sb;
        }
    }
}

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Ordered pair of element types with value equality, usable as a dictionary or set key; (A, B)
    /// and (B, A) are different. The fields are public and mutable, so a pair must not change while
    /// it is a key.
    /// </summary>
    public class ElementTypePair
    {
        public MelbeMex.ElementTypes Left;
        public MelbeMex.ElementTypes Right;
        public override bool Equals(object obj)
        {
            // The runtime types must match exactly, so a subclass instance never equals a base
            // instance with the same fields.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            var pair = (ElementTypePair)obj;
            return Left == pair.Left && Right == pair.Right;
        }

        public override int GetHashCode()
        {
            // The hash combines Left and Right, so equal pairs get equal hash codes.
            unchecked
            {
                // unchecked lets the multiplication wrap on overflow instead of throwing in a
                // checked context.
                return (Left.GetHashCode() * 397) ^ Right.GetHashCode();
            }
        }
    }
}
