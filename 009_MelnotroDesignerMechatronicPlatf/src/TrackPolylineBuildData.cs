/*
 * Grows a single track polyline by joining connected track segments. The constructor seeds it from
 * one track's two end points, width, net name and layer name. TryToAttachPolyline joins another
 * polyline of the same width and layer whose first or last point lies within a quarter of the
 * width of either end of this one. The shared point is dropped and the rest are inserted at the
 * front or appended in the order that keeps the path continuous. ToTrack then turns the gathered
 * points and properties into a BoardTrack.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Platform
{
    class TrackPolylineBuildData
    {
        List<BoardPoint> points;
        int width;
        string netName;
        string layerName;
        public TrackPolylineBuildData(IPCB_Board board, IPCB_Track firstSegment)
        {
            // A track with no net is labelled "NO_NET" instead of leaving the name null.
            string net = "NO_NET";
            var autid_net = firstSegment.GetState_Net();
            if (autid_net != null) net = autid_net.GetState_Name();

            var layerStack = board.GetState_LayerStack();
            var layerId = firstSegment.GetState_Layer();
			// A missing layer stack or layer object leaves the layer name null; two polylines that
			// both have a null layer still match at the layer check below.
			var layerObj = layerStack?.LayerObject(layerId);
            string layer = layerObj?.GetState_LayerName();
            this.netName = net;
            this.layerName = layer;

            this.points = new List<BoardPoint>(new BoardPoint[] {new BoardPoint(firstSegment.GetState_X1(), firstSegment.GetState_Y1()),
                new BoardPoint(firstSegment.GetState_X2(), firstSegment.GetState_Y2())});
            this.width = firstSegment.GetState_Width();
        }

        public BoardTrack ToTrack()
        {
            return new BoardTrack() { Points = Points.ToArray(), Width = width, NetName = netName, LayerName = layerName };
        }

        private void AddPoints(BoardPoint[] points, bool beginning)
        {
            // InsertRange keeps the array's order, so points placed at the beginning must already
            // end with the point next to the old first point.
            if (beginning) this.points.InsertRange(0, points);
            else this.points.AddRange(points);
        }
        /// <summary>
        /// Returns the other polyline's points minus the point shared with this end, oriented for
        /// AddPoints, or null when neither of its ends touches. For this [A,B] and other [B,C,D] at
        /// the end, the result is [C,D], giving [A,B,C,D]. For other [A,E,F] at the beginning,
        /// [E,F] is reversed to [F,E], giving [F,E,A,B].
        /// </summary>
        private BoardPoint[] GetPointsToAttachForOneEnd(TrackPolylineBuildData other, bool beginning)
        {
            int count = other.points.Count;
            BoardPoint otherFirst = other.points[0];
            BoardPoint otherLast = other.points[count - 1];

            BoardPoint thisEnd;
            if (beginning) thisEnd = points[0];
            else thisEnd = points[points.Count - 1];

            // Integer division: a width of 10 allows 2 units of difference, and widths below 4
            // give a precision of 0.
            int precision = width / 4;  // it is impossible to make rounding exact, so let's accept slightly different points as ont (on quarter of wire-width)

            if (otherFirst.IsCloseTo(thisEnd, precision))
            {
                var res = new BoardPoint[count - 1];
                other.points.CopyTo(1, res, 0, count - 1);
                if (beginning) Array.Reverse(res);
                return res;
            }
            else if (otherLast.IsCloseTo(thisEnd, precision))
            {
                var res = new BoardPoint[count - 1];
                other.points.CopyTo(0, res, 0, res.Length);
                if (!beginning) Array.Reverse(res);
                return res;
            }

            return null;
        }
        /// <summary>
        /// The beginning is tried first, so when the other polyline touches both ends it is
        /// attached at the beginning.
        /// </summary>
        private BoardPoint[] TryGetPointsToAttach(TrackPolylineBuildData segment, out bool beginning)
        {
            var points = GetPointsToAttachForOneEnd(segment, true);
            if (points != null) { beginning = true; return points; }

            points = GetPointsToAttachForOneEnd(segment, false);
            if (points != null) { beginning = false; return points; }

            beginning = false;
            return null;
        }
        public bool TryToAttachPolyline(TrackPolylineBuildData polyline)
        {
            if (polyline.width != this.width) return false;  // can be connected only with same width
            if (polyline.layerName != this.layerName) return false;  // can be connected only on same layer

            bool beginning;
            var points = TryGetPointsToAttach(polyline, out beginning);
            if (points != null)
            {
                AddPoints(points, beginning);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each read returns a new array copy, so callers cannot change the stored list through it.
        /// </summary>
        public BoardPoint[] Points { get => points.ToArray(); }

    }
}
