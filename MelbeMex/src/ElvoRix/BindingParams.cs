/*
 * Holds an int dec and an isUnsigned flag, both set together by its single constructor.
 */
namespace ElvoRix
{
    internal struct BindingParams
    {
        public int dec;
        public bool isUnsigned;

        public BindingParams(int dec, bool isUnsigned)
        {
            this.dec = dec;
            this.isUnsigned = isUnsigned;
        }
    }
}
