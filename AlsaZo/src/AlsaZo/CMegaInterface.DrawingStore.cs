using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace AlsaZo
{
	/// <summary>
	/// Loops, selections, macros, views and settings, worked through the host's drawing store.
	/// </summary>
	public partial class CMegaInterface
	{
		//================ Loops ================

		/// <summary>
		/// Hands a copy of each entity to func in drawing order. A changed entity is written back
		/// when func answers CallSaveCount; BreakLoop ends the loop.
		/// </summary>
		private static void Loop(IEnumerable<uint> ids, MegaTypeFlags filter, EntityCallback func, object objPara)
		{
			foreach (uint id in ids.ToArray())
			{
				CMegaEntity ent = CMegaEntity.GetEntity(id);
				if (ent == null || ((ulong)filter & (1UL << (int)ent.type)) == 0) continue;
				CB_Return ret = func(ent, objPara);
				if ((ret & CB_Return.CallSaveCount) != 0 && Module1.sm_entities.ContainsKey(id)) ent.ExChangeEntity(ent);
				if ((ret & CB_Return.BreakLoop) != 0) break;
			}
		}

		// Funktion  :   alle Entities durchlaufen, die Makros mit Kopf, Inhalt und Endeintrag
		public void EntityLoop(MegaTypeFlags filter, EntityCallback func)
		{
			EntityLoop(filter, func, null);
		}

		public void EntityLoop(MegaTypeFlags filter, EntityCallback func, object objPara)
		{
			Loop(Module1.sm_order, filter, func, objPara);
		}

		// Funktion  :   alle Entities mit der Anwendungs-ID appId durchlaufen
		public void EntityLoopApp(MegaTypeFlags filter, EntityCallback func, object objPara, ushort appId)
		{
			Loop(Module1.sm_order.Where(id => Module1.sm_entities[id].appl != null && Module1.sm_entities[id].appl.id == appId), filter, func, objPara);
		}

		// Funktion  :   alle Entities einschließlich Makroinhalt durchlaufen; appId 0: alle
		public void EntityLoopEx(MegaTypeFlags filter, EntityCallback func, object objPara, ushort appId = 0)
		{
			Loop(Module1.sm_order.Where(id => appId == 0 || (Module1.sm_entities[id].appl != null && Module1.sm_entities[id].appl.id == appId)), filter, func, objPara);
		}

		// Funktion  :   die Entities des Makros start durchlaufen (ohne Kopf- und Endeintrag);
		//               start 0: die ganze Zeichnung
		public void MacroLoop(MegaTypeFlags filter, uint start, EntityCallback func, object objPara)
		{
			if (start == 0) { Loop(Module1.sm_order, filter, func, objPara); return; }
			List<uint> ids = Module1.MacroIds(start);
			if (ids.Count > 2) Loop(ids.GetRange(1, ids.Count - 2), filter, func, objPara);
		}

		// Funktion  :   alle Informationen durchlaufen
		public void InfoLoop(EntInfoCallback func, object objPara)
		{
			for (ushort i = 1; ; i++)
			{
				CEntInfo inf = CEntInfo.GetInfo(i);
				if (inf == null || func(inf, objPara) == CB_Return.BreakLoop) break;
			}
		}

		//================ Selection ================

		private static IEnumerable<uint> Selected()
		{
			return Module1.SelectIds().Where(id => (Module1.sm_selectFilter & (1UL << (int)Module1.sm_entities[id].type)) != 0
				|| ((Module1.sm_selectFilter & (ulong)MegaTypeFlags.chk_mac) != 0 && Module1.InMacro(id)));
		}

		// Funktion  :   Entities wählen (Filter von SelectInit) und an func übergeben
		public void SelectEntities(EntityCallback func, object objPara, bool fModify = false)
		{
			Loop(Selected(), MegaTypeFlags.MTF_ALL, func, objPara);
		}

		// Funktion  :   wie SelectEntities, wiederholt bis zum Abbruch
		public void SelectLoop(EntityCallback func, object objPara, bool fModify)
		{
			List<uint> ids;
			while ((ids = Selected().ToList()).Count > 0)
				Loop(ids, MegaTypeFlags.MTF_ALL, func, objPara);
		}

		// Funktion  :   Entities wählen; func erhält jede gewählte Entity mit der Aktion checking
		//               (der Cursor steht darauf), dann mit der Aktion select (sie wird geklickt)
		public void SelectLoopInf(MegaTypeFlags filter, SelectInfoCallback func, object objPara, int options)
		{
			Module1.SelectInit((uint)filter, (uint)((ulong)filter >> 32));
			foreach (uint id in Selected().ToArray())
			{
				CSelectInfo info = new CSelectInfo();
				info.ent = CMegaEntity.GetEntity(id);
				info.action = SelInfoActions.checking;
				func(info, objPara);
				info.ent = CMegaEntity.GetEntity(id);
				info.action = SelInfoActions.select;
				if (func(info, objPara) == CB_Return.BreakLoop) break;
			}
		}

		public void SetSelectLoopTooltipText(string text)
		{
			Module1.Record("Tooltip " + text);
		}

		// Funktion  :   Fläche wählen; null bei Abbruch
		public CPolyPt[] SelectArea(SelectAreaOptions options, CMat44 ecs)
		{
			string[] p = Module1.NextPick("area");
			if (p == null) return null;
			List<CPolyPt> ppt = new List<CPolyPt>();
			for (int i = 1; i + 1 < p.Length; i += 2)
				ppt.Add(new CPolyPt(0.0, double.Parse(p[i], System.Globalization.CultureInfo.InvariantCulture), double.Parse(p[i + 1], System.Globalization.CultureInfo.InvariantCulture)));
			return ppt.ToArray();
		}

		/// <summary>
		/// The ids of the n entities of this type (MT_DONT_CARE: any) created last, the newest first (so with the
		/// macros of one insert the outer macro comes last).
		/// </summary>
		public uint[] GetLastValidIDs(uint n, MegaType type)
		{
			return Module1.sm_entities.Keys.Where(id => type == MegaType.MT_DONT_CARE || Module1.sm_entities[id].type == type).OrderByDescending(id => id).Take((int)n).ToArray();
		}

		//================ Macros ================

		/// <summary>
		/// The macro header, its entities (ecs moved by the placing) and the end entity after idPrev.
		/// Without a given placing point (PMF_TAKE_DPT, PMF_TAKE_DPT3D) the host asks for it. With an
		/// mcs its origin is the handle that lands on the placing point; the header keeps the placing.
		/// Returns the id of the header, 0 on failure or cancel.
		/// </summary>
		public uint CreateMacro(CMegaMacro mac, CMegaEntity[] ents, CPlaceMac pmac, CApplicationData appl, uint idPrev)
		{
			CMegaMacro head = (CMegaMacro)Module1.DeepCopy(mac);
			if (pmac != null && (pmac.flags & (PlaceMacFlags.PMF_TAKE_DPT | PlaceMacFlags.PMF_TAKE_DPT3D)) == 0)
			{
				CPoint3D dpt = new CPoint3D().GetPnt3D(false);
				if (dpt == null) return 0;
				pmac = (CPlaceMac)Module1.DeepCopy(pmac);
				pmac.dpt = dpt;
			}
			CMat44 place = PlaceEcs(pmac);
			head.ecs = pmac != null && pmac.mcs != null ? CMat44.Superposition(pmac.mcs, place) : place;
			if (appl != null) head.appl = appl;
			if (!head.CreateEntity(idPrev)) return 0;
			uint prev = head.id;
			foreach (CMegaEntity e in ents)
			{
				CMegaEntity copy = (CMegaEntity)Module1.DeepCopy(e);
				copy.ecs = CMat44.Superposition(copy.ecs, place);
				copy.CreateEntity(prev);
				prev = copy.id;
			}
			new CMegaEndMac().CreateEntity(prev);
			return head.id;
		}

		private static CMat44 PlaceEcs(CPlaceMac pmac)
		{
			CMat44 ecs = new CMat44();
			if (pmac == null) return ecs;
			if (pmac.mcs != null) ecs = pmac.mcs.GetInverse();
			if (pmac.phi != 0.0) ecs.RotateAxisZ(pmac.phi);
			if (pmac.dpt != null) ecs.Move(pmac.dpt);
			return ecs;
		}

		// Funktion  :   Lage eines Makros: Drehmatrix, Absetzpunkt; -1 wenn es kein Makro ist
		public int GetMacroPos(uint id, double[,] mat, CPoint3D dpt, double[] d2D)
		{
			CMegaMacro mac = CMegaEntity.GetEntity(id) as CMegaMacro;
			if (mac == null) return -1;
			for (int r = 0; r < 3; r++)
				for (int c = 0; c < 3; c++)
					mat[r, c] = mac.ecs.mat[r, c];
			CPoint3D o = mac.ecs.Origin;
			dpt.m_x = o.m_x; dpt.m_y = o.m_y; dpt.m_z = o.m_z;
			if (d2D != null && d2D.Length >= 3) { d2D[0] = o.m_x; d2D[1] = o.m_y; d2D[2] = Math.Atan2(mat[0, 1], mat[0, 0]); }
			return 0;
		}

		// Funktion  :   Kopfdaten einer Entity (eines Makros, eines Körpers ...) ersetzen (null: unverändert);
		//               mcs bewegt das Koordinatensystem des Kopfes von seiner Lage aus (die Einträge bleiben)
		public uint ExChangeHeadData(uint id, CMegaAttributes attr, CApplicationData appl, CMat44 mcs)
		{
			CMegaEntity mac = CMegaEntity.GetEntity(id);
			if (mac == null) return 0;
			if (attr != null) mac.attr = attr.Clone();
			if (appl != null) mac.appl = appl;
			return Module1.ExChangeEntity(id, mac, mcs == null ? mac.ecs : CMat44.Superposition(mac.ecs, mcs)) != 0 ? id : 0;
		}

		public uint ExChangeAttribs(uint id, CMegaAttributes attr)
		{
			return Module1.ExChangeAttribs(id, attr) != 0 ? id : 0;
		}

		/// <summary>
		/// Writes the entities as a macro file (relative to basePoint); the stand-in host keeps
		/// their data with the file's full name, so InsertMacro can place them again. The file
		/// names the macro and holds its points, a line "point X Y Z" each (see MacroFileOf).
		/// </summary>
		public bool SaveToMac(CMegaMacro mac, CPoint3D basePoint, uint[] ids, SaveToFlags flags)
		{
			string fname = Path.GetFullPath(mac.name);
			string dir = Path.GetDirectoryName(fname);
			if (!Directory.Exists(dir))
			{
				if ((flags & SaveToFlags.CreatePath) == 0) return false;
				Directory.CreateDirectory(dir);
			}
			CMat44 back = new CMat44((-basePoint).ToVector3D().ToPoint3D());
			List<CMegaEntity> ents = new List<CMegaEntity>();
			foreach (uint id in ids)
			{
				CMegaEntity ent = CMegaEntity.GetEntity(id);
				if (ent == null) continue;
				ent.ecs = CMat44.Superposition(ent.ecs, back);
				ents.Add(ent);
			}
			Module1.sm_macroFiles[fname] = new Module1.MacroFile { info = mac.info, ents = ents };
			System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
			File.WriteAllText(fname, "macro " + Path.GetFileName(fname) + ", " + ents.Count + " entities\n" + string.Concat(ents.OfType<CMegaPoint>()
				.Select(p => p.ecs * p.pnt.ToPoint3D()).Select(q => string.Format(inv, "point {0} {1} {2}\n", q.m_x, q.m_y, q.m_z))));
			return true;
		}

		/// <summary>
		/// The macro file: as SaveToMac kept it in this session, else read from its lines (a point
		/// for each "point X Y Z", other lines skipped); null when there is no such file.
		/// </summary>
		private static Module1.MacroFile MacroFileOf(string fname)
		{
			Module1.MacroFile file;
			if (fname == null) return null;
			if (Module1.sm_macroFiles.TryGetValue(Path.GetFullPath(fname), out file)) return file;
			if (!File.Exists(fname)) return null;
			file = new Module1.MacroFile { ents = new List<CMegaEntity>() };
			foreach (string line in File.ReadAllLines(fname))
			{
				string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length != 4 || w[0] != "point") continue;
				double[] xyz = w.Skip(1).Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
				file.ents.Add(new CMegaPoint { pnt = new CPoint2D(xyz[0], xyz[1]), ecs = new CMat44(new CPoint3D(0, 0, xyz[2])) });
			}
			return file;
		}

		// Funktion  :   Makrodatei einfügen; die Zahl der Entities nach dem Kopf (Inhalt und Ende), 0 bei Fehler
		public ushort InsertMacro(string fname, EntityCallback func, object objPara, CPlaceMac pmac)
		{
			return InsertMacro(fname, func, objPara, pmac, 0);
		}

		public ushort InsertMacro(string fname, EntityCallback func, object objPara, CPlaceMac pmac, uint idPrev)
		{
			Module1.MacroFile file = MacroFileOf(fname);
			if (file == null) return 0;
			CMegaMacro mac = new CMegaMacro(fname);
			mac.info = file.info;
			uint id = CreateMacro(mac, file.ents.ToArray(), pmac, null, idPrev);
			if (id == 0) return 0;
			if (func != null)
			{
				Loop(new uint[] { id }, MegaTypeFlags.MTF_ALL, func, objPara);
				// The entities as the file holds them: a callback that makes its own copies places them itself.
				foreach (CMegaEntity e in file.ents)
					if (func((CMegaEntity)Module1.DeepCopy(e), objPara) == CB_Return.BreakLoop) break;
			}
			return (ushort)(Module1.MacroIds(id).Count - 1);
		}

		// Funktion  :   Kopfdaten einer Makrodatei; null, wenn es sie nicht gibt
		public CMacInfo GetMacroFileInfoXY(string fname, CMegaRect rect)
		{
			Module1.MacroFile file = MacroFileOf(fname);
			if (file == null) return null;
			CMacInfo info = new CMacInfo();
			info.info = file.info;
			return info;
		}

		/// <summary>
		/// Makes a macro of existing entities: a header before the first and an end after the last.
		/// </summary>
		public uint CreateMacroIDvec(uint[] ids, string fileName)
		{
			List<uint> valid = ids.Where(id => Module1.sm_entities.ContainsKey(id)).OrderBy(id => Module1.sm_order.IndexOf(id)).ToList();
			if (valid.Count == 0) return 0;
			foreach (uint id in valid) Module1.sm_order.Remove(id);
			CMegaMacro head = new CMegaMacro(fileName);
			head.CreateEntity(0);
			int pos = Module1.sm_order.IndexOf(head.id);
			Module1.sm_order.InsertRange(pos + 1, valid);
			new CMegaEndMac().CreateEntity(valid[valid.Count - 1]);
			return head.id;
		}

		//================ Picks and inverted drawing ================

		// Funktion  :   Punkt abfragen mit Gummiband: cb bekommt objPara, solange gezogen wird
		public bool GetPntInv(CPoint2D pnt, bool setinc, StandardCallback cb, object objPara)
		{
			CPoint2D p = CPoint2D.GetPoint(setinc);
			if (object.ReferenceEquals(p, null)) return false;
			pnt.m_x = p.m_x; pnt.m_y = p.m_y;
			if (cb != null) cb(objPara);
			return true;
		}

		public bool GetPntInv3D(CPoint3D pnt, bool setinc, StandardCallback cb, object objPara)
		{
			if (pnt.GetPnt3D(setinc) == null) return false;
			if (cb != null) cb(objPara);
			return true;
		}

		public void SetIncPnt3D(CPoint3D pnt)
		{
			Module1.sm_incPnt = pnt.Clone();
		}

		public void DrawInv(CMegaEntity ent) { Module1.Record("DrawInv " + ent.type); }
		public void EraseInv() { Module1.Record("EraseInv"); }
		public CDrawInvObj BegDrawInvObj3D(CMegaObj3D obj) { Module1.Record("BegDrawInvObj3D"); return new CDrawInvObj(); }
		public void DrawInvObj3D(CDrawInvObj drwobj, CMat44 ecs) { Module1.Record("DrawInvObj3D"); }

		//================ Settings ================

		public CMat44 GetUcs() { return Module1.sm_ucs.Clone(); }
		public void SetUcs(CMat44 ucs) { Module1.sm_ucs = ucs.Clone(); }
		public CRefSets GetRefinement() { return (CRefSets)Module1.DeepCopy(Module1.sm_refSets); }
		public void SetRefinement(CRefSets rs) { Module1.sm_refSets = (CRefSets)Module1.DeepCopy(rs); }
		public string GetCurrentFile() { return Module1.sm_currentFile; }
		public CProjPara GetAktProjPara() { return (CProjPara)Module1.DeepCopy(Module1.sm_projPara); }
		public void SetAktProjPara(CProjPara ppara, bool redraw) { Module1.sm_projPara = (CProjPara)Module1.DeepCopy(ppara); }
		public CMegaRect GetZoom() { return new CMegaRect(Module1.sm_zoom); }
		public void DoZoom(CMegaRect rect) { Module1.sm_zoom = new CMegaRect(rect); }
		public CMegaAttributes GetAttributes(MegaType type) { return new CMegaAttributes(type); }
		public CMegaAttributes GetAttributesToolbar(int which) { return Module1.sm_attributes.Clone(); }
		public void SetAttributesToolbar(int which, CMegaAttributes attr) { Module1.sm_attributes = attr.Clone(); }
		public void SetOpenGLmodeStl(uint id, COpenGLstl st) { }
		public void ApplicationStatus_SetMacUpdate(int status, StatusValMacUpdateValue value) { Module1.sm_macUpdate = value; }

		/// <summary>The host's colour table: the 16 basic colours.</summary>
		public Color MCcoltoRGB(int col)
		{
			Color[] basic = { Color.Black, Color.Blue, Color.Green, Color.Cyan, Color.Red, Color.Magenta, Color.Brown, Color.LightGray,
				Color.DarkGray, Color.LightBlue, Color.LightGreen, Color.LightCyan, Color.FromArgb(255, 128, 128), Color.Pink, Color.Yellow, Color.White };
			return basic[((col % 16) + 16) % 16];
		}

		// The colour, layer, group and width dialogs of the host: the stand-in answers cancel, which leaves the value as it was.
		public Color DoColourDlg(Color col) { Module1.Record("DoColourDlg"); return col; }
		public uint DoLayerDlg(uint lay) { Module1.Record("DoLayerDlg"); return lay; }
		public uint DoGroupDlg(uint grp) { Module1.Record("DoGroupDlg"); return grp; }
		public uint DoWidthDlg(uint wid) { Module1.Record("DoWidthDlg"); return wid; }

		// Funktion  :   Eingabedialog: the values in turn from an "input V V ..." line of the picks
		// file (fields of the other kinds keep theirs); 1 on OK, 0 on cancel
		public int DlgInput(string caption, CDlgDta[] values)
		{
			Module1.Record("DlgInput " + caption);
			string[] p = Module1.NextPick("input");
			if (p == null) return 0;
			for (int i = 0; i < values.Length && i + 1 < p.Length; i++)
				switch (values[i].type)
				{
					case DlgDataType.DLG_Sht: values[i].sVal = short.Parse(p[i + 1]); break;
					case DlgDataType.DLG_Lng: values[i].lVal = int.Parse(p[i + 1]); break;
					case DlgDataType.DLG_Phi: case DlgDataType.DLG_Len: case DlgDataType.DLG_Fac: values[i].dVal = double.Parse(p[i + 1], System.Globalization.CultureInfo.InvariantCulture); break;
					case DlgDataType.DLG_Str: values[i].strVal = p[i + 1]; break;
					case DlgDataType.DLG_Chk: case DlgDataType.DLG_Rad: values[i].bVal = p[i + 1] != "0"; break;
				}
			return 1;
		}

		// Funktion  :   Dateiauswahl; null bei Abbruch
		public string GetFilename(string title, string pattern)
		{
			string[] p = Module1.NextPick("file");
			return p == null || p.Length < 2 ? null : string.Join(" ", p, 1, p.Length - 1);
		}

		//================ Extents ================

		// Funktion  :   umschließendes Rechteck der Entities (in x und y); null ohne Entities
		public CMegaRect GetElmRec(uint[] ids)
		{
			double[] box = { double.MaxValue, double.MaxValue, double.MinValue, double.MinValue };
			foreach (uint id in ids)
			{
				CMegaEntity ent = CMegaEntity.GetEntity(id);
				if (ent == null) continue;
				foreach (CPoint2D p in Corners(ent))
				{
					CPoint3D q = ent.ecs * p.ToPoint3D();
					box[0] = Math.Min(box[0], q.m_x); box[1] = Math.Min(box[1], q.m_y);
					box[2] = Math.Max(box[2], q.m_x); box[3] = Math.Max(box[3], q.m_y);
				}
			}
			if (box[0] > box[2]) return null;
			CMegaRect rect = new CMegaRect();
			rect.pntLowerLeft = new CPoint2D(box[0], box[1]);
			rect.pntUpperRight = new CPoint2D(box[2], box[3]);
			return rect;
		}

		public bool GetElmRec(uint[] ids, CMegaRect rect)
		{
			CMegaRect r = GetElmRec(ids);
			if (r == null) return false;
			rect.pntLowerLeft = r.pntLowerLeft;
			rect.pntUpperRight = r.pntUpperRight;
			return true;
		}

		public CMegaRect GetElmZoom(uint[] ids)
		{
			return GetElmRec(ids);
		}

		private static IEnumerable<CPoint2D> Corners(CMegaEntity ent)
		{
			if (ent is CMegaLine) { yield return ((CMegaLine)ent).pntStart; yield return ((CMegaLine)ent).pntEnd; }
			else if (ent is CMegaCircle || ent is CMegaCircleArc)
			{
				CPoint2D c = ent is CMegaCircle ? ((CMegaCircle)ent).pntCenter : ((CMegaCircleArc)ent).pntCenter;
				double r = ent is CMegaCircle ? ((CMegaCircle)ent).rd : ((CMegaCircleArc)ent).rd;
				yield return new CPoint2D(c.m_x - r, c.m_y - r); yield return new CPoint2D(c.m_x + r, c.m_y + r);
			}
			else if (ent is CMegaPoint) yield return ((CMegaPoint)ent).pnt;
			else if (ent is CMegaPolyLine && ((CMegaPolyLine)ent).ppt != null)
			{
				foreach (CPolyPt p in ((CMegaPolyLine)ent).ppt) if (!p.IsJump()) yield return p.pnt;
			}
			else yield return new CPoint2D();
		}

		//================ Polylines ================

		/// <summary>
		/// Hands each segment of ppt to func as a line or arc entity (not in the drawing).
		/// </summary>
		public void LoopPolyPt(CPolyPt[] ppt, ExplEntCallback func, object objPara)
		{
			for (int i = 1; i < ppt.Length; i++)
			{
				CPolyPt a = ppt[i - 1], b = ppt[i];
				if (a.IsJump() || b.IsJump()) continue;
				CExplEnt data = new CExplEnt();
				data.ent = b.mpd == 0.0 ? new CMegaLine(a.pnt, b.pnt) : ArcOf(a.pnt, b.pnt, b.mpd);
				if (func(data, objPara) == CB_Return.BreakLoop) break;
			}
		}

		/// <summary>The arc from a to b whose middle lies h to the left of the chord, clockwise (h &lt; 0: to the right, anticlockwise).</summary>
		private static CMegaCircleArc ArcOf(CPoint2D a, CPoint2D b, double h)
		{
			double dx = b.m_x - a.m_x, dy = b.m_y - a.m_y, c = Math.Sqrt(dx * dx + dy * dy);
			double r = (c * c / 4.0 + h * h) / (2.0 * Math.Abs(h));
			double d = r - Math.Abs(h);
			double s = Math.Sign(h);
			double mx = (a.m_x + b.m_x) / 2.0 + s * dy / c * d, my = (a.m_y + b.m_y) / 2.0 - s * dx / c * d;
			double a1 = Math.Atan2(a.m_y - my, a.m_x - mx), a2 = Math.Atan2(b.m_y - my, b.m_x - mx);
			return h < 0 ? new CMegaCircleArc(mx, my, r, a1, a2) : new CMegaCircleArc(mx, my, r, a2, a1);
		}

		// Funktion  :   Parallele zu einer Polylinie im Abstand dist (links, negativ: rechts)
		public CPolyPt[] ParaPolyPt(CPolyPt[] ppt, double dist, ParaPolyPtFlags flags) { return Module1.ParaPolyPt(ppt, dist); }

		//================ Solids (handed on to the host's kernel) ================

		// A copy is a new body outside the drawing (id 0): changing it leaves the original as it is.
		public CMegaObj3D CopyBody(CMegaObj3D obj)
		{
			if (obj == null) return null;
			CMegaObj3D copy = new CMegaObj3D(obj);
			copy.id = 0;
			copy.m_bHdl = Module1.NewBody((Module1.Body)Module1.DeepCopy(Module1.BodyOf(obj)), null).m_bHdl;
			return copy;
		}
		public CMegaObj3D CreateCuboid(double width, double depth, double height, CMat44 ecs) { return Module1.Cuboid(width, depth, height, ecs); }
		public CMegaObj3D CreateCylinder(double height, double major, double minor, CMat44 ecs) { return Module1.Cylinder(height, major, minor, ecs); }
		public CMegaObj3D CreateCone(double height, double major, double minor, double top, CMat44 ecs) { return Module1.Cone(height, major, minor, top, ecs); }
		public CMegaObj3D CreateSphere(double rad, CMat44 ecs) { return Module1.Refuse("CreateSphere"); }
		public CMegaObj3D CreateTorus(double major, double minor, CMat44 ecs) { return Module1.Refuse("CreateTorus"); }
		public CMegaObj3D CreatePrism(CPolyPt[] ppt, double height, CVector3D vec, bool isSolid, CMat44 ecs) { return Module1.Prism(ppt, height, vec, ecs); }
		public CMegaObj3D PlanarFace(CPolyPt[] ppt, CMat44 ecs) { return Module1.Sheet(Module1.Flatten(ppt).Select(q => new CPoint3D(q.m_x, q.m_y, 0)).ToList(), ecs); }
		public CMegaObj3D Pnt3DToFace(CPoint3D[] points) { return Module1.Sheet(points.ToList(), null); }
		public CMegaObj3D PointsToFace(CPoint3D pnt1, CPoint3D pnt2, CPoint3D pnt3) { return Module1.Sheet(new List<CPoint3D> { pnt1, pnt2, pnt3 }, null); }
		public CMegaObj3D BodyUnite(CMegaObj3D tool, CMegaObj3D blank, bool del_t, bool del_b, CMat44 ecs) { return Module1.Boolean(0, tool, blank, del_t, del_b, ecs); }
		public CMegaObj3D BodySubtract(CMegaObj3D tool, CMegaObj3D blank, bool del_t, bool del_b, CMat44 ecs) { return Module1.Boolean(1, tool, blank, del_t, del_b, ecs); }
		public CMegaObj3D BodyIntersect(CMegaObj3D tool, CMegaObj3D blank, bool del_t, bool del_b, CMat44 ecs) { return Module1.Boolean(2, tool, blank, del_t, del_b, ecs); }
		// The hidden-line view, the plain way: the twelve edges of each body's box, projected on
		// the view's x and y axes, each handed on as a visible line.
		public void HiddenLine2DSeg(CProjPara ppara, CMegaObj3D[] objs, HiddenLine2DSegCallback func, object objPara)
		{
			foreach (CMegaObj3D obj in objs)
			{
				CBox3D box = Module1.BodyBox(obj, true);
				if (box == null) continue;
				CVector3D[] c = new CVector3D[8];
				for (int i = 0; i < 8; i++)
					c[i] = new CVector3D((i & 1) == 0 ? box.LowerLeft.m_x : box.UpperRight.m_x, (i & 2) == 0 ? box.LowerLeft.m_y : box.UpperRight.m_y, (i & 4) == 0 ? box.LowerLeft.m_z : box.UpperRight.m_z);
				for (int i = 0; i < 8; i++)
					for (int bit = 1; bit < 8; bit <<= 1)
						if ((i & bit) == 0)
						{
							CMegaLine line = new CMegaLine(c[i] % ppara.Xvec, c[i] % ppara.Yvec, c[i | bit] % ppara.Xvec, c[i | bit] % ppara.Yvec);
							if (func(new CHid2DSeg { ent = line, obj3D = obj, vis = true }, objPara) == CB_Return.BreakLoop) return;
						}
			}
		}
		public bool WriteSat(string fname, uint version, int flags, IEnumerable<CMegaObj3D> objs) { return Module1.WriteSat(fname, objs); }
		public bool WriteEntitiesSTL(string fname, bool fbinary, CStlSettings settings, IEnumerable<CMegaEntity> ents) { return Module1.WriteStl(fname, fbinary, ents); }

		//================ Sheets, views, pictures ================

		public CLayoutDta GetCurrentSheet()
		{
			CLayoutDta dta;
			return Module1.sm_sheets.TryGetValue(Module1.sm_currentSheet, out dta) ? (CLayoutDta)Module1.DeepCopy(dta) : null;
		}

		public uint CreateLayoutSheet(CLayoutDta dta, bool activate)
		{
			CLayoutDta copy = (CLayoutDta)Module1.DeepCopy(dta);
			copy.sid = (uint)Module1.sm_sheets.Count + 1;
			Module1.sm_sheets[copy.sid] = copy;
			if (activate) Module1.sm_currentSheet = copy.sid;
			return copy.sid;
		}

		public void LayoutSheetLoop(LayoutSheetCallback func, object objPara)
		{
			foreach (CLayoutDta dta in Module1.sm_sheets.Values.ToArray())
				if (func((CLayoutDta)Module1.DeepCopy(dta), objPara) == CB_Return.BreakLoop) break;
		}

		public CWSName GetWorkingSheet() { return Module1.GetWorkingSheet(); }
		/// <summary>The macros the working sheet last made shows (CreateWorkingSheet).</summary>
		private static uint[] sm_workMacros = new uint[0];

		/// <summary>
		/// A view of the working sheet's bodies (HiddenLine2DSeg), each line with its body's
		/// attributes and application data, moved so that their box starts at the lower left
		/// corner of wd.rec, as a macro "name.V2D"; returns its id, 0 without lines.
		/// </summary>
		public uint CreateWorkingView(CWorkingViewData wd)
		{
			Module1.Record("CreateWorkingView " + wd.name);
			CMegaObj3D[] objs = sm_workMacros.SelectMany(Module1.MacroIds).Select(id => CMegaEntity.GetEntity(id) as CMegaObj3D).Where(o => o != null).ToArray();
			List<CMegaLine> lines = new List<CMegaLine>();
			HiddenLine2DSeg(wd.ppara, objs, (seg, o) => { seg.ent.attr = seg.obj3D.attr.Clone(); seg.ent.appl = seg.obj3D.appl; lines.Add((CMegaLine)seg.ent); return CB_Return.cont; }, null);
			if (lines.Count == 0) return 0;
			double dx = wd.rec.pntLowerLeft.m_x - lines.Min(l => Math.Min(l.pntStart.m_x, l.pntEnd.m_x));
			double dy = wd.rec.pntLowerLeft.m_y - lines.Min(l => Math.Min(l.pntStart.m_y, l.pntEnd.m_y));
			foreach (CMegaLine l in lines)
			{
				l.pntStart = new CPoint2D(l.pntStart.m_x + dx, l.pntStart.m_y + dy);
				l.pntEnd = new CPoint2D(l.pntEnd.m_x + dx, l.pntEnd.m_y + dy);
			}
			return CreateMacro(new CMegaMacro(wd.name + ".V2D"), lines.ToArray(), new CPlaceMac { flags = PlaceMacFlags.PMF_TAKE_DPT }, null, 0);
		}

		public uint CreateWorkingSheet(string name, uint[] ids, bool activate) { sm_workMacros = ids; return Module1.CreateWorkingSheet(name); }
		public uint CreateWorkCutView(string name, string link, CPolyPt[] cut, WorkCutViewFlags flags, CMegaRect rect, CGroupLayerBits lay, CGroupLayerBits grp) { Module1.Record("CreateWorkCutView " + name); return 0; }
		public bool CreatePIX(string fname, CMegaRect rect, short x, short y, uint[] ids) { return Module1.CreatePicture("CreatePIX", fname); }
		public bool CreateWMF(string fname, CMegaRect rect, short x, short y, uint[] ids) { return Module1.CreatePicture("CreateWMF", fname); }

		/// <summary>Hides or shows the entities as the IV_These flags say.</summary>
		public void SetVisibility(uint[] ids, SetVisibilityFlags flags)
		{
			if ((flags & SetVisibilityFlags.IV_These_Unchgd) != 0) return;
			foreach (uint id in ids)
			{
				CMegaEntity ent;
				if (Module1.sm_entities.TryGetValue(id, out ent)) ent.m_bIsInvisible = (flags & SetVisibilityFlags.IV_These_Invisi) != 0;
			}
		}
	}
}
