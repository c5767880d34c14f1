/*
 * Extension helpers that convert values between the module's types and the SDK's COM-facing types
 * in both directions. GUIDs travel as strings, and enums are matched by member name with optional
 * prefixes. Physical quantities travel either as plain doubles in a fixed unit or as a value plus
 * an SDK unit code. Nullable values are carried as a struct with HasValue and Value. Import
 * helpers named NotNull ignore HasValue, and unit codes the SDK does not know fall back to a
 * default unit.
 */
namespace Melnotro.LayerStackManager.Module.Sdk
{
    using Melnotro.Data.Dimensional;
    using Melnotro.ImpedanceCalculator;
    using Rt_LayerStackManager.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dimension = Melnotro.Data.Dimensional.Dimension;

    internal static class SdkUtils
    {
        #region Value types to string

        /// <summary>
        /// Format "B" gives the 32 hex digits in hyphenated groups wrapped in braces; ImportGuid
        /// accepts this form back.
        /// </summary>
        public static string ExportGuid(this Guid guid)
        {
            return guid.ToString("B");
        }

        /// <summary>
        /// A missing Guid gives a null string, not an empty one.
        /// </summary>
        public static string ExportGuid(this Guid? guid)
        {
            return guid?.ToString("B");
        }

        /// <summary>
        /// Guid.Parse accepts several layouts besides "B", and throws on null or malformed text.
        /// </summary>
        public static Guid ImportGuid(this string s)
        {
            return Guid.Parse(s);
        }

        /// <summary>
        /// Only null or empty text means no id; whitespace or malformed text still reaches
        /// Guid.Parse and throws.
        /// </summary>
        public static Guid? ImportGuidOrNull(this string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            return Guid.Parse(s);
        }


        public static string ExportDimension(this Dimension dimension)
        {
            return dimension.ToString();
        }

        public static string ExportDimension(this Dimension? dimension)
        {
            return dimension?.ToString();
        }

        /// <summary>
        /// Matching is case-insensitive; an unknown name throws ArgumentException, while a numeric
        /// string parses to that number even when no member has it.
        /// </summary>
        public static Dimension? ImportDimensionOrNull(this string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            return (Dimension)Enum.Parse(typeof(Dimension), s, true);
        }


        /// <summary>
        /// For a null input, Value is set to 0 so the struct is fully defined, and readers must
        /// check HasValue first.
        /// </summary>
        public static TLsmSdkNullableDouble ExportNullable(this double? value)
        {
            return new TLsmSdkNullableDouble
            {
                HasValue = value != null,
                Value = value ?? 0
            };
        }

        /// <summary>
        /// When HasValue is false, Value is ignored and null is returned.
        /// </summary>
        public static double? ImportNullable(this TLsmSdkNullableDouble value)
        {
            return value.HasValue ? value.Value : (double?) null;
        }

        #endregion

        #region Complex Types to Sdk-Types

        /// <summary>
        /// Each component is converted to the fixed unit named in its SDK field before export.
        /// </summary>
        public static TLsmSdkTLElectricParams ExportTLElectricParams(this TLElectricParameters electricParameters)
        {
            var result = new TLsmSdkTLElectricParams();

            // The parentheses end the null-conditional chain, so ExportNullable still runs when Z
            // is null and yields HasValue false rather than the whole expression becoming null.
            result.Z_ohm = (electricParameters.Z?.ConvertTo(ElectricResistanceUnit.Ohm).Value).ExportNullable();
            result.Ze_ohm = (electricParameters.Ze?.ConvertTo(ElectricResistanceUnit.Ohm).Value).ExportNullable();
            result.Zo_ohm = (electricParameters.Zo?.ConvertTo(ElectricResistanceUnit.Ohm).Value).ExportNullable();
            result.TP_ns_per_m = (electricParameters.TP?.ConvertTo(PropagationDelayUnit.Nanosecond).Value).ExportNullable();
            result.L_nH_per_m = (electricParameters.L?.ConvertTo(ElectricInductancePerUnitLengthUnit.Nanohenry).Value).ExportNullable();
            result.C_pF_per_m = (electricParameters.C?.ConvertTo(ElectricCapacitancePerUnitLengthUnit.Picofarad).Value).ExportNullable();

            return result;
        }

