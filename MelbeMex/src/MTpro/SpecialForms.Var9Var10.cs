/*
 * Adds slanted cutting to a cabinet's node tree for two special forms, using formulas that stay
 * tied to named angle and height parameters. For Var9, ProcessVar9 validates thicknesses, stores
 * the angle parameter on the root and hands it to either ProcessVar9Regular or ProcessVar9Miter.
 * Those two methods add rotated cuts to the sides, top and bottom, and widen, rotate and shift the
 * back. ProcessVar10 reads its inputs from settings.Var10 and adds a tilted cut through the sides.
 * It adds a new cuboid beside the top that follows the slope, plus matching cuts on top, bottom,
 * back and nearby middle sides.
 */
using System.Linq;

namespace MTpro
{
	public partial class SpecialForms
	{

		/// <summary>
		/// Entry point for Var9. The angle is either taken as given or derived from the macro's
		/// Depth, Width and hig2. The resulting parameter is passed by reference to the helper, so
		/// every later formula names it rather than copying its value.
		/// </summary>
		public static void ProcessVar9(ElvoRix.MTpro.MTproMacro mac, ElvoRix.MTpro.NodeObject root, double ang, string parAng, bool useAng, double hig2, string parHig2, bool orientationLeft, bool orientationRight, bool miter)
		{
			if (miter)
			{
				ElvoRix.MTpro.ElementNode sl = root.GetElements(MelbeMex.ElementTypes.SideLeft).FirstOrDefault();
				ElvoRix.MTpro.ElementNode sr = root.GetElements(MelbeMex.ElementTypes.SideRight).FirstOrDefault();
				ElvoRix.MTpro.ElementNode bck = root.GetElements(MelbeMex.ElementTypes.Back).FirstOrDefault();
				if (bck != null && (sl != null || sr != null))
				{
					double tBack = bck.T.Value;
					// When both sides exist, the left side's thickness is the one compared with
					// the back.
					double tSide = (sl != null ? sl : sr).T.Value;
					// With a mitered joint the back and the side are cut together, so unequal
					// thicknesses stop the whole variant before any parameter or node is added.
					if (!ElvoRix.Compare.IsEqual(tBack, tSide))
					{
						System.Windows.Forms.MessageBox.Show("Varianta ni izvedljiva, če hrbet ni enake debeline kot leva (desna) stranica");
						return;
					}
				}
			}

			ElvoRix.MTpro.ParFloat parF;

			// In the fixed-angle branch only the angle parameter is added, and parHig2 is never
			// created here.
			if (useAng)
			{
				parF = new ElvoRix.MTpro.ParFloat(parAng, false, false, "", VelraLin.MtConvert.FormatUni(ang, 5));
				root.Parameters.Add(parF);
			}
			else
			{
				// Example: Depth 600, hig2 300 and Width 600 give atan(300/600) ≈ 26.56505
				// degrees, stored with five decimals. The formula string repeats the same
				// computation with [D], [W] and the hig2 parameter, so the angle follows later
				// size changes.
				ang = VelraLin.MtConvert.RadToDeg(System.Math.Atan((mac.BasicInfo.Depth - hig2) / mac.BasicInfo.Width));
				parF = new ElvoRix.MTpro.ParFloat(parAng, false, false, "atan(([D]-[" + parHig2 + "])/[W])", VelraLin.MtConvert.FormatUni(ang, 5));
				root.Parameters.Add(parF);
				root.Parameters.Add(new ElvoRix.MTpro.ParFloat(parHig2, false, false, "", VelraLin.MtConvert.FormatUni(hig2)));
			}
			// Runs after the new parameters are added, so the later formulas built against root
			// can resolve them.
			root.SetParametersParent();



			if (miter)
			{
				ProcessVar9Miter(root, orientationLeft, orientationRight, parF);
				return;
			}
			

			ProcessVar9Regular(root, orientationLeft, orientationRight, parF);
		}



