/*
 * Defines a tree node that holds a named set of activity, placement, rotation, coordinate-system
 * and size parameters, and groups child nodes under it. Init creates the parameters once in the
 * shared Parameters collection, and the typed properties read them back by name, so the names used
 * in Init and in the getters must match. Derived node types override Init to add their own
 * parameters to the same collection. GetOrigin and GetRotation turn the stored values into
 * vectors. The common-node helpers map a fixed set of group kinds to localized captions and find,
 * or create, direct children by that caption.
 */
using System;
using MelbeMex;
using VelraLin;
using AlsaZo;
using System.Xml.Serialization;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public class ComplexNode : NodeObject
    {
        /// <summary>
        /// Starts at 1 in Init and is carried over by the copy constructor; nothing else in this
        /// class changes it.
        /// </summary>
        public uint LastEid { get; set; }
        /// <summary>
        /// Follows the XmlSerializer ShouldSerialize naming pattern: LastEid is written only for a
        /// top-level node (no Parent) whose Root is not flagged IsMtsx, and is left out of the XML
        /// otherwise.
        /// </summary>
        public bool ShouldSerializeLastEid() { return this.Parent == null && !this.Root.IsMtsx; }
        public override int ImageIndex { get { return 1; } }
        public ComplexTypes Type { set; get; }
        public ComplexOperations Operation { get; set; }


        /// <summary>
        /// 1-aktivnost, 0-neaktivnost
        /// </summary>
        [XmlIgnore]
        public ParFloat Act { get { return Parameters.Get<ParFloat>("Act"); } }
        /// <summary>
        /// položaj x
        /// </summary>
        [XmlIgnore]
        public ParFloat X { get { return Parameters.Get<ParFloat>("X"); } }
        /// <summary>
        /// položaj y
        /// </summary>
        [XmlIgnore]
        public ParFloat Y { get { return Parameters.Get<ParFloat>("Y"); } }
        /// <summary>
        /// položaj z
        /// </summary>
        [XmlIgnore]
        public ParFloat Z { get { return Parameters.Get<ParFloat>("Z"); } }
        /// <summary>
        /// kot rotacije okoli osi x 
        /// </summary>
        [XmlIgnore]
        public ParFloat Rx { get { return Parameters.Get<ParFloat>("Rx"); } }
        /// <summary>
        /// kot rotacije okoli osi y 
        /// </summary>
        [XmlIgnore]
        public ParFloat Ry { get { return Parameters.Get<ParFloat>("Ry"); } }
        /// <summary>
        /// kot rotacije okoli osi z 
        /// </summary>
        [XmlIgnore]
        public ParFloat Rz { get { return Parameters.Get<ParFloat>("Rz"); } }
        /// <summary>
        /// koordinatni sistem (1..6)
        /// </summary>
        [XmlIgnore]
        public ParFloat Ks { get { return Parameters.Get<ParFloat>("Ks"); } }
        /// <summary>
        /// širina w-o
        /// </summary>
        [XmlIgnore]
        public ParFloat W { get { return Parameters.Get<ParFloat>("W"); } }
        /// <summary>
        /// globina d
        /// </summary>
        [XmlIgnore]
        public ParFloat D { get { return Parameters.Get<ParFloat>("D"); } }
        /// <summary>
        /// višina h
        /// </summary>
        [XmlIgnore]
        public ParFloat H { get { return Parameters.Get<ParFloat>("H"); } }

        [XmlIgnore]
        public ParString Info { get { return Parameters.Get<ParString>("Info"); } }

        public ComplexNode()
            : base()
        {
            // Init is virtual and runs from the constructor, so an override in a derived class
            // executes before that class's own constructor body.
            Init();
        }

        public ComplexNode(string name)
            : base(name)
        {
            Init();
        }

        /// <summary>
        /// Init is not called here, so this constructor adds no parameters itself; it copies only
        /// Type, Operation and LastEid.
        /// </summary>
        public ComplexNode(ComplexNode node)
            : base(node)
        {
            this.Type = node.Type;
            this.Operation = node.Operation;
            this.LastEid = node.LastEid;
        }

        public override NodeObject Clone()
        {
            return new ComplexNode(this);
        }

        protected virtual void Init()
        {
            // IsMtsx is cleared on every newly initialized node; ShouldSerializeLastEid reads this
            // flag through Root.
            LastEid = 1;
            IsMtsx = false;
            // Act and Ks are stored as floats with default 1, and every position, rotation and
            // size value starts at 0. Each caption is loaded by key, with the Slovene text as the
            // fallback.
            Parameters.Add(new ParFloat("Act", false, LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LanguageSupport.LangSupp.MTpro.LoadString("Act", "Aktivnost"), 1));
            Parameters.Add(new ParFloat("X", true, LanguageSupport.LangSupp.MTpro.LoadString("X", "Položaj X"), 0));
            Parameters.Add(new ParFloat("Y", true, LanguageSupport.LangSupp.MTpro.LoadString("Y", "Položaj Y"), 0));
            Parameters.Add(new ParFloat("Z", true, LanguageSupport.LangSupp.MTpro.LoadString("Z", "Položaj Z"), 0));
            Parameters.Add(new ParFloat("Rx", true, LanguageSupport.LangSupp.MTpro.LoadString("Rx", "Rotacija okrog x"), 0));
            Parameters.Add(new ParFloat("Ry", true, LanguageSupport.LangSupp.MTpro.LoadString("Ry", "Rotacija okrog y"), 0));
            Parameters.Add(new ParFloat("Rz", true, LanguageSupport.LangSupp.MTpro.LoadString("Rz", "Rotacija okrog z"), 0));
            Parameters.Add(new ParFloat("Ks", false, LanguageSupport.LangSupp.MTpro.LoadString("Ks", "Koordinatni sistem"), 1));
            Parameters.Add(new ParFloat("W", false, LanguageSupport.LangSupp.MTpro.LoadString("W", "Širina"), 0));
            Parameters.Add(new ParFloat("D", false, LanguageSupport.LangSupp.MTpro.LoadString("D", "Globina"), 0));
            Parameters.Add(new ParFloat("H", false, LanguageSupport.LangSupp.MTpro.LoadString("H", "Višina"), 0));
            Parameters.Add(new ParString("Info", LanguageSupport.LangSupp.MTpro.LoadString("Info", "Info"), ""));
        }

        #region get and set po straneh

        /// <summary>
        /// Returns the raw position values; no Ks base or rotation is applied.
        /// </summary>
        public override CVector3D GetOrigin()
        {
            return new CVector3D(X.Value, Y.Value, Z.Value);
        }

        /// <summary>
        /// Returns Rx, Ry and Rz unconverted. The geometry code in the node classes converts them
        /// with DegToRad, so they are in degrees.
        /// </summary>
        public override CVector3D GetRotation()
        {
            return new CVector3D(Rx.Value, Ry.Value, Rz.Value);
        }

        #endregion

        #region Common nodes region
        /// <summary>
        /// Find-or-create by exact, case-sensitive Name among direct children only. A child with
        /// that name that is not a ComplexNode is skipped, and a new ComplexNode is added beside
        /// it.
        /// </summary>
        public ComplexNode AddCommonNode(string name)
        {
            foreach (NodeObject node in this.Nodes)
                if (node is ComplexNode && node.Name == name)
                    return node as ComplexNode;

            return this.Nodes.Add(new ComplexNode(name), false) as ComplexNode;
        }

        /// <summary>
        /// The name is the caption loaded at call time. A group created under one caption text is
        /// therefore not found again if the loaded text later differs.
        /// </summary>
        public ComplexNode AddCommonNode(MTpro.CommonNodeNames defName)
        {
            string name = "";
            switch (defName)
            {
                case CommonNodeNames.Interiors: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Notranjosti", "Notranjosti"); break;
                case CommonNodeNames.Fronts: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Fronte", "Fronte"); break;
                case CommonNodeNames.Drawers: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Predali", "Predali"); break;
                case CommonNodeNames.Bases: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Podnožja", "Podnožja"); break;
                case CommonNodeNames.Worktops: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Pokrivne plošče", "Pokrivne plošče"); break;
                case CommonNodeNames.Doubles: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Podvojitve", "Podvojitve"); break;
            }
            return AddCommonNode(name);
        }

        /// <summary>
        /// Uses the same kind-to-caption mapping as AddCommonNode(CommonNodeNames), so both
        /// switches must stay in step or lookups miss groups that were added. Unlike AddCommonNode,
        /// it never creates a child and returns null when no ComplexNode child matches.
        /// </summary>
        public ComplexNode GetCommonNode(MTpro.CommonNodeNames defName)
        {
            string name = "";
            switch (defName)
            {
                case CommonNodeNames.Interiors: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Notranjosti", "Notranjosti"); break;
                case CommonNodeNames.Fronts: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Fronte", "Fronte"); break;
                case CommonNodeNames.Drawers: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Predali", "Predali"); break;
                case CommonNodeNames.Bases: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Podnožja", "Podnožja"); break;
                case CommonNodeNames.Worktops: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Pokrivne plošče", "Pokrivne plošče"); break;
                case CommonNodeNames.Doubles: name = LanguageSupport.LangSupp.MTpro.LoadString("EW.Podvojitve", "Podvojitve"); break;
            }

            foreach (NodeObject node in this.Nodes)
                if (node is ComplexNode && node.Name == name)
                    return node as ComplexNode;

            return null;
        }
        #endregion
    }
}
