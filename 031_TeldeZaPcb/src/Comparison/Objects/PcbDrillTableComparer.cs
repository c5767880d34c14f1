/*
 * Compares two drill-table primitives in two parts: scalar properties and the table's columns.
 * RegisterProperties adds drill-table settings on top of the base primitive properties, each with
 * a name, a value getter and, where given, a comparer, a converter and a display formatter.
 * CompareItems reads each table's columns, pairs them with a list matcher, and compares every pair
 * with a column comparer. Each pair's result is folded into one collection difference named
 * "Items".
 */
using System.Collections.Generic;

using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;

using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects;

/// <summary>
/// Generic over the drill-table interface, so the property getters below can call drill-table state
/// methods directly on the object.
/// </summary>
internal class PcbDrillTableComparer<TObj> : PcbPrimitiveComparer<TObj>
    where TObj : PCBInterfaces.IPCB_DrillTableSU
{
    public PcbDrillTableComparer(PcbComparer parent, IComparisonContext context)
        : base(parent, context) { }

    protected override string GetKind(TObj obj)
    {
        return "DrillTable";
    }

    protected override string GetDisplayKind(TObj obj)
    {
        return "Drill Table";
    }

    /// <summary>
    /// A null table yields an empty sequence, so its columns all come out unmatched instead of
    /// failing. The sequence is lazy, so columns are read only when the matcher enumerates it.
    /// </summary>
    private IEnumerable<PCBInterfaces.IPCB_DrillTableColumn> GetColumnList(PCBInterfaces.IPCB_DrillTableSU? drillTable)
    {
        if (drillTable == null)
        {
            yield break;
        }
        var tableColumns = drillTable.GetState_Columns();
        // The column count is read once when the loop starts.
        for (int columnCount = tableColumns.GetState_Count(), i = 0; i < columnCount; i++)
        {
            yield return tableColumns.GetState_Item(i);
        }
    }

    /// <summary>
    /// A new column comparer and matcher are built on each call. propDiff starts null and is passed
    /// by reference to AddCollectionPropertyDifference, so if the helper never sets it the method
    /// returns null.
    /// </summary>
    protected override CollectionPropertyDifference? CompareItems(TObj obj1, TObj obj2)
    {
        CollectionPropertyDifference? propDiff = null;
        IObjectComparer objComparer = new PcbDrillTableColumnComparer<PCBInterfaces.IPCB_DrillTableColumn>(Parent, Context);
        // The matcher uses the column comparer's own matching methods, so columns are paired by
        // the same rules that compare them.
        CollectionMatcher<PCBInterfaces.IPCB_DrillTableColumn> matcher = new ObjectListsMatcher<PCBInterfaces.IPCB_DrillTableColumn>(objComparer.MatchingMethodsProvider);
        foreach (ObjectPair<PCBInterfaces.IPCB_DrillTableColumn> pair in matcher.Match(GetColumnList(obj1), GetColumnList(obj2)))
        {
            ObjectDifference? objDiff = objComparer.Compare(pair.Obj1, pair.Obj2);
            AddCollectionPropertyDifference(ref propDiff, objDiff, "Items");
        }
        return propDiff;
    }

    /// <summary>
    /// The base primitive properties are registered first, then the drill-table ones.
    /// </summary>
    public override void RegisterProperties()
    {
        base.RegisterProperties();
        // Location and Rotation use an identity getter typed as IPCB_Primitive, so the shared
        // primitive comparers get the whole object; their display text uses absolute X/Y and
        // absolute rotation.
        RegisterProperty<IPCB_Primitive>("Location", obj => obj, Parent.PrimLocationComparer, Parent.PrimLocationConverter,
            obj => DiffHelper.GetLocationStrFromCoord(PcbLocation.GetAbsX(obj), PcbLocation.GetAbsY(obj)));
        RegisterProperty<IPCB_Primitive>("Rotation", obj => obj, Parent.PrimRotationComparer, Parent.PrimRotationConverter,
            obj => DiffHelper.GetAngleStrFromDeg(PcbRotation.GetAbsRotation(obj)));
        RegisterProperty("ShowFooter", obj => obj.GetState_IncludeTotal());
        // Text height and stroke width come from the table's font object and are compared and
        // shown as sizes.
        RegisterProperty("TextHeight", obj => obj.GetState_UseFont().GetState_Size(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_UseFont().GetState_Size()));
        RegisterProperty("SymbolSize", obj => obj.GetState_SymbolSize(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_SymbolSize()));
        // The style, symbol kind, sort order, alignment and units entries pass a null comparer,
        // and their display text is the value's ToString.
        RegisterProperty("DrillTableStyle", obj => obj.GetState_DrillTableStyle(),
            null, Parent.DrillTableStyleConverter, obj => obj.GetState_DrillTableStyle().ToString());
        RegisterProperty("DrillSymbolKind", obj => obj.GetState_DrillSymbolKind(),
            null, Parent.DrillSymbolKindConverter, obj => obj.GetState_DrillSymbolKind().ToString());
        RegisterProperty("HoleSortOrder", obj => obj.GetState_SortOrder(),
            null, Parent.HoleSortOrderConverter, obj => obj.GetState_SortOrder().ToString());
        RegisterProperty("Alignment", obj => obj.GetState_Alignment(),
            null, Parent.SmartUnionAlignmentConverter, obj => obj.GetState_Alignment().ToString());
        RegisterProperty("TableBorderWidth", obj => obj.GetState_LineWidth(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_LineWidth()));
        RegisterProperty("StrokeWidth", obj => obj.GetState_UseFont().GetState_Width(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_UseFont().GetState_Width()));
        // The remaining entries give only a name and a getter.
        RegisterProperty("UseTrueTypeFont", obj => obj.GetState_UseFont().GetState_UseTTFonts());
        RegisterProperty("FontName", obj => obj.GetState_UseFont().GetState_FontName());
        RegisterProperty("FontId", obj => obj.GetState_UseFont().GetState_FontID());
        RegisterProperty("Bold", obj => obj.GetState_UseFont().GetState_Bold());
        RegisterProperty("Italic", obj => obj.GetState_UseFont().GetState_Italic());
        RegisterProperty("Inverted", obj => obj.GetState_UseFont().GetState_Inverted());
        RegisterProperty("PrimaryUnits", obj => obj.GetState_PrimaryUnits(),
            null, Parent.UnitConverter, obj => obj.GetState_PrimaryUnits().ToString());
        RegisterProperty("UseSecondaryUnits", obj => obj.GetState_UseSecondaryUnits());
        RegisterProperty("ImperialPrecision", obj => obj.GetState_ImperialPrec());
        RegisterProperty("MetricPrecision", obj => obj.GetState_MetricPrec());
        RegisterProperty("LayerPairIndex", obj => obj.GetState_LayerPairIndex());
    }
}
