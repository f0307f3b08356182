// Stand-in for FastReport's report layout (.frx): pages, bands and objects read from the XML.
// Sizes are FastReport's: object and band sizes in screen pixels (96 per inch), paper and margins
// in millimetres.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace FastReport
{
    internal class ReportTemplate
    {
        public readonly List<PageTemplate> Pages = new List<PageTemplate>();
        public readonly List<TotalTemplate> Totals = new List<TotalTemplate>();
        public readonly List<RelationTemplate> Relations = new List<RelationTemplate>();

        public ReportTemplate(XDocument frx)
        {
            if (frx == null || frx.Root == null) return;
            XElement dictionary = frx.Root.Element("Dictionary");
            if (dictionary != null)
            {
                foreach (XElement t in dictionary.Elements("Total"))
                    Totals.Add(new TotalTemplate
                    {
                        Name = Attr(t, "Name"),
                        Expression = Attr(t, "Expression"),
                        Evaluator = Attr(t, "Evaluator"),
                        PrintOn = Attr(t, "PrintOn"),
                        Type = Attr(t, "TotalType") ?? "Sum",
                        ResetAfterPrint = Attr(t, "ResetAfterPrint") != "false",
                    });
                foreach (XElement r in dictionary.Elements("Relation"))
                    Relations.Add(new RelationTemplate
                    {
                        Parent = Attr(r, "ParentDataSource"),
                        Child = Attr(r, "ChildDataSource"),
                        ParentColumns = (Attr(r, "ParentColumns") ?? "").Split(new[] { '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries),
                        ChildColumns = (Attr(r, "ChildColumns") ?? "").Split(new[] { '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries),
                    });
            }
            foreach (XElement p in frx.Root.Elements("ReportPage"))
            {
                PageTemplate page = new PageTemplate
                {
                    PaperWidth = Num(p, "PaperWidth", 210),
                    PaperHeight = Num(p, "PaperHeight", 297),
                    LeftMargin = Num(p, "LeftMargin", 10),
                    TopMargin = Num(p, "TopMargin", 10),
                    RightMargin = Num(p, "RightMargin", 10),
                    BottomMargin = Num(p, "BottomMargin", 10),
                };
                if (Attr(p, "Landscape") == "true" && page.PaperWidth < page.PaperHeight)
                {
                    float w = page.PaperWidth;
                    page.PaperWidth = page.PaperHeight;
                    page.PaperHeight = w;
                }
                foreach (XElement b in p.Elements())
                {
                    BandTemplate band = ReadBand(b);
                    if (band == null) continue;
                    // Only title, page header, summary, page footer, data and group header bands
                    // are kept at page level; other FastReport page bands such as
                    // ColumnHeaderBand, ColumnFooterBand and OverlayBand are dropped here, whereas
                    // FastReport prints them.
                    switch (band.Kind)
                    {
                        case "ReportTitleBand": page.ReportTitle = band; break;
                        case "PageHeaderBand": page.PageHeader = band; break;
                        case "ReportSummaryBand": page.ReportSummary = band; break;
                        case "PageFooterBand": page.PageFooter = band; break;
                        case "DataBand":
                        case "GroupHeaderBand": page.Bands.Add(band); break;
                    }
                }
                Pages.Add(page);
            }
        }

        private static BandTemplate ReadBand(XElement e)
        {
            string kind = e.Name.LocalName;
            if (!kind.EndsWith("Band")) return null;
            BandTemplate band = new BandTemplate
            {
                Kind = kind,
                Name = Attr(e, "Name"),
                Height = Num(e, "Height", 0),
                DataSource = Attr(e, "DataSource"),
                Condition = Attr(e, "Condition"),
                Visible = Attr(e, "Visible") != "false",
                StartNewPage = Attr(e, "StartNewPage") == "true",
            };
            foreach (XElement c in e.Elements())
            {
                BandTemplate child = ReadBand(c);
                if (child != null)
                {
                    switch (child.Kind)
                    {
                        case "DataHeaderBand":
                            band.Header = child; break;
                        case "DataFooterBand":
                        case "GroupFooterBand":
                            band.Footer = child; break;
                        default:
                            band.Children.Add(child); break;
                    }
                    continue;
                }
                ObjectTemplate obj = ReadObject(c);
                if (obj != null) band.Objects.Add(obj);
            }
            return band;
        }

        private static ObjectTemplate ReadObject(XElement e)
        {
            string kind = e.Name.LocalName;
            // Only text, picture and line objects are read and every other kind is skipped,
            // whereas FastReport also renders shapes, check boxes, barcodes and more; invisible
            // objects are dropped here too.
            if (kind != "TextObject" && kind != "PictureObject" && kind != "LineObject") return null;
            if (Attr(e, "Visible") == "false") return null;
            ObjectTemplate obj = new ObjectTemplate
            {
                Kind = kind,
                Name = Attr(e, "Name"),
                Bounds = new RectangleF(Num(e, "Left", 0), Num(e, "Top", 0), Num(e, "Width", 0), Num(e, "Height", 0)),
                Text = Attr(e, "Text") ?? "",
                HorzAlign = Attr(e, "HorzAlign") ?? "Left",
                VertAlign = Attr(e, "VertAlign") ?? "Top",
                WordWrap = Attr(e, "WordWrap") != "false",
                Format = Attr(e, "Format"),
                DecimalDigits = (int)Num(e, "Format.DecimalDigits", 2),
                BorderLines = ParseLines(Attr(e, "Border.Lines")),
            };
            ParseFont(Attr(e, "Font") ?? "Arial, 10pt", obj);
            if (kind == "PictureObject")
            {
                string data = Attr(e, "Image");
                string location = Attr(e, "ImageLocation");
                // An ImageLocation is loaded only when it names an existing local file, whereas
                // FastReport's PictureObject also loads one from a URL.
                if (!string.IsNullOrEmpty(data))
                    obj.Image = Image.FromStream(new MemoryStream(Convert.FromBase64String(data)));
                else if (!string.IsNullOrEmpty(location) && File.Exists(location))
                    obj.Image = Image.FromFile(location);
            }
            return obj;
        }

        /// <summary>
        /// FastReport writes fonts as "Arial, 10pt, style=Bold, Italic".
        /// </summary>
        private static void ParseFont(string font, ObjectTemplate obj)
        {
            string[] parts = font.Split(',').Select(s => s.Trim()).ToArray();
            obj.FontName = parts[0];
            obj.FontSize = 10;
            if (parts.Length > 1)
                float.TryParse(parts[1].Replace("pt", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out obj.FontSize);
            string styles = string.Join(",", parts.Skip(2));
            // Strikeout in the style list is ignored here, while FastReport keeps it as part of
            // the font.
            if (styles.Contains("Bold")) obj.FontStyle |= FontStyle.Bold;
            if (styles.Contains("Italic")) obj.FontStyle |= FontStyle.Italic;
            if (styles.Contains("Underline")) obj.FontStyle |= FontStyle.Underline;
        }

        private static BorderLines ParseLines(string lines)
        {
            BorderLines result = BorderLines.None;
            foreach (string s in (lines ?? "").Split(','))
            {
                BorderLines l;
                if (Enum.TryParse(s.Trim(), out l)) result |= l;
            }
            return result;
        }

        private static string Attr(XElement e, string name)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? null : a.Value;
        }

        private static float Num(XElement e, string name, float def)
        {
            float v;
            string s = Attr(e, name);
            return s != null && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
        }
    }

    internal class PageTemplate
    {
        public float PaperWidth, PaperHeight, LeftMargin, TopMargin, RightMargin, BottomMargin;
        public BandTemplate ReportTitle, PageHeader, ReportSummary, PageFooter;
        public readonly List<BandTemplate> Bands = new List<BandTemplate>();
    }

    internal class BandTemplate
    {
        public string Kind, Name, DataSource, Condition;
        public float Height;
        public bool Visible, StartNewPage;
        public BandTemplate Header, Footer;
        public readonly List<BandTemplate> Children = new List<BandTemplate>();
        public readonly List<ObjectTemplate> Objects = new List<ObjectTemplate>();
    }

    internal class ObjectTemplate
    {
        public string Kind, Name, Text, HorzAlign, VertAlign, Format, FontName;
        public RectangleF Bounds;
        public bool WordWrap;
        public int DecimalDigits;
        public float FontSize;
        public FontStyle FontStyle;
        public BorderLines BorderLines;
        public Image Image;
    }

    internal class TotalTemplate
    {
        public string Name, Expression, Evaluator, PrintOn, Type;
        public bool ResetAfterPrint;
    }

    internal class RelationTemplate
    {
        public string Parent, Child;
        public string[] ParentColumns, ChildColumns;
    }

    [Flags]
    internal enum BorderLines
    {
        None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15
    }
}
