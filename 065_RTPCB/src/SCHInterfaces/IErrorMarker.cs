using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IErrorMarker (implemented by the schematic data model's SchErrorMarker).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IErrorMarker : IDirective
    {

    }
}
