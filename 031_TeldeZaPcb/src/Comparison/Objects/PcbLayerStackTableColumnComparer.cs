/*
 * Compares layer stack table columns through their visible state. The name used for a column is
 * its column type rendered as text by the parent's converter, not the column's stored name. Width
 * is compared as a size and handled specially for autosizing columns, and both alignments are
 * rendered by one shared converter.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbLayerStackTableColumnComparer<TObj> : PcbObjectComparer<TObj>
    where TObj : PCBInterfaces.IPCB_LayerStackTableColumn
{
    public PcbLayerStackTableColumnComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }
    
    protected override string GetHandle(TObj obj) => PcbHandles.GetHandle(obj);

    protected override string GetDisplayText(TObj obj) => obj.GetState_Caption();

    /// <summary>
    /// The converter is given the comparison context, so the rendered text depends on that context.
    /// </summary>
    protected override string? GetName(TObj obj) => Parent.LayerStackTableColumnTypeConverter.ToString(obj.GetState_ColumnType(), Context);

    protected override string GetKind(TObj obj) => "LayerStackTableColumn";

    public override void RegisterProperties()
    {
        base.RegisterProperties();
        RegisterProperty("Name", obj => obj.GetState_Name());
        RegisterProperty("ColumnIndex", obj => obj.GetState_Index());
        // No comparer is passed, so the column type is compared without a custom comparer; the
        // converter supplies display text, and the metadata is the enum's plain name.
        RegisterProperty("ColumnType", obj => obj.GetState_ColumnType(), null, Parent.LayerStackTableColumnTypeConverter, getPropertyMetadataFunc: obj => obj.GetState_ColumnType().ToString());
        RegisterProperty("Caption", obj => obj.GetState_Caption());
        RegisterProperty("Visible", obj => obj.GetState_Visible());
        // Width is left out of the comparison when both columns autosize, and out of an added
        // column's listing when it autosizes.
        RegisterProperty("ColumnWidth", obj => obj.GetState_Width(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Width()), 
            getIgnoreInCompareFunc: (obj1, obj2) => obj1.GetState_Autosize() && obj2.GetState_Autosize(), obj => obj.GetState_Autosize());
        // Autosize is compared on its own, so switching it on one side still shows as a difference
        // even when width is skipped.
        RegisterProperty("ColumnAutoSize", obj => obj.GetState_Autosize());
        // Cell and header alignment share one converter and keep enum names as metadata.
        RegisterProperty("TextAlignment", obj => obj.GetState_CellAlignment(), null, Parent.TextAlignmentConverter, getPropertyMetadataFunc: obj => obj.GetState_CellAlignment().ToString());
        RegisterProperty("HeaderAlignment", obj => obj.GetState_HeaderAlignment(), null, Parent.TextAlignmentConverter, getPropertyMetadataFunc: obj => obj.GetState_HeaderAlignment().ToString());
    }
}
