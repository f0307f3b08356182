/*
 * Runs the three catalogue imports against small XML catalogues written to the exact paths the
 * imports read, then checks what they produce. Each test first puts its input in place with
 * Files.Provide. It then runs the import under Dialogs.Closing or Command.Run, which return every
 * dialog shown as a "Type: text" string. Finally it reads the CSV file written under F: or loads
 * the saved materials and drawers by their keys. The tests share one collection, and files on disk
 * outlive each test, so a test that checks for a missing output deletes that output first.
 */
using System.IO;
using System.Linq;
using MTpro.Tests;
using Xunit;

namespace Imports.Tests
{
    /// <summary>
    /// HEIMP, BLIMP, GRIMP: supplier catalogues read from their fixed developer paths into CSV files
    /// or materials (inputs: see Files.Provide).
    /// </summary>
    [Collection("MTpro")]
    public class ImportTests
    {
        /// <summary>
        /// Taking the MTproStart collection fixture makes xUnit create it once for the "MTpro"
        /// collection, before the first test of this class runs.
        /// </summary>
        public ImportTests(MTproStart start)
        {
            // The outputs go to "F:\x.csv", the file x.csv of the folder F: here.
            Directory.CreateDirectory("F:");
        }

        [Fact]
        public void HEIMP_WritesOneRowPerDrawerRunner()
        {
            // The order_id values are padded to seven digits behind "HE_": 12345 gives HE_0012345,
            // while 9123456 stays HE_9123456. The description is stored as "&amp;ge;", which the
            // XML reader turns into the text "&ge;". The expected row carries "≥", so the import
            // resolves that entity a second time on the way out.
            Files.Provide(@"f:\Hettich2022\Vodila\Hettich_Beschlagsdaten_Auszugsfuehrungen_DE.xml",
                "<fitting_data>",
                " <items>",
                "  <item id=\"7\"><general><attributes>",
                "   <attribute name=\"order_id\" value=\"12345\"/>",
                "   <attribute name=\"description\" value=\"Runner &amp;ge; 30 kg\"/>",
                "   <attribute name=\"item_picture\" value=\"r.jpg\"/>",
                "  </attributes></general>",
                "  <machining><drawings><drawing name=\"a1.dwg\"><attributes><attribute name=\"part_number\" value=\"1\"/></attributes></drawing></drawings></machining></item>",
                "  <item id=\"8\"><general><attributes>",
                "   <attribute name=\"order_id\" value=\"9123456\"/><attribute name=\"description\" value=\"Rail\"/><attribute name=\"item_picture\" value=\"\"/>",
                "  </attributes></general></item>",
                " </items>",
                " <folder_items><item id=\"7\" parent_id=\"2\"/><item id=\"8\" parent_id=\"2\"/><dir id=\"1\" parent_id=\"0\" name=\"Fittings\"/><dir id=\"2\" parent_id=\"1\" name=\"Runners\"/></folder_items>",
                "</fitting_data>");

            // An empty list means the import finished without showing any dialog.
            Assert.Empty(Dialogs.Closing(Hettich.ImportHettich.Execute));
            // Item 7's drawing a1.dwg becomes a fifth field, a macro path ending in a1.mac. Item 8
            // has no drawing and an empty picture, so its row ends with the empty picture field.
            Assert.Equal(new[] { "HE_0012345;12345;Runner ≥ 30 kg;r.jpg;Okovje\\Hettich\\Vodila\\a1.mac", "HE_9123456;9123456;Rail;" },
                File.ReadAllLines(@"F:\HettichAuszugFuhrungen.csv", System.Text.Encoding.Default));
        }

