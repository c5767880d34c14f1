/*
 * Keeps related rule sets in a constraint document in step across domains. When a rule is added to
 * or removed from one domain for a scope, the matching differential-pair, net or physical
 * constraint for that scope gets the same change through the repository. A
 * ResetConstraintRuleMessage then asks the affected views to refresh. The rule helpers treat a
 * scope equal to the ConstraintsSettings default scope as global and use the document's default
 * constraint; for other scopes they look up the per-scope constraint and create it when missing.
 * The clearance helpers mirror layer-scoped clearance rules into one PhysicalClearance rule on a
 * physical constraint, and from physical back to clearance under the Layer default scope.
 */
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.Messages;
using ConstraintsManager.UI.ViewModels.Clearances.Messages;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;

namespace ConstraintsManager.UI.ViewModels.Common.Extensions
{
	internal static class ElectricalRulesSynchronizationHelper
	{
		/// <summary>
		/// Mirrors a rule into the differential-pair domain. It returns without sending anything
		/// when ruleData is null or its RuleType is not a diff-pair rule. Only the global scope and
		/// NetClass scopes are synced; any other scope type also returns silently.
		/// </summary>
		internal static void CreateElectricalDiffPairRuleByDifferentDomainIfRequired(this IViewModelBaseServices services,
			IConstraintDocument document, IScopeData scope, IRuleData ruleData)
		{
			// ReSharper disable PossibleUnintendedReferenceComparison
			if (ruleData is null ||
				services.Repository.ElectricalDomain.IsElectricalDiffPairsRules(ruleData.RuleType) is false)
				return;

			// Equals here resolves to object.Equals, so two scopes match when they are the same
			// reference or when the scope's own Equals says so.
			var defaultScope = services.Repository.Scopes.GetDefaultScope(ScopeType.ConstraintsSettings);
			IElectricalDiffPairsConstraintData diffConstraint;

			if (Equals(scope, defaultScope))
			{
				diffConstraint = document.DefaultElectricalDiffPairsConstraint;
			}
			else if (scope.ScopeType == ScopeType.NetClass)
			{
				// An existing per-scope constraint is reused; otherwise the repository creates
				// one, and that returned instance receives the rule below.
				diffConstraint = document.ElectricalDiffPairsConstraints.ContainsKey(scope)
					? document.ElectricalDiffPairsConstraints[scope]
					: services.Repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(document, scope);
			}
			else
			{
				return;
			}

			// The message is sent from finally, so the diff-pair view resets this scope and rule
			// type even when adding the rule throws.
			try
			{
				if (Equals(scope, defaultScope))
				{
					// The global case has its own add method, so diffConstraint is only read in
					// the per-scope branch.
					services.Repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(document, ruleData);
				}
				else
				{
					services.Repository.ElectricalDomain.AddElectricalDiffPairsRule(document, diffConstraint, ruleData);
				}
			}
			finally
			{
				services.Messenger.Send(new ResetConstraintRuleMessage(null, scope, ruleData.RuleType,
					DataDomain.DifferentialPair));
			}
		}

		/// <summary>
		/// Removal counterpart of the method above. There is no rule-type or scope-type filter. A
		/// missing constraint or a missing rule leaves the document unchanged, but the reset
		/// message is still sent in every case.
		/// </summary>
		internal static void RemoveElectricalDiffPairRuleByDifferentDomainIfRequired(this IViewModelBaseServices services,
			IConstraintDocument document, IScopeData scope, RuleType ruleType)
		{
			var defaultScope = services.Repository.Scopes.GetDefaultScope(ScopeType.ConstraintsSettings);
			IElectricalDiffPairsConstraintData diffConstraint;

			if (Equals(scope, defaultScope))
			{
				diffConstraint = document.DefaultElectricalDiffPairsConstraint;
			}
			else
			{
				// TryGetValue leaves diffConstraint null when the scope has no constraint, which
				// the null check below handles.
				document.ElectricalDiffPairsConstraints.TryGetValue(scope, out diffConstraint);
			}

			if (diffConstraint != null &&
			    diffConstraint.RulesByTypeMap.ContainsKey(ruleType))
			{
				services.Repository.ElectricalDomain.RemoveElectricalDiffPairsRule(document, diffConstraint, ruleType);
			}

			services.Messenger.Send(new ResetConstraintRuleMessage(
				null, scope, ruleType, DataDomain.DifferentialPair));
		}

