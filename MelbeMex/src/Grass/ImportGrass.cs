/*
 * Imports Grass drawer-runner product data from two XML files into the material system. Each
 * import first creates and saves one Material per matching product, named "GR_" plus its article
 * number. While doing so it writes hole-spacing strings back onto the product rows. A second pass
 * over the same rows calls CreateMaterial, which builds MaterialDrawer entries keyed by a composed
 * code and adds one AvailableLen per call. Calls that produce the same key share one drawer. The
 * static fields imp, listKeyTable and listGrassMaterials are reset at the start of each import and
 * shared with SetAndCopyMacFile and CreateMaterial. The material pass must finish before the
 * drawer pass, because CreateMaterial reads the Luknje and Luknje2 values the first pass stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;

namespace Grass
{
    public static class ImportGrass
    {
        /// <summary>
        /// Parsed drawing-import XML of the current run. SetAndCopyMacFile looks up article numbers
        /// in it, so it must be loaded before any material is created.
        /// </summary>
        private static datarootImp imp;
        /// <summary>
        /// Drawers built in the current run. CreateMaterial searches it by Key to decide whether a
        /// drawer is new or only gets another length. Every entry is saved once, after both passes.
        /// </summary>
        private static List<MaterialDrawer> listKeyTable;
        /// <summary>
        /// Collects each Material saved during a run; it is recreated at the start of each import.
        /// </summary>
        private static List<Material> listGrassMaterials;
        /// <summary>
        /// Entry point; of the three import routines, it runs only the Dynapro one.
        /// </summary>
        public static void Execute()
        {
            GrassImportDynapro();
        }

        /// <summary>
        /// Two passes over the Dynapro/Dynamoov product list: first the materials with hole
        /// strings, then the drawers built from the same rows, where each row serves as both side
        /// item and slide.
        /// </summary>
        private static void GrassImportDynapro()
        {
            // The product list and the drawing list come from separate files. Each is cast to its
            // XML root type, so a file that does not deserialize to that type stops the import
            // here.
            var data = (dataroot)VelraLin.XmlSettings.ReadFromXmlFile(@"f:\Grass\02_DYNAPRO_DYNAMOOV\02_XMLs\01_Produktdaten.xml", typeof(dataroot));
            imp = (datarootImp)VelraLin.XmlSettings.ReadFromXmlFile(@"f:\Grass\02_DYNAPRO_DYNAMOOV\02_XMLs\02_dwgImport.xml", typeof(datarootImp));


            // Both lists are replaced, not cleared, so nothing carries over from an earlier run in
            // the same process.
            listKeyTable = new List<MaterialDrawer>();
            listGrassMaterials = new List<Material>();

            foreach (var item in data.Produktdaten)
            {
                // Accessory and floor-mounting rows are handled only in this block and never reach
                // the hole calculation. The null test comes first so IndexOf is never called on a
                // null LEVEL_3.
                if (item.LEVEL_3 == null || item.LEVEL_3 == "Zubehör" || item.LEVEL_3.IndexOf("Bodenmontage ")>=0)
                {
                    // A Tipmatic soft-close set gets a macro file; the other set rows below do
                    // not.
                    if (item.LEVEL_4 == "Tipmatic Soft-Close Set")
                    {
                        Material tipMat = new Material("GR_" + item.ArtNr, null, 0);
                        tipMat.Desc = item.Text.Truncate(100);

                        tipMat.Art1 = 7;
                        tipMat.WorkUnit = "PAR";
                        tipMat.OrderUnit = "PAR";

                        SetAndCopyMacFile(GrassProducts.Dynapro, item.ArtNr, ref tipMat);

                        listGrassMaterials.Add(tipMat);
                        tipMat.Save();
                    }
                    else if (item.LEVEL_4 != null && (item.LEVEL_4.IndexOf("-Set") > 0 || item.LEVEL_4 == "1D Rastkupplung"))
                    {
                        // Matches LEVEL_4 values that contain "-Set" after the first character,
                        // plus the one named coupling. All other accessory rows are skipped
                        // without creating a material.
                        Material setMat = new Material("GR_" + item.ArtNr, null, 0);
                        setMat.Desc = item.Text.Truncate(100);

                        setMat.Art1 = 7;
                        setMat.WorkUnit = "PAR";
                        setMat.OrderUnit = "PAR";

                        listGrassMaterials.Add(setMat);
                        setMat.Save();
                    }
                    // Without this, accessory rows would fall through into the slide handling
                    // below.
                    continue;
                }

                // Main slide material. "Vollauszug " is removed before Truncate(100), so the limit
                // applies to the shortened text.
                Material mat = new Material("GR_" + item.ArtNr, null, 0);
                mat.Desc = item.Text;
                mat.Desc = mat.Desc.Replace("Vollauszug ", "").Truncate(100);

                // Only the Dynapro slide materials store the raw article number in Key2.
                mat.Key2 = item.ArtNr;

                // izracunaj vrednosti lukenj
                List<int> holes = new List<int>() { 0 };

                // Seeding with 0 guarantees a first element even when all five K_POSY values are
                // zero; zero positions are not added.
                if (item.K_POSY_01 != 0)
                    holes.Add(Convert.ToInt16(item.K_POSY_01));
                if (item.K_POSY_02 != 0)
                    holes.Add(Convert.ToInt16(item.K_POSY_02));
                if (item.K_POSY_03 != 0)
                    holes.Add(Convert.ToInt16(item.K_POSY_03));
                if (item.K_POSY_04 != 0)
                    holes.Add(Convert.ToInt16(item.K_POSY_04));
                if (item.K_POSY_05 != 0)
                    holes.Add(Convert.ToInt16(item.K_POSY_05));
                // After sorting, the seeded 0 stays first as long as all positions are positive,
                // so it becomes the reference point.
                holes.Sort();

                // Every position is shifted by K_POSY_UR, which turns the seeded 0 into K_POSY_UR
                // itself.
                for (int i = 0; i < holes.Count; i++)
                    holes[i] = holes[i] + Convert.ToInt16(item.K_POSY_UR);


                // prva luknja ni absolutna koordinata se prišteje vrednost K_POSY_UR
                string h1 = holes[0].ToString();
                string h2 = "";
                // Differences are measured from the last hole written, starting with the shifted
                // reference.
                int prevHole = holes[0];

                // Example: K_POSY_UR 37, K_POSY_01 96, K_POSY_02 224. The holes become 37, 133,
                // 261 and h1 is "37,96,128". Positions that end up at zero or below are left out.
                for (int i = 1; i < holes.Count; i++)
                {
                    if (holes[i] > 0)
                    {
                        h1 += "," + (holes[i] - prevHole).ToString();
                        prevHole = holes[i];
                    }
                }

                // The row itself is changed so that CreateMaterial can read the string later
                // through a lookup in data.Produktdaten.
                item.Luknje = h1;



                // Second hole row, built from K_POSY_06 to K_POSY_08 only. Without the seeded 0 it
                // may stay empty, and then h2 stays "".
                holes = new List<int>();
                if (item.K_POSY_06 != 0)
                    holes.Add(Convert.ToInt16(item.K_POSY_06));
                if (item.K_POSY_07 != 0)
                    holes.Add(Convert.ToInt16(item.K_POSY_07));
                if (item.K_POSY_08 != 0)
                    holes.Add(Convert.ToInt16(item.K_POSY_08));
                if (holes.Count > 0)
                {
                    holes.Sort();
                    for (int i = 0; i < holes.Count(); i++)
                        holes[i] = holes[i] + Convert.ToInt16(item.K_POSY_UR);

                    // pH starts at 0, so the first entry of h2 is the absolute shifted position.
                    // Example: K_POSY_06 160 with K_POSY_UR 37 gives "197".
                    int pH = 0;
                    for (int i = 0; i < holes.Count(); i++)
                    {
                        if (holes[i] > 0)
                        {
                            if (h2 != "")
                                h2 += ",";
                            h2 += (holes[i] - pH).ToString();
                            pH = holes[i];
                        }
                    }

                }
                item.Luknje2 = h2;


                // Slides are counted and ordered in pairs.
                mat.Art1 = 7;
                mat.WorkUnit = "PAR";
                mat.OrderUnit = "PAR";

                // Runs before Save, so a Macro path found in the drawing list is saved with the
                // material.
                SetAndCopyMacFile(GrassProducts.Dynapro, item.ArtNr, ref mat);

                listGrassMaterials.Add(mat);
                mat.Save();
            }

            // Same filter as the first pass, so only rows that got hole strings reach
            // CreateMaterial.
            foreach (var item in data.Produktdaten)
            {
                if (item.LEVEL_3 == null || item.LEVEL_3 == "Zubehör" || item.LEVEL_3.IndexOf("Bodenmontage ") >= 0)
                    continue;

                // Plain drawer: no rail, no Tipmatic, not an inside drawer.
                CreateMaterial(data, item, item, false, false, false, GrassProducts.Dynapro);
                // Soft-close Dynapro rows also get a Tipmatic variant marked as inside drawer; it
                // has a different key, so it becomes a separate drawer. IndexOf > 0 does not match
                // "Soft-close" at the very start of LEVEL_3.
                if (item.LEVEL_2=="Dynapro" && item.LEVEL_3.IndexOf("Soft-close")>0)
                    CreateMaterial(data, item, item, false, true, true, GrassProducts.Dynapro);

            }

            // Drawers are saved only here, after all their lengths have been added.
            foreach (var item in listKeyTable)
                item.Save();

            MessageBox.Show("Finished!");
        }


        


        /// <summary>
        /// Vionaro import. In the first pass, slide rows and side-profile rows are tested
        /// independently, so one row could match a branch of each chain.
        /// </summary>
        private static void GrassImportVionaro()
        {
            var data = (dataroot)VelraLin.XmlSettings.ReadFromXmlFile(@"f:\Grass\01_Vionaro\03_XMLS\01_Produktdaten.xml", typeof(dataroot));
            imp = (datarootImp)VelraLin.XmlSettings.ReadFromXmlFile(@"f:\Grass\01_Vionaro\03_XMLS\02_dwgImport.xml", typeof(datarootImp));

            listKeyTable = new List<MaterialDrawer>();
            listGrassMaterials = new List<Material>();


            foreach (var item in data.Produktdaten)
            {
                // Soft-close slides get hole strings and a screw component. The hole rule is the
                // same as in the Dynapro import.
                if (item.LEVEL_3 == "Führungen" && item.LEVEL_4.StartsWith("Soft-close"))
                {
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Truncate(100);

                    // izracunaj vrednosti lukenj
                    List<int> holes = new List<int>() { 0 };

                    if (item.K_POSY_01 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_01));
                    if (item.K_POSY_02 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_02));
                    if (item.K_POSY_03 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_03));
                    if (item.K_POSY_04 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_04));
                    if (item.K_POSY_05 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_05));
                    holes.Sort();

                    for (int i = 0; i < holes.Count; i++)
                        holes[i] = holes[i] + Convert.ToInt16(item.K_POSY_UR);


                    string h1 = holes[0].ToString();
                    string h2 = "";

                    int prevHole = holes[0];

                    for (int i = 1; i < holes.Count; i++)
                    {
                        if (holes[i] > 0)
                        {
                            h1 += "," + (holes[i] - prevHole).ToString();
                            prevHole = holes[i];
                        }
                    }

                    item.Luknje = h1;



                    holes = new List<int>();
                    if (item.K_POSY_06 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_06));
                    if (item.K_POSY_07 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_07));
                    if (item.K_POSY_08 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_08));
                    if (holes.Count > 0)
                    {
                        holes.Sort();
                        for (int i = 0; i < holes.Count(); i++)
                            holes[i] = holes[i] + Convert.ToInt16(item.K_POSY_UR);

                        int pH = 0;
                        for (int i = 0; i < holes.Count(); i++)
                        {
                            if (holes[i] > 0)
                            {
                                if (h2 != "")
                                    h2 += ",";
                                h2 += (holes[i] - pH).ToString();
                                pH = holes[i];
                            }
                        }

                    }
                    item.Luknje2 = h2;


                    mat.Art1 = 7;
                    mat.WorkUnit = "PAR";
                    mat.OrderUnit = "PAR";
                    // The macro lookup happens before the screw line is added; neither depends on
                    // the other.
                    SetAndCopyMacFile(GrassProducts.Vionaro, item.ArtNr, ref mat);

                    // Counts hole entries; for example, "37,96,128" counts as 3.
                    int h1Count = h1.Split(',').Length;
                    int h2Count = h2.Split(',').Length;

                    // Splitting "" still yields one element, so a count of one is taken as zero,
                    // whether h2 is empty or holds a single spacing.
                    if (h2Count == 1)
                        h2Count = 0;

                    // The screw quantity is twice the total hole count; for example, 3 + 0 holes
                    // give 6 pieces.
                    mat.MatConti.Add(new MatConti("9EU5X13", "VIJAK EURO 5 x 13", (h1Count + h2Count) * 2, "KOS"));

                    listGrassMaterials.Add(mat);
                    mat.Save();

                }
                else if (item.LEVEL_3 == "Führungen" && item.Text.ToLower().IndexOf("tipmatic soft-close set") > 0)
                {
                    // The lowercase text must contain the Tipmatic set phrase after its first
                    // character; such rows get a plain paired material with a macro.
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Truncate(100);

                    mat.Art1 = 7;
                    mat.WorkUnit = "PAR";
                    mat.OrderUnit = "PAR";

                    SetAndCopyMacFile(GrassProducts.Vionaro, item.ArtNr, ref mat);

                    listGrassMaterials.Add(mat);
                    mat.Save();
                }

                // This is a separate if rather than else-if, so side profiles are checked even
                // after a slide branch above matched.
                if (item.LEVEL_3 == "Zargen" && item.LEVEL_4.StartsWith("Zargenhöhe"))
                {
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Truncate(100);

                    mat.Art1 = 7;
                    mat.WorkUnit = "PAR";
                    mat.OrderUnit = "PAR";
                    SetAndCopyMacFile(GrassProducts.Vionaro, item.ArtNr, ref mat);

                    listGrassMaterials.Add(mat);
                    mat.Save();
                }
                else if (item.LEVEL_3 == "Innenblenden" && item.LEVEL_4 == "Befestigungssets")
                {
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Truncate(100);

                    mat.Art1 = 7;
                    mat.WorkUnit = "PAR";
                    mat.OrderUnit = "PAR";

                    SetAndCopyMacFile(GrassProducts.Vionaro, item.ArtNr, ref mat);

                    listGrassMaterials.Add(mat);
                    mat.Save();

                }
                else if (item.LEVEL_3 == "Zargen" && item.LEVEL_4 == "Befestigungssets")
                {
                    // Mounting sets for side profiles are counted per piece and get no macro.
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Truncate(100);

                    mat.Art1 = 7;
                    mat.WorkUnit = "KOS";
                    mat.OrderUnit = "KOS";

                    listGrassMaterials.Add(mat);
                    mat.Save();
                }
            }

            // Drawers are built only for side-profile rows. The two slides each side lists in
            // ZusatzEINZEL_01 and ZusatzEINZEL_02 are paired with it.
            foreach (var item in data.Produktdaten)
            {
                if (item.LEVEL_3 == "Zargen" && item.LEVEL_4.StartsWith("Zargenhöhe"))
                {
                    // FirstOrDefault returns null when no row has that article number; the null
                    // checks below then skip that pairing.
                    var modSlideWithout = data.Produktdaten.FirstOrDefault(ms => ms.ArtNr == item.ZusatzEINZEL_01);
                    var modSlideWith = data.Produktdaten.FirstOrDefault(ms => ms.ArtNr == item.ZusatzEINZEL_02);

                    // Both pairings use Tipmatic and inside-drawer mode without a rail, and differ
                    // only in which slide supplies the drive and hole data.
                    if (modSlideWithout != null && modSlideWithout.LEVEL_3 == "Führungen")
                    {
                        CreateMaterial(data, item, modSlideWithout, false, true, true, GrassProducts.Vionaro);
                    }

                    if (modSlideWith != null && modSlideWith.LEVEL_3 == "Führungen")
                    {
                        CreateMaterial(data, item, modSlideWith, false, true, true, GrassProducts.Vionaro);
                    }
                }


            }

            // Saved after all pairings, so each drawer holds every length added for its key.
            foreach (var item in listKeyTable)
                item.Save();

            MessageBox.Show("Finished!");
        }




        /// <summary>
        /// Nova Pro Scala import. It computes holes differently from the other imports and adds a
        /// rail variant for the 90 mm side height.
        /// </summary>
        private static void GrassImportNovaProScala()
        {
            var data = (dataroot)VelraLin.XmlSettings.ReadFromXmlFile(@"f:\Grass\03_NOVA_PRO_SCALA\02_XMLS\01_Produktdaten.xml", typeof(dataroot));
            imp = (datarootImp)VelraLin.XmlSettings.ReadFromXmlFile(@"f:\Grass\03_NOVA_PRO_SCALA\02_XMLS\02_dwgImport.xml", typeof(datarootImp));

            listKeyTable = new List<MaterialDrawer>();
            listGrassMaterials = new List<Material>();


            foreach (var item in data.Produktdaten)
            {
                // Only soft-close slides whose text contains "S16" after its first character get
                // hole strings and screws.
                if (item.LEVEL_3 == "Führungen" && item.LEVEL_4.StartsWith("Soft-close") && item.Text.IndexOf("S16") > 0)
                {
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Replace(" Vollauszug", "");
                    mat.Desc = mat.Desc.Replace("Nennlänge ", "").Truncate(100);

                    // izracunaj vrednosti lukenj
                    List<int> holes = new List<int>();

                    // Unlike the other imports, the list holds K_POSY_UR followed by all five
                    // positions unconditionally, with no sort and no shift.
                    holes.Add(Convert.ToInt16(item.K_POSY_UR));
                    holes.Add(Convert.ToInt16(item.K_POSY_01));
                    holes.Add(Convert.ToInt16(item.K_POSY_02));
                    holes.Add(Convert.ToInt16(item.K_POSY_03));
                    holes.Add(Convert.ToInt16(item.K_POSY_04));
                    holes.Add(Convert.ToInt16(item.K_POSY_05));

                    // prva luknja ni absolutna koordinata se prišteje vrednost K_POSY_UR
                    string h1 = holes[0].ToString();
                    string h2 = "";

                    // Starting from 0 makes the first positive position absolute rather than a
                    // distance from K_POSY_UR.
                    int prevHole = 0;

                    // Example: K_POSY_UR 37, K_POSY_01 32, K_POSY_02 128, the others 0. h1 is
                    // "37,32,96", and the zero entries are skipped by the positive test.
                    for (int i = 1; i < holes.Count(); i++)
                    {
                        if (holes[i] > 0)
                        {
                            h1 += "," + (holes[i] - prevHole).ToString();
                            prevHole = holes[i];
                        }
                    }

                    item.Luknje = h1;


                    holes = new List<int>();
                    if (item.K_POSY_06 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_06));
                    if (item.K_POSY_07 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_07));
                    if (item.K_POSY_08 != 0)
                        holes.Add(Convert.ToInt16(item.K_POSY_08));
                    if (holes.Count > 0)
                    {
                        holes.Sort();
                        for (int i = 0; i < holes.Count(); i++)
                            holes[i] = holes[i] + Convert.ToInt16(item.K_POSY_UR);

                        int pH = 0;
                        for (int i = 0; i < holes.Count(); i++)
                        {
                            if (holes[i] > 0)
                            {
                                if (h2 != "")
                                    h2 += ",";
                                h2 += (holes[i] - pH).ToString();
                                pH = holes[i];
                            }
                        }

                    }
                    item.Luknje2 = h2;

                    mat.Art1 = 7;
                    mat.WorkUnit = "PAR";
                    mat.OrderUnit = "PAR";
                    SetAndCopyMacFile(GrassProducts.NovaProScala, item.ArtNr, ref mat);

                    // Same screw count as in Vionaro: twice the number of entries, with a
                    // single-entry h2 counted as zero.
                    int h1Count = h1.Split(',').Length;
                    int h2Count = h2.Split(',').Length;

                    if (h2Count == 1)
                        h2Count = 0;

                    mat.MatConti.Add(new MatConti("9EU5X13", "VIJAK EURO 5 x 13", (h1Count + h2Count) * 2, "KOS"));
                    listGrassMaterials.Add(mat);
                    mat.Save();

                }
                else if (item.LEVEL_3 == "Zargen" && (item.LEVEL_4.StartsWith("Zargenhöhe") || item.LEVEL_4.Trim() == "Crystal Plus"))
                {
                    // Side profiles by height, plus the Crystal Plus variant. The text is
                    // shortened before Truncate(100).
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Replace("Höhe ", "H=");
                    mat.Desc = mat.Desc.Replace(" Zargen", "");
                    mat.Desc = mat.Desc.Replace("Nennlänge ", "").Truncate(100);

                    mat.Art1 = 7;
                    mat.WorkUnit = "PAR";
                    mat.OrderUnit = "PAR";
                    SetAndCopyMacFile(GrassProducts.NovaProScala, item.ArtNr, ref mat);

                    listGrassMaterials.Add(mat);
                    mat.Save();
                }
                else if (item.LEVEL_3 == "Reling" && item.LEVEL_5 == "Rechteckreling Set")
                {
                    // Rail set: the long rail wording is replaced by a shorter phrase before
                    // truncation.
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Replace("Rechteckrelingset, Seitenreling mit Frontstütze, Nennlänge", "Reling mit Frontstütze").Truncate(100);

                    mat.Art1 = 7;
                    mat.WorkUnit = "PAR";
                    mat.OrderUnit = "PAR";
                    SetAndCopyMacFile(GrassProducts.NovaProScala, item.ArtNr, ref mat);

                    listGrassMaterials.Add(mat);
                    mat.Save();
                }
                else if (item.LEVEL_3 == "Führungen" && item.LEVEL_5 == "Tipmatic Soft-close set")
                {
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Truncate(100);

                    mat.Art1 = 7;
                    mat.WorkUnit = "PAR";
                    mat.OrderUnit = "PAR";

                    SetAndCopyMacFile(GrassProducts.NovaProScala, item.ArtNr, ref mat);

                    listGrassMaterials.Add(mat);
                    mat.Save();
                }
                else if (item.LEVEL_3 == "Innenblenden"
                    && (item.LEVEL_5 == "Befestigungsset"
                        || (item.LEVEL_5 == "Zubehör" && item.ZusatzSET_01 != "0")))
                {
                    // When ", Seitenwand" occurs after the first character, the description starts
                    // at that comma and drops the text before it. The accessory case requires
                    // ZusatzSET_01 to differ from the string "0".
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    int px = item.Text.IndexOf(", Seitenwand");
                    if (px > 0)
                        mat.Desc = item.Text.Substring(px);
                    else
                        mat.Desc = item.Text;

                    mat.Desc = mat.Desc.Replace(" für Innenauszug H90", "");
                    mat.Desc = mat.Desc.Replace(" für Innenschubkasten H90", "");
                    mat.Desc = mat.Desc.Replace("für Innenauszug mit Rechteckreling", "Reling");
                    mat.Desc = mat.Desc.Replace(", Crystal und Crystal Plus", "");
                    mat.Desc = mat.Desc.Replace(" für Innenauszug H186", "").Truncate(100);

                    mat.Art1 = 7;
                    mat.WorkUnit = "PAR";
                    mat.OrderUnit = "PAR";
                    SetAndCopyMacFile(GrassProducts.NovaProScala, item.ArtNr, ref mat);

                    listGrassMaterials.Add(mat);
                    mat.Save();

                }
                else if (item.LEVEL_3 == "Zargen" && item.LEVEL_5 == "Einhängehaken")
                {
                    // Hanging hooks are counted per piece and get no macro.
                    Material mat = new Material("GR_" + item.ArtNr, null, 0);
                    mat.Desc = item.Text.Replace(", Crystal, Crystal Plus", "");
                    mat.Desc = mat.Desc.Replace("Höhe ", "H") ;
                    mat.Desc = mat.Desc.Truncate(100);

                    mat.Art1 = 7;
                    mat.WorkUnit = "KOS";
                    mat.OrderUnit = "KOS";

                    listGrassMaterials.Add(mat);
                    mat.Save();

                }
            }

            // Drawer pass, limited to the same side-profile rows that got materials above.
            foreach (var item in data.Produktdaten)
            {
                if (item.LEVEL_3 != "Zargen")
                    continue;

                // Trim is needed because LEVEL_4 may carry spaces around "Crystal Plus"; the first
                // pass tests it the same way.
                if (!(item.LEVEL_4.StartsWith("Zargenhöhe") || item.LEVEL_4.Trim() == "Crystal Plus"))
                    continue;

                var modSlideWithout = data.Produktdaten.FirstOrDefault(ms => ms.ArtNr == item.ZusatzEINZEL_01);
                var modSlideWith = data.Produktdaten.FirstOrDefault(ms => ms.ArtNr == item.ZusatzEINZEL_02);

                // Only exactly "Zargenhöhe 90 mm" produces the extra rail drawers below.
                bool using62kg = item.LEVEL_4 == "Zargenhöhe 90 mm";
                // Passed as the inside flag for the plain drawers. The 186 mm and Crystal Plus
                // sides are built as inside-drawer capable.
                bool usingOffset = item.LEVEL_4 == "Zargenhöhe 186 mm" || item.LEVEL_4.Trim() == "Crystal Plus";

                // The slide listed first is paired with Tipmatic set to true.
                if (modSlideWithout != null && modSlideWithout.LEVEL_3 == "Führungen" && modSlideWithout.LEVEL_4 == "Soft-close")
                {
                    CreateMaterial(data, item, modSlideWithout, false, true, usingOffset, GrassProducts.NovaProScala);
                    if (using62kg)
                        CreateMaterial(data, item, modSlideWithout, true, true, true, GrassProducts.NovaProScala);
                }

                // The slide listed second is paired with Tipmatic set to false, which changes the
                // key only through the Motion setting, not through the key text.
                if (modSlideWith != null && modSlideWith.LEVEL_3 == "Führungen" && modSlideWith.LEVEL_4 == "Soft-close")
                {
                    CreateMaterial(data, item, modSlideWith, false, false, usingOffset, GrassProducts.NovaProScala);
                    if (using62kg)
                        CreateMaterial(data, item, modSlideWith, true, true, true, GrassProducts.NovaProScala);
                }

            }

            foreach (var item in listKeyTable)
                item.Save();

            MessageBox.Show("Finished!");
        }


        /// <summary>
        /// ToString() of these names is used as a folder name in SetAndCopyMacFile, so renaming a
        /// member changes the source and target macro paths.
        /// </summary>
        enum GrassProducts
        {
            NovaProScala,
            Vionaro,
            Dynapro
        }

        /// <summary>
        /// Looks up the article in the drawing list. If found, it sets the material's Macro to a
        /// relative path and copies the macro file there; if not found, it leaves the material
        /// without a Macro.
        /// </summary>
        private static void SetAndCopyMacFile(GrassProducts type, string artikel, ref Material mat)
        {
            // Takes the first drawing row with a matching article number; later duplicates are
            // ignored.
            var dwgImp = imp.dwgImport.FirstOrDefault(art => art.Artikel_Nr == artikel);

            if (dwgImp == null)
                return;

            string name = dwgImp.DWGName;


            // The macro is expected under the drawing's name with its extension replaced by "mac".
            string macName = Path.ChangeExtension(name, "mac");

            // The source file lives in a per-product folder named after the enum value.
            string macSourcePath = @"f:\Grass\Vodila\" + type.ToString() + @"\" + macName;

            // Macro is stored relative, so the same string can be combined with
            // Global.Params.MacPath below.
            mat.Macro = @"Okovje\Grass\Vodila\" + type.ToString() + @"\" + macName;

            try
            {
                // Overwrites an existing file. Any exception is discarded, and Macro stays set
                // even when the copy did not happen.
                File.Copy(macSourcePath, Path.Combine(Global.Params.MacPath, mat.Macro), true);

            }
            catch { }



        }




        /// <summary>
        /// Adds one length entry (side item plus slide) to the drawer whose key these arguments
        /// produce. It fully configures the drawer only the first time that key appears in the
        /// current run. reling, tipmatic and inside each change the key or the settings; type
        /// selects the product rules.
        /// </summary>
        private static void CreateMaterial(dataroot data, datarootProduktdaten item, datarootProduktdaten slide,
            bool reling, bool tipmatic, bool inside, GrassProducts type)
        {
            // The slide's load capacity becomes the last part of the key and part of the
            // description.
            string load = slide.Loadcapacity.Trim();

            // For Dynapro, a load of "50" is replaced by "60" when LEVEL_3 starts with "Tipmatic",
            // and by "70" otherwise.
            if (type == GrassProducts.Dynapro && load == "50")
            {
                if (item.LEVEL_3.StartsWith("Tipmatic"))
                {
                    load = "60";
                }
                else
                {
                    load = "70";
                }
            }
    


            bool cr = false;
            // The key is built piece by piece. Example for Nova Pro Scala, "Zargenhöhe 90 mm",
            // LEVEL_5 "Stone", load 40, no rail: "7VOG_NPS_H090_ST_40".
            string matKeyTable = "7VOG_";
            switch (type)
            {
                case GrassProducts.NovaProScala:
                    matKeyTable += "NPS_";
                    break;
                case GrassProducts.Vionaro:
                    matKeyTable += "VIO_";
                    break;

                // Dynapro keys have no underscore after the family code. A Dynamoov Tipmatic slide
                // with tipmatic and load 50 gives "7VOG_DYM_TIPT_60". A LEVEL_2 that matches
                // neither family adds nothing here.
                case GrassProducts.Dynapro:
                    if (slide.LEVEL_2 == "Dynamoov")
                    {
                        matKeyTable += "DYM";
                        if (slide.LEVEL_3.IndexOf("Tipmatic") >= 0)
                            matKeyTable += "_TIP";
                        else if (slide.LEVEL_3.IndexOf("Self-close") >= 0)
                            matKeyTable += "_SC";
                    }
                    else if (slide.LEVEL_2 == "Dynapro")
                    {
                        matKeyTable += "DYP";
                        if (slide.LEVEL_3.IndexOf("Tipmatic") >= 0)
                            matKeyTable += "_TIP";
                    }
                    break;

            }



            if (type == GrassProducts.Dynapro)
            {
                if (tipmatic)
                    matKeyTable += "T";

            }
            else
            {
                // "Zargenhöhe " is 11 characters long, so Substring(11, 3) takes the height text.
                // "90 " becomes "090" after Trim and PadLeft, giving "H090"; "186" gives "H186".
                // LEVEL_4 must be at least 14 characters long.
                if (item.LEVEL_4.StartsWith("Zargenhöhe"))
                {
                    matKeyTable += "H" + item.LEVEL_4
                    .Substring(11, 3).Trim()
                    .PadLeft(3, '0');
                }
                else
                {
                    // Every side that is not given by height gets "CR" and is flagged for the CRS
                    // parameter below.
                    matKeyTable += "CR";
                    cr = true;
                }
                if (reling)
                    matKeyTable += "R";



                // The first two letters of LEVEL_5 are upper-cased, so "Stone" adds "_ST". Two
                // values sharing their first two letters would map to the same key.
                matKeyTable += "_" + item.LEVEL_5.Substring(0, 2).ToUpper();
            }
            matKeyTable += "_" + load;




            // An existing drawer with the same key is reused, and only the length and the
            // accessory fields set after this block change for it.
            var md = listKeyTable.FirstOrDefault(m => m.Key == matKeyTable);
            // True only when the drawer is created in this call. It guards every setting that must
            // be written once per drawer.
            bool nedd = false;
            if (md == null)
            {
                nedd = true;
                md = new MaterialDrawer(matKeyTable, null, null, 0);

                // The Dynapro description uses the family and the LEVEL_3 text without
                // "Vollauszug". The others combine family, height, colour, load and rail.
                if (type == GrassProducts.Dynapro)
                {
                    md.Desc = "PREDAL " + item.LEVEL_2.ToUpper() + " " + item.LEVEL_3.Replace("Vollauszug", "").Trim();
                }
                else
                md.Desc = "PREDAL " + item.LEVEL_2.ToUpper().Trim() + " H" + item.Height.ToString() + " "
                    + item.LEVEL_5 + " " + load + "kg" + (reling?" RELING":"");
                // The else above covers only the Desc assignment; these settings apply to every
                // new drawer of any type.
                md.Art1 = 7;
                md.MatDrill = DrillTypes.Drawer;
                md.WorkUnit = "GAR";
                md.OrderUnit = "GAR";

                md.MtsxParameters.Clear();

                // moji parametri
                if (type == GrassProducts.NovaProScala)
                {
                    md.Desc2 = "(Tipmatic Soft-Close)";

                    md.MtsxParameters.Clear();
                    // A rail drawer uses a fixed 185 for VZP instead of the row's RWH value.
                    md.MtsxParameters.Add("VZP", reling ? 185 : Convert.ToDouble(item.RWH));
                    md.MtsxParameters.Add("CRS", cr ? 1 : 0);
                    md.MtsxParameters.Add("RDN", reling ? 1 : 0);

                    md.MtsxParameters.Add("TipOn", 0d);
                    
                    // A rail drawer uses a fixed height of 206 instead of K_MEH.
                    md.DrawerHeight = reling?206: item.K_MEH;
                    md.MinMinOffsetBot = Convert.ToDouble(item.BAK_TIP_Soft);
                }
                else if (type == GrassProducts.Vionaro)

                {
                    md.Desc2 = "(Tipmatic Soft-Close)";

                    md.MtsxParameters.Clear();
                    md.MtsxParameters.Add("VZP", reling? 185 : Convert.ToDouble(item.RWH));
                    md.MtsxParameters.Add("TipOn", 0d);

                    md.DrawerHeight = item.K_MEH;
                    md.MinMinOffsetBot = Convert.ToDouble(item.BAK_TIP_Soft);

                }
                else if (type == GrassProducts.Dynapro)
                {
                    md.MtsxParameters.Clear();

                    md.MtsxParameters.Add("TipOn", 0d);
                    md.MtsxParameters.Add("TipMot", 0d);

                    // The Dynapro bottom offset is reduced by 12, the same amount that is added to
                    // OffH1 for Dynapro further down.
                    md.MinMinOffsetBot = Convert.ToDouble(item.BAK_TIP_Soft)-12;

                }



                md.InsideDrawer = false;
                // The inside flag only allows use as an inside drawer; InsideDrawer itself stays
                // false.
                md.InsideDrawerAlso = inside;

                // ofset vector
                if (type == GrassProducts.NovaProScala)
                {
                    // Each product type has its own drawer element file, offset vector and OfLon
                    // value.
                    md.MtsxElement = @"Predali\GrassNPS.mtsx";
                    md.OffsetVector = "0,37,42.5";
                    md.OfLon = 9.0;
                }
                else if (type == GrassProducts.Vionaro)
                {
                    md.MtsxElement = @"Predali\GrassVionaro.mtsx";
                    md.OffsetVector = "0,37,8.5";
                    md.OfLon = 0.0;
                }
                else if (type == GrassProducts.Dynapro)
                {
                    md.MtsxElement = @"Predali\GrassDynapro.mtsx";
                    md.OffsetVector = "0,37,21.5";
                    md.OfLon = 0.0;
                }

                // Registered right away, so a later call with the same key in this run finds it
                // and only adds a length.
                listKeyTable.Add(md);

            }

            // Runs on every call for Dynapro, so the last slide processed decides the locking
            // device or back holder of a shared drawer.
            if (type == GrassProducts.Dynapro)
            {
                if (slide.LEVEL_2 == "Dynamoov")
                    md.LockingDevice = "GR_F134101220";
                else
                    md.BackHolder = "GR_F134108956";
            }


                // The Tipmatic motion part comes from a different accessory column for Dynapro
                // than for the other types. It is also written on every call, not only for new
                // drawers.
                if (tipmatic)
            {
                string artNo;

                if (type == GrassProducts.Dynapro)
                    artNo = slide.ZusatzSET_03;
                else
                    artNo = slide.ZusatzSET_01;

                md.Motion = "GR_" + artNo;
            }
                

            // Inner front holders are chosen only for new inside drawers. Dynapro matches no case
            // and always ends with an empty holder.
            if (inside)
            {
                if (nedd)
                {
                    string fote = "";
                    switch (type)
                    {
                        case GrassProducts.NovaProScala:
                            // Nova Pro Scala has three colour tables: 90 mm without rail, 90 mm
                            // with rail, and every other height. Any colour not listed leaves the
                            // holder empty.
                            if (item.Height == "90" && !reling)
                            {
                                switch (item.LEVEL_5)
                                {
                                    case "Stone":
                                        fote = "F102109510";
                                        break;
                                    case "Ice":
                                        fote = "F102109511";
                                        break;
                                    case "Silver":
                                        fote = "F102109512";
                                        break;
                                }
                            }
                            else if (item.Height == "90")
                            {
                                // reling

                                if (reling)
                                {
                                    switch (item.LEVEL_5)
                                    {
                                        case "Stone":
                                            fote = "F102109516";
                                            break;
                                        case "Ice":
                                            fote = "F102109517";
                                            break;
                                        case "Silver":
                                            fote = "F102109518";
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                switch (item.LEVEL_5)
                                {
                                    case "Stone":
                                        fote = "F102109513";
                                        break;
                                    case "Ice":
                                        fote = "F102109514";
                                        break;
                                    case "Silver":
                                        fote = "F102109515";
                                        break;
                                }
                            }

                            break;
                        case GrassProducts.Vionaro:

                            // Vionaro selects by heights 89, 121 and 185; the graphite colour is
                            // accepted in both spellings.
                            if (item.Height == "89")
                            {
                                switch (item.LEVEL_5)
                                {
                                    case "Silver grey":
                                        fote = "F136100277";
                                        break;
                                    case "Graphite":
                                    case "Graphit":
                                        fote = "F136100278";
                                        break;
                                    case "Snow white":
                                        fote = "F136100279";
                                        break;
                                }
                            }
                            else if (item.Height == "121")
                            {
                                switch (item.LEVEL_5)
                                {
                                    case "Silver grey":
                                        fote = "F136107488";
                                        break;
                                    case "Graphite":
                                    case "Graphit":
                                        fote = "F136107489";
                                        break;
                                    case "Snow white":
                                        fote = "F136107490";
                                        break;
                                }
                            }

                            else if (item.Height == "185")
                            {
                                switch (item.LEVEL_5)
                                {
                                    case "Silver grey":
                                        fote = "F136100318";
                                        break;
                                    case "Graphite":
                                    case "Graphit":
                                        fote = "F136100319";
                                        break;
                                    case "Snow white":
                                        fote = "F136100320";
                                        break;
                                }
                            }
                            break;
                    }
                    // An unmatched height or colour gives an empty string rather than "GR_" alone.
                    if (string.IsNullOrEmpty(fote))
                        md.InnFrontHolder = "";
                    else
                        md.InnFrontHolder = "GR_" + fote;
                }
            }

            // Each call adds exactly one length entry, even when the drawer already existed.
            MaterialDrawer.AvailableLen len = new MaterialDrawer.AvailableLen();

            // Example: K_POSZ_URU 30 and BAK_Softclose 10 give OffH1 20; Dynapro adds 12, giving
            // 32.
            len.OffH1 = Convert.ToDouble(item.K_POSZ_URU) - Convert.ToDouble(item.BAK_Softclose);

            if (type == GrassProducts.Dynapro)
                len.OffH1 += 12;

            // The hole strings come from the slide's row as set in the first pass. The lookup
            // finds the first row with the slide's article number, which requires the slide to be
            // in data.Produktdaten.
            len.Holes1 = data.Produktdaten.FirstOrDefault(v => v.ArtNr == slide.ArtNr).Luknje;
            len.Holes2 = data.Produktdaten.FirstOrDefault(v => v.ArtNr == slide.ArtNr).Luknje2;

            // The second hole row is placed 12 lower than the first, and only when it exists.
            if (!string.IsNullOrEmpty(len.Holes2))
            {
                len.OffH2 = len.OffH1 - 12;
            }

            // The length is the side item's nominal length, not the slide's.
            len.Length = item.Nominallength;

            len.MaterialDrive = "GR_" + slide.ArtNr;

            // Dynapro drawers have no separate side material, since item and slide are the same
            // row there.
            if (type == GrassProducts.Dynapro)
                len.MaterialSide = "";
            else
                len.MaterialSide = "GR_" + item.ArtNr;

            md.AvailableLengts.Add(len);

            // Front holes are built once per new drawer and never for Dynapro, so the Dynapro
            // drawer keeps whatever FrontHoles list it starts with.
            if (type != GrassProducts.Dynapro)
                if (nedd)
                {
                    md.FrontHoles.Clear();

                    // For hole 1, the D_D/D_T columns take precedence over D/T. The hole is added
                    // only for height "63" or for Vionaro, so in other cases every later hole
                    // moves up one list position.
                    if (item.FR_POS_D_D01 > 0)
                    {
                        if (item.Height == "63" || type == GrassProducts.Vionaro)
                            md.FrontHoles.Add(new MaterialDrawer.FrontHole(Convert.ToDouble(item.FR_POSX_01), Convert.ToDouble(item.FR_POSZ_01), Convert.ToDouble(item.FR_POS_D_T01), Convert.ToDouble(item.FR_POS_D_D01)));
                    }
                    else if (item.FR_POS_D01 > 0)
                    {
                        if (item.Height == "63" || type == GrassProducts.Vionaro)
                            md.FrontHoles.Add(new MaterialDrawer.FrontHole(Convert.ToDouble(item.FR_POSX_01), Convert.ToDouble(item.FR_POSZ_01), Convert.ToDouble(item.FR_POS_T01), Convert.ToDouble(item.FR_POS_D01)));

                    }

                    // Hole 2 uses the same precedence rule, without the height condition.
                    if (item.FR_POS_D_D02 > 0)
                        md.FrontHoles.Add(new MaterialDrawer.FrontHole(Convert.ToDouble(item.FR_POSX_02), Convert.ToDouble(item.FR_POSZ_02), Convert.ToDouble(item.FR_POS_D_T02), Convert.ToDouble(item.FR_POS_D_D02)));
                    else if (item.FR_POS_D02 > 0)
                        md.FrontHoles.Add(new MaterialDrawer.FrontHole(Convert.ToDouble(item.FR_POSX_02), Convert.ToDouble(item.FR_POSZ_02), Convert.ToDouble(item.FR_POS_T02), Convert.ToDouble(item.FR_POS_D02)));

                    if (item.FR_POS_D_D03 > 0)
                        md.FrontHoles.Add(new MaterialDrawer.FrontHole(Convert.ToDouble(item.FR_POSX_03), Convert.ToDouble(item.FR_POSZ_03), Convert.ToDouble(item.FR_POS_D_T03), Convert.ToDouble(item.FR_POS_D_D03)));
                    // A rail drawer always gets a fourth hole at hole 1's X with fixed values
                    // 180.5, 3 and 3, in place of the row's fourth hole.
                    if (item.FR_POS_D_D04 > 0 || reling)
                    {
                        if (reling)
                            md.FrontHoles.Add(new MaterialDrawer.FrontHole(Convert.ToDouble(item.FR_POSX_01), 180.5, 3, 3));
                        else
                            md.FrontHoles.Add(new MaterialDrawer.FrontHole(Convert.ToDouble(item.FR_POSX_04), Convert.ToDouble(item.FR_POSZ_04), Convert.ToDouble(item.FR_POS_D_T04), Convert.ToDouble(item.FR_POS_D_D04)));
                    }
                    if (item.FR_POS_D_D05 > 0)
                        md.FrontHoles.Add(new MaterialDrawer.FrontHole(Convert.ToDouble(item.FR_POSX_05), Convert.ToDouble(item.FR_POSZ_05), Convert.ToDouble(item.FR_POS_D_T05), Convert.ToDouble(item.FR_POS_D_D05)));
                    if (item.FR_POS_D_D06 > 0)
                        md.FrontHoles.Add(new MaterialDrawer.FrontHole(Convert.ToDouble(item.FR_POSX_06), Convert.ToDouble(item.FR_POSZ_06), Convert.ToDouble(item.FR_POS_D_T06), Convert.ToDouble(item.FR_POS_D_D06)));


                }
            // odvisno od tega ali je material prvi je potrebno dodati lokacije lukenj z ustreznimi matriali

            if (nedd)
            {

                // Materials are assigned by list position, not by hole number. If hole 1 was
                // skipped, FrontHoles[0] is the second hole. The list must hold at least one
                // entry, or three when the second material applies.
                if (type == GrassProducts.NovaProScala)
                {
                    string material = null;
                    string zah = null;
                    // Height "63" selects one front-fixing material and every other height the
                    // other.
                    if (item.Height == "63")
                        material = "F102117716";
                    else
                        material = "F102117719";

                    // StrToInt turns Height into a number, so heights of 186 and above also get a
                    // material on the third list entry.
                    if (MtConvert.StrToInt(item.Height) >= 186)
                        zah = "F102104835";

                    md.FrontHoles[0].Material = "GR_" + material;

                    if (zah != null)
                        md.FrontHoles[2].Material = "GR_" + zah;

                }
                else
                if (type == GrassProducts.Vionaro)
                {
                    // Vionaro prefers ZusatzSET_02 and falls back to ZusatzSET_01 when it is
                    // empty.
                    string material = item.ZusatzSET_02;

                    if (string.IsNullOrEmpty(material))
                        material = item.ZusatzSET_01;



                    md.FrontHoles[0].Material = "GR_" + material;


                }


            }

            // nastavi za relings
            if (reling)
            {
                // Rail settings are written only when the drawer is created.
                if (nedd)
                {
                    // Last() is the fixed rail hole only when neither hole 5 nor hole 6 was added
                    // after it. That entry gets the rail condition and the side's ZusatzSET_01
                    // material.
                    md.FrontHoles.Last().Condition = "Reling=+1";
                    md.FrontHoles.Last().Material = "GR_" + item.ZusatzSET_01;

                }
            }
        }
    }
}
