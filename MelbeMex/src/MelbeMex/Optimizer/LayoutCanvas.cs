/*
 * Renders a cutting layout of a sheet and its placed parts onto a GDI+ Graphics, either a form
 * panel or a bitmap created for a FastReport picture object. The constructors capture the target
 * size. DrawLayout then calls Init to compute a uniform scale and a centring offset, paints the
 * sheet, labels its dimensions and draws every part through DrawParts and DrawRectangle.
 * DrawRectangle stores each part's pixel corners on the part, and CrossPart, DrawEdges and the
 * label fitting then read them. DrawString draws rotated text by temporarily transforming the
 * canvas, and Cut holds a straight line that DrawCuts draws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using VelraLin;

namespace MelbeMex.Optimizer
{
    public class Cut
    {
        public double X1, Y1, X2, Y2;

        public bool IsHor
        {
            // This uses exact equality, so a cut is horizontal only when both Y values are
            // identical; a zero-length cut also counts as horizontal.
            get { return Y1 == Y2; }
        }
        public Cut(double x1, double y1, double x2, double y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }
    }

    public class LayoutCanvas
    {
        Layout layout;

        /// <summary>
        /// This is static and shared by all instances; it must be set before the report
        /// constructor, which looks up the layout by material key and index.
        /// </summary>
        public static Materials MaterialList;
        Graphics canvas;

        /// <summary>
        /// The target drawing area in pixels, taken from the panel or the picture object.
        /// </summary>
        double imgW;
        double imgH;
        /// <summary>
        /// True only for the report constructor; it makes DrawLayout clear the whole image to white
        /// instead of painting just the sheet grey.
        /// </summary>
        bool print;
      
        /// <summary>
        /// Pixels per layout unit, set by Init.
        /// </summary>
        double fac;
        /// <summary>
        /// Pixel offset of the sheet's top-left corner, set by Init so that the sheet is centred.
        /// </summary>
        int x, y;

        /// <summary>
        /// The screen constructor only records the panel size; nothing is drawn until DrawLayout is
        /// called.
        /// </summary>
        public LayoutCanvas(Layout layout, Graphics canvas, Panel panel)
        {
            this.layout = layout;
            this.canvas = canvas;
            imgW = panel.Width;
            imgH = panel.Height;
            x = y = 0; fac = 0;
            print = false;
        }

        public LayoutCanvas(Layout layout, Graphics canvas, Panel panel, int ud, int lr, int zoom)
        {
            this.layout = layout;
            this.canvas = canvas;
            // The panel is moved and resized in place; Top and Left are computed from the unzoomed
            // size before Width and Height are multiplied. For example, a 400x300 panel with ud 1,
            // lr 2 and zoom 3 gets Top -300 and Left -800 and becomes 1200x900, and the drawing
            // size is taken from the enlarged panel.
            panel.Top = -panel.Height * ud;
            panel.Left = -panel.Width * lr;
            panel.Width = panel.Width * zoom;
            panel.Height = panel.Height * zoom;
            imgW = panel.Width;
            imgH = panel.Height;
            x = y = 0;
            fac = 0;
            print = false;
        }

        /// <summary>
        /// The report constructor replaces the picture's image with a new bitmap of the picture's
        /// size, draws into it through a Graphics from that bitmap, and renders immediately.
        /// </summary>
        public LayoutCanvas(object image, int id, string matKey)
        {
            layout = MaterialList[matKey].Layouts[id];

            PictureObject pic = image as PictureObject;
            imgW = pic.Width;
            imgH = pic.Height;
            pic.Image = new Bitmap(Convert.ToInt32(pic.Width), Convert.ToInt32(pic.Height));

            canvas = Graphics.FromImage(pic.Image);
            print = true;
            DrawLayout();
        }

        bool Init()
        {
            // Returns false for a sheet with zero length or width, so DrawLayout draws nothing
            // rather than compute a scale from a zero dimension.
            if (layout.Len * layout.Wid == 0)
                return false;

            // A 30-pixel margin is kept on each side before fitting.
            int plus = 30;

            double picX = (imgW - 2 * plus) / layout.Len;
            double picY = (imgH - 2 * plus) / layout.Wid;
            // The smaller ratio keeps the aspect ratio and fits both directions, and x and y
            // centre the scaled sheet. For example, 800x600 pixels and a 2800x2070 sheet give
            // 740/2800 = 0.264 and 540/2070 = 0.261, so fac is 0.261, x = (800 - 730.4)/2, which
            // rounds to 35, and y = 30.
            fac = picX < picY ? picX : picY;
            x = Convert.ToInt16((imgW - layout.Len * fac) / 2);
            y = Convert.ToInt16((imgH - layout.Wid * fac) / 2);

            return true;
        }

        void DrawRectangle(double x1, double y1, double x2, double y2, String name, Part pPart)
        {
            float w, h;
            bool Layouted = false;

            using (Pen pen = new Pen(Color.Black, 1))
            {
                using (SolidBrush brush = new SolidBrush(Color.White))
                {
                    // Layout coordinates become pixels by multiplying by fac and adding x or y;
                    // Convert.ToInt16 rounds to nearest and throws OverflowException outside
                    // -32768 to 32767. The white fill covers the grey sheet beneath the part.
                    canvas.FillRectangle(brush, Convert.ToInt16(x + x1 * fac), Convert.ToInt16(y + y1 * fac), Convert.ToInt16((x2 - x1) * fac), Convert.ToInt16((y2 - y1) * fac));
                    canvas.DrawRectangle(pen, Convert.ToInt16(x + x1 * fac), Convert.ToInt16(y + y1 * fac), Convert.ToInt16((x2 - x1) * fac), Convert.ToInt16((y2 - y1) * fac));
                }
            }
            // The pixel corners are stored on the part because CrossPart, DrawEdges and the label
            // fitting below read them, so these assignments must come before those calls.
            pPart.X1pix = Convert.ToInt16(x + x1 * fac);
            pPart.Y1pix = Convert.ToInt16(y + y1 * fac);
            pPart.X2pix = Convert.ToInt16(x + x2 * fac);
            pPart.Y2pix = Convert.ToInt16(y + y2 * fac);
            if (pPart.Crossed)
                CrossPart(pPart);

            // Sandwich parts get no edge lines and have " (D)" appended to the reference;
            // otherwise a non-empty BlokID replaces the reference with BlokID-Description.
            if (!pPart.Sandwich)
                DrawEdges(pPart);

            string refName = name;
            if (pPart.Sandwich)
                refName += " (D)";
            else if (!string.IsNullOrEmpty(pPart.BlokID))
                refName = pPart.BlokID + "-" + pPart.Description;

            bool widthFlag = false;
            bool heightFlag = false;

            // The font size depends on the part size in layout units, not pixels: 10 by default, 8
            // when either side is under 40, 7 when under 30. For example, a 35x500 part uses 8.
            int size = 10;
            if (Math.Abs(x2 - x1) < 40 || Math.Abs(y2 - y1) < 40)
                size = 8;
            if (Math.Abs(x2 - x1) < 30 || Math.Abs(y2 - y1) < 30)
                size = 7;

            SizeF drawSize;

            double partLen, partWid;

            // With LayoutPartDimElem the labels show the part's LenElem and WidElem, swapped when
            // Rotated. Otherwise they show the drawn extent rounded to 3 decimals, and with
            // LayoutPartRefElemNr 2 that extent goes through ToCmRound, with the mmToInch value in
            // brackets.
            if (Global.SettingsData.LayoutPartDimElem)
            {
                if (pPart.Rotated)
                    name = pPart.WidElem.ToString();
                else
                    name = pPart.LenElem.ToString();
            }
            else
            {
                double lenD = Math.Round(Math.Abs(x2 - x1), 3);
                name = lenD.ToString();
                if (Global.SettingsData.LayoutPartRefElemNr == 2)
                {
                    double elemD = ToCmRound(Math.Round(Math.Abs(x2 - x1), 3));
                    name = elemD.ToString() + " (" + MtConvert.mmToInch(Convert.ToDecimal(Math.Round(Math.Abs(x2 - x1), 3))) + ")";
                }
            }
            drawSize = canvas.MeasureString(name, new Font("Arial", size));
            w = drawSize.Width;
            h = drawSize.Height;

            // The length label goes along the top edge only when the part is more than four text
            // heights tall and wider than the text; otherwise widthFlag records that it was left
            // out, so the centred reference carries it instead.
            if ((y2 - y1) * fac > 4 * h && (x2 - x1) * fac > w)
                DrawString(size, name, Convert.ToInt16(x + ((x1 + x2) / 2) * fac), Convert.ToInt16(y + 2 + y1 * fac), false);
            else
                widthFlag = true;

            if (Global.SettingsData.LayoutPartDimElem)
            {
                if ((pPart.Rotated))
                    name = pPart.LenElem.ToString();
                else
                    name = pPart.WidElem.ToString();
            }
            else
            {
                double widD = Math.Round(Math.Abs(y2 - y1), 3);
                name = widD.ToString();
                if (Global.SettingsData.LayoutPartRefElemNr == 2)
                    name = ToCmRound(Math.Round(Math.Abs(y2 - y1), 3)).ToString() + " (" + MtConvert.mmToInch(Convert.ToDecimal(Math.Round(Math.Abs(y2 - y1), 3))) + ")";
            }
            // The fit test for the width label uses the size measured for the length text, because
            // the width text itself is not measured.
            w = drawSize.Width;
            h = drawSize.Height;
            // The vertical width label is drawn along the left edge when the part is more than
            // four text heights wide and taller than the text. A part spanning the full sheet
            // width gets none, and heightFlag is set only when the fit test fails.
            if ((x2 - x1) * fac > 4 * h && (y2 - y1) * fac > w)
            {
                if (y2 - y1 != layout.Wid)
                    DrawString(size, name, Convert.ToInt16(x + 2 + x1 * fac), Convert.ToInt16(y + ((y1 + y2) / 2) * fac), true);
            }
            else
                heightFlag = true;

            if (!string.IsNullOrWhiteSpace(refName))
            {
                name = refName;
                partLen = Math.Round(Math.Abs(x2 - x1), 3);
                partWid = Math.Round(Math.Abs(y2 - y1), 3);

                // When neither side label fitted, both dimensions are appended to the reference,
                // length first and swapped for rotated parts, while a part as wide as the sheet
                // gets only its length. When only one label was left out, only that dimension is
                // appended.
                if (widthFlag && heightFlag != false)
                {
                    if (Global.SettingsData.LayoutPartRefElemNr == 2)
                    {
                        if (pPart.Rotated)
                            name += " " + ToCmRound(partWid) + "x" + ToCmRound(partLen) + " (" +
                                MtConvert.mmToInch(Convert.ToDecimal(partWid)) + " x " + MtConvert.mmToInch(Convert.ToDecimal(partLen)) + ")";
                        else if (partWid == layout.Wid)
                            name += " " + ToCmRound(partLen) + " (" +
                                MtConvert.mmToInch(Convert.ToDecimal(partLen)) + ")";
                        else
                            name += " " + ToCmRound(partLen) + "x" + ToCmRound(partWid) + " (" +
                                MtConvert.mmToInch(Convert.ToDecimal(partLen)) + " x " + MtConvert.mmToInch(Convert.ToDecimal(partWid)) + ")";

                    }
                    else
                    {
                        if (pPart.Rotated)
                            name += " " + "(" + partWid + "x" + partLen + ")";
                        else if (partWid == layout.Wid)
                            name += " " + "(" + partLen + ")";
                        else
                            name += " " + "(" + partLen + "x" + partWid + ")";
                    }
                }
                else if (widthFlag)
                {
                    if (Global.SettingsData.LayoutPartRefElemNr == 2)
                        name += " " + ToCmRound(partLen) + " (" +
                            MtConvert.mmToInch(Convert.ToDecimal(partLen)) + ")";
                    else
                        name += " " + "(" + partLen + ")";
                }
                else if (heightFlag)
                {
                    if (Global.SettingsData.LayoutPartRefElemNr == 2)
                        name += " " + ToCmRound(partWid) + " (" +
                            MtConvert.mmToInch(Convert.ToDecimal(partWid)) + ")";
                    else
                        name += " " + "(" + partWid + ")";
                }

                drawSize = canvas.MeasureString(name, new Font("Arial", size));
                w = drawSize.Width;
                h = drawSize.Height;

                // Layouted selects vertical text. Text wider than the part turns vertical if it
                // fits the height; if it fits neither way it falls back to the bare reference,
                // vertical only when the part is taller than wide. For example, an 80 px label
                // with 12 px height on a part 60 px wide and 150 px tall gives 95 > 60 but 95 <=
                // 150, so it is drawn vertically.
                if (w + h + 3 > pPart.X2pix - pPart.X1pix)
                {
                    if (w + h + 3 > pPart.Y2pix - pPart.Y1pix)
                    {
                        name = refName;
                        if (pPart.Y2pix - pPart.Y1pix > pPart.X2pix - pPart.X1pix)
                            Layouted = true;
                    }
                    else
                        Layouted = true;
                }
                if (Layouted)
                    DrawString(size, name, Convert.ToInt16(x + ((x1 + x2) / 2) * fac), Convert.ToInt16(y + ((y1 + y2) / 2) * fac), true, true);
                else
                    DrawString(size, name, Convert.ToInt16(x + ((x1 + x2) / 2) * fac), Convert.ToInt16(y + ((y1 + y2) / 2) * fac), false, true);
            }
        }

        void CrossPart(Part pPart)
        {
            // Draws a red 4-pixel X from corner to corner as four segments that meet at the
            // centre; the centre uses integer division of the pixel corners.
            Pen pen = new Pen(Color.Red, 4);
            canvas.DrawLine(pen, new Point(pPart.X1pix, pPart.Y1pix), new Point((pPart.X1pix + pPart.X2pix) / 2, (pPart.Y1pix + pPart.Y2pix) / 2));
            canvas.DrawLine(pen, new Point((pPart.X1pix + pPart.X2pix) / 2, (pPart.Y1pix + pPart.Y2pix) / 2), new Point(pPart.X2pix, pPart.Y2pix));
            canvas.DrawLine(pen, new Point(pPart.X1pix, pPart.Y2pix), new Point((pPart.X1pix + pPart.X2pix) / 2, (pPart.Y1pix + pPart.Y2pix) / 2));
            canvas.DrawLine(pen, new Point((pPart.X1pix + pPart.X2pix) / 2, (pPart.Y1pix + pPart.Y2pix) / 2), new Point(pPart.X2pix, pPart.Y1pix));
            pen.Dispose();
        }

        void DrawEdges(Part pPart)
        {
            string RL;
            string RD;
            string RZ;
            string RS;

            Color RLcol;
            Color RDcol;
            Color RZcol;
            Color REcol;

            // Edge codes map to sides: for a rotated part RL is drawn along the bottom, RD along
            // the top, RZ on the left and RS on the right. Unrotated parts swap these, so RS goes
            // to the bottom, RZ to the top, RL to the left and RD to the right.
            if (pPart.Rotated)
            {
                RL = pPart.RL; RLcol = pPart.RLcol;
                RD = pPart.RD; RDcol = pPart.RDcol;
                RZ = pPart.RZ; RZcol = pPart.RZcol;
                RS = pPart.RS; REcol = pPart.RScol;
            }
            else
            {
                RL = pPart.RS; RLcol = pPart.RScol;
                RD = pPart.RZ; RDcol = pPart.RZcol;
                RZ = pPart.RL; RZcol = pPart.RLcol;
                RS = pPart.RD; REcol = pPart.RDcol;
            }

            // Only non-blank edge codes get a 2-pixel line in their colour, inset 3 to 4 pixels so
            // that it stays inside the part outline.
            if (!string.IsNullOrWhiteSpace(RL))
            {
                Pen pen = new Pen(RLcol, 2);
                canvas.DrawLine(pen, new Point(pPart.X1pix + 3, pPart.Y2pix - 4), new Point(pPart.X2pix - 4, pPart.Y2pix - 4));
                pen.Dispose();
            }
            if (!string.IsNullOrWhiteSpace(RD))
            {
                Pen pen = new Pen(RDcol, 2);
                canvas.DrawLine(pen, new Point(pPart.X1pix + 3, pPart.Y1pix + 3), new Point(pPart.X2pix - 4, pPart.Y1pix + 3));
                pen.Dispose();
            }
            if (!string.IsNullOrWhiteSpace(RZ))
            {
                Pen pen = new Pen(RZcol, 2);
                canvas.DrawLine(pen, new Point(pPart.X1pix + 3, pPart.Y1pix + 3), new Point(pPart.X1pix + 3, pPart.Y2pix - 3));
                pen.Dispose();
            }
            if (!string.IsNullOrWhiteSpace(RS))
            {
                Pen pen = new Pen(REcol, 2);
                canvas.DrawLine(pen, new Point(pPart.X2pix - 3, pPart.Y1pix + 3), new Point(pPart.X2pix - 3, pPart.Y2pix - 3));
                pen.Dispose();
            }
        }

        void DrawParts()
        {
            // Parts are drawn in list order, so a later part overlapping an earlier one covers it.
            layout.Parts.ForEach(delegate(Part part)
            {
                DrawRectangle(part.X, part.Y, part.X + part.Len, part.Y + part.Wid, part.Reference, part);
            });
        }

        /// <summary>
        /// Dodaje tekst na ploču. Možè i vertikalno.
        /// </summary>
        void DrawString(int fontSize, string drawString, int x, int y, bool vertical, bool reference = false, bool sheet = false)
        {
            // rx and ry keep the rotation origin so the transform can be undone after drawing.
            int rx = 0;
            int ry = 0;

            Font dFont = new Font("Arial", fontSize);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            StringFormat dFormat = new StringFormat();
            // For vertical text the origin moves to (x, y) and the canvas turns -90 degrees so
            // that the text reads bottom to top, and the text is then drawn at the new origin. The
            // inverse rotate and translate run in reverse order afterwards so that later drawing
            // is not rotated.
            if (vertical)
            {
                rx = x;
                ry = y;
                canvas.TranslateTransform(rx, ry);
                canvas.RotateTransform(-90F);
                x = y = 0;
            }
            dFormat.Alignment = StringAlignment.Center;

            // The text is always centred horizontally on the point. Vertically, references centre
            // on it, sheet labels use Far so the text ends at the point, and other labels use Near
            // so the text starts there.
            if (reference)
                dFormat.LineAlignment = StringAlignment.Center;
            else if (sheet)
                dFormat.LineAlignment = StringAlignment.Far;
            else
                dFormat.LineAlignment = StringAlignment.Near;

            canvas.DrawString(drawString, dFont, drawBrush, x, y, dFormat);

            if (vertical)
            {
                canvas.RotateTransform(90F);
                canvas.TranslateTransform(-rx, -ry);
            }
            dFont.Dispose();
            drawBrush.Dispose();
        }

        void DrawCuts()
        {
            Cut cut;
            double x1, y1, x2, y2;
            double width = 0;
            // Draws each of the first CutsQty entries of Cuts as a red 2-pixel line; width is
            // zero, so the half-width offset leaves the coordinates unchanged.
            for (int i = 0; i < layout.CutsQty; i++)
            {
                cut = layout.Cuts[i];
                if (cut.IsHor)
                {
                    x1 = cut.X1;
                    y1 = cut.Y1 + width / 2;
                    x2 = cut.X2;
                    y2 = cut.Y2 + width / 2;
                }
                else
                {
                    x1 = cut.X1 + width / 2;
                    y1 = cut.Y1;
                    x2 = cut.X2 + width / 2;
                    y2 = cut.Y2;
                }
                using (Pen pen = new Pen(Color.Red, 2))
                {
                    canvas.DrawLine(pen, Convert.ToInt16(x + x1 * fac), Convert.ToInt16(y + y1 * fac), Convert.ToInt16(x + x2 * fac), Convert.ToInt16(y + y2 * fac));
                }
            }
        }

        public void DrawLayout()
        {
            // Init must succeed first, since every later coordinate uses fac, x and y.
            if (!Init())
                return;

            using (Pen pen = new Pen(Color.Black, 1))
            {
                using (SolidBrush brush = new SolidBrush(Color.Gray))
                {
                    // When printing, the whole bitmap is cleared to white; on screen only the
                    // sheet area is painted grey, leaving the panel background around it.
                    if (print)
                    {
                        brush.Color = Color.White;
                        canvas.FillRectangle(brush, 0, 0, Convert.ToInt16(imgW), Convert.ToInt16(imgH));
                    }
                    else
                        canvas.FillRectangle(brush, x, y, Convert.ToInt16(layout.Len * fac), Convert.ToInt16(layout.Wid * fac));
                    canvas.DrawRectangle(pen, x, y, Convert.ToInt16(layout.Len * fac), Convert.ToInt16(layout.Wid * fac));
                    string lenD, widD;
                    double lenT = layout.Len;
                    lenD = lenT.ToString();

                    double widT = layout.Wid;
                    widD = widT.ToString();

                    if (Global.SettingsData.LayoutPartRefElemNr == 2)
                    {
                        double lenC = ToCmRound(layout.Len);
                        lenD = lenC.ToString() + " (" + MtConvert.mmToInch(Convert.ToDecimal(layout.Len)) + ")";

                        widD = ToCmRound(layout.Wid).ToString() + " (" + MtConvert.mmToInch(Convert.ToDecimal(layout.Wid)) + ")";

                    }
                    // The sheet length is centred above the top edge and the width is written
                    // vertically at the midpoint of the left edge. Parts are drawn afterwards so
                    // that they lie over the background.
                    DrawString(10, lenD.ToString(), Convert.ToInt16(x + (layout.Len / 2) * fac), y, false, false, true);
                    DrawString(10, widD.ToString(), x, Convert.ToInt16(y + (layout.Wid / 2) * fac), true, false, true);

                    DrawParts();
                }
            }
        }


        private double ToCmRound(double value)
        {
            // Divides by 10 and applies Round(1); for example, 1234.5 gives 123.45 before rounding
            // to one place.
            return (value / 10).Round(1);
        }
    }
}
