/*
 * Brings a layout harness component in line with its wiring-diagram counterpart while keeping the
 * layout's own placement, unique ids and connection-point links. CopyDataFromWiringToLayout runs
 * its steps in a fixed order. It first records, for each layout connection point, which pins this
 * component's connector references, and the layout id of every pin keyed by PinInfo. It then
 * replaces primitives and pin data with copies from the wiring side, re-reads the pin ids and
 * rewrites the connectors from the recorded state. The instance dictionaries carry that state
 * between steps, so the save calls must run before the copy and the restore after it; Execute does
 * no copying and only registers wiring-to-layout id pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.Data;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Misc;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Objects.Harness.AssociatedParts;
using Melnotro.Sch.DataModel.Objects.Harness.Cavities;
using Melnotro.Sch.DataModel.Utils.FootprintUtils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.WiringDiagram;
using Default;
using RT_SCH_TYPE_LIBRARY;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization.Actions
{
    internal class HarnessSynchronizationHarnessComponent : HarnessSynchronizationActionBase
    {
        /// <summary>
        /// Object-type filter that selects the first-level primitives removed from the layout
        /// component and replicated from the wiring component.
        /// </summary>
        private static readonly TObjectSet SynchronizedPrimitivesIds;
        protected ISchDataHarnessComponent WiringDataComponent => WiringObject as ISchDataHarnessComponent;
        protected ISchDataHarnessComponent LayoutDataComponent => LayoutObject as ISchDataHarnessComponent;

        /// <summary>
        /// For each layout connection point, the pins (as PinInfo) that its connector for this
        /// component referenced before the copy; keys are compared with UniqueIdComparator.
        /// </summary>
        private readonly MultiMapFast<SchHarnessLayoutConnectionPoint, PinInfo> connectionPointsToPinsMapping =
            new MultiMapFast<SchHarnessLayoutConnectionPoint, PinInfo>(UniqueIdComparator.Instance);

        /// <summary>
        /// True when that connector referenced as many pins as the component had; the restore then
        /// attaches every pin that exists after the copy, new ones included.
        /// </summary>
        private readonly Dictionary<SchHarnessLayoutConnectionPoint, bool> connectionPointFullyConnected =
            new Dictionary<SchHarnessLayoutConnectionPoint, bool>(UniqueIdComparator.Instance);

        /// <summary>
        /// PinInfo of each layout pin mapped to its layout unique id; rebuilt from scratch by every
        /// SavePinIds call, so it reflects only the pins present at that moment.
        /// </summary>
        private readonly Dictionary<PinInfo, string> pinInfoToId = new Dictionary<PinInfo, string>();

        public HarnessSynchronizationHarnessComponent(IIdSynchronizer idSynchronizer,
            ISchDataContainer wiringObject,
            ISchDataContainer layoutObject,
            ISchHarnessDocument destinationDocument) : base(idSynchronizer, wiringObject, layoutObject,
            destinationDocument)
        {
        }

        public override void Execute()
        {
            // Setting the flag makes the later RecreateIds call return at once, leaving the pins'
            // wire id lists as they are.
            SkipRecreateIds = true;
            RegisterLayoutUniqueId();
            Message = $"{GetObjectDescription(LayoutObject)} is up to date";
        }

        /// <summary>
        /// Translates each layout pin's connected wire ids through wiringToLayoutIds; ids with no
        /// entry are dropped, and a pin with no mapped id gets the shared empty list rather than
        /// null. For example, [w1, w2] with only w1 mapped to l1 becomes [l1].
        /// </summary>
        public override void RecreateIds(IReadOnlyDictionary<string, string> wiringToLayoutIds)
        {
            if (SkipRecreateIds)
            {
                return;
            }
            foreach (var dataPin in GetDataHarnessPins(LayoutDataComponent))
            {
                List<string> recreatedIds = null;
                foreach (var id in dataPin.ConnectedWiresUniqueIds)
                {
                    if (wiringToLayoutIds.TryGetValue(id, out var recreatedId))
                    {
                        recreatedIds ??= new List<string>();
                        recreatedIds.Add(recreatedId);
                    }
                }
                InvokeDataModelObjectUpdate(dataPin.GetOwner(),
                    () => dataPin.ConnectedWiresUniqueIds = recreatedIds ?? ListUtils.EmptyStringList);
            }
        }

        /// <summary>
        /// The first two calls capture layout pin state before CopyPrimitivesFromWiringToLayout
        /// removes and replaces the pins; the replacement pins reuse the captured ids wherever
        /// their PinInfo matches.
        /// </summary>
        protected void CopyDataFromWiringToLayout()
        {
            SaveConnectionPoints();
            SavePinIds();
            LayoutDataComponent.GetDesignator().SetText(WiringDataComponent.GetDesignator().GetText());
            LayoutDataComponent.GetComment().SetText(WiringDataComponent.GetComment().GetText());
            LayoutDataComponent.SetComponentDescription(WiringDataComponent.GetComponentDescription());
            LayoutDataComponent.SetComponentKind(WiringDataComponent.GetComponentKind());
            CopyLibraryInfo();
            CopyVaultInfo();
            CopyPrimitivesFromWiringToLayout();
            CopyDataPinsFromWiringToLayout();
            // The pin ids are read again from the copied pins, so only pins that exist after the
            // copy are put back on each connector.
            SavePinIds();
            RestoreConnectionPoints();
            CopyDataParametersFromWiringToLayout();
            CopyAssociatedParts();
            RegeneratePhysicalModels();
        }

        /// <summary>
        /// Records connector pins per connection point; if the component's owner is not a
        /// SchHarnessComponent nothing is recorded, and RestoreConnectionPoints later does nothing.
        /// </summary>
        private void SaveConnectionPoints()
        {
            if (!(LayoutDataComponent.GetOwner() is SchHarnessComponent sourceComponent))
            {
                return;
            }
            // Layout pins are indexed by unique id, so connector pin ids that match no current pin
            // are ignored.
            var allPin = new Dictionary<string, PinInfo>();
            foreach (ISchDataHarnessPin pin in GetDataHarnessPins(LayoutDataComponent))
            {
                allPin[pin.GetUniqueId()] = new PinInfo(pin);
            }
            foreach (var cp in sourceComponent.GetConnectionPoints().OfType<SchHarnessLayoutConnectionPoint>())
            {
                for (var j = 0; j < cp.GetState_ConnectorsCount(); j++)
                {
                    var connector = cp.GetState_Connector(j);
                    // Connectors that belong to other components are skipped.
                    if (connector.GetState_UniqueId() != LayoutDataComponent.GetUniqueId())
                    {
                        continue;
                    }
                    for (var i = 0; i < connector.GetState_PinsCount(); i++)
                    {
                        var pinId = connector.GetState_PinId(i);
                        if (allPin.TryGetValue(pinId, out var pinInfo))
                        {
                            connectionPointsToPinsMapping.Add(cp, pinInfo);
                        }
                    }
                    // Compares the connector's pin count with the component's current pin count,
                    // e.g. 4 of 4 gives true and 3 of 4 false; if several connectors on one point
                    // match, the last one decides.
                    connectionPointFullyConnected[cp] = (connector.GetState_PinsCount() ==
                                                         GetDataHarnessPins(LayoutDataComponent).Count());
                }
            }
        }

        private void SavePinIds()
        {
            // The map is emptied first so pins removed since the previous call leave no stale ids
            // behind.
            pinInfoToId.Clear();
            foreach (ISchDataHarnessPin pin in GetDataHarnessPins(LayoutDataComponent))
            {
                pinInfoToId[new PinInfo(pin)] = pin.GetUniqueId();
            }
        }

        /// <summary>
        /// Each saved connection point is updated through InvokeDataModelObjectUpdate, once per
        /// connector that still refers to this component.
        /// </summary>
        private void RestoreConnectionPoints()
        {
            foreach (var layoutPoint in connectionPointsToPinsMapping.Keys)
            {
                for (var j = 0; j < layoutPoint.GetState_ConnectorsCount(); j++)
                {
                    var connector = layoutPoint.GetState_Connector(j);
                    if (connector.GetState_UniqueId() != LayoutDataComponent.GetUniqueId())
                    {
                        continue;
                    }
                    if (connectionPointsToPinsMapping.TryGetValue(layoutPoint, out var pinInfos))
                    {
                        // A point with no recorded flag yields false here, so only its recorded
                        // pins are restored.
                        connectionPointFullyConnected.TryGetValue(layoutPoint, out var fullyConnected);
                        InvokeDataModelObjectUpdate(layoutPoint,
                            () => RestoreConnectionPoint(connector, fullyConnected, pinInfos));
                    }
                }
            }
        }

        private void RestoreConnectionPoint(ISch_HarnessLayoutConnectionPointConnector connector,
            bool isFullyConnected,
            IEnumerable<PinInfo> pinInfos)
        {
            // Removes every pin, walking from the last index down so removals do not shift the
            // indices still to be visited.
            for (var i = connector.GetState_PinsCount() - 1; i >= 0; i--)
            {
                connector.RemovePin(connector.GetState_PinId(i));
            }
            // A fully connected connector gets every current pin id, so pins added by the copy are
            // attached too; otherwise only recorded pins whose PinInfo still has an id are
            // re-added, and pins that vanished in the copy are dropped.
            if (isFullyConnected)
            {
                foreach (var pinId in pinInfoToId.Values)
                {
                    connector.AddPin(pinId);
                }
            }
            else
            {
                foreach (var pinInfo in pinInfos)
                {
                    if (pinInfoToId.TryGetValue(pinInfo, out var pinId))
                    {
                        connector.AddPin(pinId);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the layout component's synchronized primitives for replicas of the wiring ones
        /// while keeping the layout's location, mirroring, orientation and model information.
        /// </summary>
        private void CopyPrimitivesFromWiringToLayout()
        {
            var layoutComponent = LayoutDataComponent;
            var isMirrored = layoutComponent.GetIsMirrored();
            var orientation = layoutComponent.GetOrientation();
            var wiringComponent = WiringDataComponent;

            var layoutLocation = layoutComponent.GetLocation();
            var wiringLocation = wiringComponent.GetLocation();

            // Model information of the owner component is saved before the primitives are replaced
            // and restored afterwards.
            var modelsUniqueIdsToModels = new Dictionary<string, string>();
            if (layoutComponent.GetOwner() is SchComponent layoutOwnerComponent)
            {
                ComponentUtils.SaveModelInformation(modelsUniqueIdsToModels, layoutOwnerComponent);
            }

            // The component sits at the wiring location while the replicas are added and is moved
            // back to layoutLocation at the end; that move back happens only when the owner is a
            // SchComponent.
            layoutComponent.MoveToXY(wiringLocation.X, wiringLocation.Y);

            var iterator = new SchDataIterator(layoutComponent);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(SynchronizedPrimitivesIds);

            //Delete all object from Layout Component level(like - pin no connect)
            foreach (var obj in iterator)
            {
                layoutComponent.RemoveEx(obj);
            }

            // The wiring document's unit system is used when wrapping replicated data objects in
            // the Layer1 engine.
            var unitSystem = (wiringComponent.GetOwnerContainer() as ISchDataDocument).GetUnitSystem();
            var iteratorWiring = new SchDataIterator(wiringComponent);
            iteratorWiring.SetDepth(TLookupDepth.eLookupFirstLevel);
            iteratorWiring.AddObjectIdFilter(SynchronizedPrimitivesIds);
            foreach (var obj in iteratorWiring)
            {
                // Objects owned by a SchBasicContainer are copied by replicating that container
                // and taking its data object; other objects are replicated directly, given owners
                // for their field objects and wrapped in the Layer1 engine in the AD16-compatible
                // format.
                if (obj.GetOwner() is SchBasicContainer wiringContainer)
                {
                    SchDataObject wiringContainerDataObject =
                        ((SchContainedObject)wiringContainer.Replicate_ForgetOriginal(null)).DataObject;
                    // A replicated pin whose PinInfo matches a saved layout pin takes back that
                    // pin's layout id, so connectors and other references to it keep pointing at
                    // it; everything else gets a new id.
                    if (wiringContainerDataObject is SchDataHarnessPin wiringContainerData &&
                        pinInfoToId.TryGetValue(new PinInfo(wiringContainerData), out string pinId))
                    {
                        wiringContainerData.SetUniqueId(pinId);
                    }
                    else
                    {
                        wiringContainerDataObject.ResetUniqueId();
                    }

                    layoutComponent.AddEx(wiringContainerDataObject);
                }
                else
                {
                    SchDataContainer wiringData = (SchDataContainer)obj.Replicate();
                    wiringData.SetOwnerContainerForFieldObjects();
                    Layer1Utils.WrapLayer1ObjectInLayer1Engine(wiringData, unitSystem,
                        TFileFormatVersion.eFileFormatVersion_AD16_Compatible);
                    if (wiringData is SchDataHarnessPin wiringPin &&
                        pinInfoToId.TryGetValue(new PinInfo(wiringPin), out string pinId))
                    {
                        wiringPin.SetUniqueId(pinId); //Restore since it was replicated 
                    }
                    else
                    {
                        wiringData.ResetUniqueId();
                    }

                    layoutComponent.AddEx(wiringData);
                }
            }

            // Mirroring and orientation are compared with the saved layout values; any difference
            // is undone on the owner around its own location with the DontMoveAutopos variants,
            // then the stored state is set back to the saved values.
            if (layoutComponent.GetOwner() is SchComponent layoutOwner)
            {
                ComponentUtils.RestoreModelInformation(modelsUniqueIdsToModels, layoutOwner);
                if (wiringComponent.GetIsMirrored() != isMirrored)
                {
                    layoutOwner.MirrorDontMoveAutoposParams(layoutOwner.GetState_Location(), true);
                    layoutOwner.SetState_IsMirrored(isMirrored);
                }
                if (wiringComponent.GetOrientation() != orientation)
                {
                    var innerRotation = orientation.Subtract(wiringComponent.GetOrientation());
                    // The rotation from Subtract of the saved and wiring orientations is mirrored
                    // when the owner is mirrored; SetState_OrientationWithoutRotating then records
                    // the saved orientation without turning the component again.
                    var rotation = layoutOwner.GetState_IsMirrored() ? innerRotation.Mirror() : innerRotation;
                    layoutOwner.RotateBy90DontMoveAutoposParams(layoutOwner.GetState_Location(),
                        rotation, true);
                    layoutOwner.SetState_OrientationWithoutRotating(orientation);
                }

                layoutComponent.MoveToXY(layoutLocation.X, layoutLocation.Y);
            }
        }

        /// <summary>
        /// Runs only when the layout owner is a SchComponent, and passes the wiring component's
        /// vault, item and revision GUIDs, design item id and source library name to
        /// VaultUtils.UpdateToVaultItemRevision.
        /// </summary>
        private void CopyVaultInfo()
        {
            if (!(LayoutObject.GetOwner() is SchComponent layoutOwnerComponent))
            {
                return;
            }
            VaultUtils.UpdateToVaultItemRevision((ISch_Component)layoutOwnerComponent,
                WiringDataComponent.GetVaultGUID(),
                WiringDataComponent.GetItemGUID(), WiringDataComponent.GetRevisionGUID(),
                WiringDataComponent.GetDesignItemId(), WiringDataComponent.GetSourceLibraryName());
        }

        private void CopyLibraryInfo()
        {
            LayoutDataComponent.SetLibReference(WiringDataComponent.GetLibReference());
            LayoutDataComponent.SetLibraryPath(WiringDataComponent.GetLibraryPath());
            LayoutDataComponent.SetDesignItemId(WiringDataComponent.GetDesignItemId());
            LayoutDataComponent.SetSourceLibraryName(WiringDataComponent.GetSourceLibraryName());
            LayoutDataComponent.SetUseLibraryName(WiringDataComponent.GetUseLibraryName());
            LayoutDataComponent.SetDatabaseTableName(WiringDataComponent.GetDatabaseTableName());
        }

        /// <summary>
        /// Matches layout pins to wiring pins by PinInfo. For each match it copies the wiring pin's
        /// unique id as the origin id, its connected wire ids as a new list, and replicas of its
        /// associated parts and cavity contents; unmatched layout pins are left unchanged.
        /// </summary>
        private void CopyDataPinsFromWiringToLayout()
        {
            // If two wiring pins share a PinInfo, the later one wins.
            var wiringPinInfos = new Dictionary<PinInfo, ISchDataHarnessPin>();
            foreach (ISchDataHarnessPin pin in GetDataHarnessPins(WiringDataComponent))
            {
                wiringPinInfos[new PinInfo(pin)] = pin;
            }
            // ToList takes a snapshot, so the set of pins being iterated stays fixed while each
            // pin is updated.
            foreach (var layoutPin in GetDataHarnessPins(LayoutDataComponent).ToList())
            {
                ISchDataHarnessPin wiringPin;

                if (!wiringPinInfos.TryGetValue(new PinInfo(layoutPin), out wiringPin))
                {
                    continue;
                }
                InvokeDataModelObjectUpdate(layoutPin.GetOwner(), () =>
                {
                    layoutPin.WiringDiagramOriginUniqueId =
                        wiringPin.GetUniqueId();
                    // The copied ids are still wiring ids; RecreateIds is where they are
                    // translated to layout ids.
                    layoutPin.ConnectedWiresUniqueIds =
                        new List<string>(wiringPin.ConnectedWiresUniqueIds);
                    if (layoutPin is ISchDataHarnessAssociatedPartsOwner layoutPinWithAssociatedParts &&
                        wiringPin is ISchDataHarnessAssociatedPartsOwner wiringPinWithAssociatedParts)
                    {
                        layoutPinWithAssociatedParts.AssociatedParts.Clear();
                        layoutPinWithAssociatedParts.AssociatedParts.AddRange(
                            wiringPinWithAssociatedParts.AssociatedParts
                                .Select(ReplicateAssociatedPart));
                    }
                    if (layoutPin is ISchDataHarnessCavitiesOwner layoutPinWithCavities &&
                        wiringPin is ISchDataHarnessCavitiesOwner wiringPinWithCavities)
                    {
                        layoutPinWithCavities.Cavities.Clear();
                        foreach (THarnessCavityPartType content in wiringPinWithCavities.Cavities.Keys)
                        {
                            // Cavity types with an empty part list are not added, so the layout
                            // pin only gets entries that hold parts.
                            if (wiringPinWithCavities.Cavities[content].Any() == false)
                            {
                                continue;
                            }
                            var list = new List<ISchDataHarnessComponent>(
                                wiringPinWithCavities.Cavities[content]
                                    .Select(ReplicateAssociatedPart));
                            layoutPinWithCavities.Cavities.Add(content, list);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Replaces the layout component's associated parts with replicas of the wiring ones, then
        /// creates a handle for each replica; returns without change unless both components own
        /// associated parts.
        /// </summary>
        private void CopyAssociatedParts()
        {
            if (!(WiringDataComponent is ISchDataHarnessAssociatedPartsOwner wiringComponentWithAssociatedParts))
            {
                return;
            }

            if (!(LayoutDataComponent is ISchDataHarnessAssociatedPartsOwner layoutComponentWithAssociatedParts))
            {
                return;
            }
            layoutComponentWithAssociatedParts.AssociatedParts.Clear();
            layoutComponentWithAssociatedParts.AssociatedParts.AddRange(
                wiringComponentWithAssociatedParts.AssociatedParts.Select(ReplicateAssociatedPart));

            foreach (ISchDataHarnessComponent layoutAssociatedPart in layoutComponentWithAssociatedParts
                .AssociatedParts)
            {
                HarnessAssociatedPartUtils.CreateHandle(layoutComponentWithAssociatedParts, layoutAssociatedPart);
            }
        }

        /// <summary>
        /// Rebuilds the footprint models of the layout owner through
        /// FootprintRetriever.UpdateModels; skipped when the owner is not an ISchHarnessComponent.
        /// </summary>
        private void RegeneratePhysicalModels()
        {
            if (!(LayoutObject.GetOwner() is ISchHarnessComponent schHarnessComponent))
            {
                return;
            }
            var footprintRetriever = new FootprintRetriever(schHarnessComponent);
            footprintRetriever.UpdateModels();
        }

        /// <summary>
        /// Registers wiring-origin-id to layout-id pairs with IdSynchronizer for the component, for
        /// each first-level harness pin, and for each associated part of those pins.
        /// </summary>
        protected void RegisterLayoutUniqueId()
        {
            IdSynchronizer.RegisterLayoutUniqueId(LayoutDataComponent.WiringDiagramOriginUniqueId,
                LayoutDataComponent.GetUniqueId());
            var iterator = new SchDataIterator(LayoutDataComponent);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessPin));
            foreach (var pin in iterator.Cast<ISchDataHarnessPin>())
            {
                IdSynchronizer.RegisterLayoutUniqueId(pin.WiringDiagramOriginUniqueId, pin.GetUniqueId());
                if (pin is ISchDataHarnessAssociatedPartsOwner pinWithAssociatedParts)
                {
                    foreach (ISchDataHarnessComponent dataHarnessComponent in pinWithAssociatedParts.AssociatedParts)
                    {
                        IdSynchronizer.RegisterLayoutUniqueId(dataHarnessComponent.WiringDiagramOriginUniqueId,
                            dataHarnessComponent.GetUniqueId());
                    }
                }
            }
        }
    }
}
