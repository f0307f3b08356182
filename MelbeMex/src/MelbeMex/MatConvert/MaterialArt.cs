/*
 * Reads material data from sectioned text files in a data folder. MaterialArt collects the section
 * names of Vrstemat.dat. LookupMaterial turns Material.dat into a list of Material objects kept in
 * ascending key order. In Material.dat, each "[key]" line opens a new material, and each following
 * "name=value" line is stored as raw text in that material's Dic; known names are also converted
 * into typed properties. Several of those values are split further by the nested Parse methods,
 * which use '@' between rows and '|' between columns. After loading, callers find a material by
 * key through FindMaterial or the string indexer, which share a one-entry cache, and read raw
 * values through the Read* methods with a fallback default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VelraLin;
using System.Windows.Forms;

namespace MelbeMex.MatConvert
{
    /// <summary>
    /// Holds the material kinds taken from the section headers of Vrstemat.dat; only header lines
    /// are read and every other line is ignored.
    /// </summary>
    public class MaterialArt
    {
        /// <summary>
        /// Stays empty when Vrstemat.dat does not exist, because the constructor returns before
        /// reading.
        /// </summary>
        public List<string> Items { get; set; }
       
        public MaterialArt(string path)
        {
            Items = new List<string>();
            // The file name is fixed, so only the folder varies between callers.
            string fn = Path.Combine(path, "Vrstemat.dat");
            if (!File.Exists(fn))
                return;
            // Encoding.Default is the system ANSI code page on .NET Framework, so non-ASCII names
            // decode correctly only when the file was written with that same code page.
            foreach (string line in File.ReadAllLines(fn, Encoding.Default))
            {
                if (line.StartsWith("["))
                {
                    string itemKey;
                    // Drops the first and last characters, which for a "[name]" line leaves just
                    // the name; a header with nothing after the bracket would make Substring
                    // throw, since the length passed would be negative.
                    itemKey = line.Substring(1, line.Length - 2);
                    // When the header holds a '-', the key is replaced by the trimmed result of
                    // Parse('-', 1, ""); headers without a '-' keep the whole text.
                    if (itemKey.IndexOf('-') >= 0)
                        itemKey = itemKey.Parse('-', 1, "").Trim();
                    // Headers that end up empty after this step are skipped, so Items holds no
                    // blank entries.
                    if (itemKey != "")
                        Items.Add(itemKey);
                }
            }
        }       
                
    }

    /// <summary>
    /// Maps parameter names to numbers, built from text such as "A|1.5@B", where '@' separates
    /// entries and '|' separates a name from its value.
    /// </summary>
    public class MtsParams : Dictionary<string, double>
    {
        public MtsParams()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves the dictionary empty; this one fills it at once
        /// from the encoded text.
        /// </summary>
        public MtsParams(string param)
        {
            Parse(param);
        }

        private void Parse(string param)
        {
            string[] pars;
            // A trailing or doubled '@' yields empty items, which the empty-key check below skips.
            foreach (string item in param.Split(new char[] {'@'}))
            {
                pars = item.Split(new char[] {'|'});
                string key = pars[0];
                // An entry with no '|' part keeps the value 0, so "A|1.5@B" gives A = 1.5 and B =
                // 0.
                double value = 0;
                if (!string.IsNullOrEmpty(key))
                {
                    if (pars.Length > 1)
                        value = MtConvert.StrToFloat(pars[1]);
                    // A repeated name makes Dictionary.Add throw; the error is shown in a message
                    // box and the first value stays, so "A|1@A|2" leaves A = 1.
                    try
                    {
                        this.Add(key, value);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error adding mts param: " + key + " - " + ex.Message);
                    }
                }
            }
        }
    }
      
    /// <summary>
    /// One width band of a material table: values from From to To, both ends included, map to
    /// Material.
    /// </summary>
    public class KtmData
    {
        public double From { get; set; }
        public double To { get; set; }
        public string Material { get; set; }
        
        public KtmData() { }
        public KtmData(double from, double to, string mat)
        {
            this.From = from;
            this.To = to;
            this.Material = mat;
        }

         public static KtmData Parse(string data)
         {
             // Blank input is turned into "|||" so the split below yields enough empty parts and
             // produces a KtmData with both bounds converted from empty text and an empty
             // Material.
             if (string.IsNullOrWhiteSpace(data))
                 data = "|||";
             string[] items = data.Split('|');
             // The text needs at least two '|' separators; with fewer parts the index access
             // throws IndexOutOfRangeException.
             return new KtmData(items[0].StrToFloat(), items[1].StrToFloat(), items[2]);
         }

    }

    /// <summary>
    /// List of width bands decoded from text of the form "from|to|mat@from|to|mat".
    /// </summary>
    public class KtmDataList : List<KtmData>
    {
        public KtmDataList() { }

        public static KtmDataList Parse(string data)
        {
            KtmDataList list = new KtmDataList();
            // "||" is treated as an empty table and yields no bands at all.
            if (data == "||")
                return list;
            foreach (string item in data.Split('@'))
                list.Add(KtmData.Parse(item));
            return list;
        }
        
        /// <summary>
        /// Returns the material of the first band, in list order, whose range contains sir. With
        /// bands 0–300 "A" and 300–600 "B", sir = 300 gives "A" because both bounds are inclusive
        /// and the first match wins. Returns null when no band contains the value.
        /// </summary>
        public string GetMatSirina(double sir)
        {
            foreach (KtmData data in this)
            {
                if (sir >= data.From && sir <= data.To)
                    return data.Material;
            }
            return null;
        }
    }

    /// <summary>
    /// One follow-on material line, written and read as "key|desc|qty|unit".
    /// </summary>
    public class NadaljMaterial
    {
        public string MatKey { get; set; }
        public string MatDesc { get; set; }
        public double Qty { get; set; }
        public string Unit { get; set; }

        public NadaljMaterial()
        { }

        /// <summary>
        /// Qty goes through MtConvert.FormatUni; Parse reads it back with StrToFloat. Text fields
        /// holding '|' or '@' would split into extra fields when parsed again.
        /// </summary>
        public override string ToString()
        {
            return this.MatKey + "|" + this.MatDesc + "|" + MtConvert.FormatUni(this.Qty) + "|" + this.Unit;
        }

        public static NadaljMaterial Parse(string str)
        {
            // Empty text gives null, which NadaljMaterialList.Parse uses to skip blank entries.
            if (str == "")
                return null;
            string[] pars;
            pars = str.Split(new char[] {'|'});
            if (pars == null)
                return null;
            NadaljMaterial nadalj = new NadaljMaterial();
            // Fields are filled only as far as the text reaches, so "K1|Desc|2" leaves Unit null,
            // and "K1" leaves MatDesc null and Qty 0.
            if (pars.Length > 0)
                nadalj.MatKey = pars[0];
            if (pars.Length > 1)
                nadalj.MatDesc = pars[1];
            if (pars.Length > 2)
                nadalj.Qty = pars[2].StrToFloat();
            if (pars.Length > 3)
                nadalj.Unit = pars[3];
            return nadalj;
        }
    }

    /// <summary>
    /// List of NadaljMaterial entries that ToString joins with '@' and Parse splits on '@'.
    /// </summary>
    public class NadaljMaterialList : List<NadaljMaterial>
    {
        public NadaljMaterialList()
        { }

        public override string ToString()
        {
            string str = "";
            foreach (NadaljMaterial item in this)
            {
                // The '@' goes only between items, so an empty list gives "" and a single item
                // gives no separator.
                if (str != "")
                    str += "@";
                str += item.ToString();
            }
            return str;
        }

        public static NadaljMaterialList Parse(string str)
        {

            NadaljMaterialList list = new NadaljMaterialList();
            // "|||" is treated as an empty list.
            if (str == "|||")
                return list;
            string[] items = str.Split(new char[] { '@' });
            NadaljMaterial nadalj;
            foreach (string item in items)
            {
                nadalj = NadaljMaterial.Parse(item);
                // Entries that are empty or have an empty key are dropped, so "a|x@@b|y" yields
                // two items.
                if (nadalj != null)
                    if (nadalj.MatKey != "")
                        list.Add(nadalj);
            }
            return list;             
        }

    }

    /// <summary>
    /// One cell of a key table: a length and width pair with its quantity, material and
    /// Razporeditev text.
    /// </summary>
    public class KeytableData
    {
        public double Len { get; set; }
        public double Wid { get; set; }
        public double Qty { get; set; }
        public string Material { get; set; }
        public string Razporeditev { get; set; }

        public KeytableData()
        {
        }

        /// <summary>
        /// Readable summary for display; it is not the format that KeytableList.Parse reads.
        /// </summary>
        public override string ToString()
        {
            return "L: " + this.Len + "  W: " + this.Wid + "  Qty: " + this.Qty + "  Mat: " + Material + "  Razp." + Razporeditev;
        }
        
    }

    /// <summary>
    /// Grid of KeytableData cells: one header row of widths, then one row per length.
    /// </summary>
    public class KeytableList : List<KeytableData>
    {
        public KeytableList()
        { 
        }

        /// <summary>
        /// Cells come out row by row, and within a row in width order. Widths [300, 600] with the
        /// row "1000|2|M1|R1|1|M2|R2" give (1000, 300, 2, M1, R1) and (1000, 600, 1, M2, R2).
        /// </summary>
        public static KeytableList Parse(string str)
        {
            KeytableList keytable = new KeytableList();
            // Empty text gives an empty table.
            if (str == "")
                return keytable;
            // The widths stay empty until a row supplies at least one usable width, so every row
            // before that is treated as the header row.
            List<double> widths = new List<double>();
            string[] strRows = str.Split(new char[] {'@'});
            string[] cols;
            double sir, len;
            foreach (string strRow in strRows)
            {
                try
                {
                    cols = strRow.Split(new char[] {'|'});
                    // Header handling: blank and zero columns are skipped, and a value is kept
                    // only if it is greater than the last kept width. So "|300|600|450" gives
                    // [300, 600], and the widths stay strictly ascending.
                    if (widths.Count == 0)
                    {
                        foreach (string col in cols)
                        {
                            if (col == "")
                                continue;
                            sir = col.StrToFloat();
                            if (sir == 0)
                                continue;
                            if (widths.Count > 0)
                                if (widths.Last() >= sir)
                                    continue;
                            widths.Add(sir);
                        }
                        // The header row produces no cells.
                        continue;
                    }
                    // Column 0 is the length; each width i then takes three columns starting at
                    // 3i+1: quantity, material and Razporeditev.
                    len = cols[0].StrToFloat();
                    for (int i = 0; i < widths.Count; i++)
                    {
                        var item = new KeytableData();
                        item.Wid = widths[i];
                        item.Len = len;
                        // A row shorter than 1 + 3 × width count throws here. Cells already added
                        // for earlier widths of that row remain in the table.
                        item.Qty = cols[i*3 + 1].StrToFloat();
                        item.Material = cols[i*3 + 2];
                        item.Razporeditev = cols[i*3 + 3];
                        keytable.Add(item); 
                    }
                }
                catch (Exception ex)
                {
                    // A bad row is reported with its message and raw text, and parsing goes on
                    // with the next row.
                    MessageBox.Show(ex.Message);
                    MessageBox.Show(strRow);
                }
            }
            return keytable;
        }
 
    }

    /// <summary>
    /// List of KpnData rows decoded from text of the form
    /// "minOverlap|maxOverlap|minAngle|maxAngle|hinge@...".
    /// </summary>
    public class KpnList : List<KpnData>
    {
        public KpnList()
        { }

        public static KpnList Parse(string str)
        {
            KpnList list = new KpnList();
            if (str == "")
                return list;
            // Both "" and "||||" are treated as an empty grid.
            if (str == "||||")
                return list;
            string[] strRows = str.Split(new char[]{'@'});
            KpnData data;
            foreach (string strRow in strRows)
            {
                data = new KpnData();
                // Each field is read by position with "" as the fallback, so a row with fewer
                // fields still yields a KpnData.
                data.MinOverlap = strRow.Parse('|', 0, "").StrToFloat();
                data.MaxOverlap = strRow.Parse('|', 1, "").StrToFloat();
                data.MinAngle = strRow.Parse('|', 2, "").StrToFloat();
                data.MaxAngle = strRow.Parse('|', 3, "").StrToFloat();
                data.MatHinge = strRow.Parse('|', 4, ""); 
                list.Add(data);
            }
            return list;
        }
    }

    /// <summary>
    /// One material section of Material.dat. Typed properties are set only for names that appear in
    /// the section; the list-valued ones stay null otherwise.
    /// </summary>
    public class Material
    {
        /// <summary>
        /// Width bands from the GridKTM line; null when the section has none.
        /// </summary>
        public KtmDataList KtmData;
        /// <summary>
        /// Every name=value line of the section in raw text form, including names that have no
        /// typed property; the Read* methods of LookupMaterial look values up here.
        /// </summary>
        public Dictionary<string,string> Dic;
        public string MatKey { get; set; }
        public string MatKey2 { get; set; }
        public string MatDesc { get; set; }
        public string MatDesc2 { get; set; }
        public string MatDescShort { get; set; }
        public int MatArt { get; set; }
        public string MatWorkUnite { get; set; }
        public string MatOrdUnite { get; set; }
        public DrillTypes MatDrillType { get; set; }
        public bool MatInnDrive { get; set; }
        public double PredalMinOdmZg { get; set; }
        public double PredalMinOdmSp { get; set; }
        public double PredalVis { get; set; }

        public double Thick { get; set; } 
        public int Rotate { get; set; }
        public int Col { get; set; }
        public int Col2 { get; set; }
        public double Weight { get; set; }
        public double PriceWork { get; set; }
        public double OMP_dol { get; set; }
        public double OMP_sir { get; set; }
        public double OMP_deb { get; set; }
        public double NAL_dol { get; set; }
        public double NAL_sir { get; set; }
        public double NAL_deb { get; set; }
        public double Rob_fur { get; set; }
        public KpnList KpnGrid { get; set; }
        public KeytableList Keytable { get; set; }
        public List<double> RazpDolVodil { get; set; }
        public MtsParams MtsParametri { get; set; }

        public Material(string key)
        {
            this.MatKey = key;
            this.Dic = new Dictionary<string, string>();
            // Both colors start as opaque black, whose ARGB integer is 0xFF000000, or -16777216 as
            // an int, until ShBarva or ShBarva2 is read.
            this.Col = System.Drawing.Color.FromArgb(255, 0, 0, 0).ToArgb();
            this.Col2 = System.Drawing.Color.FromArgb(255, 0, 0, 0).ToArgb();
        }
    }

    /// <summary>
    /// Loads every material of Material.dat in ascending key order and offers lookup by key plus
    /// typed reads of the raw values.
    /// </summary>
    public class LookupMaterial : List<Material>
    {
        /// <summary>
        /// One-entry cache of the last material FindMaterial returned, so repeated lookups of the
        /// same key skip the linear scan.
        /// </summary>
        private Material lastMaterial = null;

        public LookupMaterial(string dataPath)
        {
            ReadData(dataPath);
            // The cache starts empty for the freshly loaded list.
            lastMaterial = null;
        }

        /// <summary>
        /// Converts an integer that holds red in the lowest byte, green in the next and blue in the
        /// third into an opaque Color.
        /// </summary>
        private System.Drawing.Color DelphiColorToColor(int c)
        {
            // For example, 0x00FF8040 gives red 0x40, green 0x80 and blue 0xFF; the top byte is
            // ignored and alpha is always 255.
            return System.Drawing.Color.FromArgb(255, c & 255, (c >> 8) & 255, (c >> 16) & 255);
        }

        /// <summary>
        /// Fills the list from the Material.dat file in dataPath.
        /// </summary>
        private void ReadData(string dataPath)
        {
            string line, name = "";
            // Any earlier contents are dropped first, so a read failure leaves the list empty.
            this.Clear();
            string[] lines;
            try
            {
                // If the file cannot be read, the error is shown and the method returns without
                // loading anything.
                lines = File.ReadAllLines(Path.Combine(dataPath, "Material.dat"), Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            Material mat = null;
            int n;
            string[] pars;
            int index;
            foreach (string line_ in lines)
            {
                line = line_;
                // Blank lines are skipped.
                if (line == "")
                    continue;
                try
                {
                    // A header line opens a new Material that receives every following line until
                    // the next header.
                    if (line.StartsWith("["))
                    {
                        name = line.Substring(1, line.Length - 2);
                        mat = new Material(name);
                        // The new material is inserted at its sorted position rather than
                        // appended, which keeps the list in ascending key order.
                        index = FindInsertIndex(mat);
                        Insert(index, mat);
                    }
                    else
                    {
                        // Only the first '=' separates the name; the later parts are joined back
                        // with '=', so "X=a=b" gives the name "X" and the value "a=b".
                        pars = line.Split(new char[] { '=' });
                        // A line with no '=' gives a single part, so reading pars[1] later throws;
                        // the catch below reports this and the line is skipped.
                        if (pars.Length > 2)
                            for (n = 2; n < pars.Length; n++)
                                pars[1] += "=" + pars[n];
                        // Known names are converted into typed properties; numeric values use the
                        // StrToFloatDef and StrToIntDef fallbacks. VrstaMateriala keeps only the
                        // text before the first '-', so "3-x" gives 3. MtsParam and MtsParamDrs
                        // both set MtsParametri, so whichever comes later in the section wins. A
                        // name-value line that comes before any header leaves mat null and throws,
                        // and the outer catch then reports the line.
                        if (pars[0] == "Naziv")
                            mat.MatDesc = pars[1];
                        else if (pars[0] == "Naziv2")
                            mat.MatDesc2 = pars[1];
                        else if (pars[0] == "Sifra2")
                            mat.MatKey2 = pars[1];
                        else if (pars[0] == "KratekOpis")
                            mat.MatDescShort = pars[1];
                        else if (pars[0] == "Debelina")
                            mat.Thick = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "ShBarva")
                            mat.Col = DelphiColorToColor(MtConvert.StrToIntDef(pars[1], 0)).ToArgb();
                        else if (pars[0] == "ShBarva2")
                            mat.Col2 = DelphiColorToColor(MtConvert.StrToIntDef(pars[1], 0)).ToArgb();
                        else if (pars[0] == "Vrtljivo")
                            mat.Rotate = MtConvert.StrToIntDef(pars[1], 1);
                        else if (pars[0] == "VrstaMateriala")
                            mat.MatArt = MtConvert.StrToIntDef(pars[1].Split('-')[0], 1);
                        else if (pars[0] == "DelovnaEnota")
                            mat.MatWorkUnite = pars[1];
                        else if (pars[0] == "NarocilnaEnota")
                            mat.MatOrdUnite = pars[1];
                        else if (pars[0] == "Teza/del.enoto")
                            mat.Weight = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "CenaDelo")
                            mat.PriceWork = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "OMP_dol")
                            mat.OMP_dol = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "OMP_sir")
                            mat.OMP_sir = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "OMP_deb")
                            mat.OMP_deb = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "NAL_dol")
                            mat.NAL_dol = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "NAL_sir")
                            mat.NAL_sir = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "NAL_deb")
                            mat.NAL_deb = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "Rob_fur")
                            mat.Rob_fur = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "TypeIzvrtine")
                        {
                            // Convert.ToInt32 has no fallback, so a non-numeric value throws into
                            // the outer catch; the line is then reported and is also left out of
                            // Dic.
                            mat.MatDrillType = this.ConvertDrillType(Convert.ToInt32(pars[1]));
                        }
                        else if (pars[0] == "CBoxNotranji")
                            mat.MatInnDrive = MtConvert.StrToBool(pars[1], false);
                        else if (pars[0] == "PredMinOdmZg")
                            mat.PredalMinOdmZg = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "PredMinOdmSp")
                            mat.PredalMinOdmSp = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "VisPred")
                            mat.PredalVis = MtConvert.StrToFloatDef(pars[1], 0);
                        else if (pars[0] == "GridKTM")
                            mat.KtmData = KtmDataList.Parse(pars[1]);
                        else if (pars[0] == "GridKspKpn")
                            mat.KpnGrid = KpnList.Parse(pars[1]);
                        else if (pars[0] == "MatKey")
                            mat.Keytable = KeytableList.Parse(pars[1]);
                        else if (pars[0] == "DolzineVodila")
                            mat.RazpDolVodil = pars[1].Split('@').Select(s => s.StrToFloat()).ToList();
                        else if (pars[0] == "MtsParam")
                            mat.MtsParametri = new MtsParams(pars[1]);
                        else if (pars[0] == "MtsParamDrs")
                            mat.MtsParametri = new MtsParams(pars[1]);
                        // Every name is also stored raw, after any typed conversion. When a name
                        // repeats within a section, the typed property takes the later value,
                        // while Dic keeps the first and reports the duplicate.
                        try
                        {
                            mat.Dic.Add(pars[0], pars[1]);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error in material: " + name + " Key: " + pars[0] + "\r\n" + ex.Message);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any other failure on a line is shown with the raw line, and loading
                    // continues with the next line.
                    MessageBox.Show(ex.Message);
                    MessageBox.Show(line_);
                }
            }
        }

        /// <summary>
        /// Maps the stored integer codes 0 to 11 to DrillTypes; any other code gives None.
        /// </summary>
        private DrillTypes ConvertDrillType(int oldDrillTypes)
        {
            switch (oldDrillTypes)
	        {
                case 0:
                    return DrillTypes.None;
                case 1:
                    return DrillTypes.Dowel;
                case 2:
                    return DrillTypes.Connector;
                case 3:
                    return DrillTypes.Hinge;
                case 4:
                    return DrillTypes.Handle;
                case 5:
                    return DrillTypes.Drawer;
                case 6:
                    return DrillTypes.Silencer;
                case 7:
                    return DrillTypes.Lock;
                case 8:
                    return DrillTypes.Leg;
                case 9:
                    return DrillTypes.Lift;
                case 10:
	                return DrillTypes.InteriorHoles;
                case 11:
                    return DrillTypes.SlidingDoor;
                default:
                    return DrillTypes.None;
	        }            
        }

        /// <summary>
        /// Returns the position that keeps the list in ascending string.Compare order. It scans
        /// from the start and stops at the first key greater than the new one. Inserting "B" into
        /// [A, C]: at index 0 the compare is positive, at index 1 it is negative, so the result is
        /// 1.
        /// </summary>
        private int FindInsertIndex(Material mat)
        {
            // An empty list takes the new material at position 0.
            if (this.Count == 0)
                return 0;
            int ix = 0;
            int result = 0;
            do
            {
                // Passing the last entry means the new key is the largest, so it goes at the end.
                if (ix >= this.Count)
                    return ix;
                result = string.Compare(mat.MatKey, this[ix].MatKey);
                if (result < 0)
                    return ix;
                // On an equal key, result is 0, so the loop ends after this step and the new
                // material goes right after the first equal entry. Inserting "B" into [A, B, C]
                // gives index 2.
                ix++;
            } while (result > 0);
            return ix;
        }

        /// <summary>
        /// Returns the first material whose key equals matKey with ordinal ==, or null when none
        /// matches.
        /// </summary>
        public Material FindMaterial(string matKey)
        {
            // A cache hit returns without scanning the list.
            if (lastMaterial != null)
                if (lastMaterial.MatKey == matKey)
                    return lastMaterial;
            foreach (Material material in this)
            {
                if (material.MatKey == matKey)
                {
                    // Only hits update the cache; a miss leaves it unchanged.
                    lastMaterial = material;
                    return material;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as FindMaterial, so a missing key gives null rather than an exception.
        /// </summary>
        public Material this[string name]
        {
            get
            {
                return FindMaterial(name);
            }
        }

        /// <summary>
        /// Position of the first material with exactly this key; returns 0 when no key matches.
        /// </summary>
        public int IndexOf(string matKey)
        {
            int ix = 0;
            foreach (Material item in this)
            {
                if (item.MatKey == matKey)                
                    return ix;              
                ix++;              
            }
            return 0;
        }

        /// <summary>
        /// Position of the first material, in ascending key order, whose key begins with startsWith
        /// under culture-sensitive StartsWith; returns 0 when none does.
        /// </summary>
        public int IndexOfStart(string startsWith)
        {
            int ix = 0;
            foreach (Material item in this)
            {
                if (item.MatKey.StartsWith(startsWith))
                    return ix;
                ix++;
            }
            return 0;
        }

        /// <summary>
        /// Reads the raw text stored under param, a name exactly as written in Material.dat, and
        /// converts it with StrToFloatDef. defValue is used when the material, the name or the
        /// conversion fails.
        /// </summary>
        public double ReadFloat(string matKey, string param, double defValue)
        {
            Material mat = this.FindMaterial(matKey);
            if (mat == null)
                return defValue;
            string str;
            bool result = mat.Dic.TryGetValue(param, out str);
            if (result)
                return str.StrToFloatDef(defValue);
            else
                return defValue;
        }

        /// <summary>
        /// Converts through double, so the result carries only double precision, and defValue also
        /// passes through double as the conversion fallback.
        /// </summary>
        public decimal ReadDecimal(string matKey, string param, decimal defValue)
        {
            Material mat = this.FindMaterial(matKey);
            if (mat == null)
                return defValue;
            string str;
            bool result = mat.Dic.TryGetValue(param, out str);
            if (result)
                return Convert.ToDecimal(str.StrToFloatDef((double)defValue));
            else
                return defValue;
        }

        /// <summary>
        /// Returns the raw stored text unchanged, or defValue when the material or name is missing.
        /// </summary>
        public string ReadString(string matKey, string param, string defValue)
        {
            Material mat = this.FindMaterial(matKey);
            if (mat == null)
                return defValue;
            string str;
            bool result = mat.Dic.TryGetValue(param, out str);
            if (result)
                return str;
            else
                return defValue;
        }

        /// <summary>
        /// Like ReadFloat but converts with StrToIntDef.
        /// </summary>
        public int ReadInteger(string matKey, string param, int defValue)
        {
            Material mat = this.FindMaterial(matKey);
            if (mat == null)
                return defValue;
            string str;
            bool result = mat.Dic.TryGetValue(param, out str);
            if (result)
                return str.StrToIntDef(defValue);
            else
                return defValue;
        }

        /// <summary>
        /// Like ReadFloat but converts with StrToBool, using defValue as its fallback.
        /// </summary>
        public bool ReadBool(string matKey, string param, bool defValue)
        {
            Material mat = this.FindMaterial(matKey);
            if (mat == null)
                return defValue;
            string str;
            bool result = mat.Dic.TryGetValue(param, out str);
            if (result)
                return str.StrToBool(defValue);
            else
                return defValue;
        }

    }
}
