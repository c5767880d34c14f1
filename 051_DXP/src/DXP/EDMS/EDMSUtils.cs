using System;
using System.Linq;

namespace DXP.EDMS
{
    /// <summary>
    /// Parameter types between the SDK's ParamType and the vault's parameter type GUIDs, their unit
    /// names, and the two kinds of parameter definition a text parameter may carry: a dictionary
    /// (definition type "Dictionary") and an extended simple type (definition type
    /// "ExtendedSimpleType", whose definition GUID names the real type). GUIDs compare without
    /// regard to case.
    /// </summary>
    public static class EDMSUtils
    {
        public const string TextTypeGuid = "4884412E-AAD1-4E69-922A-23C1C75250B1";
        public const string DictionaryDefinitionType = "Dictionary";
        public const string ExtendedSimpleTypeDefinitionType = "ExtendedSimpleType";

        /// <summary>
        /// The vault's parameter types: extended ones exist only on vaults that support extended
        /// revision parameter types, and a text parameter stands for them elsewhere.
        /// </summary>
        private static readonly (ParamType Type, string Guid, string Name, bool IsExtended)[] Types =
        {
            (ParamType.eParamTypeString, TextTypeGuid, "Text", false),
            (ParamType.eParamTypeVoltage, "28379228-D94F-4F3B-8038-3FE85C36E292", "Volt (V)", false),
            (ParamType.eParamTypeCurrent, "BC2897DA-2143-4E76-8318-50A159276C56", "Ampere (A)", false),
            (ParamType.eParamTypeResistance, "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50", "Ohm", false),
            (ParamType.eParamTypeConductance, "082973D3-88CB-4C6D-8CC2-0F859D1DFF8C", "Siemens (S)", true),
            (ParamType.eParamTypeCapacitance, "0629FA77-BB3E-4045-91F0-CC1164D3D0AA", "Farad (F)", false),
            (ParamType.eParamTypeCharge, "DE23CE7F-95E4-475E-85A6-1F1B632FCE41", "Coulomb (C)", false),
            (ParamType.eParamTypeInductance, "DDF49AC0-734C-4C3E-82A9-0D5109AF02FB", "Henry (H)", false),
            (ParamType.eParamTypePower, "A40E567D-1324-4823-8379-FB7E896E18B9", "Watts (W)", false),
            (ParamType.eParamTypeImpedance, "E8BEA88F-C77E-4170-AA20-C18311195A8F", "Impedance (Ohm)", false),
            (ParamType.eParamTypeFrequency, "F4CAEC49-EE33-46C9-AF4A-260721F7AA26", "Hertz (Hz)", false),
            (ParamType.eParamTypeTemperature, "AB1C0C5E-0234-4A88-9ADD-184638343C79", "Celsius (C)", false),
            (ParamType.eParamTypeDecibels, "5A9430B6-0CEE-4421-9B4D-C4D85138E548", "Decibel (dB)", false),
            (ParamType.eParamTypePercent, "935791AE-95D8-4D5E-B810-E9B66A56E5A5", "Percent (%)", false),
            (ParamType.eParamTypeLengthMillimetre, "9325DA72-5B81-490C-A898-079D118D83F5", "Millimetre (mm)", true),
            (ParamType.eParamTypeLength, "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E", "Metre (m)", false),
            (ParamType.eParamTypeMass, "53176ED9-426D-47B6-A321-17B6CBE8A274", "Gram (g)", false),
            (ParamType.eParamTypeTime, "9235072D-7541-4D79-BF65-C15ECBB62700", "Second (s)", false),
            (ParamType.eParamTypeInteger, "6F39635D-A8CC-4EC1-8A99-FE0D04D36509", "Integer", true),
            (ParamType.eParamTypeDecimal, "BB238706-CDD9-489D-B251-43667875C65A", "Decimal", true),
            (ParamType.eParamTypeArea, "A81E6ECB-5286-4026-B94C-B50AE48C4473", "Area (mm²)", true),
            (ParamType.eParamTypeBit, "7EF76586-FEFD-4A64-965F-8BF9603B172C", "Bit", true),
            (ParamType.eParamTypeCandela, "2DF5570F-B811-4EF9-A153-664279FEE3DC", "Candela (cd)", true),
            (ParamType.eParamTypeLumen, "13985717-D7A5-498A-9115-7A713110A275", "Lumen (lm)", true),
            (ParamType.eParamTypeTesla, "E1D2BD7C-2A00-4908-9FFA-8BFC6894093F", "Tesla (T)", true),
            (ParamType.eParamTypePascal, "FB8CCC4B-4622-4E8C-8A64-88649EA53606", "Pascal (Pa)", true),
            (ParamType.eParamTypeBar, "F341C195-3AA3-408F-AD4D-88C5AC8A9901", "Bar (bar)", true),
            (ParamType.eParamTypePsi, "B1E2CEE5-69F5-4D60-96CD-0A62EAC2C30C", "Pounds per square inch (psi)", true),
            (ParamType.eParamTypeJoule, "B961C5D6-9F65-40CF-A1E6-39D58CC66AB4", "Joule (J)", true),
            (ParamType.eParamTypeRotationsPerMinute, "3D000691-962F-4F9C-B8E5-70F8AF2D9796", "Rotations per minute (rpm)", true),
            (ParamType.eParamTypeTemperatureCoefficient, "A5C9AC6D-2F69-47BA-A124-5D7A3299C794", "Temperature coefficient (ppm/°C)", true),
        };

