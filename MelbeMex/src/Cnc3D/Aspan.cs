using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using MelbeMex;
using VelraLin;

namespace Cnc3D
{

    /// <summary>
    /// Writes a part as Aspan ASCII blocks: header, contours, holes, then grooves, one file per
    /// machined side.
    /// </summary>
    public class Aspan
    {
        CncSettingsAspan cncSettings;

        //*** po zakonsko predpsani ASCII struckturi
        //         All values in a block, except the command, should be separated by a comma
        //         the first value represent the command itselt and the following rapresent 
        //         the numerical values.
        //         INPUT                   COMMAND                 VALUES
        //         Block Start(always)     V                       2.0
        //
        //         Block Size
        //9        First axis              F                       A(or)D
        //
        //26       Initialize              J(e.g. calibration
        //                                 operation list)
        //
        //34       Workpiece               P                       DX,DY,DZ
        //39       Rotation:               X(E)                    Angle
        //7f       Top                     H      TOP              X,Y,Dia,Dep,Data,Type				        data field not defined yet
        //7b       Left                    H      LEF              Z,Y,Dia,Dep,Data,Type
        //75       Right                   H      RIG              Z,Y,Dia,Dep,Data,Type
        //85       Front                   H      FRO              X,Z,Dia,Dep,Data,Type
        //81       Rear                    H      REA              X,Z,Dia,Dep,Data,Type
        //33       Line                    L      TOP              X1,Y1,X2,Y2,Wdt,ZwkD,Dep,Ext,Com,Tool
        //37       Arc                     A      TOP              X1,Y1,Xend,Yend,Xc,Yc,Dir,Wdt,ZwkD,Dep,Ext,Com,Tool
        //06       Double row              M      TOP              Xs1,Ys1,Xs2,Ys2,Wdt
        //05       Column Distribution     C      TOP              X1,Y1                       could work over the m and B command
        //05       Row Distribution        E      TOP              X1,Y1                       could work over the m and B command
        //09       Milling                 B      TOP              X1,Y1,X2,Y2,Dia,Dep,Data,frendisat,dsmod	frendisat (1) y (0) n dsmodality
        //10       Branch                  B      TOP              X1,Y1,X2,Y2,Dia,Dep,Data,frendisat,dsmod,BofTr, ...
        //-        Begin                   B      ZAGA             1               
        //1b       Group                   G      TOP              Group1  
        //
        //
        //         Block end (always)      END

        private const string LOCILO = ",";
        private Mtc pMtc;
        private List<string> pCode;


        public Aspan( Mtc pMtcData )
        {
            this.pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsAspan;
            pCode = new List<string>();
            // mitrovanca ni registrirana -> brez mitrovanja!
            if( cncSettings.AutoMitter && !Global.CopyProtection.IsRegistered( CopyProtectionModules.CncProcessor5ax, 0, false ) )
                cncSettings.AutoMitter = false;
        }

        // CNC code


        private void WriteHeader()
        {
            // Every block starts with the version line, and the file starts with the header.
            pCode.Add( "V,2.0" );  // pisi v2.0
            // Without a field set, "A" is used so the F block always carries one.
            if( pMtc.field == "" )	 // ce ni nastavljeno AD/DA nastavimo program parametr
                pMtc.field = "A";
            bool pObrni;
            double pZobMiz = cncSettings.meja_AD;

            // Length is compared to meja_AD with >=, so a part exactly at the limit also gets the
            // doubled field.
            if( pMtc.dol >= pZobMiz )
                pObrni = true;
            else
                pObrni = false;
            if( pObrni )
                if( pMtc.field == "A" )
                    pMtc.field += "D";
                else if( pMtc.field == "D" )
                    pMtc.field += "A";
            pCode.Add( "F," + pMtc.field );   // pisi zazetek A ali AD  zaenkrat
            // With AutoOffsetZ, the Z shift is zeroed whenever CheckPremikZ reports false.
            if( cncSettings.AutoOffsetZ )  // samo v primeru negativnega samo misli
            {
                if( !pMtc.CheckPremikZ() )
                pMtc.premikZ = 0;
            }

                pCode.Add( "J" ); // pisi obvezen parameter
            // Thickness is written including premikZ, matching the Z offset added to horizontal
            // holes.
            pCode.Add( "P," + MtConvert.FormatUni( pMtc.dol ) + LOCILO + MtConvert.FormatUni( pMtc.sir ) + LOCILO + MtConvert.FormatUni( pMtc.deb + pMtc.premikZ ) + ",MM" ); // pisi parameter s vrednostjo dimenzij
        }

