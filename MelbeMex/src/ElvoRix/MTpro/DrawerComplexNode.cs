/*
 * Defines the drawer kind of complex node. Init adds drawer-specific parameters after the base set
 * and marks the node as ComplexTypes.Drawer. The typed properties read those parameters back by
 * name, so their name strings must match the ones used in Init. Helper methods find drawer parts
 * among the child nodes, or step the numeric argument of a formula that contains VAL(.
 */
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Linq;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class DrawerComplexNode : ComplexNode, IDrawer
    {
        /// <summary>
        /// Each accessor looks up its parameter by the name given in Init, and [XmlIgnore] keeps
        /// these typed views out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public ParString MatV
        {
            get
            {
                return Parameters.Get<ParString>("MatV");
            }
        }

        [XmlIgnore]
        public ParFloat OfLon
        {
            get
            {
                return Parameters.Get<ParFloat>("OfLon");
            }
        }

        [XmlIgnore]
        public ParFloat Ins
        {
            get
            {
                return Parameters.Get<ParFloat>("Ins");
            }
        }

        [XmlIgnore]
        public ParString HC
        {
            get
            {
                return Parameters.Get<ParString>("HC");
            }
        }

        [XmlIgnore]
        public ParFloat TipOn
        {
            get
            {
                return Parameters.Get<ParFloat>("TipOn");
            }
        }

        [XmlIgnore]
        public ParFloat TipMot
        {
            get
            {
                return Parameters.Get<ParFloat>("TipMot");
            }
        }

        public DrawerComplexNode()
        {
            Init();
        }


        public DrawerComplexNode(string name) : base(name)
        {
            Init();
        }

        /// <summary>
        /// The copy constructor does not run Init; besides what base(node) does, only Type is
        /// copied here.
        /// </summary>
        public DrawerComplexNode(DrawerComplexNode node) : base(node)
        {
            Type = node.Type;
        }

        public override NodeObject Clone()
        {
            return new DrawerComplexNode(this);
        }

        /// <summary>
        /// base.Init runs first, so the common parameters come before the drawer ones, and Type is
        /// set afterwards so it replaces any type the base may have assigned.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Type = ComplexTypes.Drawer;

            Parameters.Add(new ParString("MatV", LangSupp.MTpro.LoadString("MatV", "Material vodila predala"), ""));

            Parameters.Add(new ParFloat("OfLon", true, LangSupp.MTpro.LoadString("OfLon", "Vzdolžni premik"), 0));
            // The five-argument ParFloat form passes the shared DefBoolCaption caption, which Ins,
            // TipOn and TipMot use as yes/no style flags with a default of 0.
            Parameters.Add(new ParFloat("Ins", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Ins", "Notranji predal"), 0));
            Parameters.Add(new ParString("HC", LangSupp.MTpro.LoadString("HC", "Popravek lukenj"), ""));

            // OffL and OffR have no typed property in this class, so other code must read them
            // from Parameters by name.
            Parameters.Add(new ParFloat("OffL", true, LangSupp.MTpro.LoadString("OffL", "Odmik levo"), 0));
            Parameters.Add(new ParFloat("OffR", true, LangSupp.MTpro.LoadString("OffR", "Odmik desno"), 0));

            Parameters.Add(new ParFloat("TipOn", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("TipOn", "Tip-on"), 0));
            Parameters.Add(new ParFloat("TipMot", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("TipMot", "Tip-motion"), 0));
        }

        /// <summary>
        /// Returns the first ElementNode in Nodes whose Type is DrawerBottom, or null when there is
        /// none, so callers must check for null.
        /// </summary>
        internal ElementNode FindDrawerBottom()
        {
            foreach (var node in Nodes)
            {
                if (node is ElementNode && (node as ElementNode).Type == ElementTypes.DrawerBottom)
                {
                    return node as ElementNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches only DrawerSideLeft, so a node that has only a right side yields null.
        /// </summary>
        internal ElementNode FindDrawerSide()
        {
            foreach (var node in Nodes)
            {
                if (node is ElementNode && (node as ElementNode).Type == ElementTypes.DrawerSideLeft)
                {
                    return node as ElementNode;
                }
            }
            return null;
        }

        /// <summary>
        /// First throws InvalidOperationException when no parameter formula contains "VAL(".
        /// Otherwise only the first match in Parameters order is changed, here by -1.
        /// </summary>
        public void DecreaseVal()
        {
            Parameter param = Parameters.First((p) => p.Formula != null && p.Formula.IndexOf("VAL(") >= 0);
            param.ChangeFormulaFuncVal(-1);
        }

        /// <summary>
        /// Mirrors DecreaseVal with a step of +1, under the same rule that a VAL( formula must
        /// exist.
        /// </summary>
        public void IncreaseVal()
        {
            Parameter param = Parameters.First((p) => p.Formula != null && p.Formula.IndexOf("VAL(") >= 0);
            param.ChangeFormulaFuncVal(1);
        }

    }
}
