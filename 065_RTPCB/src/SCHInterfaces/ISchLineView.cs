using System.Runtime.InteropServices;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a line view: its lines, read by index up to their count, and its orientation.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchLineView : IGraphicalObject, IBasicContainer
    {
        int GetState_LinesCount();
        Basic.TCoordRect GetState_Line(int index);
        TRotationBy90 GetState_Orientation();
        void SetState_Orientation(TRotationBy90 value);
    }
}
