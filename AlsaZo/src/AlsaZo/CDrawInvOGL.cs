using System;
using System.Runtime.InteropServices;

namespace AlsaZo
{
/// <summary>
///     Klasse CDrawInvOGL kapselt das invertierte Zeichnen mit OpenGL in MegaCAD.
///</summary>
public partial class CDrawInvOGL :IDisposable
{
   private void EndDrawInvOGL(){
      if (this.handle != 0){
         Module1.Record("EndDrawInvOGL");
      }
      this.handle = 0;
   }

   private UInt64 handle;

   private unsafe CUnmanagedMacroData *m_pMacDataOnCreate;

   private unsafe CUnmanagedMacroData *m_pMacDataOnDraw;
   
///    <summary>
///        Beendet das Zeichnen.
///    </summary>
private void Destroy(){
   this.EndDrawInvOGL();
}
   
///    <summary>
///        Beendet das Zeichnen und gibt die Ressourcen frei.
///    </summary>
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing){
   // Ending the drawing is the only cleanup, and it runs only when Dispose is called explicitly.
   if (disposing){
      this.EndDrawInvOGL();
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
