/*
 * Checks Box3, the axis-aligned box built from points, other boxes or a body, and the lookup of
 * drive data by its backslash path. Each Box3 step is traced with small numbers, so a change to
 * how corners grow, intersect or take a body's ecs shows up here directly.
 */
using System.Collections.Generic;
using AlsaZo;
using ElvoRix.Locator;
using ElvoRix.MTpro;
using Xunit;

namespace ElvoRix.Tests
{
    /// <summary>
    /// Bounding boxes used by explode, joints and the scene export, and the drives catalogue.
    /// </summary>
    public class GeometryAndDrivesTests
    {
        [Fact]
        public void BoxGrowsWithPointsAndBoxes()
        {
            // The two points give x from −1 to 1, y from 2 to 5 and z from 0 to 3. That makes w 2,
            // h 3, d 3 and centre y 3.5.
            Box3 box = new Box3();
            Assert.True(box.empty);
            box.update(new CPoint3D(1, 2, 3));
            box.update(new CPoint3D(-1, 5, 0));
            Assert.Equal(2, box.w);
            Assert.Equal(3, box.h);
            Assert.Equal(3, box.d);
            Assert.Equal(3.5, box.center.y);

            // This box spans x 0..3, y 4..9 and z 1..2, which overlaps the first box on every
            // axis. An empty box intersects nothing, not even this one.
            Box3 other = new Box3(new List<CPoint3D> { new CPoint3D(0, 4, 1), new CPoint3D(3, 9, 2) });
            Assert.True(box.intersects(other));
            Assert.False(other.intersects(new Box3()));
            // Merging a box takes its max corner, so y now reaches 9.
            box.update(other);
            Assert.Equal(9, box.Max.y);
        }

        [Fact]
        public void BoxOfBodyIsInWorldCoordinatesWhenAsked()
        {
            CAdf adf = new CAdf();
            adf.pnt_lst = new[] { new CPoint3D(0, 0, 0), new CPoint3D(1, 1, 1) };
            adf.ecs.Move(10, 0, 0);

            // With true, the ecs move of 10 along x is applied to the points; with false, the raw
            // point list gives 0.
            Assert.Equal(10, Box3.FromAfd(adf, true).Min.x);
            Assert.Equal(0, Box3.FromAfd(adf, false).Min.x);
        }

        [Fact]
        public void DriveDataIsFoundByMakerModelAndName()
        {
            DrivesList drives = new DrivesList();
            // The key is maker, model and name joined by backslashes. ToString returns the same
            // path, and an unknown name returns null.
            DriveData data = drives.GetData("Evvovo\\Antaro\\K_30kg");

            Assert.NotNull(data);
            Assert.Equal("Evvovo\\Antaro\\K_30kg", data.ToString());
            Assert.Null(drives.GetData("Evvovo\\Antaro\\None"));
        }
    }
}
