#region - Using Directives - #region

using MelbeMex;

#endregion - Using Directives - #region

namespace MelbeMex
{
	/// <summary>
	///  1) in field ExpElements in Columm Name
	/// 	2) in field MaterialNestName or TypeOptimization in field MaterialNestName
	/// 	3) in field DefaultNestSymbole
	/// 	4) in field TypeOptimization in field DefaultOptimizationSymbole12
	/// </summary>
	public enum ExportTypes
	{
		/// <summary>
		/// Numbers follow alphabetical order; adding a name in the middle would shift later values,
		/// so append new ones instead.
		/// </summary>
		Ardis = 0,
		bNest = 1,
		BiesseNest = 2,
		F4nest = 3,
		Gabbiani = 4,
		GibenOptisave = 5,
		Holzher = 6,
		Holzma = 7,
		MaxCut = 8,
		MegaOPTIMIZER = 9,
		MorbideliNest = 10,
		Opal = 11,
		Optimik3 = 12,
		Ottimo = 13,
		Ottimo8 = 14,
		Pios = 15,
		PiosPro = 16,
		PiosCsv = 17,
		SchellingHPO = 18,
		SchellingSP2 = 19,
		SelcoOptiplaning = 20,
		SelcoQuickOpti = 21,
		Swiftopt = 22,
		TomPit = 23,
		WoodNest = 24
	}
}
