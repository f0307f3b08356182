/*
 * Ushort display modes numbered 1 to 9 with no zero member; TRANS_ON is an alias that shares
 * Material's value, 4.
 */
namespace AlsaZo
{
    public enum OpenGLdspMode : ushort
    {
        Textures_Edges = 1,
        Material_Edges = 2,
        Textures = 3,
        Material = 4,
        Color = 5,
        Edges = 6,
        HiddenLine = 7,
        WireModel = 8,
        Dotted_HiddenLines = 9,

        // Other names the callers use
        TRANS_ON = Material,
    }   
}
