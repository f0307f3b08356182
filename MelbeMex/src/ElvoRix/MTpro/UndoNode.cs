/*
 * Records parameter, node and placement changes made to macro node trees as serialized undo
 * records, and replays them backwards to undo an edit. A recording runs AddNewTransform,
 * RecordChangesBegin (snapshot before), the caller's edit, then RecordChangesEnd, which diffs the
 * snapshots into reverse actions and Flush-es them as Base64 XML into the Records parameter. Undo
 * picks the undo node for the clicked macro, pops its newest record, replays its actions against
 * the matching roots, then redraws the touched macros and applies deferred moves. The static
 * macroRef cache is shared across instances and is filled or cleared around each undo run. The
 * callback overloads of ExecuteUndo replay the active record without changing anything, to ask
 * whether a node or parameter is already covered by it.
 */
using AlsaZo;
using MTpro;
using VelraLin;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

namespace ElvoRix.MTpro {
    /// <summary>
    /// Keeps its undo history as a list of UndoRecord objects that Preload reads lazily from the
    /// Records parameter and Flush writes back; records is null until the first Preload.
    /// </summary>
    public class UndoNode : NodeObject {
        public enum UndoVersion { V1 };

        /// <summary>
        /// Flush writes this into the Ver parameter, and ExecuteUndo parses Ver to choose the
        /// replay routine.
        /// </summary>
        [XmlIgnoreAttribute]
        private static UndoVersion CurrentUndoVersion = UndoVersion.V1;
        /// <summary>
        /// Splits an action string into kind, path and payload fields, e.g. "v$Root.Node.P$12"
        /// gives kind "v", path "Root.Node.P" and old value "12".
        /// </summary>
        private static char ACTION_PART_SEPARATOR = '$';

        /// <summary>
        /// Callback types for the recording and replay steps; the parameter and node callbacks let
        /// the query overloads of ExecuteUndo report what a record would touch without applying it.
        /// </summary>
        public delegate void OnOptions(object options);
        public delegate bool OnProcess(UndoNode specialForm);
        public delegate void OnBeforeFlush(UndoRecord record);
        public delegate NodeObject[] RootsProvider();
        public delegate uint IdProvider();
        public delegate ComplexNode KanalNodeProvider();
        public delegate void AllNodes(NodeObject node);
        public delegate void NodeAdded(NodeObject node);
        public delegate void ParameterAdded(Parameter p);
        public delegate void ParameterLocated(Parameter p);
        public delegate void ParameterValueChanged(Parameter p);
        public delegate void ParameterFormulaChangedPartial(Parameter p);
        public delegate void ParameterFormulaChangedFull(Parameter p);

        /// <summary>
        /// The four accessors read the parameters created in Init by name, so Init must run (or the
        /// copied parameters exist) before they are used.
        /// </summary>
        [XmlIgnoreAttribute]
        public ParString Ver {
            get { return Parameters.Get<ParString>("Ver"); }
        }
        [XmlIgnoreAttribute]
        public ParString Type {
            get { return Parameters.Get<ParString>("Type"); }
        }
        [XmlIgnoreAttribute]
        public ParFloat Timestamp {
            get { return Parameters.Get<ParFloat>("Timestamp"); }
        }
        [XmlIgnoreAttribute]
        public ParString Records {
            get { return Parameters.Get<ParString>("Records"); }
        }        
        /// <summary>
        /// Position and rotation restores collected while replaying "ecs" actions; they are applied
        /// only in OnAfterUndo, after the macros were redrawn, and then cleared.
        /// </summary>
        private List<EcsUpdate> ecsUpdates = new List<EcsUpdate>();

        [XmlIgnoreAttribute]
        private Dictionary<string, ParameterInfo> before;
        [XmlIgnoreAttribute]
        private List<Parameter> duplicates;
        /// <summary>
        /// Null until Preload runs; the last entry is the newest record and is the one ExecuteUndo
        /// pops.
        /// </summary>
        private List<UndoRecord> records;
        /// <summary>
        /// Record that RecordChangesEnd appends actions to and that ExecuteUndoV1 replays; it is
        /// set before either runs and reset to null afterwards.
        /// </summary>
        private UndoRecord activeTransform;

