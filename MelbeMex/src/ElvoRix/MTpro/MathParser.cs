/*
 * Evaluates arithmetic text in three steps. Tokenize splits it into numbers, names, parentheses,
 * semicolons and the symbol operators of OperatorList. ParseSequence and ParseOperand then walk
 * the tokens with a shared position passed by ref, recursing for parentheses and function
 * arguments, and ParseSequence folds each flat run of operands and operators by precedence. The
 * dictionaries and OperatorList are public and can be changed between calls, which changes how
 * later expressions are read. ParseDecimal and ParseDecimalToString build a fresh parser with the
 * predefined set for each call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Evaluates arithmetic expressions in decimal: numbers with a decimal point, variables from
    /// LocalVariables, functions from LocalFunctions written as name(arg; arg; ...), parentheses,
    /// unary minus and the binary operators of OperatorList. Operators bind in the order of
    /// OperatorList, the first most tightly; equal operators are taken from left to right.
    /// Comparisons give 1 for true and 0 for false.
    /// </summary>
    public class MathParser
    {
        public Dictionary<string, Func<decimal[], decimal>> LocalFunctions { get; set; }
        public Dictionary<string, decimal> LocalVariables { get; set; }
        public List<string> OperatorList { get; set; }
        /// <summary>
        /// An operator needs an entry both here and in OperatorList. The tokenizer and the
        /// precedence pass read the list, while ParseSequence accepts a token only when it has an
        /// action here.
        /// </summary>
        public Dictionary<string, Func<decimal, decimal, decimal>> OperatorAction { get; set; }

        /// <summary>
        /// When set, an operator or function that fails on its values (such as a division by zero
        /// in a branch that is not taken) gives 0 instead of an exception.
        /// </summary>
        public bool suppressErrors;

        /// <summary>
        /// With loadPreDefinedOperators false the list starts empty, so any symbol such as '+'
        /// fails in Tokenize as an unknown character until operators are added.
        /// </summary>
        public MathParser(bool loadPreDefinedFunctions = true, bool loadPreDefinedOperators = true, bool loadPreDefinedVariables = true)
        {
            LocalFunctions = new Dictionary<string, Func<decimal[], decimal>>();
            LocalVariables = new Dictionary<string, decimal>();
            OperatorList = new List<string>();
            OperatorAction = new Dictionary<string, Func<decimal, decimal, decimal>>();

            if (loadPreDefinedOperators)
            {
                // Added in precedence order, highest first. ':' is a second division sign, and the
                // comparisons come last, so 1+2>2 compares 3 with 2 and gives 1.
                OperatorList.Add("^"); OperatorAction.Add("^", (a, b) => (decimal)Math.Pow((double)a, (double)b));
                OperatorList.Add("%"); OperatorAction.Add("%", (a, b) => a % b);
                OperatorList.Add(":"); OperatorAction.Add(":", (a, b) => a / b);
                OperatorList.Add("/"); OperatorAction.Add("/", (a, b) => a / b);
                OperatorList.Add("*"); OperatorAction.Add("*", (a, b) => a * b);
                OperatorList.Add("-"); OperatorAction.Add("-", (a, b) => a - b);
                OperatorList.Add("+"); OperatorAction.Add("+", (a, b) => a + b);
                OperatorList.Add(">"); OperatorAction.Add(">", (a, b) => a > b ? 1 : 0);
                OperatorList.Add("<"); OperatorAction.Add("<", (a, b) => a < b ? 1 : 0);
                OperatorList.Add("="); OperatorAction.Add("=", (a, b) => a == b ? 1 : 0);
            }

            if (loadPreDefinedFunctions)
            {
                // Angles are in radians.
                LocalFunctions.Add("abs", x => Math.Abs(x[0]));
                // The length formulas the add-on writes (ParamFunc.GetFormulaL) call it ABS.
                LocalFunctions.Add("ABS", x => Math.Abs(x[0]));
                // Functions that work in double convert their result back to decimal. A NaN or
                // infinite result, as from sqrt(-1), cannot become decimal and throws, or gives 0
                // with suppressErrors.
                LocalFunctions.Add("sqrt", x => (decimal)Math.Sqrt((double)x[0]));
                LocalFunctions.Add("root", x => (decimal)Math.Pow((double)x[0], 1.0 / (double)x[1]));
                LocalFunctions.Add("pow", x => (decimal)Math.Pow((double)x[0], (double)x[1]));
                LocalFunctions.Add("rem", x => x[0] % x[1]);
                LocalFunctions.Add("exp", x => (decimal)Math.Exp((double)x[0]));
                LocalFunctions.Add("ln", x => (decimal)Math.Log((double)x[0]));
                // One argument gives the base-10 logarithm and two give the logarithm to the base
                // of the second, so log(100) is 2 and log(8;2) is 3.
                LocalFunctions.Add("log", x => (decimal)(x.Length == 1 ? Math.Log10((double)x[0]) : Math.Log((double)x[0], (double)x[1])));
                LocalFunctions.Add("sin", x => (decimal)Math.Sin((double)x[0]));
                LocalFunctions.Add("cos", x => (decimal)Math.Cos((double)x[0]));
                LocalFunctions.Add("tan", x => (decimal)Math.Tan((double)x[0]));
                LocalFunctions.Add("arcsin", x => (decimal)Math.Asin((double)x[0]));
                LocalFunctions.Add("arccos", x => (decimal)Math.Acos((double)x[0]));
                LocalFunctions.Add("arctan", x => (decimal)Math.Atan((double)x[0]));
                // Halves round away from zero: round(2.5) gives 3 and round(2.345;2) gives 2.35.
                // The second argument is cut to an int.
                LocalFunctions.Add("round", x => Math.Round(x[0], x.Length > 1 ? (int)x[1] : 0, MidpointRounding.AwayFromZero));
                LocalFunctions.Add("floor", x => Math.Floor(x[0]));
                LocalFunctions.Add("ceiling", x => Math.Ceiling(x[0]));
            }

            if (loadPreDefinedVariables)
            {
                LocalVariables.Add("pi", (decimal)Math.PI);
                LocalVariables.Add("e", (decimal)Math.E);
            }
        }

        /// <summary>
        /// Evaluates the expression; a malformed one throws FormatException.
        /// </summary>
        public virtual decimal Parse(string mathExpression)
        {
            List<string> tokens = Tokenize(mathExpression);
            int pos = 0;
            // ParseSequence stops at ')' or ';' without consuming it, so a stray closing
            // parenthesis at the top level is left over and reported below.
            decimal result = ParseSequence(tokens, ref pos);
            if (pos < tokens.Count)
                throw new FormatException("Unexpected '" + tokens[pos] + "' in " + mathExpression);
            return result;
        }

        /// <summary>
        /// Evaluates a typed value such as "600-2*18"; a decimal comma counts as a point.
        /// </summary>
        public static decimal ParseDecimal(string mathExpression)
        {
            // The comma is replaced everywhere, so "1,5*2" gives 3. Function arguments are
            // separated by ';', which the replacement leaves alone.
            return new MathParser(true, true, true).Parse(mathExpression.Replace(',', '.'));
        }

        /// <summary>
        /// Like ParseDecimal, with the result as text in the current culture; text that is no
        /// valid expression comes back unchanged.
        /// </summary>
        public static string ParseDecimalToString(string mathExpression)
        {
            try
            {
                // For example, "600-2*18" gives 564. Catching every exception also turns a
                // division by zero or an unknown name such as "abc" into the unchanged text.
                return ParseDecimal(mathExpression).ToString(CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return mathExpression;
            }
        }

        private List<string> Tokenize(string expr)
        {
            List<string> tokens = new List<string>();
            // Symbol operators are matched longest first, so "<>" wins over "<".
            List<string> symbols = OperatorList.Where(o => !char.IsLetter(o[0])).OrderByDescending(o => o.Length).ToList();
            int i = 0;
            while (i < expr.Length)
            {
                char c = expr[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                // A number token takes every digit and point in a row, so "1.2.3" becomes one
                // token that decimal.Parse rejects with a FormatException.
                if (char.IsDigit(c) || c == '.')
                {
                    int start = i;
                    while (i < expr.Length && (char.IsDigit(expr[i]) || expr[i] == '.')) i++;
                    tokens.Add(expr.Substring(start, i - start));
                    continue;
                }
                // Names are read as one token. A letter operator in OperatorList therefore arrives
                // here as a name and is recognized as an operator later in ParseSequence, while a
                // name followed by '(' becomes a function call.
                if (char.IsLetter(c) || c == '_')
                {
                    int start = i;
                    while (i < expr.Length && (char.IsLetterOrDigit(expr[i]) || expr[i] == '_')) i++;
                    tokens.Add(expr.Substring(start, i - start));
                    continue;
                }
                if (c == '(' || c == ')' || c == ';')
                {
                    tokens.Add(c.ToString());
                    i++;
                    continue;
                }
                string op = symbols.FirstOrDefault(o => string.CompareOrdinal(expr, i, o, 0, o.Length) == 0);
                if (op == null)
                    throw new FormatException("Unknown character '" + c + "' in " + expr);
                tokens.Add(op);
                i += op.Length;
            }
            return tokens;
        }

        /// <summary>
        /// Reads operands and operators up to a ')' or ';' or the end, then applies the operators.
        /// </summary>
        private decimal ParseSequence(List<string> tokens, ref int pos)
        {
            List<decimal> values = new List<decimal>();
            List<string> ops = new List<string>();
            // A binary '-' or '+' is read here as an operator; a sign in front of an operand is
            // handled in ParseOperand.
            values.Add(ParseOperand(tokens, ref pos));
            while (pos < tokens.Count && tokens[pos] != ")" && tokens[pos] != ";")
            {
                string op = tokens[pos];
                if (!OperatorAction.ContainsKey(op))
                    throw new FormatException("Operator expected instead of '" + op + "'");
                pos++;
                ops.Add(op);
                values.Add(ParseOperand(tokens, ref pos));
            }

            // Each pass over OperatorList folds every occurrence of one operator from left to
            // right, merging the two neighbouring values. For 2-3*4 the values are [2,3,4] and the
            // ops [-,*]; the '*' pass gives [2,12] and the '-' pass gives -10. For 2^3^2 the left
            // '^' goes first, giving 8^2 = 64.
            foreach (string op in OperatorList)
            {
                for (int k = 0; k < ops.Count;)
                {
                    if (ops[k] == op)
                    {
                        values[k] = Apply(() => OperatorAction[op](values[k], values[k + 1]));
                        values.RemoveAt(k + 1);
                        ops.RemoveAt(k);
                    }
                    else
                        k++;
                }
            }
            return values[0];
        }

        private decimal ParseOperand(List<string> tokens, ref int pos)
        {
            if (pos >= tokens.Count)
                throw new FormatException("Operand expected at the end of the expression");
            string t = tokens[pos++];
            // Unary minus negates just the next operand, so -(1+2)*3 reads as (-3)*3 = -9.
            if (t == "-") return -ParseOperand(tokens, ref pos);
            if (t == "+") return ParseOperand(tokens, ref pos);
            if (t == "(")
            {
                decimal v = ParseSequence(tokens, ref pos);
                Expect(tokens, ref pos, ")");
                return v;
            }
            // Only a decimal point is accepted, read in the invariant culture; signs arrive as
            // tokens of their own.
            if (char.IsDigit(t[0]) || t[0] == '.')
                return decimal.Parse(t, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);

            // A name directly followed by '(' is a function; otherwise it is looked up as a
            // variable, so pi( fails as an unknown function while pi alone is a variable.
            if (pos < tokens.Count && tokens[pos] == "(")
            {
                Func<decimal[], decimal> func;
                if (!LocalFunctions.TryGetValue(t, out func))
                    throw new FormatException("Unknown function " + t);
                pos++;
                List<decimal> args = new List<decimal>();
                // An empty call such as f() passes an empty array. Each argument is a full
                // sequence ended by ';' or ')', so pow(2;3+1) gets the arguments [2,4] and gives
                // 16.
                if (pos < tokens.Count && tokens[pos] == ")")
                    pos++;
                else
                {
                    args.Add(ParseSequence(tokens, ref pos));
                    while (pos < tokens.Count && tokens[pos] == ";")
                    {
                        pos++;
                        args.Add(ParseSequence(tokens, ref pos));
                    }
                    Expect(tokens, ref pos, ")");
                }
                return Apply(() => func(args.ToArray()));
            }

            decimal value;
            if (LocalVariables.TryGetValue(t, out value))
                return value;
            throw new FormatException("Unknown variable " + t);
        }

        /// <summary>
        /// Only operator and function calls go through here, so suppressErrors turns their
        /// exceptions into 0 while malformed text still throws FormatException.
        /// </summary>
        private decimal Apply(Func<decimal> evaluate)
        {
            if (!suppressErrors)
                return evaluate();
            try
            {
                return evaluate();
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private static void Expect(List<string> tokens, ref int pos, string token)
        {
            // Also throws at the end of the tokens, so an unclosed "(1+2" fails here.
            if (pos >= tokens.Count || tokens[pos] != token)
                throw new FormatException("'" + token + "' expected");
            pos++;
        }
    }
}
