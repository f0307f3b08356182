using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using VelraLin;
using Xunit;

namespace MelbeMex.Tests
{
    /// <summary>
    /// The conversions the jobs read database fields, settings and attributes with (MtConvert and
    /// the string extensions): which culture each uses, and what bad input gives; and the screen
    /// colour of an NCS code.
    /// </summary>
    public class ConversionTests : IDisposable
    {
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public ConversionTests()
        {
            // A decimal comma, as on the machines the add-on runs on.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        [Fact]
        public void Floats_InvariantUnlessNamedOtherwise()
        {
            // Invariant: the point is the decimal separator and a comma groups.
            Assert.Equal(1.5, "1.5".StrToFloat());
            Assert.Equal(15, MtConvert.StrToFloat("1,5"));
            Assert.Equal(7, MtConvert.StrToFloatDef("abc", 7));
            // Empty and "0" give 0 whatever the default.
            Assert.Equal(0, MtConvert.StrToFloatDef("", 7));
            Assert.Equal(0, MtConvert.StrToFloatDef(null, 7));

            // SafeStrToFloat takes a comma as the decimal point.
            Assert.Equal(1.5, MtConvert.SafeStrToFloat("1,5"));
            Assert.Equal(3, MtConvert.SafeStrToFloat("1,000.5", 3));

            // CC: the thread's culture.
            Assert.Equal(1.5, "1,5".StrToFloatCC());
            Assert.Equal(4, MtConvert.StrToFloatCC("x", 4));

            // Money: Slovenian, whatever the thread's culture.
            Assert.Equal(1234.5, MtConvert.StrToFloatMoneyDef("1.234,5", 0));
            Assert.Equal(9, MtConvert.StrToFloatMoneyDef(null, 9));
        }

        [Fact]
        public void IntsAndBools_BadInputGivesTheDefault()
        {
            Assert.Equal(12, "12".StrToInt());
            Assert.Equal(5, MtConvert.StrToIntDef("x", 5));
            Assert.Equal(5, MtConvert.StrToIntDef("99999999999", 5));
            Assert.Equal(0, MtConvert.StrToIntDef("", 5));
            Assert.Equal(4u, MtConvert.StrToUIntDef("-1", 4));

            Assert.True("1".StrToBool());
            Assert.False("0".StrToBool(true));
            Assert.True("TRUE".StrToBool());
            Assert.False("False".StrToBool(true));
            Assert.True("2".StrToBool());
            Assert.True("-1".StrToBool());
            Assert.False("yes".StrToBool());
            Assert.True("yes".StrToBool(true));
            Assert.False("".StrToBool(true));
            Assert.Equal("1", true.BoolToStr());
            Assert.Equal("0", MtConvert.FormatUni(false));
        }

        [Fact]
        public void Formatting_PointDecimalsWithoutTrailingZeros_AndInches()
        {
            Assert.Equal("2.3", MtConvert.FormatUni(2.26, 1));
            Assert.Equal("2", 2.0.FormatUni(2));
            Assert.Equal("1234.57", MtConvert.FormatUni(1234.5678, 2));
            Assert.Equal("-0.5", MtConvert.FormatUni(-0.5));

            Assert.Equal("3'- 3 3/8\"", MtConvert.mmToInch(1000));
            Assert.Equal("1'- 0\"", MtConvert.mmToInch(304.8m));
            // A fraction that rounds up to a whole inch counts as one.
            Assert.Equal("0'- 1\"", MtConvert.mmToInch(25.4m * 0.99m));
        }

        [Fact]
        public void StringAndListHelpers()
        {
            Assert.Equal("b", "a;b".Parse(';', 1));
            Assert.Equal("x", "a;b".Parse(';', 2, "x"));
            Assert.Equal("", ((string)null).Parse(';', 0, "x"));
            Assert.Equal("abc", "abcdef".Truncate(3));
            Assert.Null(((string)null).Truncate(3));
            Assert.Equal("'O1'", "O1".Quoted());
            Assert.Equal("ab", " a b\t".Strip());
            Assert.Equal("CSZcszDdZoeSS", "ČŠŽčšžĐđŽöß".SumnikToSicnik());
            Assert.Equal("b,a", "b,a,b".DistinctList(','));
            Assert.Equal("a,b", "b,a,b".DistinctList(',', true));
            Assert.Equal("2,9,10", "10,9,2".SortListOfIntegers(','));

            Assert.Equal(new[] { 2, 2, 1 }, Enumerable.Range(0, 5).Partition(2).Select(c => c.Count()));
            Assert.Single(Enumerable.Range(0, 5).Partition(0));
            var list = new List<string> { "a", "b", "c" };
            list.Move(0, 2);
            Assert.Equal(new[] { "b", "c", "a" }, list);
        }

        [Fact]
        public void NcsColours_ChangeSmoothlyFromOneHueIntoTheNext()
        {
            // Y99R is next to R, G99Y next to Y: their green hardly differs.
            Assert.InRange(NcsToRGB.Convert("NCS S 0580-Y99R").G - NcsToRGB.Convert("NCS S 0580-R").G, -3, 3);
            Assert.InRange(NcsToRGB.Convert("NCS S 0580-G99Y").G - NcsToRGB.Convert("NCS S 0580-Y").G, -3, 3);
            // A yellow toward red has less green than one toward green.
            Assert.True(NcsToRGB.Convert("NCS S 1050-Y90R").G < NcsToRGB.Convert("NCS S 1050-Y10R").G - 50);
        }
    }
}
