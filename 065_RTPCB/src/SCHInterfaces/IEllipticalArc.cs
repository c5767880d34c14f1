using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IEllipticalArc (implemented by the schematic data model's SchEllipticalArc).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEllipticalArc : IArc
    {
        int GetState_SecondaryRadius();
        void SetState_SecondaryRadius(int radius);
    }
}
