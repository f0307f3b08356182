namespace AlsaZo
{
  /// <summary>
  /// One grid of a grid set: the distances in x and y and the rotation.
  /// </summary>
  public class CMegaGrid
  {
    public double dx;
    public double dy;
    public double phi;
  }
}