        /// <summary>HEIMP: a runner that no folder lists still gets its row.</summary>
        [Fact]
        public void HEIMP_WritesARunnerThatNoFolderLists()
        {
            // Item 9 is absent from folder_items, which lists only item 7. Its order_id 555 pads
            // to HE_0000555.
            Files.Provide(@"f:\Hettich2022\Vodila\Hettich_Beschlagsdaten_Auszugsfuehrungen_DE.xml",
                "<fitting_data><items><item id=\"9\"><general><attributes>",
                " <attribute name=\"order_id\" value=\"555\"/><attribute name=\"description\" value=\"Runner\"/><attribute name=\"item_picture\" value=\"\"/>",
                "</attributes></general></item></items>",
                " <folder_items><item id=\"7\" parent_id=\"1\"/><dir id=\"1\" parent_id=\"0\" name=\"Runners\"/></folder_items>",
                "</fitting_data>");

            Assert.Empty(Dialogs.Closing(Hettich.ImportHettich.Execute));
            Assert.Equal(new[] { "HE_0000555;555;Runner;" }, File.ReadAllLines(@"F:\HettichAuszugFuhrungen.csv", System.Text.Encoding.Default));
        }

        /// <summary>
        /// GRIMP (the Dynapro line): a soft-close slide with its hole columns and drawing, and a
        /// Tipmatic set among the accessories.
        /// </summary>
        [Fact]
        public void GRIMP_SavesTheSlidesSetsAndDrawersOfDynapro()
        {
            // There are two rows: a slide with load 40, a nominal length and hole positions, and
            // an accessory whose LEVEL_4 names a set.
            Files.Provide(@"f:\Grass\02_DYNAPRO_DYNAMOOV\02_XMLs\01_Produktdaten.xml",
                "<dataroot>",
                " <Produktdaten><LEVEL_2>Dynapro</LEVEL_2><LEVEL_3>Vollauszug Soft-close</LEVEL_3><LEVEL_4>40 kg</LEVEL_4>",
                "  <Art-Nr_x0023_>TF1</Art-Nr_x0023_><Text>Dynapro Vollauszug 500</Text><Nominal_x0020_length>500</Nominal_x0020_length>",
                "  <K_POSY_UR>37</K_POSY_UR><K_POSZ_URU>37</K_POSZ_URU><BAK_Soft-close>10</BAK_Soft-close><BAK_TIP_Soft>20</BAK_TIP_Soft>",
                "  <K_POSY_01>32</K_POSY_01><K_POSY_02>256</K_POSY_02><K_POSY_06>100</K_POSY_06>",
                "  <Load_x0020_capacity>40</Load_x0020_capacity><Zusatz_x0020_SET_03>TM1</Zusatz_x0020_SET_03></Produktdaten>",
                " <Produktdaten><LEVEL_2>Dynapro</LEVEL_2><LEVEL_3>Zubehör</LEVEL_3><LEVEL_4>Tipmatic Soft-Close Set</LEVEL_4>",
                "  <Art-Nr_x0023_>TS1</Art-Nr_x0023_><Text>Tipmatic Set</Text></Produktdaten>",
                "</dataroot>");
            // The drawing list maps article TF1 to TF1.dwg. The slide's macro is expected under
            // the same base name with .mac, in the line's folder.
            Files.Provide(@"f:\Grass\02_DYNAPRO_DYNAMOOV\02_XMLs\02_dwgImport.xml",
                "<datarootImp><dwgImport><Art-Nr_x0023_>TF1</Art-Nr_x0023_><Dwg-Name>TF1.dwg</Dwg-Name></dwgImport></datarootImp>");

            // Unlike the two CSV imports, this one reports completion in a single message box.
            Assert.Equal(new[] { "MessageBox: Finished!" }, Command.Run(Grass.ImportGrass.Execute));

            // The slide and the set, with the slide's drawing as macro.
            var slide = new MelbeMex.Material("GR_TF1");
            // Desc joins the LEVEL_2 value with the nominal length 500 rather than taking the Text
            // field. WorkUnit is expected as "PAR".
            Assert.Equal(new[] { "Dynapro 500", "TF1", @"Okovje\Grass\Vodila\Dynapro\TF1.mac", "PAR" }, new[] { slide.Desc, slide.Key2, slide.Macro, slide.WorkUnit });
            Assert.Equal("Tipmatic Set", new MelbeMex.Material("GR_TS1").Desc);
            // A drawer and its Tipmatic variant, each with the slide's length and holes (first hole
            // and spacings; the second row 12 lower).
            var drawer = new MelbeMex.MaterialDrawer("7VOG_DYP_40");
            // The drawer key ends in the slide's load capacity, 40.
            Assert.Equal("PREDAL DYNAPRO Soft-close", drawer.Desc);
            var len = drawer.AvailableLengts.Single();
            // Worked numbers: the 224 in Holes1 is 256 − 32, the gap between the K_POSY_02 and
            // K_POSY_01 values. OffH2 27 is OffH1 39 minus 12. MaterialDrive links the length back
            // to the slide material GR_TF1.
            Assert.Equal(new object[] { 500, 39d, 27d, "37,32,224", "137", "GR_TF1" }, new object[] { len.Length, len.OffH1, len.OffH2, len.Holes1, len.Holes2, len.MaterialDrive });
            var tip = new MelbeMex.MaterialDrawer("7VOG_DYPT_40");
            // The variant's key adds T. Its Motion is the Zusatz_x0020_SET_03 article TM1 with the
            // GR_ prefix.
            Assert.Equal(new object[] { "GR_TM1", true, 8d }, new object[] { tip.Motion, tip.InsideDrawerAlso, tip.MinMinOffsetBot });
        }

