/*
 * Checks the geometry and colour helpers with small worked cases. These cover vector products, a
 * matrix that rotates and translates, matrix inversion, frames built from three points, contour
 * perimeter and area with a bulged edge and a second contour, point parsing and colour packing.
 * Each test builds its own inputs and shares no state, and test parallelization is turned off for
 * the whole assembly.
 */
using System;
using System.Drawing;
using AlsaZo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlsaZo.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void CrossAndDotProduct()
        {
            CVector3D x = new CVector3D(1, 0, 0), y = new CVector3D(0, 1, 0);
            // The * operator is expected to give the cross product and % the dot product, so 1·4 +
            // 2·5 + 3·6 = 32.
            Assert.Equal(new CVector3D(0, 0, 1), x * y);
            Assert.Equal(new CVector3D(0, 0, -1), CVector3D.CrossProduct(y, x));
            Assert.Equal(32.0, new CVector3D(1, 2, 3) % new CVector3D(4, 5, 6));
        }

        [Fact]
        public void MatrixMovesPointsButNotVectors()
        {
            CMat44 m = new CMat44();
            m.SetRotMatZ(Math.PI / 2);
            m.SetTranslation(10, 0, 0);
            // A quarter turn about Z sends (1,0,0) to (0,1,0); the point then gets the 10 in x,
            // while the vector ignores the translation.
            CPoint3D p = m * new CPoint3D(1, 0, 0);
            CVector3D v = m * new CVector3D(1, 0, 0);
            Assert.Equal(10.0, p.x, 9);
            Assert.Equal(1.0, p.y, 9);
            Assert.Equal(0.0, v.x, 9);
            Assert.Equal(1.0, v.y, 9);
        }

        [Fact]
        public void SolveInvertsAndSuperpositionChains()
        {
            CMat44 a = CMat44.FromPoints(new CPoint3D(1, 2, 3), new CPoint3D(2, 2, 3), new CPoint3D(1, 5, 3));
            a.RotateAxisX(0.3);
            // Solve with an identity right-hand side is expected to return the inverse, so
            // composing a with it must give the identity to nine decimals.
            CMat44 inv = CMat44.Solve(a, new CMat44());
            CMat44 id = CMat44.Superposition(a, inv);
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    Assert.Equal(r == c ? 1.0 : 0.0, id.mat[r, c], 9);
            // Zero scale and a zero X axis leave no inverse, so Solve is expected to return null.
            Assert.Null(CMat44.Solve(new CMat44 { Scale = 0, VectorX = new CVector3D() }, new CMat44()));
        }

        [Fact]
        public void FromPointsPutsXTowardsTheSecondPoint()
        {
            // X points from (1,1,0) towards (1,3,0), Y towards (0,1,0), and Z = X × Y = (0,0,1).
            CMat44 m = CMat44.FromPoints(new CPoint3D(1, 1, 0), new CPoint3D(1, 3, 0), new CPoint3D(0, 1, 0));
            Assert.Equal(new CVector3D(0, 1, 0), m.VectorX);
            Assert.Equal(new CVector3D(-1, 0, 0), m.VectorY);
            Assert.Equal(new CVector3D(0, 0, 1), m.VectorZ);
            Assert.True(m.Check());
            Assert.False(new CMat44 { VectorX = new CVector3D() }.Check());
        }

        [Fact]
        public void ContourPerimeterAndArea()
        {
            CMegaInterface iMega = new CMegaInterface(new CMegaEnvironment(1, 1));
            CPolyPt[] square = { new CPolyPt(0, 0, 0), new CPolyPt(0, 2, 0), new CPolyPt(0, 2, 2), new CPolyPt(0, 0, 2) };
            Assert.Equal(8.0, iMega.CalcPatternPerimeter(square), 9);
            Assert.Equal(4.0, iMega.CalcPatternArea(square), 9);
            Assert.Equal(-4.0, iMega.CalcPatternSArea(new[] { square[0], square[3], square[2], square[1] }), 9);

            // A half circle of radius 1 bulging out of the bottom edge, and a second contour.
            CPolyPt[] rounded = { new CPolyPt(0, 0, 0), new CPolyPt(-1, 2, 0), new CPolyPt(0, 2, 2), new CPolyPt(0, 0, 2),
                new CPolyPt(CPolyPt.Jump, 0, 0), new CPolyPt(0, 5, 5), new CPolyPt(0, 6, 5), new CPolyPt(0, 6, 6) };
            // Area is the square's 4 plus the half circle π/2 plus the triangle's 0.5; perimeter
            // is three sides of 2, the arc π and the triangle's 1 + 1 + √2.
            Assert.Equal(4.0 + Math.PI / 2 + 0.5, iMega.CalcPatternArea(rounded), 9);
            Assert.Equal(6.0 + Math.PI + 2 + Math.Sqrt(2), iMega.CalcPatternPerimeter(rounded), 9);
        }

        [Fact]
        public void PointParsing()
        {
            Assert.Equal(new CPoint3D(1.5, -2, 3), CPoint3D.TryParse("1.5; -2; 3"));
            Assert.Null(CPoint3D.TryParse("1, 2"));
            Assert.Null(CPoint3D.TryParse("1, x, 3"));
        }

        [Fact]
        public void ColourPacking()
        {
            // Red lands in the low byte, so 10, 20, 30 pack to 0x1E140A.
            Assert.Equal(0x001E140Au, Module1.ColorToRgb(Color.FromArgb(255, 10, 20, 30)));
            Assert.Equal(Color.FromArgb(10, 20, 30), Module1.RgbToColor(0x001E140A));
            Assert.Equal(0xF0000000u, Module1.ColorToRgb(Color.FromArgb(0, 0, 0, 0)));
            Assert.Equal(0, Module1.RgbToColor(0xF0000000).A);
        }
    }
}
