using System.Windows;
using PDNAnalyzer.WPF.ViewModel;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    /// <summary>
    /// Represents a drawable node for a network view model, holding the data and its bounding box for layout and hit-testing.
    /// </summary>
    class NetDrawingNode
    {
        /// <summary>
        /// The network view model associated with this drawing node.
        /// </summary>
        public NetViewModel Data { get; set; }

        /// <summary>
        /// The axis-aligned bounding box of the node, used for layout and interaction.
        /// </summary>
        public Rect BoundingBox { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetDrawingNode"/> class with the specified data
        /// and a bounding box sized using network view model constants.
        /// </summary>
        /// <param name="data">The network view model backing this node.</param>
        public NetDrawingNode(NetViewModel data)
        {
            this.Data = data;
            // The box starts at (0,0) with the minimum net width and the net height. Only its size
            // is meaningful here, and the caller has to set its position.
            this.BoundingBox = new Rect(new Size(NetworkVMConsts.NetMinWidth, NetworkVMConsts.NetHeight));
        }
    }
}
