/*
 * Adds a layout twist for a wiring twist. ReplicateTwist creates the twist through the object
 * factory, stores the wiring twist's unique id as its origin and registers it in the destination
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
    /// Action for creating Harness Twist.
    /// </summary>
    internal class HarnessSynchronizationCreateHarnessTwistData : HarnessSynchronizationHarnessTwistData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HarnessSynchronizationCreateHarnessTwistData(IIdSynchronizer idSynchronizer, ISchDataHarnessTwist wiringObject,
            ISchHarnessDocument destinationDocument)
            : base(idSynchronizer, wiringObject, null, destinationDocument)
        {
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            // The layout object starts as null from the constructor and must be assigned here
            // before the base helpers use it.
            LayoutObject = ReplicateTwist();

            if (LayoutObject is null)
            {
                Logger.Error("Cannot replicate Harness Twist \"{0}\"", ((ISchDataObject)WiringDataTwist).GetUniqueId());
                return;
            }

            CopyDataFromWiringToLayout();
            // Ids are reset before registration so the recorded pair holds the final layout id.
            ResetUniqueIdsOnLayoutObject();
            RegisterLayoutUniqueId();

            Message = GetObjectDescription(WiringObject) + " has been added";
        }

        private ISchDataHarnessTwistData ReplicateTwist()
        {
            var harnessCable = ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessTwist) as ISchHarnessTwistData;
            var result = GetDataObject<ISchDataHarnessTwistData>(harnessCable);
            // This origin id is the wiring-side key of the pair registered later in Execute.
            result.WiringDiagramOriginUniqueId = ((ISchDataObject)WiringDataTwist).GetUniqueId();

            DestinationDocument.I_RegisterInDocument(harnessCable);

            return result;
        }
    }
}
