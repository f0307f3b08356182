using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AlsaZo;
using MTpro.Tests;
using Xunit;

namespace ExportRooms.Tests
{
    /// <summary>The CAD host stand-in's drawing and scripted picks (internal to AlsaZo), reached by reflection.</summary>
    public static class Host
    {
        private static readonly Type module1 = typeof(CMegaEntity).Assembly.GetType("Module1", true);

        private static object Field(string name)
        {
            return module1.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>Empties the drawing and answers the next picks from these lines.</summary>
        public static void Reset(params string[] picks)
        {
            module1.GetMethod("ResetDrawing", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, picks);
            module1.GetField("PicksFile", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, file);
        }

        public static List<CMegaEntity> Entities()
        {
            var list = new List<CMegaEntity>();
            var all = (IDictionary)Field("sm_entities");
            foreach (uint id in (IEnumerable)Field("sm_order")) list.Add((CMegaEntity)all[id]);
            return list;
        }

        public static List<string> Log()
        {
            return (List<string>)Field("sm_log");
        }
    }
}
