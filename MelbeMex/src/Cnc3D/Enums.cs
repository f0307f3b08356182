#region - Using Directives - #region

using MelbeMex;
using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace Cnc3D
{
	/// <summary>
	/// The numeric values may be persisted, so None stays at 4 rather than 0.
	/// </summary>
	public enum SubFolderTypes
	{
		[DescriptionEx("MTpro;SubfolderIsPrtName")]
		SubfolderIsPrtName = 0,

		[DescriptionEx("MTpro;SubfolderIsOrderName")]
		SubfolderIsOrderName = 1,

		[DescriptionEx("MTpro;SubfolderIsOrCustom01")]
		SubfolderIsOrCustom01 = 2,

		[DescriptionEx("MTpro;SubfolderIsOrderNrCustomerProjSubjCustom01")]
		SubfolderIsOrderNrCustomerProjSubjCustom01 = 3,

		[DescriptionEx("MTpro;None")]
		None = 4,
	}

	/// <summary>
	/// No is 0, so a default value means no tool correction.
	/// </summary>
	public enum ToolCorrection
	{
		[DescriptionEx("MTpro;NoCorr")]
		No = 0,

		[DescriptionEx("MTpro;LeftCorr")]
		Left = 1,

		[DescriptionEx("MTpro;RightCorr")]
		Right = 2,
	}

	/// <summary>
	/// Gives the corner used as the zero point of the workpiece.
	/// </summary>
	public enum WWnullpoints
	{
		LeftFront = 0,
		RightBack = 1,
		LeftBack = 2
	}

	/// <summary>
	/// Values are explicit, so new entries should get new numbers.
	/// </summary>
	public enum WWtypes
	{
		NORMAL = 0,
		BHT800 = 1,
		ABD = 2
	}


	/// <summary>
	/// Starts at 1, so a zero value is not a defined mode.
	/// </summary>
	public enum VerModes
	{
		/// <summary>
		/// For fast (normal) Assembly View mode
		/// </summary>
		Normal = 1,

		Penetrated = 2,

		Large = 3,

		Countersink = 4
	}

	/// <summary>
	/// No explicit values, so reordering changes the numbers of XILOG_PLUS and TRIA.
	/// </summary>
	public enum XilogTypes
	{
		/// <summary>
		/// In this mode, the side machining is done in a total of 2 tools - X + and - X
		/// </summary>
		XILOG_3,
		XILOG_PLUS,

		/// <summary>
		/// In this mode, the side processing is done in a total of 1 tools - X +
		/// </summary>
		TRIA
	}

	/// <summary>
	/// Type of saw cut, with explicit values.
	/// </summary>
	public enum ZagaTypes
	{
		NUT = 0,
		FALZ = 1,
		OPEN_FALZ = 2
	}

	/// <summary>
	/// Values are explicit; keep them stable.
	/// </summary>
	public enum TpaTypes
	{
		Format4 = 0,
		TechnicaTec = 1
	}
}
