/*
 * Plain data for one edge; the constructor fills every public field from its arguments in order
 * and checks none of them.
 */
namespace ElvoRix {
  public class ElementEdge {
    public string MatKey;
    public double Thk, Rib, LengthP;
    public bool BeforeAfter;
    public string EdgeTech;

    public ElementEdge(string mat, double thk, double rib, double lenP, bool ba, string et) {
      MatKey = mat;
      Thk = thk;
      Rib = rib;
      LengthP = lenP;
      BeforeAfter = ba;
      EdgeTech = et;
    }
  }
}
