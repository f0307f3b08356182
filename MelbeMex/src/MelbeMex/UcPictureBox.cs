/*
 * Shows the picture of the binding source's current row and lets the user replace it from a file
 * or the clipboard, or clear it. All three buttons go through SetPicture. SetPicture updates the
 * picture box first. It then writes JPEG bytes or DBNull to the row and ends the edit, but only
 * when BS has a current DataRowView and FieldName names one of its columns. FormName must be set
 * before any write can happen, while the Image property shows a picture without storing it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Picture of the current record of a binding source (order, order element, position,
    /// element) with buttons to open a picture file, paste one from the clipboard and delete it.
    /// The picture is stored as JPEG in the blob field that FormName names.
    /// </summary>
    public class UcPictureBox : UserControl
    {
        public enum FormNames
        {
            Element,
            Order,
            OrderElement,
            OrderElement2,
            OrderElement3,
            OrderPosition
        }

        public PictureBox pictureBox1;
        public Button btnOpen;
        public Button btnDelete;
        public Button btnClipboard;

        /// <summary>
        /// Binding source whose current row holds the picture.
        /// </summary>
        public BindingSource BS { get; set; }

        public FormNames FormName { get; set; }

        public UcPictureBox()
        {
            pictureBox1 = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            // Buttons are 30 pixels wide and placed 32 pixels apart, leaving 2-pixel gaps, and the
            // 25-pixel panel fits their 23-pixel height.
            btnOpen = new Button { Text = "...", Size = new Size(30, 23), Location = new Point(0, 0) };
            btnClipboard = new Button { Text = "+", Size = new Size(30, 23), Location = new Point(32, 0) };
            btnDelete = new Button { Text = "X", Size = new Size(30, 23), Location = new Point(64, 0) };
            var panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 25 };
            panelButtons.Controls.Add(btnOpen);
            panelButtons.Controls.Add(btnClipboard);
            panelButtons.Controls.Add(btnDelete);
            // The panel is added last, so it is docked first and takes the bottom strip; the Fill
            // picture box then gets only the remaining area instead of lying under the buttons.
            Controls.Add(pictureBox1);
            Controls.Add(panelButtons);

            btnOpen.Click += btnOpen_Click;
            btnClipboard.Click += btnClipboard_Click;
            btnDelete.Click += btnDelete_Click;
        }

        /// <summary>
        /// The setter only changes the display and never touches BS, so it shows a stored picture
        /// without marking the row as changed.
        /// </summary>
        public Image Image
        {
            get { return pictureBox1.Image; }
            set { pictureBox1.Image = value; }
        }

        public bool OpenBtnVisible
        {
            get { return btnOpen.Visible; }
            set { btnOpen.Visible = value; }
        }

        public bool DeleteBtnVisible
        {
            get { return btnDelete.Visible; }
            set { btnDelete.Visible = value; }
        }

        public bool ClipBoardVisible
        {
            get { return btnClipboard.Visible; }
            set { btnClipboard.Visible = value; }
        }

        /// <summary>
        /// The blob field of FormName's table; the second and third element pictures only show
        /// files and store nothing.
        /// </summary>
        private string FieldName
        {
            get
            {
                switch (FormName)
                {
                    case FormNames.Element: return "EL_PIC";
                    case FormNames.Order: return "OR_PIC";
                    case FormNames.OrderElement: return "OE_PIC";
                    case FormNames.OrderPosition: return "OP_PIC";
                    default: return null;
                }
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif|*.*|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // Image.FromStream needs its stream for the life of the image, so the copy into a
                // new Bitmap is what allows the stream to be disposed. Reading the bytes first
                // leaves the file unlocked. A file that is not an image throws ArgumentException
                // here.
                using (var stream = new MemoryStream(File.ReadAllBytes(dialog.FileName)))
                    SetPicture(new Bitmap(Image.FromStream(stream)));
            }
        }

        private void btnClipboard_Click(object sender, EventArgs e)
        {
            // With no image on the clipboard the click does nothing and the stored picture stays.
            if (Clipboard.ContainsImage())
                SetPicture(Clipboard.GetImage());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            SetPicture(null);
        }

        private void SetPicture(Image image)
        {
            // The display changes even when the guard below stops the write, so with no current
            // row or no field the shown picture and the stored one can differ.
            pictureBox1.Image = image;

            var row = BS?.Current as DataRowView;
            // A table without that column is skipped silently instead of failing on the row
            // indexer.
            if (row == null || FieldName == null || !row.Row.Table.Columns.Contains(FieldName))
                return;

            if (image == null)
            {
                row[FieldName] = DBNull.Value;
            }
            else
            {
                using (var stream = new MemoryStream())
                {
                    // The picture is always saved as JPEG, whatever its source format, so
                    // transparency from a PNG or GIF is lost and each save recompresses.
                    image.Save(stream, ImageFormat.Jpeg);
                    row[FieldName] = stream.ToArray();
                }
            }
            // EndEdit commits the pending edit to the DataRow; it does not write to any database.
            BS.EndEdit();
        }
    }
}
