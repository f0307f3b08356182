using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Dialog of the explode command: a distance and one button per action. Each button closes
    /// the dialog with OK and sets Action; the distance stays for the next run of the dialog.
    /// </summary>
    public class FormExplode : FormPlain
    {
        /// <summary>
        /// Moves along +X, -X, +Y, -Y, +Z, -Z, the automatic explode and its reset.
        /// </summary>
        public enum ExplodeActions { XP, XM, YP, YM, ZP, ZM, Auto, Reset }

        public ExplodeActions Action { get; set; }
        public double Distance { get; set; }

        private NumericUpDown numDistance;

        public FormExplode() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Explode", "Razstavi"))
        {
            Distance = 100;
            numDistance = AddRow("Distance", Number(2, 0));
            FlowLayoutPanel actions = AddWide(new FlowLayoutPanel { AutoSize = true });
            string[] texts = { "+X", "-X", "+Y", "-Y", "+Z", "-Z", "Auto", "Reset" };
            foreach (ExplodeActions a in System.Enum.GetValues(typeof(ExplodeActions)))
            {
                ExplodeActions action = a;
                Button btn = new Button { Text = texts[(int)a], DialogResult = DialogResult.OK, AutoSize = true };
                btn.Click += (s, e) => Action = action;
                actions.Controls.Add(btn);
            }
            AcceptButton = null;
            AddWide(btnCancel);
            Shown += (s, e) => numDistance.Value = (decimal)Distance;
            FormClosing += (s, e) => Distance = (double)numDistance.Value;
        }
    }
}
