using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;

/// <summary>
/// An entry pin's address for the properties panel: the physical connection that mates it.
/// </summary>
public class DrawingObjectAddressAdapter : IDrawingObjectAddress
{
    public DrawingObjectAddressAdapter(PhysicalConnectionWrapper wrapper)
    {
        Wrapper = wrapper;
    }

    public PhysicalConnectionWrapper Wrapper { get; }
}
