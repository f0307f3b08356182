/*
 * Builds the Var5 form of a cabinet model, a top that slopes down along one side, by cloning the
 * top as a tilted panel and adding cut planes to the sides, top, back, bottom, doors and shelves.
 * ProcessVar5 chooses one of three builders from the Var5 settings. The two builders here add the
 * size parameters to the mask node, take the first element of each type, and rewrite their formula
 * strings. They link the new cuts to each other through relative paths, so a later change to a
 * parameter moves every linked cut together. UpdateMaskVar4Right separately duplicates a mask and
 * splits its sides along one shared angled plane, with Side 1 on the copy and Side 0 on the
 * original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeMex;
using ElvoRix.MTpro;
using VelraLin;

namespace MTpro
{
	public partial class SpecialForms
	{
		/// <summary>
		/// Returns without change if mask, parAng or parOdmW is null; transformNodeX and
		/// transformNodeY are not checked. mask needs a parent, and its first child must hold two
		/// ElementNodes, because every "as" cast below is used without a check.
		/// </summary>
		private void UpdateMaskVar4Right(ComplexNode mask, ParFloat parAng, ParFloat parOdmW, ParFloat transformNodeX, ParFloat transformNodeY)
		{
			if (object.ReferenceEquals(mask, null) || object.ReferenceEquals(parAng, null) || object.ReferenceEquals(parOdmW, null))
			{
				return;
			}

			// The clone is taken before any cut exists, so the Side 1 cuts added to the copy below
			// are not on mask; mask gets its own Side 0 copies at the end.
			ComplexNode m = mask.Parent.Nodes.Add(mask.Clone()) as ComplexNode;
			ElementNode ln = m.Nodes[0].Nodes[0] as ElementNode;
			ElementNode rn = m.Nodes[0].Nodes[1] as ElementNode;
			ComplexNode mn = m.Nodes[0] as ComplexNode;

			ln.SetParametersParent();
			rn.SetParametersParent();

			// Keeps the left element's Y formula, resets it to the plain "[.Y]" reference, then
			// deletes every "[.Y]" from the kept text, leaving only the extra offset terms:
			// "[.Y]+20" becomes "+20".
			string lForm = ln.Y.Formula;
			ln.Y.Formula = "[.Y]";
			string lForm2wings = lForm.Replace(ln.Y.Formula, "");

			Formulizer f = Formulizer.Of(lForm2wings);
			// Rebinds the references in the offset from ln's context to mn's, because the text is
			// appended to mn's Y below.
			f.AdaptTo(ln, mn);

			mn.SetParametersParent();
			mn.X.AssignFormula(transformNodeX[mn]);
			mn.Y.AssignFormula(transformNodeY[mn]);
			// The left element's offset, cut from its Y above, goes onto the node it now sits at.
			mn.Y.Formula += f.str();

			// Rz is 90 minus the angle, so parAng 60 gives Rz 30. X and Y are then pulled back by
			// Formulizer.RT terms of ln's length and the angle.
			mn.Rz.AssignFormula(-parAng[mn] + 90);
			mn.X.AppendFormula(-Formulizer.RT.nk_hip_ang(ln.L[mn], parAng[mn]));
			mn.Y.AppendFormula(-Formulizer.RT.pk_hip_ang(ln.L[mn], parAng[mn]));

			CutNode ln2 = ln.Nodes.Add(new CutNode()) as CutNode;

			ln2.RotY.Value = 90;
			// RotZ is half of (90 - parAng): parAng 60 turns the cut 15 degrees, the half-angle
			// where the two parts meet.
			ln2.RotZ.AssignFormula((Formulizer.Of(90.0) - parAng[ln2]) / 2);
			// OffX starts at POSW and is pulled back by a term of parOdmW and the angle.
			ln2.OffX.AssignFormula(Formulizer.Of("POSW") - Formulizer.RT.nk_pk_ang(parOdmW[ln2], parAng[ln2]));
			ln2.OffY.Formula = "-POSD";
			ln2.Side.Value = 1;
			
            // The copy's right element gets the same Side 1 cut.
            rn.Nodes.Add(ln2.Clone());

			ElementNode ln3 = mask.Nodes[0].Nodes[0] as ElementNode;
			ElementNode rn3 = mask.Nodes[0].Nodes[1] as ElementNode;

			// A new clone with Side 0 goes on the original mask's left and right elements, so the
			// original keeps the opposite side of the same plane.
			ln2 = ln2.Clone() as CutNode;
			ln2.Side.Value = 0;
			ln3.Nodes.Add(ln2);
			rn3.Nodes.Add(ln2.Clone());

		}

		/// <summary>
		/// H0 runs only when Number3 is zero and rb3 is set. Otherwise Mitter selects the mitre
		/// builder, and the slant builder handles everything else. A non-zero Number3 with rb3 set
		/// still reaches ProcessVar5Miter when Mitter is set.
		/// </summary>
		private void ProcessVar5()
		{
			if (settings.Var5.Number3 == 0 && settings.Var5.rb3)
			{
				ProcessVar5H0();
			}
			else if (settings.Var5.Mitter)
			{
				ProcessVar5Miter();
			}
			else
			{
				ProcessVar5Slant();
			}
		}

		/// <summary>
		/// Builds the slope with a bottom height tb that may be zero. Act conditions make the
		/// side-end cuts apply only while tb &gt; 0 and the bottom cuts only while tb = 0, so the
		/// model switches form when the parameter changes.
		/// </summary>
		private void ProcessVar5H0()
		{
			NodeObject mask = mac.NodeData;

			double tw = settings.Var5.Number1;
			double th = settings.Var5.Number2;
			double tb = settings.Var5.Number3;
			bool left = settings.Var5.Orient1;
			bool right = settings.Var5.Orient2;

			string tw_str = settings.Var5.Str1;
			string th_str = settings.Var5.Str2;
			string tb_str = settings.Var5.Str3;

			// tw is the vertical drop and is derived as "POSH-[tb]": with POSH 720 and tb 0 the
			// slope falls the full 720. th is the horizontal run, and tb keeps its entered value.
			mask.Parameters.Add(new ParFloat(tw_str, false, false, "POSH-"+"["+tb_str+"]", MtConvert.FormatUni(tw)));
			mask.Parameters.Add(new ParFloat(th_str, false, false, "", MtConvert.FormatUni(th)));
			mask.Parameters.Add(new ParFloat(tb_str, false, false, "", MtConvert.FormatUni(tb)));

			// Indexing parBottomHeight by a node ([ln], [cn2]) yields a reference to tb valid from
			// that node's position.
			ParFloat parBottomHeight = mask.Parameters[tb_str] as ParFloat;

			mask.SetParametersParent();


			// Only the first element of each type is used, and any of them may be null.
			ElementNode ln = mask.GetElements(ElementTypes.SideLeft).FirstOrDefault();
			ElementNode rn = mask.GetElements(ElementTypes.SideRight).FirstOrDefault();
			ElementNode tp = mask.GetElements(ElementTypes.Top).FirstOrDefault();
			ElementNode bt = mask.GetElements(ElementTypes.Back).FirstOrDefault();
			ElementNode br = mask.GetElements(ElementTypes.Bottom).FirstOrDefault();
			CuboidNode tp2 = null;
			CutNode ln2 = null;
			CutNode rn2 = null;
			// Decides whether the top covers the side ends. This changes the top's length and
			// whether the sides are lengthened by the sloped panel's thickness.
			bool topOverSides = IsTopOverSides(mask);

			if (ln != null)
			{
				ln.SetParametersParent();
				if (left)
				{
					ln2 = ln.Nodes.Add(new CutNode()) as CutNode;
					// Cuts the side's top end at half of atan(th/tw): with tw 300 and th 400 that
					// is 53.13 / 2 ≈ 26.57 degrees. The side is also shortened by tw so it stops
					// where the slope begins.
					ln2.RotY.Formula = "atan([..." + th_str + "]/[..." + tw_str + "])/2";
					ln2.OffX.Formula = "[.X]";
					ln2.OffZ.Formula = "[.Z]+[.L]";
					ln.L.Formula += "-[.." + tw_str + "]";
					// The left side itself is active only while tb is above zero.
					ln.Act.Formula = parBottomHeight[ln].str() + ">0.0";
				}
			}
			if (rn != null)
			{
				rn.SetParametersParent();
				if (right)
				{
					rn2 = rn.Nodes.Add(new CutNode()) as CutNode;
					// Mirror of the left cut, with the opposite sign and measured from X + T.
					rn2.RotY.Formula = "-atan([..." + th_str + "]/[..." + tw_str + "])/2";
					rn2.OffX.Formula = "[.X]+[.T]";
					rn2.OffZ.Formula = "[.Z]+[.L]";
					rn.L.Formula += "-[.." + tw_str + "]";
					rn.Act.AssignFormula(parBottomHeight[rn] > Formulizer.Of(0.0));
				}
			}
			if (tp != null)
			{
				if (left)
				{
					// For a left slope the top starts th further in. For a right slope it is
					// shortened by th. Either way the width th is left for the sloped panel.
					tp.X.Formula = "[.X]+[.." + th_str + "]";
					if (topOverSides)
					{
						tp.L.Formula = "POSW-[X]";
					}
				}
				if (right)
				{
					tp.L.Formula = "POSW-[X]-[.." + th_str + "]";
				}

				// tp2 is cloned before cn1 is added to tp, so cn1 is not copied; tp3Cn1 below
				// follows it by path instead. toTopRelPath lets tp2's Z follow tp's thickness.
				tp2 = tp.Parent.Nodes.Add(tp.Clone()) as CuboidNode;

				string toTopRelPath = TreeIO.GetRelPath(tp2.FullPath, tp.FullPath, true);
				CutNode cn1 = tp.Nodes.Add(new CutNode()) as CutNode;

				if (topOverSides)
				{
					EnableRwb(tp2);
					EnableRwb(tp2);
					tp2.SetParametersParent();
					if (left)
					{
						ln.SetParametersParent();
						// When the top covers the sides, each side keeps its current length
						// formula plus the sloped panel's thickness.
						ln.L.AssignFormula(ln.L.WrapFormula() + tp2.T[rn]);
					}
					if (right)
					{
						rn.SetParametersParent();
						rn.L.AssignFormula(rn.L.WrapFormula() + tp2.T[rn]);
					}
				}

				if (left)
				{
					if (topOverSides)
					{
						tp.L.Formula = "POSW-[X]";
					}
					// Tilts tp2 by -atan(tw/th), drops it by tw and offsets it by its own
					// thickness. With tw 300, th 400 and T 18: Ry ≈ -36.87, so X ≈ 10.8 and Z gets
					// -300 + tp.T - 14.4.
					tp2.X.Formula = "-[T]*sin([Ry])";
					tp2.Z.Formula += "-[.." + tw_str + "]+[" + toTopRelPath + ".T]-[T]*cos([Ry])";
					tp2.Ry.Formula = "-atan([.." + tw_str + "]/[.." + th_str + "])";

					// Trims tp's end at 90 minus half of atan(tw/th): 90 - 18.43 = 71.57 degrees
					// for 300 and 400.
					cn1.RotY.Formula = "90-atan([..." + tw_str + "]/[..." + th_str + "])/2";
					cn1.OffX.Formula = "[.X]";
					cn1.OffZ.Formula = "[.Z]+[.T]";
					cn1.Side.Value = 1;

					// cn2 reads ln2's rotation and offsets through path references, so the side
					// and the sloped panel are cut on one plane. ln2 exists only if ln was found.
					CutNode cn2 = tp2.Nodes.Add(new CutNode()) as CutNode;
					string lnCn1RelPath = TreeIO.GetRelPath(cn2.FullPath, ln2.FullPath, true);
					cn2.RotY.Formula = "[" + lnCn1RelPath + ".RotY]";
					cn2.OffX.Formula = "[" + lnCn1RelPath + ".OffX]";
					cn2.OffY.Formula = "[" + lnCn1RelPath + ".OffY]";
					cn2.OffZ.Formula = "[" + lnCn1RelPath + ".OffZ]";
					cn2.Side.Value = 1;
					cn2.SetParametersParent();
					cn2.Act.Formula = parBottomHeight[cn2].str() + ">0.0";

					if (topOverSides)
					{
						// With tb = 0 the sloped panel is cut at the bottom's Z when the top
						// covers the sides, otherwise at the bottom's upper face Z + T.
						br.SetParametersParent();
						cn2 = tp2.Nodes.Add(new CutNode()) as CutNode;
						cn2.SetParametersParent();
						cn2.OffZ.AssignFormula(br.Z[cn2]);
						cn2.Side.Value = 1;
						cn2.Act.Formula = parBottomHeight[cn2].str() + "=0.0";
					}
					else
					{
						br.SetParametersParent();
						CutNode cn3 = tp2.Nodes.Add(new CutNode()) as CutNode;
						cn3.SetParametersParent();
						cn3.OffZ.AssignFormula(br.Z[cn3] + br.T[cn3]);
						cn3.Side.Value = 1;
						cn3.Act.Formula = parBottomHeight[cn3].str() + "=0.0";
					}

					if (topOverSides)
					{
						// The bottom is cut by tp2's own plane with Side 0, so the two panels
						// meet.
						CutNode cn4 = br.Nodes.Add(new CutNode()) as CutNode;
						cn4.SetParametersParent();
						tp2.SetParametersParent();
						cn4.OffX.AssignFormula(tp2.X[cn4]);
						cn4.OffY.AssignFormula(tp2.Y[cn4]);
						cn4.OffZ.AssignFormula(tp2.Z[cn4]);
						cn4.RotY.AssignFormula(tp2.Ry[cn4]);
						cn4.Side.Value = 0;
						cn4.Act.Formula = parBottomHeight[cn4].str() + "=0.0";
					}
					else
					{
						CutNode cn4 = br.Nodes.Add(new CutNode()) as CutNode;
						cn4.SetParametersParent();
						tp2.SetParametersParent();
						// Without topOverSides the plane's OffX moves back by a hip_nk_ang term of
						// tp2's thickness and angle.
						cn4.OffX.AssignFormula(tp2.X[cn4] - Formulizer.RT.hip_nk_ang(tp2.T[cn4], -tp2.Ry[cn4]));
						cn4.OffY.AssignFormula(tp2.Y[cn4]);
						cn4.OffZ.AssignFormula(tp2.Z[cn4]);
						cn4.RotY.AssignFormula(tp2.Ry[cn4]);
						cn4.Side.Value = 0;
						cn4.Act.Formula = parBottomHeight[cn4].str() + "=0.0";
					}
				}
				if (right)
				{
					// Right slope: tp2 starts at POSW - th and tilts by +atan(tw/th), the mirror
					// of the left case.
					tp2.X.Formula = "POSW-[.." + th_str + "]-[T]*sin([Ry])";
					tp2.Z.Formula += "+[" + toTopRelPath + ".T]-[T]*cos([Ry])";
					tp2.Ry.Formula = "atan([.." + tw_str + "]/[.." + th_str + "])";

					cn1.RotY.Formula = "-90+atan([..." + tw_str + "]/[..." + th_str + "])/2";
					cn1.OffX.Formula = "[.X]+[.L]";
					cn1.OffZ.Formula = "[.Z]+[.T]";
					cn1.Side.Value = 1;

					CutNode cn2 = tp2.Nodes.Add(new CutNode()) as CutNode;
					string rnCn1RelPath = TreeIO.GetRelPath(cn2.FullPath, rn2.FullPath, true);
					cn2.RotY.Formula = "[" + rnCn1RelPath + ".RotY]";
					cn2.OffX.Formula = "[" + rnCn1RelPath + ".OffX]";
					cn2.OffY.Formula = "[" + rnCn1RelPath + ".OffY]";
					cn2.OffZ.Formula = "[" + rnCn1RelPath + ".OffZ]";
					cn2.Side.Value = 1;
					cn2.SetParametersParent();
					// Same conditions as the left branch, built as Formulizer comparisons instead
					// of strings.
					cn2.Act.AssignFormula(parBottomHeight[cn2] > Formulizer.Of(0.0));
					if (topOverSides)
					{
						br.SetParametersParent();
						cn2 = tp2.Nodes.Add(new CutNode()) as CutNode;
						cn2.SetParametersParent();
						cn2.OffZ.AssignFormula(br.Z[cn2]);
						cn2.Side.Value = 1;
						cn2.Act.AssignFormula(parBottomHeight[cn2] == 0);
					}
					else
					{
						br.SetParametersParent();
						CutNode cn3 = tp2.Nodes.Add(new CutNode()) as CutNode;
						cn3.SetParametersParent();
						cn3.OffZ.AssignFormula(br.Z[cn3] + br.T[cn3]);
						cn3.Side.Value = 1;
						cn3.Act.AssignFormula(parBottomHeight[cn3] == 0);
					}

					if (topOverSides)
					{
						CutNode cn4 = br.Nodes.Add(new CutNode()) as CutNode;
						cn4.SetParametersParent();
						tp2.SetParametersParent();
						cn4.OffX.AssignFormula(tp2.X[cn4]);
						cn4.OffY.AssignFormula(tp2.Y[cn4]);
						cn4.OffZ.AssignFormula(tp2.Z[cn4]);
						cn4.RotY.AssignFormula(tp2.Ry[cn4]);
						cn4.Side.Value = 0;
						cn4.Act.AssignFormula(parBottomHeight[cn4] == 0);
					}
					else
					{
						CutNode cn4 = br.Nodes.Add(new CutNode()) as CutNode;
						cn4.SetParametersParent();
						tp2.SetParametersParent();
						cn4.OffX.AssignFormula(tp2.X[cn4] - Formulizer.RT.hip_nk_ang(tp2.T[cn4], -tp2.Ry[cn4]));
						cn4.OffY.AssignFormula(tp2.Y[cn4]);
						cn4.OffZ.AssignFormula(tp2.Z[cn4]);
						cn4.RotY.AssignFormula(tp2.Ry[cn4]);
						cn4.Side.Value = 0;
						cn4.Act.AssignFormula(parBottomHeight[cn4] == 0);
					}
				}

				// tp3Cn1 follows cn1 by path, so tp and tp2 share one end cut. tp2's length is the
				// hypotenuse: sqrt(300² + 400²) = 500.
				CutNode tp3Cn1 = tp2.Nodes.Add(new CutNode()) as CutNode;
				string tp1Cn1RelPath = TreeIO.GetRelPath(tp3Cn1.FullPath, cn1.FullPath, true);
				tp3Cn1.RotY.Formula = "[" + tp1Cn1RelPath + ".RotY]";
				tp3Cn1.OffX.Formula = "[" + tp1Cn1RelPath + ".OffX]";
				tp3Cn1.OffY.Formula = "[" + tp1Cn1RelPath + ".OffY]";
				tp3Cn1.OffZ.Formula = "[" + tp1Cn1RelPath + ".OffZ]";
				tp2.L.Formula = "sqrt([.." + tw_str + "]*[.." + tw_str + "]+[.." + th_str + "]*[.." + th_str + "])";
			}

			// The back is cut at tp2's angle. When both orientations are set, only the left
			// offsets are used.
			if (bt != null && tp2 != null)
			{
				CutNode cn5 = new CutNode();
				cn5 = bt.Nodes.Add(cn5) as CutNode;
				string toTopNode2RelPath = TreeIO.GetRelPath(cn5.FullPath, tp2.FullPath, true);
				cn5.RotY.Formula = "[" + toTopNode2RelPath + ".Ry]";

				if (left)
				{
					// OffX is th plus the gap between the back's top (Z + L) and POSH, times tan
					// of half the slope angle.
					cn5.OffX.Formula = "[...." + th_str + "]+(POSH-([.Z]+[.L]))*tan(atan([...." + tw_str + "]/[...." + th_str + "])/2)";
					cn5.OffZ.Formula += "[.Z]+[.L]";
				}
				else if (right)
				{
					cn5.OffX.Formula += "POSW-[...." + th_str + "]-(POSH-([.Z]+[.L]))*tan(atan([...." + tw_str + "]/[...." + th_str + "])/2)";
					cn5.OffZ.Formula += "[.Z]+[.L]";

				}
			}

			//DOOR remap
			foreach (ElementNode dor in mask.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop))
			{
				//Transformace z vrchu

				if (tp2 != null && Math.Abs((dor.Z.Value + dor.L.Value) - mac.BasicInfo.Height) <= 30.0d)
				{
					// A door whose top is within 30 of the cabinet height and which spans x = th
					// is cut at tp2's angle, tw below its top.
					if (left && dor.X.Value < th && (dor.X.Value + dor.W.Value) >= th)
					{
						CutNode cnr1 = dor.Nodes.Add(new CutNode()) as CutNode;
						string cnr1RelPath = cnr1.RelPathTo(tp2);
						cnr1.RotY.Formula = "[" + cnr1RelPath + ".Ry]";
						cnr1.OffX.Formula = "[.X]";
						cnr1.OffY.Formula = "[.Y]";
						cnr1.OffZ.Formula = "[.Z]+[.L]-[" + cnr1.RelPathTo(mask) + tw_str + "]";
					}
					//transformace z boku
					if (right && dor.X.Value <= (mac.BasicInfo.Width - th) && (dor.X.Value + dor.W.Value) > (mac.BasicInfo.Width - th))
					{
						// The right-hand door test spans Width - th, and the cut is placed at the
						// door's far edge X + W.
						CutNode cnr1 = dor.Nodes.Add(new CutNode()) as CutNode;
						string cnr1RelPath = cnr1.RelPathTo(tp2);
						cnr1.RotY.Formula = "[" + cnr1RelPath + ".Ry]";
						cnr1.OffX.Formula = "[.X]+[.W]";
						cnr1.OffY.Formula = "[.Y]";
						cnr1.OffZ.Formula = "[.Z]+[.L]-[" + cnr1.RelPathTo(mask) + tw_str + "]";
					}
				}
				// Every door is passed on afterwards, whether or not it was cut here.
				remapFrontForVar5(left, mac, dor, ln, tp);
            }

			//Attachments Polici & dno ze spodu
			List<ElementNode> pols = mask.GetElements(ElementTypes.MiddleBottom, ElementTypes.Shelf);

			// The plane cuts are skipped if GetElements returns null or no inclined top exists.
			if (pols != null && tp2 != null)
			{
				tp2.SetParametersParent();
				foreach (ElementNode pol in pols)
				{
					//Transformace roviny polic                
					CutNode cnr1 = pol.Nodes.Add(new CutNode()) as CutNode;
					cnr1.SetParametersParent();
					// Each shelf and middle bottom gets a cut on tp2's plane, using its angle, X
					// and Z, so it stops under the slope.
					cnr1.RotY.AssignFormula(tp2.Ry[cnr1]);
					cnr1.OffX.AssignFormula(tp2.X[cnr1]);
					cnr1.OffZ.AssignFormula(tp2.Z[cnr1]);
				}
			}
		}

		/// <summary>
		/// Builds the same slope without switching on bottom height. With rb1, tw and th are
		/// entered directly. With rb3, tw comes from POSH minus tb. With neither flag set, it
		/// returns before touching the model. No Act conditions or bottom cuts are added.
		/// </summary>
		private void ProcessVar5Miter()
		{
			NodeObject mask = mac.NodeData;
			double tw = settings.Var5.Number1;
			double th = settings.Var5.Number2;
			double tb = settings.Var5.Number3;

			bool left = settings.Var5.Orient1;
			bool right = settings.Var5.Orient2;

			bool ovr1 = settings.Var5.rb1;
			bool ovr3 = settings.Var5.rb3;

			string tw_str = settings.Var5.Str1;
			string th_str = settings.Var5.Str2;
			string tb_str = settings.Var5.Str3;

			if (ovr1)
			{
				mask.Parameters.Add(new ParFloat(tw_str, false, false, "", MtConvert.FormatUni(tw)));
				mask.Parameters.Add(new ParFloat(th_str, false, false, "", MtConvert.FormatUni(th)));
			}
			else if (ovr3)
			{
				mask.Parameters.Add(new ParFloat(tw_str, false, false, "POSH-" + "[" + tb_str + "]", MtConvert.FormatUni(tw)));
				mask.Parameters.Add(new ParFloat(th_str, false, false, "", MtConvert.FormatUni(th)));
				mask.Parameters.Add(new ParFloat(tb_str, false, false, "", MtConvert.FormatUni(tb)));
			}
			else
			{
				return;
			}

			ElementNode ln = mask.GetElements(ElementTypes.SideLeft).FirstOrDefault();
			ElementNode rn = mask.GetElements(ElementTypes.SideRight).FirstOrDefault();
			ElementNode tp = mask.GetElements(ElementTypes.Top).FirstOrDefault();
			ElementNode bt = mask.GetElements(ElementTypes.Back).FirstOrDefault();
			CuboidNode tp2 = null;
			CutNode ln2 = null;
			CutNode rn2 = null;
			bool topOverSides = IsTopOverSides(mask);

			if (ln != null)
			{
				if (left)
				{
					ln2 = ln.Nodes.Add(new CutNode()) as CutNode;
					ln2.RotY.Formula = "atan([..." + th_str + "]/[..." + tw_str + "])/2";
					ln2.OffX.Formula = "[.X]";
					ln2.OffZ.Formula = "[.Z]+[.L]";
					ln.L.Formula += "-[.." + tw_str + "]";
				}
			}
			if (rn != null)
			{
				if (right)
				{
					rn2 = rn.Nodes.Add(new CutNode()) as CutNode;
					rn2.RotY.Formula = "-atan([..." + th_str + "]/[..." + tw_str + "])/2";
					rn2.OffX.Formula = "[.X]+[.T]";
					rn2.OffZ.Formula = "[.Z]+[.L]";
					rn.L.Formula += "-[.." + tw_str + "]";
				}
			}
			if (tp != null)
			{
				if (left)
				{
					tp.X.Formula = "[.X]+[.." + th_str + "]";
					if (topOverSides)
					{
						tp.L.Formula = "POSW-[X]";
					}
				}
				if (right)
				{
					tp.L.Formula = "POSW-[X]-[.." + th_str + "]";
				}

				tp2 = tp.Parent.Nodes.Add(tp.Clone()) as CuboidNode;
				// Cuts copied from tp are removed, so only the cuts added below act on tp2.
				tp2.Nodes.RemoveAll(n => n is CutNode);

				string toTopRelPath = TreeIO.GetRelPath(tp2.FullPath, tp.FullPath, true);
				CutNode cn1 = tp.Nodes.Add(new CutNode()) as CutNode;

				if (topOverSides)
				{
					EnableRwb(tp2);
					tp2.SetParametersParent();
					if (left)
					{
						ln.SetParametersParent();
						// The existing side length gets tp2's thickness added, as in the H0
						// builder.
						ln.L.AssignFormula(ln.L.WrapFormula() + tp2.T[rn]);
					}
					if (right)
					{
						rn.SetParametersParent();
						rn.L.AssignFormula(rn.L.WrapFormula() + tp2.T[rn]);
					}
				}

				if (left)
				{
					tp2.X.Formula = "-[T]*sin([Ry])";
					tp2.Z.Formula += "-[.." + tw_str + "]+[" + toTopRelPath + ".T]-[T]*cos([Ry])";
					tp2.Ry.Formula = "-atan([.." + tw_str + "]/[.." + th_str + "])";

					cn1.RotY.Formula = "90-atan([..." + tw_str + "]/[..." + th_str + "])/2";
					cn1.OffX.Formula = "[.X]";
					cn1.OffZ.Formula = "[.Z]+[.T]";
					cn1.Side.Value = 1;

					CutNode cn2 = tp2.Nodes.Add(new CutNode()) as CutNode;
					string lnCn1RelPath = TreeIO.GetRelPath(cn2.FullPath, ln2.FullPath, true);
					cn2.RotY.Formula = "[" + lnCn1RelPath + ".RotY]";
					cn2.OffX.Formula = "[" + lnCn1RelPath + ".OffX]";
					cn2.OffY.Formula = "[" + lnCn1RelPath + ".OffY]";
					cn2.OffZ.Formula = "[" + lnCn1RelPath + ".OffZ]";
					cn2.Side.Value = 1;
				}
				if (right)
				{
					tp2.X.Formula = "POSW-[.." + th_str + "]-[T]*sin([Ry])";
					tp2.Z.Formula += "+[" + toTopRelPath + ".T]-[T]*cos([Ry])";
					tp2.Ry.Formula = "atan([.." + tw_str + "]/[.." + th_str + "])";

					cn1.RotY.Formula = "-90+atan([..." + tw_str + "]/[..." + th_str + "])/2";
					cn1.OffX.Formula = "[.X]+[.L]";
					cn1.OffZ.Formula = "[.Z]+[.T]";
					cn1.Side.Value = 1;

					CutNode cn2 = tp2.Nodes.Add(new CutNode()) as CutNode;
					string rnCn1RelPath = TreeIO.GetRelPath(cn2.FullPath, rn2.FullPath, true);
					cn2.RotY.Formula = "[" + rnCn1RelPath + ".RotY]";
					cn2.OffX.Formula = "[" + rnCn1RelPath + ".OffX]";
					cn2.OffY.Formula = "[" + rnCn1RelPath + ".OffY]";
					cn2.OffZ.Formula = "[" + rnCn1RelPath + ".OffZ]";
					cn2.Side.Value = 1;
				}

				CutNode tp3Cn1 = tp2.Nodes.Add(new CutNode()) as CutNode;
				string tp1Cn1RelPath = TreeIO.GetRelPath(tp3Cn1.FullPath, cn1.FullPath, true);
				tp3Cn1.RotY.Formula = "[" + tp1Cn1RelPath + ".RotY]";
				tp3Cn1.OffX.Formula = "[" + tp1Cn1RelPath + ".OffX]";
				tp3Cn1.OffY.Formula = "[" + tp1Cn1RelPath + ".OffY]";
				tp3Cn1.OffZ.Formula = "[" + tp1Cn1RelPath + ".OffZ]";
				tp2.L.Formula = "sqrt([.." + tw_str + "]*[.." + tw_str + "]+[.." + th_str + "]*[.." + th_str + "])";
			}

			// The back cut is built as in the H0 builder.
			if (bt != null && tp2 != null)
			{
				CutNode cn5 = new CutNode();
				cn5 = bt.Nodes.Add(cn5) as CutNode;
				string toTopNode2RelPath = TreeIO.GetRelPath(cn5.FullPath, tp2.FullPath, true);
				cn5.RotY.Formula = "[" + toTopNode2RelPath + ".Ry]";

				if (left)
				{
					cn5.OffX.Formula = "[...." + th_str + "]+(POSH-([.Z]+[.L]))*tan(atan([...." + tw_str + "]/[...." + th_str + "])/2)";
					cn5.OffZ.Formula += "[.Z]+[.L]";
				}
				else if (right)
				{
					cn5.OffX.Formula += "POSW-[...." + th_str + "]-(POSH-([.Z]+[.L]))*tan(atan([...." + tw_str + "]/[...." + th_str + "])/2)";
					cn5.OffZ.Formula += "[.Z]+[.L]";
				}
			}

			//DOOR remap
			foreach (ElementNode dor in mask.GetElements(ElementTypes.DoorLeft, ElementTypes.DoorRight, ElementTypes.DoorDrop))
			{
				//Transformace z vrchu

				if (tp2 != null && Math.Abs((dor.Z.Value + dor.L.Value) - mac.BasicInfo.Height) <= 30.0d)
				{
					if (left && dor.X.Value < th && (dor.X.Value + dor.W.Value) >= th)
					{
						CutNode cnr1 = dor.Nodes.Add(new CutNode()) as CutNode;
						string cnr1RelPath = cnr1.RelPathTo(tp2);
						cnr1.RotY.Formula = "[" + cnr1RelPath + ".Ry]";
						cnr1.OffX.Formula = "[.X]";
						cnr1.OffY.Formula = "[.Y]";
						cnr1.OffZ.Formula = "[.Z]+[.L]-[" + cnr1.RelPathTo(mask) + tw_str + "]";
					}
					//transformace z boku
					if (right && dor.X.Value <= (mac.BasicInfo.Width - th) && (dor.X.Value + dor.W.Value) > (mac.BasicInfo.Width - th))
					{
						CutNode cnr1 = dor.Nodes.Add(new CutNode()) as CutNode;
						string cnr1RelPath = cnr1.RelPathTo(tp2);
						cnr1.RotY.Formula = "[" + cnr1RelPath + ".Ry]";
						cnr1.OffX.Formula = "[.X]+[.W]";
						cnr1.OffY.Formula = "[.Y]";
						cnr1.OffZ.Formula = "[.Z]+[.L]-[" + cnr1.RelPathTo(mask) + tw_str + "]";
					}
				}
				remapFrontForVar5(left, mac, dor, ln, tp);
            }

			//Ostatni atributy na tělese ze spodu
			List<ElementNode> pols = mask.GetElements(ElementTypes.MiddleBottom, ElementTypes.Shelf);

			// The shelf and middle-bottom plane cuts are built as in the H0 builder.
			if (pols != null && tp2 != null)
			{
				tp2.SetParametersParent();
				foreach (ElementNode pol in pols)
				{
					//Transformace roviny polic,sokloveho panelu atp.
					CutNode cnr1 = pol.Nodes.Add(new CutNode()) as CutNode;
					cnr1.SetParametersParent();
					cnr1.RotY.AssignFormula(tp2.Ry[cnr1]);
					cnr1.OffX.AssignFormula(tp2.X[cnr1]);
					cnr1.OffZ.AssignFormula(tp2.Z[cnr1]);
				}
			}
		}
	}
}
