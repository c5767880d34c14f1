/*
 * Returns the component that owns a net item's part, or null when the part is not an IDDMPart.
 */
using Melnotro.Sch.Interfaces.Compilation.DDM;

namespace Melnotro.Sch.Compilation.Adapters.Extensions;

public static class PinExtensions
{
    public static RT_Workspace.IComponent GetOwnerComponent(this RT_Workspace.INetItem pin)
        => (pin.DM_Part() as IDDMPart)?.OwnerComponent();
}
