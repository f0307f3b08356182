/*
 * Describes the XML document that KDTdrill fills and hands to the XML serializer: one PANEL header
 * with size, parameters and edge banding, followed by a flat sequence of CAD operation elements.
 * Each operation class carries every possible field. Its ShouldSerialize methods, which
 * XmlSerializer calls per property, pick which fields are written, based on TypeNo alone.
 * Free-form paths add a polymorphic vertex list of points, lines and arcs. Constructors pre-create
 * nested objects, so a caller can assign their fields directly without null checks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using VelraLin;

namespace Cnc3D
{
  // XML FORMAT:
  [XmlRootAttribute(Namespace = "", IsNullable = false)]
  [XmlTypeAttribute(AnonymousType = true)]
  public class KDTPanelFormat
  {
    public KDTPanelFormatPANEL PANEL { get; set; }

    /// <summary>
    /// Marked as XmlElement, so each operation is written as its own CAD element directly under the
    /// root instead of inside a wrapper element; a null array writes no CAD elements.
    /// </summary>
    [XmlElement("CAD")]
    public KDTPanelFormatCAD[] CAD { get; set; }

    // constructor
    public KDTPanelFormat()
    {
      // PANEL is created here so the writer can fill PanelName, Params and Banding straight away;
      // CAD stays null until the writer assigns the finished array.
      PANEL = new KDTPanelFormatPANEL();
    }
  }

  [XmlTypeAttribute(AnonymousType = true)]
  public class KDTPanelFormatPANEL
  {
    public byte CoordinateSystem { get; set; }
    public double PanelLength { get; set; }
    public double PanelWidth { get; set; }
    public double PanelThickness { get; set; }
    public string PanelName { get; set; }
    public object PanelMaterial { get; set; }
    public byte PanelTexture { get; set; }
    public byte PanelQuantity { get; set; }
    public byte Inch { get; set; }

    /// <summary>
    /// Written as a Params element that wraps one Param child per entry.
    /// </summary>
    [XmlArrayItem("Param", IsNullable = false)]
    public KDTPanelFormatPANELParam[] Params { get; set; }

    public KDTPanelFormatPANELBanding Banding { get; set; }

    // constructor
    public KDTPanelFormatPANEL()
    {
      PanelMaterial = string.Empty;
      // Default coordinate system code; KDTdrill never changes it.
      CoordinateSystem = 3;
      // Exactly three slots are pre-filled because KDTdrill writes length, width and thickness
      // into indexes 0, 1 and 2; adding a parameter means growing this array first.
      Params = new KDTPanelFormatPANELParam[3];
      Params[0] = new KDTPanelFormatPANELParam();
      Params[1] = new KDTPanelFormatPANELParam();
      Params[2] = new KDTPanelFormatPANELParam();
      Banding = new KDTPanelFormatPANELBanding();
    }
  }

  [XmlTypeAttribute(AnonymousType = true)]
  public class KDTPanelFormatPANELParam
  {
    /// <summary>
    /// Key, Value and Comment become attributes of each Param element rather than child elements.
    /// </summary>
    [XmlAttributeAttribute]
    public string Key { get; set; }

    [XmlAttributeAttribute]
    public double Value { get; set; }

    [XmlAttributeAttribute]
    public string Comment { get; set; }
  }

  [XmlTypeAttribute(AnonymousType = true)]
  public class KDTPanelFormatPANELBanding
  {
    /// <summary>
    /// One banding material string per edge, written as attributes; a null string leaves its
    /// attribute out.
    /// </summary>
    [XmlAttributeAttribute]
    public string XM { get; set; }

    [XmlAttributeAttribute]
    public string YP { get; set; }

    [XmlAttributeAttribute]
    public string YM { get; set; }

    [XmlAttributeAttribute]
    public string XP { get; set; }
  }

  [XmlTypeAttribute(AnonymousType = true)]
  public class KDTPanelFormatCAD
  {
    // type 1 - vertical hole
    // type 2 - horizontal hole
    // type 3 - vertical line
    // type 4 - vertical arc
    // type 5 - circle
    // type 6 - ?
    // type 7 - free form

    // type 8 - back hole
    // type 13 - back line
    // type 14 - back arc
    // type 15 - back circle
    // type 16 - back ?
    // type 17 - back path

    public byte TypeNo { get; set; }
    /// <summary>
    /// TypeNo and TypeName have no ShouldSerialize method, so they are written for every operation,
    /// as are Depth and Enable.
    /// </summary>
    public string TypeName { get; set; }

    public string X1 { get; set; }
    /// <summary>
    /// XmlSerializer looks for a ShouldSerialize method named after a property and skips that
    /// property when it returns false; X1 and Y1 are written only for types 1, 2 and 8.
    /// </summary>
    public bool ShouldSerializeX1() { return TypeNo == 1 || TypeNo == 2 || TypeNo == 8; }
    public string Y1 { get; set; }
    public bool ShouldSerializeY1() { return TypeNo == 1 || TypeNo == 2 || TypeNo == 8; }
    public string Z1 { get; set; }
    /// <summary>
    /// Z1 is written only for type 2; the other hole types need just X1 and Y1.
    /// </summary>
    public bool ShouldSerializeZ1() { return TypeNo == 2; }

    public string CenterX { get; set; }
    /// <summary>
    /// Circles, front and back, are placed by a center point instead of begin or start points.
    /// </summary>
    public bool ShouldSerializeCenterX() { return TypeNo == 5 || TypeNo == 15; }
    public string CenterY { get; set; }
    public bool ShouldSerializeCenterY() { return TypeNo == 5 || TypeNo == 15; }
    public string CenterZ { get; set; }
    public bool ShouldSerializeCenterZ() { return TypeNo == 5 || TypeNo == 15; }

    public string BeginX { get; set; }
    public bool ShouldSerializeBeginX() { return TypeNo == 3 || TypeNo == 13; }
    public string BeginY { get; set; }
    public bool ShouldSerializeBeginY() { return TypeNo == 3 || TypeNo == 13; }
    public string BeginZ { get; set; }
    public bool ShouldSerializeBeginZ() { return TypeNo == 3 || TypeNo == 13; }

    public string StartX { get; set; }
    public bool ShouldSerializeStartX() { return TypeNo == 4 || TypeNo == 14; }
    public string StartY { get; set; }
    public bool ShouldSerializeStartY() { return TypeNo == 4 || TypeNo == 14; }
    public string StartZ { get; set; }
    public bool ShouldSerializeStartZ() { return TypeNo == 4 || TypeNo == 14; }

    public string EndX { get; set; }
    /// <summary>
    /// End coordinates are shared by lines (3, 13) and arcs (4, 14), which pair them with Begin and
    /// Start coordinates respectively.
    /// </summary>
    public bool ShouldSerializeEndX() { return TypeNo == 3 || TypeNo == 13 || TypeNo == 4 || TypeNo == 14; }
    public string EndY { get; set; }
    public bool ShouldSerializeEndY() { return TypeNo == 3 || TypeNo == 13 || TypeNo == 4 || TypeNo == 14; }
    public string EndZ { get; set; }
    public bool ShouldSerializeEndZ() { return TypeNo == 3 || TypeNo == 13 || TypeNo == 4 || TypeNo == 14; }

    /// <summary>
    /// For circles KDTdrill sets this to 0 when the depth reaches the panel thickness and to 1
    /// otherwise; paths always get 0.
    /// </summary>
    public byte Empty { get; set; }
    public bool ShouldSerializeEmpty() { return TypeNo == 5 || TypeNo == 7 || TypeNo == 17 || TypeNo == 15; }

    public byte Correction { get; set; }
    public bool ShouldSerializeCorrection() { return TypeNo == 3 || TypeNo == 13 || TypeNo == 4 || TypeNo == 14 || TypeNo == 5 || TypeNo == 15 || TypeNo == 7 || TypeNo == 17; }

    public string ToolName { get; set; }
    public bool ShouldSerializeToolName() { return TypeNo == 7 || TypeNo == 17; }

    public double Width { get; set; }
    /// <summary>
    /// Width is written for every line, arc, circle and path type but never for holes, which use
    /// Diameter instead.
    /// </summary>
    public bool ShouldSerializeWidth() { return TypeNo == 3 || TypeNo == 4 || TypeNo == 5 || TypeNo == 7 || TypeNo == 17 || TypeNo == 13 || TypeNo == 14 || TypeNo == 15; }

    public byte Quadrant { get; set; }
    public bool ShouldSerializeQuadrant() { return TypeNo == 2; }
    /// <summary>
    /// Depth has no ShouldSerialize method and is written for every type.
    /// </summary>
    public double Depth { get; set; }
    public byte UseSaw { get; set; }
    public bool ShouldSerializeUseSaw() { return TypeNo == 3 || TypeNo == 13; }
    public double Diameter { get; set; }
    public bool ShouldSerializeDiameter() { return TypeNo == 1 || TypeNo == 2 || TypeNo == 8; }
    public double Radius { get; set; }
    public bool ShouldSerializeRadius() { return TypeNo == 4 || TypeNo == 5 || TypeNo == 14 || TypeNo == 15; }
    /// <summary>
    /// Always written; the constructor defaults it to 1 and KDTdrill never changes it.
    /// </summary>
    public byte Enable { get; set; }
    public byte Direction { get; set; }
    public bool ShouldSerializeDirection() { return TypeNo == 4 || TypeNo == 14; }

    /// <summary>
    /// Each vertex subtype is declared as an allowed array item so the serializer can write a mixed
    /// list; list order is the path order.
    /// </summary>
    [XmlArrayItem(Type = typeof(KDTPanelFormatCADVertexArc))]
    [XmlArrayItem(Type = typeof(KDTPanelFormatCADVertexLine))]
    [XmlArrayItem(Type = typeof(KDTPanelFormatCADVertexPoint))]
    public List<KDTPanelFormatCADVertex> Vertexes { get; set; }
    public bool ShouldSerializeVertexes() { return TypeNo == 7 || TypeNo == 17; }

    public byte Close { get; set; }
    public bool ShouldSerializeClose() { return TypeNo == 7 || TypeNo == 17; }

    // constructor
    public KDTPanelFormatCAD()
    {
      // Every new operation starts enabled.
      Enable = 1;
    }
  }

  /// <summary>
  /// XmlInclude registers the subclasses with the base type, which the serializer needs whenever a
  /// KDTPanelFormatCADVertex reference holds a derived instance.
  /// </summary>
  [XmlInclude(typeof(KDTPanelFormatCADVertexArc))]
  [XmlInclude(typeof(KDTPanelFormatCADVertexPoint))]
  [XmlInclude(typeof(KDTPanelFormatCADVertexLine))]
  public class KDTPanelFormatCADVertex
  {
    public string X1 { get; set; }
    public string Y1 { get; set; }
    public string Z1 { get; set; }
  }

  [XmlTypeAttribute("Point")]
  public class KDTPanelFormatCADVertexPoint : KDTPanelFormatCADVertex { }

  [XmlTypeAttribute("Line")]
  public class KDTPanelFormatCADVertexLine : KDTPanelFormatCADVertex { }

  [XmlTypeAttribute("Arc")]
  public class KDTPanelFormatCADVertexArc : KDTPanelFormatCADVertex
  {
    /// <summary>
    /// Only arc vertices carry a radius and direction code; points and lines consist of just the
    /// end coordinate in X1, Y1, Z1.
    /// </summary>
    public double Radius { get; set; }
    public byte Direction { get; set; }
  }
}
