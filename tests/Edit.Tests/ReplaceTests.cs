using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;
using MelbeMex;
using MTpro.Tests;
using Xunit;
using static Edit.Tests.ExchangeTests;

namespace Edit.Tests
{
    /// <summary>The commands that replace the materials of fittings: CHAN, CL, CP, CE, CLI, CHP.</summary>
    [Collection("MTpro")]
    public class ReplaceTests
    {
        public ReplaceTests(MTproStart start)
        {
        }

        /// <summary>
        /// Runs the command: its first question answered "All", the replacement dialog with the
        /// first material replaced by newKey; returns what opened.
        /// </summary>
        private static string[] Replacing(System.Action command, string newKey)
        {
            return Command.Run(command, form =>
            {
                if (form is VelraLin.CustomMessageBox)
                    Answer.Controls(form).OfType<Button>().First(b => b.Name == "btn1").PerformClick();
                else if (form is MTpro.FormReplaceMatHoles)
                {
                    Answer.Controls(form).OfType<DataGridView>().Single().Rows[0].Cells[1].Value = newKey;
                    Answer.Press(form, "OK");
                }
                else return false;
                return true;
            }).Select(s => s.StartsWith("MessageBox") ? s : s.Split(':')[0]).ToArray();
        }

        [Fact]
        public void CHAN_ReplacesTheHandleMaterial()
        {
            Host.Reset();
            Fitting("EHAN128", DrillTypes.Handle, 9201);
            Fitting("EHAN160", DrillTypes.Handle, 9202);
            var handle = new MTHandle();
            handle.Mat.Value = "EHAN128";
            Cabinet("P1", 600, 0, ElementTypes.DoorLeft, handle);

            Assert.Equal(new[] { "CustomMessageBox", "FormReplaceMatHoles", "MessageBox: Zamenjava je končana!" }, Replacing(() => MTpro.Edit.ReplaceHolesMaterial(new MTHandle()), "EHAN160"));
            Assert.Equal("EHAN160", Door("P1").Nodes.OfType<MTHandle>().Single().Mat.StringValue);
        }

        /// <summary>
        /// A profile macro in the macro folder: a closed outline of 20 x 40 (saved through the host,
        /// which keeps its entities).
        /// </summary>
        private static void ProfileMacro(string file)
        {
            var outline = new AlsaZo.CMegaPolyLine
            {
                ppt = new[] { new AlsaZo.CPolyPt(0, 0, 0), new AlsaZo.CPolyPt(0, 20, 0), new AlsaZo.CPolyPt(0, 20, 40), new AlsaZo.CPolyPt(0, 0, 40), new AlsaZo.CPolyPt(0, 0, 0) }
            };
            var mac = new AlsaZo.Macro(System.IO.Path.Combine(Global.Params.MacPath, file));
            mac.Pmac = new AlsaZo.CPlaceMac { dpt = new AlsaZo.CPoint3D(), flags = AlsaZo.PlaceMacFlags.PMF_TAKE_DPT3D };
            mac.AddItem(outline);
            Assert.NotEqual(0u, mac.CreateMacro());
            mac.FillItems();
            Assert.True(mac.SaveToFile(new AlsaZo.CPoint3D(), AlsaZo.SaveToFlags.CreatePath));
            Assert.True(mac.DeleteMacro());
        }

        [Fact]
        public void CHP_ReplacesTheHandleProfileMaterial_AndItsOutline()
        {
            Host.Reset();
            ProfileMacro("grip.mac");
            Fitting("EHP1", DrillTypes.HandleProfile, 9221);
            Fitting("EHP2", DrillTypes.HandleProfile, 9222);
            Host.Sql("UPDATE MATERIALS SET MAT_MAC = @p0 WHERE MAT_KEY IN ('EHP1', 'EHP2')", "grip.mac");
            var profile = new ProfilNode("Grip") { Type = ElementTypes.HandleProfile };
            profile.Mat.Value = "EHP1";
            Cabinet("P1", 600, 0, ElementTypes.DoorLeft, profile);

            // The profile macro is placed at the origin each time it is read.
            Host.Picks("point 0 0 0", "point 0 0 0");

            Assert.Equal(new[] { "CustomMessageBox", "FormReplaceMatHoles", "MessageBox: Zamenjava je končana!" }, Replacing(MTpro.Edit.ReplaceHandleProfiles, "EHP2"));
            // The profile takes the new material's outline.
            var grip = (ProfilNode)Door("P1").Nodes.Single();
            Assert.Equal("EHP2", grip.Mat.StringValue);
            Assert.Equal(new[] { 20d, 40d }, new[] { grip.T.Value, grip.W.Value });
        }

