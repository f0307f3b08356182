/*
 * Exports the edge holes of collected panels to a GannoMat .mdb file through AdoConvert. Callers
 * add Mtc panels with AddMtc, then call ConvertMtc2Ganno, which picks the file name, fills
 * progList with GannomatProg records using PrepareData or, when SetFields is on,
 * PrepareDataSetFields, and hands the list to AdoConvert. Both preparers group each panel's holes
 * by edge direction, use CheckXpXm and CheckYpYm to test whether opposite edges carry identical
 * holes, create programs with AddPrg, append holes with AddHole and store program names in the
 * element's EInfo. The hasItems and writeCncList fields are shared by the preparers, AddPrg and
 * AddHole.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Text;
using AlsaZo;
using VelraLin;
using ElvoRix;
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using LanguageSupport = VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// One GannoMat program: its name, description, part size l, w, t, and its holes as one string
    /// of x#dia#z#dep entries separated by ';'. For a main program, main is true and left and right
    /// point to the side programs it combines; only PrepareDataSetFields sets those links.
    /// </summary>
    class GannomatProg
    {
        public bool main;
        public int id;
        public GannomatProg left, right;
        public string prg_name, desc;
        public double l, w, t;
        public string holes;

        public GannomatProg()
        {
            prg_name = "";
            desc = "";
            holes = "";
        }
    }

    /// <summary>
    /// Settings for the GannoMat export: WorkingLength is the largest hole coordinate AddHole
    /// accepts, SetFields picks PrepareDataSetFields over PrepareData, and Type and SetFields are
    /// both passed on to AdoConvert.
    /// </summary>
    public class CncSettingsGannoMatIndex : CncSettingsBase
    {
        #region Properties

        [System.ComponentModel.Category("GannoMat")]
        public GannomatTypes Type { get; set; }

        [AdvProperyGridControl.UseCheckBox]
        [LanguageSupport.DisplayNameEx("SetFields"), LanguageSupport.DescriptionEx("SetFields")]
        [System.ComponentModel.Category("GannoMat")]
        public bool SetFields { get; set; }

        [System.ComponentModel.Category("GannoMat")]
        public double WorkingLength { get; set; }

        [LanguageSupport.CategoryEx("GannoMat"), LanguageSupport.DescriptionEx("DowelLength"), LanguageSupport.DisplayNameEx("DowelLength")]
        public double DowelLength { get; set; }

        [LanguageSupport.CategoryEx("GannoMat"), LanguageSupport.DisplayNameEx("DowelOutstanding")]
        [LanguageSupport.DescriptionEx("DowelOutstanding")]
        public double DowelOutstanding { get; set; }


        #endregion

        #region Administrator

        public CncSettingsGannoMatIndex()
            : base()
        {

        }

        /// <summary>
        /// Gives GannoMat Index, plus " - " and the description only when one is set.
        /// </summary>
        public override string ToString()
        {
            string txt = "GannoMat Index";
            if (!string.IsNullOrEmpty(this.Description))
            {
                txt += " - ";
                txt += this.Description;
            }
            return txt;
        }

        /// <summary>
        /// Defaults set AutoNutFalz, AutoFormatting and AutoCutting to false, limit the export to
        /// horizontal holes with a diameter 8 entry, write into a fixed folder without subfolders
        /// and start WorkingLength at 1300.
        /// </summary>
        internal override void SetDefaultSettings()
        {
            base.SetDefaultSettings();
            WorkingLength = 1300;
            AutoNutFalz = false;
            AutoFormatting = false;
            AutoCutting = false;
            CncListInfo = "M";
            SetFields = true;

            Path = "C:\\GannoMat\\";
            // Directory.CreateDirectory does not fail when the folder already exists, so repeated
            // calls only ensure it is there.
            System.IO.Directory.CreateDirectory(Path);
            SaveToSubFolderType = SubFolderTypes.None;

            this.HolesFilter = HoleFilters.HorizontalHoles;
            this.HorDiameters.Add(new Diameter(8));


        }

        internal override void AddDefaultTools()
        {
        }

        #endregion
    }

    public class GannoMatIndex
    {
        private List<Mtc> mtcList;
        /// <summary>
        /// Grows with every AddPrg call; nothing here clears it, so repeated conversions on one
        /// instance keep the earlier programs.
        /// </summary>
        private List<GannomatProg> progList;
        /// <summary>
        /// Set true by AddPrg; only PrepareDataSetFields resets and reads it.
        /// </summary>
        private bool writeCncList;
        /// <summary>
        /// Reset at the start of each panel and set true by AddHole; decides whether the panel's
        /// element info is written back.
        /// </summary>
        private bool hasItems;
        /// <summary>
        /// Read once from Cnc.Settings when the object is built, and null when those settings are
        /// of another type.
        /// </summary>
        private CncSettingsGannoMatIndex cncSettings = Cnc.Settings as CncSettingsGannoMatIndex;

        public GannoMatIndex()
        {
            mtcList = new List<Mtc>();
            progList = new List<GannomatProg>();
        }

        public void AddMtc(Mtc pMtc)
        {
            mtcList.Add(pMtc);
        }

        /// <summary>
        /// Returns without output when the dowel module check fails. The .mdb path is Path plus the
        /// chosen name; an error while preparing is only reported, and AdoConvert still runs with
        /// whatever programs progList holds by then.
        /// </summary>
        public void ConvertMtc2Ganno()
        {
            if (!Global.CopyProtection.IsRegistered(CopyProtectionModules.CncDowels, 5, true))
                return;

            string path = cncSettings.Path;
            string file_name = "XXX";

            string order = Global.Mgt == null ? "" : Global.Mgt.Order;
            string elem_file = Megacad.Call.GetCurrentFile();


            // sort glede na parameter
            if (cncSettings.SaveToSubFolderType == SubFolderTypes.SubfolderIsOrderName)
            {
                // The subfolder setting only chooses the file name here: the order name, else
                // Customer_Subject when either part is set, else the default XXX.
                if (!string.IsNullOrEmpty(order))
                    file_name = order;
                else if (Global.Mgt != null && (!string.IsNullOrEmpty(Global.Mgt.Customer) || !string.IsNullOrEmpty(Global.Mgt.Subject)))
                    file_name = Global.Mgt.Customer + "_" + Global.Mgt.Subject;
            }
            else
            {
                // Otherwise the current file's name without extension is used, keeping XXX when
                // there is none.
                if (!string.IsNullOrEmpty(elem_file))
                    file_name = System.IO.Path.GetFileNameWithoutExtension(elem_file);
            }

            try
            {
                if (cncSettings.SetFields == true)
                    PrepareDataSetFields();
                else
                    PrepareData();
            }
            catch(Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Error preparing data.\n" + exc.Message);
            }

            

            try
            {
                AdoConvert adoc = new AdoConvert();
                adoc.file_name = System.IO.Path.Combine(path, file_name) +".mdb";
                adoc.pList = progList;
                adoc.Convert(cncSettings.Type, cncSettings.SetFields);
            }
            catch(Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Error writing file MDB.\n" + exc.Message);
            }
        }

        /// <summary>
        /// Builds up to four side programs per panel, in the order XP (LE), XM (DE), YP (SP) and YM
        /// (HR). When CheckXpXm returns 1 the XP program, keyed XPXM, also serves the XM edge and
        /// no XM program is made; the same holds for YP and YM. first1 marks that the panel already
        /// has a program: the first one gets no suffix and MM as its edge code, later ones their
        /// suffix, so a panel with XP and YP holes gets fname and fnameSP.
        /// </summary>
        private void PrepareData()
        {
            string dbLE, dbDE, dbSP, dbHR, tmp;
            bool first1, first2, first3, first4, first5, one8x, has8, has8a, one8y, has8y;
            int xpxm, ypym;
            double pcLen, ys, zs, dia, dep;
            HorDirs hDir;
            GannomatProg pPrgLE = null, pPrgDE = null, pPrgSP = null, pPrgHR = null;

            for (int pIdx = 0; pIdx < mtcList.Count; pIdx++)
            {
                hasItems = false;
                first1 = false; // alt1
                first2 = true;
                first3 = true;
                first4 = true;
                first5 = true;
                one8x = false;
                one8y = false;

                has8 = false;
                has8a = false;
                has8y = false;

                dbHR = dbSP = dbDE = dbLE = "";



                // 0 means neither edge has holes, 1 identical holes on both edges, 2 any other
                // case.
                xpxm = CheckXpXm(mtcList[pIdx]);
                ypym = CheckYpYm(mtcList[pIdx]);
                pcLen = mtcList[pIdx].dol;
                UInt16 eid = Convert.ToUInt16(mtcList[pIdx].tst);
                ElvoRix.EInfo einfo = new ElvoRix.EInfo(eid);
                einfo.GetElemInfo();
                einfo.ResetMozData();


                if (xpxm == 1 || xpxm == 2)
                {
                    if (first1)
                        tmp = "LE";
                    else
                        tmp = "";

                    for (int i = 0; i < mtcList[pIdx].pListHoles.Count; i++)
                    {
                        MtcHole hole = mtcList[pIdx].pListHoles[i];
                        dia = hole.dia;
                        dep = hole.dep;
                        hDir = hole.hor_dir;

                        if (hDir == HorDirs.XP)
                        {
                            string key = "XP";
                            if (first2)
                            {
                                // The edge code is MM for the panel's first program and LE
                                // otherwise; with matching ends ERcncProg gets the same value.
                                einfo.ELcncProg = first1 ? "LE" : "MM";
                                if (xpxm == 1)
                                {
                                    key += "XM";
                                    einfo.ERcncProg = first1 ? "LE" : "MM";
                                }
                                pPrgLE = AddPrg(pIdx, tmp, key, mtcList[pIdx]);
                                dbLE = pPrgLE.prg_name;
                                first2 = false;
                                first1 = true;
                            }
                            // Diameter 8 is compared exactly; these flags only feed the four-sides
                            // warning below.
                            if (dia == 8)
                            {
                                one8x = true;
                                if (xpxm == 1)
                                    has8 = true;
                            }

                            ys = hole.ym;
                            zs = hole.zm;
                            // A hole beyond WorkingLength ends this edge's loop; holes added
                            // before it stay in the program.
                            if (AddHole(ys, dia, zs, dep, pPrgLE) == false)
                                break;

                            first1 = true; // u zacetku je first2=true in first1=false, a je bolje da je tukaj
                        }
                    }
                }

                // Runs only when the ends differ, because for 1 the XPXM program already covers
                // the XM holes.
                if (xpxm == 2)
                {
                    if (first1)
                        tmp = "DE";
                    else
                        tmp = "";

                    for (int i = 0; i < mtcList[pIdx].pListHoles.Count; i++)
                    {
                        MtcHole hole = mtcList[pIdx].pListHoles[i];
                        dia = hole.dia;
                        dep = hole.dep;
                        hDir = hole.hor_dir;

                        if (hDir == HorDirs.XM)
                        {
                            string key = "XM";
                            if (first3)
                            {
                                einfo.ERcncProg = first1 ? "DE" : "MM";
                                pPrgDE = AddPrg(pIdx, tmp, key, mtcList[pIdx]);
                                dbDE = pPrgDE.prg_name;
                                first3 = false;
                                first1 = true;
                            }
                            if (dia == 8)
                                has8 = true;

                            ys = hole.ym;
                            zs = hole.zm;
                            if (AddHole(ys, dia, zs, dep, pPrgDE) == false)
                                break;

                            first1 = true; // u zacetku je first3=true in first1=false, a je bolje da je tukaj
                        }
                    }
                }

                if (ypym == 1 || ypym == 2)
                {
                    if (first1)
                        tmp = "SP";
                    else
                        tmp = "";

                    for (int i = 0; i < mtcList[pIdx].pListHoles.Count; i++)
                    {
                        MtcHole hole = mtcList[pIdx].pListHoles[i];
                        dia = hole.dia;
                        dep = hole.dep;
                        hDir = hole.hor_dir;

                        if (hDir == HorDirs.YP)
                        {
                            string key = "YP";
                            if (first4)
                            {
                                einfo.EFcncProg = first1 ? "SP" : "MM";
                                if (ypym == 1)
                                {
                                    key += "YM";
                                    einfo.EBcncProg = first1 ? "SP" : "MM";
                                }
                                pPrgSP = AddPrg(pIdx, tmp, key, mtcList[pIdx]);
                                dbSP = pPrgSP.prg_name;
                                first4 = false;
                                first1 = true;
                            }
                            if (dia == 8)
                            {
                                has8y = true;
                                if (ypym == 1)
                                    one8y = true;
                            }

                            // Y-edge holes use xm measured from the panel's other end, dol - xm
                            // via MirrorValue.
                            ys = hole.xm;
                            zs = hole.zm;

                            ys = MirrorValue(ys, pcLen);

                            if (AddHole(ys, dia, zs, dep, pPrgSP) == false)
                                break;

                            first1 = true; // u zacetku je first4=true in first1=false, a je bolje da je tukaj
                        }
                    }
                }

                if (ypym == 2)
                {
                    if (first1)
                        tmp = "HR";
                    else
                        tmp = "";

                    for (int i = 0; i < mtcList[pIdx].pListHoles.Count; i++)
                    {
                        MtcHole hole = mtcList[pIdx].pListHoles[i];
                        dia = hole.dia;
                        dep = hole.dep;
                        hDir = hole.hor_dir;

                        if (hDir == HorDirs.YM)
                        {
                            string key = "YM";
                            if (first5)
                            {
                                einfo.EBcncProg = first1 ? "HR" : "MM";
                                pPrgHR = AddPrg(pIdx, tmp, key, mtcList[pIdx]);
                                dbHR = pPrgHR.prg_name;
                                first5 = false;
                                first1 = true;
                            }
                            if (dia == 8)
                                one8y = true;

                            ys = hole.xm;
                            zs = hole.zm;

                            ys = MirrorValue(ys, pcLen);

                            if (AddHole(ys, dia, zs, dep, pPrgHR) == false)
                                break;

                            first1 = true; // u zacetku je first5=true in first1=false, a je bolje da je tukaj
                        }
                    }
                }

                // The warning needs a diameter 8 hole on XP and on YP, plus either matching ends
                // or a diameter 8 hole on XM, and likewise matching long edges or a diameter 8
                // hole on YM.
                if (has8)
                {
                    if (one8x)
                    {
                        if (has8y)
                        {
                            if (one8y)
                                System.Windows.Forms.MessageBox.Show("Element " + einfo.PosKey + ":" + einfo.id.ToString() + ":" + einfo.ElemDesc + " ima moznike na vseh 4 straneh!");
                        }
                    }
                }

                // Names are collected in the order LE, DE, SP, HR; the first one is not written
                // here, and the second to fourth go to Cnc2, Cnc3 and Cnc4.
                List<string> alts = new List<string>();

                if (!string.IsNullOrEmpty(dbLE))
                    alts.Add(dbLE);
                if (!string.IsNullOrEmpty(dbDE))
                    alts.Add(dbDE);
                if (!string.IsNullOrEmpty(dbSP))
                    alts.Add(dbSP);
                if (!string.IsNullOrEmpty(dbHR))
                    alts.Add(dbHR);

                if (alts.Count > 1)
                    einfo.Cnc2 = alts[1];
                if (alts.Count > 2)
                    einfo.Cnc3 = alts[2];
                if (alts.Count > 3)
                    einfo.Cnc4 = alts[3];

                // Element info is written back only when at least one hole was added for this
                // panel.
                if (hasItems)
                {
                    einfo.AddCncMachine(cncSettings.CncListInfo);   // mpp normalna
                    einfo.ExChangeInfo();
                }
                

            }
        }

        /// <summary>
        /// Unlike PrepareData, makes one program for each edge that has holes, always with a fixed
        /// suffix (SP for YP, ZD for YM, LE for XP, DE for XM), and uses xm unmirrored on the Y
        /// edges. It then pairs the side programs under a MAIN program and, if needed, a MAIN2
        /// program, whose names go to Cnc1 and Cnc2. Side programs therefore enter progList before
        /// the main ones.
        /// </summary>
        private void PrepareDataSetFields()
        {
            bool first1, first2, first3, first4;
            int xpxm, ypym;
            double coor, ys, zs, dia, dep;
            HorDirs hDir;
            GannomatProg pPrgMAIN = null, pPrgMAIN2 = null, pPrgLE = null, pPrgDE = null, pPrgSP = null, pPrgZD = null;

            for (int pIdx = 0; pIdx < mtcList.Count; pIdx++)
            {
                hasItems = false;
                first1 = true;
                first2 = true;
                first3 = true;
                first4 = true;
                writeCncList = false;

                // The program references are reset per panel, so the pairing below sees only this
                // panel's programs.
                pPrgMAIN = null;
                pPrgMAIN2 = null;
                pPrgLE = null;
                pPrgDE = null;
                pPrgSP = null;
                pPrgZD = null;

                xpxm = CheckXpXm(mtcList[pIdx]);
                ypym = CheckYpYm(mtcList[pIdx]);
                double pleng = mtcList[pIdx].dol;
                UInt16 eid = Convert.ToUInt16(mtcList[pIdx].tst);
                ElvoRix.EInfo einfo = new ElvoRix.EInfo(eid);
                einfo.GetElemInfo();
                einfo.ResetMozData();


                if (ypym == 1 || ypym == 2)
                {
                    for (int i = 0; i < mtcList[pIdx].pListHoles.Count; i++)
                    {
                        MtcHole hole = mtcList[pIdx].pListHoles[i];
                        dia = hole.dia;
                        dep = hole.dep;
                        hDir = hole.hor_dir;

                        if (hDir == HorDirs.YP)
                        {
                            if (first3)
                            {
                                pPrgSP = AddPrg(pIdx, "SP", "YP", mtcList[pIdx]);
                                first3 = false;
                            }

                            coor = hole.xm;
                            zs = hole.zm;


                            // A failing hole ends the loop over both Y directions, not just the
                            // current one; the same applies to the X loop below.
                            if (AddHole(coor, dia, zs, dep, pPrgSP) == false)
                                break;
                        }

                        else if (hDir == HorDirs.YM)
                        {
                            if (first4)
                            {
                                pPrgZD = AddPrg(pIdx, "ZD", "YM", mtcList[pIdx]);
                                first4 = false;
                            }

                            coor = hole.xm;
                            zs = hole.zm;


                            if (AddHole(coor, dia, zs, dep, pPrgZD) == false)
                                break;
                        }
                    }
                }

                if (xpxm == 1 || xpxm == 2)
                {
                    for (int i = 0; i < mtcList[pIdx].pListHoles.Count; i++)
                    {
                        MtcHole hole = mtcList[pIdx].pListHoles[i];
                        dia = hole.dia;
                        dep = hole.dep;
                        hDir = hole.hor_dir;

                        if (hDir == HorDirs.XP)
                        {
                            if (first1)
                            {
                                pPrgLE = AddPrg(pIdx, "LE", "XP", mtcList[pIdx]);
                                first1 = false;
                            }

                            coor = hole.ym;
                            ys = hole.xm;
                            zs = hole.zm;

                            if (AddHole(coor, dia, zs, dep, pPrgLE) == false)
                                break;
                        }

                        else if (hDir == HorDirs.XM)
                        {
                            if (first2)
                            {
                                pPrgDE = AddPrg(pIdx, "DE", "XM", mtcList[pIdx]);
                                first2 = false;
                            }
                            coor = hole.ym;
                            ys = hole.xm;
                            zs = hole.zm;

                            if (AddHole(coor, dia, zs, dep, pPrgDE) == false)
                                break;
                        }
                    }
                }


                // LE becomes MAIN's left and DE its right.
                if (pPrgLE != null)
                {
                    pPrgMAIN = AddPrg(pIdx, "", "MAIN", mtcList[pIdx]);
                    pPrgMAIN.left = pPrgLE;
                }
                
                if (pPrgDE != null)
                {
                    if (pPrgMAIN == null)
                        pPrgMAIN = AddPrg(pIdx, "", "MAIN", mtcList[pIdx]);

                    pPrgMAIN.right = pPrgDE;
                }

                // ZD takes MAIN's left only when it creates MAIN; otherwise it opens MAIN2, even
                // when MAIN's left is free, e.g. DE plus ZD gives MAIN(right DE) and MAIN2(left
                // ZD).
                if (pPrgZD != null)
                {
                    if (pPrgMAIN == null)
                        pPrgMAIN = AddPrg(pIdx, "", "MAIN", mtcList[pIdx]);
                    else
                        pPrgMAIN2 = AddPrg(pIdx, "", "MAIN2", mtcList[pIdx]);

                    if (pPrgMAIN2 != null)
                        pPrgMAIN2.left = pPrgZD;

                    else
                        pPrgMAIN.left = pPrgZD;
                }

                // SP fills MAIN's right when free, otherwise MAIN2's right, creating MAIN2 if
                // needed; e.g. all four edges give MAIN(LE, DE) and MAIN2(ZD, SP), while only YP
                // and YM give a single MAIN(ZD, SP).
                if (pPrgSP != null)
                {
                    if (pPrgMAIN != null && pPrgMAIN.right == null)
                            pPrgMAIN.right = pPrgSP;
                    else if (pPrgMAIN == null)
                            pPrgMAIN = AddPrg(pIdx, "", "MAIN", mtcList[pIdx]);
                    else if (pPrgMAIN2 == null)
                        pPrgMAIN2 = AddPrg(pIdx, "", "MAIN2", mtcList[pIdx]);

                    if (pPrgMAIN2 != null && pPrgMAIN.right != pPrgSP)
                        pPrgMAIN2.right = pPrgSP;
                    else
                        pPrgMAIN.right = pPrgSP;
                }

                

                if (pPrgMAIN != null)
                    einfo.Cnc1 = pPrgMAIN.prg_name;
                if (pPrgMAIN2 != null)
                    einfo.Cnc2 = pPrgMAIN2.prg_name;

                // writeCncList comes from AddPrg and hasItems from AddHole, so a panel needs both
                // a program and at least one stored hole.
                if (this.writeCncList && hasItems)
                {
                    einfo.AddCncMachine(cncSettings.CncListInfo);   // mpp normalna
                    einfo.ExChangeInfo();
                }
                

            }
        }


        /// <summary>
        /// Each XP or XM hole becomes a key of formatted ym followed by formatted diameter. The
        /// result is 1 when both edges have the same count and every XP key occurs among the XM
        /// keys, e.g. diameter 8 holes at 32 and 96 on both ends. Matching does not use up XM keys,
        /// so two XP holes at one spot match one XM hole there plus any other XM hole.
        /// </summary>
        private int CheckXpXm(Mtc pMtc)
        {
            string line1, line2, tmp1, tmp2;
            bool hasItems = false, OneOne = true;
            List<string> list1 = new List<string>();
            List<string> list2 = new List<string>();

            MtcHole hole;
            HorDirs hDir;

            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                hole = pMtc.pListHoles[i];
                hDir = hole.hor_dir;

                if (hDir == HorDirs.XP)
                {
                    tmp1 = MtConvert.FormatUni(hole.ym);
                    tmp2 = MtConvert.FormatUni(hole.dia);
                    list1.Add(tmp1 + tmp2);
                    hasItems = true;
                }
                else if (hDir == HorDirs.XM)
                {
                    tmp1 = MtConvert.FormatUni(hole.ym);
                    tmp2 = MtConvert.FormatUni(hole.dia);
                    list2.Add(tmp1 + tmp2);
                    hasItems = true;
                }
            }

            if (list1.Count != list2.Count)
                OneOne = false;
            else
            {
                for (int i = 0; i < list1.Count; i++)
                {
                    line1 = list1[i];
                    if (list2.IndexOf(line1) == -1)
                    {
                        OneOne = false;
                        break;
                    }
                }
            }

            // 0 when neither edge has holes; 2 when only one edge has them or the keys differ.
            if (!hasItems)
                return 0;
            else if (OneOne)
                return 1;
            else
                return 2;
        }
        /// <summary>
        /// Same test as CheckXpXm for the YP and YM edges, keyed by xm; the keys use the raw xm,
        /// not the mirrored value PrepareData later writes.
        /// </summary>
        private int CheckYpYm(Mtc pMtc)
        {
            string line1, line2, tmp1, tmp2;
            bool hasItems = false, OneOne = true;
            List<string> list1 = new List<string>();
            List<string> list2 = new List<string>();

            MtcHole hole;
            HorDirs hDir;

            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                
                hole = pMtc.pListHoles[i];
                hDir = hole.hor_dir;

                if (hDir == HorDirs.YP)
                {
                    tmp1 = MtConvert.FormatUni(hole.xm);
                    tmp2 = MtConvert.FormatUni(hole.dia);
                    list1.Add(tmp1 + tmp2);
                    hasItems = true;
                }
                else if (hDir == HorDirs.YM)
                {
                    tmp1 = MtConvert.FormatUni(hole.xm);
                    tmp2 = MtConvert.FormatUni(hole.dia);
                    list2.Add(tmp1 + tmp2);
                    hasItems = true;
                }

            }

            if (list1.Count != list2.Count)
                OneOne = false;

            else
            {
                for (int i = 0; i < list1.Count; i++)
                {
                    line1 = list1[i];
                    if (list2.IndexOf(line1) == -1)
                    {
                        OneOne = false;
                        break;
                    }
                }
            }

            if (!hasItems)
                return 0;
            else if (OneOne)
                return 1;
            else
                return 2;
        }
        /// <summary>
        /// Creates a program, appends it to progList and sets writeCncList. MAIN2 is named from
        /// fname2 without a prefix; every other type uses fname plus the suffix, behind Custom01
        /// and a backslash when that prefix type is set, so a missing Custom01 leaves a leading
        /// backslash. The warning for equal fname and fname2 only informs, and the program is still
        /// made.
        /// </summary>
        private GannomatProg AddPrg(int idx, string suf, string type, Mtc pMtc)
        {
            string porel, grelem, elm;
            GannomatProg pProg = new GannomatProg();

            if (pMtc.fname2 == pMtc.fname)
                System.Windows.Forms.MessageBox.Show("Set parameters for second program name! Aditional character or addition value.");

            if (type == "MAIN2")
                pProg.prg_name = Path.GetFileNameWithoutExtension(pMtc.fname2) + suf;
            else
            {
                pProg.prg_name = Path.GetFileNameWithoutExtension(pMtc.fname) + suf;
                if (cncSettings.PrefixType == PrefixTypes.PrefixIsOrCustom01)
                {
                    string txt = "";
                    if (Global.Mgt != null && Global.Mgt.Custom01 != null)
                        txt = Global.Mgt.Custom01;
                    pProg.prg_name = txt + @"\" + pProg.prg_name;
                }
            }
            porel = pMtc.poz;
            if (cncSettings.Name2 == NameTypes.ElementNr)
                grelem = pMtc.st_elem;
            else
                grelem = pMtc.tst;
            elm = pMtc.elem;
            // Programs for the X ends take the width as length and the panel length as width,
            // since their hole coordinate is ym; all other programs keep dol as length.
            if (type == "XP" || type == "XM")
            {
                pProg.l = pMtc.sir;
                pProg.w = pMtc.dol;
            }
            else
            {
                pProg.l = pMtc.dol;
                pProg.w = pMtc.sir;
            }

            pProg.t = pMtc.deb;
            // Main programs leave the length out of the description, giving poz - grelem - type -
            // elem; side programs insert l before elem.
            pProg.main = type.StartsWith("MAIN");
            if (pProg.main)
                pProg.desc = porel + " - " + grelem + " - " + type + " - " + elm;
            else
                pProg.desc = porel + " - " + grelem + " - " + type + " - " + pProg.l +" - " + elm;



            progList.Add(pProg);
            writeCncList = true;
            
            return pProg;
        }
        /// <summary>
        /// Rejects a coordinate above WorkingLength with a message and false, which makes the
        /// callers stop that loop; a value equal to the limit passes. Accepted holes are appended
        /// as x#dia#z#dep, separated from earlier entries by ';', and set hasItems.
        /// </summary>
        private bool AddHole(double x, double dia, double z, double dep, GannomatProg pProg)
        {
            if (x > cncSettings.WorkingLength)
            {
                System.Windows.Forms.MessageBox.Show("Koordinata luknje presega mejo " + cncSettings.WorkingLength + " cm: " + pProg.desc);
                return false;
            }

            if (pProg.holes == null)
                pProg.holes = "";

            else if (pProg.holes != "")
                pProg.holes += ";";

            pProg.holes += MtConvert.FormatUni(x) + "#" + MtConvert.FormatUni(dia) + "#" + MtConvert.FormatUni(z) + "#" + MtConvert.FormatUni(dep, 2);
            hasItems = true;
            return true;
        }

        /// <summary>
        /// Distance from the other end, e.g. mirror_val 800 and val 32 give 768.
        /// </summary>
        private double MirrorValue(double val, double mirror_val)
        {
            return mirror_val - val;
        }

    }
}
