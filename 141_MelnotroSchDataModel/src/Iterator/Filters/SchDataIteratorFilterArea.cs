/*
 * Passes a data object when its owner is a graphical object whose bounding rectangle touches a
 * fixed rectangle given by two corners.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using Rt_SchematicDrawing;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

public class SchDataIteratorFilterArea : SchDataIteratorFilterAbstract
{
    private readonly TCoordRect filteredRect;

    public SchDataIteratorFilterArea(int x1, int y1, int x2, int y2)
    {
        filteredRect.x1 = x1;
        filteredRect.y1 = y1;
        filteredRect.x2 = x2;
        filteredRect.y2 = y2;
    }

    public override bool ObjectPassFilter(ISchDataObject container)
    {
        var objectGro = container.GetOwner() as IGraphicalObject;
        // An owner that is not a graphical object has no bounding rectangle to test, so the object
        // is rejected.
        if (objectGro == null)
        {
            return false;
        }

        var boundingRect = new BrNonAccessibleChildren(objectGro).Calculate();
        return boundingRect.RectTouchRect(filteredRect);
    }
}
