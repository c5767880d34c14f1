namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.DiffPairsRoutingPart
{
    /// <summary>
    /// Grid column identifiers for differential-pair routing. Each width limit is followed by its
    /// matching gap, so reordering the members breaks that pairing.
    /// </summary>
    public enum DiffPairsRoutingColumnNames
    {
        IsSelected,
        LayerColor,
        Layers,
        /// <summary>
        /// Minimum Width
        /// </summary>
        MinimumWidth,

        /// <summary>
        /// Minimum Gap
        /// </summary> 
        MinimumGap,

        /// <summary>
        /// Preferred Width
        /// </summary> 
        PreferredWidth,

        /// <summary>
        /// Preferred Gap
        /// </summary> 
        PreferredGap,

        /// <summary>
        /// Maximum Width
        /// </summary> 
        MaximumWidth,

        /// <summary>
        /// Maximum Gap
        /// </summary> 
        MaximumGap
    }
}