        #endregion

        #region Complex Types to SDK Types

        /// <summary>
        /// All three ids are written in brace format, so ImportTransmissionLineId can read them
        /// back.
        /// </summary>
        public static TLsmSdkTLId ExportTransmissionLineId(this TransmissionLineId tlid)
        {
            return new TLsmSdkTLId
            {
                ProfileId = tlid.ProfileId.ExportGuid(),
                LayerId = tlid.LayerId.ExportGuid(),
                StackId = tlid.StackId.ExportGuid()
            };
        }

        /// <summary>
        /// Any of the three strings that is null or malformed makes Guid.Parse throw, so no partly
        /// filled id is returned.
        /// </summary>
        public static TransmissionLineId ImportTransmissionLineId(this TLsmSdkTLId tlid)
        {
            return new TransmissionLineId
            {
                ProfileId = tlid.ProfileId.ImportGuid(),
                LayerId = tlid.LayerId.ImportGuid(),
                StackId = tlid.StackId.ImportGuid()
            };
        }

        #endregion

        #region Enums

        /// <summary>
        /// Converts by member name, not by numeric value. For example, with sourcePrefix "A_" and
        /// targetPrefix "T_", a source printing "A_Foo" is cut to "Foo" and parsed as "T_Foo",
        /// case-insensitively. A source prefix that does not match is left in place, and a target
        /// name that does not exist makes Enum.Parse throw.
        /// </summary>
        public static TTarget ConvertEnum<TSource, TTarget>(this TSource source, string sourcePrefix = null, string targetPrefix = null)
            where TTarget : struct where TSource : struct
        {
            var textSource = source.ToString();
            if (!string.IsNullOrEmpty(sourcePrefix) && textSource.StartsWith(sourcePrefix))
                textSource = textSource.Remove(0, sourcePrefix.Length);

            // With no target prefix, a numeric ToString result, such as that of an unnamed value,
            // parses even if the target enum has no such member.
            if(string.IsNullOrEmpty(targetPrefix))
                return (TTarget)Enum.Parse(typeof(TTarget), textSource, true);

            return (TTarget)Enum.Parse(typeof(TTarget), targetPrefix + textSource, true);
        }

        #endregion

        /// <summary>
        /// Returns the names, comma-separated with no spaces, of every non-generic interface the
        /// type implements that derives from IXLibObject, excluding IXLibObject itself, or an empty
        /// string if there are none. The order follows GetInterfaces, which does not promise any
        /// order.
        /// </summary>
        public static string GetSupportedXLibInterfaces(this Type type)
        {
            var result = from x in type.GetInterfaces()
                where !x.IsGenericType 
                      && x != typeof(RT_XLibrariesInterfaces.IXLibObject) 
                      && typeof(RT_XLibrariesInterfaces.IXLibObject).IsAssignableFrom(x)
                      select x;

            return string.Join(",", result.Select(x => x.Name));            
        }

        public static TLsmSdkNullableDouble ExportNullable(this double value)
        {
            return new TLsmSdkNullableDouble
            {
                HasValue = true,
                Value = value,
            };
        }

        /// <summary>
        /// Sentinel for an absent value, the same shape ExportNullable gives for null.
        /// </summary>
        public static TLsmSdkNullableDouble ExportNoValue()
        {
            return new TLsmSdkNullableDouble
            {
                HasValue = false,
                Value = 0,
            };
        }

        public static TLsmSdkLengthValue ExportNoLengthValue()
        {
            return new TLsmSdkLengthValue
            {
                HasValue = false,
                Value = 0,
                LengthUnit = TLsmSdkLengthUnit.LsmSdkLengthUnit_None,
            };
        }