		/// <summary>
		/// Net-domain version of the diff-pair create. The scope test is inverted: NetClass scopes
		/// return early, and every other non-global scope gets a nets constraint, created when
		/// missing.
		/// </summary>
		internal static void CreateElectricalNetRuleByDiffPairIfRequired(IViewModelBaseServices services,
			IConstraintDocument document, IScopeData scope, IRuleData ruleData)
		{
			if (ruleData is null ||
				services.Repository.ElectricalDomain.IsElectricalNetsRules(ruleData.RuleType) is false)
				return;

			var defaultScope = services.Repository.Scopes.GetDefaultScope(ScopeType.ConstraintsSettings);
			IElectricalNetsConstraintData netConstraint;

			if (Equals(scope, defaultScope))
			{
				netConstraint = document.DefaultElectricalNetsConstraint;
			}
			else if (scope.ScopeType != ScopeType.NetClass)
			{
				netConstraint = document.ElectricalNetsConstraints.ContainsKey(scope)
					? document.ElectricalNetsConstraints[scope]
					: services.Repository.ElectricalDomain.CreateElectricalNetsConstraint(document, scope);
			}
			else
			{
				return;
			}

			try
			{
				if (Equals(scope, defaultScope))
				{
					services.Repository.ElectricalDomain.AddDefaultElectricalNetsRule(document, ruleData);
				}
				else
				{
					services.Repository.ElectricalDomain.AddElectricalNetsRule(document, netConstraint, ruleData);
				}
			}
			finally
			{
				services.Messenger.Send(new ResetConstraintRuleMessage(null, scope, ruleData.RuleType,
					DataDomain.Net));
			}
			// ReSharper restore PossibleUnintendedReferenceComparison
		}

		/// <summary>
		/// Same flow as the diff-pair removal, applied to the nets constraints and reported for
		/// DataDomain.Net.
		/// </summary>
		internal static void RemoveElectricalNetsRuleByDiffPairsIfRequired(IViewModelBaseServices services,
			IConstraintDocument document, IScopeData scope, RuleType ruleType)
		{
			var defaultScope = services.Repository.Scopes.GetDefaultScope(ScopeType.ConstraintsSettings);
			IElectricalNetsConstraintData netConstraint;

			if (Equals(scope, defaultScope))
			{
				netConstraint = document.DefaultElectricalNetsConstraint;
			}
			else
			{
				document.ElectricalNetsConstraints.TryGetValue(scope, out netConstraint);
			}

			if (netConstraint != null &&
			    netConstraint.RulesByTypeMap.ContainsKey(ruleType))
			{
				services.Repository.ElectricalDomain.RemoveElectricalNetsRule(document, netConstraint, ruleType);
			}

			services.Messenger.Send(new ResetConstraintRuleMessage(
				null, scope, ruleType, DataDomain.Net));
		}

