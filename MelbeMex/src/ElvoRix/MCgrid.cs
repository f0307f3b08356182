/*
 * Lays out a string table as grid lines and text items in a named macro, then creates it. Callers
 * fill Data, indexed by column and then row, optionally set the Sum strings, and call DrawGrid or
 * DrawGridDown. DrawGrid stacks rows toward positive y. DrawGridDown stacks them toward negative y
 * and can add a totals block. Both draw methods derive gaps and row height from a sample text line
 * and size each column through GetMaxColWidth. They store the widths in colWidths, then place
 * every line and text from those widths.
 */
using AlsaZo;
using System;
using System.Linq;

namespace ElvoRix
{
    public class MCgrid
    {
        int rowCount { get; set; }
        int colCount { get; set; }
        /// <summary>
        /// rowHeight and colWidths are recomputed by every draw call; colWidths has one slot per
        /// column.
        /// </summary>
        Double rowHeight { get; set; }
        Double[] colWidths { get; set; }


        public double GapX { get; set; }
        public double GapY { get; set; }
        /// <summary>
        /// Indexed [column, row] and sized by the constructor; cells are measured and drawn as
        /// given, so fill it before drawing.
        /// </summary>
        public string[,] Data { get; set; }
        public string SumLeft { get; set; }
        public string SumRight { get; set; }
        public string SumNeutral { get; set; }
        public string Sum { get; set; }

        /// <summary>
        /// Argument order is columns, then rows. Both draw methods overwrite the gap defaults set
        /// here.
        /// </summary>
        public MCgrid(int _colCount, int _rowCount)
        {
            rowCount = _rowCount;
            colCount = _colCount;
            GapX = 20;          //  horizontalni medprostor
            GapY = 10;         // vertikalni medprostor
            Data = new string[colCount,rowCount];
            colWidths = new double[colCount];
        }

        void PopulateTestData()
        {
            for (int a = 0; a < colCount; a++)
                for (int b = 0; b < rowCount; b++)
                {
                    Data[a, b] = a.ToString()  + "_" + b.ToString();
                }
        }

        public void DrawGrid(string name)
        {
            Double d = 0;
            string test = "XXXXX";
            CMegaTextLine txt = new CMegaTextLine(test);
            // Gaps and row height come from dy2 of a sample text line, so any GapX or GapY set by
            // a caller is replaced. Example: dy2 = 10 gives GapX 10, GapY 5 and rowHeight 20.
            GapX = txt.dy2;
            GapY = txt.dy2 / 2.0;
            rowHeight = txt.dy2 + 2 * GapY;

            Macro mac = new Macro(name);

            // Left border, then one vertical line at each column's right edge; with 3 rows and
            // rowHeight 20, each runs from y 0 to 60.
            mac.AddItem(new CMegaLine(0, 0, 0, rowCount * rowHeight));
            for (int col = 0; col < colCount; col++)
            {
                colWidths[col] = this.GetMaxColWidth(col,col==colCount-1);
                // Each column is its widest text plus GapX on both sides; d accumulates to that
                // column's right edge.
                colWidths[col] = colWidths[col] + 2 * GapX;
                d += colWidths[col];
                mac.AddItem(new CMegaLine(d, 0, d, rowCount * rowHeight));
            }

            for (int row = 0; row < rowCount; row++)
            {
                // A horizontal line at every row boundary; the extra line below closes the far
                // edge at rowCount * rowHeight.
                mac.AddItem(new CMegaLine(0, row * rowHeight, colWidths.Sum(), row * rowHeight));
            }
            mac.AddItem(new CMegaLine (0, rowCount * rowHeight, colWidths.Sum(), rowCount * rowHeight));

            // Text in each column starts GapX inside the column's left edge.
            d = GapX;

            for (int col = 0; col < colCount; col++)
            {
                for (int row = 0; row < rowCount; row++)
                {
                    // Text sits GapY above its row's lower boundary; for example, row 2 is at y 45
                    // when rowHeight is 20.
                    CMegaTextLine txt1 = new CMegaTextLine(TranslateText(Data[col, row]),
                        new CPoint2D(d, row * rowHeight + GapY));
                    // Only the last row, the one at the highest y, is underlined.
                    if (row == (rowCount - 1))
                        txt1.fnt.Attribs = FontAttribsFlags.Uline;
                    mac.AddItem(txt1);
                }
                d += colWidths[col];
            }

            // Rotation is disabled for placement before the macro is built from the collected
            // items.
            mac.Pmac.flags = AlsaZo.PlaceMacFlags.DontRotate;

            mac.CreateMacro();
        }

