/*
 * Builds lead-in and lead-out moves for a contour: a segment of radius r_loka spanning kot_loka
 * radians, or a straight line, that meets the contour where the tool enters or leaves it. Create
 * fills the parameters from the settings for the contour's type. GetLeadIn and GetLeadOut attach
 * the lead at a segment's start or end, on the side chosen by the tool correction; GetLeadOut
 * first lengthens the segment by preklop. CreateEntryArc2D ties these together interactively: it
 * splits a picked line or arc, previews leads that flip side on each click, then writes leads and
 * halves as new entities and deletes the original.
 */
using System;
using System.Windows.Forms;
using AlsaZo;

namespace Cnc3D
{
  /// <summary>
  /// The public fields are read on every GetLeadIn/GetLeadOut call, so changes between calls carry
  /// over, as CreateEntryArc2D's reset of preklop does.
  /// </summary>
  public class EntryArc
  {
    /// <summary>
    /// Linijski de u odjezd 
    /// </summary>
    public bool ravni;
    /// <summary>
    /// False radni komad na lijevo od konture, rezalica desno, anglerez
    /// </summary>
    public bool druga_stran;
    /// <summary>
    /// Radius luk ulaza / izlaza
    /// </summary>
    public double r_loka;
    /// <summary>
    /// Kut luka/linije u radijanima
    /// </summary>
    public double kot_loka;
    /// <summary>
    /// Preklop kraja materijala
    /// </summary>
    public double preklop;

