/*
 * Compares the differential pairs, differential pair classes and net classes read from the Sch
 * constraints manager with the scopes held in the constraint document, and applies the resulting
 * changes. The two Collect methods are lazy iterators that yield add, update and remove actions
 * without changing the document. The AddOrUpdate and Remove methods then change the document's
 * scope dictionaries and lists, the service's name-keyed maps, paramUniqueIdToScope and
 * importStatus. Class members are resolved by name through those maps, so a net or pair is listed
 * as a member only once its own scope is registered. Each changing method reports through a ref
 * flag that it only ever sets to true.
 */
namespace ConstraintsManager.Module.SchIntegrations;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DirectivesImporter;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.IntegrationInterfaces.DirectivesImporter.Sch;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.IntegrationsBase.Layout.Context;
using ConstraintsManager.Module.IntegrationsBase.Sch.Context;
using ConstraintsManager.Module.IntegrationsBase.Sch.Model;
using ConstraintsManager.Module.SchIntegrations.DirectivesImport;
using static RT_SchConstraintsManager.SchConstraintConstants;
using static ConstraintsManager.Contracts.DataModels.DirectivesConstants;

/// <summary>
/// A Directives Rule Importer Service implementation
/// which will be responsible for fetching and converting directives
/// data from the Sch document into internal Rule Manager Data structures,
/// along with providing the ability to perform data synchronization between the
/// Sch document's directives data and the internal data structures.
/// </summary>
internal partial class SchRuleImporterService : BaseRuleImporterService, IRuleImporterService, IDirectivesImporterManager
{
    #region Directive import helper methods

