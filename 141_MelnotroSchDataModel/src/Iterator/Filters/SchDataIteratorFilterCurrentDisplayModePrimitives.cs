/*
 * Decides whether a schematic data object passes iteration by looking at the container that owns
 * it. Objects owned by a schematic or harness component are checked against that component's
 * display mode. Objects owned by a library are checked against the library's current component.
 * Any part ID is accepted because CIgnorePartId is passed to the shared base check. Objects with
 * any other owner pass unchanged, while non-graphical or unowned objects are rejected. Hidden pins
 * follow the constructor override when one is given, and otherwise follow the component.
 */
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// Filters out all objects owned by component/library container that are not current display mode and is not a primitive.
/// Beside primitive drawing objects it allows pin record (including endpoints) and parameter objects that are not hidden.
/// </summary>
public class SchDataIteratorFilterCurrentDisplayModePrimitives : SchDataIteratorFilterPartPrimitivesBase
{
    /// <summary>
    /// Stays null when the parameterless constructor is used, so each check falls back to the
    /// owning component's own hidden-pin setting.
    /// </summary>
    private readonly bool? overrideShowHiddenPins;

    /// <summary>
    /// </summary>
    public SchDataIteratorFilterCurrentDisplayModePrimitives()
    {
    }

    /// <summary>
    /// </summary>
    /// <param name="overrideShowHiddenPins"></param>
    public SchDataIteratorFilterCurrentDisplayModePrimitives(bool overrideShowHiddenPins)
    {
        this.overrideShowHiddenPins = overrideShowHiddenPins;
    }

    /// <summary>
    /// </summary>
    /// <param name="dataObject"></param>
    /// <returns></returns>
    public override bool ObjectPassFilter(ISchDataObject dataObject)
    {
        // Rejects non-graphical objects and objects with no owner container before the container's
        // ID is read.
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
                // Objects owned by any container other than a component or library are not
                // restricted by this filter.
                return true;
        }
    }

    private bool HandleComponentOwner(ISchDataGraphicalObject graphicalObject, ISchDataObject ownerContainer)
    {
        // A container that reports a component ID but does not implement ISchDataComponent is
        // rejected rather than cast.
        if (ownerContainer is not ISchDataComponent schDataComponent)
        {
            return false;
        }

        return IsObjectCurrentPartPrimitive(
            graphicalObject,
            CIgnorePartId,
            schDataComponent.GetDisplayMode(),
            overrideShowHiddenPins ?? schDataComponent.GetShowHiddenPins(),
            schDataComponent.GetShowHiddenFields());
    }

    private bool HandleLibraryOwner(ISchDataGraphicalObject graphicalObject, ISchDataObject ownerContainer)
    {
        // The library's currently selected component supplies the display mode; a non-library
        // owner or no current component rejects the object.
        ISchDataComponent currentComponent = (ownerContainer as ISchDataLibrary)?.GetCurrentComponent();

        if (currentComponent is null)
        {
            return false;
        }

        return IsObjectCurrentPartPrimitive(
            graphicalObject,
            CIgnorePartId,
            currentComponent.GetDisplayMode(),
            overrideShowHiddenPins ?? currentComponent.GetShowHiddenPins(),
            currentComponent.GetShowHiddenFields());
    }
}
