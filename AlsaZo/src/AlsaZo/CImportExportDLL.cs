/*
 * Calls an extension object's methods by name through reflection against a given interface type.
 * The constructor asks the object for its import, export and insert filter lists, and the
 * extension checks search those lists. Each operation first runs EstablishConnection, which passes
 * a new environment built from the two static values to the target's Initialize. It then invokes
 * the named method and reports success when that call returns non-null.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace AlsaZo
{
  public class CImportExportDLL
  {
    public static bool gm_bDisableMostExtensions=false;
    public Assembly m_dllAssembly;
    public string[] m_aFiltersImport;
    public string[] m_aFiltersExport;
    public string[] m_aFiltersInsert;
    /// <summary>
    /// Shared by every instance; EstablishConnection passes this value and gm_MegaCAD_IF into each
    /// new CMegaEnvironment, so both must be set before any operation runs.
    /// </summary>
    public static UInt64 gm_MegaCAD_ptr;
    public static UInt64 gm_MegaCAD_IF;
    protected object m_objDLL;
    protected System.Type m_dllInterfaceType;
    /// <summary>
    /// The filter lists are filled straight away, so an exception from GetFilters propagates out of
    /// the constructor. A target without GetFilters leaves the lists null, which the extension
    /// checks treat as no match.
    /// </summary>
    public CImportExportDLL(object objDLL, Assembly dllAssembly, System.Type dllInterfaceType)
    {
      m_objDLL = objDLL;
      m_dllAssembly = dllAssembly;
      m_dllInterfaceType = dllInterfaceType;
      m_aFiltersImport = (string[])CallMemberWithParameters("GetFilters", new object[] { ImpExpOperationTypes.ForImport });
      m_aFiltersExport = (string[])CallMemberWithParameters("GetFilters", new object[] { ImpExpOperationTypes.ForExport });
      m_aFiltersInsert = (string[])CallMemberWithParameters("GetFilters", new object[] { ImpExpOperationTypes.ForInsert });
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool ExportsThisExtension(string strExtension)
    {
      return ContainsThisExtension(strExtension, m_aFiltersExport);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool ImportsThisExtension(string strExtension)
    {
      return ContainsThisExtension(strExtension, m_aFiltersImport);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool InsertsThisExtension(string strExtension)
    {
      return ContainsThisExtension(strExtension, m_aFiltersInsert);
    }
    /// <summary>
    /// True when the extension appears in either the import list or the insert list; the export
    /// list is not consulted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool DrawsThisExtension(string strExtension)
    {
      return (ContainsThisExtension(strExtension, m_aFiltersImport) || ContainsThisExtension(strExtension, m_aFiltersInsert));
    }
    /// <summary>
    /// Each operation ignores EstablishConnection's result, so the named call still runs after a
    /// failed Initialize. A target method declared void returns null through Invoke, so such a
    /// method is reported as false even when it ran.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool ExportTo(string strOutputFile, int iFilterIndex)
    {
      EstablishConnection();
      return (CallMemberWithParameters("Export", new object[] { strOutputFile, iFilterIndex }) != null);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool ImportFrom(string strImportFile, [MarshalAs(UnmanagedType.U1)] bool bImportAsMac)
    {
      EstablishConnection();
      return (CallMemberWithParameters("Import", new object[] { strImportFile, bImportAsMac }) != null);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool InsertFrom(string strImportFile, [MarshalAs(UnmanagedType.U1)] bool bImportAsMac)
    {
      EstablishConnection();
      return (CallMemberWithParameters("Insert", new object[] { strImportFile, bImportAsMac }) != null);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Setup(int iFilterIndex, ImpExpOperationTypes opType)
    {
      EstablishConnection();
      return (CallMemberWithParameters("Setup", new object[] { iFilterIndex, opType }) != null);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool OnSetup(int iFilterIndex, ImpExpOperationTypes opType)
    {
      EstablishConnection();
      return (CallMemberWithParameters("OnSetup", new object[] { iFilterIndex, opType }) != null);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Draw(string strImportFile, IntPtr dcWinApi)
    {
      EstablishConnection();
      // The native device context handle is wrapped in a Graphics object, and that object, not the
      // raw handle, is what the target's Draw receives.
      Graphics dcGraphics = System.Drawing.Graphics.FromHdc(dcWinApi);
      return (CallMemberWithParameters("Draw", new object[] { strImportFile, dcGraphics }) != null);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool EstablishConnection()
    {
      // A fresh environment is built on every call; any exception, from its construction or from
      // the target's Initialize, becomes false.
      CMegaEnvironment iEnv = null;
      bool bSuccess = true;
      try
      {
        iEnv = new CMegaEnvironment(gm_MegaCAD_IF, gm_MegaCAD_ptr);
        CallMemberWithParameters("Initialize", new object[] { iEnv });
      }
      catch (Exception)
      {
        bSuccess = false;
      }
      return bSuccess;
    }
    protected object CallMemberWithParameters(string strMemberName, params object[] @params)
    {
      // The name is looked up on the interface type, not on the object's own class. An overloaded
      // name makes GetMethod throw, and an absent name gives null; exceptions raised inside the
      // target arrive wrapped in TargetInvocationException.
      MethodInfo memberInfo = m_dllInterfaceType.GetMethod(strMemberName);
      if (memberInfo != null)
      {
        return memberInfo.Invoke(m_objDLL, @params);
      }
      return null;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    protected static bool ContainsThisExtension(string strExtension, string[] aFilters)
    {
      if (aFilters == null) return false;
      // Filters are read as description/pattern pairs, so only odd indices are tested. Example:
      // {"Text", "*.txt"} yields ".txt" at index 1, which matches ".TXT" or ".txt"; the argument
      // must include the dot.
      for (int iIndex = 1; iIndex < aFilters.Length; iIndex += 2)
      {
        if (strExtension.Equals(Path.GetExtension(aFilters[iIndex]), System.StringComparison.CurrentCultureIgnoreCase))
        {
          return true;
        }
      }
      return false;
    }
  }
}
