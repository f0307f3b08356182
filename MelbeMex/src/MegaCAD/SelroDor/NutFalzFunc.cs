/*
 * Creates ten coloured 3D line entities on a body's box, and separately writes position formulas
 * for a groove node. CreateLines asks GetPoints for point pairs built from the body's box extents
 * and its ecs transform, then hands each pair to CreateLine. CreateLine builds a line entity and
 * stores the side and base side as numbers in the entity's application data. SetUtorData turns
 * odmik into text and, for ks 1 to 6, picks one of six methods that set the X, Y, Z and L formulas
 * and the Ks value on the given CuboidNode. Each of those methods runs a switch on side and then a
 * switch on baseSide, so the second switch decides every field it touches.
 */
using System;
using Microsoft.VisualBasic;
using AlsaZo;
using System.Drawing;
using VelraLin;
using ElvoRix.MTpro;

namespace MegaCAD.SelroDor
{
    /// <summary>
    /// Holds no fields, so every method works only on its arguments and on the entities it creates.
    /// </summary>
    public static class NutFalzFunc
    {
        /// <summary>
        /// Creates four lines in each of the two base planes and one line at half height on each of
        /// the four edges, ten lines in all, and then returns true.
        /// </summary>
        public static bool CreateLines(CMegaObj3D ent)
        {
            // A null entity creates nothing and reports false.
            if (ent == null)
                return false;
            // The BaseFront points lie at z = 0, but these lines are passed the side BaseBack, so
            // CreateLine colours them green and stores BaseBack. The z = height lines below get
            // BaseFront and are coloured red. The four pairs are tagged Front, Back, Left and
            // Right in the order GetPoints fills them.
            CPoint3D[] p = GetPoints(ent, CuboidSides.BaseFront);
            CreateLine(p[0], p[1], CuboidSides.BaseBack, BaseFaceSides.Front);
            CreateLine(p[2], p[3], CuboidSides.BaseBack, BaseFaceSides.Back);
            CreateLine(p[4], p[5], CuboidSides.BaseBack, BaseFaceSides.Left);
            CreateLine(p[6], p[7], CuboidSides.BaseBack, BaseFaceSides.Right);

            p = GetPoints(ent, CuboidSides.BaseBack);
            CreateLine(p[0], p[1], CuboidSides.BaseFront, BaseFaceSides.Front);
            CreateLine(p[2], p[3], CuboidSides.BaseFront, BaseFaceSides.Back);
            CreateLine(p[4], p[5], CuboidSides.BaseFront, BaseFaceSides.Left);
            CreateLine(p[6], p[7], CuboidSides.BaseFront, BaseFaceSides.Right);

            // For edge sides GetPoints fills only p[0] and p[1], so only that pair is read. These
            // lines carry BaseFaceSides.Invalid as their base side.
            p = GetPoints(ent, CuboidSides.EdgeFront);
            CreateLine(p[0], p[1], CuboidSides.EdgeFront, BaseFaceSides.Invalid);

            p = GetPoints(ent, CuboidSides.EdgeBack);
            CreateLine(p[0], p[1], CuboidSides.EdgeBack, BaseFaceSides.Invalid);

            p = GetPoints(ent, CuboidSides.EdgeLeft);
            CreateLine(p[0], p[1], CuboidSides.EdgeLeft, BaseFaceSides.Invalid);

            p = GetPoints(ent, CuboidSides.EdgeRight);
            CreateLine(p[0], p[1], CuboidSides.EdgeRight, BaseFaceSides.Invalid);

            // Called once, after all ten lines exist, not once per line.
            Megacad.Savecount();
            return true;
        }

