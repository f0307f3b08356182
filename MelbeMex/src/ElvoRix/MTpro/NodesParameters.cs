/*
 * Keeps a node's parameters as an ordered list and adds lookup by name, guarded editing and
 * formula solving. Parameters marked Reserved cannot be swapped or removed through this class.
 * Adding a parameter equal to one already held replaces it in place, and the replacement keeps the
 * stored description, sign rule and caption. Empty descriptions can be filled from the global user
 * parameter table. Hole formulas are solved by putting parameter values in place of bracketed
 * names and then parsing the text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using VelraLin;
using System.Linq;

namespace ElvoRix.MTpro {
    public class NodesParameters : List<Parameter>
    {
        public NodesParameters() : base()
        {
        }
        /// <summary>
        /// Swaps two entries only when both indices are in range and neither entry is Reserved.
        /// Otherwise it returns false and leaves the list unchanged, so a reserved parameter keeps
        /// its position.
        /// </summary>
        public bool Swap( int a, int b)
        {
            if (a<0 || a>=Count )
            {
                return false;
            }
            if (b<0 || b>= Count )
            {
                return false;
            }
            Parameter v1 = this[a];
            Parameter v2 = this[b];
            if( v1.Reserved)
            {
                return false;
            }
            if( v2.Reserved)
            {
                return false;
            }
            Parameter aux = this[a];
            this[a] = this[b];
            this[b] = aux;
            return true;
        }

        /// <summary>
        /// Refuses to remove a Reserved entry and returns false. An out-of-range idx throws from
        /// the indexer before anything is removed. Because this hides the List method rather than
        /// overriding it, the check runs only when the call goes through a NodesParameters
        /// reference.
        /// </summary>
        public new bool RemoveAt( int idx )
        {
            if( this[idx].Reserved )
            {
                return false;
            }
            base.RemoveAt(idx);
            return true;
        }

        public new void Add(Parameter parameter )
        {
            // IndexOf uses Parameter's own equality, so what counts as a duplicate depends on that
            // type.
            int n = IndexOf(parameter);
            if( n==-1)
            {
                base.Add(parameter);
            } else
            {
                // The incoming parameter takes on the descriptive fields of the entry it replaces,
                // so they survive a re-add, and the entry keeps its index in the list.
                parameter.Description = this[n].Description;
                parameter.AllowNeg = this[n].AllowNeg;
                parameter.Caption = this[n].Caption;
                this[n] = parameter; // replaces existing parameter
            }
        }

        public bool Contains(string name)
        {
            foreach (Parameter par in this)
            {
                if (par.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts the first parameter object whose name matches, not its Value, to T. It returns
        /// default(T) when no name matches.
        /// </summary>
        internal T Get<T>(string name)
        {
            foreach (Parameter par in this)
            {
                if( par.Name== name)
                {
                    return (T)Convert.ChangeType(par, typeof(T));
                }
            }
            return default(T);
        }

        /// <summary>
        /// Returns the first parameter with that name, or null when none has it. SolveHoleFormula
        /// relies on that null.
        /// </summary>
        public Parameter this[string name]
        {
            get
            {
                foreach (Parameter par in this)
                {
                    if (par.Name == name)
                    {
                        return par;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Only parameters with an empty description are filled in. Those that already have one
        /// keep all three fields.
        /// </summary>
        public void SetDescriptions()
        {
            foreach (Parameter par in this)
            {
                if (string.IsNullOrEmpty(par.Description))
                {
                    // The table is checked only when an empty description is found. If it is
                    // missing, the loop stops at that point, so parameters earlier in the list
                    // stay filled in.
                    if (MelbeMex.Global.MTproUserParamTable == null)
                    {
                        MessageBox.Show("Internal error: user table not defined!");
                        return;
                    }
                    Parameter upar = MelbeMex.Global.MTproUserParamTable[par.Name];
                    if (upar != null)
                    {
                        par.Description = upar.Description;
                        par.AllowNeg = upar.AllowNeg;
                        par.Caption = upar.Caption;
                    }
                }
            }
        }
        /// <summary>
        /// Example: for "[A]*2" with A in this list, "[A]" is replaced by A's value formatted by
        /// FormatUni, and the result is parsed as a float expression. A name not in this list stays
        /// in brackets and is handed to the parser as written.
        /// </summary>
        public double SolveHoleFormula(String str)
        {
            foreach( string var in GetVariables(str))
            {
                if( this[var] != null)
                {
                    str = str.Replace("[" + var + "]", MtConvert.FormatUni(Convert.ToDouble(this[var].Value)));
                }
            }
            MTproMathParser p = new MTproMathParser(null, new ParFloat(), null);
            try
            {
                return System.Convert.ToDouble(p.Parse(str));
            }
            catch
            {
                // Any parse failure is shown to the user and yields 0, so callers cannot tell it
                // apart from a formula whose result is 0.
                MessageBox.Show("SolveHoleFormula, error in Formula: " + str);
                return 0;
            }
        }

        /// <summary>
        /// Collects the text between each '[' and the next ']'. Example: "[a]+[b]" gives a and b. A
        /// second '[' restarts the name, so "[a[b]" gives only b. Repeated names are listed again,
        /// which does no harm because Replace changes every occurrence the first time.
        /// </summary>
        private List<string> GetVariables(string str)
        {
            List<string> vars = new List<string>();
            bool variableBegin=false;
            string var="";
            foreach( char c in str)
            {
                if( c=='[')
                {
                    variableBegin = true;
                    var = "";
                } else if( c==']')
                {
                    vars.Add(var);
                    variableBegin = false;
                } else if( variableBegin)
                {
                    var += c;
                }
            }
            return vars;
        }
         public void ChangeRelPathInFormulas(NodeObject currentNode, NodeObject newNode)
        {
            foreach (Parameter p in this)
            {
                p.ChangeRelPathInFormula(currentNode, newNode);
            }
        }

        public bool Exists(string parName)
        {
            return this.FirstOrDefault(par => par.Name==parName) != null;
        }

    }
}
