using System;
using System.Linq;
using ElvoRix.MTpro;
using MTpro.Tests;
using Xunit;
using Xunit.Abstractions;

namespace ListsTools.Tests
{
    [Collection("MTpro")]
    public class Explore
    {
        private readonly ITestOutputHelper o;
        public Explore(MTproStart start, ITestOutputHelper o) { this.o = o; }

        [Fact]
        public void Cabinet()
        {
            Host.Reset();
            var props = new FormAddElementProperties { Name = "Side", ElementType = FormAddElementElements.Cuboid, Length = 720, Width = 560, Thick = 19 };
            var shown = MTpro.Tests.Dialogs.Closing(() =>
            {
                var en = AddElementFunc.CreateCuboid(props, "Side", 1, null);
                AddElementFunc.CreateNewPosition(en, props);
            });
            o.WriteLine(string.Join("\n", shown));
            foreach (var e in Host.Entities) o.WriteLine(e.GetType().Name + " " + e.attr.iID);
            o.WriteLine(string.Join("\n", Host.Log));
            o.WriteLine("macros: " + string.Join(",", new MTproMacroList(true, true, false).Select(m => m.name)));
            var shown2 = MTpro.Tests.Dialogs.Closing(() => { MelbeMex.Global.CorrectCurrentCulture(); JointCache.Clear(); MelbeMex.Global.ClearCache(); MelbeMex.Global.Mgt = ElvoRix.Mgt.Create(); MTpro.ElementList.Show(ElvoRix.EInfoListTypes.All); });
            Host.Log.Clear();
            o.WriteLine(string.Join("\n", shown2));
            o.WriteLine(string.Join("\n", Host.Log));
            o.WriteLine("offer " + MelbeMex.Global.Mgt.Offer);
            Assert.True(false);
        }
    }
}