		/// <summary>
		/// Physical-domain version. It has no scope-type filter, so every non-global scope gets a
		/// physical constraint, created when absent, before the rule is added.
		/// </summary>
		internal static void CreatePhysicalRuleByDiffPairIfRequired(IViewModelBaseServices services,
			IConstraintDocument document, IScopeData scope, IRuleData ruleData)
		{
			// ReSharper disable PossibleUnintendedReferenceComparison
			if (ruleData is null || services.Repository.PhysicalDomain.IsPhysicalRule(ruleData.RuleType) is false)
				return;

			var defaultScope = services.Repository.Scopes.GetDefaultScope(ScopeType.ConstraintsSettings);
			IPhysicalConstraintData physicalConstraint;

			if (Equals(scope, defaultScope))
			{
				physicalConstraint = document.DefaultPhysicalConstraint;
			}
			else
			{
				physicalConstraint = document.PhysicalConstraints.ContainsKey(scope)
					? document.PhysicalConstraints[scope]
					: services.Repository.PhysicalDomain.CreatePhysicalConstraint(document, scope);
			}

			try
			{
				if (Equals(scope, defaultScope))
				{
					services.Repository.PhysicalDomain.AddDefaultPhysicalRule(document, ruleData);
				}
				else
				{
					services.Repository.PhysicalDomain.AddPhysicalRule(document, physicalConstraint, ruleData);
				}
			}
			finally
			{
				services.Messenger.Send(new ResetConstraintRuleMessage(null, scope, ruleData.RuleType, DataDomain.Physical));
			}
			// ReSharper restore PossibleUnintendedReferenceComparison
		}

		/// <summary>
		/// Removes the rule type from the global or per-scope physical constraint when present,
		/// then always resets the physical view.
		/// </summary>
		internal static void RemovePhysicalRuleByDiffPairsIfRequired(IViewModelBaseServices services,
			IConstraintDocument document, IScopeData scope, RuleType ruleType)
		{
			var defaultScope = services.Repository.Scopes.GetDefaultScope(ScopeType.ConstraintsSettings);
			IPhysicalConstraintData physicalConstraint;

			if (Equals(scope, defaultScope))
			{
				physicalConstraint = document.DefaultPhysicalConstraint;
			}
			else
			{
				document.PhysicalConstraints.TryGetValue(scope, out physicalConstraint);
			}

			if (physicalConstraint != null &&
			    physicalConstraint.RulesByTypeMap.ContainsKey(ruleType))
			{
				services.Repository.PhysicalDomain.RemovePhysicalRule(document, physicalConstraint, ruleType);
			}

			services.Messenger.Send(new ResetConstraintRuleMessage(
				null, scope, ruleType, DataDomain.Physical));
		}
	}

	internal static class PhysicalClearanceSynchronizationHelper
	{
		/// <summary>
		/// Builds a PhysicalClearance rule on the physical constraint of constraint.Scope from the
		/// layer-to-rule map stored under scope. The work is skipped when
		/// IsSyncWithPhysicalNotRequired returns true.
		/// </summary>
		internal static void CreatePhysicalConstraintByElectrical(IViewModelBaseServices services,
			IConstraintDocument document, IClearanceConstraintData constraint, IScopeData scope)
		{
			// ReSharper disable once PossibleUnintendedReferenceComparison
			if (IsSyncWithPhysicalNotRequired(constraint, scope)) return;

			var repository = services.Repository;
			// The physical constraint is created first so that indexing PhysicalConstraints by
			// constraint.Scope can find it.
			if (!document.PhysicalConstraints.ContainsKey(constraint.Scope))
			{
				repository.PhysicalDomain.CreatePhysicalConstraint(document, constraint.Scope);
			}

			var layerToRuleMap = constraint.ScopesToClearanceRulesMap[scope];
			var physicalConstraint = document.PhysicalConstraints[constraint.Scope];
			CreatePhysicalRule(repository, document, layerToRuleMap, physicalConstraint);

			InvalidatePhysicalConstraintByElectrical(services, constraint);
		}

