/*
 * Turns one clearance-matrix object difference into a tree of scope, layer and parameter view
 * models, built once in the constructor. Scope additions and removals are parsed first from the
 * scopes property. Each changed child rule is then grouped by scope description and layer
 * description. Its properties are expanded into old/new rows, and JSON clearance metadata is split
 * into one row per listed property. Modified scopes are listed first, then whole added scopes,
 * then whole removed scopes.
 */
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Helpers;
using TeldeZa.Serializers;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Resources;
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using System.Linq;
using CollaborativeEditing.Enums;
using TeldeZa.Contracts.Serialization;
using System.Collections.Concurrent;
using Melnotro.Controls.Wpf;

namespace CollaborativeEditing.ViewModels.Changes.Clearance;

public class ClearanceChangesViewModel : BaseChangeViewModel
{
    /// <summary>
    /// Kept so that GetScopeChanges can read the scopes property after construction.
    /// </summary>
    private readonly ICMP_ObjectDifference diff;

    public ObservableCollectionEx<BaseChangeViewModel> Changes { get; } = new ObservableItemsCollection<BaseChangeViewModel>();


    public ClearanceChangesViewModel(ICMP_ObjectDifference diff) :
        base(Resources.Resources.ViewModel_Clearances, ViewModelKind.Clearance)
    {
        this.diff = diff;
        PopulatePropertyChange();
    }

    private void PopulatePropertyChange()
    {
        // A null difference is shown as Modified with no children.
        if (diff == null)
        {
            ChangesKind = ChangesKind.Modified;
            return;
        }

        this.ChangesKind = ChangesKindHelper.MapChangesKind(diff.GetChangesKind());

        // Only modified or added differences get children; any other kind leaves Changes empty.
        if (this.ChangesKind is ChangesKind.Modified or ChangesKind.Added)
        {
            // Keyed by scope description, so rules with the same scope name merge into one node.
            var scopeChangesByName = new Dictionary<string, ClearanceScopeViewModel>();

            // Computed before the rule loop so that rules touching removed scopes can be skipped
            // below.
            var (addedScopes, removedScopes) = GetScopeChanges("ClearanceMatrixScopes");

            var diffsPath = DiffHelper.EnumerateObjectDifferences(diff, DiffHelper.IsClearanceMatrixItem(diff), false, null).ToList();
            foreach (var ruleDiff in diffsPath)
            {
                var changesKind = ruleDiff.GetChangesKind();
                
                // Skips unchanged rules, hidden child objects and rules without clearance-matrix
                // metadata.
                if (changesKind == TCMP_ChangesKind.NotChanged ||
                    ObjectNameHelper.IsChildObjectHidden(diff, ruleDiff) ||
                    !ruleDiff.GetClearanceMatrixMetadata(out var metadata))
                {
                    continue;
                }

                var scopeName = ObjectNameHelper.GetDescription(metadata);
                var layerName = ObjectNameHelper.GetDescription(metadata.LayerKey);

                // Rules between two different nets are dropped if either scope was removed,
                // because that scope appears as a whole Removed entry at the end. Scope2 is
                // dereferenced only on this path.
                if (!ObjectNameHelper.IsSameNet(metadata) &&
                    removedScopes.Any(removedScope => removedScope.IsEqual(metadata.Scope1) ||
                                                      removedScope.IsEqual(metadata.Scope2!.Value)))
                {
                    continue;
                }

                if (!scopeChangesByName.TryGetValue(scopeName, out var clearanceScopeViewModel))
                {
                    // A scope node is always Modified, whatever the kind of the rule that created
                    // it.
                    clearanceScopeViewModel = new ClearanceScopeViewModel(scopeName, ChangesKind.Modified);
                    scopeChangesByName.Add(scopeName, clearanceScopeViewModel);
                }

                var layerViewModel = clearanceScopeViewModel.Layers.FirstOrDefault(item => item.Name == layerName);

                if (layerViewModel == null)
                {
                    // A new layer takes the kind of the rule that created it. It is attached to
                    // the scope only later, and only if it gets rows.
                    layerViewModel = new ClearanceLayerViewModel(layerName, ChangesKindHelper.MapChangesKind(changesKind));
                }

                // Added rules have no old side, so all their values are converted to differences;
                // other rules use only simple property differences.
                var propertyDiffs = changesKind == TCMP_ChangesKind.Added
                    ? ruleDiff.EnumeratePropertyValues().ConvertToPropertyDifferences().ToList()
                    : ruleDiff.EnumerateSimplePropertyDifferences().ToList();

                foreach (var propValue in propertyDiffs)
                {
                    // skip hidden properties
                    if (ObjectNameHelper.IsPropertyHidden(ruleDiff, propValue.GetName()))
                    {
                        continue;
                    }

                    var oldPropertyMetadata = GetPropertyMetadata(propValue.GetOldValue());
                    var newPropertyMetadata = GetPropertyMetadata(propValue.GetNewValue());

                    // Neither value parses as clearance metadata, so the property is shown as a
                    // plain row.
                    if (oldPropertyMetadata == null && newPropertyMetadata == null)
                    {
                        layerViewModel.Changes.Add(new ClearanceParametersViewModel(ruleDiff, propValue));
                        continue;
                    }

                    if (newPropertyMetadata != null)
                    {
                        foreach (var keyValuePair in newPropertyMetadata)
                        {
                            // A property missing on the old side is compared against its default.
                            // For example, default "0.1" and new "0.2" gives a row 0.1 → 0.2,
                            // while new "0.1" gives no row.
                            var oldClearanceValue = keyValuePair.Value.DefaultClearance;

                            if (oldPropertyMetadata != null &&
                                oldPropertyMetadata.TryGetValue(keyValuePair.Key,
                                    out ClearancePropertyMetadata oldMetadataProperty))
                            {
                                oldClearanceValue = oldMetadataProperty.Clearance;
                            }

                            var newClearanceValue = keyValuePair.Value.Clearance;

                            // Equal old and new clearances produce no row.
                            if (oldClearanceValue != newClearanceValue)
                            {
                                layerViewModel.Changes.Add(new ClearanceParametersViewModel(keyValuePair.Key,
                                    oldClearanceValue, newClearanceValue));
                            }
                        }
                    }
                    else
                    {
                        // Only the old side has metadata, so each entry is shown as returning to
                        // its default clearance.
                        foreach (var keyValuePair in oldPropertyMetadata)
                        {
                            var oldClearanceValue = keyValuePair.Value.Clearance;
                            var newClearanceValue = keyValuePair.Value.DefaultClearance;

                            if (oldClearanceValue != newClearanceValue)
                            {
                                layerViewModel.Changes.Add(new ClearanceParametersViewModel(keyValuePair.Key,
                                    oldClearanceValue, newClearanceValue));
                            }
                        }
                    }
                }

                // The Contains check stops a layer found in an earlier iteration from being added
                // twice.
                if (layerViewModel.Changes.Any() && !clearanceScopeViewModel.Layers.Contains(layerViewModel))
                {
                    clearanceScopeViewModel.Layers.Add(layerViewModel);
                }
            }

            this.Changes.AddRange(scopeChangesByName.Values);
            this.Changes.AddRange(addedScopes.Select(scope => new ClearanceScopeViewModel(ObjectNameHelper.GetDescription(scope), ChangesKind.Added)));
            this.Changes.AddRange(removedScopes.Select(scope => new ClearanceScopeViewModel(ObjectNameHelper.GetDescription(scope), ChangesKind.Removed)));
        }
    }


