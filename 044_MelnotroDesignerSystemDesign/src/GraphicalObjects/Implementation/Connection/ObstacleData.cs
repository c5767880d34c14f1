/*
 * Obstacle rectangle for routing, with its source drawing item and whether it is walkable
 * horizontally and vertically.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    public class ObstacleData
    {
        public Rect Bounds { get; set; }

        public bool IsWalkableHorizontal { get; set; }

        public bool IsWalkableVertical { get; set; }

        public DrawingDocumentItem Item { get; set; }
    }
}
