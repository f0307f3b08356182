/*
 * Exercises MathParser on typed values and formulas: precedence, subtraction grouped from the
 * left, unary minus and powers. It also covers functions whose arguments are split by semicolons,
 * comparisons that give 1 or 0, and variables, functions and operators added by the caller. The
 * remaining tests cover a decimal comma, errors and their suppression, and a number box bound
 * through WinForm that refuses a negative value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;
using Xunit;

namespace ElvoRix.Tests
{
    /// <summary>
    /// The expression parser behind parameter formulas and typed values, and the number boxes values are typed into.
    /// </summary>
    public class MathParserTests
    {
        [Fact]
        public void TypedValueIsEvaluated()
        {
            Assert.Equal(564m, MathParser.ParseDecimal("600-2*18"));
        }

        [Theory]
        [InlineData("(2+3)*4", 20)]
        [InlineData("10-2-3", 5)]
        [InlineData("2*-3", -6)]
        [InlineData("2^3+abs(-1)", 9)]
        [InlineData("pow(2;10)", 1024)]
        [InlineData("3>2", 1)]
        [InlineData("3=2", 0)]
        public void OperatorsFunctionsAndComparisons(string expression, double expected)
        {
            // "10-2-3" is 5 only when subtraction groups as (10-2)-3, and "3>2" gives 1 while
            // "3=2" gives 0.
            Assert.Equal((decimal)expected, new MathParser(true, true, true).Parse(expression));
        }

        [Fact]
        public void AddedVariablesFunctionsAndOperatorsTakePart()
        {
            MathParser p = new MathParser(true, true, true);
            p.LocalVariables.Add("X", 5);
            p.LocalFunctions.Add("MAX", x => Math.Max(x[0], x[1]));
            // An operator takes part only with both its name in OperatorList and its action in
            // OperatorAction.
            p.OperatorList.Add("AND");
            p.OperatorAction.Add("AND", (a, b) => a != 0 && b != 0 ? 1 : 0);

            // MAX(5;7)+1 gives 7+1 = 8.
            Assert.Equal(8m, p.Parse("MAX(X;7)+1"));
            // With X at 5, both comparisons give 1 and AND gives 1, so here the comparisons are
            // evaluated before AND.
            Assert.Equal(1m, p.Parse("X>2 AND X<9"));
        }

        [Fact]
        public void DecimalCommaIsAPointInTypedValues()
        {
            // "12,5" reads as 12.5, and doubled that is 25.
            Assert.Equal(25m, MathParser.ParseDecimal("12,5*2"));
        }

        [Fact]
        public void MalformedExpressionsThrowAndTypedTextStays()
        {
            Assert.Throws<FormatException>(() => new MathParser().Parse("2+"));
            Assert.Throws<FormatException>(() => new MathParser().Parse("Y+1"));
            // Text that is no expression comes back unchanged instead of throwing.
            Assert.Equal("abc", MathParser.ParseDecimalToString("abc"));
        }

        [Fact]
        public void SuppressedErrorsGiveZero()
        {
            Assert.Throws<DivideByZeroException>(() => new MathParser().Parse("1/0"));
            MathParser p = new MathParser { suppressErrors = true };
            // With suppressErrors set, the failing 1/0 counts as 0, so the sum is 2.
            Assert.Equal(2m, p.Parse("1/0+2"));
        }

        /// <summary>A negative number typed into an unsigned number box is refused: the bound value stays.</summary>
        [Fact]
        public void NegativeValueTypedIntoAnUnsignedBoxLeavesTheBoundValue()
        {
            var data = new Bound { Value = 3 };
            var box = new TextBox();
            using (var form = new Form())
            using (var timer = new Timer { Interval = 200 })
            {
                form.Controls.Add(box);
                WinForm.BindingNum(box, data, "Value", 2, true);
                form.Show();
                box.Text = "-5";
                // Its message box is closed.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
                timer.Start();
                // WriteValue pushes the typed text through the binding; the refusal leaves Value
                // at 3.
                box.DataBindings[0].WriteValue();
            }
            Assert.Equal(3, data.Value);
        }

        public class Bound
        {
            public double Value { get; set; }
        }
    }
}
