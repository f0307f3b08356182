using System;
using System.Linq;
using ElvoRix.MTpro;
using Xunit;
using Xunit.Abstractions;

namespace MTpro.Tests
{
    [Collection("MTpro")]
    public class Explore
    {
        private readonly ITestOutputHelper o;
        public Explore(MTproStart s, ITestOutputHelper o) { this.o = o; }

        [Fact]
        public void Cab()
        {
            Drawing.Reset();
            MTproMacro mac = null;
            var shown = Dialogs.Closing(() => {
                var p = new PositionNode("P1", 600, 560, 720);
                var side = new CuboidNode("Side"); side.Ks.Value = 4; side.L.Value = 720; side.W.Value = 560; side.T.Value = 18;
                p.Nodes.Add(side, false);
                mac = MTproMacro.Create(p, new MTproBasicInfo("P1") { Width = 600, Depth = 560, Height = 720 });
                Drawing.Picks("entity 5", "cancel");
                Holes.Show();
            });
            o.WriteLine("dialogs: " + string.Join(" / ", shown));
            o.WriteLine(string.Join("\n", Drawing.Entities.Select(e => e.id + " " + e.type + " " + e.GetType().Name + " appl " + (e.appl == null ? "" : e.appl.id + "/" + e.appl.L1))));
            o.WriteLine(string.Join("\n", Drawing.Log));
            Assert.True(false);
        }
    }
}
