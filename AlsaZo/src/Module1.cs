/*
 * Static helpers for a host application's unmanaged entry points that load and drive managed
 * extension DLLs. MegaMain splits a raw argument string into command, DLL path, namespace and
 * remaining text through GetDllNameAndNameSpace and SplitWhilePreservingQuotedValues, then hands
 * these to the shared CLoadedDllManager. MegaImpExp builds the import/export DLL set once and
 * routes each host request code to it. MakeManagedEntity turns unmanaged entity records into
 * managed wrapper objects by their type tag. The other helpers convert colours, strings and
 * angles, and give fixed byte sizes for the unmanaged record types.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;

using AlsaZo;

internal partial class Module1
{
    /// <summary>
    /// Win32 SetParent from user32, declared here for re-parenting window handles; nothing in this
    /// class calls it.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

    /// <summary>
    /// Callback used while enumerating login records. Every call overwrites the wrapper's login
    /// field, so the wrapper ends up holding the last record seen, and returning ContinueLoop lets
    /// the enumeration go on. objPara must be a CMyLoginInfoWrapper, or the cast throws.
    /// </summary>
    internal static CB_Return StoreLoginInfo(CLoginInfo info, object objPara)
    {
        ((CMyLoginInfoWrapper)objPara).login = info;
        return CB_Return.ContinueLoop;
    }

    /// <summary>
    /// Ignores pvPara and returns 0 on every call.
    /// </summary>
    internal unsafe static short ApplyPassword(void* pvPara)
    {
        return 0;
    }

    /// <summary>
    /// Returns null for a null string; otherwise Length + 1 chars are allocated so the copy can
    /// include a terminating char.
    /// </summary>
    internal unsafe static char* ToUnmanagedString(string strIn)
    {
        char* pReturn = null;

        if (strIn != null)
        {
            ulong lenToAlloc = (ulong)(strIn.Length + 1);
            ulong bytesToAlloc;

            // Turns the char count into a byte count, clamping to ulong.MaxValue instead of
            // letting the multiplication wrap.
            if (lenToAlloc <= (ulong.MaxValue / sizeof(char))) bytesToAlloc = lenToAlloc * sizeof(char);
            else bytesToAlloc = ulong.MaxValue;

            pReturn = (char*)AllocateUnmanaged(bytesToAlloc);
            CopyStringToBuffer(strIn, pReturn, strIn.Length + 1);
        }

        return pReturn;
    }

    /// <summary>
    /// Packs a Color into a uint laid out as (255 - A) &lt;&lt; 24 | B &lt;&lt; 16 | G &lt;&lt; 8 |
    /// R, so opacity becomes transparency in the top byte. For example, opaque red (A 255, R 255)
    /// gives 0x000000FF. Fully transparent black is mapped to the marker 0xf0000000 instead.
    /// </summary>
    internal unsafe static uint ColorToRgb(System.Drawing.Color rgb)
    {
        uint col = 0;
        System.Drawing.Color nocolor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
        if (rgb == nocolor)
        {
            return 0xf0000000;
        }

        // The inverted alpha is placed in bits 8..15 here and then moved up to bits 24..31 by the
        // shift of 16 on the next line, which also puts B in bits 16..23.
        col = (uint)(((byte)(0xFF - rgb.A)) << 8);
        col = (rgb.B | (col)) << 16;
        col = (uint)((rgb.G << 8) | col);
        col = rgb.R | col;

        return col;
    }

    /// <summary>
    /// Inverse of ColorToRgb for the RGB part. The top byte is checked only for the 0xf0 marker,
    /// and every other value yields an opaque colour.
    /// </summary>
    internal unsafe static System.Drawing.Color RgbToColor(uint rgb)
    {
        System.Drawing.Color col = new System.Drawing.Color();

        if (((byte)(rgb >> 24)) == 0xf0) 	//if no color
        {
            col = System.Drawing.Color.FromArgb(0, 0, 0, 0);
        }
        else
        {
            uint r, g, b;
            // The low byte held in b is passed as FromArgb's red argument and bits 16..23 as blue,
            // matching the R-low layout that ColorToRgb writes. For example, 0x000000FF decodes to
            // red.
            b = (uint)((ulong)rgb & 255);
            g = rgb >> 8 & 255;
            r = rgb >> 16 & 255;
            col = System.Drawing.Color.FromArgb((int)b, (int)g, (int)r);
        }

        return col;
    }
    
    /// <summary>
    /// Absolute tolerance of 1e-5, not relative, so 1.000001 and 1.0 count as equal while 1e6 and
    /// 1e6 + 0.1 do not. A NaN on either side compares unequal.
    /// </summary>
    internal static bool IsDoubleEqual(double x, double y)
    {
        int bDoubleIsEqual;

        if (System.Math.Abs(y - x) < 1e-5)
        {
            bDoubleIsEqual = 1;
        }
        else
        {
            bDoubleIsEqual = 0;
        }

        return (bDoubleIsEqual != 0);
    }

    internal static void SwapDoubles(ref double x, ref double y)
    {
        double tmp;

        tmp = x;
        x = y;
        y = tmp;
    }

    /// <summary>
    /// Uses the invariant culture so the decimal separator is always a dot. The format keeps at
    /// least one and at most five decimals: 2 gives "2.0", 3.14159265 gives "3.14159" and 1e-7
    /// gives "0.0".
    /// </summary>
    internal static string DoubleToString(double val)
    {
        double x;
        x = val;
        return x.ToString("0.0####", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Brings an angle in radians into the range -π to π by repeated whole turns of 2π, so the run
    /// time grows with the magnitude of the input. For example, 7.0 becomes 0.7168 and -4.0 becomes
    /// 2.2832. Exactly ±π is left unchanged, and NaN passes through because both comparisons are
    /// false.
    /// </summary>
    internal static double NormalizeAngle(double dPhi)
    {
        double dZweiPi;
        dZweiPi = 2 * System.Math.PI;

        if (dPhi > System.Math.PI)
        {
            do
            {
                dPhi -= dZweiPi;
            }
            while (dPhi > System.Math.PI);
        }
        if (dPhi < (-System.Math.PI))
        {
            do
            {
                dPhi += dZweiPi;
            }
            while (dPhi < (-System.Math.PI));
        }

        return dPhi;
    }

    /// <summary>
    /// Each GetDataSize overload returns a fixed byte count for its unmanaged record type. The
    /// pointer is never read, so only the static type picks the value, and a null pointer works
    /// just as well.
    /// </summary>
    internal unsafe static int GetDataSize(CUnmanagedBitmap* data)
    {
        return 562;
    }

    internal unsafe static int GetDataSize(CUnmanagedCircleArc* data)
    {
        return 40;
    }

    internal unsafe static int GetDataSize(CUnmanagedCrossHatch* data)
    {
        return 84;
    }

    internal unsafe static int GetDataSize(CUnmanagedDimension* data)
    {
        return 342;
    }

    internal unsafe static int GetDataSize(CUnmanagedDview* data)
    {
        return 140;
    }

    internal unsafe static int GetDataSize(CUnmanagedEllipse* data)
    {
        return 40;
    }

    internal unsafe static int GetDataSize(CUnmanagedEllipseArc* data)
    {
        return 56;
    }

    internal unsafe static int GetDataSize(CUnmanagedEmbeddedFile* data)
    {
        return 286;
    }

    /// <summary>
    /// An end-of-macro record has no payload: size 0 here and a null data pointer below.
    /// </summary>
    internal unsafe static int GetDataSize(CUnmanagedEndMac* data)
    {
        return 0;
    }

    internal unsafe static void* GetDataPointer(CUnmanagedEndMac* data)
    {
        return null;
    }

    internal unsafe static int GetDataSize(CUnmanagedCircle* data)
    {
        return 24;
    }

    /// <summary>
    /// Each regex match is a run made of quoted sections and characters other than the delimiter,
    /// so delimiters inside quotes do not split. Quotes are kept in the parts, runs of delimiters
    /// produce no empty parts, and a lone unmatched quote counts as an ordinary character. For
    /// example, splitting `Load "My Lib.dll" Ns x` on spaces gives Load, "My Lib.dll", Ns and x.
    /// </summary>
    internal static string[] SplitWhilePreservingQuotedValues(string value, char delimiter)
    {
        MatchCollection matches = new Regex(string.Format("(\"[^\"]*\"|[^{0}])+", delimiter)).Matches(value);
        string[] parts = new string[matches.Count];

        for (int i = 0; i < matches.Count; i++)
        {
            parts[i] = matches[i].Value;
        }
        return parts;
    }

    /// <summary>
    /// Parses "[Load|Call] dll namespace [rest]" and returns false when there are fewer than two
    /// tokens, or fewer than three once a keyword is present. The keyword is matched
    /// case-insensitively and stored as written. strCommand is left untouched when there is no
    /// keyword. For example, `Call "C:\a b.dll" My.Ns x  y` gives Call, C:\a b.dll, My.Ns and "x
    /// y".
    /// </summary>
    internal unsafe static bool GetDllNameAndNameSpace(char* pszArgs, ref string strCommand, ref string strDll, ref string strNameSpace, ref string strRest)
    {
        bool gotcha = false;
        string[] args = SplitWhilePreservingQuotedValues(new string(pszArgs), ' ');

        if (args.Length >= 2)
        {
            int first = 0;
            if (args[0].Equals("Load", StringComparison.InvariantCultureIgnoreCase))
            {
                strCommand = args[0];
                first = 1;
            }
            if (args[0].Equals("Call", StringComparison.InvariantCultureIgnoreCase))
            {
                strCommand = args[0];
                first = 1;
            }
            // The leading keyword shifts the required count, so `Load a.dll` is rejected because
            // the namespace is missing.
            if (args.Length < first + 2)
            {
                return false;
            }

            gotcha = true;
            strDll = args[first].Trim('"');
            strNameSpace = args[first + 1].Trim('"');
            strRest = "";
            // Trailing tokens are joined with single spaces, so runs of spaces in the original
            // text collapse and quotes inside the rest are kept.
            for (int i = first + 2; i < args.Length; i++)
            {
                strRest = strRest + args[i] + " ";
            }
            strRest = strRest.Trim();
        }
        return gotcha;
    }

    /// <summary>
    /// Tries the path as given, which resolves relative to the current directory. After any failure
    /// it retries beside the executing assembly, and an exception from that second attempt
    /// propagates to the caller.
    /// </summary>
    internal static Assembly LoadTheDll(string strDll)
    {
        Assembly assembly = null;

        try
        {
            assembly = Assembly.LoadFrom(strDll);
        }
        catch (Exception)
        {
            assembly = Assembly.LoadFrom(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + strDll);
        }
        return assembly;
    }

    /// <summary>
    /// pszName is not used. Every path returns 0, and failures are reported only through message
    /// boxes.
    /// </summary>
    internal unsafe static short MegaMain(char* pszName, char* pszArgs)
    {
        string strCommand = null;
        string strDll = null;
        string strNameSpace = null;
        string strRest = null;

        if (!GetDllNameAndNameSpace(pszArgs, ref strCommand, ref strDll, ref strNameSpace, ref strRest))
        {
            MessageBox.Show("Invalid parameters, DLL-Name and namespace required");
            return 0;
        }

        try
        {
            // Creates the shared manager lazily on first use, so later calls reuse the same set of
            // loaded DLLs.
            if (CLoadedDllManager.sm_DllManager == null)
            {
                CLoadedDllManager.sm_DllManager = new CLoadedDllManager();
            }
            WantInvisible(1);
            // AddIfNotThere may return null, in which case nothing is invoked. Any exception from
            // loading or from the DLL's own entry code is caught below and shown with the DLL
            // name.
            CLoadedDll loadedDll = CLoadedDllManager.sm_DllManager.AddIfNotThere(strDll, strNameSpace, strRest);
            if (loadedDll != null)
            {
                loadedDll.InvokeMegaMain();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(string.Format(".NET DLL <{0}> caused an exception: {1}", strDll, ex.Message));
        }
        return 0;
    }

    /// <summary>
    /// lParam and hParam carry different things depending on reason: a pointer to a string for
    /// export, import, insert and draw, an integer for the setup codes, and a buffer for the
    /// filter. An unknown reason returns 0.
    /// </summary>
    internal unsafe static short MegaImpExp(uint reason, ulong lParam, ulong hParam)
    {
        short retVal = 0;
        string dllDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        dllDirectory = Path.Combine(dllDirectory, "Convert\\AlsaZo");
        // The DLL set is built from the Convert\AlsaZo folder next to this assembly on the first
        // call only; later calls reuse it.
        CSetOfImportExportDLLs.BuildWhenCalledFirstTime(dllDirectory);

        switch (reason)
        {
            case (uint)ImpExpReason.IE_EXPORT:
                // For export, the low 16 bits of hParam are passed on as an unsigned short.
                retVal = (short)(CSetOfImportExportDLLs.FindAndExport(new string((char*)lParam), (ushort)hParam) ? 1 : 0);
                break;
            case (uint)ImpExpReason.IE_IMPORT:
                retVal = (short)(CSetOfImportExportDLLs.FindAndImportOrInsert(false, new string((char*)lParam), hParam != 0) ? 1 : 0);
                break;
            case (uint)ImpExpReason.IE_SETUP:
                // Setup and on-setup share one routine, with the boolean choosing the on-setup
                // path.
                retVal = (short)(CSetOfImportExportDLLs.FindAndCallOnSetupOrSetup(false, (int)lParam, (ImpExpOperationTypes)(ushort)hParam) ? 1 : 0);
                break;
            case (uint)ImpExpReason.IE_FILTER:
                {
                    // hParam packs two values: bits 16..19 select the operation type and the low
                    // 16 bits give the buffer length. For example, 0x00020104 means type 2 with a
                    // 260-char buffer. A null filter leaves the buffer untouched and returns 0.
                    string filter = CSetOfImportExportDLLs.CreateSingleFilterString((ImpExpOperationTypes)((ushort)(hParam >> 16) & 15));
                    if (filter != null)
                    {
                        CopyStringToFilterBuffer(lParam, (int)hParam & 0xFFFF, filter);
                        retVal = 1;
                    }
                    break;
                }
            case (uint)ImpExpReason.IE_ONSETUP:
                retVal = (short)(CSetOfImportExportDLLs.FindAndCallOnSetupOrSetup(true, (int)lParam, (ImpExpOperationTypes)(ushort)hParam) ? 1 : 0);
                break;
            case (uint)ImpExpReason.IE_INSERT:
                retVal = (short)(CSetOfImportExportDLLs.FindAndImportOrInsert(true, new string((char*)lParam), hParam != 0) ? 1 : 0);
                break;
            case (uint)ImpExpReason.IE_DRAW:
                {
                    // The device context is rebuilt from hParam at pointer width, so on a 32-bit
                    // process only the low 32 bits are used.
                    IntPtr hdc = (IntPtr.Size == 4) ? (IntPtr)(int)hParam : (IntPtr)(long)hParam;
                    retVal = (short)(CSetOfImportExportDLLs.FindAndDraw(new string((char*)lParam), hdc) ? 1 : 0);
                    break;
                }
        }
        return retVal;
    }

    internal unsafe static int GetDataSize(CUnmanagedDrawInvObj3D* data)
    {
        return 20;
    }

    /// <summary>
    /// Goes through ToInt64 so the conversion works for both 32- and 64-bit handles.
    /// </summary>
    internal unsafe static HWND__* ToHwnd(IntPtr handle)
    {
        return (HWND__*)handle.ToInt64();
    }

    /// <summary>
    /// The first ushort of the record is its type tag. Bit 0x8000 is masked off so flagged and
    /// unflagged records map to the same wrapper. Each wrapper is filled by ResetFromMegaCadData,
    /// and a tag matching no case returns null.
    /// </summary>
    internal unsafe static CMegaEntity MakeManagedEntity(_entity* entUnmanaged)
    {
        CMegaEntity retVal = null;
        switch (*(ushort*)entUnmanaged & ~0x8000)
        {
            case (int)MegaType.MT_TXTLIN:
                CMegaTextLine txtLine = new CMegaTextLine();
                txtLine.ResetFromMegaCadData(entUnmanaged);
                retVal = txtLine;
                break;
            case (int)MegaType.MT_POINT:
                {
                    CMegaPoint point = new CMegaPoint();
                    point.ResetFromMegaCadData(entUnmanaged);
                    retVal = point;
                    break;
                }
            case (int)MegaType.MT_LINE:
                {
                    CMegaLine line = new CMegaLine();
                    line.ResetFromMegaCadData(entUnmanaged);
                    retVal = line;
                    break;
                }
            case (int)MegaType.MT_CIRCLE:
                {
                    CMegaCircle circle = new CMegaCircle();
                    circle.ResetFromMegaCadData(entUnmanaged);
                    retVal = circle;
                    break;
                }
            case (int)MegaType.MT_C_ARC:
                {
                    CMegaCircleArc arc = new CMegaCircleArc();
                    arc.ResetFromMegaCadData(entUnmanaged);
                    retVal = arc;
                    break;
                }
            case (int)MegaType.MT_H_DIM:
                {
                    CMegaDimension_H dimH = new CMegaDimension_H();
                    dimH.ResetFromMegaCadData(entUnmanaged);
                    retVal = dimH;
                    break;
                }
            case (int)MegaType.MT_V_DIM:
                {
                    CMegaDimension_V dimV = new CMegaDimension_V();
                    dimV.ResetFromMegaCadData(entUnmanaged);
                    retVal = dimV;
                    break;
                }
            case (int)MegaType.MT_P_DIM:
                {
                    CMegaDimension_P dimP = new CMegaDimension_P();
                    dimP.ResetFromMegaCadData(entUnmanaged);
                    retVal = dimP;
                    break;
                }
            case (int)MegaType.MT_A_DIM:
                {
                    CMegaDimension_A dimA = new CMegaDimension_A();
                    dimA.ResetFromMegaCadData(entUnmanaged);
                    retVal = dimA;
                    break;
                }
            case (int)MegaType.MT_D_DIM:
                {
                    CMegaDimension_D dimD = new CMegaDimension_D();
                    dimD.ResetFromMegaCadData(entUnmanaged);
                    retVal = dimD;
                    break;
                }
            case (int)MegaType.MT_R_DIM:
                {
                    CMegaDimension_R dimR = new CMegaDimension_R();
                    dimR.ResetFromMegaCadData(entUnmanaged);
                    retVal = dimR;
                    break;
                }
            case (int)MegaType.MT_T_DIM:
                {
                    CMegaDimension_T dimT = new CMegaDimension_T();
                    dimT.ResetFromMegaCadData(entUnmanaged);
                    retVal = dimT;
                    break;
                }
            case (int)MegaType.MT_SPLINE:
                {
                    CMegaSpline spline = new CMegaSpline();
                    spline.ResetFromMegaCadData(entUnmanaged);
                    retVal = spline;
                    break;
                }
            case (int)MegaType.MT_TXTBLK:
                {
                    CMegaTextBlock txtBl = new CMegaTextBlock();
                    txtBl.ResetFromMegaCadData(entUnmanaged);
                    retVal = txtBl;
                    break;
                }
            case (int)MegaType.MT_MACRO:
                {
                    CMegaMacro macro = new CMegaMacro();
                    macro.ResetFromMegaCadData(entUnmanaged);
                    retVal = macro;
                    break;
                }
            case (int)MegaType.MT_XHATCH:
                {
                    CMegaCrossHatch crossH = new CMegaCrossHatch();
                    crossH.ResetFromMegaCadData(entUnmanaged);
                    retVal = crossH;
                    break;
                }
            case (int)MegaType.MT_ELLIPS:
                {
                    CMegaEllipse ellipse = new CMegaEllipse();
                    ellipse.ResetFromMegaCadData(entUnmanaged);
                    retVal = ellipse;
                    break;
                }
            case (int)MegaType.MT_E_ARC:
                {
                    CMegaEllipseArc ellipseArc = new CMegaEllipseArc();
                    ellipseArc.ResetFromMegaCadData(entUnmanaged);
                    retVal = ellipseArc;
                    break;
                }
            case (int)MegaType.MT_POLYLN:
                {
                    CMegaPolyLine polyLine = new CMegaPolyLine();
                    polyLine.ResetFromMegaCadData(entUnmanaged);
                    retVal = polyLine;
                    break;
                }
            case (int)MegaType.MT_BITMAP:
                {
                    CMegaBitmap bitmap = new CMegaBitmap();
                    bitmap.ResetFromMegaCadData(entUnmanaged);
                    retVal = bitmap;
                    break;
                }
            case (int)MegaType.MT_MIDLIN:
                {
                    CMegaMidLine midLine = new CMegaMidLine();
                    midLine.ResetFromMegaCadData(entUnmanaged);
                    retVal = midLine;
                    break;
                }
            case (int)MegaType.MT_DVIEW:
                {
                    CMegaDview dview = new CMegaDview();
                    dview.ResetFromMegaCadData(entUnmanaged);
                    retVal = dview;
                    break;
                }
            case (int)MegaType.MT_OBJ3D:
                {
                    CMegaObj3D _3Dobj = new CMegaObj3D();
                    _3Dobj.ResetFromMegaCadData(entUnmanaged);
                    retVal = _3Dobj;
                    break;
                }
            case (int)MegaType.MT_FEMBED:
                {
                    CMegaEmbeddedFile embeddedFile = new CMegaEmbeddedFile();
                    embeddedFile.ResetFromMegaCadData(entUnmanaged);
                    retVal = embeddedFile;
                    break;
                }
            case (int)MegaType.MT_ENDMAC:
                {
                    CMegaEndMac em = new CMegaEndMac();
                    em.ResetFromMegaCadData(entUnmanaged);
                    retVal = em;
                    break;
                }
            case (int)MegaType.MT_RTFTXT:
                {
                    CMegaRtfText rtfT = new CMegaRtfText();
                    rtfT.ResetFromMegaCadData(entUnmanaged);
                    retVal = rtfT;
                    break;
                }
            case (int)MegaType.MT_SHWOBJ:
                {
                    CMegaShowObj showObj = new CMegaShowObj();
                    showObj.ResetFromMegaCadData(entUnmanaged);
                    retVal = showObj;
                    break;
                }
        }
        return retVal;
    }

    internal unsafe static int GetDataSize(CUnmanagedLine* data)
    {
        return 32;
    }

    internal unsafe static int GetDataSize(CUnmanagedMacro* data)
    {
        return 20;
    }

    internal unsafe static int GetDataSize(CUnmanagedMidLine* data)
    {
        return 64;
    }

    internal unsafe static int GetDataSize(CUnmanagedObj3D* data)
    {
        return 12;
    }

    internal unsafe static int GetDataSize(CUnmanagedPoint* data)
    {
        return 28;
    }

    internal unsafe static int GetDataSize(CUnmanagedPolygon* data)
    {
        return 12;
    }

    internal unsafe static int GetDataSize(CUnmanagedPolyLine* data)
    {
        return 80;
    }

    internal unsafe static int GetDataSize(CUnmanagedRtfText* data)
    {
        return 80;
    }

    internal unsafe static int GetDataSize(CUnmanagedShowObj* data)
    {
        return 300;
    }

    internal unsafe static int GetDataSize(CUnmanagedTextBlock* data)
    {
        return 180;
    }

    /// <summary>
    /// Swaps the stored import/export interface into the global slot around the call and restores
    /// the previous values afterwards. For fCode 3 it does not install the stored interface first,
    /// and instead captures whatever the call leaves in the global slot into the static fields for
    /// later calls.
    /// </summary>
    internal unsafe static short MegaCAD_Entry_ForExpImp(uint fCode, t_para* par)
    {
        ulong savedInterface = GetInterfaceIF();
        ulong savedInterfacePtr = GetInterfacePtr();
        if (fCode != 3) InitializeInterface(CImportExportDLL.gm_MegaCAD_IF, CImportExportDLL.gm_MegaCAD_ptr);
        // The result goes through ushort before the cast to short, so only the low 16 bits are
        // kept.
        ushort retVal = (ushort)MegaCAD_Entry(fCode, par);
        if (fCode == 3)
        {
            CImportExportDLL.gm_MegaCAD_ptr = GetInterfacePtr();
            CImportExportDLL.gm_MegaCAD_IF = GetInterfaceIF();
        }
        InitializeInterface(savedInterface, savedInterfacePtr);
        return (short)retVal;
    }

    /// <summary>
    /// Sets a static flag that nothing in this class clears again.
    /// </summary>
    internal static void MegaCAD_Entry_DisableMostExtensions()
    {
        CImportExportDLL.gm_bDisableMostExtensions = true;
    }

    /// <summary>
    /// Finds a public method named Initialize by reflection and calls it with env, discarding its
    /// return value. A missing method (null methodInfo), ambiguous overloads, or an exception
    /// thrown inside Initialize are all caught and reported as false.
    /// </summary>
    internal static bool InvokeInitialize(object objDLL, System.Type typeDLL, CMegaEnvironment env)
    {
        object[] parametersArray;
        bool gotcha = true;

        try
        {
            MethodInfo methodInfo = typeDLL.GetMethod("Initialize");

            parametersArray = new object[] { env };
            methodInfo.Invoke(objDLL, parametersArray);     
        }
        catch (Exception)
        {
            gotcha = false;
        }
        return gotcha;
    }

    /// <summary>
    /// Macro data carries no payload here: a null pointer and size 0, as for the end-of-macro
    /// record.
    /// </summary>
    internal unsafe static void* GetDataPointer(CUnmanagedMacroData* data)
    {
        return null;
    }

    internal unsafe static int GetDataSize(CUnmanagedMacroData* data)
    {
        return 0;
    }
}
