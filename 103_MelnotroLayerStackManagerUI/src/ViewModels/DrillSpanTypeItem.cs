using Melnotro.Infrastructure.Extensions;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// Pairs a drill span type with the description text shown in selection lists.
/// </summary>
public class DrillSpanTypeItem
{
    public DrillSpanTypeItem(DrillSpanType value)
    {
        Value = value;
    }

    public DrillSpanType Value { get; }

    public string DisplayName => Value.GetEnumDescription();
}
