/*
 * Builds the display text for a harness wire's color by joining the texts of its "Color",
 * "Secondary Color" and "Tertiary Color" parameters with '/'. The two public entry points differ
 * only in where the primary parameter comes from: the display override is handed it and answers
 * only for a parameter named "Color", while GetColorName(harnessWire) looks it up by name.
 */
using System;
using System.Text;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    internal static class HarnessWireParametersOverrides
    {
        public static string GetParameterDisplayStringOverride(ISchDataContainer harnessWire, ISchDataParameter parameter)
        {
            // Any parameter whose name doesn't match "Color" yields null rather than a string.
            return !"Color".EqualsIgnoreCase(parameter.GetName()) ? null : GetColorName(harnessWire, parameter);
        }

        public static string GetColorName(ISchDataContainer harnessWire)
        {
            var colorParameter = harnessWire.GetParameterByName("Color");
            // A wire with no "Color" parameter gives an empty string, even if it has secondary or
            // tertiary colors.
            return colorParameter != null ? GetColorName(harnessWire, colorParameter) : String.Empty;
        }

        /// <summary>
        /// Each extra color that is found adds '/' and its text, and a missing one adds nothing. So
        /// "RD" with only a tertiary "GN" gives "RD/GN", and a secondary that is present but has
        /// empty text gives "RD/".
        /// </summary>
        private static string GetColorName(ISchDataContainer harnessWire, ISchDataParameter colorParameter)
        {
            var builder = new StringBuilder();
            builder.Append(colorParameter.GetText());

            var secondaryColorParameter = harnessWire.GetParameterByName("Secondary Color");
            if (secondaryColorParameter != null)
            {
                builder.Append('/');
                builder.Append(secondaryColorParameter.GetText());
            }

            var tertiaryColorParameter = harnessWire.GetParameterByName("Tertiary Color");
            if (tertiaryColorParameter != null)
            {
                builder.Append('/');
                builder.Append(tertiaryColorParameter.GetText());
            }

            return builder.ToString();
        }
    }
}
