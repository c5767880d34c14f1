/*
 * Computes positions for the simulator's networks as a tree diagram driven by voltage regulators,
 * then writes them back to the view model. Run builds a drawing tree whose edges go from a
 * regulator's input network to its output network, under an unnamed root that is never exported.
 * CalculateInternal lays the tree out bottom-up with children above their parent. CalculateLayout
 * then moves the result to the origin, flips and rotates it so parents sit left of their children,
 * and centers it in the canvas. UpdateSimulatorLayout copies the boxes and connector lines into
 * the view model. GetAllLines reads the tree field, so Run must set it first.
 */
using PDNA.DataModel;
using PDNAnalyzer.WPF.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    internal class TopLevelLayout
    {
        /// <summary>
        /// Set by Run and read by GetAllLines to recognise the root, so it must be assigned before
        /// any lines are generated.
        /// </summary>
        private DrawingTree tree;
        private SimulatorViewModel simulatorViewModel;
        /// <summary>
        /// Holds the networks on the current BuildChildren recursion path; each call removes what
        /// it added, so the set is empty between top-level builds.
        /// </summary>
        private HashSet<NetworkViewModel> buildPath = new HashSet<NetworkViewModel>();
        /// <summary>
        /// Used as the gap between sibling subtrees, twice over as the gap between a parent and its
        /// children, and as the length of each connector stub.
        /// </summary>
        double connectLineLength = 50;
        public TopLevelLayout(SimulatorViewModel simulatorViewModel)
        {
            this.simulatorViewModel = simulatorViewModel;
        }

        private Rect GetBound(IEnumerable<Rect> rects)
        {
            // Aggregate has no seed, so an empty sequence throws; the only caller passes a
            // non-empty child list.
            return rects.Aggregate((Rect x, Rect y) => Rect.Union(x, y));
        }

        private DrawingNode CreateNode(string name)
        {
            // Wraps a new NetworkModel that carries only a name, so the node is not tied to any
            // entry in simulatorViewModel.Networks.
            var networkVm = new NetworkViewModel(simulatorViewModel, new NetworkModel()
            {
                Name = name
            });
            return CreateNode(networkVm);
        }
        private DrawingNode CreateNode(NetworkViewModel networkVM)
        {
            // The rect's width is the view model's Height and its height is its Width; the later
            // transform that swaps axes turns this back into the view model's own width and
            // height.
            return new DrawingNode()
            {
                Data = networkVM,
                BoundingBox = new Rect(0, 0, networkVM.Height, networkVM.Width)
            };
        }
        /// <summary>
        /// Builds a fixed tree of single-letter networks: O holds E, F and N; E holds A and D; D
        /// holds B and C; N holds G and M; M holds H through L.
        /// </summary>
        private DrawingTree BuildTestDrawingTree(SimulatorViewModel simulatorViewModel)
        {
            var tree = new DrawingTree();
            tree.Root = CreateNode("O");

            tree.Root.ChildrenNodes = new List<DrawingNode>();

            var nodeD = CreateNode("D");
            nodeD.ChildrenNodes = new List<DrawingNode>();
            nodeD.ChildrenNodes.Add(CreateNode("B"));
            nodeD.ChildrenNodes.Add(CreateNode("C"));

            var nodeE = CreateNode("E");
            nodeE.ChildrenNodes = new List<DrawingNode>();

            var nodeA = CreateNode("A");
            nodeE.ChildrenNodes.Add(nodeA);
            nodeE.ChildrenNodes.Add(nodeD);

            nodeA.ChildrenNodes = new List<DrawingNode>();

            var nodeM = CreateNode("M");
            nodeM.ChildrenNodes = new List<DrawingNode>();
            nodeM.ChildrenNodes.Add(CreateNode("H"));
            nodeM.ChildrenNodes.Add(CreateNode("I"));
            nodeM.ChildrenNodes.Add(CreateNode("J"));
            nodeM.ChildrenNodes.Add(CreateNode("K"));
            nodeM.ChildrenNodes.Add(CreateNode("L"));

            var nodeG = CreateNode("G");
            var nodeN = CreateNode("N");
            nodeN.ChildrenNodes = new List<DrawingNode>();
            nodeN.ChildrenNodes.Add(nodeG);
            nodeN.ChildrenNodes.Add(nodeM);

            var nodeF = CreateNode("F");
            tree.Root.ChildrenNodes = new List<DrawingNode>();
            tree.Root.ChildrenNodes.Add(nodeE);
            tree.Root.ChildrenNodes.Add(nodeF);
            tree.Root.ChildrenNodes.Add(nodeN);

            return tree;
        }

        private bool IsRootNetwork(NetworkModel network, IEnumerable<VoltageRegulatorModel> vrms)
        {
            // True when the network has a BatterySourceModel pin and no regulator outputs into it.
            return network.PinModels.FirstOrDefault(x => x is BatterySourceModel) != null
                && !vrms.Any(x => x.OutNetwork == network);
        }

        // In this algorithm, the network is directional.
        // Our algorithm: build a graph first, which is a designed by input and output network.
        // Start from the most top level, and recursively build drawing children tree from graph.
        private DrawingTree BuildDrawingTree(SimulatorViewModel simulatorViewModel)
        {
            var tree = new DrawingTree();
            tree.Root = CreateNode("");

            tree.Root.ChildrenNodes = new List<DrawingNode>();
            var simulatorModels = simulatorViewModel.Networks.ToList();
            simulatorModels.Reverse();
            var networkGraph = new DiGraph<NetworkViewModel>(simulatorModels);
            foreach (var vrm in simulatorViewModel.Model.VoltageRegulators)
            {
                var inNetwork = simulatorViewModel.Networks.FirstOrDefault(x => vrm.InNetwork == x.Model);
                var outNetwork = simulatorViewModel.Networks.FirstOrDefault(x => vrm.OutNetwork == x.Model);
                // If either end of a regulator has no view model, no edge is added, so the other
                // network can still become a top-level root.
                if (inNetwork != null && outNetwork != null)
                {
                    networkGraph.AddEdge(inNetwork, outNetwork);
                }
            }

            foreach (var node in networkGraph.GetNodes())
            {
                // Only networks that no regulator feeds start a subtree; a network reached only
                // through a cycle of regulators has no such start, so it gets no drawing node.
                if (networkGraph.InDegree(node) == 0)
                {
                    var drawNode = CreateNode(node);
                    BuildChildren(networkGraph, drawNode);
                    tree.Root.ChildrenNodes.Add(drawNode);
                }
            }

            return tree;
        }

        /// <summary>
        /// Tracks the networks on the current path, so a regulator cycle reachable from a root
        /// stops where it would return to one of them.
        /// </summary>
        private void BuildChildren(DiGraph<NetworkViewModel> networkGraph, DrawingNode node)
        {
            if (node.ChildrenNodes == null)
            {
                node.ChildrenNodes = new List<DrawingNode>();
            }

            // Each adjacent network gets a fresh DrawingNode, so a network reachable along two
            // paths appears once per path, and each copy shares the same view model.
            var transformedNodes = networkGraph.GetAdjacents(node.Data);
            // The network is added before the loop and removed after it, so only ancestors on the
            // current path stop the recursion, not networks in sibling subtrees.
            buildPath.Add(node.Data);
            foreach (var x in transformedNodes)
            {
                if (buildPath.Contains(x))
                {
                    continue;
                }
                var childNode = CreateNode(x);
                node.ChildrenNodes.Add(childNode);
                BuildChildren(networkGraph, childNode);
            }
            buildPath.Remove(node.Data);
        }

        private void TransfromNode(DrawingNode node, Transform transform)
        {
            // Both boxes are moved together so that a node's subtree box stays in step with its
            // own box and with its descendants.
            node.BoundingBox = transform.TransformBounds(node.BoundingBox);
            node.SubtreeBoundingBox = transform.TransformBounds(node.SubtreeBoundingBox);

            if (node.ChildrenNodes != null)
            {
                foreach (var child in node.ChildrenNodes)
                {
                    TransfromNode(child, transform);
                }
            }
        }

        /// <summary>
        /// Internal Calculate.
        /// Draw node one by one from top to bottom, left to right.
        /// </summary>
        private void CalculateInternal(DrawingNode node)
        {
            if (node != null)
            {
                if (node.ChildrenNodes != null)
                {
                    foreach (var childNode in node.ChildrenNodes)
                    {
                        // The child's subtree is laid out fully before it is shifted, so the
                        // translation below moves the finished subtree as one piece.
                        CalculateInternal(childNode);

                        var index = node.ChildrenNodes.IndexOf(childNode);
                        if (index >= 1)
                        {
                            var leftSiblingNode = node.ChildrenNodes[index - 1];
                            // Each child after the first is moved so its subtree starts
                            // connectLineLength to the right of the already shifted left sibling's
                            // subtree, with its own box bottom level with the sibling's box
                            // bottom. For example, a sibling subtree ending at 100 and a child
                            // subtree starting at 0 give an x shift of 150.
                            var transform = new TranslateTransform(leftSiblingNode.SubtreeBoundingBox.Right - childNode.SubtreeBoundingBox.Left + connectLineLength,
                                leftSiblingNode.BoundingBox.Bottom - childNode.BoundingBox.Bottom);
                            TransfromNode(childNode, transform);
                        }
                    }
                }

                if (node.ChildrenNodes != null && node.ChildrenNodes.Count > 0)
                {
                    // Only the children's own boxes decide where the parent goes; their subtree
                    // boxes do not.
                    var childrenBound = GetBound(node.ChildrenNodes.Select(x => x.BoundingBox));

                    // move top level node (which has root node at network list.)
                    var transform = new TranslateTransform(childrenBound.X + childrenBound.Width / 2 - node.BoundingBox.Width / 2, // align top level node's x to children's center x.
                        childrenBound.Bottom + 2 * connectLineLength); // align top level node's y to below children.

                    // The parent box is still at the origin from CreateNode. For example, child
                    // boxes (0,0,100,40) and (150,0,100,40) with a parent 80 wide give a
                    // childrenBound with X 0, width 250 and bottom 40, so the parent moves by (85,
                    // 140).
                    node.BoundingBox = transform.TransformBounds(node.BoundingBox);

                    // The subtree box is the parent's moved box joined with every child's subtree
                    // box; a leaf's subtree box is just its own box.
                    var tempBound = node.BoundingBox;
                    tempBound.Union(GetBound(node.ChildrenNodes.Select(x => x.SubtreeBoundingBox)));
                    node.SubtreeBoundingBox = tempBound;
                }
                else
                {
                    node.SubtreeBoundingBox = node.BoundingBox;
                }
            }
        }

        private Point GetRectCenter(Rect rect)
        {
            return new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);
        }

        private void CalculateLayout(DrawingTree tree, ref Rect targetRect)
        {
            CalculateInternal(tree.Root);

            var nodelist = tree.GetAllNode();
            // Shifts the whole layout so its subtree box starts at (0,0), which keeps the flipped
            // and rotated result in positive coordinates.
            Transform moveTotopLeft = new TranslateTransform(-tree.Root.SubtreeBoundingBox.Left, -tree.Root.SubtreeBoundingBox.Top);
            TransfromNode(tree.Root, moveTotopLeft);

            // Scaling by (1,-1), rotating by -90 and then translating by (H, W), where H and W are
            // the subtree height and width, maps (x, y) to (H - y, W - x). Parents that sat below
            // their children end up to their left, and later siblings end up above earlier ones.
            TransformGroup tg = new TransformGroup();
            tg.Children.Add(new ScaleTransform(1, -1));
            tg.Children.Add(new RotateTransform(-90));
            tg.Children.Add(new TranslateTransform(tree.Root.SubtreeBoundingBox.Height, tree.Root.SubtreeBoundingBox.Width));

            // originRect is the extent of the rotated layout; the union with targetRect, which is
            // the current canvas size, keeps the larger value in each dimension.
            Rect originRect = new Rect(0, 0, tree.Root.SubtreeBoundingBox.Height, tree.Root.SubtreeBoundingBox.Width);
            targetRect.Union(originRect);
            // When the layout is at least as wide as the canvas, 50 is added as a margin; for
            // example, a canvas 800 wide and a layout 1000 wide give a width of 1050. Height works
            // the same way.
            if (targetRect.Width == originRect.Width)
            {
                targetRect.Width += 50;
            }
            if (targetRect.Height == originRect.Height)
            {
                targetRect.Height += 50;
            }

            // This offset centers originRect inside targetRect; it is appended last, so it applies
            // after the rotation.
            var moveVector = GetRectCenter(targetRect) - GetRectCenter(originRect);
            // The extra left shift is the root box's height before rotation, which becomes its
            // width after it; UpdateSimulatorLayout never exports the root, and this shift removes
            // the width its box would take.
            tg.Children.Add(new TranslateTransform(moveVector.X - tree.Root.BoundingBox.Height, moveVector.Y));
            TransfromNode(tree.Root, tg);

            UpdateSimulatorLayout(tree);
        }

        private void UpdateSimulatorLayout(DrawingTree tree)
        {
            // Both collections are cleared first, so each run replaces the previous layout instead
            // of adding to it.
            simulatorViewModel.TestNetworkViewModels.Clear();
            foreach (var node in tree.GetAllNode())
            {
                // The unnamed root is skipped; every other node writes its final box into its view
                // model.
                if (node.Data != null && node != tree.Root)
                {
                    node.Data.Width = node.BoundingBox.Width;
                    node.Data.Height = node.BoundingBox.Height;
                    node.Data.PositionX = node.BoundingBox.Left;
                    node.Data.PositionY = node.BoundingBox.Top;
                    simulatorViewModel.TestNetworkViewModels.Add(node.Data);
                }
            }

            simulatorViewModel.PdnaConnections.Clear();
            foreach (var line in GetAllLines(tree))
            {
                simulatorViewModel.PdnaConnections.Add(new ConnectionLine()
                {
                    StartX = line.Start.X,
                    StartY = line.Start.Y,
                    EndX = line.End.X,
                    EndY = line.End.Y
                });
            }
        }

        private IEnumerable<DrawingLine> GetAllLines(DrawingTree tree)
        {
            List<DrawingLine> alllines = new List<DrawingLine>();
            GetAllLines(alllines, tree.Root);
            return alllines;
        }

        private void GetAllLines(List<DrawingLine> alllines, DrawingNode node)
        {
            if (node != null)
            {
                // Every non-root node gets a stub connectLineLength long, running left from the
                // middle of its left edge; its parent's lines end at the stub's far end.
                var parentCenter = new Point(node.BoundingBox.Left, node.BoundingBox.Top + node.BoundingBox.Height / 2);
                var parentSideCenter = new Point(node.BoundingBox.Left - connectLineLength, node.BoundingBox.Top + node.BoundingBox.Height / 2);
                if (node != tree.Root)
                {
                    alllines.Add(new DrawingLine()
                    {
                        Start = parentCenter,
                        End = parentSideCenter
                    });
                }

                if (node.ChildrenNodes != null)
                {
                    double margin = 5;
                    double linesEffetiveHeight = node.BoundingBox.Height - margin * 2;
                    int numOfChildren = node.ChildrenNodes.Count;

                    // Ports sit on the parent's right edge. A single child uses the vertical
                    // middle; several children are spread evenly from margin above the bottom up
                    // to margin below the top. For example, height 60, margin 5 and three children
                    // give space 25 and ports at Bottom-5, Bottom-30 and Bottom-55, so child 0
                    // gets the lowest port, matching the flipped sibling order.
                    double space = 0;
                    if (numOfChildren > 1)
                    {
                        space = linesEffetiveHeight / (numOfChildren - 1);
                    }
                    for (int i = 0; i < numOfChildren; ++i)
                    {
                        var child = node.ChildrenNodes[i];
                        var childCenter = new Point(node.BoundingBox.Right + connectLineLength, node.BoundingBox.Top + margin + linesEffetiveHeight / 2);
                        if (numOfChildren > 1)
                        {
                            childCenter = new Point(node.BoundingBox.Right + connectLineLength, node.BoundingBox.Bottom - margin - space * i);
                        }
                        var childCenterSide = new Point(node.BoundingBox.Right, childCenter.Y);
                        var childCenterSide2 = new Point(child.BoundingBox.Left - connectLineLength, child.BoundingBox.Top + child.BoundingBox.Height / 2);

                        // Each child gets a horizontal segment out of the parent's right edge and
                        // a second segment from there to the far end of the child's stub; the root
                        // draws neither, so top-level networks show only their own stubs.
                        if (node != tree.Root)
                        {
                            alllines.Add(new DrawingLine()
                            {
                                Start = childCenterSide,
                                End = childCenter
                            });
                            alllines.Add(new DrawingLine()
                            {
                                Start = childCenter,
                                End = childCenterSide2
                            });
                        }

                        GetAllLines(alllines, child);
                    }
                }
            }
        }

        /// <summary>
        /// preform calculation, set new positions for each NetworkViewModel List.
        /// Need to call SimulationViewModel::UpdateAll to update canvas.
        /// </summary>
        internal void Run()
        {
            // Stored in the field because GetAllLines compares nodes against tree.Root.
            tree = BuildDrawingTree(simulatorViewModel);

            // The current total size is the smallest canvas allowed; CalculateLayout can enlarge
            // it through the ref argument.
            Rect targetRect = new Rect(0, 0, simulatorViewModel.TotalWidth, simulatorViewModel.TotalHeight);
            CalculateLayout(tree, ref targetRect);

            // deal with scroolviewer
            simulatorViewModel.TotalWidth = targetRect.Width;
            // Writes back the enlarged size so the scroll area covers the whole layout.
            simulatorViewModel.TotalHeight = targetRect.Height;
        }
    }
}
