namespace AlsaZo
{
    // CMegaSpline
    public class CMegaSpline : CMegaPolygon
    {
    };
}
