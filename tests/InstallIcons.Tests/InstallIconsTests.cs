using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ElvoRix;
using Microsoft.Win32;
using Xunit;

namespace InstallIcons.Tests
{
    /// <summary>
    /// The jobs run InstallIcons.exe itself in a folder the test writes (the program works in its
    /// own folder, Application.StartupPath), with UTF-16 menu files as the host has them. The
    /// language comes from HKCU SOFTWARE\Melnonor LanguageID, set here in Mono's registry
    /// (~/.mono/registry), which the child process shares. Message boxes are answered OK with
    /// xdotool and their texts read from Mono's trace of MessageBox.Show. All tests share the
    /// registry value, so they live in this one class and run one after another.
    /// </summary>
    public class InstallIconsTests : IDisposable
    {
        private const string LanguageKey = @"SOFTWARE\Melnonor";
        // Present on every Windows; Global.Create writes the last start date there.
        private const string ControlSetKey = @"System\CurrentControlSet";
        private static readonly string Output = Path.GetDirectoryName(typeof(InstallIconsTests).Assembly.Location);
        private readonly string work = Path.Combine(Path.GetTempPath(), "installicons-test-" + Guid.NewGuid().ToString("N"));
        private readonly bool controlSetMade;

        public InstallIconsTests()
        {
            Directory.CreateDirectory(work);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ControlSetKey))
                controlSetMade = key == null;
            if (controlSetMade) Registry.CurrentUser.CreateSubKey(ControlSetKey).Close();
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
            Registry.CurrentUser.DeleteSubKeyTree(LanguageKey, false);
            if (controlSetMade) Registry.CurrentUser.DeleteSubKeyTree(ControlSetKey, false);
        }

        private static void SetLanguage(string languageId)
        {
            if (languageId == null)
            {
                Registry.CurrentUser.DeleteSubKeyTree(LanguageKey, false);
                return;
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LanguageKey))
                key.SetValue("LanguageID", languageId);
        }

        /// <summary>A host folder: InstallIcons.exe with its libraries and settings, the host's
        /// ntmega3d.exe (any program with a version) and Translate.txt.</summary>
        private string ProgramFolder(string name)
        {
            string dir = Path.Combine(work, name);
            Directory.CreateDirectory(Path.Combine(dir, "Vellavik", "Ini_dat"));
            foreach (string f in Directory.GetFiles(Output).Where(f => Regex.IsMatch(Path.GetFileName(f), @"\.(dll|exe|config)$|^megacad\.ini$") && !Path.GetFileName(f).StartsWith("xunit")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.Copy(Path.Combine(dir, "InstallIcons.exe"), Path.Combine(dir, "ntmega3d.exe"));
            File.Copy(Path.Combine(Output, "Vellavik", "Ini_dat", "Path.xml"), Path.Combine(dir, "Vellavik", "Ini_dat", "Path.xml"));
            File.WriteAllLines(Path.Combine(dir, "Translate.txt"), new[] {
                "Okovje\tOkovi\tBeschläge", "Ročaj\tRučka\tGriff", "Tečaji\tŠarke\tScharniere", "Tečaj\tŠarka\tScharnier",
                "Vrata\tVrata\tTüren", "Vrata levo\tVrata lijevo\tTür links" });
            Write(dir, @"Extra.def", "NAM:Line", "DEF:Line", "HLP:Line|Draws a line",
                "NAM:User_Dist", @"DEF:CallDll .\Planles\Convert.dll", "HLP:Razmik med dvema točkama|");
            Write(dir, @"Planles\Extra.def", "NAM:User_Dist", @"DEF:CallDll .\Planles\Convert.dll", "HLP:Razmik med dvema točkama|",
                "NAM:User_Tloris", "DEF:Call MTpro.dll MTpro Tloris", "HLP:Tloris|Postavitev tlorisne delovne ravnine",
                "FLG:1", "T16:0", "T16:1", "T16:2", "T16:3");
            return dir;
        }

        /// <summary>Writes a file as the host does: UTF-16 with a byte order mark.</summary>
        private static void Write(string dir, string file, params string[] lines)
        {
            string path = Path.Combine(dir, file.Replace('\\', '/'));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines, Encoding.Unicode);
        }

        private static string[] Menu(params string[] popups)
        {
            return new[] { "MegaMenu MENU", "BEGIN" }.Concat(popups.SelectMany(p => p.Split('\n'))).Concat(new[] { "END" }).ToArray();
        }

        private static string Popup(string name, string item)
        {
            return "POPUP \"" + name + "\"\nBEGIN\n    " + item + "\nEND";
        }

        private static void MacFiles(string dir, params string[] files)
        {
            foreach (string f in files)
            {
                string path = Path.Combine(dir, "Mac", f);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, f);
            }
        }

        /// <summary>Relative path (with '/') and content of every file under dir/sub.</summary>
        private static Dictionary<string, string> Tree(string dir, string sub)
        {
            string root = Path.Combine(dir, sub);
            return Directory.GetFiles(root, "*", SearchOption.AllDirectories)
                .ToDictionary(f => f.Substring(root.Length + 1), f => Convert.ToBase64String(File.ReadAllBytes(f)));
        }

        /// <summary>The menus of all four languages, Toolbar.def and a Mac tree.</summary>
        private static void Sample(string dir)
        {
            Write(dir, @"Menu3\Megafluent_sl.ini", new[] { "MegaMenu MENU", "LOCALS", "BEGIN", "NAM:User_Dist", @"DEF:CallDll .\Planles\Convert.dll", "HLP:Razmik|", "END" }
                .Concat(Menu(Popup("Konstrukcija", "MENUITEM \"Črta\" LARGE: Line\n    MENUITEM SEPARATOR\n    POPUP \"Kvader\"\n    BEGIN\n        MENUITEM \"\", 9999\n    END")).Skip(1)).ToArray());
            Write(dir, @"Menu3\Megafluent_hr.ini", Menu(Popup("Konstrukcija", "MENUITEM \"Crta\" LARGE: Line"), Popup("Uređenje", "MENUITEM \"Pomak\": Move")));
            Write(dir, @"Menu3\Megafluent.ini", Menu(Popup("Startseite", "MENUITEM \"Linie\": Line"), Popup("Konstruktion", "MENUITEM \"Quader\": Box")));
            Write(dir, @"Menu3\Megafluent_en.ini", Menu(Popup("Launch Menu", "MENUITEM \"Line\": Line"), Popup("Construction", "MENUITEM \"Box\": Box")));
            Write(dir, @"Menu2\Megafluent_sl.ini", Menu(Popup("Konstrukcija", "MENUITEM \"Črta\": Line")));
            Write(dir, @"Menu2\Megafluent_hr.ini", Menu(Popup("Konstrukcija", "MENUITEM \"Crta\": Line")));
            Write(dir, @"Menu2\Megafluent.ini", Menu(Popup("Konstruktion", "MENUITEM \"Linie\": Line")));
            Write(dir, @"Menu2\Megafluent_en.ini", Menu(Popup("Construction", "MENUITEM \"Line\": Line")));
            Write(dir, @"Menu3\Toolbar.def", "Line", "ViewIso", "ViewDim", "ViewTop", "ViewFrnt", "ViewLeft", "ViewRght", "Redraw");
            MacFiles(dir, "Okovje/Ročaj.mac", "Okovje/Ročaj-2.mac", "Okovje/Tečaji/Tečaj.mac", "Vrata/Vrata levo.mac", "Moje/Polica.mac");
        }

        /// <summary>Clicks every OK button on the display; returns how many.</summary>
        private static int AnswerDialogs()
        {
            var search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"^OK$\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string[] ids = search.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string id in ids)
                Process.Start(new ProcessStartInfo("xdotool", "mousemove --window " + id + " 3 3 click 1") { UseShellExecute = false, RedirectStandardError = true }).WaitForExit(5000);
            search.WaitForExit();
            return ids.Length;
        }

        /// <summary>
        /// Runs InstallIcons.exe in dir with the given LanguageID (null: no key) for at most the
        /// given seconds, answering its message boxes; returns their texts.
        /// </summary>
        private static List<string> Run(string dir, string languageId, int seconds = 60)
        {
            SetLanguage(languageId);
            var psi = new ProcessStartInfo("mono", "--trace=M:System.Windows.Forms.MessageBox:Show InstallIcons.exe")
            { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            var p = Process.Start(psi);
            var trace = p.StandardOutput.ReadToEndAsync();
            p.StandardError.ReadToEndAsync();
            var limit = DateTime.Now.AddSeconds(seconds);
            while (!p.WaitForExit(300) && DateTime.Now < limit) AnswerDialogs();
            bool ended = p.HasExited;
            if (!ended) p.Kill();
            p.WaitForExit();
            Assert.True(ended, "InstallIcons.exe did not end within " + seconds + " s");
            return Regex.Matches(trace.Result, @"ENTER: System\.Windows\.Forms\.MessageBox:Show \([^)]*\)\(\[STRING:[^:]*:(.*?)\](, |\))", RegexOptions.Singleline)
                .Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        private static MegacadMenu Read(string dir, string file)
        {
            return MegacadMenu.Create(Path.Combine(dir, file.Replace('\\', '/')));
        }

        [Fact]
        public void Run_AddsTheCommandsToTheMenusExtraDefAndToolbar_AndRenamesTheMacFolders()
        {
            string dir = ProgramFolder("Job");
            Sample(dir);
            var before = Directory.GetFiles(dir, "Megafluent*.ini", SearchOption.AllDirectories).ToDictionary(f => f, File.ReadAllBytes);
            byte[] extraBefore = File.ReadAllBytes(Path.Combine(dir, "Extra.def"));

            Assert.Empty(Run(dir, "1050"));

            // 3D menus: the add-on's subsection in the construction section of each language, the
            // MTpro section right after the translated "Konstrukcija", and MTpro/Telvoro menus.
            foreach (var l in new[] { new[] { "_sl", "Konstrukcija", "Konstrukcija", "Risanje", "Telvoro" }, new[] { "_hr", "Konstrukcija", "Konstrukcija", "Crtanje", "Zidovi" },
                new[] { "", "Startseite", "Konstruktion", "Konstruktion", "Raum" }, new[] { "_en", "Launch Menu", "Construction", "Construction", "Room" } })
            {
                MegacadMenu menu = Read(dir, @"Menu3\Megafluent" + l[0] + ".ini");
                Assert.NotNull(menu.GetMenuItem(l[1], "MegaTISCHLER", "User_MTPmenu"));
                Assert.NotNull(menu.GetMenuItem(l[1], "MegaTISCHLER", "User_LayPrnAll"));
                Assert.NotNull(menu.GetSection(l[1]).GetMenuItem("Line"));
                Assert.Equal(menu.FindSection(l[2]) + 1, menu.FindSection("MTpro"));
                Assert.NotNull(menu.GetMenuItem("MTpro", l[3], "User_MTap"));
                Assert.NotNull(menu.GetMenuItem("MTpro", "MegaCAD", "DimMenu"));
                Assert.NotNull(Read(dir, @"Menu3\MTpro" + l[0] + ".ini").GetMenuItem("MTpro", "Cnc", "User_Cnc3D"));
                Assert.NotNull(Read(dir, @"Menu3\Telvoro" + l[0] + ".ini").GetSection(l[4]).GetSubSection("2D / 3D").GetMenuItem("User_STendpol"));
            }
            MegacadMenu hr = Read(dir, @"Menu3\Megafluent_hr.ini");
            Assert.Null(hr.GetSection("Uređenje"));
            Assert.NotNull(hr.GetSection("Uređivanje").GetMenuItem("Move"));
            Assert.Equal(2, hr.GetSubSection("MTpro", "Uređivanje").SeparatorCount());
            // The locals and the existing subsection of the Slovenian file stay.
            MegacadMenu sl = Read(dir, @"Menu3\Megafluent_sl.ini");
            Assert.Equal(0, sl.GetSubSection("Konstrukcija", "Kvader").FindEmptyIcon());
            Assert.Contains("NAM:User_Dist", File.ReadAllLines(Path.Combine(dir, "Menu3", "Megafluent_sl.ini"), Encoding.Unicode));

            // 2D menus: the subsection in the translated construction section.
            foreach (var l in new[] { new[] { "_sl", "Konstrukcija" }, new[] { "_hr", "Konstrukcija" }, new[] { "", "Konstruktion" }, new[] { "_en", "Construction" } })
                Assert.NotNull(Read(dir, @"Menu2\Megafluent" + l[0] + ".ini").GetMenuItem(l[1], "MegaTISCHLER", "User_MTinfotxt"));

            // Every menu file is written as UTF-16 and keeps one .bak copy of what it was.
            foreach (string menu in new[] { "Menu3", "Menu2" })
                foreach (string l in new[] { "_sl", "_hr", "", "_en" })
                {
                    string ini = Path.Combine(dir, menu, "Megafluent" + l + ".ini");
                    Assert.Equal(before[ini], File.ReadAllBytes(Path.ChangeExtension(ini, ".bak")));
                    Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(ini).Take(2).ToArray());
                }

            // Extra.def: the missing item added with its help in the configured language (Croatian).
            MegacadMenu.ExtraDef extra = MegacadMenu.ExtraDef.Create(Path.Combine(dir, "Extra.def"));
            Assert.Equal(new[] { "Line", "User_Dist", "User_Tloris" }, extra.Items.Select(i => i.Name));
            Assert.Equal("Tlocrt", extra.Items[2].HelpShort);
            Assert.Equal("Postavljanje tlocrtne radne ravnine", extra.Items[2].HelpLong);
            Assert.Contains("T16:3", File.ReadAllLines(Path.Combine(dir, "Extra.def"), Encoding.Unicode));
            Assert.Equal(extraBefore, File.ReadAllBytes(Path.Combine(dir, "Extra.bak")));

            Assert.Equal(new[] { "Line", "User_RotViewL", "User_Viso", "User_RotViewR", "User_Vdim", "User_Vtlo", "User_Vnar", "User_VstrL", "User_VstrR", "Redraw" },
                File.ReadAllLines(Path.Combine(dir, "Menu3", "Toolbar.def"), Encoding.Unicode));

            // Mac\ in Croatian: folders, files and numbered variants renamed, unknown names kept.
            Assert.Equal(new Dictionary<string, string> {
                { "Okovi/Ručka.mac", "Okovje/Ročaj.mac" }, { "Okovi/Ručka-2.mac", "Okovje/Ročaj-2.mac" }, { "Okovi/Šarke/Šarka.mac", "Okovje/Tečaji/Tečaj.mac" },
                { "Vrata/Vrata lijevo.mac", "Vrata/Vrata levo.mac" }, { "Moje/Polica.mac", "Moje/Polica.mac" } },
                Tree(dir, "Mac").ToDictionary(f => f.Key, f => Encoding.UTF8.GetString(Convert.FromBase64String(f.Value))));
            Assert.False(Directory.Exists(Path.Combine(dir, "Mac", "Okovje")));
        }

        [Fact]
        public void Toolbar_WithTheIsoViewLast_GetsBothRotateButtons()
        {
            string dir = ProgramFolder("IsoLast");
            Write(dir, @"Menu3\Toolbar.def", "ViewTop", "ViewIso");
            Assert.Empty(Run(dir, "1060"));
            Assert.Equal(new[] { "User_Vtlo", "User_RotViewL", "User_Viso", "User_RotViewR" },
                File.ReadAllLines(Path.Combine(dir, "Menu3", "Toolbar.def"), Encoding.Unicode));
        }

        [Fact]
        public void SecondRun_AddsNothingTwice()
        {
            string dir = ProgramFolder("Twice");
            Sample(dir);
            Assert.Empty(Run(dir, "1050"));
            var first = Tree(dir, "");

            Assert.Empty(Run(dir, "1050"));

            // Every file stays as the first run left it (the .bak copies keep the originals); the
            // only new files are the .bak copies of the MTpro and Telvoro menus the first run made.
            var second = Tree(dir, "");
            foreach (var f in first)
                Assert.True(f.Value == second[f.Key], f.Key + " changed");
            Assert.Equal(new[] { "MTpro", "MTpro_en", "MTpro_hr", "MTpro_sl", "Telvoro", "Telvoro_en", "Telvoro_hr", "Telvoro_sl" },
                second.Keys.Except(first.Keys).Select(f => { Assert.StartsWith("Menu3/", f); Assert.EndsWith(".bak", f); return Path.GetFileNameWithoutExtension(f); }).OrderBy(f => f, StringComparer.Ordinal));
        }

        [Fact]
        public void MissingSection_ShowsTheCodesMessage_AndLeavesThatFileAlone()
        {
            string dir = ProgramFolder("Missing");
            // Only these three menu files exist; the other languages are skipped without a word.
            Write(dir, @"Menu3\Megafluent.ini", Menu(Popup("Konstruktion", "MENUITEM \"Quader\": Box")));
            Write(dir, @"Menu3\Megafluent_en.ini", Menu(Popup("Launch Menu", "MENUITEM \"Line\": Line")));
            Write(dir, @"Menu2\Megafluent_hr.ini", Menu(Popup("Crtanje", "MENUITEM \"Crta\": Line")));
            var before = Directory.GetFiles(dir, "Megafluent*.ini", SearchOption.AllDirectories).ToDictionary(f => f, File.ReadAllBytes);

            Assert.Equal(new[] {
                "Section Startseite does not exist in file " + Path.Combine(dir, @"Menu3\Megafluent.ini"),
                "Section Construction does not exist!", "Add MTpro Icons manually!",
                "Section Konstrukcija does not exist in file " + Path.Combine(dir, @"Menu2\Megafluent_hr.ini") }, Run(dir, null));

            // The German 3D and Croatian 2D files are untouched; the English one got the add-on's
            // subsection and its Telvoro menu, but no MTpro section and no MTpro menu.
            Assert.Equal(before[Path.Combine(dir, "Menu3", "Megafluent.ini")], File.ReadAllBytes(Path.Combine(dir, "Menu3", "Megafluent.ini")));
            Assert.Equal(before[Path.Combine(dir, "Menu2", "Megafluent_hr.ini")], File.ReadAllBytes(Path.Combine(dir, "Menu2", "Megafluent_hr.ini")));
            Assert.False(File.Exists(Path.Combine(dir, "Menu3", "Megafluent.bak")));
            Assert.False(File.Exists(Path.Combine(dir, "Menu2", "Megafluent_hr.bak")));
            MegacadMenu en = Read(dir, @"Menu3\Megafluent_en.ini");
            Assert.NotNull(en.GetMenuItem("Launch Menu", "MegaTISCHLER", "User_Dist"));
            Assert.Equal(-1, en.FindSection("MTpro"));
            Assert.Equal(new[] { "Megafluent.ini", "Megafluent_en.bak", "Megafluent_en.ini", "Telvoro_en.ini" },
                Directory.GetFiles(Path.Combine(dir, "Menu3")).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
        }

        [Fact]
        public void Menu_WithAColonInAnItemsFunction_IsReadWhole()
        {
            Write(work, "Megafluent.ini", Menu(Popup("Construction", @"MENUITEM ""Convert"": CallDll C:\Planles\Convert.dll")));
            Assert.NotNull(Read(work, "Megafluent.ini").GetSection("Construction").GetMenuItem(@"CallDll C:\Planles\Convert.dll"));
        }

        /// <summary>An entry given two of its four T16 lines keeps them when the file is saved and read again.</summary>
        [Fact]
        public void ExtraDef_IconLinesFewerThanTheSlots_AreReadBackAfterASave()
        {
            Write(work, "Extra.def", "NAM:User_Tloris", "DEF:Call MTpro.dll MTpro Tloris", "HLP:Tloris|");
            MegacadMenu.ExtraDef extra = MegacadMenu.ExtraDef.Create(Path.Combine(work, "Extra.def"));
            extra.Items[0].SetT16("T16:0");
            extra.Items[0].SetT16("T16:1");
            extra.Save();

            var lines = new List<string>();
            MegacadMenu.ExtraDef.Create(Path.Combine(work, "Extra.def")).Items[0].Serialize(lines);
            Assert.Equal(new[] { "T16:0", "T16:1" }, lines.Where(l => l != null && l.StartsWith("T16")));
        }

        [Fact]
        public void LanguageId_NoKeyIsSlovenian_AValueIsTaken_ZeroOrTextFallsBackToTheSystemLanguage()
        {
            SetLanguage(null);
            Assert.Equal(1060, RegistrySettings.ReadRegistry());
            SetLanguage("1050");
            Assert.Equal(1050, RegistrySettings.ReadRegistry());
            SetLanguage("0");
            int system = RegistrySettings.ReadRegistry();
            Assert.Contains(system, new[] { 1060, 1031, 1050 });

            // Text that is no number: "Windows language used." and the same fallback.
            SetLanguage("Deutsch");
            int answered = 0;
            bool done = false;
            var answer = new Thread(() => { while (!Volatile.Read(ref done)) { Thread.Sleep(300); answered += AnswerDialogs(); } });
            answer.Start();
            try { Assert.Equal(system, RegistrySettings.ReadRegistry()); }
            finally { Volatile.Write(ref done, true); answer.Join(); }
            Assert.True(answered > 0);
        }

        [Fact]
        public void MacFolders_FollowTheLanguage_ExtraDefHelpToo()
        {
            string[] mac = { "Okovje/Ročaj.mac", "Okovje/Ročaj-2.mac", "Okovje/Tečaji/Tečaj.mac", "Moje/Polica.mac" };

            // German: renamed by the dictionary; a file whose new name is taken is dropped and the
            // file already there stays.
            string dir = ProgramFolder("Deu");
            MacFiles(dir, mac);
            MacFiles(dir, "Beschläge/Griff.mac");
            Assert.Empty(Run(dir, "1031"));
            Assert.Equal(new Dictionary<string, string> {
                { "Beschläge/Griff.mac", "Beschläge/Griff.mac" }, { "Beschläge/Griff-2.mac", "Okovje/Ročaj-2.mac" },
                { "Beschläge/Scharniere/Scharnier.mac", "Okovje/Tečaji/Tečaj.mac" }, { "Moje/Polica.mac", "Moje/Polica.mac" } },
                Tree(dir, "Mac").ToDictionary(f => f.Key, f => Encoding.UTF8.GetString(Convert.FromBase64String(f.Value))));
            Assert.Equal("Draufsicht", MegacadMenu.ExtraDef.Create(Path.Combine(dir, "Extra.def")).Get("User_Tloris").HelpShort);

            // Slovenian (the names are Slovenian), English (no English names) and a language the
            // program does not know (1040: help texts in German) keep the names.
            foreach (var l in new[] { new[] { "1060", "Tloris" }, new[] { "1033", "Tloris" }, new[] { "1040", "Draufsicht" } })
            {
                dir = ProgramFolder(l[0]);
                MacFiles(dir, mac);
                Assert.Empty(Run(dir, l[0]));
                Assert.Equal(mac.OrderBy(f => f, StringComparer.Ordinal), Tree(dir, "Mac").Keys.OrderBy(f => f, StringComparer.Ordinal));
                Assert.Equal(l[1], MegacadMenu.ExtraDef.Create(Path.Combine(dir, "Extra.def")).Get("User_Tloris").HelpShort);
            }
        }
    }
}
