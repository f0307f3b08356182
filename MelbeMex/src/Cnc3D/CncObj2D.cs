/*
 * Collects drawing entities from the CAD host and turns them into machining objects (holes, saw
 * grooves, cuts and contour passes), which are stored in a shared CncObject. Entities are sorted
 * by their stored element-info string, colour and line style. ExtractData2D is the main path. It
 * gathers entities through GetEntities2D_callback, reads length, width and thickness from the
 * panel outline, and chains contour segments from each start point into depth passes. It then
 * shifts every object so the panel's lower-left corner becomes the origin. SetKontura,
 * GraveKontura and ProcessPolylines are interactive: they trace connected lines, arcs or polylines
 * and draw the start and DIR circles that ExtractData2D later reads back. The dimension fields are
 * assigned only after entity collection, which is why the dimensions are written onto holes and
 * contours at the very end.
 */
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;


namespace Cnc3D
{
  public class CncObj2D
  {
    /// <summary>
    /// The lists declared from here to pListSubPrograms are the CncObject's own instances, taken by
    /// reference in the constructor, so items added here appear in that object directly; they are
    /// null if the constructor receives null.
    /// </summary>
    CncObject pCncObject;
    List<MtcZaga> pListNut;
    List<MtcCut> pListCut;
    List<MtcHole> pListHoles;
    List<MtcLamello> pListLamellos;
    List<MtcKontura> pListKontura;
    List<MtcHole> pListSubPrograms;
    List<Cone> pCones;
    /// <summary>
    /// Centres of circles tagged DIR; GetDirection uses them to decide which segment leaves a start
    /// point first.
    /// </summary>
    List<CMegaPoint> pDirList;
    /// <summary>
    /// Reordered in place by GetDirection, SortKonturaData and FindKontura2D, and emptied one item
    /// at a time by FindKontura2D and ProcessPolylines.
    /// </summary>
    List<MtcKonturaData> pListKonturaAll;   //  vse points v 2d risbi
    /// <summary>
    /// Start points parsed from circles tagged START; ExtractData2D builds one or more contour
    /// passes per entry.
    /// </summary>
    StartPointList pListStartPoints;
    /// <summary>
    /// Panel extent along x, rounded to 5 decimals in ExtractData2D.
    /// </summary>
    double dol;
    /// <summary>
    /// Panel extent along y, rounded to 5 decimals in ExtractData2D.
    /// </summary>
    double sir;
    /// <summary>
    /// Panel thickness; depths are turned into z values as deb minus a depth.
    /// </summary>
    double deb;
    /// <summary>
    /// Replaced by Tools2D.GetPanel when the callback meets a polyline tagged PANEL.
    /// </summary>
    Panel panel;
    string fname;

    /// <summary>
    /// Shares the feature lists of the given CncObject and creates private empty lists for cones,
    /// DIR points, segments and start points, plus a default panel.
    /// </summary>
    public CncObj2D(CncObject pCncObj)
    {
      pCncObject = pCncObj;
      if (pCncObject != null) {
          pListNut = pCncObject.pListNut;
          pListCut = pCncObject.pListCut;
          pListKontura = pCncObject.pListKontura;
          pListHoles = pCncObject.pListHoles;
          pListLamellos = pCncObject.pListLamellos;
          pListSubPrograms = pCncObject.pListSubPrograms;
      }

      panel = new Panel();
      pCones = new List<Cone>();


      pDirList = new List<CMegaPoint>();
      pListKonturaAll = new List<MtcKonturaData>();
      pListStartPoints = new StartPointList();
    }


