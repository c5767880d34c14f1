/*
 * Sets up comparison of via span descriptions: it gives the base object comparer each span's name,
 * its id as the handle and fixed kind labels, then registers the properties to read, convert and
 * compare, using the parent comparer's shared layer and via-type helpers.
 */
using System;
using TeldeZa.Pcb.Types;
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbViaSpanComparer<TObj> : PcbObjectComparer<TObj>
    where TObj : PcbViaSpanDescription
{
    public PcbViaSpanComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetName(TObj obj) => obj.Name;

    protected override string GetDisplayKind(TObj obj) => "Via Type";

    protected override string GetHandle(TObj obj) => obj.Id;

    protected override string GetKind(TObj obj) => "ViaSpan";

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty<string>("AutoName", obj => obj.Name);
        // The ignore callback returns true for every pair, so the owning stack's id is recorded
        // but never makes two spans differ.
        RegisterProperty<string>("StackId", obj => obj.ParentStack?.Id, getIgnoreInCompareFunc: (obj1, obj2) => { return true; });

        RegisterProperty("ViaType", obj => obj.Type, converter: Parent.LsmViaSpanTypeConverter, getPropertyMetadataFunc: obj => obj.Type.ToString());

        // Layers are matched with the parent's layer comparer and converter, and each layer's id
        // is kept as metadata; EndLayer reads StopLayer.
        RegisterProperty(nameof(PcbViaSpanDescription.StartLayer), obj => obj.StartLayer, comparer: Parent.LayerDescrComparer,
                         converter: Parent.LayerDescrConverter, getPropertyMetadataFunc: obj => obj.StartLayer.Id);
        RegisterProperty("EndLayer", obj => obj.StopLayer, comparer: Parent.LayerDescrComparer,
                         converter: Parent.LayerDescrConverter, getPropertyMetadataFunc: obj => obj.StopLayer.Id);
        // A missing layer yields -1; like StackId, both positions are excluded from comparison for
        // every pair.
        RegisterProperty<int>("StartLayerPosition", obj => obj.StartLayer?.PositionInStack ?? -1, getIgnoreInCompareFunc: (obj1, obj2) => { return true; });
        RegisterProperty<int>("EndLayerPosition", obj => obj.StopLayer?.PositionInStack ?? -1, getIgnoreInCompareFunc: (obj1, obj2) => { return true; });
        RegisterProperty(nameof(PcbViaSpanDescription.Mirrored), obj => obj.Mirrored);
    }
}
