using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using MelbeMex;
using System.ComponentModel;
using System.Text;
using VelraLin;
using System.Linq;
using System.Globalization;
using MelbeMex.MTpro;
using VelraLin.LanguageSupport;

namespace ElvoRix
{
	namespace MTpro
	{
		/// <summary>
		/// The XmlInclude list must name every concrete subclass, or XmlSerializer fails on derived
		/// instances.
		/// </summary>
		[XmlInclude(typeof(ParFloat)),
		 XmlInclude(typeof(ParEnum)),
		 XmlInclude(typeof(ParPpt)),
		 XmlInclude(typeof(ParString))]
		[Serializable()]
		public abstract class Parameter
		{
			#region private methods and fields

			private object val;

			#endregion

			#region abstracts
			[Browsable(false)]
			[XmlIgnore()]
			public abstract string DefaultValue { get; }

			public abstract Parameter Clone();

			#endregion

			#region properties

			[XmlIgnore(), Browsable(false)]
			public NodeObject Parent { get; set; }

			[XmlIgnore(), Browsable(false)]
			public string NameWithParent
			{
				get
				{
					if (Parent == null)
						return Name;
					else
						return Parent.Name + "." + Name;
				}
			}

			[Browsable(false)]
			public bool Reserved { get; set; }

			[DisplayNameEx("ID")]
			public string Name { get; set; }

			[XmlIgnore()]
			[DisplayNameEx("Opis")]
			public string Description { get; set; }

			[XmlIgnore()]
			[DisplayNameEx("Lahko negativno")]
			public bool AllowNeg { get; set; }

			[XmlIgnore()]
			[DisplayNameEx("Integer")]
			public bool Integer { get; set; }

			[XmlIgnore()]
			[DisplayNameEx("Lim.Min")]
			public string LimMin { get; set; }

			[XmlIgnore()]
			[DisplayNameEx("Lim.Max")]
			public string LimMax { get; set; }

			[DisplayNameEx("Napis")]
			[XmlIgnore()]
			public string Caption { get; set; }

			[XmlIgnore()]
			[DisplayNameEx("IsWmf")]
			public bool IsWmf { get; set; }

			[XmlIgnore()]
			[DisplayNameEx("Dolgi opis")]
			public string LongDescription { get; set; }

			[DisplayNameEx("Formula")]
			public string Formula { get; set; }

			/// <summary>
			/// XmlSerializer pattern: the Formula element is omitted when it is null or empty.
			/// </summary>
			public bool ShouldSerializeFormula()
			{
				return !string.IsNullOrEmpty(Formula);
			}

			[XmlIgnore(), Browsable(false)]
			public string OldStringValue { get; set; }

			/// <summary>
			/// Za izračun
			/// </summary>
			[XmlIgnore(), Browsable(false)]
			public bool ParseError { get; set; }

			/// <summary>
			/// For saving, transfer to GUI
			/// </summary>
			[XmlIgnore(), Browsable(false)]
			public string StringValue {
				get {
					// A parameter named "T" reports "0" whenever the sibling "Act" parameter is
					// false, whatever value it holds.
					if (Name == "T" && Parent != null) { // T je neodvisen od Scale.Act za vec tipov elementov, zato tuka hardkodan fix
						Parameter Act = Parent.Parameters["Act"];
						if (Act != null && Act.ValueBool == false)
							return "0";
					}

					string val = (Value == null) ? DefaultValue : Convert.ToString(Value, CultureInfo.InvariantCulture);

					// Exponent notation such as "1E-05" is rewritten with nine fixed decimals, for
					// example "0.000010000", so it stays readable by the formula text. Values
					// smaller than 1e-9 become "0.000000000".
					if (this is ParFloat && val != null && val.Contains("E-")) // In case we are very small
						val = ((double)Value).ToString("F9", CultureInfo.InvariantCulture);

					return val;
				}
			}
			[XmlIgnore(), Browsable(false)]
			public bool Changed { get; set; }

