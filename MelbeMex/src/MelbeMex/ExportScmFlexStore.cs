/*
 * Lets the user pick a target file and hands it to CreateFile, with csv or xls as the format
 * chosen from the extension of the picked name. CreateHeader and CreateLine fix the column layout:
 * a semicolon-separated header of 14 columns and, for each material row, 14 values in the same
 * order. GetWindowThreadProcessId is the Win32 call that returns a window's thread id and outputs
 * the id of the process owning that window.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public static partial class ExportScmFlexStore
    {
        private enum ExportType { csv, xls };

        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        public static void Export()
        {
            try
            {
                string fileName = string.Empty;
                using (SaveFileDialog saveFile = new SaveFileDialog())
                {
                    saveFile.InitialDirectory   = @"c:\";
                    saveFile.Filter             = "xlsx files (*.xls)|*.xls";
                    saveFile.FilterIndex        = 2;
                    saveFile.RestoreDirectory   = true;
                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        fileName = saveFile.FileName;
                        // Only an extension containing csv selects the csv format; anything else,
                        // including the xls the filter offers, is treated as xls.
                        if (Path.GetExtension(fileName).Contains(@"csv"))
                            CreateFile(fileName, ExportType.csv);
                        else
                            CreateFile(fileName, ExportType.xls);                            
                    }
                }
            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }            
        }

        /// <summary>
        /// The column order here must stay aligned with CreateLine, which emits one value per
        /// header column in the same order.
        /// </summary>
        private static string CreateHeader()
        {
            return "CODE;TYPOLOGY;DESCRIPTION;LENGTH;WIDTH;THICKNESS;COLOUR;RGB(optional);GRAIN;PRICE (optional);SPECIFICWIGHT;RECIPENAME;ARTICLECODEID;NOTATIONID=1mm=2inch";
        }

        /// <summary>
        /// Values are the raw ToString output, so numbers follow the current culture's format.
        /// MAT_KEY2 fills both CODE and TYPOLOGY. The colour column is left empty while MAT_COL
        /// goes into RGB, price and specific weight are fixed at 0, and NOTATIONID is 1, which the
        /// header marks as millimetres.
        /// </summary>
        private static string CreateLine(FbDataReader reader)
        {
            return reader["MAT_KEY2"].ToString() + @";" +               //CODE
                    reader["MAT_KEY2"].ToString() + @";" +              //TYPOLOGY
                    reader["MAT_DESC"].ToString() + @";" +              //DESCRIPTION
                    reader["MAT_F_LEN"].ToString() + @";" +             //LENGTH
                    reader["MAT_F_WID"].ToString() + @";" +             //WIDTH
                    reader["MAT_F_THK"].ToString() + @";" +             //THICKNESS
                    @";" +                                              //COLOUR
                    reader["MAT_COL"].ToString() + @";" +               //RGB(optional)
                    reader["MAT_ROT"].ToString() + @";" +               //GRAIN
                    @"0" + @";" +                                       //PRICE (optional)
                    @"0" + @";" +                                       //SPECIFICWIGHT
                    @";" +                                              //RECIPENAME
                    @";" +                                              //ARTICLECODEID
                    @"1";                                               //NOTATIONID=1mm=2inch
        }
    }
}
