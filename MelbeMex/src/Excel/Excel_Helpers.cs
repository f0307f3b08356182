/*
 * Classes that XmlSerializer maps onto Open XML spreadsheet parts: a Row read from its c elements,
 * and the shared string table sst with its si entries.
 */
using System;

namespace Excel
{
    public class Row
    {
        [System.Xml.Serialization.XmlElement("c")]
        public Cell[] FilledCells;

        [System.Xml.Serialization.XmlIgnore]
        public Cell[] Cells;

        /// <summary>
        /// Spreads the sparse cells into one slot per column at each cell's ColumnIndex, which must
        /// be below NumberOfColumns; columns without a cell stay null. FilledCells is then cleared,
        /// so a second call does nothing.
        /// </summary>
        public void ExpandCells(int NumberOfColumns)
        {
            if (FilledCells == null) return;

            this.Cells = new Cell[NumberOfColumns];

            foreach (Cell cell in FilledCells)
            {
                Cells[cell.ColumnIndex] = cell;
            }

            FilledCells = null;
        }
    }

    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    [System.Xml.Serialization.XmlRoot("sst", Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
    public class sst
    {
        [System.Xml.Serialization.XmlAttribute]
        public string uniqueCount;

        [System.Xml.Serialization.XmlAttribute]
        public string count;

        [System.Xml.Serialization.XmlElement("si")]
        public SharedString[] si;
    }

    public class SharedString
    {
        public string t;
    }
}
