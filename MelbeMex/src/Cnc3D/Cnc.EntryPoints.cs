/*
 * Static entry points for the CNC tool inside the CAD host. MainFunction runs a dialog loop: the
 * form chosen by form_idx sets Cmd, and a switch then runs the matching action. The actions
 * generate CNC code or sketches from the drawing, run 2D contour tools, or tag drawing entities
 * with machining info (vertical and horizontal holes, saw grooves, cuts). Each tag is a
 * semicolon-separated string stored through ElemInfo, and its id is written to the entity's
 * attr.iID. Settings must be assigned before any action that reads colours or controller options.
 */
using AlsaZo;
using System;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using ElvoRix;

namespace Cnc3D
{
    public static class Cnc
    {
        /// <summary>
        /// Main controller settings; CreateCncCode and the tagging callbacks dereference it, so it
        /// must be set first.
        /// </summary>
        public static CncSettingsBase Settings;
        /// <summary>
        /// Settings of the combined controller, looked up by name from Settings.CombiControler;
        /// CreateCncCode only overwrites it when that name is non-empty.
        /// </summary>
        public static CncSettingsBase Settings2;
        /// <summary>
        /// Command chosen by the last shown form; MainFunction's switch dispatches on it, and a
        /// non-OK dialog result forces it to CMD_FORM_CNC3D.
        /// </summary>
        public static CncCommands Cmd;
        public static CncElementList ElementList;
        /// <summary>
        /// True only while CreateCncCode is processing a FromElementList request; reset to false at
        /// the start of each call.
        /// </summary>
        public static bool FromElementList = false;

        public static void CreateCncCode(CncCreateTypes mode)
        {
            // Cleared first so a previous FromElementList run does not leak into this one.
            FromElementList = false;

            if (!String.IsNullOrEmpty(Settings.CombiControler))
            {
                Settings2 = Global.CncSettingsList.FindByName(Settings.CombiControler);
            }

            // FromElementList is processed as a 3D run whose entities come from the element list,
            // which GetEntities receives as the flag; the confirmation prompt is also skipped for
            // it.
            if (mode==CncCreateTypes.FromElementList)
            {
                mode=CncCreateTypes.Mode3D;
                FromElementList = true;
            }

            MtcList mtcList = new MtcList(mode);        
            mtcList.GetEntities(FromElementList);
            DialogResult ret=DialogResult.Yes;
            if (!FromElementList) ret= MessageBox.Show(LangSupp.MTpro.LoadString("Message.Create", "Želite izdelati programe?"), "", MessageBoxButtons.YesNo);

            if (ret == DialogResult.Yes)
            {
                // The sketch is drawn in the top view. Projection and zoom are captured before
                // switching and restored afterwards, so the user's view is unchanged. A 2D run
                // skips this step.
                if(Settings.CreateWmf && mode!=CncCreateTypes.Mode2D)
                {
                    CProjPara proj=Megacad.Call.GetAktProjPara();
                    CMegaRect rect=Megacad.Call.GetZoom();
                    Megacad.Call.MegaCMD("ViewTop");
                    mtcList.SketchCode(true);
                    Megacad.Call.SetAktProjPara(proj,false);
                    Megacad.Call.DoZoom(rect);
                }
                mtcList.WriteCncFiles();               
            }
        }

        /// <summary>
        /// Collects entities in 3D mode and sketches them with SketchCode(false), leaving the
        /// current view as it is.
        /// </summary>
        public static void CreateSketch()
        {
            MtcList mtcList = new MtcList(CncCreateTypes.Mode3D);
            mtcList.GetEntities(false);
            mtcList.SketchCode(false);
        }

