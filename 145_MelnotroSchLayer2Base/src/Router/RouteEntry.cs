/*
 * Holds one route request from a source point to a destination point, with their orientations. It
 * can be tied to a connection and to lists of connected pin and object ids, and it answers which
 * way the destination lies from the source.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Layer2Base.Router
{
    public struct RouteEntry
    {
        public Point SrcLocation { get; }
        public Orientations SrcOrientation { get; }
        public ILayer2Connection Connection { get; }
        public Point DestLocation { get; }
        public Orientations DestOrientation { get; }
        public List<Layer2Id> ConnectedPins { get; }
        public List<Layer2Id> ConnectedObjects { get; }
        public bool IsNewItem { get; }

        /// <summary>
        /// The short form leaves Connection null, creates two empty id lists and marks the entry as
        /// not new.
        /// </summary>
        public RouteEntry(Point srcLocation, Orientations srcOrientation, Point destLocation, Orientations destOrientation)
            : this(srcLocation, srcOrientation, null, destLocation, destOrientation, new List<Layer2Id>(), new List<Layer2Id>(), false)
        {
            SrcLocation = srcLocation;
            SrcOrientation = srcOrientation;
            DestLocation = destLocation;
            DestOrientation = destOrientation;
        }

        public RouteEntry(Point srcLocation, Orientations srcOrientation, ILayer2Connection connection,
            Point destLocation, Orientations destOrientation, List<Layer2Id> connectedPins, List<Layer2Id> connectedObjects, bool isNewItem)
        {
            SrcLocation = srcLocation;
            SrcOrientation = srcOrientation;
            Connection = connection;
            DestLocation = destLocation;
            DestOrientation = destOrientation;
            ConnectedPins = connectedPins;
            ConnectedObjects = connectedObjects;
            IsNewItem = isNewItem;
        }

        #region Direction

        public bool RouteRight()
        {
            return SrcLocation.X < DestLocation.X;
        }

        /// <summary>
        /// Ties count as left: with source X 5 and destination X 5, RouteRight is false, so
        /// RouteLeft is true.
        /// </summary>
        public bool RouteLeft()
        {
            return !RouteRight();
        }

        public bool RouteTop()
        {
            return SrcLocation.Y < DestLocation.Y;
        }

        /// <summary>
        /// Top means the destination has the larger Y, and equal Y counts as bottom: with source Y
        /// 2 and destination Y 7, RouteTop is true.
        /// </summary>
        public bool RouteBottom()
        {
            return !RouteTop();
        }

        #endregion
    }
}
