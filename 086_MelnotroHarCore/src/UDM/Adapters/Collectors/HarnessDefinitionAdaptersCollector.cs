/*
 * Builds a single harness definition for one document. Each component and then each no-connect
 * becomes a numbered entry paired with a component definition, and the wiring between them becomes
 * connection definitions. Each entry keeps the Layer2Id of the object it came from, which is how
 * the wire walk later maps a pin's owning component, or a no-connect, back to its entry. The wire
 * walk copies pins, splices, no-connects and wires into dictionaries, then runs a breadth-first
 * search from each pin through wires and splices until it reaches pins of other components or
 * no-connects.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.Adapters.HarnessSource;
using Melnotro.Har.Core.UDM.Model;
using Melnotro.Sch.Base.Extensions;
using Rt_SystemDesign;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors;

internal class HarnessDefinitionAdaptersCollector
{
    private readonly DocumentAdapter documentAdapter;

    public HarnessDefinitionAdaptersCollector(DocumentAdapter documentAdapter)
    {
        this.documentAdapter = documentAdapter;
    }

    /// <summary>
    /// Returns a list with exactly one harness definition. Entries must be filled before
    /// CollectWirePaths runs, because the wire walk finds entries by Layer2Id.
    /// </summary>
    public IReadOnlyList<HarnessDefinitionAdapter> Collect()
    {
        var harnessDefAdapter = new HarnessDefinitionAdapter(Guid.NewGuid(),
                                                             Sch.Layer2Base.Design.Layer2Id.Create(),
                                                             documentAdapter.ProjectAdapter.Project.ProjectFilePath,
                                                             documentAdapter);

        // One counter serves components and no-connects and is incremented before use, so ids
        // start at 1: with 3 components and 2 no-connects, the components get 1 to 3 and the
        // no-connects get 4 and 5.
        var entryId = 0;

        foreach (var componentAdapter in documentAdapter.ComponentAdapters)
        {
            entryId++;

            // The entry reuses the component's Layer2Id instead of a new one, because
            // CollectWirePaths matches entries against each pin's owning component id.
            var entryAdapter = new EntryDefinitionAdapter(Guid.NewGuid(),
                                                          componentAdapter.Layer2Id,
                                                          documentAdapter)
            {
                EntryId = entryId,
                Designator = componentAdapter.DM_PhysicalDesignator(),
                EntryType = (int)EntryType.Undefined,
                TerminationType = TerminationType.UnspecifiedTerminated,
                MatchedIdHarness = componentAdapter.Layer2Id.ToString()
            };

            // The component definition gets a new Layer2Id and is tied to its entry through the
            // shared entry id and MatchedIdHarness. A missing SystemDesignUniqueId parameter
            // becomes an empty string.
            var componentDefinitionAdapter = new ComponentDefinitionAdapter(Guid.NewGuid(),
                                                                 Sch.Layer2Base.Design.Layer2Id.Create(),
                                                                 documentAdapter)
            {
                EntryDefinitionId = entryId,
                EntryDesignator = componentAdapter.DM_PhysicalDesignator(),
                Comment = componentAdapter.DM_Comment(),
                TerminationType = TerminationType.UnspecifiedTerminated,
                DesignItemId = componentAdapter.DM_DesignItemID(),
                RevisionId = componentAdapter.DM_RevisionGUID(),
                SourceLibraryName = componentAdapter.DM_SourceLibraryName(),
                DatabaseTableName = string.Empty,
                VaultGUID = componentAdapter.DM_VaultGUID(),
                ItemGUID = componentAdapter.DM_ItemGUID(),
                MatchedIdHarness = componentAdapter.Layer2Id.ToString(),
                MatchedIdSystemDesign = componentAdapter.DM_GetStringParameterValue("SystemDesignUniqueId") ?? string.Empty
            };

            harnessDefAdapter.Entries.Add(entryAdapter);
            harnessDefAdapter.Components.Add(componentDefinitionAdapter);
        }

        foreach (var noConnectAdapter in documentAdapter.NoConnectsAdapters)
        {
            entryId++;

            // The entry keeps the no-connect's own Layer2Id, because the wire walk yields that id
            // for a no-connect and the caller looks the entry up by it.
            var entryAdapter = new EntryDefinitionAdapter(Guid.NewGuid(),
                                                          noConnectAdapter.Layer2Id,
                                                          documentAdapter)
            {
                EntryId = entryId,
                Designator = noConnectAdapter.GetLogicalDesignator(),
                EntryType = (int)EntryType.Undefined,
                TerminationType = TerminationType.Unspecified,
                MatchedIdHarness = noConnectAdapter.Layer2Id.ToString()
            };

            // A no-connect has no library part, so the library, revision and vault fields are
            // empty strings and only the comment and the matching ids carry data.
            var componentDefinitionAdapter = new ComponentDefinitionAdapter(Guid.NewGuid(),
                                                                 Sch.Layer2Base.Design.Layer2Id.Create(),
                                                                 documentAdapter)
            {
                EntryDefinitionId = entryId,
                EntryDesignator = noConnectAdapter.GetLogicalDesignator(),
                Comment = "No connect",
                TerminationType = TerminationType.Unspecified,
                DesignItemId = string.Empty,
                RevisionId = string.Empty,
                SourceLibraryName = string.Empty,
                DatabaseTableName = string.Empty,
                VaultGUID = string.Empty,
                ItemGUID = string.Empty,
                MatchedIdHarness = noConnectAdapter.Layer2Id.ToString(),
                MatchedIdSystemDesign = noConnectAdapter.DM_GetStringParameterValue("SystemDesignUniqueId") ?? string.Empty
            };

            harnessDefAdapter.Entries.Add(entryAdapter);
            harnessDefAdapter.Components.Add(componentDefinitionAdapter);
        }

        // Runs after all entries exist, since every connection refers to entries by their ids and
        // designators.
        CollectWirePaths(harnessDefAdapter);

        return [harnessDefAdapter];
    }

    /// <summary>
    /// Adds one connection definition per ordered pair of entry ids. Each definition lists the pin
    /// name pairs found between those two entries.
    /// </summary>
    private void CollectWirePaths(HarnessDefinitionAdapter adapter)
    {
        // Each pin id maps to its name, its wires and its owning component. The Layer2Id element
        // of the tuple is the component's id, not the pin's. ToDictionary throws if two pins share
        // an id.
        var pins = documentAdapter.ComponentAdapters
                                  .SelectMany(component => component.PinAdapters,
                                              (component, pin) => (pin.Layer2Id, (pin.PinName, pin.ConnectedWiresIds, component.Layer2Id)))
                                  .ToDictionary(p => p.Layer2Id, p => p.Item2);

        // Regular and inline splices go into one lookup because the walk treats both alike: it
        // passes through them to all their wires.
        var splices = documentAdapter.SpliceAdapters
                                     .Concat(documentAdapter.InlineSpliceAdapters)
                                     .ToDictionary(splice => splice.Layer2Id, 
                                                   splice => splice.ConnectedWiresIds);

        var noConnects = documentAdapter.NoConnectsAdapters
                                        .ToDictionary(noconnect => noconnect.Layer2Id,
                                                      noconnect => noconnect.ConnectedWiresIds);

        // Only NetWireAdapter instances are kept. Each wire maps to the ids of the objects at its
        // two ends.
        var wires = documentAdapter.NetWireAdapters
                                   .OfType<NetWireAdapter>()
                                   .ToDictionary(wire => wire.Layer2Id,
                                                 wire => (wire.EndJunction1ConnectedObjectId,
                                                          wire.EndJunction2ConnectedObjectId));

        // The key is the ordered pair (entry1, entry2), so every pin pair between the same start
        // and end entries gathers into one definition.
        var connections = new Dictionary<(int entry1, int entry2), ConnectionDefinitionAdapter>();

        // A pin is marked before its own search, and each search treats marked pins as already
        // seen. So a pair found from the earlier pin is not found again from the later one: for
        // pins A and B on different components joined by one wire, processing A yields B, and
        // processing B yields nothing.
        var visitedPins = new HashSet<Sch.Layer2Base.Design.Layer2Id>();

        foreach (var pinId in pins.Keys.ToList())
        {
            visitedPins.Add(pinId);

            var connectedPins = FindAllConnectedPinsFrom(pinId, visitedPins, pins, splices, noConnects, wires);
            var startPinInfo = pins[pinId];

            // The entry is matched through the start pin's owning component id, which is the
            // Layer2Id its entry was created with.
            var entry1 = adapter.Entries.Find(e => e.Layer2Id == startPinInfo.Layer2Id);

            foreach (var connectedPinId in connectedPins)
            {
                var isPin = pins.TryGetValue(connectedPinId, out var endPinInfo);

                if (isPin || noConnects.ContainsKey(connectedPinId))
                {
                    // A pin's entry is found through its owning component, and a no-connect's
                    // entry through the no-connect's own id.
                    var entry2 = adapter.Entries.Find(entry => entry.Layer2Id == (isPin ? endPinInfo.Layer2Id : connectedPinId));

                    // The first pair between two entries creates the definition; later pairs only
                    // append to it.
                    if (!connections.TryGetValue((entry1.EntryId, entry2.EntryId), out var connection))
                    {
                        connection = 
                            new ConnectionDefinitionAdapter(Guid.NewGuid(), 
                                                            Sch.Layer2Base.Design.Layer2Id.Create(), 
                                                            documentAdapter)
                            {
                                Entry1 = entry1.EntryId,
                                Entry1Name = entry1.Designator,
                                Entry2 = entry2.EntryId,
                                Entry2Name = entry2.Designator
                            };

                        connections.Add((entry1.EntryId, entry2.EntryId), connection);
                    }

                    // Pairs are appended in the order the search yields them. The start pin's name
                    // is always on the left.
                    connection.Connections.Add((startPinInfo.PinName, isPin ? endPinInfo.PinName : "__NO_CONNECT__"));
                }
            }
        }

        adapter.Connections.AddRange(connections.Values);
    }

    /// <summary>
    /// Lazily yields the ids reachable from one pin. These are pins on other components and
    /// no-connects, or, when a wire's search reaches neither, pins on the start pin's own component
    /// (jumpers). Each wire of the start pin is searched on its own with fresh visited and jumper
    /// state. Wires already reached by an earlier search are skipped. Pins end a branch, while
    /// splices, no-connects and wires expand it.
    /// </summary>
    private IEnumerable<Sch.Layer2Base.Design.Layer2Id> FindAllConnectedPinsFrom(Sch.Layer2Base.Design.Layer2Id pinId,
                                                                                 HashSet<Sch.Layer2Base.Design.Layer2Id> visitedPins,
                                                                                 Dictionary<Sch.Layer2Base.Design.Layer2Id, (string PinName, IReadOnlyList<Sch.Layer2Base.Design.Layer2Id> WiresIds, Sch.Layer2Base.Design.Layer2Id ComponentId)> pins,
                                                                                 Dictionary<Sch.Layer2Base.Design.Layer2Id, IReadOnlyList<Sch.Layer2Base.Design.Layer2Id>> splices,
                                                                                 Dictionary<Sch.Layer2Base.Design.Layer2Id, IReadOnlyList<Sch.Layer2Base.Design.Layer2Id>> noConnects,
                                                                                 Dictionary<Sch.Layer2Base.Design.Layer2Id, (Sch.Layer2Base.Design.Layer2Id EndJunction1ConnectedObjectId, Sch.Layer2Base.Design.Layer2Id EndJunction2ConnectedObjectId)> wires)
    {
        var startPinInfo = pins[pinId];

        var queue = new Queue<Sch.Layer2Base.Design.Layer2Id>();
        // The visited set is rebuilt for each start wire and seeded with all pins already used as
        // start points.
        var visited = new HashSet<Sch.Layer2Base.Design.Layer2Id>();
        // This set is kept across all start wires, so it lets the outer loop skip a wire that an
        // earlier wire's search already covered.
        var visitedWires = new HashSet<Sch.Layer2Base.Design.Layer2Id>();
        var jumpers = new List<Sch.Layer2Base.Design.Layer2Id>();

        var foundConnection = false;

        foreach (var wireId in startPinInfo.WiresIds)
        {
            if (visitedWires.Contains(wireId))
            {
                continue;
            }

            queue.Clear();
            queue.Enqueue(wireId);

            visited.Clear();
            // Seeding with the already processed pins makes them count as seen, so they are never
            // yielded again. The current start pin is among them.
            visited.AddRange(visitedPins);

            jumpers.Clear();
            foundConnection = false;

            while (queue.TryDequeue(out var currentId))
            {
                // isNew is false for anything seen before, for example the start pin reached back
                // through its own wire.
                var isNew = visited.Add(currentId);

                if (pins.TryGetValue(currentId, out var currentPinInfo))
                {
                    // A pin of another component counts as a connection even when it was seen
                    // before, so it suppresses the jumper fallback. It is yielded only the first
                    // time.
                    if (currentPinInfo.ComponentId != startPinInfo.ComponentId)
                    {
                        foundConnection = true;

                        if (isNew)
                        {
                            yield return currentId;
                        }
                    }
                    else if (isNew)
                    {
                        // Pins on the start pin's own component are held back and yielded only if
                        // this wire's search reaches no other component and no no-connect.
                        jumpers.Add(currentId);
                    }
                }

                // Nodes seen before are not expanded again, so loops in the wiring do not make the
                // search run forever.
                if (!isNew)
                {
                    continue;
                }

                // A splice is a pass-through node: all of its wires are queued and nothing is
                // yielded for it.
                if (splices.TryGetValue(currentId, out var connectedWiresIds))
                {
                    connectedWiresIds.ForEach(queue.Enqueue);
                    continue;
                }

                // A no-connect is yielded as an end point as well as expanded, so the caller gets
                // its id and connects the pin to the no-connect entry, whose end is named as the
                // system design names a side with no pin.
                if (noConnects.TryGetValue(currentId, out var connectedNoConnectWiresIds))
                {
                    connectedNoConnectWiresIds.ForEach(queue.Enqueue);
                    foundConnection = true;

                    yield return currentId;

                    continue;
                }

                // Reaching a wire marks it for the outer loop. Both end objects are queued,
                // including the end the search came from, which the visited check then drops.
                if (wires.TryGetValue(currentId, out var connectedJunctions))
                {
                    visitedWires.Add(currentId);
                    queue.Enqueue(connectedJunctions.EndJunction1ConnectedObjectId);
                    queue.Enqueue(connectedJunctions.EndJunction2ConnectedObjectId);
                }
            }

            // fallback for jumpers
            if (!foundConnection)
            {
                foreach (var jumper in jumpers)
                {
                    yield return jumper;
                }
            }
        }
    }
}
