/*
 * Describes a coupled section's two lines side by side: members ending in 1 belong to the first
 * line and those ending in 2 to the second. The center-to-center distance and the return path
 * layers and nets above and below carry no suffix and describe the pair as a whole.
 */
using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The geometry of both lines of a coupled section (SI units).
/// </summary>
public interface ICoupledLineSectionModel
{
    string AboveReturnPathLayerName { get; }
    string AboveReturnPathNetName { get; }
    double Angle1 { get; }
    double Angle2 { get; }
    string BelowReturnPathLayerName { get; }
    string BelowReturnPathNetName { get; }
    double Center2CenterDistance { get; }
    double Conductivity1 { get; }
    double Conductivity2 { get; }
    double CoplanarClearance1 { get; }
    double CoplanarClearance2 { get; }
    string LayerName1 { get; }
    string LayerName2 { get; }
    double Thickness1 { get; }
    double Thickness2 { get; }
    IReadOnlyList<IPoint> Vertices1 { get; }
    IReadOnlyList<IPoint> Vertices2 { get; }
    double Width1 { get; }
    double Width2 { get; }
    double LineLength1 { get; }
    double LineLength2 { get; }
}
