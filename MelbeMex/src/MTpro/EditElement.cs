/*
 * Interactive editing commands for CAD macros. EditElement asks whether to edit an element or a
 * tool. On the tool path the user picks an element macro, cycles through its tools as temporary
 * preview entities, and changes the chosen tool's length, width and thickness. AssignRoomPosArt
 * copies room, position type and ordered quantity from one dialog onto every selected macro, and
 * keeps asking until a selection holds none. RenumberPositions renames macros to consecutive
 * position numbers using the shared Global.PosNr counter, and carries each new name and info onto
 * entries of a second macro list that still have the old name.
 */
using ElvoRix;
using ElvoRix.MTpro;
using AlsaZo;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MTpro {
    public static partial class Edit {

        private static void EditElementTool() {

            MtEntity me = new MtEntity(MegaTypeFlags.MEGA_TYPE_ELEMENT_TOOL);

            // Each pass handles one picked element. A point that yields no element node or no
            // tools only skips to the next pick.
            while (me.ClickLoopMac()) {

                MTproMacro mTmac = MTproMacro.Create(me);
                // A macro that cannot be created ends the whole command, not just this pick.
                if (mTmac == null) {
                    return;
                }

                ElementNode elementNode = mTmac.GetNode(me) as ElementNode;
                if (elementNode == null) {
                    continue;
                }

                List<ElementNode> tools = elementNode.GetElementTools();
                if (tools.Count == 0) {
                    continue;
                }

                if (!tools.Any(t => t.GetToolMegacadObject() != null)) {
                    continue;
                }

                // Tools are cycled with wrap-around. With tools A (object), B (none) and C
                // (object), A is shown first, a click shows C, and another click wraps back to A.
                // Cancelling while C is shown leaves i at 2.
                int i = 0;
                while (true) {
                    CMegaObj3D obj = tools[i].GetToolMegacadObject();
                    // Tools with no CAD object are skipped without a prompt. Elements where none
                    // of them has one are skipped before this loop.
                    if (obj != null) {

                        obj.CreateEntity();
                        Megacad.Redraw();

                        // Picking a point moves on to the next tool, and cancelling selects the
                        // tool being shown. The preview is deleted in both cases, so no temporary
                        // entity stays in the drawing.
                        if (!Megacad.Call.GetPnt3D(new CPoint3D(), false)) {
                            obj.Delete();
                            Megacad.Redraw();
                            break;
                        }

                        obj.Delete();
                        Megacad.Redraw();
                    }

                    if (++i == tools.Count) {
                        i = 0;
                    }

                }

                using (FormEditElement form = new FormEditElement()) {

                    // The dialog starts from the chosen tool's Ks value.
                    form.Ks = tools[i].Ks.ValueInt;

                    if (form.ShowDialog() == DialogResult.OK) {

                        double L = form.Len;
                        double W = form.Wid;
                        double T = form.Thk;

                        // A zero entry leaves that dimension unchanged.
                        if (L != 0) {
                            tools[i].L.AddValue(L, "");
                        }

                        if (W != 0) {
                            tools[i].W.AddValue(W, "");
                        }

                        if (T != 0) {
                            tools[i].T.AddValue(T, "");
                        }

                        // With all three entries at zero nothing was added, so the macro is not
                        // redrawn and the save count is not raised.
                        if (L + T + W == 0) {
                            continue;
                        }

                        // The Vis parameter is flagged as changed before the macro is redrawn.
                        elementNode.Parameters["Vis"].Changed = true;
                        mTmac.Redraw(false);
                        Megacad.Savecount();
                    }
                }
            }
        }

        public static void EditElement() {

            using (CustomMessageBox msgForm = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons)) {

                msgForm.Message = LangSupp.MTpro.LoadString("Msg.EditElementTool", "Ali želite urediti element ali orodje?");
                msgForm.Btn1Text = LangSupp.MTpro.LoadString("Msg.Element", "Element");
                msgForm.Btn1Tag = ButtonActions.Element;
                msgForm.Btn2Text = LangSupp.MTpro.LoadString("Msg.Tool", "Orodje");
                msgForm.Btn2Tag = ButtonActions.Orodje;

                // Cancel ends the command. A ButtonAction that is neither Element nor Orodje does
                // nothing.
                if (msgForm.ShowDialog() == DialogResult.Cancel) {
                    return;
                }

                switch (msgForm.ButtonAction) {
                    case ButtonActions.Element:
                        EditElementFunc();
                        break;

                    case ButtonActions.Orodje:
                        EditElementTool();
                        break;
                }

            }
        }

        public static void AssignRoomPosArt() {

            Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("FuncText.AssignRoomPosArt", "Dodeli prostor in vrsto pozicije"));

            // Each pass is one selection. The loop ends only when a selection gives no macro with
            // BasicInfo.
            while (true) {

                EntityList entities = new EntityList(MegaTypeFlags.MEGA_TYPE_MACRO | MegaTypeFlags.MEGA_TYPE_UNIT_BOMPOS);
                entities.SelectEntities(true);

                // Selected entities that are not CMegaMacro are dropped.
                List<MTproMacro> mtmacros = (from e in entities.Items
                                             where e is CMegaMacro
                                             select new MTproMacro(e as CMegaMacro, false)).ToList();

                mtmacros.RemoveAll(m => m.BasicInfo == null);

                if (mtmacros.Count == 0) {
                    return;
                }

                using (FormMacInfo form = new FormMacInfo()) {

                    // The dialog starts from the first macro's values, but its room and position
                    // type are written to every macro.
                    form.BasicInfo = mtmacros[0].BasicInfo;
                    if (form.ShowDialog() == DialogResult.OK) {

                        foreach (var mtmac in mtmacros) {
                            mtmac.BasicInfo.Room = form.BasicInfo.Room;
                            mtmac.BasicInfo.PositionArt = form.BasicInfo.PositionArt;

                            // A zero quantity keeps each macro's own ordered quantity.
                            if (form.BasicInfo.QtyOrdered != 0) {
                                mtmac.BasicInfo.QtyOrdered = form.BasicInfo.QtyOrdered;
                            }

                            mtmac.SaveMinfoToMegacad();
                        }
                        Megacad.Savecount();
                    }
                }
            }
        }

        public static void RenumberPositions() {

            MTproMacroList mtMacs = new MTproMacroList(true, true, true);
            // Only names that parse as integers are kept here, since -1 is the value returned when
            // parsing fails.
            List<MTproMacro> macros = (from m in mtMacs
                                       where MtConvert.StrToIntDef(m.name, -1) != -1
                                       select m).ToList();

            if (macros.Count > 0) {
                // The sort is numeric and ascending, so names "10", "2", "7" become 2, 7, 10, and
                // maxPos is 10.
                macros.Sort(new Comparison<MTproMacro>((mac1, mac2) => MtConvert.StrToInt(mac1.name) - MtConvert.StrToInt(mac2.name)));
            }

            int maxPos = macros.Count == 0 ? 0 : MtConvert.StrToInt(macros.Last().name);

            // Macros with non-numeric names go after the numeric ones, in list order, so they get
            // the highest new numbers.
            if (macros.Count != mtMacs.Count) {
                foreach (var m in mtMacs) {
                    if (!macros.Contains(m)) {
                        macros.Add(m);
                    }
                }
            }

            string textStartPosNr = "1";
            if (InputBox.Show(null,
                              LangSupp.MTpro.LoadString("Msg.PosRenumber", "Preštevilčenje pozicij"),
                              LangSupp.MTpro.LoadString("Msg.StartWith", "Začni z:"),
                              ref textStartPosNr,
                              false, 0) != DialogResult.OK) {

                return;
            }

            if (string.IsNullOrEmpty(textStartPosNr)) {
                return;
            }

            int previousNextPos = Global.PosNr.NextNr;
            // Text that is not an integer gives -1, which switches the loop below to prefix mode.
            Global.PosNr.NextNr = MtConvert.StrToIntDef(textStartPosNr, -1);

            // If maxPos is 12 and the user enters 5, a message is shown and numbering starts at
            // 13. Entering 1 is exempt from this check, so everything is renumbered from 1.
            if (Global.PosNr.NextNr > 1 && Global.PosNr.NextNr <= maxPos) {
                MessageBox.Show(string.Format(LangSupp.MTpro.LoadString("Msg.PosMaxNr", "Obstoječa največja številka pozicije je {0}. Za začetno vrednost bo uporabljena prva naslednja številka."), maxPos));
                Global.PosNr.NextNr = maxPos + 1;
            }

            foreach (MTproMacro m in macros) {

                string oldMacName = m.name;
                m.SetOldBasicInfo();

                string posName;
                // In prefix mode the upper-cased input is put before the old name. For example,
                // input "a" on macro "7" gives "A7", and the counter is not advanced.
                if (Global.PosNr.NextNr == -1) {
                    posName = textStartPosNr.ToUpper() + m.name;
                }
                else {
                    posName = Global.PosNr.GetNextPos();
                    Global.PosNr.IncreaseNr(true);
                }

                m.BasicInfo.PosName = posName;
                (m.NodeData as ComplexNode).Name = posName;
                m.Redraw(false);
                Megacad.Savecount();

                // The old name was captured before renaming, so matching entries in this second
                // list receive the updated info and the new node name.
                MTproMacroList copiedMacros = new MTproMacroList(false, true, false);
                List<MTproMacro> macs = (from mac in copiedMacros
                                         where mac.name == oldMacName
                                         select mac).ToList();

                foreach (MTproMacro mac in macs) {

                    m.BasicInfo.CopyTo(mac.BasicInfo);
                    mac.name = m.NodeData.Name;
                    mac.SaveMinfoToMegacad();

                }
                Megacad.Savecount();
            }

            // The stored next number is put back to its value before the renumbering, unless the
            // renumbering went past it. The counter is then saved.
            Global.PosNr.NextNr = Math.Max(previousNextPos, Global.PosNr.NextNr);
            Global.PosNr.Save();
        }

        private class eidWithMacId {
            public ulong MacId;
            public uint Eid;
        }

        /// <summary>
        /// A fixed precision model with scale 1/EPS snaps geometry coordinates to a grid with a
        /// spacing of EPS.
        /// </summary>
        private static NetTopologySuite.Geometries.GeometryFactory factory = new NetTopologySuite.Geometries.GeometryFactory(new NetTopologySuite.Geometries.PrecisionModel(1 / Compare.EPS));
        private static double buffer = 1;
        /// <summary>
        /// Buffering a point by 1 gives a polygon that approximates a unit circle, so this area is
        /// slightly below π.
        /// </summary>
        private static double baseArea = factory.CreatePoint(new NetTopologySuite.Geometries.Coordinate(0, 0)).Buffer(buffer).Area;

        public enum RoundOrChamferUserSelection {
            ModifyNew,
            EditExisting,
            Cancel,
        }

    }

}
