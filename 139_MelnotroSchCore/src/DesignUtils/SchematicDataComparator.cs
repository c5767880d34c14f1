/*
 * Compares two schematic data sets and collects a text list of their differences, returning true
 * only when that list stays empty. Connections of the second schematic are paired with the first
 * by ID or, for empty connections with an unknown ID, by connection type and first-junction
 * location within the first schematic's connectivity tolerance. One CompareVisitor, which is given
 * this comparator, compares each pair and reports which connection IDs it covered, and those IDs
 * are struck from two leftover sets that later become "missing" reports per connection link.
 * Non-connection objects, compile masks and blankets are then matched by identity, and every
 * finding is appended to the same list.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.DesignUtils
{
    public class SchematicDataComparator
    {
        private readonly SchematicData schematic1;
        private readonly SchematicData schematic2;
        private readonly bool saveComparisonDetails;
        /// <summary>
        /// Null until Compare runs; each Compare call replaces it with a fresh list, so a list
        /// obtained earlier is not updated by later runs.
        /// </summary>
        private List<string> differencesList;
        private bool foundNetSegmentsDifference;
        private bool foundBusSegmentsDifference;
        private bool foundSignalHarnessSegmentsDifference;

        /// <summary>
        /// schematic1 is treated as the original ("SCH (org)") and schematic2 as the new one ("SCH
        /// (new)") in every message.
        /// </summary>
        public SchematicDataComparator(SchematicData schematic1, SchematicData schematic2, bool saveComparisonDetails)
        {
            this.schematic1 = schematic1;
            this.schematic2 = schematic2;
            this.saveComparisonDetails = saveComparisonDetails;
        }
        public List<string> GetDifferencesList()
        {
            return differencesList;
        }

        public bool GetFoundNetSegmentsDifference()
        {
            return foundNetSegmentsDifference;
        }

        public void SetFoundNetSegmentsDifference(bool foundNetSegmentsDifference)
        {
            this.foundNetSegmentsDifference = foundNetSegmentsDifference;
        }

        public bool GetFoundBusSegmentsDifference()
        {
            return foundBusSegmentsDifference;
        }

        public void SetFoundBusSegmentsDifference(bool foundBusSegmentsDifference)
        {
            this.foundBusSegmentsDifference = foundBusSegmentsDifference;
        }

        public bool GetFoundSignalHarnessSegmentsDifference()
        {
            return foundSignalHarnessSegmentsDifference;
        }

        public void SetFoundSignalHarnessSegmentsDifference(bool foundSignalHarnessSegmentsDifference)
        {
            this.foundSignalHarnessSegmentsDifference = foundSignalHarnessSegmentsDifference;
        }

        /// <summary>
        /// The three segment-difference flags are not reset here, so they keep whatever values were
        /// set before this call.
        /// </summary>
        public bool Compare()
        {
            differencesList = new List<string>();

            CompareVisitor visitor = new CompareVisitor(this);
            visitor.SetSchematics(schematic1, schematic2);

            // Materialized once because it is enumerated twice: for the ID set and for the main
            // loop.
            List<Connection> connections2 = schematic2.GetObjectsByType<Connection>().ToList();

            // Both sets start with every connection ID and shrink as the visitor processes
            // connections; whatever remains after the loop had no counterpart.
            HashSet<Layer2Id> connectionsIds1 = new HashSet<Layer2Id>(
                schematic1.GetObjectsByType<Connection>().Select(obj => obj.Id));

            HashSet<Layer2Id> connectionsIds2 = new HashSet<Layer2Id>(connections2.Select(obj => obj.Id));

            // The tolerance comes from schematic1 only and is used for every location match below.
            int connectivityTolerance = schematic1.GetConnectivityTolerance();

            foreach (var connection2 in connections2)
            {
                Layer2Id connectionId2 = connection2.Id;
                if (!connectionsIds1.Contains(connectionId2))
                {
                    // A non-empty connection with an unknown ID is not searched for; its ID stays
                    // in connectionsIds2 and is reported as extra after the loop.
                    if (connection2 is not IConnectionEmpty)
                    {
                        continue;
                    }

                    // This relies on an empty connection having at least one junction, since First
                    // throws on an empty sequence.
                    Junction junction2 = connection2.GetJunctions().First();
                    var location2 = junction2.Location;

                    bool relatedConnectionFound = false;
                    // Only connections not yet processed are candidates, and the first one in set
                    // order that matches wins, so of two matches within tolerance the one picked
                    // depends on hash-set enumeration.
                    foreach (Layer2Id id1 in connectionsIds1)
                    {
                        Connection connection1 = schematic1.GetObject<Connection>(id1);
                        if (connection1 is IConnectionEmpty && connection1.GetConnectionType() == connection2.GetConnectionType() &&
                            connection1.GetJunctions().First().Location.AreConnected(location2, connectivityTolerance))
                        {
                            // From here connectionId2 holds the schematic1 ID, used to fetch the
                            // counterpart and its link, while connection2.Id still identifies the
                            // schematic2 side.
                            connectionId2 = id1;
                            relatedConnectionFound = true;
                            break;
                        }
                    }

                    if (relatedConnectionFound == false)
                    {
                        continue;
                    }
                }

                // EqualsObjects reflects only the most recent Accept, so it must be read before
                // the visitor is reused.
                visitor.SetObject(schematic1.GetObject(connectionId2));
                connection2.Accept(visitor);

                if (!visitor.EqualsObjects)
                {
                    // Each link is looked up with its own schematic's ID, which differ when the
                    // pair was found by location.
                    var connectionLink1 = schematic1.GetConnectionLink(connectionId2);
                    var connectionLink2 = schematic2.GetConnectionLink(connection2.Id);

                    // The full dump needs both the details flag and an available debug access;
                    // otherwise a single summary line is written.
                    if (saveComparisonDetails && DebugAdapter.Instance.Access != null)
                    {
                        differencesList.Add(new string('-', 120));
                        differencesList.Add($"ConnectionLink ({connectionLink1.GetConnectionsType()}) with ID = {connectionLink1.Id} ({connectionLink2.Id} in SCH (new)) has differences between SCH (org) & SCH (new)");
                        differencesList.Add(new string('-', 120));

                        IModelExporter exporterOrg = DebugAdapter.Instance.Access?.CreateModelExporter(schematic1.GetCoreObject);
                        differencesList.Add($"ConnectionLink (ID:{connectionLink1.Id}) in SCH (org):");
                        // IDs are sorted so both dumps list the link's connections in the same
                        // order and can be read side by side.
                        foreach (var id in connectionLink1.GetConnectionsIds().OrderBy(x => x))
                        {
                            SchematicObject obj = schematic1.GetObject(id);
                            obj?.Accept(exporterOrg);
                        }
                        differencesList.AddRange(exporterOrg.GetModelSnapshot());
                        differencesList.Add(new string('-', 120));

                        IModelExporter exporterNew = DebugAdapter.Instance.Access?.CreateModelExporter(schematic2.GetCoreObject);
                        differencesList.Add($"ConnectionLink (ID:{connectionLink2.Id}) in SCH (new):");
                        foreach (var id in connectionLink2.GetConnectionsIds().OrderBy(x => x))
                        {
                            SchematicObject obj = schematic2.GetObject(id);
                            obj?.Accept(exporterNew);
                        }
                        differencesList.AddRange(exporterNew.GetModelSnapshot());
                    }
                    else
                    {
                        differencesList.Add($"ConnectionLink ({connectionLink1.GetConnectionsType()}) with ID = {connectionLink1.Id} ({connectionLink2.Id} in SCH (new)) has differences between SCH (org) & SCH (new)");
                    }
                }

                // Removing the processed IDs keeps already compared connections out of the
                // location search above and out of the leftover reports below.
                foreach (Layer2Id id in visitor.ProcessedConnectionsIds1)
                {
                    connectionsIds1.Remove(id);
                }
                foreach (Layer2Id id in visitor.ProcessedConnectionsIds2)
                {
                    connectionsIds2.Remove(id);
                }
            }

            // Leftovers are grouped by link: three unmatched connections in one link give one
            // message, because HashSet.Add returns false for the second and third.
            HashSet<Layer2Id> involvedConnectionLinks1 = new HashSet<Layer2Id>();
            foreach (Layer2Id id in connectionsIds1)
            {
                Layer2Id connectionLinkId = schematic1.GetConnectionLink(id).Id;
                if (involvedConnectionLinks1.Add(connectionLinkId))
                {
                    differencesList.Add($"SCH (org) has ConnectionLink ({(schematic1.GetObject(id) as Connection)?.GetConnectionType()}) that doesn't occur in SCH (new) ({connectionLinkId})");
                }
            }

            HashSet<Layer2Id> involvedConnectionLinks2 = new HashSet<Layer2Id>();
            foreach (Layer2Id id in connectionsIds2)
            {
                Layer2Id connectionLinkId = schematic2.GetConnectionLink(id).Id;
                if (involvedConnectionLinks2.Add(connectionLinkId))
                {
                    differencesList.Add($"SCH (new) has ConnectionLink ({(schematic2.GetObject(id) as Connection)?.GetConnectionType()}) that doesn't occur in SCH (org) ({connectionLinkId})");
                }
            }

            // Non-connection objects are matched by ID alone; Remove serves as both lookup and
            // marking, so the IDs left afterwards exist only in schematic1.
            HashSet<Layer2Id> nonConnectionsIds1 =
                new HashSet<Layer2Id>(schematic1.GetObjects().Where(obj => obj is not Connection).Select(obj => obj.Id));

            foreach (var schematicObject in schematic2.GetObjects().Where(obj => obj is not Connection))
            {
                // A failed Remove means the ID is absent from schematic1, or was already removed
                // by an earlier object with the same ID.
                if (!nonConnectionsIds1.Remove(schematicObject.Id))
                {
                    differencesList.Add($"SCH (new) has object ({schematicObject.GetType().Name}) with ID that doesn't occur in SCH (org) ({schematicObject.Id})");
                }
                else
                {
                    visitor.SetObject(schematic1.GetObject(schematicObject.Id));
                    schematicObject.Accept(visitor);

                    if (!visitor.EqualsObjects)
                    {
                        SchematicObject schematicObject1 = schematic1.GetObject(schematicObject.Id);

                        if (saveComparisonDetails && DebugAdapter.Instance.Access != null)
                        {
                            differencesList.Add(new string('-', 120));
                            differencesList.Add($"Object ({schematicObject1.GetType().Name}) with ID = {schematicObject1.Id} has differences between SCH (org) & SCH (new)");
                            differencesList.Add(new string('-', 120));

                            IModelExporter exporterOrg = DebugAdapter.Instance.Access?.CreateModelExporter(schematic1.GetCoreObject);
                            schematicObject1.Accept(exporterOrg);
                            differencesList.Add($"{schematicObject1.GetType().Name} (ID:{schematicObject1.Id}) in SCH (org):");
                            differencesList.AddRange(exporterOrg.GetModelSnapshot());
                            differencesList.Add(new string('-', 120));

                            IModelExporter exporterNew = DebugAdapter.Instance.Access?.CreateModelExporter(schematic2.GetCoreObject);
                            schematicObject.Accept(exporterNew);
                            differencesList.Add($"{schematicObject.GetType().Name} (ID:{schematicObject.Id}) in SCH (new):");
                            differencesList.AddRange(exporterNew.GetModelSnapshot());
                        }
                        else
                        {
                            differencesList.Add($"Object ({schematicObject1.GetType().Name}) with ID = {schematicObject1.Id} has differences between SCH (org) & SCH (new)");
                        }
                    }
                }
            }
            // Only objects that no schematic2 object consumed are left here.
            foreach (Layer2Id id in nonConnectionsIds1)
            {
                differencesList.Add($"SCH (org) has object ({schematic1.GetObject(id).GetType().Name}) with ID that doesn't occur in SCH (new) ({id})");
            }

            // Masks and blankets are separate lists and are checked only after the object
            // comparison, so their messages come at the end of the list.
            CheckCompileMasksList();
            CheckBlanketsList();

            return differencesList.Count == 0;
        }

        /// <summary>
        /// Masks are matched as a multiset-free set difference: with org {A, A} and new {A, A}, the
        /// set holds one A, the first new A removes it and the second is reported as extra.
        /// </summary>
        private void CheckCompileMasksList()
        {
            HashSet<Box2> masks = new HashSet<Box2>(schematic1.GetCompileMasksCollector().GetCompileMasks());

            foreach (var mask in schematic2.GetCompileMasksCollector().GetCompileMasks())
            {
                if (!masks.Remove(mask))
                {
                    differencesList.Add($"SCH (new) has extra compile mask on compile masks list that doesn't occur in SCH (org) ({mask.Min}, {mask.Max})");
                }
            }

            foreach (var mask in masks)
            {
                differencesList.Add($"SCH (org) has extra compile mask on compile masks list that doesn't occur in SCH (new) ({mask.Min}, {mask.Max})");
            }
        }

        /// <summary>
        /// Same set-difference scheme as the compile masks, keyed by blanket ID, so blanket
        /// contents are not compared here.
        /// </summary>
        private void CheckBlanketsList()
        {
            HashSet<Layer2Id> blanketIds = new HashSet<Layer2Id>(schematic1.GetBlankets().Select(b => b.Id));

            foreach (Blanket blanket in schematic2.GetBlankets())
            {
                if (!blanketIds.Remove(blanket.Id))
                {
                    differencesList.Add($"SCH (new) has extra blanket on blankets list with ID that doesn't occur in SCH (org) ({blanket.Id})");
                }
            }

            foreach (Layer2Id id in blanketIds)
            {
                differencesList.Add($"SCH (org) has extra blanket on blankets list with ID that doesn't occur in SCH (new) ({id})");
            }
        }
    }
}