			/// <summary>
			/// Returns the node path of the first reference in the formula, with ABS( removed and
			/// text cut at the first '+' or '-'. For example, "[..A.x]+1" gives "..A". The result
			/// is empty when the formula does not begin with a reference.
			/// </summary>
			[XmlIgnore(), Browsable(false)]
			public string ParsedFormulaStart {
				get {
					if (string.IsNullOrEmpty(Formula))
						return "";

					char[] deli = new char[] { '+', '-' };
					var remainder = Formula.Replace("ABS(", "");
					var strArray = remainder.Split(deli);

					// String.Split never returns null, so this branch is never taken.
					if (strArray == null)
						return "";

					var strAPrva = strArray[0];
					if (strAPrva.StartsWith("[")) {
						strAPrva = strAPrva.Remove(0, 1);
						// Drops the final ".param" part, keeping only the path.
						int lastDot = strAPrva.LastIndexOf('.');
						strAPrva = lastDot >= 0 ? strAPrva.Remove(lastDot) : "";
					}
					else
						return "";

					return strAPrva;
				}
			}

			
			[DisplayNameEx("Vrednost")]
			[XmlIgnore()]
			public object Value
			{
				get
				{
					return val;
				}
				set
				{
					// The old display string is captured before assignment so that Changed
					// reflects a visible change, not merely a reassignment.
					string oldStrValue = StringValue;

					// A string assigned to a ParFloat is converted with the current culture.
					// Unparseable text silently becomes 0.
					if (GetType() == typeof(ParFloat) && value is string) {
						try {
							val = Convert.ToDouble(value);
						}
						catch {
							val = 0;
						}
					}
					else
						val = value;
					
					Changed = oldStrValue != StringValue;
					if (Changed)
						OldStringValue = oldStrValue;
				}
			}

			[XmlIgnore(), Browsable(false)]
			public bool ValueBool
			{
				get
				{
					return Convert.ToBoolean(Value);
				}
			}

			[XmlIgnore(), Browsable(false)]
			public int ValueInt {
				get {
					return Convert.ToInt32(Value);
				}
			}

			[XmlIgnore(), Browsable(false)]
			public uint ValueUInt {
				get {
					return Convert.ToUInt32(Value);
				}
			}

			[XmlIgnore(), Browsable(false)]
			public bool ActiveInSolver = true;

			#endregion

			#region ctors

			public Parameter()
			{
				Reserved = false;
				AllowNeg = true;
				Changed = false;
			}

			public Parameter(Parameter par)
			{
				Reserved = par.Reserved;
				AllowNeg = par.AllowNeg;
				Changed = false;
				Name = par.Name;
				Description = par.Description;
				Caption = par.Caption;
				IsWmf = par.IsWmf;
				LongDescription = par.LongDescription;
				Formula = par.Formula;
				Value = par.Value;
			}

			public Parameter(string name, bool allowNeg, string desc)
			{
				Name = name;
				AllowNeg = allowNeg;
				Description = desc;
				Reserved = true;
				Changed = false;
			}

			public Parameter(string name, bool allowNeg, string desc, string caption, bool isWmf, string longDesc, bool isInteger, string limMin, string limMax)
			{
				Name = name;
				AllowNeg = allowNeg;
				Description = desc;

				Caption = caption;
				IsWmf = isWmf;
				LongDescription = longDesc;
				Integer = isInteger;

				LimMin = limMin;
				LimMax = limMax;

				Reserved = false;
				Changed = false;
			}

			public Parameter(string name, bool allowNeg, bool reserved, string formula)
			{
				Name = name;
				AllowNeg = allowNeg;
				Formula = formula;
				Reserved = reserved;
				Changed = false;
			}

			public Parameter(string name, bool allowNeg, bool reserved, string formula, string value, string desc)
			{
				Name = name;
				AllowNeg = allowNeg;
				Description = desc;
				// A formula that refers only to the parameter itself is replaced by the literal
				// value, which avoids a self-reference.
				if (formula == "[" + name + "]")
					Formula = value;
				else
					Formula = formula;
				Value = value;
				Reserved = reserved;
				Changed = false;
			}

			#endregion