		/// <summary>
		/// Copies each layer primitive of a physical clearance rule into the clearance constraint
		/// for the same scope, creating that constraint when absent. Every layer is added under the
		/// Layer default scope. An AddedScopeMessage is sent first and the clearance reset second.
		/// </summary>
		internal static void CreateClearanceConstraintByPhysical(IViewModelBaseServices services,
			IConstraintDocument document, IPhysicalConstraintData constraint,
			Contracts.DataModels.Rules.Electrical.IPhysicalClearanceData ruleData)
		{
			var scope = constraint.Scope;
			var repository = services.Repository;

			IClearanceConstraintData clearanceConstraint;
			clearanceConstraint = document.ClearanceConstraints.TryGetValue(scope, out var foundClearanceConstraint)
				? foundClearanceConstraint
				: repository.ClearanceDomain.AddClearanceConstraint(document, scope);

			foreach (var layerToClearanceMap in ruleData.LayerToClearancePrimitivesMap)
			{
				// ReSharper disable once PossibleUnintendedReferenceComparison
				repository.ClearanceDomain.AddClearanceConstraint(document, clearanceConstraint,
					repository.Scopes.GetDefaultScope(ScopeType.Layer), layerToClearanceMap.Key,
					layerToClearanceMap.Value, repository);
			}

			services.Messenger.Send(new AddedScopeMessage(constraint, constraint.Scope));
			services.Messenger.Send(new ResetConstraintRuleMessage(
				constraint, constraint.Scope, RuleType.Clearance, DataDomain.Electrical));
		}

		/// <summary>
		/// Drops the whole PhysicalClearance rule from the scope's physical constraint. It returns
		/// without any message when that scope has no physical constraint.
		/// </summary>
		internal static void RemovePhysicalConstraintByElectrical(IViewModelBaseServices services,
			IConstraintDocument document, IClearanceConstraintData constraint, IScopeData scope)
		{
			if (!document.PhysicalConstraints.ContainsKey(constraint.Scope)) return;

			var repository = services.Repository;
			var physicalConstraint = document.PhysicalConstraints[constraint.Scope];
			repository.PhysicalDomain.RemovePhysicalRule(document, physicalConstraint, RuleType.PhysicalClearance);

			InvalidatePhysicalConstraintByElectrical(services, constraint);
		}

		internal static void RemoveClearanceConstraintByPhysical(IViewModelBaseServices services,
			IConstraintDocument document, IPhysicalConstraintData constraint)
		{
			var scope = constraint.Scope;
			var repository = services.Repository;

			// ReSharper disable once PossibleUnintendedReferenceComparison
			var defaultScope = repository.Scopes.GetDefaultScope(ScopeType.Layer);

			// Nothing is removed or announced unless a clearance constraint exists for the scope
			// and it holds rules under the Layer default scope.
			if (!document.ClearanceConstraints.TryGetValue(scope, out var foundClearanceConstraint) ||
			    !foundClearanceConstraint.ScopesToClearanceRulesMap.ContainsKey(defaultScope))
				return;

			repository.ClearanceDomain.RemoveScopeFromClearanceConstraint(document, foundClearanceConstraint,
				defaultScope);
			services.Messenger.Send(new ResetConstraintRuleMessage(
				constraint, constraint.Scope, RuleType.Clearance, DataDomain.Electrical));
		}

		/// <summary>
		/// Creates a fresh PhysicalClearance rule and copies the layers of layerToRuleMap into it.
		/// Each map value is cast to IClearanceData, and the finished rule is added to
		/// physicalConstraint.
		/// </summary>
		private static void CreatePhysicalRule(IRepository repository, IConstraintDocument document,
			System.Collections.Generic.IReadOnlyDictionary<Contracts.DataModels.Rules.Primitives.ILayerData,
				IRuleData>
				layerToRuleMap, IPhysicalConstraintData physicalConstraint)
		{
			var rule = (Contracts.DataModels.Rules.Electrical.IPhysicalClearanceData)repository.Rules.CreateRule(
				RuleType.PhysicalClearance);
			// Any layer scopes the newly created rule already holds are cleared first, so only the
			// map's layers remain. ToList snapshots the keys because the removal changes the map
			// being enumerated.
			foreach (var layerData in rule.LayerToClearancePrimitivesMap.Keys.ToList())
			{
				repository.Rules.PhysicalClearanceRemoveLayerScope(rule, layerData);
			}

			foreach (var layerToRule in layerToRuleMap)
			{
				repository.Rules.PhysicalClearanceAddLayerScope(rule, layerToRule.Key,
					(Contracts.DataModels.Rules.Electrical.IClearanceData)layerToRule.Value);
			}

			repository.PhysicalDomain.AddPhysicalRule(document, physicalConstraint, rule);
		}

