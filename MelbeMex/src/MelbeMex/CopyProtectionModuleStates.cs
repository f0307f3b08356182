/*
 * Three module states; Unregistered is zero, so default(CopyProtectionModuleStates) yields it.
 */
#region - Using Directives - #region

using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum CopyProtectionModuleStates
	{
		Unregistered = 0,

		Registered = 1,

		Demo = 2
	}
}
