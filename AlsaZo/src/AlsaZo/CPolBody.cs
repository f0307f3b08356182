using System;
using System.Runtime.InteropServices;

namespace AlsaZo
{
/// <summary>
///     Kapselt einen Polygonkörper in MegaCAD.
///</summary>
public class CPolBody :IDisposable
{
   internal UInt64 m_handle;
   internal bool m_bDisposed;
   
///    <summary>
///        Schließt den Polygonkörper.
///    </summary>
private void Destroy(){
   this.ClosePolBody();
}
   
///    <summary>
///         Schließt den Polygonkörper in MegaCAD.
///    </summary>
public void ClosePolBody(){
   // The flag, not the handle value, guards the native close, so it runs at most once even when
   // the handle is 0.
   if (!this.m_bDisposed){
      Module1.ClosePolBody(this.m_handle);
      this.m_handle = 0;
      this.m_bDisposed = true;
   }
}
   
///    <summary>
///        Schließt den Polygonkörper.
///    </summary>
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing){
   if (disposing){
      this.ClosePolBody();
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
