/*
 * Panel that draws a 2-pixel black frame just inside its client area, double-buffered to reduce
 * flicker.
 */
using System.Drawing;
using System.Windows.Forms;


namespace MelbeMex
{
	class EdgePanel : Panel
	{
		public EdgePanel()
			: base()
		{
			this.DoubleBuffered = true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int thikness = 2;
			// Offsetting by half the pen width keeps the stroke inside the client area; a 100x50
			// panel gets the rectangle (1,1,98,48).
			int halfPenWidth = thikness / 2;

			using (Pen p = new Pen(Color.Black, thikness))
			{
				e.Graphics.DrawRectangle(p, new Rectangle(halfPenWidth, halfPenWidth,
					this.ClientSize.Width - thikness, this.ClientSize.Height - thikness));
			}
		}

		protected override void OnResize(System.EventArgs eventargs)
		{
			base.OnResize(eventargs);
			// Repaints the whole frame on resize so old edges do not remain.
			this.Invalidate();
		}
	}
}
