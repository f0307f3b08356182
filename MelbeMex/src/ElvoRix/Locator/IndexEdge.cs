/*
 * Represents an undirected edge as two point indices kept in ascending order, so (5,2) and (2,5)
 * compare and hash alike. An Edge can be attached as well, and toEdge rebuilds the geometry from a
 * point list.
 */
using AlsaZo;
using System;
using System.Collections.Generic;

namespace ElvoRix.Locator {
    public class IndexEdge : IEquatable<IndexEdge> {
        public Edge Edge { get; set; }

        public int a { get; set; }
        public int b { get; set; }

        /// <summary>
        /// Leaves a and b at 0.
        /// </summary>
        public IndexEdge(Edge edge) {
            this.Edge = edge;
        }

        public IndexEdge(int a, int b) {
            set(a, b);
        }

        public IndexEdge(uint a, uint b) {
            set((int)a, (int)b);
        }

        public IndexEdge(int a, int b, Edge edge)
            : this(edge) {
            set(a, b);
        }

        public override string ToString() {
            return $"[{a}, {b}]";
        }

        /// <summary>
        /// Stores the smaller index in a, and Equals, hash and common rely on that order.
        /// </summary>
        public void set(int a, int b) {
            this.a = Math.Min(a, b);
            this.b = Math.Max(a, b);
        }

        /// <summary>
        /// Packs a into the high 32 bits and b into the low 32 bits, and decode reverses this; for
        /// example, (1,2) gives 4294967298.
        /// </summary>
        public long hash { get => ((long)a << 32) | (b & 0xffffffffL); }

        public static IndexEdge decode(long c) {
            return new IndexEdge((int)(c >> 32), (int)c);
        }

        public bool contains(int i) {
            return a == i || b == i;
        }

        /// <summary>
        /// Returns a for any i that is not a, even an i that is not on the edge.
        /// </summary>
        public int other(int i) {
            return a == i ? b : a;
        }

        public int common(IndexEdge ie) {
            if(a == ie.a || a == ie.b)
                return a;
            if(b == ie.a || b == ie.b)
                return b;
            return -1;
        }

        public override bool Equals(object obj) {
            if(obj == null || !(obj is IndexEdge))
                return false;
            var o = obj as IndexEdge;
            return a == o.a && b == o.b;
        }

        public bool Equals(IndexEdge other) {
            if(other == null)
                return false;
            return a == other.a && b == other.b;
        }

        /// <summary>
        /// The product is symmetric, and equal edges always have the same ordered a and b.
        /// </summary>
        public override int GetHashCode() {
            return a.GetHashCode() * b.GetHashCode();
        }


        public Edge toEdge(List<CPoint3D> points) {
            return new Edge(points[a], points[b]);
        }


        public double length(List<CPoint3D> points) {
            return toEdge(points).length;
        }
    }
}
