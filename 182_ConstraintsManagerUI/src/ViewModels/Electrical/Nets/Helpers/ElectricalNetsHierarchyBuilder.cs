/*
 * Builds the rows of the electrical nets grid from a constraint document, together with a map from
 * each scope to the scopes it was placed under. MakeHierarchy creates an All Nets root and walks
 * the net and xNet classes, their members and the nets mapped to each xNet. It then adds the xNets
 * and nets not yet placed. CreateElectricalNode links each row to its parent and records that
 * parent in the map. The tree is copied into the target collection depth-first, or as a flat
 * sorted list in custom-values-only mode. GetClosestParent later walks the map upward to the
 * nearest scope whose constraint defines a given rule type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Models.Ecs;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Infrastructure.Comparators;
using Melnotro.Controls.Wpf;
using ConstraintsManager.UI.Infrastructure.Configs;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets.Helpers
{
    public static class ElectricalNetsHierarchyBuilder
    {
        /// <summary>
        /// Shared by every sort in this class so that names are ordered the same way everywhere,
        /// using the current culture.
        /// </summary>
        private static readonly AlphaNumericComparator AlphaNumericComparator =
            new AlphaNumericComparator(StringComparison.CurrentCulture, false);
        
        /// <summary>
        /// Adapter handed to every row as its hierarchy source. It answers parent lookups by asking
        /// the view model for the closest parent scope, then finding that scope's row in whichever
        /// collection it currently holds.
        /// </summary>
        private sealed class ElectricalNetHierarchySourceViewModel : IElectricalNetHierarchySourceViewModel
        {
            private readonly ElectricalNetsViewModel viewModel;
            /// <summary>
            /// Starts as the working list built in MakeHierarchy. SetItems switches it to the
            /// collection the grid shows.
            /// </summary>
            private ElectricalNetsItemCollection items;
            
            public ElectricalNetHierarchySourceViewModel(ElectricalNetsViewModel viewModel, ElectricalNetsItemCollection items)
            {
                this.viewModel = viewModel;
                this.items = items;
            }
            
            public ElectricalNetsItemViewModel? GetClosestParent(ElectricalNetsItemViewModel? childScope, RuleType ruleType)
            {
                // The view model answers in scopes, and FindByScope maps that scope back to a row
                // of the current collection.
                var result = viewModel.GetClosestParent(childScope?.Scope, ruleType);
                return items.FindByScope(result);
            }
            
            public void SetItems(ElectricalNetsItemCollection newItems)
            {
                items = newItems;
            }
        }

        /// <summary>
        /// Fills targetCollection as a side effect and returns the scope-to-parents map. A scope
        /// placed in several spots, such as a net both in a class and under an xNet, gets one entry
        /// whose set holds every parent it was placed under.
        /// </summary>
        public static Dictionary<IScopeData, HashSet<IScopeData>> MakeHierarchy(ElectricalNetsViewModel parentVm,
            ElectricalNetsItemCollection targetCollection, IConstraintDocument document,
            IViewModelBaseServices services)
        {
            Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy = new();
            var repository = services.Repository;

            // Working list of every row created. In custom-values-only mode CreateElectricalNode
            // adds only the rows with overridden rules.
            ElectricalNetsItemCollection observableItems = [];
            var uiGridContextModel = new ElectricalNetHierarchySourceViewModel(parentVm, observableItems);
            List<ElectricalNetsItemViewModel> rootItems = [];
            // Members already placed under a class or xNet are collected here, so the leftover
            // passes at the end do not add them a second time under a root.
            HashSet<IScopeData> usedScopes = [];
            
            var allNetsNode = CreateElectricalNode(uiGridContextModel, null,
                repository.Scopes.GetDefaultScope(ScopeType.Net), ElectricalScopeType.AllNets, observableItems,
                document, logicalHierarchy, services);
            
            rootItems.Add(allNetsNode);
            
            // Maps a scope type to the row its classes hang under. Net classes go under All Nets,
            // and the first predefined class of any other type becomes that type's root.
            Dictionary<ScopeType, ElectricalNetsItemViewModel> scopesRoots = new()
            {
                [ScopeType.Net] = allNetsNode
            };

            var allClasses = GetClassCollection(document);

            // Predefined classes sort first so that each type's root is registered before that
            // type's user classes look it up. For example, with a predefined xNet class P and a
            // user xNet class U, P is added under All Nets and registered, and then U is placed
            // under P.
            var electricalClasses = allClasses
                .OrderByDescending(x => x.IsPredefined)
                .ThenBy(x => x.Name.ToLowerInvariant(), AlphaNumericComparator);

            foreach (var electricalScope in electricalClasses)
            {
                // Deleted classes are skipped, as is the class the All Nets row was built from, so
                // that class does not appear twice.
                if (electricalScope.IsDeleted || Equals(allNetsNode.GetSourceScope(), electricalScope))
                {
                    continue;
                }

                var electricalScopeType = GetElectricalNetsClassScopeType(electricalScope);

                var parent = scopesRoots.TryGetValue(electricalScope.ScopeType, out var electricalNetsItemViewModel)
                    ? electricalNetsItemViewModel
                    : allNetsNode;
                
                var electricalClassNode = CreateElectricalNode(uiGridContextModel,parent, electricalScope, electricalScopeType,
                    observableItems, document, logicalHierarchy, services);

                
                // Because Net is already a key, this only triggers for the first predefined class
                // of another type. That class becomes the root, and its members are not listed
                // here.
                if (electricalScope.IsPredefined && !scopesRoots.ContainsKey(electricalScope.ScopeType))
                {
                    scopesRoots.Add(electricalScope.ScopeType, electricalClassNode);
                    continue;
                }

                if (electricalScope.ScopeType == ScopeType.xNet)
                {
                    // Members of an xNet class take their row type from their own ScopeType, and
                    // each member's mapped nets are nested one level deeper.
                    var memberScopeType = GetElectricalNetsScopeType(electricalScope);

                    var netsInClass = document.Scopes[electricalScope.ScopeType][electricalScope]
                        .OrderBy(x => x.Name, AlphaNumericComparator);
                    foreach (var netInClassScope in netsInClass)
                    {
                        if (netInClassScope.IsDeleted)
                        {
                            continue;
                        }
                        
                        // The member is marked used before its nets are added, so neither the
                        // member nor its nets are attached again by the leftover passes.
                        usedScopes.Add(netInClassScope);
                        var netInClassNode = CreateElectricalNode(uiGridContextModel, electricalClassNode, netInClassScope, memberScopeType, observableItems,
                            document, logicalHierarchy, services);
                        
                        if (document.XNetToScopes.TryGetValue(netInClassScope, out var xNetToNetInClassMap))
                        {
                            foreach (var xNetMap in xNetToNetInClassMap.OrderBy(item => item.Name, AlphaNumericComparator))
                            {
                                CreateElectricalNode(uiGridContextModel,
                                    netInClassNode, xNetMap, ElectricalScopeType.Net, observableItems, document,
                                    logicalHierarchy, services);
                                usedScopes.Add(xNetMap);
                            }
                        }
                    }
                }
                else
                {
                    // Just Net Classes
                    var items = document.Scopes[electricalScope.ScopeType][electricalScope]
                        .OrderBy(item => item.Name, AlphaNumericComparator);
                    // Each member of a plain net class becomes a Net row under the class and is
                    // marked used.
                    foreach (var scope in items)
                    {
                        CreateElectricalNode(uiGridContextModel,electricalClassNode, scope,
                            ElectricalScopeType.Net, observableItems, document,
                            logicalHierarchy, services);
                        usedScopes.Add(scope);
                    }
                }
            }
            
            // Leftovers are added only after every class is processed, so usedScopes is complete
            // by then. xNets go first because the nets they pull in are marked used, and those
            // nets are then not repeated under All Nets.
            AddxNetsWithoutClassToHierarchy(uiGridContextModel, observableItems,document, services, usedScopes, scopesRoots, logicalHierarchy);
            AddNetWithoutClassToHierarchy(uiGridContextModel, observableItems, document, services, usedScopes,
                allNetsNode, logicalHierarchy);

            // The target is filled inside the block the collection declares, which the using
            // disposes when filling ends. Capacity is sized from the working list.
            using (targetCollection.DeclareSuppressChangeEventsBlock())
            {
                targetCollection.SetCapacity(observableItems.Count);

                // In custom-values-only mode the rows come from the filtered working list.
                // Otherwise they come from walking the tree from the root, so each row is followed
                // by its descendants.
                if (repository.Settings.GetShowOnlyObjectsCustomValues())
                {
                    AddOnlyCustomValuesObjectsToCollection(observableItems, targetCollection);
                }
                else
                {
                    FlattenHierarchyToCollection(rootItems, targetCollection);
                }
            }

            // Only now is the adapter pointed at the displayed collection, so parent lookups made
            // after building resolve against the rows the grid shows.
            uiGridContextModel.SetItems(targetCollection);

            return logicalHierarchy;
        }

        /// <summary>
        /// Creates one row and attaches it to its parent's Children unless single is set. The row
        /// is added to the working list subject to the custom-values filter, and its parent link is
        /// recorded in the logical map. Rows that pass the filter get Level 0 because they are
        /// shown flat.
        /// </summary>
        private static ElectricalNetsItemViewModel CreateElectricalNode(IElectricalNetHierarchySourceViewModel hierarchySource,
            ElectricalNetsItemViewModel? parent, IScopeData scope, ElectricalScopeType scopeType,
            ObservableCollectionEx<ElectricalNetsItemViewModel> collection, IConstraintDocument document,
            Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy, IViewModelBaseServices baseServices,
            bool single = false)
        {
            var repository = baseServices.Repository;

            var childNodeViewModel = new ElectricalNetsItemViewModel(hierarchySource, scope, parent,
                document, scopeType, baseServices);

            if (parent is not null && !single)
            {
                parent.Children.Add(childNodeViewModel);
            }

            if (!repository.Settings.GetShowOnlyObjectsCustomValues())
            {
                collection.Add(childNodeViewModel);
            }
            else if (childNodeViewModel.HasOverridenRules())
            {
                childNodeViewModel.Level = 0;
                collection.Add(childNodeViewModel);
            }

            // Runs for every row, shown or not, so the logical map stays complete even when the
            // working list is filtered.
            AddElementToLogicalHierarchy(scope, parent?.Scope, logicalHierarchy);

            return childNodeViewModel;
        }

        /// <summary>
        /// Ensures every scope has an entry even without a parent; for example, the All Nets scope
        /// maps to an empty set. A repeated parent is ignored by the HashSet.
        /// </summary>
        private static void AddElementToLogicalHierarchy(IScopeData scope, IScopeData? parentScope,
            Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy)
        {
            if (!logicalHierarchy.TryGetValue(scope, out var scopeList))
            {
                scopeList = [];
                logicalHierarchy.Add(scope, scopeList);
            }

            if (parentScope is not null)
            {
                scopeList.Add(parentScope);
            }
        }

        private static List<IScopeData> GetClassCollection(IConstraintDocument document)
        {
            // The keys of the Net scope map are the net classes. Indexing ScopeType.Net directly
            // requires that key to exist, while xNet classes are added only when present.
            var classes = document.Scopes[ScopeType.Net].Select(netClass => netClass.Key)
                .ToList();

            if (document.Scopes.ContainsKey(ScopeType.xNet))
            {
                classes.AddRange(document.Scopes[ScopeType.xNet].Select(xNet => xNet.Key));
            }

            return classes;
        }

        /// <summary>
        /// Net classes map to NetClass, and xNet classes to the predefined or user xNet class type.
        /// Any other ScopeType keeps the NetClass default.
        /// </summary>
        private static ElectricalScopeType GetElectricalNetsClassScopeType(IScopeData scopeClass)
        {
            var result = ElectricalScopeType.NetClass;
            switch (scopeClass.ScopeType)
            {
                case ScopeType.Net:
                    result = ElectricalScopeType.NetClass;
                    break;
                case ScopeType.xNet:
                    result = scopeClass.IsPredefined
                        ? ElectricalScopeType.PredefinedxNetClass
                        : ElectricalScopeType.xNetClass;
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Net maps to Net and xNet to xNet; any other ScopeType falls back to Net.
        /// </summary>
        private static ElectricalScopeType GetElectricalNetsScopeType(IScopeData scope)
        {
            var result = ElectricalScopeType.Net;
            switch (scope.ScopeType)
            {
                case ScopeType.Net:
                    result = ElectricalScopeType.Net;
                    break;
                case ScopeType.xNet:
                    result = ElectricalScopeType.xNet;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Adds every existing regular xNet not yet placed under the xNet root, sorted by name,
        /// with each xNet's mapped nets nested under it and marked used. Does nothing when the
        /// document has no xNet scopes.
        /// </summary>
        private static void AddxNetsWithoutClassToHierarchy(
            IElectricalNetHierarchySourceViewModel hierarchySource,
            ObservableCollectionEx<ElectricalNetsItemViewModel> collection, IConstraintDocument document,
            IViewModelBaseServices services, HashSet<IScopeData> usedScopes,
            Dictionary<ScopeType, ElectricalNetsItemViewModel> scopesRoots,
            Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy)
        {
            if (!document.ScopesByType.ContainsKey(ScopeType.xNet))
            {
                return;
            }

            var xNets = document.ScopesByType[ScopeType.xNet]
                .Where(item => item.IsExistingRegularItemScope() && !usedScopes.Contains(item))
                .OrderBy(item => item.Name, AlphaNumericComparator);

            foreach (var xNet in xNets)
            {
                var xNetNode = CreateElectricalNode(hierarchySource,
                    scopesRoots[ScopeType.xNet], xNet, ElectricalScopeType.xNet, collection, document,
                    logicalHierarchy, services);

                // An xNet with no mapped nets still gets its own row.
                if (!document.XNetToScopes.TryGetValue(xNet, out var netsInXnet))
                {
                    continue;
                }

                foreach (var netInXNet in netsInXnet.OrderBy(item => item.Name, AlphaNumericComparator))
                {
                    CreateElectricalNode(hierarchySource,
                        xNetNode, netInXNet, ElectricalScopeType.Net, collection, document, logicalHierarchy,
                        services);
                    usedScopes.Add(netInXNet);
                }
            }
        }
        
        /// <summary>
        /// Adds the nets not yet placed anywhere directly under All Nets, sorted by name. It must
        /// run after the xNet pass so that nets inside xNets are excluded.
        /// </summary>
        private static void AddNetWithoutClassToHierarchy(IElectricalNetHierarchySourceViewModel hierarchySource,
            ObservableCollectionEx<ElectricalNetsItemViewModel> collection, IConstraintDocument document,
            IViewModelBaseServices services, HashSet<IScopeData> usedScopes, ElectricalNetsItemViewModel allNetViewModel,
            Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy)
        {
            var netsWithoutClass = document.ScopesByType[ScopeType.Net]
                .Where((item) => item.IsExistingRegularItemScope() && !usedScopes.Contains(item))
                .OrderBy(item => item.Name, AlphaNumericComparator);

            foreach (var netWithoutClass in netsWithoutClass)
            {
                CreateElectricalNode(hierarchySource,
                    allNetViewModel, netWithoutClass, ElectricalScopeType.Net, collection, document,
                    logicalHierarchy, services);
                usedScopes.Add(netWithoutClass);
            }
        }

        private static void AddOnlyCustomValuesObjectsToCollection(IEnumerable<ElectricalNetsItemViewModel> items,
            ElectricalNetsItemCollection targetCollection)
        {
            // Sorts by scope with ScopeComparer and then by name, giving a flat list that ignores
            // the tree.
            foreach (var item in items.OrderBy(item => item.Scope, new ScopeComparer()).ThenBy(item => item.Name, AlphaNumericComparator))
            {
                targetCollection.Add(item);
            }
        }

        /// <summary>
        /// Copies depth-first in pre-order: each item is added before its children, recursively, so
        /// a parent is immediately followed by its whole subtree.
        /// </summary>
        private static void FlattenHierarchyToCollection(IEnumerable<ElectricalNetsItemViewModel> items,
            ElectricalNetsItemCollection targetCollection)
        {
            foreach (var item in items)
            {
                targetCollection.Add(item);
                FlattenHierarchyToCollection(
                    item.Children.OfType<ElectricalNetsItemViewModel>(),
                    targetCollection);
            }
        }
        
        /// <summary>
        /// Walks up the logical map from childScope to the nearest ancestor whose entry in
        /// ElectricalNetsConstraints has a rule of ruleType. When the walk runs out of parents, it
        /// falls back to the default constraint's scope if that constraint has the rule. Returns
        /// null otherwise, or when childScope is null or not in the map.
        /// </summary>
        public static IScopeData? GetClosestParent(IConstraintDocument document,
            Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy,
            IScopeData? childScope,
            RuleType ruleType)
        {
            if (childScope is null || !logicalHierarchy.TryGetValue(childScope, out var parents))
            {
                return null;
            }

            IScopeData? previousNode = null;

            // With one parent, that parent is returned if it defines the rule; otherwise the walk
            // continues from it.
            if (parents.Count == 1)
            {
                var parentScope = parents.First();

                if (document.ElectricalNetsConstraints.TryGetValue(parentScope, out var parentConstraint) &&
                    parentConstraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    return parentScope;
                }

                previousNode = parentScope;
            }
            else if (parents.Count > 1)
            {
                // With several parents, the first one in set order that defines the rule wins.
                // Otherwise the walk continues from the parent with the fewest counted ancestors,
                // keeping the earliest on a tie. For example, a net under class A (count 1) and
                // under xNet Y in class Z (count 2) continues from A.
                var minDistance = int.MaxValue;

                foreach (var parent in parents)
                {
                    if (document.ElectricalNetsConstraints.TryGetValue(parent, out var parentConstraint) &&
                        parentConstraint.RulesByTypeMap.ContainsKey(ruleType))
                    {
                        return parent;
                    }

                    var parentIntermediateDistance = CountIntermediateNodes(logicalHierarchy, parent);
                    if (parentIntermediateDistance < minDistance)
                    {
                        minDistance = parentIntermediateDistance;
                        previousNode = parent;
                    }
                }
            }

            // Recursion ends at a scope with no parents, such as All Nets, whose set is empty.
            if (previousNode is not null)
            {
                return GetClosestParent(document, logicalHierarchy, previousNode, ruleType);
            }

            if (document.DefaultElectricalNetsConstraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                return document.DefaultElectricalNetsConstraint.Scope;
            }

            return null;
        }
        
        /// <summary>
        /// Counts ancestor links by adding one per parent plus that parent's own count, so an
        /// ancestor reached by several paths is counted once per path. A scope missing from the map
        /// or without parents yields 0.
        /// </summary>
        private static int CountIntermediateNodes(Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy, IScopeData childScope)
        {
            if (!logicalHierarchy.TryGetValue(childScope, out var parents))
            {
                return 0;
            }

            var distance = 0;
            foreach (var parent in parents)
            {
                distance++;
                distance += CountIntermediateNodes(logicalHierarchy, parent);
            }

            return distance;
        }
    }
}
