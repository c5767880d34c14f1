/*
 * Adds a layout cable for a wiring cable. ReplicateCable builds a new cable through the object
 * factory, stamps it with the wiring cable's unique id as its origin and registers it in the
 * destination document. Execute then copies the wiring data across, resets ids and records the
 * wiring-to-layout id pair.
 */
using System;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

namespace Melnotro.Har.Core.Synchronization.Actions
{
    /// <summary>
    /// Action for creating Harness Cable.
    /// </summary>
    internal class HarnessSynchronizationCreateHarnessCableData : HarnessSynchronizationHarnessCableData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HarnessSynchronizationCreateHarnessCableData(IIdSynchronizer idSynchronizer, ISchDataHarnessCable wiringObject,
            ISchHarnessDocument destinationDocument)
            : base(idSynchronizer, wiringObject, null, destinationDocument)
        {
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            // The constructor passes null as the layout object, so it must be set here before any
            // base helper that reads LayoutObject or LayoutDataCableData runs.
            LayoutObject = ReplicateCable();

            if (LayoutObject is null)
            {
                Logger.Error("Cannot replicate Harness Cable \"{0}\"", ((ISchDataObject)WiringDataCable).GetUniqueId());
                return;
            }

            CopyDataFromWiringToLayout();
            // Ids are reset before registration because RegisterLayoutUniqueId reads the layout id
            // at call time, so the recorded pair holds the post-reset id.
            ResetUniqueIdsOnLayoutObject();
            RegisterLayoutUniqueId();

            Message = GetObjectDescription(WiringObject) + " has been added";
        }

        private ISchDataHarnessCableData ReplicateCable()
        {
            var harnessCable = ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessCable) as ISchHarnessCableData;
            var result = GetDataObject<ISchDataHarnessCableData>(harnessCable);
            // The origin id is what RegisterLayoutUniqueId later pairs with the layout id.
            result.WiringDiagramOriginUniqueId = ((ISchDataObject)WiringDataCable).GetUniqueId();

            DestinationDocument.I_RegisterInDocument(harnessCable);

            return result;
        }
    }
}
