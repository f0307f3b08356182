/*
 * Runs drawing helpers on a 2D working view picked by clicking. One helper places numbered markers
 * with leader lines beside each part; the other draws a column of vertical dimensions for the
 * parts' heights. Create keeps reopening its dialog until it is cancelled. It passes the dialog
 * data to the chosen helper through the static settings field. A WorkView built from the clicked
 * macro supplies the per-part rectangles, and MarkerNumber draws each leader and its label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlsaZo;
using System.Windows.Forms;
using System.IO;
using MelbeMex;
using MTpro;
using VelraLin;



namespace ElvoRix.MTpro
{
	public static class WorkSheetFunc
	{
		/// <summary>
		/// Shared between Create and CreateMarkerNumbers; CreateMarkerNumbers resets it to null
		/// when done, so a later direct call rebuilds it from the view's own numbering types.
		/// </summary>
		static FormWorkViewFuncData settings = null;

		public static void Create()
		{
			using (FormWorkSheetFunc form = new FormWorkSheetFunc())
			{
				while (true)
				{
					if (form.ShowDialog() == DialogResult.OK)
					{
						settings = form.Data;
						switch (form.Function)
						{
							case WorkSheetFunctions.Numbering: CreateMarkerNumbers(); break;
							case WorkSheetFunctions.Dimensions: CreateDimensions(); break;
							default: break;
						}
					}
					else break;
				}
			}
		}

		// get working views
		private static CB_Return cbWVLoop(CMegaEntity ent, object objPara)
		{
			// Keeps only macros whose name ends in ".V2D", reloading each by id and filling its
			// items before adding it to the list passed as objPara.
			if (ent is CMegaMacro && (ent as CMegaMacro).name.EndsWith(".V2D"))
			{
				MtEntity mte = new MtEntity();
				mte.GetEntity(ent.id);
				Macro3D wv = new Macro3D(mte.Ent as CMegaMacro, false);
				wv.FillItems();
				(objPara as List<Macro3D>).Add(wv);
			}
			return CB_Return.CONT;
		}
		private static List<Macro3D> GetWorkingViews()
		{
			List<Macro3D> views = new List<Macro3D>();
			Megacad.Call.MacroLoop(MegaTypeFlags.MAC, 0, cbWVLoop, views);
			return views;
		}

		private static WorkView SelectWorkView()
		{
			MtEntity mte = new MtEntity();
			mte.ClickLoopMac();
			mte.GetEntity(mte.MasterMacId);
			Macro3D mac = new Macro3D(mte.Ent as CMegaMacro, false);
			mac.FillItems();
			return new WorkView(mac);
		}

		private static void CreateMarkerNumbers()
		{
			CreateMarkerNumbers(SelectWorkView());
		}
		public static void CreateMarkerNumbers(WorkView view)
		{
			if (view==null) return; //проверка выбора вида из моделей.
			if (settings == null) settings = new FormWorkViewFuncData(view.Settings.SelectedTypesForNumbering);
			// An empty type selection means every ElementTypes value is numbered.
			if (settings.NumberingSelectedElementTypes.Count == 0) settings.NumberingSelectedElementTypes = Enum.GetValues(typeof(ElementTypes)).Cast<ElementTypes>().ToList();
			

			Views views = (Views)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "Form2D.xml"), typeof(Views));
			CPoint2D pntEnd = new CPoint2D(view.Rect.pntLowerLeft + new CPoint2D(-100, 0));


			// FillListRect clears ListRect before refilling it, so the parts already collected by
			// the WorkView constructor are not doubled. Parts are numbered bottom to top by the
			// height of their centres.
			view.FillListRect();
			var linOrder = from t in view.ListRect orderby t.Item2.CenterPoint.y ascending select t;//сортировка по высоте
			foreach (Tuple<EInfo, CMegaRect> info in linOrder)
			{

				if (settings.NumberingSelectedElementTypes.Contains(info.Item1.MTproType))
				{
					// The leader end depends on where the centre lies: in the left third of the
					// view it goes up-left, within the bottom tenth down-right, and otherwise
					// up-right. Example: in a view 900 wide starting at x=0, a centre at x=250 is
					// under 300, so the end is the centre plus (-70, 70).
					if (info.Item2.CenterPoint.x - view.Rect.pntLowerLeft.x < view.Width / 3)
					{
						pntEnd = info.Item2.CenterPoint.Clone() + new CPoint2D(-70, 70);
					}
					else if (info.Item2.CenterPoint.y - view.Rect.pntLowerLeft.y < view.Height / 10)
					{
						pntEnd = info.Item2.CenterPoint.Clone() + new CPoint2D(100, -100);
					}
					else
					{
						pntEnd = info.Item2.CenterPoint.Clone() + new CPoint2D(70, 70);
					}
					// UseElemNr from Form2D.xml decides whether the label shows the element number
					// or the id.
					int number = views.UseElemNr ? info.Item1.ElemNr : info.Item1.Id;//вывод номер вид или элем
					new MarkerNumber().Create(info.Item2.CenterPoint, pntEnd, number.ToString());
				}
			}
			
			settings = null;
			Megacad.Savecount();
			Megacad.Redraw();

		}

		private static void MoveView(CPoint2D dist)
		{
			WorkView view = SelectWorkView();
			view.MoveAndRotate(dist.x, dist.y, 0, 0);
		}

		private static void CreateDimensions()
		{			
			WorkView view = SelectWorkView();
			CPoint2D shift = new CPoint2D();
			
			// One vertical dimension per part spans its lower to upper y, and each one sits 50
			// units further left than the previous one.
			foreach (Tuple<EInfo, CMegaRect> info in view.ListRect)
			{
				CMegaDimension_V dim = new CMegaDimension_V();
				dim.y1 = shift.y + info.Item2.pntLowerLeft.y;
				dim.y2 = shift.y + info.Item2.pntUpperRight.y;
				dim.x1 = shift.x;
				dim.x2 = shift.x;
				dim.x3 = shift.x;
				dim.x4 = shift.x;
				dim.y3 = shift.y + info.Item2.pntLowerLeft.y;
				dim.y4 = shift.y + info.Item2.pntUpperRight.y;
				dim.value = Math.Abs(dim.y2 - dim.y1);
				dim.PrintDimVal(dim.value, "", "");
				dim.GetDimVal(GetDimValFlags.CALC | GetDimValFlags.VISIBLE | GetDimValFlags.APPR);
				if (dim.value <= 50) dim.insd = false;

				dim.CreateEntity();
				shift += new CPoint2D(-50, 0);
			}

			Megacad.Savecount();
			Megacad.Redraw();
		}
	}

	public class MarkerNumber
	{
		public MarkerNumber() {}
		/// <summary>
		/// Draws a three-point leader from pntStart to pntEnd and then horizontally away from
		/// pntStart. The horizontal run is the text length plus 0.35 of the reference text height.
		/// Arrow sizes scale from the height of a sample "XX" text. The label sits 0.14 height
		/// above the knee, right of it when the leader runs right, otherwise ending before it.
		/// Blank text draws nothing.
		/// </summary>
		public void Create(CPoint2D pntStart, CPoint2D pntEnd, string str)
		{
			if (String.IsNullOrWhiteSpace(str)) return;

			CMegaTextLine txt = new CMegaTextLine("XX");
			double hig = txt.val.dy;
			Polyline pl = new Polyline();
			pl.atype = 5;
			pl.afill = 1;
			pl.a_hig = hig;
			pl.a_wid = hig * 0.4;
			pl.a_rad = hig * 0.1;

			CMegaTextLine testText = new CMegaTextLine(str);
			double textLength = testText.dx1;
			double textHeight = testText.dy2;
			pl.AddPoint(new CPolyPt(0, pntStart.x, pntStart.y));
			pl.AddPoint(new CPolyPt(0, pntEnd.x, pntEnd.y));
			pl.AddPoint(new CPolyPt(0, pntStart.x < pl.ppt[1].pnt.x ? pl.ppt[1].pnt.x + textLength + testText.val.dy * 0.35 : pl.ppt[1].pnt.x - (textLength + testText.val.dy * 0.35), pl.ppt[1].pnt.y));
			if (pl.ppt[1].pnt.x > pl.ppt[0].pnt.x)
			{
				testText.pntStart.x = pl.ppt[1].pnt.x + testText.val.dy * 0.14;
			}
			else
			{
				testText.pntStart.x = pl.ppt[1].pnt.x - textLength - testText.val.dy * 0.14;
			}
			testText.pntStart.y = pl.ppt[1].pnt.y + testText.val.dy * 0.14;
			pl.CreateEntity();
			testText.CreateEntity();
		}
	}
}
