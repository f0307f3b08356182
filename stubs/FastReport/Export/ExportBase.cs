// Stand-in for FastReport.Export.ExportBase: an export writes a report's prepared pages to a file.
namespace FastReport.Export
{
    public abstract class ExportBase
    {
        public void Export(Report report, string fileName)
        {
            Write(report, fileName);
        }

        internal abstract void Write(Report report, string fileName);
    }
}
