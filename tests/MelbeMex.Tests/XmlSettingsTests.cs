using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using ElvoRix.MTpro;
using VelraLin;
using Xunit;

namespace MelbeMex.Tests
{
    /// <summary>
    /// XmlSettings beyond the plain file round trip: the line list a macro keeps its info in, and
    /// the encrypted read path as far as it goes without a key.
    /// </summary>
    public class XmlSettingsTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "xmlsettings-" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void InfoLines_ReadBackUpToTheRootsClosingLine()
        {
            Global.SettingsData = (SettingsData)FormatterServices.GetUninitializedObject(typeof(SettingsData));
            var list = new List<string>();
            XmlSettings.WriteToXmlList(list, new MTproBasicInfo("P1") { Description = "Cabinet", QtyOrdered = 3 });

            // No declaration line, and the root's closing tag is the last line.
            Assert.StartsWith("<MTproBasicInfo", list[0]);
            Assert.Equal("</MTproBasicInfo>", list[list.Count - 1]);
            int count = list.Count;

            // Lines a macro holds after the block are dropped from the list, the declaration the
            // read adds is taken out again.
            list.Add("OTHER=1");
            var info = (MTproBasicInfo)XmlSettings.ReadFromXmlList(list, typeof(MTproBasicInfo));
            Assert.Equal("P1", info.PosName);
            Assert.Equal("Cabinet", info.Description);
            Assert.Equal(3, info.QtyOrdered);
            Assert.Equal(count, list.Count);

            Assert.Null(XmlSettings.ReadFromXmlList(new List<string> { "<MTproBasicInfo>" }, typeof(MTproBasicInfo)));
            Assert.Null(XmlSettings.ReadFromXmlList(new List<string>(), typeof(MTproBasicInfo)));
            Assert.Null(XmlSettings.ReadFromXmlString("not xml", typeof(MTproBasicInfo)));
        }

        [Fact]
        public void EncryptedRead_RefusesAFileWithoutTheMark()
        {
            File.WriteAllText(file, "MTSX");
            Assert.Null(XmlSettings.ReadEncryptedFile(file, XmlSettings.KEY, XmlSettings.MAGIC));
            File.WriteAllText(file, "MTSXDEC and more text");
            Assert.Null(XmlSettings.ReadEncryptedFile(file, XmlSettings.KEY, XmlSettings.MAGIC));

            // A file that is neither XML nor marked: both errors are shown and nothing is read.
            object read = null;
            List<string> shown = Dialogs.Closing(() => read = XmlSettings.ReadFromXmlFile(file, typeof(MTproBasicInfo)));
            Assert.Null(read);
            Assert.Equal(2, shown.Count);
            Assert.Equal("MessageBox: Error on deserialization file " + file, shown[0]);

            // A file that is not there is no error.
            Assert.Null(XmlSettings.ReadFromXmlFile(file + ".none", typeof(MTproBasicInfo)));
        }
    }
}