        /// <summary>
        /// GRIMP's drawer keys: a Dynamoov Tipmatic slide and a Dynapro slide, both of 50 kg, counted
        /// as 60 and 70 kg; a "-Set" accessory is a plain set material even with a drawing.
        /// </summary>
        [Fact]
        public void GRIMP_KeysTheDrawersByLineAndLoad()
        {
            // Both slides carry load 50 and length 450. The third row is an accessory whose
            // LEVEL_4 ends in "-Set".
            Files.Provide(@"f:\Grass\02_DYNAPRO_DYNAMOOV\02_XMLs\01_Produktdaten.xml",
                "<dataroot>",
                " <Produktdaten><LEVEL_2>Dynamoov</LEVEL_2><LEVEL_3>Tipmatic Vollauszug</LEVEL_3><Art-Nr_x0023_>TF2</Art-Nr_x0023_><Text>Dynamoov</Text>",
                "  <Nominal_x0020_length>450</Nominal_x0020_length><Load_x0020_capacity>50</Load_x0020_capacity></Produktdaten>",
                " <Produktdaten><LEVEL_2>Dynapro</LEVEL_2><LEVEL_3>Vollauszug</LEVEL_3><Art-Nr_x0023_>TF3</Art-Nr_x0023_><Text>Dynapro</Text>",
                "  <Nominal_x0020_length>450</Nominal_x0020_length><Load_x0020_capacity>50</Load_x0020_capacity></Produktdaten>",
                " <Produktdaten><LEVEL_2>Dynapro</LEVEL_2><LEVEL_3>Zubehör</LEVEL_3><LEVEL_4>Kupplung-Set</LEVEL_4><Art-Nr_x0023_>TS2</Art-Nr_x0023_><Text>Set</Text></Produktdaten>",
                "</dataroot>");
            // The accessory TS2 has a drawing entry, yet its material is expected without a macro.
            Files.Provide(@"f:\Grass\02_DYNAPRO_DYNAMOOV\02_XMLs\02_dwgImport.xml",
                "<datarootImp><dwgImport><Art-Nr_x0023_>TS2</Art-Nr_x0023_><Dwg-Name>TS2.dwg</Dwg-Name></dwgImport></datarootImp>");

            Assert.Equal(new[] { "MessageBox: Finished!" }, Command.Run(Grass.ImportGrass.Execute));
            // Reading LockingDevice and BackHolder from the drawers under keys ending in 60 and 70
            // shows they were saved under those keys with their hardware articles.
            Assert.Equal("GR_F134101220", new MelbeMex.MaterialDrawer("7VOG_DYM_TIP_60").LockingDevice);
            Assert.Equal("GR_F134108956", new MelbeMex.MaterialDrawer("7VOG_DYP_70").BackHolder);
            var set = new MelbeMex.Material("GR_TS2");
            Assert.Equal("Set", set.Desc);
            Assert.True(string.IsNullOrEmpty(set.Macro));
        }