        /// <summary>
        /// Options is typed object, so XmlInclude lists the concrete option types the XML
        /// serializer must be able to write and read back for a record.
        /// </summary>
        [XmlIncludeAttribute(typeof(global::MTpro.MTvarI1))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar4b))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar11))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTvarI2))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar1))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar2))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar3))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar4a))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar4c))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar4d))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar5))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar6))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar7))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar8a))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar8b))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar9a))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar9b))]
        [XmlIncludeAttribute(typeof(global::MTpro.MTVar10))]
        public class UndoRecord {      
            public UndoRecord() {
            }

            public object Options { get; set; }
            public List<string> Actions { get; set; }
        }

        /// <summary>
        /// Formula and value of one parameter as strings; a null formula is stored as "" by
        /// TakeSnapshot, and a macro position entry has an empty formula.
        /// </summary>
        public class ParameterInfo {
            public string Formula { get; set; }
            public string Value { get; set; }

            public ParameterInfo(string formula, string value) {
                Formula = formula;
                Value = value;
            }
        }

        /// <summary>
        /// One parameter difference between two snapshots; Before is null for a parameter that only
        /// exists in the later snapshot.
        /// </summary>
        public class Change {
            public string Key { get; set; }
            public ParameterInfo Before { get; set; }
            public ParameterInfo After { get; set; }

            public Change(string key, ParameterInfo before, ParameterInfo after) {
                Key = key;
                Before = before;
                After = after;
            }
        }

        /// <summary>
        /// Static name-to-macro cache used by GetCorrectRoot to resolve actions whose path starts
        /// with another macro's root name; Undo sets it beforehand and clears it afterwards.
        /// </summary>
        [XmlIgnoreAttribute]
        private static Dictionary<string, MTproMacro> macroRef = null;

        /// <summary>
        /// Macros touched during replay, keyed by root name, which Undo redraws after the replay.
        /// </summary>
        [XmlIgnoreAttribute]
        private Dictionary<string, MTproMacro> UpdatedMacros { get; set; }

        /// <summary>
        /// Position (x, y, z) and rotation phi to restore on a macro, as parsed from an "ecs"
        /// action.
        /// </summary>
        private class EcsUpdate {
            public MTproMacro mac;
            public double x;
            public double y;
            public double z;
            public double phi;

            public EcsUpdate(MTproMacro mac, double x, double y, double z, double phi) {
                this.mac = mac;
                this.x = x;
                this.y = y;
                this.z = z;
                this.phi = phi;
            }
        }

        /// <summary>
        /// Parameterless constructor for deserialization; Type stays empty until it is loaded or
        /// set.
        /// </summary>
        public UndoNode() : base("Undo") {
            Init();
        }

        /// <summary>
        /// The type name is stored in Type, so GetUndoType can parse it back, and it also names the
        /// node.
        /// </summary>
        public UndoNode(UndoType type) : base("Undo") {
            Init();
            Name = "Undo" + type.ToString();
            Type.Value = type.ToString();
            // Time of creation in Unix milliseconds; ExtractOrderedUndoNodes sorts related undo
            // nodes by it.
            Timestamp.Value = new DateTimeOffset(DateTime.Now).ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// Copy constructor used by Clone; it relies on the base copy for the parameters and then
        /// copies the Type value.
        /// </summary>
        public UndoNode(UndoNode node) : base(node) {
            Type.Value = node.Type.Value;
        }

        /// <summary>
        /// Records the edit done by onProcess on one macro tree into that tree's SpecialForms undo
        /// node, creating the node first if none exists.
        /// </summary>
        public static bool RecordChangesSpecialForms(NodeObject root, object userData, OnProcess onProcess) {
            UndoType type = UndoType.SpecialForms;
            UndoNode undoNodeSpecialForms = Locate(root, type);
            if (undoNodeSpecialForms == null) {
                // Added without a second step (false flag) before recording starts, so the new
                // undo node's own parameters are part of the before snapshot.
                undoNodeSpecialForms = root.Nodes.Add(new UndoNode(type), false) as UndoNode;
            }
            // Before and after use the same array because the edit changes the tree in place; the
            // snapshots differ by content, not by roots.
            NodeObject[] roots = new NodeObject[] { root };
            return undoNodeSpecialForms.RecordChanges(() => { return roots; }, () => { return roots; }, userData, onProcess);
        }

        /// <summary>
        /// Records an edit that may span several macros; the undo node is attached to the anchor
        /// macro only if onProcess succeeds, and its record's Options hold the channel path.
        /// </summary>
        public static bool UndoHandleChannel(IdProvider anchorMacIdProvider, KanalNodeProvider kanalNodeProvider, OnProcess onProcess) {
            UndoType type = UndoType.HandleChannel;
            // Enumerates all macros each time it is called, so the after call also sees macros
            // created by the edit.
            RootsProvider GetRoots = delegate () {
                return new MTproMacroList(true, true, false).Select(mac => mac.NodeData).ToArray();
            };
            // Captured before the edit so the before snapshot covers the macros as they were then.
            NodeObject[] rootsBefore = GetRoots();

            // Created detached: RecordChanges works on the record list in memory and only touches
            // the tree through the given roots.
            UndoNode undoNode = new UndoNode(type);
            // The channel path stored as Options lets GetCorrectUndoForProfil later match this
            // undo node to the selected channel.
            Boolean ret = undoNode.RecordChanges(() => { return rootsBefore; }, () => { return GetRoots(); }, null, onProcess, (record) => {
                record.Options = kanalNodeProvider().FullPath;
            });
            // When onProcess returns false the recorded undo node is dropped and nothing is
            // attached or saved.
            if (ret) {
                uint anchorMac = anchorMacIdProvider();
                NodeObject[] rootsAfter = GetRoots();
                // Single throws unless exactly one macro has the id from anchorMacIdProvider.
                NodeObject anchorMacNode = rootsAfter.Where(n => n.Root.MTproMac.id == anchorMac).Single();
                // Attaching and then saving embedded data makes the undo node persist with the
                // anchor macro.
                anchorMacNode.Nodes.Add(undoNode, false);
                anchorMacNode.MTproMac.SaveEmbededData();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The call order matters: a new record must be active before RecordChangesEnd appends
        /// actions to it, and the before snapshot must be taken before onProcess edits the tree.
        /// </summary>
        private bool RecordChanges(RootsProvider before, RootsProvider after, object userData, OnProcess onProcess, OnBeforeFlush onBeforeFlush = null) {            
            AddNewTransform(userData);
            RecordChangesBegin(before());            
            // The result of onProcess is returned as-is; the diff is recorded and flushed even
            // when it is false.
            bool ret = onProcess(this);
            RecordChangesEnd(after(), false, onBeforeFlush);
            return ret;
        }

        /// <summary>
        /// Re-runs every recorded SpecialForms step on root through onOptions, if the tree has such
        /// an undo node; otherwise does nothing.
        /// </summary>
        public static void ApplyExistingSpecialForms(NodeObject root, OnOptions onOptions) {
            UndoNode undoNodeSpecialForms = Locate(root, UndoType.SpecialForms);
            if (undoNodeSpecialForms == null) {
                return;
            }
            undoNodeSpecialForms.ApplyExistingSpecialFormsInternal(root, onOptions);
        }

        /// <summary>
        /// Each stored record becomes active in turn, its Options are passed to onOptions, and the
        /// resulting diff is appended to that same record with restoreAlreadyModified set.
        /// </summary>
        private void ApplyExistingSpecialFormsInternal(NodeObject root, OnOptions onOptions) {
            Preload();
            foreach (UndoRecord record in records) {
                activeTransform = record;
                // The snapshot must be taken per record so only the changes made by this replay
                // are diffed.
                RecordChangesBegin(new NodeObject[] { root });
                onOptions(activeTransform.Options);
                // With restoreAlreadyModified true, parameters the record already covers are set
                // back to their before values and nodes already appended are removed instead of
                // being recorded again.
                RecordChangesEnd(new NodeObject[] { root }, true);
            }
            activeTransform = null;
        }

        /// <summary>
        /// Returns the first undo node of the given type among the direct children of the tree's
        /// root, or null; LocateAll returns all of them.
        /// </summary>
        public static UndoNode Locate(NodeObject node, UndoType type) {
            foreach (NodeObject obj in node.Root.Nodes) {
                if (obj is UndoNode) {
                    UndoNode u = obj as UndoNode;
                    if (u.GetUndoType() == type) {
                        return u;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rewrites the root name in all actions of every undo node directly under the tree's root,
        /// so they keep resolving after the root is renamed.
        /// </summary>
        public static void UpdatePositionName(NodeObject node, string newName) {
            foreach (NodeObject obj in node.Root.Nodes) {
                if (obj is UndoNode) {
                    (obj as UndoNode).UpdatePositionName(newName);
                }
            }
        }

        /// <summary>
        /// Replaces the first path segment of each action with newName and Flush-es the result,
        /// e.g. "v$OldRoot.A.P$3" becomes "v$NewRoot.A.P$3".
        /// </summary>
        private void UpdatePositionName(string newName) {
            Preload();
            foreach (UndoRecord record in records) {
                for (int i = 0; i < record.Actions.Count; i++) {
                    string action = record.Actions[i];
                    string[] parts = action.Split(ACTION_PART_SEPARATOR);
                    // An "ecs" action keeps root name and coordinates separated by ';', other
                    // actions use dotted paths.
                    char pathSeparator = parts[0] == "ecs" ? ';' : '.';
                    string[] nodePath = parts[1].Split(pathSeparator);
                    // Actions already starting with newName are left unchanged.
                    if (nodePath[0] != newName) {
                        nodePath[0] = newName;
                        parts[1] = String.Join(pathSeparator.ToString(), nodePath);
                        record.Actions[i] = String.Join(ACTION_PART_SEPARATOR.ToString(), parts);
                    }
                }
            }
            // Writes the records back even when no action changed.
            Flush();
        }

        /// <summary>
        /// Same search as Locate but collects every matching undo node in child order.
        /// </summary>
        public static List<UndoNode> LocateAll(NodeObject node, UndoType type) {
            List<UndoNode> undoNodes = new List<UndoNode>();
            foreach (NodeObject obj in node.Root.Nodes) {
                if (obj is UndoNode) {
                    UndoNode u = obj as UndoNode;
                    if (u.GetUndoType() == type) {
                        undoNodes.Add(u);
                    }
                }
            }
            return undoNodes;
        }

        /// <summary>
        /// Undoes the newest record for the clicked macro: a SpecialForms record, or a
        /// HandleChannel record together with the related records on other macros.
        /// </summary>
        public static void Undo() {
            // Without a clicked macro nothing happens.
            MTproMacro mc = MTproMacro.ClickEntity();
            if (mc == null) {
                return;
            }
            else {
                UndoType type = UndoType.SpecialForms;
                ElementNode s = MTproMacro.SelectedNode as ElementNode;
                UndoNode undoNode;
                // The selection counts as a channel when its parent is a ComplexNode and it is a
                // ProfilNode or its parent's type is HandleChannel.
                bool isProfil = s.Parent is ComplexNode && (s is ProfilNode || (s.Parent as ComplexNode).Type == ComplexTypes.HandleChannel);
                if (isProfil) {
                    type = UndoType.HandleChannel;
                    undoNode = GetCorrectUndoForProfil(LocateAll(mc.NodeData, type), s.Parent as ComplexNode);
                }
                else {
                    // For other selections the first SpecialForms undo node of the macro is used.
                    undoNode = Locate(mc.NodeData, type);
                }
                if (undoNode == null) {
                    return;
                }

                // Starts with the chosen undo node; ExtractOrderedUndoNodes may add related ones
                // and reorder the list.
                List<UndoNode> undoNodes = new List<UndoNode>() { undoNode };
                MTproMacroList orderedMacroList = null;
                if (type == UndoType.HandleChannel) {
                    orderedMacroList = ExtractOrderedUndoNodes(mc, undoNodes);
                }
                List<MTproMacro> redrawMacros = new List<MTproMacro>();

                // With a null list the cache is cleared, and GetCorrectRoot builds it lazily from
                // all macros if another root is needed.
                SetMacroRef(orderedMacroList);
                foreach (UndoNode un in undoNodes) {
                    if (un.ExecuteUndo()) {
                        // If the undo node does not have subbsequent records, 
                        // if is removed to prevent the macro is redraw gpois
                        // Else, the macro will be reload completely on each redraw
                        // which can lead to major parameters adding            
                        if (!un.HasNext()) {
                            un.Remove(true);
                        }
                        // UpdatedMacros may still be null if no action was replayed; macros are
                        // collected once per id.
                        foreach (MTproMacro macToRedraw in (un.UpdatedMacros ?? new Dictionary<string, MTproMacro>()).Values) {
                            if (redrawMacros.Where(m => m.id == macToRedraw.id).Count() == 0) {
                                redrawMacros.Add(macToRedraw);
                            }
                        }
                    }
                }
                // Redrawing happens once per macro after all undo nodes were replayed.
                foreach (MTproMacro mtproMac in redrawMacros) {
                    mtproMac.Redraw(true);
                }
                // Deferred position and rotation restores run only after the redraw.
                foreach (UndoNode un in undoNodes) {
                    un.OnAfterUndo();
                }
                // Clearing the cache makes the next undo run resolve macros again.
                ClearMacroRef();
                Megacad.Redraw();
                Megacad.Savecount();
            }
        }

        /// <summary>
        /// Returns the first HandleChannel undo node holding a record whose Options string equals
        /// the channel's full path, or null.
        /// </summary>
        private static UndoNode GetCorrectUndoForProfil(List<UndoNode> undoNodes, ComplexNode kanal) {
            string kanalPath = kanal.FullPath;
            foreach (UndoNode undo in undoNodes) {
                if (undo.GetUndoType() == UndoType.HandleChannel) {
                    undo.Preload();
                    foreach (UndoNode.UndoRecord record in undo.records) {
                        // Options is read as a string; other option types give null and never
                        // match.
                        string recordNodePath = record.Options as string;
                        if (kanalPath == recordNodePath) {
                            return undo;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds to undoNodes every HandleChannel undo node on other macros whose actions share a
        /// root name, directly or through a chain, with the first node's, and returns the macro
        /// list used, or null if the anchor cannot be replaced in it.
        /// </summary>
        private static MTproMacroList ExtractOrderedUndoNodes(MTproMacro anchorMac, List<UndoNode> undoNodes) {
            MTproMacroList mmacList = new MTproMacroList(true, true, false);
            // Replace puts the given macro instance into the list; false means the macro is not in
            // the current model and nothing is collected.
            if (!mmacList.Replace(anchorMac)) {
                // Profile macro not part of existing model
                return null;
            }

            // Macros already collected are skipped so that each undo node is added once.
            HashSet<uint> addedMacs = new HashSet<uint>();
            addedMacs.Add(anchorMac.id);
            HashSet<string> affectedRoots = new HashSet<string>();
            foreach (string undoAffectedRoot in undoNodes[0].GetRootNames()) {
                affectedRoots.Add(undoAffectedRoot);
            }

            bool loopAgain;
            // Repeats the scan until a full pass adds nothing, because a node added late can share
            // roots with a macro passed earlier; e.g. A touches R1, B touches R1 and R2, C touches
            // R2: C is found only after B's roots were added.
            do {
                loopAgain = false;
                foreach (MTproMacro mac in mmacList) {
                    if (!addedMacs.Contains(mac.id)) {
                        UndoNode added = Locate(mac.NodeData, UndoType.HandleChannel);
                        if (added != null) {
                            HashSet<string> roots = added.GetRootNames();
                            // Any shared root name links the undo node, and all of its roots join
                            // the affected set.
                            if (affectedRoots.Intersect(roots).Count() != 0) {
                                foreach (string affectedRoot in roots) {
                                    affectedRoots.Add(affectedRoot);
                                }
                                addedMacs.Add(mac.id);
                                undoNodes.Add(added);
                                loopAgain = true;
                            }
                        }
                    }
                }
            } while (loopAgain);
            // Sorted by Timestamp, newest first, so the latest change is undone first.
            if (undoNodes.Count > 1) {
                // Order close to farthest
                undoNodes.Sort(delegate (UndoNode u1, UndoNode u2) { return u2.Timestamp.Value.CompareTo(u1.Timestamp.Value); });
            }

            return mmacList;
        }

        /// <summary>
        /// True while records remain after Preload; Undo removes the undo node when this is false.
        /// </summary>
        private bool HasNext() {
            Preload();
            return records.Count > 0;
        }

        /// <summary>
        /// Enum.Parse throws if Type does not hold an UndoType name, such as the empty default from
        /// Init.
        /// </summary>
        public UndoType GetUndoType() {
            return (UndoType)Enum.Parse(typeof(UndoType), Type.Value);
        }

        /// <summary>
        /// Collects the first dotted segment of each action's path, the root names the records
        /// touch.
        /// </summary>
        public HashSet<string> GetRootNames() {
            Preload();
            HashSet<string> roots = new HashSet<string>();
            foreach (UndoRecord record in records) {
                foreach (string action in record.Actions) {
                    string[] parts = action.Split(ACTION_PART_SEPARATOR);
                    string fullPath = parts[1];
                    // For an "ecs" path, which has no dot, the whole root;coordinates field is
                    // taken.
                    string rootName = fullPath.Split('.')[0];
                    roots.Add(rootName);
                }
            }
            return roots;
        }

        /// <summary>
        /// Applies and then drops the moves collected by replaying "ecs" actions.
        /// </summary>
        public void OnAfterUndo() {
            foreach (EcsUpdate ecs in ecsUpdates) {
                ecs.mac.MoveAndRotate(ecs.x, ecs.y, ecs.z, ecs.phi);
            }
            ecsUpdates.Clear();
        }

        /// <summary>
        /// Pops the newest record and replays it with changes applied, then flushes the shorter
        /// list; Preload must find at least one record, else the index is out of range.
        /// </summary>
        public bool ExecuteUndo() {
            Preload();
            // The record is removed before the replay and is not put back, so each call consumes
            // one record.
            activeTransform = records[records.Count - 1];
            records.RemoveAt(records.Count - 1);
            // Parses Ver, which Flush sets to the current version; only V1 has a replay routine.
            UndoVersion recordVersion = (UndoVersion)Enum.Parse(typeof(UndoVersion), Ver.Value);
            if (recordVersion == UndoVersion.V1) {
                ExecuteUndoV1();
            }
            activeTransform = null;
            Flush();
            return true;
        }

        /// <summary>
        /// Replays the active record without changes when any callback except parameterValueChanged
        /// is given; activeTransform must be set by the caller.
        /// </summary>
        public void ExecuteUndo(AllNodes allNodes = null, NodeAdded nodeAdded = null, ParameterAdded parameterAdded = null, ParameterValueChanged parameterValueChanged = null, ParameterFormulaChangedPartial parameterFormulaChangedPartial = null, ParameterFormulaChangedFull parameterFormulaChangedFull = null) {
            UndoVersion recordVersion = (UndoVersion)Enum.Parse(typeof(UndoVersion), Ver.Value);
            if (recordVersion == UndoVersion.V1) {
                ExecuteUndoV1(allNodes, nodeAdded, parameterAdded, parameterValueChanged, parameterFormulaChangedPartial, parameterFormulaChangedFull);
            }
        }

        /// <summary>
        /// Replays each stored record in query mode and checks whether node is one of the nodes it
        /// would remove.
        /// </summary>
        public bool HasNodeBeenAdded(NodeObject node) {
            Preload();
            // activeTransform is saved and restored so a recording or replay in progress is not
            // disturbed.
            UndoRecord activeTransformBackup = activeTransform;
            foreach (UndoRecord record in records) {
                activeTransform = record;
                List<NodeObject> addedNodes = new List<NodeObject>();
                if (activeTransform.Actions != null) {
                    // Records without actions are skipped, as the replay would have nothing to
                    // enumerate.
                    ExecuteUndo(nodeAdded: (_node) => addedNodes.Add(_node));
                }
                activeTransform = activeTransformBackup;

                foreach (NodeObject addedNode in addedNodes) {
                    if (addedNode == node) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True if the active record already removes a node that shares child's parent.
        /// </summary>
        public bool HasNodeParentAlreadyBeenAppended(NodeObject child) {
            List<NodeObject> appendedNodes = new List<NodeObject>();
            ExecuteUndo(nodeAdded: (node) => appendedNodes.Add(node));

            foreach (NodeObject appendedNode in appendedNodes) {
                if (appendedNode.Parent == child.Parent) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True if the active record already restores a value or formula of a parameter with the
        /// same parent and name.
        /// </summary>
        private bool HasAreadyBeenModified(Parameter parameter) {
            List<Parameter> modifiedParameters = new List<Parameter>();
            ExecuteUndo(parameterValueChanged: (p) => modifiedParameters.Add(p),
                parameterFormulaChangedPartial: (p) => modifiedParameters.Add(p),
                parameterFormulaChangedFull: (p) => modifiedParameters.Add(p)
            );
            foreach (Parameter modifiedParameter in modifiedParameters) {
                // Matched by parent and name rather than instance, because a parameter may have
                // been replaced by another object.
                if (modifiedParameter.Parent == parameter.Parent && modifiedParameter.Name == parameter.Name) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first node under parent that the active record would remove, skipping
        /// CutNode instances, or null.
        /// </summary>
        private NodeObject GetLastAddedNode(NodeObject parent) {
            List<NodeObject> addedNodes = new List<NodeObject>();
            ExecuteUndo(nodeAdded: (node) => addedNodes.Add(node));
            foreach (NodeObject addedNode in addedNodes) {
                // The first match in action order is returned.
                if (!(addedNode is CutNode) && addedNode.Parent == parent) {
                    return addedNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Replays each action of activeTransform in order; with no query callback it applies the
        /// inverse change, otherwise it only reports matching parameters and nodes through the
        /// callbacks.
        /// </summary>
        private void ExecuteUndoV1(AllNodes allNodes = null, NodeAdded nodeAdded = null, ParameterAdded parameterAdded = null, ParameterValueChanged parameterValueChanged = null, ParameterFormulaChangedPartial parameterFormulaChangedPartial = null, ParameterFormulaChangedFull parameterFormulaChangedFull= null) {
            NodeObject root = Root;
            // exec is true only when none of these five callbacks is set, so the query overloads
            // never change the tree.
            bool exec = allNodes == null && nodeAdded == null && parameterAdded == null && parameterFormulaChangedPartial == null && parameterFormulaChangedFull == null;
            foreach (string action in activeTransform.Actions) {
                string[] parts = action.Split(ACTION_PART_SEPARATOR);
                {
                    // Structure: [ecs]x;y;z;phi or [v|*f|-f|/n|/p]/<NodePath>....
                    root = GetCorrectRoot(root, parts[1]);

                    // GetCorrectRoot may switch root to another macro by the action's first path
                    // segment, and the new root is carried into the following actions.
                    switch (parts[0]) {
                        case "ecs": { // Update single root position and/or rotation
                                // Field 0 is the root name; fields 1 to 4 are read as x, y, z and
                                // phi.
                                string[] ecs = parts[1].Split(';');
                                double x = MtConvert.StrToFloat(ecs[1]);
                                double y = MtConvert.StrToFloat(ecs[2]);
                                double z = MtConvert.StrToFloat(ecs[3]);
                                double phi = MtConvert.StrToFloat(ecs[4]);
                                if (exec) {
                                    ecsUpdates.Add(new EcsUpdate(root.MTproMac, x, y, z, phi));
                                }
                            }
                            break;

                        // "v" restores the old value in parts[2] when the formula did not change.
                        case "v": {
                                GetParameter(root, parts[1], delegate (Parameter p) {
                                    if (exec) {
                                        // Values are recorded with the invariant culture
                                        // (StringValue), so a number is read back the same way.
                                        p.Value = p is ParFloat ? MtConvert.StrToFloat(parts[2]) : parts[2];
                                    }
                                    if (allNodes != null) {
                                        allNodes(p.Parent);
                                    }
                                    if (parameterValueChanged != null) {
                                        parameterValueChanged(p);
                                    }
                                });
                            }
                            break;

                        // "*f" restores both formula (parts[2]) and value (parts[3]), since
                        // setting the formula may reset the value.
                        case "*f": {
                                GetParameter(root, parts[1], delegate (Parameter p) {
                                    if (exec) {
                                        p.Formula = parts[2];
                                        p.Value = p is ParFloat ? MtConvert.StrToFloat(parts[3]) : parts[3];
                                    }
                                    if (allNodes != null) {
                                        allNodes(p.Parent);
                                    }
                                    if (parameterFormulaChangedFull != null) {
                                        parameterFormulaChangedFull(p);
                                    }
                                });
                            }
                            break;

                        // "-f" removes the affected part (parts[3]) from the current formula if it
                        // is non-empty and present; otherwise it sets the formula back to
                        // parts[2].
                        case "-f": {
                                GetParameter(root, parts[1], delegate (Parameter p) {
                                    if (exec) {
                                        string oldValue = parts[3];
                                        // e.g. formula "a+b" with affected part "+b" becomes "a".
                                        if (oldValue != null && oldValue.Length > 0 && p.Formula.Contains(oldValue)) {
                                            p.Formula = p.Formula.Replace(oldValue, "");
                                        }
                                        else {
                                            p.Formula = parts[2];
                                        }
                                    }
                                    if (allNodes != null) {
                                        allNodes(p.Parent);
                                    }
                                    if (parameterFormulaChangedPartial != null) {
                                        parameterFormulaChangedPartial(p);
                                    }
                                });
                            }
                            break;

                        // "/n" marks a node the edit created; an undo removes it, and a path that
                        // no longer resolves is skipped.
                        case "/n": {
                                NodeObject node = GetNode(root, parts[1], false);
                                if (node == null) {
                                    break;
                                }
                                if (exec) {
                                    // The node is taken out of its parent's collection; in query
                                    // mode it stays and is only reported.
                                    node.Parent.Nodes.Remove(node);
                                }
                                if (allNodes != null) {
                                    allNodes(node);
                                }
                                if (nodeAdded != null) {
                                    nodeAdded(node);
                                }
                            }
                            break;

                        // "/p" marks a parameter the edit added to an existing node; the node is
                        // found without the last path segment.
                        case "/p": {
                                NodeObject node = GetNode(root, parts[1], true);
                                if (node != null) {
                                    if (exec) {
                                        // The parameter is looked up again by full path and
                                        // removed only if it still exists.
                                        Parameter p = GetParameter(root, parts[1]);
                                        if (p != null) {
                                            node.Parameters.Remove(p);
                                        }
                                    }
                                    if (allNodes != null) {
                                        allNodes(node);
                                    }
                                    if (parameterAdded != null) {
                                        Parameter p = GetParameter(root, parts[1]);
                                        if (p != null) {
                                            parameterAdded(p);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the macro root for an action path: the current root if its name matches the first
        /// segment, otherwise the cached macro of that name; a name missing from the cache throws
        /// KeyNotFoundException.
        /// </summary>
        private NodeObject GetCorrectRoot(NodeObject root, string param) {
            string currentPart = param.Split('.')[0];
            // Paths without a dot are "ecs" payloads, whose root name ends at the first ';'.
            if (!param.Contains('.')) {
                currentPart = param.Split(';')[0];
            }

            // On the first call for this instance the starting root is registered as updated, so
            // it is redrawn too.
            if (UpdatedMacros == null) {
                UpdatedMacros = new Dictionary<string, MTproMacro>();
                UpdatedMacros[root.Name] = root.MTproMac;
            }

            if (root.Name == currentPart) {
                return root;
            }

            // Built lazily from all macros when Undo did not set it; the current root is added so
            // its own name always resolves.
            if (macroRef == null) {
                MTproMacroList mmacList = new MTproMacroList(true, true, false);
                macroRef = new Dictionary<string, MTproMacro>();
                foreach (MTproMacro m in mmacList) {
                    macroRef[m.NodeData.Name] = m;
                }
                macroRef[root.Name] = root.MTproMac;
            }

            // Every macro resolved here is recorded for redraw.
            MTproMacro macro = macroRef[currentPart];
            UpdatedMacros[currentPart] = macro;
            return macro.NodeData;
        }

        /// <summary>
        /// Drops the shared cache so the next resolution rebuilds it.
        /// </summary>
        private static void ClearMacroRef() {
            macroRef = null;
        }

        /// <summary>
        /// A null list clears the cache; otherwise it maps each macro's root node name to the
        /// macro, a later duplicate name overwriting an earlier one.
        /// </summary>
        private static void SetMacroRef(MTproMacroList macros) {
            if (macros == null) {
                macroRef = null;
                return;
            }
            macroRef = new Dictionary<string, MTproMacro>();
            foreach (MTproMacro m in macros) {
                macroRef[m.NodeData.Name] = m;
            }
        }

        /// <summary>
        /// Calls parameterLocated only when the path resolves to an existing parameter.
        /// </summary>
        private void GetParameter(NodeObject root, string path, ParameterLocated parameterLocated) {
            Parameter p = GetParameter(root, path);
            if (p != null) {
                parameterLocated(p);
            }
        }

        /// <summary>
        /// Walks a dotted path from root by child names, taking the first child with a matching
        /// name; returns null if the first segment is not the root's name or a segment is missing.
        /// </summary>
        private NodeObject GetNode(NodeObject root, string absolutePathToNode, bool isParameterPath) {
            string[] splitPath = absolutePathToNode.Split('.');
            NodeObject node = root;
            if (node.Name != splitPath[0]) {
                return null;
            }
            // With isParameterPath the last segment is a parameter name and is not walked, e.g.
            // "R.A.B.P" stops at node B.
            for (int i = 1; i < splitPath.Length - (isParameterPath ? 1 : 0); i++) {
                IEnumerable<NodeObject> search = node.Nodes.Where(n => n.Name == splitPath[i]);
                if (search.Count() == 0) {
                    return null;
                }
                node = search.First();
            }
            return node;
        }

        /// <summary>
        /// Walks all but the last segment as nodes, then returns the parameter named by the last
        /// segment, or null.
        /// </summary>
        private Parameter GetParameter(NodeObject root, string path) {
            string[] splitPath = path.Split('.');
            NodeObject node = root;
            if (node.Name != splitPath[0]) {
                return null;
            }
            for (int i = 1; i < splitPath.Length - 1; i++) {
                IEnumerable<NodeObject> search = node.Nodes.Where(n => n.Name == splitPath[i]);
                if (search.Count() == 0) {
                    return null;
                }
                node = search.First();
            }
            // A path with a single segment looks the parameter up on root itself.
            string pName = splitPath[splitPath.Length - 1];
            if (node.Parameters.Contains(pName)) {
                return node.Parameters[pName];
            }
            return null;
        }

        /// <summary>
        /// Loads records once from the Base64 XML in Records; an empty value or a null result gives
        /// an empty list.
        /// </summary>
        private void Preload() {
            if (records != null) {
                return;
            }

            string lst = Records.Value;
            // A new undo node has an empty Records value, so it starts with no records.
            if (lst == null || lst.Length == 0) {
                records = new List<UndoRecord>();
                return;
            }
            // Convert.FromBase64String throws on text that is not valid Base64.
            byte[] x = Convert.FromBase64String(lst);

            records = XmlSettings.ReadFromXmlByteArray(x, typeof(List<UndoRecord>)) as List<UndoRecord>;
            if (records == null) {
                records = new List<UndoRecord>();
            }
        }

        /// <summary>
        /// Stores the version and serializes records as XML and then Base64 into Records; with
        /// records never loaded only the version is written.
        /// </summary>
        private void Flush() {
            Ver.Value = CurrentUndoVersion.ToString();

            // Without a Preload there is nothing to write, and the stored value stays unchanged.
            if (records == null) {
                return;
            }

            using (MemoryStream ms = new MemoryStream()) {
                XmlSettings.WriteToXmlStream(ms, records);
                byte[] objectBytes = ms.ToArray();
                Records.Value = Convert.ToBase64String(objectBytes);
            }
        }

        /// <summary>
        /// Appends a new empty record with the given options and makes it active; its Actions stay
        /// null until RecordChangesEnd fills them.
        /// </summary>
        public void AddNewTransform(object options) {
            Preload();
            UndoRecord record = new UndoRecord();
            record.Options = options;
            records.Add(record);
            activeTransform = record;
        }

        /// <summary>
        /// Starts a recording: resets the duplicate list and snapshots all roots into one before
        /// dictionary.
        /// </summary>
        private void RecordChangesBegin(NodeObject[] roots) {
            before = new Dictionary<string, ParameterInfo>();
            duplicates = new List<Parameter>();
            foreach (NodeObject root in roots) {
                TakeSnapshot(root, before);
            }
        }

        /// <summary>
        /// Diffs each root's after snapshot against before and appends the inverse actions to
        /// activeTransform, then calls onBeforeFlush, clears the active record and flushes.
        /// </summary>
        private void RecordChangesEnd(NodeObject[] roots, bool restoreAlreadyModified, OnBeforeFlush onBeforeFlush = null) {
            foreach (NodeObject root in roots) {
                Dictionary<string, ParameterInfo> after = new Dictionary<string, ParameterInfo>();
                TakeSnapshot(root, after);

                List<Change> modified = new List<Change>();
                List<Change> added = new List<Change>();
                List<string> removed = new List<string>();

                // Each root must be a macro root node, since TakeSnapshot adds the position key
                // only there and the lookup in after throws otherwise.
                string macPosPhiKey = GetMacPosPhiKey(root.Root.MTproMac);
                ParameterInfo macPosPhiInfoBefore;
                string macPosPhiValueBefore = before.TryGetValue(macPosPhiKey, out macPosPhiInfoBefore) ? macPosPhiInfoBefore.Value : null;
                // e.g. a position value changed from "p1;0" to "p2;90" records "ecs$Root;p1;0",
                // which restores the old placement.
                string macPosPhiValueAfter = after[macPosPhiKey].Value;
                // No placement action when the root was not in the before snapshot.
                if (macPosPhiValueBefore != null && macPosPhiValueBefore != macPosPhiValueAfter) {
                    removed.Add("ecs" + ACTION_PART_SEPARATOR + root.Name + ";" + macPosPhiValueBefore);
                }
                // The placement key is removed from both snapshots so it is not diffed as a
                // parameter.
                before.Remove(macPosPhiKey);
                after.Remove(macPosPhiKey);

                // When replaying stored records, parameters that were found twice are removed from
                // their nodes.
                if (restoreAlreadyModified && duplicates != null && duplicates.Count > 0) {
                    foreach (Parameter duplicate in duplicates) {
                        duplicate.Parent.Parameters.Remove(duplicate);
                    }
                    duplicates.Clear();
                }

                // Keys present in both snapshots are compared and then removed from after, so
                // after ends with added parameters only; keys present only before produce no
                // action.
                foreach (KeyValuePair<string, ParameterInfo> keyValuePair in before) {
                    if (after.ContainsKey(keyValuePair.Key)) {
                        ParameterInfo infoAfter = after[keyValuePair.Key];
                        string formulaBefore = keyValuePair.Value.Formula;
                        string valueBefore = keyValuePair.Value.Value;
                        string formulaAfter = infoAfter.Formula;
                        string valueAfter = infoAfter.Value;

                        // Removed before the equality check, so unchanged keys also leave after.
                        after.Remove(keyValuePair.Key);

                        if (formulaBefore == formulaAfter && valueBefore == valueAfter) {
                            continue;
                        }

                        modified.Add(new Change(keyValuePair.Key, keyValuePair.Value, infoAfter));
                    }
                }

                // Each remaining after key is a parameter the edit added.
                foreach (KeyValuePair<string, ParameterInfo> keyValuePair in after) {
                    added.Add(new Change(keyValuePair.Key, null, keyValuePair.Value));
                }

                // For each changed parameter either a "v", "*f" or "-f" action is recorded, or,
                // when replaying a record that already restores it, its before formula and value
                // are written back at once.
                foreach (Change change in modified) {
                    // GetParameter is called on the live tree, so the parameter must still exist
                    // at that key.
                    if (restoreAlreadyModified && HasAreadyBeenModified(GetParameter(root, change.Key))) {
                        Parameter p = GetParameter(root, change.Key);
                        p.Formula = change.Before.Formula;
                        p.Value = change.Before.Value;
                        continue;
                    }

                    // e.g. formula unchanged "" and value "3" to "5" records "v$Root.A.P$3".
                    if (change.Before.Formula == change.After.Formula) {
                        // This is a quick way to update parameter values without encotering formula problems
                        removed.Add("v" + ACTION_PART_SEPARATOR + change.Key + ACTION_PART_SEPARATOR + change.Before.Value);
                    }
                    else {

                        string affectedPart = "";
                        // A formula that was empty before counts as fully new, so "*f" restores
                        // the empty formula together with the old value.
                        if (change.Before.Formula == "") {
                            affectedPart = change.After.Formula;
                        }
                        else {
                            change.After.Formula.Replace(change.Before.Formula, "");
                        }
                        if (affectedPart == change.After.Formula) {
                            // Should be seen as complete removal (also formula and normal(value) contents are restored, since Parapeter.Value might get reset)
                            removed.Add("*f" + ACTION_PART_SEPARATOR + change.Key + ACTION_PART_SEPARATOR + change.Before.Formula + ACTION_PART_SEPARATOR + change.Before.Value);
                        }
                        else {
                            // Remove only a portion of the formula, no restore of formuala or normal(value) content (optimizations)
                            removed.Add("-f" + ACTION_PART_SEPARATOR + change.Key + ACTION_PART_SEPARATOR + change.Before.Formula + ACTION_PART_SEPARATOR + affectedPart);
                        }
                    }
                }

                // Added parameters are grouped by node path so a wholly new node is removed as one
                // "/n" action instead of one "/p" per parameter.
                if (added.Count > 0) {
                    Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
                    foreach (Change add in added) {
                        // The index of the last dot separates node path from parameter name.
                        int labourOfLove = add.Key.LastIndexOf('.');
                        string nodePath = add.Key.Substring(0, labourOfLove);
                        // The name keeps its leading dot, so group.Key + name gives the full key
                        // again, e.g. "Root.A" + ".P".
                        string parameterName = add.Key.Substring(labourOfLove, add.Key.Length - labourOfLove);
                        if (!groups.ContainsKey(nodePath)) {
                            groups[nodePath] = new List<string>();
                        }
                        groups[nodePath].Add(parameterName);
                    }

                    foreach (KeyValuePair<string, List<string>> group in groups) {
                        NodeObject node = GetNode(root, group.Key, false);
                        if (node != null) {
                            // When all of the node's parameters are new, the node itself is
                            // treated as added.
                            if (node.Parameters.Count == group.Value.Count) {
                                // When replaying a record that already appended a node under the
                                // same parent, this node takes the name of that earlier node and
                                // is removed at once instead of being recorded.
                                if (restoreAlreadyModified && HasNodeParentAlreadyBeenAppended(node)) {
                                    NodeObject last = GetLastAddedNode(node.Parent);
                                    if (last != null) {
                                        node.Rename(last.Name);
                                    }
                                    node.Remove(true);
                                }
                                else {
                                    removed.Add("/n" + ACTION_PART_SEPARATOR + group.Key);
                                }
                            }
                            else {
                                // Only some parameters are new: each gets its own "/p" action, or
                                // is removed at once when replaying a stored record.
                                foreach (string name in group.Value) {
                                    if (restoreAlreadyModified) {
                                        Parameter parameter = GetParameter(root, group.Key + name);
                                        parameter.Parent.Parameters.Remove(parameter);
                                        continue;
                                    }
                                    removed.Add("/p" + ACTION_PART_SEPARATOR + group.Key + name);
                                }
                            }
                        }
                    }
                }

                // The first root's list becomes the record's actions; later roots append to it.
                if (activeTransform.Actions == null) {
                    activeTransform.Actions = removed;
                }
                else {
                    activeTransform.Actions.AddRange(removed);
                }
            }
            // Called with the finished record before it is flushed, so options set here are saved
            // with it.
            if (onBeforeFlush != null) {
                onBeforeFlush(activeTransform);
            }
            // Clearing the active record ends the recording; a new one is needed for the next
            // recording.
            activeTransform = null;
            Flush();
        }

        /// <summary>
        /// Snapshot key holding a macro's placement, built from its root node name.
        /// </summary>
        private static string GetMacPosPhiKey(MTproMacro mac) {
            return "mac_pos_phi_" + mac.NodeData.Name;
        }

        /// <summary>
        /// Placement as the encoded position vector, ';' and the rotation; the "ecs" replay reads
        /// it back as separate fields.
        /// </summary>
        private static string EncodeMacPosPhi(MTproMacro mac) {
            return global::MTpro.Edit.Encode(mac.Position.ToVector3D()) + ";" + mac.Phi;
        }

        /// <summary>
        /// Adds one entry per parameter under FullPath + "." + name for obj and all its
        /// descendants; a macro root also gets its placement entry.
        /// </summary>
        private void TakeSnapshot(NodeObject obj, Dictionary<string, ParameterInfo> state) {
            // Only the tree's root node holds the macro placement.
            if (obj == obj.Root) {
                MTproMacro m = obj.Root.MTproMac;
                state[GetMacPosPhiKey(m)] = new ParameterInfo("", EncodeMacPosPhi(m));
            }
            if (obj.Parameters != null) {
                foreach (Parameter p in obj.Parameters) {
                    string formula = p.Formula;
                    if (formula == null) {
                        formula = "";
                    }
                    string paramKey = obj.FullPath + "." + p.Name;
                    // A key already present marks a duplicate; the later parameter is kept in
                    // duplicates and its values overwrite the earlier entry.
                    if (state.ContainsKey(paramKey)) {
                        obj.SetParametersParent();
                        duplicates.Add(p);
                    }
                    // StringValue keeps numbers in a form the replay can parse back with
                    // StrToFloat.
                    state[paramKey] = new ParameterInfo(formula, p.StringValue);
                }
            }
            // Recurses depth-first, so every node below obj is included in the same dictionary.
            if (obj.Nodes != null) {
                foreach (NodeObject node in obj.Nodes) {
                    TakeSnapshot(node, state);
                }
            }
        }

        public override int ImageIndex {
            get {
                return 11;
            }
        }

        /// <summary>
        /// Copies through the copy constructor, which keeps the Type value.
        /// </summary>
        public override NodeObject Clone() {
            return new UndoNode(this);
        }

        /// <summary>
        /// Undo nodes have no placement of their own; origin and rotation are zero vectors.
        /// </summary>
        public override CVector3D GetOrigin() {
            return new CVector3D(0, 0, 0);
        }

        public override CVector3D GetRotation() {
            return new CVector3D(0, 0, 0);
        }

        /// <summary>
        /// Creates the four parameters the accessors read; Flush later overwrites Ver with the
        /// current version name.
        /// </summary>
        protected virtual void Init() {
            Parameters.Add(new ParString("Ver", "Verison", "1"));
            Parameters.Add(new ParString("Type", "Undo Type", ""));
            Parameters.Add(new ParString("Records", "Recorded actions", ""));
            Parameters.Add(new ParFloat("Timestamp", false, "Undo timestamp", 0));
        }
    }
}
