/*
 * Read-only solder-mask expansion values: an expansion plus Top and Bottom lengths with a flag
 * linking them, tenting flags per side and a from-hole-edge flag.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Mask;

/// <summary>
/// A solder-mask expansion rule.
/// </summary>
public interface ISolderMaskExpansionData : IRuleData
{
    LengthValue Expansion { get; }
    LengthValue Top { get; }
    LengthValue Bottom { get; }
    bool TopAndBottomLinked { get; }
    bool TentingTop { get; }
    bool TentingBottom { get; }
    bool FromHoleEdge { get; }
}