        /// <summary>
        /// Vytvoří čáru od p1 do p2 a tuto čáru zaeviduje v paměti jako entitu.
        /// </summary>
        private static void CreateLine(CPoint3D p1, CPoint3D p2, CuboidSides side, BaseFaceSides baseSide)
        {
            // Only side chooses the colour; baseSide is stored with the line but does not change
            // how it looks.
            CLin3D line = new CLin3D(p1, p2);

            CMegaAttributes atr = new CMegaAttributes(MegaType.Line3D);
            CApplicationData data = new CApplicationData();

            switch (side)
            {
                case CuboidSides.BaseFront:
                    atr.rgb = Color.Red;
                    break;
                case CuboidSides.BaseBack:
                    atr.rgb = Color.Green;
                    break;
                case CuboidSides.EdgeFront:
                case CuboidSides.EdgeBack:
                case CuboidSides.EdgeLeft:
                case CuboidSides.EdgeRight:
                    atr.rgb = Color.RoyalBlue;
                    break;
                // Any other side leaves rgb at whatever the CMegaAttributes constructor set.
                default:
                    break;
            }
            // Every line this class creates gets the same fixed layer and width values.
            atr.lay = 65535;
            atr.wid = 5;
            data.id = 1;
            // L1 and L2 hold the raw enum values as unsigned integers, which is how each created
            // line keeps the side and base side it was made for. The id is 1 for all of them.
            data.L1 = (uint)side;
            data.L2 = (uint)baseSide;
            line.CreateAsEntity(atr, data, 0u);
        }

        /// <summary>
        /// Vrátí pole 8 bodů daného profilu.
        /// 0 - spodní čára ze strany nebo horní ze spoda.
        /// 1
        /// 2 - horní čára ze strany nebo spodní ze spoda.
        /// 3
        /// 4 - svislá čára z leva nebo zprava.
        /// 5
        /// 6 - svislá čára z leva nebo zprava.
        /// 7
        /// </summary>
        private static CPoint3D[] GetPoints(CMegaObj3D ent, CuboidSides side)
        {
            // The box supplies only the three extents. The local points below start at the origin
            // and are placed by ecs, so box.LowerLeft is never used as a position.
            CBox3D box = ent.GetBodyBox();
            // Vypočítám si délku, šířku a výšku.
            double length = box.UpperRight.x - box.LowerLeft.x;
            double width = box.UpperRight.y - box.LowerLeft.y;
            double height = box.UpperRight.z - box.LowerLeft.z;
            // Every local vector v becomes a point as ecs * v plus ecs.Translation, the same two
            // steps for all points.
            CMat44 ecs = ent.ecs;
            CPoint3D[] p = new CPoint3D[8];
            // space is how far the base-plane lines sit in from the box sides. It is 30 by
            // default, or 30% of the shorter of length and width when that is below 100. For
            // example, width 60 gives 18, while width 150 keeps 30. At exactly 100 both rules give
            // 30, so there is no jump. Height plays no part.
            double space = 30;
            double shorter = Math.Min(length, width);
            if (shorter < 100)
                space = 0.3 * shorter;
            // Base sides give four segments in the plane z = 0 (BaseFront) or z = height
            // (BaseBack). With length 500, width 60 and space 18, p0-p1 runs from (0,18) to
            // (500,18) and p2-p3 from (0,42) to (500,42). p4-p5 runs from (18,0) to (18,60) and
            // p6-p7 from (482,0) to (482,60).
            if (side == CuboidSides.BaseFront || side == CuboidSides.BaseBack)
            {
                double z = 0;
                if (side == CuboidSides.BaseBack)
                    z = height;
                CVector3D v = new CVector3D(0, space, z);
                p[0] = (ecs * v + ecs.Translation).ToPoint3D();
                v = new CVector3D(length, space, z);
                p[1] = (ecs * v + ecs.Translation).ToPoint3D();
                v = new CVector3D(0, width - space, z);
                p[2] = (ecs * v + ecs.Translation).ToPoint3D();
                v = new CVector3D(length, width - space, z);
                p[3] = (ecs * v + ecs.Translation).ToPoint3D();
                v = new CVector3D(space, 0, z);
                p[4] = (ecs * v + ecs.Translation).ToPoint3D();
                v = new CVector3D(space, width, z);
                p[5] = (ecs * v + ecs.Translation).ToPoint3D();
                v = new CVector3D(length - space, 0, z);
                p[6] = (ecs * v + ecs.Translation).ToPoint3D();
                v = new CVector3D(length - space, width, z);
                p[7] = (ecs * v + ecs.Translation).ToPoint3D();
            }
            else if (side == CuboidSides.EdgeFront || side == CuboidSides.EdgeBack)
            {
                // Front and back edges give one segment along the full length at y = 0 or y =
                // width, at half the height. Only p[0] and p[1] are set.
                double y = 0;
                if (side == CuboidSides.EdgeBack)
                    y = width;
                CVector3D v = new CVector3D(0, y, height / 2);
                p[0] = (ecs * v + ecs.Translation).ToPoint3D();
                v = new CVector3D(length, y, height / 2);
                p[1] = (ecs * v + ecs.Translation).ToPoint3D();
            }
            else if (side == CuboidSides.EdgeLeft || side == CuboidSides.EdgeRight)
            {
                // Left and right edges give one segment across the full width at x = 0 or x =
                // length, also at half the height.
                double x = 0;
                if (side == CuboidSides.EdgeRight)
                    x = length;
                CVector3D v = new CVector3D(x, 0, height / 2);
                p[0] = (ecs * v + ecs.Translation).ToPoint3D();
                v = new CVector3D(x, width, height / 2);
                p[1] = (ecs * v + ecs.Translation).ToPoint3D();
            }
            // Entries that were never set stay null: six for edge sides, and all eight for a side
            // that matches none of the branches.
            return p;
        }