        /// <summary>
        /// Units not listed here export as LsmSdkLengthUnit_None, losing the unit.
        /// </summary>
        public static TLsmSdkLengthUnit LengthUnitToSdkLengthUnit(LengthUnit value)
        {
            switch (value)
            {
                case LengthUnit.Meter:
                    return TLsmSdkLengthUnit.LsmSdkLengthUnit_Meter;
                case LengthUnit.Millimeter:
                    return TLsmSdkLengthUnit.LsmSdkLengthUnit_Millimeter;
                case LengthUnit.Centimeter:
                    return TLsmSdkLengthUnit.LsmSdkLengthUnit_Centimeter;
                case LengthUnit.Mil:
                    return TLsmSdkLengthUnit.LsmSdkLengthUnit_Mil;
                case LengthUnit.Inch:
                    return TLsmSdkLengthUnit.LsmSdkLengthUnit_Inch;
                default:
                    return TLsmSdkLengthUnit.LsmSdkLengthUnit_None;
            }
        }
      
        /// <summary>
        /// None and unknown codes both import as Mil, so a value exported with an unlisted unit
        /// comes back in mils. For example, 2 in such a unit goes out as (2, None) and returns as 2
        /// mil.
        /// </summary>
        public static LengthUnit SdkLengthUnitToLengthUnit(TLsmSdkLengthUnit value)
        {
            switch (value)
            {
                case TLsmSdkLengthUnit.LsmSdkLengthUnit_Meter:
                    return LengthUnit.Meter;
                case TLsmSdkLengthUnit.LsmSdkLengthUnit_Millimeter:
                    return LengthUnit.Millimeter;
                case TLsmSdkLengthUnit.LsmSdkLengthUnit_Centimeter:
                    return LengthUnit.Centimeter;
                case TLsmSdkLengthUnit.LsmSdkLengthUnit_Mil:
                    return LengthUnit.Mil;
                case TLsmSdkLengthUnit.LsmSdkLengthUnit_Inch:
                    return LengthUnit.Inch;
                case TLsmSdkLengthUnit.LsmSdkLengthUnit_None:
                    return LengthUnit.Mil;
                default:
                    return LengthUnit.Mil;
            }
        }

        /// <summary>
        /// Unlike the millimetre getters in the adapters, the value keeps its own unit: 5 mil goes
        /// out as Value 5 with LsmSdkLengthUnit_Mil.
        /// </summary>
        public static TLsmSdkLengthValue ExportLengthValue(this LengthValue? value)
        {
            return new TLsmSdkLengthValue
            {
                HasValue = value != null,
                Value = value != null ? value.Value.Value : 0,
                LengthUnit = value != null ? LengthUnitToSdkLengthUnit(value.Value.Unit) : TLsmSdkLengthUnit.LsmSdkLengthUnit_None,
            };
        }

        public static TLsmSdkLengthValue ExportLengthValue(this LengthValue value)
        {
            return new TLsmSdkLengthValue
            {
                HasValue = true,
                Value = value.Value,
                LengthUnit = LengthUnitToSdkLengthUnit(value.Unit),
            };
        }

        /// <summary>
        /// An SDK value without HasValue becomes null whatever its Value and unit hold.
        /// </summary>
        public static LengthValue? ImportLengthValue(this TLsmSdkLengthValue value)
        {
            return (value.HasValue ? new LengthValue(value.Value, SdkLengthUnitToLengthUnit(value.LengthUnit)) : (LengthValue?)null);
        }

        /// <summary>
        /// HasValue is ignored, so the result of ExportNoLengthValue (0, None) imports as 0 mil.
        /// </summary>
        public static LengthValue ImportLengthValueNotNull(this TLsmSdkLengthValue value)
        {
            return new LengthValue(value.Value, SdkLengthUnitToLengthUnit(value.LengthUnit));
        }



        /// <summary>
        /// Exported in DimensionlessUnit.Unity so that ImportDimensionlessValue, which assumes
        /// Unity, reads the same number back.
        /// </summary>
        public static TLsmSdkNullableDouble ExportDimensionlessValue(this DimensionlessValue? value)
        {
            return new TLsmSdkNullableDouble
            {
                HasValue = value != null,
                Value = value != null ? value.Value.ConvertTo(DimensionlessUnit.Unity).Value : 0,
            };
        }

        public static TLsmSdkNullableDouble ExportDimensionlessValue(this DimensionlessValue value)
        {
            return new TLsmSdkNullableDouble
            {
                HasValue = true,
                Value = value.ConvertTo(DimensionlessUnit.Unity).Value,
            };
        }

