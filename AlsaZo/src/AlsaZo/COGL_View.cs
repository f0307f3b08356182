using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlsaZo
{
/// <summary>
///     Klasse COGL_View stellt eine OpenGL Ansicht von MegaCAD-Entities dar.
///</summary>
public partial class COGL_View :IDisposable
{
   private void OGL_View_Draw(long hwnd, Graphics graph, System.ValueType rect){
      Module1.Record("OGL_View_Draw");
   }

   internal UInt64 m_handle;
   
///    <summary>
///        Konstruktor.
///    </summary>
public COGL_View(){
   this.m_handle = Module1.OGL_View_Create();
}
   
///    <summary>
///        Gibt die Ansicht frei.
///    </summary>
private void Destroy(){
   this.OGL_View_Free();
}
   
///    <summary>
///        Freigabe eines OpenGLView in MegaCAD.
///    </summary>
public void OGL_View_Free(){
   UInt64 viewHandle = this.m_handle;
   // The handle is zeroed only after a native free, so repeated calls and Dispose after an
   // explicit free do nothing.
   if (0 != viewHandle){
      Module1.OGL_View_Free(viewHandle);
      this.m_handle = 0;
   }
}
   
///    <summary>
///        Entfernt eine Entity aus der Ansicht.
///    </summary>
///    <param name="id">ID der Entity</param>
public void OGL_View_RemoveEntity(UInt32 id){
   // After OGL_View_Free this passes handle 0 to the native call.
   Module1.OGL_View_RemoveEntity(this.m_handle, id);
}
   
///    <summary>
///         Zeichnet die OpenGL-Ansicht in das angegebene Control.
///    </summary>
///    <param name="ctrl">das Control, in das gezeichnet wird</param>
///    <param name="graph">die Zeichenfläche.</param>
///    <param name="rect">der zu zeichnende Bereich</param>
public unsafe void OGL_View_Draw(Control ctrl, Graphics graph, System.ValueType rect){
   IntPtr intPtr = ctrl.Handle;
   // The window handle is passed on as a 64-bit integer; reading Handle creates it if the control
   // has none yet.
   this.OGL_View_Draw(intPtr.ToInt64(), graph, rect);
}
   
///    <summary>
///         Zeichnet die OpenGL-Ansicht in das angegebene Formular.
///    </summary>
///    <param name="form">das Formular, in das gezeichnet wird</param>
///    <param name="graph">die Zeichenfläche.</param>
///    <param name="rect">der zu zeichnende Bereich</param>
public unsafe void OGL_View_Draw(Form form, Graphics graph, System.ValueType rect){
   IntPtr intPtr = form.Handle;
   this.OGL_View_Draw(intPtr.ToInt64(), graph, rect);
}
   
///    <summary>
///        Rotation, Verschiebung und Zoom der Ansicht.
///    </summary>
///    <param name="mode">Gibt den zu manipulierenden Modus an.</param>
///    <param name="dx">horizontale Veränderung seit letzter Änderung</param>
///    <param name="dy">vertikale Veränderung seit letzter Änderung</param>
public void OGL_View_RotMovZoom(OGL_ChangeViewMode mode, int dx, int dy){
   // dx and dy are differences since the previous change, so callers pass deltas rather than
   // absolute mouse positions.
   Module1.OGL_View_RotMovZoom(this.m_handle, (int) mode, dx, dy);
}
   
///    <summary>
///         Ermittelt die Entity an der angegebenen Mausposition.
///    </summary>
///    <param name="filter">Die zu berücksichtigenden Entity-Typen.</param>
///    <param name="mouseX">horizontale Mausposition</param>
///    <param name="mouseY">vertikale Mausposition</param>
public UInt32 OGL_View_HitEntity(MegaTypeFlags filter, int mouseX, int mouseY){
   // The 64-bit filter is split into low and high 32-bit halves, e.g. 0x0000000100000004 gives 4
   // and 1.
   return Module1.OGL_View_HitEntity(this.m_handle, (UInt32) (ulong) filter, (UInt32) ((ulong) filter >> 32), mouseX, mouseY);
}
   
///    <summary>
///        Gibt die Ansicht frei.
///    </summary>
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing){
   if (disposing){
      this.OGL_View_Free();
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
