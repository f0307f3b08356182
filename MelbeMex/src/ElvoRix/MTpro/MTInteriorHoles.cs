/*
 * Builds drill cylinders and optional sub-macros for a set of holes that an interior material
 * defines inside a box bounded by up to six limit elements. The two-argument Insert turns the Lim*
 * parameters into a Limit and passes it to the three-argument Insert. That overload loads the
 * material's holes through SetHoleData. Prepare then turns each hole into a cylinder placed on one
 * face of the limit box, and the cylinders are inserted together as one Macro3D. Prepare reads
 * matData and Poz, so SetHoleData must run and Poz must be set before it. Last, the material and
 * its core materials are written to the element info of one limiting element.
 */
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using MelbeMex;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace ElvoRix.MTpro
{
	/// <summary>
	/// Luknje zgoraj, spredaj in zadaj
	/// </summary>
	public class MTInteriorHoles : HoleNode
	{
		/// <summary>
		/// One cylinder per entry of matData.Holes, filled by Prepare and read by Insert at the
		/// same index, so both must see the same hole list.
		/// </summary>
		CMegaObj3D[] cyl;
		[XmlIgnore]
		public MTproMacro Poz;
		/// <summary>
		/// Reloaded by SetHoleData on every Insert; Prepare and Insert both read its Holes list.
		/// </summary>
		MelbeMex.MaterialInterior matData;
		/// <summary>
		/// Set in Prepare from the owning node and stamped on every cylinder, the macro and each
		/// sub-macro; also part of the macro name.
		/// </summary>
		uint eid;

		public MTInteriorHoles()
		{
			Name = LangSupp.MTpro.LoadString("LuknjeNotranjost", "LuknjeNotranjost");
			Init();
		}

		/// <summary>
		/// Copy Constructor used to clone object.
		/// </summary>
		/// <param name="other">Source object</param>
		public MTInteriorHoles(MTInteriorHoles other)
           : base(other)
		{
			// Only Poz is copied here; cyl, matData and eid stay empty until the clone's next
			// Insert rebuilds them.
			Poz = other.Poz;
		}

		public override DrillTypes Type
		{
			get
			{
				return DrillTypes.InteriorHoles;
			}
		}

		public override NodeObject Clone()
		{
			return new MTInteriorHoles(this);
		}

		private void Init()
		{
			// Insert and Prepare later read these parameters by key, so the keys must stay in
			// step. LeRi is read as a bool to request mirrored holes, Off* shift every hole, and
			// Lim* hold node ids of the bounding elements.
			Parameters.Add(new ParString("Mat", LangSupp.MTpro.LoadString("Mat", "Material"), ""));
			Parameters.Add(new ParFloat("LeRi", false, LangSupp.MTpro.LoadString("LeRiCaption", "Leva/Desna"), LangSupp.MTpro.LoadString("LeRi", "Leva ali desna postavitev"), 0));
			Parameters.Add(new ParFloat("OffX", true, LangSupp.MTpro.LoadString("OffX", "Premik po x"), 0));
			Parameters.Add(new ParFloat("OffY", true, LangSupp.MTpro.LoadString("OffY", "Premik po y"), 0));
			Parameters.Add(new ParFloat("OffZ", true, LangSupp.MTpro.LoadString("OffZ", "Premik po z"), 0));
			Parameters.Add(new ParFloat("LimL", true, LangSupp.MTpro.LoadString("LimL", "Leva meja"), 0));
			Parameters.Add(new ParFloat("LimR", true, LangSupp.MTpro.LoadString("LimR", "Desna meja"), 0));
			Parameters.Add(new ParFloat("LimB", true, LangSupp.MTpro.LoadString("LimB", "Spodnja meja"), 0));
			Parameters.Add(new ParFloat("LimT", true, LangSupp.MTpro.LoadString("LimT", "Zgornja meja"), 0));
			Parameters.Add(new ParFloat("LimBa", true, LangSupp.MTpro.LoadString("LimBa", "Zadnja meja"), 0));
			Parameters.Add(new ParFloat("LimF", true, LangSupp.MTpro.LoadString("LimF", "Sprednja meja"), 0));
		}

		/// <summary>
		/// Returns false, which makes Insert do nothing, when either hole list of the material is
		/// empty. If the material cannot be mirrored, LeRi's formula is reset to 0 so that no
		/// mirror request is kept. Otherwise a true LeRi mirrors the holes before Prepare reads
		/// them.
		/// </summary>
		private bool SetHoleData()
		{
			matData = new MaterialInterior(Parameters.Get<ParString>("Mat").Value, null);
			if (matData.HoleData1.Count == 0) { return false; }
			if (matData.HoleData2.Count == 0) { return false; }

			if (!matData.CanMirror) { Parameters.Get<ParFloat>("LeRi").Formula = "0"; }
			if (matData.CanMirror && Parameters.Get<ParFloat>("LeRi").ValueBool) { matData.SetMirrorHoles(); }

			return true;
		}

		/// <summary>
		/// Pripravi luknje(valje)
		/// </summary>
		/// <param name="lim"></param>
		public void Prepare(Limit lim)
		{
			CMat44 trans;
			CuboidFaces side;
			FaceOrigins origin;
			double diameter, depth, OffW, OffH;
			double left = lim.X1;
			double right = lim.X2;
			double bottom = lim.Y1;
			double top = lim.Y2;
			double zMin = lim.Z1;
			double zMax = lim.Z2;
			double OffX = Parameters.Get<ParFloat>("OffX").Value;
			double OffY = Parameters.Get<ParFloat>("OffY").Value;
			double OffZ = Parameters.Get<ParFloat>("OffZ").Value;

			// Sized to the hole count so indexes match matData.Holes when Insert adds the
			// cylinders.
			cyl = new CMegaObj3D[matData.Holes.Count];

			// refSet1 keeps the current refinement for restoring after the loop; the cylinders are
			// built with 6 segments from refSet2.
			CRefSets refSet1 = Megacad.Call.GetRefinement();
			CRefSets refSet2 = Megacad.Call.GetRefinement();
			refSet2.reg.nsegmt = 6;
			Megacad.Call.SetRefinement(refSet2);

			eid = SetEid(Poz.NodeData as ComplexNode);

			for (int i = 0; i < matData.Holes.Count; i++)
			{
				side = (CuboidFaces)matData.Holes[i].Side;
				origin = (FaceOrigins)matData.Holes[i].Origin;
				diameter = matData.Holes[i].Dia;
				depth = matData.Holes[i].Dep;
				OffW = matData.Holes[i].OffW;
				OffH = matData.Holes[i].OffH;

				// Only when the material places holes behind the back and a back element exists:
				// its thickness T is added to positions measured from the bottom edge.
				double backOffset = 0;
				if (matData.BehindBack && lim.Back != null)
					backOffset = lim.Back.T.Value;

				trans = new CMat44();

				// A hole with a diameter but no depth goes through the limiting element on its
				// side. Example: a Left hole of Dia 5, Dep 0, with a left element of T 18 gets
				// depth 18. If that element is missing, depth stays 0 and the hole becomes a
				// placeholder below.
				if (depth == 0 && diameter != 0)
				{
					switch (side)
					{
						case CuboidFaces.Top:
							{
								if (lim.Top != null)
									depth = lim.Top.T.Value;
								break;
							}
						case CuboidFaces.Bottom:
							{
								if (lim.Bottom != null)
									depth = lim.Bottom.T.Value;
								break;
							}
						case CuboidFaces.Left:
							{
								if (lim.Left != null)
									depth = lim.Left.T.Value;
								break;
							}
						case CuboidFaces.Right:
							{
								if (lim.Right != null)
									depth = lim.Right.T.Value;
								break;
							}
						case CuboidFaces.Back:
							{
								if (lim.Back != null)
									depth = lim.Back.T.Value;
								break;
							}
						case CuboidFaces.Front:
							{
								if (lim.Front != null)
									depth = lim.Front.T.Value;
								break;
							}
					}//switch (side)
				}//if (depth == 0 && diameter != 0)

				// Half-depth shift along the cylinder axis, applied before each face's rotation
				// and move.
				trans.Move(0, 0, depth / 2);

				
				// For each face the axis is first rotated to that face's normal, then moved to the
				// chosen origin point on the face. Offsets from an edge point into the face: OffW
				// is added from left or middle and subtracted from right. OffH is likewise
				// measured inward from an edge or added at the middle.
				switch (side)
				{
					case CuboidFaces.Top:
						
						switch (origin)
						{
							case FaceOrigins.LeftTop:
								// Example: left 0, top 400, zMax 720, OffW 32, OffH 0 places the
								// hole at (32, 400, 720).
								trans.Move(left + OffW, top + OffH, zMax);
								break;
							case FaceOrigins.LeftMiddle:
								trans.Move(left + OffW, (((top + bottom) / 2)) + OffH, zMax);
								break;
							case FaceOrigins.LeftBottom:
								// Bottom-edge origins start at bottom plus backOffset and subtract
								// OffH.
								trans.Move(left + OffW, bottom + backOffset - OffH, zMax);
								break;
							case FaceOrigins.MiddleTop:
								trans.Move(((right + left) / 2) + OffW, top + OffH, zMax);
								break;
							case FaceOrigins.MiddleMiddle:
								trans.Move(((right + left) / 2) + OffW, (((top + bottom) / 2)) + OffH, zMax);
								break;
							case FaceOrigins.MiddleBottom:
								trans.Move(((right + left) / 2) + OffW, bottom + backOffset - OffH, zMax);
								break;
							case FaceOrigins.RightTop:
								trans.Move(right - OffW, top + OffH, zMax);
								break;
							case FaceOrigins.RightMiddle:
								trans.Move(right - OffW, (((top + bottom) / 2)) + OffH, zMax);
								break;
							case FaceOrigins.RightBottom:
								trans.Move(right - OffW, bottom + backOffset - OffH, zMax);
								break;
						}
						break;
					case CuboidFaces.Bottom:
						// Bottom face sits at zMin and first moves down by the full depth. Its
						// Top/Bottom origins are swapped in y, so LeftTop uses the bottom edge and
						// LeftBottom the top edge.
						trans.Move(0, 0, -(depth));

						switch (origin)
						{
							case FaceOrigins.LeftTop:
								trans.Move(left + OffW, bottom + backOffset - OffH, zMin);
								break;
							case FaceOrigins.LeftMiddle:
								trans.Move(left + OffW, (((top + bottom) / 2)) + OffH, zMin);
								break;
							case FaceOrigins.LeftBottom:
								trans.Move(left + OffW, top + OffH, zMin);
								break;
							case FaceOrigins.MiddleTop:
								trans.Move(((right + left) / 2) + OffW, bottom + backOffset - OffH, zMin);
								break;
							case FaceOrigins.MiddleMiddle:
								trans.Move(((right + left) / 2) + OffW, (((top + bottom) / 2)) + OffH, zMin);
								break;
							case FaceOrigins.MiddleBottom:
								trans.Move(((right + left) / 2) + OffW, top + OffH, zMin);
								break;
							case FaceOrigins.RightTop:
								trans.Move(right - OffW, bottom + backOffset - OffH, zMin);
								break;
							case FaceOrigins.RightMiddle:
								trans.Move(right - OffW, (((top + bottom) / 2)) + OffH, zMin);
								break;
							case FaceOrigins.RightBottom:
								trans.Move(right - OffW, top + OffH, zMin);
								break;
						}
						break;
					case CuboidFaces.Front:
						// Front face: rotated a quarter turn about X, y fixed at top; OffH runs
						// along z.
						trans.RotateAxisX(Math.PI / 2.0);
						switch (origin)
						{
							case FaceOrigins.LeftTop:
								trans.Move(left + OffW, top, zMax - OffH);
								break;
							case FaceOrigins.LeftMiddle:
								trans.Move(left + OffW, top, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.LeftBottom:
								trans.Move(left + OffW, top, zMin + OffH);
								break;
							case FaceOrigins.MiddleTop:
								trans.Move((left + right) / 2 + OffW, top, zMax - OffH);
								break;
							case FaceOrigins.MiddleMiddle:
								trans.Move((left + right) / 2 + OffW, top, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.MiddleBottom:
								trans.Move((left + right) / 2 + OffW, top, zMin + OffH);
								break;
							case FaceOrigins.RightTop:
								trans.Move(right - OffW, top, zMax - OffH);
								break;
							case FaceOrigins.RightMiddle:
								trans.Move(right - OffW, top, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.RightBottom:
								trans.Move(right - OffW, top, zMin + OffH);
								break;
						}
						break;
					case CuboidFaces.Back:
						// Back face: opposite rotation, y fixed at bottom; backOffset is not
						// applied here.
						trans.RotateAxisX(-Math.PI / 2.0);
						switch (origin)
						{
							case FaceOrigins.LeftTop:
								trans.Move(left + OffW, bottom, zMax - OffH);
								break;
							case FaceOrigins.LeftMiddle:
								trans.Move(left + OffW, bottom, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.LeftBottom:
								trans.Move(left + OffW, bottom, zMin + OffH);
								break;
							case FaceOrigins.MiddleTop:
								trans.Move((left + right) / 2 + OffW, bottom, zMax - OffH);
								break;
							case FaceOrigins.MiddleMiddle:
								trans.Move((left + right) / 2 + OffW, bottom, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.MiddleBottom:
								trans.Move((left + right) / 2 + OffW, bottom, zMin + OffH);
								break;
							case FaceOrigins.RightTop:
								trans.Move(right - OffW, bottom, zMax - OffH);
								break;
							case FaceOrigins.RightMiddle:
								trans.Move(right - OffW, bottom, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.RightBottom:
								trans.Move(right - OffW, bottom, zMin + OffH);
								break;
						}
						break;
					case CuboidFaces.Left:
						// Left face: x fixed at left and OffW runs along y. Left origins start at
						// top, Right origins at bottom plus backOffset.
						trans.RotateAxisY(-(Math.PI / 2.0));
						switch (origin)
						{
							case FaceOrigins.LeftTop:
								trans.Move(left, top + OffW, zMax - OffH);
								break;
							case FaceOrigins.LeftMiddle:
								trans.Move(left, top + OffW, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.LeftBottom:
								trans.Move(left, top + OffW, zMin + OffH);
								break;
							case FaceOrigins.MiddleTop:
								trans.Move(left, (top + bottom) / 2 + OffW, zMax - OffH);
								break;
							case FaceOrigins.MiddleMiddle:
								trans.Move(left, (top + bottom) / 2 + OffW, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.MiddleBottom:
								trans.Move(left, (top + bottom) / 2 + OffW, zMin + OffH);
								break;
							case FaceOrigins.RightTop:
								trans.Move(left, bottom + backOffset - OffW, zMax - OffH);
								break;
							case FaceOrigins.RightMiddle:
								trans.Move(left, bottom + backOffset - OffW, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.RightBottom:
								trans.Move(left, bottom + backOffset - OffW, zMin + OffH);
								break;
						}
						break;
					case CuboidFaces.Right:
						// Right face: the mirror of Left, so Left origins start at bottom plus
						// backOffset and Right origins at top.
						trans.RotateAxisY((Math.PI / 2.0));
						switch (origin)
						{
							case FaceOrigins.LeftTop:
								trans.Move(right, bottom + backOffset - OffW, zMax - OffH);
								break;
							case FaceOrigins.LeftMiddle:
								trans.Move(right, bottom + backOffset - OffW, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.LeftBottom:
								trans.Move(right, bottom + backOffset - OffW, zMin + OffH);
								break;
							case FaceOrigins.MiddleTop:
								trans.Move(right, (top + bottom) / 2 + OffW, zMax - OffH);
								break;
							case FaceOrigins.MiddleMiddle:
								trans.Move(right, (top + bottom) / 2 + OffW, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.MiddleBottom:
								trans.Move(right, (top + bottom) / 2 + OffW, zMin + OffH);
								break;
							case FaceOrigins.RightTop:
								trans.Move(right, top + OffW, zMax - OffH);
								break;
							case FaceOrigins.RightMiddle:
								trans.Move(right, top + OffW, (zMin + zMax) / 2 + OffH);
								break;
							case FaceOrigins.RightBottom:
								trans.Move(right, top + OffW, zMin + OffH);
								break;
						}
						break;
				}

				// Global Off* shifts apply to every hole after face placement.
				trans.Move(OffX, OffY, OffZ);

				// A hole with zero depth or diameter still gets a 1 by 1 cylinder so that cyl[i]
				// exists for Insert.
				if (depth * diameter == 0)
				{
					depth = 1;
					diameter = 1;
				}
			
				cyl[i] = Obj3D.CreateCylinder(depth, diameter / 2, trans);
				SetAttributes(cyl[i].attr, GetType());
				// Every cylinder whose depth times diameter is 1, the 1 by 1 substitutes included,
				// is tagged 999; Insert leaves those out of the macro.
				cyl[i].appl.id = depth * diameter == 1 ? (ushort)999 : (ushort)1;
				cyl[i].appl.SetEid(eid);
			}
			// Restores the refinement saved before the loop.
			Megacad.Call.SetRefinement(refSet1);
		}

		public void Insert(Limit lim, bool writeEinfo, bool einfoOnly)
		{
			// Any failed check, including an empty hole list, returns before geometry or element
			// info is touched.
			if (!Act.ValueBool) { return; }
			if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling)) { return; }
			if (!Poz.BasicInfo.DrawHoles) { return; }
			if (!SetHoleData()) { return; }

			string macro = "";
			List<string> additionalCoreMaterials = new List<string>();

			if (!einfoOnly)
			{
				Prepare(lim);
				Macro3D mac = new Macro3D();
				// Name combines the localized label, the owner's name and eid.
				mac.name = LangSupp.MTpro.LoadString("LuknjeNotranjost", "LuknjeNotranjost") + "_" + Poz.name + "_" + eid.ToString();

				for (int i = 0; i < matData.Holes.Count; i++)
				{
					if (cyl[i].appl.id != 999)
						mac.AddItem(cyl[i]);

					// The hole's own macro wins; if it has none, the macro of the hole's material
					// is used.
					macro = matData.Holes[i].Macro;
					if (string.IsNullOrEmpty(macro) && !string.IsNullOrEmpty(matData.Holes[i].Material))
					{
						Material mData = new Material(matData.Holes[i].Material);
						macro = mData.Macro;
					}

					// Sub-macros are placed only when the global InsertMacInteriors setting is on.
					if (!string.IsNullOrWhiteSpace(macro)
						&& Global.SettingsMTpro.InsertMacInteriors)
					{
						string FullMacPath = Path.Combine(Global.Params.MacPath, macro);

						CPlaceMac placeMac = new CPlaceMac();
						CMat44 trans = new CMat44();
						trans.RotateAxisZ(Poz.Phi);
						trans.Origin = Poz.Position.Clone();
						// The cylinder's body origin is transformed with a matrix built from
						// Poz.Phi and Poz.Position, then Poz.Position is added.
						placeMac.dpt = (trans * cyl[i].GetBodyTransform().Origin.Clone().ToVector3D()).ToPoint3D() + Poz.Position.Clone();
						// For holes with Side 1 the insert point is raised by the hole's depth, or
						// by 0.5 when Dep is 0.
						if (matData.Holes[i].Side == 1)
							placeMac.dpt.z += matData.Holes[i].Dep != 0 ? matData.Holes[i].Dep : 0.5;

						placeMac.dcs = new CMat44();
						placeMac.dcs.RotateAxisZ(Poz.Phi);
						placeMac.flags = PlaceMacFlags.tilerel | PlaceMacFlags.posset | PlaceMacFlags.disptil;
						// Mirrored holes place their sub-macro with factor -1 and the mirror flag.
						if (matData.Holes[i].Mirrored)
						{
							placeMac.fac = -1;
							placeMac.flags |= PlaceMacFlags.mirror;
						}

						mac.AddMCmacro(FullMacPath, placeMac, 0, eid, 0, Poz.GetLayer(matData), Poz.GetGroup(matData));
					}

					//če so imena coreov viden v Nalogi naloži še core
					if (!string.IsNullOrEmpty(matData.Holes[i].Material))
					{
						// Filled only inside this branch, so with einfoOnly no core materials
						// reach the element info.
						additionalCoreMaterials.Add(matData.Holes[i].Material);
					}
				}

				// The macro gets the owner's position, rotation and eid, is created after the last
				// id under Poz.id, and its sub-macros are inserted before it is disposed.
				mac.Position = Poz.Position.Clone();
				mac.Phi = Poz.Phi;
				mac.appl.id = 1;
				mac.appl.SetEid(eid);
				mac.CreateMacro(Macro3D.FindLastId(Poz.id), null);
				mac.InsertMCmacros2021(false);
				mac.Dispose();
			}

			// Pieces are whole groups of HolesQtyPerPcs holes, never less than 1. Example: 8 holes
			// at 4 per piece gives 2; 3 holes at 4 per piece gives 0, raised to 1; a per-piece
			// value of 0 gives 1.
			int pcs = matData.HolesQtyPerPcs == 0 ? 1 : (matData.Holes.Count / matData.HolesQtyPerPcs);
			if (pcs == 0)
				pcs = 1;

			if (writeEinfo)
			{
				EInfo einfo = null;
				// Element info goes to the first of Bottom, Left and Right that exists; with none
				// of them nothing is written.
				if (lim.Bottom != null)
					einfo = new EInfo(lim.Bottom.iID);
				else if (lim.Left != null)
					einfo = new EInfo(lim.Left.iID);
				else if (lim.Right != null)
					einfo = new EInfo(lim.Right.iID);

				if (einfo != null)
				{
					// The entry for the previous Mat value is removed before the current material
					// is added with pcs and each core material with 1.
					if (!string.IsNullOrEmpty(Parameters["Mat"].OldStringValue))
						einfo.ExtraMat.RemoveAuto1Material(Parameters["Mat"].OldStringValue, 0);
					einfo.ExtraMat.AddAuto1Material(matData.Key, pcs);
					foreach (string mat in additionalCoreMaterials)
						einfo.ExtraMat.AddAuto1Material(mat, 1);
					einfo.ExChangeInfo();
				}
			}
		}

		/// <summary>
		/// Vstavi luknjo(valje)
		/// </summary>
		public void Insert(bool writeEinfo, bool einfoOnly = false)
		{
			try
			{
				if (!Poz.BasicInfo.DrawHoles) { return; }

				// Each bound is looked up by the node id stored in its Lim* parameter; an id that
				// does not resolve to an ElementNode leaves that side null.
				Limit lim = new Limit();
				lim.Left = Poz.NodeData.GetNode(Parameters["LimL"].ValueUInt) as ElementNode;
				lim.Right = Poz.NodeData.GetNode(Parameters["LimR"].ValueUInt) as ElementNode;
				lim.Bottom = Poz.NodeData.GetNode(Parameters["LimB"].ValueUInt) as ElementNode;
				lim.Top = Poz.NodeData.GetNode(Parameters["LimT"].ValueUInt) as ElementNode;
				lim.Back = Poz.NodeData.GetNode(Parameters["LimBa"].ValueUInt) as ElementNode;
				lim.Front = Poz.NodeData.GetNode(Parameters["LimF"].ValueUInt) as ElementNode;

				// The three-argument Insert and Prepare read lim.X1 to Z2, so CalcLimit runs
				// first.
				lim.CalcLimit();

				Insert(lim, writeEinfo, einfoOnly);
			}
			catch
			{
				// Any exception from either step ends here with a message naming FullPath; nothing
				// is rethrown.
				MessageBox.Show("Error InsertHolesInterior: " + FullPath);
			}
		}

		public override int ImageIndex
		{
			get
			{
				return 42;
			}
		}
		
	}
}
