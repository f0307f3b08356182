/*
 * Draws a red outline box of a macro's width, depth and height as twelve line entities, and
 * removes those lines again. InsertGabarid builds every edge from mac.Position, running W along
 * +X, D along −Y and H along +Z. Each line gets application id 3 and its own L1 number.
 * DeleteGabarid finds the lines to remove by that same id 3, so the two methods must keep it in
 * step.
 */
namespace ElvoRix.MTpro
{
    using System.Drawing;
    using AlsaZo;
    using System.Linq;

    // класс для работы с маркировочными линиями 
    public static class Gabarid
    {
        public static void InsertGabarid(MTproMacro mac)
        {
            var W = mac.BasicInfo.Width;
            var D = mac.BasicInfo.Depth;
            var H = mac.BasicInfo.Height;

            // One attributes object and one application-data object are reused for all twelve
            // lines; only L1 changes before each CreateAsEntity, giving the lines the distinct L1
            // values 1 to 12.
            CMegaAttributes attrs = new CMegaAttributes(MegaType.WT_LINE);
            attrs.rgb = Color.Red;
            attrs.wid = 5;
            attrs.stl = 3;

            CApplicationData appl = new CApplicationData();
            appl.id = 3;

            // Bottom rectangle at z = 0. With W = 600 and D = 400 the back edge runs from Position
            // + (0, −400, 0) to Position + (600, −400, 0).
            appl.L1 = 12;
            var line = new CLin3D(mac.Position, mac.Position + new CPoint3D(W, 0, 0));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 8;
            line = new CLin3D(mac.Position, mac.Position + new CPoint3D(0, -D, 0));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 4;
            line = new CLin3D(mac.Position + new CPoint3D(0, -D, 0), mac.Position + new CPoint3D(W, -D, 0));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 7;
            line = new CLin3D(mac.Position + new CPoint3D(W, -D, 0), mac.Position + new CPoint3D(W, 0, 0));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));

            // Top rectangle: the same four edges raised by H.
            appl.L1 = 10;
            line = new CLin3D(mac.Position + new CPoint3D(0, 0, H), mac.Position + new CPoint3D(W, 0, H));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 5;
            line = new CLin3D(mac.Position + new CPoint3D(0, 0, H), mac.Position + new CPoint3D(0, -D, H));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 2;
            line = new CLin3D(mac.Position + new CPoint3D(0, -D, H), mac.Position + new CPoint3D(W, -D, H));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 6;
            line = new CLin3D(mac.Position + new CPoint3D(W, -D, H), mac.Position + new CPoint3D(W, 0, H));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));

            // Four vertical edges joining each bottom corner to the top corner above it.
            appl.L1 = 9;
            line = new CLin3D(mac.Position, mac.Position + new CPoint3D(0, 0, H));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 1;
            line = new CLin3D(mac.Position + new CPoint3D(0, -D, 0), mac.Position + new CPoint3D(0, -D, H));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 3;
            line = new CLin3D(mac.Position + new CPoint3D(W, -D, 0), mac.Position + new CPoint3D(W, -D, H));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
            appl.L1 = 11;
            line = new CLin3D(mac.Position + new CPoint3D(W, 0, 0), mac.Position + new CPoint3D(W, 0, H));
            line.CreateAsEntity(attrs, appl, Macro3D.FindLastId(mac.id));
        }
        public static void DeleteGabarid(MTproMacro mac)
        {
            // ToList takes a snapshot first, so the deletes run over a fixed list rather than the
            // live Where query; every item with id 3 is removed, whatever its L1.
            var items = mac.Items.Where(e => e.appl.id == 3).ToList();
            items.ForEach(l => l.Delete());
            Megacad.Redraw();
        }
    }
}
