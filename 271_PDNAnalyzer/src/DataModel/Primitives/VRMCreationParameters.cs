/*
 * Holds the input and output networks, nets and components picked for creating a voltage regulator
 * model, including a second ground net and component pair. The setters are internal, so this
 * assembly fills the object and other code reads it through IVRMCreationParameters.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel.Primitives
{
    public class VRMCreationParameters: IVRMCreationParameters
    {
        public INetworkDataModel? InNetwork { get; internal set; }
        public INetworkDataModel? OutNetwork { get; internal set; }

        public INetDataModel? InputNet { get; internal set; }
        public INetDataModel? OutputNet { get; internal set; }
        public INetDataModel? GroundNet { get; internal set; }
        public IComponentDataModel? GroundComponent { get; internal set; }

        public INetDataModel? GroundNet2 { get; internal set; }
        public IComponentDataModel? GroundComponent2 { get; internal set; }

        public IComponentDataModel? SenseComponent { get; internal set; } 
    }
}
