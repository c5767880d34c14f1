/*
 * Records freehand strokes as point lists. AddPoint starts a new stroke when none is active and
 * adds it to Lines at once, so an unfinished stroke is already listed. StopDrawingLine ends the
 * stroke and returns null if none was active.
 */
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments
{
    public class CommentFreehandDrawing
    {
        private readonly List<List<Point>> lines = new List<List<Point>>();
        private List<Point> activeLine;

        public IEnumerable<IEnumerable<Point>> Lines => lines;

        public IEnumerable<Point> ActiveLine => activeLine;

        public List<Point> StopDrawingLine()
        {
            var result = activeLine;
            activeLine = null;
            return result;
        }

        public void AddPoint(Point point)
        {
            if (activeLine == null)
            {
                activeLine = new List<Point>();
                lines.Add(activeLine);
            }

            activeLine.Add(point);
        }
    }
}
