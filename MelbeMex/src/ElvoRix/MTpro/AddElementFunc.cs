/*
 * Builds MTpro element nodes from the add-element dialog settings and inserts them into a new
 * position macro or into an existing macro. Each Create method returns a configured node, or null
 * when the user cancels a pick or gives a zero thickness that no formula replaces.
 * CreateNewPosition and the AddToExistingMacro overloads then solve the parameters and place the
 * macro. They also let the user flip the mirror or sweep side by clicking, and ask for offsets.
 * The static pnt field carries the point picked by CreatePrism, CreateSweep or CreateMultiSegment
 * into the later placement calls, so one of those must run first for those element kinds. The ks
 * argument, 1 to 6, chooses which position dimension a length, width or height formula follows.
 */
using System;
using System.Linq;
using AlsaZo;
using VelraLin.LanguageSupport;
using System.Windows.Forms;
using ElvoRix.SelroDor;

namespace ElvoRix.MTpro
{
  public static class AddElementFunc
  {
    /// <summary>
    /// Uses props.Name when it holds non-blank text and replaces each -, *, +, /, . and space with
    /// an underscore, so 'Side panel-2' becomes 'Side_panel_2'. A blank or missing name falls back
    /// to 'AEl' plus the number of nodes in mac.NodeData.Nodes whose names start with 'AEl'. With
    /// two such nodes the result is 'AEl2', and with no macro it is 'AEl0'.
    /// </summary>
    public static string GenerateName(FormAddElementProperties props, MTproMacro mac)
    {
      string result = "";

      if (props != null)
      {
        result = props.Name;
      }

      if (string.IsNullOrWhiteSpace(result))
      {
        if (mac == null)
          result = "AEl0";
        else
        {
          int count = mac.NodeData.Nodes.Count((node) => node.Name.StartsWith("AEl"));
          result = "AEl" + count.ToString();
        }
      }
      else
      {
        result = result.Replace("-", "_");
        result = result.Replace("*", "_");
        result = result.Replace("+", "_");
        result = result.Replace("/", "_");
        result = result.Replace(".", "_");
        result = result.Replace(" ", "_");
      }
      return result;
    }

    /// <summary>
    /// With AutoLen or AutoWid, length or width gets a formula that follows the position width,
    /// height or depth chosen by ks; a ks outside 1 to 6 leaves that dimension unset. A fixed size
    /// of zero falls back to 300 for length and 100 for width. Thickness becomes the formula 0 when
    /// AutoThk is set and an element key exists, 20 when AutoThk is off and the thickness is zero,
    /// and otherwise the given value. AutoThk without a key and with zero thickness shows a message
    /// and returns null.
    /// </summary>
    public static CuboidNode CreateCuboid(FormAddElementProperties props, string name, int ks, MTproMacro mac)
    {
      CuboidNode createdElement = new CuboidNode(name);
      if (props.AutoLen)
      {
        switch (ks)
        {
          case 1:
          case 2:
            createdElement.L.Formula = "POSW";
            break;
          case 3:
          case 4:
            createdElement.L.Formula = "POSH";
            break;
          case 5:
          case 6:
            createdElement.L.Formula = "POSD";
            break;
          default:
            break;
        }
      }
      else
      {
        if ((!props.AutoLen) && (props.Length == 0))
          createdElement.L.Value = 300;
        else
          createdElement.L.Value = props.Length;
      }
      if (props.AutoWid)
      {
        // Width follows a different position dimension than length for the same ks: for ks 1,
        // length follows POSW and width follows POSD.
        switch (ks)
        {
          case 1:
          case 3:
            createdElement.W.Formula = "POSD";
            break;
          case 2:
          case 5:
            createdElement.W.Formula = "POSH";
            break;
          case 4:
          case 6:
            createdElement.W.Formula = "POSW";
            break;
          default:
            break;
        }
      }
      else
      {
        if ((!props.AutoWid) && (props.Width == 0))
          createdElement.W.Value = 100;
        else
          createdElement.W.Value = props.Width;
      }
      if ((props.AutoThk) && (!string.IsNullOrWhiteSpace(props.ElemKey)))
      {
        createdElement.T.Formula = "0";
      }
      else
      {
        if ((!props.AutoThk) && (props.Thick == 0))
          createdElement.T.Value = 20;
        else
        {
          if (props.Thick == 0)
          {
            MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.ThickCannotBeZero", "Debelina ne more biti 0!"));
            return null;
          }
          createdElement.T.Value = props.Thick;
        }
      }
      createdElement.Ks.Value = ks;
      createdElement.Elem.Value = props.ElemKey;
      createdElement.Type = props.Type;
      return createdElement;
    }

