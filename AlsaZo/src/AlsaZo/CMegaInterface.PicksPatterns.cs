using System;
using System.Collections.Generic;
using System.Drawing;

namespace AlsaZo
{
	/// <summary>
	/// The members of the interface that work through the host's drawing store and picks.
	/// </summary>
	public partial class CMegaInterface
	{
		/// <summary>
		/// What a plug-in's MegaInvoke gets in its constructor is the loader's CMegaEnvironment; the
		/// interface belongs to the loaded DLL of that environment.
		/// </summary>
		public CMegaInterface(object env)
		{
			CMegaEnvironment e = (CMegaEnvironment)env;
			Module1.InitializeInterface(e.m_IF, e.m_ptr);
			m_dll = e.dll;
			if (m_dll != null) m_dll.m_iMega = this;
		}

		// Funktion  :   Entity anklicken; null bei Abbruch oder wenn ihr Typ nicht im Filter ist
		// pnt2/pnt3 (may be null) get the picked point
		public CMegaEntity ClickEntity(MegaTypeFlags filter, CPoint2D pnt2, CPoint3D pnt3, SnapMode snap, bool fModify)
		{
			CMegaEntity ent = CMegaEntity.GetEntity(Module1.ClickEntityId());
			if (ent == null || (((ulong)filter & (1UL << (int)ent.type)) == 0 && !((filter & MegaTypeFlags.chk_mac) != 0 && Module1.InMacro(ent.id)))) return null;
			CPoint3D p = Module1.sm_clickPnt;
			if (!object.ReferenceEquals(pnt2, null)) { pnt2.m_x = p.m_x; pnt2.m_y = p.m_y; }
			if (!object.ReferenceEquals(pnt3, null)) { pnt3.m_x = p.m_x; pnt3.m_y = p.m_y; pnt3.m_z = p.m_z; }
			return ent;
		}

		// Funktion  :   Makro anklicken; origin erhält den Bezugspunkt des Makros
		public CMegaMacro ClickMacro(CPoint2D origin)
		{
			CMegaMacro mac = CMegaEntity.GetEntity(Module1.ClickEntityId()) as CMegaMacro;
			if (mac != null && !object.ReferenceEquals(origin, null))
			{
				CPoint3D o = mac.ecs.Origin;
				origin.m_x = o.m_x; origin.m_y = o.m_y;
			}
			return mac;
		}

		/// <summary>
		/// what: 0 perimeter, 1 area, 3 signed area (counter-clockwise positive) of the closed contours
		/// of ppt; a jump starts a new contour. An arc is given by the mpd (arc height; negative bulges
		/// to the right of the chord, outwards on a counter-clockwise contour) of its end point.
		/// </summary>
		private double CalcPatternDouble(int what, IEnumerable<CPolyPt> ppt)
		{
			double len = 0.0, area = 0.0, total = 0.0;
			CPolyPt first = null, prev = null;
			foreach (CPolyPt p in ppt)
			{
				if (p.IsJump() || first == null)
				{
					if (first != null && prev != null) area += Segment(prev, first, ref len);
					total += area; area = 0.0;
					first = p.IsJump() ? null : p;
					prev = first;
					continue;
				}
				area += Segment(prev, p, ref len);
				prev = p;
			}
			if (first != null && prev != null) area += Segment(prev, first, ref len);
			total += area;
			if (what == 0) return len;
			return what == 1 ? Math.Abs(total) : total;
		}

		private static double Segment(CPolyPt a, CPolyPt b, ref double len)
		{
			double dx = b.pnt.m_x - a.pnt.m_x, dy = b.pnt.m_y - a.pnt.m_y;
			double c = Math.Sqrt(dx * dx + dy * dy);
			double area = (a.pnt.m_x * b.pnt.m_y - b.pnt.m_x * a.pnt.m_y) / 2.0;
			double h = b.mpd;
			if (h == 0.0 || c == 0.0)
			{
				len += c;
				return area;
			}
			double r = (c * c / 4.0 + h * h) / (2.0 * Math.Abs(h));
			double phi = 4.0 * Math.Atan(2.0 * Math.Abs(h) / c);
			len += r * phi;
			return area - Math.Sign(h) * r * r / 2.0 * (phi - Math.Sin(phi));
		}

		// Funktion :   Schwerpunkt der Fläche eines PPTs (geradlinig)
		public bool CalcPatternGravity(IEnumerable<CPolyPt> ppt, CPoint2D result)
		{
			List<CPolyPt> pts = new List<CPolyPt>(ppt);
			double a = 0.0, cx = 0.0, cy = 0.0;
			for (int i = 0; i < pts.Count; i++)
			{
				CPoint2D p = pts[i].pnt, q = pts[(i + 1) % pts.Count].pnt;
				double f = p.m_x * q.m_y - q.m_x * p.m_y;
				a += f; cx += (p.m_x + q.m_x) * f; cy += (p.m_y + q.m_y) * f;
			}
			if (a == 0.0) return false;
			result.m_x = cx / (3.0 * a);
			result.m_y = cy / (3.0 * a);
			return true;
		}

		// Drawing into a window or device context is the host's screen: recorded, nothing drawn.
		private bool DrawEntitiesInDC(CMegaEntity[] mkm, CProjPara ppara, bool hid, long hwnd, Graphics graph, System.ValueType rect)
		{
			Module1.Record("DrawEntitiesInDC");
			return false;
		}

		private bool DrawEntitiesInDC_OGL(CMegaEntity[] mkm, CProjPara ppara, bool hid, long hwnd, Graphics graph, System.ValueType rect, COpenGLstl ogl)
		{
			Module1.Record("DrawEntitiesInDC_OGL");
			return false;
		}

		private int DrawDrawing(string strFile, long hwnd, Graphics graph, Color colBG, System.ValueType rect)
		{
			Module1.Record("DrawDrawing " + strFile);
			return 0;
		}

		private int DrawMatRectInDC(CMaterialLib material, uint idx, long hwnd, Graphics graph, System.ValueType rect)
		{
			return 0;
		}

		public bool WriteSTL(string fname, WriteStlFlags flags, CStlSettings settings, IEnumerable<CMegaObj3D> obj)
		{
			return Module1.WriteStl(fname, (flags & WriteStlFlags.Binary) != 0, obj);
		}

		private CMegaObj3D MultiUnite(CMegaObj3D[] tools, CMegaObj3D first, bool del_t, bool del_b, CMat44 ecs)
		{
			return Module1.MultiUnite(tools, first, del_t, del_b, ecs);
		}
	}
}
