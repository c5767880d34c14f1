namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Types to determine type of payload for parameter
    /// </summary>
    public enum PartExtraParameterValueType
    {
        /// <summary>
        /// null value, unknown type
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// String value, see <see cref="PartExtraParameterValue.StringValue"/>
        /// </summary>
        StringValue = 1,

        /// <summary>
        /// List of Part references, see <see cref="PartExtraParameterValue.AlternativesValue"/>
        /// </summary>
        AlternativesValue = 2,

        /// <summary>
        /// List of url to pdfs, see <see cref="PartExtraParameterValue.ReferenceValue"/>
        /// </summary>
        ReferenceValue = 3,

        /// <summary>
        /// List of Part Change Notifications (PCNs)
        /// </summary>
        Pcns = 4,

        /// <summary>
        /// Parameters grouped into categories: descriptive data, timing and signal data, discrete multiple choice parameters etc
        /// </summary>
        ParametricData = 5,
        Number = 6,
        Pcn = Pcns,
        Reference = ReferenceValue,
        DataSheetReferences = 7
    }
}
