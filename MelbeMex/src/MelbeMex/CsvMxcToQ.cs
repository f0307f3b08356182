/*
 * Converts a tagged text material file into a semicolon-separated CSV written next to it. Convert
 * asks the user for a .mxc file in an open dialog and constructs an MxcFile, whose constructor
 * reads every line and runs Process. Process builds MxcMaterial objects, each holding a list of
 * MatFormat entries, and then calls WriteCsv. WriteCsv emits a header plus one row per format of
 * each material, so the material-level fields repeat on every row of that material.
 */
using VelraLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MelbeMex
{
    public class MxcFile
    {
        string fileName;
        List<string> fileLines;
        List<MxcMaterial> materials;

        public MxcFile(string file)
        {
            this.fileName = file;
            // The whole file is read into memory before parsing; the constructor does all the
            // work, so creating the object is the conversion.
            fileLines = File.ReadAllLines(file).ToList();
            materials = new List<MxcMaterial>();
            Process();
        }

        void Process()
        {
            // Parsing keeps a current material and a current format: <MAT> starts a material,
            // <DATA> starts a format, <ENDDATA> attaches the current format to the current
            // material, and <ENDMAT> adds the material to the list.
            MxcMaterial actualMaterial = null;
            MatFormat actualFormat = null;

            foreach (string line in fileLines)
            {
                // Tags are compared against the whole line, so a tag line with surrounding spaces
                // falls through to the key checks.
                if (line == "<MAT>") { actualMaterial = new MxcMaterial() ; continue; }
                if (line == "<DATA>") { actualFormat = new MatFormat() ; continue; }

                // Keys are matched by prefix and the first matching check wins, so the order of
                // these tests decides which field a line sets.
                if (line.StartsWith("NAZIV")) { actualMaterial.Name = line.Parse('=', 1); continue; }
                if (line.StartsWith("FULLNAME")) { actualMaterial.FullName = line.Parse('=', 1); continue; }
                // MatRot becomes true only when the parsed value is exactly "0"; any other value,
                // "1" included, gives false.
                if (line.StartsWith("GOD")) { actualMaterial.MatRot = line.Parse('=', 1) == "0" ? true : false; continue; }
                if (line.StartsWith("PICFILE")) { actualMaterial.PicFile = line.Parse('=', 1); continue; }
                if (line.StartsWith("PRODUCER")) { actualMaterial.Producer = line.Parse('=', 1); continue; }
                if (line.StartsWith("DOBAVLJAC")) { actualMaterial.Supplier = line.Parse('=', 1); continue; }

                if (line.StartsWith("DUZINA")) { actualFormat.Len = MtConvert.StrToFloat(line.Parse('=', 1)); continue; }
                if (line.StartsWith("SIRINA")) { actualFormat.Wid = MtConvert.StrToFloat(line.Parse('=', 1)); continue; }
                if (line.StartsWith("DEB")) { actualFormat.Thk = MtConvert.StrToFloat(line.Parse('=', 1)); continue; }
                if (line.StartsWith("SIFRA")) { actualFormat.SuppNr = line.Parse('=', 1); continue; }
                if (line.StartsWith("CIJENA")) { actualFormat.Price = MtConvert.StrToFloat(line.Parse('=', 1)).Round(4); continue; }

                // The format is added by reference; the next <DATA> creates a new object, so
                // entries already in the list keep their values.
                if (line == "<ENDDATA>") { actualMaterial.FormatList.Add(actualFormat); continue; }
                if (line == "<ENDMAT>") { materials.Add(actualMaterial); continue; }
            }
            WriteCsv();
        }
        void WriteCsv()
        {
            List<string> csvLines = new List<string>();
            // The eleven header columns are in the same order as the fields that ConvertToCsv
            // writes.
            csvLines.Add("NAZIV;CIJELI NAZIV;DULJINA;ŠIRINA;DEBLJINA;ROTACIJA;SLIKA;ŠIFRA DOBAVLJAČA;DOBAVLJAČ;PRODUCER;CIJENA");

            foreach (MxcMaterial m in materials)
                m.ConvertToCsv(csvLines);

            // The output path is the input path with its extension changed to csv, so a.mxc writes
            // a.csv in the same folder and replaces any existing file.
            File.WriteAllLines(Path.ChangeExtension(fileName, "csv"), csvLines, Encoding.Default);
        }

        public static void Convert()
        {
            using (OpenFileDialog ofd = FileFolderDialog.OpenFileDialog("MXC files", "Mxc files|*.mxc"))
            {
                ofd.RestoreDirectory = true;
                ofd.FileName = "";

                if (ofd.ShowDialog() != DialogResult.OK)
                    return;
                if (string.IsNullOrEmpty(ofd.FileName))
                    return;

                // The instance is not kept; its construction reads, converts and writes the CSV.
                new MxcFile(ofd.FileName);
            }
        }
    }

    class MxcMaterial
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public bool MatRot { get; set; }
        public List<MatFormat> FormatList { get; set; }
        public string PicFile { get; set; }
        public string Producer { get; set; }
        public string Supplier { get; set; }

        public MxcMaterial()
        {
            FormatList = new List<MatFormat>();
        }

        internal void ConvertToCsv(List<string> csvLines)
        {
            // A material with an empty FormatList adds no rows; fields are joined with ';' as they
            // are, and numbers use ToString() with the current culture.
            foreach (MatFormat mf in FormatList)
                csvLines.Add(
                    Name + ";" + FullName + ";" + mf.Len.ToString() + ";" + mf.Wid.ToString() + ";" + mf.Thk.ToString() + ";"
                    + MtConvert.BoolToStr(MatRot) + ";"
                    + PicFile + ";" + mf.SuppNr + ";" + Supplier + ";" + Producer + ";" + mf.Price.ToString());
        }
    }

    class MatFormat
    {
        public double Len { get; set; }
        public double Wid { get; set; }
        public double Thk { get; set; }
        public string SuppNr { get; set; }
        public double Price { get; set; }

    }

}