			/// <summary>
			/// Finds every other node whose formula references this exact parameter, using
			/// full-path comparison. The result is keyed by the referencing node. It returns null
			/// when the parameter is not among the node's own parameters. The node itself is
			/// skipped, so its self-references are not reported.
			/// </summary>
			public Dictionary<NodeObject, List<Parameter>> GetUsage()
			{
				NodeObject myNode = Parent;
				string myName = Name;

				myNode.SetParametersParent(); // da so noter tudi št params

				if (myNode.Parameters[myName] == null)
					return null; // torej to je XYZ pri točki

				Dictionary<NodeObject, List<Parameter>> result = new Dictionary<NodeObject, List<Parameter>>();

				myNode.Root.Visit(delegate(NodeObject _node) {
					if (_node == myNode)
						return;

					bool any = false;

					foreach (Parameter p in _node.Parameters) {
						foreach (string c in ExtractFormulaComponents(p.Formula)) {
							int i = c.LastIndexOf('.');

							string relPath = c.Substring(0, i + 1);
							string parName = c.Substring(i + 1);

							if (parName != myName)
								continue;

							NodeObject n = _node.GetRelPathNode(relPath);

							if (n == null)
								continue;

							Parameter p2 = n.Parameters[parName];

							if (p2 == null)
								continue;

							// A name match alone is not enough, because other nodes may have
							// parameters with the same name. Only the resolved full path counts.
							if (n.FullPath + "." + parName != myNode.FullPath + "." + myName)
								continue;

							if (!result.ContainsKey(_node))
								result[_node] = new List<Parameter>();

							// The list holds the referenced parameter p2, not the referencing
							// parameter p. One node may appear with repeated entries.
							result[_node].Add(p2);

							if (!any)
								any = true;
						}
					}
				});

				return result;
			}

			#region extra methods

			public override string ToString()
			{
				return Name + ": " + base.ToString();
			}

			#endregion

			public Formulizer this[NodeObject obj] {
				get {
					return RelTo(obj);
				}
			}

			public string GetFormulaParameterFullName(NodeObject node, string formulaParameter)
			{
				// najprej razstavimo string... pazimo, spredaj se lahko še nahaja NodeObject
				List<string> names = new List<string>(formulaParameter.Split('.'));

				// lastni name je na zadnji poziciji:
				string parName = names[names.Count - 1];
				names.RemoveAt(names.Count - 1);      // poskrbimo, da je ta string takšen kot mora biti, tj, spredaj ne bo košarde.

				// sedaj gremo na daljno točko v drevesu in pokličemo Get... Naj se točka sama poišče v drevesu.
				NodeObject newNode = FindNode(node, names.GetEnumerator());

				if (newNode != null)
					return newNode.FullPath + "." + parName;
				else
					return null;
			}

			public Parameter GetFormulaParameter(NodeObject node, string formulaParameter)
			{
				// najprej razstavimo string... pazimo, spredaj se lahko še nahaja NodeObject
				List<string> names = new List<string>(formulaParameter.Split('.'));

				// lastni name je na zadnji poziciji:
				string parName = names[names.Count - 1];
				names.RemoveAt(names.Count - 1);      // poskrbimo, da je ta string takšen kot mora biti, tj, spredaj ne bo košarde.

				// sedaj gremo na daljno točko v drevesu in pokličemo Get... Naj se točka sama poišče v drevesu.
				NodeObject newNode = FindNode(node, names.GetEnumerator());

				if (newNode != null)
					return newNode.Parameters[parName];
				else
					return null;
			}

			/// <summary>
			/// Walks the path segments one at a time. An empty segment, produced by a leading or
			/// doubled '.', moves to the parent. Otherwise it descends into the child with that
			/// name, or stays put if the segment names the current node. It returns null when
			/// nothing matches.
			/// </summary>
			private static NodeObject FindNode(NodeObject node, IEnumerator<string> e)
			{
				if (node == null)
					return null;

				if (e == null)
					return null;

				bool any = e.MoveNext();

				if (!any)
					return node;

				string name = e.Current;

				if (name == "")
					return FindNode(node.Parent, e);

				foreach (NodeObject m in node.Nodes)
					if (m.Name == name)
						return FindNode(m, e);
				
				if (name == node.Name)
					return FindNode(node, e);

				return null;
			}

			public static List<string> ExtractFormulaComponents(Parameter p)
			{
				return ExtractFormulaComponents(p.Formula);
			}

