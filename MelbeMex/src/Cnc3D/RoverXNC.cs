/*
 * Turns the Mtc part data into one text program for a Rover XNC-style controller and writes it to
 * a file. SaveCode resets the shared state, then appends, in a fixed order, the header, comments,
 * subprogram calls, routed contours, C-axis horizontal holes, saw cuts, an optional park move, the
 * remaining holes and the closing sections. It then patches the header placeholders with section
 * offsets. All output goes into the one string `line`, and blocks are numbered by `stevec`. The
 * writers remove the items they handle from the Mtc lists, so later passes see only what earlier
 * ones left. WriteCode runs this once, or twice for a double-sided part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using System.IO;
using Microsoft.SqlServer.Server;
using System.Data.SqlTypes;
using VelraLin;
using MelbeMex;

namespace Cnc3D
{
    public class RoverXNC
    {
        /// <summary>
        /// Line ending used inside `line`; WriteHeaderNumbers counts header offsets in characters
        /// of this text, so each EOL is one character.
        /// </summary>
        const string EOL = "\n";
        const string SPACE = " ";

        /// <summary>
        /// The `as` cast yields null when the Mtc's settings object is of another type.
        /// </summary>
        CncSettingsRoverXnc cncSettings;
        /// <summary>
        /// Receives a single element, the whole finished `line`, which File.WriteAllLines writes
        /// out.
        /// </summary>
        List<string> pCode;
        /// <summary>
        /// Accumulates the entire program text for the side being written; SaveCode empties it
        /// first.
        /// </summary>
        string line;

        /// <summary>
        /// Offset last sent with XO/YO in WriteKontura; it is kept so the next tool change can
        /// cancel it with the negated values.
        /// </summary>
        double currOffsetX;
        double currOffsetY;

        Mtc pMtc;
        /// <summary>
        /// Block number written after "N"; SaveCode starts it at 10 and each numbered block adds
        /// 10, giving N10, N20, N30 and so on.
        /// </summary>
        int stevec;
        /// <summary>
        /// Next ASID value for RoverXnc_3 holes; SaveCode starts it at 1 and it is
        /// post-incremented, so the first hole gets ASID=1.
        /// </summary>
        int hole_cnt;

        /// <summary>
        /// True while a C aggregate loaded by HorHoleData is active; HorHoleData and WriteZaga emit
        /// L=POFF before loading something else.
        /// </summary>
        bool hor_C;
        /// <summary>
        /// Set when a C-aggregate load or the final L=POFF after contours is written; SaveCode adds
        /// the park move only when it is true.
        /// </summary>
        bool park;
        /// <summary>
        /// Aggregate currently loaded for C holes, so consecutive holes on the same aggregate do
        /// not reload it.
        /// </summary>
        string curr_c_agregat;

        public RoverXNC(Mtc pMtcData)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsRoverXnc;

            pCode = new List<string>();
        }

        /// <summary>
        /// Emits a subprogram call for every cnc_data entry with Command "S" whose Place equals
        /// `place` ignoring case. SaveCode calls it with "s" before the contours and with "e" after
        /// the C holes. Parameters must hold exactly four space-separated tokens, read in the order
        /// name, x, y, z through Parse('=', 1). Any other token count shows a message and skips
        /// only that entry; the scan continues.
        /// </summary>
        private void AddSubPrograms(string place)
        {
            foreach (EinfoCncSetting item in pMtc.cnc_data)
            {
                if (item.Command == "S" && place.ToUpper() == item.Place.ToUpper())
                {
                    string[] data = item.Parameters.Split(' ');
                    if (data.Length == 4)
                    {
                        string name = data[0].Parse('=', 1);
                        string x = data[1].Parse('=', 1);
                        string y = data[2].Parse('=', 1);
                        string z = data[3].Parse('=', 1);
                        SubProgramData(x, y, z, name);
                    }
                    else
                    {
                        MessageBox.Show("Wrong subprogram syntax!");
                    }
                }
            }
        }

        /// <summary>
        /// Writes the section index with $XXXXXXn$ placeholders that WriteHeaderNumbers later
        /// replaces with offsets. The parameter block is written once with the starting block
        /// number. CUSTOMSEZ appears only for RoverXnc_3, matching the [CUSTOMSEZ01] section
        /// SaveCode adds for that type only.
        /// </summary>
        private void WriteHeader()
        {
            line += "[COMMENTO]" + EOL + EOL;
            line += "[CENTRO01]" + EOL + EOL;
            line += "PARAMETRI=$XXXXXX1$" + EOL;
            line += "UTENSILI=$XXXXXX2$" + EOL;
            line += "LABELF=$XXXXXX3$" + EOL;
            line += "LABELC=$XXXXXX4$" + EOL;
            line += "FORATURA=$XXXXXX5$" + EOL;
            line += "CONTORNATURA=$XXXXXX6$" + EOL;
            line += "TABELLEFORI=$XXXXXX7$" + EOL;
            line += "CONFASSIST=$XXXXXX8$" + EOL;
            line += "ATTREZZAGGIO=$XXXXXX9$" + EOL;
            if (cncSettings.Type == RoverTypes.RoverXnc_3)
            {
                line += "CUSTOMSEZ=$XXXXX10$" + EOL;
            }
            line += EOL;
            line += "[PARAMETRI01]" + EOL;
            // LY, then the type-specific words, then LX make up one block; a type not listed below
            // gets only LY and LX.
            line += "N" + stevec.ToString() + " G71 HC=1" + SPACE;
            line += "LY=" + pMtc.sir.FormatUni() + SPACE;
            if (cncSettings.Type == RoverTypes.RoverXnc || cncSettings.Type == RoverTypes.RoverXnc_R)
            {
                line += "LZ=" + pMtc.deb.FormatUni() + SPACE;
                line += "FIL=0 BLO=0 ACC=0 RUO=0 PRS=1 PRL=1 KA=0.000 ";
            }
            else if (cncSettings.Type == RoverTypes.RoverXnc_1)
            {
                line += "PLPZ=" + pMtc.deb.FormatUni() + SPACE;
                line += "PCSG=0 PDM=0 PUOS=0 ";
                line += "FIL=0 BLO=0 ACC=0 RUO=0 PRS=1 PRL=1 LZ=(PLPZ+PCSG) PPWQ=0.000 KA=0.000 PVER=1.000 ";
            }
            else if (cncSettings.Type == RoverTypes.RoverXnc_2)
            {
                line += "LZ=" + pMtc.deb.FormatUni() + SPACE;
                line += "FIL=0 BLO=0 ACC=0 RUO=0 PRS=1 PRL=1 PLPZ=0 PDM=0 KA=0.000 ";
            }
            else if (cncSettings.Type == RoverTypes.RoverXnc_3)
            {
                line += "PLPZ=" + pMtc.deb.FormatUni() + SPACE;
                line += "PCSG=0 PDM=0 PUOS=0 NFIL=0 BLO=0 ACC=0 RUO=0 PRS=1 PRL=1 PDS1=0 PDS2=0 PDS3=0 PDS4=0 ";
                line += "PMZD=0 PMZS=0 PM82=0 PRUA=0 SPIA=0 NBL=0 PFI1=0 PFI2=0 PFI3=0 PFI4=0 PFI5=0 PFI6=0 PBLA=0 ";
                line += "LZ=" + pMtc.deb.FormatUni() + SPACE;
                line += "PMAS=0.000 PTEM=0.000 PUOT=0.000 FIL1=0.000 FIL2=0.000 FIL=0 PPWQ=0.000 VAL1=0.000 VAL2=0.000 ";
                line += "VAL3=0.000 VAL4=0.000 KA=0 PFI=0.000 KE=0.000 PVER=1.000 ";
            }
            line += "LX=" + pMtc.dol.FormatUni();
            if (cncSettings.Type == RoverTypes.RoverXnc_3)
            {
                line += " POAY=0.00  MAND=0";
            }
            line += EOL;
            line += "%" + EOL;
            line += "[UTENSILI01]" + EOL;
            line += "%" + EOL;

            // Only one numbered block is written here, so after SaveCode's reset the next block is
            // N20.
            stevec += 10;
        }

        /// <summary>
        /// With an empty or whitespace komentar nothing is written, not even M212.
        /// </summary>
        private void WriteComment()
        {
            if(string.IsNullOrWhiteSpace(pMtc.komentar))
            {
                return;
            }
            // Each '|'-separated piece becomes its own comment line. For example, "A|B" with
            // Semicolon gives "; A" and "; B". Only the MS form uses block numbers.
            string[] comments = pMtc.komentar.Split('|');
            for (int i = 0; i < comments.Length; i++)
            {
                if (cncSettings.CommentType == RoverCommentTypes.MS)
                {
                    line += "N" + stevec.ToString() + SPACE;
                    line += "MS=\"" + comments[i] + "\"" + EOL;
                    stevec += 10;
                }
                else if (cncSettings.CommentType == RoverCommentTypes.Semicolon)
                {
                    line += "; " + comments[i] + EOL;
                }
                else if (cncSettings.CommentType == RoverCommentTypes.Free)
                {
                    line += comments[i] + EOL;
                }
            }
            if (cncSettings.UseM212)
            {
                line += "N" + stevec.ToString() + SPACE;
                line += "M212" + EOL;
                stevec += 10;
            }
        }

        /// <summary>
        /// Writes one SPG=2 drilling block at the hole's own X/Y. The TPF word is the integer value
        /// of ver_modus.
        /// </summary>
        private void VerHoleData(MtcHole pHole)
        {
            line += "N" + stevec.ToString() + SPACE;
            line += "SPG=2" + SPACE;
            line += "X=" + pHole.xm.FormatUni() + SPACE;
            line += "Y=" + pHole.ym.FormatUni() + SPACE;
            line += "PRF=" + pHole.dep.FormatUni() + SPACE;
            line += "DIA=" + pHole.dia.FormatUni() + SPACE;
            line += "TPF=" + ((int)pHole.ver_modus).ToString() + SPACE;
            line += "TPI=0" + SPACE;
            line += "RIP=" + pHole.rep.ToString() + SPACE;
            line += "OX=" + pHole.dx.FormatUni() + SPACE;
            line += "OY=" + pHole.dy.FormatUni() + SPACE;
            line += "OV=V";
            if (cncSettings.Type == RoverTypes.RoverXnc_3)
            {
                line += " ASID=" + (hole_cnt++).ToString();
            }
            line += EOL;
            stevec += 10;
        }

        /// <summary>
        /// Picks the SPG and LAT codes and the coordinates for a side hole. Hole is assigned field
        /// by field through `out`, which compiles only if Hole is a struct. XM mirrors X about
        /// pMtc.dol: dol=600, xm=50 gives x=550. YM mirrors Y about pMtc.sir in the same way. A
        /// direction not listed gets SPG=1, LAT=1 and zero coordinates.
        /// </summary>
        private void GetHorDir(MtcHole pHole, out Hole hole)
        {
           if(pHole.hor_dir == HorDirs.XP)
	       {
              hole.sp = "2";
              hole.lato = "1";
              hole.x = pHole.xm;
              hole.y = pHole.ym;
           }
           else if(pHole.hor_dir == HorDirs.XM)
           {
              hole.sp = "3";
              hole.lato = "3";
              hole.x = pMtc.dol - pHole.xm;
              hole.y = pHole.ym;
           }
	        else if(pHole.hor_dir == HorDirs.YP)
            {
               hole.sp = "2";
               hole.lato = "2";
               hole.x = pHole.xm;
               hole.y = pHole.ym;
            }
            else if(pHole.hor_dir == HorDirs.YM)
            {
               hole.sp = "1";
               hole.lato = "4";
               hole.x = pHole.xm;
               hole.y = pMtc.sir - pHole.ym;
            }
            else
            {
               hole.sp = "1";  
               hole.lato = "1";
               hole.x = 0;
               hole.y = 0;
            }
        }

        /// <summary>
        /// Looks up the drill for a C hole: the first entry of type "HC" (trimmed) whose diameter
        /// matches. Both values are rounded to 5 decimals so that, for example, 8.0000001 and 8
        /// match. The drill Number is split on ',' into the aggregate (part 0) and UT (part 1).
        /// With no match both stay "".
        /// </summary>
        private void GetUTagregat(double dia, out string UT, out string agregat)
        {
           UT = "";
           agregat = "";
           foreach (Drill item in cncSettings.Drills)
           {
              double drill_dia = item.Dia;
              string type = item.Type;
              if (Math.Round(dia,5) == Math.Round(drill_dia,5) && type.Trim() == "HC")
              {
                 string number = item.Number;
                 agregat = number.Parse(',',0);
                 UT = number.Parse(',', 1);
                 return;
              }
           }
        }

        /// <summary>
        /// Writes one horizontal hole. C-direction holes go through the C aggregate with an angle.
        /// All other directions become SPG/LAT blocks positioned by GetHorDir.
        /// </summary>
        private void HorHoleData(MtcHole pHole)
        {
           Hole hole;
           if(pHole.hor_dir == HorDirs.C)
           {
               string UT;
               string agregat;
               GetUTagregat(pHole.dia, out UT, out agregat);

               // The aggregate is (re)loaded only when none is active or a different one is
               // needed. Switching first closes the current one with L=POFF.
               if(!hor_C || curr_c_agregat != agregat)
               {
                   if(hor_C)
                   {
                       line += "N" + stevec.ToString() + SPACE;
                       line += "L=POFF" + EOL;
                       stevec += 10;
                   }

                   string ST1 = agregat;
                   line += "N" + stevec.ToString() + SPACE;
                   // The load block takes its own number here; the hole block below gets the next
                   // one.
                   stevec += 10;
                   line += "PAN=1" + SPACE;
                   line += "ST1=\"" + ST1 + "\"" + SPACE + "ST2=\"NULL\"" + SPACE + "L=PCUA" + EOL;
                   hor_C = true;
                   park = true;
                   curr_c_agregat = agregat;
               }

               line += "N" + stevec.ToString() + SPACE;
               line += "PAN=1" + SPACE;
               line += "UT=" + UT + SPACE;
               line += "ORX=" + pHole.xm.FormatUni() + SPACE;
               // Y is mirrored about pMtc.sir, as in the other output coordinates.
               line += "ORY=" + (pMtc.sir - pHole.ym).FormatUni() + SPACE;
               // The direction is turned into degrees: acos gives 0..180 and a negative y flips
               // the sign. AN1 is 90 minus that. For example, dir (0,1) gives 90 and AN1=0, dir
               // (1,0) gives 0 and AN1=90, and dir (0,-1) gives -90 and AN1=180.
               double angle = Math.Acos(pHole.dir.x);
               if (pHole.dir.y < 0)
                  angle = -angle;
               angle = (180*angle) / Math.PI;
               line += "MO=0" + SPACE;
               line += "AN1=" + (90-angle).FormatUni() + SPACE;
               // Height is measured from pMtc.deb downwards, the same way Z is computed for the
               // side holes.
               line += "QZ=" + (pMtc.deb - pHole.zm).FormatUni() + SPACE;
               line += "PRF=" + pHole.dep.FormatUni() + SPACE;
               line += "USC=0" + SPACE;
               line += "RIP=1" + SPACE;
               line += "INT=0" + SPACE;
               line += "RES=0" + SPACE;
               line += "Z=PRK" + SPACE;
               line += "L=G100" + SPACE;
               line += "VF=5.00" + EOL;
           }
           else
           {
               // Side holes use the fixed TPF=1 and OV=O, where vertical holes use OV=V.
               GetHorDir(pHole, out hole);

               line += "N" + stevec.ToString() + SPACE;
               line += "SPG=" + hole.sp + SPACE;
               line += "LAT=" + hole.lato + SPACE;
               line += "X=" + hole.x.FormatUni();
               line += " Y=" + hole.y.FormatUni();
               line += " Z=" + (pMtc.deb - pHole.zm).FormatUni() + SPACE;
               line += "PRF=" + pHole.dep.FormatUni() + SPACE;
               line += "DIA=" + pHole.dia.FormatUni() + SPACE;
               line += "TPF=1" + SPACE;
               line += "TPI=0" + SPACE;
               line += "RIP=" + pHole.rep.ToString() + SPACE;
               line += "OX=" + pHole.dx.FormatUni() + SPACE;
               line += "OY=" + pHole.dy.FormatUni() + SPACE;
               line += "OZ=0" + SPACE;
               line += "OV=O";
               if (cncSettings.Type == RoverTypes.RoverXnc_3)
               {
                   line += " ASID=" + (hole_cnt++).ToString();
               }
               line += EOL;

           }
           // The single increment for the hole block of both branches.
           stevec += 10;
        }

        /// <summary>
        /// Emits two blocks: the call L=name at offset XO/YO (and ZO), then a block that puts the
        /// offsets back to zero. ZO is written in both blocks only when z is non-empty; vertical
        /// subprograms pass "" and so get no ZO.
        /// </summary>
        private void SubProgramData(string x, string y, string z, string name)
        {
            line += "N" + stevec.ToString() + SPACE;
            line += "XO=" + x + SPACE;
            line += "YO=" + y + SPACE;
            if (z != "")
            {
                line += "ZO=" + z + SPACE;
            }
            line += "L=" + name + SPACE;
            line += "G0" + EOL;
            stevec += 10;

            line += "N" + stevec.ToString() + SPACE;
            line += "XO=0" + SPACE;
            line += "YO=0" + SPACE;
            if (z != "")
            {
                line += "ZO=0" + SPACE;
            }
            line += "G0" + EOL;
            stevec += 10;
        }

        private void WriteSubPrograms()
        {
           // Entries with dir.z == 1 are skipped and stay in the list. The others are written and
           // removed, and the loop index is handed by ref to the delete call.
           for (int i = 0; i < pMtc.pListSubPrograms.Count; i++)
           {
               MtcHole pHole = pMtc.pListSubPrograms[i];
               if (pHole.dir.z == 1)
                   continue;

               if (pHole.type == MtcHoleTypes.Vertical)
               {
                   // Vertical subprograms get a negated Y. Horizontal ones use Y 0 and carry their
                   // Z instead.
                   SubProgramData(pHole.xm.FormatUni(), (-pHole.ym).FormatUni(), "", pHole.sub_program);
               }
               else if (pHole.type == MtcHoleTypes.Horizontal)
               {
                   SubProgramData(pHole.xm.FormatUni(), (0.0).FormatUni(), (pHole.zm).FormatUni(), pHole.sub_program);
               }

               pMtc.DeleteSubProgram(ref i);
           }
        }

        /// <summary>
        /// Cos=true writes only C-direction horizontal holes, inside the contour section. Cos=false
        /// writes vertical holes and the other horizontal holes, into [TABELLEFORI01]. Holes
        /// skipped by one pass stay in the list for the other pass. Holes with dir.z == 1 are never
        /// written by either pass.
        /// </summary>
        private void WriteHoles(bool Cos)
        {
           for (int i = 0; i < pMtc.pListHoles.Count; i++)
           {
               MtcHole pHole = pMtc.pListHoles[i];
               if (pHole.dir.z == 1)
                   continue;

               if (pHole.type == MtcHoleTypes.Vertical)
               {
                   if(Cos) 
                       continue;

                   VerHoleData(pHole);
               }
               else if (pHole.type == MtcHoleTypes.Horizontal)
               {
                   // && binds tighter than ||, so this skips C holes when Cos is false and non-C
                   // holes when Cos is true.
                   if (pHole.hor_dir == HorDirs.C && Cos == false || pHole.hor_dir != HorDirs.C && Cos == true)
                       continue;

                   HorHoleData(pHole);
               }

               // Holes of a type that is neither vertical nor horizontal also reach this line and
               // are removed without output.
               pMtc.DeleteHole(ref i);
           }
        }

        /// <summary>
        /// Maps arc size and direction to the G code and the sign placed before the radius. Small
        /// CCW gives G4 with +R, small CW gives G5 with -R, large CCW gives G4 with -R, and large
        /// CW gives G5 with +R. So the sign flips between small and large arcs of the same
        /// direction. Any other ArcDir falls back to G4 with +R.
        /// </summary>
        private void GetArcModus(MtcKonturaData pData, out ArcModus modus)
        {
           if (pData.ArcLarge == false && pData.ArcDir == ArcDirs.CCW)
           {
               modus.sign = "";
               modus.code = "G4";
           }
           else if (pData.ArcLarge == false && pData.ArcDir == ArcDirs.CW)
           {
               modus.sign = "-";
               modus.code = "G5";
           }
           else if (pData.ArcLarge == true && pData.ArcDir == ArcDirs.CCW)
           {
               modus.sign = "-";
               modus.code = "G4";
           }
           else if (pData.ArcLarge == true && pData.ArcDir == ArcDirs.CW)
           {
               modus.sign = "";
               modus.code = "G5";
           }
           else
           {
               modus.sign = "";  
               modus.code = "G4";
           }
        }

        /// <summary>
        /// Writes the first block of a contour: start X/Y (Y mirrored about pMtc.sir), Z=PRK,
        /// aggregate, depth, feeds from the tool's V and VZ, and L=PON. The extra words differ by
        /// controller type. Only RoverXnc_3 takes the correction code `corr` here; the other types
        /// write G40 or nothing.
        /// </summary>
        private void WriteStartPoint(string x1, double y1, string dep, string pant, Router tool, string corr)
        {
            var vf = tool.V.ToString();
            var vz = tool.VZ.ToString();
              line += "N" + stevec.ToString() + SPACE;
              line += "X" + x1 + SPACE;
              line += "Y" + (pMtc.sir - y1).FormatUni() + SPACE;
              line += "Z=PRK" + SPACE;			  
			  if (cncSettings.Type == RoverTypes.RoverXnc_2 || cncSettings.Type == RoverTypes.RoverXnc_1)
              {
                 line += "TP=" + pant + SPACE;
                 line += "PRF=" + dep + SPACE;
                 line += "F=" + vf + SPACE;
                 line += "VF=" + vz + SPACE;
                 line += "AX=X,Y,Z" + SPACE;
                 line += "G40" + SPACE;
                 line += "PFLO=0" + SPACE;
                 line += "M55" + SPACE;
                 line += "L=PON" + SPACE;
                 line += "TRZ=0" + EOL;
              }
              else if (cncSettings.Type == RoverTypes.RoverXnc_3)
              {
                 line += "TP=" + pant + SPACE;
                 line += "PRF=" + dep + SPACE;
                 line += "F=" + vf + SPACE;
                 line += "VF=" + vz + SPACE;
                 line += "AX=X,Y,Z" + SPACE;
                 line += corr;
                 line += SPACE + "PFLO=0" + SPACE;
                 line += "PUL=1" + SPACE;
                 line += "M40" + SPACE;
                 line += "WBY(0)=3" + SPACE;
                 line += "L=PON" + SPACE;
                 line += "TRZ=0" + EOL;
              }
              else if (cncSettings.Type == RoverTypes.RoverXnc_R)
              {
                 line += "TP=" + pant + SPACE;
                 line += "PRF=" + dep + SPACE;
                 line += "F=" + vf + SPACE;
                 line += "VF=" + vz + SPACE;
                 line += "AX=X,Y,Z" + SPACE;
                 line += "G40" + SPACE;
                 line += "L=PON" + SPACE;
                 line += "TRZ=0" + SPACE; 
                 line += "M55" + EOL;
              }
              else
              {
                 line += "TP=" + pant + SPACE;
                 line += "PRF=" + dep + SPACE;
                 line += "F=" + vf + SPACE;
                 line += "VF=" + vz + SPACE;
                 line += "G40" + SPACE;  
                 line += "L=PON" + SPACE;
                 line += "M55" + EOL;
              }
              stevec += 10;
        }

        /// <summary>
        /// Left maps to G42 and Right to G41; anything else, including No, gives G40. WriteKontura
        /// compares the result with "G40" to decide whether to add correction start and cancel
        /// words.
        /// </summary>
        private string GetCorrection(ToolCorrection corr)
        {
           if (corr == ToolCorrection.Left)
               return "G42";

           if (corr == ToolCorrection.Right)
               return "G41";

           return "G40";
        }

        /// <summary>
        /// Prepares a contour's geometry for output according to its type before WriteKontura
        /// writes it. It changes the contour in place: it reorders or splits items, adds
        /// lead-in/out arcs, sets all Z values, and can add bridges. For pockets it may insert an
        /// extra contour right after this one in pListKontura, which WriteKontura's loop reaches
        /// next. Types without a case are left unchanged.
        /// </summary>
        private void ProcessKontura(MtcKontura pKontura)
        {
            switch (pKontura.Type)
            {
                case KonturaTypes.IZREZ:
                    {
                        
                        // Non-circular cut-outs start from their largest item, which is then split
                        // before the lead arcs are added.
                        if (pKontura.FormType != KonturaFormTypes.Circle)
                        {
                            pKontura.SetLargestItemFirst();
                            pKontura.SplitItem();
                        }
                        
                        // Large cut-outs are cut along the outline with lead arcs. Smaller ones
                        // are either plunged as a small circle or milled out as a pocket.
                        if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                        {
                            if (pKontura.FormType == KonturaFormTypes.Circle)
                            {
                                // Lead radius for circles is 30 for diameters of 60 and more,
                                // otherwise half the circle radius; for example, Dia 40 with r 20
                                // gives 10, with a 180° lead angle.
                                double l = (pKontura[0].Dia >= 60) ? 30 : pKontura[0].r/2;
                                pKontura.ConvertToCircularCutting(false);

                                EntryArc arc = new EntryArc();
                                arc.r_loka = l;
                                arc.kot_loka = MtConvert.DegToRad(180);
                                arc.preklop = 0;
                                arc.ravni = false;
                                pKontura.AddLeadInOut(arc);

                                pKontura.SetAllZ(-cncSettings.CuttingDep);
                            }
                            else
                            {
                                EntryArc arc = new EntryArc();

                                // The settings radius is scaled as Rad·Dia/200, that is Rad/100 of
                                // the tool radius; for example, CuttingArcRad 50 with a 10 mm tool
                                // gives 2.5.
                                arc.r_loka = cncSettings.CuttingArcRad * pKontura.Tool.Dia / 200;
                                arc.kot_loka = MtConvert.DegToRad(cncSettings.CuttingArcAngle);
                                arc.preklop = cncSettings.CuttingOverlap;
                                arc.ravni = cncSettings.CuttingLinearLeadIn;

                                pKontura.AddLeadInOut(arc);
                                pKontura.SetAllZ(-cncSettings.CuttingDep);
                            }
                            if (cncSettings.CuttingAddBridges)
                            {
                                pKontura.AddBridges(false);
                            }
                        }
                        else
                        {
                            // A circle no wider than twice the tool diameter only gets its depth
                            // set. A negative CuttingDep maps to -2, so CuttingDep 5 gives Z -5
                            // and CuttingDep -1 gives Z -2.
                            if (pKontura.FormType == KonturaFormTypes.Circle && pKontura[0].Dia <= 2 * pKontura.Tool.Dia)
                            {
                                pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                            }
                            else
                            {
                                // Turning the type into POCKET makes the recursive call go through
                                // the pocket branch once, since the type no longer matches IZREZ.
                                pKontura.Type = KonturaTypes.POCKET;
                                pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                                ProcessKontura(pKontura);
                            }
                        }
                        break;
                    }
                case KonturaTypes.POCKET:
                case KonturaTypes.OpenPocket:

                    if (pKontura.FormType != KonturaFormTypes.Circle)
                    {
                        // The rectangle test runs on a clone. If the pocket's width or length is
                        // more than 2 and at most 3 tool diameters, a straight centre pass is
                        // added as a separate contour.
                        MtcKontura newKontura = pKontura.Clone();
                        if (newKontura.ConvertToRectangleWithRadius())
                        {
                            if ((newKontura.Pocket.Wid > pKontura.Tool.Dia * 2 && newKontura.Pocket.Wid <= pKontura.Tool.Dia * 3)
                                || (newKontura.Pocket.Len > pKontura.Tool.Dia * 2 && newKontura.Pocket.Len <= pKontura.Tool.Dia * 3))
                            {
                                MtcKontura newKontura2 = pKontura.Clone();
                                newKontura2.Type = KonturaTypes.None;
                                newKontura2.Corr = ToolCorrection.No;
                                newKontura2.Items.Clear();

                                CPoint3D p2, p3;
                                CPoint3D o = newKontura.Items[0].PntCenter;
                                // The pass runs along the longer side, ending 0.75 tool diameters
                                // short of each end. For example, Len 50, Wid 25 and tool 10 give
                                // points 25 − 7.5 = 17.5 either side of the centre along X.
                                if (newKontura.Pocket.Len > newKontura.Pocket.Wid)
                                {
                                    p2 = o + (newKontura.Pocket.Len / 2 - pKontura.Tool.Dia / 2 * 1.5) * new CVector3D(1, 0, 0);
                                    p3 = o + (newKontura.Pocket.Len / 2 - pKontura.Tool.Dia / 2 * 1.5) * new CVector3D(-1, 0, 0);
                                }
                                else
                                {
                                    p2 = o + (newKontura.Pocket.Wid / 2 - pKontura.Tool.Dia / 2 * 1.5) * new CVector3D(0, 1, 0);
                                    p3 = o + (newKontura.Pocket.Wid / 2 - pKontura.Tool.Dia / 2 * 1.5) * new CVector3D(0, -1, 0);
                                }

                                newKontura2.AddLine(p2, p3);
                                // Inserted directly after the pocket with type None and no
                                // correction, so ProcessKontura leaves it unchanged and
                                // WriteKontura writes it as a plain line.
                                pMtc.pListKontura.Insert(pMtc.pListKontura.IndexOf(pKontura)+1, newKontura2);
                            }

                        }

                        

                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();


                        EntryArc arc = new EntryArc();

                        // Pocket lead arcs are 90° with a radius 10% larger than the tool radius.
                        // Circular pockets get no lead arc in this case.
                        arc.r_loka = 1.1 * pKontura.Tool.Dia / 2;
                        arc.kot_loka = MtConvert.DegToRad(90);
                        arc.preklop = 0;
                        arc.ravni = false;

                        pKontura.AddLeadInOut(arc);
                    }

                    break;

                case KonturaTypes.OpenPocketContour:
                    {
                        EntryArc arc = new EntryArc();

                        // Open contours use the FormOpen lead settings; no overlap is assigned
                        // here.
                        arc.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200;
                        arc.kot_loka = MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                        arc.ravni = cncSettings.FormOpenLinearLeadIn;

                        pKontura.AddLeadInOut(arc);
                        break;
                    }

                case KonturaTypes.FORMAT:
                    {
                        EntryArc arc = new EntryArc();
                        // Closed formatting contours use the Formatting lead settings including
                        // overlap. Open ones use the FormOpen settings. Both are set to
                        // FormattingDep.
                        if (pKontura.IsClosed())
                        {
                            arc.r_loka = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200;
                            arc.kot_loka = MtConvert.DegToRad(cncSettings.FormattingArcAngle);
                            arc.preklop = cncSettings.FormattingOverlap;
                            arc.ravni = cncSettings.FormattingLinearLeadIn;
                        }
                        else
                        {
                            arc.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200;
                            arc.kot_loka = MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                            arc.ravni = cncSettings.FormOpenLinearLeadIn; 
                        }
                        pKontura.AddLeadInOut(arc);
                        pKontura.SetAllZ(-cncSettings.FormattingDep);
                        break;
                    }
                case KonturaTypes.FORMAT_CORRECTION:
                    {
                        pKontura.SetAllZ(-cncSettings.FormattingDep);
                        break;
                    }

                case KonturaTypes.OpenPocketCorrection:
                case KonturaTypes.BRAZDA:
                    {
                        break;
                    }
                case KonturaTypes.BRAZDA3:
                    {
                        EntryArc arc = new EntryArc();

                        arc.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200;
                        arc.kot_loka = MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                        arc.ravni = cncSettings.FormOpenLinearLeadIn;

                        pKontura.AddLeadInOut(arc);
                        break;
                    }
                case KonturaTypes.BRAZDA4:
                    {
                        // Uses the formatting lead radius, angle and linear flag but no overlap,
                        // and leaves Z unchanged.
                        pKontura.SetLargestItemFirst();
                        pKontura.SplitItem();

                        EntryArc arc = new EntryArc();

                        arc.r_loka = cncSettings.FormattingArcRad * pKontura.Tool.Dia / 200;
                        arc.kot_loka = MtConvert.DegToRad(cncSettings.FormattingArcAngle);
                        arc.ravni = cncSettings.FormattingLinearLeadIn;

                        pKontura.AddLeadInOut(arc);
                        break;
                    }
                case KonturaTypes.UTOR:
                    {
                        // Only grooves with more than one item get lead moves. Closed ones use a
                        // 90° arc of tool radius + 0.1; open ones use the FormOpen settings.
                        if (pKontura.Count > 1)
                        {
                            if (pKontura.IsClosed())
                            {

                                pKontura.SetLargestItemFirst();
                                pKontura.SplitItem();

                                EntryArc arc = new EntryArc();

                                arc.r_loka = pKontura.Tool.Dia /2 + 0.1;
                                arc.kot_loka = MtConvert.DegToRad(90);
                                arc.ravni = false;

                                pKontura.AddLeadInOut(arc);
                            }
                            else
                            {
                                EntryArc arc = new EntryArc();

                                arc.r_loka = cncSettings.FormOpenArcRad * pKontura.Tool.Dia / 200;
                                arc.kot_loka = MtConvert.DegToRad(cncSettings.FormOpenArcAngle);
                                arc.ravni = cncSettings.FormOpenLinearLeadIn;

                                pKontura.AddLeadInOut(arc);
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes every routed contour that is not on the bottom side. Before each contour's first
        /// segment it either loads a new tool or writes L=PSU for the same tool. It then writes a
        /// start block and one block per line or arc segment. Written contours are removed from
        /// pListKontura. Bottom-side contours and router holes stay in the list.
        /// </summary>
        private void WriteKontura()
        {
            string z1;
            string z2;
            // oldKey and oldKeyP start as ",,", so unless a key part equals ",," the first contour
            // takes the tool-load branch.
            string oldKey = ",,";
            string oldKeyP = ",,";
            string oldCorr;

            bool firstPant = true;
            // Open pockets are converted before the loop, so the list it iterates already holds
            // their result.
            pMtc.ProcessOpenPockets(false, true);

            for (int i = 0; i < pMtc.pListKontura.Count; i++)
            {
                MtcKontura pKontura = pMtc.pListKontura[i];
                if (pKontura.Side != Sides.BOT)
                {
                    if (pKontura.IsHole())
                    {
                        MessageBox.Show("Drilling with router not prepared!");
                        continue;
                    }
                    else
                    {
                        ProcessKontura(pKontura);

                        Router pTool = pKontura.Tool;

                        // The tool key is split on '@' into the tool name and the aggregate
                        // number; an empty aggregate defaults to "1".
                        string tool = pKontura.Tool.Key.Parse('@', 0);
                        string agregat1 = pKontura.Tool.Key.Parse('@', 1);

                        if (string.IsNullOrEmpty(agregat1))
                            agregat1 = "1";

                        for (int j = 0; j < pKontura.Count; j++)
                        {
                            MtcKonturaData pData1;
                            MtcKonturaData pData2;
                            bool last = (j == pKontura.Count - 1);

                            if (!last)
                                pData2 = pKontura[j + 1];
                            else
                                pData2 = null;

                            pData1 = pKontura[j];

                            // Depths are written as pMtc.deb minus the item's z1. The next
                            // segment's value is used to detect a Z change; the last segment
                            // compares against 0.
                            z1 = (pMtc.deb - pData1.z1).FormatUni();

                            if (pData2 != null)
                                z2 = (pMtc.deb - pData2.z1).FormatUni();
                            else
                                z2 = (0.0).FormatUni();

                            if (j == 0)
                            {
                                // A different tool or aggregate than the previous contour triggers
                                // a full change. An identical one only writes L=PSU.
                                if (tool != oldKey || oldKeyP != agregat1)
                                {
                                    // The previous tool is switched off only when an earlier
                                    // contour was written on this side.
                                    if (!firstPant)
                                    {
                                        line += "N" + stevec.ToString() + SPACE;
                                        line += "L=POFF" + EOL;
                                        stevec += 10;
                                    }
                                    // With several pantographs and a changed aggregate, the other
                                    // pantograph is emptied with ST1 NULL: PAN=1 when moving to
                                    // "2", and PAN=2 when moving to "1".
                                    if (oldKeyP != agregat1 && cncSettings.MultyPantografs)
                                    {
                                        line += "N" + stevec.ToString() + SPACE;
                                        if (agregat1 == "2")
                                        {
                                            line += "PAN=1" + SPACE;
                                            line += "ST1=\"NULL\"" + SPACE;
                                            line += "L=PCUA" + EOL;
                                        }
                                        else if (agregat1 == "1")
                                        {
                                            line += "PAN=2" + SPACE;
                                            line += "ST1=\"NULL\"" + SPACE;
                                            line += "L=PCUA" + EOL;
                                        }
                                        stevec += 10;
                                    }

                                    // Any offset still active from the previous tool is cancelled
                                    // by sending its negation, then reset to zero.
                                    if (currOffsetX != 0 || currOffsetY != 0)
                                    {
                                        line += "N" + stevec.ToString() + SPACE;
                                        line += "XO=" + (-currOffsetX).FormatUni() + SPACE + "YO=" + (-currOffsetY).FormatUni() + EOL;
                                        stevec += 10;
                                        currOffsetX = 0;
                                        currOffsetY = 0;
                                    }


                                    line += "N" + stevec.ToString() + SPACE;
                                    line += "PAN=" + agregat1 + SPACE;
                                    if (cncSettings.Type == RoverTypes.RoverXnc_2 || cncSettings.Type == RoverTypes.RoverXnc_1)
                                    {
                                        line += "ST1=\"" + tool + "\"" + SPACE;
                                        line += "ST2=\"NULL\"" + SPACE;
                                        line += "ST3=\"NULL\"" + SPACE;
                                        line += "L=PCUA" + EOL;
                                    }
                                    else
                                    {
                                        line += "ST1=\"" + tool + "\"" + SPACE;
                                        line += "L=PCUA" + EOL;
                                    }

                                    stevec += 10;

                                    // A new offset is the sum of premik and nadmera per axis; for
                                    // example, premikX 2 and nadmera_L 0.5 give XO=2.5, which a
                                    // later tool change cancels with XO=-2.5. YOffsetNeg flips
                                    // only Y.
                                    if (pMtc.premikX != 0 || pMtc.nadmera_L != 0 || pMtc.premikY != 0 || pMtc.nadmera_Z != 0)
                                    {
                                        line += "N" + stevec.ToString() + SPACE;
                                        currOffsetX = pMtc.premikX + pMtc.nadmera_L;
                                        currOffsetY = pMtc.premikY + pMtc.nadmera_Z;
                                        if (cncSettings.YOffsetNeg)
                                        {
                                            currOffsetY = -currOffsetY;
                                        }
                                        line += "XO=" + currOffsetX.FormatUni(1) + SPACE + "YO=" + currOffsetY.FormatUni(1) + EOL;
                                        stevec += 10;
                                    }

                                }
                                else
                                {
                                    line += "N" + stevec.ToString() + SPACE;
                                    line += "L=PSU" + EOL;
                                    stevec += 10;
                                }
                                WriteStartPoint(pData1.x1.FormatUni(3), pData1.y1, z1, agregat1, pTool, GetCorrection(pKontura.Corr));

                                // Remembered after every first segment, so the next contour
                                // compares against this tool and aggregate.
                                oldKey = tool;
                                oldKeyP = agregat1;
                            }

                            if (pData1.type == MegaType.MegaLineType)
                            {
                                line += "N" + stevec.ToString() + SPACE;
                                line += "X" + pData1.x2.FormatUni(3) + SPACE;
                                line += "Y" + (pMtc.sir - pData1.y2).FormatUni(3) + SPACE;
                                // Z changes are relative and written only between differing
                                // segments. For example, deb 18 with z1 -5 then -8 gives "23" then
                                // "26" and Z=Z+3. The check compares the formatted strings.
                                if (z1 != z2 && !last)
                                {
                                    line += "Z=Z+" + (-z1.StrToFloatDef(0) + (z2.StrToFloatDef(0))).FormatUni() + SPACE;
                                }

                                // With correction active, the first segment adds the correction
                                // code plus G69 and the last adds G40; a one-segment contour gets
                                // both in the same block.
                                oldCorr = GetCorrection(pKontura.Corr);
                                if (oldCorr != "G40")
                                {
                                    if (j == 0)
                                        line += oldCorr + " G69" + SPACE;

                                    if (last)
                                        line += "G40" + SPACE;
                                }
                                line += "G1" + EOL;
                            }
                            else if (pData1.type == MegaType.MegaArcType)
                            {
                                ArcModus modus;
                                GetArcModus(pData1, out modus);
                                line += "N" + stevec.ToString() + SPACE;
                                line += "X" + pData1.x2.FormatUni(3) + SPACE;
                                line += "Y" + (pMtc.sir - pData1.y2).FormatUni(3) + SPACE;
                                if (z1 != z2 && !last)
                                {
                                    line += "Z=Z+" + (-z1.StrToFloatDef(0) + (z2.StrToFloatDef(0))).FormatUni() + SPACE;
                                }

                                // Arcs apply the same correction rule as lines, with R and its
                                // sign from GetArcModus placed between the start code and G40.
                                oldCorr = GetCorrection(pKontura.Corr);
                                if (j == 0)
                                    if (oldCorr != "G40")
                                        line += oldCorr + " G69" + SPACE;



                                line += "R" + modus.sign + pData1.r.FormatUni(3) + SPACE;
                                if (last)
                                    if (oldCorr != "G40")
                                        line += "G40" + SPACE;
                                line += modus.code + EOL;
                            }
                            stevec += 10;

                            // The final L=POFF is written only after the last segment of the last
                            // emitted contour. Bottom-side and hole contours after it are skipped.
                            if (pMtc.pListKontura.Skip(i + 1).All(k => k.Side == Sides.BOT || k.IsHole()))
                            {
                                if (last)
                                {
                                    line += "N" + stevec.ToString() + SPACE;
                                    line += "L=POFF" + EOL;
                                    stevec += 10;
                                    park = true;
                                }
                            }
                        }
                        // After the first written contour every later tool change begins with
                        // L=POFF.
                        firstPant = false;

                        pMtc.DeleteKontura(ref i);
                    }
                }
            }
        }

        /// <summary>
        /// Writes saw cuts only when AutoNutFalz is set. The first pass turns each non-bottom nut
        /// into one or more prepared cuts and removes the original; bottom-side nuts stay in the
        /// list. The second pass writes one block per cut. A C-type saw first needs an aggregate
        /// load; other saws use the G9 form for cuts with equal Y and the G7 form otherwise.
        /// </summary>
        private void WriteZaga()
        {
            if (!cncSettings.AutoNutFalz)
                return;

            int res = 1;
            string UT = "";
            string agregat = "";

            string x1;
            string y1;
            string x2;
            string y2;
            string dep;
            bool pant = false;

            List<MtcZaga> newNut = new List<MtcZaga>();

            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {

                MtcZaga pZaga = pMtc.pListNut[i];

                if (pZaga.Side != Sides.BOT)
                {
                    var saw = pZaga.GetSawTool(pMtc.CncSettings);

                    // Horizontal cuts are turned around so they always run towards larger X before
                    // the start/end and multiplication steps.
                    if (pZaga.ys == pZaga.ye) 
                    {
                        if (pZaga.xs > pZaga.xe)
                        {
                            pZaga.Reverse();
                        }
                    }

                    pZaga.ProcessStartEnd(saw.Dia);

                    // Each cut is expanded by the saw thickness into a list of cuts; all of them
                    // are written in order in the second loop.
                    List<MtcZaga> listZaga = pZaga.MultiplyZaga(saw.Thk);
                    newNut.AddRange(listZaga);

                    pMtc.DeleteNut(ref i);
                }
            }

            for (int i = 0; i < newNut.Count; i++)
            {
                MtcZaga pZaga = newNut[i];
                MtcZaga pZaga2 = null;

                // RES comes from comparing the next cut with this one; the last cut gets RES=1.
                // C-type cuts are always forced to RES=1 below.
                if (pZaga == newNut.Last())
                {
                    res = 1;
                }
                else
                {
                    pZaga2 = newNut[i + 1];
                    res = pZaga2.GetRes(pZaga);
                }

                var saw = pZaga.GetSawTool(pMtc.CncSettings);
                pZaga.CentralizeCorrection(saw.Thk);

                x1 = pZaga.xs.FormatUni();
                y1 = (pMtc.sir - pZaga.ys).FormatUni();
                x2 = pZaga.xe.FormatUni();
                y2 = (pMtc.sir - pZaga.ye).FormatUni();
                dep = pZaga.Dep.FormatUni();

                // The block number is written before the type test, so the C branch continues on
                // this same line or, when loading, numbers the following lines itself.
                line += "N" + stevec.ToString() + SPACE;

                if (saw.Type == SawTypes.C)
                {
                    // The C saw aggregate is loaded once per call. An aggregate still active from
                    // C holes is closed with L=POFF first, and hor_C is cleared.
                    if (!pant)
                    {
                        if (hor_C)
                        {
                            line += "L=POFF" + EOL;
                            stevec += 10;
                            line += "N" + stevec.ToString() + SPACE;
                            hor_C = false;
                        }
                        // Part 0 of saw.Tool goes into ST1 of the load block and part 1 into UT of
                        // each cut block.
                        UT = saw.Tool.Parse(',', 0);
                        agregat = saw.Tool.Parse(',', 1);

                        line += "PAN=1" + SPACE;
                        line += "ST1=\"";  
                        line += UT;
                        line += "\"" + SPACE;
                        line += "L=PCUA" + EOL;

                        stevec += 10;
                        line += "N" + stevec.ToString() + SPACE;
                        pant = true;
                    }


                    line += "PAN=1" + SPACE;
                    line += "UT=" + agregat + SPACE;
                    line += "XIN=" + x1 + SPACE;
                    line += "YIN=" + y1 + SPACE;
                    line += "TID=1" + SPACE;
                    line += "XFI=" + x2 + SPACE;
                    line += "YFI=" + y2 + SPACE;
                    res = 1; 
                }
                else if (y1.StrToFloatDef(0) == y2.StrToFloatDef(0))
                {
                   
                    if (!string.IsNullOrWhiteSpace(saw.Tool))
                        line += "PAN1=" + saw.Tool + SPACE;

                    line += "XIN=" + x1 + SPACE;
                    line += "XF=" + x2 + SPACE;
                    line += "QY=" + y1 + SPACE;
                }
                else
                {
                    line += "YIN=" + y1 + SPACE;
                    line += "YF=" + y2 + SPACE;
                    line += "QX=" + x1 + SPACE;
                }

                line += "PRF=" + dep + SPACE;
                line += "VT=" + saw.V.FormatUni(1) + SPACE;
                line += "VF=" + saw.VZ.FormatUni(1) + SPACE;
                if (saw.Type == SawTypes.C)
                {
                    line += "INV=0" + SPACE;
                }
                line += "USC=0" + SPACE;
                if (saw.Type == SawTypes.C)
                {
                    line += "ZZ2=0" + SPACE;
                }
                line += "RES=" + res.ToString() + SPACE;
                if (saw.Type == SawTypes.C)
                {
                    line += "Z=PRK" + SPACE;
                    line += "L=G102" + SPACE + EOL;
                }
                   
                else
                {
                   if (y1.StrToFloatDef(0) == y2.StrToFloatDef(0))
                    line += "L=G9" + SPACE + EOL;
                   else
                    line += "L=G7" + SPACE + EOL;
                }

                stevec += 10;
            }
        }

        /// <summary>
        /// Replaces each header placeholder with the character index of its section header in
        /// `line`, padded to nine digits; for example, 1234 becomes 000001234. Every placeholder is
        /// also nine characters long, so replacing them does not shift the offsets already
        /// measured. For types other than RoverXnc_3 the CUSTOMSEZ placeholder and section are both
        /// absent, so that Replace changes nothing.
        /// </summary>
        private void WriteHeaderNumbers()
        {
            int i1 = line.IndexOf("[PARAMETRI01]");
            int i2 = line.IndexOf("[UTENSILI01]");
            int i3 = line.IndexOf("[LABELF01]");
            int i4 = line.IndexOf("[LABELC01]");
            int i5 = line.IndexOf("[FORATURA01]");
            int i6 = line.IndexOf("[CONTORNATURA01]");
            int i7 = line.IndexOf("[TABELLEFORI01]");
            int i8 = line.IndexOf("[CONFASSIST01]");
            int i9 = line.IndexOf("[ATTREZZAGGIO01]");
            int i10 = line.IndexOf("[CUSTOMSEZ01]");
            
            line = line.Replace("$XXXXXX1$", i1.ToString("D9"));
            line = line.Replace("$XXXXXX2$", i2.ToString("D9"));
            line = line.Replace("$XXXXXX3$", i3.ToString("D9"));
            line = line.Replace("$XXXXXX4$", i4.ToString("D9"));
            line = line.Replace("$XXXXXX5$", i5.ToString("D9"));
            line = line.Replace("$XXXXXX6$", i6.ToString("D9"));
            line = line.Replace("$XXXXXX7$", i7.ToString("D9"));
            line = line.Replace("$XXXXXX8$", i8.ToString("D9"));
            line = line.Replace("$XXXXXX9$", i9.ToString("D9"));
            line = line.Replace("$XXXXX10$", i10.ToString("D9"));
        }

        /// <summary>
        /// Resets all shared state so each side starts from block N10 with no offset, aggregate or
        /// park flag. It then builds the whole text in a fixed order: contours run before
        /// WriteHoles(true) and saw cuts, and the park move comes last in [CONTORNATURA01]. Holes
        /// left by the first WriteHoles pass go into [TABELLEFORI01]. The text is written as a
        /// single element; a failed write only shows a message.
        /// </summary>
        private void SaveCode(string file_name)
        {
            pCode.Clear();

            line = "";
            park = false;
            hor_C = false;
            stevec = 10;
            hole_cnt = 1;

            curr_c_agregat = "";

            currOffsetX = 0;
            currOffsetY = 0;

            string parkCode = "";

            // Park coordinates are read before output starts; only axes with a non-empty setting
            // appear in the park block.
            string x_ = cncSettings.ParkX.Trim();
            string y_ = cncSettings.ParkY.Trim();
            string z_ = cncSettings.ParkZ.Trim();

            WriteHeader();
            line += "[CONTORNATURA01]" + EOL;
            WriteComment();
            AddSubPrograms("s");
            WriteKontura();
            WriteSubPrograms();
            WriteHoles(true);
            AddSubPrograms("e");

            WriteZaga();

            // The park move is written only when a C load or the final L=POFF after the contours
            // happened; if all three axes are empty no block is written.
            if (park == true)
            {
                if (x_ != "")
                    parkCode += "X=" + x_ + SPACE;
                if (y_ != "")
                    parkCode += "Y=" + y_ + SPACE;
                if (z_ != "")
                    parkCode += "Z=" + z_ + SPACE;

                if (parkCode != "")
                {
                    line += "N" + stevec.ToString() + SPACE;
                    line += parkCode;
                    line += "G0" + EOL;
                    stevec += 10;
                }

            }

            line += "%" + EOL;
            line += "[FORATURA01]" + EOL;
            line += "%" + EOL;
            line += "[TABELLEFORI01]" + EOL;
            WriteHoles(false);
            line += "%" + EOL;
            line += "[LABELC01]" + EOL + "%" + EOL;
            line += "[LABELF01]" + EOL + "%" + EOL;
            line += "[CONFASSIST01]" + EOL + "%" + EOL;
            line += "[ATTREZZAGGIO01]" + EOL + "%" + EOL;
            if (cncSettings.Type == RoverTypes.RoverXnc_3)
            {
                line += "[CUSTOMSEZ01]" + EOL + "%" + EOL;
            }
            line += "[]";

            // Must run after the last section is appended, because the offsets are measured in the
            // finished text.
            WriteHeaderNumbers();

            pCode.Add(line);

            try
            {
                File.WriteAllLines(file_name, pCode.ToArray());
            }
            catch
            {
                MessageBox.Show("Error writing file: " + file_name);
            }
        }

        /// <summary>
        /// Writes file 1 for the current side. For a double-sided part it then turns the Mtc,
        /// resets nadmera, and mirrors and updates `field` when the cnc data requests it, before
        /// writing file 2. Items the first SaveCode left in the lists, such as bottom-side contours
        /// and nuts, are still there when TurnMtc is called. The file names are recorded through
        /// WriteCncNamesToEinfo at the end.
        /// </summary>
        public void WriteCode()
        {
            string file_name = pMtc.GetFullCncFileName(1, "");

            SaveCode(file_name);

            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                pMtc.TurnMtc();
                pMtc.ResetNadmera();
                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }
                file_name = pMtc.GetFullCncFileName(2, "");
                SaveCode(file_name);

            }

            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
        }
    }
}
