/*
 * Builds a MetaNode tree that mirrors a NodeObject tree, so parameters can be given new names and
 * the formulas that reference them can be rewritten. MetaHelper first fills a
 * full-name-to-Parameter map through ParametersSolver.SolveNodeObject. MetaNode.Build then walks
 * the nodes depth first, registers each one by path and wraps its parameters as MetaParameters
 * that record which formula components resolve to other parameters. RenameParameter only stores a
 * new name. ComposeFormula reads those names back through the helper, so it needs the whole tree
 * built and renamed first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VelraLin;
using AlsaZo;
using MelbeMex.MTpro;
using ElvoRix.SelroDor;

namespace ElvoRix.MTpro
{

    /// <summary>
    /// Copies the name, parent and formula when it is built, so later assignments to the
    /// Parameter's properties do not change the key used to find its MetaParameter.
    /// </summary>
    public class ParameterDescriptor
    {
        public string Name { get; set; }
        public NodeObject Parent { get; set; }
        public string Formula { get; set; }

        public static ParameterDescriptor Build(Parameter parameter)
        {
            return new ParameterDescriptor
            {
                Name = parameter.Name,
                Parent = parameter.Parent,
                Formula = parameter.Formula
            };
        }
    }

    public class MetaParameter
    {
        public MetaNode Node { get; set; }
        public ParameterDescriptor ParameterDescriptor { get; set; }
        public string NewName { get; set; }
        public List<KeyValuePair<string, ParameterDescriptor>> FormulaParts { get; set; }

        public MetaParameter(MetaNode node, Parameter parameter)
        {
            this.Node = node;
            this.ParameterDescriptor = ParameterDescriptor.Build(parameter);
            this.FormulaParts = new List<KeyValuePair<string, ParameterDescriptor>>();
        }

        public static MetaParameter Build(MetaNode mnode, Parameter p)
        {
            var formulaComponents = Parameter.ExtractFormulaComponents(p.Formula);

            MetaParameter mp = new MetaParameter(mnode, p);

            foreach(var fcomp in formulaComponents)
            {
                // Components that yield no full name are left out of FormulaParts and stay
                // unchanged when the formula is composed.
                var v1 = p.GetFormulaParameterFullName(mnode.Node, fcomp);
                
                if(v1 != null)
                {
                    // The dictionary indexer throws KeyNotFoundException if the solver pass did
                    // not collect this full name.
                    Parameter parameter = mnode.Helper.Resolve(v1);
                    mp.FormulaParts.Add(new KeyValuePair<string, ParameterDescriptor>(fcomp, ParameterDescriptor.Build(parameter)));
                }
            }
            return mp;
        }

        public void Rename(string newName)
        {
            this.NewName = newName;
        }

        internal string ComposeFormula()
        {
            // With no referenced parameters, the stored formula is returned as is, even if this
            // parameter itself was renamed.
            if (FormulaParts.Count == 0)
                return ParameterDescriptor.Formula;

            var newFormula = ParameterDescriptor.Formula;

            int offset = 0;

            foreach (var fp in FormulaParts)
            {
                var mp = this.Node.Helper.Resolve(fp.Value);
                var newKey = mp.ParameterDescriptor.Name;
                if (mp.NewName != null)
                    newKey = mp.NewName;
                var oldKey = fp.Key;
                // Only the last ordinal occurrence of the old name inside the component is
                // replaced, so any prefix before it is kept. For example, component "xWidth" for
                // parameter "Width" renamed to "W" becomes "xW". If the name is not found, the
                // component stays unchanged.
                var nameIndex = oldKey.LastIndexOf(mp.ParameterDescriptor.Name, StringComparison.Ordinal);
                var newComp = nameIndex < 0 ? oldKey : oldKey.Substring(0, nameIndex) + newKey + oldKey.Substring(nameIndex + mp.ParameterDescriptor.Name.Length);

                // offset is passed by reference, so position state carries from each replacement
                // to the next as the parts are applied in the order they were extracted.
                newFormula = StringParamExtractor.ReplaceFirst(newFormula, oldKey, newComp, ref offset);
            }

            return newFormula;
        }
    }

    public class MetaHelper
    {
        private Dictionary<string, Parameter> FullNameToParameter;
        private Dictionary<string, MetaNode> Lookup;

        public MetaHelper(NodeObject node)
        {
            FullNameToParameter = new Dictionary<string, Parameter>();
            Lookup = new Dictionary<string, MetaNode>();

            ParametersSolver.SolveNodeObject(node, FullNameToParameter, null, false);
        }

        public Parameter Resolve(string fullParameterName)
        {
            // This is an indexer lookup, so an unknown full name throws an exception rather than
            // returning null.
            return FullNameToParameter[fullParameterName];
        }

        public MetaNode Resolve(NodeObject node)
        {
            return Lookup[node.FullPath];
        }

        public MetaParameter Resolve(Parameter parameter)
        {
            // Returns the first MetaParameter with the same name under the parent's MetaNode, or
            // null when none matches.
            var parentNode = Resolve(parameter.Parent);
            foreach (MetaParameter mp in parentNode.Parameters)
            {
                if (mp.ParameterDescriptor.Name == parameter.Name)
                {
                    return mp;
                }
            }
            return null;
        }
        public MetaParameter Resolve(ParameterDescriptor parameter)
        {
            var parentNode = Resolve(parameter.Parent);
            foreach (MetaParameter mp in parentNode.Parameters)
            {
                if (mp.ParameterDescriptor.Name == parameter.Name)
                {
                    return mp;
                }
            }
            return null;
        }

        public void UpdateLookup(NodeObject node, MetaNode mnode)
        {
            Lookup[node.FullPath] = mnode;
        }
    }

    public class MetaNode
    {
        public NodeObject Node { get; set; }
        public List<MetaNode> Nodes { get; set; }
        public List<MetaParameter> Parameters { get; set; }
        public MetaHelper Helper { get; set; }

        public MetaNode(NodeObject node, MetaHelper helper)
        {
            Node = node;
            Helper = helper;
            Nodes = new List<MetaNode>();
            Parameters = new List<MetaParameter>();

            foreach (var par in node.Parameters)
            {
                Parameters.Add(MetaParameter.Build(this, par));
            }
        }

        public static MetaNode Build(NodeObject node, MetaHelper helper)
        {
            var mnode = new MetaNode(node, helper);

            // Each node is registered before recursing into its children, so every path in the
            // tree is in the lookup once Build returns for the root.
            helper.UpdateLookup(node, mnode);

            foreach (var n in node.Nodes)
            {
                mnode.Nodes.Add(Build(n, helper));
            }

            return mnode;
        }

        public void RenameParameter(Parameter parameter, string newName)
        {
            // Only the first parameter with a matching name is marked, and the Parameter object
            // itself keeps its name.
            foreach (MetaParameter mp in Parameters)
            {
                if (mp.ParameterDescriptor.Name == parameter.Name)
                {
                    mp.Rename(newName);
                    break;
                }
            }
        }
    }
}
