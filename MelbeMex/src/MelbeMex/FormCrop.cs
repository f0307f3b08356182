/*
 * A window with a zoomed picture box. Open loads a picture into memory, dragging with the left
 * button marks a rectangle in box coordinates, and Paint outlines that rectangle. Save converts
 * the rectangle to picture pixels through ToImage and writes that part to a new file. image and
 * selection are the state these handlers share; loading a new picture clears the selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Crop screen (CROP): opens a picture, lets the user drag the part to keep and saves that
    /// part as a new picture file.
    /// </summary>
    public class FormCrop : Form
    {
        private PictureBox pictureBox1;
        private Button btnOpen;
        private Button btnSave;
        private Panel panelButtons;
        /// <summary>
        /// An in-memory copy of the opened picture; the box draws it and Save reads it.
        /// </summary>
        private Image image;
        private Point dragStart;
        /// <summary>
        /// Held in picture-box client coordinates, not picture pixels; empty until the user drags.
        /// </summary>
        private Rectangle selection;

        public FormCrop()
        {
            pictureBox1 = new PictureBox();
            btnOpen = new Button();
            btnSave = new Button();
            panelButtons = new Panel();
            SuspendLayout();

            pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.MouseDown += pictureBox1_MouseDown;
            pictureBox1.MouseMove += pictureBox1_MouseMove;
            pictureBox1.Paint += pictureBox1_Paint;

            btnOpen.Location = new Point(8, 8);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(90, 25);
            btnOpen.Text = LangSupp.Common?.LoadString("Open", "Odpri") ?? "Odpri";
            btnOpen.Click += btnOpen_Click;

            btnSave.Location = new Point(104, 8);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(90, 25);
            btnSave.Text = LangSupp.Common?.LoadString("Save", "Shrani") ?? "Shrani";
            btnSave.Click += btnSave_Click;

            panelButtons.Controls.Add(btnOpen);
            panelButtons.Controls.Add(btnSave);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 41;
            panelButtons.Name = "panelButtons";

            ClientSize = new Size(700, 540);
            Controls.Add(pictureBox1);
            Controls.Add(panelButtons);
            Name = "FormCrop";
            StartPosition = FormStartPosition.CenterScreen;
            Text = LangSupp.Data?.LoadString("FormCrop", "Obreži sliko") ?? "Obreži sliko";
            ResumeLayout(false);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif|*.*|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // Copying into a new Bitmap lets the loaded image be disposed at once, so the file
                // is not kept open.
                using (var loaded = Image.FromFile(dialog.FileName))
                    image = new Bitmap(loaded);
                pictureBox1.Image = image;
                selection = Rectangle.Empty;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing is saved when there is no picture or the selection lies wholly outside it.
            Rectangle crop = ToImage(selection);
            if (image == null || crop.Width <= 0 || crop.Height <= 0)
                return;
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "PNG|*.png|JPEG|*.jpg|BMP|*.bmp";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                using (var part = new Bitmap(crop.Width, crop.Height))
                {
                    using (Graphics g = Graphics.FromImage(part))
                        g.DrawImage(image, new Rectangle(0, 0, crop.Width, crop.Height), crop, GraphicsUnit.Pixel);
                    part.Save(dialog.FileName);
                }
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            dragStart = e.Location;
            // A click without dragging leaves the selection empty, so nothing is drawn or saved.
            selection = Rectangle.Empty;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // Taking the min and max makes the rectangle the same whichever way the drag goes.
            selection = Rectangle.FromLTRB(Math.Min(dragStart.X, e.X), Math.Min(dragStart.Y, e.Y), Math.Max(dragStart.X, e.X), Math.Max(dragStart.Y, e.Y));
            pictureBox1.Invalidate();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (selection.Width > 0 && selection.Height > 0)
            {
                using (var pen = new Pen(Color.Red) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    e.Graphics.DrawRectangle(pen, selection);
            }
        }

        /// <summary>
        /// A rectangle on the zoomed picture box in the picture's own pixels, clipped to the
        /// picture.
        /// </summary>
        private Rectangle ToImage(Rectangle onBox)
        {
            if (image == null)
                return Rectangle.Empty;
            // Zoom mode scales by the smaller ratio and centres the picture. For example, a
            // 400x300 box and an 800x400 picture give a scale of 0.5 and a 400x200 picture with
            // offsetY 50, so the box rectangle (100,60)-(200,110) maps to (200,20)-(400,120).
            float scale = Math.Min((float)pictureBox1.ClientSize.Width / image.Width, (float)pictureBox1.ClientSize.Height / image.Height);
            float offsetX = (pictureBox1.ClientSize.Width - image.Width * scale) / 2;
            float offsetY = (pictureBox1.ClientSize.Height - image.Height * scale) / 2;
            var r = Rectangle.FromLTRB(
                (int)((onBox.Left - offsetX) / scale), (int)((onBox.Top - offsetY) / scale),
                (int)((onBox.Right - offsetX) / scale), (int)((onBox.Bottom - offsetY) / scale));
            // Intersect drops the parts that fall in the empty margins; a selection lying only in
            // the margins gives an empty rectangle.
            return Rectangle.Intersect(r, new Rectangle(0, 0, image.Width, image.Height));
        }
    }
}
