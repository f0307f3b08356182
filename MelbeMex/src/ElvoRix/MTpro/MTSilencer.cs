/*
 * Places silencer parts on one panel element and drills their holes in the CAD model. Insert is
 * the entry point. It checks the Act flag and has SetHoleData copy the material's data into
 * private fields. PreparePmacs then turns the '#'-separated Sides codes into one placement per
 * side, plus copies for a multi-parent. For each placement it optionally inserts a macro and calls
 * InsertHoles, which draws one or two cylinders. SetHoleData must run before the other two because
 * they read its fields, and InsertHoles also reuses the elEcs set by PreparePmacs.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
	public class MTSilencer : HoleNode
	{
		#region Members

		/// <summary>
		/// Elem and Poz are not serialized; the caller must assign both before PreparePmacs or
		/// Insert, since those methods read them without null checks.
		/// </summary>
		[XmlIgnore]
		public ElementNode Elem;
		[XmlIgnore]
		public MTproMacro Poz;

		[XmlIgnore]
		public ParString Mat
		{
			get { return Parameters.Get<ParString>("Mat"); }
		}
		/// <summary>
		/// These private readers look the parameter up again on every access, so edits to
		/// Parameters take effect at the next placement.
		/// </summary>
		string mat
		{
			get { return Parameters.Get<ParString>("Mat").Value; }
		}
		double odmS
		{
			get { return Parameters.Get<ParFloat>("OfW").Value; }
		}
		double odmV
		{
			get { return Parameters.Get<ParFloat>("OfH").Value; }
		}
		/// <summary>
		/// A value of zero means "not set": the front case then falls back to odmV for bottom
		/// positions.
		/// </summary>
		double odmVsp
		{
			get { return Parameters.Get<ParFloat>("OfHb").Value; }
		}
		double odmG
		{
			get { return Parameters.Get<ParFloat>("OfD").Value; }
		}
		/// <summary>
		/// Sides holds FaceOrigins values as integers joined by '#'; entries that do not convert
		/// are read as 999 and later skipped by the default branch.
		/// </summary>
		[XmlIgnore]
		public string Sides
		{
			get { return Parameters.Get<ParString>("Sides").Value; }
			set { Parameters["Sides"].Value = value; }
		}

		/// <summary>
		/// elEcs is a copy of the element's coordinate system, possibly flipped, and is built by
		/// PreparePmacs; InsertHoles takes its axes to place the second hole.
		/// </summary>
		CMat44 elEcs;
		[XmlIgnore]
		public List<Tuple<CMat44, CPlaceMac, CVector3D>> PmacsAndDirs;
		/// <summary>
		/// These fields come from the material in SetHoleData and keep their old values when that
		/// method fails.
		/// </summary>
		double dia;
		double dep;
		double raster;
		double rasterGlob;
		string mac;
		SilencerTypes type;
		double odmGlob;
		MaterialSilencer matData;
		#endregion Members

		#region Constructors

		public MTSilencer()
		{
			Name = LangSupp.MTpro.LoadString("Dusilec", "Dusilec");

			PmacsAndDirs = new List<Tuple<CMat44, CPlaceMac, CVector3D>>();
			Init();
		}

		/// <summary>
		/// Init is not called and PmacsAndDirs starts empty, so a copy needs SetHoleData and
		/// PreparePmacs to run again before it can be inserted.
		/// </summary>
		public MTSilencer(MTSilencer other)
			: base(other)
		{
			PmacsAndDirs = new List<Tuple<CMat44, CPlaceMac, CVector3D>>();
		}

		#endregion Constructors

		#region Other

		public override DrillTypes Type
		{
			get { return DrillTypes.Silencer; }
		}

		public override NodeObject Clone()
		{
			// The copy keeps the same Elem and Poz, so it can be inserted on the same element
			// straight away.
			return new MTSilencer(this) { Elem = Elem, Poz = Poz };
		}

		#endregion Other

		private void Init()
		{
			// The default material name depends on the UI language; only German and Croatian
			// override it.
			var defDusilec = "7DUSILEC5";
			switch (MelbeMex.Global.Params.Language)
			{
				case Languages.Deutsch:
					defDusilec = "7PUFFER5";
					break;

				case Languages.Hrvatski:
					defDusilec = "7ODBOJNIK5";
					break;
			}

			// Sides starts empty, so no position is placed until the user or SetMirrorSide fills
			// it.
			Parameters.Add(new ParString("Mat", LangSupp.MTpro.LoadString("Mat", "Material"), defDusilec));
			Parameters.Add(new ParFloat("OfW", true, LangSupp.MTpro.LoadString("OfW", "Odmik po širini"), 8));
			Parameters.Add(new ParFloat("OfH", true, LangSupp.MTpro.LoadString("OfH", "Odmik po višini"), 8));
			Parameters.Add(new ParFloat("OfHb", true, LangSupp.MTpro.LoadString("OfHb", "Odmik po višini spodaj"), 0));
			Parameters.Add(new ParFloat("OfD", true, LangSupp.MTpro.LoadString("OfDep", "Odmik po globini"), 0));
			Parameters.Add(new ParString("Sides", LangSupp.MTpro.LoadString("Sides", "Položaj"), ""));
		}

		/// <summary>
		/// Returns false, with a message, when the material is missing or is not a
		/// MaterialSilencer; it returns false silently when HoleData1 is empty. Fields are written
		/// only on success.
		/// </summary>
		private bool SetHoleData()
		{
			matData = Material.Create(mat) as MaterialSilencer;
			if (matData == null)
			{
				MessageBox.Show(LangSupp.MTpro.LoadString("Mat") + " " + mat + " " + LangSupp.MTpro.LoadString("Msg.NotExist"));
				return false;
			}
			if (matData.HoleData1.Count == 0)
				return false;
			dia = matData.Dia;
			dep = matData.Dep;
			raster = matData.Raster;
			mac = matData.Macro;
			type = matData.Type;
			odmGlob = matData.OffD;
			rasterGlob = matData.RasterD;
			return true;
		}

		/// <summary>
		/// Swaps left and right for each code and leaves Middle codes and unconvertible text
		/// unchanged. For example, LeftTop#MiddleBottom becomes RightTop#MiddleBottom.
		/// </summary>
		public void SetMirrorSide()
		{
			var mirrorSides = Sides.Split('#');
			var strRet = "";
			for (int i = 0; i < mirrorSides.Length; i++)
			{
				var iSide = (FaceOrigins)MtConvert.StrToIntDef(mirrorSides[i], 999);
				if (iSide == FaceOrigins.RightBottom)
					mirrorSides[i] = ((int)FaceOrigins.LeftBottom).ToString();
				else if (iSide == FaceOrigins.RightMiddle)
					mirrorSides[i] = ((int)FaceOrigins.LeftMiddle).ToString();
				else if (iSide == FaceOrigins.RightTop)
					mirrorSides[i] = ((int)FaceOrigins.LeftTop).ToString();
				else if (iSide == FaceOrigins.LeftBottom)
					mirrorSides[i] = ((int)FaceOrigins.RightBottom).ToString();
				else if (iSide == FaceOrigins.LeftMiddle)
					mirrorSides[i] = ((int)FaceOrigins.RightMiddle).ToString();
				else if (iSide == FaceOrigins.LeftTop)
					mirrorSides[i] = ((int)FaceOrigins.RightTop).ToString();

				if (i > 0)
					strRet += "#";

				strRet += mirrorSides[i];
			}
			Sides = strRet;
		}

		public void PreparePmacs()
		{
			// The list is cleared only after this check; a missing CAD object below leaves it
			// empty.
			if (string.IsNullOrEmpty(mat)) return;

			PmacsAndDirs.Clear();
			FaceOrigins side;
			var d = Elem.T.Value;
			var matrix = new CMat44();
			var sides = Sides.Split('#');
			var obj = Poz.GetMegacadObject(Elem.Eid);
			if (obj == null)
				return;
			elEcs = obj.ecs.Clone();
			// For front silencers on an element with Ks 3, the origin moves to the far corner, by
			// width along Y and thickness along Z. Y and Z are then reversed, so all offsets below
			// are measured from the opposite face.
			if (type == SilencerTypes.NaFronti && Elem.Ks.ValueInt == 3)
			{
				elEcs.Origin += elEcs.VectorY * Elem.W.Value;
				elEcs.Origin += elEcs.VectorZ * Elem.T.Value;
				elEcs.VectorY = -elEcs.VectorY;
				elEcs.VectorZ = -elEcs.VectorZ;
			}
			var len = Elem.L.Value;
			var ht = Elem.W.Value;
			var ecs = new CMat44();
			// Each side starts from a fresh clone of elEcs; an unknown side code hits `continue`
			// and adds nothing.
			for (var k = 0; k < sides.Length; k++)
			{
				var pmac = new CPlaceMac();
				side = (FaceOrigins)MtConvert.StrToIntDef(sides[k], 999);
				ecs = elEcs.Clone();
				matrix = new CMat44();
				var dir = new CVector3D();
				switch (type)
				{
					// Front: x runs along the length, y across the width and z at half the hole
					// depth. Left and middle positions point +x, right ones point -x. Example:
					// with len 600, odmV 8 and raster 32, LeftTop starts at 560 and its second
					// hole lands at 592; RightTop starts at 592 and goes back to 560.
					case SilencerTypes.NaFronti:
						var odmHh = odmVsp;
						if (odmHh == 0)
							odmHh = odmV;
						switch (side)
						{
							case FaceOrigins.LeftTop:
								ecs.MoveRel(len - odmV - raster, ht - odmS, dep / 2);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.LeftMiddle:
								ecs.MoveRel((len / 2) - (raster / 2), ht - odmS, dep / 2);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.LeftBottom:
								ecs.MoveRel(odmHh, ht - odmS, dep / 2);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.MiddleBottom:
								ecs.MoveRel(odmHh, ht / 2, dep / 2);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.RightBottom:
								ecs.MoveRel(odmHh + raster, odmS, dep / 2);
								dir.x = -1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.RightMiddle:
								ecs.MoveRel(len / 2 + raster / 2, odmS, dep / 2);
								dir.x = -1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.RightTop:
								ecs.MoveRel(len - odmV, odmS, dep / 2);
								dir.x = -1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.MiddleTop:
								ecs.MoveRel(len - odmV - raster, ht / 2, dep / 2);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.MiddleMiddle:
								ecs.MoveRel(len / 2 - raster / 2, ht / 2, dep / 2);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							default:
								continue;
						}
						// The macro matrix is moved back by dep/2 along Z, while ecs keeps the
						// half-depth offset for the cylinder.
						matrix = ecs.Clone();
						matrix.Origin += -dep / 2 * ecs.VectorZ;
						break;
					// Carcass face: Ks 1 and other values swap which offset runs along the length
					// and which runs across the thickness d.
					case SilencerTypes.NaKorpususCela:
						switch (side)
						{
							case FaceOrigins.LeftTop:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(-(raster / 2) + odmS, dep / 2, d - (odmV));
								else
									ecs.MoveRel(len - (raster / 2) - (odmV), dep / 2, d - (odmS));
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.LeftMiddle:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(-(raster / 2) + odmS, dep / 2, d / 2 + (odmV));
								else
									ecs.MoveRel(len / 2 - (raster / 2) + (odmV), dep / 2, d - (odmS));
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.LeftBottom:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(-(raster / 2) + odmS, dep / 2, odmV);
								else
									ecs.MoveRel(-raster / 2 + odmV, dep / 2, d - (odmS));
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.MiddleBottom:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(len / 2 - (raster / 2) + odmS, dep / 2, odmV);
								else
									ecs.MoveRel(-raster / 2 + odmV, dep / 2, d / 2 - odmS);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.RightBottom:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(len + raster / 2 - odmS, dep / 2, odmV);
								else
									ecs.MoveRel(odmV + raster / 2, dep / 2, odmS);
								dir.x = -1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.RightMiddle:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(len + raster / 2 - odmS, dep / 2, d / 2 + (odmV));
								else
									ecs.MoveRel(len / 2 + (raster / 2) + (odmV), dep / 2, odmS);
								dir.x = -1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.RightTop:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(len + raster / 2 - odmS, dep / 2, d - (odmV));
								else
									ecs.MoveRel(len + raster / 2 - (odmV), dep / 2, odmS);
								dir.x = -1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.MiddleTop:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(len / 2 - (raster / 2) + odmS, dep / 2, d - (odmV));
								else
									ecs.MoveRel(len - (raster / 2) - (odmV), dep / 2, d / 2 - odmS);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.MiddleMiddle:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(len / 2 - (raster / 2) + odmS, dep / 2, d / 2 + odmV);
								else
									ecs.MoveRel(len / 2 - (raster / 2) + odmV, dep / 2, d / 2 - odmS);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							default:
								continue;
						}
						// Turns the frame by -90° about X so that its Z axis points into the
						// carcass face before the macro matrix is taken.
						ecs.RotateAxisRelX(-Math.PI / 2);
						matrix = ecs.Clone();
						matrix.Origin += -dep / 2 * ecs.VectorZ;
						break;
					// Carcass side: y is always odmG plus the material's OffD. Positions on the
					// far face (z = d - dep/2) are turned 180° about Y and point -x.
					case SilencerTypes.NaKorpususStrani:
						switch (side)
						{
							case FaceOrigins.LeftTop:
								if (Elem.Ks.ValueInt == 1)
								{
									ecs.MoveRel(odmS + raster / 2, odmG + odmGlob, d - dep / 2);
									dir.x = -1;
									dir.y = 0;
									dir.z = 0;
								}
								else
								{
									ecs.MoveRel(len - (odmV) + raster / 2, odmG + odmGlob, d - dep / 2);
									dir.x = -1;
									dir.y = 0;
									dir.z = 0;
								}
								ecs.RotateAxisRelY(Math.PI);
								break;
							case FaceOrigins.LeftMiddle:
								ecs.MoveRel(len / 2 + (raster / 2) + (odmV), odmG + odmGlob, d - dep / 2);
								ecs.RotateAxisRelY(Math.PI);
								dir.x = -1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.LeftBottom:
								if (Elem.Ks.ValueInt == 1)
								{
									ecs.MoveRel(-(raster / 2) + odmS, odmG + odmGlob, dep / 2);
									dir.x = 1;
									dir.y = 0;
									dir.z = 0;
								}
								else
								{
									ecs.MoveRel(raster / 2 + (odmV), odmG + odmGlob, d - dep / 2);
									ecs.RotateAxisRelY(Math.PI);
									dir.x = -1;
									dir.y = 0;
									dir.z = 0;
								}
								break;
							case FaceOrigins.MiddleBottom:
								ecs.MoveRel(len / 2 + odmS - raster / 2, odmG + odmGlob, dep / 2);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.RightBottom:
								if (Elem.Ks.ValueInt == 1)
									ecs.MoveRel(len - odmS - (raster / 2), odmG + odmGlob, dep / 2);
								else
									ecs.MoveRel(odmV - raster / 2, odmG + odmGlob, dep / 2);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.RightMiddle:
								ecs.MoveRel(len / 2 - (raster / 2) + (odmV), odmG + odmGlob, dep / 2);
								dir.x = 1;
								dir.y = 0;
								dir.z = 0;
								break;
							case FaceOrigins.RightTop:
								if (Elem.Ks.ValueInt == 1)
								{
									ecs.MoveRel(len - odmS + raster / 2, odmG + odmGlob, d - dep / 2);
									ecs.RotateAxisRelY(Math.PI);
									dir.x = -1;
									dir.y = 0;
									dir.z = 0;
								}
								else
								{
									ecs.MoveRel(len - (odmV) - raster / 2, odmG + odmGlob, dep / 2);
									dir.x = 1;
									dir.y = 0;
									dir.z = 0;
								}
								break;
							case FaceOrigins.MiddleTop:
							case FaceOrigins.MiddleMiddle:
								ecs.MoveRel(len / 2 + odmS + raster / 2, odmG + odmGlob, d - dep / 2);
								ecs.RotateAxisRelY(Math.PI);
								dir.x = -1;
								dir.y = 0;
								dir.z = 0;
								break;
							default:
								continue;
						}
						matrix = ecs.Clone();
						matrix.Origin += -dep / 2 * ecs.VectorZ;
						break;
				}
				// The macro gets the depth-corrected matrix, while the tuple stores ecs for the
				// holes.
				pmac.dcs = matrix.Clone();
				pmac.flags = PlaceMacFlags.NO_EXLOAD | PlaceMacFlags._8A0_DEFAULT_FLAG;
				// A multi-parent adds Zn-1 shifted copies. Example: with Zn 3 and Zof 100, copies
				// sit at +100 and +200 in z, both in the macro's dpt and in the hole matrix.
				var multiParent = Elem.GetMultyParent();
				PmacsAndDirs.Add(new Tuple<CMat44, CPlaceMac, CVector3D>(ecs, pmac, dir));
				if (multiParent != null)
				{
					for (int i = 1; i < multiParent.Zn.ValueInt; i++)
					{
						var newMatrix = ecs.Clone();
						var newPmac = pmac.Clone();
						newPmac.dpt.z = newPmac.dpt.z + (multiParent.Zof.Value * i);
						newMatrix.Move(0, 0, multiParent.Zof.Value * i);
						PmacsAndDirs.Add(new Tuple<CMat44, CPlaceMac, CVector3D>(newMatrix, newPmac, dir));
					}
				}
			}
		}

		/// <summary>
		/// Any exception in the whole insert is caught and shown with this node's FullPath; nothing
		/// is rethrown.
		/// </summary>
		public void Insert(bool writeEinfo)
		{
			try
			{
				if (!Act.ValueBool)
					return;

				if (!SetHoleData()) return;

				PreparePmacs();
				// An empty macro name is passed on as a null path.
				string strPath = mac == "" ? null : Path.Combine(MelbeMex.Global.Params.MacPath, mac);
				var eid = SetEid(Poz.NodeData as ComplexNode);
				foreach (var data in PmacsAndDirs)
				{
					// Macros depend on a global setting, while holes are attempted for every
					// placement.
					if (Global.SettingsMTpro.InsertMacSilencers)
					{
						Macro.InsertMacro2021(strPath, data.Item2, Macro3D.FindLastId(Poz.id), eid, node: this, lay: Poz.GetLayer(matData), grp: Poz.GetGroup(matData), col: matData.Col);
					}
					InsertHoles(data, eid);
				}

				// The count includes multi-parent copies and is booked as that many units of the
				// material, only when writeEinfo is set and at least one placement exists.
				int z = PmacsAndDirs.Count;
				if (z > 0)
					if (writeEinfo)
					{
						var einfo = new EInfo(Elem.iID);
						einfo.ExtraMat.AddAuto1Material(mat, z);
						einfo.ExChangeInfo();
					}
			}
			catch
			{
				MessageBox.Show("Error InsertSilencer: " + this.FullPath);
			}
		}

		/// <summary>
		/// Nothing is drawn when the drilling module is not registered, when hole drawing is off,
		/// or when dia or dep is zero. Cylinders are drawn with a refinement of 6 segments, and the
		/// previous refinement is restored at the end.
		/// </summary>
		public void InsertHoles(Tuple<CMat44, CPlaceMac, CVector3D> data, uint eid)
		{
			if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.Drilling))
				return;

			if (!this.Poz.BasicInfo.DrawHoles)
				return;

			if (dia * dep == 0) return;

			var ecs = data.Item1;
			var refPrev = Megacad.Call.GetRefinement();
			var refPrevMac = Megacad.Call.GetRefinement();
			refPrevMac.reg.nsegmt = 6;
			Megacad.Call.SetRefinement(refPrevMac);
			var cyl2Del = Obj3D.CreateCylinder(dep, dia / 2.0, ecs);
			SetAttributes(cyl2Del.attr, GetType(), false);
			cyl2Del.appl.id = 1;
			cyl2Del.appl.SetEid(eid);
			cyl2Del.CreateAndDispose(Macro3D.FindLastId(Poz.id));

			// The second hole starts from the first hole's origin, using elEcs axes. It moves by
			// raster along the stored direction; when raster is zero, it moves by rasterGlob along
			// Y. ecs is the same object held in the tuple, so that entry keeps the moved origin.
			if (raster + rasterGlob > 0)
			{
				var ecs2 = elEcs.Clone();
				ecs2.Origin = ecs.Origin.Clone();
				if (raster > 0)
					ecs2.MoveRelDir(raster, data.Item3);
				else
					ecs2.MoveRelDir(rasterGlob, new CVector3D(0, 1, 0));
				ecs.Origin = ecs2.Origin;
				var cyl2 = Obj3D.CreateCylinder(dep, dia / 2.0, ecs);
				SetAttributes(cyl2.attr, GetType(), false);
				cyl2.appl.id = 1;
				cyl2.appl.SetEid(eid);
				cyl2.CreateAndDispose(Macro3D.FindLastId(Poz.id));
			}
			Megacad.Call.SetRefinement(refPrev);
		}

		public override int ImageIndex
		{
			get { return 34; }
		}
	}
}
