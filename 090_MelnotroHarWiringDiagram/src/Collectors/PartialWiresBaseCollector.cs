/*
 * Builds compound wires by merging the partial wires that a subclass groups under each designator.
 * The partial wires are pieces joined to each other through wire breaks. Subclasses supply the
 * designators, the wires for each designator, an id-to-object lookup and the owning document. This
 * base class walks each group in a fixed order and folds every usable piece into one new harness
 * wire data object, recording the pieces, segments and breaks it spans. The compound list and a
 * wire-id-to-compound map are built together on the first public query and cached until
 * InvalidateCachedCompoundWires clears them. Where pieces disagree, the lowest value is kept and
 * the compound is flagged for sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Collectors
{
    /// <summary>
    /// The abstract members should return the same data between collection runs. Changes to the
    /// underlying wires are only picked up after InvalidateCachedCompoundWires has been called.
    /// </summary>
    public abstract class PartialWiresBaseCollector
    {
        /// <summary>
        /// Both caches stay null until the first query and are assigned together at the end of
        /// CollectCompoundWires, so a null in either one means collection has not yet completed.
        /// </summary>
        private IReadOnlyList<HarnessCompoundWire> compoundWires;
        /// <summary>
        /// Maps each partial wire id to the compound that contains it. A wire that ended up in no
        /// compound has no entry.
        /// </summary>
        private IReadOnlyDictionary<Layer2Id, HarnessCompoundWire> wireIdToCompoundWire;

        /// <summary>
        /// Each designator names one group of candidate pieces. CollectCompoundWires asks GetWires
        /// for every designator and builds at most one compound from each group.
        /// </summary>
        protected abstract IEnumerable<string> GetDesignators();

        public abstract IEnumerable<HarnessWire> GetWires(string designator);

        public abstract IEnumerable<HarnessWireBreak> GetWireBreaks(string designator);

        /// <summary>
        /// The returned lookup resolves end junction ids to objects, so a wire break can be told
        /// apart from other end objects. The same lookup is also handed to every compound that gets
        /// built.
        /// </summary>
        protected abstract Func<Layer2Id, CoreCanvasObject> GetDataProvider();

        /// <summary>
        /// May return null. In that case the compound gets no owner document or owner container.
        /// </summary>
        protected abstract HarnessWiringDiagram GetDocument(string documentFilePath);

        public IReadOnlyList<HarnessCompoundWire> GetCompoundWires()
        {
            // Collection runs lazily here, and on the other queries, so whichever public method is
            // called first pays the cost of building both caches.
            if (this.compoundWires == null)
                this.CollectCompoundWires();

            return this.compoundWires;
        }

        public bool IsWirePartOfCompoundWire(Layer2Id wireId)
        {
            if (this.wireIdToCompoundWire == null)
                this.CollectCompoundWires();

            // Returns false for wires of a group that had fewer than two usable pieces or that
            // failed to merge, because such wires are never added to the map.
            return this.wireIdToCompoundWire.ContainsKey(wireId);
        }

        public bool TryGetIdOfAssociatedCompoundWire(Layer2Id wireId, out Layer2Id compoundWireId)
        {
            if (this.wireIdToCompoundWire == null)
                this.CollectCompoundWires();

            // On a miss, the out value is Layer2Id.Empty and the method returns false, so callers
            // should test the return value rather than the id.
            if (this.wireIdToCompoundWire.TryGetValue(wireId, out HarnessCompoundWire associatedCompoundWire))
            {
                compoundWireId = associatedCompoundWire.Id;
                return true;
            }
            else
            {
                compoundWireId = Layer2Id.Empty;
                return false;
            }
        }

        private void CollectCompoundWires()
        {
            var collectedCompoundWires = new List<HarnessCompoundWire>();
            var wireIdToCompoundWireTemp = new Dictionary<Layer2Id, HarnessCompoundWire>();

            foreach (var designator in this.GetDesignators())
            {
                // CreateCompoundWire returns false for groups that yield no compound. Those groups
                // are skipped, and none of their wires enter the map.
                if (this.CreateCompoundWire(this.GetWires(designator), out HarnessCompoundWire compoundWire))
                {
                    collectedCompoundWires.Add(compoundWire);
                    // Dictionary.Add throws ArgumentException when a wire id is already mapped. If
                    // one wire belongs to two groups that both merge, the whole collection throws.
                    compoundWire.PartialWiresIds.ForEach(wireId => wireIdToCompoundWireTemp.Add(wireId, compoundWire));
                }
            }

            // The fields are assigned only after the loop finishes. If a throw happens partway
            // through, both caches stay null and the next query runs collection again.
            this.compoundWires = collectedCompoundWires;
            this.wireIdToCompoundWire = wireIdToCompoundWireTemp;
        }

        /// <summary>
        /// Merges one group of pieces. Ends that lead to wire breaks are recorded as breaks; the
        /// other two ends become the compound's end vertices. Returns false, with a null compound,
        /// when fewer than two usable pieces exist, when a third non-break end shows up, or when
        /// either vertex is still unconnected at the end.
        /// </summary>
        private bool CreateCompoundWire(IEnumerable<HarnessWire> wires, out HarnessCompoundWire compoundWire)
        {
            HarnessWire firstWire = null;
            SchDataHarnessWire dataCompoundWire = null;
            List<Layer2Id> wiresIds = null;
            List<Layer2Id> wireBreaksIds = null;
            List<HarnessWire> partialWires = null;
            List<HarnessSegment> segments = null;
            List<string> connectedInlineSplicesUniqueIds = null;
            List<string> connectedWireLabelsUniqueIds = null;
            List<string> connectedShieldsUniqueIds = null;
            List<string> connectedTwistsUniqueIds = null;
            List<string> connectedCablesUniqueIds = null;
            HashSet<string> collectedParametersNames = null;

            // Starts true, and any later mismatch clears it for good because of the && pattern in
            // the collectors. Its final value is negated into NeedsSync.
            var sameValues = true;
            // Ordering by owner document id and then by wire id fixes which piece is first. That
            // choice decides where the designator, component kind and owner document come from,
            // and the order of ids in the compound id.
            foreach (var wire in wires.OrderBy(wire => wire.GetOwnerDocumentId())
                                      .ThenBy(wire => wire.Id))
            {
                // A piece with either end junction unconnected is ignored completely. It is not
                // part of the compound, and its segments and breaks are not collected.
                if (wire.EndJunction1ConnectedObjectId == Layer2Id.Empty || wire.EndJunction2ConnectedObjectId == Layer2Id.Empty)
                    continue;

                // The first usable wire is only remembered. The compound data is created when a
                // second usable wire arrives, so a group with a single usable wire produces no
                // compound.
                if (firstWire == null)
                {
                    firstWire = wire;
                    continue;
                }
                else if (dataCompoundWire == null)
                {
                    collectedParametersNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    // A fresh data object with no owner, flagged as a compound wire. It gets its
                    // owner container only at the end, if a document is found.
                    dataCompoundWire = new SchDataHarnessWire(null, Rt_Schematic.TObjectId.eHarnessWire)
                    {
                        IsCompoundWire = true
                    };

                    wiresIds = new List<Layer2Id> {firstWire.Id};
                    wireBreaksIds = new List<Layer2Id>();
                    partialWires = new List<HarnessWire> {firstWire};
                    segments = firstWire.GetSegments().ToList();
                    // The first wire is collected with isFirstWire true, which seeds all the
                    // values that later wires are compared against. The Boolean result of this
                    // call is not checked.
                    CollectDataFromWire(firstWire, dataCompoundWire, true, wireBreaksIds,
                        (connectedObjectsUniqueIds, connectedObjectsType) =>
                        {
                            // Ids are merged per object type, ignoring case and skipping
                            // duplicates. Each list is created on first use, so a list that is
                            // still null at the end means no piece referred to that type. Ids of
                            // type CABLEEND and PARTIAL_CABLE are dropped.
                            switch (connectedObjectsType)
                            {
                                case Rt_Schematic.TObjectId.eHarnessSplice:
                                    connectedInlineSplicesUniqueIds ??= new List<string>();
                                    connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                        connectedInlineSplicesUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                    break;
                                case Rt_Schematic.TObjectId.eHarnessWireLabel:
                                    connectedWireLabelsUniqueIds ??= new List<string>();
                                    connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                        connectedWireLabelsUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                    break;
                                case Rt_Schematic.TObjectId.eHarnessShield:
                                    connectedShieldsUniqueIds ??= new List<string>();
                                    connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                        connectedShieldsUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                    break;
                                case Rt_Schematic.TObjectId.eHarnessTwist:
                                    connectedTwistsUniqueIds ??= new List<string>();
                                    connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                        connectedTwistsUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                    break;
                                case Rt_Schematic.TObjectId.eHarnessCable:
                                    connectedCablesUniqueIds ??= new List<string>();
                                    connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                        connectedCablesUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                    break;
                                case Rt_Schematic.TObjectId.CABLEEND:
                                case Rt_Schematic.TObjectId.PARTIAL_CABLE:
                                    break;
                            }
                        }, collectedParametersNames, ref sameValues);
                }

                // Every later usable wire is appended to the id list, the piece list and the
                // segment list before its data is collected.
                wiresIds.Add(wire.Id);
                partialWires.Add(wire);
                segments.AddRange(wire.GetSegments());
                // A false result means this wire produced a third non-break end. The whole group
                // is then rejected and no compound is built from it.
                if (!CollectDataFromWire(wire, dataCompoundWire, false, wireBreaksIds, 
                    (connectedObjectsUniqueIds, connectedObjectsType) =>
                    {
                        // The same per-type merge as the callback used for the first wire. Both
                        // callbacks write into the same captured local lists.
                        switch (connectedObjectsType)
                        {
                            case Rt_Schematic.TObjectId.eHarnessSplice:
                                if (connectedInlineSplicesUniqueIds == null)
                                {
                                    connectedInlineSplicesUniqueIds = new List<string>();
                                }
                                connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                    connectedInlineSplicesUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                break;
                            case Rt_Schematic.TObjectId.eHarnessWireLabel:
                                connectedWireLabelsUniqueIds ??= new List<string>();
                                connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                    connectedWireLabelsUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                break;
                            case Rt_Schematic.TObjectId.eHarnessShield:
                                connectedShieldsUniqueIds ??= new List<string>();
                                connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                    connectedShieldsUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                break;
                            case Rt_Schematic.TObjectId.eHarnessTwist:
                                connectedTwistsUniqueIds ??= new List<string>();
                                connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                    connectedTwistsUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                break;
                            case Rt_Schematic.TObjectId.eHarnessCable:
                                connectedCablesUniqueIds ??= new List<string>();
                                connectedObjectsUniqueIds.ForEach(connectedObjectUniqueId =>
                                    connectedCablesUniqueIds.AddIfNotExists(connectedObjectUniqueId, StringComparer.OrdinalIgnoreCase));
                                break;
                            case Rt_Schematic.TObjectId.CABLEEND:
                            case Rt_Schematic.TObjectId.PARTIAL_CABLE:
                                break;
                        }
                    }, collectedParametersNames, ref sameValues))
                {
                    compoundWire = null;
                    return false;
                }
            }

            // Each compound needs both of its end vertices connected to non-break objects. A chain
            // whose far ends both lead to wire breaks is therefore rejected.
            if (dataCompoundWire == null ||
                !dataCompoundWire.IsEndVertex1ConnectedToAnyObject() ||
                !dataCompoundWire.IsEndVertex2ConnectedToAnyObject())
            {
                compoundWire = null;
                return false;
            }

            // The compound id joins the piece ids in sorted order with '#'. For example, pieces
            // with ids a and b give "a#b", which also becomes the data object's unique id.
            var compoundWireId = string.Join('#'.ToString(), wiresIds);

            dataCompoundWire.SetUniqueId(compoundWireId);

            // The lists are assigned only when at least one piece referred to that object type.
            // Otherwise the data object keeps whatever value it already holds for that property.
            if (connectedInlineSplicesUniqueIds != null)
                dataCompoundWire.ConnectedInlineSplicesUniqueIds = connectedInlineSplicesUniqueIds;
            if (connectedWireLabelsUniqueIds != null)
                dataCompoundWire.ConnectedWireLabelsUniqueIds = connectedWireLabelsUniqueIds;
            if (connectedShieldsUniqueIds != null)
                dataCompoundWire.ConnectedShieldsUniqueIds = connectedShieldsUniqueIds;
            if (connectedTwistsUniqueIds != null)
                dataCompoundWire.ConnectedTwistsUniqueIds = connectedTwistsUniqueIds;
            if (connectedCablesUniqueIds != null)
                dataCompoundWire.ConnectedCablesUniqueIds = connectedCablesUniqueIds;

            // The compound keeps the pieces, their ids, every break id (a break shared by two
            // pieces is listed once per piece) and all segments, in sorted piece order.
            compoundWire = new HarnessCompoundWire(new Layer2Id(compoundWireId), dataCompoundWire, partialWires, wiresIds, 
                wireBreaksIds, segments, this.GetDataProvider())
            {
                NeedsSync = !sameValues,
            };

            // Only the first piece's document file path is used to find the owner, even if other
            // pieces belong to other documents.
            var document = this.GetDocument(firstWire.GetOwnerDocumentFilePath());
            if (document != null)
            {
                compoundWire.OwnerObject = document;
                dataCompoundWire.SetOwnerContainer(document.DataObject);
            }

            return true;
        }

        /// <summary>
        /// Runs instance, connection and parameter collection joined with &amp;&amp;. A failed
        /// connection step therefore skips parameter collection and returns false.
        /// </summary>
        private bool CollectDataFromWire(HarnessWire wire, SchDataHarnessWire dataCompoundWire, bool isFirstWire,
            List<Layer2Id> wireBreaksIds, Action<IEnumerable<string>, Rt_Schematic.TObjectId> addConnectedObjectsIfNotExists, HashSet<string> collectedParametersNames, 
            ref bool sameValues)
        {
            return CollectInstanceDataFromWire(wire, dataCompoundWire, isFirstWire, ref sameValues) &&
                   CollectConnectionsDataFromWire(wire, dataCompoundWire, wireBreaksIds, addConnectedObjectsIfNotExists) &&
                   CollectParametersDataFromWire(wire, dataCompoundWire, isFirstWire, collectedParametersNames, ref sameValues);
        }

        private bool CollectInstanceDataFromWire(HarnessWire wire, SchDataHarnessWire dataCompoundWire, bool isFirstWire,
            ref bool sameValues)
        {
            // The first wire seeds every value. Later wires only replace a value when theirs sorts
            // lower, so the final value is the minimum across all pieces.
            if (isFirstWire)
            {
                // The designator comes only from the first wire and is never compared with later
                // pieces, so it does not affect sameValues.
                var designator = dataCompoundWire.GetDesignator();
                designator.SetText(wire.Designator);
                designator.SetIsHidden(true);
                // Each text object gets a new GUID as its unique id, so the ids differ on every
                // collection run.
                designator.SetUniqueId(Guid.NewGuid().ToString());

                var comment = dataCompoundWire.GetComment();
                comment.SetText(wire.Comment);
                comment.SetIsHidden(true);
                comment.SetUniqueId(Guid.NewGuid().ToString());

                var description = dataCompoundWire.GetDescription();
                description.SetText(wire.Description);
                description.SetIsHidden(true);
                description.SetUniqueId(Guid.NewGuid().ToString());

                dataCompoundWire.SetColor(wire.Color);
                dataCompoundWire.SecondaryColor = wire.SecondaryColor;
                dataCompoundWire.TertiaryColor = wire.TertiaryColor;
                dataCompoundWire.BorderColor = wire.BorderColor;

                dataCompoundWire.SetVaultGUID(wire.VaultGUID);
                dataCompoundWire.SetItemGUID(wire.ItemGUID);
                dataCompoundWire.SetRevisionGUID(wire.RevisionGUID);
                dataCompoundWire.SetDesignItemId(wire.DesignItemId);
                dataCompoundWire.SetSourceLibraryName(wire.SourceLibraryName);
                dataCompoundWire.SetComponentKind(wire.ComponentKind);
            }
            else
            {
                // A negative result means this wire's comment sorts before the stored one under
                // AlphaNumericComparatorFast, so it replaces the stored comment. Any nonzero
                // result clears sameValues.
                var comparisonResult = AlphaNumericComparatorFast.CompareStr(wire.Comment, dataCompoundWire.GetComment().GetText());
                sameValues = sameValues && comparisonResult == 0;
                if (comparisonResult < 0)
                    dataCompoundWire.GetComment().SetText(wire.Comment);

                comparisonResult = AlphaNumericComparatorFast.CompareStr(wire.Description, dataCompoundWire.GetDescription().GetText());
                sameValues = sameValues && comparisonResult == 0;
                if (comparisonResult < 0)
                    dataCompoundWire.GetDescription().SetText(wire.Description);

                // For each color, the lower value is kept. For example, stored 5 and wire 3 leave
                // 3 and clear sameValues; stored 3 and wire 5 keep 3 and also clear sameValues.
                var color = dataCompoundWire.GetColor();
                sameValues = sameValues && color == wire.Color;
                if (wire.Color < color)
                    dataCompoundWire.SetColor(wire.Color);

                var secondaryColor = dataCompoundWire.SecondaryColor;
                sameValues = sameValues && secondaryColor == wire.SecondaryColor;
                if (wire.SecondaryColor < secondaryColor)
                    dataCompoundWire.SecondaryColor = wire.SecondaryColor;

                var tertiaryColor = dataCompoundWire.TertiaryColor;
                sameValues = sameValues && tertiaryColor == wire.TertiaryColor;
                if (wire.TertiaryColor < tertiaryColor)
                    dataCompoundWire.TertiaryColor = wire.TertiaryColor;

                var borderColor = dataCompoundWire.BorderColor;
                sameValues = sameValues && borderColor == wire.BorderColor;
                if (wire.BorderColor < borderColor)
                    dataCompoundWire.BorderColor = wire.BorderColor;

                // When the wire has a vault GUID, the identity is ordered by item GUID, ignoring
                // case. All five identity fields are replaced together so that they come from a
                // single piece. ComponentKind always stays as the first wire's value.
                if (wire.VaultGUID.Length > 0)
                {
                    comparisonResult = string.Compare(wire.ItemGUID, dataCompoundWire.GetItemGUID(), StringComparison.OrdinalIgnoreCase);
                    if (comparisonResult != 0 || !wire.VaultGUID.EqualsIgnoreCase(dataCompoundWire.GetVaultGUID()) ||
                        !wire.RevisionGUID.EqualsIgnoreCase(dataCompoundWire.GetRevisionGUID()))
                    {
                        sameValues = false;
                    }

                    if (comparisonResult < 0)
                    {
                        dataCompoundWire.SetVaultGUID(wire.VaultGUID);
                        dataCompoundWire.SetItemGUID(wire.ItemGUID);
                        dataCompoundWire.SetRevisionGUID(wire.RevisionGUID);
                        dataCompoundWire.SetDesignItemId(wire.DesignItemId);
                        dataCompoundWire.SetSourceLibraryName(wire.SourceLibraryName);
                    }
                }
                else
                {
                    // Without a vault GUID, the identity is ordered by design item id, ignoring
                    // case. A differing design item id or source library name clears sameValues.
                    comparisonResult = string.Compare(wire.DesignItemId, dataCompoundWire.GetDesignItemId(), StringComparison.OrdinalIgnoreCase);
                    if (comparisonResult != 0 || !wire.SourceLibraryName.EqualsIgnoreCase(dataCompoundWire.GetSourceLibraryName()))
                    {
                        sameValues = false;
                    }

                    // The replacement here also requires that the combined wire holds no item
                    // value, so a stored vault identity is kept.
                    if (comparisonResult < 0 && string.IsNullOrEmpty(dataCompoundWire.GetItemGUID()))
                    {
                        dataCompoundWire.SetVaultGUID(wire.VaultGUID);
                        dataCompoundWire.SetItemGUID(wire.ItemGUID);
                        dataCompoundWire.SetRevisionGUID(wire.RevisionGUID);
                        dataCompoundWire.SetDesignItemId(wire.DesignItemId);
                        dataCompoundWire.SetSourceLibraryName(wire.SourceLibraryName);
                    }
                }
            }

            return true;
        }

        private bool CollectConnectionsDataFromWire(HarnessWire wire, SchDataHarnessWire dataCompoundWire, List<Layer2Id> wireBreaksIds, 
            Action<IEnumerable<string>, Rt_Schematic.TObjectId> addConnectedObjectsIfNotExists)
        {
            // Assigns a non-break end to the first free compound vertex, filling vertex 1 before
            // vertex 2. It returns false when both are already taken.
            static bool TryConnectObjectToEndJunction(SchDataHarnessWire dataCompoundWire, string endJunctionConnectedObjectUniqueId)
            {
                if (!dataCompoundWire.IsEndVertex1ConnectedToAnyObject())
                {
                    dataCompoundWire.EndVertex1ConnectedObjectUniqueId = endJunctionConnectedObjectUniqueId;
                    return true;
                }

                if (!dataCompoundWire.IsEndVertex2ConnectedToAnyObject())
                {
                    dataCompoundWire.EndVertex2ConnectedObjectUniqueId = endJunctionConnectedObjectUniqueId;
                    return true;
                }

                return false;
            }

            // Example: piece A runs from connector X to break B1, and piece B runs from B1 to
            // connector Y. A puts X on vertex 1 and records B1; B records B1 again and puts Y on
            // vertex 2.
            if (wire.EndJunction1ConnectedObjectId != Layer2Id.Empty)
            {
                var endJunction1ConnectedObject = GetDataProvider().Invoke(wire.EndJunction1ConnectedObjectId);
                if (endJunction1ConnectedObject is HarnessWireBreak)
                    wireBreaksIds.Add(wire.EndJunction1ConnectedObjectId);
                else if (!TryConnectObjectToEndJunction(dataCompoundWire, wire.EndJunction1ConnectedObjectId.ToString()))
                    return false;
            }

            if (wire.EndJunction2ConnectedObjectId != Layer2Id.Empty)
            {
                var endJunction2ConnectedObject = GetDataProvider().Invoke(wire.EndJunction2ConnectedObjectId);
                if (endJunction2ConnectedObject is HarnessWireBreak)
                    wireBreaksIds.Add(wire.EndJunction2ConnectedObjectId);
                else if (!TryConnectObjectToEndJunction(dataCompoundWire, wire.EndJunction2ConnectedObjectId.ToString()))
                    return false;
            }

            // Each kind of connected id is converted to a string and handed to the callback with
            // its type, which merges the ids into the compound's per-type lists.
            if (wire.ConnectedInlineSplicesIds.Any())
            {
                addConnectedObjectsIfNotExists(wire.ConnectedInlineSplicesIds.Select(connectedInlineSpliceId => connectedInlineSpliceId.ToString()),Rt_Schematic.TObjectId.eHarnessSplice);
            }

            if (wire.ConnectedWireLabelsIds.Any())
            {
                addConnectedObjectsIfNotExists(wire.ConnectedWireLabelsIds.Select(connectedWireLabelId => connectedWireLabelId.ToString()), Rt_Schematic.TObjectId.eHarnessWireLabel);
            }

            if (wire.ConnectedShieldsIds.Any())
            {
                addConnectedObjectsIfNotExists(wire.ConnectedShieldsIds.Select(connectedShieldId =>connectedShieldId.ToString()), Rt_Schematic.TObjectId.eHarnessShield);
            }

            if (wire.ConnectedTwistsIds.Any())
            {
                addConnectedObjectsIfNotExists(wire.ConnectedTwistsIds.Select(connectedTwistId => connectedTwistId.ToString()), Rt_Schematic.TObjectId.eHarnessTwist);
            }

            if (wire.ConnectedCablesIds.Any())
            {
                addConnectedObjectsIfNotExists(wire.ConnectedCablesIds.Select(connectedCableId => connectedCableId.ToString()), Rt_Schematic.TObjectId.eHarnessCable);
            }

            return true;
        }

        /// <summary>
        /// Merges the wire's parameters into the compound by name. A parameter not yet present is
        /// added as a copy, and an existing one keeps the lower name and text. This step always
        /// returns true.
        /// </summary>
        private bool CollectParametersDataFromWire(HarnessWire wire, SchDataHarnessWire dataCompoundWire, bool isFirstWire,
            HashSet<string> collectedParametersNames, ref bool sameValues)
        {
            // Only parameters found under the wire's data object with sheet lookup depth are
            // considered.
            foreach (var parameter in SchDataIterator.GetObjects<SchDataParameter>(wire.DataObject, RT_SchDataModel.TLookupDepth.eLookupSheet, Rt_Schematic.TObjectId.eParameter))
            {
                var dataParameter = dataCompoundWire.GetParameterByName(parameter.GetName());
                if (dataParameter == null)
                {
                    // The copy has no owner until it is added, is hidden, and gets a new GUID as
                    // its unique id, like the seeded texts.
                    dataParameter = new SchDataParameter(null, Rt_Schematic.TObjectId.eParameter);
                    dataParameter.SetName(parameter.GetName());
                    dataParameter.SetText(parameter.GetText());
                    dataParameter.SetIsHidden(true);
                    dataParameter.SetUniqueId(Guid.NewGuid().ToString());
                    dataCompoundWire.Add(dataParameter);

                    collectedParametersNames.Add(parameter.GetName());
                }
                else
                {
                    // An existing parameter keeps whichever name and text sort lower under
                    // AlphaNumericComparatorFast. Any difference clears sameValues.
                    var comparisonResult = AlphaNumericComparatorFast.CompareStr(parameter.GetName(), dataParameter.GetName());
                    sameValues = sameValues && comparisonResult == 0;
                    if (comparisonResult < 0)
                        dataParameter.SetName(parameter.GetName());

                    comparisonResult = AlphaNumericComparatorFast.CompareStr(parameter.GetText(), dataParameter.GetText());
                    sameValues = sameValues && comparisonResult == 0;
                    if (comparisonResult < 0)
                        dataParameter.SetText(parameter.GetText ());
                }
            }

            return true;
        }

        /// <summary>
        /// Clears both caches together. The next query rebuilds the compounds from the subclass
        /// data.
        /// </summary>
        public void InvalidateCachedCompoundWires()
        {
            this.compoundWires = null;
            this.wireIdToCompoundWire = null;
        }
    }
}
