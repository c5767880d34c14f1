/*
 * Adds a layout wire for a wiring wire. CreateWireData creates the wire through the object
 * factory, registers it in the destination document and returns its data view. Execute then copies
 * the wiring data, resets ids and records the wiring-to-layout id pair through the base class.
 */
using System;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

namespace Melnotro.Har.Core.Synchronization.Actions
{
    /// <summary>
    /// Action for creating Harness Wire.
    /// </summary>
    internal class HarnessSynchronizationCreateHarnessWireData : HarnessSynchronizationHarnessWireData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HarnessSynchronizationCreateHarnessWireData(IIdSynchronizer idSynchronizer, ISchDataHarnessWire wiringObject,
            ISchHarnessDocument destinationDocument)
            : base(idSynchronizer, wiringObject, null, destinationDocument)
        {
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            // The constructor passes null as the layout object, so it is assigned here before the
            // base helpers read it.
            LayoutObject = CreateWireData();

            if (LayoutObject is null)
            {
                Logger.Error("Cannot replicate Harness Wire \"{0}\"", ((ISchDataObject)WiringDataWire).GetUniqueId());
                return;
            }

            CopyDataFromWiringToLayout();
            // Ids are reset before registration so the recorded pair uses the final layout id.
            ResetUniqueIdsOnLayoutObject();
            RegisterLayoutUniqueId();

            Message = GetObjectDescription(LayoutObject) + " has been added";
        }

        private ISchDataHarnessWireData CreateWireData()
        {
            var harnessWire = ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessWire) as ISchHarnessWireData;
            // The wire is registered in the document before its data view is returned. This method
            // sets no other fields on it.
            DestinationDocument.I_RegisterInDocument(harnessWire);

            return GetDataObject<ISchDataHarnessWireData>(harnessWire);
        }
    }
}
