/*
 * Keeps the child nodes of one parent unique by name: Add and Insert give a clashing node a
 * numeric suffix, set its Parent to the list's owner and then store it. A non-converting Add of an
 * OperationNode is not stored when a namesake with an empty formula and a true ValueBool already
 * exists; that existing node is returned instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelraLin;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// every NodeObject has NodesList as a Nodes property
    /// </summary>
    public class NodesList : List<NodeObject>
    {
        /// <summary>
        /// Null when the parameterless constructor is used, so nodes added to such a list get a
        /// null Parent.
        /// </summary>
        private NodeObject parent;

        public NodesList()
        {
        }

        public NodesList(NodeObject parent)
        {
            this.parent = parent;
        }

        public NodeObject Add(NodeObject node, bool convert = false)
        {
            if (node == null)
                return null;

            // With convert set, no renaming happens, so duplicate names can enter the list.
            if (!convert)
            {
                if (node is OperationNode)
                {
                    var res = this.Where(n=>n.Name == node.Name).FirstOrDefault() as OperationNode;

                    if (res != null && string.IsNullOrEmpty(res.Act.Formula) && res.Act.ValueBool)
                        return res;

                    CheckAndCorrectNodeName(node);
                }
                else
                {
                    CheckAndCorrectNodeName(node);
                }
            }

            node.Parent = parent;
            
            base.Add(node);

            return node;
        }

        public NodeObject Insert(int idx, NodeObject node)
        {
            if (node == null)
                return null;

            CheckAndCorrectNodeName(node);

            node.Parent = parent;

            base.Insert(idx, node);

            return node;
        }

        private void CheckAndCorrectNodeName(NodeObject node)
        {
            int count = 0;
            var name = node.Name;
            if (this.FirstOrDefault(n => n.Name == node.Name) == null)
                return;

            // A trailing numeric suffix is stripped before the search starts again from the base
            // name. With "Node" and "Node_0" present, adding "Node_0" strips it to "Node", then
            // tries "Node" and "Node_0", and settles on "Node_1".
            var ulidx = name.LastIndexOf("_");
            if (ulidx > 0)
            {
                var subnumber = name.Substring(ulidx + 1);
                var num = MtConvert.StrToIntDef(subnumber, -1);
                if (num != -1)
                {
                    node.Name = name.Remove(ulidx);
                    name = node.Name;
                }
            }

            while (this.FirstOrDefault(n => n.Name == name) != null)
            {
                name = node.Name + "_" + count++;
            }

            node.Name = name;
        }
    }

}
