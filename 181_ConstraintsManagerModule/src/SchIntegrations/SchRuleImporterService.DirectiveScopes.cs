using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.Scopes;
using PCBInterfaces;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.SchIntegrations
{
    /// <summary>
    /// The scope look-ups the directives import (SchRuleImporterService.DirectivesImport and .DirectiveHelpers) rests on: which
    /// scope a directive owner was imported as, the net scopes of a directive differential pair,
    /// and the rules of the directives.
    /// </summary>
    internal partial class SchRuleImporterService
    {
        /// <summary>
        /// A directive owner counts as imported when one of its defining parameters is already
        /// linked to a live scope of the given type and class flag.
        /// </summary>
        private bool IsDirectiveOwnerAlreadyImported(ISchConstraintDirectiveOwner directiveOwner,
            ScopeType scopeType, bool isClass, out IScopeData existingScope) =>
            TryGetDirectiveOwnerMatchingScope(directiveOwner, scopeType, isClass, out existingScope);

        /// <summary>
        /// The first live scope of the given type and class flag that one of the owner's defining
        /// parameter unique ids is linked to.
        /// </summary>
        private bool TryGetDirectiveOwnerMatchingScope(ISchConstraintDirectiveOwner directiveOwner,
            ScopeType scopeType, bool isClass, out IScopeData scope)
        {
            scope = null;
            if (directiveOwner == null || paramUniqueIdToScope == null)
            {
                return false;
            }

            for (var i = 0; i < directiveOwner.GetDefiningParametersUniqueIdsCount(); i++)
            {
                if (paramUniqueIdToScope.TryGetValue(directiveOwner.GetDefiningParameterUniqueId(i), out var candidate) &&
                    candidate.ScopeType == scopeType && candidate.IsClass == isClass && !candidate.IsDeleted)
                {
                    scope = candidate;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The scope of a directive pair's net, filed under its polarity. A net the document has
        /// no scope for gets a new one, entered in the net lists and in the name map.
        /// </summary>
        private void AddOrGetDirectiveNetScope(ISchConstraintNet net, DiffPairNetType netType,
            IConstraintDocument document, ref Dictionary<DiffPairNetType, IScopeData> netScopesMap)
        {
            if (net == null)
            {
                return;
            }

            var name = net.GetName();
            if (!this.netScopesMap.TryGetValue(name, out var netScope))
            {
                netScope = new ScopeData(ScopeType.Net, Guid.NewGuid().ToString(), name, false, false, false)
                {
                    IsNew = true
                };

                if (document.ScopesByType.TryGetValue(ScopeType.Net, out var nets) && nets is List<IScopeData> netList)
                {
                    netList.Add(netScope);
                }

                if (document.Scopes.TryGetValue(ScopeType.NetClass, out var netClasses) &&
                    netClasses.FirstOrDefault(entry => entry.Key.IsClass && entry.Key.IsPredefined && !entry.Key.IsDeleted).Value is List<IScopeData> allNets)
                {
                    allNets.Add(netScope);
                }

                this.netScopesMap.Add(name, netScope);
            }

            netScopesMap[netType] = netScope;
        }

        /// <summary>
        /// Links (add) or unlinks the pair's net of the given polarity with the pair, in the
        /// net-to-scopes map, under the pair's scope type.
        /// </summary>
        private static void AddOrRemoveAssociatedDiffPairNetsFromScopes(IScopeData differentialPairScope,
            DiffPairNetType netType, bool add,
            Dictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>> netScopeToAssociatedScopesByTypeMap,
            Dictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> differentialPairScopeToAssociatedNetScopesMap)
        {
            if (!differentialPairScopeToAssociatedNetScopesMap.TryGetValue(differentialPairScope, out var pairNets) ||
                !pairNets.TryGetValue(netType, out var netScope) || netScope == null)
            {
                return;
            }

            var byType = netScopeToAssociatedScopesByTypeMap.TryGetValue(netScope, out var existing)
                ? existing.ToDictionary(entry => entry.Key, entry => entry.Value.ToList())
                : new Dictionary<ScopeType, List<IScopeData>>();

            if (!byType.TryGetValue(differentialPairScope.ScopeType, out var scopes))
            {
                scopes = new List<IScopeData>();
                byType.Add(differentialPairScope.ScopeType, scopes);
            }

            if (add)
            {
                if (!scopes.Contains(differentialPairScope))
                {
                    scopes.Add(differentialPairScope);
                }
            }
            else
            {
                scopes.Remove(differentialPairScope);
            }

            netScopeToAssociatedScopesByTypeMap[netScope] =
                byType.ToDictionary(entry => entry.Key, entry => (IReadOnlyCollection<IScopeData>)entry.Value);
        }

        /// <summary>
        /// The live pair scopes that hold the directive pair's positive and negative nets (by net
        /// name, either polarity); null where no pair holds that net.
        /// </summary>
        private void FindDiffPairScopeByAssociatedNets(ISchConstraintDifferentialPair directiveDifferentialPair,
            IConstraintDocument document, out IScopeData positiveScope, out IScopeData negativeScope)
        {
            positiveScope = FindPairOfNet(directiveDifferentialPair.GetPositiveConstraintNet()?.GetName());
            negativeScope = FindPairOfNet(directiveDifferentialPair.GetNegativeConstraintNet()?.GetName());

            IScopeData FindPairOfNet(string netName)
            {
                if (string.IsNullOrEmpty(netName))
                {
                    return null;
                }

                return document.DiffPairToScopes
                    .Where(entry => !entry.Key.IsDeleted && !entry.Key.IsClass)
                    .FirstOrDefault(entry => entry.Value.Values.Any(net =>
                        net != null && string.Equals(net.Name, netName, StringComparison.OrdinalIgnoreCase)))
                    .Key;
            }
        }

        /// <summary>
        /// Imports, as rules of their scopes, the directive constraints of every net, net class,
        /// pair and pair class whose directives were not imported before. Each rule keeps its
        /// directive text (LoadConstraint with the directive owner).
        /// </summary>
        private void ImportDirectiveRules(IConstraintDocument document, ISchConstraintsManager schConstraintsManager,
            ref bool anyModificationsMade)
        {
            if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            {
                return;
            }

            var imported = false;

            for (int i = 0, n = schConstraintsManager.GetConstraintNetCount(); i < n; i++)
            {
                var schNet = schConstraintsManager.GetConstraintNet(i);
                if (netScopesMap.TryGetValue(schNet.GetName(), out var scope))
                {
                    ImportRules(schNet, scope);
                }
            }

            for (int i = 0, n = schConstraintsManager.GetDirectiveConstraintNetClassCount(); i < n; i++)
            {
                var schNetClass = schConstraintsManager.GetDirectiveConstraintNetClass(i);
                if (schNetClass is ISchConstraintDirectiveOwner owner &&
                    TryGetDirectiveOwnerMatchingScope(owner, ScopeType.NetClass, true, out var scope))
                {
                    ImportRules(schNetClass, scope);
                }
            }

            for (int i = 0, n = schConstraintsManager.GetDirectiveConstraintDifferentialPairCount(); i < n; i++)
            {
                var schPair = schConstraintsManager.GetDirectiveConstraintDifferentialPair(i);
                if (differentialPairScopesMap.TryGetValue(schPair.GetName(), out var scope))
                {
                    ImportRules(schPair, scope);
                }
            }

            for (int i = 0, n = schConstraintsManager.GetDirectiveConstraintDifferentialPairClassCount(); i < n; i++)
            {
                var schPairClass = schConstraintsManager.GetDirectiveConstraintDifferentialPairClass(i);
                if (schPairClass is ISchConstraintDirectiveOwner owner &&
                    TryGetDirectiveOwnerMatchingScope(owner, ScopeType.DifferentialPair, true, out var scope))
                {
                    ImportRules(schPairClass, scope);
                }
            }

            anyModificationsMade |= imported;

            void ImportRules(ISchConstraintObject constraintObject, IScopeData scope)
            {
                for (int j = 0, n = constraintObject.GetDirectiveConstraintCount(); j < n; j++)
                {
                    var schConstraint = constraintObject.GetDirectiveConstraint(j);
                    var owner = GetConstraintDirectiveOwner(schConstraint, constraintObject);
                    if (owner == null || importStatus.IsDirectiveAlreadyImported(owner))
                    {
                        continue;
                    }

                    imported |= LoadConstraint(board, document, schConstraint, scope, out _, true, owner);
                }
            }
        }
    }
}
