/*
 * Models a harness component pin that builds its cavity parts from its data object, records its
 * owning component and tracks attached wires. The constructor creates the cavity parts once, one
 * HarnessAssociatedPart per item, keyed by cavity part type. Each part's designator is derived
 * from the owner designator, pin name, type and item position. Wires pass through the same two
 * stages as the no-connect marker: registration, then promotion of registered wires only.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Har.WiringDiagram.Design
{
    public class HarnessPin : HarnessPinBase
    {
        private List<Layer2Id> connectedWiresIds;
        private List<Layer2Id> connectedWiresIdsUnprocessed;

        public override IReadOnlyDictionary<THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>> HarnessCavities => Cavities;

        public IReadOnlyDictionary<THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>> Cavities { get; }

        /// <summary>
        /// The getter yields null if the stored owner is not a HarnessComponent.
        /// </summary>
        public new HarnessComponent OwnerObject
        {
            get => base.OwnerObject as HarnessComponent;
            set => base.OwnerObject = value;
        }

        public override IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string designator)
        {
            return HarnessComponentUtils.CreateAssociatedPart(dataComponent, designator);
        }

        public override IReadOnlyList<Layer2Id> ConnectedWiresIds => connectedWiresIds;

        public IReadOnlyList<Layer2Id> ConnectedWiresIdsUnprocessed => connectedWiresIdsUnprocessed;

        protected override string DebuggerDisplay => $"HarnessPin {OwnerObject.Designator}.{Designator} ({Id})";

        public HarnessPin(Layer2Id id, ISchDataHarnessPin dataObject,
            HarnessComponent ownerObject) : base(id, dataObject)
        {
            var cavities = new Dictionary<THarnessCavityPartType, IReadOnlyList<IHarnessAssociatedPart>>();
            Cavities = cavities;

            // A data object without cavities leaves the dictionary empty.
            if (DataObject is ISchDataHarnessCavitiesOwner cavitiesOwner)
            {
                // Types with an empty list get no key, so each present key has at least one part.
                foreach (var itemType in cavitiesOwner.Cavities
                             .Where(i => i.Value.Any())
                             .Select(i => i.Key))
                {
                    cavities.Add(itemType,
                        cavitiesOwner.Cavities[itemType].Select((item, index) =>
                                CreateHarnessAssociatedPart(item, itemType, index))
                            .ToList());
                }
            }
            
            connectedWiresIds = new List<Layer2Id>();
            connectedWiresIdsUnprocessed = new List<Layer2Id>();

            OwnerObject = ownerObject;
        }

        private HarnessAssociatedPart CreateHarnessAssociatedPart(ISchDataHarnessComponent component,
            THarnessCavityPartType itemType, int index)
        {
            return new HarnessAssociatedPart(new Layer2Id(component.GetUniqueId()), this, component,
                HarnessAssociatedPartUtils.BuildCavityDesignator(GetOwnerDesignator(), Name, itemType, index));
        }

        public HarnessPin(HarnessPin harnessPin, HarnessComponent ownerObject) : base(harnessPin)
        {
            // The same cavity dictionary instance as the source pin is reused, while the wire
            // lists below are copied.
            Cavities = harnessPin.Cavities;

            connectedWiresIds = new List<Layer2Id>(harnessPin.connectedWiresIds);
            connectedWiresIdsUnprocessed = new List<Layer2Id>(harnessPin.connectedWiresIdsUnprocessed);

            // The owner comes from the caller, so a copied pin can be attached to a copied
            // component.
            OwnerObject = ownerObject;
        }

        public void ConnectWire(Layer2Id wireId, bool isProcessedConnection)
        {
            if (isProcessedConnection)
            {
                // Only a registered, not yet processed wire is added, so processed ids stay a
                // duplicate-free subset of registered ones.
                if (!connectedWiresIds.Contains(wireId) && connectedWiresIdsUnprocessed.Contains(wireId))
                {
                    connectedWiresIds.Add(wireId);
                }
            }
            else
            {
                if (!connectedWiresIdsUnprocessed.Contains(wireId))
                {
                    connectedWiresIdsUnprocessed.Add(wireId);
                }
            }
        }

        public bool DisconnectWire(Layer2Id wireId)
        {
            connectedWiresIds.Remove(wireId);
            // The result tells only whether the wire had been registered.
            return connectedWiresIdsUnprocessed.Remove(wireId);
        }

        public IReadOnlyList<Layer2Id> DisconnectWires()
        {
            if (connectedWiresIdsUnprocessed.Count == 0)
            {
                // The processed list needs no reset here, because it can hold only registered ids.
                return EmptyConnectedObjectsIds;
            }

            connectedWiresIds = new List<Layer2Id>();
            // The live list is handed over and replaced, so later connects on this pin do not
            // change the caller's copy.
            var ret = connectedWiresIdsUnprocessed;
            connectedWiresIdsUnprocessed = new List<Layer2Id>();
            return ret;
        }
    }
}
