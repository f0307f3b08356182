using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using AdvProperyGridControl;
using AlsaZo;
using static AlsaZo.Megacad;

namespace ElvoRix {

	/// <summary>
	/// Provides the user interface for choosing 
	/// a color with the colour dialog box
	/// and for displaying it within The 
	/// PropertyGrid control.
	/// </summary>
	public class ColorEditor : UITypeEditor, ICustomPaintValue {

		#region Paint Value

		public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
			return true;
		}

        /// <summary>
        /// Draws the swatch into a fresh 46x13 bitmap so grids that ask for an image get the same
        /// look as PaintValue; the caller owns and must dispose the returned image.
        /// </summary>
        public Image CustomPaintValue(ITypeDescriptorContext context, object value) {
            Rectangle s = new Rectangle(0, 0, 46, 13);
            Image retValue = new Bitmap(s.Size.Width, s.Size.Height);
            using (Graphics gfx = Graphics.FromImage(retValue)) {
                PaintValueEventArgs args = new PaintValueEventArgs(context, value, gfx, s);
                PaintValue(args);
                // Width and height are shrunk by one because DrawRectangle paints one pixel past
                // its size; a 46x13 outline would lose its right and bottom edge.
                args.Graphics.DrawRectangle(Pens.Black, new Rectangle(args.Bounds.Location, new Size((args.Bounds.Width - 1), (args.Bounds.Height - 1))));
            }
            return retValue;
        }

		public override void PaintValue(PaintValueEventArgs e) {

			// Alpha is forced to 255 so the swatch is always opaque whatever the stored value
			// holds; throws if the value is not a Colour, including null.
			Color col = Color.FromArgb(255, ((Colour)e.Value).Col);
			e.Graphics.FillRectangle(new SolidBrush(col), e.Bounds);
		}

		#endregion
		[DllImport("user32.dll")]
		static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, IntPtr dwExtraInfo);
		private const uint MOUSEEVENTF_LEFTDOWN = 0x02;
		private const uint MOUSEEVENTF_LEFTUP = 0x04;

		/// <summary>
		/// Return that we use a modal editor
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.Modal;
		}
		/// <summary>
		/// Use a modal form from which one can choose a new color
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) {

            Type t = provider.GetType();
            // Only for the DevExpress grid or a direct subclass: the cursor is moved 160 left and
            // 122 down and a left click is injected before the dialog opens. Deeper subclasses are
            // not matched.
            if ((t.FullName == "DevExpress.XtraVerticalGrid.PropertyGridControl" 
                || t.BaseType.FullName == "DevExpress.XtraVerticalGrid.PropertyGridControl")) {
                Point bb = Cursor.Position;
                bb.Offset(-160, 122);
                Cursor.Position = bb;
                mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, new System.IntPtr());
                mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, new System.IntPtr());    
            } 
            

            // A missing value starts the dialog at black instead of failing the cast.
            if (value == null) value = new Colour(Color.Black);
            Colour _colour = (Colour)value;
            Color kol = Call.DoColourDlg(_colour.Col);
            
            // Always returns a new Colour, so the grid sees a changed object even when the dialog
            // returns the same colour.
            return new Colour(kol);
		}
	}
}
