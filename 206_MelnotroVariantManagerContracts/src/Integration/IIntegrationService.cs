/*
 * Builds entity adapters in three ways: from an ObjectType alone, from a variant component with
 * its variant and value, or from a group component with its group, option and value. Notify passes
 * along a sender, a notification kind and an adapter. GetSelectedEntities has the same shape as
 * IVariantManagerEntitySource's method.
 */
using Melnotro.VariantManager.Contracts.DataModel.Objects;

namespace Melnotro.VariantManager.Contracts.Integration
{
    public interface IIntegrationService
    {
        void Notify(object sender, NotificationType notificationType, IVariantManagerEntity adapter);

        IVariantManagerEntity ConstructEntityAdapter(ObjectType objectType);

        IVariantManagerEntity ConstructVariantEntityAdapter(IVariantComponent component, IVariant variant, IVariantValue currentValue);

        IVariantManagerEntity ConstructGroupEntityAdapter(IGroupComponent component, IGroup group, IOption option, IVariantValue variantValue);

        IVariantManagerEntity[] GetSelectedEntities();
        void UnloadData();
    }
}
