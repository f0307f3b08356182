/*
 * Builds an MT_H_DIM dimension, the one type whose GetDimVal result is the horizontal difference
 * dx; a failed Initialize disposes it.
 */
namespace AlsaZo
{
    public class CMegaDimension_H : CMegaDimensionBase
    {
        public CMegaDimension_H()
        {
            bool fRelease = false;
            try
            {
                base.Initialize(MegaType.MT_H_DIM);
                fRelease = true;
            }
            finally
            {
                if (!fRelease)
                {
                    base.Dispose(true);
                }
            }
        }
    }
}
