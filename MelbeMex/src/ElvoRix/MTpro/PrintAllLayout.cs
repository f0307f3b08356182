/*
 * Lets the user pick layout sheets in a dialog and prints them one after another. GetLayouts
 * collects every sheet through a callback and fills the dialog with them. On OK, Print makes each
 * chosen sheet current, reconfigures the printer only when the size differs from the previous
 * sheet, sends a print command and then switches back to the sheet that was current before.
 */
using AlsaZo;
using static AlsaZo.Megacad;
using System.Collections.Generic;

namespace ElvoRix.MTpro
{
    //====================================================================================
    public static class PrintAllLayout
    {
        /// <summary>
        /// Size of the sheet the printer was last configured for, kept across loop iterations so
        /// that consecutive sheets of equal size skip PrnConfg.
        /// </summary>
        private static double currW = 0;
        private static double currH = 0;

        //------------------------------------------------------------------------------------
        public static void Execute()
        {
            using (FormLayouts form = new FormLayouts())
            {
                form.LayoutList = GetLayouts();
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Print(form.SelectedLayoutList, form.Settings.BWprint);
                }
            }
        }

        //------------------------------------------------------------------------------------
        private static void Print(List<CLayoutDta> list, bool blackAndWhite)
        {
            CLayoutDta layout = Call.GetCurrentSheet();
            // Stays 0 when there is no current sheet, and that 0 is what SetCurrentSheet gets at
            // the end.
            uint toSet = 0;
            if (layout != null)
            {
                toSet = layout.sid;
            }
            if (Call.SetSheetAllowed())
            {
                foreach (CLayoutDta lay in list)
                {
                    Call.SetCurrentSheet(lay.sid);
                    // настроим принтер на текущий шаблон
                    if ((currW != lay.width) || (currH != lay.height))
                    {
                        Call.MegaCMD("PrnConfg");
                        currW = lay.width;
                        currH = lay.height;
                    }

                    if (blackAndWhite)
                    {
                        Call.MegaCMD("PrtPrint F pfoMw,1");
                    }
                    else
                    {
                        Call.MegaCMD("PrtPrint F pfomw,1");
                    }
                }
                Call.SetCurrentSheet(toSet);
            }
            // Reset after every run, so the first sheet of the next run always triggers PrnConfg.
            currW = 0;
            currH = 0;
        }

        //------------------------------------------------------------------------------------
        static CB_Return layout_callback(CLayoutDta layData, object obj)
        {
            (obj as List<CLayoutDta>).Add(layData);
            // Adds each sheet to the list passed as the loop's user object and lets the loop
            // continue, so GetLayouts gets all sheets in loop order.
            return CB_Return.CB_Continue;
        }

        //------------------------------------------------------------------------------------
        private static List<CLayoutDta> GetLayouts()
        {
            List<CLayoutDta> result = new List<CLayoutDta>();
            Call.LayoutSheetLoop(new LayoutSheetCallback(layout_callback), result);
            return result;
        }
    }
}
