/*
 * Redraws macros in the drawing, either one at a time as the user clicks them or all at once
 * behind a progress form that can be aborted. Megacad.Savecount is called after redrawing.
 */
using MelbeMex;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using System;

namespace MTpro
{
    public static class Redraw
    {
        /// <summary>
        /// Redraws the selected macro on click.
        /// </summary>
        public static void RedrawMacro()
        {
            // Loops until ClickMacro returns null; each macro is redrawn and counted as a change
            // right away.
            while (true)
            {
                var m = MTproMacro.ClickMacro();
                if (m == null)
                    break;

                m.RedrawFull();
                Megacad.Redraw();
                Megacad.Savecount();
            }
        }

        /// <summary>
        /// Redraw all macros in drawing.
        /// </summary>
        public static void RedrawAllMacros()
        {
            var list = new MTproMacroList(true, true, false);
            using (var fp = new FormProgress())
            {
                fp.Init(list.Count);
                fp.Show(true, true);
                foreach (var m in list)
                {
                    // Abort is checked before each macro, and Savecount still runs once after the
                    // loop even when aborted.
                    if (fp.Aborted)
                        break;
                    m.RedrawFull();
                    Megacad.Redraw();
                    fp.Increment();
                }
            }
            Megacad.Savecount();
        }
    }
}
