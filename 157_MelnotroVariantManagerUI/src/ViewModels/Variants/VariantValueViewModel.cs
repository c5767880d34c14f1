/*
 * Wraps an IVariantValue for the UI layer, passing through its name, predefined flag, variation
 * kind and managed flag. A value counts as modified only when it is a non-predefined addition.
 * Equality and hashing follow the wrapped data model.
 */
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.UI.ViewModels.Variants;

public class VariantValueViewModel : ViewModelBase, IValueViewModel
{
    private readonly IVariantValue variantValue;
    public VariantValueViewModel(IVariantValue variantValue, IMessenger messenger) : base(messenger)
    {
        this.variantValue = variantValue;
    }

    public bool IsPredefined => variantValue.IsPredefined;

    public string Name => ((IComponent)variantValue).Name;

    public VariationKind VariationKind => variantValue.VariationKind;

    /// <summary>
    /// A null wrapped value yields false here.
    /// </summary>
    public bool IsManaged => ((IComponent)variantValue)?.IsManaged ?? false;

    /// <summary>
    /// For example, a non-predefined value with kind Add gives true; a predefined value or any
    /// other kind gives false.
    /// </summary>
    public override bool IsModified => !IsPredefined && VariationKind == VariationKind.Add;

    public IVariantValue DataModel => variantValue;
    public override string ToString() => Name;

    public IValueObject GetDataModel() => variantValue;

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        // Requires the exact runtime type, so subclass instances never compare equal.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        return Equals((VariantValueViewModel)obj);
    }

    /// <summary>
    /// Hashes the wrapped value, matching Equals, which compares DataModel.
    /// </summary>
    public override int GetHashCode() => variantValue?.GetHashCode() ?? 0;

    protected bool Equals(VariantValueViewModel other) => other.DataModel.Equals(DataModel);
}
