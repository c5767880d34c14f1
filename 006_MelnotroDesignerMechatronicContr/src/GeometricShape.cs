/*
 * Abstract base for board shapes. Each subtype reports its type and supplies cloning, moving,
 * rotating, reversing, endpoint and mirroring operations. The KnownType list lets DataContract
 * serialization restore these subtypes wherever a GeometricShape is declared.
 */
using System.Runtime.Serialization;


namespace Melnotro.Designer.Mechatronic.Contracts
{
    [KnownType(typeof(ArcShape))]
    [KnownType(typeof(SimpleArcShape))]
    [KnownType(typeof(BSplineShape))]
    [KnownType(typeof(CircleShape))]
    [KnownType(typeof(ComplexShape))]
    [KnownType(typeof(EllipseShape))]
    [KnownType(typeof(EllipticalArcShape))]
    [KnownType(typeof(ParabolaShape))]
    [KnownType(typeof(PolylineShape))]
    [DataContract]
    public abstract class GeometricShape
    {
        public abstract GeometricShapeType ShapeType { get; }
        /// <summary>
        /// Has no DataMember attribute, so it is not serialized and reads false after
        /// deserialization.
        /// </summary>
        public bool Preprocessed { get; set; }
        public abstract GeometricShape Clone();

        public abstract void Translate(int tx, int ty);

        public abstract void Rotate(BoardPoint origin, double angle);

        public abstract void Reverse();

        public abstract BoardPoint GetStartPoint();
        public abstract BoardPoint GetEndPoint();
        public abstract void MirrorAgainstYAxis();
    }
}
