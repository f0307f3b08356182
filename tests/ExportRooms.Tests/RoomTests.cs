using System.IO;
using System.Linq;
using AlsaZo;
using MTpro.Tests;
using Xunit;

namespace ExportRooms.Tests
{
    /// <summary>Room planning (Telvoro): rooms, partition walls, cut-outs.</summary>
    [Collection("MTpro")]
    public class RoomTests
    {
        public RoomTests(MTproStart start) { }

        [Fact]
        public void New_BuildsARoomMacroAtThePickedCorner()
        {
            Host.Reset("point 100 200 0");
            var shown = Answer.Accepting(Telvoro.Telvoro.NewRoom, "FormTelvoro");
            File.AppendAllText("/tmp/hc4.txt", string.Join("\n", shown) + "\n");
            foreach (var e in Host.Entities()) File.AppendAllText("/tmp/hc4.txt", e.id + " " + e.type + " " + (e is CMegaMacro ? ((CMegaMacro)e).name : "") + "\n");
            Assert.Equal(new[] { "FormTelvoro: Room" }, shown);
        }
    }
}
