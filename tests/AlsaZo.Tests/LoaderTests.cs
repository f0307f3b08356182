/*
 * Tests the host's plug-in loader in three ways: splitting a command line into command, DLL,
 * namespace and remaining arguments; a full host start in a separate process that runs the test
 * plug-in and is judged by what it writes to standard output; and a call to MegaMain in this
 * process with a command that names no DLL. In that last case a timer closes the message box the
 * loader shows, so the test cannot hang on it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AlsaZo.Tests
{
    public class LoaderTests
    {
        /// <summary>
        /// The string is pinned so that its characters can be passed as a char pointer. The outs
        /// are preset because the parser takes them by ref; cmd starts as "none", and a line
        /// without a command keeps that value, as the third case shows.
        /// </summary>
        private static unsafe bool Parse(string args, out string cmd, out string dll, out string ns, out string rest)
        {
            cmd = "none"; dll = ns = rest = null;
            fixed (char* p = args)
                return Module1.GetDllNameAndNameSpace(p, ref cmd, ref dll, ref ns, ref rest);
        }

        [Fact]
        public void CommandLineParts()
        {
            string cmd, dll, ns, rest;
            // The two spaces before x come back as one in the rest.
            Assert.True(Parse("Call MTpro.dll MTpro DATA  x", out cmd, out dll, out ns, out rest));
            Assert.Equal(new[] { "Call", "MTpro.dll", "MTpro", "DATA x" }, new[] { cmd, dll, ns, rest });
            // A quoted DLL path loses its quotes, but a quoted rest keeps them.
            Assert.True(Parse("load \"my dir/a b.dll\" Ns \"q r\"", out cmd, out dll, out ns, out rest));
            Assert.Equal(new[] { "load", "my dir/a b.dll", "Ns", "\"q r\"" }, new[] { cmd, dll, ns, rest });
            // With two words, the first is the DLL and there is no command.
            Assert.True(Parse("a.dll Ns", out cmd, out dll, out ns, out rest));
            Assert.Equal(new[] { "none", "a.dll", "Ns", "" }, new[] { cmd, dll, ns, rest });
            // Both fail: "Call a.dll" lacks a namespace, and a single word gives nothing to take
            // apart.
            Assert.False(Parse("Call a.dll", out cmd, out dll, out ns, out rest));
            Assert.False(Parse("HELLO", out cmd, out dll, out ns, out rest));
        }

        /// <summary>
        /// The host's start runs a plug-in command through the loader: the plug-in gets the
        /// environment, then the command, and draws through the API; then it ends at once, though
        /// the plug-in still has a loader running.
        /// </summary>
        [Fact]
        public void HostStartRunsThePluginCommand()
        {
            string dir = Path.GetDirectoryName(typeof(LoaderTests).Assembly.Location);
            // The whole plug-in command is one quoted argument to CadHost.exe. The host runs under
            // mono from the test output folder, with its output redirected for the asserts.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "CadHost.exe \"Call AlsaZo.Tests.dll AlsaZo.Tests.Plugin HELLO\"")
            {
                WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true
            };
            using (Process p = Process.Start(psi))
            {
                // The wait is capped at 20 s and a hung host is killed, so no stray process
                // outlives the failed assert.
                bool ended = p.WaitForExit(20000);
                if (!ended) p.Kill();
                Assert.True(ended);
                string output = p.StandardOutput.ReadToEnd();
                Assert.Contains("plug-in: got CMegaEnvironment", output);
                Assert.Contains("plug-in MegaMain: AlsaZo.Tests.dll HELLO", output);
                // The 1 is the id the host gave to the line that the plug-in created.
                Assert.Contains("MegaCMD HELLO 1", output);
                // The plug-in's background reader must not have reported before the process ended.
                Assert.DoesNotContain("plug-in box", output);
            }
        }

        /// <summary>
        /// Without DLL and namespace the loader shows its own message and loads nothing.
        /// </summary>
        [Fact]
        public unsafe void CommandWithoutDllEndsWithTheLoaderMessage()
        {
            bool closed = false;
            // The timer ticks every 500 ms on a pool thread. BeginInvoke hands Close to each
            // form's own UI thread, where a form has to be closed.
            using (System.Threading.Timer t = new System.Threading.Timer(_ =>
            {
                try
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        f.BeginInvoke((Action)f.Close);
                        closed = true;
                    }
                }
                catch (InvalidOperationException)
                {
                    // The list changed while the box opened: the next tick closes it.
                }
            }, null, 500, 500))
            {
                // The same text is passed as name and args, and the loader's box blocks this call
                // until the timer closes it.
                fixed (char* p = "HELLO")
                    Assert.Equal(0, Module1.MegaMain(p, p));
            }
            Assert.True(closed);
            // No DLL manager was set up.
            Assert.Null(CLoadedDllManager.sm_DllManager);
        }
    }
}
