/*
 * Holds the two end points of one straight connector segment.
 */
using System.Windows;

namespace PDNAnalyzer.WPF.Tools.Layout
{
    public class DrawingLine
    {
        public Point Start { get; set; }

        public Point End { get; set; }
    }
}