        private void WriteHoles()
        {
            for( int i = 0; i < pMtc.pListHoles.Count; i++ )
            {
                MtcHole pHole = pMtc.pListHoles[i];
                // Holes with dir.z equal to 1 are left in the list and not written by this pass.
                if( pHole.dir.z != 1 ) // ni kompletna prebojna luknja od prej
                {
                    string f1 = MtConvert.FormatUni( pHole.xm );
                    // Y is measured from the opposite edge: with sir 600 and ym 100 the machine
                    // gets 500.
                    string f2 = MtConvert.FormatUni( pMtc.sir - pHole.ym );
                    string f3 = MtConvert.FormatUni( pHole.zm + pMtc.premikZ );
                    string f4 = MtConvert.FormatUni( pHole.dia );
                    string f5 = MtConvert.FormatUni( pHole.dep );

                    if( pHole.type == MtcHoleTypes.Vertical )
                        pCode.Add( "H,TOP," + f1 + LOCILO + f2 + LOCILO + f4 + LOCILO + f5 + ",0,0" );
                    else if( pHole.type == MtcHoleTypes.Horizontal )
                        if( pHole.hor_dir == HorDirs.XP )
                            pCode.Add( "H,LEF," + f3 + LOCILO + f2 + LOCILO + f4 + LOCILO + f5 + ",0,0" );
                        else if( pHole.hor_dir == HorDirs.XM )
                            pCode.Add( "H,RIG," + f3 + LOCILO + f2 + LOCILO + f4 + LOCILO + f5 + ",0,0" );
                        else if( pHole.hor_dir == HorDirs.YP )
                            pCode.Add( "H,FRO," + f1 + LOCILO + f3 + LOCILO + f4 + LOCILO + f5 + ",0,0" );
                        else if( pHole.hor_dir == HorDirs.YM )
                            pCode.Add( "H,REA," + f1 + LOCILO + f3 + LOCILO + f4 + LOCILO + f5 + ",0,0" );
                    // Removes the written hole and adjusts i by reference so the next entry is not
                    // skipped.
                    pMtc.DeleteHole( ref i );
                }
            }
        }

        /// <summary>
        /// Right correction maps to "&gt;", left to "&lt;", anything else to an empty field.
        /// </summary>
        private string GetCorrection( ToolCorrection corr )
        {
            if( corr == ToolCorrection.Right )
                return ">";
            else if( corr == ToolCorrection.Left )
                return "<";

            return "";
        }

