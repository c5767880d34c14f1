/*
 * Accepts an object only when the bounding rectangle of its graphical owner lies wholly inside the
 * fixed rectangle; an object that sticks out even partly is rejected.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using Rt_SchematicDrawing;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// - Direct clone of SchDataIteratorFilterArea, which ObjectPassFilter changed 
/// to check enclosed instead of touch. 
/// </summary>
public class SchDataIteratorFilterAreaEnclose : SchDataIteratorFilterAbstract
{
    private readonly TCoordRect filteredRect;

    public SchDataIteratorFilterAreaEnclose(int x1, int y1, int x2, int y2)
    {
        filteredRect.x1 = x1;
        filteredRect.y1 = y1;
        filteredRect.x2 = x2;
        filteredRect.y2 = y2;
    }

    public override bool ObjectPassFilter(ISchDataObject container)
    {
        var objectGro = container.GetOwner() as IGraphicalObject;
        // An owner that is not a graphical object is rejected, the same as in the touch variant.
        if (objectGro == null)
        {
            return false;
        }

        var boundingRect = new BrNonAccessibleChildren(objectGro).Calculate();
        return boundingRect.RectEnclosedInRect(filteredRect);
    }
}
