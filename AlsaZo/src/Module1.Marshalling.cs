using System;
using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>
/// The marshalling helpers of the API's own native half: strings and memory handed to the host,
/// and the colour and number conversions under their short names.
/// </summary>
internal partial class Module1
{
    internal static unsafe char* pinUcs2Str(string str)
    {
        return str == null ? null : (char*)Marshal.StringToHGlobalUni(str);
    }

    internal static unsafe void unUcs2Str(char* pstr)
    {
        if (pstr != null) Marshal.FreeHGlobal((IntPtr)pstr);
    }

    internal static unsafe char* xi(string str) { return pinUcs2Str(str); }
    internal static unsafe char* ToUnmanaged(string str) { return pinUcs2Str(str); }
    internal static unsafe void ReleaseUnmanagedAnsi(char* pstr) { unUcs2Str(pstr); }
    internal static unsafe void delete(void* p) { if (p != null) Marshal.FreeHGlobal((IntPtr)p); }
    internal static unsafe void* allocMem(ulong size) { return (void*)Marshal.AllocHGlobal((IntPtr)(long)size); }
    internal static unsafe void* AllocateUnmanaged(ulong size) { return allocMem(size); }

    /// <summary>Copies at most len - 1 characters and a terminating zero.</summary>
    internal static unsafe void CopyStringToBuffer(string str, char* buffer, int len)
    {
        if (len <= 0) return;
        int n = Math.Min(str.Length, len - 1);
        for (int i = 0; i < n; i++) buffer[i] = str[i];
        buffer[n] = '\0';
    }

    /// <summary>A filter string for a file dialog: the '|' separators become zeros, ended by two zeros.</summary>
    internal static unsafe void CopyStringToFilterBuffer(ulong buffer, int len, string filter)
    {
        char* p = (char*)buffer;
        string s = filter.Replace('|', '\0') + "\0";
        CopyStringToBuffer(s, p, len);
    }

    internal static uint colorToRgb(Color col) { return ColorToRgb(col); }
    internal static Color rgbToColor(uint rgb) { return RgbToColor(rgb); }
    internal static uint xo(Color col) { return ColorToRgb(col); }
    internal static bool xr(double x, double y) { return IsDoubleEqual(x, y); }
    internal static string xt(double val) { return DoubleToString(val); }
}
