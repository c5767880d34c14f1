/*
 * Lays out a power-delivery network diagram as a directed drawing graph. Nets become nodes, and
 * components become edges: series elements link nets along a row, while vertical elements such as
 * batteries, loads and regulators link a power net to a ground net. Run rebuilds the graph from
 * the network model and computes bounding boxes, then shifts everything to the origin and copies
 * positions into the view model's Elements and PdnaConnections. Power trails are placed at
 * vertical offset zero and ground trails at NetMinVerticalGap; nets are widened to fit their
 * vertical elements, then stretched so each vertical element reaches its ground net. The trail
 * finder built during layout is kept and reused for line routing and by the public edit methods,
 * which change only the network model.
 */
using PDNA.DataModel;
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Melnotro.Common;
using static System.Collections.Specialized.BitVector32;


namespace PDNAnalyzer.WPF.Tools.Layout
{
    internal class NetworkLayout
    {
        /// <summary>
        /// Rebuilt from scratch on every Run; nodes carry a NetViewModel and edges carry an
        /// ElementDrawingNode wrapping the element view model.
        /// </summary>
        private NetworkDrawingkGraph networkGraph;
        private NetworkViewModel networkViewModel;
        /// <summary>
        /// Assigned in CalculateLayout after net widths are updated; CreateConnectionLines,
        /// BuildSourceLoadMarkLineIfNecessary and ReplaceNetviewModelInNetwork read it, so they
        /// depend on a Run having reached that point.
        /// </summary>
        private NetworkGraphTrailFinder trailFinder;
        public NetworkLayout(NetworkViewModel networkViewModel)
        {
            this.networkViewModel = networkViewModel;
        }

        /// <summary>
        /// The order is required: layout needs the graph, and UpdateNetworkLayout reads the final
        /// bounding boxes and the trail finder that CalculateLayout creates.
        /// </summary>
        public void Run()
        {
            BuildNetworkDrawingGraph();
            CalculateLayout();
            UpdateNetworkLayout();
        }


        /// <summary>
        /// Copies the laid-out box of a net node into its view model so the view draws it where the
        /// layout put it.
        /// </summary>
        private void UpdateNetViewModelPosition(NetDrawingNode node)
        {
            node.Data.PositionX = node.BoundingBox.X;
            node.Data.PositionY = node.BoundingBox.Y;
            node.Data.Width = node.BoundingBox.Width;
            node.Data.Height = node.BoundingBox.Height;
        }

        /// <summary>
        /// Same copy for a component node; the element view model receives the box of its
        /// ElementDrawingNode.
        /// </summary>
        private void UpdateElementViewModelPosition(ElementDrawingNode node)
        {
            node.Data.PositionX = node.BoundingBox.X;
            node.Data.PositionY = node.BoundingBox.Y;
            node.Data.Width = node.BoundingBox.Width;
            node.Data.Height = node.BoundingBox.Height;
        }

