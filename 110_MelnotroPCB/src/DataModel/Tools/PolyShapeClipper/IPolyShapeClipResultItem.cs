using System;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.PolygonClipper;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// One contour of a clip's result: its shape, whether it is a hole, whether it is one of the
    /// caller's own input shapes, and its GPC polygon. (The host's SafeListWrapperPolyShapeClipResultItemDefs
    /// interface keeps only the vtable slots of these members.)
    /// </summary>
    public interface IPolyShapeClipResultItem
    {
        PolygonalShape GetShape();

        Boolean GetIsHole();

        void SetIsHole(Boolean aData);

        Boolean GetIsOriginalShape();

        Polygon GetAsGPC();
    }
}
