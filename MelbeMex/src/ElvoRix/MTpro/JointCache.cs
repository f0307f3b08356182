/*
 * Keeps process-wide static caches of macros and of computed joints between macro pairs, and hands
 * out joint lists for element pairs. A lookup finds each element's macro by root name through
 * getMacro. It then gets or builds the JointNode for that macro pair under a key that does not
 * depend on order, and asks the node for the joints between the two elements. getFromCacheRR and
 * getAndRemoveFromCache add round-robin and take-first access on those lists, and RemoveT12
 * filters a copy. Clear drops every cache at once, and Restore re-indexes every built node.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoRix.MTpro
{
    public class JointCache
    {
        /// <summary>
        /// Loaded on the first getMacro miss and searched by name; Clear sets it back to null so
        /// the next miss reloads it.
        /// </summary>
        private static MTproMacroList macList = null;
        /// <summary>
        /// Macro name to macro; getMacro also stores null for names it could not find, so a miss is
        /// remembered until registerMacro or Clear replaces it.
        /// </summary>
        private static Dictionary<string, MTproMacro> macRef = null;
        /// <summary>
        /// Built JointNodes keyed by getKey, so the pair (A, B) and the pair (B, A) share one
        /// entry; created lazily in Build together with rr.
        /// </summary>
        private static Dictionary<string, JointNode> contactRef = null;


        /// <summary>
        /// Next index to return per element-pair key from JointNode.MakeKey, used by
        /// getFromCacheRR.
        /// </summary>
        private static Dictionary<string, int> rr = null;

        /// <summary>
        /// Delegates to the JointNode that JointNode.Restore stored on the joint, which reports
        /// true when either element's Act is off.
        /// </summary>
        public static bool isDeactivated(ElvoRix.Locator.Joint c)
        {
            return c.Node.isDeactivated(c);
        }

        /// <summary>
        /// Works on a copy, so the list held in the cache is never shortened. For example, a
        /// non-Back element with T 10 joined to one with T 19 is dropped, while a Back element with
        /// T 10 is kept and a Back element with T 6 is dropped.
        /// </summary>
        private static List<ElvoRix.Locator.Joint> RemoveT12(List<ElvoRix.Locator.Joint> joints)
        {
			joints = new List<ElvoRix.Locator.Joint>(joints);
            // Pairs that contain a Back element are exempt from the 12 limit here and are judged
            // only by the next rule.
            joints.RemoveAll(c => 
                (c.SurfaceA.ElementNode.T.Value < 12 || c.SurfaceB.ElementNode.T.Value < 12)
                && c.SurfaceA.ElementNode.Type != MelbeMex.ElementTypes.Back
                && c.SurfaceB.ElementNode.Type != MelbeMex.ElementTypes.Back);
            
			joints.RemoveAll(c => 
                (c.SurfaceA.ElementNode.T.Value < 8 && c.SurfaceA.ElementNode.Type == MelbeMex.ElementTypes.Back)
                || (c.SurfaceB.ElementNode.T.Value < 8 && c.SurfaceB.ElementNode.Type == MelbeMex.ElementTypes.Back));
			
            return joints;
        }

        /// <summary>
        /// Returns the joints of the macro with itself, after building the self pair and each pair
        /// with a macro it references; when removeT12 is false the cached list itself is returned.
        /// </summary>
        public static List<ElvoRix.Locator.Joint> getJoints(MTproMacro mac, bool removeT12)
        {
            List<JointNode> list = Build(mac);
            List<ElvoRix.Locator.Joint> allJoints = new List<ElvoRix.Locator.Joint>();
            // getKey(mac, mac) gives "name_{$}_name", the self-pair key that Build(mac) has just
            // filled.
            string key = getKey(mac, mac);
            foreach (string s in contactRef.Keys)
            {
                if (s.Equals(key))
                {
                    List<ElvoRix.Locator.Joint> joints = contactRef[s].Joints;
                    if (removeT12) joints = RemoveT12(joints);
                    return joints;
                }
            }
            return allJoints;
        }

        private static List<JointNode> Build(MTproMacro mac)
        {
            List<String> referencedMacros = new List<string>();
            getReferencedMacros(mac, referencedMacros);
            // The macro's own name goes last, so its self pair is built after the pairs with
            // referenced macros.
            referencedMacros.Add(mac.name);

            List<JointNode> list = new List<JointNode>();
            for (int i = 0; i < referencedMacros.Count; i++)
            {
                // Falls back to mac itself when its own name is not found by getMacro, so the self
                // pair is always built; other names that cannot be resolved are skipped. A name
                // listed twice only returns the already cached node again.
                MTproMacro refMac = getMacro(referencedMacros[i]) ?? (referencedMacros[i] == mac.name ? mac : null);
                if (refMac != null)
                    list.Add(Build(mac, refMac));
            }
            return list;
        }

        private static JointNode Build(MTproMacro mac1, MTproMacro mac2)
        {
            // rr is created here as well, so getFromCacheRR can rely on it once getFromCache has
            // reached Build.
            if (contactRef == null)
            {
                contactRef = new Dictionary<string, JointNode>();
                rr = new Dictionary<string, int>();
            }

            // A node is built only once per key; later calls get the cached node even if the
            // macros have changed, until Clear or Restore.
            string key = getKey(mac1, mac2);
            if (contactRef.ContainsKey(key))
            {
                return contactRef[key];
            }

            JointNode cn = new JointNode(mac1, mac2);
            cn.Build();
            contactRef[key] = cn;
            return cn;
        }

        private static void getReferencedMacros(MTproMacro mac, List<string> referencedMacros)
        {
            getReferencedMacros(mac.name, mac.NodeData, mac.NodeData, referencedMacros);
        }

        /// <summary>
        /// Walks the node tree depth first and collects every non-empty LimEl2P value, duplicates
        /// included; name and NodeData are passed down unchanged.
        /// </summary>
        private static void getReferencedMacros(string name, NodeObject NodeData, NodeObject node, List<string> referencedMacros)
        {
            foreach (NodeObject node1 in node.Nodes)
            {
                if (node1.Parameters["LimEl2P"] != null)
                {
                    if (node1.Parameters["LimEl2P"].StringValue != "")
                    {
                        referencedMacros.Add(node1.Parameters["LimEl2P"].StringValue);
                    }
                }
                // Only ElementNode and ComplexNode children are descended into; other nodes are
                // checked only for their own parameter.
                if (node1 is ElementNode || node1 is ComplexNode)
                    getReferencedMacros(name, NodeData, node1, referencedMacros);
            }
        }

        /// <summary>
        /// Swaps the two names into ordinal CompareTo order, so ("B", "A") and ("A", "B") both give
        /// "A_{$}_B".
        /// </summary>
        private static string getKey(MTproMacro mac1, MTproMacro mac2)
        {
            String n1 = mac1.name;
            String n2 = mac2.name;

            if (n1.CompareTo(n2) > 0)
            {
                String x = n1;
                n1 = n2;
                n2 = x;
            }
            return n1 + "_{$}_" + n2;
        }

        private static bool isPartialMatch(string key, string name)
        {
            return key.StartsWith(name) || key.EndsWith(name);
        }


        public static MTproMacro getMacro(ElvoRix.MTpro.ElementNode node)
        {
            return getMacro(node.Root.Name);
        }

        /// <summary>
        /// A miss scans macList for the first macro with that exact name and caches the result,
        /// even null.
        /// </summary>
        public static MTproMacro getMacro(string rootName)
        {
            if (macRef == null)
            {
                macRef = new Dictionary<string, MTproMacro>();
            }
            string key = rootName;
            if (macRef.ContainsKey(key))
            {
                return macRef[key];
            }
            if (macList == null)
            {
                macList = new MTproMacroList(true, true, false);
            }
            MTproMacro mac = macList.FirstOrDefault(m => m.name == key);
            macRef[key] = mac;
            return mac;

        }

        public static void registerMacro(ElvoRix.MTpro.ElementNode node)
        {
            if (node != null && node.Root != null && node.Root.MTproMac != null)
                registerMacro(node.Root.MTproMac);
        }

        public static void registerMacro(MTproMacro mac)
        {
            if (macRef == null)
            {
                macRef = new Dictionary<string, MTproMacro>();
            }
            string key = mac.name;
            // Replaces a cached null from an earlier failed getMacro, but never overwrites a macro
            // that is already registered.
            if (macRef.ContainsKey(key) && macRef[key] != null)
            {
                return;
            }
            macRef[key] = mac;
        }

        public static List<ElvoRix.Locator.Joint> getFromCache(ElvoRix.MTpro.ElementNode elementNode1, ElvoRix.MTpro.ElementNode elementNode2, bool removeT12 = false, bool createNewIfNull = true)
        {
            if (elementNode1 == null || elementNode2 == null) return null;

            MTproMacro mac1 = getMacro(elementNode1);
            MTproMacro mac2 = getMacro(elementNode2);

            // Null when either element is null or either macro cannot be resolved.
            if (mac1 == null || mac2 == null) return null;

            JointNode cn = Build(mac1, mac2);


            // With createNewIfNull, a pair missing from the node's index is computed on the spot
            // from just the two elements.
            List<ElvoRix.Locator.Joint> list = cn.getJoints(elementNode1, elementNode2, createNewIfNull);

            if (removeT12 && list != null)
            {

                list = RemoveT12(list);
            }
            return list;
        }

        /// <summary>
        /// Removes the first joint from the list held in the cache, so repeated calls hand out each
        /// joint once until the pair is rebuilt or restored.
        /// </summary>
        public static ElvoRix.Locator.Joint getAndRemoveFromCache(ElvoRix.MTpro.ElementNode elementNode1, ElvoRix.MTpro.ElementNode elementNode2)
        {
            List<ElvoRix.Locator.Joint> list = getFromCache(elementNode1, elementNode2, false, true);
            if (list == null || list.Count == 0) return null;
            ElvoRix.Locator.Joint j0 = list[0];
            list.RemoveAt(0);
            return j0;
        }

        /// <summary>
        /// Cycles through the pair's joints: with three joints, calls return indexes 0, 1, 2, and
        /// then 0 again. count gets the list size, or 0 when there is no list.
        /// </summary>
        public static ElvoRix.Locator.Joint getFromCacheRR(ElvoRix.MTpro.ElementNode elementNode1, ElvoRix.MTpro.ElementNode elementNode2, out int count)
        {
            List<ElvoRix.Locator.Joint> list = getFromCache(elementNode1, elementNode2, false, true);
            count = list == null ? 0 : list.Count;
            if (list == null || list.Count == 0) return null;

            // The counter is keyed by the elements, not the macros, so it is shared by every
            // caller asking for this pair.
            string key = JointNode.MakeKey(elementNode1, elementNode2);

            if (!rr.ContainsKey(key))
            {
                rr[key] = 0;
            }

            ElvoRix.Locator.Joint joint = list[rr[key]++];

            // Wraps to 0 once the index reaches the end of the list.
            if (rr[key] >= list.Count())
            {
                rr[key] = 0;
            }

            return joint;

        }

        /// <summary>
        /// All four caches are reset together, so macros, nodes and round-robin positions cannot
        /// fall out of step.
        /// </summary>
        public static void Clear()
        {
            macList = null;
            macRef = null;
            contactRef = null;
            rr = null;
        }

        /// <summary>
        /// Alle bereits im Cache befindlichen Joint-Berechnungen werden erneut ausgeführt, 
        /// um Elementreferenzen zu aktualisieren. Ist targetNode!= null so wird eine vollständige
        /// Neuberechnung nur für die Node durgeführt, die auf targetNode verweisen, da diese umbenannt, verschoben (dyn)
        /// </summary>
        public static void Restore(NodeObject targetNode = null)
        {
            // Nothing to do before any node has been built.
            if (contactRef == null) return;

            foreach (JointNode node in contactRef.Values)
                node.Restore(targetNode);
        }
    }
}
