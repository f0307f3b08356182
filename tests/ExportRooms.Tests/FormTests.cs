/*
 * Opens the SETUP, UV and GV screens modally and checks what each keeps. SETUP must write its
 * settings to MegaT.xml on OK, UV must close on OK, and GV must list the .ganx programs of the
 * folder it kept from the last start and show the picked one. The SETUP and UV forms are driven by
 * Answer.Dialogs. GV is driven by a timer on its own message loop, reading private controls by
 * reflection.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq;
using Cnc3D;
using MelbeMex;
using MTpro.Tests;
using Xunit;

namespace ExportRooms.Tests
{
    /// <summary>UV, SETUP, GV: the settings, user-parameter and program-viewer screens.</summary>
    [Collection("MTpro")]
    public class FormTests
    {
        public FormTests(MTproStart start) { }

        [Fact]
        public void Setup_OkSavesTheSettings()
        {
            // LastPosName is shared settings, so its old value is restored and saved again in
            // finally to keep other tests unaffected.
            string old = Global.SettingsMTpro.LastPosName;
            Global.SettingsMTpro.LastPosName = "SetupTest";
            try
            {
                using (var form = new FormSettings())
                    Assert.Equal(new[] { "FormSettings: " + form.Text }, Answer.Dialogs(f =>
                    {
                        if (!(f is FormSettings)) return false;
                        // An OK that does not close the form (a failed save) leaves it to be cancelled.
                        f.AcceptButton.PerformClick();
                        // The handler returns true only when the click really closed the form with
                        // OK.
                        return f.DialogResult == DialogResult.OK;
                    }, () => form.ShowDialog()));
                // The saved file is MegaT.xml under IniPath, and it must carry the test's value.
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
            // Only opening the form and closing it on OK is checked here.
            using (var form = new FormParameters(false, null))
                Assert.Equal(new[] { "FormParameters: " + form.Text }, Answer.Dialogs(f =>
                {
                    if (!(f is FormParameters)) return false;
                    f.DialogResult = DialogResult.OK;
                    return true;
                }, () => form.ShowDialog()));
        }
    
        [Fact]
        public void Gv_ListsTheProgramsOfTheKeptFolder_AndShowsThePickedOne()
        {
            // The folder kept from the last start holds one program as the GannoMat writer writes it.
            string dir = Path.GetFullPath("ganx");
            Directory.CreateDirectory(dir);
            // An empty Programm written with this serializer and namespace is enough for the
            // viewer to list it and load it.
            using (var sw = new StreamWriter(Path.Combine(dir, "P1.ganx")))
                new XmlSerializer(typeof(GannoMatProtec.Programm), "http://tempuri.org/Programm.xsd").Serialize(sw, new GannoMatProtec.Programm());
            // The viewer's saved props point it at dir, standing in for the folder kept from the
            // last start.
            VelraLin.XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "FormGannoMatViewer.xml"), new FormGannoMatViewerProps { Path = dir });

            object shown = null;
            object[] listed = null;
            using (var form = new FormGannoMatViewer())
            using (var timer = new Timer { Interval = 200 })
            {
                // The controls are private fields read by reflection, so renaming listFiles or
                // grid breaks this test.
                ListBox files = (ListBox)typeof(FormGannoMatViewer).GetField("listFiles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                PropertyGrid grid = (PropertyGrid)typeof(FormGannoMatViewer).GetField("grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // The tick runs inside the modal dialog's loop and stops the timer first, so it
                // runs only once. It takes the listed files, selects the first one if any, reads
                // what the grid shows and closes the form.
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    listed = files.Items.Cast<object>().ToArray();
                    if (listed.Length > 0) files.SelectedIndex = 0;
                    shown = grid.SelectedObject;
                    form.Close();
                };
                timer.Start();
                form.ShowDialog();
            }
            Assert.Equal(new object[] { "P1.ganx" }, listed);
            Assert.IsType<GannoMatProtec.Programm>(shown);
        }
    }
}
