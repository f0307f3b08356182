/*
 * Whether a file is copied, and in which FTP direction; zero means none.
 */
#region - Using Directives - #region


#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum CopyTypeMacFile
	{
		None = 0,
		UploadToFtp = 1,
		DownloadFromFtp = 2
	}
}
