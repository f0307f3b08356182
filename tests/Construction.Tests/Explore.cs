using System.Linq;
using ElvoRix;
using ElvoRix.MTpro;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    [Collection("MTpro")]
    public class Explore
    {
        public Explore(MTproStart start) { }

        [Fact]
        public void Dump2()
        {
            ConstructionTests.AddOutlinePosition("P1");
            ConstructionTests.AddBoard();
            var log = new System.Collections.Generic.List<string>();
            log.Add("last " + Macro3D.FindLastId(1));
            log.AddRange(Host.Entities.Select(e => e.type + " " + e.id));
            System.IO.File.WriteAllLines("/tmp/hc1.explore", log);
        }

        [Fact]
        public void Dump1()
        {
            ConstructionTests.AddOutlinePosition("P1");
            uint line = Host.Entities.First(e => e.type == AlsaZo.MegaType.MT_LINE).id;
            Host.Picks("entity " + line);
            var log = new System.Collections.Generic.List<string>();
            var ent = new MtEntity(AlsaZo.MegaTypeFlags.chk_mac);
            log.Add("click " + ent.ClickLoopMac() + " master " + ent.MasterMacId + " sub " + ent.SubMacId + " ent " + ent.Ent?.id);
            var shown = MTpro.Tests.Dialogs.Closing(() =>
            {
                var m = MTproMacro.Create(ent);
                log.Add("m " + (m == null) + " bi " + (m?.BasicInfo == null) + " node " + (m?.NodeData == null) + " fembed " + m?.Fembed?.fname);
            });
            log.AddRange(shown);
            System.IO.File.WriteAllLines("/tmp/hc1.explore", log);
        }
    }
}
