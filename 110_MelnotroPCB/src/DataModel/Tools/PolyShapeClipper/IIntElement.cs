using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// One element of a contour: a segment or an arc (center and signed radius) from start to end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntElement
    {
        new TIntElementType GetType();

        Basic.TPoint GetStart();

        Basic.TPoint GetEnd();

        Basic.TPoint GetCenter();

        int GetRadius();
    }
}
