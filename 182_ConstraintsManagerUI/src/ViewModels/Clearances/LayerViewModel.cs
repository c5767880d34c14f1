using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Clearances
{
    /// <summary>
    /// A layer a clearance can be given for: a signal layer of the board or one of the predefined
    /// layer groups (all, inner, outer layers). The groups sort before the signal layers, which
    /// sort in stack order.
    /// </summary>
    public sealed class LayerViewModel : ViewModelBase
    {
        private readonly ILayerData layer;

        public LayerViewModel(ILayerData layer, IMessenger messenger, IUndoManager undoManager)
            : base(messenger, undoManager)
        {
            this.layer = layer;
        }

        public string Name => layer.LayerName;

        public LayerType LayerType => layer.LayerType;

        public bool IsPredefined => layer.LayerType is LayerType.AllLayers or LayerType.InnerLayers or LayerType.OuterLayers;

        public int SortValue => IsPredefined ? 0 : layer.Order;

        public ILayerData GetSourceObject() => layer;

        public override string ToString() => Name;
    }
}
