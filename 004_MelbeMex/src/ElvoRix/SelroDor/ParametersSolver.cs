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
        public static void UpdatePartsInFormulasOnReplaceNode(NodeObject nodeToReplace, NodeObject replacement)
        {
            UpdatePartsInFormulasOnReplaceNode(nodeToReplace, replacement, replacement.Root);
        }

        public static void UpdatePartsInFormulasOnReplaceNode(NodeObject nodeToReplace, NodeObject replacement, NodeObject node)
		{
			if (node == nodeToReplace || node == replacement)
			{
				return;
			}
			if (node.Parameters != null)
			{
				foreach (Parameter item in node.Parameters)
				{
					List<string> list = Parameter.ExtractFormulaComponents(item);
					if (list != null && list.Count != 0)
					{
						foreach (string item2 in list)
						{
							string text = item2;
							NodeObject relPathNode = node.Root.GetRelPathNode(item2);
							// A component such as "a.b.W" may not resolve as a whole, so the last
							// segment is cut off step by step until a node is found or nothing is
							// left.
							while (relPathNode == null)
							{
								text = stripr(text);
								if (text == "")
								{
									break;
								}
								relPathNode = node.GetRelPathNode(text);
							}
							if (relPathNode == nodeToReplace)
							{
								// The new path is relative to the referring node; stripIfParent
								// turns a path naming only a parent into its dot-only form, and
								// the parameter name is appended with its dot.
								string text2 = node.RelPathTo(replacement, includeTarget: true);
								text2 = stripIfParent(text2);
								text2 += item2.Substring(item2.LastIndexOf('.'));
								item.Formula = item.Formula.Replace("[" + item2 + "]", "[" + text2 + "]");
							}
						}
					}
				}
			}
			if (node.Nodes.Count == 0)
			{
				return;
			}
			foreach (NodeObject node2 in node.Nodes)
			{
				UpdatePartsInFormulasOnReplaceNode(nodeToReplace, replacement, node2);
			}
		}

		/// <summary>
		/// Keeps a path that still has a dot after its leading dots; a single-segment path becomes
		/// its leading dots minus one, for example "..a" gives "." and "a" gives "".
		/// </summary>
		private static string stripIfParent(string path)
		{
			string text = "";
			while (path.StartsWith("."))
			{
				path = path.Substring(1);
				text += ".";
			}
			if (!path.Contains("."))
			{
				if (text.Length > 0)
				{
					return text.Substring(1);
				}
				return "";
			}
			return text + path;
		}

		public static void UpdatePartsInFormulasOnPaste(NodeObject node, string oldPath)
		{
			if (node.Parameters != null)
			{
				foreach (Parameter item in node.Parameters)
				{
					List<string> list = Parameter.ExtractFormulaComponents(item);
					if (list == null || list.Count == 0)
					{
						continue;
					}
					foreach (string item2 in list)
					{
						// Only relative components, those starting with a dot, depend on where the
						// node used to sit.
						if (!item2.StartsWith("."))
						{
							continue;
						}
						string text = item2;
						string text2 = oldPath;
						// Each leading dot climbs one level from oldPath, for example oldPath
						// "R.a.b" and "..c.W" give "R.a.c.W" looked up from the root.
						while (text.StartsWith("."))
						{
							text = text.Substring(1);
							text2 = stripr(text2);
						}
						bool flag = !text2.Contains(".");
						string path = text2 + "." + text;
						NodeObject fullPathNode = node.Root.GetFullPathNode(path);
						// Once the climb reaches the top segment, a missing target is taken to be
						// the root.
						if (fullPathNode == null && flag)
						{
							fullPathNode = node.Root;
						}
						if (fullPathNode != null)
						{
							string text3 = node.RelPathTo(fullPathNode, includeTarget: true);
							if (!text3.EndsWith("."))
							{
								text3 += ".";
							}
							// The parameter name is re-appended after the recomputed relative node
							// path.
							text3 += item2.Substring(item2.LastIndexOf('.') + 1);
							item.Formula = item.Formula.Replace("[" + item2 + "]", "[" + text3 + "]");
						}
					}
				}
			}
			if (node.Nodes.Count == 0)
			{
				return;
			}
			foreach (NodeObject node2 in node.Nodes)
			{
				UpdatePartsInFormulasOnPaste(node2, oldPath + "." + node2.Name);
			}
		}

		public static void RemoveParameter(Parameter parameter, List<string> usage = null)
        {
            Dictionary<Parameter, List<Parameter>> dictionary = new Dictionary<Parameter, List<Parameter>>();
            SolveNodeObject(parameter.Parent.Root, null, dictionary);
            List<Parameter> list = new List<Parameter>();
            string stringValue = parameter.StringValue;
            foreach (KeyValuePair<Parameter, List<Parameter>> item in dictionary)
            {
                if (item.Value.Contains(parameter))
                {
                    list.Add(item.Key);
                }
            }
            if (list.Count == 0)
            {
                return;
            }
            foreach (Parameter item2 in list)
            {
                List<string> list2 = Parameter.ExtractFormulaComponents(item2);
                NodeObject parent = item2.Parent;
                bool flag = false;
                foreach (string item3 in list2)
                {
                    // Matching is by substring of the name, so any component containing the name
                    // counts.
                    if (!item3.Contains(parameter.Name))
                    {
                        continue;
                    }
                    flag = true;
                    if (usage == null)
                    {
                        // Without a usage list, the reference is replaced by the removed
                        // parameter's current value in parentheses; with one, formulas stay
                        // unchanged and each user's full name is recorded.
                        item2.Formula = item2.Formula.Replace("[" + item3 + "]", "(" + stringValue + ")");
                    }
                }
                if (flag && usage != null)
                {
                    usage.Add(item2.Parent.FullPath + "." + item2.Name);
                }
            }
        }

        public static void SetPartsInFormulasCurrentValue(NodeObject nodeToDelete, NodeObject root)
        {
            RenameOrDelete(nodeToDelete.FullPath, "", root.Root, delete: true);
        }

        public static void RenamePartsInFormulas(NodeObject nodeToRename, string newName, NodeObject root)
        {
            RenameOrDelete(nodeToRename.FullPath, newName, root.Root);
        }

        /// <summary>
        /// Drops the last dot-separated segment; a string without a dot gives "".
        /// </summary>
        public static string stripr(string s)
        {
            if (s == null || s.Trim().Length == 0 || !s.Contains("."))
            {
                return "";
            }
            return s.Substring(0, s.LastIndexOf("."));
        }

        private static string stripl(string s)
        {
            if (s == null || s.Trim().Length == 0 || !s.Contains("."))
            {
                return "";
            }
            int num = s.IndexOf(".");
            return s.Substring(num, s.Length - num);
        }

        public static void RenameParameterInFormulas(Parameter parameter, string newName)
        {
            Dictionary<Parameter, List<Parameter>> dictionary = new Dictionary<Parameter, List<Parameter>>();
            SolveNodeObject(parameter.Parent.Root, null, dictionary);
            List<Parameter> list = new List<Parameter>();
            foreach (KeyValuePair<Parameter, List<Parameter>> item in dictionary)
            {
                if (item.Value.Contains(parameter))
                {
                    list.Add(item.Key);
                }
            }
            if (list.Count == 0)
            {
                return;
            }
            foreach (Parameter item2 in list)
            {
                List<string> list2 = Parameter.ExtractFormulaComponents(item2);
                NodeObject parent = item2.Parent;
                foreach (string item3 in list2)
                {
                    NodeObject nodeObject = null;
                    string text = item3;
                    if (!item3.Contains(parameter.Name))
                    {
                        continue;
                    }
                    if (item3.Contains("."))
                    {
                        // The node part keeps its trailing dot; a component without a dot refers
                        // to its own node.
                        text = item3.Substring(0, item3.LastIndexOf('.') + 1);
                    }
                    nodeObject = parent.GetRelPathNode(text);
                    if (!item3.Contains("."))
                    {
                        nodeObject = parent;
                    }
                    // Only references that resolve to the renamed parameter's own node are
                    // rewritten.
                    if (nodeObject == parameter.Parent)
                    {
                        item2.Formula = item2.Formula.Replace("[" + item3 + "]", "[" + item3.Replace(parameter.Name, newName) + "]");
                    }
                }
            }
        }

		private static void RenameOrDelete(string oldFullPath, string newName, NodeObject node, bool delete = false)
		{
			// On delete the deleted subtree itself is not visited.
			if (delete && node.FullPath == oldFullPath)
			{
				return;
			}
			if (node.Parameters != null)
			{
				foreach (Parameter item in node.Parameters)
				{
					// On rename, LimEl2path's stored path is wrapped as a temporary formula so the
					// rename can rewrite it, then unwrapped at the end by removing the "[." prefix
					// and ".X]" suffix.
					if (!delete && item.Name == "LimEl2path" && item.Value != null)
					{
						item.Formula = "[." + item.StringValue + ".X]";
                    }
					List<string> list = Parameter.ExtractFormulaComponents(item);
					if (list == null || list.Count == 0)
					{
						continue;
					}
					foreach (string item2 in list)
					{
						NodeObject nodeObject = null;
						string text = item2;
						string text2 = item2;
						if (item2.Contains("."))
						{
							text2 = item2.Substring(0, item2.LastIndexOf('.') + 1);
						}
						nodeObject = node.GetRelPathNode(text2);
						NodeObject referencedNode = nodeObject;
						// A reference counts when its node is the old node or lies below it; this
						// walk checks ancestors for a match.
						if (nodeObject != null && oldFullPath != nodeObject.FullPath)
						{
							NodeObject nodeObject2 = nodeObject.Parent;
							bool flag = false;
							while (nodeObject2 != null)
							{
								nodeObject = nodeObject2;
								nodeObject2 = nodeObject2.Parent;
								if (oldFullPath == nodeObject.FullPath)
								{
									flag = true;
									break;
								}
							}
							if (!flag)
							{
								nodeObject = null;
							}
						}
                        if (nodeObject == null)
                        {
                            continue;
                        }
                        // References to a node itself, ending with a dot, are left alone on
                        // rename.
                        if (text.EndsWith(".") && !delete)
                        {
							continue;
						}
						if (delete)
						{
							// On delete the reference is replaced by the referenced parameter's
							// current value, or "0" if absent; a reference to "Hig" instead resets
							// the whole formula to "[.Z]" with value 0.
							string parName = item2.Substring(item2.LastIndexOf('.') + 1);
							Parameter parameter = referencedNode.Parameters[parName];
							string text3 = ((parameter == null) ? "0" : parameter.StringValue);
							if (parName == "Hig")
							{
                                item.Formula = "[.Z]";
                                item.Value = 0;
								item.Changed = true;
							}
							else
							{
								item.Formula = item.Formula.Replace("[" + item2 + "]", text3);
							}
						}
						else
						{
							// The rename replaces every occurrence of the old node name inside the
							// component.
							string newValue = item2.Replace(nodeObject.Name, newName);
							item.Formula = item.Formula.Replace(item2, newValue);
						}
					}
					if (!delete && item.Name == "LimEl2path" && item.Value != null)
					{
						item.Value = item.Formula.Substring(2, item.Formula.Length - 5);
                        item.Formula = null;
					}
				}
			}
			if (node.Nodes.Count == 0)
			{
				return;
			}
			foreach (NodeObject node2 in node.Nodes)
			{
				RenameOrDelete(oldFullPath, newName, node2, delete);
			}
		}

        public static void SolveTree(TreeView treeView)
        {
            foreach (TreeNode node in treeView.Nodes)
            {
                SolveNodeObject(node.Tag as NodeObject);
            }
        }

        public static void SolveNodeObject(NodeObject rootObject, bool refreshOnlyActParameter = false)
        {
            SolveNodeObject(rootObject, null, null, refreshOnlyActParameter);
        }

        /// <summary>
        /// Depth-first search from target through formula references; returns true as soon as any
        /// reached parameter refers back to target.
        /// </summary>
        public static bool DetectCycles(NodeObject node, Parameter target)
        {
            node.SetParametersParent();
            Stack<Parameter> stack = new Stack<Parameter>();
            stack.Push(target);
            List<Parameter> list = new List<Parameter>();
            while (stack.Count > 0)
            {
                Parameter item = stack.Pop();
                list.Add(item);
                List<Parameter> parametersInFormula = GetParametersInFormula(item);
                if (parametersInFormula.Contains(target))
                {
                    return true;
                }
                foreach (Parameter item2 in parametersInFormula)
                {
                    if (!list.Contains(item2) && !stack.Contains(item2))
                    {
                        stack.Push(item2);
                    }
                }
            }
            return false;
        }

        private static List<Parameter> GetParametersInFormula(Parameter par)
        {
            List<Parameter> list = new List<Parameter>();
            bool flag = string.IsNullOrWhiteSpace(par.Formula);
            // A "T" with formula "0" is treated as having no references, matching the solver.
            bool flag2 = par.Name == "T" && par.Formula != null && par.Formula.Trim() == "0";
            if (flag || flag2)
            {
                return list;
            }
            List<string> list2 = Parameter.ExtractFormulaComponents(par);
            foreach (string item in list2)
            {
                Parameter formulaParameter = par.GetFormulaParameter(par.Parent, item);
                if (formulaParameter != null)
                {
                    list.Add(formulaParameter);
                }
            }
            return list;
        }

        public static void SolveNodeObject(NodeObject rootObject, Dictionary<string, Parameter> fullNameToParameter, Dictionary<Parameter, List<Parameter>> dependencies, bool refreshOnlyActParameter = false)
        {
            // First pass runs with refreshOnlyActParameter set, so unrollNames treats every
            // parameter as active and only "Act" parameters are solved; this settles branch
            // activity before the full pass reads it.
            SolveNodeObjectInternal(rootObject, fullNameToParameter, dependencies, true);
            if (refreshOnlyActParameter)
            {
                return;
            }
            // Changed flags are captured before the second pass and restored afterwards, so any
            // parameter flagged before solving stays flagged even if re-solving resets it.
            List<Parameter> filteredParameters = MtsxUtils.GetFilteredParameters(rootObject, (Parameter p) => p.Changed);
            // Caller-supplied maps are cleared because the second pass rebuilds names and
            // dependencies with the activity computed in the first pass.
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
			unrollNames(rootObject, fullNameToParameter, !refreshOnlyActParameter);

			bool flag = false;
			if (dependencies == null)
			{
				dependencies = new Dictionary<Parameter, List<Parameter>>();
				flag = true;
			}
			Dictionary<Parameter, string> dictionary = new Dictionary<Parameter, string>();
			List<Parameter> list = new List<Parameter>();
			foreach (KeyValuePair<string, Parameter> item in fullNameToParameter)
			{
				Parameter value = item.Value;
				List<string> list2 = Parameter.ExtractFormulaComponents(value);
				bool flag2 = string.IsNullOrWhiteSpace(value.Formula);
				bool flag3 = value.Name == "T" && value.Formula != null && value.Formula.Trim() == "0";
				// A parameter with no formula, or a "T" whose formula is just "0", is a fixed
				// value and needs no solving; values with magnitude below 1e-8 are written as "0".
				if (flag2 || flag3)
				{
					string text = value.Formula;
					string text2 = value.StringValue;
                    if (text == null && text2 == null)
                    {
                        text2 = value.DefaultValue;
                    }
					if (value is ParFloat && Math.Abs(((ParFloat)value).Value) < 1E-08)
					{
						text2 = "0";
					}
					dictionary[value] = text2;
					continue;
				}
				string key = item.Key;
				list.Add(value);
				NodeObject parent = value.Parent;
				foreach (string item2 in list2)
				{
					string text4 = value.GetFormulaParameterFullName(parent, item2);
					Parameter parameter = null;
					if (text4 == null || !fullNameToParameter.ContainsKey(text4))
					{
						// Origin sizes copy the referring parameter's own value, not a value from
						// another node.
						bool isOriginCoordinate = (parent.Parent == null || parent.Parent is PositionNode) && (item2 == ".X" || item2 == ".Y" || item2 == ".Z");
						bool isOriginSize = (parent.Parent == null || parent.Parent is PositionNode) && (item2 == ".W" || item2 == ".D" || item2 == ".H");
						if (isOriginCoordinate)
						{
							parameter = new ParFloat();
							parameter.Name = item2;
							parameter.Value = 0.0;
							dictionary[parameter] = parameter.StringValue;
						}
						else if (isOriginSize)
						{
							parameter = new ParFloat();
							parameter.Name = item2;
							parameter.Value = item.Value.Value;
							dictionary[parameter] = parameter.StringValue;
						}
						else
						{
							NodeObject nodeObject = parent;
							string text3 = item2;
							for (; nodeObject != null && text3.StartsWith("."); text3 = text3.Substring(1), nodeObject = nodeObject.Parent)
							{
							}
							if (!text3.StartsWith(".") && nodeObject is PositionNode)
							{
								parameter = new ParFloat();
								parameter.Name = item2;
								parameter.Value = 0.0;
								dictionary[parameter] = parameter.StringValue;
							}
							else
							{
								// Any other unresolved reference reports the parameter and stops
								// solving the whole tree at once.
								MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.Parameter", "Parameter") + " '" + key + "' " + LangSupp.MTpro.LoadString("Msg.ParameterReference", "referencira neveljavni parameter") + " '" + item2 + "'!");
								return;
							}
						}
					}
					Parameter parameter2;
					if (parameter != null)
						parameter2 = parameter;
					else
					{
						Parameter parameter3 = fullNameToParameter[text4];
						parameter2 = parameter3;
					}
					if (!dependencies.ContainsKey(value))
					{
						dependencies[value] = new List<Parameter>();
					}
					dependencies[value].Add(parameter2);
					// Parameters on inactive branches keep their current value and are not
					// evaluated.
					if (!value.ActiveInSolver)
					{
						dictionary[value] = value.StringValue;
					}
				}
			}

			// When the caller supplies a dependency map, this call only collects names and
			// dependencies and solves nothing; RemoveParameter and RenameParameterInFormulas use
			// it that way.
			if (!flag)
			{
				return;
			}
			List<Parameter> list3 = new List<Parameter>();
			List<Parameter> list4 = new List<Parameter>();
			Stack<Parameter> actParamStack = new Stack<Parameter>();
			foreach (Parameter item3 in list)
			{
				if (dictionary.ContainsKey(item3))
				{
					BeforeSolve(item3, actParamStack, checkOnlyT: true);
					continue;
				}
				BeforeSolve(item3, actParamStack);
				solve(list3, item3, dictionary, dependencies, list4, refreshOnlyActParameter, actParamStack);
				AfterSolve(item3, actParamStack);
			}
			if (list4.Count <= 0)
			{
				return;
			}
			string text5 = "";
			list4.Reverse();
			List<Parameter> list5 = new List<Parameter>(list4);
            // Out-of-range parameters that depend on another out-of-range parameter are dropped,
            // so the message lists only the first ones in each chain.
            list4.RemoveAll((Parameter p) => dependencies.ContainsKey(p) 
            && dependencies[p].Any(pp => list5.Contains(pp)));
			foreach (Parameter item4 in list4)
			{
				if (text5.Length > 0)
				{
					text5 += "\n";
				}
				text5 = text5 + item4.Parent.FullPath + "." + item4.Name;
			}
			MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.CheckFormula", "Potrebno je preveriti formule v parametrih:") + "\n" + text5);
		}

		private static void AfterSolve(Parameter parameter, Stack<Parameter> actParamStack)
		{
			if (NotifyOnActReferencingT && parameter.Name == "Act")
			{
				actParamStack.Pop();
			}
		}

		private static void BeforeSolve(Parameter parameter, Stack<Parameter> actParamStack, bool checkOnlyT = false)
		{
			if (!NotifyOnActReferencingT)
			{
				return;
			}
			// Act parameters are stacked while they are solved so that a T of the same object
			// reached below them can be reported; checkOnlyT skips the push for values already
			// solved.
			if (!checkOnlyT && parameter.Name == "Act")
			{
				actParamStack.Push(parameter);
				return;
			}
			if (parameter.Name == "T")
			{
				foreach (Parameter item in actParamStack)
                {
                    if (parameter.Parent != null && parameter.Parent == item.Parent)
                    {
                        MelbeMex.MessageBoxes.ShowInfo(LangSupp.MTpro.LoadString("Msg.ErrorRecursiveAct", "Izračun ni pravilen. Parameter Act ne sme rekurzivno vsebovati klica parametera T istega objekta."));
                        break;
                    }
                }
			}
		}

		private static void solve(List<Parameter> parameterTrace, Parameter parameter, Dictionary<Parameter, string> parameterValueMap, Dictionary<Parameter, List<Parameter>> dependencies, List<Parameter> paramsWithInvalidValues, bool actOnly, Stack<Parameter> actParamStack)
        {
            List<string> list = new List<string>();
            if (actOnly && parameter.Name != "Act")
            {
                return;
            }
            // A parameter already on the trace means a cycle; it gets its default value so
            // evaluation can finish, and the message shows the loop, for example "A.p -> B.q ->
            // A.p".
            if (parameterTrace.Contains(parameter))
            {
                parameterValueMap[parameter] = parameter.DefaultValue;
                string text = "\n";
                int num = parameterTrace.IndexOf(parameter);
                Parameter parameter2 = null;
                for (int i = num; i < parameterTrace.Count; i++)
                {
                    parameter2 = parameterTrace[i];
                    text = text + parameter2.Parent.FullPath + "." + parameter2.Name + " -> ";
                }
                parameter2 = parameter;
                text = text + parameter2.Parent.FullPath + "." + parameter2.Name + " -> ";
                parameter2 = parameterTrace[num];
                text = text + parameter2.Parent.FullPath + "." + parameter2.Name;
                MelbeMex.MessageBoxes.ShowError(LangSupp.MTpro.LoadString("Msg.FormulaCanNotCalculate", "Formule ni mogoče izračunati, zaznana je bila ciklična referenca:") + " " + text);
                return;
            }
            // The trace holds only the current path; it is popped before evaluation so a parameter
            // reached through two paths is not taken for a cycle.
            parameterTrace.Add(parameter);
            if (dependencies.ContainsKey(parameter))
            {
                foreach (Parameter item in dependencies[parameter])
                {
                    if (!parameterValueMap.ContainsKey(item))
                    {
                        BeforeSolve(item, actParamStack);
                        solve(parameterTrace, item, parameterValueMap, dependencies, paramsWithInvalidValues, actOnly: false, actParamStack);
                        AfterSolve(item, actParamStack);
                    }
                    else
                    {
                        BeforeSolve(item, actParamStack, checkOnlyT: true);
                    }
                    // Values are collected in the same order as the dependencies list, which
                    // follows the order ExtractFormulaComponents returned; EvaluatePrepared relies
                    // on that order.
                    list.Add(parameterValueMap.ContainsKey(item) ? parameterValueMap[item] : item.StringValue);
                }
            }
            parameterTrace.RemoveAt(parameterTrace.Count - 1);
            if (!parameter.EvaluatePrepared(parameter.Parent, list))
            {
                // A failed evaluation stores a value only on a parse error; otherwise the
                // parameter stays out of the map and is solved again when next reached.
                if (parameter.ParseError)
                {
                    parameterValueMap[parameter] = parameter.StringValue;
                }
            }
            else
            {
                if (parameter is ParFloat)
                {
                    // Results outside plus or minus 10,000,000 are still stored; they are only
                    // reported afterwards.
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
                        // TSX and TSY ignore their formula result and take the transformed
                        // coordinate when the element is rotated by 180 degrees, otherwise the
                        // plain X or Y value.
                        double value = (elementNode.IsRot180 ? elementNode.TransformedX : Convert.ToDouble(elementNode.Parameters["X"].Value));
                        parameter.Value = value;
                    }
                    else if (parameter.Name == "TSY")
                    {
                        double value2 = (elementNode.IsRot180 ? elementNode.TransformedY : Convert.ToDouble(elementNode.Parameters["Y"].Value));
                        parameter.Value = value2;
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
            if (node.Parameters != null)
            {
                bool flag = node.IsBranchActive();
                // With applyAct off, all parameters count as active regardless of branch state.
                if (!applyAct)
                {
                    flag = true;
                }
                string fullPath = node.FullPath;
                foreach (Parameter parameter in node.Parameters)
                {
                    parameter.ActiveInSolver = flag;
                    // Keys are the node's full path plus "." plus the parameter name; a later
                    // duplicate key replaces the earlier one.
                    fullNames[fullPath + "." + parameter.Name] = parameter;
                    parameter.Parent = node;
                    // Every element node gets fresh TSX and TSY parameters with formulas "[X]" and
                    // "[Y]" on each run; they live only in this map, never in the node's parameter
                    // list.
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
            foreach (NodeObject node2 in node.Nodes)
            {
                unrollNames(node2, fullNames, applyAct);
            }
        }

        public static bool NotifyOnActReferencingT = true;
    }
}
