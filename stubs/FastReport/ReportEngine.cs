// Stand-in for FastReport's report engine: runs a layout over the registered data and lays the
// bands out on pages (title, page header, data bands row by row with their headers, footers,
// groups and related detail bands, summary, page footer), breaking pages where a band no longer fits.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace FastReport
{
    internal class ReportEngine
    {
        private const float PixelsPerMm = 96f / 25.4f;
        internal const string TotalPagesMark = "\u0001";

        private readonly ReportTemplate template;
        private readonly Dictionary<string, DataSourceBase> sources;
        private readonly Dictionary<string, DataRow> current = new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<decimal>> totals = new Dictionary<string, List<decimal>>(StringComparer.OrdinalIgnoreCase);
        private readonly List<PreparedPage> pages = new List<PreparedPage>();
        private PageTemplate pageTemplate;
        private PreparedPage page;
        private float y, bottom;

        public ReportEngine(ReportTemplate template, Dictionary<string, DataSourceBase> sources)
        {
            this.template = template;
            this.sources = sources;
            foreach (TotalTemplate t in template.Totals) totals[t.Name] = new List<decimal>();
        }

        public List<PreparedPage> Run()
        {
            foreach (PageTemplate p in template.Pages)
            {
                pageTemplate = p;
                StartPage(false);
                if (p.ReportTitle != null) PrintBand(p.ReportTitle);
                if (p.PageHeader != null) PrintBand(p.PageHeader);
                foreach (BandTemplate band in p.Bands) RunBand(band, null);
                if (p.ReportSummary != null) PrintBand(p.ReportSummary);
                EndPage();
            }
            string count = pages.Count.ToString();
            foreach (PreparedPage pg in pages)
                foreach (PreparedObject o in pg.Objects)
                    if (o.Text != null && o.Text.Contains(TotalPagesMark))
                    {
                        o.Text = o.Text.Replace(TotalPagesMark, count);
                        for (int i = 0; i < o.Lines.Count; i++) o.Lines[i] = o.Lines[i].Replace(TotalPagesMark, count);
                    }
            return pages;
        }

        private void StartPage(bool withHeader)
        {
            page = new PreparedPage(new SizeF(pageTemplate.PaperWidth * PixelsPerMm, pageTemplate.PaperHeight * PixelsPerMm));
            pages.Add(page);
            y = pageTemplate.TopMargin * PixelsPerMm;
            bottom = (pageTemplate.PaperHeight - pageTemplate.BottomMargin) * PixelsPerMm - (pageTemplate.PageFooter != null ? pageTemplate.PageFooter.Height : 0);
            if (withHeader && pageTemplate.PageHeader != null) PrintBand(pageTemplate.PageHeader);
        }

        private void EndPage()
        {
            if (pageTemplate.PageFooter == null) return;
            y = bottom;
            Place(pageTemplate.PageFooter);
        }

        private void PrintBand(BandTemplate band)
        {
            if (!band.Visible) return;
            // A band that no longer fits (or asks for it) goes on a new page, unless the page is
            // still empty.
            if ((band.StartNewPage || y + band.Height > bottom) && y > pageTemplate.TopMargin * PixelsPerMm + 0.5f)
            {
                EndPage();
                StartPage(true);
            }
            Place(band);
            y += band.Height;
            foreach (TotalTemplate t in template.Totals)
                if (t.ResetAfterPrint && t.PrintOn == band.Name) totals[t.Name].Clear();
            // A child band follows the band it belongs to.
            foreach (BandTemplate child in band.Children)
                if (child.Kind == "ChildBand") PrintBand(child);
        }

        private void Place(BandTemplate band)
        {
            float left = pageTemplate.LeftMargin * PixelsPerMm;
            foreach (ObjectTemplate o in band.Objects)
            {
                RectangleF r = o.Bounds;
                r.Offset(left, y);
                PreparedObject p = new PreparedObject(o, r);
                if (o.Kind == "TextObject") p.SetText(EvaluateText(o));
                page.Objects.Add(p);
            }
        }

        private void RunBand(BandTemplate band, List<DataRow> rows)
        {
            if (band.Kind == "GroupHeaderBand") RunGroup(band, rows ?? RowsFor(Inner(band)));
            else if (band.Kind == "DataBand") RunRows(band, rows ?? RowsFor(band));
        }

        /// <summary>
        /// The data band a group header (or nested group) finally lists.
        /// </summary>
        private static BandTemplate Inner(BandTemplate group)
        {
            BandTemplate inner = group.Children.FirstOrDefault(c => c.Kind == "DataBand" || c.Kind == "GroupHeaderBand");
            return inner == null || inner.Kind == "DataBand" ? inner : Inner(inner);
        }

        /// <summary>
        /// The rows of a data band's source: none for a source not registered or not enabled, one
        /// empty pass for a band without a source, and for a detail source only the rows related to
        /// the current master row.
        /// </summary>
        private List<DataRow> RowsFor(BandTemplate band)
        {
            if (band == null) return new List<DataRow>();
            if (string.IsNullOrEmpty(band.DataSource)) return new List<DataRow> { null };
            DataSourceBase ds;
            if (!sources.TryGetValue(band.DataSource, out ds) || !ds.Enabled || ds.Table == null) return new List<DataRow>();
            IEnumerable<DataRow> rows = ds.Table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted);
            foreach (RelationTemplate rel in template.Relations)
            {
                DataRow master;
                if (!string.Equals(rel.Child, band.DataSource, StringComparison.OrdinalIgnoreCase) || !current.TryGetValue(rel.Parent, out master) || master == null) continue;
                RelationTemplate r = rel;
                rows = rows.Where(row => Enumerable.Range(0, Math.Min(r.ParentColumns.Length, r.ChildColumns.Length))
                    .All(i => Equals(master[r.ParentColumns[i].Trim()], row[r.ChildColumns[i].Trim()])));
            }
            return rows.ToList();
        }

        private void RunRows(BandTemplate band, List<DataRow> rows)
        {
            if (rows.Count == 0) return;
            if (band.Header != null)
            {
                if (rows[0] != null) current[band.DataSource] = rows[0];
                PrintBand(band.Header);
            }
            foreach (DataRow row in rows)
            {
                if (row != null) current[band.DataSource] = row;
                foreach (TotalTemplate t in template.Totals)
                    if (t.Evaluator == band.Name) Accumulate(t);
                PrintBand(band);
                foreach (BandTemplate child in band.Children) RunBand(child, null);
            }
            if (band.Footer != null) PrintBand(band.Footer);
        }

        /// <summary>
        /// Rows are sorted by the group condition (stable, ascending) and each run of equal values
        /// gets the group header, its rows and the group footer.
        /// </summary>
        private void RunGroup(BandTemplate group, List<DataRow> rows)
        {
            BandTemplate inner = group.Children.FirstOrDefault(c => c.Kind == "DataBand" || c.Kind == "GroupHeaderBand");
            BandTemplate data = Inner(group);
            if (inner == null || data == null || rows.Count == 0) return;
            string source = data.DataSource ?? "";
            string condition = (group.Condition ?? "").Trim().TrimStart('[').TrimEnd(']');
            Func<DataRow, string> key = r =>
            {
                if (r != null) current[source] = r;
                return Convert.ToString(Evaluate(condition), CultureInfo.InvariantCulture);
            };
            // Groups are ordered by the condition's text in the current culture, so the keys 10
            // and 9 come out as 10 before 9; FastReport sorts by the values themselves and also
            // honors the group's sort order setting.
            List<KeyValuePair<string, DataRow>> keyed = rows.Select(r => new KeyValuePair<string, DataRow>(key(r), r))
                .OrderBy(k => k.Key, StringComparer.CurrentCulture).ToList();
            int i = 0;
            while (i < keyed.Count)
            {
                int j = i;
                while (j < keyed.Count && keyed[j].Key == keyed[i].Key) j++;
                List<DataRow> part = keyed.Skip(i).Take(j - i).Select(k => k.Value).ToList();
                if (part[0] != null) current[source] = part[0];
                PrintBand(group);
                RunBand(inner, part);
                if (group.Footer != null)
                {
                    if (part[part.Count - 1] != null) current[source] = part[part.Count - 1];
                    PrintBand(group.Footer);
                }
                i = j;
            }
        }

        private void Accumulate(TotalTemplate t)
        {
            string expr = (t.Expression ?? "").Trim().TrimStart('[').TrimEnd(']');
            object v = Evaluate(expr);
            decimal d;
            if (t.Type == "Count") totals[t.Name].Add(1);
            else if (v != null && decimal.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                totals[t.Name].Add(d);
        }

        private static readonly Regex Brackets = new Regex(@"\[([^\[\]]+)\]");

        private string EvaluateText(ObjectTemplate o)
        {
            return Brackets.Replace(o.Text, m => FormatValue(Evaluate(m.Groups[1].Value.Trim()), o));
        }

        /// <summary>
        /// An expression is a data column ("Source.Column"), a total's name or a page variable.
        /// Anything else gives no value.
        /// </summary>
        private object Evaluate(string expr)
        {
            // Only these names, totals and plain Source.Column references are understood here;
            // FastReport compiles bracketed expressions as C# code, so calculations, method calls
            // and functions in brackets give an empty text in this stub.
            switch (expr)
            {
                case "Page": case "Page#": return pages.Count;
                case "TotalPages": case "TotalPages#": return TotalPagesMark;
                case "PageN": return "Page " + pages.Count;
                case "PageNofM": return "Page " + pages.Count + " of " + TotalPagesMark;
                case "Date": return DateTime.Now;
            }
            List<decimal> values;
            if (totals.TryGetValue(expr, out values))
            {
                TotalTemplate t = template.Totals.First(x => x.Name == expr);
                switch (t.Type)
                {
                    case "Count": return values.Count;
                    case "Min": return values.Count == 0 ? 0 : values.Min();
                    case "Max": return values.Count == 0 ? 0 : values.Max();
                    case "Avg": return values.Count == 0 ? 0 : values.Average();
                    default: return values.Sum();
                }
            }
            int dot = expr.IndexOf('.');
            if (dot <= 0) return null;
            string source = expr.Substring(0, dot), column = expr.Substring(dot + 1);
            DataRow row;
            if (!current.TryGetValue(source, out row) || row == null)
            {
                // Outside its data band a source gives its first row, as FastReport does.
                DataSourceBase ds;
                if (!sources.TryGetValue(source, out ds) || !ds.Enabled || ds.Table == null || ds.Table.Rows.Count == 0) return null;
                row = ds.Table.Rows[0];
            }
            return row.Table.Columns.Contains(column) ? row[column] : null;
        }

        private static string FormatValue(object v, ObjectTemplate o)
        {
            if (v == null || v is DBNull) return "";
            // Only these four formats and the decimal digit count are applied here, in the current
            // culture; other formats FastReport offers, such as percent, boolean and custom, fall
            // back to the plain text of the value.
            switch (o.Format)
            {
                case "Number":
                    if (IsNumber(v)) return Convert.ToDecimal(v).ToString("N" + o.DecimalDigits);
                    break;
                case "Currency":
                    if (IsNumber(v)) return Convert.ToDecimal(v).ToString("C" + o.DecimalDigits);
                    break;
                case "Date":
                    if (v is DateTime) return ((DateTime)v).ToShortDateString();
                    break;
                case "Time":
                    if (v is DateTime) return ((DateTime)v).ToShortTimeString();
                    break;
            }
            return Convert.ToString(v);
        }

        private static bool IsNumber(object v)
        {
            return v is decimal || v is double || v is float || v is int || v is long || v is short;
        }
    }
}
