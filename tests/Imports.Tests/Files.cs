using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MTpro.Tests;

namespace Imports.Tests
{
    /// <summary>Input files at the fixed paths the code reads, and Mono's file dialogs answered.</summary>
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

        /// <summary>
        /// An answer for Command.Run: each file dialog (Mono's "DialogForm") gets the next of these
        /// files and is confirmed; a form shown as the last of them stays unanswered (cancel).
        /// </summary>
        public static System.Func<Form, bool> Dialogs(params string[] files)
        {
            var next = new Queue<string>(files);
            return form =>
            {
                if (form.GetType().Name != "DialogForm" || next.Count == 0) return false;
                Answer.Controls(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = next.Dequeue();
                Answer.Controls(form).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                return true;
            };
        }
    }
}
