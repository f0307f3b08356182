// Stand-in for FastReport (FastReport.Report): loads a .frx layout, takes registered DataTables,
// prepares the pages (bands filled row by row from the data) and shows, prints or exports them.
// Only the members the code calls are here; the designer is a plain editor of the layout's XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using FastReport.Export;

namespace FastReport
{
    public class Report : Component, ISupportInitialize
    {
        private XDocument layout;
        private readonly Dictionary<string, DataSourceBase> dataSources = new Dictionary<string, DataSourceBase>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Pages made by the last Prepare; null before the first one.</summary>
        internal List<PreparedPage> PreparedPages { get; private set; }

        public string FileName { get; set; }

        /// <summary>
        /// The layout as .frx text, as a form's designer code stores it in its resources.
        /// </summary>
        public string ReportResourceString
        {
            get { return layout == null ? null : layout.ToString(); }
            set { layout = string.IsNullOrEmpty(value) ? null : XDocument.Parse(value); PreparedPages = null; }
        }

        public void Load(string fileName)
        {
            layout = XDocument.Load(fileName);
            FileName = fileName;
            PreparedPages = null;
        }

        public void RegisterData(DataTable data, string name)
        {
            dataSources[name] = new DataSourceBase(name, data);
        }

        public DataSourceBase GetDataSource(string alias)
        {
            DataSourceBase ds;
            return dataSources.TryGetValue(alias, out ds) ? ds : null;
        }

        /// <summary>
        /// Fills the layout's bands with the enabled data sources and lays out the pages.
        /// </summary>
        public bool Prepare()
        {
            ReportTemplate template = new ReportTemplate(layout);
            PreparedPages = new ReportEngine(template, dataSources).Run();
            return true;
        }

        /// <summary>Prepares the report and shows its pages.</summary>
        public void Show()
        {
            Prepare();
            using (PreviewForm form = new PreviewForm(this))
                form.ShowDialog();
        }

        /// <summary>
        /// The report designer is a program of its own; this stand-in edits the layout's XML and
        /// saves it back to the file it came from.
        /// </summary>
        public void Design()
        {
            using (Form form = new Form())
            {
                TextBox text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f) };
                text.Text = layout == null ? "<Report>\r\n  <ReportPage Name=\"Page1\" />\r\n</Report>" : layout.ToString();
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Text = string.IsNullOrEmpty(FileName) ? "Report" : FileName;
                form.Size = new Size(800, 600);
                form.Controls.Add(text);
                form.Controls.Add(ok);
                form.AcceptButton = null;
                if (form.ShowDialog() != DialogResult.OK) return;
                ReportResourceString = text.Text;
                if (!string.IsNullOrEmpty(FileName)) layout.Save(FileName);
            }
        }

        /// <summary>Prepares the report and prints its pages after the print dialog.</summary>
        public void Print()
        {
            Prepare();
            using (PrintDocument doc = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = doc, UseEXDialog = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                int index = 0;
                doc.PrintPage += (s, e) =>
                {
                    // Print units are 1/100 inch; the layout is in screen pixels (1/96 inch).
                    e.Graphics.ScaleTransform(100f / 96f, 100f / 96f);
                    PreparedPages[index].Draw(e.Graphics);
                    index++;
                    e.HasMorePages = index < PreparedPages.Count;
                };
                if (PreparedPages.Count > 0) doc.Print();
            }
        }

        /// <summary>Writes the prepared pages, preparing them first if that has not been done.</summary>
        public void Export(ExportBase export, string fileName)
        {
            if (PreparedPages == null) Prepare();
            export.Export(this, fileName);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// A registered table under its name in the report. Bands print only enabled sources.
    /// </summary>
    public class DataSourceBase
    {
        public string Name { get; }
        public DataTable Table { get; }
        public bool Enabled { get; set; }

        internal DataSourceBase(string name, DataTable table)
        {
            Name = name;
            Table = table;
        }
    }

    /// <summary>
    /// Picture object of a layout. Report code may draw into its Image before the pages are made.
    /// </summary>
    public class PictureObject
    {
        public string Name { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public Image Image { get; set; }
    }

    /// <summary>
    /// Preview window: the prepared pages one under another, with print and close buttons.
    /// </summary>
    internal class PreviewForm : Form
    {
        public PreviewForm(Report report)
        {
            Text = string.IsNullOrEmpty(Config.PreviewSettings.Text) ? Utils.Res.Get("Preview", "Preview") : Config.PreviewSettings.Text;
            if (Config.PreviewSettings.Icon != null) Icon = Config.PreviewSettings.Icon;
            Size = new Size(900, 700);
            FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
            foreach (PreparedPage page in report.PreparedPages)
            {
                PreparedPage p = page;
                Panel panel = new Panel { Size = Size.Round(page.Size), BackColor = Color.White, Margin = new Padding(10) };
                panel.Paint += (s, e) => p.Draw(e.Graphics);
                pages.Controls.Add(panel);
            }
            ToolStrip tools = new ToolStrip();
            tools.Items.Add(Utils.Res.Get("Preview,Print", "Print"), null, (s, e) => report.Print());
            tools.Items.Add(Utils.Res.Get("Preview,Close", "Close"), null, (s, e) => Close());
            Controls.Add(pages);
            Controls.Add(tools);
        }
    }
}
