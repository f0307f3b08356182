using AlsaZo;
using System;

namespace ElvoRix.Locator {
    /// <summary>
    /// Axis-aligned 2D box. It starts empty and grows with each point passed to update.
    /// </summary>
    public class Box2 {
        public CPoint2D Min { get; private set; }
        public CPoint2D Max { get; private set; }

        public Box2() {
            reset();
        }

        public double w { get => Max.x - Min.x; }
        public double h { get => Max.y - Min.y; }

        public void reset() {
            Min = new CPoint2D(double.MaxValue, double.MaxValue);
            Max = new CPoint2D(double.MinValue, double.MinValue);
        }

        public void update(CVector2D p) {
            Min.x = Math.Min(Min.x, p.x); Min.y = Math.Min(Min.y, p.y);
            Max.x = Math.Max(Max.x, p.x); Max.y = Math.Max(Max.y, p.y);
        }
    }
}
