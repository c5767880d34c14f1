/*
 * Checks the converter Entry creates in both directions. Display text, with or without a unit
 * prefix, is parsed into a double in the parameter type's default unit, and a stored double is
 * formatted back into text. The type is given as a GUID string in every call, and the return value
 * and the ref value are checked separately.
 */
using Melnotro.Data.Dimensional.Edms;
using Xunit;

namespace Melnotro.Tests.Data.Dimensional.Edms
{
    /// <summary>
    /// The host's parameter value converter as Entry hands it out: display text to the stored
    /// number in the type's default unit and back, by parameter type GUID.
    /// </summary>
    public class ParameterValueConverterTests
    {
        private const string Volts = "28379228-D94F-4F3B-8038-3FE85C36E292";
        private const string Amperes = "BC2897DA-2143-4E76-8318-50A159276C56";
        private const string Mils = "9325DA72-5B81-490C-A898-079D118D83F5";
        private const string Text = "4884412E-AAD1-4E69-922A-23C1C75250B1";
        private const string Integer = "6F39635D-A8CC-4EC1-8A99-FE0D04D36509";
        private const string Decimal = "BB238706-CDD9-489D-B251-43667875C65A";

        /// <summary>
        /// One converter serves every test, cast to the Rt_EDMS factory interface whose methods the
        /// tests call.
        /// </summary>
        private static readonly Rt_EDMS.IParameterValueConvertorFactory Converter =
            (Rt_EDMS.IParameterValueConvertorFactory)new Entry().CreateParameterValueConverterFactory();

        /// <summary>
        /// "2 kV" gives 2000 through the kilo prefix and "500 mA" gives 0.5 through milli. A bare
        /// number is taken in the default unit, and "1,5" shows a comma read as the decimal
        /// separator.
        /// </summary>
        [Theory]
        [InlineData("2 kV", Volts, 2000.0)]
        [InlineData("3.3", Volts, 3.3)]
        [InlineData("500 mA", Amperes, 0.5)]
        [InlineData("1mm", Mils, 39.37007874015748)]
        [InlineData("1,5", Decimal, 1.5)]
        [InlineData("42", Integer, 42.0)]
        public void Display_text_is_stored_in_the_default_unit(string text, string type, double expected)
        {
            var stored = 0.0;

            Assert.True(Converter.TryParseDisplayValue(text, type, ref stored));
            // Compared to 9 decimal places; 1 mm in mils is 1 / 0.0254 = 39.370078740.
            Assert.Equal(expected, stored, 9);
            Assert.True(Converter.IsValidateDisplayValue(text, type));
        }

        [Fact]
        public void Stored_number_is_shown_with_a_suiting_unit()
        {
            var shown = string.Empty;

            Assert.True(Converter.TryParseRealValue(2000, Volts, ref shown));
            Assert.Equal("2kV", shown);
            // NaN means no value: it formats as empty text and still succeeds, while an unknown
            // type fails.
            Assert.True(Converter.TryParseRealValue(double.NaN, Volts, ref shown));
            Assert.Equal(string.Empty, shown);
            Assert.False(Converter.TryParseRealValue(1, "not-a-type", ref shown));
        }

        [Fact]
        public void Bad_text_is_refused_with_the_documented_stored_value()
        {
            var stored = 7.0;

            Assert.False(Converter.TryParseDisplayValue("two volts", Volts, ref stored));
            Assert.False(Converter.IsValidateDisplayValue("5 mm", Volts));
            // A fraction for an Integer type leaves 0 in the ref value, while an unknown type
            // leaves NaN.
            Assert.False(Converter.TryParseDisplayValue("1.5", Integer, ref stored));
            Assert.Equal(0.0, stored);
            Assert.False(Converter.TryParseDisplayValue("1", "unknown", ref stored));
            Assert.True(double.IsNaN(stored));
        }

        [Fact]
        public void Empty_and_free_text_store_no_value()
        {
            var stored = 1.0;

            // Empty text succeeds as NaN, and a Text type accepts any string, also as NaN; the
            // lower-cased GUID shows that types are matched regardless of case.
            Assert.True(Converter.TryParseDisplayValue("", Volts, ref stored));
            Assert.True(double.IsNaN(stored));
            Assert.True(Converter.TryParseDisplayValue("anything", Text.ToLowerInvariant(), ref stored));
            Assert.True(double.IsNaN(stored));
        }
    }
}