        /// <summary>
        /// Metoda, která nastaví vzorce drážky u spodní a horní strany a hran podle vybraného ks.
        /// </summary>
        public static void SetUtorData(int ks, CuboidNode utor, CuboidSides side, BaseFaceSides baseSide, double odmik)
        {
            // odmik becomes text once and is concatenated into the formulas, so a formula holds
            // its printed digits, not a reference to a variable.
            string odm = MtConvert.FormatUni(odmik, 3);
            // A ks outside 1 to 6 matches no case and leaves utor unchanged. In all six methods,
            // EdgeFront, EdgeBack, Front and Back set L to [..L], and EdgeLeft, EdgeRight, Left
            // and Right set it to [..W]. A Front or Back base side always sets Ks equal to ks.
            // Front and back edges swap Ks 1 with 2, 3 with 4 and 5 with 6.
            switch (ks)
            {
                case 1:
                    SetUtorDataKs1(utor, side, baseSide, odm);
                    break;
                case 2:
                    SetUtorDataKs2(utor, side, baseSide, odm);
                    break;
                case 3:
                    SetUtorDataKs3(utor, side, baseSide, odm);
                    break;
                case 4:
                    SetUtorDataKs4(utor, side, baseSide, odm);
                    break;
                case 5:
                    SetUtorDataKs5(utor, side, baseSide, odm);
                    break;
                case 6:
                    SetUtorDataKs6(utor, side, baseSide, odm);
                    break;
            }
        }

