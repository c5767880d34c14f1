/*
 * Holds one layer's widths and gaps for a differential pairs routing rule, tied to its rule by the
 * constructor. Validity is worked out on every read from the three widths and three gaps, so there
 * is no stored state to refresh after an edit. SetDefaultValues fills all six values with the 15
 * mil and 10 mil defaults.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Routing;

/// <summary>
/// One signal layer of a layer stack in a differential-pairs routing rule: the pair's widths and
/// gaps. A width or gap is invalid when it breaks the order minimum &lt;= preferred &lt;= maximum.
/// </summary>
public class DiffPairsRoutingByLayerData : IDiffPairsRoutingByLayerData
{
    /// <summary>
    /// Static readonly, so every instance shares these values; the default-value checks below
    /// compare against them.
    /// </summary>
    public static readonly LengthValue DefaultWidth = new LengthValue(15, LengthUnit.Mil);
    public static readonly LengthValue DefaultGap = new LengthValue(10, LengthUnit.Mil);

    public DiffPairsRoutingByLayerData(IRuleData rule)
    {
        Rule = rule;
    }

    public IRuleData Rule { get; }
    public int Order { get; set; }
    public uint LayerId { get; set; }
    public string LayerName { get; set; }
    public uint LayerColor { get; set; }
    public LayerType LayerType { get; set; }
    public ILayerStackData LayerStackData { get; set; }
    public LengthValue MinimumWidth { get; set; }
    public LengthValue PreferredWidth { get; set; }
    public LengthValue MaximumWidth { get; set; }
    public LengthValue MinimumGap { get; set; }
    public LengthValue PreferredGap { get; set; }
    public LengthValue MaximumGap { get; set; }

    /// <summary>
    /// Each check tests its own value against both others, so one bad value can mark two of them.
    /// For example, minimum 10, preferred 8 and maximum 20 set IsMinValueInvalid (10 &gt; 8) and
    /// IsPrefValueInvalid (8 &lt; 10), but not IsMaxValueInvalid.
    /// </summary>
    public bool IsMinValueInvalid => MinimumWidth > PreferredWidth || MinimumWidth > MaximumWidth;
    public bool IsPrefValueInvalid => PreferredWidth < MinimumWidth || PreferredWidth > MaximumWidth;
    public bool IsMaxValueInvalid => MaximumWidth < MinimumWidth || MaximumWidth < PreferredWidth;
    public bool IsMinGapValueInvalid => MinimumGap > PreferredGap || MinimumGap > MaximumGap;
    public bool IsPrefGapValueInvalid => PreferredGap < MinimumGap || PreferredGap > MaximumGap;
    public bool IsMaxGapValueInvalid => MaximumGap < MinimumGap || MaximumGap < PreferredGap;

    /// <summary>
    /// Any one of the six checks makes the layer invalid. After SetDefaultValues the three widths
    /// and the three gaps are each equal, so this is false.
    /// </summary>
    public bool HasInvalidData => IsMinValueInvalid || IsPrefValueInvalid || IsMaxValueInvalid
        || IsMinGapValueInvalid || IsPrefGapValueInvalid || IsMaxGapValueInvalid;

    public bool HasDefaultWidthValues => MinimumWidth == DefaultWidth && PreferredWidth == DefaultWidth && MaximumWidth == DefaultWidth;
    public bool HasDefaultGapValues => MinimumGap == DefaultGap && PreferredGap == DefaultGap && MaximumGap == DefaultGap;

    public void SetDefaultValues()
    {
        MinimumWidth = PreferredWidth = MaximumWidth = DefaultWidth;
        MinimumGap = PreferredGap = MaximumGap = DefaultGap;
    }
}
