/*
 * Acts as the host-facing entry object of the MTpro plug-in: the constructor prepares the shared
 * global state once, and MegaMain is then called for each command and runs the one feature that
 * its argument string selects. The constructor marks the process DPI aware and starts a JIT
 * profile. It publishes the host interface through Megacad.Call, then, under a progress window,
 * builds the globals, language tables, database upgrade, settings, copy protection and CNC
 * settings, and starts four background loaders. MegaMain checks the host version, the database
 * version and the licence modules before dispatching, and resets caches around each command. An
 * argument that matches no command opens the main dialog, which loops over user actions until it
 * is closed.
 */
using ElvoRix;
using ElvoRix.MTpro;
using ElvoRix.Locator;
using Cnc3D;
using AlsaZo;
using MelbeMex;
using Telvoro;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using MelbeMex.MTpro;

namespace MTpro
{
    /// <summary>
    /// One instance carries the state that lasts between MegaMain calls, namely the two flags
    /// below. All other shared data lives in static globals that the constructor fills.
    /// </summary>
    public class MegaInvoke
    {
        /// <summary>
        /// Set only once Megacad.CheckVersion succeeds. A failed check is therefore repeated on the
        /// next MegaMain call, and a passed one is never repeated for this instance.
        /// </summary>
        private bool versionChecked;
        /// <summary>
        /// Passed to every IsRegistered call as its message argument. It starts true and is cleared
        /// at the end of the first MegaMain call that gets through to the dispatch, so calls that
        /// return early leave it true.
        /// </summary>
        private bool copyProtectionMessage;
        /// <summary>
        /// Host interface wrapper built from the env object. It is also stored in the static
        /// Megacad.Call, which is what the rest of the code uses to reach the host.
        /// </summary>
        AlsaZo.CMegaInterface iMega;

        /// <summary>
        /// Each worker runs one loader. They are started in the constructor and nothing waits for
        /// them, so their data can arrive after the constructor returns, and even after the first
        /// MegaMain call.
        /// </summary>
        private BackgroundWorker backgroundWorkerCloud;
        private BackgroundWorker backgroundWorkerMemo;
        private BackgroundWorker backgroundWorkerImages;
        private BackgroundWorker backgroundWorkerElements;

        /// <summary>
        /// Win32 call that makes the process declare itself DPI aware, so Windows does not
        /// bitmap-scale its windows. The function exists from Windows Vista onward.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();
        