        /// <summary>
        /// The unit name shown for a type; multi-line text and the model links are named by kind,
        /// no type "None".
        /// </summary>
        public static string ParameterTypeToUnitName(ParamType type)
        {
            switch (type)
            {
                case ParamType.eParamTypeMultiLineText: return "Multi-line Text";
                case ParamType.eParamTypeModelLinkSymbol: return "Symbol";
                case ParamType.eParamTypeModelLinkFootprint: return "Footprint";
                case ParamType.eParamTypeModelLinkHarnessConnectivity: return "Harness Connectivity";
                case ParamType.eParamTypeModelLinkHarnessLayout: return "Harness Layout";
            }
            return Types.Where(t => t.Type == type).Select(t => t.Name).FirstOrDefault() ?? "None";
        }

        public static bool IsExtendedParamType(ParamType type) => Types.Any(t => t.Type == type && t.IsExtended);

        /// <summary>The type's GUID; multi-line text is text; none and the model links have none (empty).</summary>
        public static string ParameterTypeToTypeGuid(ParamType type) =>
            type == ParamType.eParamTypeMultiLineText ? TextTypeGuid : Types.Where(t => t.Type == type).Select(t => t.Guid).FirstOrDefault() ?? string.Empty;

        /// <summary>The type of a GUID; an empty or unknown GUID is none.</summary>
        public static ParamType ParameterTypeGuidToType(string guid) =>
            Types.Where(t => string.Equals(t.Guid, guid, StringComparison.OrdinalIgnoreCase)).Select(t => t.Type).FirstOrDefault();

        /// <summary>A text parameter whose values a dictionary (its definition GUID) lists.</summary>
        public static bool IsDictionaryParameterDefinition(ParamType type, string definitionType, string definitionGuid) =>
            type == ParamType.eParamTypeString && definitionType == DictionaryDefinitionType && !string.IsNullOrEmpty(definitionGuid);

        public static bool IsDictionaryParameterDefinition(string typeGuid, string definitionType, string definitionGuid) =>
            IsDictionaryParameterDefinition(ParameterTypeGuidToType(typeGuid), definitionType, definitionGuid);

        /// <summary>A text parameter that stands for the extended type its definition GUID names.</summary>
        public static bool IsExtendedSimpleTypeParameterDefinition(ParamType type, string definitionType, string definitionGuid) =>
            type == ParamType.eParamTypeString && definitionType == ExtendedSimpleTypeDefinitionType && !string.IsNullOrEmpty(definitionGuid);

        public static bool IsExtendedSimpleTypeParameterDefinition(string typeGuid, string definitionType, string definitionGuid) =>
            IsExtendedSimpleTypeParameterDefinition(ParameterTypeGuidToType(typeGuid), definitionType, definitionGuid);
    }
}
