using System;
using System.Collections.Generic;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// A supplier's price list links (SUPPLIERS.SUPP_LINKS, as XML): lines "name=TABLE;FIELD;
    /// SuppField" mapping price list columns to supplier link and material fields, and the field
    /// a price lookup searches.
    /// </summary>
    [Serializable]
    public class SettingsSuppLinks
    {
        public List<string> DataLine { get; set; } = new List<string>();
        public List<string> DataLineMaterial { get; set; } = new List<string>();
        public string SearchField { get; set; }

        /// <summary>
        /// The object of type t held in xml; null when xml is empty or not such an object.
        /// </summary>
        public static object DeSerialize(string xml, Type t)
        {
            return XmlSettings.ReadFromXmlString(xml, t);
        }
    }
}
