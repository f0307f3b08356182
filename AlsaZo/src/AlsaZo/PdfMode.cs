/*
 * Int modes 0 to 4; the default value, 0, is PDF_Printer.
 */
namespace AlsaZo
{
    public enum PdfMode : int
    {
        PDF_Printer = 0,
        PDF_ActArea = 1,
        PDF_ActAreaSub = 2,
        PDF_All = 3,
        PDF_AllPlus = 4,
    }
}
