/*
 * Reaches the PCB editor and comparison servers through the client's server module registry and
 * builds comparers, finders, appliers and serializers from them. Two-way and three-way comparers
 * both pass through SetComparerOptions. That method reads the active document's display unit,
 * product features and workspace settings, so comparer behavior depends on what is active when the
 * comparer is created. The remaining helpers list shown PCB documents, convert units and colors,
 * and merge polygon outlines.
 */
using System;
using System.Collections.Generic;
using CollaborativeEditing.Models.Comparison;
using DXP;
using EDP;
using PCBInterfaces;
using RT_Basic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_Kernel;
using RT_PCB;
using RT_Server;

namespace CollaborativeEditing.Helpers;

public static class PcbHelper
{
    /// <summary>
    /// Yields lazily, so nothing runs until enumeration, and the count is re-read on each pass. A
    /// missing PCB server gives an empty sequence. A shown document that is not an
    /// IPCBDocumentInterface comes through as null because of the as cast.
    /// </summary>
    public static IEnumerable<IPCBDocumentInterface> GetOpenPCBDocuments()
    {
        if (GetPCBServer() is not IServerModule pcbServer)
        {
            yield break;
        }

        for (int i = 0; i < pcbServer.GetDocumentCount(); i++)
        {
            var doc = pcbServer.GetDocuments(i);
            if (doc.GetIsShown())
            {
                yield return doc as IPCBDocumentInterface;
            }
        }
    }

    /// <summary>
    /// Returns null when there is no current view or its document is not a PCB document.
    /// </summary>
    public static IPCBDocumentInterface GetActivePCBDocument()
    {
        var currentView = DXP.GlobalVars.Client.GetCurrentView();

        if (currentView?.GetOwnerDocument() is IPCBDocumentInterface pcbDocumentInterface)
        {
            return pcbDocumentInterface;
        }

        return null;
    }

    /// <summary>
    /// Gives null when no module is registered under that name or the module is not a PCB server.
    /// </summary>
    public static IPCB_ServerInterface GetPCBServer()
    {
        return DXP.GlobalVars.Client.GetServerModuleByName("PCB") as IPCB_ServerInterface;
    }

    public static IPCB_SystemOptions2 GetPCBSystemOptions()
    {
        return GetPCBServer()?.GetState_SystemOptions() as IPCB_SystemOptions2;
    }

    public static ICMP_ComparisonServer GetComparisonServer()
    {
        return DXP.GlobalVars.Client.GetServerModuleByName("TeldeZa.Server") as ICMP_ComparisonServer;
    }

    /// <summary>
    /// Applies one option set to both comparer kinds. All values are strings, and booleans go
    /// through bool.ToString, giving "True" or "False".
    /// </summary>
    private static void SetComparerOptions(ICMP_ComparerBase comparer)
    {
        // Without an active PCB document the unit defaults to imperial, which
        // ToComparisonLengthUnit turns into Mils.
        TUnit displayUnit = GetActivePCBDocument()?.GetIBoard().GetState_DisplayUnit() ?? TUnit.eImperial;
        comparer.SetOption("LengthUnit", displayUnit.ToComparisonLengthUnit());

        comparer.SetOption("WriteOutputFiles", false.ToString());
        comparer.SetOption("UseGuidsForObjectIdentification", WorkspaceHelper.UsePrimitiveGuids().ToString());
        comparer.SetOption("CompareLayersUsingLSM", true.ToString());

        // When the connections feature is enabled, the list stays empty and IgnoreObjects is set
        // to an empty string.
        List<string> ignoredObjects = new List<string>();
        if (!EDP.GlobalVars.ProductFeatures.GetPCBFeatures().CollaborativeEditingConnections())
        {
            ignoredObjects.Add("ConnectedObjects");
        }
        comparer.SetOption("IgnoreObjects", string.Join(", ", ignoredObjects));

        // Each entry is "Kind.Property", and the entries are joined with ", " into one option
        // value.
        string[] ignoredProperties = new[]
        {
            $"{SPcb_Net.ObjectKind}.{SPcb_Net.Delay}",
            $"{SPcb_Net.ObjectKind}.{SPcb_Net.MinWidth}",
            $"{SPcb_Net.ObjectKind}.{SPcb_Net.MaxWidth}",
            $"{SPcb_Net.ObjectKind}.{SPcb_Net.PinCount}",
            $"{SPcb_Net.ObjectKind}.{SPcb_Net.ViaCount}",
            $"{SPcb_Net.ObjectKind}.{SPcb_Net.TrackCount}",
            $"{SPcb_Net.ObjectKind}.{SPcb_Net.ArcCount}",
            $"{SPcb_Net.ObjectKind}.{SPcb_Net.RoutedLength}",
            $"{SPcb_Net.ObjectKind}.{SPcb_Net.Geometry}",

            $"{SPcb_XSignal.ObjectKind}.{SPcb_XSignal.Length}",
            $"{SPcb_XSignal.ObjectKind}.{SPcb_XSignal.RoutedLength}",
            $"{SPcb_XSignal.ObjectKind}.{SPcb_XSignal.UnroutedLength}",
            $"{SPcb_XSignal.ObjectKind}.{SPcb_XSignal.PinPackageLength}",

            $"{BoardSpecCheckPreMergeSettings.Layer}.{BoardSpecCheckPreMergeSettings.LayerType}",
        };
        comparer.SetOption("IgnoreProperties", string.Join(", ", ignoredProperties));

        string[] notConflictingProperties = new[]
        {
            $"{SPcb_Polygon.ObjectKind}.{SPcb_Polygon.PourIndex}",
            $"{DXPInterfaces.SRule.ObjectKind}.{DXPInterfaces.SRule.RulePriority}",
            $"{SPcb_Component.ObjectKind}.{SPcb_Component.ChannelOffset}",
        };
        comparer.SetOption("NotConflictingProperties", string.Join(", ", notConflictingProperties));
    }