    /// <summary>
    /// Builds the import actions for individual differential pairs. Because it uses yield return,
    /// nothing runs, including the calls into the Sch constraints manager, until the caller
    /// enumerates the result, and the actions come out in the manager's pair order.
    /// </summary>
    private IEnumerable<IDirectiveImportAction> CollectDirectiveDiffPairsScopes(
        IConstraintDocument document,
        RT_SchConstraintsManager.ISchConstraintsManager schConstraintsManager)
    {
        // The pattern match needs the concrete Dictionary type; if DiffPairToScopes is any other
        // implementation, the sequence is empty.
        if (document.DiffPairToScopes is Dictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> differentialPairScopeToAssociatedNetScopesMap)
        {
            var directiveDifferentialPairsCount = schConstraintsManager.GetDirectiveConstraintDifferentialPairCount();
            // Pairs are read by index from 0 up to the count fetched once before the loop.
            for (var i = 0; i < directiveDifferentialPairsCount; i++)
            {
                var directiveDifferentialPair = schConstraintsManager.GetDirectiveConstraintDifferentialPair(i);
                // Pairs that are not directive owners produce no action.
                if (directiveDifferentialPair is RT_SchConstraintsManager.ISchConstraintDirectiveOwner directiveOwner)
                {
                    var name = directiveDifferentialPair.GetName();
                    var directiveDifferentialPairNetScopesMap = new Dictionary<DiffPairNetType, IScopeData>();

                    // Find any existing scope that could be associated with the directive differential
                    // pair, This association may be via the matching name, or via diff pair net scopes.
                    FindDiffPairScopeByAssociatedNets(directiveDifferentialPair, document, out var positiveScope, out var negativeScope);

                    // A scope registered under the pair's name wins. Otherwise the pair is tied to
                    // a scope only when its positive and negative nets both resolve to the same
                    // scope. For example, if both nets point to scope S, S is used; if they point
                    // to S1 and S2, or either is null, no scope is associated.
                    if (!differentialPairScopesMap.TryGetValue(name, out var associatedScope)
                        && positiveScope != null && negativeScope != null && positiveScope == negativeScope)
                    {
                        associatedScope = positiveScope;
                    }

                    // In this branch the pair's net scopes are rebuilt so they can be compared
                    // with the nets already recorded for the associated scope.
                    if (associatedScope != null)
                    {
                        AddOrGetDirectiveNetScope(directiveDifferentialPair.GetPositiveConstraintNet(), DiffPairNetType.Positive, document, ref directiveDifferentialPairNetScopesMap);
                        AddOrGetDirectiveNetScope(directiveDifferentialPair.GetNegativeConstraintNet(), DiffPairNetType.Negative, document, ref directiveDifferentialPairNetScopesMap);

                        // If the associated scope has no entry in the net map, neither branch
                        // yields anything and the loop moves to the next pair.
                        if (differentialPairScopeToAssociatedNetScopesMap.TryGetValue(associatedScope, out var netScopesForAssociatedScope))
                        {
                            // Get the list of scopes that are to be added and removed from the associated scope
                            var subScopesToAdd = directiveDifferentialPairNetScopesMap.Values.Except(netScopesForAssociatedScope.Values).ToList();
                            // Except acts as a distinct set difference by the scopes' equality. If
                            // the stored nets are {P1, N1} and the directive now has {P1, N2}, N2
                            // is added and N1 is removed.
                            var subScopesToRemove = netScopesForAssociatedScope.Values.Except(directiveDifferentialPairNetScopesMap.Values).ToList();

                            // Check if the name or scope of the differential pair changed
                            // An update is produced when the member nets differ, or when the pair's
                            // name differs from the scope's name.
                            if (subScopesToAdd.Count != 0 || subScopesToRemove.Count != 0 || !String.Equals(name, associatedScope.Name))
                            {
                                // Directive Differential Pair data has changed.
                                yield return new UpdateDirectiveImportAction(directiveDifferentialPair)
                                {
                                    BaseScope = associatedScope,
                                    SubScopesToAdd = subScopesToAdd,
                                    SubScopesToRemove = subScopesToRemove,
                                    Constraints = CollectConstraints(directiveDifferentialPair).ToList()
                                };
                            }

                            // Ends this pair's handling once the comparison is done, whether or
                            // not an update was yielded.
                            continue;
                        }
                    }
                    else
                    {
                        // No scope is associated with the pair, so its net scopes are fetched or
                        // created to serve as the members of a new pair scope.
                        AddOrGetDirectiveNetScope(directiveDifferentialPair.GetPositiveConstraintNet(), DiffPairNetType.Positive, document, ref directiveDifferentialPairNetScopesMap);
                        AddOrGetDirectiveNetScope(directiveDifferentialPair.GetNegativeConstraintNet(), DiffPairNetType.Negative, document, ref directiveDifferentialPairNetScopesMap);

                        // Directive Differential Pair found that is not
                        // present among internal differential pair scopes. Prepared an action
                        // to add the new differential pair and its constraints.
                        yield return new AddDirectiveImportAction(directiveDifferentialPair)
                        {
                            SubScopesToAdd = new List<IScopeData>()
                            {
                                directiveDifferentialPairNetScopesMap[DiffPairNetType.Positive],
                                directiveDifferentialPairNetScopesMap[DiffPairNetType.Negative],
                            },
                            Constraints = CollectConstraints(directiveDifferentialPair).ToList(),
                        };

                        // This branch is reached only when the nets did not share one scope, so
                        // any scopes the nets did resolve to are distinct. Each one is queued for
                        // removal and is replaced by the pair added above.
                        if (positiveScope != null)
                        {
                            yield return new RemoveDirectiveImportAction()
                            {
                                BaseScope = positiveScope,
                            };
                        }

                        if (negativeScope != null)
                        {
                            yield return new RemoveDirectiveImportAction()
                            {
                                BaseScope = negativeScope
                            };
                        }

                        // Nothing else follows in the loop body.
                        continue;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the import actions for differential pair classes. It runs lazily through yield
    /// return. All add and update actions come first, and removals of classes that no longer exist
    /// in the Sch project are yielded only after every directive class has been seen.
    /// </summary>
    private IEnumerable<IDirectiveImportAction> CollectDirectiveDiffPairClassesScopes(
        IConstraintDocument document,
        RT_SchConstraintsManager.ISchConstraintsManager schConstraintsManager)
    {
        // Collects every already-imported class matched in the loop. The removal pass below relies
        // on it being complete, which is why that pass runs after the loop.
        var processedDiffPairClasses = new HashSet<IScopeData>();
        // If the document's differential pair scopes are not held in a concrete Dictionary, the
        // method yields nothing, and the removal pass does not run either.
        if (document.Scopes[ScopeType.DifferentialPair] is Dictionary<IScopeData, IReadOnlyList<IScopeData>> differentialPairScopes)
        {
            var directiveDifferentialPairClassesCount = schConstraintsManager.GetDirectiveConstraintDifferentialPairClassCount();
            for (int i = 0; i < directiveDifferentialPairClassesCount; ++i)
            {
                // Classes are read by index up to the count fetched once before the loop.
                var directiveDifferentialPairClass = schConstraintsManager.GetDirectiveConstraintDifferentialPairClass(i);
                
                // Check if predefined diff pair class
                if (directiveDifferentialPairClass.IsPredefined())
                {
                    // Skip predefined diff pair classes.
                    continue;
                }

                // Only directive owners are compared. Predefined classes were already skipped
                // above.
                if (directiveDifferentialPairClass is RT_SchConstraintsManager.ISchConstraintDirectiveOwner directiveOwner)
                {
                    // Get list of scopes for differential pair class members
                    var subScopes = new List<IScopeData>();
                    var directiveDifferentialPairClassObjectCount = directiveDifferentialPairClass.GetConstraintObjectCount();
                    for (var diffPairObjectIndex = 0; diffPairObjectIndex < directiveDifferentialPairClassObjectCount; ++diffPairObjectIndex)
                    {
                        // Constraint objects that are not differential pairs are ignored when
                        // building the member list.
                        if (directiveDifferentialPairClass.GetConstraintObject(diffPairObjectIndex) is RT_SchConstraintsManager.ISchConstraintDifferentialPair directiveDifferentialPair)
                        {
                            var diffPairName = directiveDifferentialPair.GetName();

                            // A pair unknown by name gets a fresh scope marked IsNew. It is not
                            // stored in differentialPairScopesMap, so the same unknown name in two
                            // classes yields two distinct scope objects.
                            if (!differentialPairScopesMap.TryGetValue(diffPairName, out var diffPairScope))
                            {
                                diffPairScope = new ScopeData(ScopeType.DifferentialPair, Guid.NewGuid().ToString(), diffPairName, false, false, false)
                                {
                                    IsNew = true
                                };
                            }

                            subScopes.Add(diffPairScope);
                        }
                    }

                    // The class matches a scope that was imported before, so only its member list
                    // is compared.
                    if (IsDirectiveOwnerAlreadyImported(directiveOwner, ScopeType.DifferentialPair, true, out var existingScope))
                    {
                        // Recording the match keeps the removal pass from deleting this scope.
                        processedDiffPairClasses.Add(existingScope);

                        // Directive Differential Pair Class found among internal differential pair
                        // class scopes which have already, at least once, been previously imported from
                        // the Sch project. Prepare differential pair class data update actions.
                        if (differentialPairScopes.TryGetValue(existingScope, out var existingDifferentialPairScopeMembers))
                        {
                            // Only membership is compared here; unlike single pairs, a class name
                            // change alone yields no update.
                            var subScopesToAdd = subScopes.Except(existingDifferentialPairScopeMembers).ToList();
                            var subScopesToRemove = existingDifferentialPairScopeMembers.Except(subScopes).ToList();
                            // Identical member sets yield no action.
                            if (subScopesToAdd.Count != 0 || subScopesToRemove.Count != 0)
                            {
                                yield return new UpdateDirectiveImportAction(directiveDifferentialPairClass)
                                {
                                    BaseScope = existingScope,
                                    SubScopesToAdd = subScopesToAdd,
                                    SubScopesToRemove = subScopesToRemove,
                                    Constraints = CollectConstraints(directiveDifferentialPairClass).ToList()
                                };
                            }
                        }
                    }
                    else if (!this.importStatus.IsDirectiveAlreadyImported(directiveDifferentialPairClass))
                    {

                        // Directive Differential Pair Class found that is not
                        // present among internal differential pair class scopes. Prepared an action
                        // to add the new differential pair class and its constraints.
                        yield return new AddDirectiveImportAction(directiveDifferentialPairClass)
                        {
                            SubScopesToAdd = subScopes.ToList(),
                            Constraints = CollectConstraints(directiveDifferentialPairClass).ToList()
                        };
                    }
                }
                else
                {
                    // Skip diff pair classes that are not directive owners
                    continue;
                }
            }

            // Find dif pair scopes that do not exist on the sch project anymore
            foreach (var keyPairValue in differentialPairScopes)
            {
                // Each existing scope key is checked after the loop, so classes that vanished from
                // the Sch project can be detected.
                var scope = keyPairValue.Key;
                // Pair scopes, predefined classes and scopes already marked deleted are never
                // queued for removal.
                if (scope.ScopeType != ScopeType.DifferentialPair || !scope.IsClass || scope.IsDeleted || scope.IsPredefined)
                {
                    // This is not a differential pair class scope
                    continue;
                }

                // Only classes that came from a Sch directive, shown by an entry in
                // ScopeToOriginDirectiveParamsIds, are removed when unmatched. Classes without
                // such an origin are kept.
                if (document.SchConstraintDirectivesData.ScopeToOriginDirectiveParamsIds.ContainsKey(scope) && !processedDiffPairClasses.Contains(scope))
                {
                    yield return new RemoveDirectiveImportAction { BaseScope = scope };
                }
            }
        }
    }

    /// <summary>
    /// Writes one Sch net class into the document, either replacing the member list of a previously
    /// imported scope or creating a new net class scope. It does nothing unless the class is a
    /// directive owner and the document's collections are the concrete Dictionary and List types.
    /// </summary>
    private void AddOrUpdateDirectiveNetClass(IConstraintDocument document, RT_SchConstraintsManager.ISchConstraintNetClass directiveNetClass, ref bool anyModificationsMade)
    {
        // Check if any of the nets in existing netscopes where modified
        if (directiveNetClass is RT_SchConstraintsManager.ISchConstraintDirectiveOwner directiveOwner &&
            document.Scopes[ScopeType.NetClass] is Dictionary<IScopeData, IReadOnlyList<IScopeData>> netClassScopes &&
             document.ScopesByType[ScopeType.NetClass] is List<IScopeData> netClassScopeList)
        {
            // Members are rebuilt from scratch rather than patched.
            var newMembers = new List<IScopeData>();

            // Iterate all the net class constraint objects.
            var netClassConstraintObjectsCount = directiveNetClass.GetConstraintObjectCount();
            for (var netClassObjectIndex = 0; netClassObjectIndex < netClassConstraintObjectsCount; netClassObjectIndex++)
            {
                // Nets whose name is not in netScopesMap are left out, so a net scope must be
                // registered before its class is processed.
                if (directiveNetClass.GetConstraintObject(netClassObjectIndex) is RT_SchConstraintsManager.ISchConstraintNet directiveNet &&
                    this.netScopesMap.TryGetValue(directiveNet.GetName(), out var existingNetScope))
                {
                    newMembers.Add(existingNetScope);
                }
            }

            // Check if netclass already imported
            var isDirectiveImported = IsDirectiveOwnerAlreadyImported(directiveOwner, ScopeType.NetClass, true, out var existingScope);
            // For an already imported class, the whole member list is replaced, even when it has
            // not changed.
            if (isDirectiveImported)
            {
                netClassScopes[existingScope] = newMembers;
            }
            else
            {
                // A new class scope gets a fresh Guid id and is marked IsNew. It is then added to
                // both the scope-to-members dictionary and the per-type list, so the two stay in
                // step.
                existingScope = new ScopeData(ScopeType.NetClass, Guid.NewGuid().ToString(), directiveNetClass.GetName(), true, false, false)
                {
                    IsNew = true
                };

                netClassScopes.Add(existingScope, newMembers);
                netClassScopeList.Add(existingScope);
            }

            // Remove before Add replaces any entry under the same name; Add alone would throw on a
            // duplicate key.
            this.netClassScopesMap.Remove(existingScope.Name);
            this.netClassScopesMap.Add(existingScope.Name, existingScope);

            // Existing parameter id mappings are kept; only ids not yet mapped point to this
            // scope.
            this.AddScopeByParameterUniqueId(directiveOwner, existingScope);
            importStatus.AddOrUpdateImportedDirectiveUniqueId(existingScope, directiveNetClass);

            // The flag is set whenever the guard passes, even if nothing actually changed.
            anyModificationsMade = true;
        }
    }

    /// <summary>
    /// Applies one Sch differential pair to the document. It renames and rewires an existing pair
    /// scope, or creates a new one under the first predefined, non-deleted class scope. If there is
    /// no such class, FirstOrDefault returns a default entry whose Value is null, the guard fails
    /// and nothing is changed.
    /// </summary>
    private void AddOrUpdateDirectiveDiffPair(
        IConstraintDocument document,
        IDirectiveImportAction directiveImportAction,
        RT_SchConstraintsManager.ISchConstraintDifferentialPair directiveDifferentialPair,
        ref bool anyModificationsMade)
    {
        // Find where to add diff pair class scopes
        if (document.Scopes[ScopeType.DifferentialPair].FirstOrDefault(entry => entry.Key.IsClass && entry.Key.IsPredefined && !entry.Key.IsDeleted).Value is List<IScopeData> definingClassScope &&
            document.ScopesByType[ScopeType.DifferentialPair] is List<IScopeData> differentialPairScopes &&
            document.DiffPairToScopes is Dictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> differentialPairScopeToAssociatedNetScopesMap &&
            document.NetsToScopes is Dictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>> netScopeToAssociatedScopesByTypeMap)
        {
            // Both names start as the directive's name; oldDifferentialPairName changes only when
            // an existing scope is renamed below.
            var oldDifferentialPairName = directiveDifferentialPair.GetName();
            var newDifferentialPairName = directiveDifferentialPair.GetName();

            var directiveDifferentialPairNetScopesMap = new Dictionary<DiffPairNetType, IScopeData>();

            // A scope found by name is preferred. Otherwise the BaseScope of an update action is
            // used, which is how a pair renamed in the Sch project is matched to its old scope.
            if (!this.differentialPairScopesMap.TryGetValue(newDifferentialPairName, out var existingScope))
            {
                // Check if update
                existingScope = (directiveImportAction as UpdateDirectiveImportAction)?.BaseScope;
            }

            if (existingScope != null)
            {
                // The scope keeps its identity and only takes the directive's name.
                if (!String.Equals(existingScope.Name, newDifferentialPairName))
                {
                    // Rename diff pair scope
                    oldDifferentialPairName = existingScope.Name;
                    ((ScopeData)existingScope).Name = newDifferentialPairName;
                }

                // Clear associated nets of diff pair
                AddOrRemoveAssociatedDiffPairNetsFromScopes(existingScope, DiffPairNetType.Positive, add: false, netScopeToAssociatedScopesByTypeMap, differentialPairScopeToAssociatedNetScopesMap);
                // Detaches the old positive and negative nets before the new ones are attached, so
                // nets no longer in the pair do not stay linked to it.
                AddOrRemoveAssociatedDiffPairNetsFromScopes(existingScope, DiffPairNetType.Negative, add: false, netScopeToAssociatedScopesByTypeMap, differentialPairScopeToAssociatedNetScopesMap);

                // Update associated netscopes
                AddOrGetDirectiveNetScope(directiveDifferentialPair.GetPositiveConstraintNet(), DiffPairNetType.Positive, document, ref directiveDifferentialPairNetScopesMap);
                AddOrGetDirectiveNetScope(directiveDifferentialPair.GetNegativeConstraintNet(), DiffPairNetType.Negative, document, ref directiveDifferentialPairNetScopesMap);

                // The indexer replaces the previous net map for this scope.
                differentialPairScopeToAssociatedNetScopesMap[existingScope] = directiveDifferentialPairNetScopesMap;
            }
            else
            {
                // A new pair scope gets a fresh Guid id and is marked IsNew.
                existingScope = new ScopeData(ScopeType.DifferentialPair, Guid.NewGuid().ToString(), newDifferentialPairName, false, false, false)
                {
                    IsNew = true
                };

                // Associate the netscopes with the new differential pair scope
                AddOrGetDirectiveNetScope(directiveDifferentialPair.GetPositiveConstraintNet(), DiffPairNetType.Positive, document, ref directiveDifferentialPairNetScopesMap);
                AddOrGetDirectiveNetScope(directiveDifferentialPair.GetNegativeConstraintNet(), DiffPairNetType.Negative, document, ref directiveDifferentialPairNetScopesMap);

                // The new scope becomes a member of the predefined class and is also listed among
                // all differential pair scopes.
                definingClassScope.Add(existingScope);
                differentialPairScopes.Add(existingScope);

                differentialPairScopeToAssociatedNetScopesMap.Add(existingScope, directiveDifferentialPairNetScopesMap);
            }

            // Re-keys the name map. If a pair was renamed from A to B, the lookup for B failed,
            // the update's scope named A was renamed to B, and here A is removed and B is added.
            // Without a rename, the same key is removed and added again.
            this.differentialPairScopesMap.Remove(oldDifferentialPairName);
            this.differentialPairScopesMap.Add(newDifferentialPairName, existingScope);

            // Records that this scope now stands for the directive pair.
            this.importStatus.AddOrUpdateImportedDirectiveUniqueId(existingScope, directiveDifferentialPair);

            // Set for every call that gets past the guard.
            anyModificationsMade = true;
        }
    }

    /// <summary>
    /// Marks the class scope as removed through the repository and drops its imported-directive id
    /// from importStatus.
    /// </summary>
    private void RemoveDirectiveClass(IConstraintDocument document, IScopeData netClassScope, ref bool anyModificationsMade)
    {
        this.Repository.Scopes.MarkScopeAsRemoved(document, netClassScope);
        importStatus.RemoveImportedDirectiveUniqueId(netClassScope);
        anyModificationsMade = true;
    }

    /// <summary>
    /// Marks a pair scope as removed through the repository. Unlike RemoveDirectiveClass, it does
    /// not touch importStatus.
    /// </summary>
    private void RemoveDirectiveDiffPair(IConstraintDocument document, IScopeData directiveDifferentialPairScope, ref bool anyModificationsMade)
    {
        this.Repository.Scopes.MarkDiffPairAsRemoved(document, directiveDifferentialPairScope);
        anyModificationsMade = true;
    }

    /// <summary>
    /// Writes one Sch differential pair class into the document, either replacing an imported
    /// class's member list or creating a new class scope. It does nothing unless the class is a
    /// directive owner and the document's collections are the concrete Dictionary and List types.
    /// </summary>
    private void AddOrUpdateDirectiveDiffPairClass(IConstraintDocument document, RT_SchConstraintsManager.ISchConstraintDifferentialPairClass directiveDifferentialPairClass, ref bool anyModificationsMade)
    {
        // Check if any of the diff pairs in existing diffpair scopes were modified
        if (directiveDifferentialPairClass is RT_SchConstraintsManager.ISchConstraintDirectiveOwner directiveOwner &&
            document.Scopes[ScopeType.DifferentialPair] is Dictionary<IScopeData, IReadOnlyList<IScopeData>> differentialPairScopes &&
            document.ScopesByType[ScopeType.DifferentialPair] is List<IScopeData> differentialPairScopeList)
        {
            var newMembers = new List<IScopeData>();

            // Iterate all the diff pair class constraint objects
            var diffPairClassConstraintObjectsCount = directiveDifferentialPairClass.GetConstraintObjectCount();
            for (var diffPairClassObjectIndent = 0; diffPairClassObjectIndent < diffPairClassConstraintObjectsCount; diffPairClassObjectIndent++)
            {
                // Pairs not yet present in differentialPairScopesMap are left out, so pair scopes
                // should be registered, for example through AddOrUpdateDirectiveDiffPair, before
                // their class is processed.
                if (directiveDifferentialPairClass.GetConstraintObject(diffPairClassObjectIndent) is RT_SchConstraintsManager.ISchConstraintDifferentialPair directiveDiffPair &&
                    this.differentialPairScopesMap.TryGetValue(directiveDiffPair.GetName(), out var existingDiffPairScope))
                {
                    newMembers.Add(existingDiffPairScope);
                }
            }

            // Check if diffpair already imported. At least once
            var isDirectiveImported = IsDirectiveOwnerAlreadyImported(directiveOwner, ScopeType.DifferentialPair, true, out var existingScope);
            // For an already imported class, the member list is replaced wholesale.
            if (isDirectiveImported)
            {
                differentialPairScopes[existingScope] = newMembers;
            }
            else
            {
                // A new class scope gets a fresh Guid id and is added to both the dictionary and
                // the per-type list.
                existingScope = new ScopeData(ScopeType.DifferentialPair, Guid.NewGuid().ToString(), directiveDifferentialPairClass.GetName(), true, false, false)
                {
                    IsNew = true
                };

                differentialPairScopes.Add(existingScope, newMembers);
                differentialPairScopeList.Add(existingScope);
            }
            
            // Remove then Add replaces the entry under this name without throwing on a duplicate
            // key.
            differentialPairClassScopesMap.Remove(existingScope.Name);
            differentialPairClassScopesMap.Add(existingScope.Name, existingScope);

            // Maps the class's defining parameter ids to the scope and records it in importStatus.
            this.AddScopeByParameterUniqueId(directiveOwner, existingScope);
            this.importStatus.AddOrUpdateImportedDirectiveUniqueId(existingScope, directiveDifferentialPairClass);

            anyModificationsMade = true;
        }
    }

    /// <summary>
    /// Maps each defining parameter unique id of the directive to the given scope. The first scope
    /// to claim an id keeps it, and later scopes with the same id are ignored.
    /// </summary>
    private void AddScopeByParameterUniqueId(RT_SchConstraintsManager.ISchConstraintDirectiveOwner directiveOwner, IScopeData scope)
    {
        // Collect all the parameter unique ids of the directive
        for (var i = 0; i < directiveOwner.GetDefiningParametersUniqueIdsCount(); ++i)
        {
            // The count is read again on each pass of the loop.
            var parameterUniqueId = directiveOwner.GetDefiningParameterUniqueId(i);
            if (!paramUniqueIdToScope.ContainsKey(parameterUniqueId))
            {
                paramUniqueIdToScope.Add(parameterUniqueId, scope);
            }
        }
    }
    #endregion
}