        /// <summary>
        /// Same capture, top-view sketch and restore sequence as in CreateCncCode, run without a
        /// confirmation prompt or CNC file output.
        /// </summary>
        public static void CreateWmf()
        {
            CProjPara proj=Megacad.Call.GetAktProjPara();
            CMegaRect rect=Megacad.Call.GetZoom();
            MtcList mtcList = new MtcList(CncCreateTypes.Mode3D);
            mtcList.GetEntities(false);
            Megacad.Call.MegaCMD("ViewTop");            
            mtcList.SketchCode(true);
            Megacad.Call.SetAktProjPara(proj, false);
            Megacad.Call.DoZoom(rect);
        }

        public static void SetKontura(FormCnc2D form)
        {
            // The contour tools build a CncObj2D with a null argument and let it act on the 2D
            // form's data.
            CncObj2D cnObj2D = new CncObj2D(null);
            cnObj2D.SetKontura(form);
        }

        public static void GraveKontura(FormCnc2D form)
        {
            CncObj2D cnObj2D = new CncObj2D(null);
            cnObj2D.GraveKontura(form);
        }

        public static void ProcessPolylines(FormCnc2D form)
        {
            CncObj2D cnObj2D = new CncObj2D(null);
            cnObj2D.ProcessPolylines(form);
            Megacad.Redraw();            
        }

        //****Vertikalne Bohrung setzen
        private static CB_Return VerHole_callback(object objPara)
        {
            // Preview callback for GetPntInv: draws the pending circle inverted while the user
            // picks its centre.
            CMegaCircle circ = (CMegaCircle)objPara;
            Megacad.Call.DrawInv(circ);

            return CB_Return.OK;
        }

        /// <summary>
        /// Places vertical holes. Each confirmed dialog builds a template circle of radius VerDia/2
        /// tagged "VER;depth", e.g. VerDia 8 and VerDep 12 give rd 4 and info "VER;" plus 12
        /// formatted by FormatUni. The inner loop creates one circle per picked point until picking
        /// is cancelled, and the dialog then reopens for new values.
        /// </summary>
        public static void VerHole(FormHoleInfo form)
        {
            form.Type = FormHoleInfoTypes.VER_INFO;
            DialogResult ret = form.ShowDialog();

            while (ret == DialogResult.OK)
            {
                CMegaCircle circle = new CMegaCircle();
                circle.rd = form.Data.VerDia / 2;                
                circle.attr.rgb = Settings.ColVerHole.Col;
                string info = "VER;";
                info += form.Data.VerDep.FormatUni();

                ElemInfo elemInfo = new ElemInfo();
                elemInfo.Info.Add(info);
                // StoreInfo returns the id of the stored info; keeping it in iID is what links the
                // entity to its "VER" tag.
                circle.attr.iID = elemInfo.StoreInfo();

                while (Megacad.Call.GetPntInv(circle.pntCenter, true, VerHole_callback, circle))
                {
                    circle.CreateEntity();
                    Megacad.Savecount();
                }

                ret = form.ShowDialog();
            }
        }

        //***Info Vertikalne Bohrung
        private static CB_Return VerHoleInfo_callback(CMegaEntity ent, object para)        
        {
            FormHoleInfoData data = para as FormHoleInfoData;
            string info = "VER;";
            info += data.VerDep.FormatUni();

            ElemInfo elemInfo = new ElemInfo();
            elemInfo.Info.Add(info);
            ent.attr.iID = elemInfo.StoreInfo();
            ent.attr.rgb = Settings.ColVerHole.Col;

            switch (ent.type)
            {
                case MegaType.M_HATCH:
                    // The hatch keeps its geometry; ExChangeEntity writes the changed attributes
                    // back to the drawing.
                    ent.ExChangeEntity();
                    break;
                case MegaType.M_POINT:
                    // A point is replaced by a circle of diameter VerDia at the same position. It
                    // takes the point's id and attributes, so ExChangeEntity swaps it in place of
                    // the point.
                    CMegaCircle circle = new CMegaCircle((ent as CMegaPoint).pnt, data.VerDia/2);
                    circle.id = ent.id;
                    circle.attr.AssignFrom(ent.attr);
                    circle.ExChangeEntity();
                    break;
            }

            return CB_Return.OK;
        }

