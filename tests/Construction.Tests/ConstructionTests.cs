using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;
using MTpro.Tests;
using Xunit;

namespace Construction.Tests
{
    /// <summary>The commands that build cabinets: AP, AS, EW, AOP, K, KE, KEM, II, HP.</summary>
    [Collection("MTpro")]
    public class ConstructionTests
    {
        public ConstructionTests(MTproStart start)
        {
        }

        /// <summary>AP: answers the position dialog with a name and size, outline only.</summary>
        public static bool Position(Form form, string name)
        {
            if (!(form is MTpro.FormPosition)) return false;
            var boxes = Answer.Controls(form).OfType<TextBox>().ToList();
            boxes[0].Text = name;
            Answer.Controls(form).OfType<CheckBox>().First(c => c.Text == "Outline only").Checked = true;
            Answer.Press(form, "OK");
            return true;
        }

        [Fact]
        public void AP_AddsAnOutlinePosition()
        {
            Host.Reset();
            var shown = Answer.Dialogs(f => Position(f, "P1"), MTpro.Construction.AddPosition);

            System.IO.File.WriteAllLines("/tmp/hc1.shown", shown.Concat(Host.Entities.Select(e => e.type + " " + (e as AlsaZo.CMegaMacro)?.name + " " + e.appl?.id + " " + ((e as AlsaZo.CMegaMacro)?.info?.FirstOrDefault()) + " " + (e is AlsaZo.CMegaMacro ? new AlsaZo.Macro((AlsaZo.CMegaMacro)e).Is3D.ToString() : ""))).Concat(Host.Log));
            Assert.Equal(new[] { "FormPosition" }, shown.Select(s => s.Split(':')[0]));
            Assert.Equal(new[] { "P1" }, new MTproMacroList(true, true, false).Select(m => m.BasicInfo.PosName));
        }
    }
}
