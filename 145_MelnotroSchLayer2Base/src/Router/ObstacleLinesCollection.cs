using System.Collections.Generic;

namespace Melnotro.Sch.Layer2Base.Router
{
    /// <summary>
    /// Obstacle representation composed of lines perpendicular to the x axis or the y axis.
    /// </summary>
    public sealed class ObstacleLinesCollection
    {
        // Encoding of line: key - {x coordinate of line} -> value - {obstacle count}
        private readonly Dictionary<int, int> lineXObstacles;

        // Encoding of line: key - {y coordinate of line} -> value - {obstacle count}
        private readonly Dictionary<int, int> lineYObstacles;

        public ObstacleLinesCollection()
        {
            lineXObstacles = new Dictionary<int, int>();
            lineYObstacles = new Dictionary<int, int>();
        }

        /// <summary> Add an obstacle of line with the same value for X location </summary>
        public void AddLineX(int x, int value)
        {
            AddLine(lineXObstacles, x, value);
        }

        /// <summary> Get an obstacle at given location for line with the same value for X location </summary>
        /// <returns> Value of obstacle, if exist else 0 </returns>
        public int GetLineX(int x)
        {
            lineXObstacles.TryGetValue(x, out int value);
            return value;
        }

        /// <summary> Get an obstacle at given location for line with the same value for Y location </summary>
        /// <returns> Value of obstacle, if exist else 0 </returns>
        public int GetLineY(int y)
        {
            lineYObstacles.TryGetValue(y, out var value);
            return value;
        }

        /// <summary> Add an obstacle of line with the same value for Y location </summary>
        public void AddLineY(int y, int value)
        {
            AddLine(lineYObstacles, y, value);
        }

        /// <summary>
        /// Add an obstacle to line.
        /// </summary>
        /// <param name="lineObstacles">Map of line containing obstacles</param>
        /// <param name="location">Location on which line is positioned</param>
        /// <param name="value">Count of obstacles to add at given location</param>
        private static void AddLine(Dictionary<int, int> lineObstacles, int location, int value)
        {
            // Unlike the point collection, line counts are never checked for going below zero, so
            // a count such as -1 can be stored.
            if (lineObstacles.TryGetValue(location, out int currentValue))
            {
                value += currentValue;
                // An entry that reaches zero is removed, so a missing key and a count of zero mean
                // the same thing.
                if (value == 0)
                {
                    lineObstacles.Remove(location);
                    return;
                }
            }

            lineObstacles[location] = value;
        }
    }
}
