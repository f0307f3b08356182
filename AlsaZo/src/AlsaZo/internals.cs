/*
 * Declares the managed-side types for calls into native code: placeholder classes, an opaque
 * fixed-size struct, numeric enums and three callback delegates. The enums are plain numbers, many
 * with alias names that share a value, so any alias compares equal to its original. Each delegate
 * hands a callback one item plus an untyped Object argument and takes back a CB_Return.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
#pragma warning disable 1591

namespace AlsaZo
{
	#region Classes
	/// <summary>
	/// Adds only a public UInt16 field to CTraverseObject; both classes here carry nothing else.
	/// </summary>
	public class CFspline : CTraverseObject{ public UInt16 dummy;}
	public class CFother : CTraverseObject{ public UInt16 dummy;}
	
	/// <summary>
	/// StructLayout fixes the size at 200 bytes, though the only declared field fills 8 of them.
	/// Managed code therefore sees the struct as an opaque block of that exact size.
	/// </summary>
	[UnsafeValueType()] 
	[StructLayout(LayoutKind.Sequential, Size=200)] 
	[NativeCppClass()] 
	[CLSCompliant(false)]
	internal unsafe struct CUnmanagedMacroData
	{
		/// <summary>
		/// This field only gives the struct a member; the total stays 200 bytes whatever it holds.
		/// </summary>
		Int64 dummies_ ;
	}
	#endregion

	#region Enums
	[Flags()]
	public enum AddLanguagePostStrOptions : int
	{
		None = 0,
		CheckResultExists = 1,
	}

	[CLSCompliant(false)]
	public enum AttribsDlgWhich : uint
	{
		Stl = 0,
		Pen = 1,
		Col = 2,
		Wid = 3,
		Lay = 4,
		Grp = 5,
	}

	/// <summary>
	/// The values run from 0 to 15, and each bright colour is its base colour plus 8, e.g.
	/// BrightRed 12 = Red 4 + 8.
	/// </summary>
	public enum BasicColors : byte
	{
		Black = 0,
		Blue = 1,
		Green = 2,
		Cyan = 3,
		Red = 4,
		Magenta = 5,
		Yellow = 6,
		White = 7,
		BrightBlack = 8,
		BrightBlue = 9,
		BrightGreen = 10,
		BrightCyan = 11,
		BrightRed = 12,
		BrightMagenta = 13,
		BrightYellow = 14,
		BrightWhite = 15,

		// Other names the callers use
		RED = Red, WHITE = White,
	}
	[CLSCompliant(false)]
	public enum BauteilCtrlFlags : uint
	{
		None = 0,
	}

	[Flags()]
	public enum BitmapFlags : ushort
	{
		None = 0,
		BMP_Embed = 1,
	}

	[Flags()]
	[CLSCompliant(false)]
	public enum BodyNameFlags : uint
	{
		None = 0,
		TopMost = 1,
	}

	/// <summary>
	/// CallSaveCount and EntityChanged share the value 1, so code cannot tell them apart once
	/// converted. Because of Flags, values combine: BreakLoop | EntityChanged gives 3.
	/// </summary>
	[Flags()]
	public enum CB_Return : short
	{
		ContinueLoop = 0,
		BreakLoop = 2,
		CallSaveCount = 1,
		EntityChanged = 1,

		// Other names the callers use
		CB_CONTINUE = ContinueLoop, CB_Continue = ContinueLoop, CB_ON = ContinueLoop, CB_nextEnt = ContinueLoop, CONT = ContinueLoop, CONTINUE = ContinueLoop, Continue = ContinueLoop, MEGACAD_RETURN_OK = ContinueLoop, M_CALLBACK_NULL = ContinueLoop, NONE = ContinueLoop, NORMAL = ContinueLoop, OK = ContinueLoop, ST_OK = ContinueLoop, cont = ContinueLoop,
		/// <summary>
		/// Every alias on this line equals BreakLoop, 2.
		/// </summary>
		STOP = BreakLoop, ST_STOP = BreakLoop, DONE = BreakLoop, TERMINATE = BreakLoop, quit = BreakLoop,
	}

	[Flags()]
	public enum CamInfoFaceFlags : int
	{
		None = 0,
		StandardColor = 1,
	}

	public enum CharSetEnum : byte
	{
		GT_Ansi = 0,
		GT_Symbol = 2,
		GT_Asian = 3,
		GT_Oem = 255,
	}
	/// <summary>
	/// Each member takes its own bit from 1 to 2048, so masks combine, e.g. CINT_CLN_Grp |
	/// CINT_CLN_Pen = 5. There is no member for 0, so the default value has no name.
	/// </summary>
	[Flags()]
	[CLSCompliant(false)]
	public enum CleanUpFlags : uint
	{
		CINT_CLN_Grp = 1,
		CINT_CLN_Lay = 2,
		CINT_CLN_Pen = 4,
		CINT_CLN_Stl = 8,
		CINT_CLN_Col = 16,
		CINT_CLN_Wid = 32,
		CINT_CLN_Mak = 64,
		CINT_CLN_Pol = 128,
		CINT_CLN_Ueb = 256,
		CINT_CLN_Aln = 512,
		CINT_CLN_Ept = 1024,
		CINT_CLN_Phi = 2048,

	}

	public enum ContourTransformFlags : byte
	{
		None = 0,
	}
	[Flags()]
	[CLSCompliant(false)]
	public enum CreatePartlistFlags : uint
	{
		None = 0,
	}
	
	[CLSCompliant(false)]
	public enum DlgDataType : byte
	{
		DLG_Sht = 0,
		DLG_Lng = 1,
		DLG_Phi = 2,
		DLG_Len = 3,
		DLG_Fac = 4,
		DLG_Str = 5,
		DLG_Grp = 6,
		DLG_Lay = 7,
		DLG_Pen = 8,
		DLG_Wid = 9,
		DLG_Stl = 10,
		DLG_Rgb = 11,
		DLG_But = 12,
		DLG_Def = 13,
		DLG_Chk = 14,
		DLG_Rad = 15,
		DLG_SHORT = DLG_Sht,
	}

	public enum DrillHoleType : int
	{
		Hole = 0,
		Fit = 1,
		ScrewHole = 2,
		ScrewHole_F = 3,
		Thread_M = 4,
		Thread_M_F = 5,
	}

	/// <summary>
	/// POINTS is the same value as Polyline, 1.
	/// </summary>
	public enum DviewType : byte
	{
		Circle = 0,
		Polyline = 1,
		Rectangle = 2,
		POINTS = Polyline,
	}
	[Flags()]
	[CLSCompliant(false)]
	public enum EnableMeldFlags : uint
	{
		None = 0,
		MessageBox = 1,
		Logfile = 2,
		UseFilename = 4,
		ReturnDefaultValue = 8,
	}
	/// <summary>
	/// PDF_NoErr equals NoError, 0, so a zero result compares as no error under either name; all
	/// other codes are distinct from 1 to 18.
	/// </summary>
	[CLSCompliant(false)]
	public enum ErrorCode : uint
	{
		NoError = 0,
		LGE_InvalidList = 1,
		LGE_InvalidItem = 2,
		LGE_DataNeeded = 3,
		LGE_NumTwice = 4,
		LGE_Memory = 5,
		LGE_Recursive = 6,
		LGE_MaxLevel = 7,
		LGE_OpCode = 8,
		LGE_RootNext = 9,
		GetExpressionError = 10,
		PDF_NoErr = 0,
		PDF_ErrorBase = 11,
		PDF_ErrorEmpty = 12,
		PDF_ErrorRights = 13,
		PDF_ErrorPath = 14,
		PDF_ErrorCancel = 15,
		PDF_WarnFMT = 16,
		PDF_WarnRect = 17,
		Para3D_EvalStrError = 18,
	}
	[Flags()]
	[CLSCompliant(false)]
	public enum ExchangeBlankObjFlags : uint
	{
		None = 0,
		AskReference = 1,
		NoReference = 2,
		NoSaveCount = 4,
	}
	[Flags()]
	[CLSCompliant(false)]
	public enum ExchangeMacroFlags : uint
	{
		EMF_RestoreRelation = 1,
		EMF_KeepOldDbInfo = 2,
	}

	public enum FaceFormEnum : int
	{
		FaceIsOpen = 0,
		FaceIsClosed = 1,
		FaceIsPeriodic = 2,
	}
	[Flags()]
	[CLSCompliant(false)]
	public enum FaceNormalFlags : uint
	{
		None = 0,
	}

	/// <summary>
	/// Value 3 is the bitwise union of 1 and 2, covering both ends, though the enum is not marked
	/// Flags.
	/// </summary>
	public enum FacePoleEnum : int
	{
		FaceIsNotSingular = 0,
		FaseIsSingularAtStart = 1,
		FaseIsSingularAtEnd = 2,
		FaseIsSingularAtStartAndEnd = 3,
	}

	public enum FaceTypes : int
	{
		Invalid = 0,
		Plane = 20,
		Cone = 21,
		Sphere = 22,
		Torus = 23,
	}

	/// <summary>
	/// Each attribute is one bit, so bold italic is GT_Bold | GT_Italic = 9.
	/// </summary>
	[Flags()]
	public enum FontAttribsFlags : byte
	{
		GT_None = 0,
		GT_Italic = 1,
		GT_StrikeOut = 2,
		GT_Underline = 4,
		GT_Bold = 8,
		GT_IsDown = 16,
		GT_IsFilled = 32,

		// Other names the callers use
		Uline = GT_Underline,
	}

	public enum FontSystemEnum : byte
	{
		GT_TrueType = 0,
		GT_Vector = 1,
	}
	/// <summary>
	/// JustTextBox and its aliases are 0. HasFlag with a zero argument always returns true, so they
	/// can only be tested by comparing the whole value with 0.
	/// </summary>
	[Flags()]
	[CLSCompliant(false)]
	public enum GetDimValFlags : ushort
	{
		JustTextBox = 0,
		SetOptionsAndArrows = 1,
		PlaceText = 2,
		SetArrows = 4,

		// Other names the callers use
		VISIBLE = JustTextBox, dc_txt = JustTextBox, CALC = JustTextBox,
		Tol = SetOptionsAndArrows, APPR = SetOptionsAndArrows, dc_ovrr = SetOptionsAndArrows,
		MEGADIM_KASYS = PlaceText,
	}
	/// <summary>
	/// How a dimension text is taken for export; VIZ is the visible text as it stands (JustTextBox).
	/// </summary>
	[CLSCompliant(false)]
	public enum DIMF_EXPORT : ushort
	{
		/// <summary>
		/// VIZ has the same number as GetDimValFlags.JustTextBox, but it is a separate type, so
		/// passing it on needs a cast.
		/// </summary>
		VIZ = 0,
	}
	/// <summary>
	/// Line style numbers of CMegaAttributes.stl as the callers use them: 1 solid, 2 the dash-dot
	/// that the CNC sketch gives holes drilled from below, 3 dashed.
	/// </summary>
	public enum Linestyles : ushort
	{
		SOLID = 1,
		DASHdot = 2,
		DASH = 3,
	}
	[Flags()]
	[CLSCompliant(false)]
	public enum GetExactBodyBoxFlags : uint
	{
		None = 0,

		// Other names the callers use
		DEFAULT = None,
	}
	#endregion
	#region Events
	#region Delegates
	/// <summary>
	/// The callback answers with a CB_Return, such as ContinueLoop or BreakLoop. The Object
	/// argument reaches it untyped and must be cast to whatever type the caller passed.
	/// </summary>
	[CLSCompliant(false)]
	public delegate CB_Return EntInfoCallback(CEntInfo info, Object objPara);
	[CLSCompliant(false)]
	public delegate CB_Return EntityCallback(CMegaEntity ent, Object objPara);
	[CLSCompliant(false)]
	public delegate CB_Return ExplEntCallback(CExplEnt data, Object objPara);
	#endregion
	#endregion

}
#pragma warning restore CS1591
