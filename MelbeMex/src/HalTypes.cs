using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(Namespace = "hal:icl:01")]
public enum hal_DocTypeVersion
{
    [XmlEnum("01")]
    Item01,
}

[Serializable]
[XmlType(AnonymousType = true, Namespace = "hal:icl:01")]
[GeneratedCode("xsd", "4.0.30319.33440")]
public enum packagePkg_type
{
    general,
}
