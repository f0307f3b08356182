/*
 * Factory helpers that create and configure open-file and folder-browser dialogs and return them
 * without showing them, leaving that to the caller. The picture variant fills in a localized title
 * and an image filter when none is passed.
 */
using System.Windows.Forms;

namespace MelbeMex
{
	public static class FileFolderDialog
	{
		public static OpenFileDialog OpenFileDialog(string Title, string Filter, bool? Multiselect = null)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.RestoreDirectory = true;
				openFileDialog.Title = Title;
				openFileDialog.Filter = Filter;
				openFileDialog.Multiselect = false;
				return openFileDialog;
			}
		}

		public static OpenFileDialog OpenFileDialogForPicture(string Title = null, string Filter = null,
			bool? Multiselect = null, string InitialDirectory = null)
		{
			using (OpenFileDialog openFileDialogPicture = new OpenFileDialog())
			{
				openFileDialogPicture.RestoreDirectory = true;
				// A null or empty Title or Filter falls back to the default. The default filter
				// pairs display names with wildcard patterns, separated by pipes.
				if (string.IsNullOrEmpty(Title))
					openFileDialogPicture.Title = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.SelectPicture", @"Izberi sliko");
				else
					openFileDialogPicture.Title = Title;
				if (string.IsNullOrEmpty(Filter))
					openFileDialogPicture.Filter = "Image Files|*.jpg;*.png;*.bmp|JPEG Files|*.jpg|PNG Files|*.png|BMP Files|*.bmp|All files|*.*";
				else
					openFileDialogPicture.Filter = Filter;
				// A null or empty InitialDirectory leaves that property unset.
				if(!string.IsNullOrEmpty(InitialDirectory))
					openFileDialogPicture.InitialDirectory = InitialDirectory;

				openFileDialogPicture.Multiselect = false;
				return openFileDialogPicture;
			}
		}

		public static FolderBrowserDialog OpenFolderBrowserDialog(string selectedPath = null)
		{
			using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				folderBrowserDialog.SelectedPath = selectedPath;
				return folderBrowserDialog;
			}
		}
	}
}
