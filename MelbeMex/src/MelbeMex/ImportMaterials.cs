/*
 * Imports material lines from the first worksheet of a workbook into MATERIALDOCLINE for one
 * material document, and writes semicolon-separated report files for rows it skips or questions.
 * Each data row's key from column 0 is looked up in MATERIALS.MAT_KEY2 through GetMaterial. If
 * that finds nothing, the key is translated through a hard-coded table and looked up again. The
 * row is then routed by material found, quantity and unit comparison either to InserRecord, to
 * WriteLog, or to both. The four report files are deleted before the run and appended to during
 * it. Afterwards, each report that received a line is announced and opened in Notepad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using System.IO;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// Holds no fields, so nothing carries over between calls to Import except the report files
    /// left beside the workbook and the rows written to the database.
    /// </summary>
    public static class ImportMaterials
    {
        /// <summary>
        /// fileName is the workbook path, and its folder also receives the four reports. mDId is
        /// written to every inserted line as MDL_MD_ID. progressBar is reset to zero and advanced
        /// once per row read, including the header row.
        /// </summary>
        public static void Import(string fileName, int mDId, ProgressBar progressBar)
        {
            // Second-chance translation from the key text found in column 0 to the MAT_KEY2 text
            // searched in MATERIALS. It is consulted only when the direct lookup of the column 0
            // text finds nothing. Dictionary.Add throws ArgumentException on a repeated key, and
            // this table is built before the try block, so adding a duplicate key ends Import
            // before any file is touched or any message shown.
            Dictionary<string, string> mat = new Dictionary<string, string>(); // nepravilna številka v Katalogu

            // Entries whose value equals their key make the second lookup search the same text as
            // the first. They therefore give the same result and change no outcome.
            mat.Add("TPVC P. L=1890", "TPVC P. L=1890");
            mat.Add("O110.9078.050", "O110_9078_050");  // podobna številšnica
            mat.Add("T11301420", "T10");
            mat.Add("R16864100", "R080123"); //podobna številčnica 
            mat.Add("O81001100", "N081001100"); //podobna številčnica 
            mat.Add("O181.1125.050", "0181.1125.050"); //podobna številčnica
            mat.Add("O314.9203.050.00", "0314.9230.050.00"); // način pisanja
            mat.Add("H88100670", "H88200205");
            mat.Add("H88100700", "H88200100");

            mat.Add("I274.9493.650", "I274.9493.650");
            mat.Add("I274.2198.040", "I274.2198.040");

            mat.Add("N80003005", "099805");
            mat.Add("N80003000", "099806");
            mat.Add("K2450660850", "K245.0660.850"); // način pisanja
            mat.Add("K2450659850", "K245.0659.850"); // način pisanja

            mat.Add("P3831071712595", "U6 137/45");
            mat.Add("P3831071732586", "319.19/160");
            mat.Add("S78003000", "S78003000");
            mat.Add("H0", "801"); // poseben element
            mat.Add("T8102080", "UV80TR");
            mat.Add("P000000003", "242.13/256");
            mat.Add("J328332", "6,0X100");
            mat.Add("L102953", "L295.5300");
            mat.Add("O12960", "ONOMA600S");
            mat.Add("T2", "277.4225.380"); // podobna številčnica
            mat.Add("I03", "I03");
            mat.Add("I04", "I04");
            mat.Add("P3831071713585", "295.20"); // način pisanja
            mat.Add("P3831071736515", "331.16");
            mat.Add("P3831071734788", "328.20/800");
            mat.Add("P3831071724383", "304.16/128");

            mat.Add("Ž080241", "080241");
            mat.Add("P3831019902019", "236.16");
            mat.Add("T4", "080529"); //podobnjša številčnica
            mat.Add("Č53001791", "45");
            mat.Add("Č1486", "15");
            mat.Add("Č9564", "55"); //podobna številčnica
            mat.Add("B187", "B229"); //podobna številčnica
            mat.Add("Č4224144", "43"); //podobna številčnica
            mat.Add("Č4", "40"); //podobna številčnica
            mat.Add("Č5", "44"); //podobna številčnica
            mat.Add("N111", "N111");
            mat.Add("Č4000786", "42"); // podobna številčnica
            mat.Add("B189", "B233"); // podobna številčnica
            mat.Add("Č6", "50");
            mat.Add("Č10", "10");
            mat.Add("O00011", "OVEZ170S");
            mat.Add("L103625", "L103625");
            mat.Add("L103624", "L103624");
            mat.Add("L103623", "L103623");
            mat.Add("Č11", "11");
            mat.Add("Č12", "12");
            mat.Add("P3831071766826", "328.20/1X20");
            mat.Add("C0210", "0210");
            mat.Add("C0085", "0085");
            mat.Add("C0077", "0077");

            mat.Add("CU113", "U113");
            mat.Add("CU708", "U708");
            mat.Add("CU765", "U765");

            mat.Add("CH3389", "H3389");
            // Many entries in this group map to the same text without the leading "F." prefix.
            // Every value must match MATERIALS.MAT_KEY2 character for character, including spaces,
            // dots and decimal commas, because GetMaterial compares with "=".
            mat.Add("F.630B.22X2", "630B.22X2");
            mat.Add("P3838496343533", "327.24/224"); // način pisanja
            mat.Add("Č13", "13");
            mat.Add("T8102081", "T08102070"); // podobna številčnica
            mat.Add("F.135B.22X2", "135B.22X2");
            mat.Add("F.119A.22X2", "119A.22X2");
            mat.Add("Č14", "14");
            mat.Add("Č15", "15");
            mat.Add("Č16", "16");
            mat.Add("Č17", "17");
            mat.Add("F.24H.22X2", "24H.22X2");
            mat.Add("F.19H.22X0,5", "19H.22X0,5");
            mat.Add("F.119A.22X0,5", "119A.22X0,5");
            mat.Add("B201570", "B20");
            mat.Add("F.135B", "135B.22X0,5");
            mat.Add("F.24 44X2mm", "24.44X2");
            mat.Add("ONO 40X40", "ONO40X40/100STR");
            mat.Add("U 143087", "U143087"); // način pisanja

            mat.Add("F.104B 22X05", "104B23X0,5");
            mat.Add("F.81A 22X1", "81A.22X1");
            mat.Add("L320M2700C", "L103306");
            mat.Add("L320M3500C", "L103307");
            mat.Add("L320M4000C", "L103308");
            mat.Add("L320M5000C", "L103254");
            mat.Add("L320H3500C", "L103290");
            mat.Add("L320H4000C", "L103291");
            mat.Add("L320H5000C", "L103317");
            mat.Add("LZSF.1700 320", "L105229");
            mat.Add("LZAA.3500 320", "L103610");

            mat.Add("F.624B.22X0,5", "624B.22X0,5");
            mat.Add("F.624B.22X2", "624B.22X2");
            mat.Add("F.12R.22X0,5", "12R.22X0,5");
            mat.Add("F.19H.22X2", "19H.22X2");
            mat.Add("F.619C.22X2", "619C.12X2");
            mat.Add("R3838496378030", "ON 2084"); // podobna številčnica
            mat.Add("F.624B.44X0,5", "624B.44X0,5");
            mat.Add("F.322D.22X2", "322D.22X2");
            mat.Add("P3838496365368", "437.20/160"); // način pisanja
            mat.Add("L105640", "L560H4000B"); // podobna številčnica
            mat.Add("P3838496387216", "534.25/2X224"); // način pisanja
            mat.Add("F.24.22X0,5", "24.22X0,5");
            mat.Add("B181", "B227");//podobna številčnica
            mat.Add("P3838496383546", "520.28/416"); // način pisanja
            mat.Add("A5605VV.19", "R5605VV.19"); 
            mat.Add("L20F3200", "20F3200.01"); //podobna številčnica
            mat.Add("F.19H.22X1", "19H.22X1");


            mat.Add("Č22", "22");
            mat.Add("Č23", "23");
            mat.Add("Č24", "24");
            mat.Add("Č25", "25");
            mat.Add("Č27", "27");
            mat.Add("Č30", "30");
            mat.Add("Č32", "32");
            mat.Add("Č35", "35");
            mat.Add("Č36", "36");
            mat.Add("AF509.19", "F509ST95.19");
            mat.Add("C667", "667");
            mat.Add("LT51.1700", "T51.1700.04");
            mat.Add("Š103340133", "103 340 132");
            mat.Add("J150204", "M4X22,5R");
            mat.Add("J150206", "M4X25R");
            mat.Add("J150209", "M4X35R");
            mat.Add("J150210", "J264.42.190");
            mat.Add("P3838496377255", "476.15/170"); // način pisanja
            mat.Add("L103950", "L955A1004");

            mat.Add("F.119A.22X1", "119A.22X1");
            mat.Add("AU222.18", "U222ST9.18");
            mat.Add("BV100_19", "B208"); //podobna številčnica
            mat.Add("P3791", "3791.C05"); //podobna številčnica
            mat.Add("R103342583", "103 342 583");
            mat.Add("F.221705.22X0,5", "221705.22X0,5");
            mat.Add("T26250359", "262.50.359");
            mat.Add("T26250368", "262.50.368");
            mat.Add("K29794/0034", "K29794/0034");
            mat.Add("F.101F.22X0,5", "101F.22X0,5");
            mat.Add("AW1000.18", "W1000ST9.18");
            mat.Add("J104404775", "2,5X025");
            mat.Add("F.49C.16X2", "49C.16X2");
            mat.Add("L423.46.746", "423.46.746");
            mat.Add("J004031", "4,0X030");
            // A target may be shared by several keys, as this entry and the one two lines above
            // both lead to the same MAT_KEY2. Only the keys must be unique.
            mat.Add("J104404700", "4,0X030");
            mat.Add("F.24.22X2", "24.22X2");
            mat.Add("J15", "3,5X030L");
            mat.Add("O22657708", "O226.57.708");
            mat.Add("J16", "4,0X050");
            mat.Add("P11604902", "P116.04.902");
            mat.Add("K092138", "K_6700_DX");
            mat.Add("A103 FS02.18", "103FS02.18");
            mat.Add("AR4262 RU.18", "R4262RU.18"); // ampak v bazi sta izsikana prelivna robova na postrani
            mat.Add("AR4110 RU.18", "R4110RU.18"); // ampak v bazi sta izsikana prelivna robova na postrani
            mat.Add("AH1277 ST9.18", "H1277ST9.18"); // ampak v bazi je prelivni rob sostrani zbrisan.
            mat.Add("AH3114 ST9.18", "H3114ST9.18"); // podobna številčnica
            mat.Add("JKV7/70I", "J264.42.291");
            mat.Add("A0085SG.20", "0085SG.19");
            mat.Add("F.H3775.22X0,5", "H3775.23X0,5"); //Hrast z prelivom ST9
            mat.Add("F.H3775.23X2", "H3775.23X2"); //Hrast z prelivom ST9
            mat.Add("F.101F.29X0,5", "101F.29X0,5"); //Jesen štručna brez preliva
            mat.Add("F.101F.29X2", "101F.29X2"); //Jesen štručna brez preliva
            mat.Add("F.601R.22X2", "601R.22X2");
            mat.Add("F.601R.44X2", "601R.44X2");
            mat.Add("F.701S.22X2", "701S.22X2");
            mat.Add("F.701S.22X1", "701S.22X1");
            mat.Add("F.701S.44X2", "701S.44X2");
            mat.Add("F.701S.44X1", "701S.44X1");
            mat.Add("F.606D.22X2", "606D.22X2");
            mat.Add("F.606D.44X2", "606D.44X2");
            mat.Add("F.606B.44X2", "606B.44X2");
            mat.Add("F.601C.22X2", "601C.22X2");
            mat.Add("F.601C.22X0,5", "601C.22X0,5");
            mat.Add("F.601C.44X2", "601C.44X2");
            mat.Add("F.601C.44X0,5", "601C.44X0,5");
            mat.Add("AW908ST2.8", "W908ST2.08");
            mat.Add("F.701S.29X2", "701S.29X2");
            mat.Add("F.701S.29X1", "701S.29X1");
            mat.Add("F.1101B.22X2", "1101B.22X2");
            mat.Add("F.1101B.44X2", "1101B.44X2");
            mat.Add("F.601C.29X2", "601C.29X2");
            mat.Add("F.601C.29X0,5", "601C.29X0,5");
            mat.Add("R81911922", "819.11.922");
            mat.Add("R81911934", "819.11.934");
            mat.Add("R81911930", "819.11.930");
            mat.Add("R81911921", "819.11.921");
            mat.Add("T70.1563", "T70.1563.BL");
            mat.Add("F.652A.22X2", "652A.22X2");
            mat.Add("F.706F.22X2", "706F.22X2");
            mat.Add("F.101F.22X2", "101F.22X2");
            mat.Add("F.108G.22X2", "108G.22X2"); //papirna
            mat.Add("O106829308", "O106829308");
            mat.Add("F.101F.44X2", "101F.44X2");
            mat.Add("F.108G.44X2", "108G.44X2"); //papirna
            mat.Add("F.652A.44X2", "652A.44X2");
            mat.Add("F.706F.44X2", "706F.44X2");
            mat.Add("A37717AT.25", "37717AT.25");
            mat.Add("AR4262RU.25", "R4262RU.25");
            mat.Add("F.624B.29X2", "624B.29X2");
            mat.Add("F.119A.29X2", "119A.29X2");
            mat.Add("F.119A.29X0,5", "119A.29X0,5");
            mat.Add("Ž56860723", "Ž56860723");
            mat.Add("Ž50504704", "Ž50504704");
            mat.Add("H01004", "H01004");
            mat.Add("F.F425.22X0,4", "F425 ST10.22X0,5"); //Amerikanski gaber ST10
            mat.Add("F.F425.42X2", "F425 ST10.44X2"); //Pri excelovi tabeli je dolžina nastavljena na 59mm
            mat.Add("R84375600", "R843.75.600");
            mat.Add("P10954940", "P109.54.940"); //podobna številščnica 
            mat.Add("P10954933", "P109.54.933"); //podobna številščnica
            mat.Add("J23", "5,0X016L");
            mat.Add("J24", "5,0X055L");
            mat.Add("J25", "5,0X050");
            mat.Add("RNR17", "ONR17");
            mat.Add("F.101F.44X0,5", "101F.44X0,5");
            mat.Add("TCPOK100AS90", "CPOK100AS90");
            mat.Add("TCPOK150AS90", "CPOK150AS90");
            mat.Add("TCPOK150AS135", "CPOK150AS135");
            mat.Add("TCPOK100AS135", "CPOK100AS135");
            mat.Add("Ž50302999", "503.02.999");
            mat.Add("AU748.18", "U748ST9.18");
            mat.Add("F.624B.29X0,5", "624B.29X0,5");
            mat.Add("T63101300", "631.01.300");
            mat.Add("T63101900", "631.01.900");
            mat.Add("T81804051", "818.04.051"); //podobna številčnica
            mat.Add("J104462622", "104 462 622");
            mat.Add("BV100_18", "B207"); //podobna številčnica
            mat.Add("P103315774", "P103.315.774"); //način pisanja
            mat.Add("A103 FS02.25", "103FS02.25"); //file smoke
            mat.Add("A0851SG.20", "0851SG.19"); //podobna številčnica
            mat.Add("A103FS15.25", "103FS15.25"); //file smoke
            mat.Add("Ž080378", "080378");
            mat.Add("A105FS02.18", "105FS02.08");
            mat.Add("A105FS02.25", "105FS02.25"); //file smoke
            mat.Add("CW1000ST9", "W1000ST9");
            mat.Add("A34139RV.8", "34139RV.08");
            mat.Add("L106690", "770C5002S");
            mat.Add("L106615", "750.5001B"); //podobna številčnica
            mat.Add("L106621", "ZB7C000S");
            mat.Add("L106631", "ZB7M000S");
            mat.Add("L106612", "ZF7M7002"); //podobna številčnica
            mat.Add("L106672", "770N5002S");
            mat.Add("L106742", "ZB7N00S");
            mat.Add("L106744", "ZF7N7002"); //podobna številčnica
            mat.Add("L106666", "770M5002S");
            mat.Add("F.102H.22X1", "102H.22X1"); //podobna številčnica
            mat.Add("C2166PE", "2166PE");
            mat.Add("AU741ST9.18", "U741ST9.18"); //podobna številčnica
            mat.Add("AW980ST15.18", "W980ST15.18");
            mat.Add("J104404773", "2,5X016");
            mat.Add("J104448582", "3,5X040");
            mat.Add("F.601U.22X1", "601U.22X1"); //podobna številčnica
            mat.Add("A27167BS.8", "27167BS.08");
            mat.Add("P11611015", "P116.11.015"); //način pisanja
            mat.Add("F.601U.44X1", "601U.44X1"); //podobna številčnica
            mat.Add("J104448636", "6,0X150");
            mat.Add("A729PR.19", "0729PR.19"); //podobna številčnica
            mat.Add("F.34318AT.43X1,5", "34318AT.43X1,5");
            mat.Add("A2166PE.8", "2166PE.08");
            mat.Add("K102265518", "102 265 518");
            mat.Add("F.131A.33X2", "131A.33X2");
            mat.Add("E.SMREKA.22", "FurnirSmreka05x23");
            mat.Add("E.SMREKA.44X2", "FurnirSmreka44x2");
            mat.Add("K99M9550", "99M9550"); //podobna številčnica
            mat.Add("Ž9099570", "K9099570"); // podobna številčnica
            mat.Add("Ž9099560", "K9099560"); // podobna številčnica
            mat.Add("Ž9071665", "K9071665"); // podobna številčnica
            mat.Add("Ž9100037", "T99100037"); // podobna številčnica
            mat.Add("F.706F.66X2", "706F.66X2");
            mat.Add("F.046.1092.02310", "046.1092.23X1");
            mat.Add("F.046.1092.02320", "046.1092.23X2");
            mat.Add("F.046.1092.03310", "046.1092.33X1");
            mat.Add("F.046.1092.03320", "046.1092.33X2");
            mat.Add("C37905DP", "37905DP");
            mat.Add("F.37905DP.43X1,5", "37905DP.43X1,5");
            mat.Add("F.F202ST15.42X2", "F202ST15.42X2");
            mat.Add("F.360AA.22X2", "360AA.22X2");
            mat.Add("F.360AA.29X2", "360AA.29X2");
            mat.Add("F.119P.22X2", "119P.23X2"); //podobna številčnica
            mat.Add("F.119P.44X1", "119P.44X1");
            mat.Add("F.119P.44X2", "119P.44X2");
            mat.Add("U90806850", "U90806850");
            mat.Add("T337.4059.35/37", "T337.4059.35/37");
            mat.Add("Ž04.02.1111", "04.02.1111");
            mat.Add("L359865", "L359865");
            mat.Add("Ž3", "Ž3");
            mat.Add("O355560", "O355560");
            mat.Add("Š60500277", "Š60500277");
            mat.Add("V0000041", "V0000041");
            mat.Add("M402314927740", "M402314927740");
            mat.Add("K07805610", "K07805610");
            mat.Add("R3831019976331", "R3831019976331");
            mat.Add("ŠU30292", "ŠU30292");
            mat.Add("ŠU30293", "ŠU30293");
            mat.Add("K107962", "K107962");
            mat.Add("K101791", "K101791");
            mat.Add("T000000002", "T000000002");
            mat.Add("Ž01112115", "Ž01112115");
            mat.Add("O0007", "O0007");
            mat.Add("Ž31", "Ž31");
            mat.Add("O268151", "O268151");
            mat.Add("T3", "T3");
            mat.Add("Š1", "Š1");
            mat.Add("N099547", "N099547");
            mat.Add("L103810", "L103810");
            mat.Add("L103508", "L103508");
            mat.Add("Ž58", "Ž58");
            mat.Add("N7", "N7"); //podobna številčnica
            mat.Add("N10", "N10");
            mat.Add("Š3", "Š3");
            mat.Add("L105664", "L105664");
            mat.Add("H13", "H13");
            mat.Add("Č46413", "Č46413");
            mat.Add("Š25", "Š25");
            mat.Add("L105660", "L105660");
            mat.Add("U24", "U24");
            mat.Add("V14", "V14");
            mat.Add("R355639", "R355639");
            mat.Add("Ž84", "Ž84");
            mat.Add("A0210.19", "0210.19");
            mat.Add("A0085.19", "0085.19");
            mat.Add("A0080.19", "0080.19");
            mat.Add("A0077.19", "0077.19");
            mat.Add("A2162PE.19", "2162PE.19");
            mat.Add("A1101PE.16", "1101PE.16");
            mat.Add("A2190PE.19", "2190PE.19");
            mat.Add("A1570BS.19", "1570BS.19");
            mat.Add("A2166PE.19", "2166PE.19");
            mat.Add("Ž94", "Ž94");
            mat.Add("A5006.18", "5006.18");
            mat.Add("T8102082", "T8102082");
            mat.Add("I329967", "I329967");
            mat.Add("I329962", "I329962");
            mat.Add("AH1555.18", "H1555.18");
            mat.Add("T5291", "T5291");
            mat.Add("T0537", "T0537");
            mat.Add("T0538", "T0538");
            mat.Add("V10-0950-PP", "10-0950-PP");
            mat.Add("V14-0105", "14-0105");
            mat.Add("V22-0560", "22-0560");
            mat.Add("V59-0905-PR", "59-0905-PR");
            mat.Add("N113", "N113");
            mat.Add("T4030012", "4030012");
            mat.Add("T5100012", "5100012");
            mat.Add("T4400012", "4400012");
            mat.Add("T4610012", "4610012");
            mat.Add("T2000012", "2000012");
            mat.Add("T3040012", "3040012");
            mat.Add("F. SAM 15mm", "F. SAM 15mm");
            mat.Add("Ž 065", "Ž 065");
            mat.Add("T2160012", "2160012");
            mat.Add("V10-0963", "V10-0963"); //podobna številšnica
            mat.Add("V20-0963", "V20-0963"); //podobna številšnica
            mat.Add("V59-0691-1", "V59-0691-1"); //podobna številšnica
            mat.Add("V59-0691-10", "V59-0691-10"); //podobna številšnica
            mat.Add("V59-0691-2", "V59-0691-2"); //podobna številšnica
            mat.Add("V59--0691-20", "V59-0691-20"); //podobna številšnica
            mat.Add("K103953", "K103953");
            mat.Add("NU378287", "NU378287");
            mat.Add("U2", "U2");
            mat.Add("T4170012", "4170012");
            mat.Add("T2150025", "2150025"); //podobna številčnica
            mat.Add("Ž80", "Ž80");
            mat.Add("T4940012", "4940012");
            mat.Add("P3838496370782", "462.25/160");
            mat.Add("Ž 066", "Ž066");
            mat.Add("Ž 067", "Ž067");
            mat.Add("AH3389.18", "H3389.18");
            mat.Add("V10-0710-MS", "V10-0710-MS");
            mat.Add("T2120012", "2120012");
            mat.Add("LSSB93500S", "LSSB93500S");
            mat.Add("L993.706", "L993.706");
            mat.Add("L099576", "L099576");
            mat.Add("Ž120", "Ž120");
            mat.Add("A1375PR.38", "1375PR.38");
            mat.Add("Š42", "Š42");
            mat.Add("L951.0Z50.650.0G", "L951.0Z50.650.0G");
            mat.Add("F.560D.22X1", "560D.22X1");
            mat.Add("F.560D.44X1", "560D.44X1");
            mat.Add("PPP 103/23 SIVI", "PPP 103/23 SIVI");
            mat.Add("AICPFA44.19", "ICPFA44.19");
            mat.Add("AICGFA48.19", "ICGFA48.19");
            mat.Add("CHPL5242", "HPL5242"); //podobna številšnica
            mat.Add("LT55.889W", "T55.889W");
            mat.Add("AICPFA60.19", "AICPFA60.19");
            mat.Add("F.131A.22X2", "131A.22X2");
            mat.Add("Š43", "Š43");
            mat.Add("CICPFA44", "ICPFA44");
            mat.Add("CICGFA48", "ICGFA48");
            mat.Add("T7", "T7");
            mat.Add("R080153", "R080153");
            mat.Add("Z1", "Z1");
            mat.Add("F.U156SM.22X1", "U156SM.22X1");
            mat.Add("R4101-6001", "4101-6001");
            mat.Add("P4001-2372", "4001-2372");
            mat.Add("J150236", "4,0X035L");
            mat.Add("I150095", "I150095");
            mat.Add("J150257", "J150257");
            mat.Add("J003519", "3,5X017");
            mat.Add("J033515", "3,5X015L");
            mat.Add("T104461290", "T104461290");
            mat.Add("Ž198", "Ž198");
            mat.Add("T411120", "T411120");
            mat.Add("T411135", "T411135");
            mat.Add("R53020", "K104");
            mat.Add("F.U156SM.22X0,45", "U156SM.22X0,45");
            mat.Add("T507500520", "T507500520");
            mat.Add("I2773611601", "I2773611601");
            mat.Add("I2772128040", "I2772128040");
            mat.Add("J547500510", "J547500510");
            mat.Add("I4", "I5"); //podobna številčnica
            mat.Add("Ž199", "Ž199");
            mat.Add("Ž200", "Ž200");
            mat.Add("N10671", "N10671");
            mat.Add("J65480", "5,5X050L");
            mat.Add("Š45", "Š45");
            mat.Add("T28228702", "T28228702");
            mat.Add("P217507", "217507/64"); //podobna številčnica
            mat.Add("O103324573", "O103324573");
            mat.Add("E.HRAST.23X1,5", "F_Hrast23x1,5mm");
            mat.Add("K244.0914.650.00", "K244.0914.650.00");
            mat.Add("ŽK257.H57", "ŽK257.H57");
            mat.Add("J131339", "4,0X020L");
            mat.Add("J000077", "4,0X023L");
            mat.Add("J113657", "3,0X016L");
            mat.Add("J130485", "2,5X016L");
            mat.Add("Š000616", "Š000616");
            mat.Add("B19895", "B19895");
            mat.Add("T19896", "T19896");
            mat.Add("Ž079 748 865", "Ž079 748 865");
            mat.Add("K248.OR17.050", "248.0R17.050"); //podobna številčnica
            mat.Add("AF35/005.8", "F35/005.8");
            mat.Add("AF35/005.14", "F35/005.14");
            mat.Add("T70.1663", "T70.1663");
            mat.Add("J104425090", "J104425090");
            mat.Add("T575", "T575");
            mat.Add("J104490739", "M8X30");
            mat.Add("JVV3512", "3,5X012");
            mat.Add("JVV3510CNS", "3,5X010");
            mat.Add("J104490740", "M8X35");
            mat.Add("L423.46.761", "423.46.761");
            mat.Add("L432.13.503", "432.13.503");
            mat.Add("T104460223", "T104460223");
            mat.Add("O103323436", "103 323 436"); //način pisanja
            mat.Add("F.322D.16X0,5", "322D.16X0,5");
            mat.Add("T22903420", "229.03.420");
            mat.Add("T23993482", "T23993482");
            mat.Add("O3838496420326", "O3838496420326");
            mat.Add("Ž287", "Ž287");
            mat.Add("Ž288", "Ž288");
            mat.Add("J17", "4,0X025");
            mat.Add("F.1101B.25X2", "1101B.25X2"); //podobna številčnica
            mat.Add("A34140RV/RV.19", "34140RV/RV.19");
            mat.Add("A37965 SU/SU.8", "37965 SU/SU.8");
            mat.Add("AH3775 ST9.18", "H3775 ST9.18");
            mat.Add("A34139RV/RV.19", "34139RV/RV.19");
            mat.Add("A34137RV/RV.19", "34137RV/RV.19");
            mat.Add("F.H3775.43X2", "H3775.43X2");
            mat.Add("F.606B.22X2", "606B.22X2");
            mat.Add("Ž337", "Ž337");
            mat.Add("AH3306ST9.18", "H3306ST9.18");
            mat.Add("Ž503.02.934", "503.02.934");
            mat.Add("CF166", "F166");
            mat.Add("Ž350", "Ž350");
            mat.Add("JVB5020CNR", "5,0X020L");
            mat.Add("O210.40.602", "O210.40.602");
            mat.Add("AF583ST22.18", "F583ST22.18");
            mat.Add("F.H3775.31X2", "H3775.31X2"); //podobna številčnica
            mat.Add("P3838496394023", "556.10/224"); //podobna številčnica 
            mat.Add("K915-0Z99-050-ST", "K915.0Z99.050.ST");
            mat.Add("CF425", "F425");
            mat.Add("Ž80567905", "Ž80567905");
            mat.Add("J26", "3,5X016L");
            mat.Add("AF6064M01.19", "F6064M01.19");
            mat.Add("DA-000077", "DA-000077");
            mat.Add("F.H3775.42X0,8", "H3775.42X0,8"); //podobna številčnica
            mat.Add("H930.74", "H930.74");
            mat.Add("T103356038", "103 356 038"); //podobna številčnica
            mat.Add("F.119P.22X1", "119P.22X1");
            mat.Add("CH3309", "H3309ST9");
            mat.Add("Ž271.95.204", "271.95.204");
            mat.Add("T650.02.250", "650.02.250");
            mat.Add("T0684", "T0684");
            mat.Add("Ž911.61.063", "911.61.063");
            mat.Add("K150162", "K150162");
            mat.Add("Š104435380", "104 435 380");
            mat.Add("T2266", "T2266");
            mat.Add("J104448522", "4,0X020");
            mat.Add("L106715", "ZF7C7002");
            mat.Add("A0878SU.19", "0878SU.19");
            mat.Add("T277.4225.360", "277.4225.360");
            mat.Add("J104422116", "M4X30");
            mat.Add("J104440838", "104 440 838"); //podobna številčnica
            mat.Add("Š104431334", "104 431 334");
            mat.Add("AF425.18", "F425.18");
            mat.Add("H180124", "H180124");
            mat.Add("F.F425.33X2", "F425 ST10.33X2"); 
            mat.Add("J731812", "6,0X040");
            mat.Add("Ž445", "Ž445");
            mat.Add("AU114ST15.8", "U114ST15.8");
            mat.Add("J104405076", "4,5X016L");
            mat.Add("H080079", "H080079");
            mat.Add("F.601U.16X1", "601U.16X1"); //podobna številčnica
            mat.Add("O210.40.603", "O210.40.603");
            mat.Add("J024035", "4,0X035L");
            mat.Add("J025035", "5,0X035L");
            mat.Add("J024015", "4,0X015L");
            mat.Add("Ž446", "Ž446");
            mat.Add("Ž447", "Ž447");
            mat.Add("AF425ST10.25", "F425ST10.25"); //podobna številčnica
            mat.Add("Ž104474689", "104 474 689");
            mat.Add("Ž54002201", "540.02.201"); //način pisanja
            mat.Add("Ž54002194", "540.02.194"); //način pisanja
            mat.Add("A34140RV/RV.38", "34140RV/RV.38");
            mat.Add("K9150Z96050ST", "K915.0Z96.050ST");
            mat.Add("L566H6500C01", "L566H6500C01");
            mat.Add("F.624BA.22X2", "624BA.22X2");
            mat.Add("J26247987", "262.47.987");
            mat.Add("Š26247021", "262.47.021");
            mat.Add("AH3700ST10.18", "H3700ST10.18");
            mat.Add("P3838496408195", "GU 826.30E");
            mat.Add("AFP1K33E.33", "FP33.JE");
            mat.Add("F.131A.44X2", "131A.44X2");
            mat.Add("Ž103307460", "103 307 460"); //podobna številčnica
            mat.Add("L20L7071", "L20L7071");
            mat.Add("AH3389ST11.25", "H3389ST11.25");
            mat.Add("E.SMREKA.44", "FurnirSmreka05x44");
            mat.Add("A200050", "FP19.HR_EUPN/N");
            mat.Add("Ž474", "Ž474");
            mat.Add("Ž102270000", "102 270 000");
            mat.Add("Ž102270002", "102 270 002");
            mat.Add("Ž102270003", "102 270 003");
            mat.Add("F.360AA.44X2", "360AA.44X2");
            mat.Add("Z853765", "Z853765");
            mat.Add("AU113ST15.18", "U113ST15.18");
            mat.Add("F.14522.22X0,5", "14522.22X0,5");
            mat.Add("F.14222.22X2", "14222.22X2");
            mat.Add("J404862", "3,0X016");
            mat.Add("J489725", "3,0X030");
            mat.Add("J489733", "3,5X025");
            mat.Add("J489735", "3,5X035");
            mat.Add("J489746", "4,0X040");
            mat.Add("J405812", "4,0X055");
            mat.Add("J405764", "4,5X040");
            mat.Add("J489755", "4,5X050");
            mat.Add("J405815", "4,5X055");
            mat.Add("J489765", "5,0X080");
            mat.Add("J489805", "6,0X080");
            mat.Add("J489722", "3,5X016");
            mat.Add("J489734", "3,5X030");
            mat.Add("J405040", "3,0X012");
            mat.Add("J328110", "3,0X025");
            mat.Add("J328311", "5,0X055");
            mat.Add("J92022011", "3,0X020");
            mat.Add("J328211", "4,0X045");
            mat.Add("J328261", "4,5X045");
            mat.Add("J328200", "4,0X016L");
            mat.Add("J025020", "5,0X020");
            mat.Add("J006070", "6,0X070");
            mat.Add("J320148", "6,0X120");
            mat.Add("J60303868", "4,5X016");
            mat.Add("J802315", "4,5X080");     
            mat.Add("J003521", "3,5X020");     
            mat.Add("J327505", "3,0X035");     
            mat.Add("J005031", "5,0X030");     
            mat.Add("J104404708", "5,0X070"); 
            mat.Add("J19", "3,0X010");         
            mat.Add("J20", "4,0X016L");        
            mat.Add("J104489340", "3,0X010L");
            mat.Add("Š335.6076.05", "103 340 115");
            mat.Add("Š103340070", "103 340 070");
            mat.Add("Š103340132", "103 340 132");
            mat.Add("Š080098", "80098");
            mat.Add("P3838496378467", "439.27/1166 Ročaj U profi"); //podobna številčnica
            mat.Add("P151.11.613", "151.11.613");
            mat.Add("P11605920", "116.05.920"); //podobna številčnica
            mat.Add("AH3775 ST9.25", "H3775 ST9.25");
            mat.Add("CH3766", "H3766"); 
            mat.Add("P15252012", "P152.52.012"); //podobna številčnica
            mat.Add("M092115", "M092110");
            mat.Add("M092116", "M092111");
            mat.Add("F.904F.22X2", "904F.22X2"); //podobna številčnica
            mat.Add("F.904F.44X2", "904F.44X2"); //podobna številčnica
            mat.Add("F.125C.22X0,5", "125C.22X0,5"); //podobna številčnica
            mat.Add("T970.1201", "9.701.201"); //podobna številčnica
            mat.Add("LZ70.0320", "TZ70.0320"); //podobna številčnica
            mat.Add("F.F425.23X2", "F425 ST10.22X2"); //podobna številčnica
            mat.Add("E.SMREKA.23X2", "FurnirSmreka2x23");
            mat.Add("Ž91124001", "911.24.001");
            mat.Add("T277.4225.370", "277.4225.370");
            mat.Add("T277.4225.390", "277.4225.390");

            // The connection is created here but opened only inside the try block, after the
            // workbook has been read. GetMaterial depends on it being open, because it runs its
            // query on this connection without opening it.
            FbConnection connect = new FbConnection(Global.DB.ConnectionString);                         //connect to DB
            // The report files use fixed names in the workbook's folder, so each import replaces
            // the reports of the previous import in that folder. Path.Combine with a single
            // argument, as used in the checks below, returns that path unchanged.
            string missingMatPath = Path.Combine(Path.GetDirectoryName(fileName), "MatKeyNotFound.csv"); //izključeni podatki

            // Deleting first matters because WriteLog appends. Without it, lines from an earlier
            // run would stay in the file, and the File.Exists checks at the end would open stale
            // reports.
            if (File.Exists(Path.Combine(missingMatPath)))
            {
                File.Delete(Path.Combine(missingMatPath));
            }

            // Collects rows whose unit differs from the material's unit in a way that blocks the
            // insert.
            string diffUnitsNoInsert = Path.Combine(Path.GetDirectoryName(fileName), "DiffUnitsNoInsert.csv"); //izključeni podatki
            if (File.Exists(Path.Combine(diffUnitsNoInsert)))
            {
                File.Delete(Path.Combine(diffUnitsNoInsert));
            }

            // Collects rows whose material was found but whose rounded quantity is zero.
            string zeroQty = Path.Combine(Path.GetDirectoryName(fileName), "ZeroQty.csv"); //izključeni podatki

            if (File.Exists(Path.Combine(zeroQty)))
            {
                File.Delete(Path.Combine(zeroQty));
            }

            // Collects rows whose units differ but which were inserted anyway.
            string diffUnitsInsert = Path.Combine(Path.GetDirectoryName(fileName), "DiffUnitsInsert.csv"); //izključeni podatki
            if (File.Exists(Path.Combine(diffUnitsInsert)))
            {
                File.Delete(Path.Combine(diffUnitsInsert));
            }

            //flags for messages 
            bool anyMissingMat = false;
            // Each flag records that at least one line was written to the matching report during
            // this run. The messages at the end require both the flag and the file's existence
            // before opening a report.
            bool anyDiffUnitsNoInsert = false;
            bool anyDiffUnitsInsert = false;
            bool anyZeroQty = false;

            // Running value for MDL_IDX, starting at 1. It is passed by ref into InserRecord,
            // which increments it, so it counts inserted lines only. For example, if data rows 1
            // and 3 are inserted and row 2 is skipped, they get indices 1 and 2.
            int i = 1;

            // Reset so that a second import using the same bar starts from zero rather than
            // continuing from the previous maximum.
            progressBar.Value = 0;

            //read the Excel file
            try
            {
                // If the reader returns null, Import ends silently here. The connection is never
                // opened and no message is shown, but the old reports have already been deleted.
                IEnumerable<Excel.worksheet> _excelFileName = Excel.Workbook.Worksheets(fileName);
                if (_excelFileName == null)
                    return;

                // Only the first worksheet is read. ElementAt(0) throws
                // ArgumentOutOfRangeException when there are no sheets, which is a
                // SystemException, so the catch below reports it.
                Excel.worksheet worksheet = _excelFileName.ElementAt(0);
                int rowIndex = 0;
                // The same statement text is used for every insert. Only the parameter values
                // change per row.
                string ExecuteStatement = "INSERT INTO MATERIALDOCLINE(MDL_MAT_KEY,MDL_QTY,MDL_MD_ID,MDL_PRICE,MDL_IDX) " +
                                          " VALUES(@MDL_MAT_KEY,@MDL_QTY,@MDL_MD_ID,@MDL_PRICE,@MDL_IDX)";

                connect.Open();
                // Maximum counts every row in the sheet, including the header and anything after
                // the first blank key. Because the loop breaks at that blank, the bar can stop
                // short of full.
                progressBar.Maximum = worksheet.Rows.Count();


                // Columns read per row are 0 key, 1 description, 2 quantity, 3 a value that
                // InserRecord divides by the quantity, and 4 unit.
                foreach (Excel.Row item in worksheet.Rows)
                {
              
                    // Stops at the first row whose key cell is empty. rowIndex advances once per
                    // pass alongside item, so this checks the current row. A blank first cell in
                    // row 0 ends the import with nothing inserted. Rows after a blank row are
                    // never read even if they hold data.
                    if (worksheet.Rows[rowIndex].Cells[0].Text == string.Empty)
                    {
                        break;
                    }


                    // Row 0 is treated as a header and skipped. It still advances rowIndex and the
                    // progress bar below.
                    if (rowIndex > 0 )
                    {
                        // A new collection is created for every row, so InserRecord always adds
                        // its five parameters to an empty collection.
                        CollectionParametersSql parameters = new CollectionParametersSql();

                        // MAT_O_UN is reset for each row because GetMaterial sets it only on a
                        // match. An empty value here therefore means either no match, or a matched
                        // material whose unit is empty or NULL.
                        string MAT_O_UN = string.Empty;
                        string MAT_KEY2 = string.Empty;

                        // The first lookup uses the column 0 text exactly as read as MAT_KEY2.
                        MAT_KEY2 = GetMaterial(item.Cells[0].Text, ref MAT_O_UN, connect);
                        if (MAT_KEY2 == String.Empty)
                        {
                            try
                            {
                                // The indexer throws KeyNotFoundException for keys absent from the
                                // table. The catch turns that, or any other failure in the second
                                // lookup, into an empty key, which the code below treats as a
                                // missing material.
                                string matKey2 = mat[item.Cells[0].Text];
                                MAT_KEY2 = GetMaterial(matKey2, ref MAT_O_UN, connect);
                            }
                            catch
                            {
                                MAT_KEY2 = string.Empty;
                            }
                        }

                        // After conversion the quantity is rounded to three decimals, so 2.34567
                        // becomes 2.346. A value such as 0.0004 rounds to 0 and is then handled as
                        // a zero quantity.
                        double qty = MtConvert.StrToFloatCC(item.Cells[2].Text);
                        qty = Math.Round(qty, 3);

                        // Routing order is: missing material first, then zero quantity, then unit
                        // mismatch, otherwise a plain insert. Every insert path comes after the
                        // zero check, so InserRecord is never called with a quantity of 0.
                        if (MAT_KEY2 == String.Empty)
                        {
                            // A missing material is logged only when its quantity is positive.
                            // Missing rows with zero or negative quantity are dropped without a
                            // report line, and the DB unit column of the log stays empty because
                            // there is no material.
                            if (qty > 0)
                            {


                                anyMissingMat = true;
                                WriteLog(item.Cells[0].Text, item.Cells[1].Text, item.Cells[2].Text, item.Cells[4].Text, missingMatPath, "");

                            }
                        }
                        else if (qty == 0)
                        {
                            // A found material with zero quantity is reported together with its
                            // database unit and is not inserted.
                            anyZeroQty = true;
                            WriteLog(item.Cells[0].Text, item.Cells[1].Text, item.Cells[2].Text, item.Cells[4].Text, zeroQty, MAT_O_UN);
                        }
                        else if (MAT_O_UN != String.Empty && MAT_O_UN != item.Cells[4].Text)
                        {
                            // A mismatch exists only when the database unit is non-empty and
                            // differs from column 4 under exact, case-sensitive comparison. Here
                            // && binds tighter than ||, so this branch covers a file unit of "TM"
                            // or "M" against a database unit of "M1". Such rows are both reported
                            // and inserted with the quantity unchanged.
                            if (item.Cells[4].Text == "TM" && MAT_O_UN == "M1" || item.Cells[4].Text == "M" && MAT_O_UN == "M1")
                            {
                                anyDiffUnitsInsert = true;
                                WriteLog(item.Cells[0].Text, item.Cells[1].Text, item.Cells[2].Text, item.Cells[4].Text, diffUnitsInsert, MAT_O_UN);
                                InserRecord(mDId, ref i, ExecuteStatement, item, parameters, MAT_KEY2, qty);

                            }
                            else if (item.Cells[4].Text == "M1" || item.Cells[4].Text == "M2" || item.Cells[4].Text == "M3" || item.Cells[4].Text == "TM" ||
                                    MAT_O_UN == "M1" || MAT_O_UN == "M2" || MAT_O_UN == "M3"
                                    )
                            {
                                // Any remaining mismatch where the file unit is M1, M2, M3 or TM,
                                // or the database unit is M1, M2 or M3, is reported and not
                                // inserted. For example, file "M2" against database "M3" lands
                                // here, and so does file "TM" against any database unit other than
                                // "M1".
                                anyDiffUnitsNoInsert = true;
                                WriteLog(item.Cells[0].Text, item.Cells[1].Text, item.Cells[2].Text, item.Cells[4].Text, diffUnitsNoInsert, MAT_O_UN);
                            }
                            else
                            {
                                // Mismatches with units outside those sets on both sides, for
                                // example "A" against "B", are inserted with the quantity as read
                                // and also reported.
                                anyDiffUnitsInsert = true;
                                WriteLog(item.Cells[0].Text, item.Cells[1].Text, item.Cells[2].Text, item.Cells[4].Text, diffUnitsInsert, MAT_O_UN);
                                InserRecord(mDId, ref i, ExecuteStatement, item, parameters, MAT_KEY2, qty);
                            }
                        }
                        else
                        {
                            // Reached when the units match exactly or the database unit is empty.
                            // The row is inserted without any report line.
                            InserRecord(mDId, ref i, ExecuteStatement, item, parameters, MAT_KEY2, qty);
                        }
                    }
                    // Incremented at the end of the pass so it keeps pointing at item's row when
                    // the blank-key check runs on the next pass.
                    rowIndex++;
                    progressBar.Value += 1;
                }
                // Normal exit path. The catch below closes the connection on the error path.
                connect.Close();
            }
            catch (SystemException ex)
            {
                // Any SystemException from reading, looking up or inserting ends the loop here.
                // Lines inserted before the error are not removed by this code, and the completion
                // message and report handling below still run.
                connect.Close();
                MessageBoxes.ShowErrorException(ex);
            }
            // Shown after a normal finish, after a blank-row break, and after a caught error. It
            // is skipped only on the early return when the workbook reader gives null.
            MessageBoxes.ShowInfo("Uvoz je končan!");

            // Reports are announced and opened in this order: missing materials, unit mismatches
            // not inserted, unit mismatches inserted, zero quantities.
            if (anyMissingMat)
            {
                MessageBoxes.ShowInfo("Prikazani bodo materiali, ki ne obstajajo v trenutni bazi.");

                if (File.Exists(missingMatPath))
                {
                    // Process.Start does not wait for Notepad to close, so several reports can be
                    // open at once while this method returns.
                    System.Diagnostics.Process.Start("notepad.exe", missingMatPath);
                }
            }

            if (anyDiffUnitsNoInsert)
            {
                MessageBoxes.ShowInfo("Prikazani bodo materiali, ki imajo različne enote in niso bili vneseni v bazo.");

                if (File.Exists(diffUnitsNoInsert))
                {
                    System.Diagnostics.Process.Start("notepad.exe", diffUnitsNoInsert);
                }
            }
            if (anyDiffUnitsInsert)
            {
                MessageBoxes.ShowInfo("Prikazani bodo materiali, ki imajo različne enote in so vseeno bili vneseni v bazo, ohrani se enota iz trenutne baze materialov.");

                if (File.Exists(diffUnitsInsert))
                {
                    System.Diagnostics.Process.Start("notepad.exe", diffUnitsInsert);
                }
            }

            if (anyZeroQty)
            {
                MessageBoxes.ShowInfo("Prikazani bodo materiali, ki imajo zalogo količino 0 v bazi, ki se uvaža.");

                if (File.Exists(zeroQty))
                {
                    System.Diagnostics.Process.Start("notepad.exe", zeroQty);
                }
            }
        } //Import

        /// <summary>
        /// Builds the five named parameters for one line, computes the per-unit price, and advances
        /// the caller's index through ref. It then runs the statement through SqlFunc rather than
        /// through the connection opened in Import. The caller guarantees that qty is not zero.
        /// </summary>
        private static void InserRecord(int mDId, ref int i, string ExecuteStatement, Excel.Row row, CollectionParametersSql parameters, string MAT_KEY2, double qty)
        {
            ParametriSql MDL_MAT_KEY = new ParametriSql("MDL_MAT_KEY", MAT_KEY2);
            ParametriSql MDL_QTY = new ParametriSql("MDL_QTY", qty);
            ParametriSql MDL_MD_ID = new ParametriSql("MDL_MD_ID", mDId);

            // Column 3 is divided by the rounded quantity and rounded to four decimals. For
            // example, 10 divided by 3 gives 3.3333, and 12.5 divided by 4 gives 3.125. A negative
            // quantity with a positive column 3 gives a negative price.
            double price = MtConvert.StrToFloatCC(row.Cells[3].Text);
            double Price = (price / qty);
            Price = Math.Round(Price, 4);

            ParametriSql MDL_PRICE = new ParametriSql("MDL_PRICE", Price);
            ParametriSql MDL_IDX = new ParametriSql("MDL_IDX", i);

            parameters.Add(MDL_MAT_KEY);
            parameters.Add(MDL_QTY);
            parameters.Add(MDL_MD_ID);
            parameters.Add(MDL_PRICE);
            parameters.Add(MDL_IDX);
            // The index is incremented before the statement runs. An exception from ExecuteCmdSql
            // would propagate to Import's catch and end the import.
            i++;

            SqlFunc.ExecuteCmdSql(ExecuteStatement, parameters, false);
        }

        /// <summary>
        /// Returns MAT_KEY for the first MATERIALS row whose MAT_KEY2 equals the given text, and
        /// writes that row's MAT_O_UN into the ref argument. It returns an empty string when
        /// nothing matches or when a SystemException occurs. On those paths MAT_O_UN keeps whatever
        /// value the caller passed in.
        /// </summary>
        private static string GetMaterial(String matKey2, ref string MAT_O_UN, FbConnection connect)
        {
            try
            {
                // The key is passed as a named parameter, so its text is sent as a value rather
                // than inserted into the statement. If several rows share the same MAT_KEY2, only
                // the first row returned is used.
                using (FbCommand cmd = new FbCommand("SELECT MAT_KEY, MAT_O_UN FROM MATERIALS WHERE MAT_KEY2 = @MAT_KEY2", connect))
                {
                    // A null key is sent as an empty string instead of a null value.
                    cmd.Parameters.AddWithValue("@MAT_KEY2", matKey2 ?? string.Empty);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // DBNull.ToString returns an empty string, so a NULL unit reads as ""
                            // and makes Import skip the unit comparison. A NULL MAT_KEY would
                            // return "", which the caller cannot tell apart from no match.
                            MAT_O_UN = reader["MAT_O_UN"].ToString();
                            return reader["MAT_KEY"].ToString();
                        }
                        else
                            return "";
                    }
                }
            }

            catch (SystemException e)
            {
                // The error is shown immediately, once per failing call, and then treated as not
                // found. The caller may therefore try the translation table next and may finally
                // report the row as missing.
                MessageBoxes.ShowErrorException(e);
                return "";            
            }

        }

        /// <summary>
        /// Opens the report in append mode with Encoding.Default, writes one line and closes the
        /// file, so every call leaves the file complete on disk. Fields are joined with ";" as is,
        /// in this order: key, description, quantity text as read (not rounded), the unit from
        /// column 4 (passed as matOUn), and the database unit (passed as MAT_O_UN).
        /// </summary>
        private static void WriteLog(string matKey, string desc, string qty, string matOUn, string path , string MAT_O_UN)
        {
            StreamWriter writer = new StreamWriter(path, true, System.Text.Encoding.Default);
            writer.WriteLine(matKey + ";" + desc + ";" + qty + ";" + matOUn + ";" + MAT_O_UN);
            // Close flushes the buffered line to disk before the next call opens the same file
            // again.
            writer.Close();        
        }
    }
}
