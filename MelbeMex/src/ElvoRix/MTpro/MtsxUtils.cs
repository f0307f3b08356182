/*
 * Static helpers over .mtsx template files. Each template is loaded with Mtsx.Create, and its
 * NodeObject tree is walked recursively to collect node names or the parameters that match a
 * ParameterFilter; the results are then exported to CSV, replaced in place, or translated. The
 * translation path starts at InteractiveTranslation, which picks a file and calls Translate.
 * Translate runs TranslateMtsx once for each of the two other languages. Each run rewrites node
 * names, parameter names, Elem values and the description through CSV-backed MtsxTranslationHelper
 * lookups, asking the user for unknown entries and persisting the answers, then writes the result
 * under the target language's folder and copies its images.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeMex;
using VelraLin;
using MTpro;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using AlsaZo;
using VelraLin.LanguageSupport;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TextBox;
using System.Security.Cryptography;
using System.Xml.Linq;
using static MelbeMex.Global;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Holds no instance state; everything is static and reads shared settings from Params
    /// (MtsxPath, VellavikDataPath, Language).
    /// </summary>
    public class MtsxUtils
    {
        /// <summary>
        /// Predicate applied to each parameter while GetFilteredParameters walks a node tree; only
        /// parameters for which it returns true are collected.
        /// </summary>
        public delegate bool ParameterFilter(Parameter p);

        /// <summary>
        /// Keeps every non-reserved parameter; ExportUniqueParameters passes it to
        /// GetFilteredParameters.
        /// </summary>
        private static ParameterFilter filterUniqueParameter = (Parameter p) => !p.Reserved;
        private static Func<Parameter, string> selectParameterName = (Parameter p) => p.Name;
        /// <summary>
        /// The as cast yields null when Value holds anything other than a string.
        /// </summary>
        private static Func<Parameter, string> selectParameterValue = (Parameter p) => p.Value as string;

        /// <summary>
        /// Narrower than filterUniqueParameter: a non-reserved parameter named exactly "RW"
        /// (case-sensitive) is also rejected.
        /// </summary>
        private static ParameterFilter filterUserParameter = (Parameter p) =>
        {
            return !p.Reserved && !p.Name.Equals("RW");
        };

        /// <summary>
        /// Builds on filterUserParameter, so reserved and "RW" parameters are excluded before the
        /// Formula test.
        /// </summary>
        private static ParameterFilter filterParameterWithWidthHeightFormula = (Parameter p) =>
        {
            return filterUserParameter(p) && p.Formula != null;
        };

        /// <summary>
        /// Contains is an ordinal, case-sensitive substring test, so a formula holding "lm" in
        /// lower case does not match.
        /// </summary>
        private static ParameterFilter filterParameterWithLMFormula = (Parameter p) =>
        {
            return filterUserParameter(p) && p.Formula != null && p.Formula.Contains("LM");
        };

        /// <summary>
        /// Same exact-name test that TranslateElemKeys uses to find the parameters whose values are
        /// element keys.
        /// </summary>
        private static ParameterFilter filterParameterElemKey = (Parameter p) =>
        {
            return p.Name == "Elem";
        };

        /// <summary>
        /// Projection used by FindMtsxOnParameter to list the matching templates by file name.
        /// </summary>
        private static Func<Mtsx, string> selectMtsxFileName = (Mtsx f) => f.FileName;

        /// <summary>
        /// Metoda za izvoz unikatnih imen uporabniških parametrov v VellavikData/Ini_dat_[SLO/HRV/DEU] mapah.
        /// </summary>
        public static void ExportUniqueParameters(string targetDirectory)
        {
            // One CSV file is written per suffix, named USERPARAMETERS_<suffix>.csv, and each
            // language folder is scanned independently.
            String[] languageSuffixes = { "slo", "hrv", "deu" };
            foreach (string languageSuffix in languageSuffixes)
            {
                // Scans Ini_dat_<suffix>\Mtsx under VellavikDataPath, including subfolders, and
                // collects every non-reserved parameter of every template.
                List<Parameter> parametersForSelectedLanguage = GetFilteredParameters(
                    Path.Combine(Params.VellavikDataPath, "Ini_dat_" + languageSuffix + "\\Mtsx"),
                    filterUniqueParameter);

                // The StreamWriter overwrites any existing file of the same name in
                // targetDirectory.
                using (StreamWriter sw = new StreamWriter(Path.Combine(targetDirectory, "USERPARAMETERS_" + languageSuffix + ".csv")))
                {
                    // Duplicates across nodes and files collapse before sorting; for example,
                    // names B, A, B from two templates become the lines A and B.
                    List<string> lines = parametersForSelectedLanguage.Select(selectParameterName).Distinct().ToList();
                    lines.Sort();
                    foreach (string name in lines)
                    {
                        sw.WriteLine(name);
                    }
                }
            }
        }

        /// <summary>
        /// Metoda za izvoz unikatnih NodeObject Name v VellavikData/Ini_dat_[SLO/HRV/DEU] mapah.
        /// </summary>
        public static void ExportUniqueNodes(string targetDirectory)
        {
            String[] languageSuffixes = { "slo", "hrv", "deu" };
            foreach (string languageSuffix in languageSuffixes)
            {
                // A fresh set per language keeps node names of one language out of another
                // language's file; the set removes duplicates across all templates of that
                // language.
                HashSet<string> names = new HashSet<string>();
                ExportUniqueNames(Path.Combine(Params.VellavikDataPath, "Ini_dat_" + languageSuffix + "\\Mtsx"), names);

                // HashSet has no order, so the names are copied to a list and sorted to give a
                // stable file content.
                List<string> sortedList = names.ToList();
                sortedList.Sort();

                using (StreamWriter sw = new StreamWriter(Path.Combine(targetDirectory, "nodes_" + languageSuffix + ".csv")))
                {
                    foreach (string name in sortedList)
                    {
                        sw.WriteLine(name);
                    }
                }
            }
        }

        /// <summary>
        /// Metoda za interaktivno prevajanje
        /// </summary>
        public static void InteractiveTranslation(string targetDirectory)
        {
            // Open mtsx file
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // The dialog opens in the current language's template folder, which is also the
                // base that GetMtsxFileName strips to build relative names.
                openFileDialog.InitialDirectory = Params.MtsxPath;
                openFileDialog.Filter = "Mtsx files (*.mtsx)|*.mtsx";
                openFileDialog.FilterIndex = 1;
                // RestoreDirectory resets the process working directory after the dialog closes.
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only an existing file is translated; otherwise the method ends without any
                    // message.
                    if (System.IO.File.Exists(openFileDialog.FileName))
                    {
                        string mtsxFile = openFileDialog.FileName;
                        try
                        {
                            // The current UI language is the source, and the other two languages
                            // become the targets in a fixed order. Any other Params.Language value
                            // calls no translation, yet the completion message below is still
                            // shown.
                            if (Params.Language == Languages.Slovenski)
                            {
                                Translate(mtsxFile, targetDirectory, Languages.Slovenski, Languages.Hrvatski, Languages.Deutsch);
                            }
                            else if (Params.Language == Languages.Hrvatski)
                            {
                                Translate(mtsxFile, targetDirectory, Languages.Hrvatski, Languages.Slovenski, Languages.Deutsch);
                            }
                            else if (Params.Language == Languages.Deutsch)
                            {
                                Translate(mtsxFile, targetDirectory, Languages.Deutsch, Languages.Slovenski, Languages.Hrvatski);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors from either target language, including write failures in
                            // TranslateMtsx's lookup branch, end up here and stop the translation
                            // of the remaining language.
                            MessageBox.Show("Napaka pri prevajanju parametrov datoteke mtsx: " + mtsxFile + "\r\n" + ex.Message);
                        }

                        // Shown after the try block, so it appears whether or not an error message
                        // was displayed first.
                        MessageBox.Show("Prevajanje končano!");
                    }
                }
            }
        }

        /// <summary>
        /// Ukaz za prevajanje nodov in parametrov iz trenutnega jezika v druga dva jezika
        /// </summary>
        private static void Translate(string mtsxFile, string targetDirectory, Languages current, Languages other1, Languages other2)
        {
            // Passing the same language twice makes GetInitialDir return Params.MtsxPath, so this
            // is the source path relative to the current language's base folder.
            string originalMtsxName = GetMtsxFileName(mtsxFile, current, current);

            // One file-name helper is shared by both TranslateMtsx calls, so both look up target
            // names in the same mtsxfiles.csv rows.
            MtsxTranslationHelper mtsxHelper = new MtsxTranslationHelper(Path.Combine(targetDirectory, "mtsxfiles.csv"), ';');
            // other1 is handled fully, with all its prompts and its file write, before other2
            // starts; either call returns an empty string when its save dialog is cancelled.
            string otherMtsxName1 = TranslateMtsx(mtsxFile, current, other1, targetDirectory, mtsxHelper);
            string otherMtsxName2 = TranslateMtsx(mtsxFile, current, other2, targetDirectory, mtsxHelper);

            // A file-name row is stored only when the source is not yet recorded for the current
            // language and both targets produced a path. A known template therefore never gets a
            // second row.
            if (!mtsxHelper.Contains(originalMtsxName, current) && !string.IsNullOrEmpty(otherMtsxName1) && !string.IsNullOrEmpty(otherMtsxName2))
            {
                Dictionary<Languages, string> dict = new Dictionary<Languages, string>();
                dict[current] = originalMtsxName;
                // Each target path is made relative by stripping that target language's base
                // folder. For example, with bases …\Ini_dat_slo\Mtsx\ and …\Ini_dat_hrv\Mtsx\, the
                // file …\Ini_dat_hrv\Mtsx\a\b.mtsx is stored as a\b.mtsx.
                dict[other1] = GetMtsxFileName(otherMtsxName1, current, other1);
                dict[other2] = GetMtsxFileName(otherMtsxName2, current, other2);
                mtsxHelper.Persist(dict);
            }
        }

        /// <summary>
        /// Metoda vrne ime mtsx datoteke relativno na začetno mapo podanega jezika.
        /// </summary>
        private static string GetMtsxFileName(string fullMtsxPath, Languages originLanguage, Languages newLanguage)
        {
            // originLanguage equal to newLanguage gives Params.MtsxPath itself; otherwise the base
            // is the language-swapped folder from GetInitialDir.
            string initPath = GetInitialDir(originLanguage, newLanguage);
            // Replace removes every occurrence of the base, not only a leading one. String.Replace
            // throws ArgumentException when the base is empty, which GetInitialDir returns for
            // pairs it does not list.
            return fullMtsxPath.Replace(initPath, "");
        }

        /// <summary>
        /// Metoda za izvoz unikatnih ID-jev v podani mapi path.
        /// </summary>
        public static void ExportUniqueNames(string path, HashSet<string> names)
        {
            // Walks the folder and all subfolders; each template's whole node tree is added to the
            // same set.
            foreach (string fileName in Directory.GetFiles(path, "*.mtsx", SearchOption.AllDirectories).ToList())
            {
                Mtsx mtsx = Mtsx.Create(fileName);
                ExportUniqueNames(mtsx.NodeData, names);
            }
        }

        /// <summary>
        /// Metoda za izvoz unikatnih ID-jev za podani NodeObject node. Če NodeObject vsebuje še potomce,
        /// bo metoda klicana rekurzivno.
        /// </summary>
        public static void ExportUniqueNames(NodeObject node, HashSet<string> names)
        {
            // HashSet.Add ignores a name already present, so a name repeated across nodes or files
            // is kept once.
            names.Add(node.Name);

            // A leaf node may have no child collection at all, so null ends the recursion here.
            if (node.Nodes == null)
            {
                return;
            }

            // Depth-first: a node's own name is added before any of its descendants' names.
            foreach (NodeObject child in node.Nodes)
            {
                ExportUniqueNames(child, names);
            }
        }

        /// <summary>
        /// Metoda vrne vse datoteke .mtsx v poti mtsxPath, ki vsebujejo parameter z imenom parameterName.
        /// </summary>
        public static List<Mtsx> GetMtsxsWhichContainParameter(string mtsxPath, string parameterName, SearchOption searchOption = SearchOption.AllDirectories)
        {
            // Searches recursively by default; ReplaceParameterInMtsxFolder narrows this to the
            // chosen folder only.
            List<string> fileNames = Directory.GetFiles(mtsxPath, "*.mtsx", searchOption).ToList();
            List<Mtsx> mtsxs = new List<Mtsx>();

            foreach (string fileName in fileNames)
            {
                Mtsx mtsx = Mtsx.Create(fileName);
                // A template for which Mtsx.Create returns null is skipped rather than failing the
                // whole search.
                if (mtsx != null)
                {
                    NodeObject node = mtsx.NodeData;

                    // Exact, case-sensitive name match that includes reserved parameters, unlike
                    // the static filters above.
                    ParameterFilter filterByName = p => p.Name == parameterName;
                    // As a side effect, every matched parameter has its Parent set to the node
                    // that holds it.
                    List<Parameter> parameters = GetFilteredParameters(node, filterByName);
                    // A template is listed once however many of its nodes carry the parameter.
                    if (parameters.Count > 0)
                    {
                        mtsxs.Add(mtsx);
                    }
                }
            }

            return mtsxs;
        }

        /// <summary>
        /// Interactive bulk replacement. The user chooses a folder, types a parameter name and
        /// picks a replacement parameter; each matching template in that folder then has the
        /// parameter replaced and is saved back to its own file.
        /// </summary>
        public static void ReplaceParameterInMtsxFolder()
        {
            string path = Params.MtsxPath;
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                // The folder dialog starts at the current template folder; cancelling it ends the
                // method before any other prompt.
                fbd.SelectedPath = path;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    path = fbd.SelectedPath;
                }
                else
                {
                    return;
                }
            }

            // 1. Prikaži vhodno polje za ime parametra
            String parameterName = "";
            // InputBox fills parameterName through the ref argument; anything but OK aborts.
            DialogResult result = InputBox.Show(null, "Vnesite parameter", "Vnesite parameter, ki ga želite zamenjati:", ref parameterName);
            if (result != DialogResult.OK)
            {
                return;
            }

            // 2. Najdi vse mtsxje, ki vsebujejo parameter.
            List<Mtsx> mtsxList = GetMtsxsWhichContainParameter(path, parameterName, SearchOption.TopDirectoryOnly);
            // The search above covers only the chosen folder, not its subfolders, so an empty
            // result here can still mean matches exist deeper down.
            if (mtsxList.Count == 0)
            {
                MessageBox.Show("Parameter " + parameterName + " ne obstaja v nobenem mtsx-u v mapi " + path);
                return;
            }

            // 3. Prikaži spustni seznam parametrov in počakaj na izbor
            Parameter selectedParameter = null;
            // The picker is shown only after at least one template is known to contain the
            // parameter; cancelling it leaves every file untouched.
            using (FormParameters formParameters = new FormParameters(true))
            {
                if (formParameters.ShowDialog() == DialogResult.OK)
                {
                    // Only the first selected entry is used, and the same Parameter instance is
                    // handed to every file and node below.
                    selectedParameter = formParameters.ListParameter[0];
                }
                else
                {
                    return;
                }
            }

            // 4. Zamenjaj stare parametre z novimi
            foreach (Mtsx mtsx in mtsxList)
            {
                NodeObject node = mtsx.NodeData;

                ParameterFilter filterByName = p => p.Name == parameterName;
                // Every collected parameter has the same name, so DistinctBy leaves just the first
                // one found. Because the walk is pre-order, in each template only the occurrence
                // nearest the root, in parameter order, is replaced.
                List<Parameter> parameters = GetFilteredParameters(node, filterByName).DistinctBy(p => p.Name).ToList();
                foreach (Parameter p in parameters)
                {
                    // Parent was assigned by GetFilteredParameters in the line above, which is
                    // what lets the replacement reach the owning node.
                    p.Parent.ReplaceParameter(p, selectedParameter);
                }

                // Each template is saved after its replacement, so a failure partway through
                // leaves earlier files already changed.
                mtsx.Save();
            }

            MessageBox.Show("Zamenjava končana!");
        }

        /// <summary>
        /// Metoda iz vseh datotek .mtsx v poti path izlušči parametre, ki so določeni s filtrom parameterFilter.
        /// </summary>
        public static List<Parameter> GetFilteredParameters(string path, ParameterFilter parameterFilter)
        {
            // Recursive over all subfolders; results from all templates are concatenated in file
            // enumeration order.
            List<string> fileNames = Directory.GetFiles(path, "*.mtsx", SearchOption.AllDirectories).ToList();
            var result = new List<Parameter>();

            foreach (string fileName in fileNames)
            {
                Mtsx mtsx = Mtsx.Create(fileName);
                // Templates that Mtsx.Create cannot produce contribute nothing.
                if (mtsx != null)
                {
                    result.AddRange(GetFilteredParameters(mtsx.NodeData, parameterFilter));
                }
            }

            return result;
        }

        /// <summary>
        /// Metoda iz vseh node-ov in pod-node-ov naloži parametre, ki so določeni z lambdo funkcijo parameterFilter.
        /// </summary>
        public static List<Parameter> GetFilteredParameters(NodeObject node, ParameterFilter parameterFilter)
        {
            List<Parameter> result = new List<Parameter>();

            // Pre-order: the node's own matching parameters come before those of its children,
            // which sets the order callers see.
            foreach (Parameter parameter in node.Parameters)
            {
                if (parameterFilter(parameter))
                {
                    // This side effect is relied on later: ReplaceParameterInMtsxFolder,
                    // TranslateParametersNames and TranslateParametersNamesV2 use Parameter.Parent
                    // to reach the owning node.
                    parameter.Parent = node;
                    result.Add(parameter);
                }
            }

            // Leaves with a null child collection return only their own matches.
            if (node.Nodes == null) return result;

            foreach (NodeObject child in node.Nodes)
            {
                result.AddRange(GetFilteredParameters(child, parameterFilter));
            }

            return result;
        }

        /// <summary>
        /// Metoda za prevajanje mtsx-a iz ene v drugo jezikovno različico.
        /// </summary>
        public static string TranslateMtsx(string mtsxFile, Languages originLanguage, Languages newLanguage, string targetDirectory, MtsxTranslationHelper helperForMtsxFiles)
        {
            // Four lookup CSVs are reloaded from targetDirectory on every call, so answers
            // persisted during the first target language are visible to the second.
            MtsxTranslationHelper translationsHelper = new MtsxTranslationHelper(Path.Combine(targetDirectory, "translations.csv"), ';');
            MtsxTranslationHelper userParametersHelper = new MtsxTranslationHelper(Path.Combine(targetDirectory, "userparameters.csv"), ';');
            MtsxTranslationHelper descriptionHelper = new MtsxTranslationHelper(Path.Combine(targetDirectory, "mtsxdescription.csv"), ';');
            MtsxTranslationHelper elementsHelper = new MtsxTranslationHelper(Path.Combine(targetDirectory, "elements.csv"), ';');

            // The template is read fresh from disk for each target language, so the second
            // translation starts from the untranslated source, not from the first translation.
            Mtsx mtsx = Mtsx.Create(mtsxFile);
            // Order: node names, parameter names, Elem values, then the description. Each step may
            // open prompts for entries not yet in its lookup and persists the answers before
            // moving on.
            TranslateNodesNames(mtsx.NodeData, translationsHelper.PrepareLookupFor(originLanguage, newLanguage), originLanguage, newLanguage);
            TranslateParametersNamesV2(mtsx.NodeData, userParametersHelper.PrepareLookupFor(originLanguage, newLanguage), originLanguage, newLanguage);
            TranslateElemKeys(mtsx.NodeData, elementsHelper.PrepareLookupFor(originLanguage, newLanguage), originLanguage, newLanguage);
            TranslateMtsxDescription(mtsx, descriptionHelper.PrepareLookupFor(originLanguage, newLanguage), originLanguage, newLanguage);

            // The folder for newLanguage is used both to place a known target name and as the save
            // dialog's starting folder.
            string initialDir = GetInitialDir(originLanguage, newLanguage);

            // Maps a template path relative to the origin language's folder to the relative path
            // of its counterpart in newLanguage.
            LabelLookup mtsxFileNameLookup = helperForMtsxFiles.PrepareLookupFor(originLanguage, newLanguage);
            string relativeOriginalMtsxName = GetMtsxFileName(mtsxFile, originLanguage, originLanguage);

            string newMtsxFile = "";
            // A template already recorded in mtsxfiles.csv is written straight to its stored
            // counterpart without asking.
            if (mtsxFileNameLookup.ContainsKey(relativeOriginalMtsxName))
            {
                // Leading separators are trimmed because Path.Combine returns the second argument
                // alone when it is rooted, which would drop initialDir.
                newMtsxFile = Path.Combine(initialDir, mtsxFileNameLookup[relativeOriginalMtsxName].TrimStart('\\', '/'));
                // IsMtsx is set on the tree before writing, and the same is done in the dialog
                // branch.
                mtsx.NodeData.IsMtsx = true;
                // Exceptions in this branch are not caught here; they propagate to
                // InteractiveTranslation's handler.
                XmlSettings.WriteToXmlFile(newMtsxFile, mtsx);

                // Ker je bila datoteka skupaj s sliko (enake datoteke mtsx z _200, _48 končnico)
                // prepišemo tudi to sliko
                CopyMtsxImageFiles(mtsxFile, newMtsxFile);

            }
            else
            {
                // An unknown template needs a target chosen by hand; the dialog proposes the
                // source file name inside the target language's folder.
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.InitialDirectory = initialDir;
                    saveFileDialog.Filter = "Mtsx files (*.mtsx)|*.mtsx";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.FileName = Path.GetFileName(mtsxFile);

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        newMtsxFile = saveFileDialog.FileName;
                        try
                        {
                            mtsx.NodeData.IsMtsx = true;
                            XmlSettings.WriteToXmlFile(newMtsxFile, mtsx);

                            // Ker je bila datoteka skupaj s sliko (enake datoteke mtsx z _200, _48 končnico)
                            // prepišemo tudi to sliko
                            CopyMtsxImageFiles(mtsxFile, newMtsxFile);
                        }
                        catch (Exception ex)
                        {
                            // A write or image-copy error is shown here, but newMtsxFile keeps the
                            // chosen path and is still returned, so Translate may record it.
                            MessageBox.Show("Napaka pri shranjevanju datoteke mtsx: " + newMtsxFile + "\r\n" + ex.Message);
                        }
                    }
                }
            }
            // The result is empty when the dialog was cancelled. Translate then stores no
            // file-name row for that template.
            return newMtsxFile;
        }

        /// <summary>
        /// Derives a language's template folder by swapping the language marker in Params.MtsxPath.
        /// The swap is case-sensitive and needs the marker followed by a backslash; when the marker
        /// is absent, the path comes back unchanged.
        /// </summary>
        private static string GetInitialDir(Languages originLanguage, Languages newLanguage)
        {
            // With the same language on both sides, no swap is needed; Translate and TranslateMtsx
            // use this to get the source base.
            if (originLanguage == newLanguage)
            {
                return Params.MtsxPath;
            }
            else
            {
                // Slovenski -> hrvatski
                if (originLanguage == Languages.Slovenski && newLanguage == Languages.Hrvatski)
                {
                    // For example, …\Ini_dat_slo\Mtsx\ becomes …\Ini_dat_hrv\Mtsx\; every
                    // occurrence of the marker is replaced.
                    return Params.MtsxPath.Replace("_slo\\", "_hrv\\");
                }
                // Slovenski -> nemški
                else if (originLanguage == Languages.Slovenski && newLanguage == Languages.Deutsch)
                {
                    return Params.MtsxPath.Replace("_slo\\", "_deu\\");
                }
                // Hrvaški -> slovenski 
                else if (originLanguage == Languages.Hrvatski && newLanguage == Languages.Slovenski)
                {
                    return Params.MtsxPath.Replace("_hrv\\", "_slo\\");
                }
                // Hrvaški -> nemški
                else if (originLanguage == Languages.Hrvatski && newLanguage == Languages.Deutsch)
                {
                    return Params.MtsxPath.Replace("_hrv\\", "_deu\\");
                }
                // Nemški -> slovenski
                else if (originLanguage == Languages.Deutsch && newLanguage == Languages.Slovenski)
                {
                    return Params.MtsxPath.Replace("_deu\\", "_slo\\");
                }
                // Nemški -> hrvaški
                else if (originLanguage == Languages.Deutsch && newLanguage == Languages.Hrvatski)
                {
                    return Params.MtsxPath.Replace("_deu\\", "_hrv\\");
                }
            }
            // Reached only for pairs not listed above, such as any pair involving English.
            return "";
        }

        /// <summary>
        /// Translates the template's description text through mtsxdescription.csv, prompting with
        /// an edit form for each language when the text is new.
        /// </summary>
        private static void TranslateMtsxDescription(Mtsx mtsx, LabelLookup mtsxDescriptionLookup, Languages originLanguage, Languages newLanguage)
        {
            // Ni opisa, ga ne prevajamo..
            if (mtsx.Description == null || mtsx.Description.Trim().Length == 0)
            {
                return;
            }

            string originalDesc = mtsx.Description;

            // Lookup is by the full description text, so any small edit to a description makes it
            // a new entry and prompts again.
            if (!mtsxDescriptionLookup.ContainsKey(originalDesc))
            {
                // The prompt list is every Languages value except English and the origin, in enum
                // declaration order.
                List<Languages> translateLanguages = Enum.GetValues(typeof(Languages)).Cast<Languages>().ToList();
                translateLanguages.Remove(Languages.English); // Angleškega jezika ne prevajamo
                translateLanguages.Remove(originLanguage);     // Origin language ni potrebno prevajati

                // V vsak drug jezik najprej prepišemo origin language. Ta se zapiše v csv datoteko, v samem mtsx-u
                // se prepiše prava vrednost.
                string otherDescValue = "";
                Languages otherDescLanguages = Languages.Slovenski;

                foreach (var language in translateLanguages)
                {
                    string desc = originalDesc;
                    using (FormMacroDescription formMTSXDescription = new FormMacroDescription())
                    {
                        // The form opens prefilled with the language name and the original text;
                        // Cancel keeps the original text unchanged as that language's value.
                        formMTSXDescription.Description = language.ToString() + " - " + desc;
                        if (formMTSXDescription.ShowDialog() == DialogResult.OK)
                        {
                            desc = formMTSXDescription.Description;
                        }

                    }
                    // Only the newLanguage answer goes into the lookup used for this file.
                    // otherDescValue ends up holding the answer of the last other language
                    // visited.
                    if (language == newLanguage)
                    {
                        mtsxDescriptionLookup[originalDesc] = desc;
                    }
                    else
                    {
                        otherDescValue = desc;
                        otherDescLanguages = language;
                    }
                }
                // One CSV row records the original text with both answers, so translating the same
                // template into the remaining language later needs no prompt.
                mtsxDescriptionLookup.Persist(new Dictionary<Languages, string>() {
                    { originLanguage, originalDesc },
                    { newLanguage, mtsxDescriptionLookup[originalDesc] },
                    { otherDescLanguages, otherDescValue }
                });
            }

            // Present by now, either from the CSV or from the prompts just above.
            string newDesc = mtsxDescriptionLookup[originalDesc];

            // An identical translation leaves the description untouched.
            if (originalDesc == newDesc)
            {
                return;
            }

            mtsx.Description = newDesc;
        }

        /// <summary>
        /// Renames every node in the tree through translations.csv. The lookup is shared by the
        /// whole recursion, so a label that occurs in many nodes is prompted for only once.
        /// </summary>
        public static void TranslateNodesNames(NodeObject node, LabelLookup nodeNamesLookup, Languages originLanguage, Languages newLanguage)
        {
            string originalNodeName = node.Name;


            // The key is the node's name before renaming; child nodes are looked up by their own
            // original names because renaming happens per node.
            if (!nodeNamesLookup.ContainsKey(originalNodeName))
            {
                List<Languages> translateLanguages = Enum.GetValues(typeof(Languages)).Cast<Languages>().ToList();
                translateLanguages.Remove(Languages.English); // Angleškega jezika ne prevajamo
                translateLanguages.Remove(originLanguage);     // Origin language ni potrebno prevajati


                // V vsak drug jezik najprej prepišemo origin language. Ta se zapiše v csv datoteko, v samem mtsx-u
                // se prepiše prava vrednost.
                string otherNodeValue = "";
                Languages otherNodeLanguages = Languages.Slovenski;

                foreach (var language in translateLanguages)
                {
                    string nodeName = originalNodeName;
                    // The input box starts with the original label and fills nodeName through the
                    // ref argument; its dialog result is not checked.
                    InputBox.Show(null, "Vnesi prevod", "Vnesi prevod labele '" + originalNodeName + "' za jezik '" + language + "'.", ref nodeName);

                    if (language == newLanguage)
                    {
                        nodeNamesLookup[originalNodeName] = nodeName;
                    }
                    else
                    {
                        otherNodeValue = nodeName;
                        otherNodeLanguages = language;
                    }
                }
                // The origin, target and other-language labels are stored together as one row for
                // later runs.
                nodeNamesLookup.Persist(new Dictionary<Languages, string>() {
                    { originLanguage, originalNodeName },
                    { newLanguage, nodeNamesLookup[originalNodeName] },
                    { otherNodeLanguages, otherNodeValue }
                });
            }

            // Rename is called even when the translation equals the original name.
            node.Rename(nodeNamesLookup[originalNodeName]);

            // Leaf nodes may have no child collection, as in ExportUniqueNames.
            if (node.Nodes == null) return;

            foreach (NodeObject child in node.Nodes)
            {
                TranslateNodesNames(child, nodeNamesLookup, originLanguage, newLanguage);
            }
        }
        
        public static void TranslateParametersNamesV2(NodeObject node, LabelLookup parameterNamesLookup, Languages originLanguage, Languages newLanguage)
        {
            // Collects non-reserved parameters across the whole tree and sets each one's Parent,
            // which Resolve needs below.
            List<Parameter> parameters = GetFilteredParameters(node, p => !p.Reserved);
            // The MetaHelper and its meta tree are built before any rename, so Resolve can map
            // original nodes and parameters to their meta entries.
            MetaHelper translationHelper = new MetaHelper(node);
            MetaNode.Build(node, translationHelper);

            // First pass: renames are only recorded in the meta tree; the Parameter objects
            // themselves are not changed yet.
            foreach (Parameter parameter in parameters)
            {
                string originalParameterName = parameter.Name;

                if (!parameterNamesLookup.ContainsKey(originalParameterName))
                {
                    List<Languages> translateLanguages = Enum.GetValues(typeof(Languages)).Cast<Languages>().ToList();
                    translateLanguages.Remove(Languages.English); // Angleškega jezika ne prevajamo
                    translateLanguages.Remove(originLanguage);     // Origin language ni potrebno prevajati

                    // V vsak drug jezik najprej prepišemo origin language. Ta se zapiše v csv datoteko, v samem mtsx-u
                    // se prepiše prava vrednost.
                    string otherParameterValue = "";
                    Languages otherParameterLanguages = Languages.Slovenski;

                    foreach (var language in translateLanguages)
                    {
                        string parameterName = originalParameterName;

                        // The description is read from USERPARAMETERS by the original name and
                        // shown with it in the info box before the picker opens.
                        String description = MelbeMex.Data.ReadString("USERPARAMETERS", "UP_DESC", originalParameterName, null);
                        MessageBoxes.ShowInfo("Izberi nadomestno spremenljivko \"" + parameterName + " – " + description + "\" za jezik: " + language);

                        // The picker is filtered to the language being asked for; on OK the first
                        // selected parameter's name is taken, and Cancel keeps the original name.
                        using (FormParameters dlgParameters = new FormParameters(true, languages: language))
                        {
                            if (dlgParameters.ShowDialog() == DialogResult.OK)
                            {
                                parameterName = dlgParameters.ListParameter[0].Name;
                            }
                        }

                        if (language == newLanguage)
                        {
                            parameterNamesLookup[originalParameterName] = parameterName;
                        }
                        else
                        {
                            otherParameterValue = parameterName;
                            otherParameterLanguages = language;
                        }
                    }


                    // The answer for newLanguage and the last other language are persisted
                    // together with the original name.
                    parameterNamesLookup.Persist(new Dictionary<Languages, string>() {
                        { originLanguage, originalParameterName },
                        { newLanguage, parameterNamesLookup[originalParameterName] },
                        { otherParameterLanguages, otherParameterValue }
                    });
                }

                string newParameterName = parameterNamesLookup[originalParameterName];

                // Unchanged names need no meta rename.
                if (originalParameterName != newParameterName)
                {
                    
                    MetaNode metaNode = translationHelper.Resolve(parameter.Parent);
                    metaNode.RenameParameter(parameter, newParameterName);
                }
                
            }

            // Second pass over every parameter, reserved ones included. It writes back any new
            // name and replaces Formula with the meta tree's recomposed formula, even for
            // parameters that were not renamed.
            foreach(Parameter parameter in GetFilteredParameters(node, p => true))
            {
                MetaParameter metaParameter = translationHelper.Resolve(parameter);
                
                if(metaParameter.NewName != null)
                {
                    parameter.Name = metaParameter.NewName;
                }

                parameter.Formula = metaParameter.ComposeFormula();

            }
            
        }

        /// <summary>
        /// Same prompt-and-persist flow as TranslateParametersNamesV2, but each renamed parameter
        /// is swapped for a renamed Clone in its parent node. No meta tree is built and formulas
        /// are not recomposed.
        /// </summary>
        public static void TranslateParametersNames(NodeObject node, LabelLookup parameterNamesLookup, Languages originLanguage, Languages newLanguage)
        {
            foreach (Parameter parameter in GetFilteredParameters(node, p => !p.Reserved))
            {
                string originalParameterName = parameter.Name;

                if (!parameterNamesLookup.ContainsKey(originalParameterName))
                {
                    List<Languages> translateLanguages = Enum.GetValues(typeof(Languages)).Cast<Languages>().ToList();
                    translateLanguages.Remove(Languages.English); // Angleškega jezika ne prevajamo
                    translateLanguages.Remove(originLanguage);     // Origin language ni potrebno prevajati


                    // V vsak drug jezik najprej prepišemo origin language. Ta se zapiše v csv datoteko, v samem mtsx-u
                    // se prepiše prava vrednost.
                    string otherParameterValue = "";
                    Languages otherParameterLanguages = Languages.Slovenski;

                    foreach (var language in translateLanguages)
                    {
                        string parameterName = originalParameterName;

                        String description = MelbeMex.Data.ReadString("USERPARAMETERS", "UP_DESC", originalParameterName, null);
                        MessageBoxes.ShowInfo("Izberi nadomestno spremenljivko \"" + parameterName + " – " + description + "\" za jezik: " + language);

                        using (FormParameters dlgParameters = new FormParameters(true, languages: language))
                        {
                            if (dlgParameters.ShowDialog() == DialogResult.OK)
                            {
                                parameterName = dlgParameters.ListParameter[0].Name;
                            }
                        }

                        if (language == newLanguage)
                        {
                            parameterNamesLookup[originalParameterName] = parameterName;
                        }
                        else
                        {
                            otherParameterValue = parameterName;
                            otherParameterLanguages = language;
                        }
                    }


                    parameterNamesLookup.Persist(new Dictionary<Languages, string>() {
                        { originLanguage, originalParameterName },
                        { newLanguage, parameterNamesLookup[originalParameterName] },
                        { otherParameterLanguages, otherParameterValue }
                    });
                }

                string newParameterName = parameterNamesLookup[originalParameterName];

                if (originalParameterName != newParameterName)
                {
                    Parameter newParameter = parameter.Clone();
                    newParameter.Name = newParameterName;

                    // Parent was set by the GetFilteredParameters call that produced this list.
                    parameter.Parent.ReplaceParameter(parameter, newParameter);
                }
            }
        }

        /// <summary>
        /// Metoda za prevajanje elementov mtsx-a iz ene v drugo jezikovno različico.
        /// </summary>
        public static void TranslateElemKeys(NodeObject node, LabelLookup elemKeyLookup, Languages originLanguage, Languages newLanguage)
        {
            // Every parameter named exactly Elem anywhere in the tree holds an element key that is
            // translated through elements.csv.
            foreach (Parameter parameter in GetFilteredParameters(node, p => p.Name == "Elem"))
            {
                // The value is cast rather than checked, so only string values are expected here.
                string originalElemKey = (string)parameter.Value;

                // Empty keys are skipped and never added to the lookup or the CSV.
                if(originalElemKey == null || originalElemKey.Trim().Length == 0)
                {
                    // Atribut ni nastavljen. Preislkuj naprej.
                    continue;
                }

                if (!elemKeyLookup.ContainsKey(originalElemKey))
                {
                    List<Languages> translateLanguages = Enum.GetValues(typeof(Languages)).Cast<Languages>().ToList();
                    translateLanguages.Remove(Languages.English); // Angleškega jezika ne prevajamo
                    translateLanguages.Remove(originLanguage);     // Origin language ni potrebno prevajati


                    // V vsak drug jezik najprej prepišemo origin language. Ta se zapiše v csv datoteko, v samem mtsx-u
                    // se prepiše prava vrednost.
                    string otherElemKeyValue = "";
                    Languages otherElemKeyLanguages = Languages.Slovenski;

                    foreach (var language in translateLanguages)
                    {
                        string elemKey = originalElemKey;

                        // The element description, read by the original key, is shown in the info
                        // box to help the user pick the counterpart.
                        String description = MelbeMex.Data.ReadString("ELEMENTS", "EL_DESC", originalElemKey);
                        CellValue2.Value2 = elemKey;
                        MessageBoxes.ShowInfo("Izberi nadomestni element \"" + elemKey + " – " + description + "\" za jezik: " + language);

                        // The element lookup dialog is opened for the language being asked for; on
                        // OK its KeyValue replaces the key, and Cancel keeps the original.
                        using (FormLookup dlgLookup = new FormLookup(LookupTypes.LookupElements, language))
                        {
                            if (dlgLookup.ShowDialog() == DialogResult.OK)
                            {
                                elemKey = dlgLookup.KeyValue;
                            }
                        }

                        if (language == newLanguage)
                        {
                            elemKeyLookup[originalElemKey] = elemKey;
                        }
                        else
                        {
                            otherElemKeyValue = elemKey;
                            otherElemKeyLanguages = language;
                        }
                    }


                    // The row stores the original key with the chosen keys so that later
                    // translations reuse them without prompting.
                    elemKeyLookup.Persist(new Dictionary<Languages, string>() {
                        { originLanguage, originalElemKey },
                        { newLanguage, elemKeyLookup[originalElemKey] },
                        { otherElemKeyLanguages, otherElemKeyValue }
                    });
                }

                string newElemKey = elemKeyLookup[originalElemKey];

                if (originalElemKey != newElemKey)
                {
                    // Only the value changes; the parameter keeps its Elem name.
                    parameter.Value = newElemKey; //  Edini atribut, ki je spreminjamo direktno. Ostale morajo na noter uvozit že narejene spremembe mtsx-ov.
                }
            }
        }

        /// <summary>
        /// Lets the user pick one parameter and lists every template under Params.MtsxPath,
        /// subfolders included, that contains it.
        /// </summary>
        public static void FindMtsxOnParameter()
        {
            using (FormParameters formParameters = new FormParameters(true))
            {
                // The Count check guards the [0] access when the dialog returns OK with nothing
                // selected.
                if (formParameters.ShowDialog() == DialogResult.OK && formParameters.ListParameter.Count > 0)
                {
                    List<Mtsx> mtsxList = GetMtsxsWhichContainParameter(Params.MtsxPath, formParameters.ListParameter[0].Name);
                    if (mtsxList.Count > 0)
                    {
                        // File names are shown one per line in a single message box.
                        string result = String.Join("\r\n", mtsxList.Select(selectMtsxFileName).ToList());
                        MessageBox.Show(result);
                    }
                    else
                    {
                        MessageBox.Show("No mtsx include parameter " + formParameters.ListParameter[0].Name);
                    }

                }
            }
        }

        /// <summary>
        /// Metoda, ki kopira sliko iz fromFileName v toFileName. Upošteva tudi sekundarne slike s končnicama _48 in _200.
        /// </summary>
        public static void CopyMtsxImageFiles(string fromFileName, string toFileName)
        {

            // Only the source template's own folder is scanned, without subfolders.
            string directory = Path.GetDirectoryName(fromFileName);
            string fileName = Path.GetFileNameWithoutExtension(fromFileName);

            foreach (string file in Directory.GetFiles(directory))
            {
                string extension = Path.GetExtension(file);
                // The extension test is case-insensitive, so the template itself is never copied,
                // whatever the case of its extension.
                if (extension.ToLower() == ".mtsx")
                {
                    continue;
                }

                // Companion files match on the template's base name exactly or with a _200 or _48
                // suffix, whatever their extension; for example, for door.mtsx the files door.png,
                // door_200.png and door_48.png match.
                if (Path.GetFileNameWithoutExtension(file) == fileName ||
                    Path.GetFileNameWithoutExtension(file) == fileName + "_200" ||
                    Path.GetFileNameWithoutExtension(file) == fileName + "_48")
                {
                    string newImageFile = string.Empty;

                    // The suffix is detected with Contains on the whole path, folder part
                    // included, and _200 is tested before _48. With target hall.mtsx, door_200.png
                    // is copied as hall_200.png beside the target.
                    if (file.Contains("_200"))
                    {
                        newImageFile = Path.Combine(Path.GetDirectoryName(toFileName), Path.GetFileNameWithoutExtension(toFileName) + "_200" + Path.GetExtension(file));
                    }
                    else if (file.Contains("_48"))
                    {
                        newImageFile = Path.Combine(Path.GetDirectoryName(toFileName), Path.GetFileNameWithoutExtension(toFileName) + "_48" + Path.GetExtension(file));
                    }
                    else
                    {
                        newImageFile = Path.Combine(Path.GetDirectoryName(toFileName), Path.GetFileNameWithoutExtension(toFileName) + Path.GetExtension(file));
                    }

                    // Existing files at the target are overwritten.
                    File.Copy(file, newImageFile, true);
                }
            }
        }
    }
}
