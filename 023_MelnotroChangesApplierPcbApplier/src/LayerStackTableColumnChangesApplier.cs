/*
 * Applies added, removed and updated layer stack table columns from a comparison difference to the
 * PCB layer stack table passed as the parent object. Each handler casts the parent to the table,
 * finds the target column by handle, turns off the column's checking state, and writes properties
 * through one shared setter. Successful changes set HasModifications, and results are reported
 * through LogWithCallback. A column type change swaps in a new column object at the same index, so
 * the setter handles the type first and keeps working on the replacement.
 */
using TeldeZa.Contracts;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applies changes for layer stack table columns
    /// </summary>
    internal class LayerStackTableColumnChangesApplier : BaseChangesApplier
    {
        public LayerStackTableColumnChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            // The comparison is an exact, case-sensitive match on this one kind string.
            return objectKind == "LayerStackTableColumn";
        }

        /// <summary>
        /// Finds a layer stack table column by handle
        /// </summary>
        private IPCB_LayerStackTableColumn? FindLayerStackTableColumnByHandle(string handle, IPCB_LayerStackTable layerStackTable)
        {
            // Linear scan by index that returns the first column whose handle equals the requested
            // one, or null when none matches or the table has no columns.
            var columns = layerStackTable.GetState_Columns();
            for (int i = 0; i < columns.GetCount(); i++)
            {
                var column = columns.GetColumnByIndex_IPCB_LayerStackTableColumns(i);
                if (PcbHandles.GetHandle(column) == handle)
                    return column;
            }
            return null;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var layerStackTable = parentObject as IPCB_LayerStackTable;
            if (layerStackTable is null)
            {
                // The columns are reached only through the table, so a parent that is missing or
                // is not a table aborts with an exception rather than a logged failure.
                throw new System.ArgumentNullException("Parent must be assigned");
            }

            // Materialized once because the list is searched, tested with Any and enumerated again
            // by the setter.
            var properties = DiffHelper.EnumeratePropertyValues(changes).ToList();
            var columnTypeProp = DiffHelper.FindPropertyByName(properties, PropertyNames.ColumnType);

            // The column type is required because CreateColumnByType needs it. When it is absent
            // or does not parse, nothing is created and TargetNotFound is logged.
            if (columnTypeProp == null || !GetEnumValue<RT_PCB.TLayerStackTableColumnType>(columnTypeProp, out var columnType))
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot add \"{changes.GetDisplayText()}\" needed property \"{PropertyNames.ColumnType}\" was not found or invalid");
                return;
            }

            var columnNameProp = DiffHelper.FindPropertyByName(properties, PropertyNames.Name);
            // Without a Name property, the difference's own name is used as the column name.
            string columnName = columnNameProp != null ? columnNameProp.GetValue() : changes.GetName();

            // The new column is created from the collection, has checking turned off, and only
            // then is added to the table.
            var createdColumn = layerStackTable.GetState_Columns().CreateColumnByType(columnType, columnName);
            ((IPCB_SmartUnionCustomTableColumn2)createdColumn).SetState_DoChecking(false);
            layerStackTable.GetState_Columns().Add(createdColumn);

            // The list always holds the ColumnType property at this point, so the setter always
            // runs. ChangeColumnType returns early because the type already matches. If the setter
            // reports failure, the column stays in the table but HasModifications is not set.
            if (properties.Any() && !SetLayerStackTableColumnProperties(changes, createdColumn, properties))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var layerStackTable = parentObject as IPCB_LayerStackTable;
            if (layerStackTable is null)
            {
                throw new System.ArgumentNullException("Parent must be assigned");
            }

            // The column is matched by the handle recorded in the difference.
            var column = FindLayerStackTableColumnByHandle(changes.GetHandle(), layerStackTable);
            if (column == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            ((IPCB_SmartUnionCustomTableColumn2)column).SetState_DoChecking(false);
            layerStackTable.GetState_Columns().Remove(column);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var layerStackTable = parentObject as IPCB_LayerStackTable;
            if (layerStackTable is null)
            {
                throw new System.ArgumentNullException("Parent must be assigned");
            }

            var column = FindLayerStackTableColumnByHandle(changes.GetHandle(), layerStackTable);
            if (column == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            ((IPCB_SmartUnionCustomTableColumn2)column).SetState_DoChecking(false);

            // Only properties that differ are applied, converted to their target values.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
            // With no property differences, the setter is skipped and the update is still reported
            // as a success.
            if (propertyValues.Any() && !SetLayerStackTableColumnProperties(changes, column, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Changes the type of a layer stack table column by removing the old one and creating a new one
        /// Doesnt keep the original column object reference, so we can modify the column object after this function
        /// </summary>
        private bool ChangeColumnType(ref IPCB_LayerStackTableColumn layerStackTableColumn, RT_PCB.TLayerStackTableColumnType newColumnType, string columnName)
        {
            // When the type is unchanged, the same object is kept and the call counts as applied.
            var oldColumnType = layerStackTableColumn.GetState_ColumnType();
            if (oldColumnType == newColumnType)
                return true;

            var columns = layerStackTableColumn.GetState_ParentTable().GetState_Columns();
            // The index is read before removal so the replacement keeps its position. For example,
            // a column at index 2 changing type is removed and the new one is inserted back at
            // index 2.
            int columnIndex = layerStackTableColumn.GetState_Index();
            // Settings are copied from the old column before removal. The new column takes
            // columnName, which is null when the difference has no Name property.
            var newColumn = columns.CreateColumnByType(newColumnType, columnName);
            newColumn.CopyFrom(layerStackTableColumn);
            columns.Remove(layerStackTableColumn);
            columns.Insert(columnIndex, newColumn);

            // This writes the replacement back through the ref argument. Because the setter's
            // lambdas share that variable, properties applied after the type change go to the new
            // column.
            layerStackTableColumn = newColumn;

            return true;
        }

        private bool SetLayerStackTableColumnProperties(ICMP_ObjectDifference changes, IPCB_LayerStackTableColumn layerStackTableColumn, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty property list counts as nothing applied.
            if (!propertyValues.Any())
                return false;

            // ColumnType is moved to the front so any column replacement happens before other
            // properties are written to the column.
            var propValues = CommonHelper.PutPropertiesAtStart(propertyValues, PropertyNames.ColumnType);
            // The name comes from the incoming properties and is used only when a type change
            // creates a new column.
            var columnNameProp = DiffHelper.FindPropertyByName(propertyValues, PropertyNames.Name);
            int appliedProperties = 0;

            foreach (var property in propValues)
            {
                string propertyName = property.GetName();
                switch (propertyName)
                {
                    case PropertyNames.ColumnType:
                        // This counts only when the enum value parses and ChangeColumnType returns
                        // true.
                        if (SetEnumValue<RT_PCB.TLayerStackTableColumnType>(changes, property, (value) => ChangeColumnType(ref layerStackTableColumn, value, columnNameProp?.GetValue())))
                            appliedProperties++;
                        break;
                    case PropertyNames.Caption:
                        // The caption is written as the raw string and always counts.
                        layerStackTableColumn.SetState_Caption(property.GetValue());
                        appliedProperties++;
                        break;
                    case PropertyNames.Visible:
                        if (SetBoolValue(changes, property, (value) => layerStackTableColumn.SetState_Visible(value)))
                            appliedProperties++;
                        break;
                    case PropertyNames.ColumnMinWidth:
                        // Width values go through coordinate conversion, and a failed conversion
                        // is not counted.
                        if (SetCoordValue(changes, property, (value) => layerStackTableColumn.SetState_MinWidth(value)))
                            appliedProperties++;
                        break;
                    case PropertyNames.ColumnWidth:
                        if (SetCoordValue(changes, property, (value) => layerStackTableColumn.SetState_Width(value)))
                            appliedProperties++;
                        break;
                    case PropertyNames.ColumnAutoSize:
                        if (SetBoolValue(changes, property, (value) => layerStackTableColumn.SetState_Autosize(value)))
                            appliedProperties++;
                        break;
                    case PropertyNames.TextAlignment:
                        if (SetEnumValue<TTextAlignment>(changes, property, (value) => layerStackTableColumn.SetState_CellAlignment(value)))
                            appliedProperties++;
                        break;
                    case PropertyNames.HeaderAlignment:
                        if (SetEnumValue<TTextAlignment>(changes, property, (value) => layerStackTableColumn.SetState_HeaderAlignment(value)))
                            appliedProperties++;
                        break;
                    // ColumnIndex is deliberately ignored and not counted, so this applier never
                    // moves a column.
                    case PropertyNames.ColumnIndex:
                        break;
                    default:
                        // Unknown properties are logged without stopping the loop, so the
                        // remaining properties are still applied.
                        LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{property.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }

            // For example, Caption plus one unknown property gives 1 and returns true. A list
            // holding only ColumnIndex gives 0 and returns false, and the caller then logs
            // UnknownError.
            return appliedProperties > 0;
        }
    }
}