        /// <summary>
        /// Reopens the dialog after each selection pass, so several groups can be tagged with
        /// different values until the dialog is not confirmed.
        /// </summary>
        public static void VerHoleInfo(FormHoleInfo form)
        {
            MegaTypeFlags mask = MegaTypeFlags.M_HATCH | MegaTypeFlags.M_POINT;
            DialogResult ret;

            form.Type = FormHoleInfoTypes.VER_INFO;
            ret = form.ShowDialog();

            while (ret == DialogResult.OK)
            {
                Megacad.Call.SelectInit(mask);
                Megacad.Call.SelectEntities(VerHoleInfo_callback, form.Data);
                Megacad.Savecount();
                Megacad.Redraw();
                ret = form.ShowDialog();
            }
        }

        //****Horizontalne Bohrung setzen
        public static void HorHole(FormHoleInfo form)
        {
            DialogResult ret;
            Macro macro;

            double x0 = 0;
            double y0 = 0;

            form.Type = FormHoleInfoTypes.HOR_INFO;
            ret = form.ShowDialog();

            while (ret == DialogResult.OK)
            {
                double dia = form.Data.HorDia;
                double dep = form.Data.HorDep;
                Polyline pLine = new Polyline();
                pLine.AddPoint(new CPolyPt(0, x0 - dia / 2 * 0, y0 - dia / 2 * 1));
                pLine.AddPoint(new CPolyPt(0, x0 + dep * 1 - dia / 2 * 0, y0 - dia / 2 * 1 + dep * 0));
                pLine.AddPoint(new CPolyPt(0, x0 + dep * 1 + dia / 2 * 0, y0 + dia / 2 * 1 + dep * 0));
                pLine.AddPoint(new CPolyPt(0, x0 + dia / 2 * 0, y0 + dia / 2 * 1));

                // Diameter 8 exactly gets its own colour; any other diameter uses the general
                // horizontal-hole colour.
                if (dia == 8)
                {
                    pLine.attr.rgb = Settings.ColHorHole8.Col;
                }
                else
                {
                    pLine.attr.rgb = Settings.ColHorHole.Col;
                }

                // The second field is left empty, so the Z value is the third field; InfoHole
                // reads depth and diameter of horizontal holes from geometry, not from this
                // string.
                string info = "HOR;;";
                info += form.Data.HorZ.FormatUni();

                ElemInfo elemInfo = new ElemInfo();
                elemInfo.Info.Add(info);
                pLine.attr.iID = elemInfo.StoreInfo();

                macro = new Macro("HorHole");
                macro.AddItem(pLine);
                macro.CreateMacro();

                ret = form.ShowDialog();
            }
        }

        //***Info Horizontalne Bohrung
        private static CB_Return HorHoleInfo_callback(CMegaEntity ent, object para)
        {
            FormHoleInfoData data = para as FormHoleInfoData;
            string info = "HOR;;";
            info += data.HorZ.FormatUni();

            ElemInfo elemInfo = new ElemInfo();
            elemInfo.Info.Add(info);
            ent.attr.iID = elemInfo.StoreInfo();
            double dia;

            switch (ent.type)
            {
                case MegaType.M_POLYLINE:
                    dia = Tools2D.GetDiameter((ent as CMegaPolyLine).ppt);
                    if (dia == 8)
                    {
                        ent.attr.rgb = Settings.ColHorHole8.Col;
                    }
                    else
                    {
                        ent.attr.rgb = Settings.ColHorHole.Col;
                    }
                    ent.ExChangeEntity();
                    break;
            }

            return CB_Return.OK;
        }

