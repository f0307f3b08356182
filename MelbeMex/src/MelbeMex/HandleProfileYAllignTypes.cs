/*
 * Two Y alignments, Back as zero and Front as one; keys are Data;HandleProfileYAllign plus the
 * member name.
 */
#region - Using Directives - #region

using MelbeMex;
using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum HandleProfileYAllignTypes
	{
        [DescriptionEx("Data;HandleProfileYAllignBack")]
        Back = 0,

        [DescriptionEx("Data;HandleProfileYAllignFront")]
        Front = 1
	}
}
