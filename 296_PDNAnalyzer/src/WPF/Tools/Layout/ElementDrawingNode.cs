using PDNAnalyzer.WPF.ViewModel;
using System.Windows;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    /// <summary>
    /// Represents a drawable node for an element view model, holding the data and its bounding box for layout and hit-testing.
    /// </summary>
    class ElementDrawingNode
    {
        /// <summary>
        /// The element view model associated with this drawing node.
        /// </summary>
        public ElementViewModel Data { get; set; }

        /// <summary>
        /// The axis-aligned bounding box of the element node, used for layout and interaction.
        /// </summary>
        public Rect BoundingBox { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementDrawingNode"/> class with the specified data
        /// and a bounding box sized using network view model constants for default element dimensions.
        /// </summary>
        /// <param name="data">The element view model backing this node.</param>
        public ElementDrawingNode(ElementViewModel data)
        {
            this.Data = data;
            // The box starts at (0,0) with the default element width and height. Only its size is
            // meaningful here, and the caller has to set its position before layout or
            // hit-testing.
            this.BoundingBox = new Rect(new Size(NetworkVMConsts.DefElementWidth, NetworkVMConsts.DefElementHeight));
        }
    }
}
