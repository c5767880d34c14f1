/*
 * Describes a board layer by ID, number, name, material, type and thickness. A layer counts as
 * electrical only when its electrical order index is zero or more.
 */
using Newtonsoft.Json;

using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.DataModel.Objects;

public class LayerDataModel : ILayerDataModel
{
    public LayerDataModel(uint id, int number, string name, string material, string typeId, int thicknessInternal)
    {
        Id = id;
        Number = number;
        Name = name;
        Material = material;
        TypeId = typeId;
        ThicknessInternal = thicknessInternal;
        // -1 marks a non-electrical layer, which IsElectrical reports as false.
        OrderIndexElectrical = -1;
    }

    [JsonConstructor]
    public LayerDataModel(uint id, int orderIndexElectrical, int number, string name, string material, string typeId, int thicknessInternal) :
        this(id, number, name, material, typeId, thicknessInternal)
    {
        // The JSON constructor restores the saved index after the shared constructor has set -1.
        OrderIndexElectrical = orderIndexElectrical;
    }

    public uint Id { get; }

    public int OrderIndexElectrical { get; }

    [JsonIgnore]
    public bool IsElectrical => OrderIndexElectrical >= 0;

    public int Number { get; }
    public string Name { get; }
    public string Material { get; }
    public string TypeId { get; }

    public int ThicknessInternal { get; }
}
