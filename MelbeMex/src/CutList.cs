/*
 * Describes a cut list as XML for XmlSerializer. The root CutList element holds its parts as
 * repeated Part elements directly beneath it, with no wrapper element, plus one Board element and
 * the part and board counts. Every scalar on a part or board is written as an XML attribute rather
 * than a child element.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Xml.Serialization;

/// <summary>
/// NParts and NBoards are independent attributes, and nothing here sets them from the Part array,
/// so whoever fills the object must keep them consistent.
/// </summary>
[Serializable()]
[XmlRoot(Namespace = "", IsNullable = false)]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType = true)]
public class CutList
{
    /// <remarks/>
    [XmlElement("Part")]
    public CutListPart[] Part { get; set; }

    /// <remarks/>
    public CutListBoard Board { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public int NParts { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public int NBoards { get; set; }
}

/// <summary>
/// One requested piece. L, W and qMin are decimals, so attribute text that does not parse as an XML
/// decimal makes deserialization fail.
/// </summary>
[Serializable()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType = true)]
public class CutListPart
{
    /// <remarks/>
    [XmlAttribute()]
    public string id { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public decimal L { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public decimal W { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public decimal qMin { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public int Code { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public byte MatNo { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public byte Grain { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public string IDesc { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public string IIDesc { get; set; }
}

/// <summary>
/// The stock sheet the parts are cut from. Its length, width, material number, thickness and the
/// two trim values are all attributes.
/// </summary>
[Serializable()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType = true)]
public class CutListBoard
{
    /// <remarks/>
    [XmlAttribute()]
    public string id { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public decimal L { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public decimal W { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public byte MatNo { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public decimal Thickness { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public decimal TTrim { get; set; }

    /// <remarks/>
    [XmlAttribute()]
    public decimal LTrim { get; set; }
}
