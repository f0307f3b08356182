using System;
using System.IO;
using System.Reflection;
using MTpro;
using MTpro.Tests;
using Xunit;

namespace ExportRooms.Tests
{
    [Collection("MTpro")]
    public class Explore
    {
        public Explore(MTproStart s) { }
        [Fact]
        public void Dump()
        {
            Host.Reset();
            Host.Cabinet("P1");
            var x = new MegacadXml();
            typeof(MegacadXml).GetMethod("FillList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(x, null);
            try { new System.Xml.Serialization.XmlSerializer(typeof(MegacadXml)).Serialize(new StringWriter(), x); }
            catch (Exception e) { for (var i = e; i != null; i = i.InnerException) File.AppendAllText("/tmp/hc4.txt", i.GetType().Name + ": " + i.Message + "\n" + i.StackTrace + "\n"); }
        }
    }
}