		/// <summary>
		/// Returns true, meaning skip, when scope is not a Layer scope, or when the clearance
		/// constraint belongs to a DifferentialPair, or when the constraint has no rules under
		/// scope. Example: a Layer scope on a NetClass constraint with an entry for that scope
		/// returns false, so the sync proceeds.
		/// </summary>
		private static bool IsSyncWithPhysicalNotRequired(IClearanceConstraintData constraint, IScopeData scope)
		{
			// ReSharper disable PossibleUnintendedReferenceComparison
			if (scope.ScopeType != ScopeType.Layer ||
			    constraint.Scope.ScopeType == ScopeType.DifferentialPair)
				return true;
			// ReSharper restore PossibleUnintendedReferenceComparison

			return !constraint.ScopesToClearanceRulesMap.ContainsKey(scope);
		}

		/// <summary>
		/// Adds one layer to the PhysicalClearance rule. When constraint.Scope is itself a Layer
		/// scope, the document's default physical constraint is used. Otherwise the physical
		/// constraint for constraint.Scope must already exist, because it is read with the indexer.
		/// </summary>
		internal static void AddLayerScopeToPhysicalConstraintFromElectrical(IViewModelBaseServices services,
			IConstraintDocument document, IClearanceConstraintData constraint,
			IScopeData scope, Contracts.DataModels.Rules.Primitives.ILayerData layerData, IRuleData ruleData)
		{
			// ReSharper disable once PossibleUnintendedReferenceComparison
			if (IsSyncWithPhysicalNotRequired(constraint, scope)) return;

			var repository = services.Repository;
			IPhysicalConstraintData physicalConstraint;


			// ReSharper disable once PossibleUnintendedReferenceComparison
			if (constraint.Scope.ScopeType == ScopeType.Layer) //Global Scope
			{
				physicalConstraint = document.DefaultPhysicalConstraint;
			}
			else
			{
				physicalConstraint = document.PhysicalConstraints[constraint.Scope];
			}

			var layerToRuleMap = constraint.ScopesToClearanceRulesMap[scope];
			// ReSharper disable once PossibleUnintendedReferenceComparison
			if (!physicalConstraint.RulesByTypeMap.ContainsKey(RuleType.PhysicalClearance))
			{
				CreatePhysicalRule(repository, document, layerToRuleMap, physicalConstraint);
			}

			var rule =
				(Contracts.DataModels.Rules.Electrical.IPhysicalClearanceData)physicalConstraint.RulesByTypeMap[
					RuleType.PhysicalClearance];
			repository.Rules.PhysicalClearanceAddLayerScope(rule, layerData,
				(Contracts.DataModels.Rules.Electrical.IClearanceData)ruleData);

			InvalidatePhysicalConstraintByElectrical(services, constraint);
		}

		/// <summary>
		/// Takes the repository and messenger directly instead of IViewModelBaseServices. It adds
		/// the layer rule to the clearance constraint under the Layer default scope, and does
		/// nothing at all when no such constraint is found.
		/// </summary>
		public static void AddLayerScopeToClearanceConstraintFromPhysical(IConstraintDocument document,
			IScopeData scope,
			IRuleData ruleData, Contracts.DataModels.Rules.Primitives.ILayerData layerData,
			IRepository repository, global::Infrastructure.Messaging.Interfaces.IMessenger messenger)
		{
			var defaultScope = repository.Scopes.GetDefaultScope(ScopeType.Layer);
			if (FindDefaultScopeConstraintOnClearancesFromPhysical(document, scope, repository,
					out var defaultScopeConstraint))
			{
				repository.ClearanceDomain.AddClearanceConstraint(document, defaultScopeConstraint, defaultScope,
					layerData, ruleData, repository);
				messenger.Send(new ResetConstraintRuleMessage(scope, scope, RuleType.Clearance, DataDomain.Electrical));
			}
		}

