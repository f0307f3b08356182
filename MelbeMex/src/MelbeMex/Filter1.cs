/*
 * Two process-wide integers shared across callers, both zero until assigned.
 */
#region - Using Directives - #region

using System.Windows.Forms;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public static class Filter1
	{
		public static int MATART;

		public static int TabPageName;
	}
}
