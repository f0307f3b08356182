/*
 * Defines the data records and flag enums that the AlsaZo API passes around. Most classes are
 * plain properties over private fields, and several fields carry MarshalAs attributes that fix
 * their native size. A few classes add behaviour: CMegaRect derives its width, height and centre
 * from its two corners; CMegaRect, CApplicationData and CPlaceMac build copies; CPolyPt marks
 * jumps with NaN; CEntInfo reads and writes string lists through Module1. CLin3D turns itself into
 * a line entity. CTraverseObject is the shared base for the geometric records that CTrvObjSub
 * holds in its gdata field.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace AlsaZo
{
    #region Enums

    /// <summary>
    /// Flags for a standard application 
    /// </summary>
    [Flags]
    public enum AppDataFlags : byte
    {
        /// <summary>
        /// cursor keys for grid rotation and view point 
        /// </summary>
        PARA_CURSOR_KEYS = 0x1,
        /// <summary>
        /// NC definition with angle degree 
        /// </summary>
        PARA_NC_DEGREE = 0x2,
        /// <summary>
        /// NC definition with angle radiant 
        /// </summary>
        PARA_NC_RADIANT = 0x4,
        /// <summary>
        /// Each member is a single bit, so members combine with |; for example PARA_CURSOR_KEYS |
        /// PARA_HATCH_RED gives 0x9, and each bit can be tested on its own with a mask.
        /// </summary>
        PARA_HATCH_RED = 0x8
    }

    /// <summary>
    /// Unlike AppDataFlags, this enum keeps the default int base type; CAppData.flags is declared
    /// with it.
    /// </summary>
    [Flags]
    public enum AppDataOptions
    {
        /// <summary>
        /// A single bit, so further options can be added as higher powers of two without clashing
        /// with this one.
        /// </summary>
        APP_DATA_NO_FILE_SAVE = 0x1
    }

    #endregion

    #region Classes CDlgDta
    /// <summary>
    /// Each value field has its own storage. Setting one does not clear or convert the others, and
    /// none of the setters checks the value against type.
    /// </summary>
    public class CDlgDta
    {
        private string _text;
        private DlgDataType _type;
        private byte _slen;
        /// <summary>
        /// I1 makes this bool a single byte when marshaled, not the default four-byte form. Every
        /// bool field in this file that carries the same attribute is handled the same way.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        private bool _bVal;
        private Int16 _sVal;
        private Int32 _lVal;
        private double _dVal;
        private System.Drawing.Color _rgbVal;
        private string _strVal;

        /// <summary>
        /// Like every property in this file, these accessors read and write the backing field
        /// directly, with no validation or change notification.
        /// </summary>
        public string text { get { return (_text); } set { _text = value; } }
        public DlgDataType type { get { return (_type); } set { _type = value; } }
        public byte slen { get { return (_slen); } set { _slen = value; } }
        public bool bVal { get { return (_bVal); } set { _bVal = value; } }
        public Int16 sVal { get { return (_sVal); } set { _sVal = value; } }
        public Int32 lVal { get { return (_lVal); } set { _lVal = value; } }
        public double dVal { get { return (_dVal); } set { _dVal = value; } }
        public System.Drawing.Color rgbVal { get { return (_rgbVal); } set { _rgbVal = value; } }
        public string strVal { get { return (_strVal); } set { _strVal = value; } }
    }
    #endregion

    #region Classes CLayGrpDta
    /// <summary>
    /// This is a plain record of layer-group values; flags and pflags use two separate enum types
    /// and are stored independently.
    /// </summary>
    public class CLayGrpDta
    {
        private UInt16 _num;
        private LayerGroupFlags _flags;
        private byte _level;
        private LayerGroupPFlags _pflags;
        private string _txt;

        public UInt16 num { get { return (_num); } set { _num = value; } }
        public LayerGroupFlags flags { get { return (_flags); } set { _flags = value; } }
        public byte level { get { return (_level); } set { _level = value; } }
        public LayerGroupPFlags pflags { get { return (_pflags); } set { _pflags = value; } }
        public string txt { get { return (_txt); } set { _txt = value; } }
    }
    #endregion

    #region Classes CMegaName
    /// <summary>
    /// This is a plain record; exclusive is marshaled as one byte because of the I1 attribute.
    /// </summary>
    public unsafe class CMegaName
    {
        private uint _id;
        private MegaType _typ;
        [MarshalAs(UnmanagedType.I1)]
        private bool _exclusive;
        private string _name;

        public uint id { get { return (_id); } set { _id = value; } }
        public MegaType typ { get { return (_typ); } set { _typ = value; } }
        public bool exclusive { get { return (_exclusive); } set { _exclusive = value; } }
        public string name { get { return (_name); } set { _name = value; } }
    }
    #endregion

    #region Classes CMegaRect
    /// <summary>
    /// The rectangle is held as two corner points. Width, Height and CenterPoint are computed from
    /// them on every read, so they always follow the current corners.
    /// </summary>
    public unsafe class CMegaRect
    {
        private CPoint2D _pntLowerLeft;
        private CPoint2D _pntUpperRight;

        /// <summary>
        /// Builds new CPoint2D objects from other's corners rather than sharing the same
        /// references. A null other throws a NullReferenceException when its fields are read.
        /// </summary>
        public CMegaRect(CMegaRect other)
        {
            _pntLowerLeft = new CPoint2D(other._pntLowerLeft);
            _pntUpperRight = new CPoint2D(other._pntUpperRight);
        }
        public CMegaRect()
        {
            // Both corners start as default points, so a new rectangle is never left with null
            // corners.
            _pntLowerLeft = new CPoint2D();
            _pntUpperRight = new CPoint2D();
        }
        /// <summary>
        /// Goes through the copy constructor, so the clone gets its own corner objects.
        /// </summary>
        public CMegaRect Clone() { return (new CMegaRect(this)); }

        public CPoint2D pntLowerLeft { get { return (_pntLowerLeft); } set { _pntLowerLeft = value; } }
        public CPoint2D pntUpperRight { get { return (_pntUpperRight); } set { _pntUpperRight = value; } }
        /// <summary>
        /// This is a signed difference that assumes the lower-left corner really is lower and left.
        /// From (1,2) to (5,8) the width is 4, but with the corners swapped it comes out as -4.
        /// </summary>
        public double Width { get { return (_pntUpperRight.m_x - _pntLowerLeft.m_x); } }
        /// <summary>
        /// This is signed in the same way as Width; for corners (1,2) and (5,8) it gives 6.
        /// </summary>
        public double Height { get { return (_pntUpperRight.m_y - _pntLowerLeft.m_y); } }
        public CPoint2D CenterPoint
        {
            get
            {
                // Averages the two corners on each axis; for (1,2) and (5,8) it gives (3,5). Each
                // read returns a new point, so changing that point does not move the rectangle.
                return (new CPoint2D((_pntUpperRight.m_x + _pntLowerLeft.m_x) * 0.5, (_pntUpperRight.m_y + _pntLowerLeft.m_y) * 0.5));
            }
        }
    }
    #endregion

    #region Classes CPointSymbol
    public class CPointSymbol
    {
        private double _size;
        private PointSymbolType _pntType;
        private byte _perc;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fAbs;

        public double size { get { return (_size); } set { _size = value; } }
        public PointSymbolType pntType { get { return (_pntType); } set { _pntType = value; } }
        public byte perc { get { return (_perc); } set { _perc = value; } }
        public bool fAbs { get { return (_fAbs); } set { _fAbs = value; } }
    }
    #endregion

    #region Classes CPolyPt
    /// <summary>
    /// A polyline vertex made of an mpd value and a 2D point. Setting mpd to Jump turns the vertex
    /// into a jump marker.
    /// </summary>
    public class CPolyPt
    {
        /// <summary>
        /// The mpd value that marks a jump (see IsJump).
        /// </summary>
        public static readonly double Jump = double.NaN;

        /// <summary>
        /// This holds the number that IsJump tests; the default constructor sets it to 0.0, which
        /// is not a jump.
        /// </summary>
        private double _mpd;
        private CPoint2D _pnt;

        public CPolyPt(double mpd, double x, double y)
        {
            _mpd = mpd;
            // The coordinates go into a new CPoint2D, so this vertex owns its point.
            _pnt = new CPoint2D(x, y);
        }
        public CPolyPt(CPolyPt ppt)
        {
            _mpd = ppt._mpd;
            // The point is rebuilt from ppt's point instead of sharing the reference. A null ppt
            // throws when its fields are read.
            _pnt = new CPoint2D(ppt._pnt);
        }
        public CPolyPt(double mpd, CPoint2D pnt)
        {
            _mpd = mpd;
            // As in the copy constructor, a new CPoint2D is built from pnt rather than storing the
            // caller's reference.
            _pnt = new CPoint2D(pnt);
        }
        public CPolyPt()
        {
            _mpd = 0.0;
            _pnt = new CPoint2D();
        }
        public override string ToString()
        {
            // The mpd part is formatted through Module1.xt and the point through its own ToString,
            // joined by a comma and a space.
            return (Module1.xt(_mpd) + ", " + _pnt.ToString());
        }
        /// <summary>
        /// The test uses IsNaN because NaN never compares equal to itself, so writing mpd == Jump
        /// would be false even for a jump.
        /// </summary>
        public bool IsJump() { return (double.IsNaN(_mpd)); }

        public double mpd { get { return (_mpd); } set { _mpd = value; } }
        public CPoint2D pnt { get { return (_pnt); } set { _pnt = value; } }
    }
    #endregion

    #region Classes CApplicationData
    /// <summary>
    /// Application record whose four fields all hold value types, so AssignFrom gives an
    /// independent copy.
    /// </summary>
    public class CApplicationData
    {
        private UInt16 _id;
        private AppDataFlags _flags;
        private uint _L1;
        private uint _L2;

        public UInt16 id { get { return (_id); } set { _id = value; } }
        public AppDataFlags flags { get { return (_flags); } set { _flags = value; } }
        public uint L1 { get { return (_L1); } set { _L1 = value; } }
        public uint L2 { get { return (_L2); } set { _L2 = value; } }

        /// <summary>
        /// Overwrites all four fields with appl's values. A null appl throws a
        /// NullReferenceException.
        /// </summary>
        public void AssignFrom(CApplicationData appl)
        {
            _id = appl._id;
            _flags = appl._flags;
            _L1 = appl._L1;
            _L2 = appl._L2;
        }
        public CApplicationData Clone()
        {
            // Clone builds an empty instance first and then fills it through AssignFrom, so both
            // copy paths share one field list.
            CApplicationData rv = new CApplicationData();
            rv.AssignFrom(this);
            return (rv);
        }
    }
    #endregion

    #region Classes CEntInfo
    /// <summary>
    /// Pairs an id with a string array; the three methods move that array to and from the storage
    /// reached through Module1.
    /// </summary>
    public class CEntInfo
    {
        /// <summary>
        /// The information stored under iID; null when there is none.
        /// </summary>
        public static CEntInfo GetInfo(ushort iID)
        {
            string[] astr = Module1.GetInfo(iID);
            // A null from Module1.GetInfo becomes a null CEntInfo rather than an object with an
            // empty array.
            if (astr == null) return null;
            CEntInfo inf = new CEntInfo();
            inf.id = iID;
            inf.astr = astr;
            return inf;
        }

        /// <summary>
        /// Stores the strings as new information and returns its id (0 on failure).
        /// </summary>
        public ushort StoreInfo()
        {
            // Passing 0 as the id asks for new storage. The returned id overwrites this.id even
            // when it is 0, so after a failure the object no longer holds any earlier id.
            this.id = Module1.StoreInfo(0, this.astr);
            return this.id;
        }

        /// <summary>
        /// Replaces the information stored under id; returns id, or 0 when there is none.
        /// </summary>
        public ushort ExChangeInfo()
        {
            // Unlike StoreInfo, this leaves this.id unchanged whatever the call returns; the
            // caller has to check the result to see whether the replace worked.
            return Module1.StoreInfo(this.id, this.astr);
        }

        private UInt16 _id;
        private string[] _astr;

        public UInt16 id { get { return (_id); } set { _id = value; } }
        public string[] astr { get { return (_astr); } set { _astr = value; } }
    }
    #endregion

    #region Classes CSelectInfo
    /// <summary>
    /// This record is filled per selection. OptionSelected is marshaled as an unsigned 16-bit value
    /// because of the U2 attribute.
    /// </summary>
    public unsafe class CSelectInfo
    {
        private CMegaEntity _ent;
        private SelInfoActions _action;
        [MarshalAs(UnmanagedType.U2)]
        private char _OptionSelected;

        public CMegaEntity ent { get { return (_ent); } set { _ent = value; } }
        public SelInfoActions action { get { return (_action); } set { _action = value; } }
        public char OptionSelected { get { return (_OptionSelected); } set { _OptionSelected = value; } }
    }
    #endregion

    #region Classes CSelectInfoChk
    public unsafe class CSelectInfoChk
    {
        private CMegaEntity _ent;
        private SelInfoActions _action;
        private CPoint3D _pnt;
        [MarshalAs(UnmanagedType.U2)]
        private char _OptionSelected;

        public CSelectInfoChk()
        {
            // Only the point is created up front, so pnt is never null on a fresh object; ent
            // stays null until it is assigned.
            _pnt = new CPoint3D();
        }

        public CMegaEntity ent { get { return (_ent); } set { _ent = value; } }
        public SelInfoActions action { get { return (_action); } set { _action = value; } }
        public CPoint3D pnt { get { return (_pnt); } set { _pnt = value; } }
        public char OptionSelected { get { return (_OptionSelected); } set { _OptionSelected = value; } }
    }
    #endregion

    #region Classes CSelectInfoPt
    /// <summary>
    /// This adds a point to CSelectInfo. Unlike CSelectInfoChk, pnt is not created in a constructor
    /// and stays null until it is set.
    /// </summary>
    public unsafe class CSelectInfoPt : CSelectInfo
    {
        private CPoint3D _pnt;

        public CPoint3D pnt { get { return (_pnt); } set { _pnt = value; } }
    }
    #endregion

    #region Classes CExplEnt

    /// <summary>
    /// Holds a single entity reference, which is null until it is assigned.
    /// </summary>
    public class CExplEnt
    {
        private CMegaEntity _ent;
        /// <summary>
        /// The entity handle
        /// </summary>
        public CMegaEntity ent { get { return (_ent); } set { _ent = value; } }
    }

    #endregion

    #region Classes CHid2DSeg
    /// <summary>
    /// Pairs an entity with a 3D object and a visibility flag; both references stay null until they
    /// are assigned.
    /// </summary>
    public unsafe class CHid2DSeg
    {
        private CMegaEntity _ent;
        private CMegaObj3D _obj3D;
        [MarshalAs(UnmanagedType.I1)]
        private bool _vis;

        public CMegaEntity ent { get { return (_ent); } set { _ent = value; } }
        public CMegaObj3D obj3D { get { return (_obj3D); } set { _obj3D = value; } }
        public bool vis { get { return (_vis); } set { _vis = value; } }
    }
    #endregion

    #region Classes CLayoutDta

    /// <summary>
    /// Layout information data
    /// </summary>
    public class CLayoutDta
    {
        private string _name;
        private double _width;
        private double _height;
        private double _rLeft;
        private double _rTop;
        private double _rRight;
        private double _rBottom;
        /// <summary>
        /// sid is stored with the layout's size and margin values but is not used anywhere in this
        /// class.
        /// </summary>
        private uint _sid;

        public string name { get { return (_name); } set { _name = value; } }
        public double width { get { return (_width); } set { _width = value; } }
        public double height { get { return (_height); } set { _height = value; } }
        public double rLeft { get { return (_rLeft); } set { _rLeft = value; } }
        public double rTop { get { return (_rTop); } set { _rTop = value; } }
        public double rRight { get { return (_rRight); } set { _rRight = value; } }
        public double rBottom { get { return (_rBottom); } set { _rBottom = value; } }
        public uint sid { get { return (_sid); } set { _sid = value; } }
    }

    #endregion

    #region Classes CPlaceMac
    /// <summary>
    /// Information for placing a macro.
    /// </summary>
    public unsafe class CPlaceMac
    {
        private double _fac;
        private double _yfac;
        private double _zfac;
        private double _phi;
        private CPoint3D _dpt;
        private CMat44 _mcs;
        private CMat44 _dcs;
        private PlaceMacFlags _flags;

        public CPlaceMac(CPlaceMac other)
        {
            // AssignFrom also creates dpt and copies both matrices, so this constructor needs no
            // separate setup. A null other throws.
            AssignFrom(other);
        }
        /// <summary>
        /// Only dpt is created here, while mcs and dcs stay null until they are assigned.
        /// </summary>
        public CPlaceMac()
        {
            _dpt = new CPoint3D();
        }

        public double fac { get { return (_fac); } set { _fac = value; } }
        public double yfac { get { return (_yfac); } set { _yfac = value; } }
        public double zfac { get { return (_zfac); } set { _zfac = value; } }
        public double phi { get { return (_phi); } set { _phi = value; } }
        public CPoint3D dpt { get { return (_dpt); } set { _dpt = value; } }
        public CMat44 mcs { get { return (_mcs); } set { _mcs = value; } }
        public CMat44 dcs { get { return (_dcs); } set { _dcs = value; } }
        public PlaceMacFlags flags { get { return (_flags); } set { _flags = value; } }

        public CPlaceMac Clone()
        {
            // The point created by the default constructor is replaced right away inside
            // AssignFrom.
            CPlaceMac rv = new CPlaceMac();
            rv.AssignFrom(this);
            return (rv);
        }
        /// <summary>
        /// The point and both matrices are copied rather than shared, so the copy can be changed
        /// without touching other; a matrix that is not set stays null.
        /// </summary>
        public void AssignFrom(CPlaceMac other)
        {
            _fac = other._fac;
            _yfac = other._yfac;
            _zfac = other._zfac;
            _phi = other._phi;
            _dpt = new CPoint3D(other._dpt);
            // Both matrices go through CMat44.Clone rather than sharing the reference; the null
            // check keeps an unset matrix unset instead of throwing.
            _mcs = other._mcs == null ? null : other._mcs.Clone();
            _dcs = other._dcs == null ? null : other._dcs.Clone();
            _flags = other._flags;
        }
    }
    #endregion

    #region Classes CPolyPtRefEx

    /// <summary>
    /// Special definitions and selection of certain curve description. 
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class CPolyPtRefEx
    {
        /// <summary>
        /// With sequential layout the fields keep their declared order when marshaled, and each
        /// MarshalAs sets the native width: R8 for the double, U2 for the counts and I1 for the
        /// flags. Reordering or retyping a field changes the native layout.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.R8)]
        private double _intcurve_toleranz;
        [MarshalAsAttribute(UnmanagedType.U2)]
        private UInt16 _intcurve_nsegmt;
        [MarshalAsAttribute(UnmanagedType.I1)]
        private bool _intcurve_use_tol;
        [MarshalAsAttribute(UnmanagedType.I1)]
        private bool _intcurve_gen_arcs;
        [MarshalAsAttribute(UnmanagedType.U2)]
        private UInt16 _ellipse_nsegmt;
        [MarshalAsAttribute(UnmanagedType.I1)]
        private bool _ellipse_tan_arcs;
        [MarshalAsAttribute(UnmanagedType.I1)]
        private bool _spline_tan_arcs;

        public double intcurve_toleranz { get { return (_intcurve_toleranz); } set { _intcurve_toleranz = value; } }
        public UInt16 intcurve_nsegmt { get { return (_intcurve_nsegmt); } set { _intcurve_nsegmt = value; } }
        public bool intcurve_use_tol { get { return (_intcurve_use_tol); } set { _intcurve_use_tol = value; } }
        public bool intcurve_gen_arcs { get { return (_intcurve_gen_arcs); } set { _intcurve_gen_arcs = value; } }
        public UInt16 ellipse_nsegmt { get { return (_ellipse_nsegmt); } set { _ellipse_nsegmt = value; } }
        public bool ellipse_tan_arcs { get { return (_ellipse_tan_arcs); } set { _ellipse_tan_arcs = value; } }
        public bool spline_tan_arcs { get { return (_spline_tan_arcs); } set { _spline_tan_arcs = value; } }
    }

    #endregion

    #region Classes CAppStl
    /// <summary>
    /// Application information for STL export
    /// </summary>
    public class CAppStl
    {
        /// <summary>
        /// Every flag here is a one-byte bool when marshaled, and style is an unsigned byte.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        private bool _fFluent;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fSmart;
        [MarshalAs(UnmanagedType.U1)]
        private byte _style;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fRibHide;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fQatDown;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fDlg;

        public bool fFluent { get { return (_fFluent); } set { _fFluent = value; } }
        public bool fSmart { get { return (_fSmart); } set { _fSmart = value; } }
        public byte style { get { return (_style); } set { _style = value; } }
        public bool fRibHide { get { return (_fRibHide); } set { _fRibHide = value; } }
        public bool fQatDown { get { return (_fQatDown); } set { _fQatDown = value; } }
        public bool fDlg { get { return (_fDlg); } set { _fDlg = value; } }
    }
    #endregion

    #region Classes CAppData
    /// <summary>
    /// Application information
    /// </summary>
    public class CAppData
    {
        private UInt16 _applID;
        private AppDataOptions _flags;
        private uint _size;
        /// <summary>
        /// When marshaled, the array is treated as a fixed block of 512 bytes. size is kept in a
        /// separate field and is not checked against the array length here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.U1)]
        private byte[] _abData;

        public UInt16 applID { get { return (_applID); } set { _applID = value; } }
        public AppDataOptions flags { get { return (_flags); } set { _flags = value; } }
        public uint size { get { return (_size); } set { _size = value; } }
        public byte[] abData { get { return (_abData); } set { _abData = value; } }
    }
    #endregion

    #region Classes CBmpInfo
    /// <summary>
    /// Bitmap Information
    /// </summary>
    public class CBmpInfo
    {
        /// <summary>
        /// These are plain integers with no checks, so zero or negative sizes are accepted as
        /// given.
        /// </summary>
        private int _wid;
        private int _hgt;
        private int _xPPM;
        private int _yPPM;
        private int _bitcnt;

        public int wid { get { return (_wid); } set { _wid = value; } }
        public int hgt { get { return (_hgt); } set { _hgt = value; } }
        public int xPPM { get { return (_xPPM); } set { _xPPM = value; } }
        public int yPPM { get { return (_yPPM); } set { _yPPM = value; } }
        public int bitcnt { get { return (_bitcnt); } set { _bitcnt = value; } }
    }
    #endregion

    #region Classes COpenGLstl
    /// <summary>
    /// OpenGL application information with Shader
    /// </summary>
    public class COpenGLstl
    {
        /// <summary>
        /// This has the same first two fields as COpenGL but adds shiny and dspStl, and it keeps
        /// only fIgnElm of the boolean flags.
        /// </summary>
        private UInt16 _transparenz;
        private OpenGLdspMode _dspMode;
        private OpenGLShiny _shiny;
        private OpenGLdspStl _dspStl;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fIgnElm;

        public UInt16 transparenz { get { return (_transparenz); } set { _transparenz = value; } }
        public OpenGLdspMode dspMode { get { return (_dspMode); } set { _dspMode = value; } }
        public OpenGLShiny shiny { get { return (_shiny); } set { _shiny = value; } }
        public OpenGLdspStl dspStl { get { return (_dspStl); } set { _dspStl = value; } }
        public bool fIgnElm { get { return (_fIgnElm); } set { _fIgnElm = value; } }
    }
    #endregion

    #region Classes COpenGL
    /// <summary>
    /// OpenGL application information
    /// </summary>
    public class COpenGL
    {
        /// <summary>
        /// Three one-byte flags follow the transparency and display mode; none of these fields is
        /// validated.
        /// </summary>
        private UInt16 _transparenz;
        private OpenGLdspMode _dspMode;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fIgnElm;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fRayNew;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fDraw2D;

        public UInt16 transparenz { get { return (_transparenz); } set { _transparenz = value; } }
        public OpenGLdspMode dspMode { get { return (_dspMode); } set { _dspMode = value; } }
        public bool fIgnElm { get { return (_fIgnElm); } set { _fIgnElm = value; } }
        public bool fRayNew { get { return (_fRayNew); } set { _fRayNew = value; } }
        public bool fDraw2D { get { return (_fDraw2D); } set { _fDraw2D = value; } }
    }
    #endregion

    #region Classes CIdSet
    /// <summary>
    /// Refering to a set of id's
    /// </summary>
    public unsafe class CIdSet
    {
        /// <summary>
        /// exact definition yet unknown
        /// </summary>
        internal uint list_data;
    }
    #endregion

    #region Classes CProjPara
    /// <summary>
    /// Projection parameter for drawing 2/3d-drawing to screen
    /// </summary>
    public unsafe class CProjPara
    {
        /// <summary>
        /// Holds the axes, view direction, eye position, clip distances and flags used to project a
        /// drawing onto the screen. Each flag is one byte when marshaled.
        /// </summary>
        private CVector3D _Xvec;
        private CVector3D _Yvec;
        private CVector3D _dir;
        private CPoint3D _eyepos;
        private double _dist_front;
        private double _dist_behind;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fperspective;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fparallel;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fhid;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fclp_front;
        [MarshalAs(UnmanagedType.I1)]
        private bool _fclp_behind;

        /// <summary>
        /// Because the constructor is internal, only code in this assembly can create instances.
        /// The vectors and the eye point are created here, while the distances start at 0 and every
        /// flag starts false.
        /// </summary>
        internal CProjPara()
        {
            _Xvec = new CVector3D();
            _Yvec = new CVector3D();
            _dir = new CVector3D();
            _eyepos = new CPoint3D();
        }

        public CVector3D Xvec { get { return (_Xvec); } set { _Xvec = value; } }
        public CVector3D Yvec { get { return (_Yvec); } set { _Yvec = value; } }
        public CVector3D dir { get { return (_dir); } set { _dir = value; } }
        public CPoint3D eyepos { get { return (_eyepos); } set { _eyepos = value; } }
        public double dist_front { get { return (_dist_front); } set { _dist_front = value; } }
        public double dist_behind { get { return (_dist_behind); } set { _dist_behind = value; } }
        public bool fperspective { get { return (_fperspective); } set { _fperspective = value; } }
        public bool fparallel { get { return (_fparallel); } set { _fparallel = value; } }
        public bool fhid { get { return (_fhid); } set { _fhid = value; } }
        public bool fclp_front { get { return (_fclp_front); } set { _fclp_front = value; } }
        public bool fclp_behind { get { return (_fclp_behind); } set { _fclp_behind = value; } }
    }
    #endregion

    #region Classes TraversObjects for Test program MDH_TRV3.CPP

    /// <summary>
    /// This empty class is the shared base for the geometric records, so CTrvObjSub.gdata can hold
    /// any of them.
    /// </summary>
    public class CTraverseObject {
    }

    /// <summary>
    /// Referenced class structure for a 3D-Ellipse
    /// </summary>
    public class CElip : CTraverseObject
    {
        /// <summary>
        /// None of the fields is created here, so centre and both axes stay null until they are
        /// assigned.
        /// </summary>
        private CPoint3D _centre;
        private CVector3D _major_axis;
        private CVector3D _minor_axis;
        private double _major_radius;
        private double _minor_radius;
        private double _start_angle;
        private double _end_angle;

        public CPoint3D centre { get { return (_centre); } set { _centre = value; } }
        public CVector3D major_axis { get { return (_major_axis); } set { _major_axis = value; } }
        public CVector3D minor_axis { get { return (_minor_axis); } set { _minor_axis = value; } }
        public double major_radius { get { return (_major_radius); } set { _major_radius = value; } }
        public double minor_radius { get { return (_minor_radius); } set { _minor_radius = value; } }
        public double start_angle { get { return (_start_angle); } set { _start_angle = value; } }
        public double end_angle { get { return (_end_angle); } set { _end_angle = value; } }
    }

    /// <summary>
    /// Referenced class structure for a plane
    /// </summary>
    public class CPlane : CTraverseObject
    {
        private CVector3D _normal;
        private CPoint3D _bpt;

        public CVector3D normal { get { return (_normal); } set { _normal = value; } }
        public CPoint3D bpt { get { return (_bpt); } set { _bpt = value; } }
    }

    /// <summary>
    /// Referenced class structure for a conical object 
    /// </summary>
    public class CFcone : CTraverseObject
    {
        private CElip _base;
        /// <summary>
        /// The sine and cosine are stored independently, and setting one does not update the other.
        /// </summary>
        private double _sine_angle;
        private double _cosine_angle;

        /// <summary>
        /// The @ prefix is needed because base is a C# keyword.
        /// </summary>
        public CElip @base { get { return (_base); } set { _base = value; } }
        public double sine_angle { get { return (_sine_angle); } set { _sine_angle = value; } }
        public double cosine_angle { get { return (_cosine_angle); } set { _cosine_angle = value; } }
    }

    /// <summary>
    /// Referenced class structure for a sphere 
    /// </summary>
    public class CFsphere : CTraverseObject
    {
        /// <summary>
        /// As with the other traverse records, centre is null until it is assigned.
        /// </summary>
        private CPoint3D _centre;
        private double _radius;

        public CPoint3D centre { get { return (_centre); } set { _centre = value; } }
        public double radius { get { return (_radius); } set { _radius = value; } }
    }

    /// <summary>
    /// Referenced class structure for a torus 
    /// </summary>
    public class CFtorus : CTraverseObject
    {
        /// <summary>
        /// The torus is defined by a centre, a normal and two radii, and the class does not check
        /// those values against each other.
        /// </summary>
        private CPoint3D _centre;
        private CVector3D _normal;
        private double _major_radius;
        private double _minor_radius;

        public CPoint3D centre { get { return (_centre); } set { _centre = value; } }
        public CVector3D normal { get { return (_normal); } set { _normal = value; } }
        public double major_radius { get { return (_major_radius); } set { _major_radius = value; } }
        public double minor_radius { get { return (_minor_radius); } set { _minor_radius = value; } }
    }

    /// <summary>
    /// Referenced class structure for 3D-Lines
    /// </summary>
    public unsafe partial class CLin3D : CTraverseObject
    {
        /// <summary>
        /// The endpoints stay null until they are assigned. This is a partial class, and
        /// CreateLin3D is declared in another part.
        /// </summary>
        private CPoint3D _pntStart;
        private CPoint3D _pntEnd;

        public CPoint3D pntStart { get { return (_pntStart); } set { _pntStart = value; } }
        public CPoint3D pntEnd { get { return (_pntEnd); } set { _pntEnd = value; } }
        /// <summary>
        /// Create entity from the 3D-Line
        /// </summary>
        /// <returns></returns>
        public CMegaLine CreateAsEntity() { return (CreateAsEntity(null, null, 0)); }
        /// <summary>
        /// Create entity from the 3D-Line
        /// </summary>
        /// <param name="idPrev"></param>
        /// <returns></returns>
        public CMegaLine CreateAsEntity(uint idPrev) { return (CreateAsEntity(null, null, idPrev)); }
        /// <summary>
        /// Creates the line through CreateLin3D and fetches it as a CMegaLine. It returns null when
        /// the id is 0, and the overloads above pass null attributes, null application data and
        /// idPrev 0.
        /// </summary>
        public CMegaLine CreateAsEntity(CMegaAttributes attr, CApplicationData appl, uint idPrev) {
            uint id = CreateLin3D(attr, appl);
            if (id != 0) {
                // The cast assumes that the entity stored under id is a line; any other type would
                // throw an InvalidCastException.
                CMegaLine rv = (CMegaLine)CMegaEntity.GetEntity(id);
                if (idPrev != 0) {
                    // When idPrev is not 0, the entity just created is deleted and rv is created
                    // again with idPrev, so only that second creation remains.
                    global::Module1.DeleteEntity(id);
                    rv.CreateEntity(idPrev);
                }
                // GC.KeepAlive keeps this object from being collected before this point, so its
                // data stays reachable for the whole creation call. Both return paths call it.
                GC.KeepAlive(this);
                return (rv);
            }
            else {
                GC.KeepAlive(this);
                return (null);
            }
        }
    }

    /// <summary>
    /// Referenced class structure for a traverse object 
    /// </summary>
    public unsafe class CTrvObjSub
    {
        /// <summary>
        /// traverse object typ
        /// </summary>
        private TraverseTypes _type;
        // pointer for the type data 
        private CTraverseObject _gdata;
        /// <summary>
        /// position count of the sub entity
        /// </summary>
        private uint _cnt;
        /// <summary>
        /// base entity
        /// </summary>
        private CSubEnt _sub;

        public TraverseTypes type { get { return (_type); } set { _type = value; } }
        /// <summary>
        /// The base type lets gdata hold any traverse record, such as a CElip, CPlane or CLin3D.
        /// Nothing in this class checks that it matches type.
        /// </summary>
        public CTraverseObject gdata { get { return (_gdata); } set { _gdata = value; } }
        public uint cnt { get { return (_cnt); } set { _cnt = value; } }
        public CSubEnt sub { get { return (_sub); } set { _sub = value; } }
    }
    #endregion
}
