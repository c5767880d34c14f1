using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IRectangularGroup (implemented by the schematic data model's SchRectangularGroup).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRectangularGroup : IParametrizedGroup
    {
        void SetState_XSize(int value);
        void SetState_YSize(int value);
        int GetState_XSize();
        int GetState_YSize();
    }
}
