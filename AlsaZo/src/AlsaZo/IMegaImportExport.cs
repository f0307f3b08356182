/*
 * Import and export handler: Initialize receives an environment object, and GetFilters returns the
 * filters for each operation type.
 */
using System.Runtime.InteropServices;

namespace AlsaZo
{
    public interface IMegaImportExport
    {
        void Initialize(object env);
        string[] GetFilters(ImpExpOperationTypes opType);
        /// <summary>
        /// Both the Import and the Export result cross to native code as one-byte booleans.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        bool Import(string file);
        [return: MarshalAs(UnmanagedType.U1)]
        bool Export(string file);
    }
}
