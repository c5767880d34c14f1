/*
 * Turns a sequence of stop points, each with a position and a direction, into a route of
 * horizontal and vertical segments by inserting corner points between each consecutive pair.
 * FindPath runs CalculateNewCornerPoints over the linked list built in the constructor; it asks
 * GetConnectionPoints for the corners of each pair and inserts them before the second point, then
 * the same list is returned inside PathFindResult with false. GetConnectionPoints picks a shape
 * from how the two directions face each other and the points' relative position, builds each
 * corner with GetCornerPoint and drops redundant points. In debug builds the result is checked so
 * that every neighbouring pair shares a horizontal or vertical line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Drawings.ConnectionTraces;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Drawings.ConnectionTraces.Specification;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;

// ReSharper disable once CheckNamespace
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    /// <summary>
    /// No offset calculation. It calculates traces to the given positions and directions, but does not try to be at specific distance from the given positions (does not calculate offset paths)
    /// </summary>
    public class BasicPathFinder : IPathFinder
    {
        /// <summary>
        /// Stop points and, after FindPath, the inserted corners in route order; FindPath changes
        /// it in place.
        /// </summary>
        private LinkedList<CornerPointItem> cornerPointsList;

        /// <summary>
        /// Copies the stop points into a linked list so corners can be inserted between them
        /// without reindexing; the caller's sequence is not modified.
        /// </summary>
        public BasicPathFinder(IEnumerable<CornerPointItem> stopPoints, double directionOffset, double visualPointTolerance)
        {
            DirectionOffset = directionOffset;
            VisualPointTolerance = visualPointTolerance;

            cornerPointsList = new LinkedList<CornerPointItem>(stopPoints);
        }

        public double DirectionOffset { get; }

        public double VisualPointTolerance { get; }

        /// <summary>
        /// Each call runs another pass over the current list, which then includes corners inserted
        /// by earlier calls.
        /// </summary>
        public PathFindResult FindPath()
        {
            CalculateNewCornerPoints();

            return new PathFindResult(false, cornerPointsList);
        }

        private void AssertValidateCornerPointList(string message)
        {
            // Debug.Assert is compiled only into debug builds, so release builds skip the check
            // and its evaluation entirely.
            Debug.Assert(true == ValidateCornerPointList(), $"{message}: Point doesn't based on orthogonal line");
        }

        private void CalculateLineSegments()
        {
            CalculateNewCornerPoints();
        }

        private void CalculateNewCornerPointBetweenTwoPoints(LinkedListNode<CornerPointItem> currentNode, LinkedListNode<CornerPointItem> nextNode)
        {
            Point currentPosition = currentNode.Value.Position;
            Vector currentDirection = currentNode.Value.Direction;
            Point nextPosition = nextNode.Value.Position;
            Vector nextDirection = nextNode.Value.Direction;

            // With both offsets 0, positionStep1 and positionStep2 equal the two positions.
            double currentOffset = 0;
            double nextOffset = 0;
            Point positionStep1 = new Point(currentPosition.X + currentDirection.X * currentOffset, currentPosition.Y + currentDirection.Y * currentOffset);
            Point positionStep2 = new Point(nextPosition.X + nextDirection.X * nextOffset, nextPosition.Y + nextDirection.Y * nextOffset);

            // Differences below VisualPointTolerance count as 0, so nearly aligned points are
            // treated as aligned.
            var pointsX = nextPosition.X - currentPosition.X;
            var pointsY = nextPosition.Y - currentPosition.Y;

            if (Math.Abs(pointsX) < VisualPointTolerance)
            {
                pointsX = 0;
            }

            if (Math.Abs(pointsY) < VisualPointTolerance)
            {
                pointsY = 0;
            }

            // if current and next positions are not oriented of directions or does not fit to draw a line between beacon points
            if (positionStep1.IsOnOrthogonalLine(positionStep2, VisualPointTolerance) && 
                currentPosition.IsOnOrthogonalLine(nextPosition, VisualPointTolerance) &&
                !(currentDirection.X * nextDirection.X < 0 && currentDirection.X * pointsX < 0 || nextDirection.Y * currentDirection.Y < 0 && currentDirection.Y * pointsY < 0))
            {
                // A straight segment is enough when the points share a line and the directions do
                // not oppose on an axis with the current one pointing away from the next point.
                // For current (1,0), next (-1,0) and the next point to the left, both products are
                // negative, so no return happens and a detour is built.
                return;
            }

            Point[] points = GetConnectionPoints(currentPosition, nextPosition, currentDirection, nextDirection, currentOffset, nextOffset, VisualPointTolerance);

            foreach (Point resultPoint in points)
            {
                // Corners within 1 unit of the next position are dropped, and inserting each
                // before nextNode keeps them in returned order.
                if (!nextPosition.IsNearby(resultPoint, 1))
                {
                    cornerPointsList.AddBefore(nextNode, new CornerPointItem{ Position = resultPoint});
                }
            }
        }

        /// <summary>
        /// Inserted nodes sit between node and next and the loop advances to next itself, so new
        /// corners are never treated as stop points in this pass.
        /// </summary>
        private void CalculateNewCornerPoints()
        {
            LinkedListNode<CornerPointItem> node = cornerPointsList.First;
            while (node?.Next != null)
            {
                LinkedListNode<CornerPointItem> next = node.Next;

                CalculateNewCornerPointBetweenTwoPoints(node, next);
                node = next;
            }

            AssertValidateCornerPointList($"{nameof(CalculateLineSegments)}");
        }

        /// <summary>
        /// Returns only the corners between point1 and point2; the endpoints sit in resultPoints
        /// for filtering but are never returned.
        /// </summary>
        private Point[] GetConnectionPoints(Point point1, Point point2, Vector point1Direction, Vector point2Direction, double offset1, double offset2, double tolerance)
        {
            var pointsX = point2.X - point1.X;
            var pointsY = point2.Y - point1.Y;

            if (Math.Abs(pointsX) < VisualPointTolerance)
            {
                pointsX = 0;
            }

            if (Math.Abs(pointsY) < VisualPointTolerance)
            {
                pointsY = 0;
            }

            Point[] resultPoints = null;

            // The first point and the second point are located in the direction(s) of a direction vector
            // ________________________       _____ 2
            //              1            or       |
            //             /\                     |
            if (point1Direction.X * pointsX > 0 && 
                point2Direction.X * pointsX < 0 || 
                point1Direction.Y * pointsY > 0 && 
                point2Direction.Y * pointsY < 0)
            {
                (double X, double Y) middle = ((point1.X + point2.X) / 2, (point1.Y + point2.Y) / 2);

                // Each direction faces the other point on one axis, so both corners lie on the
                // perpendicular through the midpoint: point1 (0,0) facing (1,0) and point2 (10,6)
                // facing (-1,0) give middle (5,3) and corners (5,0) and (5,6).
                Point middlePoint1 = GetCornerPoint(point1, middle.X, middle.Y, point1Direction, tolerance);
                Point middlePoint2 = GetCornerPoint(point2, middle.X, middle.Y, point2Direction, tolerance);

                resultPoints = new[] { point1, middlePoint1, middlePoint2, point2 };
            }
            // 1 ______________                         2
            // |                     or                 |
            // |              2                         |__________________
            // |_____________/                          1
            else if (point1Direction.IsHorizontal(tolerance) && 
                     point2Direction.IsVertical(tolerance) && 
                     point1Direction.X * pointsX > 0 && 
                     point2Direction.Y * pointsY < 0 || 
                     point1Direction.IsVertical(tolerance) && 
                     point2Direction.IsHorizontal(tolerance) && 
                     point1Direction.Y * pointsY > 0 && 
                     point2Direction.X * pointsX < 0)
            {
                (double X, double Y) middle = (point2.X, point2.Y);

                // One corner suffices, reached from point1 along its own direction up to point2's
                // line, so a horizontal point1 gives (point2.X, point1.Y).
                Point middlePoint = GetCornerPoint(point1, middle.X, middle.Y, point1Direction, tolerance);

                resultPoints = new[] { point1, middlePoint, point2 };
            }
            // 1 ______________
            //                |                 or              1 ______________
            //              2                                            |  _______ 2
            //_______________|
            else if (point1Direction.IsZero(double.Epsilon) ||
                     point2Direction.IsZero(double.Epsilon))
            {
                // With the zero offsets passed by CalculateNewCornerPointBetweenTwoPoints the
                // shifted points equal the originals; the single corner is taken from the point
                // that has a direction, heading toward the other.
                Point shifted1 = new Point(point1.X + point1Direction.X * offset1, point1.Y + point1Direction.Y * offset1);
                Point shifted2 = new Point(point2.X + point2Direction.X * offset2, point2.Y + point2Direction.Y * offset2);

                Point shiftedMiddlePoint = new Point(0, 0);
                if (point1Direction.IsZero(double.Epsilon))
                {
                    shiftedMiddlePoint = GetCornerPoint(shifted2, shifted1.X, shifted1.Y, point2Direction, tolerance);
                }
                else
                {
                    shiftedMiddlePoint = GetCornerPoint(shifted1, shifted2.X, shifted2.Y, point1Direction, tolerance);
                }

                resultPoints = new[] { point1, shifted1, shiftedMiddlePoint, shifted2, point2 };
            }
            // 2                          2
            // |                          |
            // |       /\         or      |       /
            // 1      /  \                1      /
            //       /    \                     /
            //      /      \                   /
            else if (point1Direction.X * point2Direction.X < 0 ||
                     point1Direction.Y * point2Direction.Y < 0)
            {
                Point shifted1 = new Point(point1.X + point1Direction.X * offset1, point1.Y + point1Direction.Y * offset1);
                Point shifted2 = new Point(point2.X + point2Direction.X * offset2, point2.Y + point2Direction.Y * offset2);

                // Perpendicular to point1's direction, with each component's sign flipped where
                // needed so the sideways step heads toward point2's side.
                Vector verticalVector = new Vector(point1Direction.Y, -point1Direction.X);
                if (pointsX * verticalVector.X < 0)
                {
                    verticalVector.X = -verticalVector.X;
                }

                if (pointsY * verticalVector.Y < 0)
                {
                    verticalVector.Y = -verticalVector.Y;
                }

                Point shiftedStep1 = new Point(shifted1.X + verticalVector.X * offset1, shifted1.Y + verticalVector.Y * offset1);
                Point shiftedStep2 = new Point(shifted2.X + verticalVector.X * offset2, shifted2.Y + verticalVector.Y * offset2);

                Point shiftedMiddlePoint = GetCornerPoint(shiftedStep1, shiftedStep2.X, shiftedStep2.Y, verticalVector, tolerance);

                resultPoints = new[]
                {
                    point1, shifted1, shiftedStep1, shiftedMiddlePoint, shiftedStep2, shifted2, point2
                };
            }
            // 1 ____________
            //               \
            //                \
            //________________2
            else
            {
                Point shifted1 = new Point(point1.X + point1Direction.X * offset1, point1.Y + point1Direction.Y * offset1);
                Point shifted2 = new Point(point2.X + point2Direction.X * offset2, point2.Y + point2Direction.Y * offset2);
            
                // Falls back to two corners through the midpoint of the shifted points, each
                // reached along its own point's direction.
                var middleX = (shifted1.X + shifted2.X) / 2;
                var middleY = (shifted1.Y + shifted2.Y) / 2;

                Point shiftedMiddle1 = GetCornerPoint(shifted1, middleX, middleY, point1Direction, tolerance);
                Point shiftedMiddle2 = GetCornerPoint(shifted2, middleX, middleY, point2Direction, tolerance);

                var shiftedMiddle = new Point(middleX, middleY);

                resultPoints = new[] { point1, shifted1, shiftedMiddle1, shiftedMiddle, shiftedMiddle2, shifted2, point2 };
            }

            // Keeps an inner candidate only when it is farther than tolerance from the last kept
            // point and from the next candidate and does not lie strictly between them on one
            // line; comparing with the last kept point lets a run of dropped points collapse into
            // one segment.
            var resultList = new List<Point>();
            var previousPoint = resultPoints[0];

            for (int i = 1; i < resultPoints.Length - 1; ++i)
            {
                var currentPoint = resultPoints[i];
                var nextPoint = resultPoints[i + 1];
                if (!currentPoint.IsNearby(previousPoint, tolerance) &&
                    !currentPoint.IsNearby(nextPoint, tolerance) &&
                    !IsPointBetweenTwoPoints(currentPoint, previousPoint, nextPoint))
                {
                    resultList.Add(currentPoint);
                    previousPoint = currentPoint;
                }
            }

            return resultList.ToArray();
        }

        /// <summary>
        /// Picks the corner of an L from point to (toX, toY): if pointDirection faces the target on
        /// its own axis that axis goes first, if it faces away the other axis goes first, and a
        /// zero direction takes the axis with the larger difference. From (0,0) to (8,3), direction
        /// (1,0) gives (8,0), direction (-1,0) gives (0,3), and a zero direction gives (8,0);
        /// direction (1,0) with the target straight above returns the target itself.
        /// </summary>
        private Point GetCornerPoint(Point point, double toX, double toY, Vector pointDirection, double tolerance)
        {
            var pointsX = toX - point.X;
            var pointsY = toY - point.Y;
            Vector direction = pointDirection;

            if (Math.Abs(pointsX) < VisualPointTolerance)
            {
                pointsX = 0;
            }

            if (Math.Abs(pointsY) < VisualPointTolerance)
            {
                pointsY = 0;
            }

            if (Math.Abs(direction.X) < VisualPointTolerance)
            {
                direction.X = 0;
            }

            if (Math.Abs(direction.Y) < VisualPointTolerance)
            {
                direction.Y = 0;
            }

            if (pointDirection.X == 0 && pointDirection.Y == 0)
            {
                if (Math.Abs(pointsX) > Math.Abs(pointsY))
                {
                    return new Point(toX, point.Y);
                }

                return new Point(point.X, toY);
            }
            
            if (pointDirection.X * pointsX > 0)
            {
                return new Point(toX, point.Y);
            }
            
            if (pointDirection.Y * pointsY > 0)
            {
                return new Point(point.X, toY);
            }
            
            if (pointDirection.X * pointsX < 0)
            {
                return new Point(point.X, toY);
            }
            
            if (pointDirection.Y * pointsY < 0)
            {
                return new Point(toX, point.Y);
            }

            return new Point(toX, toY);
        }

        /// <summary>
        /// True only when all three points share one horizontal or one vertical line within
        /// tolerance and point lies strictly between the other two along it; a point at either end
        /// does not count.
        /// </summary>
        private bool IsPointBetweenTwoPoints(Point point, Point point1, Point point2)
        {
            if (point.IsOnHorizonalLine(point1, VisualPointTolerance) &&
                point.IsOnHorizonalLine(point2, VisualPointTolerance) &&
                point1.IsOnHorizonalLine(point2, VisualPointTolerance))
            {
                if (point1.X < point.X && point2.X > point.X || point1.X > point.X && point2.X < point.X)
                {
                    return true;
                }
            }

            if (point1.IsOnVerticalLine(point, VisualPointTolerance) &&
                point.IsOnVerticalLine(point2, VisualPointTolerance) && 
                point1.IsOnVerticalLine(point2, VisualPointTolerance))
            {
                if (point1.Y < point.Y && point2.Y > point.Y || point1.Y > point.Y && point2.Y < point.Y)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// False as soon as any neighbouring pair does not share a horizontal or vertical line; an
        /// empty or one-item list passes.
        /// </summary>
        private bool ValidateCornerPointList()
        {
            LinkedListNode<CornerPointItem> node = cornerPointsList.First;

            while (node?.Next != null)
            {
                LinkedListNode<CornerPointItem> next = node.Next;

                if (!node.Value.Position.IsOnOrthogonalLine(next.Value.Position, VisualPointTolerance))
                {
                    return false;
                }

                node = next;
            }

            return true;
        }
    }
}
