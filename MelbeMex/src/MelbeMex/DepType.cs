#region - Using Directives - #region

using MelbeMex;
using VelraLin.LanguageSupport;
using System.Linq;

#endregion - Using Directives - #region

namespace MelbeMex
{
	/// <summary>
	/// For GUI DepType dephs can be measured from END OR BACK
	/// </summary>
	public enum DepType
	{
		/// <summary>
		/// default
		/// For dephs from front
		/// </summary>
		[DescriptionEx("Data;OdRobaVrat")]
		OdRobaVrat = 0,

		/// <summary>
		/// Depths measured from the side edge.
		/// </summary>
		[DescriptionEx("Data;OdRobaStranice")]
		OdRobaStranice = 1,

		/// <summary>
		/// Depths measured from the front door edge.
		/// </summary>
		[DescriptionEx("Data;OdSprednjegaRobaVrat")]
		OdSprednjegaRobaVrat = 2
	}
}