    /// <summary>
    /// With AutoLen, the diameter follows POSW for ks 1 or 6 and POSH for ks 2 to 5; otherwise it
    /// equals the dialog length, and a zero length gets no default. A zero thickness always stops
    /// with a message unless AutoThk with an element key gives the formula 0. The thickness value
    /// is stored in Dep rather than T.
    /// </summary>
    public static CylinderNode CreateCylinder(FormAddElementProperties props, string name, int ks)
    {
      CylinderNode createdElement = new CylinderNode(name);
      if (props.AutoLen)
      {
        switch (ks)
        {
          case 1:
          case 6:
            createdElement.Dia.Formula = "POSW";
            break;
          case 2:
          case 3:
          case 4:
          case 5:
            createdElement.Dia.Formula = "POSH";
            break;
          default:
            break;
        }
      }
      else
        createdElement.Dia.Value = props.Length;
      if ((props.AutoThk) && (!string.IsNullOrWhiteSpace(props.ElemKey)))
      {
        createdElement.T.Formula = "0";
      }
      else
      {
        if (props.Thick == 0)
        {
          MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.ThickCannotBeZero", "Debelina ne more biti 0!"));
          return null;
        }
        createdElement.Dep.Value = props.Thick;
      }
      createdElement.Ks.Value = ks;
      createdElement.Elem.Value = props.ElemKey;
      createdElement.Type = props.Type;
      return createdElement;
    }

    /// <summary>
    /// Point picked during the last prism, sweep or multi-segment creation. The placement methods
    /// below read it to position the macro or element and the sweep preview.
    /// </summary>
    private static CPoint3D pnt;
    /// <summary>
    /// Asks the user for an area and then a 3D reference point, and stores the area points relative
    /// to that point. With the reference at (100, 0), a point at (120, 50) is stored as (20, 50).
    /// If either pick is cancelled, the method returns null. The reference point stays in pnt for
    /// the later placement of the prism.
    /// </summary>
    public static PrismNode CreatePrism(FormAddElementProperties props, string name, int ks)
    {
      PrismNode createdElement = new PrismNode(name);
      Megacad.Call.MegaCMD("PushFunc mArea");
      CPolyPt[] area = Megacad.Call.SelectArea(SelectAreaOptions.MA_PptPlanes, null);
      if (area == null) return null;
      pnt = new CPoint3D();
      if (Megacad.Call.GetPnt3D(pnt, true) != true) return null;
      foreach (var _pt in area)
      {
        _pt.pnt = (_pt.pnt - pnt.ToPoint2D()).ToPoint2D();
      }
      createdElement.Ppt.FromArray(area);
      if ((props.AutoThk) && (!string.IsNullOrWhiteSpace(props.ElemKey)))
      {
        createdElement.T.Formula = "0";
      }
      else
      {
        if (props.Thick == 0)
        {
          MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.ThickCannotBeZero", "Debelina ne more biti 0!"));
          return null;
        }
        createdElement.T.Value = props.Thick;
      }
      createdElement.Ks.Value = ks;
      createdElement.Elem.Value = props.ElemKey;
      createdElement.Type = props.Type;
      return createdElement;
    }

