using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace AlsaZo
{
  /// <summary>
  /// The import/export add-ons found in one folder; the host's MegaImpExp requests are handed to
  /// the first add-on whose filters name the file's extension.
  /// </summary>
  public class CSetOfImportExportDLLs
  {
    private List<CImportExportDLL> m_dlls = new List<CImportExportDLL>();
    private bool m_bBuilt;

    private static CSetOfImportExportDLLs Set
    {
      get { return GlobalsForImpExp.ImpExpDllDB; }
    }

    /// <summary>
    /// Loads every assembly of the folder once and keeps each public class that implements
    /// IMegaImportExport.
    /// </summary>
    public static void BuildWhenCalledFirstTime(string strDirectory)
    {
      if (Set.m_bBuilt) return;
      Set.m_bBuilt = true;
      if (!Directory.Exists(strDirectory)) return;
      foreach (string file in Directory.GetFiles(strDirectory, "*.dll"))
      {
        try
        {
          Assembly asm = Assembly.LoadFrom(file);
          foreach (Type typ in asm.GetExportedTypes())
          {
            if (typ.IsClass && !typ.IsAbstract && typ.GetInterface(typeof(IMegaImportExport).Name) != null)
              Set.m_dlls.Add(new CImportExportDLL(Activator.CreateInstance(typ), asm, typ));
          }
        }
        catch (Exception)
        {
          // An assembly that does not load is no filter.
        }
      }
    }

    public static bool FindAndExport(string strOutputFile, ushort usFilterIndex)
    {
      string ext = Path.GetExtension(strOutputFile);
      foreach (CImportExportDLL dll in Set.m_dlls)
        if (dll.ExportsThisExtension(ext)) return dll.ExportTo(strOutputFile, usFilterIndex);
      return false;
    }

    public static bool FindAndImportOrInsert(bool bInsert, string strFile, bool bAsMac)
    {
      string ext = Path.GetExtension(strFile);
      foreach (CImportExportDLL dll in Set.m_dlls)
      {
        if (bInsert && dll.InsertsThisExtension(ext)) return dll.InsertFrom(strFile, bAsMac);
        if (!bInsert && dll.ImportsThisExtension(ext)) return dll.ImportFrom(strFile, bAsMac);
      }
      return false;
    }

    /// <summary>
    /// The index counts the filter pairs of all add-ons together, in the order of
    /// CreateSingleFilterString.
    /// </summary>
    public static bool FindAndCallOnSetupOrSetup(bool bOnSetup, int iFilterIndex, ImpExpOperationTypes opType)
    {
      foreach (CImportExportDLL dll in Set.m_dlls)
      {
        string[] filters = Filters(dll, opType);
        int count = filters == null ? 0 : filters.Length / 2;
        if (iFilterIndex < count)
          return bOnSetup ? dll.OnSetup(iFilterIndex, opType) : dll.Setup(iFilterIndex, opType);
        iFilterIndex -= count;
      }
      return false;
    }

    /// <summary>
    /// All filters of the operation as one "description|pattern|..." string; null when no add-on
    /// has one.
    /// </summary>
    public static string CreateSingleFilterString(ImpExpOperationTypes opType)
    {
      List<string> parts = new List<string>();
      foreach (CImportExportDLL dll in Set.m_dlls)
      {
        string[] filters = Filters(dll, opType);
        if (filters != null) parts.AddRange(filters);
      }
      return parts.Count == 0 ? null : string.Join("|", parts.ToArray());
    }

    public static bool FindAndDraw(string strFile, IntPtr hdc)
    {
      string ext = Path.GetExtension(strFile);
      foreach (CImportExportDLL dll in Set.m_dlls)
        if (dll.DrawsThisExtension(ext)) return dll.Draw(strFile, hdc);
      return false;
    }

    private static string[] Filters(CImportExportDLL dll, ImpExpOperationTypes opType)
    {
      switch (opType)
      {
        case ImpExpOperationTypes.ForImport: return dll.m_aFiltersImport;
        case ImpExpOperationTypes.ForInsert: return dll.m_aFiltersInsert;
        default: return dll.m_aFiltersExport;
      }
    }
  }
}
