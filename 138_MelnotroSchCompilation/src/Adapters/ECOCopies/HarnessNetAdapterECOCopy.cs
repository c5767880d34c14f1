/*
 * Copies a harness net adapter under a new Layer3Id and answers every net item query from a
 * supplied IDMObjectsList instead of the wrapped net. All-item lookups index the whole list, while
 * pin lookups and the pin count use only its ePin entries, so a pin index counts pins only.
 */
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;
using TPinElectrical = RT_Workspace.TPinElectrical;

namespace Melnotro.Sch.Compilation.Adapters.ECOCopies
{
    public class HarnessNetAdapterECOCopy : HarnessNetAdapter, INetECOCopy
    {
        private readonly IDMObjectsList overrideItems;

        public HarnessNetAdapterECOCopy(Layer3Id id, HarnessNetAdapter harnessNet, IDMObjectsList overrideItems) : base(id, harnessNet)
        {
            this.overrideItems = overrideItems;
        }

        /// <summary>
        /// The comparison check is given the override items together with the base RemovedItems and
        /// the owner document's project.
        /// </summary>
        public override bool IsValidForComparision() => NetAdapterUtils.IsValidForComparision(this, overrideItems, RemovedItems, OwnerDocument.Project);
        public override INetItem DM_AllNetItems(int argIndex) => overrideItems.Get<NetItemAdapter>(argIndex);
        public override INetItem DM_Pins(int argIndex) => overrideItems.Get<NetItemAdapter>(argIndex, IDMObjectType.ePin);
        public override int DM_AllNetItemCount() => overrideItems.Count();
        public override int DM_PinCount() => overrideItems.Count(IDMObjectType.ePin);
        /// <summary>
        /// Non-pin items are derived as the total minus the pins; for example 7 items of which 4
        /// are pins give 3.
        /// </summary>
        public override int DM_CountOfNonPinItems() => overrideItems.Count() - overrideItems.Count(IDMObjectType.ePin);
        /// <summary>
        /// Electrical type counts are taken over the override items, not the wrapped net's items.
        /// </summary>
        public override int DM_CountOfElectricalType(TPinElectrical argElectric) => NetAdapterUtils.GetCountOfElectricalType(argElectric, overrideItems);
    }
}
