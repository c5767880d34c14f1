/*
 * Maps parameter type GUIDs to measurement units and to their English display labels.
 * GetUnitByParameterTypeId converts a GUID to a ParameterType and picks one base unit per type
 * from DimUnitRepository. It returns null for the blank, string and component types. During type
 * initialization a fixed set of GUIDs is run through that method once and their designators are
 * stored. GetUnitLabelByParameterTypeGuid is therefore a plain dictionary lookup that never
 * reaches the switch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services;

/// <summary>
/// Provides support for parameters' units.
/// </summary>
public static class UnitsHelper
{
    /// <summary>
    /// Built once in the static initializer. Each key maps to its unit's designator in the "en"
    /// culture, or to null for types with no unit. An exception raised for any listed GUID surfaces
    /// as a type initialization failure of UnitsHelper.
    /// </summary>
    private static readonly IDictionary<string, string> UnitLabelByTypeGuid =
        new[]
        {
            "4884412E-AAD1-4E69-922A-23C1C75250B1", "28379228-D94F-4F3B-8038-3FE85C36E292",
            "BC2897DA-2143-4E76-8318-50A159276C56", "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50",
            "082973D3-88CB-4C6D-8CC2-0F859D1DFF8C", "0629FA77-BB3E-4045-91F0-CC1164D3D0AA",
            "DE23CE7F-95E4-475E-85A6-1F1B632FCE41", "DDF49AC0-734C-4C3E-82A9-0D5109AF02FB",
            "A40E567D-1324-4823-8379-FB7E896E18B9", "E8BEA88F-C77E-4170-AA20-C18311195A8F",
            "F4CAEC49-EE33-46C9-AF4A-260721F7AA26", "AB1C0C5E-0234-4A88-9ADD-184638343C79",
            "5A9430B6-0CEE-4421-9B4D-C4D85138E548", "935791AE-95D8-4D5E-B810-E9B66A56E5A5",
            "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E", "53176ED9-426D-47B6-A321-17B6CBE8A274",
            "9235072D-7541-4D79-BF65-C15ECBB62700", "BB238706-CDD9-489D-B251-43667875C65A",
            "6F39635D-A8CC-4EC1-8A99-FE0D04D36509", "A81E6ECB-5286-4026-B94C-B50AE48C4473",
            "7EF76586-FEFD-4A64-965F-8BF9603B172C", "2DF5570F-B811-4EF9-A153-664279FEE3DC",
            "13985717-D7A5-498A-9115-7A713110A275", "E1D2BD7C-2A00-4908-9FFA-8BFC6894093F",
            "FB8CCC4B-4622-4E8C-8A64-88649EA53606", "F341C195-3AA3-408F-AD4D-88C5AC8A9901",
            "B1E2CEE5-69F5-4D60-96CD-0A62EAC2C30C", "B961C5D6-9F65-40CF-A1E6-39D58CC66AB4",
            "3D000691-962F-4F9C-B8E5-70F8AF2D9796", "9325DA72-5B81-490C-A898-079D118D83F5",
            "A5C9AC6D-2F69-47BA-A124-5D7A3299C794",
        }
        .ToDictionary(x => x, x => GetUnitByParameterTypeId(x)?.GetDisplayDesignator(new CultureInfo("en")));

    /// <summary>
    /// Throws ArgumentOutOfRangeException for any type not listed below. Some types share a unit:
    /// for example, Resistance and ElectricResistance both yield ohms.
    /// </summary>
    public static IDimUnit GetUnitByParameterTypeId(string typeGuid)
    {
        ParameterType parameterType = ParameterTypeUtils.GuidToParameterType(typeGuid);
        return parameterType switch
        {
            ParameterType.Blank => null,
            ParameterType.String => null,
            ParameterType.Component => null,
            ParameterType.ElectricVoltage => DimUnitRepository.Units[ElectricVoltageUnit.Volts],
            ParameterType.ElectricCurrent => DimUnitRepository.Units[ElectricCurrentUnit.Amperes],
            ParameterType.ElectricResistance => DimUnitRepository.Units[ElectricResistanceUnit.Ohms],
            ParameterType.ElectricConductance => DimUnitRepository.Units[ElectricConductanceUnit.Siemens],
            ParameterType.ElectricCapacitance => DimUnitRepository.Units[ElectricCapacitanceUnit.Farads],
            ParameterType.ElectricCharge => DimUnitRepository.Units[ElectricChargeUnit.Coulombs],
            ParameterType.ElectricInductance => DimUnitRepository.Units[ElectricInductanceUnit.Henries],
            ParameterType.Power => DimUnitRepository.Units[PowerUnit.Watts],
            ParameterType.Resistance => DimUnitRepository.Units[ElectricResistanceUnit.Ohms],
            ParameterType.Frequency => DimUnitRepository.Units[FrequencyUnit.Hertz],
            ParameterType.Temperature => DimUnitRepository.Units[TemperatureUnit.Celsius],
            ParameterType.Level => DimUnitRepository.Units[DecibelUnit.Decibels],
            ParameterType.Percent => DimUnitRepository.Units[RelativeUnit.Percents],
            ParameterType.Length => DimUnitRepository.Units[LengthUnit.Meters],
            ParameterType.Mass => DimUnitRepository.Units[MassUnit.Grams],
            ParameterType.Time => DimUnitRepository.Units[TimeUnit.Seconds],
            ParameterType.Area => DimUnitRepository.Units[SquareUnit.SquareMillimeters],
            ParameterType.MemoryCapacity => DimUnitRepository.Units[MemoryCapacityUnit.Bytes],
            ParameterType.LuminousIntensity => DimUnitRepository.Units[LuminousIntensityUnit.Candela],
            ParameterType.LuminousFlux => DimUnitRepository.Units[LuminousFluxUnit.Lumens],
            ParameterType.MagneticInduction => DimUnitRepository.Units[MagneticInductionUnit.Gauss],
            ParameterType.Pressure => DimUnitRepository.Units[PressureUnit.Pascals],
            ParameterType.PressureHPA => DimUnitRepository.Units[PressureUnit.Hectopascals],
            ParameterType.PressureKPA => DimUnitRepository.Units[PressureUnit.Kilopascals],
            ParameterType.Energy => DimUnitRepository.Units[EnergyUnit.Joules],
            ParameterType.RotationalSpeed => DimUnitRepository.Units[RotationalSpeedUnit.RevolutionsPerSecond],
            ParameterType.VelocityMmPerMin => DimUnitRepository.Units[LengthUnit.Millimeters],
            ParameterType.TemperatureCoefficient => DimUnitRepository.Units[TemperatureCoefficientUnit.PartsPerMillion],
            _ => throw new ArgumentOutOfRangeException(),
        };
    }

    /// <summary>
    /// A null or empty GUID returns an empty string. A GUID missing from the table makes
    /// TryGetValue set result to null, so callers get null rather than empty. A listed unitless
    /// type also gives null. The default string comparer is case-sensitive, so a lowercase form of
    /// a listed GUID misses.
    /// </summary>
    public static string GetUnitLabelByParameterTypeGuid(string typeGuid)
    {
        var result = string.Empty;
        if (string.IsNullOrEmpty(typeGuid))
        {
            return result;
        }

        UnitLabelByTypeGuid.TryGetValue(typeGuid, out result);
        return result;
    }
}