        /// <summary>
        /// Order matters here: the language tables read Global.Params, which is only used after
        /// Global.Create has run; Global.CloudData must exist before its worker starts; and
        /// Megacad.Call is set before anything calls through it. A SystemException in any step
        /// hides the progress window, shows the error and skips the remaining steps, but the
        /// constructor still returns normally.
        /// </summary>
        public MegaInvoke(object env)
        {
            // Major version 6 is Windows Vista, the first version that has SetProcessDPIAware, so
            // older systems skip the call.
            if (Environment.OSVersion.Version.Major >= 6)
                SetProcessDPIAware();

            // Multicore JIT profiling uses the folder of the host executable
            // (Application.ExecutablePath, not this assembly). The root must be set before
            // StartProfile, which records to the file MegaInvoke.Profile in that folder and
            // replays it on later starts.
            System.Runtime.ProfileOptimization.SetProfileRoot(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
            System.Runtime.ProfileOptimization.StartProfile("MegaInvoke.Profile");

            iMega = new AlsaZo.CMegaInterface(env);
            // Publishing the interface statically lets every later module reach the host through
            // Megacad.Call; MegaMain and MainDialog both depend on it.
            AlsaZo.Megacad.Call = iMega;
            
            copyProtectionMessage = true;

            // The progress window is disposed on leaving the using block, whether setup finishes
            // or the catch runs.
            using (FormProgress form = new FormProgress())
            {
                try
                {
                    Global.SetDpiRecalc();
                    // Each step below sets a label and calls Increment once it is done, so the
                    // label always names the step that is currently running.
                    form.Init(10);
                    form.SetCustomLabel("Global Create");
                    form.Show(false, true);
                    // Global.Create comes first because the following steps read Global.Params
                    // (TextPath, Language, IniPath, AppPath).
                    Global.Create();
                    form.Increment();

                    form.SetCustomLabel("Language Common");
                    // Four translation tables are loaded, each from its own workbook in
                    // Global.Params.TextPath and for the language in Global.Params.Language.
                    // MegaMain later reads LangSupp.Data for its message text.
                    LangSupp.Common = new LangSupp(System.IO.Path.Combine(Global.Params.TextPath, "Common.xlsx"), Global.Params.Language);
                    form.Increment();
                    form.SetCustomLabel("Language DataFields");
                    LangSupp.TableFields = new LangSupp(System.IO.Path.Combine(Global.Params.TextPath, "TableFields.xlsx"), Global.Params.Language);
                    form.Increment();
                    form.SetCustomLabel("Language Data");
                    LangSupp.Data = new LangSupp(System.IO.Path.Combine(Global.Params.TextPath, "Data.xlsx"), Global.Params.Language);
                    form.Increment();
                    form.SetCustomLabel("Language MTpro");
                    LangSupp.MTpro = new LangSupp(System.IO.Path.Combine(Global.Params.TextPath, "MTpro.xlsx"), Global.Params.Language);
                    form.Increment();
                    
                    form.SetCustomLabel("Upgrade database");
                    // The database upgrade runs before the settings, parameter tables and
                    // copy-protection objects below are created.
                    Metadata.ExecuteUpgrade();
                    form.Increment();

                    form.SetCustomLabel("Create Settings");
                    // The settings, special users, position numbering, user parameter table and
                    // drive list are all stored in Global, where the command handlers find them.
                    Global.SettingsMTpro = SettingsMTpro.Create();
                    Global.SettingsData = new SettingsData(true);
                    Global.SetSpecialUsers();
                    Global.PosNr = PositionNumber.Create();
                    Global.MTproUserParamTable = UserParameters.Create();
                    Global.DrivesData = new DrivesList();
                    form.Increment();

                    form.SetCustomLabel("CopyProtection settings");
                    // When this step completes without an exception, Global.CopyProtection is set.
                    // If Create returns null, a freshly constructed instance is used; otherwise
                    // the existing one is updated when IsCurrentCPversion reports it outdated.
                    // MegaMain reads ValidDate and IsRegistered from it.
                    Global.CopyProtection = CopyProtection.Create(false, null, true);
                    if (Global.CopyProtection == null)
                        Global.CopyProtection = new CopyProtection(true);
                    else
                    {
                        if (!Global.CopyProtection.IsCurrentCPversion())
                            Global.CopyProtection.Update();
                    }
                    form.Increment();

                    form.SetCustomLabel("Create Cnc Settings");
                    CncSettingsBase.RenameProperties();
                    // If reading IniPath\Cnc3D.xml gives null, default settings are built;
                    // otherwise the last setting of the list becomes Cnc.Settings. Cnc.Settings is
                    // set either way, but in the fallback case Global.CncSettingsList stays null.
                    Global.CncSettingsList = (CncSettingsList)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "Cnc3D.xml"), typeof(CncSettingsList));
                    if (Global.CncSettingsList == null)
                    {
                        // Cnc.Settings do not exists yet
                        Cnc.Settings = new CncSettingsWoodWop();
                        // A new default gets automatic formatting switched on.
                        Cnc.Settings.AutoFormatting = true;
                    }
                    else
                    {
                        // Cnc.Settings was loaded with CncSettingsList class
                        Cnc.Settings = Global.CncSettingsList.FindLastSetting();
                    }
                    form.Increment();

                    form.SetCustomLabel("Create Cloud object");
                    // The cloud object must exist before backgroundWorkerCloud starts, because
                    // that worker calls Global.CloudData.ReadNewData.
                    Global.CloudData = new Cloud();
                    form.Increment();

                    backgroundWorkerCloud = new BackgroundWorker();
                    backgroundWorkerMemo = new BackgroundWorker();
                    backgroundWorkerImages = new BackgroundWorker();
                    backgroundWorkerElements = new BackgroundWorker();

                    backgroundWorkerCloud.WorkerReportsProgress = true;
                    backgroundWorkerMemo.WorkerReportsProgress = true;
                    backgroundWorkerImages.WorkerReportsProgress = true;
                    backgroundWorkerElements.WorkerReportsProgress = true;

                    // Only DoWork is attached. Each handler catches its own SystemException, so no
                    // error reaches the worker's completion result.
                    backgroundWorkerCloud.DoWork += new DoWorkEventHandler(backgroundWorkerCloud_DoWork);
                    backgroundWorkerMemo.DoWork += new DoWorkEventHandler(backgroundWorkerMemo_DoWork);
                    backgroundWorkerImages.DoWork += new DoWorkEventHandler(backgroundWorkerImages_DoWork);
                    backgroundWorkerElements.DoWork += new DoWorkEventHandler(backgroundWorkerElements_DoWork);

                    // All four loaders start here and run concurrently on thread-pool threads
                    // while the constructor goes on; nothing below waits for them.
                    backgroundWorkerCloud.RunWorkerAsync();
                    backgroundWorkerMemo.RunWorkerAsync();
                    backgroundWorkerImages.RunWorkerAsync();
                    backgroundWorkerElements.RunWorkerAsync();

                    form.SetCustomLabel("Webupdate check");
                    // After the web update check, a file MegaOPTIMIZER.exe in the application
                    // folder is removed if it is present. If File.Delete throws, the catch below
                    // reports the error and the remaining steps are skipped.
                    WebUpdate.UpdateFile();
                    string file = Path.Combine(Global.Params.AppPath, "MegaOPTIMIZER.exe");
                    if (File.Exists(file))
                        File.Delete(file);
                    form.Increment();

                    // A fresh CncElementList is assigned to Cnc.ElementList each time the
                    // constructor runs.
                    Cnc.ElementList = new CncElementList();

                    // The progress window is hidden before InitializeUserData, so anything that
                    // method shows appears without it.
                    form.Hide();

                    Metadata.InitializeUserData();
                }
                catch (SystemException ex)
                {
                    // The window is hidden first so the error box appears without the progress
                    // window in front of it.
                    form.Hide();
                    MessageBoxes.ShowErrorException(ex);
                }

            }
        }
        /// <summary>
        /// Runs on a worker thread. It reads new cloud data into Global.CloudData and reports any
        /// SystemException through an error box raised from that thread.
        /// </summary>
        private void backgroundWorkerCloud_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Global.CloudData.ReadNewData();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Worker body for LoadStorageData.MaterialsMemo, with the same error handling as the cloud
        /// worker.
        /// </summary>
        private void backgroundWorkerMemo_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                LoadStorageData.MaterialsMemo();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Worker body for LoadStorageData.MaterialsImage, with the same error handling as the
        /// cloud worker.
        /// </summary>
        private void backgroundWorkerImages_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                LoadStorageData.MaterialsImage();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Worker body for LoadStorageData.Elements, with the same error handling as the cloud
        /// worker.
        /// </summary>
        private void backgroundWorkerElements_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                LoadStorageData.Elements();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        
        /// <summary>
        /// Handles one host command. strName is not read; strArgs selects the action. Every path
        /// returns 0, including the early exits for a failed host version check, a newer database
        /// and a missing licence. Most commands need the whole argument string to match exactly.
        /// AUF_ID, SETATTR and XHATCH are prefix matches and pass strArgs on, while HATCHCOL is
        /// matched by prefix but called without it. Some branches select a variant; for example,
        /// ReplaceHolesMaterial gets a new MTHandle, MTLeg, MTconnHinge, MTconnConnector or MTLift.
        /// An unknown string opens MainDialog.
        /// </summary>
        public short MegaMain(string strName, string strArgs)
        {
            if (!versionChecked)
            {
                // CheckVersion is given the minimum host version and true. A false result ends the
                // call without setting versionChecked.
                if (!Megacad.CheckVersion(Megacad.MinMegacadVersion, true))
                    return 0;
                versionChecked = true;
            }

            // A database whose version is higher than Metadata.CurrentDBver is newer than this
            // code supports, so no command runs. For example, a database at 42 with CurrentDBver
            // 41 blocks every command, while an equal or lower version passes.
            if (COMPANY.GetDbVer(Global.DB.ConnectionString) > Metadata.CurrentDBver)
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.LocalVersionNotUpdate", "Lokalna verzija ni posodobljena. Posodobite si program s funkcijo Online update."));

                // Once the licence date is reached (today on or after ValidDate), the registration
                // form is shown as well. In both cases the command is not run.
                if (DateTime.Today >= Global.CopyProtection.ValidDate)
                {
                    using (FormRegistration form = new FormRegistration())
                    {
                        form.ShowDialog();
                    }
                }
                return 0;
            }

