/*
 * Repeatedly asks the user to pick two 3D solids and models each one as a 200 by 200 cuboid node
 * whose thickness is that solid's smallest dimension. It passes those nodes, together with the
 * solids' geometry, to JointLocator. Every joint it reports becomes a connector carrying one
 * material picked from a filtered lookup. The loop ends when a pick is cancelled or lands on
 * something that is not a 3D object.
 */
using AlsaZo;
using VelraLin.LanguageSupport;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using MelbeMex;
using System;
using ElvoRix.MTpro;

namespace ElvoRix.Locator
{
    public class MegaCadJoints
    {

        public static void Execute()
        {
            while (true)
            {
                MtEntity e1 = new MtEntity(MegaTypeFlags.All);
                if (!e1.Click()) return;
                if (!(e1.Ent is CMegaObj3D)) return;
                MtEntity e2 = new MtEntity(MegaTypeFlags.All);
                if (!e2.Click()) return;
                if (!(e2.Ent is CMegaObj3D)) return;
                CMegaObj3D obj1 = e1.Ent as CMegaObj3D;
                CMegaObj3D obj2 = e2.Ent as CMegaObj3D;

                List<CAdf> elems = new List<CAdf>();

                elems.Add(obj1.ToAdf());
                elems.Add(obj2.ToAdf());


                List<ElementNode> nodes = new List<ElementNode>();
                CuboidNode node = new CuboidNode();
                node.Name = "node1";
                node.L.Value = 200;
                node.W.Value = 200;
                node.T.Value = EvalThk(obj1);
                nodes.Add(node);

                // The second node is a clone, so it keeps the 200 x 200 size and only its name and
                // thickness change.
                node = node.Clone() as CuboidNode;
                node.Name = "node2";
                node.T.Value = EvalThk(obj2);
                nodes.Add(node);


                // Nodes and geometry are added in the same order, so node1 goes with the first
                // picked object.
                JointLocator locator = new JointLocator(nodes, elems);

                List<Joint> joints = locator.Joints;

                string matkey = "";
                CellValue2.Value2 = "";
                // The material is asked for only when joints exist; if the dialog is cancelled,
                // matkey stays empty and the connectors are still inserted with it.
                if (joints.Count > 0)
                {
                    using (FormLookup frm = new FormLookup(MelbeMex.LookupTypes.LookupMaterials))
                    {
                        frm.Filter = "MAT_DRILL=" + 2.ToString();
                        frm.Filter += " OR MAT_DRILL=" + 1.ToString();
                        frm.Filter += " OR MAT_W_UN=\'CON\'";

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            matkey = frm.KeyValue;
                        }
                    }
                }

                foreach (var joint in joints)
                {
                    MTconnConnector conn = new MTconnConnector();
                    conn.Mat.Value = matkey;
                    conn.Joint = joint;
                    conn.Insert(false, false, false, false, false);
                }
                Megacad.Redraw();
            }
        }

        /// <summary>
        /// The thickness of a board is taken as its smallest cuboid dimension, so a 600 x 400 x 18
        /// body yields 18.
        /// </summary>
        private static double EvalThk(CMegaObj3D obj)
        {
            double l, w, t;
            obj.GetCuboidDimensions(out l, out w, out t);

            return Math.Min(l, Math.Min(w, t));
        }
    }
}
