/*
 * Pairs a via span type value with display text taken from the enum's description, for use as a
 * selectable list item.
 */
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.LayerSchema.CrossSections;

namespace Melnotro.LayerStackManager.UI.ViewModels;

public class ViaSpanTypeItem
{
    #region Constructors

    public ViaSpanTypeItem(ViaSpanType value)
    {
        Value = value;
    }

    #endregion

    #region Properties

    public ViaSpanType Value { get; }

    public string DisplayName => Value.GetEnumDescription();

    #endregion
}
