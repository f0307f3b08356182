/*
 * Two separate jobs share this static class. CreateInsertMarkers measures a solid's body box and
 * lays out a three-by-three grid of points at half depth in the solid's own coordinate system. It
 * places a small red marker cylinder at each point and tags the cylinder with its grid index.
 * SetIzrezData turns the length and width offsets into formula text, or into references to user
 * parameters named in the settings. It then passes them, with the chosen face side, to one of six
 * SetIzrezDataKsN methods, which write X, Y and Z formulas built from bracketed terms such as
 * [..X], [..L], [W] and [D].
 */
#region Using directives





using AlsaZo;

using MelbeMex;

using VelraLin;



#endregion



namespace ElvoRix.MTpro

{
    public static class IzrezFunc

    {

        /// <summary>

        /// Метод, вставляющий цилиндры-маркеры в девять точек детали

        /// </summary>

        /// <param name="ent">Объёмный объект для работы</param>

        public static bool CreateInsertMarkers(CMegaObj3D ent)

        {

            // A null solid returns false before any marker is made; in every other case the method
            // returns true.
            if (ent == null)

            {

                return false;

            }

            // GetPoints returns nine points, column by column from low x to high x, and within a
            // column from the high-y row down to the low-y row.
            var points = GetPoints(ent);

            for (uint i = 0; i < points.Length ; i++)

            {

                // The loop index becomes the marker's L1 tag, so the markers are numbered 0 to 8
                // in the same order as the points.
                CreateCylinder(ent.ecs, points[i], i);

            }

            // This runs once, after the loop, so it comes after all nine markers have been
            // created.
            Megacad.Savecount();

            return true;

        }



        /// <summary>

        /// Создание цилиндров

        /// </summary>

        private static void CreateCylinder( CMat44 entEcs, CPoint3D pnt, uint idx)

        {

            // A new matrix is filled from the solid's matrix, and only its origin is replaced.
            // Each cylinder therefore keeps the solid's orientation but sits at its own grid
            // point, and the origin is changed on ecs rather than on entEcs.
            var ecs = new CMat44();

            ecs.AssignFrom(entEcs);

            ecs.Origin = pnt;

			CMegaObj3D mo3D = Obj3D.CreateCylinder(30, 10, ecs);

            // Layer 65535, red colour and width 5 style every marker the same way; appl.id 1
            // together with L1 = idx lets each marker be told apart by its grid position.
            mo3D.attr.lay = 65535;

            mo3D.attr.rgb = System.Drawing.Color.Red;

			mo3D.attr.wid = 5;

			mo3D.appl.id = 1;

            mo3D.appl.L1 = idx;

            // This is the last call, so every attribute set above must already be in place when it
            // runs.
            mo3D.CreateAndDispose();

        }



        /// <summary>
        /// Works in the solid's local frame. The box sizes give the extents, and each grid point is
        /// a local vector from the matrix origin, not from box.LowerLeft, mapped as e * v +
        /// e.Translation.
        /// </summary>
        private static CPoint3D[] GetPoints( CMegaObj3D ent)

