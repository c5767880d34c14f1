/*
 * Holds the start and end coordinates of one line, without behaviour.
 */
namespace PDNAnalyzer.WPF.ViewModel
{
    public class ConnectionLine
    {
        public double StartX { get; set; }
        public double StartY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }
    }
}
