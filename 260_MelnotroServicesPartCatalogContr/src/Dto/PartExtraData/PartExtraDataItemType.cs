namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Only Parameter is a single value; the other types are groups. Numbering matches
    /// PartExtraParameterValueType up to 5.
    /// </summary>
    public enum PartExtraDataItemType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Single parameter
        /// </summary>
        Parameter = 1,

        /// <summary>
        /// Group Alternatives
        /// </summary>
        Alternatives = 2,

        /// <summary>
        /// Group Reference Designs
        /// </summary>
        References = 3,

        /// <summary>
        /// PCN group
        /// </summary>
        Pcns = 4,

        /// <summary>
        /// Contains Parameters grouped into categories: descriptive data, timing and signal data, discrete multiple choice parameters etc
        /// </summary>
        ParametricData = 5,
        Document = 6,
        Parameters = Parameter,
        Lifecycle = 7,
        Documentation = 8,
        Compliance = 9
    }
}
