/*
 * Accepts objects that belong to the owning component's current part and display mode. Plain
 * components and libraries go straight to the shared base check, using the component's current
 * part ID. Harness components first apply extra rules based on the document owner's type and the
 * object's own ID. Objects owned by an image are always rejected. Objects with any other owner
 * pass, and non-graphical or unowned objects fail. Hidden pins follow the optional constructor
 * override, else the component.
 */
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// Filters out all objects owned by component/library container that are not current part, display mode and is not a primitive.
/// Beside primitive drawing objects it allows pin record (including endpoints) and parameter objects that are not hidden.
/// </summary>
public class SchDataIteratorFilterCurrentPartPrimitives : SchDataIteratorFilterPartPrimitivesBase
{
    /// <summary>
    /// Null unless the boolean constructor was used; when set, it replaces every component's own
    /// hidden-pin setting.
    /// </summary>
    private readonly bool? overrideShowHiddenPins;

    /// <summary>
    /// </summary>
    public SchDataIteratorFilterCurrentPartPrimitives()
    {
    }

    /// <summary>
    /// </summary>
    /// <param name="inOverrideShowHiddenPins"></param>
    public SchDataIteratorFilterCurrentPartPrimitives(bool inOverrideShowHiddenPins)
    {
        overrideShowHiddenPins = inOverrideShowHiddenPins;
    }

    /// <summary>
    /// </summary>
    /// <returns></returns>
    public override bool ObjectPassFilter(ISchDataObject dataObject)
    {
        if (dataObject is not ISchDataGraphicalObject graphicalObject)
        {
            return false;
        }

        // The owner is read once and reused by each handler below.
        ISchDataObject? ownerContainer = graphicalObject.GetOwnerContainer();

        if (ownerContainer == null)
        {
            return false;
        }

        TObjectId ownerContainerId = ownerContainer.GetObjectID();

        switch (ownerContainerId)
        {
            case TObjectId.eSchComponent:
                return HandleComponentOwner(graphicalObject, ownerContainer);
            case TObjectId.eHarnessComponent:
                return HandleHarnessComponentOwner(graphicalObject, ownerContainer);
            case TObjectId.eImage:
                // Objects whose owner container is an image never pass this filter.
                return false;
            case TObjectId.eSchLib:
                return HandleLibraryOwner(graphicalObject, ownerContainer);
            default:
                return true;
        }
    }

    private bool HandleComponentOwner(ISchDataGraphicalObject graphicalObject, ISchDataObject ownerContainer)
    {
        if (ownerContainer is not ISchDataComponent schDataComponent)
        {
            return false;
        }

        // Passing the current part ID limits drawing objects to that part, while pins with owner
        // part 0 still pass through the base check.
        return IsObjectCurrentPartPrimitive(
            graphicalObject,
            schDataComponent.GetCurrentPartID(),
            schDataComponent.GetDisplayMode(),
            overrideShowHiddenPins ?? schDataComponent.GetShowHiddenPins(),
            schDataComponent.GetShowHiddenFields());
    }

    private bool HandleHarnessComponentOwner(ISchDataGraphicalObject graphicalObject, ISchDataObject ownerContainer)
    {
        if (ownerContainer is not ISchDataHarnessComponent schDataHarnessComponent)
        {
            return false;
        }

        // The document owner decides which extra harness rules apply; when it is null, only the
        // base check runs.
        ISch_BasicContainer documentOwner = graphicalObject.GetOwnerDocumentOwner();

        if (documentOwner is not null)
        {
            var documentOwnerId = documentOwner.GetState_ObjectId();
            // Despite its name, this holds the graphical object's own ID, not the container's.
            TObjectId ownerContainerId = graphicalObject.GetObjectID();

            // Inside a harness connector type, designators, images and parameters skip the extra
            // check.
            if (documentOwnerId == TObjectId.eHarnessConnectorType)
            {
                switch (ownerContainerId)
                {
                    case TObjectId.eDesignator:
                    case TObjectId.eImage:
                    case TObjectId.eParameter:
                        break;
                    default:
                    {
                        // Any other object is rejected when the main physical model reports that
                        // it is not hidden. If the model is missing, the result is null rather
                        // than false, so the object falls through to the base check.
                        if (((ISchDataComplexText)schDataHarnessComponent.GetMainPhysicalModel())?.GetIsHidden() == false)
                        {
                            return false;
                        }

                        break;
                    }
                }
            }
            else if (documentOwnerId == TObjectId.eHarnessConnector && ownerContainerId == TObjectId.eImage)
            {
                // Images inside a harness connector are rejected outright.
                return false;
            }
        }

        return IsObjectCurrentPartPrimitive(
            graphicalObject,
            schDataHarnessComponent.GetCurrentPartID(),
            schDataHarnessComponent.GetDisplayMode(),
            overrideShowHiddenPins ?? schDataHarnessComponent.GetShowHiddenPins(),
            schDataHarnessComponent.GetShowHiddenFields());
    }

    private bool HandleLibraryOwner(ISchDataGraphicalObject graphicalObject, ISchDataObject ownerContainer)
    {
        // Library objects are judged against the current component's current part and display
        // mode.
        ISchDataComponent currentComponent = (ownerContainer as ISchDataLibrary)?.GetCurrentComponent();

        if (currentComponent is null)
        {
            return false;
        }

        return IsObjectCurrentPartPrimitive(
            graphicalObject,
            currentComponent.GetCurrentPartID(),
            currentComponent.GetDisplayMode(),
            overrideShowHiddenPins ?? currentComponent.GetShowHiddenPins(),
            currentComponent.GetShowHiddenFields());
    }
}
