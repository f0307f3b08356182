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
        private readonly Out o = new Out();
        public Explore(MTproStart s) { }

        [Fact]
        public void Dump()
        {
            Host.Reset();
            var shown = Dialogs.Closing(() =>
            {
                var p = new PositionNode("P1", 600, 560, 720);
                var c = new CuboidNode("Side");
                c.L.Value = 720; c.W.Value = 560; c.T.Value = 18; c.Ks.Value = 1;
                if (Environment.GetEnvironmentVariable("WITHC") != null) p.Nodes.Add(c, false);
                var m = MTproMacro.Create(p, new MTproBasicInfo("P1"));
                o.WriteLine("macro " + (m == null ? "null" : m.id.ToString()));
            });
            foreach (var s in shown) o.WriteLine("shown " + s);
            foreach (var e in Host.Entities()) o.WriteLine(e.id + " " + e.type + " " + e.GetType().Name);
            foreach (var l in Host.Log()) o.WriteLine("log " + l);
        }
    }
}
namespace ExportRooms.Tests
{
    public class Out { public void WriteLine(string s) { System.IO.File.AppendAllText("/tmp/hc4.txt", s + "\n"); } }
}
