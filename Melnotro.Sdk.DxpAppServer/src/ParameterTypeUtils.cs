/*
 * Turns a parameter type GUID string into a ParameterType by looking it up in one static,
 * read-only dictionary. The dictionary is filled once, when the class is first used. The lookup
 * ignores case but is otherwise exact. A null GUID skips the lookup and, like any GUID not in the
 * table, yields ParameterType.Blank. No input makes the method throw, so callers can't tell a null
 * GUID from an unknown one by the result.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Holds no state other than the lookup table.
    /// </summary>
    public static class ParameterTypeUtils
    {
        /// <summary>
        /// OrdinalIgnoreCase lets lowercase or mixed-case GUID text match these uppercase keys, but
        /// braces and other formatting are not stripped, so a "{...}" form misses and maps to
        /// Blank. Several keys share a value (Length twice, Pressure three times), so the table
        /// can't be inverted to get a single GUID back for a type.
        /// </summary>
        private static readonly Dictionary<string, ParameterType> ParameterTypes = new Dictionary<string, ParameterType>(StringComparer.OrdinalIgnoreCase)
        {
            ["4884412E-AAD1-4E69-922A-23C1C75250B1"] = ParameterType.String,
            ["28379228-D94F-4F3B-8038-3FE85C36E292"] = ParameterType.ElectricVoltage,
            ["BC2897DA-2143-4E76-8318-50A159276C56"] = ParameterType.ElectricCurrent,
            ["B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50"] = ParameterType.ElectricResistance,
            ["082973D3-88CB-4C6D-8CC2-0F859D1DFF8C"] = ParameterType.ElectricConductance,
            ["0629FA77-BB3E-4045-91F0-CC1164D3D0AA"] = ParameterType.ElectricCapacitance,
            ["DE23CE7F-95E4-475E-85A6-1F1B632FCE41"] = ParameterType.ElectricCharge,
            ["DDF49AC0-734C-4C3E-82A9-0D5109AF02FB"] = ParameterType.ElectricInductance,
            ["A40E567D-1324-4823-8379-FB7E896E18B9"] = ParameterType.Power,
            ["E8BEA88F-C77E-4170-AA20-C18311195A8F"] = ParameterType.Resistance,
            ["F4CAEC49-EE33-46C9-AF4A-260721F7AA26"] = ParameterType.Frequency,
            ["AB1C0C5E-0234-4A88-9ADD-184638343C79"] = ParameterType.Temperature,
            ["5A9430B6-0CEE-4421-9B4D-C4D85138E548"] = ParameterType.Level,
            ["935791AE-95D8-4D5E-B810-E9B66A56E5A5"] = ParameterType.Percent,
            ["9325DA72-5B81-490C-A898-079D118D83F5"] = ParameterType.Length,
            ["B0C104C5-1A99-4DE5-A539-D5FC817D4B3E"] = ParameterType.Length,
            ["53176ED9-426D-47B6-A321-17B6CBE8A274"] = ParameterType.Mass,
            ["9235072D-7541-4D79-BF65-C15ECBB62700"] = ParameterType.Time,
            ["A81E6ECB-5286-4026-B94C-B50AE48C4473"] = ParameterType.Area,
            ["7EF76586-FEFD-4A64-965F-8BF9603B172C"] = ParameterType.MemoryCapacity,
            ["2DF5570F-B811-4EF9-A153-664279FEE3DC"] = ParameterType.LuminousIntensity,
            ["13985717-D7A5-498A-9115-7A713110A275"] = ParameterType.LuminousFlux,
            ["E1D2BD7C-2A00-4908-9FFA-8BFC6894093F"] = ParameterType.MagneticInduction,
            ["FB8CCC4B-4622-4E8C-8A64-88649EA53606"] = ParameterType.Pressure,
            ["F341C195-3AA3-408F-AD4D-88C5AC8A9901"] = ParameterType.Pressure,
            ["B1E2CEE5-69F5-4D60-96CD-0A62EAC2C30C"] = ParameterType.Pressure,
            ["B961C5D6-9F65-40CF-A1E6-39D58CC66AB4"] = ParameterType.Energy,
            ["3D000691-962F-4F9C-B8E5-70F8AF2D9796"] = ParameterType.RotationalSpeed,
            ["A5C9AC6D-2F69-47BA-A124-5D7A3299C794"] = ParameterType.TemperatureCoefficient,
        };

        /// <summary>
        /// The kind of values of a vault parameter type (the vault's parameter type GUIDs: text,
        /// voltage, current ...); a type of plain numbers or none (Blank) has no unit.
        /// </summary>
        public static ParameterType GuidToParameterType(string parameterTypeGuid) =>
            parameterTypeGuid != null && ParameterTypes.TryGetValue(parameterTypeGuid, out var type) ? type : ParameterType.Blank;
    }
}
