/*
 * Builds a solid from an element body and the tool bodies made from this node's children,
 * combining them by union, intersection or subtraction. BooleanOperation walks the direct
 * children. Element nodes give their own body. Complex nodes go through HandleComplex and
 * HandleComplexInternal, which recurse through nested complex nodes while a RotationHandler
 * collects their rotations. For subtraction, each tool body's faces and loops are tagged with a
 * path, an Eid and a colour index through a body traversal. All tool bodies are merged into one
 * before a single boolean step with the incoming body.
 */
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class OperationNode : NodeObject
    {
        /// <summary>
        /// Picks the tree icon from Operation; any value other than Sum, Intersect or Subtract
        /// falls to the generic boolean icon.
        /// </summary>
        public override int ImageIndex
        {
            get
            {
                switch (Operation)
                {
                    case Operations.Sum:
                        return (int)GUIManager.IMAGES_MAIN.UNION;
                    case Operations.Intersect:
                        return (int)GUIManager.IMAGES_MAIN.INTERSECTION;
                    case Operations.Subtract:
                        return (int)GUIManager.IMAGES_MAIN.SUBTRACT;
                    default:
                        return (int)GUIManager.IMAGES_MAIN.BOOL_OP;
                }
            }
        }

        public Operations Operation { get; set; }

        /// <summary>
        /// Act and Rwb are looked up by name in Parameters on every access, so they resolve only to
        /// entries that have been added under those names.
        /// </summary>
        [XmlIgnore]
        public ParFloat Act => Parameters.Get<ParFloat>("Act");

        [XmlIgnore]
        public ParFloat Rwb => Parameters.Get<ParFloat>("Rwb");

        public OperationNode()
        {
            Init();
        }

        /// <summary>
        /// Sets Name from Operation through the language lookup. An operation with no case here
        /// only shows a message box and leaves Name as base set it.
        /// </summary>
        public OperationNode(Operations operation) : base("Operacija")
        {
            Init();
            Operation = operation;
            switch (Operation)
            {
                case Operations.Subtract:
                    Name = LangSupp.MTpro.LoadString("Razlika", "Razlika");
                    break;
                case Operations.Sum:
                    Name = LangSupp.MTpro.LoadString("Vsota", "Vsota");
                    break;
                case Operations.Intersect:
                    Name = LangSupp.MTpro.LoadString("Presek", "Presek");
                    break;
                default:
                    MessageBox.Show("Name for operation not defined!");
                    break;
            }
        }

        /// <summary>
        /// Init is not called here; only Operation is copied explicitly.
        /// </summary>
        public OperationNode(OperationNode node) : base(node)
        {
            Operation = node.Operation;
        }

        public override NodeObject Clone() => new OperationNode(this);

        public override CVector3D GetOrigin() => new CVector3D(0, 0, 0);
        public override CVector3D GetRotation() => new CVector3D(0, 0, 0);

        /// <summary>
        /// Both flags are registered with value 1, which BooleanOperation reads through ValueBool,
        /// so a new node is active by default.
        /// </summary>
        private void Init()
        {
            Parameters.Add(new ParFloat("Act", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Act", "Aktivnost"), 1));
            Parameters.Add(new ParFloat("Rwb", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Rwb", "Rotiraj skupaj z obdelovancem"), 1));
        }

        /// <summary>
        /// Climbs Parent links recursively and returns the nearest ancestor that is an ElementNode;
        /// the starting node itself is never tested, and the chain must contain one.
        /// </summary>
        private ElementNode GetFirstParent(NodeObject node)
        {
            if (!(node.Parent is ElementNode))
                return GetFirstParent(node.Parent);
            else
                return node.Parent as ElementNode;
        }

        /// <summary>
        /// A merge-type complex node returns null, so it adds nothing to the tool body. The
        /// collected bodies are merged into one, and an empty list returns null.
        /// </summary>
        private CMegaObj3D HandleComplex(ComplexNode cnode, RotationHandler rotationHandler, CMegaObj3D element, Operations operation)
        {
            if (cnode.Operation == ComplexOperations.MergeOperation)
                return null;

            List<CMegaObj3D> objects = new List<CMegaObj3D>();

            // A MultiplyComplexNode repeats its children on an Xn by Yn by Zn grid. For example,
            // Xn 3, Yn 1, Zn 1 and Xof 50 give X offsets of 0, 50 and 100.
            if (cnode is MultiplyComplexNode)
            {
                var mnode = cnode as MultiplyComplexNode;

                for (int i = 0; i < mnode.Xn.Value; i++)
                {
                    for (int j = 0; j < mnode.Yn.Value; j++)
                    {
                        for (int k = 0; k < mnode.Zn.Value; k++)
                        {
                            var vector = new CVector3D(i * mnode.Xof.Value, j * mnode.Yof.Value, k * mnode.Zof.Value);
                            foreach (var child in cnode.Nodes)
                            {
                                // Children are rebuilt for every cell rather than copied, and each
                                // body's existing transform is cloned, moved by the cell offset
                                // and set back.
                                CMegaObj3D obj = HandleComplexInternal(child, rotationHandler, element, operation);
                                if (obj != null)
                                {
                                    var t = obj.GetBodyTransform().Clone();
                                    t.Move(vector);
                                    obj.SetBodyTransform(t);
                                    objects.Add(obj);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var child in cnode.Nodes)
                {
                    CMegaObj3D obj = HandleComplexInternal(child, rotationHandler, element, operation);
                    if (obj != null)
                        objects.Add(obj);
                }
            }

            if (objects.Count() == 0)
                return null;
            else
                return Megacad.Call.MultiUnite(objects, true, true, null);
        }

        /// <summary>
        /// Turns one child into a body. Element nodes yield their own body, are run through their
        /// child macros when they have any, and then receive the rotations currently held by
        /// rotationHandler. Complex nodes recurse. Returns null when nothing is produced.
        /// </summary>
        private CMegaObj3D HandleComplexInternal(NodeObject n, RotationHandler rotationHandler, CMegaObj3D element, Operations operation)
        {
            CMegaObj3D current = null;

            if (n is ElementNode)
            {
                current = (n as ElementNode).GetMegacadObject();
                if (current == null)
                    return null;

                if (n.Nodes.Count > 0)
                    current = MTproMacro.ProcessMegacadObject(current, n);
                if (current == null)
                    return null;

                if (current != null && operation == Operations.Subtract)
                {
                    var data = new SubAttrData();
                    data.FullPath = n.FullPath;
                    var node = n.FindFirstParentElementWithEId();
                    data.Eid = node.Eid;
                    // Each tagged element increments ColorIndex on the nearest ancestor with an
                    // Eid and stores the new value, so from 0 successive subtraction tools get 1,
                    // 2, 3; the byte cast wraps 255 to 0.
                    data.Index = node.ColorIndex = (byte)(node.ColorIndex + 1);
                    WriteCncDataToObject(current, data);
                }
                rotationHandler.ApplyTo(n, current);
            }
            else
            if (n is ComplexNode)
            {
                // The complex node's rotation is pushed only while its children are processed.
                // RemoveLast runs only when Add reported a push, keeping the stack matched to the
                // current nesting.
                bool added = rotationHandler.Add(n);
                current = HandleComplex(n as ComplexNode, rotationHandler, element, operation);
                if (added) rotationHandler.RemoveLast();
            }
            return current;
        }

        /// <summary>
        /// Traversal callback: writes path, Eid and index only into face and loop sub-entities,
        /// skips other types, and returns 0 for every item.
        /// </summary>
        private static CB_Return cbTraverseAdd(CTrvObjSub trv, object para)
        {
            var custom = para as SubAttrData;
            if (trv.sub != null)
            {
                if (trv.type == TraverseTypes.SubFace || trv.type == TraverseTypes.SubLoop)
                {
                    trv.sub.WriteFullPath(custom.FullPath);
                    trv.sub.WriteEid(custom.Eid);
                    trv.sub.WriteIndex(custom.Index);
                }
            }
            return 0;
        }

        /// <summary>
        /// Passes data as the callback parameter, which cbTraverseAdd receives as para.
        /// </summary>
        public static void WriteCncDataToObject(CMegaObj3D obj, SubAttrData data)
        {
            obj.TraverseBody(0, cbTraverseAdd, data);
        }

        /// <summary>
        /// Returns obj unchanged when Act is off or no child yields a body. Element children are
        /// handled as in HandleComplexInternal but without rotation. Complex children go through
        /// HandleComplex with a fresh RotationHandler seeded with that child.
        /// </summary>
        internal CMegaObj3D BooleanOperation(CMegaObj3D obj, NodeObject node)
        {
            if (!(Act.ValueBool))
                return obj;

            CMegaObj3D result = null;
            List<CMegaObj3D> collection = new List<CMegaObj3D>();

            for (int i = 0; i < node.Nodes.Count; i++)
            {
                CMegaObj3D temp = null;

                if (node.Nodes[i] is ElementNode)
                {
                    NodeObject n = node.Nodes[i];
                    temp = (n as ElementNode).GetMegacadObject();
                    if (n.Nodes.Count > 0)
                        temp = MTproMacro.ProcessMegacadObject(temp, n);

                    if (temp != null && Operation == Operations.Subtract)
                    {
                        var data = new SubAttrData();
                        data.FullPath = node.Nodes[i].FullPath;
                        var node2 = node.Nodes[i].FindFirstParentElementWithEId();
                        data.Eid = node2.Eid;
                        data.Index = node2.ColorIndex = (byte)(node2.ColorIndex + 1);
                        WriteCncDataToObject(temp, data);
                    }
                }
                else
                if (node.Nodes[i] is ComplexNode)
                {
                    var cpr = new RotationHandler();
                    cpr.Add(node.Nodes[i]);
                    temp = HandleComplex(node.Nodes[i] as ComplexNode, cpr, obj, Operation);
                }

                if (temp != null)
                    collection.Add(temp);
            }

            if (collection.Count() == 0)
                return obj;

            CMegaObj3D tempObj = Megacad.Call.MultiUnite(collection, true, true, null);

            // With Rwb on, the merged tool gets the rotation of the first ElementNode above node;
            // ApplyTo is given no node here.
            if (Rwb.ValueBool)
            {
                RotationHandler rwb = new RotationHandler();
                rwb.Add(GetFirstParent(node));
                rwb.ApplyTo(null, tempObj);
            }

            // There is no default case: an unknown Operation leaves result null, so obj is
            // returned.
            switch (Operation)
            {
                case Operations.Sum:
                    result = Obj3D.BodyUnite(tempObj, obj, true, false, null);
                    break;
                case Operations.Intersect:
                    result = Obj3D.BodyIntersect(tempObj, obj, true, false, null);
                    break;
                case Operations.Subtract:
                    result = Obj3D.BodySubtract(tempObj, obj, true, false, null);
                    break;
            }

            // On success obj is disposed, so callers must use the returned body and not keep the
            // one they passed in.
            if (result != null)
            {
                obj.Dispose();
                return result;
            }
            else
                return obj;
        }
    }
}
