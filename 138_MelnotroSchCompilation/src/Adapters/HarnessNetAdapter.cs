/*
 * Presents a harness signal as a net that carries a HarnessSignalContext, and the context supplies
 * the harness type. The net reports global scope but also counts as local, has no net names, has
 * bus width -1 and index -1. Compare orders nets by the base ordering, then the full signal name,
 * then the general net ordering.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class HarnessNetAdapter : NetAdapter
    {
        private readonly HarnessSignalContext signalContext;

        protected HarnessNetAdapter(Layer3Id id, HarnessNetAdapter harnessNet) : base(id, harnessNet)
        {
            // The copy shares the same context reference as the source net, so both report the
            // same harness type.
            signalContext = harnessNet.signalContext;
        }

        public HarnessNetAdapter(Layer3Id id, SignalInfo signal, ISignalOwnerDocumentProvider ownerDocumentProvider,
            HarnessSignalContext signalContext) : base(id, signal, ownerDocumentProvider)
        {
            Index = -1; // Virtual bus doesn't have its own index - each harness in compile chain logs all signals in it
            this.signalContext = signalContext;
        }

        public static int Compare(HarnessNetAdapter harnessNet1, HarnessNetAdapter harnessNet2)
        {
            int res = BaseAdapter.Compare(harnessNet1, harnessNet2);
            if (res != 0)
            {
                return res;
            }

            //order is:
            //1. Signal full name
            //2. ...compare as nets

            res = AlphaNumericComparatorFast.CompareStr(harnessNet1.Signal.FullNameInfo.FullName,
                harnessNet2.Signal.FullNameInfo.FullName);
            if (res != 0)
            {
                return res;
            }

            return NetBaseAdapter.Compare(harnessNet1, harnessNet2);
        }

        public override string DM_LongDescriptorString()
        {
            return "Harness Definition in " + DM_OwnerDocumentName();
        }

        public override TNetScope DM_Scope()
        {
            return TNetScope.eScopeGlobal;
        }

        public override string DM_CalculatedNetName()
        {
            return null;
        }

        public override bool DM_IsLocal()
        {
            return true;
        }

        public override string DM_NetName()
        {
            return null;
        }

        public override string DM_FullNetName()
        {
            return null;
        }

        public override int DM_BusWidth()
        {
            // A width of -1 marks the harness net as having no bus width of its own.
            return -1;
        }

        public override string DM_HarnessType()
        {
            // The harness type comes only from the signal context given at construction.
            return signalContext.HarnessType;
        }
    }
}
