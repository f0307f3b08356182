using System;
using System.Runtime.InteropServices;

namespace AlsaZo
{
/// <summary>
///     Kapselt eine Kontur aus MegaCAD.
///</summary>
public class CMegaContour :IDisposable
{
   private UInt64 handle;
   
///    <summary>
///        Gibt die Kontur frei.
///    </summary>
private void Destroy(){
   this.ReleaseContour();
}
   
///    <summary>
///         Gibt die Kontur in MegaCAD frei.
///    </summary>
public void ReleaseContour(){
   UInt64 contourHandle = this.handle;
   // The handle is cleared only when a contour was released, so repeated calls do nothing.
   if (0 != contourHandle){
      Module1.ReleaseContour(contourHandle);
      this.handle = 0;
   }
}
   
///    <summary>
///        Konstruktor eines .Net MegaContour Objekts.
///    </summary>
public CMegaContour(){
}
   
///    <summary>
///        Gibt die Kontur frei.
///    </summary>
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing){
   if (disposing){
      this.ReleaseContour();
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
