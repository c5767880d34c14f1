/*
 * Builds name, type and value records for search parameters from three sources: plain text values,
 * a real number plus unit, or typed and dynamic parameters read by index from an IEDM_SearchItem.
 * Validity is layered: a name makes the record valid, a non-empty type makes it typed, and a
 * RealValue other than NaN makes it real. Only typed records read a real value, and only real ones
 * pass through the shared converter, which may replace the display text. ToEDMParameter turns the
 * record into an EDM_Parameter, copying the typed fields only when a type is present.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using System;
using System.Globalization;
using System.Linq;
using VaultExplorer.Common.Entities.SDK;
using DXP;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    public class SearchParameterInfo
    {
        /// <summary>
        /// Fields with these exact names are read as OLE Automation date numbers even when their
        /// DataType is not Date.
        /// </summary>
        static private readonly string[] OaDateFields = ["SubmitDate", "ReleaseDate"];
        /// <summary>
        /// Created once when the type initialises; CreateTyped and CreateDynamic create it again
        /// through ??= if it is null, so it stays shared between calls.
        /// </summary>
        static IParameterValueConvertorFactory valueConverter = EDP.Utils.CreateEDMS_ParameterValueConvertorFactory();


        /// <summary>
        /// Trims the text, and for Date fields or names in OaDateFields tries to read it as an OA
        /// date number; on success the text becomes local time formatted in the current culture,
        /// otherwise the trimmed text is kept. The name is matched before trimming and
        /// case-sensitively. A null name, value or type becomes an empty string.
        /// </summary>
        public static SearchParameterInfo CreateSimple(string name, ParameterValue parameterValue, string type = null)
        {
            var value = parameterValue?.TextValue?.Trim() ?? string.Empty;
            if (parameterValue?.DataType == DtoFieldType.Date || OaDateFields.Contains(name))
            {
                if (TryParseOaDateTime(value, out var date))
                {
                    // FromOADate gives an Unspecified kind, which ToLocalTime treats as UTC, so
                    // the shown time is moved by the local offset.
                    value = date.ToLocalTime().ToString(CultureInfo.CurrentCulture);
                }
            }

            return new SearchParameterInfo {
                Name = name?.Trim() ?? string.Empty,
                Value = value,
                Type = type?.Trim() ?? string.Empty
            };
        }

        /// <summary>
        /// Reads the text as a number under the invariant culture with any number style, then as an
        /// OA date, whose whole part counts days and whose fraction is the time of day, so 0.5 in
        /// the fraction is noon. On either failure it returns false and date stays
        /// DateTime.MinValue.
        /// </summary>
        public static bool TryParseOaDateTime(string value, out DateTime date)
        {
            date = DateTime.MinValue;

            if (!double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out var val))
            {
                return false;
            }

            try
            {
                // FromOADate throws ArgumentException when the number is outside the range it can
                // represent; that case is reported as failure, not rethrown.
                date = DateTime.FromOADate(val);
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Formats realValue for its unit through the preferences, falling back to the given text
        /// when there is no unit or no case for it, and to an empty string if that is null. Type
        /// gets the identifier string for the unit, and IsSystem stays false.
        /// </summary>
        public static SearchParameterInfo CreateTyped(string name, string value, ParameterType? unit, double realValue, IDimPreferences preferences)
        {
            return new SearchParameterInfo {
                Name = name?.Trim() ?? string.Empty,
                Value = ConvertToDisplayValue(realValue, unit, value, preferences) ?? string.Empty,
                Type = ConvertToParameterType(unit),
                RealValue = realValue
            };
        }

        /// <summary>
        /// Name, value and type are read and trimmed first; the real value and system flag are read
        /// only when a type is present. If the real value is not NaN, the converter may rewrite
        /// Value through its ref argument; when it is null or returns false, the item's own text is
        /// kept.
        /// </summary>
        public static SearchParameterInfo CreateTyped(IEDM_SearchItem item, int itemParamIndex)
        {
            var result = new SearchParameterInfo {
                Name = item.GetTypedParameterName(itemParamIndex)?.Trim() ?? string.Empty,
                Value = item.GetTypedParameterValue(itemParamIndex)?.Trim() ?? string.Empty,
                Type = item.GetTypedParameterType(itemParamIndex)?.Trim() ?? string.Empty
            };

            // An untyped parameter keeps RealValue at NaN and IsSystem false, so it never reaches
            // the converter.
            if (result.IsTypedValid)
            {
                result.RealValue = item.GetTypedParameterRealValue(itemParamIndex);
                result.IsSystem = item.GetIsSystemParameter(itemParamIndex);
                
                if (result.IsRealValid)
                {
                    var converter = valueConverter ??= EDP.Utils.CreateEDMS_ParameterValueConvertorFactory();
                    var value = result.Value;
                    if (converter?.TryParseRealValue(result.RealValue, result.Type, ref value) ?? false)
                    {
                        result.Value = value ?? string.Empty;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Works like the item-based CreateTyped but reads the dynamic accessors, and never sets
        /// IsSystem, so it stays false.
        /// </summary>
        public static SearchParameterInfo CreateDynamic(IEDM_SearchItem item, int itemParamIndex)
        {
            var result = new SearchParameterInfo {
                Name = item.GetDynamicParameterName(itemParamIndex)?.Trim() ?? string.Empty,
                Value = item.GetDynamicParameterValue(itemParamIndex)?.Trim() ?? string.Empty,
                Type = item.GetDynamicParameterType(itemParamIndex)?.Trim() ?? string.Empty
            };

            if (result.IsTypedValid)
            {
                result.RealValue = item.GetDynamicParameterRealValue(itemParamIndex);
                
                if (result.IsRealValid)
                {
                    var converter = valueConverter ??= EDP.Utils.CreateEDMS_ParameterValueConvertorFactory();
                    var value = result.Value;
                    if (converter?.TryParseRealValue(result.RealValue, result.Type, ref value) ?? false)
                    {
                        result.Value = value ?? string.Empty;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// realValue is taken as a base-unit amount for each case, such as volts, amperes, ohms,
        /// hertz, kelvin, metres or seconds, percent for Relative and dB for GainDBPower, and it is
        /// formatted through preferences. Resistance and ElectricResistance both format as ohms;
        /// any other unit returns defaultValue.
        /// </summary>
        static string ConvertToDisplayValue(double realValue, ParameterType? unit, string defaultValue, IDimPreferences preferences)
        {
            if (unit.HasValue)
            {
                switch (unit.Value)
                {
                    case ParameterType.ElectricVoltage:
                        return new ElectricVoltageValue(realValue, ElectricVoltageUnit.DimSIVoltUnits).ToString(null, preferences);
                    case ParameterType.ElectricCurrent:
                        return new ElectricCurrentValue(realValue, ElectricCurrentUnit.DimSIAmpereUnits).ToString(null, preferences);
                    case ParameterType.ElectricResistance:
                        return new ElectricResistanceValue(realValue, ElectricResistanceUnit.DimSIOhmUnits).ToString(null, preferences);
                    case ParameterType.ElectricConductance:

                        return new ElectricConductanceValue(realValue, ElectricConductanceUnit.DimSISiemensUnits).ToString(null, preferences);
                    case ParameterType.ElectricCapacitance:
                        return new ElectricCapacitanceValue(realValue, ElectricCapacitanceUnit.DimSIFaradUnits).ToString(null, preferences);
                    case ParameterType.ElectricCharge:
                        return new ElectricChargeValue(realValue, ElectricChargeUnit.DimSICoulombUnits).ToString(null, preferences);
                    case ParameterType.ElectricInductance:
                        return new ElectricInductanceValue(realValue, ElectricInductanceUnit.DimSIHenryUnits).ToString(null, preferences);
                    case ParameterType.Power:
                        return new PowerValue(realValue, PowerUnit.DimSIWattUnits).ToString(null, preferences);
                    case ParameterType.Resistance:
                        return new ElectricResistanceValue(realValue, ElectricResistanceUnit.DimSIOhmUnits).ToString(null, preferences);
                    case ParameterType.Frequency:
                        return new FrequencyValue(realValue, FrequencyUnit.DimSIHertzUnits).ToString(null, preferences);
                    case ParameterType.Temperature:
                        return new TemperatureValue(realValue, TemperatureUnit.DimUnitKelvin).ToString(null, preferences);
                    case ParameterType.GainDBPower:
                        return new DecibelValue(realValue, DecibelUnit.DimSIdBUnits).ToString(null, preferences);
                    case ParameterType.Relative:
                        return new RelativeValue(realValue, RelativeUnit.DimUnitPercent).ToString(null, preferences);
                    case ParameterType.DistanceLength:
                        return new LengthValue(realValue, LengthUnit.DimSIMeterUnits).ToString(null, preferences);
                    case ParameterType.Mass:
                        return new MassValue(realValue, MassUnit.DimSIKilogramUnits).ToString(null, preferences);
                    case ParameterType.Time:
                        return new TimeValue(realValue, TimeUnit.DimSISecondUnits).ToString(null, preferences);
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Maps a unit to a fixed identifier string stored as the parameter's Type. Units without a
        /// case here, including Resistance and ElectricConductance, and a null unit all get the
        /// fallback identifier.
        /// </summary>
        static string ConvertToParameterType(ParameterType? unit)
        {
            if (unit.HasValue)
            {
                switch (unit.Value)
                {
                    case ParameterType.ElectricVoltage:
                        return "28379228-D94F-4F3B-8038-3FE85C36E292";
                    case ParameterType.ElectricCurrent:
                        return "BC2897DA-2143-4E76-8318-50A159276C56";
                    case ParameterType.ElectricResistance:
                        return "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50";
                    case ParameterType.ElectricCapacitance:
                        return "0629FA77-BB3E-4045-91F0-CC1164D3D0AA";
                    case ParameterType.ElectricInductance:
                        return "DDF49AC0-734C-4C3E-82A9-0D5109AF02FB";
                    case ParameterType.Power:
                        return "A40E567D-1324-4823-8379-FB7E896E18B9";
                    case ParameterType.Frequency:
                        return "F4CAEC49-EE33-46C9-AF4A-260721F7AA26";
                    case ParameterType.Temperature:
                        return "AB1C0C5E-0234-4A88-9ADD-184638343C79";
                    case ParameterType.GainDBPower:
                        return "5A9430B6-0CEE-4421-9B4D-C4D85138E548";
                    case ParameterType.Relative:
                        return "935791AE-95D8-4D5E-B810-E9B66A56E5A5";
                    case ParameterType.DistanceLength:
                        return "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E";
                    case ParameterType.Mass:
                        return "53176ED9-426D-47B6-A321-17B6CBE8A274";
                    case ParameterType.Time:
                        return "9235072D-7541-4D79-BF65-C15ECBB62700";
                }
            }
            return "4884412E-AAD1-4E69-922A-23C1C75250B1";
        }

        public string Name { get; private set; }
        public string Type { get; private set; }
        public string Value { get; private set; }
        /// <summary>
        /// NaN marks that there is no real value; IsRealValid relies on this.
        /// </summary>
        public double RealValue { get; private set; } = double.NaN;
        public bool IsSystem { get; private set; } = false;

        /// <summary>
        /// Each check builds on the one before: typed implies valid, and real implies typed.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(Name);
        public bool IsTypedValid => IsValid && !string.IsNullOrEmpty(Type);
        public bool IsRealValid => IsTypedValid && !double.IsNaN(RealValue);

        /// <summary>
        /// A typed parameter still copies RealValue when it is NaN, since only IsTypedValid is
        /// checked here.
        /// </summary>
        public EDM_Parameter ToEDMParameter()
        {
            var result = new EDM_Parameter(Name, Value);

            if (IsTypedValid)
            {
                result.SetParameterType(Type);
                result.SetParameterRealValue(RealValue);
                result.SetIsSystemParameter(IsSystem);
            }

            return result;
        }

        public override string ToString()
        {
            // The numbers use the current culture, so the text differs between locales.
            return $"SearchParameterInfo(Name:{Name}, Type:{Type}, Value:{Value}, IsSys:{IsSystem.ToString()}, RValue:{RealValue.ToString()})";
        }
    }
}
