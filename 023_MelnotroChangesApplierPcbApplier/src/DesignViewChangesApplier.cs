/*
 * Applies DesignView add, remove and update differences to DestinationBoard as viewport
 * primitives, tracking each added viewport in viewsDict under the difference's handle. An add
 * creates the viewport, flags it as a viewport and applies its property values, and only then
 * stores it and adds it to the board. Removes and updates look viewports up only in viewsDict.
 * Property values are applied by SetDesignViewProperties inside a BeginModify/EndModify bracket,
 * with the visible layers rebuilt by ApplyVisibleLayers, and every outcome is reported through
 * LogWithCallback.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using Basic;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

internal class DesignViewChangesApplier : BaseChangesApplier
{
    /// <summary>
    /// Maps difference handles to the viewports created by HandleAddObject; a remove or update
    /// whose handle is not stored here is logged as TargetNotFound.
    /// </summary>
    private Dictionary<string, IPCB_Viewport> viewsDict = new();

    public DesignViewChangesApplier(IClient client, ILogger? logger = null)
        : base (client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind) => objectKind == "DesignView";

    private IPCB_Viewport? FindDesignViewByHandle(string handle)
    {
        return viewsDict.TryGetValue(handle, out var comp) ? comp : null;
    }

    protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        // An empty handle is rejected before creation, because the handle is the key used for
        // later lookups.
        if (string.IsNullOrEmpty(changes.GetHandle()))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
            return;
        }

        var propertyValues = changes.EnumeratePropertyValues().ToList();

        var designView = EdpHelper.CreatePrimitive(Client, TObjectId.eViewportObject) as IPCB_Viewport;

        designView!.SetState_Board(DestinationBoard);
        designView!.SetState_IsViewport(true);

        // An empty list skips SetDesignViewProperties, which returns false on empty input, so the
        // viewport is still stored and added. If values are present but none applied, the viewport
        // is dropped.
        if (propertyValues.Any() && !SetDesignViewProperties(changes, designView, propertyValues))
        {
            LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
            return;
        }

        // The viewport is stored and added only after its properties succeed; adding the same
        // handle twice replaces the dictionary entry.
        designView.SetHandle(changes.GetHandle());
        viewsDict[changes.GetHandle()] = designView;

        DestinationBoard.AddPCBObject(designView);

        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");

    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var designView = FindDesignViewByHandle(changes.GetHandle());
        if (designView == null)
        {
            LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        DestinationBoard.RemovePCBObject(designView);
        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var designView = FindDesignViewByHandle(changes.GetHandle());
        if (designView == null)
        {
            LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // Differences are converted to property values so that adds and updates share
        // SetDesignViewProperties; no differences means success with nothing changed.
        var propertyValues = changes.EnumeratePropertyDifferences().ConvertToPropertyValues().ToList();

        if (propertyValues.Any() && !SetDesignViewProperties(changes, designView, propertyValues))
        {
            LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
            return;
        }

        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
    }

    private bool SetDesignViewProperties(ICMP_ObjectDifference changes, IPCB_Viewport designView, IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        if (!propertyValues.Any())
            return false;

        designView.BeginModify();
        try
        {
            // SetBaseProperties adds at most one to the count, however many base properties it
            // set.
            var setsCount = SetBaseProperties(changes, designView, propertyValues) ? 1 : 0;

            // Properties are enumerated through PutPropertiesAtStart with "DocumentPath", so any
            // reordering it does decides whether the document path is set before Location, Rect
            // and Scale.
            foreach (var prop in propertyValues.PutPropertiesAtStart("DocumentPath"))
            {
                switch (prop.GetName())
                {
                    case "Location":
                        if (SetLocation(changes, prop, (x, y) =>
                        {
                            designView.SetState_XLocation(x);
                            designView.SetState_YLocation(y);
                        })) setsCount++;
                        break;

                    case "Rect":
                        if (SetRectValue(changes, prop, value =>
                        {
                            designView.SetState_ViewportRect(value);
                        })) setsCount++;
                        break;

                    case "Scale":
                        if (SetDoubleValue(changes, prop, value =>
                        {
                            designView.SetState_Scale(value);
                        })) setsCount++;
                        break;

                    case "ViewportTitle":
                        designView.SetState_ViewportTitle(prop.GetValue());
                        setsCount++;
                        break;

                    case "FontName":
                        designView.SetState_TitleFontName(prop.GetValue());
                        setsCount++;
                        break;

                    case "TextHeight":
                        if (SetCoordValue(changes, prop, value =>
                        {
                            designView.SetState_TitleFontSize(value);
                        })) setsCount++;
                        break;

                    case "FontColor":
                        if (SetIntValue(changes, prop, value =>
                        {
                            // FontColor is read as int and cast to uint; in the default unchecked
                            // context, -1 becomes 4294967295.
                            designView.SetState_TitleFontColor((uint)value);
                        })) setsCount++;
                        break;

                    case "Mirrored":
                        if (SetBoolValue(changes, prop, value =>
                        {
                            designView.SetState_Mirror(value);
                        })) setsCount++;
                        break;

                    case "DocumentPath":
                        designView.SetState_DocumentPath(prop.GetValue());
                        setsCount++;
                        break;

                    case "Visible":
                        if (SetBoolValue(changes, prop, value =>
                        {
                            designView.SetState_ViewportVisible(value);
                        })) setsCount++;
                        break;

                    case "VisibleLayers":
                        // Visible layers add to the set count like any other applied property.
                        ApplyVisibleLayers(designView, prop);
                        // This counts even when ApplyVisibleLayers returns early without changing
                        // anything.
                        setsCount++;
                        break;

                    // This property and those below it are accepted silently: they are neither
                    // counted nor logged.
                    case "UniqueId":
                        break;

                    case "Layer":
                        break;

                    case "UnionIndex":
                        break;

                    case "IsTearDrop":
                        break;

                    case "IsKeepOut":
                        break;

                    case "Net":
                        break;

                    case "Expansion.SolderMask.Mode":
                        break;

                    case "Expansion.SolderMask":
                        break;

                    case "Expansion.PasteMask.Mode":
                        break;

                    case "Expansion.PasteMask":
                        break;

                    case "IsKeepOutForTrack":
                        break;

                    case "IsKeepOutForTHPad":
                        break;

                    case "IsKeepOutForCopper":
                        break;

                    case "IsKeepOutForSMDPad":
                        break;

                    case "IsKeepOutForVia":
                        break;

                    default:
                        // An unknown property is logged, but the loop continues and the call still
                        // succeeds if another property was applied.
                        LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{prop.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }
            // True only when something was applied.
            return setsCount > 0;
        }
        finally
        {
            designView.EndModify();
        }
    }

    /// <summary>
    /// Replaces the viewport's visible-layer set with the layer IDs in the property metadata;
    /// nothing happens when the metadata or the current visible-layer list is null.
    /// </summary>
    private void ApplyVisibleLayers(IPCB_Viewport designView, ICMP_PropertyValue propValue)
    {
        if (propValue.GetMetadata() == null)
            return;

        var list = designView.GetVisibleLayersAsList();
        if (list == null)
            return;

        var layerSet = designView.GetState_VisibleLayers();
        // The set is emptied by excluding all, signal, internal plane and mechanical layers and
        // each layer currently listed as visible, before the new IDs are included.
        layerSet.ExcludeAllLayers();
        layerSet.ExcludeSignalLayers();
        layerSet.ExcludeInternalPlaneLayers();
        layerSet.ExcludeMechanicalLayers();
        foreach (var item in list)
        {
            layerSet.Exclude(item);
        }

        // The metadata is split on single spaces, and tokens that are not unsigned integers are
        // skipped, including empty ones from repeated spaces. For example, "1 32  x" includes the
        // layers with IDs 1 and 32.
        foreach (var item in propValue.GetMetadata().Split(' '))
        {
            if (uint.TryParse(item, out var id))
                layerSet.Include(new TV7_Layer { ID = id});
        }
    }
}
