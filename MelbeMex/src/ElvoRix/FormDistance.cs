using System;
using System.Windows.Forms;

namespace ElvoRix
{
    /// <summary>
    /// Shows a measured distance by axis and in total. A copy button puts its value on the
    /// clipboard and closes the dialog with OK; Measure again closes it with No.
    /// </summary>
    public class FormDistance : global::MTpro.FormPlain
    {
        public double dx { get; set; }
        public double dy { get; set; }
        public double dz { get; set; }

        private TextBox txtX, txtY, txtZ, txtLen;

        /// <param name="copyButtons">Whether the values get copy buttons.</param>
        public FormDistance(bool copyButtons) : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Distance", "Razdalja"))
        {
            txtX = AddValue("dX", copyButtons);
            txtY = AddValue("dY", copyButtons);
            txtZ = AddValue("dZ", copyButtons);
            txtLen = AddValue("L", copyButtons);
            btnOK.Text = "Measure again";
            btnOK.DialogResult = DialogResult.No;
            AcceptButton = null;
            btnCancel.Text = "Close";
            AddButtons();
        }

        private TextBox AddValue(string label, bool copyButton)
        {
            TextBox txt = new TextBox { ReadOnly = true, Width = 120 };
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            panel.Controls.Add(txt);
            if (copyButton)
            {
                Button copy = new Button { Text = "Copy", AutoSize = true, DialogResult = DialogResult.OK };
                copy.Click += (s, e) => Clipboard.SetText(txt.Text);
                panel.Controls.Add(copy);
            }
            AddRow(label, panel);
            return txt;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtX.Text = dx.ToString();
            txtY.Text = dy.ToString();
            txtZ.Text = dz.ToString();
            txtLen.Text = Math.Sqrt(dx * dx + dy * dy + dz * dz).ToString();
        }
    }
}
