using System;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// Wraps a drill span's start or stop layer for selection lists; a null layer stands for no layer.
    /// </summary>
    public class DrillSpanStartStopLayerViewModel
    {
        public DrillSpanStartStopLayerViewModel(ILayer layer)
        {
            Layer = layer;
        }

        public ILayer Layer { get; }

        public string DisplayName => Layer?.DisplayName ?? "None";

        public Guid? Id => Layer?.Id;
    }
}
