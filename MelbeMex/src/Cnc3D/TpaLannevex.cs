/*
 * Turns the machining lists held in pMtc (contours, subprogram inserts, holes, saw cuts and
 * lamellos) into a text program: a header followed by six SIDE#n{ ... }SIDE blocks, one file per
 * machined side. WriteCode drives the run. Each SaveCode call resets the shared WS counter cnt and
 * the seven string lists. It then lets the Write* methods append blocks to the per-side lists
 * pSide1 to pSide6, removing the entries they process from pMtc's lists. Finally it builds the
 * header from whichever side lists are non-empty and concatenates everything into pCode. For a
 * double-sided part the object is turned, optionally mirrored, and SaveCode runs again on what is
 * left in those lists.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cnc3D
{
    /// <summary>
    /// An instance is bound to one Mtc and its settings at construction. WriteCode is the only
    /// public entry point, and it changes pMtc: written items are deleted, and a double-sided part
    /// is turned and possibly mirrored.
    /// </summary>
    public class TpaLannevex
    {
        const string EOL = "\r\n";
        const string SEP = " ";


        // plato
        Mtc pMtc;
        /// <summary>
        /// Running number written into every block that carries a WS= field; each such block
        /// post-increments it, and SaveCode resets it to 1, so every output file numbers its blocks
        /// from 1.
        /// </summary>
        int cnt;

        /// <summary>
        /// Final file lines: the header entries first, then the six side blocks; the header entry
        /// holds several lines joined by embedded CRLFs.
        /// </summary>
        List<string> pCode;
        /// <summary>
        /// Side 1 receives all top-face work: contours, vertical holes, saw cuts, lamellos and
        /// subprograms without a horizontal direction.
        /// </summary>
        List<string> pSide1;
        List<string> pSide2;
        /// <summary>
        /// Horizontal holes and subprograms are routed by direction: YP to side 3, XM to side 4, YM
        /// to side 5 and XP to side 6; nothing in this class appends to pSide2, so its block is
        /// only cleared and emitted empty.
        /// </summary>
        List<string> pSide3;
        List<string> pSide4;
        List<string> pSide5;
        List<string> pSide6;

        CncSettingsTpaLannevex cncSettings;
        string file_name;

        public TpaLannevex(Mtc pMtcData)
        {
            pMtc = pMtcData;
            // The settings object must be a CncSettingsTpaLannevex; otherwise the as-cast yields
            // null and the AutoMitter access below throws a NullReferenceException.
            cncSettings = pMtcData.CncSettings as CncSettingsTpaLannevex;
            pCode = new List<string>();
            pSide1 = new List<string>();
            pSide2 = new List<string>();
            pSide3 = new List<string>();
            pSide4 = new List<string>();
            pSide5 = new List<string>();
            pSide6 = new List<string>();
            // test if copy protected
            if (cncSettings.AutoMitter && !Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor5ax, 0, false))
            {
                // The change is made on the shared settings object, so it is also visible through
                // pMtcData.CncSettings for the rest of the run.
                cncSettings.AutoMitter = false;
            }
        }

        /// <summary>
        /// Must run after all Write* methods, because the SIDE= list depends on which side lists
        /// already hold blocks; SaveCode only adds the side blocks to pCode afterwards, so the
        /// header still ends up first.
        /// </summary>
        void WriteHeader()
        {
            string hs = "";
            string sides = "";
            pCode.Add("TPA\\ALBATROS\\EDICAD\\" + cncSettings.Version + ":" + cncSettings.Header);

            // Each non-empty side adds its number and a semicolon, e.g. blocks on sides 1 and 3
            // give "::SIDE=1;3;".
            if (pSide1.Count > 0) sides += "1;";
            if (pSide2.Count > 0) sides += "2;";
            if (pSide3.Count > 0) sides += "3;";
            if (pSide4.Count > 0) sides += "4;";
            if (pSide5.Count > 0) sides += "5;";
            if (pSide6.Count > 0) sides += "6;";

            hs += "::SIDE=" + sides + EOL;
            hs += "::UNm DL=" + MtConvert.FormatUni(pMtc.dol) + " DH=" + MtConvert.FormatUni(pMtc.sir) + " DS=" + MtConvert.FormatUni(pMtc.deb) + " ";
            // The origin adds the shift and the allowance in X and negates their sum in Y: premikX
            // 10 and nadmera_L 2 give OX=12, premikY 5 and nadmera_Z 1 give OY=-6.
            hs += "OX=" + MtConvert.FormatUni(pMtc.premikX + pMtc.nadmera_L) + " OY=" + MtConvert.FormatUni(-(pMtc.premikY + pMtc.nadmera_Z)) + EOL;
            // The remaining header lines are fixed text with empty VAR and OPTI sections.
            hs += "::FLT0=0 FLT1=0 FLT2=0 FLT3=0 FLT4=0 FLT5=0 FLT6=0 FLT7=0\r\n";
            hs += "VAR{\r\n";
            hs += "}VAR\r\n";
            hs += "OPTI{\r\n";
            hs += "}OPTI\r\n";
            pCode.Add(hs);
        }
        void AddSubPrograms(string place)
        {
            // Nothing is emitted without cnc_data, and nothing is emitted while writing side 2 of
            // a double-sided part, so these inserts only reach the first file.
            if (pMtc.cnc_data == null) return;
            if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 2) return;

            string path , z , y , x , program;
            string[] param;
            foreach (var sub in pMtc.cnc_data)
            {
                // Only "S" commands whose Place equals the requested place, compared
                // case-insensitively, are used; SaveCode asks for "s" before the other work and
                // "e" after the header.
                if (sub.Command == "S" && place.ToUpper() == sub.Place.ToUpper())
                {
                    // Splitting on single spaces means a doubled space yields an empty token and
                    // changes the count, so the entry falls into the error branch.
                    param = sub.Parameters.Split(new char[] { ' ' });
                    if (param.Length == 4)
                    {
                        // Tokens are read in the fixed order path, y, z, x, taking the value Parse
                        // returns for the part after '='.
                        path = param[0].Parse('=', 1);
                        y = param[1].Parse('=', 1);
                        z = param[2].Parse('=', 1);
                        x = param[3].Parse('=', 1);
                        SubProgramData(y, z , x , path ,"" ,  HorDirs.None);
                    }
                    else
                    {
                        // A malformed entry only shows a message; processing continues with the
                        // next entry and nothing is written for it.
                        System.Windows.Forms.MessageBox.Show("Wrong subprogram syntax!");
                    }
                }
            }
        }


        /// <summary>
        /// Maps the vertical mode to the code used both for drill lookup and in the hole blocks:
        /// Penetrated gives "2", Countersink "4", and any other mode "1".
        /// </summary>
        string GetVerModus(VerModes modus)
        {
            if (modus == VerModes.Penetrated) return "2";
            if (modus == VerModes.Countersink) return "4";
            return "1";
        }
        
        void WriteHoles()
        {
            // DeleteHole receives the loop index by reference so it can adjust it after removing
            // the current entry.
            for (int p = 0; p < pMtc.pListHoles.Count; p++)
            {
                MtcHole hole = pMtc.pListHoles[p];

                // Skipped holes are not deleted, so they stay in pListHoles after this pass.
                if (hole.dir.z == 1) continue; // not possible to write zdole

                if (hole.type == MtcHoleTypes.Vertical)
                {
                    var tool = cncSettings.Drills.GetDrill(hole.dia, GetVerModus(hole.ver_modus));
                    // A row along X needs dy 0 and dx non-zero, and a row along Y the reverse;
                    // when both are zero or both are non-zero a single hole block is written, e.g.
                    // dx 32, dy 32 gives one AddHole.
                    if (hole.dy == 0 && hole.dx != 0)
                    {
                        HoleRepeatX(hole, pSide1, tool);
                    }
                    else if (hole.dy != 0 && hole.dx == 0)
                    {
                        HoleRepeatY(hole, pSide1, tool);
                    }
                    else
                    {
                        AddHole(hole, pSide1, tool);
                    }
                }
                else if (hole.type == MtcHoleTypes.Horizontal)
                {
                    string tool_number = cncSettings.Drills.GetToolNr(hole.dia, hole.hor_dir.ToString());
                    // 0 ali 180  - X
                    // 90 ali 270 gre v stranico
                    if (hole.hor_dir == HorDirs.XP) // 0 - D
                    {
                        // The order matters: xm must take ym before ym is overwritten with zm,
                        // otherwise xm would receive the height. The hole object itself is
                        // rewritten before it is deleted.
                        hole.xm = hole.ym;
                        hole.ym = hole.zm;
                        hole.dx = hole.dy;
                        HoleRepeatX(hole, pSide6, new Drill());
                    }
                    else if (hole.hor_dir == HorDirs.XM) // 180 - C
                    {
                        hole.xm = hole.ym;
                        hole.ym = hole.zm;
                        hole.dx = hole.dy;
                        HoleRepeatX(hole, pSide4, new Drill());
                    }
                    else if (hole.hor_dir == HorDirs.YP) // 90 F
                    {
                        // Holes drilled in Y keep xm as the position along the face and move the
                        // height into ym.
                        hole.ym = hole.zm;
                        HoleRepeatX(hole, pSide3, new Drill());
                    }
                    else if (hole.hor_dir == HorDirs.YM) // - 90, 270 -  - E
                    {
                        hole.ym = hole.zm;
                        HoleRepeatX(hole, pSide5, new Drill());
                    }
                }
                // Every hole reaching this line is deleted, including types that produced no
                // block.
                pMtc.DeleteHole(ref p);
            }
        }

        /// <summary>
        /// A large arc puts "-" in front of the radius and CCW gives code "1", so a large CCW arc
        /// of radius 25 is written as #8017=-25 with #34=1.
        /// </summary>
        void GetArcModus(MtcKonturaData pData, out ArcModus modus)
        {
            modus.sign = pData.ArcLarge ? "-" : "";
            modus.code = pData.ArcDir == ArcDirs.CCW ? "1" : "0";          

        }

        void WriteStartPoint(MtcKonturaData pData, MtcKontura kontura)
        {
            // Opens a routed path at the element's start point; Z is written as minus (deb - z1),
            // e.g. deb 18 and z1 10 give #3=-8. Tool description, tool key and the correction enum
            // value complete the block.
            pSide1.Add("W#89{ ::WTs WS=" + (cnt++).ToString() + " W$=~" + kontura.Tool.Desc +
                       "            #8015=0 #1=" + pData.x1.FormatUni(3) +
                       " #2=" + pData.y1.FormatUni(3) + " #3=-" + (pMtc.deb - pData.z1).FormatUni(1) +
                       " #8101=0 #8096=0 #201=1 #205=" + kontura.Tool.Key + " #40=" + (int)kontura.Corr + " #8136=0 #8135=0 #9521=0 }W");
        }

        /// <summary>
        /// Prepares each contour in place before writing: it may reorder and split items, set all Z
        /// values, add lead-in/out and bridges, or change the contour type and shape.
        /// </summary>
        void ProcessKontura(MtcKontura pKontura)
        {
            switch (pKontura.Type)
            {
                case KonturaTypes.IZREZ:
                    // The absolute area is compared because a contour's area may be signed.
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                    {
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }
                        // Large circles leave here untouched, keeping their Z values and the IZREZ
                        // type, and are later written as circular cutting.
                        if (pKontura.FormType == KonturaFormTypes.Circle) break;

                        EntryArc t_arc = new EntryArc();
                        // The lead-in radius is CuttingArcRad percent of the tool radius:
                        // CuttingArcRad 100 with a 10 mm tool gives 100 * 10 / 200 = 5.
                        t_arc.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200.0;
                        t_arc.kot_loka = cncSettings.CuttingArcAngle.DegToRad();
                        t_arc.preklop = cncSettings.CuttingOverlap;
                        t_arc.ravni = cncSettings.FormattingLinearLeadIn;
                        pKontura.AddLeadInOut(t_arc);
                        // Depth is set after the lead-in/out so the added elements get the same Z.
                        pKontura.SetAllZ(-cncSettings.CuttingDep);

                        if (cncSettings.CuttingAddBridges)
                            pKontura.AddBridges();

                    }
                    else
                    {
                        // A small circle whose diameter is at most twice the tool diameter stays
                        // IZREZ; a negative CuttingDep falls back to -2, e.g. CuttingDep 1 gives
                        // -1 and CuttingDep -3 gives -2.
                        if (pKontura.FormType == KonturaFormTypes.Circle && pKontura[0].Dia <= 2 * pKontura.Tool.Dia)
                        {
                            pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                            break;
                        }
                        else
                        {
                            // Any other small cut becomes a pocket shape, so WriteKontura emits it
                            // as a pocket block instead of a routed path.
                            pKontura.Type = KonturaTypes.POCKET;
                            pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                            pKontura.ConvertToRectangleWithRadius();
                        }
                    }

                    break;
                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                    // Pockets are only reshaped; their Z values are left as they are.
                    pKontura.ConvertToRectangleWithRadius();
                    break;
                case KonturaTypes.FORMAT:
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;
                case KonturaTypes.FORMAT_CORRECTION:
                    pKontura.SetAllZ(-cncSettings.FormattingDep);                   
                    break;
                case KonturaTypes.BRAZDA4:
                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();
                    break ;
                case KonturaTypes.UTOR:
                    // Grooves are reordered and split only when they have more than one item and
                    // are closed.
                    if (pKontura.Count > 1 && pKontura.IsClosed())
                    {
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();
                    }
                    break;
            }
        }

        void WriteKontura()
        {
            for (int count = 0; count < pMtc.pListKontura.Count; count++)
            {
                MtcKontura kontura = pMtc.pListKontura[count];
                // Bottom-side contours are skipped without deletion and remain in pListKontura.
                if (kontura.Side == Sides.BOT) continue;

                ProcessKontura(kontura);

                // Evaluated after ProcessKontura because that step may change Z values; when true,
                // AddLine and AddArc leave the Z field empty.
                bool allSameZ = kontura.IsAllSameZ();

                MtcKonturaData pData;
                for (int j = 0; j < kontura.Count; j++)
                {
                    pData = kontura[j];
                    // Circle and rectangle-pocket contours produce one block per element, using
                    // the element centre and the depth deb - z1.
                    if (kontura.FormType == KonturaFormTypes.Circle)
                    {
                        if (kontura.Type == KonturaTypes.IZREZ)
                        {
                            AddCircularCutting(pData.PntCenter.x, pData.PntCenter.y, pData.Dia, pMtc.deb - pData.z1, kontura.Tool);
                        }
                        else
                        {
                            AddCircularPocket(pData.PntCenter.x, pData.PntCenter.y, pData.Dia, pMtc.deb - pData.z1, kontura.Tool);
                        }
                    }
                    else if (kontura.FormType == KonturaFormTypes.Rectangle && kontura.Type == KonturaTypes.POCKET)
                    {
                        AddRectangularPocket(pData.PntCenter.x, pData.PntCenter.y, kontura.Pocket.Len, kontura.Pocket.Wid, pData.r, pMtc.deb - pData.z1, kontura.Pocket.AngC, kontura.Tool);
                    }
                    else if (kontura.IsHole())   // luknja
                    {
                        // For contours that IsHole reports as holes, each element only gets a
                        // start-point block, with no following moves.
                        WriteStartPoint(pData, kontura);
                    }
                    else
                    {
                        // v prvo vrsto narediti zadnjo pot
                        if (j == 0 && kontura.NoSteps == 2)
                        {
                            MtcKontura pNewKontura = new MtcKontura();
                            pNewKontura.CopyData(kontura);
                            pNewKontura.NoSteps = 0;
                            pNewKontura.SetAllZ(kontura[0].z1);
                            kontura.SetAllZ(kontura.FirstDep);
                            // For a two-step contour a copy at the first contour Z is inserted at
                            // the next index, and this contour is set to FirstDep, so the
                            // shallower pass is written in this iteration; after DeleteKontura
                            // removes this one the copy shifts into its place.
                            pMtc.pListKontura.Insert(count + 1, pNewKontura);
                        }
                        // A routed path is one start block for the first element, followed by one
                        // move block per element to its end point.
                        if (j == 0) WriteStartPoint(pData, kontura);
                        if (pData.type == MegaType.Line)
                        {
                            // The Z sent is -(deb - z2): deb 18 and z2 10 give -8.
                            AddLine(pData.x2, pData.y2, -(pMtc.deb - pData.z2), allSameZ);
                        }
                        else if (pData.type == MegaType.Arc)
                        {
                            ArcModus modus;
                            GetArcModus(pData, out modus);
                            AddArc(pData.x2, pData.y2, -(pMtc.deb - pData.z2), pData.r, modus.code, modus.sign, allSameZ);
                        }
                    }

                }
                // DeleteKontura receives the index by reference so the loop can continue after the
                // removed entry, which is where the inserted second-step copy moves to.
                pMtc.DeleteKontura(ref count);
            }
        }


        void WriteZaga()
        {
            // Saw cuts are written only when AutoNutFalz is enabled; otherwise pListNut is left
            // untouched.
            if (!cncSettings.AutoNutFalz) return;

            string X, Y, Xend, Yend, DX, DZ;
            double scoring = cncSettings.SlotScoring;

            MtcZaga pZaga;
            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                pZaga = pMtc.pListNut[i];
                if (pZaga.Side == Sides.BOT) continue;

                Saw sawTool = pZaga.GetSawTool(pMtc.CncSettings);
                // Start and end points are adjusted for the saw diameter before they are read
                // below.
                pZaga.ProcessStartEnd(sawTool.Dia);
                X = pZaga.xs.FormatUni();
                Y = pZaga.ys.FormatUni();
                Xend = pZaga.xe.FormatUni();
                Yend = pZaga.ye.FormatUni();
                DX = Math.Abs(pZaga.xe - pZaga.xs).FormatUni();
                // Depth and scoring offset are both written negated, e.g. Dep 8 gives -8.
                DZ = (-pZaga.Dep).FormatUni();
                // Exact equality chooses the block: equal Y gives a cut along X with length DX,
                // equal X gives a cut along Y with length |ye - ys|.
                if (pZaga.ys == pZaga.ye)
                {
                    pSide1.Add("W#1052{ ::WT2 #8098=lame.mcr #8112=13  #8509=2 #8510=" + X + " #8511=" + Y + " #8512=" + (-scoring).FormatUni() + " #8513=" + DZ + " #8514=1 #8515=1 #8516=" + sawTool.Tool + " #8517=200 #8518=200 #8519=0 #8520=" + DX + " #8521=90 #8525=0 #8526=0 #8527=0 #8528=0 }W");

                }
                else if (pZaga.xs == pZaga.xe)
                {
                    pSide1.Add("W#1052{ ::WT2 #8098=lame.mcr #8112=13  #8509=2 #8510=" + X + " #8511=" + Y + " #8512=" + (-scoring).FormatUni() + " #8513=" + DZ + " #8514=1 #8515=1 #8516=" + sawTool.Tool + " #8517=200 #8518=200 #8519=90 #8520=" + Math.Abs(pZaga.ye - pZaga.ys).FormatUni() + " #8521=45 #8523=6 #8524=2 #8525=1 #8526=1 #8527=0 #8528=0 #8529=2 }W");
                }
                else
                {
                    // A diagonal cut only shows a message; no block is written, but the pocket
                    // step and the deletion still run.
                    System.Windows.Forms.MessageBox.Show("C Nut not prepared!!");
                }

                // Contours written earlier were already deleted by the first WriteKontura pass, so
                // this call emits what the list still holds, including the pocket just added, and
                // bottom-side contours are skipped again.
                if (pZaga.AddClosedNutPocket(pMtc.pListKontura))
                {
                    WriteKontura();                    
                }
                // DeleteNut receives the loop index by reference so iteration continues after the
                // removed entry.
                pMtc.DeleteNut(ref i);
            }
        }
                
        /// <summary>
        /// Appends one subprogram call named name + ".tcn" to the side list chosen by hor_dir; the
        /// #6 value equals that side's number. The param argument is not used.
        /// </summary>
        void SubProgramData(string x, string y, string z, string name, string param, HorDirs hor_dir)
        {
            List<string> pSide;
            // Faces in X write y and z as the two face coordinates, faces in Y write x and z; the
            // top face writes x, y and z.
            if (hor_dir == HorDirs.XP) // 0 - D
            {
                pSide = pSide6;
                pSide.Add("W#2010{ ::WT2 WS=" + (cnt++).ToString() + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + y +
                     " #8021=" + z + " #8132=0 #6=6 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
            else if (hor_dir == HorDirs.XM) // 180 - C
            {
                pSide = pSide4;
                pSide.Add("W#2010{ ::WT2 WS=" + (cnt++).ToString() + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + y +
                     " #8021=" + z + " #8132=0 #6=4 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
            else if (hor_dir == HorDirs.YP) // 90 F
            {
                pSide = pSide3;
                pSide.Add("W#2010{ ::WT2 WS=" + (cnt++).ToString() + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + x +
                     " #8021=" + z + " #8132=0 #6=3 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
            else if (hor_dir == HorDirs.YM) // - 90, 270 -  - E
            {
                pSide = pSide5;
                pSide.Add("W#2010{ ::WT2 WS=" + (cnt++).ToString() + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + x +
                     " #8021=" + z + " #8132=0 #6=5 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
            else
            {
                pSide = pSide1;
                pSide.Add("W#2010{ ::WT2 WS=" + (cnt++).ToString() + " #8060=0 #8098=" + name + ".tcn #8101=0 #8015=0 #8014=0 #8020=" + x +
                  " #8021=" + y + " #8022=" + z +
                  " #8132=0 #6=1 #8110=0 #8044=0 #8103=0 #8104=0 #8100=0 #8118=0 #8120=0 #8107=0 #8108=0 }W");
            }
        }

        /// <summary>
        /// Each subprogram entry is written as a call at its position and then deleted; entries
        /// with dir.z == 1 are kept.
        /// </summary>
        void WriteSubPrograms()
        {
            for (int d = 0; d < pMtc.pListSubPrograms.Count; d++)
            {
                MtcHole hole = pMtc.pListSubPrograms[d];

                if (hole.dir.z == 1) continue; // not possible to write zdole

                if (hole.type == MtcHoleTypes.Vertical)
                {
                    // Vertical entries always get Z "0" formatted and go to side 1.
                    SubProgramData(hole.xm.FormatUni(), hole.ym.FormatUni(), (0.0).FormatUni(),hole.sub_program,"",HorDirs.None);
                }
                else if (hole.type == MtcHoleTypes.Horizontal)
                {
                    // Horizontal entries pass their height and direction so SubProgramData picks
                    // the matching side list.
                    SubProgramData(hole.xm.FormatUni(), hole.ym.FormatUni(), hole.zm.FormatUni(), hole.sub_program, "", hole.hor_dir);
                }
                pMtc.DeleteSubProgram(ref d);
            }
        }

        void WriteLamellos()
        {
            string X, Y;
            double angle;
            for (int d = 0; d < pMtc.pListLamellos.Count; d++)
            {
                MtcLamello pLam = pMtc.pListLamellos[d];
                // Entries with AngA -90 are skipped and kept, so the Math.Abs test below only
                // admits AngA +90.
                if (pLam.AngA == -90) continue;

                X = pLam.xm.FormatUni();
                Y = pLam.ym.FormatUni();
                var Z = pLam.zm.FormatUni();


                // top
                if (Math.Abs(pLam.AngA) == 90)
                {
                    angle = pLam.AngC;
                    if (angle == 0 || angle == 180)
                    {
                        // On the top face, AngC 0 or 180 picks the horizontal variant and any
                        // other angle the vertical one.
                        SubProgramData(X, Y, "", "tenso\\tenso_p14_flächenbearbeitung_horizontal", "", HorDirs.None);
                    }
                    else
                    {
                        SubProgramData(X, Y, "", "tenso\\tenso_p14_flächenbearbeitung_vertikal", "", HorDirs.None);
                    }
                }
                else if (pLam.AngA == 0) // na ploskvah x
                {
                    angle = pLam.AngC;
                    // On the edges AngC selects the edge; dep exactly 5.1 picks one subprogram
                    // family with X and Y, and any other depth picks the other family.
                    if (angle == 0)
                    {
                        if (pLam.dep == 5.1)
                        {
                            SubProgramData(X, Y, "", "cabineo\\cabineo_links", "", HorDirs.None);
                        }
                        else
                        {
                            // The left and right edge calls pass only Y and the lower and upper
                            // edge calls only X, so the other fields are written empty.
                            SubProgramData("", Y, "", "tenso\\tenso_p14_kantenbearbeitung_links", "", HorDirs.None);
                        }
                    }
                    else if (angle == 180)
                    {
                        if (pLam.dep == 5.1)
                        {
                            SubProgramData(X, Y, "", "cabineo\\cabineo_rechts", "", HorDirs.None);
                        }
                        else
                        {
                            SubProgramData("", Y, "", "tenso\\tenso_p14_kantenbearbeitung_rechts", "", HorDirs.None);
                        }

                    }
                    else if (angle == 90)
                    {
                        if (pLam.dep == 5.1)
                        {
                            SubProgramData(X, Y, "", "cabineo\\cabineo_unten", "", HorDirs.None);
                        }
                        else
                        {
                            SubProgramData(X, "", "", "tenso\\tenso_p14_kantenbearbeitung_unten", "", HorDirs.None);
                        }

                    }
                    else if (angle == 270)
                    {
                        if (pLam.dep == 5.1)
                        {
                            SubProgramData(X, Y, "", "cabineo\\cabineo_oben", "", HorDirs.None);
                        }
                        else
                        {
                            SubProgramData(X, "", "", "tenso\\tenso_p14_kantenbearbeitung_oben", "", HorDirs.None);
                        }
                    }
                }
                // Every entry reaching this line is deleted, including AngA values that matched no
                // branch and produced no call.
                pMtc.DeleteLamello(ref d);
            }
        }


        void SaveCode(string file_name)
        {
            // Resetting the counter and all lists lets the second side start from empty lists with
            // numbering from 1.
            cnt = 1;
            pCode.Clear();
            pSide1.Clear();
            pSide2.Clear();
            pSide3.Clear();
            pSide4.Clear();
            pSide5.Clear();
            pSide6.Clear();

            // The order of these calls sets the order of the blocks inside each side list.
            AddSubPrograms("s");
            WriteKontura();  // konture notr, da se v avtomittru en "close groove" nahaja pred drugimi konturami
            WriteSubPrograms();
            WriteHoles();
            WriteZaga();
            WriteLamellos();

            // The header goes into pCode before any side block, even though it is built after the
            // lists are filled.
            WriteHeader();

            // End inserts are appended to side 1 after the header is built, so they follow all
            // other side 1 blocks.
            AddSubPrograms("e");
            // All six side blocks are always emitted, even when empty.
            pCode.Add("SIDE#1{");
            pCode.AddRange(pSide1);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#2{");
            pCode.AddRange(pSide2);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#3{");
            pCode.AddRange(pSide3);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#4{");
            pCode.AddRange(pSide4);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#5{");
            pCode.AddRange(pSide5);
            pCode.Add("}SIDE");

            pCode.Add("SIDE#6{");
            pCode.AddRange(pSide6);
            pCode.Add("}SIDE");
            
            // A failed write only shows a message box; no exception reaches the caller.
            try
            {                
                System.IO.File.WriteAllLines(file_name, pCode.ToArray());
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error writing file: " + file_name);
            }
        }

        public void WriteCode()
        {
            string ext = ".cnc";
            // The first file uses index 1 and the ".cnc" extension.
            file_name = pMtc.GetFullCncFileName(1, ext);
            SaveCode(file_name);

            // The second pass works on what SaveCode left in pMtc's lists, after turning the part,
            // resetting the allowance and mirroring it when the mirror flag is set.
            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                pMtc.TurnMtc();
                pMtc.ResetNadmera();
                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }
                file_name = pMtc.GetFullCncFileName(2, ext);
                SaveCode(file_name);
            }

            // Runs once after all files are written, for both single- and double-sided parts.
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        /// <summary>
        /// Writes a circular cut as one block; it receives the element's Dia as rad and writes it
        /// to #8509, with depth negated in #8514.
        /// </summary>
        void AddCircularCutting(double xm, double ym, double rad, double dep, Router tool)
        {           
            string s ;            
            s = "W#1028{ ";
            s += "::WT2 ";
            s += "WS=" + (cnt++).ToString() + " ";
            s += "#8098=cerchio.tmcr ";
            s += "#6=1 ";
            s += "#8015=0 ";
            s += "#8020=" + xm.FormatUni(1) + " ";
            s += "#8021=" + ym.FormatUni(1) + " ";
            s += "#8101=0 ";
            s += "#8103=0 ";
            s += "#8104=0 ";
            s += "#8100=0 ";
            s += "#8505=2 ";  // izrez v krogu
            s += "#8509=" + rad.FormatUni(1) + " ";
            s += "#8510=0 ";
            s += "#8512=0 "; ;
            s += "#8514=" + (-dep).FormatUni(1) + " ";
            s += "#8515=100 ";
            s += "#8516=0 ";
            s += "#8520=1 ";  // smer
            s += "#8521=1 ";
            s += "#8522=" + tool.Key + " ";
            s += "#8524=1 ";  
            s += "#8525=1 ";
            // #8526 is 1.5 times the tool radius: a 10 mm tool gives 7.5.
            s += "#8526=" + (tool.Dia / 2 * 1.5).FormatUni(1) + " ";
            s += "}W";

            pSide1.Add(s);
        }

        /// <summary>
        /// Writes a circular pocket as one block, with the diameter in #8509, the negated depth in
        /// #8144 and the tool key in #8153.
        /// </summary>
        void AddCircularPocket(double xm, double ym, double rad, double dep, Router tool)
        {         
            string s;
            s = "W#1035{ ";
            s += "::WT2 ";
            s += "WS=" + (cnt++).ToString() + " ";
            s += "#8098=cerchio.tmcr ";
            s += "#6=1 ";
            s += "#8015=0 ";
            s += "#8020=" + xm.FormatUni(1) + " ";
            s += "#8021=" + ym.FormatUni(1) + " ";
            s += "#8101=0 ";
            s += "#8103=0 ";
            s += "#8104=0 ";
            s += "#8140=1 ";  // postopna vrsta
            s += "#8149=1 ";
            s += "#8141=0 ";
            s += "#8142=1 ";
            s += "#8143=80 ";
            s += "#8144=" + (-dep).FormatUni(1) + " ";
            s += "#8148=0 ";
            s += "#8131=89 ";
            s += "#8150=1 ";
            s += "#8151=1 "; 
            s += "#8152=0 ";
            s += "#8153=" + tool.Key + " ";
            s += "#8154=100 ";
            s += "#8174=0 ";
            s += "#8175=0 ";
            s += "#8509=" + rad.FormatUni(1) + " ";
            s += "#8510=0 ";
            s += "#8512=0 "; ;
            s += "}W";

            pSide1.Add(s);
        }

        /// <summary>
        /// Writes a rectangular pocket centred at xm, ym, rotated by ang, with length, width and
        /// corner radius in #8509 to #8511.
        /// </summary>
        void AddRectangularPocket(double xm, double ym, double len, double wid, double rad, double dep, double ang, Router tool)
        {
            // rectangular pocket
            string s = "W#1030{ ";
            s += "::WT2 ";
            s += "WS=" + (cnt++).ToString() + " ";
            s += "#8098=rect.tmcr ";
            s += "#6=1 ";
            s += "#8015=0 ";
            s += "#8020=" + xm.FormatUni(1) + " ";
            s += "#8021=" + ym.FormatUni(1) + " ";
            s += "#8101=0 ";
            s += "#8044=" + ang.FormatUni(4) + " ";
            s += "#8103=0 ";
            s += "#8104=0 ";
            s += "#8140=1 ";  // postopna vrsta
            s += "#8149=1 ";
            s += "#8141=0 ";
            s += "#8142=1 ";
            s += "#8143=80 ";
            s += "#8144=" + (-dep).FormatUni(1) + " ";
            s += "#8148=0 ";
            s += "#8131=89 ";
            s += "#8150=1 ";
            s += "#8151=1 "; 
            s += "#8152=0 ";
            s += "#8153=" + tool.Key + " ";            
            s += "#8154=100 ";
            s += "#8174=0 ";
            s += "#8175=0 ";
            s += "#8509=" + len.FormatUni(1) + " ";
            s += "#8510=" + wid.FormatUni(1) + " ";
            s += "#8511=" + rad.FormatUni(1) + " ";
            s += "#8512=0 ";
            s += "}W";

            pSide1.Add(s);
        }

        /// <summary>
        /// A move block without WS, which continues the path opened by the preceding start block.
        /// </summary>
        void AddLine(double x, double y, double z, bool allSameZ)
        {
            string s;
            s = "W#2201{ ";
            s += "::WTl ";
            s += "#8015=0 ";
            s += "#1=" + x.FormatUni(1) + " ";
            s += "#2=" + y.FormatUni(1) + " ";
            // When allSameZ is true the Z slot is left empty, so the depth comes from the start
            // block.
            s += "#3=" + (allSameZ ? "" : z.FormatUni(1)) + " ";
            s += "}W";
            pSide1.Add(s);
        }

        /// <summary>
        /// An arc move to x, y; size is the "-" prefix for large arcs and dir the direction code
        /// from GetArcModus.
        /// </summary>
        void AddArc(double x, double y, double z, double r, string dir, string size, bool allSameZ)
        {
            string s;
            s = "W#2111{ ";
            s += "::WTa ";
            s += "#8015=0 ";
            s += "#1=" + x.FormatUni(1) + " ";
            s += "#2=" + y.FormatUni(1) + " ";
            s += "#3=" + (allSameZ ? "" : z.FormatUni(1)) + " ";
            s += "#8017=" + size + r.FormatUni(1) + " ";
            s += "#34=" + dir + " ";
            s += "}W";
            pSide1.Add(s);
        }

        /// <summary>
        /// Builds a saw cut along X from x1 to x2 at y.
        /// </summary>
        void AddSawX(double x1, double x2, double y, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            string s;
            s = "W#1050{ ";
            s += "::WT2 WS=" + (cnt++).ToString() + " ";
            s += "#8098=lame.tmcr ";
            s += "#6=1 ";
            // Width is written only when it exceeds the saw thickness: wid 4 with Thk 3.2 writes
            // 4, while wid 3 leaves the slot empty.
            s += "#8503=" + (wid > tool.Thk ? wid.FormatUni(1) : "") + " ";
            s += "#8509=0 ";
            s += "#8510=" + x1.FormatUni(1) + " ";
            s += "#8511=" + y.FormatUni(1) + " ";
            s += "#8512=" + (-dep).FormatUni(1) + " ";
            s += "#8514=1 ";
            s += "#8515=1 ";
            s += "#8516=" + tool.Tool + " ";
            s += "#8517=" + x2.FormatUni(1) + " ";
            s += "#8525=" + (int)corr + " ";
            s += "#8526=0 ";
            s += "#8527=0 ";
            s += "}W";

            pSide1.Add(s);
        }

        /// <summary>
        /// Shows a message box on every call, then appends a keyword-style line that does not use
        /// the W#...{ }W block wrapping.
        /// </summary>
        void AddBladeX(double x1, double x2, double y, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            System.Windows.Forms.MessageBox.Show("Check nut width and correction!");
            string s;
            s = "BLADEX ";
            s += "WS" + (cnt++) + " ";
            s += "H=lame.tmcr ";
            s += "SIDE1 ";
            s += "X" + x1.FormatUni(1) + " ";
            s += "Y" + y.FormatUni(1) + " ";
            s += "Z" + (-dep).FormatUni(1) + " ";
            s += "SL0 ";
            s += "TIPO0 ";
            s += "TMC1 ";
            s += "TR1 ";
            s += "T" + tool.Tool + " ";
            s += "XF" + x2 + " ";
            s += "DN0 ";
            s += "Z2EN0 ";
            s += "CORD0";

            pSide1.Add(s);
        }

        /// <summary>
        /// Builds a saw cut along Y from y1 to y2 at x, with the same width rule as the X variant.
        /// </summary>
        void AddSawY(double x, double y1, double y2, double wid, double dep, ToolCorrection corr, Saw tool)
        {
            string s;
            s = "W#1051{ ";
            s += "::WT2 WS=" + (cnt++) + " ";
            s += "#8098=lame.tmcr ";
            s += "#6=1 ";
            s += "#8503=" + (wid > tool.Thk ? wid.FormatUni(1) : "") + " ";
            s += "#8509=1 ";
            s += "#8510=" + x.FormatUni(1) + " ";
            s += "#8511=" + y1.FormatUni(1) + " ";
            s += "#8512=" + (-dep).FormatUni(1) + " ";
            s += "#8514=1 ";
            s += "#8515=1 ";
            s += "#8516=" + tool.Tool + " ";
            s += "#8518=" + y2.FormatUni(1) + " ";
            s += "#8525=" + (int)corr + " ";
            s += "#8526=0 ";
            s += "#8527=0 ";
            s += "}W";

            pSide1.Add(s);
        }

        /// <summary>
        /// Builds a saw cut between two points from x1, y1 to x2, y2.
        /// </summary>
        void AddSawXY(double x1, double y1 , double x2 , double y2 , double wid , double dep , ToolCorrection corr , Saw tool)
        {            
            string s;
            s = "W#1052{ ::WT2 ";
            s += "WS=6 ";
            s += "#8098=lame.tmcr ";
            s += "#6=1 ";
            s += "#8503=" + (wid > tool.Thk ? wid.FormatUni(1) : "") + " ";
            s += "#8504=subang ";
            s += "#8508=0 ";
            s += "#8509=2 ";
            s += "#8510=" + x1.FormatUni(1) + " ";
            s += "#8511=" + y1.FormatUni(1) + " ";
            s += "#8512=10 ";
            s += "#8514=1 ";
            s += "#8515=1 ";
            s += "#8516=" + tool.Tool + " ";
            s += "#8517=" + x2.FormatUni(1) + " ";
            s += "#8518=" + y2.FormatUni(1) + " ";
            s += "#8525=" + (int)corr + " ";
            s += "#8526=0 ";
            s += "#8527=0 ";
            s += "#8531=0 ";
            s += "#8532=0 ";
            s += "#8533=1 ";
            s += "#8535=0 ";
            s += "}W";

            pSide1.Add(s);
        }

        /// <summary>
        /// Writes a row of holes along X without a WS field, so cnt is not changed; it is also used
        /// for horizontal holes after their coordinates are remapped.
        /// </summary>
        void HoleRepeatX(MtcHole hole, List<string> list, Drill drill)
        {
            var s = "W#1002{ ::WT2 ";
            s += "#8020=" + hole.xm.FormatUni(1) + " "; // xmm
            s += "#8021=" + hole.ym.FormatUni(1) + " "; // ymm
            s += "#8098=repeatx.tmcr ";  // program
            s += "#6=2 "; // horizontal
            s += "#8132=1 "; // add to previous
            s += "#8510=100 ";
            s += "#8511=500 ";
            // A zero pitch is written as 1.
            s += "#8512=" + (hole.dx == 0 ? "1" : hole.dx.FormatUni(1)) + " "; // repeat X
            s += "#8513=50 ";
            s += "#8514=-" + hole.dep.FormatUni(1) + " "; // depth
            s += "#8515=" + GetVerModus(hole.ver_modus) + " "; // VM
            s += "#8516=" + hole.dia.FormatUni(1) + " "; // tool
            // The hole count is clamped to at least 1, e.g. rep 0 gives 1 and rep 5 gives 5.
            s += "#8517=" + (hole.rep < 1 ? 1 : hole.rep) + " "; // no holes
            // #8520 is added only when the drill's VZ is positive; otherwise only spaces are
            // written.
            s += (drill.VZ > 0 ? " #8520=" + drill.VZ.FormatUni() : "") + " "; // TCC
            s += "#8525=" + GetVerModus(hole.ver_modus) + " "; // smer 1 ali 2
            s += "#8526=1 ";
            s += "#8528=0 ";
            s += "}W";
            list.Add(s);
        }

        /// <summary>
        /// Writes a row of holes along Y, using dy as the pitch and the same count and VZ rules as
        /// HoleRepeatX.
        /// </summary>
        void HoleRepeatY(MtcHole hole, List<string> list, Drill drill)
        {
            var s = "W#1004{ ::WT2 ";
            s += "#8021=" + hole.ym.FormatUni(1) + " "; // ymm
            s += "#8020=" + hole.xm.FormatUni(1) + " "; // xmm
            s += "#8098=repeaty.tmcr ";  // program
            s += "#6=2 "; // horizontal
            s += "#8132=1  "; // add to previous
            s += "#8510=100 ";
            s += "#8511=500 ";
            s += "#8512=" + hole.dy.FormatUni(1) + " "; // repeat Y
            s += "#8513=50 ";
            s += "#8514=-" + hole.dep.FormatUni(1) + " "; // depth
            s += "#8515=" + GetVerModus(hole.ver_modus) + " "; // VM
            s += "#8516=" + hole.dia.FormatUni(1) + " "; // tool
            s += "#8517=" + (hole.rep < 1 ? 1 : hole.rep) + " "; // no holes
            s += (drill.VZ > 0 ? " #8520=" + drill.VZ.FormatUni(1) : "") + " "; // TCC
            s += "#8525=" + GetVerModus(hole.ver_modus) + " "; // smer 1 ali 2
            s += "#8526=1 ";
            s += "#8528=0 ";
            s += "}W";
            list.Add(s);
        }

        /// <summary>
        /// Writes a single vertical hole with its own WS number, diameter, negated depth and mode
        /// code.
        /// </summary>
        void AddHole(MtcHole hole, List<string> list, Drill drill)
        {
            var s = "W#81{ ::WTp ";
            s += "WS=" + (cnt++).ToString() + " ";
            s += "#8015=0 ";
            s += "#1=" + hole.xm.FormatUni(1) + " ";
            s += "#2=" + hole.ym.FormatUni(1) + " ";
            s += "#3=-" + hole.dep.FormatUni(1) + " ";
            s += "#1002=" + hole.dia.FormatUni(1) + " ";
            // #2005 is added only when the drill's VZ is positive.
            s += drill.VZ > 0 ? " #2005=" + drill.VZ.FormatUni(1) + " " : " ";
            s += "#1001=" + GetVerModus(hole.ver_modus) + " ";
            s += "}W";

            list.Add(s);
        }
    }
}
