/*
 * Represents a dimension node whose settings live as named entries in the inherited Parameters
 * collection. The name-based constructor and the parameterless one call Init to register every
 * entry with its default and localized caption. Each typed property then fetches its entry by that
 * same name on every access. The Ks value is turned into a DimensionAxis by GetAxisFromKs and back
 * by GetKsFromAxis, using the pairs 1 to X, 6 to Y and 4 to Z.
 */
using AlsaZo;
using VelraLin.LanguageSupport;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class DimensionNode : NodeObject, IEid
    {
        /// <summary>
        /// These properties are XmlIgnore and use string keys, so each key and type (ParFloat or
        /// ParString) must match what Init registers; renaming one side alone breaks the lookup.
        /// </summary>
        [XmlIgnore]
        public ParFloat Act => Parameters.Get<ParFloat>("Act");

        [XmlIgnore]
        public ParFloat X1 => Parameters.Get<ParFloat>("X1");

        [XmlIgnore]
        public ParFloat Y1 => Parameters.Get<ParFloat>("Y1");

        [XmlIgnore]
        public ParFloat X2 => Parameters.Get<ParFloat>("X2");

        [XmlIgnore]
        public ParFloat Y2 => Parameters.Get<ParFloat>("Y2");

        [XmlIgnore]
        public ParFloat Z => Parameters.Get<ParFloat>("Z");

        [XmlIgnore]
        public ParFloat Ks => Parameters.Get<ParFloat>("Ks");

        [XmlIgnore]
        public ParFloat OfD => Parameters.Get<ParFloat>("OfD");

        [XmlIgnore]
        public ParFloat FhD => Parameters.Get<ParFloat>("FhD");

        [XmlIgnore]
        public ParString Pref => Parameters.Get<ParString>("Pref");

        [XmlIgnore]
        public ParString Post => Parameters.Get<ParString>("Post");

        [XmlIgnore]
        public ParFloat Lay => Parameters.Get<ParFloat>("Lay");

        [XmlIgnore]
        public ParFloat Grp => Parameters.Get<ParFloat>("Grp");

        [XmlIgnore]
        public ParFloat Rdw => Parameters.Get<ParFloat>("Rdw");

        [XmlIgnore]
        public ParFloat Side => Parameters.Get<ParFloat>("Side");

        [XmlIgnore]
        public ParFloat Mir => Parameters.Get<ParFloat>("Mir");
        
        /// <summary>
        /// UNDEFINED is what GetAxisFromKs returns for any Ks code that it does not map.
        /// </summary>
        public enum DimensionAxis
        {
            X = 0,
            Y = 1,
            Z = 2,
            UNDEFINED = 3
        }

        /// <summary>
        /// The new keyword hides the base Eid, so this property is the one serialized here, subject
        /// to ShouldSerializeEid.
        /// </summary>
        public new uint Eid { get; set; }

        /// <summary>
        /// XmlSerializer reads this ShouldSerialize method: Eid is written only when Root.IsMtsx is
        /// false.
        /// </summary>
        public bool ShouldSerializeEid()
        {
            return !Root.IsMtsx;
        }
        public DimensionNode()
        {
            Init();
        }

        /// <summary>
        /// Reads Ks as an integer. The default Ks of 1 gives X, and 6 gives Y. Any code other than
        /// 1, 6 or 4, such as 2, gives UNDEFINED.
        /// </summary>
        public DimensionNode.DimensionAxis GetAxisFromKs()
        {
            switch (this.Ks.ValueInt)
            {
                case 1:
                    return DimensionAxis.X;
                case 6:
                    return DimensionAxis.Y;
                case 4:
                    return DimensionAxis.Z;
                default:
                    return DimensionAxis.UNDEFINED;
            }
        }

        /// <summary>
        /// Inverse of GetAxisFromKs: UNDEFINED yields -1, which GetAxisFromKs maps back to
        /// UNDEFINED, so all four enum values round-trip.
        /// </summary>
        public static int GetKsFromAxis(DimensionNode.DimensionAxis axis)
        {

            switch (axis)
            {
                case DimensionAxis.X:
                    return 1;
                case DimensionAxis.Y:
                    return 6;
                case DimensionAxis.Z:
                    return 4;
                default:
                    return -1;
            }
        }

        public DimensionNode(string name)
            : base(name)
        {
            Init();
        }
        
        /// <summary>
        /// Init is not called here, so this node's parameters come only from the base copy
        /// constructor.
        /// </summary>
        public DimensionNode(DimensionNode other) : base(other)
        {
        }


        
        /// <summary>
        /// Cloning goes through the copy constructor above, not through Init.
        /// </summary>
        public override NodeObject Clone()
        {
            return new DimensionNode(this);
        }

        public override int ImageIndex
        {
            get { return 24; }
        }

        /// <summary>
        /// Origin and rotation are fixed at zero; the coordinates X1, Y1, X2, Y2 and Z are kept as
        /// parameters and are not reported here.
        /// </summary>
        public override CVector3D GetOrigin()
        {
            return new CVector3D(0, 0, 0);
        }

        public override CVector3D GetRotation()
        {
            return new CVector3D(0, 0, 0);
        }
        
        /// <summary>
        /// Each entry's name string must stay in step with the matching property getter above. Act
        /// defaults to 1, while Rdw, Side and Mir default to 0.
        /// </summary>
        private void Init()
        {
            Parameters.Add(new ParFloat("Act", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Act", "Aktivnost"), 1));
            Parameters.Add(new ParFloat("X1", true, LangSupp.MTpro.LoadString("X1", "Koordinata X1"), (0.0)));
            Parameters.Add(new ParFloat("Y1", true, LangSupp.MTpro.LoadString("Y1", "Koordinata Y1"), (0.0)));
            Parameters.Add(new ParFloat("X2", true, LangSupp.MTpro.LoadString("X2", "Kordinata X2"), (0.0)));
            Parameters.Add(new ParFloat("Y2", true, LangSupp.MTpro.LoadString("Y2", "Koordinata Y2"), (0.0)));
            Parameters.Add(new ParFloat("Z", true, LangSupp.MTpro.LoadString("Z", "Položaj Z"), (0.0)));
            Parameters.Add(new ParFloat("Ks", false, LangSupp.MTpro.LoadString("Ks", "Koordinatni sistem"), 1));
            Parameters.Add(new ParFloat("OfD", true, LangSupp.MTpro.LoadString("OfD2", "Odmik kote od pozicije"), 100));
            Parameters.Add(new ParFloat("FhD", false, LangSupp.MTpro.LoadString("FhD", "Velikost pisave kotiranja"), 35));
            Parameters.Add(new ParString("Pref", LangSupp.MTpro.LoadString("Pref", "Predpona"), ""));
            Parameters.Add(new ParString("Post", LangSupp.MTpro.LoadString("Post", "Pripona"), ""));
            // Lay and Grp take their default from Megacad.Call.InvalidAttribute() rather than a
            // literal.
            Parameters.Add(new ParFloat("Lay", true, LangSupp.MTpro.LoadString("Lay", "Plast"), Megacad.Call.InvalidAttribute()));
            Parameters.Add(new ParFloat("Grp", true, LangSupp.MTpro.LoadString("Grp", "Grupa"), Megacad.Call.InvalidAttribute()));
            Parameters.Add(new ParFloat("Rdw", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Rdw", "Obrni pogled kote"), 0));
            // Side passes the literal "0/1" as its choice caption instead of the localized caption
            // the other 0/1 entries use.
            Parameters.Add(new ParFloat("Side", false, "0/1", LangSupp.MTpro.LoadString("Side", "Stran izdelave"), 0));
            Parameters.Add(new ParFloat("Mir", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Mir", "Druga stran"), 0));
        }
    }
}
