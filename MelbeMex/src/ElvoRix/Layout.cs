/*
 * Provides the sheet (layout) commands: counting sheets, creating a sheet from a dialog or around
 * selected model entities, moving and scaling drawing views placed on a sheet, refreshing sheet
 * header text, and copying the current sheet with its entities. Sheet sizes and view windows are
 * computed here and handed to Megacad.Call, which creates and changes the actual sheets and
 * entities. Several commands leave sheet mode with SetCurrentSheet(0) before reading model extents
 * or picking model points, then switch back to the saved sheet id. GetZoom and GetScale are shared
 * helpers: the first measures entity extents, the second turns extents and a view frame into a
 * zoom factor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using VelraLin;
using AlsaZo;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix
{
    /// <summary>
    /// Class for different layout tools
    /// </summary>
    public static class Layout
    {
        #region Layout number
        //used for method callback
        private static short lay_cnt;

        /// <summary>
        /// Status procedure LastLayout
        /// </summary>
        static CB_Return layout_callback(CLayoutDta ld, object para)
        {
            // Runs for each sheet visited by LayoutSheetLoop in LastLayout; each call adds one, so
            // lay_cnt ends as the number of sheets visited.
            lay_cnt++;
            return 0;
        }

        /// <summary>
        /// Function for calculating last layout number 
        /// </summary>
        /// <returns>number of last layout</returns>
        static short LastLayout()
        {
            // The counter is static and shared with layout_callback, so it must be reset before
            // every loop, or a second call would add to the previous total.
            lay_cnt = 0;
            Megacad.Call.LayoutSheetLoop(new LayoutSheetCallback(layout_callback), null);
            return lay_cnt;
        }
        #endregion

        #region New layout
        /// <summary>
        /// Function for creating new layout
        /// </summary>
        /// <returns>returns a struct type CLayoutDta that is enriched with created size and name</returns>
        static CLayoutDta CreateNewLayout(SettingsLayout settings, string macName)
        {
            // Index i of a4 holds the short side and of a3 the long side of ISO format Ai; e.g.
            // SizeIdx 0 portrait gives 841 wide by 1189 high, SizeIdx 4 landscape gives 297 by
            // 210. Indices above 4 use the custom size from settings.
            double[] a4 = new double[5] { 841, 594, 420, 297, 210 };
            double[] a3 = new double[5] { 1189, 841, 594, 420, 297 };
            uint lsid;
            CLayoutDta layDta = new CLayoutDta();

            // When sheets are not allowed, the unfilled CLayoutDta goes back to the caller and
            // nothing is created.
            if (!Megacad.Call.SetSheetAllowed())
                return layDta;

            layDta.name = settings.LayoutName;

            // Orientation only swaps which array supplies width and which supplies height.
            if (settings.SizeIdx <= 4)
            {
                if (settings.Orientation == SettingsLayout.OrientationType.Portrait)
                {
                    layDta.width = a4[settings.SizeIdx];
                    layDta.height = a3[settings.SizeIdx];
                }
                else
                {
                    layDta.width = a3[settings.SizeIdx];
                    layDta.height = a4[settings.SizeIdx];
                }
            }
            else
            {
                // GetSize is read as width at index 0 and height at index 1.
                int[] szs = settings.GetSize();
                layDta.width = szs[0];
                layDta.height = szs[1];
            }
            // All margins are set to zero and sid to 1 before the data goes to CreateLayoutSheet.
            layDta.rLeft = 0;
            layDta.rTop = 0;
            layDta.rRight = 0;
            layDta.rBottom = 0;
            layDta.sid = 1;
            

            // An id below 1 counts as failure; the message is shown and the data is still returned
            // with its name set.
            lsid = Megacad.Call.CreateLayoutSheet(layDta, true);
            if (lsid < 1)
            {
                MessageBox.Show("Error creating Layout!");

                return layDta;
            }

            // The header macro is inserted only when a header is requested, a file name was given
            // and that file exists; SIZE_AS_IS keeps its stored size.
            if (settings.WithHeader && !string.IsNullOrEmpty(macName))
            {
                CPlaceMac pmac = new CPlaceMac();

                pmac.flags = PlaceMacFlags.SIZE_AS_IS;

                if (File.Exists(macName))
                    Megacad.Call.InsertMacro(macName, null, null, pmac, 0);
            }

            return layDta;
        }

        /// <summary>
        /// Function for editing current view in layout 
        /// </summary>
        public static void EditCurrentView()
        {
            CPoint2D currPnt = new CPoint2D();
            CMegaRect view = null;
            bool res;
            CMegaDview ents = null;
            CLayoutDta layDta = null;
            CProjPara projPara = null;

            // The user picks a drawing view on the sheet; nothing happens if no view is returned
            // or no sheet is current.
            ents = Megacad.Call.ClickEntity(MegaTypeFlags.DVIEW, false) as CMegaDview;
            if (ents != null)
            {
                res = false;

                layDta = Megacad.Call.GetCurrentSheet();
                if (layDta != null)
                {
                    //leave layout mode
                    Megacad.Call.SetCurrentSheet(0);

                    // Sheet mode is left first, then projection and zoom are saved, so the point
                    // can be picked in the model's top view and the previous display restored
                    // afterwards.
                    projPara = Megacad.Call.GetAktProjPara();

                    view = Megacad.Call.GetZoom();
                    Megacad.Call.MegaCMD("ViewTop");
                    res = Megacad.Call.GetPnt(currPnt, false);

                    // Projection, zoom and sheet are restored whether or not a point was picked,
                    // so a cancelled pick still returns the user to the sheet.
                    Megacad.Call.SetAktProjPara(projPara, false);
                    Megacad.Call.DoZoom(view);
                    Megacad.Call.SetCurrentSheet(layDta.sid);

                    if (res)
                    {
                        // The picked model point becomes the view's base point; ExChangeEntity
                        // writes the changed view back.
                        ents.bpnt = currPnt.ToPoint3D();
                        ents.ExChangeEntity();
                        Megacad.Redraw();
                    }
                }
            }
        }
        #endregion

        #region Scale to fit
        /// <summary>
        /// Callback used by ScaleToFit
        /// </summary>
        /// <param name="obj">a custom object parameter, this is passed to the callback as given</param>
        /// <returns>always a zero</returns>
        static CB_Return CallbackRectangle(object obj)
        {
            // Called by GetPntInv as the cursor moves: lines[1].pntEnd holds the cursor and
            // lines[0].pntStart the fixed first corner, and the other points are updated so the
            // four lines form a rectangle. E.g. corner (0,0) and cursor (50,30) give (0,0)-(50,0),
            // (50,0)-(50,30), (50,30)-(0,30), (0,30)-(0,0).
            CMegaLine[] lines = obj as CMegaLine[];
            //horizontal lines
            lines[0].pntEnd.x = lines[1].pntEnd.x;
            lines[1].pntStart.x = lines[1].pntEnd.x;

            lines[2].pntStart.x = lines[1].pntEnd.x;
            lines[2].pntStart.y = lines[1].pntEnd.y;

            lines[2].pntEnd.y = lines[1].pntEnd.y;
            lines[3].pntStart.y = lines[1].pntEnd.y;

            foreach (CMegaLine l in lines)
                Megacad.Call.DrawInv(l);

            return 0;
        }

        /// <summary>
        /// Function for zoom using given window, 
        /// </summary>
        public static void ScaleToFit()
        {
            CPoint2D pointView = new CPoint2D();
            CPoint2D pointMin = new CPoint2D();
            CPoint2D pointDiff;
            CMegaRect rect = new CMegaRect();
            // The zoom window is drawn on the sheet over a clicked drawing view; without a view
            // the command ends.
            CMegaDview dview = Megacad.Call.ClickEntity(MegaTypeFlags.DVIEW, false) as CMegaDview;
            if (dview != null)
            {
                CMegaLine[] lines = new CMegaLine[4];
                for (int i = 0; i < lines.Length; i++)
                    lines[i] = new CMegaLine();

                // All eight line points start as copies of the first corner, so CallbackRectangle
                // only moves the coordinates that follow the cursor.
                if (Megacad.Call.GetPnt(lines[0].pntStart, false))
                {
                    lines[0].pntEnd = new CPoint2D(lines[0].pntStart);
                    lines[1].pntStart = new CPoint2D(lines[0].pntStart);
                    lines[1].pntEnd = new CPoint2D(lines[0].pntStart);
                    lines[2].pntStart = new CPoint2D(lines[0].pntStart);
                    lines[2].pntEnd = new CPoint2D(lines[0].pntStart);
                    lines[3].pntStart = new CPoint2D(lines[0].pntStart);
                    lines[3].pntEnd = new CPoint2D(lines[0].pntStart);
                    // The first corner is stored as pntLowerLeft and the second as pntUpperRight
                    // whichever is lower; the center averaging and GetScale's absolute differences
                    // do not depend on that order.
                    rect.pntLowerLeft = lines[0].pntStart.Clone();

                    if (Megacad.Call.GetPntInv(lines[1].pntEnd, false,
                        new StandardCallback(CallbackRectangle), lines))
                    {
                        rect.pntUpperRight = lines[1].pntEnd.Clone();

                        // The base point moves by the offset between window center and frame
                        // center multiplied by the current fac; e.g. frame center (100,100),
                        // window center (120,90) and fac 2 move bpnt by (+40,-20).
                        pointView.x = (dview.rec.pntLowerLeft.x + dview.rec.pntUpperRight.x) / 2;
                        pointView.y = (dview.rec.pntLowerLeft.y + dview.rec.pntUpperRight.y) / 2;
                        pointMin.x = (rect.pntLowerLeft.x + rect.pntUpperRight.x) / 2;
                        pointMin.y = (rect.pntLowerLeft.y + rect.pntUpperRight.y) / 2;

                        pointDiff = (pointMin - pointView).ToPoint2D();

                        dview.bpnt.x += pointDiff.x * dview.fac;
                        dview.bpnt.y += pointDiff.y * dview.fac;
                        // fac is multiplied, not replaced, by GetScale; a window half the frame's
                        // size in both directions halves the current factor.
                        dview.fac *= GetScale(rect, dview.rec);

                        dview.ExChangeEntity();

                        Megacad.Savecount();
                    }
                }
                else if (MessageBox.Show(LanguageSupport.LangSupp.MTpro.LoadString("Msg.AutomaticZoom", "Naredim avtomatski zoom?"),
                        LanguageSupport.LangSupp.MTpro.LoadString("Msg.Question", "Vprašanje"), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Reached when the first corner is cancelled: the user may instead fit the
                    // view to all entities.
                    LayoutZoomAll(dview);
                }

                // Redraw runs on every path once a view was clicked, including a cancelled pick.
                Megacad.Redraw();
            }
        }

        /// <summary>
        /// Automatic zoom all entities in layout
        /// </summary>
        /// <param name="dview">dview</param>
        static void LayoutZoomAll(CMegaDview dview)
        {
            CMegaRect rect = new CMegaRect();
            CLayoutDta layDta = Megacad.Call.GetCurrentSheet();

            // GetZoom walks all entities outside sheet mode, so the current sheet is left first
            // and re-entered on both the failure and the success path.
            if (layDta != null && layDta.sid > 0)
                Megacad.Call.SetCurrentSheet(0);//exit layout will set cursor position on zero

            if (!GetZoom(ref rect, true))
            {
                if (layDta != null && layDta.sid > 0)
                    Megacad.Call.SetCurrentSheet(layDta.sid);
                return;
            }

            if (layDta != null && layDta.sid > 0)
                Megacad.Call.SetCurrentSheet(layDta.sid);//enter layout will set cursor position on zero

            // The view is centered on the extents and its factor replaced by GetScale of the
            // extents against the view frame.
            dview.bpnt.x = (rect.pntLowerLeft.x + rect.pntUpperRight.x) / 2;
            dview.bpnt.y = (rect.pntLowerLeft.y + rect.pntUpperRight.y) / 2;
            dview.fac = GetScale(rect, dview.rec);

            dview.ExChangeEntity();

            Megacad.Savecount();
        }

        /// <summary>
        /// returns the extremes of elements off all entities
        /// Zoom is calculated from the elements around which bounding boxes can be determined
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="all"></param>
        /// <returns>true if rect was computed</returns>
        static bool GetZoom(ref CMegaRect rect, bool all)
        {
            EntityList list;
            uint[] entids;

            try
            {
                list = new EntityList(MegaTypeFlags.ALL);

                if (all)
                    list.EntityLoop();//used in layout (selection does not work in layout) or with smart selection
                else
                    list.SelectEntities(false);//gets only selected elements

                // An empty list returns false and leaves rect unchanged.
                if (list.Items.Count == 0)
                    return false;

                entids = list.Items.Select(ent => { return ent.id; }).ToArray();

                // The extents of the collected ids replace the caller's rect through ref.
                rect = Megacad.Call.GetElmZoom(entids);

                return true;
            }
            catch
            {
                // Any exception is reported and turned into false, so callers handle it like an
                // empty selection.
                MessageBox.Show("Error in GetZoom.");
                return false;
            }
        }

        /// <summary>
        /// Returns the zoom factor
        /// </summary>
        /// <param name="rect">rect where all entities are</param>
        /// <param name="view">view</param>
        static double GetScale(CMegaRect rect, CMegaRect view)
        {
            double x, y;
            double fac;

            // A zero width or height would divide by zero, so 1 is returned.
            if (rect.pntUpperRight.x == rect.pntLowerLeft.x)
                return 1;
            if (rect.pntUpperRight.y == rect.pntLowerLeft.y)
                return 1;

            //scale factor
            x = Math.Abs(view.pntUpperRight.x - view.pntLowerLeft.x) / Math.Abs(rect.pntUpperRight.x - rect.pntLowerLeft.x);
            y = Math.Abs(view.pntUpperRight.y - view.pntLowerLeft.y) / Math.Abs(rect.pntUpperRight.y - rect.pntLowerLeft.y);
            // The smaller ratio is the one that fits the whole rect in the view, and its inverse
            // is returned; e.g. view 200×100 and rect 400×100 give x 0.5, y 1, fac 0.5, result 2.
            fac = (x < y)? x: y;

            //zoom should be multiplied with scale factor
            if (fac != 0)
                return 1 / fac;

            return 1;
        }

        #endregion

        #region custom macros and functions

        /// <summary>
        /// Creates a new sheet holding a drawing view centered on the selected model entities and
        /// scaled so their extents fit the sheet minus its edge margins.
        /// </summary>
        static void SelectElementsAndCreateNewLayout(SettingsLayout settings, string macName)
        {
            CMegaRect rect = new CMegaRect();
            CLayoutDta layDta = Megacad.Call.GetCurrentSheet();

            // Sheet mode is left so GetZoom can read the model selection; nothing is created when
            // the selection is empty.
            if (layDta != null)
                Megacad.Call.SetCurrentSheet(0);//exit layout will set cursor position on zero

            if (!GetZoom(ref rect, false))
                return;

            layDta = CreateNewLayout(settings, macName);

            // Stops when CreateNewLayout returned data with an empty name.
            if (layDta.name == "")
                return;

            CMegaDview dview = new CMegaDview();

            // The view frame is the sheet minus the four edge margins; e.g. a 420×297 sheet with
            // 10 on every edge gives (10,10) to (410,287).
            dview.rec.pntLowerLeft.x = settings.EdgeLeft;
            dview.rec.pntLowerLeft.y = settings.EdgeBottom;
            dview.rec.pntUpperRight.x = layDta.width - settings.EdgeRight;
            dview.rec.pntUpperRight.y = layDta.height - settings.EdgeTop;

            dview.bpnt.x = rect.CenterPoint.x;
            dview.bpnt.y = rect.CenterPoint.y;

            // The five points trace the frame as a closed polygon, the last repeating the first,
            // and are attached with ktyp POINTS and noFrm set.
            CPolyPt[] ppt = new CPolyPt[5];
            ppt[0] = new CPolyPt();
            ppt[1] = new CPolyPt();
            ppt[2] = new CPolyPt();
            ppt[3] = new CPolyPt();
            ppt[4] = new CPolyPt();

            ppt[0].pnt = dview.rec.pntLowerLeft;
            ppt[1].pnt = dview.rec.PntLowerRight();
            ppt[2].pnt = dview.rec.pntUpperRight;
            ppt[3].pnt = dview.rec.PntUpperLeft();
            ppt[4].pnt = dview.rec.pntLowerLeft;

            dview.fac = GetScale(rect, dview.rec);
            dview.ktyp = DviewType.POINTS;
            dview.noFrm = true;
            dview.ppt = ppt;

            dview.CreateEntity();

            // Header text is filled only when the sheet was given a header.
            if (settings.WithHeader && settings.FillHeader)
                VarText.SetText();
        }

        /// <summary>
        /// called from CreateNewLayout function on "LAY" button click in FormLayout
        ///     - it prepares all the layouts for an update in a new way
        /// </summary>
        /// <param name="lay">layout from MegaCAD</param>
        static CB_Return callbackRefreshLayout(CLayoutDta lay, object para)
        {
            // Each sheet is entered before its header text, built from its sid and name, is
            // written.
            Megacad.Call.SetCurrentSheet(lay.sid);//enters layout
            VarText.WriteTextToMegaCAD(VarText.GetText(lay.sid, lay.name));
            return 0;
        }

        /// <summary>
        /// Dialog for creating new layout or to refresh all layouts.
        /// </summary>
        public static void CreateNewLayout()
        {
            short layCnt = LastLayout();
            DialogResult res;

            using (FormLayout frmLayout = new FormLayout())
            {
                // The default name appends one more than the sheet count, e.g. 3 existing sheets
                // give suffix 4.
                frmLayout.Settings.LayoutName = LanguageSupport.LangSupp.MTpro.LoadString("Msg.Layout", "Podlaga") + ++layCnt;

                res = frmLayout.ShowDialog();

                // The dialog result picks the action: OK creates a sheet, Yes creates one around
                // the selected entities, Abort refreshes header text on every sheet when sheets
                // are allowed.
                if (res == DialogResult.OK)
                {
                    CreateNewLayout(frmLayout.Settings, frmLayout.MacFilename);

                    if (frmLayout.Settings.FillHeader)
                        VarText.SetText();
                }
                else if (res == DialogResult.Yes)
                    SelectElementsAndCreateNewLayout(frmLayout.Settings, frmLayout.MacFilename);
                else if (res == DialogResult.Abort && Megacad.Call.SetSheetAllowed())
                {
                    Megacad.Call.LayoutSheetLoop(new LayoutSheetCallback(callbackRefreshLayout), null);
                    Megacad.Call.SetCurrentSheet(0);//here just leaves the layout mode (it is executed once and not at every layout)
                    Megacad.Savecount();
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies the current sheet a user-entered number of times, recreating the listed entities
        /// on each new sheet.
        /// </summary>
        public static void CopyCurrentLayout()
        {
            CLayoutDta layDta = Megacad.Call.GetCurrentSheet();
            if (layDta == null)
                return;

            string title = LanguageSupport.LangSupp.MTpro.LoadString("Msg.EnterNoOfCopies", "Vnos števila kopij");
            string prompt = LanguageSupport.LangSupp.MTpro.LoadString("Msg.NoOfCopies", "Št. kopij:");
            string input = "1";
            
            if (InputBox.Show(null, title, prompt, ref input, false, 0) != DialogResult.OK)
                return;

            // Input that does not parse falls back to the default 1; 0 or a negative count creates
            // no copies.
            int cnt = MtConvert.StrToIntDef(input, 1);

            string name = layDta.name;

            // The entity list is read once before any copy, so entities created for earlier copies
            // are not copied again.
            EntityList list = new EntityList(MegaTypeFlags.ALL);
            list.EntityLoopEx();

            for (int i = 0; i < cnt; i++)
            {
                int level = 0;
                Macro mac = null;
                CPlaceMac pmac = null;
                
                try
                {
                    // Copies are named after the original with _1, _2 and so on, e.g. Plan becomes
                    // Plan_1.
                    layDta.name = name + "_" + (i + 1);
                    Megacad.Call.CreateLayoutSheet(layDta, true);

                    // The flat list marks nesting with MACRO and matching END items, and level
                    // counts open macros; other items go into the open macro, or are created
                    // directly at level 0.
                    for (int l = 0; l < list.Items.Count; l++)
                    {
                        if (list.Items[l].type == MegaType.MACRO)
                        {
                            // A top-level macro starts a new Macro placed with SIZE_AS_IS; nested
                            // macros are added to it by name.
                            if (level == 0)
                            {
                                mac = new Macro(list.Items[l] as CMegaMacro);

                                pmac = new CPlaceMac();
                                pmac.flags = PlaceMacFlags.SIZE_AS_IS;
                                mac.Pmac = pmac;
                            }
                            else if (level > 0)
                            {
                                mac.AddMacro((list.Items[l] as CMegaMacro).name, null, 0, 0);
                            }
                            
                            level++;
                        }
                        else if (list.Items[l].type == MegaType.END)
                        {
                            // An END closing a nested macro adds an end marker; the one that
                            // brings level back to 0 creates the collected macro.
                            level--;
                            if (level > 0)
                                mac.AddEndMacro(0, 0);
                            else
                            {
                                mac.CreateMacro();
                                mac = null;
                            }
                        }
                        else if (list.Items[l].type == MegaType.OBJ3D)
                        {
                            MessageBox.Show("3D object not supported!");
                        }
                        else if (level > 0)
                            mac.AddItem(list.Items[l]);
                        else
                            list.Items[l].CreateEntity();
                    }
                }
                catch
                {
                    // A failure in one copy is reported and the loop goes on with the next copy.
                    MessageBox.Show("Error in function CopyCurrentLayout");
                }
            }
        }
    }
}
