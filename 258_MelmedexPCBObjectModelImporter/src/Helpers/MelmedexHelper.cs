/*
 * Turns EDB length strings and Value objects into mils and classifies padstacks. Each string is
 * trimmed, lower-cased, split into a number and a unit suffix, then parsed with the invariant
 * culture. A Value goes through its ToString text. OriginX and OriginY are static state shared by
 * every caller, so they must be set before the X and Y conversions run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using Melmedex.Ansoft.Edb.Cell.Primitive;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Utility;

namespace Melmedex.PCBObjectModel.Importer.Helpers
{
    internal static class MelmedexHelper
    {
        public static double OriginX { get; set; }
        public static double OriginY { get; set; }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double MelmedexStrToMil(this string v)
        {
            // Null or blank text returns 0, and so does text that fails to parse, so a bad value
            // reads as a zero length instead of throwing.
            var s = v?.Trim()?.ToLowerInvariant();
            if (string.IsNullOrEmpty(s))
                return 0;

            LengthUnit unit;
            string strVal = null;
            if (s.EndsWith("mil"))
            {
                strVal = s.Substring(0, s.Length - 3);
                unit = LengthUnit.Mils;
            }
            else if (s.EndsWith("mm"))
            {
                strVal = s.Substring(0, s.Length - 2);
                unit = LengthUnit.Millimeters;
            }
            else
            {
                // Text without a mil or mm suffix counts as meters, so "0.001" gives 0.001 × 1000
                // / 0.0254 ≈ 39.37 mil, while "10mm" gives about 393.7 mil.
                strVal = s;
                unit = LengthUnit.Meters;
            }

            // Replaces the current culture's decimal separator with a dot so that invariant
            // parsing accepts text such as "1,5" on a comma culture.
            strVal = strVal?.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            if (!double.TryParse(strVal, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                return 0;

            switch (unit)
            {
                case LengthUnit.Mils:
                    return d;
                case LengthUnit.Millimeters:
                    return MathHelper.MillimetersToMil(d);
                case LengthUnit.Meters:
                    return MathHelper.MetersToMil(d);
                default:
                    return 0;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double MelmedexValueToMil(this Value value) => value.ToString().MelmedexStrToMil();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double MelmedexValueToMilX(this Value value) => value.MelmedexValueToMil() + OriginX;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double MelmedexValueToMilY(this Value value) => value.MelmedexValueToMil() + OriginY;

        /// <summary>
        /// Counts an instance as a via only if it has no owning component and its name begins with
        /// "via" in any letter case.
        /// </summary>
        public static bool IsVia(this PadstackInstance padstackInstance)
            => padstackInstance.GetComponent().IsNull()
            && padstackInstance.GetName().StartsWith("via", StringComparison.InvariantCultureIgnoreCase);

        public static bool HasHole(this PadstackDefData padstackDefData)
        {
            // A hole needs a geometry type other than NoGeometry and at least one hole parameter.
            padstackDefData.GetHoleParametersValue(out var holeType, out IList<Value> holeParameters, out _, out _, out _);

            return holeType != PadGeometryType.NoGeometry && holeParameters.Count > 0;
        }
    }
}
