// Stands in for DevExpress.Xpf.Charts' 2D XY diagram, its axes and their ranges: the members the SI
// analyzer's chart views call (an axis's whole range set to fixed ends, read back).
namespace DevExpress.Xpf.Charts
{
    public class XYDiagram2D
    {
        public AxisX2D AxisX { get; set; } = new AxisX2D();

        public AxisY2D AxisY { get; set; } = new AxisY2D();
    }

    public abstract class Axis2D
    {
        public Range ActualWholeRange { get; } = new Range();
    }

    public class AxisX2D : Axis2D
    {
    }

    public class AxisY2D : Axis2D
    {
    }

    /// <summary>
    /// An axis range: its ends as set (null while the chart keeps its own).
    /// </summary>
    public class Range
    {
        public object ActualMinValue { get; private set; }

        public object ActualMaxValue { get; private set; }

        public void SetMinMaxValues(object minValue, object maxValue)
        {
            ActualMinValue = minValue;
            ActualMaxValue = maxValue;
        }
    }
}
