namespace WebUpdate
{
    partial class FormUpload
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBarAll = new System.Windows.Forms.ProgressBar();
            this.lblCurrentFile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBarAll
            // 
            this.progressBarAll.Location = new System.Drawing.Point(29, 46);
            this.progressBarAll.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.progressBarAll.Name = "progressBarAll";
            this.progressBarAll.Size = new System.Drawing.Size(311, 19);
            this.progressBarAll.TabIndex = 6;
            // 
            // lblCurrentFile
            // 
            this.lblCurrentFile.Location = new System.Drawing.Point(2, 5);
            this.lblCurrentFile.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCurrentFile.Name = "lblCurrentFile";
            this.lblCurrentFile.Size = new System.Drawing.Size(367, 38);
            this.lblCurrentFile.TabIndex = 8;
            this.lblCurrentFile.Text = "xxx";
            this.lblCurrentFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 77);
            this.Controls.Add(this.lblCurrentFile);
            this.Controls.Add(this.progressBarAll);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpload";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prenos datotek";
            this.Load += new System.EventHandler(this.FormUpload_Load);
            this.Shown += new System.EventHandler(this.FormUpload_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar progressBarAll;
        private System.Windows.Forms.Label lblCurrentFile;
    }
}
