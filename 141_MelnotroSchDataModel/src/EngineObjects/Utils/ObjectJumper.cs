/*
 * Locates objects on the current schematic sheet by name, text, designator or unique id and brings
 * them into view. Most jumps ask the document's view notifier to zoom on the first match, and nets
 * are instead shown by running the connectivity highlighter over every match. Most lookups
 * enumerate sheet-level objects of given kinds through SchIterator, compare case-insensitively and
 * stop at the first hit. Part and object jumps also mark every document object disabled, re-enable
 * the targets and zoom on their combined visible bounds, with redraw notifications in a finally
 * block. Net lookup goes through a private helper that also recognises automatically named pin
 * nets.
 */
namespace Melnotro.Sch.DataModel.EngineObjects.Utils;

using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Utils;

public class ObjectJumper : SCHInterfaces.IObjectJumper
{
    /// <summary>
    /// Minimum zoom width and height passed to GeometryUtils.ClipZoomRect in JumpToPart and
    /// JumpToObject before the zoom request.
    /// </summary>
    private const int ClipZoomMinWidth = 300;
    private const int ClipZoomMinHeight = 200;
    private readonly SCHInterfaces.ISchDocument document;

    /// <summary>
    /// Resolved from the IoC container on every access; the as-cast yields null when the registered
    /// server module does not implement ISCHServerInterface.
    /// </summary>
    private static SCHInterfaces.ISCHServerInterface SchServer => IoCProvider.Resolve<RT_ClientServerInterface.IServerModule>() as SCHInterfaces.ISCHServerInterface;
    public ObjectJumper(SCHInterfaces.ISchDocument schDocument)
    {
        document = schDocument;
    }

    public void JumpToNet(string netName)
    {
        if (string.IsNullOrEmpty(netName))
            return;

        // Collects every sheet object whose text, or generated pin net name, matches netName as a
        // wildcard pattern.
        var nets = GetNetsByName(netName);

        if (nets.Count <= 0)
            return;

        // InitProcess and ResetProcess bracket the highlighting, and the reset sits in finally so
        // it runs even if a highlight call throws.
        SchServer.InitProcess();
        try
        {
            // The COM highlighter is wrapped so the using declaration releases it when the try
            // block ends.
            using var highlighter = new ComWrapper<RT_SchDataModel.IConnectivityHighlighter>(Melnotro.Sch.DataModel.SchDataModel.Instance.Helper.CreateConnectivityHighlighter());
            var highlighMethodSet = new RT_Workspace.THighlightMethodSet(
                RT_Workspace.THighlightMethod.ehlmNotConnected,
                RT_Workspace.THighlightMethod.ehlmAlreadyTested,
                RT_Workspace.THighlightMethod.ehlmJustTested);
            // Each matched object is highlighted on its own in net-highlight mode, so several nets
            // matching one wildcard are all shown.
            foreach (var obj in nets)
                highlighter.Value.HighlightObjectsConnectedTo(obj as Rt_Schematic.ISch_GraphicalObject, highlighMethodSet, RT_SchDataModel.THighlightMode.ehlmNetHighlight, true, null);
        }
        finally
        {
            SchServer.ResetProcess();
        }
    }

    public void JumpToString(string stringValue)
    {
        // Only strings, bus entries and net labels on the sheet are searched; the first whose text
        // equals stringValue ignoring case is zoomed to and the loop ends, so later duplicates are
        // never reached.
        var objects = SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(
            document,
            RT_SchDataModel.TLookupDepth.eLookupSheet,
            new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchString, Rt_Schematic.TObjectId.eBusEntry, Rt_Schematic.TObjectId.eNetLabel));

