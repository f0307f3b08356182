/*
 * Interactive CAD commands that work on bodies, macros, hatches, texts and the element records
 * linked to them through each entity's attribute id (attr.iID). Most commands follow the same
 * pattern: collect entities with an EntityList (a user selection or a full EntityLoop), read or
 * update the matching EInfo record, write the changes back with ExChangeInfo, ExChangeAttribs or
 * ExChangeEntity, then call Savecount and Redraw. Helper geometry is tagged in its appl fields so
 * later commands can find it again. Direction lines carry 1000000 plus the body's iID in appl.L2.
 * Edge and surface outlines carry 10000000 in appl.L1 and a side index in appl.L2. The
 * selection-loop callbacks keep state between calls through the para object (a FormLookup or a
 * cbEditMaterialPara).
 */
using AlsaZo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using MTpro;
using MelbeMex;
using ElvoRix.MTpro;
using System.Runtime.InteropServices;
using VelraLin;
using VelraLin.LanguageSupport;

namespace ElvoRix
{
    public static class Tools
    {
        /// <summary>
        /// Win32 call returning the current foreground window handle. The modeless lookup forms in
        /// EditMaterial and EditEdge use it to get an owner window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        public static void ChangeObjectOrientation()
        {
            // A body is picked and the current UCS is saved first, so the UCS can be restored at
            // the end. If nothing is picked, the method returns before SetWPRay has run, so the
            // UCS is never changed.
            CMegaObj3D ent = Megacad.Call.ClickEntity(MegaTypeFlags.body, true) as CMegaObj3D;
            CMat44 ucsOld = Megacad.Call.GetUcs();
            if (ent == null)
                return;
            // The working plane is set interactively. The UCS read afterwards gives the new
            // orientation for the body.
            Megacad.Call.MegaCMD("SetWPRay");
            
            // Zeroing the origin keeps only the rotation part. Assigning it to ent.ecs means the
            // bounding box below is measured along the new axes.
            CMat44 ucs = Megacad.Call.GetUcs();
            ucs.Origin = new CPoint3D();
            ent.ecs = ucs;
            CBox3D box = ent.GetBodyBox();
            // Box extents become the cuboid's size. For example, a box from (0,0,0) to
            // (600,18,720) gives dimensions 600, 18 and 720.
            List<double> dim = new List<double>(3);
            dim.Add(box.UpperRight.x - box.LowerLeft.x);
            dim.Add(box.UpperRight.y - box.LowerLeft.y);
            dim.Add(box.UpperRight.z - box.LowerLeft.z);
            CMat44 ucs2 = ucs.Clone();
            // Box centre in the body's frame. In the example above it is (300, 9, 360);
            // multiplying by ucs moves it into world space as the cuboid's translation.
            CVector3D v = new CVector3D((box.LowerLeft.x + box.UpperRight.x) / 2, (box.LowerLeft.y + box.UpperRight.y) / 2, (box.LowerLeft.z + box.UpperRight.z) / 2);
            ucs2.Translation = ucs * v;

            CMegaObj3D ent2 = Megacad.Call.CreateCuboid(dim[0], dim[1], dim[2], ucs2);

            // The result of intersecting the reoriented body with the cuboid is the body that gets
            // stored. The original is deleted only if the lookup dialog is confirmed.
            CMegaObj3D ent3 = Obj3D.BodyIntersect(ent, ent2, false, true, null);
            using var frmLookup = new FormLookup(LookupTypes.LookupElements);
            if (frmLookup.ShowDialog() == DialogResult.OK)
            {
                EInfo info = new EInfo();
                info.SetDefaultElemData("XXXXX", frmLookup.KeyValue);
                info.MulWithPosQty = true;
                EInfoList infoList = new EInfoList();
                infoList.GetElemInfoList();
                // The new element number is the highest existing ElemNr plus one. With ElemNr
                // values 3, 9 and 4 the body gets 10; with no records it gets 1.
                int elemNumber = 0;
                if (infoList.Count > 0)
                    elemNumber = infoList.Max(i => i.ElemNr);
                info.ElemNr = ++elemNumber;

                // The attributes are filled from the info record. The id returned by StoreInfo
                // links the new body to that record before CreateAndDispose adds it to the
                // drawing.
                info.SetAttributes(ent3.attr, null);
                ent3.attr.iID = info.StoreInfo();
                ent3.CreateAndDispose();
                ent.Delete();
                Megacad.Savecount();
                Megacad.Redraw();

            }
            // Runs whether the dialog was confirmed or cancelled, so SetWPRay never leaves a
            // changed UCS behind once a body was picked.
            Megacad.Call.SetUcs(ucsOld);
        }

        /// <summary>
        /// Assigns new element records to selected bodies repeatedly, once per confirmed lookup.
        /// Each body gets its own consecutive element number.
        /// </summary>
        public static void AssignElem()
        {
            using var frmLookup = new FormLookup(LookupTypes.LookupElements);
            // The same lookup form is reopened on each pass. Cancelling it ends the command.
            while (frmLookup.ShowDialog() == DialogResult.OK)
            {
                EntityList list = new EntityList();
                list.Filter = MegaTypeFlags.body;
                list.SelectEntities();
                if (list.Items.Count != 0)
                {
                    EInfoList infoList = new EInfoList();
                    infoList.GetElemInfoList();
                    int elemNumber = 0;
                    if (infoList.Count > 0)
                        elemNumber = infoList.Where(item => item.ElemNr < 100000).Max(i => i.ElemNr);
                    EInfo info = new EInfo();
                    // An empty lookup key leaves the record without default element data, but it
                    // still gets a number and MulWithPosQty.
                    if (!string.IsNullOrEmpty(frmLookup.KeyValue))
                        info.SetDefaultElemData("XXXXX", frmLookup.KeyValue);
                    info.MulWithPosQty = true;

                    // One EInfo object is reused. Each entity gets a new ElemNr and a new
                    // StoreInfo call, and the returned id is written into that entity's
                    // attributes.
                    foreach (CMegaEntity ent in list.Items)
                    {
                        info.ElemNr = ++elemNumber;
                        info.SetAttributes(ent.attr, null);
                        ent.attr.iID = info.StoreInfo();
                        ent.ExChangeAttribs();
                    }
                    Megacad.Savecount();
                    Megacad.Redraw();
                }
            }
        }

