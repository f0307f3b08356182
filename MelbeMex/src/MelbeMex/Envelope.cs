using System.Data;
using System.IO;
using System.Xml.Linq;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public partial class FormMatOrder
    {
        /// <summary>
        /// The envelope that goes with an order sent by e-ordering: the sender (the company), the
        /// attached order document and its lines. Nested here: the name Envelope is also a
        /// NetTopologySuite type that other MelbeMex users import.
        /// </summary>
        private static class Envelope
        {
            /// <summary>
            /// An envelope needs the company's name and at least one order line; otherwise the user
            /// is told and false is returned.
            /// </summary>
            public static bool CheckDataForEnvelope(DataTable lines, DataTable company)
            {
                if (company == null || company.Rows.Count == 0 || !company.Columns.Contains("COMP_NAME1") ||
                    string.IsNullOrEmpty(company.Rows[0]["COMP_NAME1"].ToString()))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnvelopeNoCompany", "Podatki podjetja niso vneseni!"));
                    return false;
                }
                if (lines == null || lines.Rows.Count == 0)
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnvelopeNoLines", "Naročilo nima postavk!"));
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Writes the envelope beside the order's PDF (same name, .xml) and returns its path.
            /// </summary>
            public static string CreateOrderEnvelope(string pdfFile, DataTable lines, DataTable company)
            {
                DataRow comp = company.Rows[0];
                XElement items = new XElement("Lines");
                foreach (DataRow line in lines.Rows)
                {
                    items.Add(new XElement("Line",
                        new XElement("ArticleNr", Value(line, "MOD_MAT_SUPP_NR")),
                        new XElement("Description", Value(line, "MS_MAT_DESC")),
                        new XElement("Quantity", Value(line, "MOD_QTY")),
                        new XElement("Unit", Value(line, "MS_O_UN"))));
                }
                XDocument envelope = new XDocument(new XElement("Envelope",
                    new XElement("Sender",
                        new XElement("Name", Value(comp, "COMP_NAME1")),
                        new XElement("Address", Value(comp, "COMP_ADDRESS")),
                        new XElement("TaxNumber", Value(comp, "COMP_ID_VAT"))),
                    new XElement("Document", Path.GetFileName(pdfFile)),
                    items));
                string envelopeFile = Path.ChangeExtension(pdfFile, ".xml");
                envelope.Save(envelopeFile);
                return envelopeFile;
            }

            private static string Value(DataRow row, string column)
            {
                return row.Table.Columns.Contains(column) ? row[column].ToString() : string.Empty;
            }
        }
    }
}