        public static void HorHoleInfo(FormHoleInfo form)
        {
            MegaTypeFlags mask = MegaTypeFlags.M_POLYLINE;
            DialogResult ret;

            form.Type = FormHoleInfoTypes.HOR_INFO;
            ret = form.ShowDialog();

            while (ret == DialogResult.OK)
            {
                Megacad.Call.SelectInit(mask);
                Megacad.Call.SelectEntities(HorHoleInfo_callback, form.Data);
                Megacad.Savecount();
                Megacad.Redraw();
                ret = form.ShowDialog();
            }
        }

        //***Info Zage
        private static CB_Return ZagaInfo_callback(CMegaEntity ent, object para)
        {
            FormHoleInfoData data = para as FormHoleInfoData;
            string info = "ZAGA;";
            info += data.UtorDep.FormatUni();

            ElemInfo elemInfo = new ElemInfo();
            elemInfo.Info.Add(info);
            ent.attr.iID = elemInfo.StoreInfo();
            ent.attr.rgb = Settings.ColNut.Col;

            switch (ent.type)
            {
                case MegaType.M_LINE:
                    double wi;
                    double angle;

                    double x0 = (ent as CMegaLine).pntStart.x;
                    double x1 = (ent as CMegaLine).pntEnd.x;
                    double y0 = (ent as CMegaLine).pntStart.y;
                    double y1 = (ent as CMegaLine).pntEnd.y;

                    wi = data.UtorWid;

                    CPoint2D p0 = new CPoint2D(x0, y0);
                    CPoint2D p1 = new CPoint2D(x1, y1);
                    CVector2D vec = p1 - p0;
                    // AngleOfVector gives the direction used with Sin/Cos; (-sin, cos) times wi/2
                    // offsets a point to the left of the line and (+sin, -cos) to the right.
                    angle = vec.AngleOfVector();
                    
                    Polyline polyLine = new Polyline();
                    // For a line (0,0)-(100,0), width 10 and angle 0, the corners are (0,5),
                    // (100,5), (100,-5), (0,-5), and the fifth point repeats the first to close
                    // the outline.
                    polyLine.AddPoint(new CPolyPt(0, x0 - wi / 2 * Math.Sin(angle), y0 + wi / 2 * Math.Cos(angle)));
                    polyLine.AddPoint(new CPolyPt(0, x1 - wi / 2 * Math.Sin(angle), y1 + wi / 2 * Math.Cos(angle)));
                    polyLine.AddPoint(new CPolyPt(0, x1 + wi / 2 * Math.Sin(angle), y1 - wi / 2 * Math.Cos(angle)));
                    polyLine.AddPoint(new CPolyPt(0, x0 + wi / 2 * Math.Sin(angle), y0 - wi / 2 * Math.Cos(angle)));
                    polyLine.AddPoint(new CPolyPt(0, x0 - wi / 2 * Math.Sin(angle), y0 + wi / 2 * Math.Cos(angle)));

                    // Attributes are copied before Delete, so the new polyline keeps the groove
                    // info and colour just set on the line.
                    polyLine.attr.AssignFrom(ent.attr);
                    ent.Delete();
                    polyLine.CreateEntity();
                    Megacad.Savecount();
                    break;
                case MegaType.M_POLYLINE:
                    ent.ExChangeEntity();       //***Polyline-->CAAD-Polyline
                    Megacad.Savecount();
                    break;
            }

            return CB_Return.OK;
        }

        public static void ZagaInfo(FormHoleInfo form)
        {
            MegaTypeFlags mask = MegaTypeFlags.M_LINE | MegaTypeFlags.M_POLYLINE;
            DialogResult ret;

            form.Type = FormHoleInfoTypes.ZAG_INFO;
            ret = form.ShowDialog();

            while (ret == DialogResult.OK)
            {
                Megacad.Call.SelectInit(mask);
                Megacad.Call.SelectEntities(ZagaInfo_callback, form.Data);
                Megacad.Savecount();
                Megacad.Redraw();
                ret = form.ShowDialog();
            }
        }

