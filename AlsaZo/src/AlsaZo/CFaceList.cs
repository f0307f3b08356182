using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace AlsaZo
{
/// <summary>
///     In einer Face List können zu hervorhebende Flächen zusammengefasst werden
///     und in MegaCAD angezeigt werden.
///</summary>
public class CFaceList :IDisposable
{
   private UInt64 m_handle;
   
///    <summary>
///         Legt eine Face List für die Flächen einer Entity an.
///    </summary>
///    <param name="elemID">Die interne ID der Entity in der die Flächen vorhanden sind</param>
///    <param name="flags">Optionen der Face List</param>
///    <param name="face_typ">Typ der Flächen</param>
public CFaceList(UInt32 elemID, InitFaceListFlags flags, FaceTypes face_typ){
   // A failed InitFaceList leaves whatever handle it returns; FreeFaceList skips the native free
   // only for 0.
   this.m_handle = Module1.InitFaceList(elemID, (int) flags, (int) face_typ);
}
   
///    <summary>
///        Gibt die Face List frei.
///    </summary>
private void Destroy(){
   this.FreeFaceList();
}
   
///    <summary>
///         Wählt die Flächen der Face List in MegaCAD aus.
///    </summary>
public int SelectFaceList(){
   int intRet1 = Module1.SelectFaceList(this.m_handle);
   // Keeps this object reachable until the native call has returned.
   GC.KeepAlive(this);
   return intRet1;
}
   
///    <summary>
///         Fügt eine neue Fläche in die FaceList ein.
///    </summary>
///    <param name="id">ID der Fläche.</param>
///    <param name="subent">Teilelement der Fläche.</param>
[return: MarshalAs(UnmanagedType.U1)]
public bool FaceListAdd(UInt32 id, CSubEnt subent){
   // A null subent throws before the native call because its Handle is read first.
   bool added = Module1.FaceListAdd(this.m_handle, id, subent.Handle) != 0;
   GC.KeepAlive(this);
   return added;
}
   
///    <summary>
///         Hebt die in der FaceList enthaltenen Flächen hervor.
///    </summary>
public void DrawFaceList(){
   // Passes -1 for style, colour and width; the other overload supplies explicit values.
   Module1.DrawFaceList(this.m_handle, -1, -1, -1);
}
   
///    <summary>
///         Hebt die in der FaceList enthaltenen Flächen hervor.
///    </summary>
public void DrawFaceList(Int16 stl, Color col, Int16 wid){
   // The colour is converted by Module1.xo before the call; stl and wid are widened to int.
   Module1.DrawFaceList(this.m_handle, stl, (int) Module1.xo(col), wid);
}
   
///    <summary>
///         Gibt die Face List frei.
///    </summary>
public void FreeFaceList(){
   UInt64 listHandle = this.m_handle;
   if (0 != listHandle){
      Module1.FreeFaceList(listHandle);
   }
   // The handle is zeroed in every case, so a second call, including one from Dispose, skips the
   // native free.
   this.m_handle = 0;
}
   
///    <summary>
///        Gibt die Face List frei.
///    </summary>
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing){
   if (disposing){
      this.FreeFaceList();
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
