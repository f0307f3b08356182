#region - Using Directives - #region

using MelbeMex;
using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	/// <summary>
	/// Side is 0, so it is the default connector side.
	/// </summary>
	public enum HandleProfileConnectorTypes
	{
        [DescriptionEx("Data;HandleProfileConnectorTypeSide")]
        Side = 0,

        [DescriptionEx("Data;HandleProfileConnectorTypeTop")]
        Top = 1,

        [DescriptionEx("Data;HandleProfileConnectorTypeBack")]
        Back = 2,

        /// <summary>
        /// Vertical metal fastener: one per macro, turned upright, placed at TopOffsetFront.
        /// </summary>
        [DescriptionEx("Data;HandleProfileConnectorTypeMetalic")]
        Metalic = 3
	}
}
