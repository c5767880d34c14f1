namespace DXP.EDMS
{
    /// <summary>
    /// The kinds of value of a vault item's parameter as the SDK names them: none, text, the units
    /// of the vault's parameter types (EDMSUtils maps them to the types' GUIDs), multi-line text,
    /// and the model links a component template holds (symbol, footprint, harness connectivity and
    /// layout).
    /// </summary>
    public enum ParamType
    {
        eParamTypeNone,
        eParamTypeString,
        eParamTypeVoltage,
        eParamTypeCurrent,
        eParamTypeResistance,
        eParamTypeConductance,
        eParamTypeCapacitance,
        eParamTypeCharge,
        eParamTypeInductance,
        eParamTypePower,
        eParamTypeImpedance,
        eParamTypeFrequency,
        eParamTypeTemperature,
        eParamTypeDecibels,
        eParamTypePercent,
        eParamTypeLengthMillimetre,
        eParamTypeLength,
        eParamTypeMass,
        eParamTypeTime,
        eParamTypeInteger,
        eParamTypeDecimal,
        eParamTypeArea,
        eParamTypeBit,
        eParamTypeCandela,
        eParamTypeLumen,
        eParamTypeTesla,
        eParamTypePascal,
        eParamTypeBar,
        eParamTypePsi,
        eParamTypeJoule,
        eParamTypeRotationsPerMinute,
        eParamTypeTemperatureCoefficient,
        eParamTypeMultiLineText,
        eParamTypeModelLinkSymbol,
        eParamTypeModelLinkFootprint,
        eParamTypeModelLinkHarnessConnectivity,
        eParamTypeModelLinkHarnessLayout
    }
}
