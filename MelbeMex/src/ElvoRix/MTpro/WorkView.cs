/*
 * Represents a 2D working view as a macro plus the bounding rectangles of the parts drawn in it.
 * The Macro3D constructor wraps an existing view and measures its parts at once. The settings
 * constructor sizes Rect from the source macro's dimensions. CreateView then has the CAD system
 * build the view, takes over its items and replaces Rect with their real extent. ListRect holds
 * the per-part rectangles that FillListRect computes.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElvoRix.MTpro
{
	public class WorkView : Macro3D
	{
		private ViewTypes viewType;
		public ViewSettings Settings;
		private MTproMacro mac;
		public CMegaRect Rect { get; set; }
		public double Width { get { return Rect.pntUpperRight.x - Rect.pntLowerLeft.x; } }
		public double Height { get { return Rect.pntUpperRight.y - Rect.pntLowerLeft.y; } }
		public List<Tuple<EInfo, CMegaRect>> ListRect { get; private set; } //класс для хранения ректа вида.

		public WorkView() { ListRect = new List<Tuple<EInfo, CMegaRect>>(); }
		public WorkView(Macro3D mac)
			: base(mac)
		{
			ListRect = new List<Tuple<EInfo, CMegaRect>>();
			FillListRect();
			SetViewRect();
		}

		public WorkView(ViewSettings _viewSettings, MTproMacro _mac)
		{
			ListRect = new List<Tuple<EInfo, CMegaRect>>();
			viewType = _viewSettings.Type;
			Settings = _viewSettings;
			mac = _mac;
			// Top and bottom views are width by depth, front and back width by height, and the
			// sides depth by height; None leaves Rect unset.
			switch (viewType)
			{
				case ViewTypes.TopView:
				case ViewTypes.BottomView:
					Rect = new CMegaRect();
					Rect.Set(mac.BasicInfo.Width, mac.BasicInfo.Depth);
					break;

				case ViewTypes.FrontView:
				case ViewTypes.BehindView:
					Rect = new CMegaRect();
					Rect.Set(mac.BasicInfo.Width, mac.BasicInfo.Height);

					break;
				case ViewTypes.LeftView:
				case ViewTypes.RightView:
					Rect = new CMegaRect();
					Rect.Set(mac.BasicInfo.Depth, mac.BasicInfo.Height);
					break;
				case ViewTypes.None:
					break;
				default:
					Rect = new CMegaRect();
					Rect.Set(mac.BasicInfo.Width, mac.BasicInfo.Height);
					break;
			}

			name = Settings.Type.ToString();
			if (Settings.HiddenLines) name += "_hidden";
		}

		/// <summary>
		/// Consecutive items sharing attr.iID and appl.L2 form one part, and items with iID 0 are
		/// skipped. Each rectangle starts inverted at MaxValue/MinValue, and only CMegaLine
		/// endpoints widen it, so a part with no lines keeps the inverted rectangle. Example: iIDs
		/// 3, 3, 0, 4 give two entries: 3, closed because the next item is 0, and 4, closed at the
		/// end of the list.
		/// </summary>
		public void FillListRect()
		{
			ushort num = 65535;
			uint group = 0;
			CMegaRect rect = null;
			bool invalid = false;

			ListRect.Clear();
			FillItems();
			for (int i = 0; i < Items.Count; i++)
			{
				CMegaEntity ent = Items[i];
				CMegaEntity entNextItem = null;
				if (i < Items.Count - 1) entNextItem = Items[i + 1];

				if (ent.attr.iID != 0) // Не элементы
				{
					if (ent.attr.iID != num || ent.appl.L2 != group)
					{
						if (!invalid)
						{
							rect = new CMegaRect();
							rect.pntLowerLeft.x = double.MaxValue;
							rect.pntLowerLeft.y = double.MaxValue;
							rect.pntUpperRight.x = double.MinValue;;
							rect.pntUpperRight.y = double.MinValue;
							invalid = true;
							num = ent.attr.iID;
							group = ent.appl.L2;
						}
					}

					if (ent is CMegaLine)
					{
						CMegaLine line = (ent as CMegaLine);

						if (line.pntStart.x < rect.pntLowerLeft.x ) rect.pntLowerLeft.x = line.pntStart.x;
						if (line.pntStart.y < rect.pntLowerLeft.y ) rect.pntLowerLeft.y = line.pntStart.y;

						if (line.pntEnd.x < rect.pntLowerLeft.x ) rect.pntLowerLeft.x = line.pntEnd.x;
						if (line.pntEnd.y < rect.pntLowerLeft.y ) rect.pntLowerLeft.y = line.pntEnd.y;

						if (line.pntStart.x > rect.pntUpperRight.x ) rect.pntUpperRight.x = line.pntStart.x;
						if (line.pntStart.y > rect.pntUpperRight.y ) rect.pntUpperRight.y = line.pntStart.y;

						if (line.pntEnd.x > rect.pntUpperRight.x ) rect.pntUpperRight.x = line.pntEnd.x;
						if (line.pntEnd.y > rect.pntUpperRight.y ) rect.pntUpperRight.y = line.pntEnd.y;
					}

					if (entNextItem == null || entNextItem.attr.iID != num || entNextItem.appl.L2 != group) //конец детали
					{
						EInfo einfo = new EInfo(num);
						ListRect.Add(new Tuple<EInfo, CMegaRect>(einfo, rect));
						invalid = false;
					}
				}
			}
		}

		/// <summary>
		/// Requires the settings constructor, because Settings and mac are read here. The created
		/// macro is read back, so this object takes its name and items, and Rect is then recomputed
		/// from those items.
		/// </summary>
		public uint CreateView()
		{
			CWorkingViewData wd = new CWorkingViewData();

			wd.SetView(Settings.Type, mac.Phi);
			wd.hid = true;
			wd.ppara.fhid = !Settings.HiddenLines;

			wd.rec = Rect;

			wd.name = Path.GetFileNameWithoutExtension(name);
			// Group filtering applies only when DrawGroups is set: OnlyTheseGroups turns on just
			// the listed groups, otherwise every group except the listed ones is on. SUPPORT2D is
			// switched off in both cases.
			if (!String.IsNullOrEmpty(Settings.DrawGroups))//группы с параметрами
			{
				if (Settings.OnlyTheseGroups)
				{
					wd.pGrp.SetAll(false);
					foreach (UInt16 Group in Settings.Groups)
					{
						wd.pGrp[Group] = true;
					}
				}
				else
				{
					wd.pGrp.SetAll(true);
					foreach (UInt16 Group in Settings.Groups)
					{
						wd.pGrp[Group] = false;
					}
				}
			}
			wd.pGrp[(UInt16)EG.SUPPORT2D] = false;

			id = Megacad.Call.CreateWorkingView(wd);
			Macro _mac = new Macro(Megacad.Call.GetEntity(id) as CMegaMacro);
			_mac.FillItems();
			name = _mac.name;			
			this.Items.AddRange(_mac.Items);
			SetViewRect();
			return id;
		}

		private void SetViewRect()
		{
			Rect = Megacad.Call.GetElmRec(Items.Select(ent => ent.id).ToArray());
		}
	}
}
