/*
 * Holds the root of a DrawingNode tree and walks it recursively. GetAllNode returns every node in
 * post-order, and GetAllLines returns one connector per parent-child pair. A node whose
 * ChildrenNodes is null is treated as a leaf, and a null Root gives empty results.
 */
using System.Collections.Generic;
using System.Windows;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    internal class DrawingTree
    {
        public DrawingNode Root { get; set; }

        private void PostTranvers(DrawingNode node)
        {
            if (node != null && node.ChildrenNodes != null)
            {
                foreach (var n in node.ChildrenNodes)
                {
                    PostTranvers(n);
                }
            }
        }

        public void PostTranverse()
        {
            PostTranvers(Root);
        }

        private void GetAllNode(List<DrawingNode> list, DrawingNode node)
        {
            if (node != null)
            {
                if (node.ChildrenNodes != null)
                {
                    foreach (var n in node.ChildrenNodes)
                    {
                        GetAllNode(list, n);
                    }
                }
                // The node is added after its children are visited, so descendants come before
                // their ancestor and the root is last.
                list.Add(node);
            }
        }

        public IEnumerable<DrawingNode> GetAllNode()
        {
            List<DrawingNode> nodelist = new List<DrawingNode>();
            GetAllNode(nodelist, Root);
            return nodelist;
        }

        public IEnumerable<DrawingLine> GetAllLines()
        {
            List<DrawingLine> alllines = new List<DrawingLine>();
            // Uses the side-to-side variant, so each line runs from the parent's right-middle to
            // the child's left-middle.
            GetAllLines2(alllines, Root);
            return alllines;
        }

        private void GetAllLines(List<DrawingLine> alllines, DrawingNode node)
        {
            if (node != null && node.ChildrenNodes != null)
            {
                // Connects the bottom-middle of the parent's box to the top-middle of each child's
                // box.
                var parentCenter = new Point(node.BoundingBox.Left + node.BoundingBox.Width / 2.0, node.BoundingBox.Bottom);
                foreach (var child in node.ChildrenNodes)
                {
                    var childCenter = new Point(child.BoundingBox.Left + child.BoundingBox.Width / 2.0, child.BoundingBox.Top);

                    alllines.Add(new DrawingLine()
                    {
                        Start = parentCenter,
                        End = childCenter
                    });

                    GetAllLines(alllines, child);
                }
            }
        }

        private void GetAllLines2(List<DrawingLine> alllines, DrawingNode node)
        {
            if (node != null && node.ChildrenNodes != null)
            {
                // This start point is shared by all of this parent's lines; only the end point
                // changes per child.
                var parentCenter = new Point(node.BoundingBox.Right, node.BoundingBox.Top + node.BoundingBox.Height / 2.0);
                foreach (var child in node.ChildrenNodes)
                {
                    var childCenter = new Point(child.BoundingBox.Left, child.BoundingBox.Top + child.BoundingBox.Height / 2.0);

                    alllines.Add(new DrawingLine()
                    {
                        Start = parentCenter,
                        End = childCenter
                    });

                    GetAllLines2(alllines, child);
                }
            }
        }
    }
}