        //***Info Cut
        private static CB_Return CutInfo_callback(CMegaEntity ent, object para)
        {
            FormHoleInfoData data = para as FormHoleInfoData;
            string info = "CUT;";
            info += data.CutZ.FormatUni() + ";";
            info += data.CutAng.FormatUni();

            ElemInfo elemInfo = new ElemInfo();
            elemInfo.Info.Add(info);
            ent.attr.iID = elemInfo.StoreInfo();
            ent.attr.rgb = Settings.ColCut.Col;

            double y0, y1;
            double x0, x1;
            CPoint2D p0, p1;
            CVector2D vec;
            Polyline line;
            double rot=data.CutAng;

            switch (ent.type)
            {
                case MegaType.M_LINE:
                    x0 = (ent as CMegaLine).pntStart.x;
                    y0 = (ent as CMegaLine).pntStart.y;
                    x1 = (ent as CMegaLine).pntEnd.x;
                    y1 = (ent as CMegaLine).pntEnd.y;

                    double angle, offset;
                    // The width of the side strip: 0 when the cut angle is 0, otherwise a fixed
                    // 20.
                    if (rot==0)
                    {
                        offset=0;
                    }                    
                    else
                    {
                        offset=20;
                    }

                    // Negative angles also set line style 3 before the attributes are copied, so
                    // the replacement keeps it.
                    if (rot<0)
                    {
                        ent.attr.stl=3;     //***gestrichelt linie
                    }

                    p0 = new CPoint2D(x0, y0);
                    p1 = new CPoint2D(x1, y1);
                    vec = p1 - p0;
                    angle = vec.AngleOfVector();

                    line = new Polyline();
                    line.AddPoint(new CPolyPt(0, x0, y0));
                    line.AddPoint(new CPolyPt(0, x1, y1));
                    // For the line (0,0)-(100,0) with angle 45 the points are (0,0), (100,0),
                    // (100,20), (0,20), (0,0).
                    if(rot!=0)
                    {
                        line.AddPoint(new CPolyPt(0, x1 - offset * Math.Sin(angle), y1 + offset * Math.Cos(angle)));
                        line.AddPoint(new CPolyPt(0, x0 - offset * Math.Sin(angle), y0 + offset * Math.Cos(angle)));
                        line.AddPoint(new CPolyPt(0, x0, y0));
                    }
                    // Attributes are copied in both cases, so the new info and colour are kept.
                    line.attr.AssignFrom(ent.attr);
                    ent.Delete();
                    line.CreateEntity();
                    Megacad.Savecount();
                    break;
                case MegaType.M_POLYLINE:
                    ent.ExChangeEntity();       //***Polyline-->CAAD-Polyline
                    Megacad.Savecount();
                    break;
            }

            return CB_Return.OK;
        }

        public static void CutInfo(FormHoleInfo form)
        {
            MegaTypeFlags mask = MegaTypeFlags.M_LINE | MegaTypeFlags.M_POLYLINE;
            DialogResult ret;

            form.Type = FormHoleInfoTypes.CUT_INFO;
            ret = form.ShowDialog();

            while (ret == DialogResult.OK)
            {
                Megacad.Call.SelectInit(mask);
                Megacad.Call.SelectEntities(CutInfo_callback, form.Data);
                Megacad.Savecount();
                Megacad.Redraw();
                ret = form.ShowDialog();
            }
        }

        /// <summary>
        /// Preview callback that draws the pending label inverted while its position is picked.
        /// </summary>
        private static CB_Return DrwTxt(object para)
        {
            CMegaTextLine textLine = para as CMegaTextLine;

            Megacad.Call.DrawInv(textLine);

            return CB_Return.OK;
        }

        /// <summary>
        /// Places a label such as "Ø8x30" for dia 8 and dep 30 at a picked point; nothing is
        /// created if picking is cancelled.
        /// </summary>
        public static void WriteInfo(double dia, double dep)
        {
            string label = "Ø" + dia.ToString() + "x" + dep.ToString();
            CMegaTextLine textLine = new CMegaTextLine(label);

            if (Megacad.Call.GetPntInv(textLine.pntStart, false, DrwTxt, textLine))
            {
                textLine.CreateEntity();
                Megacad.Savecount();
            }
        }

