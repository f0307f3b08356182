/*
 * Groups surfaces whose planes overlap the first surface's plane within a tolerance, and tracks
 * the largest plane distance among them.
 */
namespace ElvoRix.Locator {

    using System.Collections.Generic;

    class OverlappingSurfaces {

        Plane plane;

        public List<Surface> Surfaces { get; set; }
        public double MaxDistance { get; set; }

        public OverlappingSurfaces(Surface s) {
            this.Surfaces = new List<Surface>();
            this.plane = s.plane;
            this.Surfaces.Add(s);

            MaxDistance = 0;
        }

        /// <summary>
        /// Candidates are always compared with the first surface's plane, not the latest added; a
        /// rejected surface leaves the group and MaxDistance unchanged.
        /// </summary>
        public bool add(Surface s, double eps) {
            if (this.plane.Overlaps(s.plane, eps)) {
                MaxDistance = System.Math.Max(MaxDistance, plane.getDistance(s.plane));
                this.Surfaces.Add(s);
                return true;
            } else {
                return false;
            }
        }
    }
} //end namespace
