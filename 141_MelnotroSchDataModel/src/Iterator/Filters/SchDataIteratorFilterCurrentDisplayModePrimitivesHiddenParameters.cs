/*
 * Routes each object by its owner container in the same way as the current display mode filter,
 * accepting any part ID. The difference is that true is always passed for hidden fields, so hidden
 * parameters and designators pass. Hidden pins always follow the owning component, because there
 * is no override.
 */
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// Filters out all objects owned by component/library container that are not current display mode
/// and is not a primitive. Unlike SchDataIteratorFilterCurrentDisplayModePrimitives it allows hidden
/// parameter objects.
/// </summary>
public class SchDataIteratorFilterCurrentDisplayModePrimitivesHiddenParameters : SchDataIteratorFilterPartPrimitivesBase
{
    /// <summary>
    /// </summary>
    /// <param name="dataObject"></param>
    /// <returns></returns>
    public override bool ObjectPassFilter(ISchDataObject dataObject)
    {
        // Non-graphical or unowned objects cannot be matched to a component and are rejected.
        if (dataObject is not ISchDataGraphicalObject graphicalObject || graphicalObject.GetOwnerContainer() == null)
        {
            return false;
        }

        TObjectId ownerContainerId = graphicalObject.GetOwnerContainer().GetObjectID();

        switch (ownerContainerId)
        {
            case TObjectId.eSchComponent:
            case TObjectId.eHarnessComponent:
                return HandleComponentOwner(graphicalObject, graphicalObject.GetOwnerContainer());
            case TObjectId.eSchLib:
                return HandleLibraryOwner(graphicalObject, graphicalObject.GetOwnerContainer());
            default:
                // Objects whose owner is neither a component nor a library pass unfiltered.
                return true;
        }
    }

    private bool HandleComponentOwner(ISchDataGraphicalObject graphicalObject, ISchDataObject ownerContainer)
    {
        if (ownerContainer is not ISchDataComponent schDataComponent)
        {
            return false;
        }

        // The final true admits parameters and designators even when they are hidden.
        return IsObjectCurrentPartPrimitive(
            graphicalObject,
            CIgnorePartId,
            schDataComponent.GetDisplayMode(),
            schDataComponent.GetShowHiddenPins(),
            true);
    }

    private bool HandleLibraryOwner(ISchDataGraphicalObject graphicalObject, ISchDataObject ownerContainer)
    {
        // The library case uses the library's current component and rejects the object when there
        // is none.
        ISchDataComponent currentComponent = (ownerContainer as ISchDataLibrary)?.GetCurrentComponent();

        if (currentComponent is null)
        {
            return false;
        }

        return IsObjectCurrentPartPrimitive(
            graphicalObject,
            CIgnorePartId,
            currentComponent.GetDisplayMode(),
            currentComponent.GetShowHiddenPins(),
            true);
    }
}