    /// <summary>
    /// Lets the user trace a free path, keeps its first point in pnt, and stores every point
    /// relative to it, so the stored path starts at (0, 0). With AutoWid, W gets a formula chosen
    /// by ks; without it, the dialog length goes to L. W's value is then set to the traced path
    /// length from CMegaPolyLine.GetLength. Thickness follows the same rules as for the prism.
    /// </summary>
    public static SweepNode CreateSweep(FormAddElementProperties props, string name, int ks)
    {
      SweepNode createdElement = new SweepNode(name);
      
      Megacad.Call.MegaCMD("PushFunc mSingle");
      CPolyPt[] area = Megacad.Call.SelectArea(SelectAreaOptions.MA_FreeTrace, null);
      if (area == null) return null;
      pnt = area[0].pnt.ToPoint3D();
      foreach (var _pt in area)
      {
        _pt.pnt = (_pt.pnt - pnt.ToPoint2D()).ToPoint2D();
      }
      createdElement.Ppt.FromArray(area);

      if (props.AutoWid)
      {
        switch (ks)
        {
          case 1:
          case 6:
            createdElement.W.Formula = "POSH";
            break;
          case 2:
          case 4:
            createdElement.W.Formula = "POSD";
            break;
          case 3:
          case 5:
            createdElement.W.Formula = "POSW";
            break;
          default:
            break;
        }
      }
      else
        createdElement.L.Value = props.Length;

      CMegaPolyLine c = new CMegaPolyLine();
      c.ppt = area;
      createdElement.W.Value = c.GetLength();

      if ((props.AutoThk) && (!string.IsNullOrWhiteSpace(props.ElemKey)))
      {
        createdElement.T.Formula = "0";
      }
      else
      {
        if (props.Thick == 0)
        {
          MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.ThickCannotBeZero", "Debelina ne more biti 0!"));
          return null;
        }
        createdElement.T.Value = props.Thick;
      }
      createdElement.Ks.Value = ks;
      createdElement.Elem.Value = props.ElemKey;
      createdElement.Type = props.Type;
      return createdElement;
    }

    /// <summary>
    /// Lets the user trace a contour and receives its coordinate system in ecs. The axis holding
    /// the largest absolute component of that system's Z vector sets ks: X gives 5, Y gives 2 and Z
    /// gives 1. Each point is mapped through ecs into 3D, projected back into the plane named by
    /// ks, and then shifted so the first point becomes the origin.
    /// </summary>
    public static MultiSegmentNode CreateMultiSegment(FormAddElementProperties props, string name, int ks)
    {
      MultiSegmentNode createdElement = new MultiSegmentNode();
      CMat44 ecs;

      Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("Msg.SelectKontura", "Izbor konture poteka"));
      Megacad.Call.MegaCMD("PushFunc mPattern");
      ecs = new CMat44();
      CPolyPt[] area = Megacad.Call.SelectArea(SelectAreaOptions.MA_FreeTrace, ecs);
      if (area == null) return null;

      // For a contour whose normal runs along Y, k is 1 and ks becomes 2. Any other index keeps
      // the ks that was passed in.
      int k = ElvoRix.Locator.Utils.getMaxAbsComponentIndex(ecs.VectorZ);
      if (k == 0)
        ks = 5;
      else if (k == 1)
        ks = 2;
      else if (k == 2)
        ks = 1;

      var pts = area.Select((_p) => (ecs * _p.pnt.ToPoint3D(ks))).ToArray();
      int i = 0;
      foreach (var item in area)
      {
        item.pnt = (ecs * area[i++].pnt.ToPoint3D()).ToPoint2D(ks);
      }

      // pnt is taken from the projected first point before the shift below, so it keeps the
      // contour placement while the stored points start at (0, 0).
      pnt = area[0].pnt.ToPoint3D(ks);
      CPoint2D lowerLeft = area[0].pnt.Clone();
      foreach (var item in area)
      {
        item.pnt = (item.pnt - lowerLeft).ToPoint2D();
      }

      createdElement.Ppt.FromArray(area);
      // H follows POSH for ks 1 or 6, POSD for 2 or 4, and POSW for 3 or 5.
      if (props.AutoLen)
      {
        switch (ks)
        {
          case 1:
          case 6:
            createdElement.H.Formula = "POSH";
            break;
          case 2:
          case 4:
            createdElement.H.Formula = "POSD";
            break;
          case 3:
          case 5:
            createdElement.H.Formula = "POSW";
            break;
          default:
            break;
        }
      }
      else
        createdElement.H.Value = props.Length;

      // AutoLen is cleared on the caller's props object, so the AutoLen || AutoWid check in
      // CreateNewPosition sees only AutoWid for this element.
      props.AutoLen = false;

      CMegaPolyLine sweepPath = new CMegaPolyLine();
      sweepPath.ppt = area;