    /// <summary>
    /// Compares the whole trimmed info type with DIR, whereas the callback compares only the first
    /// semicolon field, so a DIR tag carrying extra fields is not recorded here.
    /// </summary>
    public void AddDirPoint(CMegaCircle cir)
    {

      ElvoRix.ElemInfo elem_info = new ElvoRix.ElemInfo(cir.attr.iID);
      if (elem_info.Type.Trim() == "DIR") {
        CMegaPoint pnt2d = new CMegaPoint(cir.pntCenter);
        pDirList.Add(pnt2d);
      }
    }
    /// <summary>
    /// The complete info type string is parsed into the start-point settings; the circle's centre
    /// (cloned) and the circle itself are kept with it.
    /// </summary>
    public void AddStartPoint(CMegaCircle cir)
    {

      ElvoRix.ElemInfo elem_info = new ElvoRix.ElemInfo(cir.attr.iID);
      StartPoint start = StartPoint.Parse(elem_info.Type);
      start.pnt = cir.pntCenter.Clone();
      start.ent = cir;

      pListStartPoints.Add(start);
    }
    /// <summary>
    /// Called once per entity by EntityLoop or SelectEntities. It sorts each entity into a feature
    /// list and always returns NONE, so every entity is visited.
    /// </summary>
    CB_Return GetEntities2D_callback(CMegaEntity ent, object para)
    {
      ElvoRix.ElemInfo info;
      string tip = "";
      string ele = "";
      double iD = 0;
      double thk = 0;
      double s = 0;
      double len = 0;
      double wid = 0;
      double alter = 0;
      MtcHole hole;
      MtcCut pCut;
      MtcZaga pZaga;
      MtcKonturaData kd;
      ushort lay = ent.attr.lay;
      // The flags are compared with LOCKED for equality, so a layer whose flags combine LOCKED
      // with another flag is not skipped.
      AlsaZo.LayerGroupFlags flags = Megacad.Call.LG_GetFlags(lay, AlsaZo.LayerOrGroup.LAY);

      if (flags == LayerGroupFlags.LOCKED) { return CB_Return.NONE; }

      switch (ent.type) {
        // A plain line becomes a contour segment whose endpoints are converted to 3D points.
        case MegaType.MEGA_LINE:
          kd = new MtcKonturaData();
          kd.Entity = ent;
          kd.SetLineData(((CMegaLine)ent).pntStart.ToPoint3D(), ((CMegaLine)ent).pntEnd.ToPoint3D());
          pListKonturaAll.Add(kd);
          break;
        case MegaType.MEGA_CARC:
          kd = new MtcKonturaData();
          kd.Entity = ent;
          kd.SetArcData(((CMegaCircleArc)ent));
          pListKonturaAll.Add(kd);
          break;
        // Circles carry an info string laid out as "tag;value". With no info id, tip stays empty
        // and the circle adds nothing.
        case MegaType.MEGA_ELLI:
          if (ent.attr.iID > 0) {
            info = new ElvoRix.ElemInfo(ent.attr.iID);
            tip = StringExtension.Parse(info.Type, ';', 0, "");
            iD = MtConvert.StrToFloatDef(StringExtension.Parse(info.Type, ';', 1, ""), 0);
          }

          if (tip == "ENT") {
            MessageBox.Show("Not ready! Convert to arcs first!");
          } else if (tip == "VER") {
            // Vertical hole: for example, a circle of radius 4 tagged "VER;12" gives diameter 8
            // and depth 12.
            hole = new MtcHole(dol, sir, deb);
            hole.PntCenter = new CPoint3D(((CMegaCircle)ent).pntCenter.x, ((CMegaCircle)ent).pntCenter.y, 0);
            hole.dia = 2 * ((CMegaCircle)ent).rd;
            hole.dep = iD;
            hole.type = MtcHoleTypes.Vertical;
            // A dashed or dash-dot line style reverses the hole direction vector.
            if (ent.attr.stl == (uint)Linestyles.DASH || ent.attr.stl == (uint)Linestyles.DASHdot) {
              hole.dir = -hole.dir.Clone();
            }
            pListHoles.Add(hole);
          } else if (tip == "START") {
            AddStartPoint((CMegaCircle)ent);
          } else if (tip == "DIR") {
            AddDirPoint((CMegaCircle)ent);
          }
          break;
        case MegaType.MEGA_PLINE:
          // Field 0 is the tag; field 2 is read here as len, and the ZAGA and CUT branches below
          // read the same field for their own purposes.
          if (ent.attr.iID > 0) {
            info = new ElvoRix.ElemInfo(ent.attr.iID);
            ele = info.Type;
            tip = StringExtension.Parse(ele, ';', 0, "");
            len = MtConvert.StrToFloatDef(StringExtension.Parse(ele, ';', 2, ""), 0);  //dol v plinah je shranjena na 2. mestu
          }
          if (tip == "HOR") {
            hole = new MtcHole(dol, sir, deb);
            // The centre is the midpoint of vertices 0 and 3, so a HOR polyline needs at least
            // four vertices.
            hole.PntCenter = new CPoint3D(
              (((CMegaPolyLine)ent).ppt[0].pnt.x + ((CMegaPolyLine)ent).ppt[3].pnt.x) / 2,
              (((CMegaPolyLine)ent).ppt[0].pnt.y + ((CMegaPolyLine)ent).ppt[3].pnt.y) / 2,
              len    //z zacetek glede na zgornjo povrsino lezisca. Tak se izraci visina ze izdelanega cepa
              );
            hole.dia = Tools2D.GetDiameter(((CMegaPolyLine)ent).ppt);
            hole.dep = Tools2D.GetDepth(((CMegaPolyLine)ent).ppt);
            hole.type = MtcHoleTypes.Horizontal;
            hole.dir = Tools2D.GetDirHole(((CMegaPolyLine)ent).ppt);
            pListHoles.Add(hole);
          } else if (tip == "ZAGA") {
            wid = MtConvert.StrToFloatDef(StringExtension.Parse(ele, ';', 1, ""), 0);
            pZaga = new MtcZaga(deb);
            pZaga.Corr =(ToolCorrection) MtConvert.StrToIntDef(StringExtension.Parse(ele, ';', 2, ""), 0);
            pZaga.xs = Math.Round(((CMegaPolyLine)ent).ppt[0].pnt.x, 5);
            pZaga.ys = Math.Round(((CMegaPolyLine)ent).ppt[0].pnt.y, 5);
            pZaga.xe = Math.Round(((CMegaPolyLine)ent).ppt[1].pnt.x, 5);
            pZaga.ye = Math.Round(((CMegaPolyLine)ent).ppt[1].pnt.y, 5);
            pZaga.Wid = Math.Round(Tools2D.GetDiameter(((CMegaPolyLine)ent).ppt), 5);
            pZaga.Dep = wid;
            pZaga.Side = Sides.TOP;
            // A groove end is closed when its rounded coordinate matches neither panel edge on its
            // axis. Example: with the panel spanning y 0 to 600, a vertical groove running from y
            // 0 to 300 gets an open start and a closed end.
            if (pZaga.xs == pZaga.xe) {
              pZaga.ClosedStart = Math.Round(pZaga.ys) != Math.Round(panel.rect.pntLowerLeft.y) && Math.Round(pZaga.ys) != Math.Round(panel.rect.pntUpperRight.y);
              pZaga.ClosedEnd = Math.Round(pZaga.ye) != Math.Round(panel.rect.pntUpperRight.y) && Math.Round(pZaga.ye) != Math.Round(panel.rect.pntLowerLeft.y);
            } else {
              pZaga.ClosedStart = Math.Round(pZaga.xs) != Math.Round(panel.rect.pntLowerLeft.x) && Math.Round(pZaga.xs) != Math.Round(panel.rect.pntUpperRight.x);
              pZaga.ClosedEnd = Math.Round(pZaga.xe) != Math.Round(panel.rect.pntUpperRight.x) && Math.Round(pZaga.xe) != Math.Round(panel.rect.pntLowerLeft.x);
            }
            pListNut.Add(pZaga);
          } else if (tip == "CUT") {
              thk = MtConvert.StrToFloatDef(StringExtension.Parse(ele, ';', 1, ""), 0); ;
              s = MtConvert.StrToFloatDef(StringExtension.Parse(ele, ';', 2, ""), 0);
              alter = MtConvert.StrToFloatDef(StringExtension.Parse(ele, ';', 3, ""), 0);
              pCut = new MtcCut(s, ((CMegaPolyLine)ent).ppt[0].pnt.x, ((CMegaPolyLine)ent).ppt[1].pnt.x,
                                                 ((CMegaPolyLine)ent).ppt[0].pnt.y, ((CMegaPolyLine)ent).ppt[1].pnt.y,
                                                 thk, CutTypes.CUT_CUSTOM, 0, 0, 0, 0, alter);
              pListCut.Add(pCut);
          } else if (tip == "PANEL") {
            panel = Tools2D.GetPanel(ent);
          } else if (ent.attr.rgb == Megacad.Call.MCcoltoRGB(13) || ent.attr.rgb == Megacad.Call.MCcoltoRGB(10)) {
            kd = new MtcKonturaData();
            kd.type = ent.type;
            kd.Entity = ent;
            pListKonturaAll.Add(kd);
          }
          break;
        // 3D polylines and 3D arcs only show a message and add nothing.
        case MegaType.MEGA_PLN3D:
        case MegaType.MEGA_3DARC:
        MessageBox.Show("Not ready! Convert to arcs first!");
        break;

        // Text is ignored, and any other type falls through the switch unchanged.
        case MegaType.MEGA_TEXT:
          break;
      }
      return CB_Return.NONE;
    }

