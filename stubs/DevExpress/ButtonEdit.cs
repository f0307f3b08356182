// Stand-in for DevExpress's ButtonEdit with its view info and painter (DevExpress.XtraEditors,
// .ViewInfo, .Drawing): a Windows Forms text box with buttons at the right. The view info lays
// out the text box and buttons, the painter draws the frame and buttons, and subclasses may add
// their own parts to both.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : Control
    {
        private readonly RepositoryItemButtonEdit properties;
        private readonly TextBox maskBox = new TextBox { BorderStyle = BorderStyle.None };
        private BaseEditViewInfo viewInfo;

        /// <summary>Raised when the user leaves the editor or presses Enter.</summary>
        internal event EventHandler Committed;

        static ButtonEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("ButtonEdit", typeof(ButtonEdit),
                typeof(RepositoryItemButtonEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
        }

        public ButtonEdit()
        {
            // The settings object is of the kind registered under this editor's type name.
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            properties = (RepositoryItemButtonEdit)Activator.CreateInstance(info != null ? info.PropertiesType : typeof(RepositoryItemButtonEdit));
            properties.PropertiesChanged += (s, e) => LayoutEditor();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Window;
            Controls.Add(maskBox);
            maskBox.Leave += (s, e) => Committed?.Invoke(this, EventArgs.Empty);
            maskBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Committed?.Invoke(this, EventArgs.Empty); };
            LayoutEditor();
        }

        public virtual string EditorTypeName { get { return "ButtonEdit"; } }

        public RepositoryItemButtonEdit Properties { get { return properties; } }

        protected BaseEditViewInfo ViewInfo { get { return viewInfo; } }

        public override string Text
        {
            get { return maskBox.Text; }
            set { maskBox.Text = value; }
        }

        private void LayoutEditor()
        {
            viewInfo = properties.CreateViewInfo();
            viewInfo.CalcViewInfo(ClientRectangle);
            maskBox.Bounds = viewInfo.MaskBoxRect;
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutEditor();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            properties.CreatePainter().Draw(new ControlGraphicsInfoArgs(viewInfo, new GraphicsCache(e.Graphics), ClientRectangle));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ButtonEditViewInfo info = viewInfo as ButtonEditViewInfo;
            // In this stub, a click anywhere in the buttons' area raises ButtonClick for
            // Buttons[0]. DevExpress raises it for the button actually under the pointer.
            if (info != null && properties.Buttons.Count > 0 && info.ButtonRect.Contains(e.Location))
                properties.RaiseButtonClick(new ButtonPressedEventArgs(properties.Buttons[0]));
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Where the parts of a control go inside its bounds.</summary>
    public class BaseControlViewInfo
    {
        public Rectangle Bounds { get; protected set; }
        public Rectangle ContentRect { get; protected set; }
        public bool AllowDrawFocusRect { get; set; } = true;
        protected Font Font { get { return Control.DefaultFont; } }

        public void CalcViewInfo(Rectangle bounds)
        {
            Bounds = bounds;
            CalcContentRect(bounds);
            CalcRects();
        }

        internal virtual void CalcRects() { }

        protected virtual void CalcContentRect(Rectangle bounds)
        {
            Rectangle r = bounds;
            r.Inflate(-2, -2);
            ContentRect = r;
        }

        protected virtual void Assign(BaseControlViewInfo info)
        {
            Bounds = info.Bounds;
            ContentRect = info.ContentRect;
            AllowDrawFocusRect = info.AllowDrawFocusRect;
        }

        public virtual void Offset(int x, int y)
        {
            Rectangle b = Bounds, c = ContentRect;
            b.Offset(x, y);
            c.Offset(x, y);
            Bounds = b;
            ContentRect = c;
        }

        public virtual Size CalcBestFit(Graphics g)
        {
            return new Size(4, CalcMinHeightCore(g));
        }

        protected virtual int CalcMinHeightCore(Graphics g)
        {
            return Font.Height + 4;
        }
    }

    public class BaseEditViewInfo : BaseControlViewInfo
    {
        protected Rectangle fMaskBoxRect;

        public BaseEditViewInfo(RepositoryItem item) { Item = item; }

        public RepositoryItem Item { get; }

        /// <summary>Where the text box of the editor goes.</summary>
        public Rectangle MaskBoxRect { get { return fMaskBoxRect; } }

        internal override void CalcRects()
        {
            fMaskBoxRect = CalcMaskBoxRect(ContentRect);
        }

        protected virtual Rectangle CalcMaskBoxRect(Rectangle content)
        {
            // The text box is one line high, centred in the content.
            int h = Math.Min(content.Height, Font.Height);
            return new Rectangle(content.X, content.Y + (content.Height - h) / 2, content.Width, h);
        }

        protected override void Assign(BaseControlViewInfo info)
        {
            base.Assign(info);
            BaseEditViewInfo source = info as BaseEditViewInfo;
            if (source != null) fMaskBoxRect = source.fMaskBoxRect;
        }

        public override void Offset(int x, int y)
        {
            base.Offset(x, y);
            fMaskBoxRect.Offset(x, y);
        }
    }

    public class ButtonEditViewInfo : BaseEditViewInfo
    {
        private const int ButtonWidth = 18;

        public ButtonEditViewInfo(RepositoryItem item) : base(item) { }

        public Rectangle ButtonRect { get; private set; }

        private int Buttons { get { return Item is RepositoryItemButtonEdit ? ((RepositoryItemButtonEdit)Item).Buttons.Count : 0; } }

        /// <summary>The buttons take the right end of the bounds; the content is what is left.</summary>
        protected override void CalcContentRect(Rectangle bounds)
        {
            base.CalcContentRect(bounds);
            Rectangle c = ContentRect;
            int w = Buttons * ButtonWidth;
            ButtonRect = new Rectangle(bounds.Right - w - 1, bounds.Y + 1, w, Math.Max(0, bounds.Height - 2));
            c.Width = Math.Max(0, c.Width - w);
            ContentRect = c;
        }

        protected override void Assign(BaseControlViewInfo info)
        {
            base.Assign(info);
            ButtonEditViewInfo source = info as ButtonEditViewInfo;
            if (source != null) ButtonRect = source.ButtonRect;
        }

        public override Size CalcBestFit(Graphics g)
        {
            Size s = base.CalcBestFit(g);
            s.Width += Buttons * ButtonWidth + TextRenderer.MeasureText(g, "W", Font).Width * 8;
            return s;
        }

        public override void Offset(int x, int y)
        {
            base.Offset(x, y);
            Rectangle b = ButtonRect;
            b.Offset(x, y);
            ButtonRect = b;
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>What a painter draws with: the view info, the graphics and the bounds.</summary>
    public class ControlGraphicsInfoArgs
    {
        public BaseControlViewInfo ViewInfo { get; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; }

        public ControlGraphicsInfoArgs(BaseControlViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
        {
            ViewInfo = viewInfo;
            Cache = cache;
            Bounds = bounds;
        }
    }

    public class BaseEditPainter
    {
        public void Draw(ControlGraphicsInfoArgs info)
        {
            DrawContent(info);
        }

        /// <summary>The background and the frame.</summary>
        protected virtual void DrawContent(ControlGraphicsInfoArgs info)
        {
            info.Graphics.FillRectangle(SystemBrushes.Window, info.Bounds);
            Rectangle frame = info.Bounds;
            frame.Width -= 1;
            frame.Height -= 1;
            info.Graphics.DrawRectangle(SystemPens.ControlDark, frame);
        }
    }

    public class ButtonEditPainter : BaseEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            base.DrawContent(info);
            ButtonEditViewInfo vi = info.ViewInfo as ButtonEditViewInfo;
            RepositoryItemButtonEdit item = vi == null ? null : vi.Item as RepositoryItemButtonEdit;
            if (item == null || item.Buttons.Count == 0 || vi.ButtonRect.Width <= 0) return;
            int w = vi.ButtonRect.Width / item.Buttons.Count;
            for (int i = 0; i < item.Buttons.Count; i++)
            {
                Rectangle r = new Rectangle(vi.ButtonRect.X + i * w, vi.ButtonRect.Y, w, vi.ButtonRect.Height);
                ControlPaint.DrawButton(info.Graphics, r, ButtonState.Normal);
                // In this stub each button is drawn as a plain push button showing its Caption.
                // DevExpress draws the glyph of the button's Kind, such as the ellipsis, so a
                // button with an empty caption shows blank here.
                TextRenderer.DrawText(info.Graphics, item.Buttons[i].Caption, Control.DefaultFont, r, SystemColors.ControlText);
            }
        }
    }
}