            // Licence gate: when strArgs.Parse(' ', 0) yields one of the listed commands, the
            // MTpro module is not checked at all, because the || stops before IsRegistered. For
            // any other argument, IsRegistered for MTpro must succeed or the call returns 0. Among
            // the listed commands, the SE*, LAY* and CNC3D branches check their own module, while
            // DATA, BW, VTADD, VTSET, SETATTR and XHATCH run with no module check.
            if (!((new string[] {
                "DATA",
                "CNC3D",
                "SE",
                "SEL",
                "SELP",
                "SEMIN",
                "SEADMIN",
                "LAYNEW",
                "LAYEDIT",
                "LAYCOPY",
                "LAYSTF",
                "VTADD",
                "VTSET",
                "SETATTR",
                "XHATCH",
                "BW" }).Contains(strArgs.Parse(' ', 0)) ||
                Global.CopyProtection.IsRegistered(CopyProtectionModules.MTpro, CopyProtectionModes.Hidden, copyProtectionMessage)))
                return 0;

            // Applied before every command, not only once in the constructor.
            Global.CorrectCurrentCulture();

            // Sets the host's macro-update status to saved (1 with StatusValMacUpdateValue.Saved)
            // before the command runs.
            Megacad.Call.ApplicationStatus_SetMacUpdate(1, StatusValMacUpdateValue.Saved);