        {

            var box = ent.GetBodyBox();

            var xSize = box.UpperRight.x - box.LowerLeft.x;

            var ySize = box.UpperRight.y - box.LowerLeft.y;

            var zSize = box.UpperRight.z - box.LowerLeft.z;

            var e = ent.ecs;

            var points = new CPoint3D[9];

            // Grid lines start 30 units in from the edges, and an axis shorter than 90 drops that
            // inset to 0 so its outer lines sit on the edges. Example: xSize 600 gives x = 30,
            // 300, 570; xSize 80 gives x = 0, 40, 80.
            var xOffsetPointLineBegin = 30d;

            var yOffsetPointLineBegin = 30d;



            if (xSize < 90)

            {

                xOffsetPointLineBegin  = 0;

            }



            if (ySize < 90)

            {

                yOffsetPointLineBegin = 0;

            }

            

            // Every point sits at half of zSize. Rows use y = ySize - offset, ySize/2 and offset,
            // and columns use x = offset, xSize/2 and xSize - offset; for ySize 400 the rows are
            // 370, 200 and 30.
            var v = new CVector3D(xOffsetPointLineBegin, ySize - yOffsetPointLineBegin, zSize / 2);

            points[0] = (e * v + e.Translation).ToPoint3D();

            var v1 = new CVector3D(xOffsetPointLineBegin, ySize / 2, zSize / 2);

            points[1] = (e * v1 + e.Translation).ToPoint3D();

            var v2 = new CVector3D(xOffsetPointLineBegin, yOffsetPointLineBegin, zSize / 2);

            points[2] = (e * v2 + e.Translation).ToPoint3D();

            var v3 = new CVector3D(xSize / 2, ySize - yOffsetPointLineBegin, zSize / 2);

            points[3] = (e * v3 + e.Translation).ToPoint3D();

            var v4 = new CVector3D(xSize / 2, ySize / 2, zSize / 2);

            // points[4] is the centre of the box extents, expressed in the solid's frame.
            points[4] = (e * v4 + e.Translation).ToPoint3D();

            var v5 = new CVector3D(xSize / 2, yOffsetPointLineBegin, zSize / 2);

            points[5] = (e * v5 + e.Translation).ToPoint3D();

            var v6 = new CVector3D(xSize - xOffsetPointLineBegin, ySize - yOffsetPointLineBegin, zSize / 2);

            points[6] = (e * v6 + e.Translation).ToPoint3D();

            var v7 = new CVector3D(xSize - xOffsetPointLineBegin, ySize / 2, zSize / 2);

            points[7] = (e * v7 + e.Translation).ToPoint3D();

            var v8 = new CVector3D(xSize - xOffsetPointLineBegin, yOffsetPointLineBegin, zSize / 2);

            points[8] = (e * v8 + e.Translation).ToPoint3D();

            return points;

        }



        /// <summary>

        /// Метод, выставляющий размер и ориентацию узла пилки в зависимости от указанной стороны грани

        /// </summary>

        /// <param name="nodeObject">Объект в данной проверяется размер и ориентация пилки</param>

        /// <param name="side">Сторона грани (указывается относительно выбранной стороны заготовки)</param>

        public static void SetIzrezData(int ks, NodeObject nodeObject, FaceOrigins side, double distL, double distW)

        {

            // L

            string odmL = MtConvert.FormatUni(distL);

            // W

            string odmW = MtConvert.FormatUni(distW);

            // When a user parameter name is configured for the length or width offset, the node
            // gets that parameter from the global table with the raw distance as its value. The
            // formula then uses the reference [name] in place of the formatted number, so it
            // follows that parameter's value.
            string userLengthPar = Global.SettingsMTpro.CuttingParOffsetLength;

            string userWidthPar = Global.SettingsMTpro.CuttingParOffsetWidth;

            if (!string.IsNullOrEmpty(userLengthPar))

            {

                // The configured name is the key into the global table; the value written on the
                // next line is the double distL, not the formatted string.
                nodeObject.Parameters.Add(Global.MTproUserParamTable[userLengthPar]);

                nodeObject.Parameters[userLengthPar].Value = distL;

                odmL = $"[{userLengthPar}]";

            }

            if (!string.IsNullOrEmpty(userWidthPar))

            {

                nodeObject.Parameters.Add(Global.MTproUserParamTable[userWidthPar]);

                nodeObject.Parameters[userWidthPar].Value = distW;

                odmW = $"[{userWidthPar}]";

            }



            var parX = nodeObject.Parameters["X"];

            var parY = nodeObject.Parameters["Y"];

            var parZ = nodeObject.Parameters["Z"];



            // A node whose X, Y and Z formulas are exactly [..X], [..Y] and [..Z] is returned
            // before the ks switch and before Ks and H are set. Any user parameters added above
            // stay on the node.
            if (!string.IsNullOrEmpty(parX.Formula) && parX.Formula == "[..X]"

                &&

                !string.IsNullOrEmpty(parY.Formula) && parY.Formula == "[..Y]"

                &&

                !string.IsNullOrEmpty(parZ.Formula) && parZ.Formula == "[..Z]")

            {

                return;

            }



            // ks picks one of six layouts. Any other value changes no coordinate formula, but Ks
            // and H are still set below.
            switch (ks)

            {

                case 1:

                    SetIzrezDataKs1(nodeObject, side, odmL, odmW);

                    break;

                case 2:

                    SetIzrezDataKs2(nodeObject, side, odmL, odmW);

                    break;

                case 3:

                    SetIzrezDataKs3(nodeObject, side, odmL, odmW);

                    break;

                case 4:

                    SetIzrezDataKs4(nodeObject, side, odmL, odmW);

                    break;

                case 5:

                    SetIzrezDataKs5(nodeObject, side, odmL, odmW);

                    break;

                case 6:

                    SetIzrezDataKs6(nodeObject, side, odmL, odmW);

                    break;

            }

            // These two formulas are written for every call that gets past the early return,
            // whatever ks was.
            nodeObject.Parameters["Ks"].Formula = "[..Ks]";

            nodeObject.Parameters["H"].Formula = "[..T]";

        }



