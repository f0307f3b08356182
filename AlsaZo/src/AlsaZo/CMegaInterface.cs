using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Diagnostics;

namespace AlsaZo
{
	public partial class CMegaInterface
	{
		CLoadedDll m_loadedDll;
		internal CLoadedDll m_dll
		{
			get { return m_loadedDll; }
			set { m_loadedDll = value; }
		}

		/// <summary>
		/// Only ResetLastError writes this value, so GetLastError keeps returning what is stored
		/// here until the next reset.
		/// </summary>
		private ErrorCode m_eLastError;
		
		//Rootadresse für LG_Dispose
		public static CLGItem LGITEM_Root_var = new CLGItem(1);
		public static CLGItem LGITEM_Root()
		{
			return LGITEM_Root_var;
		}
		
		public void CheckObject(object obj)
		{
			Trace.WriteLine(obj.ToString());
		}
		public CB_Return OrReturn(CB_Return first, CB_Return second)
		{
			// The flags are combined through short because CB_Return values are handled as 16-bit
			// values; OR-ing lets several return codes be set together.
			return (CB_Return)((short)first | (short)second);
		}
		public MegaTypeFlags OrMegaTypeFlags(MegaTypeFlags first, MegaTypeFlags second)
		{
			return first | second;
		}
		public PlaceMacFlags OrPlaceMacFlags(PlaceMacFlags first, PlaceMacFlags second)
		{
			return first | second;
		}
		public event NF_Exit Event_NF_Exit;
		protected void raise_Event_NF_Exit()
		{
			// The delegate is copied into a local first, so a handler removed on another thread
			// between the null check and the call cannot cause a null reference.
			NF_Exit ev = Event_NF_Exit;
			if (ev != null) ev();
		}
		public void Fire_NF_Exit()
		{
			NF_Exit ev = Event_NF_Exit;
			if (ev != null) ev();
		}
		public event NF_Free Event_NF_Free;
		protected void raise_Event_NF_Free()
		{
			NF_Free ev = Event_NF_Free;
			if (ev != null) ev();
		}
		public void Fire_NF_Free()
		{
			NF_Free ev = Event_NF_Free;
			if (ev != null) ev();
		}
		public event NF_Fnew Event_NF_Fnew;
		protected void raise_Event_NF_Fnew()
		{
			NF_Fnew ev = Event_NF_Fnew;
			if (ev != null) ev();
		}
		public void Fire_NF_Fnew()
		{
			NF_Fnew ev = Event_NF_Fnew;
			if (ev != null) ev();
		}
		public event NF_Dialog Event_NF_Dialog;
		protected void raise_Event_NF_Dialog(bool value0) 
		{
			NF_Dialog ev = Event_NF_Dialog;
			if (ev != null) ev(value0);
		}
		public void Fire_NF_Dialog(bool bDisplay)
		{
			NF_Dialog ev = Event_NF_Dialog;
			if (ev != null) ev(bDisplay);
		}
		public event NF_Load Event_NF_Load;
		protected void raise_Event_NF_Load()
		{
			NF_Load ev = Event_NF_Load;
			if (ev != null) ev();
		}
		public void Fire_NF_Load()
		{
			NF_Load ev = Event_NF_Load;
			if (ev != null) ev();
		}
		public event NF_Redo Event_NF_Redo;
		protected void raise_Event_NF_Redo()
		{
			NF_Redo ev = Event_NF_Redo;
			if (ev != null) ev();
		}
		public void Fire_NF_Redo()
		{
			NF_Redo ev = Event_NF_Redo;
			if (ev != null) ev();
		}
		public event NF_Save Event_NF_Save;
		protected void raise_Event_NF_Save()
		{
			NF_Save ev = Event_NF_Save;
			if (ev != null) ev();
		}
		public void Fire_NF_Save()
		{
			NF_Save ev = Event_NF_Save;
			if (ev != null) ev();
		}
		public event NF_Undo Event_NF_Undo;
		protected void raise_Event_NF_Undo()
		{
			NF_Undo ev = Event_NF_Undo;
			if (ev != null) ev();
		}
		public void Fire_NF_Undo()
		{
			NF_Undo ev = Event_NF_Undo;
			if (ev != null) ev();
		}
		public event NF_SwapOpenGlBuffers Event_NF_SwapOpenGlBuffers;
		protected void raise_Event_NF_SwapOpenGlBuffers(bool value0) 
		{
			NF_SwapOpenGlBuffers ev = Event_NF_SwapOpenGlBuffers;
			if (ev != null) ev(value0);
		}
		public void Fire_NF_SwapOpenGlBuffers(bool bReflection)
		{
			NF_SwapOpenGlBuffers ev = Event_NF_SwapOpenGlBuffers;
			if (ev != null) ev(bReflection);
		}
		public event NF_AskWholeMac Event_NF_AskWholeMac;
		protected void raise_Event_NF_AskWholeMac(CAskWholeMacPara value0) 
		{
			NF_AskWholeMac ev = Event_NF_AskWholeMac;
			if (ev != null) ev(value0);
		}
		public void Fire_NF_AskWholeMac(CAskWholeMacPara para)
		{
			NF_AskWholeMac ev = Event_NF_AskWholeMac;
			if (ev != null) ev(para);
		}
		public event NF_CopyEnt Event_NF_CopyEnt;
		protected void raise_Event_NF_CopyEnt(CCopyEntPara value0) 
		{
			NF_CopyEnt ev = Event_NF_CopyEnt;
			if (ev != null) ev(value0);
		}
		public void Fire_NF_CopyEnt(CCopyEntPara para)
		{
			NF_CopyEnt ev = Event_NF_CopyEnt;
			if (ev != null) ev(para);
		}
		public event NF_DelEnt Event_NF_DelEnt;
		protected void raise_Event_NF_DelEnt(CMfyNfyPara value0) 
		{
			NF_DelEnt ev = Event_NF_DelEnt;
			if (ev != null) ev(value0);
		}
		public void Fire_NF_DelEnt(CMfyNfyPara para)
		{
			NF_DelEnt ev = Event_NF_DelEnt;
			if (ev != null) ev(para);
		}
		public event NF_EmbedSave Event_NF_EmbedSave;
		protected void raise_Event_NF_EmbedSave(CMegaEmbeddedFile value0) 
		{
			NF_EmbedSave ev = Event_NF_EmbedSave;
			if (ev != null) ev(value0);
		}
		public void Fire_NF_EmbedSave(CMegaEmbeddedFile ent)
		{
			NF_EmbedSave ev = Event_NF_EmbedSave;
			if (ev != null) ev(ent);
		}
		public event NF_SelEnt Event_NF_SelEnt;
		protected void raise_Event_NF_SelEnt(CSelNfyPara value0) 
		{
			NF_SelEnt ev = Event_NF_SelEnt;
			if (ev != null) ev(value0);
		}
		public void Fire_NF_SelEnt(CSelNfyPara para)
		{
			NF_SelEnt ev = Event_NF_SelEnt;
			if (ev != null) ev(para);
		}
		public event NF_DragDrop Event_NF_DragDrop;
		protected void raise_Event_NF_DragDrop(CMegaEntity value0) 
		{
			NF_DragDrop ev = Event_NF_DragDrop;
			if (ev != null) ev(value0);
		}
		public void Fire_NF_DragDrop(CMegaEntity ent)
		{
			NF_DragDrop ev = Event_NF_DragDrop;
			if (ev != null) ev(ent);
		}

