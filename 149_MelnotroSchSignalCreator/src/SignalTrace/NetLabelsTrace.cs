/*
 * Finds the net labels a source net label can connect to by matching label text across the
 * project, and turns each match into an OutLinkInfo appended to the caller's list. The source
 * link's bus signal index and harness entries path give a connection type (net, bus or signal
 * harness). That type drives two phases. The first collects candidate label ids by querying
 * several text variants of the source name. The second resolves those ids to objects and matches
 * each destination label, or each of its connection links, against the source according to the
 * destination link's own type. Floating labels are checked against the source text alone, and two
 * pooled lists are borrowed and returned within GetOutLinks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.SignalCreator.SignalTrace;

public static class NetLabelsTrace
{
    /// <summary>
    /// Appends to dstOutLinks without clearing it, so results accumulate across calls.
    /// </summary>
    public static void GetOutLinks(BusSignals srcNetLabelSignals, SignalsCreator signalsCreator,
        ISchematicFilter filterToGetNetLabels, OutLinkInfo srcOutLink,
        SchematicData schematicData, List<OutLinkInfo> dstOutLinks)
    {
        // The connection type is computed once and reused in both the collecting and the matching
        // phase, so both phases apply the same source interpretation.
        ConnectionType connectionType = SignalsCreatorUtils.GetConnectionType(srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath);
        // Pooled buffer of id pairs filled by the collector queries below; it is handed back to
        // the pool at the end of the method.
        List<(Layer2Id, Layer2Id)> matchingNetLabels = SchematicObjectPool.GetList<(Layer2Id, Layer2Id)>();
        CollectMatchingNetLabels(connectionType, srcNetLabelSignals, signalsCreator, filterToGetNetLabels,
            srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath, matchingNetLabels);
        List<(CoreObject, SchematicData, HierarchyPath)> schematicObjectWithSchematicDataList = SchematicObjectPool.GetList<(CoreObject, SchematicData, HierarchyPath)>();
        // Resolves the collected id pairs into objects together with the schematic data and
        // hierarchy path each one belongs to; those two are used instead of the caller's
        // schematicData for every destination.
        signalsCreator.GetUtils().CollectObjectsToProcess(srcNetLabelSignals.RawText, TObjectId.eNetLabel,
            matchingNetLabels, schematicData, srcOutLink.HierarchyPath, false, false, schematicObjectWithSchematicDataList);
        foreach ((CoreObject coreObject, SchematicData dstSchematicData, HierarchyPath dstHierarchyPath) in schematicObjectWithSchematicDataList)
        {
            // Resolved objects that are not NetLabel instances are skipped.
            if (coreObject is not NetLabel dstNetLabel)
                continue;

            // A label masked in its own schematic data yields no out link.
            if (dstSchematicData.IsMasked(dstNetLabel))
                continue;
            
            // A floating label has no connection links to walk. It is first filtered by text, then
            // matched through a link with an empty id and eNet type, so it follows the plain-net
            // rules of the per-source matchers.
            if (signalsCreator.ShouldBeTreatedAsFloating(dstNetLabel))
            {
                if (ShouldTraceToFloatingNetLabel(connectionType, srcNetLabelSignals, dstNetLabel.Text, signalsCreator, srcOutLink) == false)
                    continue;
                
                GetOutLink(connectionType, srcNetLabelSignals, dstNetLabel, new ConnectionLink(Layer2Id.Empty, ConnectionType.eNet), 
                    signalsCreator, dstHierarchyPath, dstSchematicData, srcOutLink, dstOutLinks);
                continue;
            }

            // A connected label is tested once per connection link, so one label can produce
            // several out links, one for each matching link.
            foreach (Layer2Id dstConnectionLinkId in dstNetLabel.GetConnectionsIds())
            {
                ConnectionLink dstConnectionLink = dstSchematicData.GetConnectionLink(dstConnectionLinkId);
                GetOutLink(connectionType, srcNetLabelSignals, dstNetLabel, dstConnectionLink, 
                    signalsCreator, dstHierarchyPath, dstSchematicData, srcOutLink, dstOutLinks);
            }
        }

        // Both pooled lists go back only after the loop. The appended OutLinkInfo objects keep no
        // reference to either list.
        SchematicObjectPool.Return(matchingNetLabels);
        SchematicObjectPool.Return(schematicObjectWithSchematicDataList);
    }

    /// <summary>
    /// Dispatches on the source connection type. Any other type leaves the buffer empty, so
    /// GetOutLinks then produces nothing.
    /// </summary>
    private static void CollectMatchingNetLabels(ConnectionType srcConnectionType, BusSignals srcNetLabelSignals, SignalsCreator signalsCreator,
        ISchematicFilter filterToGetNetLabels, int? busSignalIndex, HarnessEntriesPath harnessEntriesPath, List<(Layer2Id, Layer2Id)> outputBuffer)
    {
        ProjectScopeObjectsCollector projectScopeObjectsCollector = signalsCreator.ProjectScopeObjectsCollector;
        switch (srcConnectionType)
        {
            case ConnectionType.eNet:
                GetMatchingNetLabelsInNetSourceCase(outputBuffer, projectScopeObjectsCollector, 
                    srcNetLabelSignals.RawText, filterToGetNetLabels);
                break;
            case ConnectionType.eBus:
                GetMatchingNetLabelsInBusSourceCase(outputBuffer, projectScopeObjectsCollector,
                    srcNetLabelSignals, filterToGetNetLabels, busSignalIndex);
                break;
            case ConnectionType.eSignalHarness:
                GetMatchingNetLabelsInSignalHarnessSourceCase(
                    outputBuffer, projectScopeObjectsCollector, srcNetLabelSignals.RawText,
                    signalsCreator.GetCreationSignalType(), filterToGetNetLabels,
                    busSignalIndex, harnessEntriesPath);
                break;
        }
    }

    /// <summary>
    /// Queries the exact text, then each shorter prefix left after dropping trailing digits one at
    /// a time, then every dot-prefix. For "DATA12" this queries "DATA12", "DATA1" and "DATA". The
    /// digit prefixes feed the repeat-net check, where label text plus a used index must equal the
    /// source text.
    /// </summary>
    private static void GetMatchingNetLabelsInNetSourceCase(List<(Layer2Id, Layer2Id)> matchingNetLabels, 
        ProjectScopeObjectsCollector projectScopeObjectsCollector, string srcNetLabelText, ISchematicFilter filterToGetNetLabels)
    {
        projectScopeObjectsCollector.CollectNetLabelOccurrences(srcNetLabelText, filterToGetNetLabels, matchingNetLabels);
        ReadOnlySpan<char> netLabelTextFoundIndexesCandidateRemovedPortionSpan = srcNetLabelText.AsSpan();
        // The length check keeps at least one character, so an all-digit text like "123" queries
        // "12" and "1" but never an empty string.
        while (netLabelTextFoundIndexesCandidateRemovedPortionSpan.Length > 1 && char.IsDigit(netLabelTextFoundIndexesCandidateRemovedPortionSpan[^1]))
        {
            netLabelTextFoundIndexesCandidateRemovedPortionSpan = netLabelTextFoundIndexesCandidateRemovedPortionSpan[..^1];
            
            // Each shortened span needs its own string, because the collector takes the name as a
            // string.
            string stringToFindWithHigherPriority = netLabelTextFoundIndexesCandidateRemovedPortionSpan.ToStringFromPool();
            projectScopeObjectsCollector.CollectNetLabelOccurrences(stringToFindWithHigherPriority, filterToGetNetLabels, matchingNetLabels);
        }
        
        GetMatchingNetLabelsPotentiallyFromSignalHarnessLinks(matchingNetLabels, projectScopeObjectsCollector, srcNetLabelText, filterToGetNetLabels);
    }

    /// <summary>
    /// Bus source: gathers labels for the whole bus or for one indexed signal, depending on
    /// busSignalIndex.
    /// </summary>
    private static void GetMatchingNetLabelsInBusSourceCase(List<(Layer2Id, Layer2Id)> matchingNetLabels, 
        ProjectScopeObjectsCollector projectScopeObjectsCollector, BusSignals srcNetLabelSignals,
        ISchematicFilter filterToGetNetLabels, int? busSignalIndex)
    {
        // With index -2 the raw bus text is searched as written. Any other value, including null,
        // searches every occurrence name the collector returns for the bus prefix.
        if (busSignalIndex.HasValue && busSignalIndex.Value == -2)
        {
            projectScopeObjectsCollector.CollectNetLabelOccurrences(srcNetLabelSignals.RawText, filterToGetNetLabels, matchingNetLabels);
        }
        else
        {
            // BusPrefix -> not all the signals, we need indexed ones
            IEnumerable<string> busNetLabelsOccurrenceNames = projectScopeObjectsCollector.GetBusLabelOccurrences(srcNetLabelSignals.BusPrefix);
            foreach (string netLabelOccurrenceName in busNetLabelsOccurrenceNames)
            {
                projectScopeObjectsCollector.CollectNetLabelOccurrences(netLabelOccurrenceName, filterToGetNetLabels, matchingNetLabels);
            }
        }
    
        // Only a concrete single index adds its own signal name, such as the name GetSignalName
        // gives for that index, plus the bare prefix. A null index or a wide or bus creation index
        // skips both queries.
        if (busSignalIndex.HasValue && busSignalIndex.Value.IsWideOrBusSignalCreationIndex() == false)
        {
            string indexedSignalName = srcNetLabelSignals.GetSignalName(busSignalIndex.Value);
            projectScopeObjectsCollector.CollectNetLabelOccurrences(indexedSignalName, filterToGetNetLabels, matchingNetLabels);
            // in case we are tracing a single indexed signal, we should not ignore the wide links
            projectScopeObjectsCollector.CollectNetLabelOccurrences(srcNetLabelSignals.BusPrefix, filterToGetNetLabels, matchingNetLabels);
        }
        
        // Dot-prefix search on the bus prefix rather than the raw text, so a bus label such as
        // 'A.B[3..0]' also reaches 'A'.
        if (srcNetLabelSignals.IsBusSignalsLabel())
        {
            // when both sources were actually bus definitions like 'DATA[5..0]', we should also consider 'DATA'
            GetMatchingNetLabelsPotentiallyFromSignalHarnessLinks(matchingNetLabels, projectScopeObjectsCollector, srcNetLabelSignals.BusPrefix, filterToGetNetLabels);
        }
    }

    /// <summary>
    /// Signal harness source: queries the raw text and its dot-prefixes. It then queries the text
    /// joined by a dot to the harness entries part of the path taken from each start position.
    /// </summary>
    private static void GetMatchingNetLabelsInSignalHarnessSourceCase(List<(Layer2Id, Layer2Id)> matchingNetLabels, 
        ProjectScopeObjectsCollector projectScopeObjectsCollector, string srcNetLabelText, SignalType creationSignalType,
        ISchematicFilter filterToGetNetLabels, int? busSignalIndex, HarnessEntriesPath harnessEntriesPath)
    {
        projectScopeObjectsCollector.CollectNetLabelOccurrences(srcNetLabelText, filterToGetNetLabels, matchingNetLabels);
        GetMatchingNetLabelsPotentiallyFromSignalHarnessLinks(matchingNetLabels, projectScopeObjectsCollector, srcNetLabelText, filterToGetNetLabels);
        // For non-harness creation types, position 0 is left out of the loop. It is queried after
        // the loop with the bus signal index included instead of null.
        int startIdx = creationSignalType != SignalType.eHarness ? 1 : 0;
        for (int i = startIdx; i < harnessEntriesPath.Count; ++i)
        {
            projectScopeObjectsCollector.CollectNetLabelOccurrences($"{srcNetLabelText}.{harnessEntriesPath.GetHarnessEntriesPartOfSignalName(null, i)}", filterToGetNetLabels, matchingNetLabels);
        }
        if (creationSignalType != SignalType.eHarness)
        {
            projectScopeObjectsCollector.CollectNetLabelOccurrences($"{srcNetLabelText}.{harnessEntriesPath.GetHarnessEntriesPartOfSignalName(busSignalIndex, 0)}", filterToGetNetLabels, matchingNetLabels);
        }
    }

    /// <summary>
    /// Queries each prefix made by cutting at the last dot, repeatedly. For "A.B.C" the queries are
    /// "A.B" and then "A". The loop stops when no dot remains or a dot sits at position 0.
    /// </summary>
    private static void GetMatchingNetLabelsPotentiallyFromSignalHarnessLinks(List<(Layer2Id, Layer2Id)> matchingNetLabels, 
        ProjectScopeObjectsCollector projectScopeObjectsCollector, string srcNetLabelText, ISchematicFilter filterToGetNetLabels)
    {
        ReadOnlySpan<char> netLabelTextFoundIndexesCandidateRemovedPortionSpan = srcNetLabelText.AsSpan();
        int lastDotIdx;
        // Text ending in a dot is not shortened at all. For 'DATA.0.' the last dot is the final
        // character, so the loop never runs.
        while ((lastDotIdx = netLabelTextFoundIndexesCandidateRemovedPortionSpan.LastIndexOf('.')) > 0
               && lastDotIdx != netLabelTextFoundIndexesCandidateRemovedPortionSpan.Length - 1 /* the last portion of 'DATA.0.' is forbidden */)
        {
            netLabelTextFoundIndexesCandidateRemovedPortionSpan = netLabelTextFoundIndexesCandidateRemovedPortionSpan[..lastDotIdx];
            
            string stringToFind = netLabelTextFoundIndexesCandidateRemovedPortionSpan.ToStringFromPool();
            // we should NOT stop looking after we find the first match - stopping here significantly changes the meaning
            projectScopeObjectsCollector.CollectNetLabelOccurrences(stringToFind, filterToGetNetLabels, matchingNetLabels);
        }
    }

    /// <summary>
    /// Builds at most one OutLinkInfo for this destination label and link, using the source-type
    /// specific matcher.
    /// </summary>
    private static void GetOutLink(ConnectionType srcConnectionType, BusSignals srcNetLabelSignals, 
        NetLabel dstNetLabel, ConnectionLink dstConnectionLink, SignalsCreator signalsCreator, 
        HierarchyPath dstHierarchyPath, IMaskingDataProvider dstDataProvider,
        OutLinkInfo srcOutLink, List<OutLinkInfo> dstOutLinks)
    {
        OutLinkInfo? outLinkInfo = null;
        switch (srcConnectionType)
        {
            case ConnectionType.eNet:
                outLinkInfo = GetOutLinkInNetSourceCase(srcNetLabelSignals.RawText, dstNetLabel, 
                    dstConnectionLink, signalsCreator.GetCreationSignalType(), dstHierarchyPath, dstDataProvider);
                break;
            case ConnectionType.eBus:
                outLinkInfo = GetOutLinkInBusSourceCase(srcNetLabelSignals, dstNetLabel, 
                    dstConnectionLink, signalsCreator.GetCreationSignalType(), dstHierarchyPath, dstDataProvider, srcOutLink.BusSignalIndex);
                break;
            case ConnectionType.eSignalHarness:
                outLinkInfo = GetOutLinkInSignalHarnessSourceCase(srcNetLabelSignals.RawText, dstNetLabel, dstConnectionLink, 
                    signalsCreator.GetCreationSignalType(), dstHierarchyPath, dstDataProvider,
                    srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath);
                break;
        }

        // For non-local creators every match is added and Visit is not called. For local creators
        // a match is added only when the visited-objects manager's Visit returns true for it.
        if (outLinkInfo is not null && ((signalsCreator.IsLocal() == false) || signalsCreator.GetVisitedObjectsManager().Visit(outLinkInfo)))
            dstOutLinks.Add(outLinkInfo);
    }

    /// <summary>
    /// Net source: matches by the destination link's type. A null result means this label and link
    /// pair gives no out link.
    /// </summary>
    private static OutLinkInfo? GetOutLinkInNetSourceCase(string srcNetLabelText, NetLabel dstNetLabel,
        ConnectionLink dstConnectionLink, SignalType creationSignalType,
        HierarchyPath dstHierarchyPath, IMaskingDataProvider dstDataProvider)
    {
        ConnectionType dstConnectionType = dstConnectionLink.GetConnectionsType();
        switch (dstConnectionType)
        {
            // The first matching case wins. A repeat net link that fails to match breaks out with
            // null and never reaches the plain eNet case below. The plain case handles only links
            // where IsRepeatNetLink is false.
            case ConnectionType.eNet when dstConnectionLink.IsRepeatNetLink(dstDataProvider, out List<int>? indexesUsed):
            {
                // The StartsWith test skips building the index strings when the prefix already
                // differs.
                if (srcNetLabelText.StartsWith(dstNetLabel.Text, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (int indexUsed in indexesUsed)
                    {
                        // Label text plus a used index must equal the source text, ignoring case.
                        // A label "DATA" with indexes [0,1,2] and source "DATA1" gives an out link
                        // carrying index 1.
                        if ($"{dstNetLabel.Text}{indexUsed}".EqualsIgnoreCase(srcNetLabelText))
                            return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath, null, null, indexUsed);
                    }
                }
                break;
            }
            case ConnectionType.eNet:
            {
                if (dstNetLabel.Text.EqualsIgnoreCase(srcNetLabelText))
                    return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath, null);
                break;
            }
            // A bus destination matches only when its signals form a bus label. GetSignalIdx
            // returns -1 when the source text is not one of its signals, and that gives no link.
            case ConnectionType.eBus when dstNetLabel.Signals.Value.IsBusSignalsLabel():
            {
                int signalIdx = dstNetLabel.Signals.Value.GetSignalIdx(srcNetLabelText);
                if (signalIdx != -1)
                    return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath, signalIdx);
                break;
            }
            case ConnectionType.eSignalHarness:
                // Harness destination: delegated with eNet as source type and with no bus index or
                // entries path.
                return GetOutLinkInSignalHarnessDestinationCase(ConnectionType.eNet, srcNetLabelText, dstNetLabel, dstConnectionLink, 
                    creationSignalType, dstHierarchyPath, dstDataProvider);
        }
        
        return null;
    }

    /// <summary>
    /// Bus source: needs a concrete busSignalIndex, and a null index gives no link at all.
    /// </summary>
    private static OutLinkInfo? GetOutLinkInBusSourceCase(BusSignals srcNetLabelSignals,
        NetLabel dstNetLabel, ConnectionLink dstConnectionLink, SignalType creationSignalType,
        HierarchyPath dstHierarchyPath, IMaskingDataProvider dstDataProvider, int? busSignalIndex)
    {
        if (busSignalIndex.HasValue == false)
        {
            return null;
        }
        
        ConnectionType dstConnectionType = dstConnectionLink.GetConnectionsType();
        switch (dstConnectionType)
        {
            case ConnectionType.eBus:
            {
                // TraceHelper maps the source index onto the destination bus. A null result means
                // the destination has no corresponding signal.
                int? destinationUsedBusSignalIndex = TraceHelper.GetBusSignalIndexToUse(srcNetLabelSignals, dstNetLabel.Signals.Value, busSignalIndex.Value);
                if (destinationUsedBusSignalIndex.HasValue)
                    return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath, destinationUsedBusSignalIndex);
                
                break;
            }
            // The case applies only to a single-signal index. For a wide or bus creation index no
            // case matches and the method returns null.
            case ConnectionType.eNet when busSignalIndex.Value.IsWideOrBusSignalCreationIndex() == false:
            { 
                if (dstConnectionLink.IsRepeatNetLink(dstDataProvider, out List<int> indexesUsed))
                {
                    // For a repeat link the label text must equal the bus prefix, and prefix plus
                    // a used index must equal the indexed signal name. If "DATA" uses [3,4] and
                    // the indexed name is "DATA4", the out link carries index 4.
                    if (dstNetLabel.Text.EqualsIgnoreCase(srcNetLabelSignals.BusPrefix))
                    {
                        string srcNetLabelText = srcNetLabelSignals.GetSignalName(busSignalIndex.Value);
                        foreach (int indexUsed in indexesUsed)
                        {
                            if (dstNetLabel.Text.ConcatWith(indexUsed).EqualsIgnoreCase(srcNetLabelText))
                                return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath, null, null, indexUsed);
                        }
                    }
                }
                else if (dstNetLabel.Text.EqualsIgnoreCase(srcNetLabelSignals.GetSignalName(busSignalIndex.Value)))
                {
                    return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath, null);
                }
                
                break;
            }
            case ConnectionType.eSignalHarness:
                // Harness destination: delegated with eBus as source type, forwarding the bus
                // index.
                return GetOutLinkInSignalHarnessDestinationCase(ConnectionType.eBus, srcNetLabelSignals.RawText, dstNetLabel, dstConnectionLink, 
                    creationSignalType, dstHierarchyPath, dstDataProvider, busSignalIndex);
        }
        
        return null;
    }
    
    /// <summary>
    /// Signal harness source: a null entries path gives no link.
    /// </summary>
    private static OutLinkInfo? GetOutLinkInSignalHarnessSourceCase(string srcNetLabelText, NetLabel dstNetLabel, 
        ConnectionLink dstConnectionLink, SignalType creationSignalType,
        HierarchyPath dstHierarchyPath, IMaskingDataProvider dstDataProvider,
        int? busSignalIndex, HarnessEntriesPath? harnessEntriesPath)
    {
        if (harnessEntriesPath is null)
            return null;
        
        ConnectionType dstConnectionType = dstConnectionLink.GetConnectionsType();
        switch (dstConnectionType)
        {
            case ConnectionType.eSignalHarness:
                // Equal text means the same harness, so the source's index and entries path are
                // carried over unchanged. Otherwise the destination may be a parent or child
                // harness, and the remaining entries are worked out by the delegate.
                if (dstNetLabel.Text.EqualsIgnoreCase(srcNetLabelText))
                {
                    return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath, busSignalIndex, harnessEntriesPath);
                }
                else
                {
                    return GetOutLinkInSignalHarnessDestinationCase(ConnectionType.eSignalHarness, srcNetLabelText, dstNetLabel, dstConnectionLink, 
                        creationSignalType, dstHierarchyPath, dstDataProvider, busSignalIndex, harnessEntriesPath);
                }
            case ConnectionType.eNet:
                // A net destination matches only for non-harness creation types, when its text
                // equals the source text, a dot, and the entries part built with the bus index.
                if (creationSignalType != SignalType.eHarness && dstNetLabel.Text.EqualsIgnoreCase($"{srcNetLabelText}.{harnessEntriesPath.GetHarnessEntriesPartOfSignalName(busSignalIndex, 0)}"))
                {
                    return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath);
                }
                break;
            case ConnectionType.eBus:
                // '.0' if there is a bus or harness
                if (creationSignalType != SignalType.eHarness && dstNetLabel.Text.EqualsIgnoreCase($"{srcNetLabelText}.{harnessEntriesPath.GetHarnessEntriesPartOfSignalName(null, 0)}")
                    && busSignalIndex.HasValue && dstNetLabel.Signals.Value.IsBusSignalsLabel())
                    return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath, busSignalIndex);
                break;
        }

        return null;
    }

    /// <summary>
    /// Derives the remaining entries path string from the two label texts, then looks for it in the
    /// harness types connected to the destination link. A null path string gives no link.
    /// </summary>
    private static OutLinkInfo? GetOutLinkInSignalHarnessDestinationCase(ConnectionType srcConnectionType, string srcNetLabelText, 
        NetLabel dstNetLabel, ConnectionLink dstConnectionLink, SignalType creationSignalType, 
        HierarchyPath dstHierarchyPath, IMaskingDataProvider dstDataProvider, 
        int? busSignalIndex = null, HarnessEntriesPath? harnessEntriesPath = null)
    {
        string? harnessEntriesPathToFind = GetHarnessEntriesPathStringToFind(srcConnectionType, srcNetLabelText, dstNetLabel.Text, 
            harnessEntriesPath, creationSignalType,
            out int? harnessEntriesPathFindLength);
        if (harnessEntriesPathToFind is not null)
        {
            HarnessEntryDef[]? harnessEntriesPathFound = null;
            int? busSignalIndexFromSignalHarnessUsed = null;
            // Pooled lists from the two connection queries are registered in this scope and
            // returned when the method exits.
            using var returnToPool = new PooledObjectsReturnScope();
            // Super harness types are consulted only when no harness type is connected. If harness
            // types exist but none contains the path, the result is null.
            if (dstConnectionLink.HasAnyHarnessTypeConnected(dstDataProvider, returnToPool, out List<string>? harnessTypesAssociateds))
            {
                // The first harness type containing the path wins, and its found entries and bus
                // index are kept.
                foreach (string harnessType in harnessTypesAssociateds)
                {
                    if (ConnectionSignalUtils
                        .DoesHarnessTypeContainGivenHarnessEntriesPathString(harnessType, harnessEntriesPathToFind, dstDataProvider.GetProject(),
                            srcConnectionType, harnessEntriesPathFindLength, out harnessEntriesPathFound, out busSignalIndexFromSignalHarnessUsed))
                    {
                        break;
                    }
                }
            }
            else if (dstConnectionLink.HasAnySuperHarnessTypeConnected(dstDataProvider, returnToPool, out List<(string harnessType, string harnessTypeEntryKey)>? superHarnessTypesAssociateds))
            {
                foreach (var (superHarnessType, superHarnessTypePart)
                         in superHarnessTypesAssociateds)
                {
                    // super harness definition does not include 'busSignalIndex' of origin signal harness element
                    string superHarnessHarnessEntriesPathToFind = harnessEntriesPathToFind.Length == 0 ? superHarnessTypePart : $"{superHarnessTypePart}.{harnessEntriesPathToFind}";
                    if (ConnectionSignalUtils.DoesHarnessTypeContainGivenHarnessEntriesPathString(superHarnessType, superHarnessHarnessEntriesPathToFind, dstDataProvider.GetProject(),
                            srcConnectionType, harnessEntriesPathFindLength is not null ? harnessEntriesPathFindLength + 1 : null, out harnessEntriesPathFound, out busSignalIndexFromSignalHarnessUsed))
                    {
                        // harnessEntriesPathFound contains the whole path, but it was created only in the context of this function, so we are allowed to modify it
                        harnessEntriesPathFound = harnessEntriesPathFound.Skip(1).ToArray();
                        break;
                    }
                }
            }
            
            if (harnessEntriesPathFound is not null)
            {
                // The found entries are reversed before building the path, and values and harness
                // types are taken from each entry pairwise.
                List<HarnessEntryDef> harnessEntriesReversed = Enumerable.Reverse(harnessEntriesPathFound).ToList();
                HarnessEntriesPath localHarnessEntriesPath = new HarnessEntriesPath(
                    harnessEntriesReversed.Select(harEntryDef => harEntryDef.Value),
                    harnessEntriesReversed.Select(harEntryDef => harEntryDef.HarnessType));
                // The caller's bus index takes precedence. The index reported by the harness
                // lookup is used only when the caller passed none.
                return new OutLinkInfo(Layer3Id.Create(), TObjectId.eNetLabel, dstNetLabel, dstHierarchyPath, busSignalIndex ?? busSignalIndexFromSignalHarnessUsed, localHarnessEntriesPath);
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Returns the entries path still to be found in the destination harness, or null when the
    /// texts are not related by a dot-separated prefix. The length stays null unless set for
    /// harness creation.
    /// </summary>
    private static string? GetHarnessEntriesPathStringToFind(ConnectionType srcConnectionType, string srcNetLabelText, string dstNetLabelText, 
        HarnessEntriesPath? harnessEntriesPath, SignalType creationSignalType, out int? harnessEntriesPathToFindLength)
    {
        string? harnessEntriesPathToFind = null;
        harnessEntriesPathToFindLength = null;
        switch (srcConnectionType)
        {
            // Net or bus source that is longer than the destination: the remainder after the dot
            // is the path. Source "CTRL.EN" with destination "CTRL" gives "EN". Without that
            // prefix no case matches and null is returned.
            case ConnectionType.eBus or ConnectionType.eNet when srcNetLabelText.StartsWith(dstNetLabelText + ".", StringComparison.OrdinalIgnoreCase):
            {
                harnessEntriesPathToFind = srcNetLabelText[(dstNetLabelText.Length + 1)..];
                break;
            }
            case ConnectionType.eSignalHarness:
            {
                bool isSomethingAddedToTheLinkPath = false;
                // Source longer than destination: the extra segments are pushed onto the path in
                // reverse order, last segment first. Pushing stops at the first failed TryPush.
                if (srcNetLabelText.StartsWith(dstNetLabelText + ".", StringComparison.OrdinalIgnoreCase))
                {
                    string[] splittedByDot = srcNetLabelText.Substring(dstNetLabelText.Length + 1).Split('.');
                    foreach (string netLabelEntry in Enumerable.Reverse(splittedByDot))
                    {
                        isSomethingAddedToTheLinkPath = true;
                        
                        if (harnessEntriesPath.TryPush(netLabelEntry, string.Empty, out harnessEntriesPath) == false)
                            break;
                    }
                }
                else if (dstNetLabelText.StartsWith(srcNetLabelText + ".", StringComparison.OrdinalIgnoreCase))
                {
                    string[] splittedByDot = dstNetLabelText.Substring(srcNetLabelText.Length + 1).Split('.');
                    foreach (string netLabelEntry in splittedByDot)
                    {
                        isSomethingAddedToTheLinkPath = true;

                        if (harnessEntriesPath.Count == 0 || netLabelEntry.EqualsIgnoreCase(harnessEntriesPath.Peek()) == false)
                        {
                            harnessEntriesPath = null;
                            break;
                        }
                        harnessEntriesPath = harnessEntriesPath.Pop();
                    }
                }
                    
                /* now, in the harnessEntriesPath, we have to realize a few things:
                     * 1) out link contains what's important from the OutLink destination perspective
                     * 2) if such harness path matches, we will find a match in the .eHarness
                     *      but there can be also a potential match with a signal '.0' or some harness path partially...
                     *      therefore, we require to record how many entries were used
                     */

                if (harnessEntriesPath is not null && isSomethingAddedToTheLinkPath)
                {
                    harnessEntriesPathToFind = harnessEntriesPath.GetHarnessEntriesPartOfSignalName(null, 0);
                    // The entry count is recorded only for harness creation, so the lookup can
                    // require a match of exactly that many entries.
                    if (creationSignalType == SignalType.eHarness)
                        harnessEntriesPathToFindLength = harnessEntriesPath.Count;
                }
                break;
            }
        }

        return harnessEntriesPathToFind;
    }

    /// <summary>
    /// Decides whether a floating destination label is reachable, from its text alone.
    /// </summary>
    private static bool ShouldTraceToFloatingNetLabel(ConnectionType srcConnectionType, BusSignals srcNetLabelSignals, 
        string dstNetLabelText, SignalsCreator signalsCreator, OutLinkInfo srcOutLink)
    {
        switch (srcConnectionType)
        {
            case ConnectionType.eNet:
                // A net source accepts every floating label, because candidates were already
                // narrowed by text during collection.
                return true;
            case ConnectionType.eBus:
            {
                int? busSignalIndex = srcOutLink.BusSignalIndex;
                // A bus source needs a concrete single-signal index, and the label must equal that
                // indexed signal name.
                return busSignalIndex is not null
                       && busSignalIndex.Value.IsWideOrBusSignalCreationIndex() == false
                       && dstNetLabelText.EqualsIgnoreCase(srcNetLabelSignals.GetSignalName(busSignalIndex.Value));
            }
            case ConnectionType.eSignalHarness:
            {
                HarnessEntriesPath? harnessEntriesPath = srcOutLink.HarnessEntriesPath;
                // A signal harness source needs an entries path and a non-harness creation type.
                // The label must equal the source text, a dot, and the entries part built with the
                // source's bus index.
                return harnessEntriesPath is not null && signalsCreator.GetCreationSignalType() != SignalType.eHarness
                       && dstNetLabelText.EqualsIgnoreCase($"{srcNetLabelSignals.RawText}.{harnessEntriesPath.GetHarnessEntriesPartOfSignalName(srcOutLink.BusSignalIndex, 0)}");
            }
        }

        // Any other connection type rejects floating labels.
        return false;
    }
}
