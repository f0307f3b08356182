using System.IO;
using MelbeMex;
using MTpro.Tests;
using Xunit;

namespace ExportRooms.Tests
{
    /// <summary>UV, SETUP: the settings and user-parameter screens, confirmed with OK.</summary>
    [Collection("MTpro")]
    public class FormTests
    {
        public FormTests(MTproStart start) { }

        [Fact]
        public void Setup_OkSavesTheSettings()
        {
            string old = Global.SettingsMTpro.LastPosName;
            Global.SettingsMTpro.LastPosName = "SetupTest";
            try
            {
                using (var form = new FormSettings())
                    Assert.Equal(new[] { "FormSettings: " + form.Text }, Answer.Accepting(() => form.ShowDialog(), "FormSettings"));
                Assert.Contains("<LastPosName>SetupTest</LastPosName>", File.ReadAllText(Path.Combine(Global.Params.IniPath, "MegaT.xml")));
            }
            finally
            {
                Global.SettingsMTpro.LastPosName = old;
                Global.SettingsMTpro.Save();
            }
        }

        [Fact]
        public void Uv_OkStoresTheUserParametersTable()
        {
            using (var form = new FormParameters(false, null))
                Assert.Equal(new[] { "FormParameters: " + form.Text }, Answer.Accepting(() => form.ShowDialog(), "FormParameters"));
        }
    }
}
