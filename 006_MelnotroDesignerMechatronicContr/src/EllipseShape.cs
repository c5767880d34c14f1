/*
 * A full ellipse given by its center and two axis points. Moving and mirroring it transforms all
 * three points. Its start and end are both MajorAxisPoint, so it behaves as a closed curve.
 */
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Contracts;

[DataContract]
public class EllipseShape : GeometricShape
{
    public override GeometricShapeType ShapeType => GeometricShapeType.Ellipse;
    [DataMember]
    public BoardPoint Center { get; set; }
    [DataMember]
    public BoardPoint MajorAxisPoint { get; set; }
    [DataMember]
    public BoardPoint MinorAxisPoint { get; set; }

    public override void Translate(int tx, int ty)
    {
        Center = BoardPoint.Translate(Center, tx, ty);
        MajorAxisPoint = BoardPoint.Translate(MajorAxisPoint, tx, ty);
        MinorAxisPoint = BoardPoint.Translate(MinorAxisPoint, tx, ty);
    }

    public override void Rotate(BoardPoint origin, double angle)
    {
        throw new System.Exception();
    }

    public override GeometricShape Clone()
    {
        return new EllipseShape()
        {
            Center = this.Center,
            MajorAxisPoint = this.MajorAxisPoint,
            MinorAxisPoint = this.MinorAxisPoint
        };
    }

    /// <summary>
    /// Leaves the shape unchanged, since GetStartPoint and GetEndPoint return the same point either
    /// way.
    /// </summary>
    public override void Reverse()
    {
    }

    public override BoardPoint GetStartPoint()
    {
        return this.MajorAxisPoint;
    }

    public override BoardPoint GetEndPoint()
    {
        return GetStartPoint();
    }

    /// <summary>
    /// Mirrors each point with BoardPoint.MirrorAgainstYAxis and stores the result back.
    /// </summary>
    public override void MirrorAgainstYAxis()
    {
        this.Center = this.Center.MirrorAgainstYAxis();
        this.MajorAxisPoint = MajorAxisPoint.MirrorAgainstYAxis();
        this.MinorAxisPoint = MinorAxisPoint.MirrorAgainstYAxis();
    }
}
