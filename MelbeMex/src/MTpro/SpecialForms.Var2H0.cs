/*
 * Turns a cabinet position into a variant with a sloping top. An angle parameter is derived from
 * the height, the width and a second height. Cut nodes and formulas on the bottom, sides, top,
 * back, doors and middle sides are then built from that angle. Both entry methods read the same
 * Var2 settings, add the angle and second-height parameters to the position node, and build one
 * template cut that is cloned onto the carcass elements. ProcessVar2H0Top slots and tilts the top
 * inline, while ProcessVar2H0 hands the top, the element GetVez returns and any mask pieces to
 * ProcessVar2H0Strop. Both end by passing the top and the Z terms appended to it to
 * HandleHorizontalsVar2.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;
using AlsaZo;
using MelbeMex;
using VelraLin;
using ParFloat = ElvoRix.MTpro.ParFloat;


namespace MTpro
{
  public partial class SpecialForms
  {
    /// <summary>
    /// Builds the sloping variant with all top handling written out here. The first orientation
    /// flag sets the sign of the rotation, and each flag decides whether its side panel gets an
    /// activation rule.
    /// </summary>
    void ProcessVar2H0Top()
    {
      NodeObject data = mac.NodeData;
      var parAng = settings.Var2.Number1;
      var parAng_Name = settings.Var2.Str1;
      var parHig2 = settings.Var2.Number2;
      var parHig2_Name = settings.Var2.Str2;
      var orientationH0 = settings.Var2.Orient1;
      var orientationH0_ = settings.Var2.Orient2;
      // Angle in degrees from the rise over the width. For example, height 2000, second height 500
      // and width 1500 give atan(1500/1500) = 45.
      parAng = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Height - parHig2) / mac.BasicInfo.Width));
      // The stored formula recomputes the same angle from [H], [W] and the second-height
      // parameter, with the value kept to five decimals. The second height below is stored as a
      // plain value with no formula.
      data.Parameters.Add(new ParFloat(parAng_Name, false, false, $"atan(([H]-[{parHig2_Name}])/[W])", MtConvert.FormatUni(parAng, 5)));
      data.Parameters.Add(new ParFloat(parHig2_Name, false, false, "", MtConvert.FormatUni(parHig2)));
      var _data = data;
      var strizL = _data.GetElements(ElementTypes.SideLeft).FirstOrDefault();
      var strL = data.GetElements(ElementTypes.SideRight).FirstOrDefault();
      var dno = data.GetElements(ElementTypes.Bottom).FirstOrDefault();
      var strop = data.GetElements(ElementTypes.Top).FirstOrDefault();
      var strD = data.GetElements(ElementTypes.Back).FirstOrDefault();
      // Fetched back by name so expressions can be built from it as seen from particular nodes.
      var _parAng = data.Parameters[parAng_Name] as ParFloat;
      // Template cut: rotated by the angle (negated and moved to POSW when the first flag is set)
      // and raised to POSH above the parent's Z. Clones of it go to the bottom and sides, and a
      // copy is kept for the doors.
      var cut = new CutNode();
      if (orientationH0)
      {
        cut.RotY.Formula = $"-[...{parAng_Name}]";
        cut.OffX.Formula = "POSW";
      }
      else
      {
        cut.RotY.Formula = $"[...{parAng_Name}]";
      }
      cut.OffZ.Formula = "POSH+[..Z]";

      var _parHig2 = data.Parameters[parHig2_Name] as ParFloat;
      data.SetParametersParent();
      strizL?.SetParametersParent();
      strL?.SetParametersParent();
      if (strop != null) strop.SetParametersParent();
      if (dno != null)
      {
        var cutBottomSideLeft = dno.Nodes.Add(cut.Clone()) as CutNode;
        // The bottom is cut only while the second height is zero, which is when the slope runs
        // down to the bottom.
        cutBottomSideLeft.Act.AssignFormula(_parHig2[cutBottomSideLeft] == 0);
        // The X offset is corrected by hip_nk_ang of the top's thickness and the angle. It is
        // added or subtracted according to the first flag.
        if (strop != null)
        {
          if (orientationH0)
            cutBottomSideLeft.OffX.AssignFormula(cutBottomSideLeft.OffX + Formulizer.RT.hip_nk_ang(strop.T[cutBottomSideLeft], _parAng[cutBottomSideLeft]));
          else
            cutBottomSideLeft.OffX.AssignFormula(cutBottomSideLeft.OffX - Formulizer.RT.hip_nk_ang(strop.T[cutBottomSideLeft], _parAng[cutBottomSideLeft]));
        }
      }

      if (strizL != null)
      {
        var cutsizL = strizL.Nodes.Add(cut.Clone()) as CutNode;
        // The sign of this shift follows the second flag, not the first flag that chose the
        // rotation.
        if (strop != null) cutsizL.OffX.AssignFormula(cutsizL.OffX + (orientationH0_ ? -1 : 1) * Formulizer.RT.hip_nk_ang(strop.T[cutsizL], _parAng[cutsizL]));
        // With the first flag set, the left side is active only when the second height is above
        // zero. The right side below gets the same rule from the second flag.
        if (orientationH0) strizL.Act.Formula = _parHig2[strizL].str() + ">0.0";
      }

      if (strL != null)
      {
        var cutsL = strL.Nodes.Add(cut.Clone()) as CutNode;
        if (strop != null) cutsL.OffX.AssignFormula(cutsL.OffX + (orientationH0_ ? -1 : 1) * Formulizer.RT.hip_nk_ang(strop.T[cutsL], _parAng[cutsL]));
        if (orientationH0_) strL.Act.Formula = _parHig2[strL].str() + ">0.0";
      }

      Formulizer test = null;
      // Copy of the template taken before cut is reused for the top and back nodes below. The door
      // cuts are built from this copy.
      var strizL_TShift = cut.Clone() as CutNode;

      if (strop != null)
      {
        CutNode cut2;
        EnableRwb(strop);
        // Kept so the part appended to the top's Z formula can be recovered afterwards.
        string oldZForm = strop.Z.Formula;
        if (orientationH0 && strL != null)
        {
          // The pair of cuts flagged by second height equal to zero trims the top at one side's
          // face. The two cuts flagged by second height above zero below trim it at both sides;
          // a missing side gets no cut.
          cut = strop.Nodes.Add(new CutNode()) as CutNode;
          cut.SetParametersParent();
          // Vertical cut at a side's face, with Side 0 for the right side's outer X+T and Side 1
          // for the left side's X.
          cut.RotY.Value = 90;
          cut.OffX.AssignFormula(strL.X[cut] + strL.T[cut]);
          cut.Side.Value = 0;
          cut.Act.AssignFormula(_parHig2[cut]==0);
        }
        else if (!orientationH0 && strizL != null)
        {
          cut = strop.Nodes.Add(new CutNode()) as CutNode;
          cut.SetParametersParent();
          cut.RotY.Value = 90;
          cut.OffX.AssignFormula(strizL.X[cut]);
          cut.Side.Value = 1;
          cut.Act.AssignFormula(_parHig2[cut]==0);
        }
        if (strL != null)
        {
          cut = strop.Nodes.Add(new CutNode()) as CutNode;
          cut.SetParametersParent();
          cut.RotY.Value = 90;
          cut.OffX.AssignFormula(strL.X[cut] + strL.T[cut]);
          cut.Side.Value = 0;
          cut.Act.AssignFormula(_parHig2[cut]>0);
        }

        if (strizL != null)
        {
          cut = strop.Nodes.Add(new CutNode()) as CutNode;
          cut.SetParametersParent();
          cut.RotY.Value = 90;
          cut.OffX.AssignFormula(strizL.X[cut]);
          cut.Side.Value = 1;
          cut.Act.AssignFormula(_parHig2[cut]>0);
        }

        // Tilts the top: Ry follows the angle and Z is lowered along the slope. At X equal to POSW
        // the tan term vanishes, leaving Z+T−T/cos. With T 16 at 45 degrees that is about Z−6.6.
        if (orientationH0)
        {
          strop.Ry.Formula = $"-[..{parAng_Name}]";
          strop.Z.Formula += $"+[T]-(POSW-({strop.X.Formula}))*tan([..{parAng_Name}])-[T]/cos([..{parAng_Name}])";
        }
        // If both flags are set, this block runs after the first, its Ry replaces the earlier one
        // and both Z terms remain.
        if (orientationH0_)
        {
          strop.Ry.Formula = $"[..{parAng_Name}]";
          strop.Z.Formula += $"+[T]-[T]*cos([..{parAng_Name}])-({strop.X.Formula})*tan([..{parAng_Name}])";
          // X moves back by T·sin of the angle, for example 8 for T 16 at 30 degrees.
          strop.X.Formula += $"-[T]*sin([..{parAng_Name}])";
        }
        // Length gains T·sin and is then divided by cos to span the slope. With L 1000, T 16 and
        // 30 degrees: (1000+8)/0.866 ≈ 1164.
        strop.L.Formula += $"+[T]*sin([..{parAng_Name}])";
        strop.L.Formula = $"({strop.L.Formula})/cos([..{parAng_Name}])";
        if (dno != null)
        {
          strop.SetParametersParent();
          dno.SetParametersParent();
          // Horizontal cut at the bottom's Z, active only when the second height is zero, so only
          // when the tilted top reaches down to the bottom.
          cut2 = strop.Nodes.Add(new CutNode()) as CutNode;
          cut2.SetParametersParent();
          cut2.Act.AssignFormula(_parHig2[cut2]==0);
          cut2.OffZ.AssignFormula(dno.Z[cut2]);
          cut2.Side.Value = 1;
        }
        // Removing the old formula text leaves only the slope terms added above. With no old
        // formula, the whole formula is taken.
        test = Formulizer.Of(string.IsNullOrEmpty(oldZForm) ? strop.Z.Formula : strop.Z.Formula.Replace(oldZForm, ""));
      }

      if (strD != null)
      {
        cut = strD.Nodes.Add(new CutNode()) as CutNode;
        strD.SetParametersParent();
        cut.SetParametersParent();
        data.SetParametersParent();

        if (orientationH0)
        {
          cut.RotY.AssignFormula(-_parAng[cut]);
          cut.OffX.Formula = "POSW";
        }
        else
        {
          cut.RotY.AssignFormula(_parAng[cut]);
        }

        // h is the gap between the back's upper edge Z+L and POSH. The cut is lowered from POSH by
        // hip_pk_ang of that gap and the angle.
        var h = Formulizer.POSH() - (strD.Z[cut] + strD.L[cut]);
        cut.OffZ.AssignFormula(Formulizer.POSH() - Formulizer.RT.hip_pk_ang(h, _parAng[cut]));
      }

      // With the first flag set, fronts whose height formula reads the top's Z are re-tied to the
      // corpus's Z and H instead, because the top's Z now carries slope terms.
      if (orientationH0)
      {
        var frontLeftRight = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
        if (frontLeftRight != null)
        {
          foreach (ComplexNode node in frontLeftRight.Nodes)
          {
            if (node.H.Formula.Contains(strop.Name + ".Z"))
            {
              var complex = (mac.NodeData as PositionNode).FindFirstComplexNode(ComplexTypes.Corpus);
              if (complex != null)
              {
                var path = node.RelPathTo(complex);
                node.H.Formula = $"[{path}.Z]+[{path}.H]-[Z]";
              }
            }
          }
        }
      }
      // Doors and middle sides whose upper edge Z+L lies within 30 of the position height get a
      // slope cut. For height 720, a door at Z 100 with L 600 ends 20 short and qualifies.
      var elementDoors = data.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop);
      {
        // Each qualifying door gets _cut, whose formulas are then rebuilt from the template
        // through AdaptTo with a side as reference. A fresh clone follows, so no node is added to
        // two doors.
        cut = strizL_TShift.Clone() as CutNode;
        var _cut = cut.Clone() as CutNode;
        foreach (var door in elementDoors)
        {
          if (Math.Abs(door.Z.Value + door.L.Value - mac.BasicInfo.Height) <= 30)
          {
            door.Nodes.Add(_cut);
            cut.SetParametersParent();
            _cut.SetParametersParent();
            _cut.RotY.AssignFormula(cut.RotY.WrapFormula().AdaptTo(cut, _cut, strizL ?? strL));
            _cut.OffX.AssignFormula(cut.OffX.WrapFormula().AdaptTo(cut, _cut, strizL ?? strL));
            _cut.OffZ.AssignFormula(cut.OffZ.WrapFormula().AdaptTo(cut, _cut, strizL ?? strL));
            _cut = _cut.Clone() as CutNode;
          }
        }

        foreach (var side in data.GetElements(ElementTypes.MiddleSide))
        {
          if (Math.Abs(side.Z.Value + side.L.Value - mac.BasicInfo.Height) <= 30)
          {
            // The middle side's length is extended by the slope's rise between its X and the top's
            // X, using the same sign convention as the top.
            if (orientationH0)
              side.L.Formula += $"+([X]-[{side.RelPathTo(strop)}.X]+[T])*tan([{side.RelPathTo(data)}{parAng_Name}])";
            if (orientationH0_)
              side.L.Formula += $"-([X]-[{side.RelPathTo(strop)}.X])*tan([{side.RelPathTo(data)}{parAng_Name}])";
            // The middle side's cut copies the top's rotation and position by path, so it follows
            // the top's formulas.
            cut = side.Nodes.Add(new CutNode()) as CutNode;
            string path = cut.RelPathTo(strop);
            cut.RotY.Formula = $"[{path}.Ry]";
            cut.OffX.Formula = $"[{path}.X]";
            cut.OffY.Formula = $"[{path}.Y]";
            cut.OffZ.Formula = $"[{path}.Z]";
          }
        }
        // test is null when there is no top.
        HandleHorizontalsVar2(data, strop, test);
      }
    }

    /// <summary>
    /// Same variant as ProcessVar2H0Top, but the top, the element from GetVez and any mask pieces
    /// go through ProcessVar2H0Strop. The door cuts here also depend on the ZRZ parameter.
    /// </summary>
    void ProcessVar2H0()
    {
      NodeObject data = mac.NodeData;
      var parAng = settings.Var2.Number1;
      var parAng_Name = settings.Var2.Str1;
      var parHig2 = settings.Var2.Number2;
      var parHig2_Name = settings.Var2.Str2;
      var orientationH0 = settings.Var2.Orient1;
      var orientationH0_ = settings.Var2.Orient2;
      parAng = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Height - parHig2) / mac.BasicInfo.Width));
      data.Parameters.Add(new ParFloat(parAng_Name, false, false, $"atan(([H]-[{parHig2_Name}])/[W])", MtConvert.FormatUni(parAng, 5)));
      data.Parameters.Add(new ParFloat(parHig2_Name, false, false, "", MtConvert.FormatUni(parHig2)));
      var root = data;
      var bottom = data.GetElements(ElementTypes.Bottom).FirstOrDefault();
      var sideLeft = root.GetElements(ElementTypes.SideLeft).FirstOrDefault();
      var sideRight = data.GetElements(ElementTypes.SideRight).FirstOrDefault();
      var top = data.GetElements(ElementTypes.Top).FirstOrDefault();
      var back = data.GetElements(ElementTypes.Back).FirstOrDefault();
      var vez = GetVez(data, top);
      var cut = new CutNode();
      if (orientationH0)
      {
        cut.RotY.Formula = $"-[...{parAng_Name}]";
        cut.OffX.Formula = "POSW";
      }
      else
      {
        cut.RotY.Formula = $"[...{parAng_Name}]";
      }
      cut.OffZ.Formula = "POSH+[..Z]";

      var _parHig2 = data.Parameters[parHig2_Name] as ParFloat;
      data.SetParametersParent();
      sideLeft?.SetParametersParent();
      sideRight?.SetParametersParent();
      if (bottom != null)
      {
        var cutBottom = bottom.Nodes.Add(cut.Clone()) as CutNode;
        bottom.SetParametersParent();
        cutBottom.Act.Formula = _parHig2[cutBottom].str() + "=0.0";
      }
      if (sideLeft != null)
      {
        sideLeft.Nodes.Add(cut.Clone());
        if (orientationH0)
          sideLeft.Act.Formula = _parHig2[sideLeft].str() + ">0.0";
      }
      if (sideRight != null)
      {
        sideRight.Nodes.Add(cut.Clone());
        if (orientationH0_)
          sideRight.Act.Formula = _parHig2[sideRight].str() + ">0.0";
      }

      Formulizer test = null;
      if (top != null)
      {
        string oldZForm = top.Z.Formula;
        // This value is passed as the helper's updateX. X and Z are extended only when the top
        // does not reference the same coordinate of the GetVez element, and the reverse check
        // applies to that element below.
        bool orientationLeft = !IsReferencing(top, "X", vez, "X");
        bool updateZ = !IsReferencing(top, "Z", vez, "Z");
        // The sides go in as the helper's strL and strD, and the two flags as its orientationLeft
        // and orientationRight.
        ProcessVar2H0Strop(top, orientationH0, orientationH0_, sideLeft, sideRight,
          parAng_Name, orientationLeft, updateZ, bottom, _parHig2, true);
        test = Formulizer.Of(string.IsNullOrEmpty(oldZForm) ? top.Z.Formula : top.Z.Formula.Replace(oldZForm, ""));
      }
      if (vez != null)
      {
        bool orientationLeft = !IsReferencing(vez, "X", top, "X");
        bool updateZ = !IsReferencing(vez, "Z", top, "Z");
        ProcessVar2H0Strop(vez, orientationH0, orientationH0_, sideLeft, sideRight,
          parAng_Name, orientationLeft, updateZ, bottom, _parHig2, true);
      }
      var mask = GetMask(top);
      if (mask != null)
      {
        // Mask pieces are the first two children of the mask's first child node. They get no cuts,
        // no X shift, and the posw form of the Z change.
        var maskL = mask.Nodes[0].Nodes[0] as ElementNode;
        var maskR = mask.Nodes[0].Nodes[1] as ElementNode;
        ProcessVar2H0Strop(maskL, orientationH0, orientationH0_, sideLeft, sideRight,
          parAng_Name, false, true, bottom, _parHig2, false, true);
        ProcessVar2H0Strop(maskR, orientationH0, orientationH0_, sideLeft, sideRight,
          parAng_Name, false, true, bottom, _parHig2, false, true);
      }
       
      var ptr = data.Parameters[parAng_Name] as ParFloat;
      if (back != null)
      {
        CutNode cutBack;
        cutBack = back.Nodes.Add(new CutNode()) as CutNode;
        back.SetParametersParent();
        cutBack.SetParametersParent();
        if (orientationH0)
        {
          cutBack.RotY.AssignFormula(-ptr[cutBack]);
          cutBack.OffX.Formula = "POSW";
        }
        else
        {
          cutBack.RotY.AssignFormula(ptr[cutBack]);
        }

        var h = Formulizer.POSH() - (back.Z[cutBack] + back.L[cutBack]);
        cutBack.OffZ.AssignFormula(Formulizer.POSH() - Formulizer.RT.hip_pk_ang(h, ptr[cutBack]));
      }


      if (orientationH0)
      {
        var frontLeftRight = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
        if (frontLeftRight != null)
        {
          foreach (ComplexNode node in frontLeftRight.Nodes)
          {
            if (top != null && node.H.Formula.Contains(top.Name + ".Z"))
            {
              var complex = (mac.NodeData as PositionNode).FindFirstComplexNode(ComplexTypes.Corpus);
              if (complex != null)
              {
                var path = node.RelPathTo(complex);
                node.H.Formula = $"[{path}.Z]+[{path}.H]-[Z]";
              }
            }
          }
        }
      }
      var elementDoors = data.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop);
      {
        // cut still holds the template here, because the helper uses its own cut variable.
        var _cut = cut.Clone() as CutNode;
        foreach (var door in elementDoors)
        {
          if (Math.Abs(door.Z.Value + door.L.Value - mac.BasicInfo.Height) <= 30)
          {
            door.Nodes.Add(_cut);
            cut.SetParametersParent();
            _cut.SetParametersParent();
            // Unlike the Top variant, OffX is not adapted, so each clone keeps the template's
            // OffX.
            _cut.RotY.AssignFormula(cut.RotY.WrapFormula().AdaptTo(cut, _cut, sideLeft ?? sideRight));
            _cut.OffZ.AssignFormula(cut.OffZ.WrapFormula().AdaptTo(cut, _cut, sideLeft ?? sideRight));

            //  Высоты цапф ДС зависят от высоты кронштейна
            door.Parent.Parent.SetParametersParent();
            // OffZ is lowered further by hip_pk_ang of the ZRZ parameter on the door's grandparent
            // and the angle. Since it starts from the value assigned just above, the reduction is
            // applied once per door.
            _cut.OffZ.AssignFormula(_cut.OffZ.WrapFormula() - Formulizer.RT.hip_pk_ang(door.Parent.Parent.Parameters["ZRZ"][_cut], ptr[_cut]));

            _cut = _cut.Clone() as CutNode;
          }
        }
        foreach (var side in data.GetElements(ElementTypes.MiddleSide))
        {
          // The top must exist here; otherwise middle sides are left unchanged.
          if (top != null && Math.Abs(side.Z.Value + side.L.Value - mac.BasicInfo.Height) <= 30)
          {
            if (orientationH0)
              side.L.Formula += $"+([X]-[{side.RelPathTo(top)}.X]+[T])*tan([{side.RelPathTo(data)}{parAng_Name}])";
            if (orientationH0_)
              side.L.Formula += $"-([X]-[{side.RelPathTo(top)}.X])*tan([{side.RelPathTo(data)}{parAng_Name}])";
            cut = side.Nodes.Add(new CutNode()) as CutNode;
            string path = cut.RelPathTo(top);
            cut.RotY.Formula = $"[{path}.Ry]";
            cut.OffX.Formula = $"[{path}.X]";
            cut.OffY.Formula = $"[{path}.Y]";
            cut.OffZ.Formula = $"[{path}.Z]";
          }
        }
        HandleHorizontalsVar2(data, top, test);
      }
    }

    /// <summary>
    /// Tilts one horizontal piece by rewriting Ry, Z, X and L from the angle parameter on the
    /// piece's root, optionally adding slot cuts and a bottom cut. posw switches Z to a −POSW·tan
    /// term and drops the length's T·sin term. updateX and updateZ gate the X and Z changes.
    /// </summary>
    private void ProcessVar2H0Strop(ElementNode strop, 
      bool orientationLeft, bool orientationRight, 
      ElementNode strL, ElementNode strD, string parAng, 
      bool updateX, bool updateZ, ElementNode dno,
      ParFloat _parHig2, bool addCuts, bool posw=false)
    {
      if (addCuts)
      {
        //  Пазы
        var cut = new CutNode();
        // Slot cuts at the inner faces of both sides. The first one is at X+T of the first side
        // passed in, and the second at X of the other; a missing side gets no cut.
        if (strL != null)
        {
          cut = strop.Nodes.Add(cut.Clone()) as CutNode;
          var path = cut.RelPathTo(strL);
          cut.RotY.Value = 90;
          cut.OffX.Formula = $"[{path}.X]+[{path}.T]";
          cut.Side.Value = 1;
        }
        if (strD != null)
        {
          cut = new CutNode();
          cut = strop.Nodes.Add(cut.Clone()) as CutNode;
          cut.RotY.Value = 90;
          // This cut keeps the default Side, unlike the Side 1 cut at the first side.
          cut.OffX.Formula = $"[{cut.RelPathTo(strD)}.X]";
        }
      }

      var _parAng = strop.Root.Parameters[parAng] as ParFloat;
      strop.Root.SetParametersParent();
      strop.SetParametersParent();

      // The angle becomes a text reference as seen from the piece and is spliced into each formula
      // below.
      var ptr = _parAng[strop].str();
      if (orientationLeft)
      {
        strop.Ry.Formula = $"-{ptr}";
        if (updateZ)
        {
          if (posw)
          {
            // For example, POSW 600 at 45 degrees lowers Z by 600.
            strop.Z.Formula += $"-POSW*tan({ptr})";
          }
          else
          {
            strop.Z.Formula += $"+[T]-(POSW-({strop.X.Formula}))*tan({ptr})-[T]/cos({ptr})";
          }
        }
      }
      if (orientationRight)
      {
        // If both orientations are set, this Ry replaces the negated one set above.
        strop.Ry.Formula = $"{ptr}";
        if (updateZ && !posw)
        {
          strop.Z.Formula += $"+[T]-[T]*cos({ptr})-({strop.X.Formula})*tan({ptr})";
        }
        if (updateX)
          strop.X.Formula += $"-[T]*sin({ptr})";
      }
      if (!posw)
        strop.L.Formula += $"+[T]*sin({ptr})";
      // The division by cos applies in both modes, so mask pieces also lengthen along the slope.
      strop.L.Formula = $"({strop.L.Formula})/cos({ptr})";

      if (addCuts)
      {
        CutNode cut;
        if (dno != null)
        {
          strop.SetParametersParent();
          cut = new CutNode();
          cut = strop.Nodes.Add(cut.Clone()) as CutNode;
          cut.Act.Formula = _parHig2[cut].str() + "=0.0";
          // This bottom cut sits at the bottom's upper face, Z+T, whereas ProcessVar2H0Top uses
          // the bottom's Z alone.
          cut.OffZ.AssignFormula(dno.Z[cut] + dno.T[cut]);
          cut.Side.Value = 1;
        }
      }
    }
  }
}
