// Stand-in for Microsoft.VisualBasic.PowerPacks (ShapeContainer, RectangleShape): shapes drawn
// on a Windows Forms container control that also routes clicks to them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// Only two fill styles exist in this stub, while the PowerPacks FillStyle also offers hatch
    /// patterns such as Horizontal, Vertical and Cross.
    /// </summary>
    public enum FillStyle { Transparent = 0, Solid = 1 }

    public enum BackStyle { Transparent = 0, Opaque = 1 }

    /// <summary>
    /// Control that covers its parent and draws its shapes in list order, the last on top.
    /// </summary>
    public class ShapeContainer : UserControl
    {
        public ShapeCollection Shapes { get; }

        public ShapeContainer()
        {
            Shapes = new ShapeCollection(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape s in Shapes)
                if (s.Visible) s.Draw(e.Graphics);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // The topmost visible shape under the pointer takes the click.
            for (int i = Shapes.Count - 1; i >= 0; i--)
            {
                Shape s = Shapes[i];
                if (s.Visible && s.Bounds.Contains(e.Location))
                {
                    s.PerformClick();
                    break;
                }
            }
        }
    }

    public class ShapeCollection : List<Shape>
    {
        private readonly ShapeContainer owner;

        internal ShapeCollection(ShapeContainer owner) { this.owner = owner; }

        public new void Add(Shape shape)
        {
            base.Add(shape);
            shape.Parent = owner;
            owner.Invalidate();
        }

        public void AddRange(Shape[] shapes)
        {
            foreach (Shape s in shapes) Add(s);
        }
    }

    public abstract class Shape
    {
        private ShapeContainer parent;
        private bool visible = true;

        public string Name { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;

        public ShapeContainer Parent
        {
            get { return parent; }
            set
            {
                if (parent == value) return;
                if (parent != null) parent.Shapes.Remove(this);
                parent = value;
                if (parent != null && !parent.Shapes.Contains(this)) parent.Shapes.Add(this);
            }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Invalidate(); }
        }

        public abstract Rectangle Bounds { get; }

        public void BringToFront()
        {
            if (parent == null) return;
            parent.Shapes.Remove(this);
            parent.Shapes.Add(this);
        }

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        protected void Invalidate()
        {
            parent?.Invalidate();
        }

        internal abstract void Draw(Graphics g);
    }

    public class RectangleShape : Shape
    {
        private Rectangle bounds;
        private Color fillColor = Color.Transparent;

        public Color BorderColor { get; set; } = SystemColors.WindowText;
        public Color BackColor { get; set; } = SystemColors.Control;
        public FillStyle FillStyle { get; set; } = FillStyle.Transparent;
        public BackStyle BackStyle { get; set; } = BackStyle.Transparent;

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; Invalidate(); }
        }

        public override Rectangle Bounds { get { return bounds; } }

        public Point Location
        {
            get { return bounds.Location; }
            set { bounds.Location = value; Invalidate(); }
        }

        public Size Size
        {
            get { return bounds.Size; }
            set { bounds.Size = value; Invalidate(); }
        }

        public int Left { get { return bounds.X; } set { bounds.X = value; Invalidate(); } }
        public int Top { get { return bounds.Y; } set { bounds.Y = value; Invalidate(); } }
        public int Width { get { return bounds.Width; } set { bounds.Width = value; Invalidate(); } }
        public int Height { get { return bounds.Height; } set { bounds.Height = value; Invalidate(); } }

        /// <summary>
        /// Drawing always uses a one-pixel solid border in BorderColor; the PowerPacks
        /// RectangleShape also honours BorderWidth, BorderStyle and CornerRadius, which this stub
        /// lacks.
        /// </summary>
        internal override void Draw(Graphics g)
        {
            if (BackStyle == BackStyle.Opaque)
                using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, bounds);
            if (FillStyle == FillStyle.Solid)
                using (Brush b = new SolidBrush(FillColor)) g.FillRectangle(b, bounds);
            using (Pen p = new Pen(BorderColor)) g.DrawRectangle(p, bounds);
        }
    }
}
