/*
 * Simulator descriptor whose Id is fixed by the primary constructor; Name and IconKey can be set
 * freely.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel;
public class SimulatorInfoDataModel(string id) : ISimulatorInfo
{
    /// <inheritdoc />
    public string Id => id;

    /// <inheritdoc />
    public string Name { get; set; }

    public string IconKey { get; set; }
}
