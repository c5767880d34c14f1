/*
 * Caches obstacle data per drawing item. Set overwrites any earlier entry, RemoveFor does nothing
 * for an item without one, and Clear empties the cache; entries change only through these calls.
 */
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    public class PathObstacleDataCache
    {
        private readonly Dictionary<DrawingDocumentItem, ObstacleData[]> cache =
            new Dictionary<DrawingDocumentItem, ObstacleData[]>();

        public void Clear()
        {
            cache.Clear();
        }

        public void Set(DrawingDocumentItem item, ObstacleData[] obstacleData)
        {
            cache[item] = obstacleData;
        }

        public bool TryGet(DrawingDocumentItem item, out ObstacleData[] obstacleData)
        {
            return cache.TryGetValue(item, out obstacleData);
        }

        public void RemoveFor(DrawingDocumentItem item)
        {
            cache.Remove(item);
        }
    }
}