		// Funktion  :   Setzt das Megacad Hauptfenster als Parent des übergebenden Windows Forms
		public void SetMegaCadAsParent(Form form)
		{
			// Uses the main window of the current process, the host application, as the owner; if
			// that process has no main window the handle is zero.
			IntPtr hwndParent = Process.GetCurrentProcess().MainWindowHandle;
			Module1.SetParent(form.Handle, hwndParent);

			// GC.KeepAlive keeps this wrapper reachable until the native call has returned, so it
			// cannot be collected while the call is still running; the same pattern follows every
			// native call in this class.
			GC.KeepAlive(this);
		}
		
		// Funktion  :   Abfrage eines Punktkoordinatenpars
		public bool GetPnt(CPoint2D pnt,bool bSetInc)
		{
			// Succeeds when the point query returns a non-null result.
			return ((pnt.GetPnt(bSetInc) != null) ? true : false);
		}
		
		// Funktion  :   Generierung und Speicherung des Entity's
		// id        :   Adresse eines CMegaAttribute oder NULL bei id==0
		public uint CreateEntity(CMegaEntity ent, uint idPrev)
		{
			// On success the id of the new entity is returned; 0 means the creation failed.
			return (ent.CreateEntity(idPrev) ? ent.id : 0);
		}

		// Funktion	:	Makro-Befehl vom C# ab das MegaCAD ausführen (mit Rückgabewert).
		public MegaCmdReturn MegaCMDEx(string strCommand)
		{
			MegaCmdReturn rv;
			unsafe
			{
				// Each string is pinned before the native call and released afterwards; every
				// pinUcs2Str must be matched by exactly one unUcs2Str, and an exception from the
				// native call would skip the release.
				char* pstrCmd = Module1.pinUcs2Str(strCommand);
				rv = (MegaCmdReturn)Module1.MegaCMD(pstrCmd);
				Module1.unUcs2Str(pstrCmd);
			}
			GC.KeepAlive(this);
			return rv;
		}

		// Funktion	:	Makro-Befehl vom C# ab das MegaCAD ausführen.
		public void MegaCMD(string strCommand)
		{
			unsafe
			{
				char* pstrCmd = Module1.pinUcs2Str(strCommand);
				Module1.MegaCMD(pstrCmd);
				Module1.unUcs2Str(pstrCmd);
			}
			GC.KeepAlive(this);
		}

		// Funktion	:	Hilfsfunktion bei der Erstellung der FCol-Variablen
		public ushort HlpInv(BasicColors f,BasicColors b,bool s)
		{
			// Packs the colours into one ushort: background in bits 4-7, foreground in bits 0-3
			// and the flag s in bit 15; f=2, b=1, s=true gives 0x8012. Only the low four bits of
			// each colour are kept.
			return (ushort)((System.Byte)((((System.Byte)b) << 4) & 0xf0) |
							(System.Byte)(((System.Byte)f) & 0x0f)  |
							(System.UInt16)((s ? 1 : 0) << 15));
		}

		// Funktion	:	Erzeugung einer zweizeiligen Anzeige in der Statusliste.
		public void MouseHelp(string str1,string str2,ushort inv = 0)
		{
			unsafe
			{
				char* pstr1 = Module1.pinUcs2Str(str1);
				char* pstr2 = Module1.pinUcs2Str(str2);

				Module1.MouseHelp(pstr1,pstr2,inv);

				Module1.unUcs2Str(pstr1);
				Module1.unUcs2Str(pstr2);
			}
			GC.KeepAlive(this);
		}
		
		// Funktion	:	Funktionstext oder Kurztext des Mega-Makros
		public void SetFuncText(string strCommand)
		{
			unsafe
			{
				char* pstrCmd = Module1.pinUcs2Str(strCommand);

				Module1.SetFuncText(pstrCmd);

				Module1.unUcs2Str(pstrCmd);
			}
			GC.KeepAlive(this);
		}
		
		// Funktion :   Funktion, die den Feldsprung für MPD-Makros zurückgibt
		public double JumpMPD()
		{
			return CPolyPt.Jump;
		}
		
		// Funktion :	Retourniert einen Definitionswert für eine Farbe (-1)
		public System.Drawing.Color InvalidColor()
		{
			// Alpha, red, green and blue are all zero; this is the colour UintToColor returns for
			// an invalid value.
			return System.Drawing.Color.FromArgb(0,0, 0,0);
		}
		
