using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Common
{
    /// <summary>
    /// A layer stack offered for a rule, shown by its name.
    /// </summary>
    public sealed class LayerStackViewModel
    {
        private readonly ILayerStackData layerStack;

        public LayerStackViewModel(ILayerStackData layerStack)
        {
            this.layerStack = layerStack;
        }

        public string Name => layerStack.Name;

        public ILayerStackData GetSourceObject() => layerStack;

        public override string ToString() => Name;
    }
}
