/*
 * Int codes 1 to 7 for view changes; zero names no mode.
 */
namespace AlsaZo
{
    public enum OGL_ChangeViewMode : int
    {
        Rotate = 1,
        Move = 2,
        Zoom = 3,
        Tilt = 4,
        Walk = 5,
        Pan = 6,
        Perspective = 7,
    }
}
