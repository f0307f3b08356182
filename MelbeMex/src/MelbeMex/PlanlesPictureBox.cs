/*
 * A double-buffered picture box that shows a hand cursor once the mouse hovers over it and
 * restores the default cursor when the mouse leaves.
 */
using System.Windows.Forms;

namespace MelbeMex
{
    class PlanlesPictureBox : PictureBox
    {
        public PlanlesPictureBox()
        {
            DoubleBuffered = true;
        }

        protected override void OnMouseHover(System.EventArgs e)
        {
            Cursor = Cursors.Hand;

            base.OnMouseHover(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            Cursor = Cursors.Default;

            base.OnMouseLeave(e);
        }
    }
}
