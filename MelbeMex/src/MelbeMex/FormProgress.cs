using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Small modeless progress window: a text line, a progress bar and an abort button. Callers
    /// Init the step count, Show it, set the text with SetCustomLabel, call Increment per step,
    /// poll Aborted when they allow an abort, and Hide or dispose it at the end.
    /// </summary>
    public class FormProgress : Form
    {
        public Label label;
        public ProgressBar progressBar1;
        private Button btnAbort;

        /// <summary>
        /// Set when the user presses the abort button; the caller decides when to stop.
        /// </summary>
        public bool Aborted { get; private set; }

        /// <summary>
        /// Hides the abort button (for work that cannot be stopped halfway).
        /// </summary>
        public bool HideButton
        {
            get { return !btnAbort.Visible; }
            set { btnAbort.Visible = !value; }
        }

        public FormProgress()
        {
            label = new Label();
            progressBar1 = new ProgressBar();
            btnAbort = new Button();
            SuspendLayout();

            label.AutoEllipsis = true;
            label.Location = new Point(12, 9);
            label.Name = "label";
            label.Size = new Size(376, 20);

            progressBar1.Location = new Point(12, 34);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(376, 20);

            btnAbort.Location = new Point(313, 62);
            btnAbort.Name = "btnAbort";
            btnAbort.Size = new Size(75, 23);
            btnAbort.Text = VelraLin.LanguageSupport.LangSupp.Common?.LoadString("Abort", "Prekini") ?? "Prekini";
            btnAbort.Click += btnAbort_Click;

            ClientSize = new Size(400, 95);
            Controls.Add(label);
            Controls.Add(progressBar1);
            Controls.Add(btnAbort);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "FormProgress";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }

        /// <summary>
        /// Starts over with the given number of steps.
        /// </summary>
        public void Init(int count)
        {
            Aborted = false;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = Math.Max(count, 0);
            progressBar1.Value = 0;
            Refresh();
        }

        /// <summary>
        /// Shows the window without blocking; abortButton shows the abort button, topMost keeps
        /// the window above the others.
        /// </summary>
        public void Show(bool abortButton, bool topMost)
        {
            btnAbort.Visible = abortButton;
            TopMost = topMost;
            Show();
            Refresh();
        }

        public void SetCustomLabel(string text)
        {
            label.Text = text;
            label.Refresh();
        }

        /// <summary>
        /// One step further; stays at the end when there are more steps than Init said.
        /// </summary>
        public void Increment()
        {
            if (progressBar1.Value < progressBar1.Maximum)
                progressBar1.Value++;
            progressBar1.Refresh();
            // Lets the window repaint and the abort button be pressed during the caller's loop.
            Application.DoEvents();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            Aborted = true;
        }
    }
}
