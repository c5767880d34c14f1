using RT_PCB;

namespace PCB
{
    /// <summary>
    /// One segment of a polygon or region outline as a reference object (TPolySegment's fields as
    /// properties): a line to (Vx, Vy), or an arc about (Cx, Cy) from Angle1 to Angle2.
    /// </summary>
    public class PolySegment
    {
        public PolySegment()
        {
        }

        public PolySegment(TPolySegment segment)
        {
            Kind = segment.Kind;
            Vx = segment.vx;
            Vy = segment.vy;
            Cx = segment.cx;
            Cy = segment.cy;
            Radius = segment.Radius;
            Angle1 = segment.Angle1;
            Angle2 = segment.Angle2;
        }

        public TPolySegmentType Kind { get; set; }
        public int Vx { get; set; }
        public int Vy { get; set; }
        public int Cx { get; set; }
        public int Cy { get; set; }
        public int Radius { get; set; }
        public double Angle1 { get; set; }
        public double Angle2 { get; set; }

        public TPolySegmentType GetKind() => Kind;

        public static implicit operator PolySegment(TPolySegment segment) => new PolySegment(segment);

        public static implicit operator TPolySegment(PolySegment segment) => new TPolySegment
        {
            Kind = segment.Kind,
            vx = segment.Vx,
            vy = segment.Vy,
            cx = segment.Cx,
            cy = segment.Cy,
            Radius = segment.Radius,
            Angle1 = segment.Angle1,
            Angle2 = segment.Angle2,
        };
    }
}
