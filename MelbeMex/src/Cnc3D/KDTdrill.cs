/*
 * Converts one machining job held in an Mtc object into the panel XML format and saves it.
 * WriteCode picks the file name and turns a double-sided job over when it has a nut on the bottom
 * side. It then calls SaveCode, which fills the header and appends contours, nuts and holes to the
 * shared cadList in that order. Each Write step passes every exported item to the matching Delete
 * call on the job. All X and Y values are mirrored: the job coordinate is subtracted from the
 * panel length or width before it is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using VelraLin;
using System.Windows.Forms;
using NetTopologySuite.Geometries;

namespace Cnc3D
{
  public class KDTdrill
  {
    /// <summary>
    /// Cast from the job's settings; every processing step reads cutting depths, tool choices and
    /// flags from it.
    /// </summary>
    private CncSettingsKDTdrill cncSettings;
    private Mtc pMtc;
    private KDTPanelFormat data;
    /// <summary>
    /// Collects operations in export order; SaveCode copies it into data.CAD only after all Write
    /// steps have run.
    /// </summary>
    private List<KDTPanelFormatCAD> cadList;

    public KDTdrill(Mtc pMtcData)
    {
      pMtc = pMtcData;
      cncSettings = pMtcData.CncSettings as CncSettingsKDTdrill;
      data = new KDTPanelFormat();
      cadList = new List<KDTPanelFormatCAD>();
    }

    void AddSubPrograms(string place)
    {
    }

    /// <summary>
    /// Fills the panel header from the job: name, quantity 1, the three L/W/T parameters, the
    /// matching panel dimensions and one banding material per edge.
    /// </summary>
    void WriteHeader()
    {
      data.PANEL.PanelName = StringExtension.SumnikToSicnik(pMtc.elem);
      data.PANEL.PanelQuantity = 1;

      data.PANEL.Params[0].Key = "L";
      data.PANEL.Params[0].Value = pMtc.dol;
      data.PANEL.Params[0].Comment = "Length";

      data.PANEL.Params[1].Key = "W";
      data.PANEL.Params[1].Value = pMtc.sir;
      data.PANEL.Params[1].Comment = "Width";

      data.PANEL.Params[2].Key = "T";
      data.PANEL.Params[2].Value = pMtc.deb;
      data.PANEL.Params[2].Comment = "Thickness";

      data.PANEL.PanelLength = pMtc.dol;
      data.PANEL.PanelWidth = pMtc.sir;
      data.PANEL.PanelThickness = pMtc.deb;

      data.PANEL.Banding.XM = pMtc.rob.rl.mat;
      data.PANEL.Banding.XP = pMtc.rob.rd.mat;
      data.PANEL.Banding.YM = pMtc.rob.rs.mat;
      data.PANEL.Banding.YP = pMtc.rob.rz.mat;

      AddSubPrograms("s");
    }

    /// <summary>
    /// Adds a vertical hole operation, or a front and back pair when the hole goes fully through.
    /// </summary>
    void VerHoleData(double xm, double ym, double dia, double dep, VerModes mode, bool bottom)
    {
      bool two_sided = false;
      // A hole exactly as deep as the panel is drilled from both faces: depth becomes half the
      // thickness plus 2, so with deb 18 each side drills 11 and the two holes overlap by 4.
      if (dep == pMtc.deb)
      {
        dep = pMtc.deb / 2 + 2;
        two_sided = true;
      }
      else if (dep < pMtc.deb && mode == VerModes.Penetrated)
      {
        // A penetrated-mode hole that is shallower than the panel gets 0.1 added to its diameter,
        // so 5 becomes 5.1.
        dia += 0.1;
      }
      KDTPanelFormatCAD cad = new KDTPanelFormatCAD();
      // In the two-sided case the first entry is always the front hole, even when the job marked
      // it as bottom; the matching back hole follows it.
      if (bottom && !two_sided)
      {
        cad.TypeNo = 8;
        cad.TypeName = "Back Vertical Hole";
      }
      else
      {
        cad.TypeNo = 1;
        cad.TypeName = "Vertical Hole";
      }
      cad.Diameter = dia;
      cad.Depth = dep;
      // Coordinates are mirrored: with dol 600 and xm 32, X1 is written as 568.
      cad.X1 = MtConvert.FormatUni(pMtc.dol - xm);
      cad.Y1 = MtConvert.FormatUni(pMtc.sir - ym);
      cadList.Add(cad);
      if (two_sided)
      {
        cad = new KDTPanelFormatCAD();
        cad.TypeNo = 8;
        cad.TypeName = "Back Vertical Hole";
        cad.Diameter = dia;
        cad.Depth = dep;
        cad.X1 = MtConvert.FormatUni(pMtc.dol - xm);
        cad.Y1 = MtConvert.FormatUni(pMtc.sir - ym);
        cadList.Add(cad);
      }
    }

    void HorHoleData(double xm, double ym, double zm, double dia, double dep, HorDirs hor_dir)
    {
      KDTPanelFormatCAD cad = new KDTPanelFormatCAD();
      cad.TypeNo = 2;
      cad.TypeName = "Horizontal Hole";
      // Directions map to quadrant codes: XP to 1, XM to 2, YP to 3, YM to 4. Any other direction
      // shows a message and leaves Quadrant at 0, but the hole is still added.
      switch (hor_dir)
      {
        case HorDirs.XP:
          cad.Quadrant = 1;
          break;
        case HorDirs.XM:
          cad.Quadrant = 2;
          break;
        case HorDirs.YP:
          cad.Quadrant = 3;
          break;
        case HorDirs.YM:
          cad.Quadrant = 4;
          break;
        default:
          MessageBox.Show("HorDir " + hor_dir.ToString() + " not supported!");
          break;
      }
      cad.Diameter = dia;
      cad.Depth = dep;
      cad.X1 = MtConvert.FormatUni(pMtc.dol - xm);
      cad.Y1 = MtConvert.FormatUni(pMtc.sir - ym);
      // Z1 is written as given; only X and Y are mirrored.
      cad.Z1 = MtConvert.FormatUni(zm);
      cadList.Add(cad);
    }

    void WriteHoles()
    {
      MtcHole mtc;
      int rep;
      double raster, angle;
      for (int k = 0; k < pMtc.pListHoles.Count; k++)
      {
        mtc = pMtc.pListHoles[k];
        rep = mtc.rep;
        // Repeated holes are laid along a line at the repeat angle: raster 32, angle 0 and rep 3
        // give X offsets 0, 32 and 64 with Y unchanged. Abs keeps the step positive, so the
        // direction comes from the angle alone.
        raster = Math.Abs(mtc.GetRepeatRaster());
        angle = MtConvert.DegToRad(mtc.GetRepeatAngle());

        switch (mtc.type)
        {
          case MtcHoleTypes.Vertical:
            for (int i = 0; i < rep; i++)
            {
              // A hole counts as bottom when its direction has z equal to 1.
              VerHoleData(mtc.xm + i * raster * Math.Cos(angle),
                          mtc.ym + i * raster * Math.Sin(angle),
                          mtc.dia,
                          mtc.dep,
                          mtc.ver_modus,
                          mtc.dir.z == 1);
            }
            break;
          case MtcHoleTypes.Horizontal:
            for (int i = 0; i < rep; i++)
            {
              HorHoleData(mtc.xm + i * raster * Math.Cos(angle),
                          mtc.ym + i * raster * Math.Sin(angle),
                          mtc.zm,
                          mtc.dia,
                          mtc.dep,
                          mtc.hor_dir);
            }
            break;
          // Hole types other than vertical and horizontal produce no output, yet they are still
          // passed to DeleteHole below.
          default:
            break;
        }

        // k is passed by reference, so DeleteHole may change the index the loop continues from.
        pMtc.DeleteHole(ref k);
      }
    }

    /// <summary>
    /// Encodes the arc direction together with the large-arc flag: CW small is 0, CCW small 1, CCW
    /// large 2, CW large 3; any other direction value falls back to 0.
    /// </summary>
    byte GetArcDir(ArcDirs arcDir, bool large)
    {
      if (arcDir == ArcDirs.CCW && large == false)
      {
        return 1;
      }
      else if (arcDir == ArcDirs.CW && large == false)
      {
        return 0;
      }
      else if (arcDir == ArcDirs.CCW && large == true)
      {
        return 2;
      }
      else if (arcDir == ArcDirs.CW && large == true)
      {
        return 3;
      }
      else
      {
        return 0;
      }

    }

    /// <summary>
    /// Right correction is 2, left is 1, anything else 0; AddPocket writes 3 directly, outside this
    /// mapping.
    /// </summary>
    byte GetCorrection(ToolCorrection corr)
    {
      if (corr == ToolCorrection.Right)
      {
        return 2;
      }
      else if (corr == ToolCorrection.Left)
      {
        return 1;
      }
      return 0;
    }

    /// <summary>
    /// Prepares a contour in place before export, depending on its type. It may reorder and split
    /// items, set all Z values, add lead-in/out and bridges, or change the contour type to POCKET.
    /// Types that only break are exported unchanged.
    /// </summary>
    void ProcessKontura(MtcKontura pKontura)
    {
      switch (pKontura.Type)
      {
        case KonturaTypes.IZREZ:
          if (pKontura.FormType != KonturaFormTypes.Circle)
          {
            pKontura.SetLargestItemFirst();
            pKontura.SplitItem();
          }
          // Cut-outs whose area, sign ignored, exceeds MaximalCuttingAreaToClean keep their type
          // and get lead-in/out and optional bridges; smaller ones are handled in the else branch.
          if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
          {
            if (pKontura.FormType != KonturaFormTypes.Circle)
            {
              EntryArc vn = new EntryArc();
              // The arc radius setting is a percentage of the tool radius: CuttingArcRad 100 with
              // tool diameter 10 gives 100 * 10 / 200 = 5.
              vn.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200;
              vn.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
              vn.preklop = cncSettings.CuttingOverlap;
              vn.ravni = cncSettings.FormattingLinearLeadIn;
              pKontura.AddLeadInOut(vn);
            }
            pKontura.SetAllZ(-cncSettings.CuttingDep);

            if (cncSettings.CuttingAddBridges)
            {
              pKontura.AddBridges(false);
            }
          }
          else
          {
            // A circle no wider than twice the tool diameter (up to 20 with a tool of 10) only
            // gets its depth and keeps its type. A negative CuttingDep is replaced so Z becomes
            // -2; otherwise Z is -CuttingDep.
            if (pKontura.FormType == KonturaFormTypes.Circle && pKontura[0].Dia <= 2 * pKontura.Tool.Dia)
            {
              pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
              break;
            }
            // Other small cut-outs become pockets; circles among them are then reordered and split
            // in the same way as POCKET circles.
            pKontura.Type = KonturaTypes.POCKET;
            pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
            if (pKontura.FormType == KonturaFormTypes.Circle)
            {
              pKontura.SetLargestItemFirst();
              pKontura.SplitItem();
            }
          }
          break;
        case KonturaTypes.POCKET:
        case KonturaTypes.OpenPocket:
          if (pKontura.FormType == KonturaFormTypes.Circle)
          {
            pKontura.SetLargestItemFirst();
            pKontura.SplitItem();
          }
          break;
        case KonturaTypes.OpenPocketContour:
        case KonturaTypes.FORMAT_CORRECTION:
        case KonturaTypes.OpenPocketCorrection:
          break;
        case KonturaTypes.FORMAT:
          // Formatting contours get Z set to the negated FormattingDep.
          pKontura.SetAllZ(-cncSettings.FormattingDep);
          break;
        case KonturaTypes.BRAZDA:
        case KonturaTypes.BRAZDA3:
          break;
        case KonturaTypes.BRAZDA4:
          pKontura.SetLargestItemFirst();
          pKontura.SplitItem();
          break;
        case KonturaTypes.UTOR:
          // UTOR contours are reordered and split only when closed; open ones keep their item
          // order.
          if (pKontura.IsClosed())
          {
            pKontura.SetLargestItemFirst();
            pKontura.SplitItem();
          }
          break;
        case KonturaTypes.SIDE_NUT:
        case KonturaTypes.EDGE_ROUTING:
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Exports each contour after ProcessKontura: circles become circle operations through
    /// AddPocket, and every other contour becomes a free-form path. Each contour is then passed to
    /// DeleteKontura with the loop index by reference.
    /// </summary>
    void WriteKontura()
    {
      MtcKontura pKontura;
      MtcKonturaData item;
      for (int k = 0; k < pMtc.pListKontura.Count; k++)
      {
        pKontura = pMtc.pListKontura[k];
        ProcessKontura(pKontura);
        if (pKontura.FormType == KonturaFormTypes.Circle)
        {
          // Circle depth is deb minus the item's z1, so deb 18 with z1 10 gives 8; the same depth
          // selects the router.
          Router router = cncSettings.GetRouter(cncSettings.CuttingTool, pMtc.sif_mat,
                                                pKontura[0].Dia, pMtc.deb - pKontura[0].z1,
                                                RouterDirections.Right, false);
          AddPocket(pKontura[0].PntCenter.x, pKontura[0].PntCenter.y, pKontura[0].Dia, pMtc.deb - pKontura[0].z1,
                    router, pKontura.Side);
        }
        else
        {
          KDTPanelFormatCAD cad = new KDTPanelFormatCAD();
          cad.TypeNo = 7;
          cad.TypeName = "Path";
          cad.Correction = GetCorrection(pKontura.Corr);
          // With UseToolName the path names a tool parsed from the tool key; otherwise only the
          // tool diameter is given as Width.
          if (cncSettings.UseToolName)
          {
            cad.ToolName = pKontura.Tool.Key.Parse('@', 0, "");
          }
          else
          {
            cad.Width = pKontura.Tool.Dia;
          }
          // Paths are written open (Close 0) with Empty 0.
          cad.Close = 0;
          cad.Empty = 0;
          cad.Vertexes = new List<KDTPanelFormatCADVertex>();
          for (int i = 0; i < pKontura.Count; i++)
          {
            item = pKontura.Items[i];
            // The first item also supplies the path depth and a start Point vertex; each Line or
            // Arc item then adds one vertex at its end point.
            if (i == 0)
            {
              cad.Depth = pMtc.deb - item.z1;
              KDTPanelFormatCADVertexPoint point = new KDTPanelFormatCADVertexPoint();
              point.X1 = MtConvert.FormatUni(pMtc.dol - item.x1, 3);
              point.Y1 = MtConvert.FormatUni(pMtc.sir - item.y1, 3);
              point.Z1 = "0";
              cad.Vertexes.Add(point);
            }
            if (item.type == AlsaZo.MegaType.Line)
            {
              KDTPanelFormatCADVertexLine line = new KDTPanelFormatCADVertexLine();
              line.X1 = MtConvert.FormatUni(pMtc.dol - item.x2, 3);
              line.Y1 = MtConvert.FormatUni(pMtc.sir - item.y2, 3);
              line.Z1 = "0";
              cad.Vertexes.Add(line);
            }
            else if (item.type == AlsaZo.MegaType.Arc)
            {
              KDTPanelFormatCADVertexArc arc = new KDTPanelFormatCADVertexArc();
              arc.X1 = MtConvert.FormatUni(pMtc.dol - item.x2, 3);
              arc.Y1 = MtConvert.FormatUni(pMtc.sir - item.y2, 3);
              arc.Z1 = "0";
              // The arc radius is rounded to three decimals.
              arc.Radius = Math.Round(item.r, 3);
              arc.Direction = GetArcDir(item.ArcDir, item.ArcLarge);
              cad.Vertexes.Add(arc);
            }
          }
          // A FORMAT_CORRECTION contour becomes a back path only when its tool key contains "@B"
          // and the depth reaches the panel thickness. Its depth is then capped at a positive tool
          // length, so depth 19 with tool length 17 becomes 17. Other contours become back paths
          // when their side is BOT.
          if (pKontura.Type == KonturaTypes.FORMAT_CORRECTION)
          {
            if (pKontura.Tool.Key.Contains("@B") && cad.Depth >= pMtc.deb)
            {
              if (pKontura.Tool.Length > 0 && cad.Depth > pKontura.Tool.Length)
              {
                cad.Depth = pKontura.Tool.Length;
              }
              cad.TypeNo = 17;
              cad.TypeName = "Back Path";
            }
          }
          else if (pKontura.Side == Sides.BOT)
          {
            cad.TypeNo = 17;
            cad.TypeName = "Back Path";
          }
          cadList.Add(cad);
        }
        pMtc.DeleteKontura(ref k);
      }
    }

    /// <summary>
    /// Exports each nut as a straight line with UseSaw set, using the back variant for the BOT side
    /// and mirrored begin and end points. It then passes the index to DeleteNut by reference.
    /// </summary>
    void WriteZaga()
    {
      MtcZaga nut;
      for (int i = 0; i < pMtc.pListNut.Count; i++)
      {
        KDTPanelFormatCAD cad = new KDTPanelFormatCAD();
        nut = pMtc.pListNut[i];
        if (nut.Side == Sides.BOT)
        {
          cad.TypeNo = 13;
          cad.TypeName = "Back Vertical Line";
        }
        else
        {
          cad.TypeNo = 3;
          cad.TypeName = "Vertical Line";
        }
        cad.BeginX = MtConvert.FormatUni(pMtc.dol - nut.xs);
        cad.BeginY = MtConvert.FormatUni(pMtc.sir - nut.ys);
        cad.EndX = MtConvert.FormatUni(pMtc.dol - nut.xe);
        cad.EndY = MtConvert.FormatUni(pMtc.sir - nut.ye);
        cad.Width = nut.Wid;
        cad.Correction = GetCorrection(nut.Corr);
        cad.Depth = nut.Dep;
        cad.UseSaw = 1;
        cadList.Add(cad);

        pMtc.DeleteNut(ref i);
      } // for i
    }

    void SubProgramData(string x, string y, string z, string name, string param, bool dim = true)
    {
    }
    void WriteSubPrograms()
    {
    }
    /// <summary>
    /// Writes one circle operation for a round contour: mirrored center, radius of half dia, Width
    /// equal to the router diameter and Correction fixed at 3.
    /// </summary>
    private void AddPocket(double xm, double ym, double dia, double dep, Router tool, Sides side)
    {
      double tool_diameter = tool.Dia;
      double tool_depth = tool.V;

      KDTPanelFormatCAD cad = new KDTPanelFormatCAD();
      bool double_sided = false;

      if (side == Sides.BOT)
      {
        cad.TypeNo = 15;
        cad.TypeName = "Back Circle";
      }
      else
      {
        cad.TypeNo = 5;
        cad.TypeName = "Circle";
      }
      cad.CenterX = MtConvert.FormatUni(pMtc.dol - xm);
      cad.CenterY = MtConvert.FormatUni(pMtc.sir - ym);
      cad.Radius = dia / 2;
      cad.Depth = dep;
      // Empty is 0 when the depth reaches the panel thickness and 1 when it stops inside, so depth
      // 10 on an 18 panel gives 1.
      if (dep >= pMtc.deb)
      {
        cad.Empty = 0;
      }
      else
      {
        cad.Empty = 1;
      }
      cad.Width = tool_diameter;
      cad.Correction = 3;
      cadList.Add(cad);
      if (double_sided)
      {
        cad = new KDTPanelFormatCAD();
        cad.TypeNo = 15;
        cad.TypeName = "Back Circle";
        cad.CenterX = MtConvert.FormatUni(pMtc.dol - xm);
        cad.CenterY = MtConvert.FormatUni(pMtc.sir - ym);
        cad.Radius = dia / 2;
        cad.Depth = pMtc.deb / 2 + 2;
        cad.Empty = 0;
        cad.Width = tool_diameter;
        cad.Correction = 3;
        cadList.Add(cad);
      }
    }
    /// <summary>
    /// The call order fixes the order of CAD entries in the file: contours, then nuts, then holes.
    /// A write failure is shown in message boxes, including any inner exception message, and is not
    /// rethrown.
    /// </summary>
    void SaveCode(string file_name)
    {
      WriteHeader();
      WriteKontura();
      WriteSubPrograms();
      WriteZaga();
      WriteHoles();
      AddSubPrograms("e");
      // The file name goes through the same SumnikToSicnik conversion as the panel name.
      file_name = StringExtension.SumnikToSicnik(file_name);
      data.CAD = cadList.ToArray();
      try
      {
        XmlSettings.WriteToXmlFile(file_name, data);
      }
      catch (Exception ex)
      {
        MessageBox.Show("Error writing file: " + file_name);
        MessageBox.Show(ex.Message);
        if (ex.InnerException != null)
          MessageBox.Show(ex.InnerException.Message);
      }
    }
    public void WriteCode()
    {
      string file_name = pMtc.GetFullCncFileName(1, ".xml");
      // For double-sided jobs with at least one nut on the bottom side, the job is turned before
      // SaveCode reads any coordinates.
      if (pMtc.SidesCount == MtcSides.DoubleSided)
      {
        if (pMtc.pListNut.FirstOrDefault(nut => nut.Side == Sides.BOT) != null)
          pMtc.TurnMtc();
      }

      SaveCode(file_name);
      // Runs after SaveCode whether or not the file was written, since SaveCode handles its own
      // errors.
      pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
    }
  }
}
