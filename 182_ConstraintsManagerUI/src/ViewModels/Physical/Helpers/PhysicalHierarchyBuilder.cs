/*
 * Builds the physical-constraints tree of view models from a constraint document and fills a
 * display collection with it. It also records, for each scope, the set of scopes it was placed
 * under. MakeHierarchy creates every node through CreatePhysicalNode into a temporary collection:
 * first an All Nets root, then classes with their members, then diff pairs, xNets and nets that no
 * class claimed, then rooms. A shared usedScopes set carries placement between these passes so the
 * later passes skip scopes already recorded. The nodes are then copied into the target collection,
 * either as a depth-first tree or, when only custom values are shown, as a flat sorted list. The
 * returned scope-to-parents map feeds GetClosestParent, which walks upward to the nearest scope
 * that defines a rule type.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Infrastructure.Comparators;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Physical.Helpers;

public static class PhysicalHierarchyBuilder
{
    /// <summary>
    /// Adapter handed to every node so a node can ask for its closest rule-defining parent as a
    /// node rather than as a scope.
    /// </summary>
    private class PhysicalHierarchySourceViewModel : IPhysicalHierarchySourceViewModel
    {
        private readonly PhysicalViewModel viewModel;
        /// <summary>
        /// Not readonly because SetItems swaps it from the build collection to the target
        /// collection once building ends.
        /// </summary>
        private PhysicalItemCollection items;

        public PhysicalHierarchySourceViewModel(PhysicalViewModel viewModel, PhysicalItemCollection items)
        {
            this.viewModel = viewModel;
            this.items = items;
        }

        /// <summary>
        /// Resolves the parent at scope level through the PhysicalViewModel, then maps that scope
        /// back to a node in whichever collection is current. A null child passes a null scope
        /// through.
        /// </summary>
        public PhysicalItemViewModel GetClosestParent(PhysicalItemViewModel childScope, RuleType ruleType)
        {
            var parentScope = viewModel.GetClosestParent(childScope?.Scope, ruleType);

            return items.FindByScope(parentScope);
        }

        public void SetItems(PhysicalItemCollection newItems)
        {
            items = newItems;
        }
    }

    /// <summary>
    /// Shared ordering for every name sort in the builder, so siblings of every kind are ordered
    /// the same way.
    /// </summary>
    public static AlphaNumericComparator AlphaNumericComparator { get; } = new AlphaNumericComparator(StringComparison.CurrentCulture, false);

    /// <summary>
    /// Returns the scope-to-parents map. targetCollection is only filled at the end, so nodes
    /// created during the build resolve parents against tempItems.
    /// </summary>
    public static Dictionary<IScopeData, HashSet<IScopeData>> MakeHierarchy(PhysicalViewModel parentVm, PhysicalItemCollection targetCollection, IConstraintDocument document,
        IViewModelBaseServices services)
    {
        var logicalHierarchy = new Dictionary<IScopeData, HashSet<IScopeData>>();
        var repository = services.Repository;

        var tempItems = new PhysicalItemCollection();

        var hierarchySource = new PhysicalHierarchySourceViewModel(parentVm, tempItems);
        var rootItems = new List<PhysicalItemViewModel>();
        // Scopes placed under a class or diff pair; the orphan passes exclude these from their own
        // placement.
        var usedScopes = new HashSet<IScopeData>();

        // The All Nets root has no parent, so its map entry gets an empty parent set, which
        // GetClosestParent treats as the top of a chain.
        var allNetViewModel = CreatePhysicalNode(
            hierarchySource,
            null,
            repository.Scopes.GetDefaultScope(ScopeType.AllNets),
            PhysicalScopeType.AllNets,
            tempItems,
            document,
            logicalHierarchy,
            services);

        rootItems.Add(allNetViewModel);

        // Maps a scope type to the node that acts as its root. It is seeded with All Nets and then
        // takes the first predefined class of each type, so later classes of that type nest under
        // it and the orphan passes use it as their parent.
        var scopesRoots = new Dictionary<ScopeType, PhysicalItemViewModel> { { ScopeType.AllNets, allNetViewModel } };

        // Predefined classes sort first, so each type's predefined root is registered before any
        // user class of that type looks it up. Names are lowercased before the alphanumeric
        // compare.
        foreach (var netClass in GetClassCollection(document).OrderByDescending(x => x.IsPredefined).ThenBy(x => x.Name.ToLowerInvariant(), AlphaNumericComparator))
        {
            if (netClass.IsDeleted || Equals(allNetViewModel.GetSourceScope(), netClass))
            {
                continue;
            }

            var phsicalClassScopeType = GetPhysicalClassScopeType(netClass);

            // A class whose type has no registered root yet hangs under All Nets.
            var handledViewModel = scopesRoots.TryGetValue(netClass.ScopeType, out var parentViewModel) ? parentViewModel : allNetViewModel;

            var netClassViewModel = CreatePhysicalNode(hierarchySource, handledViewModel, netClass, phsicalClassScopeType, tempItems, document, logicalHierarchy, services);

            // The first predefined class of a type becomes that type's root and its members are
            // not listed here. A further predefined class of an already registered type falls
            // through and gets its members like a user class.
            if (netClass.IsPredefined && !scopesRoots.ContainsKey(netClass.ScopeType))
            {
                scopesRoots.Add(netClass.ScopeType, netClassViewModel);

                continue;
            }

            // GetClassCollection lists xNet keys as classes, so an xNet reaching this branch is
            // treated as a group whose members are listed beneath it.
            if (netClass.ScopeType is ScopeType.DiffPairClass or ScopeType.xNet)
            {
                var typeObjects = GetPhysicalScopeType(netClass);

                foreach (var net in document.Scopes[netClass.ScopeType][netClass].OrderBy(x => x.Name, AlphaNumericComparator))
                {
                    if (net.IsDeleted)
                    {
                        continue;
                    }

                    // Marking the member keeps the orphan passes from placing it again under a
                    // type root.
                    usedScopes.Add(net);

                    var netViewModel = CreatePhysicalNode(hierarchySource, netClassViewModel, net, typeObjects, tempItems, document, logicalHierarchy, services);

                    // A diff pair's members come from the values of its DiffPairToScopes entry;
                    // CreateDiffPairNode expands any member that is itself an xNet one level
                    // further.
                    if (netClass.ScopeType == ScopeType.DiffPairClass)
                    {
                        if (document.DiffPairToScopes.TryGetValue(net, out var diffPair))
                        {
                            foreach (var diffPairNet in diffPair.Values.OrderBy(item => item.Name, AlphaNumericComparator))
                            {
                                CreateDiffPairNode(hierarchySource, netViewModel, diffPairNet, tempItems, document, logicalHierarchy, services, usedScopes);
                                usedScopes.Add(diffPairNet);
                            }
                        }
                    }
                    else
                    {
                        if (document.XNetToScopes.TryGetValue(net, out var xNests))
                        {
                            foreach (var xNest in xNests.OrderBy(item => item.Name, AlphaNumericComparator))
                            {
                                CreatePhysicalNode(hierarchySource, netViewModel, xNest, PhysicalScopeType.Net, tempItems, document, logicalHierarchy, services);
                                usedScopes.Add(xNest);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var item in document.Scopes[netClass.ScopeType][netClass].OrderBy(item => item.Name, AlphaNumericComparator))
                {
                    CreatePhysicalNode(hierarchySource, netClassViewModel, item, PhysicalScopeType.Net, tempItems, document, logicalHierarchy, services);
                    usedScopes.Add(item);
                }
            }
        }

        // The order matters: the diff pair pass marks its xNets and nets as used, the xNet pass
        // then marks its nets, so the net pass only places what is still unclaimed under All Nets.
        AddDiffPairsWithoutClassToHierarchy(hierarchySource, tempItems, document, services, usedScopes, scopesRoots, logicalHierarchy);

        AddxNetsWithoutClassToHierarchy(hierarchySource, tempItems, document, services, usedScopes, scopesRoots, logicalHierarchy);

        AddNetWithoutClassToHierarchy(hierarchySource, tempItems, document, services, usedScopes, allNetViewModel, logicalHierarchy);

        // Rooms form a second root, created last so they follow the nets tree in flattened order.
        AddRoomsToHierarchy(hierarchySource, tempItems, rootItems, logicalHierarchy, document, services);

        using (targetCollection.DeclareSuppressChangeEventsBlock())
        {
            // In tree mode every node is both in tempItems and reachable from rootItems through
            // Children, so this count matches what flattening adds.
            targetCollection.SetCapacity(tempItems.Count);

            // In custom-values mode tempItems already holds only nodes with overridden rules,
            // filtered in CreatePhysicalNode, so they are listed flat. Otherwise the tree is
            // walked from its roots.
            if (repository.Settings.GetShowOnlyObjectsCustomValues())
            {
                AddOnlyCustomValuesObjectsToCollection(tempItems, targetCollection);
            }
            else
            {
                FlattenHierarchyToCollection(rootItems, targetCollection);
            }
        }

        // From here on, nodes' closest-parent lookups resolve against the displayed collection
        // instead of the discarded build collection.
        hierarchySource.SetItems(targetCollection);

        return logicalHierarchy;
    }

    /// <summary>
    /// Adds a Room root built from the repository's default Room scope and hangs each
    /// non-predefined room under it, sorted by name. It does nothing when the document has no Room
    /// scopes.
    /// </summary>
    private static void AddRoomsToHierarchy(IPhysicalHierarchySourceViewModel hierarchySource, ObservableCollectionEx<PhysicalItemViewModel> collection,
        List<PhysicalItemViewModel> rootItems,
        Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy, IConstraintDocument document, IViewModelBaseServices services)
    {
        if (!document.ScopesByType.ContainsKey(ScopeType.Room))
        {
            return;
        }

        var roomsViewModel = CreatePhysicalNode(
            hierarchySource,
            null,
            services.Repository.Scopes.GetDefaultScope(ScopeType.Room),
            PhysicalScopeType.Room,
            collection,
            document,
            logicalHierarchy,
            services);
        rootItems.Add(roomsViewModel);

        foreach (var room in document.ScopesByType[ScopeType.Room]
                     .Where(x => !x.IsPredefined)
                     .OrderBy(item => item.Name, AlphaNumericComparator))
        {
            CreatePhysicalNode(hierarchySource, roomsViewModel, room, PhysicalScopeType.Room, collection, document, logicalHierarchy, services);
        }
    }

    /// <summary>
    /// Places xNets that are existing regular items and were not yet used under the xNet type root,
    /// with their member nets beneath. scopesRoots must hold an xNet entry, or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    private static void AddxNetsWithoutClassToHierarchy(IPhysicalHierarchySourceViewModel hierarchySource, ObservableCollectionEx<PhysicalItemViewModel> collection, IConstraintDocument document,
        IViewModelBaseServices services,
        HashSet<IScopeData> usedScopes, IReadOnlyDictionary<ScopeType, PhysicalItemViewModel> scopesRoots, Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy)
    {
        if (!document.ScopesByType.ContainsKey(ScopeType.xNet))
        {
            return;
        }

        foreach (var xnNet in document.ScopesByType[ScopeType.xNet]
                     .Where(item => item.IsExistingRegularItemScope() && !usedScopes.Contains(item))
                     .OrderBy(item => item.Name, AlphaNumericComparator))
        {
            var xnNetVM = CreatePhysicalNode(hierarchySource, scopesRoots[ScopeType.xNet], xnNet, PhysicalScopeType.xNet, collection, document, logicalHierarchy, services);

            if (document.XNetToScopes.TryGetValue(xnNet, out var nets))
            {
                foreach (var net in nets.OrderBy(item => item.Name, AlphaNumericComparator))
                {
                    CreatePhysicalNode(hierarchySource, xnNetVM, net, PhysicalScopeType.Net, collection, document, logicalHierarchy, services);
                    // Only the member nets are marked here, not the xNet itself.
                    usedScopes.Add(net);
                }
            }
        }
    }

    /// <summary>
    /// Places diff pairs that no class reached under the DiffPairClass root. It expands each pair's
    /// members through CreateDiffPairNode and marks them used, so the xNet and net passes skip
    /// them.
    /// </summary>
    private static void AddDiffPairsWithoutClassToHierarchy(IPhysicalHierarchySourceViewModel hierarchySource, ObservableCollectionEx<PhysicalItemViewModel> collection,
        IConstraintDocument document, IViewModelBaseServices services,
        HashSet<IScopeData> usedScopes, IReadOnlyDictionary<ScopeType, PhysicalItemViewModel> scopesRoots, Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy)
    {
        if (!document.ScopesByType.ContainsKey(ScopeType.DiffPair))
        {
            return;
        }

        foreach (var diffPair in document.ScopesByType[ScopeType.DiffPair]
                     .Where(item => item.IsExistingRegularItemScope() && !usedScopes.Contains(item))
                     .OrderBy(item => item.Name, AlphaNumericComparator))
        {
            // Same requirement as the xNet pass: a predefined DiffPairClass root must already be in
            // scopesRoots.
            var diffPairVM = CreatePhysicalNode(hierarchySource, scopesRoots[ScopeType.DiffPairClass], diffPair, PhysicalScopeType.DiffPair, collection, document, logicalHierarchy, services);
            if (document.DiffPairToScopes.ContainsKey(diffPair))
            {
                foreach (var net in document.DiffPairToScopes[diffPair].Values.OrderBy(item => item.Name, AlphaNumericComparator))
                {
                    CreateDiffPairNode(hierarchySource, diffPairVM, net, collection, document, logicalHierarchy, services, usedScopes);
                    usedScopes.Add(net);
                }
            }
        }
    }

    /// <summary>
    /// Shows a diff pair member as an xNet node with that xNet's nets nested and marked used when
    /// its scope type is xNet; any other member becomes a Net leaf. Callers mark the member itself
    /// as used.
    /// </summary>
    private static void CreateDiffPairNode(IPhysicalHierarchySourceViewModel hierarchySource,
        PhysicalItemViewModel parent, IScopeData scope, ObservableCollectionEx<PhysicalItemViewModel> collection,
        IConstraintDocument document, Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy, IViewModelBaseServices baseServices, HashSet<IScopeData> usedScopes)
    {
        var subType = scope.ScopeType == ScopeType.xNet ? PhysicalScopeType.xNet : PhysicalScopeType.Net;
        var netVM = CreatePhysicalNode(hierarchySource, parent, scope, subType, collection, document, logicalHierarchy, baseServices);

        if (subType == PhysicalScopeType.xNet)
        {
            if (document.XNetToScopes.TryGetValue(scope, out var nets))
            {
                foreach (var net in nets.OrderBy(item => item.Name, AlphaNumericComparator))
                {
                    CreatePhysicalNode(hierarchySource, netVM, net, PhysicalScopeType.Net, collection, document, logicalHierarchy, baseServices);
                    usedScopes.Add(net);
                }
            }
        }
    }

    /// <summary>
    /// Last pass: every existing regular net still unused goes directly under All Nets.
    /// ScopesByType is indexed with Net directly, so the document must have a Net entry.
    /// </summary>
    private static void AddNetWithoutClassToHierarchy(IPhysicalHierarchySourceViewModel hierarchySource, ObservableCollectionEx<PhysicalItemViewModel> collection,
        IConstraintDocument document,
        IViewModelBaseServices services, HashSet<IScopeData> usedScopes, PhysicalItemViewModel allNetViewModel,
        Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy)
    {
        foreach (var net in document.ScopesByType[ScopeType.Net]
                     .Where(item => item.IsExistingRegularItemScope() && !usedScopes.Contains(item))
                     .OrderBy(item => item.Name, AlphaNumericComparator))
        {
            CreatePhysicalNode(hierarchySource, allNetViewModel, net, PhysicalScopeType.Net, collection, document, logicalHierarchy, services);

            usedScopes.Add(net);
        }
    }

    /// <summary>
    /// Gathers class scopes from the keys of the NetClass and DiffPairClass groups, plus the xNet
    /// group keys when present. Both of the first two groups are indexed directly, so they must
    /// exist. The caller sorts the result.
    /// </summary>
    private static List<IScopeData> GetClassCollection(IConstraintDocument document)
    {
        var classes = document.Scopes[ScopeType.NetClass]
            .Select(netClass => netClass.Key).ToList();
        classes.AddRange(document.Scopes[ScopeType.DiffPairClass]
            .Select(diffPairClass => diffPairClass.Key));

        if (document.Scopes.ContainsKey(ScopeType.xNet))
        {
            classes.AddRange(document.Scopes[ScopeType.xNet].Select(xNet => xNet.Key));
        }

        return classes;
    }

    /// <summary>
    /// Node type for a class-level scope. A predefined xNet becomes the Nets type and a user xNet
    /// becomes xNetClass; any unlisted scope type keeps the NetClass default.
    /// </summary>
    private static PhysicalScopeType GetPhysicalClassScopeType(IScopeData scopeClass)
    {
        var physicalScopeType = PhysicalScopeType.NetClass;

        switch (scopeClass.ScopeType)
        {
            case ScopeType.NetClass:
                physicalScopeType = PhysicalScopeType.NetClass;
                break;

            case ScopeType.DiffPairClass:
                physicalScopeType = PhysicalScopeType.DiffPairClass;
                break;

            case ScopeType.xNet:
                physicalScopeType = scopeClass.IsPredefined ? PhysicalScopeType.Nets : PhysicalScopeType.xNetClass;
                break;
        }

        return physicalScopeType;
    }

    /// <summary>
    /// Node type for a member listed under a class: DiffPairClass members are diff pairs, xNet
    /// members are xNets, and everything else is a net.
    /// </summary>
    private static PhysicalScopeType GetPhysicalScopeType(IScopeData scope)
    {
        var physicalScopeType = PhysicalScopeType.Net;

        switch (scope.ScopeType)
        {
            case ScopeType.NetClass:
                physicalScopeType = PhysicalScopeType.Net;
                break;

            case ScopeType.DiffPairClass:
                physicalScopeType = PhysicalScopeType.DiffPair;
                break;

            case ScopeType.xNet:
                physicalScopeType = PhysicalScopeType.xNet;
                break;
        }

        return physicalScopeType;
    }

    /// <summary>
    /// Creates a node, links it into its parent's Children unless single is true, adds it to the
    /// build collection according to the display mode, and records its parent in the logical map.
    /// The map is updated in both modes, so GetClosestParent sees the whole tree even when the
    /// display is filtered.
    /// </summary>
    private static PhysicalItemViewModel CreatePhysicalNode(IPhysicalHierarchySourceViewModel hierarchySource, PhysicalItemViewModel parent,
        IScopeData scope, PhysicalScopeType scopeType,
        ObservableCollectionEx<PhysicalItemViewModel> collection, IConstraintDocument document, Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy,
        IViewModelBaseServices baseServices,
        bool single = false)
    {
        var repository = baseServices.Repository;

        var result = new PhysicalItemViewModel(hierarchySource, scope, parent, document, scopeType, baseServices);

        // A node made with single keeps its parent reference but is not in Children, so flattening
        // from the roots never reaches it.
        if (parent != null && !single)
        {
            parent.Children.Add(result);
        }

        if (!repository.Settings.GetShowOnlyObjectsCustomValues())
        {
            collection.Add(result);
        }
        else
        {
            if (result.HasOverridenRules())
            {
                // The custom-values list is flat, so nodes shown there get no indentation level.
                result.Level = 0;
                collection.Add(result);
            }
        }

        AddElementToLogicalHierarchy(scope, parent?.Scope, logicalHierarchy);

        return result;
    }

    /// <summary>
    /// Every placed scope gets an entry, with an empty set for roots. A scope placed under several
    /// parents collects all of them, and a repeated parent is stored once.
    /// </summary>
    private static void AddElementToLogicalHierarchy(IScopeData scope, IScopeData parentScope, Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy)
    {
        if (!logicalHierarchy.TryGetValue(scope, out var parents))
        {
            parents = [];
            logicalHierarchy.Add(scope, parents);
        }

        if (parentScope != null)
        {
            parents.Add(parentScope);
        }
    }

    /// <summary>
    /// Orders by scope through ScopeComparer, then by display name, ignoring position in the tree.
    /// </summary>
    private static void AddOnlyCustomValuesObjectsToCollection(IEnumerable<PhysicalItemViewModel> items, PhysicalItemCollection targetCollection)
    {
        foreach (var item in items
                     .OrderBy(item => item.Scope, new ScopeComparer())
                     .ThenBy(item => item.Name, AlphaNumericComparator))
        {
            targetCollection.Add(item);
        }
    }

    /// <summary>
    /// Pre-order depth-first walk: each node is followed directly by its descendants, in the order
    /// callers added children, which they already sorted.
    /// </summary>
    private static void FlattenHierarchyToCollection(IEnumerable<PhysicalItemViewModel> items, PhysicalItemCollection targetCollection)
    {
        foreach (var viewModel in items)
        {
            targetCollection.Add(viewModel);
            FlattenHierarchyToCollection(viewModel.Children.OfType<PhysicalItemViewModel>(), targetCollection);
        }
    }

    /// <summary>
    /// Finds the nearest ancestor whose physical constraint defines ruleType; the child's own
    /// constraint is not tested. It returns null when the child is null or absent from the map.
    /// </summary>
    public static IScopeData GetClosestParent(IConstraintDocument document, Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy, IScopeData childScope, RuleType ruleType)
    {
        if (childScope is null || !logicalHierarchy.TryGetValue(childScope, out var parents))
        {
            return null;
        }

        IScopeData moveNextChild = null;

        // With one parent, that parent is returned if it defines the rule, otherwise the search
        // continues from it.
        if (parents.Count == 1)
        {
            var parent = parents.First();

            if (document.PhysicalConstraints.TryGetValue(parent, out var parentConstraint) && parentConstraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                return parent;
            }

            moveNextChild = parent;
        }
        else if (parents.Count > 1)
        {
            // With several parents, the first one in set iteration order that defines the rule
            // wins. Otherwise the search climbs through the parent with the fewest intermediate
            // nodes, and the strict comparison keeps the first on ties.
            var minIntermediateNodes = int.MaxValue;

            foreach (var parent in parents)
            {
                if (document.PhysicalConstraints.TryGetValue(parent, out var parentConstraint) && parentConstraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    return parent;
                }

                var intermediateNodesCount = CountIntermediateNodes(logicalHierarchy, parent);

                if (intermediateNodesCount < minIntermediateNodes)
                {
                    minIntermediateNodes = intermediateNodesCount;
                    moveNextChild = parent;
                }
            }
        }

        // An empty parent set, meaning a root, leaves this null and falls through to the document
        // default.
        if (moveNextChild is not null)
        {
            return GetClosestParent(document, logicalHierarchy, moveNextChild, ruleType);
        }

        // Example: net N in class C under All Nets A, none defining the rule. The search goes N to
        // C to A; A has no parents, so the default constraint's scope is returned if it defines
        // ruleType, else null.
        return document.DefaultPhysicalConstraint.RulesByTypeMap.ContainsKey(ruleType)
            ? document.DefaultPhysicalConstraint.Scope
            : null;
    }

    /// <summary>
    /// Counts ancestor steps summed over every upward path; a scope missing from the map counts 0.
    /// For N under C under A: A gives 0, C gives 1, N gives 2.
    /// </summary>
    private static int CountIntermediateNodes(Dictionary<IScopeData, HashSet<IScopeData>> logicalHierarchy, IScopeData childScope)
    {
        if (!logicalHierarchy.TryGetValue(childScope, out var parents))
        {
            return 0;
        }

        var count = 0;

        foreach (var parent in parents)
        {
            count += 1 + CountIntermediateNodes(logicalHierarchy, parent);
        }

        return count;
    }
}
