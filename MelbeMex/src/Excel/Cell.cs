using System;
using System.Xml.Serialization;
namespace Excel
{
    /// <summary>
    /// One c element of a sheet row: r is the reference (B3), t the type ("s" for a shared
    /// string), v the value. Text is the shared string for type "s", else the value itself.
    /// </summary>
    public class Cell
    {
        private string cellReference;
        private string value;

        [XmlAttribute("r")]
        public string CellReference
        {
            get { return cellReference; }
            set
            {
                cellReference = value;
                ColumnIndex = GetColumnIndex(value);
                if (ColumnIndex > worksheet.MaxColumnIndex)
                    worksheet.MaxColumnIndex = ColumnIndex;
            }
        }

        // Attributes are read before the v element, so tType is known when Value is set.
        [XmlAttribute("t")]
        public string tType = "";

        [XmlElement("v")]
        public string Value
        {
            get { return value; }
            set
            {
                this.value = value;
                if (tType == "s")
                    Text = Workbook.SharedStrings.si[Convert.ToInt32(value)].t;
                else
                    Text = value;
            }
        }

        [XmlIgnore]
        public int ColumnIndex;

        [XmlIgnore]
        public string Text = "";

        /// <summary>
        /// Zero-based column of a reference: "A1" gives 0, "AB12" gives 27.
        /// </summary>
        public static int GetColumnIndex(string reference)
        {
            int index = 0;
            foreach (char ch in reference)
            {
                if (!char.IsLetter(ch)) break;
                index = index * 26 + (char.ToUpperInvariant(ch) - 'A' + 1);
            }
            return index - 1;
        }
    }
}
