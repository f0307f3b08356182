/*
 * Small data types for triangle meshes: a string dictionary with a copy constructor, a triangle
 * list, and a triangle holding three vertex indices, a normal and three texture coordinates. The
 * triangle can compute those coordinates by planar projection.
 */
using System.Collections.Generic;
using System;

namespace MTpro.PovRay
{
    internal class Values : Dictionary<string, string>
    {
        public Values()
        {
        }

        public Values(Values src) : base(src)
        {
        }
    }

    class TriangleList : List<Triangle>
    {
        public TriangleList()
        {
        }
    }

    class Triangle
    {
        /// <summary>
        /// Indices into the vertex list that calculateTextureCoordinates is given.
        /// </summary>
        public int a, b, c;
        public AlsaZo.CVector3D n;
        public AlsaZo.CVector2D ta, tb, tc;

        public Triangle()
        {
        }

        public Triangle(int a, int b, int c, AlsaZo.CVector3D n)
        {
            this.a = a;
            this.b = b;
            this.c = c;
            this.n = n;
        }

        public Triangle(int a, int b, int c, AlsaZo.CVector2D ta, AlsaZo.CVector2D tb, AlsaZo.CVector2D tc, AlsaZo.CVector3D n)
        {
            this.a = a;
            this.b = b;
            this.c = c;

            this.ta = ta;
            this.tb = tb;
            this.tc = tc;

            this.n = n;
        }

        /// <summary>
        /// Projects each corner onto the plane that drops axis exclude and scales it into the
        /// bounds. Example: with bounds starting at (0,0), w 200 and h 100, a projected point
        /// (100,50) maps to (0.5,0.25), since both axes divide by the larger side, 200.
        /// </summary>
        public void calculateTextureCoordinates(ElvoRix.Locator.Box2 planarMeshBounds, List<AlsaZo.CVector3D> vertices, int exclude)
        {
            ta = calculateTextureCoordinate(planarMeshBounds, vertices[a], exclude);
            tb = calculateTextureCoordinate(planarMeshBounds, vertices[b], exclude);
            tc = calculateTextureCoordinate(planarMeshBounds, vertices[c], exclude);
        }

        public List<int> getIndices()
        {
            return new List<int>() { a, b, c };
        }

        private AlsaZo.CVector2D calculateTextureCoordinate(ElvoRix.Locator.Box2 planarMeshBounds, AlsaZo.CVector3D vertex, int exclude)
        {
            // Dividing both axes by the same scale keeps the aspect ratio; zero-size bounds give
            // infinite or NaN coordinates rather than an exception.
            var scale = Math.Max(planarMeshBounds.w, planarMeshBounds.h);
            var c = down(vertex, exclude);

            return new AlsaZo.CVector2D((c.x - planarMeshBounds.Min.x) / scale, (c.y - planarMeshBounds.Min.y) / scale);
        }

        private AlsaZo.CVector2D down(AlsaZo.CVector3D v, int exclude)
        {
            // exclude 0 drops x, 1 drops y and every other value drops z, unlike Utils.toVector2D,
            // which returns null outside 0 to 2.
            if (exclude == 0)
            {
                return new AlsaZo.CVector2D(v.y, v.z);
            }
            else if (exclude == 1)
            {
                return new AlsaZo.CVector2D(v.x, v.z);
            }
            else
            {
                return new AlsaZo.CVector2D(v.x, v.y);
            }
        }
    }
}
