using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IEllipse (implemented by the schematic data model's SchEllipse).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEllipse : IGraphicalObject
    {
        void SetState_SecondaryRadius(int radius);
        int GetState_SecondaryRadius();
    }
}
