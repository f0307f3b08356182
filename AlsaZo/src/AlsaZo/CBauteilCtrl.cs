using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlsaZo
{
/// <summary>
///     Klasse CBauteilCtrl stellt ein MegaCAD Bauteil-Control in einem Fenster zur Verfügung.
///     Bauteile können aus Dateien importiert und in Dateien exportiert werden.
///</summary>
public partial class CBauteilCtrl :IDisposable
{
   /// <summary>
   /// dir 1 exports, 2 imports; false when the host has no component control.
   /// </summary>
   private bool ImportExport(string strFile, BauteilCtrlFlags flags, int dir){
      return this.apq != 0 && Module1.BauteilCtrl_ImportExport(this.apq, strFile, (uint)flags, dir) != 0;
   }

   private UInt64 apq;

   public unsafe CBauteilCtrl(Control ctrl){
      // Reading Handle makes Windows Forms create the window handle if it does not exist yet.
      IntPtr intPtr = ctrl.Handle;
      HWND__ *hWND = (HWND__*) intPtr.ToInt64();
      this.apq = Module1.BauteilCtrl_Create(hWND);
   }

   public unsafe CBauteilCtrl(Form form){
      IntPtr intPtr = form.Handle;
      HWND__ *hWND = (HWND__*) intPtr.ToInt64();
      this.apq = Module1.BauteilCtrl_Create(hWND);
   }
   
///    <summary>
///        Gibt das Bauteil-Control frei.
///    </summary>
private void Destroy(){
   this.BauteilCtrl_Free();
}
   
///    <summary>
///         Bauteil-Control in MegaCAD freigeben
///    </summary>
///    <returns>true: das Bauteil-Control wurde freigegeben false: es war kein Bauteil-Control vorhanden oder die Freigabe ist fehlgeschlagen</returns>
[return: MarshalAs(UnmanagedType.U1)]
public bool BauteilCtrl_Free(){
   bool freed = false;
   UInt64 ctrlHandle = this.apq;
   if (0 != ctrlHandle){
      freed = Module1.BauteilCtrl_Free(ctrlHandle) != 0;
   }
   // apq is cleared even when nothing was held or the native free failed, so later calls return
   // false and never free the same handle twice.
   this.apq = 0;
   return freed;
}
   
///    <summary>
///         Bauteil aus einer Datei importieren
///    </summary>
///    <param name="strFile">Datei mit vollem Pfad</param>
///    <param name="flags">Import-Optionen, die anwendbar sind</param>
///    <returns>true: Import erfolgreich. false: sonst.</returns>
[return: MarshalAs(UnmanagedType.U1)]
public bool Import(string strFile, BauteilCtrlFlags flags){
   // The last argument selects the direction; Export passes 1.
   return this.ImportExport(strFile, flags, 2);
}
   
///    <summary>
///         Bauteil in eine Datei exportieren
///    </summary>
///    <param name="strFile">Datei mit vollem Pfad</param>
///    <param name="flags">Export-Optionen, die anwendbar sind</param>
///    <returns>true: Export erfolgreich. false: sonst.</returns>
[return: MarshalAs(UnmanagedType.U1)]
public bool Export(string strFile, BauteilCtrlFlags flags){
   return this.ImportExport(strFile, flags, 1);
}
   
///    <summary>
///         Handle des Bauteil-Controls in MegaCAD
///    </summary>
private UInt64 Handle{
   get{
      return this.apq;
   }
   set{
      this.apq = value;
   }
}
   
///    <summary>
///         Erzeugt das Bauteil-Control im angegebenen Fenster.
///    </summary>
///    <param name="hwnd">ein Windows Handle zum Fenster</param>
private unsafe void Create(HWND__ *hwnd){
   this.apq = Module1.BauteilCtrl_Create(hwnd);
}
   
///    <summary>
///         Gibt das Bauteil-Control frei.
///    </summary>
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing){
   // The control is only freed on the explicit Dispose path.
   if (disposing){
      this.BauteilCtrl_Free();
   }
}
   
///    <summary>
///         Destruktion des Objekts.
///    </summary>
public void Dispose(){
   this.Dispose(true);
   GC.SuppressFinalize(this);
}
}

}
