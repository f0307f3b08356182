/*
 * Builds an XML document with an update root that holds params, sheets and rows lists, and writes
 * it to disk. The Ncad constructor seeds a fixed set of params. Callers then add Sheet and Part
 * entries, whose constructors fill default attribute strings, and call Save. Save serializes the
 * document with an empty namespace and rewrites the file's second line so the root element carries
 * a version attribute. It reports failures through message boxes instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using VelraLin;

namespace Cnc3D {
  
  [XmlType("param")]
  public class Param {
    [XmlAttribute("name")]
    public string Name { get; set; }
    [XmlAttribute("value")]
    public string Value { get; set; }

    public Param() { }
    public Param(string name, string value) {
      Name = name;
      Value = value;
    }
  }

  [XmlType("sheet")]
  public class Sheet {
    [XmlAttribute("en")]
    public string En { get; set; }
    [XmlAttribute("name")]
    public string Name { get; set; }
    [XmlAttribute("diml")]
    public string Len { get; set; }
    [XmlAttribute("dimh")]
    public string Wid { get; set; }
    [XmlAttribute("dims")]
    public string Thk { get; set; }
    [XmlAttribute("items")]
    public string Qty { get; set; }
    [XmlAttribute("type")]
    public string Type { get; set; }
    [XmlAttribute("grain")]
    public string Grain { get; set; }

    public Sheet() {
      En = "1";
      Qty = "999";
      Type = "0";
    }
  }

  [XmlType("row")]
  public class Part {
    [XmlAttribute("en")]
    public string En { get; set; }
    [XmlAttribute("name")]
    public string Name { get; set; }
    [XmlAttribute("diml")]
    public string Len { get; set; }
    [XmlAttribute("dimh")]
    public string Wid { get; set; }
    [XmlAttribute("dims")]
    public string Thk { get; set; }
    [XmlAttribute("items")]
    public string Qty { get; set; }
    [XmlAttribute("grain")]
    public string Grain { get; set; }
    [XmlAttribute("type")]
    public string Type { get; set; }
    [XmlAttribute("order")]
    public string Order { get; set; }
    [XmlAttribute("ang")]
    public string Ang { get; set; }
    [XmlAttribute("rct_cut")]
    public string RctCut { get; set; }
    [XmlAttribute("in_isle")]
    public string InIsle { get; set; }
    [XmlAttribute("on_pair")]
    public string OnPair { get; set; }
    [XmlAttribute("edgeT")]
    public string EdgeT { get; set; }
    [XmlAttribute("edgeB")]
    public string EdgeB { get; set; }
    [XmlAttribute("edgeL")]
    public string EdgeL { get; set; }
    [XmlAttribute("edgeR")]
    public string EdgeR { get; set; }

    public Part() {
      En = "1";
      Type = "0";
      Order = "0";
      RctCut = "1";
      InIsle = "0";
      OnPair = "0";
    }
    /// <summary>
    /// Dimensions are formatted with FormatUni(1) and stored as strings. Ang is derived from grain
    /// as 1 - grain, so grain 0 gives "1", grain 1 gives "0" and grain 2 gives "-1".
    /// </summary>
    public Part(string name, double len, double wid, double thk, int qty, int grain) {
      Name = name;
      Len = len.FormatUni(1);
      Wid = wid.FormatUni(1);
      Thk = thk.FormatUni(1);
      Qty = qty.ToString();
      Grain = grain.ToString();
      Ang = (-grain + 1).ToString();
      En = "1";
      Type = "0";
      Order = "0";
      RctCut = "1";
      InIsle = "0";
      OnPair = "0";
    }
  }

  [XmlRoot("update")]
  public class Ncad {
    [XmlArray("params")]
    public List<Param> Parameters { get; set; }
    [XmlArray("sheets")]
    public List<Sheet> Sheets { get; set; }
    [XmlArray("rows")]
    public List<Part> Parts { get; set; }

    /// <summary>
    /// Params are written in the order they are added here, because XmlSerializer emits list items
    /// in list order.
    /// </summary>
    public Ncad() {
      Parameters = new List<Param>();
      Parameters.Add(new Param("unit", "0"));
      Parameters.Add(new Param("works", "1"));
      Parameters.Add(new Param("rctmin", "0"));
      Parameters.Add(new Param("zeta", "1"));
      Parameters.Add(new Param("order", "1"));
      Parameters.Add(new Param("order_sheet", "1"));
      Parameters.Add(new Param("type", "1"));
      Parameters.Add(new Param("color", "1"));
      Parameters.Add(new Param("bLeft", "20"));
      Parameters.Add(new Param("bRight", "20"));
      Parameters.Add(new Param("bBottom", "20"));
      Parameters.Add(new Param("bTop", "20"));
      Parameters.Add(new Param("bInner", "2"));
      Parameters.Add(new Param("direction", "0"));
      Parameters.Add(new Param("corner", "0"));

      Sheets = new List<Sheet>();
      Parts = new List<Part>();
    }

    public void Save(string fileName) {
      XmlSerializer serializer = new XmlSerializer(typeof(Ncad));
      XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
      // Mapping the empty prefix to the empty namespace keeps the xmlns:xsi and xmlns:xsd
      // declarations off the root element.
      namespaces.Add("", "");

      List<string> lines;
      try {
        using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8)) {
          serializer.Serialize(writer, this, namespaces);
          writer.Close();
        }

        // Index 1 is assumed to be the root start tag, because indented serializer output puts the
        // XML declaration alone on the first line. The replacement drops anything the serializer
        // wrote on that line and writes the root with version="1.0".
        lines = File.ReadAllLines(fileName).ToList();
        lines[1] = @"<update version=""1.0"">";
        File.WriteAllLines(fileName, lines, Encoding.UTF8);

      } catch (SystemException exception) {
        if (!Directory.Exists(Path.GetDirectoryName(fileName)))
          MelbeMex.MessageBoxes.ShowError("PathNotExist: " + Path.GetDirectoryName(fileName));
        else
          MelbeMex.MessageBoxes.ShowErrorException(exception);
      }
    }
  }




}