        //*** brez korekcij ... ***
        private void WriteKontura()
        {
            for( int i = 0; i < pMtc.pListKontura.Count; i++ )
            {
                MtcKontura pKont = pMtc.pListKontura[i];
                // Contours on the bottom side stay in the list, for example for the second side.
                if( pKont.Side != Sides.BOT )
                {
                    // Router drilling contours are skipped after a message and stay in the list.
                    if( pKont.IsHole() )
                    {
                        MessageBox.Show( "Drilling with router not prepared!" );
                        continue;
                    }
                    Router pRouter = pKont.Tool;
                    string corr = GetCorrection( pKont.Corr );
                    for( int j = 0; j < pKont.Count; j++ )
                    {
                        MtcKonturaData pLine = pKont[j];

                        // Depth is given from the underside: thickness 18 and z1 -5 write 23.
                        string deb_r = MtConvert.FormatUni( pMtc.deb - pLine.z1 );
                        string dia_r = MtConvert.FormatUni( pRouter.Dia, 2 );

                        if( pLine.type == AlsaZo.MegaType.Lin )
                        {
                            string x1 = MtConvert.FormatUni( pLine.x1, 3 );
                            string y1 = MtConvert.FormatUni( pMtc.sir - pLine.y1, 3 );
                            string x2 = MtConvert.FormatUni( pLine.x2, 3 );
                            string y2 = MtConvert.FormatUni( pMtc.sir - pLine.y2, 3 );
                            // Depth appears twice to fill both the ZwkD and Dep fields of the L
                            // block.
                            pCode.Add( "L,TOP," + x1 + LOCILO + y1 + LOCILO + x2 + LOCILO + y2 + LOCILO + dia_r + LOCILO + deb_r + LOCILO + deb_r + ",0," + corr + LOCILO + pRouter.Key );
                        }
                        else if( pLine.type == AlsaZo.MegaType.Arc )
                        {
                            string x1 = MtConvert.FormatUni( pLine.x1, 3 );
                            string y1 = MtConvert.FormatUni( pMtc.sir - pLine.y1, 3 );
                            string x2 = MtConvert.FormatUni( pLine.x2, 3 );
                            string y2 = MtConvert.FormatUni( pMtc.sir - pLine.y2, 3 );
                            string xc = MtConvert.FormatUni( pLine.PntCenter.x, 3 );
                            string yc = MtConvert.FormatUni( pMtc.sir - pLine.PntCenter.y, 3 );
                            // The arc direction is written as the enum's integer value.
                            int ArcDir = (int) pLine.ArcDir;
                            string sDir = ArcDir.ToString();
                            pCode.Add( "A,TOP," + x1 + LOCILO + y1 + LOCILO + x2 + LOCILO + y2 + LOCILO + xc + LOCILO + yc + LOCILO + sDir + LOCILO + dia_r + LOCILO + deb_r + LOCILO + deb_r + ",0," + corr + LOCILO + pRouter.Key );
                        }
                    }
                    // The whole contour is removed once all its segments are written.
                    pMtc.DeleteKontura( ref i );
                }
            }
        }

        /// <summary>
        /// Grooves are written only when AutoNutFalz is set; otherwise the groove list is left
        /// untouched.
        /// </summary>
        private void WriteZaga()
        {
            // nut ?
            if( ! cncSettings.AutoNutFalz )
                return;

            string xs, xe, ys, ye, dep;

            // All grooves use the width of the first NUT saw.
            string thk = MtConvert.FormatUni( cncSettings.Saws.GetXsaw( 0, 0, ZagaTypes.NUT ).Thk );

            for( int i = 0; i < pMtc.pListNut.Count; i++ )
            {
                MtcZaga pZaga = pMtc.pListNut[i];
                if( pZaga.Side != Sides.BOT )
                {
                    xs = MtConvert.FormatUni( pZaga.xs );
                    ys = MtConvert.FormatUni( pMtc.sir - pZaga.ys );
                    xe = MtConvert.FormatUni( pZaga.xe );
                    ye = MtConvert.FormatUni( pMtc.sir - pZaga.ye );
                    dep = MtConvert.FormatUni( pZaga.Dep );

                    pCode.Add( "L,TOP," + xs + LOCILO + ys + LOCILO + xe + LOCILO + ye + LOCILO + thk + LOCILO + dep + LOCILO + dep + ",0,G" );
                    pMtc.DeleteNut( ref i );
                }
            }
        }

