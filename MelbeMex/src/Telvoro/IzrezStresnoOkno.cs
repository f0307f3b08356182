/*
 * A roof window is an IzrezOkno with its own Type and with Odmik2, OdmikT, Mirror, Opposite and
 * the four corner trims hidden from the property grid and left out of XML. These overrides are
 * plain auto properties, so values set by the inherited constructors, such as OdmikT 950, are
 * stored in them but not saved. The trims stay 0 unless the string[] constructor sets them.
 */
using System;
using AlsaZo;
using VelraLin.LanguageSupport;
using System.ComponentModel;
using MelbeMex;
using VelraLin;

namespace Telvoro {
    public class IzrezStresnoOkno : IzrezOkno {
        public IzrezStresnoOkno() : base() { }

        public IzrezStresnoOkno(string[] data) : base(data) { }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override double Odmik2 { get; set;}

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override double OdmikT { get; set;}

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override bool Mirror { get; set;}

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override bool Opposite { get; set;}

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override double OdrSD { get; set;}

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override double OdrVD { get; set;}

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override double OdrSL { get ; set;}

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public override double OdrVL { get ; set;}


        public override IzreziTypes Type { get { return IzreziTypes.StresnoOkno; } }

        

    }
}
