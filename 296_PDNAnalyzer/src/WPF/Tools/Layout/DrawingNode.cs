using PDNAnalyzer.WPF.ViewModel;
using System.Collections.Generic;
using System.Windows;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    /// <summary>
    /// One network box in the layout tree. Children are the networks its regulators feed, and a
    /// null child list counts as a leaf.
    /// </summary>
    internal class DrawingNode
    {
        public NetworkViewModel Data { get; set; }

        /// <summary>
        /// The bounding box to the PDN network self, not inheriting its children bounding box.
        /// </summary>
        public Rect BoundingBox { get; set; }

        public List<DrawingNode> ChildrenNodes { get; set; }

        /// <summary>
        /// The bounding box to the PDN network and its children's network.
        /// </summary>
        public Rect SubtreeBoundingBox { get; set; }
    }
}
