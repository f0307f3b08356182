/*
 * Turns the contours, holes and grooves of one Mtc panel into an XML program file. GannoMatProtec
 * walks the panel's lists in a fixed order, contours first, then holes, then grooves, prepares
 * each item, and hands it to a nested Programm. Programm builds two parallel item lists,
 * PrgrFileWork and PrgrFile, linked by a shared running CntID, plus one CycleGroups entry per
 * free-form contour. It then serialises itself with XmlSerializer, and the nested element classes
 * use ShouldSerialize methods to leave out fields that were never set or that the chosen format
 * version lacks. The static Programm.Version, set from the settings in the constructor, is state
 * shared by every element class while it writes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Xml.Serialization;
using VelraLin;
using AlsaZo;
using System.Xml;
using MelbeMex;

namespace Cnc3D
{
    /// <summary>
    /// Builds the machine program for one panel; each Write step removes the items it writes from
    /// the panel, so WriteCode is meant to run once per panel.
    /// </summary>
    public class GannoMatProtec
    {
        /// <summary>
        /// Machine settings for this writer: drill and saw tool lookups, cutting and formatting
        /// depths, lead-in arc values and the version string. Every Write and Process method reads
        /// from it.
        /// </summary>
        CncSettingsGannoMatProtec cncSettings;
        /// <summary>
        /// The panel being written. The Programm reads its size values dol, sir and deb for
        /// coordinate conversion, and contour and groove entries are removed from its lists through
        /// DeleteKontura and DeleteNut as they are written.
        /// </summary>
        Mtc pMtc;
        /// <summary>
        /// Collects every written item. It is built once in the constructor and written to disk
        /// once at the end of WriteCode, so one instance serves exactly one panel.
        /// </summary>
        Programm prg;

        public GannoMatProtec(Mtc pMtcData)
        {
            pMtc = pMtcData;
            // The panel must carry CncSettingsGannoMatProtec settings. The as cast yields null for
            // any other settings type, and the next line then reads Version from that null.
            cncSettings = pMtcData.CncSettings as CncSettingsGannoMatProtec;
            // Version has to be set before the Programm is built, because the Programm constructor
            // creates a Root that copies Version at that moment. The ShouldSerialize methods read
            // the static value again later, while the file is written.
            Programm.Version = cncSettings.Version;
            prg = new Programm(pMtc);
        }

        string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated) return "S";
            if (modus == VerModes.Countersink) return "G";
            return "N";
        }

        /// <summary>
        /// The tool is looked up by diameter and a code for the drilling mode: S for through holes,
        /// G for countersinks, N otherwise.
        /// </summary>
        void AddVerticalHole(MtcHole hole)
        {
            string tool = cncSettings.Drills.GetToolNr(hole.dia, GetVerModus(hole.ver_modus));
            // A bottom-side hole at least as deep as the panel is treated as coming from the other
            // side, so it is reported on the "Bottom" plane.
            if (hole.dir.z == -1 && hole.dep >= pMtc.deb)
                hole.dir.z = 1;
            // Only dir.z equal to 1 maps to Bottom; every other value goes to Top. With deb=18, a
            // dir.z=-1 hole of depth 18 was switched to 1 above and goes to Bottom, while one of
            // depth 12 keeps -1 and stays Top.
            string bt = hole.dir.z == 1 ? "Bottom" : "Top";
            // Holes whose nearest edge within 19 is the YP side are referenced from the
            // bottom-left corner, all others from the top-left corner.
            var hd = hole.GetClosestEdgeSide(19);            
            // Both branches pass the panel's own xm and ym; only the reference corner differs.
            // AddHole converts ym differently for BL and TL when it fills RefVal1.
            if (hd==HorDirs.YP)
                prg.AddHole(bt, "BL", hole.xm, hole.ym, 0, hole.dia, hole.dep, tool);
            else
                prg.AddHole(bt, "TL", hole.xm, hole.ym, 0, hole.dia, hole.dep, tool);
        }

        /// <summary>
        /// Maps each of the four horizontal directions to a side plane and a reference corner. The
        /// coordinate that runs along the drill axis is passed as 0, and zm gives the height on
        /// that face.
        /// </summary>
        void AddHorizontalHole(MtcHole hole)
        {
            // Side-hole tools are looked up by the hole's direction name.
            string tool = cncSettings.Drills.GetToolNr(hole.dia, hole.hor_dir.ToString());
            switch (hole.hor_dir)
            {
                case HorDirs.XP:
                    prg.AddHole("Left", "TL", 0, hole.ym, hole.zm, hole.dia, hole.dep, tool);
                    break;
                case HorDirs.XM:
                    prg.AddHole("Right", "TR", 0, hole.ym, hole.zm, hole.dia, hole.dep, tool);
                    break;
                case HorDirs.YP:
                    prg.AddHole("Front", "BL", hole.xm, 0, hole.zm, hole.dia, hole.dep, tool);
                    break;
                case HorDirs.YM:
                    prg.AddHole("Rear", "TL", hole.xm, 0, hole.zm, hole.dia, hole.dep, tool);
                    break;
                // Any other direction only shows a message and adds no item, so cnt is not
                // advanced for it and the hole is not written.
                default:
                     MessageBox.Show("Hole dir " + hole.hor_dir.ToString() + " not supported!");
                     break;
            }
        }

        /// <summary>
        /// Holes are not removed from the panel here, unlike contours and grooves, so the index
        /// simply advances through the list. Holes whose type is neither Vertical nor Horizontal
        /// are skipped without a message.
        /// </summary>
        void WriteHoles()
        {
            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {                
                var hole = pMtc.pListHoles[i];
                if(hole.type==MtcHoleTypes.Vertical)
                    AddVerticalHole(hole);
                else if (hole.type == MtcHoleTypes.Horizontal)
                    AddHorizontalHole(hole);
            }
        }

        /// <summary>
        /// Writes each groove with a saw tool chosen from the panel's settings. From format 1.4 on,
        /// a groove becomes one item with the SlotScoring setting. Older formats split it into
        /// several passes through MultiplyZaga.
        /// </summary>
        void WriteNut()
        {
            // Grooves are written only when automatic groove and rebate output is switched on;
            // otherwise they stay on the panel.
            if (!cncSettings.AutoNutFalz) return;
            
            // Count is read again on every pass, so the loop follows the list as DeleteNut
            // shortens it.
            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                MtcZaga nut = pMtc.pListNut[i];
                // GetSawTool receives the panel's general settings object, not the cast
                // cncSettings field.
                Saw tool = nut.GetSawTool(pMtc.CncSettings);
                // Called with the saw diameter before either branch, so whatever start and end
                // points it leaves are what AddNut or MultiplyZaga read next.
                nut.ProcessStartEnd(tool.Dia);
                // String.Compare is an ordinal-culture string comparison, not a numeric one, so
                // version "1.10" sorts before "1.4"; every version gate in this file relies on
                // versions staying single-digit after the dot.
                if(String.Compare(Programm.Version,"1.4")>=0)
                    prg.AddNut(nut, tool, cncSettings.SlotScoring, 0);
                else
                {
                    //starsa verzija obrezovanja utora s strane korekcije
                    foreach (var item in nut.MultiplyZaga(tool.Thk))
                    {
                        // Each pass gets width 0, so AddNut writes the saw thickness as the groove
                        // width, because it keeps the larger of Wid and Thk. CentralizeCorrection
                        // is then applied with that same thickness, and the scoring value passed
                        // is 0, not the SlotScoring setting.
                        item.Wid = 0;
                        item.CentralizeCorrection(tool.Thk);
                        prg.AddNut(item, tool, 0, 0);
                    }
                }
                // DeleteNut takes the index by ref so the loop counter can be adjusted after the
                // groove is removed from the list; removing without it would skip the next groove.
                pMtc.DeleteNut(ref i);
            }


        }

        /// <summary>
        /// Prepares a contour in place for its type before WriteKontura writes it. It can change
        /// the contour's Type from IZREZ to POCKET, rebuild or reorder its items, and set their Z
        /// values. Types not listed are left unchanged.
        /// </summary>
        private void ProcessKontura(MtcKontura pKontura)
        {
            switch (pKontura.Type)
            {
                case KonturaTypes.IZREZ:
                    // Cut-outs larger than the cleaning area limit are milled as an outline with
                    // lead-in and lead-out; smaller ones are turned into a rectangular pocket and
                    // cleared.
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                    {
                        // Circles skip the offset, reorder and split steps here and the lead-in
                        // and lead-out below, so they reach AddCircle as the items they came with.
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            // The offset with 0 comes first, then the largest item is moved to the
                            // front and split. All three run before AddLeadInOut, which works on
                            // the contour these steps leave.
                            pKontura.MakeOffsetKontura(0);
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }
                        // Records whether a lead-in arc radius was set, so the first item's z1 can
                        // be changed at the very end. It stays false for circles.
                        bool arcRad = false;
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            EntryArc ea = new EntryArc();
                            // The arc radius setting is a percentage of the tool radius: 50 with a
                            // 20 diameter tool gives 50*20/200 = 5.
                            ea.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200.0;
                            // The angle setting is in degrees and EntryArc takes radians, so 90
                            // becomes about 1.5708.
                            ea.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
                            // Overlap and the straight lead-in length come straight from the
                            // settings. The FORMAT case below sets neither of them.
                            ea.preklop = cncSettings.CuttingOverlap;
                            ea.ravni = cncSettings.CuttingLinearLeadIn;
                            pKontura.AddLeadInOut(ea);
                            // A zero arc radius setting or a zero tool diameter gives r_loka 0 and
                            // leaves arcRad false, so the first item's z1 is then left as SetAllZ
                            // made it.
                            if (ea.r_loka != 0) arcRad = true;
                        }
                        // A negative depth setting is measured up from the panel's underside (deb
                        // plus the setting); a positive one is used as a downward depth from the
                        // top, stored as a negative Z.
                        pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? pMtc.deb + cncSettings.CuttingDep : -cncSettings.CuttingDep);
                        // Bridges are added only when the setting is on, and only after the depth
                        // has been set.
                        if (cncSettings.CuttingAddBridges) pKontura.AddBridges(true);
                        // Setting z1 of the first item to 1 is done after SetAllZ and the bridges
                        // so it is not overwritten.
                        if (arcRad) pKontura.Items[0].z1 = 1;
                    }
                    else
                    {
                        // The type change to POCKET makes WriteKontura pass pocket=true to
                        // AddCircle or AddRectangularPocket, so the small cut-out is written as a
                        // cleared pocket and not as an outline.
                        pKontura.Type = KonturaTypes.POCKET;
                        // Same depth rule as the large cut-out: with deb=18, CuttingDep=-1 gives
                        // 17 and CuttingDep=5 gives -5.
                        pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? pMtc.deb + cncSettings.CuttingDep : -cncSettings.CuttingDep);
                        pKontura.ConvertToRectangleWithRadius();
                    }
                    break;
                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                    // Pockets and open pockets keep their Z values as given; only the conversion
                    // to a rounded rectangle runs.
                    pKontura.ConvertToRectangleWithRadius();
                    break;
                // Unlike the large cut-out, FORMAT adds lead-in and lead-out before the offset,
                // uses its own arc settings, and sets no overlap or straight lead-in.
                case KonturaTypes.FORMAT:
                    EntryArc ea2 = new EntryArc();
                    ea2.r_loka = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200.0;
                    ea2.kot_loka = MtConvert.DegToRad(cncSettings.FormattingArcAngle);
                    pKontura.AddLeadInOut(ea2);
                    pKontura.MakeOffsetKontura(0);
                    // With deb=18, FormattingDep=-0.5 gives 17.5 and FormattingDep=2 gives -2.
                    pKontura.SetAllZ(cncSettings.FormattingDep < 0 ? pMtc.deb + cncSettings.FormattingDep : -cncSettings.FormattingDep);
                    break;
                // Uses its own arc radius, angle and straight lead-in settings, but shares
                // FormattingDep with FORMAT.
                case KonturaTypes.FORMAT_CORRECTION:
                    EntryArc ea3 = new EntryArc();
                    ea3.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200.0;
                    ea3.kot_loka = MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                    ea3.ravni = cncSettings.FormOpenLinearLeadIn;
                    pKontura.AddLeadInOut(ea3);
                    pKontura.MakeOffsetKontura(0);
                    // Unlike FORMAT, this always uses the depth setting as a downward depth, even
                    // when it is negative.
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;
                // Only offset; Z values and leads stay as they were.
                case KonturaTypes.BRAZDA:
                    pKontura.MakeOffsetKontura(0);
                    break;
                // Reordered and split like a large cut-out, with no offset.
                case KonturaTypes.BRAZDA4:
                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();
                    break;
                // Open UTOR contours are left unchanged; only closed ones are reordered and split.
                case KonturaTypes.UTOR:
                    if (pKontura.IsClosed())
                    {
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();
                    }
                    break;
            }
        }

        /// <summary>
        /// Prepares and writes every contour in list order and then removes it from the panel. cnt
        /// numbers free-form contours only, so circles and rectangles use up no group number.
        /// </summary>
        private void WriteKontura()
        {
            // Contours
            for (int i = 0, cnt = 0; i < pMtc.pListKontura.Count; i++)
            {
                var kon = pMtc.pListKontura[i];

                // A contour for which IsHole is true only gets a message and stays in the list,
                // because continue skips the DeleteKontura call at the end of the loop body.
                if (kon.IsHole())
                {
                    MessageBox.Show("Drilling with router not prepared!");
                    continue;
                }

                ProcessKontura(kon);

                // Any side other than TOP, not only BOT, is written on the Bottom plane.
                var plane = "Bottom";
                if (kon.Side == Sides.TOP)
                    plane = "Top";
                
                for (int j = 0; j < kon.Count; j++)
                {
                    var item = kon[j];
                    // FormType belongs to the whole contour, so every item of a contour takes the
                    // same branch. Each item of a circle contour is written as a circle from its
                    // own centre and diameter.
                    if (kon.FormType == KonturaFormTypes.Circle)
                        prg.AddCircle(plane, "BL", item, kon.Type == KonturaTypes.POCKET, kon.Tool);
                    else if (kon.FormType == KonturaFormTypes.Rectangle)
                        prg.AddRectangularPocket(plane, "BL", kon, kon.Type == KonturaTypes.POCKET, kon.Tool);
                    else
                    {
                        // Each free-form contour gets its own cycle group, numbered from 1 in the
                        // order it is written; line and arc items link to it by the "Kontura"
                        // group name.
                        if (j == 0){
                            cnt++;
                            prg.Cycles.Add(new CycleGroups(cnt, plane));
                        }
                        // Items that are neither LINE nor ARC are skipped, but j still counts
                        // them, so SortID keeps each item's position in the contour. Lines and
                        // arcs are always written with corner BL and correction G40.
                        if (item.type == MegaType.LINE)
                            prg.AddLine(cnt, j+1, plane, "BL", item, "G40", kon.Tool);
                        else if (item.type == MegaType.ARC)
                            prg.AddArc(cnt, j+1, plane, "BL", item, "G40", kon.Tool);

                    }
                }
                // The contour is removed from the list once written, with the index passed by ref
                // so the loop stays on the next item.
                pMtc.DeleteKontura(ref i);
            }
        }

        /// <summary>
        /// Runs the whole sequence for one panel. Contours come first, holes second and grooves
        /// last, and since all three share Programm's counter this order fixes the CntID order in
        /// the file.
        /// </summary>
        public void WriteCode()
        {
            // The file name is taken before the panel is turned or rotated.
            string fname = pMtc.GetFullCncFileName(1, ".ganx");
            // A panel with no machined sides is turned over and rotated by 180 degrees before any
            // operation is written, so all coordinates below refer to the turned panel.
            if (pMtc.SidesCount == 0)
            {
                // The turn comes first, then a rotation by pi radians. Both act on pMtc before any
                // item coordinates are read, but the Programm's parameters and Setting were
                // already taken from dol, sir and deb in the constructor.
                pMtc.TurnMtc();
                pMtc.RotateMtc(Math.PI);
            }

            WriteKontura();
            WriteHoles();
            WriteNut();

            // WriteFile catches system exceptions itself and shows them, so WriteCncNamesToEinfo
            // still runs when the file could not be written.
            prg.WriteFile(fname);
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        #region Programm.xsd
         
        /// <summary>
        /// Root object of the program XML. XmlSerializer writes its public properties Setting,
        /// Parameters, Root, Items1, Items2 and Cycles; the private fields and the static Version
        /// are not serialised.
        /// </summary>
        public class Programm
        {
            const int precision = 4;            
            int cnt;
            /// <summary>
            /// Set from the machine settings in the GannoMatProtec constructor before any Programm
            /// is built; it is static, so all element classes and the Root read the same value, and
            /// the last constructed generator wins.
            /// </summary>
            public static string Version;//dinamicki se isise

            Mtc pMtc;

            /// <summary>
            /// The program header is written under the element name PrgrSet.
            /// </summary>
            [XmlElementAttribute("PrgrSet")]
            public Setting Setting
            {
                get;
                set;
            }

            /// <summary>
            /// XmlElementAttribute on a List writes each Parameter as its own ParameterListe
            /// element directly under the root, with no wrapping list element.
            /// </summary>
            [XmlElementAttribute("ParameterListe")]
            public List<Parameter> Parameters
            {
                get;
                set;
            }

            public Root Root
            {
                get;
                set;
            }

            /// <summary>
            /// Applying XmlElement to the list writes every work item as a repeated PrgrFileWork
            /// element, not inside a wrapper.
            /// </summary>
            [XmlElement("PrgrFileWork")]
            public List<PrgrFileWork> Items1
            {
                get;
                set;
            }

            /// <summary>
            /// Each file item becomes a repeated PrgrFile element. It pairs with the work item that
            /// has the same CntID.
            /// </summary>
            [XmlElement("PrgrFile")]
            public List<PrgrFile> Items2
            {
                get;
                set;
            }

            /// <summary>
            /// One CycleGroups element per free-form contour, added by WriteKontura before that
            /// contour's lines and arcs.
            /// </summary>
            [XmlElement("CycleGroups")]
            public List<CycleGroups> Cycles
            {
                get;
                set;
            }

            /// <summary>
            /// XmlSerializer needs this parameterless constructor. It leaves the lists and pMtc
            /// unset, so the Add methods cannot be used on an instance built this way.
            /// </summary>
            public Programm()
            {
            }            

            public Programm(Mtc mtc)
            {
                // Work item IDs start at 1 and are shared by holes, grooves and milling items, so
                // each item in the file has a distinct CntID.
                cnt = 1;
                pMtc = mtc;
                Setting = new Setting(mtc);
                Root = new Root();

                // Default labels for the three size parameters. The Croatian and German language
                // settings replace them, and any other language keeps these. The language is read
                // once, here, and the labels end up in each Parameter's description.
                string d = "Dolžina";
                string s = "Širina";
                string h = "Debelina";

                if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
                {
                    d = "Duljina";
                    s = "Širina";
                    h = "Debljina";
                }
                else  if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
                {
                    d = "Länge";
                    s = "Breite";
                    h = "Dicke";
                }

                Parameters = new List<Parameter>();
                // Parameter values use current-culture formatting of the panel size.
                Parameters.Add(new Parameter("LX", d+" X", mtc.dol.ToString(), 1000));
                Parameters.Add(new Parameter("LY", s+" Y", mtc.sir.ToString(), 1001));
                Parameters.Add(new Parameter("LZ", h+" Z", mtc.deb.ToString(), 1002));
                // Half values of the panel size: with dol=800, CLX is 400. SortID runs from 1000
                // to 1005 in the order the parameters are added.
                Parameters.Add(new Parameter("CLX", d+" X/2", (mtc.dol / 2).ToString(), 1003));
                Parameters.Add(new Parameter("CLY", s+" Y/2", (mtc.sir / 2).ToString(), 1004));
                Parameters.Add(new Parameter("CLZ", h+" Z/2", (mtc.deb / 2).ToString(), 1005));

                // All three lists start empty. The Add methods and WriteKontura append to them, so
                // they must exist before any Add call.
                Items1 = new List<PrgrFileWork>();
                Items2 = new List<PrgrFile>();
                Cycles = new List<CycleGroups>();
            }

            /// <summary>
            /// Adds one hole to both lists under the same CntID. The caller passes panel
            /// coordinates, and this method flips Y and clears the coordinate along the drill axis
            /// before storing them.
            /// </summary>
            public void AddHole(string plane, string orig, double x, double y, double z, double dia, double dep, string tool)
            {
                PrgrFileWork pfw = new PrgrFileWork()
                {
                    CntID = cnt++,                    
                    Plane = plane,
                    Ref = orig,
                    Typ = "B",
                    Diameter = dia,
                    Depth = dep,
                    Tool = tool,
                };

                // Panel Y is flipped here so the machine's Y runs from the opposite edge; a hole
                // at ym=30 on a 600 wide panel is written with Y=570. The reference values below
                // work from this flipped y.
                y = pMtc.sir - y;
                // Side planes keep only the two coordinates that lie on that face; the zeroed one
                // is the axis the drill travels along.
                if (plane == "Rear" || plane == "Front")
                {
                    y = 0;
                }
                else if (plane == "Left" || plane == "Right")
                {
                    x = 0;
                }

                // The item position is rounded to 3 decimal places and the depth to 1, which
                // replaces the unrounded depth set in the initializer.
                pfw.X = DoubleExtension.Round(x, 3);
                pfw.Y = DoubleExtension.Round(y, 3);
                pfw.Z = DoubleExtension.Round(z, 3);

                pfw.Depth = DoubleExtension.Round(dep, 1);

                // The old ID joins plane, reference corner, type letter and counter, for example
                // "Top\BL\B-3".
                pfw.OldID = pfw.Plane.ToString() + @"\" + pfw.Ref + @"\" + pfw.Typ + "-" + pfw.CntID;
                // For holes KleiGeTei repeats the rounded depth; grooves and milling items write
                // 0.
                pfw.KleiGeTei = pfw.Depth;
                // Work items get an empty clause in every version; only the file item switches to
                // "0" before 1.3.
                pfw.Clause = "";

                // Format 1.3 and later get the clause state, colour, type and feed fields. For
                // older versions they stay null and their ShouldSerialize methods leave them out.
                if (String.Compare(Version, "1.3") >= 0)
                {
                    pfw.iClauseState = 0;
                    pfw.iColor = 4294309340;
                    pfw.iTyp = 0;
                    pfw.iFeed = 0;
                    pfw.iFeedReduktion = 0;
                }

                Items1.Add(pfw);


                // The file-list twin is tied to the work item by the same CntID and by an ID equal
                // to OldID.
                PrgrFile pf = new PrgrFile();
                pf.CntID = pfw.CntID;
                pf.ID = pfw.OldID;

                // The RefVal texts use the unrounded coordinates and current-culture ToString,
                // unlike the rounded X, Y and Z of the work item.
                if (plane == "Top" || plane == "Bottom")
                {
                    if (orig == "TL")
                    {
                        pf.RefVal1 = (y).ToString();
                        pf.RefVal2 = x.ToString();
                    }
                    else if (orig == "BL")
                    {
                        // For the "BL" origin the flip is undone again, so RefVal1 carries the
                        // panel's own y (600-570=30 in the example), while "TL" keeps the flipped
                        // value.
                        pf.RefVal1 = (pMtc.sir - y).ToString();
                        pf.RefVal2 = x.ToString();
                    }
                    else
                        MessageBox.Show("Internal error: no TL or BL ver hole.");
                }
                else if (plane == "Rear"  ||plane == "Front")
                {
                    // Front and Rear use the height and X; Y has already been set to 0 for these
                    // planes.
                    pf.RefVal1 = z.ToString();
                    pf.RefVal2 = x.ToString();
                }
                else if (plane == "Left"  ||plane == "Right")
                {
                    // Left and Right use the flipped y and the height: with sir=600 and ym=100,
                    // RefVal1 is 500.
                    pf.RefVal1 = y.ToString();
                    pf.RefVal2 = z.ToString();
                }

                // RefLVL 0 and MFLage "T" are set only for holes. Grooves and milling items leave
                // them null, so those elements are left out there.
                pf.RefLVL = 0;
                pf.MFLage = "T";                
                // Formats before 1.3 expect a "0" clause on file items.
                pf.Clause = (String.Compare(Version, "1.3") >= 0) ? "" : "0";                
                // The diameter text always has two decimals, so 8 becomes 8.00, with the decimal
                // separator of the current culture.
                pf.Diameter = pfw.Diameter.ToString("0.00");
                pf.Depth = pfw.Depth;
                pf.Tool = pfw.Tool;
                // Holes use Cyclic 1 and Step 1, grooves Cyclic 0 with Step 1, and milling items 0
                // for both.
                pf.Cyclic = 1;
                pf.ImageKey = pfw.Typ;
                pf.Step = 1;
                pf.iClauseState = pfw.iClauseState;
                pf.iColor = pfw.iColor;
                pf.iTyp = pfw.iTyp;
                pf.iFeed = pfw.iFeed;
                pf.iFeedReduktion = pfw.iFeedReduktion;
                Items2.Add(pf);
            }

            /// <summary>
            /// Adds one straight groove parallel to X or Y on the Top or Bottom plane. It may
            /// reverse the MtcZaga passed in, so the caller's object runs from the smaller
            /// coordinate afterwards, and it chooses the int1 correction code from that direction.
            /// </summary>
            public void AddNut(MtcZaga nut, Saw tool, double grooveScoring, int int2)
            {
                PrgrFileWork pfw = new PrgrFileWork()
                {
                    CntID = cnt++,
                    Diameter = tool.Dia,
                    Depth = nut.Dep,
                    Tool = tool.Tool,
                };
                // The correction code stays 0 when Corr is neither Left nor Right.
                int fix = 0;
                if (nut.Side == Sides.TOP)
                    pfw.Plane = "Top";
                else if (nut.Side == Sides.BOT)
                    pfw.Plane = "Bottom";
                else
                    return;

                pfw.Ref = "BL";
                pfw.Typ = "S";

                // Only grooves parallel to X or Y are written; a slanted groove returns before any
                // counter value is used, though cnt has already advanced.
                if (nut.ys == nut.ye)
                {
                    pfw.SParallel = "X";
                    // Grooves are always written from the smaller to the larger coordinate;
                    // reversing also flips which side the correction falls on, so fix is chosen
                    // after the reverse.
                    if (nut.xs > nut.xe) nut.Reverse();
                    // Worked case: an X-parallel groove from x=500 to x=100 is reversed to run
                    // from 100 to 500, and then Left correction gives 3 and Right gives 4.
                    if (nut.Corr == ToolCorrection.Left) fix = 3;
                    else if (nut.Corr == ToolCorrection.Right) fix = 4;
                }
                else if (nut.xs == nut.xe)
                {
                    pfw.SParallel = "Y";
                    if (nut.ys > nut.ye) nut.Reverse();
                    // For Y-parallel grooves the codes are 2 for Left and 1 for Right, the
                    // opposite order to the X case.
                    if (nut.Corr == ToolCorrection.Left) fix = 2;
                    else if (nut.Corr == ToolCorrection.Right) fix = 1;
                }
                else
                    return;

                // Only the start point is written as the position, rounded to 3 places. Y is not
                // flipped against sir here, unlike holes and milling items.
                pfw.X = VelraLin.DoubleExtension.Round(nut.xs, 3);
                pfw.Y = VelraLin.DoubleExtension.Round(nut.ys, 3);
                pfw.Z = 0;
                pfw.SVar = "Var2";

                // The length is the straight distance from start to end, for example 400 for the
                // groove running from 100 to 500. A zero length is left out of the work item by
                // ShouldSerializeSGrooveLength but still written as text in the file item.
                double dist = nut.PntStart.DistanceToPoint(nut.PntEnd);
                pfw.SGrooveLength = dist;

                pfw.OldID = pfw.Plane.ToString() + @"\" + pfw.Ref + @"\" + pfw.Typ + "-" + pfw.CntID;
                pfw.KleiGeTei = 0;

                // Before 1.4, int1 stays null, so pf.int1 copies null below and both items leave
                // it out.
                if (String.Compare(Version, "1.4") >= 0)
                    pfw.int1 = fix;

                pfw.int2 = int2;
                if (String.Compare(Version, "1.3") >= 0)
                    pfw.int3 = 0;

                // dbl1 carries the grooveScoring argument, which is 0 on the multi-pass path used
                // for formats before 1.4.
                pfw.dbl1 = grooveScoring;
                // The written groove width is never less than the saw thickness.
                if (nut.Wid > tool.Thk)
                    pfw.str1 = nut.Wid.ToString();
                else
                    pfw.str1 = tool.Thk.ToString();

                pfw.Clause = "";

                if (String.Compare(Version, "1.3") >= 0)
                {
                    pfw.iClauseState = 0;
                    pfw.iColor = 4294309340;
                    pfw.iTyp = 0;
                    pfw.iFeed = 0;
                    pfw.iFeedReduktion = 0;
                }

                Items1.Add(pfw);

                PrgrFile pf = new PrgrFile();
                pf.CntID = pfw.CntID;
                pf.ID = pfw.OldID;
                // The reference values are the groove start, ys then xs, as current-culture text
                // and not rounded.
                pf.RefVal1 = nut.ys.ToString();
                pf.RefVal2 = nut.xs.ToString();

                pf.Diameter = pfw.Diameter.ToString("0.00");
                pf.Depth = pfw.Depth;
                pf.Tool = pfw.Tool;
                pf.SParallel = pfw.SParallel;

                pf.SGrooveLength = dist.ToString();

                pf.SVar = pfw.SVar;
                pf.Cyclic = 0;
                pf.ImageKey = pfw.Typ;
                pf.Step = 1;
                // Grooves leave Clause empty in every version, while holes and milling file items
                // use "0" before 1.3.
                pf.Clause = "";

                pf.int1 = pfw.int1;
                pf.int2 = pfw.int2;
                pf.int3 = pfw.int3;
                pf.dbl1 = pfw.dbl1;
                // dbl2 is set to 0 only on the file item, so it is written there but left out of
                // the work item, where it stays null.
                pf.dbl2 = 0;
                pf.str1 = pfw.str1;
                pf.iClauseState = pfw.iClauseState;
                pf.iColor = pfw.iColor;
                pf.iTyp = pfw.iTyp;
                pf.iFeed = pfw.iFeed;
                pf.iFeedReduktion = pfw.iFeedReduktion;
                Items2.Add(pf);
            }

            /// <summary>
            /// Adds one straight segment of a free-form contour. konturaIdx gives the group name
            /// that ties it to its CycleGroups entry, idx becomes its SortID, and the ends and Z
            /// values are packed into a semicolon-separated Mill text that starts with 6.
            /// </summary>
            public void AddLine(int konturaIdx, int idx, string plane, string orig, MtcKonturaData line, string corr, Router tool)
            {
                PrgrFileWork pfw = new PrgrFileWork()
                {
                    CntID = cnt++,
                    Plane = plane,
                    Ref = orig,
                    Typ = "M",
                    Tool = tool.Key,
                };

                pfw.OldID = pfw.Plane.ToString() + @"\" + pfw.Ref + @"\" + pfw.Typ + "-" + pfw.CntID;
                pfw.KleiGeTei = 0;
                pfw.GroupName = "Kontura" + konturaIdx.ToString();
                pfw.SortID = idx;
                pfw.Clause = "";

                // Milling items get iClauseState from 1.3 but the colour and feed fields only from
                // 1.4, unlike holes and grooves where all appear from 1.3.
                if (String.Compare(Version, "1.3") >= 0)
                {
                    pfw.iClauseState = 0;
                }
                if (String.Compare(Version, "1.4") >= 0)
                {
                    pfw.iColor = 4294309340;
                    pfw.iTyp = 0;
                    pfw.iFeed = 0;
                    pfw.iFeedReduktion = 0;
                }

                // The ends are rounded to 4 places before use, so the vertical check further down
                // compares rounded values.
                double x1 = DoubleExtension.Round(line.PntStart.x, 4);
                double y1 = DoubleExtension.Round(line.PntStart.y, 4);
                double x2 = DoubleExtension.Round(line.PntEnd.x, 4);
                double y2 = DoubleExtension.Round(line.PntEnd.y, 4);
                pfw.X = x1;
                // The work item's Y is flipped against sir, so with sir=600 a start at y=50 gives
                // 550; the file item keeps the unflipped y.
                pfw.Y = pMtc.sir - y1;
                pfw.Z = 0;

                double z1 = 0, z2 = 0;
                // Z at or below zero is a depth from the top face, so the machine value is
                // measured from the panel's far face; a positive Z is kept as is on the bottom
                // plane and mirrored on the top plane. With deb=18 and z=-5 this gives 23.
                if (line.PntStart.z <= 0)
                {
                    z1 = pMtc.deb - line.PntStart.z;
                }
                else
                    z1 = (plane == "Bottom" ? line.PntStart.z : pMtc.deb - line.PntStart.z);
                if (line.PntEnd.z <= 0)
                {
                    z2 = pMtc.deb - line.PntEnd.z;
                }
                else
                    z2 = (plane == "Bottom" ? line.PntEnd.z : pMtc.deb - line.PntEnd.z);

                // A vertical line gets a 0.001 shift in end X, and only the Mill string uses it; X
                // of the item keeps x1.
                if (x1 == x2) x2 += 0.001;
                // The work list uses invariant formatting and flipped Y, while the file list below
                // uses current-culture ToString and unflipped Y, so the two Mill strings are not
                // identical.
                pfw.Mill = "6;" + x1.FormatUni(4) + ";" + (pMtc.sir - y1).FormatUni(4) + ";" +
                x2.FormatUni(4) + ";" + (pMtc.sir - y2).FormatUni(4) + ";" + z1.FormatUni(1) + ";" + (int)tool.V + ";" + corr + ";1;" + z2.FormatUni(1);

                // Image keys by kind: LN for lines, KS for arcs, KR for circles, RE for
                // rectangles, and the type letter for holes and grooves.
                pfw.ImageKey = "LN";
                pfw.int1 = (int)tool.S; //RPM 

                Items1.Add(pfw);

                PrgrFile pf = new PrgrFile();
                pf.CntID = pfw.CntID;
                pf.ID = pfw.OldID;

                // The file item's reference is the rounded start point, y then x, without the flip
                // against sir.
                pf.RefVal1 = (DoubleExtension.Round(line.PntStart.y, 4)).ToString();
                pf.RefVal2 = (DoubleExtension.Round(line.PntStart.x, 4)).ToString();

                pf.Clause = (String.Compare(Version, "1.3") >= 0) ? "" : "0";

                pf.Tool = pfw.Tool;
                pf.Cyclic = 0;
                pf.Mill = "6;" + x1.ToString() + ";" + y1.ToString() + ";" + x2.ToString() + ";" + y2.ToString() + ";" + z1.ToString() + ";" + (int)tool.V + ";" + corr + ";1;" + z2.ToString();
                pf.ImageKey = pfw.ImageKey;
                pf.Step = 0;
                pf.GroupName = pfw.GroupName;
                pf.SortID = pfw.SortID;
                pf.int1 = pfw.int1;
                // str1 is an empty string here, so it is written as an empty element; arcs leave
                // it null and it is left out.
                pf.str1 = "";

                pf.iClauseState = pfw.iClauseState;
                pf.iColor = pfw.iColor;
                pf.iTyp = pfw.iTyp;
                pf.iFeed = pfw.iFeed;
                pf.iFeedReduktion = pfw.iFeedReduktion;
                Items2.Add(pf);
            }

            /// <summary>
            /// Adds one arc segment of a free-form contour. Its position is the arc centre, and its
            /// Mill text, starting with 7, holds the start and end angles in degrees, the diameter,
            /// the direction name and both Z values.
            /// </summary>
            public void AddArc(int konturaIdx, int idx, string plane, string orig, MtcKonturaData arc, string corr, Router tool)
            {
                PrgrFileWork pfw = new PrgrFileWork()
                {
                    CntID = cnt++,
                    Plane = plane,
                    Ref = orig,
                    Typ = "M",
                    Tool = tool.Key,
                };

                pfw.OldID = pfw.Plane.ToString() + @"\" + pfw.Ref + @"\" + pfw.Typ + "-" + pfw.CntID;
                pfw.KleiGeTei = 0;
                pfw.GroupName = "Kontura" + konturaIdx.ToString();
                pfw.SortID = idx;
                pfw.Clause = "";

                if (String.Compare(Version, "1.3") >= 0)
                {
                    pfw.iClauseState = 0;
                }
                if (String.Compare(Version, "1.4") >= 0)
                {
                    pfw.iColor = 4294309340;
                    pfw.iTyp = 0;
                    pfw.iFeed = 0;
                    pfw.iFeedReduktion = 0;
                }

                double x1 = DoubleExtension.Round(arc.PntCenter.x, 4);
                double y1 = DoubleExtension.Round(arc.PntCenter.y, 4);
                // The work item's position is the centre with y flipped against sir; the file item
                // below keeps the unflipped centre.
                pfw.X = x1;
                pfw.Y = pMtc.sir - y1;
                pfw.Z = 0;

                // Arc angles come in radians and are converted to degrees and rounded to 4 places
                // before they are normalised.
                double a1 = DoubleExtension.Round(MtConvert.RadToDeg(arc.a1), 4);
                double a2 = DoubleExtension.Round(MtConvert.RadToDeg(arc.a2), 4);
                // Angles are normalised to 0 up to below 360 after rounding, so -90 becomes 270
                // and exactly 360 becomes 0.
                if (a1 < 0) a1 += 360;
                if (a1 == 360) a1 = 0;
                if (a2 < 0) a2 += 360;
                if (a2 == 360) a2 = 0;

                // The output lists clockwise arcs with their angles swapped so the pair always
                // runs counter-clockwise.
                if (arc.ArcDir == ArcDirs.CW)
                {
                    Utils2.Swap(ref a1, ref a2);
                }
                
                // Same Z rule as AddLine, applied to the arc's start and end points.
                double z1 = 0, z2 = 0;
                if (arc.PntStart.z <= 0)
                {
                    z1 = pMtc.deb - arc.PntStart.z;
                }
                else
                    z1 = (plane == "Bottom" ? arc.PntStart.z : pMtc.deb - arc.PntStart.z);
                if (arc.PntEnd.z <= 0)
                {
                    z2 = pMtc.deb - arc.PntEnd.z;
                }
                else
                    z2 = (plane == "Bottom" ? arc.PntEnd.z : pMtc.deb - arc.PntEnd.z);
                // The direction name still comes from ArcDir, so a CW arc whose angles were
                // swapped is still written as CW.
                pfw.Mill = "7;" + a1.FormatUni(4) + ";" + a2.FormatUni(4) + ";" + arc.Dia.FormatUni(4) + ";" + arc.ArcDir.ToString() + ";" + z1.FormatUni(1) + ";" + (int)tool.V + ";" + corr + ";1;" + z2.FormatUni(1);

                pfw.ImageKey = "KS";
                pfw.int1 = (int)tool.S; //RPM

                Items1.Add(pfw);

                PrgrFile pf = new PrgrFile();
                pf.CntID = pfw.CntID;
                pf.ID = pfw.OldID;

                // The file item's reference is the rounded centre, y then x, not flipped.
                pf.RefVal1 = (DoubleExtension.Round(arc.PntCenter.y, 4)).ToString();
                pf.RefVal2 = (DoubleExtension.Round(arc.PntCenter.x, 4)).ToString();

                pf.Clause = (String.Compare(Version, "1.3") >= 0) ? "" : "0";

                pf.Tool = pfw.Tool;
                pf.Cyclic = 0;
                pf.Mill = "7;" + a1.ToString() + ";" + a2.ToString() + ";" + arc.Dia.ToString() + ";" + arc.ArcDir.ToString() + ";" + z1.ToString() + ";" + (int)tool.V + ";" + corr + ";1;" + z2.ToString();
                pf.ImageKey = pfw.ImageKey;
                pf.Step = 0;
                pf.GroupName = pfw.GroupName;
                pf.SortID = pfw.SortID;
                pf.int1 = pfw.int1; //vreteno
                pf.iClauseState = pfw.iClauseState;
                pf.iColor = pfw.iColor;
                pf.iTyp = pfw.iTyp;
                pf.iFeed = pfw.iFeed;
                pf.iFeedReduktion = pfw.iFeedReduktion;
                Items2.Add(pf);
            }

            /// <summary>
            /// Adds a whole circle as a single item positioned at its centre. Unlike lines and
            /// arcs, X and Y are neither rounded nor flipped, and no group name or SortID is set.
            /// </summary>
            public void AddCircle(string plane, string orig, MtcKonturaData circle, bool pocket, Router tool)
            {
                PrgrFileWork pfw = new PrgrFileWork()
                {
                    CntID = cnt++,
                    Plane = plane,
                    Ref = orig,
                    Typ = "M",
                    X = circle.PntCenter.x,
                    Y = circle.PntCenter.y,
                    Z = 0,
                    Tool = tool.Key,
                };

                pfw.OldID = pfw.Plane.ToString() + @"\" + pfw.Ref + @"\" + pfw.Typ + "-" + pfw.CntID;
                pfw.KleiGeTei = 0;

                pfw.Clause = "";

                if (String.Compare(Version, "1.3") >= 0)
                {
                    pfw.iClauseState = 0;
                }
                if (String.Compare(Version, "1.4") >= 0)
                {
                    pfw.iColor = 4294309340;
                    pfw.iTyp = 0;
                    pfw.iFeed = 0;
                    pfw.iFeedReduktion = 0;
                }

                // The depth comes from the centre's Z with the same rule as lines: z=-6 with
                // deb=18 gives 24.
                double z1 = 0;
                if (circle.PntCenter.z <= 0)
                {
                    z1 = pMtc.deb - circle.PntCenter.z;
                }
                else
                    z1 = (plane == "Bottom" ? circle.PntCenter.z : pMtc.deb - circle.PntCenter.z);

                // The fourth field selects 2 for a cleared pocket and 3 for an outline only.
                pfw.Mill = "2;" + circle.Dia.ToString() + ";" + z1.ToString() + ";" + (pocket ? 2 : 3) + ";GL;" + ((int)tool.V).ToString() + ";1;50";

                pfw.int1 = (int)tool.S; //RPM

                Items1.Add(pfw);


                PrgrFile pf = new PrgrFile();

                pf.CntID = pfw.CntID;
                pf.ID = pfw.OldID;

                pf.RefVal1 = (circle.PntCenter.y).ToString();
                pf.RefVal2 = (circle.PntCenter.x).ToString();
                pf.Clause = (String.Compare(Version, "1.3") >= 0) ? "" : "0";
                pf.Tool = pfw.Tool;
                pf.Cyclic = 0;
                // Both items carry the same Mill text, built with current-culture ToString,
                // whereas the work items of lines and arcs use FormatUni.
                pf.Mill = pfw.Mill;
                pf.ImageKey = "KR";
                pf.Step = 0;
                pf.int1 = pfw.int1;
                pf.iClauseState = pfw.iClauseState;
                pf.iColor = pfw.iColor;
                pf.iTyp = pfw.iTyp;
                pf.iFeed = pfw.iFeed;
                pf.iFeedReduktion = pfw.iFeedReduktion;
                Items2.Add(pf);
            }

            /// <summary>
            /// Adds the whole rectangular contour as one item. Position, corner radius r and Z are
            /// read from Items[0], and the size from data.Pocket, with Wid before Len in the Mill
            /// text.
            /// </summary>
            public void AddRectangularPocket(string plane, string orig, MtcKontura data, bool pocket, Router tool)
            {
                PrgrFileWork pfw = new PrgrFileWork()
                {                    
                    CntID = cnt++,
                    Plane = plane,
                    Ref = orig,
                    Typ = "M",
                    X = data.Items[0].PntCenter.x,
                    Y = data.Items[0].PntCenter.y,
                    Z = 0,
                    Tool = tool.Key,
                };

                pfw.OldID = pfw.Plane.ToString() + @"\" + pfw.Ref + @"\" + pfw.Typ + "-" + pfw.CntID;
                pfw.KleiGeTei = 0;

                pfw.Clause = "";

                if (String.Compare(Version, "1.3") >= 0)
                {
                    pfw.iClauseState = 0;
                }
                if (String.Compare(Version, "1.4") >= 0)
                {
                    pfw.iColor = 4294309340;
                    pfw.iTyp = 0;
                    pfw.iFeed = 0;
                    pfw.iFeedReduktion = 0;
                }

                double z1 = 0;
                if (data.Items[0].PntCenter.z <= 0)
                {
                    z1 = pMtc.deb - data.Items[0].PntCenter.z;
                }
                else
                    z1 = (plane == "Bottom" ? data.Items[0].PntCenter.z : pMtc.deb - data.Items[0].PntCenter.z);

                // Rectangles use 1 for a cleared pocket and 3 for an outline only, unlike circles.
                pfw.Mill = "3;" + data.Pocket.Wid.ToString() + ";" + data.Pocket.Len.ToString() + ";" + data.Items[0].r.ToString() + ";" + z1.ToString() + ";" + (pocket ? 1 : 3) + ";GL;" + ((int)tool.V).ToString() + ";1;50";

                pfw.int1 = (int)tool.S; //RPM

                Items1.Add(pfw);


                PrgrFile pf = new PrgrFile();

                pf.CntID = pfw.CntID;
                pf.ID = pfw.OldID;

                pf.RefVal1 = (data.Items[0].PntCenter.y).ToString();
                pf.RefVal2 = (data.Items[0].PntCenter.x).ToString();
                pf.Clause = (String.Compare(Version, "1.3") >= 0) ? "" : "0";
                pf.Tool = pfw.Tool;
                pf.Cyclic = 0;
                pf.Mill = pfw.Mill;
                pf.ImageKey = "RE";
                pf.Step = 0;
                pf.int1 = pfw.int1;
                pf.iClauseState = pfw.iClauseState;
                pf.iColor = pfw.iColor;
                pf.iTyp = pfw.iTyp;
                pf.iFeed = pfw.iFeed;
                pf.iFeedReduktion = pfw.iFeedReduktion;
                Items2.Add(pf);
            }

            /// <summary>
            /// Serialises the whole Programm to fname with indentation, creating the file or
            /// replacing an existing one. The ShouldSerialize methods read Version while this runs,
            /// so Version must be the same as when the items were built.
            /// </summary>
            public void WriteFile(string fname)
            {                
                try
                {
                    var xws = new XmlWriterSettings();
                    xws.Indent = true;
                    var ns = new XmlSerializerNamespaces();
                    // The program XML is written with this schema namespace as the default
                    // namespace, with no prefix.
                    ns.Add("", "http://tempuri.org/Programm.xsd");

                    XmlSerializer serializer = new XmlSerializer(typeof(Programm),
                        "http://tempuri.org/Programm.xsd");
                    using (XmlWriter writer = XmlWriter.Create(fname, xws))
                    {
                        // The document is written with standalone="yes".
                        writer.WriteStartDocument(true);
                        // Every ShouldSerialize method that checks the format version reads the
                        // static Programm.Version during this call.
                        serializer.Serialize(writer, this, ns);                        
                    }
                }
                catch (System.SystemException e)
                {
                    // Only SystemException and its subclasses are caught. They are shown to the
                    // user and not rethrown, so WriteFile returns normally after a failure.
                    MessageBoxes.ShowErrorException(e);
                }
            }
        }

        #region NAMESPACE Elements

        /// <summary>
        /// Program header written as PrgrSet. wsX, wsY and wsZ take dol, sir and deb, and the text
        /// fields come from the panel's file name and element description.
        /// </summary>
        public class Setting
        {
            public string PrgrName { get; set; }

            public string Description { get; set; }

            public double wsX { get; set; }

            public double wsY { get; set; }

            public double wsZ { get; set; }

            public string DoMF { get; set; }

            public int MFPos { get; set; }


            public string MFTool { get; set; }

            /// <summary>
            /// Needed by XmlSerializer; every property then keeps its default.
            /// </summary>
            public Setting()
            {
            }

            public Setting(Mtc mtc)
            {
                PrgrName = mtc.fname;
                Description = mtc.cur_einfo.ElemDesc;
                wsX = mtc.dol;
                wsY = mtc.sir;
                wsZ = mtc.deb;
                // DoMF is the text "False" and MFTool is fixed; MFPos is never set, so it is
                // written as 0.
                DoMF = "False";
                MFTool = "T50";
            }

        }

        /// <summary>
        /// One named panel value written under ParameterListe.
        /// </summary>
        public class Parameter
        {
            public string ParamName { get; set; }

            public string Value { get; set; }

            public string Description { get; set; }

            public string ParamValue { get; set; }

            public int SortID { get; set; }

            /// <summary>
            /// The sort ID of parameters is written only for format 1.3 and later.
            /// </summary>
            public bool ShouldSerializeSortID()
            {
                return (String.Compare(Programm.Version, "1.3") >= 0);
            }

            public Parameter()
            { }

            /// <summary>
            /// Value and ParamValue are given the same text; SortID orders the parameters and is
            /// written only for 1.3 and later.
            /// </summary>
            public Parameter(string name, string desc, string value, int id)
            {
                ParamName = name;
                Description = desc;
                Value = value;
                ParamValue = value;
                SortID = id;
            }
        }

        /// <summary>
        /// Format header. Version is copied once when the Root is built, while CreationDate and
        /// CreationApp are written only when the static Version, read at write time, is 1.3 or
        /// later.
        /// </summary>
        public class Root
        {
            public string Version { get; set; }

            public DateTime CreationDate { get; set; }

            public bool ShouldSerializeCreationDate()
            {
                return (String.Compare(Programm.Version, "1.3") >= 0);
            }

            public string CreationApp { get; set; }

            public bool ShouldSerializeCreationApp()
            {
                return (String.Compare(Programm.Version, "1.3") >= 0);
            }

            public Root()
            {
                Version = GannoMatProtec.Programm.Version;
                // DateTime.Now gives local time at the moment the Programm is built, not when the
                // file is written.
                CreationDate = DateTime.Now;
                CreationApp = "MegaTISCHLER Cnc";
            }
        }

        /// <summary>
        /// Work-list entry for one operation of any kind. Nullable properties and ShouldSerialize
        /// methods leave out each field that the Add method for that kind did not set, so holes,
        /// grooves and milling items share this class.
        /// </summary>
        public class PrgrFileWork
        {
            public int CntID { get; set; }

            public string Plane { get; set; }

            public string Ref { get; set; }

            public string Typ { get; set; }

            /// <summary>
            /// X, Y and Z have no ShouldSerialize method, so they are written for every item,
            /// including 0.
            /// </summary>
            public double X { get; set; }

            public double Y { get; set; }

            public double Z { get; set; }
                        
            public double Diameter { get; set; }

            /// <summary>
            /// A diameter of 0 is left out; milling items never set it.
            /// </summary>
            public bool ShouldSerializeDiameter()
            {
                return Diameter != 0;
            }


            public double? Depth { get; set; }

            public bool ShouldSerializeDepth()
            {
                return Depth.HasValue;
            }

            public string Tool { get; set; }

            public string Mill { get; set; }

            public bool ShouldSerializeMill()
            {
                return Mill != null;
            }

            public string ImageKey { get; set; }
            public bool ShouldSerializeImageKey()
            {
                return ImageKey != null;
            }

            public string SVar { get; set; }

            public bool ShouldSerializeSVar()
            {
                return SVar != null;
            }

            public string SParallel { get; set; }

            public bool ShouldSerializeSParallel()
            {
                return SParallel != null;
            }

            public double SGrooveLength { get; set; }

            /// <summary>
            /// A groove length of zero or less is left out of the output.
            /// </summary>
            public bool ShouldSerializeSGrooveLength()
            {
                return SGrooveLength > 0;
            }

            public string OldID { get; set; }

            /// <summary>
            /// It has no ShouldSerialize method, so the element is written for every item; each Add
            /// method sets it.
            /// </summary>
            public double? KleiGeTei { get; set; }

            public string GroupName { get; set; }

            public bool ShouldSerializeGroupName()
            {
                return GroupName != null;
            }

            public int SortID { get; set; }

            /// <summary>
            /// Sort ID 0 means "not set" and is not written; milling items start at 1.
            /// </summary>
            public bool ShouldSerializeSortID()
            {
                return SortID > 0;
            }

            /// <summary>
            /// int1 holds (int)tool.S for milling items and the fix code for grooves from 1.4 on;
            /// holes leave it null, so it is not written for them.
            /// </summary>
            public int? int1 { get; set; }

            public bool ShouldSerializeint1()
            {
                return int1.HasValue;
            }

            public int? int2 { get; set; }
            public bool ShouldSerializeint2()
            {
                return int2.HasValue;
            }

            public int? int3 { get; set; }
            public bool ShouldSerializeint3()
            {
                return int3.HasValue;
            }

            public double? dbl1 { get; set; }

            public bool ShouldSerializedbl1()
            {
                return dbl1.HasValue;
            }

            public double? dbl2 { get; set; }
            public bool ShouldSerializedbl2()
            {
                return dbl2.HasValue;
            }

            public string str1 { get; set; }
            public bool ShouldSerializestr1()
            {
                return str1 != null;
            }


            public string Clause { get; set; }

            public bool ShouldSerializeClause()
            {
                return Clause != null;
            }

            public int? iClauseState { get; set; }

            public bool ShouldSerializeiClauseState()
            {
                return iClauseState.HasValue;
            }

            /// <summary>
            /// Unsigned, because the colour value set by the Add methods is larger than
            /// int.MaxValue.
            /// </summary>
            public uint? iColor { get; set; }

            public bool ShouldSerializeiColor()
            {
                return iColor.HasValue;
            }

            public int? iTyp { get; set; }

            public bool ShouldSerializeiTyp()
            {
                return iTyp.HasValue;
            }

            public int? iFeed { get; set; }

            public bool ShouldSerializeiFeed()
            {
                return iFeed.HasValue;
            }

            public int? iFeedReduktion { get; set; }

            public bool ShouldSerializeiFeedReduktion()
            {
                return iFeedReduktion.HasValue;
            }
        }

        /// <summary>
        /// File-list twin of a work item. Diameter and SGrooveLength are text here, not numbers.
        /// The bool flags from DoDbl to DoMF have no ShouldSerialize method and are never set, so
        /// they are always written as false.
        /// </summary>
        public class PrgrFile
        {
            public string DELMARK { get; set; }

            /// <summary>
            /// The delete mark is written only for format 1.4 and later.
            /// </summary>
            public bool ShouldSerializeDELMARK()
            {
                return (String.Compare(Programm.Version, "1.4") >= 0);
            }

            public int CntID { get; set; }

            public string ID { get; set; }

            public string RefVal1 { get; set; }

            public string RefVal2 { get; set; }

            public double? RefLVL { get; set; }
            public bool ShouldSerializeRefLVL()
            {
                return RefLVL.HasValue;
            }

            
            public string Diameter { get; set; }

            public bool ShouldSerializeDiameter()
            {
                return Diameter != null;
            }

            public double? Depth { get; set; }

            public bool ShouldSerializeDepth()
            {
                return Depth.HasValue;
            }

            public bool DoDbl { get; set; }

            public string UsedDbl { get; set; }

            public bool DblB { get; set; }

            public bool DblL { get; set; }

            public bool DblE { get; set; }

            public bool DoMF { get; set; }

            public string MFLage { get; set; }

            public bool ShouldSerializeMFLage()
            {
                return MFLage != null;
            }

            public string Tool { get; set; }

            public string SVar { get; set; }

            public bool ShouldSerializeSVar()
            {
                return SVar != null;
            }

            public string SParallel { get; set; }
            public bool ShouldSerializeSParallel()
            {
                return SParallel != null;
            }

            public string SGrooveLength { get; set; }

            public bool ShouldSerializeSGrooveLength()
            {
                return SGrooveLength != null;
            }

            public int Cyclic { get; set; }

            public string Mill { get; set; }

            public bool ShouldSerializeMill()
            {
                return Mill != null;
            }

            public string ImageKey { get; set; }

            public int Step { get; set; }

            public string GroupName { get; set; }

            public bool ShouldSerializeGroupName()
            {
                return GroupName != null;
            }

            public int SortID { get; set; }

            public bool ShouldSerializeSortID()
            {
                return SortID > 0;
            }

            public string Clause { get; set; }
            public bool ShouldSerializeClause()
            {
                return Clause != null;
            }

            public int? int1 { get; set; }

            public bool ShouldSerializeint1()
            {
                return int1.HasValue;
            }

            public int? int2 { get; set; }
            public bool ShouldSerializeint2()
            {
                return int2.HasValue;
            }

            public int? int3 { get; set; }
            public bool ShouldSerializeint3()
            {
                return int3.HasValue;
            }

            public double? dbl1 { get; set; }

            public bool ShouldSerializedbl1()
            {
                return dbl1.HasValue;
            }
            public double? dbl2 { get; set; }

            public bool ShouldSerializedbl2()
            {
                return dbl2.HasValue;
            }

            public string str1 { get; set; }
            public bool ShouldSerializestr1()
            {
                return str1 != null;
            }

            public int? iClauseState { get; set; }
            public bool ShouldSerializeiClauseState()
            {
                return iClauseState.HasValue;
            }
            
            /// <summary>
            /// Set to true in the constructor and never changed by the Add methods, so every file
            /// item writes it.
            /// </summary>
            public bool? IsActivated { get; set; }
            public bool ShouldSerializeIsActivated()
            {
                return IsActivated.HasValue;
            }

            public uint? iColor { get; set; }

            public bool ShouldSerializeiColor()
            {
                return iColor.HasValue;
            }

            public int? iTyp { get; set; }

            public bool ShouldSerializeiTyp()
            {
                return iTyp.HasValue;
            }

            public int? iFeed { get; set; }

            public bool ShouldSerializeiFeed()
            {
                return iFeed.HasValue;
            }

            public int? iFeedReduktion { get; set; }
            public bool ShouldSerializeiFeedReduktion()
            {
                return iFeedReduktion.HasValue;
            }

            /// <summary>
            /// Every file item is marked "OK" and activated by default.
            /// </summary>
            public PrgrFile()
            {
                DELMARK = "OK";
                UsedDbl = "";
                IsActivated = true;
            }
        }

        /// <summary>
        /// One group entry for each free-form contour, matched to its line and arc items through
        /// GroupName.
        /// </summary>
        public class CycleGroups
        {
            public int ID { get; set; }

            public string GroupName { get; set; }

            public string Plane { get; set; }

            public string Ref { get; set; }

            public int Info { get; set; }

            public int Type { get; set; }                        

            /// <summary>
            /// Needed by XmlSerializer; it gives group 1 defaults with ID 0 and leaves Plane and
            /// Ref null.
            /// </summary>
            public CycleGroups()
            {
                GroupName = "Kontura1";
                Info = 1;
                Type = 1;
            }

            public CycleGroups(int konturaIdx, string plane)
            {
                // The cycle group ID is zero-based while the group name number starts at 1.
                ID = konturaIdx-1;
                GroupName = "Kontura" + konturaIdx.ToString();
                Plane = plane;
                // Ref is empty text, so it is written as an empty element. Info and Type are 1 for
                // every group.
                Ref = "";
                Info = 1;
                Type = 1;
            }

        }
        #endregion


        #endregion // Programm.xsd

    }
}
