/*
 * Lengthens a line or arc at the end that lies on a picked point, by the distance in
 * Cnc.Settings.DDEntryCorner. Create gets a node-snapped point and hands it to EntityLoop with
 * GetObjVogal as callback. GetObjVogal compares the point with the entity's ends after rounding to
 * five decimals, builds an extended copy with the same attributes, creates it and deletes the
 * original. Entities with no end at the point are left as they are.
 */
using System;
using AlsaZo;

namespace Cnc3D
{
  public class EntryVogal
  {
    public EntryVogal()
    {

    }
    private CB_Return GetObjVogal(CMegaEntity ent, object para)
    {
      CMegaLine lin = new CMegaLine();
      CMegaCircleArc arc = new CMegaCircleArc();
      double x1, y1, x2, y2, r, ka, ydiff, xdiff, alpha, a1, a2, xc, yc, d, startX, startY, endX, endY, x, y, acc;
      CPoint2D ptIn = para as CPoint2D;
      // Rounding both sides to five decimals lets the snapped point match endpoints despite tiny
      // floating differences.
      x = Math.Round(ptIn.x, 5);
      y = Math.Round(ptIn.y, 5);
      d = Cnc.Settings.DDEntryCorner;
      acc = 0.01748;
      switch (ent.type)
      {
        case AlsaZo.MegaType.LINE:
          x1 = ((CMegaLine)ent).pntStart.x;
          x2 = ((CMegaLine)ent).pntEnd.x;
          y1 = ((CMegaLine)ent).pntStart.y;
          y2 = ((CMegaLine)ent).pntEnd.y;
          // The line is copied so that pntStart is always the matched end; the extension is then
          // applied at pntStart.
          if (Math.Round(((CMegaLine)ent).pntStart.x, 5) == x && Math.Round(((CMegaLine)ent).pntStart.y, 5) == y)
          {
            lin.pntStart.x = ((CMegaLine)ent).pntStart.x;
            lin.pntStart.y = ((CMegaLine)ent).pntStart.y;
            lin.pntEnd.x = ((CMegaLine)ent).pntEnd.x;
            lin.pntEnd.y = ((CMegaLine)ent).pntEnd.y;
          }
          else
          {
            if (Math.Round(((CMegaLine)ent).pntEnd.x, 5) == x && Math.Round(((CMegaLine)ent).pntEnd.y, 5) == y)
            {
              lin.pntStart.x = ((CMegaLine)ent).pntEnd.x;
              lin.pntStart.y = ((CMegaLine)ent).pntEnd.y;
              lin.pntEnd.x = ((CMegaLine)ent).pntStart.x;
              lin.pntEnd.y = ((CMegaLine)ent).pntStart.y;
            }
            else
            {
              break;
            }
          }
          // A vertical line takes alpha = π/2. Since Atan returns values in (−π/2, π/2), xdiff is
          // never negative, and both offsets push pntStart away from pntEnd. For example,
          // (0,0)-(3,4) clicked at (0,0) with d=5 gives a new start at (−3,−4).
          if (x1 != x2)
          {
            ka = (y2 - y1) / (x2 - x1);
            alpha = Math.Atan(ka);
          }
          else
          {
            alpha = Math.PI / 2;
          }
          xdiff = d * Math.Cos(alpha);
          ydiff = Math.Abs(d * Math.Sin(alpha));
          if (lin.pntStart.x < lin.pntEnd.x)
          {
            lin.pntStart.x = lin.pntStart.x - xdiff;
          }
          else
          {
            lin.pntStart.x = lin.pntStart.x + xdiff;
          }
          if (lin.pntStart.y < lin.pntEnd.y)
          {
            lin.pntStart.y = lin.pntStart.y - ydiff;
          }
          else
          {
            lin.pntStart.y = lin.pntStart.y + ydiff;
          }
          lin.attr.AssignFrom(ent.attr);
          lin.CreateEntity();
          ent.Delete();
          break;
        case AlsaZo.MegaType.CIRCLE_ARC:
          a1 = ((CMegaCircleArc)ent).a1;
          a2 = ((CMegaCircleArc)ent).a2;
          xc = ((CMegaCircleArc)ent).pntCenter.x;
          yc = ((CMegaCircleArc)ent).pntCenter.y;
          r = ((CMegaCircleArc)ent).rd;
          startX = Math.Round(xc + r * Math.Cos(a1), 5);
          startY = Math.Round(yc + r * Math.Sin(a1), 5);
          endX = Math.Round(xc + r * Math.Cos(a2), 5);
          endY = Math.Round(yc + r * Math.Sin(a2), 5);
          r = ((CMegaCircleArc)ent).rd;
          arc.a1 = a1;
          arc.a2 = a2;
          arc.pntCenter.x = xc;
          arc.pntCenter.y = yc;
          arc.rd = r;
          // alpha is d/(acc·r), taken as degrees and turned into radians.
          alpha = d / (acc * r);
          alpha = (Math.PI / 180) * alpha;
          // Matching the a1 end lowers a1 and matching the a2 end raises a2, so the arc grows only
          // at the clicked end.
          if (startX == x && startY == y)
          {

            arc.a1 = arc.a1 - alpha;
          }
          else
          {
            if (endX == x && endY == y)
            {
              arc.a2 = arc.a2 + alpha;
            }
            else
            {
              break;
            }
          }
          arc.attr.AssignFrom(ent.attr);
          arc.CreateEntity();
          ent.Delete();
          break;
        default:
          break;
      }
      return 0;
    }

    public void Create()
    {
      CPoint2D pnt2d = new CPoint2D();
      MegaTypeFlags types = MegaTypeFlags.ARC | MegaTypeFlags.LINE;
      SnapMode oldSnpMode = Megacad.Call.SetSnapMode(SnapMode.Node);

      if (Megacad.Call.GetPnt(pnt2d, false))
      {
        Megacad.Call.EntityLoop(types, GetObjVogal, pnt2d);
        Megacad.Redraw();
        Megacad.Savecount();
      }
      // The snap mode is restored whether or not a point was picked.
      Megacad.Call.SetSnapMode(oldSnpMode);
    }
  }
}
