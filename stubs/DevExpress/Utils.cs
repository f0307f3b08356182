// Stand-in for DevExpress's small shared types (DevExpress.Utils, .Utils.Serializing,
// .Utils.Drawing, .Utils.Paint, .LookAndFeel) that the code and the other stand-ins use.
using System;
using System.Drawing;
using DevExpress.Utils.Paint;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>Arguments of a hover over an item of a menu or control.</summary>
    public class HoverEventArgs : EventArgs
    {
    }
}

namespace DevExpress.Utils.Serializing
{
    /// <summary>Marks a property that a control saves with its layout.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute
    {
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public Graphics Graphics { get; }
        public XPaint Paint { get; } = new XPaint();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
    }
}

namespace DevExpress.Utils.Paint
{
    public class XPaint
    {
        public void DrawImage(Graphics g, Image image, Rectangle rect)
        {
            g.DrawImage(image, rect);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>A control's look; the stand-in draws plain Windows Forms whatever the skin.</summary>
    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; } = "";
    }
}