        [Fact]
        public void BLIMP_WritesArticleNameColourAndCodeOfEachProduct()
        {
            // The first product has English and German short descriptions and two features. The
            // second has only a German description and an empty feature list.
            Files.Provide(@"f:\Evvovo\Legrabox\Xml\Evvovo_ProDS_Products_and_FeatureDefinition_V2.0.0.xml ",
                "<BMECAT version=\"2005.1\" xmlns=\"http://www.bmecat.org/bmecat/2005.1\"><T_NEW_CATALOG>",
                " <PRODUCT mode=\"new\"><SUPPLIER_PID>770.50</SUPPLIER_PID>",
                "  <PRODUCT_DETAILS><DESCRIPTION_SHORT lang=\"eng\">Box side</DESCRIPTION_SHORT><DESCRIPTION_SHORT lang=\"ger\">Zarge</DESCRIPTION_SHORT></PRODUCT_DETAILS>",
                "  <PRODUCT_FEATURES><FEATURE><FNAME>ArticleID</FNAME><FVALUE>A1</FVALUE></FEATURE><FEATURE><FNAME>ColourFinish</FNAME><FVALUE>grau</FVALUE></FEATURE></PRODUCT_FEATURES>",
                " </PRODUCT>",
                " <PRODUCT mode=\"new\"><SUPPLIER_PID>ZB7</SUPPLIER_PID>",
                "  <PRODUCT_DETAILS><DESCRIPTION_SHORT lang=\"ger\">Boden</DESCRIPTION_SHORT></PRODUCT_DETAILS><PRODUCT_FEATURES/>",
                " </PRODUCT>",
                "</T_NEW_CATALOG></BMECAT>");

            Assert.Empty(Dialogs.Closing(Evvovo.ImportEvvovo.Execute));
            // Columns are ArticleID, the German short description (taken over the English one),
            // ColourFinish and SUPPLIER_PID. A product without features leaves the first and third
            // columns empty.
            Assert.Equal(new[] { "A1;Zarge;grau;770.50", ";Boden;;ZB7" }, File.ReadAllLines(@"F:\EvvovoLegrabox.csv", System.Text.Encoding.Default));
        }

        /// <summary>
        /// Why BLIMP "hung" on a sample file: a catalogue the classes can't read (here its root lacks
        /// the BMECAT 2005.1 namespace) is reported by XmlSettings.ReadFromXmlFile in two modal message
        /// boxes that wait for a click; nothing is written.
        /// </summary>
        [Fact]
        public void BLIMP_ReportsACatalogueOutsideTheBmecatNamespace()
        {
            // Deleting the output first lets the final check prove that this run wrote nothing.
            File.Delete(@"F:\EvvovoLegrabox.csv");
            // The path is the same as above, but the root has no xmlns, so its elements don't
            // match the BMECAT 2005.1 classes.
            Files.Provide(@"f:\Evvovo\Legrabox\Xml\Evvovo_ProDS_Products_and_FeatureDefinition_V2.0.0.xml ",
                "<BMECAT version=\"2005.1\"><T_NEW_CATALOG><PRODUCT><SUPPLIER_PID>ZB7</SUPPLIER_PID></PRODUCT></T_NEW_CATALOG></BMECAT>");

            // Record.Exception catches whatever the import throws, so the dialogs shown before it
            // are still returned. The exception itself is not checked.
            var shown = Dialogs.Closing(() => Record.Exception(Evvovo.ImportEvvovo.Execute));
            // Both message boxes are counted; only the text of the first one is pinned.
            Assert.Equal(2, shown.Count);
            Assert.StartsWith("MessageBox: Error on deserialization file f:\\Evvovo", shown[0]);
            Assert.False(File.Exists(@"F:\EvvovoLegrabox.csv"));
        }
    }
}
