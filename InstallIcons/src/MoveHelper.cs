/*
 * Renames the folders and files under the startup path's Mac folder to translated names, moving
 * them into place. RenameMacFiles fills the shared dictionary, then MoveFilesAndFolder walks each
 * top-level folder, picks its translated name and hands it to MoveDir, which recurses through
 * files and subfolders, translating each name and deleting source folders it has emptied. Every
 * lookup goes through GetTranslateValueNew, which picks the tuple item for the language. The
 * dictionary must be filled before any lookup, because every step reads it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace InstallIcons
{
    public static class MoveHelper
    {
        /// <summary>
        /// Shared by all methods; dic maps a name without extension to a tuple whose Item1 and
        /// Item2 hold the translated names.
        /// </summary>
        static MelbeMex.Translate translate = new MelbeMex.Translate();

        class MoveDir
        {
            public static void Move(string sourceDirectory, string targetDirectory, int language)
            {
                var diSource = new DirectoryInfo(sourceDirectory);
                var diTarget = new DirectoryInfo(targetDirectory);

                MoveAll(diSource, diTarget, language);
            }

            /// <summary>
            /// When source and target are the same path, files are renamed in place and no folder
            /// is deleted; otherwise files are moved across and the emptied source folder is
            /// removed at the end.
            /// </summary>
            public static void MoveAll(DirectoryInfo source, DirectoryInfo target, int language)
            {
                if (!Directory.Exists(target.FullName))
                {
                    Directory.CreateDirectory(target.FullName);
                }

                foreach (FileInfo fi in source.GetFiles())
                {
                    // When moving between folders, a file in the target with the same untranslated
                    // name is deleted first.
                    if (source.FullName != target.FullName)
                    {
                        if(File.Exists(Path.Combine(target.FullName, fi.Name)))
                            File.Delete(Path.Combine(target.FullName, fi.Name));
                    }

                    var tempName = Path.GetFileNameWithoutExtension(fi.Name);
                    var tempExetnsion = Path.GetExtension(fi.Name);
                    bool contain = translate.dic.ContainsKey(tempName);
                    string newName = string.Empty;
                    if (contain)
                    {
                        newName = GetTranslateValueNew(tempName, language) + tempExetnsion;
                    }
                    else
                    {
                        // Digits and hyphens are stripped to retry the lookup, and Diference keeps
                        // what was removed so it can be appended. Example: "Door-2" becomes
                        // "Door", Diference gives "-2", and the new name is the translation of
                        // "Door" plus "-2" plus the extension.
                        tempName = Regex.Replace(tempName, @"[\d-]", string.Empty);

                        var stripped = Diference(Path.GetFileNameWithoutExtension(fi.Name), tempName);

                        contain = translate.dic.ContainsKey(tempName);
                        if (contain)
                        {
                            newName = GetTranslateValueNew(tempName, language) + stripped + tempExetnsion;
                        }
                        else
                        {
                            newName = fi.Name;
                        }
                    }

                    var targetFilePath = Path.Combine(target.FullName, newName);

                    // Compared upper-cased because Windows paths ignore case; an untranslated file
                    // renamed in place gives the same path and is left alone.
                    if (fi.FullName.ToUpper() != targetFilePath.ToUpper())
                    {
                        // An existing file at the translated name wins: the source file is
                        // deleted, not moved over it.
                        if (File.Exists(targetFilePath))
                        {
                            fi.Delete();
                        }
                        else
                        {
                            fi.MoveTo(targetFilePath);
                        }
                    }
                }

                // Folder names are looked up as they stand, without stripping digits;
                // CreateSubdirectory also returns a folder that already exists, so merging into it
                // works.
                foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
                {
                    var contain = translate.dic.ContainsKey(diSourceSubDir.Name);
                    string newNameFolder = string.Empty;
                    if (contain)
                    {
                        newNameFolder = GetTranslateValueNew(diSourceSubDir.Name, language);
                    }
                    else
                    {
                        newNameFolder = diSourceSubDir.Name;
                    }
                    var nextTargetSubDir = target.CreateSubdirectory(newNameFolder);
                    MoveAll(diSourceSubDir, nextTargetSubDir, language);
                }

                // Directory.Delete is non-recursive, so it succeeds only because every file here
                // has been moved or deleted and each subfolder was removed by its own recursive
                // call.
                if (source.FullName != target.FullName)
                {
                    if(Directory.Exists(source.FullName))
                        Directory.Delete(source.FullName);
                }
            }
        }

        public static void RenameMacFiles(int language)
        {
            // Filled before the language check and before any lookup, since MoveDir and
            // GetTranslateValueNew both read the dictionary.
            translate.FillDic();
            string macPath = Path.Combine(Application.StartupPath, "Mac");

            // Only 1050 and 1031 have translated names; any other language returns before
            // anything is moved, so the files keep their shipped names.
            if (language != (int)SystemLanguages.Hrv && language != (int)SystemLanguages.Deu)
            {
                return;
            }
            else
            {
                MoveFilesAndFolder(macPath, macPath, translate, language);
            }
        }

        private static void MoveFilesAndFolder(string sourcePath, string targetPath, MelbeMex.Translate translateNew, int language)
        {
            MelbeMex.Global.Create();
            using (var fpr = new MelbeMex.FormProgress())
            {
                try
                {
                    // Only the top level is listed here; deeper levels are handled by MoveDir, so
                    // the progress bar advances once per top-level folder.
                    string[] directories = Directory.GetDirectories(sourcePath, "*", SearchOption.TopDirectoryOnly);
                    fpr.Init(directories.Length);
                    fpr.Show(false, true);

                    foreach (string d in directories)
                    {
                        DirectoryInfo entry = new DirectoryInfo(d);

                        if (File.GetAttributes(d).HasFlag(FileAttributes.Directory))
                        {
                            var contain = translateNew.dic.ContainsKey(entry.Name);
                            string newName = string.Empty;
                            if (contain)
                            {
                                newName = GetTranslateValueNew(entry.Name, language);
                            }
                            else
                            {
                                newName = entry.Name;
                            }
                            
                            MoveDir.Move(d, Path.Combine(targetPath, newName), language);
                        }
                        else
                        {
                            if (File.Exists(targetPath))
                                File.Delete(targetPath);

                            File.Move("", targetPath);
                        }                        
                        
                        fpr.Increment();
                    }
                }
                catch (SystemException e)
                {
                    MelbeMex.MessageBoxes.ShowErrorException(e);
                }
            }
        }

        /// <summary>
        /// Callers check ContainsKey first; if a key is still missing, the lookup throws, a message
        /// box names the key, and "missing" becomes the new name.
        /// </summary>
        private static string GetTranslateValueNew(string key, int language)
        {
            var newName = key;

            try
            {
                // Only 1050 (Item1) and 1031 (Item2) give a name; any other language keeps the
                // Slovenian name.
                if (language == (int)SystemLanguages.Hrv)
                {
                    newName = translate.dic[key].Item1;
                }
                else if (language == (int)SystemLanguages.Deu)
                {
                    newName = translate.dic[key].Item2;
                }
            }
            catch
            {
                MessageBox.Show("Missing key: " + key.ToString());
                return "missing";
            }
            return newName;
        }

        /// <summary>
        /// Keeps, in order, each character of first that appears nowhere in second, so any
        /// character shared with second is dropped even from the stripped part.
        /// </summary>
        private static string Diference(string first, string second)
        {
            return string.Join("", first.ToArray().Where(item => !second.Contains(item.ToString())).ToArray());
        }
    }
}