    /// <summary>
    /// Converts a depth to one measured from the top face. Example: with deb 18, dep 5 and top
    /// false, the result is 13.
    /// </summary>
    double GetStartDep(double dep,bool top)
    {
      if (top) {
        return dep;
      } else {
        return deb - dep;
      }
    }


    /// <summary>
    /// LOOP walks every line and arc without asking the user. The other modes prompt for a
    /// selection limited to the listed entity types; every accepted entity is passed to
    /// GetEntities2D_callback.
    /// </summary>
    void GetEntities2D(GetEntities2Dtypes type)
    {
      MegaTypeFlags tf;
      switch (type) {
        case GetEntities2Dtypes.LOOP:
          tf = MegaTypeFlags.LINE | MegaTypeFlags.CARC;
          Megacad.Call.EntityLoop(tf, GetEntities2D_callback, null);
          break;
        case GetEntities2Dtypes.GRAVE:
          tf = MegaTypeFlags.LINE | MegaTypeFlags.CARC;
          Megacad.Call.SelectInit(tf);
          Megacad.Call.SelectEntities(GetEntities2D_callback, null, false);
          break;
        case GetEntities2Dtypes.POLYLN:
          tf = MegaTypeFlags.PLINE;
          Megacad.Call.SelectInit(tf);
          Megacad.Call.SelectEntities(GetEntities2D_callback, null, false);
          break;
        case GetEntities2Dtypes.CREATE:
          tf = MegaTypeFlags.PLINE | MegaTypeFlags.ELLIPSE | MegaTypeFlags.LINE | MegaTypeFlags.CARC;
          Megacad.Call.SelectInit(tf);
          Megacad.Call.SelectEntities(GetEntities2D_callback, null, false);
          break;
      }
    }

