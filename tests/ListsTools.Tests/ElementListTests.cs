using System.Linq;
using AlsaZo;
using ElvoRix;
using MTpro.Tests;
using Xunit;

namespace ListsTools.Tests
{
    /// <summary>The element lists of MTpro.ElementList: SEMIN; the element numbers in the drawing: ITMAN.</summary>
    [Collection("MTpro")]
    public class ElementListTests
    {
        public ElementListTests(MTproStart start)
        {
        }

        [Fact]
        public void SEMIN_ShowsThePickedElement_UntilThePickIsCancelled()
        {
            uint board = ToolsTests.Cabinet();
            Host.Picks("entity " + board);

            Assert.Equal(new[] { "FormOrdersMini" }, Command.Run(MTpro.ElementList.ShowMini).Select(s => s.Split(':')[0]));
        }
    
        [Fact]
        public void ITMAN_NumbersThePickedElement_AndLabelsIt()
        {
            uint board = ToolsTests.Cabinet();
            ushort iid = CMegaEntity.GetEntity(board).attr.iID;
            Host.Picks("entity " + board, "point 100 100 0");
            int asked = 0;

            var shown = Command.Run(() => new InfoText().DrawText(InfoTextTypes.ElementNr, true, "MAN"), f => asked++ == 0 && LayoutTests.Input(f, "7"));

            // The next number is asked for again, and that box is closed.
            Assert.Equal(2, shown.Count);
            Assert.Equal(7, new EInfo(iid).ElemNr);
            Assert.Equal("7", Host.Entities.OfType<CMegaTextLine>().Single().str);
            Assert.Single(Host.Entities.OfType<CMegaPolyLine>());
        }
    }
}
