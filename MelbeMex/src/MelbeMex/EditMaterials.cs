/*
 * Four options valued 0 to 3, each tagged with a DescriptionEx key whose suffix matches the member
 * name.
 */
#region - Using Directives - #region

using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum EditMaterials
	{
		[DescriptionEx("Data;Individually")]
		Individually = 0,

		[DescriptionEx("Data;SameMaterials")]
		SameMaterials = 1,

		[DescriptionEx("Data;SamePosition")]
		SamePosition = 2,

		[DescriptionEx("Data;ElementArts")]
		ElementArts = 3
	}
}
