/*
 * Contract for a drawing object that can be moved, rotated by a TRotationBy90 value about a point,
 * mirrored, grid-aligned and visited.
 */
using Melnotro.Sch.Base.Geometry;
using Rt_Schematic;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ICanvasObject
{
    Point Location { set; get; }
    void MoveBy(int dx, int dy);
    void Rotate(Point centerPoint, TRotationBy90 rotation);
    void Mirror(Point axis);
    void AlignToGrid(int gridSize);
    void Accept(IObjectVisitor visitor);
}
