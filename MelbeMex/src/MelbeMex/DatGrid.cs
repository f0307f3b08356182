/*
 * A single static integer shared process-wide; it starts at zero.
 */
#region - Using Directives - #region

using System.Windows.Forms;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public static class DatGrid
	{
		public static int RowInd;
	}
}
