/*
 * Adds drill-hole fittings to the element tree of an MTproMacro: connectors, hinges, handles,
 * silencers, legs, interior and shelf holes, free holes, lifts, locks and sliding-door fittings.
 * HolesWizard shows the wizard dialog in a loop and calls one routine per DrillTypes value in
 * manual mode. HolesWizardAuto instead runs several routines with auto set, on one macro or on
 * every macro in a list. Most routines clone a template from the form settings, set Poz, the
 * target element and Eid-valued limit parameters, call Insert, add the clone under a node and then
 * call SaveEmbededData. The GetFrontLimit helpers pick the nearest carcass element by coordinates
 * from lists the callers build by element type. JointCache and ConnectionMatrix are restored or
 * loaded before connector work and shared across calls.
 */
using AlsaZo;
using MTpro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelraLin.LanguageSupport;
using ElvoRix.Locator;
using MelbeMex;
using FirebirdSql.Data.FirebirdClient;

namespace ElvoRix.MTpro
{
    public static partial class HolesWizardFunc
    {
        private static void handleJoint(MTproMacro mac, MTconnConnector veznik, Joint joint, bool auto)
        {
            // Any null argument makes the joint a no-op, so callers may pass joints without
            // checking them first.
            if (mac == null || veznik == null || joint == null) return;

            // The parameter is rebound to the object Clone returns, so every assignment below
            // writes to that object and not to the reference the caller passed in.
            veznik = (MTconnConnector)veznik.Clone();
            veznik.Poz = mac;
            veznik.Joint = joint;
            // The parent delegate calls AttachConnector with attach false, which only reports the
            // node the connector would hang under: an existing connector to the same secondary, or
            // Primary. It adds nothing.
            veznik._Parent = () => { return AttachConnector(veznik, false); };
            // The first Insert, with its second argument true, must succeed and leave Primary and
            // Secondary filled, because the duplicate check and the matrix check read them. On
            // false the joint is dropped silently.
            if (!veznik.Insert(auto, true, true, true, true)) return;

            if (veznik.Primary == null) { return; }                                        // Napaka, ni mačka

            // Preveri, če spojnica s tem primarnim in sekundarnim elementom že obstaja
            if (auto)
            {
                // In auto mode a joint is skipped when a connector for the same secondary element
                // and an equal joint already exists, so re-running the automatic pass does not
                // stack duplicates.
                bool sas = false;                                                       // isto primary&secondary
                List<MTconnConnector> sc = new List<MTconnConnector>();
                // Candidates are the connector children of both the primary and the secondary
                // element, because an earlier run may have attached the pair's connector under
                // either one.
                sc.AddRange(veznik.Primary.Nodes.Where(n => n is MTconnConnector).Select(n => n as MTconnConnector).ToList());
                sc.AddRange(veznik.Secondary.Nodes.Where(n => n is MTconnConnector).Select(n => n as MTconnConnector).ToList());
                foreach (var conn in sc)
                {
                    // LimEl2 holds the secondary Eid that a connector stored when it was attached
                    // (see the assignment further down), and it is resolved back to a node through
                    // NodeData.
                    ElementNode elem2 = mac.NodeData.GetNode(conn.Parameters["LimEl2"].ValueUInt) as ElementNode;
                    if (elem2 != null && veznik.Secondary.Eid == elem2.Eid && conn.Joint != null)
                    {
                        // sas only becomes true for a connector that has the same secondary Eid
                        // and a non-null, equal joint. The loop stops at the first such match.
                        sas = conn.Joint.Equals(joint);
                        if (sas) { break; }
                    }
                }
                if (sas) return;
            }
            // Only the automatic pass consults the ConnectionMatrix loaded in HolesConnectors. In
            // manual mode the user's pick of two elements is accepted for any pair of element
            // types.
            if (auto && !ConnectionMatrix.isConnected(veznik.Primary.Type, veznik.Secondary.Type)) return;
            // The second Insert, with its second argument false, must also return true before any
            // limit parameter is written or the connector is attached.
            if (veznik.Insert(auto, false, true, true, true))
            {
                // Stores the secondary Eid. AttachConnector and the duplicate check above use it
                // to group connectors per secondary element.
                veznik.Parameters["LimEl2"].Value = veznik.Secondary.Eid;
                // Auto runs always take the else branch. Only a manual pick across two different
                // root names stores the foreign root name and the absolute path of the secondary.
                if (!auto && veznik.Primary.Root.Name != veznik.Secondary.Root.Name)            // Gre za različni pohištveni kom. (različna RootName) dodatne parametre utakni:
                {
                    veznik.Parameters["LimEl2P"].Value = veznik.Secondary.Root.Name;
                    veznik.Parameters["LimEl2path"].Value = veznik.Secondary.FullPath;
                }
                else
                {
                    // For the same root the secondary is stored as a path relative to the
                    // primary's full path.
                    veznik.Parameters["LimEl2path"].Value = TreeIO.GetRelPath(veznik.Primary.FullPath, veznik.Secondary.FullPath, true);
                }
                // Attaches with attach true, so the connector is added either under the existing
                // connector to the same secondary or directly under Primary.
                AttachConnector(veznik);
            }
        }

        /// <summary>
        /// Finds the parent for a connector. If Primary already has a connector child whose LimEl2
        /// equals the secondary Eid, that connector is the parent; otherwise Primary is. With
        /// attach true the connector is also added there. Returns null when Primary is null.
        /// </summary>
        private static NodeObject AttachConnector(MTconnConnector veznik, bool attach = true)
        {
            // LimEl2 can still be 0 when this runs through the parent delegate before LimEl2 is
            // assigned. In that case the Eid is taken from Secondary. For example, LimEl2 0 and
            // Secondary.Eid 57 give secEid 57.
            uint secEid = veznik.LimEl2.ValueUInt;
            if (secEid == 0 && veznik.Secondary != null) secEid = veznik.Secondary.Eid;
            if (veznik.Primary == null)  return null;

            // Only the first matching connector child is used, so all later connectors to one
            // secondary nest under that one.
            var exist = veznik.Primary.FirstOrNull<MTconnConnector>(conn => conn.LimEl2.ValueUInt == secEid);
            if (exist != null)
            {
                // Nested under the existing connector; the returned node is that connector, not
                // Primary.
                if (attach) exist.Nodes.Add(veznik, false);
                return exist;
            }
            else
            {
                if (attach) veznik.Primary.Nodes.Add(veznik, false);
                return veznik.Primary;
            }
        }

