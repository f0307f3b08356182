/*
 * Compares doubles with a tolerance: values closer than EPS (1E-4) count as equal, so one value is
 * only less or more than another when the gap is at least EPS. Changing EPS affects every method
 * except the overload that takes eps.
 */
using System;

namespace ElvoRix {
  public static class Compare {
    
    public static double EPS_SMALL = 1E-6;
    public static double EPS = 1E-4;

    public static bool IsZero(double x) {
      return Math.Abs(x) < EPS;
    }
    public static bool IsEqual(double x, double y) {
      return Math.Abs(x - y) < EPS;
    }
    public static bool IsEqual(double x, double y, double eps) {
      return Math.Abs(x - y) < eps;
    }
    public static bool IsLess(double x, double y) {
      // For example, IsLess(1.0, 1.00005) is false because the two values are equal within EPS.
      return (x < y + EPS) && !IsEqual(x, y);
    }
    public static bool IsMore(double x, double y) {
      return IsLess(y, x);
    }
    public static bool IsLessEqual(double x, double y) {
      return IsLess(x, y) || IsEqual(x, y);
    }
    public static bool IsMoreEqual(double x, double y) {
      return IsLessEqual(y, x);
    }

  }
}
