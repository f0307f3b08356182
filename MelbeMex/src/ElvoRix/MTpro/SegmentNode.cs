/*
 * Defines a node for one segment of a multi-segment body, inheriting all ComplexNode parameters
 * and adding a junction-type choice. The choice is stored in the float parameter JType, default 0,
 * and read back as the enum through its integer value.
 */
using System.Xml.Serialization;
using MelbeMex;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public class SegmentNode : ComplexNode
    {
        /// <summary>
        /// tip spoja z drugimi segementi: miter, slant1 ali slant2
        /// </summary>
        [XmlIgnore]
        public MultiSegmentNodeJunctionTypes JunctionType
        {
            get { return (MultiSegmentNodeJunctionTypes)Parameters.Get<ParFloat>("JType").ValueInt; }
            set { Parameters.Get<ParFloat>("JType").Value = (int)value; }
        }

        /// <summary>
        /// Every segment built by this constructor is named "Segment".
        /// </summary>
        public SegmentNode()
            : base("Segment")
        {
        }

        public SegmentNode(SegmentNode node)
            : base(node)
        {
        }

        protected override void Init()
        {
            base.Init();
            Parameters.Add(new ParFloat("JType", false, LanguageSupport.LangSupp.MTpro.LoadString("JTypeCaption", "Miter/Slant1/Slant2"), LanguageSupport.LangSupp.MTpro.LoadString("JType", "Tip spoja med segmentoma"), 0));
            Parameters["JType"].Reserved = false;
        }


    }
}
