/*
 * Builds a ring of point indices one node at a time and rejects repeats except the head, so the
 * ring can be closed by appending the head again. A closed ring stores its first index again at
 * the end. Neighbour lookups skip that duplicate, and they wrap open rings as well. Joint turns
 * the indices into points, and clean removes collinear points from both the ring and the point
 * list it indexes.
 */
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoRix.Locator {
    public class LinearIndexRing {
        public List<int> nodes { get; set; }

        public LinearIndexRing() {
            nodes = new List<int>();
        }

        public override string ToString() {
            string sValue = "";
            foreach (int i in nodes) {
                if(sValue.Length > 0)
                    sValue += ", ";
                sValue += i;
            }
            return sValue;
        }

        /// <summary>
        /// Needs at least one node, because head reads nodes[0].
        /// </summary>
        public void close() {
            if(isClosed())
                return;
            expand(head);
        }


        public bool expand(int e) {
            // Keine doppelten Punkte anhängen
            int count = nodes.Where(_e => _e == e).Count();
            if(count > 0 && e != head) {
                return false;
            }
            nodes.Add(e);
            return true;
        }

        public int head { get => nodes[0]; }
        public int tail { get => nodes[nodes.Count - 1]; }
        public bool isClosed() { return nodes.Count >= 2 && head == tail; }

        public List<CPoint3D> getPoints(Joint joint) {
            return nodes.Select(n => joint.indexToPoint(n)).ToList();
        }

        /// <summary>
        /// Pairs the node at position p with its previous and next neighbours. For the closed ring
        /// [4,7,9,4] with p=0, the neighbours are 9 (at Count-2) and 7; the open ring [4,7,9] wraps
        /// the same way. phi falls back to 0 when the root has no MTproMac.
        /// </summary>
        public NodeEdges getEdgesForNode(int p, Joint joint, int ks) {
            int prevNodePos = p - 1;
            if (prevNodePos < 0)
                prevNodePos = nodes.Count - (isClosed() ? 2 : 1);
            int nextNodePos = p + 1;
            if (nextNodePos >= nodes.Count)
                nextNodePos = isClosed() ? 1 : 0;
            double phi = joint.SurfaceA.ElementNode.Root.MTproMac == null ? 0d : joint.SurfaceA.ElementNode.Root.MTproMac.Phi;

           return new NodeEdges(
                new Edge[]
                {
                    new Edge( joint.indexToPoint(nodes[p]), joint.indexToPoint(nodes[prevNodePos]) ),
                    new Edge( joint.indexToPoint(nodes[p]), joint.indexToPoint(nodes[nextNodePos]) )
                },
                ks,
                joint.SurfaceA.plane.n,
                phi);
        }


        public IndexEdge[] getIndexEdgesForNode(int p) {
            int prevNodePos = p - 1;
            if(prevNodePos < 0)
                prevNodePos = nodes.Count - (isClosed() ? 2 : 1);
            int nextNodePos = p + 1;
            if(nextNodePos >= nodes.Count)
                nextNodePos = isClosed() ? 1 : 0;

            return new IndexEdge[] {
                new IndexEdge(
                    nodes[p],
                    nodes[prevNodePos]
                ),
                new IndexEdge(
                    nodes[p],
                    nodes[nextNodePos]
                )
            };
        }

        /// <summary>
        /// Drops the closing duplicate, then tests every node as the middle of a wrapping triple.
        /// When both unit directions are equal under ==, the middle point is removed from P and
        /// from the ring, and every larger index drops by one so it stays valid for the shrunken P.
        /// k-- tests the same position again, and the ring is closed again at the end.
        /// </summary>
        internal void clean(List<CPoint3D> P) {
            bool closed = isClosed();

            if(closed) {
                nodes.RemoveAt(nodes.Count - 1);
            }
            for(int k = 1; k <= nodes.Count; k++) {
                CPoint3D p0 = P[nodes[k - 1]];
                CPoint3D p1 = P[nodes[k % nodes.Count]];
                CPoint3D p2 = P[nodes[(k + 1) % nodes.Count]];

                bool removeIt = (p1 - p0).CreateUnitVector() == (p2 - p1).CreateUnitVector();
                if(removeIt) {
                    var idx = nodes[k % nodes.Count];
                    P.RemoveAt(idx);
                    nodes.RemoveAt(k % nodes.Count);
                    for(int i = 0; i < nodes.Count; ++i)
                        if(nodes[i] > idx)
                            nodes[i]--;
                    k--;
                }
            }
            if(closed)
                close();
        }
    }
}