    public EntryArc()
    {
      r_loka = 0.0;
      preklop = 0.0;
      kot_loka = 90.0;
      ravni = false;
      druga_stran = false;
    }
    /// <summary>
    /// Split input entity (line or arc) at one end-point into two (pData1, pData2) 
    /// </summary>
    /// <param name="pData"></param>
    /// <param name="pData1"></param>
    /// <param name="pData2"></param>
    public void SplitEntity(MtcKonturaData pData, MtcKonturaData pData1, MtcKonturaData pData2)
    {
      // The split happens at PntCenter, not at an end. pData1 runs from that point to the original
      // end and pData2 from the original start to it, so the lead-in attaches at pData1.PntStart
      // and the lead-out at pData2.PntEnd, both at the split point.
      if (pData.type == AlsaZo.MegaType.LINE)
      {
        pData1.type = AlsaZo.MegaType.LINE;
        pData1.PntStart = pData.PntCenter.Clone();
        pData1.PntEnd = pData.PntEnd.Clone();
        pData2.type = AlsaZo.MegaType.LINE;
        pData2.PntStart = pData.PntStart.Clone();
        pData2.PntEnd = pData.PntCenter.Clone();
      }
      else if (pData.type == AlsaZo.MegaType.CIRCLE_ARC)
      {
        pData1.type = AlsaZo.MegaType.CIRCLE_ARC;
        pData1.PntCenter = pData.PntCenter.Clone();
        pData1.r = pData.r;
        pData1.ArcDir = pData.ArcDir;
        // The split angle is a1 + ArcAngle/2 for CCW and a2 − ArcAngle/2 for CW. For example, CCW
        // with a1=0, a2=π and ArcAngle=π gives pData1 π/2..π and pData2 0..π/2.
        if (pData.ArcDir == ArcDirs.CCW)
        {
          pData1.a1 = pData.a1 + pData.ArcAngle / 2.0;
          pData1.a2 = pData.a2;
        }
        else
        {
          pData1.a1 = pData.a1;
          pData1.a2 = pData.a2 - pData.ArcAngle / 2.0;
        }
        pData1.CalcArcData();

        pData2.type = AlsaZo.MegaType.CIRCLE_ARC;
        pData2.PntCenter = pData.PntCenter.Clone();
        pData2.r = pData.r;
        pData2.ArcDir = pData.ArcDir;
        if (pData.ArcDir == ArcDirs.CCW)
        {
          pData2.a1 = pData.a1;
          pData2.a2 = pData.a1 + pData.ArcAngle / 2.0;
        }
        else
        {
          pData2.a1 = pData.a2 - pData.ArcAngle / 2.0;
          pData2.a2 = pData.a2;
        }
        pData2.CalcArcData();
      }

      pData1.Entity = pData.Entity;
      pData2.Entity = pData.Entity;
    }
    /// <summary>
    /// Returns without changes if the pick yields null; otherwise the original entity is always
    /// replaced by its two halves, with leads added only when r_loka &gt; 0.
    /// </summary>
    public void CreateEntryArc2D()
    {
      AlsaZo.CPoint2D projectionPnt = new AlsaZo.CPoint2D();
      AlsaZo.CPoint3D dummy_pnt = new AlsaZo.CPoint3D();
      //Selektuj element
      AlsaZo.CMegaEntity ent = AlsaZo.Megacad.Call.ClickEntity(AlsaZo.MegaTypeFlags.ARC | AlsaZo.MegaTypeFlags.LINE, projectionPnt, dummy_pnt, AlsaZo.SnapMode.Annunciator, true);
      if (ent != null)
      {
        MtcKonturaData pData = new MtcKonturaData(), pData1 = new MtcKonturaData(), pData2 = new MtcKonturaData();
        pData.GetMCdata(ent);

        SplitEntity(pData, pData1, pData2);

        if (r_loka > 0.0)
        {
          MtcKonturaData pData1_2;  // Lead In  replacement
          MtcKonturaData pData2_2;  // Lead Out replacement
          bool corr_R = true;
          // The previous snap mode is kept so it can be restored after the preview loop.
          AlsaZo.SnapMode oldSnapMode = AlsaZo.Megacad.Call.SetSnapMode(AlsaZo.SnapMode.Elastic);
          // Each pass draws the preview for the current side, then flips corr_R, so every accepted
          // GetPnt click shows the other side. When GetPnt returns false, the last preview drawn
          // is the one created.
          do
          {
            AlsaZo.Megacad.Call.EraseInv();
            pData1_2 = GetLeadIn(pData1, corr_R ? ToolCorrection.Right : ToolCorrection.Left);
            pData1_2.SetMCdata();
            pData2_2 = GetLeadOut(pData2, corr_R ? ToolCorrection.Right : ToolCorrection.Left);
            pData2_2.SetMCdata();
            AlsaZo.Megacad.Call.DrawInv(pData1_2.Entity);
            AlsaZo.Megacad.Call.DrawInv(pData2_2.Entity);
            // GetLeadOut extends pData2 in place by preklop, so without this reset each click
            // would lengthen pData2 again; the field stays zero on this object afterwards.
            preklop = 0;
            corr_R = !corr_R;
          } while (AlsaZo.Megacad.Call.GetPnt(projectionPnt, false));

          AlsaZo.Megacad.Call.EraseInv();
          AlsaZo.Megacad.Call.SetSnapMode(oldSnapMode);

          // The leads take the halves' Entity in GetLeadIn/GetLeadOut, so each SetMCdata is
          // followed by its own CreateEntity before the next one runs.
          pData1_2.Entity.CreateEntity();
          pData2_2.Entity.CreateEntity();
        }

        pData1.SetMCdata();
        pData1.Entity.CreateEntity();

        pData2.SetMCdata();
        pData2.Entity.CreateEntity();

        AlsaZo.Megacad.Call.DeleteEntity(ent.id);
        AlsaZo.Megacad.Savecount();
        AlsaZo.Megacad.Redraw();
      }
    }
    /// <summary>
    /// Returns a new EntryExit segment ending at pData.PntStart. With Right the center lies right
    /// of travel and the arc runs CW; with Left it lies left and runs CCW.
    /// </summary>
    public MtcKonturaData GetLeadIn(MtcKonturaData pData, ToolCorrection corr)
    {
      MtcKonturaData pData2 = new MtcKonturaData();
      pData2.Entity = pData.Entity;
      AlsaZo.CVector3D perpendicular = new AlsaZo.CVector3D(), direction = new AlsaZo.CVector3D();
      if (pData.type == AlsaZo.MegaType.LINE)
      {
        direction = pData.PntEnd - pData.PntStart;  // Direction from line start point: PntStart -> PntEnd
        if (corr == ToolCorrection.Right)
        {
          perpendicular = direction.PerpendicularCW();
          pData2.ArcDir = ArcDirs.CW;
          // a1 is the angle from the center (PntStart + r·unit(perpendicular)) back to PntStart,
          // hence +π. For direction (1,0): perpendicular (0,−1) gives a1 = π/2, and the start lies
          // straight above the center.
          pData2.a1 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a2 = pData2.a1 + kot_loka;
        }
        else if (corr == ToolCorrection.Left)
        {
          perpendicular = direction.PerpendicularCCW();
          pData2.ArcDir = ArcDirs.CCW;
          pData2.a2 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a1 = pData2.a2 - kot_loka;
        }
      }
      else if (pData.type == AlsaZo.MegaType.CIRCLE_ARC)
      {
        // Despite its name, centerToStart points from the start to the center. Turning it CCW for
        // CW arcs, or CW for CCW arcs, gives the travel tangent at the start, so the four branches
        // repeat the line case.
        AlsaZo.CVector3D centerToStart = pData.PntCenter - pData.PntStart;
        if (pData.ArcDir == ArcDirs.CW && corr == ToolCorrection.Right)
        {
          direction = centerToStart.PerpendicularCCW();
          perpendicular = direction.PerpendicularCW();
          pData2.ArcDir = ArcDirs.CW;
          pData2.a1 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a2 = pData2.a1 + kot_loka;
        }
        else if (pData.ArcDir == ArcDirs.CW && corr == ToolCorrection.Left)
        {
          direction = centerToStart.PerpendicularCCW();
          perpendicular = direction.PerpendicularCCW();
          pData2.ArcDir = ArcDirs.CCW;
          pData2.a2 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a1 = pData2.a2 - kot_loka;
        }
        else if (pData.ArcDir == ArcDirs.CCW && corr == ToolCorrection.Right)
        {
          direction = centerToStart.PerpendicularCW();
          perpendicular = direction.PerpendicularCW();
          pData2.ArcDir = ArcDirs.CW;
          pData2.a1 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a2 = pData2.a1 + kot_loka;
        }
        else if (pData.ArcDir == ArcDirs.CCW && corr == ToolCorrection.Left)
        {
          direction = centerToStart.PerpendicularCW();
          perpendicular = direction.PerpendicularCCW();
          pData2.ArcDir = ArcDirs.CCW;
          pData2.a2 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a1 = pData2.a2 - kot_loka;
        }

      }
      // A straight lead of length r_loka on the tangent, ending at the contour start. For example,
      // start (0,0), direction (1,0) and r_loka 3 give (−3,0)→(0,0); the LINE type comes from the
      // ravni check below.
      if (kot_loka == 0.0 && ravni == true)
      {
        pData2.PntEnd = pData.PntStart.Clone();
        pData2.PntStart = (pData2.PntEnd.ToVector3D() - r_loka * direction.CreateUnitVector()).ToPoint3D();
      }
      else if (kot_loka == 0.0)
      {
        pData2.a1 = 0;
        pData2.a2 = 0;
      }
      else
      {
        pData2.type = AlsaZo.MegaType.CIRCLE_ARC;

        pData2.r = r_loka;
        // Placing the center along the normal keeps the radius at the contour point perpendicular
        // to the direction, so the arc meets the contour tangentially.
        pData2.PntCenter = pData.PntStart + r_loka * perpendicular.CreateUnitVector();
        pData2.CalcArcData();
      }
      // With a nonzero angle, the arc data is kept but the type becomes LINE;
      // SetPerpendicularLinearEntry relies on this.
      if (ravni == true)
      {
        pData2.type = AlsaZo.MegaType.LINE;
      }
      pData2.SegmentType = SegmentTypes.EntryExit;
      return pData2;
    }

