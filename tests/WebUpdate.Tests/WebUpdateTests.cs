using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using MelbeMex;
using WebUpdate;
using Xunit;

// Copied as Vellavik/MTpro.dll into a release folder, this assembly gives the upload its version.
[assembly: AssemblyFileVersion("1.25.12.31")]

namespace WebUpdate.Tests
{
    /// <summary>
    /// Runs against the local FTP server of .ci/ftp-server (root /tmp/ftproot, started here when it
    /// does not answer). All tests share that root, so they live in this one class and run one
    /// after another. The jobs run WebUpdate.exe itself in a folder the test writes, because the
    /// program works in its own folder; dialogs are answered Yes/OK with xdotool and their texts
    /// are read from Mono's trace of MessageBox.Show.
    /// </summary>
    public class WebUpdateTests : IDisposable
    {
        private const string Update = "/tmp/ftproot/Update";
        private const string DownloadAddress = "ftp://ftp.update.example//Update//";
        private static readonly string Output = Path.GetDirectoryName(typeof(WebUpdateTests).Assembly.Location);
        private readonly string work = Path.Combine(Path.GetTempPath(), "webupdate-test-" + Guid.NewGuid().ToString("N"));

        public WebUpdateTests()
        {
            if (!ServerAnswers())
            {
                string dir = Output;
                while (!File.Exists(Path.Combine(dir, ".ci", "ftp-server"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                Process.Start("bash", Path.Combine(dir, ".ci", "ftp-server")).WaitForExit(120000);
            }
            if (Directory.Exists(Update)) Directory.Delete(Update, true);
            Directory.CreateDirectory(Update);
            Directory.CreateDirectory(work);
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
            Directory.Delete(Update, true);
            Directory.CreateDirectory(Update);
        }

        private static bool ServerAnswers()
        {
            try { new TcpClient("127.0.0.1", 21).Close(); return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>Writes each file (a path under /Update) with its own path as content.</summary>
        private static void OnServer(params string[] files)
        {
            foreach (string f in files)
            {
                string path = Path.Combine(Update, f);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, f);
            }
        }

        /// <summary>A program folder: WebUpdate.exe, its libraries and the sample settings.</summary>
        private string ProgramFolder(string name)
        {
            string dir = Path.Combine(work, name);
            Directory.CreateDirectory(Path.Combine(dir, "Vellavik", "Ini_dat"));
            foreach (string f in Directory.GetFiles(Output).Where(f => !Path.GetFileName(f).StartsWith("xunit")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.Copy(Path.Combine(Output, "Vellavik", "Ini_dat", "Path.xml"), Path.Combine(dir, "Vellavik", "Ini_dat", "Path.xml"));
            return dir;
        }

        /// <summary>Clicks every Yes or OK button on the display.</summary>
        private static void AnswerDialogs()
        {
            var search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"^(Yes|OK)$\"") { UseShellExecute = false, RedirectStandardOutput = true });
            foreach (string id in search.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                Process.Start(new ProcessStartInfo("xdotool", "mousemove --window " + id + " 3 3 click 1") { UseShellExecute = false, RedirectStandardError = true }).WaitForExit(5000);
            search.WaitForExit();
        }

        /// <summary>
        /// Runs WebUpdate.exe in dir for at most the given seconds, answering its dialogs. Returns
        /// the texts of the message boxes it showed, and whether it ended by itself.
        /// </summary>
        private static List<string> Run(string dir, string args, out bool ended, int seconds = 60)
        {
            var psi = new ProcessStartInfo("mono", "--trace=M:System.Windows.Forms.MessageBox:Show WebUpdate.exe " + args)
            { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["TMPDIR"] = Directory.CreateDirectory(Path.Combine(dir, "tmp")).FullName;
            var p = Process.Start(psi);
            var trace = p.StandardOutput.ReadToEndAsync();
            p.StandardError.ReadToEndAsync();
            var limit = DateTime.Now.AddSeconds(seconds);
            while (!p.WaitForExit(300) && DateTime.Now < limit) AnswerDialogs();
            ended = p.HasExited;
            if (!ended) p.Kill();
            p.WaitForExit();
            return Regex.Matches(trace.Result, @"ENTER: System\.Windows\.Forms\.MessageBox:Show \([^)]*\)\(\[STRING:[^:]*:(.*?)\](, |\))", RegexOptions.Singleline)
                .Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>Runs action on this thread while another thread answers its dialogs.</summary>
        private static T Answering<T>(Func<T> action)
        {
            bool done = false;
            var answer = new Thread(() => { while (!Volatile.Read(ref done)) { Thread.Sleep(300); AnswerDialogs(); } });
            answer.Start();
            try { return action(); }
            finally { Volatile.Write(ref done, true); answer.Join(); }
        }

        [Fact]
        public void Download_ObdevanBranch_FetchesTheNewestVersionIntoTheProgramFolder()
        {
            OnServer("1.25.01.15/MTfunc.dll",
                "1.25.12.31/Obdevan.exe", "1.25.12.31/MTfunc.dll", "1.25.12.31/WebUpdate.exe", "1.25.12.31/MTadmin.exe");
            string dir = ProgramFolder("Obdevan");
            File.Copy(Path.Combine(dir, "WebUpdate.exe"), Path.Combine(dir, "Obdevan.exe"));

            List<string> messages = Run(dir, "", out bool ended);

            Assert.True(ended);
            Assert.Equal(2, messages.Count);
            Assert.Contains("1.25.12.31", messages[0]);
            Assert.Equal("Program is updated!", messages[1]);
            Assert.Equal("1.25.12.31/MTfunc.dll", File.ReadAllText(Path.Combine(dir, "MTfunc.dll")));
            Assert.Equal("1.25.12.31/Obdevan.exe", File.ReadAllText(Path.Combine(dir, "Obdevan.exe")));
            // The updater itself goes to the temp folder; files of other branches stay on the server.
            Assert.Equal("1.25.12.31/WebUpdate.exe", File.ReadAllText(Path.Combine(dir, "tmp", "WebUpdate.exe")));
            Assert.False(File.Exists(Path.Combine(dir, "MTadmin.exe")));
        }

        [Fact]
        public void Upload_PutsTheReleaseFolderOnTheServer()
        {
            string dir = ProgramFolder("Release");
            Directory.CreateDirectory(Path.Combine(dir, "Vellavik", "Text"));
            Directory.CreateDirectory(Path.Combine(dir, "Vellavik", "Frx"));
            Directory.CreateDirectory(Path.Combine(dir, "Menu3"));
            File.Copy(typeof(WebUpdateTests).Assembly.Location, Path.Combine(dir, "Vellavik", "MTpro.dll"));
            foreach (string f in new[] { "MTfunc.dll", "Extra.def", "Menu3/MTpro.mnu", "Vellavik/Text/Elements.xlsx", "Vellavik/Frx/Offer.frx", "Vellavik/ReleaseNotesDeu.txt" })
                File.WriteAllText(Path.Combine(dir, f), f);

            // After the upload the code copies into fixed local installer folders (E:\Inst_MTproNet\
            // and others) that this machine lacks: it shows that error and the window stays open.
            List<string> messages = Run(dir, "/deployprog", out _, 20);

            string[] files = Directory.GetFiles(Update, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(Update.Length + 1)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            Assert.Equal(new[] {
                "1.25.12.31/MTfunc.dll", "1.25.12.31/Menu3/MTpro.mnu", "1.25.12.31/Vellavik/Extra.def",
                "1.25.12.31/Vellavik/Frx/Offer.frx", "1.25.12.31/Vellavik/MTpro.dll", "1.25.12.31/Vellavik/ReleaseNotesDeu.txt",
                "1.25.12.31/Vellavik/Text/Elements.xlsx", "1.25.12.31/WebUpdate.exe" }, files);
            Assert.Equal("Menu3/MTpro.mnu", File.ReadAllText(Path.Combine(Update, "1.25.12.31", "Menu3", "MTpro.mnu")));
            Assert.Contains("Inst_MTproNet", Assert.Single(messages));
        }

        [Fact]
        public void Download_ErrorPaths_NoVersionFolderOrNoServer()
        {
            // No version folder: the form closes without a question and fetches nothing.
            string dir = ProgramFolder("Empty");
            File.Copy(Path.Combine(dir, "WebUpdate.exe"), Path.Combine(dir, "Obdevan.exe"));
            Assert.Empty(Run(dir, "", out bool ended));
            Assert.True(ended);
            Assert.False(File.Exists(Path.Combine(dir, "MTfunc.dll")));

            // No server: the listing shows the error and keeps nothing.
            Global.Params = (Global)FormatterServices.GetUninitializedObject(typeof(Global));
            Settings.FtpAddress = "ftp://127.0.0.1:2121//Update//1.25.12.31";
            FtpFile.DataObdevanList.Clear();
            Answering(() => { FtpFile.GetFilesDetailListObdevan(); return 0; });
            Assert.Empty(FtpFile.DataObdevanList);
        }

        [Fact]
        public void Download_DefaultBranch_StopsAtTheLicenceCheck()
        {
            OnServer("1.25.12.31/MTfunc.dll");
            string dir = ProgramFolder("Default");

            Assert.Equal(new[] { "No CopyProtection File!" }, Run(dir, "", out bool ended));
            Assert.True(ended);
            // Global.Create ran and wrote the database settings; nothing was downloaded.
            Assert.True(File.Exists(Path.Combine(dir, "Vellavik", "Ini_dat", "MTconn.xml")));
            Assert.False(File.Exists(Path.Combine(dir, "MTfunc.dll")));
        }

        [Fact]
        public void VersionFolder_IsTheNewestOrTheNewestTheLicenceAllows()
        {
            OnServer("1.25.01.15/a", "1.25.06.30/a", "1.25.12.31/a");
            Global.Params = (Global)FormatterServices.GetUninitializedObject(typeof(Global));
            Settings.FtpAddress = DownloadAddress;
            Settings.FtpUserName = "updateuser@mail.example";
            Settings.FtpPassword = "<FTP_PASSWORD>";
            var form = (FormDownload)FormatterServices.GetUninitializedObject(typeof(FormDownload));
            MethodInfo folder = typeof(FormDownload).GetMethod("GetAvailableUpdateFolder", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.Equal("1.25.12.31", folder.Invoke(form, new object[] { null }));
            Assert.Equal("1.25.06.30", Answering(() => folder.Invoke(form, new object[] { "1.25.07.31" })));
            Assert.Null(Answering(() => folder.Invoke(form, new object[] { "1.24.12.31" })));
        }

        [Fact]
        public void Listing_CutsTheFolderPrefixAndKeepsTheFilesOfEachBranch()
        {
            OnServer(new[] { "Obdevan.exe", "MegaOPTIMIZER.exe", "MTfunc.dll", "WebUpdate.exe", "MTadmin.exe",
                "Planles/Part.dat", "Planles/Text/Elements.xlsx", "Planles/Frx/Offer.frx", "Menu3/MTpro.mnu" }
                .Select(f => "1.25.12.31/" + f).ToArray());
            Global.Params = (Global)FormatterServices.GetUninitializedObject(typeof(Global));
            Settings.FtpAddress = DownloadAddress + "1.25.12.31";
            Settings.FtpUserName = "updateuser@mail.example";
            Settings.FtpPassword = "<FTP_PASSWORD>";
            foreach (var list in new[] { FtpFile.DataList, FtpFile.DataPlanlesList, FtpFile.DataPlanlesTextList, FtpFile.DataPlanlesFrxList,
                FtpFile.DataMenu3List, FtpFile.DataObdevanList, FtpFile.DataMegaOptimizerList })
                list.Clear();

            FtpFile.GetFilesDetailListObdevan();
            FtpFile.GetFilesDetailListMegaOptimizer();
            FtpFile.GetFilesDetailList();

            Assert.Equal(new[] { "MTfunc.dll", "Obdevan.exe", "WebUpdate.exe" }, FtpFile.DataObdevanList.OrderBy(f => f, StringComparer.Ordinal));
            Assert.Equal(new[] { "MTfunc.dll", "MegaOPTIMIZER.exe", "WebUpdate.exe" }, FtpFile.DataMegaOptimizerList.OrderBy(f => f, StringComparer.Ordinal));
            Assert.Equal(new[] { "MTadmin.exe", "MTfunc.dll", "WebUpdate.exe" }, FtpFile.DataList.OrderBy(f => f, StringComparer.Ordinal));
            Assert.Equal(new[] { "Part.dat" }, FtpFile.DataPlanlesList);
            // Planles/Text is listed once for the MegaOPTIMIZER branch and once for the default one.
            Assert.Equal(new[] { "Elements.xlsx", "Elements.xlsx" }, FtpFile.DataPlanlesTextList);
            Assert.Equal(new[] { "Offer.frx" }, FtpFile.DataPlanlesFrxList);
            Assert.Equal(new[] { "MTpro.mnu" }, FtpFile.DataMenu3List);
        }
    }
}