        /// <summary>
        /// Only "LEFT" and "RIGHT" are replaced, and only when HitSyriria is set; any other string
        /// passes through unchanged.
        /// </summary>
        string TranslateText(string str)
        {
            if (MelbeMex.Global.HitSyriria && str == "LEFT") return "PO NAČRTU";
            if (MelbeMex.Global.HitSyriria && str == "RIGHT") return "ZRCALNO";

            return str;
        }

        public void DrawGridDown(string name)
        {
            Double d = 0;
            string test = "XXXXX";
            CMegaTextLine txt = new CMegaTextLine(test);
            GapX = txt.dy2;
            GapY = txt.dy2 / 2.0;
            rowHeight = txt.dy2 + 2 * GapY;

            Macro mac = new Macro(name);

            // Same sizing as DrawGrid, but the grid grows downward from y 0, so every row offset
            // is negated.
            mac.AddItem(new CMegaLine(0, 0, 0, -rowCount * rowHeight));
            for (int col = 0; col < colCount; col++)
            {
                colWidths[col] = this.GetMaxColWidth(col, col == colCount - 1);
                colWidths[col] = colWidths[col] + 2 * GapX;
                d += colWidths[col];
                mac.AddItem(new CMegaLine(d, 0, d, -rowCount * rowHeight));
            }

            for (int row = 0; row < rowCount; row++)
            {
                mac.AddItem(new CMegaLine(0, -row * rowHeight, colWidths.Sum(), -row * rowHeight));
            }
            mac.AddItem(new CMegaLine(0, -rowCount * rowHeight, colWidths.Sum(), -rowCount * rowHeight));

            d = GapX;

            for (int col = 0; col < colCount; col++)
            {
                for (int row = 0; row < rowCount; row++)
                {
                    CMegaTextLine txt1 = new CMegaTextLine(TranslateText(Data[col, row]),
                        new CPoint2D(d, -row * rowHeight - GapY - txt.dy2));
                    // Here the first row, at the top, is underlined instead of the last.
                    if (row == 0)
                        txt1.fnt.Attribs = FontAttribsFlags.Uline;
                    mac.AddItem(txt1);
                }
                d += colWidths[col];
            }

            // The totals block is drawn only when SumLeft is non-empty, and it reads colWidths[0]
            // through colWidths[5], so it needs at least six columns. It adds four rows under the
            // grid, spanning from the left edge of column 5 to the right end of the table.
            if (!String.IsNullOrEmpty(SumLeft))
            {
                d = colWidths[0] + colWidths[1] + colWidths[2] + colWidths[3] + colWidths[4];
                mac.AddItem(new CMegaLine(d, -(rowCount + 1) * rowHeight,
                    colWidths.Sum(), -(rowCount + 1) * rowHeight));
                mac.AddItem(new CMegaLine(d, -(rowCount + 2) * rowHeight,
                    colWidths.Sum(), -(rowCount + 2) * rowHeight));
                mac.AddItem(new CMegaLine(d, -(rowCount + 3) * rowHeight,
                    colWidths.Sum(), -(rowCount + 3) * rowHeight));
                mac.AddItem(new CMegaLine(d, -(rowCount + 4) * rowHeight,
                   colWidths.Sum(), -(rowCount + 4) * rowHeight));
                // Vertical edges of the block sit at the left and right of column 5 and at the
                // table's right end, running from the grid bottom down four rows.
                mac.AddItem(new CMegaLine(d, -(rowCount) * rowHeight, d, -(rowCount + 4) * rowHeight));
                mac.AddItem(new CMegaLine(d + colWidths[5], -(rowCount) * rowHeight, 
                    d + colWidths[5], -(rowCount + 4) * rowHeight));
                mac.AddItem(new CMegaLine(colWidths.Sum(), -(rowCount) * rowHeight, 
                    colWidths.Sum(), -(rowCount + 4) * rowHeight));

                // Labels go GapX into column 5 and values GapX into column 6, one pair per extra
                // row from rowCount to rowCount + 3.
                d = colWidths[0] + colWidths[1] + colWidths[2] + colWidths[3] + colWidths[4] + GapX;
                CMegaTextLine txt1 = new CMegaTextLine(TranslateText("LEFT"),
                        new CPoint2D(d, -rowCount * rowHeight - GapY - txt.dy2));
                mac.AddItem(txt1);

                d = colWidths[0] + colWidths[1] + colWidths[2] + colWidths[3] + colWidths[4] + colWidths[5] + GapX;
                CMegaTextLine txt2 = new CMegaTextLine(SumLeft,
                       new CPoint2D(d, -rowCount * rowHeight - GapY - txt.dy2));
                mac.AddItem(txt2);

                d = colWidths[0] + colWidths[1] + colWidths[2] + colWidths[3] + colWidths[4] + GapX;
                CMegaTextLine txt3 = new CMegaTextLine(TranslateText("RIGHT"),
                        new CPoint2D(d, -(rowCount + 1) * rowHeight - GapY - txt.dy2));
                mac.AddItem(txt3);

                d = colWidths[0] + colWidths[1] + colWidths[2] + colWidths[3] + colWidths[4] + colWidths[5] + GapX;
                CMegaTextLine txt4 = new CMegaTextLine(SumRight,
                       new CPoint2D(d, -(rowCount + 1) * rowHeight - GapY - txt.dy2));
                mac.AddItem(txt4);

                d = colWidths[0] + colWidths[1] + colWidths[2] + colWidths[3] + colWidths[4] + GapX;
                CMegaTextLine txt5 = new CMegaTextLine("NEUTRAL",
                        new CPoint2D(d, -(rowCount + 2) * rowHeight - GapY - txt.dy2));
                mac.AddItem(txt5);

                d = colWidths[0] + colWidths[1] + colWidths[2] + colWidths[3] + colWidths[4] + colWidths[5] + GapX;
                CMegaTextLine txt6 = new CMegaTextLine(SumNeutral,
                       new CPoint2D(d, -(rowCount + 2) * rowHeight - GapY - txt.dy2));
                mac.AddItem(txt6);

                d = colWidths[0] + colWidths[1] + colWidths[2] + colWidths[3] + colWidths[4] + GapX;
                CMegaTextLine txt7 = new CMegaTextLine("SUM",
                        new CPoint2D(d, -(rowCount + 3) * rowHeight - GapY - txt.dy2));
                mac.AddItem(txt7);

                d = colWidths[0] + colWidths[1] + colWidths[2] + colWidths[3] + colWidths[4] + colWidths[5] + GapX;
                CMegaTextLine txt8 = new CMegaTextLine(Sum,
                       new CPoint2D(d, -(rowCount + 3) * rowHeight - GapY - txt.dy2));
                mac.AddItem(txt8);


            }

            mac.Pmac.flags = AlsaZo.PlaceMacFlags.DontRotate;

            mac.CreateMacro();
        }

        /// <summary>
        /// Returns the largest dx1, taken as text width, among the column's cells, or 0 when there
        /// are no rows.
        /// </summary>
        double GetMaxColWidth(int col, bool last)
        {
            // Dimension 1 of Data is the row count, so every cell of the column is measured.
            int noRows = Data.GetLength(1);
            double retVal = 0;
            for (int row = 0; row < noRows; row++)
            {
                CMegaTextLine txt = new CMegaTextLine(Data[col, row]);
                double w = txt.dx1;
                if (w > retVal) retVal = w;
            };
            // The last column is also widened to fit Sum when Sum is set.
            if (last && !String.IsNullOrEmpty(Sum))
            {
                CMegaTextLine txt = new CMegaTextLine(Sum);
                double w = txt.dx1;
                if (w > retVal) retVal = w;
            }
            return retVal;
        }
    }
}