    public MtcKonturaData GetLeadOut(MtcKonturaData pData, ToolCorrection corr)
    {
      MtcKonturaData pData2 = new MtcKonturaData();
      pData2.Entity = pData.Entity;
      AlsaZo.CVector3D perpendicular = new AlsaZo.CVector3D(), direction = new AlsaZo.CVector3D();

      // ExtendEnd changes the caller's segment, so the overlap lengthens the contour half itself
      // before the lead attaches to its new end.
      pData.ExtendEnd(preklop);

      if (pData.type == AlsaZo.MegaType.LINE)
      {
        direction = pData.PntEnd - pData.PntStart;  // Direction from line start point: PntStart -> PntEnd
        if (corr == ToolCorrection.Right)
        {
          perpendicular = direction.PerpendicularCW();
          pData2.ArcDir = ArcDirs.CW;
          pData2.a2 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a1 = pData2.a2 - kot_loka;
        }
        else if (corr == ToolCorrection.Left)
        {
          perpendicular = direction.PerpendicularCCW();
          pData2.ArcDir = ArcDirs.CCW;
          pData2.a1 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a2 = pData2.a1 + kot_loka;
        }
      }
      else if (pData.type == AlsaZo.MegaType.CIRCLE_ARC)
      {
        // Here the vector points from the end point to the center. a2 (CW) or a1 (CCW) is fixed at
        // the contour point so that the lead begins there.
        AlsaZo.CVector3D centerToStart = pData.PntCenter - pData.PntEnd;
        if (pData.ArcDir == ArcDirs.CW && corr == ToolCorrection.Right)
        {
          direction = centerToStart.PerpendicularCCW();
          perpendicular = direction.PerpendicularCW();
          pData2.ArcDir = ArcDirs.CW;
          pData2.a2 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a1 = pData2.a2 - kot_loka;
        }
        else if (pData.ArcDir == ArcDirs.CW && corr == ToolCorrection.Left)
        {
          direction = centerToStart.PerpendicularCCW();
          perpendicular = direction.PerpendicularCCW();
          pData2.ArcDir = ArcDirs.CCW;
          pData2.a1 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a2 = pData2.a1 + kot_loka;
        }
        else if (pData.ArcDir == ArcDirs.CCW && corr == ToolCorrection.Right)
        {
          direction = centerToStart.PerpendicularCW();
          perpendicular = direction.PerpendicularCW();
          pData2.ArcDir = ArcDirs.CW;
          pData2.a2 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a1 = pData2.a2 - kot_loka;
        }
        else if (pData.ArcDir == ArcDirs.CCW && corr == ToolCorrection.Left)
        {
          direction = centerToStart.PerpendicularCW();
          perpendicular = direction.PerpendicularCCW();
          pData2.ArcDir = ArcDirs.CCW;
          pData2.a1 = perpendicular.AngleOfVector_XY() + Math.PI;
          pData2.a2 = pData2.a1 + kot_loka;
        }
      }

      if (kot_loka == 0.0 && ravni == true)
      {
        pData2.PntStart = pData.PntEnd.Clone();
        pData2.PntEnd = (pData2.PntStart.ToVector3D() + r_loka * direction.CreateUnitVector()).ToPoint3D();
      }
      else if (kot_loka == 0.0)
      {
        pData2.a1 = 0;
        pData2.a2 = 0;
      }
      else
      {
        pData2.type = AlsaZo.MegaType.CIRCLE_ARC;

        pData2.r = r_loka;
        pData2.PntCenter = pData.PntEnd + r_loka * perpendicular.CreateUnitVector();
        pData2.CalcArcData();
      }
      if (ravni == true)
      {
        pData2.type = AlsaZo.MegaType.LINE;
      }

      pData2.SegmentType = SegmentTypes.EntryExit;
      return pData2;
    }

