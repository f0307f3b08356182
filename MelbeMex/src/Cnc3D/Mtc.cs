/*
 * Holds the machining data for one CNC workpiece (dimensions, hole offsets, element info and
 * separate lists of holes, sub programs, lamellos, saw grooves, contours and cuts) and turns the
 * active CNC settings and order data into an output folder and file names. The parameterised
 * constructor assigns CncSettings and cur_einfo first, because SetPath reads both, and then runs
 * the property and data setup steps in a fixed order. SetPath builds the folder from the settings,
 * the Global.Mgt order fields and the current drawing name. GetCncFileName builds a file name from
 * up to five configurable parts, and GetFullCncFileName joins the folder and name and creates the
 * folder. Clone and JoinWith copy or merge the operation lists between instances.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

#pragma warning disable CS0168

namespace Cnc3D
{
    public partial class Mtc
    {
        /// <summary>
        /// Element info behind this piece; it feeds the file-name parts, the material subfolder in
        /// SetPath and IsSurfaced. The parameterised constructor takes it from pCncObj.einfo, while
        /// the parameterless constructor leaves it null until assigned.
        /// </summary>
        public ElvoRix.EInfo cur_einfo;

        #region Fields

        List<MultiCnc> pIDs;

        /// <summary>
        /// Source object for this piece; the parameterised constructor reads its einfo and posQty,
        /// and SetCncFileNames takes fname from it in 2D mode.
        /// </summary>
        CncObject pCncObj;

        public CncCreateTypes mode;
        public ProcessingTypes processing;
        /// <summary>
        /// Position quantity taken from the CncObject, while ElemQty starts at 1 in the
        /// parameterised constructor.
        /// </summary>
        public double PosQty;
        public double ElemQty;
        public string path;                 // output path (for the whole order)
        public string fname;
        public string fname2;               // secondary filename for second side
        /// <summary>
        /// Length, width and thickness of the piece; GetCncFileName floors them for the dimension
        /// name parts and Area multiplies the first two.
        /// </summary>
        public double dol;
        public double sir;
        public double deb;
        public string elem;
        public string sif_mat;              // surface material keyword
        public string poz;
        public string tst;
        public string st_elem;              // element label
        public string komentar;
        public EinfoCncSettingList cnc_data;
        public string field;                // ElementField
        public CncRobovi rob;               // roboti (ki so v tej pozicij (trenutnem kosu))
        public double premikX;              // premik izvrtine v X
        public double premikY;              // premik izvrtine v Y
        public double premikZ;              // premik izvrtine v Z
        public double nadmera_L;            // offset izvrtine v L (nadmera ali +, -)
        public double nadmera_D;            // offset izvrtine v D (nadmera ali +, -)
        public double nadmera_S;            // offset izvrtine v S (nadmera ali +, -)
        public double nadmera_Z;            // offset izvrtine v Z (nadmera ali +, -)
        /// <summary>
        /// The tmp_nadmera values are the only nadmera group that Clone carries over; the kor,
        /// mont, auto and plain groups keep their defaults in a clone.
        /// </summary>
        public double tmp_nadmera_L;        // offset "L" - samo toolpath (fleks, wizard)
        public double tmp_nadmera_D;        // offset "D" - samo toolpath (fleks, wizard)
        public double tmp_nadmera_S;        // offset "S" - samo toolpath (fleks, wizard)
        public double tmp_nadmera_Z;        // offset "Z" - samo toolpath (fleks, wizard)
        public double kor_nadmera_L;        // offset - samo number (fleks, wizard)
        public double kor_nadmera_D;        // offset - samo number (fleks, wizard)
        public double kor_nadmera_S;        // offset - samo number (fleks, wizard)
        public double kor_nadmera_Z;        // offset - samo number (fleks, wizard)
        public double mont_nadmera_L;        // offset - samo number (fleks, wizard)
        public double mont_nadmera_D;        // offset - samo number (fleks, wizard)
        public double mont_nadmera_S;        // offset - samo number (fleks, wizard)
        public double mont_nadmera_Z;        // offset - samo number (fleks, wizard)
        public double auto_nadmera_L;        // trenutni offset (lahko avto)
        public double auto_nadmera_D;        // trenutni offset (lahko avto)
        public double auto_nadmera_S;        // trenutni offset (lahko avto)
        public double auto_nadmera_Z;        // trenutni offset (lahko avto)

        public int CurrentSide;

        public ElementTypes mtpro_type;

        public MtcSides SidesCount;         // single-sided?
        public bool DoubleSided;            // double-sided

        // Sub programs
        public List<MtcHole> pListSubPrograms;

        // Holes
        public List<MtcHole> pListHoles { get; set; }

        // Lamellos
        public List<MtcLamello> pListLamellos;

        // "Zagas"
        public List<MtcZaga> pListNut;

        // Konture
        public List<MtcKontura> pListKontura;

        // Cut
        public List<MtcCut> pListCut;

        // Konzole
        public List<MtcConsole> pListConsoles;

        /// <summary>
        /// Subfolder chosen by SetPath from the subfolder setting; an empty value adds no folder
        /// level.
        /// </summary>
        public string SubFolder;
        /// <summary>
        /// Extra folder level inserted between path and the file name in GetFullCncFileName; null
        /// is treated as empty there.
        /// </summary>
        public string SubFolder2;

        public string CncListAddOn;

        // CNC Reverse direction
        public bool RevertTurn;

        private double extensionOpenGrooveL;
        private double extensionOpenGrooveR;
        private double extensionOpenGrooveF;
        private double extensionOpenGrooveB;

        /// <summary>
        /// Only this class can set the angle, and Clone copies it directly into the new instance.
        /// </summary>
        public double CurrentRotationAngle { get; private set; }


        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless constructor, also the one XmlSerializer and Clone use; it creates the
        /// operation lists and takes the global CncSettings before SetPath, since SetPath reads
        /// them. cur_einfo is still null here, so SetPath adds no material folder.
        /// </summary>
        public Mtc()
        {
            this.pListNut = new List<MtcZaga>();
            this.pListSubPrograms = new List<MtcHole>();
            this.pListHoles = new List<MtcHole>();
            this.pListLamellos = new List<MtcLamello>();
            this.pListKontura = new List<MtcKontura>();
            this.pListCut = new List<MtcCut>();
            this.pIDs = new List<MultiCnc>();
            SubFolder = "";
            SubFolder2 = "";
            this.CncListAddOn = "";

            // Must be assigned before SetPath, which dereferences CncSettings on every branch.
            CncSettings = Cnc.Settings;

            SetPath();

            // NoErrorMessage is static, so constructing any Mtc resets it for all instances.
            NoErrorMessage = false;
        }

        /// <summary>
        /// Builds a piece from a CncObject; cur_einfo and CncSettings are set before SetPath so the
        /// material subfolder can be added, and the setup calls that follow depend on those fields.
        /// </summary>
        public Mtc(CncCreateTypes m,
            CncObject pObject)
        {
            this.mode = m;
            this.pCncObj = pObject;
            this.pIDs = new List<MultiCnc>();
            SubFolder = "";
            SubFolder2 = "";
            this.CncListAddOn = "";

            cur_einfo = pCncObj.einfo;

            CncSettings = Cnc.Settings;

            SetPath();

            // Only this constructor creates pListConsoles.
            this.pListConsoles = new List<MtcConsole>();

            ElemQty = 1;
            PosQty = pObject.posQty;

            // Nesting starts from the global setting, and Clone copies it from the source
            // afterwards.
            Nesting = CncSettings.IsNesting;

            SetProcessProperties();                         // needs to be called before CNC settings
            SetBasicData();             // basic data... tole rabim vedno
            SetCncDataProcessing();     // ostale lastnosti za delo

            NoErrorMessage = false;
        }


        /// <summary>
        /// Loads the formatting flags and the X, Y and Z hole offsets from CncSettings, then lets
        /// per-piece custom data override each offset. CncSettings must already be assigned.
        /// </summary>
        public void SetProcessProperties()
        {
            AutoFormatting = CncSettings.AutoFormatting;
            FormattingRemoveOuter = CncSettings.FormattingRemoveOuter;
            FormattingAutoRemoveOuter = CncSettings.FormattingAutoRemoveOuter;
            AutoFormattingSurfaced = CncSettings.AutoFormattingSurfaced;

            premikX = CncSettings.OffsetX;
            premikY = CncSettings.OffsetY;
            premikZ = CncSettings.OffsetZ;

            string value;
            // A custom entry that is present but not a number yields 0 rather than the settings
            // value, because StrToFloatDef gets 0 as its default; for example an "offX" entry of
            // "abc" sets premikX to 0.
            if(GetCncDataCustom("offX", out value)) premikX = MtConvert.StrToFloatDef(value, 0);
            if(GetCncDataCustom("offY", out value)) premikY = MtConvert.StrToFloatDef(value, 0);
            if(GetCncDataCustom("offZ", out value)) premikZ = MtConvert.StrToFloatDef(value, 0);
        }

        /// <summary>
        /// Returns a new Mtc; with empty set, it gets fresh empty operation lists but the same
        /// dimensions, names and flags. Only the members assigned here are carried over, so a new
        /// field needs its own line to reach clones. rob and cur_einfo (when cloneEinfo is true)
        /// must not be null.
        /// </summary>
        public Mtc Clone(bool empty = false, bool cloneEinfo = true)
        {
            // The parameterless constructor runs SetPath with the global settings, but the path,
            // subfolders and settings are overwritten from this instance below.
            Mtc clone = new Mtc();

            clone.pCncObj = this.pCncObj;

            clone.CncSettings = this.CncSettings;

            if (empty)
            {
                clone.pListNut = new List<MtcZaga>();
                clone.pListSubPrograms = new List<MtcHole>();
                clone.pListHoles = new List<MtcHole>();
                clone.pListLamellos = new List<MtcLamello>();
                clone.pListKontura = new List<MtcKontura>();
                clone.pListCut = new List<MtcCut>();
            }
            else
            {
                // Each list element is cloned one by one by the helpers below, so edits to
                // operations in the clone act on the clone's own elements.
                clone.pListNut = CloneListNut();
                clone.pListSubPrograms = CloneListSubPrograms();
                clone.pListHoles = CloneListHoles();
                clone.pListLamellos = CloneListLamellos();
                clone.pListKontura = CloneListKontura();
                clone.pListCut = CloneListCut();
            }

            clone.PosQty = this.PosQty;
            clone.ElemQty = this.ElemQty;
            clone.path = this.path;
            clone.fname = this.fname;
            clone.fname2 = this.fname2;
            clone.dol = this.dol;
            clone.sir = this.sir;
            clone.deb = this.deb;
            clone.elem = this.elem;
            clone.poz = this.poz;
            clone.tst = this.tst;
            clone.st_elem = this.st_elem;
            clone.cnc_data = this.cnc_data;
            // rob is cloned rather than shared, so robot edge data can differ between clone and
            // source.
            clone.rob = this.rob.Clone();
            clone.tmp_nadmera_L = this.tmp_nadmera_L;
            clone.tmp_nadmera_D = this.tmp_nadmera_D;
            clone.tmp_nadmera_S = this.tmp_nadmera_S;
            clone.tmp_nadmera_Z = this.tmp_nadmera_Z;
            clone.mtpro_type = this.mtpro_type;
            clone.SubFolder = this.SubFolder;
            clone.SubFolder2 = this.SubFolder2;
            clone.CurrentRotationAngle = this.CurrentRotationAngle;
            clone.RevertTurn = this.RevertTurn;
            clone.FormattingOnly = this.FormattingOnly;
            clone.Nesting = this.Nesting;
            clone.AutoFormatting = this.AutoFormatting;
            clone.FormattingRemoveOuter = this.FormattingRemoveOuter;
            clone.FormattingAutoRemoveOuter = this.FormattingAutoRemoveOuter;
            clone.AutoFormattingSurfaced = this.AutoFormattingSurfaced;

            // With cloneEinfo false, the clone keeps the same cur_einfo reference, so changes to
            // element info through either instance are seen by both.
            if(cloneEinfo)
            {
                clone.cur_einfo = this.cur_einfo.Clone();
                // The id is assigned from the source after EInfo.Clone, so the copy keeps the
                // source id whatever that method sets.
                clone.cur_einfo.id = this.cur_einfo.id;
            }
            else
            {
                clone.cur_einfo = this.cur_einfo;
            }
            

            clone.State = this.State;

            return clone;
        }

        /// <summary>
        /// Builds a new list holding a Clone of every hole; an empty source gives an empty list,
        /// and a null list throws.
        /// </summary>
        private List<MtcHole> CloneListHoles()
        {
            List<MtcHole> list = new List<MtcHole>();

            foreach (MtcHole hole in this.pListHoles)
            {
                list.Add(hole.Clone());
            }

            return list;
        }

        private List<MtcHole> CloneListSubPrograms()
        {
            List<MtcHole> list = new List<MtcHole>();

            foreach (MtcHole hole in this.pListSubPrograms)
            {
                list.Add(hole.Clone());
            }

            return list;
        }

        private List<MtcLamello> CloneListLamellos()
        {
            List<MtcLamello> list = new List<MtcLamello>();

            foreach (MtcLamello lamello in this.pListLamellos)
            {
                list.Add(lamello.Clone());
            }

            return list;
        }

        private List<MtcZaga> CloneListNut()
        {
            List<MtcZaga> list = new List<MtcZaga>();

            foreach (MtcZaga zaga in this.pListNut)
            {
                list.Add(zaga.Clone());
            }

            return list;
        }

        private List<MtcCut> CloneListCut()
        {
            List<MtcCut> list = new List<MtcCut>();

            foreach (MtcCut cut in this.pListCut)
            {
                list.Add(cut.Clone());
            }

            return list;
        }

        private List<MtcKontura> CloneListKontura()
        {
            List<MtcKontura> list = new List<MtcKontura>();

            foreach (MtcKontura kontura in this.pListKontura)
            {
                list.Add(kontura.Clone());
            }

            return list;
        }

        /// <summary>
        /// Appends the other instance's operation lists to this one's in the same order, adding the
        /// same element objects without cloning them. Dimensions, names, settings and pListConsoles
        /// of the other instance are left out. Both instances must have all six lists created.
        /// </summary>
        public void JoinWith(Mtc mtc)
        {
            this.pListNut.AddRange(mtc.pListNut);
            this.pListSubPrograms.AddRange(mtc.pListSubPrograms);
            this.pListHoles.AddRange(mtc.pListHoles);
            this.pListLamellos.AddRange(mtc.pListLamellos);
            this.pListKontura.AddRange(mtc.pListKontura);
            this.pListCut.AddRange(mtc.pListCut);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Left out of XML serialization; a deserialized instance gets the global settings from the
        /// parameterless constructor.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CncSettingsBase CncSettings
        { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool CncSettingsChanged { get; set; }

        public bool FormattingOnly { get; set; }
        public bool Nesting { get; set; }
        public bool AutoFormatting { get; set; }
        public bool FormattingRemoveOuter { get; set; }
        public bool FormattingAutoRemoveOuter { get; set; }
        public bool AutoFormattingSurfaced { get; set; }

        /// <summary>
        /// True when the element info has a surface material key; this throws when cur_einfo is
        /// null.
        /// </summary>
        public bool IsSurfaced { get { return !string.IsNullOrEmpty(cur_einfo.SFmat); } }

        /// <summary>
        /// True only when none of the four rob edge entries (rs, rz, rl, rd) has pz set.
        /// </summary>
        public bool IsAllEdgesAfterSurface { get { return !this.rob.rs.pz && !this.rob.rz.pz && !this.rob.rl.pz && !this.rob.rd.pz; } }

        /// <summary>
        /// Length times width, for example 600 by 400 gives 240000.
        /// </summary>
        public double Area { get { return this.dol * this.sir; } }

        public bool HasXPholes { get; private set; }
        public bool HasXMholes { get; private set; }
        public bool HasYPholes { get; private set; }
        public bool HasYMholes { get; private set; }

        public bool HolesXPequalXM { get; private set; }
        public bool HolesYPequalYM { get; private set; }
        /// <summary>
        /// True when any hole in pListHoles has the Vertical type; an empty list gives false.
        /// </summary>
        public bool HasVerticalHoles { get { return this.pListHoles.FirstOrDefault(hole => hole.type == MtcHoleTypes.Vertical) != null; } }

        #endregion

        /// <summary>
        /// State is not serialized but is copied by Clone.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public States State { get; set; }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public Mtc MtcCombiControler { get; set; }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public Mtc MtcCombiControlerDowels { get; set; }

        /// <summary>
        /// Static flag shared by all instances; both constructors reset it to false.
        /// </summary>
        public static bool NoErrorMessage;
        #region Get/set data

        /// <summary>
        /// Zapomni si trenutno pot v objektu.
        /// </summary>
        public void SetPath()
        {
            // On a machine with this specific name, the base folder is a fixed one chosen by the
            // concrete CncSettings type; everywhere else it comes from CncSettings.Path.
            if (Environment.MachineName == "WIN10")
            {
                if (this.CncSettings is CncSettingsAspan)
                    path = "C:\\Aspan\\";
                else if (this.CncSettings is CncSettingsBiesseBpp)
                    path = "C:\\WNC\\home\\d_xnc\\p_p\\prog\\";
                else if (this.CncSettings is CncSettingsBiesseBpp120)
                    path = "C:\\WNC\\home\\d_xnc\\p_p\\prog\\Bpp120\\";
                else if (this.CncSettings is CncSettingsBiesseCix)
                    path = "C:\\Users\\CncUser\\Documents\\bSolid\\";
                else if (this.CncSettings is CncSettingsGannoMatIndex)
                    path = "C:\\GannoMat\\";
                else if (this.CncSettings is CncSettingsGannoMatProtec)
                    path = "C:\\GannoMAT Programs\\";
                else if (this.CncSettings is CncSettingsHops)
                    path = "D:\\Campus\\Data\\Hops\\Hop\\MTpro\\";
                else if (this.CncSettings is CncSettingsHyperCut)
                    path = "C:\\Hypercut\\";
                else if (this.CncSettings is CncSettingsImaWop6)
                    path = "C:\\Imawop\\Fmc\\";
                else if (this.CncSettings is CncSettingsKDTdrill)
                    path = "D:\\Trepan\\_projects\\";
                else if (this.CncSettings is CncSettingsMaestro)
                    path = "C:\\Maestro\\";
                else if (this.CncSettings is CncSettingsMasterWork)
                    path = "C:\\MasterWork\\";
                else if (this.CncSettings is CncSettingsRoverXnc)
                    path = "C:\\Rover\\";
                else if (this.CncSettings is CncSettingsTpaOmal ||
                    this.CncSettings is CncSettingsTpaAlbatrosKDT)
                    path = "C:\\Albatros\\Product\\";
                else if (this.CncSettings is CncSettingsTpaEvolution)
                    path = "D:\\Evol\\Product\\";
                else if (this.CncSettings is CncSettingsTpaWoodflash)
                    path = "C:\\WdFlash\\Product\\";
                else if (this.CncSettings is CncSettingsTwinCam)
                    path = "D:\\Programi\\CncProg\\TWINCAM\\DATA\\";
                else if (this.CncSettings is CncSettingsWoodWop)
                    path = "C:\\MACHINE1\\Control\\c1\\data\\cnc\\mp4\\";
                else if (this.CncSettings is CncSettingsXilog)
                {
                    // Xilog settings pick between two folders by their Type.
                    if ((this.CncSettings as CncSettingsXilog).Type == XilogTypes.XILOG_PLUS)
                        path = "C:\\XilogPlus\\Job\\";
                    else
                        path = "C:\\Xilog3\\Pgm\\";
                }
                else
                {
                    // A settings type with no fixed folder shows a message and falls back to the
                    // configured path.
                    MessageBox.Show("Nastavi programsko pot v Mtc.cs/SetPath.");
                    path = CncSettings.Path;
                }
            }
            else
                path = CncSettings.Path;


            // SubFolder is reset so a repeated call never stacks an old subfolder onto the new
            // path.
            SubFolder = "";

            // Without a Global.Mgt object every order field is empty, so the cases below fall back
            // to the drawing name.
            string order = MelbeMex.Global.Mgt == null ? "" : MelbeMex.Global.Mgt.Order;
            string customer = MelbeMex.Global.Mgt == null ? "" : MelbeMex.Global.Mgt.Customer;
            string project = MelbeMex.Global.Mgt == null ? "" : MelbeMex.Global.Mgt.Project;
            string subject = MelbeMex.Global.Mgt == null ? "" : MelbeMex.Global.Mgt.Subject;
            string custom01 = MelbeMex.Global.Mgt == null ? "" : MelbeMex.Global.Mgt.Custom01;

            string sPrtName = "";
            // The drawing name comes from the currently open file when the Megacad call object
            // exists; otherwise it stays empty.
            if (AlsaZo.Megacad.Call != null)
            {
                sPrtName = AlsaZo.Megacad.Call.GetCurrentFile();
            }
            // Reduces the full file path to the bare name, for example a drawing file
            // "C:\A\Kitchen.prt" gives "Kitchen".
            if (sPrtName != null)
                sPrtName = Path.GetFileNameWithoutExtension(sPrtName);

            switch (CncSettings.SaveToSubFolderType)
            {
                case SubFolderTypes.SubfolderIsPrtName:
                    SubFolder = sPrtName;
                    break;

                // Order name, or the drawing name when no order is set.
                case SubFolderTypes.SubfolderIsOrderName:
                    if (!string.IsNullOrEmpty(order))
                    {
                        SubFolder = order;
                    }
                    else
                    {
                        SubFolder = sPrtName;
                    }
                    break;
                // Tries custom01, then the order, then the drawing name, but only when Global.Mgt
                // exists; without it SubFolder stays empty.
                case SubFolderTypes.SubfolderIsOrCustom01:
                    if (MelbeMex.Global.Mgt != null)
                    {
                        if(!string.IsNullOrEmpty(custom01))
                        {
                            SubFolder = custom01;
                        }
                        else if (!string.IsNullOrEmpty(order))
                        {
                            SubFolder = order;
                        }
                        else
                        {
                            SubFolder = sPrtName;
                        }
                    }
                    break;
                
                // Joins the non-empty order, customer, project, subject and custom01 values, each
                // trimmed, with underscores; for example order " 12 " and project "P" with the
                // rest empty give "12_P". With all five empty, the drawing name is used.
                case SubFolderTypes.SubfolderIsOrderNrCustomerProjSubjCustom01:
                    List<string> folderParts = new List<string>();
                    if (!string.IsNullOrEmpty(order))
                    {
                        folderParts.Add(order.Trim());
                    }
                    if (!string.IsNullOrEmpty(customer))
                    {
                        folderParts.Add(customer.Trim());
                    }
                    if (!string.IsNullOrEmpty(project))
                    {
                        folderParts.Add(project.Trim());
                    }
                    if (!string.IsNullOrEmpty(subject))
                    {
                        folderParts.Add(subject.Trim());
                    }
                    if (!string.IsNullOrEmpty(custom01))
                    {
                        folderParts.Add(custom01.Trim());
                    }
                    if(folderParts.Count > 0)
                    {
                        SubFolder = string.Join("_", folderParts);
                    }
                    else
                    {
                        SubFolder = sPrtName;
                    }
                    break;

                case SubFolderTypes.None:
                    break;

                default:
                    break;
            }
            // An empty SubFolder adds no folder level.
            if (!string.IsNullOrEmpty(SubFolder))
            {
                path = Path.Combine(path, SubFolder);
            }

            // A per-material folder named after Mat1key is added below the subfolder when the
            // setting is on and element info with a material key is present.
            if (CncSettings.AddSubFolderForMaterial && cur_einfo != null && !string.IsNullOrEmpty(cur_einfo.Mat1key))
            {
                path = Path.Combine(path, cur_einfo.Mat1key);
            }
            // The conversion and space removal act on the whole path, base folder included.
            if (CncSettings.ConvertSpecialChars)
                path = StringExtension.SumnikToSicnik(path);
            if (CncSettings.RemoveSpaces)
                path = path.Replace(" ", "");
        }

        /// <summary>
        /// Builds the full output path for one side: side 2 uses fname2, any other value uses
        /// fname. The name is placed under path and SubFolder2, the folder is created and the
        /// extension is replaced with ext.
        /// </summary>
        public string GetFullCncFileName(int side, string ext)
        {
            string nameOnly;
            if (side == 2)
            {
                nameOnly = this.fname2;
            }
            else
            {
                nameOnly = this.fname;
            }

            if (SubFolder2 == null) SubFolder2 = "";

            // Path.Combine with an empty SubFolder2 simply adds no folder level.
            nameOnly = Path.Combine(path, SubFolder2, nameOnly);
            // Directory.CreateDirectory creates every missing level and does nothing when the
            // folder already exists, so calling this repeatedly is harmless.
            Directory.CreateDirectory(Path.GetDirectoryName(nameOnly));
            // ChangeExtension replaces everything after the last dot in the name, so a dot inside
            // the name itself would cut part of it off.
            return Path.ChangeExtension(nameOnly, ext);
        }

        /// <summary>
        /// Builds the file name for one side from Name1 to Name5, each choosing a value such as the
        /// id, element number, description, dimensions, keys, field or custom01. An optional order
        /// or custom01 prefix, the settings prefix, the Hyphen separators and a second-side suffix
        /// are added around them. Requires cur_einfo and the dimensions to be set.
        /// </summary>
        public string GetCncFileName(int side)
        {
            int iID;
            int iElemNr;
            string value1 = "";
            string value2 = "";
            string value3 = "";
            string value4 = "";
            string value5 = "";

            iID = Convert.ToInt32(cur_einfo.id);
            iElemNr = cur_einfo.ElemNr;

            // ID side korekcije:
            if (side == 2 && CncSettings.SecondSideInt > 0)
            {
                // For example id 7 and element number 3 with a SecondSideInt of 1000 become 1007
                // and 1003 on side 2, so both sides get distinct numbers.
                iID += CncSettings.SecondSideInt;
                iElemNr += CncSettings.SecondSideInt;
            }


            string idString;
            // A positive IdDecimalPlaces pads with leading zeros; for example 4 places turn id 7
            // into "0007".
            if (CncSettings.IdDecimalPlaces > 0)
                idString = iID.ToString("D" + CncSettings.IdDecimalPlaces);
            else
                idString = iID.ToString();

            string elemnrString;
            if (CncSettings.ElemNrDecimalPlaces > 0)
                elemnrString = iElemNr.ToString("D" + CncSettings.ElemNrDecimalPlaces);
            else
                elemnrString = iElemNr.ToString();

            string elemDesc;
            // The description is cut to ElemDescLen characters before the replacements below, so
            // removed dots make it shorter still. For example "A.B/C-D" with length 5 becomes
            // "A.B/C" and then "AB_C".
            if(CncSettings.ElemDescLen > 0 && cur_einfo.ElemDesc != null &&
                cur_einfo.ElemDesc.Length > CncSettings.ElemDescLen)
                    elemDesc = cur_einfo.ElemDesc.Substring(0, CncSettings.ElemDescLen);
            else
                elemDesc = cur_einfo.ElemDesc;

            string materialKey = cur_einfo.Mat1key;
            // Material description read for the material key through Material.ReadString, with an
            // empty default argument.
            string materialDesc = Material.ReadString(materialKey, "MAT_DESC", "");
            // With Global.Mgt null, custom01 is empty, as in SetPath.
            string custom01 = Global.Mgt == null || Global.Mgt.Custom01 == null ? "" : Global.Mgt.Custom01;

            // Dots are removed and slashes and hyphens become underscores, so the description
            // cannot add a folder level in Path.Combine or a false extension in ChangeExtension.
            if (elemDesc != null)
            {
                elemDesc = elemDesc.Replace(".", "");
                elemDesc = elemDesc.Replace("/", "_");
                elemDesc = elemDesc.Replace("-", "_");
            }

            // Dimensions are floored and joined with "X"; for example 600.7 by 400.2 by 18 gives
            // "600X400" and "600X400X18".
            string dimString = Math.Floor(dol).ToString() + "X" + Math.Floor(sir);
            string dimThkString = Math.Floor(dol).ToString() + "X" + Math.Floor(sir) + "X" + Math.Floor(deb);
            // Name1 to Name5 each pick one value through the same mapping, and a setting not
            // listed leaves its value empty.
            switch (CncSettings.Name1)
            {
                case NameTypes.None:
                    value1 = "";
                    break;

                case NameTypes.Position:
                    value1 = cur_einfo.PosKey;
                    break;

                case NameTypes.Id:
                    value1 = idString;
                    break;

                case NameTypes.ElementNr:
                    value1 = elemnrString;
                    break;

                case NameTypes.ElementDesc:
                    value1 = elemDesc;
                    break;

                case NameTypes.Dimension:
                    value1 = dimString;
                    break;

                case NameTypes.ElementKey:
                    value1 = cur_einfo.ElemKey;
                    break;

                case NameTypes.DimensionWithThk:
                    value1 = dimThkString;
                    break;

                case NameTypes.MaterialKey:
                    value1 = materialKey;
                    break;

                case NameTypes.MaterialDesc:
                    value1 = materialDesc;
                    break;

                case NameTypes.Field:
                    value1 = field;
                    break;

                case NameTypes.OrOption01:
                    value1 = custom01;
                    break;
            }

            switch (CncSettings.Name2)
            {
                case NameTypes.None:
                    value2 = "";
                    break;

                case NameTypes.Position:
                    value2 = cur_einfo.PosKey;
                    break;

                case NameTypes.Id:
                    value2 = idString;
                    break;

                case NameTypes.ElementNr:
                    if (elemnrString == "")
                        MessageBox.Show("Element ID: " + idString + " " + 
                            LangSupp.MTpro.LoadString("Message.NoElemNr", "nima vpisane številke elementa!"));
                    value2 = elemnrString;
                    break;

                case NameTypes.ElementDesc:
                    value2 = elemDesc;
                    break;

                case NameTypes.Dimension:
                    value2 = dimString;
                    break;

                case NameTypes.ElementKey:
                    value2 = cur_einfo.ElemKey;
                    break;

                case NameTypes.DimensionWithThk:
                    value2 = dimThkString;
                    break;

                case NameTypes.MaterialKey:
                    value2 = materialKey;
                    break;

                case NameTypes.MaterialDesc:
                    value2 = materialDesc;
                    break;

                case NameTypes.Field:
                    value2 = field;
                    break;

                case NameTypes.OrOption01:
                    value2 = custom01;
                    break;
            }

            switch (CncSettings.Name3)
            {
                case NameTypes.None:
                    value3 = "";
                    break;

                case NameTypes.Position:
                    value3 = cur_einfo.PosKey;
                    break;

                case NameTypes.Id:
                    value3 = idString;
                    break;

                case NameTypes.ElementNr:
                    value3 = elemnrString;
                    break;

                case NameTypes.ElementDesc:
                    value3 = elemDesc;
                    break;

                case NameTypes.Dimension:
                    value3 = dimString;
                    break;

                case NameTypes.ElementKey:
                    value3 = cur_einfo.ElemKey;
                    break;

                case NameTypes.DimensionWithThk:
                    value3 = dimThkString;
                    break;

                case NameTypes.MaterialKey:
                    value3 = materialKey;
                    break;

                case NameTypes.MaterialDesc:
                    value3 = materialDesc;
                    break;

                case NameTypes.Field:
                    value3 = field;
                    break;

                case NameTypes.OrOption01:
                    value3 = custom01;
                    break;
            }

            switch (CncSettings.Name4)
            {
                case NameTypes.None:
                    value4 = "";
                    break;

                case NameTypes.Position:
                    value4 = cur_einfo.PosKey;
                    break;

                case NameTypes.Id:
                    value4 = idString;
                    break;

                case NameTypes.ElementNr:
                    value4 = elemnrString;
                    break;

                case NameTypes.ElementDesc:
                    value4 = elemDesc;
                    break;

                case NameTypes.Dimension:
                    value4 = dimString;
                    break;

                case NameTypes.ElementKey:
                    value4 = cur_einfo.ElemKey;
                    break;

                case NameTypes.DimensionWithThk:
                    value4 = dimThkString;
                    break;

                case NameTypes.MaterialKey:
                    value4 = materialKey;
                    break;

                case NameTypes.MaterialDesc:
                    value4 = materialDesc;
                    break;

                case NameTypes.Field:
                    value4 = field;
                    break;

                case NameTypes.OrOption01:
                    value4 = custom01;
                    break;
            }

            switch (CncSettings.Name5)
            {
                case NameTypes.None:
                    value5 = "";
                    break;

                case NameTypes.Position:
                    value5 = cur_einfo.PosKey;
                    break;

                case NameTypes.Id:
                    value5 = idString;
                    break;

                case NameTypes.ElementNr:
                    value5 = elemnrString;
                    break;

                case NameTypes.ElementDesc:
                    value5 = elemDesc;
                    break;

                case NameTypes.Dimension:
                    value5 = dimString;
                    break;

                case NameTypes.ElementKey:
                    value5 = cur_einfo.ElemKey;
                    break;

                case NameTypes.DimensionWithThk:
                    value5 = dimThkString;
                    break;

                case NameTypes.MaterialKey:
                    value5 = materialKey;
                    break;

                case NameTypes.MaterialDesc:
                    value5 = materialDesc;
                    break;

                case NameTypes.Field:
                    value5 = field;
                    break;

                case NameTypes.OrOption01:
                    value5 = custom01;
                    break;
            }

            // Only the order-name and custom01 prefix types add text; any other type leaves the
            // prefix empty.
            string orderString = "";
            switch (CncSettings.PrefixType)
            {
                case PrefixTypes.PrefixIsOrderName:
                    if (Global.Mgt != null && !string.IsNullOrEmpty(Global.Mgt.Order))
                    {
                        orderString = Global.Mgt.Order;
                    }
                    break;
                case PrefixTypes.PrefixIsOrCustom01:
                    if (!string.IsNullOrEmpty(custom01))
                    {
                        orderString = custom01;
                    }
                    break;
            }

            // Value1 and value2 are always joined by Hyphen, even when Name2 is None. For example
            // prefix "P", id "0007", Hyphen "_" and element number "3" give "P0007_3", and later
            // parts are appended only when their setting is not None.
            string nameOnly = orderString + CncSettings.Prefix + value1 + CncSettings.Hyphen + value2;
            if (CncSettings.Name3 != NameTypes.None)
                nameOnly += CncSettings.Hyphen + value3;
            if (CncSettings.Name4 != NameTypes.None)
                nameOnly += CncSettings.Hyphen + value4;
            if (CncSettings.Name5 != NameTypes.None)
                nameOnly += CncSettings.Hyphen + value5;

            // The second-side suffix goes after all the parts, so it stays in the name unless the
            // length limit below cuts it off.
            if (side == 2 && !string.IsNullOrEmpty(CncSettings.SecondSideString))
                nameOnly += CncSettings.SecondSideString;
            if (CncSettings.ConvertSpecialChars)
                nameOnly = StringExtension.SumnikToSicnik(nameOnly);
            if (CncSettings.RemoveSpaces)
                nameOnly = nameOnly.Replace(" ", "");
            // Names longer than 60 characters are reported and passed through Truncate(60).
            if (nameOnly.Length > 60)
            {
                MessageBox.Show("Filename exeeded 60 chars and will be truncated! - " + nameOnly);
                nameOnly = nameOnly.Truncate(60);
            }
            return nameOnly;
        }

        /// <summary>
        /// Fills fname and fname2; in 2D mode only fname is taken from the source object and fname2
        /// keeps its current value. Otherwise both side names come from GetCncFileName, so
        /// cur_einfo and the dimensions must be set before this runs.
        /// </summary>
        private void SetCncFileNames()
        {
            if (mode == CncCreateTypes.Mode2D)
            {
                fname = pCncObj.fname;
                return;
            }

            fname = GetCncFileName(1);
            fname2 = GetCncFileName(2);
        }

        #endregion
    }
}
