namespace PDNAnalyzer.DataModel.Visualization
{
    using System.Collections.Generic;

    using Contracts.DataModel.Enums;

    using PCB;

    /// <summary>
    /// History item.
    /// </summary>
    public class VisualisationViewState
    {
        /// <summary>
        /// LayersState is get-only, so it is created here and callers fill it rather than replace
        /// it.
        /// </summary>
        public VisualisationViewState()
        {
            this.LayersState = new Dictionary<IV7_Layer, bool>();
        }

        /// <summary>
        /// Gets or sets stored display rectangle.
        /// </summary>
        public CoordRect StoredDisplayRect { get; set; }

        /// <summary>
        /// Gets or sets display mode.
        /// </summary>
        public VisualDisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Gets or sets 2D configuration type.
        /// </summary>
        public string ArgConfigType2D { get; set; }

        /// <summary>
        /// Gets or sets value determining whether show 2D heat map.
        /// </summary>
        public bool IsVisibleHeatMap { get; set; }

        /// <summary>
        /// Gets layers state.
        /// </summary>
        public Dictionary<IV7_Layer, bool> LayersState { get; }

        /// <summary>
        /// Gets or sets current layer.
        /// </summary>
        public IV7_Layer CurrentLayer { get; set; }

        /// <summary>
        /// Gets or sets 2D configuration
        /// </summary>
        public string ArgConfig2D { get; set; }

        /// <summary>
        /// Gets or sets 3D configuration type
        /// </summary>
        public string ArgConfigType3D { get; set; }

        /// <summary>
        /// Gets or sets 3D configuration
        /// </summary>
        public string ArgConfig3D { get; set; }
    }
}
