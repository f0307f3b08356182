/*
 * Applies a sloped top to the cabinet tree in mac.NodeData, using the angle, height and
 * orientation values in settings.Var2. Both entry points first add the angle parameter to the
 * root. They then add angled cut nodes to the sides, back, doors and middle sides, and rewrite the
 * formulas of the top, the Bar element and two cover screws so they follow the slope.
 * ProcessVar2Slant reshapes these parts with Var2SlantStrop; ProcessVar2Miter uses Var2MiterStrop,
 * and its returned cuts may replace the top's own. Both capture the text appended to the top's Z
 * formula and finish with HandleHorizontalsVar2, which subtracts that delta wherever shelves and
 * bottoms refer to the top's Z.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoRix.MTpro;
using VelraLin;
using MelbeMex;


namespace MTpro
{
	public partial class SpecialForms
	{
		void ProcessVar2Slant()
		{
			var root = mac.NodeData;

			// When rb1 is set, the angle is taken as given in Number1; otherwise it is derived
			// from the cabinet height, the Number2 height and the width.
			double h = settings.Var2.Number1;
			string pH = settings.Var2.Str1;
			bool hormir1 = settings.Var2.rb1;

			double h3 = settings.Var2.Number2;
			string pH3 = settings.Var2.Str2;
			bool orientationLeft = settings.Var2.Orient1;
			bool orientationRight = settings.Var2.Orient2;


			// A given angle is stored with an empty formula; a derived one keeps a formula on [H],
			// [W] and the pH3 parameter, so it follows later size changes.
			if (hormir1)
				root.Parameters.Add(new ParFloat(pH, false, false, "", MtConvert.FormatUni(h, 5)));
			else
			{
				// Example: Height 800, h3 500, Width 600 gives atan(300 / 600) = atan(0.5), about
				// 26.565 degrees.
				h = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Height - h3) / mac.BasicInfo.Width));
				root.Parameters.Add(new ParFloat(pH, false, false, "atan(([H]-[" + pH3 + "])/[W])", MtConvert.FormatUni(h, 5)));
				root.Parameters.Add(new ParFloat(pH3, false, false, "", MtConvert.FormatUni(h3)));
			}


			var corpus = root;
			ElementNode leftSide = root.GetElements(ElementTypes.SideLeft).FirstOrDefault();
			ElementNode rightSide = root.GetElements(ElementTypes.SideRight).FirstOrDefault();
			ElementNode top = root.GetElements(ElementTypes.Top).FirstOrDefault();
			ElementNode back = root.GetElements(ElementTypes.Back).FirstOrDefault();
			ElementNode vez = GetVez(root, top);

			// This cut is a template: copies go to each side here and, after adaptation, to the
			// doors below. Left orientation negates the rotation and moves the cut to POSW.
			CutNode belveSlantingCut = new CutNode();
			if (orientationLeft)
			{
				belveSlantingCut.RotY.Formula = "-[..." + pH + "]";
				belveSlantingCut.OffX.Formula = "POSW";
			}
			else
				belveSlantingCut.RotY.Formula = "[..." + pH + "]";
			belveSlantingCut.OffZ.Formula = "POSH+[..Z]";

			if (leftSide != null)
				leftSide.Nodes.Add(belveSlantingCut.Clone());
			if (rightSide != null)
				rightSide.Nodes.Add(belveSlantingCut.Clone());

			Formulizer horStrLZDelta = null;
			if (top != null)
			{
				var oldZ = top.Z.Formula;
				// If top's X or Z already refers to the Bar's X or Z, it inherits that value once
				// the Bar is reshaped, so appending the slope terms again would count them twice.
				bool updateX = !IsReferencing(top, "X", vez, "X");
				bool updateZ = !IsReferencing(top, "Z", vez, "Z");
				Var2SlantStrop(top, orientationLeft, orientationRight, leftSide, rightSide, pH, updateX, updateZ, true);
				// The delta is only the text Var2SlantStrop appended: the new formula with the old
				// text removed, or the whole formula when there was none. Example: "[a]" becoming
				// "[a]+[T]-..." gives "+[T]-...".
				horStrLZDelta = Formulizer.Of(string.IsNullOrEmpty(oldZ) ? top.Z.Formula : top.Z.Formula.Replace(oldZ, ""));
			}
			if (vez != null)
			{
				bool updateX = !IsReferencing(vez, "X", top, "X");
				bool updateZ = !IsReferencing(vez, "Z", top, "Z");
				Var2SlantStrop(vez, orientationLeft, orientationRight, leftSide, rightSide, pH, updateX, updateZ, true);
			}

			ComplexNode mask = GetMask(top);
			if (mask != null)
			{
				// The first two children of the mask's first child are treated as screws: Z is
				// updated, X is not, no cuts are added, and posw selects the POSW-based Z term.
				var screw1 = mask.Nodes[0].Nodes[0] as ElementNode;
				var screw2 = mask.Nodes[0].Nodes[1] as ElementNode;
				Var2SlantStrop(screw1, orientationLeft, orientationRight, leftSide, rightSide, pH, false, true, false, true);
				Var2SlantStrop(screw2, orientationLeft, orientationRight, leftSide, rightSide, pH, false, true, false, true);
			}

			// This lookup relies on the pH parameter added at the start of the method.
			ParFloat hRy = root.Parameters[pH] as ParFloat;

			if (back != null)
			{
				// Parameter parents are set before any parameter is indexed with cut.
				var cut = back.Nodes.Add(new CutNode()) as CutNode;
				back.SetParametersParent();
				cut.SetParametersParent();

				if (orientationLeft)
				{
					cut.RotY.AssignFormula(-hRy[cut]);
					cut.OffX.Formula = "POSW";
				}
				else
					cut.RotY.AssignFormula(hRy[cut]);

				// offZ is the distance from POSH down to the back's upper edge (Z + L); hip_pk_ang
				// combines it with the angle to set the cut height.
				var offZ = Formulizer.POSH() - (back.Z[cut] + back.L[cut]);
				cut.OffZ.AssignFormula(Formulizer.POSH() - Formulizer.RT.hip_pk_ang(offZ, hRy[cut]));
			}

			// Only with left orientation, each front whose height refers to the top's Z is
			// re-expressed as the corpus top (Z + H) minus the front's own Z, using the first
			// Corpus node found.
			if (orientationLeft)
			{
				var fronts = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
				if (fronts != null)
					foreach (ComplexNode front in fronts.Nodes)
					{
						if (top != null && front.H.Formula.Contains(top.Name + ".Z"))
						{
							var corp = (mac.NodeData as PositionNode).FindFirstComplexNode(ComplexTypes.Corpus);
							if (corp != null)
							{
								var relCorpPath = front.RelPathTo(corp);
								front.H.Formula = "[" + relCorpPath + ".Z]+[" + relCorpPath + ".H]-[Z]";
							}
						}
					}
			}

			var doors = root.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop);
			var cloneBelveCut = belveSlantingCut.Clone() as CutNode;
			foreach (ElementNode door in doors)
			{
				// Only doors whose upper edge is within 30 of the cabinet height get a cut.
				// Example: height 720, Z 100, L 615 gives 715, off by 5, so the cut is added.
				if (Math.Abs((door.Z.Value + door.L.Value) - mac.BasicInfo.Height) <= 30)
				{
					door.Nodes.Add(cloneBelveCut);
					belveSlantingCut.SetParametersParent();
					cloneBelveCut.SetParametersParent();

					// The template's formulas are rewritten relative to the door's cut, using the
					// left side or, if it is missing, the right side for the adaptation.
					cloneBelveCut.RotY.AssignFormula(belveSlantingCut.RotY.WrapFormula().AdaptTo(belveSlantingCut, cloneBelveCut, leftSide != null ? leftSide : rightSide));
					cloneBelveCut.OffZ.AssignFormula(belveSlantingCut.OffZ.WrapFormula().AdaptTo(belveSlantingCut, cloneBelveCut, leftSide != null ? leftSide : rightSide));

					door.Parent.Parent.SetParametersParent();
					// The door's grandparent must have parameter parents set before its ZRZ
					// parameter is indexed; that value then lowers OffZ through hip_pk_ang.
					cloneBelveCut.OffZ.AssignFormula(cloneBelveCut.OffZ.WrapFormula() - Formulizer.RT.hip_pk_ang(door.Parent.Parent.Parameters["ZRZ"][cloneBelveCut], hRy[cloneBelveCut]));
					cloneBelveCut = cloneBelveCut.Clone() as CutNode;
				}
			}

			var middle = root.GetElements(ElementTypes.MiddleSide);
			if (middle != null)
				foreach (ElementNode shelf in middle)
					if (top != null && Math.Abs((shelf.Z.Value + shelf.L.Value) - mac.BasicInfo.Height) <= 30)
					{
						// A middle side reaching the top is lengthened or shortened by its
						// horizontal distance from the top's X times tan of the angle; the left
						// case also adds [T].
						if (orientationLeft)
							shelf.L.Formula += "+([X]-[" + shelf.RelPathTo(top) + ".X]+[T])*tan([" + shelf.RelPathTo(root) + pH + "])";
						if (orientationRight)
							shelf.L.Formula += "-([X]-[" + shelf.RelPathTo(top) + ".X])*tan([" + shelf.RelPathTo(root) + pH + "])";

						// The added cut copies the top's position and Y rotation by reference, so
						// it follows later changes to the top.
						var shelfCut = shelf.Nodes.Add(new CutNode()) as CutNode;
						var relTop = shelfCut.RelPathTo(top);
						shelfCut.RotY.Formula = "[" + relTop + ".Ry]";
						shelfCut.OffX.Formula = "[" + relTop + ".X]";
						shelfCut.OffY.Formula = "[" + relTop + ".Y]";
						shelfCut.OffZ.Formula = "[" + relTop + ".Z]";
					}
			HandleHorizontalsVar2(root, top, horStrLZDelta);

		}

		/// <summary>
		/// Walks every node from root, by default the root of par's node, and calls the visitor for
		/// each parameter whose formula refers to par's node and name.
		/// </summary>
		void VisitReferencingNodes(Parameter par, ParameterVisitor parameterVisitor, NodeObject root = null)
		{
			if (root == null)
				root = par.Parent.Root;
			root.Visit(node =>
			{
				if (node.Parameters == null) return;
				node.SetParametersParent();
				foreach (Parameter param in node.Parameters)
					if (IsReferencing(param.Parent, param.Name, par.Parent, par.Name))
						parameterVisitor(param);
			});
		}

		/// <summary>
		/// Splits each formula component at its last dot: the part up to and including the dot is a
		/// path resolved from elem1, the rest is the parameter name. Example: "A.B.X" gives path
		/// "A.B." and name "X". A component without a dot gives an empty path. True only when the
		/// name matches par2 and the path resolves to the very node elem2.
		/// </summary>
		static bool IsReferencing(NodeObject elem1, string par1, NodeObject elem2, string par2)
		{
			if (elem1 == null || elem2 == null) return false; 
			if (!elem1.Parameters.Contains(par1) || !elem2.Parameters.Contains(par2)) return false;

			Parameter p = elem1.Parameters[par1];

			foreach (string f in Parameter.ExtractFormulaComponents(p.Formula))
			{
				int parInd = f.LastIndexOf('.');
				string nodePath = f.Substring(0, parInd + 1);
				string param = f.Substring(parInd + 1);
				if (param != par2) continue;
				NodeObject node = elem1.GetRelPathNode(nodePath);
				if (node == elem2) return true;
			}

			return false;
		}

		ElementNode GetVez(NodeObject root, ElementNode strop)
		{
			// The first Bar element is kept only when it shares strop's parent. With a null strop
			// it is kept only if its own parent is null.
			ElementNode vez = root.GetElements(ElementTypes.Bar).FirstOrDefault();
			if (vez != null && vez.Parent != strop?.Parent) vez = null;
			return vez;
		}

		/// <summary>
		/// With addCuts, two 90-degree cuts are placed at the inner faces of the sides: at the left
		/// side's X + T with Side 1, and at the right side's X. Ry is then set to the angle, Z and
		/// X get slope terms, and L becomes its length along the slope.
		/// </summary>
		void Var2SlantStrop(ElementNode strop, bool orientationLeft, bool orientationRight, ElementNode strL, ElementNode strD, string parAng, bool updateX, bool updateZ, bool addCuts, bool posw = false)
		{
			string relStrL;
			if (addCuts && strL != null)
			{
				CutNode bp = new CutNode();
				bp = strop.Nodes.Add(bp.Clone()) as CutNode;
				relStrL = TreeIO.GetRelPath(bp.FullPath, strL.FullPath);
				bp.RotY.Value = 90;
				bp.OffX.Formula = "[" + relStrL + ".X]+[" + relStrL + ".T]";
				bp.Side.Value = 1;
			}
			if (addCuts && strD != null)
			{
				CutNode bp = new CutNode();
				bp = strop.Nodes.Add(bp.Clone()) as CutNode;
				bp.RotY.Value = 90;
				bp.OffX.Formula = "[" + TreeIO.GetRelPath(bp.FullPath, strD.FullPath) + ".X]";
			}

			relStrL = strL != null ? TreeIO.GetRelPath(strop.FullPath, strL.FullPath) : null;
			var relStrD = strD != null ? TreeIO.GetRelPath(strop.FullPath, strD.FullPath) : null;

			// hNum is the text of a reference from strop to the root's angle parameter; the root
			// and strop parameter parents are set first so the reference can be built.
			var hRy = strop.Root.Parameters[parAng] as ParFloat;
			strop.Root.SetParametersParent();
			strop.SetParametersParent();
			string hNum = hRy[strop].str();


			if (orientationLeft)
			{
				strop.Ry.Formula = "-" + hNum;
				if (updateZ)
				{
					if (posw)
						strop.Z.Formula += "-(POSW)*tan(" + hNum + ")";
					else
						strop.Z.Formula += "+[T]-(POSW-(" + strop.X.Formula + "))*tan(" + hNum + ")-[T]/cos(" + hNum + ")";
				}
			}
			// If both orientation flags are set, this branch runs last and its Ry formula replaces
			// the left one.
			if (orientationRight)
			{
				strop.Ry.Formula = hNum;
				if (updateZ)
					if (!posw)
						strop.Z.Formula += "+[T]-[T]*cos(" + hNum + ")-(" + strop.X.Formula + ")*tan(" + hNum + ")";
				if (updateX)
					strop.X.Formula += "-[T]*sin(" + hNum + ")";
			}
			// Example for L: 600 with T 18 at 30 degrees becomes (600 + 9) / cos 30, about 703.2.
			// With posw the T * sin term is left out.
			if (posw == false)
				strop.L.Formula += "+[T]*sin(" + hNum + ")";

			strop.L.Formula = "(" + strop.L.Formula + ")/cos(" + hNum + ")";

		}

		/// <summary>
		/// Returns early when there is no top or no element list; otherwise stropZ comes from the
		/// top update and is set.
		/// </summary>
		void HandleHorizontalsVar2(NodeObject root, ElementNode strop, Formulizer stropZ)
		{
			List<ElementNode> elements = root.GetElements(ElementTypes.MiddleBottom, ElementTypes.Shelf);
			if (elements == null || strop == null) return;

			// The Z delta is adapted from the node it was last adapted to, starting at strop,
			// whose Z formula it came from.
			NodeObject lastAdapt = strop;
			foreach (var node in elements)
			{
				node.SetParametersParent();
				node.Parent.SetParametersParent();
				foreach (Parameter p in node.Parameters)
					lastAdapt = UpdateStropZ(strop, p, stropZ, lastAdapt);
				foreach (Parameter p in node.Parent.Parameters)
					lastAdapt = UpdateStropZ(strop, p, stropZ, lastAdapt);

				// Each horizontal also gets a cut that copies the top's X, Y, Z and Ry, with Side
				// 0.
				CutNode cut = node.Nodes.Add(new CutNode()) as CutNode;
				cut.SetParametersParent();
				cut.OffX.AssignFormula(strop.X[cut]);
				cut.OffY.AssignFormula(strop.Y[cut]);
				cut.OffZ.AssignFormula(strop.Z[cut]);
				cut.RotY.AssignFormula(strop.Ry[cut]);
				cut.Side.Value = 0;
			}
		}

		NodeObject UpdateStropZ(NodeObject strop, Parameter p, Formulizer stropZ, NodeObject lastAdapt)
		{
			// Matching is by substring, so a node whose name ends with strop's name also matches.
			string refStr = strop.Name + ".Z]";
			if (p.Formula == null || !p.Formula.Contains(refStr))
				return lastAdapt;

			string zDelta = stropZ.AdaptTo(lastAdapt, p.Parent, null).str();
			int refStrInd = p.Formula.IndexOf(refStr) + refStr.Length;

			// From the first match, the search walks back to the opening bracket to take the whole
			// reference. Example: "[..Top.Z]+18" gives container "[..Top.Z]", which becomes
			// "([..Top.Z]-(delta))"; Replace rewrites every identical occurrence.
			int containerBegin = refStrInd - 1;
			while (p.Formula[containerBegin] != '[')
				containerBegin--;
			string container = p.Formula.Substring(containerBegin, refStrInd - containerBegin);
			if (!container.Contains(refStr)) return lastAdapt;

			string newContainer = "(" + container + "-(" + zDelta + "))";
			p.Formula = p.Formula.Replace(container, newContainer);

			// Returning the parameter's node lets the next adaptation start from where this delta
			// was last expressed; unchanged parameters keep the previous lastAdapt.
			return p.Parent;
		}

		void ProcessVar2Miter()
		{
			var root = mac.NodeData;

			double h = settings.Var2.Number1;
			string pH = settings.Var2.Str1;
			bool hormir1 = settings.Var2.rb1;

			double h3 = settings.Var2.Number2;
			string pH3 = settings.Var2.Str2;
			bool orientationLeft = settings.Var2.Orient1;
			bool orientationRight = settings.Var2.Orient2;

			if (hormir1)
				root.Parameters.Add(new ParFloat(pH, false, false, "", MtConvert.FormatUni(h, 5)));
			else
			{
				h = MtConvert.RadToDeg(Math.Atan((mac.BasicInfo.Height - h3) / mac.BasicInfo.Width));
				root.Parameters.Add(new ParFloat(pH, false, false, "atan(([H]-[" + pH3 + "])/[W])", MtConvert.FormatUni(h, 5)));
				root.Parameters.Add(new ParFloat(pH3, false, false, "", MtConvert.FormatUni(h3)));
			}


			var corpus = root;
			ElementNode leftSide = root.GetElements(ElementTypes.SideLeft).FirstOrDefault();
			ElementNode rightSide = root.GetElements(ElementTypes.SideRight).FirstOrDefault();
			ElementNode top = root.GetElements(ElementTypes.Top).FirstOrDefault();
			ElementNode back = root.GetElements(ElementTypes.Back).FirstOrDefault();
			ElementNode vez = GetVez(root, top);

			CutNode belveSlantingCut = new CutNode();
			if (orientationLeft)
			{
				belveSlantingCut.RotY.Formula = "-[..." + pH + "]";
				belveSlantingCut.OffX.Formula = "POSW";
			}
			else
				belveSlantingCut.RotY.Formula = "[..." + pH + "]";
			belveSlantingCut.OffZ.Formula = "POSH+[..Z]";

			// Each side gets the template cut only when its own orientation flag is off. For
			// example, left orientation alone adds it to the right side only.
			bool addCutsLeft = !orientationLeft;
			bool addCutsRight = !orientationRight;
			if (leftSide != null)
				if (addCutsLeft)
					leftSide.Nodes.Add(belveSlantingCut.Clone());
			if (rightSide != null)
				if (addCutsRight)
					rightSide.Nodes.Add(belveSlantingCut.Clone());

			List<CutNode> vezStropCuts = null;
			List<CutNode> stropVezCuts = null;
			Formulizer horStrLZDelta = null;

			if (top != null)
			{
				var oldZ = top.Z.Formula;
				bool updateX = !IsReferencing(top, "X", vez, "X");
				bool updateZ = !IsReferencing(top, "Z", vez, "Z");
				vezStropCuts = Var2MiterStrop(top, root, orientationLeft, orientationRight, leftSide, rightSide, pH, updateX, updateZ, true);
				horStrLZDelta = Formulizer.Of(string.IsNullOrEmpty(oldZ) ? top.Z.Formula : top.Z.Formula.Replace(oldZ, ""));
			}
			if (vez != null)
			{
				bool updateX = !IsReferencing(vez, "X", top, "X");
				bool updateZ = !IsReferencing(vez, "Z", top, "Z");
				stropVezCuts = Var2MiterStrop(vez, root, orientationLeft, orientationRight, leftSide, rightSide, pH, updateX, updateZ, true);
			}

			// determine which cuts are better 
			if (stropVezCuts != null && IsReferencing(top, "Z", vez, "Z"))
			{
				// The cuts made for the top are removed, and copies of the Bar's cuts are added in
				// their place. With a null top, IsReferencing returns false and this block is
				// skipped.
				foreach (CutNode c in vezStropCuts)
					top.Nodes.Remove(c);
				top.Nodes.AddRange(stropVezCuts.Select(c => c.Clone()).ToList());
			}

			ComplexNode mask = GetMask(top);
			if (mask != null)
			{
				var screw1 = mask.Nodes[0].Nodes[0] as ElementNode;
				var screw2 = mask.Nodes[0].Nodes[1] as ElementNode;
				Var2MiterStrop(screw1, root, orientationLeft, orientationRight, leftSide, rightSide, pH, false, true, false, true);
				Var2MiterStrop(screw2, root, orientationLeft, orientationRight, leftSide, rightSide, pH, false, true, false, true);
			}

			ParFloat hRy = root.Parameters[pH] as ParFloat;

			if (back != null)
			{
				var cut = back.Nodes.Add(new CutNode()) as CutNode;
				back.SetParametersParent();
				cut.SetParametersParent();
				
				if (orientationLeft)
				{
					cut.RotY.AssignFormula(-hRy[cut]);
					cut.OffX.Formula = "POSW";
				}
				else
					cut.RotY.AssignFormula(hRy[cut]);

				cut.OffZ.Formula = "[.Z]+[.L]";
				var offZ = Formulizer.POSH() - (back.Z[cut] + back.L[cut]);
				cut.OffZ.AssignFormula(Formulizer.POSH() - Formulizer.RT.hip_pk_ang(offZ, hRy[cut]));
			}

			if (orientationLeft)
			{
				var fronts = (mac.NodeData as PositionNode).GetCommonNode(CommonNodeNames.Fronts);
				if (fronts != null)
					foreach (ComplexNode front in fronts.Nodes)
					{
						if (top != null && front.H.Formula.Contains(top.Name + ".Z"))
						{
							var corp = (mac.NodeData as PositionNode).FindFirstComplexNode(ComplexTypes.Corpus);
							if (corp != null)
							{
								var relCorpPath = front.RelPathTo(corp);
								front.H.Formula = "[" + relCorpPath + ".Z]+[" + relCorpPath + ".H]-[Z]";
							}
						}
					}
			}

			var doors = root.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop);
			var cloneBelveCut = belveSlantingCut.Clone() as CutNode;
			foreach (ElementNode door in doors)
			{
				if (Math.Abs((door.Z.Value + door.L.Value) - mac.BasicInfo.Height) <= 30)
				{
					door.Nodes.Add(cloneBelveCut);
					belveSlantingCut.SetParametersParent();
					cloneBelveCut.SetParametersParent();

					cloneBelveCut.RotY.AssignFormula(belveSlantingCut.RotY.WrapFormula().AdaptTo(belveSlantingCut, cloneBelveCut, leftSide != null ? leftSide : rightSide));
					cloneBelveCut.OffZ.AssignFormula(belveSlantingCut.OffZ.WrapFormula().AdaptTo(belveSlantingCut, cloneBelveCut, leftSide != null ? leftSide : rightSide));

					door.Parent.Parent.SetParametersParent();
					cloneBelveCut.OffZ.AssignFormula(cloneBelveCut.OffZ.WrapFormula() - Formulizer.RT.hip_pk_ang(door.Parent.Parent.Parameters["ZRZ"][cloneBelveCut], hRy[cloneBelveCut]));
					cloneBelveCut = belveSlantingCut.Clone() as CutNode;
				}
			}

			foreach (ElementNode shelf in root.GetElements(ElementTypes.MiddleSide))
				if (top != null && Math.Abs((shelf.Z.Value + shelf.L.Value) - mac.BasicInfo.Height) <= 30)
				{
					if (orientationLeft)
						shelf.L.Formula += "+([X]-[" + shelf.RelPathTo(top) + ".X]+[T])*tan([" + shelf.RelPathTo(root) + pH + "])";
					if (orientationRight)
						shelf.L.Formula += "-([X]-[" + shelf.RelPathTo(top) + ".X])*tan([" + shelf.RelPathTo(root) + pH + "])";

					var shelfCut = shelf.Nodes.Add(new CutNode()) as CutNode;
					var relTop = shelfCut.RelPathTo(top);
					shelfCut.RotY.Formula = "[" + relTop + ".Ry]";
					shelfCut.OffX.Formula = "[" + relTop + ".X]";
					shelfCut.OffY.Formula = "[" + relTop + ".Y]";
					shelfCut.OffZ.Formula = "[" + relTop + ".Z]";
				}
			HandleHorizontalsVar2(root, top, horStrLZDelta);
		}

		ComplexNode GetMask(ElementNode strop)
		{
			// A null strop gives null; otherwise this is the first ComplexNode under the root
			// whose name contains the fixed text.
			return strop?.Root.FirstOrNull<ComplexNode>(cn => { return cn.Name.Contains("Pokrivne"); });
		}
    }
}
