/*
 * Imports a Flexijet XML survey as rooms. The constructor asks for the file and deserializes it
 * into FLEXICADXML. ReadRoomData turns each floor into a Room and takes its outline, height, roof
 * slopes and wall openings from the elements whose layer names share the floor's prefix. Openings
 * are attached to the room's walls by their position in the filtered wall list. After all floors
 * are done, a .prt or .dwg file with the same base name as the XML is inserted, shifted by the
 * last floor's height. Nothing happens when flex is null, as after a cancelled dialog.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Telvoro
{
    public class Flexijet
    {
        /// <summary>
        /// Stays null when the dialog is cancelled; ReadRoomData checks this before using flex or
        /// fname.
        /// </summary>
        FLEXICADXML flex = null;
        string fname;

        /// <summary>
        /// Opening the dialog and reading the file happen in the constructor, so creating a
        /// Flexijet is what prompts the user.
        /// </summary>
        public Flexijet()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Flexijet XML|*.xml";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    fname = ofd.FileName;
                    flex = (FLEXICADXML)XmlSettings.ReadFromXmlFile(fname, typeof(FLEXICADXML));
                }
            }

        }

        public void ReadRoomData()
        {
            if (flex == null) return;
            // The Translate dictionary is filled once per import and supplies the folder and file
            // names used to build opening macro paths.
            Translate t = new Translate();
            t.FillDic();

            // Declared outside the loop so that the final insertion of the .prt or .dwg file uses
            // the height of the last floor processed.
            double zFloor = 0;

            foreach (var item in flex.ROOMELEMENTS.Floors)
            {
                // The room key is the layer name without its last dot suffix. Ceilings, slopes and
                // walls are matched to a floor by this prefix and a dot, for example "R1.floor"
                // gives "R1", which takes "R1.wall1" but not "R10.wall1".
                // A layer name without a dot makes Remove throw.
                string roomLayerName = item.LayerName.Value.Remove(item.LayerName.Value.LastIndexOf('.'));

                // The floor's height is taken from its first vertex only, and the floor is assumed
                // to be level.
                zFloor = ParseFJvalue(item.Vertices[0].Value).z;

                var roomCeilings = flex.ROOMELEMENTS.Ceilings.Where(c => c.LayerName.Value.StartsWith(roomLayerName + ".")).ToArray();

                // When no ceiling has this room's prefix, the first ceiling in the file is used
                // instead. For example, a floor at z 100 and a ceiling at z 2600 give a height of
                // 2500.
                double zCeiling = ParseFJvalue((roomCeilings.Length > 0 ? roomCeilings[0] : flex.ROOMELEMENTS.Ceilings[0]).Vertices[0].Value).z;
                double height = zCeiling - zFloor;

                var bottomVertices = new System.Collections.Generic.List<CPoint3D>();

                foreach (var vertex in item.Vertices)
                {
                    bottomVertices.Add(ParseFJvalue(vertex.Value));
                }

                // Rectangular is false because the outline is a free polygon built from the floor
                // vertices.
                var r = new Room();
                r.Rectangular = false;

                r.Mac3D.name = "Room" + roomLayerName;
                r.Visina = height;
                // The thickness values are fixed here rather than read from the file.
                r.DebTelvoro = 200.0;
                r.DebStropa = 100.0;
                r.MainWalls.Poly = new Polyline();
                foreach (var vertex in bottomVertices)
                {
                    // Each floor vertex keeps its x and y, and z is dropped, because the room
                    // height comes from Visina.
                    r.MainWalls.Poly.AddPoint(new CPolyPt(0, vertex.x, vertex.y));
                }
                // Adding the first point again closes the outline, so four floor vertices give
                // five polyline points.
                r.MainWalls.Poly.AddPoint(r.MainWalls.Poly.ppt[0]);

                // The walls created here are the ones the openings are hung on by index further
                // down, so this call must come before the wall loop.
                r.CreateNewRoom();

                // RoofSlopes may be absent from the file, hence the null-conditional; the matching
                // rule is the same prefix rule used for ceilings.
                FJCeiling[] vAsimetricne = flex.ROOMELEMENTS.RoofSlopes?.Where(rs => rs.LayerName.Value.StartsWith(roomLayerName + ".")).ToArray();

                //izris strešnih poševine kot 3d simbol

                if (vAsimetricne != null) { 
                foreach (var stalaza in vAsimetricne)
                {
                    // Each pair of neighbouring vertices becomes a line. With four vertices this
                    // draws 0-1, 1-2 and 2-3, and the branch below adds 3-0 to close the shape.
                    for (int i = 0; i < stalaza.Vertices.Count() - 1; i++)
                    {
                        // The slope points are shifted down by zFloor so they sit relative to the
                        // room, whose floor is drawn at z 0.
                        CPoint3D p1 = ParseFJvalue(stalaza.Vertices[i].Value) + new CPoint3D(0, 0, -zFloor);
                        CPoint3D p2 = ParseFJvalue(stalaza.Vertices[i + 1].Value) + new CPoint3D(0, 0, -zFloor);

                        CLin3D lin = new CLin3D(p1, p2);
                        lin.CreateAsEntity();

                        if (i == stalaza.Vertices.Count() - 2)
                        {
                            lin = new CLin3D(p2, ParseFJvalue(stalaza.Vertices[0].Value) + new CPoint3D(0, 0, -zFloor));
                            lin.CreateAsEntity();
                        }
                    } 
                }
                }

                // Walls are matched by prefix, and their order in the file decides which room wall
                // each one pairs with.
                var walls = flex.ROOMELEMENTS.Walls.Where(w => w.LayerName.Value.StartsWith(roomLayerName + ".")).ToArray();

                // The i-th matching Flexijet wall is paired with the i-th wall of r.MainWalls. An
                // opening on a wall index past that count is created but never attached.
                for (int iWall = 0; iWall < walls.Count(); ++iWall)
                {
                    var wall = walls[iWall];
                    if (flex.ROOMELEMENTS.Doors != null)
                    {
                        // Openings belong to a wall only when their layer name equals the wall's
                        // layer name exactly.
                        foreach (var opening in flex.ROOMELEMENTS.Doors.Where(door => door.LayerName.Value == wall.LayerName.Value).ToList())
                        {
                            var izrez = new IzrezVrata();
                            izrez.Room = r;
                            // The cut-out covers the passage plus its facing. For example, a
                            // passage 800 wide with 50 of facing on each side gives 900, and a
                            // height of 2000 with 50 on top gives 2050.
                            izrez.Width = opening.Passage.Width.Value + opening.DecorativeFacing.WidthLeft.Value + opening.DecorativeFacing.WidthRight.Value;
                            izrez.Height = opening.Passage.Height.Value + opening.DecorativeFacing.WidthTop.Value;
                            // Only the x of the insertion point is used for a door, as its offset
                            // along the wall.
                            izrez.Odmik = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).x;
                            // The cut depth is fixed at 200 for every door, passage and window.
                            izrez.DebIzreza = 200;
                            var folderNam = t.GetText("Vrata");
                            var fileName = t.GetText("Vrata");

                            // Folder and file base come from the same translated key, and "1.mac"
                            // is appended. The result sits under the global macro path.
                            izrez.MacName = Path.Combine(Global.Params.MacPath, folderNam, fileName + "1.mac");

                            if (iWall < r.MainWalls.Walls.Count)
                            {
                                izrez.Wall = r.MainWalls.Walls[iWall];
                                // The opening is both pointed at its wall and added to that wall's
                                // list.
                                izrez.Wall.Izrezi.Add(izrez);
                            }
                        }

                    }

                    if (flex.ROOMELEMENTS.DoorsOutwards != null)
                    {
                        var opositeOpenings = flex.ROOMELEMENTS.DoorsOutwards.Where(door => door.LayerName.Value == wall.LayerName.Value).ToList();

                        foreach (var opening in opositeOpenings)
                        {
                            var izrez = new IzrezVrata();
                            izrez.Room = r;
                            izrez.Width = opening.Passage.Width.Value + opening.DecorativeFacing.WidthLeft.Value + opening.DecorativeFacing.WidthRight.Value;
                            izrez.Height = opening.Passage.Height.Value + opening.DecorativeFacing.WidthTop.Value;
                            izrez.Odmik = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).x;
                            izrez.DebIzreza = 200;
                            // Outward doors are built like inward ones; the only difference is
                            // that Opposite is set.
                            izrez.Opposite = true;
                            var folderNam = t.GetText("Vrata");
                            var fileName = t.GetText("Vrata");

                            izrez.MacName = Path.Combine(Global.Params.MacPath, folderNam, fileName + "1.mac");

                            if (iWall < r.MainWalls.Walls.Count)
                            {
                                izrez.Wall = r.MainWalls.Walls[iWall];
                                izrez.Wall.Izrezi.Add(izrez);
                            }
                        }

                    }

                    if (flex.ROOMELEMENTS.Passages != null)
                    {
                        foreach (var opening in flex.ROOMELEMENTS.Passages.Where(passage => passage.LayerName.Value == wall.LayerName.Value).ToList())
                        {
                            var izrez = new IzrezVrata();
                            izrez.Room = r;
                            // A plain passage has no facing, so its size is taken as it is. An
                            // empty MacName means no macro is placed in the cut-out.
                            izrez.Width = opening.Width.Value;
                            izrez.Height = opening.Height.Value;
                            izrez.Odmik = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).x;
                            izrez.DebIzreza = 200;

                            izrez.MacName = "";

                            if (iWall < r.MainWalls.Walls.Count)
                            {
                                izrez.Wall = r.MainWalls.Walls[iWall];
                                izrez.Wall.Izrezi.Add(izrez);
                            }
                        }

                    }

                    if (flex.ROOMELEMENTS.PassagesWithDecorativeFacing != null)
                    {
                        var passages = flex.ROOMELEMENTS.PassagesWithDecorativeFacing.Where(passage => passage.LayerName.Value == wall.LayerName.Value).ToList();

                        foreach (var opening in passages)
                        {
                            var izrez = new IzrezVrata();
                            izrez.Room = r;
                            // The facing is added the same way as for doors, but the size comes
                            // from PassageSelf.
                            izrez.Width = opening.PassageSelf.Width.Value + opening.DecorativeFacing.WidthLeft.Value + opening.DecorativeFacing.WidthRight.Value;
                            izrez.Height = opening.PassageSelf.Height.Value + opening.DecorativeFacing.WidthTop.Value;
                            izrez.Odmik = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).x;
                            izrez.DebIzreza = 200;
                            izrez.MacName = "";

                            if (iWall < r.MainWalls.Walls.Count)
                            {
                                izrez.Wall = r.MainWalls.Walls[iWall];
                                izrez.Wall.Izrezi.Add(izrez);
                            }
                        }

                    }

                    if (flex.ROOMELEMENTS.WindowFrames != null)
                    {
                        foreach (var opening in flex.ROOMELEMENTS.WindowFrames.Where(window => window.LayerName.Value == wall.LayerName.Value).ToList())
                        {
                            var izrez = new IzrezOkno();
                            izrez.Room = r;
                            izrez.Width = opening.Width.Value;
                            izrez.Height = opening.Height.Value;
                            izrez.Odmik = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).x;
                            // Windows use both coordinates: x gives Odmik along the wall and y
                            // gives OdmikT.
                            izrez.OdmikT = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).y;
                            izrez.DebIzreza = 200;
                            var folderNam = t.GetText("Okna");
                            var fileName = t.GetText("Okno");
                            // The folder and file keys differ here, unlike for doors.
                            izrez.MacName = Path.Combine(Global.Params.MacPath, folderNam, fileName + "1.mac");

                            if (iWall < r.MainWalls.Walls.Count)
                            {
                                izrez.Wall = r.MainWalls.Walls[iWall];
                                izrez.Wall.Izrezi.Add(izrez);
                            }
                        }

                    }


                    if (flex.ROOMELEMENTS.Radiators != null)
                    {
                        var radiators = flex.ROOMELEMENTS.Radiators.Where(radiator => radiator.LayerName.Value == wall.LayerName.Value).ToList();

                        foreach (var radiator in radiators)
                        {
                            var izrez = new IzrezRadiator();
                            izrez.Room = r;
                            izrez.Width = radiator.Width.Value;
                            izrez.Height = radiator.Height.Value;
                            // The depth may be stored negative, so its absolute value is used for
                            // Debelina.
                            izrez.Debelina = Math.Abs(radiator.Depth.Value);
                            izrez.Odmik = ParseFJvalue(radiator.InsertionPointProjectedOnPlane.Value).x;
                            izrez.OdmikT = ParseFJvalue(radiator.InsertionPointProjectedOnPlane.Value).y;

                            if (iWall < r.MainWalls.Walls.Count)
                            {
                                izrez.Wall = r.MainWalls.Walls[iWall];
                                izrez.Wall.Izrezi.Add(izrez);
                            }

                            // A valve is added as a second IzrezRadiator on the same wall.
                            if (radiator.Valve != null)
                            {
                                var izrezValve = new IzrezRadiator();
                                izrezValve.Room = r;
                                izrezValve.Width = radiator.Valve.Width.Value;
                                izrezValve.Height = radiator.Valve.Height.Value;
                                izrezValve.Debelina = Math.Abs(radiator.Valve.Depth.Value);
                                // The valve position is shifted by its full width in x and half
                                // its height in y. For example, x 1000 and width 100 give 900, and
                                // y 300 and height 40 give 280.
                                izrezValve.Odmik = ParseFJvalue(radiator.Valve.PositionInWorldProjectedOnPlane.Value).x - radiator.Valve.Width.Value;
                                izrezValve.OdmikT = ParseFJvalue(radiator.Valve.PositionInWorldProjectedOnPlane.Value).y - radiator.Valve.Height.Value / 2;

                                if (iWall < r.MainWalls.Walls.Count)
                                {
                                    izrezValve.Wall = r.MainWalls.Walls[iWall];
                                    izrezValve.Wall.Izrezi.Add(izrezValve);
                                }

                            }

                        }
                        
                    }

                    if (flex.ROOMELEMENTS.CustomRoomElements != null)
                    {
                        var customElems = flex.ROOMELEMENTS.CustomRoomElements.Where(customElem => customElem.LayerName.Value == wall.LayerName.Value).ToList();

                        foreach (var customElem in customElems)
                        {
                            // Custom room elements reuse IzrezRadiator with their own size, depth
                            // and position, and have no valve.
                            var izrez = new IzrezRadiator();
                            izrez.Room = r;
                            izrez.Width = customElem.Width.Value;
                            izrez.Height = customElem.Height.Value;
                            izrez.Debelina = Math.Abs(customElem.Depth.Value);
                            izrez.Odmik = ParseFJvalue(customElem.InsertionPointProjectedOnPlane.Value).x;
                            izrez.OdmikT = ParseFJvalue(customElem.InsertionPointProjectedOnPlane.Value).y;

                            if (iWall < r.MainWalls.Walls.Count)
                            {
                                izrez.Wall = r.MainWalls.Walls[iWall];
                                izrez.Wall.Izrezi.Add(izrez);
                            }
                        }

                    }


                    // INSTALLATIONSYMBOLS is read from the document root, not from ROOMELEMENTS,
                    // and is matched to the wall by exact layer name.
                    if (flex.INSTALLATIONSYMBOLS != null)
                    {
                        var electricOpenings = flex.INSTALLATIONSYMBOLS.Where(x => x.LayerName.Value == wall.LayerName.Value).ToList();

                        foreach (var opening in electricOpenings)
                        {
                            // Both category spellings are treated alike. Symbols whose category is
                            // neither these nor "sanitary" are skipped.
                            if (opening.Category.Value == "Elektro" || opening.Category.Value == "electrical")
                            { 

                            var izrez = new IzrezElektro();
                            izrez.Room = r;
                            // Electrical symbols get a fixed 60 by 60 cut, 60 deep. With Sredina
                            // set, the offsets are presumably taken as the centre of the cut.
                            izrez.Width = 60;
                            izrez.Height = 60;
                            izrez.DebIzreza = 60; 
                            izrez.Odmik = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).x;
                            izrez.OdmikT = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).y;
                            izrez.Sredina = true;
                            var folderNam = t.GetText("Elektrika");
                            var fileName = t.GetText("Stikalo1x");
                            izrez.MacName = Path.Combine(Global.Params.MacPath, folderNam, fileName + ".mac");

                            if (iWall < r.MainWalls.Walls.Count)
                            {
                                izrez.Wall = r.MainWalls.Walls[iWall];
                                izrez.Wall.Izrezi.Add(izrez);
                            }
                                }
                            else if (opening.Category.Value == "sanitary")
                            {

                                // Sanitary symbols use IzrezVoda with zero width. The macro is
                                // picked from the symbol's name, and any other name leaves MacName
                                // empty.
                                var izrez = new IzrezVoda();
                                izrez.Room = r;
                                izrez.Width = 0;
                                izrez.Odmik = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).x;
                                izrez.OdmikT = ParseFJvalue(opening.InsertionPointProjectedOnPlane.Value).y;
                                var folderNam = t.GetText("Voda");

                                if (opening.Name.Value.Contains("water outlet"))
                                {
                                    // The translated folder name also serves as the file base:
                                    // "water outlet" takes number 2 and "waste pipe" takes number
                                    // 1.
                                    izrez.MacName = Path.Combine(Global.Params.MacPath, folderNam, folderNam +"2.mac");
                                }
                                else if (opening.Name.Value.Contains("waste pipe")) {
                                    izrez.MacName = Path.Combine(Global.Params.MacPath, folderNam, folderNam + "1.mac"); 
                                }
                                else { izrez.MacName = ""; }
                                izrez.MacName2 = "";

                                if (iWall < r.MainWalls.Walls.Count)
                                {
                                    izrez.Wall = r.MainWalls.Walls[iWall];
                                    izrez.Wall.Izrezi.Add(izrez);
                                }
                            }
                        }
                    }
                }

                // The macro is set at z 0, which is why the slope lines above were shifted by
                // -zFloor.
                r.Mac3D.Position.z = 0;

                r.Redraw();
            }

            // Both names are built from the XML path with only the extension changed, so the files
            // must sit beside the XML with the same base name.
            string mslName = System.IO.Path.ChangeExtension(fname, "dwg");
            string prtName = System.IO.Path.ChangeExtension(fname, "prt");
            // A .prt file takes precedence; the .dwg is only tried when no .prt exists.
            if (System.IO.File.Exists(prtName))
            {
                CPlaceMac p = new CPlaceMac();
                p.flags = PlaceMacFlags.REPLACE_PARENT;
                // The insertion is moved down by zFloor of the last floor, so it lines up with the
                // rooms drawn at z 0.
                p.dpt = new CPoint3D(0, 0, -zFloor);
                Megacad.Call.InsertMacro(prtName, null, null, p, 0);
                Megacad.Redraw();

            }
            else
            {

                if (System.IO.File.Exists(mslName))
                {
                    // A point entity is placed at (0,0,-zFloor) while the PrtIns command runs and
                    // is deleted afterwards.
                    CPoint3D dpt = new CPoint3D(0, 0, -zFloor);
                    CMegaPoint point;
                    point = new CMegaPoint();
                    point.ecs = new CMat44(dpt);
                    point.CreateEntity();
                    Megacad.Redraw();

                    // The path is quoted so that a path containing spaces reaches the command as a
                    // single argument.
                    Megacad.Call.MegaCMD("PrtIns " + StringExtension.DoubleQuoted(mslName));

                    point.Delete();
                    Megacad.Redraw();
                }
            }
        }

        /// <summary>
        /// Removes the first and last character of the attribute text, then parses the rest as a
        /// point. A string shorter than two characters makes Substring throw.
        /// </summary>
        private CPoint3D ParseFJvalue(string str)
        {
            str = str.Substring(1, str.Length - 2);
            return CPoint3D.TryParse(str);
        }
    }


    /// <summary>
    /// This is the root type that XmlSettings.ReadFromXmlFile deserializes in the constructor.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FLEXICADXML
    {
        public decimal VERSION { get; set; }

        public decimal RESERVED { get; set; }

        public FLEXICADXMLROOMELEMENTS ROOMELEMENTS { get; set; }

        /// <summary>
        /// XmlArrayItem means the INSTALLATIONSYMBOLS element wraps a list of InstallationSymbol
        /// children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("InstallationSymbol", IsNullable = false)]
        public FJInstallationSymbol[] INSTALLATIONSYMBOLS { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FLEXICADXMLROOMELEMENTS
    {

        /// <summary>
        /// XmlElement with an array maps repeated Floor elements that sit directly under
        /// ROOMELEMENTS without a wrapper. Collections that are absent are null-checked in
        /// ReadRoomData.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Floor")]
        public FJFloor[] Floors { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Ceiling")]
        public FJCeiling[] Ceilings { get; set; }

        /// <summary>
        /// Roof slopes reuse FJCeiling because they carry the same layer name and vertex list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RoofSlope")]
        public FJCeiling[] RoofSlopes { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Wall")]
        public FJWall[] Walls { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("WindowFrame")]
        public FJWindowFrame[] WindowFrames { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("WindowCasement")]
        public FJWindowCasement[] WindowCasements { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PassageWithDecorativeFacing")]
        public FJPassageWithDecorativeFacing[] PassagesWithDecorativeFacing { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Passage")]
        public FJPassage[] Passages { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CustomRoomElement")]
        public FJCustomRoomElement[] CustomRoomElements { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Radiator")]
        public FJRadiator[] Radiators { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Door")]
        public FJDoor[] Doors { get; set; }

        /// <summary>
        /// Outward doors share FJDoor with ordinary doors; only the element name tells them apart.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DoorOutwards")]
        public FJDoor[] DoorsOutwards { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FJFloor
    {

        public FJVector ExtrusionVector { get; set; }

        public FJString LayerName { get; set; }

        public FJDouble Area { get; set; }

        public FJDouble Length { get; set; }

        public FJInt PenColorIndex { get; set; }

        public FJDouble PenWidth { get; set; }

        public FJInt FillColorIndex { get; set; }

        public FJInt SolidFillTransparency { get; set; }

        public FJString ToolTip { get; set; }

        public FJString URL { get; set; }

        /// <summary>
        /// Vertices is a wrapper element holding Vertex children. Each child's Value text is read
        /// by ParseFJvalue.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Vertex", IsNullable = false)]
        public FJVector[] Vertices { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FJVector
    {

        /// <summary>
        /// The coordinates come as one text attribute, which is parsed later rather than during
        /// deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FJString
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FJDouble
    {

        /// <summary>
        /// The number is stored in a Value attribute, which is why the code reads fields such as
        /// Width.Value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FJInt
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FJBool
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FJCeiling
    {

        public FJVector ExtrusionVector { get; set; }

        public FJString LayerName { get; set; }

        public FJDouble Area { get; set; }

        public FJDouble Length { get; set; }

        public FJInt PenColorIndex { get; set; }

        public FJInt PenWidth { get; set; }

        public FJInt FillColorIndex { get; set; }

        public FJInt SolidFillTransparency { get; set; }

        public FJString ToolTip { get; set; }

        public FJString URL { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Vertex", IsNullable = false)]
        public FJVector[] Vertices { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FJWall
    {

        /// <summary>
        /// Wall matching in ReadRoomData goes by list order and layer name, not by WallNumber.
        /// </summary>
        public FJInt WallNumber { get; set; }

        public FJVector InsertionPoint { get; set; }

        public FJVector ExtrusionVector { get; set; }

        public FJString LayerName { get; set; }

        public FJDouble Area { get; set; }

        public FJDouble Width { get; set; }

        public FJDouble Height { get; set; }

        public FJDouble Length { get; set; }

        public FJInt PenColorIndex { get; set; }

        public FJDouble PenWidth { get; set; }

        public FJInt FillColorIndex { get; set; }

        public FJInt SolidFillTransparency { get; set; }

        public FJString ToolTip { get; set; }

        public FJString URL { get; set; }

        /// <summary>
        /// Wall vertices are deserialized but ReadRoomData does not use them; the room walls come
        /// from the floor outline.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Vertex", IsNullable = false)]
        public FJVector[] Vertices { get; set; }
    }

}
