/*
 * For one variant component, maps variants to their original and new values twice, once for
 * differences and once for conflicts.
 */
using System.Collections.Generic;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IConflictedComponent
    {
        IVariantComponent Component { get; }

        bool IsUserActionRequired { get; }

        Dictionary<IVariant, (IVariantValue OriginalValue, IVariantValue NewValue)> Difference { get; }

        Dictionary<IVariant, (IVariantValue OriginalValue, IVariantValue NewValue)> Conflicts { get;}
    }
}
