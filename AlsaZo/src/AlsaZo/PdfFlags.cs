using System;

namespace AlsaZo
{
    /// <summary>
    /// Int option bits 0x1 to 0x80; PDF_UseDefaults is -1, which has every bit set, so it overlaps
    /// all of them.
    /// </summary>
    [Flags]
    public enum PdfFlags : int
    {
        PDF_UseDefaults = -1,
        PDF_ExpOfflays = 0x1,
        PDF_2D_BW = 0x2,
        PDF_OglNoLay = 0x4,
        PDF_FormatAuto = 0x8,
        PDF_ModelRect = 0x10,
        PDF_ModelZoom = 0x20,
        PDF_AllNoLay = 0x40,
        PDF_FormatFit = 0x80,
    }
}
