/*
 * Loads extension assemblies by file name and keeps the ones that loaded in a list. Each assembly
 * must contain a class MegaInvoke in the given namespace, with a public MegaMain method and a
 * constructor taking one object. That constructor receives an environment built from Module1's
 * values, which points back to the CLoadedDll record. The manager finds entries by
 * case-insensitive name and adds an entry only when loading succeeds. Its Fire_ methods forward
 * notifications to each DLL whose m_iMega is set, and the entity events also filter by application
 * id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using AlsaZo;

public class CLoadedDll
{
  internal string m_strName;
  internal string m_strParameters;
  internal string m_strNameSpace;
  internal Assembly m_extension;
  internal System.Type m_type;
  internal MethodInfo m_infoMethodMegaMain;
  internal Object m_oInterface;
  /// <summary>
  /// Starts at 0. For the targeted events, 0 also means broadcast, so a DLL still holding 0 cannot
  /// be singled out.
  /// </summary>
  internal UInt16 m_usApplID;
  /// <summary>
  /// While null, every Fire_ method in the manager skips this DLL.
  /// </summary>
  internal CMegaInterface m_iMega;
  internal CLoadedDll(String strName, String strParameters, String strNameSpace)
  {
    m_strName = strName;
    m_strParameters = strParameters;
    m_strNameSpace = strNameSpace;
    m_iMega = null;
    m_usApplID = 0;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal bool LoadDll()
  {
    bool bSuccess = true;
    // The environment is built before the assembly loads and carries a back-reference to this
    // record; the MegaInvoke constructor receives it as its only argument.
    CMegaEnvironment iEnv = new CMegaEnvironment(Module1.GetInterfaceIF(), Module1.GetInterfacePtr());
    iEnv.dll = this;
    m_extension = LoadTheDll(m_strName);

    if (m_extension == null)
    {
      GC.KeepAlive(this);
      return false;
    }
    try
    {
      // Example: namespace "Ext" requires a class named exactly "Ext.MegaInvoke"; a null namespace
      // yields ".MegaInvoke".
      System.Type typ = m_extension.GetType(m_strNameSpace + "." + "MegaInvoke");
      if (typ == null)
        throw new Exception(String.Format("Could not find class <MegaInvoke> in namespace <{0}>", m_strNameSpace));

      m_infoMethodMegaMain = typ.GetMethod("MegaMain");
      if (m_infoMethodMegaMain == null)
        throw new Exception("Could not find function <MegaMain> in class <MegaInvoke>");

      // Matches only a public constructor with exactly one parameter of type object.
      System.Type[] constructorarguments = new System.Type[1] {new Object().GetType()};
      ConstructorInfo infoMethodConstructor = typ.GetConstructor(constructorarguments);
      if (infoMethodConstructor == null)
        throw new Exception("Could not find constructor in class <MegaInvoke> with one argument of type <object>");

      Object[] args = new Object[1] { iEnv };
      m_oInterface = infoMethodConstructor.Invoke(args);

    }
    catch (Exception ex)
    {
      // A failure here leaves m_extension set but returns false, so the manager does not list this
      // DLL. An exception from the MegaInvoke constructor arrives wrapped, so the message shows
      // the wrapper's text.
      MessageBox.Show(String.Format("Loading <{0}> failed: {1}", m_strName, ex.Message));
      bSuccess = false;
    }
    GC.KeepAlive(this);
    return bSuccess;
  }
  /// <summary>
  /// Always returns 0; MegaMain receives the DLL name and the parameter string, and any exception
  /// is only shown in a message box. Reflection wraps the plugin's own exception, so the real cause
  /// is the InnerException that the message appends.
  /// </summary>
  internal Int16 InvokeMegaMain()
  {
    try
    {
      Object[] args = new Object[2] { m_strName, m_strParameters };
      m_infoMethodMegaMain.Invoke(m_oInterface, args);
    }
    catch (Exception ex)
    {
      MessageBox.Show(String.Format("MegaMain invoke threw exception in <{0}>: {1} ({2})", m_strName, ex.Message, ex.InnerException));
    }
    return 0;
  }
  private static Assembly LoadTheDll(String strDll)
  {
    Assembly extension = null;
    try
    {
      extension = Assembly.LoadFrom(strDll);
    }
    catch (Exception ex)
    {
      // On any load failure the name is retried relative to this assembly's folder; if that retry
      // also fails, the error is shown and null is returned.
      if (ex != null)
      {
        String strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        // Example: "Ext.dll" becomes this assembly's folder plus "\Ext.dll"; only the retry's
        // error is shown.
        string strModuleDll = strPath + "\\" + strDll;
        try
        {
          extension = Assembly.LoadFrom(strModuleDll);
        }
        catch (Exception ex2)
        {
          MessageBox.Show(String.Format("Loading <{0}> failed: {1}", strDll, ex2.Message));
          extension = null;
        }
      }
    }
    return extension;
  }
}


internal class CLoadedDllManager
{
  internal static CLoadedDllManager sm_DllManager;
  internal List<CLoadedDll> m_lstDlls;
  internal CLoadedDllManager()
  {
    m_lstDlls = new List<CLoadedDll>();
  }
  /// <summary>
  /// Names are compared ignoring case, and the whole list is scanned without stopping, so if
  /// several entries match, the last one is returned; returns null when none matches.
  /// </summary>
  internal CLoadedDll Find(String strDllName)
  {
    CLoadedDll theDll = null;
    foreach (CLoadedDll loadDll in m_lstDlls)
    {
      if (strDllName.Equals(loadDll.m_strName, System.StringComparison.InvariantCultureIgnoreCase))
      {
        theDll = loadDll;
      }
    }
    return theDll;
  }
  /// <summary>
  /// The argument order differs from the CLoadedDll constructor, which takes parameters before
  /// namespace. A failed load is not cached, so null is returned and the next call with that name
  /// tries again. A name already listed is not reloaded: only its parameters and namespace are
  /// replaced, and LoadDll has already used the namespace for its type lookup.
  /// </summary>
  internal CLoadedDll AddIfNotThere(String strName, String strNameSpace, String strParameters)
  {
    CLoadedDll dll = Find(strName);
    if (dll == null)
    {
      CLoadedDll dllNew = new CLoadedDll(strName, strParameters, strNameSpace);
      if (dllNew.LoadDll())
      {
        m_lstDlls.Add(dllNew);
        dll = dllNew;
      }
    }
    else
    {
      dll.m_strParameters = strParameters;
      dll.m_strNameSpace = strNameSpace;
    }
    return dll;
  }
  /// <summary>
  /// Each Fire_ method walks the list in load order and passes the notification to every DLL whose
  /// m_iMega is set.
  /// </summary>
  internal void Fire_NF_EXIT()
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega != null)
        {
          iMega.Fire_NF_Exit();
        }
      }
    }
  }
  internal void Fire_NF_FREE()
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega != null)
        {
          iMega.Fire_NF_Free();
        }
      }
    }
  }
  internal void Fire_NF_Fnew()
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega != null)
        {
          iMega.Fire_NF_Fnew();
        }
      }
    }
  }
  internal void Fire_NF_Dialog([MarshalAs(UnmanagedType.U1)] bool bDisplay)
  {
    if (!ReferenceEquals(m_lstDlls, null))
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega != null)
        {
          iMega.Fire_NF_Dialog(bDisplay);
        }
      }
    }
  }
  internal void Fire_NF_Load()
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega != null)
        {
          iMega.Fire_NF_Load();
        }
      }
    }
  }
  internal void Fire_NF_Redo()
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega != null)
        {
          iMega.Fire_NF_Redo();
        }
      }
    }
  }
  internal void Fire_NF_Save()
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega != null)
        {
          iMega.Fire_NF_Save();
        }
      }
    }
  }
  internal void Fire_NF_Undo()
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega != null)
        {
          iMega.Fire_NF_Undo();
        }
      }
    }
  }
  internal void Fire_NF_SwapOpenGlBuffers([MarshalAs(UnmanagedType.U1)] bool bReflection)
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega != null)
        {
          iMega.Fire_NF_SwapOpenGlBuffers(bReflection);
        }
      }
    }
  }
  /// <summary>
  /// Goes only to DLLs whose application id equals the entity's id, and a para without an entity
  /// reaches nobody. Because m_usApplID starts at 0, an entity id of 0 reaches every DLL that still
  /// holds that default.
  /// </summary>
  internal void Fire_Event_NF_AskWholeMac(CAskWholeMacPara para)
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        if (loadedDLL.m_iMega != null)
        {
          CMegaEntity entThis = para.m_ent;
          if (entThis != null)
          {
            if (entThis.id == loadedDLL.m_usApplID)
            {
              loadedDLL.m_iMega.Fire_NF_AskWholeMac(para);
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// A target of 0 broadcasts to all DLLs, and any other value reaches only the DLL with that id.
  /// Example: 5 reaches the DLL whose m_usApplID is 5.
  /// </summary>
  internal void Fire_Event_NF_CopyEnt(CCopyEntPara para, UInt16 usJustForThisDLL)
  {
    if (m_lstDlls != null)
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega == null)
          continue;
        if ((usJustForThisDLL == 0) || (usJustForThisDLL == loadedDLL.m_usApplID))
        {
          iMega.Fire_NF_CopyEnt(para);
        }
      }
    }
  }
  /// <summary>
  /// The same para instance goes to each matching DLL in list order, so a field such as retval set
  /// by one handler is what the next handler sees.
  /// </summary>
  internal void Fire_Event_NF_DelEnt(CMfyNfyPara para, UInt16 usJustForThisDLL)
  {
    if (!ReferenceEquals(m_lstDlls, null))
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega == null)
          continue;
        if ((usJustForThisDLL == 0) || (usJustForThisDLL == loadedDLL.m_usApplID))
        {
          iMega.Fire_NF_DelEnt(para);
        }
      }
    }
  }
  internal void Fire_Event_NF_SelEnt(CSelNfyPara para, UInt16 usJustForThisDLL)
  {
    if (!ReferenceEquals(m_lstDlls, null))
    {
      foreach (CLoadedDll loadedDLL in m_lstDlls)
      {
        CMegaInterface iMega = loadedDLL.m_iMega;
        if (iMega == null)
          continue;
        if ((usJustForThisDLL == 0) || (usJustForThisDLL == loadedDLL.m_usApplID))
        {
          iMega.Fire_NF_SelEnt(para);
        }
      }
    }
  }
}
