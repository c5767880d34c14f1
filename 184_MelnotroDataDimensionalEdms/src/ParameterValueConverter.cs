/*
 * Converts parameter values between display strings and stored doubles for a fixed set of
 * parameter type GUIDs, and reports which GUIDs it handles. Each public conversion method first
 * runs IsSupportedParameterType. It then treats one GUID as free text, one as a long integer and
 * one as an invariant-culture decimal. It sends every other supported GUID through DimValue, using
 * a default unit from MapParameterTypeToDefaultUnit. Both preference objects are built once in the
 * constructor and only read afterwards, and the support check must come before the unit lookup,
 * which throws on any GUID it lacks.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Rt_EDMS;

namespace Melnotro.Data.Dimensional.Edms;

[ComVisible(true)]
public class ParameterValueConverter : IParameterValueConvertorFactory
{
    /// <summary>
    /// Used by both IsValidateDisplayValue and TryParseDisplayValue with the same unit, so a string
    /// one accepts is also parsed by the other.
    /// </summary>
    private readonly DimPreferences parseDisplayValueSettings;
    /// <summary>
    /// Read only by the dimensional branch of TryParseRealValue, so parsing and formatting can
    /// apply different unit preferences.
    /// </summary>
    private readonly DimPreferences formatRealValueSettings;

    public ParameterValueConverter()
    {
        this.parseDisplayValueSettings = DimPreferences.CreateAsIsUnitPreferences(DimProfile.Basic);
        this.formatRealValueSettings = DimPreferences.CreateAutoUnitPreferences(profile: DimProfile.Engineering);
    }

    /// <summary>
    /// Runs the same checks as TryParseDisplayValue and discards the parsed value. It returns false
    /// for an unsupported type and true for an empty string, or for any content under the free-text
    /// GUID.
    /// </summary>
    public bool IsValidateDisplayValue(string argDisplayValue, string argParameterTypeGUID)
    {
        if (!this.IsSupportedParameterType(argParameterTypeGUID))
        {
            return false;
        }

        // Empty input counts as valid for every supported type, matching TryParseDisplayValue,
        // which maps it to NaN.
        if (string.IsNullOrEmpty(argDisplayValue))
        {
            return true;
        }

        if (this.IsSameParameterType(argParameterTypeGUID, "4884412E-AAD1-4E69-922A-23C1C75250B1"))
        {
            return true;
        }

        if (this.IsSameParameterType(argParameterTypeGUID, "6F39635D-A8CC-4EC1-8A99-FE0D04D36509"))
        {
            return this.IsValidIntegerValue(argDisplayValue);
        }

        if (this.IsSameParameterType(argParameterTypeGUID, "BB238706-CDD9-489D-B251-43667875C65A"))
        {
            return this.IsValidDecimalValue(argDisplayValue);
        }

        // The lookup does not throw here, because the support check has passed and each of the 28
        // supported GUIDs other than the three handled above has a unit case.
        var parameterDimUnitId = this.MapParameterTypeToDefaultUnit(argParameterTypeGUID);
        return DimValue.TryParse(argDisplayValue, null, this.parseDisplayValueSettings, parameterDimUnitId, out _);
    }

    /// <summary>
    /// On an unsupported type it writes NaN and returns false. On an integer parse failure it
    /// writes 0, because the failed long parse leaves tmp at 0. On a decimal parse failure it
    /// writes the 0 left by double.TryParse. On a dimensional parse failure argRealValue keeps the
    /// caller's value.
    /// </summary>
    public bool TryParseDisplayValue(string argDisplayValue, string argParameterTypeGUID, ref double argRealValue)
    {
        if (!this.IsSupportedParameterType(argParameterTypeGUID))
        {
            argRealValue = double.NaN;
            return false;
        }

        // NaN stands for "no value" here, and TryParseRealValue turns NaN back into an empty
        // string, so an empty entry survives a round trip.
        if (string.IsNullOrEmpty(argDisplayValue) || this.IsSameParameterType(argParameterTypeGUID, "4884412E-AAD1-4E69-922A-23C1C75250B1"))
        {
            argRealValue = double.NaN;
            return true;
        }

        if (this.IsSameParameterType(argParameterTypeGUID, "6F39635D-A8CC-4EC1-8A99-FE0D04D36509"))
        {
            // The long result is widened to double, so "42" yields 42.0 and returns true, while
            // "4.2" fails the integer parse and yields 0 with false.
            var res = this.TryParseIntegerValue(argDisplayValue, out var tmp);
            argRealValue = Convert.ToDouble(tmp);
            return res;
        }

        if (this.IsSameParameterType(argParameterTypeGUID, "BB238706-CDD9-489D-B251-43667875C65A"))
        {
            return this.TryParseDecimalValue(argDisplayValue, out argRealValue);
        }

        var parameterDimUnitId = this.MapParameterTypeToDefaultUnit(argParameterTypeGUID);
        var isParsed = DimValue.TryParse(argDisplayValue, null, this.parseDisplayValueSettings, parameterDimUnitId, out var dimValue);

        if (isParsed)
        {
            // Converting to the type's default unit means the stored double is expressed in that
            // unit rather than in whatever unit the parse produced.
            argRealValue = dimValue.ConvertTo(parameterDimUnitId).Value;
        }

        return isParsed;
    }

    /// <summary>
    /// Turns a stored double back into display text, the reverse of TryParseDisplayValue. It writes
    /// an empty string for an unsupported type (returning false), and also for NaN or the free-text
    /// GUID (returning true).
    /// </summary>
    public bool TryParseRealValue(double argRealValue, string argParameterTypeGUID, ref string argDisplayValue)
    {
        if (!this.IsSupportedParameterType(argParameterTypeGUID))
        {
            argDisplayValue = string.Empty;
            return false;
        }

        if (double.IsNaN(argRealValue) || this.IsSameParameterType(argParameterTypeGUID, "4884412E-AAD1-4E69-922A-23C1C75250B1"))
        {
            argDisplayValue = string.Empty;
            return true;
        }

        if (this.IsSameParameterType(argParameterTypeGUID, "6F39635D-A8CC-4EC1-8A99-FE0D04D36509"))
        {
            // The integer branch formats with the current culture, so 42.0 becomes "42". The
            // decimal branch below uses the invariant culture, so 2.5 becomes "2.5" whatever the
            // thread culture.
            argDisplayValue = argRealValue.ToString();
        }
        else if (this.IsSameParameterType(argParameterTypeGUID, "BB238706-CDD9-489D-B251-43667875C65A"))
        {
            argDisplayValue = argRealValue.ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            // Every supported GUID that reaches this branch has a unit case, so the lookup does
            // not throw.
            var parameterDimUnitId = this.MapParameterTypeToDefaultUnit(argParameterTypeGUID);
            var dimValue = new DimValue(argRealValue, parameterDimUnitId);
            // The value is taken to be in the type's default unit, and it is then written out with
            // the engineering auto-unit preferences rather than the parsing preferences.
            argDisplayValue = dimValue.ToString(null, this.formatRealValueSettings, false);
        }

        return true;
    }

    /// <summary>
    /// Null or empty returns false before any comparison. Otherwise the input is compared, ignoring
    /// case, against 31 GUIDs: the three special cases plus the 28 that have a default unit. A GUID
    /// added here without a unit case would make the conversion methods throw.
    /// </summary>
    public bool IsSupportedParameterType(string argParameterTypeGUID)
    {
        if (string.IsNullOrEmpty(argParameterTypeGUID))
        {
            return false;
        }

        return
            this.IsSameParameterType(argParameterTypeGUID, "4884412E-AAD1-4E69-922A-23C1C75250B1") ||
            this.IsSameParameterType(argParameterTypeGUID, "28379228-D94F-4F3B-8038-3FE85C36E292") ||
            this.IsSameParameterType(argParameterTypeGUID, "BC2897DA-2143-4E76-8318-50A159276C56") ||
            this.IsSameParameterType(argParameterTypeGUID, "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50") ||
            this.IsSameParameterType(argParameterTypeGUID, "082973D3-88CB-4C6D-8CC2-0F859D1DFF8C") ||
            this.IsSameParameterType(argParameterTypeGUID, "0629FA77-BB3E-4045-91F0-CC1164D3D0AA") ||
            this.IsSameParameterType(argParameterTypeGUID, "DE23CE7F-95E4-475E-85A6-1F1B632FCE41") ||
            this.IsSameParameterType(argParameterTypeGUID, "DDF49AC0-734C-4C3E-82A9-0D5109AF02FB") ||
            this.IsSameParameterType(argParameterTypeGUID, "A40E567D-1324-4823-8379-FB7E896E18B9") ||
            this.IsSameParameterType(argParameterTypeGUID, "E8BEA88F-C77E-4170-AA20-C18311195A8F") ||
            this.IsSameParameterType(argParameterTypeGUID, "F4CAEC49-EE33-46C9-AF4A-260721F7AA26") ||
            this.IsSameParameterType(argParameterTypeGUID, "AB1C0C5E-0234-4A88-9ADD-184638343C79") ||
            this.IsSameParameterType(argParameterTypeGUID, "5A9430B6-0CEE-4421-9B4D-C4D85138E548") ||
            this.IsSameParameterType(argParameterTypeGUID, "935791AE-95D8-4D5E-B810-E9B66A56E5A5") ||
            this.IsSameParameterType(argParameterTypeGUID, "9325DA72-5B81-490C-A898-079D118D83F5") ||
            this.IsSameParameterType(argParameterTypeGUID, "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E") ||
            this.IsSameParameterType(argParameterTypeGUID, "53176ED9-426D-47B6-A321-17B6CBE8A274") ||
            this.IsSameParameterType(argParameterTypeGUID, "9235072D-7541-4D79-BF65-C15ECBB62700") ||
            this.IsSameParameterType(argParameterTypeGUID, "6F39635D-A8CC-4EC1-8A99-FE0D04D36509") ||
            this.IsSameParameterType(argParameterTypeGUID, "BB238706-CDD9-489D-B251-43667875C65A") ||
            this.IsSameParameterType(argParameterTypeGUID, "A81E6ECB-5286-4026-B94C-B50AE48C4473") ||
            this.IsSameParameterType(argParameterTypeGUID, "7EF76586-FEFD-4A64-965F-8BF9603B172C") ||
            this.IsSameParameterType(argParameterTypeGUID, "2DF5570F-B811-4EF9-A153-664279FEE3DC") ||
            this.IsSameParameterType(argParameterTypeGUID, "13985717-D7A5-498A-9115-7A713110A275") ||
            this.IsSameParameterType(argParameterTypeGUID, "E1D2BD7C-2A00-4908-9FFA-8BFC6894093F") ||
            this.IsSameParameterType(argParameterTypeGUID, "FB8CCC4B-4622-4E8C-8A64-88649EA53606") ||
            this.IsSameParameterType(argParameterTypeGUID, "B1E2CEE5-69F5-4D60-96CD-0A62EAC2C30C") ||
            this.IsSameParameterType(argParameterTypeGUID, "F341C195-3AA3-408F-AD4D-88C5AC8A9901") ||
            this.IsSameParameterType(argParameterTypeGUID, "B961C5D6-9F65-40CF-A1E6-39D58CC66AB4") ||
            this.IsSameParameterType(argParameterTypeGUID, "3D000691-962F-4F9C-B8E5-70F8AF2D9796") ||
            this.IsSameParameterType(argParameterTypeGUID, "A5C9AC6D-2F69-47BA-A124-5D7A3299C794");
    }

    /// <summary>
    /// Upper-casing the input lets a lowercase GUID match the uppercase case labels, in line with
    /// the case-insensitive support check. Some units repeat: two GUIDs map to Ohms, and three map
    /// to different pressure units. Any GUID without a case throws a plain Exception.
    /// </summary>
    private DimUnitId MapParameterTypeToDefaultUnit(string parameterTypeGuid)
    {
        switch (parameterTypeGuid.ToUpperInvariant())
        {
            case "28379228-D94F-4F3B-8038-3FE85C36E292":
                return ElectricVoltageUnit.Volts;
            case "BC2897DA-2143-4E76-8318-50A159276C56":
                return ElectricCurrentUnit.Ampere;
            case "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50":
                return ElectricResistanceUnit.Ohms;
            case "082973D3-88CB-4C6D-8CC2-0F859D1DFF8C":
                return ElectricConductanceUnit.Siemens;
            case "0629FA77-BB3E-4045-91F0-CC1164D3D0AA":
                return ElectricCapacitanceUnit.Farads;
            case "DE23CE7F-95E4-475E-85A6-1F1B632FCE41":
                return ElectricChargeUnit.Coulombs;
            case "DDF49AC0-734C-4C3E-82A9-0D5109AF02FB":
                return ElectricInductanceUnit.Henries;
            case "A40E567D-1324-4823-8379-FB7E896E18B9":
                return PowerUnit.Watts;
            case "E8BEA88F-C77E-4170-AA20-C18311195A8F":
                return ElectricResistanceUnit.Ohms;
            case "F4CAEC49-EE33-46C9-AF4A-260721F7AA26":
                return FrequencyUnit.Hertz;
            case "AB1C0C5E-0234-4A88-9ADD-184638343C79":
                return TemperatureUnit.Celsius;
            case "5A9430B6-0CEE-4421-9B4D-C4D85138E548":
                return DecibelUnit.DecibelRatio;
            case "935791AE-95D8-4D5E-B810-E9B66A56E5A5":
                return RelativeUnit.Percents;
            case "9325DA72-5B81-490C-A898-079D118D83F5":
                return LengthUnit.Thousandths;
            case "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E":
                return LengthUnit.Meters;
            case "53176ED9-426D-47B6-A321-17B6CBE8A274":
                return MassUnit.Kilograms;
            case "9235072D-7541-4D79-BF65-C15ECBB62700":
                return TimeUnit.Second;
            case "A81E6ECB-5286-4026-B94C-B50AE48C4473":
                return SquareUnit.Millimeters2;
            case "7EF76586-FEFD-4A64-965F-8BF9603B172C":
                return MemoryCapacityUnit.Byte;
            case "2DF5570F-B811-4EF9-A153-664279FEE3DC":
                return LuminousIntensityUnit.Candle;
            case "13985717-D7A5-498A-9115-7A713110A275":
                return LuminousFluxUnit.Lumen;
            case "E1D2BD7C-2A00-4908-9FFA-8BFC6894093F":
                return MagneticInductionUnit.Tesla;
            case "FB8CCC4B-4622-4E8C-8A64-88649EA53606":
                return PressureUnit.Atmosphere;
            case "B1E2CEE5-69F5-4D60-96CD-0A62EAC2C30C":
                return PressureUnit.Hectopascal;
            case "F341C195-3AA3-408F-AD4D-88C5AC8A9901":
                return PressureUnit.Kilopascal;
            case "B961C5D6-9F65-40CF-A1E6-39D58CC66AB4":
                return EnergyUnit.Joules;
            case "3D000691-962F-4F9C-B8E5-70F8AF2D9796":
                return RotationalSpeedUnit.RevolutionsPerMinute;
            case "A5C9AC6D-2F69-47BA-A124-5D7A3299C794":
                return TemperatureCoefficientUnit.MicrometersPerMeterPerKelvin;
            default:
                throw new Exception("Unknown parameter type: " + parameterTypeGuid);
        }
    }

    /// <summary>
    /// Null or empty yields 0 and false. Other input goes to long.TryParse with the current
    /// culture, so a fractional string such as "1.5" fails.
    /// </summary>
    private bool TryParseIntegerValue(string value, out long result)
    {
        if (string.IsNullOrEmpty(value))
        {
            result = 0;
            return false;
        }

        return long.TryParse(value, out result);
    }

    /// <summary>
    /// Commas are turned into dots before the invariant-culture parse, so "3,5" and "3.5" both
    /// yield 3.5 whatever the thread culture. Null or empty yields NaN and false.
    /// </summary>
    private bool TryParseDecimalValue(string value, out double result)
    {
        if (string.IsNullOrEmpty(value))
        {
            result = double.NaN;
            return false;
        }

        var fixedValue = value.Replace(',', '.');
        return double.TryParse(fixedValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);
    }

    private bool IsValidDecimalValue(string value)
    {
        return this.TryParseDecimalValue(value, out _);
    }

    private bool IsValidIntegerValue(string value)
    {
        return this.TryParseIntegerValue(value, out _);
    }

    /// <summary>
    /// The comparison is ordinal and ignores case, so "abc…" matches "ABC…". The ordinal rule means
    /// no culture-specific casing affects the match.
    /// </summary>
    private bool IsSameParameterType(string parameterTypeGuidFirst, string parameterTypeGuidSecond)
    {
        return string.Equals(parameterTypeGuidFirst, parameterTypeGuidSecond, StringComparison.OrdinalIgnoreCase);
    }
}
