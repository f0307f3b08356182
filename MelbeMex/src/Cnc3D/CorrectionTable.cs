namespace Cnc3D
{
    using VelraLin.LanguageSupport;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Describes the workpiece size correction table
    /// </summary>
    public class CorrectionTableItem
    {
        /// <summary>
        /// The size from settlement.
        /// </summary>
        [DisplayNameEx("Drawed")]
        public double Drawed { get; set; }
        /// <summary>
        /// The size to cnc Export.
        /// </summary>
        [DisplayNameEx("Exported")]
        public double Exported { get; set; }

        /// <summary>
        /// Correction comment
        /// </summary>
        [DisplayNameEx("Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Construktor
        /// </summary>
        public CorrectionTableItem()
        {
        }
        /// <summary>
        /// Construktor
        /// </summary>
        /// <param name="drawed"></param>
        /// <param name="exported"></param>
        /// <param name="comment"></param>
        public CorrectionTableItem(double drawed, double exported, string comment = "")
        {
            Drawed = drawed;
            Exported = exported;
            Comment = comment;
        }
    }

    /// <summary>
    /// Describes the workpiece size correction table
    /// </summary>
    public class CorrectionTable : List<CorrectionTableItem>
    {

        /// <summary>
        /// construktor
        /// </summary>
        public CorrectionTable()
        {

        }

        /// <summary>
        /// test value from drowed to exported
        /// </summary>
        /// <param name="drawed">drawed size</param>
        /// <returns></returns>
        public double GetExported(double drawed)
        {
            // The first row whose Drawed exactly equals the input wins. Sizes that differ only in
            // the last decimals do not match.
            foreach (var item in this)
            {
                if (item.Drawed == drawed)
                {
                    return item.Exported;
                }
            }
            // A size with no row is exported unchanged. For example, with a row 18 → 19, 18 gives
            // 19 and 16 gives 16.
            return drawed;
        }


        /// <summary>
        /// Convert to string. For using in a Grid Editor list to describe it in the element list.
        /// </summary>
        /// <returns>string to display in a cell of the grid</returns>
        public override string ToString()
        {
            // Shown in the grid cell in place of the table rows.
            return LangSupp.MTpro.LoadString("ClickList", "Click for the list ->");
        }

        /// <summary>
        /// One item only one time
        /// </summary>
        /// <param name="item">new correction item</param>
        public new void Add(CorrectionTableItem item)
        {
            // Only exact duplicates are skipped. The same Drawed with a different Exported is
            // still added, and GetExported will then return the earlier row. Calls made through a
            // List reference reach base.Add and skip this check.
            var old = this.FirstOrDefault(p => p.Drawed == item.Drawed && p.Exported == item.Exported);
            if (old == null)
            {
                base.Add(item);
            }
        }
    }

}
