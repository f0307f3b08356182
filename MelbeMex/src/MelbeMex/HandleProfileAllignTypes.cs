/*
 * Three alignments valued 0 to 2; each DescriptionEx key is Data;HandleProfileAllign followed by
 * the member name, for example Data;HandleProfileAllignMiddle.
 */
#region - Using Directives - #region

using MelbeMex;
using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum HandleProfileAllignTypes
	{
        [DescriptionEx("Data;HandleProfileAllignTop")]
        Top = 0,

        [DescriptionEx("Data;HandleProfileAllignBottom")]
        Bottom = 1,

        [DescriptionEx("Data;HandleProfileAllignMiddle")]
        Middle = 2
	}
}
