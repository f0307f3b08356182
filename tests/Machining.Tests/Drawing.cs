using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AlsaZo;
using ElvoRix.MTpro;

namespace MTpro.Tests
{
    /// <summary>
    /// The CAD host stand-in's drawing (internal class Module1 in AlsaZo.dll): emptied before a
    /// test, scripted picks handed in, entities and the record read back.
    /// </summary>
    public static class Drawing
    {
        private static readonly Type module1 = typeof(CMegaInterface).Assembly.GetType("Module1");

        private static object Field(string name)
        {
            return module1.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>Empties the drawing; the picks are answered from these lines.</summary>
        public static void Reset(params string[] picks)
        {
            module1.GetMethod("ResetDrawing", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            Picks(picks);
        }

        /// <summary>The next picks are answered from these lines (then cancel).</summary>
        public static void Picks(params string[] picks)
        {
            string file = Path.Combine(Path.GetTempPath(), "machining-picks.txt");
            File.WriteAllLines(file, picks);
            module1.GetField("PicksFile", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, file);
            module1.GetField("sm_picks", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        public static List<CMegaEntity> Entities
        {
            get
            {
                var ents = (IDictionary)Field("sm_entities");
                return ((List<uint>)Field("sm_order")).Select(id => (CMegaEntity)ents[id]).ToList();
            }
        }

        public static List<CMegaMacro> Macros { get { return Entities.OfType<CMegaMacro>().ToList(); } }

        public static List<string> Log { get { return (List<string>)Field("sm_log"); } }

        /// <summary>
        /// A cabinet position (600 x 560 x 720) with its left side (Ks 4, 720 x 560 x 18), built by
        /// the project's construction code: macro header, the side's solid (id 2), end, tree file.
        /// </summary>
        public static MTproMacro Cabinet(string name = "P1")
        {
            var pos = new PositionNode(name, 600, 560, 720);
            var side = new CuboidNode("Side");
            side.Ks.Value = 4;
            side.L.Value = 720;
            side.W.Value = 560;
            side.T.Value = 18;
            pos.Nodes.Add(side, false);
            return MTproMacro.Create(pos, new MTproBasicInfo(name) { Width = 600, Depth = 560, Height = 720 });
        }
    }
}
