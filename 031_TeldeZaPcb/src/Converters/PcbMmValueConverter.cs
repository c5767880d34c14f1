/*
 * Formats a length stored in millimeters, converting to mils when the context asks for them, and
 * rounds to four decimals before appending the unit.
 */
using System;

using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// Converter of PCB values representing distances in millimeters.
    /// </summary>
    internal class PcbMmValueConverter : PcbValueConverter<double>
    {
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // Any other context unit leaves this empty and the value unconverted, so the number is
            // printed with no suffix.
            string lengthUnit = string.Empty;

            switch (context.LengthUnit)
            {
                case LengthUnit.Mils:
                    lengthUnit = "mil";
                    value = MathHelper.MillimetersToMil(value);
                    break;

                case LengthUnit.Millimeters:
                    lengthUnit = "mm";
                    break;
            }

            return MathHelper.ToStringRounded(Math.Round(value, 4), 4) + lengthUnit;
        }
    }
}