    public static ICMP_PCBComparer CreatePCBComparer()
    {
        var comparer = GetComparisonServer().CreatePCBComparer() as ICMP_PCBComparer;

        SetComparerOptions(comparer);

        return comparer;
    }

    public static ICMP_PCBThreeWayComparer CreatePCBThreeWayComparer(IPCB_Board baseBoard, IPCB_Board mineBoard, IPCB_Board theirsBoard)
    {
        var comparer = GetComparisonServer().CreatePCBThreeWayComparer(baseBoard, mineBoard, theirsBoard);

        SetComparerOptions(comparer);

        return comparer;
    }

    public static ICMP_PCBObjectFinder CreatePCBObjectFinder(IPCB_Board boardToSearch)
    {
        return GetComparisonServer().CreatePCBObjectFinder(boardToSearch);
    }

    public static ICMP_PCBChangesApplier CreatePCBChangesApplier()
    {
        return GetComparisonServer().CreatePCBChangesApplier();
    }

    public static ICMP_ChangesSerializer CreateChangesSerializer()
    {
        return GetComparisonServer().CreateChangesSerializer();
    }

    /// <summary>
    /// Only eMetric maps to Millimeters; every other unit value maps to Mils.
    /// </summary>
    public static string ToComparisonLengthUnit(this TUnit pcbLengthUnit)
    {
        if (pcbLengthUnit == TUnit.eMetric)
        {
            return "Millimeters";
        }
        return "Mils";
    }

    /// <summary>
    /// The callback is attached only when the comparer implements ICMP_ComparerBase2; otherwise the
    /// comparison runs without it.
    /// </summary>
    public static TwoWayCompareResult CompareBoards(IPCB_Board board1, IPCB_Board board2, ICMP_CompareExecutionCallback callback)
    {
        var comparer = CreatePCBComparer();
        (comparer as ICMP_ComparerBase2)?.SetCompareExecutionCallback(callback);

        var changes = comparer.CompareBoards(board1, board2);
        return new TwoWayCompareResult(comparer, changes);
    }

    public static ThreeWayCompareResult CompareBoards(IPCB_Board baseBoard, IPCB_Board mineBoard, IPCB_Board theirsBoard, ICMP_CompareExecutionCallback callback)
    {
        var comparer = CreatePCBThreeWayComparer(baseBoard, mineBoard, theirsBoard);
        (comparer as ICMP_ComparerBase2)?.SetCompareExecutionCallback(callback);

        // Returns null instead of a result when the three boards cannot be compared, so callers
        // must check for null. RunCompare runs only after this check passes.
        if (!comparer.CanCompare())
        {
            return null;
        }

        comparer.RunCompare();
        return new ThreeWayCompareResult(comparer);
    }

    /// <summary>
    /// Looks up the PCB server directly, with the same name and cast as GetPCBServer.
    /// </summary>
    public static IPCB_Polygon CombinePolygonOutlines(IPCB_Polygon poly1, IPCB_Polygon poly2)
    {
        var pcb_Service = DXP.GlobalVars.Client.GetServerModuleByName("PCB") as IPCB_ServerInterface;

        return pcb_Service.PCBContourUtilities().CombinePolygons(poly1, poly2);
    }

    /// <summary>
    /// Gets the color in the OLE color format from the RGBA color format.
    /// </summary>
    /// <param name="color">Color in the RGBA format.</param>
    /// <returns>Color in the OLE color format.</returns>
    public static uint RGBAToBGRO(uint color)
    {
        // BitConverter uses the machine's byte order both to split and to rebuild the value. On a
        // little-endian machine, 0x11223344 splits into 44 33 22 11 and is rebuilt from 22 33 44
        // EE, giving 0xEE443322. The low three bytes are reversed, and the top byte becomes 255
        // minus its old value.
        byte[] bytes = BitConverter.GetBytes(color);
        return BitConverter.ToUInt32(new byte[]
        {
            bytes[2], bytes[1], bytes[0], (byte)(255 - bytes[3])
        }, 0);
    }
}
