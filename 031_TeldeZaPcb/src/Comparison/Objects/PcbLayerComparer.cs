/*
 * Compares stack layer descriptions property by property. Each layer's handle joins its parent
 * stack id to its own id, so layers with equal ids in different stacks stay apart. When the parent
 * comparer asks for it, layer facts are serialized to JSON as metadata.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using TeldeZa.Contracts;
using TeldeZa.Pcb.Types;
using Melnotro.Dxp.Interfaces.PCB;
using Newtonsoft.Json;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbLayerComparer<TObj> : PcbObjectComparer<TObj>
    where TObj : PcbLayerDescription
{
    public PcbLayerComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) {}

    /// <summary>
    /// For example, stack "S1" and layer "L2" give "S1-L2"; a layer with no parent stack keeps its
    /// bare id "L2".
    /// </summary>
    private string GetFullLayerGuid(TObj obj) => obj.ParentStack is { } s ? $"{s.Id}-{obj.Id}" : obj.Id;

    protected override string GetDisplayText(TObj obj) => obj.FullLayerName;

    protected override string GetName(TObj obj) => obj.FullLayerName;

    protected override string GetHandle(TObj obj) => GetFullLayerGuid(obj);

    protected override string GetKind(TObj obj) => "Layer";

    protected override string? GetMetadata(TObj obj1, TObj? obj2)
    {
        if (!Parent.AddLayerMetadata)
        {
            return null;
        }

        // The second object takes precedence, so the first is used only when the second is null,
        // as for a removed layer.
        var metadata = obj2 ?? obj1;
        // Null is also returned when both objects are null.
        return metadata is null ? null : JsonConvert.SerializeObject(new PcbLayerMetadata
        {
            V7Id = metadata.V7Id,
            Material = metadata.Material,
            LayerTypeId = metadata.LayerTypeId,
            LayerTypeName = metadata.LayerTypeId.GetLayerTypeName(),
        });
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();
        RegisterProperty("Name", obj => obj.Name);
        RegisterProperty("Thickness", obj => obj.Thickness, Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.Thickness));
        RegisterProperty("Material", obj => obj.Material);
        RegisterProperty<double?>("DielectricConstant", obj => obj.DielectricConstant, getPropertyMetadataFunc: obj => obj.DielectricConstant.GetDoubleStrFromNullableValue());
        RegisterProperty<double?>("LossTangent",  obj => obj.LossTangent, getPropertyMetadataFunc: obj => obj.LossTangent.GetDoubleStrFromNullableValue());
        // Layers are compared by the readable type name, while the metadata carries the raw type
        // id.
        RegisterProperty("LayerType", obj => obj.LayerTypeId.GetLayerTypeName(), getPropertyMetadataFunc: obj => obj.LayerTypeId);
        RegisterProperty("PositionInStack", obj => obj.PositionInStack);
        // A missing weight is compared as 0, so it equals an explicit zero weight; the metadata
        // string is still built from the nullable value.
        RegisterProperty<double>("Weight", obj => obj.Weight ?? 0, Parent.MassComparer, Parent.MassConverter, obj => DiffHelper.GetMassStrFromNullableValue(obj.Weight));
    }
}
