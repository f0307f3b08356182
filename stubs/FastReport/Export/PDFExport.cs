// Stand-in for FastReport.Export.Pdf.PDFExport: writes the prepared pages as a PDF file with the
// standard Helvetica fonts (text, border lines, line objects and pictures as RGB images).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace FastReport.Export.Pdf
{
    public class PDFExport : ExportBase
    {
        // Layout pixels (1/96 inch) to PDF points (1/72 inch).
        private const float Pt = 72f / 96f;

        // Characters of Slovenian and Croatian text that WinAnsi lacks, put on unused codes.
        private static readonly Dictionary<char, byte> extraCodes = new Dictionary<char, byte>
        {
            { 'Đ', 127 }, { 'č', 129 }, { 'Č', 141 }, { 'ć', 143 }, { 'Ć', 144 }, { 'đ', 157 },
        };
        private const string Differences = "[127 /Dcroat 129 /ccaron 141 /Ccaron 143 /cacute 144 /Cacute 157 /dcroat]";
        /// <summary>
        /// Every text is set in one of these four standard faces, picked only by its bold and
        /// italic style, whatever font the report names, and no stream is compressed; FastReport's
        /// PDFExport embeds the report's TrueType fonts and compresses its streams by default.
        /// </summary>
        private static readonly string[] fontNames = { "Helvetica", "Helvetica-Bold", "Helvetica-Oblique", "Helvetica-BoldOblique" };

        private readonly List<long> offsets = new List<long>();
        private Stream stream;

        internal override void Write(Report report, string fileName)
        {
            using (stream = File.Create(fileName))
            {
                offsets.Clear();
                WriteText("%PDF-1.4\n");
                // Objects 1 and 2 are the catalog and the page tree, 3 to 6 the fonts.
                WriteObject(1, "<< /Type /Catalog /Pages 2 0 R >>");
                for (int f = 0; f < 4; f++)
                    WriteObject(3 + f, "<< /Type /Font /Subtype /Type1 /BaseFont /" + fontNames[f] +
                        " /Encoding << /Type /Encoding /BaseEncoding /WinAnsiEncoding /Differences " + Differences + " >> >>");
                int next = 7;
                List<int> pageIds = new List<int>();
                foreach (PreparedPage page in report.PreparedPages)
                {
                    int pageId = next++, contentId = next++;
                    StringBuilder content = new StringBuilder();
                    List<string> images = new List<string>();
                    foreach (PreparedObject o in page.Objects)
                    {
                        if (o.Template.Kind == "PictureObject" && o.Template.Image != null)
                        {
                            int imageId = next++;
                            WriteImage(imageId, o.Template.Image);
                            images.Add("/Im" + imageId + " " + imageId + " 0 R");
                            content.AppendFormat(CultureInfo.InvariantCulture, "q {0:0.##} 0 0 {1:0.##} {2:0.##} {3:0.##} cm /Im{4} Do Q\n",
                                o.Bounds.Width * Pt, o.Bounds.Height * Pt, o.Bounds.X * Pt, (page.Size.Height - o.Bounds.Bottom) * Pt, imageId);
                        }
                        DrawObject(content, o, page.Size.Height);
                    }
                    WriteStream(contentId, "", Encoding.GetEncoding(28591).GetBytes(content.ToString()));
                    WriteObject(pageId, string.Format(CultureInfo.InvariantCulture,
                        "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Contents {2} 0 R /Resources << /Font << /F0 3 0 R /F1 4 0 R /F2 5 0 R /F3 6 0 R >> /XObject << {3} >> >> >>",
                        page.Size.Width * Pt, page.Size.Height * Pt, contentId, string.Join(" ", images)));
                    pageIds.Add(pageId);
                }
                StringBuilder kids = new StringBuilder();
                foreach (int id in pageIds) kids.Append(id).Append(" 0 R ");
                WriteObject(2, "<< /Type /Pages /Kids [" + kids + "] /Count " + pageIds.Count + " >>");

                long xref = stream.Position;
                WriteText("xref\n0 " + (next) + "\n0000000000 65535 f \n");
                for (int id = 1; id < next; id++)
                    WriteText((id < offsets.Count ? offsets[id] : 0).ToString("0000000000") + " 00000 n \n");
                WriteText("trailer\n<< /Size " + next + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }

        /// <summary>
        /// Lines, borders and text are drawn in the PDF default black at the default line width,
        /// and no object fill is painted; FastReport's export uses the objects' colors, fills and
        /// border widths.
        /// </summary>
        private void DrawObject(StringBuilder c, PreparedObject o, float pageHeight)
        {
            Func<float, string> n = v => v.ToString("0.##", CultureInfo.InvariantCulture);
            Func<float, string> py = v => n((pageHeight - v) * Pt);
            RectangleF b = o.Bounds;
            if (o.Template.Kind == "LineObject")
                c.Append(n(b.Left * Pt) + " " + py(b.Top) + " m " + n(b.Right * Pt) + " " + py(b.Bottom) + " l S\n");
            if (o.Template.Kind == "TextObject" && o.Lines.Count > 0)
            {
                int font = ((o.Template.FontStyle & FontStyle.Bold) != 0 ? 1 : 0) + ((o.Template.FontStyle & FontStyle.Italic) != 0 ? 2 : 0);
                float size = o.Template.FontSize;
                // The text is clipped to its object, as on screen.
                c.Append("q " + n(b.X * Pt) + " " + py(b.Bottom) + " " + n(b.Width * Pt) + " " + n(b.Height * Pt) + " re W n\n");
                for (int i = 0; i < o.Lines.Count; i++)
                {
                    PointF p = o.LinePosition(i, TextMeasure.Width(o.Lines[i], o));
                    // The baseline lies about 0.9 of the font size below the line's top.
                    c.Append("BT /F" + font + " " + n(size) + " Tf " + n(p.X * Pt) + " " + n((pageHeight - p.Y) * Pt - size * 0.9f) + " Td (" + Escape(o.Lines[i]) + ") Tj ET\n");
                }
                c.Append("Q\n");
            }
            BorderLines l = o.Template.BorderLines;
            if ((l & BorderLines.Left) != 0) c.Append(n(b.Left * Pt) + " " + py(b.Top) + " m " + n(b.Left * Pt) + " " + py(b.Bottom) + " l S\n");
            if ((l & BorderLines.Right) != 0) c.Append(n(b.Right * Pt) + " " + py(b.Top) + " m " + n(b.Right * Pt) + " " + py(b.Bottom) + " l S\n");
            if ((l & BorderLines.Top) != 0) c.Append(n(b.Left * Pt) + " " + py(b.Top) + " m " + n(b.Right * Pt) + " " + py(b.Top) + " l S\n");
            if ((l & BorderLines.Bottom) != 0) c.Append(n(b.Left * Pt) + " " + py(b.Bottom) + " m " + n(b.Right * Pt) + " " + py(b.Bottom) + " l S\n");
        }

        /// <summary>
        /// Text in the fonts' encoding (WinAnsi plus the extra codes), with PDF string escapes.
        /// Characters the fonts cannot show become '?'.
        /// </summary>
        private static string Escape(string s)
        {
            Encoding ansi = Encoding.GetEncoding(1252, new EncoderReplacementFallback("?"), new DecoderReplacementFallback("?"));
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                byte code;
                // A character outside WinAnsi and the six extra codes prints as '?' here, while
                // FastReport's export keeps any Unicode character that the embedded font has.
                char c = extraCodes.TryGetValue(ch, out code) ? (char)code : (char)ansi.GetBytes(ch.ToString())[0];
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\');
                sb.Append(c);
            }
            return sb.ToString();
        }

        private void WriteImage(int id, Image image)
        {
            using (Bitmap bmp = new Bitmap(image))
            {
                byte[] rgb = new byte[bmp.Width * bmp.Height * 3];
                int k = 0;
                for (int yy = 0; yy < bmp.Height; yy++)
                    for (int xx = 0; xx < bmp.Width; xx++)
                    {
                        Color px = bmp.GetPixel(xx, yy);
                        // Transparent pixels are printed as white paper.
                        int a = px.A;
                        rgb[k++] = (byte)((px.R * a + 255 * (255 - a)) / 255);
                        rgb[k++] = (byte)((px.G * a + 255 * (255 - a)) / 255);
                        rgb[k++] = (byte)((px.B * a + 255 * (255 - a)) / 255);
                    }
                WriteStream(id, "/Type /XObject /Subtype /Image /Width " + bmp.Width + " /Height " + bmp.Height + " /ColorSpace /DeviceRGB /BitsPerComponent 8 ", rgb);
            }
        }

        private void WriteObject(int id, string body)
        {
            SetOffset(id);
            WriteText(id + " 0 obj\n" + body + "\nendobj\n");
        }

        private void WriteStream(int id, string dictionary, byte[] data)
        {
            SetOffset(id);
            WriteText(id + " 0 obj\n<< " + dictionary + "/Length " + data.Length + " >>\nstream\n");
            stream.Write(data, 0, data.Length);
            WriteText("\nendstream\nendobj\n");
        }

        private void SetOffset(int id)
        {
            while (offsets.Count <= id) offsets.Add(0);
            offsets[id] = stream.Position;
        }

        private void WriteText(string s)
        {
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(s);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
