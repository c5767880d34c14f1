/*
 * Holds fixed lookup tables and string constants for the supplier manager. Three tables keyed by
 * TSourceRelationshipAttribute give a caption, a default visibility flag and a default suffix flag
 * for the nine source attributes. Four tables keyed by TDefaultSupplierParameters give a caption,
 * a value name, a visibility flag and a suffix flag for 33 default parameters. The tables in each
 * group list the same keys, so a caller can look up one key in all of them without a miss. A new
 * enum member therefore needs an entry in every table of its group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using static Melnotro.Dxp.Phobos.Interfaces.PlatformServices.PlatformServiceConsts;

namespace RT_SupplierManager
{
    /// <summary>
    /// Contains only const and static readonly members.
    /// </summary>
    public class Consts
    {
        public const string cDigiKeyPartNumberParameterName = "DigiKeyPartNumber";
        /// <summary>
        /// The URL and description names match up to the %d token and differ only after it, so a
        /// link's URL name and its description name pair up through the same number.
        /// </summary>
        public const string cComponentLinkURLParameterName = "ComponentLink%dURL";
        public const string cComponentLinkDescriptionParameterName = "ComponentLink%dDescription";
        /// <summary>
        /// The single '=' character that separates a pricing name from its value.
        /// </summary>
        public const char cPricingNameValueSeparator = '=';

        /// <summary>
        /// Each table wraps a Dictionary created inline and referenced nowhere else, so the mapping
        /// cannot change after static initialisation. Reading an unlisted key through the indexer
        /// throws KeyNotFoundException, while TryGetValue returns false instead. Captions here are
        /// plain English labels for the nine attributes.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSourceRelationshipAttribute, string> cSourceRelationshipAttributeCaptions = new ReadOnlyDictionary<TSourceRelationshipAttribute, string>(new Dictionary<TSourceRelationshipAttribute, string>
        {
            {TSourceRelationshipAttribute.eAttribute_Supplier, "Supplier" },
            {TSourceRelationshipAttribute.eAttribute_SupplierPartNumber, "Supplier Part Number" },
            {TSourceRelationshipAttribute.eAttribute_Manufacturer, "Manufacturer" },
            {TSourceRelationshipAttribute.eAttribute_ManufacturerPartNumber, "Manufacturer Part Number" },
            {TSourceRelationshipAttribute.eAttribute_RoHS, "RoHS" },
            {TSourceRelationshipAttribute.eAttribute_Description, "Description" },
            {TSourceRelationshipAttribute.eAttribute_Category, "Category" },
            {TSourceRelationshipAttribute.eAttribute_Pricing, "Pricing" },
            {TSourceRelationshipAttribute.eAttribute_Stock, "Stock" }
        });

        /// <summary>
        /// Only SupplierPartNumber is visible by default, and the other eight attributes start
        /// hidden. The keys match cSourceRelationshipAttributeCaptions one for one.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSourceRelationshipAttribute, bool> cSourceRelationshipAttributeDefaultVisibility = new ReadOnlyDictionary<TSourceRelationshipAttribute, bool>(new Dictionary<TSourceRelationshipAttribute, bool>
        {
            {TSourceRelationshipAttribute.eAttribute_Supplier, false },
            {TSourceRelationshipAttribute.eAttribute_SupplierPartNumber, true },
            {TSourceRelationshipAttribute.eAttribute_Manufacturer, false },
            {TSourceRelationshipAttribute.eAttribute_ManufacturerPartNumber, false },
            {TSourceRelationshipAttribute.eAttribute_RoHS, false },
            {TSourceRelationshipAttribute.eAttribute_Description, false },
            {TSourceRelationshipAttribute.eAttribute_Category, false },
            {TSourceRelationshipAttribute.eAttribute_Pricing, false },
            {TSourceRelationshipAttribute.eAttribute_Stock, false }
        });

        /// <summary>
        /// Suffix flags are true for Supplier, SupplierPartNumber, Pricing and Stock and false for
        /// the other five. Combined with the visibility table, SupplierPartNumber is the only
        /// attribute that defaults to true in both.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSourceRelationshipAttribute, bool> cSourceRelationshipAttributeDefaultSuffix = new ReadOnlyDictionary<TSourceRelationshipAttribute, bool>(new Dictionary<TSourceRelationshipAttribute, bool>
        {
            {TSourceRelationshipAttribute.eAttribute_Supplier, true },
            {TSourceRelationshipAttribute.eAttribute_SupplierPartNumber, true },
            {TSourceRelationshipAttribute.eAttribute_Manufacturer, false },
            {TSourceRelationshipAttribute.eAttribute_ManufacturerPartNumber, false },
            {TSourceRelationshipAttribute.eAttribute_RoHS, false },
            {TSourceRelationshipAttribute.eAttribute_Description, false },
            {TSourceRelationshipAttribute.eAttribute_Category, false },
            {TSourceRelationshipAttribute.eAttribute_Pricing, true },
            {TSourceRelationshipAttribute.eAttribute_Stock, true }
        });

        /// <summary>
        /// Captions for the 33 default parameters. Several pairs differ only by a trailing symbol
        /// in parentheses: SupplyVoltageNom is "Supply Voltage-Nom (Vsup)" while
        /// SupplyVoltageNomNoSuffix is "Supply Voltage-Nom", and ForwardVoltageMax versus
        /// ForwardVoltageMaxNoSuffix follows the same pattern. For MaxSupplyCurrent and
        /// MaxOutputCurrent the caption text is identical to the value string in
        /// cDefaultSupplierParameterValues, including the lower-case "current" in "Max Output
        /// current".
        /// </summary>
        public static readonly IReadOnlyDictionary<TDefaultSupplierParameters, string> cDefaultSupplierParameterCaptions = new ReadOnlyDictionary<TDefaultSupplierParameters, string>(new Dictionary<TDefaultSupplierParameters, string>
        {
            {TDefaultSupplierParameters.eParameter_NumberOfPins,  "Number of Pins"},
            {TDefaultSupplierParameters.eParameter_Resistance, "Resistance" },
            {TDefaultSupplierParameters.eParameter_RatedPowerDissipation, "Rated Power Dissipation (P)" },
            {TDefaultSupplierParameters.eParameter_Mount, "Mount" },
            {TDefaultSupplierParameters.eParameter_Capacitance, "Capacitance" },
            {TDefaultSupplierParameters.eParameter_Inductance, "Inductance" },
            {TDefaultSupplierParameters.eParameter_SizeCode, "Size Code" },
            {TDefaultSupplierParameters.eParameter_NegativeTolerance, "Negative Tolerance" },
            {TDefaultSupplierParameters.eParameter_PositiveTolerance, "Positive Tolerance" },
            {TDefaultSupplierParameters.eParameter_RatedCurrentMax, "Rated Current-Max" },
            {TDefaultSupplierParameters.eParameter_PackageCode, "Package Code" },
            {TDefaultSupplierParameters.eParameter_SeriesResistance, "Series Resistance" },
            {TDefaultSupplierParameters.eParameter_ForwardVoltageMax, "Forward Voltage-Max (VF)" },
            {TDefaultSupplierParameters.eParameter_NumberOfFunctions, "Number of Functions" },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageNom, "Supply Voltage-Nom (Vsup)" },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageMin, "Supply Voltage-Min (Vsup)" },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageMax, "Supply Voltage-Max (Vsup)" },
            {TDefaultSupplierParameters.eParameter_LogicICType, "Logic IC Type" },
            {TDefaultSupplierParameters.eParameter_ClockFrequencyMax, "Clock Frequency-Max (fCLK)" },
            {TDefaultSupplierParameters.eParameter_MaxSupplyCurrent, "Max Supply Current" },
            {TDefaultSupplierParameters.eParameter_MemoryType, "Memory Type" },
            {TDefaultSupplierParameters.eParameter_NumberOfWords, "Number of Words" },
            {TDefaultSupplierParameters.eParameter_MaxInputVoltage, "Max Input Voltage" },
            {TDefaultSupplierParameters.eParameter_SwitchingFrequencyMax, "Switching Frequency-Max" },
            {TDefaultSupplierParameters.eParameter_MaxOutputCurrent, "Max Output current" },
            {TDefaultSupplierParameters.eParameter_MaxFrequency, "Max Frequency" },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageNomNoSuffix, "Supply Voltage-Nom" },
            {TDefaultSupplierParameters.eParameter_NominalInputVoltage, "Nominal Input Voltage" },
            {TDefaultSupplierParameters.eParameter_ForwardVoltageMaxNoSuffix, "Forward Voltage-Max" },
            {TDefaultSupplierParameters.eParameter_ForwardCurrentMax, "Forward Current-Max" },
            {TDefaultSupplierParameters.eParameter_SensorsType, "Sensors/Transducers Type" },
            {TDefaultSupplierParameters.eParameter_AnalogICOtherType, "Analog IC - Other Type" },
            {TDefaultSupplierParameters.eParameter_TransitionFrequencyNom, "Transition Frequency-Nom (fT)" },
        });

        /// <summary>
        /// Value names for each parameter. The mapping is many-to-one, so it cannot be inverted
        /// into a unique lookup. Resistance, Capacitance and Inductance all map to "Value", and
        /// SizeCode and PackageCode both map to "Case/Package". SupplyVoltageNom,
        /// SupplyVoltageNomNoSuffix and NominalInputVoltage all map to "Nominal Supply Voltage",
        /// and MaxInputVoltage shares "Max Supply Voltage" with SupplyVoltageMax. The
        /// NegativeTolerance string has two spaces before "(fill in as +-)" and the
        /// PositiveTolerance string has one, so the two are not equal under an exact comparison.
        /// </summary>
        public static readonly IReadOnlyDictionary<TDefaultSupplierParameters, string> cDefaultSupplierParameterValues = new ReadOnlyDictionary<TDefaultSupplierParameters, string>(new Dictionary<TDefaultSupplierParameters, string>
        {
            {TDefaultSupplierParameters.eParameter_NumberOfPins,  "Pins"},
            {TDefaultSupplierParameters.eParameter_Resistance, "Value" },
            {TDefaultSupplierParameters.eParameter_RatedPowerDissipation, "Power" },
            {TDefaultSupplierParameters.eParameter_Mount, "Mounting Technology" },
            {TDefaultSupplierParameters.eParameter_Capacitance, "Value" },
            {TDefaultSupplierParameters.eParameter_Inductance, "Value" },
            {TDefaultSupplierParameters.eParameter_SizeCode, "Case/Package" },
            {TDefaultSupplierParameters.eParameter_NegativeTolerance, "Tolerance  (fill in as +-)" },
            {TDefaultSupplierParameters.eParameter_PositiveTolerance, "Tolerance (fill in as +-)" },
            {TDefaultSupplierParameters.eParameter_RatedCurrentMax, "Max Current Rating" },
            {TDefaultSupplierParameters.eParameter_PackageCode, "Case/Package" },
            {TDefaultSupplierParameters.eParameter_SeriesResistance, "ESR" },
            {TDefaultSupplierParameters.eParameter_ForwardVoltageMax, "Forward Voltage" },
            {TDefaultSupplierParameters.eParameter_NumberOfFunctions, "Channels" },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageNom, "Nominal Supply Voltage" },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageMin, "Min Supply Voltage" },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageMax, "Max Supply Voltage" },
            {TDefaultSupplierParameters.eParameter_LogicICType, "Logic Type" },
            {TDefaultSupplierParameters.eParameter_ClockFrequencyMax, "Clock Frequency" },
            {TDefaultSupplierParameters.eParameter_MaxSupplyCurrent, "Max Supply Current" },
            {TDefaultSupplierParameters.eParameter_MemoryType, "Memory Format" },
            {TDefaultSupplierParameters.eParameter_NumberOfWords, "Memory Size" },
            {TDefaultSupplierParameters.eParameter_MaxInputVoltage, "Max Supply Voltage" },
            {TDefaultSupplierParameters.eParameter_SwitchingFrequencyMax, "Frequency" },
            {TDefaultSupplierParameters.eParameter_MaxOutputCurrent, "Max Output current" },
            {TDefaultSupplierParameters.eParameter_MaxFrequency, "Clock Frequency" },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageNomNoSuffix, "Nominal Supply Voltage" },
            {TDefaultSupplierParameters.eParameter_NominalInputVoltage, "Nominal Supply Voltage" },
            {TDefaultSupplierParameters.eParameter_ForwardVoltageMaxNoSuffix, "Forward Voltage" },
            {TDefaultSupplierParameters.eParameter_ForwardCurrentMax, "Forward Current" },
            {TDefaultSupplierParameters.eParameter_SensorsType, "Sensor Type" },
            {TDefaultSupplierParameters.eParameter_AnalogICOtherType, "Throw Configuration" },
            {TDefaultSupplierParameters.eParameter_TransitionFrequencyNom, "Frequency" },
        });

        /// <summary>
        /// All 33 visibility flags are false, so every default parameter starts hidden. The key set
        /// matches the caption and value tables one for one, so any key found there is also found
        /// here.
        /// </summary>
        public static readonly IReadOnlyDictionary<TDefaultSupplierParameters, bool> cDefaultSupplierParametersVisibility = new ReadOnlyDictionary<TDefaultSupplierParameters, bool>(new Dictionary<TDefaultSupplierParameters, bool>
        {
            {TDefaultSupplierParameters.eParameter_NumberOfPins,  false},
            {TDefaultSupplierParameters.eParameter_Resistance, false },
            {TDefaultSupplierParameters.eParameter_RatedPowerDissipation, false },
            {TDefaultSupplierParameters.eParameter_Mount, false },
            {TDefaultSupplierParameters.eParameter_Capacitance, false },
            {TDefaultSupplierParameters.eParameter_Inductance, false },
            {TDefaultSupplierParameters.eParameter_SizeCode, false },
            {TDefaultSupplierParameters.eParameter_NegativeTolerance, false },
            {TDefaultSupplierParameters.eParameter_PositiveTolerance, false },
            {TDefaultSupplierParameters.eParameter_RatedCurrentMax, false },
            {TDefaultSupplierParameters.eParameter_PackageCode, false },
            {TDefaultSupplierParameters.eParameter_SeriesResistance, false },
            {TDefaultSupplierParameters.eParameter_ForwardVoltageMax, false },
            {TDefaultSupplierParameters.eParameter_NumberOfFunctions, false },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageNom, false },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageMin, false },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageMax, false },
            {TDefaultSupplierParameters.eParameter_LogicICType, false },
            {TDefaultSupplierParameters.eParameter_ClockFrequencyMax, false },
            {TDefaultSupplierParameters.eParameter_MaxSupplyCurrent, false },
            {TDefaultSupplierParameters.eParameter_MemoryType, false },
            {TDefaultSupplierParameters.eParameter_NumberOfWords, false },
            {TDefaultSupplierParameters.eParameter_MaxInputVoltage, false },
            {TDefaultSupplierParameters.eParameter_SwitchingFrequencyMax, false },
            {TDefaultSupplierParameters.eParameter_MaxOutputCurrent, false },
            {TDefaultSupplierParameters.eParameter_MaxFrequency, false },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageNomNoSuffix, false },
            {TDefaultSupplierParameters.eParameter_NominalInputVoltage, false },
            {TDefaultSupplierParameters.eParameter_ForwardVoltageMaxNoSuffix, false },
            {TDefaultSupplierParameters.eParameter_ForwardCurrentMax, false },
            {TDefaultSupplierParameters.eParameter_SensorsType, false },
            {TDefaultSupplierParameters.eParameter_AnalogICOtherType, false },
            {TDefaultSupplierParameters.eParameter_TransitionFrequencyNom, false },
        });

        /// <summary>
        /// All 33 suffix flags are false, unlike the attribute suffix table, where four entries are
        /// true. Because this table holds only false, a missed TryGetValue, which leaves its out
        /// bool false, gives the same answer as a hit.
        /// </summary>
        public static readonly IReadOnlyDictionary<TDefaultSupplierParameters, bool> cDefaultSupplierParametersSuffix = new ReadOnlyDictionary<TDefaultSupplierParameters, bool>(new Dictionary<TDefaultSupplierParameters, bool>
        {
            {TDefaultSupplierParameters.eParameter_NumberOfPins,  false},
            {TDefaultSupplierParameters.eParameter_Resistance, false },
            {TDefaultSupplierParameters.eParameter_RatedPowerDissipation, false },
            {TDefaultSupplierParameters.eParameter_Mount, false },
            {TDefaultSupplierParameters.eParameter_Capacitance, false },
            {TDefaultSupplierParameters.eParameter_Inductance, false },
            {TDefaultSupplierParameters.eParameter_SizeCode, false },
            {TDefaultSupplierParameters.eParameter_NegativeTolerance, false },
            {TDefaultSupplierParameters.eParameter_PositiveTolerance, false },
            {TDefaultSupplierParameters.eParameter_RatedCurrentMax, false },
            {TDefaultSupplierParameters.eParameter_PackageCode, false },
            {TDefaultSupplierParameters.eParameter_SeriesResistance, false },
            {TDefaultSupplierParameters.eParameter_ForwardVoltageMax, false },
            {TDefaultSupplierParameters.eParameter_NumberOfFunctions, false },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageNom, false },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageMin, false },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageMax, false },
            {TDefaultSupplierParameters.eParameter_LogicICType, false },
            {TDefaultSupplierParameters.eParameter_ClockFrequencyMax, false },
            {TDefaultSupplierParameters.eParameter_MaxSupplyCurrent, false },
            {TDefaultSupplierParameters.eParameter_MemoryType, false },
            {TDefaultSupplierParameters.eParameter_NumberOfWords, false },
            {TDefaultSupplierParameters.eParameter_MaxInputVoltage, false },
            {TDefaultSupplierParameters.eParameter_SwitchingFrequencyMax, false },
            {TDefaultSupplierParameters.eParameter_MaxOutputCurrent, false },
            {TDefaultSupplierParameters.eParameter_MaxFrequency, false },
            {TDefaultSupplierParameters.eParameter_SupplyVoltageNomNoSuffix, false },
            {TDefaultSupplierParameters.eParameter_NominalInputVoltage, false },
            {TDefaultSupplierParameters.eParameter_ForwardVoltageMaxNoSuffix, false },
            {TDefaultSupplierParameters.eParameter_ForwardCurrentMax, false },
            {TDefaultSupplierParameters.eParameter_SensorsType, false },
            {TDefaultSupplierParameters.eParameter_AnalogICOtherType, false },
            {TDefaultSupplierParameters.eParameter_TransitionFrequencyNom, false },
        });

    }
}