        private void SaveCode( string file_name )
        {
            bool convert = cncSettings.Convert;
            string pADDOD_path = cncSettings.PathDod;
            string pADDOD_parameter = cncSettings.Parameters;

            // The buffer is cleared because SaveCode runs once per side with the same instance.
            pCode.Clear();
            this.WriteHeader();
            // Block order in the file is header, contours, holes, grooves.
            this.WriteKontura();
            this.WriteHoles();
            this.WriteZaga(); // nut in falc

            // A write failure is shown in a message and the converter step is skipped.
            try
            {
                File.WriteAllLines( file_name, pCode.ToArray() );
            }
            catch
            {
                MessageBox.Show( "Error writing file: " + file_name );
                return;
            }

            if( convert )
            {
                // PathDod is joined directly to the exe name, so it must end with a path
                // separator.
                string ascasp_path = pADDOD_path + "ascasp.exe";
                string argument;
                // The converter gets the 8.3 short name; this throws if the file does not exist.
                string file_short = GetShortPathName( file_name );

                // The argument is built before the trailing backslash check, so that check does
                // not change it.
                argument = file_short + " " + pADDOD_parameter + pMtc.path;

                if( pADDOD_parameter.EndsWith( "\\" ) )
                    pADDOD_parameter.Remove( pADDOD_parameter.Length - 1 );

                if( File.Exists( ascasp_path ) )
                {
                    System.Diagnostics.ProcessStartInfo psInfo = new System.Diagnostics.ProcessStartInfo();
                    psInfo.FileName = ascasp_path;
                    psInfo.Arguments = argument;
                    psInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                    System.Diagnostics.Process process = System.Diagnostics.Process.Start( psInfo );
                    // Waits at most 15 seconds; the .asc input is deleted only if the converter
                    // has finished.
                    if( process.WaitForExit( 15000 ) )  // it can take some time with organizer ...
                        File.Delete( file_short );
                }
                else
                {
                    MessageBox.Show( "File " + ascasp_path + " not found!" );
                }
            }
        }

        public void WriteCode()
        {
            string file_name;
            // 1. ujami .asc filename
            file_name = pMtc.GetFullCncFileName( 1, ".asc" );
            // When formatting keeps the outer edge, the part is shifted by the oversize before the
            // first side is written.
            if( pMtc.AutoFormatting && !pMtc.FormattingRemoveOuter )
            {
                MessageBox.Show( "Check dimensions !!!" );
                pMtc.MoveMtc( pMtc.nadmera_L, pMtc.nadmera_Z );
            }
            SaveCode( file_name );

            if( pMtc.SidesCount == MtcSides.DoubleSided )
            {
                // The second side is written after turning the part, with the shift undone and the
                // oversize reset.
                pMtc.TurnMtc();
                if( pMtc.AutoFormatting && !pMtc.FormattingRemoveOuter )
                {
                    MessageBox.Show( "Check dimensions !!!" );
                    pMtc.MoveMtc( -pMtc.nadmera_L, -pMtc.nadmera_Z );
                }
                pMtc.ResetNadmera();
                // Mirroring also switches the field, so WriteHeader starts from the mirrored
                // side's field.
                if( pMtc.GetCncDataMirror() )
                {
                    pMtc.MirrorMtc();
                    pMtc.field = pMtc.GetCncDataField();
                }
                // Side index 2 gives the second file its own name.
                file_name = pMtc.GetFullCncFileName( 2, ".asc" );
                SaveCode( file_name );
            }

            // Generated file names are recorded only after all sides are written.
            pMtc.WriteCncNamesToEinfo( cncSettings.CncListInfo );
        }

        // vrne 8.3 ime datoteke
        [DllImport( "kernel32", CharSet = CharSet.Auto, SetLastError = true )]
        extern static int GetShortPathName( string longPath, StringBuilder shortPath, int bufSize );


        /// <summary>
        /// Returns the short 8.3 form of an existing path, using a buffer of 259 characters.
        /// </summary>
        private static string GetShortPathName( string sLongFileName )
        {
            // create
            StringBuilder sb = new StringBuilder( 259 );
            // get short path
            int i = GetShortPathName( sLongFileName, sb, sb.Capacity );
            // failed ? throw
            if( i == 0 )
            {
                throw new System.ComponentModel.Win32Exception();
            }
            // return
            return sb.ToString();
        }
    }

}
