/*
 * Wraps a layer, possibly null, for display as a via span's start or stop choice, showing "None"
 * and a null Id when no layer is given.
 */
using System;
using Melnotro.LayerStackManager.LayerSchema.DimensionalData;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    public class ViaSpanStartStopLayerViewModel
    {
        #region Constructor

        public ViaSpanStartStopLayerViewModel(ILayer layer)
        {
            Layer = layer;
        }

        #endregion

        #region Properties

        public ILayer Layer { get; }

        public string DisplayName => Layer?.DisplayName ?? "None";

        public Guid? Id => Layer?.Id;

        #endregion
    }
}
