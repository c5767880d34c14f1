/*
 * Checks the measured-value types used across constraints, layer stacks and impedance. Conversion
 * between units of one dimension uses fixed factors, and temperature also applies offsets.
 * Conversion to another dimension throws. Arithmetic and comparison work across units, and equal
 * quantities share a hash code. Parsing reads a number plus an optional unit text. Formatting is
 * shaped by culture, by DimPreferences, and by format strings such as "ND". DimValue reads the
 * dimension from the unit and casts back to a typed value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Melnotro.Data.Dimensional;
using Xunit;

namespace Melnotro.Tests.Data.Dimensional
{
    /// <summary>
    /// Measured values as the constraint, layer-stack and impedance parts use them: exact unit
    /// conversion, arithmetic and comparison across units, and the text forms they store and show.
    /// </summary>
    public class DimensionalValueTests
    {
        /// <summary>
        /// Worked factors: 1 mil is 0.0254 mm. 1 mm is 1 / 0.0254 = 39.37007874015748 mil. 35 µm is
        /// 0.035 / 0.0254 = 1.3779527559055118 mil. The check uses 12 decimal places.
        /// </summary>
        [Theory]
        [InlineData(1.0, LengthUnit.Mil, LengthUnit.Millimeter, 0.0254)]
        [InlineData(1.0, LengthUnit.Inch, LengthUnit.Mil, 1000.0)]
        [InlineData(1.0, LengthUnit.Millimeter, LengthUnit.Mil, 39.37007874015748)]
        [InlineData(35.0, LengthUnit.Micrometre, LengthUnit.Mil, 1.3779527559055118)]
        public void Length_converts_with_exact_factors(double value, LengthUnit from, LengthUnit to, double expected)
        {
            Assert.Equal(expected, new LengthValue(value, from).ConvertTo(to).Value, 12);
        }

        [Fact]
        public void Conversion_handles_offsets_and_refuses_another_dimension()
        {
            // The one-argument constructor takes Celsius: 25 × 9 / 5 + 32 gives 77 °F, and 25 +
            // 273.15 gives 298.15 K.
            Assert.Equal(77.0, new TemperatureValue(25).ConvertTo(TemperatureUnit.Fahrenheit).Value, 9);
            Assert.Equal(298.15, new TemperatureValue(25).ConvertTo(TemperatureUnit.DimUnitKelvin).Value, 9);
            // 16 oz is 1 lb, and 1 ns is 1000 ps.
            Assert.Equal(1.0, new MassOunceValue(16).ConvertTo(MassUnit.Pound).Value, 12);
            Assert.Equal(1000.0, new TimeNanosecondValue(1).ConvertTo(TimeUnit.Picosecond).Value, 9);
            // Asking a length for a time unit throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new LengthValue(1).ConvertTo(TimeUnit.Second));
        }

        [Fact]
        public void Arithmetic_and_comparison_work_across_units()
        {
            var inch = new LengthValue(1, LengthUnit.Inch);
            // The one-argument constructor takes mils, so this is 10 mil.
            var tenMil = new LengthValue(10);

            // The sum keeps the left operand's unit: 1 in + 0.01 in gives 1.01 in.
            var sum = inch + tenMil;
            Assert.Equal(LengthUnit.Inch, sum.Unit);
            Assert.Equal(1.01, sum.Value, 12);
            Assert.Equal(0.99, (inch - tenMil).Value, 12);
            // Dividing two lengths gives a plain number: 1000 mil / 10 mil = 100.
            Assert.Equal(100.0, inch / tenMil, 12);
            Assert.Equal(20.0, (tenMil * 2).Value);
            // Length.Mil times a scalar builds a LengthValue in mils.
            Assert.Equal(new LengthValue(12.5), 12.5 * Length.Mil);
            Assert.True(tenMil < inch && inch >= tenMil && -tenMil < LengthValue.Zero);
            // Equality compares the converted amounts, and equal values hash alike.
            Assert.True(new LengthValue(1000, LengthUnit.Mil) == inch);
            Assert.Equal(new LengthValue(1000).GetHashCode(), inch.GetHashCode());
            // 1 mm is 39.3700787… mil, so a gap of about 0.00008 mil is enough to make the values
            // unequal.
            Assert.True(new LengthValue(1, LengthUnit.Millimeter) != new LengthValue(39.37));
        }

        [Fact]
        public void Equal_quantities_are_one_dictionary_key()
        {
            // 0.5 oz × 28.349523125 g/oz = 14.1747615625 g. The gram key must therefore find the
            // ounce entry, which needs Equals and GetHashCode to agree across units.
            var thickness = new Dictionary<MassValue, LengthValue>
            {
                { new MassValue(0.5, MassUnit.OunceForce), new LengthValue(17.5, LengthUnit.Micrometre) },
            };

            Assert.True(thickness.ContainsKey(new MassValue(14.1747615625, MassUnit.Gram)));
        }

        /// <summary>
        /// A bare number defaults to mil, "thou" reads as mil, and surrounding spaces and an
        /// exponent are accepted.
        /// </summary>
        [Theory]
        [InlineData("10mil", 10.0, LengthUnit.Mil)]
        [InlineData("0.5 mm", 0.5, LengthUnit.Millimeter)]
        [InlineData("35µm", 35.0, LengthUnit.Micrometre)]
        [InlineData("2in", 2.0, LengthUnit.Inch)]
        [InlineData("12", 12.0, LengthUnit.Mil)]
        [InlineData(" -1.5e1 thou ", -15.0, LengthUnit.Mil)]
        public void Length_text_reads_number_and_unit(string text, double value, LengthUnit unit)
        {
            var length = LengthValue.Parse(text, CultureInfo.InvariantCulture, null);

            Assert.Equal(value, length.Value, 12);
            Assert.Equal(unit, length.Unit);
        }

        [Fact]
        public void Bare_numbers_take_the_type_default_unit()
        {
            // TimePicosecondValue's bare numbers are picoseconds.
            Assert.True(TimePicosecondValue.TryParse("5", out var delay));
            Assert.Equal(TimeUnit.Picosecond, delay.Unit);
            // 12.5 % is a ratio of 0.125, and 500 mV is 0.5 V.
            Assert.True(RelativePercentValue.TryParse("12.5 %", out var percent));
            Assert.Equal(0.125, percent.ConvertTo(RelativeUnit.Ratio).Value, 12);
            Assert.Equal(0.5, ElectricVoltageValue.Parse("500 mV", CultureInfo.InvariantCulture).ConvertTo(ElectricVoltageUnit.Volt).Value, 12);
        }

        /// <summary>
        /// These cases cover an empty text, a unit without a number, an unknown unit, and a unit of
        /// the wrong dimension.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("mil")]
        [InlineData("10 parsecs")]
        [InlineData("10 ns")]
        public void Bad_text_fails_TryParse_and_Parse_throws_FormatException(string text)
        {
            Assert.False(LengthValue.TryParse(text, out var value));
            // On failure the out value equals default(LengthValue).
            Assert.Equal(default(LengthValue).Value, value.Value);
            Assert.Throws<FormatException>(() => LengthValue.Parse(text, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void Text_follows_the_culture()
        {
            var german = CultureInfo.GetCultureInfo("de-DE");

            // de-DE reads and writes a comma as the decimal separator. The formatted text puts no
            // space before the unit.
            Assert.Equal(1.5, LengthValue.Parse("1,5mm", german).Value, 12);
            Assert.Equal("1,5mm", new LengthValue(1.5, LengthUnit.Millimeter).ToString(german));
        }

        [Fact]
        public void Invariant_as_is_text_round_trips()
        {
            var value = new LengthValue(1, LengthUnit.Millimeter).ConvertTo(LengthUnit.Mil);
            var text = value.ToInvariantAsIsString();

            // Every digit of the double is written, so parsing the text returns exactly the same
            // value.
            Assert.Equal("39.37007874015748mil", text);
            Assert.Equal(value.Value, LengthValue.Parse(text, CultureInfo.InvariantCulture, null).Value);
            // Zero resistance is written with the unit text "Ohm".
            Assert.Equal("0Ohm", ElectricResistanceValue.Zero.ToInvariantAsIsString());
        }

        [Fact]
        public void Preferences_choose_unit_and_rounding()
        {
            // With auto precision, 1/3 mm shows five decimals and 1/3 mil shows three. 0.00001 mm
            // is kept instead of being rounded to zero.
            var asIs = DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
            Assert.Equal("0.33333mm", new LengthValue(1.0 / 3.0, LengthUnit.Millimeter).ToString(null, asIs));
            Assert.Equal("0.333mil", new LengthValue(1.0 / 3.0).ToString(null, asIs));
            Assert.Equal("0.00001mm", new LengthValue(0.00001, LengthUnit.Millimeter).ToString(null, asIs));

            var inMils = DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
            // Adding a Length preference turns millimetres into mils. The true argument below goes
            // with the space between number and unit in the expected text.
            inMils.UnitPreferences.Add(new DimUnitPreferences(Dimension.Length, false, LengthUnit.Mil, UnitSystem.Imperial));
            Assert.Equal("39.37 mil", new LengthValue(1, LengthUnit.Millimeter).ToString(null, inMils, true));

            // The engineering profile picks the unit: 2000 V becomes 2kV, 0.005 A becomes 5mA, and
            // 0.5 in becomes 500mil.
            var auto = DimPreferences.CreateAutoUnitPreferences(profile: DimProfile.Engineering);
            Assert.Equal("2kV", new ElectricVoltageValue(2000).ToString(null, auto));
            Assert.Equal("5mA", new ElectricCurrentValue(0.005).ToString(null, auto));
            Assert.Equal("500mil", new LengthValue(0.5, LengthUnit.Inch).ToString(null, auto));
        }

        [Fact]
        public void ND_format_leaves_the_unit_out()
        {
            // "ND" writes the number alone. A null format keeps the unit.
            Assert.Equal("5", new TimePicosecondValue(5).ToString("ND", false));
            Assert.Equal("5ps", new TimePicosecondValue(5).ToString(null, false));
        }

        [Fact]
        public void DimValue_reads_the_dimension_from_the_unit_and_casts_back()
        {
            // The "nH" suffix sets the dimension. Value × 1e9 being 3.6 means Value holds 3.6e-9,
            // in henries.
            var value = DimValue.Parse("3.6nH");

            Assert.Equal(Dimension.ElectricInductance, value.DimUnitId.Dimension);
            Assert.Equal(3.6, value.Value * 1e9, 9);
            // A millimetre text fails when mass is asked for.
            Assert.False(DimValue.TryParse("5 mm", Dimension.Mass, out _));
            // A bare number takes the unit given to TryParse.
            Assert.True(DimValue.TryParse("5", LengthUnit.Millimeter, out var bare));
            Assert.Equal(5.0, ((LengthValue)bare).ConvertTo(LengthUnit.Millimeter).Value);
            // An inductance cannot be cast to LengthValue and throws InvalidCastException.
            Assert.Throws<InvalidCastException>(() => (LengthValue)value);
        }
    }
}
