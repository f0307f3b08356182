using ElvoRix.MTpro;
using MTpro.Tests;

namespace ExportRooms.Tests
{
    /// <summary>What the drawings of these tests hold.</summary>
    public static class Drawing
    {
        /// <summary>
        /// A cabinet built as the construction code builds a position: a 600 x 560 x 720 position
        /// holding one 720 x 560 x 18 side, placed at x.
        /// </summary>
        public static MTproMacro Cabinet(string name, double x = 0)
        {
            // The host asks where to place the new position.
            Host.Picks("point " + x + " 0 0");
            var pos = new PositionNode(name, 600, 560, 720);
            var side = new CuboidNode("Side");
            side.L.Value = 720; side.W.Value = 560; side.T.Value = 18; side.Ks.Value = 1;
            pos.Nodes.Add(side, false);
            return MTproMacro.Create(pos, new MTproBasicInfo(name));
        }
    }
}
