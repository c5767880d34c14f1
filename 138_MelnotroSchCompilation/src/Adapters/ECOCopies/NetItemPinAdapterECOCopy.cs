/*
 * Copies a pin adapter under a new Layer3Id and reports, from DM_Id, the mapped id given to the
 * constructor in place of the wrapped pin's id.
 */
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.ECOCopies
{
    public class NetItemPinAdapterECOCopy : NetItemPinAdapter
    {
        private readonly string mappedId;

        public NetItemPinAdapterECOCopy(Layer3Id id, NetItemPinAdapter netItemPin, string mappedId) : base(id, netItemPin)
        {
            this.mappedId = mappedId;
        }

        public override string DM_Id() => mappedId;
    }
}
