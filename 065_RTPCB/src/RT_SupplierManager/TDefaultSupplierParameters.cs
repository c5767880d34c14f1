/*
 * Lists the supplier parameters as a byte-backed enum whose members take consecutive values from
 * 0, and pairs it with First and Last constants so callers can loop over every member or size
 * arrays indexed by it.
 */
namespace RT_SupplierManager
{
    /// <summary>
    /// A parameter suppliers report for a part (pins, resistance, capacitance, supply voltage ...); Consts.cDefaultSupplierParameterCaptions holds the captions, in this order.
    /// </summary>
    public enum TDefaultSupplierParameters : byte
    {
        /// <summary>
        /// Value 0; inserting a member anywhere shifts the value of every later member, and with it
        /// the caption each one maps to.
        /// </summary>
        eParameter_NumberOfPins,
        eParameter_Resistance,
        eParameter_RatedPowerDissipation,
        eParameter_Mount,
        eParameter_Capacitance,
        eParameter_Inductance,
        eParameter_SizeCode,
        eParameter_NegativeTolerance,
        eParameter_PositiveTolerance,
        eParameter_RatedCurrentMax,
        eParameter_PackageCode,
        eParameter_SeriesResistance,
        eParameter_ForwardVoltageMax,
        eParameter_NumberOfFunctions,
        eParameter_SupplyVoltageNom,
        eParameter_SupplyVoltageMin,
        eParameter_SupplyVoltageMax,
        eParameter_LogicICType,
        eParameter_ClockFrequencyMax,
        eParameter_MaxSupplyCurrent,
        eParameter_MemoryType,
        eParameter_NumberOfWords,
        eParameter_MaxInputVoltage,
        eParameter_SwitchingFrequencyMax,
        eParameter_MaxOutputCurrent,
        eParameter_MaxFrequency,
        /// <summary>
        /// The NoSuffix members are separate values, not aliases of SupplyVoltageNom or
        /// ForwardVoltageMax.
        /// </summary>
        eParameter_SupplyVoltageNomNoSuffix,
        eParameter_NominalInputVoltage,
        eParameter_ForwardVoltageMaxNoSuffix,
        eParameter_ForwardCurrentMax,
        eParameter_SensorsType,
        eParameter_AnalogICOtherType,
        /// <summary>
        /// Last member, value 32, so there are 33 members in all, well within the byte range.
        /// </summary>
        eParameter_TransitionFrequencyNom
    }
    public static class TDefaultSupplierParametersConsts
    {
        /// <summary>
        /// These bounds allow a loop such as for (var p = First; p &lt;= Last; p++); Last must be
        /// updated if a member is appended after TransitionFrequencyNom.
        /// </summary>
        public const TDefaultSupplierParameters First = TDefaultSupplierParameters.eParameter_NumberOfPins;
        public const TDefaultSupplierParameters Last = TDefaultSupplierParameters.eParameter_TransitionFrequencyNom;
    }
}
