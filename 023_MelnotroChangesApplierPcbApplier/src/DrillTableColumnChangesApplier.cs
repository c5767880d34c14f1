/*
 * Applies add, remove and update differences for drill table columns to the drill table passed in
 * as the parent object. To find a column, the code walks the table's live column collection and
 * compares handles, so it keeps no cache between calls. Adding needs the column type up front,
 * because the collection's Add takes it; the remaining properties then go through the same name
 * switch that updates use. That switch calls typed setters from the base class and counts the ones
 * that succeed. Each outcome is reported through LogWithCallback with a status code, and
 * HasModifications is set only after a success.
 */
using System;
using System.Linq;
using Comparison = TeldeZa;
using DifferenceInterfaces = RT_Comparison.Interfaces;
using Diff = TeldeZa.Helpers.DiffHelper;
using Logger = RT_LoggerInterfaces;
using ServerInterface = RT_ClientServerInterface;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class DrillTableColumnChangesApplier: BaseChangesApplier
    {
        public DrillTableColumnChangesApplier(ServerInterface.IClient client,
            Logger.ILogger logger = null)
            : base(client, logger)
        { }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            // Only this exact kind string is accepted; C# string equality is ordinal and
            // case-sensitive.
            return objectKind == "DrillTableColumn";
        }

        /// <summary>
        /// Linear search through the table's columns that returns the first column whose handle
        /// equals the given one, or null when none matches. The count is re-read on each pass.
        /// </summary>
        private PCBInterfaces.IPCB_DrillTableColumn FindDrillTableColumnByHandle(string handle, PCBInterfaces.IPCB_DrillTableSU drillTable)
        {
            PCBInterfaces.IPCB_DrillTableColumns columns = drillTable.GetState_Columns();
            for (int iColumn = 0; iColumn < columns.GetState_Count(); ++iColumn)
            {
                PCBInterfaces.IPCB_DrillTableColumn column = columns.GetState_Item(iColumn);
                if (Comparison.Helpers.PcbHandles.GetHandle(column) == handle)
                    return column;
            }
            return null;
        }

        protected override void HandleAddObject(DifferenceInterfaces.ICMP_ObjectDifference changes, object parentObject = null)
        {
            // The parent must be a drill table. A null parent or one of another type throws before
            // any change is made.
            var drillTable = parentObject as PCBInterfaces.IPCB_DrillTableSU;
            if (drillTable == null)
                throw new ArgumentNullException("Parent must be assigned");

            // Materialized once, because the list is read several times: by FindPropertyByName, by
            // Any and by the setter loop.
            var propertyValues = Diff.EnumeratePropertyValues(changes).ToList();

            // For added object we need to create via special function with mandatory parameters
            var columnTypeProp = Diff.FindPropertyByName(propertyValues, "ColumnType");
            RT_PCB.TDrillTableColumnType columnType;
            // A column cannot be created without a type. A missing ColumnType, or one GetEnumValue
            // cannot convert, leaves the table untouched and is reported as TargetNotFound.
            if (columnTypeProp == null || !GetEnumValue(columnTypeProp, out columnType))
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot add \"{changes.GetDisplayText()}\" needed property \"{"ColumnType"}\" was not found or invalid");
                return;
            }

            // The column is created in the table first, and its other properties are set
            // afterwards. ColumnType is still in propertyValues, so the setter loop applies it a
            // second time through SetState_ColumnType.
            PCBInterfaces.IPCB_DrillTableColumn newColumn = drillTable.GetState_Columns().Add(columnType);

            // Since ColumnType itself is in the list, a successful ColumnType set alone makes
            // SetDrillTableColumnProperties return true, even if every other property fails.
            if (propertyValues.Any() && !SetDrillTableColumnProperties(changes, newColumn, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", "Cannot add \"" + changes.GetDisplayText() + "\"");
                return;
            }
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" added");
        }

        protected override void HandleRemoveObject(DifferenceInterfaces.ICMP_ObjectDifference changes, object parentObject = null)
        {
            var drillTable = parentObject as PCBInterfaces.IPCB_DrillTableSU;
            if (drillTable == null)
                throw new ArgumentNullException("Parent must be assigned");

            // The handle carried by the difference identifies the existing column to remove.
            PCBInterfaces.IPCB_DrillTableColumn destinationColumn = FindDrillTableColumnByHandle(changes.GetHandle(), drillTable);
            if (destinationColumn == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot remove \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            // Removal goes through the same columns collection that FindDrillTableColumnByHandle
            // searched.
            drillTable.GetState_Columns().Remove(destinationColumn);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" removed");
        }

        protected override void HandleUpdateObject(DifferenceInterfaces.ICMP_ObjectDifference changes, object parentObject = null)
        {
            var drillTable = parentObject as PCBInterfaces.IPCB_DrillTableSU;
            if (drillTable == null)
                throw new ArgumentNullException("Parent must be assigned");

            PCBInterfaces.IPCB_DrillTableColumn destinationColumn = FindDrillTableColumnByHandle(changes.GetHandle(), drillTable);
            if (destinationColumn == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot update \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            // Only properties that differ are applied, converted from differences to plain values.
            // If none differ, the setter call is skipped and the update is still logged as a
            // success with HasModifications set.
            var propertyValues = Diff.ConvertToPropertyValues(Diff.EnumeratePropertyDifferences(changes)).ToList();
            if (propertyValues.Any())
            {
                if (!SetDrillTableColumnProperties(changes, destinationColumn, propertyValues))
                {
                    LogWithCallback(changes, false, "UnknownError", "Cannot update \"" + changes.GetDisplayText() + "\"");
                    return;
                }
            }
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" updated");
        }

        /// <summary>
        /// Returns true when at least one property was applied. For example, [Caption, ColumnIndex]
        /// gives 1 for Caption, while ColumnIndex is logged as NotImplemented, so the result is
        /// true. An empty list returns false at once.
        /// </summary>
        private bool SetDrillTableColumnProperties(DifferenceInterfaces.ICMP_ObjectDifference changes,
            PCBInterfaces.IPCB_DrillTableColumn drillTableColumn, System.Collections.Generic.IEnumerable<DifferenceInterfaces.ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
                return false;

            int propsAppliedCount = 0;
            foreach (DifferenceInterfaces.ICMP_PropertyValue propertyValue in propertyValues)
            {
                // Names are matched exactly. Each typed helper returns false when it cannot
                // convert or apply the value, and then the counter stays unchanged.
                switch (propertyValue.GetName())
                {
                    case "ColumnType":
                        if (SetEnumValue(changes, propertyValue, (RT_PCB.TDrillTableColumnType value) => drillTableColumn.SetState_ColumnType(value)))
                            ++propsAppliedCount;
                        break;
                    case "Caption":
                        // Caption is passed through as the raw string with no conversion, so it
                        // always counts as applied.
                        drillTableColumn.SetState_Caption(propertyValue.GetValue());
                        ++propsAppliedCount;
                        break;
                    case "Visible":
                        if (SetBoolValue(changes, propertyValue, value => drillTableColumn.SetState_Visible(value)))
                            ++propsAppliedCount;
                        break;
                    case "Sorted":
                        if (SetBoolValue(changes, propertyValue, value => drillTableColumn.SetState_Sorted(value)))
                            ++propsAppliedCount;
                        break;
                    case "SortAscending":
                        if (SetBoolValue(changes, propertyValue, value => drillTableColumn.SetState_SortAsc(value)))
                            ++propsAppliedCount;
                        break;
                    case "SortIndex":
                        if (SetIntValue(changes, propertyValue, value => drillTableColumn.SetState_SortIndex(value)))
                            ++propsAppliedCount;
                        break;
                    case "ColumnMinWidth":
                        if (SetCoordValue(changes, propertyValue, value => drillTableColumn.SetState_MinWidth(value)))
                            ++propsAppliedCount;
                        break;
                    case "ColumnWidth":
                        if (SetCoordValue(changes, propertyValue, value => drillTableColumn.SetState_Width(value)))
                            ++propsAppliedCount;
                        break;
                    case "ColumnAutoSize":
                        if (SetBoolValue(changes, propertyValue, value => drillTableColumn.SetState_Autosize(value)))
                            ++propsAppliedCount;
                        break;
                    case "TextAlignment":
                        if (SetEnumValue(changes, propertyValue, (RT_PCB.TTextAlignment value) => drillTableColumn.SetState_TextAlignment(value)))
                            ++propsAppliedCount;
                        break;

                    // ColumnIndex shares the default path. Each unhandled name is logged on its
                    // own, and the loop continues with the next property.
                    case "ColumnIndex":
                    default:
                        LogWithCallback(
                            changes,
                            false,
                            "NotImplemented",
                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }

            // Zero applied properties means failure, and the callers then log UnknownError.
            return propsAppliedCount > 0;
        }
    }
}