      createdElement.D.Value = 0;
      createdElement.Ks.Value = ks;
      createdElement.Elem.Value = props.ElemKey;
      createdElement.EType = props.Type;
      return createdElement;
    }

    public static ElementNode CreateCompositeMultiSegment(FormAddElementProperties props, string name, int ks)
    {
      return null;
    }

    /// <summary>
    /// Builds a profile for the given material key. Elem and Mat are set before SetPpt, and a false
    /// result from SetPpt returns null. With AutoLen, L gets a formula that references W, H or D as
    /// chosen by ks, plus a starting value of 300; a fixed length of zero also becomes 300. SetWT
    /// runs last, after Ks and Type are in place.
    /// </summary>
    public static ProfilNode CreateProfil(FormAddElementProperties props, string matKey, string name, int ks)
    {
      ProfilNode createdElement = new ProfilNode(name);

      createdElement.Elem.Value = props.ElemKey;
      createdElement.Mat.Value = matKey;
      if (createdElement.SetPpt(true) == false) return null;
      if (props.AutoLen)
      {
        switch (ks)
        {
          case 1:
          case 2:
            createdElement.L.Formula = "[.W]";
            createdElement.L.Value = 300;
            break;
          case 3:
          case 4:
            createdElement.L.Formula = "[.H]";
            createdElement.L.Value = 300;
            break;
          case 5:
          case 6:
            createdElement.L.Formula = "[.D]";
            createdElement.L.Value = 300;
            break;
          default:
            break;
        }
      }
      else
      {
        if ((!props.AutoLen) && (props.Length == 0)) createdElement.L.Value = 300;
        else createdElement.L.Value = props.Length;
      }

      createdElement.Ks.Value = ks;
      createdElement.Type = props.Type;
      createdElement.SetWT();
      return createdElement;
    }

    /// <summary>
    /// Without a material key, the user picks a file in the macro folder with the *.mac filter, and
    /// a null filename returns null. With a key, the node takes that material and needs
    /// GenerateBPath to succeed.
    /// </summary>
    public static MacroNode CreateMacro(FormAddElementProperties props, string name)
    {
      MacroNode createdElement = new MacroNode(name);
      string filename = "";

      if (string.IsNullOrEmpty(props.MatKey))
      {
        filename = AlsaZo.Megacad.Call.GetFilename("Select macro file", System.IO.Path.Combine(MelbeMex.Global.Params.MacPath, "*.mac"));
        if (filename == null) return null;
        createdElement.MPath.Value = filename;
      }
      else
      {
        createdElement.Mat.Value = props.MatKey;
        if (!createdElement.GenerateBPath()) return null;
      }
      return createdElement;
    }

