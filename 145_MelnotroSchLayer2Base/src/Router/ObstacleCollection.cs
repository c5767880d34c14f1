using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Layer2Base.Router
{
    /// <summary>
    /// Obstacle representation composed of obstacle counts and connection obstacle counts at x,y points
    /// </summary>
    public sealed class ObstacleCollection
    {
        private readonly Dictionary<Point, int> obstacles;
        private readonly Dictionary<Point, int> connectionObstacles;
        /// <summary>
        /// The connection counts also appear in this map, because AddConnection writes to both
        /// maps.
        /// </summary>
        public Dictionary<Point, int> Obstacles => obstacles;

        /// <summary>
        /// Create a copy of the obstacle collection
        /// </summary>
        /// <param name="obstacle">Obstacle to copy</param>
        public ObstacleCollection(ObstacleCollection obstacle)
        {
            // The copy constructor creates new dictionaries, so changing the copy leaves the
            // source unchanged.
            obstacles = new Dictionary<Point, int>(obstacle.obstacles);
            connectionObstacles = new Dictionary<Point, int>(obstacle.connectionObstacles);
        }

        public ObstacleCollection()
        {
            obstacles = new Dictionary<Point, int>();
            connectionObstacles = new Dictionary<Point, int>();
        }

        /// <summary> Add an obstacle </summary>
        public void Add(int x, int y, int value)
        {
            AddInternal(obstacles, x, y, value);
        }

        /// <summary> Add a connection obstacle </summary>
        public void AddConnection(int x, int y, int value)
        {
            // A connection obstacle also counts as a general obstacle, so Get includes connection
            // obstacles as well.
            AddInternal(obstacles, x, y, value);
            AddInternal(connectionObstacles, x, y, value);
        }

        /// <summary>
        /// Add an obstacle in a map
        /// </summary>
        /// <param name="map">Map to add obstacles</param>
        /// <param name="x">x location</param>
        /// <param name="y">y location</param>
        /// <param name="value">count of obstacles</param>
        private void AddInternal(Dictionary<Point, int> map, int x, int y, int value)
        {
            // A count that reaches zero removes the point from the map, so the map holds only
            // points whose count is positive.
            var location = new Point(x, y);
            if (map.TryGetValue(location, out int currentValue))
            {
                value += currentValue;
                if (value == 0)
                {
                    map.Remove(location);
                    return;
                }

                // A result below zero throws an exception and leaves the stored count unchanged.
                // For example, a stored 1 minus 2 gives -1. A negative value at a point with no
                // entry is stored without any check.
                if (value < 0)
                {
                    throw new ArgumentException($"Value {value} for point ({x},{y}) below zero");
                }
            }

            map[location] = value;
        }

        /// <summary> Remove an obstacle </summary>
        public void Remove(int x, int y, int value)
        {
            AddInternal(obstacles, x, y, -value);
        }

        /// <summary> Remove a connection obstacle </summary>
        public void RemoveConnection(int x, int y, int value)
        {
            AddInternal(obstacles, x, y, -value);
            AddInternal(connectionObstacles, x, y, -value);
        }

        public int Get(int x, int y)
        { 
            // A point with no entry returns 0.
            obstacles.TryGetValue(new Point(x, y), out int value);
            return value;
        }

        public int GetConnection(int x, int y)
        {
            connectionObstacles.TryGetValue(new Point(x, y), out int value);
            return value;
        }

        /// <summary> Removes obstacle for a location </summary>
        public void Reset(int x, int y)
        {
            // Clears both counts for the point no matter how many obstacles had been added there.
            obstacles.Remove(new Point(x, y));
            connectionObstacles.Remove(new Point(x, y));
        }
    }
}
