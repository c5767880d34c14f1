/*
 * Builds the differential-pair grid rows and a scope map used to find where a rule is inherited
 * from. MakeHierarchy creates one node per scope under All Nets, All Diff Pairs, each class and
 * its members. Pairs that belong to no class go straight under All Diff Pairs. Each scope's parent
 * scopes are recorded in the map as nodes are made. The nodes are gathered in a temporary
 * collection and then copied into the target collection, either as a depth-first flattening of the
 * tree or, in custom-values mode, as a flat sorted list. GetClosestParent walks the map upward to
 * the nearest scope that defines a rule.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.Infrastructure.Comparators;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair.Helpers
{
    public static class ElectricalDiffPairsHierarchyBuilder
    {
        /// <summary>
        /// Shared comparer used for every name sort in this builder.
        /// </summary>
        private static readonly Melnotro.Dxp.Classes.AlphaNumericComparator AlphaNumericComparator = new Melnotro.Dxp.Classes.AlphaNumericComparator(System.StringComparison.CurrentCulture, false);

        public static Dictionary<IScopeData, HashSet<IScopeData>> MakeHierarchy(ElectricalDiffPairsViewModel parentVm, ElectricalDiffPairsItemCollection targetCollection, IConstraintDocument document, IViewModelBaseServices services)
        {
            // Keys are scopes and values are the scopes of their parent nodes, whatever the
            // variable names elsewhere suggest; a scope placed under several nodes collects
            // several parents.
            Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy = new Dictionary<IScopeData, HashSet<IScopeData>>();
            IRepository repository = services.Repository;
            ElectricalDiffPairsItemCollection temporaryCollection = new ElectricalDiffPairsItemCollection();
            // The hierarchy source first points at the temporary collection and is repointed to
            // the target collection once that collection is filled.
            ElectricalDiffPairHierarchySourceViewModel hierarchySourceViewModel = new ElectricalDiffPairHierarchySourceViewModel(parentVm, temporaryCollection);
            List<ElectricalDiffPairsItemViewModel> tree = new List<ElectricalDiffPairsItemViewModel>();
            HashSet<IScopeData> usedScopes = new HashSet<IScopeData>();

            // All Nets is the only root in tree and is always hidden; every other node is reached
            // from it through Children.
            ElectricalDiffPairsItemViewModel allNetsNode = CreateElectricalNode(hierarchySourceViewModel, null, repository.Scopes.GetDefaultScope(ScopeType.Net), ElectricalScopeType.AllNets, temporaryCollection, document, logicalHierarchy, services, false, true);
            tree.Add(allNetsNode);

            ElectricalDiffPairsItemViewModel allDiffPairsNode = CreateElectricalNode(hierarchySourceViewModel, allNetsNode, repository.Scopes.GetDefaultScope(ScopeType.DifferentialPair), ElectricalScopeType.AllDiffPairs, temporaryCollection, document, logicalHierarchy, services);

            // Predefined classes come first, then the rest by lower-cased name. Deleted classes
            // are skipped, and so is the class that is All Diff Pairs' own scope.
            foreach (var diffPair in GetClassCollection(document).OrderByDescending(x => x.IsPredefined).ThenBy(x => x.Name.ToLowerInvariant(), AlphaNumericComparator))
            {
                if (diffPair.IsDeleted || Equals(allDiffPairsNode.GetSourceScope(), diffPair))
                {
                    continue;
                }

                ElectricalScopeType scopeType = ElectricalScopeType.DiffPairClass;
                var classNode = CreateElectricalNode(hierarchySourceViewModel, allDiffPairsNode, diffPair, scopeType, temporaryCollection, document, logicalHierarchy, services);
                // Members are sorted by name and deleted ones are skipped. Each placed pair is
                // recorded so that it isn't added again as an orphan.
                foreach (var differentialPair in document.Scopes[diffPair.ScopeType][diffPair].OrderBy(x => x.Name, AlphaNumericComparator))
                {
                    if (differentialPair.IsDeleted)
                    {
                        continue;
                    }

                    CreateElectricalNode(hierarchySourceViewModel, classNode, differentialPair, ElectricalScopeType.DiffPair, temporaryCollection, document, logicalHierarchy, services);
                    usedScopes.Add(differentialPair);
                }
            }

            // Pairs that no class claimed are hung directly under All Diff Pairs.
            foreach (var orphanDifferentialPair in document.ScopesByType[ScopeType.DifferentialPair]
                         .Where(item => item.IsExistingRegularItemScope() && !usedScopes.Contains(item))
                         .OrderBy(item => item.Name, AlphaNumericComparator))
            {
                CreateElectricalNode(hierarchySourceViewModel, allDiffPairsNode, orphanDifferentialPair, ElectricalScopeType.DiffPair, temporaryCollection, document, logicalHierarchy, services);
                usedScopes.Add(orphanDifferentialPair);
            }

            using (targetCollection.DeclareSuppressChangeEventsBlock())
            {
                // The capacity follows the temporary count, which in custom-values mode holds only
                // nodes with overridden rules.
                targetCollection.SetCapacity(temporaryCollection.Count);
                if (repository.Settings.GetShowOnlyObjectsCustomValues())
                {
                    AddOnlyCustomValuesObjectsToCollection(temporaryCollection, targetCollection);
                }
                else
                {
                    // Each node is written before its children, so rows come out in tree order
                    // whatever the temporary collection holds.
                    FlattenHierarchyToCollection(tree, targetCollection);
                }
            }

            hierarchySourceViewModel.SetItems(targetCollection);

            return logicalHierarchy;
        }

        /// <summary>
        /// Returns the nearest ancestor scope whose constraint defines ruleType. If none does, it
        /// returns the default constraint's scope when that constraint has the rule, and null
        /// otherwise. The child's own rules are not checked. Example with the map DP1→{C},
        /// C→{AllDiffPairs}, AllDiffPairs→{AllNets}, AllNets→{}: when no scope has the rule, the
        /// walk goes C, AllDiffPairs, AllNets, finds no parent there and falls to the default.
        /// </summary>
        public static IScopeData GetClosestParent(IConstraintDocument document, Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy, IScopeData childScope, RuleType ruleType)
        {
            // A null scope or one missing from the map gives null, without consulting the default.
            if (childScope == null || !logicalHierarchy.TryGetValue(childScope, out HashSet<IScopeData> allChildrenScopes))
            {
                return null;
            }

            IScopeData closestScope = null;
            if (allChildrenScopes.Count == 1)
            {
                IScopeData childScopeVm = allChildrenScopes.First();
                if (document.ElectricalDiffPairsConstraints.TryGetValue(childScopeVm, out IElectricalDiffPairsConstraintData electricalConstraint) &&
                    electricalConstraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    return childScopeVm;
                }

                closestScope = childScopeVm;
            }
            else if (allChildrenScopes.Count > 1)
            {
                // With several parents, the first one that has the rule wins. Otherwise the walk
                // continues through the parent with the fewest nodes above it, and the first one
                // kept on a tie.
                int minIntermediateNodes = int.MaxValue;
                foreach (IScopeData childScopeVm in logicalHierarchy[childScope])
                {
                    if (document.ElectricalDiffPairsConstraints.TryGetValue(childScopeVm, out IElectricalDiffPairsConstraintData constraint) &&
                        constraint.RulesByTypeMap.ContainsKey(ruleType))
                    {
                        return childScopeVm;
                    }

                    int intermediateNodesCount = CountIntermediateNodes(logicalHierarchy, childScopeVm);
                    if (intermediateNodesCount < minIntermediateNodes)
                    {
                        minIntermediateNodes = intermediateNodesCount;
                        closestScope = childScopeVm;
                    }
                }
            }

            var closestScopeVm = closestScope as IScopeData;
            if (closestScopeVm != null)
            {
                return GetClosestParent(document, logicalHierarchy, closestScopeVm, ruleType);
            }

            // Reached only when the scope has no parents, as happens at the root.
            if (!document.DefaultElectricalDiffPairsConstraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                return null;
            }

            return document.DefaultElectricalDiffPairsConstraint.Scope;
        }

        private static List<IScopeData> GetClassCollection(IConstraintDocument document)
        {
            return document.Scopes[ScopeType.DifferentialPair].Select(diffPair => diffPair.Key).ToList();
        }

        /// <summary>
        /// Counts every node reachable upward through the map, once per path. Example: with
        /// C→{AllDiffPairs}, AllDiffPairs→{AllNets} and AllNets→{}, the count for C is 1 + (1 + 0)
        /// = 2.
        /// </summary>
        private static int CountIntermediateNodes(Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy, IScopeData childScope)
        {
            if (!logicalHierarchy.TryGetValue(childScope, out HashSet<IScopeData> allChildrenScopes))
            {
                return 0;
            }

            int intermediateNodesCount = 0;
            foreach (IScopeData childScopeVm in allChildrenScopes)
            {
                intermediateNodesCount += 1 + CountIntermediateNodes(logicalHierarchy, childScopeVm);
            }

            return intermediateNodesCount;
        }

        private static ElectricalDiffPairsItemViewModel CreateElectricalNode(
            IElectricalDiffPairHierarchySourceViewModel hierarchySource,
            ElectricalDiffPairsItemViewModel parent,
            IScopeData scope,
            ElectricalScopeType scopeType,
            Melnotro.Controls.Wpf.ObservableCollectionEx<ElectricalDiffPairsItemViewModel> collection,
            IConstraintDocument document,
            Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy,
            IViewModelBaseServices baseServices,
            bool single = false,
            bool alwaysHidden = false)
        {
            IRepository repository = baseServices.Repository;
            var electricalData = new ElectricalDiffPairsItemViewModel(hierarchySource, scope, parent, document, scopeType, baseServices, alwaysHidden);
            // When single is set, the node keeps its parent reference but isn't added to the
            // parent's Children, so flattening never reaches it.
            if (parent != null && !single)
            {
                parent.Children.Add(electricalData);
            }

            if (!repository.Settings.GetShowOnlyObjectsCustomValues())
            {
                collection.Add(electricalData);
            }
            else
            {
                // In custom-values mode, only nodes with overridden rules are collected, each at
                // level 0.
                if (electricalData.HasOverridenRules())
                {
                    electricalData.Level = 0;
                    collection.Add(electricalData);
                }
            }

            // The scope is recorded even when the node is left out of the collection, so
            // inheritance lookups still see the full tree.
            AddElementToLogicalHierarchy(scope, parent?.Scope, logicalHierarchy);
            return electricalData;
        }

        private static void AddElementToLogicalHierarchy(IScopeData scope, IScopeData parentScope, Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy)
        {
            // A repeated scope reuses its existing set and gains another parent.
            if (!logicalHierarchy.TryGetValue(scope, out HashSet<IScopeData> allChildrenScopes))
            {
                allChildrenScopes = new HashSet<IScopeData>();
                logicalHierarchy.Add(scope, allChildrenScopes);
            }

            if (parentScope != null)
            {
                allChildrenScopes.Add(parentScope);
            }
        }

        private static void AddOnlyCustomValuesObjectsToCollection(IEnumerable<ElectricalDiffPairsItemViewModel> items, ElectricalDiffPairsItemCollection targetCollection)
        {
            foreach (ElectricalDiffPairsItemViewModel item in items
                         .OrderBy(item => item.Scope, new ScopeComparer())
                         .ThenBy(item => item.Name, AlphaNumericComparator))
            {
                targetCollection.Add(item);
            }
        }

        private static void FlattenHierarchyToCollection(IEnumerable<ElectricalDiffPairsItemViewModel> items, ElectricalDiffPairsItemCollection targetCollection)
        {
            foreach (ElectricalDiffPairsItemViewModel item in items)
            {
                targetCollection.Add(item);
                FlattenHierarchyToCollection(item.Children.OfType<ElectricalDiffPairsItemViewModel>(), targetCollection);
            }
        }

        private class ElectricalDiffPairHierarchySourceViewModel : IElectricalDiffPairHierarchySourceViewModel
        {
            private readonly ElectricalDiffPairsViewModel viewModel;
            private ElectricalDiffPairsItemCollection items;

            public ElectricalDiffPairHierarchySourceViewModel(ElectricalDiffPairsViewModel viewModel, ElectricalDiffPairsItemCollection items)
            {
                this.viewModel = viewModel;
                this.items = items;
            }

            /// <summary>
            /// Resolves the parent scope through the view model, then maps it to a row in the
            /// current items; after SetItems, those items are the target collection.
            /// </summary>
            public ElectricalDiffPairsItemViewModel GetClosestParent(ElectricalDiffPairsItemViewModel childScope, RuleType ruleType)
            {
                IScopeData parentScope = viewModel.GetClosestParent(childScope?.Scope, ruleType);
                return items.FindByScope(parentScope);
            }

            public void SetItems(ElectricalDiffPairsItemCollection newItems)
            {
                items = newItems;
            }
        }
    }
}
