/*
 * Runs the interactive explode command. A dialog repeatedly asks for an action and a distance, and
 * each confirmed action either moves picked bodies along one axis or starts the automatic explode
 * on picked macros. An axis move shifts a body's ecs directly and adds the same offset to the
 * EXPLODE term of its element's X, Y and Z formulas, so the stored offset follows the manual move.
 * Auto and Reset pass an ExplodeProperties to ExplodeAuto.Execute for each picked macro.
 * ExplodeProperties and ExplodeItem carry the settings and the per-element translations that
 * ExplodeAuto uses.
 */
using System;
using System.Collections.Generic;
using AlsaZo;
using ElvoRix.MTpro;

namespace MTpro
{
    public static class Explode
    {
        #region Execute
        public static void Execute()
        {
            using ( var frm = new FormExplode() )
            {
                // The dialog is shown again after each action until it returns anything other than
                // OK. The sign passed with Distance picks the direction: YM with Distance 50 calls
                // Move(0, -50, 0).
                while ( frm.ShowDialog() == System.Windows.Forms.DialogResult.OK )
                    switch ( frm.Action )
                    {
                        case FormExplode.ExplodeActions.XP:
                            Move(frm.Distance, 0, 0);
                            break;
                        case FormExplode.ExplodeActions.XM:
                            Move(-frm.Distance, 0, 0);
                            break;
                        case FormExplode.ExplodeActions.YP:
                            Move(0, frm.Distance, 0);
                            break;
                        case FormExplode.ExplodeActions.YM:
                            Move(0, -frm.Distance, 0);
                            break;
                        case FormExplode.ExplodeActions.ZP:
                            Move(0, 0, frm.Distance);
                            break;
                        case FormExplode.ExplodeActions.ZM:
                            Move(0, 0, -frm.Distance);
                            break;
                        case FormExplode.ExplodeActions.Auto:
                        // Reset shares the Auto path, and Auto reads the action again to set the
                        // Reset flag.
                        case FormExplode.ExplodeActions.Reset:
                            Auto(frm);
                            break;
                    }
            }
        }

        private static void Auto(FormExplode frm)
        {
            var props = new ExplodeProperties();
            props.Raster = frm.Distance;
            props.Reset = frm.Action == FormExplode.ExplodeActions.Reset;
            // Macros are picked one after another until ClickEntity returns null.
            for ( ; ; )
            {
                // select macro to process
                var mac = MTproMacro.ClickEntity();
                if ( mac == null )
                    break;

                ExplodeAuto.Execute(mac, props);
            }
        }
        #endregion

        #region Move
        private static void Move(double dx, double dy, double dz)
        {
            while ( true )
            {
                // select objects
                var mt = new ElvoRix.MtEntity(MegaTypeFlags.BODY);
                // Picking repeats until ClickLoopMac reports no selection, so several bodies can
                // be moved by the same offset in one action.
                if ( !mt.ClickLoopMac() )
                    break;

                // original object
                var obj = mt.Ent as CMegaObj3D;

                // generate current macro state
                var orig_mac = MTproMacro.Create(mt);

                // clone the ecs and translate
                var ecs = obj.ecs.Clone();

                // move object by the given amount
                ecs.Move(dx, dy, dz);

                // oplace existing object by new ecs matrix
                obj.ExChangeEntityReplaceEcs(ecs);

                // check for element
                var mac_elem = orig_mac.GetNode(obj) as ElementNode;
                // Only bodies whose node is an ElementNode get their formulas updated. For
                // example, an X formula 300+EXPLODE(20) with dx 10 becomes 300+EXPLODE(30).
                if ( mac_elem != null )
                {
                    ExplodeAuto.ExplodeUpdateInNode(mac_elem.X, dx);
                    ExplodeAuto.ExplodeUpdateInNode(mac_elem.Y, dy);
                    ExplodeAuto.ExplodeUpdateInNode(mac_elem.Z, dz);
                }
                
                // save embeded data
                orig_mac.SaveEmbededData();
                Megacad.Savecount();
            }
        }
        #endregion
    }

    public class ExplodeProperties
    {
        public double Raster { get; set; }
        public bool Reset { get; set; }
    }

    /// <summary>
    /// Per-element explode record. Node is null for objects that ComputeExplode stores as Extras.
    /// Extras are further objects with the same element node and only widen the item's box.
    /// Translation starts at zero and sums every Translate call.
    /// </summary>
    class ExplodeItem
    {
        public MTproMacro Mac;
        public ElementNode Node;
        public CMegaObj3D Obj { get; set; }
        public CVector3D Translation { get; set; }
        public List<ExplodeItem> Extras { get; set; }
        public ExplodeItem(MTproMacro mac, ElementNode node, CMegaObj3D obj)
        {
            Mac = mac;
            Node = node;
            Obj = obj;
            Translation = new CVector3D();
            Extras = new List<ExplodeItem>();
        }
        internal void Translate(CVector3D t)
        {
            this.Translation += t;
        }
    }
}