		/// <summary>
		/// Builds the non-mitered cut set. The same template cut goes on each side, top and bottom,
		/// and the back gets two vertical end cuts. The back's width, X, Y and Z rotation are then
		/// rewritten as formulas of the angle.
		/// </summary>
		private static void ProcessVar9Regular(ElvoRix.MTpro.NodeObject root, bool orientationLeft, bool orientationRight, ElvoRix.MTpro.ParFloat parAng)
		{
			ElvoRix.MTpro.ElementNode sideL = root.GetElements(MelbeMex.ElementTypes.SideLeft).FirstOrDefault();
			ElvoRix.MTpro.ElementNode sideR = root.GetElements(MelbeMex.ElementTypes.SideRight).FirstOrDefault();
			ElvoRix.MTpro.ElementNode top = root.GetElements(MelbeMex.ElementTypes.Top).FirstOrDefault();
			ElvoRix.MTpro.ElementNode bot = root.GetElements(MelbeMex.ElementTypes.Bottom).FirstOrDefault();
			ElvoRix.MTpro.ElementNode bck = root.GetElements(MelbeMex.ElementTypes.Back).FirstOrDefault();

			// Template cut tipped upright by RotX -90. Its Z rotation refers to the angle
			// parameter, positive or negative depending on orientation. Each element receives its
			// own clone, so later edits to one copy leave the others untouched.
			ElvoRix.MTpro.CutNode cN = new ElvoRix.MTpro.CutNode();
			cN.RotX.Value = -90;

			if (orientationLeft)
			{
				cN.RotZ.Formula = "[..."+parAng.Name+"]";
				cN.OffX.Formula = "POSW";
			}
			else
			{
				cN.RotZ.Formula = "-[..." + parAng.Name + "]";
				cN.OffX.Formula = "0";
			}

			if (sideL != null)
			{
				sideL.Nodes.Add(cN.Clone(), false);
			}

			if (sideR != null)
			{
				sideR.Nodes.Add(cN.Clone(), false);
			}

			// Decides whether the back's thickness is added to the side positions or left out of
			// them in the offsets below.
			bool backBehindSides = IsBackBehindSides(root);

			if (top != null)
			{
				top.SetParametersParent();
				if (bck != null)
					bck.SetParametersParent();

				ElvoRix.MTpro.CutNode cNT = cN.Clone() as ElvoRix.MTpro.CutNode;
				top.Nodes.Add(cNT, false);
				if (!backBehindSides && bck != null)
				{
					// Shifts the cut by the back's thickness measured along the slant. Example: T
					// 18 at 30 degrees gives -18 / 0.866 ≈ -20.78.
					cNT.OffY.AssignFormula(-bck.T[cNT] / ElvoRix.MTpro.Formulizer.Cos(parAng[cNT]));
				}
			}

			if (bot != null)
			{
				bot.SetParametersParent();

				ElvoRix.MTpro.CutNode cNB = cN.Clone() as ElvoRix.MTpro.CutNode;
				bot.Nodes.Add(cNB, false);
				if (!backBehindSides && bck != null)
				{
					cNB.OffY.AssignFormula(-bck.T[cNB] / ElvoRix.MTpro.Formulizer.Cos(parAng[cNB]));
				}
			}

			// The back is fitted between both sides, so it is left as it is when one is missing.
			if (bck != null && sideL != null && sideR != null)
			{
				sideL.SetParametersParent();
				sideR.SetParametersParent();
				bck.SetParametersParent();

				// Extra width given to the back, computed as fifty times the left side's thickness
				// relative to the back. It is added to W below and half of it is taken off X, so
				// the back grows by the same amount on both ends.
				ElvoRix.MTpro.Formulizer dist = sideL.T.RelTo(bck) * 50;
				cN = new ElvoRix.MTpro.CutNode();
				cN.SetParametersParent();
				cN = bck.Nodes.Add(cN.Clone(), false) as ElvoRix.MTpro.CutNode;
				cN.RotY.Value = 90;
				cN.Side.Value = 0;
				// Right-end cut on the back (Side 0) at the right side's X. The thickness is added
				// only when the back sits behind the sides.
				cN.OffX.AssignFormula(sideR.X.RelTo(cN));
				if (backBehindSides)
				{
					cN.OffX.AppendFormula(sideR.T[cN]);
				}


				cN = new ElvoRix.MTpro.CutNode();
				cN.SetParametersParent();
				cN = bck.Nodes.Add(cN.Clone(), false) as ElvoRix.MTpro.CutNode;
				cN.RotY.Value = 90;
				cN.Side.Value = 1;
				// Left-end cut (Side 1) at the left side's X. Here the left thickness is added
				// only when the back is not behind the sides, the opposite case to the right end.
				cN.OffX.AssignFormula(sideL.X[cN]);
				if (!backBehindSides)
				{
					cN.OffX.AppendFormula(sideL.T[cN]);
				}

				bck.W.AssignFormula(bck.W.WrapFormula() + dist);

				// For left orientation the back is rotated by +angle, and its Y is lowered by the
				// horizontal run across the sides times tan(angle).
				if (orientationLeft)
				{
					bck.Rz.AssignFormula(parAng[bck]);
					
					bck.X.AssignFormula(bck.X.WrapFormula() - (dist / 2));
					// Run from the left side's outer face to the right side's outer face plus half
					// the extra width. When the back is behind the sides, the left thickness is
					// left out.
					ElvoRix.MTpro.Formulizer xDiff = sideR.X.RelTo(bck) + sideR.T.RelTo(bck) - (sideL.X.RelTo(bck) + sideL.T.RelTo(bck)) + dist / 2;
					if (backBehindSides)
					{
						xDiff = sideR.X.RelTo(bck) + sideR.T.RelTo(bck) - (sideL.X.RelTo(bck)) + dist / 2;
					}
					// Example: a run of 500 at 26.565 degrees has tan 0.5, so Y drops by 250.
					ElvoRix.MTpro.Formulizer yDiff = xDiff * ElvoRix.MTpro.Formulizer.Tan(parAng[bck]);
					bck.Y.AssignFormula(bck.Y.WrapFormula() - yDiff);

					if (backBehindSides)
					{
						// Behind-sides case: adds the difference between hip_pk_ang of the
						// thickness at the angle and the plain thickness.
						bck.Y.AppendFormula(ElvoRix.MTpro.Formulizer.RT.hip_pk_ang(bck.T[null], parAng[bck]) - bck.T[null]);
					}
				}
				else
				{
					bck.Rz.AssignFormula(-parAng[bck]);

					// For right orientation with the back behind the sides, only this Y term is
					// added. The method then returns before the X shift and the tan-based Y change
					// below.
					if (backBehindSides)
					{
						bck.Y.AppendFormula(ElvoRix.MTpro.Formulizer.RT.hip_pk_ang(bck.T[null], parAng[bck]) - bck.T[null]);
						return;
					}

					bck.X.AssignFormula(bck.X.WrapFormula() - dist / 2);

					// Y change is the left thickness times tan(angle), less half the extra width
					// times tan(angle).
					ElvoRix.MTpro.Formulizer yDiff = sideL.T[bck] * ElvoRix.MTpro.Formulizer.Tan(parAng[bck]);
					yDiff -= dist / 2 * ElvoRix.MTpro.Formulizer.Tan(parAng[bck]);

					bck.Y.AssignFormula(bck.Y.WrapFormula() - yDiff);
				}
			}

		}