    /// <summary>
    /// Builds the CncObject data. The steps run in order: collect entities, set panel dimensions,
    /// build contour passes per start point, then translate and classify all features.
    /// </summary>
    internal void ExtractData2D()
    {
      StartPoint start_data;
      double alter;
      int num_of_entities = 0;
      bool alter_first_pass = false;

      MtcKonturaData kontura_data;
      MtcKonturaData kd;
      MtcKontura pKontura;
      double nad_alter = Cnc.Settings.FormattingMaxAlter;		//zmanjsanje odrivanja na 2D-programu, da se ne odrivata na isti strani zaradi obraza
      double Splus_tmp = Cnc.Settings.OffsetZ;
      // Example: with OffsetZ 2 and FormattingMaxAlter 0.5, Splus is 1.5.
      double Splus = Splus_tmp - nad_alter;						//nadmera vzdolznega rezkanja za alter


      // Entity collection must come first, since the panel and the panel dimensions come only from
      // a selected PANEL polyline.
      GetEntities2D(GetEntities2Dtypes.CREATE);
      if (panel == null) { return; }
      if (panel.rect == null) { return; }

      fname = panel.FileName;
      dol = Math.Round((panel.rect.pntUpperRight.x - panel.rect.pntLowerLeft.x), 5);
      sir = Math.Round((panel.rect.pntUpperRight.y - panel.rect.pntLowerLeft.y), 5);
      deb = Math.Round(panel.Thk, 5);
      // An empty panel file name shows a message and falls back to test2d.
      if (fname == "") {
        MessageBox.Show(LangSupp.MTpro.LoadString("Message.NoName", "Ime datoteke ni določeno. Izdelana bo datoteka z imenom Test2d!"));
        fname = "test2d";
      }

      pCncObject.fname = fname;
      // Net element length is the panel length minus both overdimensions. Example: 1000 - 5 - 5 =
      // 990.
      pCncObject.LenElem = (dol - panel.OverDimL - panel.OverDimR);
      pCncObject.WidElem = (sir - panel.OverDimF - panel.OverDimB);
      pCncObject.ThkElem = deb;
      pCncObject.nadmeraS = panel.OverDimF;
      pCncObject.nadmeraZ = panel.OverDimB;
      pCncObject.nadmeraL = panel.OverDimL;
      pCncObject.nadmeraD = panel.OverDimR;
      pCncObject.field = panel.Field;

      // Start points are expanded and sorted before the loop, so this order decides the order of
      // contours in pListKontura.
      pListStartPoints.ExpandAndSort();

      for (int i = 0; i < pListStartPoints.Count; i++)
      {
        start_data = pListStartPoints[i];
        // Poglobitev passes are built per start point, counted from 1; with Poglobitev 0 no
        // contour is produced.
        for (int j = 1; j <= start_data.Poglobitev; j++)
        {
          // Segment ordering runs only on the first pass. Later passes reuse the same order and
          // count, because the reordering stays in pListKonturaAll.
          if (j == 1)
          {
            GetDirection(start_data);
            num_of_entities = SortKonturaData(start_data);
          }
          pKontura = new MtcKontura(dol, sir, deb, new CVector3D(0, 0, 1));
          for (int m = 0; m < num_of_entities; m++)
          {
            // Resetting the flag at the first segment means each pass starts with a normal
            // segment, never an altered one.
            if (m == 0) { alter_first_pass = false; }
            kontura_data = pListKonturaAll[m];
            kd = new MtcKonturaData();
            // Each pass works on a copy, so per-pass z changes do not touch the shared segment
            // list.
            kd.CopyData(kontura_data);
            // With AlterYN, segments alternate between normal and altered (m = 1, 3, 5 …).
            // Example: deb 18, tool length 30, top depth 10 and Splus 1.5 give alter 11.5 and z1
            // 6.5.
            if (alter_first_pass && start_data.AlterYN == true)
            {
              alter = Cnc.Settings.Routers[start_data.Tool].Length;
              if (GetStartDep(start_data.Dep, start_data.TopEdge) + Splus < alter)
              {
                alter = GetStartDep(start_data.Dep, start_data.TopEdge) + Splus;
              }
              kd.z1 = deb - alter;
              alter_first_pass = false;
            }
            else
            {
              // When Dep differs from Dep2, every pass cuts at full depth: the first segment uses
              // Dep, the others Dep2, and z2 keeps the value set by SortKonturaData.
              if (start_data.Dep != start_data.Dep2)
              {
                if (m == 0)
                {
                  kd.z1 = deb - GetStartDep(start_data.Dep, start_data.TopEdge);
                }
                else
                {
                  kd.z1 = deb - GetStartDep(start_data.Dep2, start_data.TopEdge);
                }
              }
              else
              {
                // Equal depths are split evenly across passes. Example: deb 18, top depth 12 and 3
                // passes give z1 values of 14, 10 and 6.
                kd.z1 = deb - GetStartDep(start_data.Dep, start_data.TopEdge) / start_data.Poglobitev * j;
                kd.z2 = kd.z1;
              }
              alter_first_pass = true;	 //ko je izdelana prva kontura, bomo katero koli naslednjo alterirali
            }
            pKontura.Add(kd);
          }
          // The router is taken from the settings by the start point's tool index; correction,
          // offset and contour type are also copied from the start point.
          pKontura.Tool = Cnc.Settings.Routers[start_data.Tool];

          pKontura.Corr = start_data.Corr;
          pKontura.Offset = start_data.Offset;
          pKontura.Type = start_data.KonturaType;

          pListKontura.Add(pKontura);

        }
      }

      // Groove coordinates are still untranslated when PrepareDataNutFalz runs; TranslateZaga then
      // reclassifies every groove from translated coordinates, so its result is the one kept.
      TranslateKontura();
      TranslateHoles();
      TranslateSubPrograms();
      PrepareDataNutFalz();
      TranslateZaga();
      TranslateCut();
      SetObjectsDimensionProperties();
    }

    /// <summary>
    /// Holes and contours are built in the callback before dol, sir and deb are known, so the final
    /// dimensions are written here. Vertical and horizontal holes then run their own setup.
    /// </summary>
    void SetObjectsDimensionProperties()
    {
      foreach (MtcKontura kont in pListKontura)
      {
        kont.dol = this.dol;
        kont.sir = this.sir;
        kont.deb = this.deb;
      }
      foreach (MtcHole hole in pListHoles)
      {
        hole.ElemLen = this.dol;
        hole.ElemWid = this.sir;
        hole.ElemThk = this.deb;//VER in HOR loceno
        if (hole.type == MtcHoleTypes.Vertical)
        {
          hole.SetVerModus(null);
        }
        else if (hole.type == MtcHoleTypes.Horizontal)
        {
          hole.SetHorDir();
        }
      }
    }
    /// <summary>
    /// Moves every segment so the panel's lower-left corner becomes (0,0). Example: with the corner
    /// at (200,100), a point at (250,130) becomes (50,30); z is unchanged.
    /// </summary>
    void TranslateKontura()
    {
      double xl = panel.rect.pntLowerLeft.x;
      double yl = panel.rect.pntLowerLeft.y;
      MtcKonturaData kd;
      MtcKontura konturca;
      for (int i = 0; i < pListKontura.Count; i++) {
        konturca = pListKontura[i];
        for (int j = 0; j < konturca.Count; j++) {
          kd = konturca[j];
          kd.x1 -= xl;
          kd.x2 -= xl;
          kd.y1 -= yl;
          kd.y2 -= yl;
          kd.PntCenter.x -= xl;
          kd.PntCenter.y -= yl;
        }
      }
    }
    /// <summary>
    /// Holes and lamellos are shifted only through their xm and ym centre coordinates.
    /// </summary>
    void TranslateHoles()
    {
      double xl = panel.rect.pntLowerLeft.x;
      double yl = panel.rect.pntLowerLeft.y;
      MtcHole hole;
      MtcLamello lam;
      for (int i = 0; i < pListHoles.Count; i++) {
        hole = pListHoles[i];
        hole.xm -= xl;
        hole.ym -= yl;
      }
      for (int i = 0; i < pListLamellos.Count; i++) {
        lam = pListLamellos[i];
        lam.xm -= xl;
        lam.ym -= yl;
      }
    }
    void TranslateSubPrograms()
    {
      double xl = panel.rect.pntLowerLeft.x;
      double yl = panel.rect.pntLowerLeft.y;
      MtcHole sub;
      for (int i = 0; i < pListSubPrograms.Count; i++) {
        sub = pListSubPrograms[i];
        sub.xm -= xl;
        sub.ym -= yl;
      }
    }
    /// <summary>
    /// Shifts grooves to panel coordinates, then marks a groove FALZ when its centreline lies half
    /// the groove width from a panel edge. Example: with panel width 600, a horizontal groove of
    /// width 20 at y 10 or y 590 is FALZ, and one at y 300 is NUT.
    /// </summary>
    void TranslateZaga()
    {
      double xl = panel.rect.pntLowerLeft.x;
      double xd = panel.rect.pntUpperRight.x;
      double yl = panel.rect.pntLowerLeft.y;
      double yu = panel.rect.pntUpperRight.y;
      double len = xd - xl;
      double wid = yu - yl;
      MtcZaga zaga;
      for (int i = 0; i < pListNut.Count; i++) {
        zaga = pListNut[i];
        zaga.rect.pntLowerLeft.x -= xl;
        zaga.rect.pntUpperRight.x -= xl;
        zaga.rect.pntLowerLeft.y -= yl;
        zaga.rect.pntUpperRight.y -= yl;      
        zaga.xs -= xl;
        zaga.ys -= yl;
        zaga.xe -= xl;
        zaga.ye -= yl;
        if (zaga.ys == zaga.ye) {
          if (Math.Round(zaga.Wid / 2, 5) == Math.Round(zaga.ys, 5) || Math.Round(wid - zaga.Wid / 2, 5) == Math.Round(zaga.ys, 5)) {
            zaga.Type = ZagaTypes.FALZ;
          } else {
            zaga.Type = ZagaTypes.NUT;
          }
        } else if (Math.Round(zaga.Wid / 2, 5) == Math.Round(zaga.xs, 5) || Math.Round(len - zaga.Wid / 2, 5) == Math.Round(zaga.xs, 5)) {
          zaga.Type = ZagaTypes.FALZ;
        } else {
          zaga.Type = ZagaTypes.NUT;
        }
      }
    }
    /// <summary>
    /// Shifts both endpoints of each cut by the panel's lower-left corner.
    /// </summary>
    void TranslateCut()
    {
      double xl = panel.rect.pntLowerLeft.x;
      double yl = panel.rect.pntLowerLeft.y;
      MtcCut cut;
      for (int i = 0; i < pListCut.Count; i++) {
        cut = pListCut[i];
        cut.xs -= xl;
        cut.ys -= yl;
        cut.xe -= xl;
        cut.ye -= yl;
      }
    }


