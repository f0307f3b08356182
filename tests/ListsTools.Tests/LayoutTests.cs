using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using MTpro.Tests;
using Xunit;

namespace ListsTools.Tests
{
    /// <summary>The layout sheets of ElvoRix.Layout: LAYNEW, LAYCOPY.</summary>
    [Collection("MTpro")]
    public class LayoutTests
    {
        public LayoutTests(MTproStart start)
        {
        }

        /// <summary>LAYNEW's dialog answered with a name, a paper size and landscape, no header.</summary>
        private static bool NewLayout(Form form, string name, string size)
        {
            if (!(form is FormLayout)) return false;
            Answer.Controls(form).OfType<TextBox>().First().Text = name;
            var combos = Answer.Controls(form).OfType<ComboBox>().ToList();
            combos[0].SelectedItem = size;
            combos[1].SelectedItem = SettingsLayout.OrientationType.Landscape;
            foreach (CheckBox box in Answer.Controls(form).OfType<CheckBox>()) box.Checked = false;
            Answer.Press(form, "OK");
            return true;
        }

        [Fact]
        public void LAYNEW_CreatesTheSheetOfTheChosenSize()
        {
            ToolsTests.Cabinet();

            Assert.Equal(new[] { "FormLayout" }, Command.Run(Layout.CreateNewLayout, f => NewLayout(f, "Front", "A3")).Select(s => s.Split(':')[0]));

            CLayoutDta sheet = Megacad.Call.GetCurrentSheet();
            Assert.Equal("Front", sheet.name);
            Assert.Equal(420.0, sheet.width);
            Assert.Equal(297.0, sheet.height);
        }

        [Fact]
        public void LAYNEW_Cancelled_CreatesNoSheet()
        {
            ToolsTests.Cabinet();

            Assert.Equal(new[] { "FormLayout" }, Command.Run(Layout.CreateNewLayout).Select(s => s.Split(':')[0]));
            Assert.Null(Megacad.Call.GetCurrentSheet());
        }
    
        /// <summary>An input box (InputBox.Show) answered with this text and OK.</summary>
        public static bool Input(Form form, string text)
        {
            var ok = Answer.Controls(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
            if (form.GetType() != typeof(Form) || ok == null) return false;
            Answer.Controls(form).OfType<TextBox>().First().Text = text;
            ok.PerformClick();
            return true;
        }

        [Fact]
        public void LAYCOPY_CopiesTheSheetWithItsDrawing()
        {
            Host.Reset();
            Megacad.Call.CreateLayoutSheet(new CLayoutDta { name = "Front", width = 420, height = 297 }, true);
            new CMegaLine(0, 0, 100, 0).CreateEntity();

            Assert.Single(Command.Run(Layout.CopyCurrentLayout, f => Input(f, "2")));

            var names = new System.Collections.Generic.List<string>();
            Megacad.Call.LayoutSheetLoop((dta, para) => { names.Add(dta.name); return CB_Return.cont; }, null);
            Assert.Equal(new[] { "Front", "Front_1", "Front_2" }, names);
            Assert.Equal(3, Host.Entities.OfType<CMegaLine>().Count());
        }
    }
}
