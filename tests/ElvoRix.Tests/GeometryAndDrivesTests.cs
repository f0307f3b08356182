/*
 * Checks the bounding box Box3 as it grows with points and with other boxes, and its overlap test.
 * It also checks a body's box taken with or without the body's coordinate system. Further tests
 * split a body's polygon list into a face with a hole, and look up drive data by a path of names
 * joined with backslashes.
 */
using System.Collections.Generic;
using AlsaZo;
using ElvoRix.Locator;
using ElvoRix.MTpro;
using Xunit;

namespace ElvoRix.Tests
{
    /// <summary>
    /// Bounding boxes used by explode, joints and the scene export, a body's faces, and the drives catalogue.
    /// </summary>
    public class GeometryAndDrivesTests
    {
        [Fact]
        public void BoxGrowsWithPointsAndBoxes()
        {
            // A new box is empty. After (1,2,3) and (-1,5,0) it spans x -1..1, y 2..5 and z 0..3,
            // which gives width 2, height 3, depth 3 and a centre y of (2+5)/2 = 3.5.
            Box3 box = new Box3();
            Assert.True(box.empty);
            box.update(new CPoint3D(1, 2, 3));
            box.update(new CPoint3D(-1, 5, 0));
            Assert.Equal(2, box.w);
            Assert.Equal(3, box.h);
            Assert.Equal(3, box.d);
            Assert.Equal(3.5, box.center.y);

            // This box spans x 0..3, y 4..9 and z 1..2, and it overlaps the first box on every
            // axis. Testing it against an empty box gives false. After the merge, Max.y is 9.
            Box3 other = new Box3(new List<CPoint3D> { new CPoint3D(0, 4, 1), new CPoint3D(3, 9, 2) });
            Assert.True(box.intersects(other));
            Assert.False(other.intersects(new Box3()));
            box.update(other);
            Assert.Equal(9, box.Max.y);
        }

        [Fact]
        public void BoxOfBodyIsInWorldCoordinatesWhenAsked()
        {
            CAdf adf = new CAdf();
            adf.pnt_lst = new[] { new CPoint3D(0, 0, 0), new CPoint3D(1, 1, 1) };
            // Moving the coordinate system 10 along x shifts only the world box, which starts at x
            // 10. The box in the body's own coordinates still starts at 0.
            adf.ecs.Move(10, 0, 0);

            Assert.Equal(10, Box3.FromAfd(adf, true).Min.x);
            Assert.Equal(0, Box3.FromAfd(adf, false).Min.x);
        }

        [Fact]
        public void FaceWithAnInnerRingKeepsItsOutline()
        {
            // A 10 x 10 face with a 2 x 2 hole: the outline, a zero, the hole's ring, the end.
            CAdf adf = new CAdf();
            adf.pnt_lst = new[] { new CPoint3D(0, 0, 0), new CPoint3D(10, 0, 0), new CPoint3D(10, 10, 0), new CPoint3D(0, 10, 0),
                new CPoint3D(4, 4, 0), new CPoint3D(6, 4, 0), new CPoint3D(6, 6, 0), new CPoint3D(4, 6, 0) };
            // The indices are 1-based: 5 to 8 reach the hole's corners, which getHoles reports
            // 0-based as 4 to 7.
            adf.pol_lst = new[] { 1, 2, 3, 4, 0, 5, 6, 7, 8, -1 };

            // Both conversions must give one face whose area, within 6 digits, is the outline's
            // 100.
            foreach (SurfaceList surfaces in new[] { Utils.toSurfaces(adf), Utils.toSurfaces_(adf) })
            {
                Surface face = Assert.Single(surfaces);
                Assert.Equal(100, face.Area, 6);
                Assert.Equal(new[] { 4, 5, 6, 7 }, Assert.Single(face.getHoles()));
            }
        }

        [Fact]
        public void DriveDataIsFoundByMakerModelAndName()
        {
            DrivesList drives = new DrivesList();
            // The same backslash path comes back from ToString, and an unknown name gives null
            // rather than an exception.
            DriveData data = drives.GetData("Evvovo\\Antaro\\K_30kg");

            Assert.NotNull(data);
            Assert.Equal("Evvovo\\Antaro\\K_30kg", data.ToString());
            Assert.Null(drives.GetData("Evvovo\\Antaro\\None"));
        }
    }
}
