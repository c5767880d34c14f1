/*
 * Applies added, removed and updated layer stack table differences to the destination board. The
 * table is a smart union, created and removed through the board's union manager. Column
 * differences go to a child column applier in a computed order, where removed columns get keys
 * that reverse their recorded position. Adding builds an empty table, replays the column
 * differences into it, writes the table properties and attaches the handle only once that
 * succeeds. Property writes run inside a modify bracket with rotation and location applied last,
 * and moves are made with the rotation temporarily set to zero.
 */
using System.Linq;
using System.Collections.Generic;
using RT_PCB;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_ClientServerInterface;
using TeldeZa.Helpers;
using PCBInterfaces;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

/// <summary>
/// Applies item differences of LayerStackTable objects to the destination board.
/// </summary>
internal partial class LayerStackTableChangesApplier : BaseWithChildrenChangesApplier
{
#region Constructors

    public LayerStackTableChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger) { }

#endregion

#region IChangesApplier overrides

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "LayerStackTable";
    }

#endregion IChangesApplier overrides

#region BaseChangesApplier overrides

    protected override void RegisterChildrenAppliers()
    {
        // Base registration runs first, followed by the column applier that receives each column
        // difference.
        base.RegisterChildrenAppliers();
        ChildrenAppliers.Add(new LayerStackTableColumnChangesApplier(Client, Logger));
    }

    /// <summary>
    /// Gets sorted child changes.
    /// </summary>
    /// <param name="parentChanges">Parent changes to get child changes from.</param>
    /// <returns>List of sorted child changes.</returns>
    protected override List<ICMP_ObjectDifference> GetChildrenChanges(ICMP_ObjectDifference parentChanges)
    {
        // The child differences are read into a list and sorted in place by the key from
        // GetColumnSortOrder, so they reach the column applier in that order rather than in diff
        // order.
        var childrenChanges = DiffHelper.EnumerateObjectDifferences(parentChanges, false, false).ToList();
        SortChanges(childrenChanges, c => GetColumnSortOrder(c));
        return childrenChanges;
    }

    private int GetColumnSortOrder(ICMP_ObjectDifference change)
    {
        // The handle is split into a table part and a sort-order part, and only the sort-order
        // part is used. A handle that does not split, or whose order part is not an integer, gets
        // -1.
        if (CommonHelper.SplitTableColumnHandle(change.GetHandle(), out var tableHandle, out var sortOrderStr))
        {
            if (int.TryParse(sortOrderStr, out var sortOrder))
            {
                if (change.GetChangesKind() == RT_Comparison.Interfaces.TCMP_ChangesKind.Removed)
                {   // flip column sorting for removes (from left instead from right) to prevent unintended shifts between added columns
                    // Example: removed columns at orders 2 and 5 get keys 998 and 995, which
                    // reverses their relative order, while added columns at 2 and 5 keep keys 2
                    // and 5.
                    return 1000 - sortOrder;
                }
                return sortOrder;
            }
        }
        return -1;
    }

    protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        // The property values are read from the difference before the table exists.
        var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
        // Creates the table as a smart union. The null-forgiving cast assumes the union manager
        // returns an IPCB_LayerStackTable.
        var layerStackTable = (EdpHelper.GetUnionManager(DestinationBoard).CreateSmartUnion(TSmartUnionObjectType.eLayerStackTable) as IPCB_LayerStackTable)!;
        // The new table's columns are cleared, and substack auto-adding is switched off while the
        // child column differences are replayed. The table is then invalidated before its own
        // properties are set.
        EdpHelper.RemoveAllColumns(layerStackTable);
        layerStackTable.GetState_Columns().SetAutoAddSubstackColumns(false);
        ProcessChildren(GetChildrenChanges(changes), layerStackTable);
        // Auto-adding is set back to true, not to a saved earlier value.
        layerStackTable.GetState_Columns().SetAutoAddSubstackColumns(true);
        layerStackTable.Invalidate();
        if (propertyValues.Any() && !SetLayerStackTableProperties(changes, layerStackTable, propertyValues))
        {
            // On failure the smart union is removed before any handle is attached, so no tagged
            // table remains.
            EdpHelper.GetUnionManager(DestinationBoard).RemoveSmartUnion(layerStackTable as IPCB_SmartUnionObject);
            LogWithCallback(changes,
                    false,
                    ErrorCodes.UnknownError,
                    $"Cannot add \"{changes.GetDisplayText()}\"");
            return;
        }
        // Only a table whose properties succeeded, or that had none, receives the handle that
        // later remove and update lookups rely on.
        PcbHandles.SetHandle(layerStackTable, changes.GetHandle());
        HasModifications = true;

        LogWithCallback(changes,
                true,
                ErrorCodes.Success,
                $"\"{changes.GetDisplayText()}\" added");
    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var layerStackTable = FindLayerStackTableByHandle(changes.GetHandle());

        if (layerStackTable is null)
        {
            LogWithCallback(changes,
                    false,
                    ErrorCodes.TargetNotFound,
                    $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        EdpHelper.GetUnionManager(DestinationBoard).RemoveSmartUnion(layerStackTable as IPCB_SmartUnionObject);
        HasModifications = true;

        LogWithCallback(changes,
                true,
                ErrorCodes.Success,
                $"\"{changes.GetDisplayText()}\" removed");
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var layerStackTable = FindLayerStackTableByHandle(changes.GetHandle());

        if (layerStackTable is null)
        {
            LogWithCallback(changes,
                    false,
                    ErrorCodes.TargetNotFound,
                    $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // Columns are updated and the table is invalidated before the properties are written, in
        // the same order as when adding.
        ProcessChildren(GetChildrenChanges(changes), layerStackTable);
        layerStackTable.Invalidate();
        var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

        // Unlike the other update handlers in this document, a property list with nothing applied
        // is logged as UnknownError here, and HasModifications stays unchanged. The child column
        // differences above have already been processed at that point.
        if (propertyValues.Any() && !SetLayerStackTableProperties(changes, layerStackTable, propertyValues))
        {
            LogWithCallback(changes,
                    false,
                    ErrorCodes.UnknownError,
                    $"Cannot update \"{changes.GetDisplayText()}\"");
            return;
        }
        HasModifications = true;

        LogWithCallback(changes,
                true,
                ErrorCodes.Success,
                $"\"{changes.GetDisplayText()}\" updated");
    }

    /// <summary>
    /// Moves the table with its rotation temporarily set to 0 and restores the earlier rotation in
    /// finally, so the rotation comes back even if MoveToXY throws. Example: a table at 90 is set
    /// to 0, moved to (x, y), then set back to 90.
    /// </summary>
    private void UpdateTableLocation(IPCB_LayerStackTable layerStackTable, int x, int y)
    {
        var rotation = layerStackTable.GetState_Rotation();
        try
        {
            layerStackTable.SetState_Rotation(0);
            layerStackTable.MoveToXY(x, y);
        }
        finally
        {
            layerStackTable.SetState_Rotation(rotation);
        }
    }

    private bool SetLayerStackTableProperties(ICMP_ObjectDifference changes, IPCB_LayerStackTable layerStackTable, IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        if (!propertyValues.Any())
        {
            return false;
        }

        // Every setter below runs between BeginModify and EndModify. The finally block invalidates
        // the table and then ends the modify, even when a setter throws.
        layerStackTable.BeginModify();
        try
        {
            // The base properties count as one set property when SetBaseProperties reports
            // success.
            var numSetProperties = SetBaseProperties(changes, layerStackTable, propertyValues) ? 1 : 0;

            // Rotation and location are moved to the end of the sequence, so every other property,
            // such as text height, is written before the table is rotated and placed.
            foreach (var propertyValue in CommonHelper.PutPropertiesAtEnd(propertyValues, PropertyNames.Rotation, PropertyNames.Location))
            {
                switch (propertyValue.GetName())
                {
                case PropertyNames.Location:
                    // Location goes through UpdateTableLocation, so the move happens at zero
                    // rotation.
                    if (SetLocation(changes, propertyValue, (x, y) => UpdateTableLocation(layerStackTable, x, y)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.Rotation:
                    if (SetRotation(changes, propertyValue, value => layerStackTable.SetState_Rotation(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.ShowTotalThickness:
                    if (SetBoolValue(changes, propertyValue, value => layerStackTable.SetState_ShowTotalThickness(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.ShowBoardMap:
                    if (SetBoolValue(changes, propertyValue, value => layerStackTable.SetState_IsDrawMap(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.BoardMapScale:
                    if (SetIntValue(changes, propertyValue, value => layerStackTable.SetState_BoardMapScale(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.TextHeight:
                    // Text height, the TrueType flag, font name and id, bold, italic, inverted and
                    // stroke width are all written to the font object from GetState_UseFont, not
                    // to the table itself.
                    if (SetCoordValue(changes, propertyValue, value => layerStackTable.GetState_UseFont().SetState_Size(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.UseTrueTypeFont:
                    if (SetBoolValue(changes, propertyValue, value => layerStackTable.GetState_UseFont().SetState_UseTTFonts(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.FontName:
                    // The font name is set from the raw text and always counted, because there is
                    // no parsing step that could fail.
                    layerStackTable.GetState_UseFont().SetState_FontName(propertyValue.GetValue());
                    numSetProperties++;
                    break;

                case PropertyNames.FontId:
                    if (SetIntValue(changes, propertyValue, value => layerStackTable.GetState_UseFont().SetState_FontID(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.Bold:
                    if (SetBoolValue(changes, propertyValue, value => layerStackTable.GetState_UseFont().SetState_Bold(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.Italic:
                    if (SetBoolValue(changes, propertyValue, value => layerStackTable.GetState_UseFont().SetState_Italic(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.Inverted:
                    if (SetBoolValue(changes, propertyValue, value => layerStackTable.GetState_UseFont().SetState_Inverted(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.Alignment:
                    // Alignment and units are passed through SetEnumValue with their enum types,
                    // and the counter rises only when it reports success.
                    if (SetEnumValue<TSmartUnionAlignmentType>(changes, propertyValue, value => layerStackTable.SetState_Alignment(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.TableBorderWidth:
                    if (SetCoordValue(changes, propertyValue, value => layerStackTable.SetState_LineWidth(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.StrokeWidth:
                    if (SetCoordValue(changes, propertyValue, value => layerStackTable.GetState_UseFont().SetState_Width(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                case PropertyNames.Units:
                    if (SetEnumValue<TUnit>(changes, propertyValue, value => layerStackTable.SetState_Units(value)))
                    {
                        numSetProperties++;
                    }
                    break;

                // Unmodifiable properties (read-only) which can be ignored by the setter

                case PropertyNames.UniqueId:
                case PropertyNames.IsKeepOutForCopper:
                case PropertyNames.IsKeepOutForSMDPad:
                case PropertyNames.UnionIndex:
                case PropertyNames.IsTearDrop:
                case PropertyNames.IsKeepOutForVia:
                case PropertyNames.IsKeepOut:
                case PropertyNames.Layer:
                case PropertyNames.Net:
                case "Expansion.SolderMask.Mode":
                case "Expansion.SolderMask":
                case "Expansion.PasteMask.Mode":
                case "Expansion.PasteMask":
                case PropertyNames.IsKeepOutForTrack:
                case PropertyNames.IsKeepOutForTHPad:
                    break;

                default:
                    // Unknown names are logged as NotImplemented and skipped, without ending the
                    // loop or adding to the count.
                    LogWithCallback(changes,
                            false,
                            ErrorCodes.NotImplemented,
                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                    break;
                }
            }

            // Example: Location and FontName, with the base properties unchanged, count 2 if the
            // location is accepted and 1 if not. Both cases return true, so the add or update goes
            // ahead.
            return numSetProperties > 0;
        }
        finally
        {
            layerStackTable.Invalidate();
            layerStackTable.EndModify();
        }
    }

#endregion BaseChangesApplier overrides
}