    /// <summary>
    /// Applies the same FALZ or NUT rule as TranslateZaga, but uses dol and sir and the coordinates
    /// as they stand at the time of the call.
    /// </summary>
    void PrepareDataNutFalz()
    {

      MtcZaga zaga;
      for (int i = 0; i < pListNut.Count; i++) {
        zaga = pListNut[i];
        if (zaga.ys == zaga.ye) {                 //vzdolzno rezkanje
          if (Math.Round(zaga.Wid / 2, 5) == Math.Round(zaga.ys, 5) || Math.Round((sir - zaga.Wid / 2), 5) == Math.Round(zaga.ys, 5)) {
            zaga.Type = ZagaTypes.FALZ;
          } else {
            zaga.Type = ZagaTypes.NUT;
          }
        } else if (zaga.xs == zaga.xe) {
          if (Math.Round(zaga.Wid / 2, 5) == Math.Round(zaga.xs, 5) || Math.Round((dol - zaga.Wid / 2), 5) == Math.Round(zaga.xs, 5)) {
            zaga.Type = ZagaTypes.FALZ;
          } else {
            zaga.Type = ZagaTypes.NUT;
          }
        } else {
          zaga.Type = ZagaTypes.NUT;
        }
      }
    }
    /// <summary>
    /// Chains segments in place. Index i receives the segment that touches the start point (for i =
    /// 0) or the end of segment i-1. Matched segments are oriented so that x1,y1 is the joining
    /// point. Returns how many segments were chained.
    /// </summary>
    int SortKonturaData(StartPoint s_data)
    {
      MtcKonturaData kontura_data;
      int i, j;
      int cnt = 0;

      for (i = 0; i < pListKonturaAll.Count; i++) {
        Index sub_index;
        // Without start data, the first segment's own start is used as the anchor.
        if (i == 0) {
          kontura_data = pListKonturaAll[i];
        } else {
          kontura_data = pListKonturaAll[i - 1];
        }
        if (i == 0) {
          if (s_data != null) {
            j = FindIndex(Math.Round(s_data.pnt.x, 5), Math.Round(s_data.pnt.y, 5), i, out sub_index);
          } else {
            j = FindIndex(Math.Round(kontura_data.x1, 5), Math.Round(kontura_data.y1, 5), i, out sub_index);
          }
        } else {
          j = FindIndex(Math.Round(kontura_data.x2, 5), Math.Round(kontura_data.y2, 5), i, out sub_index);
        }
        // The chain stops at the first gap; segments after it stay unordered and are not counted.
        if (j == -1) {
          break;
        } else {
          MtcKonturaData temp_data = pListKonturaAll[i];

          pListKonturaAll[i] = pListKonturaAll[sub_index.index];
          pListKonturaAll[sub_index.index] = temp_data;

          kontura_data = pListKonturaAll[i];
          // preko tega se da narediti obratno kontura
          if (sub_index.sub_index == 1) {
            Utils2.Swap(ref kontura_data.x1, ref kontura_data.x2);
            Utils2.Swap(ref kontura_data.y1, ref kontura_data.y2);
            if (kontura_data.type == MegaType.MEGA_CARC) {
              if (kontura_data.r > 0) {
                kontura_data.ArcDir = ArcDirs.CW;
              } else if (kontura_data.r < 0) {
                kontura_data.ArcDir = ArcDirs.CCW;
              }
            }
          } else if (sub_index.sub_index == 2) {
            if (kontura_data.type == MegaType.MEGA_CARC) {
              if (kontura_data.r > 0) {
                kontura_data.ArcDir = ArcDirs.CCW;
              } else if (kontura_data.r < 0) {
                kontura_data.ArcDir = ArcDirs.CW;
              }
            }
          }
          cnt++;
          if (s_data != null) {
            // z1 subtracts Dep directly, while z2 goes through GetStartDep with Dep2 and TopEdge.
            kontura_data.z1 = deb - s_data.Dep;
            kontura_data.z2 = deb - GetStartDep(s_data.Dep2, s_data.TopEdge);
            kontura_data.PntCenter.z = kontura_data.PntStart.z;
          }
        }
      }

      return cnt;
    }
    /// <summary>
    /// Scans from start for the first segment whose start, then whose end, lies within 0.2 of (x,y)
    /// in both axes. Returns 0 with the index and sub-index (2 for start, 1 for end), or -1.
    /// Example: a search for (100,50) matches a start at (100.1,49.95) with sub-index 2.
    /// </summary>
    int FindIndex(double x, double y, int start, out Index idx)
    {
      MtcKonturaData kontura_data;
      double dlx, dly, dlx2, dly2;
      double toler = 0.2;
      idx = new Index();
      for (int j = start; j < pListKonturaAll.Count; j++) {
        kontura_data = pListKonturaAll[j];
        dlx = kontura_data.x1 - x;
        dly = kontura_data.y1 - y;
        dlx2 = kontura_data.x2 - x;
        dly2 = kontura_data.y2 - y;
        if (Math.Abs(Math.Round(dlx, 5)) < toler && Math.Abs(Math.Round(dly, 5)) < toler) {
          idx.sub_index = 2;
          idx.index = j;
          return 0;
        } else if (Math.Abs(Math.Round(dlx2, 5)) < toler && Math.Abs(Math.Round(dly2, 5)) < toler) {
          idx.sub_index = 1;
          idx.index = j;
          return 0;
        }
      }
      return -1;
    }
    /// <summary>
    /// Goes through DIR points in the order they were added. The first segment that runs exactly,
    /// after rounding to 5 decimals, between the start point and a DIR point in either orientation
    /// is moved to index 0; without a match the order is unchanged.
    /// </summary>
    void GetDirection(StartPoint s_data)
    {
      MtcKonturaData kontura_data;
      CMegaPoint dir;
      double ddx, ddy, ddx2, ddy2;
      double dax, day, dax2, day2;

      for (int i = 0; i < pDirList.Count; i++) {
        dir = pDirList[i];
        for (int j = 0; j < pListKonturaAll.Count; j++) {
          kontura_data = pListKonturaAll[j];
          ddx = kontura_data.x1 - s_data.pnt.x;
          ddy = kontura_data.y1 - s_data.pnt.y;
          ddx2 = kontura_data.x2 - dir.pnt.x;
          ddy2 = kontura_data.y2 - dir.pnt.y;
          dax = kontura_data.x2 - s_data.pnt.x;
          day = kontura_data.y2 - s_data.pnt.y;
          dax2 = kontura_data.x1 - dir.pnt.x;
          day2 = kontura_data.y1 - dir.pnt.y;
          if ((Math.Round(ddx, 5) == 0 && Math.Round(ddy, 5) == 0 && Math.Round(ddx2, 5) == 0 && Math.Round(ddy2, 5) == 0)
            || (Math.Round(dax, 5) == 0 && Math.Round(day, 5) == 0 && Math.Round(dax2, 5) == 0 && Math.Round(day2, 5) == 0)) {
            if (j != 0) {
              kontura_data = pListKonturaAll[0];
              pListKonturaAll[0] = pListKonturaAll[j];
              pListKonturaAll[j] = kontura_data;
            }
            return;
          }
        }
      }
    }


