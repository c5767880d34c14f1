/*
 * Creates a primitive defaults tree item from an item, unit system, document kind and parent view
 * model.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using RT_ClientServerInterface;

namespace Melnotro.OptionsPages.Service.ViewModels.PrimitiveDefaults;

public interface IPrimitiveDefaultsTreeItemViewModelFactory
{
    IPrimitiveDefaultsTreeItemViewModel Create(IPrimitiveDefaultsItem item, MeasurementSystem unitSystem, string documentKind, PrimitivesDefaultsViewModel parent);
}