        /// <summary>
        /// Metoda, která dopočítá čáru profilu u spodní a horní strany podle ks=1.
        /// </summary>
        private static void SetUtorDataKs1(CuboidNode utor, CuboidSides side, BaseFaceSides baseSide, string odm)
        {
            // For ks 1 the base sides change only Z: BaseFront uses [..Z]+[..T]-[T], and BaseBack
            // uses plain [..Z]. Edge sides set all three coordinates and centre Z with
            // [..T]/2-[W]/2. They set Ks to 2 for front and back edges and to 5 for left and right
            // ones. Edge cases never use odm.
            switch (side)
            {
                case CuboidSides.BaseFront:
                    utor.Z.Formula = "[..Z]+[..T]-[T]";
                    break;
                case CuboidSides.BaseBack:
                    utor.Z.Formula = "[..Z]";
                    break;
                case CuboidSides.EdgeFront:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..W]+[T]";
                    utor.Z.Formula = "[..Z]+[..T]/2-[W]/2";
                    utor.Ks.Value = 2;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeBack:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..T]/2-[W]/2";
                    utor.Ks.Value = 2;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeLeft:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..T]/2-[W]/2";
                    utor.Ks.Value = 5;
                    utor.L.Formula = "[..W]";
                    break;
                case CuboidSides.EdgeRight:
                    utor.X.Formula = "[..X]+[..L]-[T]";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..T]/2-[W]/2";
                    utor.Ks.Value = 5;
                    utor.L.Formula = "[..W]";
                    break;
            }
            // Runs after the side switch and overwrites X, Y, Ks and L, leaving Z as the side
            // switch set it. Invalid, or any value not listed, matches no case, so only the side
            // switch applies. For example, BaseFront with Front gives Z [..Z]+[..T]-[T], X [..X],
            // Y [..Y]-[..W]+ the offset text, Ks 1 and L [..L].
            switch (baseSide)
            {
                case BaseFaceSides.Front:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..W]+" + odm;
                    utor.Ks.Value = 1;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Back:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]+[W]-" + odm;
                    utor.Ks.Value = 1;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Left:
                    utor.X.Formula = "[..X]-[W]+" + odm;
                    utor.Y.Formula = "[..Y]";
                    utor.Ks.Value = 6;
                    utor.L.Formula = "[..W]";
                    break;
                case BaseFaceSides.Right:
                    utor.X.Formula = "[..X]+[..L]-" + odm;
                    utor.Y.Formula = "[..Y]";
                    utor.Ks.Value = 6;
                    utor.L.Formula = "[..W]";
                    break;
            }
        }

        /// <summary>
        /// Same structure as ks 1, except that Y is the coordinate shifted for base sides and
        /// centred for edges, here as [..Y]-[..T]/2+[W]/2. Edge Ks becomes 1 for front and back
        /// edges and 3 for left and right ones.
        /// </summary>
        private static void SetUtorDataKs2(CuboidNode utor, CuboidSides side, BaseFaceSides baseSide, string odm)
        {
            switch (side)
            {
                case CuboidSides.BaseFront:
                    utor.Y.Formula = "[..Y]-[..T]+[T]";
                    break;
                case CuboidSides.BaseBack:
                    utor.Y.Formula = "[..Y]";
                    break;
                case CuboidSides.EdgeFront:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..T]/2+[W]/2";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 1;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeBack:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..T]/2+[W]/2";
                    utor.Z.Formula = "[..Z]+[..W]-[T]";
                    utor.Ks.Value = 1;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeLeft:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..T]/2+[W]/2";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 3;
                    utor.L.Formula = "[..W]";
                    break;
                case CuboidSides.EdgeRight:
                    utor.X.Formula = "[..X]+[..L]-[T]";
                    utor.Y.Formula = "[..Y]-[..T]/2+[W]/2";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 3;
                    utor.L.Formula = "[..W]";
                    break;
            }
            // Overwrites X, Z, Ks and L and keeps Y from the side switch. Front and Back put the
            // offset into Z with Ks 2, while Left and Right put it into X with Ks 4.
            switch (baseSide)
            {
                case BaseFaceSides.Front:
                    utor.X.Formula = "[..X]";
                    utor.Z.Formula = "[..Z]-[W]+" + odm;
                    utor.Ks.Value = 2;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Back:
                    utor.X.Formula = "[..X]";
                    utor.Z.Formula = "[..Z]+[..W]-" + odm;
                    utor.Ks.Value = 2;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Left:
                    utor.X.Formula = "[..X]-[W]+" + odm;
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 4;
                    utor.L.Formula = "[..W]";
                    break;
                case BaseFaceSides.Right:
                    utor.X.Formula = "[..X]+[..L]-" + odm;
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 4;
                    utor.L.Formula = "[..W]";
                    break;
            }
        }

        /// <summary>
        /// For ks 3, X is shifted for base sides and centred with [..T]/2-[W]/2 for edges. Edge Ks
        /// becomes 4 for front and back edges and 6 for left and right ones. In this method
        /// BaseBack, not BaseFront, carries the [..T]-[T] shift.
        /// </summary>
        private static void SetUtorDataKs3(CuboidNode utor, CuboidSides side, BaseFaceSides baseSide, string odm)
        {
            switch (side)
            {
                case CuboidSides.BaseFront:
                    utor.X.Formula = "[..X]";
                    break;
                case CuboidSides.BaseBack:
                    utor.X.Formula = "[..X]+[..T]-[T]";
                    break;
                case CuboidSides.EdgeFront:
                    utor.X.Formula = "[..X]+[..T]/2-[W]/2";
                    utor.Y.Formula = "[..Y]-[..W]+[T]";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 4;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeBack:
                    utor.X.Formula = "[..X]+[..T]/2-[W]/2";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 4;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeLeft:
                    utor.X.Formula = "[..X]+[..T]/2-[W]/2";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 6;
                    utor.L.Formula = "[..W]";
                    break;
                case CuboidSides.EdgeRight:
                    utor.X.Formula = "[..X]+[..T]/2-[W]/2";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..L]-[T]";
                    utor.Ks.Value = 6;
                    utor.L.Formula = "[..W]";
                    break;
            }
            // Overwrites Y, Z, Ks and L and keeps X. Front and Back put the offset into Y with Ks
            // 3, while Left and Right put it into Z with Ks 5.
            switch (baseSide)
            {
                case BaseFaceSides.Front:
                    utor.Y.Formula = "[..Y]-[..W]+" + odm;
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 3;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Back:
                    utor.Y.Formula = "[..Y]+[W]-" + odm;
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 3;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Left:
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]-[W]+" + odm;
                    utor.Ks.Value = 5;
                    utor.L.Formula = "[..W]";
                    break;
                case BaseFaceSides.Right:
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..L]-" + odm;
                    utor.Ks.Value = 5;
                    utor.L.Formula = "[..W]";
                    break;
            }
        }

        /// <summary>
        /// For ks 4, Y is shifted for base sides and centred for edges, as in ks 2. Edge Ks becomes
        /// 3 for front and back edges and 1 for left and right ones.
        /// </summary>
        private static void SetUtorDataKs4(CuboidNode utor, CuboidSides side, BaseFaceSides baseSide, string odm)
        {
            switch (side)
            {
                case CuboidSides.BaseFront:
                    utor.Y.Formula = "[..Y]-[..T]+[T]";
                    break;
                case CuboidSides.BaseBack:
                    utor.Y.Formula = "[..Y]";
                    break;
                case CuboidSides.EdgeFront:
                    utor.X.Formula = "[..X]+[..W]-[T]";
                    utor.Y.Formula = "[..Y]-[..T]/2+[W]/2";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 3;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeBack:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..T]/2+[W]/2";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 3;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeLeft:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..T]/2+[W]/2";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 1;
                    utor.L.Formula = "[..W]";
                    break;
                case CuboidSides.EdgeRight:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..T]/2+[W]/2";
                    utor.Z.Formula = "[..Z]+[..L]-[T]";
                    utor.Ks.Value = 1;
                    utor.L.Formula = "[..W]";
                    break;
            }
            // Overwrites X, Z, Ks and L and keeps Y. Front puts the offset after [..X]+[..W] and
            // Back after [..X]-[W], both with Ks 4, while Left and Right offset Z with Ks 2.
            switch (baseSide)
            {
                case BaseFaceSides.Front:
                    utor.X.Formula = "[..X]+[..W]-" + odm;
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 4;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Back:
                    utor.X.Formula = "[..X]-[W]+" + odm;
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 4;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Left:
                    utor.X.Formula = "[..X]";
                    utor.Z.Formula = "[..Z]-[W]+" + odm;
                    utor.Ks.Value = 2;
                    utor.L.Formula = "[..W]";
                    break;
                case BaseFaceSides.Right:
                    utor.X.Formula = "[..X]";
                    utor.Z.Formula = "[..Z]+[..L]-" + odm;
                    utor.Ks.Value = 2;
                    utor.L.Formula = "[..W]";
                    break;
            }
        }

        /// <summary>
        /// For ks 5, X is shifted for base sides, with BaseFront getting [..T]-[T], and centred for
        /// edges. Edge Ks becomes 6 for front and back edges and 4 for left and right ones.
        /// </summary>
        private static void SetUtorDataKs5(CuboidNode utor, CuboidSides side, BaseFaceSides baseSide, string odm)
        {
            switch (side)
            {
                case CuboidSides.BaseFront:
                    utor.X.Formula = "[..X]+[..T]-[T]";
                    break;
                case CuboidSides.BaseBack:
                    utor.X.Formula = "[..X]";
                    break;
                case CuboidSides.EdgeFront:
                    utor.X.Formula = "[..X]+[..T]/2-[W]/2";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 6;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeBack:
                    utor.X.Formula = "[..X]+[..T]/2-[W]/2";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..W]-[T]";
                    utor.Ks.Value = 6;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeLeft:
                    utor.X.Formula = "[..X]+[..T]/2-[W]/2";
                    utor.Y.Formula = "[..Y]-[..L]+[T]";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 4;
                    utor.L.Formula = "[..W]";
                    break;
                case CuboidSides.EdgeRight:
                    utor.X.Formula = "[..X]+[..T]/2-[W]/2";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 4;
                    utor.L.Formula = "[..W]";
                    break;
            }
            // Overwrites Y, Z, Ks and L and keeps X. Front and Back offset Z with Ks 5, while Left
            // and Right offset Y with Ks 3.
            switch (baseSide)
            {
                case BaseFaceSides.Front:
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]-[W]+" + odm;
                    utor.Ks.Value = 5;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Back:
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..W]-" + odm;
                    utor.Ks.Value = 5;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Left:
                    utor.Y.Formula = "[..Y]-[..L]+" + odm;
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 3;
                    utor.L.Formula = "[..W]";
                    break;
                case BaseFaceSides.Right:
                    utor.Y.Formula = "[..Y]+[W]-" + odm;
                    utor.Z.Formula = "[..Z]";
                    utor.Ks.Value = 3;
                    utor.L.Formula = "[..W]";
                    break;
            }
        }

        /// <summary>
        /// For ks 6, Z is shifted for base sides and centred for edges, as in ks 1. Edge Ks becomes
        /// 5 for front and back edges and 2 for left and right ones.
        /// </summary>
        private static void SetUtorDataKs6(CuboidNode utor, CuboidSides side, BaseFaceSides baseSide, string odm)
        {
            switch (side)
            {
                case CuboidSides.BaseFront:
                    utor.Z.Formula = "[..Z]+[..T]-[T]";
                    break;
                case CuboidSides.BaseBack:
                    utor.Z.Formula = "[..Z]";
                    break;
                case CuboidSides.EdgeFront:
                    utor.X.Formula = "[..X]+[..W]-[T]";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..T]/2-[W]/2";
                    utor.Ks.Value = 5;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeBack:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..T]/2-[W]/2";
                    utor.Ks.Value = 5;
                    utor.L.Formula = "[..L]";
                    break;
                case CuboidSides.EdgeLeft:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..L]+[T]";
                    utor.Z.Formula = "[..Z]+[..T]/2-[W]/2";
                    utor.Ks.Value = 2;
                    utor.L.Formula = "[..W]";
                    break;
                case CuboidSides.EdgeRight:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]";
                    utor.Z.Formula = "[..Z]+[..T]/2-[W]/2";
                    utor.Ks.Value = 2;
                    utor.L.Formula = "[..W]";
                    break;
            }
            // Overwrites X, Y, Ks and L and keeps Z from the side switch. Front and Back offset X
            // with Ks 6, while Left and Right offset Y with Ks 1.
            switch (baseSide)
            {
                case BaseFaceSides.Front:
                    utor.X.Formula = "[..X]+[..W]-" + odm;
                    utor.Y.Formula = "[..Y]";
                    utor.Ks.Value = 6;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Back:
                    utor.X.Formula = "[..X]-[W]+" + odm;
                    utor.Y.Formula = "[..Y]";
                    utor.Ks.Value = 6;
                    utor.L.Formula = "[..L]";
                    break;
                case BaseFaceSides.Left:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]-[..L]+" + odm;
                    utor.Ks.Value = 1;
                    utor.L.Formula = "[..W]";
                    break;
                case BaseFaceSides.Right:
                    utor.X.Formula = "[..X]";
                    utor.Y.Formula = "[..Y]+[W]-" + odm;
                    utor.Ks.Value = 1;
                    utor.L.Formula = "[..W]";
                    break;
            }
        }
    }
}