            // The joint cache and the global caches are emptied and a new Mgt is created on every
            // call, so no command sees cached data or the Mgt left by a previous command.
            JointCache.Clear();
            Global.ClearCache();
            Global.Mgt = Mgt.Create();
            // Saved here and restored after the dispatch, so a command that changes the working
            // directory does not leave it changed for the host or for the next command.
            string currentDir = Directory.GetCurrentDirectory();

            // Prefix match: any argument starting with AUF_ID is handed over whole, so the part
            // after the prefix reaches StartFendatorData.
            if (strArgs.StartsWith("AUF_ID"))
            {
                ElementList.StartFendatorData(strArgs);
            }
            else if (strArgs == "EXPARAMS")
            {
                // EXPARAMS, EXNODES and TRANSMTSX all work on the same fixed folder,
                // D:\MTtranslate.
                MtsxUtils.ExportUniqueParameters("D:\\MTtranslate");
            }
            else if (strArgs == "EXNODES")
            {
                MtsxUtils.ExportUniqueNodes("D:\\MTtranslate");
            }
            else if (strArgs == "TRANSMTSX")
            {
                MtsxUtils.InteractiveTranslation("D:\\MTtranslate");
            }
            else if (strArgs == "FINDMTSX")
            {
                MtsxUtils.FindMtsxOnParameter();
            }
            else if (strArgs == "RPMF")
            {
                MtsxUtils.ReplaceParameterInMtsxFolder();
            }
            else if (strArgs == "CONV")
            {
                ConvertMTproMacro.ConvertMacros();
            }
            else if (strArgs == "ConvMtsFile")
            {
                ConvertMts.ConvertMtsFile();
            }
            else if (strArgs == "ConvMtsFolder")
            {
                ConvertMts.ConvertMtsFolder(true);
            }
            else if (strArgs == "ConvMtsFolders")
            {
                ConvertMts.ConvertMtsFolders();
            }
            else if (strArgs == "EXML")
                new MegacadXml().Save();
            else if (strArgs == "IXML")
                MegacadXml.Read();
            else if (strArgs == "EXSTL")
                WriteStl.Save();
            else if (strArgs == "AP")
                Construction.AddPosition();
            else if (strArgs == "EW")
                Construction.ElementWizard();
            else if (strArgs == "AS")
                Construction.AddElement();
            else if (strArgs == "AOP")
                Construction.AddOriginPoints();
            else if (strArgs == "MB")
                BlockFunc.CreateBlock();
            else if (strArgs == "SF")
                SpecialForms.SpecialFormsFunc();
            else if (strArgs == "STR")
                SpecialForms.SnapMacroToCeiling();
            else if (strArgs == "UNDO")
                UndoNode.Undo();
            else if (strArgs == "K")
                Construction.AddDimensions();
            else if (strArgs == "KE")
                Construction.AddDimension();
            else if (strArgs == "KEM")
                Construction.MoveDimension();            
            else if (strArgs == "HW")
                HolesWizardFunc.HolesWizard();
            else if (strArgs == "MDH")
                Holes.MoveDeleteHoles();
            else if (strArgs == "EDITP")
                Edit.EditPosition();
            else if (strArgs == "MIS")
                Edit.AssignRoomPosArt();
            else if (strArgs == "AOS")
                Edit.ElementBooleanOperation(Operations.Subtract);
            else if (strArgs == "AA")
                Edit.ElementBooleanOperation(Operations.Sum);
            else if (strArgs == "AI")
                Edit.ElementBooleanOperation(Operations.Intersect);
            else if (strArgs == "AC")
                Edit.CutElements();
            else if (strArgs == "FC")
                Edit.EditCut();
            else if (strArgs == "AD")
                AddNutFalz.Add();
            else if (strArgs == "FS")
                ApplyFormFunc.Apply();
            else if (strArgs == "CSI")
                SifonCutting.Create();
            else if (strArgs == "II")
                Construction.AddCutting();
            else if (strArgs == "EDITCUTT")
                Edit.EditCutting();
            else if (strArgs == "EDITM")
                Edit.EditMacro();
            else if (strArgs == "EDITVAR")
                Edit.EditVarMulti();
            else if (strArgs == "CCH")
                HandleChannel.Execute();
            else if (strArgs == "UV")
            {
                // UV opens FormParameters with false and no object. Like the other modal forms
                // here, it is disposed by its using block and its dialog result is not read.
                using (FormParameters form = new FormParameters(false, null))
                {
                    form.ShowDialog();
                }
            }
            else if (strArgs == "INSMAC")
                InsertMTproMacroFunc.InsertMTproMacro();
            else if (strArgs == "INSMACMAN")
                InsertMTproMacroFunc.InsertMTproMacroManual();
            else if (strArgs == "INSMACCHG")
                InsertMTproMacroFunc.InsertMTproMacroChange();
            else if (strArgs == "INSMACEXCG")
                Edit.ExChangeMacroPosition();
            else if (strArgs == "SETUP")
            {
                using (FormSettings form = new FormSettings())
                {
                    form.ShowDialog();
                }
            }
            else if (strArgs == "SP")
                Edit.EditMiddleSidePosition();
            else if (strArgs == "RM")
                Redraw.RedrawMacro();
            else if (strArgs == "RMALL")
                Redraw.RedrawAllMacros();
            else if (strArgs == "VRATALD")
                Edit.ExChangeDoorTypeLR();
            else if (strArgs == "VRATADS")
                Edit.ExChangeDoorTypeUD();
            else if (strArgs == "CT")
                Edit.ExChangeElementType();
            else if (strArgs == "DI")
                Edit.DrawerIncrease();
            else if (strArgs == "DR")
                Edit.DrawerDecrease();
            else if (strArgs == "DC")
                Edit.CopyDrawer();                           
            else if (strArgs == "ES")
                Edit.EqualSidesDistance();
            else if (strArgs == "FEF")
                Edit.InteractiveElementChange();
            else if (strArgs == "FEFP")
                Edit.InteractiveElementChangeParametric();
            else if (strArgs == "FMF")
                Edit.InteractivePositionChange();           
            else if (strArgs == "RE")
                Edit.Rotate();
            else if (strArgs == "CM")
                Edit.CopyMove();
            else if (strArgs == "D")
                Edit.Delete();
            else if (strArgs == "DE")
                Edit.DeactivateElements();
            else if (strArgs == "HE")
                Edit.HideElements();
            else if (strArgs == "SAE")
                Edit.ShowAllElements();
            else if (strArgs == "PEE")
                Edit.EditLWT();
            else if (strArgs == "AR")
                Edit.Round3D();
            else if (strArgs == "AC3D")
                Edit.Chamfer3D();
            else if (strArgs == "DD")
                Edit.DivideCorpusOnMiddleSide();
            else if (strArgs == "RAM")
                Edit.RenumberPositions();
            else if (strArgs == "STM")
                Tools.SaveToMacro();
            else if (strArgs == "STMA")
                Tools.SaveAllMacrosToMacFiles();
            else if (strArgs == "CO")
                Tools.ChangeObjectOrientation();
            else if (strArgs == "ASSEL")
                Tools.AssignElem();
            else if (strArgs == "ASSPOS")
                Tools.AssignPosition();
            else if (strArgs == "SE")
            {
                // These list and layout commands are already past the basic-module check above.
                // They also need the ElementList module.
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ElementList, CopyProtectionModes.Hidden, copyProtectionMessage))
                    ElementList.Show(EInfoListTypes.All);
            }
            else if (strArgs == "SEL")
            {
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ElementList, CopyProtectionModes.Hidden, copyProtectionMessage))
                    ElementList.Show(EInfoListTypes.Sel);
            }
            else if (strArgs == "SELP")
            {
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ElementList, CopyProtectionModes.Hidden, copyProtectionMessage))
                    ElementList.Show(EInfoListTypes.SelP);
            }
            else if (strArgs == "SEMIN")
            {
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ElementList, CopyProtectionModes.Hidden, copyProtectionMessage))
                    ElementList.ShowMini();
            }
            else if (strArgs == "SEADMIN")
            {
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ElementList, CopyProtectionModes.Hidden, copyProtectionMessage))
                    ElementList.ShowAdmin();
            }
            else if (strArgs == "CH")
                Holes.Create();
            else if (strArgs == "CHA")
                Holes.CreateAll();
            else if (strArgs == "SH")
                Holes.Show();
            else if (strArgs == "SHA")
                Holes.ShowAll();
            else if (strArgs == "HH")
                Holes.Hide();
            else if (strArgs == "HHA")
                Holes.HideAll();
            else if (strArgs == "MCH")
                Holes.MC_hole();
            else if (strArgs == "COP")
                Holes.CreateOvalPocket();
            else if (strArgs == "CDHSH")
                MTconnHingeUtils.ConnectOrDisconnectHingesShelvesHoles();
            else if (strArgs == "CMA")
                Edit.ExChangeNodeMtsx();
            else if (strArgs == "CSC")
                Edit.ExChangeElementNodeMtsx();
            else if (strArgs == "CHAN")
                Edit.ReplaceHolesMaterial(new MTHandle());
            else if (strArgs == "CDD")
                Edit.ReplaceDrawers();
            else if (strArgs == "CHP")
                Edit.ReplaceHandleProfiles();
            else if (strArgs == "CL")
                Edit.ReplaceHolesMaterial(new MTLeg());
            else if (strArgs == "CP")
                Edit.ReplaceHolesMaterial(new MTconnHinge());
            else if (strArgs == "CE")
                Edit.ReplaceHolesMaterial(new MTconnConnector());
            else if (strArgs == "CLI")
                Edit.ReplaceHolesMaterial(new MTLift());
            else if (strArgs == "JCO")
                JunctionsFunc.Create();
            else if (strArgs == "MM")
                Tools.MacMove();            
            else if (strArgs == "TXTM")
                Tools.TextMove();
            else if (strArgs == "DIST")
                Distance.DistanceFunc();
            else if (strArgs == "ELL2ARCS")
                EllipseToArcs.ClickEllipse();
            else if (strArgs == "VIEW2UCS")
                Tools.View2Ucs();
            else if (strArgs == "IT")
                InfoText.InfoTextFunc();
            else if (strArgs == "ITMAN")
                new InfoText().DrawText(InfoTextTypes.ElementNr, true, "MAN");
            else if (strArgs == "HLEL")
                Tools.HighlightElement(false);
            else if (strArgs == "HLEL2")
                Tools.HighlightElement(true);
            else if (strArgs == "DATA")
            {
                // DATA needs no module licence at all: it is in the bypass list above and has no
                // check of its own.
                using (FormData form = new FormData())
                {
                    form.ShowDialog();
                }                    
            }
            else if (strArgs == "DIR_SHOW")
                Tools.ShowDirLines();
            else if (strArgs == "DIR_DEL")
                Tools.DeleteDirLines();
            else if (strArgs == "DIR_CHG")
                Tools.ChangeDirection();
            else if (strArgs == "DIR_OPGL")
                Tools.ChangeDirectionOPGL();            
            else if (strArgs == "SEDG")
                Tools.ShowEdges(false);  
            else if (strArgs == "SEDGE")
                Tools.ShowEdges(true);
            else if (strArgs == "HEDG")
                Tools.DeleteEdges();
            else if (strArgs == "EEDG")
                Tools.EditEdge();
            else if (strArgs == "EMAT")
                Tools.EditMaterial();
            else if (strArgs == "BW")
                Tools.ConvertBlackWhite();
            else if (strArgs.StartsWith("SETATTR"))
                Tools.SetAttribToolbar(strArgs);
            else if (strArgs.StartsWith("XHATCH"))
                Tools.CreateHatch(strArgs);
            else if (strArgs.StartsWith("HATCHCOL"))
                Tools.HatchColor();
            else if (strArgs == "CC")
                CollisionControl.Process();
            else if (strArgs == "FE")
                Edit.EditElement();
            else if (strArgs == "PEKS")
                Parametrise.EditKs(true);
            else if (strArgs == "PEL")
            {
                // EditLen takes its node by ref, so a local variable starting at null is needed.
                // Whatever EditLen stores there is dropped when the branch ends.
                ElementNode node = null;
                Parametrise.EditLen(true, ref node, false, true, null);
            }
            else if (strArgs == "PEW")
            {
                // Same pattern as PEL. EditWid also takes the node by ref and gets one extra false
                // argument.
                ElementNode node = null;
                Parametrise.EditWid(true, ref node, false, true, null, false);
            }
            else if (strArgs == "PET")
                Parametrise.EditThk(true);
            else if (strArgs == "PE")
                Parametrise.ParametriseElementNode(true);
            else if (strArgs == "PEX")
                Parametrise.EditT("X");
            else if (strArgs == "PEY")
                Parametrise.EditT("Y");
            else if (strArgs == "PEZ")
                Parametrise.EditT("Z");           
            else if (strArgs == "GAB")
                Tools.ShowHideGabarid();
            else if (strArgs == "LAYNEW")
            {
                // The layout commands are in the bypass list, so only the ElementList module is
                // checked for them.
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ElementList, CopyProtectionModes.Hidden, copyProtectionMessage))
                    Layout.CreateNewLayout();
            }
            else if (strArgs == "LAYCOPY")
            {
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ElementList, CopyProtectionModes.Hidden, copyProtectionMessage))
                    Layout.CopyCurrentLayout();
            }
            else if (strArgs == "LAYEDIT")
            {
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ElementList, CopyProtectionModes.Hidden, copyProtectionMessage))
                    Layout.EditCurrentView();
            }
            else if (strArgs == "LAYSTF")
            {
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ElementList, CopyProtectionModes.Hidden, copyProtectionMessage))
                    Layout.ScaleToFit();
            }
            else if (strArgs == "VTSET")
                VarText.SetText();
            else if (strArgs == "VTADD")
                VarText.AddText();
            else if (strArgs == "QUADER")
                Tools.CreateQuader();
            else if (strArgs == "MR")
            {
                // MR is not in the bypass list, so it needs both the MTpro module and
                // ExportMegaRAY.
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.ExportMegaRAY, CopyProtectionModes.Hidden, copyProtectionMessage))
                    new MegaRAY().RenderAllEntities();
            }
            else if (strArgs == "PR")
                new PovRay.PovRay().Export();
            else if (strArgs == "DRAW2D")
                new Draw2D();
            else if (strArgs == "WV")
                WorkViews.Create();
            else if (strArgs == "MARK2D")
                WorkSheetFunc.Create();            
            else if (strArgs == "HP")
                Construction.CreateHandleProfile();
            else if (strArgs == "EXPL")
                Explode.Execute();
            else if (strArgs == "PAL")
                PrintAllLayout.Execute();
            else if (strArgs == "NUM")
                Numbering.Execute();
            else if (strArgs == "ANALYZE")
                AnyalyzePrt.Execute();
            else if (strArgs == "MOZCAD")
                MegaCadJoints.Execute();
            else if (strArgs == "PPTS")
                Construction.SplitPPT(DrawPPtemplate.OpenSection);            
            else if (strArgs == "OBJBUFF")
                ObjectBuffer.Execute(); 
            else if (strArgs == "MPT")
                MelbeMex.SelroDor.MathParserTests.Run(null);
            else if (strArgs == "CNC3D")
            {
                // CNC3D is in the bypass list, so only the CncProcessor3D module gates it.
                if (Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor3D, CopyProtectionModes.Hidden, copyProtectionMessage))
                    Cnc.MainFunction();
            }
            else if (strArgs == "GRIMP")
                Grass.ImportGrass.Execute();
            else if (strArgs == "BLIMP")
                Evvovo.ImportEvvovo.Execute();
            else if (strArgs == "HEIMP")
                Hettich.ImportHettich.Execute();
            else if (strArgs == "MXC")
                MxcFile.Convert();
            else if (strArgs == "XX")
                Tools.MoveObjects();
            else if (strArgs == "SAT")
                Tools.ExportSat();
            else if (strArgs == "STMEX")
                Tools.SaveToMacroEx();
            else if (strArgs == "PNTELP")
                new PointToElemPar(false).FindElemPar();
            else if (strArgs == "GV")
            {
                using (FormGannoMatViewer form = new FormGannoMatViewer())
                {
                    form.ShowDialog();
                }
            }
            else if (strArgs == "CROP")
            {
                using (FormCrop form = new FormCrop())
                {
                    form.ShowDialog();
                }
            }
            else if (strArgs == "NEW")
                Telvoro.Telvoro.NewRoom();
            else if (strArgs == "SW")
                Telvoro.Telvoro.AddSubWall();
            else if (strArgs == "ESW")
                Telvoro.Telvoro.EditSubWall();
            else if (strArgs == "EDIT")
                Telvoro.Telvoro.EditRoom();
            else if (strArgs == "IZRVR")
                Telvoro.Telvoro.Izrez();
            else if (strArgs == "IZRST")
                Telvoro.Telvoro.IzrezStrop();
            else if (strArgs == "EIZRST")
                Telvoro.Telvoro.EditIzrezStrop();
            else if (strArgs == "EIZR")
                Telvoro.Telvoro.EditIzrez();
            else if (strArgs == "EPOL")
                Telvoro.Telvoro.EditPolyline();
            else if (strArgs == "ENDPOL")
                Telvoro.Telvoro.EndEditPolyline();
            else if (strArgs == "CORRS")
                Telvoro.Telvoro.CorrectPolySegment();
            else if (strArgs == "CORRP")
                Telvoro.Telvoro.CorrectPolyPoint();
            else if (strArgs == "ADDP")
                Telvoro.Telvoro.AddPointToPoly();
            else if (strArgs == "HIDE")
                Telvoro.Telvoro.Hide();
            else if (strArgs == "SHOW_ALL")
                Telvoro.Telvoro.Show();
            else if (strArgs == "ASSIGN")
                Telvoro.Telvoro.AssignElem();
            else if (strArgs == "REZ")
                Telvoro.Telvoro.MansardaRez();
            else if (strArgs == "EMR")
                Telvoro.Telvoro.EditMansardaRez();
            else if (strArgs == "FJXML")
                new Telvoro.Flexijet().ReadRoomData();
            else
                MainDialog();

            // Restores the directory saved before the dispatch, then lets the host clean up.
            Directory.SetCurrentDirectory(currentDir);
            Megacad.CleanGarbage();
            // Cleared only after a command has been dispatched, so later IsRegistered calls from
            // this instance get false as their message argument.
            copyProtectionMessage = false;
            return 0;
        }        

        /// <summary>
        /// Shows the main form repeatedly. Each OK closes the form, one action is performed, and
        /// the loop shows the same form again; any other dialog result ends the loop and disposes
        /// the form.
        /// </summary>
        private void MainDialog()
        {        
            using (FormMain form = new FormMain(FormMainModes.Full, ""))
            {
                // The macro list is built once with (true, true, false) and kept on the form
                // across all rounds of the loop.
                form.MTproMacList = new MTproMacroList(true, true, false);
                
                while (form.ShowDialog() == DialogResult.OK)
                {
                    // ActionContext takes precedence over FormAction: when it is set, a Distance
                    // form fills form.CurrentTextBox and the action switch is skipped for that
                    // round.
                    if (form.ActionContext)
                        new Distance().GetDistanceForm(form.CurrentTextBox);
                    else
                    {
                        switch (form.FormAction)
                        {
                            case FormMainActions.DrawMacro:
                                {
                                    MTproMacro m;
                                    // A node without a macro gets a new one, which is added to the
                                    // form's list. A node that already has one is redrawn in full
                                    // and its items are refilled; RedrawFull returns the macro to
                                    // use, which replaces m.
                                    if (form.DrawNode.MTproMac == null)
                                    {
                                        m = MTproMacro.Create(form.DrawNode);
                                        form.MTproMacList.Add(m);
                                    }
                                    else
                                    {
                                        m = form.DrawNode.MTproMac;
                                        m = m.RedrawFull();                                    
                                        m.FillItems();
                                    }                                    
                                    // Savecount is called after both the create path and the
                                    // redraw path.
                                    Megacad.Savecount();
                                }
                                break;
                            case FormMainActions.SelectMacro:
                                Edit.SelectMacro(form);
                                break;
                            case FormMainActions.SelectElement:
                                Edit.SelectElement(form);
                                break; 
                            case FormMainActions.ShowElement:
                                Edit.ShowElement(form.SelectedNode);
                                break; 
                            // Depends on SelectedNode being a CutNode, since the as-cast yields
                            // null for any other node type.
                            case FormMainActions.ShowCutPlane:
                                (form.SelectedNode as CutNode).Highlight();
                                break;
                            // The form is already closed at this point. ClickEntity runs in the
                            // host, and afterwards the loop shows the form again.
                            case FormMainActions.HideForm:
                                // MTF_ALL sets every bit, so ClickEntity is called with all type flags
                                // at once.
                                Megacad.Call.ClickEntity(MegaTypeFlags.MTF_ALL, false);
                                break;
                            // Sets up the view with three host commands, then saves a WMF next to
                            // the selected file; for example, C:\Mac\Door.mtsx gives
                            // C:\Mac\Door.wmf. The path is quoted inside the command string so
                            // that spaces in it survive.
                            case FormMainActions.SaveWmfPicture:
                                // Modify view
                                Megacad.Call.MegaCMD("ViewDim");
                                Megacad.Call.MegaCMD("HLineAll");
                                Megacad.Call.MegaCMD("AZoomAll");

                                // Create wmf preview
                                Megacad.Call.MegaCMD($"WMFSaveV \"{Path.ChangeExtension(form.SelectedMtsx, ".wmf")}\"");
                                break;
                            default:
                                break;                            
                        }
                    }
                }
            }
        }
    }
}