    /// <summary>
    /// Snaps to points and polyline vertices while the user picks, then restores the previous snap
    /// mode. Returns false when the pick is cancelled.
    /// </summary>
    bool GetStartPoint(out CPoint2D start_pnt)
    {
      Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Message.CNC_start_point", "CNC koda-Začetna točka"));
      Megacad.Call.MouseHelp(LangSupp.MTpro.LoadString("Message.Point", "Točka"), LangSupp.MTpro.LoadString("Message.Cancel", "Prekliči"), Megacad.Call.HlpInv(BasicColors.RED, BasicColors.WHITE, false));
      SnapMode old_mode = Megacad.Call.SetSnapMode(SnapMode.snapPOINT | SnapMode.snapPLINVTX);

      start_pnt = new CPoint2D();

      bool DoEditMin = Megacad.Call.GetPnt(start_pnt, false);
      Megacad.Call.SetSnapMode(old_mode);

      return DoEditMin;
    }
    /// <summary>
    /// Nothing is collected if the start-point pick is cancelled; otherwise every line and arc is
    /// loaded and traced from the picked point.
    /// </summary>
    public void SetKontura(FormCnc2D form)
    {
      CPoint2D start_pnt;
      if (!GetStartPoint(out start_pnt)) { return; }
      GetEntities2D(GetEntities2Dtypes.LOOP);
      FindKontura2D(start_pnt.x, start_pnt.y, true, form);
    }
    /// <summary>
    /// Traces a chain from (xs,ys). The increment leaves i unchanged, and each matched segment is
    /// swapped to i, tagged, and removed, so the list shrinks until no segment touches the current
    /// end point.
    /// </summary>
    void FindKontura2D(double xs, double ys, bool search_dir, FormCnc2D form)
    {
      MtcKonturaData kontura_data;
      int j;
      SnapMode oldmode = SnapMode.snapPOINT;
      bool ordinar = true;
      bool first = false;
      double kx = 0, ky = 0;

      first = false;
      for (int i = 0; i < pListKonturaAll.Count; i--, i++) {
        CPoint2D pnt;
        uint id;
        CPoint2D pnt2;
        Index sub_index;

        CMegaCircle cir, cir2;
        string tip;
        ElvoRix.ElemInfo info;


        kontura_data = pListKonturaAll[i];

        if (!first) {
          j = FindIndex(Math.Round(xs, 5), Math.Round(ys, 5), i, out sub_index);
        } else {
          j = FindIndex(Math.Round(kx, 5), Math.Round(ky, 5), i, out sub_index);
        }
        if (j == -1) {
          break;
        } else {
          Utils2.Swap(pListKonturaAll, i, sub_index.index);

          kontura_data = pListKonturaAll[i];
          if (sub_index.sub_index == 1) {
            Utils2.Swap(ref kontura_data.x1, ref kontura_data.x2);
            Utils2.Swap(ref kontura_data.y1, ref kontura_data.y2);
          }

          kx = kontura_data.x2;
          ky = kontura_data.y2;
          // Only the first segment draws markers: a start circle sized to half the tool diameter
          // (radius 8 and red if that is 0) and a DIR circle at its far end.
          if (!first) {
            first = true;
            cir = new CMegaCircle();
            cir.pntCenter.x = kontura_data.x1;
            cir.pntCenter.y = kontura_data.y1;
            cir.rd = Cnc.Settings.Routers[form.Data.StartPnt.Tool].Dia / 2;
            cir.attr.rgb = Cnc.Settings.ColStart.Col;
            info = new ElvoRix.ElemInfo();
            info.Info.Add(form.Data.StartPnt.ToString());
            cir.attr.iID = info.StoreInfo();
            if (cir.rd == 0) {
              cir.rd = 8;
              cir.attr.rgb = Color.Red;
            }
            cir.CreateEntity();

            cir2 = new CMegaCircle();
            cir2.pntCenter.x = kontura_data.x2;
            cir2.pntCenter.y = kontura_data.y2;
            cir2.rd = 6;
            tip = "DIR";
            cir2.attr.rgb = Color.Black;
            cir2.attr.wid = 5;
            info = new ElvoRix.ElemInfo();
            info.Info.Add(tip);
            cir2.attr.iID = info.StoreInfo();
            cir2.CreateEntity();
            id = cir2.id;
            oldmode = Megacad.Call.SetSnapMode(SnapMode.snapENDpoint);
            // When another segment also leaves the start point, each further pick moves the DIR
            // circle between the two candidate directions, until the user cancels.
            if (FindSecondPoint(kontura_data, out pnt2)) {
              if (search_dir) {
                pnt = new CPoint2D();
                while (Megacad.Call.GetPnt(pnt, false)) {
                  Megacad.Call.DeleteEntity(id);

                  if (ordinar) {
                    cir2.pntCenter.x = pnt2.x;
                    cir2.pntCenter.y = pnt2.y;
                    ordinar = false;
                  } else {
                    cir2.pntCenter.x = kontura_data.x2;
                    cir2.pntCenter.y = kontura_data.y2;
                    ordinar = true;
                  }
                  cir2.CreateEntity();
                  id = cir2.id;
                  Megacad.Redraw();
                }
              }
            }
          }

          // Each traced segment is recoloured and tagged ENT, and the change is written back to
          // the drawing.
          tip = "ENT";
          info = new ElvoRix.ElemInfo();
          info.Info.Add(tip);
          kontura_data.Entity.attr.rgb = Cnc.Settings.ColKon.Col;
          kontura_data.Entity.attr.iID = info.StoreInfo();

          Megacad.Call.ExChangeEntity(kontura_data.Entity, null);

          pListKonturaAll.RemoveAt(i);
        }
      }
      // If the first-segment block never ran, this sets snapPOINT, the initial value of oldmode.
      Megacad.Call.SetSnapMode(oldmode);
      Megacad.Savecount();
    }

