/*
 * A named parameter with a string value, both read-only.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public interface IDrawingParameter
    {
        string Name { get; }
        string Value { get; }
    }
}
