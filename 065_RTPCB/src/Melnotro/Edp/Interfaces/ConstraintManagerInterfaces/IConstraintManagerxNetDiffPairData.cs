using RT_Workspace;

namespace Melnotro.Edp.Interfaces.ConstraintManagerInterfaces
{
    /// <summary>
    /// Differential pair data for an sxNet. A member net name is Prefix plus the member's suffix,
    /// for example "CLK" with "+" and "-" gives "CLK+" and "CLK-".
    /// </summary>
    public interface IConstraintManagerxNetDiffPairData : IConstraintManagerData
    {
        /// <summary>
        /// Object scope encoded to string.
        /// </summary>
        string PackedScope { get; }
        /// <summary>
        /// Prefix of the differential pair naming. Concatenates the positive & negative pair members.
        /// </summary>
        string Prefix { get; }
        /// <summary>
        /// Suffix of the positive member of the pair. Most often set to "+" for schematic drawings.
        /// </summary>
        string PositiveSuffix { get; }
        /// <summary>
        /// Suffix of the negative member of the pair. Most often set to "-" for schematic drawings.
        /// </summary>
        string NegativeSuffix { get; }
        /// <summary>
        /// Position sxNet packed scope.
        /// </summary>
        string PositivexNetPackedScope { get; }
        /// <summary>
        /// Negative sxNet packed scope.
        /// </summary>
        string NegativexNetPackedScope { get; }
    }
}
