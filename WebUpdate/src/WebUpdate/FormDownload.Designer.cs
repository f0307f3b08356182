namespace WebUpdate
{
	partial class FormDownload
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.progressBarCurrent = new System.Windows.Forms.ProgressBar();
            this.progressBarAll = new System.Windows.Forms.ProgressBar();
            this.lblCurrentFile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBarCurrent
            // 
            this.progressBarCurrent.Location = new System.Drawing.Point(39, 85);
            this.progressBarCurrent.Name = "progressBarCurrent";
            this.progressBarCurrent.Size = new System.Drawing.Size(415, 23);
            this.progressBarCurrent.TabIndex = 7;
            // 
            // progressBarAll
            // 
            this.progressBarAll.Location = new System.Drawing.Point(39, 56);
            this.progressBarAll.Name = "progressBarAll";
            this.progressBarAll.Size = new System.Drawing.Size(415, 23);
            this.progressBarAll.TabIndex = 6;
            // 
            // lblCurrentFile
            // 
            this.lblCurrentFile.Location = new System.Drawing.Point(3, 6);
            this.lblCurrentFile.Name = "lblCurrentFile";
            this.lblCurrentFile.Size = new System.Drawing.Size(489, 47);
            this.lblCurrentFile.TabIndex = 8;
            this.lblCurrentFile.Text = "xxx";
            this.lblCurrentFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 120);
            this.Controls.Add(this.lblCurrentFile);
            this.Controls.Add(this.progressBarCurrent);
            this.Controls.Add(this.progressBarAll);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownload";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prenos datotek";
            this.Load += new System.EventHandler(this.FormDownload_Load);
            this.Shown += new System.EventHandler(this.FormDownload_Shown);
            this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.ProgressBar progressBarCurrent;
		private System.Windows.Forms.ProgressBar progressBarAll;
		private System.Windows.Forms.Label lblCurrentFile;

	}
}
