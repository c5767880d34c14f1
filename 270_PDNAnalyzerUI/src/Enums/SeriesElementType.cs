/*
 * Kinds of series element: generic component, fuse, resistor or inductor.
 */
namespace PDNAnalyzer.UI.Enums;

public enum SeriesElementType
{
    Component = 0,
    Fuse = 1,
    Resistor = 2,
    Inductor = 3,
}
