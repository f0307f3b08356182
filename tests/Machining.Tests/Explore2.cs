using System;
using System.Linq;
using ElvoRix.MTpro;
using Xunit;
using Xunit.Abstractions;

namespace MTpro.Tests
{
    [Collection("MTpro")]
    public class Explore2
    {
        private readonly ITestOutputHelper o;
        public Explore2(MTproStart s, ITestOutputHelper o) { this.o = o; }

        [Fact]
        public void Mac()
        {
            Drawing.Reset();
            var li = new System.Collections.Generic.List<string>();
            try { VelraLin.XmlSettings.WriteToXmlList(li, new MTproBasicInfo("P1")); } catch (Exception e) { o.WriteLine(e.ToString()); }
            o.WriteLine("ser " + li.Count + " " + string.Join("|", li.Take(3)));
            var mm = Drawing.Cabinet();
            o.WriteLine("Info " + mm.Info.Count + " " + string.Join("|", mm.Info.Take(3)) + " info " + (mm.info == null ? "null" : mm.info.Length.ToString()));
            o.WriteLine(string.Join("\n", Drawing.Log));
            var m = Drawing.Macros[0];
            o.WriteLine("name " + m.name + " info " + (m.info == null ? "null" : string.Join("|", m.info)) + " inv " + m.IsInvisible);
            o.WriteLine("is3d " + new AlsaZo.Macro(m).Is3D);
            try { var x = new MTproMacro(m, true); o.WriteLine("bi " + (x.BasicInfo == null) + " nd " + (x.NodeData == null) + " fe " + (x.Fembed == null ? "" : x.Fembed.fname)); } catch (Exception e) { o.WriteLine(e.ToString()); }
            try { var l = new MTproMacroList(true, true, false); o.WriteLine("count " + l.Count); } catch (Exception e) { o.WriteLine(e.ToString()); }
            Assert.True(false);
        }
    }
}
