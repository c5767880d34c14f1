/*
 * Applies drill-table differences to the destination board. A drill table is a smart union created
 * and removed through the board's union manager. Column differences are child changes: they are
 * gathered from the table change, ordered by GetColumnSortOrder and handed to ProcessChildren with
 * the table as their parent. ProcessChildren routes them to the column applier registered here.
 * Adding and updating both process children before table properties. Table properties go through
 * one setter switch that applies Location and Rotation last and wraps all setters in modify calls.
 * Outcomes go to LogWithCallback, and HasModifications is set only on the success paths.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ChangesApplier.Pcb.Appliers.Base;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal partial class DrillTableChangesApplier : BaseWithChildrenChangesApplier
    {
        #region Constructors

        public DrillTableChangesApplier(IClient client, ILogger logger = null) : base(client, logger) { }

        #endregion

        #region Methods

        public override bool IsSupportedObjectKind(string objectKind) => objectKind == "DrillTable";

        /// <summary>
        /// Calls the base registration first so any appliers it adds are kept, then adds the
        /// applier for the table's column changes.
        /// </summary>
        protected override void RegisterChildrenAppliers()
        {
            base.RegisterChildrenAppliers();
            ChildrenAppliers.Add(new DrillTableColumnChangesApplier(Client, Logger));
        }

        /// <summary>
        /// Derives a sort key from a column handle, which SplitTableColumnHandle splits into a
        /// table handle and a column sort id. Added or updated columns use the id itself. Removed
        /// columns use 1000 minus the id, so a higher id gets a lower key: removed columns 2 and 5
        /// get 998 and 995. A handle that does not split, or whose id is not an integer, gets -1.
        /// </summary>
        private int GetColumnSortOrder(ICMP_ObjectDifference change)
        {
            if (CommonHelper.SplitTableColumnHandle(change.GetHandle(), out string tableHandle, out string columnSortId) &&
                int.TryParse(columnSortId, out int sortId))
            {
                if (change.GetChangesKind() == TCMP_ChangesKind.Removed)
                    return 1000 - sortId;

                return sortId;
            }

            return -1;
        }

        protected override List<ICMP_ObjectDifference> GetChildrenChanges(ICMP_ObjectDifference parentChanges)
        {
            // The children are collected into a list and ordered by GetColumnSortOrder before any
            // is applied, so ProcessChildren sees them in key order.
            var childrenChanges = DiffHelper.EnumerateObjectDifferences(parentChanges, false, false).ToList();
            SortChanges(childrenChanges, (c) => GetColumnSortOrder(c));
            return childrenChanges;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();

            // The new table comes from the union manager, and its starting columns are removed at
            // once. The finished table then holds only the columns that the change's children add.
            var drillTable = EdpHelper.GetUnionManager(DestinationBoard).CreateSmartUnion(TSmartUnionObjectType.eDrillTable) as IPCB_DrillTableSU;
            EdpHelper.RemoveAllColumns(drillTable);
            // Columns are created before the table properties are set, with the new table passed
            // as their parent.
            ProcessChildren(GetChildrenChanges(changes), drillTable);

            // Set table properties
            if (propertyValues.Any() && !SetDrillTableProperties(changes, drillTable, propertyValues))
            {
                // On property failure the whole smart union is removed again, including the
                // columns just added, so no partial table stays on the board and no handle is
                // stamped.
                EdpHelper.GetUnionManager(DestinationBoard).RemoveSmartUnion(drillTable as IPCB_SmartUnionObject);
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // The handle is stamped only after success; removals and updates later locate the
            // table through FindDrillTableByHandle.
            PcbHandles.SetHandle(drillTable, changes.GetHandle());
            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var drillTable = FindDrillTableByHandle(changes.GetHandle());
            if (drillTable == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Removal goes through the union manager, the same path used to create tables.
            EdpHelper.GetUnionManager(DestinationBoard).RemoveSmartUnion(drillTable as IPCB_SmartUnionObject);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var drillTable = FindDrillTableByHandle(changes.GetHandle());
            if (drillTable == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Update children
            ProcessChildren(GetChildrenChanges(changes), drillTable);

            // Set table properties
            var props = DiffHelper.EnumeratePropertyDifferences(changes).ConvertToPropertyValues().ToList();
            // Column changes made above are already applied when this runs, so a property failure
            // here leaves them in place, logs UnknownError and skips setting HasModifications. An
            // update with no property differences skips this step and is reported as a success.
            if (props.Any() && !SetDrillTableProperties(changes, drillTable, props))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Returns true when at least one property was applied. SetBaseProperties counts as one
        /// success, each case whose setter succeeds adds one, and unknown names are logged as
        /// NotImplemented without stopping the loop. For example, the values ShowFooter and Net
        /// give 1 for ShowFooter plus the base result, with Net skipped, so the result is true.
        /// </summary>
        private bool SetDrillTableProperties(ICMP_ObjectDifference changes, IPCB_DrillTableSU drillTable, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty list returns false before BeginModify, which is why both callers check Any
            // first.
            if (!propertyValues.Any())
                return false;

            drillTable.BeginModify();
            try
            {
                int propertiesSetCount = SetBaseProperties(changes, drillTable, propertyValues) ? 1 : 0;
                // Need to put location and rotation property at the end
                foreach (var prop in CommonHelper.PutPropertiesAtEnd(propertyValues, "Location", "Rotation"))
                {
                    switch (prop.GetName())
                    {
                        // Location is applied by moving the table to the parsed coordinates with
                        // MoveToXY.
                        case "Location":
                            if (SetLocation(changes, prop, (x, y) => drillTable.MoveToXY(x, y)))
                                propertiesSetCount++;
                            break;
                        case "Rotation":
                            if (SetRotation(changes, prop, value => drillTable.SetState_Rotation(value)))
                                propertiesSetCount++;
                            break;
                        // Some change names drive setters with other names: ShowFooter sets
                        // IncludeTotal, TableBorderWidth sets LineWidth and HoleSortOrder sets
                        // SortOrder.
                        case "ShowFooter":
                            if (SetBoolValue(changes, prop, value => drillTable.SetState_IncludeTotal(value)))
                                propertiesSetCount++;
                            break;
                        // Font settings are written to the object returned by GetState_UseFont,
                        // not to the table itself; TextHeight sets its size and StrokeWidth sets
                        // its width.
                        case "TextHeight":
                            if (SetCoordValue(changes, prop, value => drillTable.GetState_UseFont().SetState_Size(value)))
                                propertiesSetCount++;
                            break;
                        case "UseTrueTypeFont":
                            if (SetBoolValue(changes, prop, value => drillTable.GetState_UseFont().SetState_UseTTFonts(value)))
                                propertiesSetCount++;
                            break;
                        case "FontName":
                            // FontName is written as the raw string with no conversion step, so it
                            // always counts as applied.
                            drillTable.GetState_UseFont().SetState_FontName(prop.GetValue());
                            propertiesSetCount++;
                            break;
                        case "FontId":
                            if (SetIntValue(changes, prop, value => drillTable.GetState_UseFont().SetState_FontID(value)))
                                propertiesSetCount++;
                            break;
                        case "Bold":
                            if (SetBoolValue(changes, prop, value => drillTable.GetState_UseFont().SetState_Bold(value)))
                                propertiesSetCount++;
                            break;
                        case "Italic":
                            if (SetBoolValue(changes, prop, value => drillTable.GetState_UseFont().SetState_Italic(value)))
                                propertiesSetCount++;
                            break;
                        case "Inverted":
                            if (SetBoolValue(changes, prop, value => drillTable.GetState_UseFont().SetState_Inverted(value)))
                                propertiesSetCount++;
                            break;
                        case "SymbolSize":
                            if (SetCoordValue(changes, prop, value => drillTable.SetState_SymbolSize(value)))
                                propertiesSetCount++;
                            break;
                        case "DrillTableStyle":
                            // Each enum case names the target enum type in its lambda parameter,
                            // which tells SetEnumValue what type to convert the value to.
                            if (SetEnumValue(changes, prop, (TDrillTableStyle value) => drillTable.SetState_DrillTableStyle(value)))
                                propertiesSetCount++;
                            break;
                        case "DrillSymbolKind":
                            if (SetEnumValue(changes, prop, (TDrillSymbol value) => drillTable.SetState_DrillSymbolKind(value)))
                                propertiesSetCount++;
                            break;
                        case "HoleSortOrder":
                            if (SetEnumValue(changes, prop, (THoleSortOrder value) => drillTable.SetState_SortOrder(value)))
                                propertiesSetCount++;
                            break;
                        case "Alignment":
                            if (SetEnumValue(changes, prop, (TSmartUnionAlignmentType value) => drillTable.SetState_Alignment(value)))
                                propertiesSetCount++;
                            break;
                        case "TableBorderWidth":
                            if (SetCoordValue(changes, prop, value => drillTable.SetState_LineWidth(value)))
                                propertiesSetCount++;
                            break;
                        case "StrokeWidth":
                            if (SetCoordValue(changes, prop, value => drillTable.GetState_UseFont().SetState_Width(value)))
                                propertiesSetCount++;
                            break;
                        case "PrimaryUnits":
                            if (SetEnumValue(changes, prop, (TUnit value) => drillTable.SetState_PrimaryUnits(value)))
                                propertiesSetCount++;
                            break;
                        case "UseSecondaryUnits":
                            if (SetBoolValue(changes, prop, value => drillTable.SetState_UseSecondaryUnits(value)))
                                propertiesSetCount++;
                            break;
                        case "ImperialPrecision":
                            if (SetIntValue(changes, prop, value => drillTable.SetState_ImperialPrec(value)))
                                propertiesSetCount++;
                            break;
                        case "MetricPrecision":
                            if (SetIntValue(changes, prop, value => drillTable.SetState_MetricPrec(value)))
                                propertiesSetCount++;
                            break;
                        case "LayerPairIndex":
                            if (SetIntValue(changes, prop, value => drillTable.SetState_LayerPairIndex(value)))
                                propertiesSetCount++;
                            break;
                        // These names are accepted without effect and listed so they are not
                        // reported as unimplemented.
                        case "UniqueId":
                        case "UnionIndex":
                        case "IsTearDrop":
                        case "IsKeepOutForVia":
                        case "IsKeepOut":
                        case "IsKeepOutForTrack":
                        case "IsKeepOutForTHPad":
                        case "Net":
                        case "Layer":
                        case "Expansion.SolderMask.Mode":
                        case "Expansion.SolderMask":
                        case "Expansion.PasteMask.Mode":
                        case "Expansion.PasteMask":
                        case "IsKeepOutForCopper":
                        case "IsKeepOutForSMDPad":
                            break;
                        default:
                            LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{prop.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                return propertiesSetCount > 0;
            }
            finally
            {
                // Both calls sit in the finally block, with Invalidate before EndModify, so they
                // run even when a setter throws.
                drillTable.Invalidate();
                drillTable.EndModify();
            }
        }

        #endregion
    }
}