        /// <summary>
        /// The joint cache is restored and the macro's connectors are refreshed before any joint is
        /// read. Auto mode then walks every cached joint of the macro, while manual mode asks for
        /// pairs of elements until a pick is cancelled.
        /// </summary>
        public static void HolesConnectors(MTproMacro mac, MTconnConnector veznik, bool auto)
        {
            // Restore runs before RefreshConnectors and before the getJoints and getFromCache
            // calls below, so those calls see the restored cache.
            JointCache.Restore(null);
            mac.RefreshConnectors();

            // Auto mode redraws and saves once after all joints, rather than after each joint.
            if (auto)
            {
                ConnectionMatrix.Load(null, false);
                // The matrix is loaded just before the loop because handleJoint checks every auto
                // connector against it.
                foreach (Joint jointData in JointCache.getJoints(mac, true))
                {
                    // Joints that JointCache reports as deactivated get no connector.
                    if (!JointCache.isDeactivated(jointData))
                        handleJoint(mac, veznik, jointData, true);
                }
                Megacad.Redraw();
                mac.SaveEmbededData();
            }
            else
            {
                // Each pass handles one pair of clicks. A cancelled first pick returns at once; a
                // cancelled second pick turns the highlight off and leaves the loop. Either way
                // nothing is saved after that.
                while (true)
                {
                    MtEntity clkEntity = null;
                    ElementNode selected, selected2;
                    // ClickElement also reports the clicked entity, which is used only for the
                    // position check below.
                    if (((selected = mac.ClickElement(out clkEntity)) != null))
                    {
                        // The message box does not end the pass; the picked element is still
                        // highlighted and used.
                        if (clkEntity != null && clkEntity.MasterMacId != mac.id)
                            MessageBox.Show(LangSupp.MTpro.LoadString("Message.NotSamePos", "Izbrani element ne pripada aktualni poziciji, ki je izbrana za dodajanje!"));

                        mac.HighlightEntity(selected);
                        // Both picked elements are registered with JointCache before getFromCache
                        // asks for the joints between them.
                        JointCache.registerMacro(selected);
                        if ((selected2 = mac.ClickElement(out clkEntity)) != null)
                        {
                            mac.HighlightOff();
                            JointCache.registerMacro(selected2);
                            // A null result means the cache holds no joints for the pair, and the
                            // pass only redraws and saves.
                            var jnts = JointCache.getFromCache(selected, selected2);
                            if (jnts != null)
                            {
                                foreach (Joint jointData in jnts)
                                {
                                    handleJoint(mac, veznik, jointData, false);
                                }
                            }
                            // Redraw, save and Savecount run after every pair, so each pair is
                            // stored before the next pick.
                            Megacad.Redraw();
                            mac.SaveEmbededData();
                            Megacad.Savecount();
                        }
                        else
                        {
                            mac.HighlightOff();
                            break;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Adds handles to fronts. In auto mode every front without a handle gets its own dialog,
        /// and an accepted handle is copied to matching later fronts. In manual mode one clicked
        /// front gets the current handle settings without any dialog.
        /// </summary>
        public static void HolesHandles(MTproMacro mac, FormHolesWizard form, bool auto)
        {
            // The six front types accepted in both modes. In manual mode a click on any other type
            // adds nothing.
            MelbeMex.ElementTypes[] types = new MelbeMex.ElementTypes[]
            {
                ElementTypes.DoorRight,
                ElementTypes.DoorLeft,
                ElementTypes.DoorDrop,
                ElementTypes.DoorLift,
                ElementTypes.DoorSlide,
                ElementTypes.DrawerFront
            };
            if (auto)
            {
                // The list is also changed by ProcessFrontListForHandles, which removes the fronts
                // it has already served.
                List<ElementNode> list = mac.NodeData.GetElements(types);
                // An index loop is used because later entries can be removed inside the body.
                // Removals only happen after index i, so i stays valid.
                for (int i = 0; i < list.Count; i++)
                {
                    ElementNode front = list[i];
                    // Fronts that already carry a handle are left alone and get no dialog.
                    if (front.Nodes.FirstOrDefault(n => n is MTHandle) == null)
                    {
                        mac.HighlightEntity(front);
                        // The dialog is pre-filled from this front's sides, and the sides are
                        // written back with SetHandleSides only after OK.
                        form.Settings.GetHandleSides(front);
                        form.Type = MelbeMex.DrillTypes.Handle;
                        form.ElemType = front.Type;
                        form.ShowHandleDoorType = true;
                        form.Action = HolesWizardActions.Lookup;
                        // Cancel skips only this front; the loop goes on to the next one without a
                        // handle.
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            // The handle comes from the form settings as they stand after the
                            // dialog, so any edits made there apply to this front and to the
                            // fronts it is copied to.
                            MTHandle handle = (MTHandle)form.Settings.Handle.Clone();
                            handle.Poz = mac;
                            handle.Elem = front;
                            handle.Insert(true);
                            form.Settings.SetHandleSides(front);
                            front.Nodes.Add(handle, false);
                            // Copies the handle to later fronts that match this one and removes
                            // them from the list, so the loop does not ask for them again.
                            ProcessFrontListForHandles(list, i, handle);
                        }
                        // The highlight is cleared whether the dialog returned OK or not.
                        mac.HighlightOff();
                    }
                }
            }
            else
            {
                // Manual mode takes a single click. An element of another macro, a non-element or
                // a non-front type adds nothing.
                MtEntity e = new MtEntity(MegaTypeFlags.MAC);
                if (e.ClickLoopMac() && mac.id == e.MasterMacId)
                {
                    ElementNode elem = mac.GetNode(e) as ElementNode;
                    if (elem != null && types.Contains(elem.Type))
                    {
                        MTHandle handle = (MTHandle)form.Settings.Handle.Clone();
                        handle.Poz = mac;
                        handle.Elem = elem;
                        handle.Insert(true);
                        elem.Nodes.Add(handle, false);
                    }
                }
            }
            // Saving runs in both modes, even when nothing was added.
            mac.SaveEmbededData();
        }

        /// <summary>
        /// Copies rocaj to fronts after index curr. A DrawerFront matches when its W and L equal
        /// the current front's. A DoorLeft or DoorRight matches when its Z and L are equal, and it
        /// is mirrored when its hand differs. Fronts that already have a handle and other door
        /// types are not touched.
        /// </summary>
        private static void ProcessFrontListForHandles(List<ElementNode> list, int curr, MTHandle rocaj)
        {
            // With curr on the last entry there is nothing after it to compare.
            if (curr == list.Count - 1)
                return;

            ElementNode elem1 = list[curr];
            // Example: curr is 2 and list[5] is a matching door. It gets a copy and is removed, i
            // drops to 4, and the ++ makes the next check look at the entry that moved into index
            // 5.
            for (int i = curr + 1; i < list.Count; i++)
            {
                ElementNode elem2 = list[i];
                if (elem2.Nodes.FirstOrDefault(n => n is MTHandle) != null)
                    continue;

                // elem1's own type is not checked here, so a drawer front is matched only on equal
                // W and L values, whatever type the current front has.
                if (elem2.Type == ElementTypes.DrawerFront)
                {
                    if (elem2.W.Value == elem1.W.Value && elem2.L.Value == elem1.L.Value)
                    {
                        MTHandle newRocaj = (MTHandle)rocaj.Clone();
                        newRocaj.Elem = elem2;
                        newRocaj.Insert(true);
                        elem2.Nodes.Add(newRocaj, false);
                        list.RemoveAt(i);
                        i--;
                    }
                }
                else if (elem2.Type == ElementTypes.DoorLeft || elem2.Type == ElementTypes.DoorRight)
                {
                    if (elem2.Z.Value == elem1.Z.Value && elem2.L.Value == elem1.L.Value)
                    {
                        MTHandle newRocaj = (MTHandle)rocaj.Clone();

                        // A copy going from a left door to a right door, or back, calls
                        // SetMirrorSide. A copy between doors of the same hand is used unchanged.
                        if (elem2.Type != elem1.Type)
                            newRocaj.SetMirrorSide();

                        newRocaj.Elem = elem2;
                        newRocaj.Insert(true);
                        elem2.Nodes.Add(newRocaj, false);
                        // Removing the entry keeps the caller's loop from opening a dialog for a
                        // front that was already served. The i-- makes sure no entry is skipped.
                        list.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Adds hinges. Auto mode finds, for each door without a hinge, the carcass element on its
        /// hinge axis and the opposite one. Manual mode pairs a clicked door with a clicked element
        /// until one of the clicks is cancelled.
        /// </summary>
        public static void HolesHinges(MTproMacro mac, MTconnHinge hole, bool auto)
        {
            if (auto)
            {
                // Only these four door types get hinges automatically; sliding doors are left out.
                ElementTypes[] types = new ElementTypes[]
                {
                    ElementTypes.DoorRight,
                    ElementTypes.DoorLeft,
                    ElementTypes.DoorDrop,
                    ElementTypes.DoorLift
                };
                var doors = mac.NodeData.GetElements(types);

                // The types array is reused for the limit candidates. DoorLift is included, so
                // GetFrontLimitT can pick a lift door above as the top limit.
                types = new ElementTypes[]
                    {
                        ElementTypes.SideLeft,
                        ElementTypes.SideRight,
                        ElementTypes.MiddleSide,
                        ElementTypes.MiddleBottom,
                        ElementTypes.Bottom,
                        ElementTypes.Top,
                        ElementTypes.DoorLift
                    };
                var fronts = mac.NodeData.GetElements(types);

                foreach (ElementNode door in doors)
                {
                    // Doors that already carry a hinge are skipped, so auto mode can run again
                    // without doubling hinges.
                    if (door.Nodes.FirstOrDefault(n => n is MTconnHinge) != null)
                        continue;

                    ElementNode side1 = null, side2 = null;
                    // side1 depends on the door type: the left limit for DoorLeft, the right limit
                    // for DoorRight, the top limit for DoorLift and the bottom limit for DoorDrop.
                    // side2 is the opposite limit.
                    if (door.Type == ElementTypes.DoorLeft)
                    {
                        side1 = GetFrontLimitL(door, fronts);
                        side2 = GetFrontLimitR(door, fronts);
                    }
                    else if (door.Type == ElementTypes.DoorRight)
                    {
                        side1 = GetFrontLimitR(door, fronts);
                        side2 = GetFrontLimitL(door, fronts);
                    }
                    else if (door.Type == ElementTypes.DoorLift)
                    {
                        side1 = GetFrontLimitT(door, fronts);
                        side2 = GetFrontLimitB(door, fronts);
                    }
                    else if (door.Type == ElementTypes.DoorDrop)
                    {
                        side1 = GetFrontLimitB(door, fronts);
                        side2 = GetFrontLimitT(door, fronts);
                    }

                    // With no side1 the door gets no hinge. A missing side2 only leaves LimStr2
                    // unset.
                    if (side1 != null)
                    {
                        MTconnHinge insert = (MTconnHinge)hole.Clone();
                        insert.Vrata = door;
                        insert.Poz = mac;
                        insert.Stranica = side1;
                        // LimStr stores the Eid of Stranica, and LimStr2 stores side2's Eid when
                        // one was found.
                        insert.Parameters["LimStr"].Value = insert.Stranica.Eid;
                        if (side2 != null)
                            insert.Parameters["LimStr2"].Value = side2.Eid;

                        // The element info list is built once and kept on the macro, so later
                        // doors and later calls reuse it.
                        if (mac.EinfoList == null)
                        {
                            mac.EinfoList = new EInfoList(null, EInfoListTypes.Table);
                            mac.EinfoList.GetElemInfoList();
                        }
                        // The lookup key is the position name, the door's Elem string and its Eid.
                        EInfo einfo = mac.EinfoList.Find(mac.NodeData.Name, door.Elem.StringValue, door.Eid);
                        // Only the first extra material counts, and only when its Auto value is 0.
                        // Its key replaces Mat only when that material's drill type is Hinge, so
                        // other extra materials keep the template's Mat.
                        if (einfo != null && einfo.ExtraMat.Count > 0 && einfo.ExtraMat[0].Auto == 0)
                        {
                            MelbeMex.Material hinge = new MelbeMex.Material(einfo.ExtraMat[0].MatKey, null, 0);
                            if (hinge.MatDrill == MelbeMex.DrillTypes.Hinge)
                                insert.Parameters["Mat"].Value = einfo.ExtraMat[0].MatKey;
                        }

                        // Insert runs before the node is added to the door, the same order as for
                        // handles.
                        insert.Insert(true);
                        door.Nodes.Add(insert, false);
                    }
                }
                Megacad.Redraw();
            }
            else
            {
                CMegaEntity selDoor, selFront;
                // Manual mode sets only LimStr and no LimStr2, and redraws after every pair.
                while (true)
                {
                    // Both clicks are needed; a cancel on either one ends the loop, and the save
                    // below still runs.
                    selDoor = Entity.ClickEntity(MegaTypeFlags.MAC);
                    if (selDoor == null) break;
                    selFront = Entity.ClickEntity(MegaTypeFlags.MAC);
                    if (selFront == null) break;

                    // Clicks are resolved through this macro; an entity of another macro gives
                    // null and is caught by the check below.
                    ElementNode door = mac.GetNode(selDoor) as ElementNode;
                    MTconnHinge insert = (MTconnHinge)hole.Clone();
                    insert.Vrata = door;
                    insert.Poz = mac;
                    insert.Stranica = mac.GetNode(selFront) as ElementNode;
                    // A click on something that is no element asks for the next pair; the types are not checked.
                    if (door == null || insert.Stranica == null) continue;
                    insert.Parameters["LimStr"].Value = insert.Stranica.Eid;
                    insert.Insert(true);
                    door.Nodes.Add(insert, false);

                    Megacad.Redraw();
                }
            }
            // Saved once after either mode.
            mac.SaveEmbededData();
        }

        /// <summary>
        /// Adds silencers. Auto mode works like the handle routine: a dialog per front without a
        /// silencer, with copies to matching later fronts. Manual mode takes one clicked element,
        /// and whether fronts or carcass elements are accepted depends on the silencer material.
        /// form.Auto is true only while this runs.
        /// </summary>
        public static void HolesSilencer(MTproMacro mac, FormHolesWizard form, bool auto)
        {
            MelbeMex.ElementTypes[] elemsSilenc = new MelbeMex.ElementTypes[]
            {
                ElementTypes.DoorRight,
                ElementTypes.DoorLeft,
                ElementTypes.DoorDrop,
                ElementTypes.DoorLift,
                ElementTypes.DrawerFront
            };
            // Carcass element types that manual mode accepts when the material has a value greater
            // than 0 in the Int2 field of its first HoleData1 entry.
            MelbeMex.ElementTypes[] elemsRocaj = new MelbeMex.ElementTypes[]
            {
                ElementTypes.SideLeft,
                ElementTypes.SideRight,
                ElementTypes.Bottom,
                ElementTypes.Top,
                ElementTypes.MiddleBottom,
                ElementTypes.MiddleSide
            };

            if (auto)
            {
                // Set before the dialogs in the loop open and reset at the end of the method.
                form.Auto = true;
                // The list shrinks inside ProcessFrontListForSilencers, so the loop below uses an
                // index, as in HolesHandles.
                List<ElementNode> list = mac.NodeData.GetElements(elemsSilenc);
                for (int i = 0; i < list.Count; i++)
                {
                    ElementNode front = list[i];
                    // Fronts that already have a silencer get no dialog.
                    if (front.Nodes.FirstOrDefault(n => n is MTSilencer) == null)
                    {
                        mac.HighlightEntity(front);
                        // The dialog is pre-filled from the front's silencer sides, which are
                        // written back after OK.
                        form.Settings.GetSilencerSides(front);
                        form.Type = MelbeMex.DrillTypes.Silencer;
                        form.ElemType = front.Type;
                        form.ShowHandleDoorType = true;
                        form.Action = HolesWizardActions.Lookup;

                        // Cancel skips only this front; the highlight is cleared either way.
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            MTSilencer du = (MTSilencer)form.Settings.Silencer.Clone();
                            du.Poz = mac;
                            du.Elem = front;
                            du.Insert(true);
                            form.Settings.SetSilencerSides(front);
                            front.Nodes.Add(du, false);
                            // Later fronts with matching W/L or Z/L values get copies and leave
                            // the list.
                            ProcessFrontListForSilencers(list, i, du);
                        }
                        mac.HighlightOff();
                    }
                }
            }
            else
            {
                MtEntity e = new MtEntity(MegaTypeFlags.MAC);
                // Only a click on this macro's entity is handled; anything else leaves the model
                // unchanged apart from the save below.
                if (e.ClickLoopMac() && mac.id == e.MasterMacId)
                {
                    ElementNode elem = mac.GetNode(e) as ElementNode;

                    // The material is read from the Mat parameter of the silencer template in the
                    // current settings.
                    MelbeMex.Material silencerHole = new MelbeMex.Material(form.Settings.Silencer.Parameters["Mat"].StringValue, null, 0);
                    // An empty HoleData1 gives false. Otherwise the flag is true only when the
                    // first entry's Int2 is greater than 0.
                    bool materialHasNormalHole = silencerHole.HoleData1.Count > 0 ? silencerHole.HoleData1[0].Int2 > 0 : false;

                    // Example: with the flag false, a DoorLeft is accepted and a SideLeft is not;
                    // with the flag true it is the other way round. A DoorSlide is never accepted.
                    if (elem != null && ((elemsSilenc.Contains(elem.Type) && !materialHasNormalHole) || (elemsRocaj.Contains(elem.Type) && materialHasNormalHole)))
                    {
                        MTSilencer du = (MTSilencer)form.Settings.Silencer.Clone();
                        du.Poz = mac;
                        du.Elem = elem;
                        du.Insert(true);
                        elem.Nodes.Add(du, false);
                    }
                }
            }
            mac.SaveEmbededData();
            // Runs after both modes, so the next use of the form starts with Auto false.
            form.Auto = false;
        }

        /// <summary>
        /// Same matching as ProcessFrontListForHandles, applied to silencers: drawer fronts by W
        /// and L, left or right doors by Z and L with mirroring on a change of hand, and matched
        /// entries removed from the list.
        /// </summary>
        private static void ProcessFrontListForSilencers(List<ElementNode> list, int curr, MTSilencer dusilec)
        {
            // No entries follow the last index, so there is nothing to copy.
            if (curr == list.Count - 1)
                return;

            ElementNode elem1 = list[curr];
            for (int i = curr + 1; i < list.Count; i++)
            {
                ElementNode elem2 = list[i];
                if (elem2.Nodes.FirstOrDefault(n => n is MTSilencer) != null)
                    continue;

                // As with handles, the drawer test does not look at the type of the current front.
                if (elem2.Type == ElementTypes.DrawerFront)
                {
                    if (elem2.W.Value == elem1.W.Value && elem2.L.Value == elem1.L.Value)
                    {
                        MTSilencer newDus = (MTSilencer)dusilec.Clone();
                        newDus.Elem = elem2;
                        newDus.Insert(true);
                        elem2.Nodes.Add(newDus, false);
                        list.RemoveAt(i);
                        i--;
                    }
                }
                else if (elem2.Type == ElementTypes.DoorLeft || elem2.Type == ElementTypes.DoorRight)
                {
                    // Z and L must both be equal, so doors in one row with equal L values share
                    // the silencer setup.
                    if (elem2.Z.Value == elem1.Z.Value && elem2.L.Value == elem1.L.Value)
                    {
                        MTSilencer newDus = (MTSilencer)dusilec.Clone();
                        // A change between left and right hand mirrors the copy; the same hand
                        // keeps it as it is.
                        if (elem2.Type != elem1.Type)
                            newDus.SetMirrorSide();

                        newDus.Elem = elem2;
                        newDus.Insert(true);
                        elem2.Nodes.Add(newDus, false);
                        list.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the element in listStranica nearest to the door along the door type's axis. Left
        /// and right doors use X and skip horizontal parts; drop and lift doors use Z and skip
        /// vertical parts. Other door types, or an empty list, return null. When two distances tie,
        /// the first element wins.
        /// </summary>
        private static ElementNode GetHingesSides(ElementNode vrata, List<ElementNode> listStranica)
        {
            double dist;
            double minDist = double.MaxValue;
            ElementNode limit = null;
            foreach (ElementNode elem in listStranica)
            {
                // The type filters keep vertical parts for X distances and horizontal parts for Z
                // distances.
                switch (vrata.Type)
                {
                    case ElementTypes.DoorLeft:
                        if (elem.Type != ElementTypes.Top && elem.Type != ElementTypes.Bottom && elem.Type != ElementTypes.MiddleBottom)
                        {
                            // Example: a DoorLeft at X 18 and a SideLeft at X 0 give a distance of
                            // 18.
                            dist = Math.Abs(vrata.X.Value - elem.X.Value);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                limit = elem;
                            }
                        }
                        break;

                    case ElementTypes.DoorRight:
                        if (elem.Type != ElementTypes.Top && elem.Type != ElementTypes.Bottom && elem.Type != ElementTypes.MiddleBottom)
                        {
                            // Measured from X + W of the door. For example, X 18 and W 400 against
                            // an element at X 418 give 0.
                            dist = Math.Abs(vrata.X.Value + vrata.W.Value - elem.X.Value);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                limit = elem;
                            }
                        }
                        break;

                    case ElementTypes.DoorDrop:
                        if (elem.Type != ElementTypes.SideLeft && elem.Type != ElementTypes.SideRight && elem.Type != ElementTypes.MiddleSide)
                        {
                            // Measured from the door's Z to the element's Z.
                            dist = Math.Abs(vrata.Z.Value - elem.Z.Value);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                limit = elem;
                            }
                        }
                        break;

                    case ElementTypes.DoorLift:
                        if (elem.Type != ElementTypes.SideLeft && elem.Type != ElementTypes.SideRight && elem.Type != ElementTypes.MiddleSide)
                        {
                            // Measured from Z + L of the door to the element's Z.
                            dist = Math.Abs(vrata.Z.Value + vrata.L.Value - elem.Z.Value);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                limit = elem;
                            }
                        }
                        break;
                }
            }
            return limit;
        }

        /// <summary>
        /// Adds legs and can link the Z formula of the base, or else of the corpus, to the leg's
        /// Hig and UseH parameters. Auto mode serves every Bottom with Z at most 2 that has no leg;
        /// manual mode serves each clicked element of this macro until a click is cancelled.
        /// </summary>
        public static void HolesLegs(MTproMacro mac, MTLeg leg, bool auto)
        {
            if (auto)
            {
                ElementTypes[] elemsBottom = new ElementTypes[]
                {
                    ElementTypes.Bottom
                };
                // Only Bottom elements are candidates in auto mode.
                List<ElementNode> list = mac.NodeData.GetElements(elemsBottom);

                // height is declared outside the loop, so a leg whose material has no HoleData2
                // entries keeps the value of an earlier leg, or 0 for the first one.
                double height = 0;
                foreach (ElementNode front in list)
                {
                    // Skips bottoms that already have a leg, and bottoms with Z above 2.
                    if (front.Nodes.FirstOrDefault(n => n is MTLeg) == null && front.Z.Value <= 2)
                    {
                        MTLeg newNoga = (MTLeg)leg.Clone();
                        // The material object is built from the clone's Mat parameter and stored
                        // on the leg before Insert uses it.
                        newNoga.matData = MelbeMex.Material.Create(newNoga.Parameters["Mat"].Value.ToString(), null, null, 0) as MelbeMex.MaterialLeg;
                        // The material's Height is used only when the material has HoleData2
                        // entries; otherwise height stays as it is.
                        if (newNoga.matData.HoleData2.Count != 0)
                            height = newNoga.matData.Height;

                        // A Base complex node, when present, takes precedence over the Corpus
                        // node.
                        ComplexNode baza = mac.NodeData.FindFirstComplexNode(ComplexTypes.Base);
                        ComplexNode corpus = mac.NodeData.FindFirstComplexNode(ComplexTypes.Corpus);
                        // The leg is added before the formula is built because the path uses
                        // newNoga.Name from the node Nodes.Add returns.
                        newNoga = front.Nodes.Add(newNoga, false) as MTLeg;
                        // The base is rewritten only when its Z is exactly 0 and differs from
                        // height; the corpus below whenever its Z differs from height. Example:
                        // height 100 and base Z 0 set Hig to 100 and the base formula to the leg's
                        // Hig times UseH.
                        if (baza != null)
                        {
                            if (baza.Z.Value != height && baza.Z.Value == 0)
                            {
                                string frontPath = TreeIO.GetRelPath(baza.FullPath, front.FullPath + "." + newNoga.Name, true);
                                newNoga.Parameters["Hig"].Value = height;
                                // The formula path is relative to the base, so the reference
                                // resolves from the node that carries the formula.
                                baza.Z.Formula = "[" + frontPath + ".Hig]*[" + frontPath + ".UseH]";
                                mac.NeedRedraw = true;
                            }
                        }
                        else if (corpus != null)
                        {
                            // Unlike the base, the corpus Z is rewritten whenever it differs from
                            // height, even when it is not 0.
                            if (corpus.Z.Value != height)
                            {
                                string frontPath = TreeIO.GetRelPath(corpus.FullPath, front.FullPath + "." + newNoga.Name, true);
                                newNoga.Parameters["Hig"].Value = height;
                                corpus.Z.Formula = "[" + frontPath + ".Hig]*[" + frontPath + ".UseH]";
                                mac.NeedRedraw = true;
                            }
                        }

                        // Poz and Elem are set after the node has been added, and SetAutoCorA
                        // comes before Insert.
                        newNoga.Poz = mac;
                        newNoga.Elem = front;
                        newNoga.SetAutoCorA();
                        newNoga.Insert(true);
                    }
                }
            }
            else
            {
                // No type check is made on the clicked element in manual mode; any element of this
                // macro gets a leg.
                CMegaEntity entE;
                while (true)
                {
                    entE = Entity.ClickEntity(MegaTypeFlags.MAC);
                    if (entE == null) break;

                    // Clicks that do not resolve to an element of this macro are ignored, and the
                    // loop asks again.
                    ElementNode elem = mac.GetNode(entE) as ElementNode;
                    if (elem != null)
                    {
                        MTLeg newNoga = (MTLeg)leg.Clone();
                        double height = 0;
                        newNoga.matData = MelbeMex.Material.Create(newNoga.Parameters["Mat"].Value.ToString(), null, null, 0) as MelbeMex.MaterialLeg;
                        if (newNoga.matData.HoleData2.Count != 0)
                            height = newNoga.matData.Height;

                        ComplexNode baza = mac.NodeData.FindFirstComplexNode(ComplexTypes.Base);
                        // The corpus is preferably the clicked element's parent; when that parent
                        // is not a Corpus, the first corpus of the macro is used.
                        ComplexNode corpus = elem.Parent as ComplexNode;
                        if (corpus == null || corpus.Type != ComplexTypes.Corpus)
                            corpus = mac.NodeData.FindFirstComplexNode(ComplexTypes.Corpus);

                        // As in auto mode, the node is added first so that its Name is available
                        // for the formula path.
                        newNoga = elem.Nodes.Add(newNoga, false) as MTLeg;
                        if (baza != null)
                        {
                            if (baza.Z.Value != height && baza.Z.Value == 0)
                            {
                                string frontPath = TreeIO.GetRelPath(baza.FullPath, elem.FullPath + "." + newNoga.Name, true);
                                newNoga.Parameters["Hig"].Value = height;
                                baza.Z.Formula = "[" + frontPath + ".Hig]*[" + frontPath + ".UseH]";
                                mac.NeedRedraw = true;
                            }
                        }
                        else if (corpus != null)
                        {
                            if (corpus.Z.Value != height)
                            {
                                string frontPath = TreeIO.GetRelPath(corpus.FullPath, elem.FullPath + "." + newNoga.Name, true);
                                newNoga.Parameters["Hig"].Value = height;
                                corpus.Z.Formula = "[" + frontPath + ".Hig]*[" + frontPath + ".UseH]";
                                mac.NeedRedraw = true;
                            }
                        }

                        newNoga.Elem = elem;
                        newNoga.Poz = mac;
                        newNoga.SetAutoCorA();
                        newNoga.Insert(true);
                        // Manual mode redraws after every leg.
                        Megacad.Redraw();
                    }
                }
            }
            // FillItems runs before the save, and a macro redraw follows only when a formula was
            // rewritten.
            mac.FillItems();
            mac.SaveEmbededData();
            // NeedRedraw is set only where a base or corpus Z formula changed.
            if (mac.NeedRedraw)
                mac.Redraw(false);
        }

        /// <summary>
        /// Adds one interior-holes node for the limit chosen under the macro's interiors node. The
        /// limit's left, right, bottom, top and back elements are stored as Eids, 0 for a missing
        /// one, and the clone is inserted with that limit.
        /// </summary>
        public static void HolesInterior(MTproMacro mac, MTInteriorHoles luknja)
        {
            // Poz is set on the template, so the clone added below carries it as well.
            luknja.Poz = mac;
            PositionNode root = mac.NodeData as PositionNode;
            // The root is given the macro before the limit search, which works from the macro and
            // the interiors path.
            root.MTproMac = mac;
            List<Limit> lims;

            // Fetches or creates the common interiors node; the limit search path and the new node
            // both depend on it.
            ComplexNode nInterior = root.AddCommonNode(CommonNodeNames.Interiors);
            Limits limits = new Limits(LimitTypes.LIM_NOT, mac, false, true);
            // The limit search gets a path under the interiors node, the interiors full path plus
            // a Dummy suffix.
            limits.FindLimits(LimitTypes.LIM_NOT, nInterior.FullPath + ".Dummy");
            Limit limit = limits.GetLimit(limits.SelectLimit(0));
            lims = new List<Limit>();
            // At most one limit is collected, so lims has either one entry or none.
            if (limit != null) { lims.Add(limit); }

            // Without a limit nothing is added and nothing is saved.
            if (lims.Count == 0) { return; }
            Limit limitOne = lims[0];
            // Each limit side becomes its element's Eid, or 0 when that side is missing.
            luknja.Parameters["LimL"].Value = limitOne.Left == null ? 0 : limitOne.Left.Eid;
            luknja.Parameters["LimR"].Value = limitOne.Right == null ? 0 : limitOne.Right.Eid;
            luknja.Parameters["LimB"].Value = limitOne.Bottom == null ? 0 : limitOne.Bottom.Eid;
            luknja.Parameters["LimT"].Value = limitOne.Top == null ? 0 : limitOne.Top.Eid;
            luknja.Parameters["LimBa"].Value = limitOne.Back == null ? 0 : limitOne.Back.Eid;
            // The clone returned by Nodes.Add replaces luknja, so Insert runs on the node that
            // sits in the tree.
            luknja = nInterior.Nodes.Add(luknja.Clone(), false) as MTInteriorHoles;
            // Insert is given the limit itself as well as the Eids stored above.
            luknja.Insert(limitOne, true, false);
            mac.SaveEmbededData();
        }

        /// <summary>
        /// Adds shelf holes to interior spaces: in auto mode to every space, otherwise to one
        /// picked space. Each space gets a clone of the template with the space's limits (negative
        /// Eids for a space seen from behind); the clone goes under the space's shelf, or under the
        /// interiors node when the space has none.
        /// </summary>
        public static void HolesShelves(MTproMacro mac, MTShelveHoles hole, bool auto)
        {
            // The root is given the macro before the limit search, as in HolesInterior.
            PositionNode root = mac.NodeData as PositionNode;
            root.MTproMac = mac;

            ComplexNode nInterior = root.AddCommonNode(CommonNodeNames.Interiors);
            Limits limits = new Limits(LimitTypes.LIM_NOT, mac, false, true);
            limits.FindLimits(LimitTypes.LIM_NOT, nInterior.FullPath + ".Dummy");
            // WithShelves is told whether the template has a NumS value greater than 0, and its
            // result replaces the limit list.
            limits = limits.WithShelves(root, hole.Parameters["NumS"].ValueInt > 0);

            List<Limit> lims = new List<Limit>();
            // Auto takes every limit; manual takes only the one SelectLimit returns, or none.
            if (auto)
                lims.AddRange(limits.Items);
            else
            {
                // Unlike HolesInterior, SelectLimit gets a second argument of false here.
                Limit picked = limits.GetLimit(limits.SelectLimit(0, false));
                if (picked != null) lims.Add(picked);
            }

            foreach (Limit lim in lims)
            {
                // For a space seen from behind, the left, right, bottom and top Eids are stored
                // negated. Back, front and shelf Eids keep their sign. Example: Left.Eid 12 seen
                // from behind gives LimL -12.
                int sign = lim.FromBehind ? -1 : 1;
                MTShelveHoles insert = (MTShelveHoles)hole.Clone();
                insert.Poz = mac;
                // The Eid is cast to int before the multiplication so the negative value can be
                // formed.
                insert.Parameters["LimL"].Value = lim.Left == null ? 0 : sign * (int)lim.Left.Eid;
                insert.Parameters["LimR"].Value = lim.Right == null ? 0 : sign * (int)lim.Right.Eid;
                insert.Parameters["LimB"].Value = lim.Bottom == null ? 0 : sign * (int)lim.Bottom.Eid;
                insert.Parameters["LimT"].Value = lim.Top == null ? 0 : sign * (int)lim.Top.Eid;
                // Back, front and shelf are stored without the sign.
                insert.Parameters["LimBa"].Value = lim.Back == null ? 0 : lim.Back.Eid;
                insert.Parameters["LimFr"].Value = lim.Front == null ? 0 : lim.Front.Eid;
                insert.Parameters["LimSh"].Value = lim.Shelf == null ? 0 : lim.Shelf.Eid;

                // The node is added to the tree before Insert(lim), the reverse of the order used
                // for handles.
                if (lim.Shelf != null)
                    lim.Shelf.Nodes.Add(insert, false);
                else
                    nInterior.Nodes.Add(insert, false);
                // Insert gets the whole limit object, not only the stored Eids.
                insert.Insert(lim);
            }
            // One redraw and one save for all spaces together.
            Megacad.Redraw();
            mac.SaveEmbededData();
        }

        /// <summary>
        /// Lets the user edit PosH of an existing free-hole node. Markers on the hole's face are
        /// coloured from PosH, each click on a marker switches its colour, and at the end the light
        /// green markers are joined with '#' into PosH. The hole's parent must be an ElementNode
        /// with a drawing object.
        /// </summary>
        public static void HolesFreeUpdatePosH(MTFreeHoles hole)
        {
            MTproMacro mac = hole.Root.MTproMac;
            CMegaEntity elemEntity = mac.GetMegacadObject(((ElementNode)hole.Parent).Eid, null);
            // The side stored on the hole selects which face gets markers.
            AlsaZo.CuboidFaces faceSide = hole.Side;
            List<CMegaCrossHatch> faces = CuboidFunc.CreateFaces(elemEntity as CMegaObj3D);
            // The face is matched by its L1 value against the numeric value of the side; the first
            // match is used.
            CMegaCrossHatch face = faces.FirstOrDefault((CMegaCrossHatch f) => f.appl.L1 == (uint)faceSide);
            // Markers are created from the face before all faces are deleted.
            List<CMegaObj3D> markers = CuboidFunc.CreateInsertMarkers(face);
            // Face objects are only needed to place the markers, so they are removed at once.
            faces.ForEach(delegate (CMegaCrossHatch f)
            {
                f.Delete();
            });
            // PosH is a '#'-separated list of marker L1 values. Example: "3#7" turns the markers
            // with L1 3 and 7 light green and all others red.
            string pos = hole.PosH;
            // With PosH empty no marker is recoloured; the markers keep the colours they were
            // created with.
            if (pos != "")
            {
                string[] positions = pos.Split(new char[]
                {
                    '#'
                });
                foreach (CMegaObj3D marker in markers)
                {
                    // L1 is compared as text, so it must be written in the same decimal form as
                    // the PosH entries.
                    string markerPos = marker.appl.L1.ToString();
                    bool isSelected = positions.Contains<string>(markerPos);
                    // ExChangeAttribs is called after each colour change.
                    marker.attr.rgb = (!isSelected ? Color.Red : Color.LightGreen);
                    marker.ExChangeAttribs();
                }
            }
            // pos is cleared here because PosH is rebuilt from the marker colours after the click
            // loop.
            pos = "";
            Megacad.Redraw();
            while (true)
            {
                CMegaObj3D selMarker;
                // The loop ends when a click returns no entity.
                if ((selMarker = (CMegaObj3D)Megacad.Call.ClickEntity(MegaTypeFlags.MAC, true)) != null)
                {
                    // A click is acted on only when it hits one of the markers created here; other
                    // clicks are ignored, and the loop goes on.
                    CMegaObj3D toColorize = markers.FirstOrDefault((CMegaObj3D e) => e.id == selMarker.id);
                    if (toColorize != null)
                    {
                        // Opaque red becomes light green; any other colour becomes red.
                        selMarker.attr.rgb = (selMarker.attr.rgb != Color.FromArgb(255, Color.Red) ? Color.Red : Color.LightGreen);
                        if (selMarker.ExChangeAttribs())
                        {
                            // The new id and attributes are copied back into the list entry,
                            // because the final loop reads its colours from the list and not from
                            // the clicked object.
                            toColorize.id = selMarker.id;
                            toColorize.attr.AssignFrom(selMarker.attr);
                        }
                        Megacad.Redraw();
                    }
                    // Every click, on a marker or not, returns to the next pick; only a null pick
                    // ends the loop.
                    continue;
                }
                break;
            }
            // Every marker is deleted, and its colour is still read afterwards to decide whether
            // it goes into PosH.
            foreach (CMegaObj3D marker in markers)
            {
                marker.Delete();
                // True when the marker's colour equals opaque light green.
                if (!(marker.attr.rgb != Color.FromArgb(255, Color.LightGreen)))
                {
                    // The L1 value goes through FaceOrigins and back to uint, and it is written as
                    // a decimal number.
                    AlsaZo.FaceOrigins faceOrigin = (AlsaZo.FaceOrigins)marker.appl.L1;
                    if (pos != "")
                    {
                        pos = pos + "#";
                    }
                    pos = pos + ((uint)faceOrigin).ToString();
                }
            }
            // With no light green marker, PosH becomes an empty string.
            hole.Parameters["PosH"].Value = pos;
            Megacad.Redraw();
        }

        /// <summary>
        /// Lets the user pick one face of the hole's parent element and stores that face's L1 value
        /// as the Side parameter. A null hole or a cancelled pick changes nothing.
        /// </summary>
        public static void HolesFreeUpdateSide(MTFreeHoles hole)
        {
            if (hole == null)
            {
                return;
            }
            MTproMacro mac = hole.Root.MTproMac;
            CMegaEntity elemEntity = mac.GetMegacadObject(((ElementNode)hole.Parent).Eid, null);
            // The starting value of Top is replaced whenever a face is picked.
            AlsaZo.CuboidFaces cuboidFace = AlsaZo.CuboidFaces.Top;
            List<CMegaCrossHatch> faces = CuboidFunc.CreateFaces(elemEntity as CMegaObj3D);
            Megacad.Redraw();
            // Only SLAB entities can be picked here, which are the face hatches created above.
            CMegaCrossHatch selectedFace = Entity.ClickEntity(MegaTypeFlags.SLAB) as CMegaCrossHatch;
            // Faces are deleted before the result is checked, so a cancel also leaves no hatches
            // in the drawing.
            faces.ForEach(delegate (CMegaCrossHatch f)
            {
                f.Delete();
            });
            Megacad.Redraw();
            // Cancel leaves Side unchanged.
            if (selectedFace == null)
            {
                return;
            }
            // The face's L1 value is cast to CuboidFaces and then stored as a double in the Side
            // float parameter.
            cuboidFace = (AlsaZo.CuboidFaces)selectedFace.appl.L1;
            (hole.Parameters["Side"] as ParFloat).Value = (double)cuboidFace;
        }

        /// <summary>
        /// Adds free holes to every selected element of this macro, all with one face and one set
        /// of positions. Both are picked on the first selected entity: first its face, then the
        /// insert markers on that face. Nothing is added when no marker ends up light green.
        /// </summary>
        public static void HolesFree(MTproMacro mac, MTFreeHoles hole)
        {
            var fronts = new List<ElementNode>();
            string pos = "";
            AlsaZo.CuboidFaces side = AlsaZo.CuboidFaces.Top;
            // Only MAC entities can be selected.
            AlsaZo.EntityList emec = new AlsaZo.EntityList(AlsaZo.MegaTypeFlags.MAC);
            emec.SelectEntities();
            // An empty selection leaves pos empty, so nothing is inserted or saved.
            if (emec.Items.Count > 0)
            {
                pos = "";
                // The first selected entity supplies the faces and markers for all selected
                // elements.
                AlsaZo.CMegaEntity cMac = emec.Items[0];
                // When the first entity is not part of this macro, the whole selection is ignored.
                if (mac.GetNode(cMac) != null)
                {
                    // A selected entity that is no element of this macro gets no holes.
                    fronts.AddRange(emec.Items.Select(e => mac.GetNode(e) as ElvoRix.MTpro.ElementNode).Where(n => n != null).ToList());

                    // FACE MARKERS CREATE
                    var faceMarkersGroup = CuboidFunc.CreateFaces(cMac as AlsaZo.CMegaObj3D);
                    AlsaZo.Megacad.Redraw();
                    // A cancelled face pick leaves pos empty, so nothing is inserted.
                    AlsaZo.CMegaCrossHatch faceMarker = AlsaZo.Entity.ClickEntity(AlsaZo.MegaTypeFlags.SLAB) as AlsaZo.CMegaCrossHatch;
                    // The face hatches are deleted right after the pick, whether or not a face was
                    // chosen.
                    faceMarkersGroup.ForEach(f => f.Delete());
                    AlsaZo.Megacad.Redraw();
                    // MEGACAD MEASURED SIDE
                    if (faceMarker != null)
                    {
                        // The chosen face's L1 value becomes the Side of every inserted hole.
                        side = (AlsaZo.CuboidFaces)faceMarker.appl.L1;
                        // Markers are created for the face whose L1 equals the picked face's L1.
                        var insertPositionMarkersGrp = CuboidFunc.CreateInsertMarkers(faceMarkersGroup.FirstOrDefault(f => f.appl.L1 == faceMarker.appl.L1));
                        AlsaZo.Megacad.Redraw();
                        AlsaZo.CMegaObj3D selMarker;

                        // Runs until a click returns nothing. Clicks on entities that are not
                        // these markers are ignored.
                        while ((selMarker = (AlsaZo.CMegaObj3D)AlsaZo.Megacad.Call.ClickEntity(AlsaZo.MegaTypeFlags.MAC, true)) != null)
                        {
                            // Markers are matched by id, so only markers from this run react.
                            var toColorize = insertPositionMarkersGrp.FirstOrDefault(e => e.id == selMarker.id);
                            if (toColorize != null)
                            {
                                // Opaque red turns light green, and any other colour turns red.
                                selMarker.attr.rgb = selMarker.attr.rgb == System.Drawing.Color.FromArgb(255, System.Drawing.Color.Red) ? System.Drawing.Color.LightGreen : System.Drawing.Color.Red;
                                if (selMarker.ExChangeAttribs())
                                {
                                    toColorize.id = selMarker.id;
                                    toColorize.attr.AssignFrom(selMarker.attr);
                                }
                                AlsaZo.Megacad.Redraw();
                            }
                        }
                        // Markers are deleted after their colour has been read.
                        foreach (var iMarker in insertPositionMarkersGrp)
                        {
                            iMarker.Delete();
                            // Light green markers are collected in list order. Example: markers
                            // with L1 2 and 5 give "2#5".
                            if (iMarker.attr.rgb == System.Drawing.Color.FromArgb(255, System.Drawing.Color.LightGreen))
                            {
                                // The L1 value goes through FaceOrigins and back to uint before it
                                // is written as a decimal number.
                                AlsaZo.FaceOrigins faceOrigin = (AlsaZo.FaceOrigins)iMarker.appl.L1;
                                if (pos != "")
                                    pos += "#";

                                pos += ((uint)faceOrigin).ToString();
                            }
                        }
                    }
                }
            }
            // An empty pos means the face pick was cancelled or no marker was chosen, and nothing
            // is saved.
            if (pos != "")
            {
                foreach (var front in fronts)
                {
                    // Each selected element gets its own clone with the same Side and PosH.
                    MTFreeHoles insert = (MTFreeHoles)hole.Clone();
                    insert.Side = side;
                    insert.PosH = pos;
                    insert.Poz = mac;
                    insert.Elem = front;
                    insert.Insert(true);
                    front.Nodes.Add(insert, false);
                }
                // One save for all selected elements.
                mac.SaveEmbededData();
            }
        }

        /// <summary>
        /// Adds a lift fitting to one clicked drop or lift door of this macro. Its left, right, top
        /// and bottom limits are found among the macro's carcass elements and stored as Eids, 0 for
        /// a missing limit.
        /// </summary>
        public static void HolesLift(MTproMacro mac, MTLift liftData)
        {
            ElementTypes[] elemsEnhance = new ElementTypes[]
            {
                ElementTypes.DoorDrop,
                ElementTypes.DoorLift
            };
            // The carcass types searched for limits; fronts are not in this list.
            ElementTypes[] elemRocaj = new ElementTypes[]
            {
                ElementTypes.SideLeft,
                ElementTypes.SideRight,
                ElementTypes.MiddleSide,
                ElementTypes.MiddleBottom,
                ElementTypes.Bottom,
                ElementTypes.Top
            };
            // The candidate list is built before the click, so it holds the macro's elements as
            // they were at that point.
            List<ElementNode> list = mac.NodeData.GetElements(elemRocaj);

            MtEntity e = new MtEntity(MegaTypeFlags.MAC);
            // Only a click on an entity of this macro goes on; otherwise nothing is saved.
            if (e.ClickLoopMac() && mac.id == e.MasterMacId)
            {
                ElementNode elem = mac.GetNode(e) as ElementNode;

                // Other types are rejected, but the save below still runs.
                if (elem != null && elemsEnhance.Contains(elem.Type))
                {
                    MTLift newLift = (MTLift)liftData.Clone();
                    newLift.Poz = mac;
                    newLift.Elem = elem;
                    // Each limit object is kept on the lift, and its Eid, or 0, is also stored in
                    // the matching parameter.
                    newLift.limL = GetFrontLimitL(elem, list);
                    newLift.Parameters["LimL"].Value = (newLift.limL == null ? 0 : newLift.limL.Eid);
                    newLift.limR = GetFrontLimitR(elem, list);
                    newLift.Parameters["LimR"].Value = (newLift.limR == null ? 0 : newLift.limR.Eid);
                    newLift.limT = GetFrontLimitT(elem, list);
                    newLift.Parameters["LimT"].Value = (newLift.limT == null ? 0 : newLift.limT.Eid);
                    newLift.limB = GetFrontLimitB(elem, list);
                    newLift.Parameters["LimB"].Value = (newLift.limB == null ? 0 : newLift.limB.Eid);
                    newLift.Insert(true);
                    elem.Nodes.Add(newLift, false);
                }
                // Saves whenever the click was on this macro, even when no lift was added.
                mac.SaveEmbededData();
            }
        }

        /// <summary>
        /// For a door not rotated by 180, finds the door of the opposite hand with the same Z. A
        /// DoorRight gets the DoorLeft that sorts first by vrata.X minus door.X, which is the one
        /// with the greatest X. A DoorLeft gets the DoorRight with the smallest X. Other types, a
        /// null list or no match give null.
        /// </summary>
        private static ElementNode GetFrontLimitFLR(ElementNode vrata, List<ElementNode> listFrontsLR)
        {
            // Rotated doors never get this limit.
            if (vrata.IsRot180) return null;

            if (listFrontsLR == null) { return null; }

            if (!vrata.IsRot180)
            {
                // Example: a DoorRight at X 800 with DoorLeft doors at X 0 and 400 gets the one at
                // 400.
                if (vrata.Type == ElementTypes.DoorRight)
                    return listFrontsLR.Where(door => door.Type == ElementTypes.DoorLeft && door.Z.Value == vrata.Z.Value).OrderBy(door => vrata.X.Value - door.X.Value).FirstOrDefault();
                else if (vrata.Type == ElementTypes.DoorLeft)
                    return listFrontsLR.Where(door => door.Type == ElementTypes.DoorRight && door.Z.Value == vrata.Z.Value).OrderBy(door => door.X.Value).FirstOrDefault();
            }
            return null;
        }


        /// <summary>
        /// Finds the limit element for the door's left edge. Unrotated doors look at SideLeft, or
        /// MiddleSide with Ks 3, whose X is left of X + W/2. Rotated doors use TransformedX and
        /// look at SideRight, or MiddleSide with Ks 13, to the right. The nearest element wins; a
        /// distance above 100 gives null.
        /// </summary>
        private static ElementNode GetFrontLimitL(ElementNode vrata, List<ElementNode> listStranica)
        {
            double dist, minDist = double.MaxValue;
            ElementNode limit = null;
            // vratmidX holds the door's X, or TransformedX when the door is rotated. midX is that
            // value plus W/2.
            double vratmidX = vrata.X.Value;
            List<ElvoRix.MTpro.ElementNode> elemsSel;
            double midX = vratmidX + vrata.W.Value / 2;
            // Rotation switches both the side of the door that is searched and the element types
            // that qualify.
            if (vrata.IsRot180)
            {
                vratmidX = vrata.TransformedX;
                midX = vratmidX + vrata.W.Value / 2;
                elemsSel = listStranica.Where(str => str.X.Value > midX && (str.Type == ElementTypes.SideRight || (str.Type == ElementTypes.MiddleSide && str.Ks.ValueInt == 13))).ToList(); // Stranice
            }
            else
                elemsSel = listStranica.Where(str => str.X.Value < midX && (str.Type == ElementTypes.SideLeft || (str.Type == ElementTypes.MiddleSide && str.Ks.ValueInt == 3))).ToList(); // Stranice

            foreach (ElementNode elem in elemsSel)
            {
                double esx;
                // Elements with Ks 4 are measured at X + W/2, all others at X + T/2.
                if (elem.Ks.ValueInt == 4)
                {
                    esx = elem.X.Value + elem.W.Value / 2;
                }
                else
                    esx = elem.X.Value + elem.T.Value / 2;
                // Example: a door at X 18 and a SideLeft at X 0 with T 18 give esx 9 and a
                // distance of 9.
                dist = Math.Abs(vratmidX - esx);
                // For a rotated door the distance is taken from vratmidX + W instead.
                if (vrata.IsRot180)
                {
                    dist = Math.Abs(vratmidX + vrata.W.Value - esx);
                }
                if (dist < minDist)
                {
                    minDist = dist;
                    limit = elem;
                }
            }
            // This also covers an empty candidate list, where minDist is still MaxValue and null
            // is returned.
            if (minDist > 100) //Da se ne uporabi zadnja stranice če ni v mejah.
                return null;
            return limit;
        }

        /// <summary>
        /// Mirror of GetFrontLimitL for the door's right edge. Unrotated doors look at SideRight,
        /// or MiddleSide with Ks 3, right of X + W/2. The distance runs from X + W to the element's
        /// X, with no half-thickness offset. With slide true the 100 cutoff is not applied.
        /// </summary>
        private static ElementNode GetFrontLimitR(ElementNode vrata, List<ElementNode> listStranica,bool slide = false)
        {
            double dist;
            double minDist = double.MaxValue;
            ElementNode limit = null;
            double vratmidX = vrata.X.Value;
            List<ElvoRix.MTpro.ElementNode> elemsSel;
            double midX = vratmidX + vrata.W.Value / 2;
            // Rotated doors use TransformedX, look left of the middle and measure from vratmidX.
            if (vrata.IsRot180)
            {
                vratmidX = vrata.TransformedX;
                midX = vratmidX + vrata.W.Value / 2;
                elemsSel = listStranica.Where(str => str.X.Value < midX && (str.Type == ElementTypes.SideLeft || (str.Type == ElementTypes.MiddleSide && str.Ks.ValueInt == 13))).ToList(); // Stranice
            }
            else
            {
                // Example: a door at X 18 with W 400 has midX 218; a SideRight at X 418 qualifies
                // with distance 0.
                elemsSel = listStranica.Where(str => str.X.Value > midX && (str.Type == ElementTypes.SideRight || (str.Type == ElementTypes.MiddleSide && str.Ks.ValueInt == 3))).ToList(); // Stranice
            }
            foreach (ElementNode elem in elemsSel)
            {
                // The element is measured at its X alone, unlike GetFrontLimitL, which adds half
                // of T or W.
                dist = Math.Abs(vratmidX + vrata.W.Value - elem.X.Value);
                if (vrata.IsRot180)
                {
                    dist = Math.Abs(vratmidX - elem.X.Value);
                }
                if (dist < minDist)
                {
                    minDist = dist;
                    limit = elem;
                }
            }

            // HolesSlide passes slide true, so a sliding door takes the nearest right candidate at
            // any distance. When no candidate exists the result is null in either case.
            if (!slide && minDist > 100) //Da se ne uporabi zadnja stranice če ni v mejah.
                return null;

            return limit;
        }

        /// <summary>
        /// Returns the Bottom or MiddleBottom whose Z is below Z + L/2 of the door and closest to
        /// the door's Z. There is no distance cutoff, so any qualifying element is used however far
        /// away it is. No candidate gives null.
        /// </summary>
        private static ElementNode GetFrontLimitB(ElementNode vrata, List<ElementNode> listStranica)
        {
            double dist;
            double minDist = double.MaxValue;
            ElementNode limit = null;
            // Example: a door at Z 0 with L 720 admits elements below 360; a Bottom at Z 0 gives
            // distance 0.
            List<ElementNode> elemsSel = listStranica.Where(e => e.Z.Value < vrata.Z.Value + vrata.L.Value / 2 && (e.Type == MelbeMex.ElementTypes.Bottom || e.Type == MelbeMex.ElementTypes.MiddleBottom)).ToList();
            foreach (ElementNode elem in elemsSel)
            {
                // Ties keep the element found first.
                dist = Math.Abs(vrata.Z.Value - elem.Z.Value);
                if (dist < minDist)
                {
                    minDist = dist;
                    limit = elem;
                }
            }
            return limit;
        }

        /// <summary>
        /// Returns the Top, MiddleBottom or DoorLift above Z + L/2 of the door whose Z is closest
        /// to the door's Z + L. There is no distance cutoff.
        /// </summary>
        private static ElementNode GetFrontLimitT(ElementNode vrata, List<ElementNode> listStranica)
        {
            double dist;
            double minDist = double.MaxValue;
            ElementNode limit = null;
            // DoorLift is a candidate type, so a lift door above can serve as the top limit.
            List<ElvoRix.MTpro.ElementNode> elemsSel = listStranica.Where(e => e.Z.Value > vrata.Z.Value + vrata.L.Value / 2 && (e.Type == MelbeMex.ElementTypes.Top || e.Type == MelbeMex.ElementTypes.MiddleBottom || e.Type == MelbeMex.ElementTypes.DoorLift)).ToList();
            // When more than one candidate remains, only active ones with T above 0 are kept. This
            // can empty the list and return null. A single candidate is used without that test.
            if (elemsSel.Count > 1)
                elemsSel = elemsSel.Where(e => e.Act.ValueBool && e.T.Value > 0).ToList();

            foreach (ElementNode elem in elemsSel)
            {
                // Measured from Z + L of the door to the candidate's Z.
                dist = Math.Abs(vrata.Z.Value + vrata.L.Value - elem.Z.Value);
                if (dist < minDist)
                {
                    minDist = dist;
                    limit = elem;
                }
            }
            return limit;
        }

        /// <summary>
        /// Adds a lock to one clicked front of this macro. Left, right, top and bottom limits come
        /// from the carcass elements. The opposite-hand door found by GetFrontLimitFLR is stored
        /// only when a left or right limit is missing. Saving happens only when a lock was added.
        /// </summary>
        public static void HolesLock(MTproMacro mac, MTLock lockData)
        {
            ElementTypes[] elemsEnhance = new ElementTypes[]
            {
                ElementTypes.DoorDrop,
                ElementTypes.DoorLift,
                ElementTypes.DoorRight,
                ElementTypes.DoorLeft,
                ElementTypes.DrawerFront
            };
            ElementTypes[] elemRocaj = new ElementTypes[]
            {
                ElementTypes.SideLeft,
                ElementTypes.SideRight,
                ElementTypes.MiddleSide,
                ElementTypes.MiddleBottom,
                ElementTypes.Bottom,
                ElementTypes.Top
            };

            ElementTypes[] elemsDoors = new ElementTypes[]
            {
                ElementTypes.DoorRight,
                ElementTypes.DoorLeft,
            };

            // Carcass elements for the four limits.
            List<ElementNode> list = mac.NodeData.GetElements(elemRocaj);
            // Left and right doors only, as input for GetFrontLimitFLR.
            List<ElementNode> listForLR = mac.NodeData.GetElements(elemsDoors); //Za določanje prvih vrat, vklopa-izklopa pri univerzalni cilindrični ključavnici.

            MtEntity e = new MtEntity(MegaTypeFlags.MAC);
            // A click outside this macro, or a cancel, ends without a save.
            if (e.ClickLoopMac() && mac.id == e.MasterMacId)
            {
                ElementNode elem = mac.GetNode(e) as ElementNode;

                // Five front types are accepted; any other element adds nothing.
                if (elem != null && elemsEnhance.Contains(elem.Type))
                {
                    MTLock newLock = (MTLock)lockData.Clone();
                    newLock.Poz = mac;
                    newLock.Elem = elem;
                    newLock.limL = GetFrontLimitL(elem, list);
                    newLock.Parameters["LimL"].Value = (newLock.limL == null ? 0 : newLock.limL.Eid);
                    newLock.limR = GetFrontLimitR(elem, list);
                    newLock.Parameters["LimR"].Value = (newLock.limR == null ? 0 : newLock.limR.Eid);
                    newLock.limT = GetFrontLimitT(elem, list);
                    newLock.Parameters["LimT"].Value = (newLock.limT == null ? 0 : newLock.limT.Eid);
                    newLock.limB = GetFrontLimitB(elem, list);
                    newLock.Parameters["LimB"].Value = (newLock.limB == null ? 0 : newLock.limB.Eid);
                    // limFLR is kept on the lock in every case, but its Eid is written only under
                    // the condition below.
                    newLock.limFLR = GetFrontLimitFLR(elem, listForLR);
                    // Example: a DoorLeft with no right limit within 100 and a DoorRight at the
                    // same Z stores that door's Eid. With both left and right limits present, 0 is
                    // stored.
                    newLock.Parameters["LimFLR"].Value = (newLock.limL == null || newLock.limR == null) && newLock.limFLR != null ? newLock.limFLR.Eid : 0;
                    newLock.Insert(true);
                    elem.Nodes.Add(newLock, false);

                    // Saved only after a lock was added, unlike HolesLift.
                    mac.SaveEmbededData();
                }
            }
        }

        /// <summary>
        /// Adds one sliding-door fitting without a click. It uses the first DoorSlide of the macro
        /// and sorts every sliding door into a front or a back group by Y. The material's
        /// parameters are copied into the carcass, and the limits are stored before Insert is given
        /// the material.
        /// </summary>
        public static void HolesSlide(MTproMacro mac, MTSliding slideData)
        {
            ElementTypes[] elemsEnhance = new ElementTypes[]
            {
                ElementTypes.DoorSlide
            };
            ElementTypes[] elemRocaj = new ElementTypes[]
            {
                ElementTypes.SideLeft,
                ElementTypes.SideRight,
                ElementTypes.MiddleSide,
                ElementTypes.MiddleBottom,
                ElementTypes.Bottom,
                ElementTypes.Top
            };

            List<ElementNode> list = mac.NodeData.GetElements(elemRocaj);

            // The clone is made before the door check, so an early return just drops it.
            MTSliding newSlide = (MTSliding)slideData.Clone();

            //Poiščimo vrata
            List<ElementNode> doors = mac.NodeData.GetElements(elemsEnhance);
            // A macro without sliding doors is left unchanged and unsaved.
            if (doors.Count == 0)
                return;

            // Only the first sliding door gets the fitting node; the other doors appear only in
            // the LimFSL list.
            ElementNode elem = doors[0];
            
            newSlide.Poz = mac;
            newSlide.Elem = elem;

            // Doors whose Y equals the smallest Y are exact matches, as the comparison is a double
            // equality.
            double minY = doors.Min(d => d.Y.Value);

            // Example: doors with Y 0, 0 and 25 put two doors into limFF and one into limFB.
            foreach (var door in doors)
            {
                if (door.Y.Value == minY)
                    newSlide.limFF.Add(door);
                else
                    newSlide.limFB.Add(door);
            }

            // The fitting's material key comes from the template's Mat parameter.
            string matSlue = newSlide.Parameters["Mat"].StringValue;

            //Odprimo material luknje
            MelbeMex.MaterialSlidingDoor mtSlidingDoors = new MelbeMex.MaterialSlidingDoor(matSlue);
            if (mtSlidingDoors.Holes.Count == 0)
                return;	// >> Da je material luknje sploh nastavljen

            // The parameters go to the door's grandparent, and only when it is a ComplexNode.
            if(elem.Parent != null && elem.Parent.Parent != null)
            {
                var crp = elem.Parent.Parent as ComplexNode;
                if(crp != null)
                {
                    // Only names that the grandparent already has are written; other material
                    // parameters are skipped.
                    foreach (var item in mtSlidingDoors.MtsxParameters)
                    {
                        if(crp.Parameters[item.Name] != null)
                            crp.Parameters[item.Name].Value = item.Value;
                    }
                }
            }
                

            // The macro is redrawn after the carcass parameters change and before the limits below
            // are searched.
            mac.Redraw(false);

            //Poiščimo sedaj še limite spredaj in zadaj
            string ffIds = string.Join(";", newSlide.limFF.Select(s=> s.Eid.ToString()).ToList());
            // Example: front Eids 10 and 11 with back Eid 12 give "10;11;12". With no back doors
            // the value ends with a ';'.
            string fbIds = string.Join(";", newSlide.limFB.Select(s => s.Eid.ToString()).ToList());
            newSlide.Parameters["LimFSL"].Value = ffIds + ";" + fbIds;
            // The left, top and bottom limits use the same cutoffs as for other doors.
            newSlide.limL = GetFrontLimitL(elem, list);
            newSlide.Parameters["LimL"].Value = (newSlide.limL == null ? 0 : newSlide.limL.Eid);
            // slide true lets the right limit be any distance away.
            newSlide.limR = GetFrontLimitR(elem, list, true);
            newSlide.Parameters["LimR"].Value = (newSlide.limR == null ? 0 : newSlide.limR.Eid);
            newSlide.limT = GetFrontLimitT(elem, list);
            newSlide.Parameters["LimT"].Value = (newSlide.limT == null ? 0 : newSlide.limT.Eid);
            newSlide.limB = GetFrontLimitB(elem, list);
            newSlide.Parameters["LimB"].Value = (newSlide.limB == null ? 0 : newSlide.limB.Eid);
            // This Insert overload takes the opened material.
            newSlide.Insert(mtSlidingDoors, true);
            elem.Nodes.Add(newSlide, false);

            mac.SaveEmbededData();
            Megacad.Savecount();
        }

        /// <summary>
        /// Runs the wizard: picks a macro, then shows the dialog again after each action until it
        /// returns something other than OK. Each pass handles distance entry, the automatic run,
        /// deletion, a macro change or one manual routine chosen by form.Type, and then writes the
        /// macro info and redraws.
        /// </summary>
        public static void HolesWizard()
        {
            // A cancelled pick ends the wizard before the form is created.
            MTproMacro mac = MTproMacro.ClickMacro();
            if (mac == null)   //uporabnik je kliknil cancle.
                return;

            // The same form and its Settings are kept for all passes, so choices carry over from
            // one pass to the next.
            using (FormHolesWizard form = new FormHolesWizard())
            {
                form.LabelSelMac.Text = mac.name;
                // Every OK starts a pass; any other result closes the wizard.
                while (form.ShowDialog() == DialogResult.OK)
                {
                    // Uporabnik vnaša razdaljo objekta
                    if (form.ActionContext)
                    {
                        // Distance entry fills the form's current text box and starts a new pass
                        // without any drilling or saving.
                        new Distance().GetDistanceForm(form.CurrentTextBox);
                        form.ProcessEvent();
                        continue;
                    }

                    // The earlier DrawHoles value is kept, and drawing is forced on for the work
                    // that follows.
                    bool insertHoles = mac.BasicInfo.DrawHoles;
                    mac.BasicInfo.DrawHoles = true;

                    // Stays null except for an apply-to-all run, and chooses which macros get
                    // their info saved at the end.
                    MTproMacroList selMacs = null;

                    // Auto opens a second dialog whose checkboxes are loaded from, and saved to,
                    // the settings.
                    if (form.Action == HolesWizardActions.Auto)
                    {
                        using (FormHolesWizardAuto formAuto = new FormHolesWizardAuto())
                        {
                            // Checkboxes are loaded before the dialog and saved only after OK.
                            form.Settings.LoadAutoCheckBoxes(formAuto);
                            if (formAuto.ShowDialog() == DialogResult.OK)
                            {
                                // With ApplyToAll the run covers every macro in the list;
                                // otherwise only the current one.
                                if (formAuto.ApplyToAll)
                                {
                                    // The macro list is built from the three flags given here.
                                    selMacs = new MTproMacroList(true, true, false);
                                    foreach (MTproMacro zaObdelat in selMacs)
                                    {
                                        // Each macro is checked for its own DrawHoles before it is
                                        // forced on, so holes are reinserted only where drawing
                                        // had been off.
                                        insertHoles = zaObdelat.BasicInfo.DrawHoles;
                                        zaObdelat.BasicInfo.DrawHoles = true;			//Če je pri MT opciji izklopljeno risanje luknjic ga neupoštevaj.
                                        JointCache.registerMacro(zaObdelat);
                                        // JointCache gets each macro before the automatic
                                        // connector run uses its joints.
                                        HolesWizardAuto(zaObdelat, formAuto, form, !insertHoles);
                                    }
                                }
                                else
                                {
                                    // The single-macro run uses the DrawHoles value captured
                                    // before it was forced on.
                                    HolesWizardAuto(mac, formAuto, form, !insertHoles);
                                }
                                form.Settings.SaveAutoCheckBoxes(formAuto);
                                form.Type = DrillTypes.Connector;               //Da je ob koncu možnost brisat in dodajat posam
                            }
                        }
                    }
                    else if (form.Action == HolesWizardActions.Delete)
                    {
                        using (FormHolesDelete formHolesDelete = new FormHolesDelete())
                        {
                            form.Settings.LoadDeleteCheckBoxes(formHolesDelete);

                            if (formHolesDelete.ShowDialog() == DialogResult.OK)
                            {
                                // The dialog returns a list of types; an empty list falls through
                                // to the final save and redraw.
                                List<Type> toDelte = formHolesDelete.getHolesToDelete();
                                // After a deletion the pass skips the common save at the end,
                                // because Savecount has already run here.
                                if (toDelte.Count > 0)
                                {
                                    mac.FillItems();
                                    mac.HolesDelete(toDelte);
                                    // Redraw returns a macro, and that result replaces mac, so
                                    // later passes work on it.
                                    mac = mac.Redraw(false);
                                    Megacad.Savecount();
                                    mac.FillItems();

                                    form.Settings.SaveDeleteCheckBoxes(formHolesDelete);

                                    // Skips the common end-of-pass work.
                                    continue;
                                }
                            }
                        }
                    }
                    else if (form.Action == HolesWizardActions.SelectMacro)
                    {
                        // A cancelled pick keeps the current macro.
                        MTproMacro selected = MTproMacro.ClickMacro();
                        if (selected != null)
                        {
                            mac = selected;
                            // The joint cache is cleared when the macro changes.
                            JointCache.Clear();
                            form.LabelSelMac.Text = mac.name;
                        }
                        continue;
                    }
                    else if (form.Type == DrillTypes.ShelveHoles)
                    {
                        // The manual modes follow; each is called with auto false, or without a
                        // mode flag.
                        HolesShelves(mac, form.Settings.ShelveHoles, false);
                    }
                    else if (form.Type == DrillTypes.Hinge)
                    {
                        HolesHinges(mac, form.Settings.Hinge, false);
                    }
                    else if (form.Type == DrillTypes.Handle)
                    {
                        HolesHandles(mac, form, false);
                    }
                    else if (form.Type == DrillTypes.Silencer)
                    {
                        HolesSilencer(mac, form, false);
                    }
                    else if (form.Type == DrillTypes.Leg)
                    {
                        HolesLegs(mac, form.Settings.Leg, false);
                    }
                    else if (form.Type == DrillTypes.InteriorHoles)
                    {
                        HolesInterior(mac, form.Settings.InteriorHoles);
                    }
                    else if (form.Type == DrillTypes.FreeHoles)
                    {
                        HolesFree(mac, form.Settings.FreeHoles);
                    }
                    else if (form.Type == DrillTypes.Connector)
                    {
                        HolesConnectors(mac, form.Settings.ConnConnector, false);
                    }
                    else if (form.Type == DrillTypes.Lift)
                    {
                        HolesLift(mac, form.Settings.Lift);
                    }
                    else if (form.Type == DrillTypes.Lock)
                    {
                        HolesLock(mac, form.Settings.Lock);
                    }
                    else if (form.Type == DrillTypes.SlidingDoor)
                    {
                        HolesSlide(mac, form.Settings.Sliding);
                    }

                    // Macro info is written for every macro of an apply-to-all run, or else for
                    // the current macro. The else belongs to the selMacs check.
                    if (selMacs != null)
                        foreach (MTproMacro zaObdelat in selMacs)
                        {
                            zaObdelat.SaveMinfoToMegacad();
                        }
                    else
                        mac.SaveMinfoToMegacad();

                    // Redraw and Savecount close every pass that did not continue earlier.
                    Megacad.Redraw();
                    Megacad.Savecount();
                }
            }
        }

        /// <summary>
        /// Runs the automatic routines chosen in formAuto on one macro in a fixed order: hinges,
        /// shelf holes, handles, silencers, connectors, legs. When insertHoles is true, entities
        /// with flag 1 or 3 are deleted and the holes are inserted again first. The LimHin and
        /// LimHS template values are set before the routines that clone those templates.
        /// </summary>
        private static void HolesWizardAuto(MTproMacro mac, FormHolesWizardAuto formAuto, FormHolesWizard form, bool insertHoles)
        {
            // insertHoles is true when the macro's DrawHoles was off before the wizard forced it
            // on.
            if (insertHoles)
            {
                // The list is copied before deleting so the deletions do not change the collection
                // being enumerated.
                var items = mac.Items.Where(e => e.appl.GetFlag() == 1u || e.appl.GetFlag() == 3u).ToList();
                items.ForEach(ent => ent.Delete());
                mac.InsertHoles();
            }

            // True only when shelf holes, hinges and the linking checkbox are all checked.
            bool hing = formAuto.cBoxShelveHoles.Checked && formAuto.cBoxHinges.Checked && formAuto.cBoxConnHinSh.Checked;
            // Both templates get -1 when linked; otherwise LimHin becomes 0 and LimHS -2. They are
            // set before HolesHinges and HolesShelves clone the templates.
            if (hing)
            {
                form.Settings.ShelveHoles.Parameters.Get<ParFloat>("LimHin").Value = -1;
                form.Settings.Hinge.Parameters.Get<ParFloat>("LimHS").Value = -1;
            }
            else
            {
                form.Settings.ShelveHoles.Parameters.Get<ParFloat>("LimHin").Value = 0;
                form.Settings.Hinge.Parameters.Get<ParFloat>("LimHS").Value = -2;
            }

            // Hinges run before shelf holes.
            if (formAuto.cBoxHinges.Checked)
            {
                HolesHinges(mac, form.Settings.Hinge, true);
            }

            if (formAuto.cBoxShelveHoles.Checked)
            {
                HolesShelves(mac, form.Settings.ShelveHoles, true);
            }

            // Handles and silencers open a dialog for each front that lacks one.
            if (formAuto.cBoxHandles.Checked)
            {
                HolesHandles(mac, form, true);
            }

            if (formAuto.cBoxSilencer.Checked)
            {
                HolesSilencer(mac, form, true);
            }

            // Connectors run after the fittings above, with JointCache restored inside
            // HolesConnectors.
            if (formAuto.cBoxConnectors.Checked)
            {
                HolesConnectors(mac, form.Settings.ConnConnector, true);
            }

            if (formAuto.cBoxLegs.Checked)
            {
                HolesLegs(mac, form.Settings.Leg, true);
            }
        }
    }
}
