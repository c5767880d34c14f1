/*
 * Manages the parameter children of one graphical object: listing, positioning, adding,
 * validating, removing and copying them, and rotating or mirroring the object's first-level
 * children, with automatic parameter placement redone afterwards. Parameters are read as
 * first-level eParameter children via SchIterator. Behaviour splits on whether the wrapped object
 * is a SchParametrizedGroup. For a group, comment parameters and designators are transformed like
 * everything else, configurable parameters are listed, and the group's own location moves too; for
 * other objects those are left alone. Placement points come from bounding rectangles through
 * virtual methods that subclasses can override.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils;

public class ParametrizedGroupImplementation
{
    /// <summary>
    /// Fixed at construction; selects the group rules used by the listing, filtering and transform
    /// methods.
    /// </summary>
    private readonly bool isOwnedByParametrizedGroup;

    protected SCHInterfaces.IGraphicalObject GraphicalObject { get; }

    public ParametrizedGroupImplementation(SCHInterfaces.IGraphicalObject graphicalObject)
    {
        GraphicalObject = graphicalObject ?? throw new NullReferenceException();
        isOwnedByParametrizedGroup = graphicalObject is SchParametrizedGroup;
    }

    public void RemoveAllParameters()
    {
        // Parameters are gathered into a separate list first so removal does not happen while the
        // object's children are being enumerated.
        var parameters = new SafeInterfaceList(null);
        GetState_AllParameters(parameters);

        foreach (var parameter in parameters.GetItems<SCHInterfaces.ISchParameter>())
            GraphicalObject.RemoveParameter(parameter);
    }

    public void GetState_AllParameters(RT_SafeInterfaceList.ISafeInterfaceList list)
    {
        list.Clear_ISafeInterfaceList();

        foreach (var parameter in EnumerateGraphicalObjectAllParameters())
        {
            // A parameter is listed when it is neither a comment nor predefined, or, for a group,
            // whenever it is configurable even if it is a comment or predefined.
            if ((!parameter.IsComment() && !parameter.IsPredefinedParameter()) || (isOwnedByParametrizedGroup && parameter.GetState_IsConfigurable()))
                list.Add_ISafeInterfaceList(parameter);
        }
    }

    private void ResetAllSchParametersPositionInternal()
    {
        // Objects implementing IParametrizedGroup run their own reset, which may be overridden;
        // all others use the virtual method below.
        if (GraphicalObject is SCHInterfaces.IParametrizedGroup parametrizedGroup)
        {
            parametrizedGroup.ResetAllSchParametersPosition();
            return;
        }

        ResetAllSchParametersPosition();
    }

    public virtual void ResetAllSchParametersPosition()
    {
        // Every autopositioned modifiable parameter goes to the same point, the top-left of the
        // bounds that exclude parameters and hidden objects, with rotation reset to zero and the
        // font updated to match; parameters with autoposition off keep their place.
        var point = GetPointForParameters();
        foreach (var parameter in EnumerateGraphicalObjectModifiableParameters())
        {
            if (!parameter.GetState_Autoposition())
                continue;

            parameter.MoveToXY(point.X, point.Y);
            parameter.SetState_Orientation(Rt_Schematic.TRotationBy90.eRotate0);
            parameter.UpDateFontFromOrientation();
        }
    }

    public void GraphicallyInvalidateAllParameters()
    {
        foreach (var parameter in EnumerateGraphicalObjectModifiableParameters())
            parameter.GraphicallyInvalidate();
    }

    public bool Import_FromUser_Parameters()
    {
        // Opens the properties panel modally and returns true regardless of the dialog outcome.
        Melnotro.Sch.Base.Utils.IPPUtils.ShowPropertiesPanelModalDialog(GraphicalObject);
        return true;
    }

    public void OffsetParameters_Default()
    {
        var point = GetPointForParameters();

        // Visible parameters are stacked from the top-left point with Y advanced by each one's Y
        // size; e.g. from Y 100 with sizes 10 and 12 they land at Y 100 and 110. Hidden parameters
        // keep their position.
        foreach (var parameter in EnumerateGraphicalObjectModifiableParameters())
        {
            if (parameter.GetState_IsHidden())
                continue;

            parameter.MoveToXY(point.X, point.Y);
            point.Y += parameter.GetState_YSize();
        }
    }

    public SCHInterfaces.ISchParameter DoAddParameter(SCHInterfaces.ISchParameter newParameter)
    {
        // Only positions the parameter at the top-left of all visible children; it is not attached
        // to the object here.
        var point = GetPointForAddedParameter();
        newParameter.MoveToXY(point.X, point.Y);
        return newParameter;
    }

    protected virtual rt_basic.TLocation GetPointForParameters()
    {
        return new BrNoParameterNoHiddenObject(GraphicalObject).Calculate().TopLeft();
    }

    protected virtual rt_basic.TLocation GetPointForAddedParameter()
    {
        return new BrAllVisibleChildren(GraphicalObject).Calculate().TopLeft();
    }

    protected virtual rt_basic.TLocation GetPointForCreatedParameter(int parameterHeight)
    {
        // Bottom-left of the visible bounds translated by minus the parameter height in Y.
        return new BrAllVisibleChildren(GraphicalObject).Calculate().BottomLeft().Translate(0, -parameterHeight);
    }

    public bool AddParameterInternal(string name, string value, Rt_Schematic.TObjectId parameterObjectId, out Rt_Schematic.ISch_Parameter parameter)
    {
        parameter = null;
        var parameterDesignUnit = SchInterfaces.GetOwnerDocumentUnitSystem(GraphicalObject);
        // Copy of the global template for the given kind in the owner document's unit system; a
        // null copy creates nothing and returns false.
        var newParameter = ObjectsFactory.Instance.GetGlobalCopy<SchParameter>(parameterObjectId, parameterDesignUnit);
        if (newParameter == null)
            return false;

        var point = GetPointForCreatedParameter(newParameter.GetState_YSize());

        var document = GraphicalObject.GetOwnerDocumentExt();
        // A unique id is assigned only when an owner document is found.
        if (document != null)
        {
            newParameter.SetState_UniqueId(document.GenerateUniqueID());
        }
        // An empty name or value keeps the template's own.
        if (!string.IsNullOrEmpty(name))
            newParameter.SetState_Name(name);
        if (!string.IsNullOrEmpty(value))
            newParameter.SetState_Text(value);
        newParameter.MoveToXY(point.X, point.Y);

        // A parameter named "Rule" takes its text from the focused project's default PCB type.
        // When that is neither "PCB" nor "PCADPCB" the workspace prompts for one, and if the
        // answer is still neither, the text is left as is; without a workspace or focused project
        // nothing is set.
        if (string.Equals(newParameter.GetState_Name(), "Rule", StringComparison.OrdinalIgnoreCase))
        {
            var workspace = Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>();
            var focusedProject = workspace?.DM_FocusedProject();
            if (focusedProject != null)
            {
                var pcbType = focusedProject.DM_GetDefaultPcbType();
                if(!string.Equals(pcbType, "PCB", StringComparison.OrdinalIgnoreCase) && !string.Equals(pcbType, "PCADPCB", StringComparison.OrdinalIgnoreCase))
                    workspace.DM_PromptForDefaultPcbType(ref pcbType);
                
                if (string.Equals(pcbType, "PCB", StringComparison.OrdinalIgnoreCase))
                {
                    newParameter.SetState_Text("PcbType=CylelorPcb");
                    newParameter.SetState_Description("Undefined");
                }
                else if (string.Equals(pcbType, "PCADPCB", StringComparison.OrdinalIgnoreCase))
                {
                    newParameter.SetState_Text("PcbType=PcadPcb");
                    newParameter.SetState_Description("Undefined");
                }
            }
        }

        // Validation rejects system parameters that are not rules; then the new parameter is not
        // added and the out value stays null.
        if (ValidateParameter(newParameter))
        {
            GraphicalObject.AddContainedObject(newParameter);
            parameter = newParameter;
            return true;
        }

        return false;
    }

    public bool Add_Parameter(string name, string value, out Rt_Schematic.ISch_Parameter parameter) =>
        AddParameterInternal(name, value, Rt_Schematic.TObjectId.eParameter, out parameter);

    public bool AddImageParameter(string name, string value, out Rt_Schematic.ISch_Parameter parameter) =>
        AddParameterInternal(name, value, Rt_Schematic.TObjectId.eImageParameter, out parameter);

    public bool Remove_Parameter(Rt_Schematic.ISch_Parameter parameter)
    {
        if (parameter == null)
            return false;

        // System parameters other than rules are refused with an error message and false.
        if (parameter.GetState_IsSystemParameter() && !parameter.GetState_IsRule())
        {
            DXP.Utils.ShowError("System parameters which cannot be removed: " + parameter.GetState_Name(), "");
            return false;
        }

        GraphicalObject.RemoveParameter((SCHInterfaces.ISchParameter)parameter);
        return true;
    }

    public void RotateBy90(rt_basic.TLocation centerLocation, Rt_Schematic.TRotationBy90 rotateBy)
    {
        // A group's own location is rotated about the centre as well, before each first-level
        // spatial child is handled.
        if (isOwnedByParametrizedGroup)
        {
            var location = GraphicalObject.GetState_Location();
            location = GeometryUtils.RotateLocation(centerLocation, rotateBy, location);
            GraphicalObject.SetState_Location(location);
        }

        foreach (var childObject in SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(GraphicalObject.GetSchDataObject(),
                     RT_SchDataModel.TLookupDepth.eLookupFirstLevel, Melnotro.Sch.DataModel.Utils.RtSchematicExt.SpatialObjectsSet))
        {
            if (ShouldGraphicalObjectBeLeftUntouched(childObject))
                continue;

            // Autopositioned complex text only has its location rotated and keeps its orientation;
            // other children rotate fully. Designators and comment parameters of non-groups are
            // skipped.
            if (childObject is SCHInterfaces.IComplexText complexText && complexText.GetState_Autoposition())
            {
                var location = complexText.GetState_Location();
                location = GeometryUtils.RotateLocation(centerLocation, rotateBy, location);
                complexText.SetState_Location(location);
                continue;
            }

            childObject.RotateBy90(centerLocation, rotateBy);
        }

        // Autopositioned parameters are then placed again from the new bounds.
        ResetAllSchParametersPositionInternal();
    }

    public void Mirror(rt_basic.TLocation axisLocation)
    {
        if (isOwnedByParametrizedGroup)
        {
            var location = GraphicalObject.GetState_Location();
            location = GeometryUtils.MirrorCoords(axisLocation, location);
            GraphicalObject.SetState_Location(location);
        }
        
        foreach (var childObject in SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(GraphicalObject.GetSchDataObject(), RT_SchDataModel.TLookupDepth.eLookupFirstLevel, Melnotro.Sch.DataModel.Utils.RtSchematicExt.SpatialObjectsSet))
        {
            // Children kept by ShouldGraphicalObjectBeLeftUntouched are not mirrored; parameter
            // placement is redone afterwards as in RotateBy90.
            if (!ShouldGraphicalObjectBeLeftUntouched(childObject))
                childObject.Mirror(axisLocation);
        }
        
        ResetAllSchParametersPositionInternal();
    }

    public void CopyParametersFrom(SCHInterfaces.ISchComponent harnessObject)
    {
        // Only non-comment first-level parameters are copied: an existing parameter with the same
        // name receives the text, otherwise one is added with the source's type, name and text;
        // show-name and hidden flags are copied either way.
        foreach (var harnessParameter in SchIterator.GetObjects<SCHInterfaces.ISchParameter>(harnessObject, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eParameter))
        {
            if (harnessParameter.IsComment())
                continue;

            var schParameter = GraphicalObject.GetState_ParameterByName(harnessParameter.GetState_Name());
            if (schParameter != null)
                schParameter.SetState_Text(harnessParameter.GetState_Text());
            else
                schParameter = GraphicalObject.AddParameter(harnessParameter.GetState_ParamType(), harnessParameter.GetState_Name(), harnessParameter.GetState_Text());

            schParameter.SetState_ShowName(harnessParameter.GetState_ShowName());
            schParameter.SetState_IsHidden(harnessParameter.GetState_IsHidden());
        }

        CopyNonSchParameters(harnessObject);
    }

    private void CopyNonSchParameters(SCHInterfaces.ISchComponent harnessObject)
    {
        // Harness components also pass a non-empty description into an existing "Description"
        // parameter; none is created if it is absent.
        if (harnessObject is Rt_Schematic.ISch_HarnessComponent harnessComponent)
        {
            var description = harnessComponent.GetState_ComponentDescription();
            if (!string.IsNullOrEmpty(description))
                GraphicalObject.GetState_ParameterByName("Description")?.SetState_Text(description);
        }
    }

    private bool ValidateParameter(SCHInterfaces.ISchParameter parameter)
    {
        if (parameter == null)
            return false;

        // Kind name used in both the error title and the message.
        var objectKindName = Rt_Schematic.Consts.cStringForObjectId[GraphicalObject.GetState_ObjectId()];
        var title = "Validate [" + objectKindName + "] Parameter";
        if (parameter.GetState_IsSystemParameter() && !parameter.GetState_IsRule())
        {
            DXP.Utils.ShowError(
                $"Can't add system parameter [{parameter.GetState_Name()}] to [{objectKindName}].",
                title);
            return false;
        }

        return true;
    }
    
    private IEnumerable<SCHInterfaces.ISchParameter> EnumerateGraphicalObjectAllParameters() =>
        SchIterator.GetObjects<SCHInterfaces.ISchParameter>(GraphicalObject.GetSchDataObject(), RT_SchDataModel.TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eParameter);

    private IEnumerable<SCHInterfaces.ISchParameter> EnumerateGraphicalObjectModifiableParameters() =>
        EnumerateGraphicalObjectAllParameters().Where(x => !ShouldParameterBeLeftUntouched(x));

    /// <summary>
    /// Comment parameters are untouched for non-groups; a group modifies all its parameters.
    /// </summary>
    private bool ShouldParameterBeLeftUntouched(SCHInterfaces.ISchParameter parameter) =>
        !isOwnedByParametrizedGroup && parameter.IsComment();
    
    private bool ShouldGraphicalObjectBeLeftUntouched(SCHInterfaces.IGraphicalObject graphObject)
    {
        if (!isOwnedByParametrizedGroup)
        {
            if (graphObject is SCHInterfaces.IDesignator)
                return true;

            if (graphObject is SCHInterfaces.ISchParameter parameter && parameter.IsComment())
                return true;
        }

        return false;
    }
}
