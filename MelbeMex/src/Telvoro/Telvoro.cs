/*
 * Static entry points for the room tool: each one builds or picks a Room, a wall or a macro from
 * the drawing, shows a form in a loop and applies the result to the drawing. Most form loops
 * handle ActionContext by measuring a distance into the form's current text box and reopening the
 * form, while any other OK carries out the action; closing a form with anything but OK ends its
 * loop. Two static fields carry state into callbacks: roomCnt, counted during NewRoom, and
 * mrMaterial, set by AssignElem before CallbackAssign runs over the selection. Cut editing keeps
 * each wall's cuts in its macro info under keys "Izrez0", "Izrez1" and so on, in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using MegaRAY;
using VelraLin;
using VelraLin.LanguageSupport;
using MelbeMex;

namespace Telvoro
{
    public static class Telvoro
    {
        /// <summary>
        /// Starts from the room settings last saved to Telvoro.xml, or from defaults when reading
        /// gives null, so a new room repeats the previously saved values.
        /// </summary>
        public static void NewRoom()
        {
            string fName = Global.Params.IniPath + "Telvoro.xml";
            Room room = (Room)XmlSettings.ReadFromXmlFile(fName, typeof(Room));
            if (room == null) { room = new Room(); }
            // Counting starts at 1 and adds one per macro whose name begins with "Room", so with
            // two such macros in the drawing the new room is named "Room3".
            roomCnt = 1;
            Megacad.Call.MacroLoop(MegaTypeFlags.MACRO, 0, (ent, objPara) =>
            {
                if (ent is CMegaMacro && (ent as CMegaMacro).name.StartsWith("Room")) { roomCnt++; }
                return CB_Return.NORMAL;
            }, null);
            room.Mac3D.name = "Room" + roomCnt.ToString();
            using (FormTelvoro fTelvoro = new FormTelvoro(room))
            {
                while (fTelvoro.ShowDialog() == DialogResult.OK)
                {
                    if (fTelvoro.ActionContext)
                    {
                        new Distance().GetDistanceForm(fTelvoro.CurrentTextBox);
                    }
                    else
                    {
                        // The polyline is taken only after OK, so it uses the dimensions entered
                        // in the form; a null result leaves without creating or saving anything
                        // and also skips the zoom below.
                        room.MainWalls.Poly = room.GetNewPolyline(room.Rectangular);
                        if (room.MainWalls.Poly == null) { return; }	// odustanek
                        room.CreateNewRoom();
                        // Settings are saved only after the room is created, and the break closes
                        // the form after one room.
                        XmlSettings.WriteToXmlFile(fName, room);
                        break;
                    }
                }
            }
            // Reached after the break or when the form is closed without OK.
            Megacad.AutoZoom();
        }

        private static string mrMaterial;
        private static short roomCnt;

        /// <summary>
        /// Picks an existing room, loads its stored attributes and reopens the form in edit mode;
        /// each OK redraws the room and the form opens again, so several edits can follow until the
        /// form is closed.
        /// </summary>
        public static void EditRoom()	 // preureditve
        {
            Room room = new Room();
            if (!room.ClickRoom()) { return; }	// ni kliknil prave sobe
            room.EditMode = true;
            if (!room.ProcessMinfo()) { return; }	// ne morem procesirati atributov
            using (FormTelvoro fTelvoro = new FormTelvoro(room, true))
            {
                // For a rectangular room the dimensions are taken from the existing outline before
                // the form is first shown.
                if (room.Rectangular) { room.ExtractDimensions(); }
                while (fTelvoro.ShowDialog() == DialogResult.OK)
                {
                    if (fTelvoro.ActionContext)
                    {
                        new Distance().GetDistanceForm(fTelvoro.CurrentTextBox);
                    }
                    else
                    {
                        // Only a rectangular room gets a new outline from the form values; other
                        // outlines are redrawn as they are.
                        if (room.Rectangular) { room.MainWalls.Poly = room.GetNewPolyline(true); } // preverim, če ni kaka druga izbira
                        room.Redraw();
                    }
                }
            }
        }
        /// <summary>
        /// Adds partition walls to a clicked room; the room is switched to non-rectangular sub-wall
        /// mode before the form is built, and each OK adds one more sub wall and redraws, until the
        /// form is closed.
        /// </summary>
        public static void AddSubWall()
        {
            Room room = new Room();
            if (!room.ClickRoom()) { return; }	// ni kliknil prave sobe
            if (!room.ProcessMinfo()) { return; }	// ne morem procesirati atributov
            room.Rectangular = false;
            room.SubWallMode = true;
            using (FormTelvoro fTelvoro = new FormTelvoro(room))
            {
                while (fTelvoro.ShowDialog() == DialogResult.OK)
                {
                    if (fTelvoro.ActionContext)
                    {
                        new Distance().GetDistanceForm(fTelvoro.CurrentTextBox);
                    }
                    else
                    {
                        room.CreateNewSubWall();
                        Megacad.Redraw();
                    }
                }
            };
        }
        public static void EditSubWall()
        {
            Room room = new Room();
            WallSet sWall = null;
            Wall wall = room.SelectWall();
            if (wall == null) { return; }	// ni kliknil kake sobe
            // The clicked wall counts as a sub wall only when its ParentId matches the id of one
            // of the room's SubWallSets; a wall with no match gets the message.
            foreach (WallSet avWall in room.SubWallSets)
            {
                if (avWall.id == wall.ParentId) { sWall = avWall; break; }
            }
            if (sWall == null) { MessageBox.Show(LangSupp.MTpro.LoadString("ClickSubWall", "Klikniti morate predelno steno.")); return; }
            // The thickness of the set's first wall is copied into the room so the form opens with
            // it; on OK the value goes back to the set and to each of its walls, the set is
            // redrawn and the form closes.
            room.DebTelvoro = sWall.Walls[0].DebTelvoro;
            room.Rectangular = false;
            room.SubWallMode = true;
            using (FormTelvoro fTelvoro = new FormTelvoro(room, true))
            {
                while (fTelvoro.ShowDialog() == DialogResult.OK)
                {
                    if (fTelvoro.ActionContext)
                    {
                        new Distance().GetDistanceForm(fTelvoro.CurrentTextBox);
                    }
                    else
                    {
                        sWall.DebTelvoro = room.DebTelvoro;
                        foreach (Wall w in sWall.Walls)
                        {
                            w.DebTelvoro = sWall.DebTelvoro;
                        }
                        sWall.Redraw();
                        break;
                    }
                }
            };
        }

        /// <summary>
        /// Wall cuts: after each OK the user picks walls one after another until the pick returns
        /// null, and every picked wall gets the form's cut on the side that was clicked, built
        /// through CreateNewIzrez with the save counter bumped. The form then opens again for
        /// further cuts.
        /// </summary>
        public static void Izrez()
        {
            Room room = new Room();
            using (FormIzrez fIzrez = new FormIzrez(room, null, false))
            {
                while (fIzrez.ShowDialog() == DialogResult.OK)
                {
                    if (fIzrez.ActionContext)
                    {
                        new Distance().GetDistanceForm(fIzrez.CurrentTextBox);
                        continue;
                    }
                    Wall wall;
                    while ((wall = room.SelectWall()) != null)
                    {
                        fIzrez.Izrez.Room = room;
                        fIzrez.Izrez.Wall = wall;
                        fIzrez.Izrez.Side = wall.ClickedSide;
                        wall.Izrezi.Add(fIzrez.Izrez);
                        fIzrez.Izrez.PrepareData();
                        wall.CreateNewIzrez(fIzrez.Izrez);
                        Megacad.Savecount();
                        continue;
                    }
                }
            };
        }

        /// <summary>
        /// Cuts a ceiling: after OK a macro is clicked and wrapped as a Top, whose stored info and
        /// items are loaded so the cut can be subtracted from its body; one wall is then picked to
        /// place the cut by its clicked side. A failed macro click reopens the form.
        /// </summary>
        public static void IzrezStrop()
        {
            Room room = new Room();
            using (FormIzrez fIzrez = new FormIzrez(room, null, true))
            {
                MtEntity mt = new MtEntity();
                while (fIzrez.ShowDialog() == DialogResult.OK)
                {
                    if (fIzrez.ActionContext)
                    {
                        new Distance().GetDistanceForm(fIzrez.CurrentTextBox);
                        continue;
                    }
                    if (!mt.ClickLoopMac()) { continue; }
                    Macro3D m = new Macro3D((CMegaMacro)Entity.GetEntity(mt.MacId), true);
                    Top strop = new Top(room);
                    m.AssignTo(strop);
                    strop.ProcessMinfo();
                    strop.FillItems();
                    Wall wall;
                    if ((wall = room.SelectWall()) != null)
                    {
                        fIzrez.Izrez.Room = room;
                        fIzrez.Izrez.Wall = wall;
                        fIzrez.Izrez.Side = wall.ClickedSide;
                        // The cut is added to the top's list before CreateNewIzrez, which stores
                        // it under the key of the last list index.
                        strop.Izrezi.Add(fIzrez.Izrez);
                        fIzrez.Izrez.PrepareData();
                        strop.CreateNewIzrez(fIzrez.Izrez);
                        Megacad.Savecount();
                    }
                }
            };
        }

        public static void EditIzrezStrop()
        {
            MessageBox.Show("Under construction!");
        }

        /// <summary>
        /// Builds one attic cutting plane from three points, each set in the form and tied to a
        /// picked wall; i counts the points set so far, from 0 to 3, and each point draws a helper
        /// line. Cancelling a wall pick or closing the form before the third point deletes the
        /// helper lines drawn so far and ends without a plane.
        /// </summary>
        public static void MansardaRez()
        {
            CMegaLine line1 = null, line2 = null, line3 = null;
            Room room = new Room();
            MansardaRez rez = new MansardaRez();
            using (FormMansardaRezPoint fMansardaRezPoint = new FormMansardaRezPoint())
            {
                int i = 0;
                fMansardaRezPoint.Text = LangSupp.MTpro.LoadString("Element1");
                while (fMansardaRezPoint.ShowDialog() == DialogResult.OK)
                {
                    if (fMansardaRezPoint.ActionContext)
                    {
                        new Distance().GetDistanceForm(fMansardaRezPoint.CurrentTextBox);
                    }
                    else if (i == 0)
                    {
                        Wall wall;
                        if ((wall = room.SelectWall()) == null) { return; }
                        rez.Points[0] = new MansardaRezPoint(fMansardaRezPoint.Point, wall);
                        rez.Elements.Add(wall);
                        line1 = rez.Points[0].DrawLine3D();
                        i = 1;
                    }
                    else if (i == 1)
                    {
                        fMansardaRezPoint.Text = LangSupp.MTpro.LoadString("Element2");
                        Wall wall2;
                        if ((wall2 = room.SelectWall()) == null) { line1.Delete(); Megacad.Redraw(); return; }
                        rez.Points[1] = new MansardaRezPoint(fMansardaRezPoint.Point, wall2);
                        rez.Elements.Add(wall2);
                        line2 = rez.Points[1].DrawLine3D();
                        i = 2;
                    }
                    else if (i == 2)
                    {
                        fMansardaRezPoint.Text = LangSupp.MTpro.LoadString("Element3");
                        // The third point is flagged with Type = true before it is stored.
                        fMansardaRezPoint.Point.Type = true;
                        Wall wall3;
                        if ((wall3 = room.SelectWall()) == null) { line1.Delete(); line2.Delete(); Megacad.Redraw(); return; }
                        rez.Points[2] = new MansardaRezPoint(fMansardaRezPoint.Point, wall3);
                        rez.Elements.Add(wall3);
                        line3 = rez.Points[2].DrawLine3D();
                        i = 3;
                        break;
                    }
                }
                if (i < 3) 
                {
                    if (line1 != null) { line1.Delete(); }
                    if (line2 != null) { line2.Delete(); }
                    Megacad.Redraw();
                    return; 
                }
            }
            // After the three points, more walls can be picked until the pick returns null; all of
            // them join the plane's elements along with the three point walls.
            Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("SetFunc1", "Dodatna izbira sten za rezanje"));
            Wall wa;
            while ((wa = room.SelectWall()) != null)
            {
                rez.Elements.Add(wa);
            }
            room.Mansarda.Rezi.Add(rez);
            // The helper lines are only needed while picking, so they are removed before the room
            // is redrawn with the new plane.
            line1.Delete(); line2.Delete(); line3.Delete();
            room.Redraw();
        }


        public static void EditMansardaRez()
        {
            MessageBox.Show("Under construction!");
        }
        
        /// <summary>
        /// Data handed to DrwObj through GetPntInv3D: the coordinate system to draw in, the
        /// rubber-band object and the mouse point.
        /// </summary>
        private class CPara
        {
            internal CMat44 lcs;
            internal CDrawInvObj drwobj;
            internal CPoint3D pntMouse = new CPoint3D();
        }

        /// <summary>
        /// Redraws the rubber-band object in para.lcs each time the point request calls back.
        /// </summary>
        private static CB_Return DrwObj(Object oPara)
        {
            CPara para = (CPara)oPara;
            Megacad.Call.DrawInvObj3D(para.drwobj, para.lcs);
            return CB_Return.NORMAL;
        }

        /// <summary>
        /// Edits or deletes one cut on each picked wall; walls without cuts are skipped. The picked
        /// wall's cuts are shown one at a time as a highlighted outline in the coordinate system of
        /// the wall's first item.
        /// </summary>
        public static void EditIzrez()
        {
            Room room = new Room();
            Wall wall;
            while ((wall = room.SelectWall()) != null)
            {
                if (wall.Izrezi.Count == 0) { continue; }
                int i = 0;
                IzrezBase izrez;
                while (true)
                {
                    izrez = wall.Izrezi[i];
                    // A cut read from the wall's info has no outline yet.
                    izrez.PrepareData();

                    CMat44 mat = izrez.Ecs * izrez.EcsSubst;
                    CMegaObj3D newObj = Obj3D.CreatePrism(izrez.Ppt, izrez.DebIzreza, mat);
                    CPara para = new CPara();
                    para.lcs = wall.Items[0].ecs;
                    newObj.attr.rgb = Megacad.Call.MCcoltoRGB(12);
                    newObj.attr.wid = 5;
                    para.drwobj = Megacad.Call.BegDrawInvObj3D(newObj);
                    bool ok = Megacad.Call.GetPntInv3D(para.pntMouse, false, DrwObj, para);
                    Megacad.Call.EndDrawInvObj3D(para.drwobj);

                    // Giving a point returns true and moves to the next cut, wrapping round, so
                    // with three cuts i runs 0, 1, 2, 0; cancelling the request returns false and
                    // keeps the cut now shown for editing.
                    if (!ok) { break; }
                    i = ++i % wall.Izrezi.Count;
                    continue;
                }
                izrez.EditMode = true;
                using (FormIzrez fIzrez = new FormIzrez(room, izrez, false))
                {
                    fIzrez.Edit = true;
                    while (fIzrez.ShowDialog() == DialogResult.OK)
                    {
                        if (fIzrez.ActionContext)
                        {
                            new Distance().GetDistanceForm(fIzrez.CurrentTextBox);
                            continue;
                        }
                        if (fIzrez.Delete)
                        {
                            // The keys after the removed one are renumbered so that they stay in
                            // step with the list indexes.
                            wall.Minfo.Remove("Izrez" + i.ToString());
                            wall.Izrezi.Remove(izrez);
                            // With keys Izrez0 to Izrez2 and i = 1: Izrez1 is removed, the old
                            // third cut is written as Izrez1, and since 1 < 2 the leftover Izrez2
                            // is removed. Deleting the last cut needs no renumbering, as its key
                            // was already removed.
                            for (int k = i; k < wall.Izrezi.Count; k++)
                            {
                                wall.Minfo.Set("Izrez" + k.ToString(), wall.Izrezi[k].ToString());
                            }
                            if (i < wall.Izrezi.Count) { wall.Minfo.Remove("Izrez" + wall.Izrezi.Count.ToString()); }
                        }
                        else
                        {
                            // The cut's depth is taken from the room's wall thickness before its
                            // outline is rebuilt and stored back under its own key.
                            izrez.DebIzreza = room.DebTelvoro;
                            izrez.PrepareData();
                            wall.Minfo.Set("Izrez" + i.ToString(), izrez.ToString());
                        }
                        // The macro info is written back before the redraw, and the break closes
                        // the form after one change.
                        wall.ExChangeMacroInfo(); // samo !
                        wall.Redraw();
                        break;
                    }
                };
            }
        }

        public static void EditPolyline()
        {
            Room room = new Room();
            room.EditPolyline();
        }

        public static void EndEditPolyline() 
        {
            Room room = new Room();
            room.EndEditPolyline();
        }

        public static void CorrectPolySegment()
        {
            MessageBox.Show("Under construction!");
        }

        public static void CorrectPolyPoint()
        {
            MTpolyline mtPoly = new MTpolyline();
            mtPoly.CorrectPoint();
        }

        public static void AddPointToPoly()
        {
            CPoint3D point;
            MTpolyline mtPoly = new MTpolyline();
            mtPoly.InsertPointToPoly(out point);
        }

        /// <summary>
        /// Hides each clicked macro in turn until the click loop ends.
        /// </summary>
        public static void Hide()
        {
            MtEntity mt = new MtEntity();
            while (mt.ClickLoopMac())
            {
                Macro3D m = new Macro3D((CMegaMacro)Entity.GetEntity(mt.MacId), true);
                Room.Hide(m);
            }
        }

        public static void Show()
        {
            Room room = new Room();
            room.ShowAllObjects();
        }

        /// <summary>
        /// Per-entity callback for AssignElem, reading the material from mrMaterial. An entity with
        /// no info (iID 0) gets a new record of "$$", "$hole$" and the material; one whose second
        /// entry is "$hole$" has its third entry replaced; any other entity is left unchanged. The
        /// stored record id is written back to the entity's attributes.
        /// </summary>
        private static CB_Return CallbackAssign(CMegaEntity ent, object para) 
        {
            if (ent.attr.iID == 0)
            {
                ElemInfo eInfo = new ElemInfo(ent.attr.iID);
                eInfo.Info.Add("$$");
                eInfo.Info.Add("$hole$");
                eInfo.Info.Add(mrMaterial);
                ent.attr.iID = eInfo.StoreInfo();
                ent.ExChangeAttribs();
            }
            else
            {
                ElemInfo eInfo = new ElemInfo(ent.attr.iID);
                if (eInfo.Info[1] == "$hole$")
                {
                    eInfo.Info[2] = mrMaterial;
                    ent.attr.iID = eInfo.StoreInfo();
                    ent.ExChangeAttribs();
                }
            }
            return CB_Return.NORMAL;
        }

        /// <summary>
        /// Each OK with a non-empty material sets mrMaterial and then runs CallbackAssign over the
        /// selected entities; this order matters since the callback reads only the static field.
        /// </summary>
        public static void AssignElem()
        {
            FormAssignMat fam = new FormAssignMat();
            while (fam.ShowDialog() == DialogResult.OK)
            {
                mrMaterial = fam.MRmat;
                if (string.IsNullOrEmpty(mrMaterial)) { continue; }
                EntityList.SelectEntities(MegaTypeFlags.INVENTOR, CallbackAssign, null, false);
                continue;
            }
            return;
        }

        /// <summary>
        /// Filters and casts for GetAllTops: ceiling bodies are marked with appl.L1 = 1 by Top and
        /// TopSet.
        /// </summary>
        private static Func<CMegaEntity, bool> cmx = (ent) => ent.appl.L1 == 1;
        private static Func<CMegaEntity, CMegaObj3D> cmy = (ent) => ent as CMegaObj3D;
        /// <summary>
        /// Collects the bodies of all ceilings in the drawing: entities with application id 2 are
        /// loaded and those with L1 equal to 1 are kept; an empty list is returned when none is
        /// found.
        /// </summary>
        public static List<CMegaObj3D> GetAllTops()
        {
            List<CMegaObj3D> entities = new List<CMegaObj3D>();
            EntityList el = new EntityList(MegaTypeFlags.INVENTOR);
            el.EntityLoopApp(2);
            if (el.Items.Count > 0) { entities.AddRange(el.Items.Where(cmx).Select(cmy)); }
            return entities;
        }
    }
}
