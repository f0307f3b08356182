/*
 * Checks how the Ks value moves an element's origin along x, once for a prism on its own and once
 * for a cuboid inside a parent turned 180°. Each test sets sizes, switches Ks and reads the
 * resulting x. The constructor first makes sure the shared language table exists, because the
 * nodes take their parameter captions from it.
 */
using System.Runtime.Serialization;
using ElvoRix.MTpro;
using VelraLin.LanguageSupport;
using Xunit;

namespace ElvoRix.Tests
{
    /// <summary>
    /// The element coordinate systems (Ks) that placement and the 180° turn rules name.
    /// </summary>
    public class CoordinateSystemTests
    {
        /// <summary>
        /// GetUninitializedObject builds the table without running its constructor, so its fields
        /// stay at their defaults. The null check keeps any instance that was already set up.
        /// </summary>
        public CoordinateSystemTests()
        {
            // Parameter captions come from the language table; an empty one gives the defaults.
            if (LangSupp.MTpro == null)
                LangSupp.MTpro = (LangSupp)FormatterServices.GetUninitializedObject(typeof(LangSupp));
        }

        [Fact]
        public void RightBottomSystemKeepsXOnTheLeftFace()
        {
            PrismNode prism = new PrismNode("P");
            prism.X.Value = 100;
            prism.T.Value = 18;

            // Ks 3 moves the origin by the thickness: 100 + 18 = 118.
            prism.Ks.Value = 3;
            prism.InitializeEcs();
            Assert.Equal(118, prism.ElemEcs.Origin.x, 6);

            // Ks 1 keeps the origin at X. InitializeEcs has to run again after every Ks change for
            // ElemEcs to follow.
            prism.Ks.Value = 1;
            prism.InitializeEcs();
            Assert.Equal(100, prism.ElemEcs.Origin.x, 6);
        }

        [Fact]
        public void TurnedParentShiftsByTheSizeAlongX()
        {
            ComplexNode parent = new ComplexNode("C");
            parent.Rz.Value = 180;
            parent.W.Value = 600;
            CuboidNode part = parent.Nodes.Add(new CuboidNode("E"), false) as CuboidNode;
            part.X.Value = 500;
            part.L.Value = 300;

            // TransformedX is read straight after each Ks change, with no InitializeEcs call. The
            // expected values step by L: 500 − 300 = 200 for Ks 1, another 300 less, −100, for Ks
            // 3, while Ks 2 keeps X at 500.
            part.Ks.Value = 1;
            Assert.Equal(200, part.TransformedX, 6);
            part.Ks.Value = 3;
            Assert.Equal(-100, part.TransformedX, 6);
            part.Ks.Value = 2;
            Assert.Equal(500, part.TransformedX, 6);
        }
    }
}