        foreach (var obj in objects)
        {
            if (!string.Equals(obj.GetState_Text(), stringValue, StringComparison.OrdinalIgnoreCase))
                continue;

            document.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(obj);
            break;
        }
    }

    public void JumpToPort(string portName)
    {
        // Ports are matched by name rather than text; the first case-insensitive match wins.
        var ports = SchIterator.GetObjects<SCHInterfaces.ISchPort>(document, RT_SchDataModel.TLookupDepth.eLookupSheet, Rt_Schematic.TObjectId.ePort);
        foreach (var port in ports)
        {
            if (!string.Equals(port.GetState_Name(), portName, StringComparison.OrdinalIgnoreCase))
                continue;

            document.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(port);
            break;
        }
    }

    public void JumpToPin(string compDesignator, string pinDesignator)
    {
        var pins = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookupSheet, new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.ePin));
        // The current-part-primitives filter is added before enumeration, and OfType then drops
        // anything that is not an ISchPin.
        pins.AddFilter_CurrentPartPrimitives();
        var schPins = pins.OfType<SCHInterfaces.ISchPin>();
        foreach (var it in schPins)
        {
            // Pins without an owner component cannot be matched by component designator and are
            // skipped; a pin must match both the component designator text and its own designator,
            // e.g. compDesignator "U1" together with pinDesignator "3".
            if (it.OwnerComponent() == null) continue;

            if (!string.Equals(it.OwnerComponent().GetState_Designator().GetState_Text(), compDesignator, StringComparison.OrdinalIgnoreCase))
                continue;

            if (!string.Equals(it.GetState_Designator(), pinDesignator, StringComparison.OrdinalIgnoreCase))
                continue;

            document.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(it);
            break;
        }
    }

    public void JumpToSheetEntry(string sheetSymbolName, string sheetEntryName)
    {
        if (string.IsNullOrEmpty(sheetSymbolName) || string.IsNullOrEmpty(sheetEntryName))
            return;

        // The project is needed to resolve sheet file names, so a document that is not also an
        // ISch_Document is ignored.
        if (document is not Rt_Schematic.ISch_Document schDoc)
            return;

        var project = schDoc.GetProject();
        var objects = SchIterator.GetObjects<SCHInterfaces.ISchSheetEntry>(document, RT_SchDataModel.TLookupDepth.eLookupSheet, new Rt_Schematic.TObjectSet(Rt_Schematic.Consts.SheetEntryObjectsArray));
        foreach (var obj in objects)
        {
            if (obj.GetState_OwnerSheetSymbol() == null)
                continue;

            // The owning sheet symbol is identified by its sheet file name resolved against the
            // project, not by its displayed sheet name, so sheetSymbolName must be that resolved
            // file name.
            if (!string.Equals(obj.GetState_OwnerSheetSymbol().GetState_SheetFileName().GetState_Text().GetResolvedSheetFileName(project, null), sheetSymbolName, StringComparison.OrdinalIgnoreCase))
                continue;

            if (!string.Equals(obj.GetState_Name(), sheetEntryName, StringComparison.OrdinalIgnoreCase))
                continue;

            document.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(obj);
            break;
        }
    }

    public void JumpToSheetSymbol(string sheetSymbolName)
    {
        if (string.IsNullOrEmpty(sheetSymbolName))
            return;

        var objects = SchIterator.GetObjects<SCHInterfaces.ISchSheetSymbol>(document, RT_SchDataModel.TLookupDepth.eLookupSheet, new Rt_Schematic.TObjectSet(Rt_Schematic.Consts.SheetSymbolObjectsArray));
        foreach (var obj in objects)
        {
            // Here the symbol is matched by its sheet name text, unlike JumpToSheetEntry.
            if (!string.Equals(obj.GetState_SheetName().GetState_Text(), sheetSymbolName, StringComparison.OrdinalIgnoreCase))
                continue;

            // FilterChanging is sent first, then every object is disabled and only the match
            // re-enabled before the zoom, and FullUpdate repaints afterwards; unlike JumpToPart
            // these calls are not wrapped in try/finally.
            document.GetState_ViewNotifier().Notify_FilterChanging();
            document.SetState_ObjectsDisableState(true);

            obj.SetState_Disabled(false);
            document.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(obj);
            document.GetState_ViewNotifier().Notify_FullUpdate();
            break;
        }
    }

    public void JumpToPart(string partName)
    {
        if (string.IsNullOrEmpty(partName))
            return;

        // Parts are first-level components whose text matches partName ignoring case; every match
        // is shown, not just the first.
        var parts = GetPartsByName(partName);

        if (parts.Count == 0)
            return;

        document.GetState_ViewNotifier().Notify_FilterChanging();
        try
        {
            document.SetState_ObjectsDisableState(true);
            // Seed rectangle for EnclosingRectangle; each part's visible-children bounds are
            // merged into it.
            var brn = Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect;
            // One calculator is created with no object and retargeted to each part through
            // SetState_Object.
            var br = new BoundingRectangle.BrAllVisibleChildren(null);
            foreach (var part in parts)
            {
                part.SetState_Disabled(false);
                br.SetState_Object(part);
                brn = GeometryUtils.EnclosingRectangle(br.Calculate(), brn);
            }

            // If the rectangle still equals the seed, no part contributed bounds and no zoom is
            // requested; otherwise it is clipped against the minimum size and zoomed on.
            if (!GeometryUtils.RectangleEqualRectangle(brn, Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect))
            {
                GeometryUtils.ClipZoomRect(ref brn, ClipZoomMinWidth, ClipZoomMinHeight);
                document.GetState_ViewNotifier().Notify_ZoomOnRectangle(brn);
            }
        }
        finally
        {
            // Redraw and full update run in finally so the view repaints even if disabling or
            // bounds calculation throws.
            document.GetState_ViewNotifier().Notify_ZoomRedraw();
            document.GetState_ViewNotifier().Notify_FullUpdate();
        }
    }

    public void JumpToObject(SCHInterfaces.IGraphicalObject grafObject)
    {
        document.GetState_ViewNotifier().Notify_FilterChanging();
        try
        {
            // Same sequence as JumpToPart for a single object: disable all, re-enable it, zoom on
            // its visible-children bounds.
            document.SetState_ObjectsDisableState(true);
            grafObject.SetState_Disabled(false);
            var brn = Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect;
            var br = new BoundingRectangle.BrAllVisibleChildren(grafObject);
            brn = GeometryUtils.EnclosingRectangle(br.Calculate(), brn);

            if (!GeometryUtils.RectangleEqualRectangle(brn, Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect))
            {
                GeometryUtils.ClipZoomRect(ref brn, ClipZoomMinWidth, ClipZoomMinHeight);
                document.GetState_ViewNotifier().Notify_ZoomOnRectangle(brn);
            }
        }
        finally
        {
            document.GetState_ViewNotifier().Notify_ZoomRedraw();
            document.GetState_ViewNotifier().Notify_FullUpdate();
        }
    }

    public void JumpToNetLabel(string netName)
    {
        var netLabels = SchIterator.GetObjects<SCHInterfaces.ISchNetLabel>(document, RT_SchDataModel.TLookupDepth.eLookupSheet, Rt_Schematic.TObjectId.eNetLabel);
        foreach (var netLabel in netLabels)
        {
            if (!string.Equals(netLabel.GetState_Text(), netName, StringComparison.OrdinalIgnoreCase))
                continue;

            document.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(netLabel);
            break;
        }
    }

    public void JumpToPowerObject(string powerName)
    {
        var powerObjects = SchIterator.GetObjects<SCHInterfaces.ISchPowerObject>(document, RT_SchDataModel.TLookupDepth.eLookupSheet, Rt_Schematic.TObjectId.ePowerObject);
        foreach (var powerObject in powerObjects)
        {
            if (!string.Equals(powerObject.GetState_Text(), powerName, StringComparison.OrdinalIgnoreCase))
                continue;

            document.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(powerObject);
            break;
        }
    }

    public bool JumpToObjectById(string uniqueId, ref Rt_Schematic.TObjectSet objectSet)
    {
        // objectSet selects which kinds are searched and is passed by ref but not changed here;
        // returns true after zooming on the first object whose unique id matches ignoring case,
        // false when none does.
        var graphicalObjects = SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(document, RT_SchDataModel.TLookupDepth.eLookupSheet, objectSet);
        foreach (var graphicalObject in graphicalObjects)
        {
            if (!string.Equals(graphicalObject.GetState_UniqueId(), uniqueId, StringComparison.OrdinalIgnoreCase))
                continue;

            document.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(graphicalObject);
            return true;
        }
        return false;
    }

    private List<SCHInterfaces.ISchComponent> GetPartsByName(string partName)
    {
        var parts = new List<SCHInterfaces.ISchComponent>();
        // First-level lookup, unlike the sheet-level searches elsewhere in this class.
        var schParts = SchIterator.GetObjects<SCHInterfaces.ISchComponent>(document, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eSchComponent);
        foreach (var part in schParts)
        {
            if (string.Equals(part.GetState_Text(), partName, StringComparison.OrdinalIgnoreCase))
                parts.Add(part);
        }

        return parts;
    }

    private List<SCHInterfaces.IGraphicalObject> GetNetsByName(string netName)
    {
        var nets = new List<SCHInterfaces.IGraphicalObject>();
        // Net-bearing kinds searched: net labels, ports, power ports, power objects, signal
        // harnesses and pins.
        var objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eNetLabel,
            Rt_Schematic.TObjectId.ePort,
            Rt_Schematic.TObjectId.ePowerPort,
            Rt_Schematic.TObjectId.ePowerObject,
            Rt_Schematic.TObjectId.eSignalHarness,
            Rt_Schematic.TObjectId.ePin);
        // Names starting with "Net" (a case-sensitive check) are treated as possible automatic pin
        // net names.
        bool isAutomaticNet = netName.StartsWith("Net");
        var wildcardChecker = new Melnotro.Sch.DataModel.EngineObjects.Utils.FindReplace.WildCardChecker();
        var graphicalObjects = SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(document, RT_SchDataModel.TLookupDepth.eLookupSheet, objectSet);

        foreach (var graphicalObject in graphicalObjects)
        {
            // Under such a name, pins are matched only by a generated name: "Net" plus the full
            // part designator for the pin's owner part, "_" and the pin designator; if those give
            // "U1" and "3" the name is "NetU1_3", checked against netName as a wildcard pattern.
            // These pins never reach the text comparison below.
            if (isAutomaticNet && graphicalObject.GetState_ObjectId() == Rt_Schematic.TObjectId.ePin)
            {
                if (graphicalObject is not SCHInterfaces.ISchPin schPin) continue;

                var ownerComponent = schPin.OwnerComponent();
                if (ownerComponent == null)
                    continue;

                var automaticNetName = "Net" + ownerComponent.FullPartDesignator(schPin.GetState_OwnerPartId()) + "_" + schPin.GetState_Designator();
                if (!wildcardChecker.CheckAgainstWildCard(netName, automaticNetName))
                    continue;

                nets.Add(schPin);
            }
            else if (wildcardChecker.CheckAgainstWildCard(netName, graphicalObject.GetState_Text()))
            {
                nets.Add(graphicalObject);
            }
        }

        return nets;
    }
}
