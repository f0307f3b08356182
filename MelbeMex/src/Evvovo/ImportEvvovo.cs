/*
 * Reads a BMEcat product file into the BMECAT object graph and writes one semicolon-separated line
 * per product to a CSV file. Each line holds the article id, the German short description, the
 * colour finish and the supplier id, in product order and with no header row.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Evvovo {
    public static class ImportEvvovo {
        public static void Execute() {
            var bmecat = (BMECAT)VelraLin.XmlSettings.ReadFromXmlFile(
                @"f:\Evvovo\Legrabox\Xml\Evvovo_ProDS_Products_and_FeatureDefinition_V2.0.0.xml ", typeof(BMECAT));
            
            var list = new List<string>();
            foreach (var pr in bmecat.T_NEW_CATALOG.PRODUCT) {
                var barva = "";
                var artId = "";
                var sifra = pr.SUPPLIER_PID;
                var naziv = pr.PRODUCT_DETAILS.FirstOrDefault(d => d.lang == "ger").Value;
                var feature = pr.PRODUCT_FEATURES.FirstOrDefault(f => f.FNAME == "ArticleID");
                if (feature != null) {
                    artId = feature.FVALUE[0];
                }
                feature = pr.PRODUCT_FEATURES.FirstOrDefault(f => f.FNAME == "ColourFinish");
                if (feature != null) {
                    barva = feature.FVALUE[0];
                }
                list.Add(
                    $"{artId};{naziv};{barva};{sifra}");
            }

            // Encoding.Default is the platform's default encoding, so the bytes written depend on
            // the system that runs the import.
            File.WriteAllLines(@"F:\EvvovoLegrabox.csv", list, Encoding.Default);
        }
    }
}
