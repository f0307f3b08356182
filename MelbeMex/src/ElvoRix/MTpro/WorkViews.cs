/*
 * Builds a working sheet of up to six views for each chosen macro. Create reads the layout from a
 * dialog, rebuilds the macro's working sheet and places each configured view in a grid around
 * view1, spaced by dist. CreateView draws one view, either plainly or as one or more cut views. A
 * cut view's cut lines come from the Limits in lim and from the rect of another view, picked by
 * GetLinkCutViewName and GetLinkCutViewRect. All this state is static, so lim and any linked view
 * have to be assigned before a view that cuts through them is drawn.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using AlsaZo;

using MelbeMex;


namespace ElvoRix.MTpro
{
    public static class WorkViews
    {
        /// <summary>
        /// Views of the current layout. Create reassigns view1 to view6 only when their type is not
        /// None, so a view left out keeps the one from an earlier macro. view7 to view9 are only
        /// read, through LinkCutView values 7 to 9.
        /// </summary>
        static WorkView view1 = null;
        static WorkView view2 = null;
        static WorkView view3 = null;
        static WorkView view4 = null;
        static WorkView view5 = null;
        static WorkView view6 = null;
        static WorkView view7 = null;
        static WorkView view8 = null;
        static WorkView view9 = null;
        /// <summary>
        /// Limits of the macro being drawn, set in Create before any view; CreateView takes its cut
        /// positions from lim.vers.
        /// </summary>
        static Limits lim = null;

        /// <summary>
        /// Gap between neighbouring views, across and down, and between consecutive cut views.
        /// </summary>
        static double dist = 300;

        private static void CreateView(WorkView view)
        {
            // Size of the view's rect before drawing, kept so the angled-view step below can
            // measure how much the view grew.
            CMegaRect rt = view.Rect.Clone();
            // A plain view is drawn when cutting is off or lim.vers is empty.
            if (!view.Settings.Cut || lim.vers.Count == 0)
            {
                view.CreateView();
            }
            else
            {
                // Edges and F2O are always set; HiddenLines leaves out the IN flag, otherwise
                // VISIBLE, IN and OUT are all set.
                WorkCutViewFlags f = WorkCutViewFlags.WCV_EDGES | WorkCutViewFlags.WCV_F2O;
                if (view.Settings.HiddenLines)
                    f |= WorkCutViewFlags.WCV_VISIBLE | WorkCutViewFlags.WCV_OUT;
                else
                    f |= WorkCutViewFlags.WCV_VISIBLE | WorkCutViewFlags.WCV_IN | WorkCutViewFlags.WCV_OUT;

                // One cut per neighbouring pair of entries, at the mean of their X values: for X
                // values 0, 100 and 300 the cuts lie at 50 and 200 and are named A-A and B-B.
                if (lim.vers.Count > 1)
                {
                    char c = 'A';
                    double middle = 0;

                    for (int i = 1; i < lim.vers.Count; i++)
                    {
                        // The first cut stays in the view's own slot; each later one moves the
                        // shared Rect on by Width plus dist, so the cuts form a row.
                        if (i > 1)
                            view.Rect.Move(view.Width + dist, 0);
                        CPolyPt[] cpp = new CPolyPt[2];
                        middle = (lim.vers[i - 1].X.Value + lim.vers[i].X.Value) / 2;
                        if (view.Settings.Type == ViewTypes.LeftView)
                        {
                            // The cut line spans the linked view's rect from 1 beyond its upper
                            // edge to 1 beyond its lower edge, so it crosses the whole view;
                            // RightView lists the same points in reverse order.
                            cpp[0] = new CPolyPt(0, middle, GetLinkCutViewRect(view).pntUpperRight.y + 1);
                            cpp[1] = new CPolyPt(0, middle, GetLinkCutViewRect(view).pntLowerLeft.y - 1);
                        }
                        else if (view.Settings.Type == ViewTypes.RightView)
                        {
                            cpp[0] = new CPolyPt(0, middle, GetLinkCutViewRect(view).pntLowerLeft.y - 1);
                            cpp[1] = new CPolyPt(0, middle, GetLinkCutViewRect(view).pntUpperRight.y + 1);
                        }
                        else
                            MessageBox.Show("Cut view for " + view.Settings.Type.ToString() + " not supported yet!");

                        // The label repeats the current letter, and the cut is placed in view.Rect
                        // with all group and layer bits set.
                        Megacad.Call.CreateWorkCutView(c.ToString() + "-" + c.ToString(), GetLinkCutViewName(view), cpp, f, view.Rect, new CGroupLayerBits(true), new CGroupLayerBits(true));
                        c++;
                    }
                }
                else
                {
                    // With a single entry there is no pair, so one cut named A-A runs through the
                    // horizontal centre of the linked rect, e.g. at 200 for x from 0 to 400.
                    CPolyPt[] cpp = new CPolyPt[2];
                    if (view.Settings.Type == ViewTypes.LeftView)
                    {
                        cpp[0] = new CPolyPt(0, (GetLinkCutViewRect(view).pntUpperRight.x + GetLinkCutViewRect(view).pntLowerLeft.x) / 2, GetLinkCutViewRect(view).pntUpperRight.y + 1);
                        cpp[1] = new CPolyPt(0, (GetLinkCutViewRect(view).pntUpperRight.x + GetLinkCutViewRect(view).pntLowerLeft.x) / 2, GetLinkCutViewRect(view).pntLowerLeft.y - 1);
                    }
                    else if (view.Settings.Type == ViewTypes.RightView)
                    {
                        cpp[0] = new CPolyPt(0, (GetLinkCutViewRect(view).pntUpperRight.x + GetLinkCutViewRect(view).pntLowerLeft.x) / 2, GetLinkCutViewRect(view).pntLowerLeft.y - 1);
                        cpp[1] = new CPolyPt(0, (GetLinkCutViewRect(view).pntUpperRight.x + GetLinkCutViewRect(view).pntLowerLeft.x) / 2, GetLinkCutViewRect(view).pntUpperRight.y + 1);
                    }
                    else
                        MessageBox.Show("Cut view for " + view.Settings.Type.ToString() + " not supported yet!");

                    Megacad.Call.CreateWorkCutView("A-A", GetLinkCutViewName(view), cpp, f, view.Rect, new CGroupLayerBits(true), new CGroupLayerBits(true));
                }
            }

            //Position when using angle drawing function
            if (view.Settings.Type == ViewTypes.Isometric || view.Settings.Type == ViewTypes.IsometricBehind || view.Settings.Type == ViewTypes.Dimetric || view.Settings.Type == ViewTypes.DimetricBehind)
            {
                // Angled views can come out larger than their slot, so each is shifted by half its
                // growth away from view1, and geometry and Rect get the same offset to stay in
                // step. For a height of 200 that becomes 260, view2 moves by 30.
                if (view == view2)
                {
                    view.MoveAndRotate(0, (view.Rect.Height - rt.Height) / 2, 0, 0);
                    view.Rect.Move(0, (view.Rect.Height - rt.Height) / 2);
                }
                else if (view == view3)
                {
                    view.MoveAndRotate((view.Rect.Width - rt.Width) / 2, (view.Rect.Height - rt.Height) / 2, 0, 0);
                    view.Rect.Move((view.Rect.Width - rt.Width) / 2, (view.Rect.Height - rt.Height) / 2);
                }
                else if (view == view4)
                {
                    // view4 and view5 also move vertically so that their upper edge is level with
                    // view1's.
                    view.MoveAndRotate((view.Rect.Width - rt.Width) / 2, -(view.Rect.pntUpperRight.y - view1.Rect.pntUpperRight.y), 0, 0);
                    view.Rect.Move((view.Rect.Width - rt.Width) / 2, -(view.Rect.pntUpperRight.y - view1.Rect.pntUpperRight.y));
                }
                else if (view == view5)
                {
                    view.MoveAndRotate(-(view.Rect.Width - rt.Width) / 2, -(view.Rect.pntUpperRight.y - view1.Rect.pntUpperRight.y), 0, 0);
                    view.Rect.Move(-(view.Rect.Width - rt.Width) / 2, -(view.Rect.pntUpperRight.y - view1.Rect.pntUpperRight.y));
                }
                else if (view == view6)
                {
                    view.MoveAndRotate(-(view.Rect.Width - rt.Width) / 2, (view.Rect.Height - rt.Height) / 2, 0, 0);
                    view.Rect.Move(-(view.Rect.Width - rt.Width) / 2, (view.Rect.Height - rt.Height) / 2);
                }
            }

            if (view.Settings.DrawNumbers)
                WorkSheetFunc.CreateMarkerNumbers(view);
        }

        /// <summary>
        /// With All, every macro in the list is drawn; otherwise only the one the user clicks.
        /// </summary>
        public static void Create()
        {
            using (Form2D f = new Form2D())
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    MTproMacroList macros = null;
                    if (f.All)
                        macros = new MTproMacroList(true, true, false);
                    else
                        macros = new MTproMacroList(MTproMacro.ClickMacro());

                    foreach (MTproMacro m in macros)
                    {
                        if (m == null)
                            continue;

                        Megacad.Call.SetCurrentSheetToModel();

                        Megacad.Call.RemoveWorkingSheet(m.name); // Easy way to remove the geometry lines
                        // Set before any view is created, because CreateView reads it.
                        lim = new Limits(LimitTypes.LIM_NOT, m, false, true);
                        Megacad.Call.CreateWorkingSheet(m.name, new uint[] { m.id }, true);
                        Megacad.Call.SetWorkingSheetFlags(m.name, WorkSheetFlags.MW_SHOW_COORD | WorkSheetFlags.MW_SHOW_MARKERS | WorkSheetFlags.MW_SHOW_PARTNAME);

                        // Dock views
                        // View up
                        if (f.Data.View1.Type == ViewTypes.None)
                        {
                            // The return also ends the macro loop, so later macros are not drawn
                            // and Savecount is not called.
                            MessageBox.Show("View1 cannot be None!");
                            return;
                        }

                        // view1 keeps its own position; every other view is offset from view1's
                        // width and height.
                        view1 = new WorkView(f.Data.View1, m);
                        CreateView(view1);

                        // View in the bottom left
                        if (f.Data.View2.Type != ViewTypes.None)
                        {
                            view2 = new WorkView(f.Data.View2, m);
                            view2.Rect.Move(0, view1.Height + dist);
                            CreateView(view2);
                        }

                        // View in the bottom right
                        if (f.Data.View3.Type != ViewTypes.None)
                        {
                            view3 = new WorkView(f.Data.View3, m);
                            view3.Rect.Move(view1.Width + dist, view1.Height + dist);
                            CreateView(view3);
                        }

                        // View on the right side
                        if (f.Data.View4.Type != ViewTypes.None)
                        {
                            view4 = new WorkView(f.Data.View4, m);
                            view4.Rect.Move(view1.Width + dist, 0);
                            CreateView(view4);
                        }

                        // View on the left side
                        if (f.Data.View5.Type != ViewTypes.None)
                        {
                            view5 = new WorkView(f.Data.View5, m);
                            // view5 and view6 are moved by their own width plus dist, not by
                            // view1's.
                            view5.Rect.Move(-view5.Width - dist, 0);
                            CreateView(view5);
                        }

                        // View on the leftmost
                        if (f.Data.View6.Type != ViewTypes.None)
                        {
                            view6 = new WorkView(f.Data.View6, m);
                            view6.Rect.Move(-view6.Width - dist, view1.Height + dist);
                            CreateView(view6);
                        }

                        Megacad.Savecount();
                        Megacad.AutoZoom();
                    }
                }
            }
        }

        /// <summary>
        /// Maps LinkCutView 1 to 9 to that view's name without directory or extension; any other
        /// value falls back to view1.
        /// </summary>
        static string GetLinkCutViewName(WorkView view)
        {
            switch (view.Settings.LinkCutView)
            {
                case 1:
                    return Path.GetFileNameWithoutExtension(view1.name);
                case 2:
                    return Path.GetFileNameWithoutExtension(view2.name);
                case 3:
                    return Path.GetFileNameWithoutExtension(view3.name);
                case 4:
                    return Path.GetFileNameWithoutExtension(view4.name);
                case 5:
                    return Path.GetFileNameWithoutExtension(view5.name);
                case 6:
                    return Path.GetFileNameWithoutExtension(view6.name);
                case 7:
                    return Path.GetFileNameWithoutExtension(view7.name);
                case 8:
                    return Path.GetFileNameWithoutExtension(view8.name);
                case 9:
                    return Path.GetFileNameWithoutExtension(view9.name);
                default:
                    return Path.GetFileNameWithoutExtension(view1.name);
            }
        }

        /// <summary>
        /// Same mapping as GetLinkCutViewName, returning the linked view's Rect, which CreateView
        /// reads again for each cut point.
        /// </summary>
        static CMegaRect GetLinkCutViewRect(WorkView view)
        {
            switch (view.Settings.LinkCutView)
            {
                case 1:
                    return view1.Rect;
                case 2:
                    return view2.Rect;
                case 3:
                    return view3.Rect;
                case 4:
                    return view4.Rect;
                case 5:
                    return view5.Rect;
                case 6:
                    return view6.Rect;
                case 7:
                    return view7.Rect;
                case 8:
                    return view8.Rect;
                case 9:
                    return view9.Rect;
                default:
                    return view1.Rect;
            }
        }
    }
}