		/// <summary>
		/// Mitered variant. The sides get a full-height cut only on the end opposite the
		/// orientation. The back and one side then share a miter plane that is computed once on the
		/// back and copied to the side.
		/// </summary>
		private static void ProcessVar9Miter(ElvoRix.MTpro.NodeObject root, bool orientationLeft, bool orientationRight, ElvoRix.MTpro.ParFloat parAng)
		{
			ElvoRix.MTpro.ElementNode sideL = root.GetElements(MelbeMex.ElementTypes.SideLeft).FirstOrDefault();
			ElvoRix.MTpro.ElementNode sideR = root.GetElements(MelbeMex.ElementTypes.SideRight).FirstOrDefault();
			ElvoRix.MTpro.ElementNode top = root.GetElements(MelbeMex.ElementTypes.Top).FirstOrDefault();
			ElvoRix.MTpro.ElementNode bot = root.GetElements(MelbeMex.ElementTypes.Bottom).FirstOrDefault();
			ElvoRix.MTpro.ElementNode bck = root.GetElements(MelbeMex.ElementTypes.Back).FirstOrDefault();

			ElvoRix.MTpro.CutNode cN = new ElvoRix.MTpro.CutNode();
			cN.RotX.Value = -90;

			if (orientationLeft)
			{
				cN.RotZ.Formula = "[..." + parAng.Name + "]";
				cN.OffX.Formula = "POSW";
			}
			else
			{
				cN.RotZ.Formula = "-[..." + parAng.Name + "]";
				cN.OffX.Formula = "0";
			}

			// The left side is cut only for right orientation, and the right side only for left
			// orientation.
			if (sideL != null)
			{
				if (orientationRight)
				{
					sideL.Nodes.Add(cN.Clone(), false);
				}
			}

			if (sideR != null)
			{
				if (orientationLeft)
				{
					sideR.Nodes.Add(cN.Clone(), false);
				}
			}

			if (top != null)
			{
				top.SetParametersParent();
				if (bck != null)
					bck.SetParametersParent();

				ElvoRix.MTpro.CutNode cNT = cN.Clone() as ElvoRix.MTpro.CutNode;
				top.Nodes.Add(cNT, false);
				// Unlike the regular variant, top and bottom are always offset by the back's
				// slanted thickness whenever a back exists.
				if (bck != null)
					cNT.OffY.AssignFormula(-bck.T[cNT] / ElvoRix.MTpro.Formulizer.Cos(parAng[cNT]));
			}

			if (bot != null)
			{
				bot.SetParametersParent();

				ElvoRix.MTpro.CutNode cNB = cN.Clone() as ElvoRix.MTpro.CutNode;
				bot.Nodes.Add(cNB, false);
				if (bck != null)
					cNB.OffY.AssignFormula(-bck.T[cNB] / ElvoRix.MTpro.Formulizer.Cos(parAng[cNB]));
			}

			// The back is fitted between both sides, so it is left as it is when one is missing.
			if (bck != null && sideL != null && sideR != null)
			{
				sideL.SetParametersParent();
				sideR.SetParametersParent();
				bck.SetParametersParent();

				// Same extra back width as in the regular variant: fifty times the left thickness,
				// with half of it taken off X further down.
				ElvoRix.MTpro.Formulizer dist = sideL.T.RelTo(bck) * 50;

				// Only the end that is not mitered gets a square vertical cut: the right end for
				// left orientation, the left end otherwise.
				if (orientationLeft)
				{
					cN = new ElvoRix.MTpro.CutNode();
					cN.SetParametersParent();
					cN = bck.Nodes.Add(cN.Clone(), false) as ElvoRix.MTpro.CutNode;
					cN.RotY.Value = 90;
					cN.Side.Value = 0;
					cN.OffX.AssignFormula(sideR.X.RelTo(cN));
				}
				else
				{
					cN = new ElvoRix.MTpro.CutNode();
					cN.SetParametersParent();
					cN = bck.Nodes.Add(cN.Clone(), false) as ElvoRix.MTpro.CutNode;
					cN.RotY.Value = 90;
					cN.Side.Value = 1;
					cN.OffX.AssignFormula(sideL.X[cN] + sideL.T[cN]);
				}

				bck.W.AssignFormula(bck.W.WrapFormula() + dist);

				if (orientationLeft)
				{
					bck.Rz.AssignFormula(parAng[bck]);

					bck.X.AssignFormula(bck.X.WrapFormula() - (dist / 2));
					ElvoRix.MTpro.Formulizer xDiff = sideR.X.RelTo(bck) + sideR.T.RelTo(bck) - (sideL.X.RelTo(bck) + sideL.T.RelTo(bck)) + dist / 2;
					ElvoRix.MTpro.Formulizer yDiff = xDiff * ElvoRix.MTpro.Formulizer.Tan(parAng[bck]);

					bck.Y.AssignFormula(bck.Y.WrapFormula() - yDiff);
				}
				else
				{
					bck.Rz.AssignFormula(-parAng[bck]);

					bck.X.AssignFormula(bck.X.WrapFormula() - dist / 2);

					ElvoRix.MTpro.Formulizer yDiff = sideL.T[bck] * ElvoRix.MTpro.Formulizer.Tan(parAng[bck]);
					yDiff -= dist / 2 * ElvoRix.MTpro.Formulizer.Tan(parAng[bck]);

					bck.Y.AssignFormula(bck.Y.WrapFormula() - yDiff);
				}


				// Builds the miter cut on the back. Its rotation comes from a triangle whose sides
				// are the side and back thicknesses measured along the slant.
				if (orientationLeft)
				{
					cN = new ElvoRix.MTpro.CutNode();
					cN.SetParametersParent();
					cN = bck.Nodes.Add(cN.Clone(), false) as ElvoRix.MTpro.CutNode;
					cN.RotY.Value = 90;

					// a and b are the slanted thicknesses and gama is 90 minus the angle. c
					// follows from the law of cosines, and beta is the angle opposite a. Example:
					// angle 0 with equal thicknesses gives gama 90, c = a·√2 and beta = acos(1/√2)
					// = 45 degrees.
					ElvoRix.MTpro.Formulizer a = sideL.T[cN] / ElvoRix.MTpro.Formulizer.Cos(parAng[cN]);
					ElvoRix.MTpro.Formulizer b = bck.T[cN] / ElvoRix.MTpro.Formulizer.Cos(parAng[cN]);
					ElvoRix.MTpro.Formulizer gama = ElvoRix.MTpro.Formulizer.Of(90) - parAng[cN];
					ElvoRix.MTpro.Formulizer c = ElvoRix.MTpro.Formulizer.Func("sqrt", a * a + b * b - a * b * ElvoRix.MTpro.Formulizer.Cos(gama) * 2);
					ElvoRix.MTpro.Formulizer beta = ElvoRix.MTpro.Formulizer.Func("acos", (b * b + c * c - a * a) / (b * c * 2));

					cN.RotZ.AssignFormula(beta);
					cN.Side.Value = 1;
					cN.OffX.AssignFormula(sideL.X[cN] + sideL.T[cN]);
					// Y offset is the run across both sides times tan(angle), plus the back's
					// slanted thickness, applied downward.
					ElvoRix.MTpro.Formulizer yDiff = ((sideR.X[cN] + sideR.T[cN]) - (sideL.X[cN] + sideL.T[cN])) * ElvoRix.MTpro.Formulizer.Tan(parAng[cN]);
					yDiff += bck.T[cN] / ElvoRix.MTpro.Formulizer.Cos(parAng[cN]);
					cN.OffY.AssignFormula(-yDiff);

					// The back's cut is cloned onto the left side with the opposite Side value.
					// Its offsets and rotation are re-expressed through AdaptTo in the side's
					// frame, so both pieces keep the same plane.
					ElvoRix.MTpro.CutNode cN1 = cN;
					cN = sideL.Nodes.Add(cN.Clone(), false) as ElvoRix.MTpro.CutNode;
					cN.SetParametersParent();
					cN.Side.Value = 0;
					cN.OffX.AssignFormula(cN1.OffX.WrapFormula().AdaptTo(cN1, cN));
					cN.OffY.AssignFormula(cN1.OffY.WrapFormula().AdaptTo(cN1, cN));
					cN.RotZ.AssignFormula(cN1.RotZ.WrapFormula().AdaptTo(cN1, cN));
				}
				else
				{
					cN = new ElvoRix.MTpro.CutNode();
					cN.SetParametersParent();
					cN = bck.Nodes.Add(cN.Clone(), false) as ElvoRix.MTpro.CutNode;
					cN.RotY.Value = 90;

					ElvoRix.MTpro.Formulizer a = sideL.T[cN] / ElvoRix.MTpro.Formulizer.Cos(parAng[cN]);
					ElvoRix.MTpro.Formulizer b = bck.T[cN] / ElvoRix.MTpro.Formulizer.Cos(parAng[cN]);
					ElvoRix.MTpro.Formulizer gama = ElvoRix.MTpro.Formulizer.Of(90) - parAng[cN];
					ElvoRix.MTpro.Formulizer c = ElvoRix.MTpro.Formulizer.Func("sqrt", a * a + b * b - a * b * ElvoRix.MTpro.Formulizer.Cos(gama) * 2);
					ElvoRix.MTpro.Formulizer beta = ElvoRix.MTpro.Formulizer.Func("acos", (b * b + c * c - a * a) / (b * c * 2));

					cN.RotZ.AssignFormula(-beta);
					cN.Side.Value = 0;
					cN.OffX.AssignFormula(sideR.X[cN]);
					ElvoRix.MTpro.Formulizer yDiff = ((sideR.X[cN] + sideR.T[cN]) - (sideL.X[cN] + sideL.T[cN])) * ElvoRix.MTpro.Formulizer.Tan(parAng[cN]);
					yDiff += bck.T[cN] / ElvoRix.MTpro.Formulizer.Cos(parAng[cN]);
					cN.OffY.AssignFormula(-yDiff);

					ElvoRix.MTpro.CutNode cN1 = cN;
					cN = sideR.Nodes.Add(cN.Clone(), false) as ElvoRix.MTpro.CutNode;
					cN.SetParametersParent();
					cN.Side.Value = 1;
					cN.OffX.AssignFormula(cN1.OffX.WrapFormula().AdaptTo(cN1, cN));
					cN.OffY.AssignFormula(cN1.OffY.WrapFormula().AdaptTo(cN1, cN));
					cN.RotZ.AssignFormula(cN1.RotZ.WrapFormula().AdaptTo(cN1, cN));
				}

			}
		}




