/*
 * Loads the CNC settings with VelraLin.XmlSettings from ObdevanCncSettings.xml under
 * Global.Params.AppPath. When the read yields null, it builds a default object, writes it to that
 * same file and returns it. The settings hold two integer offsets and a list of VrstniRed entries,
 * each carrying one integer per named step. Create is the only member that fills the object; a
 * plain constructor leaves VrstniRedi null.
 */
using System.Collections.Generic;
using VelraLin;
using System.IO;
using MelbeMex;

namespace Obdevan
{
    /// <summary>
    /// CNC machining settings kept in ObdevanCncSettings.xml in the application folder. Defaults
    /// are created and saved there on first use.
    /// </summary>
    public class ObdevanCncSettings
    {
        public int OffsetX
        {
            get;
            set;
        }

        public int OffsetY
        {
            get;
            set;
        }

        /// <summary>
        /// Null on a newly constructed object. Create's defaults put exactly two entries here, vn1
        /// then vn2, while a file that was read is returned with whatever list it held.
        /// </summary>
        public List<VrstniRed> VrstniRedi
        {
            get;
            set;
        }

        /// <summary>
        /// Twelve integer properties, all zero until set; the defaults give every property of an
        /// entry a different number.
        /// </summary>
        public class VrstniRed
        {
            public int Tip
            {
                get;
                set;
            }
            public int Model
            {
                get;
                set;
            }
            public int Rezkanje
            {
                get;
                set;
            }
            public int ZunanjiProfilRezkanje
            {
                get;
                set;
            }
            public int ZunanjiProfilBrusenje
            {
                get;
                set;
            }
            public int Kljucavnica
            {
                get;
                set;
            }
            public int Nasadila
            {
                get;
                set;
            }
            public int Samozapiralo
            {
                get;
                set;
            }
            public int TalnoZapiralo
            {
                get;
                set;
            }
            public int OdrezSpodaj
            {
                get;
                set;
            }
            public int Luzenje
            {
                get;
                set;
            }
            public int Povrsinska
            {
                get;
                set;
            }
        }

        public static ObdevanCncSettings Create()
        {
            var f = Path.Combine(Global.Params.AppPath, "ObdevanCncSettings.xml");
            // Only a null result triggers the defaults below; a non-null object is returned as
            // read, without any check of its offsets or list.
            var r = (ObdevanCncSettings)VelraLin.XmlSettings.ReadFromXmlFile(f, typeof(ObdevanCncSettings));
            if (r == null)
            {
                r = new ObdevanCncSettings();
                r.OffsetX = 4;
                r.OffsetY = 4;
                var vn1 = new VrstniRed();
                vn1.Tip = 0;
                vn1.Model = 1;
                vn1.Rezkanje = 2;
                vn1.ZunanjiProfilRezkanje = 3;
                vn1.ZunanjiProfilBrusenje = 4;
                vn1.Kljucavnica = 5;
                vn1.Nasadila = 6;
                vn1.Samozapiralo = 7;
                vn1.TalnoZapiralo = 8;
                vn1.OdrezSpodaj = 9;
                vn1.Luzenje = 10;
                vn1.Povrsinska = 11;
                // Unlike vn1, which numbers its properties 0 to 11 in declaration order, vn2 uses
                // 0 to 5 and then 8 to 13, skipping 6 and 7.
                var vn2 = new VrstniRed();
                vn2.Rezkanje = 0;
                vn2.ZunanjiProfilRezkanje = 1;
                vn2.Kljucavnica = 2;
                vn2.Nasadila = 3;
                vn2.ZunanjiProfilBrusenje = 4;
                vn2.Samozapiralo = 5;
                vn2.TalnoZapiralo = 8;
                vn2.OdrezSpodaj = 9;
                vn2.Tip = 10;
                vn2.Model = 11;
                vn2.Luzenje = 12;
                vn2.Povrsinska = 13;

                r.VrstniRedi = new List<VrstniRed>() { vn1, vn2 };
                // Saving the defaults means a later Create reads this file and skips this branch.
                VelraLin.XmlSettings.WriteToXmlFile(f, r);
            }
            return r;
        }

    }
}
