/*
 * Shows X, Y and Z as radio buttons in one row and keeps Axis equal to the checked one; Z is
 * checked and stored from the start.
 */
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Choice of the axis ("X", "Y" or "Z") an element is rotated about.
    /// </summary>
    public class FormRotate : FormPlain
    {
        public string Axis { get; private set; }

        public FormRotate() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Rotate", "Vrtenje"))
        {
            Axis = "Z";
            FlowLayoutPanel axes = AddRow("Axis", new FlowLayoutPanel { AutoSize = true });
            foreach (string a in new[] { "X", "Y", "Z" })
            {
                // Each handler captures its own copy, so a button sets the axis of its own label.
                string axis = a;
                RadioButton rb = new RadioButton { Text = a, AutoSize = true, Checked = a == Axis };
                rb.CheckedChanged += (s, e) => { if (rb.Checked) Axis = axis; };
                axes.Controls.Add(rb);
            }
            AddButtons();
        }
    }
}
