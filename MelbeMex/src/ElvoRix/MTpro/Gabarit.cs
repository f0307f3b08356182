/*
 * Draws a box outline, using the macro's width, depth and height, as twelve red 3D lines, and can
 * remove it again. Draw turns each local corner into world space by rotating it with the macro's
 * rotation matrix and adding the macro's position. It tags every line with the same application
 * id, so DeleteGabarit can later find them among the macro's items. InsertGabarit only forwards to
 * Draw, while DeleteGabarit deletes every tagged item and then redraws.
 */
using AlsaZo;

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;
using MelbeMex;
using ElvoRix.MTpro;


namespace ElvoRix.MTpro
{
    public static class Gabarit
    {
        /// <summary>
        /// Creates the twelve edges in fixed order: the four bottom edges, then the four top edges,
        /// then the four verticals. Each edge is given a different L1 number, and together the
        /// edges use 1 to 12 once each.
        /// </summary>
        private static void Draw(MTproMacro mac)
        {
            #region new

            double w = mac.BasicInfo.Width;
            double d = mac.BasicInfo.Depth;
            double h = mac.BasicInfo.Height;

            CMegaAttributes attr0 = new CMegaAttributes(MegaType.LINE3D);
            attr0.rgb = Color.Red;
            attr0.wid = 5;
            attr0.stl = 3;

            CMegaEntity entity;

            CMat44 RotationMatrix = mac.GetRotationMatrix();

            // One application-data object is shared by all twelve lines. L1 is overwritten before
            // each CreateAsEntity call, so each edge is stored with the L1 value set just before
            // it.
            CApplicationData appl = new CApplicationData();
            appl.id = (ushort)EAppl.BBModelPosition;
            appl.L1 = 12;
            CLin3D line = new CLin3D(mac.Position, mac.Position + RotationMatrix * new CPoint3D(w, 0, 0));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));

            appl.L1 = 8;
            // Depth runs along the negative local y axis, so the box spans 0 to w in x, 0 to -d in
            // y and 0 to h in z.
            line = new CLin3D(mac.Position, mac.Position + RotationMatrix * new CPoint3D(0, -d, 0));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));

            appl.L1 = 4;
            // For example, with w=100, d=50 and h=30, this bottom edge runs from local (0,-50,0)
            // to (100,-50,0). Both points are rotated and then shifted by mac.Position.
            line = new CLin3D(mac.Position + RotationMatrix * new CPoint3D(0, -d, 0),
                              mac.Position + RotationMatrix * new CPoint3D(w, -d, 0));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));

            appl.L1 = 7;
            line = new CLin3D(mac.Position + RotationMatrix * new CPoint3D(w, -d, 0),
                              mac.Position + RotationMatrix * new CPoint3D(w, 0, 0));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));

            appl.L1 = 10;
            line = new CLin3D(mac.Position + RotationMatrix * new CPoint3D(0, 0, h),
                              mac.Position + RotationMatrix * new CPoint3D(w, 0, h));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));

            appl.L1 = 5;
            line = new CLin3D(mac.Position + RotationMatrix * new CPoint3D(0, 0, h),
                              mac.Position + RotationMatrix * new CPoint3D(0, -d, h));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));

            appl.L1 = 2;
            line = new CLin3D(mac.Position + RotationMatrix * new CPoint3D(0, -d, h),
                              mac.Position + RotationMatrix * new CPoint3D(w, -d, h));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));

            appl.L1 = 6;
            line = new CLin3D(mac.Position + RotationMatrix * new CPoint3D(w, -d, h),
                              mac.Position + RotationMatrix * new CPoint3D(w, 0, h));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));

            appl.L1 = 9;
            // The four vertical edges start here, one at each bottom corner, each rising by h
            // along the rotated local z axis.
            line = new CLin3D(mac.Position, mac.Position + RotationMatrix * new CPoint3D(0, 0, h));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));

            appl.L1 = 1;
            line = new CLin3D(mac.Position + RotationMatrix * new CPoint3D(0, -d, 0),
                              mac.Position + RotationMatrix * new CPoint3D(0, -d, h));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 3;
            line = new CLin3D(mac.Position + RotationMatrix * new CPoint3D(w, -d, 0),
                              mac.Position + RotationMatrix * new CPoint3D(w, -d, h));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 11;
            line = new CLin3D(mac.Position + RotationMatrix * new CPoint3D(w, 0, 0),
                              mac.Position + RotationMatrix * new CPoint3D(w, 0, h));
            entity = line.CreateAsEntity(attr0, appl, Macro3D.FindLastId(mac.id));
            #endregion new
        }

        /// <summary>
        /// Вставка объема в положене "фундамент"
        /// </summary>
        public static void InsertGabarit(MTproMacro mac)
        {
            Draw(mac);
        }

        public static void DeleteGabarit(MTproMacro mac)
        {
            // Selects the macro's items by the application id that Draw gives every line. Any
            // other item carrying that id is deleted too. ToList fixes the selection before any
            // deletion starts.
            List<CMegaEntity> gabar = mac.Items.Where(e => e.appl.id == (ushort)EAppl.BBModelPosition).ToList();
            gabar.ForEach(l => l.Delete());
            // Redraw runs once, after all the deletions.
            AlsaZo.Megacad.Redraw();
        }
    }
}
