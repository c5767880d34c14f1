using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

/// <summary>
/// This class represents an object that is used to collapse a CompileMask element in the editor.
/// </summary>
public class CompileMaskCollapsed : SchematicDataObject
{
    /// <summary>
    /// CompileMask Bounding Box
    /// </summary>
    private readonly Box2 boundingBox;

    /// <summary>
    /// The box is readonly and has no move or rotate methods, so it stays fixed at the value given
    /// when the object was constructed.
    /// </summary>
    public CompileMaskCollapsed(Layer2Id id, Box2 boundingBox)
        : base(id)
    {
        this.boundingBox = boundingBox;
    }

    public CompileMaskCollapsed(CompileMaskCollapsed compileMaskCollapsed)
        : base(compileMaskCollapsed)
    {
        this.boundingBox = compileMaskCollapsed.boundingBox;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schVisitor)
            schVisitor.Visit(this);
    }

    public Box2 BoundingBox() => this.boundingBox;
}
