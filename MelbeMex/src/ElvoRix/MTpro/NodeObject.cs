using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AlsaZo;
using System.Collections;
using System.ComponentModel;
using ElvoRix.SelroDor;
using MelbeMex;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// XmlSerializer can only read or write a subclass stored as NodeObject when it is listed here.
    /// A new node type must also be added to the XmlElement list on Nodes.
    /// </summary>
    [XmlInclude(typeof (DimensionsNode))]
    [XmlInclude(typeof (MacroNode))]
    [XmlInclude(typeof (DimensionNode))]
    [XmlInclude(typeof (UndoNode))]
    [XmlInclude(typeof (DrawerComplexNode))]
    [XmlInclude(typeof (MTconnHinge))]
    [XmlInclude(typeof (CuboidNode))]
    [XmlInclude(typeof (PrismNode))]
    [XmlInclude(typeof (SweepNode))]
    [XmlInclude(typeof (SegmentNode))]
    [XmlInclude(typeof (MultiSegmentNode))]
    [XmlInclude(typeof (ProfilNode))]
    [XmlInclude(typeof (CylinderNode))]
    [XmlInclude(typeof (OperationNode))]
    [XmlInclude(typeof (CutNode))]
    [XmlInclude(typeof (Round3DNode))]
    [XmlInclude(typeof (Chamfer3DNode))]
    [XmlInclude(typeof (ComplexNode))]
    [XmlInclude(typeof (MTconnConnector))]
    [XmlInclude(typeof (WizardDrawerNode))]
    [XmlInclude(typeof (MultiplyComplexNode))]
    [XmlInclude(typeof (DrawerMultiplyComplexNode))]
    [XmlInclude(typeof (PositionNode))]
    [XmlInclude(typeof (MTHandle))]
    [XmlInclude(typeof (MTSilencer))]
    [XmlInclude(typeof (MTLeg))]
    [XmlInclude(typeof (MTShelveHoles))]
    [XmlInclude(typeof (MTInteriorHoles))]
    [XmlInclude(typeof (MTFreeHoles))]
    [XmlInclude(typeof (MTLift))]
    [XmlInclude(typeof (MTLock))]
    [XmlInclude(typeof (MTSliding))]
    public abstract class NodeObject
    {
        [XmlIgnore]
        public bool IsMtsx = false;

        public delegate bool NodeFilter<T>(T node) where T : NodeObject;
        public delegate void NodeObjectVisitor(NodeObject obj);

        [XmlIgnore]
        public static uint CurrentVersion = 1;

        public abstract int ImageIndex
        {
            get;
        }

        public abstract NodeObject Clone();
        public abstract CVector3D GetOrigin();
        public abstract CVector3D GetRotation();

        [XmlIgnore]
        public NodeObject Parent
        {
            get;
            set;
        }

        /// <summary>
        /// Necesario para manejar versiones distintas de Mtpro y que, según la versión, determinados Nodos se manejen
        /// de forma diferente
        /// </summary>
        public uint Version
        {
            get;
            set;
        }

        // Necesario para Xml. Solo será necesario para el nodo raiz.
        public bool ShouldSerializeVersion()
        {
            // XmlSerializer calls ShouldSerializeVersion by naming convention. Only the root
            // writes Version.
            return Parent == null;
        }

        [XmlIgnore]
        public bool IsEncrypted
        {
            get
            {
                return CPmodul != 0;
            }
        }

        public int CPmodul { get; set; }

        public bool ShouldSerializeCPmodul()
        {
            // CPmodul is written only when it is non-zero.
            return IsEncrypted;
        }

        public bool IsChanged
        {
            // "Elem" is excluded here and tracked separately by IsElemKeyChanged.
            get
            {
                if (Parameters != null)
                    foreach (Parameter parameter in Parameters)
                        if (parameter.Name != "Elem" && parameter.Changed)
                            return true;
                return false;
            }
        }

        // Método utilitario para el trato de la modificación de la key elem.
        public bool IsElemKeyChanged
        {
            get
            {
                if (Parameters != null)
                    foreach (Parameter parameter in Parameters)
                        if (parameter.Name == "Elem" && parameter.Changed)
                            return true;
                return false;
            }
        }

        [XmlIgnore]
        public MTproMacro MTproMac { get; set; }

        [Browsable(false)]
        public string Name
        {
            get;
            set;
        }

        public string FullPath
        {
            get
            {
                if (Parent != null)
                    return Parent.FullPath + "." + Name;
                return Name;
            }
        }

        public NodeObject Root
        {
            get
            {
                if (Parent != null)
                    return Parent.Root;
                return this;
            }
        }

        [Browsable(false),
         XmlArrayItem(typeof (ParPpt)),
         XmlArrayItem(typeof (ParString)),
         XmlArrayItem(typeof (ParEnum)),
         XmlArrayItem(typeof (ParFloat))]
        public NodesParameters Parameters { get; set; }

        /// <summary>
        /// With several XmlElement attributes on a collection, each child is written inline as an
        /// element named after its type, without a wrapping element.
        /// </summary>
        [XmlElement(typeof (MTLock)),
         XmlElement(typeof (CylinderNode)),
         XmlElement(typeof (MTSliding)),
         XmlElement(typeof (CutNode)),
         XmlElement(typeof (Round3DNode)),
         XmlElement(typeof (Chamfer3DNode)),
         XmlElement(typeof (MacroNode)),
         XmlElement(typeof (ComplexNode)),
         XmlElement(typeof (DrawerComplexNode)),
         XmlElement(typeof (PrismNode)),
         XmlElement(typeof (MultiplyComplexNode)),
         XmlElement(typeof (DrawerMultiplyComplexNode)),
         XmlElement(typeof (PositionNode)),
         XmlElement(typeof (MTHandle)),
         XmlElement(typeof (MTSilencer)),
         XmlElement(typeof (MTLeg)),
         XmlElement(typeof (MTShelveHoles)),
         XmlElement(typeof (MTInteriorHoles)),
         XmlElement(typeof (CuboidNode)),
         XmlElement(typeof (MTFreeHoles)),
         XmlElement(typeof (MTLift)),
         XmlElement(typeof (ProfilNode)),
         XmlElement(typeof (SweepNode)),
         XmlElement(typeof (SegmentNode)),
         XmlElement(typeof (OperationNode)),
         XmlElement(typeof (MTconnHinge)),
         XmlElement(typeof (MultiSegmentNode)),
         XmlElement(typeof (DimensionsNode)),
         XmlElement(typeof (WizardDrawerNode)),
         XmlElement(typeof (MTconnConnector)),
         XmlElement(typeof (UndoNode)),
         XmlElement(typeof (DimensionNode))]
        public NodesList Nodes { get; set; }

        public NodeObject()
        {
            Init();
        }

        public NodeObject(string name)
        {
            Init();
            Name = name;
        }

        /// <summary>
        /// The copy takes the source's Parent but is not added to that parent's Nodes. Children and
        /// parameters are cloned, while MTproMac is assigned by reference.
        /// </summary>
        public NodeObject(NodeObject node)
        {
            Init();
            Name = node.Name;
            Parent = node.Parent;
            MTproMac = node.MTproMac;

            foreach (NodeObject nObj in node.Nodes)
                Nodes.Add(nObj.Clone(), false);

            foreach (Parameter param in node.Parameters)
                Parameters.Add(param.Clone());
        }

        void Init()
        {
            Parameters = new NodesParameters();
            // The child list is created with this node as its owner.
            Nodes = new NodesList(this);
        }

        // Este método deberá volver a establecer el parámetro Parent establecido a cada uno de los parámetros contenidos en la
        // lista 'Parameters'. Esto será necesario en la deserialización del árbol, ya que el parámetro Parent no se serializa.
        public void SetParametersParent()
        {
            foreach (Parameter parameter in Parameters)
            {
                parameter.Parent = this;
            }
        }

        public bool SetParameterValue(string parameterName, object value)
        {
            Parameter param = Parameters[parameterName];

            // A parameter name that is not found gives null here, and the method returns false
            // without changing anything.
            if (param != null)
            {
                param.Value = value;
                return true;
            }

            return false;
        }

        public static void ChangeRelPathInFormulasOnMove(NodeObject newNode, NodeObject oldNode)
        {
            ChangeRelPathInFormulasOnMoveInternal(newNode, oldNode, oldNode);
        }

        /// <summary>
        /// Propagar cambios en las fórmulas cuando
        /// 1. Se mueve el nodo dentro del árbol de objetos donde se encuentran
        /// 2. De esta sección de árbol se obtienen valores de una fórmula que existía previamente con su ruta relativa
        ///     2.1 Se substituye esta ruta en las fórmulas existentes con la ruta relativa del nuevo árbol
        /// </summary>
        /// <param name="newNode"></param>
        /// <param name="oldNode"></param>
        public static void ChangeRelPathInFormulasOnMoveInternal(NodeObject newNode, NodeObject oldNode, NodeObject oldMoveRoot)
        {
            Remap(newNode, oldNode, oldMoveRoot);

            // Recursivo
            for (var i = 0; i < newNode.Nodes.Count; i++)
            {
                var newChild = newNode.Nodes[i];
                var oldChild = oldNode.Nodes[i];
                ChangeRelPathInFormulasOnMoveInternal(newChild, oldChild, oldMoveRoot);
            }
        }

        /// <summary>
        /// Formulas are matched by position: parameter i of oldNode is assumed to be parameter i of
        /// newNode, so newNode must be a copy of oldNode with its parameters in the same order.
        /// Both nodes get their parameters' Parent set first, because Parent is not serialized and
        /// the formula code works from each parameter's owner.
        /// </summary>
        static void Remap(NodeObject newNode, NodeObject oldNode, NodeObject oldMoveRoot)
        {
            newNode.SetParametersParent();
            oldNode.SetParametersParent();

            var newParams = newNode.Parameters;
            var oldParams = oldNode.Parameters;

            for (var paramIndex = 0; paramIndex < oldParams.Count; paramIndex++)
            {
                var oldParam = oldParams[paramIndex];
                if (string.IsNullOrWhiteSpace(oldParam.Formula))
                    continue;

                var components = Parameter.ExtractFormulaComponents(oldParam);

                if (components == null || components.Count < 1)
                    continue;

                var newParam = newParams[paramIndex];
                var formula = oldParam.Formula;

                foreach (var component in components)
                {
                    var componentName = component;
                    if (component.Contains("."))
                    {
                        // The node part keeps its trailing dot, so "..Side.Width" gives "..Side.",
                        // and GetRelPathNode drops that dot. Components without a dot are left
                        // unchanged.
                        componentName = component.Substring(0, component.LastIndexOf('.') + 1);
                        var componentNode = oldNode.GetRelPathNode(componentName);
                        if (componentNode != null)
                        {
                            bool moveBranchOwnNode = false;
                            // Walks up from the referenced node to see whether it lies inside the
                            // branch being moved. If it does, its path from the old node is still
                            // valid after the move. Otherwise the path is recomputed from the new
                            // position.
                            for (var parent = componentNode; parent != null; parent = parent.Parent)
                            {
                                if (parent == oldMoveRoot)
                                {
                                    moveBranchOwnNode = true;
                                    break;
                                }
                            }

                            // Para poder gestionar también nombres con separadores en el mismo path
                            var paramName = component;
                            if (component.Contains('.'))
                            {
                                var paramNameIndex = component.LastIndexOf('.');
                                paramName = component.Substring(paramNameIndex + 1, component.Length - paramNameIndex - 1);
                            }
                            var relativePath = "";
                            if (moveBranchOwnNode) // se mueve dentro de su propia rama
                            {
                                relativePath = oldNode.RelPathTo(componentNode, false);
                            }
                            else
                            {
                                relativePath = newNode.RelPathTo(componentNode);
                            }

                            // String.Replace changes every occurrence of the bracketed component
                            // in the formula. A dot is added only when the path does not already
                            // end in one; for example "..Side" and "Width" give "[..Side.Width]".
                            formula = formula.Replace("[" + component + "]", "[" + relativePath + (relativePath.EndsWith(".") ? "" : ".") + paramName + "]");
                        }
                    }
                }

                newParam.Formula = formula;
            }
        }

        public void Visit(NodeObjectVisitor visitor)
        {
            visitor(this);
            if (Nodes != null && Nodes.Count > 0)
            {
                foreach (NodeObject node in Nodes)
                {
                    node.Visit(visitor);
                }
            }
        }

        public bool IsEncryptedOrContainsEncryptedChild()
        {
            // FirstOrNull starts at this node, so the node itself is included.
            return this.FirstOrNull<NodeObject>((node) => node.IsEncrypted) != null;
        }

        public bool IsEncryptedOrHasEncryptedParent()
        {
            if (IsEncrypted) return true;
            return GetParent<NodeObject>((parent) => parent.IsEncrypted) != null;
        }

        public bool IsBranchActive()
        {
            // Only ancestors are checked, not this node. Ancestors without an "Act" parameter are
            // ignored, and the branch is inactive as soon as one ancestor has Act false.
            NodeObject branch = this.GetParent<NodeObject>(node =>
            {
                if (node.Parameters.Contains("Act"))
                {
                    var param = node.Parameters.Get<ParFloat>("Act");
                    return !param.ValueBool;
                }
                return false;
            });

            return branch == null;
        }

        public int GetFirstValidCPmodule()
        {
            // Only positive values count here, while IsEncrypted treats any non-zero value as
            // encrypted. The first match in pre-order wins, and it can be this node.
            NodeObject cpNode = this.FirstOrNull<NodeObject>((node) => node.CPmodul > 0);
            if (cpNode != null)
            {
                return cpNode.CPmodul;
            }
            return 0;
        }

        /// <summary>
        /// Mtrpoxml was serialized without references (or only with backward references). This update the current instance references
        /// to get a fully referenced structure. Called after deserialization.
        /// </summary>
        /// <param name="parent"></param>
        public void RebuildParent(NodeObject parent)
        {
            // Called on the root with null after deserialization, because Parent is not
            // serialized.
            Parent = parent;
            foreach (NodeObject child in Nodes)
            {
                child.RebuildParent(this);
            }
        }

        /// <summary>
        ///     Hace las modificaciones necesarias para que el árbol de NodeObjects se corresponda con la última
        ///     estructura aceptada. Habitualmente por algún cambio de requerimientos o simplemente optimización del árbol.
        /// </summary>
        public void UpgradeNodesStructure()
        {
            // Version 0 is also what a file without a Version element deserializes to.
            if (Version < 1)
            {
                CopyTypeToETyp(this);
            }

            Root.Version = NodeObject.CurrentVersion;
        }

        /// <summary>
        /// Cada fichero mtsx tiene asociado las versiones de MtPro, ElvoRix ... con la que ha sido creada. Durante el tratamiento de la conversión
        /// puede ser interesante poder modificar la estructura del fichero para amoldarse a las nuevas versiones. La sección de ElementNodes
        /// hasta la versión 1 es idéntica a la actual, salvo por el campo 'eTyp' que en la versión 1 a sido fusionado con el 'Type' existente. Esto ha sido 
        /// necesario por la integración con el Pedido que tiene una sólo el campo eTyp para determinar el tipo de Elemento.
        /// Esta función modifica todo el árbol de objetos partiendo desde el NodeObject. Habitualmente desde la raíz del árbol.
        /// </summary>
        /// <param name="obj"></param>
        void CopyTypeToETyp(NodeObject obj)
        {
            // Sólo interese la copia en el caso de Elementos normales.
            if (obj is ElementNode)
            {
                // Every ElementNode is expected to carry an "ETyp" parameter. The enum value is
                // stored as its integer.
                obj.Parameters.Get<ParFloat>("ETyp").Value = (int)(obj as ElementNode)._Type.Value;
            }

            foreach (NodeObject node in obj.Nodes)
            {
                CopyTypeToETyp(node);
            }
        }

        public void ResetChanged()
        {
            if (Parameters != null)
                foreach (Parameter parameter in Parameters)
                    parameter.Changed = false;
        }

        /// <summary>
        /// Updates the parent of an object and opdates the parent tree node
        /// </summary>
        /// <param name="node"></param>
        public void UpdateParent(TreeNode node)
        {
            // Relies on each tree node's Tag holding its NodeObject, as ToTreeNode sets it. A
            // top-level tree node has no parent, so nothing changes.
            UpdateParent(node.Parent != null ? node.Parent.Tag as NodeObject : null);
        }

        void UpdateParent(NodeObject parent)
        {
            if (parent == null) return;
            Parent = parent;
            Parent.Nodes.Add(this, false);
        }

        public override string ToString()
        {
            return Name + ": " + base.ToString();
        }

        public TreeNode ToTreeNode()
        {
            return new TreeNode(Name, ImageIndex, ImageIndex)
            {
                Tag = this
            };
        }

        public TreeNode ToTreeNodeRecursive()
        {
            TreeNode treeNode = new TreeNode(Name) {Tag = this};
            TreeIO.NodeToTree(this, treeNode);
            return treeNode;
        }

        /// <summary>
        /// References to this node in formulas are replaced with their current values before
        /// detaching, while Root can still be reached through Parent. Parent must not be null, so a
        /// root node cannot be removed this way.
        /// </summary>
        public void Remove(bool replaceFormulaReferencesWithValue = true)
        {
            if (replaceFormulaReferencesWithValue)
            {
                ParametersSolver.SetPartsInFormulasCurrentValue(this, Root);
            }

            Parent.Nodes.Remove(this);
        }

        public void Rename(string newName)
        {
            // Formulas are updated before Name changes, while the old FullPath still identifies
            // this node.
            ParametersSolver.RenamePartsInFormulas(this, newName, Root);
            Name = newName;
        }

        public void ReplaceParameter(Parameter parameter, Parameter replacement)
        {
            // Parent is set so the solver can resolve the old parameter's path before its formulas
            // are renamed.
            parameter.Parent = this;
            ParametersSolver.RenameParameterInFormulas(parameter, replacement.Name);

            replacement.Parent = this;
            replacement.Value = parameter.Value;
            replacement.Formula = parameter.Formula;

            ((List<Parameter>)Parameters)[Parameters.IndexOf(parameter)] = replacement;
        }

        /// <summary>
        /// Búsqueda más precisa que la identificación posicional (job[2].id[2]...)
        /// ya que es posible que haya datos incompletos en la especificación de
        /// cierre de cuerpo en el modelo
        /// </summary>
        /// <param name="eid">The id of node</param>
        /// <returns></returns>
        public NodeObject GetNode(uint eid)
        {
            // Eid 0 means no id, so it never matches.
            if(eid == 0) { return null; }
            NodeObject result;
            foreach (NodeObject node in Nodes)
            {
                if (node is ElementNode)
                {
                    if ((node as ElementNode).Eid == eid) 
                        result = node as ElementNode;
                    else
                    {
                        NodeObject childNode = node.GetNode(eid);
                        if (childNode == null) { continue; }
                        result = childNode;
                    }
                }
                else if (node is MTconnConnector)
                {
                    if ((node as MTconnConnector).Eid == eid)
                        result = node as MTconnConnector;
                    else
                    {

                        if (node.Nodes != null && node.Nodes.Count > 0)
                        {
                            foreach (NodeObject subNode in node.Nodes)
                            {
                                if (subNode is MTconnConnector)
                                {
                                    if ((subNode as MTconnConnector).Eid == eid)
                                        return subNode as MTconnConnector;
                                    else
                                    {
                                        NodeObject subSubNode = subNode.GetNode(eid);
                                        if(subSubNode != null)
                                            return subSubNode;
                                    }
                                }
                            }
                        }
                        continue;
                    }
                }
                else if (node is HoleNode)
                {
                    if ((node as HoleNode).Eid == eid) result = node as HoleNode;
                    else continue;
                }
                else if (node is DimensionsNode)
                {
                    if ((node as DimensionsNode).Eid == eid) result = node as DimensionsNode;
                    else continue;
                }
                else if (node is DimensionNode)
                {
                    if ((node as DimensionNode).Eid == eid) result = node as DimensionNode;
                    else continue;
                }
                else if (node is MacroNode)
                {
                    if ((node as MacroNode).Eid == eid) result = node as MacroNode;
                    else continue;
                }
                else
                {
                    NodeObject subNode = node.GetNode(eid);
                    if (subNode != null) result = subNode;
                    else continue;
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Identify node from full path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public NodeObject GetFullPathNode(string path)
        {
            // A leading dot marks a relative path, which this method rejects. A leading root name
            // is dropped, and the first remaining segment is looked up among this node's own
            // children. For example, "Cab.Side.Hinge" on a root named "Cab" starts from "Side".
            if (path.StartsWith(".")) return null;
            string[] pathItems = path.Split('.');
            if (pathItems[0] == Root.Name) pathItems = pathItems.Skip(1).ToArray();
            if (pathItems.Length == 0) return null;
            NodeObject node = null;
            for (int i = 0; i < Nodes.Count; i++)
            {
                if (Nodes[i].Name == pathItems[0])
                {
                    node = Nodes[i];
                    break;
                }
            }
            if (node == null) return null;
            for (int i = 1; i < pathItems.Length; i++)
            {
                NodeObject next = null;
                for (int j = 0; j < node.Nodes.Count; j++)
                {
                    if (node.Nodes[j].Name == pathItems[i])
                    {
                        next = node.Nodes[j];
                        break;
                    }
                }
                // Only the last segment may go unmatched: callers such as
                // ParametersSolver.UpdatePartsInFormulasOnPaste pass a node path followed by a
                // parameter name, and get the node that holds it.
                if (next == null) return i == pathItems.Length - 1 ? node : null;
                node = next;
            }
            return node;
        }

        /// <summary>
        /// Node will be found by relative path (for example, '.job.id', '.id', 'id', '..id').
        /// </summary>
        /// <param name="relPath"></param>
        /// <returns></returns>
        public NodeObject GetRelPathNode(string relPath)
        {
            // Each leading dot moves up one level. For example, "id" is a child of this node,
            // ".id" is a sibling and "..id" is a child of the grandparent. Climbing past the root
            // returns null, and dots with nothing after them return the ancestor that was reached.
            NodeObject node = this;
            while (relPath.StartsWith("."))
            {
                if (node == null) return null;
                node = node.Parent;
                relPath = relPath.Remove(0, 1);
            }
            if (node == null) return null;
            if (relPath == "") return node;

            // Formula components keep a trailing dot (see Remap), so it is removed before
            // splitting.
            if (relPath[relPath.Length - 1] == '.')
                relPath = relPath.Remove(relPath.Length - 1);
            string[] pathItems = relPath.Split('.');
            bool found = false;
            for (int i = 0; i < pathItems.Length; i++)
            {
                found = false;
                for (int j = 0; j < node.Nodes.Count; j++)
                {
                    if (node.Nodes[j].Name == pathItems[i])
                    {
                        node = node.Nodes[j];
                        found = true;
                        break;
                    }
                }
            }

            // found reflects only the last segment. When the walk did not end on a match, the node
            // reached is still returned if its own name equals the single segment or the whole
            // remaining path.
            if (found)
                return node;
            else if (pathItems.Length == 1 && node != null && node.Name == pathItems[0])
                return node;
            else if (node != null && node.Name == relPath)
                return node;
            else return null;
        }

        /// <summary>
        /// Obtiene la ruta a otro nodo desde un nodo concreto.
        /// </summary>
        /// <param name="node">Nodo destino.</param>
        /// <returns>Path Relativo.</returns>
        public string RelPathTo(NodeObject node, bool includeTarget = true)
        {
            return TreeIO.GetRelPath(FullPath, node.FullPath, includeTarget);
        }

        /// <summary>
        ///     Busca el primer complex (recursivo) que coincida con el tipo especificado
        /// </summary>
        /// <param name="complexType">Tipo de complejo de MTpro</param>
        /// <returns>Primer complejo o nuyo si no se encontró.</returns>
        public ComplexNode FindFirstComplexNode(ComplexTypes complexType)
        {
            return FindFirstComplexNodeInternal(this, complexType);
        }

        ComplexNode FindFirstComplexNodeInternal(NodeObject node, ComplexTypes complexType)
        {
            // This node itself is checked first, then its children in pre-order.
            if (node is ComplexNode && (node as ComplexNode).Type == complexType)
            {
                return node as ComplexNode;
            }

            ComplexNode result = null;

            if (node.Nodes != null)
            {
                foreach (NodeObject child in node.Nodes)
                {
                    result = FindFirstComplexNodeInternal(child, complexType);
                    if (result != null) break;
                }
            }

            return result;
        }

        /// <summary>
        ///     Busca todos los complex (recursivo) que coincida con el tipo especificado
        /// </summary>
        /// <param name="complexType">Tipo de complejo de MTpro</param>
        /// <returns>Todos los complejos que coincidan con el criterio</returns>
        public List<ComplexNode> FindComplexNodes(ComplexTypes complexType)
        {
            return FindComplexNodesInternal(this, complexType, new List<ComplexNode>());
        }

        List<ComplexNode> FindComplexNodesInternal(NodeObject node, ComplexTypes complexType, List<ComplexNode> buffer)
        {
            if (node is ComplexNode && (node as ComplexNode).Type == complexType)
            {
                buffer.Add(node as ComplexNode);
            }

            if (node.Nodes != null)
            {
                foreach (NodeObject child in node.Nodes)
                {
                    FindComplexNodesInternal(child, complexType, buffer);
                }
            }

            return buffer;
        }

        public T SingleOrNull<T>(NodeFilter<T> filter) where T : NodeObject
        {
            var result = Filter(filter);

            // Returns null both when nothing matches and when more than one node matches. Matches
            // nested under an earlier match are not counted, because the default StopDepthOnMatch
            // is used.
            if (result.Count != 1) return null;
            return result[0];
        }

        public T FirstOrNull<T>(NodeFilter<T> filter) where T : NodeObject
        {
            return NthOrNull(filter, 0);
        }

        public T NthOrNull<T>(NodeFilter<T> filter, int n) where T : NodeObject
        {
            // The whole tree is filtered even when only the first match is needed.
            var result = Filter(filter);
            if (result.Count <= n) return null;
            return result[n];
        }

        /// <summary>
        /// Uses an explicit stack instead of recursion. Children are pushed in reverse so they pop
        /// in list order, which gives pre-order. The search starts at this node itself. With
        /// StopDepthOnMatch, the descendants of a match are not visited; nodes that do not match
        /// are still descended.
        /// </summary>
        public List<T> Filter<T>(NodeFilter<T> filter, FilterOption filterOption = FilterOption.StopDepthOnMatch) where T : NodeObject
        {
            var result = new List<T>();
            var stack = new Stack<NodeObject>();
            stack.Push(this);
            
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                if (node is T && filter((T) node))
                {
                    result.Add((T) node);
                    if (filterOption == FilterOption.StopDepthOnMatch) continue;
                }

                if (node.Nodes != null)
                {
                    for (var i = node.Nodes.Count - 1; i >= 0; i--)
                    {
                        stack.Push(node.Nodes[i]);
                    }
                }
            }

            return result;
        }

        public ElementNode FindSingleMiddleSide(bool multyShelve = false)
        {
            return this.SingleOrNull<ElementNode>(node =>
            {
                if (node.Type == ElementTypes.MiddleBottom || node.Type == ElementTypes.MiddleSide || node.Type == ElementTypes.Shelf)
                {
                    if (node.Type == ElementTypes.Shelf)
                    {
                        if (node.GetMultyParent() != null && !multyShelve)
                            return false;
                    }
                    else if(multyShelve) return false;
                    return true;
                }
                else return false;
            });
        }

        public ElementNode FindSingleDoor()
        {
            return this.SingleOrNull<ElementNode>(node => node.Type == ElementTypes.DoorRight || node.Type == ElementTypes.DoorLeft ||
                                                          node.Type == ElementTypes.DoorLift || node.Type == ElementTypes.DoorDrop);
        }

        /// <summary>
        /// Find first element that the Ks param value equals 4 or 2.
        /// </summary>
        /// <returns></returns>
        public ElementNode FindFirstKs4OrKs2element()
        {
            return this.FirstOrNull<ElementNode>(node => node.Ks.Value == 4.0 || node.Ks.Value == 2.0);
        }

        /// <summary>
        /// Obtiene todos los elementos activo de un tipo o de varios.
        /// </summary>
        /// <param name="types">Tipos a encontrar.</param>
        /// <returns>Elementos encontrados.</returns>
        public List<ElementNode> GetElements(params ElementTypes[] types)
        {
            // FullDepth also collects elements nested inside matching elements. Only the element's
            // own Act is checked, not its ancestors'. No types (or null) means every type.
            var result = Filter((ElementNode node) => node.Act.ValueBool ? (types == null || types.Length == 0 || types.Contains(node.Type)) : false, FilterOption.FullDepth);

            // Eliminar de la lista aquellos cuyo ascendiente más próximo es un Operational
            result.RemoveAll((ElementNode e) =>
            {
                bool operationtFound = false;
                bool mergeOperationFound = false;

                for (NodeObject parent = e.Parent; parent != null; parent = parent.Parent)
                {
                    if (!operationtFound && parent is OperationNode)
                    {
                        operationtFound = true;
                        if (mergeOperationFound)
                            return false;
                    }
                    else if ((!mergeOperationFound) && (parent is ComplexNode) &&
                             ((parent as ComplexNode).Operation == ComplexOperations.MergeOperation))
                    {
                        mergeOperationFound = true;
                        if (operationtFound)
                            return true;
                    }
                }

                return operationtFound && !mergeOperationFound;
            });

            return result;
        }

        /// <summary>
        /// Obtiene todos los elementos que tienen algo en el campo Elem
        /// </summary>
        /// <returns></returns>
        public List<ElementNode> GetElementsWithElemKey()
        {
            return this.Filter((ElementNode node) => !string.IsNullOrWhiteSpace(node.Elem.Value), FilterOption.FullDepth);
        }

        public List<NodeObject> GetElementsWithEidNotZero()
        {
            return this.Filter((NodeObject node) => node is IEid && (node as IEid).Eid != 0, FilterOption.FullDepth);
        }

        internal List<Parameter> GetLimParamers()
        {
            List<Parameter> parameters = new List<Parameter>();

            foreach (HoleNode hole in GetHoles(null))
            {
                parameters.AddRange(hole.Parameters.Where(p => p is ParFloat && p.Name.StartsWith("Lim")).ToList());
            }

            return parameters;
        }

        public List<HoleNode> GetHoles(HoleNode type = null)
        {
            // The argument is used only as a sample of a runtime type. Only that exact type
            // matches, not its subclasses, and null means any hole.
            return this.Filter((HoleNode hole) => type == null || (hole.GetType() == type.GetType()));
        }

        public List<NodeObject> GetDrawers()
        {
            return this.Filter((NodeObject node) => node is DrawerComplexNode || node is DrawerMultiplyComplexNode);
        }

        public List<ElementNode> GetInvisibleElements()
        {
            // With the default option, elements inside an invisible element are not listed.
            return this.Filter((ElementNode node) => !node.Vis.ValueBool);
        }

        public List<ElementNode> ShowAllNodes()
        {
            // Every ElementNode matches, so with the default option the descent stops at the first
            // ElementNode on each branch. Only those elements get Vis set to 1.
            return this.Filter((ElementNode node) =>
            {
                node.Vis.Value = 1;
                return true;
            });
        }

        /// <summary>
        /// Returns the first parent node that meets the condition. If no condition is especified it's more performant GetParent().
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="condition"></param>
        /// <returns></returns>
        public T GetParent<T>(NodeFilter<T> condition = null) where T : NodeObject
        {
            for (NodeObject node = Parent; node != null; node = node.Parent)
            {
                if (node is T)
                {
                    if (condition == null || condition((T) node))
                        return (T) node;
                }
            }
            return null;
        }

        /// <summary>
        /// Busca del parent multiply el nodo más cercano (null si no encuentra ninguno)
        /// </summary>
        /// <returns></returns>
        public MultiplyComplexNode GetMultyParent()
        {
            return GetParent<MultiplyComplexNode>(Parent => true);
        }

        public OperationNode GetOperationParent()
        {
            return GetParent<OperationNode>(Parent => true);
        }

        public ComplexNode GetMergeOperationParent()
        {
            // ComplexNodes with any other operation are passed over, not stopped at.
            return GetParent<ComplexNode>(Parent => Parent.Operation == ComplexOperations.MergeOperation);
        }

        /// <summary>
        /// Find first parent element and return it.
        /// </summary>
        /// <returns></returns>
        public ElementNode FindFirstParentElementWithEId()
        {
            // Ancestor elements with Eid 0 are skipped.
            return GetParent<ElementNode>(parent => (parent.Eid != 0));
        }

        public NodeObject GetDrawerParent()
        {
            return GetParent<NodeObject>(parent => parent is IDrawer);
        }

        public enum FilterOption
        {
            FullDepth,
            StopDepthOnMatch
        }
    }
}