        /// <summary>What MegaMain hands ReplaceHolesMaterial for each command, and the drill type of its materials.</summary>
        private static HoleNode Kind(string command, out DrillTypes drill)
        {
            switch (command)
            {
                case "CL": drill = DrillTypes.Leg; return new MTLeg();
                case "CP": drill = DrillTypes.Hinge; return new MTconnHinge();
                case "CE": drill = DrillTypes.Connector; return new MTconnConnector();
                default: drill = DrillTypes.Lift; return new MTLift();
            }
        }

        [Theory]
        [InlineData("CL", 9211)]
        [InlineData("CP", 9213)]
        [InlineData("CE", 9215)]
        [InlineData("CLI", 9217)]
        public void ReplacesTheMaterialOfTheCommandsFittings(string command, int id)
        {
            Host.Reset();
            DrillTypes drill;
            HoleNode fitting = Kind(command, out drill);
            Fitting("E" + command + "1", drill, id);
            Fitting("E" + command + "2", drill, id + 1);
            fitting.Parameters["Mat"].Value = "E" + command + "1";
            // Hinges and lifts are drilled from the side's and the limiters' places, which this
            // cabinet lacks: they stay inactive (still listed and replaced).
            if (command == "CP" || command == "CLI") fitting.Act.Value = 0;
            Cabinet("P1", 600, 0, ElementTypes.DoorLeft, fitting);

            var shown = Replacing(() => MTpro.Edit.ReplaceHolesMaterial(Kind(command, out drill)), "E" + command + "2");
            Assert.Equal(new[] { "CustomMessageBox", "FormReplaceMatHoles", "MessageBox: Zamenjava je končana!" }, shown);
            Assert.Equal("E" + command + "2", Door("P1").Nodes.OfType<HoleNode>().Single().Parameters["Mat"].Value);
        }

        /// <summary>A cabinet with one handle of material EHAN128.</summary>
        private static void HandleCabinet()
        {
            Host.Reset();
            Fitting("EHAN128", DrillTypes.Handle, 9201);
            var handle = new MTHandle();
            handle.Mat.Value = "EHAN128";
            Cabinet("P1", 600, 0, ElementTypes.DoorLeft, handle);
        }

        [Fact]
        public void CHAN_WithTheQuestionClosed_EndsAtOnce()
        {
            HandleCabinet();
            Assert.Equal(new[] { "CustomMessageBox" }, Command.Run(() => MTpro.Edit.ReplaceHolesMaterial(new MTHandle())).Select(s => s.Split(':')[0]));
            Assert.Equal("EHAN128", Door("P1").Nodes.OfType<MTHandle>().Single().Mat.StringValue);
        }

        [Fact]
        public void CHAN_OnOneCabinet_WithTheMacroPickCancelled_EndsWithoutTheDialog()
        {
            HandleCabinet();
            Host.Picks("cancel");
            var shown = Command.Run(() => MTpro.Edit.ReplaceHolesMaterial(new MTHandle()), form =>
            {
                if (!(form is VelraLin.CustomMessageBox)) return false;
                Answer.Controls(form).OfType<Button>().First(b => b.Name == "btn2").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "CustomMessageBox" }, shown.Select(s => s.Split(':')[0]));
            Assert.Contains("pick entity: cancel", Host.Log);
        }

        /// <summary>Cabinets without a fitting of the kind: the code says so and ends.</summary>
        [Fact]
        public void CL_WithoutLegs_SaysThereIsNothingToReplace()
        {
            HandleCabinet();
            Assert.Equal(new[] { "CustomMessageBox", "MessageBox: Ni nobenega materiala želenega tipa izvrtine." }, Replacing(() => MTpro.Edit.ReplaceHolesMaterial(new MTLeg()), "EX"));
        }

        /// <summary>The replacement dialog left as it was: nothing redrawn, no closing message.</summary>
        [Fact]
        public void CHAN_WithNothingReplaced_ChangesNothing()
        {
            HandleCabinet();
            uint[] before = Stored("P1").Items.Select(e => e.id).ToArray();

            Assert.Equal(new[] { "CustomMessageBox", "FormReplaceMatHoles" }, Replacing(() => MTpro.Edit.ReplaceHolesMaterial(new MTHandle()), "EHAN128"));
            Assert.Equal(before, Stored("P1").Items.Select(e => e.id));
        }

        /// <summary>CHP on cabinets without a handle profile ends after its question.</summary>
        [Fact]
        public void CHP_WithoutHandleProfiles_EndsAfterTheQuestion()
        {
            HandleCabinet();
            Assert.Equal(new[] { "CustomMessageBox" }, Replacing(MTpro.Edit.ReplaceHandleProfiles, "EX"));
        }
    }
}
