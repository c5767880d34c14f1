/*
 * Builds the flat row list for the electrical pin-pair grid from a constraint document.
 * MakeHierarchy creates a view model per scope through CreateElectricalNode, which links it under
 * its parent and also adds it to a root collection when custom-value filtering lets it through.
 * Class nodes with their member scopes come first, then a default node holding the remaining
 * pin-pair scopes; class or default nodes left without children are dropped. The result is copied
 * into the target either as a sorted filtered list or as a depth-first flattening of the tree.
 */
using System.Linq;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.Infrastructure.Comparators;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.Enums;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.LocalPresenters;
using Melnotro.Dxp.Classes;

namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair.Helpers;

public static class ElectricalPinPairsHierarchyBuilder
{
    private static readonly AlphaNumericComparator AlphaNumericComparator = new(StringComparison.CurrentCulture);

    public static void MakeHierarchy(ObservableCollectionEx<ElectricalPinPairsItemViewModel> targetCollection, IConstraintDocument document, IViewModelBaseServices services)
    {
        var rootCollection = new ObservableCollectionEx<ElectricalPinPairsItemViewModel>();
        var resultCollection = new List<ElectricalPinPairsItemViewModel>();
        // Keeping track of scopes that have been used in tables
        var usedScopes = new HashSet<IScopeData>();
        
        // -------------------------------------------------------------------------
        // Add Root item electrical constraints
        var defaultScope = services.Repository.Scopes.GetDefaultScope(ScopeType.PinPairScope);
        // The default node is created first so leftover scopes can be attached to it later; it is
        // removed again if nothing is attached.
        var defaultViewModel = CreateElectricalNode(null, defaultScope, rootCollection, document, services);
        resultCollection.Add(defaultViewModel);
        
        // Adding electrical constraints of the first level
        var result = GetClassCollection(document).Where(x => x.IsDeleted == false)
            .OrderBy(x => x.Name.ToLowerInvariant(), AlphaNumericComparator);
        // Only non-deleted, non-predefined classes get a node, visited in alphanumeric order of
        // their lower-cased names.
        foreach (var netClass in result.Where(x => x.IsDeleted == false && x.IsPredefined == false))
        {
            // Adding the node itself first
            var netClassConstraint = CreateElectricalNode(null, netClass, rootCollection, document, services);
            resultCollection.Add(netClassConstraint);

            foreach (var net in document.Scopes[netClass.ScopeType][netClass].Where(item => item.IsDeleted == false)
                         .OrderBy(item => item.Name, AlphaNumericComparator))
            {
                CreateElectricalNode(netClassConstraint, net, rootCollection, document, services);
                // Recording each member scope keeps it out of the default node's leftover list
                // below.
                usedScopes.Add(net);
            }
            
            // An empty class is removed from both collections, so it appears neither in the
            // filtered list nor in the flattened tree.
            if (netClassConstraint.Children.Count == 0)
            {
                rootCollection.Remove(netClassConstraint);
                resultCollection.Remove(netClassConstraint);
            }
        }

        // --------------------------------------------------------------------------
        // Adding electrical constraints of objects result.
        var rest = document.ScopesByType[ScopeType.PinPairScope]
            .Where(pinPair => pinPair.IsExistingRegularItemScope() && !usedScopes.Contains(pinPair))
            .OrderBy(item => item.Name, AlphaNumericComparator).ToList();
        // Leftovers are existing regular pin-pair scopes not claimed by any class; with none, the
        // default node is dropped from both collections.
        if (rest.Count > 0)
        {
            foreach (var material in rest)
            {
                // Adding the node itself first
                CreateElectricalNode(defaultViewModel, material, rootCollection, document, services);
                usedScopes.Add(material);
            }
        }
        else
        {
            rootCollection.Remove(defaultViewModel);
            resultCollection.Remove(defaultViewModel);
        }

        // The target is filled inside a suppress-change-events block, so bound views are not
        // notified once per added row.
        using (targetCollection.DeclareSuppressChangeEventsBlock())
        {
            targetCollection.SetCapacity(rootCollection.Count);
            var name = services.Repository.Settings.GetShowOnlyObjectsCustomValues();
            // In custom-values mode the root collection already holds only rows with source rules,
            // and it is sorted by scope, then name, instead of keeping the tree order.
            if (name)
            {
                AddOnlyCustomValuesObjectsToCollection(rootCollection, targetCollection);

                return;
            }
            
            // Otherwise each top-level node is followed by its children, recursively, in insertion
            // order.
            FlattenHierarchyToCollection(resultCollection, targetCollection);
        }
    }

    private static ElectricalPinPairsItemViewModel CreateElectricalNode(ElectricalPinPairsItemViewModel parent, IScopeData scope,
        ObservableCollectionEx<ElectricalPinPairsItemViewModel> collection, IConstraintDocument document,
        IViewModelBaseServices baseServices, bool single = false)
    {
        var repo = baseServices.Repository;
        // A scope with no stored constraints gets the default value for data when TryGetValue
        // finds nothing.
        document.ElectricalPinPairsConstraints.TryGetValue(scope, out var data);

        var electricalViewModel = new ElectricalPinPairsItemViewModel(scope, data, parent, document, baseServices);

        // With single set, the node is not linked into its parent's Children; every call in this
        // class leaves it false.
        if (parent is not null && !single)
        {
            parent.Children.Add(electricalViewModel);
        }

        if (repo.Settings.GetShowOnlyObjectsCustomValues() == false || electricalViewModel.GetSourceRules().Count > 0)
        {
            collection.Add(electricalViewModel);
        }

        return electricalViewModel;
    }

    private static List<IScopeData> GetClassCollection(IConstraintDocument document)
    {
        // Returns the keys of the pin-pair scope grouping, which serve as the class scopes whose
        // member lists are read per class above.
        return document.Scopes[ScopeType.PinPairScope].Select(netClass => netClass.Key).ToList();
    }

    private static void AddOnlyCustomValuesObjectsToCollection(IEnumerable<ElectricalPinPairsItemViewModel> items,
        ObservableCollectionEx<ElectricalPinPairsItemViewModel> targetCollection)
    {
        foreach (var item in items.OrderBy(item => item.Scope, new ScopeComparer()).ThenBy(item => item.Name, AlphaNumericComparator))
        {
            targetCollection.Add(item);
        }
    }

    private static void FlattenHierarchyToCollection(IEnumerable<ElectricalPinPairsItemViewModel> items,
        ObservableCollectionEx<ElectricalPinPairsItemViewModel> targetCollection)
    {
        foreach (var item in items)
        {
            targetCollection.Add(item);
            FlattenHierarchyToCollection(item.Children, targetCollection);
        }
    }
}
