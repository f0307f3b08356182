/*
 * Defines parameter records for helices, ADF data and refinement settings. CHelixPar is filled
 * through a five-value constructor and can still be changed through its setters. CAdf creates its
 * matrix up front and leaves both lists null. CRefSets groups three CRefinement records that stay
 * null until they are assigned.
 */
using System.Windows.Forms;

namespace AlsaZo
{
    #region Classes CHelixPar
    /// <summary>
    /// Referenced class structure which defines the helix
    /// </summary>
    public unsafe class CHelixPar
    {
        private double _rad_1;
        private double _rad_2;
        private double _phi_0;
        private double _d_phi;
        private double _hhe;

        public double rad_1 { get { return (_rad_1); } set { _rad_1 = value; } }
        public double rad_2 { get { return (_rad_2); } set { _rad_2 = value; } }
        public double phi_0 { get { return (_phi_0); } set { _phi_0 = value; } }
        public double d_phi { get { return (_d_phi); } set { _d_phi = value; } }
        public double hhe { get { return (_hhe); } set { _hhe = value; } }

        /// <summary>
        /// Each argument maps one-to-one onto the field with the same name minus its p prefix.
        /// There is no other constructor, so callers must supply all five values.
        /// </summary>
        public CHelixPar(double prad_1, double prad_2, double pphi_0, double pd_phi, double phhe)
        {
            _rad_1 = prad_1;
            _rad_2 = prad_2;
            _phi_0 = pphi_0;
            _d_phi = pd_phi;
            _hhe = phhe;
        }
    }
    #endregion

    #region Classes CAdf
    /// <summary>
    /// ADF file
    /// </summary>
    public unsafe class CAdf
    {
        private int[] _pol_lst;
        private CPoint3D[] _pnt_lst;
        private CMat44 _ecs;

        public CAdf()
        {
            // Only ecs is created here, so pol_lst and pnt_lst are null until they are assigned,
            // and the two lists are not checked against each other.
            _ecs = new CMat44();
        }

        public int[] pol_lst { get { return (_pol_lst); } set { _pol_lst = value; } }
        public CPoint3D[] pnt_lst { get { return (_pnt_lst); } set { _pnt_lst = value; } }
        public CMat44 ecs { get { return (_ecs); } set { _ecs = value; } }
    }
    #endregion

    #region Classes CRefinement
    /// <summary>
    /// Refinement Parameter for surface and solid objects
    /// </summary>
    public class CRefinement
    {
        /// <summary>
        /// All four settings are single bytes, which limits each to the range 0 to 255.
        /// </summary>
        private byte _nsegmt;
        private byte _triang;
        private byte _shape;
        private byte _active;

        public byte nsegmt { get { return (_nsegmt); } set { _nsegmt = value; } }
        public byte triang { get { return (_triang); } set { _triang = value; } }
        public byte shape { get { return (_shape); } set { _shape = value; } }
        public byte active { get { return (_active); } set { _active = value; } }
    }
    #endregion

    #region Classes CRefSets

    /// <summary>
    /// Refinement Parameters
    /// </summary>
    public class CRefSets
    {
        /// <summary>
        /// Three separate CRefinement records; the class creates none of them, so reading
        /// reg.nsegmt before reg is assigned throws.
        /// </summary>
        private CRefinement _reg;
        private CRefinement _spl;
        private CRefinement _wire;

        public CRefinement reg { get { return (_reg); } set { _reg = value; } }
        public CRefinement spl { get { return (_spl); } set { _spl = value; } }
        public CRefinement wire { get { return (_wire); } set { _wire = value; } }
    }

    #endregion
}
