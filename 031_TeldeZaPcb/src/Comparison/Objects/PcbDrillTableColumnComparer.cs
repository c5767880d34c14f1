/*
 * Describes drill table columns to the generic PCB object comparison: the handle comes from
 * PcbHandles, the kind is fixed, the caption is the display text and the converted column type is
 * the name. RegisterProperties extends the base properties with index, type, caption, visibility,
 * sorting, width, autosize and text alignment.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using Basic;
using PCB;
using PCBInterfaces;

namespace TeldeZa.Pcb.Comparison.Objects;

/// <summary>
/// Comparer for <see cref="PCBInterfaces.IPCB_DrillTableColumn"/>  objects.
/// </summary>
/// <typeparam name="TObj">The concrete type of the drill table column object.</typeparam>
internal class PcbDrillTableColumnComparer<TObj> : PcbObjectComparer<TObj>
    where TObj : PCBInterfaces.IPCB_DrillTableColumn
{
    public PcbDrillTableColumnComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetHandle(TObj obj)
    {
        return PcbHandles.GetHandle(obj);
    }

    protected override string GetKind(TObj obj)
    {
        return "DrillTableColumn";
    }

    protected override string? GetDisplayText(TObj obj)
    {
        return obj.GetState_Caption();
    }

    protected override string GetName(TObj obj)
    {
        // The name is the converter's text for the column type under the current context, not the
        // caption.
        return Parent.DrillTableColumnTypeConverter.ToString(obj.GetState_ColumnType(), Context);
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("ColumnIndex", obj => obj.GetState_ColumnIndex());
        // The value passes through the type converter, while the metadata keeps the raw enum name
        // from ToString.
        RegisterProperty("ColumnType", obj => obj.GetState_ColumnType(), converter: Parent.DrillTableColumnTypeConverter, getPropertyMetadataFunc: obj => obj.GetState_ColumnType().ToString());
        RegisterProperty("Caption", obj => obj.GetState_Caption());
        RegisterProperty("Visible", obj => obj.GetState_Visible());
        RegisterProperty("Sorted", obj => obj.GetState_Sorted());
        RegisterProperty("SortAscending", obj => obj.GetState_SortAsc());
        RegisterProperty("SortIndex", obj => obj.GetState_SortIndex());
        // Width is compared with the parent's size comparer and recorded as a DiffHelper size
        // string. The comparison is ignored when both columns autosize, and the add predicate is
        // true for any column that autosizes.
        RegisterProperty("ColumnWidth", obj => obj.GetState_Width(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Width()), getIgnoreInCompareFunc: (obj1, obj2) => obj1.GetState_Autosize() && obj2.GetState_Autosize(), getIgnoreInAddFunc: (obj) => obj.GetState_Autosize());
        RegisterProperty("ColumnAutoSize", obj => obj.GetState_Autosize());
        RegisterProperty("TextAlignment", obj => obj.GetState_TextAlignment(), converter: Parent.TextAlignmentConverter, getPropertyMetadataFunc: obj => obj.GetState_TextAlignment().ToString());
    }
}
