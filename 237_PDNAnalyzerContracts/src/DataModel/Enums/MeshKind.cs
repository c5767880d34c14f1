/*
 * Two kinds of mesh result; VoltageDrop is 0 and so the default.
 */
namespace PDNAnalyzer.Contracts.DataModel.Enums;

public enum MeshKind
{
    VoltageDrop,
    
    CurrentDensity,
}
