/*
 * Generic adapter that exposes a conflict's kind, validity, resolved state and related object
 * through ISdConflict.
 */
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;

internal abstract class ConflictAdapter<T> : BaseAdapter<T>, ISdConflict where T : ConflictBase
{
    internal ConflictAdapter(T adaptedObject) : base(adaptedObject)
    {
    }

    public TSdConflictKind GetConflictKind()
    {
        return AdaptedObject.ConflictKind;
    }

    /// <summary>
    /// Goes through the factory, so a conflict without an object returns null, and the related
    /// object's adapter is created once and then reused.
    /// </summary>
    public ISdObject? GetRelatedObject()
    {
        return AdapterFactory.GetAdapter<ISdObject>(AdaptedObject.Object);
    }

    public bool GetIsValid()
    {
        return AdaptedObject.IsValid;
    }

    public bool GetIsResolved()
    {
        return AdaptedObject.IsResolved;
    }
}
