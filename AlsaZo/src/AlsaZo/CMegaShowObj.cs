/*
 * Display object entity that keeps a file name, a raw byte buffer, a transformation matrix and
 * internal type, flag and data words. The matrix is stored as a 4 by 3 array and exposed through
 * tMatForSerialize as a flat 12-element array. tmat itself is marked XmlIgnore, since
 * XmlSerializer cannot handle multidimensional arrays.
 */
using System.Xml.Serialization;

#pragma warning disable CS0419, CS1587, CS1573

namespace AlsaZo
{
    public class CMegaShowObj : CMegaEntity
    {
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedShowObj));
        }

        private string m_fname;

        // 3 x 4 transformation matrix
        private double[,] m_tmat;

        // sizes in bytes:
        // SO_FILE / SO_WI_METAFILE : [CGDSO_FILE_HEADER +] metafile size
        // SO_DIB : [CGDSO_DIB_BOUNDS +] sizeof(BITMAPINFOHEADER [+ color table]) + sizeof(bits)
        // SO_LIB_PICTURE, SO_EMF: not used
        private byte[] m_ptr;

        private ushort m_typ;
        private ushort m_flags;
        private uint[] m_data;

        public CMegaShowObj()
        {
            bool constructing = true;
            try
            {
                // Four rows by three columns, matching the index ranges 0..3 and 0..2 that
                // tMatForSerialize uses.
                tmat = new double[4, 3];
                data = new uint[40];

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public string fname
        {
            get => m_fname;
            set => m_fname = value;
        }

        [XmlIgnore]
        public double[,] tmat
        {
            get => m_tmat;
            set => m_tmat = value;
        }

        public byte[] ptr
        {
            get => m_ptr;
            set => m_ptr = value;
        }

        public double[] tMatForSerialize
        {
            get
            {
                // Flat index ii maps to row ii & 3 and column ii >> 2, so entries run down each
                // column first: ii 5 gives [1,1], ii 11 gives [3,2].
                double[] tmatOneDimensional = new double[12];
                for (int ii = 0; ii < 12; ++ii)
                {
                    tmatOneDimensional[ii] = tmat[ii & 0x3, ii >> 2];
                }
                return tmatOneDimensional;
            }
            set
            {
                for (int ii = 0; ii < 12; ++ii)
                {
                    // Writes into the existing tmat; value needs at least 12 elements, or an
                    // IndexOutOfRangeException is thrown.
                    tmat[ii & 0x3, ii >> 2] = value[ii];
                }
            }
        }

        internal ushort typ
        {
            get => m_typ;
            set => m_typ = value;
        }

        internal ushort flags
        {
            get => m_flags;
            set => m_flags = value;
        }

        internal uint[] data
        {
            get => m_data;
            set => m_data = value;
        }
    };
}
