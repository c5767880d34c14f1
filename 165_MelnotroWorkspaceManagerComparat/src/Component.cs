/*
 * Component wrapper that adds the physical path and the wrapper of the first sub-part to what Part
 * reads.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class Component : Part
{
    public string PhysicalPath { get; }

    public Part FirstSubPart { get; }

    public Component(IComponent component)
        : base(component)
    {
        PhysicalPath = component.DM_PhysicalPath().Unnull();
        // Only index 0 is read and wrapped here.
        FirstSubPart = (Part)WrapperFactory.Instance.GetOrCreateWrapper(component.DM_SubParts(0));
    }
}
