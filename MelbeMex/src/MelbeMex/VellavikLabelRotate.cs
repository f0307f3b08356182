/*
 * Paints NewText turned by RotateAngle degrees about the client centre; both setters invalidate so
 * a change repaints at once, and a null NewText is kept as empty.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Label that draws NewText turned by RotateAngle degrees around its centre (270 reads bottom
    /// to top); the plain Text is not drawn.
    /// </summary>
    public class VellavikLabelRotate : Label
    {
        private string newText = string.Empty;
        private int rotateAngle;

        public string NewText
        {
            get { return newText; }
            set
            {
                newText = value ?? string.Empty;
                Invalidate();
            }
        }

        public int RotateAngle
        {
            get { return rotateAngle; }
            set
            {
                rotateAngle = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SizeF size = e.Graphics.MeasureString(newText, Font);

            // The text is measured unrotated and drawn half its size back from the moved origin: a
            // 40 by 12 text in a 100 by 50 label starts at (-20, -6) around (50, 25).
            e.Graphics.TranslateTransform(ClientSize.Width / 2f, ClientSize.Height / 2f);
            e.Graphics.RotateTransform(rotateAngle);
            using (var brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(newText, Font, brush, -size.Width / 2f, -size.Height / 2f);
            e.Graphics.ResetTransform();
        }
    }
}
