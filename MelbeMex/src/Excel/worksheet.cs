/*
 * Maps a SpreadsheetML worksheet's sheetData rows onto a serializable class. After the XML is
 * read, ExpandRows passes NumberOfColumns to each non-null Row's ExpandCells.
 */
using System;
using System.Xml.Serialization;
namespace Excel
{
    [Serializable]
    [XmlRoot("worksheet", Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class worksheet
    {
        [XmlArray("sheetData")]
        [XmlArrayItem("row")]
        public Row[] Rows;
        /// <summary>
        /// This field is not read from the XML, so it must be assigned before ExpandRows runs.
        /// </summary>
        [XmlIgnore]
        public Int32 NumberOfColumns;

        public static int MaxColumnIndex;

        public worksheet() {}

        // call this after Rows have been set
        public void ExpandRows()
        {
            foreach (Row row in Rows)
                if (row != null)
                    row.ExpandCells(NumberOfColumns);
        }
    }
}
