/*
 * Builds formula text for the parameter evaluator by joining strings, not by computing values.
 * Each operator wraps its operands through bracket(), which decides whether parentheses are
 * needed, and the static IGNORE_ZERO and OPTIMIZE_BRACKETS flags change that output for every
 * caller at once. Parameters enter as "[Name]" references, and AdaptTo rewrites those references
 * to be relative to another node. RotationMatrix and RT build trigonometric expressions out of
 * these pieces.
 */
using System;
using System.Collections.Generic;
using VelraLin;

namespace ElvoRix.MTpro
{
	public class Formulizer
	{
		/// <summary>
		/// When true, adding or subtracting a double whose absolute value Compare.IsEqual finds
		/// equal to zero drops the term entirely, so a + 0 yields just a's text.
		/// </summary>
		public static bool IGNORE_ZERO = true;
		/// <summary>
		/// When false, bracket() wraps every operand in parentheses, even where forceSkip or NoWrap
		/// would have left it bare.
		/// </summary>
		public static bool OPTIMIZE_BRACKETS = true;
		string formula;

		Formulizer(string formula)
		{
			this.formula = formula;
		}

		public static Formulizer GetSegmentValue(string paramName)
		{
			// The name gets a "p" prefix, so GetSegmentValue("X") yields "GetSegmentValue(pX)".
			return Func("GetSegmentValue", "p" + paramName);
		}

		public static Formulizer Cos(Formulizer f) { return Func("cos", f); }

		public static Formulizer Acos(Formulizer f) { return Func("acos", f); }

		public static Formulizer Sqrt(Formulizer f) { return Func("sqrt", f); }

		public static Formulizer Sin(Formulizer f) { return Func("sin", f); }

		/// <summary>
		/// Arguments are separated by ';'. n is turned into text by concatenation, so its decimal
		/// format follows the current culture.
		/// </summary>
		public static Formulizer Pow(Formulizer f, double n) { return Of("pow(" + f.formula + ";" + n + ")"); }

		public static Formulizer Tan(Formulizer f) { return Func("tan", f); }

		public static Formulizer Array(params Formulizer[] opts)
		{
			// The items are joined with ';'. With no items the formula is empty.
			string fs = "";

			foreach (Formulizer f in opts) {
				if (fs.Length > 0)
					fs += ";";
				fs += f.formula;
			}

			return Of(fs);
		}

		public static Formulizer POSW()
		{
			return Of("POSW");
		}

		public static Formulizer POSH()
		{
			return Of("POSH");
		}

		public static Formulizer POSD()
		{
			return Of("POSD");
		}

		public static Formulizer Func(string fname, Formulizer f)
		{
			return Of(fname + "(" + f.formula + ")");
		}

		public static Formulizer Func(string fname, string val)
		{
			return Of(fname + "(" + val + ")");
		}

		public static Formulizer Of(string formula)
		{
			return new Formulizer(formula);
		}

		public static Formulizer Of(double formula)
		{
			return Of("" + formula);
		}

		/// <summary>
		/// Only the bare name is written, with no node path, the same text RelTo gives for a null
		/// or own-parent node.
		/// </summary>
		public static Formulizer Of(Parameter p)
		{
			return Of("[" + p.Name + "]");
		}

		/// <summary>
		/// Operators always return new instances, but AdaptTo rewrites this instance in place, so
		/// clone before adapting if the source must stay intact.
		/// </summary>
		public Formulizer Clone()
		{
			return new Formulizer(formula);
		}

