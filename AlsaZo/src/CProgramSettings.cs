/*
 * Exposes the PDF export bitmap quality as a read-only static property; each read asks the host
 * again through a private helper, and nothing is cached.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

public partial class CProgramSettings
{
    private static uint myGet_PdfExportBitmapQuality()
    {
        return Module1.GetPdfExportBitmapQuality();
    }

    public static uint PdfExportBitmapQuality
    {
        get
        {
            return myGet_PdfExportBitmapQuality();
        }
    }
}
