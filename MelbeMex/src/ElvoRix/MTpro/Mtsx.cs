using System;
using VelraLin;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Mtsx je XML datoteka, ki deli lastnosti porocila 
    /// in zapolnjena polja, ki se ob generiranju uporabijo v dokumentu.
    /// FileName je lokacija mtsx datoteke.
    /// Description je kratek opis.
    /// NodeData je data tree report_tree_view
    /// </summary>
    public class Mtsx
    {
        /// <summary>
        /// Je vcasih null ! 
        /// </summary>
        [XmlIgnore]
        public String FileName { get; private set; }
        public String Description { get; set; }
        /// <summary>
        /// Data - report_tree_view
        /// </summary>
        public NodeObject NodeData { get; set; }

        public Mtsx()
        {
        }

        /// <summary>
        /// vraca novo kreirano mtsx datoteko
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Mtsx Create(string fileName)
        {
            // A file that cannot be read gives null, so callers must check before using the
            // result.
            Mtsx mtsx = (Mtsx)XmlSettings.ReadFromXmlFile(fileName, typeof(Mtsx));
            if (mtsx == null)
            {
                return null;
            }

            mtsx.FileName = fileName;
            // Parent references are rebuilt from the root down before the node structure is
            // upgraded.
            mtsx.NodeData.RebuildParent(null);

            mtsx.NodeData.UpgradeNodesStructure();

            return mtsx;
        }


        public bool Save()
        {
            //shrani data v mtsx datoteko
            if (String.IsNullOrEmpty(FileName)) return false;
            try
            {
                // The flag is set on every save, so any tree written through this method is stored
                // as an mtsx tree.
                NodeData.IsMtsx = true;
                XmlSettings.WriteToXmlFile(FileName, this);
            }
            catch (Exception exp)
            {
                // Errors are shown to the user and reported as false instead of being thrown.
                MessageBox.Show("Napaka pri shranjevanju datoteke mtsx: " + FileName);
                MessageBox.Show(exp.Message);
                return false;
            }
            return true;
        }


        public static string GetDescription(string fileName)
        {
            Mtsx mtsx = (Mtsx)XmlSettings.ReadFromXmlFile(fileName, typeof(Mtsx));
            if (mtsx == null)
            {
                // An unreadable file gives an empty string, but a file with no description can
                // still return null.
                return "";
            }
            return mtsx.Description;
        }



    }

}
