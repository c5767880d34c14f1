/*
 * Bridges the schematic data layer and the layer-2 model for callers through the Instance
 * singleton, which implements IDataModelUtils and ISch_DataModelUtils. Static Layer-1 helpers wrap
 * data-layer parameters and labels into layer-2 Parameter and Label objects. Most interface
 * methods only forward their arguments to IExternalDataAccess, resolved from IoCProvider, or to
 * static utility classes, so the class keeps no state of its own. DescribeClearanceMatrixChanges
 * is the one method with its own logic: it sorts the scopes and rules of two clearance matrices
 * and walks both sorted lists with DoInOrderForAll to build a change description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.AlternatePinFunctions;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.ConstraintManagerData;
using Melnotro.Edp.Classes.Utils;
using EDP.Common.Notifications;
using RT_PCB;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Editor;
using SCHInterfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Utils
{
    /// <summary>
    /// Container for utilities that perform general base model operations or are used by another .NET languages.
    /// </summary>
    public class DataModelUtils : IDataModelUtils, ISch_DataModelUtils
    {
        // Create a synchronized singleton instance of this type
        public static DataModelUtils Instance { get; } = new DataModelUtils();

        #region Layer-1

        /// <summary>
        /// Create a layer-2 parameter from the extent ISchDataParameter
        /// </summary>
        public static Parameter CreateParameter(ISchDataParameter schParameter, string name = null, string value = null, string description = null)
        {
            // Layer1Utils receives a factory lambda so the object it builds is a layer-2
            // Parameter; the optional name, value and description are passed through unchanged.
            return Layer1Utils.CreateParameter(schParameter, (id, name1, value1, description1) => new Parameter(id, name1, value1, description1), name, value, description);
        }

        /// <summary>
        /// Create a list of layer-2 parameters from the extent ISchDataParameters
        /// </summary>
        public static IEnumerable<Parameter> CollectParameters(ISchDataContainer container)
        {
            // The same factory shape as CreateParameter makes every collected item a layer-2
            // Parameter.
            return Layer1Utils.CollectParameters(container, (id, name, value, description) => new Parameter(id, name, value, description));
        }

        /// <summary>
        /// Creates new layer-2 label of given data layer-1 label
        /// </summary>
        public static Label CreateLabel(ISchDataLabel dataLabel)
        {
            var uniqueId = dataLabel.GetUniqueId();

            // A null or empty unique id on the data label yields a freshly created Layer2Id;
            // otherwise the layer-2 label reuses the data label's id.
            var label = new Label(string.IsNullOrEmpty(uniqueId) ? Layer2Id.Create() : new Layer2Id(uniqueId));
            // Binds the new layer-2 label to its data-layer label before it is returned.
            label.SetSchData(dataLabel);

            return label;
        }

        #endregion

        #region IDataModelUtils impl

        public void PreProcessDrag(ISchDocument document, IGraphicalObject graphObject)
        {
            // Snapping applies only to sheets in the metric unit system; any other document, or a
            // sheet in another unit system, returns with nothing done.
            if (document is not ISheet sheet || sheet.GetState_UnitSystem() != TUnitSystem.eMetric)
            {
                return;
            }

            var wireSnapper = new Sch.Commands.Interactive.Utils.MetricWireSnapper(sheet, graphObject);
            wireSnapper.Execute();
        }

        public void ProcessFastCrossSelectNotification(IFastCrossSelectNotification fastCrossSelectNotification)
        {
            FastCrossSelectUtils.ProcessFastCrossSelectNotification(fastCrossSelectNotification);
        }

        public void PushPartToSheet(ISchDocument document, ISchComponent component)
        {
            // IExternalDataAccess is resolved from IoCProvider on every call here and in the other
            // forwarding methods, so no instance is cached.
            IoCProvider.Resolve<IExternalDataAccess>().PushPartToSheet(document, component);
        }

        public void CreateDocumentFromSheetSymbolAndTryAddItToProject(ISchSheetSymbol sheetSymbol, ISchDocument document)
        {
            IoCProvider.Resolve<IExternalDataAccess>().CreateDocumentFromSheetSymbolAndTryAddItToProject(sheetSymbol, document);
        }

        public ISchSheetSymbol CreateSheetSymbolFromDocument(ISchDocument docToPlaceSheetSymbolOn,
            string docToCreateSheetSymbolFromFilePath, bool interactiveCreate, TSheetSymbolType symbolType,
            bool reversePortConnections,
            string designItemId, string sourceLibraryName, string vaultGuid, string itemGuid, string revisionGuid, string revisionName)
        {
            return IoCProvider.Resolve<IExternalDataAccess>().CreateSheetSymbolFromDocument(docToPlaceSheetSymbolOn, docToCreateSheetSymbolFromFilePath, interactiveCreate,
                symbolType, reversePortConnections, designItemId, sourceLibraryName, vaultGuid, itemGuid, revisionGuid, revisionName);
        }

        public bool PlaceSheetSymbolOnDocument(ISchSheetSymbol sheetSymbol, ISchDocument docToPlaceSheetSymbolOn, bool interactivePlace, int locationX, int locationY)
        {
            return IoCProvider.Resolve<IExternalDataAccess>().PlaceSheetSymbolOnDocument(sheetSymbol, docToPlaceSheetSymbolOn, interactivePlace, locationX, locationY);
        }

        public string GetSheetSizeDescription(TSheetStyle sheetStyle, TUnitSystem unit)
        {
            return sheetStyle.SheetSizeDescription(unit);
        }

        public IComponentSubPartsInfo GetComponentSubPartsInfo(ISch_Component component)
        {
            // The as cast yields null for a component that is not an ISchComponent, and that null
            // is handed on to the resolved service.
            return IoCProvider.Resolve<IExternalDataAccess>().GetComponentSubPartsInfo(component as ISchComponent);
        }

        public IComponentSubPartsInfo GetComponentSubPartsInfo(IPart dmPart)
        {
            return IoCProvider.Resolve<IExternalDataAccess>().GetComponentSubPartsInfo(dmPart);
        }

        public void UpdateComponentSubPartsToGivenRevision(IComponentSubPartsInfo componentSubPartsInfo, string vaultGuid, string itemGuid, string revisionGuid, string designItemId, string sourceLibraryName)
        {
            IoCProvider.Resolve<IExternalDataAccess>().UpdateComponentSubPartsToGivenRevision(componentSubPartsInfo, vaultGuid, itemGuid, revisionGuid, designItemId, sourceLibraryName);
        }

        public IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo(ISch_SheetSymbol sheetSymbol)
        {
            return IoCProvider.Resolve<IExternalDataAccess>().GetManagedSheetParentSymbolsInfo(sheetSymbol as ISchSheetSymbol);
        }

        public IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo(ISheetSymbol dmSheetSymbol)
        {
            return IoCProvider.Resolve<IExternalDataAccess>().GetManagedSheetParentSymbolsInfo(dmSheetSymbol);
        }

        public void UpdateManagedSheetParentSymbolsToGivenRevision(IManagedSheetParentSymbolsInfo managedSheetParentSymbolsInfo,
            string vaultGuid, string itemGuid, string revisionGuid)
        {
            IoCProvider.Resolve<IExternalDataAccess>().UpdateManagedSheetParentSymbolsToGivenRevision(managedSheetParentSymbolsInfo, vaultGuid, itemGuid, revisionGuid);
        }

        public bool ChangeComponentsLibraryToLibrary(ISafeInterfaceList schComponents, string libraryName, string tableName, bool allowSelectNew)
        {
            // The safe list items are copied into a List<SchComponent>, scacNone is passed as the
            // action argument, and the method returns true for any resulting action except
            // scacCancel.
            return ComponentLibraryUtils.ChangeComponentsToLibrary(new List<SchComponent>(SafeInterfaceList.GetItems<SchComponent>(schComponents)), libraryName, tableName,
                       allowSelectNew, TSourceChangeAction.scacNone) != TSourceChangeAction.scacCancel;
        }

        public bool ChangeComponentsLibraryToVault(ISafeInterfaceList schComponents, string vaultGuid, bool allowSelectNew)
        {
            return ComponentLibraryUtils.ChangeComponentsToVault(new List<SchComponent>(SafeInterfaceList.GetItems<SchComponent>(schComponents)), vaultGuid,
                       allowSelectNew, TSourceChangeAction.scacNone) != TSourceChangeAction.scacCancel;
        }

        public ISafeInterfaceList DecomposePinNameToPinFunctions(string pinName)
        {
            // The extracted alternate function names are wrapped in a read-only typed safe list of
            // strings.
            return SafeInterfaceList.ReadOnlyTyped<string>(AlternatePinFunctionUtils.ExtractAlternatePinFunctions(pinName));
        }

        public string DescribeClearanceMatrixChanges(IClearancesMatrix oldMatrix, IClearancesMatrix newMatrix)
        {
            static List<RuleAdapter> GetRulesFromMatrix(IClearancesMatrix matrix)
            {
                // A null matrix gives an empty list, so when one side is null every rule on the
                // other side is reported as added or removed. Rules are wrapped in RuleAdapter,
                // sorted with RuleAdapter.Comparer and then deduplicated by Distinct; the sort
                // matters because DoInOrderForAll needs both lists in comparer order.
                return matrix == null
                           ? new List<RuleAdapter>()
                           : Enumerable.Range(0, matrix.DM_RulesCount())
                               .Select(i => new RuleAdapter(matrix.DM_Rule(i))).OrderBy(r => r, new RuleAdapter.Comparer())
                               .Distinct()
                               .ToList();
            }

            var descriptions = new List<string>();
            var oldScopes = ScopesFromMatrix(oldMatrix);
            var newScopes = ScopesFromMatrix(newMatrix);
            // Matched scopes pass a null callback and add nothing; a scope only in the new matrix
            // adds "Add 'X' scope" and one only in the old matrix adds "Remove 'X' scope", with
            // names compared ignoring case.
            DoInOrderForAll(oldScopes, newScopes, StringComparer.OrdinalIgnoreCase, null,
                s => descriptions.Add($"Add '{s}' scope"), s => descriptions.Add($"Remove '{s}' scope"));

            var oldRules = GetRulesFromMatrix(oldMatrix);
            var newRules = GetRulesFromMatrix(newMatrix);
            DoInOrderForAll(oldRules, newRules, new RuleAdapter.Comparer(),
                (oldRule, newRule) =>
                {
                    if (!oldRule.Attributes.Equals(newRule.Attributes, StringComparison.OrdinalIgnoreCase))
                    {
                        descriptions.Add($"{oldRule.Description} -> {newRule.Description}");
                    }
                },
                rule => descriptions.Add($"<none> -> {rule.Description}"),
                rule => descriptions.Add($"{rule.Description} -> <none>"));

            // Entries keep the order scopes first, then rules, and are joined by '|'; identical
            // matrices give an empty string. Example: old scopes [A], new scopes [A, B] and
            // unchanged rules give "Add 'B' scope".
            return string.Join("|", descriptions);
        }

        public ISafeInterfaceList ReuseBlocksFindAllInstances(ISafeInterfaceList reuseBlocks, out string notSelectedInstanceNames)
        {
            // The safe list is converted to ISchReuseBlockImplementation items for the service,
            // and the returned items are boxed as objects into a new SafeInterfaceList;
            // notSelectedInstanceNames is set by the service.
            return new SafeInterfaceList(IoCProvider.Resolve<IExternalDataAccess>().ReuseBlocksFindAllInstances(reuseBlocks.ToList<ISchReuseBlockImplementation>(), out notSelectedInstanceNames).Cast<object>().ToList());
        }

        public void ReuseBlocksDissolve(ISafeInterfaceList reuseBlocks)
        {
            IoCProvider.Resolve<IExternalDataAccess>().ReuseBlocksDissolve(reuseBlocks.ToList<ISchDataObject>());
        }

        public IReuseBlockInstancesInfo GetReuseBlocksInstancesInfo(ISch_SchematicBlock reuseBlock, string latestRevisionGuid)
        {
            // As with the other overloads, the as cast passes null when the block does not
            // implement ISchReuseBlockImplementation.
            return IoCProvider.Resolve<IExternalDataAccess>().GetReuseBlocksInstancesInfo(reuseBlock as ISchReuseBlockImplementation, latestRevisionGuid);
        }

        public IReuseBlockInstancesInfo GetReuseBlocksInstancesInfo(ISch_ReuseSheetSymbol reuseBlock, string latestRevisionGuid)
        {
            return IoCProvider.Resolve<IExternalDataAccess>().GetReuseBlocksInstancesInfo(reuseBlock as ISchReuseBlockImplementation, latestRevisionGuid);
        }

        public IConstraintManagerData DeserializeConstraintManagerData(IDocument ownerDocument, string serializedData)
        {
            return ConstraintManagerDataUtils.DeserializeConstraintManagerData(ownerDocument, serializedData);
        }

        #endregion

        /// <summary>
        /// Collects the scope names of the given matrix, ordered by name.
        /// </summary>
        internal static List<string> ScopesFromMatrix(IClearancesMatrix matrix)
        {
            // The final OrderBy on the name replaces the earlier priority ordering, so the result
            // is sorted by name alone. DoInOrderForAll relies on that, so the sort uses the same
            // OrdinalIgnoreCase comparer as the merge.
            return matrix == null
                       ? new List<string>()
                       : Enumerable.Range(0, matrix.DM_ScopesCount())
                           .Select(matrix.DM_Scope)
                           .OrderBy(s => RuleAdapter.Comparer.GetScopeTypePriority((TMatrixItemType)s.DM_ItemType()))
                           .Select(s => s.DM_Name())
                           .OrderBy(s => s, StringComparer.OrdinalIgnoreCase)
                           .ToList();
        }

        /// <summary>
        /// Walks two ordered lists side by side and reports matched, added and removed items.
        /// </summary>
        internal static void DoInOrderForAll<T>(List<T> oldItems, List<T> newItems, IComparer<T> comparer, Action<T, T> onMatched, Action<T> onAdded, Action<T> onRemoved)
        {
            // Merge walk over two lists that must already be sorted by comparer; the indexes only
            // move forward, so each item is visited once and the walk takes at most old count plus
            // new count steps.
            int oldIndex = 0;
            int newIndex = 0;

            while (oldIndex < oldItems.Count && newIndex < newItems.Count)
            {
                var oldItem = oldItems[oldIndex];
                var newItem = newItems[newIndex];
                // Matching uses T.Equals rather than the comparer, so a pair the comparer ranks as
                // zero but that is not Equal falls to the added branch. Example: old [a, c], new
                // [b, c] reports a removed, then b added, then c matched.
                if (oldItem.Equals(newItem))
                {
                    onMatched?.Invoke(oldItem, newItem);
                    oldIndex++;
                    newIndex++;
                }
                else if (comparer.Compare(oldItem, newItem) < 0)
                {
                    onRemoved?.Invoke(oldItem);
                    oldIndex++;
                }
                else
                {
                    onAdded?.Invoke(newItem);
                    newIndex++;
                }
            }

            // Once one list is exhausted the rest of the other is drained: remaining old items are
            // removed, remaining new ones added; at most one of these loops does any work.
            for (; oldIndex < oldItems.Count; oldIndex++)
            {
                onRemoved?.Invoke(oldItems[oldIndex]);
            }

            for (; newIndex < newItems.Count; newIndex++)
            {
                onAdded?.Invoke(newItems[newIndex]);
            }
        }
    }
}
