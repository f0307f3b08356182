using System.Runtime.CompilerServices;
using AlsaZo;

namespace AlsaZo
{
    // Baseclass for single-line text (CMegaTextLine) and block text (CMegaTextBlock)
    public class CMegaTextBase : CMegaEntity
    {
        /// <summary>
        /// Default attributes and type of the text kind; the text itself is set by the caller.
        /// </summary>
        internal unsafe void Initialize(MegaType typ, char* pText, int n)
        {
            attr.ReadDefaultAttributes(typ);
            type = typ;
        }

        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedTextBlock));
        }

        /// <summary>
        /// Holds the text value or a formula that yields it; always set in the constructor.
        /// </summary>
        private CTxtVal m_val;                                // value or formula
        private CTxtFnt m_fnt;                                // font specification
        private TextReferenceEnum m_fIns;            // insertion
        private TextReferenceEnum m_fDrg;            // dragging
        private TextAlignmentEnum m_fFmt;                  // format flags
        private TextParametricFlags m_fVar;                      // editable flags
        /// <summary>
        /// Filled by the calculation, not by the caller; derived constructors seed it with the
        /// requested insertion point.
        /// </summary>
        private CPoint2D m_pntStart;                      // insertion point after calculation
        /// <summary>
        /// dx1/dy1 are variations in X and Y, while dx2/dy2 are factors for width and height, so
        /// the two pairs are used differently.
        /// </summary>
        private double m_dx1;                                  // horizontal variation in X
        private double m_dy1;                                  // vertical variation in Y
        private double m_dx2;                                  // horizontal factor to adjust width
        private double m_dy2;                                  // vertical factor to adjust height

        // Pseudoconstructor
        internal CMegaTextBase()
        {
            // Each derived text constructor runs this first; the flag pattern disposes the partly
            // built base when an allocation throws.
            bool constructing = true;
            try
            {
                val = new CTxtVal();
                fnt = new CTxtFnt();
                // pntStart must exist here because derived classes write its coordinates directly
                // without allocating it.
                pntStart = new CPoint2D();

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        // value or formula
        public CTxtVal val
        {
            get => m_val;
            set => m_val = value;
        }

        // font specification
        public CTxtFnt fnt
        {
            get => m_fnt;
            set => m_fnt = value;
        }

        // insertion
        public TextReferenceEnum fIns
        {
            get => m_fIns;
            set => m_fIns = value;
        }

        // dragging
        public TextReferenceEnum fDrg
        {
            get => m_fDrg;
            set => m_fDrg = value;
        }

        // format flags
        public TextAlignmentEnum fFmt
        {
            get => m_fFmt;
            set => m_fFmt = value;
        }

        // editable flags
        public TextParametricFlags fVar
        {
            get => m_fVar;
            set => m_fVar = value;
        }

        // insertion point after calculation
        public CPoint2D pntStart
        {
            get => m_pntStart;
            set => m_pntStart = value;
        }

        // horizontal variation in X
        public double dx1
        {
            get => m_dx1;
            set => m_dx1 = value;
        }

        // vertical variation in Y
        public double dy1
        {
            get => m_dy1;
            set => m_dy1 = value;
        }

        // horizontal factor to adjust width
        public double dx2
        {
            get => m_dx2;
            set => m_dx2 = value;
        }

        // vertical factor to adjust height
        public double dy2
        {
            get => m_dy2;
            set => m_dy2 = value;
        }
    };
}
