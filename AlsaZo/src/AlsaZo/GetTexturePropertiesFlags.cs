/*
 * An unsigned 32-bit option set; None, which is zero, is its only named value.
 */
namespace AlsaZo
{
    public enum GetTexturePropertiesFlags : uint
    {
        None = 0x0,
    }
}
