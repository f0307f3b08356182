/*
 * Six article kinds with fixed integer values zero through five.
 */
#region - Using Directives - #region


#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum ArtikelTypes
	{
		Krilo = 0,
		Podboj = 1,
		Obloga = 2,
		Drucker = 3,
		Montage = 4,
		Transport = 5
	}
}
