/*
 * Maps parts of a fitting catalog XML (operations with a transform and name/value attributes, sets
 * of order-id values, sales regions) onto classes that XmlSerializer can fill. ImportHettich turns
 * whole catalogs into CSV files. Each Generate method loads one catalog file as fitting_data
 * through XmlSettings.ReadFromXmlFile and walks its items. For each item it looks up the folder
 * entry to build a hyphen-joined folder path with GetType, reads the order id, description and
 * picture attributes, and appends one column per machining drawing. Execute runs only the
 * drawer-runner export.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using XmlSettings = VelraLin.XmlSettings;
using System.Text;

namespace Hettich
{
    /// <summary>
    /// One operation element: a transform child, a wrapped attribute list, and the type and
    /// sequence_number XML attributes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataWork_groupOperation
    {

        private fitting_dataWork_groupOperationTransform transformField;

        /// <summary>
        /// Because of XmlArrayItem this reads and writes a wrapper element,
        /// &lt;attributes&gt;&lt;attribute .../&gt;...&lt;/attributes&gt;, rather than repeated
        /// elements directly under the operation.
        /// </summary>
        private fitting_dataWork_groupOperationAttribute[] attributesField;

        private string typeField;

        /// <summary>
        /// Stored as a byte, so the XML value must be a whole number from 0 to 255 or
        /// deserialization fails.
        /// </summary>
        private byte sequence_numberField;

        /// <remarks/>
        public fitting_dataWork_groupOperationTransform transform
        {
            get
            {
                return this.transformField;
            }
            set
            {
                this.transformField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable = false)]
        public fitting_dataWork_groupOperationAttribute[] attributes
        {
            get
            {
                return this.attributesField;
            }
            set
            {
                this.attributesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte sequence_number
        {
            get
            {
                return this.sequence_numberField;
            }
            set
            {
                this.sequence_numberField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataWork_groupOperationTransform
    {

        /// <summary>
        /// Every coordinate except orx, ory and orz is paired with a Specified flag. By
        /// XmlSerializer convention the flag is set to true when the attribute is present on read,
        /// and it decides whether the attribute is written on save. A value with its flag false is
        /// left out of the output even if non-zero. The ip/sp/ep groups mix decimal and byte, so a
        /// fractional value in a byte attribute such as ipz or spx makes deserialization fail.
        /// </summary>
        private decimal ipxField;

        /// <summary>
        /// Must be set to true by any code that assigns ipx and wants it serialized; assigning ipx
        /// alone does not set it.
        /// </summary>
        private bool ipxFieldSpecified;

        private decimal ipyField;

        private bool ipyFieldSpecified;

        private byte ipzField;

        private bool ipzFieldSpecified;

        /// <summary>
        /// The orientation attributes have no Specified flag, so they are always written and read
        /// back as 0 when absent from the XML.
        /// </summary>
        private byte orxField;

        private byte oryField;

        private byte orzField;

        /// <summary>
        /// Unlike spy, spx is a byte, so only whole numbers from 0 to 255 are accepted here.
        /// </summary>
        private byte spxField;

        private bool spxFieldSpecified;

        private decimal spyField;

        private bool spyFieldSpecified;

        private byte spzField;

        private bool spzFieldSpecified;

        private byte epxField;

        private bool epxFieldSpecified;

        private decimal epyField;

        private bool epyFieldSpecified;

        private byte epzField;

        private bool epzFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ipx
        {
            get
            {
                return this.ipxField;
            }
            set
            {
                this.ipxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipxSpecified
        {
            get
            {
                return this.ipxFieldSpecified;
            }
            set
            {
                this.ipxFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ipy
        {
            get
            {
                return this.ipyField;
            }
            set
            {
                this.ipyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipySpecified
        {
            get
            {
                return this.ipyFieldSpecified;
            }
            set
            {
                this.ipyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ipz
        {
            get
            {
                return this.ipzField;
            }
            set
            {
                this.ipzField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipzSpecified
        {
            get
            {
                return this.ipzFieldSpecified;
            }
            set
            {
                this.ipzFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte orx
        {
            get
            {
                return this.orxField;
            }
            set
            {
                this.orxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte ory
        {
            get
            {
                return this.oryField;
            }
            set
            {
                this.oryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte orz
        {
            get
            {
                return this.orzField;
            }
            set
            {
                this.orzField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte spx
        {
            get
            {
                return this.spxField;
            }
            set
            {
                this.spxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spxSpecified
        {
            get
            {
                return this.spxFieldSpecified;
            }
            set
            {
                this.spxFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal spy
        {
            get
            {
                return this.spyField;
            }
            set
            {
                this.spyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spySpecified
        {
            get
            {
                return this.spyFieldSpecified;
            }
            set
            {
                this.spyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte spz
        {
            get
            {
                return this.spzField;
            }
            set
            {
                this.spzField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spzSpecified
        {
            get
            {
                return this.spzFieldSpecified;
            }
            set
            {
                this.spzFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte epx
        {
            get
            {
                return this.epxField;
            }
            set
            {
                this.epxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool epxSpecified
        {
            get
            {
                return this.epxFieldSpecified;
            }
            set
            {
                this.epxFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal epy
        {
            get
            {
                return this.epyField;
            }
            set
            {
                this.epyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool epySpecified
        {
            get
            {
                return this.epyFieldSpecified;
            }
            set
            {
                this.epyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte epz
        {
            get
            {
                return this.epzField;
            }
            set
            {
                this.epzField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool epzSpecified
        {
            get
            {
                return this.epzFieldSpecified;
            }
            set
            {
                this.epzFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataWork_groupOperationAttribute
    {

        /// <summary>
        /// Plain name/value pair written as two XML attributes on an attribute element; both stay
        /// null when the attribute is absent.
        /// </summary>
        private string nameField;

        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataSet
    {

        /// <summary>
        /// XmlElement("values") makes this a flat list of repeated &lt;values&gt; elements with no
        /// wrapper; an empty set leaves the array null rather than empty.
        /// </summary>
        private fitting_dataSetValues[] valuesField;

        /// <summary>
        /// The set's name is parsed as an unsigned integer, so a non-numeric or negative name
        /// attribute fails deserialization.
        /// </summary>
        private uint nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("values")]
        public fitting_dataSetValues[] values
        {
            get
            {
                return this.valuesField;
            }
            set
            {
                this.valuesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataSetValues
    {

        /// <summary>
        /// The same two names are mapped twice: these unattributed properties bind to child
        /// elements &lt;main_order_id&gt; and &lt;accessory_order_id&gt;, while main_order_id1 and
        /// accessory_order_id1 bind to XML attributes of the same names. A values element may use
        /// either form or both, and each form lands in its own property.
        /// </summary>
        private uint main_order_idField;

        private string accessory_order_idField;

        /// <summary>
        /// Filled from the main_order_id attribute; it is independent of main_order_id, which reads
        /// the child element.
        /// </summary>
        private uint main_order_id1Field;

        private string accessory_order_id1Field;

        /// <remarks/>
        public uint main_order_id
        {
            get
            {
                return this.main_order_idField;
            }
            set
            {
                this.main_order_idField = value;
            }
        }

        /// <remarks/>
        public string accessory_order_id
        {
            get
            {
                return this.accessory_order_idField;
            }
            set
            {
                this.accessory_order_idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("main_order_id")]
        public uint main_order_id1
        {
            get
            {
                return this.main_order_id1Field;
            }
            set
            {
                this.main_order_id1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("accessory_order_id")]
        public string accessory_order_id1
        {
            get
            {
                return this.accessory_order_id1Field;
            }
            set
            {
                this.accessory_order_id1Field = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataRegion
    {

        /// <summary>
        /// Region keyed by a string id; distribution_channel must fit a byte (0 to 255) and
        /// sales_organization a ushort (0 to 65535), or deserialization fails.
        /// </summary>
        private string idField;

        private string countryField;

        private byte distribution_channelField;

        private ushort sales_organizationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte distribution_channel
        {
            get
            {
                return this.distribution_channelField;
            }
            set
            {
                this.distribution_channelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort sales_organization
        {
            get
            {
                return this.sales_organizationField;
            }
            set
            {
                this.sales_organizationField = value;
            }
        }
    }

    /// <summary>
    /// Each Generate method reads a fixed input path and overwrites a fixed CSV path, keeping no
    /// state between calls.
    /// </summary>
    public class ImportHettich
    {
        /// <summary>
        /// Entry point; produces only F:\HettichAuszugFuhrungen.csv.
        /// </summary>
        public static void Execute()
        {
            GenerateAuszugFuhrungen();
        }

        /// <summary>
        /// Row format is type;id;order_id;description;picture followed by one column per drawing.
        /// For example, folder path "A-B", id 5, order "123", description "X", picture "p.jpg" and
        /// one drawing with part_number "9" named "d.dwg" give "A-B;5;123;X;p.jpg;9 - d.dwg".
        /// </summary>
        private static void GenerateVerbinder()
        {
            fitting_data cat = (fitting_data)XmlSettings.ReadFromXmlFile(@"f:\Hettich2020\Verbinder\Hettich_Beschlagsdaten_Verbindende_Technologie_DE.xml", typeof(fitting_data)); ;

            List<string> list = new List<string>();

            foreach (var item in cat.items)
            {
                // Items with no matching folder entry get an empty first column instead of a path.
                var folderInfo = cat.folder_items.item.FirstOrDefault(f => f.id == item.id);
                string type = "";
                if (folderInfo != null)
                {
                    type = GetType(folderInfo.parent_id, cat);
                }
                // Each of the three lookups dereferences the FirstOrDefault result directly, so
                // every item must carry order_id, description and item_picture attributes or the
                // export stops with a NullReferenceException.
                var orderNumber = item.general.attributes.FirstOrDefault(d => d.name == "order_id").value;
                var description = item.general.attributes.FirstOrDefault(d => d.name == "description").value;
                var picture =
                    item.general.attributes.FirstOrDefault(d => d.name == "item_picture").value;

                var drawings = "";
                // Items without machining get no drawing columns, so rows differ in column count
                // with the number of drawings.
                if (item.machining != null)
                    foreach (var drawing in item.machining.drawings)
                    {
                        // Once an item has drawings, each drawing must carry a part_number
                        // attribute, for the same reason as the item attributes above.
                        var drawNumber =
                            drawing.attributes.FirstOrDefault(a => a.name == "part_number").value;
                        drawings += ";" + drawNumber + " - " + drawing.name;
                    }

                list.Add(
                    $"{type};{item.id};{orderNumber};{description};{picture}{drawings}");
            }

            // WriteAllLines replaces any existing file; Encoding.Default is the system ANSI code
            // page on .NET Framework and UTF-8 on .NET Core and later.
            System.IO.File.WriteAllLines(@"F:\HettichVerbinder.csv", list, System.Text.Encoding.Default);

        }

        /// <summary>
        /// Same row building as GenerateVerbinder, reading the hinge catalog and writing
        /// F:\HettichScharniere.csv.
        /// </summary>
        private static void GenerateScharniere()
        {
            fitting_data cat = (fitting_data)XmlSettings.ReadFromXmlFile(@"f:\Hettich2020\Scharniere\Hettich_Beschlagsdaten_Scharniere_DE.xml", typeof(fitting_data)); ;

            List<string> list = new List<string>();

            foreach (var item in cat.items)
            {
                var folderInfo = cat.folder_items.item.FirstOrDefault(f => f.id == item.id);
                string type = "";
                if (folderInfo != null)
                {
                    type = GetType(folderInfo.parent_id, cat);
                }
                var orderNumber = item.general.attributes.FirstOrDefault(d => d.name == "order_id").value;
                var description = item.general.attributes.FirstOrDefault(d => d.name == "description").value;
                var picture =
                    item.general.attributes.FirstOrDefault(d => d.name == "item_picture").value;

                var drawings = "";
                if (item.machining != null)
                    foreach (var drawing in item.machining.drawings)
                    {
                        var drawNumber =
                            drawing.attributes.FirstOrDefault(a => a.name == "part_number").value;
                        drawings += ";" + drawNumber + " - " + drawing.name;
                    }

                list.Add(
                    $"{type};{item.id};{orderNumber};{description};{picture}{drawings}");
            }

            File.WriteAllLines(@"F:\HettichScharniere.csv", list, System.Text.Encoding.Default);

        }

        /// <summary>
        /// Same row building as GenerateVerbinder, reading the drawer-system catalog and writing
        /// F:\HettichSchubkasten.csv.
        /// </summary>
        private static void GenerateSchubkasten()
        {
            fitting_data cat = (fitting_data)XmlSettings.ReadFromXmlFile(@"f:\Hettich2020\Schubkasten\Hettich_Beschlagsdaten_Schubkastensysteme_DE.xml", typeof(fitting_data)); ;

            List<string> list = new List<string>();

            foreach (var item in cat.items)
            {
                var folderInfo = cat.folder_items.item.FirstOrDefault(f => f.id == item.id);
                string type = "";
                if (folderInfo != null)
                {
                    type = GetType(folderInfo.parent_id, cat);
                }
                var orderNumber = item.general.attributes.FirstOrDefault(d => d.name == "order_id").value;
                var description = item.general.attributes.FirstOrDefault(d => d.name == "description").value;
                var picture =
                    item.general.attributes.FirstOrDefault(d => d.name == "item_picture").value;

                var drawings = "";
                if (item.machining != null)
                    foreach (var drawing in item.machining.drawings)
                    {
                        var drawNumber =
                            drawing.attributes.FirstOrDefault(a => a.name == "part_number").value;
                        drawings += ";" + drawNumber + " - " + drawing.name;
                    }

                list.Add(
                    $"{type};{item.id};{orderNumber};{description};{picture}{drawings}");
            }

            File.WriteAllLines(@"F:\HettichSchubkasten.csv", list, System.Text.Encoding.Default);

        }

        /// <summary>
        /// Differs from the other exports: no folder-path column (type is computed but not
        /// written), a HE_-prefixed order number as the first column, two entity strings replaced
        /// in the description, and drawing columns written as relative .mac paths.
        /// </summary>
        private static void GenerateAuszugFuhrungen()
        {
            fitting_data cat = (fitting_data)XmlSettings.ReadFromXmlFile(@"f:\Hettich2022\Vodila\Hettich_Beschlagsdaten_Auszugsfuehrungen_DE.xml", typeof(fitting_data)); ;

            List<string> list = new List<string>();

            foreach (var item in cat.items)
            {
                var folderInfo = cat.folder_items.item.FirstOrDefault(f => f.id == item.id);
                string type = "";
                if (folderInfo != null)
                {
                    type = GetType(folderInfo.parent_id, cat);
                }
                var orderNumber = item.general.attributes.FirstOrDefault(d => d.name == "order_id").value;
                var description = item.general.attributes.FirstOrDefault(d => d.name == "description").value;
                // The XML parser has already decoded real entities, so this only affects entity
                // text that is still literal in the value. Only these two are rewritten, e.g.
                // "&lt;30 kg" becomes "<30 kg" and "&ge;40" becomes "≥40"; other entity text stays
                // as is.
                description = description.Replace("&lt;", "<");
                description = description.Replace("&ge;", "≥");
                var picture =
                    item.general.attributes.FirstOrDefault(d => d.name == "item_picture").value;

                var drawings = "";
                // PadLeft pads to at least seven characters and never truncates: "12345" gives
                // "HE_0012345", while "12345678" gives "HE_12345678".
                var orderNumberToNewVersion = $"HE_{orderNumber.PadLeft(7, '0')}";
                if (item.machining != null)
                    foreach (var drawing in item.machining.drawings)
                    {
                        var drawNumber =
                            drawing.attributes.FirstOrDefault(a => a.name == "part_number").value;
                        // Replace is case-sensitive and replaces every occurrence, so "abc.dwg"
                        // becomes ";Okovje\Hettich\Vodila\abc.mac" but "abc.DWG" keeps its
                        // extension.
                        drawings += ";Okovje\\Hettich\\Vodila\\" + drawing.name.Replace(".dwg", ".mac");
                    }

                // Example row: "HE_0012345;12345;desc;pic.jpg;Okovje\Hettich\Vodila\abc.mac", with
                // one extra path column per drawing.
                list.Add(
                    $"{orderNumberToNewVersion};{orderNumber};{description};{picture}{drawings}");
            }

            File.WriteAllLines(@"F:\HettichAuszugFuhrungen.csv", list, System.Text.Encoding.Default);

        }

        /// <summary>
        /// Climbs the dir entries from the given folder id to the root and joins their names with
        /// hyphens, root first. Example: id 7 "Slides" with parent 3, and id 3 "Runners" with
        /// parent 0, give "Runners-Slides".
        /// </summary>
        private static string GetType(uint parentID, fitting_data cat)
        {
            string path = "";
            do
            {
                // Every id in the chain must exist in dir, or the next line throws a
                // NullReferenceException. The do-while looks up the starting id even when it is 0,
                // and a parent chain that loops back on itself never ends.
                var folderInfoItem = cat.folder_items.dir.FirstOrDefault(d => d.id == parentID);
                // Prepending builds the path from the root down; the empty check keeps a leading
                // hyphen off the first name found.
                path = folderInfoItem.name + (path == "" ? "" : "-" + path);
                // The loop ends once a folder's parent_id is 0, which marks the top of the tree.
                parentID = folderInfoItem.parent_id;

            } while (parentID > 0);

            return path;
        }
    }
}
