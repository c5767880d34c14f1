/*
 * Drives the advanced search's Validate class by reflection, loading its type by name. Before each
 * test its private static convertor factory field is set to the test's Convertor, and afterwards
 * it is cleared. TryGetRangeValue turns a filter text into a range with inclusive flags, and
 * IsValidParameterValue decides whether a text is accepted for a parameter type.
 */
using System;
using System.Globalization;
using System.Reflection;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.AdvancedSearchWpf
{
    /// <summary>
    /// The advanced search's filter text of a parameter row (part 297's Validate, which its search
    /// view models call; the views and view models are not in the tree): the text gives the range
    /// searched, the values read through the host's parameter value convertor (a plain one here,
    /// numbers in the invariant culture).
    /// </summary>
    public class AdvancedSearchValidateTests : IDisposable
    {
        private const string Number = "8A1C0E54-0000-0000-0000-000000000001";
        /// <summary>
        /// Passing throwOnError as true means a missing assembly or type fails the class's static
        /// initialisation instead of leaving a null.
        /// </summary>
        private static readonly Type Validate = Type.GetType("Plugins.AdvancedSearch.Wpf.Validate, Plugins.AdvancedSearch.Wpf", true);
        private static readonly FieldInfo Factory = Validate.GetField("parameterValueConvertorFactory", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// xUnit builds a new instance for each test, so each test sets the static field afresh and
        /// Dispose clears it. The convertor therefore lasts for one test only.
        /// </summary>
        public AdvancedSearchValidateTests() => Factory.SetValue(null, new Convertor());

        public void Dispose() => Factory.SetValue(null, null);

        private sealed class Convertor : IParameterValueConvertorFactory
        {
            public bool IsValidateDisplayValue(string argDisplayValue, string argParameterTypeGUID) => throw new NotSupportedException();

            /// <summary>
            /// Parses only invariant-culture numbers. "boom" throws, so the tests can show how
            /// Validate treats a convertor that fails, as distinct from one that rejects a value.
            /// </summary>
            public bool TryParseDisplayValue(string argDisplayValue, string argParameterTypeGUID, ref double argRealValue)
            {
                if (argDisplayValue.Trim() == "boom")
                    throw new InvalidOperationException("convertor failed");
                return double.TryParse(argDisplayValue, NumberStyles.Float, CultureInfo.InvariantCulture, out argRealValue);
            }

            public bool TryParseRealValue(double argRealValue, string argParameterTypeGUID, ref string argDisplayValue) => throw new NotSupportedException();

            public bool IsSupportedParameterType(string argParameterTypeGUID) => true;
        }

        /// <summary>
        /// The six arguments are the text, the parameter type, and then four out parameters that
        /// Invoke writes back into the array: the lower bound, the upper bound, and whether each
        /// bound is inclusive.
        /// </summary>
        private static (bool, double, double, bool, bool) Range(string text)
        {
            var args = new object[] { text, Number, null, null, null, null };
            var ok = (bool)Validate.GetMethod("TryGetRangeValue").Invoke(null, args);
            return (ok, (double)args[2], (double)args[3], (bool)args[4], (bool)args[5]);
        }

        private static bool IsValid(string text, string type) =>
            (bool)Validate.GetMethod("IsValidParameterValue").Invoke(null, new object[] { text, type });

        [Fact]
        public void A_filter_text_gives_the_range_searched()
        {
            // An open side becomes double.MaxValue or double.MinValue, and a strict operator
            // clears that side's inclusive flag, so "<2.5" gives (MinValue, 2.5) with the upper
            // bound exclusive.
            Assert.Equal((true, 5d, double.MaxValue, true, true), Range(">= 5"));
            Assert.Equal((true, 5d, double.MaxValue, false, true), Range(">5"));
            Assert.Equal((true, double.MinValue, 2.5, true, true), Range("<=2.5"));
            Assert.Equal((true, double.MinValue, 2.5, true, false), Range("<2.5"));
            Assert.Equal((true, 1d, 3d, true, true), Range("1 - 3"));
            // A leading minus belongs to the number, so "-2--1" splits at the dash after -2 into
            // -2 and -1. A lone value gives a one-point range, and blank text gives the whole
            // double range.
            Assert.Equal((true, -2d, -1d, true, true), Range("-2--1"));
            Assert.Equal((true, 7d, 7d, true, true), Range("7"));
            Assert.Equal((true, double.MinValue, double.MaxValue, true, true), Range("  "));
        }

        [Fact]
        public void Text_before_an_operator_or_a_value_the_convertor_rejects_makes_the_filter_invalid()
        {
            Assert.False(Range("3>=5").Item1);
            Assert.False(Range(">=").Item1);
            Assert.False(Range("1-x").Item1);
            // The convertor throws on "boom" and the asserted result is false, so a failure inside
            // the convertor counts as an invalid value.
            Assert.False(IsValid("boom", Number));
            // Text-typed parameters (and rows without a type) take any text.
            Assert.True(IsValid("boom", "4884412E-AAD1-4E69-922A-23C1C75250B1"));
            Assert.True(IsValid("3>=5", null));
        }
    }
}
