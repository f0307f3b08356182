using System.IO;
using System.Linq;
using AlsaZo;
using MTpro;
using MTpro.Tests;
using Xunit;

namespace ExportRooms.Tests
{
    /// <summary>EXML, IXML, MR, PR, EXSTL: the drawing written out or read in.</summary>
    [Collection("MTpro")]
    public class ExportTests
    {
        public ExportTests(MTproStart start) { }

        [Fact]
        public void Exml_WritesTheCabinetMacroWithItsBody()
        {
            // The fixed path F:\poppro.xml is the relative path "F:/poppro.xml" here.
            Directory.CreateDirectory("F:");
            File.Delete("F:/poppro.xml");
            Host.Reset();
            var shown = Dialogs.Closing(() => { Host.Cabinet("P1"); new MegacadXml().Save(); }); File.WriteAllLines("/tmp/hc4.txt", shown); Assert.Empty(shown);

            string xml = File.ReadAllText("F:/poppro.xml");
            File.AppendAllText("/tmp/hc4.txt", xml);
            Assert.Contains("P1", xml);
        }
    }
}