        public static DimensionlessValue? ImportDimensionlessValue(this TLsmSdkNullableDouble value)
        {
            return (value.HasValue ? new DimensionlessValue(value.Value, DimensionlessUnit.Unity) : (DimensionlessValue?)null);
        }

        /// <summary>
        /// HasValue is ignored, so an absent value imports as 0 in Unity.
        /// </summary>
        public static DimensionlessValue ImportDimensionlessValueNotNull(this TLsmSdkNullableDouble value)
        {
            return new DimensionlessValue(value.Value, DimensionlessUnit.Unity);
        }



        /// <summary>
        /// Units not listed here export as LsmSdkMassUnit_None.
        /// </summary>
        public static TLsmSdkMassUnit MassUnitToSdkMassUnit(MassUnit value)
        {
            switch (value)
            {
                case MassUnit.Kilogram:
                    return TLsmSdkMassUnit.LsmSdkMassUnit_Kilogram;
                case MassUnit.Gram:
                    return TLsmSdkMassUnit.LsmSdkMassUnit_Gram;
                case MassUnit.Pound:
                    return TLsmSdkMassUnit.LsmSdkMassUnit_Pound;
                case MassUnit.Ounce:
                    return TLsmSdkMassUnit.LsmSdkMassUnit_Ounce;
                case MassUnit.Milligram:
                    return TLsmSdkMassUnit.LsmSdkMassUnit_Milligram;
                case MassUnit.Microgram:
                    return TLsmSdkMassUnit.LsmSdkMassUnit_Microgram;
                case MassUnit.Nanogram:
                    return TLsmSdkMassUnit.LsmSdkMassUnit_Nanogram;
                default:
                    return TLsmSdkMassUnit.LsmSdkMassUnit_None;
            }
        }
      
        /// <summary>
        /// None and unknown codes both fall through to Gram, so a mass exported with an unlisted
        /// unit comes back in grams.
        /// </summary>
        public static MassUnit SdkMassUnitToMassUnit(TLsmSdkMassUnit value)
        {
            switch (value)
            {
                case TLsmSdkMassUnit.LsmSdkMassUnit_Kilogram:
                    return MassUnit.Kilogram;
                case TLsmSdkMassUnit.LsmSdkMassUnit_Gram:
                    return MassUnit.Gram;
                case TLsmSdkMassUnit.LsmSdkMassUnit_Pound:
                    return MassUnit.Pound;
                case TLsmSdkMassUnit.LsmSdkMassUnit_Ounce:
                    return MassUnit.Ounce;
                case TLsmSdkMassUnit.LsmSdkMassUnit_Milligram:
                    return MassUnit.Milligram;
                case TLsmSdkMassUnit.LsmSdkMassUnit_Microgram:
                    return MassUnit.Microgram;
                case TLsmSdkMassUnit.LsmSdkMassUnit_Nanogram:
                    return MassUnit.Nanogram;
                default:
                    return MassUnit.Gram;
            }
        }

        public static TLsmSdkMassValue ExportMassValue(this MassValue? value)
        {
            return new TLsmSdkMassValue
            {
                HasValue = value != null,
                Value = value != null ? value.Value.Value : 0,
                MassUnit = value != null ? MassUnitToSdkMassUnit(value.Value.Unit) : TLsmSdkMassUnit.LsmSdkMassUnit_None,
            };
        }

        public static TLsmSdkMassValue ExportMassValue(this MassValue value)
        {
            return new TLsmSdkMassValue
            {
                HasValue = true,
                Value = value.Value,
                MassUnit = MassUnitToSdkMassUnit(value.Unit),
            };
        }

        public static MassValue? ImportMassValue(this TLsmSdkMassValue value)
        {
            return (value.HasValue ? new MassValue(value.Value, SdkMassUnitToMassUnit(value.MassUnit)) : (MassValue?)null);
        }

        /// <summary>
        /// HasValue is ignored, so an absent mass (Value 0, None) imports as 0 g.
        /// </summary>
        public static MassValue ImportMassValueNotNull(this TLsmSdkMassValue value)
        {
            return new MassValue(value.Value, SdkMassUnitToMassUnit(value.MassUnit));
        }

    }
}