		/// <summary>
		/// Removes one layer from the PhysicalClearance rule. It returns quietly when there is no
		/// physical constraint for the scope or no PhysicalClearance rule. Otherwise it removes the
		/// layer and resets the physical view.
		/// </summary>
		internal static void RemoveLayerScopeToPhysicalConstraintFromElectrical(IViewModelBaseServices services,
			IConstraintDocument document, IClearanceConstraintData constraint,
			IScopeData scope, Contracts.DataModels.Rules.Primitives.ILayerData layerData)
		{
			// ReSharper disable once PossibleUnintendedReferenceComparison
			if (IsSyncWithPhysicalNotRequired(constraint, scope)) return;

			IPhysicalConstraintData physicalConstraint;

			// ReSharper disable once PossibleUnintendedReferenceComparison
			if (constraint.Scope.ScopeType == ScopeType.Layer) //Global Scope
			{
				physicalConstraint = document.DefaultPhysicalConstraint;
			}
			else if (!document.PhysicalConstraints.TryGetValue(constraint.Scope, out physicalConstraint))
			{
				return;
			}

			if (!physicalConstraint.RulesByTypeMap.ContainsKey(RuleType.PhysicalClearance))
			{
				return;
			}

			var repository = services.Repository;
			var rule =
				(Contracts.DataModels.Rules.Electrical.IPhysicalClearanceData)physicalConstraint.RulesByTypeMap[
					RuleType.PhysicalClearance];
			repository.Rules.PhysicalClearanceRemoveLayerScope(rule, layerData);

			InvalidatePhysicalConstraintByElectrical(services, constraint);
		}

		/// <summary>
		/// Reverse of the physical-to-clearance add. It removes the layer from the clearance
		/// constraint's Layer default scope and resets the electrical clearance view only when that
		/// constraint is found.
		/// </summary>
		internal static void RemoveLayerScopeToClearanceConstraintFromPhysical(IConstraintDocument document,
			IScopeData scope, Contracts.DataModels.Rules.Primitives.ILayerData layerData, IRepository repository,
			global::Infrastructure.Messaging.Interfaces.IMessenger messenger)
		{
			var defaultScope = repository.Scopes.GetDefaultScope(ScopeType.Layer);
			if (FindDefaultScopeConstraintOnClearancesFromPhysical(document, scope, repository,
					out var defaultScopeConstraint))
			{
				repository.ClearanceDomain.RemoveClearanceConstraint(document, defaultScopeConstraint, defaultScope,
					layerData);
				messenger.Send(new ResetConstraintRuleMessage(scope, scope, RuleType.Clearance, DataDomain.Electrical));
			}
		}

		/// <summary>
		/// Looks up the clearance constraint for scope and succeeds only when that constraint has
		/// rules under the Layer default scope. Example: if scope is the global scope, the lookup
		/// becomes ClearanceConstraints[Layer default].
		/// </summary>
		private static bool FindDefaultScopeConstraintOnClearancesFromPhysical(IConstraintDocument document,
			IScopeData scope, IRepository repository, out IClearanceConstraintData clearanceConstraint)
		{
			var globalScope = repository.Scopes.GetDefaultScope(ScopeType.ConstraintsSettings);
			var defaultScope = repository.Scopes.GetDefaultScope(ScopeType.Layer);
			// With interface-typed operands, == compares references, unlike the Equals calls used
			// in the other helpers.
			if (scope == globalScope)
			{
				scope = defaultScope;
			}

			if (!document.ClearanceConstraints.TryGetValue(scope, out clearanceConstraint))
			{
				return false;
			}

			if (!clearanceConstraint.ScopesToClearanceRulesMap.ContainsKey(defaultScope))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Tells physical views to reload the PhysicalClearance rule after a change that started on
		/// the electrical side.
		/// </summary>
		internal static void InvalidatePhysicalConstraintByElectrical(IViewModelBaseServices services,
			IClearanceConstraintData constraint)
		{
			services.Messenger.Send(new ResetConstraintRuleMessage(
				constraint, constraint.Scope, RuleType.PhysicalClearance, DataDomain.Physical));
		}
	}
}
