/*
 * Payload of IOption.ValuesChanged: the group component concerned and its variant value. Both
 * properties have public setters, so a handler can replace them after construction.
 */
using Melnotro.VariantManager.Contracts.DataModel.Objects;

namespace Melnotro.VariantManager.Contracts.EventArgs
{
    public class OptionValueChangedEventArgs
    {
        public OptionValueChangedEventArgs(IGroupComponent groupComponent, IVariantValue variantValue)
        {
            VariantValue = variantValue;
            GroupComponent = groupComponent;
        }

        public IGroupComponent GroupComponent { get; set; }

        public IVariantValue VariantValue { get; set; }
    }
}