        /// <summary>
        /// Lets the user click tagged holes one by one and place a size label for each. A VER
        /// circle takes its depth from the tag's second field (0 if unparsable) and its diameter
        /// from twice the radius. A HOR polyline takes both from its outline. Any other tag ends
        /// the loop, as does a click that returns no entity.
        /// </summary>
        public static void InfoHole()
        {
            MegaTypeFlags mask = MegaTypeFlags.Circle | MegaTypeFlags.M_POLYLINE;
            CMegaEntity ent=Megacad.Call.ClickEntity(mask);
            string str;
            string stype;
            ElemInfo elemInfo;
            double depth;
            double dia;
            
            while (ent != null)
            {
                elemInfo = new ElemInfo(ent.attr.iID);
                str = elemInfo.Type;
                stype = str.Parse(';', 0);
                if (stype == "VER")
                {                    
                    depth = VelraLin.MtConvert.StrToFloatDef(str.Parse(';', 1), 0);
                    dia = (ent as CMegaCircle).rd*2;
                }
                else if (stype=="HOR")
                {
                    depth = Tools2D.GetDepth((ent as CMegaPolyLine).ppt);
                    dia = Tools2D.GetDiameter((ent as CMegaPolyLine).ppt);
                }
                else
                {
                    break;
                }
                WriteInfo(dia, depth);
                Megacad.Savecount();
                ent=Megacad.Call.ClickEntity(mask);
            }
        }

