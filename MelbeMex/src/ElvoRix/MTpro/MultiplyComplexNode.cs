/*
 * Defines a complex node that carries repetition settings. Init adds the counts Xn, Yn and Zn with
 * a default of 1, the spacings Xof, Yof and Zof with a default of 0, and a Sep flag, all after the
 * base parameters. Besides cloning, the class converts to and from a plain ComplexNode. Each
 * conversion copies the name, parent, type, operation, the formula and value of each standard
 * parameter, and every non-Reserved parameter, so an existing complex node can be switched to this
 * kind and back.
 */
using VelraLin;
using VelraLin.LanguageSupport;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class MultiplyComplexNode : ComplexNode
    {
        public override int ImageIndex
        {
            get
            {
                return (int)Icons.ComplexMul;
            }
        }

        [XmlIgnore]
        public ParFloat Xn
        {
            get
            {
                return Parameters.Get<ParFloat>("Xn");
            }
        }

        [XmlIgnore]
        public ParFloat Yn
        {
            get
            {
                return Parameters.Get<ParFloat>("Yn");
            }
        }

        [XmlIgnore]
        public ParFloat Zn
        {
            get
            {
                return Parameters.Get<ParFloat>("Zn");
            }
        }

        [XmlIgnore]
        public ParFloat Xof
        {
            get
            {
                return Parameters.Get<ParFloat>("Xof");
            }
        }

        [XmlIgnore]
        public ParFloat Yof
        {
            get
            {
                return Parameters.Get<ParFloat>("Yof");
            }
        }

        [XmlIgnore]
        public ParFloat Zof
        {
            get
            {
                return Parameters.Get<ParFloat>("Zof");
            }
        }

        [XmlIgnore]
        public ParFloat Sep
        {
            get
            {
                return Parameters.Get<ParFloat>("Sep");
            }
        }

        public MultiplyComplexNode()
        {
            Init();
        }


        public MultiplyComplexNode(string name) : base(name)
        {
            Init();
        }

        /// <summary>
        /// Copies Type on top of base(node) and does not call Init.
        /// </summary>
        public MultiplyComplexNode(MultiplyComplexNode node) : base(node)
        {
            Type = node.Type;
        }

        /// <summary>
        /// Does not chain to base(node). It copies the standard parameters of the source one by
        /// one, setting all formulas first and then all values.
        /// </summary>
        public MultiplyComplexNode(ComplexNode node)
        {
            Name = node.Name;
            this.Parent = node.Parent;
            Type = node.Type;
            Operation = node.Operation;
            Act.Formula = node.Act.Formula;
            X.Formula = node.X.Formula;
            Y.Formula = node.Y.Formula;
            Z.Formula = node.Z.Formula;
            Rx.Formula = node.Rx.Formula;
            Ry.Formula = node.Ry.Formula;
            Rz.Formula = node.Rz.Formula;
            Ks.Formula = node.Ks.Formula;
            W.Formula = node.W.Formula;
            D.Formula = node.D.Formula;
            H.Formula = node.H.Formula;
            Info.Formula = node.Info.Formula;

            Act.Value = node.Act.Value;
            X.Value = node.X.Value;
            Y.Value = node.Y.Value;
            Z.Value = node.Z.Value;
            Rx.Value = node.Rx.Value;
            Ry.Value = node.Ry.Value;
            Rz.Value = node.Rz.Value;
            Ks.Value = node.Ks.Value;
            W.Value = node.W.Value;
            D.Value = node.D.Value;
            H.Value = node.H.Value;
            Info.Value = node.Info.Value;

            // Reserved parameters are skipped, since the standard ones are carried over by formula
            // and value above. The Count check only avoids an empty AddRange.
            List<Parameter> parameters = node.Parameters.Where((Parameter p) => { return !p.Reserved; }).ToList();
            if (parameters.Count > 0)
            {
                Parameters.AddRange(parameters);
            }
        }

        /// <summary>
        /// Reverses the conversion above. Xn, Yn, Zn, the offsets and Sep reach the new node only
        /// when they are not Reserved, and are dropped otherwise.
        /// </summary>
        public ComplexNode ToComplexNode()
        {
            ComplexNode node = new ComplexNode();
            node.Name = Name;
            node.Parent = Parent;
            node.Type = Type;
            node.Operation = Operation;
            node.Act.Formula = Act.Formula;
            node.X.Formula = X.Formula;
            node.Y.Formula = Y.Formula;
            node.Z.Formula = Z.Formula;
            node.Rx.Formula = Rx.Formula;
            node.Ry.Formula = Ry.Formula;
            node.Rz.Formula = Rz.Formula;
            node.Ks.Formula = Ks.Formula;
            node.W.Formula = W.Formula;
            node.D.Formula = D.Formula;
            node.H.Formula = H.Formula;
            node.Info.Formula = Info.Formula;

            node.Act.Value = Act.Value;
            node.X.Value = X.Value;
            node.Y.Value = Y.Value;
            node.Z.Value = Z.Value;
            node.Rx.Value = Rx.Value;
            node.Ry.Value = Ry.Value;
            node.Rz.Value = Rz.Value;
            node.Ks.Value = Ks.Value;
            node.W.Value = W.Value;
            node.D.Value = D.Value;
            node.H.Value = H.Value;
            node.Info.Value = Info.Value;

            List<Parameter> parameters = Parameters.Where((Parameter p) => { return !p.Reserved; }).ToList();
            if (parameters.Count > 0)
            {
                node.Parameters.AddRange(parameters);
            }

            return node;
        }

        public override NodeObject Clone()
        {
            return new MultiplyComplexNode(this);
        }

        /// <summary>
        /// Defaults of 1 for the counts and 0 for the spacings describe a single copy with no
        /// offset.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Parameters.Add(new ParFloat("Xn", false, LangSupp.MTpro.LoadString("Xn", "Število X"), 1));
            Parameters.Add(new ParFloat("Yn", false, LangSupp.MTpro.LoadString("Yn", "Število Y"), 1));
            Parameters.Add(new ParFloat("Zn", false, LangSupp.MTpro.LoadString("Zn", "Število Z"), 1));
            Parameters.Add(new ParFloat("Xof", true, LangSupp.MTpro.LoadString("Xof", "Razmik X"), 0));
            Parameters.Add(new ParFloat("Yof", true, LangSupp.MTpro.LoadString("Yof", "Razmik Y"), 0));
            Parameters.Add(new ParFloat("Zof", true, LangSupp.MTpro.LoadString("Zof", "Razmik Z"), 0));
            Parameters.Add(new ParFloat("Sep", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Sep", "Posamezni einfo"), 0));   
        }


    }
}