        /// <summary>

        /// Метод, выставляющий размер и ориентацию узла пилки в зависимости от указанной стороны грани для плоскости X0Y

        /// </summary>

        /// <param name="nodeObject">Объект в данной проверяется размер и ориентация пилки</param>

        /// <param name="side">Сторона грани (указывается относительно выбранной стороны заготовки)</param>

        /// <param name="odmL">Отступ по длине</param>

        /// <param name="odmW">Отступ по ширине</param>

        public static void SetIzrezDataKs1(NodeObject nodeObject, FaceOrigins side,  string odmL, string odmW)

        {

            // Each side names a column (Left, Middle, Right) along [..L] and a row (Bottom,
            // Middle, Top) along [..W]. Here X takes the column and Y takes the row, and Z is
            // pinned to [..Z]; a side not listed leaves X and Y untouched.
            switch (side)

            {

                case FaceOrigins.LeftBottom:

                    // Column rule, for example with [..X]=0, [..L]=600, [W]=100 and odmL=30: Left
                    // gives 30, Middle gives 0+300-50=250 and Right gives 600-100-30=470, so Left
                    // and Right keep the same gap from their ends.
                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmL;



                    // Rows count down from [..Y]. With [..Y]=0, [..W]=400, [D]=50 and odmW=30,
                    // Bottom gives -400+50+30=-320, Middle gives -200+25=-175 and Top gives -30.
                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]+[D]+" + odmW;

                    break;

                case FaceOrigins.MiddleBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]/2-[W]/2";

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]+[D]+" + odmW;

                    break;

