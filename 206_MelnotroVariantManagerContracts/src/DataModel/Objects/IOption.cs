/*
 * A saveable, renameable option with a variation kind. ValuesChanged carries a group component and
 * a value, the same pair that OnValuesChanged takes and that OptionValueChangedEventArgs holds.
 */
using System;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.EventArgs;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IOption : ISavedDataModel, IRenamedDataModel, IValueObject
    {
        GroupVariationKind VariationKind { get; }

        event EventHandler<OptionValueChangedEventArgs> ValuesChanged;

        void OnValuesChanged(IGroupComponent variantComponent, IVariantValue newValue);
    }
}