    private static Func<NodeObject, bool> biz;
    /// <summary>
    /// Wraps a created node in a new position node named with the next free position number, and
    /// inserts it as a new macro. The number is advanced until no existing macro has that name. It
    /// is consumed with IncreaseNr(false) only after a non-null element is added; a null element
    /// shows a message instead. The position starts 800 wide, 560 deep and 720 high.
    /// </summary>
    public static void CreateNewPosition(NodeObject createdElement, FormAddElementProperties props)
    {
      string posNr = MelbeMex.Global.PosNr.GetNextPos();
      MTproMacroList list = new MTproMacroList(true, true, false);
      while (list.MacroNameExists(posNr))
      {
        MelbeMex.Global.PosNr.IncreaseNr();
        posNr = MelbeMex.Global.PosNr.GetNextPos();
      }
      PositionNode positionNode = new PositionNode(posNr);
      positionNode.W.Value = 800;
      positionNode.D.Value = 560;
      positionNode.H.Value = 720;

      if (createdElement == null)
      {
        MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.CanNotAddToPos", "Makra ni možno dodati v novo pozicijo!"));
        return;
      }
      else
      {
        positionNode.Nodes.Add(createdElement);
        MelbeMex.Global.PosNr.IncreaseNr(false);
      }

      CPoint3D dpt = null;
      // Only these kinds carry a point picked during creation, so only they are placed at pnt; for
      // the others dpt stays null.
      if (createdElement is SweepNode || createdElement is PrismNode || createdElement is MultiSegmentNode)
        dpt = pnt;

      if (createdElement is SweepNode || createdElement is MultiSegmentNode)
      {
        SweepNode createdElementSweep = null;
        if (createdElement is SweepNode)
          createdElementSweep = createdElement as SweepNode;
        else if (createdElement is MultiSegmentNode)
          createdElementSweep = (createdElement as MultiSegmentNode).CreateDummySweepNode(positionNode.H.Value);

        SelectSweepSide(createdElementSweep);
        if (createdElement is MultiSegmentNode)
        {
          (createdElement as MultiSegmentNode).Mir.Value = createdElementSweep.Mir.Value;
          (createdElement as MultiSegmentNode).RefreshNodes();
        }
      }

      MTproBasicInfo mtproBasicInfo = new MTproBasicInfo(positionNode.Name);
      // The gabarit flag is set when length or width follows the position.
      if (props.AutoLen || props.AutoWid)
        mtproBasicInfo.DrawGabarit = true;

      ParametersSolver.SolveNodeObject(positionNode, false);
      MTproMacro mac = MTproMacro.Create(positionNode, mtproBasicInfo, dpt);
      Megacad.Redraw();
      
      // Each click flips one profile mirror and redraws the macro. mir cycles 0, 1, 2, 3, so
      // clicks alternate Mir1, Mir2, Mir1, Mir2, and four clicks return to the start. Ending the
      // point pick stops the loop.
      if (createdElement is ProfilNode && mac != null)
      {
        int mir = 0;
        while (SelectProfilMirror((mac.NodeData.Nodes[0] as ProfilNode), mir))
        {
          // Redraw returns the macro that replaces mac, so the next pass reads the mirror from the
          // first node of the redrawn macro.
          mac = mac.Redraw(false);
          Megacad.Redraw();
          mir++;
          if (mir == 4) mir = 0;
        }
      }
      
      Megacad.Savecount();
    }

    /// <summary>
    /// Shows the sweep as a red preview at pnt on the highest layer number, and toggles the side
    /// each time the user clicks a point. Each old preview is undone before the next is drawn. When
    /// the point pick ends, the last preview is undone and the saved thickness is restored. pnt
    /// must already hold the point from the element's creation.
    /// </summary>
    private static void SelectSweepSide(SweepNode createdElement)
    {
      var thickness = createdElement.T.Value;
      while (true)
      {
        // A fixed preview thickness. The node's T is restored after the loop.
        createdElement.T.Value = 19;
        CMegaObj3D createdSweep = createdElement.GetMegacadObject(true);
        createdSweep.ecs.Origin = new CPoint3D(pnt);
        createdSweep.attr.lay = ushort.MaxValue;
        createdSweep.attr.rgb = System.Drawing.Color.Red;
        createdSweep.CreateAndDispose();
        Megacad.Savecount();
        Megacad.Redraw();
        if (Megacad.Call.GetPnt3D(new CPoint3D(), false) == true)
        {
          // -Mir + 1 turns 0 into 1 and 1 into 0.
          createdElement.Mir.Value = -createdElement.Mir.Value + 1;
          Megacad.Undo();
        }
        else
          break;
      }
      Megacad.Undo();
      createdElement.T.Value = thickness;
    }

