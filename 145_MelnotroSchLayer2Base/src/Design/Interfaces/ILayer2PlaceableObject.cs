/*
 * A positioned core object that accepts a visitor for type-specific processing.
 */
namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ILayer2PlaceableObject : ILayer2CoreCanvasObject
{
    void Accept(IObjectVisitor visitor);
}
