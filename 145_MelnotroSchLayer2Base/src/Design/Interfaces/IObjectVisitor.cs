namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

/// <summary>
/// Visits the placeable objects of the second layer (each object's Accept hands itself over);
/// the router's obstacle builders are visitors.
/// </summary>
public interface IObjectVisitor
{
}