                case FaceOrigins.RightBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]-[W]-" + odmL;

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]+[D]+" + odmW;

                    break;

                case FaceOrigins.LeftMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmL;



                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]/2+[D]/2";

                    break;

                case FaceOrigins.MiddleMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]/2-[W]/2";

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]/2+[D]/2";

                    break;

                case FaceOrigins.RightMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]-[W]-" + odmL;

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]/2+[D]/2";

                    break;

                case FaceOrigins.LeftTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmL;

                    nodeObject.Parameters["Y"].Formula = "[..Y]-" + odmW;

                    break;

                case FaceOrigins.MiddleTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]/2-[W]/2";

                    nodeObject.Parameters["Y"].Formula = "[..Y]-" + odmW;

                    break;

                case FaceOrigins.RightTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]-[W]-" + odmL;

                    nodeObject.Parameters["Y"].Formula = "[..Y]-" + odmW;

                    break;

            }



            // Written after the switch, so it applies to every side, including any the switch does
            // not list.
            nodeObject.Parameters["Z"].Formula = "[..Z]";

        }



        /// <summary>

        /// Метод, выставляющий размер и ориентацию узла пилки в зависимости от указанной стороны грани для плоскости X0Z

        /// </summary>

        /// <param name="nodeObject">Объект в данной проверяется размер и ориентация пилки</param>

        ///  <param name="side">Сторона грани (указывается относительно выбранной стороны заготовки)</param>

        /// <param name="odmL">Отступ по длине</param>

        /// <param name="odmW">Отступ по ширине</param>

        public static void SetIzrezDataKs2(NodeObject nodeObject, FaceOrigins side, string odmL, string odmW)

        {

            // X gets the same columns as in Ks1, but the row goes to Z and counts upward from
            // [..Z], so the signs flip: Bottom adds [D] and odmW, and Top sits at [..W] minus
            // odmW. Y is pinned to [..Y].
            switch (side)

            {

                case FaceOrigins.LeftBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmL;



                    // Example with [..Z]=0, [..W]=400, [D]=50 and odmW=30: Bottom gives 80, Middle
                    // gives 200+25=225 and Top gives 370.
                    nodeObject.Parameters["Z"].Formula = "[..Z]+[D]+" + odmW;

                    break;



                case FaceOrigins.MiddleBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]/2-[W]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[D]+" + odmW;

                    break;

                case FaceOrigins.RightBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]-[W]-" + odmL;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[D]+" + odmW;

                    break;

                case FaceOrigins.LeftMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmL;



                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]/2+[D]/2";

                    break;

                case FaceOrigins.MiddleMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]/2-[W]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]/2+[D]/2";

                    break;

                case FaceOrigins.RightMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]-[W]-" + odmL;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]/2+[D]/2";

                    break;

                case FaceOrigins.LeftTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmL;



                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]-" + odmW;

                    break;

                case FaceOrigins.MiddleTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]/2-[W]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]-" + odmW;

                    break;

                case FaceOrigins.RightTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..L]-[W]-" + odmL;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]-" + odmW;

                    break;

            }



            nodeObject.Parameters["Y"].Formula = "[..Y]";

        }



        /// <summary>

        /// Метод, выставляющий размер и ориентацию узла пилки в зависимости от указанной стороны грани для плоскости Y0Z

        /// </summary>

        /// <param name="nodeObject">Объект в данной проверяется размер и ориентация пилки</param>

        /// <param name="side">Сторона грани (указывается относительно выбранной стороны заготовки)</param>

        /// <param name="odmL">Отступ по длине</param>

        /// <param name="odmW">Отступ по ширине</param>

        public static void SetIzrezDataKs3(NodeObject nodeObject, FaceOrigins side,  string odmL, string odmW)

        {

            // The row placement on Y is the same as in Ks1, while the column placement moves from
            // X to Z, counted up from [..Z] along [..L] with [W]. X is pinned to [..X].
            switch (side)

            {

                case FaceOrigins.LeftBottom:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]+[D]+" + odmW;



                    // Example with [..Z]=0, [..L]=600, [W]=100 and odmL=30: Left gives 30, Middle
                    // gives 250 and Right gives 470.
                    nodeObject.Parameters["Z"].Formula = "[..Z]+" + odmL;

                    break;



                case FaceOrigins.MiddleBottom:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]+[D]+" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]/2-[W]/2";

                    break;

                case FaceOrigins.RightBottom:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]+[D]+" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]-[W]-" + odmL;

                    break;

                case FaceOrigins.LeftMiddle:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]/2+[D]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+" + odmL;

                    break;

                case FaceOrigins.MiddleMiddle:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]/2+[D]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]/2-[W]/2";

                    break;

                case FaceOrigins.RightMiddle:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..W]/2+[D]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]-[W]-" + odmL;

                    break;

                case FaceOrigins.LeftTop:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+" + odmL;

                    break;

                case FaceOrigins.MiddleTop:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]/2-[W]/2";

                    break;

                case FaceOrigins.RightTop:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]-[W]-" + odmL;

                    break;

            }



            nodeObject.Parameters["X"].Formula = "[..X]";

        }



        /// <summary>

        /// Метод, выставляющий размер и ориентацию узла пилки в зависимости от указанной стороны грани для плоскости X0Y с отклонением 90 градусов вдоль оси X

        /// </summary>

        /// <param name="nodeObject">Объект в данной проверяется размер и ориентация пилки</param>

        /// <param name="side">Сторона грани (указывается относительно выбранной стороны заготовки)</param>

        /// <param name="odmL">Отступ по длине</param>

        /// <param name="odmW">Отступ по ширине</param>

        public static void SetIzrezDataKs4(NodeObject nodeObject, FaceOrigins side, string odmL, string odmW)

        {

            // The column goes to Z as in Ks3, while the row goes to X and runs the other way: Top
            // lies odmW from [..X], and Bottom lies [..W]-[D]-odmW from it. Y is pinned to [..Y].
            switch (side)

            {

                case FaceOrigins.LeftBottom:

                    // Example with [..X]=0, [..W]=400, [D]=50 and odmW=30: Bottom gives 320,
                    // Middle gives 200-25=175 and Top gives 30.
                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]-[D]-" + odmW;



                    nodeObject.Parameters["Z"].Formula = "[..Z]+" + odmL;

                    break;



                case FaceOrigins.MiddleBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]-[D]-" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]/2-[W]/2";

                    break;

                case FaceOrigins.RightBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]-[D]-" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]-[W]-" + odmL;

                    break;

                case FaceOrigins.LeftMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]/2-[D]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+" + odmL;

                    break;

                case FaceOrigins.MiddleMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]/2-[D]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]/2-[W]/2";

                    break;

                case FaceOrigins.RightMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]/2-[D]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]-[W]-" + odmL;

                    break;

                case FaceOrigins.LeftTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+" + odmL;

                    break;

                case FaceOrigins.MiddleTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]/2-[W]/2";

                    break;

                case FaceOrigins.RightTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmW;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..L]-[W]-" + odmL;

                    break;

            }



            nodeObject.Parameters["Y"].Formula = "[..Y]";

        }



        /// <summary>

        /// Метод, выставляющий размер и ориентацию узла пилки в зависимости от указанной стороны грани для плоскости X0Z с отклонением 90 градусов вдоль оси X

        /// </summary>

        /// <param name="nodeObject">Объект в данной проверяется размер и ориентация пилки</param>

        /// <param name="side">Сторона грани (указывается относительно выбранной стороны заготовки)</param>

        /// <param name="odmL">Отступ по длине</param>

        /// <param name="odmW">Отступ по ширине</param>

        public static void SetIzrezDataKs5(NodeObject nodeObject, FaceOrigins side, string odmL, string odmW)

        {

            // The row goes to Z as in Ks2, while the column goes to Y measured down from [..Y],
            // with Left at the far end, [..L] away, and Right nearest. X is pinned to [..X].
            switch (side)

            {

                case FaceOrigins.LeftBottom:

                    // Example with [..Y]=0, [..L]=600, [W]=100 and odmL=30: Left gives -570,
                    // Middle gives -300-50=-350 and Right gives -130.
                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]+" + odmL;



                    nodeObject.Parameters["Z"].Formula = "[..Z]+[D]+" + odmW;

                    break;



                case FaceOrigins.MiddleBottom:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]/2-[W]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[D]+" + odmW;

                    break;

                case FaceOrigins.RightBottom:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[W]-" + odmL;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[D]+" + odmW;

                    break;

                case FaceOrigins.LeftMiddle:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]+" + odmL;



                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]/2+[D]/2";

                    break;

                case FaceOrigins.MiddleMiddle:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]/2-[W]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]/2+[D]/2";

                    break;

                case FaceOrigins.RightMiddle:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[W]-" + odmL;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]/2+[D]/2";

                    break;

                case FaceOrigins.LeftTop:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]+" + odmL;



                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]-" + odmW;

                    break;

                case FaceOrigins.MiddleTop:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]/2-[W]/2";

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]-" + odmW;

                    break;

                case FaceOrigins.RightTop:

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[W]-" + odmL;

                    nodeObject.Parameters["Z"].Formula = "[..Z]+[..W]-" + odmW;

                    break;

            }



            nodeObject.Parameters["X"].Formula = "[..X]";

        }



        /// <summary>

        /// Метод, выставляющий размер и ориентацию узла пилки в зависимости от указанной стороны грани для плоскости Y0Z 

        /// </summary>

        /// <param name="nodeObject">Объект в данной проверяется размер и ориентация пилки</param>

        /// <param name="side">Сторона грани (указывается относительно выбранной стороны заготовки)</param>

        /// <param name="odmL">Отступ по длине</param>

        /// <param name="odmW">Отступ по ширине</param>

        public static void SetIzrezDataKs6(NodeObject nodeObject, FaceOrigins side, string odmL, string odmW)

        {

            // Combines the row rule of Ks4 on X with the column rule of Ks5 on Y; Z is pinned to
            // [..Z].
            switch (side)

            {

                case FaceOrigins.LeftBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]-[D]-" + odmW;



                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]+" + odmL;

                    break;



                case FaceOrigins.MiddleBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]-[D]-" + odmW;

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]/2-[W]/2";

                    break;

                case FaceOrigins.RightBottom:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]-[D]-" + odmW;

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[W]-" + odmL;

                    break;

                case FaceOrigins.LeftMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]/2-[D]/2";

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]+" + odmL;

                    break;

                case FaceOrigins.MiddleMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]/2-[D]/2";

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]/2-[W]/2";

                    break;

                case FaceOrigins.RightMiddle:

                    nodeObject.Parameters["X"].Formula = "[..X]+[..W]/2-[D]/2";

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[W]-" + odmL;

                    break;

                case FaceOrigins.LeftTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmW;

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]+" + odmL;

                    break;

                case FaceOrigins.MiddleTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmW;

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[..L]/2-[W]/2";

                    break;

                case FaceOrigins.RightTop:

                    nodeObject.Parameters["X"].Formula = "[..X]+" + odmW;

                    nodeObject.Parameters["Y"].Formula = "[..Y]-[W]-" + odmL;

                    break;

            }



            // As in the other variants, the fixed axis is written after the switch whatever side
            // was given.
            nodeObject.Parameters["Z"].Formula = "[..Z]";

        }

    }

}
