/*
 * Holds the option flags of each element wizard type in one root object, one small class per type.
 * All classes have public parameterless constructors and public get/set properties, the shape
 * XmlSerializer works with. XmlSerializer calls those constructors before it reads elements, so
 * the defaults set there stay in place for any element missing from the XML. Most flags start
 * false; the constructors switch on a few.
 */
using System.Xml.Serialization;

namespace MTpro
{
    public class SettingsFormElemWizard
    {
        public Notranjost Notranjost { get; set; }
        public ZunFronta ZunFronta { get; set; }
        public NotFronta NotFronta { get; set; }
        public VmesFronta VmesFronta { get; set; }
        public Predal Predal { get; set; }
        public NotPredal NotPredal { get; set; }
        public VerPregrade VerPregrade { get; set; }
        public HorPregrade HorPregrade { get; set; }
        public Podnozje Podnozje { get; set; }
        public PokPlosca PokPlosca { get; set; }
        public Podvojitev Podvojitev { get; set; }


        /// <summary>
        /// The constructor does not set this, so it starts at its type's default.
        /// </summary>
        public ElWizTypes LastType { get; set; }

        /// <summary>
        /// Every group is created here, so neither a fresh instance nor one read from XML that
        /// lacks a group element has a null group.
        /// </summary>
        public SettingsFormElemWizard()
        {
            Notranjost = new Notranjost();
            ZunFronta = new ZunFronta();
            NotFronta = new NotFronta();
            VmesFronta = new VmesFronta();
            Predal = new Predal();
            NotPredal = new NotPredal();
            VerPregrade = new VerPregrade();
            HorPregrade = new HorPregrade();
            Podnozje = new Podnozje();
            PokPlosca = new PokPlosca();
            Podvojitev = new Podvojitev();

        }
    }

    public class Notranjost
    {

        public Notranjost()
        {
            // Only MultySelect starts true; FromBehind and MinDep start false.
            MultySelect = true;
        }

        public bool MultySelect { get; set; }
        public bool FromBehind { get; set; }
        public bool MinDep { get; set; }

    }

    public class ZunFronta
    {
        public ZunFronta()
        {
            // FronteManual starts true in ZunFronta, NotFronta and VmesFronta alike; the
            // multiselect and join flags start false.
            FronteManual = true;
        }

        public bool FromBehind { get; set; }
        public bool FronteManual { get; set; }
        public bool FronteMultiselect { get; set; }
        public bool SelectToJoin { get; set; }

    }

    public class NotFronta
    {
        public NotFronta()
        {
            FronteManual = true;
        }


        public bool FronteManual { get; set; }
        public bool FronteMultiselect { get; set; }
        public bool SelectToJoin { get; set; }
    }

    public class VmesFronta
    {
        public VmesFronta()
        {
            FronteManual = true;
        }


        public bool FronteManual { get; set; }
        public bool FronteMultiselect { get; set; }
        public bool SelectToJoin { get; set; }
    }

    public class Predal
    {
        public bool FromFrontZ { get; set; }
    }

    public class NotPredal
    {
        public NotPredal()
        {
            MultySelect = true;
        }

        public bool MultySelect { get; set; }
        public bool MinDep { get; set; }
    }

    /// <summary>
    /// Has no properties, so it serializes as an empty element.
    /// </summary>
    public class VerPregrade
    {
    }

    public class HorPregrade
    {
    }

    public class Podnozje
    {
        public Podnozje()
        {
            // LiftKorpus is on by default, KeepValue off.
            LiftKorpus = true;
        }


        public bool LiftKorpus { get; set; }
        public bool KeepValue { get; set; }
    }
    public class PokPlosca
    {
        public bool KeepValue { get; set; }
    }

    public class Podvojitev
    {
        public Podvojitev()
        {
            // Left starts true and Right false. They are separate bools, so nothing here stops
            // both from being set.
            Left = true;
        }

        public bool KeepValue { get; set; }
        public bool Left { get; set; }
        public bool Right { get; set; }
    }
}
