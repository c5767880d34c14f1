/*
 * Compares two layer-stack table primitives by a fixed set of registered properties and by their
 * column collections. RegisterProperties reads position and rotation through the table's
 * IPCB_Primitive view and reads text settings from the table's font object, using the parent
 * comparer's shared comparers and converters where plain equality is not enough. CompareItems
 * pairs the columns of both tables with a list matcher, compares each pair with a column comparer,
 * and folds every column difference into a single collection difference named "Items".
 */
using System;
using System.Collections.Generic;

using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using PCBInterfaces;
using CoreInterfaces;
using TeldeZa.Pcb.Converters;
using Basic;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbLayerStackTableComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : IPCB_LayerStackTable
{
    public PcbLayerStackTableComparer(PcbComparer parent, IComparisonContext context)
        : base(parent, context)
    {
    }
    protected override string GetKind(TObj obj)
    {
        return "LayerStackTable";
    }
    protected override string GetDisplayKind(TObj obj)
    {
        return "LayerStack Table";
    }
    /// <summary>
    /// Yields nothing for a null table, so a missing side looks like an empty column list to the
    /// matcher; otherwise yields columns by index from 0 to GetCount() - 1, and runs lazily, only
    /// while the matcher enumerates it.
    /// </summary>
    private IEnumerable<IPCB_LayerStackTableColumn> GetColumnList(IPCB_LayerStackTable layerStackTable)
    {
        if (layerStackTable == null)
            yield break;
        IPCB_LayerStackTableColumns tableColumns = layerStackTable.GetState_Columns();
        for (int i = 0; i < tableColumns.GetCount(); i++)
        {
            yield return tableColumns.GetColumnByIndex_IPCB_LayerStackTableColumns(i);
        }
    }
    protected override CollectionPropertyDifference? CompareItems(TObj obj1, TObj obj2)
    {
        CollectionPropertyDifference? result = null;
        // A new column comparer is built for each call and shares Parent and Context; its
        // MatchingMethodsProvider decides which columns pair up, and the same instance then
        // compares each pair.
        IObjectComparer itemComparer = new PcbLayerStackTableColumnComparer<IPCB_LayerStackTableColumn>(Parent, Context);

        CollectionMatcher<IPCB_LayerStackTableColumn> matcher = new ObjectListsMatcher<IPCB_LayerStackTableColumn>(itemComparer.MatchingMethodsProvider);
        IEnumerable<ObjectPair<IPCB_LayerStackTableColumn>> matchedItems =
            matcher.Match(GetColumnList(obj1), GetColumnList(obj2));
        foreach (ObjectPair<IPCB_LayerStackTableColumn> pair in matchedItems)
        {
            ObjectDifference? diff = itemComparer.Compare(pair.Obj1, pair.Obj2);
            // Result is passed by ref so the helper can create the collection difference when
            // needed; it stays null until AddCollectionPropertyDifference sets it.
            AddCollectionPropertyDifference(ref result, diff, "Items");
        }
        return result;
    }
    public override void RegisterProperties()
    {
        base.RegisterProperties();
        // Location and Rotation cast the table to IPCB_Primitive and use the parent's primitive
        // comparers; the metadata strings come from the absolute X/Y and absolute rotation.
        RegisterProperty<IPCB_Primitive>("Location", (TObj obj) => (IPCB_Primitive)obj, Parent.PrimLocationComparer, Parent.PrimLocationConverter,
                                                                                        (TObj obj) => DiffHelper.GetLocationStrFromCoord(Contracts.Helpers.PcbLocation.GetAbsX((IPCB_Primitive)obj), Contracts.Helpers.PcbLocation.GetAbsY((IPCB_Primitive)obj)));

        RegisterProperty<IPCB_Primitive>("Rotation", (TObj obj) => (IPCB_Primitive)obj, Parent.PrimRotationComparer, Parent.PrimRotationConverter,
                                                                                        (TObj obj) => DiffHelper.GetAngleStrFromDeg(Contracts.Helpers.PcbRotation.GetAbsRotation((IPCB_Primitive)obj)));

        // These three flags and the scale have no comparer or converter argument, so they use
        // whatever default RegisterProperty applies.
        RegisterProperty("BoardMapScale", (TObj obj) => obj.GetState_BoardMapScale());

        RegisterProperty("ShowBoardMap", (TObj obj) => obj.GetState_IsDrawMap());

        RegisterProperty("ShowTotalThickness", (TObj obj) => obj.GetState_ShowTotalThickness());

        // Text height and stroke width come from the font object returned by GetState_UseFont, not
        // from the table, and are compared and formatted as sizes like the border width.
        RegisterProperty("TextHeight", (TObj obj) => obj.GetState_UseFont().GetState_Size(), Parent.SizeComparer, Parent.SizeConverter,
                                                                                             (TObj obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_UseFont().GetState_Size()));

        // Alignment passes only a converter, so comparison stays on the default; the enum's
        // ToString is kept as metadata.
        RegisterProperty("Alignment", (TObj obj) => obj.GetState_Alignment(), converter: Parent.SmartUnionAlignmentConverter,
                                                                              getPropertyMetadataFunc: (TObj obj) => obj.GetState_Alignment().ToString());

        RegisterProperty("TableBorderWidth", (TObj obj) => obj.GetState_LineWidth(), Parent.SizeComparer, Parent.SizeConverter,
                                                                                     (TObj obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_LineWidth()));

        RegisterProperty("StrokeWidth", (TObj obj) => obj.GetState_UseFont().GetState_Width(), Parent.SizeComparer, Parent.SizeConverter,
                                                                                               (TObj obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_UseFont().GetState_Width()));

        RegisterProperty("UseTrueTypeFont", (TObj obj) => obj.GetState_UseFont().GetState_UseTTFonts());

        RegisterProperty("FontName", (TObj obj) => obj.GetState_UseFont().GetState_FontName());

        RegisterProperty("FontId", (TObj obj) => obj.GetState_UseFont().GetState_FontID());

        RegisterProperty("Bold", (TObj obj) => obj.GetState_UseFont().GetState_Bold());

        RegisterProperty("Italic", (TObj obj) => obj.GetState_UseFont().GetState_Italic());

        RegisterProperty("Inverted", (TObj obj) => obj.GetState_UseFont().GetState_Inverted());

        // Units follows the same pattern as Alignment, with the parent's unit converter and the
        // enum name as metadata.
        RegisterProperty("Units", (TObj obj) => obj.GetState_Units(), converter: Parent.UnitConverter,
                                                                      getPropertyMetadataFunc: (TObj obj) => obj.GetState_Units().ToString());
    }
}
