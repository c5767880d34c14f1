/*
 * Pairs the sheet entries on a sheet symbol with the ports of the sheet it refers to, and keeps
 * three collections in step: the links made so far, the entries without a port, and, through the
 * port manager, the ports without an entry. All entries start out unmatched, except those masked
 * for compilation. A match moves a pair out of both unmatched collections into the link list, and
 * RemoveMatch moves it back. UpdateSheetSymbol runs the full sync: it pairs equal entries and
 * ports, deletes leftover entries, then creates entries for leftover ports. The AddPorts and
 * AddSheetEntries overloads link explicit lists, and their ISafeInterfaceList forms unwrap into
 * typed lists first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.HierarchySynchronization.PortAdaptors;
using Melnotro.Sch.DataModel.HierarchySynchronization.PortManagers;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using JetBrains.Annotations;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HierarchySynchronization;

public class SheetAndSymbolLinker : ISheetAndSymbolLinker
{
    /// <summary>
    /// Passed as the message code in every BroadcastMessage call below, whether an entry is being
    /// added to the symbol or removed from it.
    /// </summary>
    private const ushort SheetSymbolBroadcastMessage = 1;

    /// <summary>
    /// Pairs already made. An entry or port in here has been taken out of the unmatched collections
    /// by AddMatch or DefaultMatchSheetEntriesAndPorts.
    /// </summary>
    private readonly List<IPortSheetEntryLink> portSheetEntryLinks;

    private readonly IRobotManager robotManager;
    private readonly ISchDataModelHelper schDataModelHelper;
    /// <summary>
    /// Entries on the symbol that no port is paired with yet. UpdateSheetSymbol deletes whatever is
    /// still in here.
    /// </summary>
    private readonly List<ISchSheetEntry> unmatchedSheetEntries;
    private readonly PortManager? portManager;

    /// <summary>
    ///     Creates a SheetAndSymbolLinker between the specified server sheet and sheet symbol.
    /// </summary>
    /// <Param name="sheet">sheet container and port owner.</Param>
    /// <Param name="sheetSymbol">Sheet symbol owning the sheet entries.</Param>
    /// <Param name="robotManager">The underneath DataModel of the schematic editor.</Param>
    /// <Param name="workspace">The underneath workspace model that keeps the design data contained.</Param>
    /// <Param name="client">The underneath API client that connects the DataModel to the UI.</Param>
    /// <Param name="schDataModelHelper">The helper from DataModel to execute some complex operations.</Param>
    public SheetAndSymbolLinker(IServerDocument? sheet, ISchSheetSymbol? sheetSymbol, IRobotManager robotManager,
        IWorkspace? workspace, IClient client, ISchDataModelHelper schDataModelHelper)
    {
        // Decided once, then passed to every port comparison, entry creation and port copy, so it
        // holds for the whole life of the linker.
        AllowHarnesses = workspace.IsSignalHarnessProjectByContainer(sheetSymbol);
        SheetSymbol = sheetSymbol;
        this.robotManager = robotManager;
        this.schDataModelHelper = schDataModelHelper;
        portSheetEntryLinks = [];
        // Entries masked for compilation never enter this list, so they are never matched, counted
        // or deleted by UpdateSheetSymbol.
        unmatchedSheetEntries = [
            .. SheetSymbolUtils.GetSheetEntries(sheetSymbol).Where(e => !e.GetState_CompilationMasked())
        ];

        // This is null unless the sheet is a schematic, so every use of portManager checks for
        // null.
        portManager = PortManager.CreatePortManager(sheet, robotManager, client, schDataModelHelper);
    }

    public bool AllowHarnesses { get; }

    /// <summary>
    ///     The owner model and not masked by a variant.
    /// </summary>
    public ISchSheetSymbol? SheetSymbol { get; }

    /// <summary>
    /// Null when the sheet has no port manager, not an empty list.
    /// </summary>
    public List<IServerDocument>? Documents => portManager?.GetServerDocuments();

    public bool GetAllowHarnesses()
    {
        return AllowHarnesses;
    }

    public ISchSheetSymbol? GetSheetSymbol()
    {
        return SheetSymbol;
    }

    /// <summary>
    ///     Get the number of unmatched sheet entries.
    /// </summary>
    public int GetUnmatchedSheetEntriesCount()
    {
        return unmatchedSheetEntries.Count;
    }

    /// <summary>
    ///     Get the number of unmatched ports.
    /// </summary>
    public int GetUnmatchedPortsCount()
    {
        // Reports 0 when there is no port manager, the same as an empty port list.
        return portManager?.UnmatchedPortsCount ?? 0;
    }

    public int GetPortSheetEntryLinksCount()
    {
        return portSheetEntryLinks.Count;
    }

    public bool CanPerformPortActions()
    {
        // True only when a port manager exists and its IsValid is still true, because the property
        // pattern fails on null.
        return portManager is { IsValid: true };
    }

    public string ErrorString()
    {
        return portManager == null ? string.Empty : portManager.ErrorString();
    }

    public ISchSheetEntry? GetUnmatchedSheetEntry(int i)
    {
        // Returns null for any index outside 0 to Count - 1 instead of throwing.
        if (i < 0 || i > unmatchedSheetEntries.Count - 1)
        {
            return null;
        }

        return unmatchedSheetEntries[i];
    }

    public IPortSheetEntryLink? GetPortSheetEntryLink(int i)
    {
        if (i < 0 || i > portSheetEntryLinks.Count - 1)
        {
            return null;
        }

        return portSheetEntryLinks[i];
    }

    public IAdaptedPort? GetUnmatchedPort(int i)
    {
        // Indexes the port manager's live unmatched list. The result is null only when there is no
        // port manager.
        return portManager?.GetUnmatchedPorts()[i];
    }

    public void AddSheet(IServerDocument document)
    {
        if (document == null)
        {
            return;
        }

        // A further document is handed on only if the port manager says it accepts more. Otherwise
        // the call does nothing.
        if (portManager != null && portManager.SupportAdditionalDocument())
        {
            portManager.AddNewDocument(document);
        }
    }

    public void DefaultMatchSheetEntriesAndPorts()
    {
        // The entry list is not changed inside this loop, because removing from a List during
        // foreach throws. Matched entries are removed in the second loop.
        foreach (var sheetEntry in unmatchedSheetEntries)
        {
            if (sheetEntry == null)
            {
                continue;
            }

            // Each entry takes the first unmatched port that compares equal. The port leaves the
            // unmatched list at once, so no other entry can link to it.
            var currentPort = GetUnmatchedPort(sheetEntry);

            // Order decides the pairing. With ports [Q, P], where Q equals both entries A and B
            // and P equals only A, A takes Q, and B then finds nothing and stays unmatched.
            if (currentPort == null)
            {
                continue;
            }

            var aLink = new PortSheetEntryLink(sheetEntry, currentPort);
            portSheetEntryLinks.Add(aLink);
            portManager?.RemoveUnmatchedPort(currentPort);
        }

        // The second pass removes every linked entry from the unmatched entries, including those
        // from earlier links. Repeating RemoveUnmatchedPort for a port already gone is a no-op.
        foreach (var link in portSheetEntryLinks)
        {
            unmatchedSheetEntries.Remove(link.GetSheetEntry());
            portManager?.RemoveUnmatchedPort(link.GetPort());
        }
    }

    [CanBeNull]
    public ISafeInterfaceList? AddPorts(ISafeInterfaceList sheetEntryList)
    {
        // Without a port manager no ports can be made, so the result is null rather than an empty
        // list.
        if (portManager == null) return null;

        // Items of the wrapper list that are not sheet entries are left out by GetItems, so the
        // typed list can be shorter than the original.
        var schSheetEntryList = Melnotro.Edp.Classes.Utils.SafeInterfaceList.GetItems<ISchSheetEntry>(sheetEntryList).ToList();
        var addedLinks = AddPorts(schSheetEntryList);
        return addedLinks != null ? Melnotro.Edp.Classes.Utils.SafeInterfaceList.FromEnumerable(addedLinks) : null;
    }

    [CanBeNull]
    public List<PortSheetEntryLink>? AddPorts(List<ISchSheetEntry>? schSheetEntries)
    {
        if (schSheetEntries == null || schSheetEntries.Count == 0 || portManager == null) return null;

        var addedPorts = portManager.AddPorts(schSheetEntries);
        // Entries and ports are paired by index, so the port manager must return exactly one port
        // per entry, in order. Any other count, or none, gives null and records no links.
        if (addedPorts == null || addedPorts.Count == 0 || addedPorts.Count != schSheetEntries.Count) return null;

        var result = new List<PortSheetEntryLink>();
        for (var i = 0; i < addedPorts.Count; i++)
        {
            var document = schSheetEntries[i];
            var port = addedPorts[i];
            var link = new PortSheetEntryLink(document, port);
            // AddMatch records the link and takes both halves out of the unmatched collections.
            AddMatch(link);
            result.Add(link);
        }

        return result;
    }

    [CanBeNull]
    public ISafeInterfaceList? AddSheetEntries(ISafeInterfaceList portList)
    {
        var schPortList = Melnotro.Edp.Classes.Utils.SafeInterfaceList.GetItems<IAdaptedPort>(portList).ToList();
        var addedLinks = AddSheetEntries(schPortList);
        return addedLinks != null ? Melnotro.Edp.Classes.Utils.SafeInterfaceList.FromEnumerable(addedLinks) : null;
    }

    /// <summary>
    /// Creates one sheet entry per port on the left side of the symbol, selects them all and runs
    /// the helper's clipboard selection move so the user can place them. Links are recorded only if
    /// that move reports success. On failure each new entry is taken back off the symbol, with a
    /// broadcast, and null is returned.
    /// </summary>
    [CanBeNull]
    public List<PortSheetEntryLink>? AddSheetEntries(List<IAdaptedPort>? ports)
    {
        if (ports == null || ports.Count == 0) return null;

        var sheetEntryOwnerDocument = SheetSymbol.GetOwnerDocumentExt();
        if (sheetEntryOwnerDocument == null) return null;

        var sheetEntryOwnerServerDocument = sheetEntryOwnerDocument.ServerDocument();
        var graphicalView = sheetEntryOwnerServerDocument.GetFirstGraphicalView();
        if (graphicalView == null) return null;

        // The selection is cleared first so that only the new entries take part in the move, and
        // cleared again after it so they do not stay selected.
        sheetEntryOwnerDocument.GetState_SelectedObjects().Clear();

        var unitSystem = SchInterfaces.GetOwnerDocumentUnitSystem(SheetSymbol);
        var gridSize = Rt_Schematic.Consts.cDefaultSheetEntryGridSize[unitSystem];
        // One grid step, rounded up to the document grid. Entry i goes (i + 1) steps from the top,
        // so with a step of 10 the entries sit at 10, 20 and 30.
        var startingDistanceFromTop = sheetEntryOwnerDocument.GridCoordinateUp(gridSize);

        var resultPorts = new List<PortSheetEntryLink>();

        for (var i = 0; i < ports.Count; i++)
        {
            var port = ports[i];
            var newSheetEntry = port.CreateSheetEntry(unitSystem, AllowHarnesses);

            var link = new PortSheetEntryLink(newSheetEntry, port);
            // Otherwise Undo/Redo won't work. i.e. Undo won't unload the entries properly after remove sheetEntry from the linker.
            SheetSymbol.AddContainedObject(newSheetEntry);
            // The robot manager may be null, and then no broadcast is sent.
            robotManager?.BroadcastMessage(SheetSymbol, SheetSymbolBroadcastMessage, newSheetEntry);

            newSheetEntry.SetState_Side(TLeftRightSide.eLeftSide);
            var distanceFromTop = (i + 1) * startingDistanceFromTop;
            newSheetEntry.SetState_DistanceFromTop(distanceFromTop);
            newSheetEntry.SetLocationFromSideAndDistanceFromTop(SheetSymbol);

            // Select all entries so that the placement is clear when we click the PLACE from paste.
            newSheetEntry.SetState_Selection(true);
            resultPorts.Add(link);
        }

        if (resultPorts.Count > 0)
        {
            // Only the first new entry's location is used to move the view's cursor.
            var first = resultPorts[0].SheetEntry.GetState_Location();
            // Scroll the editor to the added port(s).
            graphicalView.SetState_PhysicalCursorXY(first.X, first.Y);
            graphicalView.UpdateLogicalCursorPosition();
        }

        // The cursor is read after it has been moved, so the move starts at the first new entry.
        var cursorLocation = graphicalView.GetState_Cursor();

        // Do the paste operation.
        var clipboardAdded = schDataModelHelper.ClipboardDoSelectionMove(cursorLocation, sheetEntryOwnerServerDocument, graphicalView);
        sheetEntryOwnerDocument.GetState_SelectedObjects().Clear();

        if (!clipboardAdded)
        {
            // Rollback: each created entry is detached from the symbol and the removal is
            // broadcast. None of them was linked yet.
            foreach (var addedPort in resultPorts)
            {
                SheetSymbol.RemoveContainedObject(addedPort.SheetEntry);
                robotManager?.BroadcastMessage(SheetSymbol, SheetSymbolBroadcastMessage,
                    addedPort.SheetEntry);
            }
            return null;
        }

        // Links are recorded only after the move succeeds, so a failed move leaves all three
        // collections as they were.
        foreach (var link in resultPorts)
        {
            AddMatch(link);
        }

        return resultPorts;
    }

    /// <summary>
    ///     Remove ports from the linker.
    /// </summary>
    /// <param name="portList">list of ports</param>
    /// <returns>Whether remove port operation succeed or fail.</returns>
    public bool RemovePorts(ISafeInterfaceList portList)
    {
        var schPortList = Melnotro.Edp.Classes.Utils.SafeInterfaceList.GetItems<IAdaptedPort>(portList).ToList();
        return RemovePorts(schPortList);
    }

    /// <summary>
    ///     Remove ports from the linker.
    /// </summary>
    /// <param name="portList">list of ports</param>
    /// <returns>Whether remove port operation succeed or fail.</returns>
    public bool RemovePorts(List<IAdaptedPort>? portList)
    {
        // Returns false without a port manager. Only the manager's unmatched list changes, and
        // existing links are kept.
        return portManager == null ? false : portManager.RemovePorts(portList);
    }

    /// <summary>
    /// The reverse of AddMatch. Both halves go back to their unmatched collections and the link is
    /// dropped. The entry is appended with List.Add, without checking whether it is already
    /// present.
    /// </summary>
    public void RemoveMatch(IPortSheetEntryLink portSheetEntryLink)
    {
        unmatchedSheetEntries.Add(portSheetEntryLink.GetSheetEntry());
        portManager?.AddUnmatchedPort(portSheetEntryLink.GetPort());
        portSheetEntryLinks.Remove(portSheetEntryLink);
    }

    /// <summary>
    /// Only the unmatched list is updated here, so a link that holds this entry stays in the link
    /// list.
    /// </summary>
    public void RemoveSheetEntry(ISchSheetEntry sheetEntry)
    {
        if (SheetSymbol == null)
        {
            return;
        }

        SheetSymbol.RemoveContainedObject(sheetEntry);
        robotManager?.BroadcastMessage(SheetSymbol, SheetSymbolBroadcastMessage, sheetEntry);
        unmatchedSheetEntries.Remove(sheetEntry);
    }

    /// <summary>
    ///     Force match one unmatched sheet entry to the given port.
    /// </summary>
    /// <param name="sheetEntry">the sheet entry to be matched, it is reuqired to be unmatched</param>
    /// <param name="port">the port that the sheet entry will be matched to</param>
    public IPortSheetEntryLink? AddSheetEntryMatch(ISchSheetEntry sheetEntry, IAdaptedPort port)
    {
        // The port manager's EditPort receives the link before AddMatch records it. AddPortMatch
        // does the reverse and copies the port onto the sheet entry.
        var portLink = new PortSheetEntryLink(sheetEntry, port);
        portManager?.EditPort(portLink);
        AddMatch(portLink);
        return portLink;
    }

    public IPortSheetEntryLink? AddPortMatch(ISchSheetEntry sheetEntry, IAdaptedPort port)
    {
        // The copy and the invalidation run inside the robot manager's modify scope for the entry.
        // With no robot manager, the using statement gets null and just runs the block.
        using (robotManager?.CreateBroadcastModifyScope(sheetEntry))
        {
            port.CopyToSheetEntry(sheetEntry, AllowHarnesses);
            sheetEntry.GraphicallyInvalidate();
        }

        var portLink = new PortSheetEntryLink(sheetEntry, port);
        AddMatch(portLink);
        return portLink;
    }

    /// <summary>
    ///     Should add all remaining ports left into the model.
    /// </summary>
    public bool UpdateSheetSymbol()
    {
        // A sheet that is not a schematic has no ports: its entries are kept and false returned.
        if (portManager == null)
        {
            return false;
        }

        // Order matters. Matching first keeps paired entries out of the deletion step, and
        // deletion runs before adding, so the offsets for new entries are measured after the
        // leftover entries are off the symbol.
        DefaultMatchSheetEntriesAndPorts();
        RemoveSheetEntriesForUnMatchedSheetEntries();
        return AddSheetEntriesForUnMatchedPorts();
    }

    private void RemoveSheetEntriesForUnMatchedSheetEntries()
    {
        foreach (var sheetEntry in unmatchedSheetEntries)
        {
            // As in RemoveSheetEntry, each removal is broadcast.
            SheetSymbol.RemoveContainedObject(sheetEntry);
            robotManager?.BroadcastMessage(SheetSymbol, SheetSymbolBroadcastMessage, sheetEntry);
        }

        // Cleared after the loop, because the foreach cannot remove from the list it is walking.
        unmatchedSheetEntries.Clear();
    }

    private bool AddSheetEntriesForUnMatchedPorts()
    {
        // A null list means there is no port manager, which gives false. An empty list means
        // nothing to add, which gives true.
        var ports = portManager?.GetUnmatchedPorts();
        if (ports == null)
        {
            return false;
        }

        if (ports.Count == 0)
        {
            return true;
        }

        var sheetEntryOwnerDocument = SheetSymbol.GetOwnerDocumentExt();
        if (sheetEntryOwnerDocument == null)
        {
            return false;
        }

        var unitSystem = SchInterfaces.GetOwnerDocumentUnitSystem(SheetSymbol);
        var gridSize = Rt_Schematic.Consts.cDefaultSheetEntryGridSize[unitSystem];
        var startingDistanceFromTop = sheetEntryOwnerDocument.GridCoordinateUp(gridSize);

        // Null ports are skipped, and every entry is created before any of them is placed.
        var aList = ports
            .Where(port => port != null)
            .Select(port => new PortSheetEntryLink(port.CreateSheetEntry(unitSystem, AllowHarnesses), port))
            .ToList();
        // New entries go below the deepest existing entry on each side. If the lowest left entry
        // sits at 30 and the step is 10, new left entries get 40, 50 and so on.
        var (maxInOffset, maxOutOffset) = GetMaxOffset(SheetSymbol);
        var distanceFromTopLeft = maxInOffset + startingDistanceFromTop;
        var distanceFromTopRight = maxOutOffset + startingDistanceFromTop;

        foreach (var link in aList)
        {
            var sheetEntry = link.SheetEntry;

            // Otherwise Undo/Redo won't work. i.e. Undo won't unload the entries properly after remove sheetEntry from the linker.
            SheetSymbol.AddContainedObject(sheetEntry);
            robotManager?.BroadcastMessage(SheetSymbol, SheetSymbolBroadcastMessage, sheetEntry);

            // Output ports go on the right side, and every other IO type goes on the left.
            if (sheetEntry.GetState_IOType() == TPortIO.ePortOutput)
            {
                sheetEntry.SetState_Side(TLeftRightSide.eRightSide);
                sheetEntry.SetState_DistanceFromTop(distanceFromTopRight);
                distanceFromTopRight += startingDistanceFromTop;
            }
            else
            {
                sheetEntry.SetState_Side(TLeftRightSide.eLeftSide);
                sheetEntry.SetState_DistanceFromTop(distanceFromTopLeft);
                distanceFromTopLeft += startingDistanceFromTop;
            }

            sheetEntry.SetLocationFromSideAndDistanceFromTop(SheetSymbol);
            // The links are a separate list made by ToList, so AddMatch can remove each port from
            // the port manager's list without disturbing this loop.
            AddMatch(link);
        }

        // Each counter already points one step past the last entry placed on its side. After a
        // left entry at 40 it holds 50, so the symbol grows to at least 50 high.
        var maxDistanceFromTop = Math.Max(distanceFromTopLeft, distanceFromTopRight);
        if (maxDistanceFromTop > SheetSymbol.GetState_YSize())
        {
            SheetSymbol.SetState_YSize(maxDistanceFromTop);
        }

        return true;
    }

    /// <summary>
    /// Returns the largest distance from the top among existing entries on each side, or 0 for a
    /// side that has none. Entries on any other side are ignored.
    /// </summary>
    private static (int minMaxInOffset, int minMaxOutOffset) GetMaxOffset(ISchSheetSymbol sheetSymbol)
    {
        var minMaxInOffset = 0;
        var minMaxOutOffset = 0;

        foreach (var sheetEntry in SheetSymbolUtils.GetSheetEntries(sheetSymbol))
        {
            if (sheetEntry.GetState_Side() == TLeftRightSide.eLeftSide)
            {
                if (minMaxInOffset < sheetEntry.GetState_DistanceFromTop())
                {
                    minMaxInOffset = sheetEntry.GetState_DistanceFromTop();
                }
            }
            else if (sheetEntry.GetState_Side() == TLeftRightSide.eRightSide)
            {
                if (minMaxOutOffset < sheetEntry.GetState_DistanceFromTop())
                {
                    minMaxOutOffset = sheetEntry.GetState_DistanceFromTop();
                }
            }
        }

        return (minMaxInOffset, minMaxOutOffset);
    }

    private void AddMatch(IPortSheetEntryLink portSheetEntryLink)
    {
        // New entries from AddPorts and AddSheetEntries are not in the unmatched list. List.Remove
        // simply does nothing for them.
        portSheetEntryLinks.Add(portSheetEntryLink);
        unmatchedSheetEntries.Remove(portSheetEntryLink.GetSheetEntry());
        portManager?.RemoveUnmatchedPort(portSheetEntryLink.GetPort());
    }

    private IAdaptedPort? GetUnmatchedPort(ISchSheetEntry sheetEntry)
    {
        // Returns the first unmatched port, in list order, that CompareToSheetEntry accepts under
        // the current harness setting. The result is null when there is no port manager or no port
        // matches.
        return sheetEntry == null ? null : portManager?.GetUnmatchedPorts().FirstOrDefault(port => port.CompareToSheetEntry(sheetEntry, AllowHarnesses));
    }
}