		/// <summary>
		/// Var10 works on the macro's own node data, with angle and heights from settings.Var10.
		/// The slope rises from hig3 over the part of the depth beyond hig2.
		/// </summary>
		private void ProcessVar10()
		{
			ElvoRix.MTpro.NodeObject root = mac.NodeData;

			double ang = settings.Var10.Number1;
			string parAng = settings.Var10.Str1;
			bool useAng = settings.Var10.rb1;
			double hig2 = settings.Var10.Number2;
			string parHig2 = settings.Var10.Str2;
			double hig3 = settings.Var10.Number3;
			string parHig3 = settings.Var10.Str3;

			// In the fixed-angle branch no parHig3 parameter is created, so parH below may come
			// back null. Every Act or Vis condition that uses it is guarded.
			if (useAng)
			{
				root.Parameters.Add(new ElvoRix.MTpro.ParFloat(parAng, false, false, "", VelraLin.MtConvert.FormatUni(ang, 5)));
				root.Parameters.Add(new ElvoRix.MTpro.ParFloat(parHig2, false, false, "", VelraLin.MtConvert.FormatUni(hig2)));
			}
			else
			{
				// Example: Height 900, hig3 300, Depth 600 and hig2 200 give atan(600/400) ≈
				// 56.30993 degrees.
				ang = VelraLin.MtConvert.RadToDeg(System.Math.Atan((mac.BasicInfo.Height - hig3) / (mac.BasicInfo.Depth - hig2)));
				root.Parameters.Add(new ElvoRix.MTpro.ParFloat(parAng, false, false, "atan(([H]-[" + parHig3 + "])/([D]-[" + parHig2 + "]))", VelraLin.MtConvert.FormatUni(ang, 5)));
				root.Parameters.Add(new ElvoRix.MTpro.ParFloat(parHig2, false, false, "", VelraLin.MtConvert.FormatUni(hig2)));
				root.Parameters.Add(new ElvoRix.MTpro.ParFloat(parHig3, false, false, "", VelraLin.MtConvert.FormatUni(hig3)));
			}
			root.SetParametersParent();


			ElvoRix.MTpro.ParFloat parH = root.Parameters[parHig3] as ElvoRix.MTpro.ParFloat;
			ElvoRix.MTpro.ParFloat parA = root.Parameters[parAng] as ElvoRix.MTpro.ParFloat;


			ElvoRix.MTpro.ElementNode sideL = root.GetElements(MelbeMex.ElementTypes.SideLeft).FirstOrDefault();
			ElvoRix.MTpro.ElementNode sideR = mac.NodeData.GetElements(MelbeMex.ElementTypes.SideRight).FirstOrDefault();
			ElvoRix.MTpro.ElementNode top = mac.NodeData.GetElements(MelbeMex.ElementTypes.Top).FirstOrDefault();
			ElvoRix.MTpro.ElementNode back = mac.NodeData.GetElements(MelbeMex.ElementTypes.Back).FirstOrDefault();
			ElvoRix.MTpro.ElementNode bot = mac.NodeData.GetElements(MelbeMex.ElementTypes.Bottom).FirstOrDefault();

			ElvoRix.MTpro.CuboidNode midSide = null;

			// Side cut tilted by the angle and placed at hig2 measured from POSD, with OffZ at the
			// element's own Z plus L.
			ElvoRix.MTpro.CutNode cN = new ElvoRix.MTpro.CutNode();
			cN.RotX.Formula = "-[..." + parAng + "]";
			cN.OffY.Formula = "-POSD+[..." + parHig2 + "]";
			cN.OffZ.Formula = "[.Z]+[.L]";

			if (sideL != null)
				sideL.Nodes.Add(cN.Clone(), false);
			if (sideR != null)
				sideR.Nodes.Add(cN.Clone(), false);


			bool topOverSides = IsTopOverSides(root);
			// Each of these falls back to a constant when top's parent has no such parameter. When
			// the top lies over the sides, the BST fallback becomes 0 instead of 1.
			string bst = (top != null && top.Parent.Parameters["BST"] != null ? "[.BST]" : "1");
			string osz = (top != null && top.Parent.Parameters["OSZ"] != null ? "[.OSZ]" : "0");
			string oss = (top != null && top.Parent.Parameters["OSS"] != null ? "[.OSS]" : "0");


			if (top != null)
			{
				if (topOverSides)
				{
					bst = (top.Parent.Parameters["BST"] != null ? "[.BST]" : "0");
				}

				ElvoRix.MTpro.CutNode tcN = top.Nodes.Add(new ElvoRix.MTpro.CutNode(), false) as ElvoRix.MTpro.CutNode;
				// The top is cut at 90 minus half the angle. Example: angle 40 gives a RotX of 70.
				tcN.RotX.Formula = "90-[..." + parAng + "]/2";
				tcN.OffY.Formula = "[.Y]";
				if (topOverSides)
				{
					tcN.OffY.Formula = "-POSD+[..." + parHig2 + "]";
				}

				tcN.OffZ.Formula = "[.Z]";
				tcN.Side.Value = 1;

				// The top is moved to hig2 from POSD and narrowed to hig2 minus OSS. Over-sides
				// tops get 100 added to both values.
				top.Y.Formula = "-POSD+[.." + parHig2 + "]";
				top.W.Formula = "[.." + parHig2 + "]-" + oss;
				if (topOverSides)
				{
					top.Y.AssignFormula(top.Y.WrapFormula() + 100);
					top.W.AssignFormula(top.W.WrapFormula() + 100);
				}
				// New cuboid under top's parent, named like the top and copying its X, L and
				// element value. It is rotated by -angle with T fixed to 0, and its Z and W follow
				// the slope down to the back.
				midSide = new ElvoRix.MTpro.CuboidNode(top.Name);
				midSide = top.Parent.Nodes.Add(midSide, false) as ElvoRix.MTpro.CuboidNode;

				string path = midSide.RelPathTo(back, true);
				midSide.X.Formula = top.X.Formula;
				midSide.Y.Formula = "[.Y]-NEG(" + bst + ")*[.ODU]-" + osz;
				midSide.Z.Formula = top.Z.Formula + "+[T]-([.D]-[.." + parHig2 + "]+[" + path + ".Y]-[" + path + ".T])*tan([.." + parAng + "])-[T]/cos([.." + parAng + "])";
				midSide.Rx.Formula = "-[.." + parAng + "]";
				midSide.Ks.Formula = "1";
				midSide.L.Formula = top.L.Formula;
				midSide.W.Formula = "([.D]-NEG(" + bst + ")*[.ODU]-" + osz + "-[.." + parHig2 + "])/cos([.." + parAng + "])+[T]*tan([.." + parAng + "])";
				midSide.T.Formula = "0";
				midSide.Elem.Value = top.Elem.Value;

				// Over-sides case: Y is reset to 0, and Z is rebuilt from top's Z minus nk_pk_ang
				// of (POSD minus hig2) at the angle.
				if (topOverSides)
				{
					midSide.Y.AssignFormula(ElvoRix.MTpro.Formulizer.Of(0));
					midSide.Z.Formula = top.Z.Formula;
					midSide.Z.AssignFormula(midSide.Z.WrapFormula() - ElvoRix.MTpro.Formulizer.RT.nk_pk_ang(ElvoRix.MTpro.Formulizer.Of("POSD") - mac.NodeData.Parameters[parHig2][midSide], parA[midSide]));
					midSide.W.AssignFormula(midSide.W.WrapFormula() + 100);
				}


				// First cut on the cuboid meets the back's front face. It is active only while the
				// hig3 parameter is above zero.
				cN = midSide.Nodes.Add(new ElvoRix.MTpro.CutNode(), false) as ElvoRix.MTpro.CutNode;

				path = cN.RelPathTo(back, true);
				cN.RotX.Formula = "90";

				if (topOverSides)
				{
					cN.OffY.Formula = "0";
				}
				else
				{
					cN.OffY.Formula = "[" + path + ".Y]-[" + path + ".T]";
				}
				cN.Side.Value = 1;

				cN.SetParametersParent();
				if (parH != null)
					cN.Act.AssignFormula(parH[cN] > ElvoRix.MTpro.Formulizer.Of(0));

				// With a bottom, a second cut stops the cuboid at the bottom's upper face. It is
				// active only when hig3 equals zero, so just one of these two cuts applies at a
				// time.
				if (bot != null)
				{
					cN = midSide.Nodes.Add(new ElvoRix.MTpro.CutNode(), false) as ElvoRix.MTpro.CutNode;

					cN.SetParametersParent();
					bot.SetParametersParent();

					cN.OffZ.AssignFormula(bot.Z[cN] + bot.T[cN]);
					cN.Side.Value = 1;

					if (parH != null)
						cN.Act.AssignFormula(parH[cN] == ElvoRix.MTpro.Formulizer.Of(0));
				}
				// Third cut copies every rotation and offset of the top's cut by path reference,
				// so it keeps following that cut's formulas.
				cN = midSide.Nodes.Add(new ElvoRix.MTpro.CutNode(), false) as ElvoRix.MTpro.CutNode;

				path = cN.RelPathTo(tcN, true);
				cN.RotX.Formula = "[" + path + ".RotX]";
				cN.RotY.Formula = "[" + path + ".RotY]";
				cN.RotZ.Formula = "[" + path + ".RotZ]";
				cN.OffX.Formula = "[" + path + ".OffX]";
				cN.OffY.Formula = "[" + path + ".OffY]";
				cN.OffZ.Formula = "[" + path + ".OffZ]";
			}

			if (back != null)
			{
				ElvoRix.MTpro.ParFloat l = back.L;
				string formula = l.Formula;
				// The back's length is shortened by the slope's rise over the depth in front of
				// it, plus T·tan(angle). The back is shown only while hig3 is above zero.
				l.Formula = formula + "-(POSD-[..." + parHig2 + "]+[Y]-[T])*tan([..." + parAng + "])-[T]*tan([..." + parAng + "])";
				back.SetParametersParent();
				if (parH != null)
					back.Vis.AssignFormula(parH[back] > ElvoRix.MTpro.Formulizer.Of(0));
			}

			// The bottom gets a cut along the cuboid's plane, at the cuboid's Y and Z plus
			// hip_pk_ang of its thickness. It is active only when hig3 equals zero.
			if (bot != null && midSide != null)
			{
				cN = bot.Nodes.Add(new ElvoRix.MTpro.CutNode(), false) as ElvoRix.MTpro.CutNode;
				cN.SetParametersParent();
				midSide.SetParametersParent();
				bot.SetParametersParent();

				cN.RotX.AssignFormula(-parA[cN]);
				cN.OffY.AssignFormula(midSide.Y[cN]);
				cN.OffZ.AssignFormula(midSide.Z[cN] + ElvoRix.MTpro.Formulizer.RT.hip_pk_ang(midSide.T[cN], parA[cN]));
				cN.Side.Value = 0;
				if (parH != null)
					cN.Act.AssignFormula(parH[cN] == ElvoRix.MTpro.Formulizer.Of(0));
			}

			//popravi item u lezecem vogalu
			foreach (ElvoRix.MTpro.ElementNode item in mac.NodeData.GetElements(MelbeMex.ElementTypes.MiddleSide))
			{
				// Only middle sides whose upper end lies within 30 of the macro height are cut.
				// Example: Z 0, L 880 and Height 900 give 20, so that item is cut. Each such item
				// gets a cut that copies the cuboid's Rx, X, Y and Z by reference.
				if (System.Math.Abs(item.Z.Value + item.L.Value - mac.BasicInfo.Height) <= 30 && midSide != null)
				{
					ElvoRix.MTpro.CutNode tcN = item.Nodes.Add(new ElvoRix.MTpro.CutNode(), false) as ElvoRix.MTpro.CutNode;

					string path = tcN.RelPathTo(midSide, true);
					tcN.RotX.Formula = "[" + path + ".Rx]";
					tcN.OffX.Formula = "[" + path + ".X]";
					tcN.OffY.Formula = "[" + path + ".Y]";
					tcN.OffZ.Formula = "[" + path + ".Z]";
				}
			}
		}

	}
}
