using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The geometry of a line section (SI units) and its return paths.
/// </summary>
public interface ILineSectionModel
{
    string AboveReturnPathLayerName { get; }
    string AboveReturnPathNetName { get; }
    double Angle { get; }
    string BelowReturnPathLayerName { get; }
    string BelowReturnPathNetName { get; }
    double Conductivity { get; }
    string LayerName { get; }
    double LeftCoplanarClearance { get; }
    double Length { get; }
    double RightCoplanarClearance { get; }
    double Thickness { get; }
    IReadOnlyList<IPoint> Vertices { get; }
    double Width { get; }
}
