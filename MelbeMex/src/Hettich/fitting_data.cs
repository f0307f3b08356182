namespace Hettich
{
    /// <summary>
    /// Root of a Hettich catalogue file (fitting_data), as ImportHettich reads it: the articles
    /// with their general attributes and machining drawings, and the folder tree that gives each
    /// article its category.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class fitting_data
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable = false)]
        public fitting_dataItem[] items { get; set; }

        /// <remarks/>
        public fitting_dataFolder_items folder_items { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataItem
    {
        /// <remarks/>
        public fitting_dataItemGeneral general { get; set; }

        /// <summary>
        /// Missing for articles without drawings.
        /// </summary>
        public fitting_dataItemMachining machining { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint id { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataItemGeneral
    {
        /// <summary>
        /// Named values such as order_id, description and item_picture.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable = false)]
        public fitting_dataWork_groupOperationAttribute[] attributes { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataItemMachining
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("drawing", IsNullable = false)]
        public fitting_dataItemMachiningDrawing[] drawings { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataItemMachiningDrawing
    {
        /// <summary>
        /// Named values of the drawing, such as part_number.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable = false)]
        public fitting_dataWork_groupOperationAttribute[] attributes { get; set; }

        /// <summary>
        /// File name of the drawing, e.g. "abc.dwg".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    /// <summary>
    /// The folder tree: item places an article in a folder, dir is a folder with its parent
    /// (parent_id 0 at the top).
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataFolder_items
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("item")]
        public fitting_dataFolder_itemsItem[] item { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dir")]
        public fitting_dataFolder_itemsDir[] dir { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataFolder_itemsItem
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint id { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint parent_id { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class fitting_dataFolder_itemsDir
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint id { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint parent_id { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }
}
