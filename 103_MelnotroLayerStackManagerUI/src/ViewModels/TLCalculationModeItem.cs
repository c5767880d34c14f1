/*
 * Pairs a transmission-line calculation mode with a display name read from its enum description.
 */
#region Using directives
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Extensions;
#endregion

namespace Melnotro.LayerStackManager.UI.ViewModels;

public class TLCalculationModeItem
{
    public TLCalculationModeItem(TLCalculationMode value)
    {
        Value = value;
    }

    public TLCalculationMode Value { get; }
    public string DisplayName => Value.GetEnumDescription();
}
