/*
 * Turns one Mtc workpiece into a text CNC program, and optionally a matching DXF drawing, for a
 * machine described by CncSettingsHyperCut. WriteCode calls SaveCode once per side. SaveCode
 * clears both buffers and fills them in a fixed order: WriteHeader, WriteHoles, WriteKontura, then
 * the closing commands, and only then writes them to disk. Holes are grouped by tool and ordered
 * by Opt2 before code is emitted, while contours are first reshaped by ProcessKontura and then
 * grouped by router. Every emitter appends to the shared pCode and pCodeDxf lists and measures
 * heights from thk, the thickness chosen in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using VelraLin;

namespace Cnc3D
{
    public class HyperCut
    {
        /// <summary>
        /// Embedded inside a single list entry so that several CNC or DXF lines can be stored as
        /// one element; File.WriteAllLines adds its own terminator after each entry.
        /// </summary>
        const string EOL = "\r\n";

        Mtc pMtc;
        /// <summary>
        /// Output program; one entry may hold several lines joined by EOL.
        /// </summary>
        List<string> pCode;
        /// <summary>
        /// Created only when WriteDxf is set, so every use is guarded by the same flag.
        /// </summary>
        List<string> pCodeDxf;
        CncSettingsHyperCut cncSettings;
        /// <summary>
        /// Thickness used for the Z heights of drilling, approach and retract moves; contour depths
        /// in WriteKontura are derived from pMtc.deb instead.
        /// </summary>
        double thk;


        /// <summary>
        /// A positive debMat overrides the thickness stored in the Mtc. If the Mtc holds settings
        /// of another type, the as-cast yields null and reading WriteDxf throws.
        /// </summary>
        public HyperCut(Mtc pMtcData, double debMat)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsHyperCut;
            pCode = new List<string>();
            if (cncSettings.WriteDxf)
                pCodeDxf = new List<string>();

            if (debMat > 0)
                thk = debMat;
            else
                thk = pMtc.deb;

        }

        /// <summary>
        /// Opens the program with the file name as a comment, the modal setup lines and the
        /// thickness as a comment. It starts the DXF in the same call so both outputs begin
        /// together.
        /// </summary>
        void WriteHeader()
        {
            string code = "(" + pMtc.fname + ")" + EOL;
            code += "G00 G21 G17 G90 G40 G49 G80" + EOL;
            code += "G71 G91.1" + EOL;
            code += "G94" + EOL;
            code += "M3000" + EOL;

            code += "(debelina obdelovanca = " + MtConvert.FormatUni(thk) + ")";

            pCode.Add(code);

            if (cncSettings.WriteDxf)
                WriteHeaderDxf();

        }


        /// <summary>
        /// Turns the hole's through mode into the key Drills.GetToolNr expects: "S" for Penetrated,
        /// "N" for every other mode.
        /// </summary>
        string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated)
                return "S";
            else
                return "N";
        }

        /// <summary>
        /// Emits vertical holes first, then horizontal ones. Each group gets an extra hole at 0,0
        /// so that Opt2 orders the route together with the origin. Index 0 of the optimized list is
        /// never emitted.
        /// </summary>
        void WriteHoles()
        {
            // Below 2 mm thickness no holes of either kind are written.
            if (thk < 2)
                return;


            // Grouping by diameter and through mode yields one drill per group, so each group
            // needs at most one tool change.
            var vertGroups = pMtc.pListHoles.Where(h => h.type == MtcHoleTypes.Vertical).
                GroupBy(h => new { h.dia, h.ver_modus }).Select(group => group.ToList()).ToList();

            foreach (var group in vertGroups)
            {
                var xOri = new MtcHole(pMtc.dol, pMtc.sir, pMtc.deb);
                xOri.xm = 0;
                xOri.ym = 0;
                xOri.dir = new CVector3D(0, 0, 1);

                group.Insert(0, xOri);

                var sol = new Opt2(group);
                List<MtcHole> holes = sol.Optimize();

                // The tool change is deferred to the first emitted hole, so a group whose holes
                // are all skipped causes none.
                bool first = true;

                for (int i = 1; i < holes.Count; i++)
                {
                    MtcHole hole = holes[i];

                    // Holes whose direction has z equal to 1, which includes the inserted origin,
                    // produce no code.
                    if (hole.dir.z == 1)
                        continue;


                    double x = hole.xm;
                    double y = hole.ym;
                    // A negative depth is counted from the bottom and is written back into the
                    // hole itself: with thk 18 and dep -3 the depth becomes 15.
                    if (hole.dep < 0)
                        hole.dep = thk + hole.dep;

                    // A depth more than 1 mm into the table is reported and clamped to the full
                    // thickness: thk 18 and dep 20 give dep 18.
                    if (hole.dep > thk + 1)
                    {
                        MessageBox.Show("Globina vrtanje več kot 1 mm v mizo. Vrtanje bo do spodnjega roba obdelovanca!");
                        hole.dep = thk;
                    }

                    // The plunge target is thk + z = thk - dep. Depth 15 on thk 18 drills to Z3,
                    // and a full-depth hole to Z0.
                    double z = -hole.dep;


                    // The tool number is then used to index Drills for spindle speed S and plunge
                    // feed VZ.
                    string tool = cncSettings.Drills.GetToolNr(hole.dia, GetVerModus(hole.ver_modus));

                    string S = cncSettings.Drills[tool].S.ToString();
                    string V = cncSettings.Drills[tool].VZ.ToString();


                    if (hole.type == MtcHoleTypes.Vertical)
                    {
                        // A hole is drilled rep times, each copy shifted by j times dx and dy; rep
                        // 0 emits nothing.
                        for (int j = 0; j < hole.rep; j++)
                        {

                            if (first)
                            {
                                ChangeTool("Sveder dia = " + hole.dia + " - " + hole.ver_modus.ToString(), tool, S, MtConvert.FormatUni(x), MtConvert.FormatUni(y));
                                first = false;
                            }

                            // Each copy is a rapid move to 15 above the top, a feed down at VZ,
                            // and a rapid back to 15 above.
                            pCode.Add("G00 X" + MtConvert.FormatUni(x + j * hole.dx) + " Y" + MtConvert.FormatUni(y + j * hole.dy) +
                                " Z" + MtConvert.FormatUni(thk + 15));

                            pCode.Add("G01 Z" + MtConvert.FormatUni(thk + z) + " F" + V);
                            
                            pCode.Add("G00 Z" + MtConvert.FormatUni(thk + 15));

                            if (cncSettings.WriteDxf)
                            {
                                Dxf dxf;
                                dxf.lay = "0";
                                dxf.col = "5";
                                dxf.extr = new CVector3D(0, 0, 1);
                                // The DXF circle carries the drilled depth as its thickness, which
                                // DxfAddCircle writes negated.
                                dxf.thick = hole.dep;
                                DxfAddCircle(x + j * hole.dx, y + j * hole.dy, 0, hole.dia / 2, dxf);
                            }
                        }
                    }
                }
            }


            // Horizontal holes are grouped by diameter only and always use tool 14 at 6000;
            // ver_modus plays no part here.
            var horGroups = pMtc.pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal).
                GroupBy(h => new { h.dia }).Select(group => group.ToList()).ToList();

            foreach(var group in horGroups)
            {
                var xOri = new MtcHole(pMtc.dol, pMtc.sir, pMtc.deb);
                xOri.xm = 0;
                xOri.ym = 0;
                xOri.dir = new CVector3D(0, 0, 1);

                group.Insert(0, xOri);

                var sol = new Opt2(group);
                List<MtcHole> holes = sol.Optimize();

                // For XP the head is lowered 140 before the hole's x and fed 10 plus the depth
                // toward it, then back. With x 500 and dep 30 it is lowered at X360, fed to X400
                // and returned to X360.
                double obhod = 140;
                double izhod = 10;

                bool first = true;

                for (int i = 1; i < holes.Count; i++)
                {
                    MtcHole hole = holes[i];

                    double x = hole.xm;
                    double y = hole.ym;
                    double z = hole.zm;

                    double dz = hole.dep;

                    string tool = "14";
                    string S = "6000";

                    if (hole.type == MtcHoleTypes.Horizontal)
                    {
                        for (int j = 0; j < hole.rep; j++)
                        {
                            // Once per group, tool 14 is loaded with length offset G43, raised to
                            // thk + 60, and the spindle is started.
                            if (first)
                            {
                                pCode.Add("(14 = KOTNA GLAVA 260*8)");
                                pCode.Add("T" + tool + " M6");
                                pCode.Add("G00 G43 H" + tool);
                                pCode.Add("G00 Z" + MtConvert.FormatUni(thk + 60));

                                pCode.Add("S" + S + " M03");
                                pCode.Add("G94");

                                first = false;
                            }

                            // Only XP and XM are handled, so any other hor_dir produces no code.
                            // Repeats shift only Y by j times dy; X stays at the hole's x.
                            if (hole.hor_dir == HorDirs.XP)
                            {
                                pCode.Add("G00 X" + DoubleExtension.FormatUni(x - obhod, 1) + " Y" + DoubleExtension.FormatUni(y + j*hole.dy, 1) + " Z" + DoubleExtension.FormatUni(thk + 60, 1));
                                // Z here is hole.zm used as given, not measured from thk.
                                pCode.Add("G00 Z" + DoubleExtension.FormatUni(z, 1) + " F2000");
                                pCode.Add("G01 X" + DoubleExtension.FormatUni(x - obhod + izhod + dz, 1));
                                pCode.Add("G01 X" + DoubleExtension.FormatUni(x - obhod, 1));
                                pCode.Add("G00 Z" + DoubleExtension.FormatUni(thk + 60, 1));
                            }
                            else if (hole.hor_dir == HorDirs.XM)
                            {
                                // XM mirrors XP: the approach starts 140 beyond x and the feed
                                // runs toward smaller X.
                                pCode.Add("G00 X" + DoubleExtension.FormatUni(x + obhod, 1) + " Y" + DoubleExtension.FormatUni(y + j*hole.dy, 1) + " Z" + DoubleExtension.FormatUni(thk + 60, 1));
                                pCode.Add("G00 Z" + DoubleExtension.FormatUni(z, 1) + " F2000");
                                pCode.Add("G01 X" + DoubleExtension.FormatUni(x + obhod - izhod - dz, 1));
                                pCode.Add("G01 X" + DoubleExtension.FormatUni(x + obhod, 1));
                                pCode.Add("G00 Z" + DoubleExtension.FormatUni(thk + 60, 1));
                            }
                        }
                    }
                }

            }


        }

        /// <summary>
        /// Used by both drilling and routing. When PneumaticHood is set, M3003 before and M3002
        /// after bracket the change. The head is lifted to thk + 60 before the spindle starts and
        /// then moves over x,y at that height, so the caller's next move begins from there.
        /// </summary>
        void ChangeTool(string address, string tool, string S, string x, string y)
        {
            if (cncSettings.PneumaticHood)
            {
                pCode.Add("M3003");
            }

            pCode.Add("(" + address + ")");
            pCode.Add("T" + tool + " M6");
            pCode.Add("G43 H" + tool);

            pCode.Add("G00 Z" + MtConvert.FormatUni(thk + 60));
            pCode.Add("S" + S + " M03");
            pCode.Add("G00 X" + x + " Y" + y + " Z" + MtConvert.FormatUni(thk + 60));

            if (cncSettings.PneumaticHood)
            {
                pCode.Add("M3002");
            }
        }


        #region PROCESS KONTURA
        /// <summary>
        /// Maps the arc direction to the G-code suffix: CCW gives G03, anything else G02.
        /// </summary>
        string GetArcModus(ArcDirs arcDir)
        {
            if (arcDir == ArcDirs.CCW)
                return "03";
            else
                return "02";
        }


        /// <summary>
        /// Reshapes one contour in place before it is emitted. The branch depends on Type and, for
        /// some types, on FormType. Contours with NoSteps -1 are left untouched.
        /// </summary>
        void ProcessKontura(MtcKontura pKontura)
        {
            if (pKontura.NoSteps == -1)
                return;

            switch (pKontura.Type)
            {
                case KonturaTypes.IZREZ:
                    // Only cutouts larger than MaximalCuttingAreaToClean are cut along their
                    // outline; smaller ones are cleared as pockets.
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                    {
                        bool big = false;
                        if (pKontura.FormType == KonturaFormTypes.Circle)
                        {
                            // For a circular cutout the depth is set first. Then the radius
                            // shrinks by half the tool diameter, so an 18 mm tool on r 50 gives r
                            // 41.
                            pKontura.SetAllZ(-cncSettings.CuttingDep);

                            pKontura.Items[0].r -= pKontura.Tool.Dia / 2;

                            pKontura.ConvertToCircularCutting(true);

                            break;
                        }
                        else
                        {

                            double start = 0;
                               

                            // A non-circular cutout is offset, started at its largest item (which
                            // SplitItem then divides), and given a lead-in and lead-out.
                            pKontura.MakeOffsetKontura(start);

                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();

                            EntryArc entryArc = new EntryArc();
                            // CuttingArcRad is taken as a percent of the tool radius: 100 with an
                            // 18 mm tool gives a 9 mm lead-in arc.
                            entryArc.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200;
                            entryArc.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
                            entryArc.preklop = cncSettings.CuttingOverlap;
                            entryArc.ravni = cncSettings.CuttingLinearLeadIn;


                            pKontura.AddLeadInOut(entryArc);

                            // A non-zero arc radius causes the first item's z1 to be set to 1
                            // after the depths are assigned.
                            if (entryArc.r_loka != 0)
                                big = true;

                            pKontura.SetAllZ(-cncSettings.CuttingDep);

                            if(cncSettings.CuttingAddBridges)
                                pKontura.AddBridges(true);

                            if (big == true)
                            {
                                pKontura.Items[0].z1 = 1;
                            }

                            // Both large-cutout branches break here and never reach the pocket
                            // code.
                            break;
                        }

                    }
                    else
                    {
                        // A small cutout is retyped as POCKET; a negative CuttingDep is replaced
                        // by a 0.1 mm depth. It then goes on to the pocket branch through goto
                        // case.
                        pKontura.Type = KonturaTypes.POCKET;
                        pKontura.SetAllZ((cncSettings.CuttingDep < 0) ? -0.1 : -cncSettings.CuttingDep);
                    }
                    goto case KonturaTypes.POCKET;

                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                    if (pKontura.FormType == KonturaFormTypes.Circle)
                    {
                        // Circular pockets get the same radius reduction as circular cutouts;
                        // other pockets are offset.
                        pKontura.Items[0].r -= pKontura.Tool.Dia / 2;

                        pKontura.ConvertToCircularCutting(true);
                    }
                    else
                    {
                        pKontura.MakeOffsetKontura(0);
                    }
                    break;

                case KonturaTypes.OpenPocketContour:
                    pKontura.MakeOffsetKontura(0);
                    break;

                case KonturaTypes.FORMAT:
                    EntryArc entryArcFormat = new EntryArc();
                    entryArcFormat.r_loka = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200;
                    entryArcFormat.kot_loka = MtConvert.DegToRad(cncSettings.FormattingArcAngle);
                    entryArcFormat.preklop = cncSettings.FormattingOverlap;
                    entryArcFormat.ravni = cncSettings.FormattingLinearLeadIn;

                    // FORMAT replaces the contour's tool with a router chosen for pMtc.deb +
                    // FormattingDep. The lead-in radius above was computed from the diameter of
                    // the tool assigned before this.
                    pKontura.Tool = cncSettings.GetRouter(pMtc.deb + cncSettings.FormattingDep, pKontura.IsRectangular(), cncSettings.FormattingToolCCW);

                    double start1 = 0;
                    

                    pKontura.MakeOffsetKontura(start1);
                    pKontura.AddLeadInOut(entryArcFormat);

                    // The formatting depth is applied only when no item carries its own Z.
                    if (pKontura.IsAllzero())
                    {
                        pKontura.SetAllZ(-cncSettings.FormattingDep);
                    }

                    break;

                case KonturaTypes.FORMAT_CORRECTION:
                    // Uses the same lead-in setup as FORMAT but with the FormOpen settings; the
                    // overlap is left at its default.
                    EntryArc entryArcFormatOpen = new EntryArc();
                    entryArcFormatOpen.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200;
                    entryArcFormatOpen.kot_loka = MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                    entryArcFormatOpen.ravni = cncSettings.FormOpenLinearLeadIn;

                    

                    pKontura.MakeOffsetKontura(0);
                    pKontura.AddLeadInOut(entryArcFormatOpen);


                    // Here the formatting depth overwrites any item Z.
                    pKontura.SetAllZ(-cncSettings.FormattingDep);

                    break;

                // BRAZDA and BRAZDA3 are only offset. BRAZDA4, and UTOR when closed, also start at
                // their largest item and split it.
                case KonturaTypes.BRAZDA:
                    pKontura.MakeOffsetKontura(0);

                    break;

                case KonturaTypes.BRAZDA3:
                    pKontura.MakeOffsetKontura(0);

                    break;

                case KonturaTypes.BRAZDA4:
                    pKontura.MakeOffsetKontura(0);

                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();


                    break;

                case KonturaTypes.UTOR:

                    pKontura.MakeOffsetKontura(0);

                    if (pKontura.IsClosed())
                    {
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();
                    }

                    break;

                // These types are emitted as they come in.
                case KonturaTypes.OpenPocketCorrection:
                case KonturaTypes.SIDE_NUT:
                case KonturaTypes.EDGE_ROUTING:
                    break;
            }
        }
        #endregion



        /// <summary>
        /// Moves above the contour start and plunges there, issuing a tool change only when the
        /// caller passes changeTool.
        /// </summary>
        void WriteStartPoint(string x1, string y1, double dep, string tool, bool changeTool)
        {
            string V = MtConvert.FormatUni(cncSettings.Routers[tool].VZ);
            string S = MtConvert.FormatUni(cncSettings.Routers[tool].S);

            if (changeTool)
            {
                ChangeTool("Rezkar = " + cncSettings.Routers[tool].Desc, tool, S, x1, y1);
            }


            // Limits the plunge to FormattingDep below the bottom. With thk 18, FormattingDep 0.5
            // and dep -20, thk + dep = -2, so dep becomes -18.5 and the plunge goes to Z-0.5.
            if (thk + dep < -cncSettings.FormattingDep)
                dep = -(thk + cncSettings.FormattingDep);
            


            pCode.Add("(Zacetek konture)");
            // Approaches at 15 above the top, then plunges at the router's VZ feed.
            pCode.Add("G00 X" + x1 + " Y" + y1 + " Z" + MtConvert.FormatUni(thk + 15));
            pCode.Add("G01 Z" + MtConvert.FormatUni(thk + dep) + " F" + V);
        }

        /// <summary>
        /// Emits all contours as router moves. Every contour is processed before grouping, because
        /// grouping by Tool.Key must see the tools ProcessKontura assigns (FORMAT replaces them).
        /// </summary>
        void WriteKontura()
        {
            Dxf dxf;
            string currTool = "";
            string V = "";
            string oldTool = "$$$";

            MtcKontura pKontura;
            MtcKonturaData pKonturaData;


            for (int i = 0; i < pMtc.pListKontura.Count; i++)
            {
                ProcessKontura(pMtc.pListKontura[i]);
            }

            var convertGroup = pMtc.pListKontura.GroupBy(k => k.Tool.Key).Select(group => group.ToList()).ToList();


            //Dej na konec orodje za zadnje kontrako
            for (int i = 0; i < convertGroup.Count; i++)
            {
                // The group whose tool is FormattingToolCCW is moved to the end; if none matches,
                // the GroupBy order stays.
                if (convertGroup[i][0].Tool.Key == cncSettings.FormattingToolCCW)
                {
                    var tmp = convertGroup[i];
                    convertGroup.Remove(tmp);
                    convertGroup.Add(tmp);
                    break;
                }
            }


            // Within the last group, FORMAT contours are moved behind the others in their original
            // order. The index steps back after each removal so no item is skipped.
            if (convertGroup.Count > 0)
            {
                var temp = new List<MtcKontura>();
                var tool = convertGroup.Last();
                for (int i = 0; i < tool.Count; i++)
                {
                    if (tool[i].Type == KonturaTypes.FORMAT)
                    {
                        temp.Add(tool[i]);
                        tool.Remove(tool[i]);
                        i--;
                    }
                }
                tool.AddRange(temp);
            }


            foreach (var konturaGroup in convertGroup)
            {
                for (int i = 0; i < konturaGroup.Count; i++)
                {
                    pKontura = konturaGroup[i];

                    // Contours on the bottom side are skipped, yet they still take part in grouping and
                    // Multiply.
                    if (pKontura.Side == Sides.BOT)
                        continue;

                    if (pKontura.IsHole())
                    {
                        MessageBox.Show("Drilling with router not prepared!");
                        continue;
                    }

                    // Multiply receives the whole group and returns the contour whose items are
                    // emitted below.
                    pKontura = pKontura.Multiply(konturaGroup);

                    currTool = pKontura.Tool.Key;
                    

                    for (int j = 0; j < pKontura.Count; j++)
                    {
                        pKonturaData = pKontura[j];

                        bool last = (j == pKontura.Count - 1);

                        // deb 18 and z1 3 give Z1 = -15, which WriteStartPoint then adds to thk.
                        double Z1 = -(pMtc.deb - pKonturaData.z1);

                        string x1;
                        string y1;

                        // The first segment opens the contour. oldTool carries the previous
                        // contour's router across contours and groups, so a tool change is issued
                        // only when the key differs.
                        if (j == 0)
                        {
                            x1 = MtConvert.FormatUni(pKonturaData.x1, 4);
                            y1 = MtConvert.FormatUni(pKonturaData.y1, 4);

                            WriteStartPoint(x1, y1, Z1, currTool, oldTool!=currTool);

                            // Feed choice: a single-segment contour runs at V. Otherwise the first
                            // segment uses VZ, and so does the last one when there are more than
                            // two segments; the rest use V. Four segments give VZ, V, V, VZ; two
                            // give VZ, V.
                            if (pKontura.Count == 1)
                            {
                                V = MtConvert.FormatUni(cncSettings.Routers[currTool].V);
                            }
                            else
                            {
                                V = MtConvert.FormatUni(cncSettings.Routers[currTool].VZ);
                            }

                            oldTool = currTool;
                        }
                        else if (last && pKontura.Count > 2)
                        {
                            
                            V = MtConvert.FormatUni(cncSettings.Routers[currTool].VZ);
                        }
                        else
                        {
                            
                            V = MtConvert.FormatUni(cncSettings.Routers[currTool].V);
                        }


                        string x2 = MtConvert.FormatUni(pKonturaData.x2, 4);
                        string y2 = MtConvert.FormatUni(pKonturaData.y2, 4);

                        string i_ = MtConvert.FormatUni(pKonturaData.PntCenter.x - pKonturaData.x1, 4);
                        string j_ = MtConvert.FormatUni(pKonturaData.PntCenter.y - pKonturaData.y1, 4);

                        // mByte segments become G01 lines and ByteArc segments become G02 or G03
                        // arcs. Z is written only when the segment changes height.
                        if (pKonturaData.type == MegaType.mByte)
                        {
                            if(pKonturaData.z1 == pKonturaData.z2)
                                pCode.Add("G01 X" + x2 + " Y" + y2 + " F" + V);
                            else
                                pCode.Add("G01 X" + x2 + " Y" + y2 + " Z" + DoubleExtension.FormatUni(pKonturaData.z2, 1) + " F" + V);

                            if (cncSettings.WriteDxf)
                            {
                                dxf.lay = "0";
                                dxf.col = "1";
                                dxf.thick = pMtc.deb - pKonturaData.z1;
                                dxf.extr = new CVector3D(0, 0, 1);
                                // DxfAddLine takes both x values before both y values.
                                DxfAddLine(pKonturaData.x1, pKonturaData.x2, pKonturaData.y1, pKonturaData.y2, 0, 0, dxf);
                            }
                        }

                        else if (pKonturaData.type == MegaType.ByteArc)
                        {
                            string R = MtConvert.FormatUni(pKonturaData.r, 4);

                            if (pKonturaData.z1 == pKonturaData.z2)
                                pCode.Add("G" + GetArcModus(pKonturaData.ArcDir) + " X" + x2 + " Y" + y2 + " I" + i_ + " J" + j_ + " F" + V);
                            else
                                pCode.Add("G" + GetArcModus(pKonturaData.ArcDir) + " X" + x2 + " Y" + y2 + " Z" + DoubleExtension.FormatUni(pKonturaData.z2, 1) + " I" + i_ + " J" + j_ + " F" + V);

                            if (cncSettings.WriteDxf)
                            {
                                dxf.lay = "0";
                                dxf.col = "1";
                                dxf.thick = pMtc.deb - pKonturaData.z1;
                                dxf.extr = new CVector3D(0, 0, 1);
                                DxfAddArc(pKonturaData.PntCenter.x, pKonturaData.PntCenter.y, 0, pKonturaData.r, pKonturaData.a1, pKonturaData.a2, dxf);
                            }
                        }


                        // After the last segment the tool is fed back up to 15 above the top.
                        if (last)
                        {
                            pCode.Add("G01 Z" + MtConvert.FormatUni(thk + 15));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a whole program from scratch: header, drilling, contours and the ending. DXF data
        /// is cleared and rebuilt the same way.
        /// </summary>
        void SaveCode(string file_name)
        {
            // Clearing first lets WriteCode call this once per side with fresh output.
            pCode.Clear();
            if (cncSettings.WriteDxf)
                pCodeDxf.Clear();
            WriteHeader();

            WriteHoles();

            WriteKontura();


            // Closing sequence: optional M3003, lift to thk + 60, a fixed park move, then the
            // end-of-program lines.
            if (cncSettings.PneumaticHood)
            {
                pCode.Add("M3003");
            }

            pCode.Add("G00 Z" + MtConvert.FormatUni(thk + 60));
            pCode.Add("G00 X0 Y2999 Z125");
            pCode.Add("M3001");

            pCode.Add("M9");


            pCode.Add("M30");
            pCode.Add("%");

            if (cncSettings.WriteDxf)
                WriteEndDxf();


            // A write failure is shown in a message box and not rethrown, so WriteCode carries on
            // with the next side.
            try
            {
                File.WriteAllLines(file_name, pCode);
            }
            catch
            {
                MessageBox.Show("Error writing file: " + file_name);
            }



            if (cncSettings.WriteDxf)
            {
                try
                {
                    // The DXF goes next to the program, with the extension changed to dxf.
                    file_name = Path.ChangeExtension(file_name, "dxf");
                    File.WriteAllLines(file_name, pCodeDxf);
                }
                catch
                {
                    MessageBox.Show("Error writing file: " + file_name);
                }
            }
        }


        /// <summary>
        /// Writes side 1, and side 2 for double-sided workpieces, then records the file names. A
        /// zero MinAreaFormattingLeaveThk is set to 1 in the shared settings before any output.
        /// </summary>
        public void WriteCode()
        {
            if(cncSettings.MinAreaFormattingLeaveThk == 0)
                cncSettings.MinAreaFormattingLeaveThk = 1;


            string codeName = pMtc.GetFullCncFileName(1, ".txt");

            // When nesting is on in both the settings and the Mtc, only side 1 is written,
            // whatever SidesCount says.
            if (cncSettings.Nesting && pMtc.Nesting)     //Ignore side2
            {
                SaveCode(codeName);
            }
            else
            {
                SaveCode(codeName);

                if (pMtc.SidesCount == MtcSides.DoubleSided)
                {
                    // The Mtc is turned and reset in place before side 2 is generated.
                    pMtc.TurnMtc();
                    pMtc.ResetNadmera();

                    codeName = pMtc.GetFullCncFileName(2, ".txt");

                    SaveCode(codeName);
                }
            }

            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);

            
        }

        #region DXF
        /// <summary>
        /// Writes empty HEADER and BLOCKS sections, opens ENTITIES, and draws the workpiece outline
        /// as four lines dol by sir with thickness deb. WriteEndDxf closes ENTITIES, so every
        /// entity must be added between the two calls.
        /// </summary>
        void WriteHeaderDxf()
        {
            string header = "  0" + EOL;
            header += "SECTION" + EOL;
            header += "  2" + EOL;
            header += "HEADER" + EOL;
            header += "  0" + EOL;
            header += "ENDSEC" + EOL;

            header += "  0" + EOL;
            header += "SECTION" + EOL;
            header += "  2" + EOL;
            header += "BLOCKS" + EOL;
            header += "  0" + EOL;
            header += "ENDSEC" + EOL;

            header += "  0" + EOL;
            header += "SECTION" + EOL;
            header += "  2" + EOL;
            header += "ENTITIES";

            pCodeDxf.Add(header);


            Dxf dxf;
            dxf.lay = "0";
            dxf.col = "7";
            dxf.thick = pMtc.deb;
            dxf.extr = new CVector3D(0, 0, 1);



            DxfAddLine(0, pMtc.dol, 0, 0, 0, 0, dxf);
            DxfAddLine(pMtc.dol, pMtc.dol, 0, pMtc.sir, 0, 0, dxf);
            DxfAddLine(pMtc.dol, 0, pMtc.sir, pMtc.sir, 0, 0, dxf);
            DxfAddLine(0, 0, pMtc.sir, 0, 0, 0, dxf);

        }

        void WriteEndDxf()
        {
            string end = "  0" + EOL;
            end += "ENDSEC" + EOL;
            end += "  0" + EOL;
            end += "EOF";

            pCodeDxf.Add(end);
        }

        void DxfAddLine(double x1, double x2, double y1, double y2, double z1, double z2, Dxf data)
        {
            string header = "  0" + EOL;
            header += "LINE" + EOL;
            header += "  8" + EOL + data.lay + EOL;
            header += " 10" + EOL + MtConvert.FormatUni(x1, 4) + EOL;
            header += " 11" + EOL + MtConvert.FormatUni(x2, 4) + EOL;
            header += " 20" + EOL + MtConvert.FormatUni(y1, 4) + EOL;
            header += " 21" + EOL + MtConvert.FormatUni(y2, 4) + EOL;
            header += " 30" + EOL + MtConvert.FormatUni(z1, 4) + EOL;
            header += " 31" + EOL + MtConvert.FormatUni(z2, 4) + EOL;
            // The thickness in group 39 is written negated, so with extrusion 0,0,1 it extends
            // downward from Z0.
            header += " 39" + EOL + MtConvert.FormatUni(-data.thick) + EOL;
            header += " 62" + EOL + data.col + EOL;
            header += "210" + EOL + MtConvert.FormatUni(data.extr.x, 4) + EOL;
            header += "220" + EOL + MtConvert.FormatUni(data.extr.y, 4) + EOL;
            header += "230" + EOL + MtConvert.FormatUni(data.extr.z, 4);

            pCodeDxf.Add(header);
        }

        void DxfAddArc(double xm, double ym, double zm, double rd, double a1, double a2, Dxf data)
        {
            string header = "  0" + EOL;
            header += "ARC" + EOL;
            header += "  8" + EOL + data.lay + EOL;
            header += " 10" + EOL + MtConvert.FormatUni(xm, 4) + EOL;
            header += " 20" + EOL + MtConvert.FormatUni(ym, 4) + EOL;
            header += " 30" + EOL + MtConvert.FormatUni(zm, 4) + EOL;
            header += " 39" + EOL + MtConvert.FormatUni(-data.thick) + EOL;
            header += " 40" + EOL + MtConvert.FormatUni(rd, 4) + EOL;
            // Angles arrive in radians and are written in degrees: pi/2 gives 90.
            header += " 50" + EOL + MtConvert.FormatUni(a1 * 180 / Math.PI, 4) + EOL;
            header += " 51" + EOL + MtConvert.FormatUni(a2 * 180 / Math.PI, 4) + EOL;
            header += " 62" + EOL + data.col + EOL;
            header += "210" + EOL + MtConvert.FormatUni(data.extr.x, 4) + EOL;
            header += "220" + EOL + MtConvert.FormatUni(data.extr.y, 4) + EOL;
            header += "230" + EOL + MtConvert.FormatUni(data.extr.z, 4);

            pCodeDxf.Add(header);
        }

        /// <summary>
        /// Uses the same group codes as DxfAddArc, without the two angles.
        /// </summary>
        void DxfAddCircle(double xm, double ym, double zm, double rd, Dxf data)
        {
            string header;
            double x = xm;
            double y = ym;
            double z = zm;

            header = "  0" + EOL;
            header += "CIRCLE" + EOL;
            header += "  8" + EOL + data.lay + EOL;
            header += " 10" + EOL + MtConvert.FormatUni(x, 4) + EOL;
            header += " 20" + EOL + MtConvert.FormatUni(y, 4) + EOL;
            header += " 30" + EOL + MtConvert.FormatUni(z, 4) + EOL;
            header += " 39" + EOL + MtConvert.FormatUni(-data.thick) + EOL;
            header += " 40" + EOL + MtConvert.FormatUni(rd, 4) + EOL;
            header += " 62" + EOL + data.col + EOL;
            header += "210" + EOL + MtConvert.FormatUni(data.extr.x, 4) + EOL;
            header += "220" + EOL + MtConvert.FormatUni(data.extr.y, 4) + EOL;
            header += "230" + EOL + MtConvert.FormatUni(data.extr.z, 4);

            pCodeDxf.Add(header);
        }
        #endregion

    }
}
