using RT_SafeInterfaceList;
using RT_PropertiesDataModel;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IReviewGraphicalObject (implemented by the schematic data model's SchReviewGraphicalObject).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReviewGraphicalObject : IGraphicalObject
    {
        ISafeInterfaceList GetLines();
        void UpdateBounds();
        void AddLine(IPolyline line);
        bool GetIsVisible();
    }
}