			/// <summary>
			/// Returns the text inside each [...] in order, including duplicates. The order must
			/// match the order of the values passed to EvaluatePrepared.
			/// </summary>
			public static List<string> ExtractFormulaComponents(string formula)
			{
				List<string> comp = new List<string>();

				if (string.IsNullOrEmpty(formula) || !formula.Contains("["))
					return comp;

				string comStr = "";

				for (int i = 0; i < formula.Length; i++) {
					// nova komponenta label
					if (!string.IsNullOrEmpty(comStr)) {
						comp.Add(comStr);
						comStr = "";
					}

					// delevno začletje labela komponente
					if (formula[i] == '[') {
						// The working copy loses each bracket as it is removed, so i keeps
						// indexing into the shortened string. If a ']' is missing, the while loop
						// runs past the end and throws.
						formula = formula.Remove(i, 1);

						if (formula.Length > 0) {
							while (formula[i] != ']') {
								comStr += formula[i];
								i++;
							}
						}
					}

					if (formula.Length > 0 && formula[i] == ']') {
						formula = formula.Remove(i, 1);
						// Steps back after removing ']' so that the character now at i is not
						// skipped.
						i--;
					}
				}

				// ko gre string do konca brez ]
				if (!string.IsNullOrEmpty(comStr))
					comp.Add(comStr);

				return comp;
			}

			/// <summary>
			/// V values so values vseh komponent.
			/// </summary>
			public bool EvaluatePrepared(NodeObject parent, List<string> values)
			{
				string expression = Formula;

				Changed = false;
				string oldStr = StringValue;

				List<string> components = ExtractFormulaComponents(this);

				int l = 0;

				foreach (string c in components) {
					// Values are matched to components by position. Every occurrence of a repeated
					// reference is replaced by its first value, and later values shift
					// accordingly.
					expression = expression.Replace("[" + c + "]", values[l++]);
				}

				NodeObject root = parent.Root;

				// Nadomestitev POSx če je v formuli
				string xx = root.Parameters["W"].StringValue;
				string yy = root.Parameters["H"].StringValue;
				string zz = root.Parameters["D"].StringValue;
				// The bracketed form is replaced first so that no stray brackets are left around
				// the root W/H/D values.
				expression = expression.Replace("[POSW]", xx);
				expression = expression.Replace("POSW", xx);

				expression = expression.Replace("[POSH]", yy);
				expression = expression.Replace("POSH", yy);

				expression = expression.Replace("[POSD]", zz);
				expression = expression.Replace("POSD", zz);


				StringParamExtractor stringParams = new StringParamExtractor();

				// String literals are encoded into tokens before parsing, except for ParPpt.
				// ParString then maps the numeric result back through ResolveToken.
				if (!(this is ParPpt))
					expression = stringParams.Encode(new StringBuilder(expression));

				MTproMathParser mtp = new MTproMathParser(parent, this, stringParams);

				// Formulas with IF, IFELSE or GetMatData may evaluate a branch that cannot be
				// computed, so parser errors are silenced for them.
				if (ShouldSuppressErrors(expression))
					mtp.suppressErrors = true;

				#region Preračunaj formulo

				try {
					ParseError = false;
					decimal result = mtp.Parse(expression);

					// When the parser reports that the value cannot be set, evaluation returns
					// false with no error and keeps the old Value.
					if (!mtp.CanValueBeSet)
						return false;

					if (this is ParPpt)
						Value = mtp.Ppt;
					else if (this is ParString) {

						Value = stringParams.ResolveToken(result);

						// If the result is not a known token, the expression text itself becomes
						// the value.
						if (Value == null)
							Value = expression;
					}
					else
						Value = Convert.ToDouble(result);
				}
				catch {
					ParseError = true;
					string msg = LangSupp.MTpro.LoadString("Msg.FormuleInParameters", "Formule v parametru") + " " + parent.FullPath + "." + Name + " " + LangSupp.MTpro.LoadString("Msg.NotCalculate", "ni mogoče izračunati:") + "\n";
					msg += Formula + "\n";
					msg += LangSupp.MTpro.LoadString("Msg.SendToCalculate", "V izračun je poslano:") + "\n";
					msg += expression;

					MessageBoxes.ShowInfo(msg);
					return false;
				}

				#endregion

				Changed = oldStr != StringValue; // Changed is reset on next eval cycle

				return true;
			}

			public static bool ShouldSuppressErrors(string str)
			{
				return str.IndexOf("IF(", StringComparison.OrdinalIgnoreCase) >= 0 ||
					str.IndexOf("IFELSE(", StringComparison.OrdinalIgnoreCase) >= 0 ||
					str.IndexOf("GetMatData(", StringComparison.OrdinalIgnoreCase) >= 0;
			}

			#region Equals
			/// <summary>
			/// Equality uses the parent path plus the name. GetHashCode still uses the reference
			/// hash, so equal parameters can hash differently in dictionaries.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == null || !(obj is Parameter))
					return false;