		/// <summary>
		/// Returns formula text like "a=b" rather than a bool, so == between two Formulizers can
		/// never test object identity.
		/// </summary>
		public static Formulizer operator ==(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, true) + "=" + bracket(b, true));
		}

		public static Formulizer operator !=(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, true) + "<>" + bracket(b, true));
		}

		public static Formulizer operator ==(Formulizer a, double b)
		{
			return a == Of(b);
		}

		public static Formulizer operator !=(Formulizer a, double b)
		{
			return a != Of(b);
		}

		public static Formulizer operator >(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, true) + ">" + bracket(b, true));
		}

		public static Formulizer operator >(Formulizer a, double b)
		{
			return a > Of(b);
		}

		public static Formulizer operator >=(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, true) + ">=" + bracket(b, true));
		}

		public static Formulizer operator <(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, true) + "<" + bracket(b, true));
		}

		public static Formulizer operator <(Formulizer a, double b)
		{
			return a < Of(b);
		}

		public static Formulizer operator <=(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, true) + "<=" + bracket(b, true));
		}

		public static Formulizer operator +(Parameter p, Formulizer b)
		{
			return p.WrapFormula() + b;
		}

		public static Formulizer operator -(Parameter p, Formulizer b)
		{
			return p.WrapFormula() - b;
		}

		/// <summary>
		/// A compound operand is wrapped: if a is "[A]+[B]", the result is "-([A]+[B])", while
		/// "[A]" stays "-[A]".
		/// </summary>
		public static Formulizer operator -(Formulizer a)
		{
			return new Formulizer("-" + bracket(a, false));
		}

		public static Formulizer operator +(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, true) + "+" + bracket(b, true));
		}

		/// <summary>
		/// The left side is never wrapped, but the right side is, because a-(b+c) differs from
		/// a-b+c: "[A]" - "[B]+[C]" gives "[A]-([B]+[C])".
		/// </summary>
		public static Formulizer operator -(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, true) + "-" + bracket(b, false));
		}

		/// <summary>
		/// Both factors may be wrapped to keep precedence: "[A]+[B]" * "[C]" gives "([A]+[B])*[C]".
		/// </summary>
		public static Formulizer operator *(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, false) + "*" + bracket(b, false));
		}

		public static Formulizer operator /(Formulizer a, Formulizer b)
		{
			return new Formulizer(bracket(a, false) + "/" + bracket(b, false));
		}

		public static Formulizer operator +(Formulizer a, double b)
		{
			return new Formulizer(bracket(a, true) + emptyIfZero("+", b));
		}

		public static Formulizer operator -(Formulizer a, double b)
		{
			return new Formulizer(bracket(a, true) + emptyIfZero("-", b));
		}

		/// <summary>
		/// The double is written bare through forceSkip, so "[A]" * 2 gives "[A]*2".
		/// </summary>
		public static Formulizer operator *(Formulizer a, double b)
		{
			return new Formulizer(bracket(a, false) + "*" + bracket(b, true));
		}

		public static Formulizer operator /(Formulizer a, double b)
		{
			return new Formulizer(bracket(a, false) + "/" + bracket(b, true));
		}

		/// <summary>
		/// ^ stands for power here, but C# gives ^ lower precedence than + and *, so a + b ^ 2
		/// parses as (a + b) ^ 2.
		/// </summary>
		public static Formulizer operator ^(Formulizer a, double b)
		{
			return Pow(a, b);
		}

		/// <summary>
		/// Delegates with the operands swapped, so 2 * a produces "a*2".
		/// </summary>
		public static Formulizer operator *(double b, Formulizer a)
		{
			return a * b;
		}

		private static string emptyIfZero(string v, double b)
		{
			if (!IGNORE_ZERO)
				return v + bracket(b, true);

			// With IGNORE_ZERO on, a + 0.0 gives "[A]", while a - 3 gives "[A]-3".
			if (Compare.IsEqual(Math.Abs(b), 0))
				return "";
			else
				return v + bracket(b, true);
		}

		public string str()
		{
			return formula;
		}

		public override string ToString()
		{
			return str();
		}

		static string bracket(Formulizer f, bool forceSkip = false)
		{
			return bracket(f.formula, forceSkip);
		}

		static string bracket(string f, bool forceSkip = false)
		{
			if (OPTIMIZE_BRACKETS) {
				if (forceSkip || NoWrap(f))
					return f;

				// A string that starts with "(" and ends with ")" is only left alone if that first
				// parenthesis closes at the very last character.
				if (f.StartsWith("(") && f.EndsWith(")")) {
					int br = 0;
					bool noSkip = false;

					for (int i = 0; i < f.Length; i++) {
						char c = f[i];
						if (c == '(')
							br++;
						else if (c == ')')
							br--;

						// "(a)+(b)" reaches depth 0 at index 2, so it gets wrapped again, while
						// "((a)+(b))" first reaches 0 at its end and is returned unchanged.
						if (br == 0 && i != f.Length-1) {
							noSkip = true;
							break;
						}
					}

					if (!noSkip)
						return f;
				}
			}

			return "(" + f + ")";
		}

		static bool NoWrap(string f)
		{
			// Only a single bracketed reference stays bare: any operator character anywhere,
			// including '-' inside a path, forces wrapping.
			return f.StartsWith("[") && f.EndsWith("]") && f.IndexOfAny(new char[] { '+', '-', '*', '/', '=', '<', '>' }) < 0;
		}

		/// <summary>
		/// The value itself is never inspected. Without forceSkip, 2 becomes "(2)".
		/// </summary>
		static string bracket(double f, bool forceSkip = false)
		{
			if (OPTIMIZE_BRACKETS) {
				if (forceSkip)
					return "" + f;
			}

			return "(" + f + ")";
		}

		public Formulizer AdaptTo(NodeObject from, NodeObject to, NodeObject fromParent=null)
		{
			// Relative paths are resolved from fromParent while the loop runs, and the original
			// parent is put back before returning.
			NodeObject originalFromParent = from.Parent;
			if (fromParent != null)
				from.Parent = fromParent;

			var components = Parameter.ExtractFormulaComponents(str());

			List<string> made = new List<string>();

			foreach (string c in components) {
				// Replace below already rewrites every occurrence of a component, so repeated
				// components are skipped.
				if (made.Contains(c))
					continue;
				else
					made.Add(c);

				// When there is no dot, i is -1, relPath is empty and the whole component is taken
				// as the name.
				int i = c.LastIndexOf('.');

				string relPath = c.Substring(0, i + 1);
				string parName = c.Substring(i + 1);

				NodeObject n = from.GetRelPathNode(relPath);
				n.SetParametersParent();
				Parameter p = n.Parameters[parName];

				string ns = p[to].str();
				// Removes the first and last characters, the square brackets of the "[...]" text
				// that RelTo returns, so the path can be rewrapped.
				ns = ns.Substring(1, ns.Length - 2);
				formula = formula.Replace("[" + c + "]", "[" + ns + "]");
			}

			from.Parent = originalFromParent;
			return this;
		}

		public static class RotationMatrix
		{
			public static void Rotate(NodeObject target, ParFloat x, ParFloat y, ParFloat z, ParFloat rx, ParFloat ry, ParFloat rz, out Formulizer x1, out Formulizer y1, out Formulizer z1)
			{
				// The indexer returns each coordinate's RelTo(target) formula.
				Formulizer fx = x[target];
				Formulizer fy = y[target];
				Formulizer fz = z[target];

				Rotate(target, fx, fy, fz, rx, ry, rz, out x1, out y1, out z1);
			}

			public static void Rotate(NodeObject target, Formulizer fx, Formulizer fy, Formulizer fz, ParFloat rx, ParFloat ry, ParFloat rz, out Formulizer x1, out Formulizer y1, out Formulizer z1)
			{
				// rz, ry and rx map to alpha, beta and gamma, making the matrix
				// Rz(alpha)·Ry(beta)·Rx(gamma).
				Formulizer
					alpha = rz[target],
					beta  = ry[target],
					gamma = rx[target];

				Formulizer
					c11 = Cos(alpha) * Cos(beta),
					c12 = Cos(alpha) * Sin(beta) * Sin(gamma) - Sin(alpha) * Cos(gamma),
					c13 = Cos(alpha) * Sin(beta) * Cos(gamma) + Sin(alpha) * Sin(gamma),
					c21 = Sin(alpha) * Cos(beta),
					c22 = Sin(alpha) * Sin(beta) * Sin(gamma) + Cos(alpha) * Cos(gamma),
					c23 = Sin(alpha) * Sin(beta) * Cos(gamma) - Cos(alpha) * Sin(gamma),
					c31 = - Sin(beta),
					c32 = Cos(beta) * Sin(gamma),
					c33 = Cos(beta) * Cos(gamma);

				// Each output is one matrix row times (fx, fy, fz). The sine and cosine texts are
				// repeated in every entry, not shared, so the resulting formulas grow long.
				x1 = fx * c11 + fy * c12 + fz * c13;
				y1 = fx * c21 + fy * c22 + fz * c23;
				z1 = fx * c31 + fy * c32 + fz * c33;
			}
		}

		public static class RT
		{
			/// <summary>
			/// hip_nk_ang divides by sin(ang) and nk_hip_ang inverts it; the pk pair uses cos, and
			/// nk_pk_ang and pk_nk_ang convert between nk and pk with tan.
			/// </summary>
			public static Formulizer hip_nk_ang(Formulizer nk, Formulizer ang)
			{ return nk / Sin(ang); }

			public static Formulizer hip_pk_ang(Formulizer pk, Formulizer ang)
			{ return pk / Cos(ang); }

			public static Formulizer nk_pk_ang(Formulizer pk, Formulizer ang)
			{ return pk * Tan(ang); }

			public static Formulizer nk_hip_ang(Formulizer hip, Formulizer ang)
			{ return hip * Sin(ang); }

			public static Formulizer pk_hip_ang(Formulizer hip, Formulizer ang)
			{ return hip * Cos(ang); }

			public static Formulizer pk_nk_ang(Formulizer nk, Formulizer ang)
			{ return nk / Tan(ang); }
		}
	}
}
