/*
 * Tests copying a macro from the FTP server's Mac folder into the local macro folder. The
 * constructor fills the static Global and LangSupp objects, writes the macro under the server root
 * and points the Ftp statics at the test server. The test expects the copy to open no dialog.
 * Dispose restores the Ftp statics and deletes both files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using VelraLin.LanguageSupport;
using Xunit;

namespace MelbeMex.Tests
{
    /// <summary>
    /// The data manager's copy of a material's macro from the server's Mac folder, against the
    /// local FTP server of .ci/ftp-server (root /tmp/ftproot) through its upload account.
    /// </summary>
    public class ServerMacroTests : IDisposable
    {
        private const string ServerMac = "/tmp/ftproot/Mac";
        private readonly string name = "mmtest-" + Guid.NewGuid().ToString("N") + ".mac";
        private readonly string macPath = Path.Combine(Path.GetTempPath(), "mac-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saves the static FTP settings the constructor overwrites, so Dispose can put them back
        /// for later test classes.
        /// </summary>
        private readonly string address = Ftp.FtpAddress, user = Ftp.FtpUserName;

        public ServerMacroTests()
        {
            // The object is created without running its constructor, so only MacPath and Language
            // get values.
            Global.Params = (Global)FormatterServices.GetUninitializedObject(typeof(Global));
            Global.Params.MacPath = macPath;
            LangSupp.Data = (LangSupp)FormatterServices.GetUninitializedObject(typeof(LangSupp));
            Directory.CreateDirectory(ServerMac);
            File.WriteAllText(Path.Combine(ServerMac, name), "point 0 0 0");
            Ftp.FtpAddress = "ftp://files.example//";
            Ftp.FtpUserName = "upload@files.example";
        }

        public void Dispose()
        {
            Ftp.FtpAddress = address;
            Ftp.FtpUserName = user;
            File.Delete(Path.Combine(ServerMac, name));
            // The folder exists only if the copy created it.
            if (Directory.Exists(macPath)) Directory.Delete(macPath, true);
        }

        [Fact]
        public void InEnglish_TheMacroIsDownloadedUnderItsName()
        {
            Global.Params.Language = Languages.English;

            List<string> shown = Dialogs.Closing(() => ManagerHelper.CopyMacFileFromFtp(name));

            Assert.Empty(shown);
            Assert.Equal("point 0 0 0", File.ReadAllText(Path.Combine(macPath, name)));
        }
    }
}
