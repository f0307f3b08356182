using System.Reflection;
using Cnc3D;
using MelbeMex;
using VelraLin.LanguageSupport;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>
    /// The start (MegaInvoke's ten steps) and the licence check in front of the commands. There is
    /// no MTpro.lic here, so the start makes a licence of its own with every module unregistered.
    /// </summary>
    [Collection("MTpro")]
    public class StartTests
    {
        private readonly MTproStart start;

        public StartTests(MTproStart start)
        {
            this.start = start;
        }

        [Fact]
        public void Start_RunsItsSteps_AndDataOpensTheDataScreen()
        {
            // No step failed (each failure shows an error box), the last one ran, and the language
            // tables came from the program folder.
            Assert.Empty(start.Shown);
            Assert.NotNull(Cnc.ElementList);
            Assert.Equal("Module not registered!", LangSupp.Data.LoadString("Msg.ModulNotRegistered", ""));
            Assert.All(Global.CopyProtection.Modules, m => Assert.True(m.Unregistered));

            // DATA is on the list of commands that pass the basic licence check.
            Assert.Equal(new[] { "FormData: Data" }, Dialogs.Closing(() => start.Invoke.MegaMain("MTpro.dll", "DATA")));
        }

        [Fact]
        public void CommandBehindTheLicence_EndsAtTheCheck()
        {
            // As on the first command after the start, when the check shows its message; AP would
            // open its position dialog next.
            typeof(MegaInvoke).GetField("copyProtectionMessage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(start.Invoke, true);

            Assert.Equal(new[] { "MessageBox: Module not registered!" }, Dialogs.Closing(() => start.Invoke.MegaMain("MTpro.dll", "AP")));
        }
    }
}
