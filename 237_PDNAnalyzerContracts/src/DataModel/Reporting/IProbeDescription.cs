/*
 * One probe reading with integer X, Y and Z, a layer, a net, mesh and probe kinds, and a double
 * Value. GetChildItems returns nested probe descriptions.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel.Reporting;

public interface IProbeDescription
{
    int X { get; }

    int Y { get; }

    int Z { get; }

    ILayerDataModel Layer { get; }

    string Net { get; }

    MeshKind ObjectKind { get; }

    ProbeKind Type { get; }

    bool IsViaProbe { get; }

    double Value { get; }

    IProbeDescription[] GetChildItems();
}
