/*
 * Values differ from same-named ExportTypes members; convert by name, not integer.
 */
#region - Using Directives - #region


#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum ExportTypeMaterialsArt
	{
		bNest = 0,
		MorbideliNest = 1,
		Swiftopt = 2
	}
}