				Parameter p = (obj as Parameter);
				string myFull = (Parent != null ? Parent.FullPath : "") + "." + Name;
				string tFull = (p.Parent != null ? p.Parent.FullPath : "") + "." + p.Name;

				return myFull == tFull;
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}

			#endregion

			#region Kontrolci count

			/// <summary>
			/// Adjusts a trailing count argument of the form "...;-n)". For example, "f(a;-2)" with
			/// chg=+1 becomes "f(a;-1)". Reaching 0 removes the argument and closes the call with
			/// ")". When no negative argument exists, only chg=-1 acts, and it inserts ";-1" before
			/// the last character.
			/// </summary>
			internal void ChangeFormulaFuncVal(int chg)
			{
				string[] arrFormula = Formula.Split(';');

				// Če je že zadnji negativen vzemi count in mu dodaj še enega -1.
				if (arrFormula.Last().StartsWith("-")) {
					int count = MtConvert.StrToInt(arrFormula.Last().Remove(arrFormula.Last().Length-1)) + chg;
					
					if (count == 0) {
						arrFormula = arrFormula.Take(arrFormula.Count() - 1).ToArray();
						Formula = String.Join(";", arrFormula) + ")";
					}
					else {
						arrFormula[arrFormula.Length-1] = count + ")";
						Formula = String.Join(";", arrFormula);
					}
				}
				// Sicer dodaj na zadnje znak -. S tem se bo pariral že obstoječ -1.
				else if(chg == -1)
					Formula = Formula.Insert(Formula.Length-1, ";-1");
			}

			public void ChangeRelPathInFormula_(NodeObject currentNode, NodeObject newNode)
			{
				if (String.IsNullOrWhiteSpace(Formula))
					return;

				// pridobi pot do parenta oz enklozenja
				string currentParentFullPath = currentNode.Parent.FullPath;

				// pravo formulo (čisto int formulo) shranimo v novo spremenljivko
				string pureFormula = Formula;

				// poiščem ti. relativne poti v formula in jih properjo razstavim po [ in ]. Med posamezniki ostanejo tudi prazni elementi, ki jih tudi shranim v array.
				string[] formulaPathParts = pureFormula.Split(new char[] { '[', ']' });
				// na enem elementu originalnega arraya se bo nahajal string znotraj str, ki se začne z ".".
				string[] formulaPathBefore = formulaPathParts.Where(str => str.StartsWith(".")).ToArray();

				// Od sedaj dalje, ti. relativna pot ji gre tako: formulaPathBefore + currentNodeParentFullPath ==> formulaPathAfter, ki ki ga umesti nazaj v sintakso
				string[] formulaPathAfter = new string[formulaPathBefore.Length];

				for (int i = 0; i < formulaPathBefore.Length; i++) {
					// priimo nov fullpath : starPathBefore + curNodeParent.FullPath = formulaRelPathAfter
					formulaPathAfter[i] = currentParentFullPath + formulaPathBefore[i];
					
					// Spremenimo formulaPathAfter v relativno, kot izgleda po premiku
					formulaPathAfter[i] = TreeIO.GetRelPath(newNode.FullPath, formulaPathAfter[i], true);

					// Formula ti. relativno spremenimo. edTreeOeprations pokliče compute, ki iz formule ve izluči paramete, ki jh preračuna. Pri tem se za izračun uporabi formula. 
					// zato je potrebno posodobiti tukaj.
					pureFormula = pureFormula.Replace(formulaPathBefore[i], formulaPathAfter[i]);
				}

				// priredim novo formulo spremenjenemu parametru.
				Formula = pureFormula;
			}

			public void ChangeRelPathInFormula(NodeObject currentNode, NodeObject newNode)
			{
				if (String.IsNullOrWhiteSpace(Formula))
					return;

				Formula = ChangeRelPathInFormula(Formula, currentNode.Parent.FullPath, newNode.FullPath);
			}

