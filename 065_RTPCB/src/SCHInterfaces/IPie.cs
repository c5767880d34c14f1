using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IPie (implemented by the schematic data model's SchPie).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPie : IArc, IGraphicalObject
    {
        bool GetState_IsSolid();
        void SetState_IsSolid(bool value);
    }
}
