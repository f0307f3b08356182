/*
 * Exposes a static, eagerly created set of import and export DLLs.
 */
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace AlsaZo
{
    internal class GlobalsForImpExp
    {
        public static CSetOfImportExportDLLs ImpExpDllDB = new CSetOfImportExportDLLs();
    };
}