			/// <summary>
			/// Segments between brackets that start with '.' are treated as relative paths. Each
			/// one is made absolute under the old parent and then made relative again to the new
			/// node. Replacements go in one at a time through random tokens, so a freshly written
			/// path cannot be matched again by a later replacement whose text it contains.
			/// </summary>
			public static string ChangeRelPathInFormula(string formula, string currentNodeParentFullPath, string newNodeFullPath)
			{
				if (String.IsNullOrWhiteSpace(formula))
					return "";

				// pridobi pot do parenta oz enklozenja
				string currentParentFullPath = currentNodeParentFullPath;

				// pravo formulo (čisto int formulo) shranimo v novo spremenljivko
				string pureFormula = formula;

				// poiščem ti. relativne poti v formula in jih properjo razstavim po [ in ]. Med posamezniki ostanejo tudi prazni elementi, ki jih tudi shranim v array.
				string[] formulaPathParts = pureFormula.Split(new char[] { '[', ']' });
				// na enem elementu originalnega arraya se bo nahajal string znotraj str, ki se začne z ".".
				string[] formulaPathBefore = formulaPathParts.Where(str => str.StartsWith(".")).ToArray();

				// Od sedaj dalje, ti. relativna pot ji gre tako: formulaPathBefore + currentNodeParentFullPath ==> formulaPathAfter, ki ki ga umesti nazaj v sintakso
				string[] formulaPathAfter = new string[formulaPathBefore.Length];

				// Generator za nadomestne tokene. Tega potrebujemo, ker se lahko separatorji v samem stringu tudi pojavijo. Spodaj je primer, kjer se četlev pojavi tako v parametru kot tudi v poti:
				// FM2.FM2.ParameterRow[1].Splošno.Četlev5
				UniqueTokenGenerator generator = new UniqueTokenGenerator();

				for (int i = 0; i < formulaPathBefore.Length; i++) {
					// priimo nov fullpath : starPathBefore + curNodeParent.FullPath = formulaRelPathAfter
					formulaPathAfter[i] = currentParentFullPath + formulaPathBefore[i];
					formulaPathAfter[i] = TreeIO.GetRelPath(newNodeFullPath, formulaPathAfter[i], true);

					formulaPathAfter[i] = generator.GetToken(formulaPathAfter[i]);

					// Formula ti. relativno spremenimo. edTreeOeprations pokliče compute, ki iz formule ve izluči paramete, ki jh preračuna. Pri tem se za izračun uporabi formula. 
					// zato je potrebno posodobiti tukaj.
					pureFormula = StringParamExtractor.ReplaceFirst(pureFormula, formulaPathBefore[i], formulaPathAfter[i]);
				}

				pureFormula = generator.ReplaceTokens(pureFormula);
				return pureFormula;
			}

			class UniqueTokenGenerator
			{
				private Dictionary<string, string> tokens = new Dictionary<string, string>();
				static Random random = new Random();

				static string RandomString(int length)
				{
					return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", length).Select(s => s[random.Next(s.Length)]).ToArray());
				}

				string GetNextToken()
				{
					return '$' + RandomString(8) + '$';
				}

				public string GetToken(string val)
				{
					string ret = GetNextToken();

					// Random tokens are redrawn until unique within this generator. A collision
					// with the formula text itself is not checked.
					while (tokens.ContainsKey(ret))
						ret = GetNextToken();

					tokens[ret] = val;

					return ret;
				}

				public string ReplaceTokens(string s)
				{
					foreach (var kvp in tokens)
						s = s.Replace(kvp.Key, kvp.Value);

					return s;
				}
			}

			#endregion

			public void AssignFormula(Formulizer f)
			{
				Formula = f.str();
			}

			public void AppendFormula(Formulizer f)
			{
				AssignFormula(WrapFormula() + f);
			}

			public Formulizer RelTo(NodeObject node = null)
			{
				// With no node, or the parent node, the result is a bare [Name] reference.
				if (node == null || node == Parent)
					return Formulizer.Of("[" + Name + "]");

				// This branch is never reached, because node == Parent already returned above.
				if (Parent == node) {
					if (Formula == null || Formula.Trim().Length == 0)
						return Formulizer.Of(StringValue);

					return WrapFormula();
				}

				// Any other node gets a path built relative to it by Construction.P.
				return Formulizer.Of(global::MTpro.Construction.P(node, Parent, Name));
			}

			public Formulizer WrapFormula()
			{
				return Formulizer.Of(Formula);
			}

			/// <summary>
			/// Formule nemorejo rekurzivno vsebovati self-reference.
			/// </summary>
			public bool IsFormulaReferencing(NodeObject target)
			{
				foreach (string c in ExtractFormulaComponents(Formula)) {
					int i = c.LastIndexOf('.');

					string relPath = c.Substring(0, i + 1);

					NodeObject n = Parent.GetRelPathNode(relPath);

					if (n == target)
						return true;
				}

				return false;
			}
		}
	}
}
