/*
 * Wraps one logical object as an ISdObject. The id is the object's Id as text, which subclasses
 * may override, and the path comes from the object's GetPath helper.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;

internal abstract class BaseAdapter<T> : ISdObject where T : BaseLogicalObject
{
    protected readonly T AdaptedObject;

    internal BaseAdapter(T adaptedObject)
    {
        AdaptedObject = adaptedObject;
    }

    public virtual string GetId()
    {
        return AdaptedObject.Id.ToString();
    }

    public string GetPath()
    {
        return AdaptedObject.GetPath();
    }
}
