using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ICompileMask: a compile mask, the collapsible rectangle whose covered objects are
    /// left out of compilation (the schematic painter draws it half transparent with its button).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICompileMask : ICollapsibleRectangle, IRectangle, IGraphicalObject, IBasicContainer
    {
    }
}
