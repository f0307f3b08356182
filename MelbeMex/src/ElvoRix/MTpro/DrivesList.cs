/*
 * Builds an in-memory catalogue of drawer runners as a three-level tree: manufacturer, model, then
 * DriveData entries, each holding DriveLength rows with hole patterns, material codes and macro
 * file paths. The constructor fills the tree through FillData, and GetData later finds one entry
 * from a backslash-separated "manufacturer\model\name" key. Variant entries are made from a base
 * one with Clone, followed by SetMatNamesInLengths and SetMacNamesInLengths, which rewrite the
 * names in each length by position. Only the Evvovo branch has models; Grass and Hettich are added
 * as empty manufacturers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoRix.MTpro
{
    public class DrivesList : List<DriveManufacturer>
    {
        public DrivesList()
        {
            FillData();
        }

        /// <summary>
        /// Each call appends another full set of manufacturers, so calling it again after
        /// construction gives duplicates, and GetData then only finds those of the first set.
        /// </summary>
        public void FillData()
        {
            FillEvvovoData();
            FillGrassData();
            FillHettichData();
        }

        private void FillEvvovoData()
        {
            // One variable is reused for every entry; each entry is added to its model before the
            // variable is reassigned, so earlier entries stay in the tree.
            DriveData dd;
            DriveManufacturer evvovo = new DriveManufacturer("Evvovo");
            Add(evvovo);


            DriveModel antaro = new DriveModel("Antaro");
            evvovo.Add(antaro);

            dd = new DriveData("M_30kg", DriveTypes.None);
            dd.ZrakIzvleka = 75;
            // Arguments per row: length, first hole pattern as comma-separated text, its vertical
            // distance, an empty second pattern with distance 0, the drive material code, an empty
            // side material and a relative macro path.
            dd.DriveLengths.Add(new DriveLength(270, "37,96,128", 24, "", 0, "7VOBA_M_30_27", "", @"Okovje\Evvovo\Vodila\Antaro\M270_30.mac"));
            dd.DriveLengths.Add(new DriveLength(300, "37,96,32,96", 24, "", 0, "7VOBA_M_30_30", "", @"Okovje\Evvovo\Vodila\Antaro\M300_30.mac"));
            dd.DriveLengths.Add(new DriveLength(350, "37,96,32,160", 24, "", 0, "7VOBA_M_30_35", "", @"Okovje\Evvovo\Vodila\Antaro\M350_30.mac"));
            dd.DriveLengths.Add(new DriveLength(400, "37,96,32,64,96", 24, "", 0, "7VOBA_M_30_40", "", @"Okovje\Evvovo\Vodila\Antaro\M400_30.mac"));
            dd.DriveLengths.Add(new DriveLength(450, "37,96,32,96,96", 24, "", 0, "7VOBA_M_30_45", "", @"Okovje\Evvovo\Vodila\Antaro\M450_30.mac"));
            dd.DriveLengths.Add(new DriveLength(500, "37,96,128,32,160", 24, "", 0, "7VOBA_M_30_50", "", @"Okovje\Evvovo\Vodila\Antaro\M500_30.mac"));
            dd.DriveLengths.Add(new DriveLength(550, "37,96,128,32,160", 24, "", 0, "7VOBA_M_30_55", "", @"Okovje\Evvovo\Vodila\Antaro\M550_30.mac"));
            antaro.Add(dd);

            // The K variant starts as a copy of the M entry, so it keeps the same ZrakIzvleka and
            // all seven lengths with their hole patterns; the next two calls replace only the
            // material codes and macro file names, matching seven names to seven lengths in order.
            dd = dd.Clone("K_30kg");
            dd.SetMatNamesInLengths("7VOBA_K_30_27,7VOBA_K_30_30,7VOBA_K_30_35,7VOBA_K_30_40,7VOBA_K_30_45,7VOBA_K_30_50,7VOBA_K_30_55");
            dd.SetMacNamesInLengths("K270_30,K300_30,K350_30,K400_30,K450_30,K500_30,K550_30");
            antaro.Add(dd);

            DriveModel mbox = new DriveModel("Metabox");
            evvovo.Add(mbox);

            // Metabox has a single entry with no lengths, so code iterating its DriveLengths gets
            // an empty list.
            dd = new DriveData("M_25kg", DriveTypes.None);
            dd.ZrakIzvleka = 31;
            mbox.Add(dd);



            DriveModel tandem = new DriveModel("Tandem");
            evvovo.Add(tandem);

            // The only entry here with DriveTypes.Tandem and with the back, bottom and groove
            // dimensions set; the Antaro and Metabox entries leave those at 0.
            dd = new DriveData("560H_30kg", DriveTypes.Tandem);
            dd.MinOdmikZadaj = 3;
            dd.ZrakIzvleka = 42;
            dd.OdmikDnaSpodaj = 12;
            dd.GlobinaUtora = 6;
            dd.SirinaUtora = 4;
            dd.OdmikPredalaZadaj = 10;
            dd.DriveLengths.Add(new DriveLength(250, "37,32,64", 21.5, "", 0, "7VOBTA_560H_30_25", "", @"Okovje\Evvovo\Vodila\Tandem\560H_250_30.MAC"));
            dd.DriveLengths.Add(new DriveLength(300, "37,32,96", 21.5, "", 0, "7VOBTA_560H_30_30", "", @"Okovje\Evvovo\Vodila\Tandem\560H_300_30.MAC"));
            dd.DriveLengths.Add(new DriveLength(350, "37,32,96,96", 21.5, "", 0, "7VOBTA_560H_30_35", "", @"Okovje\Evvovo\Vodila\Tandem\560H_350_30.MAC"));
            dd.DriveLengths.Add(new DriveLength(400, "37,32,96,64", 21.5, "", 0, "7VOBTA_560H_30_40", "", @"Okovje\Evvovo\Vodila\Tandem\560H_400_30.MAC"));
            dd.DriveLengths.Add(new DriveLength(450, "37,32,96,96", 21.5, "", 0, "7VOBTA_560H_30_45", "", @"Okovje\Evvovo\Vodila\Tandem\560H_450_30.MAC"));
            dd.DriveLengths.Add(new DriveLength(500, "37,32,192", 21.5, "", 0, "7VOBTA_560H_30_50", "", @"Okovje\Evvovo\Vodila\Tandem\560H_500_30.MAC"));
            dd.DriveLengths.Add(new DriveLength(550, "37,32,192", 21.5, "", 0, "7VOBTA_560H_30_55", "", @"Okovje\Evvovo\Vodila\Tandem\560H_550_30.MAC"));
            dd.DriveLengths.Add(new DriveLength(600, "37,32,96,96,64", 21.5, "", 0, "7VOBTA_560H_30_60", "", @"Okovje\Evvovo\Vodila\Tandem\560H_600_30.MAC"));
            tandem.Add(dd);


        }

        /// <summary>
        /// Grass gets no models, so any "Grass\..." key makes GetData return null at the model
        /// lookup.
        /// </summary>
        private void FillGrassData()
        {
            DriveManufacturer grass = new DriveManufacturer("Grass");
            Add(grass);
        }

        private void FillHettichData()
        {
            DriveManufacturer hett = new DriveManufacturer("Hettich");
            Add(hett);
        }

        /// <summary>
        /// Resolves a key in the layout built by DriveData.ToString. Example:
        /// "Evvovo\Antaro\K_30kg" splits into three parts and returns the cloned K entry;
        /// "Evvovo\Antaro" has two parts and returns null; parts after the third are ignored. Names
        /// are compared with ==, so case must match exactly.
        /// </summary>
        public DriveData GetData(string str)
        {
            if (string.IsNullOrEmpty(str)) return null;

            string[] data = str.Split('\\');
            if (data.Length < 3) return null;

            // Each level returns null as soon as a name is not found, so a null result does not
            // tell which part failed.
            var man = this.FirstOrDefault(d => d.Name == data[0]);
            if (man == null)
                return null;

            var model = man.Items.FirstOrDefault(d => d.Name == data[1]);
            if (model == null)
                return null;

            return model.Items.FirstOrDefault(d => d.Name == data[2]);
        }

    }

    /// <summary>
    /// One runner variant: name and type, dimensions and part flags, and its available lengths.
    /// Manufacturer and Model are not assigned anywhere in this class.
    /// </summary>
    public class DriveData
    {
        public string Name { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public DriveTypes Type { get; set; }


        public double ZrakIzvleka { get; set; }
        public double OdmikDnaSpodaj { get; set; }
        public double GlobinaUtora { get; set; }
        public double SirinaUtora { get; set; }

        public double MinOdmikZadaj { get; set; }

        public bool ZadnjiDel { get; set; }
        public bool SprednjiDel { get; set; }
        public bool Stranici { get; set; }

        public bool SprednjiDelDoDna { get; set; }
        public bool ZadnjiDelDoDna { get; set; }
        public bool StraniciDoDna { get; set; }


        public bool SprednjiDelSkoziStranici { get; set; }
        public double OdmikSprednjegaDela { get; set; }
        public double OdmikZadnjegaDela { get; set; }
        public double OdmikPredalaZadaj { get; set; }

        public double ZrakZadnjegaDela { get; set; }
        public double ZrakSprednjegaDela { get; set; }
        public double VisinaSprednjegaDela { get; set; }

        
        /// <summary>
        /// The private setter means only the constructors and Clone replace the list; callers add
        /// rows to the existing one.
        /// </summary>
        public List<DriveLength> DriveLengths { get; private set; }



        

        /// <summary>
        /// Copies every value property except Manufacturer and Model, which stay null on the copy.
        /// Each DriveLength is rebuilt as a new object, so renaming materials or macros on the copy
        /// does not change the source entry's rows.
        /// </summary>
        public DriveData Clone(string newName)
        {
            DriveData dd = new DriveData();
            dd.Name = newName;
            dd.Type = this.Type;
            dd.ZrakIzvleka = this.ZrakIzvleka;
            dd.OdmikDnaSpodaj = this.OdmikDnaSpodaj;
            dd.GlobinaUtora = this.GlobinaUtora;
            dd.SirinaUtora = this.SirinaUtora;
            dd.MinOdmikZadaj = this.MinOdmikZadaj;
            dd.ZadnjiDel = this.ZadnjiDel;
            dd.SprednjiDel = this.SprednjiDel;
            dd.Stranici = this.Stranici;
            dd.SprednjiDelDoDna = this.SprednjiDelDoDna;
            dd.ZadnjiDelDoDna = this.ZadnjiDelDoDna;
            dd.StraniciDoDna = this.StraniciDoDna;
            dd.SprednjiDelSkoziStranici = this.SprednjiDelSkoziStranici;
            dd.OdmikSprednjegaDela = this.OdmikSprednjegaDela;
            dd.OdmikZadnjegaDela = this.OdmikZadnjegaDela;
            dd.OdmikPredalaZadaj = this.OdmikPredalaZadaj;
            dd.ZrakZadnjegaDela = this.ZrakZadnjegaDela;
            dd.ZrakSprednjegaDela = this.ZrakSprednjegaDela;
            dd.VisinaSprednjegaDela = this.VisinaSprednjegaDela;

            dd.DriveLengths = new List<DriveLength>();

            foreach (DriveLength item in DriveLengths)
            {
                dd.DriveLengths.Add(new DriveLength(item.Length, item.Holes1, item.DistVertical1, item.Holes2, item.DistVertical2, item.MatDrive, item.MatSide, item.MacName));
            }
            return dd;
        }

        public DriveData()
        {
            DriveLengths = new List<DriveLength>();
        }

        /// <summary>
        /// Sets the back, front and side flags and the front and back DoDna flags to true;
        /// StraniciDoDna and SprednjiDelSkoziStranici stay false, and all dimensions start at 0.
        /// </summary>
        public DriveData(string name, DriveTypes type)
        {
            Name = name;
            Type = type;

            ZadnjiDel = true;
            SprednjiDel = true;
            Stranici = true;

            SprednjiDelDoDna = true;
            ZadnjiDelDoDna = true;

            DriveLengths = new List<DriveLength>();
        }


        /// <summary>
        /// Joins Manufacturer, Model and Name with backslashes, the layout GetData splits; a null
        /// part is concatenated as an empty string.
        /// </summary>
        public override string ToString()
        {
            return Manufacturer + "\\" + Model + "\\" + Name;
        }

        /// <summary>
        /// Names go to DriveLengths by position in list order. Extra names are ignored; with fewer
        /// names than lengths, mats[i] goes out of range and throws IndexOutOfRangeException after
        /// the earlier rows were already changed.
        /// </summary>
        public void SetMatNamesInLengths(string str)
        {
            string[] mats = str.Split(',');

            int i = 0;
            foreach (var len in DriveLengths)
            {
                len.MatDrive = mats[i++];
            }
        }

        /// <summary>
        /// The folder of each existing MacName is kept and only the file name changes, with ".mac"
        /// appended. For example, Okovje\Evvovo\Vodila\Antaro\M270_30.mac with "K270_30" becomes
        /// Okovje\Evvovo\Vodila\Antaro\K270_30.mac. Too few names throws the same way as for
        /// materials.
        /// </summary>
        public void SetMacNamesInLengths(string str)
        {
            string[] macs = str.Split(',');

            int i = 0;
            foreach (var len in DriveLengths)
            {
                string s = System.IO.Path.GetDirectoryName(len.MacName);
                len.MacName = System.IO.Path.Combine (s, macs[i++] + ".mac");
            }
        }

    }



    /// <summary>
    /// One available runner length with its drilling data, material codes and the macro file for
    /// that length.
    /// </summary>
    public class DriveLength
    {
        public double Length { get; set; }

        public string Holes1 { get; set; }
        public double DistVertical1 { get; set; }
        public string Holes2 { get; set; }
        public double DistVertical2 { get; set; }

        public string MatDrive { get; set; }
        public string MatSide { get; set; }

        public string MacName { get; set; }

        /// <summary>
        /// Leaves strings null and numbers 0; Clone and the catalogue use the full constructor
        /// instead.
        /// </summary>
        public DriveLength()
        {

        }

        public DriveLength(double len, string holes1, double distVer1, string holes2, double distVer2, string matDrive, string matSide, string mac)
        {
            Length = len;
            Holes1 = holes1;
            DistVertical1 = distVer1;
            Holes2 = holes2;
            DistVertical2 = distVer2;
            MatDrive = matDrive;
            MatSide = matSide;
            MacName = mac;
        }


    }
}
