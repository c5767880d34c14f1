/*
 * Adds a layout shield for a wiring shield. ReplicateShield builds a new shield through the object
 * factory, stores the wiring shield's unique id as its origin and registers it in the destination
 * document. Execute then copies the wiring data, resets ids and records the wiring-to-layout id
 * pair.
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
    /// Action for creating Harness Shield.
    /// </summary>
    internal class HarnessSynchronizationCreateHarnessShieldData : HarnessSynchronizationHarnessShieldData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HarnessSynchronizationCreateHarnessShieldData(IIdSynchronizer idSynchronizer, ISchDataHarnessShield wiringObject,
            ISchHarnessDocument destinationDocument)
            : base(idSynchronizer, wiringObject, null, destinationDocument)
        {
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            // The layout object starts as null from the constructor and must be set here before
            // the base helpers that read it.
            LayoutObject = ReplicateShield();

            if (LayoutObject is null)
            {
                Logger.Error("Cannot replicate Harness Shield \"{0}\"", ((ISchDataObject)WiringDataShield).GetUniqueId());
                return;
            }

            CopyDataFromWiringToLayout();
            // Ids are reset before registration so the recorded pair holds the final layout id.
            ResetUniqueIdsOnLayoutObject();
            RegisterLayoutUniqueId();

            Message = GetObjectDescription(WiringObject) + " has been added";
        }

        private ISchDataHarnessShieldData ReplicateShield()
        {
            var harnessCable = ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessShield) as ISchHarnessShieldData;
            var result = GetDataObject<ISchDataHarnessShieldData>(harnessCable);
            // This origin id is the wiring-side key of the pair registered later in Execute.
            result.WiringDiagramOriginUniqueId = ((ISchDataObject)WiringDataShield).GetUniqueId();

            DestinationDocument.I_RegisterInDocument(harnessCable);

            return result;
        }
    }
}
