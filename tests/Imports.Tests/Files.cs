using System.IO;
using System.Runtime.InteropServices;

namespace Imports.Tests
{
    /// <summary>Input files at the fixed paths the code reads.</summary>
    public static class Files
    {
        [DllImport("libc")]
        private static extern int symlink(string target, string link);

        /// <summary>
        /// Writes an input file where the code reads it (path as the code builds it). With
        /// MONO_IOMAP=all "f:\x\y.xml" opens the file f:/x/y.xml of this output folder, but Mono's
        /// File.Exists maps no relative path: the input also stands under its literal name (a link;
        /// for "D:\x/y.csv", from Path.Combine, the folder "D:\x" is the link).
        /// </summary>
        public static void Provide(string path, params string[] lines)
        {
            string file = Path.GetFullPath(path.Replace('\\', '/'));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines);
            int cut = path.LastIndexOf('/');
            if (cut < 0) symlink(file, path);
            else symlink(Path.GetDirectoryName(file), path.Substring(0, cut));
        }
    }
}
