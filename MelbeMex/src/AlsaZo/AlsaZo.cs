/*
 * Wraps calls into the CAD application through the one shared interface object Megacad.Call, which
 * every wrapper below dereferences, so it has to be set before any of them runs. Megacad holds the
 * version check, redraw, zoom and undo commands, entity cloning and the attribute text format;
 * Entity forwards clicks, lookups, attribute changes and deletion. Polyline extends the
 * application's polyline with editing and geometry on its vertex array ppt, which each add or
 * insert replaces with a larger copy rather than growing in place.
 */
namespace AlsaZo
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using VelraLin;
  using System.Linq;
  using MelbeMex;
  public static class Megacad
  {
    public static CMegaInterface Call;
    public static System.Version MinMegacadVersion = new Version("20.20.07.07");

    /// <summary>
    /// Entity filters by purpose; machining (holes, pockets) is carried by 3D bodies.
    /// </summary>
    public static class TypeFlags
    {
      public const MegaTypeFlags Machining = MegaTypeFlags.MTF_OBJ3D;
    }

    public static bool CheckVersion(System.Version minVersion, bool showMessage = false)
    {
      if (Global.Params.MCver < minVersion)
      {
        if (showMessage)
        {
          MessageBox.Show("MegaCAD Version " + Global.Params.MCver + " too old!\nPlease update MegaCAD minimal to version " + minVersion);
        }
        return false;
      }
      return true;
    }

    public static void Savecount()
    {
      Call.savecount();
    }

    public static void Redraw()
    {
      Call.MegaCMD("RegenAll");
    }

    public static void AutoZoom()
    {
      Call.MegaCMD("AutoZoom");
    }

    public static void Undo()
    {
      Call.MegaCMD("Undo");
    }

    public static void CleanGarbage()
    {
      // Waiting for pending finalizers makes the finalizers of objects freed by Collect run before
      // this method returns.
      GC.Collect();
      GC.WaitForPendingFinalizers();
    }

    // Clone entity from entity
    public static CMegaEntity CloneEntity(CMegaEntity ent)
    {
      // Only lines and circle arcs are copied, and any other entity type returns null. Points go
      // through Clone and attributes through AssignFrom, while the id is copied as is, so the
      // clone carries the same drawing id as the original.
      if (ent is CMegaLine)
      {
        CMegaLine orig = ent as CMegaLine;
        CMegaLine clone = new CMegaLine();
        clone.pntStart = orig.pntStart.Clone();
        clone.pntEnd = orig.pntEnd.Clone();
        clone.attr.AssignFrom(orig.attr);
        clone.appl.AssignFrom(orig.appl);
        clone.id = orig.id;
        return clone;
      }
      if (ent is CMegaCircleArc)
      {
        CMegaCircleArc orig = ent as CMegaCircleArc;
        CMegaCircleArc clone = new CMegaCircleArc();
        clone.pntCenter = orig.pntCenter.Clone();
        clone.rd = orig.rd;
        clone.a1 = orig.a1;
        clone.a2 = orig.a2;
        clone.attr.AssignFrom(orig.attr);
        clone.appl.AssignFrom(orig.appl);
        clone.id = orig.id;
        return clone;
      }

      return null;
    }

    // Attribute to string
    public static string AttributeToString(uint value, string type)
    {
      // Values at or above 0xF0000000 are shown as "###". For example, 5 with type "Layer" gives
      // "Layer: 5".
      if (value >= 0xF0000000u)
        return type + ": ###";
      else return type + ": " + value.ToString();
    }

    // Parse string to attribute value
    public static uint ParseAttribute(string str)
    {
      // Skips the first colon and the one character after it, which reverses AttributeToString:
      // "Layer: 5" leaves "5". Without a colon, IndexOf returns -1 and Substring(1) only drops the
      // first character.
      str = str.Substring(str.IndexOf(":") + 2);
      
      return MtConvert.StrToUIntDef(str, Call.InvalidAttribute());
    }
  }

  public static class Entity
  {
    /// <summary>
    /// The two points are scratch outputs that are discarded, and the click uses no snapping with
    /// modify set to true.
    /// </summary>
    public static CMegaEntity ClickEntity(MegaTypeFlags filter)
    {
      CPoint2D pnt2 = new CPoint2D();
      CPoint3D pnt3 = new CPoint3D();

      return Megacad.Call.ClickEntity(filter, pnt2, pnt3, SnapMode.None, true);
    }

    // Get clicked entity
    public static CMegaEntity ClickEntity(MegaTypeFlags filter, out CPoint2D pnt2, out CPoint3D pnt3, SnapMode snapMode)
    {
      // The points are created here so the application can fill them. This overload differs from
      // the next one only in fixing modify to true.
      pnt2 = new CPoint2D();
      pnt3 = new CPoint3D();
      return Megacad.Call.ClickEntity(filter, pnt2, pnt3, snapMode, true);
    }

    // Get clicked entity
    public static CMegaEntity ClickEntity(MegaTypeFlags filter, out CPoint2D pnt2, out CPoint3D pnt3, SnapMode snapMode, bool modify)
    {
      pnt2 = new CPoint2D();
      pnt3 = new CPoint3D();
      return Megacad.Call.ClickEntity(filter, pnt2, pnt3, snapMode, modify);
    }

    // Get entity by id
    public static CMegaEntity GetEntity(uint id)
    {
      return Megacad.Call.GetEntity(id);
    }

    // Change entities attributes
    public static uint ExChangeAttrribs(uint id, CMegaAttributes attr)
    {
      return Megacad.Call.ExChangeAttribs(id, attr);
    }

    // Delete entity
    public static void Delete(uint id)
    {
      Megacad.Call.DeleteEntity(id);
    }
  }

  public class Polyline : CMegaPolyLine
  {
    public Polyline()
    {
    }

    public Polyline(CPolyPt[] ppt)
    {
      // The caller's array is stored, not copied, so Move's in-place element changes also show in
      // the caller's array.
      this.ppt = ppt;
    }

    // Add rectangle with midpoint given, with width wid and height hig
    public void AddRectMidPnt(CPoint2D mp, double wid, double hig)
    {
      // Corners go bottom-left, top-left, top-right, bottom-right and then back to the first,
      // giving a closed five-point shape that IsRectangle accepts. For example, mp (10,10) with
      // wid 4 and hig 2 gives (8,9), (8,11), (12,11), (12,9), (8,9).
      CPolyPt ppt1 = new CPolyPt(0, mp.x - wid / 2, mp.y - hig / 2);
      CPolyPt ppt2 = new CPolyPt(0, mp.x - wid / 2, mp.y + hig / 2);
      CPolyPt ppt3 = new CPolyPt(0, mp.x + wid / 2, mp.y + hig / 2);
      CPolyPt ppt4 = new CPolyPt(0, mp.x + wid / 2, mp.y - hig / 2);
      this.AddPoint(ppt1);
      this.AddPoint(ppt2);
      this.AddPoint(ppt3);
      this.AddPoint(ppt4);
      this.AddPoint(ppt1);
    }

    // Add point to polyline
    public void AddPoint(CPolyPt p)
    {
      // Each call allocates an array one longer and copies the old one, so the new point always
      // lands in the last slot of the replaced array.
      if (this.ppt == null)
        this.ppt = new CPolyPt[1];
      else {
        CPolyPt[] poly = new CPolyPt[ppt.Length + 1];
        this.ppt.CopyTo(poly, 0);
        this.ppt = poly;
      }
      this.ppt[ppt.Length - 1] = p;
    }

    public void InsertPoint(int insIdx, CPolyPt p)
    {
      // A null array makes this return without inserting, unlike AddPoint. insIdx must lie in
      // 0..Length; inserting at 1 into [A,B] gives [A,p,B].
      if (this.ppt == null)
        return;

      CPolyPt[] poly = new CPolyPt[ppt.Length + 1];
      for (int i = 0; i < insIdx; i++)
        poly[i] = this.ppt[i];
      poly[insIdx] = p;
      for (int i = insIdx + 1; i < poly.Length; i++)
        poly[i] = this.ppt[i - 1];

      this.ppt = poly;
    }

    public static void InsertPoint(CMegaPolyLine poly, int insIdx, CPolyPt p)
    {
      if (poly.ppt == null)
        return;
      
      CPolyPt[] newPpt = new CPolyPt[poly.ppt.Length + 1];
      for (int i = 0; i < insIdx; i++)
        newPpt[i] = poly.ppt[i];
      newPpt[insIdx] = p;
      for (int i = insIdx + 1; i < newPpt.Length; i++)
        newPpt[i] = poly.ppt[i - 1];

      poly.ppt = newPpt;
    }

    // Add points to polyline
    public void AddRange(CPolyPt[] fromPpt)
    {
      if (this.ppt == null)
      {
        this.ppt = new CPolyPt[fromPpt.Length];
        fromPpt.CopyTo(this.ppt, 0);
      }
      else
      {
        CPolyPt[] poly = new CPolyPt[ppt.Length + fromPpt.Length];
        this.ppt.CopyTo(poly, 0);
        fromPpt.CopyTo(poly, this.ppt.Length);
        this.ppt = poly;
      }

    }

    // Test if polyline is closed
    public bool IsClosed()
    {
      // ppt must not be null here. Closure is judged by == on the first and last points, with
      // fewer than three points never counting as closed.
      if (this.ppt.Length < 3) return false;
      if (this.ppt[0].pnt == this.ppt[this.ppt.Length - 1].pnt)
        return true;
      else
        return false;
    }

    // Close polyline
    public void Close()
    {
      if (this.ppt.Length < 3) return;
      if (!this.IsClosed())
        this.AddPoint(new CPolyPt(0, this.ppt[0].pnt));
    }

    public double GetArea()
    {

      // Shoelace sum over vertex positions, where j wraps to 0 so the last-to-first edge is
      // included. Square (0,0), (1,0), (1,1), (0,1) sums to 2 and gives 1. A closing duplicate
      // point adds a zero term, and clockwise order such as AddRectMidPnt's gives a negative area.
      int i, j;
      double area = 0;

      if (this.ppt.Length < 3)
        return 0;

      for (i = 0; i < this.ppt.Length; i++)
      {
        j = (i + 1) % this.ppt.Length;
        area += this.ppt[i].pnt.x * this.ppt[j].pnt.y;
        area -= this.ppt[i].pnt.y * this.ppt[j].pnt.x;
      }
      return area / 2.0;
    }

    // Get polyline length
    public double GetLength()
    {
      double result = 0;
      // The length is the sum of the lengths of the entities that Explode produces from the vertex
      // array.
      foreach (CMegaEntity e in this.Explode())
        result += e.GetLength();
      return result;
    }

    // Reverse polyline
    public void Reverse()
    {
      Array.Reverse(this.ppt);
    }

    // Get parallel polyline points
    public List<CPolyPt> GetParallelPolylinePoints(double dist, ParaPolyPtFlags flags)
    {
      // An offset that yields no points returns null, not an empty list. Each resulting point is
      // copied into a new CPolyPt.
      CPolyPt[] resultPoly = Megacad.Call.ParaPolyPt(this.ppt, dist, flags);
      if (resultPoly.Length == 0) return null;
      List<CPolyPt> result = new List<CPolyPt>();
      foreach (CPolyPt p in resultPoly)
        result.Add(new CPolyPt(p));
      return result;
    }

    private CB_Return LoopPolyPtCallback(CExplEnt ent, object para)
    {
      CMegaEntity sEnt = ent.ent;
      List<CMegaEntity> mList = para as List<CMegaEntity>;
      mList.Add(sEnt);
      return 0;
    }

    // Explode polyline entity
    // Return in new Entity
    public CMegaEntity[] Explode()
    {
      List<CMegaEntity> resultList = new List<CMegaEntity>();
      // resultList travels as para to every callback invocation, which appends each exploded
      // entity in turn.
      Megacad.Call.LoopPolyPt(this.ppt, this.LoopPolyPtCallback, resultList);
      return resultList.ToArray();
    }

    // Test if POLY is rectangle
    public bool IsRectangle()
    {
      // Onlu 5 points POLYs can be ok
      if (this.ppt.Length != 5)
        return false;
      // After the first and last points are checked for equality, the first side must be vertical
      // (same x) or horizontal (same y), and the later sides must alternate. Exact comparison
      // means only axis-aligned rectangles without rounding drift pass.
      if (this.ppt[0].pnt.x != this.ppt[4].pnt.x || this.ppt[0].pnt.y != this.ppt[4].pnt.y)
        return false;

      if (this.ppt[0].pnt.x == this.ppt[1].pnt.x)
        if (this.ppt[1].pnt.y == this.ppt[2].pnt.y &&
            this.ppt[2].pnt.x == this.ppt[3].pnt.x &&
            this.ppt[3].pnt.y == this.ppt[4].pnt.y)
          return true;
        else
          return false;
      else
        if (this.ppt[0].pnt.y == this.ppt[1].pnt.y)
          if (this.ppt[1].pnt.x == this.ppt[2].pnt.x &&
            this.ppt[2].pnt.y == this.ppt[3].pnt.y &&
            this.ppt[3].pnt.x == this.ppt[4].pnt.x)
            return true;
          else
            return false;
        else
          return false;
    }

    // Move entity to point
    public void Move(CPoint2D pnt)
    {
      // pnt is added to every vertex as an offset, keeping each mpd. For example, vertex (1,2)
      // with pnt (3,0) becomes (4,2).
      for (int i = 0; i < this.ppt.Length; i++)
        this.ppt[i] = new CPolyPt(this.ppt[i].mpd, this.ppt[i].pnt + pnt);
    }
  }
}
