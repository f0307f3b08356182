// Stand-in for FastReport's prepared pages: the objects of a finished page at their places, with
// their text already broken into lines; drawn on screen and printer with Windows Forms graphics.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FastReport
{
    internal class PreparedPage
    {
        public readonly SizeF Size;
        public readonly List<PreparedObject> Objects = new List<PreparedObject>();

        public PreparedPage(SizeF size) { Size = size; }

        /// <summary>
        /// Draws the page in pixels (1/96 inch) at the graphics' current transform.
        /// </summary>
        public void Draw(Graphics g)
        {
            foreach (PreparedObject o in Objects) o.Draw(g);
        }
    }

    internal class PreparedObject
    {
        public readonly ObjectTemplate Template;
        public readonly RectangleF Bounds;
        public string Text;
        public readonly List<string> Lines = new List<string>();

        public PreparedObject(ObjectTemplate template, RectangleF bounds)
        {
            Template = template;
            Bounds = bounds;
        }

        public float FontPixels { get { return Template.FontSize * 96f / 72f; } }

        public float LineHeight { get { return FontPixels * 1.15f; } }

        /// <summary>
        /// Sets the text and breaks it into lines that fit the object's width (at spaces).
        /// </summary>
        public void SetText(string text)
        {
            Text = text;
            Lines.Clear();
            foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
            {
                if (!Template.WordWrap) { Lines.Add(paragraph); continue; }
                string line = "";
                foreach (string word in paragraph.Split(' '))
                {
                    string next = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && TextMeasure.Width(next, this) > Bounds.Width - 4)
                    {
                        Lines.Add(line);
                        line = word;
                    }
                    else line = next;
                }
                Lines.Add(line);
            }
        }

        /// <summary>
        /// Left and top of each line's text box (2 px padding as FastReport has).
        /// </summary>
        public PointF LinePosition(int index, float width)
        {
            float x = Bounds.X + 2;
            if (Template.HorzAlign == "Center") x = Bounds.X + (Bounds.Width - width) / 2;
            else if (Template.HorzAlign == "Right") x = Bounds.Right - 2 - width;
            float total = Lines.Count * LineHeight;
            float top = Bounds.Y + 2;
            if (Template.VertAlign == "Center") top = Bounds.Y + (Bounds.Height - total) / 2;
            else if (Template.VertAlign == "Bottom") top = Bounds.Bottom - 2 - total;
            return new PointF(x, top + index * LineHeight);
        }

        public void Draw(Graphics g)
        {
            switch (Template.Kind)
            {
                case "LineObject":
                    g.DrawLine(Pens.Black, Bounds.Left, Bounds.Top, Bounds.Left + Bounds.Width, Bounds.Top + Bounds.Height);
                    return;
                case "PictureObject":
                    if (Template.Image != null) g.DrawImage(Template.Image, Bounds);
                    break;
                case "TextObject":
                    using (Font font = new Font(Template.FontName, Template.FontSize, Template.FontStyle, GraphicsUnit.Point))
                    using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
                    {
                        Region clip = g.Clip;
                        g.SetClip(Bounds);
                        for (int i = 0; i < Lines.Count; i++)
                            g.DrawString(Lines[i], font, Brushes.Black, LinePosition(i, TextMeasure.Width(Lines[i], this)), format);
                        g.Clip = clip;
                    }
                    break;
            }
            BorderLines l = Template.BorderLines;
            if ((l & BorderLines.Left) != 0) g.DrawLine(Pens.Black, Bounds.Left, Bounds.Top, Bounds.Left, Bounds.Bottom);
            if ((l & BorderLines.Right) != 0) g.DrawLine(Pens.Black, Bounds.Right, Bounds.Top, Bounds.Right, Bounds.Bottom);
            if ((l & BorderLines.Top) != 0) g.DrawLine(Pens.Black, Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Top);
            if ((l & BorderLines.Bottom) != 0) g.DrawLine(Pens.Black, Bounds.Left, Bounds.Bottom, Bounds.Right, Bounds.Bottom);
        }
    }

    /// <summary>
    /// Text widths in pixels, measured with the object's font; where no font can be had, an
    /// average of half the font size per character.
    /// </summary>
    internal static class TextMeasure
    {
        private static readonly Graphics graphics = Graphics.FromImage(new Bitmap(1, 1));

        public static float Width(string text, PreparedObject o)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            try
            {
                lock (graphics)
                    using (Font font = new Font(o.Template.FontName, o.Template.FontSize, o.Template.FontStyle, GraphicsUnit.Point))
                        return graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic).Width;
            }
            catch (ArgumentException)
            {
                return text.Length * o.FontPixels * 0.5f;
            }
        }
    }
}
