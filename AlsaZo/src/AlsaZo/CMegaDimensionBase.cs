/*
 * Holds a dimension entity's data and turns its measured value into display text. GetDimVal
 * measures between the first two points, then calls PrintDimVal, which stores the lines built by
 * StaticPrintDimVal in the str array, so each measurement overwrites any earlier text. The
 * constructor creates the attribute set before any subclass constructor body runs. Each subclass
 * then calls Initialize with its own MegaType, and that type later decides how GetDimVal measures.
 * The remaining members are plain fields with pass-through properties carrying the entity's
 * geometry, pens, colors and flags.
 */
namespace AlsaZo
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;

    public partial class CMegaDimensionBase : CMegaEntity
    {
        /// <summary>
        /// Measures the dimension from its points (horizontal: dx, vertical: dy, others: the
        /// distance) and writes the value into its text; returns the value.
        /// </summary>
        public double GetDimVal(GetDimValFlags flags = GetDimValFlags.JustTextBox)
        {
            // Absolute differences make the result independent of point order: from (5,7) to
            // (2,3), dx is 3 and dy is 4.
            double dx = System.Math.Abs(this.m_x2 - this.m_x1), dy = System.Math.Abs(this.m_y2 - this.m_y1);
            // MT_H_DIM takes dx and MT_V_DIM takes dy; every other type takes the straight
            // distance, so the points (2,3) and (5,7) give 3, 4 or 5 respectively.
            double val = this.type == MegaType.MT_H_DIM ? dx : (this.type == MegaType.MT_V_DIM ? dy : System.Math.Sqrt(dx * dx + dy * dy));
            // Null tolerances leave a one-line text; the result is written to str only, and the
            // value field keeps whatever it held before.
            PrintDimVal(val, null, null);
            return val;
        }

        /// <summary>
        /// The dimension text: the value with up to five decimals, then the tolerances that are set.
        /// </summary>
        internal static string[] StaticPrintDimVal(double dValue, string tol1, string tol2)
        {
            // The list grows to one, two or three lines in a fixed order: value, then tol1, then
            // tol2.
            System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
            // Trailing zeros are trimmed first and then a bare point, so a string 12.50000 becomes
            // 12.5, and 0.00000 becomes 0. after the first trim and then 0.
            lines.Add(Module1.DoubleToString(dValue).TrimEnd('0').TrimEnd('.'));
            // Null or empty tolerances are skipped rather than kept as blank lines, so when only
            // tol2 is set it lands on the second line.
            if (!string.IsNullOrEmpty(tol1)) lines.Add(tol1);
            if (!string.IsNullOrEmpty(tol2)) lines.Add(tol2);
            return lines.ToArray();
        }

        /// <summary>
        /// Each subclass constructor calls this, and it relies on attr already existing, which
        /// holds because the base constructor body runs first.
        /// </summary>
        internal void Initialize(MegaType typ)
        {
            // As the texts do, a new dimension starts with an empty value text and font.
            m_val = new CTxtVal();
            m_fnt = new CTxtFnt();
            // The attributes get the defaults for the requested type; the type stored next is what
            // GetDimVal reads to pick its measure.
            base.attr.ReadDefaultAttributes(typ);
            base.type = typ;
        }

        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            // Passes the size of CUnmanagedDimension to the shared overload, so the block it
            // builds is sized for the dimension layout.
            return MakeMegaCadData(sizeof(CUnmanagedDimension));
        }

        /// <summary>
        /// Plain storage for the dimension's data; each field is exposed unchanged through the
        /// like-named property below, and none is checked or derived in this class apart from the
        /// four read by GetDimVal.
        /// </summary>
        private CTxtVal m_val;
        private CTxtFnt m_fnt;
        private double m_tx;
        private double m_ty;
        private double m_dx1;
        private double m_dy1;
        private double m_dx2;
        private double m_dy2;
        /// <summary>
        /// The first two points are the only ones GetDimVal measures between; the other coordinate
        /// pairs are stored and handed out only.
        /// </summary>
        private double m_x1;
        private double m_y1;
        private double m_x2;
        private double m_y2;
        private double m_x3;
        private double m_y3;
        private double m_x4;
        private double m_y4;
        private double m_aHig;
        private double m_aWid;
        private double m_aQud;
        private double m_aRad;
        private double m_aLen;
        private double m_value;
        private double m_len2;
        private double m_lenc;
        private Color m_hlrgb;
        private byte m_hlwid;
        private byte m_hlpen;
        private Color m_trgb;
        private byte m_twid;
        private byte m_tpen;
        private byte m_vpos;
        private byte m_hpos;
        private byte m_plft;
        private byte m_prgt;
        private byte m_xyon;
        private byte m_reli;
        private bool m_nins;
        private bool m_str2;
        private bool m_para;
        private bool m_edit;
        private bool m_insd;
        private bool m_mbox;
        private bool m_arch;
        private bool m_fill;
        private bool m_ncut;
        private byte m_comm;
        private byte m_flag;
        private byte m_radk;
        private byte m_brac;
        private byte m_fase2;
        private byte m_fase;
        private byte m_dm;
        private byte m_hlcut;
        private byte m_txcut;
        private byte m_pref;
        private byte m_post;
        /// <summary>
        /// Lines of the dimension text: null after construction until PrintDimVal or the str setter
        /// fills it; PrintDimVal gives one to three entries.
        /// </summary>
        private string[] m_str;

        /// <summary>
        /// Creates the attribute object that Initialize later fills; if that step throws, fRelease
        /// stays false and the finally block disposes the partly built entity before the exception
        /// propagates.
        /// </summary>
        public CMegaDimensionBase()
        {
            bool fRelease = false;
            try
            {
                base.attr = new CMegaAttributes();
                // Set only after the allocation succeeds, so the finally block can tell success
                // from an exception.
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

        /// <summary>
        /// Getter and setter pass the field through with no checks or side effects; the same holds
        /// for every property that follows.
        /// </summary>
        public CTxtVal val
        {
            get
            {
                return this.m_val;
            }
            set
            {
                this.m_val = value;
            }
        }

        public CTxtFnt fnt
        {
            get
            {
                return this.m_fnt;
            }
            set
            {
                this.m_fnt = value;
            }
        }

        public double tx
        {
            get
            {
                return this.m_tx;
            }
            set
            {
                this.m_tx = value;
            }
        }

        public double ty
        {
            get
            {
                return this.m_ty;
            }
            set
            {
                this.m_ty = value;
            }
        }

        public double dx1
        {
            get
            {
                return this.m_dx1;
            }
            set
            {
                this.m_dx1 = value;
            }
        }

        public double dy1
        {
            get
            {
                return this.m_dy1;
            }
            set
            {
                this.m_dy1 = value;
            }
        }

        public double dx2
        {
            get
            {
                return this.m_dx2;
            }
            set
            {
                this.m_dx2 = value;
            }
        }

        public double dy2
        {
            get
            {
                return this.m_dy2;
            }
            set
            {
                this.m_dy2 = value;
            }
        }

        public double x1
        {
            get
            {
                return this.m_x1;
            }
            set
            {
                this.m_x1 = value;
            }
        }

        public double y1
        {
            get
            {
                return this.m_y1;
            }
            set
            {
                this.m_y1 = value;
            }
        }

        public double x2
        {
            get
            {
                return this.m_x2;
            }
            set
            {
                this.m_x2 = value;
            }
        }

        public double y2
        {
            get
            {
                return this.m_y2;
            }
            set
            {
                this.m_y2 = value;
            }
        }

        public double x3
        {
            get
            {
                return this.m_x3;
            }
            set
            {
                this.m_x3 = value;
            }
        }

        public double y3
        {
            get
            {
                return this.m_y3;
            }
            set
            {
                this.m_y3 = value;
            }
        }

        public double x4
        {
            get
            {
                return this.m_x4;
            }
            set
            {
                this.m_x4 = value;
            }
        }

        public double y4
        {
            get
            {
                return this.m_y4;
            }
            set
            {
                this.m_y4 = value;
            }
        }

        public double a_hig
        {
            get
            {
                return this.m_aHig;
            }
            set
            {
                this.m_aHig = value;
            }
        }

        public double a_wid
        {
            get
            {
                return this.m_aWid;
            }
            set
            {
                this.m_aWid = value;
            }
        }

        public double a_qud
        {
            get
            {
                return this.m_aQud;
            }
            set
            {
                this.m_aQud = value;
            }
        }

        public double a_rad
        {
            get
            {
                return this.m_aRad;
            }
            set
            {
                this.m_aRad = value;
            }
        }

        public double a_len
        {
            get
            {
                return this.m_aLen;
            }
            set
            {
                this.m_aLen = value;
            }
        }

        public double value
        {
            get
            {
                return this.m_value;
            }
            set
            {
                this.m_value = value;
            }
        }

        public double len2
        {
            get
            {
                return this.m_len2;
            }
            set
            {
                this.m_len2 = value;
            }
        }

        public double lenc
        {
            get
            {
                return this.m_lenc;
            }
            set
            {
                this.m_lenc = value;
            }
        }

        public System.Drawing.Color hlrgb
        {
            get
            {
                return this.m_hlrgb;
            }
            set
            {
                this.m_hlrgb = value;
            }
        }

        public byte hlwid
        {
            get
            {
                return this.m_hlwid;
            }
            set
            {
                this.m_hlwid = value;
            }
        }

        public byte hlpen
        {
            get
            {
                return this.m_hlpen;
            }
            set
            {
                this.m_hlpen = value;
            }
        }

        public System.Drawing.Color trgb
        {
            get
            {
                return this.m_trgb;
            }
            set
            {
                this.m_trgb = value;
            }
        }

        public byte twid
        {
            get
            {
                return this.m_twid;
            }
            set
            {
                this.m_twid = value;
            }
        }

        public byte tpen
        {
            get
            {
                return this.m_tpen;
            }
            set
            {
                this.m_tpen = value;
            }
        }

        public byte vpos
        {
            get
            {
                return this.m_vpos;
            }
            set
            {
                this.m_vpos = value;
            }
        }

        public byte hpos
        {
            get
            {
                return this.m_hpos;
            }
            set
            {
                this.m_hpos = value;
            }
        }

        public byte plft
        {
            get
            {
                return this.m_plft;
            }
            set
            {
                this.m_plft = value;
            }
        }

        public byte prgt
        {
            get
            {
                return this.m_prgt;
            }
            set
            {
                this.m_prgt = value;
            }
        }

        public byte xyon
        {
            get
            {
                return this.m_xyon;
            }
            set
            {
                this.m_xyon = value;
            }
        }

        public byte reli
        {
            get
            {
                return this.m_reli;
            }
            set
            {
                this.m_reli = value;
            }
        }

        /// <summary>
        /// The U1 attributes marshal this bool, and each bool property below, as a single byte when
        /// the accessors are called across native interop.
        /// </summary>
        public bool nins
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_nins;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_nins = value;
            }
        }

        public bool str2
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_str2;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_str2 = value;
            }
        }

        public bool para
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_para;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_para = value;
            }
        }

        public bool edit
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_edit;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_edit = value;
            }
        }

        public bool insd
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_insd;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_insd = value;
            }
        }

        public bool mbox
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_mbox;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_mbox = value;
            }
        }

        public bool arch
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_arch;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_arch = value;
            }
        }

        public bool fill
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_fill;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_fill = value;
            }
        }

        public bool ncut
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_ncut;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_ncut = value;
            }
        }

        public byte comm
        {
            get
            {
                return this.m_comm;
            }
            set
            {
                this.m_comm = value;
            }
        }

        public byte flag
        {
            get
            {
                return this.m_flag;
            }
            set
            {
                this.m_flag = value;
            }
        }

        public byte radk
        {
            get
            {
                return this.m_radk;
            }
            set
            {
                this.m_radk = value;
            }
        }

        public byte brac
        {
            get
            {
                return this.m_brac;
            }
            set
            {
                this.m_brac = value;
            }
        }

        public byte fase2
        {
            get
            {
                return this.m_fase2;
            }
            set
            {
                this.m_fase2 = value;
            }
        }

        public byte fase
        {
            get
            {
                return this.m_fase;
            }
            set
            {
                this.m_fase = value;
            }
        }

        public byte dm
        {
            get
            {
                return this.m_dm;
            }
            set
            {
                this.m_dm = value;
            }
        }

        public byte hlcut
        {
            get
            {
                return this.m_hlcut;
            }
            set
            {
                this.m_hlcut = value;
            }
        }

        public byte txcut
        {
            get
            {
                return this.m_txcut;
            }
            set
            {
                this.m_txcut = value;
            }
        }

        public byte pref
        {
            get
            {
                return this.m_pref;
            }
            set
            {
                this.m_pref = value;
            }
        }

        public byte post
        {
            get
            {
                return this.m_post;
            }
            set
            {
                this.m_post = value;
            }
        }

        /// <summary>
        /// The getter returns the array itself, not a copy, so changing an element changes the
        /// stored text; PrintDimVal replaces the whole array.
        /// </summary>
        public string[] str
        {
            get
            {
                return this.m_str;
            }
            set
            {
                this.m_str = value;
            }
        }

        public void PrintDimVal(double dValue, string tol1, string tol2)
        {
            // The previous lines are dropped, not merged: (2.5, "+0.1", "-0.1") gives three lines,
            // and a later call with no tolerances leaves one.
            this.m_str = StaticPrintDimVal(dValue, tol1, tol2);
        }

        /// <summary>
        /// The value alone, without tolerances.
        /// </summary>
        public void PrintDimVal(double dValue)
        {
            // Same as passing null for both tolerances, which StaticPrintDimVal skips, so str ends
            // up holding the value line alone.
            PrintDimVal(dValue, null, null);
        }
    }
}
