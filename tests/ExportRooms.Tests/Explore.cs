using System;
using System.Linq;
using AlsaZo;
using ElvoRix.MTpro;
using MTpro.Tests;
using Xunit;
using Xunit.Abstractions;

namespace ExportRooms.Tests
{
    [Collection("MTpro")]
    public class Explore
    {
        private readonly ITestOutputHelper o;
        public Explore(MTproStart s, ITestOutputHelper o) { this.o = o; }

        [Fact]
        public void Dump()
        {
            Host.Reset();
            var shown = Dialogs.Closing(() =>
            {
                var p = new PositionNode("P1", 600, 560, 720);
                var c = new CuboidNode("Side");
                c.L.Value = 720; c.W.Value = 560; c.T.Value = 18; c.Ks.Value = 1;
                p.Nodes.Add(c, false);
                var m = MTproMacro.Create(p, new MTproBasicInfo("P1"));
                o.WriteLine("macro " + (m == null ? "null" : m.id.ToString()));
            });
            foreach (var s in shown) o.WriteLine("shown " + s);
            foreach (var e in Host.Entities()) o.WriteLine(e.id + " " + e.type + " " + e.GetType().Name);
            foreach (var l in Host.Log()) o.WriteLine("log " + l);
        }
    }
}
