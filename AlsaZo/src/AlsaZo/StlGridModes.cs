/*
 * Byte codes 0 to 2 for no grid, interior only, or to the edges.
 */
namespace AlsaZo
{
    public enum StlGridModes : byte
    {
        StlGridNone = 0x0,
        StlGridInterior = 0x1,
        StlGridToEdges = 0x2,
    }

}