    /// <summary>
    /// An arc of radius dist/2 spanning π has its ends a diameter apart on the normal through the
    /// contour point; ravni makes it a line. For example, dist 10 gives r_loka 5.
    /// </summary>
    internal void SetPerpendicularLinearEntry(double dist)
    {
      r_loka = dist / 2;
      kot_loka = Math.PI;
      ravni = true;
    }

    /// <summary>
    /// Radius settings are scaled by Tool.Dia/200, so FormattingArcRad 50 with tool diameter 10
    /// gives 2.5. Angles are converted from degrees. Open FORMAT contours keep preklop 0, and other
    /// types show a message and return the defaults.
    /// </summary>
    public static EntryArc Create(MtcKontura kontura, CncSettingsBase cncSettings)
    {
      EntryArc ea = new EntryArc();
      if (kontura.Type == KonturaTypes.FORMAT)
      {
        if (kontura.IsClosed())
        {
          ea.r_loka = cncSettings.FormattingArcRad * kontura.Tool.Dia / 200.0;
          ea.kot_loka = VelraLin.MtConvert.DegToRad(cncSettings.FormattingArcAngle);
          ea.preklop = cncSettings.FormattingOverlap;
          ea.ravni = cncSettings.FormattingLinearLeadIn;
        }
        else
        {
          ea.r_loka = cncSettings.FormOpenArcRad * kontura.Tool.Dia / 200.0;
          ea.kot_loka = VelraLin.MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
          ea.ravni = cncSettings.FormOpenLinearLeadIn;
        }
      }
      else if (kontura.Type == KonturaTypes.IZREZ)
      {
        ea.r_loka = cncSettings.CuttingArcRad * kontura.Tool.Dia / 200.0;
        ea.kot_loka = VelraLin.MtConvert.DegToRad(cncSettings.CuttingArcAngle);
        ea.preklop = cncSettings.CuttingOverlap;
        ea.ravni = cncSettings.CuttingLinearLeadIn;
      }
      else
      {
        MessageBox.Show("EntryArc.Create: kontura type not supported!");
      }
      return ea;
    }
  }
}
