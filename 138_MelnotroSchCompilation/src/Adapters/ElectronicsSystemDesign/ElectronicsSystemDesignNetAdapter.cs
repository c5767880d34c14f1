using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Abstract;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign
{
    using global::System.Diagnostics;

    /// <summary>
    /// Net adapters order by id first and use the alphanumeric comparison of the signal name only
    /// when ids are equal.
    /// </summary>
    [DebuggerDisplay("ESD Net Adapter {DM_FullNetName()}")]
    public class ElectronicsSystemDesignNetAdapter : BaseAdapter, IElectronicsSystemDesignNet
    {
        public ElectronicsSystemDesignSignalInfo SignalInfo { get; }
        public ElectronicsSystemDesignDocumentAdapter OwnerDocumentAdapter { get; }

        public IElectronicsSystemDesignNetImplementation Implementation { get; }

        /// <summary>
        /// A new Layer3Id is created per construction, so identity is per adapter, not per signal.
        /// </summary>
        public ElectronicsSystemDesignNetAdapter(ElectronicsSystemDesignSignalInfo signalInfo, ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter, IElectronicsSystemDesignNetImplementation implementation) : base(Layer3Id.Create())
        {
            SignalInfo = signalInfo;
            OwnerDocumentAdapter = ownerDocumentAdapter;
            Implementation = implementation;
        }

        internal override IDMObjectType ObjectType() => IDMObjectType.eNet;

        public static int Compare(ElectronicsSystemDesignNetAdapter net1, ElectronicsSystemDesignNetAdapter net2)
        {
            var compareById = BaseAdapter.Compare(net1, net2);

            if (compareById != 0)
                return compareById;

            return AlphaNumericComparatorFast.CompareStr(net1.DM_FullNetName(), net2.DM_FullNetName());
        }

        public override string DM_LongDescriptorString() => $"Signal {DM_FullNetName()}";
        /// <summary>
        /// Short descriptor, cross-probe string and net name all resolve to the signal name, so
        /// changing DM_FullNetName changes all three.
        /// </summary>
        public override string DM_ShortDescriptorString() => DM_FullNetName();

        public override string DM_PrimaryCrossProbeString() => DM_FullNetName();

        public override IDocument DM_OwnerDocument() => OwnerDocumentAdapter;

        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eEsdSignal;

        public string DM_NetName() => DM_FullNetName();
        public string DM_FullNetName() => SignalInfo.Name;
        public IElectronicsSystemDesignNetImplementation DM_Implementation() => Implementation;
    }
}
