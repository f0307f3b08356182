using System;
using System.Collections.Generic;
using System.Linq;
using ElvoRix;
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

        public static IEnumerable<object[]> All()
        {
            var d = new Dictionary<string, Action>
            {
                ["AD"] = AddNutFalz.Add, ["CSI"] = SifonCutting.Create, ["CCH"] = HandleChannel.Execute,
                ["CC"] = CollisionControl.Process, ["EXPL"] = Explode.Execute,
                ["RM"] = Redraw.RedrawMacro, ["RMALL"] = Redraw.RedrawAllMacros,
                ["STR"] = SpecialForms.SnapMacroToCeiling,
                ["INSMACCHG"] = InsertMTproMacroFunc.InsertMTproMacroChange, ["MB"] = BlockFunc.CreateBlock,
                ["UNDO"] = UndoNode.Undo, ["CDHSH"] = MTconnHingeUtils.ConnectOrDisconnectHingesShelvesHoles,
                ["PNTELP"] = () => new PointToElemPar(false).FindElemPar(), ["OBJBUFF"] = ObjectBuffer.Execute,
                ["PEKS"] = () => Parametrise.EditKs(true),
                ["CH"] = Holes.Create, ["CHA"] = Holes.CreateAll, ["SH"] = Holes.Show, ["SHA"] = Holes.ShowAll,
                ["HH"] = Holes.Hide, ["HHA"] = Holes.HideAll, ["MCH"] = Holes.MC_hole, 
                ["MDH"] = Holes.MoveDeleteHoles, ["HW"] = HolesWizardFunc.HolesWizard,
            };
            return d.Select(kv => new object[] { kv.Key, kv.Value });
        }

        [Theory, MemberData(nameof(All))]
        public void Cab(string name, Action a)
        {
            Drawing.Reset();
            Drawing.Cabinet();
            int n = Drawing.Log.Count;
            bool sel = name == "CCH" || name == "MB" || name == "PEKS" || name == "MCH" || name == "MDH";
            Drawing.Picks(sel ? "select 2" : "entity 2", "cancel", "cancel");
            Exception ex = null;
            var shown = Dialogs.Closing(() => { try { a(); } catch (Exception e) { ex = e; } });
            o.WriteLine(name + " dialogs: " + string.Join(" / ", shown));
            o.WriteLine(name + " log: " + string.Join(" / ", Drawing.Log.Skip(n)));
            o.WriteLine(name + " ents: " + string.Join(",", Drawing.Entities.Select(e => e.id + ":" + e.type)) + " ex: " + ex);
            var m = new MTproMacroList(true, true, false);
            o.WriteLine(name + " macs: " + string.Join(",", m.Select(x => x.name + " holes " + x.BasicInfo.DrawHoles + "/" + x.BasicInfo.HolesCreated)));
            Assert.True(false);
        }
    }
}
