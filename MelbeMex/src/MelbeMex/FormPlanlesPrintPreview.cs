using System;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Report preview used on high-DPI screens (see FastReportExtension.ShowEx): it opens the
    /// report's preview for FReport and closes when that preview is closed.
    /// </summary>
    public class FormPlanlesPrintPreview : Form
    {
        public FastReport.Report FReport { get; set; }

        public FormPlanlesPrintPreview()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new System.Drawing.Size(1, 1);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (FReport != null)
                FReport.Show();
            Close();
        }
    }
}
