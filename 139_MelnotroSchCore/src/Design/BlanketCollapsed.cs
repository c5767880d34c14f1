using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

/// <summary>
/// This class represents an object that is used to collapse a Blanket element in the editor.
/// </summary>
public class BlanketCollapsed : SchematicDataObject
{
    /// <summary>
    /// Carries no data of its own. Only the id and base state are copied.
    /// </summary>
    public BlanketCollapsed(Layer2Id id)
        : base(id)
    { }

    public BlanketCollapsed(BlanketCollapsed blanketCollapsed)
        : base(blanketCollapsed)
    { }

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schVisitor)
            schVisitor.Visit(this);
    }
}