        /// <summary>
        /// The loop shows the form selected by form_idx and runs the command it set. Cancelling the
        /// 3D form exits at once; cancelling the other forms sends the user back to the 3D form.
        /// Commands that set no new form index reshow the same form on the next pass. The loop ends
        /// only on CMD_NONE or when the 3D form is cancelled.
        /// </summary>
        public static void MainFunction()
        {
            using (var form3D=new FormCnc())
            using (var form2D = new FormCnc2D())
            {
                // The working directory on entry is saved here and restored after the loop ends.
                string dir =System.IO.Directory.GetCurrentDirectory();
                FormHoleInfo formVer=new FormHoleInfo();
                FormOrder formOrder=new FormOrder();
                form3D.Form2D = form2D;

                // Form state lives in static fields, so a later call returns to the last shown
                // form; show is set to true at the start of every call.
                show = true;
                while (show)
                {                    
                    if (form_idx == FormIndex.FORM_CNC3D)
                    {
                        res = form3D.ShowDialog();
                        if (res != DialogResult.OK) break;
                    }
                    else if (form_idx == FormIndex.FORM_CNC2D)
                    {
                        res = form2D.ShowDialog();
                    }
                    else if (form_idx == FormIndex.FORM_ORDER)
                    {
                        res = formOrder.ShowDialog();
                    }

                    // A non-OK result from the 2D or order form is mapped to the command that
                    // reopens the 3D form.
                    if (res != DialogResult.OK)
                    {
                        Cmd = CncCommands.CMD_FORM_CNC3D;
                    }

                    switch (Cmd)
                    {
                        // Code generation resets Cmd to CMD_NONE, so the loop ends after the files
                        // are written.
                        case CncCommands.CMD_SAVE_CNC:
                            CreateCncCode(CncCreateTypes.Mode3D);
                            Cmd = CncCommands.CMD_NONE;
                            break;
                        case CncCommands.CMD_CREATE_CODE_2D:
                            CreateCncCode(CncCreateTypes.Mode2D);
                            break;
                        case CncCommands.CMD_3D_2D:
                            CreateSketch();
                            break;
                        case CncCommands.CMD_WMF:
                            CreateWmf();
                            break;
                        case CncCommands.CMD_FORM_CNC3D:
                            form_idx = FormIndex.FORM_CNC3D;
                            // Setting res to OK lets the next pass show the chosen form normally.
                            res = DialogResult.OK;
                            break;
                        case CncCommands.CMD_FORM_CNC2D:
                            form_idx = FormIndex.FORM_CNC2D;
                            res = DialogResult.OK;
                            break;
                        case CncCommands.CMD_MAKE_RECTANGLE:
                            Tools2D.MakeRectangle(form2D);
                            // After the rectangle is made, control returns to the 3D form.
                            form_idx = FormIndex.FORM_CNC3D;
                            break;
                        case CncCommands.CMD_ENTRY_ARC:
                            EntryArc entryArc = new EntryArc();
                            entryArc.r_loka = Settings.DDArcRad;
                            entryArc.preklop = Settings.DDOverlap;
                            // The arc angle is stored in degrees in the settings and converted
                            // here, e.g. 90 becomes π/2.
                            entryArc.kot_loka = MtConvert.DegToRad(Settings.DDArcAngle);
                            entryArc.ravni = Settings.DDStraightEnter;
                            entryArc.CreateEntryArc2D();
                            break;
                        case CncCommands.CMD_ENTRY_VOGAL:
                            {
                                EntryVogal entryVog = new EntryVogal();
                                entryVog.Create();
                                break;
                            }
                        case CncCommands.CMD_ENTRY_LOK_KTT:
                            Megacad.Call.MegaCMD("ArcTanE");
                            break;
                        case CncCommands.CMD_GET_KONTURA:
                            SetKontura(form2D);
                            break;
                        case CncCommands.CMD_GRAVE_KONTURA:
                            GraveKontura(form2D);
                            break;
                        case CncCommands.CMD_POLYLINES:
                            ProcessPolylines(form2D);
                            break;
                        case CncCommands.CMD_EDIT_PANEL:
                            // The 2D form is shown next only if reading the panel succeeded;
                            // otherwise the current form index stays.
                            if(Tools2D.ReadPanel(form2D))
                            {
                                form_idx = FormIndex.FORM_CNC2D;
                            }
                            break;
                        case CncCommands.CMD_EDIT_START:
                            if (Tools2D.ReadStartPoint(form2D))
                            {
                                form_idx = FormIndex.FORM_CNC2D;
                            }
                            break;
                        case CncCommands.CMD_SET_ORDER:
                            // The order form is filled first and then becomes the next form shown.
                            Tools2D.SetStartPointOrder(formOrder);
                            form_idx = FormIndex.FORM_ORDER;
                            break;
                        case CncCommands.CMD_VER_HOLE:
                            // All hole, groove and cut tools share one FormHoleInfo; each sets its
                            // own Type before showing it.
                            VerHole(formVer);
                            break;
                        case CncCommands.CMD_HOR_HOLE:
                            HorHole(formVer);
                            break;
                        case CncCommands.CMD_VER_HOLE_INFO:
                            VerHoleInfo(formVer);
                            break;
                        case CncCommands.CMD_HOR_HOLE_INFO:
                            HorHoleInfo(formVer);
                            break;
                        case CncCommands.CMD_ZAGA_INFO:
                            ZagaInfo(formVer);
                            break;
                        case CncCommands.CMD_CUT_INFO:
                            CutInfo(formVer);
                            break;
                        case CncCommands.CMD_INFO_HOLE:
                            InfoHole();
                            break;                       
                        case CncCommands.CMD_NONE:
                            show = false;
                            break;
                    }
                }

                System.IO.Directory.SetCurrentDirectory(dir);
                formVer.Dispose();
                formOrder.Dispose();
            }

            Global.Mgt = null;
        }

        /// <summary>
        /// These fields are static, so the current form index and last result carry over between
        /// calls to MainFunction.
        /// </summary>
        private static bool show = true;
        private static DialogResult res = DialogResult.OK;
        private static FormIndex form_idx = FormIndex.FORM_CNC3D;
    }
}
