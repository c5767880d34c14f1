/*
 * Adds a layout splice for a wiring splice. ReplicateSplice creates the splice through the object
 * factory, stores the wiring splice's unique id as its origin and registers the splice in the
 * destination document. Execute then copies the wiring data, resets ids and records the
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
    /// Action for creating Harness Splice.
    /// </summary>
    internal class HarnessSynchronizationCreateHarnessSpliceData : HarnessSynchronizationHarnessSpliceData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HarnessSynchronizationCreateHarnessSpliceData(IIdSynchronizer idSynchronizer, ISchDataHarnessSplice wiringObject,
            ISchHarnessDocument destinationDocument)
            : base(idSynchronizer, wiringObject, null, destinationDocument)
        {
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            // The constructor passes null for the layout object, so it is assigned here before any
            // base helper reads it.
            LayoutObject = ReplicateSplice();

            if (LayoutObject is null)
            {
                Logger.Error("Cannot replicate Harness Splice \"{0}\"", ((ISchDataObject)WiringDataSplice).GetUniqueId());
                return;
            }

            CopyDataFromWiringToLayout();
            // Ids are reset before registration so the recorded pair uses the final layout id.
            ResetUniqueIdsOnLayoutObject();
            RegisterLayoutUniqueId();

            Message = GetObjectDescription(LayoutObject) + " has been added";
        }

        private ISchDataHarnessSpliceData ReplicateSplice()
        {
            var harnessSplice = ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessSplice) as ISchHarnessSpliceData;
            var result = GetDataObject<ISchDataHarnessSpliceData>(harnessSplice);
            // This origin id becomes the wiring-side key when the id pair is registered.
            result.WiringDiagramOriginUniqueId = ((ISchDataObject)WiringDataSplice).GetUniqueId();

            DestinationDocument.I_RegisterInDocument(harnessSplice);

            return result;
        }
    }
}