        /// <summary>
        /// Routes one component as orthogonal segments from its current view-model positions, so it
        /// must run after BuildNetworkElements has copied the boxes. If either net view model is
        /// null, an empty list is returned.
        /// </summary>
        private List<ConnectionLine> CreateConnectionLines(NetEdge edge)
        {
            List<ConnectionLine> lines = new List<ConnectionLine>();
            NetViewModel inNetViewModel = edge.InNet.Data;
            NetViewModel outNetViewModel = edge.OutNet.Data;
            Point elementCenter = edge.Data.Data.GetCenterPoint();
            if (inNetViewModel != null && outNetViewModel != null)
            {
                // Both nets share a row, so this is a series connection: a vertical drop at each
                // net's inner end down to the element's centre height, joined by a horizontal
                // segment. For example, with an in-net at X 0 and width 200, and a DefElementWidth
                // of 40, the left drop sits at X 180.
                if (inNetViewModel.PositionY == outNetViewModel.PositionY)
                {
                    double inMargX = inNetViewModel.PositionX + inNetViewModel.Width - NetworkVMConsts.DefElementWidth / 2.0,
                        inMargY = inNetViewModel.PositionY + inNetViewModel.Height / 2.0;

                    double outMargX = outNetViewModel.PositionX + NetworkVMConsts.DefElementWidth / 2.0,
                        outMargY = elementCenter.Y;

                    lines.Add(new ConnectionLine { StartX = inMargX, StartY = inMargY, EndX = inMargX, EndY = outMargY });
                    lines.Add(new ConnectionLine { StartX = outMargX, StartY = inMargY, EndX = outMargX, EndY = outMargY });
                    lines.Add(new ConnectionLine { StartX = inMargX, StartY = outMargY, EndX = outMargX, EndY = outMargY });
                }
                else
                {
                    // Nets on different rows: the trail that holds the out-net is needed to
                    // stagger the routing height. If the out-net lies in no trail, no lines are
                    // drawn.
                    var trail = trailFinder.FindNetDrawingTrail(edge.OutNet);
                    if (trail == null)
                        return lines;
                    int predIndex = trail.IndexOf(edge.OutNet);
                    if (predIndex >= 0)
                    { 
                        // Nets earlier in the trail get a larger offset above the out-net, which
                        // keeps parallel routes apart. In a trail of three nets, index 0 gives 6,
                        // index 1 gives 3 and index 2 gives 0.
                        var gap = 3 * (trail.Count - predIndex - 1);

                        // The element lies left of the out-net: the route climbs from the
                        // out-net's left margin to the staggered height, runs across to the
                        // element's X, joins the element centre, and drops from the element to the
                        // in-net centre height.
                        if (elementCenter.X < outNetViewModel.PositionX)
                        {
                            var outMarg = new Point(outNetViewModel.PositionX + NetworkVMConsts.DefElementWidth / 2.0, outNetViewModel.GetCenterPoint().Y);
                            var predMarg = new Point(elementCenter.X, outNetViewModel.PositionY - gap);

                            lines.Add(new ConnectionLine { StartX = outMarg.X, StartY = outMarg.Y, EndX = outMarg.X, EndY = predMarg.Y });
                            lines.Add(new ConnectionLine { StartX = outMarg.X, StartY = predMarg.Y, EndX = predMarg.X, EndY = predMarg.Y });
                            lines.Add(new ConnectionLine { StartX = elementCenter.X, StartY = elementCenter.Y, EndX = predMarg.X, EndY = predMarg.Y });
                            lines.Add(new ConnectionLine { StartX = elementCenter.X, StartY = elementCenter.Y, EndX = elementCenter.X, EndY = inNetViewModel.GetCenterPoint().Y });
                        }
                        else if (elementCenter.X > outNetViewModel.PositionX + outNetViewModel.Width)
                        {
                            var outMarg = new Point(outNetViewModel.PositionX + outNetViewModel.Width - NetworkVMConsts.DefElementWidth / 2.0, outNetViewModel.GetCenterPoint().Y);
                            var predMarg = new Point(elementCenter.X, outNetViewModel.PositionY - gap);


                            lines.Add(new ConnectionLine { StartX = outMarg.X, StartY = outMarg.Y, EndX = outMarg.X, EndY = predMarg.Y });
                            lines.Add(new ConnectionLine { StartX = outMarg.X, StartY = predMarg.Y, EndX = predMarg.X, EndY = predMarg.Y });
                            lines.Add(new ConnectionLine { StartX = elementCenter.X, StartY = elementCenter.Y, EndX = predMarg.X, EndY = predMarg.Y });
                            lines.Add(new ConnectionLine { StartX = elementCenter.X, StartY = elementCenter.Y, EndX = elementCenter.X, EndY = inNetViewModel.GetCenterPoint().Y });
                        }
                        else
                        {
                            // The element is horizontally within the out-net, so a single vertical
                            // line at the element's X joins the two net centres.
                            var inMarg = new Point(elementCenter.X, inNetViewModel.GetCenterPoint().Y);
                            var outMarg = new Point(elementCenter.X, outNetViewModel.GetCenterPoint().Y);

                            lines.Add(new ConnectionLine { StartX = inMarg.X, StartY = inMarg.Y, EndX = outMarg.X, EndY = outMarg.Y });
                        }
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// When the network has no source pin or no load pin, draws a bare vertical marker where
        /// that element would stand, so the power-to-ground loop still reads as closed. It does
        /// nothing if both pins exist, or if there is no power trail or no ground trail.
        /// </summary>
        private void BuildSourceLoadMarkLineIfNecessary()
        {
            NetworkModel networkModel = networkViewModel.Model;
            CompPinModel pinSrc = networkModel.PinModels.Where(x => networkModel.IsSource(x)).FirstOrDefault();
            CompPinModel pinLoad = networkModel.PinModels.Where(x => networkModel.IsLoad(x)).FirstOrDefault();
            if (pinSrc != null && pinLoad != null)
                return;

            var firstPowerTrail = trailFinder.GetPowerTrails().FirstOrDefault();
            var firstGndTrail = trailFinder.GetGndTrails().FirstOrDefault();
            if (firstPowerTrail == null || firstGndTrail == null)
                return;
            if (pinSrc == null)
            {
                // A missing source is marked at the left margin of the first net of the first
                // power trail, dropping to the top of the first ground trail's first net.
                var virtualSrcNode = firstPowerTrail.FirstOrDefault();
                var gndNode = firstGndTrail.FirstOrDefault();
                if (virtualSrcNode != null && gndNode != null)
                {
                    double inMargX = virtualSrcNode.BoundingBox.X + NetworkVMConsts.DefElementWidth / 2.0,
                        inMargY = virtualSrcNode.BoundingBox.Bottom;

                    double outMargX = inMargX,
                       outMargY = gndNode.BoundingBox.Top;

                    var line = new ConnectionLine { StartX = inMargX, StartY = inMargY, EndX = outMargX, EndY = outMargY };
                    networkViewModel.PdnaConnections.Add(line);
                }
            }
            if (pinLoad == null)
            {
                // A missing load is marked at the right margin of the last net of the first power
                // trail, dropping to the top of the last net of the first ground trail.
                var virtualLoadNode = firstPowerTrail.LastOrDefault();
                var gndNode = firstGndTrail.LastOrDefault();
                if (virtualLoadNode != null && gndNode != null)
                {
                    double inMargX = virtualLoadNode.BoundingBox.Right - NetworkVMConsts.DefElementWidth / 2.0,
                        inMargY = virtualLoadNode.BoundingBox.Bottom;

                    double outMargX = inMargX,
                       outMargY = gndNode.BoundingBox.Top;

                    var line = new ConnectionLine { StartX = inMargX, StartY = inMargY, EndX = outMargX, EndY = outMargY };
                    networkViewModel.PdnaConnections.Add(line);
                }
            }
        }
        private void BuildNetworkConnectionLines()
        {
            // Clearing first keeps repeated runs from accumulating lines; the marker lines are
            // appended after every edge's lines.
            networkViewModel.PdnaConnections.Clear();
            foreach (var node in networkGraph.GetEdges())
            {
                foreach (var line in CreateConnectionLines(node))
                {
                    networkViewModel.PdnaConnections.Add(line);
                }
            }
            BuildSourceLoadMarkLineIfNecessary();
        }

        private void BuildNetworkElements()
        {
            // Net view models are added before component view models, and each item's position is
            // set before SetStateFromModel runs.
            networkViewModel.Elements.Clear();
            foreach (var node in networkGraph.GetNodes())
            {
                UpdateNetViewModelPosition(node);
                node.Data.SetStateFromModel();
                networkViewModel.Elements.Add(node.Data);
            }
            foreach (var edge in networkGraph.GetEdges())
            {
                UpdateElementViewModelPosition(edge.Data);
                edge.Data.Data.SetStateFromModel();
                networkViewModel.Elements.Add(edge.Data.Data);
            }
        }


        private void UpdateNetworkLayout()
        {
            // Rect.Inflate grows both sides, so a content bound of (0,0,500,300) with
            // NetMarginRight 20 and NetMarginTop 40 becomes (-20,-20,540,340). Translating by
            // (20,20) then puts the margin corner at the origin, and the total size becomes 540 by
            // 340.
            Rect bound = NetworkGraphHelper.GetBound(networkGraph);
            bound.Inflate(NetworkVMConsts.NetMarginRight, NetworkVMConsts.NetMarginTop / 2);
            var transform = new TranslateTransform(-bound.X, -bound.Y);
            NetworkGraphHelper.Trasform(networkGraph, transform);
            networkViewModel.TotalHeight = bound.Height;
            networkViewModel.TotalWidth = bound.Width;
            // Elements are rebuilt after the translation, so view-model positions are relative to
            // the padded origin.
            BuildNetworkElements();
            BuildNetworkConnectionLines();
        }

        private bool IsEdgeVertical(NetEdge edge)
        {
            // Anything that is not a series element counts as vertical, meaning it is drawn
            // between a power row and a ground row.
            return !(edge.Data.Data is SeriesElementViewModel);
        }

        private bool IsSourceEdge(NetEdge edge)
        {
            return networkViewModel.Model.IsSource(edge.Data.Data.Model);
        }

        private bool IsSeriesEdge(NetEdge edge)
        {
            return networkViewModel.Model.IsSeries(edge.Data.Data.Model);
        }

        private bool IsLoadEdge(NetEdge edge)
        {
            return networkViewModel.Model.IsLoad(edge.Data.Data.Model);
        }

        /// <summary>
        /// Widens each net to fit the vertical elements hanging on it. Power nets count their
        /// outgoing edges and ground nets their incoming ones, because vertical edges run from the
        /// power node to the ground node. Three elements 40 wide with a GapX of 10 need 140; a net
        /// that is already wider keeps its width.
        /// </summary>
        private void UpdateNetWidthByVerticalElements()
        {

            foreach (var node in networkGraph.GetNodes())
            {
                var verticalEdges = (node.Data.IsPowerNet ? networkGraph.GetOutAdjacentEdges(node) : networkGraph.GetInAdjacentEdges(node)).Where(x => IsEdgeVertical(x));
                var elementsWidth = verticalEdges.Sum(x => x.Data.BoundingBox.Width);
                var gapsWidth = verticalEdges.Count() > 0 ? (verticalEdges.Count() - 1) * NetworkVMConsts.GapX : 0;
                var netBound = node.BoundingBox;
                netBound.Width = Math.Max(node.BoundingBox.Width, elementsWidth + gapsWidth);
                node.BoundingBox = netBound;
            }
        }

        /// <summary>
        /// Lines the nets of one trail up left to right, each starting NetMinGap past the previous
        /// one's right edge. The first node's X and every node's Y are left unchanged. Widths of
        /// 100 and 80 with a gap of 20, starting at X 0, give X 120 for the second node and 220 for
        /// the third.
        /// </summary>
        private void PostionNetTrailPath(NetDrawingTrail path)
        {
            for (int i = 1; i < path.Count; i++)
            {
                var prevNode = path[i - 1];
                var currNode = path[i];
                var bound = currNode.BoundingBox;
                bound.X = prevNode.BoundingBox.X + prevNode.BoundingBox.Width + NetworkVMConsts.NetMinGap;
                currNode.BoundingBox = bound;
            }
        }
        /// <summary>
        /// Stretches the last net of a trail so its right edge reaches netSpaceWidth; a trail
        /// already reaching that far is left alone.
        /// </summary>
        private void ExtentNetTrailToNetSpaceWidth(NetDrawingTrail path, double netSpaceWidth)
        {
            var lastNode = path.Last();
            if (lastNode != null)
            {
                if (lastNode.BoundingBox.X + lastNode.BoundingBox.Width < netSpaceWidth)
                {
                    var box = lastNode.BoundingBox;
                    box.Width = netSpaceWidth - lastNode.BoundingBox.X;
                    lastNode.BoundingBox = box;
                }
            }
        }
        private void CalculateLayout()
        {
            // Widths must be final before the trails are lined up, because positions are derived
            // from widths.
            UpdateNetWidthByVerticalElements();
            trailFinder = new NetworkGraphTrailFinder(networkGraph);
            var powerTrails = trailFinder.GetPowerTrails();

            NetDrawingTrail prevPath = null;
            // Each trail is offset past the previous one's bound. GetBound is read after that
            // trail has itself been translated, so the offsets accumulate across the row.
            foreach (var path in powerTrails)
            {
                PostionNetTrailPath(path);
                var translate = new TranslateTransform(prevPath != null ? prevPath.GetBound().X + prevPath.GetBound().Width + NetworkVMConsts.NetMinGap : 0, 0);
                path.TransformBounds(translate);
                prevPath = path;
            }
            if (powerTrails.Count() > 0)
            {
                // Only the rightmost trail of the row is stretched to NetWidth.
                ExtentNetTrailToNetSpaceWidth(powerTrails.Last(), NetworkVMConsts.NetWidth);
            }

            var gndTrails = trailFinder.GetGndTrails();

            prevPath = null;
            foreach (var path in gndTrails)
            {
                PostionNetTrailPath(path);
                // Ground trails use the same horizontal packing, offset by NetMinVerticalGap to
                // form the second row.
                var translate = new TranslateTransform(prevPath != null ? prevPath.GetBound().X + prevPath.GetBound().Width + NetworkVMConsts.NetMinGap : 0, NetworkVMConsts.NetMinVerticalGap);
                path.TransformBounds(translate);
                prevPath = path;
            }
            if (gndTrails.Count() > 0)
            {
                ExtentNetTrailToNetSpaceWidth(gndTrails.Last(), NetworkVMConsts.NetWidth);
            }

            // Elements are placed relative to the lined-up nets, and then the stretch pass moves
            // nets and elements together.
            PostionElementsViewModels();
            HorizentalStrechAndPushOthers();
        }

        /// <summary>
        /// Applies the same transform to the box of every listed element.
        /// </summary>
        private void TransformNetEdges(IEnumerable<NetEdge> edges, Transform transform)
        {
            foreach (var edge in edges)
            { 
                edge.Data.BoundingBox = transform.TransformBounds(edge.Data.BoundingBox);
            }
        }

        /// <summary>
        /// Starts from an empty Rect at the origin, so the union also spans (0,0). With no edges
        /// the result has zero width, which leaves a net's load group unshifted beyond its right
        /// edge.
        /// </summary>
        private Rect GetEdgesBound(IEnumerable<NetEdge> edges)
        {
            Rect rect = new Rect();
            foreach (var edge in edges) {
                rect = Rect.Union(rect, edge.Data.BoundingBox);
            }
            return rect;
        }

        /// <summary>
        /// Offsets the element's current box. Vertically it is centred in the gap between the
        /// in-net's bottom and the out-net's top: an in-net at top 0 with height 30, an out-net at
        /// top 230 and an element 60 high give 100, leaving 70 on each side. Horizontally, the
        /// first element is not moved, and each later one is shifted to GapX past the previous
        /// element's right edge.
        /// </summary>
        private void PositionVerticalEdge(IEnumerable<NetEdge> existedEdges, NetEdge edge)
        {
            NetEdge lastEdge = existedEdges.LastOrDefault();
            double yCoor = (edge.InNet.BoundingBox.Top + edge.InNet.BoundingBox.Height + edge.OutNet.BoundingBox.Top - edge.Data.BoundingBox.Height) / 2;
            var translate = new TranslateTransform(0, yCoor);
            if (lastEdge != null)
            {
                translate = new TranslateTransform(lastEdge.Data.BoundingBox.X + lastEdge.Data.BoundingBox.Width + NetworkVMConsts.GapX, yCoor);
            }
            edge.Data.BoundingBox = translate.TransformBounds(edge.Data.BoundingBox);
        }

        /// <summary>
        /// Centres a series element in the horizontal gap between its two nets, at the average Y of
        /// the nets. It is shifted up by its height for power nets and down by its height for
        /// ground nets; the offset is added to the element's current box.
        /// </summary>
        private void PostionHorizentalEdge(NetEdge edge)
        {
            double xCoor = (edge.InNet.BoundingBox.X + edge.InNet.BoundingBox.Width + edge.OutNet.BoundingBox.X) / 2;
            double yCoor = (edge.InNet.BoundingBox.Y + edge.OutNet.BoundingBox.Y) / 2;
            Transform translate = new TranslateTransform(xCoor - edge.Data.BoundingBox.Width / 2, yCoor - edge.Data.BoundingBox.Height);
            if (!edge.InNet.Data.IsPowerNet)
            {
                translate = new TranslateTransform(xCoor - edge.Data.BoundingBox.Width / 2, edge.Data.BoundingBox.Height + yCoor);
            }
            edge.Data.BoundingBox = translate.TransformBounds(edge.Data.BoundingBox);
        }

        private IEnumerable<NetEdge> GetRightVerticalEdgesToTransform(NetEdge edge)
        {
            // Vertical elements whose left edge lies strictly right of this element's right edge;
            // these must move when the element widens the row.
            return networkGraph.GetEdges().Where(x => IsEdgeVertical(x) && x.Data.BoundingBox.Left > edge.Data.BoundingBox.Right);
        }

        /// <summary>
        /// Power nets lying right of the element's power net, and ground nets lying right of its
        /// ground net. The continue only skips the ground test, since a node is one kind or the
        /// other.
        /// </summary>
        private IEnumerable<NetDrawingNode> GetRightNetNodesToTransform(NetEdge edge)
        {
            List<NetDrawingNode> nodesToTransform = new List<NetDrawingNode>();
            foreach (var node in networkGraph.GetNodes()) { 
               if (node.Data.IsPowerNet)
                {
                    if (node.BoundingBox.Left > edge.InNet.BoundingBox.Right)
                    {
                        nodesToTransform.Add(node);
                        continue;
                    }
                }
               if (!node.Data.IsPowerNet)
                {
                    if (node.BoundingBox.Left > edge.OutNet.BoundingBox.Right)
                    {
                        nodesToTransform.Add(node);
                    }
                }
            }
            return nodesToTransform;
        }

        private void TranformEdges(IEnumerable<NetEdge> edges, Transform transform)
        {
            foreach (var edge in edges)
            {
                edge.Data.BoundingBox = transform.TransformBounds(edge.Data.BoundingBox);
            }
        }


        private void TranformNodes(IEnumerable<NetDrawingNode> nodes, Transform transform)
        {
            foreach (var node in nodes)
            {
                node.BoundingBox = transform.TransformBounds(node.BoundingBox);
            }
        }

        private bool IsLeftMostEdgeOfNode(NetEdge edge, NetDrawingNode node)
        {
           // True when the node has no vertical out edges, or when this element starts at or left
           // of the leftmost of them.
           var firstOutVert = networkGraph.GetOutAdjacentEdges(node).Where(x => IsEdgeVertical(x)).OrderBy(x => x.Data.BoundingBox.Left);
            if (firstOutVert.Count() == 0)
                return true;
            return edge.Data.BoundingBox.Left <= firstOutVert.First().Data.BoundingBox.Left;
        }

        private bool IsRightMostEdgeOfNode(NetEdge edge, NetDrawingNode node)
        {
            // True when the node has no vertical out edges; otherwise the element's right edge is
            // compared with the smallest right edge among those edges.
            var firstOutVert = networkGraph.GetOutAdjacentEdges(node).Where(x => IsEdgeVertical(x)).OrderBy(x => x.Data.BoundingBox.Right);
            if (firstOutVert.Count() == 0)
                return true;
            return edge.Data.BoundingBox.Right >= firstOutVert.First().Data.BoundingBox.Right;
        }
        /// <summary>
        /// Used when an element starts left of its ground net. The element, every vertical element
        /// to its right and the nets to its right all shift right by the distance to the ground
        /// net's left edge, and the power net grows by the same amount so it still reaches them. An
        /// element at left 300 and a ground net at left 360 give a shift of 60.
        /// </summary>
        private void ExtentPowerRightEnd(NetEdge edge)
        {

            var virtInNet = edge.InNet;
            var outNet = edge.OutNet;
            var translateDist = outNet.BoundingBox.Left - edge.Data.BoundingBox.Left;
            var move = new TranslateTransform(translateDist, 0);
            // The sets of items to move are computed before the element itself moves, so they use
            // its original right edge.
            var edgesToTransForm = GetRightVerticalEdgesToTransform(edge);
            TranformEdges(edgesToTransForm, move);
            TranformNodes(GetRightNetNodesToTransform(edge), move);
            Rect bound = virtInNet.BoundingBox;
            bound.Width += translateDist;
            virtInNet.BoundingBox = bound;
            if (!IsRightMostEdgeOfNode(edge, outNet))
            {
                bound = outNet.BoundingBox;
                bound.Width += translateDist;
                outNet.BoundingBox = bound;
            }
            edge.Data.BoundingBox = move.TransformBounds(edge.Data.BoundingBox);
        }

        /// <summary>
        /// Used when an element sticks out past its ground net: the ground net is widened until its
        /// right edge matches the power net's. A power right of 500 and a ground right of 420 widen
        /// it by 80. Items to the right are pushed only when some ground net lies there, and
        /// elements hanging from the same power net stay put.
        /// </summary>
        private void ExtentGNDRightEnd(NetEdge edge)
        {
            var inNet = edge.InNet;
            var outNet = edge.OutNet;
            var translateDist = inNet.BoundingBox.Right - outNet.BoundingBox.Right;
            var move = new TranslateTransform(translateDist, 0);
            var edgesToTransForm = GetRightVerticalEdgesToTransform(edge).Where(x => x.InNet != edge.InNet);

            if (GetRightNetNodesToTransform(edge).Any(x => !x.Data.IsPowerNet))
            {
                TranformEdges(edgesToTransForm, move);
                TranformNodes(GetRightNetNodesToTransform(edge), move);
            }
            Rect bound = outNet.BoundingBox;
            bound.Width += translateDist;
            outNet.BoundingBox = bound;
        }

        Point RectCenter(Rect rect)
        {
            return new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);
        }
        /// <summary>
        /// Elements starting left of their ground net stretch the power side; elements ending past
        /// it stretch the ground side. The ground side is not stretched when an earlier vertical
        /// element to the left already leads to a ground net that begins past this ground net's
        /// right edge.
        /// </summary>
        private void TryToStrechAndPushByVerticalEdge(NetEdge edge)
        {
            var virtInNetNode = edge.InNet;
            var gndLinkNetNode = edge.OutNet;

            if (virtInNetNode != null && gndLinkNetNode != null)
            {
                if (edge.Data.BoundingBox.Left < gndLinkNetNode.BoundingBox.Left)
                {
                    ExtentPowerRightEnd(edge);
                }
                else if (edge.Data.BoundingBox.Right > gndLinkNetNode.BoundingBox.Right)
                {
                    var other = networkGraph.GetEdges().Where(x => IsEdgeVertical(x) && x.Data.BoundingBox.Right < edge.Data.BoundingBox.Left).Where(x => gndLinkNetNode.BoundingBox.Right < x.OutNet.BoundingBox.Left).FirstOrDefault();
                    if (other == null)
                    {
                        ExtentGNDRightEnd(edge);
                    }
                }

            }
        }

        private void HorizentalStrechAndPushOthers()
        {
            // The ordering is taken by left edge as iteration starts, so elements are processed
            // left to right even though the stretching moves them.
            var verticalEdges = networkGraph.GetEdges().Where(x => IsEdgeVertical(x)).OrderBy(x => x.Data.BoundingBox.Left);
            foreach (var edge in verticalEdges)
            {
                TryToStrechAndPushByVerticalEdge(edge);
            }
            var netNodes = networkGraph.GetNodes();
            foreach (var netNode in netNodes)
            {
                // Nets have moved during stretching, so each series element is re-centred in the
                // gap between its nets. An in-net right at 200 and an out-net left at 260 put its
                // centre at X 230.
                var orderedOutEdges = networkGraph.GetOutAdjacentEdges(netNode).OrderBy(x => x.OutNet.BoundingBox.X);
                foreach (var outEdge in orderedOutEdges)
                {
                    if (IsSeriesEdge(outEdge))
                    {
                        Point center = RectCenter(outEdge.Data.BoundingBox);
                        Transform translate = new TranslateTransform((outEdge.InNet.BoundingBox.Right + outEdge.OutNet.BoundingBox.Left) / 2 - center.X, 0);
                        outEdge.Data.BoundingBox = translate.TransformBounds(outEdge.Data.BoundingBox);
                    }
                }
            }
        }
        /// <summary>
        /// For each net, the outgoing sources and loads are stacked into separate left-to-right
        /// groups, while series elements go into the gap to the next net. Sources are then aligned
        /// to the net's left edge and loads to its right edge. An outgoing element that is neither
        /// source, load nor series keeps its box.
        /// </summary>
        private void PostionElementsViewModels()
        {
            var netNodes = networkGraph.GetNodes();
            foreach (var netNode in netNodes)
            {
                var sourceEdges = new List<NetEdge>();
                var loadEdges = new List<NetEdge>();
                var orderedOutEdges = networkGraph.GetOutAdjacentEdges(netNode).OrderBy(x => x.OutNet.BoundingBox.X);
                foreach (var outEdge in orderedOutEdges)
                {


                    if (IsSourceEdge(outEdge))
                    {
                        PositionVerticalEdge(sourceEdges, outEdge);
                        sourceEdges.Add(outEdge);
                    }
                    else if (IsLoadEdge(outEdge))
                    {
                        PositionVerticalEdge(loadEdges, outEdge);
                        loadEdges.Add(outEdge);
                    }
                    else if (IsSeriesEdge(outEdge))
                    {
                        PostionHorizentalEdge(outEdge);
                    }
                }

                var sourceTransform = new TranslateTransform(netNode.BoundingBox.X, 0);
                var loadWidth = GetEdgesBound(loadEdges);
                // Right-aligns the load group: a net at X 100 and width 400 with a load bound 150
                // wide shifts the loads by 350.
                var loadTransform = new TranslateTransform(netNode.BoundingBox.X + netNode.BoundingBox.Width - loadWidth.Width, 0);
                TransformNetEdges(sourceEdges, sourceTransform);
                TransformNetEdges(loadEdges, loadTransform);
            }
        }

        private bool IsPowerNet(NetObject netObject)
        {
            return (networkViewModel.Model.PowerNets.Contains(netObject));
        }
        /// <summary>
        /// Adds one vertical element as an edge from a power-row node to a ground-row node. It must
        /// run after all series edges exist, because the node is chosen from the current trails.
        /// </summary>
        private void BuildVerticalNetEdge(CompPinModel model)
        {
            ElementViewModel elementViewModel = null;
            NetObject inNet = null;
            NetObject outNet = null;
            if (model is PowerGroundCompPinModel)
            {
                PowerGroundCompPinModel pgModel = (PowerGroundCompPinModel)model;
                inNet = pgModel.PowerNet;
                outNet = pgModel.GroundNet;
            }
            else if (model is VoltageRegulatorModel)
            {
                VoltageRegulatorModel vrModel = (VoltageRegulatorModel)model;
                if (vrModel.InNetwork == networkViewModel.Model)
                {
                    inNet = vrModel.GetLoadIn().Net;
                    outNet = vrModel.GetLoadRef().Net;
                }
                else
                {
                    inNet = vrModel.GetSourceOut().Net;
                    outNet = vrModel.GetSourceRef().Net;
                }
            }
            // A local finder is built over the graph as it stands, including vertical edges added
            // earlier in this pass; it is separate from the field set during layout.
            var trailFinder = new NetworkGraphTrailFinder(networkGraph);
            var totalPowerTrail = trailFinder.GetPowerTrails().SelectMany(x => x).ToList();
            var totalGndTrail = trailFinder.GetGndTrails().SelectMany(x => x).ToList();
            var preDrawingNodes = totalPowerTrail.Where(x => x.Data.Model == inNet).ToList();
            var postDrawingNodes = totalGndTrail.Where(x => x.Data.Model == outNet).ToList();
            // If either net has no drawing node on its row, the element is skipped without an
            // edge. This check comes before the type check, so an unsupported type can be skipped
            // here without throwing.
            if (preDrawingNodes.Count() == 0 || postDrawingNodes.Count() == 0)
                return;

            var inNetDrawingSource = preDrawingNodes.First();
            var outNetDrawingSource = postDrawingNodes.First();
            // When the ground node is not the first net of the flattened ground trails, the last
            // matching power node is used instead of the first.
            if (totalGndTrail.Count() > 1 && totalGndTrail.IndexOf(outNetDrawingSource) > 0)
            {
                inNetDrawingSource = preDrawingNodes.Last();
            }
            if (model is BatterySourceModel)
            {
                elementViewModel = new BatteryViewModel();
            }
            else if (model is CurrentLoadModel)
            {
                elementViewModel = new CurrentLoadViewModel();
            }
            else if (model is ResisterLoadModel)
            {
                elementViewModel = new ResistorViewModel();
            }
            else if (model is LinearVRMModel)
            {
                elementViewModel = new LinearVRMViewModel();
            }
            else if (model is SwitchedModeVRMModel)
            {
                elementViewModel = new SwitchedModeVRMViewModel();
            }
            else if (model is SwitchedModeSenseVRMModel)
            {
                elementViewModel = new SwitchedModeSenseVRMViewModel();
            }
            else
            {
                throw new Exception("Unsupported model type");
            }
            elementViewModel.Network = networkViewModel;
            elementViewModel.Model = model;
            elementViewModel.PreLinkNet = inNetDrawingSource.Data;
            elementViewModel.NextLinkNet = outNetDrawingSource.Data;
            var elementDrawingNode = new ElementDrawingNode(elementViewModel);
            NetEdge edge = new NetEdge(inNetDrawingSource, outNetDrawingSource, elementDrawingNode);
            networkGraph.AddEdge(edge);
        }

        private IEnumerable<CompPinModel> GetAllVerticalElements()
        {
            List<CompPinModel> existingModels = new List<CompPinModel>();
            // Pin models of this network that are neither series nor passive, plus the simulator's
            // regulators whose input or output network is this one.
            existingModels.AddRange(networkViewModel.Model.PinModels.Where(x => !(x is SeriesElementModel) && !(x is PassiveModel)));
            var othermodels = networkViewModel.SimulatorViewModel.Model.VoltageRegulators.Where(x => x.InNetwork == networkViewModel.Model || x.OutNetwork == networkViewModel.Model);
            existingModels.AddRange(othermodels);
            return existingModels;
        }

        /// <summary>
        /// Removes from the network's pin list every component attached to this net node in either
        /// direction, including the series elements that chain it. Regulators are also detached
        /// from this network, with the input side checked first.
        /// </summary>
        private void RemoveDependsPinModelsInNetwork(NetDrawingNode netDrawingNode)
        {
            var outAjs = networkGraph.GetOutAdjacentEdges(netDrawingNode);
            var inAjs = networkGraph.GetInAdjacentEdges(netDrawingNode);
            List<CompPinModel> pinModles = new List<CompPinModel>();
            pinModles.AddRange(outAjs.Select(x => x.Data.Data.Model));
            pinModles.AddRange(inAjs.Select(x => x.Data.Data.Model));
            foreach (var model in pinModles)
            {
                networkViewModel.Model.PinModels.Remove(model);
                if (model is VoltageRegulatorModel)
                {
                    VoltageRegulatorModel vrModel = (VoltageRegulatorModel)model;
                    if (vrModel.InNetwork == networkViewModel.Model)
                    {
                        vrModel.InNetwork = null;
                    }
                    else if (vrModel.OutNetwork == networkViewModel.Model)
                    {
                        vrModel.OutNetwork = null;
                    }
                }
            }
        }


        /// <summary>
        /// The net is dropped from the power or ground list only when exactly one drawing node of
        /// the same kind uses it. A net drawn on several nodes stays listed, and a net with no
        /// model does nothing.
        /// </summary>
        private void RemoveNetInNetwork(NetViewModel netViewModel)
        {
            if (netViewModel.Model == null)
                return;
            var count = networkGraph.GetNodes().Where(x => x.Data.Model == netViewModel.Model && x.Data.IsPowerNet == netViewModel.IsPowerNet).Count();
            if (count == 1)
            {
                if (netViewModel.IsPowerNet)
                {
                    networkViewModel.Model.RemovePowerNet(netViewModel.Model);
                }
                else
                {
                    networkViewModel.Model.RemoveGroundNet(netViewModel.Model);
                }
            }
        }
        /// <summary>
        /// Edits the network model only; the drawing graph is left as it is until the next Run. The
        /// node is matched by view-model reference, and its attached components are removed.
        /// Neighbours in the trail from the last layout are then reconnected with new series
        /// elements before the old net is swapped for the new one.
        /// </summary>
        private void ReplaceNetviewModelInNetwork(NetViewModel netViewModel, NetObject netObject)
        {
            if (netViewModel.Model == netObject)
                return;
            var itemToDelete = networkGraph.GetNodes().FirstOrDefault(x => x.Data == netViewModel);
            if (itemToDelete == null)
                return;
            RemoveDependsPinModelsInNetwork(itemToDelete);
            var trail = trailFinder.FindNetDrawingTrail(itemToDelete);
            if (trail != null)
            {
                var indexInTrail = trail.IndexOf(itemToDelete);
                // In the middle of a trail, a deletion bridges the predecessor directly to the
                // successor, while a replacement inserts the new net between them with two series
                // elements.
                if (indexInTrail > 0 && indexInTrail < trail.Count - 1)
                {
                    var predNode = trail[indexInTrail - 1];
                    var postNode = trail[indexInTrail + 1];
                    if(netObject == null) 
                    {
                        networkViewModel.Model.AddSeriesElementBetween(predNode.Data.Model, postNode.Data.Model);
                    }
                    else 
                    {
                        networkViewModel.Model.AddSeriesElementBetween(predNode.Data.Model, netObject);
                        networkViewModel.Model.AddSeriesElementBetween(netObject, postNode.Data.Model);
                    }
                }
                else if (indexInTrail == 0 && trail.Count > 1 && netObject != null)
                {
                        networkViewModel.Model.AddSeriesElementBetween(netObject, trail[indexInTrail + 1].Data.Model);
                }
                else if (indexInTrail == trail.Count - 1 && trail.Count > 1 && netObject != null)
                {
                        networkViewModel.Model.AddSeriesElementBetween(trail[indexInTrail - 1].Data.Model, netObject);
                }

            }
            RemoveNetInNetwork(netViewModel);
            // The replacement joins the same list, power or ground, as the net it replaces.
            if (netObject != null) 
            {
                if (netViewModel.IsPowerNet)
                {
                    networkViewModel.Model.AddPowerNet(netObject);
                }
                else
                {
                    networkViewModel.Model.AddGroundNet(netObject);
                }
            }
        }

        public void DeleteNetViewModel(NetViewModel netViewModel)
        {
            ReplaceNetviewModelInNetwork(netViewModel, null);
        }

        public void UpdateNetViewModel(NetViewModel netViewModel, NetObject net)
        {
            ReplaceNetviewModelInNetwork(netViewModel, net);
        }

        /// <summary>
        /// Chains a new net onto an existing one with a series element: after puts the existing net
        /// on the input side, otherwise on the output side. The new net is registered with the same
        /// kind as the existing net, and the method returns early only when both nets are null.
        /// </summary>
        public void ExtendNetViewModel(NetViewModel netViewModel, NetObject netObject, bool after = true)
        {
            if(netViewModel.Model == netObject && netObject == null)
                return;
            if (after == true)
            {
                networkViewModel.Model.AddSeriesElementBetween(netViewModel.Model, netObject);
            }
            else
            {
                networkViewModel.Model.AddSeriesElementBetween(netObject, netViewModel.Model);
            }
            if (netViewModel.IsPowerNet)
            {
                networkViewModel.Model.AddPowerNet(netObject);
            }
            else
            {
                networkViewModel.Model.AddGroundNet(netObject);
            }

        }
        private void BuildNetworkDrawingGraph()
        {
            // Power nets are deduplicated; with none, a placeholder net named DefPowerName is
            // added, so the graph always has at least one power node and, through the matching
            // ground branch, one ground node.
            networkGraph = new NetworkDrawingkGraph();
            var powerNets = networkViewModel.Model.PowerNets.Distinct();
            if (powerNets.Count() == 0)
            {
                var pPow = new NetViewModel(new NetObject(NetworkVMConsts.NotDefinedNetObjectID, ""), true, networkViewModel) { Name = NetworkVMConsts.DefPowerName };
                NetDrawingNode node = new NetDrawingNode(pPow);
                networkGraph.AddNode(node);

            }
            else if (powerNets.Count() >= 1)
            {
                foreach (var item in powerNets)
                {
                    var pPow = new NetViewModel(item, true, networkViewModel);
                    NetDrawingNode node = new NetDrawingNode(pPow);
                    networkGraph.AddNode(node);
                }

            }
            var gndNets = networkViewModel.Model.GroundNets.Distinct();
            if (gndNets.Count() == 0)
            {
                var nPow = new NetViewModel(new NetObject(NetworkVMConsts.NotDefinedNetObjectID, ""), false, networkViewModel) { Name = NetworkVMConsts.DefGNDName };
                NetDrawingNode node = new NetDrawingNode(nPow);
                networkGraph.AddNode(node);
            }
            else if (gndNets.Count() >= 1)
            {
                foreach (var item in gndNets)
                {
                    var nPow = new NetViewModel(item, false, networkViewModel);
                    NetDrawingNode node = new NetDrawingNode(nPow);
                    networkGraph.AddNode(node);
                }
            }
            var seriesElements = networkViewModel.Model.PinModels.Where(x => x is SeriesElementModel).Cast<SeriesElementModel>();
            foreach (var elementModel in seriesElements)
            {
                var inNet = elementModel.InTerminal.Net;
                var outNet = elementModel.OutTerminal.Net;
                var inNetViewModel = new NetViewModel(inNet, IsPowerNet(inNet), networkViewModel);
                var outNetViewModel = new NetViewModel(outNet, IsPowerNet(outNet), networkViewModel);
                NetDrawingNode inNetNode = new NetDrawingNode(inNetViewModel);
                NetDrawingNode outNetNode = new NetDrawingNode(outNetViewModel);
                // An existing node for the input net is reused only if no edge leaves it yet, so
                // each node feeds at most one series element, and a net with a second outgoing
                // element gets a fresh node.
                var inNetDrawingSource = networkGraph.GetNodes().Where(x => networkGraph.OutDegree(x) == 0 && x.Data.Model == inNet);
                if (inNetDrawingSource.Count() >= 1)
                {
                    inNetNode = inNetDrawingSource.First();
                }
                // An existing node for the output net is reused only when it has no edges at all;
                // otherwise a fresh node is made, which keeps each trail a simple chain.
                var outNetDrawingSource = networkGraph.GetNodes().Where(x => networkGraph.InDegree(x) == 0 && networkGraph.OutDegree(x) == 0 && x.Data.Model == outNet);
                if (outNetDrawingSource.Count() >= 1)
                {
                    outNetNode = outNetDrawingSource.First();
                }
                var serieElementViewmodel = new SeriesElementViewModel() { Network = networkViewModel, Model = elementModel, PreLinkNet = inNetNode.Data, NextLinkNet = outNetNode.Data };
                var elementDrawingNode = new ElementDrawingNode(serieElementViewmodel);
                NetEdge edge = new NetEdge(inNetNode, outNetNode, elementDrawingNode);
                networkGraph.AddEdge(edge);
            }
            // Vertical elements are added last because BuildVerticalNetEdge locates their nets
            // through the trails formed by the series edges.
            var verticalElements = GetAllVerticalElements();
            foreach (var vertModel in verticalElements)
            {
                BuildVerticalNetEdge(vertModel);
            }
        }


    }
}
