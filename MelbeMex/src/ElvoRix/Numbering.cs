/*
 * Builds numbered label macros: each time the numbering dialog is confirmed, a run of macros is
 * created, each holding the text prefix plus a running number and an optional frame shape around
 * it. Execute drives the dialog loop, DrawText creates macros one after another until creation
 * reports 0, and SetData centres the text on the origin and sizes the frame from the text extents.
 */
using System;
using AlsaZo;
using MTpro;
using System.Windows.Forms;

namespace ElvoRix
{
    public static class Numbering
    {
        public static void Execute()
        {

            using (FormNumbering form = new FormNumbering())
            {

                while (form.ShowDialog() == DialogResult.OK)
                {
                    DrawText(form.Settings);
                }
            }



        }

        private static CMegaEntity SetData(CMegaTextLine txtdata, FrameText frame)
        {
            CMegaEntity entity = null;
            txtdata.GetTextVal();
            // Minus half the width and height centres the text on the origin; dx1 and dy2 are read
            // only after GetTextVal has been called.
            txtdata.pntStart = new CPoint2D(-txtdata.dx1 / 2, -txtdata.dy2 / 2);
            if (frame == FrameText.Circle)
            {
                CMegaCircle circle = new CMegaCircle();
                // The radius is 1.1 times half the text diagonal, e.g. extents 4 and 3 give
                // diagonal 5 and radius 2.75.
                double d = Math.Sqrt(txtdata.dx1 * txtdata.dx1 + txtdata.dy2 * txtdata.dy2);
                circle.rd = d / 2 * 1.1;
                entity = circle;
            }
            else if (frame == FrameText.Elipse)
            {
                CMegaEllipse ellipse = new CMegaEllipse();
                ellipse.ra = txtdata.dx1 / 2 * 1.4;
                ellipse.rb = txtdata.dy2 / 2 * 1.4;
                entity = ellipse;

            }
            else if (frame == FrameText.Rectangle)
            {
                Polyline rectangle = new Polyline();
                rectangle.AddRectMidPnt(new CPoint2D(), txtdata.dx1 * 1.2, txtdata.dy2 * 1.2);
                entity = rectangle;

            }
            else if (frame == FrameText.Triangle)
            {
                Polyline triangle = new Polyline();
                triangle.AddPoint(new CPolyPt(0, -txtdata.dx1 * 1.05, -txtdata.dy2 * 1.05));
                triangle.AddPoint(new CPolyPt(0, txtdata.dx1 * 1.05, -txtdata.dy2 * 1.05));
                // The apex lies at twice the scaled height, and the fourth point repeats the first
                // to close the outline.
                triangle.AddPoint(new CPolyPt(0, 0, 2 * txtdata.dy2 * 1.05));
                triangle.AddPoint(new CPolyPt(0, -txtdata.dx1 * 1.05, -txtdata.dy2 * 1.05));
                entity = triangle;
            }

            // Any other frame value leaves null, and then only the text goes into the macro.
            return entity;
        }
        private static void DrawText(SettingsNumbering Settings)
        {

            try
            {
                CMegaTextLine txtdata; ;
                CMegaEntity frame = null;

                while (true)
                {
                    Macro mac = new Macro("Num" + Settings.StartNo + ".mac");
                    if (Settings.Factor != 1)
                    {
                        mac.Pmac.fac = Settings.Factor;
                        mac.Pmac.flags |= PlaceMacFlags.SetFac;
                    }

                    txtdata = new CMegaTextLine(Settings.Prefiks + Settings.StartNo);

                    frame = SetData(txtdata, Settings.Frame);
                    mac.AddItem(txtdata);
                    if (frame != null)
                    {
                        if (Settings.Style != Megacad.Call.InvalidAttribute())
                            frame.attr.stl = (byte)Settings.Style;
                        mac.AddItem(frame);
                    }

                    // Creation returning 0 ends the run; otherwise StartNo advances, giving the
                    // next macro file name and label.
                    if (mac.CreateMacro() == 0) break;
                    Settings.StartNo++;

                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error on creating megacad macro!!");
            }
        }


    }
}
