/*
 * Keeps parameter formulas in a tree of NodeObject items consistent when nodes or parameters are
 * replaced, pasted, renamed or deleted, and evaluates all formulas in dependency order. Formulas
 * refer to other parameters through bracketed components, where each leading dot climbs one level
 * up the tree. The rewrite methods walk the tree recursively and edit formula text. Solving runs
 * in three steps: unrollNames maps each "FullPath.Name" to its parameter, SolveNodeObjectInternal
 * builds per-parameter dependency lists and the values already known, and solve evaluates
 * depth-first. The static NotifyOnActReferencingT flag switches the Act/T recursion check on or
 * off for every solve.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using VelraLin.LanguageSupport;
using ElvoRix.MTpro;

namespace ElvoRix.SelroDor
{
    public static class ParametersSolver
    {
        /// <summary>
        /// Starts the walk at the root of the replacement's tree, so every formula in that tree is
        /// checked.
        /// </summary>
        public static void UpdatePartsInFormulasOnReplaceNode(NodeObject nodeToReplace, NodeObject replacement)
        {
            UpdatePartsInFormulasOnReplaceNode(nodeToReplace, replacement, replacement.Root);
        }

        /// <summary>
        /// Returns before recursing when it reaches nodeToReplace or replacement, so neither node
        /// nor any of its descendants has its formulas rewritten. Only references that resolve to
        /// nodeToReplace itself are redirected to replacement.
        /// </summary>
        public static void UpdatePartsInFormulasOnReplaceNode(NodeObject nodeToReplace, NodeObject replacement, NodeObject node)
		{
			if (node == nodeToReplace || node == replacement)
			{
				return;
			}
			if (node.Parameters != null)
			{
				foreach (Parameter parameter in node.Parameters)
				{
					List<string> components = Parameter.ExtractFormulaComponents(parameter);
					if (components != null && components.Count != 0)
					{
						foreach (string component in components)
						{
							string nodePath = component;
							// The full component is first resolved from the root. On failure,
							// trailing segments are dropped one at a time with stripr and the
							// shorter path is resolved relative to this node. For example "..A.X"
							// becomes "..A", and "..A" then becomes ".".
							NodeObject relPathNode = node.Root.GetRelPathNode(component);
							while (relPathNode == null)
							{
								nodePath = stripr(nodePath);
								// An empty path means every prefix failed, so relPathNode stays
								// null and the component is left as it is.
								if (nodePath == "")
								{
									break;
								}
								relPathNode = node.GetRelPathNode(nodePath);
							}
							if (relPathNode == nodeToReplace)
							{
								string newPath = node.RelPathTo(replacement, includeTarget: true);
								// RelPathTo includes the target, and stripIfParent then reduces a
								// bare parent hop to dots only.
								newPath = stripIfParent(newPath);
								// The substring starts at the last dot, so the dot is kept. With a
								// new path of ".B" and a component "..A.X", the result is ".B.X".
								newPath += component.Substring(component.LastIndexOf('.'));
								// Only the bracketed form is replaced, so the same text outside
								// brackets is not changed.
								parameter.Formula = parameter.Formula.Replace("[" + component + "]", "[" + newPath + "]");
							}
						}
					}
				}
			}
			if (node.Nodes.Count == 0)
			{
				return;
			}
			foreach (NodeObject child in node.Nodes)
			{
				UpdatePartsInFormulasOnReplaceNode(nodeToReplace, replacement, child);
			}
		}

		/// <summary>
		/// Counts and removes the leading dots. If what remains is a single name, one dot is
		/// dropped and the name is discarded. For example "..B" gives "." and "B" gives "". A path
		/// with a deeper remainder, such as "..A.B", is returned unchanged.
		/// </summary>
		private static string stripIfParent(string path)
		{
			string dots = "";
			while (path.StartsWith("."))
			{
				path = path.Substring(1);
				dots += ".";
			}
			if (!path.Contains("."))
			{
				if (dots.Length > 0)
				{
					return dots.Substring(1);
				}
				return "";
			}
			return dots + path;
		}

		/// <summary>
		/// oldPath must be the node's full path before it was pasted. Each child is visited with
		/// oldPath extended by the child's name, so the old position is tracked for every
		/// descendant.
		/// </summary>
		public static void UpdatePartsInFormulasOnPaste(NodeObject node, string oldPath)
		{
			if (node.Parameters != null)
			{
				foreach (Parameter parameter in node.Parameters)
				{
					List<string> components = Parameter.ExtractFormulaComponents(parameter);
					if (components == null || components.Count == 0)
					{
						continue;
					}
					foreach (string component in components)
					{
						// Absolute components do not depend on where the node sits in the tree, so
						// only components with leading dots are rebased.
						if (!component.StartsWith("."))
						{
							continue;
						}
						string relativePath = component;
						string basePath = oldPath;
						// Each leading dot removes one dot from the component and one trailing
						// segment from the old base. With oldPath "R.A.B" and "..C.X", the base
						// becomes "R" and the remainder becomes "C.X", giving "R.C.X".
						while (relativePath.StartsWith("."))
						{
							relativePath = relativePath.Substring(1);
							basePath = stripr(basePath);
						}
						// A base with no dot means the climb reached the top level. If the lookup
						// then fails, the reference falls back to the root.
						bool reachedTop = !basePath.Contains(".");
						string path = basePath + "." + relativePath;
						NodeObject fullPathNode = node.Root.GetFullPathNode(path);
						if (fullPathNode == null && reachedTop)
						{
							fullPathNode = node.Root;
						}
						if (fullPathNode != null)
						{
							string newPath = node.RelPathTo(fullPathNode, includeTarget: true);
							// The parameter name is appended after a separating dot, unless the
							// relative path already ends with one.
							if (!newPath.EndsWith("."))
							{
								newPath += ".";
							}
							newPath += component.Substring(component.LastIndexOf('.') + 1);
							parameter.Formula = parameter.Formula.Replace("[" + component + "]", "[" + newPath + "]");
						}
					}
				}
			}
			if (node.Nodes.Count == 0)
			{
				return;
			}
			foreach (NodeObject child in node.Nodes)
			{
				UpdatePartsInFormulasOnPaste(child, oldPath + "." + child.Name);
			}
		}

		/// <summary>
		/// With usage null, every reference to the parameter is inlined as its current value in
		/// parentheses. With a list, formulas are left untouched and each user is recorded as
		/// "FullPath.Name".
		/// </summary>
		public static void RemoveParameter(Parameter parameter, List<string> usage = null)
        {
            Dictionary<Parameter, List<Parameter>> dependencies = new Dictionary<Parameter, List<Parameter>>();
            // The dependency map is passed in, so SolveNodeObjectInternal returns after building
            // it. Here the call only collects which parameters reference which.
            SolveNodeObject(parameter.Parent.Root, null, dependencies);
            List<Parameter> users = new List<Parameter>();
            // The value is read before any formula is edited, so every user gets the same text.
            string stringValue = parameter.StringValue;
            foreach (KeyValuePair<Parameter, List<Parameter>> entry in dependencies)
            {
                if (entry.Value.Contains(parameter))
                {
                    users.Add(entry.Key);
                }
            }
            if (users.Count == 0)
            {
                return;
            }
            foreach (Parameter user in users)
            {
                List<string> components = Parameter.ExtractFormulaComponents(user);
                NodeObject parent = user.Parent;
                bool found = false;
                foreach (string component in components)
                {
                    // A component counts as a reference when it contains the parameter's name
                    // anywhere in its text.
                    if (!component.Contains(parameter.Name))
                    {
                        continue;
                    }
                    found = true;
                    if (usage == null)
                    {
                        user.Formula = user.Formula.Replace("[" + component + "]", "(" + stringValue + ")");
                    }
                }
                // A user is added once, however many of its components matched.
                if (found && usage != null)
                {
                    usage.Add(user.Parent.FullPath + "." + user.Name);
                }
            }
        }

        public static void SetPartsInFormulasCurrentValue(NodeObject nodeToDelete, NodeObject root)
        {
            // Rewriting starts at root.Root, so the whole tree is scanned whatever node is passed
            // as root.
            RenameOrDelete(nodeToDelete.FullPath, "", root.Root, delete: true);
        }

        public static void RenamePartsInFormulas(NodeObject nodeToRename, string newName, NodeObject root)
        {
            RenameOrDelete(nodeToRename.FullPath, newName, root.Root);
        }

        /// <summary>
        /// Drops the last dot-separated segment: "A.B.C" gives "A.B" and "..X" gives ".". Null,
        /// blank and dotless input all give "".
        /// </summary>
        public static string stripr(string s)
        {
            if (s == null || s.Trim().Length == 0 || !s.Contains("."))
            {
                return "";
            }
            return s.Substring(0, s.LastIndexOf("."));
        }

        /// <summary>
        /// Keeps the text from the first dot on, including the dot: "A.B.C" gives ".B.C". Null,
        /// blank and dotless input give "".
        /// </summary>
        private static string stripl(string s)
        {
            if (s == null || s.Trim().Length == 0 || !s.Contains("."))
            {
                return "";
            }
            int dotIndex = s.IndexOf(".");
            return s.Substring(dotIndex, s.Length - dotIndex);
        }

        public static void RenameParameterInFormulas(Parameter parameter, string newName)
        {
            Dictionary<Parameter, List<Parameter>> dependencies = new Dictionary<Parameter, List<Parameter>>();
            // Passing the map makes the solve call build dependencies without evaluating anything.
            SolveNodeObject(parameter.Parent.Root, null, dependencies);
            List<Parameter> users = new List<Parameter>();
            foreach (KeyValuePair<Parameter, List<Parameter>> entry in dependencies)
            {
                if (entry.Value.Contains(parameter))
                {
                    users.Add(entry.Key);
                }
            }
            if (users.Count == 0)
            {
                return;
            }
            foreach (Parameter user in users)
            {
                List<string> components = Parameter.ExtractFormulaComponents(user);
                NodeObject parent = user.Parent;
                foreach (string component in components)
                {
                    NodeObject referencedNode = null;
                    string nodePath = component;
                    // The name test is a plain substring match. The resolve step below then
                    // narrows it to references whose node is the parameter's owner.
                    if (!component.Contains(parameter.Name))
                    {
                        continue;
                    }
                    if (component.Contains("."))
                    {
                        // The node part keeps its trailing dot. For example "..X" gives "..",
                        // which is then resolved relative to the user's node.
                        nodePath = component.Substring(0, component.LastIndexOf('.') + 1);
                    }
                    referencedNode = parent.GetRelPathNode(nodePath);
                    // A component without a dot refers to a parameter on the user's own node.
                    if (!component.Contains("."))
                    {
                        referencedNode = parent;
                    }
                    if (referencedNode == parameter.Parent)
                    {
                        // Every occurrence of the old name inside the component is replaced, not
                        // only the final segment.
                        user.Formula = user.Formula.Replace("[" + component + "]", "[" + component.Replace(parameter.Name, newName) + "]");
                    }
                }
            }
        }

		/// <summary>
		/// Delete mode inlines current values for references that resolve into the deleted node's
		/// subtree, and skips that subtree. Rename mode replaces the old node name inside matching
		/// components. Both modes start from the root and visit all other nodes.
		/// </summary>
		private static void RenameOrDelete(string oldFullPath, string newName, NodeObject node, bool delete = false)
		{
			if (delete && node.FullPath == oldFullPath)
			{
				return;
			}
			if (node.Parameters != null)
			{
				foreach (Parameter parameter in node.Parameters)
				{
					// When renaming, a LimEl2path value holds a path, not a formula. It is briefly
					// wrapped as "[.value.X]" so the component logic below rewrites it like any
					// other reference.
					if (!delete && parameter.Name == "LimEl2path" && parameter.Value != null)
					{
						parameter.Formula = "[." + parameter.StringValue + ".X]";
                    }
					List<string> components = Parameter.ExtractFormulaComponents(parameter);
					if (components == null || components.Count == 0)
					{
						continue;
					}
					foreach (string component in components)
					{
						NodeObject oldNode = null;
						string nodePath = component;
						if (component.Contains("."))
						{
							nodePath = component.Substring(0, component.LastIndexOf('.') + 1);
						}
						// referencedNode keeps the node first resolved, while oldNode may later
						// move up to an ancestor. If the first lookup fails, both are null and the
						// component is skipped.
						oldNode = node.GetRelPathNode(nodePath);
						NodeObject referencedNode = oldNode;
						// The reference matches when the renamed or deleted node is the resolved
						// node or one of its ancestors. Otherwise oldNode is cleared.
						if (oldNode != null && oldFullPath != oldNode.FullPath)
						{
							NodeObject ancestor = oldNode.Parent;
							bool found = false;
							while (ancestor != null)
							{
								oldNode = ancestor;
								ancestor = ancestor.Parent;
								if (oldFullPath == oldNode.FullPath)
								{
									found = true;
									break;
								}
							}
							if (!found)
							{
								oldNode = null;
							}
						}
                        if (oldNode == null)
                        {
                            continue;
                        }
                        // A component ending in a dot names a node, not a parameter, and is left
                        // alone on rename.
                        if (component.EndsWith(".") && !delete)
                        {
							continue;
						}
						if (delete)
						{
							string parName = component.Substring(component.LastIndexOf('.') + 1);
							Parameter referencedParameter = referencedNode.Parameters[parName];
							// A missing parameter on the referenced node is inlined as "0".
							string currentValue = ((referencedParameter == null) ? "0" : referencedParameter.StringValue);
							// A deleted Hig reference resets the whole formula to "[.Z]" and the
							// value to 0, and marks the parameter changed, instead of inlining one
							// value.
							if (parName == "Hig")
							{
                                parameter.Formula = "[.Z]";
                                parameter.Value = 0;
								parameter.Changed = true;
							}
							else
							{
								parameter.Formula = parameter.Formula.Replace("[" + component + "]", currentValue);
							}
						}
						else
						{
							// The rename replaces the component text without brackets, so every
							// match of it in the formula changes.
							string newValue = component.Replace(oldNode.Name, newName);
							parameter.Formula = parameter.Formula.Replace(component, newValue);
						}
					}
					// This unwraps the temporary formula. "[." and ".X]" take five characters, so
					// "[.A.B.X]" gives back the value "A.B", and the formula is cleared again.
					if (!delete && parameter.Name == "LimEl2path" && parameter.Value != null)
					{
						parameter.Value = parameter.Formula.Substring(2, parameter.Formula.Length - 5);
                        parameter.Formula = null;
					}
				}
			}
			if (node.Nodes.Count == 0)
			{
				return;
			}
			foreach (NodeObject child in node.Nodes)
			{
				RenameOrDelete(oldFullPath, newName, child, delete);
			}
		}

        public static void SolveTree(TreeView treeView)
        {
            foreach (TreeNode node in treeView.Nodes)
            {
                // Each top-level tree item is solved separately, using the NodeObject held in its
                // Tag.
                SolveNodeObject(node.Tag as NodeObject);
            }
        }

        public static void SolveNodeObject(NodeObject rootObject, bool refreshOnlyActParameter = false)
        {
            SolveNodeObject(rootObject, null, null, refreshOnlyActParameter);
        }

        /// <summary>
        /// Parents are set first so that relative components can resolve. An iterative depth-first
        /// search from target returns true as soon as any reachable parameter's formula, target's
        /// own included, references target.
        /// </summary>
        public static bool DetectCycles(NodeObject node, Parameter target)
        {
            node.SetParametersParent();
            Stack<Parameter> stack = new Stack<Parameter>();
            stack.Push(target);
            List<Parameter> visited = new List<Parameter>();
            while (stack.Count > 0)
            {
                Parameter current = stack.Pop();
                visited.Add(current);
                List<Parameter> parametersInFormula = GetParametersInFormula(current);
                if (parametersInFormula.Contains(target))
                {
                    return true;
                }
                foreach (Parameter next in parametersInFormula)
                {
                    // Parameters already visited or waiting on the stack are not pushed again, so
                    // shared references are expanded only once.
                    if (!visited.Contains(next) && !stack.Contains(next))
                    {
                        stack.Push(next);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the parameters referenced by the formula, in component order. Components that do
        /// not resolve are dropped.
        /// </summary>
        private static List<Parameter> GetParametersInFormula(Parameter par)
        {
            List<Parameter> parameters = new List<Parameter>();
            bool noFormula = string.IsNullOrWhiteSpace(par.Formula);
            // A T parameter whose formula is just "0" counts as a constant, the same rule the
            // solver uses.
            bool fixedZeroT = par.Name == "T" && par.Formula != null && par.Formula.Trim() == "0";
            if (noFormula || fixedZeroT)
            {
                return parameters;
            }
            foreach (string component in Parameter.ExtractFormulaComponents(par))
            {
                Parameter formulaParameter = par.GetFormulaParameter(par.Parent, component);
                if (formulaParameter != null)
                {
                    parameters.Add(formulaParameter);
                }
            }
            return parameters;
        }

        /// <summary>
        /// The first pass refreshes only Act parameters, with every branch treated as active.
        /// Unless the caller asks for only that, the maps are cleared and a second full pass runs
        /// with branch activity applied. Without the clear, dependency lists would gain duplicate
        /// entries.
        /// </summary>
        public static void SolveNodeObject(NodeObject rootObject, Dictionary<string, Parameter> fullNameToParameter, Dictionary<Parameter, List<Parameter>> dependencies, bool refreshOnlyActParameter = false)
        {
            SolveNodeObjectInternal(rootObject, fullNameToParameter, dependencies, true);
            if (refreshOnlyActParameter)
            {
                return;
            }
            // Parameters flagged Changed before the full pass are recorded here and flagged again
            // afterwards, so that flag is true after the pass for each of them.
            List<Parameter> filteredParameters = MtsxUtils.GetFilteredParameters(rootObject, (Parameter p) => p.Changed);
            if (dependencies != null)
            {
                dependencies.Clear();
            }
            if (fullNameToParameter != null)
            {
                fullNameToParameter.Clear();
            }
            SolveNodeObjectInternal(rootObject, fullNameToParameter, dependencies, false);
            filteredParameters.ForEach(delegate (Parameter p)
            {
                p.Changed = true;
            });
        }

		private static void SolveNodeObjectInternal(NodeObject rootObject, Dictionary<string, Parameter> fullNameToParameter, Dictionary<Parameter, List<Parameter>> dependencies, bool refreshOnlyActParameter)
		{
			if (fullNameToParameter == null)
			{
				fullNameToParameter = new Dictionary<string, Parameter>();
			}
			// The fourth argument is true for the Act-only pass. In that pass applyAct is false,
			// so unrollNames marks every parameter active.
			unrollNames(rootObject, fullNameToParameter, !refreshOnlyActParameter);

			// When the caller supplies a dependency map, this method only fills the maps and
			// returns before evaluating anything.
			bool ownDependencies = false;
			if (dependencies == null)
			{
				dependencies = new Dictionary<Parameter, List<Parameter>>();
				ownDependencies = true;
			}
			Dictionary<Parameter, string> knownValues = new Dictionary<Parameter, string>();
			List<Parameter> formulaParameters = new List<Parameter>();
			foreach (KeyValuePair<string, Parameter> entry in fullNameToParameter)
			{
				Parameter value = entry.Value;
				List<string> components = Parameter.ExtractFormulaComponents(value);
				bool noFormula = string.IsNullOrWhiteSpace(value.Formula);
				bool fixedZeroT = value.Name == "T" && value.Formula != null && value.Formula.Trim() == "0";
				// Parameters without a formula, and T fixed at "0", are known up front. If both
				// formula and value are null, the default is used. A ParFloat whose magnitude is
				// below 1E-08 is stored as "0".
				if (noFormula || fixedZeroT)
				{
					string formula = value.Formula;
					string stringValue = value.StringValue;
                    if (formula == null && stringValue == null)
                    {
                        stringValue = value.DefaultValue;
                    }
					if (value is ParFloat && Math.Abs(((ParFloat)value).Value) < 1E-08)
					{
						stringValue = "0";
					}
					knownValues[value] = stringValue;
					continue;
				}
				string key = entry.Key;
				formulaParameters.Add(value);
				NodeObject parent = value.Parent;
				foreach (string component in components)
				{
					string fullName = value.GetFormulaParameterFullName(parent, component);
					Parameter substitute = null;
					// A reference that resolves to no registered parameter is still accepted in
					// three cases, each using a substitute parameter created only for this pass.
					if (fullName == null || !fullNameToParameter.ContainsKey(fullName))
					{
						// Under a top-level node or a direct child of a PositionNode, origin
						// coordinates resolve to 0, while sizes take the referencing parameter's
						// own value.
						bool isOriginCoordinate = (parent.Parent == null || parent.Parent is PositionNode) && (component == ".X" || component == ".Y" || component == ".Z");
						bool isOriginSize = (parent.Parent == null || parent.Parent is PositionNode) && (component == ".W" || component == ".D" || component == ".H");
						if (isOriginCoordinate)
						{
							substitute = new ParFloat();
							substitute.Name = component;
							substitute.Value = 0.0;
							knownValues[substitute] = substitute.StringValue;
						}
						else if (isOriginSize)
						{
							substitute = new ParFloat();
							substitute.Name = component;
							substitute.Value = entry.Value.Value;
							knownValues[substitute] = substitute.StringValue;
						}
						else
						{
							NodeObject ancestor = parent;
							string remainder = component;
							// Each leading dot moves one level up. For "..Q" from node P, the loop
							// stops at P's grandparent with remainder "Q".
							for (; ancestor != null && remainder.StartsWith("."); remainder = remainder.Substring(1), ancestor = ancestor.Parent)
							{
							}
							// If all dots were used up and the level reached is a PositionNode,
							// the reference counts as 0. Otherwise a message is shown and the
							// whole pass stops, with the maps only partly built.
							if (!remainder.StartsWith(".") && ancestor is PositionNode)
							{
								substitute = new ParFloat();
								substitute.Name = component;
								substitute.Value = 0.0;
								knownValues[substitute] = substitute.StringValue;
							}
							else
							{
								MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.Parameter", "Parameter") + " '" + key + "' " + LangSupp.MTpro.LoadString("Msg.ParameterReference", "referencira neveljavni parameter") + " '" + component + "'!");
								return;
							}
						}
					}
					Parameter dependency;
					if (substitute != null)
						dependency = substitute;
					else
					{
						dependency = fullNameToParameter[fullName];
					}
					if (!dependencies.ContainsKey(value))
					{
						dependencies[value] = new List<Parameter>();
					}
					dependencies[value].Add(dependency);
					// An inactive parameter keeps its current value as known, so it is not
					// evaluated again.
					if (!value.ActiveInSolver)
					{
						knownValues[value] = value.StringValue;
					}
				}
			}

			if (!ownDependencies)
			{
				return;
			}
			List<Parameter> trace = new List<Parameter>();
			List<Parameter> outOfRange = new List<Parameter>();
			Stack<Parameter> actParamStack = new Stack<Parameter>();
			foreach (Parameter parameter in formulaParameters)
			{
				// Already-known formula parameters are not solved again, but are still checked
				// against any Act being solved.
				if (knownValues.ContainsKey(parameter))
				{
					BeforeSolve(parameter, actParamStack, checkOnlyT: true);
					continue;
				}
				BeforeSolve(parameter, actParamStack);
				solve(trace, parameter, knownValues, dependencies, outOfRange, refreshOnlyActParameter, actParamStack);
				AfterSolve(parameter, actParamStack);
			}
			if (outOfRange.Count <= 0)
			{
				return;
			}
			string message = "";
			outOfRange.Reverse();
			List<Parameter> allOutOfRange = new List<Parameter>(outOfRange);
            // Reversed so that entries appear in the opposite order to how they were found. A
            // parameter is dropped when one of its own dependencies is also out of range, so only
            // the source is reported. For example, if A is 2E7 and B is [A]*2, only A is listed.
            outOfRange.RemoveAll((Parameter p) => dependencies.ContainsKey(p) 
            && dependencies[p].Any(pp => allOutOfRange.Contains(pp)));
			foreach (Parameter parameter in outOfRange)
			{
				if (message.Length > 0)
				{
					message += "\n";
				}
				message = message + parameter.Parent.FullPath + "." + parameter.Name;
			}
			MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.CheckFormula", "Potrebno je preveriti formule v parametrih:") + "\n" + message);
		}

		private static void AfterSolve(Parameter parameter, Stack<Parameter> actParamStack)
		{
			// The pop matches the push BeforeSolve makes for Act when checkOnlyT is false.
			if (NotifyOnActReferencingT && parameter.Name == "Act")
			{
				actParamStack.Pop();
			}
		}

		/// <summary>
		/// Pushes Act parameters as they start solving. When a T parameter is reached while an Act
		/// of the same node is still on the stack, it shows one message. With checkOnlyT set,
		/// nothing is pushed, so those calls need no AfterSolve.
		/// </summary>
		private static void BeforeSolve(Parameter parameter, Stack<Parameter> actParamStack, bool checkOnlyT = false)
		{
			if (!NotifyOnActReferencingT)
			{
				return;
			}
			if (!checkOnlyT && parameter.Name == "Act")
			{
				actParamStack.Push(parameter);
				return;
			}
			if (parameter.Name == "T")
			{
				foreach (Parameter actParameter in actParamStack)
                {
                    if (parameter.Parent != null && parameter.Parent == actParameter.Parent)
                    {
                        MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.ErrorRecursiveAct", "Izračun ni pravilen. Parameter Act ne sme rekurzivno vsebovati klica parametera T istega objekta."));
                        break;
                    }
                }
			}
		}

		private static void solve(List<Parameter> parameterTrace, Parameter parameter, Dictionary<Parameter, string> parameterValueMap, Dictionary<Parameter, List<Parameter>> dependencies, List<Parameter> paramsWithInvalidValues, bool actOnly, Stack<Parameter> actParamStack)
        {
            List<string> dependencyValues = new List<string>();
            // In the Act-only pass, only Act is evaluated at the top level. Its dependencies are
            // still solved fully, because actOnly is false in the recursive call.
            if (actOnly && parameter.Name != "Act")
            {
                return;
            }
            // A parameter already on the trace closes a cycle. It is given its default value so
            // evaluation can continue, and the path from the first occurrence onward is reported.
            if (parameterTrace.Contains(parameter))
            {
                parameterValueMap[parameter] = parameter.DefaultValue;
                string cycle = "\n";
                int start = parameterTrace.IndexOf(parameter);
                Parameter traced = null;
                for (int i = start; i < parameterTrace.Count; i++)
                {
                    traced = parameterTrace[i];
                    cycle = cycle + traced.Parent.FullPath + "." + traced.Name + " -> ";
                }
                traced = parameter;
                cycle = cycle + traced.Parent.FullPath + "." + traced.Name + " -> ";
                traced = parameterTrace[start];
                cycle = cycle + traced.Parent.FullPath + "." + traced.Name;
                MelbeMex.MessageBoxes.ShowError(LangSupp.MTpro.LoadString("Msg.FormulaCanNotCalculate", "Formule ni mogoče izračunati, zaznana je bila ciklična referenca:") + " " + cycle);
                return;
            }
            parameterTrace.Add(parameter);
            if (dependencies.ContainsKey(parameter))
            {
                foreach (Parameter dependency in dependencies[parameter])
                {
                    if (!parameterValueMap.ContainsKey(dependency))
                    {
                        BeforeSolve(dependency, actParamStack);
                        solve(parameterTrace, dependency, parameterValueMap, dependencies, paramsWithInvalidValues, actOnly: false, actParamStack);
                        AfterSolve(dependency, actParamStack);
                    }
                    else
                    {
                        BeforeSolve(dependency, actParamStack, checkOnlyT: true);
                    }
                    // Values are collected in the order of the dependency list, which follows the
                    // order of the formula's components. A dependency that has no mapped value
                    // supplies its current StringValue.
                    dependencyValues.Add(parameterValueMap.ContainsKey(dependency) ? parameterValueMap[dependency] : dependency.StringValue);
                }
            }
            // The parameter leaves the trace before it is evaluated, so a later reference to it
            // from another branch is not taken for a cycle.
            parameterTrace.RemoveAt(parameterTrace.Count - 1);
            // A failed evaluation is recorded only when it was a parse error. Otherwise the
            // parameter stays unmapped and is solved again the next time it is referenced.
            if (!parameter.EvaluatePrepared(parameter.Parent, dependencyValues))
            {
                if (parameter.ParseError)
                {
                    parameterValueMap[parameter] = parameter.StringValue;
                }
            }
            else
            {
                if (parameter is ParFloat)
                {
                    // Values beyond plus or minus 1E7 are still stored, but are collected for the
                    // warning shown after solving.
                    if (((ParFloat)parameter).Value > 10000000.0)
                    {
                        paramsWithInvalidValues.Add(parameter);
                    }
                    else if (((ParFloat)parameter).Value < -10000000.0)
                    {
                        paramsWithInvalidValues.Add(parameter);
                    }
                }
                if (parameter.Parent is ElementNode)
                {
                    ElementNode elementNode = parameter.Parent as ElementNode;
                    if (parameter.Name == "TSX")
                    {
                        // TSX and TSY take the transformed coordinate when the element is rotated
                        // 180 degrees, and otherwise the plain X or Y value.
                        parameter.Value = (elementNode.IsRot180 ? elementNode.TransformedX : Convert.ToDouble(elementNode.Parameters["X"].Value));
                    }
                    else if (parameter.Name == "TSY")
                    {
                        parameter.Value = (elementNode.IsRot180 ? elementNode.TransformedY : Convert.ToDouble(elementNode.Parameters["Y"].Value));
                    }
                }
                parameterValueMap[parameter] = parameter.StringValue;
            }
        }

        /// <summary>
        /// Ustvari slovar parametrov, kjer ključ je ime parametra (osnovano na njegovem mestu v drevesu predmetov), par pa je referenca na sam parameter.
        /// </summary>
        /// <param name="node">Predmets baze.</param>
        /// <param name="fullNames">Slovar za shranjevanje vseh parametrov.</param>
        private static void unrollNames(NodeObject node, Dictionary<string, Parameter> fullNames, bool applyAct = false)
        {
            // When applyAct is false, every parameter is marked active whatever the branch state.
            if (node.Parameters != null)
            {
                bool active = node.IsBranchActive();
                if (!applyAct)
                {
                    active = true;
                }
                string fullPath = node.FullPath;
                foreach (Parameter parameter in node.Parameters)
                {
                    parameter.ActiveInSolver = active;
                    // Entries are keyed by full path and name, and a later entry with the same key
                    // overwrites an earlier one.
                    fullNames[fullPath + "." + parameter.Name] = parameter;
                    parameter.Parent = node;
                    // TSX and TSY are created again on every call, with formulas "[X]" and "[Y]".
                    // They are placed in the map only for this pass, and solve later sets their
                    // values.
                    if (node is ElementNode && parameter.Name == "X")
                    {
                        ParFloat parTSX = new ParFloat("TSX", true, "TSX", 0d);
                        parTSX.Parent = node;
                        parTSX.Formula = "[X]";
                        fullNames[fullPath + ".TSX"] = parTSX;
                    }
                    else if (node is ElementNode && parameter.Name == "Y")
                    {
                        ParFloat parTSY = new ParFloat("TSY", true, "TSY", 0d);
                        parTSY.Parent = node;
                        parTSY.Formula = "[Y]";
                        fullNames[fullPath + ".TSY"] = parTSY;
                    }
                }
            }
            if (node.Nodes.Count == 0)
            {
                return;
            }
            foreach (NodeObject child in node.Nodes)
            {
                unrollNames(child, fullNames, applyAct);
            }
        }

        /// <summary>
        /// When false, BeforeSolve and AfterSolve do nothing, so the Act/T check and its stack are
        /// skipped in every solve.
        /// </summary>
        public static bool NotifyOnActReferencingT = true;
    }
}
