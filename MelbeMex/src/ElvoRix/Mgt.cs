/*
 * Keeps the data of one offer or order document and stores it as an XML file embedded in the
 * drawing that AlsaZo.Megacad.Call exposes. Create scans the drawing for embedded .mgt files,
 * keeps one, loads it as legacy text through ConvertOldMgt or as XML through XmlSettings, and
 * otherwise makes a new embedded file through Mgt(bool). The static mgtFiles list and
 * referencedPrt flag are filled by embfile_callback during GetMgtFileName and read later by
 * Mgt(bool), so a scan has to run before an empty Mgt is created if the file name is to match the
 * current drawing. Save writes the object back to file_mgt. ReadOrderDataFromDB fills the same
 * fields from the ORDERS table instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VelraLin;

namespace ElvoRix
{
    /// <summary>
    /// Public read/write properties form the serialized document; fields marked XmlIgnore exist
    /// only at run time and reach the serializer through the array-valued Text* wrapper properties.
    /// </summary>
    public class Mgt
    {
        /// <summary>
        /// Can hold the placeholder from MelbeMex.FormOrders.GetDummyOrKey until a real number is
        /// set; Save replaces that placeholder with null before writing.
        /// </summary>
        public string Offer { get; set; }

        /// <summary>
        /// Set from OR_DATE_OFF, or DateTime.MinValue when that column is null.
        /// </summary>
        public DateTime OfferDate { get; set; }

        /// <summary>
        /// A legacy "Narocilo" line sets this to null whatever its value.
        /// </summary>
        public string Order { get; set; }

        public DateTime OrderDate { get; set; }

        public string Project { get; set; }

        /// <summary>
        /// Legacy files set this to the first entry of the '|'-separated "MemoKupec" list; the
        /// database sets it from OR_CUST.
        /// </summary>
        public string Customer { get; set; }

        public string ContactPerson { get; set; }

        public string Subject { get; set; }

        public string Comment { get; set; }

        public string CustomersOrder { get; set; }

        public string WorkerOffer { get; set; }

        public string WorkerLeader { get; set; }

        /// <summary>
        /// Both constructors default this to today; legacy files parse it as dd.MM.yyyy and fall
        /// back to today; the database gives MinValue for a null column.
        /// </summary>
        public DateTime DateDelivery { get; set; }

        public DateTime DateEndOrder { get; set; }

        /// <summary>
        /// Parsed from the text form of OR_PROFIT through MtConvert.StrToFloatCC.
        /// </summary>
        public double Profit { get; set; }

        public string Currency { get; set; }

        /// <summary>
        /// Parsed from OR_VALID_DAY with MtConvert.StrToInt.
        /// </summary>
        public int ValidDay { get; set; }

        public int Warranty { get; set; }

        public string OrderConfNr { get; set; }

        public DateTime OrderConfDate { get; set; }

        /// <summary>
        /// Raw bytes of OR_PIC; keeps its previous value when that column is null.
        /// </summary>
        public byte[] OrderPicture { get; set; }

        /// <summary>
        /// Save writes nothing while this is null or empty, so an object that never got an embedded
        /// file is not persisted; Create, ConvertOldMgt and CreateEmbededMgtFile set it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string file_mgt = null; /* Mgt file full path for internal use. Not serialized */

        /// <summary>
        /// Filled only by legacy "MemoKupec" lines; since it is not serialized, only its first
        /// entry (copied to Customer) survives a save.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> CustomerList = new List<string>();

        /// <summary>
        /// Serializer-facing view of MemoCustomerList.
        /// </summary>
        public string[] TextCustomer
        {
            // ToArray returns a copy, so edits to the returned array do not reach the list.
            get { return MemoCustomerList.ToArray(); }
            set
            {
                // Clearing first makes each assignment replace the list contents instead of
                // appending to them.
                MemoCustomerList.Clear();
                foreach (string str in value)
                    MemoCustomerList.Add(str);
            }
        }
        /// <summary>
        /// One entry per memo line; the database fills it by decoding OR_MEMO_CUST as UTF-8 and
        /// splitting on CRLF.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> MemoCustomerList = new List<string>();

        /// <summary>
        /// Serializer-facing view of MemoProductionList; it copies the list out and replaces it in
        /// place the same way as TextCustomer.
        /// </summary>
        public string[] TextProduction
        {
            get { return MemoProductionList.ToArray(); }
            set
            {
                MemoProductionList.Clear();
                foreach (string str in value)
                    MemoProductionList.Add(str);
            }
        }
        /// <summary>
        /// Lines of the production memo, filled from OR_MEMO_PROD.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> MemoProductionList = new List<string>();

        /// <summary>
        /// Serializer-facing view of MemoEndTextList, with the same copy and replace behaviour.
        /// </summary>
        public string[] TextEnd
        {
            get { return MemoEndTextList.ToArray(); }
            set
            {
                MemoEndTextList.Clear();
                foreach (string str in value)
                    MemoEndTextList.Add(str);
            }
        }
        /// <summary>
        /// Lines of the end text, filled from OR_MEMO_END.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> MemoEndTextList = new List<string>();

        /* offer totals */
        public double CalcVal { get; set; }
        /// <summary>
        /// Legacy files set this from the base-section "Popust" line; Discount is set only from the
        /// database.
        /// </summary>
        public double DiscountP { get; set; }
        public double Discount { get; set; }
        public ushort PayCondition { get; set; }
        public double Sconto { get; set; }
        public ushort ScontoCondition { get; set; }
        /// <summary>
        /// Custom01 to Custom10 come from the legacy Option01 to Option10 lines; all fifteen come
        /// from OR_CUSTOM01 to OR_CUSTOM15 in the database.
        /// </summary>
        public string Custom01 { get; set; }
        public string Custom02 { get; set; }
        public string Custom03 { get; set; }
        public string Custom04 { get; set; }
        public string Custom05 { get; set; }
        public string Custom06 { get; set; }
        public string Custom07 { get; set; }
        public string Custom08 { get; set; }
        public string Custom09 { get; set; }
        public string Custom10 { get; set; }
        public string Custom11 { get; set; }
        public string Custom12 { get; set; }
        public string Custom13 { get; set; }
        public string Custom14 { get; set; }
        public string Custom15 { get; set; }
        /// <summary>
        /// Legacy files set this from "Prevoz", and Montage from "Montaza", both defaulting to 0.
        /// </summary>
        public double Transport { get; set; }
        public double Montage { get; set; }
        /// <summary>
        /// Set from the legacy "Pic_naroc" line.
        /// </summary>
        public string Picture { get; set; }
        /// <summary>
        /// Set from the legacy "Telefon" line.
        /// </summary>
        public string Telephone { get; set; }

        /* elements */
        public List<EInfo> Elements { get; set; }

        /* list of parts and boxes */
        public List<ElvoRix.MTpro.MTproBasicInfo> Positions { get; set; }

        /* data needed for ERPac export */
        public OwnerHistoryList OwnerHistory { get; set; }

        /// <summary>
        /// Set only by ReadOrderDataFromDB, upper-cased, and only when a row was found.
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// Save stores its argument here; Create saves with the loaded value, so the flag survives
        /// a load and save, while ConvertOldMgt always saves it as true.
        /// </summary>
        public bool LoadData { get; set; }

        /// <summary>
        /// Creates no embedded entity, so it suits deserialization and ConvertOldMgt, which sets
        /// file_mgt itself.
        /// </summary>
        public Mgt()
        {
            // Starts from the placeholder key that Save later turns into null.
            Offer = MelbeMex.FormOrders.GetDummyOrKey();
            CustomerList = new List<string>();
            MemoCustomerList = new List<string>();
            MemoProductionList = new List<string>();
            MemoEndTextList = new List<string>();
            // The same default delivery date as Mgt(bool).
            DateDelivery = DateTime.Today;
            Elements = new List<EInfo>();
            Positions = new List<ElvoRix.MTpro.MTproBasicInfo>();
            OwnerHistory = new OwnerHistoryList();
        }

        /// <summary>
        /// Used by Create whenever no file can be found or loaded; besides the defaults, it writes
        /// itself into a new embedded file and points file_mgt at it.
        /// </summary>
        public Mgt(bool empty)
        {
            Offer = MelbeMex.FormOrders.GetDummyOrKey();
            CustomerList = new List<string>();
            MemoCustomerList = new List<string>();
            MemoProductionList = new List<string>();
            MemoEndTextList = new List<string>();
            DateDelivery = DateTime.Today;
            Elements = new List<EInfo>();
            Positions = new List<ElvoRix.MTpro.MTproBasicInfo>();
            OwnerHistory = new OwnerHistoryList();

            // Whether the new embedded file is named referencedPrt.mgt depends on the static flag
            // from the last scan: an exclusive .prt macro means the referenced name is used.
            CreateEmbededMgtFile(referencedPrt);
        }

        /* gets *.mgt embedded file*/
        static AlsaZo.CB_Return embfile_callback(AlsaZo.CMegaEntity ent, object para)
        {
            // Called by EntityLoopEx once per matching entity; it collects embedded files whose
            // original name ends with ".mgt" (case-sensitive) into the static mgtFiles list.
            if (ent.type == AlsaZo.MegaType.MEMBEDFILE)
            {
                string nm = ((AlsaZo.CMegaEmbeddedFile)ent).oname;
                if (nm.EndsWith(".mgt"))
                {
                    mgtFiles.Add((AlsaZo.CMegaEmbeddedFile)ent);
                }
            }
            else if (ent.type == AlsaZo.MegaType.MMACRO)
            {
                // The macro name is lower-cased, so ".PRT" also matches, but only an exclusive
                // macro sets the flag; nothing clears it here, so one match is enough for the
                // whole scan.
                if (((AlsaZo.CMegaMacro)ent).name.ToLower().EndsWith(".prt"))
                {
                    if (AlsaZo.Megacad.Call.IsMacroExclusive(ent.id))
                    {
                        referencedPrt = true;
                    }
                }
            }
            // Always continues, so every embedded file and macro in the drawing is visited.
            return AlsaZo.CB_Return.CONTINUE;
        }

        /// <summary>
        /// Shared between GetMgtFileName, which resets it, and embfile_callback, which fills it.
        /// </summary>
        static List<AlsaZo.CMegaEmbeddedFile> mgtFiles = new List<AlsaZo.CMegaEmbeddedFile>();
        /// <summary>
        /// Set by embfile_callback, read by GetMgtFileName and by the Mgt(bool) constructor; it
        /// keeps the value of the last scan.
        /// </summary>
        static bool referencedPrt;

        /// <summary>
        /// Returns the fname of the embedded .mgt entity to use, or null; this can delete other
        /// .mgt entities from the drawing as a side effect.
        /// </summary>
        static string GetMgtFileName()
        {
            AlsaZo.MegaTypeFlags ids;
            // Limits the loop to embedded files and macros, the only two types embfile_callback
            // handles.
            ids = AlsaZo.MegaTypeFlags.MFEMBEDFILE | AlsaZo.MegaTypeFlags.MMACRO;
            string result = null;
            // The list and flag are reset on each scan; the callback fills them through these
            // static fields.
            mgtFiles = new List<AlsaZo.CMegaEmbeddedFile>();
            referencedPrt = false;
            // The callback gets null as its parameter and works only through the static fields.
            AlsaZo.Megacad.Call.EntityLoopEx(ids, embfile_callback, null);

            // With an exclusive .prt macro only "referencedPrt.mgt" is used and other .mgt
            // entities are left alone; when it is missing, the result stays null, and Create's
            // Mgt(true) then embeds a new file under that name because the flag is still set.
            if (referencedPrt)
            {
                AlsaZo.CMegaEmbeddedFile file = mgtFiles.FirstOrDefault(f => Path.GetFileName(f.oname) == "referencedPrt.mgt");
                if (file != null) { result = file.fname; }
            }
            else
            {
                // Without such a macro a leftover "referencedPrt.mgt" is removed from both the
                // drawing and the list before the rest are chosen from.
                AlsaZo.CMegaEmbeddedFile file = mgtFiles.FirstOrDefault(f => Path.GetFileName(f.oname) == "referencedPrt.mgt");
                if (file != null) { file.Delete(); mgtFiles.Remove(file); }

                // The last collected file is kept and every earlier one is deleted; for example,
                // entities a.mgt, b.mgt and file.mgt found in that order leave only file.mgt,
                // whose fname is returned.
                if (mgtFiles.Count > 0)
                {
                    result = mgtFiles.Last().fname;
                    mgtFiles.Remove(mgtFiles.Last());
                    foreach (AlsaZo.CMegaEmbeddedFile f in mgtFiles)
                    {
                        f.Delete();
                    }
                }
            }

            // Null when no usable file exists, which Create treats as a signal to build a new
            // embedded Mgt.
            return result;
        }

        /// <summary>
        /// Loads the document data for the current drawing, or creates and embeds an empty one,
        /// then records owner history and saves; errors are shown in message boxes instead of being
        /// thrown.
        /// </summary>
        public static Mgt Create()
        {
            Mgt mgtData = null;

            try
            {
                string file_mgt = "";
                // An active layout or working sheet is noted here so it can be left before the
                // scan and entered again afterwards.
                AlsaZo.CLayoutDta ws = AlsaZo.Megacad.Call.GetCurrentSheet();
                AlsaZo.CWSName wname = AlsaZo.Megacad.Call.GetWorkingSheet();

                // When neither is active, the scan runs directly in the else branch.
                if ((ws != null) || (wname != null))
                {
                    // If switching sheets is not allowed, no scan happens, file_mgt stays empty
                    // and a new Mgt(true) is created.
                    if (AlsaZo.Megacad.Call.SetSheetAllowed())
                    {
                        if (ws != null)
                        {
                            // Sheet id 0 is used to leave the layout, as the inline note says.
                            AlsaZo.Megacad.Call.SetCurrentSheet(0); // exit layout
                        }
                        if (wname != null)
                        {
                            AlsaZo.Megacad.Call.SetWorkingSheet(null); // exit ws
                        }

                        // The scan runs with both layout and working sheet left.
                        file_mgt = GetMgtFileName();

                        // Restores in reverse order, working sheet first and then layout, so the
                        // layout is entered last, as it was active before.
                        if (wname != null)
                        {
                            AlsaZo.Megacad.Call.SetWorkingSheet(wname.name); // enter ws
                        }
                        if (ws != null)
                        {
                            AlsaZo.Megacad.Call.SetCurrentSheet(ws.sid); // enter layout
                        }
                    }
                }
                else
                {
                    file_mgt = GetMgtFileName();
                }

                // Empty means no usable embedded .mgt was found.
                if (string.IsNullOrEmpty(file_mgt))
                {
                    mgtData = new Mgt(true);
                }
                else
                {
                    try
                    {
                        // The legacy reader goes first; it returns null when the first line
                        // contains "xml", and only then is the file read as XML.
                        mgtData = ConvertOldMgt(file_mgt);
                        /* if converting from old data file does not found, try reading as our new xml file*/
                        if (mgtData == null)
                        {
                            mgtData = (Mgt)VelraLin.XmlSettings.ReadFromXmlFile(file_mgt, typeof(Mgt));
                        }
                    }
                    catch
                    {
                        // If the legacy check or the XML read throws, the legacy reader runs
                        // again; an exception from it reaches the outer catch, which returns an
                        // empty Mgt.
                        mgtData = ConvertOldMgt(file_mgt);
                    }
                    if (mgtData != null)
                    {
                        // Keeps the path so Save writes back to the same embedded file.
                        mgtData.file_mgt = file_mgt;
                    }
                }

                if (mgtData == null)
                {
                    System.Windows.Forms.MessageBox.Show("Cannot load mgt data! Empty will be created!");
                    // This early return skips AddOwnerData and the save at the end of the method.
                    return new Mgt(true);
                }
            }
            catch (Exception x)
            {
                System.Windows.Forms.MessageBox.Show(x.Message);
                // If an object was already produced before the exception, processing continues
                // with it below.
                if (mgtData == null) { return new Mgt(true); }
            }

            // Owner data is added on every successful load, and the save persists it right away,
            // passing the stored LoadData so the flag is kept.
            mgtData.OwnerHistory.AddOwnerData();
            mgtData.Save(mgtData.LoadData);

            return mgtData;
        }

        /// <summary>
        /// Reads the legacy format of "[Section]" header lines and key=value lines, builds a Mgt
        /// from it, rewrites the same file as XML and returns the object; it returns null for files
        /// that are already XML.
        /// </summary>
        private static Mgt ConvertOldMgt(string file)
        {
            ElvoRix.MTpro.MTproBasicInfo part = null;
            // Read with the system default encoding.
            string[] data = File.ReadAllLines(file, Encoding.Default);
            // Any occurrence of "xml" in the first line counts as the XML format; an empty file
            // has no lines, so it is parsed as legacy and gives a default Mgt.
            if (data.Length > 0 && data[0].IndexOf("xml") >= 0)
            {
                return null; //It is new Xml mgt data
            }

            // The parameterless constructor is used so that no new embedded entity is created; the
            // existing file is overwritten by Save(true) at the end.
            Mgt mgtData = new Mgt();
            mgtData.file_mgt = file;

            // Holds the current header line verbatim, brackets included; lines before any header
            // see an empty section.
            string sek = "";

            foreach (string val in data)
            {
                // Any line starting with '[' starts a new section.
                if (val.StartsWith("["))
                {
                    sek = val;
                }
                else if (!string.IsNullOrEmpty(val))
                {
                    // Keys are matched with StartsWith, so "Popust" here sets DiscountP while the
                    // same key in a part section sets that part's Discount.
                    if (sek == "[OsnovniPodatki]")
                    {
                        if (val.StartsWith("Ponudba"))
                        {
                            // Parse takes field 1 of the '='-split line, defaulting to empty.
                            mgtData.Offer = StringExtension.Parse(val, '=', 1, "");
                            // An empty stored offer becomes the placeholder; a non-empty one is
                            // discarded and a fresh document number is drawn instead.
                            if (string.IsNullOrEmpty(mgtData.Offer))
                            {
                                mgtData.Offer = MelbeMex.FormOrders.GetDummyOrKey();
                            }
                            else // Update Offer number in DB, Stamp
                            {
                                // Skips numbers that already exist as an upper-cased OR_KEY in
                                // ORDERS, then advances the counter once more to reserve the one
                                // taken: if the next number N exists, the counter is raised, N+1
                                // is tried, and once it is free Offer becomes N+1 and the counter
                                // moves past it.
                                mgtData.Offer = MelbeMex.SettingsData.GetNextDocNr(MelbeMex.SettingsData.DocNumberTypes.Offer);
                                while (MelbeMex.Data.RecordExists("ORDERS", "OR_KEY", mgtData.Offer.ToUpper()))
                                {
                                    MelbeMex.SettingsData.IncreaseDocNr(MelbeMex.SettingsData.DocNumberTypes.Offer);
                                    mgtData.Offer = MelbeMex.SettingsData.GetNextDocNr(MelbeMex.SettingsData.DocNumberTypes.Offer);
                                }
                                MelbeMex.SettingsData.IncreaseDocNr(MelbeMex.SettingsData.DocNumberTypes.Offer);
                            }
                        }
                        else if (val.StartsWith("Narocilo"))
                        {
                            // Any "Narocilo" line clears the order number, whatever its value.
                            mgtData.Order = null;
                        }
                        else if (val.StartsWith("MemoKupec")) // OR_MEMO_CUST
                        {
                            // Each '|'-separated value is appended; an empty value still gives one
                            // empty entry, so Customer becomes "".
                            foreach (string s in StringExtension.Parse(val, '=', 1, "").Split(new char[] { '|' }))
                                mgtData.CustomerList.Add(s);
                            if (mgtData.CustomerList.Count > 0)
                                mgtData.Customer = mgtData.CustomerList[0];
                        }
                        else if (val.StartsWith("Predmet")) // OR_SUBJ
                        {
                            mgtData.Subject = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Pic_naroc"))
                        {
                            mgtData.Picture = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Telefon"))
                        {
                            mgtData.Telephone = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("DatumIzd"))
                        {
                            // The date must be in dd.MM.yyyy form; any parse failure falls back to
                            // today.
                            try { mgtData.DateDelivery = DateTime.ParseExact(StringExtension.Parse(val, '=', 1, ""), "dd.MM.yyyy", System.Globalization.CultureInfo.CurrentCulture); }
                            catch { mgtData.DateDelivery = DateTime.Today; }
                        }
                        else if (val.StartsWith("Popust")) // OR_DISCOUNT
                        {
                            // Unparsable numbers become 0 here and in the other base-section
                            // amounts.
                            mgtData.DiscountP = VelraLin.MtConvert.StrToFloatDef(StringExtension.Parse(val, '=', 1, ""), 0);
                        }
                        else if (val.StartsWith("Prevoz"))
                        {
                            mgtData.Transport = VelraLin.MtConvert.StrToFloatDef(StringExtension.Parse(val, '=', 1, ""), 0);
                        }
                        else if (val.StartsWith("Montaza"))
                        {
                            mgtData.Montage = VelraLin.MtConvert.StrToFloatDef(StringExtension.Parse(val, '=', 1, ""), 0);
                        }
                        else if (val.StartsWith("Skonto"))
                        {
                            mgtData.Sconto = VelraLin.MtConvert.StrToFloatDef(StringExtension.Parse(val, '=', 1, ""), 0);
                        }
                        else if (val.StartsWith("Obdelal"))
                        {
                            // The "Obdelal" value goes to WorkerLeader; WorkerOffer is not set
                            // from legacy files.
                            mgtData.WorkerLeader = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option01"))
                        {
                            // Option01 to Option10 map to Custom01 to Custom10; legacy files carry
                            // no values for Custom11 to Custom15.
                            mgtData.Custom01 = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option02"))
                        {
                            mgtData.Custom02 = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option03"))
                        {
                            mgtData.Custom03 = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option04"))
                        {
                            mgtData.Custom04 = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option05"))
                        {
                            mgtData.Custom05 = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option06"))
                        {
                            mgtData.Custom06 = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option07"))
                        {
                            mgtData.Custom07 = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option08"))
                        {
                            mgtData.Custom08 = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option09"))
                        {
                            mgtData.Custom09 = StringExtension.Parse(val, '=', 1, "");
                        }
                        else if (val.StartsWith("Option10"))
                        {
                            mgtData.Custom10 = StringExtension.Parse(val, '=', 1, "");
                        }
                    }
                    else if (sek == "[Elements]")
                    {
                        // Each non-empty line in this section becomes one EInfo; see
                        // ParseElementData for the line layout.
                        EInfo el = ParseElementData(val);
                        mgtData.Elements.Add(el);
                    }
                    else if (sek == "[MatNaroc]" || sek == "[PrviList]" || sek == "[ManualMaterials]"
                        || sek == "[Materiali]")
                    {
                    }
                    else if (val.StartsWith("SifArt")) //part
                    {
                        // Any other section describes one part; "SifArt" starts it, and the part
                        // is named after the header with its brackets removed, so "[P1]" gives
                        // "P1".
                        part = new MTpro.MTproBasicInfo(sek.Substring(1, sek.Length - 2));
                        part.Artikel = StringExtension.Parse(val, '=', 1, "");
                        part.MegaCAD = false;
                    }
                    else if (val.StartsWith("Opis"))
                    {
                        // This and the following keys set fields on the part most recently started
                        // by "SifArt".
                        part.Description = StringExtension.Parse(val, '=', 1, "");
                    }
                    else if (val.StartsWith("Prostor"))
                    {
                        part.Room = StringExtension.Parse(val, '=', 1, "");
                    }
                    else if (val.StartsWith("Vrsta"))
                    {
                        part.PositionArt = StringExtension.Parse(val, '=', 1, "");
                    }
                    else if (val.StartsWith("Kol_nar"))
                    {
                        // Both quantities default to 1 when unparsable.
                        part.QtyOrdered = VelraLin.MtConvert.StrToIntDef(StringExtension.Parse(val, '=', 1, ""), 1);
                    }
                    else if (val.StartsWith("Kol_risba"))
                    {
                        part.QtyInDrawing = VelraLin.MtConvert.StrToIntDef(StringExtension.Parse(val, '=', 1, ""), 1);
                    }
                    else if (val.StartsWith("Enota"))
                    {
                        part.Unit = StringExtension.Parse(val, '=', 1, "");
                    }
                    else if (val.StartsWith("Cena_mat"))
                    {
                        // Prices are parsed with the money variant of the converter and default to
                        // 0.
                        part.PriceMaterial = VelraLin.MtConvert.StrToFloatMoneyDef(StringExtension.Parse(val, '=', 1, ""), 0);
                    }
                    else if (val.StartsWith("Cena_delo"))
                    {
                        part.PriceWork = VelraLin.MtConvert.StrToFloatMoneyDef(StringExtension.Parse(val, '=', 1, ""), 0);
                    }
                    else if (val.StartsWith("Popust"))
                    {
                        part.Discount = VelraLin.MtConvert.StrToFloatDef(StringExtension.Parse(val, '=', 1, ""), 0);
                    }
                    else if (val.StartsWith("Delo"))
                    {
                        part.PriceWorkP = VelraLin.MtConvert.StrToFloatDef(StringExtension.Parse(val, '=', 1, ""), 0);
                    }
                    else if (val.StartsWith("Risba"))
                    {
                        // The "Risba" line adds the part to Positions, so a part with no such line
                        // is never added, and later lines still change the same object already in
                        // the list.
                        part.Picture = StringExtension.Parse(val, '=', 1, "");
                        mgtData.Positions.Add(part);
                    }
                }
            }

            // When this global flag is set, customer, leader, the first three custom fields and
            // the delivery date are reset, and every position loses its prices, discount, article
            // and room.
            if (MelbeMex.Global.Raldalor)
            {
                mgtData.Customer = null;
                mgtData.WorkerLeader = null;
                mgtData.DateDelivery = DateTime.Today;
                mgtData.Custom01 = null;
                mgtData.Custom02 = null;
                mgtData.Custom03 = null;

                foreach (ElvoRix.MTpro.MTproBasicInfo pm in mgtData.Positions)
                {
                    pm.MegaCAD = false;
                    pm.PriceMaterial = 0;
                    pm.PriceWork = 0;
                    pm.Discount = 0;
                    pm.PriceWorkP = 0;
                    pm.Artikel = null;
                    pm.Room = null;
                }
            }

            // Overwrites the legacy text in place with the XML form of this object.
            mgtData.Save(true);

            return mgtData;
        }

        /// <summary>
        /// Serializes this object to a temporary file under IniPath, embeds that file in the
        /// drawing and points file_mgt at the embedded copy; nothing happens while the current file
        /// has a .MAC extension.
        /// </summary>
        private void CreateEmbededMgtFile(bool referencedPrt)
        {
            string curFile = AlsaZo.Megacad.Call.GetCurrentFile();
            // A null current file is treated as empty, whose extension is "", so embedding goes
            // ahead.
            if (curFile == null) { curFile = ""; }

            if (Path.GetExtension(curFile).ToUpper() != ".MAC")
            {
                #region Embeded mgt

                string ftmpPath = "";

                if (referencedPrt)
                {
                    // The path is plain concatenation, so IniPath must already end with a
                    // separator.
                    ftmpPath = MelbeMex.Global.Params.IniPath + "referencedPrt.mgt";
                }
                else
                {
                    ftmpPath = MelbeMex.Global.Params.IniPath + "file.mgt";
                }

                try
                {
                    // The temporary file must exist before CMegaEmbeddedFile is created from it.
                    VelraLin.XmlSettings.WriteToXmlFile(ftmpPath, this);

                    AlsaZo.CMegaEmbeddedFile file = new AlsaZo.CMegaEmbeddedFile(ftmpPath);
                    // file_mgt is set only if the entity was created with a positive id; otherwise
                    // it stays unchanged and Save will not write.
                    if (file.CreateEntity() && file.id > 0)
                    {
                        file_mgt = file.fname;
                    }

                    File.Delete(ftmpPath); //media file is already created
                }
                catch (Exception x)
                {
                    // On any failure the message is shown and the temporary file is removed, so a
                    // later call starts clean.
                    System.Windows.Forms.MessageBox.Show("Error creating file.mgt\r\n" + x.Message);
                    File.Delete(ftmpPath);
                }

                #endregion
            }
        }

        /// <summary>
        /// Writes this object as XML to file_mgt, if set, after storing setLoadData in LoadData.
        /// </summary>
        public void Save(bool setLoadData = true)
        {
            // The placeholder key is cleared on the object itself, so it stays null after the save
            // too.
            if (Offer == MelbeMex.FormOrders.GetDummyOrKey())
            {
                Offer = null;
            }

            LoadData = setLoadData;

            if (!string.IsNullOrEmpty(file_mgt))
            {
                VelraLin.XmlSettings.WriteToXmlFile(file_mgt, this);
            }
        }

        /// <summary>
        /// Parses one [Elements] line of the form key=f0#f1#...; Id is the integer after the key's
        /// first character plus 100000, so a key "E7" gives 100007, and the fields after '=' are
        /// split on '#' and assigned by position.
        /// </summary>
        private static EInfo ParseElementData(string str)
        {
            EInfo el = new EInfo();
            string[] zarez;
            string[] elem = str.Split(new char[] { '=' });
            el.Id = VelraLin.MtConvert.StrToInt(elem[0].Substring(1)) + 100000;
            zarez = elem[1].Split(new char[] { '#' });
            // Only fields that are present are assigned; shorter lines leave the remaining EInfo
            // members at their defaults, and fields past index 64 are ignored.
            for (int i = 0; i < zarez.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        el.PosKey = zarez[0];
                        break;
                    case 1:
                        el.ElemKey = zarez[1];
                        break;
                    case 2:
                        // The base material text is handed to EInfo.SetOsnMat to interpret.
                        el.SetOsnMat(zarez[2]);
                        break;
                    case 3:
                        // Fields 3 to 5 are floats defaulting to 0.
                        el.L = VelraLin.MtConvert.StrToFloatDef(zarez[3], 0);
                        break;
                    case 4:
                        el.W = VelraLin.MtConvert.StrToFloatDef(zarez[4], 0);
                        break;
                    case 5:
                        el.T = VelraLin.MtConvert.StrToFloatDef(zarez[5], 0);
                        break;
                    case 6:
                        // Quantity defaults to 1, unlike the other numeric fields.
                        el.Qty = VelraLin.MtConvert.StrToFloatDef(zarez[6], 1);
                        break;

                    case 7:
                        // Fields 7 to 10 are material texts stored as given.
                        el.EFmat = zarez[7];
                        break;
                    case 8:
                        el.EBmat = zarez[8];
                        break;
                    case 9:
                        el.ELmat = zarez[9];
                        break;
                    case 10:
                        el.ERmat = zarez[10];
                        break;

                    case 11:
                        // Fields 11 to 14 are floats defaulting to 0.
                        el.EFthk = VelraLin.MtConvert.StrToFloatDef(zarez[11], 0);
                        break;
                    case 12:
                        el.EBthk = VelraLin.MtConvert.StrToFloatDef(zarez[12], 0);
                        break;
                    case 13:
                        el.ELthk = VelraLin.MtConvert.StrToFloatDef(zarez[13], 0);
                        break;
                    case 14:
                        el.ERthk = VelraLin.MtConvert.StrToFloatDef(zarez[14], 0);
                        break;

                    case 15:
                        el.ElemNr = VelraLin.MtConvert.StrToIntDef(zarez[15], 0);
                        break;

                    case 16:
                        // Fields 16 and 17 hold "material|flag"; a missing flag part defaults to
                        // "1" and the converter's fallback is true.
                        el.SFmat = StringExtension.Parse(zarez[16], '|', 0, "");
                        el.UseSF = VelraLin.MtConvert.StrToBool(StringExtension.Parse(zarez[16], '|', 1, "1"), true);
                        break;
                    case 17:
                        el.SBmat = StringExtension.Parse(zarez[17], '|', 0, "");
                        el.UseSB = VelraLin.MtConvert.StrToBool(StringExtension.Parse(zarez[17], '|', 1, "1"), true);
                        break;

                    case 18:
                        el.VFmat = zarez[18];
                        break;
                    case 19:
                        el.VBmat = zarez[19];
                        break;

                    case 20:
                        el.Cnc1 = zarez[20];
                        break;
                    case 21:
                        el.Cnc2 = zarez[21];
                        break;

                    case 22:
                        el.Picture = zarez[22];
                        break;
                    case 23:
                        el.Plan = zarez[23];
                        break;
                    case 24:
                        // Remark and Remark3 are cut to 60 characters and Remark2 to 255.
                        el.Remark = zarez[24].Truncate(60); // Maximum length is forced
                        break;
                    case 25:
                        el.Remark2 = zarez[25].Truncate(255);
                        break;
                    case 26:
                        // Both reserved fields default to 1.
                        el.nad_dol_reserved = VelraLin.MtConvert.StrToIntDef(zarez[26], 1);
                        break;
                    case 27:
                        el.nad_sir_reserved = VelraLin.MtConvert.StrToIntDef(zarez[27], 1);
                        break;
                    case 28:
                        // Corner codes are cast to VogalTypes without range checks; an unparsable
                        // value becomes 0.
                        el.Corner1 = (MelbeMex.VogalTypes)VelraLin.MtConvert.StrToIntDef(zarez[28], 0);
                        break;
                    case 29:
                        el.Corner2 = (MelbeMex.VogalTypes)VelraLin.MtConvert.StrToIntDef(zarez[29], 0);
                        break;
                    case 30:
                        el.Corner3 = (MelbeMex.VogalTypes)VelraLin.MtConvert.StrToIntDef(zarez[30], 0);
                        break;
                    case 31:
                        el.Corner4 = (MelbeMex.VogalTypes)VelraLin.MtConvert.StrToIntDef(zarez[31], 0);
                        break;

                    case 32:
                        // Fields 32 to 39 are floats defaulting to 0.
                        el.EFrib = VelraLin.MtConvert.StrToFloatDef(zarez[32], 0);
                        break;
                    case 33:
                        el.EBrib = VelraLin.MtConvert.StrToFloatDef(zarez[33], 0);
                        break;
                    case 34:
                        el.ELrib = VelraLin.MtConvert.StrToFloatDef(zarez[34], 0);
                        break;
                    case 35:
                        el.ERrib = VelraLin.MtConvert.StrToFloatDef(zarez[35], 0);
                        break;
                    case 36:
                        el.EFlenP = VelraLin.MtConvert.StrToFloatDef(zarez[36], 0);
                        break;
                    case 37:
                        el.EBlenP = VelraLin.MtConvert.StrToFloatDef(zarez[37], 0);
                        break;
                    case 38:
                        el.ELlenP = VelraLin.MtConvert.StrToFloatDef(zarez[38], 0);
                        break;
                    case 39:
                        el.ERlenP = VelraLin.MtConvert.StrToFloatDef(zarez[39], 0);
                        break;
                    case 40:
                        // Field 40 is passed to SetPovrPol to interpret.
                        el.SetPovrPol(zarez[40]);
                        break;

                    case 41:
                        // Fields 41 to 43 are floats defaulting to 0.
                        el.CorOD_LL = VelraLin.MtConvert.StrToFloatDef(zarez[41], 0);
                        break;
                    case 42:
                        el.CorOD_WF = VelraLin.MtConvert.StrToFloatDef(zarez[42], 0);
                        break;
                    case 43:
                        el.CorOD_T = VelraLin.MtConvert.StrToFloatDef(zarez[43], 0);
                        break;
                    case 44:
                        // Field 44 is passed to SetNalPZ to interpret.
                        el.SetNalPZ(zarez[44]);
                        break;

                    case 45:
                        el.Texture = VelraLin.MtConvert.StrToIntDef(zarez[45], 0);
                        break;
                    case 46:
                        el.OverQty = VelraLin.MtConvert.StrToIntDef(zarez[46], 0);
                        break;
                    case 47:
                        // Field 47 is parsed by MelbeMex.ExtraMaterialList.Parse.
                        el.ExtraMat = MelbeMex.ExtraMaterialList.Parse(zarez[47]);
                        break;
                    case 48:
                        el.Box = zarez[48];
                        break;

                    case 49:
                        el.Box2 = zarez[49];
                        break;

                    case 50:
                        el.ElemKey2 = zarez[50];
                        break;
                    case 51:
                        el.Remark3 = zarez[51].Truncate(60);
                        break;
                    case 52:
                        // Defaults to false when unparsable, while MulWithPosQty in field 57
                        // defaults to true.
                        el.Cnc = VelraLin.MtConvert.StrToBool(zarez[52], false);
                        break;
                    case 53:
                        el.ElemDesc = zarez[53];
                        break;
                    case 54:
                        el.tst2 = zarez[54];
                        break;
                    case 55:
                        el.SF2mat = zarez[55];
                        break;
                    case 56:
                        el.SB2mat = zarez[56];
                        break;

                    case 57:
                        el.MulWithPosQty = VelraLin.MtConvert.StrToBool(zarez[57], true);
                        break;

                    case 58:
                        el.BlokID = zarez[58];
                        break;

                    case 59:
                        el.BlokElemID = zarez[59];
                        break;

                    case 60:
                        el.CncEdgeOD = zarez[60];
                        break;

                    case 61:
                        el.EFet = zarez[61];
                        break;
                    case 62:
                        el.EBet = zarez[62];
                        break;
                    case 63:
                        el.ELet = zarez[63];
                        break;
                    case 64:
                        el.ERet = zarez[64];
                        break;
                }
            }

            // A value shorter than four characters is replaced as a whole, not padded, so "01"
            // becomes "0000".
            if (el.CncEdgeOD.Length < 4) // CncEdgeOD je nov podatek za določevanje odprtih robov za CNC predvrtanje
            {
                el.CncEdgeOD = "0000";
            }
            // Runs after every field is set, so substitutes see the complete element.
            el.ProcessSubstitutes();
            return el;
        }

        /// <summary>
        /// Reads document data from "ORDERS" table in MtDataBase
        /// </summary>
        /// <param name="orKey"></param>
        /// <param name="connect"></param>
        public void ReadOrderDataFromDB(string orKey, FirebirdSql.Data.FirebirdClient.FbConnection connect)
        {
            // Parameterized query on OR_KEY; only the first returned row is read.
            using (FirebirdSql.Data.FirebirdClient.FbCommand comm = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT * FROM ORDERS where OR_KEY = @orKey", connect))
            {
                // A null key is sent as DBNull, and OR_KEY = NULL matches no row, so the object is
                // left unchanged.
                comm.Parameters.AddWithValue("@orKey", (object)orKey ?? DBNull.Value);
                using (FirebirdSql.Data.FirebirdClient.FbDataReader rd = comm.ExecuteReader())
                {
                    // When no row matches, no field is touched, not even Offer.
                    if (rd.Read())
                    {
                        Offer = orKey;
                        // Null date columns become DateTime.MinValue instead of throwing in
                        // Convert.ToDateTime.
                        OfferDate = rd["OR_DATE_OFF"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["OR_DATE_OFF"]);
                        // DBNull.ToString() returns an empty string, so null text columns become
                        // "".
                        Order = rd["OR_ORDER_NR"].ToString();
                        OrderDate = rd["OR_DATE_OR"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["OR_DATE_OR"]);
                        Project = rd["OR_PROJECT"].ToString();
                        Customer = rd["OR_CUST"].ToString();
                        ContactPerson = rd["OR_CUST_CONT"].ToString();
                        Subject = rd["OR_SUBJ"].ToString();
                        Comment = rd["OR_COMMENT"].ToString();
                        CustomersOrder = rd["OR_CUST_ORDER"].ToString();
                        WorkerOffer = rd["OR_WORK_OFFER"].ToString();
                        WorkerLeader = rd["OR_WORK_LEADER"].ToString();
                        DateDelivery = rd["OR_DATE_DEL_TERM"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["OR_DATE_DEL_TERM"]);
                        DateEndOrder = rd["OR_DATE_END_OR"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["OR_DATE_END_OR"]);

                        // Numeric columns go through their text form and the culture-aware
                        // converter.
                        Profit = VelraLin.MtConvert.StrToFloatCC(rd["OR_PROFIT"].ToString());
                        Currency = rd["OR_CURRENCY"].ToString();
                        ValidDay = VelraLin.MtConvert.StrToInt(rd["OR_VALID_DAY"].ToString());
                        Warranty = VelraLin.MtConvert.StrToInt(rd["OR_WARRANTY"].ToString());
                        OrderConfNr = rd["OR_NR_CON_OFF"].ToString();
                        OrderConfDate = rd["OR_DATE_CON_OFF"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["OR_DATE_CON_OFF"]);
                        // A null blob gives "" and is skipped, while a byte array's ToString is
                        // non-empty; the memo is decoded as UTF-8 and split on CRLF with empty
                        // lines kept, replacing the list object.
                        if (rd["OR_MEMO_CUST"].ToString() != "")
                        {
                            byte[] mm1 = (byte[])rd["OR_MEMO_CUST"];
                            MemoCustomerList = Encoding.UTF8.GetString(mm1, 0, mm1.Length).Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
                        }
                        if (rd["OR_MEMO_PROD"].ToString() != "")
                        {
                            byte[] mm2 = (byte[])rd["OR_MEMO_PROD"];
                            MemoProductionList = Encoding.UTF8.GetString(mm2, 0, mm2.Length).Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
                        }
                        if (rd["OR_MEMO_END"].ToString() != "")
                        {
                            byte[] mm3 = (byte[])rd["OR_MEMO_END"];
                            MemoEndTextList = Encoding.UTF8.GetString(mm3, 0, mm3.Length).Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
                        }
                        // The picture is assigned only for a non-null blob; otherwise the previous
                        // picture stays.
                        if (rd["OR_PIC"].ToString() != "")
                        {
                            OrderPicture = (byte[])rd["OR_PIC"];
                        }
                        CalcVal = VelraLin.MtConvert.StrToFloatCC(rd["OR_CALC_VAL"].ToString());
                        DiscountP = VelraLin.MtConvert.StrToFloatCC(rd["OR_DISCOUNTP"].ToString());
                        Discount = VelraLin.MtConvert.StrToFloatCC(rd["OR_DISCOUNT"].ToString());
                        // The parsed integer is cast to ushort, so values outside 0 to 65535 wrap;
                        // ScontoCondition works the same way.
                        PayCondition = (ushort)VelraLin.MtConvert.StrToInt(rd["OR_PAY_COND"].ToString());
                        Sconto = VelraLin.MtConvert.StrToFloatCC(rd["OR_SCONTO"].ToString());
                        ScontoCondition = (ushort)VelraLin.MtConvert.StrToInt(rd["OR_SCONTO_COND"].ToString());
                        Custom01 = rd["OR_CUSTOM01"].ToString();
                        Custom02 = rd["OR_CUSTOM02"].ToString();
                        Custom03 = rd["OR_CUSTOM03"].ToString();
                        Custom04 = rd["OR_CUSTOM04"].ToString();
                        Custom05 = rd["OR_CUSTOM05"].ToString();
                        Custom06 = rd["OR_CUSTOM06"].ToString();
                        Custom07 = rd["OR_CUSTOM07"].ToString();
                        Custom08 = rd["OR_CUSTOM08"].ToString();
                        Custom09 = rd["OR_CUSTOM09"].ToString();
                        Custom10 = rd["OR_CUSTOM10"].ToString();
                        Custom11 = rd["OR_CUSTOM11"].ToString();
                        Custom12 = rd["OR_CUSTOM12"].ToString();
                        Custom13 = rd["OR_CUSTOM13"].ToString();
                        Custom14 = rd["OR_CUSTOM14"].ToString();
                        Custom15 = rd["OR_CUSTOM15"].ToString();

                        // Upper-cased company name, set only together with a found row.
                        CompanyName = MelbeMex.COMPANY.GetName().ToUpper();
                    }
                    // Closed explicitly inside the using block, which also disposes it.
                    rd.Close();
                }
            }
        }
    }
}
