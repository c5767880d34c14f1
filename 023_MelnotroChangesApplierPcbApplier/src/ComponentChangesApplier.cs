/*
 * Applies component add, remove and update differences to DestinationBoard and passes each
 * component's child differences to the child appliers registered in RegisterChildrenAppliers. An
 * add creates a new component and applies its property values through SetComponentProperties. It
 * can then load the footprint from a library, and finally records the component in componentDict
 * under the difference's handle before adding it to the board. Removes and updates look components
 * up only in that dictionary. Every outcome is reported through LogWithCallback with a status such
 * as Success, TargetNotFound or NotImplemented, and successful operations set HasModifications.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using Basic;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

internal partial class ComponentChangesApplier : BaseWithChildrenChangesApplier
{
    /// <summary>
    /// Maps difference handles to the components created by HandleAddObject; FindComponentByHandle
    /// reads it for removes and updates, so a handle not stored here is reported as TargetNotFound.
    /// </summary>
    private Dictionary<string, IPCB_Component> componentDict = new();
    /// <summary>
    /// When true, HandleAddObject loads the footprint from the component's source library after the
    /// properties are set, and then calls UpdateChildObjects on the new component.
    /// </summary>
    public bool UseLibraryToAddComponents {get;}

    override public bool IsSupportedObjectKind(string objectKind) => objectKind == "Component";

    public ComponentChangesApplier(IClient client, ILogger? logger = null, bool useLibraryToAddComponents = false)
        : base (client, logger)
    {
        UseLibraryToAddComponents = useLibraryToAddComponents;
    }

    private IPCB_Component? FindComponentByHandle(string handle)
    {
        return componentDict.TryGetValue(handle, out var comp) ? comp : null;
    }

    protected override void RegisterChildrenAppliers()
    {
        // Base registrations come first, then the ten appliers for the component's child
        // primitives; ProcessChildren is later called with the component as the parent object.
        base.RegisterChildrenAppliers();

        ChildrenAppliers.Add(new TextChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new PadChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new ViaChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new TrackChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new ArcChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new FillChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new RegionChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new Pcb3dBodyChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new ParameterChangesApplier(Client, Logger));
        ChildrenAppliers.Add(new WirebondChangesApplier(Client, Logger));
    }

    protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        // An empty handle is rejected before anything is created, because the handle is the key
        // under which the component is stored and later found.
        if (string.IsNullOrEmpty(changes.GetHandle()))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
            return;
        }

        // An add uses full property values, whereas HandleUpdateObject converts property
        // differences; the list is materialised because it is enumerated several times.
        var propertyValues = changes.EnumeratePropertyValues().ToList();

        // The new component is given DestinationBoard as its board here, but it is only added to
        // the board further down after every check passes; on an early return it is simply
        // dropped.
        var comp = EdpHelper.CreatePrimitive(Client, TObjectId.eComponentObject) as IPCB_Component;

        comp!.SetState_Board(DestinationBoard);

        // An empty list skips SetComponentProperties, which would return false on empty input and
        // make the add fail; with values present, the add fails only when none of them was
        // applied.
        if (propertyValues.Any() && !SetComponentProperties(changes, comp, propertyValues))
        {
            LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
            return;
        }

        // Properties are set first, so the SourceFootprintLibrary value is already on the
        // component when the library load runs and when the error message reads it.
        if (UseLibraryToAddComponents && !EdpHelper.LoadComponentFromLibrary(Client, comp))
        {
            LogWithCallback(changes, false, "TargetNotFound", $"Cannot add \"{changes.GetDisplayText()}\" because library \"{comp.GetState_SourceFootprintLibrary()}\" to load footprint not found");
            return;
        }

        // Area is applied again here, after any library load, so the component ends with the Area
        // value taken from the difference.
        UpdateComponentArea(changes, propertyValues, comp);

        // The handle is copied onto the component and stored in componentDict before the board
        // add; a second add with the same handle replaces the dictionary entry.
        comp.SetHandle(changes.GetHandle());
        componentDict[changes.GetHandle()] = comp;

        DestinationBoard.AddPCBObject(comp);

        if (UseLibraryToAddComponents)
            UpdateChildObjects(comp, changes);

        // Child differences are applied inside one BeginModify/EndModify bracket, and the finally
        // closes it even when a child applier throws.
        comp.BeginModify();

        try
        {
            ProcessChildren(GetChildrenChanges(changes), comp);
        }
        finally
        {
            comp.EndModify();
        }

        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");

    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        // Only components recorded by HandleAddObject can be found; any other handle is logged
        // without touching the board.
        var comp = FindComponentByHandle(changes.GetHandle());
        if (comp == null)
        {
            LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        DestinationBoard.RemovePCBObject(comp);
        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var comp = FindComponentByHandle(changes.GetHandle());
        if (comp == null)
        {
            LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // Differences are converted to property values so that adds and updates share
        // SetComponentProperties; an update with no property differences skips it and still
        // processes the children.
        var propertyValues = changes.EnumeratePropertyDifferences().ConvertToPropertyValues().ToList();

        if (propertyValues.Any() && !SetComponentProperties(changes, comp, propertyValues))
        {
            LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
            return;
        }

        ProcessChildren(GetChildrenChanges(changes), comp);

        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
    }

    private void UpdateComponentArea(ICMP_ObjectDifference changes, List<ICMP_PropertyValue> propertyValues, IPCB_Component comp)
    {
        // When the property list has no "Area" entry, the component's area is left as it is;
        // otherwise SetAreaValue hands the parsed value to the component through
        // IPCB_AreaCalculation.
        var propAreaValue = propertyValues.FindPropertyByName("Area");
        if (propAreaValue != null)
        {
            SetAreaValue(changes, propAreaValue, (value) =>
            {
                (comp as IPCB_AreaCalculation).SetState_Area(value);
            });
        }
    }

    /// <summary>
    /// Remove items that are not in the list of subchanges
    /// </summary>
    /// <typeparam name="TObj">Type of primitive object</typeparam>
    /// <param name="compItems">Component children of type TObj</param>
    /// <param name="subChanges">List of children changes of type TObj</param>
    private void RemoveRedundantObjects<TObj>(List<TObj> compItems, List<ICMP_ObjectDifference> subChanges, TObjectId objectId)
    {
        // Each existing child is kept only if some sub-change has the same descriptor, otherwise
        // it is removed from DestinationBoard. Example: pads "1" and "2" with sub-changes naming
        // only "1" remove pad "2". For other object kinds both descriptors are null and every
        // change matches, so children are removed only when subChanges is empty.
        foreach (var item in compItems)
        {
            var itemDescriptor = GetItemDescriptor(item as IPCB_Primitive, objectId);
            var change = subChanges.FirstOrDefault(change => GetChangeDescriptor(change, objectId) == itemDescriptor);

            if (change == null)
            {
                DestinationBoard.RemovePCBObject((item as IPCB_Primitive)!);
            }
        }
    }

    /// <summary>
    /// Pads are identified by name, and texts by their text followed by the location string of
    /// their absolute X/Y. This must stay in step with GetChangeDescriptor for matches to be found.
    /// </summary>
    private string? GetItemDescriptor(IPCB_Primitive? item, TObjectId objectId)
    {
        switch (objectId)
        {
            case TObjectId.ePadObject:
                var pad = (IPCB_Pad)item!;
                return pad.GetState_Name();
            case TObjectId.eTextObject:
                var text = (IPCB_Text)item!;
                return text.GetState_Text() + DiffHelper.GetLocationStrFromCoord(text.GetAbsX(), text.GetAbsY());
            default:
                return null;
        }
    }

    /// <summary>
    /// Builds the same descriptor from the difference: Name for pads, and the Text value plus the
    /// Location metadata for texts. A text matches only if that metadata is formatted exactly as
    /// DiffHelper.GetLocationStrFromCoord formats coordinates; missing parts concatenate as empty
    /// strings, so a text descriptor is never null.
    /// </summary>
    private string? GetChangeDescriptor(ICMP_ObjectDifference changes, TObjectId objectId)
    {
        switch (objectId)
        {
            case TObjectId.ePadObject:
                var pad = changes.EnumeratePropertyValues().FindPropertyByName("Name");
                return pad?.GetValue();
            case TObjectId.eTextObject:
                var text = changes.EnumeratePropertyValues().FindPropertyByName("Text");
                var pos = changes.EnumeratePropertyValues().FindPropertyByName("Location");
                return text?.GetValue() + pos?.GetMetadata();
            default:
                return null;
        }
    }

    private bool IsDesignatorText(ICMP_ObjectDifference changes)
    {
        var propIsDig = changes.EnumeratePropertyValues().FindPropertyByName("IsDesignator");
        // A missing IsDesignator property means false; otherwise the result stays false unless
        // SetBoolValue invokes the callback with true.
        if (propIsDig == null)
            return false;

        var result = false;
        SetBoolValue(changes, propIsDig, (bool value) =>
        {
            result = value;
        });

        return result;
    }

    private bool IsCommentText(ICMP_ObjectDifference changes)
    {
        var propIsComm = changes.EnumeratePropertyValues().FindPropertyByName("IsComment");
        // Same rule as IsDesignatorText, applied to the IsComment property.
        if (propIsComm == null)
            return false;

        var result = false;
        SetBoolValue(changes, propIsComm, (bool value) =>
        {
            result = value;
        });

        return result;
    }

    /// <summary>
    /// Counts every property whose name equals one of propNames, duplicates included. For example,
    /// values Resistance, Capacitance and Height checked against Resistance, Capacitance and
    /// Inductance give 2.
    /// </summary>
    private int CountPropertiesByNames(IEnumerable<ICMP_PropertyValue> propertyValues, params string[] propNames)
    {
        int cnt = 0;
        foreach (var propName in propNames)
        {
            cnt += propertyValues.Where(p => p.GetName() == propName).Count();
        }
        return cnt;
    }

    private void RotateComponent(IPCB_Component comp, double rotationAngle)
    {
        // The designator and comment angles are read before rotating and written back in finally,
        // so both texts end with their earlier angles even if SetState_Rotation throws.
        var origNameAng = comp.GetState_Name().GetState_Rotation();
        var origCommentAng = comp.GetState_Comment().GetState_Rotation();
        try
        {
            comp.SetState_Rotation(rotationAngle);
        }
        finally
        {
            comp.GetState_Name().SetState_Rotation(origNameAng);
            comp.GetState_Comment().SetState_Rotation(origCommentAng);
        }
    }

    private void SetBodyOpacity3D(IPCB_Component? obj, double value)
    {
        foreach (var item in GetComponentBodies(obj))
        {
            // The double value is narrowed to float and applied to each body returned by
            // GetComponentBodies.
            item.SetBodyOpacity3D((float)value);
        }
    }

    private bool SetComponentProperties(ICMP_ObjectDifference changes, IPCB_Component comp, IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // Empty input returns false without opening a modify bracket; callers check for values
        // before calling.
        if (!propertyValues.Any())
            return false;

        comp.BeginModify();
        try
        {
            // SetBaseProperties adds at most one to the count, however many base properties it
            // set.
            var setsCount = SetBaseProperties(changes, comp, propertyValues) ? 1 : 0;

            // Properties are applied in list order, so Location and Rotation, for example, take
            // effect in the order the difference lists them.
            foreach (var prop in propertyValues)
            {
                switch (prop.GetName())
                {
                    case "Designator":
                        // Text and string properties such as Designator, Comment and the
                        // footprint, source and GUID fields are set straight from GetValue without
                        // parsing, and they always count.
                        comp.GetState_Name()!.SetState_Text(prop.GetValue());
                        setsCount++;
                        break;

                    case "Designator.Visibility":
                        if (SetBoolValue(changes, prop, value =>
                        {
                            comp.SetState_NameOn(value);
                        })) setsCount++;
                        break;

                    case "Comment":
                        comp.GetState_Comment()!.SetState_Text(prop.GetValue());
                        setsCount++;
                        break;

                    case "Comment.Visibility":
                        if (SetBoolValue(changes, prop, value =>
                        {
                            comp.SetState_CommentOn(value);
                        })) setsCount++;
                        break;

                    case "NameAutoPosition":
                        if (SetEnumValue<TTextAutoposition>(changes, prop, value =>
                        {
                            comp.SetState_NameAutoPos(value);
                        })) setsCount++;
                        break;

                    case "CommentAutoPosition":
                        if (SetEnumValue<TTextAutoposition>(changes, prop, value =>
                        {
                            comp.SetState_CommentAutoPos(value);
                        })) setsCount++;
                        break;

                    case "Location":
                        if (SetLocation(changes, prop, (x, y) =>
                        {
                            comp.MoveToXY(x, y);
                        })) setsCount++;
                        break;

                    case "Rotation":
                        if (SetRotation(changes, prop, value =>
                        {
                            RotateComponent(comp, value);
                        })) setsCount++;
                        break;

                    case "ComponentType":
                        if (SetEnumValue<TComponentKind>(changes, prop, value =>
                        {
                            comp.SetState_ComponentKind(value);
                        })) setsCount++;
                        break;

                    case "BodyOpacity":
                        // A null BodyOpacity value is skipped without counting and without
                        // logging.
                        if (prop.GetValue() == null)
                            break;
                        if (SetDoubleValue(changes, prop, value =>
                        {
                            SetBodyOpacity3D(comp, value);
                        })) setsCount++;
                        break;

                    case "EnablePinSwapping":
                        if (SetBoolValue(changes, prop, value =>
                        {
                            comp.SetState_EnablePinSwapping(value);
                        })) setsCount++;
                        break;

                    case "EnablePartSwapping":
                        if (SetBoolValue(changes, prop, value =>
                        {
                            comp.SetState_EnablePartSwapping(value);
                        })) setsCount++;
                        break;

                    case "ChannelOffset":
                        if (SetUIntValue(changes, prop, value =>
                        {
                            comp.SetState_ChannelOffset(value);
                        })) setsCount++;
                        break;

                    case "Height":
                        if (SetCoordValue(changes, prop, value =>
                        {
                            comp.SetState_Height(value);
                        })) setsCount++;
                        break;

                    case "FootprintName":
                        comp.SetState_Pattern(prop.GetValue());
                        setsCount++;
                        break;

                    case "FootprintDescription":
                        comp.SetState_FootprintDescription(prop.GetValue());
                        setsCount++;
                        break;

                    case "FootprintConfiguratorName":
                        comp.SetState_FootprintConfiguratorName(prop.GetValue());
                        setsCount++;
                        break;

                    case "SourceFootprintLibrary":
                        comp.SetState_SourceFootprintLibrary(prop.GetValue());
                        setsCount++;
                        break;

                    case "SourceComponentDesignItemId":
                        comp.SetState_SourceCompDesignItemID(prop.GetValue());
                        setsCount++;
                        break;

                    case "SourceUniqueId":
                        comp.SetState_SourceUniqueId(prop.GetValue());
                        setsCount++;
                        break;

                    case "SourceHierarchicalPath":
                        comp.SetState_SourceHierarchicalPath(prop.GetValue());
                        setsCount++;
                        break;

                    case "SourceDesignator":
                        comp.SetState_SourceDesignator(prop.GetValue());
                        setsCount++;
                        break;

                    case "SourceComponentLibrary":
                        comp.SetState_SourceComponentLibrary(prop.GetValue());
                        setsCount++;
                        break;

                    case "SourceDescription":
                        comp.SetState_SourceDescription(prop.GetValue());
                        setsCount++;
                        break;

                    case "VaultGUID":
                        comp.SetState_VaultGUID(prop.GetValue());
                        setsCount++;
                        break;

                    case "ItemGUID":
                        comp.SetState_ItemGUID(prop.GetValue());
                        setsCount++;
                        break;

                    case "ItemRevisionGUID":
                        comp.SetState_ItemRevisionGUID(prop.GetValue());
                        setsCount++;
                        break;

                    case "Resistance":
                    case "Inductance":
                    case "Capacitance":
                        // When more than one of Resistance, Capacitance and Inductance is present,
                        // null is passed instead of "Value". Only Resistance gives "Value";
                        // Resistance plus Capacitance gives null for both.
                        var setValue = CountPropertiesByNames(propertyValues, "Resistance", "Capacitance", "Inductance") > 1;
                        if (ChangeParameter(changes, comp, prop.GetName(), prop.GetValue(), setValue ? null : "Value"))
                            setsCount++;
                        break;

                    // During adds, Area is also reapplied by UpdateComponentArea after this method
                    // returns.
                    case "Area":
                        if (SetAreaValue(changes, prop, value =>
                        {
                            (comp as IPCB_AreaCalculation).SetState_Area(value);
                        })) setsCount++;
                        break;

                    // These properties are accepted and ignored: they are neither counted nor
                    // logged.
                    case "UnionIndex":
                    case "IsTearDrop":
                    case "IsKeepOutForCopper":
                    case "IsKeepOutForSMDPad":
                    case "Expansion.PasteMask":
                    case "UniqueId":
                    case "IsKeepOutForTrack":
                    case "IsKeepOutForTHPad":
                    case "Expansion.SolderMask":
                    case "Expansion.SolderMask.Mode":
                    case "IsKeepOut":
                    case "Net":
                    case "Layer":
                    case "Expansion.PasteMask.Mode":
                    case "IsKeepOutForVia":
                        break;

                    default:
                        // An unknown property is logged, but the loop continues and the call still
                        // succeeds if another property was applied.
                        LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{prop.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }
            // Example: Designator plus one unknown property, with SetBaseProperties false, gives
            // setsCount 1 and true; only ignored properties give 0, and the caller then logs
            // UnknownError.
            return setsCount > 0;
        }
        finally
        {
            comp.EndModify();
        }
    }
}
