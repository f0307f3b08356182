/*
 * Common base for the geometric elements of the node tree: it registers the shared parameters
 * (activity, visibility, position, rotation, coordinate-system code, sizes, type) and leaves
 * InitializeEcs and GetMegacadObject to each subclass. Subclasses fill ElemEcs from those
 * parameters, and the methods here combine the resulting object or matrix with the root node's
 * MTproMac rotation Phi and Position. Other members adjust coordinates when an ancestor
 * ComplexNode is turned by 180 degrees, and collect tool elements from child OperationNode
 * subtrees.
 */
using AlsaZo;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Each parameter property below looks up the parameter that Init registers under the same
    /// name, so a name changed in one place must be changed in the other.
    /// </summary>
    public abstract class ElementNode: NodeObject, IEid
    {
        #region Parameters

        /// <summary>
        /// 1=aktiven(on), 0=neaktiven(off)
        /// </summary>
        [XmlIgnore]
        public ParFloat Act { get { return Parameters.Get<ParFloat>("Act"); } }
        /// <summary>
        /// 1=On, 0=Off
        /// </summary>
        [XmlIgnore]
        public ParFloat Vis { get { return Parameters.Get<ParFloat>("Vis"); } }
        /// <summary>
        /// Izhodišče X
        /// </summary>
        [XmlIgnore]
        public ParFloat X { get { return Parameters.Get<ParFloat>("X"); } }
        /// <summary>
        /// Izhodišče Y
        /// </summary>
        [XmlIgnore]
        public ParFloat Y { get { return Parameters.Get<ParFloat>("Y"); } }
        /// <summary>
        /// Izhodišče Z
        /// </summary>
        [XmlIgnore]
        public ParFloat Z { get { return Parameters.Get<ParFloat>("Z"); } }
        /// <summary>
        /// Rotacija okrog X osi
        /// </summary>
        [XmlIgnore]
        public ParFloat Rx { get { return Parameters.Get<ParFloat>("Rx"); } }
        /// <summary>
        /// Rotacija okrog Y osi
        /// </summary>
        [XmlIgnore]
        public ParFloat Ry { get { return Parameters.Get<ParFloat>("Ry"); } }
        /// <summary>
        /// Rotacija okrog Z osi
        /// </summary>
        [XmlIgnore]
        public ParFloat Rz { get { return Parameters.Get<ParFloat>("Rz"); } }
        /// <summary>
        /// Koordinatni sistem
        /// </summary>
        [XmlIgnore]
        public ParFloat Ks { get { return Parameters.Get<ParFloat>("Ks"); } }
        /// <summary>
        /// Dolžina
        /// </summary>
        [XmlIgnore]
        public ParFloat L { get { return Parameters.Get<ParFloat>("L"); } }
        /// <summary>
        /// Širina
        /// </summary>
        [XmlIgnore]
        public ParFloat W { get { return Parameters.Get<ParFloat>("W"); } }
        /// <summary>
        /// Debelina
        /// </summary>
        [XmlIgnore]
        public ParFloat T { get { return Parameters.Get<ParFloat>("T"); } }
        /// <summary>
        /// Element
        /// </summary>
        [XmlIgnore]
        public ParString Elem { get { return Parameters.Get<ParString>("Elem"); } }
        /// <summary>
        /// Tip elementov
        /// </summary>
        [XmlIgnore]
        public ParFloat ETyp { get { return Parameters.Get<ParFloat>("ETyp"); } }
        /// <summary>
        /// Število segmentov
        /// </summary>
        [XmlIgnore]
        public ParFloat Ref { get { return Parameters.Get<ParFloat>("Ref"); } }

        #endregion Parameters

        /// <summary>
        /// A null result means nothing is to be drawn, and the methods below check for it;
        /// CuboidNode and PrismNode call InitializeEcs from their GetMegacadObject to refresh
        /// ElemEcs first.
        /// </summary>
        public abstract CMegaObj3D GetMegacadObject();
        public abstract void InitializeEcs();

        /// <summary>
        /// Shifts X only when the parent or grandparent ComplexNode has Rz exactly 180.0 and this
        /// element's Ks matches a listed case; only two levels are checked, a PositionNode
        /// grandparent ends the search, and every other case returns X unchanged.
        /// </summary>
        [XmlIgnore] public double TransformedX
        {
            get
            {
                if (Parent == null)
                    return X.Value;

                ComplexNode parent = Parent as ComplexNode;
                if (parent == null)
                    return X.Value;

                // Direct parent turned: with Ks levo_zgoraj, X=500 and L=200 the result is 300,
                // and with desno_spodaj the parent's W is subtracted instead; levo_spodaj_ZX has
                // no case at this level and falls through to X.
                if (parent.Rz.Value == 180.0) // če je ZASUK = 180, x koordinata je parent.X - L
                {
                    if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.desno_spodaj))
                        return X.Value - parent.W.Value;
                    else if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.levo_zgoraj))
                        return X.Value - L.Value;
                }
                else // a pa preverimo ali je predek recimo poravnave ali skupine rotiran za 180
                {
                    if (parent.Parent == null)
                        return X.Value;

                    parent = parent.Parent as ComplexNode;
                    if (parent == null)
                        return X.Value;

                    if (parent is PositionNode)
                        return X.Value;

                    // Grandparent turned: levo_spodaj_ZX mirrors X about the grandparent's X and
                    // also subtracts W, for example grandparent X=1000, X=1200, W=50 gives 1000 -
                    // (200 + 50) = 750.
                    if (parent.Rz.Value == 180.0) // če je ZASUK = 180, x koordinata je parent.X - L
                    {
                        if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.desno_spodaj))
                            return X.Value - parent.W.Value;
                        else if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.levo_zgoraj))
                            return X.Value - L.Value;
                        else if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.levo_spodaj_ZX))
                            return parent.X.Value - (X.Value - parent.X.Value + W.Value);
                    }
                }
                return X.Value;
            }
        }
        /// <summary>
        /// Follows the same two-level pattern as TransformedX, with the parent's D in place of its
        /// W for desno_spodaj and this element's W in place of L for levo_zgoraj.
        /// </summary>
        [XmlIgnore] public double TransformedY
        {
            get
            {
                if (Parent == null)
                    return Y.Value;

                ComplexNode parent = Parent as ComplexNode;
                if (parent == null)
                    return Y.Value;

                if (parent.Rz.Value == 180.0) // če je ZASUK = 180, y koordinata je parent.Y - W
                {
                    if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.desno_spodaj))
                        return Y.Value - parent.D.Value;
                    else if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.levo_zgoraj))
                        return Y.Value - W.Value;
                }
                else // a pa preverimo ali je predek recimo poravnave ali skupine rotiran za 180
                {
                    if (parent.Parent == null)
                        return Y.Value;

                    parent = parent.Parent as ComplexNode;
                    if (parent == null)
                        return Y.Value;

                    if (parent is PositionNode)
                        return Y.Value;

                    // For levo_spodaj_ZX the result is the grandparent's Y minus Y, with no size
                    // term, for example 300 - 120 = 180.
                    if (parent.Rz.Value == 180.0) // če je ZASUK = 180, y koordinata je parent.Y - W
                    {
                        if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.desno_spodaj))
                            return Y.Value - parent.D.Value;
                        else if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.levo_zgoraj))
                            return Y.Value - W.Value;
                        else if (Ks.ValueInt == MtConvert.ToInt(MelbeMex.KoordinatniSistemi.levo_spodaj_ZX))
                            return parent.Y.Value - Y.Value;
                    }
                }
                return Y.Value;
            }
        }

        /// <summary>
        /// Unlike the Transformed properties, this walks every ComplexNode ancestor until the chain
        /// leaves ComplexNode; the first PositionNode ends the search with false, and the first
        /// ancestor with Rz exactly 180.0 gives true.
        /// </summary>
        [XmlIgnore] public bool IsRot180
        {
            get
            {
                if (Parent == null)
                    return false;

                for (ComplexNode parent = Parent as ComplexNode; parent != null; parent = parent.Parent as ComplexNode)
                {
                    if (parent is PositionNode)
                        return false;
                    if (parent.Rz != null && parent.Rz.Value == 180.0)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Serializacija v xml za MTsx datoteko mora biti null
        /// </summary>
        public bool ShouldSerialize_Type()
        {
            // XmlSerializer calls ShouldSerialize_Type for the _Type member, and returning false
            // keeps the Type element out of the written XML.
            return false;
        }
        /// <summary>
        /// Tip objekta glede na ElementTypes
        /// </summary>
        [XmlIgnore]
        public ElementTypes Type
        {
            // The type is kept in the ETyp parameter as a double and truncated through ValueInt
            // before the enum cast; Init sets its default to 30.
            get { return (ElementTypes)Parameters.Get<ParFloat>("ETyp").ValueInt; }
            set { Parameters.Get<ParFloat>("ETyp").Value = (double)value; }
        }
        [XmlElement("Type")] public ElementTypes? _Type = null; // readonly

        public uint Eid { get; set; }

        public bool ShouldSerializeEid()
        {
            // Eid is written to XML only when the root is not an MTsx document.
            return !Root.IsMtsx;
        }

        [XmlIgnore]
        public ushort iID { get; set; }

        /// <summary>
        /// ECS koordinatni sistem
        /// </summary>
        [XmlIgnore]
        public CMat44 ElemEcs { get; protected set; }
        #region Properties
        [XmlIgnore]
        public MelbeMex.Element ElementProperties { get; set; }
        /// <summary>
        /// Barva indexa od elementa
        /// </summary>
        [XmlIgnore]
        public byte ColorIndex { get; set; }
        #endregion Properties

        public ElementNode()
        {
            Init();
        }
        public ElementNode(string name) : base(name)
        {
            Init();
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public ElementNode(ElementNode node) : base(node)
        {
            // This constructor does not call Init; ElemEcs is taken through Clone rather than
            // assigned, Eid is reset to 0 rather than copied, and ElementProperties is assigned
            // directly from the source.
            Type = node.Type;
            ElemEcs = node.ElemEcs.Clone();
            Eid = 0;
            ElementProperties = node.ElementProperties;
        }
        /// <summary>
        /// Called from the default and named constructors; overrides such as PrismNode.Init call
        /// this first and then add their own parameters. Act, Vis and Ks start at 1 and position,
        /// rotation and sizes at 0, so a new element has zero size until L, W and T are set.
        /// </summary>
        protected virtual void Init()
        {
            ElemEcs = new CMat44();

            Parameters.Add(new ParFloat("Act", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Act", "Aktivnost"), 1.0));
            Parameters.Add(new ParFloat("Vis", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Vis", "Vidnost"), 1.0));
            Parameters.Add(new ParFloat("X", true, LangSupp.MTpro.LoadString("X", "Položaj X"), 0.0));
            Parameters.Add(new ParFloat("Y", true, LangSupp.MTpro.LoadString("Y", "Položaj Y"), 0.0));
            Parameters.Add(new ParFloat("Z", true, LangSupp.MTpro.LoadString("Z", "Položaj Z"), 0.0));
            Parameters.Add(new ParFloat("Rx", true, LangSupp.MTpro.LoadString("Rx", "Rotacija okrog x"), 0.0));
            Parameters.Add(new ParFloat("Ry", true, LangSupp.MTpro.LoadString("Ry", "Rotacija okrog y"), 0.0));
            Parameters.Add(new ParFloat("Rz", true, LangSupp.MTpro.LoadString("Rz", "Rotacija okrog z"), 0.0));
            Parameters.Add(new ParFloat("Ks", false, LangSupp.MTpro.LoadString("Ks", "Koordinatni sistem"), 1.0));
            Parameters.Add(new ParFloat("L", false, LangSupp.MTpro.LoadString("L", "Dolžina"), 0.0));
            Parameters.Add(new ParFloat("W", false, LangSupp.MTpro.LoadString("W", "Širina"), 0.0));
            Parameters.Add(new ParFloat("T", false, LangSupp.MTpro.LoadString("T", "Debelina"), 0.0));
            Parameters.Add(new ParString("Elem", "Element", ""));
            Parameters.Add(new ParFloat("Ref", true, LangSupp.MTpro.LoadString("Ref", "Št. segmentov"), 0.0));
            Parameters.Add(new ParFloat("ETyp", true, LangSupp.MTpro.LoadString("ETyp", "ElementTypes"), 30.0));
        }

        /// <summary>
        /// Vrne CMegaObj3D objekt s pravilnim polozajem glede na root (uposteva tudi MTcon parametre)
        /// </summary>
        /// <returns></returns>
        public CMegaObj3D GetTransformedMegacadObject()
        {
            // A null from GetMegacadObject, as CuboidNode and PrismNode give for an inactive or
            // zero-sized element, is passed straight on.
            CMegaObj3D obj = GetMegacadObject();
            if (obj == null)
                return null;

            NodeObject root = Root;
            CMat44 rotationMatrix = new CMat44();
            // Phi is passed to RotateAxisZ as it is, while the element's own angles go through
            // DegToRad; with Phi 0 the matrix is set to identity explicitly.
            if (root.MTproMac.Phi != 0.0)
                rotationMatrix.RotateAxisZ(root.MTproMac.Phi);
            else
                rotationMatrix.SetToIdentity();

            CMat44 movementMatrix = new CMat44();
            CPoint3D translation = root.MTproMac.Position;
            movementMatrix.SetTranslation((double)translation.x, (double)translation.y, (double)translation.z);

            // The object's own ecs is multiplied first by the root rotation and then by the root
            // translation; swapping the two products generally gives a different placement.
            CMat44 matrix = obj.ToAdf().ecs;
            matrix *= rotationMatrix;
            matrix *= movementMatrix;
            
            obj.SetBodyTransform(matrix);

            return obj;
        }

        /// <summary>
        /// Izračuna ecs koordinatni sistem, kot bi ga izračunal megacad, ampak v c#-ju
        /// </summary>
        /// <returns></returns>
        public virtual CMat44 GetManualyComputedEcs()
        {
            CMat44 rotationMatrix = new CMat44();
            if (Root.MTproMac.Phi != 0.0)
                rotationMatrix.RotateAxisZ(Root.MTproMac.Phi);
            else
                rotationMatrix.SetToIdentity();

            CMat44 movementMatrix = new CMat44();
            CPoint3D translation = Root.MTproMac.Position;
            movementMatrix.SetTranslation((double)translation.x, (double)translation.y, (double)translation.z);

            // InitializeEcs is rerun so the result follows the current parameters, which also
            // leaves ElemEcs updated.
            InitializeEcs();
            CMat44 matrix = ElemEcs.Clone();

            // For a cuboid the matrix is moved back from the box centre by half of each size, for
            // example L=100, W=40, T=10 gives MoveRel(-50, -20, -5); any other type shows a
            // message box and keeps the unshifted matrix.
            if (this is CuboidNode)
                matrix.MoveRel(L.Value / -2.0, W.Value / -2.0, T.Value / -2.0);
            else
                MessageBox.Show("Node type not supported!");

            matrix *= rotationMatrix;
            matrix *= movementMatrix;

            return matrix;
        }

        public override CVector3D GetOrigin()
        {
            // Both vectors return the stored values unchanged, so the rotation is in degrees as
            // entered.
            return new CVector3D(this.X.Value, this.Y.Value, this.Z.Value);
        }
        public override CVector3D GetRotation()
        {
            return new CVector3D(this.Rx.Value, this.Ry.Value, this.Rz.Value);
        }

        public bool HasTools()
        {
            // Direct and variant tool lists are joined, and each tool whose GetToolMegacadObject
            // gives null is removed; a node found by both lists appears twice, which does not
            // change the result.
            List<ElementNode> nodes = GetElementTools();
            List<ElementNode> varNodes = GetElementToolsVar();
            nodes.AddRange(varNodes);
            for (int i = 0; i < nodes.Count; i++)
            {
                CMegaObj3D obj = nodes[i].GetToolMegacadObject();
                if (obj == null)
                {
                    nodes.RemoveAt(i);
                    // Stepping i back after RemoveAt makes the loop look again at the element that
                    // moved into the freed index.
                    i--;
                }
            }
            return nodes.Count > 0;
        }

        public List<ElementNode> GetElementTools()
        {
            List<ElementNode> tools = new List<ElementNode>();
            // Only two levels under each OperationNode child are searched: ElementNode children
            // directly, and ElementNode children of a ComplexNode child; deeper nodes are not
            // collected.
            List<NodeObject> opPom = Nodes.Where(n => n is OperationNode).ToList();
            foreach (var n in opPom)
            {
                foreach (NodeObject n1 in n.Nodes)
                {
                    if (n1 is ElementNode)
                        tools.Add(n1 as ElementNode);
                    else if (n1 is ComplexNode)
                        foreach (NodeObject n2 in n1.Nodes)
                        {
                            if (n2 is ElementNode)
                                tools.Add(n2 as ElementNode);
                        }
                }
            }
            return tools;
        }

        /// <summary>
        /// Takes the first child of each complex node under an operation only when that node has
        /// non-reserved parameters. A complex node without children is skipped.
        /// </summary>
        public List<ElementNode> GetElementToolsVar()
        {
            List<ElementNode> tools = new List<ElementNode>();
            List<NodeObject> opPom = Nodes.Where(n => n is OperationNode).ToList();
            foreach (var n in opPom)
            {
                for (int i = 0; i < n.Nodes.Count; i++)
                {
                    if (n.Nodes[i] is ComplexNode)
                    {
                        // variant
                        if (n.Nodes[i].Parameters.Count(par => !par.Reserved) > 0 && n.Nodes[i].Nodes.Count > 0 && n.Nodes[i].Nodes[0] is ElementNode)
                            tools.Add(n.Nodes[i].Nodes[0] as ElementNode);
                    }
                }
            }
            return tools;
        }

        public CMegaObj3D GetToolMegacadObject()
        {
            CMegaObj3D obj = GetMegacadObject();
            if (obj == null)
                return null;

            // The tool object is drawn red with width 5, and its ecs is replaced by a matrix built
            // only from the root's Phi and Position, unlike GetTransformedMegacadObject, which
            // multiplies onto the object's existing ecs.
            obj.attr.rgb = System.Drawing.Color.Red;
            obj.attr.wid = 5;

            CMat44 mat = new CMat44();
            mat.RotateAxisZ(Root.MTproMac.Phi);
            mat.Origin = Root.MTproMac.Position.Clone();
            obj.ecs = mat;

            return obj;
        }
    }
}
