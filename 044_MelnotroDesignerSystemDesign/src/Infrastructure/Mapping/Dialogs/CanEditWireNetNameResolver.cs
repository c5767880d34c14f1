/*
 * Decides for an AutoMapper member mapping whether a wire's net name may be edited, allowing it
 * when at least one end pin has an external net name.
 */
using AutoMapper;

using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Dialogs;

/// <summary>
/// Можно ли редактировать имя сети провода
/// </summary>
public class CanEditWireNetNameResolver : IValueResolver<PhysicalConnectionWrapper, ConnectionAddressModel, bool>
{
    /// <inheritdoc/>
    public bool Resolve(PhysicalConnectionWrapper wrapper, ConnectionAddressModel destination, bool destMember, ResolutionContext context)
    {
        // False only when neither the first nor the last pin has a net name; a null pin counts as
        // having none.
        return !IsNetMissing(wrapper.FirstPin) || !IsNetMissing(wrapper.LastPin);
    }

    private bool IsNetMissing(Pin pin)
    {
        return string.IsNullOrEmpty(pin?.ExternalNetName);
    }
}
