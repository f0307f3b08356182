/*
 * Lists six handle-profile placements with fixed values 0 to 5. Each carries a DescriptionEx
 * string of "Data;HandleProfileType" followed by its name.
 */
#region - Using Directives - #region

using MelbeMex;
using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	/// <summary>
	/// Top is 0 and the default; CorpusBottom (5) is the only corpus-level placement here.
	/// </summary>
	public enum HandleProfileTypes
	{
        [DescriptionEx("Data;HandleProfileTypeTop")]
        Top = 0,

        [DescriptionEx("Data;HandleProfileTypeMiddle")]
        Middle = 1,

        [DescriptionEx("Data;HandleProfileTypeBottom")]
        Bottom = 2,

        /// <summary>
        /// VerticalTop (3) and VerticalMiddle (4) match Top and Middle, and no VerticalBottom
        /// exists.
        /// </summary>
        [DescriptionEx("Data;HandleProfileTypeVerticalTop")]
        VerticalTop = 3,

        [DescriptionEx("Data;HandleProfileTypeVerticalMiddle")]
        VerticalMiddle = 4,

        [DescriptionEx("Data;HandleProfileTypeCorpusBottom")]
        CorpusBottom = 5
    }
}