        /// <summary>
        /// Sets the position key on the element records of selected bodies and macros, repeating
        /// until the input box is cancelled.
        /// </summary>
        public static void AssignPosition()
        {
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.body | MegaTypeFlags.macro;
            // The first prompt is pre-filled with the next free position. Because keyValue is
            // passed by ref, later prompts show the value entered last.
            string keyValue = Global.PosNr.GetNextPos();
            while (InputBox.Show(null, LangSupp.MTpro.LoadString("AssignPosition", "Dodelitev pozicije"), LangSupp.MTpro.LoadString("Komentar.Poz", "Pozicija:"), ref keyValue) == DialogResult.OK)
            {
                list.SelectEntities();
                foreach (CMegaEntity ent in list.Items)
                {
                    // Entities without an attribute id, or whose record is not an MTpro element,
                    // are skipped.
                    if (ent.attr.iID > 0)
                    {
                        EInfo info = new EInfo(ent.attr.iID);
                        if (info.IsMTproElement())
                        {
                            info.PosKey = keyValue;
                            // ExChangeInfo can return a different record id than before. The
                            // entity attributes are rewritten only in that case, so the entity
                            // keeps pointing at its record.
                            ushort retVal = info.ExChangeInfo();
                            if (retVal != ent.attr.iID)
                            {
                                ent.attr.iID = retVal;
                                ent.ExChangeAttribs();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the move dialog open until it is cancelled. The dialog result selects the action:
        /// OK moves or measures, Yes picks a macro's angle.
        /// </summary>
        public static void MacMove()
        {
            using var frm = new MTpro.FormMacMove();
            while (true)
            {
                DialogResult drRes = frm.ShowDialog();
                if (drRes == DialogResult.Cancel)
                    break;

                if (drRes == DialogResult.OK)
                {
                    // With ActionContext set, OK measures a distance into the dialog's current
                    // text box instead of moving anything.
                    if (frm.ActionContext)
                    {
                        Distance d = new Distance();
                        d.GetDistanceForm(frm.CurrentTextBox);
                    }
                    else
                    {
                        // The settings keep the angle in degrees; it is converted to radians here.
                        // The MacMove object is created only for its effect and is not kept.
                        new MacMove(frm.Settings.MoveX, frm.Settings.MoveY, frm.Settings.MoveZ, frm.Settings.RotAngle.DegToRad(), frm.Settings.UseMacRot, frm.Settings.Relative);
                    }
                }
                else if (drRes == DialogResult.Yes)
                {
                    // Yes copies a clicked macro's rotation (Phi, in radians) into the settings as
                    // degrees for the next pass. A cancelled click leaves the angle unchanged.
                    MTproMacro mac = MTproMacro.ClickMacro();
                    if (mac != null)
                        frm.Settings.RotAngle = mac.Phi.RadToDeg();
                }
            }
        }

        /// <summary>
        /// Builds a UCS aligned with the current view and makes it active. The origin keeps the
        /// default of a new CMat44.
        /// </summary>
        public static void View2Ucs()
        {
            CMat44 ucs = new CMat44();
            CProjPara proj = Megacad.Call.GetAktProjPara();
            // The product of the view's X and Y vectors is used as the Z axis of the new UCS.
            CVector3D v3 = proj.Xvec * proj.Yvec;
            ucs.VectorX = proj.Xvec;
            ucs.VectorY = proj.Yvec;
            ucs.VectorZ = v3;
            ucs.Scale = 1;
            Megacad.Call.SetUcs(ucs);
        }

        /// <summary>
        /// Prompts for an element key, highlights matching bodies in red and zooms to the master
        /// macro of the first match. With elemNr true the key is compared to EInfo.ElemNr;
        /// otherwise it is compared directly to the attribute id.
        /// </summary>
        public static void HighlightElement(bool elemNr)
        {
            string keyValue = "";
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.body;

            // Holds the current matches between prompts. Null means nothing is highlighted, so
            // there is nothing to erase.
            CMegaEntity[] ents = null;

            string ttl = LangSupp.MTpro.LoadString("Msg.NoElement", "Številka elementa");
            string mssg = LangSupp.MTpro.LoadString("Msg.Element", "Element") + ":";
            while (InputBox.Show(null, ttl, mssg, ref keyValue, true) == DialogResult.OK)
            {
                if (ents != null)
                {
                    // Removes the previous highlights before searching again, so only one key's
                    // matches are shown at a time.
                    Megacad.Call.EraseInv();
                    Megacad.Redraw();
                }
                // The body list is reloaded on every pass, so changes made between prompts are
                // included.
                list.EntityLoop();

                // The separator is the first of '-', '\'', '?', 'X' or '_' found in the input, in
                // that order. If none is present, Split returns the whole string as one part.
                char separator = '-';
                if (keyValue.Contains('-'))
                    separator = '-';
                else if (keyValue.Contains('\''))
                    separator = '\'';
                else if (keyValue.Contains('?'))
                    separator = '?';
                else if (keyValue.Contains('X'))
                    separator = 'X';
                else if (keyValue.Contains('_'))
                    separator = '_';

                // One part is taken as the number itself. Two parts use the second one, so
                // "12-345" gives 345. Three or more parts end the command.
                string[] keyParts = keyValue.Split(separator);
                ushort iid = 0;

                if (keyParts.Length == 1)
                    iid = (ushort)keyParts[0].StrToInt();
                else if (keyParts.Length == 2)
                {
                    iid = (ushort)keyParts[1].StrToInt();
                }
                else
                    return;

                if (elemNr)
                    ents = list.Items.Where(ent =>
                    {
                        // Each candidate body loads its own element record so its ElemNr can be
                        // compared with the key.
                        EInfo info = new EInfo(ent.attr.iID);
                        return info.ElemNr == iid;
                    }).ToArray();
                else
                    ents = list.Items.Where(ent => ent.attr.iID == iid).ToArray();


                foreach (var ent in ents)
                    Megacad.Call.DrawInvID(ent.id, 1, Color.Red, 5);

                Megacad.Redraw();

                if (ents.Length > 0)
                {
                    // The zoom covers every item of the macro that owns the first match, not just
                    // the matched body.
                    MtEntity ent = new MtEntity();
                    ent.GetEntity(ents[0].id);
                    Macro mac = new Macro();
                    mac.id = ent.MasterMacId;
                    mac.FillItems();
                    CMegaRect rect = Megacad.Call.GetElmZoom(mac.Items.Select(e => e.id).ToArray());
                    // Widens the zoom rectangle by 30 drawing units on every side so the macro is
                    // not drawn against the window edge.
                    rect.pntLowerLeft.x -= 30;
                    rect.pntLowerLeft.y -= 30;
                    rect.pntUpperRight.x += 30;
                    rect.pntUpperRight.y += 30;
                    Megacad.Call.DoZoom(rect);
                    Megacad.Redraw();
                }
                else
                {
                    MessageBox.Show(LangSupp.MTpro.LoadString("Msg.Element", "Element") + " " + keyValue + " " + LangSupp.MTpro.LoadString("Msg.NotFound", "ni bil najden!"));
                    // Resetting to null stops the next pass from erasing highlights that were
                    // never drawn.
                    ents = null;
                }
            }
            // Clears the highlights left by the last successful search when the prompt is
            // cancelled.
            if (ents != null && ents.Length > 0)
            {
                Megacad.Call.EraseInv();
                Megacad.Redraw();
            }
        }

        /// <summary>
        /// Repeatedly creates a box-shaped body from the width, depth and height in the dialog and
        /// wraps it in a new macro named "Quader".
        /// </summary>
        public static void CreateQuader()
        {
            using var frm = new FormQuader();
            while (frm.ShowDialog() == DialogResult.OK)
            {
                double width = frm.Settings.WidthValue;
                double depth = frm.Settings.DepthValue;
                double height = frm.Settings.HeightValue;

                Macro3D mac = new Macro3D("Quader");
                mac.TakeDpt = false;
                mac.Only1 = false;
                mac.NoSaveCount = false;

                CMat44 ecs = new CMat44();
                // The cuboid is placed through this translation. For 600 × 300 × 720 it is (300,
                // -150, 360), so the placement point is shifted by half of each dimension, with
                // depth going along negative Y.
                ecs.AddTranslation(width / 2, -depth / 2, height / 2);
                CMegaEntity ent = Obj3D.CreateCuboid(width, depth, height, ecs);
                // New body attributes replace the defaults CreateCuboid gave the entity before it
                // is added to the macro.
                ent.attr = new CMegaAttributes(MegaType.body);
                mac.AddItem(ent);
                
                mac.CreateMacro();
            }
        }

        /// <summary>
        /// Toggles the outline box (gabarit) of a clicked macro. The macro's flag is switched and
        /// stored, so the next call does the opposite.
        /// </summary>
        public static void ShowHideGabarid()
        {
            MTproMacro mac = MTproMacro.ClickMacro();
            if (mac == null)
                return;
            if (mac.BasicInfo.DrawGabarit)
            {
                Gabarit.DeleteGabarit(mac);
                mac.BasicInfo.DrawGabarit = false;
                // The updated DrawGabarit flag is written back to the macro so the state survives
                // until the next toggle.
                mac.SaveMinfoToMegacad();
                Megacad.Redraw();
                Megacad.Savecount();
            }
            else
            {
                Gabarit.InsertGabarit(mac);
                mac.BasicInfo.DrawGabarit = true;
                mac.SaveMinfoToMegacad();
                Megacad.Redraw();
                Megacad.Savecount();
            }
        }

        /// <summary>
        /// Saves clicked macros as .mac files into a folder chosen once per run. The last folder is
        /// remembered in SettingsInsertMacro.xml under the ini path.
        /// </summary>
        public static void SaveToMacro()
        {
            SettingsInsertMacro settings = (SettingsInsertMacro)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath,"SettingsInsertMacro.xml"), typeof(SettingsInsertMacro));
            // A missing or unreadable settings file gives a fresh settings object, so the default
            // macro folder is offered.
            if (settings == null)
                settings = new SettingsInsertMacro() { };
            using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                // Any exception while checking or setting the remembered folder falls back to the
                // default macro path.
                try
                {
                    if (Directory.Exists(settings.FolderPath))
                        dlg.SelectedPath = settings.FolderPath;
                    else
                        dlg.SelectedPath = Global.Params.MacPath;
                }
                catch
                {
                    dlg.SelectedPath = Global.Params.MacPath;
                }
                MTproMacro tmpMac = null;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    
                    string path = dlg.SelectedPath;
                    // The settings file is rewritten only when the chosen folder differs from the
                    // stored one.
                    if (path != settings.FolderPath)
                    {
                        settings.FolderPath = path;
                        XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath,"SettingsInsertMacro.xml"), settings);
                    }

                    // One macro is saved per click. Clicking nothing ends the command.
                    while (true)
                    {
                        tmpMac = MTproMacro.ClickMacro();
                        if (tmpMac == null)
                            return;
                        // The macro's name is replaced by the full file path. It is this changed
                        // name that SaveToMac and the messages below receive.
                        tmpMac.name = Path.Combine(path, tmpMac.name + ".mac");

                        if (File.Exists(tmpMac.name))
                        {
                            // Answering No to the overwrite question ends the whole command, not
                            // just this macro.
                            if (MessageBox.Show(LangSupp.MTpro.LoadString("Msg.MakroWithName", "Makro z imenom") + " " + tmpMac.name + " " + LangSupp.MTpro.LoadString("Msg.MakroExist", "že obstaja. Ga želite prepisati?"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return;
                        }

                        // The ids of all the macro's items are passed so the saved file contains
                        // the complete macro at its current position.
                        uint[] ents = tmpMac.Items.Select(e => e.id).ToArray();

                        Megacad.Call.SaveToMac(tmpMac, tmpMac.Position, ents, SaveToFlags.CreatePath);
                        MessageBox.Show(LangSupp.MTpro.LoadString("Msg.MacroSaved", "Makro je shranjen!") + "\r\n\r\n" + tmpMac.name);
                    }
                }
            }
        }

        /// <summary>
        /// Saves every macro in the drawing as a .mac file into a chosen folder, named after the
        /// macro, without overwrite prompts.
        /// </summary>
        public static void SaveAllMacrosToMacFiles()
        {
            SettingsInsertMacro settings = (SettingsInsertMacro)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "SettingsInsertMacro.xml"), typeof(SettingsInsertMacro));
            if (settings == null)
                settings = new SettingsInsertMacro();
            using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                try
                {
                    if (Directory.Exists(settings.FolderPath))
                        dlg.SelectedPath = settings.FolderPath;
                    else
                        dlg.SelectedPath = Global.Params.MacPath;
                }
                catch
                {
                    dlg.SelectedPath = Global.Params.MacPath;
                }
                // The macro list is built before the folder dialog opens. The constructor flags
                // decide which macros it contains.
                MTproMacroList macList = new MTproMacroList(true, true, false);
                if (dlg.ShowDialog() == DialogResult.OK)
                {

                    string path = dlg.SelectedPath;
                    if (path != settings.FolderPath)
                    {
                        settings.FolderPath = path;
                        XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "SettingsInsertMacro.xml"), settings);
                    }

                    foreach (MTproMacro mac in macList)
                    {

                        // As in SaveToMacro, each macro's name becomes the full file path it is
                        // saved under.
                        mac.name = Path.Combine(path, mac.name + ".mac");

                        // Shows the file being written in the function-text line as progress.
                        Megacad.Call.SetFuncText(mac.name);

                        uint[] ents = mac.Items.Select(e => e.id).ToArray();

                        Megacad.Call.SaveToMac(mac, mac.Position, ents, SaveToFlags.CreatePath);                        
                    }
                    MessageBox.Show(LangSupp.MTpro.LoadString("Msg.MacrosSaved", "Makri so shranjeni!"));
                }
            }
        }

        /// <summary>
        /// Draws a 70-unit direction marker at the centre of a body's bounding box. Texture 0 gives
        /// a red line along local X; any other value gives a lime line along local Y.
        /// </summary>
        public static void ShowDirection(CMegaEntity ent, int texture)
        {
            if (ent == null)
                return;
            CMegaLine line;
            if (texture == 0)
            {
                line = new CMegaLine(-35d, 0d, 35d, 0d);
                line.attr.rgb = Color.Red;
            }
            else
            {
                line = new CMegaLine(0d, -35d, 0d, 35d);
                line.attr.rgb = Color.Lime;
            }
            line.attr.wid = 7;
            // The cast assumes a 3D body. The box sizes are only used to move the marker to the
            // centre.
            CBox3D box = (((CMegaObj3D)ent).GetBodyBox());
            double width = box.UpperRight.x - box.LowerLeft.x;
            double depth = box.UpperRight.y - box.LowerLeft.y;
            double height = box.UpperRight.z - box.LowerLeft.z;
            line.ecs = ent.ecs.Clone();
            // Moving by half of each extent from the body's ecs puts the marker at the box centre,
            // for example (300, 9, 360) for a 600 × 18 × 720 body.
            line.ecs.MoveRel(width / 2, depth / 2, height / 2);
            line.appl.id = 1;
            // Tags the line with 1000000 plus the body's id. DeleteDirLines and ChangeDirection
            // use this tag to find the marker, and ChangeDirection gets the id back by subtracting
            // 1000000. For iID 42 the tag is 1000042.
            line.appl.L2 = 1000000u + ent.attr.iID;
            line.CreateEntity();
        }

        /// <summary>
        /// Draws direction markers for all element bodies whose record has DirLine set and whose
        /// material has MAT_ROT equal to 0.
        /// </summary>
        public static void ShowDirLines()
        {
            string keyMat1 = "";
            bool toDel = true;
            string compKey = "";
            CMegaEntity ent;
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.body;
            list.EntityLoop();
            for (int i = 0; i < list.Items.Count; i++)
            {
                ent = list.Items[i];
                EInfo info = new EInfo(ent.attr.iID);
                if (info.IsMTproElement())
                {
                    // SFmat takes precedence over Mat1key as the material key whenever it is not
                    // empty.
                    if (info.SFmat == "")
                        keyMat1 = info.Mat1key;
                    else
                        keyMat1 = info.SFmat;
                    // The MAT_ROT lookup is repeated only when the key changes from one body to
                    // the next. Consecutive bodies with the same material reuse the result.
                    if (compKey != keyMat1)
                    {
                        compKey = keyMat1;
                        // MAT_ROT defaults to 1 when missing, so toDel is false and no marker is
                        // drawn unless the material sets MAT_ROT to 0.
                        toDel = !Convert.ToBoolean(Material.ReadInteger(keyMat1, "MAT_ROT", 1));
                    }
                    if (info.DirLine)
                    {
                        if (toDel)
                            ShowDirection(ent, info.Texture);
                    }
                }
            }
            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Deletes every direction marker: application lines whose L2 tag is above 1000000. A body
        /// with iID 0 would give exactly 1000000 and is not matched.
        /// </summary>
        public static void DeleteDirLines()
        {
            
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.lineApp;
            list.EntityLoop();
            List<CMegaEntity> ents = list.Items.Where(e => e.appl.L2 > 1000000).ToList();
            ents.ForEach(ent => ent.Delete());

            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Flips the grain direction of an element by clicking its direction marker. New markers
        /// are drawn, the record's texture flag and edges are swapped, the old markers are removed
        /// and, if enabled, the render material is rotated.
        /// </summary>
        public static void ChangeDirection()
        {
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.body | MegaTypeFlags.lineApp;
            MtEntity ent = new MtEntity();
            ent.Filter = MegaTypeFlags.lineApp;
            while (ent.Click())
            {
                // Only lines carrying the direction-marker tag are handled. Any other clicked line
                // just triggers a redraw.
                if (ent.Ent.appl.L2 > 1000000)
                {
                    list.Filter = MegaTypeFlags.body | MegaTypeFlags.lineApp;
                    list.EntityLoop();
                    ushort iid = (ushort)(ent.Ent.appl.L2 - 1000000);
                    CMegaEntity[] mainEnts = list.Items.Where(o => o is CMegaObj3D && o.attr.iID == iid).ToArray();
                    // Reads the current direction from the marker colour. Lime has green 255
                    // (texture 1) and red has green 0 (texture 0). The value is then flipped.
                    int texture = ent.Ent.attr.rgb.G == 255 ? 1 : 0;
                    texture = 1 - texture;
                    // The new markers are drawn before the old ones are deleted. The list was
                    // loaded beforehand, so the new markers are not in it and the deletion below
                    // cannot remove them.
                    Array.ForEach(mainEnts, o => ShowDirection(o, texture));
                    EInfo einf = new EInfo(iid);
                    einf.Texture = texture;
                    // RotateEdges swaps the edge assignment to match the new texture direction
                    // before the record is stored with ExChangeInfo.
                    einf.RotateEdges();
                    einf.ExChangeInfo();
                    CMegaEntity[] lineApps = list.Items.Where(l => l.appl.L2 == ent.Ent.appl.L2).ToArray();
                    Array.ForEach(lineApps, lin => lin.Delete());
                    if (Global.SettingsMTpro.UseOpenGLmat)
                    {
                        uint matNo = 0;
                        // The render material key comes from the MATERIALS data for this element.
                        // Texture 1 selects the same library entry with the "#Z90" suffix.
                        string matKey = Data.ReadString("MATERIALS", "MAT_MC_MAT", einf.GetOPGLmatKey());
                        if (!string.IsNullOrEmpty(matKey))
                        {
                            if (einf.Texture == 1)
                                matNo = Material.SelectMaterialLib(matKey + "#Z90");
                            else
                                matNo = Material.SelectMaterialLib(matKey);
                            Array.ForEach(mainEnts, o =>
                            {
                                // A library number of 0 means no material was found, and the
                                // bodies keep their current render material.
                                if (matNo > 0)
                                    ((CMegaObj3D)o).WriteBodyMaterial(matNo);
                            });
                        }
                    }
                }
                Megacad.Redraw();
            }
        }

        /// <summary>
        /// Like ChangeDirection, but the body itself is clicked: its texture flag and edges are
        /// flipped and the render material is set again.
        /// </summary>
        public static void ChangeDirectionOPGL()
        {
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.body;
            // Bodies are collected once before the loop, so bodies created during the command are
            // not updated.
            list.EntityLoop();
            MtEntity ent = new MtEntity();
            ent.Filter = MegaTypeFlags.body;
            while (ent.Click())
            {
                if (ent.Ent.attr.iID > 0)
                {
                    // Every body sharing the clicked body's record id gets the new material.
                    CMegaEntity[] ents = list.Items.Where(o => o.attr.iID == ent.Ent.attr.iID).ToArray();
                    EInfo einf = new EInfo(ent.Ent.attr.iID);
                    // Toggles the value between 0 and 1, for example 1 becomes 0.
                    einf.Texture = 1 - einf.Texture;
                    einf.RotateEdges();
                    einf.ExChangeInfo();
                    uint matNo = 0;
                    string matKey = Data.ReadString("MATERIALS", "MAT_MC_MAT", einf.GetOPGLmatKey());
                    if (einf.Texture == 1)
                        matNo = Material.SelectMaterialLib(matKey + "#Z90");
                    else
                        matNo = Material.SelectMaterialLib(matKey);
                    Array.ForEach(ents, o =>
                    {
                        if (matNo > 0)
                            ((CMegaObj3D)o).WriteBodyMaterial(matNo);
                    });
                }
                Megacad.Redraw();
            }
        }

        /// <summary>
        /// Draws edge outlines for each body: front and back span width × height, left and right
        /// span depth × height, in the body's ecs. They are drawn as hatches or as polylines
        /// depending on ShowHatchEdges. Each outline is tagged with 10000000 in L1 and the side (0
        /// front, 1 back, 2 left, 3 right) in L2; the cb callback and DeleteEdges rely on these
        /// tags.
        /// </summary>
        public static void CreateEdges(CMegaEntity[] entList, string efMat, string ebMat, string elMat, string erMat, int texture, bool showEmpty)
        {
            for (int i = 0; i < entList.Length; i++)
            {
                CMegaObj3D ent = entList[i] as CMegaObj3D;
                if (ent != null)
                {
                    CMegaCrossHatch tmpHash = new CMegaCrossHatch();
                    CMegaPolyLine line = new CMegaPolyLine();

                    CBox3D box = ent.GetBodyBox();
                    double width = box.UpperRight.x - box.LowerLeft.x;
                    double depth = box.UpperRight.y - box.LowerLeft.y;
                    double height = box.UpperRight.z - box.LowerLeft.z;
                    // Closed five-point outline whose last point repeats the first. Left and right
                    // overwrite points 1 and 2 with depth in place of width.
                    tmpHash.ppt = new CPolyPt[5];
                    tmpHash.ppt[0] = new CPolyPt(0, 0, 0);
                    tmpHash.ppt[1] = new CPolyPt(0, width, 0);
                    tmpHash.ppt[2] = new CPolyPt(0, width, height);
                    tmpHash.ppt[3] = new CPolyPt(0, 0, height);
                    tmpHash.ppt[4] = new CPolyPt(0, 0, 0);
                    tmpHash.appl.id = 1;
                    tmpHash.attr.iID = ent.attr.iID;

                    // The polyline shares the hatch's point array, so the later point changes for
                    // the left and right sides also apply to the line.
                    line.ppt = tmpHash.ppt;
                    line.appl.id = 1;
                    line.attr.wid = 5;
                    line.attr.iID = ent.attr.iID;

                    string ef, eb, el, er;
                    // For texture 1 the material keys are rotated around the body: the front slot
                    // shows the right edge's material, the back slot the left, the left slot the
                    // front, and the right slot the back.
                    ef = texture == 0 ? efMat : erMat;
                    eb = texture == 0 ? ebMat : elMat;
                    el = texture == 0 ? elMat : efMat;
                    er = texture == 0 ? erMat : ebMat;

                    // In normal mode only sides that have a material are drawn, as a solid fill in
                    // the material's Col2 colour. With showEmpty only sides without a material are
                    // drawn, as red TYP1 hatches. Any other combination draws nothing for that
                    // side.
                    if (!string.IsNullOrWhiteSpace(ef) && !showEmpty)
                        tmpHash.nam = "_SOLID_";
                    else if (string.IsNullOrWhiteSpace(ef) && showEmpty)
                    {
                        tmpHash.nam = "TYP1";
                        tmpHash.fac = 1;
                    }
                    else
                        tmpHash.nam = "";
                    if (tmpHash.nam != "")
                    {
                        // Rotating 90° about X stands the outline upright along the width. This
                        // first side uses the new hatch's initial ecs; the later sides start from
                        // a fresh matrix because tmpHash.ecs has been overwritten by then.
                        tmpHash.ecs.RotateAxisX(Math.PI / 2);
                        tmpHash.ecs = tmpHash.ecs * ent.ecs;
                        if (tmpHash.nam == "_SOLID_")
                            tmpHash.attr.rgb = Material.Create(ef).Col2;
                        else
                            tmpHash.attr.rgb = Color.Red;
                        if (Global.SettingsMTpro.ShowHatchEdges)
                        {
                            tmpHash.appl.L1 = 10000000;
                            tmpHash.appl.L2 = 0;
                            tmpHash.CreateEntity();
                        }
                        else
                        {
                            line.ecs = tmpHash.ecs;
                            // Polyline style 1 is used for sides with a material and style 3 for
                            // empty sides. The cb callback switches between these two values.
                            line.attr.stl = (byte)((tmpHash.nam == "_SOLID_") ? 1 : 3);
                            line.attr.rgb = tmpHash.attr.rgb;
                            line.appl.L1 = 10000000;
                            line.appl.L2 = 0;
                            line.CreateEntity();
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(eb) && !showEmpty)
                        tmpHash.nam = "_SOLID_";
                    else if (string.IsNullOrWhiteSpace(eb) && showEmpty)
                    {
                        tmpHash.nam = "TYP1";
                        tmpHash.fac = 1;
                    }
                    else
                        tmpHash.nam = "";
                    if (tmpHash.nam != "")
                    {
                        tmpHash.ecs = new CMat44();
                        tmpHash.ecs.RotateAxisX(Math.PI / 2);
                        // Moving by depth along Y places the back outline on the far face of the
                        // body.
                        tmpHash.ecs.Move(0, depth, 0);
                        tmpHash.ecs = tmpHash.ecs * ent.ecs;
                        if (tmpHash.nam == "_SOLID_")
                            tmpHash.attr.rgb = Material.Create(eb).Col2;
                        else
                            tmpHash.attr.rgb = Color.Red;
                        if (Global.SettingsMTpro.ShowHatchEdges)
                        {
                            tmpHash.appl.L1 = 10000000;
                            tmpHash.appl.L2 = 1;
                            tmpHash.CreateEntity();
                        }
                        else
                        {
                            line.ecs = tmpHash.ecs;
                            line.attr.stl = (byte)((tmpHash.nam == "_SOLID_") ? 1 : 3);
                            line.attr.rgb = tmpHash.attr.rgb;
                            line.appl.L1 = 10000000;
                            line.appl.L2 = 1;
                            line.CreateEntity();
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(el) && !showEmpty)
                        tmpHash.nam = "_SOLID_";
                    else if (string.IsNullOrWhiteSpace(el) && showEmpty)
                    {
                        tmpHash.nam = "TYP1";
                        tmpHash.fac = 1;
                    }
                    else
                        tmpHash.nam = "";
                    if (tmpHash.nam != "")
                    {
                        tmpHash.ppt[1] = new CPolyPt(0, depth, 0);
                        tmpHash.ppt[2] = new CPolyPt(0, depth, height);
                        tmpHash.ecs = new CMat44();
                        tmpHash.ecs.RotateAxisX(Math.PI / 2);
                        // The extra 90° turn about Z lays the outline along Y, so it spans the
                        // depth for the left face.
                        tmpHash.ecs.RotateAxisZ(Math.PI / 2);
                        tmpHash.ecs = tmpHash.ecs * ent.ecs;
                        if (tmpHash.nam == "_SOLID_")
                            tmpHash.attr.rgb = Material.Create(el).Col2;
                        else
                            tmpHash.attr.rgb = Color.Red;
                        if (Global.SettingsMTpro.ShowHatchEdges)
                        {
                            tmpHash.appl.L1 = 10000000;
                            tmpHash.appl.L2 = 2;
                            tmpHash.CreateEntity();
                        }
                        else
                        {
                            line.ecs = tmpHash.ecs;
                            line.attr.stl = (byte)((tmpHash.nam == "_SOLID_") ? 1 : 3);
                            line.attr.rgb = tmpHash.attr.rgb;
                            line.appl.L1 = 10000000;
                            line.appl.L2 = 2;
                            line.CreateEntity();
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(er) && !showEmpty)
                        tmpHash.nam = "_SOLID_";
                    else if (string.IsNullOrWhiteSpace(er) && showEmpty)
                    {
                        tmpHash.nam = "TYP1";
                        tmpHash.fac = 1;
                    }
                    else
                        tmpHash.nam = "";
                    if (tmpHash.nam != "")
                    {
                        tmpHash.ppt[1] = new CPolyPt(0, depth, 0);
                        tmpHash.ppt[2] = new CPolyPt(0, depth, height);
                        tmpHash.ecs = new CMat44();
                        tmpHash.ecs.RotateAxisX(Math.PI / 2);
                        tmpHash.ecs.RotateAxisZ(Math.PI / 2);
                        // The right face is the left-face outline moved by the body's width along
                        // X.
                        tmpHash.ecs.Move(width, 0, 0);
                        tmpHash.ecs = tmpHash.ecs * ent.ecs;
                        if (tmpHash.nam == "_SOLID_")
                            tmpHash.attr.rgb = Material.Create(er).Col2;
                        else
                            tmpHash.attr.rgb = Color.Red;
                        if (Global.SettingsMTpro.ShowHatchEdges)
                        {
                            tmpHash.appl.L1 = 10000000;
                            tmpHash.appl.L2 = 3;
                            tmpHash.CreateEntity();
                        }
                        else
                        {
                            line.ecs = tmpHash.ecs;
                            line.attr.stl = (byte)((tmpHash.nam == "_SOLID_") ? 1 : 3);
                            line.attr.rgb = tmpHash.attr.rgb;
                            line.appl.L1 = 10000000;
                            line.appl.L2 = 3;
                            line.CreateEntity();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws edges for the element bodies of a user selection. In normal mode all old edge
        /// outlines are deleted first; with showEmpty the empty-edge markers are added on top of
        /// what is already drawn.
        /// </summary>
        public static void ShowEdges(bool showEmpty)
        {
            if (!showEmpty)
                DeleteEdges();
            CMegaEntity ent;
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.body | MegaTypeFlags.macro;
            list.SelectEntities();
            for (int i = 0; i < list.Items.Count; i++)
            {
                ent = list.Items[i];
                // Macros pass the selection filter but are skipped here, because only 3D bodies
                // have edges to draw.
                if (ent is CMegaObj3D)
                {
                    EInfo info = new EInfo(ent.attr.iID);
                    if (info.IsMTproElement())
                        CreateEdges(new CMegaEntity[] { ent }, info.EFmat, info.EBmat, info.ELmat, info.ERmat, info.Texture, showEmpty);
                }
            }
            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Removes all edge outlines tagged with 10000000 in L1. Only the entity type matching the
        /// current ShowHatchEdges setting is searched.
        /// </summary>
        public static void DeleteEdges()
        {
            if (!Global.Params.InMegaCAD)
                return;
            EntityList list = new EntityList();
            if (Global.SettingsMTpro.ShowHatchEdges)
                list.Filter = MegaTypeFlags.hatch;
            else
                list.Filter = MegaTypeFlags.polyline;
            list.EntityLoop();
            List<CMegaEntity> ents = list.Items.Where(e => e.appl.L1 == 10000000).ToList();
            ents.ForEach(ent => ent.Delete());

            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Draws the four edges of every body linked to one record id using the given material
        /// keys. The call returns without doing anything outside the host CAD or when no body
        /// matches.
        /// </summary>
        public static void ShowEdge(ushort iid, string rs, string rz, string rl, string rd, int texture)
        {
            if (!Global.Params.InMegaCAD)
                return;
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.body;
            list.EntityLoop();
            CMegaEntity[] ents = list.Items.Where(e => e.attr.iID == iid).ToArray();
            if (ents == null || ents.Length == 0)
                return;
            // Empty keys become "empty" so that every side counts as having a material and gets
            // drawn as a solid outline.
            rs = rs == "" ? "empty" : rs;
            rz = rz == "" ? "empty" : rz;
            rl = rl == "" ? "empty" : rl;
            rd = rd == "" ? "empty" : rd;
            CreateEdges(ents, rs, rz, rl, rd, texture, false);
            Megacad.Redraw();
        }

        /// <summary>
        /// Draws top and bottom outlines for every body linked to one record id.
        /// </summary>
        public static void ShowSurface(ushort iid, string ps, string pz)
        {
            if (!Global.Params.InMegaCAD)
                return;
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.body;
            list.EntityLoop();
            CMegaEntity[] ents = list.Items.Where(e => e.attr.iID == iid).ToArray();
            if (ents == null || ents.Length == 0)
                return;
            CreateSurfaceFB(ents, ps, pz);
            Megacad.Redraw();
        }

        /// <summary>
        /// Draws a red width × depth outline on the top face (at the body's height, L2 0) and on
        /// the bottom face (at the origin, L2 1). Each face is drawn only when its material
        /// argument is not null; an empty string still draws it.
        /// </summary>
        public static void CreateSurfaceFB(CMegaEntity[] entList, string sfMat, string sbMat)
        {
            for (int i = 0; i < entList.Length; i++)
            {
                CMegaObj3D ent = entList[i] as CMegaObj3D;
                if (ent != null)
                {
                    CMegaPolyLine line = new CMegaPolyLine();

                    CBox3D box = ent.GetBodyBox();
                    double width = box.UpperRight.x - box.LowerLeft.x;
                    double depth = box.UpperRight.y - box.LowerLeft.y;
                    double height = box.UpperRight.z - box.LowerLeft.z;
                    line.ppt = new CPolyPt[5];
                    line.ppt[0] = new CPolyPt(0, 0, 0);
                    line.ppt[1] = new CPolyPt(0, width, 0);
                    line.ppt[2] = new CPolyPt(0, width, depth);
                    line.ppt[3] = new CPolyPt(0, 0, depth);
                    line.ppt[4] = new CPolyPt(0, 0, 0);
                    line.appl.id = 1;
                    line.attr.wid = 5;
                    line.attr.iID = ent.attr.iID;

                    if (sfMat != null)
                    {
                        line.ecs.Move(0, 0, height);
                        line.ecs = line.ecs * ent.ecs;
                        line.attr.stl = 1;
                        line.attr.rgb = Color.Red;
                        line.appl.L1 = 10000000;
                        line.appl.L2 = 0;
                        line.CreateEntity();
                    }

                    if (sbMat != null)
                    {
                        line.ecs = new CMat44();
                        line.ecs = line.ecs * ent.ecs;
                        line.attr.stl = 1;
                        line.attr.rgb = Color.Red;
                        line.appl.L1 = 10000000;
                        line.appl.L2 = 1;
                        line.CreateEntity();
                    }

                }
            }
        }

        /// <summary>
        /// Deletes polylines tagged with 10000000 in L1. Edge outlines drawn as polylines carry the
        /// same tag, so they are removed as well.
        /// </summary>
        public static void DeleteSurfaces()
        {
            if (!Global.Params.InMegaCAD)
                return;
            EntityList list = new EntityList();
            list.Filter = MegaTypeFlags.polyline;
            list.EntityLoop();
            List<CMegaEntity> ents = list.Items.Where(e => e.appl.L1 == 10000000).ToList();
            ents.ForEach(ent => ent.Delete());

            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// State shared between calls of cbEditMaterial during one selection loop. It holds all
        /// bodies, all element records, the lookup form, and the group of bodies and records that
        /// the next pick will change.
        /// </summary>
        private class cbEditMaterialPara
        {
            public EntityList list;
            public FormLookup frm;
            public EInfoList infoList;
            public List<CMegaEntity> listTemp;
            public List<EInfo> infoListTemp;

            public cbEditMaterialPara ()
            {
                list = new EntityList(MegaTypeFlags.body);
                infoList = new EInfoList();
                listTemp = new List<CMegaEntity>();
                infoListTemp = new List<EInfo>();
            }
        }

        /// <summary>
        /// Selection-loop callback for EditMaterial. "checking" rebuilds the group the hovered body
        /// belongs to. "checkable" highlights that group. "select" writes the material chosen in
        /// the lookup to every record in the group. It returns quit for any hovered entity with an
        /// id and cont for none or for id 0.
        /// </summary>
        private static CB_Return cbEditMaterial(CSelectInfo ent, Object para)
        {
            cbEditMaterialPara cbPara = para as cbEditMaterialPara;
            if (ent != null && ent.ent != null)
            {
                if (ent.ent.attr.iID == 0)
                    return CB_Return.cont;
                string matKey = "";

                EInfo einfo = new EInfo(ent.ent.attr.iID);
                matKey = einfo.Mat1key;
                // Thickness of the element's current material. It decides later whether the
                // geometry must be rebuilt.
                double oldThick = Material.ReadFloat(matKey, "MAT_THICK");
                Megacad.Call.SetSelectLoopTooltipText(einfo.ElemDesc + ": " + matKey);
                // From here on matKey is the key currently chosen in the lookup grid, not the
                // element's own material.
                matKey = CellValue1.CurrentKey;
                switch (ent.action)
                {
                    case SelInfoActions.checkable:
                        // Highlights the bodies collected during the last "checking" call.
                        foreach (CMegaEntity ents in cbPara.listTemp)
                            Megacad.Call.DrawInvID(ents.id, 1, Color.Red, 3);
                        break;
                    
                    case SelInfoActions.select:
                        double thick = Material.ReadFloat(matKey, "MAT_THICK");
                        // A thickness of 0 means the chosen key has no MAT_THICK, and nothing is
                        // written.
                        if (thick != 0)
                        {
                            for (int i = 0; i < cbPara.infoListTemp.Count; i++)
                            {
                                cbPara.infoListTemp[i].Mat1key = matKey;
                                cbPara.infoListTemp[i].Mat1thk = thick;
                                cbPara.infoListTemp[i].ExChangeInfo();
                            }
                            // With the same thickness, updating attributes and render material is
                            // enough. With a different thickness, the owning macros are marked for
                            // regeneration.
                            if (thick == oldThick)
                            {
                                string matLibKey = Material.ReadString(matKey, "MAT_MC_MAT");
                                uint matLibNo = 0;
                                foreach (var item in cbPara.infoListTemp)
                                {
                                    foreach (var ent1 in item.EntList)
                                    {
                                        item.SetAttributes(ent1.attr, null);
                                        ent1.ExChangeAttribs();
                                        if (Global.SettingsMTpro.UseOpenGLmat)
                                        {
                                            // The library material is looked up only once per
                                            // pick, using the texture of the hovered element for
                                            // the whole group. If it is not found, each body's
                                            // render material is removed.
                                            if (!string.IsNullOrEmpty(matLibKey) && matLibNo == 0)
                                            {
                                                if (einfo.Texture == 1)
                                                    matLibNo = Material.SelectMaterialLib(matLibKey + "#Z90");
                                                else
                                                    matLibNo = Material.SelectMaterialLib(matLibKey);
                                            }
                                            if (matLibNo > 0)
                                                ((CMegaObj3D)ent1).WriteBodyMaterial(matLibNo);
                                            else
                                                ((CMegaObj3D)ent1).DelBodyMaterial();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                List<MTproMacro> macros = new List<MTproMacro>();
                                MTproMacro mac = null;
                                foreach (var item in cbPara.infoListTemp)
                                {
                                    MtEntity ent1 = new MtEntity();
                                    ent1.GetEntity(item.EntList[0].id);
                                    if (ent1 != null)
                                    {
                                        // Macros are reused by matching their name to the record's
                                        // position key, so each macro is created and redrawn only
                                        // once.
                                        mac = macros.Where(m => m.name == item.PosKey).FirstOrDefault();
                                        if (mac == null)
                                        {
                                            mac = MTproMacro.Create(ent1);
                                            if (mac != null)
                                                macros.Add(mac);
                                        }
                                        if (mac != null)
                                        {
                                            ElementNode node = mac.GetNode(ent1) as ElementNode;
                                            if (node != null)
                                            {
                                                // Marking "Vis" on the node, or "Act" on its
                                                // multiply parent, as changed makes the following
                                                // macro Redraw rebuild that part with the new
                                                // thickness.
                                                NodeObject parent = node.GetMultyParent();
                                                if (parent == null)
                                                    node.Parameters["Vis"].Changed = true;
                                                else
                                                    ((MultiplyComplexNode)parent).Parameters["Act"].Changed = true;
                                            }
                                        }
                                    }
                                }
                                foreach (var item in macros)
                                    item.Redraw();
                            }

                            Megacad.Savecount();
                            Megacad.Redraw();
                        }
                        break;
                    case SelInfoActions.checking:
                        // Bodies and records are reloaded on every hover so the group reflects
                        // changes made by earlier picks.
                        cbPara.list.EntityLoop();
                        cbPara.infoList.GetElemInfoList();
                        cbPara.listTemp.Clear();
                        cbPara.infoListTemp.Clear();
                        EInfo currInfo = cbPara.infoList.FirstOrDefault(ei => ei.id == ent.ent.attr.iID);
                        if (currInfo != null)
                        {
                            // Group modes: SameMaterials takes every record with the same Mat1key;
                            // SamePosition also needs the same PosKey; ElementArts takes records
                            // whose ElemKey is selected in the form. Any other mode uses only the
                            // hovered record and its bodies.
                            if (cbPara.frm.EditMaterial == EditMaterials.SameMaterials)
                            {
                                cbPara.infoListTemp = cbPara.infoList.Where(il => il.Mat1key == currInfo.Mat1key).ToList();
                                List<ushort> listIID = cbPara.infoListTemp.Select(iid => iid.id).ToList();
                                cbPara.listTemp = cbPara.list.Items.Where(e => listIID.Contains(e.attr.iID)).ToList();
                            }
                            else if (cbPara.frm.EditMaterial == EditMaterials.SamePosition)
                            {
                                cbPara.infoListTemp = cbPara.infoList.Where(il => il.Mat1key == currInfo.Mat1key && il.PosKey == currInfo.PosKey).ToList();
                                List<ushort> listIID = cbPara.infoListTemp.Select(iid => iid.id).ToList();
                                cbPara.listTemp = cbPara.list.Items.Where(e => listIID.Contains(e.attr.iID)).ToList();
                            }
                            else if (cbPara.frm.EditMaterial == EditMaterials.ElementArts)
                            {
                                List<string> elemKeys = cbPara.frm.SelectedElemKeys;
                                cbPara.infoListTemp = cbPara.infoList.Where(il => elemKeys.Contains(il.ElemKey)).ToList();
                                List<ushort> listIID = cbPara.infoListTemp.Select(iid => iid.id).ToList();
                                cbPara.listTemp = cbPara.list.Items.Where(e => listIID.Contains(e.attr.iID)).ToList();
                            }
                            else
                            {
                                cbPara.infoListTemp.Add(currInfo);
                                cbPara.listTemp.AddRange(cbPara.list.Items.Where(e => e.attr.iID == ent.ent.attr.iID).ToList());
                            }
                        }
                        break;
                    case SelInfoActions.none:
                        break;
                }
                return CB_Return.quit;
            }
            return CB_Return.cont;

        }


        /// <summary>
        /// Opens the material lookup modeless and runs a body selection loop. Each pick applies the
        /// lookup's current material to the group chosen in the form.
        /// </summary>
        public static void EditMaterial()
        {
            cbEditMaterialPara cbPara = new cbEditMaterialPara();
            using var frmLookup = new FormLookup(LookupTypes.LookupMaterials);
            frmLookup.DisableCloseSelected = true;
            frmLookup.LookUpSettings = "textEL_MAT1_KEY";
            frmLookup.ShowEditMaterial = true;
            cbPara.frm = frmLookup;

            IntPtr handle = GetForegroundWindow();
            // Control.FromHandle returns null when the foreground window is not a .NET control,
            // and the form is then shown without an owner.
            frmLookup.Show(Control.FromHandle(handle));

            Megacad.Call.SelectLoopInf(MegaTypeFlags.body, cbEditMaterial, cbPara, 1); 
            frmLookup.Hide();
        }

        /// <summary>
        /// Opens the material lookup with an empty row and a delete checkbox, then runs a selection
        /// loop over edge outlines. Each pick assigns the chosen edge material.
        /// </summary>
        public static void EditEdge()
        {
            using var frmLookup = new FormLookup(LookupTypes.LookupMaterials);
            frmLookup.DisableCloseSelected = true;
            frmLookup.AddEmptyRow = true;
            frmLookup.ShowDeleteCheckBox = true;
            frmLookup.LookUpSettings = "textEL_EF_MAT";

            IntPtr handle = GetForegroundWindow();
            frmLookup.Show(Control.FromHandle(handle));

            // The loop searches hatches or polylines to match how CreateEdges drew the edges under
            // the current setting.
            if (Global.SettingsMTpro.ShowHatchEdges)
                Megacad.Call.SelectLoopInf(MegaTypeFlags.hatch, cb, frmLookup, 0);
            else
                Megacad.Call.SelectLoopInf(MegaTypeFlags.polyline, cb, frmLookup, 0);
            frmLookup.Hide();
        }

        /// <summary>
        /// Selection-loop callback for EditEdge. On hover, L2 and the texture flag select the
        /// current edge material, which is shown in the tooltip, and the outline style is previewed
        /// for the lookup's key. On select, the key and its thickness go into the matching edge
        /// fields of the record, and the outline is recoloured and written back.
        /// </summary>
        private static CB_Return cb(CSelectInfo info, Object para)
        {
            string keyMat = "";
            EInfo einfo = null;
            FormLookup frmLookup = para as FormLookup;
            if (info == null)
                return CB_Return.cont;
            if (info.ent == null)
                return CB_Return.cont;
            if (info != null && info.ent != null)
            {
                if (info.ent.attr.iID == 0)
                    return CB_Return.cont;
                einfo = new EInfo(info.ent.attr.iID);
                // Same mapping as CreateEdges. For example, L2 0 with texture 1 reads ERmat,
                // because the front slot shows the right edge then.
                switch (info.ent.appl.L2)
                {
                    case 0:
                        keyMat = einfo.Texture == 0 ? einfo.EFmat : einfo.ERmat;
                        break;
                    case 1:
                        keyMat = einfo.Texture == 0 ? einfo.EBmat : einfo.ELmat;
                        break;
                    case 2:
                        keyMat = einfo.Texture == 0 ? einfo.ELmat : einfo.EFmat;
                        break;
                    case 3:
                        keyMat = einfo.Texture == 0 ? einfo.ERmat : einfo.EBmat;
                        break;
                }
                Megacad.Call.SetSelectLoopTooltipText(einfo.ElemDesc + ": " + keyMat);
                keyMat = CellValue1.CurrentKey;
                // With the delete checkbox ticked the key becomes empty, so the edge is cleared
                // and drawn as an empty marker.
                if (frmLookup.Delete)
                    keyMat = "";
                if (Global.SettingsMTpro.ShowHatchEdges)
                {
                    if (!string.IsNullOrWhiteSpace(keyMat))
                        ((CMegaCrossHatch)info.ent).nam = "_SOLID_";
                    else
                    {
                        ((CMegaCrossHatch)info.ent).nam = "TYP1";
                        ((CMegaCrossHatch)info.ent).fac = 1;
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(keyMat))
                        ((CMegaPolyLine)info.ent).attr.stl = 1;
                    else
                        ((CMegaPolyLine)info.ent).attr.stl = 3;
                }
            }
            switch (info.action)
            {
                case SelInfoActions.checking:
                    break;
                case SelInfoActions.select:
                    // Writes to the same field the tooltip read. MAT_THICK for an empty key is
                    // stored as that edge's thickness.
                    switch (info.ent.appl.L2)
                    {
                        case 0:
                            if (einfo.Texture == 0)
                            {
                                einfo.EFmat = keyMat;
                                einfo.EFthk = Material.ReadFloat(keyMat, "MAT_THICK");
                            }
                            else
                            {
                                einfo.ERmat = keyMat;
                                einfo.ERthk = Material.ReadFloat(keyMat, "MAT_THICK");
                            }
                            break;
                        case 1:
                            if (einfo.Texture == 0)
                            {
                                einfo.EBmat = keyMat;
                                einfo.EBthk = Material.ReadFloat(keyMat, "MAT_THICK");
                            }
                            else
                            {
                                einfo.ELmat = keyMat;
                                einfo.ELthk = Material.ReadFloat(keyMat, "MAT_THICK");
                            }
                            break;
                        case 2:
                            if (einfo.Texture == 0)
                            {
                                einfo.ELmat = keyMat;
                                einfo.ELthk = Material.ReadFloat(keyMat, "MAT_THICK");
                            }
                            else
                            {
                                einfo.EFmat = keyMat;
                                einfo.EFthk = Material.ReadFloat(keyMat, "MAT_THICK");
                            }
                            break;
                        case 3:
                            if (einfo.Texture == 0)
                            {
                                einfo.ERmat = keyMat;
                                einfo.ERthk = Material.ReadFloat(keyMat, "MAT_THICK");
                            }
                            else
                            {
                                einfo.EBmat = keyMat;
                                einfo.EBthk = Material.ReadFloat(keyMat, "MAT_THICK");
                            }
                            break;
                    }
                    einfo.ExChangeInfo();
                    if (keyMat == "")
                        info.ent.attr.rgb = Color.Red;
                    else
                        info.ent.attr.rgb = Color.FromArgb(Material.ReadInteger(keyMat, "MAT_COL2", 0));
                    // ExChangeEntity also commits the style or hatch-name change set during the
                    // preview above.
                    info.ent.ExChangeEntity();
                    Megacad.Redraw();
                    break;
                case SelInfoActions.checkable:
                   
                    break;
                case SelInfoActions.none:
                    break;
            }
            return CB_Return.quit;
        }

        /// <summary>
        /// Turns opaque black into opaque white on every entity except polylines, surfaces, hatches
        /// and texts. For dimensions, the line and text colours are changed too. Progress is shown
        /// as "current/total".
        /// </summary>
        public static void ConvertBlackWhite()
        {
            EntityList entList = new EntityList();
            entList.EntityLoop();
            int j = 1;
            bool change;
            foreach (var item in entList.Items)
            {
                Megacad.Call.SetFuncText((j++) + "/" + entList.Items.Count);
                change = false;
                if (item.type != MegaType.polyline && item.type != MegaType.surface && item.type != MegaType.hatch && item.type != MegaType.text)
                {
                    if (item is CMegaDimensionBase)
                    {
                        // Only exact matches with opaque black (alpha 255) are changed. Dimension
                        // colours are written back in one ExChangeEntity call, and only if one of
                        // them changed.
                        if (((CMegaDimensionBase)item).hlrgb == Color.FromArgb(255, Color.Black))
                        {
                            ((CMegaDimensionBase)item).hlrgb = Color.FromArgb(255, Color.White);
                            change = true;
                        }
                        if (((CMegaDimensionBase)item).trgb == Color.FromArgb(255, Color.Black))
                        {
                            ((CMegaDimensionBase)item).trgb = Color.FromArgb(255, Color.White);
                            change = true;
                        }
                        if (change)
                            item.ExChangeEntity();
                    }
                    if (item.attr.rgb == Color.FromArgb(255, Color.Black))
                    {
                        item.attr.rgb = Color.FromArgb(255, Color.White);
                        item.ExChangeAttribs();
                    }
                }
            }
        }

        /// <summary>
        /// Moves every selected body 1.40 units along its own X axis. The current file is then
        /// deleted and saved again as a macro under the same path.
        /// </summary>
        public static void MoveObjects()
        {
            string currFile = Megacad.Call.GetCurrentFile();
            EntityList list = new EntityList(MegaTypeFlags.body);
            list.SelectEntities();
            CMat44 tmp;
            foreach (var item in list.Items)
            {
                tmp = item.ecs.Clone();
                tmp.Move(1.40,0,0);
                item.ExChangeEntityReplaceEcs(tmp);
            }
            Megacad.Redraw();
            File.Delete(currFile);
            Megacad.Call.MegaCMD("MacSave " + currFile.DoubleQuoted());
        }

        /// <summary>
        /// Rotates all bodies 90° about their own X axis, switches to the iso view and saves the
        /// drawing as a .mac file in a fixed folder. The file name is the current name cut at '_'
        /// with Parse.
        /// </summary>
        public static void RotateObjects()
        {
            string filePath = @"d:\MegaCAD_3D_2023_64\Mac\Okovje\Evvovo\Vodila";
            EntityList list = new EntityList(MegaTypeFlags.body);
            list.EntityLoop();
            Megacad.Call.MegaCMD("ViewIso");
            CMat44 tmp;
            foreach (CMegaObj3D item in list.Items)
            {
                tmp = item.ecs.Clone();
                tmp.RotateAxisX(Math.PI / 2);
                item.ExChangeEntityReplaceEcs(tmp);
            }
            Megacad.AutoZoom();
            string currFile = Megacad.Call.GetCurrentFile();
            currFile = (Path.GetFileNameWithoutExtension(currFile)).Parse('_', 0);
            string path1 = Path.Combine(filePath, Path.ChangeExtension(Path.GetFileName(currFile), ".mac"));
            File.Delete(path1);
            Megacad.Call.MegaCMD("MacSave " + path1.DoubleQuoted());
        }

        /// <summary>
        /// Loads every .mac file below a fixed folder, including subfolders. Bodies whose colour
        /// maps to host colour index 15 become black, and each file is saved back in place.
        /// </summary>
        public static void ChangeColor()
        {
            string path = @"d:\MegaCAD_3D_2021_64\Mac\Okovje";
            foreach (string fileMac in Directory.GetFiles(path, "*.mac", SearchOption.AllDirectories).ToList())
            {
                Megacad.Call.MegaCMD("MacLoad " + fileMac.DoubleQuoted());
                EntityList list = new EntityList(MegaTypeFlags.body);
                list.EntityLoop();
                foreach (CMegaObj3D item in list.Items)
                {
                    if (Megacad.Call.RGBtoMCcol(item.attr.rgb) == 15)
                    {
                        item.attr.rgb = Color.Black;
                        item.ExChangeAttribs();

                    }
                }
                Megacad.Redraw();
                File.Delete(fileMac);
                Megacad.Call.MegaCMD("MacSave");
            }
        }

        /// <summary>
        /// Body-traversal callback that removes sub-colours from surface and line-surface colour
        /// entries. It always continues the traversal.
        /// </summary>
        private static CB_Return cbTraverseDeleteColor(CTrvObjSub trv, object para)
        {
            if (trv.sub != null)
            {
                if (trv.type == TraverseTypes.surfColour || trv.type == TraverseTypes.linesurfColour)
                {
                    trv.sub.DelSubColour();
                }
            }
            return CB_Return.cont;
        }

        /// <summary>
        /// Loads each listed macro file, strips the sub-colours from all its bodies through
        /// cbTraverseDeleteColor and saves the file back.
        /// </summary>
        public static void DeleteMegacadColor(List<string> files)
        {
            foreach (string file in files)
            {
                Megacad.Call.MegaCMD("MacLoad "+file.DoubleQuoted());
                EntityList list = new EntityList(MegaTypeFlags.body);
                list.EntityLoop();
                foreach (CMegaObj3D item in list.Items)
                {
                    item.TraverseBody(TraverseBodyFlags.NoInter, cbTraverseDeleteColor, null);
                }
                Megacad.Redraw();
                File.Delete(file);
                Megacad.Call.MegaCMD("MacSave");
            }
        }

        /// <summary>
        /// Sets one toolbar attribute from an argument such as "cmd L=12": the second
        /// space-separated word is split at '=' into name and value. The name is matched without
        /// regard to case. The toolbar's iID is used as a bit mask of set attributes: G 1, L 2, S
        /// 8, C 16, W 32. CreateHatch reads these bits.
        /// </summary>
        public static void SetAttribToolbar(string args)
        {
            string para = args.Parse(' ', 1);
            string pName = para.Parse('=', 0);
            int pValue = para.Parse('=', 1).StrToInt();
            CMegaAttributes attr = Megacad.Call.GetAttributesToolbar(0);
            if (pName.ToUpper() == "G")
            {
                attr.iID = (ushort)(attr.iID | 1);
                attr.grp = (ushort)pValue;
                Megacad.Call.SetAttributesToolbar(0, attr);
                return;
            }
            if (pName.ToUpper() == "L")
            {
                // For "L=12" the mask gets bit 2 and the layer becomes 12. Bits set earlier stay
                // set.
                attr.iID = (ushort)(attr.iID | 2);
                attr.lay = (ushort)pValue;
                Megacad.Call.SetAttributesToolbar(0, attr);
                return;
            }
            if (pName.ToUpper() == "S")
            {
                attr.iID = (ushort)(attr.iID | 8);
                attr.stl = (byte)pValue;
                Megacad.Call.SetAttributesToolbar(0, attr);
                return;
            }
            if (pName.ToUpper() == "C")
            {
                attr.iID = (ushort)(attr.iID | 16);
                attr.rgb = Megacad.Call.MCcoltoRGB((ushort)pValue);
                Megacad.Call.SetAttributesToolbar(0, attr);
                return;
            }
            if (pName.ToUpper() == "W")
            {
                attr.iID = (ushort)(attr.iID | 32);
                attr.wid = (byte)pValue;
                Megacad.Call.SetAttributesToolbar(0, attr);
                return;
            }
            MessageBox.Show("Wrrong argument: " + args);
            return;
        }

        /// <summary>
        /// Creates a hatch from an argument such as "cmd name,zoom,angle" inside an area the user
        /// selects. A missing zoom defaults to 1. The angle is given in degrees.
        /// </summary>
        public static void CreateHatch(string args)
        {
            string para = args.Parse(' ', 1);
            string hatchName = para.Parse(',', 0);
            double zoom = para.Parse(',', 1).StrToFloatDef(1);
            double phi = para.Parse(',', 2).StrToFloat().DegToRad();
            Megacad.Call.SetFuncText("Šrafure - Izdelaj");
            Megacad.Call.MouseHelp("Površina", "Prekliči", 0);
            Megacad.Call.MegaCMD("PushFunc mArea");
            CPolyPt[] area = Megacad.Call.SelectArea(SelectAreaOptions.hatch, null);
            // Cancelling the area selection creates nothing.
            if (area == null)
                return;
            CMegaCrossHatch hatch = new CMegaCrossHatch();
            hatch.attr = Megacad.Call.GetAttributes(MegaType.hatch);
            CMegaAttributes atr = Megacad.Call.GetAttributesToolbar(0);
            // Hatch defaults are overridden only by toolbar attributes whose bit is set in the
            // mask written by SetAttribToolbar.
            if ((atr.iID & 1) == 1)
                hatch.attr.grp = atr.grp;
            if ((atr.iID & 2) == 2)
                hatch.attr.lay = atr.lay;
            if ((atr.iID & 8) == 8)
                hatch.attr.stl = atr.stl;
            if ((atr.iID & 16) == 16)
                hatch.attr.rgb = atr.rgb;
            if ((atr.iID & 32) == 32)
                hatch.attr.wid = atr.wid;
            hatch.fac = zoom;
            hatch.nam = hatchName;
            hatch.phi = phi;
            hatch.ppt = area;
            hatch.CreateEntity();
            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Preview callback for GetPntInv that redraws the text being moved, taken from the para
        /// object.
        /// </summary>
        private static CB_Return DrwTxt(object para)
        {
            CMegaTextBase txt = (CMegaTextBase)para;
            Megacad.Call.DrawInv(txt);
            return CB_Return.cont;
        }

        /// <summary>
        /// Moves texts one after another: click a text, then pick its new point with a live
        /// preview. Cancelling the text click ends the command.
        /// </summary>
        public static void TextMove()
        {
            string strTxt = LangSupp.MTpro.LoadString("MouseHelp.Tekst", "Tekst");
            string strPnt = LangSupp.MTpro.LoadString("MouseHelp.Point", "Točka");
            Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("FuncText.TextMove", "Premik teksta"));
            while (true)
            {
                Megacad.Call.MouseHelp(strTxt, LangSupp.Cancel, Megacad.Call.HlpInv(0, 0, false));
                CMegaTextBase txt = Entity.ClickEntity(MegaTypeFlags.textAtt | MegaTypeFlags.text) as CMegaTextBase;
                if (txt == null)
                    return;
                Megacad.Call.MouseHelp(strPnt, LangSupp.Cancel, Megacad.Call.HlpInv(0, 0, false));
                // The text is written back, and the save counter is bumped, only when a point was
                // actually picked.
                if (Megacad.Call.GetPntInv(txt.pntStart, false, DrwTxt, txt))
                {
                    txt.ExChangeEntity();
                    Megacad.Savecount();
                }
            }
        }

        /// <summary>
        /// Recolours hatches that have an element id from the colour database, using the MAT_KENN=
        /// entry of their info strings.
        /// </summary>
        public static void HatchColor()
        {
            
            EntityList list = new EntityList(MegaTypeFlags.hatch);
            list.EntityLoop();
            foreach (var item in list.Items)
            {
                if (item.attr.iID != 0)
                {
                    CEntInfo info = Megacad.Call.GetInfo(item.attr.iID);
                    string strKey = info.astr.FirstOrDefault(i => i.StartsWith("MAT_KENN="));
                    if (strKey != null)
                    {
                        string kennKey = strKey.Parse('=', 1);
                        Color col = MaterialHatchList.GetHatchColorFromDB(kennKey);
                        // If the database returns the host's invalid colour, the method returns at
                        // once and later hatches are not processed.
                        if (col.ToArgb() == Megacad.Call.InvalidColor().ToArgb())
                            return;
                        item.attr.rgb= col;
                        item.ExChangeAttribs();
                    }
                }
            }
        }
        

        /// <summary>
        /// Prepares and exports bodies as a SAT file named after the current file in a fixed
        /// folder. After a point is picked, bodies whose centre of gravity has x ≥ 0, or whose
        /// volume is below 170, are deleted. The rest are rotated 90° about X and moved by the
        /// picked point.
        /// </summary>
        public static void ExportSat()
        {
            EntityList list = new EntityList(MegaTypeFlags.body);
            list.EntityLoop();
            Megacad.Call.MegaCMD("ViewIso");
            CPoint3D pnt = Megacad.Call.GetPnt3D();
            if (pnt != null)
            {
                CMat44 tmp;
                foreach (CMegaObj3D item in list.Items)
                {
                    if (item.GetBodyGrav().x >= 0 || item.GetBodyVol() < 170)
                    {
                        item.Delete();
                    }
                    else
                    {
                        tmp = item.ecs.Clone();
                        tmp.RotateAxisX(Math.PI / 2);
                        // The picked point's coordinates are applied in the rotated order (-x, z,
                        // -y), following the 90° turn about X applied before it.
                        tmp.Move(-pnt.x, pnt.z, -pnt.y);
                        item.ExChangeEntityReplaceEcs(tmp);
                    }
                }
                // Reloaded so that deleted bodies are no longer in the list written to the SAT
                // file. Without a picked point, all bodies are exported unchanged.
                list.EntityLoop();
            }
            Megacad.AutoZoom();
            
            string filePath = @"d:\MegaCAD_3D_2023_64\Mac\Okovje\Gtv\Vodila";
            string currFile = Megacad.Call.GetCurrentFile();
            currFile = Path.GetFileNameWithoutExtension(currFile);
            string path1 = Path.Combine(filePath, Path.ChangeExtension(Path.GetFileName(currFile), ".sat"));
            File.Delete(path1);
            Megacad.Call.WriteSat(path1, 25u, 0, list.Items.Select(ent => ent as CMegaObj3D));
            
        }
        
        /// <summary>
        /// Saves all bodies as a .mac file next to the current file with its base point at the
        /// origin, then deletes the current file and its .sat sibling.
        /// </summary>
        public static void SaveToMacroEx()
        {
            Megacad.Call.MegaCMD("ViewIso");
            Megacad.AutoZoom();

            EntityList list = new EntityList(MegaTypeFlags.body);
            list.EntityLoop();
            string currFile = Megacad.Call.GetCurrentFile();
            string macFile = Path.ChangeExtension(currFile, ".mac");
            CMegaMacro mac = new CMegaMacro(macFile);
            Megacad.Call.SaveToMac(mac, new CPoint3D(), list.Items.Select(e => e.id).ToArray(), SaveToFlags.CreatePath);
            File.Delete(currFile);
            File.Delete(Path.ChangeExtension(currFile, ".sat"));
        }
    }
}
