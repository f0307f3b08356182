using System;
using System.Collections.Generic;
using System.IO;
using ElvoRix.MTpro;
using VelraLin;
using Xunit;

namespace MelbeMex.Tests
{
    /// <summary>
    /// XmlSettings beyond the plain file round trip: the line list that variables and macro info
    /// are kept in, and the encrypted read path as far as it goes without a key.
    /// </summary>
    public class XmlSettingsTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "xmlsettings-" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void ParameterLines_ReadBackUpToTheRootsClosingLine()
        {
            // The lines the variables screen copies and pastes.
            var list = new List<string>();
            XmlSettings.WriteToXmlList(list, new List<Parameter> { new ParFloat("A") { Value = 2.5 }, new ParString { Name = "B", Value = "x" } });

            // No declaration line, and the root's closing tag is the last line.
            Assert.StartsWith("<ArrayOfParameter", list[0]);
            Assert.Equal("</ArrayOfParameter>", list[list.Count - 1]);
            int count = list.Count;

            // Lines after the block are dropped from the list; the declaration the read adds is
            // taken out again.
            list.Add("OTHER=1");
            var read = (List<Parameter>)XmlSettings.ReadFromXmlList(list, typeof(List<Parameter>));
            Assert.Equal(2.5, Assert.IsType<ParFloat>(read[0]).Value);
            Assert.Equal("x", Assert.IsType<ParString>(read[1]).Value);
            Assert.Equal(count, list.Count);

            Assert.Null(XmlSettings.ReadFromXmlList(new List<string> { "<ArrayOfParameter>" }, typeof(List<Parameter>)));
            Assert.Null(XmlSettings.ReadFromXmlList(new List<string>(), typeof(List<Parameter>)));
            Assert.Null(XmlSettings.ReadFromXmlString("not xml", typeof(List<Parameter>)));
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
            List<string> shown = Dialogs.Closing(() => read = XmlSettings.ReadFromXmlFile(file, typeof(List<Parameter>)));
            Assert.Null(read);
            Assert.Equal(2, shown.Count);
            Assert.Equal("MessageBox: Error on deserialization file " + file, shown[0]);

            // A file that is not there is no error.
            Assert.Null(XmlSettings.ReadFromXmlFile(file + ".none", typeof(List<Parameter>)));
        }

        [Fact]
        public void ScriptWrite_LeavesAnUnreadableScriptAsItIs_AndStartsAnEmptyOne()
        {
            File.WriteAllText(file, "not a script");
            Assert.Throws<InvalidOperationException>(() => Script.Write(new Script.Data { Key = "M1" }, file));
            Assert.Equal("not a script", File.ReadAllText(file));

            File.WriteAllText(file, "");
            Script.Write(new Script.Data { Key = "M1" }, file);
            Assert.Equal("M1", Assert.Single(Script.Read(file).DataList).Key);
        }
    }
}
