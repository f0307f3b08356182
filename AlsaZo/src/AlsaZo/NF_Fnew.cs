/*
 * A parameterless, void-returning handler signature that passes no data either way.
 */
namespace AlsaZo
{
    public delegate void NF_Fnew();
}
