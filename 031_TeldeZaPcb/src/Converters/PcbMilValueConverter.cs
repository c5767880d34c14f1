/*
 * Formats a length stored in mils in the unit the comparison context asks for, converting to
 * millimeters when needed and rounding to four decimals.
 */
using System;

using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type double representing distances in mils.
    /// </summary>
    internal class PcbMilValueConverter : PcbValueConverter<double>
    {
        /// <inheritdoc/>
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // Stays empty when the context unit matches neither case below; the number is then
            // printed bare and unconverted.
            string lengthUnit = string.Empty;

            switch (context.LengthUnit)
            {
                case LengthUnit.Mils:
                    lengthUnit = "mil";
                    break;

                case LengthUnit.Millimeters:
                    lengthUnit = "mm";
                    value = MathHelper.MilToMillimeters(value);
                    break;
            }

            return MathHelper.ToStringRounded(Math.Round(value, 4), 4) + lengthUnit;
        }
    }
}
