/*
 * Rewrites a formula so that every word which is not a number, operator, function or variable
 * known to the math parser becomes an integer code, and keeps a table so ResolveToken can give the
 * word back. Encode first lifts the contents of each parenthesis pair into Expressions under keys
 * such as %0%, innermost first. It then encodes the ';'-separated arguments of every stored
 * expression and finally expands the keys back into the outermost expression. Expressions, the
 * token tables and the key counter persist on the instance across Encode calls, so a word keeps
 * the same code within one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MelbeMex.MTpro
{
    class StringParamExtractor
    {
        /// <summary>
        /// Maps keys such as %0% to expression text whose nested parenthesis contents are replaced
        /// by their own keys.
        /// </summary>
        private Dictionary<string, string> Expressions = new Dictionary<string, string>();

        private Dictionary<string, int> EncodedTokens = new Dictionary<string, int>();

        /// <summary>
        /// Reverse of EncodedTokens, used by ResolveToken; EncodeToken fills both together.
        /// </summary>
        private Dictionary<int, string> EncodedTokensReverse = new Dictionary<int, string>();
        private static Random r = new Random();

        /// <summary>
        /// Next key number; it is never reset, so keys stay unique across Encode calls.
        /// </summary>
        private int expressionCount;

        /// <summary>
        /// Built only to read its operator, function and variable tables, and shared by all
        /// instances.
        /// </summary>
        private static ElvoRix.MTpro.MTproMathParser dummy = new ElvoRix.MTpro.MTproMathParser(null, null, null);

        public string Encode(StringBuilder input)
        {
            if (IsNumeric(input.ToString()))
            {
                return input.ToString();
            }
            string finalKey = Split(input);
            EncodeStringTokens();
            return Compose(finalKey);
        }

        private string Compose(string finalKey)
        {
            foreach (var key in Expressions.Keys.ToList())
            {
                string seq = Expressions[key];
                // Each pass swaps the first key, and every other occurrence of it, for its stored
                // text, which may hold further keys; encoded tokens are digits only, so they add
                // no '%'.
                while (seq.Contains("%"))
                {
                    int st = seq.IndexOf("%");
                    int to = seq.IndexOf("%", st + 1);
                    string old = Substring(seq, st, to + 1);
                    seq = seq.Replace(old, Expressions[old]);
                }
                Expressions[key] = seq;
            }
            // finalKey names the outermost expression, so after expansion it holds the whole
            // encoded formula.
            return Expressions[finalKey];
        }

        private void EncodeStringTokens()
        {
            foreach (var key in Expressions.Keys.ToList())
            {
                var seq = Expressions[key];
                // Each argument is encoded separately with its position, which HandleGroup needs
                // to spot the fourth argument of an IF.
                var args = seq.Split(';');
                StringBuilder sb = new StringBuilder();
                int i2 = 0;
                foreach (var a in args)
                {
                    if (sb.Length > 0) sb.Append(";");
                    sb.Append(HandleGroup(key, a, i2++));
                }
                Expressions[key] = sb.ToString();
            }
        }

        /// <summary>
        /// Cuts a string into runs of characters that IsStringSymbol accepts; any other character
        /// ends a token and is dropped, two separators in a row give an empty token, and null marks
        /// the end.
        /// </summary>
        class CustomTokenizer
        {
            private int pos;

            private string str;

            Func<char, bool> specialSymbolFunc;

            public bool WasSpecialSymbolUsed = false;

            public CustomTokenizer(string str, Func<char, bool> specialSymbolFunc = null)
            {
                this.pos = 0;
                this.str = str;
                // A string holding a %n% key ignores specialSymbolFunc, so + and - separate tokens
                // and WasSpecialSymbolUsed stays false.
                bool hasPercent = str.Contains('%');
                if (!hasPercent)
                {
                    this.specialSymbolFunc = specialSymbolFunc;
                }
            }

            public string GetNextToken()
            {
                this.WasSpecialSymbolUsed = false;
                StringBuilder current = new StringBuilder();
                while (pos < str.Length)
                {
                    char cr = str[pos];

                    if (this.specialSymbolFunc != null)
                    {
                        this.WasSpecialSymbolUsed |= this.specialSymbolFunc(cr);
                    }

                    if (IsStringSymbol(cr, this.specialSymbolFunc))
                    {
                        current.Append(cr);
                    }
                    else
                    {
                        ++pos;
                        return current.ToString().Trim();
                    }
                    ++pos;
                }

                if (current.Length > 0)
                {
                    return current.ToString().Trim();
                }

                return null;
            }

            public List<string> GetAllTokens()
            {
                List<string> toReturn = new List<string>();
                string token = null;
                while ((token = this.GetNextToken()) != null)
                {
                    toReturn.Add(token);
                }
                return toReturn;
            }
        }

        private static char[] SPECIAL_SYMBOLS = new char[] { '-', '+' };

        private List<string> SplitValidTokens(string p)
        {
            List<string> toReturn = new List<string>();
            string token = null;

            CustomTokenizer t1 = new CustomTokenizer(p, c => SPECIAL_SYMBOLS.Contains(c));
            while ((token = t1.GetNextToken()) != null)
            {
                if (token == null)
                {
                    break;
                }
                if (token.Length == 0) continue;
                // A token containing + or - is split again without them: if every part is numeric,
                // as in 2-3, the parts are added separately; otherwise, as in A-1, the token stays
                // whole. A lone + yields no parts and is dropped.
                if (t1.WasSpecialSymbolUsed)
                {
                    var t2 = new CustomTokenizer(token);
                    var tokens = t2.GetAllTokens();
                    tokens.RemoveAll(t => t.Trim().Length == 0);
                    int cnt = tokens.Where(t => !IsNumeric(t)).Count();
                    if (cnt == 0)
                    {
                        toReturn.AddRange(tokens);
                    }
                    else
                    {
                        toReturn.Add(token);
                    }
                }
                else
                {
                    toReturn.Add(token);
                }
            }
            return toReturn;
        }

        private string HandleGroup(string key, string group, int index)
        {
            // The parent is the first stored expression whose text contains this key.
            string parent = GetParent(key);
            bool nesting_func_arg = false;
            // Inside an IF that is not an IFELSE, the fourth argument (index 3) is encoded as one
            // whole token instead of being split.
            if (parent != null && parent.StartsWith("IF", StringComparison.InvariantCultureIgnoreCase)
                && !parent.StartsWith("IFELSE", StringComparison.InvariantCultureIgnoreCase))
            {
                if (index == 3) nesting_func_arg = true;
            }
            List<string> rtokens = null;
            if (nesting_func_arg)
            {
                rtokens = new List<string>(new string[] { group });
            }
            else
            {
                rtokens = SplitValidTokens(group);
            }
            if (rtokens != null)
            {
                int offset = 0;
                foreach (var rtoken in rtokens)
                {
                    // Searching from offset matches each token after the previous one, so a
                    // repeated word is found at its next place rather than its first.
                    int pos = group.IndexOf(rtoken, offset);
                    // For the group Abc + 2 the tokens are Abc and 2; only Abc gets a code, since
                    // numbers, operators, functions and variables are left as they are.
                    if (!IsOperator(rtoken) && !IsFunction(rtoken) &&
                        !IsVariable(rtoken) && !IsNumeric(rtoken))
                    {
                        // Each occurrence is replaced at its own place, so a text that repeats
                        // in a group is replaced once for each time it appears in the token list.
                        string code = Convert.ToString(EncodeToken(rtoken));
                        if (pos < 0) continue;
                        group = group.Substring(0, pos) + code + group.Substring(pos + rtoken.Length);
                        offset = pos + code.Length;
                    }
                    else if (pos >= 0)
                    {
                        offset = pos + rtoken.Length;
                    }
                }
            }
            return group;
        }

        public int EncodeToken(string token)
        {
            if (EncodedTokens.ContainsKey(token))
                return EncodedTokens[token];
            // r.Next() is below Int32.MaxValue, so halving gives 0 to 1073741823 and the code lies
            // between 1073741822 and 2147483645, always ten digits and within int range.
            int val = Math.Abs(r.Next()) % Int32.MaxValue / 2 + 1073741823 - 1;
            EncodedTokens[token] = val;
            EncodedTokensReverse[val] = token;
            return EncodedTokens[token];
        }

        /// <summary>
        /// Convert.ToInt32 rounds a fraction to the nearest integer, with halves going to even, and
        /// throws OverflowException outside int range.
        /// </summary>
        public String ResolveToken(decimal token)
        {
            return ResolveToken(Convert.ToInt32(token));
        }

        public string ResolveToken(int token)
        {
            if (EncodedTokensReverse.ContainsKey(token))
            {
                return EncodedTokensReverse[token];
            }
            return null;
        }

        private string GetParent(string key)
        {
            var parents = Expressions.Values.Where(e => e.Contains(key)).ToList();
            if (parents.Count > 0)
            {
                return parents[0];
            }
            return null;
        }

        /// <summary>
        /// Tries the current culture first, then again with commas turned into dots.
        /// </summary>
        private bool IsNumeric(string token)
        {
            double d;
            if (double.TryParse(token, out d))
                return true;
            if (double.TryParse(token.Replace(',', '.'), out d))
                return true;
            return false;
        }

        private bool IsVariable(string token)
        {
            return "X".Equals(token) || dummy.LocalVariables.ContainsKey(token);
        }

        private bool IsFunction(string token)
        {
            return dummy.LocalFunctions.ContainsKey(token);
        }

        private bool IsOperator(string token)
        {
            return dummy.OperatorList.Contains(token);
        }

        /// <summary>
        /// Replaces the contents of each top-level parenthesis pair with the key of a recursively
        /// stored expression, keeps the parentheses, and stores the rest under a new key, which it
        /// returns. On a fresh instance, A(B(C)) stores C as %0%, B(%0%) as %1% and A(%1%) as %2%.
        /// </summary>
        private string Split(StringBuilder input)
        {
            int startIndex = 0;
            int curIndex = -1;
            while ((curIndex = FindStart(input, startIndex)) != -1)
            {
                // Every '(' needs a matching ')'; otherwise FindEnd returns -1 and the Substring
                // call throws ArgumentOutOfRangeException.
                int endIndex = FindEnd(input, curIndex);
                var expr = new StringBuilder(Substring(input.ToString(), curIndex + 1, endIndex - 1));
                string resultToken = Split(expr);
                input = Replace(input, curIndex + 1, endIndex - 1, resultToken);
                // Scanning resumes at the end of the inserted key, which holds no '(', so the next
                // match is the next sibling pair.
                startIndex = curIndex + resultToken.Length;
            }

            string key = "%" + (expressionCount++) + "%";
            Expressions[key] = input.ToString();
            return key;
        }

        /// <summary>
        /// Letters, digits and the characters _ : # . , \ always belong to a token;
        /// specialSymbolFunc can admit further characters.
        /// </summary>
        public static bool IsStringSymbol(char c, Func<char, bool> specialSymbolFunc = null)
        {
            if (c == '_' || c == ':' || c == '#' || c == '.' || c == ',' || c == '\\') return true;
            if (Char.IsLetter(c)) return true;
            if (Char.IsDigit(c)) return true;
            if (specialSymbolFunc != null)
            {
                if (specialSymbolFunc(c))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Expects start at a '(' and returns the index just past its matching ')', or -1 if the
        /// text ends first.
        /// </summary>
        private static int FindEnd(StringBuilder str, int start)
        {
            int depth = 0;
            int i = start;
            while (i < str.Length)
            {
                char c = str[i++];

                if (c == '(') depth++;
                else if (c == ')')
                {
                    depth--;
                    if (depth == 0) return i;
                }
            }
            return -1;
        }

        private static int FindStart(StringBuilder str, int start)
        {
            int i = start;
            while (i < str.Length)
            {
                if (str[i++] == '(')
                {
                    return i - 1;
                }
            }
            return -1;
        }

        private string Substring(string str, int from, int to)
        {
            return str.Substring(from, to - from);
        }

        /// <summary>
        /// Returns a new builder in which the range from from up to, but not including, to is
        /// replaced by newVal.
        /// </summary>
        private static StringBuilder Replace(StringBuilder input, int from, int to, string newVal)
        {
            string str = input.ToString();
            int l = str.Length;
            string part1 = str.Substring(0, from);
            part1 += newVal;
            part1 += str.Substring(to);
            return new StringBuilder(part1);
        }

        public static string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        /// <summary>
        /// Searches from offset, and on a match moves offset just past it as measured in the input
        /// text; with no match, offset and text are unchanged.
        /// </summary>
        public static string ReplaceFirst(string text, string search, string replace, ref int offset)
        {
            int pos = text.IndexOf(search, offset);
            if (pos < 0)
            {
                return text;
            }
            offset = pos + search.Length;
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }
    }


}
