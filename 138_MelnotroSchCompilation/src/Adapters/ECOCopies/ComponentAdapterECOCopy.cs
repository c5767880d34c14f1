/*
 * Wraps an existing component adapter under a new Layer3Id and answers pin queries from a pin list
 * given to the constructor instead of the wrapped component's pins, while members not overridden
 * here come from the base class.
 */
using System.Collections.Generic;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.ECOCopies
{
    public class ComponentAdapterECOCopy : ComponentAdapter
    {
        private readonly IReadOnlyList<NetItemPinAdapter> overridePins;

        public ComponentAdapterECOCopy(Layer3Id id, ComponentAdapter component, IReadOnlyList<NetItemPinAdapter> overridePins) : base(id, component)
        {
            this.overridePins = overridePins;
        }

        public override INetItem DM_Pins(int index) => overridePins[index];
        public override int DM_PinCount() => overridePins.Count;
        /// <summary>
        /// The all-pin count is delegated to PartAdapterUtils, which receives this copy together
        /// with the override pins.
        /// </summary>
        public override int DM_AllPinCount() => PartAdapterUtils.GetAllPinCount(this, overridePins);
    }
}