    /// <summary>
    /// Finds another segment that shares this segment's start point and returns that segment's far
    /// end, the alternative direction. Both far-end coordinates must differ, so the segment itself
    /// is skipped. Example: (0,0)-&gt;(100,0) and (0,0)-&gt;(0,50) give (0,50).
    /// </summary>
    bool FindSecondPoint(MtcKonturaData kontura_data, out CPoint2D pnt)
    {

      pnt = new CPoint2D();
      for (int j = 0; j < pListKonturaAll.Count; j++) {
        MtcKonturaData cd = pListKonturaAll[j];
        if (kontura_data.x1 == cd.x1 && kontura_data.y1 == cd.y1) {
          if (kontura_data.x2 != cd.x2 && kontura_data.y2 != cd.y2) {
            pnt.x = cd.x2;
            pnt.y = cd.y2;
            return true;
          }
        } else if (kontura_data.x1 == cd.x2 && kontura_data.y1 == cd.y2) {
          if (kontura_data.x2 != cd.x1 && kontura_data.y2 != cd.y1) {
            pnt.x = cd.x1;
            pnt.y = cd.y1;
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Each trace begins at the start of the first remaining segment, which FindIndex matches
    /// itself, so every round removes at least one segment and the loop ends.
    /// </summary>
    public void GraveKontura(FormCnc2D form)
    {
      MtcKonturaData kontura_data;

      GetEntities2D(GetEntities2Dtypes.GRAVE);
      while(pListKonturaAll.Count>0) {
        kontura_data = pListKonturaAll[0];
        FindKontura2D(kontura_data.x1, kontura_data.y1, false, form);
      }
    }
    /// <summary>
    /// Shoelace formula with wraparound; the result is signed, positive for counter-clockwise
    /// vertex order. Example: the square (0,0), (10,0), (10,10), (0,10) gives 100. Fewer than three
    /// vertices return 0.
    /// </summary>
    double GetPolylineArea(CMegaPolyLine poly)
    {
      int i, j;
      double area = 0;
      if (poly.ppt.Length < 3) {
        //error: not a polygon
        return 0;
      }

      for (i = 0; i < poly.ppt.Length; i++) {
        j = (i + 1) % poly.ppt.Length;
        area += poly.ppt[i].pnt.x * poly.ppt[j].pnt.y;
        area -= poly.ppt[i].pnt.y * poly.ppt[j].pnt.x;
      }
      area /= 2;
      return area;

    }
    /// <summary>
    /// Recreates each exploded polyline piece as a separate blue line or arc; other piece types are
    /// ignored.
    /// </summary>
    CB_Return CallBack(CExplEnt ent, object para)
    {
      switch (ent.ent.type) {
        case MegaType.MEGA_LINE:
          CMegaLine line = new CMegaLine(((CMegaLine)ent.ent).pntStart, ((CMegaLine)ent.ent).pntEnd)
          {
            attr = { rgb = Color.Blue }
          };
          line.CreateEntity();
          break;
        case MegaType.MEGA_CARC:
          CMegaCircleArc arc = new CMegaCircleArc(((CMegaCircleArc)ent.ent).pntCenter, ((CMegaCircleArc)ent.ent).rd, ((CMegaCircleArc)ent.ent).a1, ((CMegaCircleArc)ent.ent).a2)
          {
            attr = { rgb = Color.Blue }
          };
          arc.CreateEntity();
          break;
      }
      return CB_Return.NONE;
    }
    /// <summary>
    /// Asks once for a milling direction, then replaces each selected polyline with blue lines and
    /// arcs, a start circle at vertex 0, and a DIR circle on the chosen neighbouring vertex.
    /// </summary>
    public void ProcessPolylines(FormCnc2D form)
    {
      MtcKonturaData kontura_data;
      double x1, y1, x2, y2;

      CMegaCircle cir, cir2;
      ElvoRix.ElemInfo info;
      bool smer;

      GetEntities2D(GetEntities2Dtypes.POLYLN);

      DialogResult result = MessageBoxEx.Show(null,
     LangSupp.MTpro.LoadString("Message.SmerRezkanja", "Smer rezkanja"),
     LangSupp.MTpro.LoadString("Message.SmerRezkanjaMsg", "V kateri smeri želite rezkati zunanjo konturo?"),
     LangSupp.MTpro.LoadString("Message.SmerRezkanjaBtn1", "Smer ure"),
     LangSupp.MTpro.LoadString("Message.SmerRezkanjaBtn2", "Obratno"));

      while (pListKonturaAll.Count > 0) {
        smer = false;
        kontura_data = pListKonturaAll[0];
        if (kontura_data.type == MegaType.MEGA_PLINE) {
          CMegaPolyLine poly = (CMegaPolyLine)kontura_data.Entity;
          CheckAndCorrektPolyline(poly);
          // smer is true for negative area with No or positive area with Yes; colour index 10 then
          // inverts it. smer selects the second-to-last vertex instead of vertex 1 as the DIR
          // point.
          if ((GetPolylineArea(poly) < 0) && result == DialogResult.No) {            //in mm2
            smer = true;
          } else if ((GetPolylineArea(poly) > 0) && result == DialogResult.Yes) {      //in mm2
            smer = true;
          }
          if (poly.attr.rgb == Megacad.Call.MCcoltoRGB(10)) { //rdeca glej colors.MC14
            smer = !smer;
          }
          x1 = poly.ppt[0].pnt.x;
          y1 = poly.ppt[0].pnt.y;
          if (smer) {
            x2 = poly.ppt[poly.ppt.Length - 2].pnt.x;
            y2 = poly.ppt[poly.ppt.Length - 2].pnt.y;
          } else {
            x2 = poly.ppt[1].pnt.x;
            y2 = poly.ppt[1].pnt.y;
          }
          Megacad.Call.LoopPolyPt(poly.ppt, CallBack, null);

          kontura_data.Entity.Delete();


          cir = new CMegaCircle();
          cir.pntCenter.x = x1;
          cir.pntCenter.y = y1;
          cir.rd = Cnc.Settings.Routers[form.Data.StartPnt.Tool].Dia / 2;
          cir.attr.rgb = Cnc.Settings.ColStart.Col;
          info = new ElvoRix.ElemInfo();
          info.Info.Add(form.Data.StartPnt.ToString());
          cir.attr.iID = info.StoreInfo();
          if (cir.rd == 0) {
            cir.rd = 8;
            cir.attr.rgb = Color.Red;
          }
          cir.CreateEntity();

          cir2 = new CMegaCircle();
          cir2.pntCenter.x = x2;
          cir2.pntCenter.y = y2;
          cir2.rd = 6;
          info = new ElvoRix.ElemInfo();
          info.Info.Add("DIR");
          cir2.attr.rgb = Color.Black;
          cir2.attr.wid = 5;
          cir2.attr.iID = info.StoreInfo();
          cir2.CreateEntity();
          pListKonturaAll.RemoveAt(0);
        }
      }
    }

    /// <summary>
    /// Drops the last vertex once if it lies within 0.0001 of the one before it, for polylines with
    /// more than three vertices. Example: …(50,0),(50,0.00005) loses (50,0.00005).
    /// </summary>
    void CheckAndCorrektPolyline(CMegaPolyLine pol)
    {
      if (pol.ppt.Length <= 3) { return; }
      double delta = 0.0001;
      double best_pntx = pol.ppt[pol.ppt.Length - 1].pnt.x;
      double best_pnty = pol.ppt[pol.ppt.Length - 1].pnt.y;
      double sec_pntx = pol.ppt[pol.ppt.Length - 2].pnt.x;
      double sec_pnty = pol.ppt[pol.ppt.Length - 2].pnt.y;
      double delx = Math.Abs(best_pntx - sec_pntx);
      double dely = Math.Abs(best_pnty - sec_pnty);
      if (delx < delta && dely < delta) {
        pol.ppt = pol.ppt.Take(pol.ppt.Count() - 1).ToArray(); //brise zadnji point
      }
    }

  }

}
