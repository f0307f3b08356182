/*
 * Turns one panel's machining lists, held by the Mtc object passed in, into text programs and
 * writes one .hop file per side. WriteCode is the entry point. It may turn the panel, then
 * SaveCode clears the per-file state, writes a header and runs a fixed series of passes over cuts,
 * holes, contours, subprogram calls, slots and connectors. Each pass appends lines to pCode and
 * deletes from the Mtc lists what it wrote. The plane and tool caches let the low-level Add
 * methods write a plane or tool change only when it differs, and HopsVer selects the macro variant
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using VelraLin;
using MelbeMex;

namespace Cnc3D {
    public class Hops {
        #region enums

        /// <summary>
        /// Each member's numeric value is written into the plane call, with Top to Right giving
        /// Ebene0() to Ebene4(), so reordering the members changes the output. Custom is never
        /// written by number: SetCustomWorkPlane writes EbeneF instead and only stores Custom as
        /// the current plane.
        /// </summary>
        private enum HopsPlanes {
            Top,
            Front,
            Left,
            Rear,
            Right,
            Custom
        }
        /// <summary>
        /// Each negative member is the Z-interpolating form of the positive member with the same
        /// magnitude. ProcessKontura sets lead-in and lead-out types with plain integers such as
        /// -2, 1 and 2, which match these values.
        /// </summary>
        enum LeadInOutTypes {
            None = 0,
            Linear = 1,
            Radial = 2,
            Lateral = 3,
            LinearWithoutCorrection = 4,
            RadialWithoutCorrection = 5,

            Linear_Z_interpolate = -1,
            Radial_Z_interpolate = -2,
            Linear_Z_interpolate_WithoutCorrection = -4,
            Radial_Z_interpolate_WithoutCorrection = -5
        }

        /// <summary>
        /// Selects which of the two macros AddClamexVerticalV6 and AddClamexVerticalV7 write.
        /// WriteClamex picks FrontBack for C 0 or 180 and LeftRight for every other C.
        /// </summary>
        private enum ClamexVerticalTypes {
            FrontBack,
            LeftRight
        }
        /// <summary>
        /// Selects the macro and the side flags in AddClamexHorizontalV6 and AddClamexHorizontalV7.
        /// WriteClamex maps C 0, 180, 90 and 270 to Front, Back, Right and Left.
        /// </summary>
        private enum ClamexHorizontalTypes {
            Left,
            Right,
            Front,
            Back
        }

        #endregion

        private const string EOL = "\r\n";
        private const string SEP = ",";

        private Mtc pMtc;
        /// <summary>
        /// Lines of the file being built. SaveCode clears it for every side and writes it out as a
        /// whole, one element per line.
        /// </summary>
        private List<string> pCode;
        /// <summary>
        /// Taken with an as-cast, so the constructor needs pMtcData.CncSettings to be a
        /// CncSettingsHops; any other profile gives null here, and the first setting read fails.
        /// </summary>
        private CncSettingsHops cncSettings;
        /// <summary>
        /// Static, so it is shared by all instances. It is reset to false at the start of each file,
        /// which means the WZF line for 2201 is written at most once per file.
        /// </summary>
        private static bool firstC = false;
        /// <summary>
        /// The plane last written. SaveCode resets it to Top for each file, so a contour on the top
        /// plane writes no plane call until a side plane has been used.
        /// </summary>
        private HopsPlanes currPlane;
        /// <summary>
        /// Tool last written by AddToolDrill or AddToolRouter; SaveCode starts it at "xx" for each
        /// file.
        /// </summary>
        private string currTool;
        /// <summary>
        /// Saw last written by AddToolSaw; SaveCode starts it at "yy" for each file.
        /// </summary>
        private string currSaw;
        private bool blok;
        private bool blokElem;
        /// <summary>
        /// Cleared by WriteHeader. It is set by AddSubPrograms, by the cut, hole, contour and slot
        /// passes, and by the evolution formatting. SaveCode writes a file only when it is true,
        /// and WriteCode reads it again after the last file.
        /// </summary>
        private bool hasItems;
        /// <summary>
        /// Worked out per file by WriteHoles from the dowel settings and the part's varnish
        /// materials, then read by HorHoleData.
        /// </summary>
        private bool insertDowels;

        /// <summary>
        /// Follows InsertDowels4x, which the constructor clears together with InsertDowels when the
        /// dowel module is not registered. It decides which pass drills vertical holes and whether
        /// the end call is written.
        /// </summary>
        public bool IsPowerPin { get { return cncSettings.InsertDowels4x; } }

        public Hops(Mtc pMtcData) {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsHops;
            pCode = new List<string>();

            blok = pMtc.cur_einfo.IsBlock();
            blokElem = pMtc.cur_einfo.IsBlockEl();

            // Options that are not licensed are switched off on the shared settings object itself,
            // so the change also affects every later reader of those settings.
            if (cncSettings.AutoMitter && !Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor5ax, 0, false))
                cncSettings.AutoMitter = false;
            if (cncSettings.Nesting && !Global.CopyProtection.IsRegistered(CopyProtectionModules.CncNesting, 0, false))
                cncSettings.Nesting = false;
            if (cncSettings.InsertDowels && !Global.CopyProtection.IsRegistered(CopyProtectionModules.CncDowels, 0, false)) {
                cncSettings.InsertDowels = false;
                cncSettings.InsertDowels4x = false;
            }
            if (cncSettings.Evolution && !Global.CopyProtection.IsRegistered(CopyProtectionModules.CncHopsEvolution, 0, false))
                cncSettings.Evolution = false;
        }

        #region Create code

        private void AddSubPrograms(string place) {
            // Without CNC data for the element there is nothing to call, and hasItems is left as
            // it was.
            if (pMtc.cnc_data == null)
                return;

            // Subprograms are written only into the first side's file.
            if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 2)
                return;

            string[] sub_pars;
            string s_params;

            // Every entry whose Command is exactly "S" and whose Place matches writes one CALL
            // line, in list order. The Parameters text is written unchanged, so any arguments must
            // already be in it.
            foreach (EinfoCncSetting element in pMtc.cnc_data) {
                // Places are compared without regard to case. "s" runs after the header and "e"
                // runs at the end.
                if (element.Command == "S" && place.ToUpper() == element.Place.ToUpper()) {
                    sub_pars = element.Parameters.Split(' ');
                    s_params = element.Parameters;
                    SubProgramData(s_params);
                    hasItems = true;
                }
            }
        }

        private void SubProgramData(string name) {
            // The name argument is the whole text after CALL, so it may already carry its own
            // argument list.
            pCode.Add("CALL " + name);
        }

        private void SubProgramData(string x, string y, string z, string name) {
            // The positions arrive already formatted; vertical calls from WriteSubPrograms pass Z
            // as a formatted 0.
            pCode.Add("CALL " + name + " ( VAL X:=" + x + ",Y:=" + y + ",Z:=" + z + ")");
        }

        private void WriteHeader(string name) {
            // Each file starts with hasItems false, so header lines alone never make a file worth
            // writing.
            hasItems = false;

            // Only the base name goes into NCNAME; for example, a path ending in 12-3.hop gives
            // 12-3.
            name = Path.GetFileNameWithoutExtension(name);

            // Only a version equal to 4.2 takes this short header; every other version takes the
            // longer one after else.
            if (cncSettings.HopsVer == 4.2) {
                pCode.Add(";BILD=");
                pCode.Add(";INFO=");
                pCode.Add(";WZGV=ROVERA");
                pCode.Add(";MASCHINE=NC1000");
                pCode.Add(";NCNAME=" + name);
                pCode.Add(";KOMMENTAR=");
                pCode.Add(";DX=0.000");
                pCode.Add(";DY=0.000");
                pCode.Add(";DZ=0.000");
                pCode.Add(";DIALOGDLL=Dialoge.Dll");
                pCode.Add(";DIALOGPROC=StandardFormAnzeigen");
                pCode.Add("VARS");
                // In 4.2 headers the Y offset is negated. Newer headers pass it unsigned, or as 0
                // when NullYoffset is set.
                pCode.Add("   LPX := " + pMtc.dol.FormatUni() + ";Länge");
                pCode.Add("   LPY := " + pMtc.sir.FormatUni() + ";Breite");
                pCode.Add("   LPZ := " + pMtc.deb.FormatUni() + ";Dicke");
                pCode.Add("START");
                pCode.Add("Rohteil (LPX,LPY,LPZ,0,3)");
                pCode.Add("CALL Anschlaege_Biesse ( VAL MODUS:=0,ANSCHLAGREIHE0:=2,ANSCHLAGREIHE1:=3,ANSCHLAGREIHE2:=0)");
                // For example, premikX 10 with nadmera_L 2 gives XO 12, and premikY 5 with
                // nadmera_S 1 gives YO -6. ZO is premikZ alone.
                pCode.Add("CALL Offset_Biesse ( VAL XO:=" + (pMtc.premikX + pMtc.nadmera_L).FormatUni() + ",YO:=" + (-(pMtc.premikY + pMtc.nadmera_S)).FormatUni() + ",ZO:=" + (pMtc.premikZ).FormatUni() + ")");
            } else {
                pCode.Add(";MAKROTYP=0");

                // The side number picks which picture file the header names: side 2 only for the
                // second side of a double-sided panel, and side 1 otherwise.
                short frontSide = 1;

                if (pMtc.SidesCount == MtcSides.DoubleSided && pMtc.CurrentSide == 2)
                    frontSide = 2;

                // The picture entry holds just the file name, without its folder. Without
                // CreateWmf the entry is left empty.
                if (cncSettings.CreateWmf)
                    pCode.Add(";BILD=" + Path.GetFileName(pMtc.GetFullCncFileName(frontSide, ".wmf")));
                else
                    pCode.Add(";BILD=");
                pCode.Add(";INFO=");
                pCode.Add(";WZGV=" + cncSettings.MachineSettings);
                // Version 6 and later get two extra header lines that older versions do not write.
                if (cncSettings.HopsVer >= 6)
                    pCode.Add(";WZGVCONFIG=");
                pCode.Add(";MASCHINE=HOLZHER");
                pCode.Add(";NCNAME=" + name);
                pCode.Add(";KOMMENTAR=");
                pCode.Add(";DX=0.000");
                pCode.Add(";DY=0.000");
                pCode.Add(";DZ=0");
                pCode.Add(";DIALOGDLL=Dialoge.Dll");
                pCode.Add(";DIALOGPROC=StandardFormAnzeigen");
                if (cncSettings.HopsVer >= 6)
                    pCode.Add(";DIALOGKIND=0");
                pCode.Add(";AUTOSCRIPTSTART=1");
                pCode.Add(";BUTTONBILD=");
                pCode.Add(";DIMENSION_UNIT=0");
                pCode.Add("VARS");
                // DX, DY and DZ are the names that the Fertigteil call below refers to, so the
                // panel size is written only here.
                pCode.Add("   DX := " + pMtc.dol.FormatUni() + ";*VAR*Dimension X");
                pCode.Add("   DY := " + pMtc.sir.FormatUni() + ";*VAR*Dimension Y");
                pCode.Add("   DZ := " + pMtc.deb.FormatUni() + ";*VAR*Dimension Z");

                // The _hhdata variables are written only when nesting is switched on in the
                // profile and is also requested for this panel.
                if (cncSettings.Nesting && pMtc.Nesting) {
                    // MAT_ROT is read as an integer with default 0, so a material without that
                    // entry counts as not rotatable, and any nonzero value counts as rotatable.
                    bool matRot = Convert.ToBoolean(Material.ReadInteger(pMtc.cur_einfo.Mat1key, "MAT_ROT", 0));

                    pCode.Add("   _hhdata_ArtNo := '" + pMtc.poz + "-" + pMtc.tst + "';*VAR*Part articel number / Werkstückartikelnummer");
                    pCode.Add("   _hhdata_Info := '" + pMtc.cur_einfo.Cnc1 + "';*VAR*Part information / Werkstückinformation");
                    pCode.Add("   _hhdata_Type := '" + pMtc.poz + "-" + pMtc.tst + "';*VAR*Part Type / Werkstücktypbezeichnung");
                    pCode.Add("   _hhdata_Material := '" + pMtc.cur_einfo.Mat1key + "';*VAR*Part material / Werkstückmaterialbezeichnung");
                    pCode.Add("   _hhdata_LabelPosX := -1;*VAR*Label position X / Etikettenposition X");
                    pCode.Add("   _hhdata_LabelPosY := -1;*VAR*Label position Y / Etikettenposition Y");
                    pCode.Add("   _hhdata_OrderID := '" + Global.Mgt.Order + "';*VAR*Order ID / Auftrags-ID");
                    pCode.Add("   _hhdata_OrderText1 := '" + Global.Mgt.Subject + "';*VAR*Free order text 1 / Freier Auftragstext 1");
                    pCode.Add("   _hhdata_OrderText2 := '';*VAR*Free order text 2 / Freier Auftragstext 2");
                    pCode.Add("   _hhdata_FreeText1 := '" + pMtc.cur_einfo.CncList + "';*VAR*Free text 1 / Freier Text 1");
                    pCode.Add("   _hhdata_FreeText2 := '" + pMtc.cur_einfo.PosKey + "';*VAR*Free text 2 / Freier Text 2");
                    pCode.Add("   _hhdata_FreeText3 := '" + pMtc.cur_einfo.ElemNr + "';*VAR*Free text 3 / Freier Text 3");
                    pCode.Add("   _hhdata_FreeText4 := '" + pMtc.cur_einfo.Remark + "';*VAR*Free text 4 / Freier Text 4");
                    pCode.Add("   _hhdata_FreeText5 := '" + pMtc.cur_einfo.Cnc1 + "';*VAR*Free text 5 / Freier Text 5");
                    pCode.Add("   _hhdata_FreeText6 := '" + pMtc.cur_einfo.Cnc2 + "';*VAR*Free text 6 / Freier Text 6");
                    pCode.Add("   _hhdata_FreeText7 := '';*VAR*Free text 7 / Freier Text 7");
                    pCode.Add("   _hhdata_FreeText8 := '';*VAR*Free text 8 / Freier Text 8");
                    pCode.Add("   _hhdata_FreeText9 := '';*VAR*Free text 9 / Freier Text 9");
                    pCode.Add("   _hhdata_FreeText10 := '';*VAR*Free text 10 / Freier Text 10");
                    pCode.Add("   _hhdata_EdgePicFrontLeft := '';*VAR*edge picture front left / Kantenbild vorne links");
                    pCode.Add("   _hhdata_EdgePicFrontRight := '';*VAR*edge picture front right / Kantenbild vorne rechts");
                    pCode.Add("   _hhdata_EdgePicBackLeft := '';*VAR*edge picture back left / Kantenbild hinten links");
                    pCode.Add("   _hhdata_EdgePicBackRight := '';*VAR*edge picture back right / Kantenbild hinten rechts");
                    pCode.Add("   _hhdata_InlayInside := '" + pMtc.cur_einfo.SFmat + "';*VAR*inlay inside / Belag innen");
                    pCode.Add("   _hhdata_InlayOutside := '" + pMtc.cur_einfo.SBmat + "';*VAR*inlay outside / Belag aussen");
                    pCode.Add("   _hhdata_EdgeDimRight := '';*VAR*edge thickness right / Kantenstärke rechts");
                    pCode.Add("   _hhdata_EdgeTypRight := '';*VAR*edge type right / Kantentyp rechts");
                    pCode.Add("   _hhdata_EdgePrgRight := '';*VAR*edge program right / Kantenprogramm rechts");
                    pCode.Add("   _hhdata_EdgeMatRight := '" + pMtc.rob.rd.mat + "';*VAR*edge material right / Kantenmaterial rechts");
                    pCode.Add("   _hhdata_EdgeSaumRight := '';*VAR*edge pre mill dim right / Kantenbesäumung rechts");
                    pCode.Add("   _hhdata_EdgeAddRight := '';*VAR*edge addidional right / Kantenzusatz rechts");
                    pCode.Add("   _hhdata_EdgeDimLeft := '';*VAR*edge thickness left / Kantenstärke links");
                    pCode.Add("   _hhdata_EdgeTypLeft := '';*VAR*edge type left / Kantentyp links");
                    pCode.Add("   _hhdata_EdgePrgLeft := '';*VAR*edge program left / Kantenprogramm links");
                    pCode.Add("   _hhdata_EdgeMatLeft := '" + pMtc.rob.rl.mat + "';*VAR*edge material left / Kantenmaterial links");
                    pCode.Add("   _hhdata_EdgeSaumLeft := '';*VAR*edge pre mill dim left / Kantenbesäumung links");
                    pCode.Add("   _hhdata_EdgeAddLeft := '';*VAR*edge addidional left / Kantenzusatz links");
                    pCode.Add("   _hhdata_EdgeDimBack := '';*VAR*edge thickness back / Kantenstärke hinten");
                    pCode.Add("   _hhdata_EdgeTypBack := '';*VAR*edge type back / Kantentyp hinten");
                    pCode.Add("   _hhdata_EdgePrgBack := '';*VAR*edge program back / Kantenprogramm hinten");
                    pCode.Add("   _hhdata_EdgeMatBack := '" + pMtc.rob.rz.mat + "';*VAR*edge material back / Kantenmaterial hinten");
                    pCode.Add("   _hhdata_EdgeSaumBack := '';*VAR*edge pre mill dim back / Kantenbesäumung hinten");
                    pCode.Add("   _hhdata_EdgeAddBack := '';*VAR*edge addidional back / Kantenzusatz hinten");
                    pCode.Add("   _hhdata_EdgeDimFront := '';*VAR*edge thickness front / Kantenstärke vorne");
                    pCode.Add("   _hhdata_EdgeTypFront := '';*VAR*edge type front / Kantentyp vorne");
                    pCode.Add("   _hhdata_EdgePrgFront := '';*VAR*edge program front / Kantenprogramm vorne");
                    pCode.Add("   _hhdata_EdgeMatFront := '" + pMtc.rob.rs.mat + "';*VAR*edge material front / Kantenmaterial vorne");
                    pCode.Add("   _hhdata_EdgeSaumFront := '';*VAR*edge pre mill dim front / Kantenbesäumung vorne");
                    pCode.Add("   _hhdata_EdgeAddFront := '';*VAR*edge addidional front / Kantenzusatz vorne");
                    pCode.Add("   _hhdata_WorkMode := '';*VAR*module work mode / Modulmodus");
                    pCode.Add("   _hhdata_Version := '1';*VAR*Version / Version");
                    // The minimum and maximum nest quantities are both the position quantity times
                    // the element quantity.
                    pCode.Add("   _hhdata_NestQuantityMin := " + (pMtc.PosQty * pMtc.ElemQty).FormatUni() + ";min. Quantity / Anzahl min.");
                    // For example, PosQty 2 and ElemQty 3 write 6 here and in the line above.
                    pCode.Add("   _hhdata_NestQuantityMax := " + (pMtc.PosQty * pMtc.ElemQty).FormatUni() + ";max. Quantity / Anzahl max.");
                    pCode.Add("   _hhdata_NestPriority := 0;Priority / Priorität");
                    // A material that may be rotated allows 90° nesting steps and has no grain
                    // direction.
                    pCode.Add("   _hhdata_NestStepAngle := " + (matRot ? "90" : "0") + ";StepAngle / Schrittwinkel");
                    pCode.Add("   _hhdata_NestGrainDirection := " + (matRot ? "0" : "1") + ";Grain direction / Faserrichtung");
                    pCode.Add("   _hhdata_NestMirror := 0;Mirror / Spiegeln");
                    pCode.Add("   _hhdata_NestTopBottomSide := 0;Top/Bottom Side / OberUnterSeite");
                    pCode.Add("   _hhdata_LabelID := '';label design / Etikettendesign");
                    // Commission takes the first customer in the list, or stays empty when the
                    // list has none.
                    pCode.Add("   _hhdata_Commission := '" + (Global.Mgt.CustomerList.Count > 0 ? Global.Mgt.CustomerList[0] : "") + "';Commission / Kommission");
                    pCode.Add("   _hhdata_Corpus := '';Corpus / Corpus");
                    pCode.Add("   _hhdata_BitPattern := '';bit-pattern 32 bit / Bitmuster 32 Bit");
                    pCode.Add("   _hhdata_AssignedMachine := '';assigned machine / zugewiesene Maschine");
                    pCode.Add("   _hhdata_Object := '" + pMtc.cur_einfo.ElemDesc + "';object / Objekt");
                    pCode.Add("   _hhdata_ObjectLength := '';object length / Objektlänge");
                    pCode.Add("   _hhdata_ObjectWidth := '';object width / Objektbreite");
                    pCode.Add("   _hhdata_ObjectDepth := '" + pMtc.deb.FormatUni() + "';object depth / Objekttiefe");
                    pCode.Add("   _hhdata_HopImage1 := '';image for label 1 /Bild für Etikett 1");
                    pCode.Add("   _hhdata_HopImage2 := '';image for label 2 /Bild für Etikett 2");
                    pCode.Add("   _hhdata_HopImage3 := '';image for label 3 /Bild für Etikett 3");
                    pCode.Add("   _hhdata_Name := '" + pMtc.poz + "-" + pMtc.tst + "-" + pMtc.cur_einfo.ElemDesc + "';name part / Bezeichnung Einzelteil");
                    pCode.Add("   _hhdata_Id := '';id (only numbers) / ID (nur Zahlen)");
                    pCode.Add("   _hhdata_Inlay := '';with inlay 0/1 / mit Belag 0/1");
                    pCode.Add("   _hhdata_OptimizationStatus := '';optimization status (only numbers) / Status der Optimierung (nur Zahlen)");
                    pCode.Add("   _hhdata_Count := '';count / Anzahl");
                }
                // START ends the variable block; everything after it is program.
                pCode.Add("START");

                string function;
                if (cncSettings.NullYoffset)
                    function = "Fertigteil";
                else
                    function = "Fertigteil";

                // For example, premikY 5 and nadmera_S 1 give 6 as the Y origin argument, while
                // NullYoffset writes 0 there.
                if (cncSettings.NullYoffset)
                    pCode.Add(function + " (DX,DY,DZ,0,0," + (pMtc.premikX + pMtc.nadmera_L).FormatUni() + ",0," + (pMtc.premikZ).FormatUni() + ",'',0,0,0)");
                else
                    pCode.Add(function + " (DX,DY,DZ,0,0," + (pMtc.premikX + pMtc.nadmera_L).FormatUni() + "," + (pMtc.premikY + pMtc.nadmera_S).FormatUni() + "," + (pMtc.premikZ).FormatUni() + ",'',0,0,0)");

                if (cncSettings.Nesting && pMtc.Nesting) {
                    // The label call uses the -1 label position variables written above, so it
                    // appears only in nested files.
                    pCode.Add("CALL HH_MarkLabel ( VAL POSX:=_hhdata_LabelPosX,POSY:=_hhdata_LabelPosY,ANGLE:=0,LASER:=0)");
                }
                // A ParkPosition of "-1" writes no park call. Only the macro name Park_V7 selects
                // that call; any other name, empty included, uses HH_Park with the same position
                // value.
                if (cncSettings.ParkPosition != "-1") {
                    if (!String.IsNullOrEmpty(cncSettings.ParkMacro) && cncSettings.ParkMacro == "Park_V7")
                        pCode.Add("CALL Park_V7 ( VAL MODE:=" + cncSettings.ParkPosition + ",POSX:=0,POSY:=0)");
                    else
                        pCode.Add("CALL HH_Park ( VAL PARK:=" + cncSettings.ParkPosition + ",X:=0,Y:=0)");
                }
            }
        }

        private string GetVerModus(VerModes modus) {
            // The enum value times ten is the TLF code. For example, mode 3 is sent as "30".
            return ((int)modus * 10).ToString();
        }

        private void VerHoleData(MtcHole pHole) {
            if (cncSettings.HopsVer == 4.2) {
                int mod1;
                int mod2;
                string sormod;
                string xms = pHole.xm.FormatUni();
                string yms = pHole.ym.FormatUni();
                string diam = pHole.dia.FormatUni();
                string depm = pHole.dep.FormatUni();
                // The drilling mode is turned into its TLF text first, so the filter below can
                // compare it as a string.
                string TLFmod = GetVerModus(pHole.ver_modus);
                string rpost = pHole.GetRepeatRaster().FormatUni();
                string rpovm = pHole.GetRepeatAngle().FormatUni();

                // The older macros take four positions per call. mod1 is the number of full calls
                // and mod2 the remainder. For example, rep 6 gives one call with four positions
                // and one call with two, where the unused slots are written as 0. rep 8 gives mod1
                // 2 and mod2 0, and the loop stops at i 2, so no empty third call is written.
                mod1 = pHole.rep / 4;
                mod2 = pHole.rep % 4;

                // Only modes 20 and 30 are passed through. Every other mode is sent as 0.
                if (TLFmod != "30" && TLFmod != "20")
                    TLFmod = "0";

                // The angle is compared as a formatted string, so only exact 0, ±180, ±90 or 270
                // match. Any other angle only shows a message, but the hole is still removed from
                // the list by the caller.
                if (rpovm == "0" || rpovm == "180" || rpovm == "-180") {
                    for (int i = 0; i <= mod1; i++) {
                        if (i == mod1 && mod2 == 0)
                            break;

                        sormod = "CALL _Bohgx_V4 ( ";
                        // In this macro Y is fixed and each slot gets an X stepped by dx from xm.
                        // For example, xm 32, dx 32 and rep 3 give one call with BIX 32, BIIX 64,
                        // BIIIX 96 and BIIIIX 0.
                        sormod += "VAL SPY:=" + yms + ",";
                        if (i < mod1) {
                            sormod += "BIX:=" + (pHole.xm + i * 4 * pHole.dx).FormatUni() + ",";
                            sormod += "BIIX:=" + (pHole.xm + (i * 4 + 1) * pHole.dx).FormatUni() + ",";
                            sormod += "BIIIX:=" + (pHole.xm + (i * 4 + 2) * pHole.dx).FormatUni() + ",";
                            sormod += "BIIIIX:=" + (pHole.xm + (i * 4 + 3) * pHole.dx).FormatUni() + ",";
                        } else {
                            sormod += "BIX:=" + (mod2 >= 1 ? (pHole.xm + i * 4 * pHole.dx).FormatUni() : "0") + ",";
                            sormod += "BIIX:=" + (mod2 >= 2 ? (pHole.xm + (i * 4 + 1) * pHole.dx).FormatUni() : "0") + ",";
                            sormod += "BIIIX:=" + (mod2 >= 3 ? (pHole.xm + (i * 4 + 2) * pHole.dx).FormatUni() : "0") + ",";
                            sormod += "BIIIIX:=0,";
                        }
                        sormod += "SPIEGELN:=0,";
                        sormod += "T:=" + depm + ",";
                        sormod += "D:=" + diam + ",";
                        sormod += "TLF:=" + TLFmod + ",";
                        sormod += "INKREMENT:=0)";

                        pCode.Add(sormod);
                    }
                } else if (rpovm == "90" || rpovm == "-90" || rpovm == "270") {
                    for (int i = 0; i <= mod1; i++) {
                        if (i == mod1 && mod2 == 0)
                            break;

                        sormod = "CALL _Bohgy_V4 ( ";
                        // Same layout as the X row, but with X fixed and the slots stepped along Y
                        // by dy.
                        sormod += "VAL SPX:=" + xms + ",";
                        if (i < mod1) {
                            sormod += "BIY:=" + (pHole.ym + i * 4 * pHole.dy).FormatUni() + ",";
                            sormod += "BIIY:=" + (pHole.ym + (i * 4 + 1) * pHole.dy).FormatUni() + ",";
                            sormod += "BIIIY:=" + (pHole.ym + (i * 4 + 2) * pHole.dy).FormatUni() + ",";
                            sormod += "BIIIIY:=" + (pHole.ym + (i * 4 + 3) * pHole.dy).FormatUni() + ",";
                        } else {
                            sormod += "BIY:=" + (mod2 >= 1 ? (pHole.ym + i * 4 * pHole.dy).FormatUni() : "0") + ",";
                            sormod += "BIIY:=" + (mod2 >= 2 ? (pHole.ym + (i * 4 + 1) * pHole.dy).FormatUni() : "0") + ",";
                            sormod += "BIIIY:=" + (mod2 >= 3 ? (pHole.ym + (i * 4 + 2) * pHole.dy).FormatUni() : "0") + ",";
                            sormod += "BIIIIY:=0,";
                        }
                        sormod += "SPIEGELN:=0,";
                        sormod += "T:=" + depm + ",";
                        sormod += "D:=" + diam + ",";
                        sormod += "TLF:=" + TLFmod + ",";
                        sormod += "INKREMENT:=0)";

                        pCode.Add(sormod);
                    }
                } else {
                    // The message appears once for each such hole, and no line is written for it.
                    MessageBox.Show("Not supported");
                }
            } else {
                // Newer versions write one call that carries the angle, raster and count, so no
                // grouping by four is needed.
                AddVerticalHole(pHole);
            }
        }

        private void HorHoleData(string xm, string ym, string zm, string dia, string dep, string ang, MtcHole pHole, int moznik, int lepilo) {
            // The string arguments are used only by the 4.2 grouped macros, which take Z, depth
            // and diameter from them and the positions from pHole. Newer versions read everything
            // from pHole.
            if (cncSettings.HopsVer == 4.2) {
                int mod1 = pHole.rep / 4;
                int mod2 = pHole.rep % 4;

                string sormod;
                // A hole along X has its row of positions along Y, so XP and XM use the HY macro,
                // and YP and YM use the HX macro. The slots follow the same grouping by four as
                // VerHoleData.
                if (pHole.hor_dir == HorDirs.XP || pHole.hor_dir == HorDirs.XM) {
                    for (int i = 0; i <= mod1; i++) {
                        if (i == mod1 && mod2 == 0)
                            break;

                        sormod = "CALL _BoGr_HY_V4 ( VAL ";
                        if (i < mod1) {
                            sormod += "BIY:=" + (pHole.ym + i * 4 * pHole.dy).FormatUni() + ",";
                            sormod += "BIIY:=" + (pHole.ym + (i * 4 + 1) * pHole.dy).FormatUni() + ",";
                            sormod += "BIIIY:=" + (pHole.ym + (i * 4 + 2) * pHole.dy).FormatUni() + ",";
                            sormod += "BIIIIY:=" + (pHole.ym + (i * 4 + 3) * pHole.dy).FormatUni() + ",";
                        } else {
                            sormod += "BIY:=" + (mod2 >= 1 ? (pHole.ym + i * 4 * pHole.dy).FormatUni() : "0") + ",";
                            sormod += "BIIY:=" + (mod2 >= 2 ? (pHole.ym + (i * 4 + 1) * pHole.dy).FormatUni() : "0") + ",";
                            sormod += "BIIIY:=" + (mod2 >= 3 ? (pHole.ym + (i * 4 + 2) * pHole.dy).FormatUni() : "0") + ",";
                            sormod += "BIIIIY:=0,";
                        }
                        sormod += "Z:=" + zm + ",";
                        sormod += "SPIEGELN:=0,";
                        sormod += "T:=" + dep + ",";
                        sormod += "D:=" + dia + ",";
                        // EBENE is 0 for the plus direction and 1 for the minus direction.
                        if (pHole.hor_dir == HorDirs.XP)
                            sormod += "EBENE:=0,";
                        else
                            sormod += "EBENE:=1,";
                        sormod += "INKREMENT:=0)";

                        pCode.Add(sormod);
                    }
                } else if (pHole.hor_dir == HorDirs.YP || pHole.hor_dir == HorDirs.YM) {
                    for (int i = 0; i <= mod1; i++) {
                        if (i == mod1 && mod2 == 0)
                            break;

                        sormod = "CALL _BoGr_HX_V4 ( VAL ";
                        if (i < mod1) {
                            sormod += "BIX:=" + (pHole.xm + i * 4 * pHole.dx).FormatUni() + ",";
                            sormod += "BIIX:=" + (pHole.xm + (i * 4 + 1) * pHole.dx).FormatUni() + ",";
                            sormod += "BIIIX:=" + (pHole.xm + (i * 4 + 2) * pHole.dx).FormatUni() + ",";
                            sormod += "BIIIIX:=" + (pHole.xm + (i * 4 + 3) * pHole.dx).FormatUni() + ",";
                        } else {
                            sormod += "BIX:=" + (mod2 >= 1 ? (pHole.xm + i * 4 * pHole.dx).FormatUni() : "0") + ",";
                            sormod += "BIIX:=" + (mod2 >= 2 ? (pHole.xm + (i * 4 + 1) * pHole.dx).FormatUni() : "0") + ",";
                            sormod += "BIIIX:=" + (mod2 >= 3 ? (pHole.xm + (i * 4 + 2) * pHole.dx).FormatUni() : "0") + ",";
                            sormod += "BIIIIX:=0,";
                        }
                        sormod += "Z:=" + zm + ",";
                        sormod += "SPIEGELN:=0,";
                        sormod += "T:=" + dep + ",";
                        sormod += "D:=" + dia + ",";
                        if (pHole.hor_dir == HorDirs.YP)
                            sormod += "EBENE:=0,";
                        else
                            sormod += "EBENE:=1,";
                        sormod += "INKREMENT:=0)";

                        pCode.Add(sormod);
                    }
                } else {
                    // Any other direction is drilled one position at a time by AddHorzB, with
                    // router 2201 called before the first such hole of the file. The ang argument
                    // is replaced by the hole's own angle.
                    ang = pHole.dir.AngleOfVector_XY().RadToDeg().FormatUni();

                    if (cncSettings.HopsVer == 4.2) {
                        if (!firstC) {
                            pCode.Add("WZF (2201,_VE,_V,_VA,_SD,_ANF)");
                            firstC = true;
                        }
                        AddHorzB(pHole);
                    }
                }
            } else {
                // Dowels along X use HY macros (V8 or older). Dowels along Y are only inserted
                // with power pin and V8. Everything else falls back to plain HorzB drilling
                // without a dowel.
                if (insertDowels && moznik == 1 && (pHole.hor_dir == HorDirs.XP || pHole.hor_dir == HorDirs.XM)) {
                    if (cncSettings.HopsVer >= 8) {
                        // In each version the dowel macros get the moznik and lepilo flags that
                        // WriteHoles worked out from the depth.
                        AddHorHoleDataDowelY_V8(pHole, moznik, lepilo);
                    } else {
                        AddHorHoleDataDowel(pHole, moznik, lepilo);
                    }
                } else if (insertDowels && IsPowerPin && moznik == 1 && (pHole.hor_dir == HorDirs.YP || pHole.hor_dir == HorDirs.YM)) {
                    if (cncSettings.HopsVer >= 8)
                        AddHorHoleDataDowelX_V8(pHole, moznik, lepilo);
                    else
                        AddHorzB(pHole);
                } else {
                    AddHorzB(pHole);
                }
            }
        }

        private bool CheckAddMeasure() {
            if (!cncSettings.MeasurePiece)
                return false;

            // For example, with sir 600 a hole at x 15, y 300 asks for measuring, while one at y
            // 595 does not, because it is only 5 from the edge.
            foreach (var hole in pMtc.pListHoles) {
                // Measuring is requested when a vertical hole, not drilled from below, lies within
                // 19 of the X origin and more than 10 away from both Y edges.
                if (hole.dir.z != 1 && hole.type == MtcHoleTypes.Vertical && hole.xm <= 19 && hole.ym > 10 && (pMtc.sir - hole.ym) > 10)
                    return true;
            }

            return false;
        }

        private void WriteHoles(bool corrHoles) {
            // firstHole is local, so the second WriteHoles call asks for 501 again; AddToolDrill
            // writes nothing when 501 is still the current tool.
            bool firstHole = false;

            // Unless the setting allows varnished parts, dowels are inserted only when neither
            // varnish material is set.
            if (cncSettings.InsertDowelsInVarnishedParts)
                insertDowels = cncSettings.InsertDowels;
            else
                insertDowels = cncSettings.InsertDowels && String.IsNullOrEmpty(pMtc.cur_einfo.VFmat) && String.IsNullOrEmpty(pMtc.cur_einfo.VBmat);

            for (int i = 0; i < pMtc.pListHoles.Count; i++) {
                MtcHole pHole = pMtc.pListHoles[i];

                // corrHoles picks one of two groups. SaveCode's first call writes only CorrHole
                // holes, before the contours; its second call writes the rest, after them.
                if (corrHoles && !pHole.CorrHole)
                    continue;
                if (!corrHoles && pHole.CorrHole)
                    continue;

                // With power pin, vertical holes are left for WriteVerticalHolesPowerPin, which is
                // written later with drill 502.
                if (pHole.type == MtcHoleTypes.Vertical && IsPowerPin)
                    continue;

                // Holes drilled from below are skipped here and stay in the list.
                if (pHole.dir.z == 1)
                    continue;

                DrillTable tabelDrills = cncSettings.Drills;
                // A plain drill needs exactly the hole's diameter and an empty Type. The universal
                // tool number is looked up as well, whether or not a plain drill exists.
                Drill dr = tabelDrills.FirstOrDefault(d => d.Dia == pHole.dia && String.IsNullOrEmpty(d.Type));
                string tool = cncSettings.Drills.GetToolNr(pHole.dia, "U");
                // A diameter with no plain drill but with a universal ("U") tool is re-typed as
                // Universal and left in the list for WriteUniversalHoles.
                if (dr == null && !String.IsNullOrEmpty(tool)) {
                    pHole.type = MtcHoleTypes.Universal;
                } else {
                    // The drill head 501 and the optional measuring call are written once, before
                    // the first hole that is not in direction C.
                    if (!firstHole && pHole.hor_dir != HorDirs.C) {
                        AddToolDrill("501");
                        if (CheckAddMeasure())
                            pCode.Add("CALL HH_MeaQuote_V2 ( VAL XQD:=24,XQM:=24)");
                        firstHole = true;
                    }

                    // Formatted once for the 4.2 macros, which take these strings; the newer calls
                    // format their values from pHole themselves.
                    string xms = pHole.xm.FormatUni();
                    string yms = pHole.ym.FormatUni();
                    string zms = pHole.zm.FormatUni();
                    string diam = pHole.dia.FormatUni();
                    string depm = pHole.dep.FormatUni();
                    string rpost = pHole.rep.ToString();

                    // Vertical and horizontal holes are written here. A hole of any other type
                    // except Universal reaches the deletion below with no line written.
                    if (pHole.type == MtcHoleTypes.Vertical) {
                        VerHoleData(pHole);
                    } else if (pHole.type == MtcHoleTypes.Horizontal) {
                        string angm = pHole.dir.AngleOfVector_XY().RadToDeg().FormatUni();

                        if (cncSettings.HopsVer == 4.2) {
                            HorHoleData(xms, yms, zms, diam, depm, angm, pHole, 0, 0);
                        } else {
                            int moznik = 0;
                            int lepilo = 0;
                            // The fractional part of the depth carries the dowel request for 8 mm
                            // holes. Depth 30.01 means dowel with glue and 30.99 means dowel
                            // without glue. Rounding to 5 places keeps floating-point residue from
                            // breaking the comparison.
                            double decimal_part = Math.Round(pHole.dep - Math.Floor(pHole.dep), 5);

                            if (pHole.dia == 8.0 && decimal_part == 0.01)
                            {
                                lepilo = 1;
                                moznik = 1;
                            }
                            else if (pHole.dia == 8.0 && decimal_part == 0.99)
                            {
                                lepilo = 0;
                                moznik = 1;
                            }
                            // A hole shallower than half the dowel length never gets a dowel,
                            // whatever its fraction says. For example, with dowel length 30, depth
                            // 14.01 stays a plain hole.
                            if (pHole.dep < cncSettings.DowelLength / 2) {
                                lepilo = 0;
                                moznik = 0;
                            }
                            HorHoleData(xms, yms, zms, diam, depm, angm, pHole, moznik, lepilo);
                        }
                    } else if (pHole.type == MtcHoleTypes.Universal) {
                        // Universal holes are not removed here. They must stay in the list for the
                        // universal pass.
                        continue;
                    }

                    // Each written hole is removed from the list. i is passed by reference so that
                    // the removal can keep the loop position in step.
                    pMtc.DeleteHole(ref i);
                    hasItems = true;
                }
            }
        }
        private void WriteVerticalHolesPowerPin() {
            if (!IsPowerPin)
                return;

            // firstHole restarts for this pass, so drill 502 is requested before its first hole
            // even when WriteHoles already wrote 501.
            bool firstHole = false;

            for (int i = 0; i < pMtc.pListHoles.Count; i++) {
                MtcHole pHole = pMtc.pListHoles[i];

                // Only vertical holes with dir.z not equal to -1 are written here.
                if (pHole.dir.z == -1 || pHole.type != MtcHoleTypes.Vertical)
                    continue;

                if (!firstHole) {
                    AddToolDrill("502");
                    firstHole = true;
                }

                if (pHole.type == MtcHoleTypes.Vertical)
                    VerHoleData(pHole);

                // Written holes are deleted, so the universal pass that follows does not see them.
                pMtc.DeleteHole(ref i);
                hasItems = true;
            }
        }

        /// <summary>
        /// Every hole still in the list is grouped, not only the Universal ones. Only Universal
        /// holes produce a line, but every hole this loop visits is removed.
        /// </summary>
        private void WriteUniversalHoles() {
            // Holes are grouped by diameter and vertical mode, so each group needs one tool.
            List<List<MtcHole>> elements = pMtc.pListHoles.GroupBy(h => new { h.dia, h.ver_modus }).Select(group => group.ToList()).ToList();

            foreach (var group in elements) {
                // A dummy start hole at x 0, y = panel width is put first so that the optimized
                // route starts at that corner. The loop starts at 1 to skip it.
                MtcHole prd = new MtcHole(pMtc.dol, pMtc.sir, pMtc.deb);
                prd.xm = 0;
                prd.ym = pMtc.sir;
                // Direction z 1 also makes the dir.z check below skip it wherever the route places
                // it, so it is never written or removed.
                prd.dir = new CVector3D(0, 0, 1);

                group.Insert(0, prd);

                Opt2 op = new Opt2(group);
                // Opt2 receives the group with the start hole first, and its result gives the
                // drilling order.
                List<MtcHole> zaporedje = op.Optimize();

                bool firstHole = true;
                string tool;

                for (int i = 1; i < zaporedje.Count; i++) {
                    MtcHole pHole = zaporedje[i];
                    // Holes drilled from below are skipped and stay in the list.
                    if (pHole.dir.z > 0)
                        continue;

                    // The tool is taken from the first hole actually drilled. All holes of a group
                    // share a diameter, so one tool call serves the whole group.
                    if (firstHole) {
                        tool = cncSettings.Drills.GetToolNr(pHole.dia, "U");
                        AddToolDrill(tool);
                        firstHole = false;
                    }

                    if (pHole.type == MtcHoleTypes.Universal)
                        AddHorzB(pHole);

                    // Remove deletes by reference, so the group order does not matter.
                    pMtc.pListHoles.Remove(pHole);
                }
            }

        }

        private void GetArcModus(MtcKonturaData pData, out ArcModus modus) {
            // A large arc is written with a negative radius. ArcDir 0 gives G03 and anything else
            // gives G02.
            modus.sign = pData.ArcLarge ? "-" : "";
            modus.code = pData.ArcDir == 0 ? "G03R" : "G02R";
        }

        private void SetWorkPlane(CVector3D dir = null) {
            HopsPlanes plane = HopsPlanes.Top;

            // null and the zero vector match none of the tests below, so both select Top.
            if (dir == null)
                dir = new CVector3D();

            if (dir.x == -1)
                plane = HopsPlanes.Left;
            else if (dir.x == 1)
                plane = HopsPlanes.Right;
            else if (dir.y == -1)
                plane = HopsPlanes.Front;
            else if (dir.y == 1)
                plane = HopsPlanes.Rear;

            // The plane call is written only on a change. Only the axis-aligned directions ±x and
            // ±y are recognized, and every other direction counts as Top.
            if (currPlane == plane)
                return;

            // For example, Left writes Ebene2(), and currPlane stays Left until another plane is
            // written.
            pCode.Add("Ebene" + ((int)plane).ToString() + "()");
            currPlane = plane;
        }

        private void SetCustomWorkPlane(CVector3D dir) {
            HopsPlanes plane = HopsPlanes.Custom;
            // x, y and z stay 0, so the custom plane always has its origin at zero.
            double x = 0, y = 0, z = 0, b = 0, c = 0;

            // b is the tilt away from the Z axis. For example, dir (0.7071, 0, 0.7071) gives b 45
            // and c 0.
            b = ((Math.Acos(Math.Abs(dir.z))).RadToDeg());
            // This changes the caller's vector: its z is zeroed and it is normalized.
            dir.z = 0;
            dir.Normalize();
            c = (dir.AngleOfVector_XY().RadToDeg());

            // The angles are written with three decimals; for example, direction (0, 0.6, 0.8)
            // gives b about 36.870.
            pCode.Add("EbeneF (" + x.FormatUni(1) + "," + y.FormatUni(1) + "," + z.FormatUni(1) + "," + b.FormatUni(3) + "," + c.FormatUni(3) + ",1,0)");

            // Custom never equals a plane that SetWorkPlane computes, so the next SetWorkPlane
            // call always writes its plane.
            currPlane = plane;
        }

        private void ProcessKontura(MtcKontura pKontura) {
            // Each contour is adjusted in place just before WriteKontura writes it. Depths are set
            // through SetAllZ, lead-in and lead-out types are chosen, and some contours change
            // type or shape.
            switch (pKontura.Type) {
                case KonturaTypes.IZREZ:
                    // Large cut-outs get an arc lead-in and are cut through with optional bridges.
                    // A circle no wider than twice the tool is cut as a circle path. Anything else
                    // becomes a rectangular pocket.
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean) {
                        if (pKontura.FormType != KonturaFormTypes.Circle) {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }

                        if (pKontura.FormType != KonturaFormTypes.Circle) {
                            EntryArc entry = new EntryArc();
                            // CuttingArcRad is a percentage of the tool radius. For example, 100
                            // with a tool diameter of 10 gives 100 × 10 / 200 = 5.
                            entry.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200;
                            entry.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
                            entry.preklop = cncSettings.CuttingOverlap;
                            entry.ravni = cncSettings.FormattingLinearLeadIn;
                            // The lead-in type -2 is set after AddLeadInOut, so it takes effect
                            // whatever AddLeadInOut set.
                            pKontura.AddLeadInOut(entry);

                            pKontura.LeadIn.Type = -2;
                        }

                        // The whole cut-out goes to the negated CuttingDep; for example, 21 gives
                        // -21. Bridges are added after the depth is set.
                        pKontura.SetAllZ(-cncSettings.CuttingDep);
                        if (cncSettings.CuttingAddBridges)
                            pKontura.AddBridges(false);

                    } else if (pKontura.FormType == KonturaFormTypes.Circle && pKontura[0].Dia <= 2 * pKontura.Tool.Dia) {
                        // A negative cutting depth setting is replaced by a fixed depth of 2.
                        pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                    } else {
                        // The type becomes POCKET, so WriteKontura treats the converted shape like
                        // any other pocket.
                        pKontura.Type = KonturaTypes.POCKET;
                        pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                        pKontura.ConvertToRectangleWithRadius();
                    }

                    break;
                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:
                    // Pockets are turned into rectangles with a radius, the shape that
                    // WriteKontura writes with the rectangular pocket macro.
                    pKontura.ConvertToRectangleWithRadius();
                    break;
                case KonturaTypes.OpenPocketContour:
                    // Only the lead-in changes; the depth and lead-out stay as they were.
                    pKontura.LeadIn.Type = 1; // oglatiEntry;
                    break;
                case KonturaTypes.FORMAT:
                    if (cncSettings.Nesting && pMtc.Nesting) {
                        pKontura.LeadIn.Type = -2; // okroglaEntry

                        // Small nested parts are left attached by the leave thickness. Medium or
                        // thick parts are cut in two steps, the first one down to 2 above the
                        // bottom. For example, deb 19 gives FirstDep 17.
                        if (pMtc.Area <= cncSettings.MinAreaFormattingLeave) {
                            pKontura.SetAllZ(cncSettings.MinAreaFormattingLeaveThk);
                        } else if (pMtc.Area <= cncSettings.MinAreaFormattingDouble || pMtc.deb >= cncSettings.MinThkFormattingDouble) {
                            pKontura.NoSteps = 2;
                            pKontura.FirstDep = pMtc.deb - 2;
                            pKontura.SetAllZ(-cncSettings.FormattingDep);
                        } else {
                            pKontura.SetAllZ(-cncSettings.FormattingDep);
                        }
                    } else {
                        // Outside nesting, the formatting contour gets lead-in type 2 and the full
                        // FormattingDep, with no steps.
                        pKontura.LeadIn.Type = 2;
                        pKontura.SetAllZ(-cncSettings.FormattingDep);
                    }

                    break;
                case KonturaTypes.FORMAT_CORRECTION:
                    pKontura.LeadIn.Type = 1; // oglatiEntry;

                    // A fresh LeadOut object replaces the old one, so no earlier lead-out values
                    // carry over.
                    pKontura.LeadOut = new LeadInOut();
                    pKontura.LeadOut.Type = 0; // exit none

                    pKontura.SetAllZ(-cncSettings.FormattingDep);

                    break;
                case KonturaTypes.OpenPocketCorrection:
                    pKontura.LeadIn.Type = 1; // oglatiEntry;

                    pKontura.LeadOut = new LeadInOut();
                    pKontura.LeadOut.Type = 0; // exit none
                    break;
                case KonturaTypes.BRAZDA:
                case KonturaTypes.SIDE_NUT:
                case KonturaTypes.EDGE_ROUTING:
                    // These types are written as they arrive, with no change to depth or lead.
                    break;
                case KonturaTypes.BRAZDA3:
                    pKontura.LeadIn.Type = 2;
                    break;
                case KonturaTypes.BRAZDA4:
                    pKontura.SetLargestItemFirst();
                    pKontura.SplitItem();

                    pKontura.LeadIn.Type = 2;
                    break;
                case KonturaTypes.UTOR:
                    // A single-item groove keeps whatever lead-in it already had.
                    if (pKontura.Count > 1) {
                        // Closed multi-item grooves start on their largest item, which is split so
                        // the lead-in can sit inside it.
                        if (pKontura.IsClosed()) {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();

                            pKontura.LeadIn.Type = -1;
                        } else  if (cncSettings.Evolution)
                            pKontura.LeadIn.Type = -1;
                        else
                            pKontura.LeadIn.Type = 1; // oglatiEntry;
                    }
                    break;
                default:
                    break;
            }
        }

        private void ProcessEvolutionFormatting() {
            // Only the first FORMAT contour is taken, and only when it is closed; it is replaced
            // by one _Format_V5 call.
            MtcKontura kontura = pMtc.pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);
            if (kontura == null)
                return;

            if (!kontura.IsClosed())
                return;

            // The whole contour list is passed, so the contour pass that follows sees only what
            // RemoveOuterAndCutItems leaves in it.
            kontura.RemoveOuterAndCutItems(pMtc.pListKontura);
            AddToolRouter(cncSettings.FormattingToolRect);
            AddFormatV5();
            hasItems = true;
        }

        private void WriteKontura() {
            double zg, zu;
            // zg_zac is set on each contour's first item and reused for that contour's pocket
            // depth.
            double zg_zac = 0;

            // WriteNut can call this method again, so the evolution formatting and
            // ProcessOpenPockets also run again each time it does.
            if (cncSettings.Evolution)
                ProcessEvolutionFormatting();

            pMtc.ProcessOpenPockets(cncSettings.Nesting);

            for (int j = 0; j < pMtc.pListKontura.Count; j++) {
                MtcKontura pKontura = pMtc.pListKontura[j];

                // Contours on the bottom side are skipped here and are not removed.
                if (pKontura.Side == Sides.BOT)
                    continue;

                // Processing comes just before writing, so the type, depths and leads used below
                // are the adjusted ones.
                ProcessKontura(pKontura);

                // A contour along ±x or ±y switches to that side plane; every other direction is
                // written on Top.
                SetWorkPlane(pKontura.Dir);

                for (int i = 0; i < pKontura.Count; i++) {
                    MtcKonturaData pArc = pKontura[i];

                    if (i == 0) {
                        // The router is requested on the first item only, and AddToolRouter writes
                        // nothing when the same tool is current.
                        AddToolRouter(pKontura.Tool.Key);
                        // On the top plane the start depth is measured from the top surface. For
                        // example, deb 19 and z1 10 give -9. On side planes z1 is used as it
                        // stands.
                        zg_zac = -(pMtc.deb - pArc.z1);
                        if (currPlane != HopsPlanes.Top)
                            zg_zac = pArc.z1;
                        // Only free-form contours get SP and EP lines; circles and rectangles are
                        // written by macros alone.
                        if (pKontura.FormType == KonturaFormTypes.Free)
                            AddStartPoint(pArc.x1, pArc.y1, zg_zac, pKontura);
                    }

                    // The circle depth is deb minus z1 as a positive number; for example, deb 19
                    // and z1 9 give 10. Cut-outs run a circular path, and other circles a circular
                    // pocket.
                    if (pKontura.FormType == KonturaFormTypes.Circle) {
                        if (pKontura.Type == KonturaTypes.IZREZ)
                            AddKreisbahn(pArc.PntCenter.x, pArc.PntCenter.y, pArc.Dia, pMtc.deb - pArc.z1);
                        else
                            AddKreistasche(pArc.PntCenter.x, pArc.PntCenter.y, pArc.Dia, pMtc.deb - pArc.z1);
                    } else if (pKontura.FormType == KonturaFormTypes.Rectangle && (pKontura.Type == KonturaTypes.POCKET || pKontura.Type == KonturaTypes.OpenPocket)) {
                        // The pocket depth is passed as a positive value, the negated start depth.
                        AddRechtEckTasche(pArc.PntCenter.x, pArc.PntCenter.y, pKontura.Pocket.Len, pKontura.Pocket.Wid, pArc.r, -zg_zac, pKontura.Tool.Dia, pKontura.Pocket.AngC);
                    } else if (!pKontura.IsHole()) {
                        if (pArc.type == MegaType.Line) {
                            // For example, a line from z1 -5 to z2 -8 gives zu -3 in newer
                            // versions.
                            zu = pArc.z2 - pArc.z1;
                            // HOPS 4.2 takes absolute Z from the top surface. Newer versions take
                            // the change of z along the segment.
                            if (cncSettings.HopsVer == 4.2)
                                zu = -(pMtc.deb - pArc.z2);
                            // The last argument 2 is written as the origin flag in version 5 and
                            // later; older versions leave it out.
                            AddLine(pArc.x2, pArc.y2, zu, 2);
                        } else if (pArc.type == MegaType.Arc) {
                            GetArcModus(pArc, out var modus);
                            zu = pArc.z2 - pArc.z1;
                            if (cncSettings.HopsVer == 4.2)
                                zu = -(pMtc.deb - pArc.z2);
                            AddArc(pArc.x2, pArc.y2, zu, modus, pArc.r, 2);
                        }
                    }

                    // The end point follows the final item and carries the lead-out type.
                    if (pArc == pKontura.Last() && pKontura.FormType == KonturaFormTypes.Free)
                        AddEndPoint(pKontura.LeadOut.Type, pKontura);
                }

                // Each written contour is removed. j is passed by reference so that the loop stays
                // aligned.
                pMtc.DeleteKontura(ref j);
                hasItems = true;
            }
        }

        private void WriteNut() {
            // Without AutoNutFalz the slot list is left untouched.
            if (!cncSettings.AutoNutFalz)
                return;

            Saw pSaw;
            MtcZaga pStran;
            bool firstNut = false;
            int mode_s;
            int mode_e;

            for (int i = 0; i < pMtc.pListNut.Count; i++) {
                pStran = pMtc.pListNut[i];
                if (pStran.Side == Sides.BOT)
                    continue;

                // The saw is chosen for each slot from the profile settings, so the slots in one
                // pass may use different saws.
                pSaw = pStran.GetSawTool(pMtc.CncSettings);

                mode_s = 0;
                mode_e = 0;

                // Open slot ends are extended. Closed ends use the saw mode instead and are
                // shortened by the saw diameter when that mode is 1.
                if (!pStran.ClosedStart) {
                    pStran.ExtendStart(cncSettings.NutFalzExtension);
                } else {
                    // SawMode is converted to a number. Only the value 1 makes LimitStart and
                    // LimitEnd shorten the cut below, and the mode is also sent as SPEGA or EPEGA
                    // when the slot goes to AddNutenFrei.
                    mode_s = Convert.ToInt16(cncSettings.SawMode);
                }

                if (!pStran.ClosedEnd)
                {
                    pStran.ExtendEnd(cncSettings.NutFalzExtension);
                }
                else
                {
                    mode_e = Convert.ToInt16(cncSettings.SawMode);
                }

                // AddToolSaw writes nothing when the saw is already current, so slots that use the
                // same saw produce no repeated tool calls.
                if (!firstNut)
                {
                    AddToolSaw(pSaw.Tool);
                    firstNut = false;
                }

                if (cncSettings.SlotScoring > 0) {
                    // A clone is scored so that limiting the scoring cut does not shorten the main
                    // cut.
                    MtcZaga pStranScor = pStran.Clone();

                    if (mode_s == 1) pStranScor.LimitStart(pSaw.Dia);
                    if (mode_e == 1) pStranScor.LimitEnd(pSaw.Dia);

                    // The scoring cut starts at deb, which AddCut writes as BH 0 with ESZ 2, and
                    // goes down only SlotScoring.
                    AddCut(pStranScor.xs, pStranScor.ys, pStranScor.xe, pStranScor.ye, pMtc.deb, -cncSettings.SlotScoring, 0, pStranScor.Corr, 0);
                }

                // A slot narrower than the saw blade is one straight cut. A wider slot goes to
                // _nuten_frei, which cuts the full width.
                if (pStran.Wid < pSaw.Thk) {
                    if (mode_s == 1) pStran.LimitStart(pSaw.Dia);
                    if (mode_e == 1) pStran.LimitEnd(pSaw.Dia);

                    // For example, a slot 4 wide with a blade 4.4 thick is this single cut, while
                    // an 8 wide slot goes to AddNutenFrei. The depth is negated here.
                    AddCut(pStran.xs, pStran.ys, pStran.xe, pStran.ye, pMtc.deb, -pStran.Dep, 0, pStran.Corr, 0);
                } else
                    AddNutenFrei(pStran, mode_s, mode_e);

                // A closed slot pocket added as a contour is written at once by running the
                // contour pass again.
                if(pStran.AddClosedNutPocket(pMtc.pListKontura)) {
                    WriteKontura();
                }

                // The slot is deleted after its pocket contour, if any, has been written.
                pMtc.DeleteNut(ref i);
                hasItems = true;
            }
        }

        private void WriteCut() {
            double dpom1, dpom2, dpom3;
            MtcCut pZaga;
            // firstCut is local to this pass, so MitterTool is requested once, before the first
            // cut written here.
            bool firstCut = false;

            for (int i = 0; i < pMtc.pListCut.Count; i++) {
                pZaga = pMtc.pListCut[i];
                // Angled cuts are written only when auto miter is enabled. Otherwise they stay in
                // the list.
                if (pZaga.AngA != 0 && !cncSettings.AutoMitter)
                    continue;

                if (!firstCut) {
                    AddToolSaw(cncSettings.MitterTool);
                    firstCut = true;
                }

                // Positive angles keep their direction and cut MiterCutThrough below. Negative
                // angles are reversed and cut along the slanted thickness plus 5. For example, deb
                // 19 at -45: 19 / 0.7071 + 5 ≈ 31.87, sent as -31.87.
                if (pZaga.AngA >= 0) {
                    // dpom2 becomes the KW tilt. A positive angle is negated, so AngA 45 gives
                    // -45; a negative angle is taken as pZaga.AngA after the cut is reversed.
                    dpom2 = (-pZaga.AngA);
                    dpom3 = Math.Cos(pZaga.AngA.DegToRad());
                    if (dpom3 != 0)
                        dpom1 = -cncSettings.MiterCutThrough;
                    else
                        dpom1 = 0;
                } else {
                    pZaga.Reverse();
                    dpom2 = pZaga.AngA;
                    dpom3 = Math.Cos(pZaga.AngA.DegToRad());
                    if (dpom3 != 0)
                        dpom1 = -pMtc.deb / dpom3 - 5.0;
                    else
                        dpom1 = 0;
                }

                // d is half the MitterTool's diameter, looked up in Routers by the tool key, and h
                // is deb plus the cut-through.
                double d = cncSettings.Routers[cncSettings.MitterTool].Dia / 2;
                double h = pMtc.deb + cncSettings.MiterCutThrough;

                // This is the half-chord of the blade circle at depth h, plus 20, and it is used
                // as the entry and exit extension. For example, d 100 and h 20: √(4000 - 400) + 20
                // = 80.
                double ext = Math.Sqrt(2 * h * d - h * h) + 20;

                // MitterScoring goes to AddCut as the scoring depth, which also sets its K flag;
                // pZaga.z decides whether BH is written as 0.
                AddCut(pZaga.xs, pZaga.ys, pZaga.xe, pZaga.ye, pZaga.z, dpom1, dpom2, pZaga.Corr, cncSettings.MitterScoring, ext);

                pMtc.DeleteCut(ref i);
                hasItems = true;
            }
        }

        private void WriteSubPrograms() {
            MtcHole pHole;
            string sx;
            string sy;

            for (int i = 0; i < pMtc.pListSubPrograms.Count; i++) {
                pHole = pMtc.pListSubPrograms[i];
                // Calls from below are skipped and stay in the list.
                if (pHole.dir.z == 1)
                    continue;

                sx = pHole.xm.FormatUni();
                sy = pHole.ym.FormatUni();

                // Vertical subprogram calls get Z 0. Horizontal ones get the hole's Z.
                if (pHole.type == MtcHoleTypes.Vertical)
                    SubProgramData(sx, sy, (0.0).FormatUni(), pHole.sub_program);
                else if (pHole.type == MtcHoleTypes.Horizontal)
                    SubProgramData(sx, sy, pHole.zm.FormatUni(), pHole.sub_program);

                // Every visited call is deleted, including one whose type is neither vertical nor
                // horizontal, which writes nothing.
                pMtc.DeleteSubProgram(ref i);
            }
        }

        private void WriteLamellos() {
            // Sorting comes first, so connectors are written in the order SortLamellosEx gives.
            pMtc.SortLamellosEx();

            for (int i = 0; i < pMtc.pListLamellos.Count; i++) {
                MtcLamello pLamello = pMtc.pListLamellos[i];

                // Connectors at AngA -90 are skipped and stay in the list.
                if (pLamello.AngA == -90)
                    continue;

                MaterialConnector pLamConn = Material.Create(pLamello.MatKey) as MaterialConnector;
                // A key that does not create a connector material is skipped and stays in the
                // list.
                if (pLamConn == null)
                    continue;

                // A material description containing "lamel" selects lamello slotting. Every other
                // connector is written as Clamex.
                if (pLamConn.Desc.ToLower().Contains("lamel")) {
                    WriteLamello(pLamello, pLamConn);
                } else {
                    WriteClamex(pLamello, pLamConn);
                }

                // Connectors are deleted even when the writer chosen above wrote nothing for them.
                pMtc.DeleteLamello(ref i);
            }
        }

        private void WriteClamex(MtcLamello pLamello, MaterialConnector matConn) {
            double angC;

            // The default 2 is kept for any depth other than 10 and 14.
            int cbType = 2;
            // Bisco and Clamex use different type codes for depths 10 and 14. Any other depth
            // keeps the default 2.
            if (matConn.Desc.ToLower().Contains("bisco")) {
                if(pLamello.dep == 10) {
                    cbType = 3;
                }
                else if(pLamello.dep == 14) {
                    cbType = 4;
                }
            } else {
                if(pLamello.dep == 10) {
                    cbType = 0;
                }
                else if(pLamello.dep == 14) {
                    cbType = 2;
                }
            }

            // HOPS 6 always uses type 3, whatever the material and depth.
            if (cncSettings.HopsVer == 6)
                cbType = 3;

            string cbTypeStr = cbType.ToString();

            // Both +90 and -90 count as vertical here, but WriteLamellos has already left -90 in
            // its list, so only +90 arrives.
            if (Math.Abs(pLamello.AngA) == 90) {
                // Rounding lets the exact comparisons with 0, 90, 180 and 270 work despite
                // floating-point residue.
                angC = pLamello.AngC.Round(5);
                // For vertical connectors, 0 and 180 both count as front/back. Every other angle
                // counts as left/right.
                if (angC == 0 || angC == 180) {
                    // Only version 6 exactly and version 7 or later write a macro. Any other
                    // version writes nothing for the connector, which is still deleted.
                    if (cncSettings.HopsVer >= 7)
                        AddClamexVerticalV7(ClamexVerticalTypes.FrontBack, pLamello, cbTypeStr);
                    else if (cncSettings.HopsVer == 6)
                        AddClamexVerticalV6(ClamexVerticalTypes.FrontBack, pLamello, cbTypeStr);
                } else {
                    if (cncSettings.HopsVer >= 7)
                        AddClamexVerticalV7(ClamexVerticalTypes.LeftRight, pLamello, cbTypeStr);
                    else if (cncSettings.HopsVer == 6)
                        AddClamexVerticalV6(ClamexVerticalTypes.LeftRight, pLamello, cbTypeStr);
                }
            } else if (pLamello.AngA == 0) {
                angC = pLamello.AngC.Round(5);
                // For flat connectors, angles other than 0, 90, 180 and 270 write nothing, but the
                // connector is still removed.
                if (angC == 0) {
                    if (cncSettings.HopsVer >= 7)
                        AddClamexHorizontalV7(ClamexHorizontalTypes.Front, pLamello, cbTypeStr);
                    else if (cncSettings.HopsVer == 6)
                        AddClamexHorizontalV6(ClamexHorizontalTypes.Front, pLamello, cbTypeStr);
                } else if (angC == 180) {
                    if (cncSettings.HopsVer >= 7)
                        AddClamexHorizontalV7(ClamexHorizontalTypes.Back, pLamello, cbTypeStr);
                    else if (cncSettings.HopsVer == 6)
                        AddClamexHorizontalV6(ClamexHorizontalTypes.Back, pLamello, cbTypeStr);
                } else if (angC == 90) {
                    if (cncSettings.HopsVer >= 7)
                        AddClamexHorizontalV7(ClamexHorizontalTypes.Right, pLamello, cbTypeStr);
                    else if (cncSettings.HopsVer == 6)
                        AddClamexHorizontalV6(ClamexHorizontalTypes.Right, pLamello, cbTypeStr);
                } else if (angC == 270) {
                    if (cncSettings.HopsVer >= 7)
                        AddClamexHorizontalV7(ClamexHorizontalTypes.Left, pLamello, cbTypeStr);
                    else if (cncSettings.HopsVer == 6)
                        AddClamexHorizontalV6(ClamexHorizontalTypes.Left, pLamello, cbTypeStr);
                }
            } else {
                // Tilted connectors, neither flat nor vertical, use the generic Clamex_V7 macro.
                AddClamexV7(pLamello);
            }
        }

        private void WriteLamello(MtcLamello pLamello, MaterialConnector matConn) {
            // The macro is built before the axis checks, so its contour exists even when nothing
            // ends up written.
            CncMacro lamela = CncMacro.CreateLamello(pLamello, cncSettings);
            double margin = 50.0;

            // Only AxisNo 5 and 3 write anything. Any other count writes nothing, and the caller
            // still deletes the connector.
            if (cncSettings.AxisNo == 5) {
                if (pLamello.AngA == 90) {
                    // A vertical lamello more than 50 from every edge is not supported on 5 axes.
                    // Only a message is shown, but the lamello is still removed by the caller.
                    if (pMtc.GetClosestEdgeSide(pLamello.PntCenter.x, pLamello.PntCenter.y, margin) == HorDirs.None) {
                        MessageBox.Show("Lamello in the middle not prepared.");
                        return;
                    }
                }

                AddToolRouter(cncSettings.LamelloNutTool);
                WriteLamelloClamex5ax(lamela, pLamello.AngC, pLamello.AngA);
            } else if (cncSettings.AxisNo == 3) {
                // On three axes, flat connectors follow the macro's contour, and vertical ones at
                // C 0 or 180, or at 90 or 270, are plunged with the matching saw. Other angles
                // write nothing, and C is compared exactly here, without rounding.
                if (pLamello.AngA == 0) {
                    AddToolRouter(cncSettings.LamelloNutTool);
                    WriteLamelloClamex3ax(lamela);
                } else if (pLamello.AngA == 90) {
                    if (pLamello.AngC == 0 || pLamello.AngC == 180) {
                        AddToolSaw(cncSettings.LamelloNutToolVerX);
                        // The 0.1 offset gives the saw call a nonzero length for a plunge cut at
                        // one point.
                        AddCut(pLamello.PntCenter.x, pLamello.PntCenter.y, pLamello.PntCenter.x + 0.1, pLamello.PntCenter.y, pMtc.deb, -pLamello.dep, 0, ToolCorrection.No, 0);
                    } else if (pLamello.AngC == 90 || pLamello.AngC == 270) {
                        AddToolSaw(cncSettings.LamelloNutToolVerY);
                        AddCut(pLamello.PntCenter.x, pLamello.PntCenter.y, pLamello.PntCenter.x, pLamello.PntCenter.y + 0.1, pMtc.deb, -pLamello.dep, 0, ToolCorrection.No, 0);
                    }
                }
            }
        }

        private void WriteLamelloClamex3ax(CncMacro lamela) {
            // The path starts at the first item's start point with origin flag 1, and each item
            // then adds a line to its end point, so the items are followed in list order.
            AddStartPoint(lamela.ListKontura[0].Items[0].PntStart.x, lamela.ListKontura[0].Items[0].PntStart.y, lamela.ListKontura[0].Items[0].PntStart.z, lamela.ListKontura[0], 1);

            foreach (var item in lamela.ListKontura[0].Items) {
                AddLine(item.PntEnd.x, item.PntEnd.y, item.PntEnd.z, 1);
            }

            // Lead-out 0 ends the path.
            AddEndPoint(0, lamela.ListKontura[0]);
        }

        private void WriteLamelloClamex5ax(CncMacro lamela, double angC, double angA) {
            // Horizontal lamellos are approached from the opposite side, so 180 is added and the
            // result is kept below 360. For example, 270 gives 90.
            if (angA != 90)
                angC += 180;

            if (angC >= 360)
                angC -= 360;

            // Every vector line repeats the same C and A angles, so the tool keeps one orientation
            // along the whole path.
            AddStartPointVector(lamela.ListKontura[0].Items[0].PntStart.x, lamela.ListKontura[0].Items[0].PntStart.y, lamela.ListKontura[0].Items[0].PntStart.z, angC, angA, lamela.ListKontura[0]);

            foreach (var item in lamela.ListKontura[0].Items) {
                AddLineVector(item.PntEnd.x, item.PntEnd.y, item.PntEnd.z, angC, angA);
            }

            AddEndPointVector();
        }

        #endregion

        private void SaveCode(string file_name) {
            // Resets the per-file state before each side is written. The tool and saw caches start
            // as "xx" and "yy", which match no tool number, so the first tool call of the file is
            // always written.
            currPlane = HopsPlanes.Top;
            pCode.Clear();
            currTool = "xx";
            currSaw = "yy";
            firstC = false;
            // The header clears hasItems and may add the label and park calls, which come before
            // any machining.
            WriteHeader(file_name);
            // The order of the passes matters. Each writer removes what it emitted from the panel
            // lists, so later passes only see what is left. Holes with a universal tool are
            // re-typed in WriteHoles and are picked up afterwards by WriteUniversalHoles.
            AddSubPrograms("s");
            WriteCut();
            WriteHoles(true);
            WriteKontura();
            // Returns to the top plane after the contours, which may have switched to a side
            // plane, because the following calls are written without setting a plane.
            SetWorkPlane(null);
            WriteSubPrograms();
            WriteHoles(false);
            WriteVerticalHolesPowerPin();
            WriteUniversalHoles();
            WriteNut();
            WriteLamellos();
            AddSubPrograms("e");

            // The end call follows the last pass and the closing subprograms, so it is the final
            // line of the file.
            if (IsPowerPin) {
                AddEndCAD();
            }

            try {
                // The file is written only if some pass set hasItems, so a side with nothing on it
                // produces no file.
                if (hasItems)
                    File.WriteAllLines(file_name, pCode.ToArray());
            }
            catch {
                // Any exception from the write shows only the file name, and WriteCode then goes
                // on to the next side.
                MessageBox.Show("Error writing file: " + file_name);
            }
        }

        public void WriteCode() {
            // A zero leave thickness is raised to 1 so that small nested parts keep a skin of
            // material instead of getting depth 0.
            if (cncSettings.MinAreaFormattingLeaveThk == 0)
                cncSettings.MinAreaFormattingLeaveThk = 1;

            // With power pin, a one-sided panel that has vertical holes is turned before the first
            // file is written.
            if(IsPowerPin && pMtc.HasVerticalHoles && pMtc.SidesCount != MtcSides.DoubleSided) {
                pMtc.TurnMtc();
            }

            // Side 1 gets its .hop file name from GetFullCncFileName.
            string fileName = pMtc.GetFullCncFileName(1, ".hop");

            SaveCode(fileName);

            // The second side is written only for double-sided panels and only without nesting.
            // The panel is turned, and it is also mirrored when the CNC data asks for it.
            if (pMtc.SidesCount == MtcSides.DoubleSided && !cncSettings.Nesting) {
                // The second file is written from what the first side's passes left in the lists,
                // such as holes from below and bottom-side contours and slots.
                pMtc.TurnMtc();
                pMtc.ResetNadmera();
                if (pMtc.GetCncDataMirror()) {
                    pMtc.MirrorMtc();
                    // The field is read again only when the panel was mirrored.
                    pMtc.field = pMtc.GetCncDataField();
                }
                fileName = pMtc.GetFullCncFileName(2, ".hop");

                SaveCode(fileName);
            }

            // This tests the flag left by the last SaveCode call. For double-sided panels that is
            // the second side.
            if (hasItems)
                pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }

        private void AddVerticalHole(MtcHole hole) {
            int smer = 1;
            // GetClosestEdgeSide is given MaxTolOffsetDistance plus TolOffset, so 30 and 2 give
            // 32. Only the results XM and YM change the reference.
            HorDirs side = hole.GetClosestEdgeSide(cncSettings.MaxTolOffsetDistance + cncSettings.TolOffset);

            if (side == HorDirs.XM) {
                // A hole near the far edge is measured from that edge, and ESXY tells the macro
                // which reference corner to use.
                hole.xm = pMtc.dol - hole.xm;
                // For example, dol 800 and xm 790 give xm 10. The hole object itself is changed,
                // and its caller deletes it right after.
                smer = 3;
            } else if (side == HorDirs.YM) {
                hole.ym = pMtc.sir - hole.ym;
                smer = 7;
            }

            // Version 8 and later take the V8 macro, which also accepts VONUNTEN; older versions
            // take V5.
            string version = cncSettings.HopsVer >= 8 ? "V8" : "V5";
            string s = "CALL _Rbohr_winkel_" + version + " ( VAL ";
            s += "SPX:=" + hole.xm.FormatUni(1) + ",";
            s += "SPY:=" + hole.ym.FormatUni(1) + ",";
            s += "WINKEL:=" + hole.GetRepeatAngle().FormatUni(1) + ",";
            s += "RASTER:=" + hole.GetRepeatRaster().FormatUni(1) + ",";
            s += "ANZAHL:=" + hole.rep + ",";
            // T gets a minus sign in front of the formatted depth, so the depth is passed as a
            // negative value.
            s += "T:=-" + hole.dep.FormatUni(1) + ",";
            s += "D:=" + hole.dia.FormatUni(1) + ",";
            s += "TLF:=" + GetVerModus(hole.ver_modus) + ",";
            s += "ABSTAND:=0,";
            s += "ESXY:=" + smer + ",";
            s += "ESD:=0";
            // VONUNTEN is 1 only when dir.z is exactly 1.
            if (cncSettings.HopsVer >= 8) {
                s += ",";
                s += "VONUNTEN:=" + (hole.dir.z == 1 ? "1" : "0");
            }
            s += ")";

            pCode.Add(s);
        }

        private void AddHorzB(MtcHole hole) {
            // angz is the elevation of the hole axis and angy is its heading in the XY plane.
            double angz = Math.Asin(hole.dir.z).RadToDeg();
            CVector3D dirXY = hole.dir.Clone();
            dirXY.z = 0;
            dirXY.Normalize();
            double angy = dirXY.AngleOfVector_XY().RadToDeg();
            double x = hole.xm;
            double y = hole.ym;

            // Writes rep positions in a row, so rep 0 writes nothing.
            for (int i = 0; i < hole.rep; i++) {
                string s = "HorzB (";
                s += x.FormatUni(3) + ",";
                s += y.FormatUni(3) + ",";
                s += hole.zm.FormatUni(3) + ",";
                s += hole.dia.FormatUni(1) + ",";
                // The depth is negated, and the columns after the two angles are fixed values.
                s += (-hole.dep).FormatUni(1) + ",";
                s += "0,";
                s += angz.FormatUni(3) + ",";
                s += angy.FormatUni(3) + ",";
                s += "1,";
                s += "0,";
                s += "0" + "," + "0" + ")";

                pCode.Add(s);

                // Each position is computed from the first hole instead of adding dx repeatedly,
                // so rounding errors do not accumulate.
                x = hole.xm + (i + 1) * hole.dx;
                y = hole.ym + (i + 1) * hole.dy;
            }

        }

        private void AddHorHoleDataDowel(MtcHole pHole, int moznik, int lepilo) {
            int mod1 = pHole.rep / 4;
            int mod2 = pHole.rep % 4;

            // Only holes along X are written; any other direction returns without a line.
            if (pHole.hor_dir != HorDirs.XP && pHole.hor_dir != HorDirs.XM)
                return;

            string sormod;
            for (int i = 0; i <= mod1; i++) {
                if (i == mod1 && mod2 == 0)
                    return;

                sormod = "CALL HH_DowelGr_HY ( VAL ";
                if (i < mod1) {
                    sormod += "BIY:=" + (pHole.ym + i * 4 * pHole.dy).FormatUni() + ",";
                    sormod += "BIIY:=" + (pHole.ym + (i * 4 + 1) * pHole.dy).FormatUni() + ",";
                    sormod += "BIIIY:=" + (pHole.ym + (i * 4 + 2) * pHole.dy).FormatUni() + ",";
                    sormod += "BIIIIY:=" + (pHole.ym + (i * 4 + 3) * pHole.dy).FormatUni() + ",";
                } else {
                    sormod += "BIY:=" + (mod2 >= 1 ? (pHole.ym + i * 4 * pHole.dy).FormatUni() : "0") + ",";
                    sormod += "BIIY:=" + (mod2 >= 2 ? (pHole.ym + (i * 4 + 1) * pHole.dy).FormatUni() : "0") + ",";
                    sormod += "BIIIY:=" + (mod2 >= 3 ? (pHole.ym + (i * 4 + 2) * pHole.dy).FormatUni() : "0") + ",";
                    sormod += "BIIIIY:=0,";
                }
                // Z, depth and diameter get one decimal, and the depth gets a minus sign in front.
                sormod += "Z:=" + pHole.zm.FormatUni(1) + ",";
                sormod += "SPIEGELN:=0,";
                sormod += "T:=-" + pHole.dep.FormatUni(1) + ",";
                sormod += "D:=" + pHole.dia.FormatUni(1) + ",";
                if (pHole.hor_dir == HorDirs.XP)
                    sormod += "EBENE:=0,";
                else
                    sormod += "EBENE:=1,";
                sormod += "INKREMENT:=0,";
                sormod += "ESY:=3,";
                sormod += "ESZ:=0,";
                // The USE flags switch off unused slots in the last call. For example, a remainder
                // of 2 gives USE2 1, USE3 0 and USE4 0.
                sormod += "USE2:=" + (i < mod1 || mod2 >= 2 ? "1" : "0") + ",";
                sormod += "USE3:=" + (i < mod1 || mod2 >= 3 ? "1" : "0") + ",";
                // In practice USE4 is 1 for full calls and 0 for the partial one, because the loop
                // returns before a call with remainder 0 could be written.
                sormod += "USE4:=" + (i < mod1 || mod2 == 0 ? "1" : "0") + ",";
                sormod += "BAKTIV:=1,";
                sormod += "LAKTIV:=" + lepilo.ToString() + ",";
                sormod += "DAKTIV:=" + moznik.ToString() + ",";
                sormod += "DUEBA:=" + cncSettings.DowelOutstanding.FormatUni(1) + ",";
                sormod += "LEIMZ:=" + cncSettings.GlueTime.FormatUni(2) + ",";
                sormod += "DUEBL:=" + cncSettings.DowelLength.FormatUni(1) + ",";
                sormod += "NUM1:=0,";
                sormod += "NUM2:=0,";
                sormod += "STR1:=''";

                sormod += ")";

                pCode.Add(sormod);
            }
        }
        private void AddHorHoleDataDowelY_V8(MtcHole pHole, int moznik, int lepilo) {
            string sormod;
            // The V8 macros take up to ten dowels per call. For example, rep 23 gives three calls
            // with 10, 10 and 3 dowels.
            int anz = (int)Math.Ceiling((double)pHole.rep / 10);
            int anzd = 1;

            // rep 0 makes anz 0, and nothing is written.
            for (int i = 0; i < anz; i++) {
                if (i + 1 < anz)
                    anzd = 10;
                else
                    anzd = pHole.rep - i * 10;

                sormod = "CALL HH_DowelGr_HY_V8 ( VAL ";
                // All ten positions are always written, even past rep in the last call, and
                // ANZAHL_DUEBEL tells the macro how many to use. For example, with rep 23 the
                // third call lists positions 20 to 29 with ANZAHL_DUEBEL 3.
                sormod += "BIY:=" + (pHole.ym + i * 10 * pHole.dy).FormatUni() + ",";
                sormod += "BIIY:=" + (pHole.ym + (i * 10 + 1) * pHole.dy).FormatUni() + ",";
                sormod += "BIIIY:=" + (pHole.ym + (i * 10 + 2) * pHole.dy).FormatUni() + ",";
                sormod += "BIIIIY:=" + (pHole.ym + (i * 10 + 3) * pHole.dy).FormatUni() + ",";
                sormod += "BVY:=" + (pHole.ym + (i * 10 + 4) * pHole.dy).FormatUni() + ",";
                sormod += "BVIY:=" + (pHole.ym + (i * 10 + 5) * pHole.dy).FormatUni() + ",";
                sormod += "BVIIY:=" + (pHole.ym + (i * 10 + 6) * pHole.dy).FormatUni() + ",";
                sormod += "BVIIIY:=" + (pHole.ym + (i * 10 + 7) * pHole.dy).FormatUni() + ",";
                sormod += "BIXY:=" + (pHole.ym + (i * 10 + 8) * pHole.dy).FormatUni() + ",";
                sormod += "BXY:=" + (pHole.ym + (i * 10 + 9) * pHole.dy).FormatUni() + ",";

                sormod += "Z:=" + pHole.zm.FormatUni(1) + ",";
                sormod += "SPIEGELN:=0,";
                sormod += "T:=-" + pHole.dep.FormatUni(1) + ",";
                sormod += "D:=" + pHole.dia.FormatUni(1) + ",";
                // EBENE is 0 for XP and 1 for XM, as in the grouped 4.2 horizontal macro.
                if (pHole.hor_dir == HorDirs.XP)
                    sormod += "EBENE:=0,";
                else
                    sormod += "EBENE:=1,";
                sormod += "INKREMENT:=0,";
                sormod += "ESY:=3,";
                sormod += "ESZ:=0,";
                sormod += "BAKTIV:=1,";
                sormod += "LAKTIV:=" + lepilo.ToString() + ",";
                sormod += "DAKTIV:=" + moznik.ToString() + ",";
                sormod += "DUEBA:=" + cncSettings.DowelOutstanding.FormatUni(1) + ",";
                sormod += "LEIMZ:=" + cncSettings.GlueTime.FormatUni(2) + ",";
                sormod += "DUEBL:=" + cncSettings.DowelLength.FormatUni(1) + ",";
                sormod += "NUM1:=0,";
                sormod += "NUM2:=0,";
                sormod += "STR1:='',";
                sormod += "ANZAHL_DUEBEL:=" + anzd.ToString();
                sormod += ")";

                pCode.Add(sormod);
            }
        }

        private void AddHorHoleDataDowelX_V8(MtcHole pHole, int moznik, int lepilo) {
            string sormod;
            int anz = (int)Math.Ceiling((double)pHole.rep / 10);
            int anzd = 1;

            for (int i = 0; i < anz; i++) {
                if (i + 1 < anz)
                    anzd = 10;
                else
                    anzd = pHole.rep - i * 10;

                sormod = "CALL HH_DowelGr_HX_V8 ( VAL ";
                // Same scheme along X with dx, for the YP and YM holes; rep 10 gives one call with
                // ANZAHL_DUEBEL 10.
                sormod += "BIX:=" + (pHole.xm + i * 10 * pHole.dx).FormatUni() + ",";
                sormod += "BIIX:=" + (pHole.xm + (i * 10 + 1) * pHole.dx).FormatUni() + ",";
                sormod += "BIIIX:=" + (pHole.xm + (i * 10 + 2) * pHole.dx).FormatUni() + ",";
                sormod += "BIIIIX:=" + (pHole.xm + (i * 10 + 3) * pHole.dx).FormatUni() + ",";
                sormod += "BVX:=" + (pHole.xm + (i * 10 + 4) * pHole.dx).FormatUni() + ",";
                sormod += "BVIX:=" + (pHole.xm + (i * 10 + 5) * pHole.dx).FormatUni() + ",";
                sormod += "BVIIX:=" + (pHole.xm + (i * 10 + 6) * pHole.dx).FormatUni() + ",";
                sormod += "BVIIIX:=" + (pHole.xm + (i * 10 + 7) * pHole.dx).FormatUni() + ",";
                sormod += "BIXX:=" + (pHole.xm + (i * 10 + 8) * pHole.dx).FormatUni() + ",";
                sormod += "BXX:=" + (pHole.xm + (i * 10 + 9) * pHole.dx).FormatUni() + ",";

                sormod += "Z:=" + pHole.zm.FormatUni(1) + ",";
                sormod += "SPIEGELN:=0,";
                sormod += "T:=-" + pHole.dep.FormatUni(1) + ",";
                sormod += "D:=" + pHole.dia.FormatUni(1) + ",";
                // EBENE is 0 for YP and 1 for YM, and the reference is ESX 1 instead of ESY 3.
                if (pHole.hor_dir == HorDirs.YP)
                    sormod += "EBENE:=0,";
                else
                    sormod += "EBENE:=1,";
                sormod += "INKREMENT:=0,";
                sormod += "ESX:=1,";
                sormod += "ESZ:=0,";
                sormod += "BAKTIV:=1,";
                sormod += "LAKTIV:=" + lepilo.ToString() + ",";
                sormod += "DAKTIV:=" + moznik.ToString() + ",";
                sormod += "DUEBA:=" + cncSettings.DowelOutstanding.FormatUni(1) + ",";
                sormod += "LEIMZ:=" + cncSettings.GlueTime.FormatUni(2) + ",";
                sormod += "DUEBL:=" + cncSettings.DowelLength.FormatUni(1) + ",";
                sormod += "NUM1:=0,";
                sormod += "NUM2:=0,";
                sormod += "STR1:='',";
                sormod += "ANZAHL_DUEBEL:=" + anzd.ToString();
                sormod += ")";

                pCode.Add(sormod);
            }
        }

        private void AddVerHoleDataX_V8(MtcHole pHole) {
            string xms = pHole.xm.FormatUni(1);
            string yms = pHole.ym.FormatUni(1);
            string diam = pHole.dia.FormatUni(1);
            string depm = pHole.dep.FormatUni(1);
            string TLFmod = GetVerModus(pHole.ver_modus);
            string rpost = pHole.GetRepeatRaster().FormatUni(1);
            string rpovm = pHole.GetRepeatAngle().FormatUni(1);
            int mod1;
            int mod2;
            string sormod;

            mod1 = pHole.rep / 4;
            mod2 = pHole.rep % 4;

            for (int i = 0; i <= mod1; i++) {
                if (i == mod1 && mod2 == 0)
                    break;

                // Same grouping by four as the 4.2 X-row macro, plus USE flags that switch off
                // empty slots and VONUNTEN 0.
                sormod = "CALL _Bohgx_V8 ( ";
                sormod += "VAL SPY:=" + yms + ",";
                if (i < mod1) {
                    sormod += "BIX:=" + (pHole.xm + i * 4 * pHole.dx).FormatUni() + ",";
                    sormod += "BIIX:=" + (pHole.xm + (i * 4 + 1) * pHole.dx).FormatUni() + ",";
                    sormod += "BIIIX:=" + (pHole.xm + (i * 4 + 2) * pHole.dx).FormatUni() + ",";
                    sormod += "BIIIIX:=" + (pHole.xm + (i * 4 + 3) * pHole.dx).FormatUni() + ",";
                } else {
                    sormod += "BIX:=" + (mod2 >= 1 ? (pHole.xm + i * 4 * pHole.dx).FormatUni() : "0") + ",";
                    sormod += "BIIX:=" + (mod2 >= 2 ? (pHole.xm + (i * 4 + 1) * pHole.dx).FormatUni() : "0") + ",";
                    sormod += "BIIIX:=" + (mod2 >= 3 ? (pHole.xm + (i * 4 + 2) * pHole.dx).FormatUni() : "0") + ",";
                    sormod += "BIIIIX:=0,";
                }
                sormod += "SPIEGELN:=0,";
                sormod += "T:=" + depm + ",";
                sormod += "D:=" + diam + ",";
                sormod += "TLF:=" + TLFmod + ",";
                sormod += "INKREMENT:=0,";
                sormod += "ESX:=1,";
                sormod += "ESZ:=0,";
                sormod += "USE2:=" + (i < mod1 || mod2 >= 2 ? "1" : "0") + ",";
                sormod += "USE3:=" + (i < mod1 || mod2 >= 3 ? "1" : "0") + ",";
                sormod += "USE4:=" + (i < mod1 || mod2 == 0 ? "1" : "0") + ",";
                sormod += "VONUNTEN:=0";
                sormod += ")";

                pCode.Add(sormod);
            }
        }

        private void AddVerHoleDataY_V8(MtcHole pHole) {
            string xms = pHole.xm.FormatUni(1);
            string yms = pHole.ym.FormatUni(1);
            string diam = pHole.dia.FormatUni(1);
            string depm = pHole.dep.FormatUni(1);
            string TLFmod = GetVerModus(pHole.ver_modus);
            string rpost = pHole.GetRepeatRaster().FormatUni(1);
            string rpovm = pHole.GetRepeatAngle().FormatUni(1);
            int mod1;
            int mod2;
            string sormod;

            mod1 = pHole.rep / 4;
            mod2 = pHole.rep % 4;

            for (int i = 0; i <= mod1; i++) {
                if (i == mod1 && mod2 == 0)
                    break;

                // The Y-row counterpart: X stays fixed, the slots step along Y by dy, and the
                // reference is ESY 1.
                sormod = "CALL _BOHGY_V8 ( ";
                sormod += "VAL SPX:=" + xms + ",";
                if (i < mod1) {
                    sormod += "BIY:=" + (pHole.ym + i * 4 * pHole.dy).FormatUni() + ",";
                    sormod += "BIIY:=" + (pHole.ym + (i * 4 + 1) * pHole.dy).FormatUni() + ",";
                    sormod += "BIIIY:=" + (pHole.ym + (i * 4 + 2) * pHole.dy).FormatUni() + ",";
                    sormod += "BIIIIY:=" + (pHole.ym + (i * 4 + 3) * pHole.dy).FormatUni() + ",";
                } else {
                    sormod += "BIY:=" + (mod2 >= 1 ? (pHole.ym + i * 4 * pHole.dy).FormatUni() : "0") + ",";
                    sormod += "BIIY:=" + (mod2 >= 2 ? (pHole.ym + (i * 4 + 1) * pHole.dy).FormatUni() : "0") + ",";
                    sormod += "BIIIY:=" + (mod2 >= 3 ? (pHole.ym + (i * 4 + 2) * pHole.dy).FormatUni() : "0") + ",";
                    sormod += "BIIIIY:=0,";
                }
                sormod += "SPIEGELN:=0,";
                sormod += "T:=" + depm + ",";
                sormod += "D:=" + diam + ",";
                sormod += "TLF:=" + TLFmod + ",";
                sormod += "INKREMENT:=0,";
                sormod += "ESY:=1,";
                sormod += "ESZ:=0,";
                sormod += "USE2:=" + (i < mod1 || mod2 >= 2 ? "1" : "0") + ",";
                sormod += "USE3:=" + (i < mod1 || mod2 >= 3 ? "1" : "0") + ",";
                sormod += "USE4:=" + (i < mod1 || mod2 == 0 ? "1" : "0") + ",";
                sormod += "VONUNTEN:=0";
                sormod += ")";

                pCode.Add(sormod);
            }
        }

        private void AddToolDrill(string tool) {
            // Drill and router share one cache, so switching between them always rewrites the
            // tool. Saws have their own cache.
            if (tool == currTool)
                return;

            // For example, tool 501 in version 5 or later gives WZB (501,_VE,_V,_VA,_SD,_ANF,'1');
            // older versions leave out the last argument.
            string s = "WZB (";
            s += tool + ",";
            s += "_VE,";
            s += "_V,";
            s += "_VA,";
            s += "_SD,";
            s += "_ANF";
            if (cncSettings.HopsVer >= 5) {
                s += ",";
                s += "'1'";
            }
            s += ")";

            pCode.Add(s);

            currTool = tool;
        }

        private void AddToolRouter(string tool) {
            if (tool == currTool)
                return;

            // Same layout as the drill call with WZF as the command, and it updates the same
            // currTool cache.
            string s = "WZF (";
            s += tool + ",";
            s += "_VE,";
            s += "_V,";
            s += "_VA,";
            s += "_SD,";
            s += "_ANF";
            if (cncSettings.HopsVer >= 5) {
                s += ",";
                s += "'1'";
            }
            s += ")";

            pCode.Add(s);

            currTool = tool;
        }

        /// <summary>
        /// Saws compare against currSaw only, so a router or drill call in between does not make
        /// the saw be written again.
        /// </summary>
        private void AddToolSaw(string tool) {
            if (tool == currSaw)
                return;

            string s = "WZS (";
            s += tool + ",";
            s += "_VE,";
            s += "_V,";
            s += "_VA,";
            s += "_SD,";
            s += "_ANF";
            if (cncSettings.HopsVer >= 5) {
                s += ",";
                s += "'1'";
            }
            s += ")";

            pCode.Add(s);

            currSaw = tool;
        }

        private void AddStartPoint(double x, double y, double z, MtcKontura kontura, int originZ = 0) {
            string depth;

            // A negative tool length replaces the given depth with half of _RZ.
            if (kontura.Tool.Length < 0)
                depth = "-_RZ/2";
            else
                depth = z.FormatUni(1);

            // Coordinates get five decimals. The correction is written as the enum's integer value
            // and the lead-in type as it is stored.
            string s = "SP (";
            s += x.FormatUni(5) + ",";
            s += y.FormatUni(5) + ",";
            s += depth + ",";
            s += (int)kontura.Corr + ",";
            s += kontura.LeadIn.Type + ",";

            // Cut-outs and pockets start at half the feed rate.
            if (kontura.Type == KonturaTypes.IZREZ || kontura.Type == KonturaTypes.POCKET)
                s += "_ANF/2" + ",";
            else
                s += "_ANF" + ",";
            // The offset gets one decimal and is followed by two fixed zeros.
            s += kontura.Offset.FormatUni(1) + ",";
            s += "0,";
            s += "0";
            if (cncSettings.HopsVer >= 5) {
                s += ",";
                s += "1,";
                // originZ defaults to 0; WriteLamelloClamex3ax passes 1.
                s += originZ.ToString() + ",";
                s += "0,";
                // When FirstDep is set, the step count is sent as 0.
                s += (kontura.FirstDep > 0 ? "0" : kontura.NoSteps.ToString()) + ",";
                // For example, NoSteps 2 with FirstDep 17, as set for thick nested parts, writes 0
                // for the steps, followed by the FirstDep 17.
                s += kontura.FirstDep.FormatUni(1) + ",";
                s += "0,";
                s += "0,";
                s += "0,";
                s += "0,";
                s += "0,";
                s += "0,";
                s += "0,";
                s += "0,";
                s += "0";
            }
            s += ")";

            pCode.Add(s);
        }

        private void AddLine(double x, double y, double z, int originZ) {
            string s = "G01 (";
            s += x.FormatUni(5) + ",";
            s += y.FormatUni(5) + ",";
            // z gets one decimal, while x and y get five.
            s += z.FormatUni(1) + ",";
            s += "0";
            if (cncSettings.HopsVer >= 5) {
                s += ",";
                s += "1,";
                s += originZ.ToString();
            }
            s += ")";

            pCode.Add(s);
        }

        private void AddArc(double x, double y, double z, ArcModus arc, double rad, int originZ) {
            // The code and sign come from GetArcModus. For example, a large arc with ArcDir 1 and
            // radius 50 writes G02R with the radius preceded by a minus sign.
            string s = arc.code + "(";
            s += x.FormatUni(5) + ",";
            s += y.FormatUni(5) + ",";
            s += z.FormatUni(1) + ",";
            s += arc.sign + rad.FormatUni(1) + ",";
            s += "0";
            if (cncSettings.HopsVer >= 5) {
                s += ",";
                s += "1,";
                s += originZ.ToString();
            }
            s += ")";

            pCode.Add(s);
        }

        private void AddEndPoint(int leadOut, MtcKontura kontura) {
            string s = "EP (";
            s += leadOut + ",";

            // The feed is halved for cut-outs and pockets, as at the start point.
            if (kontura.Type == KonturaTypes.IZREZ || kontura.Type == KonturaTypes.POCKET)
                s += "_ANF/2" + ",";
            else
                s += "_ANF" + ",";
            s += "0";
            s += ")";

            pCode.Add(s);
        }

        private void AddStartPointVector(double x, double y, double z, double angC, double angA, MtcKontura kontura) {
            // The start angles C and A are written with one decimal, and the fields after them are
            // fixed.
            string s = "VSP (";
            s += x.FormatUni(5) + ",";
            s += y.FormatUni(5) + ",";
            s += z.FormatUni(1) + ",";
            s += angC.FormatUni(1) + ",";
            s += angA.FormatUni(1) + ",";
            s += "0,";
            s += "1,";
            s += "0,";
            s += "0,";
            s += "1,";
            s += "0,";
            s += "0,";
            s += "0";

            s += ")";

            pCode.Add(s);
        }

        private void AddLineVector(double x, double y, double z, double angC, double angA) {
            string s = "VG01 (";
            s += x.FormatUni(5) + ",";
            s += y.FormatUni(5) + ",";
            s += z.FormatUni(1) + ",";
            s += angC.FormatUni(1) + ",";
            s += angA.FormatUni(1) + ",";
            // _V is written as a name, not as a number.
            s += "_V";

            s += ")";

            pCode.Add(s);
        }

        private void AddEndPointVector() {
            string s = "VEP (";
            s += "0";
            s += ")";

            pCode.Add(s);
        }

        private void AddNutenFrei(MtcZaga nut, int modeS, int modeE) {
            string proc;
            // Version 5 and later take the V5 macro, which gets five extra arguments.
            if (cncSettings.HopsVer >= 5)
                proc = "CALL _nuten_frei_V5 ( VAL ";
            else
                proc = "CALL _nuten_frei ( VAL ";
            proc += "X1:=" + nut.xs.FormatUni(1) + ",";
            proc += "Y1:=" + nut.ys.FormatUni(1) + ",";
            proc += "X2:=" + nut.xe.FormatUni(1) + ",";
            proc += "Y2:=" + nut.ye.FormatUni(1) + ",";
            proc += "NB:=" + nut.Wid.FormatUni(1) + ",";
            // The depth is negated, and LAGE is the correction's integer value.
            proc += "TIEFE:=" + (-nut.Dep).FormatUni(1) + ",";
            proc += "LAGE:=" + (int)nut.Corr + ",";
            proc += "RK:=0";
            if (cncSettings.HopsVer >= 5) {
                proc += ",";
                // SPEGA and EPEGA carry the closed-end modes from WriteNut, with 0 for open ends.
                proc += "SPEGA:=" + modeS + ",";
                proc += "EPEGA:=" + modeE + ",";
                proc += "ESMD:=0,";
                proc += "ESXY1:=1,";
                proc += "ESXY2:=1";
            }
            proc += ")";

            pCode.Add(proc);
        }

        private void AddNut(MtcZaga nut) {
            // One straight saw cut from the top surface down to the slot depth, with no scoring
            // and no extension.
            AddCut(nut.xs, nut.ys, nut.xe, nut.ye, pMtc.deb, -nut.Dep, 0, nut.Corr, 0);
        }

        private void AddCut(double x1, double y1, double x2, double y2, double z, double dep, double ang, ToolCorrection corr, double scoring, double extension = 0) {
            string proc = "CALL _saege_frei_V5 ( VAL ";
            proc += "SX:=" + x1.FormatUni(1) + ",";
            proc += "SY:=" + y1.FormatUni(1) + ",";
            // SZ is the negated scoring depth, so scoring 2 gives SZ -2. K is 0 only when scoring
            // is exactly 0.
            proc += "SZ:=" + (-scoring).FormatUni(1) + ",";
            proc += "EX:=" + x2.FormatUni(1) + ",";
            proc += "EY:=" + y2.FormatUni(1) + ",";
            proc += "EZ:=" + dep.FormatUni(1) + ",";
            proc += "BL:=" + (int)corr + ",";
            proc += "EINPASSEN:=0,";
            // The same extension is used at the entry and at the exit, and it is 0 unless given.
            proc += "EL:=" + extension.FormatUni(1) + ",";
            proc += "AL:=" + extension.FormatUni(1) + ",";
            proc += "PARALLEL:=0,";
            proc += "K:=" + (scoring == 0 ? "0" : "2") + ",";
            proc += "KW:=" + ang.FormatUni(1) + ",";
            // A cut starting at the top surface is sent with height 0 and ESZ 2. Other heights are
            // sent as absolute values with ESZ 0.
            proc += "BH:=" + (z == pMtc.deb ? "0" : z.FormatUni(1)) + ",";
            proc += "RITZVERSATZ:=0.05,";
            proc += "ESZ:=" + (z == pMtc.deb ? "2" : "0") + ",";
            proc += "ESXY1:=1,";
            proc += "ESXY2:=1";
            proc += ")";

            pCode.Add(proc);
        }

        private void AddFormatV5() {
            string proc = "CALL _Format_V5 ( VAL ";
            proc += "ECKENVERRUNDUNG:=0,";
            // The depth is the negated FormattingDep, and GGL passes FormatProcessMode.
            proc += "TIEFE:=" + (-cncSettings.FormattingDep).FormatUni(1) + ",";
            proc += "AUFMASS:=0,";
            proc += "ANF:=_ANF,";
            proc += "ESMD:=1,";
            proc += "GGL:=" + cncSettings.FormatProcessMode + ",";
            proc += "LASER:=0,";
            proc += "DEPTH:=0";
            proc += ")";

            pCode.Add(proc);
        }

        private void AddKreistasche(double xm, double ym, double dia, double dep) {
            string proc;
            if (cncSettings.HopsVer >= 5)
                proc = "CALL _Kreistasche_V5 ( VAL ";
            else
                proc = "CALL _Kreistasche_V4 ( VAL ";
            proc += "X_MITTE:=" + xm.FormatUni(1) + ",";
            proc += "Y_MITTE:=" + ym.FormatUni(1) + ",";
            // The radius is half the diameter; for example, 35 gives 17.5.
            proc += "RADIUS:=" + (dia / 2).FormatUni(1) + ",";
            proc += "TIEFE:=" + dep.FormatUni(1) + ",";
            proc += "ZUSTELLUNG:=0,";
            proc += "AB:=0,";
            proc += "ABF:=_ANF,";
            proc += "INTERPOL:=0,";
            proc += "UMKEHREN:=0";
            if (cncSettings.HopsVer >= 5) {
                proc += ",";
                proc += "ESXY:=1,";
                proc += "ESMD:=0,";
                proc += "LASER:=0";
            }
            proc += ")";

            pCode.Add(proc);
        }

        private void AddRechtEckTasche(double xm, double ym, double len, double wid, double rad, double dep, double toolDia, double angC = 0) {
            // Rectangular pockets need version 5 or later. Older versions write nothing.
            if (cncSettings.HopsVer < 5)
                return;

            string proc;
            // The feed starts as half of _ANF, and a narrow pocket replaces it with a computed
            // number.
            string abf = "_ANF/2";
            double min = Math.Min(len, wid);
            double zustellung = 0;

            if ( dep > cncSettings.PocketStepDep && currPlane != HopsPlanes.Top) {
                // On side planes, deep pockets are split into equal steps. For example, depth 30
                // with step 12 gives ceil(2.5) = 3 steps of 10.
                zustellung = Math.Round(dep / Math.Ceiling(dep / cncSettings.PocketStepDep), 2);
            }

            if (min < 2 * toolDia) {
                // Narrow pockets get a reduced feed factor. For example, width 20 with tool 12
                // gives (20 - 12 - 0.1) / 6 + 1 ≈ 2.3.
                abf = ((min - toolDia - 0.1) / (toolDia / 2) + 1).FormatUni(1);
            }

            proc = "CALL _RechteckTasche_V5 ( VAL ";
            proc += "X_MITTE:=" + xm.FormatUni(1) + ",";
            proc += "Y_MITTE:=" + ym.FormatUni(1) + ",";
            proc += "TASCHENLAENGE:=" + len.FormatUni(1) + ",";
            proc += "TASCHENBREITE:=" + wid.FormatUni(1) + ",";
            proc += "RADIUS:=" + rad.FormatUni(1) + ",";
            // WINKEL gets four decimals, more than the other values.
            proc += "WINKEL:=" + angC.FormatUni(4) + ",";
            proc += "TIEFE:=" + dep.FormatUni(1) + ",";
            proc += "ZUSTELLUNG:=" + zustellung.FormatUni(1) + ",";
            proc += "AB:=0,";
            proc += "ABF:=" + abf + ",";
            proc += "INTERPOL:=0,";
            proc += "UMKEHREN:=0,";
            proc += "ESXY:=1,";
            proc += "ESMD:=0,";
            proc += "LASER:=0";
            proc += ")";

            pCode.Add(proc);
        }

        private void AddKreisbahn(double xm, double ym, double dia, double dep) {
            string proc;
            if (cncSettings.HopsVer >= 5)
                proc = "CALL _Kreisbahn_V5 ( VAL ";
            else
                proc = "CALL _Kreisbahn_z ( VAL ";
            proc += "X_MITTE:=" + xm.FormatUni(1) + ",";
            proc += "Y_MITTE:=" + ym.FormatUni(1) + ",";
            proc += "TIEFE:=" + dep.FormatUni(1) + ",";
            proc += "ZUTIEFE:=0,";
            proc += "RADIUS:=" + (dia / 2).FormatUni(1) + ",";
            proc += "RADIUSKORREKTUR:=1,";
            // Versions below 5 end with ANF_BEW; version 5 and later describe a full 360 degree
            // path with a ramp.
            if (cncSettings.HopsVer < 5) {
                proc += "ANF_BEW:=0,";
            } else {
                proc += "AB:=1,";
                proc += "AUFMASS:=0,";
                proc += "BEARB_UMKEHREN:=0,";
                proc += "WINKEL:=360,";
                proc += "ANF:=_ANF,";
                proc += "ABF:=_ANF,";
                proc += "RAMPE:=1,";
                proc += "INTERPOL:=0,";
                proc += "ESXY:=1,";
                proc += "ESMD:=0,";
                proc += "LASER:=0";
            }
            proc += ")";

            pCode.Add(proc);
        }

        private void AddClamexVerticalV6(ClamexVerticalTypes type, MtcLamello lamello, string cbType) {
            string proc, kom1, apv3, apv4;

            // The side is given by which of APV_3 and APV_4 is 1. Slots 3 and 4 both get the
            // connector's xm and ym, and every other slot is 0.
            switch (type) {
                case ClamexVerticalTypes.FrontBack:
                    proc = "CALL P_System_Y_Mitte_EVO_V6 ( VAL ";
                    kom1 = "1360";
                    apv3 = "0";
                    apv4 = "1";
                    break;
                case ClamexVerticalTypes.LeftRight:
                    proc = "CALL P_System_X_Mitte_EVO_V6 ( VAL ";
                    kom1 = "1361";
                    apv3 = "1";
                    apv4 = "0";
                    break;
                default:
                    return;
            }

            proc += "WKZ_WINKELGETRIEBE:=" + kom1 + ",";
            proc += "EITI:=" + lamello.dep.FormatUni(1) + ",";
            proc += "APV_1:=" + 0 + ",";
            proc += "APV_2:=" + 0 + ",";
            proc += "APV_3:=" + apv3 + ",";
            proc += "APV_4:=" + apv4 + ",";
            proc += "APV_5:=" + 0 + ",";
            proc += "APV_6:=" + 0 + ",";
            proc += "PDV_X_1:=" + 0 + ",";
            proc += "PDV_X_2:=" + 0 + ",";
            proc += "PDV_X_3:=" + lamello.xm.FormatUni(1) + ",";
            proc += "PDV_X_4:=" + lamello.xm.FormatUni(1) + ",";
            proc += "PDV_X_5:=" + 0 + ",";
            proc += "PDV_X_6:=" + 0 + ",";
            proc += "PDV_Y_1:=" + 0 + ",";
            proc += "PDV_Y_2:=" + 0 + ",";
            proc += "PDV_Y_3:=" + lamello.ym.FormatUni(1) + ",";
            proc += "PDV_Y_4:=" + lamello.ym.FormatUni(1) + ",";
            proc += "PDV_Y_5:=" + 0 + ",";
            proc += "PDV_Y_6:=" + 0 + ",";
            proc += "AUSW_CLAMEXBISCO:=" + cbType;
            proc += ")";

            pCode.Add(proc);
        }

        private void AddClamexVerticalV7(ClamexVerticalTypes type, MtcLamello lamello, string cbType) {
            string proc, pdv3, pdv4;

            switch (type) {
                case ClamexVerticalTypes.FrontBack:
                    proc = "CALL P_S_HI_VO_FLAT_V7 ( VAL ";
                    pdv3 = "0";
                    pdv4 = "1";
                    break;
                case ClamexVerticalTypes.LeftRight:
                    proc = "CALL P_S_RE_LI_FLAT_V7 ( VAL ";
                    pdv3 = "1";
                    pdv4 = "0";
                    break;
                default:
                    return;
            }

            // Same position scheme as the version 6 call, without the tool and depth arguments.
            proc += "APV_1:=" + 0 + ",";
            proc += "APV_2:=" + 0 + ",";
            proc += "APV_3:=" + pdv3 + ",";
            proc += "APV_4:=" + pdv4 + ",";
            proc += "APV_5:=" + 0 + ",";
            proc += "APV_6:=" + 0 + ",";
            proc += "PDV_X_1:=" + 0 + ",";
            proc += "PDV_X_2:=" + 0 + ",";
            proc += "PDV_X_3:=" + lamello.xm.FormatUni(1) + ",";
            proc += "PDV_X_4:=" + lamello.xm.FormatUni(1) + ",";
            proc += "PDV_X_5:=" + 0 + ",";
            proc += "PDV_X_6:=" + 0 + ",";
            proc += "PDV_Y_1:=" + 0 + ",";
            proc += "PDV_Y_2:=" + 0 + ",";
            proc += "PDV_Y_3:=" + lamello.ym.FormatUni(1) + ",";
            proc += "PDV_Y_4:=" + lamello.ym.FormatUni(1) + ",";
            proc += "PDV_Y_5:=" + 0 + ",";
            proc += "PDV_Y_6:=" + 0 + ",";
            proc += "AUSW_CLAMEXBISCO:=" + cbType;
            proc += ")";

            pCode.Add(proc);
        }

        private void AddClamexHorizontalV6(ClamexHorizontalTypes type, MtcLamello lamello, string cbType) {
            string proc, apv1, apv3, apv6;

            // Front and Back share the Y macro and differ in whether APV_1 or APV_6 is 1. Left and
            // Right share the X macro and set APV_3 or APV_6.
            switch (type) {
                case ClamexHorizontalTypes.Front:
                    proc = "CALL P_System_Y_EVO_V6 ( VAL ";
                    apv1 = "1";
                    apv3 = "0";
                    apv6 = "0";
                    break;
                case ClamexHorizontalTypes.Back:
                    proc = "CALL P_System_Y_EVO_V6 ( VAL ";
                    apv1 = "0";
                    apv3 = "0";
                    apv6 = "1";
                    break;
                case ClamexHorizontalTypes.Left:
                    proc = "CALL P_System_X_EVO_V6 ( VAL ";
                    apv1 = "0";
                    apv3 = "1";
                    apv6 = "0";
                    break;
                case ClamexHorizontalTypes.Right:
                    proc = "CALL P_System_X_EVO_V6 ( VAL ";
                    apv1 = "0";
                    apv3 = "0";
                    apv6 = "1";
                    break;
                default:
                    return;
            }

            proc += "WKZ_NUT:=136" + ",";
            proc += "WKZ_BOHR:=501" + ",";
            proc += "EITI:=" + lamello.dep.FormatUni(1) + ",";
            proc += "APV_1:=" + apv1 + ",";
            proc += "APV_2:=" + 0 + ",";
            proc += "APV_3:=" + apv3 + ",";
            proc += "APV_4:=" + 0 + ",";
            proc += "APV_5:=" + 0 + ",";
            proc += "APV_6:=" + apv6 + ",";
            proc += "RAFB:=5.5,";
            proc += "BOU:=1.4,";

            // Front and back fill X slots 1 and 6 and give a Z for each end; left and right fill Y
            // slots 1, 3 and 6.
            switch (type) {
                case ClamexHorizontalTypes.Front:
                case ClamexHorizontalTypes.Back:
                    proc += "PDV_X_1:=" + lamello.xm.FormatUni(1) + ",";
                    proc += "PDV_X_2:=" + 0 + ",";
                    proc += "PDV_X_3:=" + 0 + ",";
                    proc += "PDV_X_4:=" + 0 + ",";
                    proc += "PDV_X_5:=" + 0 + ",";
                    proc += "PDV_X_6:=" + lamello.xm.FormatUni(1) + ",";
                    proc += "EASYZ_HI:=" + 1 + ",";
                    proc += "EASYZ_VO:=" + 1 + ",";
                    proc += "BOHR_HI:=" + 0 + ",";
                    proc += "BOHR_VO:=" + 0 + ",";
                    proc += "Z_STUM_VORNE:=" + lamello.zm.FormatUni(1) + ",";
                    proc += "Z_STUM_HINTEN:=" + lamello.zm.FormatUni(1) + ",";
                    break;
                case ClamexHorizontalTypes.Left:
                case ClamexHorizontalTypes.Right:
                    proc += "PDV_Y_1:=" + lamello.ym.FormatUni(1) + ",";
                    proc += "PDV_Y_2:=" + 0 + ",";
                    proc += "PDV_Y_3:=" + lamello.ym.FormatUni(1) + ",";
                    proc += "PDV_Y_4:=" + 0 + ",";
                    proc += "PDV_Y_5:=" + 0 + ",";
                    proc += "PDV_Y_6:=" + lamello.ym.FormatUni(1) + ",";
                    proc += "EASYZ_LI:=" + 1 + ",";
                    proc += "EASYZ_RE:=" + 1 + ",";
                    proc += "BOHR_L:=" + 0 + ",";
                    proc += "BOHR_R:=" + 0 + ",";
                    proc += "Z_STUM_LI:=" + lamello.zm.FormatUni(1) + ",";
                    proc += "Z_STUM_RE:=" + lamello.zm.FormatUni(1) + ",";
                    break;
                default:
                    return;
            }

            proc += "AUSW_CLAMEXBISCO:=" + cbType;
            proc += ")";

            pCode.Add(proc);
        }

        private void AddClamexHorizontalV7(ClamexHorizontalTypes type, MtcLamello lamello, string cbType) {
            string proc, apv1, apv3, apv6;

            switch (type) {
                case ClamexHorizontalTypes.Front:
                    proc = "CALL P_S_HI_VO_HORI_V7 ( VAL ";
                    apv1 = "1";
                    apv3 = "0";
                    apv6 = "0";
                    break;
                case ClamexHorizontalTypes.Back:
                    proc = "CALL P_S_HI_VO_HORI_V7 ( VAL ";
                    apv1 = "0";
                    apv3 = "0";
                    apv6 = "1";
                    break;
                case ClamexHorizontalTypes.Left:
                    proc = "CALL P_S_RE_LI_HORI_V7 ( VAL ";
                    apv1 = "0";
                    apv3 = "1";
                    apv6 = "0";
                    break;
                case ClamexHorizontalTypes.Right:
                    proc = "CALL P_S_RE_LI_HORI_V7 ( VAL ";
                    apv1 = "0";
                    apv3 = "0";
                    apv6 = "1";
                    break;
                default:
                    return;
            }

            // Same flags as the version 6 call, without the tool, depth and fixed dimension
            // arguments.
            proc += "APV_1:=" + apv1 + ",";
            proc += "APV_2:=" + 0 + ",";
            proc += "APV_3:=" + apv3 + ",";
            proc += "APV_4:=" + 0 + ",";
            proc += "APV_5:=" + 0 + ",";
            proc += "APV_6:=" + apv6 + ",";

            switch (type) {
                case ClamexHorizontalTypes.Front:
                case ClamexHorizontalTypes.Back:
                    proc += "PDV_X_1:=" + lamello.xm.FormatUni(1) + ",";
                    proc += "PDV_X_2:=" + 0 + ",";
                    proc += "PDV_X_3:=" + 0 + ",";
                    proc += "PDV_X_4:=" + 0 + ",";
                    proc += "PDV_X_5:=" + 0 + ",";
                    proc += "PDV_X_6:=" + lamello.xm.FormatUni(1) + ",";
                    proc += "BOHR_HI:=" + 0 + ",";
                    proc += "BOHR_VO:=" + 0 + ",";
                    // Both Z values are the connector's zm.
                    proc += "ZH_V:=" + lamello.zm.FormatUni(1) + ",";
                    proc += "ZH_H:=" + lamello.zm.FormatUni(1) + ",";
                    break;
                case ClamexHorizontalTypes.Left:
                case ClamexHorizontalTypes.Right:
                    proc += "PDV_Y_1:=" + lamello.ym.FormatUni(1) + ",";
                    proc += "PDV_Y_2:=" + 0 + ",";
                    proc += "PDV_Y_3:=" + lamello.ym.FormatUni(1) + ",";
                    proc += "PDV_Y_4:=" + 0 + ",";
                    proc += "PDV_Y_5:=" + 0 + ",";
                    proc += "PDV_Y_6:=" + lamello.ym.FormatUni(1) + ",";
                    proc += "BOHR_L:=" + 0 + ",";
                    proc += "BOHR_R:=" + 0 + ",";
                    proc += "Z_STUM_LI:=" + lamello.zm.FormatUni(1) + ",";
                    proc += "Z_STUM_RE:=" + lamello.zm.FormatUni(1) + ",";
                    break;
                default:
                    return;
            }

            proc += "AUSW_CLAMEXBISCO:=" + cbType;
            proc += ")";

            pCode.Add(proc);
        }

        private void AddClamexV7(MtcLamello lamello) {
            int vertical = lamello.AngA == 90 ? 1 : 0; //0 horizontal, 1 vertical
            int seitet = 0; //0 Front, 1 left, 2 back, 3 right
            int ffArr = 0; //0 oz. 1
            double angC = lamello.AngC.Round(5);
            int verbindung = 0;
            double abstand = 0;
            double abstand2 = 0;
            double res3 = lamello.PntCenter.z;
            double res4 = 7;
            double angA = lamello.AngA;
            string clamexTool = cncSettings.ClamexNutTool;
            string clamexToolVerX = cncSettings.ClamexNutToolVerX;
            string clamexToolVerY = cncSettings.ClamexNutToolVerX;
            string clamexToolVerMid = cncSettings.ClamexNutToolVerMid;
            Router mid_tool = cncSettings.Routers[clamexToolVerMid];

            // For vertical connectors, C picks SEITETEIL and the two distances, and back and right
            // measure ABSTAND2 from the far edge. For example, C 180 at y 560 with sir 600 gives
            // 40, which stays below the 50 limit.
            if (angA == 90) {
                if (angC == 0) {
                    seitet = 0;
                    abstand = lamello.PntCenter.x;
                    abstand2 = lamello.PntCenter.y;
                    clamexTool = clamexToolVerX;
                } else if (angC == 180) {
                    seitet = 2;
                    abstand = lamello.PntCenter.x;
                    abstand2 = pMtc.sir - lamello.PntCenter.y;
                    clamexTool = clamexToolVerX;
                } else if (angC == 90) {
                    seitet = 3;
                    abstand = lamello.PntCenter.y;
                    abstand2 = pMtc.dol - lamello.PntCenter.x;
                } else if (angC == 270) {
                    seitet = 1;
                    abstand = lamello.PntCenter.y;
                    abstand2 = lamello.PntCenter.x;
                } else {
                    // Any other C shows a message and writes nothing, and WriteLamellos still
                    // deletes the connector.
                    MessageBox.Show("Not supported yet!");
                    return;
                }

                // A vertical connector more than 50 from its edge uses the mid tool. A profile mid
                // tool sets FF instead.
                if (abstand2 > 50) {
                    if (mid_tool.RouterType == RouterTypes.Profile)
                        ffArr = 1;
                    else
                        clamexToolVerY = clamexToolVerMid;
                }
            } else if (angA == 0) {
                // Flat connectors set only ABSTAND, so ABSTAND2 stays 0.
                if (angC == 0) {
                    seitet = 0;
                    abstand = lamello.PntCenter.x;
                } else if (angC == 180) {
                    seitet = 2;
                    abstand = lamello.PntCenter.x;
                } else if (angC == 90) {
                    seitet = 3;
                    abstand = lamello.PntCenter.y;
                } else if (angC == 270) {
                    seitet = 1;
                    abstand = lamello.PntCenter.y;
                } else {
                    MessageBox.Show("Not supported yet!");
                    return;
                }
            } else {
                // VERBINDUNG 4 marks the tilted case; the other cases send 0.
                verbindung = 4;
                // For tilted connectors RES4 is the slanted distance to the top surface. For
                // example, deb 19, z 9 and AngA 45 give 10 / 0.7071 ≈ 14.1.
                res4 = (pMtc.deb - lamello.PntCenter.z) / Math.Sin((90 - angA).DegToRad());

                if (angC == 0) {
                    seitet = 0;
                    abstand = lamello.PntCenter.x;
                } else if (angC == 180) {
                    seitet = 2;
                    abstand = lamello.PntCenter.x;
                } else if (angC == 90) {
                    seitet = 3;
                    abstand = lamello.PntCenter.y;
                } else if (angC == 270) {
                    seitet = 1;
                    abstand = lamello.PntCenter.y;
                } else {
                    MessageBox.Show("Not supported yet!");
                    return;
                }
            }

            string pom = "CALL Clamex_V7 ( VAL ";
            // Apart from the tool keys taken from the profile, the tool numbers, feeds and
            // reserved values are fixed.
            pom += "WKZ_NUT_NR:=" + clamexTool + ",";
            pom += "WKZ_NUT_H:='1',";
            pom += "WKZ_NUT_V1:=25000,";
            pom += "WKZ_NUT_V2:=5000,";
            pom += "WKZ_NUT_V3:=25000,";
            pom += "WKZ_NUT_D:=14000,";
            pom += "WKZ_BOHR_NR:=501,";
            pom += "WKZ_BOHR_H:='51',";
            pom += "WKZ_BOHR_V1:=2000,";
            pom += "WKZ_BOHR_V2:=4000,";
            pom += "WKZ_BOHR_V3:=5000,";
            pom += "WKZ_BOHR_D:=0,";
            pom += "WKZ_BOHR_S_NR:=501,";
            pom += "WKZ_BOHR_S_H:='51',";
            pom += "WKZ_BOHR_S_V1:=2500,";
            pom += "WKZ_BOHR_S_V2:=2500,";
            pom += "WKZ_BOHR_S_V3:=25000,";
            pom += "WKZ_BOHR_S_D:=5000,";
            pom += "WKZ_FINGER_NR:=" + clamexToolVerMid + ",";
            pom += "WKZ_FINGER_H:='1',";
            pom += "WKZ_FINGER_V1:=5000,";
            pom += "WKZ_FINGER_V2:=5000,";
            pom += "WKZ_FINGER_V3:=5000,";
            pom += "WKZ_FINGER_D:=5000,";
            pom += "WKZ_90_NR:=" + clamexToolVerY + ",";
            pom += "WKZ_90_H:='1',";
            pom += "WKZ_90_V1:=25000,";
            pom += "WKZ_90_V2:=5000,";
            pom += "WKZ_90_V3:=25000,";
            pom += "WKZ_90_D:=14000,";
            pom += "WINKEL:=" + angA.FormatUni(1) + ",";
            pom += "VERBINDUNG:=" + verbindung + ",";
            // SEITE carries the vertical flag, which is 1 only at A 90.
            pom += "SEITE:=" + vertical + ",";
            pom += "BOHR:=0,";
            pom += "DRILLINGD:=6,";
            pom += "SEITETEIL:=" + seitet + ",";
            pom += "VERBINDER:=1,";
            pom += "ABSTAND:=" + abstand.FormatUni(1) + ",";
            pom += "ABSTAND2:=" + abstand2.FormatUni(1) + ",";
            pom += "ABSTAND3:=80,";
            pom += "TSK:=0,";
            pom += "FF:=" + ffArr + ",";
            pom += "TYP:=4,";
            pom += "SK:=0,";
            pom += "SPSK:=0,";
            pom += "EPSK:=0,";
            pom += "ADDEITI:=0,";
            pom += "WUE:=10,";
            pom += "BOU:=1.4,";
            pom += "OTHERSIDE:=0,";
            pom += "RES1:=0,";
            pom += "RES2:=-111111,";
            // RES3 is the connector's center z, and RES4 stays 7 unless the connector is tilted.
            pom += "RES3:=" + res3.FormatUni(1) + ",";
            pom += "RES4:=" + res4.FormatUni(1) + ",";
            pom += "RES5:=-111111,";
            pom += "RES6:=-111111,";
            pom += "RES7:=-111111,";
            pom += "RES8:=-111111,";
            pom += "RES9:=-111111,";
            pom += "RES10:=-111111,";
            pom += "RES11:=-111111,";
            pom += "RES12:=-111111,";
            pom += "RES13:=-111111,";
            pom += "RES14:=-111111,";
            pom += "RES15:=-111111,";
            pom += "RES16:='',";
            pom += "RES17:='',";
            pom += "RES18:='',";
            pom += "RES19:='',";
            pom += "RES20:=''";
            pom += ")";

            pCode.Add(pom);
        }

        private void AddEndCAD() {
            // SaveCode writes this last when IsPowerPin is on.
            pCode.Add("CALL HH_PowerPin_End_CAD ()");
        }
    }
}
