/*
 * Runs an interactive command that links an MTconnHinge with an MTShelveHoles, or unlinks them if
 * the picked one is already linked. The link lives in two parameters: the holes store the hinge
 * Eid in LimHin, and each linked hinge stores the holes Eid in LimHS; zero or below counts as
 * unlinked. After the first pick the command either asks for a counterpart of the other type and
 * writes both sides, or follows the stored Eid to the counterpart and clears both sides, then
 * redraws and calls Megacad.Savecount.
 */
using System.Collections.Generic;
using AlsaZo;

namespace ElvoRix.MTpro
{
    public static class MTconnHingeUtils
    {
        public static void ConnectOrDisconnectHingesShelvesHoles()
        {
            string m1 = global::VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.SelectHingeShHole", "Izberite kotno spono ali vrstne luknje");
            string m2 = global::VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.SelectHinge", "Izberite kotno spono");
            string m3 = global::VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.SelectShHole", "Izberite vrstne luknje");
            Megacad.Call.SetFuncText(m1);
            MTproMacro mtMacro = MTproMacro.ClickEntity();
            if (mtMacro == null)
            {
                return;
            }

            NodeObject first = MTproMacro.SelectedNode;
            if (first == null)
            {
                return;
            }

            bool unconnected = false;
            // Other picks show the prompt again and wait for another click; if ClickAny returns
            // null, first becomes null, nothing is changed and the command goes on to redraw.
            while (first != null)
            {
                if (first is MTShelveHoles)
                {
                    unconnected = first.Parameters["LimHin"].ValueInt <= 0;
                    break;
                }
                if (first is MTconnHinge)
                {
                    unconnected = first.Parameters["LimHS"].ValueInt <= 0;
                    break;
                }
                MelbeMex.MessageBoxes.ShowInfo(m1);
                first = mtMacro.ClickAny();
            }

            if (unconnected)
            {
                // The prompt asks for the type the first pick is not.
                Megacad.Call.SetFuncText((first is MTShelveHoles) ? m2 : m3);
                NodeObject second = mtMacro.ClickAny();
                if (second == null)
                {
                    MelbeMex.MessageBoxes.ShowInfo(m1);
                    return;
                }
                // first is never null here, so the loop ends only when second is of the other type
                // (break) or the pick is cancelled (return, without redraw).
                while (first != null)
                {
                    if (first is MTShelveHoles && second is MTShelveHoles)
                    {
                        MelbeMex.MessageBoxes.ShowInfo(m2);
                    }
                    else if (first is MTconnHinge && second is MTconnHinge)
                    {
                        MelbeMex.MessageBoxes.ShowInfo(m3);
                    }
                    else if (!(second is MTShelveHoles) && !(second is MTconnHinge))
                    {
                        MelbeMex.MessageBoxes.ShowInfo(m1);
                    }
                    else
                    {
                        break;
                    }

                    second = mtMacro.ClickAny();
                    if (second == null)
                    {
                        return;
                    }
                }

                var hinge = (first is MTconnHinge) ? (MTconnHinge)first : (MTconnHinge)second;
                var shelve = (first is MTShelveHoles) ? (MTShelveHoles)first : (MTShelveHoles)second;
                hinge.Poz = mtMacro;
                shelve.Poz = mtMacro;

                // Besides the picked hinge, every MTconnHinge in the tree that GetCompatibleHinges
                // accepts for the shelf gets LimHS set to this holes Eid.
                shelve.Parameters["LimHin"].Value = hinge.Eid;
                var allHinges = new List<MTconnHinge>();
                shelve.Root.Visit(delegate(NodeObject obj)
                {
                    if (obj is MTconnHinge)
                        allHinges.Add(obj as MTconnHinge);
                });
                var compatibleHinges = shelve.GetCompatibleHinges(allHinges, shelve.GetShelf());
                foreach (var cmpHinge in compatibleHinges)
                {
                    cmpHinge.Parameters["LimHS"].Value = shelve.Eid;
                }
            }
            else
            {
                MTconnHinge hinge = (first is MTconnHinge) ? (MTconnHinge)first : null;
                MTShelveHoles shelve = (first is MTShelveHoles) ? (MTShelveHoles)first : null;
                if (hinge != null)
                {
                    int eid = hinge.Parameters.Get<ParFloat>("LimHS").ValueInt;
                    // A stored Eid that no longer resolves to an entity ends the command without
                    // redraw.
                    CMegaEntity entity = mtMacro.GetMegacadObject((uint)eid, null);
                    if (entity == null)
                    {
                        return;
                    }
                    NodeObject node = mtMacro.GetNode(entity);
                    shelve = (mtMacro.GetNode(entity) as MTShelveHoles);
                }
                else if (shelve != null)
                {
                    int eid = shelve.Parameters.Get<ParFloat>("LimHin").ValueInt;
                    CMegaEntity entity = mtMacro.GetMegacadObject((uint)eid, null);
                    if (entity == null)
                    {
                        return;
                    }
                    NodeObject node = mtMacro.GetNode(entity);
                    hinge = (mtMacro.GetNode(entity) as MTconnHinge);
                }
                if (hinge != null && shelve != null)
                {
                    shelve.Parameters["LimHin"].Value = 0;
                    // Unlinking resets LimHin to 0 and marks every hinge in the tree whose LimHS
                    // equals this hinge's value with -2, which the check above treats as unlinked.
                    int r = hinge.Parameters["LimHS"].ValueInt;
                    hinge.Root.Visit(delegate(NodeObject obj)
                    {
                        if (obj is MTconnHinge)
                        {
                            MTconnHinge tmpHinge = obj as MTconnHinge;
                            if(tmpHinge.Parameters["LimHS"].ValueInt == r)
                                tmpHinge.Parameters["LimHS"].Value = -2;
                        }
                    });
                }
            }
            mtMacro.Redraw(false);
            Megacad.Savecount();
        }
    }
}