		// Funktion :	Wandelt eine gültige Micon-Farbe in einen RGB-Wert um
		public uint ColorToUint(System.Drawing.Color col)
		{
			uint rv = Module1.colorToRgb(col);
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :	Wandelt eine gültige Micon-Farbe in einen RGB-Wert um
		public System.Drawing.Color UintToColor(uint col)
		{
			// Values at or above 0xf0000000 mark an invalid colour and map to transparent black
			// with all components zero, the same value InvalidColor returns; the native conversion
			// is skipped for them.
			if (col >= 0xf0000000)
			{
				return System.Drawing.Color.FromArgb(0,0, 0,0);
			}
			System.Drawing.Color rv = Module1.rgbToColor(col);
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :	Retourniert einen Definitionswert eine ungültige Micon-Farbe (0xf0000000)
		public uint InvalidAttribute()
		{
			// This threshold must stay equal to the one used in UintToColor and
			// IsInvalidAttribute.
			return 0xf0000000;
		}

		// Funktion :	Testet, ob ein Attributsatz eine gültige Micon-Farbe enthält
		public bool IsInvalidAttribute(uint attr)
		{
			return (attr >= 0xf0000000);
		}
		
		//================ Entites ================
		
		// Funktion  :   Entitydaten bestimmen, Entitymerkmale ompletieren und fortsetzen
		// fFilter   :   erlaubbte Entity-Typen
		// fModify   :   True, falls zusätzlich ein MOD-Kommando automatisch durchgeführt werden soll
		public CMegaEntity ClickEntity(MegaTypeFlags filter, bool fModify = false)
		{
			// Calls the full overload with no extra data and snap mode SNP_Nix.
			return ClickEntity(filter, null, null, SnapMode.SNP_Nix, fModify);
		}
		
		// Funktion  : Entity manipulieren und wieder einfügen im selben Sheet
		// ecs       : Ersetzung mit der mit dieser Matrix bewerteten Geometrie
		public uint ExChangeEntity(CMegaEntity ent, CMat44 ecs)
		{
			// On success the id of the entity itself is returned; 0 means the exchange failed.
			return (ent.ExChangeEntityApplyTransform(ecs) ? ent.id : 0);
		}
		
		// Funktion  :   Initialisiert die Objektselektionsroutine
		public void SelectInit(MegaTypeFlags filter)
		{
			unsafe
			{
				// The 64-bit flag set is split into two 32-bit halves, the low half first and the
				// high half second; a filter with only bit 33 set passes 0 and 2.
				Module1.SelectInit((uint)filter, (uint)((ulong)filter>>32));
			}
			GC.KeepAlive(this);
		}
		
		// Funktion  :   Bestimmt den Umfang eines PPTs
		public double CalcPatternPerimeter(System.Collections.Generic.IEnumerable<CPolyPt> ppt)
		{
			// Selector 0 is the perimeter, 1 the area and 3 the signed area.
			return CalcPatternDouble(0, ppt);
		}
		public double CalcPatternPerimeter(CPolyPt[] ppt)
		{
			return CalcPatternDouble(0, ppt);
		}
		
		// Funktion :   FL ist die Fläche eines PPTs
		public double CalcPatternArea(CPolyPt[] ppt)
		{
			return CalcPatternDouble(1, ppt);
		}
		public double CalcPatternArea(System.Collections.Generic.IEnumerable<CPolyPt> ppt)
		{
			return CalcPatternDouble(1, ppt);
		}
		
		// Funktion :   Flsg ist die vorzeichenbehaftete Fläche eines PPTs
		public double CalcPatternSArea(CPolyPt[] ppt)
		{
			return CalcPatternDouble(3, ppt);
		}
		public double CalcPatternSArea(System.Collections.Generic.IEnumerable<CPolyPt> ppt)
		{
			return CalcPatternDouble(3, ppt);
		}
		
		// Funktion :   Bestimmt den Flächeninhalt eines PPTs
		public bool CalcPatternGravity(CPolyPt[] ppt, CPoint2D result)
		{
			// The array is cast to IEnumerable so that the enumerable overload is chosen rather
			// than this one again.
			return CalcPatternGravity((System.Collections.Generic.IEnumerable<CPolyPt>)ppt, result);
		}
		
		// Funktion  :   Löscht eine Entity
		// id        :   Entity-Adresse
		public bool DeleteEntity(uint id)
		{
			int rv;
			unsafe
			{
				rv = Module1.DeleteEntity(id);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion  :   Bestimmung der Entityparameter per Adresse
		// id        :   Entityadresse
		public CMegaEntity GetEntity(uint id)
		{
			return CMegaEntity.GetEntity(id);
		}
		
		// Funktion  :   Holt Infoblock per ID
		// iID       :   InfoID
		public CEntInfo GetInfo(ushort iID)
		{
			return CEntInfo.GetInfo(iID);
		}
		
		// Funktion  :   Generiert ein InfoBlock
		// retval    :   InfoID
		public ushort StoreInfo(CEntInfo inf)
		{
			return inf.StoreInfo();
		}
		
		// Funktion  :   Generiert/ersetzt ein InfoBlock
		// inf       :   InfoBlock
		// retval    :   InfoID
		public ushort ExChangeInfo(CEntInfo inf)
		{
			return inf.ExChangeInfo();
		}
		
		// Funktion  :   Abfrage der Gittereinstellungen des Mega
		public CMegaGridSet GetGridSets()
		{
			return CMegaGridSet.GetGridSets();
		}
		
		// Funktion  :   Setzen der Gittereinstellungen
		public void SetGridSets(CMegaGridSet gs)
		{
			gs.SetGridSets();
		}
		
		// Funktion	:	Eigenschaft FLAG(Bit) der Layer/Gruppe abfragen
		public LayerGroupFlags LG_GetFlags(ushort num, LayerOrGroup eType)
		{
			LayerGroupFlags rv;
			// The native side expects 0 for layers and 1 for groups; every other enum value counts
			// as a group.
			int typ = (eType == LayerOrGroup.ForLayer) ? 0 : 1;
			unsafe
			{
				rv = (LayerGroupFlags)Module1.LG_GetFlags(num, (ushort)typ);
			}
			GC.KeepAlive(this);
			return rv;
		}

		// Funktion  :   Operationen auf Layer-/Gruppenlisteneinträgen (VERALTET)
		[Obsolete]
		public CLGItem LG_ItemOp(CLGList hList, CLGItem hItem, CLGItem hItem2, CLayGrpDta data, LGOP_Code op, int n)
		{
			return hList.LG_ItemOp(hItem, hItem2, data, op, n);
		}
		
		// Funktion  :   Setzt die ModLayerList und ModGroupList auf die mitgegebenen und löscht bei Bedarf die Alten
		[Obsolete]
		public bool LG_Replace(CLGList hLayList, CLGList hGrpList, bool bDeleteLayList, bool bDeleteGrpList)
		{
			uint hGrp;
			int rv;
			if (hGrpList == null) hGrp = 0;
			else hGrp = hGrpList.lst;
			
			// Bit 0 asks to delete the old layer list and bit 1 the old group list; deleting both
			// gives 3.
			int edit = (bDeleteLayList ? 1 : 0) | (bDeleteGrpList ? 2 : 0);
			unsafe
			{
				// A null list is passed on as handle 0.
				rv = Module1.LG_Replace((hLayList == null) ? 0 : hLayList.lst, hGrp, (ushort)edit);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}

		// Funktion  :   Letzen aufgetretener Fehler abfragen
		public ErrorCode GetLastError()
		{
			return m_eLastError; 
		}
		// Funktion  :   Letzten Mega-Fehler rücksetzen
		public void ResetLastError() 
		{
			m_eLastError = ErrorCode.NoError; 
		}
		
		// Funktion  :   Aufsammeln von Objekten zum Ausdruck auf Matrixdrucker oder Scanner
		// origin    :   Platzierungsreferenzpunkt oder Null
		public CMegaMacro ClickMacro()
		{
			return ClickMacro(null);
		}
		
		// Funktion  :   analog dem Makro LEN...AF<ENR> wird die Länge der angegebene Entity bestimmt
		public double EntityLen(CMegaEntity ent)
		{
			return ent.GetLength();
		}

		// Funktion	:	Teilelisterstellung des Mega-Makros.
		public short PartList(string strFmt, string strOut, PartListFlags flags)
		{
			ushort rv;
			unsafe
			{
				char* pstrFmt = Module1.pinUcs2Str(strFmt);
				// A null output string is passed on as a null pointer instead of being pinned.
				char* pstrOut = ((strOut == null) ? (char*)0 : Module1.pinUcs2Str(strOut));
				// Only the low byte of the flags reaches the native call, so PartListFlags values
				// above 0xFF are dropped.
				rv = (ushort)Module1.PartList(pstrFmt, pstrOut, (byte)flags);
				Module1.unUcs2Str(pstrFmt);
				Module1.unUcs2Str(pstrOut);
			}
			GC.KeepAlive(this);
			// The native result is cut to 16 bits and then read back as signed, so 0xFFFF comes
			// out as -1.
			return (short)rv;
		}
		
		// Funktion	:	Löscht ein Makroobjekt (ab 4.0 nur noch als Tupel)
		public bool DeleteMacro(uint id)
		{
			int rv;
			unsafe
			{
				rv = Module1.DeleteMacro(id);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion :   Setzt Savecount auf inilt (=0) zurück
		public void ResetSavecount()
		{
			unsafe
			{
				Module1.ResetSavecount();
			}
			GC.KeepAlive(this);
		}

		// Funktion  :   ApplID nachschlagen
		public ushort GetApplID(string name)
		{
			ushort rv;
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(name);
				rv = Module1.GetApplID(pstrName);
				Module1.unUcs2Str(pstrName);
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :   analog dem Makro PCF ist die Funktion zum Sichern des editierten Files
		// flags    :   Unterfunktion die folgenden Bits mit ODER verknüpen
		public int SaveCurrentFile(string fname, SaveCurrentFlags flags)
		{
			int rv;
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(fname);
				rv = Module1.SaveCurrentFile(pstrName, (uint)flags);
				Module1.unUcs2Str(pstrName);
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion  :   Testet, ob ein Makro im Solid-Modul eine Bodyverarbeitung vornimmt
		public bool IsMacroExclusive(uint id)
		{
			int rv;
			unsafe
			{
				rv = Module1.IsMacroExclusive(id);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion  :   Testet, ob für das Feature eine Lizenz vorhanden ist und welche Bedingungen in der Bestätigungszeile angegeben werden
		public uint LicenseTerms()
		{
			uint rv;
			unsafe
			{
				rv = Module1.LicenseTerms();
			}
			GC.KeepAlive(this);
			return rv;
		}

		// Funktion  :   Zeichnung einer Entity mit invertierter Farbe ohne Löschen
		// id        :   zu zeichnende Entity
		// rgb       :   Stiftfarbe
		public void DrawInvID(uint id, short stl, System.Drawing.Color rgb, short wid)
		{
			unsafe
			{
				uint crgb = Module1.colorToRgb(rgb);
				Module1.DrawInvID(id, stl, (int)crgb, wid);
			}
			GC.KeepAlive(this);
		}

		// Funktion  :   Anmelden eines beschränkt lizensierbaren Features
		public short Login2Feature(string Feature, LoginCallback cb, Object objPara)
		{
			return CLoginInfo.Login2Feature(Feature, cb, objPara);
		}
		
		// Funktion :   Testet ob 2D-Modellierung angekommen ist
		public bool IsMod2D()
		{
			int rv;
			unsafe
			{
				rv = Module1.IsMod2D();
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion  :   Setzt aktuellen Sheet
		public bool SetCurrentSheet(uint sid)
		{
			int rv;
			unsafe
			{
				rv = Module1.SetCurrentSheet(sid);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion  :   Setzt aktuellen Sheet auf Parent
		public bool SetCurrentSheetToParent()
		{
			int rv;
			unsafe
			{
				// Sheet id 0 selects the parent sheet.
				rv = Module1.SetCurrentSheet(0);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion  :   Setzt aktuellen Sheet auf Modell
		public bool SetCurrentSheetToModel()
		{
			int rv;
			unsafe
			{
				// Sheet id 0xFFFFFFFF selects the model sheet.
				rv = Module1.SetCurrentSheet(0xFFFFFFFF);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion :   Abfrage ob Zeichenblattroutinen zugelassen sind
		public bool SetSheetAllowed()
		{
			int rv;
			unsafe
			{
				rv = Module1.SetSheetAllowed();
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}

		// Funktion  :   Markiert die am meisten invertierten Bereiche auf dem Screen
		public void InvertChanged()
		{
			unsafe
			{
				Module1.InvertChanged();
			}
			GC.KeepAlive(this);
		}

		// Funktion	:	Löscht die Bildschirmanzeige .
		public void UpdateScreen(bool chkTime)
		{
			unsafe
			{
				Module1.UpdateScreen((ushort)(chkTime ? 1 : 0));
			}
			GC.KeepAlive(this);
		}

		// Funktion  :   Abfrage ob mehrfenster Ansichten angelegt sind
		// retval    :   True falls Multiwindow-Ansichten angelegt sind
		//             sonst False
		public bool GetModMultiWindw()
		{
			int rv;
			unsafe
			{
				rv = Module1.GetModMultiWindw();
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}

		// Funktion  :   analog dem Defaultmakro CLU wird die Zeichnung einer Bereinigung unterworfen
		// fOptions  :   = 0 Linien, Texte, Dimensionen, Schraffuren, Blöcke überstrichen => Wegfallkante und doppelt Entities werden gelöscht
		// dEpsilon  :   Maximalabweichung in mm bei Punkteingaben
		// retval    :   Anzahl bearbeiteter Entities, (uint)-1 im Fehlerfall 
		public uint CleanUp(CleanUpFlags fOptions, double dEpsilon)
		{
			uint rv;
			unsafe
			{
				rv = Module1.CleanUp((uint)fOptions, dEpsilon);
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :   wandelt RGB in eine Micon-Nummer
		public byte RGBtoMCcol(System.Drawing.Color RGB)
		{
			byte rv;
			unsafe
			{
				// The colour is first turned into a packed RGB value, and only the low byte of the
				// native result is kept.
				rv = (byte)Module1.RGBtoMCcol(Module1.colorToRgb(RGB));
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :   stellt einen Snapmodus ein und retourniert den aktuellen Wert
		// mod      :   SNP_Nix, SNP_Kein, SNP_Stat, SNP_Dyn, SNP_RelStat, SNP_RelDyn
		public SnapMode SetSnapMode(SnapMode mod)
		{
			int rv;
			unsafe
			{
				rv = Module1.SetSnapMode((int)mod);
			}
			GC.KeepAlive(this);
			// The native result is cast back to the enum without any check, so codes that SnapMode
			// does not define come through unchanged.
			return (SnapMode)rv;
		}
		
		// Funktion :   Veranlaßt ein Reset des Digitalisierprogramms, und bearbeitet die Zeichnungsdatei fname
		public bool SetCurrentFile(string fname)
		{
			int rv;
			unsafe
			{
				char* pstrFName = Module1.pinUcs2Str(fname);
				rv = Module1.SetCurrentFile(pstrFName);
				Module1.unUcs2Str(pstrFName);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion :   Testet ob Arbeit im Hauptsheet
		public bool IsModelSheetActive()
		{
			int rv;
			unsafe
			{
				rv = Module1.IsModelSheetActive();
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion	:	Kontrolle der Windev Message Queue
		public int DoWinEvents()
		{
			int rv;
			unsafe
			{
				rv = Module1.DoWinEvents();
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :   Abfrage nach erlaubtem Handle auf Savecount
		public int GetSavecount()
		{
			int rv;
			unsafe
			{
				rv = Module1.GetSavecount();
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion  :   Testet, ob für das Feature eine Lizenz vorhanden ist
		public bool FuncAvail(uint num, uint flags)
		{
			uint rv;
			unsafe
			{
				rv = Module1.FuncAvail(num, flags);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion  :   Anderungserlaubnis für Makros
		public uint ExChangeMacro(uint id, ExchangeMacroFlags flags, string fname)
		{
			uint rv;
			unsafe
			{
				char* pstrFname = Module1.pinUcs2Str(fname);
				rv = Module1.ExChangeMacro(id, (uint)flags, pstrFname);
				Module1.unUcs2Str(pstrFname);
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion  :   Satusbereich löschen
		public void StatusClear()
		{
			unsafe
			{
				Module1.StatusClear();
			}
			GC.KeepAlive(this);
		}
		
		// Funktion :   Retourniert einen ApplID
		public ushort MakeApplID(string name)
		{
			ushort rv;
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(name);
				rv = Module1.MakeApplID(pstrName);
				Module1.unUcs2Str(pstrName);
				// The new ID is also stored in the loaded DLL, which therefore has to be set
				// before this is called.
				m_dll.m_usApplID = rv;
			}
			GC.KeepAlive(this);
			return rv;
		}

		// Funktion :   Abfrage der PID einer Entity
		public byte[] GetEntityPid(uint id)
		{
			return CMegaEntity.GetEntityPid(id);
		}

		// Funktion :   Entity per PID suchen
		public CMegaEntity GetEntityByPid(byte[] abPID)
		{
			return CMegaEntity.GetEntityByPid(abPID);
		}

		// Funktion  :   analog dem Makro QCK...AF<ENTITYLISTE> wird die Entityliste auf den Bildschirm gezeichnet
		// ppf       :   Projektionsreferenzpunkt und Viewport
		// hid       :   true  = verdeckte Kanten übertragen,
		//               false = verdeckte Kanten wegnehmen
		// ctrl      :   Zeichenfenster
		// graph     :   Optionale Graphics Instanz
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DrawEntitiesInDC(CMegaEntity[] mkm, CProjPara ppara, bool hid, Control ctrl, System.Drawing.Graphics graph, System.ValueType rect)
		{
			unsafe
			{
				// The window handle is widened to Int64 so that the same overload works in both
				// 32-bit and 64-bit processes.
				IntPtr h = ctrl.Handle;
				return DrawEntitiesInDC(mkm, ppara, hid, h.ToInt64(),  graph, rect);
			}
		}
		
		// Funktion  :   analog dem Makro QCK...AF<ENTITYLISTE> wird die Entityliste auf den Bildschirm gezeichnet
		// ppara     :   Projektionsreferenzpunkt und Viewport
		// hid       :   true  = verdeckte Kanten übertragen,
		//               false = verdeckte Kanten wegnehmen
		// form      :   Zeichenfenster
		// graph     :   Optionale Graphics Instanz
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DrawEntitiesInDC(CMegaEntity[] mkm, CProjPara ppara, bool hid, Form form, System.Drawing.Graphics graph, System.ValueType rect)
		{
			unsafe
			{
				IntPtr h = form.Handle;
				return DrawEntitiesInDC(mkm, ppara, hid, h.ToInt64(), graph, rect);
			}
		}


		// Funktion  :   analog dem Makro DNG<File> wird die Zeichnung auf den Bildschirm
		// fname     :   path und Filename
		// ctrl      :   Zeichenfenster
		// graph     :   Optionale Graphics Instanz
		public int DrawDrawing(string strFile, Form form, Graphics graph, System.Drawing.Color colBG, System.ValueType rect)
		{
			unsafe
			{
				IntPtr h = form.Handle;
				int rv = DrawDrawing(strFile, h.ToInt64(), graph, colBG, rect);
				GC.KeepAlive(this);
				return rv;
			}
		}

		// Funktion  :   analog dem Makro QCK...AF<ENTITYLISTE> wird die Zeichnung auf den Bildschirm
		// fname     :   path und Filename
		// ctrl      :   Zeichenfenster
		// graph     :   Optionale Graphics Instanz
		public int DrawDrawing(string strFile, Control ctrl, Graphics graph, System.Drawing.Color colBG, System.ValueType rect)
		{
			unsafe
			{
				IntPtr h = ctrl.Handle;
				int rv = DrawDrawing(strFile, h.ToInt64(), graph, colBG, rect);
				GC.KeepAlive(this);
				return rv;
			}
		}
		
		// Funktion  :   analog dem Makro QCK...AF<ENTITYLISTE> wird die Entityliste auf den Bildschirm gezeichnet
		// ppf       :   Projektionsreferenzpunkt und Viewport
		// hid       :   true  = verdeckte Kanten übertragen,
		//               false = verdeckte Kanten wegnehmen
		// ctrl      :   Zeichenfenster
		// graph     :   Optionale Graphics Instanz
		// ogl       :   OpenGL-Zeichnungsinstanz
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DrawEntitiesInDC_OGL(CMegaEntity[] mkm, CProjPara ppara, bool hid, Control ctrl, System.Drawing.Graphics graph, System.ValueType rect, COpenGLstl ogl)
		{
			unsafe
			{
				IntPtr h = ctrl.Handle;
				return DrawEntitiesInDC_OGL(mkm, ppara, hid, h.ToInt64(), graph, rect, ogl);
			}
		}
		
		// Funktion  :   analog dem Makro QCK...AF<ENTITYLISTE> wird die Entityliste auf den Bildschirm gezeichnet
		// ppara     :   Projektionsreferenzpunkt und Viewport
		// hid       :   true  = verdeckte Kanten übertragen,
		//               false = verdeckte Kanten wegnehmen
		// form      :   Zeichenfenster
		// graph     :   Optionale Graphics Instanz
		// ogl       :   OpenGL-Zeichnungsinstanz
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DrawEntitiesInDC_OGL(CMegaEntity[] mkm, CProjPara ppara, bool hid, Form form, System.Drawing.Graphics graph, System.ValueType rect, COpenGLstl ogl)
		{
			unsafe
			{
				IntPtr h = form.Handle;
				return DrawEntitiesInDC_OGL(mkm, ppara, hid, h.ToInt64(), graph, rect, ogl);
			}
		}
		
		// Funktion :   stellt einen Releaseabhängigkeitsflag ein
		// release  :   alter Flagwert
		public uint SetInterfaceRelease(uint release)
		{
			uint rv;
			unsafe
			{
				rv = Module1.SetInterfaceRelease(release);
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :   3D-Koordinatenabfrage MIT Inkrementübertragung
		public CPoint3D GetPnt3D()
		{
			return GetPnt3D(true);
		}
		// Funktion :   3D-Koordinatenabfrage MIT optionaler Inkrementübertragung
		// setinc   :   True=Inkrementübertragung
		// Retval   :   NULL im Fehlerfall
		public CPoint3D GetPnt3D(bool setinc)
		{
			return CPoint3D.Click(setinc);
		}
		
		// Funktion :   3D-Koordinatenabfrage MIT optionaler Inkrementübertragung
		// setinc   :   True=Inkrementübertragung
		// Retval   :   false im Fehlerfall
		public bool GetPnt3D(CPoint3D pnt,bool setinc)
		{
			return ((pnt.GetPnt3D(setinc) != null) ? true : false);
		}

		// Funktion :   Entfernt ein 3D-Objekt aus dem Speicher
		public void FreeObj3D(CMegaObj3D obj)
		{
			obj.FreeObj3D();
		}
		
		// Funktion : Linie mit globalem lokalem KS wird generiert und retourniert den Entityheader
		// lin      : Vektorenfelder
		// attr     : Attributsatz
		public uint CreateLin3D(CLin3D lin, CMegaAttributes attr, CApplicationData appl = null)
		{
			return lin.CreateLin3D(attr, appl);
		}
		
		// Funktion : erzeugt einen Sweep-Körper aus Pfad und Profil
		public CMegaObj3D CreateSweepBody(CPolyPt[] ppt_path, CMat44 ecs_path, CPolyPt[] ppt_prof, CMat44 ecs_prof, bool rigid, bool is_solid)
		{
			return CMegaObj3D.CreateSweepBody(ppt_path, ecs_path, ppt_prof, ecs_prof, rigid, is_solid);
		}

		// Funktion  :   setzt das invertierte Zeichnen von Pickstrukturen außer Kraft
		public void EndDrawInvObj3D(CDrawInvObj drwobj)
		{
			// CallableDispose is called directly on the object, so ending the inverted drawing
			// goes through disposal.
			drwobj.CallableDispose();
		}
		// Funktion  :   überlagert zwei KS-Definitionen und liefert das neue KS
		public CMat44 MatSuperpos(CMat44 ecs1, CMat44 ecs2)
		{
			return CMat44.Superposition(ecs1,ecs2);
		}

		// Funktion  :   retourniert die TM des Bodys
		public CMat44 GetBodyTransform(CMegaObj3D obj)
		{
			return obj.GetBodyTransform();
		}
		// Funktion  :   invertiert ein KS
		// akt       :   zu invertierendes KS
		// res       :   invertiertes KS
		public CMat44 MatSolve(CMat44 akt, CMat44 res)
		{
			return CMat44.Solve(akt, res);
		}

		// Funktion  :   Ermittlung der KS-Matrix aus Ebenenorientierung
		// xvec      :   X-Achse
		// yvec      :   Y-Achse
		// origin    :   Vektorenursprung	
		public CMat44 PlaneToEcs(CVector3D xvec, CVector3D yvec, CPoint3D origin)
		{
			return CMat44.FromPlane(xvec, yvec, origin);
		}
		
		// Funktion  :   Ermittlung der KS-Matrix aus drei Raumpunkten
		// pt1       :   1. RP für x-Vektor
		// pt2       :   2. RP für y-Vektor
		// pt3       :   3. RP für z-Vektor
		// From P1 To P3 => y-Richtung
		public CMat44 PointsToEcs(CPoint3D pt1, CPoint3D pt2, CPoint3D pt3)
		{
			return CMat44.FromPoints(pt1, pt2, pt3);
		}
		
		// Funktion  :   testet ein KS auf Gültigkeit
		public bool CheckMat(CMat44 ecs)
		{
			return ecs.Check();
		}
		
		// Funktion  :   Volumensschwerpunkt retour
		public CPoint3D GetBodyGrav(CMegaObj3D obj)
		{
			return obj.GetBodyGrav();
		}

		// Funktion  :   schneidet Planhälften
		// upper     :   True für Koordinatenebenenoberseite sonst -unterseite
		// plane     :   NULL oder ECS-Orientierung der Schnittebene
		public CMegaObj3D CutBodyPlane(CMegaObj3D obj, bool upper, CMat44 plane)
		{
			return obj.CutBodyPlane(upper, plane);
		}
		
		// Funktion	:	Exportiert die Objekte als IGES-Datei
		public void ObjToIGS(string fname)
		{
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(fname);
				Module1.ObjToIGS(pstrName);
				Module1.unUcs2Str(pstrName);
			}
			GC.KeepAlive(this);
		}
		
		// Funktion  :   bestimmt das Volumen
		public double GetBodyVol(CMegaObj3D obj)
		{
			return obj.GetBodyVol();
		}
		
		// Funktion  :   Dumpt alle Objekte als STL-Datei
		// fname     :   Dateiname
		// fBinary   :   true=>Binaerfile, false=>ASCII-File
		// settings  :   Stlsettings
		[Obsolete]
		public bool WriteSTL(string fname, bool fbinary, CStlSettings settings, System.Collections.Generic.IEnumerable<CMegaObj3D> obj)
		{
			// The boolean becomes flag value 1 for binary output and 0 for ASCII; no other bits
			// are set.
			WriteStlFlags fsetting = (WriteStlFlags)((uint)(fbinary ? 1 : 0));
			return WriteSTL(fname, fsetting, settings, obj);
		}
		
		// Funktion  :   retourniert die Datensätze im ADF-Format
		public CAdf BodyToAdf(CMegaObj3D obj)
		{
			return obj.ToAdf();
		}
	
		// Funktion  :   erzeugt einen ACIS-Body aus ADF-Dateien
		public CMegaObj3D AdfToBody(CAdf adf)
		{
			return CMegaObj3D.AdfToBody(adf);
		}
		
		// Funktion  :   retourniert die Ebenennormale aus den ersten drei Punkten im BODY
		public CVector3D PlaneNormal(CMegaObj3D obj)
		{
			return obj.PlaneNormal();
		}
		
		// Funktion  :   traversiert Body-Struktur
		// func      : func(Body,Lump,Shell,Face,CoEdge,Edge,Vertex,userpara)
		public void TraverseBody(CMegaObj3D obj,TraverseBodyFlags flags,TraverseCallback func,System.Object para)
		{
			obj.TraverseBody(flags, func,para);
		}
		
		// Funktion :   setzt den neuen KS-Kontex ohne Änderung der Orientierung des Bodies
		public bool SetBodyTransform(CMegaObj3D obj, CMat44 ecs)
		{
			return obj.SetBodyTransform(ecs);
		}
		
		// Funktion :	Stellt den 2D-Modus ein
		public void SetMod2D(bool mod2D)
		{
			unsafe
			{
				Module1.SetMod2D((ushort)(mod2D ? 1 : 0));
			}
			GC.KeepAlive(this);
		}
		
		// Funktion  :   liefert die Anzahl der Lumps (normal eins)
		public int CountLumps(CMegaObj3D obj)
		{
			return obj.CountLumps();
		}
		
		// Funktion  :   spaltet Körper mit mehreren Lumps
		public CMegaObj3D[] SplitBodies(CMegaObj3D obj)
		{
			return obj.SplitBodies();
		}
		
		// Funktion  :   Testet auf Planarität
		public bool IsPlanarFace(CMegaObj3D obj)
		{
			return obj.IsPlanarFace();
		}
		
		// Funktion :	Holt den Modus der Darstellung
		public bool GetMod2D()
		{
			int rv;
			unsafe
			{
				rv = Module1.GetMod2D();
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion  :   setzt den ECS = WCS
		public void Set0Ucs()
		{
			unsafe
			{
				Module1.Set0Ucs();
			}
			GC.KeepAlive(this);
		}

		// Funktion  :   liefert den aktuellen Selektionsmodus 
		public SelectMode GetSelectMode()
		{
			int rv;
			unsafe
			{
				rv = Module1.GetSelectMode();
			}
			GC.KeepAlive(this);
			return (SelectMode)rv;
		}

		// Funktion :   ändert das Problembehaftungsbitfeld
		public bool CleanBody(CMegaObj3D obj)
		{
			return obj.CleanBody();
		}
		
		// Funktion	:	Schaltet 2d-Modus für Abbildung aus.
		public void EnableObj2D(bool fEnable)
		{
			unsafe
			{
				Module1.EnableObj2D((byte)(fEnable ? 1 : 0));
			}
			GC.KeepAlive(this);
		}
		
		// Funktion	:	Aktiviert die Freetree-Routinen  und pushed alle nicht grafischen Entities ein.
		public bool EnableFtree(bool fEnable)
		{
			int rv;
			unsafe
			{
			 	rv = Module1.EnableFtree((uint)(fEnable ? 1 : 0));
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion  :   traversiert Body-Struktur: iteriert über alle Faces, die an den CoEdge grenzen, bis func(...,1)
		public void FirstFace(CMegaObj3D obj,TraverseBodyFlags flags,TraverseCallback func,System.Object para,CSubEnt subentCoEdge)
		{
			obj.FirstFace(flags, func,para, subentCoEdge);
		}
		
		// Funktion  :   traversiert Body-Struktur: iteriert über alle Faces, die an den CoEdge grenzen, bis func(...,1)
		public void SecondFace(CMegaObj3D obj,TraverseBodyFlags flags,TraverseCallback func,System.Object para,CSubEnt subentCoEdge)
		{
			obj.SecondFace(flags, func,para, subentCoEdge);
		}
		
		// Funktion  :   liefert eine FaceNormale, wobei CPoint3D-Wertung, normal oder konvex, überschrieben wird
		// flags     :   0=>normal, menu.CONVEX=>konvex
		// Pkt       :   Punkt auf Face oder NULL
		public CVector3D FaceNormal(CMegaObj3D obj,FaceNormalFlags flags,CPoint3D Pkt,CSubEnt subent)
		{
			return obj.FaceNormal(flags, Pkt,subent);
		}
		
		// Funktion :    Einlesen einer Materiallibrary
		public CMaterialLib ReadMatLib(string fname)
		{
			return CMaterialLib.ReadMatLib(fname);
		}
		
		// Funktion :    Entfernen eines Materiallibsegments
		public void FreeMatLib(CMaterialLib matlib)
		{
			matlib.FreeMatLib();
		}
		
		// Funktion :   Selektieren einer Materialliste
		public uint SelectMaterial(CMaterialLib matlib, int idx)
		{
			// A negative idx wraps to a large unsigned index through the cast, for example -1
			// becomes 0xFFFFFFFF.
			return matlib.SelectMaterial((uint)idx);
		}
		
		// Funktion :   Materialname aus MaterialLib retournieren
		public string MaterialName(CMaterialLib matlib, uint idx)
		{
			return matlib.MaterialName(idx);
		}
		
		// Funktion :   Dialog für Materiallib
		public int DoMaterialDlg(CMaterialLib matlib, int idx)
		{
			// A negative idx wraps to a large unsigned index through the cast, as in
			// SelectMaterial.
			return matlib.DoMaterialDlg((uint)idx);
		}

		// Funktion  :   Zeichnet einen Farbstreifen
		// idx       :   Materiallibrayindex
		// form      :   Zeichenfenster
		// graph     :   Optionale Graphics Instanz
		public unsafe int DrawMatRectInDC(CMaterialLib material, uint idx, Control ctrl, Graphics graph, System.ValueType rect)
		{
			unsafe
			{
				IntPtr h = ctrl.Handle;
				int rv = DrawMatRectInDC(material, idx, h.ToInt64(), graph, rect);
				GC.KeepAlive(this);
				return rv;
			}
		}
		
		// Funktion  :   Zeichnet einen Farbstreifen
		// idx       :   Materiallibrayindex
		// form      :   Zeichenfenster
		// graph     :   Optionale Graphics Instanz
		public unsafe int DrawMatRectInDC(CMaterialLib material, uint idx, Form form, Graphics graph, System.ValueType rect)
		{
			unsafe
			{
				IntPtr h = form.Handle;
				int rv = DrawMatRectInDC(material, idx, h.ToInt64(), graph, rect);
				GC.KeepAlive(this);
				return rv;
			}
		}
		
		// Funktion :	holt das Materialobjekt eines Body bzw Bildzeichens.
		// eId      :	BodyId bzw.Entityadresse
		// bodyId   :	aktuelle egFlags, evtl auch egSpotClouds!
		// Retval   :	true wenn einer gelöst worden ist noch nicth  false.
		[return: MarshalAs(UnmanagedType.U1)]
		public bool BlockAttach(uint eId, uint bId)
		{
			int rv;
			unsafe
			{
				rv = Module1.BlockAttach(eId, bId);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion :	löst ein Materialobjekt eines Body bzw Bildzeichens zu einer ID
		// eId      :	BodyId bzw.Entityadresse
		public void BlockDetach(uint eId)
		{
			unsafe
			{
				Module1.BlockDetach(eId);
			}
			GC.KeepAlive(this);
		}
		
		// Funktion :	 	holt den Datenhauptblock bzw. liefert die eigene id zurück.
		// eId      :	die aktuelle Attribut/Bilzeichenadresse.
		// result   :	Bausteinadresse des Datenstammsatzes,
		//				im Fehlerfall oder wenn keiner vorhanden die eigene eId.
		public uint BlockPartner(uint eId)
		{
			uint rv;
			unsafe
			{
				rv = Module1.BlockPartner(eId );
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :   erhöht den Savecount um eins
		public void savecount()
		{
			unsafe
			{
				Module1.savecount();
			}
			GC.KeepAlive(this);
		}
		
		// Funktion  :   gibt die KS-statische Box zurück, die die Objektausdehnung beschreibt
		[Obsolete]
		public CBox3D GetBodyBox(CMegaObj3D obj, CMat44 ecs)
		{
			// The body's ecs is swapped for the box query and restored afterwards; an exception
			// from GetBodyBox would leave the temporary ecs in place.
			CMat44 curr = obj.ecs;
			obj.ecs = ecs;
			CBox3D result = obj.GetBodyBox();
			obj.ecs = curr;
			return result;
		}
		
		// Funktion :	speichert die aktuellen 3D-Einstellungen.
		public void Para3D_Store()
		{
			unsafe
			{
				Module1.Para3D_Store();
			}
			GC.KeepAlive(this);
		}
		
		// Funktion :   aktiviert ein Arbeitssheet, das bereits vorhanden sein muss
		// oder
		// Funktion :   macht aus einer bestehenden benannten Zeichnung ein Baumobjekt
		// name     :   gültiger Sheetname oder existierende Zeichnungsdatei
		public bool SetWorkingSheet(string name)
		{
			int rv;
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(name);
				rv = Module1.SetWorkingSheet(pstrName);
				Module1.unUcs2Str(pstrName);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion  :   vereinigt alle übergebenen Objekte mittels first
		// tools     :   Werkzeugkörper
		// del_t     :   Werkzeugköper löschen
		// del_b     :   behaftungsbitfeld löschen
		// retval    :   Werkzeugkörperadresse (= tool[0])
		public CMegaObj3D MultiUnite(System.Collections.Generic.IEnumerable<CMegaObj3D> tools,bool del_t,bool del_b, CMat44 ecs)
		{
			// tools is an IEnumerable and is walked twice, once to count and once to copy, so the
			// sequence must yield the same items both times.
			int Length = 0;
			foreach(CMegaObj3D o in tools) Length++;
			
			// An empty sequence returns null without calling the native union.
			if (Length == 0) return null;
			CMegaObj3D first = null;
			// The first item becomes the target and the rest become the tools; with one item the
			// array is empty and that item is returned unchanged.
			CMegaObj3D[] usetools = new CMegaObj3D[Length-1];
			int i = 0;
			foreach(CMegaObj3D o in tools)
			{
				if(i == 0) first = o;
				else usetools[i-1] = o;
				i++;
			}
			CMegaObj3D result = null;
			// Only two or more items reach the native union.
			if(Length > 1) result = MultiUnite(usetools,first,del_t,del_b,ecs);
			else if(Length == 1) result = first;
			return result;
		}
			
		// Funktion :   holt den Bodynamen
		// retval   :   Bodyname
		public string ReadBodyName(CMegaObj3D obj)
		{
			return obj.ReadBodyName();
		}
		
		// Funktion :   setzt den Bodynamen
		// name     :   Bodyname
		public bool WriteBodyName(CMegaObj3D obj, string name)
		{
			return obj.WriteBodyName(name);
		}
		
		// Funktion :   liest den Namen eines Bodies je nach flags
		public string ReadBodyNameEx(CMegaObj3D obj, BodyNameFlags flags)
		{
			return obj.ReadBodyNameEx(flags);
		}
		
		// Funktion :   schreibt den Namen eines Bodies je nach flags
		public bool WriteBodyNameEx(CMegaObj3D obj, string name, BodyNameFlags flags)
		{
			return obj.WriteBodyNameEx(name, flags);
		}

		// Funktion  :   löscht das Material mit der Nummer matNo
		public uint DelMaterial(uint matNo)
		{
			uint rv;
			unsafe
			{
				rv = Module1.DelMaterial(matNo);
			}
			GC.KeepAlive(this);
			return rv;
		}
		// Funktion :   retourniert eine Fläche in Form eines PPTs (keine Konturen!)
		public CPolyPt[] SubFaceToPpt(CMegaObj3D obj, CSubEnt subent)
		{
			return obj.SubFaceToPpt(subent);
		}
		// Funktion :   retourniert den TagIndex (0-n)
		public uint GetSubentID(CSubEnt subent)
		{
			return subent.GetSubentID();
		}

		// Funktion :   aktiviert ein Arbeitssheet mit bestimmter Charakteristik
		// oder
		// Funktion :   macht aus einer bestehenden benannten Zeichnung ein Baumobjekt mit bestimmter Charakteristik
		public bool SetWorkingSheetFlags(string name, WorkSheetFlags flags)
		{
			int rv;
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(name);
				rv = Module1.SetWorkingSheetFlags(pstrName, ((int)flags));
				Module1.unUcs2Str(pstrName);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion :   aktiviert eine Workingview mit bestimmter Charakteristik, die bereits vorhanden sein muss
		public bool SetWorkingViewFlags(string name, WorkViewFlags flags)
		{
			int rv;
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(name);
				rv = Module1.SetWorkingViewFlags(pstrName, (int)flags);
				Module1.unUcs2Str(pstrName);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		// Funktion :   Löscht eine Workingzeichnung und ersetzt die aktuelle zeichnung durch die Parentzeichnung
		public bool RemoveWorkingSheet(string name)
		{
			int rv;
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(name);
				rv = Module1.RemoveWorkingSheet(pstrName);
				Module1.unUcs2Str(pstrName);
			}
			GC.KeepAlive(this);
			return ((rv == 0) ? false : true);
		}
		
		// Funktion :   Testet einen Raumpunkt auf dem Body und liefert die Adresse der entsprechenden Fläche
		public CSubEnt FindFace(CMegaObj3D obj, CPoint3D pkt)
		{
			return obj.FindFace(pkt);
		}
		
		// Funktion :   (un/retess) Erstellt für alle Zellen des Bodies im Originalkontext die Dreiecksgeometrien
		public void TesselateBody(CMegaObj3D obj,TessalateCallback cb,CStlSettings stlSettings,object objUserPara)
		{
			obj.TesselateBody(cb,stlSettings,objUserPara);
		}

		// Funktion  :   liefert diverse Angaben über die Millenniumsbibliotheken
		public string GetMegaVersionInfo(MegaVersionInfoFlags key)
		{
			string rv;
			unsafe
			{
				// The first call passes a null buffer and zero length only to learn the needed
				// length in UTF-16 characters; a result of zero or less returns null without
				// allocating.
				int needlen = Module1.GetMegaVersionInfo((uint)key, (char*)0, 0);
				if(needlen > 0)
				{
					// The allocation is needlen*2 bytes because each UTF-16 character takes two
					// bytes; needlen 40 allocates 80 bytes.
					char* buffer = (char*) Module1.allocMem((ulong)needlen*2);

					Module1.GetMegaVersionInfo((uint)key, buffer, (uint)needlen);
					
					// new string(char*) reads up to the first null character, so the native side
					// must terminate the text inside the needlen characters it was given.
					rv = new string(buffer);
	
					// The buffer from allocMem is released through unUcs2Str, the same routine
					// that releases pinned strings, so the two must stay paired.
					Module1.unUcs2Str(buffer);
					GC.KeepAlive(this);
					return rv;
				}
				rv = null;
			}
			GC.KeepAlive(this);
			return rv;
		}

		// Funktion :   Setzt den Bodykontext auf den neuen ECS
		public int ApplyBodyTransform(CMegaObj3D obj, CMat44 ecs)
		{
			return obj.ApplyBodyTransform(ecs);
		}
		
		// Funktion	:	Dumpt parametrierte Variablen von Makros in file im Excel-compatiblen Format.
		public uint Para3D_ExpTable(uint id, string fname)
		{
			uint rv;
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(fname);
				rv = Module1.Para3D_ExpTable(id, pstrName);
				Module1.unUcs2Str(pstrName);
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :   Dupliziert einen Body mit neuem Kontext
		public CMegaObj3D CopyBodyTransform(CMegaObj3D obj, CMat44 ecs)
		{
			return obj.CopyBodyTransform(ecs);
		}
		
		// Funktion :	setzt Ausgabeumlenkung.
		public EnableMeldFlags EnableMeld(EnableMeldFlags enable, string fname)
		{
			uint rv;
			unsafe
			{
				char* pstrName = Module1.pinUcs2Str(fname);
				rv = Module1.EnableMeld((uint)enable, pstrName);
				Module1.unUcs2Str(pstrName);
			}
			GC.KeepAlive(this);
			return (EnableMeldFlags)rv;
		}
		
		// Funktion  :   Liefert alle Informationen für einen Teileliste
		// templ     :   Liste
		// ecs       :   Legendenposition
		public uint CreatePartlist(string templ, CMat44 ecs, uint fIns, uint eId, CreatePartlistFlags flags)
		{
			// Returns 0 without doing any work and ignores every argument.
			return 0;
		}
		// Funktion	:	Abfrage der Version der .NET-Schnittstelle
		public string GetAlsaZoVersion()
		{
			string rv;
			unsafe
			{
				rv = Module1.getDotNetVersion();
			}
			GC.KeepAlive(this);
			return rv;
		}
		
		// Funktion :   regelt die Ungenauigkeitsbehandlung im ACIS-Kern
		public void SetACISTol(double tol)
		{
			unsafe
			{
				Module1.SetACISTol(tol);
			}
			GC.KeepAlive(this);
		}
		
		// Funktion  : führt eine Merge-Operation auf dem Body aus.
		// flags     : Merk/Operationsflags.
		public bool MergeOper(CMegaObj3D obj,MergeOperFlags flags)
		{
			return obj.MergeOper(flags);
		}

	}
}
