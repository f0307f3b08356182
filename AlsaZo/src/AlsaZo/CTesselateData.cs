/*
 * Holds one step of tesselation output: the primitive kind, a primitive count, the current vertex
 * index, and parallel arrays of vertices, normals and texture coordinates. IsNewFaceMarker
 * recognises a new-face marker. That is a record whose index is zero and whose first three
 * vertices and normals equal the shared default instances.
 */
namespace AlsaZo
{
    // structure for a value returned from GetTesselation and GetNextTriangle within a foreach-loop
    public class CTesselateData
    {
        private TesselateBodyPrimitiveEnum m_iPrimitive;  // STL_PRIM_GRID, STL_PRIM_POLYGON, STL_PRIM_TRISTRP
        private uint m_nTriangles;            // primitive count = length of grid
        private int m_iTriangle;                  // 0,1,2 = triangle vertices,
        private CPoint3D[] m_pnts;        // vertex
        private CVector3D[] m_nvec;       // normal
        private CPoint2D[] m_texc;        // texture

        /// <summary>
        /// Shared reference values that IsNewFaceMarker compares against with the types' ==
        /// operator. A null array is skipped rather than treated as a mismatch.
        /// </summary>
        private static CPoint3D Pnt0 = new CPoint3D();
        private static CVector3D Vec0 = new CVector3D();

        public CTesselateData()
        {
            // iPrimitive and nTriangles are left at their zero defaults.
            iTriangle = 0;
            pnts = null;
            nvec = null;
            texc = null;
        }

        public TesselateBodyPrimitiveEnum iPrimitive
        {
            get => m_iPrimitive;
            set => m_iPrimitive = value;
        }

        // primitive count = length of grid
        public uint nTriangles
        {
            get => m_nTriangles;
            set => m_nTriangles = value;
        }

        // 0, 1, 2 = triangle vertices,
        public int iTriangle
        {
            get => m_iTriangle;
            set => m_iTriangle = value;
        }

        public CPoint3D[] pnts
        {
            get => m_pnts;
            set => m_pnts = value;
        }

        public CVector3D[] nvec
        {
            get => m_nvec;
            set => m_nvec = value;
        }

        public CPoint2D[] texc
        {
            get => m_texc;
            set => m_texc = value;
        }

        public bool IsNewFaceMarker()
        {
            // Example: iTriangle 1 returns false at once, while iTriangle 0 with both arrays null
            // returns true.
            if (iTriangle != 0)
            {
                return false;
            }

            // A non-null array must hold at least three entries, or indexing throws.
            if (null != pnts)
            {
                for (var ii = 0; ii < 3; ii++)
                {
                    if (!(pnts[ii] == Pnt0))
                    {
                        return false;
                    }
                }
            }

            if (null != nvec)
            {
                for (var ii = 0; ii < 3; ii++)
                {
                    if (!(nvec[ii] == Vec0))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    };
}
