using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace eRacun
{
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum Agencija
    {
        [XmlEnum("9")]
        Item9,
        [XmlEnum("91")]
        Item91
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum EnotaMere
    {
        ACR,
        AMT,
        APX,
        ASM,
        ASU,
        BTU,
        C0,
        CEL,
        CMK,
        CMT,
        DAY,
        DMT,
        EA,
        FAH,
        FOT,
        GV,
        GLI,
        GRM,
        GWH,
        HLT,
        HUR,
        INH,
        JOU,
        KBA,
        KEL,
        KGM,
        KHZ,
        KJO,
        KTM,
        KVT,
        KWH,
        KWT,
        LNE,
        LTR,
        MAL,
        MAW,
        MGM,
        MHZ,
        MIN,
        MLT,
        MMT,
        MON,
        MTK,
        MTQ,
        MTR,
        MWH,
        NAR,
        NRL,
        ONZ,
        OZA,
        OZI,
        P1,
        PCE,
        PND,
        PTI,
        PTN,
        QAN,
        QTI,
        RTO,
        SEC,
        ST,
        TNE,
        VLT,
        WHR,
        WRD,
        WTT,
        YRD,
        ZP,
        [XmlEnum("59")]
        Item59
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum FunkcijaRacuna
    {
        [XmlEnum("1")]
        Item1,
        [XmlEnum("5")]
        Item5,
        [XmlEnum("7")]
        Item7,
        [XmlEnum("9")]
        Item9,
        [XmlEnum("31")]
        Item31,
        [XmlEnum("43")]
        Item43
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum Identifikator
    {
        A,
        C,
        P
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        FunkcijaRacuna,
        KodaNamena,
        NacinPlacila,
        StevilkaRacuna,
        StroskovnoMesto,
        VrstaRacuna
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType1
    {
        DatumiRacuna,
        GlavaRacuna,
        GlobalniPopusti,
        Lokacije,
        PlacilniPogoji,
        PodatkiPodjetja,
        PoljubnoBesedilo,
        PoljubnoBesediloRazsirjeno,
        PostavkeRacuna,
        PovzetekDavkovRacuna,
        PovzetekZneskovRacuna,
        ReferencniDokumenti,
        Valuta
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum KodaOpisaArtikla
    {
        C,
        F
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum NacinPlacila
    {
        [XmlEnum("0")]
        Item0,
        [XmlEnum("1")]
        Item1,
        [XmlEnum("2")]
        Item2,
        [XmlEnum("3")]
        Item3
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    public enum ReferencniDokumentiVrstaDokumenta
    {
        AAB,
        AAJ,
        AAK,
        AFO,
        AIZ,
        ALL,
        ALO,
        APQ,
        CD,
        CR,
        CT,
        DL,
        DQ,
        IP,
        IV,
        NAD,
        ON,
        PL,
        POR,
        RF,
        SZ,
        VN,
        ZAH
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum SklicPlacila
    {
        PQ
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum TipInstitucije
    {
        PB,
        RB
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum TipOsebe
    {
        AD,
        AP,
        AR,
        GR,
        PD,
        EB,
        ZZZ
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum TipPopusta
    {
        PP,
        VP
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum VrstaArtikla
    {
        CU,
        RC,
        SER
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum VrstaBesedila
    {
        AAI,
        PUR,
        TXD,
        ZZZ
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum VrstaCene
    {
        AAA,
        AAB
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum VrstaDatuma
    {
        [XmlEnum("11")]
        Item11,
        [XmlEnum("35")]
        Item35,
        [XmlEnum("50")]
        Item50,
        [XmlEnum("137")]
        Item137,
        [XmlEnum("263")]
        Item263,
        [XmlEnum("325")]
        Item325,
        [XmlEnum("454")]
        Item454
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum VrstaDatumaPlacilnegaRoka
    {
        [XmlEnum("13")]
        Item13
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public enum VrstaDatumaRoka
    {
        [XmlEnum("5")]
        Item5,
        [XmlEnum("29")]
        Item29
    }
}