    /// <summary>
    /// Returns null when the text does not parse or parses to null. ToDictionary throws if two
    /// entries share the same Property.
    /// </summary>
    private Dictionary<string, ClearancePropertyMetadata> GetPropertyMetadata(string metadata)
    {
        if (!CommonHelper.TryParseJson(metadata, out List<ClearancePropertyMetadata> propertyMetadataList) ||
            propertyMetadataList == null)
        {
            return null;
        }
        
        return propertyMetadataList.ToDictionary(item => item.Property, item => item);
    }
    
    /// <summary>
    /// Both lists stay empty when the scopes property has no simple difference or either side fails
    /// to parse. Except compares by the scope type's equality and also removes duplicates.
    /// </summary>
    private (List<ClearanceMatrixRuleScope> addedScopes, List<ClearanceMatrixRuleScope> removedScopes) GetScopeChanges(string propertyName)
    {
        var addedScopes = new List<ClearanceMatrixRuleScope>();
        var removedScopes = new List<ClearanceMatrixRuleScope>();
        var scopesPropertyDiff = diff.EnumeratePropertyDifferences()
            .FindPropertyDifferenceByName(propertyName) as ICMP_SimplePropertyDifference;

        if (scopesPropertyDiff != null &&
            CommonHelper.TryParseJson(scopesPropertyDiff.GetOldMetadata(), out List<ClearanceMatrixRuleScope> oldScopes) &&
            CommonHelper.TryParseJson(scopesPropertyDiff.GetNewMetadata(), out List<ClearanceMatrixRuleScope> newScopes))
        {
            addedScopes = newScopes.Except(oldScopes).ToList();
            removedScopes = oldScopes.Except(newScopes).ToList();
        }

        return (addedScopes, removedScopes);
    }

    /// <summary>
    /// Marks each scope before recursing into its layers.
    /// </summary>
    public override void SetChildrenSelected(bool selected)
    {
        foreach (var clearanceScope in Changes) 
        {
            clearanceScope.IsSelected = selected;
            clearanceScope.SetChildrenSelected(selected);
        }
    }
}
