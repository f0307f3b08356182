/*
 * Turns selected 3D objects into flat 2D projected views and places each view in the drawing as a
 * new macro. The constructor opens the dialog, and each OK press runs Draw. Draw collects the
 * visible entities, either from an interactive selection or from an existing macro id. For every
 * view in the dialog's list it then runs SetProjection, FillList2D and DrawMacro in that order.
 * They pass data through the fields: proj, pCurrView, pObjList2D and pCurrMac are written by one
 * step and read by the next. The next section letter is carried across views and across dialog
 * runs in nextSectionName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{

	/// <summary>
	/// Ustvario 2D pogled iz izbranih 3D tem s podano projekcijo
	/// </summary>
	public class Draw2D
	{
		#region Private fields

		/// <summary>
		/// Seznam izbranih elementov
		/// </summary>
		EntityList pObjList;

		/// <summary>
		/// Seznam 2D elementov
		/// </summary>
		List<CMegaEntity> pObjList2D;

		/// <summary>
		/// Projekcija iz nastavitev pogleda
		/// </summary>
		CProjPara proj;

		/// <summary>
		/// Trenutno izbrana sponka iz seznama elementov
		/// </summary>
		MTproMacro pCurrMac;

		/// <summary>
		/// Trenutni pogled
		/// </summary>
		View2D pCurrView;

		/// <summary>
		/// Trenutna projekcija 3D 
		/// </summary>
		CProjPara currProj3D;

		/// <summary>
		/// Trenutno povečavo 2D elementov 
		/// </summary>
		CMegaRect zoomRect2D;

		/// <summary>
		/// Trenutno povečavo 3D elementov 
		/// </summary>
		CMegaRect zoomRect3D;

		/// <summary>
		/// Seznam pogledov za izris 
		/// </summary>
		List<View2D> viewsList;

		/// <summary>
		/// Samodejna izmenjavo pogleda pri izrisu 
		/// </summary>
		bool autoChangeView = false;

		/// <summary>
		/// Shrani naslednjo črko za pogled prereza 
		/// </summary>
		string nextSectionName;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructing the object runs the whole interactive session. The lists are created before
		/// Create() because Draw reads both of them, and the constructor returns only after the
		/// dialog is left with something other than OK.
		/// </summary>
		public Draw2D()
		{
			pObjList2D = new List<CMegaEntity>();
			viewsList = new List<View2D>();
			Create();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Metoda, ki sproži dialog
		/// </summary>
		public void Create()
		{
			// One form instance is reused for every OK press, so its settings and its view list
			// carry over between runs.
			using (FormDraw2D form = new FormDraw2D())
			{
				while (form.ShowDialog() == DialogResult.OK)
				{
					autoChangeView = form.Settings.View.AutoChangeView;
					nextSectionName = form.Settings.View.SectionName;
					// viewsList is the form's own list, so the Reset, SectionName and SectionPnt
					// changes Draw makes to each View2D are seen by the form.
					viewsList = form.ViewList;
					// id 0 means the user selects the objects; id_2d 0 enables automatic view
					// switching and interactive placement of the section line.
					Draw(0, 0);
					// Writes the letter left by the last section view back to the form, so the
					// next run continues the sequence instead of restarting it.
					form.Settings.View.SectionName = nextSectionName;

				}
			}
		}

		/// <summary>
		/// Izriše 2D 
		/// </summary>
		/// <param name="id"></param>
		/// <param name="id_2d"></param>
		public void Draw(uint id, UInt64 id_2d)
		{
			// A nonzero id draws the contents of that macro; otherwise the user picks the
			// entities.
			if (id > 0)
				GetObjectsMacroID(id);
			else
				GetObjects();

			// Either branch leaves pObjList set; an empty result stops before any view is
			// processed.
			if (pObjList.Items.Count == 0)
				return;

			if (viewsList.Count == 0)
				return;

			for (int i = 0; i < viewsList.Count; i++)
			{
				pCurrView = viewsList[i];
				pCurrView.Reset();
				// In an interactive run, the first view keeps the SectionName from the form. Later
				// section views take the name returned by IncSectionName after the previous
				// section view.
				if (id == 0 && i > 0 && pCurrView.Section)
				{
					pCurrView.SectionName = nextSectionName;
				}
				// Order matters: SetProjection fills proj and SectionEcs, FillList2D uses them to
				// fill pObjList2D and sets pCurrMac, and DrawMacro turns that list into a macro
				// and clears it.
				SetProjection(id);
				FillList2D(id);
				DrawMacro(id_2d);
				if (pCurrView.Section)
				{
					// Kept for the next section view in this loop and, through Create, for the
					// next dialog run.
					nextSectionName = pCurrView.IncSectionName();
				}
			}

		}

		#endregion

		#region Private methods

		/// <summary>
		/// Kreiranje makra 2D pogleda
		/// </summary>
		private void DrawMacro(UInt64 id_2d)
		{
			string name = "";
			try
			{
				// Saves the current 3D projection and zoom, then switches to the top view with the
				// last used 2D zoom. The macro is created in that plan view, and the 3D state is
				// restored at the block further down.
				if (autoChangeView && id_2d == 0)
				{
					currProj3D = Megacad.Call.GetAktProjPara();
					zoomRect3D = Megacad.Call.GetZoom();
					Megacad.Call.MegaCMD("ViewTop");
					if (zoomRect2D != null) Megacad.Call.DoZoom(zoomRect2D);
				}

				// pCurrMac is set by AddStrData; when it is null the name part is empty, e.g.
				// "Draw2D__FrontView".
				if (pCurrMac != null)
				{
					name = pCurrMac.name;
				}

				// Makes the section point relative to the position macro. CreateSectionLine later
				// adds it back onto the position of the clicked view.
				if (pCurrMac != null && id_2d == 0 && pCurrView.SectionPnt != null)
				{
					pCurrView.SectionPnt.x -= pCurrMac.Position.x;
					pCurrView.SectionPnt.y -= pCurrMac.Position.y;
					pCurrView.SectionPnt.z -= pCurrMac.Position.z;
				}
				Macro macro = new Macro();
				// Example: pCurrMac name "P12" and ViewName "FrontView_A" give
				// "Draw2D_P12_FrontView_A".
				macro.name = "Draw2D_" + name + "_" + (string.IsNullOrEmpty(pCurrView.ViewName) ? pCurrView.ViewType.ToString() : pCurrView.ViewName);
				macro.Items.AddRange(pObjList2D);
				macro.TransObj();

				//macro Flags
				macro.Pmac.fac = pCurrView.Factor;
				// The view's Factor is stored as the macro factor, and PMF_TAKE_FAC is set
				// alongside PMF_ONLY1.
				macro.Pmac.flags = PlaceMacFlags.PMF_ONLY1 | PlaceMacFlags.PMF_TAKE_FAC;

				// CreateSectionLine reads these info lines back from a clicked macro. It expects
				// "MinfoID=Draw2D" as the first line and the view type name at index 2.
				macro.Info.AddRange(pCurrView.GetMacroInfoData());

				macro.CreateMacro();

				// A section line is offered only when the view produced at least one 2D entity.
				if (pObjList2D.Count > 0)
					CreateSectionLine(id_2d);

				// Remembers this 2D zoom for the next view, then returns to the saved 3D
				// projection and zoom.
				if (autoChangeView && id_2d == 0)
				{
					zoomRect2D = Megacad.Call.GetZoom();
					Megacad.Call.SetAktProjPara(currProj3D, false);
					Megacad.Call.DoZoom(zoomRect3D);
				}

				// Cleared so the next view in Draw starts from an empty list.
				pObjList2D.Clear();
				Megacad.Redraw();
			}
			catch
			{
				// Failures are only reported; Draw goes on with the next view.
				MessageBox.Show("Error DrawMacro");
			}
		}

		/// <summary>
		/// Pridobi elemente premakne v pObjList
		/// </summary>
		private void GetObjects()
		{
			// Dimensions of type P are accepted here because AddDimensions later copies them from
			// this list into the 2D view.
			pObjList = new EntityList(MegaTypeFlags.MTF_OBJ3D | MegaTypeFlags.MTF_MACRO | MegaTypeFlags.MTF_P_DIM);
			Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("FuncText.SelectElements", "Izberi elemente"));

			pObjList.SelectEntities();

			// Invisible entities are dropped by rebuilding the item list from the filtered copy.
			List<CMegaEntity> tmpList = pObjList.Items.Where(ent => !ent.IsInvisible).ToList();
			pObjList.Items.Clear();
			pObjList.Items.AddRange(tmpList);

		}

		/// <summary>
		/// Iz makra pridobi vse elemente in jih skopira v pObjList
		/// </summary>
		/// <param name="id"></param>
		private void GetObjectsMacroID(uint id)
		{
			// Loads the macro's items; invisible ones are filtered out just as in GetObjects.
			Macro macro = Macro.Create(id);
			List<CMegaEntity> tmpList = macro.Items.Where(ent => !ent.IsInvisible).ToList();
			// pObjList is created here when no earlier GetObjects call has created it.
			if (pObjList == null)
				pObjList = new EntityList(MegaTypeFlags.MTF_OBJ3D | MegaTypeFlags.MTF_MACRO | MegaTypeFlags.MTF_P_DIM);
			// Replaces whatever an earlier run left in the list.
			pObjList.Items.Clear();
			pObjList.Items.AddRange(tmpList);
		}

		/// <summary>
		/// Callback funkcija za pridobitev 2D elementov
		/// </summary>
		/// <param name="seg"></param>
		/// <param name="argptr"></param>
		/// <returns></returns>
		private CB_Return callback_2D(CHid2DSeg seg, object argptr)
		{
			// Called by HiddenLine2DSeg once per 2D segment, with argptr being pCurrView as passed
			// in FillList2D. Copying the id and attributes of the source 3D object lets
			// AddElemNumbers group segments by object and read their iID.
			View2D view = (View2D)argptr;
			seg.ent.attr.AssignFrom(seg.obj3D.attr);
			seg.ent.id = seg.obj3D.id;
			// When seg.vis is false, each of layer, group, style and width is replaced only if the
			// view's value is below InvalidAttribute. Otherwise the source attribute stays, and a
			// Color of 0 also keeps the source colour.
			if (!seg.vis)
			{
				if (view.Layer < Megacad.Call.InvalidAttribute())
					seg.ent.attr.lay = (ushort)view.Layer;
				if (view.Group < Megacad.Call.InvalidAttribute())
					seg.ent.attr.grp = (ushort)view.Group;
				if (view.Style < Megacad.Call.InvalidAttribute())
					seg.ent.attr.stl = (byte)view.Style;
				if (view.Width < Megacad.Call.InvalidAttribute())
					seg.ent.attr.wid = (byte)view.Width;
				if (view.Color != 0)
					seg.ent.attr.rgb = System.Drawing.Color.FromArgb(view.Color);
			}
			else
			{
				// Segments with vis set only receive ColorVis, and only when it is nonzero.
				if (view.ColorVis != 0)
					seg.ent.attr.rgb = System.Drawing.Color.FromArgb(view.ColorVis);
			}

			pObjList2D.Add(seg.ent);
			return CB_Return.MEGACAD_RETURN_OK;
		}

		/// <summary>
		/// Izračun skritih črt, kreiranje 2D koordinat 
		/// </summary>
		private void FillList2D(UInt64 id)
		{
			try
			{
				// Only entities that cast to CMegaObj3D go to the hidden-line step; dimensions are
				// handled separately by AddDimensions.
				CMegaObj3D[] refObj = pObjList.Items.Select(ent => ent as CMegaObj3D).Where(ent => ent != null).ToArray();
				List<CMegaEntity> tmpEntList = null;

				try
				{
					if (pCurrView.Section)
					{
						tmpEntList = new List<CMegaEntity>();
						// Front clipping that SetProjection may have enabled is switched off,
						// because the bodies are cut at the section plane just below.
						proj.dist_front = 0;
						proj.fclp_front = false;
						foreach (CMegaObj3D item in refObj)
						{
							// The body is cut at the view-aligned SectionEcs. Part 0 is created in
							// the drawing as a temporary entity so it can be projected, and part 1
							// is disposed.
							CMegaObj3D[] t_obj = item.CutBodyPlane(pCurrView.SectionEcs);
							if (t_obj != null && t_obj[0] != null)
							{
								uint id_TmpEnt3D = t_obj[0].CreateAndDispose();
								if (id_TmpEnt3D > 0)
								{
									CMegaEntity tmpEnt3D = Megacad.Call.GetEntity(id_TmpEnt3D);
									if (t_obj[1] != null)
										t_obj[1].Dispose();
									if (tmpEnt3D != null)
										tmpEntList.Add(tmpEnt3D);
								}
							}

						}

						// If no body was cut, the return leaves FillList2D entirely, so no element
						// numbers, text or dimensions are added for this view.
						if (tmpEntList.Count > 0)
							refObj = tmpEntList.Select(e => e as CMegaObj3D).ToArray();
						else
							return;


					}
					// Each segment produced here comes back through callback_2D into pObjList2D.
					if (refObj != null && refObj.Length > 0)
						Megacad.Call.HiddenLine2DSeg(proj, refObj, callback_2D, pCurrView);

					// The temporary cut bodies are deleted after projection so they do not stay in
					// the drawing.
					if (tmpEntList != null)
					{
						foreach (CMegaEntity entity in tmpEntList)
						{
							entity.Delete();
						}
					}

					Megacad.Redraw();
				}

				catch
				{
					MessageBox.Show("Error calculating 2D entities!");
				}

				// These steps also run after a caught hidden-line error. They read the ids and iID
				// values that callback_2D copied onto the segments.
				AddElemNumbers();

				AddStrData(id);

				AddDimensions();

			}
			catch
			{
				MessageBox.Show("Error FillList2D");
			}
		}

		/// <summary>
		/// Doda elament številko 
		/// </summary>
		private void AddElemNumbers()
		{
			// Labels are added only when the view asks for element ids.
			if (!pCurrView.WithElemID)
				return;

			int kolicnik = 0;
			double sumaX = 0;
			double sumaY = 0;
			string elemID;
			EInfo einfo;

			CMegaEntity tmpEnt = null;
			CMegaEntity nextEnt = null;

			// Consecutive entities with the same id are treated as one source object, and the
			// endpoints of its lines are averaged to place its label.
			for (int i = 0; i < pObjList2D.Count; i++)
			{
				tmpEnt = pObjList2D[i];
				if (i < pObjList2D.Count - 1)
					nextEnt = pObjList2D[i + 1];

				// The first entity of unknown type ends labelling for the rest of the list.
				if (tmpEnt.type == MegaType.MEGAWRL_TYPE_UNKNOWN)
				{
					return;
				}

				//racunanje srednje tocke ko je le ena linija
				if (tmpEnt.type == MegaType.MEGAWRL_TYPE_LINE)
				{
					// Example: lines (0,0)-(10,0) and (10,0)-(10,20) sum to x 20 and y 20 over 4
					// points, which puts the label at (5,5).
					sumaX += ((CMegaLine)tmpEnt).pntStart.x;
					sumaY += ((CMegaLine)tmpEnt).pntStart.y;
					kolicnik++;
					sumaX += ((CMegaLine)tmpEnt).pntEnd.x;
					sumaY += ((CMegaLine)tmpEnt).pntEnd.y;
					kolicnik++;
				}

				//zadnja linija od element inf < od
				if (i == pObjList2D.Count - 1 || tmpEnt.id != nextEnt.id)
				{
					// Reached at the list's last entity or where the next entity belongs to
					// another object.
					einfo = new EInfo(tmpEnt.attr.iID);
					einfo.GetElemInfo();

					// Shows the element number from EInfo when WithElemNr is set, otherwise the
					// raw iID.
					if (pCurrView.WithElemNr)
						elemID = einfo.ElemNr.ToString();
					else
						elemID = tmpEnt.attr.iID.ToString();

					
					// A label that converts to 0 is skipped and the sums are reset for the next
					// object.
					if(MtConvert.StrToInt(elemID)==0)
					{
						sumaX = 0;
						sumaY = 0;
						kolicnik = 0;
						continue;
					}
					// A block id is prefixed, e.g. "B1" and "7" give "B1-7".
					if (!string.IsNullOrEmpty(einfo.BlokElemID))
					{
						elemID = einfo.BlokElemID + "-" + elemID;
					}					
					CMegaTextLine einfoTxt = new CMegaTextLine(elemID);
					einfoTxt.id = tmpEnt.id;
					// An object with no line segments gets its label at the origin.
					if (kolicnik != 0)
					{
						einfoTxt.pntStart.x = sumaX / kolicnik;
						einfoTxt.pntStart.y = sumaY / kolicnik;
					}
					else
					{
						einfoTxt.pntStart.x = 0;
						einfoTxt.pntStart.y = 0;
					}
					pObjList2D.Add(einfoTxt);
					sumaX = 0;
					sumaY = 0;
					kolicnik = 0;
				}
			}
		}

		/// <summary>
		/// Doda tekstovne podatke 
		/// </summary>
		private void AddStrData(UInt64 id)
		{
			//najprej poiscemo prvo stevilko – id
			int i = 0;
			// With nothing projected there is no entity to look up, so no text is added.
			if (pObjList2D.Count == 0)
				return;

			CMegaEntity tmpEnt = pObjList2D[0];

			// Uses the first entity with a nonzero iID; if there is none, the loop stops on the
			// last entity.
			while (tmpEnt.attr.iID == 0 && i < pObjList2D.Count - 1)
			{
				i++;
				tmpEnt = pObjList2D[i];
			}

			EInfo cur_einfo = new EInfo(tmpEnt.attr.iID);
			cur_einfo.GetElemInfo();

			MTproMacroList MacrosFound = new MTproMacroList(true, false, true);
			// The position macro is the one whose name equals the element's PosKey.
			pCurrMac = MacrosFound.FirstOrDefault(m => m.name == cur_einfo.PosKey);

			// Without a matching position macro no text block is written.
			if (pCurrMac == null)
				return;

			List<string> strItems = new List<string>();
			if (pCurrView.Section)
			{
				// An unnamed section gets "A", so the heading reads "A-A".
				if (string.IsNullOrEmpty(pCurrView.SectionName))
					pCurrView.SectionName = "A";
				strItems.Add(pCurrView.SectionName + "-" + pCurrView.SectionName);
			}

			if (pCurrView.WithPosKey)
				strItems.Add(pCurrView.PosPrefix + pCurrMac.name);
			
			if (!string.IsNullOrEmpty(pCurrMac.BasicInfo.Description) && pCurrView.WithPosDesc)
				strItems.Add(pCurrMac.BasicInfo.Description);
			
			if (!string.IsNullOrEmpty(pCurrMac.BasicInfo.Artikel) && pCurrView.WithArtikel)
				strItems.Add(pCurrMac.BasicInfo.Artikel);

			// The quantity is written when more than one piece is ordered, or when WritePosQty1
			// forces it, and in both cases only if WithPosQty is set.
			if (pCurrMac.BasicInfo.QtyOrdered > 1 || pCurrView.WritePosQty1)
			{
				if (pCurrView.WithPosQty)
				{
					string qtyStr = LangSupp.MTpro.LoadString("FormPosition.LQty", "Količina:");
					strItems.Add(qtyStr + " " + pCurrMac.BasicInfo.QtyOrdered.ToString());
				}
			}

			if (strItems.Count > 0)
			{
				CMegaTextBlock tmpTextBlock = new CMegaTextBlock(strItems.ToArray());
				// The text block sits at (0,-100) in the view's 2D coordinates.
				tmpTextBlock.pntStart.x = 0;
				tmpTextBlock.pntStart.y = -100;
				pObjList2D.Add(tmpTextBlock);
			}

		}

		/// <summary>
		/// Nastavi koordinate izpisa mer
		/// </summary>
		private void AddDimensions()
		{
			if (!pCurrView.WithDimensions)
				return;

			double deltaX = 0;
			double deltaY = 0;

			// globalOri is the view frame built from the projection axes, with the product of Xvec
			// and Yvec as the third axis.
			CMat44 globalOri = new CMat44();

			CVector3D vector3D;
			CVector3D v1 = proj.Xvec * proj.Yvec;

			globalOri.VectorX = proj.Xvec;
			globalOri.VectorY = proj.Yvec;
			globalOri.VectorZ = v1;

			// Dimensions come from the original selection, not from the projected list.
			for (int i = 0; i < pObjList.Items.Count; i++)
			{
				CMegaDimension_P dimension3D = pObjList.Items[i] as CMegaDimension_P;
				if (dimension3D != null)
				{
					// Works on a clone so the 3D dimension in the drawing is not changed.
					CMegaDimension_P dimension = dimension3D.Clone() as CMegaDimension_P;
					EInfo einfo = new EInfo(dimension.attr.iID);
					einfo.GetElemInfo();

					//Vse tocke so v enemu ECS -> vse jih setransformiram v globalni ECS 

					vector3D = new CVector3D(dimension.x1, dimension.y1, 0);
					// Each of the five points (x1..x4 and tx,ty) goes from the dimension's ECS to
					// world through ecs, then into the view frame through the inverse of
					// globalOri; the z result is dropped.
					v1 = dimension.ecs * vector3D;
					vector3D = globalOri.GetInverse() * v1;
					dimension.x1 = vector3D.x;
					dimension.y1 = vector3D.y;

					vector3D = new CVector3D(dimension.x2, dimension.y2, 0);
					v1 = dimension.ecs * vector3D;
					vector3D = globalOri.GetInverse() * v1;
					dimension.x2 = vector3D.x;
					dimension.y2 = vector3D.y;

					vector3D = new CVector3D(dimension.x3, dimension.y3, 0);
					v1 = dimension.ecs * vector3D;
					vector3D = globalOri.GetInverse() * v1;
					dimension.x3 = vector3D.x;
					dimension.y3 = vector3D.y;

					vector3D = new CVector3D(dimension.x4, dimension.y4, 0);
					v1 = dimension.ecs * vector3D;
					vector3D = globalOri.GetInverse() * v1;
					dimension.x4 = vector3D.x;
					dimension.y4 = vector3D.y;

					vector3D = new CVector3D(dimension.tx, dimension.ty, 0);
					v1 = dimension.ecs * vector3D;
					vector3D = globalOri.GetInverse() * v1;
					dimension.tx = vector3D.x;
					dimension.ty = vector3D.y;


					// A dimension that CorrectDimension rejects is left out of the view.
					if (CorrectDimension(dimension))
					{
						dimension.x3 += deltaX;
						dimension.x4 += deltaX;
						dimension.y3 += deltaY;
						dimension.y4 += deltaY;

						dimension.GetDimVal(GetDimValFlags.MEGADIM_KASYS); //GetDimVal je za izracun dimVal glede na nastavitve dimStyle-a

						// Example: value 20, a_hig 3 and val.dx 2.5 with a 6-character string give
						// 14 < 15, so insd is cleared.
						if (dimension.value - 2 * dimension.a_hig < dimension.val.dx * dimension.str.Length)
							dimension.insd = false;

						// The points are already in view coordinates, so the ECS is set to a fresh
						// CMat44.
						dimension.ecs = new CMat44();
						pObjList2D.Add(dimension);
					}
				}

			}
		}

		/// <summary>
		/// Popravi kote, kadar ležijo na točki pogleda
		/// </summary>
		/// <param name="dim"></param>
		/// <returns></returns>
		private bool CorrectDimension(CMegaDimension_P dim)
		{
			// Rounding to 5 decimals lets the equality tests below ignore floating-point noise
			// from the transform.
			double dX = dim.x1.Round(5);
			double bX = dim.x2.Round(5);
			double x3 = dim.x3.Round(5);
			double x4 = dim.x4.Round(5);
			double dY = dim.y1.Round(5);
			double bY = dim.y2.Round(5);
			double y3 = dim.y3.Round(5);
			double y4 = dim.y4.Round(5);

			double tmpValue = 100;

			// Both measured points coincide in this view, e.g. an edge seen end-on, so the
			// dimension is dropped.
			if (dX == bX && dY == bY)
				return false;

			// When the dimension line lies on the measured points of a horizontal dimension, it
			// and its text move down by 100; the vertical case below moves them right by 100.
			if (dY == bY && dY == y3 && bY == y4)
			{
				dim.y3 -= tmpValue;
				dim.y4 -= tmpValue;
				dim.ty -= tmpValue;
			}

			if (dX == bX && dX == x3 && bX == x4)
			{
				dim.x3 += tmpValue;
				dim.x4 += tmpValue;
				dim.tx += tmpValue;
			}
			return true;
		}

		/// <summary>
		/// Nastavi projekcijo pogleda 
		/// </summary>
		/// <param name="id"></param>
		private void SetProjection(UInt64 id)
		{
			CPoint3D point = new CPoint3D();

			CWorkingViewData view = new CWorkingViewData();
			// UserDefinedProj overrides ViewType both for the projection and for the view name.
			view.SetView(pCurrView.UserDefinedProj ? ViewTypes.UserDefined : pCurrView.ViewType, 0);
			proj = view.ppara;
			// The name is rebuilt on every call, and a section adds its letter below, e.g.
			// "FrontView_A".
			pCurrView.ViewName = pCurrView.UserDefinedProj ? ViewTypes.UserDefined.ToString() : pCurrView.ViewType.ToString();
			if (pCurrView.Section)
			{
				// This axis is the normal of the view plane and becomes the Z axis of SectionEcs.
				CVector3D vector3D = proj.Xvec * proj.Yvec;
				// The user is asked for the section point only while the view has none stored.
				if (pCurrView.SectionPnt == null)
				{
					string funcTxt = LangSupp.MTpro.LoadString("FuncText.SelectSectPoint", "Izberi točko prereza-");
					funcTxt += LangSupp.MTpro.LoadString(pCurrView.ViewType.ToString() + ".Description", "");
					Megacad.Call.SetFuncText(funcTxt);
					if (Megacad.Call.GetPnt3D(point, false))
					{
						// The % product of the normal and the picked point sets the front clipping
						// distance.
						proj.dist_front = vector3D % (point.ToVector3D());
						proj.fclp_front = true;
						pCurrView.SectionPnt = point.Clone();
					}
				}
				// SectionEcs is rebuilt on each call with the view's axes, so CutBodyPlane cuts
				// parallel to the projection plane.
				pCurrView.SectionEcs = new CMat44();
				pCurrView.SectionEcs.VectorX = proj.Xvec.Clone();
				pCurrView.SectionEcs.VectorY = proj.Yvec.Clone();
				pCurrView.SectionEcs.VectorZ = vector3D.Clone();
				pCurrView.SectionEcs.Origin = point.Clone();
				pCurrView.ViewName += "_" + pCurrView.SectionName;
			}

			// Whether hidden lines are drawn follows the view setting.
			proj.fhid = pCurrView.HiddenLines;
		}

		/// <summary>
		/// Metoda za rezno črto
		/// </summary>
		/// <param name="id_2d"></param>
		private void CreateSectionLine(UInt64 id_2d)
		{
			// deltaPos is the gap between line and label; deltaLen is how far the line extends
			// past the clicked view on each side.
			double deltaPos = 20;//odmik od 2D tekstoma
			double deltaLen = 100;//dolzina vektorja rezne črte

			ViewTypes mySelectedViewType;
			CMegaLine line = new CMegaLine();
			CMegaTextLine startLabel = new CMegaTextLine(pCurrView.SectionName);
			CMegaTextLine endLabel = new CMegaTextLine(pCurrView.SectionName);
			// Style 4 also marks the line so GetSelectedViewDimension leaves it out when measuring
			// a view.
			line.attr.wid = 1; //1mm
			line.attr.stl = 4;//deltica

			// Label width and height are used to keep the end label inside the line's length.
			double dx1 = startLabel.dx1;
			double dy2 = startLabel.dy2;

			double wid;
			double hig;

			// Section lines are placed only in interactive runs.
			if (id_2d == 0)
			{
				if (!pCurrView.Section || pCurrView.SectionPnt == null)
					return;

				Megacad.Call.SetFuncText(LangSupp.MTpro.LoadString("FuncText.SelectViewForSectLine", "Izberi pogled za izris rezne črte"));

				Macro mac;
				// The user keeps clicking macros until one suits; a null click ends without a
				// line.
				while ((mac = Macro.ClickMacro()) != null)
				{
					//določi se, katerega tipa je izbrani pogled, v kolikor to ni Draw2D potem je to none
					mySelectedViewType = ViewTypes.None;
					// Macros not made by Draw2D stay None: they are rejected for front and behind
					// sections but pass the checks in the other two cases.
					if (mac.InfoFirstLine == "MinfoID=Draw2D")
					{
						Enum.TryParse(mac.Info[2], out mySelectedViewType);
					}

					// Non-orthogonal views cannot show a straight section line.
					if (mySelectedViewType == ViewTypes.UserDefined || mySelectedViewType == ViewTypes.Isometric || mySelectedViewType == ViewTypes.Dimetric)
					{
						MessageBox.Show(LangSupp.MTpro.LoadString("Msg.WrongView", "Izbran pogled ni pravega tipa"));
						continue;
					}

					// The clicked view's size places the line ends beyond its outline.
					GetSelectedViewDimension(mac, out wid, out hig);

					//določi se odmik pogleda od izvornega pogleda
					//točka prereza se transformira v ECS točke vstavitve pogleda, x == 0 pomeni, da je pogled v ravnini izvornega pogleda
					//če je točka prereza pomaknje difiniran v x smeri, se mora izris prereza tudi premakniti v isto smer

					switch (pCurrView.ViewType)
					{
						// Example: clicked macro at (200,50), SectionPnt.x 30 and hig 80 give a
						// vertical line at x 230 from y -50 to 230.
						case ViewTypes.LeftView:
						case ViewTypes.RightView:
							if (mySelectedViewType == ViewTypes.LeftView || mySelectedViewType == ViewTypes.RightView)
							{
								MessageBox.Show(LangSupp.MTpro.LoadString("Msg.WrongView", "Izbran pogled ni pravega tipa"));
								continue;
							}
							line.pntStart.x = mac.Position.x + pCurrView.SectionPnt.x;
							line.pntEnd.x = line.pntStart.x;
							line.pntStart.y = mac.Position.y - deltaLen;
							line.pntEnd.y = mac.Position.y + hig + deltaLen;
							startLabel.pntStart.x = line.pntStart.x + deltaPos;
							startLabel.pntStart.y = line.pntStart.y;
							endLabel.pntStart.x = line.pntStart.x + deltaPos;
							endLabel.pntStart.y = line.pntEnd.y - dy2;

							if (pCurrView.ViewType == ViewTypes.LeftView)
							{
								CalcOpositeSite(startLabel, line, deltaPos);
								CalcOpositeSite(endLabel, line, deltaPos);
							}


							break;
						// On a top or bottom view the line is horizontal at SectionPnt.y above the
						// view's top edge; on a side view it is vertical at SectionPnt.y right of
						// its right edge.
						case ViewTypes.FrontView:
						case ViewTypes.BehindView:
							if (mySelectedViewType == ViewTypes.TopView || mySelectedViewType == ViewTypes.BottomView)
							{
								line.pntStart.x = mac.Position.x - deltaLen;
								line.pntEnd.x = mac.Position.x + wid + deltaLen;
								line.pntStart.y = mac.Position.y + hig + pCurrView.SectionPnt.y;
								line.pntEnd.y = line.pntStart.y;
								startLabel.pntStart.x = line.pntStart.x;
								startLabel.pntStart.y = line.pntStart.y;
								endLabel.pntStart.x = line.pntEnd.x - dx1;
								endLabel.pntStart.y = line.pntStart.y;

								// For these pairings both labels are moved to the other side of
								// the line.
								if (
									  (pCurrView.ViewType == ViewTypes.FrontView && mySelectedViewType == ViewTypes.TopView)
									  ||
									  (pCurrView.ViewType == ViewTypes.BehindView && mySelectedViewType == ViewTypes.BottomView)
									)
								{
									CalcOpositeSite(startLabel, line, deltaPos);
									CalcOpositeSite(endLabel, line, deltaPos);
								}
							}
							else if (mySelectedViewType == ViewTypes.LeftView || mySelectedViewType == ViewTypes.RightView)
							{
								line.pntStart.x = mac.Position.x + wid + pCurrView.SectionPnt.y;
								line.pntEnd.x = line.pntStart.x;
								line.pntStart.y = mac.Position.y - deltaLen;
								line.pntEnd.y = mac.Position.y + hig + deltaLen;
								startLabel.pntStart.x = line.pntStart.x + deltaPos;
								startLabel.pntStart.y = line.pntStart.y;
								endLabel.pntStart.x = line.pntStart.x + deltaPos;
								endLabel.pntStart.y = line.pntEnd.y - dy2;

								if (
									  (pCurrView.ViewType == ViewTypes.FrontView && mySelectedViewType == ViewTypes.RightView)
									  ||
									  (pCurrView.ViewType == ViewTypes.BehindView && mySelectedViewType == ViewTypes.LeftView)
									)
								{
									CalcOpositeSite(startLabel, line, deltaPos);
									CalcOpositeSite(endLabel, line, deltaPos);
								}
							}
							else
							{
								MessageBox.Show(LangSupp.MTpro.LoadString("Msg.WrongView", "Izbran pogled ni pravega tipa"));
								continue;
							}

							break;
						case ViewTypes.TopView:
						case ViewTypes.BottomView:
							if (mySelectedViewType == ViewTypes.TopView || mySelectedViewType == ViewTypes.BottomView)
							{
								MessageBox.Show(LangSupp.MTpro.LoadString("Msg.WrongView", "Izbran pogled ni pravega tipa"));
								continue;
							}
							// On front, behind and side views a top or bottom section becomes a
							// horizontal line at SectionPnt.z above the macro position.
							line.pntStart.x = mac.Position.x - deltaLen;
							line.pntEnd.x = mac.Position.x + wid + deltaLen;
							line.pntStart.y = mac.Position.y + pCurrView.SectionPnt.z;
							line.pntEnd.y = line.pntStart.y;
							startLabel.pntStart.x = line.pntStart.x;
							startLabel.pntStart.y = line.pntStart.y;
							endLabel.pntStart.x = line.pntEnd.x - dx1;
							endLabel.pntStart.y = line.pntEnd.y;
							if (pCurrView.ViewType == ViewTypes.BottomView)
							{
								CalcOpositeSite(startLabel, line, deltaPos);
								CalcOpositeSite(endLabel, line, deltaPos);
							}
							break;
					}
					// When these four coordinates add up to 0, the loop ends and nothing is
					// created.
					if ((line.pntStart.x + line.pntStart.y + line.pntStart.x + line.pntEnd.y) == 0)
					{
						break;
					}

					// The line and labels go into the clicked macro, and the method ends after the
					// first placement.
					line.CreateEntity(mac.id);
					startLabel.CreateEntity(mac.id);
					endLabel.CreateEntity(mac.id);
					return;
				}
			}
		}

		/// <summary>
		/// Metoda vrne širino in višino izbranega pogleda
		/// </summary>
		/// <param name="mac"></param>
		/// <param name="wid"></param>
		/// <param name="hig"></param>
		private void GetSelectedViewDimension(Macro mac, out double wid, out double hig)
		{
			wid = 0;
			hig = 0;
			// Loads the macro's items before they are filtered.
			mac.FillItems();
			// Only lines and circles count, and style-4 section lines are excluded so that an
			// earlier section line does not widen the view.
			UInt32[] objs = mac.Items.Where(e => ((e.type == MegaType.MEGAWRL_TYPE_LINE || e.type == MegaType.MEGAWRL_TYPE_CIRCLE) && e.attr.stl != 4)).Select(e => e.id).ToArray();
			CMegaRect rect = Megacad.Call.GetElmZoom(objs);
			// Width and height are those of the zoom rectangle around the chosen items.
			wid = rect.Width;
			hig = rect.Height;
		}

		/// <summary>
		/// Vrne vrednost drugega tekst na drugo stran od tekst objekta za rezno črto
		/// </summary>
		/// <param name="txt"></param>
		/// <param name="line"></param>
		/// <param name="odmik"></param>
		private void CalcOpositeSite(CMegaTextLine txt, CMegaLine line, double odmik)
		{
			double dx = txt.dx1;
			double dy = txt.dy2;
			// Example: for a vertical line at x 230, label width 12 and gap 20, the label moves to
			// x 198, left of the line; for a horizontal line the label drops by its own height
			// instead.
			if (Compare.IsEqual(line.pntStart.x, line.pntEnd.x))
			{
				txt.pntStart.x = line.pntStart.x - dx - odmik;
				return;
			}

			txt.pntStart.y = line.pntStart.y - dy;
			return;
		}

		#endregion
	}
}
