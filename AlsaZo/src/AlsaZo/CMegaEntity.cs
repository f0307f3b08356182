using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AlsaZo
{
/// <summary>
///     Basisklasse aller MegaCAD Elemente.
///     Ein CMegaEntity kann niemals direkt benutzt werden, es dient lediglich als Basisklasse
///     anderer abgeleiteter Klassen.
///</summary>
[Serializable()]
[XmlInclude(typeof(CMegaDimension_V))]
[XmlInclude(typeof(CMegaObj3D))]
[XmlInclude(typeof(CMegaDimension_H))]
[XmlInclude(typeof(CMegaLine))]
[XmlInclude(typeof(CMegaCircleArc))]
[XmlInclude(typeof(CMegaEllipse))]
[XmlInclude(typeof(CMegaEllipseArc))]
[XmlInclude(typeof(CMegaPolygon))]
[XmlInclude(typeof(CMegaPolyLine))]
[XmlInclude(typeof(CMegaRtfText))]
[XmlInclude(typeof(CMegaTextLine))]
[XmlInclude(typeof(CMegaPoint))]
[XmlInclude(typeof(CMegaDimension_R))]
[XmlInclude(typeof(CMegaTextBlock))]
[XmlInclude(typeof(CMegaDimension_A))]
[XmlInclude(typeof(CMegaDimension_P))]
[XmlInclude(typeof(CMegaDimension_D))]
[XmlInclude(typeof(CMegaBitmap))]
[XmlInclude(typeof(CMegaShowObj))]
[XmlInclude(typeof(CMegaCrossHatch))]
[XmlInclude(typeof(CMegaDimension_T))]
[XmlInclude(typeof(CMegaMidLine))]
[XmlInclude(typeof(CMegaCircle))]
[XmlInclude(typeof(CMegaEmbeddedFile))]
public abstract partial class CMegaEntity :IDisposable
{
   private CMegaAttributes amt;
   private MegaType amu;
   private UInt32 amv;
   private CApplicationData amw;
   private CMat44 amx;

   internal bool m_bIsInvisible;
   /// <summary>
   /// Each derived type must build its own unmanaged data; the base class has none.
   /// </summary>
   internal abstract unsafe CMegaUnmanaged *MakeMegaCadData();
   /// <summary>
   /// Every entity starts with attributes, matrix and application data in place and visible; the
   /// setters can still replace them, including with null.
   /// </summary>
   internal CMegaEntity(){
      this.amt = new CMegaAttributes();
      this.amx = new CMat44();
      this.amw = new CApplicationData();
      this.m_bIsInvisible = false;
   }
   
private void Destroy(){
}
   
///    <summary>
///        Erzeugt die Entity im Megacad.
///    </summary>
///    <returns>true: Erzeugung erfolgreich false: ein Fehler ist aufgetreten</returns>
[return: MarshalAs(UnmanagedType.U1)]
public bool CreateEntity(){
   return this.CreateEntity(0);
}
   
///    <summary>
///         Die Daten der Entity in MegaCAD werden durch die Daten dieser CMegaEntity ersetzt.
///         Die Transformationsmatrix wird dabei übergeben und anschließend auf die Einheitsmatrix gesetzt.
///    </summary>
[return: MarshalAs(UnmanagedType.U1)]
public bool ExChangeEntity(){
   // The pending transform is copied before amx is reset, so the overload receives it while this
   // entity is left at identity. A second call without changes then passes identity.
   CMat44 mat44Temp = this.amx.Clone();
   this.amx.SetToIdentity();
   return this.ExChangeEntity(mat44Temp);
}
   
///    <summary>
///         Ersetzt die Transformationsmatrix der Entity in MegaCAD durch eine neue Matrix.
///    </summary>
///    <param name="ecs">die neue Transformationsmatrix der Entity.</param>
[return: MarshalAs(UnmanagedType.U1)]
public virtual bool ExChangeEntityReplaceEcs(CMat44 ecs){
   // The matrix handed on is computed by CMat44.Solve from the current amx and the requested ecs
   // and applied as a transform; amx itself is not changed here.
   CMat44 mat44Temp1 = CMat44.Solve(this.amx, ecs);
   return this.ExChangeEntityApplyTransform(mat44Temp1);
}
   
///    <summary>
///        Methode löscht die Entity in MegaCAD. Bei Erfolg wird die ID der Entity auf 0 gesetzt.
///    </summary>
///    <returns>true: falls erfolgreich, false: falls Fehler aufgetreten ist.</returns>
[return: MarshalAs(UnmanagedType.U1)]
public virtual bool Delete(){
   bool deleted = Module1.DeleteEntity(this.amv) != 0;
   // The id is cleared only on success; after a failed delete amv keeps its value, so the call can
   // be repeated.
   if (deleted){
      this.amv = 0;
   }
   // Keeps this object reachable until the native delete has returned.
   GC.KeepAlive(this);
   return deleted;
}
   
///    <summary>
///        Die Attribute der Entity in MegaCAD mit den Attributen der CMegaEntity überschreiben.
///    </summary>
[return: MarshalAs(UnmanagedType.U1)]
public bool ExChangeAttribs(){
   CMegaAttributes att1 = this.amt;
   // Passes the attr object itself, so changes made through attr before this call are what get
   // written.
   return this.ExChangeAttribs(att1);
}
   
///    <summary>
///        Erzeugt die Entity im Megacad hinter der Entity idPrev (0: am Ende) und übernimmt ihre neue ID.
///    </summary>
[return: MarshalAs(UnmanagedType.U1)]
public bool CreateEntity(uint idPrev){
   uint idNew = Module1.CreateEntity(this, idPrev);
   if (idNew == 0){
      return false;
   }
   this.amv = idNew;
   return true;
}

///    <summary>
///         Die Daten der Entity in MegaCAD werden durch die Daten dieser CMegaEntity ersetzt; tm wird ihre Matrix.
///    </summary>
[return: MarshalAs(UnmanagedType.U1)]
public bool ExChangeEntity(CMat44 tm){
   return Module1.ExChangeEntity(this.amv, this, tm) != 0;
}

///    <summary>
///         Die Entity in MegaCAD wird durch die Daten (und die Matrix) von ent ersetzt.
///    </summary>
[return: MarshalAs(UnmanagedType.U1)]
public bool ExChangeEntity(CMegaEntity ent){
   return Module1.ExChangeEntity(this.amv, ent, ent.ecs) != 0;
}

///    <summary>
///         Wendet die Transformation auf die Entity an (ihre Matrix wird mit trans überlagert) und schreibt sie.
///    </summary>
[return: MarshalAs(UnmanagedType.U1)]
public virtual bool ExChangeEntityApplyTransform(CMat44 trans){
   return ExChangeEntityApplyTransform(this, trans);
}

internal static bool ExChangeEntityApplyTransform(CMegaEntity ent, CMat44 trans){
   ent.ecs = CMat44.Superposition(ent.ecs, trans);
   return ent.ExChangeEntity(ent);
}

internal static bool ExChangeEntityReplaceEcs(CMegaEntity ent, CMat44 ecsNew){
   ent.ecs = ecsNew.Clone();
   return ent.ExChangeEntity(ent);
}

///    <summary>
///        Die Attribute der Entity in MegaCAD durch attribs ersetzen.
///    </summary>
[return: MarshalAs(UnmanagedType.U1)]
public bool ExChangeAttribs(CMegaAttributes attribs){
   bool changed = Module1.ExChangeAttribs(this.amv, attribs) != 0;
   if (changed && !object.ReferenceEquals(attribs, this.amt)){
      this.amt = attribs.Clone();
   }
   return changed;
}

///    <summary>
///        Länge der Entity; 0 für Entities ohne Länge.
///    </summary>
public virtual double GetLength(){
   return 0.0;
}

///    <summary>
///        Liest die Entity mit der ID id aus MegaCAD; null, wenn es sie nicht gibt.
///    </summary>
public static CMegaEntity GetEntity(uint id){
   return Module1.GetEntity(id);
}

///    <summary>
///        Die dauerhafte ID (PID) der Entity; null, wenn es sie nicht gibt.
///    </summary>
public static byte[] GetEntityPid(uint id){
   return Module1.GetEntityPid(id);
}

public static CMegaEntity GetEntityByPid(byte[] abPID){
   return Module1.GetEntity(Module1.GetEntityIdByPid(abPID));
}

/// <summary>
/// Reads the leading type word of the native record; bit 0x8000 marks an invisible entity.
/// </summary>
internal unsafe void TransferFromUnmanaged(_entity *ent){
   ushort typ = *(ushort*)ent;
   this.amu = (MegaType)(typ & ~0x8000);
   this.m_bIsInvisible = (typ & 0x8000) != 0;
}

/// <summary>
/// Builds the native record of a derived type: the common header with the type word, then its
/// data block of the given size as TransferToMegaCadData fills it.
/// </summary>
internal unsafe CMegaUnmanaged* MakeMegaCadData(int size){
   int total = sizeof(CMegaUnmanaged) + size;
   byte* p = (byte*)Module1.AllocateUnmanaged((ulong)total);
   for (int i = 0; i < total; i++){
      p[i] = 0;
   }
   *(ushort*)p = (ushort)((ushort)this.amu | (this.m_bIsInvisible ? 0x8000 : 0));
   this.TransferToMegaCadData((_en_data*)(p + sizeof(CMegaUnmanaged)));
   return (CMegaUnmanaged*)p;
}

///    <summary>
///        Die Attribute der Entity.
///    </summary>
public CMegaAttributes attr{
   get{
      return this.amt;
   }
   set{
      this.amt = value;
   }
}
   
///    <summary>
///        Der Typ der Entity z.B. CMegaLine
///    </summary>
public MegaType type{
   get{
      return this.amu;
   }
   set{
      this.amu = value;
   }
}
   
///    <summary>
///        Die interne MegaCAD ID der Entity
///    </summary>
public UInt32 id{
   get{
      return this.amv;
   }
   set{
      // Changing the id changes which MegaCAD entity Delete and the exchange calls act on.
      this.amv = value;
   }
}
   
///    <summary>
///        Gibt an ob die Entity unsichtbar ist
///    </summary>
public bool IsInvisible{
   [return : MarshalAs(UnmanagedType.U1)]
   get{
      return this.m_bIsInvisible;
   }
}
   
///    <summary>
///        Die Anwendungsdaten der Entity
///    </summary>
public CApplicationData appl{
   get{
      return this.amw;
   }
   set{
      this.amw = value;
   }
}
   
///    <summary>
///        Die Transformationsmatrix einer Entity.
///    </summary>
public CMat44 ecs{
   get{
      return this.amx;
   }
   set{
      this.amx = value;
   }
}
   
///    <summary>
///        Überprüft die .NET MegaCAD Datenstruktur der Entity auf Konsistenz.
///    </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal virtual bool CheckDataIntegrity(){
   // The base accepts any state; derived types override this to reject inconsistent data.
   return true;
}
   
///    <summary>
///          Überträgt die Daten der Entity in die MegaCAD-Datenstruktur. Die Basisklasse überträgt keine Daten.
///    </summary>
///    <param name="pMegaEntityData">Zielstruktur der zu kopierenden Member-Daten</param>
internal virtual unsafe void TransferToMegaCadData(_en_data *pMegaEntityData){
}
   
///    <summary>
///          Liest die Daten der Entity aus der MegaCAD-Datenstruktur neu ein.
///    </summary>
///    <param name="ent">die MegaCAD-Datenstruktur der Entity</param>
internal virtual unsafe void ResetFromMegaCadData(_entity *ent){
   this.TransferFromUnmanaged(ent);
}
   
///    <summary>
///        Gibt die Ressourcen der Entity frei.
///    </summary>
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing){
}
   
///    <summary>
///          Gibt die Ressourcen der Entity frei.
///    </summary>
public void Dispose(){
   // The base Dispose(bool) releases nothing; derived types override it to free their own
   // resources.
   this.Dispose(true);
   GC.SuppressFinalize(this);
}
}

}
