/*
 * Shows a small tool window with a picture and a text description for either a parameter or a
 * named file, docked beside its owner form. A database connection is opened in the constructor,
 * kept for the form's lifetime to fetch parameter pictures, and released in Dispose. Each LoadData
 * overload first resets the window through ClearData and then fills the title, picture and text.
 * Closing by the user only hides the form, so the same instance can be loaded and shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElvoRix.MTpro;

namespace MTpro
{
    public class FormF11 : Form
    {
        /// <summary>
        /// Opened once in the constructor, used by LoadData(Parameter), and disposed in Dispose.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection connect;
        private IContainer components;
        private PictureBox pictureBox1;
        private TextBox textBox1;

        public FormF11()
        {
            InitializeComponent();
            // Opening here means that if the database cannot be reached, the exception leaves the
            // constructor and no form is created.
            connect = new FirebirdSql.Data.FirebirdClient.FbConnection(MelbeMex.Global.DB.ConnectionString);
            connect.Open();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Under Mono the form is disposed once already when its owner's dialog ends.
                connect?.Dispose();
                // After this, a second Dispose skips the connection through the ?. operator, and
                // LoadData(Parameter) skips the picture lookup.
                connect = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void FormF11_Shown(object sender, EventArgs e)
        {
            // The form's right edge is put against the owner's left edge, with the tops aligned;
            // for example, an owner at (500,100) and a width of 200 give (300,100). Owner must be
            // set before the form is shown.
            Location = new System.Drawing.Point(Owner.Location.X - this.Size.Width, Owner.Location.Y);
            // Focus goes back to the owner, so showing the info window does not take the keyboard
            // away from it.
            Owner.Focus();
        }


        internal void LoadData(Parameter par)
        {
            // The null check comes before ClearData, so a null parameter leaves the current
            // content on screen.
            if (par == null) return;
            ClearData();
            this.Text = par.Name;

            if (connect != null)
            {
                // Reopens the connection if it has been closed since construction.
                if (connect.State != System.Data.ConnectionState.Open) connect.Open();
                MelbeMex.USERPARAMETERS.SetPictureBox(pictureBox1, par.Name, connect);
                
            }
            textBox1.Text = par.LongDescription;
        }


        internal void LoadData(string name)
        {
            Image img = null;
            string picPath = "";
            ClearData();
            // Candidates are tried in the order bmp, jpg, png with the _200 suffix, then the plain
            // .wmf, and the first file that exists wins. If none exists, picPath stays empty, so
            // img stays null and the picture box ends up cleared.
            if (File.Exists(name + "_200.bmp")) picPath = name + "_200.bmp";
            else if (File.Exists(name + "_200.jpg")) picPath = name + "_200.jpg";
            else if (File.Exists(name + "_200.png")) picPath = name + "_200.png";
            else if (File.Exists(name + ".wmf")) picPath = name + ".wmf";

            this.Text = Path.GetFileName(name);

            if (Path.GetExtension(picPath).ToLower() == ".wmf")
            {
                // Metafiles are loaded directly and zoomed to fit the box.
                img = Image.FromFile(picPath);
                pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else if (picPath != "")
            {
                // The bitmap that reads the file is disposed at the end of the using block, and
                // the picture box keeps only the copy made from it.
                using (Bitmap b = new Bitmap(picPath))
                {
                    // If DpiRecalc(10) returns 10, the display is treated as unscaled and the
                    // image keeps its native size. Otherwise both dimensions are passed through
                    // DpiRecalc, and Zoom fits the result into the box.
                    if (MelbeMex.Global.DpiRecalc(10) == 10)
                    {
                        img = new Bitmap(b);
                        pictureBox1.SizeMode = PictureBoxSizeMode.Normal;
                    }
                    else
                    {
                        img = new Bitmap(b, new Size(MelbeMex.Global.DpiRecalc(b.Width), MelbeMex.Global.DpiRecalc(b.Height)));
                        pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                    }
                }
            }

            pictureBox1.Image = img;

            // The description comes from a file with the same base name plus .mtsx.
            textBox1.Text = Mtsx.GetDescription(name + ".mtsx");
        }

        internal void ClearData()
        {
            this.Text = "Info";
            pictureBox1.Image = null;
            textBox1.Text = "";
        }

        private void FormF11_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is turned into a hide; other reasons, such as an
            // application exit, close the form normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // prevent the form from being destroyed
                e.Cancel = true;
                this.Hide();
            }
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.textBox1 = new TextBox();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.Dock = DockStyle.Top;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(200, 200);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.Location = new Point(0, 200);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(200, 82);
            this.textBox1.TabIndex = 1;
            // 
            // FormF11
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(200, 282);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormF11";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Info";
            this.FormClosing += new FormClosingEventHandler(this.FormF11_FormClosing);
            this.Shown += new EventHandler(this.FormF11_Shown);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
