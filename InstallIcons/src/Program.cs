/*
 * Extends the program's menu and toolbar definition files with add-on commands, once per language.
 * Main reads a language number from the registry and builds one shared Translation. It then runs
 * ExtraDef and, for Slo, Hrv, Deu and Eng in turn, extends the 3D and 2D main menus; each 3D step
 * also writes the MTpro and Telvoro menu files. Afterwards it rewrites entries in the single 3D
 * toolbar file and passes the raw language number to MoveHelper. Every menu method reads the
 * static translation field, so that field must be set before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace InstallIcons
{
    /// <summary>
    /// Static entry class; the only state its methods share is the translation field.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Assigned once in Main before any menu method runs. Each method uses it to map a base
        /// file path to the language's own file and to translate section titles; calling a menu
        /// method before that assignment would dereference null.
        /// </summary>
        private static Translation translation;
        static void Main(string[] args)
        {
            try
            {
                // The same integer is used twice: once to look up a SystemLanguages name, and
                // unchanged at the end for RenameMacFiles.
                int language = RegistrySettings.ReadRegistry();

                // Enum.GetName returns null when the number matches no SystemLanguages member, so
                // an unknown registry value falls back to the "Deu" name. Only ExtraDef receives
                // this name; RenameMacFiles still gets the raw number.
                string lang = Enum.GetName(typeof(SystemLanguages), language);
                if (lang == null) lang = "Deu";
                // Must come before the menu calls below, which all read the static field.
                translation = new Translation();
                ExtraDef extraDef = new ExtraDef(lang);
                extraDef.AddIcons(translation);
                //Slovenija
                AddIconsToMenu3D(SystemLanguages.Slo);
                //Hrvaška
                AddIconsToMenu3D(SystemLanguages.Hrv);
                //Nemčija
                AddIconsToMenu3D(SystemLanguages.Deu);
                //Angleški
                AddIconsToMenu3D(SystemLanguages.Eng);
                //2D
                AddIconsToMenu2D(SystemLanguages.Slo);
                // Each language is handled independently: a missing file makes that call return
                // quietly, and the next language still runs.
                AddIconsToMenu2D(SystemLanguages.Hrv);
                AddIconsToMenu2D(SystemLanguages.Deu);
                AddIconsToMenu2D(SystemLanguages.Eng);
                // Only one toolbar file is processed, under Menu3, and it is not passed through
                // translation.GetFile, so it is the same file for all languages.
                InsertIconsToToolbar(Path.Combine(Application.StartupPath, @"Menu3\Toolbar.def"));
                MoveHelper.RenameMacFiles(language);
            }
            catch (Exception ex)
            {
                // Any exception from the steps above stops every step after it and only shows its
                // message. Errors in InsertIconsToToolbar never get here because that method
                // handles its own.
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Adds the add-on commands to the 3D main menu of one language and then builds that
        /// language's MTpro and Telvoro menus. If the main menu file does not exist, nothing is done
        /// for that language, including the MTpro and Telvoro menus.
        /// </summary>
        private static void AddIconsToMenu3D(SystemLanguages language)
        {
            // GetFile turns the base path into the file for the given language; the existence
            // check below applies to that result.
            string file = Path.Combine(Application.StartupPath, @"Menu3\Megafluent.ini");
            file = translation.GetFile(file, language);
            string section = "";
            // The 3D target section comes from this fixed switch rather than from translation. Slo
            // and Hrv share "Konstrukcija". Any other enum value leaves the name empty.
            switch (language)
            {
                case SystemLanguages.Slo:
                    section = "Konstrukcija";
                    break;
                case SystemLanguages.Hrv:
                    section = "Konstrukcija";
                    break;
                case SystemLanguages.Deu:
                    section = "Startseite";
                    break;
                case SystemLanguages.Eng:
                    section = "Launch Menu";
                    break;
            }

            if (!File.Exists(file)) return;

            ElvoRix.MegacadMenu menu = ElvoRix.MegacadMenu.Create(file);
            ElvoRix.MegacadMenu.Section menuSection = menu.GetSection(section);

            // A missing section shows a message and returns before AddMTproMenu and
            // AddTelvoroMenu, so neither of those menus is built for this language.
            if (menuSection == null)
            {
                MessageBox.Show("Section " + section + " does not exist in file " + file);
                return;
            }


            ElvoRix.MegacadMenu.SubSection sub;

            // The subsection title is the same literal in every language, unlike the translated
            // titles used in the MTpro menu.
            sub = menuSection.AddSubSection("MegaTISCHLER");
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTPmenu", false, false, @"MTpro"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_TelvoroMenu", false, true, @""));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_InsMac"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_InsMacCHG"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_InsMacEXCG"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTmacMove"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Draw2D"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Draw2Dold"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_LayNew"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Tloris"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Naris"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Stris"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Dist"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_View2Ucs"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Number"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_LayPrnAll"));

            // AddMTproMenu calls Create on this same path and saves it again. This save therefore
            // has to come first, so that its edits are in the file that method reads and writes.
            menu.Save();

            AddMTproMenu(language);
            AddTelvoroMenu(language);
        }


        /// <summary>
        /// Follows the same pattern as the 3D method, but works on Menu2 and builds no follow-up
        /// menus. Its section name comes from translating "Konstrukcija" rather than from a fixed
        /// switch.
        /// </summary>
        private static void AddIconsToMenu2D(SystemLanguages language)
        {
            string file = Path.Combine(Application.StartupPath, @"Menu2\Megafluent.ini");
            file = translation.GetFile(file, language);
            string section = translation.GetTranslation("Konstrukcija", language);
            // The section name is computed before the check, but a missing file still returns
            // without a message; only a missing section is reported.
            if (!File.Exists(file)) return;

            ElvoRix.MegacadMenu menu = ElvoRix.MegacadMenu.Create(file);
            ElvoRix.MegacadMenu.Section menuSection = menu.GetSection(section);

            if (menuSection == null)
            {
                MessageBox.Show("Section " + section + " does not exist in file " + file);
                return;
            }

            ElvoRix.MegacadMenu.SubSection sub = menuSection.AddSubSection("MegaTISCHLER");
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_LayEdit"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_LayCopy"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_LaySTF"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_VTadd"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_VTset"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Mark2D"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTinfotxt"));

            menu.Save();
        }

        /// <summary>
        /// Fills a given section with its subsections and items but does not save; the caller
        /// saves. It is called twice per language, once for the main menu and once for MTpro.ini,
        /// so both get the same layout. Subsection titles are translated, except the "Cnc" and
        /// "MegaCAD" literals.
        /// </summary>
        private static void AddMTproMenuIcons(ElvoRix.MegacadMenu.Section mtpro, SystemLanguages language)
        {
            ElvoRix.MegacadMenu.SubSection sub;
            sub = mtpro.AddSubSection(translation.GetTranslation("Risanje", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTap"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTew"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTas"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MThw"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MThp"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTmb"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcm"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTmacMove"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_InsMac"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTk"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTke"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTkem"));


            sub = mtpro.AddSubSection(translation.GetTranslation("Urejanje", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTedit"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTedit2"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTsp"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTes"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTvld"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTvds"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTdr"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTdi"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTdc"));
            // The count guards keep a repeat run from adding extra separators. On a first run the
            // count is 0 here, so one is added, and 1 at the second check, so a second is added.
            // On a rerun the count is already 2 at both checks, so neither adds one.
            if (sub.SeparatorCount() < 1) sub.AddSeparator();
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTde"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MThe"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTsae"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTct"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTd"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTmdh"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcdhsh"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTmis"));
            if (sub.SeparatorCount() < 2) sub.AddSeparator();
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTfmf"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTeditmac"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpee"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTfe"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTfef"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTad"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTfs"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTii"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTEditCutt"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTstm"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_stma"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcch"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTar"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTac3d"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTdd"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTac"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTfc"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTre"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTaos"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTaa"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTai"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTsf"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcsi"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTjco"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTtextmove"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTproRAM"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTundo"));


            sub = mtpro.AddSubSection(translation.GetTranslation("Parametrika", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpeks"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_gabarid"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpe"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpel"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpew"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpet"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpex"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpey"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpez"));


            sub = mtpro.AddSubSection(translation.GetTranslation("Zamenjava", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcma"));
            // Adds a single empty icon after User_MTcma only when the subsection has none. A rerun
            // finds the existing one and adds nothing.
            if (sub.FindEmptyIcon() == -1) sub.AddEmptyIcon();
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTchp"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTch"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcp"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTce"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcl"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcdd"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcli"));

            sub = mtpro.AddSubSection(translation.GetTranslation("Osveževanje", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTrma"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTrm"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTcc"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTproHH", false, true, @""));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTproHHA", false, true, @""));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTproSH", false, true, @""));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTproSHA", false, true, @""));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTmh", false, true, @""));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTmha", false, true, @""));

            sub = mtpro.AddSubSection(translation.GetTranslation("Razno", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTsetup"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTdata"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTpro"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Update"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MegaRAY"));

            sub = mtpro.AddSubSection(translation.GetTranslation("Seznam elementov", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTelem"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTelemSel"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTselp"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTelemm"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTseadmin"));

            // This title is passed literally, so it reads the same in every language.
            sub = mtpro.AddSubSection(@"Cnc");
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Cnc3D"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_Ell2Arcs"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MToval3D"));

            sub = mtpro.AddSubSection(translation.GetTranslation("Dodatno", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTuv"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTmchole"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTinfotxt"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTproCO"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTassel"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_MTaspos"));


            sub = mtpro.AddSubSection(translation.GetTranslation("Smerne črtice", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_MTdirShow"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_MTdirChg"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_MTdirDel"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_MTedgShow"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_MTedgShowE"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_MTedgDel"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_MTdirOPGL"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_MTedgEditE"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_MTedgEditM"));

            sub = mtpro.AddSubSection(@"MegaCAD");
            // Unlike the other entries, these two names have no User_ prefix.
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("Invisibl"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("User_Dist"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem("DimMenu"));
        }


        /// <summary>
        /// Works on two files: it inserts an MTpro section into the language's main Megafluent.ini,
        /// then fills the separate MTpro.ini with the same content. The main file was already saved
        /// by AddIconsToMenu3D.
        /// </summary>
        private static void AddMTproMenu(SystemLanguages language)
        {
            string file = Path.Combine(Application.StartupPath, @"Menu3\Megafluent.ini");
            file = translation.GetFile(file, language);
            if (!File.Exists(file)) return;

            ElvoRix.MegacadMenu menu = ElvoRix.MegacadMenu.Create(file);
            string section = translation.GetTranslation("Konstrukcija", language);

            // The found index places MTpro directly after the construction section. For example,
            // if Konstrukcija is at index 2, MTpro is inserted at 3.
            int index = menu.FindSection(section);
            // Returning here also skips MTpro.ini, so neither MTpro menu is written for this
            // language.
            if (index == -1)
            {
                MessageBox.Show("Section " + section + " does not exist!");
                MessageBox.Show("Add MTpro Icons manually!");
                return;
            }

            // Looks up this name in every language's file, not only Hrv, and changes the
            // description only where such a section exists.
            ElvoRix.MegacadMenu.Section uredenje = menu.GetSection("Uređenje");
            if (uredenje != null) uredenje.SetDesc("Uređivanje");

            ElvoRix.MegacadMenu.Section mtpro = menu.InsertSection(@"MTpro", index + 1);
            AddMTproMenuIcons(mtpro, language);
            menu.Save();

            // Unlike the main menu file, MTpro.ini is not checked for existence before Create is
            // called.
            file = Path.Combine(Application.StartupPath, @"Menu3\MTpro.ini");
            file = translation.GetFile(file, language);
            ElvoRix.MegacadMenu cmenu = ElvoRix.MegacadMenu.Create(file);
            mtpro = cmenu.AddSection(@"MTpro");
            // Renames the description of an existing "Divers" subsection, if there is one, before
            // the standard subsections are added.
            ElvoRix.MegacadMenu.SubSection divers = mtpro.GetSubSection(@"Divers");
            if (divers != null) divers.SetDesc(@"Sonstiges");
            ElvoRix.MegacadMenu.SubSection razno = mtpro.GetSubSection(@"Razno");
            if (razno != null)
            {
                razno.SetDesc(@"RaznoX");
                ElvoRix.MegacadMenu.SubSection dodatno = mtpro.GetSubSection(@"Razno");
                if (dodatno != null) dodatno.SetDesc(@"Dodatno");
                razno.SetDesc(@"Razno");
            }
            // Adds the same subsections and items as in the main menu, then saves this file
            // separately.
            AddMTproMenuIcons(mtpro, language);
            cmenu.Save();

        }


        /// <summary>
        /// Creates or extends the Telvoro menu file for one language. AddSection and AddSubSection
        /// are used without a lookup first, so running the setup again works on whatever those
        /// calls return for existing names.
        /// </summary>
        private static void AddTelvoroMenu(SystemLanguages language)
        {
            // No existence check: Create is called on the language's Telvoro.ini path directly.
            string file = Path.Combine(Application.StartupPath, @"Menu3\Telvoro.ini");
            file = translation.GetFile(file, language);
            ElvoRix.MegacadMenu cmenu = ElvoRix.MegacadMenu.Create(file);
            ElvoRix.MegacadMenu.Section telvoro = cmenu.AddSection(translation.GetTranslation("Telvoro", language));
            ElvoRix.MegacadMenu.SubSection sub = telvoro.AddSubSection(translation.GetTranslation("Risanje", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STnew"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STsw"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STizrvr"));


            sub = telvoro.AddSubSection(translation.GetTranslation("Urejanje", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STedit"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STesw"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STeizr"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STassign"));

            // Like "Cnc" in the MTpro menu, this subsection title is a fixed literal, not a
            // translation key.
            sub = telvoro.AddSubSection(@"2D / 3D");
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STepol"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STcorrs"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STcorrp"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STaddp"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STendpol"));

            sub = telvoro.AddSubSection(translation.GetTranslation("Vidnost", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STstrop_h"));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_STstrop_s"));

            sub = telvoro.AddSubSection(translation.GetTranslation("Mansarda", language));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_TelvoroMRez", false, true, @""));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_TelvoroEMR", false, true, @""));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_TelvoroMIzr", false, true, @""));
            sub.AddMenuItem(new ElvoRix.MegacadMenu.MenuItem(@"User_TelvoroMIzrU", false, true, @""));

            // The only save for this file; nothing is written if an earlier call throws.
            cmenu.Save();
        }


        /// <summary>
        /// Rewrites selected view entries in the toolbar file, one line per entry, reading and
        /// writing UTF-16 (Encoding.Unicode). Failures of any kind are swallowed, so the file is
        /// either fully rewritten or left as it was read.
        /// </summary>
        private static void InsertIconsToToolbar(String file)
        {
            try
            {
                if (!File.Exists(file))
                    return;
                List<String> lines = new List<String>();
                // Reading and writing use the same encoding, so lines that are not changed keep
                // their text.
                lines = File.ReadAllLines(file, Encoding.Unicode).ToList();
                int index;
                // IndexOf needs an exact, case-sensitive whole-line match and finds only the first
                // one. For [A, ViewIso, B] the result is [A, User_RotViewL, User_Viso,
                // User_RotViewR, B]. Because the searched name is replaced, a second run does not
                // find it and inserts nothing again.
                index = lines.IndexOf("ViewIso");
                if (index != -1)
                {
                    // Replace before inserting: once User_RotViewL is inserted at index, the found
                    // entry moves to index + 1 and lines[index] would no longer point at it.
                    lines[index] = "User_Viso";
                    // The replaced item sits at index + 1 after this insert, so index + 2 places
                    // the second new item directly after it; the two inserts bracket the item.
                    lines.Insert(index, "User_RotViewL");
                    lines.Insert(index + 2, "User_RotViewR");
                }
                // The remaining names are replaced one for one with no inserts, so the earlier
                // inserts cannot throw off these indexes.
                index = lines.IndexOf("ViewDim");
                if (index != -1)
                {
                    lines[index] = "User_Vdim";
                }
                index = lines.IndexOf("ViewTop");
                if (index != -1)
                {
                    lines[index] = "User_Vtlo";
                }
                index = lines.IndexOf("ViewFrnt");
                if (index != -1)
                {
                    lines[index] = "User_Vnar";
                }
                index = lines.IndexOf("ViewLeft");
                if (index != -1)
                {
                    lines[index] = "User_VstrL";
                }
                index = lines.IndexOf("ViewRght");
                if (index != -1)
                {
                    lines[index] = "User_VstrR";
                }
                // Overwrites the original file in place. Every other line keeps its position,
                // apart from the two inserts.
                File.WriteAllLines(file, lines.ToArray(), Encoding.Unicode);
            }
            catch
            {
            }
        }

    }
}
