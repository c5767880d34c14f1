/*
 * Adds a layout no-connect for a wiring no-connect. ReplicateNoConnect builds a new no-connect
 * through the object factory, records the wiring object's unique id as its origin and registers it
 * in the destination document. Execute then copies the wiring data, resets ids and records the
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
    /// Action for creating Harness NoConnect.
    /// </summary>
    internal class HarnessSynchronizationCreateHarnessNoConnectData : HarnessSynchronizationHarnessNoConnectData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HarnessSynchronizationCreateHarnessNoConnectData(IIdSynchronizer idSynchronizer, ISchDataHarnessNoConnect wiringObject,
            ISchHarnessDocument destinationDocument)
            : base(idSynchronizer, wiringObject, null, destinationDocument)
        {
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            // The constructor passes null as the layout object, so it is assigned here before the
            // base copy and registration helpers read it.
            LayoutObject = ReplicateNoConnect();

            if (LayoutObject is null)
            {
                Logger.Error("Cannot replicate Harness NoConnect \"{0}\"", ((ISchDataObject)WiringDataNoConnect).GetUniqueId());
                return;
            }

            CopyDataFromWiringToLayout();
            // Ids are reset before registration so the recorded pair uses the final layout id.
            ResetUniqueIdsOnLayoutObject();
            RegisterLayoutUniqueId();

            Message = GetObjectDescription(LayoutObject) + " has been added";
        }

        private ISchDataHarnessNoConnectData ReplicateNoConnect()
        {
            var harnessCable = ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessNoConnect) as ISchHarnessNoConnectData;
            var result = GetDataObject<ISchDataHarnessNoConnectData>(harnessCable);
            // This origin id is the wiring-side key of the pair registered later in Execute.
            result.WiringDiagramOriginUniqueId = ((ISchDataObject)WiringDataNoConnect).GetUniqueId();

            DestinationDocument.I_RegisterInDocument(harnessCable);

            return result;
        }
    }
}
