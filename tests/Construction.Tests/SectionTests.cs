using System.Linq;
using AlsaZo;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    /// <summary>PPTS: the preview of a picked open section split into equal parts.</summary>
    [Collection("MTpro")]
    public class SectionTests
    {
        public SectionTests(MTproStart start)
        {
        }

        [Fact]
        public void PPTS_MarksTheSplitPointsOfThePickedSection()
        {
            Host.Reset("area 0 0 1000 0");

            Assert.Empty(Answer.Dialogs(f => false, () => MTpro.Construction.SplitPPT(MTpro.DrawPPtemplate.OpenSection)));
            // A cross at each of the 11 split points, 100 apart along the section.
            var crosses = Host.Entities.OfType<CMegaPoint>().Select(p => p.ecs.Origin).ToList();
            Assert.Equal(Enumerable.Range(0, 11).Select(i => i * 100d), crosses.Select(p => p.x).OrderBy(x => x));
            Assert.All(crosses, p => Assert.Equal(0d, p.y, 6));
        }

        [Fact]
        public void PPTS_WithTheAreaPickCancelled_DrawsNothing()
        {
            Host.Reset("cancel");

            Assert.Empty(Answer.Dialogs(f => false, () => MTpro.Construction.SplitPPT(MTpro.DrawPPtemplate.OpenSection)));
            Assert.Empty(Host.Entities);
        }
    }
}