    /// <summary>
    /// Waits for one point pick. On a click it flips Mir1 when mir is 0 or 2 and Mir2 when mir is 1
    /// or 3, then returns true; otherwise it returns false without changes. The caller redraws and
    /// advances mir.
    /// </summary>
    private static bool SelectProfilMirror(ProfilNode createdElement, int mir)
    {
      if (Megacad.Call.GetPnt3D(new CPoint3D(), false) == true)
      {
        if (mir == 0 || mir == 2)
        {
          createdElement.Mir1.Value = -createdElement.Mir1.Value + 1;
        }
        if (mir == 1 || mir == 3)
        {
          createdElement.Mir2.Value = -createdElement.Mir2.Value + 1;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Preview loop for a profile added to an existing macro. Each click flips Mir1 or Mir2 in the
    /// same 0 to 3 cycle and undoes the old preview. If no object can be built, the method returns
    /// at once without the final undo.
    /// </summary>
    private static void SelectProfilMirror(ProfilNode createdElement, MTproMacro mac)
    {
      int mir = 0;
      while (true)
      {
        CMegaObj3D createdSweep = createdElement.GetMegacadObject();
        if (createdSweep == null)
          return;
        // The preview is placed at the element's offset from the macro, added to the macro
        // position, because the profile is relative to the macro.
        createdSweep.ecs.Origin = new CPoint3D(Convert.ToDouble(createdElement.X.Value), Convert.ToDouble(createdElement.Y.Value), Convert.ToDouble(createdElement.Z.Value)) + mac.Position;
        createdSweep.CreateAndDispose();
        Megacad.Savecount();
        Megacad.Redraw();
        if (Megacad.Call.GetPnt3D(new CPoint3D(), false) == true)
        {
          if (mir == 0 || mir == 2)
          {
            createdElement.Mir1.Value = -createdElement.Mir1.Value + 1;
          }
          if (mir == 1 || mir == 3)
          {
            createdElement.Mir2.Value = -createdElement.Mir2.Value + 1;
          }
          mir++;
          if (mir == 4) mir = 0;
          Megacad.Undo();
        }
        else
          break;
      }
      Megacad.Undo();
    }

    /// <summary>
    /// Adds either a created element or, when createdElement is null, an inserted macro to an
    /// existing macro. A position node sized from the macro's basic info holds the new node so its
    /// parameters can be solved before placement. For most kinds, a temporary macro supplies the
    /// placed position and rotation; sweeps and prisms use pnt instead. After saving, the user
    /// edits length, width and the remaining offsets, or sets the position through PointToElemPar
    /// when autoParam is set.
    /// </summary>
    public static void AddToExistingMacro(FormAddElementProperties props, MTproMacro mac, ElementNode createdElement, MacroNode macro, bool autoParam)
    {
      PositionNode positionNode = new PositionNode(mac.name);
      positionNode.W.Value = mac.BasicInfo.Width;
      positionNode.D.Value = mac.BasicInfo.Depth;
      positionNode.H.Value = mac.BasicInfo.Height;

      CMegaMacro macEntity = null;
      MTproMacro macNew = null;
      string filepath = null;
      MelbeMex.Material dbMat = null;

      if (createdElement == null)
      {
        CPlaceMac place = new CPlaceMac();
        // The first insertion is read-only. Its position and rotation are read back, and the
        // entity is deleted and inserted again further down.
        place.flags = PlaceMacFlags.PlaceMacReadonly;
        if (string.IsNullOrEmpty(macro.Mat.StringValue))
        {
          filepath = macro.MPath.Value;
        }
        else
        {
          dbMat = new MelbeMex.Material(macro.Mat.StringValue, null, 0, null);
          filepath = System.IO.Path.Combine(MelbeMex.Global.Params.MacPath, dbMat.Macro);
        }
        macEntity = AlsaZo.Macro.InsertMacro(filepath, null, null, place, 0, 0);
        if (macEntity == null) return;
        // Drops as many leading characters as MacPath has, so a file inside the macro folder is
        // stored relative to it. filepath keeps the full path for the later re-insertion.
        if (!string.IsNullOrEmpty(macro.MPath.StringValue))
          macro.MPath.Value = macro.MPath.Value.Substring(MelbeMex.Global.Params.MacPath.Length);
      }
      else
      {
        // Post-increment: with LastEid at 7, this element gets 7 and the next one gets 8.
        createdElement.Eid = (mac.NodeData as ComplexNode).LastEid++;
        positionNode.Nodes.Add(createdElement);
      }

      ParametersSolver.SolveNodeObject(positionNode);
      // Sweeps and prisms skip the temporary macro; their position comes from pnt.
      if (props.ElementType == FormAddElementElements.Sweep || props.ElementType == FormAddElementElements.Prism)
      { }
      else
      {
        if (macEntity == null)
        {
          macNew = MTproMacro.Create(positionNode);
          if (macNew == null) return;
          // The macro is created only so its placed Position and Phi can be read, then it is
          // deleted at once.
          macNew.Delete();
        }
        else
          macNew = new MTproMacro(macEntity);
      }

      if (createdElement == null)
      {
        // Offsets are taken relative to the existing macro and rounded to 9 decimals. Phi is
        // converted from radians to degrees.
        macro.X.Value = Math.Round(macNew.Position.x - mac.Position.x, 9);
        macro.Y.Value = Math.Round(macNew.Position.y - mac.Position.y, 9);
        macro.Z.Value = Math.Round(macNew.Position.z - mac.Position.z, 9);
        macro.Rz.Value = VelraLin.MtConvert.RadToDeg(macNew.Phi);
        bool partofashp = false;

        if (string.IsNullOrEmpty(macro.Mat.StringValue))
        {
          mac.NodeData.Nodes.Add(macro);
        }
        else
        {
          // A macro with a material goes under the selected node. If a parent element with an EId
          // is found, this material is added once to that element's extra materials, and the
          // re-insertion flag below changes.
          MTproMacro.SelectedNode.Nodes.Add(macro);

          ElementNode elm = macro.FindFirstParentElementWithEId();
          if (elm != null)
          {
            ushort eiid = elm.iID;
            EInfo info = new EInfo(eiid);
            info.ExtraMat.AddAuto1Material(macro.Mat.StringValue, 1);
            info.ExChangeInfo();
            partofashp = true;
          }
        }

        // The read-only insertion is removed and the macro is inserted again at the same position
        // under the existing macro's last id, using the node's Eid and name. Layer and group come
        // from GetLayer and GetGroup with dbMat, which is null when no material was used.
        macEntity.Delete();

        CPlaceMac place = new CPlaceMac();
        place.dpt = macNew.Position.Clone();
        place.flags = PlaceMacFlags.PlaceMacRedraw;
        AlsaZo.Macro.InsertMacro2021(filepath,
                              place,
                              Macro3D.FindLastId(mac.id),
                              macro.Eid,
                              (uint)(partofashp ? -1 : 0),
                              mac.NodeData.Name,
                              null,
                              mac.GetLayer(dbMat),
                              mac.GetGroup(dbMat));
      }
      else
      {
        // Sweep and prism positions come from the picked pnt relative to the macro, rounded to 9
        // decimals; only the sweep gets the side preview.
        if (props.ElementType == FormAddElementElements.Sweep)
        {
          SelectSweepSide(createdElement as SweepNode);
          createdElement.X.Value = Math.Round(pnt.x - mac.Position.x, 9);
          createdElement.Y.Value = Math.Round(pnt.y - mac.Position.y, 9);
          createdElement.Z.Value = Math.Round(pnt.z - mac.Position.z, 9);
        }
        else if (props.ElementType == FormAddElementElements.Prism)
        {
          createdElement.X.Value = Math.Round(pnt.x - mac.Position.x, 9);
          createdElement.Y.Value = Math.Round(pnt.y - mac.Position.y, 9);
          createdElement.Z.Value = Math.Round(pnt.z - mac.Position.z, 9);
        }
        else
        {
          createdElement.X.Value = Math.Round(macNew.Position.x - mac.Position.x, 9);
          createdElement.Y.Value = Math.Round(macNew.Position.y - mac.Position.y, 9);
          createdElement.Z.Value = Math.Round(macNew.Position.z - mac.Position.z, 9);
          createdElement.Rz.Value = VelraLin.MtConvert.RadToDeg(macNew.Phi);

          if (createdElement is ProfilNode)
          {
            // The second item of the temporary macro is hidden before the mirror preview draws the
            // profile.
            Megacad.Call.SetVisibility(new uint[] { macNew.Items[1].id }, SetVisibilityFlags.SV_Bypass | SetVisibilityFlags.SV_NoDialogs);
            SelectProfilMirror(createdElement as ProfilNode, mac);
          }
        }

        // Add returns the node as stored in the macro, and that node replaces createdElement for
        // the steps below.
        createdElement = mac.NodeData.Nodes.Add(createdElement) as ElementNode;
      }

      mac.Append(createdElement);
      mac.SaveEmbededData();

      Megacad.Savecount();
      // Each flag stays true unless the interactive length or width edit below has already fixed
      // that axis.
      bool editX = true, editY = true, editZ = true;
      if (createdElement is CuboidNode || createdElement is ProfilNode)
      {
        if ((!props.AutoLen) && (props.Length == 0))
        {
          Parametrise.EditLen(false, ref createdElement, true, false, null);
          // The axis along which the length runs is not edited again: ks 1 or 2 is X, 3 or 4 is Z,
          // and 5 or 6 is Y. This matches the POSW, POSH and POSD choice in CreateCuboid.
          switch (createdElement.Ks.ValueInt)
          {
            case 1:
            case 2:
              editX = false;
              break;
            case 3:
            case 4:
              editZ = false;
              break;
            case 5:
            case 6:
              editY = false;
              break;
            default:
              break;
          }
        }
      }
      if (createdElement is CuboidNode)
      {
        if ((!props.AutoWid) && (props.Width == 0))
        {
          Parametrise.EditWid(false, ref createdElement, true, false, null);
          // Width axes: ks 1 or 3 is Y, 2 or 5 is Z, and 4 or 6 is X, as in the width formulas of
          // CreateCuboid.
          switch (createdElement.Ks.ValueInt)
          {
            case 1:
            case 3:
              editY = false;
              break;
            case 2:
            case 5:
              editZ = false;
              break;
            case 4:
            case 6:
              editX = false;
              break;
            default:
              break;
          }
        }
      }

      if (autoParam)
      {
        // Uses the inserted macro when there is one, otherwise the element. In the sweep and prism
        // cases macNew is null, so pnt gives the old position instead.
        NodeObject obj = (NodeObject)macro ?? createdElement;
        CPoint3D newPosition = new CPoint3D(Convert.ToDouble((obj.Parameters["X"] as ParFloat).Value), Convert.ToDouble((obj.Parameters["Y"] as ParFloat).Value), Convert.ToDouble((obj.Parameters["Z"] as ParFloat).Value));
        CPoint3D oldPosition = macNew != null ? macNew.Position.Clone() : new CPoint3D(pnt);

        // The callback maps axis index 0, 1 or 2 to an EditT call for X, Y or Z on the created
        // element.
        PointToElemPar point2elem = new PointToElemPar(false, (int axis) =>
        {
          switch (axis)
          {
            case 0:
              Parametrise.EditT("X", createdElement, false);
              break;
            case 1:
              Parametrise.EditT("Y", createdElement, false);
              break;
            case 2:
              Parametrise.EditT("Z", createdElement, false);
              break;
            default:
              break;
          }
        });

        point2elem.ShowOptions(newPosition, mac, false, false, new PointToElemPar.ElemOrMacroNode(obj), true, true, true, true, null, false, oldPosition);

        mac.Redraw(false);
        Megacad.Savecount();
      }
      else
      {
        // Only an element gets offset edits here; without autoParam, an inserted macro gets none.
        if (createdElement != null)
        {
          if (editX) Parametrise.EditT("X", createdElement, false);
          if (editY) Parametrise.EditT("Y", createdElement, false);
          if (editZ) Parametrise.EditT("Z", createdElement, false);
        }
      }
    }

    /// <summary>
    /// Overload chosen when the caller holds a MultiSegmentNode. The user picks the sweep side on a
    /// sweep built for the macro height, and the chosen Mir is copied back. If pnt and the macro
    /// position differ once both are reduced with ToPoint2D(1), every contour point is shifted by
    /// the difference. With the macro at (0, 0) and pnt at (50, 20), each point moves by (50, 20).
    /// </summary>
    public static void AddToExistingMacro(FormAddElementProperties props, MTproMacro mac, MultiSegmentNode createdElement, MacroNode macro, bool autoParam)
    {
      SweepNode sn = createdElement.CreateDummySweepNode(mac.BasicInfo.Height);
      SelectSweepSide(sn);
      createdElement.Mir.Value = sn.Mir.Value;
      CPoint2D pntMacPosition = mac.Position.ToPoint2D(1);
      CPoint2D pntElementPosition = pnt.ToPoint2D(1);
      if(pntElementPosition != pntMacPosition)
      {
        CPoint2D ofs = (pntElementPosition - pntMacPosition).ToPoint2D();
        var listOfset = createdElement.Ppt.ToList();
        for (int i = 0; i < listOfset.Count; i++)
        {
          listOfset[i].pnt += ofs;
        }
        createdElement.Ppt.FromArray(listOfset.ToArray());
      }
      createdElement.RefreshNodes();
      createdElement = mac.NodeData.Nodes.Add(createdElement) as MultiSegmentNode;
      mac.Append(createdElement);
      mac.SaveEmbededData();
      Megacad.Savecount();
    }
  }
}
